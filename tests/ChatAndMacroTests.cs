/*
 * Tests the chat line and the macro tabs of the main window. The chat test sends real key presses
 * to the X server through libX11 and libXtst. It therefore needs an X display with the window
 * active and focused, and it waits on Messages.Until for each result, since the keys arrive as
 * window messages. The other tests set fields of the character objects directly, or answer the
 * macro editor and the input boxes through the Click helper. They then read the macro buttons
 * inside grpMacro and the richChatOut box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class ChatAndMacroTests : MainWindow
{
    /// <summary>
    /// XOpenDisplay with a null name opens the display named by the DISPLAY environment variable.
    /// </summary>
    [DllImport("libX11")]
    static extern IntPtr XOpenDisplay(IntPtr p_name);

    [DllImport("libX11")]
    static extern int XCloseDisplay(IntPtr p_display);

    /// <summary>
    /// Keysyms are X unsigned longs, hence IntPtr. The keycode returned is what XTestFakeKeyEvent
    /// takes.
    /// </summary>
    [DllImport("libX11")]
    static extern byte XKeysymToKeycode(IntPtr p_display, IntPtr p_keysym);

    /// <summary>
    /// A delay of zero milliseconds sends each event without waiting.
    /// </summary>
    [DllImport("libXtst.so.6")]
    static extern int XTestFakeKeyEvent(IntPtr p_display, uint p_keycode, bool p_press, IntPtr p_delay);

    /// <summary>
    /// The X keysyms for Return, left Control and the Up and Down arrows.
    /// </summary>
    const int Return = 0xff0d, ControlL = 0xffe3, Up = 0xff52, Down = 0xff54;

    // Presses the keys (X keysyms) in order and lets them go in reverse, as a user's chord.
    static void Press(params int[] p_keysyms)
    {
        // One display connection is opened per chord and closed at the end. Press(c) passes a
        // letter's character code, which for ASCII letters is also its keysym.
        IntPtr display = XOpenDisplay(IntPtr.Zero);
        foreach (int keysym in p_keysyms)
            XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)keysym), true, IntPtr.Zero);
        // Keys are released in reverse, so for (ControlL, Up) Control is still held while Up goes
        // down and comes up.
        for (int i = p_keysyms.Length - 1; i >= 0; i--)
            XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)p_keysyms[i]), false, IntPtr.Zero);
        XCloseDisplay(display);
    }

    RichTextBox ChatBox
    {
        get { return Get<RichTextBox>("richChatOut"); }
    }

    Control.ControlCollection MacroButtons
    {
        get { return Get<PictureBox>("grpMacro").Controls; }
    }

    [Fact]
    public void ATypedLineIsPostedPlainAndCtrlUpBringsItBack()
    {
        // Real key events go to the focused window, so the window is activated and the test waits
        // until the chat line has focus.
        main.Activate();
        main.chatText.Focus();
        Messages.Until(() => main.chatText.Focused);
        main.chatText.Text = "[b]hello there";
        Press(Return);
        // Return posts the line and empties the box.
        Messages.Until(() => main.chatText.Text == "");
        // An empty line posts nothing; a line being typed comes back after Ctrl+Up.
        Press(Return);
        // Typed key by key, so "draft" is unsent text that the history has to keep.
        foreach (char c in "draft")
            Press(c);
        Messages.Until(() => main.chatText.Text == "draft");
        // Ctrl+Up replaces the draft with the last posted line, and Ctrl+Down goes back to the
        // draft.
        Press(ControlL, Up);
        Messages.Until(() => main.chatText.Text != "draft");
        Assert.Equal("[b]hello there", main.chatText.Text);
        Press(ControlL, Down);
        Messages.Until(() => main.chatText.Text != "[b]hello there");
        Assert.Equal("draft", main.chatText.Text);
        // Only one line was posted, so the empty Return added nothing; the line is prefixed with
        // "GM: ".
        Assert.Equal("GM: [b]hello there\n", ChatBox.Text);
        ChatBox.Select(0, 2);
        // The [b] stays as text and the first characters are not bold, so a typed line is not
        // formatted.
        Assert.False(ChatBox.SelectionFont.Bold);
    }

    [Fact]
    public void TheFontSizeItemSetsTheChannelsFontAndTheINIKeepsIt()
    {
        // The INI in the working directory is written before the window is made, so the new window
        // reads size 8 when it is shown.
        File.WriteAllLines("GardeRa.ini", new[] { "chatFontSize=8" });
        frmMain second = new frmMain();
        second.Show();
        Assert.True(((ToolStripMenuItem)Reflect.Field(second, "mnuChatFontSize8pt")).Checked);
        Assert.False(((ToolStripMenuItem)Reflect.Field(second, "mnuChatFontSize10pt")).Checked);

        ((ToolStripMenuItem)Reflect.Field(second, "mnuChatFontSize12pt")).PerformClick();
        Assert.Equal(12f, ((CChatChannel)second.chatChannels[0]).chatOut.Font.Size);
        Assert.True(((ToolStripMenuItem)Reflect.Field(second, "mnuChatFontSize12pt")).Checked);
        Assert.False(((ToolStripMenuItem)Reflect.Field(second, "mnuChatFontSize8pt")).Checked);
        ((ToolStripMenuItem)Reflect.Field(second, "mnuExit")).PerformClick();
        Assert.Contains("chatFontSize=12", File.ReadAllLines("GardeRa.ini"));
    }

    /// <summary>
    /// The name and operations are set together through Set. A macro with an empty folder is shown
    /// under the Main tab.
    /// </summary>
    static CMacro Macro(string p_name, string p_operations, string p_folder)
    {
        CMacro macro = new CMacro();
        macro.Set(p_name, p_operations);
        macro.folder = p_folder;
        return macro;
    }

    [Fact]
    public void ASavedTabLoadsWithTheSameMacrosAndVariables()
    {
        Click("mnuNewTab", Dialogs.Input("Anna"));
        CCharacter anna = main.currentCharacter;
        anna.variables.Add(new CParameterValue("str", "16"));
        anna.variables.Add(new CParameterValue("dex", "12"));
        anna.macros.Add(Macro("Hello", "Hi all", ""));
        CMacro hit = Macro("Hit", "I swing" + Environment.NewLine + "/roll d20+5", "Attacks");
        hit.bold = true;
        hit.showTitle = true;
        hit.noColor = false;
        hit.color = Color.FromArgb(255, 128, 128);
        anna.macros.Add(hit);
        // The tab is saved to this file and loaded back from the same file, with both file dialogs
        // answered with the path.
        string path = Path.Combine(folder, "Anna.txt");
        Click("mnuSaveTab", Dialogs.File(path));
        Dialogs.Run(() => Get<Button>("btnLoadTab").PerformClick(), Dialogs.File(path));

        CCharacter loaded = main.currentCharacter;
        Assert.NotSame(anna, loaded);
        // Loading adds a new character beside Anna rather than replacing her, and selects the new
        // tab.
        Assert.Equal(2, main.characters.Count);
        Assert.Equal("Anna", Get<TabControl>("tabMacro").SelectedTab.Text);
        Assert.Equal(new[] { "str=16", "dex=12" }, Array.ConvertAll(loaded.variables.ToArray(), v => ((CParameterValue)v).variable + "=" + ((CParameterValue)v).value));
        Assert.Equal(2, loaded.macros.Count);
        for (int i = 0; i < 2; i++)
        {
            CMacro a = (CMacro)anna.macros[i], b = (CMacro)loaded.macros[i];
            // Every saved macro field comes back the same, with the colour compared as an ARGB
            // number.
            Assert.Equal(new object[] { a.name, a.operations, a.folder, a.bold, a.italic, a.showTitle, a.noColor, a.color.ToArgb() },
                new object[] { b.name, b.operations, b.folder, b.bold, b.italic, b.showTitle, b.noColor, b.color.ToArgb() });
        }
        TabControl folders = Get<TabControl>("tabMacroSubTabs");
        // Macros with no folder sit under Main, and the Attacks folder gets its own tab after it.
        Assert.Equal(new[] { "Main", "Attacks" }, new[] { folders.TabPages[0].Text, folders.TabPages[1].Text });
    }

    [Fact]
    public void ANewMacroIsAButtonWhoseClickPostsItsOperations()
    {
        Dialogs.Run(() => Get<Button>("btnNewTab").PerformClick(), Dialogs.Input("Anna"));
        Click("mnuNewMacro", form =>
        {
            frmEditMacro edit = (frmEditMacro)form;
            edit.txtName.Text = "Hit";
            // The blank line between the two operations is not posted, as the chat check below
            // shows.
            edit.txtOperationsAdv.Text = "I swing" + Environment.NewLine + Environment.NewLine + "/roll d20";
            edit.cmbFolder.Text = "Attacks";
            edit.chkBold.Checked = true;
            edit.chkShowTitle.Checked = true;
            edit.picColor.BackColor = Color.Red;
            ((Button)Reflect.Field(edit, "btnOK")).PerformClick();
            return true;
        });
        // The new macro's folder tab is selected, and its button is the only one on it.
        Assert.Equal("Attacks", Get<TabControl>("tabMacroSubTabs").SelectedTab.Text);
        Button button = (Button)Assert.Single(MacroButtons);
        Assert.Equal("Hit", button.Text);
        Assert.True(button.Font.Bold);
        Assert.Equal(Color.Red.ToArgb(), button.BackColor.ToArgb());
        // The tooltip is the first line of the operations followed by "...".
        Assert.Equal("I swing...", Get<ToolTip>("toolTipMain").GetToolTip(button));

        button.PerformClick();
        // With Show Title on, the macro's name is posted first and then each non-empty line, all
        // as GM.
        Assert.Equal("GM: Hit\nGM: I swing\nGM: /roll d20\n", ChatBox.Text);
        ChatBox.Select(0, 2);
        // Bold on the macro makes the posted text bold.
        Assert.True(ChatBox.SelectionFont.Bold);

        // Edit takes the pressed button's macro; picColor1's colour is no colour.
        Reflect.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
        Click("mnuEditMacro", form =>
        {
            frmEditMacro edit = (frmEditMacro)form;
            Assert.Equal("Hit", edit.txtName.Text);
            edit.picColor.BackColor = edit.picColor1.BackColor;
            ((Button)Reflect.Field(edit, "btnOK")).PerformClick();
            return true;
        });
        // Choosing picColor1's colour sets noColor, and the button loses its red.
        Assert.True(((CMacro)main.currentCharacter.macros[0]).noColor);
        Assert.NotEqual(Color.Red.ToArgb(), ((Button)MacroButtons[0]).BackColor.ToArgb());
        Reflect.Call(MacroButtons[0], "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
        Item("mnuInsertMacro").PerformClick();
        // Insert Macro puts the macro's operations into the chat line.
        Assert.Equal(((CMacro)main.currentCharacter.macros[0]).operations, main.chatText.Text);
    }

    [Fact]
    public void TheScrollBarShowsEightRowsOfTheFolders60FirstMacros()
    {
        Click("mnuNewTab", Dialogs.Input("Anna"));
        // 65 macros are placed in the Main folder, five more than the 60 the bar covers.
        for (int i = 0; i < 65; i++)
            main.currentCharacter.macros.Add(Macro("m" + i, "x", ""));
        VScrollBar bar = Get<VScrollBar>("vScrollMacro");
        // The last row a user can scroll to.
        bar.Value = bar.Maximum - bar.LargeChange + 1;
        // Forty buttons over eight rows makes five per row. Twelve rows hold the first 60 macros,
        // so the top row can go to 12 - 8 = 4.
        Assert.Equal(4, bar.Value);
        Assert.Equal(40, MacroButtons.Count);
        // Row 4 starts at macro 4 * 5 = 20, and the 40 buttons end at m59, so m60 to m64 have no
        // button.
        Assert.Equal("m20", MacroButtons[0].Text);
        Assert.Equal("m59", MacroButtons[39].Text);
    }

    [Fact]
    public void EachTabSetKeepsItsOwnTabs()
    {
        Click("mnuNewTab", Dialogs.Input("Anna"));
        CCharacter anna = main.currentCharacter;
        // Switching to the monster set leaves no current character, and grpMacro takes the
        // empty-area menu.
        Item("mnuMonsters").PerformClick();
        Assert.Null(main.currentCharacter);
        Assert.Same(Get<ContextMenuStrip>("contextEmptyMacro"), Get<PictureBox>("grpMacro").ContextMenuStrip);
        // New Tab now adds to the monsters list, whose tab control is shown in place of the
        // characters' one.
        Click("mnuNewTab", Dialogs.Input("Orc"));
        Assert.Equal(new object[] { "Orc" }, Array.ConvertAll(main.monsters.ToArray(), c => (object)((CCharacter)c).name));
        Assert.True(Get<TabControl>("tabMonsterMacro").Visible);
        Assert.False(Get<TabControl>("tabMacro").Visible);

        // Switching back makes Anna current again; Orc was never added to the characters.
        Item("mnuSwitchCharMacro").PerformClick();
        Assert.Same(anna, main.currentCharacter);
        Assert.True(Item("mnuCharacters").Checked);
        Assert.False(Item("mnuSwitchMonsterMacro").Checked);
        Assert.Single(main.characters);
    }

    [Fact]
    public void ATabIsRenamedAndRemovedAndAMacroDeleted()
    {
        Click("mnuNewTab", Dialogs.Input("Anna"));
        CCharacter anna = main.currentCharacter;
        Click("mnuNewTab", Dialogs.Input("Bob"));
        CCharacter bob = main.currentCharacter;
        TabControl tabs = Get<TabControl>("tabMacro");
        // An empty name leaves the tab as it was.
        Click("mnuRenameTab", Dialogs.Input(""));
        Assert.Equal("Bob", tabs.SelectedTab.Text);
        LoadBlankMap();
        // A map icon that refers to Bob's tab as a character tab; renaming the tab renames it here
        // too.
        CMapIcon icon = new CMapIcon { id = 1, name = "Orc", tabName = "Bob", tabTypeCharacter = true };
        main.mapInfo.icons.Add(icon);
        Click("mnuRenameTab", Dialogs.Input("Robert"));
        Assert.Equal(("Robert", "Robert", "Robert"), (tabs.SelectedTab.Text, bob.name, icon.tabName));

        bob.macros.Add(Macro("Hit", "x", ""));
        bob.macros.Add(Macro("Run", "y", ""));
        Item("mnuSwitchCharMacro").PerformClick();
        // The first button is Hit, and a right press on it picks Hit for Delete Macro, which is
        // answered Yes.
        Reflect.Call(MacroButtons[0], "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
        Click("mnuDeleteMacro", Dialogs.Answer(DialogResult.Yes));
        Assert.Equal("Run", ((CMacro)Assert.Single(bob.macros)).name);
        Assert.Equal("Run", ((Button)Assert.Single(MacroButtons)).Text);

        // Removing the selected tab after a Yes leaves Anna as the only character and makes her
        // current.
        Click("mnuRemoveTab", Dialogs.Answer(DialogResult.Yes));
        Assert.Equal("Anna", ((TabPage)Assert.Single(tabs.TabPages)).Text);
        Assert.Same(anna, Assert.Single(main.characters));
        Assert.Same(anna, main.currentCharacter);
    }
}
