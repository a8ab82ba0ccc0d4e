using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region Palette
		/// <summary>
		/// The palette shows colorHistory, to whose front the pickers push the colours picked. A
		/// slot still empty takes its swatch's designed colour, so the history starts as the palette.
		/// </summary>
		private void ShowColorHistory()
		{
			for (int i = 0; i < colorHistory.Length; i++)
			{
				Control box = pnlMapBuild.Controls["colorBox" + (i + 1)];
				if (colorHistory[i].IsEmpty)
				{
					colorHistory[i] = box.BackColor;
				}
				box.BackColor = colorHistory[i];
			}
		}
		#endregion

		#region Shapes
		/// <summary>
		/// The topmost shape (the last drawn) with the map point inside it, or null.
		/// </summary>
		private CMapShape FindShapeAt(int p_x, int p_y)
		{
			for (int i = mapInfo.shapes.Count - 1; i >= 0; i--)
			{
				CMapShape shape = (CMapShape)mapInfo.shapes[i];
				if (shape.PointInside(p_x, p_y))
				{
					return shape;
				}
			}
			return null;
		}

		/// <summary>
		/// The alpha of a transparency in percent, as mnuModifyShape computes it: 50 gives 127.
		/// </summary>
		private static int ShapeAlpha(int p_transparency)
		{
			return (int)((255d * p_transparency) / 100d);
		}

		/// <summary>
		/// The registry's item for a texture file, registered as mnuModifyShape does. Its brush is
		/// read from the campaign's archive, so the file is written there the first time.
		/// </summary>
		private CFileItem RegisterTexture(string p_path)
		{
			CFileItem item = fileRegistry.InsertFileItem(p_path, (int)new FileInfo(p_path).Length, Convert.ToString(File.GetLastWriteTime(p_path)), defFileType.Image, currentCampaign.name);
			if (item.archiveIndex < 0)
			{
				item.WriteToArchive(currentCampaign.name, p_path);
			}
			return item;
		}

		/// <summary>
		/// A new shape at the point, added on top, with the look the panels set: border and its
		/// width, fill colour or texture, transparency, and above the grid unless mnuBelowGrid is
		/// checked.
		/// </summary>
		private CMapShape NewShape(defShapeType p_type, int p_x, int p_y)
		{
			CMapShape shape = new CMapShape();
			shape.type = p_type;
			shape.id = CMapShape.nextShapeID;
			CMapShape.nextShapeID++;
			shape.centerX = p_x;
			shape.centerY = p_y;
			shape.border = chkBorder.Checked;
			// The list's 1, 4, 7 and 11 by index, as frmShape's list maps them.
			shape.borderWidth = new int[] { 1, 4, 7, 11 }[lstBorderWidth.SelectedIndex];
			shape.fill = chkFill.Checked;
			shape.transparency = trkTransparency.Value;
			shape.borderColor = Color.FromArgb(ShapeAlpha(shape.transparency), borderColor.BackColor);
			shape.fillColor = Color.FromArgb(ShapeAlpha(shape.transparency), fillColor.BackColor);
			if (shapeSelectedImagePath != "")
			{
				shape.fileItemRef = RegisterTexture(shapeSelectedImagePath);
				shape.useImage = true;
			}
			shape.aboveGrid = !mnuBelowGrid.Checked;
			mapInfo.shapes.Add(shape);
			return shape;
		}

		/// <summary>
		/// A left press in the map builder. With the drawing panels shown it starts the checked
		/// tool's shape. Otherwise it takes the selected shape's corner handle to resize it, or
		/// selects the shape under the mouse to move it.
		/// </summary>
		private void MapBuilderLeftDown()
		{
			if (pnlMapBuild2.Visible)
			{
				if (chkPlot.Checked)
				{
					StartShapePlot();
					return;
				}
				currentShape = NewShape(chkBox.Checked ? defShapeType.stRectangle : chkEllipse.Checked ? defShapeType.stEllipse : defShapeType.stFreehand, mouseMapX, mouseMapY);
				ctrlMapX = mouseMapX;
				ctrlMapY = mouseMapY;
				if (chkFreehand.Checked)
				{
					currentShape.points.Add(new Point(0, 0));
				}
				mapMouseMode = defMapMouseMode.mouseDrawShape;
				return;
			}
			if (currentShape != null && currentShape.selected)
			{
				Point corner = currentShape.FindCornerPoint(mouseMapX, mouseMapY);
				if (Math.Abs(corner.X - mouseMapX) <= HandleTolerance && Math.Abs(corner.Y - mouseMapY) <= HandleTolerance)
				{
					mapMouseMode = defMapMouseMode.mouseResizeShape;
					return;
				}
			}
			currentShape = FindShapeAt(mouseMapX, mouseMapY);
			ClearShapeIndicators(currentShape);
			if (currentShape != null)
			{
				currentShape.showAxes = true;
				currentShape.selected = true;
				currentShape.highlighted = true;
				mapMouseMode = defMapMouseMode.mouseMoveShape;
			}
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Carries on a shape drag: a box or ellipse spans the press and the mouse, a freehand
		/// shape takes the mouse as an offset from the press in base units (500 at most), a moved
		/// shape follows the mouse, a resized one scales to it, keeping its proportions with Shift.
		/// </summary>
		private unsafe void DragShape()
		{
			switch (mapMouseMode)
			{
				case defMapMouseMode.mouseDrawShape:
					if (currentShape.type == defShapeType.stFreehand)
					{
						Point offset = new Point((mouseMapX - ctrlMapX) / 10, (mouseMapY - ctrlMapY) / 10);
						if (!offset.Equals(currentShape.points[currentShape.points.Count - 1]) && currentShape.points.Count < 500)
						{
							currentShape.points.Add(offset);
						}
					}
					else
					{
						currentShape.centerX = (ctrlMapX + mouseMapX) / 2;
						currentShape.centerY = (ctrlMapY + mouseMapY) / 2;
						currentShape.baseWidth = Math.Abs(mouseMapX - ctrlMapX) / 10;
						currentShape.baseHeight = Math.Abs(mouseMapY - ctrlMapY) / 10;
					}
					currentShape.CalculatePath();
					break;
				case defMapMouseMode.mouseMoveShape:
					currentShape.AdjustCoords(mouseMapX - oldMouseMapX, mouseMapY - oldMouseMapY);
					break;
				case defMapMouseMode.mouseResizeShape:
					if ((ModifierKeys & Keys.Shift) != 0)
					{
						// The full width asked for, in base units: twice the mouse's distance from
						// the center along the shape's width.
						double angle = currentShape.angle10 / 10.0 * Math.PI / 180;
						float width = (float)Math.Abs(2 * ((mouseMapX - currentShape.centerX) * Math.Cos(angle) + (mouseMapY - currentShape.centerY) * Math.Sin(angle)) / 10);
						currentShape.ResizeAspect(&width);
					}
					else
					{
						currentShape.ResizeFromPoint(mouseMapX, mouseMapY);
					}
					break;
			}
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Ends a shape drag and sends the shape. A drawn freehand shape is centred on its points'
		/// bounds first; a drawn shape with no width or height is dropped.
		/// </summary>
		private unsafe void EndShapeDrag()
		{
			TriggerMapRedraw(true);
			if (mapMouseMode != defMapMouseMode.mouseDrawShape)
			{
				currentShape.Send(null, true, false);
				return;
			}
			if (currentShape.type == defShapeType.stFreehand)
			{
				Rectangle bounds = new Rectangle((Point)currentShape.points[0], Size.Empty);
				foreach (Point point in currentShape.points)
				{
					bounds = Rectangle.Union(bounds, new Rectangle(point, Size.Empty));
				}
				Point middle = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
				for (int i = 0; i < currentShape.points.Count; i++)
				{
					Point point = (Point)currentShape.points[i];
					currentShape.points[i] = new Point(point.X - middle.X, point.Y - middle.Y);
				}
				currentShape.centerX += 10 * middle.X;
				currentShape.centerY += 10 * middle.Y;
				currentShape.baseWidth = bounds.Width;
				currentShape.baseHeight = bounds.Height;
				currentShape.CalculatePath();
			}
			if (currentShape.baseWidth < 1 || currentShape.baseHeight < 1)
			{
				mapInfo.shapes.Remove(currentShape);
				return;
			}
			currentShape.Send(null, true, true);
		}

		/// <summary>
		/// A click with chkPlot starts a polygon there, plotted as mnuContinuePlot resumes one.
		/// </summary>
		private void StartShapePlot()
		{
			contextShapeID = NewShape(defShapeType.stPolygon, mouseMapX, mouseMapY).id;
			mnuContinuePlot_Click(null, null);
			AddShapePoint(mouseMapX, mouseMapY);
		}

		/// <summary>
		/// In PlotPolygon mode each click adds a point in map coordinates, up to 500; to a freehand
		/// shape, as its offset from the centre in tenths, unscaled and unturned as CalculatePath
		/// scales and turns it.
		/// </summary>
		private void AddShapePoint(int p_x, int p_y)
		{
			Point point = new Point(p_x, p_y);
			if (currentShape.type == defShapeType.stFreehand)
			{
				double angle = currentShape.angle10 / 10.0 * Math.PI / 180;
				int dx = p_x - currentShape.centerX;
				int dy = p_y - currentShape.centerY;
				point = new Point((int)Math.Round((dx * Math.Cos(angle) + dy * Math.Sin(angle)) / 10 / currentShape.hScale), (int)Math.Round((dy * Math.Cos(angle) - dx * Math.Sin(angle)) / 10 / currentShape.vScale));
			}
			if (currentShape.points.Count < 500)
			{
				currentShape.points.Add(point);
			}
			currentShape.CalculatePath();
			lblShapePointsLeft.Text = "Points left: " + Convert.ToString(500 - currentShape.points.Count);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Enter or a right click ends the plot. The shape gets back the border, grid side and
		/// place in the list that mnuContinuePlot saved; a polygon ends closed, a polyline left
		/// open stays open. It is sent to go after plotInsertAfterID (-1: at the bottom).
		/// </summary>
		private unsafe void EndShapePlot()
		{
			CMapShape shape = currentShape;
			shape.border = plotBorder;
			shape.borderColor = Color.FromArgb(ShapeAlpha(shape.transparency), plotBorderColor);
			shape.borderWidth = plotBorderWidth;
			shape.aboveGrid = plotAboveGrid;
			shape.loop = shape.loop || shape.type == defShapeType.stPolygon;
			mapInfo.shapes.Remove(shape);
			mapInfo.shapes.Insert(mapInfo.shapes.IndexOf(mapInfo.FindShape(plotInsertAfterID)) + 1, shape);
			mapMode = defMapMode.MapBuilder;
			picMap.Cursor = pnlMapBuild2.Visible ? Cursors.Cross : Cursors.Arrow;
			pnlMapBuild.Enabled = true;
			pnlMapBuild2.Enabled = true;
			pnlShapePlotPoints.Visible = false;
			shape.Send(null, true, true, plotInsertAfterID);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// The shape the context menu was opened on goes, after a Yes, from the map and the players'.
		/// </summary>
		private void mnuDeleteShape_Click(object sender, System.EventArgs e)
		{
			CMapShape shape = mapInfo.FindShape(contextShapeID);

			if (shape != null && MessageBox.Show("Delete the selected shape?", "Confirm Delete Shape", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				mapInfo.shapes.Remove(shape);
				if (currentShape == shape)
				{
					currentShape = null;
				}
				SendRemove(defMsgActions.eShape, shape.id);
				TriggerMapRedraw(true);
			}
		}

		/// <summary>
		/// In the map builder the shape under the mouse is highlighted; a selected shape stays so.
		/// </summary>
		private void HighlightShapeUnderMouse()
		{
			CMapShape hovered = mapMode == defMapMode.MapBuilder ? FindShapeAt(mouseMapX, mouseMapY) : null;
			foreach (CMapShape shape in mapInfo.shapes)
			{
				if (shape.highlighted != (shape == hovered || shape.selected))
				{
					shape.highlighted = !shape.highlighted;
					TriggerMapRedraw(true);
				}
			}
		}
		#endregion

		#region Drawing shapes
		/// <summary>
		/// The shapes on one side of the grid, in list order, from their outlines: the fill in its
		/// colour or texture, the border, a dashed highlight, and a selected shape's axes and
		/// corner handles.
		/// </summary>
		private void DrawShapes(Graphics p_g, bool p_aboveGrid)
		{
			foreach (CMapShape shape in mapInfo.shapes)
			{
				if (shape.aboveGrid != p_aboveGrid || shape.pathPoints.Length < 2)
				{
					continue;
				}
				PointF[] outline = new PointF[shape.pathPoints.Length];
				for (int i = 0; i < outline.Length; i++)
				{
					outline[i] = new PointF(MapToPicX(shape.pathPoints[i].X), MapToPicY(shape.pathPoints[i].Y));
				}
				bool closed = shape.type != defShapeType.stPolyline || shape.loop;
				if (shape.fill && closed && outline.Length > 2)
				{
					FillShape(p_g, shape, outline);
				}
				if (shape.border)
				{
					using (Pen pen = new Pen(shape.borderColor, shape.borderWidth))
					{
						DrawOutline(p_g, pen, outline, closed);
					}
				}
				if (shape.highlighted)
				{
					using (Pen pen = new Pen(Color.Yellow))
					{
						pen.DashStyle = DashStyle.Dash;
						DrawOutline(p_g, pen, outline, closed);
					}
				}
				if (shape.showAxes && shape.type != defShapeType.stPolygon && shape.type != defShapeType.stPolyline)
				{
					DrawShapeAxes(p_g, shape);
				}
			}
		}

		private static void DrawOutline(Graphics p_g, Pen p_pen, PointF[] p_outline, bool p_closed)
		{
			if (p_closed)
			{
				p_g.DrawPolygon(p_pen, p_outline);
			}
			else
			{
				p_g.DrawLines(p_pen, p_outline);
			}
		}

		/// <summary>
		/// A texture fill is the file's brush, made once with the shape's transparency and kept
		/// in shape.brush, laid from the map's corner at the zoom; otherwise the fill colour.
		/// </summary>
		private void FillShape(Graphics p_g, CMapShape p_shape, PointF[] p_outline)
		{
			if (p_shape.useImage && p_shape.fileItemRef != null)
			{
				if (p_shape.brush == null)
				{
					ColorMatrix matrix = new ColorMatrix();
					matrix.Matrix33 = p_shape.transparency / 100f;
					p_shape.brush = p_shape.fileItemRef.GetTextureBrush(matrix);
				}
				if (p_shape.brush != null)
				{
					using (Matrix transform = new Matrix(mapZoom, 0, 0, mapZoom, MapOriginX, MapOriginY))
					{
						p_shape.brush.Transform = transform;
					}
					p_g.FillPolygon(p_shape.brush, p_outline);
				}
				return;
			}
			using (SolidBrush brush = new SolidBrush(p_shape.fillColor))
			{
				p_g.FillPolygon(brush, p_outline);
			}
		}

		/// <summary>
		/// The axes through the center along the width and height, turned by the angle, and a
		/// handle on each corner FindCornerPoint finds.
		/// </summary>
		private void DrawShapeAxes(Graphics p_g, CMapShape p_shape)
		{
			double angle = p_shape.angle10 / 10.0 * Math.PI / 180;
			float halfH = 10 * p_shape.hScale * p_shape.baseWidth / 2f;
			float halfV = 10 * p_shape.vScale * p_shape.baseHeight / 2f;
			PointF h = new PointF((float)Math.Cos(angle) * halfH, (float)Math.Sin(angle) * halfH);
			PointF v = new PointF((float)Math.Sin(angle) * halfV, -(float)Math.Cos(angle) * halfV);
			using (Pen pen = new Pen(Color.Cyan))
			{
				pen.DashStyle = DashStyle.Dash;
				p_g.DrawLine(pen, MapToPicX(p_shape.centerX - h.X), MapToPicY(p_shape.centerY - h.Y), MapToPicX(p_shape.centerX + h.X), MapToPicY(p_shape.centerY + h.Y));
				p_g.DrawLine(pen, MapToPicX(p_shape.centerX - v.X), MapToPicY(p_shape.centerY - v.Y), MapToPicX(p_shape.centerX + v.X), MapToPicY(p_shape.centerY + v.Y));
			}
			foreach (int signH in new int[] { -1, 1 })
			{
				foreach (int signV in new int[] { -1, 1 })
				{
					float x = MapToPicX(p_shape.centerX + signH * h.X + signV * v.X);
					float y = MapToPicY(p_shape.centerY + signH * h.Y + signV * v.Y);
					p_g.FillRectangle(Brushes.White, x - 3, y - 3, 7, 7);
					p_g.DrawRectangle(Pens.Black, x - 3, y - 3, 7, 7);
				}
			}
		}
		#endregion
	}
}
