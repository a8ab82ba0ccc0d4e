using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region Lighting mode
		private void mnuLighting_Click(object sender, System.EventArgs e)
		{
			chkLighting.Checked = !chkLighting.Checked;
		}

		/// <summary>
		/// Lighting mode shows pnlLighting, with the map's ambient light selected.
		/// </summary>
		private void chkLighting_CheckedChanged(object sender, System.EventArgs e)
		{
			pnlLighting.Visible = chkLighting.Checked;
			pnlMapMode.Visible = chkLighting.Checked;
			lblMapMode.Text = "Lighting";
			mnuLighting.Checked = chkLighting.Checked;
			if (chkLighting.Checked)
			{
				lstAmbientLight.SelectedIndex = (int)mapInfo.ambientLightType;
			}
			MouseOnMap();
			TriggerMapRedraw(true);
		}

		private void btnLightingDone_Click(object sender, System.EventArgs e)
		{
			chkLighting.Checked = false;
		}

		private void mnuExitLighting_Click(object sender, System.EventArgs e)
		{
			chkLighting.Checked = false;
		}

		private unsafe void lstAmbientLight_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mapInfo.ambientLightType = CMapLight.ConvertStringToAmbient(lstAmbientLight.Text);
			RecalculateAllLights();
			SendMap(null, false);
			TriggerMapRedraw(true);
		}
		#endregion

		#region Lights
		/// <summary>
		/// Fills frmLight from the light; on OK the dialog's values go back into it.
		/// </summary>
		private bool EditLight(CMapLight p_light)
		{
			frmLight dlg = new frmLight();
			dlg.lstLightType.SelectedIndex = (int)p_light.type;
			dlg.txtRadius.Text = Convert.ToString(p_light.radius);
			dlg.txtArc.Text = Convert.ToString(p_light.arc);
			dlg.chkOn.Checked = p_light.on;
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				dlg.Dispose();
				return false;
			}
			p_light.type = CMapLight.ConvertLongToType(dlg.lstLightType.SelectedIndex);
			p_light.radius = Convert.ToInt32(dlg.txtRadius.Text);
			p_light.arc = Convert.ToInt32(dlg.txtArc.Text);
			p_light.on = dlg.chkOn.Checked;
			dlg.Dispose();
			return true;
		}

		/// <summary>
		/// Recomputes the light's shadows, redraws and sends it.
		/// </summary>
		private unsafe void LightChanged(CMapLight p_light)
		{
			p_light.CalculateShadows(mapInfo.walls, mapInfo.mapSize10f, mapInfo.ambientLightType);
			TriggerMapRedraw(true);
			p_light.Send(null, true);
		}

		private void addLightToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			CMapLight light = new CMapLight();
			light.type = defLightType.eFull;
			light.radius = 20;
			light.on = true;
			if (EditLight(light))
			{
				light.id = ++CMapLight.nextLightID;
				light.x = contextMapX;
				light.y = contextMapY;
				mapInfo.lights.Add(light);
				LightChanged(light);
			}
		}

		private void mnuModifyLight_Click(object sender, System.EventArgs e)
		{
			CMapLight light = mapInfo.FindLight(contextLightID);
			if (EditLight(light))
			{
				LightChanged(light);
			}
		}

		private void mnuRemoveLight_Click(object sender, System.EventArgs e)
		{
			mapInfo.lights.Remove(mapInfo.FindLight(contextLightID));
			SendRemove(defMsgActions.eAddLight, contextLightID);
			TriggerMapRedraw(true);
		}

		private void mnuActivateLight1_Click(object sender, System.EventArgs e)
		{
			CMapLight light = mapInfo.FindLight(contextLightID);
			light.on = !light.on;
			LightChanged(light);
		}

		/// <summary>
		/// Attaches the light to the one selected icon, or detaches it.
		/// </summary>
		private void mnuAttachLight_Click(object sender, System.EventArgs e)
		{
			CMapLight light = mapInfo.FindLight(contextLightID);
			CMapIcon selected = null;

			if (light.attachedIconID != 0)
			{
				light.attachedIconID = 0;
				LightChanged(light);
				return;
			}
			foreach (CMapIcon icon in mapInfo.icons)
			{
				if (icon.selected)
				{
					if (selected != null)
					{
						selected = null;
						break;
					}
					selected = icon;
				}
			}
			if (selected == null)
			{
				MessageBox.Show("Select one icon to attach the light to!");
				return;
			}
			light.attachedIconID = selected.id;
			MoveAttachedLights(selected);
			LightChanged(light);
		}

		/// <summary>
		/// Lights attached to the icon stay at its center.
		/// </summary>
		private void MoveAttachedLights(CMapIcon p_icon)
		{
			foreach (CMapLight light in mapInfo.lights)
			{
				if (light.attachedIconID == p_icon.id)
				{
					light.x = p_icon.x + IconSize(p_icon) / 2;
					light.y = p_icon.y + IconSize(p_icon) / 2;
					light.CalculateShadows(mapInfo.walls, mapInfo.mapSize10f, mapInfo.ambientLightType);
				}
			}
		}

		private void mnuRotateLight_Click(object sender, System.EventArgs e)
		{
			currentLight = mapInfo.FindLight(contextLightID);
			mapMouseMode = defMapMouseMode.mouseRotateLight;
			picMap.Cursor = Cursors.Cross;
		}

		private void RotateLight(int p_x, int p_y)
		{
			currentLight.CalculateLightDirection(p_x, p_y);
			mapMouseMode = defMapMouseMode.mouseNormal;
			picMap.Cursor = Cursors.Arrow;
			LightChanged(currentLight);
		}
		#endregion

		#region Walls
		/// <summary>
		/// In PlotWall mode each click adds a vertex to the wall being plotted.
		/// </summary>
		private void AddWallPoint(int p_x, int p_y)
		{
			CMapWall wall = mapInfo.FindWall(contextWallID);
			wall.AddPoint(p_x, p_y);
			lblLightPointsLeft.Text = "Points left: " + Convert.ToString(200 - wall.vertices.Count);
			RecalculateLightsNearWall(wall);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Enter or a right click ends the plot; the wall goes out with its vertices.
		/// </summary>
		private unsafe void EndWallPlot()
		{
			CMapWall wall = mapInfo.FindWall(contextWallID);
			mapMode = defMapMode.Idle;
			picMap.Cursor = Cursors.Arrow;
			pnlLighting.Enabled = true;
			lblLightPointsLeft.Visible = false;
			wall.Send(null, true);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// After a change to a wall: its lights are recomputed, the map redrawn and the wall sent.
		/// </summary>
		private unsafe void WallChanged(CMapWall p_wall, bool p_sendVertices)
		{
			RecalculateLightsNearWall(p_wall);
			TriggerMapRedraw(true);
			p_wall.Send(null, p_sendVertices);
		}

		private CMapWall ContextWall()
		{
			return mapInfo.FindWall(contextWallID);
		}

		private void mnuActivateWall_Click(object sender, System.EventArgs e)
		{
			ContextWall().active = !ContextWall().active;
			WallChanged(ContextWall(), false);
		}

		private void mnuFlipFacing_Click(object sender, System.EventArgs e)
		{
			ContextWall().facingLeft = !ContextWall().facingLeft;
			WallChanged(ContextWall(), false);
		}

		private void mnuFullLightTo_Click(object sender, System.EventArgs e)
		{
			ContextWall().lightToDarkness = !ContextWall().lightToDarkness;
			WallChanged(ContextWall(), false);
		}

		/// <summary>
		/// Opens or closes the wall's loop; a closed loop gets its closing segment.
		/// </summary>
		private void ToggleWallLoop(CMapWall p_wall)
		{
			p_wall.loop = !p_wall.loop;
			p_wall.FixLastPoint();
			WallChanged(p_wall, false);
		}

		private void mnuBreakWallLoop_Click(object sender, System.EventArgs e)
		{
			ToggleWallLoop(ContextWall());
		}

		private void mnuRemoveWall_Click(object sender, System.EventArgs e)
		{
			CMapWall wall = ContextWall();
			mapInfo.walls.Remove(wall);
			mapInfo.indicators.Remove(wall.indicator);
			SendRemove(defMsgActions.eWall, wall.id);
			RecalculateLightsNearWall(wall);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// A new vertex halfway along the segment after the clicked one.
		/// </summary>
		private void mnuInsertVertex_Click(object sender, System.EventArgs e)
		{
			CMapWall wall = ContextWall();
			Point from = ((CMapWallVertex)wall.vertices[contextWallVertexIndex]).point;
			Point to = ((CMapWallVertex)wall.vertices[(contextWallVertexIndex + 1) % wall.vertices.Count]).point;
			CMapWallVertex vertex = new CMapWallVertex();
			vertex.parentWall = wall;
			wall.vertices.Insert(contextWallVertexIndex + 1, vertex);
			// Setting the point works out the segments into and out of it.
			wall.SetVertexCoordinate(contextWallVertexIndex + 1, (from.X + to.X) / 2, (from.Y + to.Y) / 2);
			WallChanged(wall, true);
		}

		private void mnuRemoveVertex_Click(object sender, System.EventArgs e)
		{
			CMapWall wall = ContextWall();
			wall.RemoveVertex((CMapWallVertex)wall.vertices[contextWallVertexIndex]);
			if (wall.vertices.Count > 0)
			{
				// The vertex before the removed one now leads to the one after it.
				int previous = (contextWallVertexIndex + wall.vertices.Count - 1) % wall.vertices.Count;
				Point point = ((CMapWallVertex)wall.vertices[previous]).point;
				wall.SetVertexCoordinate(previous, point.X, point.Y);
			}
			WallChanged(wall, true);
		}

		/// <summary>
		/// A loop opens at the clicked vertex; an open wall becomes two walls that share it.
		/// </summary>
		private void mnuSplitWall_Click(object sender, System.EventArgs e)
		{
			CMapWall wall = ContextWall();
			System.Collections.ArrayList points = new System.Collections.ArrayList();
			int count = wall.vertices.Count;

			foreach (CMapWallVertex vertex in wall.vertices)
			{
				points.Add(vertex.point);
			}
			wall.vertices.Clear();
			if (wall.loop)
			{
				wall.loop = false;
				for (int i = 0; i <= count; i++)
				{
					Point point = (Point)points[(contextWallVertexIndex + i) % count];
					wall.AddPoint(point.X, point.Y);
				}
				WallChanged(wall, true);
				return;
			}
			CMapWall second = wall.Copy();
			second.vertices.Clear();
			second.id = CMapWall.nextWallID++;
			second.indicator.id = CMapIndicator.nextIndicatorID++;
			second.indicator.objectID = second.id;
			second.indicator.name = Convert.ToString(second.id);
			for (int i = 0; i < count; i++)
			{
				Point point = (Point)points[i];
				if (i <= contextWallVertexIndex)
				{
					wall.AddPoint(point.X, point.Y);
				}
				if (i >= contextWallVertexIndex)
				{
					second.AddPoint(point.X, point.Y);
				}
			}
			mapInfo.walls.Add(second);
			if (second.indicator.visible)
			{
				mapInfo.indicators.Add(second.indicator);
			}
			WallChanged(wall, true);
			WallChanged(second, true);
		}

		private void SetWallType(defWallType p_type)
		{
			ContextWall().type = p_type;
			WallChanged(ContextWall(), false);
		}

		private void mnuShadowWall_Click(object sender, System.EventArgs e)
		{
			SetWallType(defWallType.Wall);
		}

		private void mnuDarknessArea_Click(object sender, System.EventArgs e)
		{
			SetWallType(defWallType.Darkness);
		}

		private void mnuShadowArea_Click(object sender, System.EventArgs e)
		{
			SetWallType(defWallType.Shadow);
		}

		private void mnuDiminishedArea_Click(object sender, System.EventArgs e)
		{
			SetWallType(defWallType.Diminished);
		}
		#endregion

		#region Clipboard
		/// <summary>
		/// Copies the light, or the wall of the clicked vertex, to its clipboard; only one of the
		/// two clipboards holds something at a time.
		/// </summary>
		private void mnuCopyToClipboard1_Click(object sender, System.EventArgs e)
		{
			if (contextLightID != 0)
			{
				CMapLight copy = new CMapLight();
				copy.CopyLight(mapInfo.FindLight(contextLightID));
				lightClipboard.Clear();
				shadowWallClipboard.Clear();
				lightClipboard.Add(copy);
			}
			else if (contextWallVertexIndex >= 0)
			{
				lightClipboard.Clear();
				shadowWallClipboard.Clear();
				shadowWallClipboard.Add(ContextWall().Copy());
			}
		}

		/// <summary>
		/// Places a copy of the clipboard at the clicked point (a wall by its first vertex), with
		/// a new id.
		/// </summary>
		private void mnuPasteClipboard1_Click(object sender, System.EventArgs e)
		{
			if (shadowWallClipboard.Count > 0)
			{
				CMapWall wall = ((CMapWall)shadowWallClipboard[0]).Copy();
				Point first = ((CMapWallVertex)wall.vertices[0]).point;
				wall.AdjustCoords(contextMapX - first.X, contextMapY - first.Y);
				wall.id = CMapWall.nextWallID++;
				wall.indicator.id = CMapIndicator.nextIndicatorID++;
				wall.indicator.objectID = wall.id;
				wall.indicator.name = Convert.ToString(wall.id);
				wall.indicator.caption = "";
				wall.indicator.visible = false;
				mapInfo.walls.Add(wall);
				WallChanged(wall, true);
			}
			else if (lightClipboard.Count > 0)
			{
				CMapLight light = new CMapLight();
				light.CopyLight((CMapLight)lightClipboard[0]);
				light.id = ++CMapLight.nextLightID;
				light.x = contextMapX;
				light.y = contextMapY;
				light.attachedIconID = 0;
				mapInfo.lights.Add(light);
				LightChanged(light);
			}
		}

		/// <summary>
		/// Keys over the map in lighting mode: Ctrl-C and Ctrl-V copy and paste at the mouse,
		/// Enter opens or closes the loop of the wall under the mouse.
		/// </summary>
		private void LightingKey(KeyEventArgs e)
		{
			HitTest(mouseMapX, mouseMapY);
			if (e.Control && e.KeyCode == Keys.C)
			{
				mnuCopyToClipboard1_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.V)
			{
				mnuPasteClipboard1_Click(null, null);
			}
			else if (e.KeyCode == Keys.Enter && contextWallID != 0)
			{
				ToggleWallLoop(ContextWall());
			}
			else
			{
				return;
			}
			e.SuppressKeyPress = true;
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Walls as lines, their vertices as handles in lighting mode, each type in its own colour;
		/// lights as a marker; and the wall indicators that are shown.
		/// </summary>
		private void DrawWallsAndLights(Graphics p_g)
		{
			foreach (CMapWall wall in mapInfo.walls)
			{
				Color color = wall.type == defWallType.Wall ? Color.Black : wall.type == defWallType.Darkness ? Color.Purple : wall.type == defWallType.Shadow ? Color.DimGray : Color.SteelBlue;
				using (Pen pen = new Pen(color, 3))
				{
					if (!wall.active)
					{
						pen.DashStyle = DashStyle.Dash;
					}
					for (int i = 0; i < wall.vertices.Count; i++)
					{
						CMapWallVertex vertex = (CMapWallVertex)wall.vertices[i];
						if (i < wall.vertices.Count - 1 || (wall.loop && i > 0))
						{
							Point next = ((CMapWallVertex)wall.vertices[(i + 1) % wall.vertices.Count]).point;
							p_g.DrawLine(pen, MapToPicX(vertex.point.X), MapToPicY(vertex.point.Y), MapToPicX(next.X), MapToPicY(next.Y));
						}
						if (chkLighting.Checked)
						{
							p_g.FillRectangle(vertex.highlighted ? Brushes.Red : Brushes.White, MapToPicX(vertex.point.X) - 3, MapToPicY(vertex.point.Y) - 3, 7, 7);
							p_g.DrawRectangle(Pens.Black, MapToPicX(vertex.point.X) - 3, MapToPicY(vertex.point.Y) - 3, 7, 7);
						}
					}
				}
				if (wall.indicator.visible && wall.vertices.Count > 0)
				{
					Point first = ((CMapWallVertex)wall.vertices[0]).point;
					p_g.DrawString("Wall " + wall.indicator.name, Font, Brushes.Black, MapToPicX(first.X) + 6, MapToPicY(first.Y) + 6);
				}
			}
			foreach (CMapLight light in mapInfo.lights)
			{
				float size = light.highlighted ? 8 : 5;
				p_g.FillEllipse(light.on ? Brushes.Yellow : Brushes.Gray, MapToPicX(light.x) - size, MapToPicY(light.y) - size, size * 2, size * 2);
				p_g.DrawEllipse(Pens.Black, MapToPicX(light.x) - size, MapToPicY(light.y) - size, size * 2, size * 2);
			}
		}

		/// <summary>
		/// A light's reach as a region: the circle of p_feet around it, or with an arc (other than
		/// 0 or 360 degrees) the sector of that arc centred on its direction angle10, less its
		/// shadow shapes mapped onto the picture by CMapInfo.SubtractPaths.
		/// </summary>
		private Region LitRegion(CMapLight p_light, float p_feet, params System.Collections.ArrayList[] p_shadows)
		{
			// A foot is mapSize10f map units, and the picture shows a map unit as zoom / 10 pixels.
			// The circle is a polygon cut to the picture, as SubtractPaths cuts the shadows.
			float radius = p_feet * mapInfo.mapSize10f / 10 * mapZoom;
			bool sector = p_light.arc % 360 != 0;
			PointF[] circle = new PointF[72];
			for (int i = 0; i < circle.Length; i++)
			{
				// A sector's edge runs over its arc in 70 steps; its last point is the light.
				double angle = sector ? (p_light.angle10 / 10.0 + p_light.arc * (i / 70.0 - 0.5)) * Math.PI / 180 : i * Math.PI / 36;
				float distance = sector && i == 71 ? 0 : radius;
				circle[i] = new PointF(MapToPicX(p_light.x) + distance * (float)Math.Cos(angle), MapToPicY(p_light.y) + distance * (float)Math.Sin(angle));
			}
			circle = CMapInfo.ClipPolygon(circle, picMap.ClientRectangle);
			GraphicsPath path = new GraphicsPath();
			if (circle.Length >= 3)
			{
				path.AddPolygon(circle);
			}
			Region region = new Region(path);
			foreach (System.Collections.ArrayList shadows in p_shadows)
			{
				mapInfo.SubtractPaths(picMap, region, shadows, MapOriginX, MapOriginY, mapZoom, null);
			}
			return region;
		}

		/// <summary>
		/// Where the ambient light is shadowy, everything outside full light is half dark; in
		/// darkness, everything outside the lights' reach is dark and their shadowy light half dark.
		/// A full light lights its radius and shadowy light out to twice that; a shadowy light
		/// half-lights twice its radius; darkvision lights its radius.
		/// </summary>
		private void DrawDarkness(Graphics p_g, Rectangle p_page)
		{
			if (mapInfo.ambientLightType != defAmbientLightType.eShadowy && mapInfo.ambientLightType != defAmbientLightType.eDarkness)
			{
				return;
			}
			Region lit = new Region();
			Region dim = new Region();
			lit.MakeEmpty();
			dim.MakeEmpty();
			foreach (CMapLight light in mapInfo.lights)
			{
				if (!light.on)
				{
					continue;
				}
				if (light.type == defLightType.eFull || light.type == defLightType.eDarkvision)
				{
					lit.Union(LitRegion(light, light.radius, light.lightShadowPaths, light.lightDarknessPaths));
				}
				if (light.type == defLightType.eFull || light.type == defLightType.eShadowy)
				{
					dim.Union(LitRegion(light, light.radius * 2, light.shadowDarknessPaths, light.shadowLightDarknessPaths, light.lightDarknessPaths));
				}
			}
			Region dark = new Region(Rectangle.Intersect(p_page, picMap.ClientRectangle));
			dark.Exclude(lit);
			if (mapInfo.ambientLightType == defAmbientLightType.eDarkness)
			{
				dark.Exclude(dim);
				dim.Exclude(lit);
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(120, 0, 0, 0)))
				{
					p_g.FillRegion(brush, dim);
				}
			}
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(mapInfo.ambientLightType == defAmbientLightType.eDarkness ? 230 : 120, 0, 0, 0)))
			{
				p_g.FillRegion(brush, dark);
			}
		}

		/// <summary>
		/// The rectangle that selects icons while it is drawn.
		/// </summary>
		private void DrawSelectRect(Graphics p_g)
		{
			if (selectRect == null)
			{
				return;
			}
			using (Pen pen = new Pen(Color.Yellow))
			{
				pen.DashStyle = DashStyle.Dash;
				p_g.DrawRectangle(pen, MapToPicX(Math.Min(selectRect.x0, selectRect.x1)), MapToPicY(Math.Min(selectRect.y0, selectRect.y1)),
					Math.Abs(selectRect.x1 - selectRect.x0) / 10f * mapZoom, Math.Abs(selectRect.y1 - selectRect.y0) / 10f * mapZoom);
			}
		}
		#endregion
	}
}
