using System.Collections;

public class CExclusionPath
{
	public defPathType pathType;
	public readonly ArrayList points = new ArrayList();

	public CExclusionPath()
	{
		// The list is already empty when created.
		points.Clear();
	}
}
