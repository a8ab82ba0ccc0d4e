using System;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// A local line in the main chat box; "* [b]" lines are bold.
		/// </summary>
		public void AddToMainChat(string p_text)
		{
			Tools.AddToChatControl(richChatOut, p_text);
		}

		/// <summary>
		/// Posts each line of p_text to the current chat channel under the player's name; empty
		/// lines post nothing.
		/// </summary>
		private void PostToChat(string p_text)
		{
			foreach (string line in p_text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
			{
				PostChatLine(playerName + ": " + line);
			}
		}

		/// <summary>
		/// A line in the current chat channel's box, sent to the other programs of the channel.
		/// </summary>
		public void PostChatLine(string p_line)
		{
			Tools.AddToChatControl(CurrentChannel.chatOut, p_line);
			SendChatLine(CurrentChannel, p_line);
		}

		/// <summary>
		/// Enter posts the entry's line, keeps it for Ctrl+Up and Ctrl+Down, and empties the entry.
		/// </summary>
		private void txtChatEntry_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				PostToChat(chatText.Text);
				chatText.SaveLine();
				chatText.Text = "";
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Sets the font size of every channel; the INI keeps the main box's size.
		/// </summary>
		private void SetChatFontSize(float p_size)
		{
			foreach (CChatChannel channel in chatChannels)
			{
				channel.SetFontSize(p_size);
			}
			CheckChatFontSizeItem();
		}

		/// <summary>
		/// Checks the font size item of the main box's size.
		/// </summary>
		private void CheckChatFontSizeItem()
		{
			mnuChatFontSize8pt.Checked = richChatOut.Font.Size == 8;
			mnuChatFontSize10pt.Checked = richChatOut.Font.Size == 10;
			mnuChatFontSize12pt.Checked = richChatOut.Font.Size == 12;
		}

		private void mnuChatFontSize8pt_Click(object sender, System.EventArgs e)
		{
			SetChatFontSize(8);
		}

		private void mnuChatFontSize10pt_Click(object sender, System.EventArgs e)
		{
			SetChatFontSize(10);
		}

		private void mnuChatFontSize12pt_Click(object sender, System.EventArgs e)
		{
			SetChatFontSize(12);
		}

		/// <summary>
		/// The selection of the chat box shown goes to the clipboard.
		/// </summary>
		private void mnuCopyText_Click(object sender, System.EventArgs e)
		{
			CurrentChannel.chatOut.Copy();
		}

		private void mnuClearAllText_Click(object sender, System.EventArgs e)
		{
			CurrentChannel.chatOut.Clear();
		}
	}
}
