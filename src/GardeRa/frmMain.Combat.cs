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
		/// Sends the current combatant's icon id and the round to every client, and with
		/// p_startTimer the combat timer's seconds to count down.
		/// </summary>
		public unsafe void SendCurrentCombatantIconID(bool p_startTimer, bool p_unused)
		{
			Structs.strMsgCurrentCombatant packet = new Structs.strMsgCurrentCombatant();
			packet.length = sizeof(Structs.strMsgCurrentCombatant);
			packet.msgType = defMsgActions.eCurrentCombatant;
			packet.iconID = mapInfo.combat.currentCombatantIconID;
			packet.round = (int)mapInfo.combat.round;
			packet.timerSeconds = p_startTimer ? Convert.ToInt32(settingsDlg.txtCombatTimerSeconds.Text) : 0;
			Module1.Send(null, &packet, packet.length);
		}

		/// <summary>
		/// Where initiative rolls come from.
		/// </summary>
		private Random random = new Random();

		/// <summary>
		/// Hands the combat window a newly loaded map: its combat, which starts out of combat, and
		/// its campaign notes.
		/// </summary>
		private void ShowMapCombat()
		{
			combatDlg.combatInfoRef = mapInfo.combat;
			combatDlg.mapInfoRef = mapInfo;
			combatDlg.txtCampaignNotes.Text = mapInfo.campaignNotes;
			btnCombat.Text = "Start Combat";
			StartCombatTimer(false);
			RefreshCombat();
		}

		/// <summary>
		/// Shows the turn order and the round timers in the combat window, and the current
		/// combatant's frame on the map.
		/// </summary>
		private void RefreshCombat()
		{
			combatDlg.PopulateCombatantsList();
			combatDlg.PopulateSpellEffectsList();
			TriggerMapRedraw(true);
		}

		private void btnCombatFrm_Click(object sender, System.EventArgs e)
		{
			if (mapInfo != null)
			{
				combatDlg.Show();
				combatDlg.BringToFront();
			}
		}

		/// <summary>
		/// Starts combat, with no one in the turn order and round 0, or ends it; the button says
		/// which it does next.
		/// </summary>
		private void btnCombat_Click(object sender, System.EventArgs e)
		{
			if (mapInfo == null)
			{
				return;
			}
			if (mapInfo.combat.inCombat)
			{
				mapInfo.EndCombat();
				// No one is up any more, in the combat window or for the players.
				mapInfo.combat.currentCombatantIndex = -1;
				mapInfo.combat.currentCombatantIconID = 0;
				StartCombatTimer(false);
				btnCombat.Text = "Start Combat";
			}
			else
			{
				mapInfo.StartCombat();
				btnCombat.Text = "End Combat";
			}
			RefreshCombat();
			mapInfo.combat.SendCombatantList();
			SendCurrentCombatantIconID(false, true);
		}

		/// <summary>
		/// Rolls a d20 plus the initiative modifier for the clicked icon, or every selected icon,
		/// and sorts each into the turn order; the roll is posted in the chat channel. Icons
		/// already in the turn order keep their place (the combat window assigns new initiative).
		/// </summary>
		private void mnuRollInitiative_Click(object sender, System.EventArgs e)
		{
			if (mapInfo.combat.inCombat == false)
			{
				MessageBox.Show("Not in combat!");
				return;
			}
			foreach (CMapIcon icon in ContextIcons())
			{
				bool inOrder = false;
				foreach (CCombatant combatant in mapInfo.combat.combatants)
				{
					inOrder |= combatant.mapIconRef == icon;
				}
				if (!inOrder)
				{
					int roll = random.Next(1, 21);
					icon.initRolled = (roll + icon.initMod) * 1000;
					mapInfo.combat.AddCombatant(icon, true);
					PostChatLine("[b]" + icon.name + " rolls initiative: " + roll + (icon.initMod < 0 ? " - " : " + ") + Math.Abs(icon.initMod) + " = " + (roll + icon.initMod));
				}
			}
			RefreshCombat();
			mapInfo.combat.SendCombatantList();
		}

		/// <summary>
		/// Moves the turn on; the timers it reaches are told in the main chat box. With a combat
		/// timer set, the new combatant's countdown starts here and goes to the players with it.
		/// </summary>
		private void mnuAdvanceTurn_Click(object sender, System.EventArgs e)
		{
			if (mapInfo.combat.inCombat == false)
			{
				MessageBox.Show("Not in combat!");
				return;
			}
			mapInfo.AdvanceTurn(richChatOut, "");
			RefreshCombat();
			StartCombatTimer(Convert.ToInt32(settingsDlg.txtCombatTimerSeconds.Text) > 0 && mapInfo.combat.GetCurrentCombatantIcon() != null);
			SendCurrentCombatantIconID(combatTimerExpire != long.MaxValue, true);
		}

		/// <summary>
		/// Shows the combat timer at the setting's seconds, or puts it away.
		/// </summary>
		private void StartCombatTimer(bool p_start)
		{
			int seconds = Convert.ToInt32(settingsDlg.txtCombatTimerSeconds.Text);

			combatTimerExpire = p_start ? DateTime.Now.Ticks + seconds * TimeSpan.TicksPerSecond : long.MaxValue;
			lblCombatTimerSeconds.Text = Convert.ToString(seconds);
			pnlCombatTimer.Visible = p_start;
		}

		/// <summary>
		/// Counts the combat timer down in whole seconds at each tick of timerMap; it is put away
		/// when it runs out.
		/// </summary>
		private void TickCombatTimer()
		{
			long left = combatTimerExpire - DateTime.Now.Ticks;

			if (combatTimerExpire != long.MaxValue && left <= 0)
			{
				StartCombatTimer(false);
			}
			else if (combatTimerExpire != long.MaxValue)
			{
				lblCombatTimerSeconds.Text = Convert.ToString((left + TimeSpan.TicksPerSecond - 1) / TimeSpan.TicksPerSecond);
			}
		}

		/// <summary>
		/// The clicked icon, waiting with a readied action, acts now, ahead of the one that is up,
		/// and is no longer readied.
		/// </summary>
		private void mnuTriggeredAction_Click(object sender, System.EventArgs e)
		{
			if (mapInfo.SetIconTriggeredAction(mapInfo.FindIcon(contextIconID)))
			{
				SetCombatStatus(defCombatStatus.eNormal);
				mapInfo.combat.SendCombatantList();
				SendCurrentCombatantIconID(false, true);
			}
		}

		private void mnuTriggeredAction2_Click(object sender, System.EventArgs e)
		{
			mnuTriggeredAction_Click(sender, e);
		}

		/// <summary>
		/// The clicked icon stops delaying and acts right after the one that is up.
		/// </summary>
		private void mnuEndDelay_Click(object sender, System.EventArgs e)
		{
			if (mapInfo.SetIconEndDelay(mapInfo.FindIcon(contextIconID)))
			{
				SetCombatStatus(defCombatStatus.eNormal);
				mapInfo.combat.SendCombatantList();
			}
		}

		private void mnuEndDelay2_Click(object sender, System.EventArgs e)
		{
			mnuEndDelay_Click(sender, e);
		}

		private void mnuAddSpell_Click(object sender, System.EventArgs e)
		{
			combatDlg.AddRoundTimer(mapInfo.FindIcon(contextIconID));
		}

		private void mnuAddSpell2_Click(object sender, System.EventArgs e)
		{
			mnuAddSpell_Click(sender, e);
		}

		/// <summary>
		/// The clicked icon's status is checked in the Combat Status menu.
		/// </summary>
		private void contextCombatMode_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CMapIcon icon = mapInfo.FindIcon(contextIconID);
			defCombatStatus status = icon != null ? icon.combatStatus : defCombatStatus.COMBAT_STATUS_DISABLED;

			mnuCombatModeNormal.Checked = status == defCombatStatus.eNormal;
			mnuCombatModeDelaying.Checked = status == defCombatStatus.eDelaying;
			mnuCombatModeReadied.Checked = status == defCombatStatus.eReadied;
			mnuCombatModeOut.Checked = status == defCombatStatus.eOut;
		}

		/// <summary>
		/// Sets the clicked icon's combat status; AdvanceTurn passes over an icon that is Out.
		/// </summary>
		private unsafe void SetCombatStatus(defCombatStatus p_status)
		{
			CMapIcon icon = mapInfo.FindIcon(contextIconID);

			if (icon != null)
			{
				icon.combatStatus = p_status;
				icon.Send(null);
				RefreshCombat();
			}
		}

		private void mnuCombatModeNormal_Click(object sender, System.EventArgs e)
		{
			SetCombatStatus(defCombatStatus.eNormal);
		}

		private void mnuCombatModeDelaying_Click(object sender, System.EventArgs e)
		{
			SetCombatStatus(defCombatStatus.eDelaying);
		}

		private void mnuCombatModeReadied_Click(object sender, System.EventArgs e)
		{
			SetCombatStatus(defCombatStatus.eReadied);
		}

		private void mnuCombatModeOut_Click(object sender, System.EventArgs e)
		{
			SetCombatStatus(defCombatStatus.eOut);
		}

		private void mnuDamageIcon_Click(object sender, System.EventArgs e)
		{
			ChangeDamage(true);
		}

		private void mnuHealIcon_Click(object sender, System.EventArgs e)
		{
			ChangeDamage(false);
		}

		/// <summary>
		/// Adds an amount asked for to the clicked icon's damage, or heals it, down to no damage;
		/// the hit point ring, status and combat window follow.
		/// </summary>
		private unsafe void ChangeDamage(bool p_damage)
		{
			bool cancelled;
			uint amount;
			CMapIcon icon = mapInfo.FindIcon(contextIconID);

			if (icon == null)
			{
				return;
			}
			string input = InputBox.GetInput((p_damage ? "Damage to " : "Healing for ") + icon.name + ":", p_damage ? "Damage" : "Heal", "", 5, &cancelled);
			if (cancelled)
			{
				return;
			}
			if (!uint.TryParse(input.Trim(), out amount))
			{
				MessageBox.Show("Numbers only!");
				return;
			}
			icon.damage = p_damage ? icon.damage + amount : icon.damage - Math.Min(icon.damage, amount);
			icon.Send(null);
			RefreshCombat();
		}
	}
}
