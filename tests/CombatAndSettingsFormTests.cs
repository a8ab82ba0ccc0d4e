using GardeRa;
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

public class frmSettingsTests
{
    [Fact]
    public void CancelRestoresTheValuesSavedOnOpening()
    {
        frmSettings settings = new frmSettings();
        settings.SaveOldValues();
        settings.Show();
        settings.chkSnapIcons.Checked = true;
        settings.chkShowInitOrder.Checked = false;
        settings.txtCombatTimerSeconds.Text = "30";
        ((Button)settings.CancelButton).PerformClick();
        Assert.False(settings.chkSnapIcons.Checked);
        Assert.True(settings.chkShowInitOrder.Checked);
        Assert.Equal("0", settings.txtCombatTimerSeconds.Text);
        settings.Dispose();
    }

    [Fact]
    public unsafe void PacketSentToAClientAppliesToAnotherDialog()
    {
        LoopbackClient client = new LoopbackClient(6);

        // Every box turned from its default; Chebyshev then clears Saga.
        frmSettings gm = new frmSettings();
        foreach (Control control in gm.Controls)
            if (control is CheckBox)
                ((CheckBox)control).Checked = !((CheckBox)control).Checked;
        gm.txtCombatTimerSeconds.Text = "90";
        gm.SendSettingsToClients(client.info);

        byte[] bytes = client.Receive();
        Assert.Equal(sizeof(Structs.strMsgSettings), bytes.Length);
        Assert.Equal((int)defMsgActions.eSettings, BitConverter.ToInt32(bytes, 4));

        frmSettings player = new frmSettings();
        fixed (byte* packet = bytes)
            player.ApplySettings((Structs.strMsgSettings*)packet);
        foreach (Control control in gm.Controls)
            if (control is CheckBox)
                Assert.True(((CheckBox)control).Checked == ((CheckBox)player.Controls[control.Name]).Checked, control.Name);
        Assert.Equal("90", player.txtCombatTimerSeconds.Text);
        gm.Dispose();
        player.Dispose();
        client.Dispose();
    }
}

public class frmCombatTests
{
    // Icons 1, 2, 3 at 18, 12 and 5 in round 1, icon 2 up, shown in the combat window.
    static frmCombat Combat(CMapInfo p_map)
    {
        p_map.StartCombat();
        p_map.combat.round = 1;
        for (int i = 0; i < 3; i++)
        {
            CMapIcon icon = new CMapIcon();
            icon.id = i + 1;
            icon.name = "Icon" + icon.id;
            icon.initRolled = new int[] { 18000, 12000, 5000 }[i];
            p_map.icons.Add(icon);
            p_map.combat.AddCombatant(icon, true);
        }
        p_map.combat.currentCombatantIndex = 1;
        p_map.combat.currentCombatantIconID = 2;
        frmCombat combat = new frmCombat();
        combat.combatInfoRef = p_map.combat;
        combat.mapInfoRef = p_map;
        combat.richOutRef = new RichTextBox();
        combat.picMapRef = new PictureBox();
        combat.Show();
        combat.PopulateCombatantsList();
        return combat;
    }

    // Selects the row and clicks the combatants menu item, answering what it opens.
    static void Click(frmCombat p_combat, int p_row, string p_item, Func<Form, bool> p_answer)
    {
        ListView list = (ListView)p_combat.Controls["lstvCombatants"];
        list.Items[p_row].Selected = true;
        Dialogs.Run(() => list.ContextMenuStrip.Items[p_item].PerformClick(), p_answer);
    }

    static int[] Ids(CMapInfo p_map)
    {
        int[] ids = new int[p_map.combat.combatants.Count];
        for (int i = 0; i < ids.Length; i++)
            ids[i] = ((CCombatant)p_map.combat.combatants[i]).mapIconRef.id;
        return ids;
    }

    [Fact]
    public void NewInitiativeReordersAndTheTurnStaysWithTheIcon()
    {
        CMapInfo map = new CMapInfo();
        frmCombat combat = Combat(map);
        Assert.NotNull(((ListView)combat.Controls["lstvCombatants"]).ContextMenuStrip.Items["mnuRemove"].Image);
        string shown = null;
        Click(combat, 2, "mnuNewInitiative", form =>
        {
            frmInputBox box = form as frmInputBox;
            if (box == null)
                return false;
            shown = box.txtInput.Text;
            box.txtInput.Text = "20.5";
            box.DialogResult = DialogResult.OK;
            return true;
        });
        Assert.Equal("5", shown);
        Assert.Equal(new[] { 3, 1, 2 }, Ids(map));
        Assert.Equal(20500, map.FindIcon(3).initRolled);
        Assert.Equal(2, map.combat.currentCombatantIndex);
        combat.allowClose = true;
        combat.Dispose();
    }

    [Fact]
    public void RemovingTheCurrentCombatantAdvancesTheTurn()
    {
        CMapInfo map = new CMapInfo();
        frmCombat combat = Combat(map);
        Click(combat, 1, "mnuRemove", form =>
        {
            form.DialogResult = DialogResult.Yes;
            return true;
        });
        Assert.Equal(new[] { 1, 3 }, Ids(map));
        Assert.Equal(1, map.combat.currentCombatantIndex);
        Assert.Equal(3, map.combat.currentCombatantIconID);
        Assert.Contains("Turn automatically advanced", combat.richOutRef.Text);
        combat.allowClose = true;
        combat.Dispose();
    }
}
