/*
 * Exercises the turn order held by CCombatInfo and worked on through CMapInfo. The tests cover
 * advancing turns, removing combatants, triggered actions, ending a delay, reading a list of ids,
 * and adding a combatant into a tie. The Combat helper puts combatants into the list in the order
 * given, without sorting, so each test sets up the order it needs. Inits reads the initiatives
 * back in list order, and turn messages are read from a RichTextBox.
 */
using System.Collections;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class CMapInfoCombatTests
{
    static CMapIcon Icon(CMapInfo p_map, int p_id, int p_init)
    {
        CMapIcon icon = new CMapIcon();
        icon.id = p_id;
        icon.initRolled = p_init;
        // Every icon starts as eNormal, so only the ones a test sets to eOut are skipped.
        icon.combatStatus = defCombatStatus.eNormal;
        p_map.icons.Add(icon);
        return icon;
    }

    // The combatants in the given order, with the given initiatives, in combat.
    static CMapInfo Combat(params int[] p_inits)
    {
        CMapInfo map = new CMapInfo();
        map.StartCombat();
        for (int i = 0; i < p_inits.Length; i++)
        {
            CCombatant combatant = new CCombatant();
            combatant.mapIconRef = Icon(map, i + 1, p_inits[i]);
            // Added straight to the list rather than through AddCombatant, so no reordering or tie
            // handling happens.
            map.combat.combatants.Add(combatant);
        }
        return map;
    }

    static int[] Inits(CMapInfo p_map)
    {
        ArrayList inits = new ArrayList();
        foreach (CCombatant combatant in p_map.combat.combatants)
            inits.Add(combatant.mapIconRef.initRolled);
        return (int[])inits.ToArray(typeof(int));
    }

    [Fact]
    public void AdvanceTurnSkipsTheDeadAndEndsRoundsWithTimers()
    {
        CMapInfo map = Combat(18, 12, 5);
        ((CCombatant)map.combat.combatants[1]).mapIconRef.combatStatus = defCombatStatus.eOut;
        // Bless, at initiative 15 and lasting 2 rounds, sits between icon 1 at 18 and icon 3 at 5.
        map.combat.AddSpellEffect("Bless", 15, 2);
        RichTextBox chat = new RichTextBox();

        // The first advance begins round 1 with no one up yet, at index -1.
        Assert.True(map.AdvanceTurn(chat, ""));
        Assert.Equal(1u, map.combat.round);
        Assert.Equal(-1, map.combat.currentCombatantIndex);
        map.AdvanceTurn(chat, "");
        Assert.Equal(1, map.combat.currentCombatantIconID);
        // Icon 2 is out, so the turn goes from icon 1 to icon 3 and passes 15, where Bless
        // reports.
        map.AdvanceTurn(chat, "");
        Assert.Equal(3, map.combat.currentCombatantIconID);
        Assert.Equal("* Timer 'Bless' 2 rounds left\n", chat.Text);
        // After the last combatant the round ends, and round 2 starts with no current icon id.
        map.AdvanceTurn(chat, "");
        Assert.Equal(2u, map.combat.round);
        Assert.Equal(0, map.combat.currentCombatantIconID);
        // Each round takes three advances here: the start, icon 1 and icon 3. Bless counts 2, then
        // 1, then expired, and one advance later it is gone from the list.
        for (int i = 0; i < 3; i++)
            map.AdvanceTurn(chat, "");
        Assert.EndsWith("Timer 'Bless' 1 round left\n", chat.Text);
        for (int i = 0; i < 3; i++)
            map.AdvanceTurn(chat, "");
        Assert.EndsWith("Timer 'Bless' just expired\n", chat.Text);
        map.AdvanceTurn(chat, "");
        Assert.Empty(map.combat.spellEffects);

        foreach (CCombatant combatant in map.combat.combatants)
            combatant.mapIconRef.combatStatus = defCombatStatus.eOut;
        // With everyone out, there is no one to take a turn.
        Assert.False(map.AdvanceTurn(chat, ""));
    }

    [Fact]
    public void RemovingTheCurrentCombatantAdvancesTheTurn()
    {
        CMapInfo map = Combat(18, 12, 5);
        RichTextBox chat = new RichTextBox();
        map.AdvanceTurn(chat, "");
        map.AdvanceTurn(chat, "");
        // After two advances icon 1 is up, at index 0.
        CMapIcon current = map.combat.GetCurrentCombatantIcon();

        Assert.True(map.RemoveCombatant(current, chat, ""));
        // Removing the one who is up posts this line and passes the turn to icon 2, which is now
        // at index 0.
        Assert.Equal("* Turn automatically advanced by removing icon...\n", chat.Text);
        Assert.Equal(0, map.combat.currentCombatantIndex);
        Assert.Equal(2, map.combat.currentCombatantIconID);
        // Removing someone above the current one keeps it current.
        map.AdvanceTurn(chat, "");
        // Icon 3 is up at index 1, so removing icon 2 above it shifts icon 3 to index 0 and
        // returns false.
        Assert.False(map.RemoveCombatant(map.FindIcon(2), chat, ""));
        Assert.Equal(0, map.combat.currentCombatantIndex);
        Assert.Equal(3, map.combat.GetCurrentCombatantIcon().id);
    }

    [Fact]
    public void TriggeredActionGoesNowAndLowersTheRest()
    {
        CMapInfo map = Combat(15, 15, 14, 10, 9);
        map.combat.round = 1;
        map.combat.currentCombatantIndex = 0;
        map.combat.AddSpellEffect("Haste", 14, 3);

        // Icon 5, at 9, triggers while icon 1 is up and becomes the current one. The initiatives
        // become 15, 14, 14, 13, 10, and Haste moves down with them from 14 to 13.
        Assert.True(map.SetIconTriggeredAction(map.FindIcon(5)));
        Assert.Equal(new[] { 15, 14, 14, 13, 10 }, Inits(map));
        Assert.Equal(5, map.combat.currentCombatantIconID);
        Assert.Equal(13, ((CSpellEffect)map.combat.spellEffects[0]).initValue);
        // The one that is up can't trigger.
        Assert.False(map.SetIconTriggeredAction(map.FindIcon(5)));
    }

    [Fact]
    public void EndDelayPutsTheIconRightAfterTheCurrentOne()
    {
        CMapInfo map = Combat(12, 11, 10, 5);
        map.combat.round = 1;
        map.combat.currentCombatantIndex = 0;

        // Icon 4, at 5, ends its delay after icon 1 at 12. It takes 11, right below, and icons 2
        // and 3 move down one, from 11 and 10 to 10 and 9.
        Assert.True(map.SetIconEndDelay(map.FindIcon(4)));
        Assert.Equal(new[] { 12, 11, 10, 9 }, Inits(map));
        Assert.Equal(4, ((CCombatant)map.combat.combatants[1]).mapIconRef.id);
        // With no one up (index -1), there is no turn to follow, so ending a delay fails.
        map.combat.currentCombatantIndex = -1;
        Assert.False(map.SetIconEndDelay(map.FindIcon(2)));
    }

    [Fact]
    public void ProcessCombatantListKeepsOrderAndDropsUnknownIds()
    {
        CMapInfo map = Combat(10, 8, 6);
        // Ids 3 and 1 keep that order, the empty entries and the unknown 99 are skipped, and icon
        // 2, which is not named, is dropped.
        map.ProcessCombatantList("3;1;;99;");
        Assert.Equal(2, map.combat.combatants.Count);
        Assert.Equal(3, ((CCombatant)map.combat.combatants[0]).mapIconRef.id);
        Assert.Equal(1, ((CCombatant)map.combat.combatants[1]).mapIconRef.id);
    }
}

