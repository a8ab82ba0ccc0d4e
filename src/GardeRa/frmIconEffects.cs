/*
 * Lets the user edit a set of named effects using three sorted lists: effects that already exist,
 * effects marked for removal, and new effects to add. The caller fills the existing list through
 * PopulateCurrentEffects, passing a colon-separated string, and then shows the dialog. The arrow
 * buttons move one selected entry at a time between the existing and removal lists, and between
 * the text box and the add list. The "all" buttons move whole lists at once. Enter is switched
 * between adding the typed name and OK, depending on whether the text box holds text, and OK and
 * Cancel close the dialog through their DialogResult values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeRa
{
	public class frmIconEffects : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ListBox lstCurrentEffects;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Public, like lstAddEffects, so it can be reached from outside the form; every other
		/// control is private.
		/// </summary>
		public System.Windows.Forms.ListBox lstRemoveEffects;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button btnCancelRemove;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.ListBox lstAddEffects;
		private System.Windows.Forms.TextBox txtNewEffect;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnAddEffect;
		private System.Windows.Forms.Button btnCancelAdd;
		private System.Windows.Forms.Button btnRemoveAll;
		private System.Windows.Forms.Button btnCancelRemoveAll;
		/// <summary>
		/// Container that owns the tooltip component, so Dispose releases it along with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public frmIconEffects ()
		{
			InitializeComponent ();
		}
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
		void InitializeComponent ()
		{
			components = new System.ComponentModel.Container ();
			btnOK = new System.Windows.Forms.Button ();
			btnCancel = new System.Windows.Forms.Button ();
			lstCurrentEffects = new System.Windows.Forms.ListBox ();
			label1 = new System.Windows.Forms.Label ();
			label2 = new System.Windows.Forms.Label ();
			lstRemoveEffects = new System.Windows.Forms.ListBox ();
			btnRemove = new System.Windows.Forms.Button ();
			btnCancelRemove = new System.Windows.Forms.Button ();
			toolTip = new System.Windows.Forms.ToolTip (components);
			btnAddEffect = new System.Windows.Forms.Button ();
			btnCancelAdd = new System.Windows.Forms.Button ();
			label3 = new System.Windows.Forms.Label ();
			lstAddEffects = new System.Windows.Forms.ListBox ();
			txtNewEffect = new System.Windows.Forms.TextBox ();
			label4 = new System.Windows.Forms.Label ();
			btnRemoveAll = new System.Windows.Forms.Button ();
			btnCancelRemoveAll = new System.Windows.Forms.Button ();
			// Layout is suspended while every control is configured and resumed once at the end,
			// so the form lays itself out a single time.
			SuspendLayout ();
			// 
			// btnOK
			// 
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOK.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			btnOK.Location = new System.Drawing.Point (12, 269);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size (90, 32);
			btnOK.TabIndex = 8;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			btnCancel.Location = new System.Drawing.Point (178, 269);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size (90, 32);
			btnCancel.TabIndex = 9;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// lstCurrentEffects
			// 
			lstCurrentEffects.FormattingEnabled = true;
			lstCurrentEffects.Location = new System.Drawing.Point (12, 25);
			lstCurrentEffects.Name = "lstCurrentEffects";
			lstCurrentEffects.Size = new System.Drawing.Size (93, 95);
			// All three lists are sorted, so an added entry lands at its alphabetical position
			// rather than at the end; the handlers find entries by selection or by value, not by a
			// remembered position.
			lstCurrentEffects.Sorted = true;
			lstCurrentEffects.TabIndex = 1;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			label1.Location = new System.Drawing.Point (12, 9);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size (95, 13);
			label1.TabIndex = 10;
			label1.Text = "Existing Effects";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			label2.Location = new System.Drawing.Point (172, 10);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size (112, 13);
			label2.TabIndex = 11;
			label2.Text = "Effects to Remove";
			// 
			// lstRemoveEffects
			// 
			lstRemoveEffects.FormattingEnabled = true;
			lstRemoveEffects.Location = new System.Drawing.Point (175, 26);
			lstRemoveEffects.Name = "lstRemoveEffects";
			lstRemoveEffects.Size = new System.Drawing.Size (93, 95);
			lstRemoveEffects.Sorted = true;
			lstRemoveEffects.TabIndex = 4;
			// 
			// btnRemove
			// 
			btnRemove.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			btnRemove.Location = new System.Drawing.Point (114, 36);
			btnRemove.Name = "btnRemove";
			btnRemove.Size = new System.Drawing.Size (55, 23);
			btnRemove.TabIndex = 2;
			btnRemove.Text = "-->";
			toolTip.SetToolTip (btnRemove, "Remove this effect");
			btnRemove.UseVisualStyleBackColor = true;
			btnRemove.Click += new System.EventHandler (btnRemove_Click);
			// 
			// btnCancelRemove
			// 
			btnCancelRemove.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			btnCancelRemove.Location = new System.Drawing.Point (114, 76);
			btnCancelRemove.Name = "btnCancelRemove";
			btnCancelRemove.Size = new System.Drawing.Size (55, 23);
			btnCancelRemove.TabIndex = 3;
			btnCancelRemove.Text = "<--";
			toolTip.SetToolTip (btnCancelRemove, "Don\'t remove this effect");
			btnCancelRemove.UseVisualStyleBackColor = true;
			btnCancelRemove.Click += new System.EventHandler (btnCancelRemove_Click);
			// 
			// btnAddEffect
			// 
			btnAddEffect.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			btnAddEffect.Location = new System.Drawing.Point (114, 181);
			btnAddEffect.Name = "btnAddEffect";
			btnAddEffect.Size = new System.Drawing.Size (55, 23);
			btnAddEffect.TabIndex = 5;
			btnAddEffect.Text = "-->";
			toolTip.SetToolTip (btnAddEffect, "Add this effect");
			btnAddEffect.UseVisualStyleBackColor = true;
			btnAddEffect.Click += new System.EventHandler (btnAddEffect_Click);
			// 
			// btnCancelAdd
			// 
			btnCancelAdd.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			btnCancelAdd.Location = new System.Drawing.Point (114, 226);
			btnCancelAdd.Name = "btnCancelAdd";
			btnCancelAdd.Size = new System.Drawing.Size (55, 23);
			btnCancelAdd.TabIndex = 6;
			btnCancelAdd.Text = "<--";
			toolTip.SetToolTip (btnCancelAdd, "Don\'t add this effect");
			btnCancelAdd.UseVisualStyleBackColor = true;
			btnCancelAdd.Click += new System.EventHandler (btnCancelAdd_Click);
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			label3.Location = new System.Drawing.Point (172, 165);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size (88, 13);
			label3.TabIndex = 13;
			label3.Text = "Effects to Add";
			// 
			// lstAddEffects
			// 
			lstAddEffects.FormattingEnabled = true;
			lstAddEffects.Location = new System.Drawing.Point (175, 181);
			lstAddEffects.Name = "lstAddEffects";
			lstAddEffects.Size = new System.Drawing.Size (93, 82);
			lstAddEffects.Sorted = true;
			lstAddEffects.TabIndex = 7;
			// 
			// txtNewEffect
			// 
			txtNewEffect.Location = new System.Drawing.Point (12, 181);
			// Typed effect names are capped at 16 characters; names loaded through
			// PopulateCurrentEffects have no such cap.
			txtNewEffect.MaxLength = 16;
			txtNewEffect.Name = "txtNewEffect";
			txtNewEffect.Size = new System.Drawing.Size (93, 20);
			txtNewEffect.TabIndex = 0;
			// The handler for this event moves the Enter key between OK and btnAddEffect.
			txtNewEffect.TextChanged += new System.EventHandler (txtNewEffect_TextChanged);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			label4.Location = new System.Drawing.Point (9, 165);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size (69, 13);
			label4.TabIndex = 12;
			label4.Text = "New effect";
			// 
			// btnRemoveAll
			// 
			btnRemoveAll.Location = new System.Drawing.Point (12, 126);
			btnRemoveAll.Name = "btnRemoveAll";
			btnRemoveAll.Size = new System.Drawing.Size (93, 23);
			btnRemoveAll.TabIndex = 14;
			btnRemoveAll.Text = "Remove All >>";
			btnRemoveAll.UseVisualStyleBackColor = true;
			btnRemoveAll.Click += new System.EventHandler (btnRemoveAll_Click);
			// 
			// btnCancelRemoveAll
			// 
			btnCancelRemoveAll.Location = new System.Drawing.Point (175, 126);
			btnCancelRemoveAll.Name = "btnCancelRemoveAll";
			btnCancelRemoveAll.Size = new System.Drawing.Size (93, 23);
			btnCancelRemoveAll.TabIndex = 15;
			btnCancelRemoveAll.Text = "<< Cancel All";
			btnCancelRemoveAll.UseVisualStyleBackColor = true;
			btnCancelRemoveAll.Click += new System.EventHandler (btnCancelRemoveAll_Click);
			// 
			// frmIconEffects
			// 
			AcceptButton = btnOK;
			AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// Esc triggers btnCancel, whose DialogResult of Cancel closes the dialog.
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size (282, 313);
			Controls.Add (btnCancelRemoveAll);
			Controls.Add (btnRemoveAll);
			Controls.Add (btnCancelAdd);
			Controls.Add (btnAddEffect);
			Controls.Add (label4);
			Controls.Add (txtNewEffect);
			Controls.Add (lstAddEffects);
			Controls.Add (label3);
			Controls.Add (btnCancelRemove);
			Controls.Add (btnRemove);
			Controls.Add (lstRemoveEffects);
			Controls.Add (label2);
			Controls.Add (label1);
			Controls.Add (lstCurrentEffects);
			Controls.Add (btnCancel);
			Controls.Add (btnOK);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmIconEffects";
			Text = "Icon Effects";
			ResumeLayout (false);
			PerformLayout ();
		}
		/// <summary>
		/// Validates the typed name and queues it in the add list, then empties the box so the next
		/// name can be typed.
		/// </summary>
		void btnAddEffect_Click (object sender, System.EventArgs e)
		{

			// The trimmed text is written back, so "  glow " becomes "glow", and a whitespace-only
			// entry becomes empty and is not added.
			txtNewEffect.Text = txtNewEffect.Text.Trim ();

			if (txtNewEffect.Text != "")
			{

				// Names holding ';' or ':' are refused and focus returns to the box with the text
				// left in place; ':' is the separator PopulateCurrentEffects splits on.
				if (txtNewEffect.Text.IndexOf (';') >= 0)
				{
					System.Windows.Forms.MessageBox.Show ("Effect cannot have ; or : in it!");
					txtNewEffect.Focus ();
					return;
				}

				if (txtNewEffect.Text.IndexOf (':') >= 0)
				{
					System.Windows.Forms.MessageBox.Show ("Effect cannot have ; or : in it!");
					txtNewEffect.Focus ();
					return;
				}

				// The duplicate check is an exact, case-sensitive match, so "Glow" and "glow" can
				// both be queued.
				if (lstAddEffects.Items.IndexOf (txtNewEffect.Text) < 0)
				{
					lstAddEffects.Items.Add (txtNewEffect.Text);
					// Setting Text on the list box selects the matching item, which highlights the
					// entry just added.
					lstAddEffects.Text = txtNewEffect.Text;
				}

				// Clearing the box fires TextChanged, which sets Enter back to OK.
				txtNewEffect.Text = "";

			}

			txtNewEffect.Focus ();

			if (txtNewEffect.Text == "")
			{
				this.AcceptButton = btnOK;
			}
		}
		/// <summary>
		/// Drops the selected queued name and keeps a nearby entry selected, so repeated clicks
		/// keep removing entries.
		/// </summary>
		void btnCancelAdd_Click (object sender, System.EventArgs e)
		{

			if (lstAddEffects.SelectedIndex >= 0)
			{
				int originalIndex = lstAddEffects.SelectedIndex;
				lstAddEffects.Items.RemoveAt (lstAddEffects.SelectedIndex);
				if (lstAddEffects.Items.Count > 0)
				{
					// Example: with 3 items and index 0 removed, 2 items remain and index 0 (the
					// next item, shifted up) is selected; with index 2 removed, 2 is not below the
					// count of 2, so the last item, index 1, is selected instead.
					if (lstAddEffects.Items.Count > originalIndex)
					{
						lstAddEffects.SelectedIndex = originalIndex;
					}
					else
					{
						lstAddEffects.SelectedIndex = lstAddEffects.Items.Count - 1;
					}
				}
			}

			txtNewEffect.Focus ();

			if (txtNewEffect.Text == "")
			{
				this.AcceptButton = btnOK;
			}
		}
		/// <summary>
		/// Moves the selected existing effect into the removal list and also copies its name into
		/// the text box.
		/// </summary>
		void btnRemove_Click (object sender, System.EventArgs e)
		{
			if (lstCurrentEffects.SelectedIndex >= 0)
			{

				lstRemoveEffects.Items.Add (lstCurrentEffects.Text);
				lstRemoveEffects.Text = lstCurrentEffects.Text;

				txtNewEffect.Text = lstCurrentEffects.Text;

				// The item is removed last because the lines above read lstCurrentEffects.Text,
				// which follows the selection; removing it first would lose the name.
				lstCurrentEffects.Items.RemoveAt (lstCurrentEffects.SelectedIndex);

			}

			txtNewEffect.Focus ();
		}
		/// <summary>
		/// Returns the selected removal entry to the existing list and selects it there.
		/// </summary>
		void btnCancelRemove_Click (object sender, System.EventArgs e)
		{
			if (lstRemoveEffects.SelectedIndex >= 0)
			{

				lstCurrentEffects.Items.Add (lstRemoveEffects.Text);
				lstCurrentEffects.Text = lstRemoveEffects.Text;

				// As in btnRemove_Click, the name is read through Text before RemoveAt changes the
				// selection.
				lstRemoveEffects.Items.RemoveAt (lstRemoveEffects.SelectedIndex);

			}

			txtNewEffect.Focus ();

			if (txtNewEffect.Text == "")
			{
				this.AcceptButton = btnOK;
			}
		}
		/// <summary>
		/// Adds each non-empty, colon-separated name that is not already listed, comparing
		/// case-insensitively. For example, "Fire:ice::FIRE" adds "Fire" and "ice"; the empty piece
		/// is skipped, and "FIRE" matches "Fire". p_effects must not be null, or Split throws.
		/// Existing entries are kept, so repeated calls merge into the list.
		/// </summary>
		public void PopulateCurrentEffects (string p_effects)
		{

			int b;
			string[] effects = null;

			char[] delim = new char[1];
			delim [0] = ':';

			effects = p_effects.Split (delim);

			for (b = 0; b < effects.Length; b ++)
			{
				// Empty pieces come from a leading, trailing or doubled colon.
				if (effects [b] != "")
				{

					bool bFind = false;
					int c;

					for (c = 0; c < lstCurrentEffects.Items.Count; c ++)
					{
						// Comparing the ToUpper forms makes this check case-insensitive, unlike
						// the exact IndexOf checks used in the other handlers.
						if (lstCurrentEffects.Items [c].ToString ().ToUpper () == effects [b].ToUpper ())
						{
							bFind = true;
							break;
						}
					}

					if (bFind == false)
					{
						lstCurrentEffects.Items.Add (effects [b]);
					}
				}
			}
		}
		/// <summary>
		/// Copies every existing effect into the removal list, skipping exact matches that are
		/// already there, then empties the existing list.
		/// </summary>
		void btnRemoveAll_Click (object sender, System.EventArgs e)
		{
			int b;

			for (b = 0; b < lstCurrentEffects.Items.Count; b ++)
			{
				if (lstRemoveEffects.Items.IndexOf (lstCurrentEffects.Items [b].ToString ()) < 0)
				{
					lstRemoveEffects.Items.Add (lstCurrentEffects.Items [b].ToString ());
				}
			}

			// The clear happens after the loop because removing items inside the loop would shift
			// the indexes it walks.
			lstCurrentEffects.Items.Clear ();

			txtNewEffect.Focus ();

			if (txtNewEffect.Text == "")
			{
				this.AcceptButton = btnOK;
			}
		}
		/// <summary>
		/// Moves every removal entry back to the existing list, skipping exact matches that are
		/// already there, then empties the removal list.
		/// </summary>
		void btnCancelRemoveAll_Click (object sender, System.EventArgs e)
		{
			int c;

			for (c = 0; c < lstRemoveEffects.Items.Count; c ++)
			{

				if (lstCurrentEffects.Items.IndexOf (lstRemoveEffects.Items [c].ToString ()) < 0)
				{
					lstCurrentEffects.Items.Add (lstRemoveEffects.Items [c].ToString ());
				}
			}
			lstRemoveEffects.Items.Clear ();

			txtNewEffect.Focus ();
		}
		/// <summary>
		/// While the box holds text, Enter adds the name; once the box is empty, Enter confirms the
		/// dialog.
		/// </summary>
		void txtNewEffect_TextChanged (object sender, System.EventArgs e)
		{
			if (txtNewEffect.Text == "")
			{
				this.AcceptButton = btnOK;
			}
			else
			{
				this.AcceptButton = btnAddEffect;
			}
		}
	}
}
