/*
 * Shows and edits the combat state held in combatInfoRef: a combatant list with initiative, hit
 * points and notes, a list of round timers, and the loaded map's campaign notes. Context-menu
 * handlers change the selected combatant or timer through CCombatInfo or CMapInfo. They then
 * rebuild the affected list with PopulateCombatantsList or PopulateSpellEffectsList, call
 * SendCombatantList and invalidate the map picture box. Initiatives are kept as whole thousandths
 * and shown as decimals with the culture's separator. The owner must set the public reference
 * fields before any handler runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GardeRa
{
    public partial class frmCombat : Form
    {
        /// <summary>
        /// Wired to button1, which InitializeComponent creates with Visible set to false.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string[] str = null;
            string[] strArray2;
            strArray2 = new string[4];
            strArray2[0] = "Orc";
            strArray2[1] = "29/45";
            strArray2[2] = "Normal";
            strArray2[3] = "";

            str = new string[] {"Spider", "13/24", "Delaying", "Webbed itself"};
        }


        private void gridCombat_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        private void frmCombat_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Rebuilds every row from combatInfoRef.combatants in collection order, so a row's Index
        /// equals the combatant's index in that collection; the menu handlers below depend on this.
        /// </summary>
        public void PopulateCombatantsList()
        {
            ListViewItem item;
            string str;
            Color color;
            // Formatting 123.45f under the current culture shows whether the decimal separator is
            // a comma, so initiatives read the way the user types them into the input boxes.
            string format = ".";
            if (Convert.ToString(123.45f).IndexOf(",") >= 0)
            {
                format = ",";
            }
            this.lstvCombatants.BeginUpdate();
            this.lstvCombatants.Items.Clear();
            CMapIcon currentCombatantIcon = this.combatInfoRef.GetCurrentCombatantIcon();
            color = Color.LightBlue;
            foreach (CCombatant combatant in this.combatInfoRef.combatants)
            {
                item = new ListViewItem();
                // The first column stays blank here; SelectCurrentCombatant later writes the turn
                // marker into it.
                item.Text = "";
                item.SubItems.Clear();
                item.SubItems.Add(combatant.mapIconRef.name);
                // initRolled counts thousandths: 12345 gives 12 and 345, shown as "12.345"; 12005
                // gives "5", padded to "005", so it shows "12.005" and not "12.5". Math.Abs keeps
                // the padded digits free of a minus sign.
                str = Convert.ToString(Math.Abs(combatant.mapIconRef.initRolled % 0x3e8));
                int length = str.Length;
                switch (length)
                {
                    case 1:
                        str = "00" + str;
                        break;

                    case 2:
                        str = "0" + str;
                        break;
                }
                item.SubItems.Add(Convert.ToString(combatant.mapIconRef.initRolled / 0x3e8) + format + str);
                // Current over maximum: hitPoints 40 and tempHP 5 with damage 12 and nonlethal 3
                // show "30/45".
                item.SubItems.Add(Convert.ToString((int)(combatant.mapIconRef.hitPoints + combatant.mapIconRef.tempHP - combatant.mapIconRef.damage - combatant.mapIconRef.nonlethal)) + "/" + Convert.ToString(combatant.mapIconRef.hitPoints + combatant.mapIconRef.tempHP));
                item.SubItems.Add(combatant.notes);
                // Combatants whose status is eOut are grey, but the stripe colour still toggles
                // for them, so the blue and beige stripes stay tied to row position.
                if (combatant.mapIconRef.combatStatus == defCombatStatus.eOut)
                {
                    item.BackColor = Color.LightGray;
                }
                else
                {
                    item.BackColor = color;
                }
                this.lstvCombatants.Items.Add(item);
                if (color == Color.LightBlue)
                {
                    color = Color.Beige;
                }
                else
                {
                    color = Color.LightBlue;
                }
            }
            this.lstvCombatants.EndUpdate();
            // Runs after EndUpdate because it indexes into the items just added.
            this.SelectCurrentCombatant();
            this.lblRound.Text = "Current Round: " + this.combatInfoRef.round;
        }

        /// <summary>
        /// Clears any selection and puts "&gt;" in the first column of the current combatant's row;
        /// a negative currentCombatantIndex means no turn is marked.
        /// </summary>
        private void SelectCurrentCombatant()
        {
            this.lstvCombatants.SelectedItems.Clear();
            if (this.combatInfoRef.currentCombatantIndex >= 0)
            {
                this.lstvCombatants.Items[this.combatInfoRef.currentCombatantIndex].Text = ">";
            }
        }

        /// <summary>
        /// Works like PopulateCombatantsList, with timer name, rounds left and the initiative value
        /// (in thousandths, shown as a decimal) at which the timer fires.
        /// </summary>
        public void PopulateSpellEffectsList()
        {
            string str;
            ListViewItem item;
            Color color;
            string format = ".";
            if (Convert.ToString(123.45f).IndexOf(",") >= 0)
            {
                format = ",";
            }
            this.lstvSpellEffects.BeginUpdate();
            this.lstvSpellEffects.Items.Clear();
            color = Color.LightBlue;
            foreach (CSpellEffect spellEffect in this.combatInfoRef.spellEffects)
            {
                item = new ListViewItem();
                item.Text = spellEffect.spell;
                item.SubItems.Add(Convert.ToString(spellEffect.roundsLeft));
                str = Convert.ToString(Math.Abs(spellEffect.initValue % 0x3e8));
                int length = str.Length;
                switch (length)
                {
                    case 1:
                        str = "00" + str;
                        break;

                    case 2:
                        str = "0" + str;
                        break;
                }
                item.SubItems.Add(Convert.ToString(spellEffect.initValue / 0x3e8) + format + str);
                item.BackColor = color;
                this.lstvSpellEffects.Items.Add(item);
                if (color == Color.LightBlue)
                {
                    color = Color.Beige;
                }
                else
                {
                    color = Color.LightBlue;
                }
            }
            this.lstvSpellEffects.EndUpdate();
        }

        /// <summary>
        /// Only hides; the instance and its references stay alive so the form can be shown again.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Hide();
        }

        /// <summary>
        /// The constructor sets allowClose to false, so closing the window only hides it until the
        /// owner sets allowClose to true.
        /// </summary>
        private void frmCombat_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.allowClose)
            {
                e.Cancel = true;
                base.Hide();
            }
        }

        /// <summary>
        /// The menu opens only during combat and with a row selected; the handlers it starts read
        /// SelectedItems[0] without checking, relying on this.
        /// </summary>
        private void contextCombatants_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.combatInfoRef.inCombat)
            {
                e.Cancel = true;
            }
            if (this.lstvCombatants.SelectedItems.Count == 0)
            {
                e.Cancel = true;
            }
        }

        private void lstCombatants_MouseMove(object sender, MouseEventArgs e)
        {
            
        }

        private void lstCombatants_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        private void mnuRemove_Click(object sender, EventArgs e)
        {
            // The selected row's Index is used directly as the index into combatants, which holds
            // because the list is built in collection order.
            CMapIcon mapIconRef = ((CCombatant)this.combatInfoRef.combatants[this.lstvCombatants.SelectedItems[0].Index]).mapIconRef;
            if (MessageBox.Show("Remove '" + mapIconRef.name + "' from combat?", "Confirm Remove From Combat", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The map removes it, advancing the turn first when it was the current combatant;
                // that can end the round and expire timers, so both lists are rebuilt.
                this.mapInfoRef.RemoveCombatant(mapIconRef, this.richOutRef, "");
                this.PopulateCombatantsList();
                this.PopulateSpellEffectsList();
                // Sent after both lists are rebuilt, so the sent list and the shown lists agree.
                this.combatInfoRef.SendCombatantList();
                this.picMapRef.Invalidate();
            }
        }

        /// <summary>
        /// Marked unsafe because InputBox.GetInput reports cancellation through a pointer to a
        /// local bool.
        /// </summary>
        private unsafe void mnuNewInitiative_Click(object sender, EventArgs e)
        {
            string input = null;
            bool cancelled;
            float thousandths;
            // The index is taken before the combatant is removed and re-added, while it still
            // matches the selected row.
            int index = this.lstvCombatants.SelectedItems[0].Index;
            CCombatant combatant = (CCombatant)this.combatInfoRef.combatants[index];
            // Captured before the reorder so the turn can be found again by icon rather than by
            // position.
            CMapIcon currentCombatantIcon = this.combatInfoRef.GetCurrentCombatantIcon();
            // Shown and read back as a decimal, as for round timers.
            input = InputBox.GetInput("Enter new initiative", "Assign New Initiative", Convert.ToString((float)((double)((float)combatant.mapIconRef.initRolled) / 1000.0)), 0x10, this.Left, this.Top, true, &cancelled);
            if (cancelled)
            {
                return;
            }
            // Rounds half away from zero, since the int cast truncates toward zero: "12.3456"
            // gives 12345.6, plus 0.5 is 12346.1, stored as 12346; "-2.5004" gives -2500.4, minus
            // 0.5 is -2500.9, stored as -2500.
            thousandths = (float)(Tools.ToSingle(input) * 1000.0);
            if (thousandths < 0f)
            {
                combatant.mapIconRef.initRolled = (int)((thousandths - 0.5));
            }
            else
            {
                combatant.mapIconRef.initRolled = (int)((thousandths + 0.5));
            }
            // Re-inserting sorts the combatant into its new place, shifting ties as a newcomer
            // would; its status and notes are kept.
            this.combatInfoRef.combatants.RemoveAt(index);
            this.combatInfoRef.AddCombatant(combatant.mapIconRef, false, combatant.notes);
            // The turn stays with the icon that was up, wherever it now sits.
            for (index = 0; index < this.combatInfoRef.combatants.Count; index++)
            {
                if (((CCombatant)this.combatInfoRef.combatants[index]).mapIconRef == currentCombatantIcon)
                {
                    this.combatInfoRef.currentCombatantIndex = index;
                }
            }
            this.PopulateCombatantsList();
            this.PopulateSpellEffectsList();
            this.combatInfoRef.SendCombatantList();
            this.picMapRef.Invalidate();
        }

        private void mnuAddSpell_Click(object sender, EventArgs e)
        {
            // Uses the selected combatant's icon, so the timer's default initiative is that
            // combatant's.
            this.AddRoundTimer(((CCombatant)this.combatInfoRef.combatants[this.lstvCombatants.SelectedItems[0].Index]).mapIconRef);
        }

        /// <summary>
        /// Adds a round timer at the icon's initiative through frmSpellEffect; the main window's
        /// map menus add one for the clicked icon this way too.
        /// </summary>
        public void AddRoundTimer(CMapIcon p_icon)
        {
            // A null icon opens no dialog and changes nothing.
            int initValue;
            frmSpellEffect effect = null;
            float thousandths;
            CMapIcon mapIconRef = p_icon;
            if (mapIconRef != null)
            {
                effect = new frmSpellEffect();
                effect.txtName.Text = "Timer name";
                // Defaults shown to the user: the name "Timer name", 3 rounds, and the icon's own
                // initiative as a decimal.
                effect.txtRounds.Text = "3";
                effect.txtInitValue.Text = Convert.ToString((float)((double)((float)mapIconRef.initRolled) / 1000.0));
                if (effect.ShowDialog() == DialogResult.OK)
                {
                    int roundsLeft = Convert.ToInt16(effect.txtRounds.Text);
                    // Rounded to thousandths the same way as in mnuNewInitiative_Click.
                    thousandths = (float)(Tools.ToSingle(effect.txtInitValue.Text) * 1000.0);
                    if (thousandths < 0f)
                    {
                        initValue = (int)((thousandths - 0.5));
                    }
                    else
                    {
                        initValue = (int)((thousandths + 0.5));
                    }
                    // With the box checked, the timer sits one thousandth above the icon's
                    // initiative: 15.000 becomes 15001.
                    if (effect.chkBeginningTurn.Checked)
                    {
                        initValue++;
                    }
                    this.combatInfoRef.AddSpellEffect(effect.txtName.Text, initValue, roundsLeft);
                    this.PopulateSpellEffectsList();
                    this.combatInfoRef.SendCombatantList();
                    this.picMapRef.Invalidate();
                }
                // Disposed whether or not the dialog returned OK, because ShowDialog does not
                // dispose the form.
                effect.Dispose();
            }
        }

        private unsafe void mnuNotes_Click(object sender, EventArgs e)
        {
            string input = null;
            bool cancelled;
            CCombatant combatant = (CCombatant)this.combatInfoRef.combatants[this.lstvCombatants.SelectedItems[0].Index];
            // The current notes are offered for editing, up to 0x100 characters.
            input = InputBox.GetInput("Enter notes", "Notes", combatant.notes, 0x100, this.Left, this.Top, true, &cancelled);
            if (cancelled)
            {
                return;
            }
            // An empty entry asks for confirmation, and No keeps the old notes. Text made only of
            // spaces is not empty here, so it skips the question and is trimmed to nothing.
            if (((input == "") && (MessageBox.Show("Clear notes?", "Confirm Erase Notes", MessageBoxButtons.YesNo) == DialogResult.No)))
            {
            }
            else
            {
                combatant.notes = input.Trim();
                // Read before the rebuild, because rebuilding replaces the items and
                // SelectCurrentCombatant clears the selection.
                int index = this.lstvCombatants.SelectedItems[0].Index;
                this.PopulateCombatantsList();
                this.combatInfoRef.SendCombatantList();
                this.picMapRef.Invalidate();
                // Scrolls back to the edited row, since the rebuild can reset the scroll position.
                if (index > -1)
                {
                    this.lstvCombatants.EnsureVisible(index);
                }
            }
        }

        /// <summary>
        /// The notes are the loaded map's, kept as they are typed.
        /// </summary>
        private void txtCampaignNotes_TextChanged(object sender, EventArgs e)
        {
            this.mapInfoRef.campaignNotes = this.txtCampaignNotes.Text;
        }

        private void lstSpellEffects_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// The selected row's Index is also the timer's index in spellEffects, because
        /// PopulateSpellEffectsList builds the rows in that order.
        /// </summary>
        private void mnuRemoveSpell_Click(object sender, EventArgs e)
        {
            int index;
            CSpellEffect spellEffect = null;
            index = this.lstvSpellEffects.SelectedItems[0].Index;
            spellEffect = (CSpellEffect)this.combatInfoRef.spellEffects[index];
            if (MessageBox.Show("Remove spell '" + spellEffect.spell + "'?", "Confirm Remove Spell", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.combatInfoRef.spellEffects.Remove(spellEffect);
                this.PopulateSpellEffectsList();
                this.combatInfoRef.SendCombatantList();
                this.picMapRef.Invalidate();
                // Clamps to the new last row: removing row 2 of 3 leaves 2 rows and scrolls to row
                // 1. Removing the only timer gives -1, and no scroll is done.
                if (index >= this.lstvSpellEffects.Items.Count)
                {
                    index = this.lstvSpellEffects.Items.Count - 1;
                }
                if (index > -1)
                {
                    this.lstvSpellEffects.EnsureVisible(index);
                }
            }
        }

        /// <summary>
        /// Same gate as contextCombatants_Opening, here for the timer handlers that read
        /// SelectedItems[0].
        /// </summary>
        private void contextSpellEffects_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            if (!this.combatInfoRef.inCombat)
            {
                e.Cancel = true;
            }
            if (this.lstvSpellEffects.SelectedItems.Count == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Edits the timer in place. Its position in spellEffects does not change, so the same
        /// index is scrolled back into view after the rebuild.
        /// </summary>
        private void mnuEditSpell_Click(object sender, EventArgs e)
        {
            int initValue;
            int index = this.lstvSpellEffects.SelectedItems[0].Index;
            CSpellEffect effect = (CSpellEffect)this.combatInfoRef.spellEffects[index];
            var dialog = new frmSpellEffect();
            dialog.txtName.Text = effect.spell;
            dialog.txtRounds.Text = Convert.ToString(effect.roundsLeft);
            dialog.txtInitValue.Text = Convert.ToString((float)((double)((float)effect.initValue) / 1000.0));
            // The beginning-of-turn box is hidden because the value typed here is stored as
            // entered, with no added thousandth.
            dialog.chkBeginningTurn.Visible = false;
            dialog.lblDesc.Visible = true;
            dialog.Text = "Edit Round Timer";
            dialog.btnAdd.Text = "Apply";
            dialog.editMode = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                float thousandths;
                effect.spell = dialog.txtName.Text;
                // Unlike adding, editing may set any name, rounds left and initiative, and the new
                // values replace the old ones directly.
                effect.roundsLeft = Convert.ToInt16(dialog.txtRounds.Text);
                thousandths = (float)(Tools.ToSingle(dialog.txtInitValue.Text) * 1000.0);
                if (thousandths < 0f)
                {
                    effect.initValue = (int)((thousandths - 0.5));
                }
                else
                {
                    effect.initValue = (int)((thousandths + 0.5));
                }
                this.PopulateSpellEffectsList();
                this.combatInfoRef.SendCombatantList();
                this.picMapRef.Invalidate();
                if (index > -1)
                {
                    this.lstvSpellEffects.EnsureVisible(index);
                }
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Components are disposed inside try so that base.Dispose(true) still runs if that throws;
        /// the finalizer path only calls base.Dispose(false).
        /// </summary>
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
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        private Button button1;
        private Button btnClose;
        /// <summary>
        /// If InitializeComponent throws, the finally disposes the partly built form before the
        /// exception leaves the constructor.
        /// </summary>
        public frmCombat()
        {
            bool initialized = false;
            try
            {
                this.InitializeComponent();

                this.allowClose = false;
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
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Shared with the owner, which must set it before the form is used; every handler reads
        /// combatants, spellEffects, round and inCombat through it.
        /// </summary>
        public CCombatInfo combatInfoRef;
        public PictureBox picMapRef;
        public CMapInfo mapInfoRef;
        public RichTextBox richOutRef;
        /// <summary>
        /// False from the constructor; while it is false, FormClosing turns a close into a hide.
        /// </summary>
        public bool allowClose;
        private ContextMenuStrip contextCombatants;
        private ToolStripMenuItem mnuRemove;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private ToolStripMenuItem mnuNewInitiative;
        private ToolStripMenuItem mnuAddSpell;
        private ToolStripMenuItem mnuNotes;
        private ContextMenuStrip contextSpellEffects;
        private ToolStripMenuItem mnuEditSpell;
        private ToolStripMenuItem mnuRemoveSpell;
        private Label label2;
        public Label lblRound;
        private Label label3;
        public TextBox txtCampaignNotes;
        private ListView lstvCombatants;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader4;
        private ListView lstvSpellEffects;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;

        /// <summary>
        /// Builds the layout and wires the events. Each list view gets its context menu and a
        /// single blank placeholder row, which the first Populate call clears. btnClose is the
        /// CancelButton, so Escape runs its Click handler and hides the form. The combatant list
        /// has five columns: the turn marker, name, initiative, hit points and notes. The timer
        /// list has three: name, rounds left and initiative.
        /// </summary>
        private void InitializeComponent()
        {
        this.components = new Container();
        ComponentResourceManager manager = new ComponentResourceManager(typeof(frmCombat));
        ListViewItem item = new ListViewItem("");
        ListViewItem item2 = new ListViewItem("");
        this.contextCombatants = new ContextMenuStrip(this.components);
        this.mnuRemove = new ToolStripMenuItem();
        this.mnuNewInitiative = new ToolStripMenuItem();
        this.mnuAddSpell = new ToolStripMenuItem();
        this.mnuNotes = new ToolStripMenuItem();
        this.button1 = new Button();
        this.contextSpellEffects = new ContextMenuStrip(this.components);
        this.mnuEditSpell = new ToolStripMenuItem();
        this.mnuRemoveSpell = new ToolStripMenuItem();
        this.btnClose = new Button();
        this.label1 = new Label();
        this.label2 = new Label();
        this.lblRound = new Label();
        this.label3 = new Label();
        this.txtCampaignNotes = new TextBox();
        this.lstvCombatants = new ListView();
        this.columnHeader1 = new ColumnHeader();
        this.columnHeader2 = new ColumnHeader();
        this.columnHeader3 = new ColumnHeader();
        this.columnHeader4 = new ColumnHeader();
        this.columnHeader5 = new ColumnHeader();
        this.lstvSpellEffects = new ListView();
        this.columnHeader6 = new ColumnHeader();
        this.columnHeader7 = new ColumnHeader();
        this.columnHeader8 = new ColumnHeader();
        this.contextCombatants.SuspendLayout();
        this.contextSpellEffects.SuspendLayout();
        base.SuspendLayout();
        this.contextCombatants.Items.AddRange(new ToolStripItem[] { this.mnuRemove, this.mnuNewInitiative, this.mnuAddSpell, this.mnuNotes });
        this.contextCombatants.Name = "contextCombatants";
        this.contextCombatants.Size = new Size(195, 0x5c);
        this.contextCombatants.Opening += new System.ComponentModel.CancelEventHandler(this.contextCombatants_Opening);
        this.mnuRemove.Image = (Image)manager.GetObject("mnuRemove.Image");
        this.mnuRemove.Name = "mnuRemove";
        this.mnuRemove.Size = new Size(194, 0x16);
        this.mnuRemove.Text = "Remove From Combat";
        this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
        this.mnuNewInitiative.Name = "mnuNewInitiative";
        this.mnuNewInitiative.Size = new Size(194, 0x16);
        this.mnuNewInitiative.Text = "Assign New Initiative";
        this.mnuNewInitiative.Click += new System.EventHandler(this.mnuNewInitiative_Click);
        this.mnuAddSpell.Name = "mnuAddSpell";
        this.mnuAddSpell.Size = new Size(194, 0x16);
        this.mnuAddSpell.Text = "Add Round Timer";
        this.mnuAddSpell.Click += new System.EventHandler(this.mnuAddSpell_Click);
        this.mnuNotes.Name = "mnuNotes";
        this.mnuNotes.Size = new Size(194, 0x16);
        this.mnuNotes.Text = "Notes";
        this.mnuNotes.Click += new System.EventHandler(this.mnuNotes_Click);
        this.button1.Location = new Point(0x17d, 0x86);
        this.button1.Name = "button1";
        this.button1.Size = new Size(0x34, 0x17);
        this.button1.TabIndex = 2;
        this.button1.Text = "button1";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Visible = false;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        this.contextSpellEffects.Items.AddRange(new ToolStripItem[] { this.mnuEditSpell, this.mnuRemoveSpell });
        this.contextSpellEffects.Name = "contextSpellEffects";
        this.contextSpellEffects.Size = new Size(0x76, 0x30);
        this.contextSpellEffects.Opening += new System.ComponentModel.CancelEventHandler(this.contextSpellEffects_Opening);
        this.mnuEditSpell.Image = (Image)manager.GetObject("mnuEditSpell.Image");
        this.mnuEditSpell.Name = "mnuEditSpell";
        this.mnuEditSpell.Size = new Size(0x75, 0x16);
        this.mnuEditSpell.Text = "Edit";
        this.mnuEditSpell.Click += new System.EventHandler(this.mnuEditSpell_Click);
        this.mnuRemoveSpell.Image = (Image)manager.GetObject("mnuRemoveSpell.Image");
        this.mnuRemoveSpell.Name = "mnuRemoveSpell";
        this.mnuRemoveSpell.Size = new Size(0x75, 0x16);
        this.mnuRemoveSpell.Text = "Remove";
        this.mnuRemoveSpell.Click += new System.EventHandler(this.mnuRemoveSpell_Click);
        this.btnClose.DialogResult = DialogResult.Cancel;
        this.btnClose.Location = new Point(310, 0x160);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new Size(0x7b, 0x27);
        this.btnClose.TabIndex = 4;
        this.btnClose.Text = "Close";
        this.btnClose.UseVisualStyleBackColor = true;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        this.label1.AutoSize = true;
        this.label1.Location = new Point(9, 30);
        this.label1.Name = "label1";
        this.label1.Size = new Size(0x3f, 13);
        this.label1.TabIndex = 6;
        this.label1.Text = "Combatants";
        this.label2.AutoSize = true;
        this.label2.Location = new Point(9, 0xa2);
        this.label2.Name = "label2";
        this.label2.Size = new Size(0x138, 13);
        this.label2.TabIndex = 7;
        this.label2.Text = "Round Timers - will expire on next occurrence when 0 rounds left";
        this.lblRound.AutoSize = true;
        this.lblRound.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.lblRound.Location = new Point(9, 7);
        this.lblRound.Name = "lblRound";
        this.lblRound.Size = new Size(0x59, 13);
        this.lblRound.TabIndex = 8;
        this.lblRound.Text = "Current Round";
        this.label3.AutoSize = true;
        this.label3.Location = new Point(9, 0x117);
        this.label3.Name = "label3";
        this.label3.Size = new Size(0x53, 13);
        this.label3.TabIndex = 9;
        this.label3.Text = "Campaign notes";
        this.txtCampaignNotes.Location = new Point(12, 0x127);
        this.txtCampaignNotes.Multiline = true;
        this.txtCampaignNotes.Name = "txtCampaignNotes";
        this.txtCampaignNotes.ScrollBars = ScrollBars.Vertical;
        this.txtCampaignNotes.Size = new Size(0x11b, 0x60);
        this.txtCampaignNotes.TabIndex = 10;
        this.txtCampaignNotes.TextChanged += new System.EventHandler(this.txtCampaignNotes_TextChanged);
        this.lstvCombatants.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5 });
        this.lstvCombatants.ContextMenuStrip = this.contextCombatants;
        this.lstvCombatants.FullRowSelect = true;
        this.lstvCombatants.GridLines = true;
        this.lstvCombatants.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this.lstvCombatants.Items.AddRange(new ListViewItem[] { item });
        this.lstvCombatants.Location = new Point(12, 0x2e);
        this.lstvCombatants.MultiSelect = false;
        this.lstvCombatants.Name = "lstvCombatants";
        this.lstvCombatants.Size = new Size(0x1a5, 0x71);
        this.lstvCombatants.TabIndex = 11;
        this.lstvCombatants.UseCompatibleStateImageBehavior = false;
        this.lstvCombatants.View = View.Details;
        this.columnHeader1.Text = "";
        this.columnHeader1.Width = 0x10;
        this.columnHeader2.Text = "Name";
        this.columnHeader3.Text = "Init";
        this.columnHeader3.TextAlign = HorizontalAlignment.Right;
        this.columnHeader3.Width = 0x30;
        this.columnHeader4.Text = "hp";
        this.columnHeader4.TextAlign = HorizontalAlignment.Center;
        this.columnHeader4.Width = 0x39;
        this.columnHeader5.Text = "Notes";
        this.columnHeader5.Width = 0xd8;
        this.lstvSpellEffects.Columns.AddRange(new ColumnHeader[] { this.columnHeader6, this.columnHeader7, this.columnHeader8 });
        this.lstvSpellEffects.ContextMenuStrip = this.contextSpellEffects;
        this.lstvSpellEffects.FullRowSelect = true;
        this.lstvSpellEffects.GridLines = true;
        this.lstvSpellEffects.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this.lstvSpellEffects.HideSelection = false;
        this.lstvSpellEffects.Items.AddRange(new ListViewItem[] { item2 });
        this.lstvSpellEffects.Location = new Point(12, 0xb2);
        this.lstvSpellEffects.MultiSelect = false;
        this.lstvSpellEffects.Name = "lstvSpellEffects";
        this.lstvSpellEffects.Size = new Size(0x1a5, 0x60);
        this.lstvSpellEffects.TabIndex = 12;
        this.lstvSpellEffects.UseCompatibleStateImageBehavior = false;
        this.lstvSpellEffects.View = View.Details;
        this.columnHeader6.Text = "Description";
        this.columnHeader6.Width = 0x113;
        this.columnHeader7.Text = "Rounds left";
        this.columnHeader7.TextAlign = HorizontalAlignment.Right;
        this.columnHeader7.Width = 0x42;
        this.columnHeader8.Text = "Init Value";
        this.columnHeader8.TextAlign = HorizontalAlignment.Right;
        this.columnHeader8.Width = 0x39;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnClose;
        base.ClientSize = new Size(0x1bd, 0x193);
        base.Controls.Add(this.lblRound);
        base.Controls.Add(this.lstvCombatants);
        base.Controls.Add(this.label1);
        base.Controls.Add(this.button1);
        base.Controls.Add(this.btnClose);
        base.Controls.Add(this.label2);
        base.Controls.Add(this.txtCampaignNotes);
        base.Controls.Add(this.label3);
        base.Controls.Add(this.lstvSpellEffects);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "frmCombat";
        this.Text = "Combat";
        base.Load += new System.EventHandler(this.frmCombat_Load);
        base.FormClosing += new FormClosingEventHandler(this.frmCombat_FormClosing);
        this.contextCombatants.ResumeLayout(false);
        this.contextSpellEffects.ResumeLayout(false);
        base.ResumeLayout(false);
        base.PerformLayout();
    }        
    }
}
