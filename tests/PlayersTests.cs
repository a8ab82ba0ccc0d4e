/*
 * Drives a game master's program and a joined player's program side by side, and checks that what
 * the host sets up or changes on its map reaches the player's copy. The constructor builds a
 * campaign folder with one map and three icons and loads it on the host. Each test then changes
 * host state, either directly or through menu clicks and reflected mouse handlers. It passes Pump
 * a condition on the player's side that marks the update as arrived, and asserts only after that.
 * Map coordinates are ten times the picture coordinates the mouse handlers receive, so an icon at
 * 1000 is clicked near pixel 100.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class PlayersTests : TwoPrograms
{
    /// <summary>
    /// Kept so tests can change or check the goblin and hero; the hidden spy, ID 9, needs no field
    /// because only its absence on the player's side is checked.
    /// </summary>
    CMapIcon goblin, hero;

    // The game master's campaign "Keep" with the map "Hall" on an 800 by 600 graphic, and three
    // icons: a goblin and a hero, visible, and a hidden spy.
    public PlayersTests()
    {
        On(host);
        Directory.CreateDirectory("campaigns/Keep/maps");
        using (Bitmap bitmap = new Bitmap(800, 600))
            bitmap.Save("campaigns/Keep/maps/hall.png");
        // The index pairs each mapName line with the mapFile line after it, so the map Hall loads
        // hall.png, an 800 by 600 picture.
        File.WriteAllLines("campaigns/Keep/mapindex.txt", new[] { "mapName=Hall", "mapFile=hall.png" });
        // The campaign loads before the map, because the map is looked up by name in that
        // campaign's index.
        host.LoadCampaign("Keep");
        host.LoadMap("Hall");
        // Icons are added after LoadMap so they land in the loaded map's icon list.
        goblin = Icon(1, 1000, 1000, true);
        hero = Icon(2, 3000, 3000, true);
        Icon(9, 6000, 3000, false);
    }

    /// <summary>
    /// Adds the icon to the host's map only and sends nothing, so a player sees it only through a
    /// later join or an explicit Send.
    /// </summary>
    CMapIcon Icon(int p_id, int p_x, int p_y, bool p_visible)
    {
        CMapIcon icon = new CMapIcon();
        icon.id = p_id;
        icon.name = "Icon" + p_id;
        icon.x = p_x;
        icon.y = p_y;
        icon.visible = p_visible;
        host.mapInfo.icons.Add(icon);
        return icon;
    }

    [Fact]
    public unsafe void AJoiningPlayerGetsTheMapAndWhatIsOnIt()
    {
        CMapWall wall = new CMapWall();
        wall.id = 5;
        wall.AddPoint(100, 100);
        wall.AddPoint(900, 100);
        wall.AddPoint(900, 700);
        host.mapInfo.walls.Add(wall);
        CMapLight light = new CMapLight { id = 3, x = 400, y = 300, radius = 20, on = true };
        host.mapInfo.lights.Add(light);
        CMapShape shape = new CMapShape { id = 4, type = defShapeType.stEllipse, centerX = 2000, centerY = 2000, baseWidth = 40, baseHeight = 20 };
        shape.CalculatePath();
        host.mapInfo.shapes.Add(shape);
        // Combat is started before combatants are added to host.mapInfo.combat.
        host.mapInfo.StartCombat();
        // The hero rolls higher but is added second, so Bob's list having the hero first shows
        // that the order follows initiative, not insertion.
        hero.initRolled = 18000;
        goblin.initRolled = 12000;
        host.mapInfo.combat.AddCombatant(goblin, true);
        host.mapInfo.combat.AddCombatant(hero, true);

        // Bob joins after everything is set up, so every item asserted below has to come with the
        // join itself.
        frmMain bob = Join("Bob", host.hostPort);
        // The condition covers the map picture and both combatants, which the assertions below
        // read.
        Pump(() => bob.mapInfo != null && bob.mapInfo.mapImage != null && bob.mapInfo.combat.combatants.Count == 2);
        Assert.Equal(new Size(800, 600), bob.mapInfo.mapImage.Size);
        Assert.Equal("GardeRa - Keep", bob.Text);
        CMapWall bobWall = bob.mapInfo.FindWall(5);
        Assert.Equal(3, bobWall.vertices.Count);
        // The third vertex keeps its coordinates, so the vertices arrive in plotted order.
        Assert.Equal(new Point(900, 700), ((CMapWallVertex)bobWall.vertices[2]).point);
        Assert.Equal(20, bob.mapInfo.FindLight(3).radius);
        Assert.Equal(40, bob.mapInfo.FindShape(4).baseWidth);
        // A hit test passes on Bob's copy, so the shape's outline works there, not just its
        // fields.
        Assert.True(bob.mapInfo.FindShape(4).PointInside(2150, 2000));
        Assert.Equal(2, bob.mapInfo.icons.Count);
        // The hidden spy is not sent, so only two icons arrive.
        Assert.Null(bob.mapInfo.FindIcon(9));
        Assert.Equal(1000, bob.mapInfo.FindIcon(1).x);
        Assert.Equal(2, ((CCombatant)bob.mapInfo.combat.combatants[0]).mapIconRef.id);
        Assert.Equal(1, ((CCombatant)bob.mapInfo.combat.combatants[1]).mapIconRef.id);

        // The current combatant comes with the combat timer's countdown.
        On(host);
        // The settings are sent before the turn change, so Bob already holds the thirty seconds
        // when the current combatant arrives and can show pnlCombatTimer.
        host.settingsDlg.txtCombatTimerSeconds.Text = "30";
        host.settingsDlg.SendSettingsToClients(null);
        // Two advances over two combatants bring the turn back to index 0, the hero with ID 2, as
        // the Pump condition expects.
        host.mapInfo.AdvanceTurn(new RichTextBox(), "");
        host.mapInfo.AdvanceTurn(new RichTextBox(), "");
        host.SendCurrentCombatantIconID(true, true);
        Pump(() => bob.mapInfo.combat.currentCombatantIconID == 2);
        Assert.Equal(0, bob.mapInfo.combat.currentCombatantIndex);
        Assert.True(((Panel)Reflect.Field(bob, "pnlCombatTimer")).Visible);
    }

    [Fact]
    public void AWallPlottedAfterTheJoinArrives()
    {
        // Plot Wall sits in the lighting menu, so lighting mode is entered first.
        Item(host, "mnuLighting").PerformClick();
        Item(host, "mnuPlotWall").PerformClick();
        PictureBox picMap = (PictureBox)Reflect.Field(host, "picMap");
        // Each point is a press and release at the same spot; picture points (10, 10) and (60, 10)
        // become the wall's two vertices.
        foreach (Point point in new[] { new Point(10, 10), new Point(60, 10) })
        {
            Reflect.Call(host, "picMap_MouseDown", picMap, new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            Reflect.Call(host, "picMap_MouseUp", picMap, new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
        }
        // Enter ends the plotting; the wall is then read from the host's list to learn the id it
        // got.
        Reflect.Call(host, "frmMain_KeyDown", host, new KeyEventArgs(Keys.Enter));
        CMapWall wall = (CMapWall)host.mapInfo.walls[0];
        // The player was already connected before the wall existed, so this checks the live update
        // rather than the join transfer.
        Pump(() => player.mapInfo != null && player.mapInfo.FindWall(wall.id) != null && player.mapInfo.FindWall(wall.id).vertices.Count == 2);
        Assert.Equal(((CMapWallVertex)wall.vertices[1]).point, ((CMapWallVertex)player.mapInfo.FindWall(wall.id).vertices[1]).point);
    }

    [Fact]
    public unsafe void APlayerMovesOnlyItsOwnIcon()
    {
        CMapIcon other = Icon(3, 5000, 1000, true);
        // userID 2 marks the goblin as the player's own; Send pushes that change, and the new icon
        // 3, out to the player.
        goblin.userID = 2;
        goblin.Send(null);
        other.Send(null);
        Pump(() => player.mapInfo != null && player.mapInfo.FindIcon(1) != null && player.mapInfo.FindIcon(1).userID == 2 && player.mapInfo.FindIcon(3) != null);

        On(player);
        PictureBox picMap = (PictureBox)Reflect.Field(player, "picMap");
        // Its own goblin, from (100, 100) on the picture to (300, 150).
        Reflect.Call(player, "picMap_MouseDown", picMap, new MouseEventArgs(MouseButtons.Left, 1, 110, 110, 0));
        // A drag of (200, 50) pixels is (2000, 500) in map units, taking the goblin from (1000,
        // 1000) to (3000, 1500).
        Reflect.Call(player, "picMap_MouseMove", picMap, new MouseEventArgs(MouseButtons.Left, 0, 310, 160, 0));
        Reflect.Call(player, "picMap_MouseUp", picMap, new MouseEventArgs(MouseButtons.Left, 1, 310, 160, 0));
        // The host's goblin is the one checked, so the player's drag has to travel back to the
        // host.
        Pump(() => goblin.x == 3000);
        Assert.Equal(1500, goblin.y);

        // Another's icon does not move.
        Reflect.Call(player, "picMap_MouseDown", picMap, new MouseEventArgs(MouseButtons.Left, 1, 510, 110, 0));
        // Icon 3 at map (5000, 1000) sits at picture (500, 100), so the press at (510, 110) lands
        // on it.
        Reflect.Call(player, "picMap_MouseMove", picMap, new MouseEventArgs(MouseButtons.Left, 0, 700, 300, 0));
        Reflect.Call(player, "picMap_MouseUp", picMap, new MouseEventArgs(MouseButtons.Left, 1, 700, 300, 0));
        // No change is expected, so there is nothing to wait on; a fixed pause gives any stray
        // move time to arrive before both copies are checked.
        Wait(300);
        Assert.Equal(5000, other.x);
        Assert.Equal(5000, player.mapInfo.FindIcon(3).x);
    }

    [Fact]
    public void AVisualAidSentToThePlayerOpensThereWithItsPicture()
    {
        using (Bitmap bitmap = new Bitmap(40, 30))
        {
            // One red pixel lets the test check the decoded picture, not only its bytes.
            bitmap.SetPixel(5, 5, Color.Red);
            bitmap.Save("dragon.png");
        }
        byte[] picture = File.ReadAllBytes("dragon.png");
        CVisualAid aid = new CVisualAid { id = 7, name = "Dragon" };
        // The file item records the byte length and is written into the Keep archive, so the host
        // has content to send.
        aid.fileItemRef = host.fileRegistry.InsertFileItem("dragon.png", picture.Length, "d1", defFileType.eVisualAid, "Keep");
        aid.fileItemRef.WriteToArchive("Keep", "dragon.png");
        host.currentCampaign.visualAids.Add(aid);
        host.visualAidFormMgr.AddVisualToTreeList(aid, false);
        TreeView aids = (TreeView)Reflect.Field(host, "treeVisualAids");
        // Selecting the aid's node and ticking only Anna, the joined player, picks what
        // mnuSendVisualAid sends and to whom.
        aids.SelectedNode = aids.Nodes[0];
        TreeView players = (TreeView)Reflect.Field(host, "treePlayers");
        foreach (TreeNode node in players.Nodes)
            node.Checked = node.Text == "Anna";

        Item(host, "mnuSendVisualAid").PerformClick();
        // A form opening on the player's side shows that the aid and its picture have arrived.
        Pump(() => player.visualAidFormMgr.visualAidForms.Count == 1);
        CVisualAid received = player.currentCampaign.FindVisualAid(7);
        Assert.Equal("Dragon", received.name);
        Assert.Equal(4, received.treeNode.ImageIndex);
        MemoryStream bytes = new MemoryStream();
        received.fileItemRef.LoadItemMemoryStream(bytes);
        // The received bytes must equal the file on disk exactly.
        Assert.Equal(picture, bytes.ToArray());
        Assert.Equal(Color.Red.ToArgb(), ((Bitmap)received.fileItemRef.image).GetPixel(5, 5).ToArgb());

        // Closed, it opens again from the player's Visual Aids panel.
        ((Form)player.visualAidFormMgr.visualAidForms[0]).Close();
        // Closing the form leaves the Visual Aids panel showing, and the aid can be reopened from
        // there.
        Assert.True(((Panel)Reflect.Field(player, "pnlVisualAids")).Visible);
        TreeView playerAids = (TreeView)Reflect.Field(player, "treeVisualAids");
        playerAids.SelectedNode = playerAids.Nodes[0];
        ((Button)Reflect.Field(player, "btnOpenVisual")).PerformClick();
        // The reopened form is the newest entry in visualAidForms, so the last one is read.
        Assert.Equal("Visual Aid: Dragon", ((Form)player.visualAidFormMgr.visualAidForms[player.visualAidFormMgr.visualAidForms.Count - 1]).Text);
    }

    [Fact]
    public void ANewGraphicForTheMapTakesItsSizeAndReachesThePlayers()
    {
        frmMain bob = Join("Bob", host.hostPort);
        Pump(() => bob.mapInfo != null && bob.mapInfo.mapImage != null);
        using (Bitmap bitmap = new Bitmap(400, 300))
            bitmap.Save("cellar.png");
        // The picture is saved relative to the current folder and offered to the file dialog by
        // its full path under folder.
        string path = Path.Combine(folder, "cellar.png");
        On(host);
        // The handler sees each form that opens. The map manager replaces the first map and then
        // closes. The message box is answered Yes. Any other form is passed to the file dialog
        // helper with the cellar path.
        Dialogs.Run(() => Item(host, "mnuMapManager").PerformClick(), form =>
        {
            if (form is frmMapManager)
            {
                ((ListBox)Reflect.Field(form, "lstMaps")).SelectedIndex = 0;
                ((Button)Reflect.Field(form, "btnReplaceMap")).PerformClick();
                form.Close();
                return true;
            }
            if (form.GetType().Name == "MessageBoxForm")
            {
                form.DialogResult = DialogResult.Yes;
                return true;
            }
            return Dialogs.File(path)(form);
        });
        // The map size now comes from the new picture, 400 by 300, not from the old 800 by 600.
        Assert.Equal(new[] { 400, 300 }, new[] { host.mapInfo.mapWidth, host.mapInfo.mapHeight });
        Assert.Equal("cellar.png", host.mapInfo.fileItemRef.filename);
        Pump(() => bob.mapInfo.mapImage != null && bob.mapInfo.mapImage.Width == 400);
        Assert.Equal(new[] { 400, 300 }, new[] { bob.mapInfo.mapWidth, bob.mapInfo.mapHeight });
        // Bob still has exactly the two visible icons: replacing the graphic neither clears them
        // nor reveals the spy.
        Assert.Equal(2, bob.mapInfo.icons.Count);
    }

    [Fact]
    public unsafe void InfoBoxesEffectsAndPathsReachThePlayer()
    {
        Pump(() => player.mapInfo != null);
        On(host);
        // These give the map point, (2000, 1000), where mnuPlaceInfo and mnuPlaceEffect place
        // their items, as the effect's x checked below shows.
        host.contextMapX = 2000;
        host.contextMapY = 1000;
        Dialogs.Run(() => Item(host, "mnuPlaceInfo").PerformClick(), Dialogs.Input("Old Door"));
        Dialogs.Run(() => Item(host, "mnuPlaceEffect").PerformClick(), form =>
        {
            ((Button)form.Controls["btnOk"]).PerformClick();
            return true;
        });
        // The path is plotted for icon 1, the goblin.
        host.contextIconID = 1;
        Item(host, "mnuPlotPath").PerformClick();
        PictureBox picMap = (PictureBox)Reflect.Field(host, "picMap");
        // One click at picture (300, 100) yields a two-point path on the player's side.
        Reflect.Call(host, "picMap_MouseDown", picMap, new MouseEventArgs(MouseButtons.Left, 1, 300, 100, 0));
        Reflect.Call(host, "picMap_MouseUp", picMap, new MouseEventArgs(MouseButtons.Left, 1, 300, 100, 0));
        Item(host, "mnuPathFinish").PerformClick();

        Pump(() => player.mapInfo.infoboxes.Count == 1 && player.mapInfo.effects.Count == 1 && player.mapInfo.rulers.Count == 1);
        Assert.Equal("Old Door", ((CMapInfoBox)player.mapInfo.infoboxes[0]).name);
        Assert.Equal(2000, ((CMapEffect)player.mapInfo.effects[0]).x);
        Assert.Equal(2, ((CMapPath)player.mapInfo.rulers[0]).points.Count);
        // While a path is being plotted, player 1 is marked as pathing in the player's list.
        Assert.True(player.playerList.FindPlayer(1).pathing);

        Item(host, "mnuPlotPath").PerformClick();
        // Cancelling a second plot clears the pathing flag and empties the existing ruler's points
        // instead of removing the ruler.
        Item(host, "mnuPathCancel").PerformClick();
        Pump(() => !player.playerList.FindPlayer(1).pathing);
        Assert.Empty(((CMapPath)player.mapInfo.rulers[0]).points);
    }

    [Fact]
    public unsafe void AHiddenPathARemovedEffectAndADeletedShapeLeaveThePlayersMap()
    {
        Pump(() => player.mapInfo != null);
        On(host);
        host.contextMapX = 2000;
        host.contextMapY = 1000;
        Dialogs.Run(() => Item(host, "mnuPlaceEffect").PerformClick(), form =>
        {
            ((Button)form.Controls["btnOk"]).PerformClick();
            return true;
        });
        CMapShape shape = new CMapShape { id = 4, type = defShapeType.stEllipse, centerX = 2000, centerY = 2000, baseWidth = 40, baseHeight = 20 };
        shape.CalculatePath();
        host.mapInfo.shapes.Add(shape);
        // The shape was added straight to the list, so it has to be sent explicitly to reach the
        // player.
        shape.Send(null, true, true);
        Item(host, "mnuRulerPath").PerformClick();
        Item(host, "mnuPathFinish").PerformClick();
        Pump(() => player.mapInfo.effects.Count == 1 && player.mapInfo.shapes.Count == 1 && player.mapInfo.rulers.Count == 1);
        CMapPath ruler = (CMapPath)player.mapInfo.rulers[0];
        CPathPoint cell = (CPathPoint)ruler.points[0];
        // Renders the player's map and reads the pixel under the path's first point; dividing by
        // 10 turns map units into picture pixels.
        Func<Color> pathPixel = () =>
        {
            using (Bitmap bitmap = new Bitmap(800, 600))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    player.DrawMap(g);
                return bitmap.GetPixel(cell.x / 10, cell.y / 10);
            }
        };
        Assert.Equal(ruler.color.ToArgb(), pathPixel().ToArgb());

        Item(host, "mnuHidePath").PerformClick();
        // The effect is removed by id, so the context id is taken from the host's own effect.
        host.contextEffectID = ((CMapEffect)host.mapInfo.effects[0]).id;
        Dialogs.Run(() => Item(host, "mnuRemoveEffect").PerformClick(), Dialogs.Answer(DialogResult.Yes));
        host.contextShapeID = 4;
        Dialogs.Run(() => Item(host, "mnuDeleteShape").PerformClick(), Dialogs.Answer(DialogResult.Yes));

        Pump(() => !ruler.visible && player.mapInfo.effects.Count == 0 && player.mapInfo.shapes.Count == 0);
        Assert.Empty(host.mapInfo.effects);
        Assert.Empty(host.mapInfo.shapes);
        Assert.False(player.playerList.FindPlayer(1).pathing);
        // Once the path is hidden, that pixel no longer shows the path's colour.
        Assert.NotEqual(ruler.color.ToArgb(), pathPixel().ToArgb());
    }
}
