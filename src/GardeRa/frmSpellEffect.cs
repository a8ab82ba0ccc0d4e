using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeRa
{
	/// <summary>
	/// Adds or edits a round timer. The caller fills the fields before showing the dialog and
	/// parses them without try/catch after OK, so btnAdd returns OK only for values it can parse.
	/// </summary>
	public class frmSpellEffect : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TextBox txtName;
		public System.Windows.Forms.TextBox txtRounds;
		public System.Windows.Forms.TextBox txtInitValue;
		public System.Windows.Forms.CheckBox chkBeginningTurn;
		/// <summary>
		/// Hidden unless the caller edits a timer; it then takes the check box's place.
		/// </summary>
		public System.Windows.Forms.Label lblDesc;
		/// <summary>
		/// The OK button; the edit caller renames it "Apply".
		/// </summary>
		public System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Set by the caller when an existing timer is edited.
		/// </summary>
		public bool editMode;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSpellEffect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtRounds = new System.Windows.Forms.TextBox();
			this.txtInitValue = new System.Windows.Forms.TextBox();
			this.chkBeginningTurn = new System.Windows.Forms.CheckBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(12, 25);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 0;
			// 
			// txtRounds
			// 
			this.txtRounds.Location = new System.Drawing.Point(12, 68);
			this.txtRounds.Name = "txtRounds";
			this.txtRounds.Size = new System.Drawing.Size(70, 20);
			this.txtRounds.TabIndex = 1;
			// 
			// txtInitValue
			// 
			this.txtInitValue.Location = new System.Drawing.Point(100, 68);
			this.txtInitValue.Name = "txtInitValue";
			this.txtInitValue.Size = new System.Drawing.Size(70, 20);
			this.txtInitValue.TabIndex = 2;
			// 
			// chkBeginningTurn
			// 
			this.chkBeginningTurn.AutoSize = true;
			this.chkBeginningTurn.Location = new System.Drawing.Point(12, 98);
			this.chkBeginningTurn.Name = "chkBeginningTurn";
			this.chkBeginningTurn.Size = new System.Drawing.Size(160, 17);
			this.chkBeginningTurn.TabIndex = 3;
			this.chkBeginningTurn.Text = "Expires at beginning of turn";
			this.chkBeginningTurn.UseVisualStyleBackColor = true;
			// 
			// lblDesc
			// 
			this.lblDesc.AutoSize = true;
			this.lblDesc.Location = new System.Drawing.Point(9, 99);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(203, 13);
			this.lblDesc.TabIndex = 8;
			this.lblDesc.Text = "(Beginning of turn is 0.001 above the init)";
			this.lblDesc.Visible = false;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(12, 126);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(90, 26);
			this.btnAdd.TabIndex = 4;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(122, 126);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 26);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Timer name";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Rounds";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(97, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(46, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "Initiative";
			// 
			// frmSpellEffect
			// 
			this.AcceptButton = this.btnAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(226, 164);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.chkBeginningTurn);
			this.Controls.Add(this.txtInitValue);
			this.Controls.Add(this.txtRounds);
			this.Controls.Add(this.txtName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSpellEffect";
			this.Text = "Add Round Timer";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The caller reads the rounds with Convert.ToInt16 and the initiative with
		/// Tools.ToSingle, so both are tried here the same way; any failure keeps the dialog open.
		/// The initiative is in whole units (15.25), and ±255 is the range the combat code covers.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			float init;

			txtName.Text = txtName.Text.Trim();
			if (txtName.Text == "")
			{
				MessageBox.Show("Timer name required");
				txtName.Focus();
				return;
			}
			try
			{
				Convert.ToInt16(txtRounds.Text);
			}
			catch (Exception)
			{
				MessageBox.Show("Rounds must be a whole number from -32768 to 32767!");
				txtRounds.Focus();
				return;
			}
			try
			{
				init = Tools.ToSingle(txtInitValue.Text);
			}
			catch (Exception)
			{
				MessageBox.Show("Numbers only in initiative field!");
				txtInitValue.Focus();
				return;
			}
			if ((init < -255f) || (init > 255f))
			{
				MessageBox.Show("Initiative must be from -255 to 255!");
				txtInitValue.Focus();
				return;
			}
			// Setting DialogResult closes the modal dialog. This is the only path that returns OK.
			this.DialogResult = DialogResult.OK;
		}
	}
}
