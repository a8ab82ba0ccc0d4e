/*
 * Shows a fixed dialog for picking an area effect's style, size, direction, transparency, inner
 * radius, color and visibility, and exposes those controls as public fields. Choosing a style
 * rebuilds the direction list and shows the inner-radius list only for the first style, Circle.
 * SelectEffectSize turns a numeric size code into a row of the size list, whose rows are not in
 * code order. The chosen color is held only as btnColor's BackColor, which btnColor_Click updates.
 * The OK button sets the form's DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa
{
    public class frmEffect : Form
    {
        public ListBox lstAngle;
        private Label label1;
        public ListBox lstSize;
        private Label label2;
        public ListBox lstStyle;
        private Label label3;
        public Button btnColor;
        private Button btnOk;
        public CheckBox chkVisible;
        private Label label4;
        public ListBox lstTransparency;
        public ListBox lstInnerRadius;
        private Label lblInnerRadius;
        private Container components;

        public frmEffect()
        {
            // If InitializeComponent throws, initialized stays false, and the finally block
            // disposes the half-built form before the exception leaves the constructor.
            bool initialized = false;
            try
            {
                //
                // Required for Windows Form Designer support
                //
                this.InitializeComponent();
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The null check is needed because InitializeComponent never creates the components
        /// container.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.lstAngle = new ListBox();
            this.label1 = new Label();
            this.lstSize = new ListBox();
            this.label2 = new Label();
            this.lstStyle = new ListBox();
            this.label3 = new Label();
            this.btnColor = new Button();
            this.btnOk = new Button();
            this.chkVisible = new CheckBox();
            this.label4 = new Label();
            this.lstTransparency = new ListBox();
            this.lstInnerRadius = new ListBox();
            this.lblInnerRadius = new Label();
            this.SuspendLayout();

            // 
            // lstAngle
            // 
            this.lstAngle.FormattingEnabled = true;
            this.lstAngle.Items.AddRange(new object[] { "    0 - Up", "  90 - Right", "180 - Down", "270 - Left" });

            this.lstAngle.Location = new Point(0xf5, 0x19);
            this.lstAngle.Name = "lstAngle";
            this.lstAngle.Size = new Size(0x44, 0x38);
            this.lstAngle.TabIndex = 0;

            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0xf2, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x31, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Direction";

            // 
            // lstSize
            // 
            this.lstSize.FormattingEnabled = true;
            this.lstSize.Items.AddRange(new object[] { "1 square", "5' (Blast 1)", "10' (Blast 2)", "15' (Blast 3, Burst 1)", "20' (Blast 4)", "25' (Blast 5, Burst 2)", "30' (Blast 6)", "35' (Blast 7, Burst 3)", "40' (Blast 8)", "45' (Blast 9, Burst 4)", "50' (Blast 10)", "55' (Blast 11, Burst 5)", "60' (Blast 12)", "70' (Blast 14)", "80' (Blast 16)" });

            this.lstSize.Location = new Point(0x76, 0x19);
            this.lstSize.Name = "lstSize";
            this.lstSize.Size = new Size(0x76, 0xc7);
            this.lstSize.TabIndex = 2;

            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x73, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x1b, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Size";

            // 
            // lstStyle
            // 
            this.lstStyle.FormattingEnabled = true;
            this.lstStyle.Items.AddRange(new object[] { 
					"Circle", 
					"Cone - straight", "Cone - angled", 
					"Box (diameter)", "Diamond" });
            this.lstStyle.Location = new Point(15, 25);
            this.lstStyle.Name = "lstStyle";
            this.lstStyle.Size = new Size(90, 0x45);
            this.lstStyle.TabIndex = 4;
            this.lstStyle.SelectedIndexChanged += new EventHandler(lstStyle_SelectedIndexChanged);

            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(30, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Style";

            // 
            // btnColor
            // 
            this.btnColor.Location = new Point(15, 0x69);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(90, 0x29);
            this.btnColor.TabIndex = 6;
            this.btnColor.Text = "Color";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new EventHandler(btnColor_Click);

            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(0x84, 0xea);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x57, 0x21);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(btnOk_Click);

            // 
            // chkVisible
            // 
            this.chkVisible.AutoSize = true;
            this.chkVisible.Location = new Point(15, 0xad);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.Size = new Size(0x38, 0x11);
            this.chkVisible.TabIndex = 8;
            this.chkVisible.Text = "Visible";
            this.chkVisible.UseVisualStyleBackColor = true;

            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0xf2, 0x54);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x48, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Transparency";
            // 
            // lstTransparency
            // 
            this.lstTransparency.FormattingEnabled = true;
            this.lstTransparency.Items.AddRange(new object[] { "Solid", "Thick", "Medium", "Thin" });
            this.lstTransparency.Location = new Point(0xf5, 100);
            this.lstTransparency.Name = "lstTransparency";
            this.lstTransparency.Size = new Size(0x44, 0x38);
            this.lstTransparency.TabIndex = 10;
            // 
            // lstInnerRadius
            // 
            this.lstInnerRadius.FormattingEnabled = true;
            this.lstInnerRadius.Items.AddRange(new object[] { 
					"0 squares", "1 square", "2 squares", "3 squares", 
					"4 squares", "5 squares", "6 squares"});
            this.lstInnerRadius.Location = new Point(0xf5, 0xad);
            this.lstInnerRadius.Name = "lstInnerRadius";
            this.lstInnerRadius.Size = new Size(0x45, 0x5f);
            this.lstInnerRadius.TabIndex = 11;
            this.lstInnerRadius.Visible = false;
            // 
            // lblInnerRadius
            // 
            this.lblInnerRadius.AutoSize = true;
            this.lblInnerRadius.Location = new Point(0xf2, 0x9f);
            this.lblInnerRadius.Name = "lblInnerRadius";
            this.lblInnerRadius.Size = new Size(0x6d, 13);
            this.lblInnerRadius.TabIndex = 12;
            this.lblInnerRadius.Text = "Inner size (Circle only)";
            this.lblInnerRadius.Visible = false;
            // 
            // frmEffect
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(0x165, 0x117);
            this.Controls.Add(this.lblInnerRadius);
            this.Controls.Add(this.lstInnerRadius);
            this.Controls.Add(this.lstTransparency);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkVisible);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lstStyle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstAngle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEffect";
            this.Text = "?? Effect";
            this.Load += new EventHandler(this.frmEffect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>private void btnColor_Click(object sender, EventArgs e)</summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            // The sixteen custom-color slots are refilled every time the dialog opens, so any
            // custom colors the user saved there earlier are replaced.
            int[] colors = null;
            ColorDialog dialog = null;

            dialog = new ColorDialog();
            colors = new int[] { 0, 0x80ff, 0xffffff, 0x808080, 0xc000, 0xffc080, 0xffff, 0xff0000, 0xff, 0x8000c0, 0xc08080, 0x808080, 0xc04080, 0x4080c0, 0x804080, 0x804040 };
            dialog.CustomColors = colors;

            // Starting the dialog on the button's current color lets Cancel leave it unchanged.
            // Only an OK result writes the new color back.
            dialog.Color = this.btnColor.BackColor;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.btnColor.BackColor = dialog.Color;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            base.DialogResult = DialogResult.OK;
        }

        private void lstStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Style rows are 0 Circle, 1 Cone straight, 2 Cone angled, 3 Box and 4 Diamond. Index
            // -1, meaning no selection, falls to the default case. Every branch replaces the
            // designer's direction rows and selects row 0, so lstAngle always has a selection
            // after a style change.
            int selectedIndex = this.lstStyle.SelectedIndex;
            switch (selectedIndex)
            {
                case 1:
                    this.lstAngle.Items.Clear();
                    this.lstAngle.Items.Add("Up");
                    this.lstAngle.Items.Add("Right");
                    this.lstAngle.Items.Add("Down");
                    this.lstAngle.Items.Add("Left");
                    this.lstAngle.SelectedIndex = 0;
                    break;

                case 2:
                    this.lstAngle.Items.Clear();
                    this.lstAngle.Items.Add("Upper Right");
                    this.lstAngle.Items.Add("Lower Right");
                    this.lstAngle.Items.Add("Lower Left");
                    this.lstAngle.Items.Add("Upper Left");
                    this.lstAngle.SelectedIndex = 0;
                    break;

                default:
                    this.lstAngle.Items.Clear();
                    this.lstAngle.Items.Add("n/a");
                    this.lstAngle.SelectedIndex = 0;
                    break;
            }
            // Inner size applies only to Circle. For any other style it is reset to row 0, "0
            // squares", before being hidden, so a hidden nonzero value is not left selected.
            if (this.lstStyle.SelectedIndex == 0)
            {
                this.lstInnerRadius.Visible = true;
                this.lblInnerRadius.Visible = true;
            }
            else
            {
                this.lstInnerRadius.SelectedIndex = 0;
                this.lstInnerRadius.Visible = false;
                this.lblInnerRadius.Visible = false;
            }
        }

        private void frmEffect_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Codes 0 to 4 select rows 0 to 4. Codes 5 to 10 select rows 6, 8, 10, 12, 13 and 14.
        /// Codes 11 to 14 select the Burst rows 5, 7, 9 and 11. For example, code 11 selects row 5,
        /// "25' (Blast 5, Burst 2)", and code 7 selects row 10, "50' (Blast 10)".
        /// </summary>
        public void SelectEffectSize(int p_size)
        {
            switch (p_size)
            {
                case 0:
                    this.lstSize.SelectedIndex = 0;
                    return;

                case 1:
                    this.lstSize.SelectedIndex = 1;
                    return;

                case 2:
                    this.lstSize.SelectedIndex = 2;
                    return;

                case 3:
                    this.lstSize.SelectedIndex = 3;
                    return;

                case 4:
                    this.lstSize.SelectedIndex = 4;
                    return;

                case 5:
                    this.lstSize.SelectedIndex = 6;
                    return;

                case 6:
                    this.lstSize.SelectedIndex = 8;
                    return;

                case 7:
                    this.lstSize.SelectedIndex = 10;
                    return;

                case 8:
                    this.lstSize.SelectedIndex = 12;
                    return;

                case 9:
                    this.lstSize.SelectedIndex = 13;
                    return;

                case 10:
                    this.lstSize.SelectedIndex = 14;
                    return;

                case 11:
                    this.lstSize.SelectedIndex = 5;
                    return;

                case 12:
                    this.lstSize.SelectedIndex = 7;
                    return;

                case 13:
                    this.lstSize.SelectedIndex = 9;
                    return;

                case 14:
                    this.lstSize.SelectedIndex = 11;
                    return;
            }
            // Any code outside 0 to 14, including a negative one, falls through to row 0, "1
            // square".
            this.lstSize.SelectedIndex = 0;
        }

        /// <summary>
        /// The finally block makes sure the base Form is disposed even if disposing the components
        /// container throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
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
