/*
 * A modal dialog for editing a shape's border (on/off, color, width) and fill (on/off, plain color
 * or image texture), plus an above-grid flag and a 0–100 transparency slider. Left-clicking a
 * palette swatch sets the border color, and any other mouse button sets the fill color.
 * Right-clicking the border or fill preview opens frmSelectFill, seeded with the current value and
 * the shared color history. Callers read the public controls and fields after the dialog returns
 * OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace GardeRa
{
	public class frmShape : System.Windows.Forms.Form
	{
		#region Windows Designer generated code
		public System.Windows.Forms.TrackBar trkTransparency;
		public System.Windows.Forms.Label lblTransparency;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.ListBox lstBorderWidth;
		public System.Windows.Forms.CheckBox chkAboveGrid;
		public System.Windows.Forms.CheckBox chkFill;
		public System.Windows.Forms.CheckBox chkBorder;
		public System.Windows.Forms.PictureBox fillColor;
		public System.Windows.Forms.PictureBox borderColor;
		public System.Windows.Forms.PictureBox colorBox16;
		public System.Windows.Forms.PictureBox colorBox15;
		public System.Windows.Forms.PictureBox colorBox14;
		public System.Windows.Forms.PictureBox colorBox13;
		public System.Windows.Forms.PictureBox colorBox12;
		public System.Windows.Forms.PictureBox colorBox11;
		public System.Windows.Forms.PictureBox colorBox10;
		public System.Windows.Forms.PictureBox colorBox9;
		public System.Windows.Forms.PictureBox colorBox8;
		public System.Windows.Forms.PictureBox colorBox7;
		public System.Windows.Forms.PictureBox colorBox6;
		public System.Windows.Forms.PictureBox colorBox5;
		public System.Windows.Forms.PictureBox colorBox4;
		public System.Windows.Forms.PictureBox colorBox3;
		public System.Windows.Forms.PictureBox colorBox2;
		public System.Windows.Forms.PictureBox colorBox1;

		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.trkTransparency = new System.Windows.Forms.TrackBar();
			this.lblTransparency = new System.Windows.Forms.Label();
			this.lstBorderWidth = new System.Windows.Forms.ListBox();
			this.chkAboveGrid = new System.Windows.Forms.CheckBox();
			this.chkFill = new System.Windows.Forms.CheckBox();
			this.chkBorder = new System.Windows.Forms.CheckBox();
			this.fillColor = new System.Windows.Forms.PictureBox();
			this.borderColor = new System.Windows.Forms.PictureBox();
			this.colorBox16 = new System.Windows.Forms.PictureBox();
			this.colorBox15 = new System.Windows.Forms.PictureBox();
			this.colorBox14 = new System.Windows.Forms.PictureBox();
			this.colorBox13 = new System.Windows.Forms.PictureBox();
			this.colorBox12 = new System.Windows.Forms.PictureBox();
			this.colorBox11 = new System.Windows.Forms.PictureBox();
			this.colorBox10 = new System.Windows.Forms.PictureBox();
			this.colorBox9 = new System.Windows.Forms.PictureBox();
			this.colorBox8 = new System.Windows.Forms.PictureBox();
			this.colorBox7 = new System.Windows.Forms.PictureBox();
			this.colorBox6 = new System.Windows.Forms.PictureBox();
			this.colorBox5 = new System.Windows.Forms.PictureBox();
			this.colorBox4 = new System.Windows.Forms.PictureBox();
			this.colorBox3 = new System.Windows.Forms.PictureBox();
			this.colorBox2 = new System.Windows.Forms.PictureBox();
			this.colorBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.trkTransparency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fillColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.borderColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(14, 310);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(82, 30);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(14, 346);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(81, 30);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// trkTransparency
			// 
			this.trkTransparency.AutoSize = false;
			this.trkTransparency.LargeChange = 10;
			this.trkTransparency.Location = new System.Drawing.Point(13, 285);
			this.trkTransparency.Maximum = 100;
			this.trkTransparency.Name = "trkTransparency";
			this.trkTransparency.Size = new System.Drawing.Size(87, 19);
			this.trkTransparency.SmallChange = 5;
			this.trkTransparency.TabIndex = 53;
			this.trkTransparency.TickFrequency = 5;
			this.trkTransparency.Value = 100;
			this.trkTransparency.Scroll += new System.EventHandler(this.trkTransparency_Scroll);
			// 
			// lblTransparency
			// 
			this.lblTransparency.Location = new System.Drawing.Point(9, 269);
			this.lblTransparency.Name = "lblTransparency";
			this.lblTransparency.Size = new System.Drawing.Size(96, 13);
			this.lblTransparency.TabIndex = 52;
			this.lblTransparency.Text = "Transparency: 100";
			// 
			// lstBorderWidth
			// 
			this.lstBorderWidth.FormattingEnabled = true;
			this.lstBorderWidth.Items.AddRange(new object[] {
            "Thin",
            "Medium",
            "Thick",
            "V. Thick"});
			this.lstBorderWidth.Location = new System.Drawing.Point(56, 44);
			this.lstBorderWidth.Name = "lstBorderWidth";
			this.lstBorderWidth.Size = new System.Drawing.Size(47, 56);
			this.lstBorderWidth.TabIndex = 51;
			// 
			// chkAboveGrid
			// 
			this.chkAboveGrid.AutoSize = true;
			this.chkAboveGrid.Location = new System.Drawing.Point(17, 231);
			this.chkAboveGrid.Name = "chkAboveGrid";
			this.chkAboveGrid.Size = new System.Drawing.Size(79, 17);
			this.chkAboveGrid.TabIndex = 50;
			this.chkAboveGrid.Text = "Above Grid";
			this.chkAboveGrid.UseVisualStyleBackColor = true;
			// 
			// chkFill
			// 
			this.chkFill.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkFill.Checked = true;
			this.chkFill.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFill.Location = new System.Drawing.Point(13, 108);
			this.chkFill.Name = "chkFill";
			this.chkFill.Size = new System.Drawing.Size(50, 24);
			this.chkFill.TabIndex = 49;
			this.chkFill.Text = "Fill";
			this.chkFill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkFill.UseVisualStyleBackColor = true;
			this.chkFill.CheckedChanged += new System.EventHandler(this.chkFill_CheckedChanged);
			// 
			// chkBorder
			// 
			this.chkBorder.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkBorder.Checked = true;
			this.chkBorder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBorder.Location = new System.Drawing.Point(13, 14);
			this.chkBorder.Name = "chkBorder";
			this.chkBorder.Size = new System.Drawing.Size(50, 24);
			this.chkBorder.TabIndex = 48;
			this.chkBorder.Text = "Border";
			this.chkBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkBorder.UseVisualStyleBackColor = true;
			this.chkBorder.CheckedChanged += new System.EventHandler(this.chkBorder_CheckedChanged);
			// 
			// fillColor
			// 
			this.fillColor.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.fillColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fillColor.Location = new System.Drawing.Point(65, 106);
			this.fillColor.Name = "fillColor";
			this.fillColor.Size = new System.Drawing.Size(30, 29);
			this.fillColor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.fillColor.TabIndex = 47;
			this.fillColor.TabStop = false;
			this.fillColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fillColor_MouseClick);
			// 
			// borderColor
			// 
			this.borderColor.BackColor = System.Drawing.Color.Black;
			this.borderColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.borderColor.Location = new System.Drawing.Point(65, 14);
			this.borderColor.Name = "borderColor";
			this.borderColor.Size = new System.Drawing.Size(30, 29);
			this.borderColor.TabIndex = 46;
			this.borderColor.TabStop = false;
			this.borderColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.borderColor_MouseClick);
			// 
			// colorBox16
			// 
			this.colorBox16.BackColor = System.Drawing.Color.MediumTurquoise;
			this.colorBox16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox16.Location = new System.Drawing.Point(77, 205);
			this.colorBox16.Name = "colorBox16";
			this.colorBox16.Size = new System.Drawing.Size(20, 20);
			this.colorBox16.TabIndex = 45;
			this.colorBox16.TabStop = false;
			this.colorBox16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox15
			// 
			this.colorBox15.BackColor = System.Drawing.Color.Tan;
			this.colorBox15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox15.Location = new System.Drawing.Point(56, 205);
			this.colorBox15.Name = "colorBox15";
			this.colorBox15.Size = new System.Drawing.Size(20, 20);
			this.colorBox15.TabIndex = 44;
			this.colorBox15.TabStop = false;
			this.colorBox15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox14
			// 
			this.colorBox14.BackColor = System.Drawing.Color.Gold;
			this.colorBox14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox14.Location = new System.Drawing.Point(35, 205);
			this.colorBox14.Name = "colorBox14";
			this.colorBox14.Size = new System.Drawing.Size(20, 20);
			this.colorBox14.TabIndex = 43;
			this.colorBox14.TabStop = false;
			this.colorBox14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox13
			// 
			this.colorBox13.BackColor = System.Drawing.Color.White;
			this.colorBox13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox13.Location = new System.Drawing.Point(14, 205);
			this.colorBox13.Name = "colorBox13";
			this.colorBox13.Size = new System.Drawing.Size(20, 20);
			this.colorBox13.TabIndex = 42;
			this.colorBox13.TabStop = false;
			this.colorBox13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox12
			// 
			this.colorBox12.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.colorBox12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox12.Location = new System.Drawing.Point(77, 184);
			this.colorBox12.Name = "colorBox12";
			this.colorBox12.Size = new System.Drawing.Size(20, 20);
			this.colorBox12.TabIndex = 41;
			this.colorBox12.TabStop = false;
			this.colorBox12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox11
			// 
			this.colorBox11.BackColor = System.Drawing.Color.SaddleBrown;
			this.colorBox11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox11.Location = new System.Drawing.Point(56, 184);
			this.colorBox11.Name = "colorBox11";
			this.colorBox11.Size = new System.Drawing.Size(20, 20);
			this.colorBox11.TabIndex = 40;
			this.colorBox11.TabStop = false;
			this.colorBox11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox10
			// 
			this.colorBox10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.colorBox10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox10.Location = new System.Drawing.Point(35, 184);
			this.colorBox10.Name = "colorBox10";
			this.colorBox10.Size = new System.Drawing.Size(20, 20);
			this.colorBox10.TabIndex = 39;
			this.colorBox10.TabStop = false;
			this.colorBox10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox9
			// 
			this.colorBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.colorBox9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox9.Location = new System.Drawing.Point(14, 184);
			this.colorBox9.Name = "colorBox9";
			this.colorBox9.Size = new System.Drawing.Size(20, 20);
			this.colorBox9.TabIndex = 38;
			this.colorBox9.TabStop = false;
			this.colorBox9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox8
			// 
			this.colorBox8.BackColor = System.Drawing.Color.Navy;
			this.colorBox8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox8.Location = new System.Drawing.Point(77, 163);
			this.colorBox8.Name = "colorBox8";
			this.colorBox8.Size = new System.Drawing.Size(20, 20);
			this.colorBox8.TabIndex = 37;
			this.colorBox8.TabStop = false;
			this.colorBox8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox7
			// 
			this.colorBox7.BackColor = System.Drawing.Color.ForestGreen;
			this.colorBox7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox7.Location = new System.Drawing.Point(56, 163);
			this.colorBox7.Name = "colorBox7";
			this.colorBox7.Size = new System.Drawing.Size(20, 20);
			this.colorBox7.TabIndex = 36;
			this.colorBox7.TabStop = false;
			this.colorBox7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox6
			// 
			this.colorBox6.BackColor = System.Drawing.Color.Orange;
			this.colorBox6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox6.Location = new System.Drawing.Point(35, 163);
			this.colorBox6.Name = "colorBox6";
			this.colorBox6.Size = new System.Drawing.Size(20, 20);
			this.colorBox6.TabIndex = 35;
			this.colorBox6.TabStop = false;
			this.colorBox6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox5
			// 
			this.colorBox5.BackColor = System.Drawing.Color.Silver;
			this.colorBox5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox5.Location = new System.Drawing.Point(14, 163);
			this.colorBox5.Name = "colorBox5";
			this.colorBox5.Size = new System.Drawing.Size(20, 20);
			this.colorBox5.TabIndex = 34;
			this.colorBox5.TabStop = false;
			this.colorBox5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox4
			// 
			this.colorBox4.BackColor = System.Drawing.Color.Blue;
			this.colorBox4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox4.Location = new System.Drawing.Point(77, 142);
			this.colorBox4.Name = "colorBox4";
			this.colorBox4.Size = new System.Drawing.Size(20, 20);
			this.colorBox4.TabIndex = 33;
			this.colorBox4.TabStop = false;
			this.colorBox4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox3
			// 
			this.colorBox3.BackColor = System.Drawing.Color.Lime;
			this.colorBox3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox3.Location = new System.Drawing.Point(56, 142);
			this.colorBox3.Name = "colorBox3";
			this.colorBox3.Size = new System.Drawing.Size(20, 20);
			this.colorBox3.TabIndex = 32;
			this.colorBox3.TabStop = false;
			this.colorBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox2
			// 
			this.colorBox2.BackColor = System.Drawing.Color.Red;
			this.colorBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox2.Location = new System.Drawing.Point(35, 142);
			this.colorBox2.Name = "colorBox2";
			this.colorBox2.Size = new System.Drawing.Size(20, 20);
			this.colorBox2.TabIndex = 31;
			this.colorBox2.TabStop = false;
			this.colorBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// colorBox1
			// 
			this.colorBox1.BackColor = System.Drawing.Color.Black;
			this.colorBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorBox1.Location = new System.Drawing.Point(14, 142);
			this.colorBox1.Name = "colorBox1";
			this.colorBox1.Size = new System.Drawing.Size(20, 20);
			this.colorBox1.TabIndex = 30;
			this.colorBox1.TabStop = false;
			this.colorBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox_Down);
			// 
			// frmShape
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(111, 386);
			this.Controls.Add(this.trkTransparency);
			this.Controls.Add(this.lblTransparency);
			this.Controls.Add(this.lstBorderWidth);
			this.Controls.Add(this.chkAboveGrid);
			this.Controls.Add(this.chkFill);
			this.Controls.Add(this.chkBorder);
			this.Controls.Add(this.fillColor);
			this.Controls.Add(this.borderColor);
			this.Controls.Add(this.colorBox16);
			this.Controls.Add(this.colorBox15);
			this.Controls.Add(this.colorBox14);
			this.Controls.Add(this.colorBox13);
			this.Controls.Add(this.colorBox12);
			this.Controls.Add(this.colorBox11);
			this.Controls.Add(this.colorBox10);
			this.Controls.Add(this.colorBox9);
			this.Controls.Add(this.colorBox8);
			this.Controls.Add(this.colorBox7);
			this.Controls.Add(this.colorBox6);
			this.Controls.Add(this.colorBox5);
			this.Controls.Add(this.colorBox4);
			this.Controls.Add(this.colorBox3);
			this.Controls.Add(this.colorBox2);
			this.Controls.Add(this.colorBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmShape";
			this.Text = "Modify Shape";
			((System.ComponentModel.ISupportInitialize)(this.trkTransparency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fillColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.borderColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Path of the texture shown in fillColor, or "" when the fill is a plain color;
		/// colorBox_Down and fillColor_MouseClick keep it in step with fillColor.Image.
		/// </summary>
		public string shapeSelectedImagePath = "";
		/// <summary>
		/// Array reference shared with every frmSelectFill this dialog opens, so changes the picker
		/// makes to its elements are seen by the caller.
		/// </summary>
		public Color[] colorHistory;
		public string currentCampaignName;

		public frmShape(Color[] p_colorHistory, string p_currentCampaignName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.shapeSelectedImagePath = "";

			this.colorHistory = p_colorHistory;
			currentCampaignName = p_currentCampaignName;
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

		#region Custom Events:

		private void colorBox_Down(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Only the left button targets the border; right and middle clicks fall through to
				// the fill branch.
				borderColor.BackColor = ((PictureBox) sender).BackColor;
			}
			else
			{
				fillColor.BackColor = ((PictureBox) sender).BackColor;
				// Path and image are cleared together so the swatch color replaces any texture
				// rather than sitting hidden behind it.
				this.shapeSelectedImagePath = "";
				fillColor.Image = null;
			}
		}

		private void trkTransparency_Scroll(object sender, EventArgs e)
		{
			// The label changes only on Scroll; for example, a slider value of 75 shows
			// "Transparency: 75".
			lblTransparency.Text = "Transparency: " + trkTransparency.Value.ToString();
		}

		#endregion

		private void chkBorder_CheckedChanged(object sender, EventArgs e)
		{
			// The width list is shown and hidden together with the border color.
			borderColor.Visible = chkBorder.Checked;
			lstBorderWidth.Visible = (chkBorder.Checked);
		}

		private void chkFill_CheckedChanged(object sender, EventArgs e)
		{
			fillColor.Visible = (chkFill.Checked);
		}

		private void borderColor_MouseClick(object sender, MouseEventArgs e)
		{
			frmSelectFill form = null;
			// Only a right-click opens the picker; a left-click on the preview does nothing.
			if (e.Button == MouseButtons.Right)
			{
				form = new frmSelectFill(this.colorHistory);
				// A border takes only a color, so the picker's texture and image controls are
				// hidden.
				form.lblTexture.Visible = false;
				form.lstTextures.Visible = false;
				form.btnCampaignImage.Visible = false;
				form.btnCommonImage.Visible = false;
				form.Text="Border Select";

				form.picResult.BackColor = this.borderColor.BackColor;
				if (form.ShowDialog() == DialogResult.OK)
				{
					borderColor.BackColor = form.picResult.BackColor;
				}
				form.Dispose();
			}
		}

		private void fillColor_MouseClick(object sender, MouseEventArgs e)
		{
			frmSelectFill form = null;
			//Select "Texture":
			if (e.Button == MouseButtons.Right)
			{
				form = new frmSelectFill(this.colorHistory);
				form.currentCampaignName = currentCampaignName;
				form.PopulateTextureList();

				// When a texture is showing, the picker is seeded with that image and its path, so
				// confirming without changes keeps the texture; otherwise it is seeded with the
				// current color.
				if (fillColor.Image != null)
				{
					form.picResult.Image = fillColor.Image;
					form.picResult.BackColor = Color.White;
					form.selectedImagePath = this.shapeSelectedImagePath;
				}
				else
				{
					form.picResult.BackColor = this.fillColor.BackColor;
				}

				if (form.ShowDialog() == DialogResult.OK)
				{
					// Stays true only when the picker returns a non-empty path that does not exist
					// on disk.
					bool blnError = true;
					if ((form.selectedImagePath == ""))
					{
						fillColor.BackColor = form.picResult.BackColor;
						fillColor.Image = null;
						this.shapeSelectedImagePath = "";
						blnError = false;
					}
					else if (File.Exists(form.selectedImagePath))
					{
						//Show the Texture:
						fillColor.Image = Tools.ImageFromFile(form.selectedImagePath);
						// Opaque white is the background behind the texture image.
						fillColor.BackColor = Color.FromArgb(255, 255, 255, 255);
						this.shapeSelectedImagePath = form.selectedImagePath;
						blnError = false;
					}
					if (blnError == true)
					{
						MessageBox.Show("There was a problem retrieving the texture.  File does not exist where expected.");
					}
				}
				form.Dispose();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}



	}
}
