/*
 * Runs a modal dialog where the user picks a fill, either a solid colour or a texture image, and
 * keeps a shared recent-colour history up to date. The caller passes in the history array. The
 * form reads it to draw swatches on load and rewrites it in place when OK is pressed with a colour
 * chosen. Palette swatches, history swatches and the custom colour picker set picResult's
 * background and clear selectedImagePath, while choosing a texture loads its image and records its
 * path, so an empty path marks the result as a colour. The texture list is built from index files,
 * and the two add buttons open a separate editor and then rebuild that list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa
{
    public class frmSelectFill : Form
    {
        public ListBox lstTextures;
        public Label lblTexture;
        public PictureBox picResult;
        /// <summary>
        /// This is the same array object the caller passed, not a copy, so the shifts btnOK_Click
        /// makes are visible to the caller without any return value.
        /// </summary>
        public Color[] colorHistoryRef;      

        /// <summary>
        /// An empty string means the fill is the colour in picResult.BackColor; otherwise it holds
        /// the relative path of the chosen texture, as built by PopulateTextureList.
        /// </summary>
        public string selectedImagePath;
        /// <summary>
        /// Folder name under campaigns used by PopulateTextureList and the Add Campaign button; the
        /// constructor leaves it empty, so it needs setting before those run.
        /// </summary>
        public string currentCampaignName;

        private GroupBox groupBox1;
        private Button btnCustomColor;
        public Button btnCampaignImage;
        public Button btnCommonImage;
        private Button btnOK;
        private Button btnCancel;
        private ToolTip toolTip1;
        private IContainer components;

        /// <summary>
        /// Starts in colour mode with an empty path and campaign name, and keeps the history array
        /// by reference.
        /// </summary>
        public frmSelectFill(Color[] p_colorHistory)
        {
            InitializeComponent();
            colorHistoryRef = p_colorHistory;
            selectedImagePath = "";
            currentCampaignName = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Enter runs btnOK_Click through AcceptButton, while Cancel (or Escape)
        /// closes the form with DialogResult.Cancel and runs no handler, so only OK changes the
        /// history.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstTextures = new System.Windows.Forms.ListBox();
            this.lblTexture = new System.Windows.Forms.Label();
            this.picResult = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCustomColor = new System.Windows.Forms.Button();
            this.btnCampaignImage = new System.Windows.Forms.Button();
            this.btnCommonImage = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picResult)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstTextures
            // 
            this.lstTextures.FormattingEnabled = true;
            this.lstTextures.Location = new System.Drawing.Point(12, 25);
            this.lstTextures.Name = "lstTextures";
            this.lstTextures.Size = new System.Drawing.Size(120, 121);
            this.lstTextures.Sorted = true;
            this.lstTextures.TabIndex = 0;
            this.lstTextures.SelectedIndexChanged += new System.EventHandler(this.lstTextures_SelectedIndexChanged);
            // 
            // lblTexture
            // 
            this.lblTexture.AutoSize = true;
            this.lblTexture.Location = new System.Drawing.Point(9, 9);
            this.lblTexture.Name = "lblTexture";
            this.lblTexture.Size = new System.Drawing.Size(48, 13);
            this.lblTexture.TabIndex = 1;
            this.lblTexture.Text = "Textures";
            // 
            // picResult
            // 
            this.picResult.BackColor = System.Drawing.Color.White;
            this.picResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picResult.Location = new System.Drawing.Point(153, 25);
            this.picResult.Name = "picResult";
            this.picResult.Size = new System.Drawing.Size(100, 100);
            this.picResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picResult.TabIndex = 2;
            this.picResult.TabStop = false;
            this.picResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picResult_MouseDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCustomColor);
            this.groupBox1.Location = new System.Drawing.Point(12, 184);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 132);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Colors";
            // 
            // btnCustomColor
            // 
            this.btnCustomColor.Location = new System.Drawing.Point(106, 101);
            this.btnCustomColor.Name = "btnCustomColor";
            this.btnCustomColor.Size = new System.Drawing.Size(100, 25);
            this.btnCustomColor.TabIndex = 5;
            this.btnCustomColor.Text = "Select Custom";
            this.btnCustomColor.UseVisualStyleBackColor = true;
            this.btnCustomColor.Click += new System.EventHandler(this.btnCustomColor_Click);
            // 
            // btnCampaignImage
            // 
            this.btnCampaignImage.Location = new System.Drawing.Point(118, 152);
            this.btnCampaignImage.Name = "btnCampaignImage";
            this.btnCampaignImage.Size = new System.Drawing.Size(100, 26);
            this.btnCampaignImage.TabIndex = 4;
            this.btnCampaignImage.Text = "Add Campaign";
            this.btnCampaignImage.UseVisualStyleBackColor = true;
            this.btnCampaignImage.Click += new System.EventHandler(this.btnCampaignImage_Click);
            // 
            // btnCommonImage
            // 
            this.btnCommonImage.Location = new System.Drawing.Point(12, 152);
            this.btnCommonImage.Name = "btnCommonImage";
            this.btnCommonImage.Size = new System.Drawing.Size(100, 26);
            this.btnCommonImage.TabIndex = 5;
            this.btnCommonImage.Text = "Add Common";
            this.btnCommonImage.UseVisualStyleBackColor = true;
            this.btnCommonImage.Click += new System.EventHandler(this.btnCommonImage_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(12, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 29);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(241, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 29);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSelectFill
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(341, 363);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCommonImage);
            this.Controls.Add(this.btnCampaignImage);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.picResult);
            this.Controls.Add(this.lblTexture);
            this.Controls.Add(this.lstTextures);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectFill";
            this.Text = "Fill Select";
            this.Load += new System.EventHandler(this.frmSelectFill_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picResult)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Adds the chosen colour to the history only when no texture is selected. A colour already
        /// present, compared by ARGB so alpha counts, stays where it is. Otherwise every entry
        /// moves one slot toward the end, the last one drops off, and the new colour goes in at
        /// index 0: history [A, B, C] plus new colour D becomes [D, A, B]. Setting DialogResult
        /// closes the modal form with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (selectedImagePath == "")
            {
                int i;

                bool ColorIsPresent = false;

                for (i = 0; i < colorHistoryRef.Length; i++)
                {
                    if (colorHistoryRef[i].ToArgb() == picResult.BackColor.ToArgb())
                    {
                        ColorIsPresent = true;
                    }
                }

                if (ColorIsPresent == false)
                {
                    // Walks backwards so each slot is read before it is overwritten; walking
                    // forward would copy element 0 into every slot.
                    for (i = (colorHistoryRef.Length - 1); i > 0; i--)
                    {
                        colorHistoryRef[i] = colorHistoryRef[i - 1];
                    }

                    colorHistoryRef[0] = picResult.BackColor;
                }
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens the standard colour picker with its 16 custom-colour slots preloaded: slot 0 holds
        /// the current fill, slots 1 to 15 come from the history, and any slots left over stay
        /// white.
        /// </summary>
        private void btnCustomColor_Click(object sender, EventArgs e)
        {            
            int i;

            int[] custColors = null;

            ColorDialog dlgColor = null;

            dlgColor = new ColorDialog();                

            dlgColor.Color = picResult.BackColor;

            custColors = new int[16];

            custColors[0] = 0;
            custColors[1] = 0;
            custColors[2] = 0;
            custColors[3] = 0;
            custColors[4] = 0;
            custColors[5] = 0;
            custColors[6] = 0;
            custColors[7] = 0;
            custColors[8] = 0;
            custColors[9] = 0;
            custColors[10] = 0;
            custColors[11] = 0;
            custColors[12] = 0;
            custColors[13] = 0;
            custColors[14] = 0;
            custColors[15] = 0;

            for (i = 0; i < 16; i++)
            {
                // CustomColors takes integers in Windows BGR order, hence the conversion; every
                // slot starts white before real entries overwrite some of them.
                custColors[i] = Tools.ConvertColorToBBGGRR(Color.White);
            }                

            custColors[0] = Tools.ConvertColorToBBGGRR(picResult.BackColor);

            if (colorHistoryRef != null)
            {
                // Copies history entries 0 through Length-2, capped at 15 so that i+1 stays inside
                // the 16 slots. A 10-entry history fills slots 1 to 9 and leaves 10 to 15 white,
                // while a 20-entry history fills slots 1 to 15.
                for (i = 0; i < (colorHistoryRef.Length - 1) && i < 15; i++)
                {
                    custColors[i + 1] = Tools.ConvertColorToBBGGRR(colorHistoryRef[i]);
                }
            }

            dlgColor.CustomColors = custColors;

            dlgColor.Color = picResult.BackColor;

            // Only OK changes the fill; picking a colour drops any texture and returns to colour
            // mode by clearing the path.
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                picResult.Image = null;
                picResult.BackColor = dlgColor.Color;
                selectedImagePath = "";
            }
        }

        /// <summary>
        /// Adds clickable 12-pixel swatches to the Colors group: a fixed palette in five rows, then
        /// one row for the history below it.
        /// </summary>
        private void frmSelectFill_Load(object sender, EventArgs e)
        {
            int k;

            PictureBox tmpColor = null;
            PictureBox panColor = null;

            int r = 0, g = 0, b = 0;

            // Each channel steps through 0, 64, 128, 192 and 255. Adding 64 to 192 gives exactly
            // 256, which is clamped to 255, and the next step goes past 256, resetting that
            // channel to 0 and carrying into the next one. Red changes fastest, so each column of
            // five keeps green and blue fixed. That yields 125 colours in columns 0 to 24. Once
            // blue passes 255 the range check fails, and the rest of the 26 by 5 grid gets no
            // swatch.
            for (int c = 0; c < 26; c++)
            {
                for (int d = 0; d < 5; d++)
                {
                    if (r < 256 && g < 256 && b < 256)
                    {
                        panColor = new PictureBox();
                        panColor.Left = (c * 12) + 5;
                        panColor.Top = (d * 12) + 12;
                        panColor.Width = 12;
                        panColor.Height = 12;

                        panColor.BorderStyle = BorderStyle.Fixed3D;

                        panColor.BackColor = Color.FromArgb(255, r, g, b);

                        panColor.MouseDown += new MouseEventHandler(this.ColorHandler);

                        toolTip1.SetToolTip(panColor, r + ", " + g + ", " + b);

                        this.groupBox1.Controls.Add(panColor);

                        r += 64;

                        if (r == 256)
                            r = 255;
                        else if (r > 256)
                        {
                            r = 0;
                            g += 64;

                            if (g == 256)
                                g = 255;
                            else if (g > 256)
                            {
                                g = 0;
                                b += 64;

                                if (b == 256)
                                    b = 255;
                            }
                        }
                    }
                }
            }

            if (colorHistoryRef != null)
            {
                // History swatches sit at top 84, below the palette rows that end at 72, placed
                // left to right in history order. Each colour is rebuilt with alpha 255 so the
                // swatch draws opaque.
                for (k = 0; k < colorHistoryRef.Length; k++)
                {
                    tmpColor = new PictureBox();
                    tmpColor.Left = (k * 12) + 5;
                    tmpColor.Top = 60 + 24;
                    tmpColor.Width = 12;
                    tmpColor.Height = 12;

                    tmpColor.BorderStyle = BorderStyle.Fixed3D;

                    tmpColor.BackColor = Color.FromArgb(255, colorHistoryRef[k].R, colorHistoryRef[k].G, colorHistoryRef[k].B);

                    tmpColor.MouseDown += new MouseEventHandler(this.ColorHandler);

                    toolTip1.SetToolTip(tmpColor, colorHistoryRef[k].R + ", " + colorHistoryRef[k].G + ", " + colorHistoryRef[k].B);

                    this.groupBox1.Controls.Add(tmpColor);
                }
            }
        }

        /// <summary>
        /// Shared by palette and history swatches: a left click copies the swatch's background into
        /// the preview and returns to colour mode, and other mouse buttons are ignored.
        /// </summary>
        private void ColorHandler(object sender, MouseEventArgs e)
        {            
            if (e.Button == MouseButtons.Left)
            {
                picResult.Image = null;                
                picResult.BackColor = ((PictureBox)sender).BackColor;
                selectedImagePath = "";
            }
        }

        private void picResult_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the list from two index files, each read as pairs of lines: a display name
        /// followed by a file name relative to that index's folder. Common entries get a (c)
        /// prefix. The paths are relative, so they resolve against the process's current directory.
        /// </summary>
        public void PopulateTextureList()
        {
            int i;

            string[] indexLines = null;

            CPortraitFileListItem commonTexture = null;

            string[] textureIndexLines = null;

            CPortraitFileListItem campaignTexture = null;

            lstTextures.Items.Clear();

            if (System.IO.File.Exists("textures/index.txt"))
            {
                indexLines = System.IO.File.ReadAllLines("textures/index.txt");

                for (i = 0; i < (indexLines.Length - 1); i += 2)
                {
                    commonTexture = new CPortraitFileListItem();
                    commonTexture.commonName = "(c)" + indexLines[i];
                    commonTexture.filePath = "textures/" + indexLines[i + 1];

                    lstTextures.Items.Add(commonTexture);
                }                
            }

            // An empty campaign name gives "campaigns//textures/index.txt"; if that file does
            // not exist, no campaign textures are loaded.
            if (System.IO.File.Exists("campaigns/" + currentCampaignName + "/textures/index.txt"))
            {
                textureIndexLines = System.IO.File.ReadAllLines("campaigns/" + currentCampaignName + "/textures/index.txt");

                for (i = 0; i < (textureIndexLines.Length - 1); i += 2)
                {
                    campaignTexture = new CPortraitFileListItem();
                    campaignTexture.commonName = textureIndexLines[i];
                    campaignTexture.filePath = "campaigns/" + currentCampaignName + "/textures/" + textureIndexLines[i + 1];

                    lstTextures.Items.Add(campaignTexture);
                }                
            }
        }

        /// <summary>
        /// Selecting an item shows its image, records its path so OK skips the colour history, and
        /// resets the background to white. With no selection the image and path are cleared,
        /// leaving whatever background colour was there.
        /// </summary>
        private void lstTextures_SelectedIndexChanged(object sender, EventArgs e)
        {
            CPortraitFileListItem sel = null;

            if (lstTextures.SelectedIndex >= 0)
            {
                sel = ((CPortraitFileListItem)lstTextures.SelectedItem);

                picResult.Image = GardeRa.Tools.ImageFromFile(sel.filePath);
                selectedImagePath = sel.filePath;
                picResult.BackColor = Color.FromArgb(255, 255, 255, 255);
            }
            else
            {
                picResult.Image = null;
                selectedImagePath = "";
            }
        }

        /// <summary>
        /// Opens the texture editor on the shared textures folder and its index, waits for it to
        /// close, then reloads the list so textures added there appear here.
        /// </summary>
        private void btnCommonImage_Click(object sender, EventArgs e)
        {
            frmPortraitPC frm = null;

            frm = new frmPortraitPC();

            frm.Text = "Common Textures";
            frm.SetPath("textures");
            frm.SetIndexFile("index.txt");
            frm.lblDescription.Text = "This form allows you to add textures to the common palette for images or drawn shapes";
            frm.lblSuggest.Text = "JPGs help keep size down, but PNGs are acceptable for see-through textures";
            frm.lblListTitle.Text = "Existing textures";
            frm.PopulatePortraitList();
            frm.appDirectory = System.IO.Directory.GetCurrentDirectory();
            frm.ShowDialog();
            frm.Dispose();

            this.PopulateTextureList();
        }

        /// <summary>
        /// Works like the common-texture button but points at this campaign's textures folder,
        /// built from currentCampaignName.
        /// </summary>
        private void btnCampaignImage_Click(object sender, EventArgs e)
        {
            frmPortraitPC frm = null;

            frm = new frmPortraitPC();

            frm.Text = "Campaign Textures";
            frm.SetPath("campaigns/" + currentCampaignName + "/textures");
            frm.SetIndexFile("index.txt");
            frm.lblDescription.Text = "This form allows you to add textures to this campaign's palette for images or drawn shapes";
            frm.lblSuggest.Text = "JPGs help keep size down, but PNGs are acceptable for see-through textures";
            frm.lblListTitle.Text = "Existing textures";
            frm.PopulatePortraitList();
            frm.appDirectory = System.IO.Directory.GetCurrentDirectory();
            frm.ShowDialog();
            frm.Dispose();

            this.PopulateTextureList();
        }
    }
}
