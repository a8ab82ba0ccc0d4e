using System;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		// The icon whose path is plotted; 0 for a ruler.
		public int pathIconID;

		/// <summary>
		/// A 5-foot grid cell in map units: half of mapSize10f pixels, ten map units a pixel.
		/// </summary>
		private float CellSize
		{
			get { return mapInfo.mapSize10f * 5; }
		}

		/// <summary>
		/// The centre, in map coordinates, of the grid cell under the map point: a square of the
		/// grid, or the nearest hex centre as Tools.CountHexes finds it in cells from the grid's
		/// offset (hex rows when sideways, as DrawGrid draws them).
		/// </summary>
		private unsafe Point CellAt(int p_x, int p_y)
		{
			float u = (p_x - mapInfo.mapGridX10) / CellSize;
			float v = (p_y - mapInfo.mapGridY10) / CellSize;

			if (mapInfo.gridType == defGridType.Square)
			{
				u = (float)Math.Floor(u) + 0.5f;
				v = (float)Math.Floor(v) + 0.5f;
			}
			else
			{
				Tools.CountHexes(u, v, mapInfo.gridType == defGridType.HexHoriz, &u, &v);
			}
			return new Point((int)Math.Round(mapInfo.mapGridX10 + u * CellSize), (int)Math.Round(mapInfo.mapGridY10 + v * CellSize));
		}

		/// <summary>
		/// Adds the cell under the map point to the path; its x, y are the cell's centre in map
		/// coordinates.
		/// </summary>
		private void AddPathPoint(int p_x, int p_y, bool p_difficult)
		{
			Point cell = CellAt(p_x, p_y);
			CPathPoint point = new CPathPoint();

			point.x = cell.X;
			point.y = cell.Y;
			point.difficult = p_difficult ? 1 : 0;
			mapInfo.path.points.Add(point);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// The count of the path up to each of its cells, or null when squares are not counted
		/// (Count Squares off, or Combat Only out of combat). Each step counts what it adds to
		/// the path's straight and diagonal squares by the settings' rule (so the default rule's
		/// extra square on every second diagonal runs over the whole path), or the hexes, twice
		/// into a difficult cell, in feet or in squares with "path unit one".
		/// </summary>
		private unsafe int[] PathCounts(CMapPath p_path)
		{
			if (!settingsDlg.chkCountSquares.Checked || (settingsDlg.chkCountCombatOnly.Checked && !mapInfo.combat.inCombat))
			{
				return null;
			}
			int[] counts = new int[p_path.points.Count];
			int straight = 0;
			int diagonal = 0;
			int squares = 0;
			for (int i = 1; i < counts.Length; i++)
			{
				CPathPoint from = (CPathPoint)p_path.points[i - 1];
				CPathPoint to = (CPathPoint)p_path.points[i];
				int step;
				if (mapInfo.gridType == defGridType.Square)
				{
					int dx = Math.Abs((int)Math.Round((to.x - from.x) / CellSize));
					int dy = Math.Abs((int)Math.Round((to.y - from.y) / CellSize));
					straight += Math.Abs(dx - dy);
					diagonal += Math.Min(dx, dy);
					int total = Tools.CountSquares(straight + diagonal, diagonal, settingsDlg.chkCountChebyshev.Checked, settingsDlg.chkCountSaga.Checked);
					step = total - squares;
					squares = total;
				}
				else
				{
					step = Tools.CountHexes(Math.Abs(to.x - from.x) / CellSize, Math.Abs(to.y - from.y) / CellSize, mapInfo.gridType == defGridType.HexHoriz, null, null);
				}
				counts[i] = counts[i - 1] + step * (to.difficult != 0 ? 2 : 1) * (settingsDlg.chkPathUnitOne.Checked ? 1 : 5);
			}
			return counts;
		}

		/// <summary>
		/// This user's path and the others' (mapInfo.rulers) that they show.
		/// </summary>
		private void DrawPath(Graphics p_g)
		{
			DrawPath(p_g, mapInfo.path);
			foreach (CMapPath path in mapInfo.rulers)
			{
				if (path.visible)
				{
					DrawPath(p_g, path);
				}
			}
		}

		/// <summary>
		/// A path as a line through its cells in the player's colour, a frame on the difficult
		/// ones and the running count by each cell after the first.
		/// </summary>
		private void DrawPath(Graphics p_g, CMapPath p_path)
		{
			int[] counts = PathCounts(p_path);
			PointF last = PointF.Empty;

			using (Pen pen = new Pen(p_path.color, 3))
			using (Brush brush = new SolidBrush(p_path.color))
			using (Font font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold))
			{
				for (int i = 0; i < p_path.points.Count; i++)
				{
					CPathPoint point = (CPathPoint)p_path.points[i];
					PointF at = new PointF(MapToPicX(point.x), MapToPicY(point.y));
					if (i > 0)
					{
						p_g.DrawLine(pen, last, at);
					}
					p_g.FillEllipse(brush, at.X - 4, at.Y - 4, 8, 8);
					if (point.difficult != 0)
					{
						p_g.DrawRectangle(pen, at.X - 8, at.Y - 8, 16, 16);
					}
					if (counts != null && i > 0)
					{
						p_g.DrawString(counts[i] + (settingsDlg.chkPathUnitOne.Checked ? "" : "'"), font, brush, at.X + 8, at.Y + 2);
					}
					last = at;
				}
			}
		}

		/// <summary>
		/// Sends the path to every player, in this user's colour.
		/// </summary>
		private unsafe void SendPath()
		{
			Structs.strMsgPathInfo packet = new Structs.strMsgPathInfo();
			sbyte* color = stackalloc sbyte[8];

			Tools.CopyStringToCharArray(color, (mapInfo.path.color.ToArgb() & 0xFFFFFF).ToString("X6"));
			mapInfo.path.PopulatePacket(&packet, color, (int)userID);
			packet.msgType = defMsgActions.ePathInfo;
			Module1.Send(null, &packet, packet.size);
		}

		/// <summary>
		/// A new path from the cell p_x, p_y in this user's colour in playerList (black when the
		/// list has no such user); left clicks add cells to it.
		/// </summary>
		private void StartPath(int p_x, int p_y, int p_iconID)
		{
			CPlayer player = playerList.FindPlayer((int)userID);

			mapInfo.path.Reset();
			mapInfo.path.color = player != null ? player.color : Color.Black;
			mapInfo.path.userID = (int)userID;
			pathIconID = p_iconID;
			pathRuler = p_iconID == 0;
			mapMode = defMapMode.PlotPath;
			picMap.Cursor = Cursors.Cross;
			AddPathPoint(p_x, p_y, false);
		}

		/// <summary>
		/// An icon's path starts at the cell of its corner square.
		/// </summary>
		private void mnuPlotPath_Click(object sender, System.EventArgs e)
		{
			CMapIcon icon = mapInfo.FindIcon(contextIconID);

			if (icon != null)
			{
				StartPath(icon.x + (int)(CellSize / 2), icon.y + (int)(CellSize / 2), icon.id);
			}
		}

		private void mnuRulerPath_Click(object sender, System.EventArgs e)
		{
			StartPath(contextMapX, contextMapY, 0);
		}

		/// <summary>
		/// Players see this user's path only while it is visible; its packet carries the mark.
		/// </summary>
		private void ShowPath(bool p_visible)
		{
			mapInfo.path.visible = p_visible;
			SendPath();
		}

		private void mnuRevealPath_Click(object sender, System.EventArgs e)
		{
			ShowPath(true);
		}

		private void mnuHidePath_Click(object sender, System.EventArgs e)
		{
			ShowPath(false);
		}

		/// <summary>
		/// After a contextPath item: sent and redrawn, and plotting ends unless p_plotting.
		/// </summary>
		private void PathChanged(bool p_plotting)
		{
			if (!p_plotting)
			{
				mapMode = defMapMode.Idle;
				picMap.Cursor = Cursors.Arrow;
			}
			SendPath();
			TriggerMapRedraw(true);
		}

		private void mnuPathBackOne_Click(object sender, System.EventArgs e)
		{
			if (mapInfo.path.points.Count > 1)
			{
				mapInfo.path.points.RemoveAt(mapInfo.path.points.Count - 1);
			}
			PathChanged(true);
		}

		private void mnuPathStartOver_Click(object sender, System.EventArgs e)
		{
			if (mapInfo.path.points.Count > 1)
			{
				mapInfo.path.points.RemoveRange(1, mapInfo.path.points.Count - 1);
			}
			PathChanged(true);
		}

		/// <summary>
		/// Plotting ends and the path goes.
		/// </summary>
		private void mnuPathCancel_Click(object sender, System.EventArgs e)
		{
			mapInfo.path.Reset();
			PathChanged(false);
		}

		private void mnuPathFinish_Click(object sender, System.EventArgs e)
		{
			PathChanged(false);
		}

		/// <summary>
		/// The icon's corner goes to the corner of the path's last cell.
		/// </summary>
		private void mnuPathFinishMoveIcon_Click(object sender, System.EventArgs e)
		{
			CMapIcon icon = mapInfo.FindIcon(pathIconID);

			if (icon != null && mapInfo.path.points.Count > 0)
			{
				CPathPoint last = (CPathPoint)mapInfo.path.points[mapInfo.path.points.Count - 1];
				icon.x = last.x - (int)(CellSize / 2);
				icon.y = last.y - (int)(CellSize / 2);
				IconDropped(icon);
			}
			PathChanged(false);
		}

		/// <summary>
		/// Every cell goes, the start too; plotting goes on from the next click.
		/// </summary>
		private void mnuClearPath_Click(object sender, System.EventArgs e)
		{
			mapInfo.path.points.Clear();
			PathChanged(true);
		}
	}
}
