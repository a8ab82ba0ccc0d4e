using System;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Asks for a repaint of the map at the next tick of timerMap.
		/// </summary>
		public void TriggerMapRedraw(bool p_redraw)
		{
			drawMapAtTimerLoop.value = p_redraw;
		}

		private void timerMap_Tick(object sender, System.EventArgs e)
		{
			if (drawMapAtTimerLoop.value)
			{
				drawMapAtTimerLoop.value = false;
				picMap.Invalidate();
			}
		}

		/// <summary>
		/// Runs the map's mouse-move handling again at the stored position, so hints and cursor
		/// follow a new mode.
		/// </summary>
		public void MouseOnMap()
		{
			if (mousePicX >= 0)
			{
				picMap_MouseMove(picMap, new MouseEventArgs(MouseButtons.None, 0, mousePicX, mousePicY, 0));
			}
		}

		private void picMap_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mousePicX = e.X;
			mousePicY = e.Y;
		}

		/// <summary>
		/// Hides the axes, selection and highlight of every shape but p_shape.
		/// </summary>
		public void ClearShapeIndicators(CMapShape p_shape)
		{
			foreach (CMapShape shape in mapInfo.shapes)
			{
				if (shape != p_shape)
				{
					shape.showAxes = false;
					shape.selected = false;
					shape.highlighted = false;
					shape.currentVertexIndex = -1;
				}
			}
		}
	}
}
