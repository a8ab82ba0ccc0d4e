/*
 * Works the map's icon menu end to end on a blank map in campaign Test. Icons are placed through
 * frmIcon, selected by dragging a box, and changed through the modify, export, effects,
 * visibility, curse, quarry, icon-say and macro-tab items. Place is the common route: a right
 * click at a picture point, Place Icon, the dialog filled and accepted, and then the new icon
 * found through the campaign's next id minus one. Tests check the icon's fields, the campaign and
 * combat lists, pixels drawn by DrawMap, and packets read from a loopback client. Map coordinates
 * are ten times picture points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class IconTests : MainWindow
{
    public IconTests()
    {
        LoadBlankMap();
    }

    static void WritePortrait(string p_path, Color p_color)
    {
        // An 8 by 8 image in a single colour, so any pixel of the drawn portrait identifies it.
        using (Bitmap bitmap = new Bitmap(8, 8))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(p_color);
            bitmap.Save(p_path);
        }
    }

    // A right click on the picture point, its menu closed so that its items can be clicked.
    void RightClick(int p_x, int p_y)
    {
        Mouse("Down", MouseButtons.Right, p_x, p_y);
        Get<ContextMenuStrip>("contextMap").Close();
    }

    // Places an icon at the picture point through frmIcon, filled by p_fill after the name.
    CMapIcon Place(int p_x, int p_y, string p_name, Action<frmIcon> p_fill = null)
    {
        RightClick(p_x, p_y);
        Click("mnuPlaceIcon", form =>
        {
            frmIcon dlg = (frmIcon)form;
            dlg.txtName.Text = p_name;
            p_fill?.Invoke(dlg);
            dlg.btnOK.PerformClick();
            return true;
        });
        // nextIconID already points past the id just handed out, so subtracting one finds the icon
        // the dialog created.
        return main.mapInfo.FindIcon(main.currentCampaign.nextIconID - 1);
    }

    [Fact]
    public unsafe void PlacingAnIconTakesTheDialogsValuesAndANewPortrait()
    {
        WritePortrait("goblin.png", Color.Green);
        using (LoopbackClient client = new LoopbackClient(7))
        {
            RightClick(300, 200);
            Click("mnuPlaceIcon", form =>
            {
                // One callback answers both forms. Add Portrait opens frmPortraitPC from within
                // frmIcon, and it is filled, added and closed before frmIcon goes on.
                if (form is frmPortraitPC)
                {
                    form.Controls["txtName"].Text = "Goblin";
                    form.Controls["txtFilepath"].Text = Path.GetFullPath("goblin.png");
                    ((Button)form.Controls["btnAdd"]).PerformClick();
                    form.Close();
                    return true;
                }
                frmIcon dlg = (frmIcon)form;
                ((Button)dlg.Controls["btnAddPortrait"]).PerformClick();
                ((ListBox)dlg.Controls["lstPortrait"]).SelectedIndex = 0;
                dlg.txtName.Text = "Goblin";
                dlg.txtAC.Text = "15";
                dlg.txtHP.Text = "7";
                dlg.txtSpace.Text = "10";
                dlg.txtDarkvisionRange.Text = "60";
                dlg.chkVisible.Checked = true;
                dlg.btnOK.PerformClick();
                return true;
            });

            CMapIcon icon = (CMapIcon)Assert.Single(main.mapInfo.icons);
            // Speed keeps its default "30". The picture point (300, 200) is stored as the map
            // coordinates (3000, 2000).
            Assert.Equal(("Goblin", "15", "30", 7u, 10u, 60, true, 3000, 2000), (icon.name, icon.AC, icon.speed, icon.hitPoints, icon.sizeFt, icon.darkVisionRange, icon.visible, icon.x, icon.y));
            // The imported file is placed in the campaign's monsters folder and registered once.
            Assert.Equal("campaigns/Test/monsters/goblin.png", icon.fileItemRef.filename);
            Assert.Same(icon.fileItemRef, Assert.Single(main.fileRegistry.files));
            Assert.True(icon.fileItemRef.LoadItemImage());
            Assert.Equal(Color.Green.ToArgb(), ((Bitmap)icon.fileItemRef.image).GetPixel(4, 4).ToArgb());

            byte[] packet = client.Receive();
            Assert.Equal((int)defMsgActions.eIconInfo, BitConverter.ToInt32(packet, 4));
            // The icon packet is decoded into a fresh icon with an empty registry, and the result
            // still carries the file's name and size.
            CMapIcon copy = new CMapIcon();
            fixed (byte* bytes = packet)
                copy.ReadPacketInfo((Structs.strMsgIconInfo*)bytes, new CFileRegistry(), "Test");
            Assert.Equal((icon.id, "Goblin", "15", 7u, 10u, 3000, true), (copy.id, copy.name, copy.AC, copy.hitPoints, copy.sizeFt, copy.x, copy.visible));
            Assert.Equal((icon.fileItemRef.filename, icon.fileItemRef.size), (copy.fileItemRef.filename, copy.fileItemRef.size));
        }
    }

    [Fact]
    public void ModifyingTwoSelectedIconsAppliesOnlyTheTickedField()
    {
        // Goblin's AC and Orc's HP are set differently, so copying every field across would show
        // up.
        CMapIcon goblin = Place(300, 200, "Goblin", dlg => dlg.txtAC.Text = "15");
        CMapIcon orc = Place(500, 200, "Orc", dlg => dlg.txtHP.Text = "20");
        // The box from (250, 150) to (600, 300) covers both squares.
        Drag(250, 150, 600, 300);
        RightClick(310, 210);
        Click("mnuModifyIcon", form =>
        {
            if (form is frmModifyIcons)
            {
                ((frmModifyIcons)form).txtSpeed.Text = "20";
                ((frmModifyIcons)form).btnOK.PerformClick();
            }
            else
            {
                // "Are you SURE ...?"
                form.DialogResult = DialogResult.Yes;
            }
            return true;
        });

        // Only the speed changed. Each icon keeps its own name, AC and HP, and Orc's AC of "10" is
        // the dialog's default.
        Assert.Equal(("Goblin", "15", 0u, "20"), (goblin.name, goblin.AC, goblin.hitPoints, goblin.speed));
        Assert.Equal(("Orc", "10", 20u, "20"), (orc.name, orc.AC, orc.hitPoints, orc.speed));
    }

    [Fact]
    public void ModifyingOneIconKeepsItsPortrait()
    {
        WritePortrait("portraits/face.png", Color.Red);
        // SetSelectedPortraitPath attaches the portrait without going through the add-portrait
        // dialog.
        CMapIcon goblin = Place(300, 200, "Goblin", dlg => dlg.SetSelectedPortraitPath("portraits/face.png"));
        CFileItem portrait = goblin.fileItemRef;
        RightClick(310, 210);
        Click("mnuModifyIcon", form =>
        {
            ((frmIcon)form).txtHP.Text = "12";
            ((frmIcon)form).btnOK.PerformClick();
            return true;
        });

        Assert.Equal(("Goblin", 12u), (goblin.name, goblin.hitPoints));
        // Modifying one icon opens frmIcon instead of frmModifyIcons and keeps the same file item.
        Assert.Same(portrait, goblin.fileItemRef);
        Assert.Single(main.mapInfo.icons);
    }

    [Fact]
    public unsafe void RemovingAnIconInCombatAndAPCAsksThenTakesItFromMapCombatAndCampaign()
    {
        // Hero is a PC, so it is also in the campaign's PC list.
        CMapIcon hero = Place(300, 200, "Hero", dlg => dlg.chkPC.Checked = true);
        CMapIcon goblin = Place(500, 200, "Goblin");
        Get<Button>("btnCombat").PerformClick();
        Drag(250, 150, 600, 300);
        RightClick(310, 210);
        Item("mnuRollInitiative").PerformClick();
        // Both selected icons joined combat.
        Assert.Equal(2, main.mapInfo.combat.combatants.Count);

        RightClick(310, 210);
        Click("mnuRemoveIcon", Dialogs.Answer(DialogResult.No));
        Assert.Equal("Remove the 2 selected icons?", Dialogs.Messages[Dialogs.Messages.Count - 1]);
        // Answering No leaves the icons, the combatants and the PC entry as they were.
        Assert.Equal(2, main.mapInfo.icons.Count);
        Assert.Contains(hero, main.currentCampaign.PCIcons.ToArray());

        // A click on empty map clears the selection, so the next right click acts on Hero alone.
        LeftClick(900, 900);
        using (LoopbackClient client = new LoopbackClient(7))
        {
            RightClick(310, 210);
            Click("mnuRemoveIcon", Dialogs.Answer(DialogResult.Yes));

            Assert.Same(goblin, Assert.Single(main.mapInfo.icons));
            Assert.Same(goblin, ((CCombatant)Assert.Single(main.mapInfo.combat.combatants)).mapIconRef);
            Assert.Empty(main.currentCampaign.PCIcons);
            byte[] packet = client.Receive();
            // The remove packet gives the kind of object removed and its id: eRemove, eIconInfo
            // and Hero's id.
            Assert.Equal(new[] { (int)defMsgActions.eRemove, (int)defMsgActions.eIconInfo, hero.id }, new[] { BitConverter.ToInt32(packet, 4), BitConverter.ToInt32(packet, 8), BitConverter.ToInt32(packet, 12) });
        }
    }

    [Fact]
    public void APCPlacedOnOneMapIsHiddenAtTheOriginOfAMapLoadedForTheFirstTime()
    {
        CMapIcon hero = Place(300, 200, "Hero", dlg => dlg.chkPC.Checked = true);
        // The index lists a second map, Arena, that has not been loaded before.
        File.WriteAllLines("campaigns/Test/mapindex.txt", new[] { "mapName=Blank", "mapName=Arena" });
        Click("mnuLoadMap", Dialogs.Input("Arena"));

        Assert.Same(hero, Assert.Single(main.mapInfo.icons));
        // The PC comes along to the new map but is hidden at (0, 0).
        Assert.Equal((false, 0, 0), (hero.visible, hero.x, hero.y));
    }

    [Fact]
    public void AnExportedIconIsOfferedByFrmIconWithItsValues()
    {
        WritePortrait("portraits/face.png", Color.Red);
        CMapIcon goblin = Place(300, 200, "Goblin", dlg =>
        {
            dlg.txtAC.Text = "15";
            dlg.txtHP.Text = "7";
            dlg.txtInitMod.Text = "2";
            dlg.txtSpace.Text = "10";
            dlg.txtSpeed.Text = "20";
            dlg.chkFeature.Checked = true;
            dlg.chkLocked.Checked = true;
            dlg.chkLowLightVision.Checked = true;
            dlg.txtDarkvisionRange.Text = "60";
            dlg.txtDeadHP.Text = "-5";
            dlg.SetSelectedPortraitPath("portraits/face.png");
        });
        RightClick(310, 210);
        // Exporting saves the icon's values, so frmIcon offers them the next time an icon is
        // placed.
        Item("mnuExportIcon").PerformClick();

        List<string> offered = new List<string>();
        CMapIcon second = Place(700, 400, "Monster", dlg =>
        {
            foreach (object item in dlg.lstExportedIcons.Items)
                offered.Add(item.ToString());
            // Picking the export fills the dialog and replaces the name Monster that Place typed.
            dlg.lstExportedIcons.SelectedIndex = 0;
        });

        Assert.Equal(new[] { "Goblin.txt" }, offered);
        Assert.NotSame(goblin, second);
        Assert.Equal(("Goblin", "15", 7u, 2, 10u, "20", true, true), (second.name, second.AC, second.hitPoints, second.initMod, second.sizeFt, second.speed, second.feature, second.locked));
        // The copy is not a PC and shares Goblin's portrait file item.
        Assert.Equal((true, 60, -5, false), (second.lowLightVision, second.darkVisionRange, second.deadHP, second.pc));
        Assert.Same(goblin.fileItemRef, second.fileItemRef);
    }

    [Fact]
    public void EffectsAreRemovedAndAddedOnEverySelectedIcon()
    {
        CMapIcon goblin = Place(300, 200, "Goblin");
        CMapIcon orc = Place(500, 200, "Orc");
        // Effects are a list separated by colons; the case differs between the two icons.
        goblin.effects = "Blessed:Hasted";
        orc.effects = "blessed";
        Drag(250, 150, 600, 300);
        RightClick(310, 210);
        Click("mnuIconEffects", form =>
        {
            // The sorted list shows Blessed (once) before Hasted.
            ((ListBox)form.Controls["lstCurrentEffects"]).SelectedIndex = 0;
            ((Button)form.Controls["btnRemove"]).PerformClick();
            form.Controls["txtNewEffect"].Text = "Prone";
            ((Button)form.Controls["btnAddEffect"]).PerformClick();
            ((Button)form.Controls["btnOK"]).PerformClick();
            return true;
        });

        // Removing Blessed took it off both icons despite the case, and Prone was added to each.
        Assert.Equal(("Hasted:Prone", "Prone"), (goblin.effects, orc.effects));
    }

    [Fact]
    public void MakeVisibleShowsTheSelectedIconsOnly()
    {
        CMapIcon a = Place(300, 200, "A");
        CMapIcon b = Place(400, 200, "B");
        CMapIcon c = Place(600, 200, "C");
        // The box reaches picture x 480, so it covers A's square at 300 and B's at 400 but not C's
        // at 600.
        Drag(250, 150, 480, 300);
        RightClick(310, 210);
        Item("mnuMakeVisible").PerformClick();

        Assert.Equal((true, true, false), (a.visible, b.visible, c.visible));
    }

    [Fact]
    public void CurseAndQuarryPicksMarkTheClickedIcon()
    {
        CMapIcon a = Place(300, 200, "A");
        CMapIcon b = Place(400, 200, "B");
        CMapIcon c = Place(600, 200, "C");
        Drag(250, 150, 480, 300);
        RightClick(310, 210);
        Item("mnuCursedBy").PerformClick();
        Assert.Equal(defMapMode.ChooseCurseCarrier, main.mapMode);
        // Cursed By waits for a click on the carrier, and a click on an empty spot keeps it
        // waiting.
        LeftClick(900, 900);
        Assert.Equal(defMapMode.ChooseCurseCarrier, main.mapMode);
        // Clicking C makes it the curse source for the selected A and B and returns the map to
        // idle.
        LeftClick(610, 210);

        Assert.Equal((c.id, c.id, 0), (a.cursedID, b.cursedID, c.cursedID));
        Assert.Equal(defMapMode.Idle, main.mapMode);
        Assert.Equal(Cursors.Arrow, Get<PictureBox>("picMap").Cursor);
        Assert.False(a.highlighted);

        RightClick(310, 210);
        Item("mnuMarkQuarry").PerformClick();
        LeftClick(610, 210);
        // Unlike the curse, the quarry goes only on A, the icon that was right-clicked, and C is
        // flagged as quarried.
        Assert.Equal((c.id, 0, true), (a.quarryID, b.quarryID, c.quarried));

        RightClick(310, 210);
        Item("mnuClearQuarry").PerformClick();
        Item("mnuClearCurse").PerformClick();
        // Both clear items run from a single right click on A, and the curse is cleared from B as
        // well.
        Assert.Equal((0, 0, 0, false), (a.quarryID, a.cursedID, b.cursedID, c.quarried));
    }

    [Fact]
    public void IconSayPostsAndSendsTheLineOnTheCurrentChannel()
    {
        RichTextBox chat = Get<RichTextBox>("richChatOut");
        // The main tab's channel, as the start sets it.
        Get<TabPage>("tabChatMain").Tag = new CChatChannel(0, "Main", chat) { chatOut = chat };
        Place(300, 200, "Goblin");
        using (LoopbackClient client = new LoopbackClient(7))
        {
            string offered = null;
            RightClick(310, 210);
            Click("mnuIconSay", form =>
            {
                // frmIconSay opens with the icon's name, which can be changed before sending.
                offered = ((frmIconSay)form).txtName.Text;
                ((frmIconSay)form).txtName.Text = "Grak";
                ((frmIconSay)form).txtQuote.Text = "Surrender!";
                ((Button)form.AcceptButton).PerformClick();
                return true;
            });

            Assert.Equal("Goblin", offered);
            Assert.Contains("Grak: Surrender!", chat.Text);
            // The typed name is kept on the main window for the next use.
            Assert.Equal("Grak", main.lastIconSayName);
            byte[] packet = client.Receive();
            // Other packets can arrive first, so packets are skipped until the chat one.
            while (BitConverter.ToInt32(packet, 4) != (int)defMsgActions.eChat)
                packet = client.Receive();
            // Channel 0 belongs to the main tab.
            Assert.Equal(0, BitConverter.ToInt32(packet, 8));
            Assert.Equal("Grak: Surrender!", Encoding.UTF8.GetString(packet, 24, packet.Length - 24));
        }
    }

    [Fact]
    public void TOverAnIconSelectsTheMacroTabAssociatedWithIt()
    {
        TabControl tabs = Get<TabControl>("tabMacro");
        TabPage fighter = new TabPage("Fighter");
        TabPage wizard = new TabPage("Wizard");
        tabs.TabPages.AddRange(new[] { fighter, wizard });
        tabs.SelectedTab = wizard;
        CMapIcon goblin = Place(300, 200, "Goblin");
        // The associate item comes from a right click on empty map, and the icon is then picked
        // with a left click.
        RightClick(700, 700);
        Item("mnuAssociateTabIcon").PerformClick();
        LeftClick(310, 210);
        Mouse("Down", MouseButtons.Right, 700, 700);
        // The tab that was selected when the association was made, Wizard, is stored on the icon.
        Assert.Equal(("Wizard", true, defMapMode.Idle), (goblin.tabName, goblin.tabTypeCharacter, main.mapMode));

        tabs.SelectedTab = fighter;
        // The T key acts on the icon under the mouse, so the pointer is moved over the goblin with
        // mouseInPic set.
        main.mouseInPic = true;
        Mouse("Move", MouseButtons.None, 310, 210);
        Key(Keys.T);
        Assert.Same(wizard, tabs.SelectedTab);

        tabs.SelectedTab = fighter;
        RightClick(310, 210);
        // The menu item reaches the same tab without the key.
        Item("mnuSelectMacroTab").PerformClick();
        Assert.Same(wizard, tabs.SelectedTab);
    }

    [Fact]
    public void IconsAreDrawnInTheirSquareAndHiddenOnesFaded()
    {
        WritePortrait("portraits/face.png", Color.Red);
        // Goblin is visible and has a red portrait; Hidden has neither.
        Place(300, 200, "Goblin", dlg =>
        {
            dlg.SetSelectedPortraitPath("portraits/face.png");
            dlg.chkVisible.Checked = true;
        });
        Place(500, 200, "Hidden");
        using (Bitmap bitmap = new Bitmap(800, 600))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                main.DrawMap(g);
            // 5 feet at 100 pixels per 10 feet is a 50-pixel square.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(344, 225).ToArgb());
            // Goblin's square runs from picture x 300 to 349, so 344 is still red and 356 lies
            // outside it, on the white map.
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(356, 225).ToArgb());
            // Hidden's square at 500 is drawn faded, which makes it brighter than Firebrick in
            // both red and green.
            Color hidden = bitmap.GetPixel(525, 225);
            Assert.True(hidden.G > Color.Firebrick.G && hidden.R > Color.Firebrick.R, hidden.ToString());
        }
    }
}
