public partial class CShape
{
	/// <summary>
	/// Form the bounding box of points; they have meaning only once AddPoint has been called.
	/// </summary>
	public System.Drawing.PointF minBounds;
	public System.Drawing.PointF maxBounds;

    public readonly System.Collections.ArrayList points = new System.Collections.ArrayList();

	public static int renderedQty = 0;

    /// <summary>
    /// Converts integer coordinates to float and delegates, so the bounds are updated the same way.
    /// </summary>
    public void AddPoint(System.Drawing.Point p_point)
    {
        System.Drawing.PointF temp;

        temp = new System.Drawing.PointF();
        temp.X = p_point.X;
        temp.Y = p_point.Y;

        AddPoint (temp);
    }

    /// <summary>
    /// The first point seeds the bounds; after that they only grow.
    /// </summary>
    public void AddPoint(System.Drawing.PointF p_point)
    {
        // For example, adding (2,5) and then (-1,7) gives minBounds (-1,5) and maxBounds (2,7).
        if (points.Count == 0)
        {
            minBounds = p_point;
            maxBounds = p_point;
        }
        else
        {
            if (p_point.X < minBounds.X)
                minBounds.X = p_point.X;
            if (p_point.Y < minBounds.Y)
                minBounds.Y = p_point.Y;
            if (p_point.X > maxBounds.X)
                maxBounds.X = p_point.X;
            if (p_point.Y > maxBounds.Y)
                maxBounds.Y = p_point.Y;
        }
        points.Add(p_point);
    }

    /// <summary>
    /// The points are boxed PointF values, so each is written back by index.
    /// </summary>
    public void AdjustCoords(int p_X10, int p_Y10)
    {
        for (int i = 0; i < points.Count; i++)
        {
            System.Drawing.PointF point = (System.Drawing.PointF)points[i];
            point.X += p_X10;
            point.Y += p_Y10;
            points[i] = point;
        }
        // The bounds move by the same offset as the points, so they stay correct without a rescan.
        // For example, an offset of (10,-3) moves minBounds (-1,5) to (9,2).
        minBounds.X += p_X10;
        minBounds.Y += p_Y10;
        maxBounds.X += p_X10;
        maxBounds.Y += p_Y10;
    }
}
