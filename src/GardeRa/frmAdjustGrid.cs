/*
 * Runs a dialog that edits a shared map's grid scale and grid offset live, while it mirrors the
 * owner's scroll bars. On load it copies the owner's scroll bar ranges and positions, then runs
 * Restore, which loads the saved size and offsets into the sliders. Each slider move writes
 * straight into mapInfoRef and invalidates picMapRef, so the owner repaints with the new grid
 * before OK is pressed. The caller must set the three old* fields and the four *Ref fields before
 * the form loads. Cancel reverts through Restore, and OK keeps whatever is in mapInfoRef.
 */
namespace GardeRa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmAdjustGrid : Form
    {
        /// <summary>
        /// Values that Restore and Cancel put back into mapInfoRef; offsets are kept as coarse
        /// slider value times ten plus fine slider value.
        /// </summary>
        public float oldMapSize10f;
        public int oldMapGridX;
        public int oldMapGridY;
        /// <summary>
        /// Shared with the owner, so every handler below changes the live map, not a copy.
        /// </summary>
        public CMapInfo mapInfoRef;
        public PictureBox picMapRef;
        public ScrollBar hScrollMapRef;
        public ScrollBar vScrollMapRef;
        public TrackBar trkSizeLarge;
        public TrackBar trkSizeFine;
        public TrackBar trkGridX;
        public TrackBar trkGridXFine;
        public TrackBar trkGridY;
        public TrackBar trkGridYFine;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        public VScrollBar vScrollMap;
        public HScrollBar hScrollMap;
        public Label lblSize;
        private Button btnCenterFine;
        private Button btnRestore;
        private Button btnCenterXFine;
        private Button btnCenterYFine;
        private Button btnOK;
        private Button btnCancel;
        private Label label5;
        private Container components;

        /// <summary>
        /// If building the controls throws, the form is disposed before the exception is rethrown.
        /// </summary>
        public frmAdjustGrid()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Grid sliders start at -50..0; ApplySize and Restore later set their minimum to minus
        /// half the size. trkSizeFine counts hundredths, so it adds or takes up to 2.00 from the
        /// coarse size.
        /// </summary>
        private void InitializeComponent()
        {
            this.trkSizeLarge = new TrackBar();
            this.trkSizeFine = new TrackBar();
            this.trkGridX = new TrackBar();
            this.trkGridY = new TrackBar();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.vScrollMap = new VScrollBar();
            this.hScrollMap = new HScrollBar();
            this.lblSize = new Label();
            this.btnCenterFine = new Button();
            this.btnRestore = new Button();
            this.trkGridXFine = new TrackBar();
            this.trkGridYFine = new TrackBar();
            this.btnCenterXFine = new Button();
            this.btnCenterYFine = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.label5 = new Label();
            ((ISupportInitialize)this.trkSizeLarge).BeginInit();
            ((ISupportInitialize)this.trkSizeFine).BeginInit();
            ((ISupportInitialize)this.trkGridX).BeginInit();
            ((ISupportInitialize)this.trkGridY).BeginInit();
            ((ISupportInitialize)this.trkGridXFine).BeginInit();
            ((ISupportInitialize)this.trkGridYFine).BeginInit();
            base.SuspendLayout();
            this.trkSizeLarge.LargeChange = 10;
            this.trkSizeLarge.Location = new Point(12, 0x90);
            this.trkSizeLarge.Maximum = 100;
            this.trkSizeLarge.Minimum = 1;
            this.trkSizeLarge.Name = "trkSizeLarge";
            this.trkSizeLarge.Size = new Size(0xe4, 0x2d);
            this.trkSizeLarge.TabIndex = 0;
            this.trkSizeLarge.TickFrequency = 5;
            this.trkSizeLarge.Value = 1;
            this.trkSizeLarge.Scroll += new EventHandler(this.trkSizeLarge_Scroll);
            this.trkSizeFine.LargeChange = 10;
            this.trkSizeFine.Location = new Point(12, 0xd0);
            this.trkSizeFine.Maximum = 200;
            this.trkSizeFine.Minimum = -200;
            this.trkSizeFine.Name = "trkSizeFine";
            this.trkSizeFine.Size = new Size(0xe4, 0x2d);
            this.trkSizeFine.TabIndex = 1;
            this.trkSizeFine.TickFrequency = 5;
            this.trkSizeFine.Scroll += new EventHandler(this.trkSizeFine_Scroll);
            this.trkGridX.Location = new Point(15, 0x19);
            this.trkGridX.Maximum = 0;
            this.trkGridX.Minimum = -50;
            this.trkGridX.Name = "trkGridX";
            this.trkGridX.Size = new Size(0x63, 0x2d);
            this.trkGridX.TabIndex = 2;
            this.trkGridX.TickFrequency = 5;
            this.trkGridX.Scroll += new EventHandler(this.trkGridX_Scroll);
            this.trkGridY.Location = new Point(0x93, 0x19);
            this.trkGridY.Maximum = 0;
            this.trkGridY.Minimum = -50;
            this.trkGridY.Name = "trkGridY";
            this.trkGridY.Size = new Size(0x5d, 0x2d);
            this.trkGridY.TabIndex = 3;
            this.trkGridY.TickFrequency = 5;
            this.trkGridY.Scroll += new EventHandler(this.trkGridY_Scroll);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x13, 0xc0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x48, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Grid Size Fine";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x13, 0x80);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x51, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Grid Size Adjust";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x44, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Grid X Adjust";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x90, 9);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x44, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Grid Y Adjust";
            this.vScrollMap.Location = new Point(0xf3, 9);
            this.vScrollMap.Name = "vScrollMap";
            this.vScrollMap.Size = new Size(0x15, 0xc9);
            this.vScrollMap.TabIndex = 8;
            this.vScrollMap.Scroll += new ScrollEventHandler(this.vScrollMap_Scroll);
            this.hScrollMap.Location = new Point(15, 0xf6);
            this.hScrollMap.Name = "hScrollMap";
            this.hScrollMap.Size = new Size(0xe2, 0x15);
            this.hScrollMap.TabIndex = 9;
            this.hScrollMap.Scroll += new ScrollEventHandler(this.hScrollMap_Scroll);
            this.lblSize.Location = new Point(110, 0x80);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(120, 13);
            this.lblSize.TabIndex = 10;
            this.lblSize.Text = "Size: ??";
            this.btnCenterFine.Location = new Point(0x71, 0xba);
            this.btnCenterFine.Name = "btnCenterFine";
            this.btnCenterFine.Size = new Size(0x1b, 0x13);
            this.btnCenterFine.TabIndex = 11;
            this.btnCenterFine.UseVisualStyleBackColor = true;
            this.btnCenterFine.Click += new EventHandler(this.btnCenterFine_Click);
            this.btnRestore.Location = new Point(0x62, 0x122);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new Size(0x51, 0x20);
            this.btnRestore.TabIndex = 12;
            this.btnRestore.Text = "Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new EventHandler(this.btnRestore_Click);
            this.trkGridXFine.Location = new Point(15, 0x3f);
            this.trkGridXFine.Maximum = 20;
            this.trkGridXFine.Minimum = -20;
            this.trkGridXFine.Name = "trkGridXFine";
            this.trkGridXFine.Size = new Size(0x63, 0x2d);
            this.trkGridXFine.TabIndex = 13;
            this.trkGridXFine.TickFrequency = 2;
            this.trkGridXFine.Scroll += new EventHandler(this.trkGridXFine_Scroll);
            this.trkGridYFine.Location = new Point(0x8d, 0x3f);
            this.trkGridYFine.Maximum = 20;
            this.trkGridYFine.Minimum = -20;
            this.trkGridYFine.Name = "trkGridYFine";
            this.trkGridYFine.Size = new Size(0x63, 0x2d);
            this.trkGridYFine.TabIndex = 14;
            this.trkGridYFine.TickFrequency = 2;
            this.trkGridYFine.Scroll += new EventHandler(this.trkGridYFine_Scroll);
            this.btnCenterXFine.Location = new Point(0x33, 0x5d);
            this.btnCenterXFine.Name = "btnCenterXFine";
            this.btnCenterXFine.Size = new Size(0x1b, 0x13);
            this.btnCenterXFine.TabIndex = 15;
            this.btnCenterXFine.UseVisualStyleBackColor = true;
            this.btnCenterXFine.Click += new EventHandler(this.btnCenterXFine_Click);
            this.btnCenterYFine.Location = new Point(0xb1, 0x5d);
            this.btnCenterYFine.Name = "btnCenterYFine";
            this.btnCenterYFine.Size = new Size(0x1b, 0x13);
            this.btnCenterYFine.TabIndex = 0x10;
            this.btnCenterYFine.UseVisualStyleBackColor = true;
            this.btnCenterYFine.Click += new EventHandler(this.btnCenterYFine_Click);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(12, 0x143);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x51, 0x20);
            this.btnOK.TabIndex = 0x11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(183, 0x143);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x51, 0x20);
            this.btnCancel.TabIndex = 0x12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 0x112);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0xfe, 13);
            this.label5.TabIndex = 0x13;
            this.label5.Text = "NOTE: The Adjust Grid (Points) option may be easier";
            base.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x114, 0x16f);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCenterYFine);
            base.Controls.Add(this.btnCenterXFine);
            base.Controls.Add(this.trkGridYFine);
            base.Controls.Add(this.trkGridXFine);
            base.Controls.Add(this.btnRestore);
            base.Controls.Add(this.btnCenterFine);
            base.Controls.Add(this.lblSize);
            base.Controls.Add(this.hScrollMap);
            base.Controls.Add(this.vScrollMap);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.trkGridY);
            base.Controls.Add(this.trkGridX);
            base.Controls.Add(this.trkSizeFine);
            base.Controls.Add(this.trkSizeLarge);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAdjustGrid";
            this.Text = "Adjust Map Grid";
            base.Load += new EventHandler(this.frmAdjustGrid_Load);
            ((ISupportInitialize)this.trkSizeLarge).EndInit();
            ((ISupportInitialize)this.trkSizeFine).EndInit();
            ((ISupportInitialize)this.trkGridX).EndInit();
            ((ISupportInitialize)this.trkGridY).EndInit();
            ((ISupportInitialize)this.trkGridXFine).EndInit();
            ((ISupportInitialize)this.trkGridYFine).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Joins coarse and fine into one offset, then clamps it to the range from -(size/2)*10 to
        /// 0. With size 30, coarse -12 and fine -5 give -125, which is kept; coarse -15 and fine -8
        /// give -158, which is raised to -150.
        /// </summary>
        private void trkGridX_Scroll(object sender, EventArgs e)
        {
            this.mapInfoRef.mapGridX10 = (this.trkGridX.Value * 10) + this.trkGridXFine.Value;
            if (this.mapInfoRef.mapGridX10 > 0)
            {
                this.mapInfoRef.mapGridX10 = 0;
            }
            if (this.mapInfoRef.mapGridX10 < ((int) (-(this.mapInfoRef.mapSize10f / 2f) * 10f)))
            {
                this.mapInfoRef.mapGridX10 = (int) (-(this.mapInfoRef.mapSize10f / 2f) * 10f);
            }
            this.picMapRef.Invalidate();
        }

        /// <summary>
        /// Same combine-and-clamp as the X handler, for the vertical offset.
        /// </summary>
        private void trkGridY_Scroll(object sender, EventArgs e)
        {
            this.mapInfoRef.mapGridY10 = (this.trkGridY.Value * 10) + this.trkGridYFine.Value;
            if (this.mapInfoRef.mapGridY10 > 0)
            {
                this.mapInfoRef.mapGridY10 = 0;
            }
            if (this.mapInfoRef.mapGridY10 < ((int) (-(this.mapInfoRef.mapSize10f / 2f) * 10f)))
            {
                this.mapInfoRef.mapGridY10 = (int) (-(this.mapInfoRef.mapSize10f / 2f) * 10f);
            }
            this.picMapRef.Invalidate();
        }

        private void trkSizeLarge_Scroll(object sender, EventArgs e)
        {
            this.ApplySize();
        }

        private void trkSizeFine_Scroll(object sender, EventArgs e)
        {
            this.ApplySize();
        }

        /// <summary>
        /// Moving this bar sets the owner's bar to the same position, and the invalidate repaints
        /// the map there.
        /// </summary>
        private void vScrollMap_Scroll(object sender, ScrollEventArgs e)
        {
            this.vScrollMapRef.Value = e.NewValue;
            this.picMapRef.Invalidate();
        }

        private void hScrollMap_Scroll(object sender, ScrollEventArgs e)
        {
            this.hScrollMapRef.Value = e.NewValue;
            this.picMapRef.Invalidate();
        }

        private void btnCenterFine_Click(object sender, EventArgs e)
        {
            this.trkSizeFine.Value = 0;
            this.ApplySize();
        }

        /// <summary>
        /// Size is coarse plus fine hundredths, clamped to 2..100: coarse 10 with fine -150 gives
        /// 8.5, and coarse 1 with fine 50 gives 1.5, which becomes 2.
        /// </summary>
        private void ApplySize()
        {
            float size = this.trkSizeLarge.Value + (this.trkSizeFine.Value / 100f);
            if (size < 2f)
            {
                size = 2f;
            }
            if (size > 100f)
            {
                size = 100f;
            }
            this.mapInfoRef.mapSize10f = size;
            // A grid slider left below the new lower bound is pulled up to it, and its offset is
            // recomputed, before the minimum shrinks. With size 8.5 and the slider at -5, it moves
            // to -4 and the offset floor is (int)-42.5 = -42.
            if ((this.trkGridX.Minimum < (-size / 2f)) && (this.trkGridX.Value < (-size / 2f)))
            {
                this.trkGridX.Value = -((int) (size / 2f));
                this.mapInfoRef.mapGridX10 = (this.trkGridX.Value * 10) + this.trkGridXFine.Value;
                if (this.mapInfoRef.mapGridX10 > 0)
                {
                    this.mapInfoRef.mapGridX10 = 0;
                }
                if (this.mapInfoRef.mapGridX10 < ((int) (-(size / 2f) * 10f)))
                {
                    this.mapInfoRef.mapGridX10 = (int) (-(size / 2f) * 10f);
                }
            }
            if ((this.trkGridY.Minimum < (-size / 2f)) && (this.trkGridY.Value < (-size / 2f)))
            {
                this.trkGridY.Value = -((int) (size / 2f));
                this.mapInfoRef.mapGridY10 = (this.trkGridY.Value * 10) + this.trkGridYFine.Value;
                if (this.mapInfoRef.mapGridY10 > 0)
                {
                    this.mapInfoRef.mapGridY10 = 0;
                }
                if (this.mapInfoRef.mapGridY10 < ((int) (-(size / 2f) * 10f)))
                {
                    this.mapInfoRef.mapGridY10 = (int) (-(size / 2f) * 10f);
                }
            }
            // When the size grows, only the minimum widens; offsets already set are left as they
            // are.
            this.trkGridX.Minimum = (int) (-size / 2f);
            this.trkGridY.Minimum = (int) (-size / 2f);
            this.picMapRef.Invalidate();
            this.lblSize.Text = "Pixels per 10': " + Convert.ToString(size);
        }

        /// <summary>
        /// Puts back the saved values and rebuilds every slider from them.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            this.mapInfoRef.mapSize10f = this.oldMapSize10f;
            this.mapInfoRef.mapGridX10 = this.oldMapGridX;
            this.mapInfoRef.mapGridY10 = this.oldMapGridY;
            // Zero lies inside every range these sliders get, so they are parked there before
            // their minimum changes.
            this.trkGridX.Value = 0;
            this.trkGridY.Value = 0;
            this.trkGridX.Minimum = (int) -(this.mapInfoRef.mapSize10f / 2f);
            this.trkGridY.Minimum = (int) -(this.mapInfoRef.mapSize10f / 2f);
            // Integer division and remainder both truncate toward zero, so -125 splits into coarse
            // -12 and fine -5, which recombine as -12*10 + -5.
            this.trkGridX.Value = this.mapInfoRef.mapGridX10 / 10;
            this.trkGridY.Value = this.mapInfoRef.mapGridY10 / 10;
            this.trkGridXFine.Value = this.mapInfoRef.mapGridX10 % 10;
            this.trkGridYFine.Value = this.mapInfoRef.mapGridY10 % 10;
            this.trkSizeLarge.Value = (int) this.mapInfoRef.mapSize10f;
            // The fractional part becomes hundredths for the fine slider, so a size of 8.5 gives
            // coarse 8 and fine 50.
            this.trkSizeFine.Value = (int) ((this.mapInfoRef.mapSize10f - ((int) this.mapInfoRef.mapSize10f)) * 100f);
            this.lblSize.Text = "Pixels per 10': " + this.mapInfoRef.mapSize10f;
            this.picMapRef.Invalidate();
        }

        private void frmAdjustGrid_Load(object sender, EventArgs e)
        {
            // The scroll bars start where the main window's are, and the sliders from the map, as
            // Restore sets them.
            this.hScrollMap.Maximum = this.hScrollMapRef.Maximum;
            // LargeChange is copied with Maximum because together they set the highest value a
            // scroll bar can reach, so both bars cover the same positions.
            this.hScrollMap.LargeChange = this.hScrollMapRef.LargeChange;
            this.hScrollMap.Value = this.hScrollMapRef.Value;
            this.vScrollMap.Maximum = this.vScrollMapRef.Maximum;
            this.vScrollMap.LargeChange = this.vScrollMapRef.LargeChange;
            this.vScrollMap.Value = this.vScrollMapRef.Value;
            this.btnRestore_Click(null, null);
        }

        /// <summary>
        /// Setting Value in code does not raise Scroll, so the handler is called directly to
        /// recompute mapGridX10 and repaint.
        /// </summary>
        private void btnCenterXFine_Click(object sender, EventArgs e)
        {
            this.trkGridXFine.Value = 0;
            this.trkGridXFine_Scroll(null, null);
        }

        private void btnCenterYFine_Click(object sender, EventArgs e)
        {
            this.trkGridYFine.Value = 0;
            this.trkGridYFine_Scroll(null, null);
        }

        private void trkGridXFine_Scroll(object sender, EventArgs e)
        {
            this.mapInfoRef.mapGridX10 = (this.trkGridX.Value * 10) + this.trkGridXFine.Value;
            if (this.mapInfoRef.mapGridX10 > 0)
            {
                this.mapInfoRef.mapGridX10 = 0;
            }
            if (this.mapInfoRef.mapGridX10 < ((int) (-(this.mapInfoRef.mapSize10f / 2f) * 10f)))
            {
                this.mapInfoRef.mapGridX10 = (int) (-(this.mapInfoRef.mapSize10f / 2f) * 10f);
            }
            this.picMapRef.Invalidate();
        }

        private void trkGridYFine_Scroll(object sender, EventArgs e)
        {
            this.mapInfoRef.mapGridY10 = (this.trkGridY.Value * 10) + this.trkGridYFine.Value;
            if (this.mapInfoRef.mapGridY10 > 0)
            {
                this.mapInfoRef.mapGridY10 = 0;
            }
            if (this.mapInfoRef.mapGridY10 < ((int) (-(this.mapInfoRef.mapSize10f / 2f) * 10f)))
            {
                this.mapInfoRef.mapGridY10 = (int) (-(this.mapInfoRef.mapSize10f / 2f) * 10f);
            }
            this.picMapRef.Invalidate();
        }

        /// <summary>
        /// Reverts the live map to the saved values; the button's DialogResult then closes the
        /// form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.btnRestore_Click(null, null);
        }

        /// <summary>
        /// The edits already sit in mapInfoRef, and the button's DialogResult closes the form, so
        /// nothing else runs here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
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
