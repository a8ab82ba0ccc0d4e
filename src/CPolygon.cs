/*
 * Keeps a private list of points that the constructor and Clear empty. Both intersection methods
 * return -1 for any arguments.
 */
using System.Collections;
using System.Drawing ;
using System.Drawing.Drawing2D ;

public class CPolygon
{
    readonly System.Collections.ArrayList points = new System.Collections.ArrayList();

    public CPolygon()
    {
	    points.Clear();
    }

    public void Clear()
    {
        points.Clear();
    }

    public float GetSegmentIntersection (PointF p_s0p0, PointF p_s0p1, PointF p_s1p0, PointF p_s1p1)
    {
	    float distCoef = -1;

        return distCoef;
    }

    public float GetPolygonIntersection (PointF p_p0, PointF p_p1, bool p_lowest)
    {
	    float distCoef = -1;

        return distCoef;
    }
}
