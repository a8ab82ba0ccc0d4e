/*
 * Tracks one combat encounter: a list of combatants kept in descending initiative order, the index
 * of the combatant who is up, and spell effects tied to initiative values. AddCombatant inserts a
 * new icon by its rolled initiative. On a tie, existing combatants are pushed down one point, and
 * the spell effects on those initiatives move with them through a flag pass followed by a
 * decrement pass. SendCombatantList sends the ordered icon ids as text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

public unsafe partial class CCombatInfo
{
	public int currentCombatantIndex;
	public bool inCombat;
	public System.Collections.ArrayList combatants;
	public int currentCombatantIconID;
	public System.Collections.ArrayList spellEffects;
	public uint round;

	public CCombatInfo()
	{
		this.combatants = new System.Collections.ArrayList();
		this.spellEffects = new System.Collections.ArrayList();
		// No one is up before combat starts, as in StartCombat.
		this.currentCombatantIndex = -1;
	}

	public CMapIcon GetCurrentCombatantIcon()
	{
		CMapIcon icon;
		// A value of -1 means nobody is up yet, so the method returns null then as well as outside
		// combat.
		if ((this.inCombat) && (this.currentCombatantIndex != -1))
		{
			icon = ((CCombatant)this.combatants[this.currentCombatantIndex]).mapIconRef;
		}
		else
		{
			icon = null;
		}
		return icon;
	}

	public void SendCombatantList()
	{
		this.SendCombatantList(null);
	}

	/// <summary>
	/// Sends the combatants' icon ids as "id;id;...", the list CMapInfo.ProcessCombatantList reads.
	/// </summary>
	public void SendCombatantList(CClientInfo* p_client)
	{
		string list = "";
		foreach (CCombatant combatant in this.combatants)
		{
			// Each id is followed by a semicolon. With no combatants, an empty string is sent.
			list += combatant.mapIconRef.id + ";";
		}
		Module1.SendText(p_client, defMsgActions.eCombatantList, 0, list);
	}

	public void AddCombatant(CMapIcon p_icon, bool p_resetStatus, string p_notes)
	{
		CCombatant combatant = null;
		if (p_icon != null)
		{
			combatant = new CCombatant();
			combatant.mapIconRef = p_icon;
			combatant.notes = p_notes;
			if (p_resetStatus)
			{
				p_icon.combatStatus = defCombatStatus.eNormal;
			}
			// The list must already be in descending initRolled order. The new entry goes before
			// the first lower value, or at the end if there is none.
			for (int index = 0; index < this.combatants.Count; index++)
			{
				if (p_icon.initRolled == ((CCombatant)this.combatants[index]).mapIconRef.initRolled)
				{
					for (int shiftIndex = index; shiftIndex < this.combatants.Count; shiftIndex++)
					{
						CMapIcon shiftedIcon = ((CCombatant)this.combatants[shiftIndex]).mapIconRef;
						// Effects are only flagged here and decremented once after the loop.
						// Otherwise an effect moved from 14 to 13 could match the next shifted 13
						// and drop again.
						this.FlagSpellsToDecrement(shiftedIcon.initRolled);
						shiftedIcon.initRolled--;
						if ((shiftIndex < (this.combatants.Count - 1)) && (shiftedIcon.initRolled > ((CCombatant)this.combatants[shiftIndex + 1]).mapIconRef.initRolled))
						{
							break;
						}
					}
					this.DecrementFlaggedSpells();
				}
				if (p_icon.initRolled > ((CCombatant)this.combatants[index]).mapIconRef.initRolled)
				{
					this.combatants.Insert(index, combatant);
					// This keeps currentCombatantIndex on the same combatant when the insertion
					// lands at or before it.
					if (index <= this.currentCombatantIndex)
					{
						this.currentCombatantIndex++;
					}
					return;
				}
			}
			this.combatants.Add(combatant);
		}
	}

	public void AddCombatant(CMapIcon p_icon, bool p_resetStatus)
	{
		this.AddCombatant(p_icon, p_resetStatus, "");
	}

	/// <summary>
	/// Marks every effect whose initValue equals p_init. The flags stay set until
	/// DecrementFlaggedSpells clears them.
	/// </summary>
	public void FlagSpellsToDecrement(int p_init)
	{
		IEnumerator enumerator = null;
		CSpellEffect effect = null;
		enumerator = this.spellEffects.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				effect = (CSpellEffect)enumerator.Current;
				if (effect.initValue == p_init)
				{
					effect.flagDecrement = true;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	public void DecrementFlaggedSpells()
	{
		CSpellEffect effect = null;
		IEnumerator enumerator = null;
		enumerator = this.spellEffects.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				effect = (CSpellEffect)enumerator.Current;
				if (effect.flagDecrement)
				{
					effect.initValue--;
					effect.flagDecrement = false;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	/// <summary>
	/// The effect's initValue ties it to an initiative slot, so later tie shifts in AddCombatant
	/// move it too.
	/// </summary>
	public void AddSpellEffect(string p_spellName, int p_initValue, int p_roundsQty)
	{
		CSpellEffect effect = null;
		effect = new CSpellEffect();
		effect.spell = p_spellName;
		effect.initValue = p_initValue;
		effect.roundsLeft = p_roundsQty;
		this.spellEffects.Add(effect);
	}
}
