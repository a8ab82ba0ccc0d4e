/*
 * A fixed-size, always-on-top dialog with a label, a text box, and OK and Cancel buttons. The
 * buttons' DialogResult values close it and become ShowDialog's result, and AcceptButton and
 * CancelButton map Enter and Esc to them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeRa
{
	/// <summary>
	/// Summary description for frmInputBox.
	/// </summary>
	public class frmInputBox : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public so that InputBox can set the text, length limit and label before showing the
		/// dialog and read the text afterwards.
		/// </summary>
		public System.Windows.Forms.TextBox txtInput;
		public System.Windows.Forms.Label label;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmInputBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, and the base class then
			// disposes the controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtInput = new System.Windows.Forms.TextBox();
			this.label = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtInput
			// 
			txtInput.Location = new System.Drawing.Point(30, 32);
			txtInput.Name = "txtInput";
			txtInput.Size = new System.Drawing.Size(230, 20);
			txtInput.TabIndex = 0;
			// 
			// label
			// 
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(27, 16);
			label.Name = "label";
			label.Size = new System.Drawing.Size(0, 13);
			label.TabIndex = 3;
			// 
			// btnOK
			// 
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOK.Location = new System.Drawing.Point(30, 64);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(97, 26);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(150, 64);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(106, 26);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmInputBox
			// 
			AcceptButton = btnOK;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(284, 102);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(label);
			Controls.Add(txtInput);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmInputBox";
			Text = "InputBox";
			TopMost = true;
			Load += new System.EventHandler(this.frmInputBox_Load);
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
		
		}

		private void frmInputBox_Load(object sender, System.EventArgs e)
		{
		
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
