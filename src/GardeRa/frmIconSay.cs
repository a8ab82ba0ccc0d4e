/*
 * Collects a name and a quote; OK closes the dialog only when the trimmed name is non-empty, and
 * Cancel closes it through CancelButton. While the quote is being edited, it sends a typing notice
 * for the chat channel of the selected tab. A tick deadline throttles these notices so at most one
 * goes out per interval. tabStripRef must be set, with a tab selected, before any typing happens.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmIconSay : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.TextBox txtQuote;
		public System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Tick deadline before which no further typing notice is sent. It is set to the
		/// construction time, so the first edit sends one at once.
		/// </summary>
		private long timeToSendNextTypingFlag;
		public CPlayerList playerListRef;
		/// <summary>
		/// The Tag of the selected tab must hold a CChatChannel, whose id becomes the channel of
		/// each typing notice.
		/// </summary>
		public System.Windows.Forms.TabControl tabStripRef;
		private System.ComponentModel.Container components;

		public frmIconSay ()
		{
			InitializeComponent ();

			DateTime time = System.DateTime.Now;
			timeToSendNextTypingFlag = time.Ticks;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		void InitializeComponent ()
		{
			btnOK = new System.Windows.Forms.Button ();
			btnCancel = new System.Windows.Forms.Button ();
			txtQuote = new System.Windows.Forms.TextBox ();
			txtName = new System.Windows.Forms.TextBox ();
			label1 = new System.Windows.Forms.Label ();
			label2 = new System.Windows.Forms.Label ();
			SuspendLayout ();
			// 
			// btnOK
			// 
			btnOK.Location = new System.Drawing.Point (10, 150);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size (81, 30);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			// btnOK has no DialogResult of its own; the click handler sets one only after
			// validation, so an empty name leaves the dialog open.
			btnOK.Click += new System.EventHandler (btnOK_Click);
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point (190, 150);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size (81, 30);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// txtQuote
			// 
			txtQuote.Location = new System.Drawing.Point (10, 74);
			// Quotes are limited to 400 characters and names to 32.
			txtQuote.MaxLength = 400;
			txtQuote.Multiline = true;
			txtQuote.Name = "txtQuote";
			txtQuote.Size = new System.Drawing.Size (261, 70);
			txtQuote.TabIndex = 0;
			txtQuote.TextChanged += new System.EventHandler (txtQuote_TextChanged);
			// 
			// txtName
			// 
			txtName.Location = new System.Drawing.Point (10, 25);
			txtName.MaxLength = 32;
			txtName.Name = "txtName";
			txtName.Size = new System.Drawing.Size (118, 20);
			txtName.TabIndex = 3;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point (7, 58);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size (39, 13);
			label1.TabIndex = 4;
			label1.Text = "Quote:";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point (7, 9);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size (35, 13);
			label2.TabIndex = 5;
			label2.Text = "Name";
			// 
			// frmIconSay
			// 
			AcceptButton = btnOK;
			AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size (284, 192);
			Controls.Add (label2);
			Controls.Add (label1);
			Controls.Add (txtName);
			Controls.Add (txtQuote);
			Controls.Add (btnCancel);
			Controls.Add (btnOK);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmIconSay";
			Text = "Icon Quote";
			Load += new System.EventHandler (frmIconSay_Load);
			ResumeLayout (false);
			PerformLayout ();
		}
		void btnOK_Click (object sender, System.EventArgs e)
		{
			// The trimmed name is written back, so a whitespace-only name counts as empty and is
			// refused.
			txtName.Text = txtName.Text.Trim ();

			if (txtName.Text == "")
			{
				System.Windows.Forms.MessageBox.Show ("Name cannot be empty!");
				txtName.Focus ();
				return;
			}

			// An empty quote is accepted, because either branch closes the dialog with OK.
			txtQuote.Text = txtQuote.Text.Trim ();

			if (txtQuote.Text == "")
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}
		void frmIconSay_Load (object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Tells the players that this user is typing in the current chat channel, at most once
		/// per check interval.
		/// </summary>
		unsafe void txtQuote_TextChanged (object sender, System.EventArgs e)
		{
			Structs.strMsgTyping msg = new Structs.strMsgTyping ();
			DateTime time = System.DateTime.Now;

			// Example: if the interval were 1000 ms, an edit at tick T sends a notice and moves
			// the deadline to T + 10,000,000; edits before that deadline send nothing.
			if (time.Ticks >= timeToSendNextTypingFlag)
			{
				// The interval is in milliseconds, the ticks in 100 ns units.
				timeToSendNextTypingFlag = time.Ticks + defConst.intervalCheckForTyping * TimeSpan.TicksPerMillisecond;
				// The length is the struct's unmanaged size and is passed to Send together with
				// the address of this stack local; taking sizeof and & is why the method is
				// unsafe.
				msg.length = sizeof (Structs.strMsgTyping);
				msg.msgType = defMsgActions.eTyping;
				msg.userID = (int) Module1.userID;
				// This throws if no tab is selected or if the tab's Tag is not a CChatChannel.
				msg.channelID = ((CChatChannel) tabStripRef.SelectedTab.Tag).id;
				Module1.Send (null, &msg, msg.length);
			}
		}
	}
}
