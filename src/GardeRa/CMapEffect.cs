using System.Drawing;

namespace GardeRa
{
	public class CMapEffect 
	{
		public int x;
		public int y;
		public int id;
		public static int nextEffectID;
		public string start;
		public string plot;
		public int angle;
		public Color color;
		public bool visible;
		public int size;
		public int style;
		public int transparency;
		public int attachedIconID;
		public int innerRadius;
		public bool highlighted;

		public CMapEffect()
		{
			this.highlighted    = false;
			this.attachedIconID = (int)0;
		}
		
		/// <summary>
		/// Shifts the anchor point; plot and start strings are not changed.
		/// </summary>
		public void AdjustCoords(int p_X10, int p_Y10)
		{
			this.x += p_X10;
			this.y += p_Y10;
		}

	}
}
