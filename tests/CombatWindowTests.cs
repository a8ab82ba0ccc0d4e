/*
 * Drives combat through the main window's map menu and the combat window, then checks the turn
 * order, the marked row, the round label, chat lines, drawn pixels and packets read from a
 * loopback client. The constructor puts three icons in a row on a blank map. Fight must run before
 * any turn is advanced: it starts combat, rolls for all three and then assigns 15, 10 and 5
 * through the combat window's own menu. Every later action goes through OnIcon, which right-clicks
 * an icon's square, closes the menu and clicks the named item, so the steps of each test follow
 * the order a user would take.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GardeRa;
using Xunit;

/// <summary>
/// Combat as the main window and the combat window run it: Ann, Bob and Cat on a blank map, at
/// initiative 15, 10 and 5 once Fight has run.
/// </summary>
public class CombatWindowTests : MainWindow
{
    /// <summary>
    /// Kept so that tests can compare these exact objects with what the combat model and the
    /// combatants return.
    /// </summary>
    readonly CMapIcon ann, bob, cat;
    /// <summary>
    /// The main window's combat dialog; the first test shows that it works on the map's own combat
    /// object.
    /// </summary>
    readonly frmCombat window;

    public CombatWindowTests()
    {
        LoadBlankMap();
        // The icons are 200 picture pixels apart, and a 5-foot square is 50 pixels wide, so a
        // right click inside one square never reaches another.
        ann = AddIcon(1, "Ann", 100);
        bob = AddIcon(2, "Bob", 300);
        cat = AddIcon(3, "Cat", 500);
        window = main.combatDlg;
    }

    public override void Dispose()
    {
        // The window is closed after the base teardown; as the first test shows, closing only
        // hides it.
        base.Dispose();
        window.Close();
    }

    // A 5-foot icon whose square starts at the picture point (p_x, 100).
    CMapIcon AddIcon(int p_id, string p_name, int p_x)
    {
        // Map coordinates are ten times picture points. Cat's p_x of 500 gives x 5000, and OnIcon
        // divides by ten again to find where to click.
        CMapIcon icon = new CMapIcon { id = p_id, name = p_name, x = p_x * 10, y = 1000 };
        main.mapInfo.icons.Add(icon);
        return icon;
    }

    // Right-clicks the icon and clicks the map menu's item, answering what it opens.
    void OnIcon(CMapIcon p_icon, string p_item, Func<Form, bool> p_answer = null)
    {
        // Adding 25 to the square's corner lands in the middle of its 50 pixels; for Ann that is
        // the picture point (125, 125).
        Mouse("Down", MouseButtons.Right, p_icon.x / 10 + 25, p_icon.y / 10 + 25);
        // Closing the strip without choosing anything leaves its items set up for the icon under
        // the cursor, so Click can invoke one directly.
        Get<ContextMenuStrip>("contextMap").Close();
        // With no answer given, any form the item opens goes to a callback that returns false.
        Click(p_item, p_answer ?? (form => false));
    }

    /// <summary>
    /// Accepts a confirmation; the set-current, move-back and reset items each ask before they move
    /// the marker.
    /// </summary>
    static bool Yes(Form p_form)
    {
        p_form.DialogResult = DialogResult.Yes;
        return true;
    }

    /// <summary>
    /// Every press goes through Ann's menu, whoever is up.
    /// </summary>
    void Advance(int p_times)
    {
        for (int i = 0; i < p_times; i++)
            OnIcon(ann, "mnuAdvanceTurn");
    }

    /// <summary>
    /// Its rows follow main.mapInfo.combat.combatants in order, which is why Fight can pick a row
    /// by a combatant's index in the model.
    /// </summary>
    ListView Combatants => (ListView)window.Controls["lstvCombatants"];

    // The row the combat window marks as up, or -1.
    int Marked()
    {
        // The window puts ">" in the first column of the current combatant's row; at the top of a
        // round no row has it.
        foreach (ListViewItem item in Combatants.Items)
            if (item.Text == ">")
                return item.Index;
        return -1;
    }

    string Chat => Get<RichTextBox>("richChatOut").Text;

    // Starts combat, rolls for the three selected icons, opens the combat window and gives them
    // 15, 10 and 5 through its Assign New Initiative.
    void Fight()
    {
        // Starting combat comes first, because Advance Turn outside combat only shows "Not in
        // combat!".
        Get<Button>("btnCombat").PerformClick();
        // With all three selected, a single Roll Initiative on Ann rolls for each of them.
        ann.selected = bob.selected = cat.selected = true;
        OnIcon(ann, "mnuRollInitiative");
        Get<Button>("btnCombatFrm").PerformClick();
        // The values are given highest first, so the final order is Ann Bob Cat. Each is stored
        // times a thousand, so 15 becomes 15000.
        foreach (var (icon, init) in new[] { (ann, "15"), (bob, "10"), (cat, "5") })
        {
            // The row is found through the combatant's index in the model, because the rolled
            // order is not known in advance.
            Combatants.Items[main.mapInfo.combat.combatants.IndexOf(Combatant(icon))].Selected = true;
            // Clicks Assign New Initiative for the selected row while Dialogs.Input types the
            // value into the prompt that opens.
            Dialogs.Run(() => Combatants.ContextMenuStrip.Items["mnuNewInitiative"].PerformClick(), Dialogs.Input(init));
        }
    }

    /// <summary>
    /// Searches by reference and returns null for an icon that is not in combat.
    /// </summary>
    CCombatant Combatant(CMapIcon p_icon)
    {
        foreach (CCombatant combatant in main.mapInfo.combat.combatants)
            if (combatant.mapIconRef == p_icon)
                return combatant;
        return null;
    }

    /// <summary>
    /// Names in turn order, separated by spaces, for example "Ann Bob Cat".
    /// </summary>
    string Order()
    {
        string names = "";
        foreach (CCombatant combatant in main.mapInfo.combat.combatants)
            names += combatant.mapIconRef.name + " ";
        return names.Trim();
    }

    [Fact]
    public void TurnsRunThroughRoundsWithATwoRoundTimer()
    {
        // The window and the map share one combat object, so a change made in either shows in
        // both.
        Assert.Same(main.mapInfo.combat, window.combatInfoRef);
        Fight();
        Assert.Equal("End Combat", Get<Button>("btnCombat").Text);
        Assert.True(window.Visible);
        // Splitting on the roll text gives one more piece than there are rolls, so three rolls
        // leave four pieces.
        Assert.Equal(3, Chat.Split(new[] { "rolls initiative: " }, StringSplitOptions.None).Length - 1);
        Assert.Equal("Ann Bob Cat", Order());
        Assert.Equal(new[] { 15000, 10000, 5000 }, new[] { ann.initRolled, bob.initRolled, cat.initRolled });
        // Those in the turn order keep their place when rolled for again.
        OnIcon(ann, "mnuRollInitiative");
        // Rolling again keeps Ann's 15000 and leaves the order unchanged.
        Assert.Equal(("Ann Bob Cat", 15000), (Order(), ann.initRolled));
        OnIcon(bob, "mnuAddSpell", form =>
        {
            frmSpellEffect dlg = (frmSpellEffect)form;
            dlg.txtName.Text = "Bless";
            dlg.txtRounds.Text = "2";
            dlg.btnAdd.PerformClick();
            return true;
        });
        // The effect takes the initiative of the icon it was added on, which is Bob's 10000.
        Assert.Equal(10000, ((CSpellEffect)main.mapInfo.combat.spellEffects[0]).initValue);

        // Each round takes four presses: one to the top of the round, where no row is marked, and
        // then one per combatant. Presses 1 to 4 are round 1's top, Ann, Bob and Cat.
        Advance(1);
        Assert.Equal("Current Round: 1", window.lblRound.Text);
        Assert.Equal(-1, Marked());
        Advance(1);
        Assert.Equal(0, Marked());
        using (Bitmap bitmap = new Bitmap(800, 600))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                main.DrawMap(g);
            // The orange frame 8 pixels left of Ann's square.
            Assert.Equal(Color.Orange.ToArgb(), bitmap.GetPixel(92, 125).ToArgb());
        }
        // The third press puts Bob up, and no timer line has been posted yet.
        Advance(1);
        Assert.Same(bob, main.mapInfo.combat.GetCurrentCombatantIcon());
        Assert.DoesNotContain("Timer", Chat);
        // Bob's timer is told as his turn ends.
        Advance(1);
        // The press that moves from Bob to Cat reports 2 rounds left.
        Assert.EndsWith("Timer 'Bless' 2 rounds left\n", Chat);
        // Presses 5 to 8 run round 2 and end Bob's turn again, which brings the count down to 1.
        Advance(4);
        Assert.Equal("Current Round: 2", window.lblRound.Text);
        Assert.EndsWith("Timer 'Bless' 1 round left\n", Chat);
        // Presses 9 to 12 run round 3, and the timer expires as Bob's turn ends.
        Advance(4);
        Assert.EndsWith("Timer 'Bless' just expired\n", Chat);
        // Press 13 opens round 4, and the expired effect is gone from both the model and the
        // window's list.
        Advance(1);
        Assert.Equal("Current Round: 4", window.lblRound.Text);
        Assert.Empty(main.mapInfo.combat.spellEffects);
        Assert.Empty(((ListView)window.Controls["lstvSpellEffects"]).Items);

        // Closing only hides the window; its notes are the map's.
        window.Close();
        // The window survives Close, so the same object serves the next combat.
        Assert.False(window.IsDisposed);
        // Text typed into the window goes straight into the map's campaign notes.
        window.txtCampaignNotes.Text = "Goblins at the ford";
        Assert.Equal("Goblins at the ford", main.mapInfo.campaignNotes);
        // Ending combat clears the marker and the current combatant and puts the button text back.
        Get<Button>("btnCombat").PerformClick();
        Assert.Equal(-1, Marked());
        Assert.Null(main.mapInfo.combat.GetCurrentCombatantIcon());
        Assert.Equal("Start Combat", Get<Button>("btnCombat").Text);
    }

    [Fact]
    public void SetCurrentMoveBackAndResetMoveTheMarker()
    {
        Fight();
        // Three presses leave Bob up. Each item below asks first and is answered Yes.
        Advance(3);
        OnIcon(cat, "mnuSetCurrentCombatant", Yes);
        // Cat's row is index 2 in the order Ann Bob Cat.
        Assert.Equal(2, Marked());
        Assert.Same(cat, main.mapInfo.combat.GetCurrentCombatantIcon());
        OnIcon(cat, "mnuMoveBackOne", Yes);
        // Moving back one step from Cat marks Bob's row.
        Assert.Equal(1, Marked());
        OnIcon(cat, "mnuResetBeginningRound", Yes);
        // Reset to the beginning of the round leaves no one up.
        Assert.Equal(-1, Marked());
        Assert.Null(main.mapInfo.combat.GetCurrentCombatantIcon());
    }

    [Fact]
    public void DelayTriggerAndOutReorderAndSkip()
    {
        Fight();
        // Two presses leave Ann up.
        Advance(2);
        // Cat starts delaying and then ends the delay during Ann's turn.
        OnIcon(cat, "mnuCombatModeDelaying");
        OnIcon(cat, "mnuEndDelay2");
        Assert.Equal("Ann Cat Bob", Order());
        // Ending the delay places Cat just after the current combatant, one below Ann's 15000, and
        // sets her status back to normal.
        Assert.Equal((14999, defCombatStatus.eNormal), (cat.initRolled, cat.combatStatus));
        // The next press goes to Cat, who is now second.
        Advance(1);
        Assert.Same(cat, main.mapInfo.combat.GetCurrentCombatantIcon());
        // Bob's triggered action puts him ahead of Cat, who is current: he takes 14999, Cat is
        // pushed down to 14998, and Bob becomes current.
        OnIcon(bob, "mnuTriggeredAction");
        Assert.Equal("Ann Bob Cat", Order());
        Assert.Equal((14999, 14998), (bob.initRolled, cat.initRolled));
        Assert.Same(bob, main.mapInfo.combat.GetCurrentCombatantIcon());
        Assert.Equal(1, Marked());

        // Setting Cat to Out greys her row.
        OnIcon(cat, "mnuCombatModeOut");
        // The status submenu is opened before its check marks are read and closed afterwards.
        Item("mnuCombatStatus").ShowDropDown();
        Assert.True(Item("mnuCombatModeOut").Checked);
        Assert.False(Item("mnuCombatModeNormal").Checked);
        Item("mnuCombatStatus").HideDropDown();
        Assert.Equal(Color.LightGray, Combatants.Items[2].BackColor);
        // Out combatants are skipped, so from Bob the next press passes over Cat to the top of
        // round 2.
        Advance(1);
        Assert.Equal(2u, main.mapInfo.combat.round);
        Assert.Equal(-1, Marked());
    }

    [Fact]
    public unsafe void DamageAndHealingFollowTheHitPoints()
    {
        using (LoopbackClient client = new LoopbackClient(7))
        {
            // Damage adds up: 4 and then 1 make 5.
            OnIcon(bob, "mnuDamageIcon", Dialogs.Input("4"));
            Assert.Equal("Hurt", bob.GetHPStatusString());
            OnIcon(bob, "mnuDamageIcon", Dialogs.Input("1"));
            Assert.Equal("Badly Hurt", bob.GetHPStatusString());
            Assert.Equal(Color.Orange, bob.GetHPStatusColor());
            // The first packet is read and dropped; the second holds the total damage of 5.
            client.Receive();
            fixed (byte* packet = client.Receive())
                Assert.Equal(5, ((Structs.strMsgIconInfo*)packet)->damage);
            // Healing 9 against 5 damage stops at zero and does not wrap the unsigned count.
            OnIcon(bob, "mnuHealIcon", Dialogs.Input("9"));
            Assert.Equal(0u, bob.damage);
            // Input that is not a number is rejected with a message.
            OnIcon(bob, "mnuHealIcon", Dialogs.Input("a few"));
            Assert.Contains("Numbers only!", Dialogs.Messages);
        }
    }

    [Fact]
    public unsafe void TheCombatTimerCountsDownFromTheSetting()
    {
        // The timer length is taken from the settings dialog's text box.
        main.settingsDlg.txtCombatTimerSeconds.Text = "30";
        // Before combat, Advance Turn only shows a message, which CloseMessageBox dismisses.
        OnIcon(ann, "mnuAdvanceTurn", Dialogs.CloseMessageBox);
        Assert.Contains("Not in combat!", Dialogs.Messages);
        Fight();
        Panel panel = Get<Panel>("pnlCombatTimer");
        Label seconds = Get<Label>("lblCombatTimerSeconds");
        using (LoopbackClient client = new LoopbackClient(7))
        {
            // No one is up at the top of a round, so nothing counts down.
            Advance(1);
            Assert.False(panel.Visible);
            fixed (byte* packet = client.Receive())
                Assert.Equal(0, ((Structs.strMsgCurrentCombatant*)packet)->timerSeconds);
            // The second press puts Ann, id 1, up. The panel shows the full 30 seconds, and the
            // packet carries her id and the time.
            Advance(1);
            Assert.True(panel.Visible);
            Assert.Equal("30", seconds.Text);
            fixed (byte* packet = client.Receive())
                Assert.Equal((defMsgActions.eCurrentCombatant, 1, 30), (((Structs.strMsgCurrentCombatant*)packet)->msgType, ((Structs.strMsgCurrentCombatant*)packet)->iconID, ((Structs.strMsgCurrentCombatant*)packet)->timerSeconds));
        }
        // An expiry 12.5 seconds ahead must show as 13; the extra half second keeps the expected
        // value away from a whole-second edge while the call runs.
        main.combatTimerExpire = DateTime.Now.Ticks + 12 * TimeSpan.TicksPerSecond + TimeSpan.TicksPerSecond / 2;
        // The tick handler is private, so it is called through reflection with a null sender.
        Reflect.Call(main, "timerMap_Tick", null, EventArgs.Empty);
        Assert.Equal("13", seconds.Text);
        // An expiry at the current time hides the panel and sets the deadline to long.MaxValue.
        main.combatTimerExpire = DateTime.Now.Ticks;
        Reflect.Call(main, "timerMap_Tick", null, EventArgs.Empty);
        Assert.False(panel.Visible);
        Assert.Equal(long.MaxValue, main.combatTimerExpire);
    }
}
