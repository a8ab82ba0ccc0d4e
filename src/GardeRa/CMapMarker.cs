/*
 * Holds one player's map marker: position, owner, colour and the time until which its caption is
 * shown.
 */
using System;
using System.Drawing;

namespace GardeRa
{
	public class CMapMarker 
	{
		public static int nextMarkerID;
		public int x, y;
		public int id;
		public uint userID;
		public string playerName;
		public Color color;
		public long captionTimeEnd;
		public bool captionDrawn;
		public bool highlighted;
		
		public bool @fixed;
		
		public CMapMarker()
		{
			this.highlighted    = false;
			this.@fixed         = false;
			// Sets the caption end time to a fixed number of 100-ns ticks after the marker is
			// created.
			this.captionTimeEnd = System.DateTime.Now.Ticks + 0x4c4b400L;
			this.captionDrawn   = false;
		}
		
		public void AdjustCoords(int p_X10, int p_Y10)
		{
			this.x += p_X10;
			this.y += p_Y10;
		}
	}
}
