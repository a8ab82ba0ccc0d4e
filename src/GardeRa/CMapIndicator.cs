/*
 * Holds one map indicator's type, position, offsets and caption, and moves it with the map unless
 * it is the LANMETRA logo type.
 */
namespace GardeRa
{
	public class CMapIndicator 
	{
		public int id;
		public static int nextIndicatorID;
		public defIndicatorType type;
		public int x, y;
		public int objectID;
		public bool visible;
		public string name;
		public bool highlighted;
		public string caption;
		public int xOffset, yOffset;
		public int captionXOffset, captionYOffset;
		
		public CMapIndicator()
		{
			this.id           = 0;
			this.type         = defIndicatorType.INDICATOR_TYPE_ICON;
			this.visible      = false;
			this.highlighted  = false;
			this.objectID     = 0;
			this.name         = "??";
			this.x            = 0;
			this.y            = 0;
			this.xOffset      = 0;
			this.yOffset      = 0;
			this.captionXOffset = 0;
			this.captionYOffset = 0;
			this.caption      = "";
		}
		
		/// <summary>
		/// Indicators of type INDICATOR_TYPE_LANMETRA_LOGO ignore the shift and keep their
		/// position.
		/// </summary>
		public void AdjustCoords(int p_X10, int p_Y10)
		{
			if (this.type != defIndicatorType.INDICATOR_TYPE_LANMETRA_LOGO)
			{
				this.x += p_X10;
				this.y += p_Y10;
			}
		}
	}
}
