using System.Collections;
using System.Drawing;

namespace GardeRa
{
	/// <summary>
	/// A freehand drawing: a point list drawn at the given width and colour.
	/// </summary>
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
	}
}
