/*
 * Checks that a saved campaign comes back whole in a second program window. The first test fills
 * the blank map with one of each map object, saves, resets the static wall and light id counters
 * as a restart would, opens a fresh frmMain and compares every field, including the counters the
 * load moves forward. The second test writes a two-map index, switches maps to show that leaving a
 * map saves it, then renames the saved map through the map manager and loads it by its new name.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class MapFileTests : MainWindow
{
    [Fact]
    public void SavedMapContentsComeBackInAFreshProgram()
    {
        LoadBlankMap();
        CMapInfo map = main.mapInfo;
        map.mapSize10f = 60.5f;
        map.gridType = defGridType.HexVert;
        map.mapWidth = 900;
        map.ambientLightType = defAmbientLightType.eDarkness;
        main.gridSettings.color = Color.Red;
        // The fields set here are the ones compared after the reload; anything left unset is not
        // checked.
        CMapIcon orc = new CMapIcon { id = 8, name = "Orc", x = 2000, y = 1000, AC = "13", hitPoints = 15, damage = 4, effects = "Prone:Slowed", cursedID = 7 };
        CMapIcon anna = new CMapIcon { id = 7, name = "Anna", pc = true, visible = true, x = 500, y = 600, initMod = 3, userID = 2, tabName = "Anna", tabTypeCharacter = true };
        map.icons.Add(orc);
        map.icons.Add(anna);
        // Anna is both on the map and in the campaign's PC list, so the load must give both the
        // same object.
        main.currentCampaign.PCIcons.Add(anna);
        // Icons on other maps took the ids up to 19.
        main.currentCampaign.nextIconID = 20;
        CMapWall wall = new CMapWall { id = 3, loop = true, facingLeft = true, type = defWallType.Shadow };
        wall.indicator.id = 4;
        wall.indicator.visible = true;
        foreach (Point point in new[] { new Point(100, 100), new Point(4000, 100), new Point(4000, 3000), new Point(100, 3000) })
            wall.AddPoint(point.X, point.Y);
        map.walls.Add(wall);
        map.lights.Add(new CMapLight { id = 5, type = defLightType.eShadowy, radius = 30, on = true, arc = 90, angle10 = 450, attachedIconID = 7, x = 700, y = 800 });
        // Alpha 153 is 60% of 255, matching transparency 60.
        CMapShape shape = new CMapShape { id = 2, type = defShapeType.stPolygon, loop = true, fill = true, fillColor = Color.FromArgb(153, Color.Blue), transparency = 60, border = true, borderWidth = 4 };
        shape.points.AddRange(new object[] { new Point(0, 0), new Point(3000, 0), new Point(0, 2000) });
        map.shapes.Add(shape);
        map.infoboxes.Add(new CMapInfoBox { id = 6, name = "Door", x = 300, y = 400, playerContent = "Oak" + System.Environment.NewLine + "locked", GMContent = "Trap" });
        map.effects.Add(new CMapEffect { id = 9, style = 1, angle = 2, size = 5, transparency = 1, color = Color.Green, visible = true, x = 1500, y = 1500 });
        // Saving ends with a message box, which the answer closes.
        Click("mnuSaveCampaign", Dialogs.CloseMessageBox);

        // As after a restart: the id counters at their start.
        CMapLight.nextLightID = 0;
        CMapWall.nextWallID = 1;
        frmMain fresh = new frmMain();
        fresh.Show();
        // Loading asks for a campaign name, answered with "Test".
        Dialogs.Run(() => ((ToolStripMenuItem)Reflect.Field(fresh, "mnuLoadCampaign")).PerformClick(), Dialogs.Input("Test"));
        CMapInfo loaded = fresh.mapInfo;
        // mapHeight is not set above, and 1500 is the value expected back.
        Assert.Equal(new object[] { 60.5f, defGridType.HexVert, 900, 1500, defAmbientLightType.eDarkness, Color.Red.ToArgb() },
            new object[] { loaded.mapSize10f, loaded.gridType, loaded.mapWidth, loaded.mapHeight, loaded.ambientLightType, fresh.gridSettings.color.ToArgb() });
        Assert.True(((ToolStripMenuItem)Reflect.Field(fresh, "mnuGridTypeHexVert")).Checked);

        // The PC is still one, tracked, and drawn on top.
        CMapIcon icon = (CMapIcon)loaded.icons[1];
        Assert.Equal(new object[] { 7, "Anna", true, true, 500, 600, 3, 2, "Anna", true }, new object[] { icon.id, icon.name, icon.pc, icon.visible, icon.x, icon.y, icon.initMod, icon.userID, icon.tabName, icon.tabTypeCharacter });
        // The PC list holds the loaded map icon itself, not a separate object.
        Assert.Same(icon, fresh.currentCampaign.PCIcons[0]);
        icon = loaded.FindIcon(8);
        Assert.Equal(new object[] { "Orc", false, "13", 15u, 4u, "Prone:Slowed", 7 }, new object[] { icon.name, icon.pc, icon.AC, icon.hitPoints, icon.damage, icon.effects, icon.cursedID });
        // The campaign's icon counter stays at 20 instead of dropping to the largest id on this
        // map.
        Assert.Equal(20, fresh.currentCampaign.nextIconID);

        CMapWall loadedWall = (CMapWall)loaded.walls[0];
        Assert.Equal(new object[] { 3, true, true, defWallType.Shadow, 4, 4 }, new object[] { loadedWall.id, loadedWall.loop, loadedWall.facingLeft, loadedWall.type, loadedWall.vertices.Count, loadedWall.indicator.id });
        // The wall's indicator is the same object as the entry in the map's indicator list.
        Assert.Same(loadedWall.indicator, loaded.indicators[0]);
        Assert.Equal(new Point(4000, 3000), ((CMapWallVertex)loadedWall.vertices[2]).point);
        // After loading wall 3 the wall counter is expected at 4, one past it, while the light
        // counter below is expected at 5, the loaded light's own id.
        Assert.Equal(4, CMapWall.nextWallID);

        CMapLight light = (CMapLight)loaded.lights[0];
        Assert.Equal(new object[] { 5, defLightType.eShadowy, 30, true, 90, 450, 7, 700 }, new object[] { light.id, light.type, light.radius, light.on, light.arc, light.angle10, light.attachedIconID, light.x });
        Assert.Equal(5, CMapLight.nextLightID);

        CMapShape loadedShape = (CMapShape)loaded.shapes[0];
        Assert.Equal(new object[] { defShapeType.stPolygon, true, Color.FromArgb(153, Color.Blue).ToArgb(), 60, 4, false, 3 },
            new object[] { loadedShape.type, loadedShape.fill, loadedShape.fillColor.ToArgb(), loadedShape.transparency, loadedShape.borderWidth, loadedShape.aboveGrid, loadedShape.pathPoints.Length });
        // (500,500) lies inside the triangle (0,0), (3000,0), (0,2000), since 500/3000 + 500/2000
        // ≈ 0.42 is under 1.
        Assert.True(loadedShape.PointInside(500, 500));

        CMapInfoBox infoBox = (CMapInfoBox)loaded.infoboxes[0];
        Assert.Equal(new object[] { 6, "Door", 300, "Oak" + System.Environment.NewLine + "locked", "Trap" }, new object[] { infoBox.id, infoBox.name, infoBox.x, infoBox.playerContent, infoBox.GMContent });
        CMapEffect effect = (CMapEffect)loaded.effects[0];
        Assert.Equal(new object[] { 9, 1, 2, 5, 1, Color.Green.ToArgb(), true, 1500 }, new object[] { effect.id, effect.style, effect.angle, effect.size, effect.transparency, effect.color.ToArgb(), effect.visible, effect.x });

        fresh.allowClose = true;
        fresh.Close();
        main.MakeCurrent();
    }

    [Fact]
    public void ARenamedMapLoadsUnderItsNewNameWithItsContents()
    {
        Directory.CreateDirectory("campaigns/Test/maps");
        // Both maps are listed, but no map file exists yet.
        File.WriteAllLines("campaigns/Test/mapindex.txt", new[] { "mapName=Blank", "mapName=Other" });
        main.LoadCampaign("Test");
        Click("mnuLoadMap", Dialogs.Input("Blank"));
        main.mapInfo.infoboxes.Add(new CMapInfoBox { id = 1, name = "Well" });
        // Loading another map writes the one left.
        Click("mnuLoadMap", Dialogs.Input("Other"));
        // The infobox belonged to Blank, so Other loads without it.
        Assert.Empty(main.mapInfo.infoboxes);

        Click("mnuMapManager", form =>
        {
            // Message boxes raised along the way are closed; only the manager itself is driven.
            if (!(form is frmMapManager))
                return Dialogs.CloseMessageBox(form);
            ((ListBox)Reflect.Field(form, "lstMaps")).Text = "Blank";
            // A name Windows refuses as a file name is refused.
            ((TextBox)Reflect.Field(form, "txtMapName")).Text = "Gar\"den";
            // ValidateChildren runs the name box's validation, which rejects the quote and leaves
            // the message checked below.
            form.ValidateChildren();
            ((TextBox)Reflect.Field(form, "txtMapName")).Text = "Garden";
            // The second validation accepts "Garden" and renames Blank, so Blank.txt is gone.
            form.ValidateChildren();
            form.Close();
            return true;
        });
        Assert.Contains("Map name cannot have illegal file characters (\\,/,:,*,?,<,>,|,\")", Dialogs.Messages);
        Assert.False(File.Exists("campaigns/Test/maps/Blank.txt"));
        Click("mnuLoadMap", Dialogs.Input("Garden"));
        // The renamed map keeps the infobox saved when Blank was left.
        Assert.Equal("Well", ((CMapInfoBox)main.mapInfo.infoboxes[0]).name);
    }
}
