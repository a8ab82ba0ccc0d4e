/*
 * Drives the map builder through its real event handlers and checks the shapes it leaves in
 * main.mapInfo.shapes. Each test clicks, drags and keys on the map picture in pixels, then reads
 * the shapes back in map units, which these tests expect at ten per pixel, so a drag from 100 to
 * 300 spans 1000 to 3000. Helpers pick a tool, plot a polygon, answer a context-menu dialog and
 * render the map to a bitmap for pixel checks. Shapes are read in list order, with Last taken as
 * the one just drawn or edited.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class MapBuilderTests : MainWindow
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts on the blank map with the
    /// builder open in shape-drawing mode.
    /// </summary>
    public MapBuilderTests()
    {
        LoadBlankMap();
        Item("mnuMapBuilder").PerformClick();
        Item("mnuDrawShapes").PerformClick();
    }

    CMapShape Last()
    {
        // The shape list holds plain objects, hence the cast; on an empty list the index is -1 and
        // the call fails, so it is used only after something has been drawn.
        return (CMapShape)main.mapInfo.shapes[main.mapInfo.shapes.Count - 1];
    }

    // Picks a drawing tool by its box, as a click on it does.
    void Tool(string p_box)
    {
        // The handler is found by the box name plus "_Click", so p_box must name a box whose
        // handler follows that pattern.
        Reflect.Call(main, p_box + "_Click", null, EventArgs.Empty);
    }

    // Plots a polygon through the picture points with the Plot tool, ended by Enter.
    CMapShape Plot(params Point[] p_points)
    {
        Tool("chkPlot");
        foreach (Point point in p_points)
            LeftClick(point.X, point.Y);
        // Enter closes the polygon, and Last returns it because a finished plot sits at the end of
        // the list.
        Key(Keys.Enter);
        return Last();
    }

    // Right-clicks the picture point and clicks the builder menu's item, answering its dialog.
    void ContextItem(int p_x, int p_y, string p_item, Func<Form, bool> p_answer)
    {
        Mouse("Down", MouseButtons.Right, p_x, p_y);
        Get<ContextMenuStrip>("contextMapBuilder").Close();
        // The item's dialog goes to p_answer; callers pass Dialogs.CloseMessageBox when only a
        // message box is expected.
        Click(p_item, p_answer);
    }

    Bitmap Render()
    {
        PictureBox picture = Get<PictureBox>("picMap");
        // The bitmap takes the picture's size, so its pixel coordinates line up with those given
        // to LeftClick and Drag; the caller owns it.
        Bitmap bitmap = new Bitmap(picture.Width, picture.Height);
        using (Graphics g = Graphics.FromImage(bitmap))
            main.DrawMap(g);
        return bitmap;
    }

    [Fact]
    public unsafe void ADragWithTheBoxToolAddsARectangleBetweenItsEnds()
    {
        using (LoopbackClient client = new LoopbackClient(60))
        {
            // No tool is picked, so the drag uses the tool the builder starts with, which the test
            // expects to draw rectangles.
            Drag(100, 100, 300, 250);

            CMapShape shape = Assert.Single(main.mapInfo.shapes.Cast<CMapShape>());
            Assert.Equal(defShapeType.stRectangle, shape.type);
            // FindCornerPoint returns the corner nearest the point given: (0,0) finds the top-left
            // and (5000,5000) the bottom-right, the pixel ends (100,100) and (300,250) times ten.
            Assert.Equal(new Point(1000, 1000), shape.FindCornerPoint(0, 0));
            Assert.Equal(new Point(3000, 2500), shape.FindCornerPoint(5000, 5000));
            Assert.Equal(Color.Red.ToArgb(), shape.borderColor.ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), shape.fillColor.ToArgb());
            Assert.True(shape.aboveGrid);
            byte[] packet = client.Receive();
            // The shape is also sent to the loopback client, and the int at byte offset 4 is
            // expected to name the eShape action.
            Assert.Equal((int)defMsgActions.eShape, BitConverter.ToInt32(packet, 4));
            Assert.Equal(1, packet[72]);
        }
        // A click without a drag draws nothing.
        LeftClick(500, 500);
        Assert.Single(main.mapInfo.shapes);
    }

    CMapShape DragFreehand()
    {
        Tool("chkFreehand");
        Mouse("Down", MouseButtons.Left, 100, 100);
        Mouse("Move", MouseButtons.Left, 200, 100);
        Mouse("Move", MouseButtons.Left, 200, 200);
        Mouse("Up", MouseButtons.Left, 200, 200);
        return Last();
    }

    [Fact]
    public void AFreehandDragIsCentredOnItsPoints()
    {
        CMapShape shape = DragFreehand();
        Assert.Equal(defShapeType.stFreehand, shape.type);
        // The three points span 1000 to 2000 on each axis, so the centre is their midpoint 1500,
        // and the spans of 1000 are expected as base sizes of 100.
        Assert.Equal(new[] { 1500, 1500, 100, 100 }, new[] { shape.centerX, shape.centerY, shape.baseWidth, shape.baseHeight });
        Assert.Equal(new[] { new Point(1000, 1000), new Point(2000, 1000), new Point(2000, 2000) }, shape.pathPoints);
    }

    [Fact]
    public void AContinuedFreehandPlotAddsItsPointsWhereClicked()
    {
        CMapShape shape = DragFreehand();

        // The right-click at (180,130) lies inside the freehand shape's bounds, so that shape is
        // picked to continue; the message box that follows is closed.
        ContextItem(180, 130, "mnuContinuePlot", Dialogs.CloseMessageBox);
        LeftClick(150, 250);
        LeftClick(100, 200);
        Key(Keys.Enter);
        // The new points follow the first three, in click order, at ten times their pixel
        // positions.
        Assert.Equal(new[] { new Point(1500, 2500), new Point(1000, 2000) }, shape.pathPoints.Skip(3));
    }

    [Fact]
    public void FourPlottedPointsAndEnterMakeAClosedPolygon()
    {
        Tool("chkPlot");
        LeftClick(100, 100);
        Assert.Equal(defMapMode.PlotPolygon, main.mapMode);
        LeftClick(300, 100);
        LeftClick(300, 300);
        LeftClick(100, 300);
        // The label counts down from 500 points, so four plotted points leave 496, and the build
        // panel stays disabled while plotting.
        Assert.Equal("Points left: 496", Get<Label>("lblShapePointsLeft").Text);
        Assert.False(Get<Panel>("pnlMapBuild").Enabled);
        Key(Keys.Enter);

        CMapShape shape = Last();
        Assert.Equal(defShapeType.stPolygon, shape.type);
        Assert.True(shape.loop);
        Assert.Equal(4, shape.points.Count);
        // (2000,2000) is the centre of the square from (1000,1000) to (3000,3000).
        Assert.True(shape.PointInside(2000, 2000));
        Assert.Equal(Color.Red.ToArgb(), shape.borderColor.ToArgb());
        Assert.Equal(defMapMode.MapBuilder, main.mapMode);
        Assert.True(Get<Panel>("pnlMapBuild").Enabled);
        Assert.False(Get<Panel>("pnlShapePlotPoints").Visible);
    }

    [Fact]
    public void AContinuedPlotEndsWithItsBorderAndPlaceBack()
    {
        Drag(50, 50, 150, 150);
        // Index 2 of the border width list is expected to give the next plotted polygon a width of
        // 7.
        Get<ListBox>("lstBorderWidth").SelectedIndex = 2;
        CMapShape polygon = Plot(new Point(200, 50), new Point(300, 50), new Point(300, 150), new Point(200, 150));
        Tool("chkBox");
        Drag(350, 50, 450, 150);

        ContextItem(250, 100, "mnuContinuePlot", Dialogs.CloseMessageBox);
        // Continuing moves the polygon to the end of the list and shows it with a blue border
        // while it is edited.
        Assert.Same(polygon, Last());
        Assert.Equal(Color.Blue.ToArgb(), polygon.borderColor.ToArgb());
        LeftClick(250, 250);
        // The right-click ends the continued plot, which puts the polygon back at index 1, between
        // the two boxes, and restores its red border.
        Mouse("Down", MouseButtons.Right, 600, 600);

        Assert.Equal(1, main.mapInfo.shapes.IndexOf(polygon));
        Assert.Equal(5, polygon.points.Count);
        Assert.Equal(7, polygon.borderWidth);
        // The added point is the click at (250,250) times ten.
        Assert.Equal(new Point(2500, 2500), polygon.points[4]);
        Assert.Equal(Color.Red.ToArgb(), polygon.borderColor.ToArgb());
    }

    [Fact]
    public void AClickSelectsAShapeWhoseCornerResizesItAndWhoseBodyMovesIt()
    {
        Drag(100, 100, 300, 300);
        // Done leaves drawing mode, so the next click selects instead of drawing.
        Get<Button>("btnMapBuildDone").PerformClick();
        CMapShape shape = Last();
        LeftClick(200, 200);
        Assert.True(shape.selected && shape.showAxes && shape.highlighted);

        // The drag starts on the bottom-right corner (300,300), so it resizes about the centre,
        // which stays at (2000,2000).
        Drag(300, 300, 400, 350);
        // The corner went to 200 pixels right of the center and 150 below it.
        Assert.Equal(2f, shape.hScale);
        Assert.Equal(1.5f, shape.vScale);

        Drag(200, 200, 250, 220);
        // A drag from inside the body moves the centre by the drag, 50 and 20 pixels, from
        // (2000,2000).
        Assert.Equal(new Point(2500, 2200), new Point(shape.centerX, shape.centerY));
        // (4400,3600) is 1900 and 1400 from the new centre, inside the half sizes of 2000 and 1500
        // that the new scales give.
        Assert.True(shape.PointInside(4400, 3600));
    }

    [Fact]
    public void TheTestEllipseIsFilledFromTheMapGraphic()
    {
        using (Bitmap green = new Bitmap(400, 300))
        {
            using (Graphics g = Graphics.FromImage(green))
                g.Clear(Color.Green);
            green.Save("campaigns/Test/maps/green.png", ImageFormat.Png);
        }
        // The index lists Blank first, then Green with its map file, so LoadMap("Green") finds the
        // green picture.
        System.IO.File.WriteAllLines("campaigns/Test/mapindex.txt", new[] { "mapName=Blank", "mapName=Green", "mapFile=green.png" });
        main.LoadMap("Green");
        Item("mnuMapBuilder").PerformClick();

        // The test ellipse is placed at (200,150), the middle of the 400 by 300 green map.
        ContextItem(200, 150, "mnuTestPlaceEllipse", Dialogs.CloseMessageBox);
        Render();
        // Rendering gives the ellipse a brush taken from the map graphic.
        Assert.NotNull(Last().brush);

        // A player's shape names its texture before the file's bytes arrive: drawn unfilled.
        Last().fileItemRef = main.fileRegistry.InsertFileItem("later.png", 100, "date", defFileType.Image, "Test");
        // With the brush cleared, the next render tries again, and while the file item has no
        // bytes the brush stays null.
        Last().brush = null;
        Render();
        Assert.Null(Last().brush);
    }

    [Fact]
    public void ModifyShapeAppliesTheDialogsWidthTransparencyAndTexture()
    {
        using (Bitmap red = new Bitmap(8, 8))
        {
            using (Graphics g = Graphics.FromImage(red))
                g.Clear(Color.Red);
            red.Save("textures/red.png", ImageFormat.Png);
        }
        Drag(100, 100, 300, 300);
        // The answer sets the dialog's controls and presses its accept button, which applies them
        // to the shape under (200,200).
        ContextItem(200, 200, "mnuModifyShape", form =>
        {
            frmShape dialog = (frmShape)form;
            dialog.lstBorderWidth.SelectedIndex = 2;
            dialog.trkTransparency.Value = 50;
            dialog.shapeSelectedImagePath = "textures/red.png";
            ((Button)form.AcceptButton).PerformClick();
            return true;
        });

        CMapShape shape = Last();
        Assert.Equal(7, shape.borderWidth);
        Assert.Equal(50, shape.transparency);
        // Transparency 50 scales the border alpha to 255 × 50 / 100 = 127.5, kept as 127.
        Assert.Equal(127, shape.borderColor.A);
        // The texture is registered under the current campaign, here "Test".
        Assert.Equal("Test", shape.fileItemRef.campaignName);
        // Half the red texture over the white page.
        Color pixel = Render().GetPixel(220, 230);
        Assert.Equal(255, pixel.R);
        // Red at half opacity over white keeps red at 255 and puts green near 127.
        Assert.InRange(pixel.G, 110, 145);
    }

    [Fact]
    public void AShapeBelowTheGridIsDrawnUnderItsLines()
    {
        Item("mnuBelowGrid").PerformClick();
        Drag(100, 100, 300, 300);
        Item("mnuBelowGrid").PerformClick();
        Drag(400, 100, 600, 300);
        // Shapes keep drawing order, so index 0 is the first box, drawn while mnuBelowGrid was on;
        // the second click turned it off again.
        Assert.False(((CMapShape)main.mapInfo.shapes[0]).aboveGrid);

        // A vertical grid line every 50 pixels: black over the lower box, hidden by the upper.
        Bitmap bitmap = Render();
        // Pixels 150 and 450 fall on grid lines and 160 between them, so the line shows only over
        // the lower box.
        Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(150, 220).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(160, 220).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(450, 220).ToArgb());
    }

    [Fact]
    public void ThePaletteShowsTheColourPickedFirst()
    {
        Color picked = Color.FromArgb(255, 10, 20, 30);
        // A right-click on the border colour box opens the fill picker, answered with the picked
        // colour.
        Dialogs.Run(() => Reflect.Call(main, "borderColor_MouseClick", null, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)), form =>
        {
            ((frmSelectFill)form).picResult.BackColor = picked;
            ((Button)form.AcceptButton).PerformClick();
            return true;
        });

        // The pick fills the first palette box and the border box, while boxes 2 and 3 are
        // expected to hold black and white.
        Assert.Equal(picked, Get<PictureBox>("colorBox1").BackColor);
        Assert.Equal(Color.Black, Get<PictureBox>("colorBox2").BackColor);
        Assert.Equal(Color.White, Get<PictureBox>("colorBox3").BackColor);
        Assert.Equal(picked, Get<PictureBox>("borderColor").BackColor);
    }
}
