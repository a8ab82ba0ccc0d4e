using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region Icon dialogs
		/// <summary>
		/// The icons a context item acts on: every selected icon when the clicked one is selected,
		/// else the clicked one alone, and none when the click missed the icons.
		/// </summary>
		private ArrayList ContextIcons()
		{
			ArrayList icons = new ArrayList();
			CMapIcon icon = mapInfo.FindIcon(contextIconID);

			if (icon != null && icon.selected)
			{
				foreach (CMapIcon iconTemp in mapInfo.icons)
				{
					if (iconTemp.selected)
					{
						icons.Add(iconTemp);
					}
				}
			}
			else if (icon != null)
			{
				icons.Add(icon);
			}
			return icons;
		}

		/// <summary>
		/// frmIcon for this campaign, with its portraits and exported icons listed.
		/// </summary>
		private frmIcon NewIconDialog(string p_title)
		{
			frmIcon dlg = new frmIcon();
			dlg.Text = p_title;
			dlg.currentCampaignName = currentCampaign.name;
			dlg.PopulatePortraitNames();
			dlg.PopulateExportedIcons();
			return dlg;
		}

		/// <summary>
		/// frmPortraitPC on a portrait folder's index, as frmIcon's portrait buttons open it.
		/// </summary>
		private void ShowPortraits(string p_title, string p_description, string p_path, string p_indexFile)
		{
			using (frmPortraitPC dlg = new frmPortraitPC())
			{
				dlg.Text = p_title;
				dlg.lblDescription.Text = p_description;
				dlg.SetPath(p_path);
				dlg.SetIndexFile(p_indexFile);
				dlg.appDirectory = Directory.GetCurrentDirectory();
				dlg.PopulatePortraitList();
				dlg.ShowDialog();
			}
		}

		private void mnuNewPortrait_Click(object sender, System.EventArgs e)
		{
			ShowPortraits("Common PC Portraits", "This form allows you to add PC portraits that will be available for all campaigns.", "portraits/", "index.txt");
		}

		private void mnuCommonPortraits_Click(object sender, System.EventArgs e)
		{
			mnuNewPortrait_Click(sender, e);
		}

		private void mnuNewMonster_Click(object sender, System.EventArgs e)
		{
			if (currentCampaign == null)
			{
				MessageBox.Show("You have no campaign loaded!  Location to add monster portraits is undefined!");
				return;
			}
			ShowPortraits("Monster Portraits (Campaign)", "This form allows you to add new monster portraits for only this campaign.  All monster portraits are stored in the campaign's folder.", "campaigns/" + currentCampaign.name + "/monsters", "index.txt");
		}

		private void mnuNewCommonMonster_Click(object sender, System.EventArgs e)
		{
			ShowPortraits("Common Monster Portraits", "This form allows you to add monster portraits that will be available for all campaigns.", "portraits/", "monsterIndex.txt");
		}

		/// <summary>
		/// Shows the icon's values in frmIcon or frmModifyIcons, whose controls have the same names.
		/// PC is set before Feature and Feature before Locked, as their handlers enable each other.
		/// </summary>
		private void FillIconDialog(Form p_dlg, CMapIcon p_icon)
		{
			Control.ControlCollection controls = p_dlg.Controls;

			controls["txtName"].Text = p_icon.name;
			controls["txtAC"].Text = p_icon.AC;
			controls["txtSpeed"].Text = p_icon.speed;
			controls["txtHP"].Text = p_icon.hitPoints.ToString();
			controls["txtDamage"].Text = p_icon.damage.ToString();
			controls["txtNonLethal"].Text = p_icon.nonlethal.ToString();
			controls["txtTempHP"].Text = p_icon.tempHP.ToString();
			controls["txtDeadHP"].Text = p_icon.deadHP.ToString();
			controls["txtInitMod"].Text = p_icon.initMod.ToString();
			controls["txtSpace"].Text = p_icon.sizeFt.ToString();
			controls["txtDarkvisionRange"].Text = p_icon.darkVisionRange.ToString();
			((CheckBox)controls["chkVisible"]).Checked = p_icon.visible;
			((CheckBox)controls["chkPC"]).Checked = p_icon.pc;
			((CheckBox)controls["chkFeature"]).Checked = p_icon.feature;
			((CheckBox)controls["chkLocked"]).Checked = p_icon.locked;
			((CheckBox)controls["chkLowLightVision"]).Checked = p_icon.lowLightVision;
		}

		/// <summary>
		/// Writes the dialog's values into the icon, with p_tickedOnly only the fields whose
		/// frmModifyIcons "chkApply" box is ticked; the size in feet is the Space box.
		/// </summary>
		private void ReadIconDialog(Form p_dlg, string p_portraitPath, CMapIcon p_icon, bool p_tickedOnly)
		{
			Control.ControlCollection controls = p_dlg.Controls;

			if (Apply(p_dlg, p_tickedOnly, "Name")) p_icon.name = controls["txtName"].Text;
			if (Apply(p_dlg, p_tickedOnly, "AC")) p_icon.AC = controls["txtAC"].Text;
			if (Apply(p_dlg, p_tickedOnly, "Speed")) p_icon.speed = controls["txtSpeed"].Text;
			if (Apply(p_dlg, p_tickedOnly, "HP")) p_icon.hitPoints = Convert.ToUInt32(controls["txtHP"].Text);
			if (Apply(p_dlg, p_tickedOnly, "Damage")) p_icon.damage = Convert.ToUInt32(controls["txtDamage"].Text);
			if (Apply(p_dlg, p_tickedOnly, "NL")) p_icon.nonlethal = Convert.ToUInt32(controls["txtNonLethal"].Text);
			if (Apply(p_dlg, p_tickedOnly, "TempHP")) p_icon.tempHP = Convert.ToUInt32(controls["txtTempHP"].Text);
			if (Apply(p_dlg, p_tickedOnly, "DeadHP")) p_icon.deadHP = Convert.ToInt32(controls["txtDeadHP"].Text);
			if (Apply(p_dlg, p_tickedOnly, "Init")) p_icon.initMod = Convert.ToInt32(controls["txtInitMod"].Text);
			if (Apply(p_dlg, p_tickedOnly, "Space")) p_icon.sizeFt = Convert.ToUInt32(controls["txtSpace"].Text);
			if (Apply(p_dlg, p_tickedOnly, "Visible")) p_icon.visible = ((CheckBox)controls["chkVisible"]).Checked;
			if (Apply(p_dlg, p_tickedOnly, "PC")) p_icon.pc = ((CheckBox)controls["chkPC"]).Checked;
			if (Apply(p_dlg, p_tickedOnly, "Feature")) p_icon.feature = ((CheckBox)controls["chkFeature"]).Checked;
			if (Apply(p_dlg, p_tickedOnly, "Locked")) p_icon.locked = ((CheckBox)controls["chkLocked"]).Checked;
			if (Apply(p_dlg, p_tickedOnly, "LowLightVision")) p_icon.lowLightVision = ((CheckBox)controls["chkLowLightVision"]).Checked;
			if (Apply(p_dlg, p_tickedOnly, "DarkvisionRange")) p_icon.darkVisionRange = Convert.ToInt32(controls["txtDarkvisionRange"].Text);
			if (Apply(p_dlg, p_tickedOnly, "Portrait")) p_icon.fileItemRef = RegisterPortrait(p_portraitPath);
		}

		private static bool Apply(Form p_dlg, bool p_tickedOnly, string p_field)
		{
			return !p_tickedOnly || ((CheckBox)p_dlg.Controls["chkApply" + p_field]).Checked;
		}

		/// <summary>
		/// The portrait's item in the file registry, or null for none. The map draws an icon's
		/// portrait from the campaign's archive, so the file is written there the first time; an
		/// item the archive's index already holds keeps its place.
		/// </summary>
		private CFileItem RegisterPortrait(string p_path)
		{
			CFileItem fileItem;

			if (p_path == "" || !File.Exists(p_path))
			{
				return null;
			}
			FileInfo file = new FileInfo(p_path);
			fileItem = fileRegistry.InsertFileItem(p_path, (int)file.Length, Convert.ToString(file.LastWriteTime), defFileType.Image, currentCampaign.name);
			if (fileItem.archiveIndex < 0)
			{
				fileItem.WriteToArchive(currentCampaign.name, p_path);
			}
			return fileItem;
		}

		/// <summary>
		/// Puts the icon in its layer of mapInfo.icons (features under other icons, PCs on top and
		/// tracked by the campaign), adding a new one, then sends it and redraws.
		/// </summary>
		private unsafe void LayerAndSend(CMapIcon p_icon)
		{
			currentCampaign.TrackPCIcons(p_icon, mapInfo.icons);
			p_icon.Send(null);
			TriggerMapRedraw(true);
		}

		private void mnuPlaceIcon_Click(object sender, System.EventArgs e)
		{
			frmIcon dlg = NewIconDialog("Place Icon");

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				CMapIcon icon = new CMapIcon();
				icon.id = currentCampaign.nextIconID++;
				icon.x = icon.oldX = contextMapX;
				icon.y = icon.oldY = contextMapY;
				ReadIconDialog(dlg, dlg.currentSelectedPortraitPath, icon, false);
				LayerAndSend(icon);
			}
			dlg.Dispose();
		}

		/// <summary>
		/// One icon is edited in frmIcon; several selected ones in frmModifyIcons, filled from the
		/// first, where only the ticked fields are applied to them all.
		/// </summary>
		private void mnuModifyIcon_Click(object sender, System.EventArgs e)
		{
			ArrayList icons = ContextIcons();

			if (icons.Count == 1)
			{
				CMapIcon icon = (CMapIcon)icons[0];
				frmIcon dlg = NewIconDialog("Modify Icon");
				FillIconDialog(dlg, icon);
				dlg.SetSelectedPortraitPath(icon.fileItemRef != null ? icon.fileItemRef.filename : "");
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					ReadIconDialog(dlg, dlg.currentSelectedPortraitPath, icon, false);
					LayerAndSend(icon);
				}
				dlg.Dispose();
			}
			else if (icons.Count > 1)
			{
				CMapIcon first = (CMapIcon)icons[0];
				frmModifyIcons dlg = new frmModifyIcons();
				dlg.Text = "Modify Icons";
				dlg.currentCampaignName = currentCampaign.name;
				dlg.PopulatePortraitNames();
				FillIconDialog(dlg, first);
				dlg.SetSelectedPortraitPath(first.fileItemRef != null ? first.fileItemRef.filename : "");
				// Filling the boxes ticked their apply boxes.
				dlg.ClearAllCheckboxes();
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					foreach (CMapIcon icon in icons)
					{
						ReadIconDialog(dlg, dlg.currentSelectedPortraitPath, icon, true);
						LayerAndSend(icon);
					}
				}
				dlg.Dispose();
			}
		}

		/// <summary>
		/// After a Yes, the icons acted on leave the map, the turn order (which moves on when one
		/// was up) and the campaign's PCs, and the players' maps.
		/// </summary>
		private void mnuRemoveIcon_Click(object sender, System.EventArgs e)
		{
			ArrayList icons = ContextIcons();
			bool advanced = false;

			if (icons.Count == 0)
			{
				return;
			}
			string question = icons.Count == 1 ? "Remove icon '" + ((CMapIcon)icons[0]).name + "'?" : "Remove the " + icons.Count + " selected icons?";
			if (MessageBox.Show(question, "Confirm Remove Icon", MessageBoxButtons.YesNo) == DialogResult.No)
			{
				return;
			}
			foreach (CMapIcon icon in icons)
			{
				mapInfo.icons.Remove(icon);
				advanced |= mapInfo.RemoveCombatant(icon, richChatOut, "");
				currentCampaign.RemovePCIcon(icon);
				SendRemove(defMsgActions.eIconInfo, icon.id);
			}
			RefreshCombat();
			mapInfo.combat.SendCombatantList();
			if (advanced)
			{
				SendCurrentCombatantIconID(false, true);
			}
		}

		/// <summary>
		/// The icons acted on are shown to the players.
		/// </summary>
		private void mnuMakeVisible_Click(object sender, System.EventArgs e)
		{
			foreach (CMapIcon icon in ContextIcons())
			{
				icon.visible = true;
				LayerAndSend(icon);
			}
		}

		/// <summary>
		/// Writes the icon's stats in the lines frmIcon reads back from its exported list: name,
		/// AC, HP, init mod, PC, space, speed, locked, feature, portrait path, low-light vision,
		/// darkvision range, dead HP.
		/// </summary>
		private void mnuExportIcon_Click(object sender, System.EventArgs e)
		{
			CMapIcon icon = mapInfo.FindIcon(contextIconID);
			string folder = "campaigns/" + currentCampaign.name + "/monsters/icons";

			if (icon != null)
			{
				Directory.CreateDirectory(folder);
				File.WriteAllLines(folder + "/" + icon.name + ".txt", new string[] {
					icon.name,
					icon.AC,
					icon.hitPoints.ToString(),
					icon.initMod.ToString(),
					icon.pc.ToString(),
					icon.sizeFt.ToString(),
					icon.speed,
					icon.locked.ToString(),
					icon.feature.ToString(),
					icon.fileItemRef != null ? icon.fileItemRef.filename : "",
					icon.lowLightVision.ToString(),
					icon.darkVisionRange.ToString(),
					icon.deadHP.ToString() });
			}
		}

		/// <summary>
		/// The dialog lists the effects of every icon acted on; names compare without case, as the
		/// dialog merges them.
		/// </summary>
		private unsafe void mnuIconEffects_Click(object sender, System.EventArgs e)
		{
			ArrayList icons = ContextIcons();
			frmIconEffects dlg = new frmIconEffects();

			foreach (CMapIcon icon in icons)
			{
				dlg.PopulateCurrentEffects(icon.effects);
			}
			if (icons.Count > 0 && dlg.ShowDialog() == DialogResult.OK)
			{
				foreach (CMapIcon icon in icons)
				{
					List<string> effects = new List<string>(icon.effects.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries));
					foreach (string effect in dlg.lstRemoveEffects.Items)
					{
						for (int i = effects.Count - 1; i >= 0; i--)
						{
							if (string.Equals(effects[i], effect, StringComparison.OrdinalIgnoreCase))
							{
								effects.RemoveAt(i);
							}
						}
					}
					foreach (string effect in dlg.lstAddEffects.Items)
					{
						bool found = false;
						foreach (string name in effects)
						{
							if (string.Equals(name, effect, StringComparison.OrdinalIgnoreCase))
							{
								found = true;
								break;
							}
						}
						if (!found)
						{
							effects.Add(effect);
						}
					}
					icon.effects = string.Join(":", effects);
					icon.Send(null);
				}
				TriggerMapRedraw(true);
			}
			dlg.Dispose();
		}

		/// <summary>
		/// The clicked icon speaks under its name; a click beside the icons offers the last name
		/// used. The line goes to the chat tab showing and is sent as chat on its channel.
		/// </summary>
		private void mnuIconSay_Click(object sender, System.EventArgs e)
		{
			CMapIcon icon = mapInfo.FindIcon(contextIconID);
			frmIconSay dlg = new frmIconSay();

			dlg.txtName.Text = icon != null ? icon.name : lastIconSayName;
			dlg.playerListRef = playerList;
			dlg.tabStripRef = tabChats;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				lastIconSayName = dlg.txtName.Text;
				PostChatLine(dlg.txtName.Text + ": " + dlg.txtQuote.Text);
			}
			dlg.Dispose();
		}
		#endregion

		#region Picks and keys
		/// <summary>
		/// A left click in a picking mode. The curse carrier becomes cursedID of every marked icon
		/// and the quarry the quarryID of the marked one, ending the pick; in AssociateMacroTab
		/// each clicked icon takes the macro tab until a right click. A miss does nothing.
		/// </summary>
		private unsafe void PickIcon()
		{
			CMapIcon icon = FindIconAt(mouseMapX, mouseMapY);

			if (icon == null)
			{
				return;
			}
			if (mapMode == defMapMode.AssociateMacroTab)
			{
				icon.tabName = contextTabName;
				icon.tabTypeCharacter = contextTabCharacter;
				icon.Send(null);
				return;
			}
			foreach (CMapIcon marked in mapInfo.icons)
			{
				if (contextMarkedIDs.IndexOf(";" + marked.id + ";") >= 0)
				{
					if (mapMode == defMapMode.ChooseCurseCarrier)
					{
						marked.cursedID = icon.id;
					}
					else
					{
						marked.quarryID = icon.id;
						icon.quarried = true;
					}
					marked.Send(null);
				}
			}
			EndPick();
		}

		/// <summary>
		/// The icons acted on lose their curse (p_curse) or their quarry, whose quarried mark goes.
		/// </summary>
		private unsafe void ClearMark(bool p_curse)
		{
			foreach (CMapIcon icon in ContextIcons())
			{
				if (p_curse)
				{
					icon.cursedID = 0;
				}
				else
				{
					CMapIcon quarry = mapInfo.FindIcon(icon.quarryID);
					if (quarry != null)
					{
						quarry.quarried = false;
					}
					icon.quarryID = 0;
				}
				icon.Send(null);
			}
			TriggerMapRedraw(true);
		}

		private void mnuClearCurse_Click(object sender, System.EventArgs e)
		{
			ClearMark(true);
		}

		private void mnuClearQuarry_Click(object sender, System.EventArgs e)
		{
			ClearMark(false);
		}

		/// <summary>
		/// T over an icon, or Select Macro Tab on it, shows the macro tab it was associated with,
		/// among the characters' tabs or the monsters'.
		/// </summary>
		private void SelectIconTab(int p_x, int p_y)
		{
			CMapIcon icon = FindIconAt(p_x, p_y);
			TabControl tabs;

			if (icon != null)
			{
				tabs = icon.tabTypeCharacter ? tabMacro : tabMonsterMacro;
				foreach (TabPage page in tabs.TabPages)
				{
					if (page.Text == icon.tabName)
					{
						tabs.SelectedTab = page;
					}
				}
			}
		}

		private void mnuSelectMacroTab_Click(object sender, System.EventArgs e)
		{
			SelectIconTab(contextMapX, contextMapY);
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Each icon in its square, as wide as its size in feet: its portrait or a filled circle
		/// (blue for a PC), a ring in its hit point colour, its name and effects below, and a
		/// letter for each mark (C cursed, Q quarry, M marked). This is the game master's window,
		/// so hidden icons are drawn faded. A selected icon gets a blue frame; a highlighted one, or
		/// one marked for a curse or quarry pick (which the hover highlight would drop), a yellow
		/// frame around that; and the current combatant an orange one outside both.
		/// </summary>
		private void DrawIcons(Graphics p_g)
		{
			CMapIcon combatant = mapInfo.combat.GetCurrentCombatantIcon();
			bool picking = mapMode == defMapMode.ChooseCurseCarrier || mapMode == defMapMode.ChooseQuarry;

			using (Font font = new Font(FontFamily.GenericSansSerif, 8))
			using (StringFormat centered = new StringFormat())
			{
				centered.Alignment = StringAlignment.Center;
				foreach (CMapIcon icon in mapInfo.icons)
				{
					int alpha = icon.visible ? 255 : 96;
					float size = IconSize(icon) / 10f * mapZoom;
					RectangleF square = new RectangleF(MapToPicX(icon.x), MapToPicY(icon.y), size, size);
					string marks = (icon.cursedID != 0 ? "C" : "") + (icon.quarryID != 0 ? "Q" : "") + (icon.markedID != 0 ? "M" : "");

					if (icon.fileItemRef != null && (icon.fileItemRef.image != null || icon.fileItemRef.LoadItemImage()))
					{
						using (ImageAttributes attributes = new ImageAttributes())
						{
							attributes.SetColorMatrix(new ColorMatrix { Matrix33 = alpha / 255f });
							p_g.DrawImage(icon.fileItemRef.image, Rectangle.Round(square), 0, 0, icon.fileItemRef.image.Width, icon.fileItemRef.image.Height, GraphicsUnit.Pixel, attributes);
						}
					}
					else
					{
						using (Brush brush = new SolidBrush(Color.FromArgb(alpha, icon.pc ? Color.RoyalBlue : Color.Firebrick)))
						{
							p_g.FillEllipse(brush, square);
						}
					}
					// Players don't see a monster's damage when the game master hides it.
					if (!IsPlayer || icon.pc || !settingsDlg.chkHideMonsterDamage.Checked)
					{
						using (Pen ring = new Pen(Color.FromArgb(alpha, icon.GetHPStatusColor()), 3))
						{
							p_g.DrawEllipse(ring, square);
						}
					}
					DrawIconFrame(p_g, square, icon.selected, Color.DodgerBlue, 2);
					DrawIconFrame(p_g, square, icon.highlighted || (picking && contextMarkedIDs.IndexOf(";" + icon.id + ";") >= 0), Color.Yellow, 5);
					DrawIconFrame(p_g, square, icon == combatant, Color.Orange, 8);
					using (Brush nameBrush = new SolidBrush(Color.FromArgb(alpha, Color.Black)))
					using (Brush effectBrush = new SolidBrush(Color.FromArgb(alpha, Color.MediumBlue)))
					{
						p_g.DrawString(icon.name, font, nameBrush, square.X + size / 2, square.Bottom + 2, centered);
						p_g.DrawString(icon.effects.Replace(":", ", "), font, effectBrush, square.X + size / 2, square.Bottom + 2 + font.Height, centered);
					}
					if (marks != "")
					{
						SizeF markSize = p_g.MeasureString(marks, font, PointF.Empty, StringFormat.GenericTypographic);
						p_g.FillRectangle(Brushes.Purple, square.Right - markSize.Width - 4, square.Y, markSize.Width + 4, markSize.Height);
						p_g.DrawString(marks, font, Brushes.White, square.Right - markSize.Width - 2, square.Y, StringFormat.GenericTypographic);
					}
				}
			}
		}

		private void DrawIconFrame(Graphics p_g, RectangleF p_square, bool p_shown, Color p_color, float p_gap)
		{
			if (p_shown)
			{
				using (Pen pen = new Pen(p_color, 2))
				{
					p_g.DrawRectangle(pen, p_square.X - p_gap, p_square.Y - p_gap, p_square.Width + 2 * p_gap, p_square.Height + 2 * p_gap);
				}
			}
		}
		#endregion
	}
}
