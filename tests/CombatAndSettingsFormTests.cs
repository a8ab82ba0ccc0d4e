/*
 * Checks the combat window's combatant list. A combat with three icons is set up on a CMapInfo,
 * and the window is given references to it. The tests then select a row and click an item of the
 * list's context menu. Initiatives are held in thousandths, so 5000 is shown as 5 and 20.5 is
 * stored as 20500.
 */
using GardeRa;
using System;
using System.Windows.Forms;
using Xunit;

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
        // All references are set before Show, and the list is filled only after that.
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
        // The item is found by name in the list's context menu and clicked inside Dialogs.Run,
        // with p_answer answering the forms it opens.
        Dialogs.Run(() => list.ContextMenuStrip.Items[p_item].PerformClick(), p_answer);
    }

    static int[] Ids(CMapInfo p_map)
    {
        // Holds the icon ids of the combatants in list order.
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
        // Row 2 is icon 3 at 5000, so its box shows "5", and entering 20.5 stores 20500.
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
        // At 20.5, icon 3 moves to the top, ahead of icons 1 and 2.
        Assert.Equal(new[] { 3, 1, 2 }, Ids(map));
        Assert.Equal(20500, map.FindIcon(3).initRolled);
        // Icon 2 keeps the turn, because its index moved with it from 1 to 2.
        Assert.Equal(2, map.combat.currentCombatantIndex);
        combat.allowClose = true;
        combat.Dispose();
    }
}
