/*
 * Edits a shared CMapGridSettings object in place. Choosing a thickness or clicking one of the
 * eight color swatches writes straight into it and sets boolRef.value to true. The thickness and
 * color held at construction are saved; Cancel, or any close without an OK result, writes them
 * back, while OK only closes the dialog and keeps the live edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa 
{
	///<summary>Summary description for Form_ gridsettings.</summary>
    public class frmGridSettings : Form
    {
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Set to true on every edit and never cleared by this form.
        /// </summary>
        public CBool boolRef;
        public CMapGridSettings gridSettingsRef;
        public ListBox lstThickness;
        /// <summary>
        /// oldThickness and oldColor are the snapshot that btnCancel_Click restores.
        /// </summary>
        private int oldThickness;
        private Color oldColor;
        private Label label1;
        private PictureBox picColor1;
        private PictureBox picColor2;
        private PictureBox picColor3;
        private PictureBox picColor4;
        private PictureBox picColor5;
        private PictureBox picColor6;
        private PictureBox picColor7;
        private PictureBox picColor8;
        private PictureBox picColor;
        private Label label2;
        private Container components;

        public frmGridSettings(CBool p_boolRef, CMapGridSettings p_gridSettingsRef)
        {
            bool initialized = false;
            try
            {
                this.InitializeComponent();
                this.gridSettingsRef = p_gridSettingsRef;
                this.oldThickness = p_gridSettingsRef.thickness;
                this.oldColor = p_gridSettingsRef.color;
                this.boolRef = p_boolRef;

                // Setting SelectedIndex here raises lstThickness_SelectedIndexChanged, which
                // writes the same thickness back and sets boolRef.value to true. This is why both
                // references must be assigned first. A thickness outside -1 to 3 makes the ListBox
                // throw, and the finally block then disposes the form.
                this.lstThickness.SelectedIndex = this.oldThickness;
                this.picColor.BackColor = this.oldColor;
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

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lstThickness = new ListBox();
            this.label1 = new Label();
            this.picColor1 = new PictureBox();
            this.picColor2 = new PictureBox();
            this.picColor3 = new PictureBox();
            this.picColor4 = new PictureBox();
            this.picColor5 = new PictureBox();
            this.picColor6 = new PictureBox();
            this.picColor7 = new PictureBox();
            this.picColor8 = new PictureBox();
            this.picColor = new PictureBox();
            this.label2 = new Label();
            ((ISupportInitialize)(this.picColor1)).BeginInit();
            ((ISupportInitialize)(this.picColor2)).BeginInit();
            ((ISupportInitialize)(this.picColor3)).BeginInit();
            ((ISupportInitialize)(this.picColor4)).BeginInit();
            ((ISupportInitialize)(this.picColor5)).BeginInit();
            ((ISupportInitialize)(this.picColor6)).BeginInit();
            ((ISupportInitialize)(this.picColor7)).BeginInit();
            ((ISupportInitialize)(this.picColor8)).BeginInit();
            ((ISupportInitialize)(this.picColor)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(11, 0x74);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x58, 0x20);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x7f, 0x74);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x58, 0x20);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // lstThickness
            // 
            this.lstThickness.FormattingEnabled = true;
            this.lstThickness.Items.AddRange(new object[] { "Hairline", "Thin", "Thick", "V. Thick" });

            this.lstThickness.Location = new Point(0x7f, 0x20);
            this.lstThickness.Name = "lstThickness";
            this.lstThickness.Size = new Size(0x52, 0x38);
            this.lstThickness.TabIndex = 2;
            this.lstThickness.SelectedIndexChanged += new EventHandler(lstThickness_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(0x7c, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Thickness";
            // 
            // picColor1
            // 
            this.picColor1.BackColor = Color.Black;
            this.picColor1.BorderStyle = BorderStyle.Fixed3D;
            this.picColor1.Location = new Point(0x17, 70);
            this.picColor1.Name = "picColor1";
            this.picColor1.Size = new Size(0x10, 0x10);
            this.picColor1.TabIndex = 4;
            this.picColor1.TabStop = false;
            this.picColor1.Click += new EventHandler(picColor8_Click);
            // 
            // picColor2
            // 
            this.picColor2.BackColor = Color.Gray;
            this.picColor2.BorderStyle = BorderStyle.Fixed3D;
            this.picColor2.Location = new Point(0x27, 70);
            this.picColor2.Name = "picColor2";
            this.picColor2.Size = new Size(0x10, 0x10);
            this.picColor2.TabIndex = 5;
            this.picColor2.TabStop = false;
            this.picColor2.Click += new EventHandler(picColor8_Click);
            // 
            // picColor3
            // 
            this.picColor3.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.picColor3.BorderStyle = BorderStyle.Fixed3D;
            this.picColor3.Location = new Point(0x37, 70);
            this.picColor3.Name = "picColor3";
            this.picColor3.Size = new Size(0x10, 0x10);
            this.picColor3.TabIndex = 6;
            this.picColor3.TabStop = false;
            this.picColor3.Click += new EventHandler(picColor8_Click);
            // 
            // picColor4
            // 
            this.picColor4.BackColor = Color.White;
            this.picColor4.BorderStyle = BorderStyle.Fixed3D;
            this.picColor4.Location = new Point(0x47, 70);
            this.picColor4.Name = "picColor4";
            this.picColor4.Size = new Size(0x10, 0x10);
            this.picColor4.TabIndex = 7;
            this.picColor4.TabStop = false;
            this.picColor4.Click += new EventHandler(picColor8_Click);
            // 
            // picColor5
            // 
            this.picColor5.BackColor = Color.Cyan;
            this.picColor5.BorderStyle = BorderStyle.Fixed3D;
            this.picColor5.Location = new Point(0x17, 0x56);
            this.picColor5.Name = "picColor5";
            this.picColor5.Size = new Size(0x10, 0x10);
            this.picColor5.TabIndex = 8;
            this.picColor5.TabStop = false;
            this.picColor5.Click += new EventHandler(picColor8_Click);
            // 
            // picColor6
            // 
            this.picColor6.BackColor = Color.FromArgb(0xff, 0x80, 0xff);
            this.picColor6.BorderStyle = BorderStyle.Fixed3D;
            this.picColor6.Location = new Point(0x27, 0x56);
            this.picColor6.Name = "picColor6";
            this.picColor6.Size = new Size(0x10, 0x10);
            this.picColor6.TabIndex = 9;
            this.picColor6.TabStop = false;
            this.picColor6.Click += new EventHandler(picColor8_Click);
            // 
            // picColor7
            // 
            this.picColor7.BackColor = Color.FromArgb(0xff, 0xff, 0x80);
            this.picColor7.BorderStyle = BorderStyle.Fixed3D;
            this.picColor7.Location = new Point(0x37, 0x56);
            this.picColor7.Name = "picColor7";
            this.picColor7.Size = new Size(0x10, 0x10);
            this.picColor7.TabIndex = 10;
            this.picColor7.TabStop = false;
            this.picColor7.Click += new EventHandler(picColor8_Click);
            // 
            // picColor8
            // 
            this.picColor8.BackColor = Color.Red;
            this.picColor8.BorderStyle = BorderStyle.Fixed3D;
            this.picColor8.Location = new Point(0x47, 0x56);
            this.picColor8.Name = "picColor8";
            this.picColor8.Size = new Size(0x10, 0x10);
            this.picColor8.TabIndex = 11;
            this.picColor8.TabStop = false;
            this.picColor8.Click += new EventHandler(picColor8_Click);
            // 
            // picColor
            // 
            this.picColor.BackColor = Color.Black;
            this.picColor.BorderStyle = BorderStyle.Fixed3D;
            this.picColor.Location = new Point(0x27, 0x20);
            this.picColor.Name = "picColor";
            this.picColor.Size = new Size(0x20, 0x20);
            this.picColor.TabIndex = 12;
            this.picColor.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(0x23, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x24, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Color";
            // 
            // frmGridSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(0xe3, 160);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.picColor);
            this.Controls.Add(this.picColor8);
            this.Controls.Add(this.picColor7);
            this.Controls.Add(this.picColor6);
            this.Controls.Add(this.picColor5);
            this.Controls.Add(this.picColor4);
            this.Controls.Add(this.picColor3);
            this.Controls.Add(this.picColor2);
            this.Controls.Add(this.picColor1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstThickness);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGridSettings";
            this.Text = "Grid Settings";
            this.FormClosed += new FormClosedEventHandler(frmGridSettings_FormClosed);
            ((ISupportInitialize)(this.picColor1)).EndInit();
            ((ISupportInitialize)(this.picColor2)).EndInit();
            ((ISupportInitialize)(this.picColor3)).EndInit();
            ((ISupportInitialize)(this.picColor4)).EndInit();
            ((ISupportInitialize)(this.picColor5)).EndInit();
            ((ISupportInitialize)(this.picColor6)).EndInit();
            ((ISupportInitialize)(this.picColor7)).EndInit();
            ((ISupportInitialize)(this.picColor8)).EndInit();
            ((ISupportInitialize)(this.picColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An OK result keeps frmGridSettings_FormClosed from reverting the edits.
            this.DialogResult = DialogResult.OK; // close dialog
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel's DialogResult of Cancel closes the form, and FormClosed then calls this
            // handler again, restoring the same values a second time.
            this.gridSettingsRef.thickness = this.oldThickness;
            this.gridSettingsRef.color = this.oldColor;
        }

        /// <summary>
        /// Closed otherwise than by OK (the close box too), the live changes are undone as by
        /// Cancel.
        /// </summary>
        private void frmGridSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                btnCancel_Click(sender, e);
            }
        }

        private void lstThickness_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The row index is the stored thickness code: 0 Hairline, 1 Thin, 2 Thick, 3 V. Thick.
            this.gridSettingsRef.thickness = this.lstThickness.SelectedIndex;
            this.boolRef.value = true;
        }

        /// <summary>
        /// Handles clicks for all eight swatches and copies the sender's BackColor. For example,
        /// clicking picColor5 sets both the preview and gridSettingsRef.color to Cyan.
        /// </summary>
        private void picColor8_Click(object sender, EventArgs e)
        {
            this.picColor.BackColor = ((PictureBox)sender).BackColor;

            this.gridSettingsRef.color = this.picColor.BackColor;
            this.boolRef.value = true;
        }

        /// <summary>
        /// Disposes the components container and then the base Form; the finally block runs the
        /// base disposal even if the container throws.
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
