using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		// Per-user values kept in GardeRa.ini between starts.
		public string playerName = "GM";
		public string hostAddress = "127.0.0.1";
		public int hostPort = 7777;
		public string lastCampaignName = "";

		/// <summary>
		/// The start: the INI's values, what loading a campaign needs, the main chat channel, the
		/// macro tabs and the visual aids' manager.
		/// </summary>
		private unsafe void frmMain_Load(object sender, System.EventArgs e)
		{
			LoadINIFile();
			chatFlash = new CChatFlash();
			chatFlash.formRef = this;
			gridSettings = new CMapGridSettings();
			gridSettings.thickness = 0;
			gridSettings.color = picGridSettings.BackColor;
			gridSettings.show = true;
			MakeCurrent();
			settingsDlg = new frmSettings();
			settingsDlg.networkRef = network;
			settingsDlg.SaveDefaultValues();
			soundDlg = new frmSounds();
			soundDlg.networkRef = network;
			soundDlg.chkSoundsRef = chkSounds;
			soundDlg.fileRegistryRef = fileRegistry;
			soundDlg.campaignName = "";
			ShowColorHistory();
			// Channel 0 is the main tab's own box.
			CChatChannel mainChannel = new CChatChannel(0, "Main", richChatOut);
			mainChannel.chatOut = richChatOut;
			chatChannels.Add(mainChannel);
			tabChatMain.Tag = mainChannel;
			CheckChatFontSizeItem();
			editMacroDlg = new frmEditMacro();
			// The scroll bar's value is the first row of macro buttons shown.
			vScrollMacro.Maximum = macroButtonRowQty - 1;
			vScrollMacro.LargeChange = macroButtonShowRowQty;
			ShowMacroTabs(true);
			visualAidFormMgr.pictureRef = picMap;
			visualAidFormMgr.pnlRef = pnlVisualAids;
			visualAidFormMgr.treeVisualAidsRef = treeVisualAids;
			visualAidFormMgr.buttonHandlerRef = new EventHandler(VisualAidButton_Click);
			soundDlg.SendFileToClient = new frmSounds.SendFileFnc(SendFileToClient);
			playerList = new CPlayerList();
			playerList.Initialize(treePlayers, soundDlg.treePlayers);
			CreateInfoBoxWindow();
			mnuDisconnect.Enabled = false;
			combatDlg = new frmCombat();
			combatDlg.picMapRef = picMap;
			combatDlg.richOutRef = richChatOut;
		}

		/// <summary>
		/// Reads GardeRa.ini from the working folder; a missing file or missing keys leave the
		/// defaults.
		/// </summary>
		private void LoadINIFile()
		{
			if (!File.Exists("GardeRa.ini"))
			{
				return;
			}
			foreach (string line in File.ReadAllLines("GardeRa.ini"))
			{
				int p = line.IndexOf('=');
				if (p < 0)
				{
					continue;
				}
				string value = line.Substring(p + 1);
				switch (line.Substring(0, p))
				{
					case "playerName":
						playerName = value;
						break;
					case "hostAddress":
						hostAddress = value;
						break;
					case "hostPort":
						hostPort = Convert.ToInt32(value);
						break;
					case "lastCampaign":
						lastCampaignName = value;
						break;
					case "chatFontSize":
						richChatOut.Font = new Font(richChatOut.Font.FontFamily, Tools.ToSingle(value));
						break;
				}
			}
		}

		private void SaveINIFile()
		{
			File.WriteAllLines("GardeRa.ini", new string[] {
				"playerName=" + playerName,
				"hostAddress=" + hostAddress,
				"hostPort=" + hostPort,
				"lastCampaign=" + lastCampaignName,
				"chatFontSize=" + richChatOut.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture) });
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			allowClose = true;
			Close();
		}

		/// <summary>
		/// Only a disposing call runs the window's teardown.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeFormsAndComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
