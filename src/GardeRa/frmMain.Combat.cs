using System;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Makes the combatant with this icon the current one, without timers or a new round.
		/// </summary>
		public void SetCurrentCombatant(int p_iconID)
		{
			for (int index = 0; index < mapInfo.combat.combatants.Count; index++)
			{
				if (((CCombatant)mapInfo.combat.combatants[index]).mapIconRef.id == p_iconID)
				{
					mapInfo.combat.currentCombatantIndex = index;
					mapInfo.combat.currentCombatantIconID = p_iconID;
					break;
				}
			}
			combatDlg.PopulateCombatantsList();
			combatDlg.PopulateSpellEffectsList();
			TriggerMapRedraw(true);
			SendCurrentCombatantIconID(false, true);
		}

		/// <summary>
		/// Sends the current combatant's icon id and the round to every client.
		/// </summary>
		public unsafe void SendCurrentCombatantIconID(bool p_startTimer, bool p_unused)
		{
			Structs.strMsgCurrentCombatant packet = new Structs.strMsgCurrentCombatant();
			packet.length = sizeof(Structs.strMsgCurrentCombatant);
			packet.msgType = defMsgActions.eCurrentCombatant;
			packet.iconID = mapInfo.combat.currentCombatantIconID;
			packet.round = (int)mapInfo.combat.round;
			Module1.Send(null, &packet, packet.length);
		}
	}
}
