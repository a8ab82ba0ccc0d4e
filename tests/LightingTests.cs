/*
 * Drives lighting mode and icon handling in the map window with simulated clicks, keys and drags.
 * It checks walls, lights, shadows and the darkness drawn on the map. Every test starts on a blank
 * map, and the lighting tests also switch to the lighting menus first. PlotWall and PlaceLight
 * place an object through the menus and read it back as the last entry of its list. The drawing
 * tests render the map into a 1000-pixel bitmap and sample its colours. Stored positions are ten
 * times the picture point.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class LightingTests : MainWindow
{
    public LightingTests()
    {
        LoadBlankMap();
        // Lighting mode is entered before every lighting test, so the contextLighting menu and
        // wall plotting are the ones in use.
        Item("mnuLighting").PerformClick();
    }

    // Plots a wall through the picture points with the lighting menu's Plot Wall, ended by Enter.
    CMapWall PlotWall(params Point[] p_points)
    {
        Item("mnuPlotWall").PerformClick();
        foreach (Point point in p_points)
            LeftClick(point.X, point.Y);
        // Enter ends the plot; the new wall is then read back as the last one in walls.
        Key(Keys.Enter);
        return (CMapWall)main.mapInfo.walls[main.mapInfo.walls.Count - 1];
    }

    // A full light of 20 feet, lighting the arc (0: all round), placed at the picture point
    // through frmLight.
    CMapLight PlaceLight(int p_x, int p_y, string p_arc = "0")
    {
        Mouse("Down", MouseButtons.Right, p_x, p_y);
        Get<ContextMenuStrip>("contextLighting").Close();
        // The light dialog takes radius 20 and the arc, and its accept button stores the light.
        Click("addLightToolStripMenuItem", form =>
        {
            ((frmLight)form).txtRadius.Text = "20";
            ((frmLight)form).txtArc.Text = p_arc;
            ((Button)form.AcceptButton).PerformClick();
            return true;
        });
        return (CMapLight)main.mapInfo.lights[main.mapInfo.lights.Count - 1];
    }

    [Fact]
    public void PlottingAWallCountsItsPointsDown()
    {
        Item("mnuPlotWall").PerformClick();
        Assert.Equal(defMapMode.PlotWall, main.mapMode);
        LeftClick(100, 100);
        LeftClick(200, 100);
        // The counter starts from 200 and drops by one per plotted point: 198 after two points,
        // 197 after three.
        Assert.Equal("Points left: 198", Get<Label>("lblLightPointsLeft").Text);
        LeftClick(200, 200);
        Assert.Equal("Points left: 197", Get<Label>("lblLightPointsLeft").Text);
        Key(Keys.Enter);
        CMapWall wall = (CMapWall)main.mapInfo.walls[0];
        Assert.Equal(3, wall.vertices.Count);
        // The third click, (200, 200), is stored as vertex (2000, 2000).
        Assert.Equal(new Point(2000, 2000), ((CMapWallVertex)wall.vertices[2]).point);
        Assert.Equal(defMapMode.Idle, main.mapMode);
        // Ending the plot returns to Idle, re-enables the lighting panel and hides the counter.
        Assert.True(Get<Panel>("pnlLighting").Enabled);
        Assert.False(Get<Label>("lblLightPointsLeft").Visible);
    }

    [Fact]
    public void AKeyWhilePlottingLeavesThePlotOnItsWall()
    {
        Reflect.Call(main, "picMap_MouseEnter", main, System.EventArgs.Empty);
        Item("mnuPlotWall").PerformClick();
        LeftClick(100, 100);
        Mouse("Move", MouseButtons.None, 150, 150);
        // Shift pressed between clicks does not end the plot, so the next click still goes to the
        // same wall, which ends with two vertices.
        Key(Keys.ShiftKey);
        LeftClick(200, 100);
        Key(Keys.Enter);
        Assert.Equal(2, ((CMapWall)main.mapInfo.walls[0]).vertices.Count);
        Assert.Equal(defMapMode.Idle, main.mapMode);
    }

    [Fact]
    public void ARightClickOnAWallVertexOpensTheWallItems()
    {
        PlotWall(new Point(100, 100), new Point(200, 100), new Point(200, 200));
        ContextMenuStrip menu = Get<ContextMenuStrip>("contextLighting");
        // (202, 99) is a few pixels from the vertex at (200, 100), close enough to hit it as
        // vertex 1.
        Mouse("Down", MouseButtons.Right, 202, 99);
        Assert.True(menu.Visible);
        Assert.Equal(1, main.contextWallVertexIndex);
        Assert.Equal(((CMapWall)main.mapInfo.walls[0]).id, main.contextWallID);
        // On a vertex the wall items are shown and the light item is hidden.
        Assert.True(Item("mnuFlipFacing").Available && Item("mnuRemoveVertex").Available && Item("mnuSplitWall").Available);
        Assert.False(Item("mnuRemoveLight").Available);
        menu.Close();

        // On empty map there is no wall vertex.
        Mouse("Down", MouseButtons.Right, 600, 600);
        // Away from any wall the vertex index is -1 and the wall items are hidden again.
        Assert.Equal(-1, main.contextWallVertexIndex);
        Assert.False(Item("mnuFlipFacing").Available);
        menu.Close();
    }

    [Fact]
    public void ALightCastsAShadowOnlyFromAWallFacingIt()
    {
        CMapLight light = PlaceLight(300, 300);
        // The light stores its centre ten times the picture point and its radius as the 20 typed.
        Assert.Equal(new[] { 3000, 3000, 20 }, new[] { light.x, light.y, light.radius });
        Assert.True(light.on);
        CMapWall wall = PlotWall(new Point(400, 200), new Point(400, 400));
        // Plotting the wall beside the light gives the light shadow paths at once.
        Assert.NotEmpty(light.lightShadowPaths);

        Mouse("Down", MouseButtons.Right, 400, 200);
        Get<ContextMenuStrip>("contextLighting").Close();
        Item("mnuFlipFacing").PerformClick();
        // Flipping switches the facing, and the shadow paths are recomputed to none.
        Assert.True(wall.facingLeft);
        Assert.Empty(light.lightShadowPaths);
    }

    [Fact]
    public void CopyAndPasteOfAWallGivesANewWallAtTheNewPlace()
    {
        CMapWall wall = PlotWall(new Point(100, 100), new Point(200, 150));
        // An empty wall is added so that the pasted wall lands at index 2, after it.
        main.mapInfo.walls.Add(new CMapWall());
        Mouse("Move", MouseButtons.None, 100, 100);
        Reflect.Call(main, "picMap_MouseEnter", main, System.EventArgs.Empty);
        // Copy is taken with the pointer on the first vertex (100, 100). Paste at (500, 400)
        // shifts the wall by that move: 4000 and 3000 map units.
        Key(Keys.Control | Keys.C);
        Mouse("Move", MouseButtons.None, 500, 400);
        Key(Keys.Control | Keys.V);

        CMapWall copy = (CMapWall)main.mapInfo.walls[2];
        Assert.NotEqual(wall.id, copy.id);
        Assert.NotEqual(0, copy.id);
        // Vertex (1000, 1000) moves to (5000, 4000) and (2000, 1500) to (6000, 4500); the copy
        // also gets its own nonzero id.
        Assert.Equal(new Point(5000, 4000), ((CMapWallVertex)copy.vertices[0]).point);
        Assert.Equal(new Point(6000, 4500), ((CMapWallVertex)copy.vertices[1]).point);
        Assert.Equal(new Point(1000, 1000), ((CMapWallVertex)wall.vertices[0]).point);
    }

    [Fact]
    public void RemovingAVertexLeavesTheSegmentsRight()
    {
        CMapWall wall = PlotWall(new Point(100, 100), new Point(130, 140), new Point(190, 140), new Point(190, 100));
        // The right click at (130, 140) picks vertex 1 as the one to remove.
        Mouse("Down", MouseButtons.Right, 130, 140);
        Get<ContextMenuStrip>("contextLighting").Close();
        Item("mnuRemoveVertex").PerformClick();

        Assert.Equal(3, wall.vertices.Count);
        CMapWallVertex first = (CMapWallVertex)wall.vertices[0];
        // From (1000, 1000) straight to (1900, 1400), then on to (1900, 1000).
        Assert.Equal(984.9f, first.segmentLength, 1);
        // The unit vector is the segment divided by its length: 900 / 984.886 ≈ 0.914.
        Assert.Equal(900 / 984.886f, first.segmentUnit.X, 3);
        Assert.Equal(400f, ((CMapWallVertex)wall.vertices[1]).segmentLength, 1);
        // boundMax is the largest x and the largest y over the remaining vertices: 1900 and 1400.
        Assert.Equal(new Point(1900, 1400), wall.boundMax);
    }

    [Fact]
    public void InDarknessTheMapIsDarkOutsideTheLightsReach()
    {
        CMapLight light = PlaceLight(500, 500);
        // Selecting the list entry sets the map's ambient light type.
        Get<ListBox>("lstAmbientLight").SelectedIndex = (int)defAmbientLightType.eDarkness;
        Assert.Equal(defAmbientLightType.eDarkness, main.mapInfo.ambientLightType);
        using (Bitmap bitmap = new Bitmap(1000, 1000))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                main.DrawMap(g);
            // 20 feet are 200 pixels: full light, then shadowy light to 400, then darkness
            // (between the grid lines, 50 pixels apart).
            int lit = bitmap.GetPixel(620, 520).R;
            // The three samples are about 122, 261 and 460 pixels from the light at (500, 500).
            int shadowy = bitmap.GetPixel(760, 520).R;
            int dark = bitmap.GetPixel(960, 520).R;
            Assert.Equal(255, lit);
            Assert.InRange(shadowy, 100, 200);
            Assert.InRange(dark, 0, 40);
        }
    }

    [Fact]
    public void RotateLightTurnsTheLightTowardsTheClick()
    {
        CMapLight light = PlaceLight(300, 300);
        Mouse("Down", MouseButtons.Right, 300, 300);
        Get<ContextMenuStrip>("contextLighting").Close();
        Item("mnuRotateLight").PerformClick();
        Mouse("Move", MouseButtons.None, 300, 450);
        LeftClick(300, 500);
        // A click straight below the light, at (300, 500), sets angle10 to 900.
        Assert.Equal(900, light.angle10);
    }

    [Fact]
    public void ALightWithAnArcLightsOnlyItsSectorTowardsItsDirection()
    {
        // A 90 degree light turned down: lit below it, dark beside and above it.
        PlaceLight(500, 500, "90");
        Mouse("Down", MouseButtons.Right, 500, 500);
        Get<ContextMenuStrip>("contextLighting").Close();
        Item("mnuRotateLight").PerformClick();
        // The click straight below turns the light downward.
        LeftClick(500, 800);
        Get<ListBox>("lstAmbientLight").SelectedIndex = (int)defAmbientLightType.eDarkness;
        using (Bitmap bitmap = new Bitmap(1000, 1000))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                main.DrawMap(g);
            // (520, 620) is 120 pixels below, inside the sector. (620, 520) to the right and (520,
            // 380) above fall outside the 90-degree sector and stay dark.
            Assert.Equal(255, bitmap.GetPixel(520, 620).R);
            Assert.InRange(bitmap.GetPixel(620, 520).R, 0, 40);
            Assert.InRange(bitmap.GetPixel(520, 380).R, 0, 40);
        }
    }

    [Fact]
    public void SplittingOpensALoopAndCutsAnOpenWallInTwo()
    {
        CMapWall wall = PlotWall(new Point(100, 100), new Point(200, 100), new Point(200, 200));
        Mouse("Down", MouseButtons.Right, 200, 100);
        Get<ContextMenuStrip>("contextLighting").Close();
        Item("mnuShowWallIndicator").PerformClick();
        // Splitting at vertex 1, (2000, 1000), cuts the wall there. The first wall keeps two
        // vertices and the second starts on the same point.
        Item("mnuSplitWall").PerformClick();
        CMapWall second = (CMapWall)main.mapInfo.walls[1];
        // A shown indicator is shown for both walls.
        Assert.Equal(new[] { wall.indicator, second.indicator }, main.mapInfo.indicators.Cast<CMapIndicator>());
        Assert.Equal(2, wall.vertices.Count);
        Assert.Equal(new Point(2000, 1000), ((CMapWallVertex)second.vertices[0]).point);
        Assert.Equal(new Point(2000, 2000), ((CMapWallVertex)second.vertices[1]).point);

        second.loop = true;
        // The second wall is now a loop of (2000, 1000), (2000, 2000) and (1500, 2500).
        second.AddPoint(1500, 2500);
        Mouse("Down", MouseButtons.Right, 200, 200);
        Get<ContextMenuStrip>("contextLighting").Close();
        // Splitting the loop at (2000, 2000) opens it into one wall that starts and ends on that
        // vertex, so it has four vertices and loop is false.
        Item("mnuSplitWall").PerformClick();
        Assert.False(second.loop);
        Assert.Equal(4, second.vertices.Count);
        Assert.Equal(new Point(2000, 2000), ((CMapWallVertex)second.vertices[0]).point);
        Assert.Equal(new Point(2000, 2000), ((CMapWallVertex)second.vertices[3]).point);
    }
}

public class MapMouseTests : MainWindow
{
    public MapMouseTests()
    {
        LoadBlankMap();
    }

    /// <summary>
    /// Adds the icon straight to the map's list without any dialog, named after its id.
    /// </summary>
    CMapIcon Icon(int p_id, int p_x, int p_y)
    {
        CMapIcon icon = new CMapIcon();
        icon.id = p_id;
        icon.name = "Icon" + p_id;
        icon.x = p_x;
        icon.y = p_y;
        main.mapInfo.icons.Add(icon);
        return icon;
    }

    [Fact]
    public void IconsAreSelectedByClickOrRectangleAndDraggedWithTheirLights()
    {
        // 5-foot icons are 50 pixels: 500 map units.
        CMapIcon first = Icon(1, 1000, 1000);
        CMapIcon second = Icon(2, 2000, 1000);
        CMapIcon third = Icon(3, 5000, 5000);
        CMapLight light = new CMapLight();
        // The light is tied to the second icon by its id.
        light.attachedIconID = 2;
        main.mapInfo.lights.Add(light);

        // The rectangle from (90, 90) to (300, 200) takes in the icons at pixels (100, 100) and
        // (200, 100), but not the one at (500, 500).
        Drag(90, 90, 300, 200);
        Assert.True(first.selected && second.selected && !third.selected);
        Assert.Equal("2 icons selected", Get<Label>("lblSelectedIcons").Text);

        // Dragging one selected icon moves every selected icon by (50, 20) pixels, that is 500 and
        // 200 map units.
        Drag(120, 120, 170, 140);
        Assert.Equal(new[] { 1500, 1200, 2500, 1200 }, new[] { first.x, first.y, second.x, second.y });
        // The attached light follows to its icon's centre: (2500, 1200) plus half of 500 units on
        // each axis.
        Assert.Equal(new[] { 2750, 1450 }, new[] { light.x, light.y });

        // A click on an unselected icon selects it alone; shift would add it.
        LeftClick(520, 520);
        Assert.True(third.selected && !first.selected && !second.selected);
        Assert.Equal("1 icons selected", Get<Label>("lblSelectedIcons").Text);
    }
}
