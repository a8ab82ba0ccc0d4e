using System;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		// The icons' selection rectangle while mapMouseMode is mouseSelectRect.
		public CSelectRect selectRect;

		/// <summary>
		/// An icon's square in map coordinates starts at its x, y and is as wide as its size in
		/// feet: mapSize10f is pixels per 10 feet, so a foot is mapSize10f map units.
		/// </summary>
		private int IconSize(CMapIcon p_icon)
		{
			return (int)(p_icon.sizeFt * mapInfo.mapSize10f);
		}

		/// <summary>
		/// The topmost icon (the last drawn) under the map point, or null.
		/// </summary>
		private CMapIcon FindIconAt(int p_x, int p_y)
		{
			for (int i = mapInfo.icons.Count - 1; i >= 0; i--)
			{
				CMapIcon icon = (CMapIcon)mapInfo.icons[i];
				if (p_x >= icon.x && p_y >= icon.y && p_x < icon.x + IconSize(icon) && p_y < icon.y + IconSize(icon))
				{
					return icon;
				}
			}
			return null;
		}

		// How near, in map units, the mouse must be to a light or a wall vertex: 6 pixels.
		private int HandleTolerance
		{
			get { return (int)(60 / mapZoom); }
		}

		private CMapLight FindLightAt(int p_x, int p_y)
		{
			foreach (CMapLight light in mapInfo.lights)
			{
				if (Math.Abs(light.x - p_x) <= HandleTolerance && Math.Abs(light.y - p_y) <= HandleTolerance)
				{
					return light;
				}
			}
			return null;
		}

		private CMapWallVertex FindWallVertexAt(int p_x, int p_y)
		{
			foreach (CMapWall wall in mapInfo.walls)
			{
				CMapWallVertex vertex = wall.FindHighlightedVertex(p_x, p_y, HandleTolerance);
				if (vertex != null)
				{
					return vertex;
				}
			}
			return null;
		}

		private void picMap_MouseEnter(object sender, System.EventArgs e)
		{
			mouseInPic = true;
		}

		private void picMap_MouseLeave(object sender, System.EventArgs e)
		{
			mouseInPic = false;
		}

		/// <summary>
		/// Keeps the mouse position, carries on a drag, and highlights what the current mode would
		/// act on under the cursor, with its tooltip.
		/// </summary>
		private void picMap_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mousePicX = e.X;
			mousePicY = e.Y;
			if (mapInfo == null)
			{
				return;
			}
			oldMouseMapX = mouseMapX;
			oldMouseMapY = mouseMapY;
			mouseMapX = PicToMapX(e.X);
			mouseMapY = PicToMapY(e.Y);

			switch (mapMouseMode)
			{
				case defMapMouseMode.mouseSelectRect:
					selectRect.x1 = mouseMapX;
					selectRect.y1 = mouseMapY;
					TriggerMapRedraw(true);
					return;
				case defMapMouseMode.mouseDragIcons:
					foreach (CMapIcon icon in mapInfo.icons)
					{
						if (icon.selected)
						{
							icon.x += mouseMapX - oldMouseMapX;
							icon.y += mouseMapY - oldMouseMapY;
							MoveAttachedLights(icon);
						}
					}
					TriggerMapRedraw(true);
					return;
				case defMapMouseMode.mouseDragLight:
					currentLight.x = mouseMapX;
					currentLight.y = mouseMapY;
					currentLight.CalculateShadows(mapInfo.walls, mapInfo.mapSize10f, mapInfo.ambientLightType);
					TriggerMapRedraw(true);
					return;
				case defMapMouseMode.mouseDragWallVertex:
					CMapWall wall = (CMapWall)currentWallVertex.parentWall;
					wall.SetVertexCoordinate(wall.vertices.IndexOf(currentWallVertex), mouseMapX, mouseMapY);
					RecalculateLightsNearWall(wall);
					TriggerMapRedraw(true);
					return;
				case defMapMouseMode.mouseDrawShape:
				case defMapMouseMode.mouseMoveShape:
				case defMapMouseMode.mouseResizeShape:
					DragShape();
					return;
				case defMapMouseMode.mouseRotateLight:
					// currentLight is the light being rotated until the click.
					return;
			}
			if (mapMode == defMapMode.ResizeMap && mapDown)
			{
				ctrlMapX2 = mouseMapX;
				ctrlMapY2 = mouseMapY;
				TriggerMapRedraw(true);
				return;
			}
			HighlightUnderMouse();
		}

		/// <summary>
		/// The hover highlight and tooltip: lights and wall vertices in lighting mode, icons
		/// otherwise.
		/// </summary>
		private void HighlightUnderMouse()
		{
			string tip = "";
			CMapLight light = null;
			CMapWallVertex vertex = null;
			CMapIcon icon = null;

			if (chkLighting.Checked)
			{
				light = FindLightAt(mouseMapX, mouseMapY);
				vertex = light == null ? FindWallVertexAt(mouseMapX, mouseMapY) : null;
				if (light != null)
				{
					tip = light.ToolTipDescription();
				}
			}
			else if (mapMode != defMapMode.MapBuilder)
			{
				icon = FindIconAt(mouseMapX, mouseMapY);
				if (icon != null)
				{
					// Players see a monster's hit points only when the game master shows them.
					tip = icon.name + Environment.NewLine + icon.GetToolTip(!IsPlayer || icon.pc || settingsDlg.chkShowMonsterStats.Checked);
				}
			}
			if (light != currentLight || vertex != currentWallVertex || icon != lastHighlightedIcon)
			{
				if (currentLight != null)
				{
					currentLight.highlighted = false;
				}
				if (currentWallVertex != null)
				{
					currentWallVertex.highlighted = false;
				}
				if (lastHighlightedIcon != null)
				{
					lastHighlightedIcon.highlighted = false;
				}
				currentLight = light;
				currentWallVertex = vertex;
				lastHighlightedIcon = icon;
				if (light != null)
				{
					light.highlighted = true;
				}
				if (vertex != null)
				{
					vertex.highlighted = true;
				}
				if (icon != null)
				{
					icon.highlighted = true;
				}
				toolTipMain.SetToolTip(picMap, tip);
				TriggerMapRedraw(true);
			}
			HighlightShapeUnderMouse();
		}

		/// <summary>
		/// Sets contextMapX/Y and the ids of what lies under the point (0, or -1 for the wall
		/// vertex, when nothing).
		/// </summary>
		private void HitTest(int p_x, int p_y)
		{
			CMapIcon icon = FindIconAt(p_x, p_y);
			CMapLight light = FindLightAt(p_x, p_y);
			CMapWallVertex vertex = light == null ? FindWallVertexAt(p_x, p_y) : null;
			CMapShape shape = FindShapeAt(p_x, p_y);
			CMapInfoBox infoBox = FindInfoBoxAt(p_x, p_y);
			CMapEffect effect = FindEffectAt(p_x, p_y);

			contextMapX = p_x;
			contextMapY = p_y;
			contextPicMapX = mousePicX;
			contextPicMapY = mousePicY;
			contextIconID = icon != null ? icon.id : 0;
			contextLightID = light != null ? light.id : 0;
			contextWallID = vertex != null ? ((CMapWall)vertex.parentWall).id : 0;
			contextWallVertexIndex = vertex != null ? ((CMapWall)vertex.parentWall).vertices.IndexOf(vertex) : -1;
			contextShapeID = shape != null ? shape.id : -1;		// shape ids start at 0
			contextInfoBoxID = infoBox != null ? infoBox.id : 0;
			contextEffectID = effect != null ? effect.id : 0;
		}

		private void picMap_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (mapInfo == null)
			{
				return;
			}
			mousePicX = e.X;
			mousePicY = e.Y;
			mouseMapX = PicToMapX(e.X);
			mouseMapY = PicToMapY(e.Y);
			// The picture takes no focus: a click on the map gives it to the window, whose keys
			// act on the map.
			ActiveControl = null;
			Focus();
			if (e.Button == MouseButtons.Right)
			{
				RightClickOnMap(e.Location);
			}
			else if (e.Button == MouseButtons.Left)
			{
				LeftDownOnMap();
			}
		}

		/// <summary>
		/// A right click ends or cancels a picking mode; otherwise it opens the mode's menu for
		/// what lies under the cursor.
		/// </summary>
		private void RightClickOnMap(Point p_location)
		{
			switch (mapMode)
			{
				case defMapMode.ResizeMap:
					EndResizeMap();
					return;
				case defMapMode.PlotWall:
					EndWallPlot();
					return;
				case defMapMode.PlotPolygon:
					EndShapePlot();
					return;
				case defMapMode.ChooseCurseCarrier:
				case defMapMode.ChooseQuarry:
				case defMapMode.AssociateMacroTab:
					EndPick();
					return;
				case defMapMode.PlotPath:
					contextPath.Show(picMap, p_location);
					return;
			}
			HitTest(mouseMapX, mouseMapY);
			if (chkLighting.Checked)
			{
				// Rotating needs a light; the menu's Opening leaves this item to the click.
				mnuRotateLight.Visible = contextLightID != 0;
				contextLighting.Show(picMap, p_location);
			}
			else if (mapMode == defMapMode.MapBuilder)
			{
				contextMapBuilder.Show(picMap, p_location);
			}
			else
			{
				contextMap.Show(picMap, p_location);
			}
		}

		/// <summary>
		/// Leaves a mode that picks icons, with nothing highlighted.
		/// </summary>
		private void EndPick()
		{
			foreach (CMapIcon icon in mapInfo.icons)
			{
				icon.highlighted = false;
			}
			mapMode = defMapMode.Idle;
			picMap.Cursor = Cursors.Arrow;
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// A left press acts for the mode: a wall point, a light's new direction, the corner of
		/// the new map edge; or it starts a drag of a light, a wall vertex, the selected icons or a
		/// selection rectangle.
		/// </summary>
		private void LeftDownOnMap()
		{
			if (mapMode == defMapMode.ResizeMap)
			{
				mapDown = true;
				ctrlMapX = ctrlMapX2 = mouseMapX;
				ctrlMapY = ctrlMapY2 = mouseMapY;
				return;
			}
			if (mapMode == defMapMode.PlotWall)
			{
				AddWallPoint(mouseMapX, mouseMapY);
				return;
			}
			if (mapMode == defMapMode.PlotPolygon)
			{
				AddShapePoint(mouseMapX, mouseMapY);
				return;
			}
			if (mapMode == defMapMode.PlotPath)
			{
				AddPathPoint(mouseMapX, mouseMapY, (ModifierKeys & Keys.Control) != 0);
				return;
			}
			if (mapMode == defMapMode.MapBuilder)
			{
				MapBuilderLeftDown();
				return;
			}
			if (mapMouseMode == defMapMouseMode.mouseRotateLight)
			{
				RotateLight(mouseMapX, mouseMapY);
				return;
			}
			if (mapMode == defMapMode.ChooseCurseCarrier || mapMode == defMapMode.ChooseQuarry || mapMode == defMapMode.AssociateMacroTab)
			{
				PickIcon();
				return;
			}
			if (mapMode != defMapMode.Idle)
			{
				return;
			}
			oldMouseMapX = mouseMapX;
			oldMouseMapY = mouseMapY;
			if (chkLighting.Checked)
			{
				currentLight = FindLightAt(mouseMapX, mouseMapY);
				currentWallVertex = currentLight == null ? FindWallVertexAt(mouseMapX, mouseMapY) : null;
				if (currentLight != null)
				{
					mapMouseMode = defMapMouseMode.mouseDragLight;
					return;
				}
				if (currentWallVertex != null)
				{
					draggingWall = true;
					mapMouseMode = defMapMouseMode.mouseDragWallVertex;
					return;
				}
			}
			CMapInfoBox infoBox = FindInfoBoxAt(mouseMapX, mouseMapY);
			if (infoBox != null)
			{
				ShowInfoBox(infoBox);
				return;
			}
			CMapIcon icon = FindIconAt(mouseMapX, mouseMapY);
			if (IsPlayer)
			{
				// A player moves only the icons given to it, unless PC icons are locked.
				SelectIcons(null, false);
				if (icon != null && icon.userID == userID && !settingsDlg.chkLockPCIcons.Checked)
				{
					SelectIcons(icon, true);
					mapMouseMode = defMapMouseMode.mouseDragIcons;
				}
				return;
			}
			if (icon == null)
			{
				if ((ModifierKeys & Keys.Shift) == 0)
				{
					SelectIcons(null, false);
				}
				selectRect = new CSelectRect();
				selectRect.x0 = selectRect.x1 = mouseMapX;
				selectRect.y0 = selectRect.y1 = mouseMapY;
				mapMouseMode = defMapMouseMode.mouseSelectRect;
				return;
			}
			if ((ModifierKeys & Keys.Shift) != 0)
			{
				SelectIcons(icon, !icon.selected);
			}
			else if (!icon.selected)
			{
				SelectIcons(null, false);
				SelectIcons(icon, true);
			}
			mapMouseMode = defMapMouseMode.mouseDragIcons;
		}

		/// <summary>
		/// Selects or unselects one icon, or all icons when p_icon is null.
		/// </summary>
		private void SelectIcons(CMapIcon p_icon, bool p_selected)
		{
			foreach (CMapIcon icon in mapInfo.icons)
			{
				if (p_icon == null || icon == p_icon)
				{
					icon.selected = p_selected;
				}
			}
			ShowSelectedCount();
		}

		private void ShowSelectedCount()
		{
			int count = 0;
			foreach (CMapIcon icon in mapInfo.icons)
			{
				if (icon.selected)
				{
					count++;
				}
			}
			lblSelectedIcons.Text = count + " icons selected";
			pnlSelectedIcons.Visible = count > 0;
			TriggerMapRedraw(true);
		}

		private unsafe void picMap_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (mapInfo == null || e.Button != MouseButtons.Left)
			{
				return;
			}
			switch (mapMouseMode)
			{
				case defMapMouseMode.mouseSelectRect:
					foreach (CMapIcon icon in mapInfo.icons)
					{
						int centerX = icon.x + IconSize(icon) / 2;
						int centerY = icon.y + IconSize(icon) / 2;
						if (centerX >= Math.Min(selectRect.x0, selectRect.x1) && centerX <= Math.Max(selectRect.x0, selectRect.x1) &&
							centerY >= Math.Min(selectRect.y0, selectRect.y1) && centerY <= Math.Max(selectRect.y0, selectRect.y1))
						{
							icon.selected = true;
						}
					}
					selectRect = null;
					ShowSelectedCount();
					break;
				case defMapMouseMode.mouseDragIcons:
					foreach (CMapIcon icon in mapInfo.icons)
					{
						if (icon.selected)
						{
							IconDropped(icon);
						}
					}
					break;
				case defMapMouseMode.mouseDragLight:
					currentLight.Send(null, false);
					break;
				case defMapMouseMode.mouseDragWallVertex:
					draggingWall = false;
					((CMapWall)currentWallVertex.parentWall).Send(null, true);
					break;
				case defMapMouseMode.mouseDrawShape:
				case defMapMouseMode.mouseMoveShape:
				case defMapMouseMode.mouseResizeShape:
					EndShapeDrag();
					break;
			}
			mapMouseMode = defMapMouseMode.mouseNormal;
			if (mapMode == defMapMode.ResizeMap && mapDown)
			{
				ResizeMapToRectangle();
			}
		}

		private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (mapInfo == null)
			{
				return;
			}
			if (e.KeyCode == Keys.Enter && mapMode == defMapMode.PlotWall)
			{
				EndWallPlot();
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Enter && mapMode == defMapMode.PlotPolygon)
			{
				EndShapePlot();
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.T && mouseInPic)
			{
				SelectIconTab(mouseMapX, mouseMapY);
			}
			else if (mouseInPic && chkLighting.Checked && mapMode != defMapMode.PlotWall)
			{
				LightingKey(e);
			}
		}
	}
}
