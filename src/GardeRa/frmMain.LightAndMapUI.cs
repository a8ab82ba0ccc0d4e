/*
 * Handles the map editor's context menus and buttons for shadow walls and lights, drawn shapes,
 * marking icons and manually moving the combat counter. Every handler works on form state they all
 * share: mapMode, the context IDs (contextLightID, contextWallID, contextShapeID, contextIconID)
 * that must be set before a menu opens, and the collections in mapInfo. Several handlers only
 * switch mapMode and the cursor, so the plotting or choosing itself happens later in the map's
 * mouse handling. Handlers that change what is drawn end with TriggerMapRedraw, and edited walls
 * and shapes are handed to their Send methods.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region Light UI
		/// <summary>
		/// Rebuilds the lighting menu each time it opens from contextLightID, the two clipboards
		/// and contextWallID/contextWallVertexIndex. Items are first hidden, then turned on by each
		/// matching case, so later blocks win. If both clipboards hold items, the paste item shows
		/// the shadow-wall text, because that check runs second. Wall vertex handling later
		/// replaces the copy text set here for a light.
		/// </summary>
		private void contextLighting_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CMapWall walltemp = null;
			CMapLight ltemp = null;
			
			// set defaults
			mnuCopyToClipboard1.Visible = false;
			mnuPasteClipboard1.Visible = false;
			lightingClipboardSeparator.Visible = false;

			if (contextLightID != 0) 
			{
				mnuCopyToClipboard1.Visible = true;
				lightingClipboardSeparator.Visible = true;
				mnuCopyToClipboard1.Text = "Copy Light (ctrl-C)";
			}

			if (lightClipboard.Count > 0) 
			{
				mnuPasteClipboard1.Visible = true;
				lightingClipboardSeparator.Visible = true;
				mnuPasteClipboard1.Text = "Paste Light (ctrl-C)";
			}

			if (shadowWallClipboard.Count > 0) 
			{
				mnuPasteClipboard1.Visible = true;
				lightingClipboardSeparator.Visible = true;
				mnuPasteClipboard1.Text = "Paste Shadow Wall (ctrl-C)";
			}

			if (contextLightID == 0) 
			{
				mnuActivateLight1.Visible = false;
				mnuModifyLight.Visible = false;
				mnuRemoveLight.Visible = false;
				mnuAttachLight.Visible = false;
			}
			else
			{
				mnuModifyLight.Visible = true;
				mnuRemoveLight.Visible = true;
				mnuAttachLight.Visible = true;

				// The light is looked up again so the attach and activate labels show its current
				// state; each label names the action that toggles that state.
				ltemp = mapInfo.FindLight(contextLightID);
				mnuAttachLight.Text = "Attach Light to Icon";
				if (ltemp != null && ltemp.attachedIconID != 0) 
				{
					mnuAttachLight.Text = "Detach Light from Icon";
				}

				mnuActivateLight1.Visible = true;
				if (ltemp.on) 
				{
					mnuActivateLight1.Text = "Deacti(&V)ate Light";
				}
				else
				{
					mnuActivateLight1.Text = "Acti(&V)ate Light";
				}
			}

			mnuInsertVertex.Visible = false;
			mnuRemoveVertex.Visible = false;
			mnuSplitWall.Visible = false;

			// Activate/deactivate wall depends only on whether contextWallID resolves, not on
			// which vertex was clicked.
			walltemp = mapInfo.FindWall(contextWallID);
			
			if (walltemp != null) 
			{
				mnuActivateWall.Visible = true;
				if (walltemp.active) 
				{
					mnuActivateWall.Text = "Deactivate Wall (&V)";
				}
				else
				{
					mnuActivateWall.Text = "Activate Wall (&V)";
				}
			}
			else
			{
				mnuActivateWall.Visible = false;
			}

			// A negative vertex index means no wall vertex was hit, so every wall-editing item
			// stays hidden.
			if (contextWallVertexIndex < 0) // this is probably a light, but let's put it to code anyway
			{
				mnuFlipFacing.Visible = false;
				mnuFullLightTo.Visible = false;
				mnuContinueWallPlot.Visible = false;
				mnuBreakWallLoop.Visible = false;
				mnuRemoveWall.Visible = false;
				mnuShowWallIndicator.Visible = false;
				mnuWallTypeSeparator.Visible = false;

				mnuShadowWall.Visible = false;
				mnuDarknessArea.Visible = false;
				mnuShadowArea.Visible = false;
				mnuDiminishedArea.Visible = false;
			}
			else
			{
				if (walltemp != null && contextWallVertexIndex >= 0) 
				{
					// Inserting after a vertex needs a following vertex: either the next index
					// exists, or the wall is a closed loop that wraps back to vertex 0. With 3
					// vertices, index 1 qualifies always and index 2 only when loop is set.
					if (contextWallVertexIndex < walltemp.vertices.Count - 1) 
					{
						mnuInsertVertex.Visible = true;
					}
					else if (walltemp.vertices.Count > 1 && walltemp.loop) 
					{
						mnuInsertVertex.Visible = true;
					}

					if (walltemp.vertices.Count > 1) 
					{
						// check if this isn't the last vertex
						if (walltemp.loop || contextWallVertexIndex < walltemp.vertices.Count - 1) 
						{
							mnuSplitWall.Visible = true;
						}
					}

					mnuRemoveVertex.Visible = true;

					// Placed after the light block, so on a wall vertex the copy item copies the
					// wall instead of a light.
					mnuCopyToClipboard1.Visible = true;
					lightingClipboardSeparator.Visible = true;
					mnuCopyToClipboard1.Text = "Copy Shadow Wall (ctrl-C)";
				}

				// Flip facing and the full-light option apply only to the plain Wall type; the
				// area types hide them.
				if (walltemp.type == defWallType.Wall) 
				{
					mnuFlipFacing.Visible = true;
				}
				else
				{
					mnuFlipFacing.Visible = false;
				}

				if (walltemp.type == defWallType.Wall) 
				{
					mnuFullLightTo.Visible = true;
					// The text names the other setting, so with lightToDarkness set the item
					// offers switching to shadow.
					if (walltemp.lightToDarkness) 
					{
						mnuFullLightTo.Text = "Full (&L)ight To Shadow";
					}
					else
					{
						mnuFullLightTo.Text = "Full (&L)ight To Darkness";
					}
				}
				else
				{
					mnuFullLightTo.Visible = false;
				}

				if (walltemp.loop == false) 
				{
					mnuContinueWallPlot.Visible = true;
				}
				else
				{
					mnuContinueWallPlot.Visible = false;
				}

				mnuBreakWallLoop.Visible = true;
				// A loop can be broken, an open wall with two or more vertices can be closed, and
				// a single-vertex wall can do neither, so the item is hidden.
				if (walltemp.loop) 
				{
					mnuBreakWallLoop.Text = "Break Wall Loop (Enter)";
				}
				else if (walltemp.vertices.Count > 1) 
				{
					mnuBreakWallLoop.Text = "Close Wall Loop (Enter)";
				}
				else
				{
					mnuBreakWallLoop.Visible = false;
				}

				mnuRemoveWall.Visible = true;

				mnuShowWallIndicator.Visible = true;
				if (walltemp.indicator.visible == false) 
				{
					mnuShowWallIndicator.Text = "Show Indicator";
				}
				else
				{
					mnuShowWallIndicator.Text = "Hide Indicator";
				}

				// area type menus
				mnuWallTypeSeparator.Visible = true;
				// All four type items are unchecked first, so only the entry matching
				// walltemp.type ends up checked; a type not listed in the switch leaves none
				// checked.
				mnuShadowWall.Visible = true;
				mnuShadowWall.Checked = false;
				mnuDarknessArea.Visible = true;
				mnuDarknessArea.Checked = false;
				mnuShadowArea.Visible = true;
				mnuShadowArea.Checked = false;
				mnuDiminishedArea.Visible = true;
				mnuDiminishedArea.Checked = false;

				switch (walltemp.type) 
				{
					case defWallType.Wall:
						mnuShadowWall.Checked = true;
						break;
					case defWallType.Darkness:
						mnuDarknessArea.Checked = true;
						break;
					case defWallType.Shadow:
						mnuShadowArea.Checked = true;
						break;
					case defWallType.Diminished:
						mnuDiminishedArea.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// Starts plotting a new wall. The wall is created and added to mapInfo.walls before it has
		/// any vertex, and its ID is taken from the static counter and then advanced, so the next
		/// wall gets a new ID. Lighting controls are disabled while plotting.
		/// </summary>
		private unsafe void mnuPlotWall_Click(object sender, System.EventArgs e)
		{
			CMapWall wtemp = null;
			picMap.Cursor = System.Windows.Forms.Cursors.Cross;
			mapMode = GardeRa.defMapMode.PlotWall;
			wtemp = new CMapWall();

			// have to do this to make the virgin, unassigned wall show up in selections
			wtemp.id = CMapWall.nextWallID;
			CMapWall.nextWallID++;
			contextWallID = wtemp.id;

			mapInfo.walls.Add(wtemp);

			// The wall's indicator is set up now but left hidden and out of mapInfo.indicators;
			// mnuShowWallIndicator_Click adds it when shown.
			wtemp.indicator.objectID = wtemp.id;
			wtemp.indicator.name = Convert.ToString(wtemp.id);
			wtemp.indicator.id = CMapIndicator.nextIndicatorID;
			CMapIndicator.nextIndicatorID++;
			wtemp.indicator.type = GardeRa.defIndicatorType.Wall;
			wtemp.indicator.visible = false;

			pnlLighting.Enabled = false;
			// The wall limit shown is 200 vertices; the label is the remaining count.
			lblLightPointsLeft.Text = "Points left: " + Convert.ToString(200 - wtemp.vertices.Count);
			lblLightPointsLeft.Visible = true;

			// Sends the new empty wall to every client, with its (empty) vertex list.
			wtemp.Send(null, true);
		}

		/// <summary>
		/// Resumes PlotWall mode on an existing open wall. Closed loops are ignored silently, since
		/// new points can only extend an open end. A wall with 12 vertices shows "Points left:
		/// 188".
		/// </summary>
		private void mnuContinueWallPlot_Click(object sender, System.EventArgs e)
		{
			CMapWall wtemp = null;

			if (contextWallID == 0) 
			{
				MessageBox.Show("No wall selected!");
				return;
			}

			wtemp = mapInfo.FindWall(contextWallID);

			if (wtemp == null) 
			{
				MessageBox.Show("Wall not found!");
				return;
			}

			if (wtemp.loop) return;

			picMap.Cursor = System.Windows.Forms.Cursors.Cross;
			mapMode = defMapMode.PlotWall;
			lblLightPointsLeft.Text = "Points left: " + Convert.ToString(200 - wtemp.vertices.Count);
			lblLightPointsLeft.Visible = true;

			pnlLighting.Enabled = false;
		}

		/// <summary>
		/// Toggles the wall's indicator. The visible flag is kept in step with membership in
		/// mapInfo.indicators, so the object is only in the list while shown and a second add
		/// cannot happen through this path.
		/// </summary>
		private void mnuShowWallIndicator_Click(object sender, System.EventArgs e)
		{
			CMapWall wtemp = null;

			if (contextWallID == 0) 
			{
				MessageBox.Show("No wall selected!");
				return;
			}

			wtemp = mapInfo.FindWall(contextWallID);

			if (wtemp == null) 
			{
				MessageBox.Show("Wall not found!");
				return;
			}

			if (wtemp.indicator.visible) 
			{
				mapInfo.indicators.Remove(wtemp.indicator);
				wtemp.indicator.visible = false;
			}
			else
			{
				mapInfo.indicators.Add(wtemp.indicator);
				wtemp.indicator.visible = true;
			}

			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Recomputes shadows for every light and then for the darkvision source against the full
		/// current wall list.
		/// </summary>
		private void RecalculateAllLights()
		{
			foreach(CMapLight light in mapInfo.lights)
			{
				light.CalculateShadows(mapInfo.walls, mapInfo.mapSize10f, mapInfo.ambientLightType);
			}

			mapInfo.darkvisionSource.CalculateShadows(mapInfo.walls,  mapInfo.mapSize10f, mapInfo.ambientLightType);
		}

		/// <summary>
		/// Recomputes only the lights whose bounds reach p_wall, plus the darkvision source if it
		/// does. Each recalculation still uses all walls, not just p_wall. Lights pass true as the
		/// third InWallBounds argument and the darkvision source passes false.
		/// </summary>
		private void RecalculateLightsNearWall(CMapWall p_wall)
		{
			foreach(CMapLight light in mapInfo.lights)
			{
				if (light.InWallBounds(p_wall, mapInfo.mapSize10f, true)) 
				{
					light.CalculateShadows(mapInfo.walls, mapInfo.mapSize10f, mapInfo.ambientLightType);
				}
			}

			if (mapInfo.darkvisionSource.InWallBounds(p_wall, mapInfo.mapSize10f, false)) 
			{
				mapInfo.darkvisionSource.CalculateShadows(mapInfo.walls, mapInfo.mapSize10f, mapInfo.ambientLightType);
			}
		}

		#endregion

		#region Map UI
		private void colorBox1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A palette swatch click copies its colour: left button to the border swatch, right button
		/// to the fill swatch. The Image is cleared because fillColor_MouseClick treats a non-null
		/// Image as a chosen texture.
		/// </summary>
		private void colorBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PictureBox pict = null;

			pict = (PictureBox)sender;

			switch (e.Button) 
			{
				case MouseButtons.Left:
					borderColor.Image = null;
					borderColor.BackColor = pict.BackColor;
					break;
				case MouseButtons.Right:
					fillColor.Image = null;
					fillColor.BackColor = pict.BackColor;
					break;
			}
		}

		/// <summary>
		/// The four drawing-tool checkboxes act as one exclusive group: each click handler checks
		/// its own box and clears the other three.
		/// </summary>
		private void chkFreehand_Click(object sender, System.EventArgs e)
		{
			chkFreehand.Checked = true;
			chkPlot.Checked = false;
			chkBox.Checked = false;
			chkEllipse.Checked = false;
		}

		private void chkPlot_Click(object sender, System.EventArgs e)
		{
			chkFreehand.Checked = false;
			chkPlot.Checked = true;
			chkBox.Checked = false;
			chkEllipse.Checked = false;
		}

		private void chkEllipse_Click(object sender, System.EventArgs e)
		{
			chkFreehand.Checked = false;
			chkPlot.Checked = false;
			chkBox.Checked = false;
			chkEllipse.Checked = true;
		}

		private void chkBox_Click(object sender, System.EventArgs e)
		{
			chkFreehand.Checked = false;
			chkPlot.Checked = false;
			chkBox.Checked = true;
			chkEllipse.Checked = false;
		}

		private void mnuMapBuilder_Click(object sender, System.EventArgs e)
		{
			// Switching to builder mode changes what the map hints show, so MouseOnMap is run to
			// refresh them before the redraw.
			mapMode = GardeRa.defMapMode.MapBuilder;
			lblMapMode.Text = "Map Builder";
			pnlMapMode.Visible = true;

			// invoke mouse moved to reset map hints
			MouseOnMap();
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Hides the build panels but leaves mapMode unchanged; the builder stays active until
		/// mnuExitMapBuilder_Click.
		/// </summary>
		private void btnMapBuildDone_Click(object sender, System.EventArgs e)
		{
			pnlMapBuild.Visible = false;
			pnlMapBuild2.Visible = false;
			picMap.Cursor = System.Windows.Forms.Cursors.Arrow;
		}

		/// <summary>
		/// Leaves the builder fully: mode back to Idle, shape indicators cleared, the current shape
		/// unhighlighted and the below-grid option reset.
		/// </summary>
		private void mnuExitMapBuilder_Click(object sender, System.EventArgs e)
		{
			pnlMapBuild.Visible = false;
			pnlMapBuild2.Visible = false;
			mapMode = defMapMode.Idle;
			pnlMapMode.Visible = false;
			ClearShapeIndicators(null);
			if (currentShape != null) 
			{
				currentShape.highlighted = false;
			}
			picMap.Cursor = System.Windows.Forms.Cursors.Arrow;
			mnuBelowGrid.Checked = false;
			TriggerMapRedraw(true);
		}

		private void mnuDrawShapes_Click(object sender, System.EventArgs e)
		{
			pnlMapBuild.Visible = true;
			// Gives the border-width list a default so a shape is never plotted with no width
			// selected.
			if (lstBorderWidth.SelectedIndex < 0) 
			{
				lstBorderWidth.SelectedIndex = 0;
			}
			pnlMapBuild2.Visible = true;
			picMap.Cursor = System.Windows.Forms.Cursors.Cross;
			ClearShapeIndicators(null);
			MouseOnMap();
		}

		private void chkBorder_CheckedChanged(object sender, System.EventArgs e)
		{
			borderColor.Visible = chkBorder.Checked;
			lstBorderWidth.Visible = chkBorder.Checked;
		}

		private void chkFill_CheckedChanged(object sender, System.EventArgs e)
		{
			fillColor.Visible = chkFill.Checked;
		}

		/// <summary>
		/// Places a fixed test rectangle centred on the current mouse map position, with hScale and
		/// vScale set to uneven values. CalculatePath runs after every field is assigned and before
		/// the shape is added to the map.
		/// </summary>
		private void mnuPlaceTestRectangle_Click(object sender, System.EventArgs e)
		{
			CMapShape shape = null;
			shape = new CMapShape();
			shape.type = GardeRa.defShapeType.stRectangle;
			shape.id = CMapShape.nextShapeID;
			CMapShape.nextShapeID++;
			shape.centerX = mouseMapX;
			shape.centerY = mouseMapY;
			shape.baseWidth = 100;
			shape.baseHeight = 100;
			shape.fill = true;
			shape.fillColor = Color.FromArgb(255, 0, 0, 255);
			shape.border = true;
			shape.borderColor = Color.FromArgb(255, 0, 255, 255);
			shape.borderWidth = 2;
			shape.angle10 = 0;
			shape.useImage = false;
			shape.hScale = 0.5f;
			shape.vScale = 2;
			shape.CalculatePath();
			mapInfo.shapes.Add(shape);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Same as the rectangle test, but with an ellipse that asks for an image fill and mirrored
		/// scale factors.
		/// </summary>
		private void mnuTestPlaceEllipse_Click(object sender, System.EventArgs e)
		{
			CMapShape shape = null;
			shape = new CMapShape();
			shape.type = GardeRa.defShapeType.stEllipse;
			shape.id = CMapShape.nextShapeID;
			CMapShape.nextShapeID++;
			shape.centerX = mouseMapX;
			shape.centerY = mouseMapY;
			shape.baseWidth = 100;
			shape.baseHeight = 100;
			shape.fill = true;
			shape.fillColor = Color.FromArgb(255, 0, 0, 255);
			shape.border = true;
			shape.borderColor = Color.FromArgb(255, 0, 0, 0);
			shape.borderWidth = 1;
			shape.angle10 = 0;
			shape.useImage = true;
			// Filled from the registry's first file; with an empty registry the ellipse takes its
			// fill colour.
			if (fileRegistry.files.Count > 0)
			{
				shape.fileItemRef = (CFileItem)fileRegistry.files[0];
			}
			shape.hScale = 2f;
			shape.vScale = 0.5f;
			shape.CalculatePath();
			mapInfo.shapes.Add(shape);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// The border colour dialog reuses the fill dialog with its texture controls hidden, since
		/// borders take only a colour. ShowColorHistory runs after the dialog in both outcomes,
		/// since colorHistory is handed to the dialog.
		/// </summary>
		private void borderColor_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			frmSelectFill dlg = null;

			if (e.Button == System.Windows.Forms.MouseButtons.Right) 
			{
				dlg = new frmSelectFill(colorHistory);
				dlg.lblTexture.Visible = false;
				dlg.lstTextures.Visible = false;
				dlg.btnCampaignImage.Visible = false;
				dlg.btnCommonImage.Visible = false;
				dlg.Text = "Border Select";
				dlg.picResult.BackColor = borderColor.BackColor;

				if (dlg.ShowDialog() == DialogResult.OK) 
				{
					borderColor.BackColor = dlg.picResult.BackColor;
				}
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here.
				dlg.Dispose();
				ShowColorHistory();
			}
		}

		/// <summary>
		/// Right click opens the fill dialog with the current fill: the texture and its path if the
		/// swatch holds an image, else the colour.
		/// </summary>
		private void fillColor_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			frmSelectFill dlg = null;

			if (e.Button == System.Windows.Forms.MouseButtons.Right) 
			{
				dlg = new frmSelectFill(colorHistory);
				dlg.currentCampaignName = currentCampaign.name;
				dlg.PopulateTextureList();

				if (fillColor.Image != null) 
				{
					dlg.picResult.Image = fillColor.Image;
					dlg.picResult.BackColor = Color.White;
					dlg.selectedImagePath = shapeSelectedImagePath;
				}
				else
				{
					dlg.picResult.BackColor = fillColor.BackColor;
				}

				if (dlg.ShowDialog() == DialogResult.OK) 
				{
					// An empty path means a plain colour was chosen. An existing file becomes the
					// swatch image on white, and its path is kept in shapeSelectedImagePath for
					// the next time the dialog opens. A missing file leaves the swatch unchanged.
					if (dlg.selectedImagePath == "") 
					{
						fillColor.BackColor = dlg.picResult.BackColor;
						fillColor.Image = null;
						shapeSelectedImagePath = "";
					}
					else if (File.Exists(dlg.selectedImagePath)) 
					{
						fillColor.Image = Tools.ImageFromFile(dlg.selectedImagePath);
						fillColor.BackColor = Color.FromArgb(255, 255, 255, 255);
						shapeSelectedImagePath = dlg.selectedImagePath;
					}
					else
					{
						MessageBox.Show("There was a problem retrieving the texture.  File does not exist where expected.");
					}
				}
				dlg.Dispose();
				ShowColorHistory();
			}
		}

		private void trkTransparency_Scroll(object sender, System.EventArgs e)
		{
			lblTransparency.Text = "Transparency: " + trkTransparency.Value;
		}

		/// <summary>
		/// Toggles drawing below the grid; MouseOnMap refreshes the hints for the new setting.
		/// </summary>
		private void mnuBelowGrid_Click(object sender, System.EventArgs e)
		{
			mnuBelowGrid.Checked = !mnuBelowGrid.Checked;

			MouseOnMap();
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Reopens an existing shape for more points. Its real border settings are saved in the
		/// plot* fields, then replaced by a thin blue border so the shape's outline is visible
		/// while plotting. Build panels are disabled until plotting ends.
		/// </summary>
		private void mnuContinuePlot_Click(object sender, System.EventArgs e)
		{
			CMapShape shape = null;

			shape = mapInfo.FindShape(contextShapeID);

			if (shape == null) 
			{
				MessageBox.Show("No shape selected!");
				return;
			}

			mapMode = defMapMode.PlotPolygon;
			picMap.Cursor = System.Windows.Forms.Cursors.Cross;

			plotBorderColor = Color.FromArgb(255, shape.borderColor.R, shape.borderColor.G, shape.borderColor.B);
			plotAboveGrid = shape.aboveGrid;
			plotBorder = shape.border;
			plotBorderWidth = shape.borderWidth;

			// make shape show shade indicators
			shape.border = true;
			shape.borderColor = Color.Blue;
			shape.borderWidth = 1;
			shape.aboveGrid = !mnuBelowGrid.Checked;

			continuePlot = false;

			if (currentShape != null) 
			{
				currentShape.highlighted = false;
			}
			currentShape = shape;

			pnlMapBuild.Enabled = false;
			pnlMapBuild2.Enabled = false;

			// move this to the top if it isn't there already
			plotInsertAfterID = -1;
			int index = mapInfo.shapes.IndexOf(currentShape);
			if (index >= 1) 
			{
				plotInsertAfterID = ((CMapShape)mapInfo.shapes[index - 1]).id;
				mapInfo.shapes.Remove(currentShape);
				mapInfo.shapes.Add(currentShape);
			}

			// Shapes allow up to 500 points; the label shows how many remain.
			lblShapePointsLeft.Text = "Points left: " + Convert.ToString(500 - currentShape.points.Count);
			pnlShapePlotPoints.Visible = true;

			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Edits a shape through frmShape. The dialog is filled from the shape, and on OK all
		/// fields are written back, the brush is dropped if its inputs changed, and the shape is
		/// passed to Send.
		/// </summary>
		private unsafe void mnuModifyShape_Click(object sender, System.EventArgs e)
		{
			CMapShape shape = null;
			frmShape dlg = null;
			int fileSize;
			FileStream fs = null;
			CFileItem originalFile = null;

			shape = mapInfo.FindShape(contextShapeID);

			if (shape == null) 
			{
				MessageBox.Show("Selected shape not found!");
				return;
			}

			dlg = new frmShape(colorHistory, currentCampaign.name);
			// Colours go into the dialog at full alpha, since the shape's alpha comes from its
			// transparency value.
			dlg.borderColor.BackColor = Color.FromArgb(255, shape.borderColor.R, shape.borderColor.G, shape.borderColor.B);
			dlg.fillColor.BackColor = Color.FromArgb(255, shape.fillColor.R, shape.fillColor.G, shape.fillColor.B);
			dlg.chkBorder.Checked = shape.border;
			dlg.chkFill.Checked = shape.fill;

			// Border widths 1, 4, 7 and 11 map to list entries 0 to 3, and any other width shows
			// as entry 0. The write-back switch below reverses this mapping, so an unlisted width
			// is saved as 1.
			switch (shape.borderWidth) 
			{
				case 1:
					dlg.lstBorderWidth.SelectedIndex = 0;
					break;
				case 4:
					dlg.lstBorderWidth.SelectedIndex = 1;
					break;
				case 7:
					dlg.lstBorderWidth.SelectedIndex = 2;
					break;
				case 11:
					dlg.lstBorderWidth.SelectedIndex = 3;
					break;
				default:
					dlg.lstBorderWidth.SelectedIndex = 0;
					break;
			}

			if (shape.fileItemRef != null) 
			{
				dlg.fillColor.BackColor = Color.White;
				dlg.fillColor.Image = Tools.ImageFromFile(shape.fileItemRef.filename);
				dlg.shapeSelectedImagePath = shape.fileItemRef.filename;
			}

			dlg.chkAboveGrid.Checked = shape.aboveGrid;
			dlg.trkTransparency.Value = shape.transparency;
			dlg.lblTransparency.Text = "Transparency: " + shape.transparency;

			if (dlg.ShowDialog() == DialogResult.OK) 
			{
				int oldTransparency;

				// save modifications
				originalFile = shape.fileItemRef;
				oldTransparency = shape.transparency;

				shape.border = dlg.chkBorder.Checked;
				shape.fill = dlg.chkFill.Checked;
				shape.transparency = dlg.trkTransparency.Value;
				shape.aboveGrid = dlg.chkAboveGrid.Checked;

				switch (dlg.lstBorderWidth.SelectedIndex) 
				{
					case 0:
						shape.borderWidth = 1;
						break;
					case 1:
						shape.borderWidth = 4;
						break;
					case 2:
						shape.borderWidth = 7;
						break;
					case 3:
						shape.borderWidth = 11;
						break;
					default:
						shape.borderWidth = 1;
						break;
				}

				// calculate alpha just iin case didn't bother to set it back to 255 before
				shape.borderColor = Color.FromArgb((int)((255d * shape.transparency) / 100d), dlg.borderColor.BackColor.R, dlg.borderColor.BackColor.G, dlg.borderColor.BackColor.B);
				shape.fillColor = Color.FromArgb((int)((255d * shape.transparency) / 100d), dlg.fillColor.BackColor.R, dlg.fillColor.BackColor.G, dlg.fillColor.BackColor.B);

				if (dlg.shapeSelectedImagePath != "") 
				{
					if (File.Exists(dlg.shapeSelectedImagePath)) 
					{
						DateTime dt;

						// The file is opened only to read its length, which is stored as an int,
						// and is closed at once; the size and last write time are passed to the
						// registry with the path.
						fs = File.OpenRead(dlg.shapeSelectedImagePath);
						fileSize = (int)fs.Length;
						fs.Close();

						dt = File.GetLastWriteTime(dlg.shapeSelectedImagePath);

						shape.fileItemRef = fileRegistry.InsertFileItem(dlg.shapeSelectedImagePath, fileSize, Convert.ToString(dt), defFileType.Image, currentCampaign.name);
						// The brush is read from the campaign's archive, so the file goes there once.
						if (shape.fileItemRef.archiveIndex < 0) 
						{
							shape.fileItemRef.WriteToArchive(currentCampaign.name, dlg.shapeSelectedImagePath);
						}
						shape.useImage = true;
					}
					else
					{
						// A path that no longer exists, or no path at all, removes the image, and
						// the shape falls back to colour fill.
						shape.fileItemRef = null;
						shape.useImage = false;
					}
				}
				else
				{
					shape.fileItemRef = null;
					shape.useImage = false;
				}

				// check if the file changed or the transparency changed
				if (originalFile != shape.fileItemRef || oldTransparency != shape.transparency) 
				{
					// drop the brush to have it recalculated
					shape.brush = null;
				}

				shape.Send(null, false, false);
				TriggerMapRedraw(true);
			}
			dlg.Dispose();
			ShowColorHistory();
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void chkOOC_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Map edge redefinition is offered only when currentMap is set and currentMapFile is
		/// empty; otherwise the click does nothing. The rectangle itself is drawn in ResizeMap
		/// mode.
		/// </summary>
		private void mnuRedefineMapEdge_Click(object sender, System.EventArgs e)
		{
			if (currentCampaign.currentMap != "" && currentCampaign.currentMapFile == "") 
			{
				AddToMainChat("* [b]Draw the rectangle that defines the new map edges.  Right click to cancel.  You may need to slightly adjust the position of the grid using the sliders afterwards.");
				picMap.Cursor = System.Windows.Forms.Cursors.Cross;
				mapMode = defMapMode.ResizeMap;
			}
		}

		/// <summary>
		/// Starts choosing a curse carrier. If the clicked icon is part of the selection, every
		/// selected icon is marked; otherwise only the clicked one. Only the clicked icon is
		/// highlighted.
		/// </summary>
		private void mnuCursedBy_Click(object sender, System.EventArgs e)
		{
			CMapIcon icon = null;

			icon = mapInfo.FindIcon(contextIconID);

			if (icon != null) 
			{
				// contextMarkedIDs wraps each ID in semicolons, e.g. icons 4 and 9 give ";4;9;",
				// so ";4;" does not occur inside ";14;".
				contextMarkedIDs = ";";

				if (icon.selected) 
				{
					// use selected icons
					foreach(CMapIcon iconTemp in mapInfo.icons)
					{
						if (iconTemp.selected) 
						{
							contextMarkedIDs += Convert.ToString(iconTemp.id) + ";";
						}
					}

				}
				else
				{
					contextMarkedIDs = ";" + icon.id + ";";
				}

				icon.highlighted = true;
				TriggerMapRedraw(true);
				mapMode = defMapMode.ChooseCurseCarrier;
				picMap.Cursor = System.Windows.Forms.Cursors.Help;
			}
			else
			{
				MessageBox.Show("Icon not found!");
				return;
			}
		}

		/// <summary>
		/// Like mnuCursedBy_Click but always marks just the clicked icon, then waits in
		/// ChooseQuarry mode.
		/// </summary>
		private void mnuMarkQuarry_Click(object sender, System.EventArgs e)
		{
			CMapIcon icon = null;

			icon = mapInfo.FindIcon(contextIconID);

			if (icon != null) 
			{
				contextMarkedIDs = ";";
				contextMarkedIDs = ";" + icon.id + ";";
				icon.highlighted = true;
				TriggerMapRedraw(true);
				mapMode = defMapMode.ChooseQuarry;
				picMap.Cursor = System.Windows.Forms.Cursors.Help;
			}
			else
			{
				MessageBox.Show("Icon not found!");
				return;
			}
		}

		private void mnuDoneShapes_Click(object sender, System.EventArgs e)
		{
			btnMapBuildDone_Click(null, null);
		}

		/// <summary>
		/// Keeps the tab name open on whichever macro tab control is active, and whether it is the
		/// character list, for the later tab selection.
		/// </summary>
		private void mnuAssociateTabIcon_Click(object sender, System.EventArgs e)
		{
			mapMode = defMapMode.AssociateMacroTab;
			picMap.Cursor = System.Windows.Forms.Cursors.Help;

			AddToMainChat("* [b]Select icon(s) to associate.  Afterwards, hit T on icon to select tab.  Right click on map to cancel.");

			if (mnuCharacters.Checked) 
			{
				contextTabName = tabMacro.SelectedTab.Text;
				contextTabCharacter = true;
			}
			else
			{
				contextTabName = tabMonsterMacro.SelectedTab.Text;
				contextTabCharacter = false;
			}
		}

		private void contextConditions_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Checks each needed condition in turn (map loaded, icon chosen and found, in combat,
		/// round at least 1) and asks for confirmation before changing the counter.
		/// SetCurrentCombatant is skipped when the icon is already current.
		/// </summary>
		private void mnuMakeCurrentCombatant_Click(object sender, System.EventArgs e)
		{
			CMapIcon iconTemp = null;

			if (currentCampaign.currentMap == "") 
			{
				MessageBox.Show("No map loaded!");
				return;
			}
			
			if (contextIconID == 0) 
			{
				MessageBox.Show("No icon selected!");
				return;
			}

			iconTemp = mapInfo.FindIcon(contextIconID);

			if (iconTemp == null) 
			{
				MessageBox.Show("Selected icon not found!");
				return;
			}

			if (mapInfo.combat.inCombat == false) 
			{
				MessageBox.Show("Not in combat!");
				return;
			}

			if (mapInfo.combat.round == 0) 
			{
				MessageBox.Show("Turn hasn't been advanced yet, start Round 1 first!");
				return;
			}

			// confirm because this is rather dangerous

			if (MessageBox.Show("This will manually set the icon as the current combatant in the current round without showing timer countdowns or changing the Round counter (turn is normally advanced with the bolded Advance Turn selection).\n\nThis option is usually used to apply a Trigger Readied or End Delay operation that you missed on an icon before advancing, or to just back it up because you advanced too soon.\n\nProceed?", "Confirm Set Manually", MessageBoxButtons.YesNo) == DialogResult.No) 
			{
				return;
			}

			// do the deew
			if (mapInfo.combat.currentCombatantIconID != contextIconID) 
			{
				SetCurrentCombatant(contextIconID);
			}
		}

		/// <summary>
		/// Steps the counter back to the combatant before the current index; at index 3 the icon
		/// comes from combatants[2]. Index 0 or below is refused because there is no earlier entry.
		/// </summary>
		private void mnuMoveBackOne_Click(object sender, System.EventArgs e)
		{
			CMapIcon iconTemp = null;

			if (currentCampaign.currentMap == "") 
			{
				MessageBox.Show("No map loaded!");
				return;
			}

			if (mapInfo.combat.inCombat == false) 
			{
				MessageBox.Show("Not in combat!");
				return;
			}

			if (mapInfo.combat.currentCombatantIndex <= 0) 
			{
				MessageBox.Show("Counter must be on second combatant or later for this to be possible.");
				return;
			}

			iconTemp = ((CCombatant)mapInfo.combat.combatants[mapInfo.combat.currentCombatantIndex - 1]).mapIconRef;

			// confirm because this is rather dangerous

			if (MessageBox.Show("This will move the combat counter back one without showing timer countdowns.\n\nThis option is usually used to apply a Trigger Readied or End Delay operation that you missed on an icon before advancing, or to just back it up because you advanced too soon.\n\nProceed?", "Confirm Move Back One", MessageBoxButtons.YesNo) == DialogResult.No) 
			{
				return;
			}

			// do the deew
			if (mapInfo.combat.currentCombatantIconID != iconTemp.id) 
			{
				SetCurrentCombatant(iconTemp.id);
			}
		}

		/// <summary>
		/// Setting both the index and the icon ID to -1 places the counter before the first
		/// combatant without changing the round. The combat dialog lists are then refilled, the map
		/// redrawn and the current combatant ID sent out with SendCurrentCombatantIconID.
		/// </summary>
		private void mnuResetBeginningRound_Click(object sender, System.EventArgs e)
		{
			if (currentCampaign.currentMap == "") 
			{
				MessageBox.Show("No map loaded!");
				return;
			}

			if (mapInfo.combat.inCombat == false) 
			{
				MessageBox.Show("Not in combat!");
				return;
			}

			if (mapInfo.combat.round == 0) 
			{
				MessageBox.Show("Turn hasn't been advanced yet, start Round 1 first!");
				return;
			}

			// confirm because this is rather dangerous

			if (MessageBox.Show("This will manually reset the combat turn counter to the beginning of the round without advancing the Round counter.\n\nThis option is usually only used to return the combat counter to its original place after manually setting an icon to be the current combatant in order to fix a problem.\n\nProceed?", "Confirm Set Manually", MessageBoxButtons.YesNo) == DialogResult.No) 
			{
				return;
			}

			// do the deew
			mapInfo.combat.currentCombatantIndex = -1;
			mapInfo.combat.currentCombatantIconID = -1;
			combatDlg.PopulateCombatantsList();
			combatDlg.PopulateSpellEffectsList();
			TriggerMapRedraw(true);
			SendCurrentCombatantIconID(false, true);
		}
		#endregion
	}
}
