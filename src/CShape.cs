public partial class CShape
{
	public System.Drawing.PointF minBounds;
	public System.Drawing.PointF maxBounds;

    public readonly System.Collections.ArrayList points = new System.Collections.ArrayList();

	public static int renderedQty = 0;

    /// <summary>
    /// Forwards to the PointF overload. The int-to-float conversion is exact for coordinates within
    /// ±16,777,216.
    /// </summary>
    public void AddPoint(System.Drawing.Point p_point)
    {
        System.Drawing.PointF temp;

        temp = new System.Drawing.PointF();
        temp.X = p_point.X;
        temp.Y = p_point.Y;

        AddPoint (temp);
    }
}
