/// <summary>
/// Holds two corner points plus filled, ellipse and axes flags, with no behavior.
/// </summary>
public class CSelectRect
{
    public int x0;
    public int y0;
    public int x1;
    public int y1;

    public bool filled;
    public bool ellipse;

    public bool axes;
}
