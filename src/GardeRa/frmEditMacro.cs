using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa
{
    public class frmEditMacro : Form
    {
        private Button btnOK;
        private Button btnCancel;
        public TextBox txtName;
        public TextBox txtOperation;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Chooses where Activated puts focus: the name box when true, otherwise the visible
        /// operation box.
        /// </summary>
        public bool newMacro;
        private Button btnAdvanced;
        /// <summary>
        /// Sits at the same location as txtOperation; only one of the two is visible, depending on
        /// the layout.
        /// </summary>
        public TextBox txtOperationsAdv;
        public ComboBox cmbFolder;
        private Label lblFolder;
        private Label lblCharRemain;
        /// <summary>
        /// Preview swatch whose BackColor is the chosen colour; when it equals picColor1.BackColor,
        /// the macro counts as having no colour.
        /// </summary>
        public PictureBox picColor;
        private Label lblColor;
        /// <summary>
        /// Its grey BackColor (224,224,224) serves as the "no colour" value throughout, even though
        /// its Paint handler draws it as a white cross.
        /// </summary>
        public PictureBox picColor1;
        private PictureBox picColor2;
        private PictureBox picColor3;
        private PictureBox picColor4;
        private PictureBox picColor5;
        private PictureBox picColor6;
        private PictureBox picColor7;
        private PictureBox picColor8;
        private Label lblCount;
        public CheckBox chkBold;
        public CheckBox chkItalic;
        public CheckBox chkShowTitle;
        private ToolTip toolTip1;
        private IContainer components;

        public frmEditMacro()
        {
            InitializeComponent();
            newMacro = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the starting simple layout (client area 223x126) with the advanced-only controls
        /// hidden, and wires all eight swatches to one shared click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtOperation = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.txtOperationsAdv = new System.Windows.Forms.TextBox();
            this.cmbFolder = new System.Windows.Forms.ComboBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.lblCharRemain = new System.Windows.Forms.Label();
            this.picColor = new System.Windows.Forms.PictureBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.picColor1 = new System.Windows.Forms.PictureBox();
            this.picColor2 = new System.Windows.Forms.PictureBox();
            this.picColor3 = new System.Windows.Forms.PictureBox();
            this.picColor4 = new System.Windows.Forms.PictureBox();
            this.picColor5 = new System.Windows.Forms.PictureBox();
            this.picColor6 = new System.Windows.Forms.PictureBox();
            this.picColor7 = new System.Windows.Forms.PictureBox();
            this.picColor8 = new System.Windows.Forms.PictureBox();
            this.lblCount = new System.Windows.Forms.Label();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.chkShowTitle = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor8)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(12, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(89, 32);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(122, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 32);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(76, 9);
            this.txtName.MaxLength = 32;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(130, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // txtOperation
            // 
            this.txtOperation.Location = new System.Drawing.Point(76, 37);
            this.txtOperation.MaxLength = 32;
            this.txtOperation.Name = "txtOperation";
            this.txtOperation.Size = new System.Drawing.Size(130, 20);
            this.txtOperation.TabIndex = 1;
            this.txtOperation.TextChanged += new System.EventHandler(this.txtOperation_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Operation";
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Location = new System.Drawing.Point(64, 98);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(99, 23);
            this.btnAdvanced.TabIndex = 9;
            this.btnAdvanced.Text = "Advanced";
            this.btnAdvanced.UseVisualStyleBackColor = true;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // txtOperationsAdv
            // 
            this.txtOperationsAdv.AcceptsReturn = true;
            this.txtOperationsAdv.Location = new System.Drawing.Point(76, 37);
            this.txtOperationsAdv.MaxLength = 400;
            this.txtOperationsAdv.Multiline = true;
            this.txtOperationsAdv.Name = "txtOperationsAdv";
            this.txtOperationsAdv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOperationsAdv.Size = new System.Drawing.Size(206, 101);
            this.txtOperationsAdv.TabIndex = 2;
            this.txtOperationsAdv.Visible = false;
            this.txtOperationsAdv.TextChanged += new System.EventHandler(this.txtOperationAdv_TextChanged);
            // 
            // cmbFolder
            // 
            this.cmbFolder.FormattingEnabled = true;
            this.cmbFolder.Location = new System.Drawing.Point(158, 178);
            this.cmbFolder.MaxLength = 16;
            this.cmbFolder.Name = "cmbFolder";
            this.cmbFolder.Size = new System.Drawing.Size(121, 21);
            this.cmbFolder.TabIndex = 6;
            this.cmbFolder.Visible = false;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(155, 162);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(106, 13);
            this.lblFolder.TabIndex = 11;
            this.lblFolder.Text = "Folder (blank = Main)";
            // 
            // lblCharRemain
            // 
            this.lblCharRemain.AutoSize = true;
            this.lblCharRemain.Location = new System.Drawing.Point(73, 140);
            this.lblCharRemain.Name = "lblCharRemain";
            this.lblCharRemain.Size = new System.Drawing.Size(109, 13);
            this.lblCharRemain.TabIndex = 9;
            this.lblCharRemain.Text = "Characters remaining:";
            // 
            // picColor
            // 
            this.picColor.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.picColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picColor.Location = new System.Drawing.Point(12, 178);
            this.picColor.Name = "picColor";
            this.picColor.Size = new System.Drawing.Size(32, 32);
            this.picColor.TabIndex = 11;
            this.picColor.TabStop = false;
            this.toolTip1.SetToolTip(this.picColor, "Color button will appear as");
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(12, 162);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(31, 13);
            this.lblColor.TabIndex = 12;
            this.lblColor.Text = "Color";
            // 
            // picColor1
            // 
            this.picColor1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.picColor1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picColor1.Location = new System.Drawing.Point(50, 178);
            this.picColor1.Name = "picColor1";
            this.picColor1.Size = new System.Drawing.Size(16, 16);
            this.picColor1.TabIndex = 13;
            this.picColor1.TabStop = false;
            this.picColor1.Click += new System.EventHandler(this.picColor1_Click);
            this.picColor1.Paint += new System.Windows.Forms.PaintEventHandler(this.picColor1_Paint);
            // 
            // picColor2
            // 
            this.picColor2.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.picColor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picColor2.Location = new System.Drawing.Point(66, 178);
            this.picColor2.Name = "picColor2";
            this.picColor2.Size = new System.Drawing.Size(16, 16);
            this.picColor2.TabIndex = 14;
            this.picColor2.TabStop = false;
            this.picColor2.Click += new System.EventHandler(this.picColor1_Click);
            // 
            // picColor3
            // 
            this.picColor3.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.picColor3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picColor3.Location = new System.Drawing.Point(82, 178);
            this.picColor3.Name = "picColor3";
            this.picColor3.Size = new System.Drawing.Size(16, 16);
            this.picColor3.TabIndex = 15;
            this.picColor3.TabStop = false;
            this.picColor3.Click += new System.EventHandler(this.picColor1_Click);
            // 
            // picColor4
            // 
            this.picColor4.BackColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.picColor4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picColor4.Location = new System.Drawing.Point(98, 178);
            this.picColor4.Name = "picColor4";
            this.picColor4.Size = new System.Drawing.Size(16, 16);
            this.picColor4.TabIndex = 16;
            this.picColor4.TabStop = false;
            this.picColor4.Click += new System.EventHandler(this.picColor1_Click);
            // 
            // picColor5
            // 
            this.picColor5.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.picColor5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picColor5.Location = new System.Drawing.Point(50, 194);
            this.picColor5.Name = "picColor5";
            this.picColor5.Size = new System.Drawing.Size(16, 16);
            this.picColor5.TabIndex = 17;
            this.picColor5.TabStop = false;
            this.picColor5.Click += new System.EventHandler(this.picColor1_Click);
            // 
            // picColor6
            // 
            this.picColor6.BackColor = System.Drawing.Color.Yellow;
            this.picColor6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picColor6.Location = new System.Drawing.Point(66, 194);
            this.picColor6.Name = "picColor6";
            this.picColor6.Size = new System.Drawing.Size(16, 16);
            this.picColor6.TabIndex = 18;
            this.picColor6.TabStop = false;
            this.picColor6.Click += new System.EventHandler(this.picColor1_Click);
            // 
            // picColor7
            // 
            this.picColor7.BackColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.picColor7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picColor7.Location = new System.Drawing.Point(82, 194);
            this.picColor7.Name = "picColor7";
            this.picColor7.Size = new System.Drawing.Size(16, 16);
            this.picColor7.TabIndex = 19;
            this.picColor7.TabStop = false;
            this.picColor7.Click += new System.EventHandler(this.picColor1_Click);
            // 
            // picColor8
            // 
            this.picColor8.BackColor = System.Drawing.Color.White;
            this.picColor8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picColor8.Location = new System.Drawing.Point(98, 194);
            this.picColor8.Name = "picColor8";
            this.picColor8.Size = new System.Drawing.Size(16, 16);
            this.picColor8.TabIndex = 20;
            this.picColor8.TabStop = false;
            this.picColor8.Click += new System.EventHandler(this.picColor1_Click);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(182, 140);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(25, 13);
            this.lblCount.TabIndex = 10;
            this.lblCount.Text = "400";
            // 
            // chkBold
            // 
            this.chkBold.AutoSize = true;
            this.chkBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBold.Location = new System.Drawing.Point(15, 64);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(51, 17);
            this.chkBold.TabIndex = 3;
            this.chkBold.Text = "Bold";
            this.toolTip1.SetToolTip(this.chkBold, "Bold button text");
            this.chkBold.UseVisualStyleBackColor = true;
            this.chkBold.Visible = false;
            // 
            // chkItalic
            // 
            this.chkItalic.AutoSize = true;
            this.chkItalic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkItalic.Location = new System.Drawing.Point(15, 83);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Size = new System.Drawing.Size(48, 17);
            this.chkItalic.TabIndex = 4;
            this.chkItalic.Text = "Italic";
            this.toolTip1.SetToolTip(this.chkItalic, "Italic button text");
            this.chkItalic.UseVisualStyleBackColor = true;
            this.chkItalic.Visible = false;
            // 
            // chkShowTitle
            // 
            this.chkShowTitle.Location = new System.Drawing.Point(15, 93);
            this.chkShowTitle.Name = "chkShowTitle";
            this.chkShowTitle.Size = new System.Drawing.Size(67, 52);
            this.chkShowTitle.TabIndex = 5;
            this.chkShowTitle.Text = "Always Show Name";
            this.toolTip1.SetToolTip(this.chkShowTitle, "Macros that don't normally display their titles (no die rolls) will do so");
            this.chkShowTitle.UseVisualStyleBackColor = true;
            this.chkShowTitle.Visible = false;
            // 
            // frmEditMacro
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(223, 126);
            this.Controls.Add(this.chkItalic);
            this.Controls.Add(this.chkBold);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.picColor8);
            this.Controls.Add(this.picColor7);
            this.Controls.Add(this.picColor6);
            this.Controls.Add(this.picColor5);
            this.Controls.Add(this.picColor4);
            this.Controls.Add(this.picColor3);
            this.Controls.Add(this.picColor2);
            this.Controls.Add(this.picColor1);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.picColor);
            this.Controls.Add(this.lblCharRemain);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.cmbFolder);
            this.Controls.Add(this.txtOperationsAdv);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtOperation);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkShowTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditMacro";
            this.Text = "Edit Macro";
            this.Load += new System.EventHandler(this.frmEditMacro_Load);
            this.Activated += new System.EventHandler(this.frmEditMacro_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.picColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor8)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // W7 - Made initialize specific to a macro
        public void Initialize(CMacro p_macro, CCharacter p_character)
        {
            // Rebuilds the folder list, picks the layout that can represent the macro, then copies
            // the macro's values into the controls.
            CMacro cur_macro = null;

            this.cmbFolder.Items.Clear();
            this.AddDefaultFolderNames();
            // Custom folders are inserted at the front in the order first met, so they come before
            // the defaults; a name already in the list is skipped. For example, folders "Buffs",
            // "Buffs" and "Spells" give Buffs, Main, Saves, and so on, since "Spells" is already a
            // default.
            int num_folders_added = 0;
            // W7 - Grab the list of folders
            foreach (CMacro folder_macro in p_character.macros)
            {
                cur_macro = folder_macro;
                // Try to add the folder if we don't already have it in the combo box (we don't want folder name duplicates!)
                if ((cur_macro.folder != "") && (this.cmbFolder.Items.IndexOf(cur_macro.folder) < 0))
                {
                    this.cmbFolder.Items.Insert(num_folders_added, cur_macro.folder);
                    num_folders_added++;
                }
            }

            // set advanced   bold italic clr   hr  folder  more chars than simple
            bool use_advanced = true;
            if ((!p_macro.noColor) || (p_macro.bold) || (p_macro.italic) || (p_macro.showTitle) || (p_macro.folder != "") || (p_macro.operations.IndexOf(Environment.NewLine) >= 0) || (p_macro.operations.Length > 32))
            {
                use_advanced = true;
            }
            else
            {
                use_advanced = false;
            }

            if (use_advanced)
            {
                AdvancedMode();
            }
            else
            {
                SimpleMode();
            }

            this.Text = "Edit Macro";
            this.txtName.Text = p_macro.name;
            this.txtOperation.Text = p_macro.operations;
            // Setting txtOperation above fires its TextChanged copy into this box, so this
            // assignment must come after it to leave the full text here.
            this.txtOperationsAdv.Text = p_macro.operations;
            this.chkBold.Checked = p_macro.bold;
            this.chkItalic.Checked = p_macro.italic;
            this.chkShowTitle.Checked = p_macro.showTitle;
            // A macro without colour shows the sentinel swatch colour, so the later comparisons
            // recognise it as "no colour".
            if (p_macro.noColor)
            {
                this.picColor.BackColor = picColor1.BackColor;
            }
            else
            {
                this.picColor.BackColor = p_macro.color;
            }
            this.cmbFolder.Text = p_macro.folder;
            // Main is shown as blank, to match the "blank = Main" label; the comparison ignores
            // case.
            if (this.cmbFolder.Text.ToUpper() == "MAIN")
            {
                this.cmbFolder.Text = "";
            }
        }

        /// <summary>
        /// Prepares a blank macro in a given folder, with the same folder merge as above; advanced
        /// layout is opened only for a folder other than blank or Main.
        /// </summary>
        public void Initialize(CCharacter p_character, string p_folder)
        {
            CMacro cur_macro = null;

            Initialize();
            if (p_folder.ToUpper() == "MAIN")
            {
                p_folder = "";
            }

            int num_folders_added = 0;
            // W7 - Grab the list of folders
            foreach (CMacro folder_macro in p_character.macros)
            {
                cur_macro = folder_macro;
                // Try to add the folder if we don't already have it in the combo box (we don't want folder name duplicates!)
                if ((cur_macro.folder != "") && (this.cmbFolder.Items.IndexOf(cur_macro.folder) < 0))
                {
                    this.cmbFolder.Items.Insert(num_folders_added, cur_macro.folder);
                    num_folders_added++;
                }
            }

            this.cmbFolder.Text = p_folder;
            if (p_folder != "")
            {
                AdvancedMode();
            }
        }

        /// <summary>
        /// Resets every field and the folder list to the defaults; it does not change the current
        /// layout.
        /// </summary>
        public void Initialize()
        {
            this.Text = "Edit Macro";
            this.txtName.Text = "";
            this.txtOperation.Text = "";
            this.txtOperationsAdv.Text = "";
            this.chkBold.Checked = false;
            this.chkItalic.Checked = false;
            this.cmbFolder.Text = "";
            this.chkShowTitle.Checked = false;
            // Keep color consistent
            this.picColor.BackColor = this.picColor1.BackColor;
            this.cmbFolder.Items.Clear();
            this.AddDefaultFolderNames();
        }
        // W7 - Initialize with the default standard folder names as well
        private void AddDefaultFolderNames()
        {
            this.cmbFolder.Items.Add("Main");
            this.cmbFolder.Items.Add("Saves");
            this.cmbFolder.Items.Add("Attacks");
            this.cmbFolder.Items.Add("Abilities");
            this.cmbFolder.Items.Add("Spells");
            this.cmbFolder.Items.Add("Items");
            this.cmbFolder.Items.Add("Skills");
            this.cmbFolder.Items.Add("At Will");
            this.cmbFolder.Items.Add("Encounter");
            this.cmbFolder.Items.Add("Dailies");
            this.cmbFolder.Items.Add("Utility");
        }

        /// <summary>
        /// Both inputs are trimmed and written back to their controls, so the values read
        /// afterwards are trimmed; DialogResult is set to OK, closing the dialog, only when name
        /// and operation are both non-empty.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string macro_name;
            string macro_operation = null;
            string send_folder = null;

            macro_name = this.txtName.Text;
            macro_name = macro_name.Trim();
            this.txtName.Text = macro_name;
            if (macro_name == "")
            {
                MessageBox.Show("Name required!");
                this.txtName.Focus();
            }
            else
            {
                // The advanced box is checked in either layout because the simple box copies into
                // it.
                macro_operation = this.txtOperationsAdv.Text;
                macro_operation = macro_operation.Trim();
                this.txtOperationsAdv.Text = macro_operation;
                if (macro_operation == "")
                {
                    MessageBox.Show("Operation required!");
                    this.txtOperation.Focus();
                }
                else
                {
                    // A folder of "main" in any case is stored as blank.
                    send_folder = this.cmbFolder.Text.Trim();
                    // W6 - Folder can't be named "Main" since main is the absence of a folder
                    if (send_folder.ToUpper() == "MAIN")
                    {
                        send_folder = "";
                    }
                    this.cmbFolder.Text = send_folder;
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void frmEditMacro_Load(object sender, EventArgs e)
        {

        }

        private void frmEditMacro_Activated(object sender, EventArgs e)
        {
            if (this.newMacro)
            {
                this.txtName.Focus();
            }
            else
            {
                // The button caption tells the layout: "Advanced" means the simple layout is
                // showing.
                if (this.btnAdvanced.Text == "Advanced")
                {
                    this.txtOperation.Focus();
                }
                else
                {
                    this.txtOperationsAdv.Focus();
                }
            }
        }

        // W7 - Make basic/advanced have same functionality as Attributes
        private void SimpleMode()
        {
            // clear and remove stuff
            this.chkBold.Checked = false;
            this.chkItalic.Checked = false;
            this.chkShowTitle.Checked = false;
            this.cmbFolder.Text = "";
            this.picColor.BackColor = this.picColor1.BackColor;

            // bye bye longor
            if (this.txtOperationsAdv.Text.IndexOf(Environment.NewLine) >= 0)
            {
                // Keeps only the first line of the operation. For example, "1d20+5" followed by a
                // line break and "2d6" becomes "1d20+5"; a longer result is then cut to 32
                // characters.
                this.txtOperationsAdv.Text = this.txtOperationsAdv.Text.Substring(0, this.txtOperationsAdv.Text.IndexOf(Environment.NewLine));
            }
            if (this.txtOperationsAdv.Text.Length > 32)
            {
                this.txtOperationsAdv.Text = this.txtOperationsAdv.Text.Substring(0, 32);
            }
            // copy over
            this.txtOperation.Text = this.txtOperationsAdv.Text;

            // front fields to show/hide
            this.Height = 152;
            this.Width = 229;
            this.btnAdvanced.Text = "Advanced";
            this.txtOperationsAdv.Visible = false;
            this.txtOperation.Visible = true;
            this.cmbFolder.Visible = false;
            this.chkBold.Visible = false;
            this.chkItalic.Visible = false;
            this.chkShowTitle.Visible = false;

            // misc element placements
            this.btnOK.Top = Height - 88;
            this.btnCancel.Top = Height - 88;
            Size sz = this.btnAdvanced.Size;
            this.btnAdvanced.Top = Height - sz.Height - 32;
            this.btnOK.Left = (Width / 2) - btnOK.Width - 13;
            this.btnCancel.Left = (Width / 2) + 8;
            this.btnAdvanced.Left = (Width / 2) - (btnAdvanced.Width / 2) - 2;
        }

        /// <summary>
        /// Uses the same placement formulas as SimpleMode. At 320x300, OK and Cancel move to Top
        /// 232, with OK at Left 48 and Cancel at Left 158.
        /// </summary>
        private void AdvancedMode()
        {
            this.Height = 320;
            this.Width = 300;
            this.btnAdvanced.Text = "Simple";
            this.txtOperationsAdv.Visible = true;
            this.txtOperation.Visible = false;
            this.cmbFolder.Visible = true;
            this.chkBold.Visible = true;
            this.chkItalic.Visible = true;
            this.chkShowTitle.Visible = true;
            this.btnOK.Top = Height - 88;
            this.btnCancel.Top = Height - 88;
            Size sz = this.btnAdvanced.Size;
            this.btnAdvanced.Top = Height - sz.Height - 32;
            this.btnOK.Left = (Width / 2) - btnOK.Width - 13;
            this.btnCancel.Left = (Width / 2) + 8;
            this.btnAdvanced.Left = (Width / 2) - (btnAdvanced.Width / 2) - 2;
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            bool goto_simple = true;
            bool ask_user = true;
            Color noColor = this.picColor1.BackColor;
            // going into advance, don't need to ask
            if (this.btnAdvanced.Text == "Advanced")
            {
                this.AdvancedMode();
            }
            // trying to go back into simple, this could be a problem
            else
            {
                // Uses the same tests that Initialize uses to pick advanced mode; only when one of
                // them holds does the user have to confirm losing values.
                if ((!this.chkBold.Checked) && (!this.chkItalic.Checked) && (!this.chkShowTitle.Checked) && (this.cmbFolder.Text == "") && (this.picColor.BackColor == noColor) && (this.txtOperationsAdv.Text.IndexOf(Environment.NewLine) < 0) && (this.txtOperationsAdv.Text.Length <= 32))
                {
                    ask_user = false;
                }
                if ((ask_user) && (MessageBox.Show("This will remove the advanced values on this macro (long command, multi-commands, bold, italic, color, folder, etc.).  Proceed?", "Simple Confirm", MessageBoxButtons.YesNo) == DialogResult.No))
                {
                    goto_simple = false;
                }
                // they're ok with leaving, kill it!
                if (goto_simple)
                {
                    this.SimpleMode();
                }
                else
                {
                    // Declining leaves the advanced layout and its values untouched and skips the
                    // focus change.
                    return;
                }
            }
            this.txtName.Focus();
        }

        /// <summary>
        /// Shared by all eight swatches: it copies the clicked swatch's colour into the preview, so
        /// clicking picColor1 selects "no colour".
        /// </summary>
        private void picColor1_Click(object sender, EventArgs e)
        {
            this.picColor.BackColor = ((PictureBox)sender).BackColor;
        }

        private void txtOperationAdv_TextChanged(object sender, EventArgs e)
        {
            // Shows how many characters remain, 400 minus the current length; for example, 10
            // characters shows 390.
            this.lblCount.Text = Convert.ToString(this.txtOperationsAdv.MaxLength - this.txtOperationsAdv.Text.Length);
        }

        /// <summary>
        /// Draws the no-colour swatch as white with a black cross. Its BackColor is left as it is,
        /// because that is the value the comparisons use.
        /// </summary>
        private void picColor1_Paint(object sender, PaintEventArgs e)
        {
            Pen p = null;
            Color white = Color.White;

            // make it white
            Brush b = new SolidBrush(white);
            e.Graphics.FillRectangle(b, 0, 0, this.picColor1.Width, this.picColor.Height);

            // draw 2 lines
            p = new Pen(Color.Black);
            // The ends are inset by 5, so on the 16-pixel swatch the lines run from (0,0) to
            // (11,11) and from (0,11) to (11,0).
            e.Graphics.DrawLine(p, 0, 0, this.picColor1.Width - 5, this.picColor1.Height - 5);
            e.Graphics.DrawLine(p, 0, this.picColor1.Height - 5, this.picColor1.Width - 5, 0);
            p.Dispose();
            b.Dispose();
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtOperation_TextChanged(object sender, EventArgs e)
        {
            // Keeps the advanced box current, since OK and the mode switches read only that box.
            this.txtOperationsAdv.Text = this.txtOperation.Text;
        }
    }
}
