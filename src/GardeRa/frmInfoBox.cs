/*
 * Edits the map's info boxes: a sorted list of CMapInfoBox objects on the left, and name, GM-only
 * and player text boxes that show the selected box. Selecting a box fills the editors while the
 * selecting flag is raised, so loading a box does not count as an edit. Any later typing enables
 * Apply and Undo and locks the list until one of them is used. Apply checks the name, writes the
 * three fields back, re-adds the box so the list re-sorts it and repaints the map picture. The
 * player text can be sent as chat to everyone or to one player from its context menu, and closing
 * only hides the form.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
namespace GardeRa
{
	public partial class frmInfoBox : System.Windows.Forms.Form
	{
		#region Private Data Members
		
		private System.Windows.Forms.TextBox txtPlayerContent;
		private System.Windows.Forms.ListBox lstNames;
		public System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnUndo;
		
		#endregion
		
		#region Public members
		/// <summary>
		/// None of these is set here except richOutRef, which the constructor clears to null;
		/// picMapRef, chatFlashRef and playerListRef are dereferenced by Apply and the broadcast
		/// menu, so they must be assigned before those are used.
		/// </summary>
		public ArrayList	  infoBoxListRef;
		public CChatFlash	chatFlashRef;
		public PictureBox	picMapRef;
		public CCampaign	currentCampaignRef;
		public RichTextBox 	richOutRef;
		public CPlayerList	playerListRef;
		#endregion Public members
		
		#region Private members
		/// <summary>
		/// True while lstNames_SelectedIndexChanged fills the editors, so the three TextChanged
		/// handlers ignore those assignments instead of starting an edit.
		/// </summary>
		private bool selecting;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.ContextMenuStrip contextContent;
		private System.Windows.Forms.ToolStripMenuItem mnuBroadcast;
		#endregion Private members
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtGMContent;
		private System.Windows.Forms.Label lblGM;
		private System.Windows.Forms.ToolStripSeparator separatorBroadcastAll;
		private System.Windows.Forms.ToolStripMenuItem mnuBroadcastToMain;
		private System.Windows.Forms.ToolStripMenuItem mnuBroadcastToPlayer;
		private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
		
		public frmInfoBox()
		{
			// If InitializeComponent throws, the half-built form is disposed, releasing its
			// components container, before the exception is rethrown.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// Mono gives a text box its own edit menu, which takes the place of contextContent.
				txtPlayerContent.ContextMenu = null;
				
				
				selecting = false;
				richOutRef = null;
			}
			catch
			{
				Dispose();
				throw;
			}
		} // Constructor
		
		
		
		
		#region Windows Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.txtPlayerContent = new System.Windows.Forms.TextBox();
			this.contextContent = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuBroadcast = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorBroadcastAll = new System.Windows.Forms.ToolStripSeparator();
			this.mnuBroadcastToMain = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBroadcastToPlayer = new System.Windows.Forms.ToolStripMenuItem();
			this.lstNames = new System.Windows.Forms.ListBox();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnUndo = new System.Windows.Forms.Button();
			this.txtName = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtGMContent = new System.Windows.Forms.TextBox();
			this.lblGM = new System.Windows.Forms.Label();
			this.contextContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtPlayerContent
			// 
			this.txtPlayerContent.AcceptsReturn = true;
			this.txtPlayerContent.ContextMenuStrip = this.contextContent;
			this.txtPlayerContent.Enabled = false;
			this.txtPlayerContent.Location = new System.Drawing.Point(100, 188);
			this.txtPlayerContent.MaxLength = 4000;
			this.txtPlayerContent.Multiline = true;
			this.txtPlayerContent.Name = "txtPlayerContent";
			this.txtPlayerContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPlayerContent.Size = new System.Drawing.Size(285, 109);
			this.txtPlayerContent.TabIndex = 2;
			this.txtPlayerContent.TextChanged += new System.EventHandler(this.txtContent_TextChanged);
			this.txtPlayerContent.MouseEnter += new System.EventHandler(this.txtPlayerContent_MouseEnter);
			// 
			// contextContent
			// 
			this.contextContent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuBroadcast,
			this.separatorBroadcastAll,
			this.mnuBroadcastToMain});
			this.contextContent.Name = "contextContent";
			this.contextContent.Size = new System.Drawing.Size(161, 76);
			this.contextContent.Opening += new System.ComponentModel.CancelEventHandler(this.contextContent_Opening);
			// 
			// mnuBroadcast
			// 
			this.mnuBroadcast.Name = "mnuBroadcast";
			this.mnuBroadcast.Size = new System.Drawing.Size(160, 22);
			this.mnuBroadcast.Text = "Broadcast To All";
			this.mnuBroadcast.Click += new System.EventHandler(this.mnuBroadcast_Click);
			// 
			// separatorBroadcastAll
			// 
			this.separatorBroadcastAll.Name = "separatorBroadcastAll";
			this.separatorBroadcastAll.Size = new System.Drawing.Size(157, 6);
			// 
			// mnuBroadcastToMain
			// 
			this.mnuBroadcastToMain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuBroadcastToPlayer});
			this.mnuBroadcastToMain.Name = "mnuBroadcastToMain";
			this.mnuBroadcastToMain.Size = new System.Drawing.Size(160, 22);
			this.mnuBroadcastToMain.Text = "Broadcast To";
			// 
			// mnuBroadcastToPlayer
			// 
			this.mnuBroadcastToPlayer.Name = "mnuBroadcastToPlayer";
			this.mnuBroadcastToPlayer.Size = new System.Drawing.Size(178, 22);
			this.mnuBroadcastToPlayer.Text = "Broadcast To Player";
			this.mnuBroadcastToPlayer.Click += new System.EventHandler(this.mnuBroadcastToPlayer_Click);
			// 
			// lstNames
			// 
			this.lstNames.DisplayMember = "name";
			this.lstNames.FormattingEnabled = true;
			this.lstNames.Location = new System.Drawing.Point(4, 10);
			this.lstNames.Name = "lstNames";
			this.lstNames.Size = new System.Drawing.Size(86, 290);
			this.lstNames.Sorted = true;
			this.lstNames.TabIndex = 5;
			this.lstNames.SelectedIndexChanged += new System.EventHandler(this.lstNames_SelectedIndexChanged);
			this.lstNames.MouseEnter += new System.EventHandler(this.lstNames_MouseEnter);
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.Location = new System.Drawing.Point(4, 303);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(92, 37);
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnUndo
			// 
			this.btnUndo.Enabled = false;
			this.btnUndo.Location = new System.Drawing.Point(295, 303);
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Size = new System.Drawing.Size(90, 36);
			this.btnUndo.TabIndex = 4;
			this.btnUndo.Text = "Undo";
			this.btnUndo.UseVisualStyleBackColor = true;
			this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
			// 
			// txtName
			// 
			this.txtName.Enabled = false;
			this.txtName.Location = new System.Drawing.Point(99, 12);
			this.txtName.MaxLength = 32;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(170, 20);
			this.txtName.TabIndex = 0;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(184, 303);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(26, 15);
			this.button1.TabIndex = 6;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(97, 172);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(243, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "Player content: Right-click and Broadcast to Send";
			// 
			// txtGMContent
			// 
			this.txtGMContent.AcceptsReturn = true;
			this.txtGMContent.Enabled = false;
			this.txtGMContent.Location = new System.Drawing.Point(100, 60);
			this.txtGMContent.MaxLength = 4000;
			this.txtGMContent.Multiline = true;
			this.txtGMContent.Name = "txtGMContent";
			this.txtGMContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtGMContent.Size = new System.Drawing.Size(285, 109);
			this.txtGMContent.TabIndex = 1;
			this.txtGMContent.TextChanged += new System.EventHandler(this.txtGMContent_TextChanged);
			this.txtGMContent.MouseEnter += new System.EventHandler(this.txtGMContent_MouseEnter);
			// 
			// lblGM
			// 
			this.lblGM.AutoSize = true;
			this.lblGM.Location = new System.Drawing.Point(97, 44);
			this.lblGM.Name = "lblGM";
			this.lblGM.Size = new System.Drawing.Size(173, 13);
			this.lblGM.TabIndex = 7;
			this.lblGM.Text = "GM Content: Players never see this";
			// 
			// frmInfoBox
			// 
			this.AcceptButton = this.btnApply;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(397, 347);
			this.Controls.Add(this.lblGM);
			this.Controls.Add(this.txtGMContent);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.lstNames);
			this.Controls.Add(this.btnUndo);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.txtPlayerContent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInfoBox";
			this.Text = "Info Boxes";
			this.Load += new System.EventHandler(this.frmInfoBox_Load);
			this.Shown += new System.EventHandler(this.frmInfoBox_Shown);
			this.MouseEnter += new System.EventHandler(this.frmInfoBox_MouseEnter);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInfoBox_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInfoBox_FormClosing);
			this.contextContent.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		private void frmInfoBox_Load(object sender, System.EventArgs e)
		{
		}
		
		public void ClearInfoBoxes()
		{
			// Clearing raises no SelectedIndexChanged, so the selection is cleared first, which
			// empties the editor, and an edit left pending no longer locks the list.
			lstNames.Enabled = true;
			lstNames.SelectedIndex = -1;
			lstNames.Items.Clear();
		} // ClearInfoBoxes
		
		public void AddInfoBox(CMapInfoBox p_infoBox)
		{
			// lstNames is Sorted, so Add returns the position where the box landed by its
			// displayed name, not the end; selecting it loads the new box into the editors.
			int idx = lstNames.Items.Add(p_infoBox);
			lstNames.SelectedIndex = idx;
		} // AddInfoBox
		
		public void RemoveInfoBox(CMapInfoBox p_infoBox)
		{
			lstNames.Items.Remove(p_infoBox);
		} // RemoveInfoBox
		
		public void SelectInfoBox(CMapInfoBox p_infoBox)
		{
			// IndexOf gives -1 for a box that is not in the list, which clears the selection and
			// empties and disables the editors.
			lstNames.SelectedIndex = lstNames.Items.IndexOf(p_infoBox);
		} // SelectInfoBox
		
		
		private void lstNames_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Raised before the text assignments below and lowered at the end, so filling the
			// editors does not mark an edit pending.
			selecting = true;
			CMapInfoBox infoBox=null;
			if (lstNames.SelectedIndex >= 0)
			{
				infoBox = (CMapInfoBox) lstNames.Items[lstNames.SelectedIndex];
				txtName.Text = infoBox.name;
				txtPlayerContent.Text = infoBox.playerContent;
				txtGMContent.Text = infoBox.GMContent;
				txtName.Enabled = true;
				txtName.Focus();
				txtName.SelectAll();
				txtPlayerContent.Enabled = true;
				txtGMContent.Enabled = true;
				// A new selection starts with nothing to apply or undo.
				btnApply.Enabled = false;
				btnUndo.Enabled = false;
			}
			else
			{
				txtName.Text = "";
				txtPlayerContent.Text = "";
				txtGMContent.Text = "";
				txtName.Enabled = false;
				txtPlayerContent.Enabled = false;
				txtGMContent.Enabled = false;
				btnApply.Enabled = false;
				btnUndo.Enabled = false;
			}
			selecting = false;
		} // lstNames_SelectedIndexChanged
		
		private void btnUndo_Click(object sender, System.EventArgs e)
		{
			CMapInfoBox infoBox=null;
			if (lstNames.SelectedIndex >= 0)
			{
				infoBox = (CMapInfoBox) lstNames.Items[lstNames.SelectedIndex];
				// These assignments run without selecting raised, so they fire the TextChanged
				// handlers, which enable Apply and Undo and lock the list; the lines below reverse
				// that and must stay after them.
				txtName.Text = infoBox.name;
				txtPlayerContent.Text = infoBox.playerContent;
				txtGMContent.Text = infoBox.GMContent;
				txtName.Focus();
				txtName.SelectAll();
				txtName.Enabled = true;
				txtPlayerContent.Enabled = true;
				txtGMContent.Enabled = true;
				btnApply.Enabled = false;
				btnUndo.Enabled = false;
				lstNames.Enabled = true;
			}
		} // btnUndo_Click
		
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			String title;
			CMapInfoBox infoBox=null;
			title = null;
			if (lstNames.SelectedIndex >= 0)
			{
				infoBox = (CMapInfoBox) lstNames.Items[lstNames.SelectedIndex];
				title = txtName.Text;
				// Trimmed before the checks, so a name of only spaces counts as empty; writing it
				// back fires txtName_TextChanged, which keeps the edit pending if a check fails.
				title = title.Trim();
				txtName.Text = title;
				
				if (title == "")
				{
					MessageBox.Show("Name required!");
					txtName.Focus();
				}
				else if (title.IndexOf(';') >= 0)
				{
					MessageBox.Show("Name cannot contain ;");
					txtName.Focus();
				}
				else
				{
					infoBox.name = title;
					infoBox.playerContent = txtPlayerContent.Text;
					infoBox.GMContent = txtGMContent.Text;
					// Clears the pending-edit state and unlocks the list before the box is moved.
					EndEditMode();
					// Removing and re-adding lets the sorted list place the box by its new name;
					// AddInfoBox reselects it, which reloads the editors from the saved values.
					lstNames.Items.Remove(infoBox);
					AddInfoBox(infoBox);
					txtName.Focus();
					txtName.SelectAll();
					// Forces the map picture to repaint after the change.
					picMapRef.Invalidate();
				}
			}
		}
		
		
		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			if (!selecting)
			{
				btnApply.Enabled = true;
				btnUndo.Enabled = true;
				// Locking the list stops another box from being selected, which would reload the
				// editors and drop the edit.
				lstNames.Enabled = false;
			}
		}
		
		private void txtContent_TextChanged(object sender, System.EventArgs e)
		{
			if (!selecting)
			{
				btnApply.Enabled = true;
				btnUndo.Enabled = true;
				lstNames.Enabled = false;
			}
		}
		/// <summary>
		/// Both branches cancel the close, so the user never destroys the form; with an edit
		/// pending nothing happens, otherwise the form is hidden and can be shown again with its
		/// list intact.
		/// </summary>
		private void frmInfoBox_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (btnApply.Enabled || btnUndo.Enabled)
			{
				e.Cancel = true;
			}
			else
			{
				e.Cancel = true;
				base.Hide();
			}
		}
		private void frmInfoBox_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}
		
		private void frmInfoBox_Shown(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Hidden button that shows each line of the player text in its own message box, splitting
		/// on line feeds.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			String txt;
			
			txt = txtPlayerContent.Text;
			String[] words;
			words = txt.Split('\n');
			foreach (String word in words)
			{
				MessageBox.Show(word);
			}
		}
		
		
		private void txtGMContent_TextChanged(object sender, System.EventArgs e)
		{
			if(!selecting)
			{
				btnApply.Enabled = true;
				btnUndo.Enabled = true;
				lstNames.Enabled = false;
			}
		}
		
		/// <summary>
		/// Keeps all three editors enabled for the box still selected and clears the pending state;
		/// unlike a selection change it does not reload the text.
		/// </summary>
		public void EndEditMode()
		{
			txtName.Enabled = true;
			txtPlayerContent.Enabled = true;
			txtGMContent.Enabled = true;
			btnApply.Enabled = false;
			btnUndo.Enabled = false;
			lstNames.Enabled = true;
		}
		/// <summary>
		/// Hovering over the form, the list or either content box gives the form focus.
		/// </summary>
		private void frmInfoBox_MouseEnter(object sender, System.EventArgs e)
		{
			Focus();
		}
		
		private void lstNames_MouseEnter(object sender, System.EventArgs e)
		{
			Focus();
		}
		
		private void txtGMContent_MouseEnter(object sender, System.EventArgs e)
		{
			Focus();
		}
		
		private void txtPlayerContent_MouseEnter(object sender, System.EventArgs e)
		{
			Focus();
		}
		
		private void contextContent_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// There is nothing to broadcast without a selected box holding player text.
			if (lstNames.SelectedIndex < 0 || ((CMapInfoBox) lstNames.Items[lstNames.SelectedIndex]).playerContent == "")
			{
				e.Cancel = true;
			}
			// "Broadcast To" offers one item per player, named after the player.
			mnuBroadcastToMain.DropDownItems.Clear();
			// Rebuilt on every opening, so the submenu follows the current player list; the Clear
			// also drops the designer's placeholder item, and each new item reuses
			// mnuBroadcastToPlayer_Click, which finds the player by the item's text.
			foreach (CPlayer player in playerListRef.players)
			{
				mnuBroadcastToMain.DropDownItems.Add(player.name, null, mnuBroadcastToPlayer_Click);
			}
		}
		
		private void mnuBroadcast_Click(object sender, System.EventArgs e)
		{
			// A target of 0 sends to everyone.
			BroadcastPlayerContent(0);
		}
		
		/// <summary>
		/// The clicked item's text is the name of the player who gets the box.
		/// </summary>
		private void mnuBroadcastToPlayer_Click(object sender, System.EventArgs e)
		{
			foreach (CPlayer player in playerListRef.players)
			{
				// Matching by name picks the first player with that text; if none matches, nothing
				// is sent.
				if (player.name == ((ToolStripMenuItem) sender).Text)
				{
					BroadcastPlayerContent((int) player.userID);
					break;
				}
			}
		}
		
		/// <summary>
		/// Sends the selected box's player text as a main channel chat line, to everyone when
		/// p_toUserID is 0, and echoes it to the chat box.
		/// </summary>
		private unsafe void BroadcastPlayerContent(int p_toUserID)
		{
			Structs.strMsgChat msg = new Structs.strMsgChat();
			// Relies on a selected box; contextContent_Opening cancels the menu when there is
			// none.
			CMapInfoBox infoBox = (CMapInfoBox) lstNames.Items[lstNames.SelectedIndex];
			
			msg.msgType = defMsgActions.eChat;
			msg.channelID = 0;
			msg.userID = (int) Module1.userID;
			msg.toUserID = p_toUserID;
			// The helper encodes the player text into the message's text buffer and writes the
			// encoded byte count into textLength through the pointer.
			Tools.StoreEncodedStringInByteArray(msg.text, infoBox.playerContent, &msg.textLength);
			// The sent length is 24 plus the encoded text, e.g. 34 when textLength is 10.
			msg.length = 24 + msg.textLength;
			Module1.Send(null, &msg, msg.length);
			// Echoes the sent text into the local chat output.
			chatFlashRef.AddChatFlash(richOutRef, infoBox.playerContent);
		}
		
		/// <summary>
		/// Disposes the components container, which owns contextContent, and then the base form;
		/// the finally makes the base call run even if that disposal throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try {
					if (components != null)
					{
						components.Dispose();
					}
				} finally {
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	} // frmInfoBox
}