public class CCombatInfoTests
{
    [Fact]
    public void AddCombatantCascadesTiesAndTheirTimers()
    {
        CCombatInfo combat = new CCombatInfo();
        // Added in falling order of initiative: 12, 10, 9, 5.
        foreach (int init in new[] { 12, 10, 9, 5 })
        {
            CMapIcon icon = new CMapIcon();
            icon.initRolled = init;
            combat.AddCombatant(icon, true);
        }
        // Index 2 is the combatant at 9.
        combat.currentCombatantIndex = 2;
        combat.AddSpellEffect("at 10", 10, 1);
        combat.AddSpellEffect("at 9", 9, 1);
        combat.AddSpellEffect("at 5", 5, 1);

        CMapIcon newcomer = new CMapIcon();
        newcomer.initRolled = 10;
        // The newcomer at 10 goes ahead of the existing 10, which moves down to 9. That pushes the
        // old 9 down to 8, and 5 is untouched.
        combat.AddCombatant(newcomer, true, "new");

        ArrayList inits = new ArrayList();
        foreach (CCombatant combatant in combat.combatants)
            inits.Add(combatant.mapIconRef.initRolled);
        Assert.Equal(new object[] { 12, 10, 9, 8, 5 }, inits.ToArray());
        Assert.Same(newcomer, ((CCombatant)combat.combatants[1]).mapIconRef);
        Assert.Equal(defCombatStatus.eNormal, newcomer.combatStatus);
        // The current combatant, now at 8, moved from index 2 to 3.
        Assert.Equal(3, combat.currentCombatantIndex);
        // Timers move with the initiative they sit at: 10 goes to 9 and 9 goes to 8, while the one
        // at 5 stays.
        Assert.Equal(9, ((CSpellEffect)combat.spellEffects[0]).initValue);
        Assert.Equal(8, ((CSpellEffect)combat.spellEffects[1]).initValue);
        Assert.Equal(5, ((CSpellEffect)combat.spellEffects[2]).initValue);
    }
}
