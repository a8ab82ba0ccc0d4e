/*
 * Drives the map window with simulated mouse clicks, context menus and dialog callbacks to check
 * info boxes, area effects, ruler paths, plotted paths and the feet each path step counts. Each
 * test starts on the blank map that the constructor loads. The helpers right-click a picture
 * point, close the menu so its items can be clicked, and read each new object back as the last
 * entry of its list. Stored positions are ten times the picture point, and path points snap to the
 * centre of their 50-pixel cell.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class InfoBoxEffectPathTests : MainWindow
{
    public InfoBoxEffectPathTests()
    {
        // xUnit builds a new instance for every test, so each test begins on a freshly loaded
        // blank map.
        LoadBlankMap();
    }

    // A right click on the picture point, its menu closed so that its items can be clicked.
    void RightClick(int p_x, int p_y)
    {
        Mouse("Down", MouseButtons.Right, p_x, p_y);
        Get<ContextMenuStrip>("contextMap").Close();
    }

    CMapInfoBox PlaceInfoBox(int p_x, int p_y, string p_name)
    {
        RightClick(p_x, p_y);
        Click("mnuPlaceInfo", Dialogs.Input(p_name));
        // The box just placed is taken as the last in the list, which holds only while placing
        // appends to it.
        return (CMapInfoBox)main.mapInfo.infoboxes[main.mapInfo.infoboxes.Count - 1];
    }

    // Places an effect at the picture point through frmEffect, set by p_fill.
    CMapEffect PlaceEffect(int p_x, int p_y, Action<frmEffect> p_fill)
    {
        RightClick(p_x, p_y);
        // The callback gets the opened dialog, fills it through p_fill and presses OK, so the
        // effect is stored before the last entry of effects is read.
        Click("mnuPlaceEffect", form =>
        {
            p_fill((frmEffect)form);
            ((Button)form.Controls["btnOk"]).PerformClick();
            return true;
        });
        return (CMapEffect)main.mapInfo.effects[main.mapInfo.effects.Count - 1];
    }

    // A ruler from the first picture point through the others.
    void Ruler(params Point[] p_points)
    {
        // The path's first point comes from the right-clicked spot; each later left click adds one
        // more point.
        RightClick(p_points[0].X, p_points[0].Y);
        Item("mnuRulerPath").PerformClick();
        for (int i = 1; i < p_points.Length; i++)
            LeftClick(p_points[i].X, p_points[i].Y);
    }

    int[] Counts()
    {
        // PathCounts is called through reflection on the current path; the tests read its result
        // as the running feet at each path point, or as null when nothing is counted.
        return (int[])Reflect.Call(main, "PathCounts", main.mapInfo.path);
    }

    [Fact]
    public void AnInfoBoxIsPlacedRenamedInTheWindowSelectedByAClickAndRemoved()
    {
        CMapInfoBox door = PlaceInfoBox(300, 200, "Door");
        // Picture point (300, 200) is stored as (3000, 2000).
        Assert.Equal(("Door", 3000, 2000), (door.name, door.x, door.y));
        Assert.NotEqual(0, door.id);
        Assert.True(main.infoBoxDlg.Visible);
        ListBox names = (ListBox)main.infoBoxDlg.Controls["lstNames"];
        Assert.Same(door, names.SelectedItem);

        main.infoBoxDlg.Controls["txtName"].Text = "Gate";
        // The new name reaches the box only when Apply is pressed.
        main.infoBoxDlg.btnApply.PerformClick();
        Assert.Equal("Gate", door.name);

        CMapInfoBox chest = PlaceInfoBox(600, 400, "Chest");
        Assert.Same(chest, names.SelectedItem);
        // (305, 205) lies inside the door placed at (300, 200), so the click selects it in the
        // window list.
        LeftClick(305, 205);
        Assert.Same(door, names.SelectedItem);

        RightClick(305, 205);
        // The right click records the id of the box under it, and Remove then acts on that id.
        Assert.Equal(door.id, main.contextInfoBoxID);
        Item("mnuRemoveInfobox").PerformClick();
        Assert.Same(chest, Assert.Single(main.mapInfo.infoboxes));
        // The window list drops the removed box as well as the map's own list.
        Assert.Equal(new object[] { chest }, names.Items.Cast<object>());

        // A map without boxes leaves nothing to edit, and an edit left pending no lock.
        main.infoBoxDlg.Controls["txtName"].Text = "Cellar";
        // The Empty map is made known by appending its name to the campaign's map index before it
        // is loaded.
        System.IO.File.AppendAllLines("campaigns/Test/mapindex.txt", new[] { "mapName=Empty" });
        main.LoadMap("Empty");
        Assert.Empty(names.Items);
        // The pending "Cellar" edit is not kept: with no box, the name field is disabled while the
        // list stays usable.
        Assert.False(main.infoBoxDlg.Controls["txtName"].Enabled);
        Assert.True(names.Enabled);

        // A map loaded (here the first one, read back) lists its own boxes in the window; Mono's
        // own edit menu would hide the broadcast items.
        main.LoadMap("Blank");
        // Reading Blank back creates new box objects, so the single listed box is not the earlier
        // chest object.
        Assert.NotSame(chest, Assert.Single(names.Items));
        Assert.Same(main.mapInfo.infoboxes[0], names.Items[0]);
        Assert.Null(main.infoBoxDlg.Controls["txtPlayerContent"].ContextMenu);
    }

    [Fact]
    public void ACircleIsDrawnAsARingOfItsRadiusInSquares()
    {
        // 20 feet (4 squares of 50 pixels) with a hole of 1 square.
        CMapEffect fire = PlaceEffect(500, 500, dlg =>
        {
            dlg.lstStyle.SelectedIndex = 0;
            dlg.lstSize.SelectedIndex = 4;
            dlg.lstInnerRadius.SelectedIndex = 1;
            dlg.lstTransparency.SelectedIndex = 0;
            dlg.btnColor.BackColor = Color.Red;
        });
        // List indexes are stored as they stand, and the centre is the picture point times ten.
        Assert.Equal((0, 4, 1, 0, 5000, 5000), (fire.style, fire.size, fire.innerRadius, fire.transparency, fire.x, fire.y));

        using (Bitmap bitmap = new Bitmap(1000, 1000))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                main.DrawMap(g);
            // (650, 510) is about 150 pixels from the centre (500, 500). That is inside the
            // 200-pixel radius (4 squares of 50) and outside the 50-pixel hole, so it is red.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(650, 510).ToArgb());
            // About 31 pixels from the centre, inside the hole, so the background shows through.
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(530, 510).ToArgb());
            // About 210 pixels out, just past the 200-pixel edge.
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(710, 510).ToArgb());
        }
    }

    [Fact]
    public void AConeIsHitOnItsSideOnlyAndReadBackIntoTheDialog()
    {
        CMapEffect cone = PlaceEffect(500, 500, dlg =>
        {
            dlg.lstStyle.SelectedIndex = 2;
            dlg.lstAngle.SelectedIndex = 1;             // Lower Right
            dlg.lstSize.SelectedIndex = 7;              // 35'
            dlg.lstTransparency.SelectedIndex = 3;
            dlg.chkVisible.Checked = false;
        });
        // Size index 7 is stored as size 12. Angle and transparency keep their indexes, and the
        // unchecked box leaves visible false.
        Assert.Equal((2, 1, 12, 3, false), (cone.style, cone.angle, cone.size, cone.transparency, cone.visible));

        // (450, 450) is up and left of the apex, behind a cone opening to the lower right, so
        // nothing is hit and the id is 0.
        RightClick(450, 450);
        Assert.Equal(0, main.contextEffectID);
        // (600, 550) lies down and right of the apex, within the 35-foot reach, so the cone is
        // hit.
        RightClick(600, 550);
        Assert.Equal(cone.id, main.contextEffectID);
        object shown = null;
        Click("mnuModifyEffect", form =>
        {
            frmEffect dlg = (frmEffect)form;
            // Captured before the new style and angle are set, so it shows what the dialog read
            // back from the stored cone.
            shown = (dlg.lstStyle.SelectedIndex, (string)dlg.lstAngle.Items[0], dlg.lstAngle.SelectedIndex,
                dlg.lstSize.SelectedIndex, dlg.lstTransparency.SelectedIndex, dlg.chkVisible.Checked);
            dlg.lstStyle.SelectedIndex = 1;
            dlg.lstAngle.SelectedIndex = 3;             // Left
            ((Button)form.Controls["btnOk"]).PerformClick();
            return true;
        });
        // The stored size 12 comes back as index 7. The angle list begins with Upper Right, so
        // index 1 is the Lower Right set earlier.
        Assert.Equal((2, "Upper Right", 1, 7, 3, false), shown);
        Assert.Equal((1, 3), (cone.style, cone.angle));
    }

    [Theory]
    [InlineData(false, false, false)]
    [InlineData(true, false, false)]
    [InlineData(false, true, false)]
    [InlineData(false, false, true)]
    public void ASquarePathCountsEachStepByTheRule(bool p_chebyshev, bool p_saga, bool p_unitOne)
    {
        // Each case turns on at most one rule: plain, Chebyshev, Saga, or units of one instead of
        // 5 feet.
        main.settingsDlg.chkCountChebyshev.Checked = p_chebyshev;
        main.settingsDlg.chkCountSaga.Checked = p_saga;
        main.settingsDlg.chkPathUnitOne.Checked = p_unitOne;
        // Cells (0, 0), (3, 2), (5, 5) of 50 pixels.
        Ruler(new Point(20, 20), new Point(170, 120), new Point(260, 290));

        // Each point snaps to its cell centre: (170, 120) is cell (3, 2), centre (175, 125),
        // stored as (1750, 1250).
        Assert.Equal(new[] { (250, 250), (1750, 1250), (2750, 2750) }, main.mapInfo.path.points.Cast<CPathPoint>().Select(p => (p.x, p.y)));
        // The legs move (3, 2) and (2, 3) cells. Counts()[2] is the total at the last point, in
        // feet unless unit one is on.
        int squares = Tools.CountSquares(3, 2, p_chebyshev, p_saga) + Tools.CountSquares(2, 3, p_chebyshev, p_saga);
        Assert.Equal(squares * (p_unitOne ? 1 : 5), Counts()[2]);
    }

    [Fact]
    public void TheDefaultRuleCountsEverySecondDiagonalOfThePathDouble()
    {
        // Single diagonal steps from cell (0, 0), the fifth into a difficult cell.
        Ruler(new Point(20, 20), new Point(70, 70), new Point(120, 120), new Point(170, 170), new Point(220, 220));
        // The last diagonal, to (2750, 2750) in cell (5, 5), is added with the difficult flag
        // true.
        Reflect.Call(main, "AddPathPoint", 2750, 2750, true);
        // Diagonals alternate 5 and 10 feet, giving 5, 15, 20 and 30. The fifth would add 5, but
        // it doubles to 10 in the difficult cell, for 40.
        Assert.Equal(new[] { 0, 5, 15, 20, 30, 40 }, Counts());
    }

    [Fact]
    public unsafe void AHexPathCountsHexesTwiceIntoADifficultCell()
    {
        Item("mnuGridTypeHexVert").PerformClick();
        // Hex columns 43.3 pixels apart, the odd ones half a hex higher: column 2, row 2 to
        // column 5, row 3.
        Ruler(new Point(90, 95), new Point(210, 130));
        CPathPoint last = (CPathPoint)main.mapInfo.path.points[1];
        // The second point snaps to the hex centre (2165, 1250).
        Assert.Equal((2165, 1250), (last.x, last.y));
        Assert.Equal(5 * Tools.CountHexes(3 * (float)Math.Sqrt(3) / 2, 0.5f, false, null, null), Counts()[1]);
        // The same total written plainly: 3 hexes of 5 feet.
        Assert.Equal(15, Counts()[1]);

        // Ctrl: the cell below counts 2 hexes.
        Reflect.Call(main, "AddPathPoint", 2165, 1750, true);
        // The hex below counts twice as difficult: 15 + 10 = 25.
        Assert.Equal(25, Counts()[2]);
    }

    [Fact]
    public void NothingIsCountedWithCountSquaresOffOrOutOfCombatWithCombatOnly()
    {
        // From cell (0, 0) to cell (3, 0) is three squares, 15 feet.
        Ruler(new Point(20, 20), new Point(170, 20));
        main.settingsDlg.chkCountCombatOnly.Checked = true;
        // With Combat Only on and no combat, Counts returns null.
        Assert.Null(Counts());
        main.mapInfo.combat.inCombat = true;
        Assert.Equal(15, Counts()[1]);
        main.settingsDlg.chkCountSquares.Checked = false;
        // Turning Count Squares off gives null even during combat.
        Assert.Null(Counts());
    }

    [Fact]
    public unsafe void FinishingAndMovingPutsTheIconOnTheLastCellAndSendsThePath()
    {
        RightClick(300, 200);
        Click("mnuPlaceIcon", form =>
        {
            ((frmIcon)form).txtName.Text = "Goblin";
            ((frmIcon)form).btnOK.PerformClick();
            return true;
        });
        // The goblin is the only icon on the blank map, so it sits at index 0.
        CMapIcon goblin = (CMapIcon)main.mapInfo.icons[0];

        using (LoopbackClient client = new LoopbackClient(7))
        {
            // The path starts at (310, 210), inside the goblin that Finish and Move later moves.
            RightClick(310, 210);
            Item("mnuPlotPath").PerformClick();
            Assert.Equal(defMapMode.PlotPath, main.mapMode);
            LeftClick(480, 330);
            // The path now holds cells (6, 4), (9, 6) and (8, 7).
            LeftClick(420, 390);
            ContextMenuStrip menu = Get<ContextMenuStrip>("contextPath");
            Mouse("Down", MouseButtons.Right, 420, 390);
            Assert.True(menu.Visible);
            menu.Close();
            Item("mnuPathBackOne").PerformClick();
            // Back One drops the last point (4250, 3750), leaving the start and (4750, 3250).
            Assert.Equal(2, main.mapInfo.path.points.Count);
            // One packet is taken before finishing, so the receives below read only what finishing
            // sends.
            client.Receive();
            Item("mnuPathFinishMoveIcon").PerformClick();

            // The goblin's stored position is the corner of the last cell: 250 units up and left
            // of its centre (4750, 3250).
            Assert.Equal((4500, 3000), (goblin.x, goblin.y));
            Assert.Equal(defMapMode.Idle, main.mapMode);
            // The moved icon is sent, then the path.
            Assert.Equal((int)defMsgActions.eIconInfo, BitConverter.ToInt32(client.Receive(), 4));
            byte[] packet = client.Receive();
            // The path packet is 52 bytes: action at offset 4, point count 2 at 12 and the black
            // colour at 20. The points start at 28, 12 bytes apart, so 28 + 2 × 12 = 52.
            Assert.Equal((52, (int)defMsgActions.ePathInfo, 2, Color.Black.ToArgb()), (packet.Length, BitConverter.ToInt32(packet, 4), BitConverter.ToInt32(packet, 12), BitConverter.ToInt32(packet, 20)));
            // These are the start (3250, 2250) and end (4750, 3250), the two points left after
            // Back One.
            Assert.Equal((3250, 2250, 4750, 3250), (BitConverter.ToInt32(packet, 28), BitConverter.ToInt32(packet, 32), BitConverter.ToInt32(packet, 40), BitConverter.ToInt32(packet, 44)));
        }
    }
}
