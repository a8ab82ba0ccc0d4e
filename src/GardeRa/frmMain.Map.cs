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
			TickCombatTimer();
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

		/// <summary>
		/// Where map coordinate 0 lies on the picture: the scroll bars' offsets.
		/// </summary>
		private int MapOriginX
		{
			get { return -hScrollPicture.Value; }
		}

		private int MapOriginY
		{
			get { return -vScrollPicture.Value; }
		}

		/// <summary>
		/// Map coordinates are tenths of a pixel at zoom 1: picture = origin + coordinate / 10 * zoom.
		/// </summary>
		private int PicToMapX(int p_x)
		{
			return (int)((p_x - MapOriginX) * 10 / mapZoom);
		}

		private int PicToMapY(int p_y)
		{
			return (int)((p_y - MapOriginY) * 10 / mapZoom);
		}

		private float MapToPicX(float p_x)
		{
			return MapOriginX + p_x / 10 * mapZoom;
		}

		private float MapToPicY(float p_y)
		{
			return MapOriginY + p_y / 10 * mapZoom;
		}

		/// <summary>
		/// The rectangle drawn in ResizeMap mode becomes the page, and everything on the map
		/// moves with its corner.
		/// </summary>
		private void ResizeMapToRectangle()
		{
			int left = Math.Min(ctrlMapX, ctrlMapX2);
			int top = Math.Min(ctrlMapY, ctrlMapY2);
			int width = Math.Abs(ctrlMapX2 - ctrlMapX) / 10;
			int height = Math.Abs(ctrlMapY2 - ctrlMapY) / 10;
			if (width > 0 && height > 0)
			{
				mapInfo.AdjustCoords(-left, -top);
				mapInfo.mapWidth = width;
				mapInfo.mapHeight = height;
			}
			EndResizeMap();
		}

		private void EndResizeMap()
		{
			mapDown = false;
			mapMode = defMapMode.Idle;
			picMap.Cursor = Cursors.Arrow;
			SetScrollBars();
			TriggerMapRedraw(true);
		}

		private void picMap_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawMap(e.Graphics);
		}

		/// <summary>
		/// Draws the loaded map: its graphic, or a plain page for a blank map, the grid, the
		/// darkness the lights leave, the walls and lights, and what the mouse is drawing.
		/// </summary>
		public void DrawMap(Graphics p_g)
		{
			if (mapInfo == null)
			{
				return;
			}
			Rectangle page = new Rectangle(MapOriginX, MapOriginY, (int)(mapInfo.mapWidth * mapZoom), (int)(mapInfo.mapHeight * mapZoom));
			if (mapInfo.mapImage != null)
			{
				p_g.DrawImage(mapInfo.mapImage, page);
			}
			else
			{
				p_g.FillRectangle(Brushes.White, page);
			}
			DrawShapes(p_g, false);
			if (chkGrid.Checked && gridSettings.show && gridSettings.thickness >= 0)
			{
				DrawGrid(p_g, page);
			}
			DrawShapes(p_g, true);
			DrawEffects(p_g);
			DrawIcons(p_g);
			DrawDarkness(p_g, page);
			if (!IsPlayer)
			{
				DrawWallsAndLights(p_g);
			}
			DrawInfoBoxes(p_g);
			DrawPath(p_g);
			DrawSelectRect(p_g);
			if (mapMode == defMapMode.ResizeMap && mapDown)
			{
				using (Pen pen = new Pen(Color.Red, 2))
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					p_g.DrawRectangle(pen, Math.Min(MapToPicX(ctrlMapX), MapToPicX(ctrlMapX2)), Math.Min(MapToPicY(ctrlMapY), MapToPicY(ctrlMapY2)),
						Math.Abs(ctrlMapX2 - ctrlMapX) / 10 * mapZoom, Math.Abs(ctrlMapY2 - ctrlMapY) / 10 * mapZoom);
				}
			}
		}

		/// <summary>
		/// A square is 5 feet, half of mapSize10f (the pixels per 10 feet), moved by the grid
		/// offset. Hex columns are sqrt(3)/2 squares apart with the odd ones half a square lower, as
		/// Tools.CountHexes counts them; hex rows are the same turned sideways.
		/// </summary>
		private void DrawGrid(Graphics p_g, Rectangle p_page)
		{
			float cell = mapInfo.mapSize10f / 2 * mapZoom;
			float offsetX = p_page.X + mapInfo.mapGridX10 / 10f * mapZoom;
			float offsetY = p_page.Y + mapInfo.mapGridY10 / 10f * mapZoom;
			bool sideways = mapInfo.gridType == defGridType.HexHoriz;

			p_g.SetClip(p_page);
			using (Pen pen = new Pen(gridSettings.color, gridSettings.thickness + 1))
			{
				if (mapInfo.gridType == defGridType.Square)
				{
					for (float x = offsetX; x <= p_page.Right; x += cell)
					{
						p_g.DrawLine(pen, x, p_page.Top, x, p_page.Bottom);
					}
					for (float y = offsetY; y <= p_page.Bottom; y += cell)
					{
						p_g.DrawLine(pen, p_page.Left, y, p_page.Right, y);
					}
				}
				else
				{
					float step = cell * (float)Math.Sqrt(3) / 2;
					float across = sideways ? p_page.Height : p_page.Width;
					float along = sideways ? p_page.Width : p_page.Height;
					PointF[] hex = new PointF[6];
					for (int i = 0; i * step <= across + step; i++)
					{
						for (int j = 0; (j - 1) * cell <= along; j++)
						{
							float a = i * step;
							float b = j * cell - ((i & 1) != 0 ? cell / 2 : 0);
							for (int k = 0; k < 6; k++)
							{
								double angle = (k * 60 + (sideways ? 30 : 0)) * Math.PI / 180;
								float u = (float)(Math.Cos(angle) * cell / Math.Sqrt(3));
								float v = (float)(Math.Sin(angle) * cell / Math.Sqrt(3));
								hex[k] = sideways ? new PointF(offsetX + b + u, offsetY + a + v) : new PointF(offsetX + a + u, offsetY + b + v);
							}
							p_g.DrawPolygon(pen, hex);
						}
					}
				}
			}
			p_g.ResetClip();
		}

		/// <summary>
		/// The scroll bars reach as far as the zoomed page is larger than the picture; a page of
		/// them is the picture's size.
		/// </summary>
		private void SetScrollBars()
		{
			int width = mapInfo == null ? 0 : (int)(mapInfo.mapWidth * mapZoom);
			int height = mapInfo == null ? 0 : (int)(mapInfo.mapHeight * mapZoom);
			int pageWidth = Math.Max(1, picMap.Width);
			int pageHeight = Math.Max(1, picMap.Height);
			hScrollPicture.Maximum = Math.Max(0, width - picMap.Width) + pageWidth - 1;
			vScrollPicture.Maximum = Math.Max(0, height - picMap.Height) + pageHeight - 1;
			hScrollPicture.LargeChange = pageWidth;
			vScrollPicture.LargeChange = pageHeight;
		}

		private void picMap_Resize(object sender, System.EventArgs e)
		{
			SetScrollBars();
		}

		private void trkZoom_Scroll(object sender, System.EventArgs e)
		{
			mapZoom = trkZoom.Value / 10f;
			SetScrollBars();
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Scrolls the bar so that the picture point p_pic comes to the middle of p_size, as far as
		/// the bar reaches.
		/// </summary>
		private static void ScrollToMiddle(ScrollBar p_bar, float p_pic, int p_size)
		{
			p_bar.Value = Math.Max(p_bar.Minimum, Math.Min(p_bar.Maximum - p_bar.LargeChange + 1, p_bar.Value + (int)p_pic - p_size / 2));
		}

		/// <summary>
		/// The current combatant's icon comes into view; nothing when no one is current.
		/// </summary>
		private void mnuFindCurrentComb_Click(object sender, System.EventArgs e)
		{
			CMapIcon icon = mapInfo.GetCurrentCombatantIcon();

			if (icon != null)
			{
				ScrollToMiddle(hScrollPicture, MapToPicX(icon.x + IconSize(icon) / 2), picMap.Width);
				ScrollToMiddle(vScrollPicture, MapToPicY(icon.y + IconSize(icon) / 2), picMap.Height);
				TriggerMapRedraw(true);
			}
		}

		private void hScrollPicture_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			TriggerMapRedraw(true);
		}

		private void vScrollPicture_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			TriggerMapRedraw(true);
		}

		private void chkGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// The grid's colour and thickness; the dialog's changes redraw the map as they are made.
		/// </summary>
		private void picGridSettings_Click(object sender, System.EventArgs e)
		{
			frmGridSettings dlg = new frmGridSettings(drawMapAtTimerLoop, gridSettings);
			dlg.ShowDialog();
			dlg.Dispose();
			picGridSettings.BackColor = gridSettings.color;
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// The grid's size and position, changed live on the map.
		/// </summary>
		private unsafe void mnuAdjustGrid_Click(object sender, System.EventArgs e)
		{
			frmAdjustGrid dlg = new frmAdjustGrid();
			oldMapSize10f = mapInfo.mapSize10f;
			oldMapGridX = mapInfo.mapGridX10;
			oldMapGridY = mapInfo.mapGridY10;
			dlg.mapInfoRef = mapInfo;
			dlg.picMapRef = picMap;
			dlg.hScrollMapRef = hScrollPicture;
			dlg.vScrollMapRef = vScrollPicture;
			dlg.oldMapSize10f = oldMapSize10f;
			dlg.oldMapGridX = oldMapGridX;
			dlg.oldMapGridY = oldMapGridY;
			dlg.ShowDialog();
			dlg.Dispose();
			SendMap(null, false);
			TriggerMapRedraw(true);
		}

		private unsafe void SetGridType(defGridType p_gridType)
		{
			mapInfo.gridType = p_gridType;
			SendMap(null, false);
			mnuGridTypeSquare.Checked = p_gridType == defGridType.Square;
			mnuGridTypeHexHoriz.Checked = p_gridType == defGridType.HexHoriz;
			mnuGridTypeHexVert.Checked = p_gridType == defGridType.HexVert;
			TriggerMapRedraw(true);
		}

		private void mnuGridTypeSquare_Click(object sender, System.EventArgs e)
		{
			SetGridType(defGridType.Square);
		}

		private void mnuGridTypeHexHoriz_Click(object sender, System.EventArgs e)
		{
			SetGridType(defGridType.HexHoriz);
		}

		private void mnuGridTypeHexVert_Click(object sender, System.EventArgs e)
		{
			SetGridType(defGridType.HexVert);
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
