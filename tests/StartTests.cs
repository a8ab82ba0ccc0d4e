/*
 * Starts the main window in a scratch folder holding campaigns, portraits and textures and checks
 * its menus. It also checks that the window refuses to close except through Exit. It checks the
 * GardeRa.ini written on exit and read back on the next start. Finally it checks that every dialog
 * the window opens is disposed, either when closed or, for the five forms it keeps, on exit.
 * Private controls are reached by name through Reflect.Field.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class StartTests : WorkingFolder
{
    public StartTests() : base("campaigns", "portraits", "textures")
    {
    }

    static ToolStripMenuItem Item(frmMain p_main, string p_name)
    {
        return (ToolStripMenuItem)Reflect.Field(p_main, p_name);
    }

    [Fact]
    public void MainWindowOpensAndExitWritesTheINI()
    {
        frmMain main = new frmMain();
        main.Show();
        MenuStrip menu = (MenuStrip)Reflect.Field(main, "menuStripMain");
        // Menu captions keep their & access-key markers.
        Assert.Equal(new[] { "&File", "&Session", "&Players", "&Map" }, new[] { menu.Items[0].Text, menu.Items[1].Text, menu.Items[2].Text, menu.Items[3].Text });
        Assert.True(((ToolStripMenuItem)menu.Items[0]).DropDownItems.Contains(Item(main, "mnuExit")));
        // The map menu and the Lighting box wait for a map.
        Assert.False(menu.Items[3].Enabled);
        Assert.False(((CheckBox)Reflect.Field(main, "chkLighting")).Enabled);
        ContextMenuStrip lighting = (ContextMenuStrip)Reflect.Field(main, "contextLighting");
        Assert.True(lighting.Items.Contains(Item(main, "mnuPlotWall")));
        Assert.True(lighting.Items.Contains(Item(main, "mnuExitLighting")));
        // chatText is the very same control as txtChatEntry.
        Assert.Same(main.chatText, Reflect.Field(main, "txtChatEntry"));

        // A user close is refused until Exit.
        main.Close();
        Assert.False(main.IsDisposed);
        Item(main, "mnuExit").PerformClick();
        Assert.True(main.IsDisposed);
        // With no ini present, Exit writes these values one key=value per line, with lastCampaign
        // empty because no campaign was loaded.
        Assert.Equal(new[] { "playerName=GM", "hostAddress=127.0.0.1", "hostPort=7777", "lastCampaign=", "chatFontSize=10" }, File.ReadAllLines("GardeRa.ini"));

        // The next start reads it back; missing keys keep their defaults.
        File.WriteAllLines("GardeRa.ini", new[] { "playerName=Anna", "hostPort=9000", "chatFontSize=12" });
        main = new frmMain();
        main.Show();
        Assert.Equal("Anna", main.playerName);
        Assert.Equal(9000, main.hostPort);
        // hostAddress is missing from the file, so it keeps 127.0.0.1.
        Assert.Equal("127.0.0.1", main.hostAddress);
        Assert.Equal(12f, ((RichTextBox)Reflect.Field(main, "richChatOut")).Font.Size);
        Item(main, "mnuExit").PerformClick();
    }

    // Each dialog is closed as shown; the map manager opens its New Map first.
    [Fact]
    public void DialogsAreDisposedWhenDoneAndTheKeptFormsOnExit()
    {
        Directory.CreateDirectory("campaigns/Test/maps");
        // The map has no mapFile line, so it is a blank map and loading it needs no picture.
        File.WriteAllLines("campaigns/Test/mapindex.txt", new[] { "mapName=Blank" });
        frmMain main = new frmMain();
        main.Show();
        main.LoadCampaign("Test");
        main.LoadMap("Blank");
        List<Form> shown = new List<Form>();
        // Records each form and closes it; for the map manager, New Map is clicked first, so the
        // form that opens is recorded too.
        System.Func<Form, bool> close = form =>
        {
            shown.Add(form);
            if (form is frmMapManager)
                ((Button)Reflect.Field(form, "btnNewMap")).PerformClick();
            form.Close();
            return true;
        };
        foreach (string item in new[] { "mnuMapManager", "mnuNewMap", "mnuAdjustGrid", "mnuPlaceIcon", "mnuIconSay", "mnuPlaceEffect", "addLightToolStripMenuItem" })
            Dialogs.Run(() => Item(main, item).PerformClick(), close);
        Dialogs.Run(() => Reflect.Call(main, "picGridSettings_Click", main, System.EventArgs.Empty), close);
        Item(main, "mnuSound").PerformClick();
        Dialogs.Run(() => ((Button)Reflect.Field(main.soundDlg, "btnAddSound")).PerformClick(), close);
        // Nine triggers plus the New Map opened from the map manager make ten forms.
        Assert.Equal(10, shown.Count);
        foreach (Form form in shown)
            Assert.True(form.IsDisposed, form.GetType().Name);

        // These dialogs stay alive between uses and are disposed only on exit.
        Form[] kept = { main.settingsDlg, main.soundDlg, main.combatDlg, main.editMacroDlg, main.infoBoxDlg };
        Item(main, "mnuExit").PerformClick();
        foreach (Form form in kept)
            Assert.True(form.IsDisposed, form.GetType().Name);
    }
}
