/*
 * Keeps a path type and its vertices as boxed System.Drawing.Point values, and AdjustCoords moves
 * every stored vertex by one offset.
 */
using System.Collections;

public class CExclusionPath
{
	public defPathType pathType;
	public readonly ArrayList points = new ArrayList();

	public CExclusionPath()
	{
		points.Clear();
	}

	public void AdjustCoords(int p_X10, int p_Y10)
	{
		for (int i = 0; i < points.Count; i++)
		{
			System.Drawing.Point point = (System.Drawing.Point)points[i];
			points[i] = new System.Drawing.Point(point.X + p_X10, point.Y + p_Y10);
		}
	}
}
