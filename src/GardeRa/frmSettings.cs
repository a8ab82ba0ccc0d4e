/*
 * Settings dialog in which the checkboxes and the combat-timer text box themselves hold the
 * current option values; the class keeps no separate settings object. The controls are filled from
 * a campaign file by ReadSettings, from a received packet by ApplySettings, or from one of two
 * snapshots, and are read back out by WriteSettings and SendSettingsToClients. SaveOldValues and
 * SaveDefaultValues copy the controls into the parallel old and def field sets, and
 * RestoreOldValues and RestoreDefaultValues copy them back. Apply checks the timer text and sends
 * a settings packet, while Cancel returns the controls to the SaveOldValues snapshot. The
 * Chebyshev and Saga diagonal options are kept mutually exclusive by their change handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa
{
    /// <summary>
    /// Summary description for frmSettings.
    /// </summary>
    public partial class frmSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent must run before any other member is used, since every method below
        /// reads or writes the controls it creates.
        /// </summary>
        public frmSettings()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        public System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.CheckBox chkSnapIcons;
        public System.Windows.Forms.CheckBox chkShowInitOrder;

       //Settings at the time the dialog box was opened

        private bool oldSnapIcons;
        private bool oldShowInitOrder;
        private bool oldCountSquares;
        private bool oldCountCombatOnly;
        private bool oldCountChebyshev;
        private bool oldCountSaga;
        private bool oldLighting4e;
        private bool oldInitiativeD10;
        private bool oldShadowyIncreaseShadowy;
        private bool oldGMRollsPrivate;
        private bool oldShowMonsterStats;
        private bool oldLockPCIcons;
        private bool oldNetworkDebug;
        private bool oldPathUnitOne;
        /// <summary>
        /// Stored as an int, so the timer text must be a parsable integer whenever SaveOldValues
        /// runs; RestoreOldValues writes it back as its decimal string.
        /// </summary>
        private int oldCombatTimerSeconds;
        private bool oldAllowPlayersDamageHealIcons;
        private bool oldHideMonsterDamage;

        //Default Settings

        private bool defSnapIcons;
        private bool defShowInitOrder;
        private bool defCountSquares;
        private bool defCountCombatOnly;
        private bool defCountChebyshev;
        private bool defCountSaga;
        private bool defLighting4e;
        private bool defInitiativeD10;
        private bool defShadowyIncreaseShadowy;
        private bool defGMRollsPrivate;
        private bool defShowMonsterStats;
        private bool defLockPCIcons;
        private bool defNetworkDebug;
        private bool defPathUnitOne;
        /// <summary>
        /// Same conversion rule as oldCombatTimerSeconds: SaveDefaultValues parses the text box and
        /// RestoreDefaultValues turns the number back into text.
        /// </summary>
        private int defCombatTimerSeconds;
        private bool defAllowPlayersDamageHealIcons;
        private bool defHideMonsterDamage;

        unsafe public Network* networkRef;
        public System.Windows.Forms.CheckBox chkCountSquares;
        public System.Windows.Forms.CheckBox chkCountCombatOnly;
        public System.Windows.Forms.CheckBox chkCountChebyshev;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox chkCountSaga;
        public System.Windows.Forms.CheckBox chkLighting4e;
        public System.Windows.Forms.CheckBox chkInitiativeD10;
        public System.Windows.Forms.CheckBox chkShadowyIncreaseShadowy;
        public System.Windows.Forms.CheckBox chkGMRollsPrivate;
        public System.Windows.Forms.CheckBox chkShowMonsterStats;
        public System.Windows.Forms.CheckBox chkLockPCIcons;
        public System.Windows.Forms.CheckBox chkNetworkDebug;
        public System.Windows.Forms.CheckBox chkPathUnitOne;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtCombatTimerSeconds;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.CheckBox chkAllowPlayersDamageHealIcons;
        public System.Windows.Forms.CheckBox chkHideMonsterDamage;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds and lays out the controls. The designer starts ShowInitOrder, CountSquares and
        /// GMRollsPrivate checked and the timer at "0". AcceptButton and CancelButton map Enter to
        /// Apply and Esc to Cancel, and with ControlBox off those two buttons are the only way out
        /// of the dialog. The timer box's MaxLength of 3 caps typed input at three characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkSnapIcons = new System.Windows.Forms.CheckBox();
            this.chkShowInitOrder = new System.Windows.Forms.CheckBox();
            this.chkCountSquares = new System.Windows.Forms.CheckBox();
            this.chkCountCombatOnly = new System.Windows.Forms.CheckBox();
            this.chkCountChebyshev = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCountSaga = new System.Windows.Forms.CheckBox();
            this.chkLighting4e = new System.Windows.Forms.CheckBox();
            this.chkInitiativeD10 = new System.Windows.Forms.CheckBox();
            this.chkShadowyIncreaseShadowy = new System.Windows.Forms.CheckBox();
            this.chkGMRollsPrivate = new System.Windows.Forms.CheckBox();
            this.chkShowMonsterStats = new System.Windows.Forms.CheckBox();
            this.chkLockPCIcons = new System.Windows.Forms.CheckBox();
            this.chkNetworkDebug = new System.Windows.Forms.CheckBox();
            this.chkPathUnitOne = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCombatTimerSeconds = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkAllowPlayersDamageHealIcons = new System.Windows.Forms.CheckBox();
            this.chkHideMonsterDamage = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(12, 469);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(99, 36);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(175, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 35);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkSnapIcons
            // 
            this.chkSnapIcons.AutoSize = true;
            this.chkSnapIcons.Location = new System.Drawing.Point(12, 12);
            this.chkSnapIcons.Name = "chkSnapIcons";
            this.chkSnapIcons.Size = new System.Drawing.Size(114, 17);
            this.chkSnapIcons.TabIndex = 0;
            this.chkSnapIcons.Text = "Snap Icons to Grid";
            this.chkSnapIcons.UseVisualStyleBackColor = true;
            // 
            // chkShowInitOrder
            // 
            this.chkShowInitOrder.AutoSize = true;
            this.chkShowInitOrder.Checked = true;
            this.chkShowInitOrder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowInitOrder.Location = new System.Drawing.Point(12, 35);
            this.chkShowInitOrder.Name = "chkShowInitOrder";
            this.chkShowInitOrder.Size = new System.Drawing.Size(214, 17);
            this.chkShowInitOrder.TabIndex = 1;
            this.chkShowInitOrder.Text = "Show Monster Initiative Order to Players";
            this.chkShowInitOrder.UseVisualStyleBackColor = true;
            // 
            // chkCountSquares
            // 
            this.chkCountSquares.AutoSize = true;
            this.chkCountSquares.Checked = true;
            this.chkCountSquares.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCountSquares.Location = new System.Drawing.Point(12, 58);
            this.chkCountSquares.Name = "chkCountSquares";
            this.chkCountSquares.Size = new System.Drawing.Size(208, 17);
            this.chkCountSquares.TabIndex = 4;
            this.chkCountSquares.Text = "Count Squares (not accurate distance)";
            this.chkCountSquares.UseVisualStyleBackColor = true;
            this.chkCountSquares.CheckedChanged += new System.EventHandler(this.chkCountSquares_CheckedChanged);
            // 
            // chkCountCombatOnly
            // 
            this.chkCountCombatOnly.AutoSize = true;
            this.chkCountCombatOnly.Location = new System.Drawing.Point(31, 94);
            this.chkCountCombatOnly.Name = "chkCountCombatOnly";
            this.chkCountCombatOnly.Size = new System.Drawing.Size(84, 17);
            this.chkCountCombatOnly.TabIndex = 5;
            this.chkCountCombatOnly.Text = "Combat only";
            this.chkCountCombatOnly.UseVisualStyleBackColor = true;
            // 
            // chkCountChebyshev
            // 
            this.chkCountChebyshev.AutoSize = true;
            this.chkCountChebyshev.Location = new System.Drawing.Point(31, 117);
            this.chkCountChebyshev.Name = "chkCountChebyshev";
            this.chkCountChebyshev.Size = new System.Drawing.Size(205, 17);
            this.chkCountChebyshev.TabIndex = 6;
            this.chkCountChebyshev.Text = "Diagonals x1, Chebyshev method (4e)";
            this.chkCountChebyshev.UseVisualStyleBackColor = true;
            this.chkCountChebyshev.CheckedChanged += new System.EventHandler(this.chkCountChebyshev_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(223, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "These apply only if Count Squares is checked";
            // 
            // chkCountSaga
            // 
            this.chkCountSaga.AutoSize = true;
            this.chkCountSaga.Location = new System.Drawing.Point(31, 140);
            this.chkCountSaga.Name = "chkCountSaga";
            this.chkCountSaga.Size = new System.Drawing.Size(121, 17);
            this.chkCountSaga.TabIndex = 8;
            this.chkCountSaga.Text = "Diagonals x2 (Saga)";
            this.chkCountSaga.UseVisualStyleBackColor = true;
            this.chkCountSaga.CheckedChanged += new System.EventHandler(this.chkCountSaga_CheckedChanged);
            // 
            // chkLighting4e
            // 
            this.chkLighting4e.Location = new System.Drawing.Point(12, 186);
            this.chkLighting4e.Name = "chkLighting4e";
            this.chkLighting4e.Size = new System.Drawing.Size(260, 32);
            this.chkLighting4e.TabIndex = 9;
            this.chkLighting4e.Text = "4e Lighting (square, low-light vision = no shadow, darkvision = everything bright)";
            this.chkLighting4e.UseVisualStyleBackColor = true;
            // 
            // chkInitiativeD10
            // 
            this.chkInitiativeD10.AutoSize = true;
            this.chkInitiativeD10.Location = new System.Drawing.Point(12, 260);
            this.chkInitiativeD10.Name = "chkInitiativeD10";
            this.chkInitiativeD10.Size = new System.Drawing.Size(259, 17);
            this.chkInitiativeD10.TabIndex = 10;
            this.chkInitiativeD10.Text = "d10 for initiative instead of d20 (2e) - not done yet";
            this.chkInitiativeD10.UseVisualStyleBackColor = true;
            // 
            // chkShadowyIncreaseShadowy
            // 
            this.chkShadowyIncreaseShadowy.Location = new System.Drawing.Point(12, 224);
            this.chkShadowyIncreaseShadowy.Name = "chkShadowyIncreaseShadowy";
            this.chkShadowyIncreaseShadowy.Size = new System.Drawing.Size(255, 30);
            this.chkShadowyIncreaseShadowy.TabIndex = 11;
            this.chkShadowyIncreaseShadowy.Text = "Shadowy illumination brightens shadow (PFRPG) - WARNING SLOW!";
            this.chkShadowyIncreaseShadowy.UseVisualStyleBackColor = true;
            // 
            // chkGMRollsPrivate
            // 
            this.chkGMRollsPrivate.AutoSize = true;
            this.chkGMRollsPrivate.Checked = true;
            this.chkGMRollsPrivate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGMRollsPrivate.Location = new System.Drawing.Point(12, 283);
            this.chkGMRollsPrivate.Name = "chkGMRollsPrivate";
            this.chkGMRollsPrivate.Size = new System.Drawing.Size(216, 17);
            this.chkGMRollsPrivate.TabIndex = 12;
            this.chkGMRollsPrivate.Text = "Keep GM rolls private (\"GM rolls dice...\")";
            this.chkGMRollsPrivate.UseVisualStyleBackColor = true;
            // 
            // chkShowMonsterStats
            // 
            this.chkShowMonsterStats.AutoSize = true;
            this.chkShowMonsterStats.Location = new System.Drawing.Point(12, 306);
            this.chkShowMonsterStats.Name = "chkShowMonsterStats";
            this.chkShowMonsterStats.Size = new System.Drawing.Size(167, 17);
            this.chkShowMonsterStats.TabIndex = 13;
            this.chkShowMonsterStats.Text = "Show Monster stats to players";
            this.chkShowMonsterStats.UseVisualStyleBackColor = true;
            // 
            // chkLockPCIcons
            // 
            this.chkLockPCIcons.AutoSize = true;
            this.chkLockPCIcons.Location = new System.Drawing.Point(12, 353);
            this.chkLockPCIcons.Name = "chkLockPCIcons";
            this.chkLockPCIcons.Size = new System.Drawing.Size(168, 17);
            this.chkLockPCIcons.TabIndex = 14;
            this.chkLockPCIcons.Text = "Lock PC Icon positions (Ctrl-L)";
            this.chkLockPCIcons.UseVisualStyleBackColor = true;
            // 
            // chkNetworkDebug
            // 
            this.chkNetworkDebug.AutoSize = true;
            this.chkNetworkDebug.Location = new System.Drawing.Point(12, 389);
            this.chkNetworkDebug.Name = "chkNetworkDebug";
            this.chkNetworkDebug.Size = new System.Drawing.Size(203, 17);
            this.chkNetworkDebug.TabIndex = 15;
            this.chkNetworkDebug.Text = "Network Debug (monitors keepalives)";
            this.chkNetworkDebug.UseVisualStyleBackColor = true;
            // 
            // chkPathUnitOne
            // 
            this.chkPathUnitOne.AutoSize = true;
            this.chkPathUnitOne.Location = new System.Drawing.Point(12, 163);
            this.chkPathUnitOne.Name = "chkPathUnitOne";
            this.chkPathUnitOne.Size = new System.Drawing.Size(258, 17);
            this.chkPathUnitOne.TabIndex = 16;
            this.chkPathUnitOne.Text = "Show number of squares instead of feet on Paths";
            this.chkPathUnitOne.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 373);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Combat Timer";
            // 
            // txtCombatTimerSeconds
            // 
            this.txtCombatTimerSeconds.Location = new System.Drawing.Point(87, 369);
            this.txtCombatTimerSeconds.MaxLength = 3;
            this.txtCombatTimerSeconds.Name = "txtCombatTimerSeconds";
            this.txtCombatTimerSeconds.Size = new System.Drawing.Size(35, 20);
            this.txtCombatTimerSeconds.TabIndex = 18;
            this.txtCombatTimerSeconds.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(128, 373);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "seconds (0-600)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 409);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Player freedoms:";
            // 
            // chkAllowPlayersDamageHealIcons
            // 
            this.chkAllowPlayersDamageHealIcons.AutoSize = true;
            this.chkAllowPlayersDamageHealIcons.Location = new System.Drawing.Point(31, 425);
            this.chkAllowPlayersDamageHealIcons.Name = "chkAllowPlayersDamageHealIcons";
            this.chkAllowPlayersDamageHealIcons.Size = new System.Drawing.Size(139, 17);
            this.chkAllowPlayersDamageHealIcons.TabIndex = 21;
            this.chkAllowPlayersDamageHealIcons.Text = "Damage/Heal PC Icons";
            this.chkAllowPlayersDamageHealIcons.UseVisualStyleBackColor = true;
            // 
            // chkHideMonsterDamage
            // 
            this.chkHideMonsterDamage.AutoSize = true;
            this.chkHideMonsterDamage.Location = new System.Drawing.Point(12, 330);
            this.chkHideMonsterDamage.Name = "chkHideMonsterDamage";
            this.chkHideMonsterDamage.Size = new System.Drawing.Size(202, 17);
            this.chkHideMonsterDamage.TabIndex = 22;
            this.chkHideMonsterDamage.Text = "Hide Monster Damage/Heal amounts";
            this.chkHideMonsterDamage.UseVisualStyleBackColor = true;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(286, 517);
            this.ControlBox = false;
            this.Controls.Add(this.chkHideMonsterDamage);
            this.Controls.Add(this.chkAllowPlayersDamageHealIcons);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCombatTimerSeconds);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkPathUnitOne);
            this.Controls.Add(this.chkNetworkDebug);
            this.Controls.Add(this.chkLockPCIcons);
            this.Controls.Add(this.chkShowMonsterStats);
            this.Controls.Add(this.chkGMRollsPrivate);
            this.Controls.Add(this.chkShadowyIncreaseShadowy);
            this.Controls.Add(this.chkInitiativeD10);
            this.Controls.Add(this.chkLighting4e);
            this.Controls.Add(this.chkCountSaga);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkCountChebyshev);
            this.Controls.Add(this.chkCountCombatOnly);
            this.Controls.Add(this.chkCountSquares);
            this.Controls.Add(this.chkShowInitOrder);
            this.Controls.Add(this.chkSnapIcons);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSettings";
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        unsafe private void btnApply_Click(object sender, System.EventArgs e)
        {
            //Sanity checks before applying
            bool err = false;
            // TryParse writes into val even on failure, so val is only meaningful on the branch
            // where parsing succeeded.
            int val = 0;
            //Check that combat timer seconds is a positive integer ≤600
            if (!Int32.TryParse(txtCombatTimerSeconds.Text, out val)) {
                err = true;
            } else if (val < 0) {
                err = true;
            } else if (val > 600) {
                err = true;
            }
            // Worked cases: "45" passes; "601" parses but is over 600; "-5" is under 0; "" or
            // "abc" fails TryParse. On any failure the message is shown, nothing is sent, and the
            // dialog stays open.
            if (err) {
                MessageBox.Show("Combat Timer Seconds must be a number between 0 and 600");
                return;
            }

            // Now we are good to apply settings locally and remote
            SendSettingsToClients(null);
            // Runs only after the packet has gone to Module1.Send. When the form is shown modally,
            // setting DialogResult closes it and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Puts every control back to the SaveOldValues snapshot before the button's
            // DialogResult of Cancel closes the dialog. If SaveOldValues was never called, the old
            // fields still hold false and 0.
            RestoreOldValues();
        }

        /// <summary>
        /// Packs the controls into the settings packet that ApplySettings reads on the players'
        /// side. The timer text must parse as an integer, as btnApply_Click checks first.
        /// </summary>
        unsafe public void SendSettingsToClients(CClientInfo* p_client)
        {
            // The packet is a stack local, so the pointer taken from it below is valid only for
            // the duration of the Send call.
            Structs.strMsgSettings packet = new Structs.strMsgSettings();
            // The length is the full struct size in bytes, and that many bytes starting at the
            // packet's address are passed to Send.
            packet.length = sizeof(Structs.strMsgSettings);
            packet.msgType = defMsgActions.eSettings;
            packet.chkShowInitOrder = this.chkShowInitOrder.Checked;
            packet.chkSnapIcons = this.chkSnapIcons.Checked;
            packet.chkCountSquares = this.chkCountSquares.Checked;
            packet.chkCountCombatOnly = this.chkCountCombatOnly.Checked;
            packet.chkCountChebyshev = this.chkCountChebyshev.Checked;
            packet.chkCountSaga = this.chkCountSaga.Checked;
            packet.chkLighting4e = this.chkLighting4e.Checked;
            packet.chkInitiativeD10 = this.chkInitiativeD10.Checked;
            packet.chkShadowyIncreaseShadowy = this.chkShadowyIncreaseShadowy.Checked;
            packet.chkGMRollsPrivate = this.chkGMRollsPrivate.Checked;
            packet.chkShowMonsterStats = this.chkShowMonsterStats.Checked;
            packet.chkLockPCIcons = this.chkLockPCIcons.Checked;
            packet.chkNetworkDebug = this.chkNetworkDebug.Checked;
            packet.chkPathUnitOne = this.chkPathUnitOne.Checked;
            // Convert.ToInt32 throws FormatException on non-numeric text and does no range check
            // here, so the 0 to 600 limit holds only when the caller has validated the text first.
            packet.CombatTimerSeconds = Convert.ToInt32(this.txtCombatTimerSeconds.Text);
            packet.chkAllowPlayersDamageHealIcons = this.chkAllowPlayersDamageHealIcons.Checked;
            packet.chkHideMonsterDamage = this.chkHideMonsterDamage.Checked;
            // p_client is passed through unchanged; btnApply_Click passes null rather than a
            // particular client.
            Module1.Send(p_client, &packet, packet.length);
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes the snapshot that Cancel restores. If the timer text is not an integer,
        /// Convert.ToInt32 throws after the earlier fields have already been overwritten, leaving
        /// the snapshot half updated.
        /// </summary>
        public void SaveOldValues()
        {
            this.oldShowInitOrder = this.chkShowInitOrder.Checked;
            this.oldSnapIcons = this.chkSnapIcons.Checked;
            this.oldCountSquares = this.chkCountSquares.Checked;
            this.oldCountCombatOnly = this.chkCountCombatOnly.Checked;
            this.oldCountChebyshev = this.chkCountChebyshev.Checked;
            this.oldCountSaga = this.chkCountSaga.Checked;
            this.oldLighting4e = this.chkLighting4e.Checked;
            this.oldInitiativeD10 = this.chkInitiativeD10.Checked;
            this.oldShadowyIncreaseShadowy = this.chkShadowyIncreaseShadowy.Checked;
            this.oldGMRollsPrivate = this.chkGMRollsPrivate.Checked;
            this.oldShowMonsterStats = this.chkShowMonsterStats.Checked;
            this.oldLockPCIcons = this.chkLockPCIcons.Checked;
            this.oldNetworkDebug = this.chkNetworkDebug.Checked;
            this.oldPathUnitOne = this.chkPathUnitOne.Checked;
            this.oldCombatTimerSeconds = Convert.ToInt32(this.txtCombatTimerSeconds.Text);
            this.oldAllowPlayersDamageHealIcons = this.chkAllowPlayersDamageHealIcons.Checked;
            this.oldHideMonsterDamage = this.chkHideMonsterDamage.Checked;
        }
        /// <summary>
        /// Copies whatever the controls hold at the moment of the call. Called straight after
        /// construction, this captures the designer states: three boxes checked and a timer of 0.
        /// </summary>
        public void SaveDefaultValues()
        {
            this.defShowInitOrder = this.chkShowInitOrder.Checked;
            this.defSnapIcons = this.chkSnapIcons.Checked;
            this.defCountSquares = this.chkCountSquares.Checked;
            this.defCountCombatOnly = this.chkCountCombatOnly.Checked;
            this.defCountChebyshev = this.chkCountChebyshev.Checked;
            this.defCountSaga = this.chkCountSaga.Checked;
            this.defLighting4e = this.chkLighting4e.Checked;
            this.defInitiativeD10 = this.chkInitiativeD10.Checked;
            this.defShadowyIncreaseShadowy = this.chkShadowyIncreaseShadowy.Checked;
            this.defGMRollsPrivate = this.chkGMRollsPrivate.Checked;
            this.defShowMonsterStats = this.chkShowMonsterStats.Checked;
            this.defLockPCIcons= this.chkLockPCIcons.Checked;
            this.defNetworkDebug = this.chkNetworkDebug.Checked;
            this.defPathUnitOne = this.chkPathUnitOne.Checked;
            this.defCombatTimerSeconds = Convert.ToInt32(this.txtCombatTimerSeconds.Text);
            this.defAllowPlayersDamageHealIcons = this.chkAllowPlayersDamageHealIcons.Checked;
            this.defHideMonsterDamage = this.chkHideMonsterDamage.Checked;
        }
        /// <summary>
        /// Setting Checked raises CheckedChanged, so the Chebyshev and Saga handlers run during the
        /// copy. Chebyshev is assigned before Saga, so if both stored values are true, only Saga
        /// ends up checked.
        /// </summary>
        public void RestoreDefaultValues()
        {
            this.chkShowInitOrder.Checked = this.defShowInitOrder;
            this.chkSnapIcons.Checked = this.defSnapIcons;
            this.chkCountSquares.Checked = this.defCountSquares;
            this.chkCountCombatOnly.Checked = this.defCountCombatOnly;
            this.chkCountChebyshev.Checked = this.defCountChebyshev;
            this.chkCountSaga.Checked = this.defCountSaga;
            this.chkLighting4e.Checked = this.defLighting4e;
            this.chkInitiativeD10.Checked = this.defInitiativeD10;
            this.chkShadowyIncreaseShadowy.Checked = this.defShadowyIncreaseShadowy;
            this.chkGMRollsPrivate.Checked = this.defGMRollsPrivate;
            this.chkShowMonsterStats.Checked = this.defShowMonsterStats;
            this.chkLockPCIcons.Checked = this.defLockPCIcons;
            this.chkNetworkDebug.Checked = this.defNetworkDebug;
            this.chkPathUnitOne.Checked = this.defPathUnitOne;
            this.txtCombatTimerSeconds.Text = Convert.ToString(this.defCombatTimerSeconds);
            this.chkAllowPlayersDamageHealIcons.Checked = this.defAllowPlayersDamageHealIcons;
            this.chkHideMonsterDamage.Checked = this.defHideMonsterDamage;

        }
        /// <summary>
        /// Same order as RestoreDefaultValues: Chebyshev is set before Saga, and the last true
        /// value wins because each box's handler clears the other.
        /// </summary>
        public void RestoreOldValues()
        {
            this.chkSnapIcons.Checked = this.oldSnapIcons;
            this.chkShowInitOrder.Checked = this.oldShowInitOrder;
            this.chkCountSquares.Checked = this.oldCountSquares;
            this.chkCountCombatOnly.Checked = this.oldCountCombatOnly;
            this.chkCountChebyshev.Checked = this.oldCountChebyshev;
            this.chkCountSaga.Checked = this.oldCountSaga;
            this.chkLighting4e.Checked = this.oldLighting4e;
            this.chkInitiativeD10.Checked = this.oldInitiativeD10;
            this.chkShadowyIncreaseShadowy.Checked = this.oldShadowyIncreaseShadowy;
            this.chkGMRollsPrivate.Checked = this.oldGMRollsPrivate;
            this.chkShowMonsterStats.Checked = this.oldShowMonsterStats;
            this.chkLockPCIcons.Checked = this.oldLockPCIcons;
            this.chkNetworkDebug.Checked = this.oldNetworkDebug;
            this.chkPathUnitOne.Checked = this.oldPathUnitOne;
            this.txtCombatTimerSeconds.Text = Convert.ToString(this.oldCombatTimerSeconds);
            this.chkAllowPlayersDamageHealIcons.Checked = this.oldAllowPlayersDamageHealIcons;
            this.chkHideMonsterDamage.Checked = this.oldHideMonsterDamage;
        }

        /// <summary>
        /// Mirror of SendSettingsToClients: it copies each packet field into its control.
        /// lpSettings must point to a complete strMsgSettings. Unlike ReadSettings, this does not
        /// update CMapLight.lighting4e. Assignments fire the Chebyshev and Saga handlers in the
        /// same way as the restore methods.
        /// </summary>
        unsafe public void ApplySettings(Structs.strMsgSettings *lpSettings)
        {
            this.chkShowInitOrder.Checked = lpSettings->chkShowInitOrder;
            this.chkSnapIcons.Checked = lpSettings->chkSnapIcons;
            this.chkCountSquares.Checked = lpSettings->chkCountSquares;
            this.chkCountCombatOnly.Checked = lpSettings->chkCountCombatOnly;
            this.chkCountChebyshev.Checked = lpSettings->chkCountChebyshev;
            this.chkCountSaga.Checked = lpSettings->chkCountSaga;
            this.chkLighting4e.Checked = lpSettings->chkLighting4e;
            this.chkInitiativeD10.Checked = lpSettings->chkInitiativeD10;
            this.chkShadowyIncreaseShadowy.Checked = lpSettings->chkShadowyIncreaseShadowy;
            this.chkGMRollsPrivate.Checked = lpSettings->chkGMRollsPrivate;
            this.chkShowMonsterStats.Checked = lpSettings->chkShowMonsterStats;
            this.chkLockPCIcons.Checked = lpSettings->chkLockPCIcons;
            this.chkNetworkDebug.Checked = lpSettings->chkNetworkDebug;
            this.chkPathUnitOne.Checked = lpSettings->chkPathUnitOne;
            this.txtCombatTimerSeconds.Text = Convert.ToString(lpSettings->CombatTimerSeconds);
            this.chkAllowPlayersDamageHealIcons.Checked = lpSettings->chkAllowPlayersDamageHealIcons;
            this.chkHideMonsterDamage.Checked = lpSettings->chkHideMonsterDamage;
        }

        // Read settings in during campaign loading
        public void ReadSettings(int p_qty, System.IO.StreamReader p_sw)
        {
            String l_strCompareWith = null;
            String l_stringIn = null;
            // Reads exactly p_qty lines, which must not exceed the lines left in the stream, since
            // a null line from ReadLine would be dereferenced by StartsWith. Each line is tested
            // against every key in turn; a line matching no key is consumed and ignored. Keys are
            // case-sensitive.
            for (int l_i = 0; l_i < p_qty; l_i++)
            {
                l_stringIn = p_sw.ReadLine();

                l_strCompareWith = "snapicons=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    // A value is true only if the line ends with "True", which is what
                    // bool.ToString writes in WriteSettings. "snapicons=True" checks the box,
                    // while "snapicons=true" or "snapicons=1" unchecks it.
                    this.chkSnapIcons.Checked = (l_stringIn.EndsWith("True") == true);
                }                
                l_strCompareWith = "showinit=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkShowInitOrder.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "countsquares=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkCountSquares.Checked = (l_stringIn.EndsWith("True") == true);
                }                
                l_strCompareWith = "countcombatonly=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkCountCombatOnly.Checked = (l_stringIn.EndsWith("True") == true);
                }                
                l_strCompareWith = "countchebyshev=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkCountChebyshev.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "countsaga=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkCountSaga.Checked = (l_stringIn.EndsWith("True") == true);
                }
                
                l_strCompareWith = "lighting4e=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkLighting4e.Checked = (l_stringIn.EndsWith("True") == true);
                    // Among these keys, only the lighting setting is also pushed into a static
                    // field elsewhere, and only at load time here.
                    CMapLight.lighting4e = this.chkLighting4e.Checked;                    
                }

                l_strCompareWith = "d10initiative=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkInitiativeD10.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "shadowyIncreaseShadowy=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkShadowyIncreaseShadowy.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "GMRollsPrivate=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkGMRollsPrivate.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "ShowMonsterStats=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkShowMonsterStats.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "LockPCIcons=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkLockPCIcons.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "NetworkDebug=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkNetworkDebug.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "PathUnitOne=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkPathUnitOne.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "CombatTimerSeconds=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    // The text after the key is copied as is, without parsing or a range check.
                    // For example, "CombatTimerSeconds=45" puts "45" in the box. Non-numeric text
                    // would later make SaveOldValues, SaveDefaultValues and SendSettingsToClients
                    // throw in Convert.ToInt32.
                    this.txtCombatTimerSeconds.Text = l_stringIn.Substring(l_strCompareWith.Length);
                }
                l_strCompareWith = "AllowPlayersDamageHealIcons=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkAllowPlayersDamageHealIcons.Checked = (l_stringIn.EndsWith("True") == true);
                }
                l_strCompareWith = "HideMonsterDamage=";
                if (l_stringIn.StartsWith(l_strCompareWith))
                {
                    this.chkHideMonsterDamage.Checked = (l_stringIn.EndsWith("True") == true);
                }
            }
        }
        public void WriteSettings(System.IO.StreamWriter p_sw)
        {
            // The header value 17 equals the number of key lines written after it. A new setting
            // needs this count raised and a matching branch added in ReadSettings.
            p_sw.WriteLine("settings=17");
            // Concatenating a bool writes "True" or "False", which ReadSettings recognises through
            // EndsWith("True").
            p_sw.WriteLine("snapicons=" + this.chkSnapIcons.Checked);
            p_sw.WriteLine("showinit=" + this.chkShowInitOrder.Checked);
            p_sw.WriteLine("countsquares=" + this.chkCountSquares.Checked);
            p_sw.WriteLine("countcombatonly=" + this.chkCountCombatOnly.Checked);
            p_sw.WriteLine("countchebyshev=" + this.chkCountChebyshev.Checked);
            p_sw.WriteLine("countsaga=" + this.chkCountSaga.Checked);
            p_sw.WriteLine("lighting4e=" + this.chkLighting4e.Checked);
            p_sw.WriteLine("d10initiative=" + this.chkInitiativeD10.Checked);
            p_sw.WriteLine("shadowyIncreaseShadowy=" + this.chkShadowyIncreaseShadowy.Checked);
            p_sw.WriteLine("GMRollsPrivate=" + this.chkGMRollsPrivate.Checked);
            p_sw.WriteLine("ShowMonsterStats=" + this.chkShowMonsterStats.Checked);
            p_sw.WriteLine("LockPCIcons=" + this.chkLockPCIcons.Checked);
            p_sw.WriteLine("NetworkDebug=" + this.chkNetworkDebug.Checked);
            p_sw.WriteLine("PathUnitOne=" + this.chkPathUnitOne.Checked);
            // Writes the raw box text, which ReadSettings copies straight back into the box.
            p_sw.WriteLine("CombatTimerSeconds=" + this.txtCombatTimerSeconds.Text);
            p_sw.WriteLine("AllowPlayersDamageHealIcons=" + this.chkAllowPlayersDamageHealIcons.Checked);
            p_sw.WriteLine("HideMonsterDamage=" + this.chkHideMonsterDamage.Checked);
        }

        private void chkCountSquares_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkCountChebyshev_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking Chebyshev clears Saga; unchecking it leaves Saga unchanged. Clearing
            // Saga re-enters chkCountSaga_CheckedChanged, which does nothing because Saga is now
            // unchecked.
            if (this.chkCountChebyshev.Checked) {
                this.chkCountSaga.Checked = false;
            }
        }
        private void chkCountSaga_CheckedChanged(object sender, EventArgs e)
        {
            // Symmetric to the Chebyshev handler: at most one of the two diagonal rules can be
            // checked, but neither is required.
            if (this.chkCountSaga.Checked)
            {
                this.chkCountChebyshev.Checked = false;
            }
        }

        /// <summary>
        /// Locks every setting and the Apply button while leaving Cancel enabled, so the dialog can
        /// still be dismissed. Cancel still runs RestoreOldValues on the disabled controls.
        /// </summary>
        public void DisableControls()
        {
            this.btnApply.Enabled = false;
            this.chkShowInitOrder.Enabled = false;
            this.chkSnapIcons.Enabled = false;
            this.chkCountSquares.Enabled = false;
            this.chkCountCombatOnly.Enabled = false;
            this.chkCountChebyshev.Enabled = false;
            this.chkCountSaga.Enabled = false;
            this.chkLighting4e.Enabled = false;
            this.chkInitiativeD10.Enabled = false;
            this.chkShadowyIncreaseShadowy.Enabled = false;
            this.chkGMRollsPrivate.Enabled = false;
            this.chkShowMonsterStats.Enabled = false;
            this.chkLockPCIcons.Enabled = false;
            this.chkNetworkDebug.Enabled = false;
            this.chkPathUnitOne.Enabled = false;
            this.txtCombatTimerSeconds.Enabled = false;
            this.chkAllowPlayersDamageHealIcons.Enabled = false;
            this.chkHideMonsterDamage.Enabled = false;
        }
        /// <summary>
        /// Exact inverse of DisableControls, covering the same controls plus btnApply.
        /// </summary>
        public void EnableControls()
        {
            this.btnApply.Enabled = true;
            this.chkShowInitOrder.Enabled = true;
            this.chkSnapIcons.Enabled = true;
            this.chkCountSquares.Enabled = true;
            this.chkCountCombatOnly.Enabled = true;
            this.chkCountChebyshev.Enabled = true;
            this.chkCountSaga.Enabled = true;
            this.chkLighting4e.Enabled = true;
            this.chkInitiativeD10.Enabled = true;
            this.chkShadowyIncreaseShadowy.Enabled = true;
            this.chkGMRollsPrivate.Enabled = true;
            this.chkShowMonsterStats.Enabled = true;
            this.chkLockPCIcons.Enabled = true;
            this.chkNetworkDebug.Enabled = true;
            this.chkPathUnitOne.Enabled = true;
            this.txtCombatTimerSeconds.Enabled = true;
            this.chkAllowPlayersDamageHealIcons.Enabled = true;
            this.chkHideMonsterDamage.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is released only on an explicit Dispose call; the base form
            // disposes its own controls in either case.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}
