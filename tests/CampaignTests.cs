/*
 * Drives the main window through its File and Map menus to check that campaigns are created,
 * saved, loaded, exported and closed, and that maps load, draw and resize. Each test builds its
 * campaign under the relative campaigns folder, so files are written beside the working directory
 * and read back by path. NewCampaignWithMaps is the usual first step. It needs the campaign folder
 * that File > New Campaign creates before it can write the map graphic and the map index. Menu
 * clicks go through the inherited Click helper with an answer for each dialog they open, and
 * private handlers and fields are reached through Reflect.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class CampaignTests : MainWindow
{
    // A campaign from File > New Campaign, with the map "Hall" on an 800 by 600 graphic of one
    // colour and the blank map "Void".
    void NewCampaignWithMaps(string p_name)
    {
        // The graphic is saved only after this click, because New Campaign makes
        // campaigns/<name>/maps, and Bitmap.Save needs that folder to exist.
        Click("mnuNewCampaign", Dialogs.Input(p_name));
        using (Bitmap bitmap = new Bitmap(800, 600))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.FromArgb(200, 220, 240));
            bitmap.Save("campaigns/" + p_name + "/maps/hall.png");
        }
        // Void has a mapName but no mapFile line, so loading it gives a map with no image. A map
        // added later is appended after these three lines.
        File.WriteAllLines("campaigns/" + p_name + "/mapindex.txt", new[] { "mapName=Hall", "mapFile=hall.png", "mapName=Void" });
    }

    [Fact]
    public void NewCampaignMakesItsFolderAndTitle()
    {
        // Save is off until a campaign exists, and New Campaign turns it on.
        Assert.False(Item("mnuSaveCampaign").Enabled);
        Click("mnuNewCampaign", Dialogs.Input("Keep"));
        Assert.True(Directory.Exists("campaigns/Keep/maps"));
        Assert.Equal("Keep", main.currentCampaign.name);
        Assert.Equal("GardeRa - Keep", main.Text);
        Assert.True(Item("mnuSaveCampaign").Enabled);

        CCampaign keep = main.currentCampaign;
        // Cleared so that the count below holds only the three refusals: a name already taken, one
        // with a colon, and one of white space.
        Dialogs.Messages.Clear();
        Click("mnuNewCampaign", Dialogs.Input("Keep"));
        Click("mnuNewCampaign", Dialogs.Input("Dark:Tower"));
        Click("mnuNewCampaign", Dialogs.Input(" "));
        Assert.Equal(3, Dialogs.Messages.Count);
        // Each refusal leaves the open campaign in place and makes no folder.
        Assert.Same(keep, main.currentCampaign);
        Assert.False(Directory.Exists("campaigns/Dark:Tower"));
    }

    [Fact]
    public void SaveThenLoadRestoresTheMapSettingsAndSounds()
    {
        NewCampaignWithMaps("Keep");
        Click("mnuLoadMap", Dialogs.Input("Hall"));
        Get<Button>("btnCombat").PerformClick();
        // The combat mode, the snap setting and a sound are set so the save has state to write,
        // and so the New Campaign below can be seen to clear it.
        main.settingsDlg.chkSnapIcons.Checked = true;
        Directory.CreateDirectory("campaigns/Keep/sounds");
        File.WriteAllBytes("campaigns/Keep/sounds/bell.wav", new byte[44]);
        // lstSounds is private to the sound dialog, so it is reached by reflection; this same
        // ListBox object is checked again after the reload.
        ListBox sounds = (ListBox)Reflect.Field(main.soundDlg, "lstSounds");
        sounds.Items.Add(new CPortraitFileListItem { commonName = "Bell", filePath = "bell.wav" });
        // Save shows a message box, which CloseMessageBox dismisses.
        Click("mnuSaveCampaign", Dialogs.CloseMessageBox);
        // The first line of the campaign index names the map that was open when saving.
        Assert.Equal("currentMap=Hall", File.ReadAllLines("campaigns/Keep/campaignIndex.txt")[0]);

        // Opening another campaign resets the settings, the sound list and the loaded map, so the
        // checks after the reload show only what was read from Keep's files.
        Click("mnuNewCampaign", Dialogs.Input("Other"));
        Assert.False(main.settingsDlg.chkSnapIcons.Checked);
        Assert.Empty(sounds.Items);
        Assert.Null(main.mapInfo);

        Click("mnuLoadCampaign", Dialogs.Input("Keep"));
        Assert.Equal("Hall", main.currentCampaign.currentMap);
        Assert.Equal(800, main.mapInfo.mapWidth);
        Assert.True(main.settingsDlg.chkSnapIcons.Checked);
        Assert.Equal("Bell", sounds.Items[0].ToString());
    }

    [Fact]
    public void LoadMapReadsTheGraphicOrMakesABlankPage()
    {
        NewCampaignWithMaps("Keep");
        // Adjust Grid stays off until a map is loaded.
        Assert.False(Item("mnuAdjustGrid").Enabled);
        Click("mnuLoadMap", Dialogs.Input("Hall"));
        Assert.Equal(new[] { 800, 600 }, new[] { main.mapInfo.mapWidth, main.mapInfo.mapHeight });
        Assert.Equal("hall.png", main.currentCampaign.currentMapFile);
        Assert.Equal("Hall", main.currentCampaign.currentMap);
        // fileSize is the byte length of the PNG on disk.
        Assert.Equal(File.ReadAllBytes("campaigns/Keep/maps/hall.png").Length, main.mapInfo.fileSize);
        Assert.True(Item("mnuAdjustGrid").Enabled);

        // Void has no graphic, so the map has no image and an empty file name.
        Click("mnuLoadMap", Dialogs.Input("Void"));
        Assert.Null(main.mapInfo.mapImage);
        Assert.Equal("", main.currentCampaign.currentMapFile);

        CMapInfo loaded = main.mapInfo;
        // An unknown map name leaves the loaded map object untouched.
        Click("mnuLoadMap", Dialogs.Input("Nowhere"));
        Assert.Same(loaded, main.mapInfo);
    }

    [Fact]
    public void TheDrawnMapShowsTheGraphicAndTheGridLines()
    {
        NewCampaignWithMaps("Keep");
        Click("mnuLoadMap", Dialogs.Input("Hall"));
        // 20-pixel squares moved 5 pixels left and 3 up, in red.
        main.mapInfo.mapSize10f = 40;
        main.mapInfo.mapGridX10 = -50;
        main.mapInfo.mapGridY10 = -30;
        // Red through the grid settings, kept by OK; a change closed by the close box is undone.
        Dialogs.Run(() => Reflect.Call(main, "picGridSettings_Click", main, System.EventArgs.Empty), form =>
        {
            Reflect.Call(Reflect.Field(form, "picColor8"), "OnClick", System.EventArgs.Empty);
            ((Button)form.AcceptButton).PerformClick();
            return true;
        });
        // picColor1 is chosen but the form is closed without OK, so the grid stays red.
        Dialogs.Run(() => Reflect.Call(main, "picGridSettings_Click", main, System.EventArgs.Empty), form =>
        {
            Reflect.Call(Reflect.Field(form, "picColor1"), "OnClick", System.EventArgs.Empty);
            form.Close();
            return true;
        });
        using (Bitmap bitmap = new Bitmap(300, 200))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                main.DrawMap(g);
            // With 20-pixel squares and an offset of -5, vertical lines fall at x = 15, 35, 55 and
            // so on, so x = 35 is red. Horizontal lines fall at y = 17, 37, 57, so y = 57 is red.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(35, 100).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(100, 57).ToArgb());
            // x = 45 lies between two lines and shows the map graphic's own colour.
            Assert.Equal(Color.FromArgb(200, 220, 240).ToArgb(), bitmap.GetPixel(45, 100).ToArgb());

            // Zoomed twice, the squares are 40 pixels.
            Get<TrackBar>("trkZoom").Value = 20;
            // Setting Value does not raise Scroll, so the handler is called directly to apply the
            // zoom.
            Reflect.Call(main, "trkZoom_Scroll", main, System.EventArgs.Empty);
            using (Graphics g = Graphics.FromImage(bitmap))
                main.DrawMap(g);
            // The square size and the offset both double, so lines fall at x = -10 + 40k, that is
            // 30, 70, 110. That makes x = 70 red and x = 90 background.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(70, 100).ToArgb());
            Assert.Equal(Color.FromArgb(200, 220, 240).ToArgb(), bitmap.GetPixel(90, 100).ToArgb());
        }
    }

    [Fact]
    public void RedefinedMapEdgeMovesEverythingByTheRectanglesCorner()
    {
        NewCampaignWithMaps("Keep");
        Click("mnuLoadMap", Dialogs.Input("Void"));
        CMapIcon icon = new CMapIcon();
        icon.x = 5000;
        icon.y = 4000;
        main.mapInfo.icons.Add(icon);
        PictureBox picMap = Get<PictureBox>("picMap");

        Item("mnuRedefineMapEdge").PerformClick();
        Assert.Equal(defMapMode.ResizeMap, main.mapMode);
        // The mouse handlers are private, so down, move and up are sent by reflection in the order
        // a drag gives them.
        Reflect.Call(main, "picMap_MouseDown", picMap, new MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0));
        Reflect.Call(main, "picMap_MouseMove", picMap, new MouseEventArgs(MouseButtons.Left, 0, 600, 450, 0));
        Reflect.Call(main, "picMap_MouseUp", picMap, new MouseEventArgs(MouseButtons.Left, 1, 600, 450, 0));
        // The icon moves by ten times the rectangle's top-left corner: the drag starting at (100,
        // 50) takes it from (5000, 4000) to (4000, 3500).
        Assert.Equal(new[] { 4000, 3500 }, new[] { icon.x, icon.y });
        // The new map size is the rectangle itself: 600 - 100 by 450 - 50.
        Assert.Equal(new[] { 500, 400 }, new[] { main.mapInfo.mapWidth, main.mapInfo.mapHeight });
        Assert.Equal(defMapMode.Idle, main.mapMode);

        // A right click cancels.
        Item("mnuRedefineMapEdge").PerformClick();
        // A right press in ResizeMap mode returns to Idle and moves nothing.
        Reflect.Call(main, "picMap_MouseDown", picMap, new MouseEventArgs(MouseButtons.Right, 1, 100, 50, 0));
        Assert.Equal(defMapMode.Idle, main.mapMode);
        Assert.Equal(4000, icon.x);
    }

    [Fact]
    public void ANewMapFromTheMapManagerLoads()
    {
        NewCampaignWithMaps("Keep");
        // The answer is called for each form the click opens. The map manager opens the New Map
        // form through btnNewMap and is closed after that; false is returned for any other form.
        Click("mnuMapManager", form =>
        {
            if (form is frmMapManager)
            {
                ((Button)Reflect.Field(form, "btnNewMap")).PerformClick();
                form.Close();
                return true;
            }
            if (form is frmNewMap)
            {
                form.Controls["txtName"].Text = "Crypt";
                ((CheckBox)form.Controls["chkBlankMap"]).Checked = true;
                ((Button)form.Controls["btnAddMap"]).PerformClick();
                return true;
            }
            return false;
        });
        // The new entry follows the three lines NewCampaignWithMaps wrote.
        Assert.Equal("mapName=Crypt", File.ReadAllLines("campaigns/Keep/mapindex.txt")[3]);
        Click("mnuLoadMap", Dialogs.Input("Crypt"));
        Assert.Equal("Crypt", main.currentCampaign.currentMap);
        // A blank map is 2000 pixels wide.
        Assert.Equal(2000, main.mapInfo.mapWidth);
    }

    [Fact]
    public void NewMapOffersTheMapJustAddedToLoad()
    {
        NewCampaignWithMaps("Keep");
        Click("mnuLoadMap", Dialogs.Input("Hall"));
        string offered = null;
        Click("mnuNewMap", form =>
        {
            if (form is frmNewMap)
            {
                form.Controls["txtName"].Text = "Crypt";
                ((CheckBox)form.Controls["chkBlankMap"]).Checked = true;
                ((Button)form.Controls["btnAddMap"]).PerformClick();
                return true;
            }
            // The input box that follows is opened with the new map's name. It is recorded and
            // given back unchanged, so accepting it loads Crypt.
            if (form is frmInputBox)
                offered = ((frmInputBox)form).txtInput.Text;
            return Dialogs.Input(offered)(form);
        });
        Assert.Equal("Crypt", offered);
        Assert.Equal("Crypt", main.currentCampaign.currentMap);
    }

    [Fact]
    public void AScrollBarsPageIsThePicturesSize()
    {
        NewCampaignWithMaps("Keep");
        Click("mnuLoadMap", Dialogs.Input("Void"));
        PictureBox picMap = Get<PictureBox>("picMap");
        HScrollBar bar = Get<HScrollBar>("hScrollPicture");
        // One page of the horizontal bar is the picture box's width.
        Assert.Equal(picMap.Width, bar.LargeChange);
        // The last page shows the page's right edge.
        Assert.Equal(2000 - picMap.Width, bar.Maximum - bar.LargeChange + 1);
    }

    [Fact]
    public void AnExportedCampaignIsCopiedIntoTheChosenFolderAndAClosedOneLeavesTheWindowAsAtTheStart()
    {
        NewCampaignWithMaps("Keep");
        Directory.CreateDirectory("export");
        // The folder dialog is answered with a full path, and the campaign is copied into a
        // subfolder named after it.
        Click("mnuExportCampaign", Dialogs.Folder(Path.GetFullPath("export")));
        Assert.Equal(File.ReadAllBytes("campaigns/Keep/maps/hall.png"), File.ReadAllBytes("export/Keep/maps/hall.png"));
        Assert.Equal(File.ReadAllLines("campaigns/Keep/mapindex.txt"), File.ReadAllLines("export/Keep/mapindex.txt"));

        // State is set as in the save test, so that Close Campaign has something to reset.
        Click("mnuLoadMap", Dialogs.Input("Hall"));
        Get<Button>("btnCombat").PerformClick();
        main.settingsDlg.chkSnapIcons.Checked = true;
        ListBox sounds = (ListBox)Reflect.Field(main.soundDlg, "lstSounds");
        sounds.Items.Add(new CPortraitFileListItem { commonName = "Bell", filePath = "bell.wav" });
        Item("mnuCloseCampaign").PerformClick();
        Assert.Null(main.currentCampaign);
        Assert.Null(main.mapInfo);
        // The title loses the campaign name and the combat button goes back to Start Combat.
        Assert.Equal(("GardeRa", "Start Combat"), (main.Text, Get<Button>("btnCombat").Text));
        Assert.False(Item("mnuSaveCampaign").Enabled || Item("mnuCloseCampaign").Enabled || Item("mapToolStripMenuItem").Enabled || Get<Control>("pnlVisualAids").Visible);
        Assert.False(main.settingsDlg.chkSnapIcons.Checked);
        Assert.Empty(sounds.Items);
    }
}
