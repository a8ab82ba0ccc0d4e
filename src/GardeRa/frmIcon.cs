/*
 * A modal dialog for editing one map icon's stats (name, AC, speed, hit points, damage, size,
 * vision, flags) and choosing a portrait picture. The portrait list is built from index files of
 * name/file line pairs, and the exported-icon list from the files in the campaign's icons folder;
 * picking an exported icon reloads every field from that file. The PC, Feature and Locked check
 * boxes keep each other consistent through their change handlers. The OK button trims and checks
 * each field in place and sets DialogResult to OK only when all pass. The controls and the two
 * path fields are public, so the code that opens the form loads and reads them.
 */
namespace GardeRa
{
    using System.Windows.Forms;
    
    public class frmIcon : Form {
        /// <summary>
        /// Holds CPortraitFileListItem entries. Sorted is on, so the order shown is not the order
        /// of the index files.
        /// </summary>
        private ListBox lstPortrait;
        public PictureBox picPortrait;
        public Label label1;
        public Label lblName;
        public TextBox txtName;
        public Label lblAC;
        public Label lblSpeed;
        public CheckBox chkVisible;
        public CheckBox chkPC;
        public TextBox txtAC;
        public TextBox txtSpeed;
        public TextBox txtHP;
        public Label lblHP;
        public Label lblDamage;
        public TextBox txtDamage;
        public Label lblNonlethal;
        public TextBox txtNonLethal;
        public Button btnOK;
        public Button btnCancel;
        public Button btnImport;
        public Label label2;
        public TextBox txtInitMod;
        public Label lblSpace;
        public TextBox txtSpace;
        private Label label3;
        public TextBox txtTempHP;
        private Button btnAddPortrait;
        /// <summary>
        /// Folder name under campaigns/ used to build the campaign portrait and icon paths. An
        /// empty string is treated as no campaign loaded. Set it before calling the populate
        /// methods.
        /// </summary>
        public string currentCampaignName;
        /// <summary>
        /// Relative path of the chosen portrait, or "" when none is chosen. It is set together with
        /// picPortrait.Image by the selection handlers and SetSelectedPortraitPath.
        /// </summary>
        public string currentSelectedPortraitPath;
        public Label lblExportedIcons;
        /// <summary>
        /// Shows bare file names; the handler rebuilds the full path from currentCampaignName.
        /// </summary>
        public ListBox lstExportedIcons;
        private System.Windows.Forms.ToolTip toolTip1;
        public CheckBox chkLocked;
        public CheckBox chkFeature;
        private Button btnAddPortraitCommon;
        public CheckBox chkLowLightVision;
        private Label label4;
        public TextBox txtDarkvisionRange;
        private Button btnClearAll;
        private Label label5;
        public TextBox txtDeadHP;
        /// <summary>
        /// Owns toolTip1, so disposing it in Dispose also releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// The controls start with the same defaults that btnClearAll_Click restores. The portrait
        /// path starts empty, meaning no portrait is chosen.
        /// </summary>
        public frmIcon() {
            this.InitializeComponent();
            this.currentSelectedPortraitPath = "";
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Enter triggers btnOK through AcceptButton, which runs validation. Esc and btnCancel
        /// close the form with DialogResult Cancel and skip validation. chkLocked starts disabled,
        /// and only chkFeature_CheckedChanged enables it. btnImport is hidden, and its handler is
        /// empty.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lstPortrait = new System.Windows.Forms.ListBox();
            this.picPortrait = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblAC = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.chkPC = new System.Windows.Forms.CheckBox();
            this.txtAC = new System.Windows.Forms.TextBox();
            this.txtSpeed = new System.Windows.Forms.TextBox();
            this.txtHP = new System.Windows.Forms.TextBox();
            this.lblHP = new System.Windows.Forms.Label();
            this.lblDamage = new System.Windows.Forms.Label();
            this.txtDamage = new System.Windows.Forms.TextBox();
            this.lblNonlethal = new System.Windows.Forms.Label();
            this.txtNonLethal = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInitMod = new System.Windows.Forms.TextBox();
            this.lblSpace = new System.Windows.Forms.Label();
            this.txtSpace = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTempHP = new System.Windows.Forms.TextBox();
            this.btnAddPortrait = new System.Windows.Forms.Button();
            this.lblExportedIcons = new System.Windows.Forms.Label();
            this.lstExportedIcons = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkLocked = new System.Windows.Forms.CheckBox();
            this.chkFeature = new System.Windows.Forms.CheckBox();
            this.btnAddPortraitCommon = new System.Windows.Forms.Button();
            this.chkLowLightVision = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDarkvisionRange = new System.Windows.Forms.TextBox();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDeadHP = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPortrait)).BeginInit();
            this.SuspendLayout();
            // 
            // lstPortrait
            // 
            this.lstPortrait.FormattingEnabled = true;
            this.lstPortrait.Location = new System.Drawing.Point(9, 23);
            this.lstPortrait.Name = "lstPortrait";
            this.lstPortrait.Size = new System.Drawing.Size(114, 134);
            this.lstPortrait.Sorted = true;
            this.lstPortrait.TabIndex = 33;
            this.lstPortrait.SelectedIndexChanged += new System.EventHandler(this.lstPortrait_SelectedIndexChanged);
            // 
            // picPortrait
            // 
            this.picPortrait.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picPortrait.Location = new System.Drawing.Point(129, 23);
            this.picPortrait.Name = "picPortrait";
            this.picPortrait.Size = new System.Drawing.Size(100, 100);
            this.picPortrait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPortrait.TabIndex = 1;
            this.picPortrait.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "Portrait";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 191);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 20;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(9, 207);
            this.txtName.MaxLength = 32;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(108, 20);
            this.txtName.TabIndex = 0;
            this.txtName.Text = "Monster";
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            // 
            // lblAC
            // 
            this.lblAC.AutoSize = true;
            this.lblAC.Location = new System.Drawing.Point(8, 230);
            this.lblAC.Name = "lblAC";
            this.lblAC.Size = new System.Drawing.Size(21, 13);
            this.lblAC.TabIndex = 21;
            this.lblAC.Text = "AC";
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(8, 269);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(38, 13);
            this.lblSpeed.TabIndex = 22;
            this.lblSpeed.Text = "Speed";
            // 
            // chkVisible
            // 
            this.chkVisible.AutoSize = true;
            this.chkVisible.Location = new System.Drawing.Point(129, 300);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.Size = new System.Drawing.Size(56, 17);
            this.chkVisible.TabIndex = 10;
            this.chkVisible.Text = "Visible";
            this.toolTip1.SetToolTip(this.chkVisible, "Viewable by players");
            this.chkVisible.UseVisualStyleBackColor = true;
            // 
            // chkPC
            // 
            this.chkPC.AutoSize = true;
            this.chkPC.Location = new System.Drawing.Point(129, 277);
            this.chkPC.Name = "chkPC";
            this.chkPC.Size = new System.Drawing.Size(40, 17);
            this.chkPC.TabIndex = 9;
            this.chkPC.Text = "PC";
            this.toolTip1.SetToolTip(this.chkPC, "A member of the player party (generates corner portrait)");
            this.chkPC.UseVisualStyleBackColor = true;
            this.chkPC.CheckedChanged += new System.EventHandler(this.chkPC_CheckedChanged);
            // 
            // txtAC
            // 
            this.txtAC.Location = new System.Drawing.Point(9, 246);
            this.txtAC.MaxLength = 32;
            this.txtAC.Name = "txtAC";
            this.txtAC.Size = new System.Drawing.Size(108, 20);
            this.txtAC.TabIndex = 1;
            this.txtAC.Text = "10";
            // 
            // txtSpeed
            // 
            this.txtSpeed.Location = new System.Drawing.Point(9, 285);
            this.txtSpeed.MaxLength = 32;
            this.txtSpeed.Name = "txtSpeed";
            this.txtSpeed.Size = new System.Drawing.Size(108, 20);
            this.txtSpeed.TabIndex = 2;
            this.txtSpeed.Text = "30";
            // 
            // txtHP
            // 
            this.txtHP.Location = new System.Drawing.Point(66, 311);
            this.txtHP.MaxLength = 4;
            this.txtHP.Name = "txtHP";
            this.txtHP.Size = new System.Drawing.Size(51, 20);
            this.txtHP.TabIndex = 3;
            this.txtHP.Text = "0";
            // 
            // lblHP
            // 
            this.lblHP.AutoSize = true;
            this.lblHP.Location = new System.Drawing.Point(6, 314);
            this.lblHP.Name = "lblHP";
            this.lblHP.Size = new System.Drawing.Size(52, 13);
            this.lblHP.TabIndex = 23;
            this.lblHP.Text = "Hit Points";
            // 
            // lblDamage
            // 
            this.lblDamage.AutoSize = true;
            this.lblDamage.Location = new System.Drawing.Point(6, 340);
            this.lblDamage.Name = "lblDamage";
            this.lblDamage.Size = new System.Drawing.Size(47, 13);
            this.lblDamage.TabIndex = 24;
            this.lblDamage.Text = "Damage";
            // 
            // txtDamage
            // 
            this.txtDamage.Location = new System.Drawing.Point(66, 337);
            this.txtDamage.MaxLength = 4;
            this.txtDamage.Name = "txtDamage";
            this.txtDamage.Size = new System.Drawing.Size(51, 20);
            this.txtDamage.TabIndex = 4;
            this.txtDamage.Text = "0";
            // 
            // lblNonlethal
            // 
            this.lblNonlethal.AutoSize = true;
            this.lblNonlethal.Location = new System.Drawing.Point(6, 366);
            this.lblNonlethal.Name = "lblNonlethal";
            this.lblNonlethal.Size = new System.Drawing.Size(55, 13);
            this.lblNonlethal.TabIndex = 25;
            this.lblNonlethal.Text = "Non-lethal";
            // 
            // txtNonLethal
            // 
            this.txtNonLethal.Location = new System.Drawing.Point(66, 363);
            this.txtNonLethal.MaxLength = 4;
            this.txtNonLethal.Name = "txtNonLethal";
            this.txtNonLethal.Size = new System.Drawing.Size(51, 20);
            this.txtNonLethal.TabIndex = 5;
            this.txtNonLethal.Text = "0";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(11, 415);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 33);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(141, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 33);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(247, 359);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(99, 27);
            this.btnImport.TabIndex = 19;
            this.btnImport.Text = "Import saved";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Visible = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(126, 191);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Initiative Modifier";
            // 
            // txtInitMod
            // 
            this.txtInitMod.Location = new System.Drawing.Point(129, 207);
            this.txtInitMod.MaxLength = 4;
            this.txtInitMod.Name = "txtInitMod";
            this.txtInitMod.Size = new System.Drawing.Size(29, 20);
            this.txtInitMod.TabIndex = 7;
            this.txtInitMod.Text = "0";
            // 
            // lblSpace
            // 
            this.lblSpace.AutoSize = true;
            this.lblSpace.Location = new System.Drawing.Point(126, 230);
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(53, 13);
            this.lblSpace.TabIndex = 28;
            this.lblSpace.Text = "Space (ft)";
            // 
            // txtSpace
            // 
            this.txtSpace.Location = new System.Drawing.Point(129, 246);
            this.txtSpace.MaxLength = 4;
            this.txtSpace.Name = "txtSpace";
            this.txtSpace.Size = new System.Drawing.Size(42, 20);
            this.txtSpace.TabIndex = 8;
            this.txtSpace.Text = "5";
            this.toolTip1.SetToolTip(this.txtSpace, "1 Diminutive, 2 Tiny, 3-4 Small, 5-7 Medium, 8-12 Large, 13-17 Huge, 18-22 Garg, 2" +
                    "8-32 Col");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 392);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Temp HP";
            // 
            // txtTempHP
            // 
            this.txtTempHP.Location = new System.Drawing.Point(66, 389);
            this.txtTempHP.MaxLength = 4;
            this.txtTempHP.Name = "txtTempHP";
            this.txtTempHP.Size = new System.Drawing.Size(51, 20);
            this.txtTempHP.TabIndex = 6;
            this.txtTempHP.Text = "0";
            // 
            // btnAddPortrait
            // 
            this.btnAddPortrait.Location = new System.Drawing.Point(129, 129);
            this.btnAddPortrait.Name = "btnAddPortrait";
            this.btnAddPortrait.Size = new System.Drawing.Size(112, 28);
            this.btnAddPortrait.TabIndex = 18;
            this.btnAddPortrait.Text = "New campaign pic";
            this.btnAddPortrait.UseVisualStyleBackColor = true;
            this.btnAddPortrait.Click += new System.EventHandler(this.btnAddPortrait_Click);
            // 
            // lblExportedIcons
            // 
            this.lblExportedIcons.AutoSize = true;
            this.lblExportedIcons.Location = new System.Drawing.Point(244, 7);
            this.lblExportedIcons.Name = "lblExportedIcons";
            this.lblExportedIcons.Size = new System.Drawing.Size(78, 13);
            this.lblExportedIcons.TabIndex = 32;
            this.lblExportedIcons.Text = "Exported Icons";
            // 
            // lstExportedIcons
            // 
            this.lstExportedIcons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstExportedIcons.FormattingEnabled = true;
            this.lstExportedIcons.ItemHeight = 16;
            this.lstExportedIcons.Location = new System.Drawing.Point(247, 23);
            this.lstExportedIcons.Name = "lstExportedIcons";
            this.lstExportedIcons.Size = new System.Drawing.Size(111, 276);
            this.lstExportedIcons.TabIndex = 34;
            this.lstExportedIcons.SelectedIndexChanged += new System.EventHandler(this.lstExportedIcons_SelectedIndexChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 0;
            // Mono's tooltip timer refuses an interval of 0 when a tip shows, so tips stay up for
            // 5 seconds.
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.ReshowDelay = 0;
            this.toolTip1.ShowAlways = true;
            // 
            // chkLocked
            // 
            this.chkLocked.AutoSize = true;
            this.chkLocked.Enabled = false;
            this.chkLocked.Location = new System.Drawing.Point(185, 300);
            this.chkLocked.Name = "chkLocked";
            this.chkLocked.Size = new System.Drawing.Size(62, 17);
            this.chkLocked.TabIndex = 12;
            this.chkLocked.Text = "Locked";
            this.toolTip1.SetToolTip(this.chkLocked, "Not movable");
            this.chkLocked.UseVisualStyleBackColor = true;
            // 
            // chkFeature
            // 
            this.chkFeature.AutoSize = true;
            this.chkFeature.Location = new System.Drawing.Point(185, 277);
            this.chkFeature.Name = "chkFeature";
            this.chkFeature.Size = new System.Drawing.Size(62, 17);
            this.chkFeature.TabIndex = 11;
            this.chkFeature.Text = "Feature";
            this.toolTip1.SetToolTip(this.chkFeature, "This object appears at floor level, beneath the grid, sketches and all other icon" +
                    "s");
            this.chkFeature.UseVisualStyleBackColor = true;
            this.chkFeature.CheckedChanged += new System.EventHandler(this.chkFeature_CheckedChanged);
            // 
            // btnAddPortraitCommon
            // 
            this.btnAddPortraitCommon.Location = new System.Drawing.Point(129, 160);
            this.btnAddPortraitCommon.Name = "btnAddPortraitCommon";
            this.btnAddPortraitCommon.Size = new System.Drawing.Size(112, 28);
            this.btnAddPortraitCommon.TabIndex = 19;
            this.btnAddPortraitCommon.Text = "New common pic";
            this.btnAddPortraitCommon.UseVisualStyleBackColor = true;
            this.btnAddPortraitCommon.Click += new System.EventHandler(this.btnAddPortraitCommon_Click);
            // 
            // chkLowLightVision
            // 
            this.chkLowLightVision.AutoSize = true;
            this.chkLowLightVision.Location = new System.Drawing.Point(128, 327);
            this.chkLowLightVision.Name = "chkLowLightVision";
            this.chkLowLightVision.Size = new System.Drawing.Size(103, 17);
            this.chkLowLightVision.TabIndex = 13;
            this.chkLowLightVision.Text = "Low-Light Vision";
            this.chkLowLightVision.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(125, 347);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "Darkvision Range (ft)";
            // 
            // txtDarkvisionRange
            // 
            this.txtDarkvisionRange.Location = new System.Drawing.Point(128, 363);
            this.txtDarkvisionRange.MaxLength = 4;
            this.txtDarkvisionRange.Name = "txtDarkvisionRange";
            this.txtDarkvisionRange.Size = new System.Drawing.Size(43, 20);
            this.txtDarkvisionRange.TabIndex = 14;
            this.txtDarkvisionRange.Text = "0";
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(25, 163);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(75, 23);
            this.btnClearAll.TabIndex = 20;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(125, 392);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 13);
            this.label5.TabIndex = 35;
            this.label5.Text = "Dead HP";
            // 
            // txtDeadHP
            // 
            this.txtDeadHP.Location = new System.Drawing.Point(178, 389);
            this.txtDeadHP.MaxLength = 4;
            this.txtDeadHP.Name = "txtDeadHP";
            this.txtDeadHP.Size = new System.Drawing.Size(51, 20);
            this.txtDeadHP.TabIndex = 15;
            this.txtDeadHP.Text = "-10";
            // 
            // frmIcon
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 460);
            this.Controls.Add(this.txtDeadHP);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.txtDarkvisionRange);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkLowLightVision);
            this.Controls.Add(this.btnAddPortraitCommon);
            this.Controls.Add(this.chkFeature);
            this.Controls.Add(this.chkLocked);
            this.Controls.Add(this.lstExportedIcons);
            this.Controls.Add(this.lblExportedIcons);
            this.Controls.Add(this.btnAddPortrait);
            this.Controls.Add(this.txtTempHP);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSpace);
            this.Controls.Add(this.lblSpace);
            this.Controls.Add(this.txtInitMod);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtNonLethal);
            this.Controls.Add(this.lblNonlethal);
            this.Controls.Add(this.txtDamage);
            this.Controls.Add(this.lblDamage);
            this.Controls.Add(this.lblHP);
            this.Controls.Add(this.txtHP);
            this.Controls.Add(this.txtSpeed);
            this.Controls.Add(this.txtAC);
            this.Controls.Add(this.chkPC);
            this.Controls.Add(this.chkVisible);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.lblAC);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picPortrait);
            this.Controls.Add(this.lstPortrait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIcon";
            this.Text = "frmIcon";
            this.Load += new System.EventHandler(this.frmIcon_Load);
            this.Shown += new System.EventHandler(this.frmIcon_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmIcon_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.picPortrait)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void frmIcon_Load(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Fields are checked in a fixed order. The first failure shows a message, moves focus to
        /// that box and returns without setting DialogResult, so the dialog stays open. Each text
        /// is trimmed and written back, so the reader of the form sees trimmed values and any
        /// defaults filled in here. Numbers are parsed with Convert.ToInt16 only to test them; no
        /// parsed value is kept.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            char[] illegalChars = null;
            string name;
            string ac;
            string speed;
            string space;
            string damage;
            int size;
            
            // These are the characters Windows forbids in file names, plus ';'. The name is
            // checked against them because the exported-icon handler reads the icon's name back
            // from its file name.
            illegalChars = new char[] {
                    '\\',
                    '/',
                    ':',
                    '*',
                    '?',
                    '<',
                    '>',
                    '|',
                    '"',
                    ';'};
            name = this.txtName.Text;
            name = name.Trim();
            this.txtName.Text = name;
            if ((name == "")) {
                System.Windows.Forms.MessageBox.Show("Name cannot be empty!");
                this.txtName.Focus();
                return;
            }
            if ((name.IndexOfAny(illegalChars) >= 0)) {
                System.Windows.Forms.MessageBox.Show("Name cannot contain \\ / : * ? < > | \" ;");
                this.txtName.Focus();
                return;
            }
            ac = this.txtAC.Text;
            ac = ac.Trim();
            this.txtAC.Text = ac;
            // A blank AC shows "??" in the box. The local ac is still "", so the ';' test below
            // passes and no error is raised.
            if ((ac == "")) {
                this.txtAC.Text = "??";
            }
            if ((ac.IndexOf(';') >= 0)) {
                System.Windows.Forms.MessageBox.Show("AC cannot contain ;");
                this.txtAC.Focus();
                return;
            }
            speed = this.txtSpeed.Text;
            speed = speed.Trim();
            this.txtSpeed.Text = speed;
            // The same rule as AC: a blank speed becomes "??" rather than an error.
            if ((speed == "")) {
                this.txtSpeed.Text = "??";
            }
            if ((speed.IndexOf(';') >= 0)) {
                System.Windows.Forms.MessageBox.Show("Speed cannot contain ;");
                this.txtSpeed.Focus();
                return;
            }
            space = this.txtSpace.Text;
            space = space.Trim();
            this.txtSpace.Text = space;
            // Size has no default. A blank value stops the dialog here.
            if ((space == "")) {
                System.Windows.Forms.MessageBox.Show("Size required!");
                this.txtSpace.Focus();
                return;
            }
            try {
                // For example, "5" passes, "0" and "-3" are rejected by the tests below, and "5.5"
                // or "large" raise FormatException.
                size = System.Convert.ToInt16(space);
                if ((size < 0)) {
                    System.Windows.Forms.MessageBox.Show("Negative size not allowed!");
                    this.txtSpace.Focus();
                    return;
                }
                if ((size == 0)) {
                    System.Windows.Forms.MessageBox.Show("Non-zero size required");
                    this.txtSpace.Focus();
                    return;
                }
            }
            catch (System.FormatException) {
                System.Windows.Forms.MessageBox.Show("Numbers only in size!");
                this.txtSpace.Focus();
                return;
            }
            damage = this.txtDamage.Text;
            damage = damage.Trim();
            this.txtDamage.Text = damage;
            // A blank damage is defaulted in both the local and the box, so the parse below sees
            // "0" and passes.
            if ((damage == "")) {
                damage = "0";
                this.txtDamage.Text = "0";
            }
            try {
                int number = System.Convert.ToInt16(damage);
                if ((number < 0)) {
                    System.Windows.Forms.MessageBox.Show("Negative damage not allowed!");
                    this.txtDamage.Focus();
                    return;
                }
            }
            catch (System.FormatException) {
                System.Windows.Forms.MessageBox.Show("Numbers only in damage field!");
                this.txtDamage.Focus();
                return;
            }
            string hp = this.txtHP.Text;
            hp = hp.Trim();
            this.txtHP.Text = hp;
            // Unlike damage, hit points have no default. A blank value is an error, while "0" is
            // accepted.
            if ((hp == "")) {
                System.Windows.Forms.MessageBox.Show("Hit points required!");
                this.txtHP.Focus();
                return;
            }
            try {
                int number = System.Convert.ToInt16(hp);
                if ((number < 0)) {
                    System.Windows.Forms.MessageBox.Show("Negative hit points not allowed!");
                    this.txtHP.Focus();
                    return;
                }
            }
            catch (System.FormatException) {
                System.Windows.Forms.MessageBox.Show("Numbers only in hit points field!");
                this.txtHP.Focus();
                return;
            }
            string tempHP = this.txtTempHP.Text;
            tempHP = tempHP.Trim();
            this.txtTempHP.Text = tempHP;
            if ((tempHP == "")) {
                tempHP = "0";
                this.txtTempHP.Text = "0";
            }
            try {
                int number = System.Convert.ToInt16(tempHP);
                if ((number < 0)) {
                    System.Windows.Forms.MessageBox.Show("Negative temp HP not allowed!");
                    this.txtTempHP.Focus();
                    return;
                }
            }
            catch (System.FormatException) {
                System.Windows.Forms.MessageBox.Show("Numbers only in Temp HP field!");
                this.txtTempHP.Focus();
                return;
            }
            string deadHP = this.txtDeadHP.Text;
            deadHP = deadHP.Trim();
            this.txtDeadHP.Text = deadHP;
            // Blank becomes -10, the same default as the designer and Clear All. Zero or any
            // negative value passes, and "1" is rejected.
            if ((deadHP == "")) {
                deadHP = "-10";
                this.txtDeadHP.Text = "-10";
            }
            try {
                int number = System.Convert.ToInt16(deadHP);
                if ((number > 0)) {
                    System.Windows.Forms.MessageBox.Show("Dead HP cannot be positive!");
                    this.txtDeadHP.Focus();
                    return;
                }
            }
            catch (System.FormatException) {
                System.Windows.Forms.MessageBox.Show("Numbers only in Dead HP field!");
                this.txtDeadHP.Focus();
                return;
            }
            string initMod = this.txtInitMod.Text;
            initMod = initMod.Trim();
            this.txtInitMod.Text = initMod;
            if ((initMod == "")) {
                initMod = "0";
                this.txtInitMod.Text = "0";
            }
            try {
                // Parsed only to test the format, with no sign test, so a negative modifier such
                // as "-2" is accepted.
                System.Convert.ToInt16(initMod);
            }
            catch (System.FormatException) {
                System.Windows.Forms.MessageBox.Show("Numbers only in init mod field!");
                this.txtInitMod.Focus();
                return;
            }
            string nonLethal = this.txtNonLethal.Text;
            nonLethal = nonLethal.Trim();
            this.txtNonLethal.Text = nonLethal;
            if ((nonLethal == "")) {
                nonLethal = "0";
                this.txtNonLethal.Text = "0";
            }
            try {
                int number = System.Convert.ToInt16(nonLethal);
                if ((number < 0)) {
                    System.Windows.Forms.MessageBox.Show("Negative non-lethal damage not allowed!");
                    this.txtNonLethal.Focus();
                    return;
                }
            }
            catch (System.FormatException) {
                System.Windows.Forms.MessageBox.Show("Numbers only in non-lethal damage field!");
                this.txtNonLethal.Focus();
                return;
            }
            // Darkvision gets no blank default. ushort.Parse rejects "", negatives and values
            // above 65535, and the catch-all gives each of these the same message.
            this.txtDarkvisionRange.Text = this.txtDarkvisionRange.Text.Trim();
            try {
                ushort.Parse(this.txtDarkvisionRange.Text);
            }
            catch (System.Exception) {
                System.Windows.Forms.MessageBox.Show("Darkvision Range must be a non-negative integer!");
                this.txtDarkvisionRange.Focus();
                return;
            }
            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK to the
            // caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        
        private void frmIcon_Shown(object sender, System.EventArgs e)
        {
            // Focus ends on the name box once the form is visible.
            this.btnOK.Focus();
            this.txtName.Focus();
        }
        
        /// <summary>
        /// This needs a loaded campaign, because the portraits go in that campaign's monsters
        /// folder.
        /// </summary>
        private void btnAddPortrait_Click(object sender, System.EventArgs e)
        {
            frmPortraitPC f = null;
            if ((this.currentCampaignName == "")) {
                System.Windows.Forms.MessageBox.Show("You have no campaign loaded!  Location to add monster portraits is undefined!");
                return;
            }
            f = new frmPortraitPC();
            f.Text = "Monster Portraits (Campaign)";
            f.lblDescription.Text = "This form allows you to add new monster portraits for only this campaign.  All mon" +
                "ster portraits are stored in the campaign\'s folder.";
            // This folder and index.txt are the same location that PopulatePortraitNames reads for
            // campaign entries. Portraits added here therefore appear in the list after the
            // refresh below.
            f.SetPath(("campaigns/" 
                            + (this.currentCampaignName + "/monsters")));
            f.SetIndexFile("index.txt");
            // Every path in this form is relative, so the current directory is the base they
            // resolve against.
            f.appDirectory = System.IO.Directory.GetCurrentDirectory();
            f.PopulatePortraitList();
            f.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            f.Dispose();
            // The list is rebuilt to pick up portraits added in the child form, but this also
            // drops the current list selection.
            this.PopulatePortraitNames();
            this.btnOK.Focus();
        }
        
        public void PopulatePortraitNames()
        {
            int i;
            CPortraitFileListItem pfli;
            string[] indexFile;
            this.lstPortrait.Items.Clear();
            if (System.IO.File.Exists("portraits/index.txt")) {
                indexFile = System.IO.File.ReadAllLines("portraits/index.txt");
                i = 0;
                for (; (i < (indexFile.Length - 1)); i = (i + 2)) {
                    pfli = new CPortraitFileListItem();
                    // "(c)" marks entries from portraits/index.txt, and "(m)" marks those from
                    // monsterIndex.txt. Both resolve under portraits/.
                    pfli.commonName = ("(c)" + indexFile[i]);
                    pfli.filePath = ("portraits/" + indexFile[(i + 1)]);
                    this.lstPortrait.Items.Add(pfli);
                }
            }
            if (System.IO.File.Exists("portraits/monsterIndex.txt")) {
                indexFile = System.IO.File.ReadAllLines("portraits/monsterIndex.txt");
                i = 0;
                for (; (i < (indexFile.Length - 1)); i = (i + 2)) {
                    pfli = new CPortraitFileListItem();
                    pfli.commonName = ("(m)" + indexFile[i]);
                    pfli.filePath = ("portraits/" + indexFile[(i + 1)]);
                    this.lstPortrait.Items.Add(pfli);
                }
            }
            // Campaign entries have no prefix, and their files resolve under the campaign's
            // monsters folder.
            if ((this.currentCampaignName != "")) {
                if (System.IO.File.Exists(("campaigns/" 
                                + (this.currentCampaignName + "/monsters/index.txt")))) {
                    indexFile = System.IO.File.ReadAllLines(("campaigns/" 
                                    + (this.currentCampaignName + "/monsters/index.txt")));
                    i = 0;
                    for (; (i < (indexFile.Length - 1)); i = (i + 2)) {
                        pfli = new CPortraitFileListItem();
                        pfli.commonName = indexFile[i];
                        pfli.filePath = ("campaigns/" 
                                    + (this.currentCampaignName + ("/monsters/" 
                                    + indexFile[(i + 1)])));
                        this.lstPortrait.Items.Add(pfli);
                    }
                }
            }
        }
        
        /// <summary>
        /// With no selection (index -1) the picture is cleared, but currentSelectedPortraitPath
        /// keeps its old value. btnClearAll_Click resets that path itself.
        /// </summary>
        private void lstPortrait_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((this.lstPortrait.SelectedIndex >= 0)) {
                this.currentSelectedPortraitPath = ((CPortraitFileListItem)(this.lstPortrait.SelectedItem)).filePath;
                this.picPortrait.Image = Tools.ImageFromFile(this.currentSelectedPortraitPath);
            }
            else {
                this.picPortrait.Image = null;
            }
        }

        private void btnImport_Click(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Stores the path even when the file is missing, but loads the picture only when the file
        /// exists. It does not select a matching entry in lstPortrait.
        /// </summary>
        public void SetSelectedPortraitPath(string p_path)
        {
            this.currentSelectedPortraitPath = p_path;
            this.picPortrait.Image = null;
            if (((p_path != "") 
                        && System.IO.File.Exists(p_path))) {
                this.currentSelectedPortraitPath = p_path;
                this.picPortrait.Image = Tools.ImageFromFile(p_path);
            }
        }
        
        private void lstExportedIcons_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string[] Lines;
            string portraitPath;
            string iconPath;
            if ((this.lstExportedIcons.SelectedItem != null)) {
                iconPath = ("campaigns/" 
                            + (this.currentCampaignName + ("/monsters/icons/" + System.Convert.ToString(this.lstExportedIcons.SelectedItem))));
                if (System.IO.File.Exists(iconPath)) {
                    Lines = System.IO.File.ReadAllLines(iconPath);
                    this.txtAC.Text = Lines[1];
                    this.txtHP.Text = Lines[2];
                    this.txtInitMod.Text = Lines[3];
                    // Only the exact text "True" counts as checked. Setting Checked here runs the
                    // PC, Locked and Feature change handlers in order. A file marking both PC and
                    // Feature ends with Feature checked and PC cleared, because the Feature
                    // handler unchecks PC.
                    this.chkPC.Checked = (Lines[4] == "True");
                    this.txtSpace.Text = Lines[5];
                    this.txtSpeed.Text = Lines[6];
                    // The name is the file name without its last four characters, so "Goblin.abc"
                    // yields "Goblin".
                    this.txtName.Text = System.IO.Path.GetFileName(iconPath).Substring(0, (System.IO.Path.GetFileName(iconPath).Length - 4));
                    // An exported icon carries no visibility or damage state, so these fields are
                    // reset to their defaults.
                    this.chkVisible.Checked = false;
                    this.txtDamage.Text = "0";
                    this.txtNonLethal.Text = "0";
                    this.txtTempHP.Text = "0";
                    if ((Lines.Length < 10)) {
                        portraitPath = Lines[7];
                        this.chkLocked.Checked = false;
                        this.chkFeature.Checked = false;
                    }
                    else {
                        // backwards compatible
                        this.chkLocked.Checked = (Lines[7] == "True");
                        this.chkFeature.Checked = (Lines[8] == "True");
                        portraitPath = Lines[9];
                    }
                    // A portrait outside portraits/ is rebased onto the current campaign by file
                    // name alone. For example, "campaigns/Old/monsters/orc.png" becomes
                    // "campaigns/<current>/monsters/orc.png".
                    if ((portraitPath.StartsWith("portraits/") != true)) {
                        portraitPath = ("campaigns/" 
                                    + (this.currentCampaignName + ("/monsters/" 
                                    + System.IO.Path.GetFileName(portraitPath))));
                    }
                    if ((Lines.Length < 12)) {
                        this.chkLowLightVision.Checked = false;
                        this.txtDarkvisionRange.Text = "0";
                    }
                    else {
                        // backwards compatible
                        this.chkLowLightVision.Checked = (Lines[10] == "True");
                        this.txtDarkvisionRange.Text = Lines[11];
                    }
                    if ((Lines.Length < 13)) {
                        this.txtDeadHP.Text = "-10";
                    }
                    else {
                        // backwards compatible
                        this.txtDeadHP.Text = Lines[12];
                    }
                    // A missing portrait clears the selection instead of raising an error.
                    if (System.IO.File.Exists(portraitPath)) {
                        this.currentSelectedPortraitPath = portraitPath;
                        this.picPortrait.Image = Tools.ImageFromFile(portraitPath);
                    }
                    else {
                        this.currentSelectedPortraitPath = "";
                        this.picPortrait.Image = null;
                    }
                }
                else {
                    // This is reached when the file was removed after PopulateExportedIcons listed
                    // it.
                    System.Windows.Forms.MessageBox.Show("Selected icon file does not exist (program error)!");
                }
            }
        }
        
        /// <summary>
        /// Lists every file in the campaign's icons folder, with no filter on extension, in the
        /// order Directory.GetFiles returns them. A missing folder leaves the list empty.
        /// </summary>
        public void PopulateExportedIcons()
        {
            int i;
            string[] filenames;
            string s;
            this.lstExportedIcons.Items.Clear();
            if ((System.IO.Directory.Exists(("campaigns/" 
                            + (this.currentCampaignName + "/monsters/icons"))) != true)) {
                return;
            }
            filenames = System.IO.Directory.GetFiles(("campaigns/" 
                            + (this.currentCampaignName + "/monsters/icons")));
            i = 0;
            for (; (i < filenames.Length); i = (i + 1)) {
                s = filenames[i];
                this.lstExportedIcons.Items.Add(System.IO.Path.GetFileName(s));
            }
        }
        
        private void frmIcon_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// PC and Feature exclude each other. Checking PC also clears and disables Locked.
        /// Unchecking PC re-enables Feature but leaves Locked disabled, since only a checked
        /// Feature enables it.
        /// </summary>
        private void chkPC_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkPC.Checked) {
                this.chkFeature.Enabled = false;
                this.chkFeature.Checked = false;
                this.chkLocked.Enabled = false;
                this.chkLocked.Checked = false;
            }
            else {
                this.chkFeature.Enabled = true;
            }
        }
        
        /// <summary>
        /// Locked is editable only while Feature is checked. Unchecking Feature clears Locked and
        /// frees PC again. Unchecking PC here fires chkPC_CheckedChanged, which re-enables Feature.
        /// </summary>
        private void chkFeature_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkFeature.Checked) {
                this.chkPC.Enabled = false;
                this.chkPC.Checked = false;
                this.chkLocked.Enabled = true;
            }
            else {
                this.chkPC.Enabled = true;
                this.chkLocked.Enabled = false;
                this.chkLocked.Checked = false;
            }
        }
        
        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
        }
        
        private void txtName_Leave(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Works like btnAddPortrait_Click but needs no campaign. It writes to
        /// portraits/monsterIndex.txt, whose entries PopulatePortraitNames lists with the "(m)"
        /// prefix.
        /// </summary>
        private void btnAddPortraitCommon_Click(object sender, System.EventArgs e)
        {
            frmPortraitPC f = null;

            f = new frmPortraitPC();
            f.Text = "Common Monster Portraits";
            f.lblDescription.Text = "This form allows you to add monster portraits that will be available for all ca" +
                "mpaigns.";
            f.SetPath("portraits/");
            f.SetIndexFile("monsterIndex.txt");
            f.appDirectory = System.IO.Directory.GetCurrentDirectory();
            f.PopulatePortraitList();
            f.ShowDialog();
            f.Dispose();
            this.PopulatePortraitNames();
            this.btnOK.Focus();
        }
        
        
        /// <summary>
        /// Restores the designer defaults. Unchecking PC and Feature runs their handlers, which
        /// leave Locked disabled.
        /// </summary>
        private void btnClearAll_Click(object sender, System.EventArgs e)
        {
            this.txtName.Text = "Monster";
            this.txtAC.Text = "10";
            this.txtSpeed.Text = "30";
            this.txtHP.Text = "0";
            this.txtTempHP.Text = "0";
            this.txtDamage.Text = "0";
            this.txtNonLethal.Text = "0";
            this.txtDeadHP.Text = "-10";
            this.txtInitMod.Text = "0";
            this.txtSpace.Text = "5";
            this.chkPC.Checked = false;
            this.chkFeature.Checked = false;
            this.chkLocked.Checked = false;
            this.chkVisible.Checked = false;
            this.chkLowLightVision.Checked = false;
            this.txtDarkvisionRange.Text = "0";

            // Setting the index to -1 fires the selection handler, which clears the picture but
            // not the path. The next two lines clear both, which also covers the case where
            // nothing was selected.
            this.lstPortrait.SelectedIndex = -1;
            this.picPortrait.Image = null;
            this.currentSelectedPortraitPath = "";

            // Focus ends on the name box.
            this.btnOK.Focus();
            this.txtName.Focus();
        }
    }
}
