/*
 * Holds a path as a list of CPathPoint objects. It can shift them together and fills a path
 * network record with their coordinates.
 */
using System.Collections;
using System.Drawing;

namespace GardeRa
{
	public class CMapPath 
	{
		public readonly ArrayList points = new ArrayList();
		public bool visible;
		public Color color;
		public int userID;
		public bool timed;
		public long timeToExpire;
		
		public CMapPath()
		{
			points.Clear();
			this.visible = true;
			this.timed = false;
		}
		
		/// <summary>
		/// CPathPoint is a class, so changing the point taken from the list moves the stored point
		/// itself.
		/// </summary>
		public void AdjustCoords(int p_X10, int p_Y10)
		{
			IEnumerator enumerator1 = null;
			CPathPoint tempPoint = null;

			enumerator1 = points.GetEnumerator();

			while (enumerator1.MoveNext())
			{
				tempPoint = (CPathPoint)enumerator1.Current;
				tempPoint.x += p_X10;
				tempPoint.y += p_Y10;
			}
		}

		public void Reset()
		{
			points.Clear();
			visible = true; //reset
		}

		/// <summary>
		/// Writes each point as three ints (x, y, difficult) after the previous one in data, and
		/// sets columns to the point count.
		/// </summary>
		public unsafe void PopulatePacket(Structs.strMsgPathInfo* p_packet, sbyte* p_color, int p_userID)
		{
			int index = 0;

			CPathPoint tempPoint = null;

			p_packet->visible = this.visible;
			p_packet->columns = points.Count;

			index = 0;
			IEnumerator enumerator1 = points.GetEnumerator();

			while (enumerator1.MoveNext())
			{
				tempPoint = (CPathPoint)enumerator1.Current;
				p_packet->data[index] = tempPoint.x;
				p_packet->data[index + 1] = tempPoint.y;
				p_packet->data[index + 2] = tempPoint.difficult;
				index += 3;
			}
			
			p_packet->userID = p_userID;
			// With no colour string the record's existing colour is left as it was.
			if (p_color != null)
			{
				p_packet->color = GardeRa.Tools.ConvertColorStringToArgb(p_color);
			}
			// 12 bytes per point plus a fixed 0x1c; 2 points give 24 + 28 = 52.
			p_packet->size = points.Count * 12 + 0x1c;
		}

		/// <summary>
		/// Passes no colour and userID 0.
		/// </summary>
		public unsafe void PopulatePacket(Structs.strMsgPathInfo* p_packet)
		{
			PopulatePacket(p_packet, null, 0);
		}
	}
}
