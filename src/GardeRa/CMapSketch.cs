/*
 * Holds a freehand sketch as a list of Points, with width, colour and id, and shifts it with the
 * map.
 */
using System.Collections;
using System.Drawing;

namespace GardeRa
{
	public class CMapSketch 
	{
		public static int nextSketchID;
		public int id;
		public readonly ArrayList points = new ArrayList();
		public int width;
		public Color color;
		public bool modified;
		
		public CMapSketch()
		{
			points.Clear();
		}

		public void AdjustCoords(int p_X10, int p_Y10)
		{
			for (int i = 0; i < points.Count; i++)
			{
				Point point = (Point)points[i];
				// Point is a struct, so the shifted copy must be stored back into the list;
				// changing the cast copy alone would leave the list unchanged.
				points[i] = new Point(point.X + p_X10, point.Y + p_Y10);
			}
		}
	}
}
