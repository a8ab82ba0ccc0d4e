using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The macro tabs showing: the characters' (tabMacro) or the monsters' (tabMonsterMacro), as
		/// mnuCharacters says.
		/// </summary>
		private TabControl MacroTabs()
		{
			return mnuCharacters.Checked ? tabMacro : tabMonsterMacro;
		}

		/// <summary>
		/// Shows the characters' tabs or the monsters', checks the items that choose them, and shows
		/// the selected tab's folders.
		/// </summary>
		private void ShowMacroTabs(bool p_characters)
		{
			mnuCharacters.Checked = p_characters;
			mnuSwitchCharMacro.Checked = p_characters;
			mnuMonsters.Checked = !p_characters;
			mnuSwitchMonsterMacro.Checked = !p_characters;
			tabMacro.Visible = p_characters;
			tabMonsterMacro.Visible = !p_characters;
			ShowMacroFolders();
		}

		private void mnuCharacters_Click(object sender, System.EventArgs e)
		{
			ShowMacroTabs(true);
		}

		private void mnuMonsters_Click(object sender, System.EventArgs e)
		{
			ShowMacroTabs(false);
		}

		private void mnuSwitchCharMacro_Click(object sender, System.EventArgs e)
		{
			ShowMacroTabs(true);
		}

		private void mnuSwitchMonsterMacro_Click(object sender, System.EventArgs e)
		{
			ShowMacroTabs(false);
		}

		private void tabMacro_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowMacroFolders();
		}

		private void tabMonsterMacro_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowMacroFolders();
		}

		/// <summary>
		/// Makes the selected tab's character the current one and shows its folders: Main (the
		/// folder "") first, then the others in the order of their macros, on the folder last chosen.
		/// </summary>
		private void ShowMacroFolders()
		{
			TabPage tab = MacroTabs().SelectedTab;
			CCharacter character = tab == null ? null : (CCharacter)tab.Tag;
			ArrayList folders = new ArrayList();

			// No current character while the folders are refilled, so that the selections refilling
			// makes leave lastFolderSelected alone.
			currentCharacter = null;
			tabMacroSubTabs.TabPages.Clear();
			if (character != null)
			{
				folders.Add("");
				foreach (CMacro macro in character.macros)
				{
					if (!folders.Contains(macro.folder))
					{
						folders.Add(macro.folder);
					}
				}
				foreach (string folder in folders)
				{
					TabPage page = new TabPage(folder == "" ? "Main" : folder);
					page.Tag = folder;
					tabMacroSubTabs.TabPages.Add(page);
					if (folder == character.lastFolderSelected)
					{
						tabMacroSubTabs.SelectedTab = page;
					}
				}
			}
			currentCharacter = character;
			ShowMacroButtons();
		}

		private void tabMacroSubTabs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (currentCharacter != null)
			{
				currentCharacter.lastFolderSelected = (string)tabMacroSubTabs.SelectedTab.Tag;
				ShowMacroButtons();
			}
		}

		private void vScrollMacro_ValueChanged(object sender, System.EventArgs e)
		{
			ShowMacroButtons();
		}

		/// <summary>
		/// Shows the selected folder's macros as buttons, macroButtonColumnQty across, the
		/// macroButtonShowRowQty rows from vScrollMacro's row; the scroll bar reaches the last of
		/// macroButtonRowQty rows. With no tab, grpMacro's menu offers the tab sets, not a new macro.
		/// </summary>
		private void ShowMacroButtons()
		{
			int width = grpMacro.Width / macroButtonColumnQty;
			int height = grpMacro.Height / macroButtonShowRowQty;
			int index = 0;

			while (grpMacro.Controls.Count > 0)
			{
				grpMacro.Controls[0].Dispose();
			}
			grpMacro.ContextMenuStrip = currentCharacter == null ? contextEmptyMacro : contextMacroGroup;
			if (tabMacroSubTabs.SelectedTab == null)
			{
				return;
			}
			foreach (CMacro macro in currentCharacter.macros)
			{
				macro.button = null;
				if (macro.folder != (string)tabMacroSubTabs.SelectedTab.Tag)
				{
					continue;
				}
				int row = index / macroButtonColumnQty - vScrollMacro.Value;
				if (row >= 0 && row < macroButtonShowRowQty)
				{
					Button button = new Button();
					button.Bounds = new Rectangle(index % macroButtonColumnQty * width, row * height, width, height);
					button.Text = macro.name;
					button.Font = new Font(button.Font, (macro.bold ? FontStyle.Bold : FontStyle.Regular) | (macro.italic ? FontStyle.Italic : FontStyle.Regular));
					if (!macro.noColor)
					{
						button.BackColor = macro.color;
					}
					button.ContextMenuStrip = contextMacro;
					button.Click += new EventHandler(MacroButton_Click);
					button.MouseDown += new MouseEventHandler(MacroButton_MouseDown);
					toolTipMain.SetToolTip(button, macro.GetToolTip());
					grpMacro.Controls.Add(button);
					macro.button = button;
				}
				index++;
			}
		}

		/// <summary>
		/// Posts the macro's operations as typed lines, after its name in bold when it always shows
		/// its name.
		/// </summary>
		private void MacroButton_Click(object sender, System.EventArgs e)
		{
			CMacro macro = currentCharacter.FindMacro((Button)sender);

			if (macro.showTitle)
			{
				PostChatLine("[b]" + playerName + ": " + macro.name);
			}
			PostToChat(macro.operations);
		}

		/// <summary>
		/// The pressed button is the macro contextMacro's items act on.
		/// </summary>
		private void MacroButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			currentMacro = (Button)sender;
		}

		/// <summary>
		/// Adds p_character as a tab named p_name to the tabs showing, and selects it.
		/// </summary>
		private void AddMacroTab(CCharacter p_character, string p_name)
		{
			TabPage tab = new TabPage(p_name);

			p_character.id = CCharacter.nextCharacterID++;
			p_character.name = p_name;
			tab.Tag = p_character;
			(mnuCharacters.Checked ? characters : monsters).Add(p_character);
			MacroTabs().TabPages.Add(tab);
			MacroTabs().SelectedTab = tab;
			ShowMacroFolders();
		}

		private unsafe void mnuNewTab_Click(object sender, System.EventArgs e)
		{
			bool cancelled;
			string name = InputBox.GetInput("Name of the new tab:", "New Tab", "", 32, &cancelled).Trim();

			if (cancelled || name == "")
			{
				return;
			}
			AddMacroTab(new CCharacter(), name);
		}

		private void btnNewTab_Click(object sender, System.EventArgs e)
		{
			mnuNewTab_Click(sender, e);
		}

		/// <summary>
		/// The selected tab, its character and the icons associated with it take the new name; an
		/// empty one is refused.
		/// </summary>
		private unsafe void mnuRenameTab_Click(object sender, System.EventArgs e)
		{
			bool cancelled;
			TabPage tab = MacroTabs().SelectedTab;

			if (tab == null)
			{
				return;
			}
			string name = InputBox.GetInput("New name of the tab:", "Rename Tab", tab.Text, 32, &cancelled).Trim();
			if (cancelled || name == "")
			{
				return;
			}
			// The map's icons associated with the tab follow it.
			if (mapInfo != null)
			{
				foreach (CMapIcon icon in mapInfo.icons)
				{
					if (icon.tabName == tab.Text && icon.tabTypeCharacter == mnuCharacters.Checked)
					{
						icon.tabName = name;
						icon.Send(null);
					}
				}
			}
			tab.Text = name;
			((CCharacter)tab.Tag).name = name;
		}

		/// <summary>
		/// After a Yes, the selected tab goes with its character and macros.
		/// </summary>
		private void mnuRemoveTab_Click(object sender, System.EventArgs e)
		{
			TabPage tab = MacroTabs().SelectedTab;

			if (tab != null && MessageBox.Show("Remove tab '" + tab.Text + "' and all of its macros?", "Confirm Remove Tab", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				(mnuCharacters.Checked ? characters : monsters).Remove(tab.Tag);
				MacroTabs().TabPages.Remove(tab);
				ShowMacroFolders();
			}
		}

		/// <summary>
		/// Reads a saved tab's variables and macros into a new tab named after its file.
		/// </summary>
		private void mnuLoadTab_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			CCharacter character = new CCharacter();

			dialog.Filter = "Macro tabs (*.txt)|*.txt";
			dialog.InitialDirectory = Directory.GetCurrentDirectory();
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			StreamReader reader = new StreamReader(dialog.FileName);
			character.ReadData(reader, -1, -1);
			reader.Close();
			AddMacroTab(character, Path.GetFileNameWithoutExtension(dialog.FileName));
		}

		private void btnLoadTab_Click(object sender, System.EventArgs e)
		{
			mnuLoadTab_Click(sender, e);
		}

		/// <summary>
		/// Writes the current tab's character as ReadData reads it: variableQty=N, N name=value
		/// lines, then each macro.
		/// </summary>
		private void mnuSaveTab_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();

			if (currentCharacter == null)
			{
				return;
			}
			dialog.Filter = "Macro tabs (*.txt)|*.txt";
			dialog.FileName = currentCharacter.name + ".txt";
			dialog.InitialDirectory = Directory.GetCurrentDirectory();
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			StreamWriter writer = new StreamWriter(dialog.FileName, false);
			writer.WriteLine("variableQty=" + currentCharacter.variables.Count);
			foreach (CParameterValue variable in currentCharacter.variables)
			{
				writer.WriteLine(variable.variable + "=" + variable.value);
			}
			foreach (CMacro macro in currentCharacter.macros)
			{
				macro.Write(writer);
			}
			writer.Close();
		}

		/// <summary>
		/// Gives the macro editMacroDlg's values, the colour none when it is picColor1's, and shows
		/// the macro's folder.
		/// </summary>
		private void ApplyMacroDialog(CMacro p_macro)
		{
			p_macro.name = editMacroDlg.txtName.Text;
			p_macro.operations = editMacroDlg.txtOperationsAdv.Text;
			p_macro.folder = editMacroDlg.cmbFolder.Text;
			p_macro.bold = editMacroDlg.chkBold.Checked;
			p_macro.italic = editMacroDlg.chkItalic.Checked;
			p_macro.showTitle = editMacroDlg.chkShowTitle.Checked;
			p_macro.noColor = editMacroDlg.picColor.BackColor == editMacroDlg.picColor1.BackColor;
			p_macro.color = editMacroDlg.picColor.BackColor;
			currentCharacter.lastFolderSelected = p_macro.folder;
			ShowMacroFolders();
		}

		private void mnuNewMacro_Click(object sender, System.EventArgs e)
		{
			editMacroDlg.newMacro = true;
			editMacroDlg.Initialize(currentCharacter, (string)tabMacroSubTabs.SelectedTab.Tag);
			if (editMacroDlg.ShowDialog() == DialogResult.OK)
			{
				CMacro macro = new CMacro();
				macro.id = CMacro.nextMacroID++;
				currentCharacter.macros.Add(macro);
				ApplyMacroDialog(macro);
			}
		}

		private void mnuEditMacro_Click(object sender, System.EventArgs e)
		{
			CMacro macro = currentCharacter.FindMacro(currentMacro);

			editMacroDlg.newMacro = false;
			editMacroDlg.Initialize(macro, currentCharacter);
			if (editMacroDlg.ShowDialog() == DialogResult.OK)
			{
				ApplyMacroDialog(macro);
			}
		}

		private void mnuDeleteMacro_Click(object sender, System.EventArgs e)
		{
			CMacro macro = currentCharacter.FindMacro(currentMacro);

			if (MessageBox.Show("Delete macro '" + macro.name + "'?", "Confirm Delete Macro", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				currentCharacter.macros.Remove(macro);
				ShowMacroFolders();
			}
		}

		/// <summary>
		/// Puts the macro's operations into the chat entry at its caret.
		/// </summary>
		private void mnuInsertMacro_Click(object sender, System.EventArgs e)
		{
			chatText.SelectedText = currentCharacter.FindMacro(currentMacro).operations;
			chatText.Focus();
		}
	}
}
