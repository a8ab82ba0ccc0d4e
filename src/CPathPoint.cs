/// <summary>
/// Holds integer x, y and difficult values, with no behavior.
/// </summary>
public class CPathPoint
{
    public int x;
    public int y;
    public int difficult;
}
