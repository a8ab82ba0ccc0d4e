/*
 * A fixed dialog that collects a light source's type, radius in feet, arc in degrees and on state
 * in public controls, which the caller reads. Choosing a preset fills in type, radius and arc. OK
 * closes with DialogResult.OK only after radius and arc parse and the arc is at most 360, while
 * Cancel and Escape close with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeRa
{
	public class frmLight : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.ListBox lstLightType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox txtRadius;
		public System.Windows.Forms.CheckBox chkOn;
		public System.Windows.Forms.TextBox txtArc;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lstPresets;
		private System.ComponentModel.Container components = null;

		public frmLight() {
			//
			// Required for Windows Form Designer support
			//
			try
			{
				InitializeComponent();
			}
			catch
			{
				Dispose();
				throw;
			}
		}
		

		
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lstLightType = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtRadius = new System.Windows.Forms.TextBox();
			this.chkOn = new System.Windows.Forms.CheckBox();
			this.txtArc = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lstPresets = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(12, 111);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(109, 111);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lstLightType
			// 
			this.lstLightType.FormattingEnabled = true;
			this.lstLightType.Items.AddRange(new object[] {
			"Full",
			"Shadowy",
			"Darkvision",
			"Ambient",
			"Diminished Ambient"});
			this.lstLightType.Location = new System.Drawing.Point(15, 25);
			this.lstLightType.Name = "lstLightType";
			this.lstLightType.Size = new System.Drawing.Size(98, 69);
			this.lstLightType.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Light Type";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(118, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Radius (ft)";
			// 
			// txtRadius
			// 
			this.txtRadius.Location = new System.Drawing.Point(121, 25);
			this.txtRadius.MaxLength = 3;
			this.txtRadius.Name = "txtRadius";
			this.txtRadius.Size = new System.Drawing.Size(40, 20);
			this.txtRadius.TabIndex = 0;
			// 
			// chkOn
			// 
			this.chkOn.AutoSize = true;
			this.chkOn.Checked = true;
			this.chkOn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkOn.Location = new System.Drawing.Point(122, 88);
			this.chkOn.Name = "chkOn";
			this.chkOn.Size = new System.Drawing.Size(40, 17);
			this.chkOn.TabIndex = 2;
			this.chkOn.Text = "On";
			this.chkOn.UseVisualStyleBackColor = true;
			// 
			// txtArc
			// 
			this.txtArc.Location = new System.Drawing.Point(121, 64);
			this.txtArc.MaxLength = 3;
			this.txtArc.Name = "txtArc";
			this.txtArc.Size = new System.Drawing.Size(40, 20);
			this.txtArc.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(119, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(83, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Arc (degrees)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(208, 9);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(49, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Presets";
			// 
			// lstPresets
			// 
			this.lstPresets.FormattingEnabled = true;
			this.lstPresets.Items.AddRange(new object[] {
			"-- Select one",
			"(3.5) Candle",
			"(3.5) Light Spell",
			"(3.5) Torch",
			"(3.5) Sunrod",
			"(3.5) Continual Flame",
			"(3.5) Daylight",
			"(3.5) Lantern",
			"(3.5) Bullseye Lantern"});
			this.lstPresets.Location = new System.Drawing.Point(211, 25);
			this.lstPresets.Name = "lstPresets";
			this.lstPresets.Size = new System.Drawing.Size(110, 121);
			this.lstPresets.TabIndex = 10;
			this.lstPresets.SelectedIndexChanged += new System.EventHandler(this.lstPresets_SelectedIndexChanged);
			// 
			// frmLight
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(333, 153);
			this.Controls.Add(this.lstPresets);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtArc);
			this.Controls.Add(this.chkOn);
			this.Controls.Add(this.txtRadius);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstLightType);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLight";
			this.Text = "Light Source";
			this.Load += new System.EventHandler(this.frmLight_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			ushort tempArc=0;
			// Trimmed first so " 20 " parses; typing is limited to three characters, so a typed
			// radius runs from 0 to 999.
			txtRadius.Text = txtRadius.Text.Trim();
			try
			{
				// Checks only that the text parses as an unsigned 16-bit value; "-5", "abc" or
				// empty text throws and is refused.
				ushort testRadius = ushort.Parse(txtRadius.Text);
			}
			catch (Exception)
			{
				MessageBox.Show("Radius must be a non-negative integer!");
				txtRadius.Focus();
				return;
			}
			txtArc.Text = txtArc.Text.Trim();
			try
			{
				tempArc = ushort.Parse(txtArc.Text);
			}
			catch (Exception)
			{
				MessageBox.Show("Arc must be a non-negative integer from 0 to 360!");
				txtArc.Focus();
				return;
			}
			// Parsing already refuses negatives, so this narrows the arc to 0..360: "400" parses
			// but is rejected here.
			if ((tempArc < 0) || (tempArc > 360))
			{
				MessageBox.Show("Arc must be a non-negative integer from 0 to 360!");
				txtArc.Focus();
			}
			else
			{
				// With the dialog shown modally, setting DialogResult closes it; every failed
				// check leaves the dialog open with focus on the bad field.
				base.DialogResult = DialogResult.OK;
			}
		}
		
		private void frmLight_Load(object sender, System.EventArgs e)
		{
		}

		private void lstPresets_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Shifted by one because item 0 is the "-- Select one" prompt; the prompt gives -1 and
			// no selection gives -2, which match no case and leave the fields unchanged. E.g.
			// "(3.5) Torch" at index 3 gives case 2: 20 ft, Full, arc 0.
			int idx = lstPresets.SelectedIndex - 1;
			switch (idx)
			{
				case 0:
					txtRadius.Text = "5";
					// Setting a ListBox's Text selects the item with that text.
					lstLightType.Text = "Shadowy";
					txtArc.Text = "0";
					break;
				case 1:
					txtRadius.Text = "20";
					lstLightType.Text = "Full";
					txtArc.Text = "0";
					break;
				case 2:
					txtRadius.Text = "20";
					lstLightType.Text = "Full";
					txtArc.Text = "0";
					break;
				case 3:
					txtRadius.Text = "30";
					lstLightType.Text = "Full";
					txtArc.Text = "0";
					break;
				case 4:
					txtRadius.Text = "20";
					lstLightType.Text = "Full";
					txtArc.Text = "0";
					break;
				case 5:
					txtRadius.Text = "60";
					lstLightType.Text = "Full";
					txtArc.Text = "0";
					break;
				case 6:
					txtRadius.Text = "30";
					lstLightType.Text = "Full";
					txtArc.Text = "0";
					break;
				case 7:
					// The bullseye lantern is the only preset with a nonzero arc, 90 degrees.
					txtRadius.Text = "60";
					lstLightType.Text = "Full";
					txtArc.Text = "90";
					break;
			}
		}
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
	}
}
