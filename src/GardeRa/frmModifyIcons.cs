/*
 * A modal dialog that collects one set of token values (name, AC, speed, hit points, damage, size,
 * vision, flags and portrait) to apply to every selected icon, each paired with an "apply"
 * checkbox that the field's change handler ticks automatically. The OK handler confirms, then
 * validates only the ticked fields in a fixed order and returns DialogResult.OK; it applies
 * nothing itself, so the caller reads the public controls afterwards. The portrait list is rebuilt
 * from common, monster and per-campaign index files, and reloaded after either add-portrait window
 * closes.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa
{
	/// <summary>
	/// Most controls are public so the opener can pre-fill them and read them back. Filling a text
	/// box or checkbox from outside also fires its change handler and ticks its apply box, which is
	/// why ClearAllCheckboxes exists.
	/// </summary>
	public class frmModifyIcons : Form
	{
		/// <summary>
		/// Used to build the "campaigns/&lt;name&gt;/monsters" folder and index path; an empty
		/// string is treated as no campaign loaded.
		/// </summary>
		public string   currentCampaignName;
		/// <summary>
		/// Set from the list selection or SetSelectedPortraitPath, and may name a file that does
		/// not exist.
		/// </summary>
		public string   currentSelectedPortraitPath;	// current selected portrait in portrait listbox
		
		public frmModifyIcons()
		{
			InitializeComponent();
			currentSelectedPortraitPath = "";
		}
		
		void btnOK_Click(object sender, EventArgs e)
		{
			// Path-separator and wildcard characters plus ';' that a name may not contain.
			char[] disallowed = new char[] {'\\','/',':','*','?','<','>','|','"', ';'};
			String sName = null;
			String sAC = null;
			String sSpeed = null;
			String sHP = null;
			String sDamage = null;
			String sSpace = null;
			String sNL = null;
			String sTempHP = null;
			String sDeadHP = null;
			String sInit = null;
			
			// Confirmation comes before any validation, so answering No leaves every field
			// untouched.
			if( MessageBox.Show("Are you SURE you want all the checked values to be applied to ALL selected icons?", "Confirm Modify Icons", MessageBoxButtons.YesNo) == DialogResult.No )
				return;
			
			// Each block below runs only when its apply box is ticked. A failed check shows a
			// message, focuses the field and returns without setting DialogResult, which keeps the
			// dialog open.
			if( chkApplyName.Checked )
			{
				// filter name
				sName = txtName.Text;
				sName = sName.Trim();
				// Writing the trimmed text back raises TextChanged, but the apply box is already
				// ticked here, so nothing changes.
				txtName.Text = sName;
				
				if( sName == "" )
				{
					MessageBox.Show("Name cannot be empty!");
					txtName.Focus();

					return;
				}
				
				// For example, "Orc;2" is rejected because ';' is in the disallowed set.
				if( sName.IndexOfAny( disallowed ) >= 0  )
				{
					MessageBox.Show( "Name cannot contain \\ / : * ? < > | \" ;" );
					txtName.Focus();

					return;
				}
			}
			
			if( chkApplyAC.Checked )
			{
				sAC = txtAC.Text;
				sAC = sAC.Trim();
				txtAC.Text = sAC;
				
				if( sAC == "" )
					txtAC.Text = "??";
				
				if( sAC.IndexOf(';') >= 0 )
				{
					MessageBox.Show("AC cannot contain ;");
					txtAC.Focus();

					return;
				}
			}
			
			if( chkApplySpeed.Checked )
			{
				sSpeed = txtSpeed.Text;
				sSpeed = sSpeed.Trim();
				txtSpeed.Text = sSpeed;
				
				if( sSpeed == "" )
					txtSpeed.Text = "??";

				if( sSpeed.IndexOf(';') >= 0 )
				{
					MessageBox.Show("Speed cannot contain ;");
					txtSpeed.Focus();

					return;
				}
			}
			
			// Size must parse as a 16-bit integer greater than zero. "5" passes, while "0", "-5"
			// and "abc" are each rejected with their own message.
			if( chkApplySpace.Checked )
			{
				sSpace = txtSpace.Text;
				sSpace = sSpace.Trim();
				txtSpace.Text = sSpace;
				// The FormatException is stored and tested after the try block, so the message and
				// focus happen outside the catch.
				Exception ex = null;
				
				if( sSpace == "" )
				{
					MessageBox.Show("Size required!");
					txtSpace.Focus();

					return;
				}
				
				try
				{
					short u = Convert.ToInt16(sSpace);
					if( u < 0 )
					{
						MessageBox.Show("Negative size not allowed!");
						txtSpace.Focus();

						return;
					}
					if( u == 0 )
					{
						MessageBox.Show("Non-zero size required");
						txtSpace.Focus();

						return;
					}
				}
				catch( FormatException ex1 )
				{
					ex= ex1;
				}
				if( ex != null )
				{
					MessageBox.Show("Numbers only in size!");
					txtSpace.Focus();

					return;
				}
			}
			Exception ex2 = null;
			
			if( chkApplyDamage.Checked )
			{
				sDamage = txtDamage.Text;
				sDamage = sDamage.Trim();
				txtDamage.Text = sDamage;
				FormatException nex = null;

				// An empty damage box counts as 0 and is written back to the field, so the value
				// the caller reads is valid.
				if( sDamage == "" )
				{
					sDamage = "0";
					txtDamage.Text = "0";
				}
				
				try
				{
					short u = Convert.ToInt16(sDamage);
					if( u < 0 )
					{
						MessageBox.Show("Negative damage not allowed!");
						txtDamage.Focus();

						return;
					}
				}
				catch( FormatException nex1 )
				{
					nex = nex1;
				}
				if( nex != null )
				{
					MessageBox.Show("Numbers only in damage field!");
					txtDamage.Focus();

					return;
				}
			}
			
			if( chkApplyHP.Checked )
			{
				sHP = txtHP.Text;
				sHP = sHP.Trim();
				txtHP.Text = sHP;
				FormatException hpex = null;
				
				// Unlike damage, temp HP and non-lethal, an empty hit-points box is an error
				// rather than defaulting to 0.
				if( sHP == "" )
				{
					MessageBox.Show("Hit points required!");
					txtHP.Focus();

					return;
				}
				
				try
				{
					short u = Convert.ToInt16(sHP);
					if( u < 0 )
					{
						MessageBox.Show("Negative hit points not allowed!");
						txtHP.Focus();

						return;
					}
				}
				catch( FormatException hpex1 )
				{
					hpex = hpex1;
				} 
				if( hpex != null )
				{
					MessageBox.Show("Numbers only in hit points field!");
					txtHP.Focus();

					return;
				}
			}
			
			if( chkApplyTempHP.Checked )
			{
				sTempHP = txtTempHP.Text;
				sTempHP = sTempHP.Trim();
				txtTempHP.Text = sTempHP;
				FormatException thpex0 = null;
				if( sTempHP == "" )
				{
					sTempHP = "0";
					txtTempHP.Text = "0";
				} 
				
				try
				{
					short u = Convert.ToInt16(sTempHP);
					if( u < 0 )
					{
						MessageBox.Show("Negative temp HP not allowed!");
						txtTempHP.Focus();

						return;
					}
				}
				catch( FormatException thpex )
				{
					thpex0 = thpex;
				} 
				if( thpex0 != null )
				{
					MessageBox.Show("Numbers only in Temp HP field!");
					txtTempHP.Focus();
					
					return;
				}
			}
			
			if( chkApplyDeadHP.Checked )
			{
				sDeadHP = txtDeadHP.Text;
				sDeadHP = sDeadHP.Trim();
				txtDeadHP.Text = sDeadHP;
				
				// Empty dead HP defaults to -10. Values above zero are rejected, so "0" and "-10"
				// pass but "3" fails.
				if( sDeadHP == "" )
				{
					sDeadHP = "-10";
					txtDeadHP.Text = "-10";
				} 
				
				FormatException thpex0 = null;

				try
				{
					short u = Convert.ToInt16(sDeadHP);
					if( u > 0 )
					{
						MessageBox.Show("Dead HP cannot be positive!");
						txtDeadHP.Focus();
						
						return;
					}

				}
				catch( FormatException thpex )
				{
					thpex0 = thpex;
				} 
				if( thpex0 != null )
				{
					MessageBox.Show("Numbers only in Dead HP field!");
					txtDeadHP.Focus();
					
					return;
				}
			}
			
			// The initiative modifier only has to parse as a 16-bit integer; negative values such
			// as "-2" are accepted.
			if( chkApplyInit.Checked )
			{
				sInit = txtInitMod.Text;
				sInit = sInit.Trim();
				txtInitMod.Text = sInit;
				
				if( sInit == "" )
				{
					sInit = "0";
					txtInitMod.Text = "0";
				}
				
				FormatException initex = null;
				try
				{
					short u = Convert.ToInt16(sInit);
				}
				catch( FormatException initex1 )
				{
					initex = initex1;
				}
				 
				if( initex != null )
				{
					MessageBox.Show("Numbers only in init mod field!");
					txtInitMod.Focus();

					return;
				}
			}
			
			if( chkApplyNL.Checked )
			{
				sNL = txtNonLethal.Text;
				sNL = sNL.Trim();
				txtNonLethal.Text = sNL;
				
				if( sNL == "" )
				{
					sNL = "0";
					txtNonLethal.Text = "0";
				}
				
				try
				{
					short u = Convert.ToInt16(sNL);
					if( u < 0 )
					{
						MessageBox.Show("Negative non-lethal damage not allowed!");
						txtNonLethal.Focus();

						return;
					}
				}
				catch( FormatException fex )
				{
					ex2 = fex;
				}
				if( ex2 != null )
				{
					MessageBox.Show("Numbers only in non-lethal damage field!");
					txtNonLethal.Focus();

					return;
				}
			}
			
			// ushort.Parse rejects negative and non-numeric text, and the catch takes any
			// exception, so "-5", "x" and "" all give the same message.
			if( chkApplyDarkvisionRange.Checked )
			{
                txtDarkvisionRange.Text = txtDarkvisionRange.Text.Trim();
				try
                {
                    ushort result = ushort.Parse(txtDarkvisionRange.Text);
                }
                catch (Exception ex)
				{
                    MessageBox.Show("Darkvision range must be a non-negative integer!");
                    txtDarkvisionRange.Focus();
                    return;
				}
			}
			
			// Setting DialogResult on a modal form closes it and hands OK back to the ShowDialog
			// caller.
			DialogResult = DialogResult.OK;
		}
		
		
		void frmModifyIcons_Shown(object sender, EventArgs e)
		{
			btnOK.Focus();
			// Focus ends on the name box when the dialog first appears.
			txtName.Focus();
		}
		
		
		void btnAddPortrait_Click(object sender, EventArgs e)
		{
			frmPortraitPC window = null;
			
			// The campaign folder path cannot be built without a campaign name, so the add window
			// is never opened in that case.
			if( currentCampaignName == "" )
			{
				MessageBox.Show("You have no campaign loaded!  Location to add monster portraits is undefined!");
				
				return;	
			}
				
			window = new frmPortraitPC();
			window.Text = "Monster Portraits (Campaign)";
			window.lblDescription.Text = "This form allows you to add new monster portraits for only this campaign.  All monster portraits are stored in the campaign's folder.";
			// Relative path under the current directory; the same folder and index file that
			// PopulatePortraitNames reads for campaign portraits.
			window.SetPath("campaigns/" + currentCampaignName + "/monsters");
			window.SetIndexFile("index.txt");
			window.appDirectory = Directory.GetCurrentDirectory();
			
			// open window to select portrait fil
			window.PopulatePortraitList();
			window.ShowDialog();
			window.Dispose();
			
			// have to reload the portrait names
			PopulatePortraitNames();
			btnOK.Focus();
		}
			
		
		/// <summary>
		/// Index files hold name/file pairs on alternate lines. For example, the lines "Goblin" and
		/// "gob.png" in portraits/index.txt give "(c)Goblin" with path "portraits/gob.png".
		/// </summary>
		public void PopulatePortraitNames()
		{
			lstPortrait.Items.Clear();
			
			if( File.Exists( "portraits/index.txt" ) )
			{
				string[] readLines = File.ReadAllLines("portraits/index.txt");
				
				// Stepping by two while i < Length-1 skips a trailing unpaired line: a 5-line file
				// yields pairs at 0 and 2 only.
				for( int i = 0; i < readLines.Length-1; i+= 2 )
				{
					CPortraitFileListItem item = new CPortraitFileListItem();
					item.commonName = "(c)" + readLines[i];
					item.filePath = "portraits/" + readLines[i+1];
					lstPortrait.Items.Add( item );
				}
			}
			
			if( File.Exists( "portraits/monsterIndex.txt" ) )
			{
				string[] readLines = File.ReadAllLines("portraits/monsterIndex.txt");
				
				for( int i = 0; i < readLines.Length-1; i+= 2 )
				{
					CPortraitFileListItem item = new CPortraitFileListItem();
					// The "(m)" prefix tells monster-index entries apart from "(c)" common ones.
					// Campaign entries get no prefix, and because the list box is Sorted, entries
					// do not keep file order.
					item.commonName = "(m)" + readLines[i];
					item.filePath = "portraits/" + readLines[i+1];
					lstPortrait.Items.Add( item );
				}
			}

			// do the campaign file too
			
			// only if campaign name is NOT empty
			if( currentCampaignName != "" && File.Exists( "campaigns/" + currentCampaignName + "/monsters/index.txt" ) )
			{
				string[] readLines = File.ReadAllLines("campaigns/" + currentCampaignName + "/monsters/index.txt");

				for( int i = 0; i < readLines.Length-1; i+= 2 )
				{
					CPortraitFileListItem item = new CPortraitFileListItem();
					item.commonName = readLines[i];
					item.filePath = "campaigns/" + currentCampaignName + "/monsters/" + readLines[i+1];
					lstPortrait.Items.Add( item );
				}
			}
		}
		
		
		/// <summary>
		/// Pre-filling fields ticks apply boxes through the change handlers; clearing every apply
		/// box afterwards means only fields the user then touches get applied.
		/// </summary>
		public void ClearAllCheckboxes()
		{
			chkApplyPortrait.Checked = false;
            chkApplyName.Checked = false;
            chkApplyAC.Checked = false;
            chkApplySpeed.Checked = false;
            chkApplyHP.Checked = false;
            chkApplyDamage.Checked = false;
            chkApplyNL.Checked = false;
            chkApplyTempHP.Checked = false;
            chkApplyDeadHP.Checked = false;
            chkApplyInit.Checked = false;
            chkApplySpace.Checked = false;
            chkApplyPC.Checked = false;
            chkApplyVisible.Checked = false;
            chkApplyFeature.Checked = false;
            chkApplyLocked.Checked = false;
            chkApplyDarkvisionRange.Checked = false;
            chkApplyLowLightVision.Checked = false;
		}
		
		
		void lstPortrait_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The apply box is ticked even when the selection becomes empty.
			chkApplyPortrait.Checked = true;
			
			if( lstPortrait.SelectedIndex >= 0 )
			{
				currentSelectedPortraitPath = ((CPortraitFileListItem)lstPortrait.SelectedItem).filePath;
				picPortrait.Image = Tools.ImageFromFile(currentSelectedPortraitPath);
			}
			else
			{
				picPortrait.Image = null;
			}
		}
		
		
		void btnImport_Click(object sender, EventArgs e)
		{
			
		}
		
		
		/// <summary>
		/// The path is stored even if the file is missing; the preview is cleared first and
		/// reloaded only when the path is non-empty and exists. The list selection is not changed.
		/// </summary>
		public void SetSelectedPortraitPath( string p_path )
		{
			currentSelectedPortraitPath = p_path;
			picPortrait.Image = null;
			
			if( p_path != "" && File.Exists( p_path ) )
			{
				currentSelectedPortraitPath = p_path;
				picPortrait.Image = Tools.ImageFromFile(p_path);
			}
		}
		
		void frmModifyIcons_FormClosed(object sender, FormClosedEventArgs e)
		{

		}
		
		
		void chkPC_CheckedChanged(object sender, EventArgs e)
		{
			// Setting Checked from code raises CheckedChanged. Unchecking Feature here therefore
			// also runs chkFeature_CheckedChanged, which ticks the Feature and Locked apply boxes
			// when their values change.
			chkApplyPC.Checked = true;
			
			// PC and Feature are kept exclusive, and Locked is only usable for a feature.
			if( chkPC.Checked )
			{
				chkFeature.Enabled = false;
				chkFeature.Checked = false;
				chkLocked.Enabled = false;
				chkLocked.Checked = false;
			}
			else
			{
				chkFeature.Enabled = true;
			}
		}
		
		void chkFeature_CheckedChanged(object sender, EventArgs e)
		{
			chkApplyFeature.Checked = true;
			
			// Enabling Locked only while Feature is checked matches its designer default of
			// disabled, since Feature starts unchecked.
			if( chkFeature.Checked )
			{
				chkPC.Enabled = false;
				chkPC.Checked = false;
				chkLocked.Enabled = true;
			}
			else
			{
				chkPC.Enabled = true;
				chkLocked.Enabled = false;
				chkLocked.Checked = false;
			}
		}
		
		void txtName_TextChanged(object sender, EventArgs e)
		{
			chkApplyName.Checked = true;
		}
		
		void txtAC_TextChanged(object sender, EventArgs e)
		{
			chkApplyAC.Checked = true;
		}
		
		void txtSpeed_TextChanged(object sender, EventArgs e)
		{
			chkApplySpeed.Checked = true;
		}
		
		void txtHP_TextChanged(object sender, EventArgs e)
		{
			chkApplyHP.Checked = true;
		}
		
		void txtDamage_TextChanged(object sender, EventArgs e)
		{
			chkApplyDamage.Checked = true;
		}
		
		void txtNonLethal_TextChanged(object sender, EventArgs e)
		{
			chkApplyNL.Checked = true;
		}
		
		void txtTempHP_TextChanged(object sender, EventArgs e)
		{
			chkApplyTempHP.Checked = true;
		}
		
		void txtDeadHP_TextChanged(object sender, EventArgs e)
		{
			chkApplyDeadHP.Checked = true;
		}
		
		void txtInitMod_TextChanged(object sender, EventArgs e)
		{
			chkApplyInit.Checked = true;
		}
		
		void txtSpace_TextChanged(object sender, EventArgs e)
		{
			chkApplySpace.Checked = true;
		}
		
		void chkVisible_CheckedChanged(object sender, EventArgs e)
		{
			chkApplyVisible.Checked = true;
		}
		
		void chkLocked_CheckedChanged(object sender, EventArgs e)
		{
			chkApplyLocked.Checked = true;
		}
		
		void btnAddPortraitCommon_Click(object sender, EventArgs e)
		{
			frmPortraitPC window = null;
			
			window = new frmPortraitPC();
			window.Text = "Common Monster Portraits";
			window.lblDescription.Text = "This form allows you to add monster portraits that will be available for all campaigns.";
			window.SetPath("portraits/");
			window.SetIndexFile("monsterIndex.txt");
			window.appDirectory = Directory.GetCurrentDirectory();
			
			// open window to select portrait fil
			window.PopulatePortraitList();
			window.ShowDialog();
			window.Dispose();
			
			// have to reload the portrait names
			PopulatePortraitNames();
			btnOK.Focus();

		}
		
		void frmModifyIcons_Load(object sender, EventArgs e)
		{
			
		}
		
		void chkLowLightVision_CheckedChanged(object sender, EventArgs e)
		{
			chkApplyLowLightVision.Checked = true;
		}
		
		void txtDarkvisionRange_TextChanged(object sender, EventArgs e)
		{
			chkApplyDarkvisionRange.Checked = true;
		}
		
		/// <summary>
		/// Releases the designer component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		public CheckBox chkFeature;
		public CheckBox chkLocked;
		private Button btnAddPortrait;
		public TextBox txtTempHP;
		private Label label3;
		public TextBox txtSpace;
		public Label lblSpace;
		public TextBox txtInitMod;
		public Label label2;
		public Button btnCancel;
		public Button btnOK;
		public TextBox txtNonLethal;
		public Label lblNonlethal;
		public TextBox txtDamage;
		public Label lblDamage;
		public Label lblHP;
		public TextBox txtHP;
		public TextBox txtSpeed;
		public TextBox txtAC;
		public CheckBox chkPC;
		public CheckBox chkVisible;
		public Label lblSpeed;
		public Label lblAC;
		public TextBox txtName;
		public Label lblName;
		public Label label1;
		public PictureBox picPortrait;
		private ListBox lstPortrait;
		public CheckBox chkApplyPortrait;
		public CheckBox chkApplyName;
		public CheckBox chkApplyAC;
		public CheckBox chkApplySpeed;
		public CheckBox chkApplyHP;
		public CheckBox chkApplyDamage;
		public CheckBox chkApplyNL;
		public CheckBox chkApplyTempHP;
		public CheckBox chkApplyInit;
		public CheckBox chkApplySpace;
		public CheckBox chkApplyPC;
		public CheckBox chkApplyVisible;
		public CheckBox chkApplyFeature;
		public CheckBox chkApplyLocked;
		private Label label4;
		private Button btnAddPortraitCommon;
		public CheckBox chkApplyLowLightVision;
		public CheckBox chkLowLightVision;
		public CheckBox chkApplyDarkvisionRange;
		private Label label5;
		public TextBox txtDarkvisionRange;
		public CheckBox chkApplyDeadHP;
		public TextBox txtDeadHP;
		private Label label6;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Designer layout. Each change handler is attached after the control's default Text is
		/// set, so the defaults do not tick the apply boxes. AcceptButton routes Enter to
		/// btnOK_Click. CancelButton uses btnCancel, whose DialogResult of Cancel closes the form
		/// without any validation.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkFeature = new System.Windows.Forms.CheckBox();
			this.chkLocked = new System.Windows.Forms.CheckBox();
			this.btnAddPortrait = new System.Windows.Forms.Button();
			this.txtTempHP = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSpace = new System.Windows.Forms.TextBox();
			this.lblSpace = new System.Windows.Forms.Label();
			this.txtInitMod = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.txtNonLethal = new System.Windows.Forms.TextBox();
			this.lblNonlethal = new System.Windows.Forms.Label();
			this.txtDamage = new System.Windows.Forms.TextBox();
			this.lblDamage = new System.Windows.Forms.Label();
			this.lblHP = new System.Windows.Forms.Label();
			this.txtHP = new System.Windows.Forms.TextBox();
			this.txtSpeed = new System.Windows.Forms.TextBox();
			this.txtAC = new System.Windows.Forms.TextBox();
			this.chkPC = new System.Windows.Forms.CheckBox();
			this.chkVisible = new System.Windows.Forms.CheckBox();
			this.lblSpeed = new System.Windows.Forms.Label();
			this.lblAC = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.picPortrait = new System.Windows.Forms.PictureBox();
			this.lstPortrait = new System.Windows.Forms.ListBox();
			this.chkApplyPortrait = new System.Windows.Forms.CheckBox();
			this.chkApplyName = new System.Windows.Forms.CheckBox();
			this.chkApplyAC = new System.Windows.Forms.CheckBox();
			this.chkApplySpeed = new System.Windows.Forms.CheckBox();
			this.chkApplyHP = new System.Windows.Forms.CheckBox();
			this.chkApplyDamage = new System.Windows.Forms.CheckBox();
			this.chkApplyNL = new System.Windows.Forms.CheckBox();
			this.chkApplyTempHP = new System.Windows.Forms.CheckBox();
			this.chkApplyInit = new System.Windows.Forms.CheckBox();
			this.chkApplySpace = new System.Windows.Forms.CheckBox();
			this.chkApplyPC = new System.Windows.Forms.CheckBox();
			this.chkApplyVisible = new System.Windows.Forms.CheckBox();
			this.chkApplyFeature = new System.Windows.Forms.CheckBox();
			this.chkApplyLocked = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnAddPortraitCommon = new System.Windows.Forms.Button();
			this.chkApplyLowLightVision = new System.Windows.Forms.CheckBox();
			this.chkLowLightVision = new System.Windows.Forms.CheckBox();
			this.chkApplyDarkvisionRange = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtDarkvisionRange = new System.Windows.Forms.TextBox();
			this.chkApplyDeadHP = new System.Windows.Forms.CheckBox();
			this.txtDeadHP = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picPortrait)).BeginInit();
			this.SuspendLayout();
			// 
			// chkFeature
			// 
			this.chkFeature.AutoSize = true;
			this.chkFeature.Location = new System.Drawing.Point(171, 362);
			this.chkFeature.Name = "chkFeature";
			this.chkFeature.Size = new System.Drawing.Size(62, 17);
			this.chkFeature.TabIndex = 12;
			this.chkFeature.Text = "Feature";
			this.chkFeature.UseVisualStyleBackColor = true;
			this.chkFeature.CheckedChanged += new System.EventHandler(this.chkFeature_CheckedChanged);
			// 
			// chkLocked
			// 
			this.chkLocked.AutoSize = true;
			this.chkLocked.Enabled = false;
			this.chkLocked.Location = new System.Drawing.Point(171, 385);
			this.chkLocked.Name = "chkLocked";
			this.chkLocked.Size = new System.Drawing.Size(62, 17);
			this.chkLocked.TabIndex = 13;
			this.chkLocked.Text = "Locked";
			this.chkLocked.UseVisualStyleBackColor = true;
			this.chkLocked.CheckedChanged += new System.EventHandler(this.chkLocked_CheckedChanged);
			// 
			// btnAddPortrait
			// 
			this.btnAddPortrait.Location = new System.Drawing.Point(153, 170);
			this.btnAddPortrait.Name = "btnAddPortrait";
			this.btnAddPortrait.Size = new System.Drawing.Size(105, 27);
			this.btnAddPortrait.TabIndex = 18;
			this.btnAddPortrait.Text = "New campaign pic";
			this.btnAddPortrait.UseVisualStyleBackColor = true;
			this.btnAddPortrait.Click += new System.EventHandler(this.btnAddPortrait_Click);
			// 
			// txtTempHP
			// 
			this.txtTempHP.Location = new System.Drawing.Point(90, 428);
			this.txtTempHP.MaxLength = 4;
			this.txtTempHP.Name = "txtTempHP";
			this.txtTempHP.Size = new System.Drawing.Size(51, 20);
			this.txtTempHP.TabIndex = 6;
			this.txtTempHP.Text = "0";
			this.txtTempHP.TextChanged += new System.EventHandler(this.txtTempHP_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(30, 431);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 13);
			this.label3.TabIndex = 52;
			this.label3.Text = "Temp HP";
			// 
			// txtSpace
			// 
			this.txtSpace.Location = new System.Drawing.Point(171, 285);
			this.txtSpace.MaxLength = 4;
			this.txtSpace.Name = "txtSpace";
			this.txtSpace.Size = new System.Drawing.Size(42, 20);
			this.txtSpace.TabIndex = 9;
			this.txtSpace.Text = "5";
			this.txtSpace.TextChanged += new System.EventHandler(this.txtSpace_TextChanged);
			// 
			// lblSpace
			// 
			this.lblSpace.AutoSize = true;
			this.lblSpace.Location = new System.Drawing.Point(168, 269);
			this.lblSpace.Name = "lblSpace";
			this.lblSpace.Size = new System.Drawing.Size(53, 13);
			this.lblSpace.TabIndex = 54;
			this.lblSpace.Text = "Space (ft)";
			// 
			// txtInitMod
			// 
			this.txtInitMod.Location = new System.Drawing.Point(171, 246);
			this.txtInitMod.MaxLength = 4;
			this.txtInitMod.Name = "txtInitMod";
			this.txtInitMod.Size = new System.Drawing.Size(29, 20);
			this.txtInitMod.TabIndex = 8;
			this.txtInitMod.Text = "0";
			this.txtInitMod.TextChanged += new System.EventHandler(this.txtInitMod_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(168, 230);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 53;
			this.label2.Text = "Initiative Modifier";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(158, 482);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 38);
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(12, 482);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 38);
			this.btnOK.TabIndex = 16;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtNonLethal
			// 
			this.txtNonLethal.Location = new System.Drawing.Point(90, 402);
			this.txtNonLethal.MaxLength = 4;
			this.txtNonLethal.Name = "txtNonLethal";
			this.txtNonLethal.Size = new System.Drawing.Size(51, 20);
			this.txtNonLethal.TabIndex = 5;
			this.txtNonLethal.Text = "0";
			this.txtNonLethal.TextChanged += new System.EventHandler(this.txtNonLethal_TextChanged);
			// 
			// lblNonlethal
			// 
			this.lblNonlethal.AutoSize = true;
			this.lblNonlethal.Location = new System.Drawing.Point(30, 405);
			this.lblNonlethal.Name = "lblNonlethal";
			this.lblNonlethal.Size = new System.Drawing.Size(55, 13);
			this.lblNonlethal.TabIndex = 51;
			this.lblNonlethal.Text = "Non-lethal";
			// 
			// txtDamage
			// 
			this.txtDamage.Location = new System.Drawing.Point(90, 376);
			this.txtDamage.MaxLength = 4;
			this.txtDamage.Name = "txtDamage";
			this.txtDamage.Size = new System.Drawing.Size(51, 20);
			this.txtDamage.TabIndex = 4;
			this.txtDamage.Text = "0";
			this.txtDamage.TextChanged += new System.EventHandler(this.txtDamage_TextChanged);
			// 
			// lblDamage
			// 
			this.lblDamage.AutoSize = true;
			this.lblDamage.Location = new System.Drawing.Point(30, 379);
			this.lblDamage.Name = "lblDamage";
			this.lblDamage.Size = new System.Drawing.Size(47, 13);
			this.lblDamage.TabIndex = 50;
			this.lblDamage.Text = "Damage";
			// 
			// lblHP
			// 
			this.lblHP.AutoSize = true;
			this.lblHP.Location = new System.Drawing.Point(30, 353);
			this.lblHP.Name = "lblHP";
			this.lblHP.Size = new System.Drawing.Size(52, 13);
			this.lblHP.TabIndex = 49;
			this.lblHP.Text = "Hit Points";
			// 
			// txtHP
			// 
			this.txtHP.Location = new System.Drawing.Point(90, 350);
			this.txtHP.MaxLength = 4;
			this.txtHP.Name = "txtHP";
			this.txtHP.Size = new System.Drawing.Size(51, 20);
			this.txtHP.TabIndex = 3;
			this.txtHP.Text = "64";
			this.txtHP.TextChanged += new System.EventHandler(this.txtHP_TextChanged);
			// 
			// txtSpeed
			// 
			this.txtSpeed.Location = new System.Drawing.Point(33, 324);
			this.txtSpeed.MaxLength = 32;
			this.txtSpeed.Name = "txtSpeed";
			this.txtSpeed.Size = new System.Drawing.Size(108, 20);
			this.txtSpeed.TabIndex = 2;
			this.txtSpeed.Text = "30";
			this.txtSpeed.TextChanged += new System.EventHandler(this.txtSpeed_TextChanged);
			// 
			// txtAC
			// 
			this.txtAC.Location = new System.Drawing.Point(33, 285);
			this.txtAC.MaxLength = 32;
			this.txtAC.Name = "txtAC";
			this.txtAC.Size = new System.Drawing.Size(108, 20);
			this.txtAC.TabIndex = 1;
			this.txtAC.Text = "10";
			this.txtAC.TextChanged += new System.EventHandler(this.txtAC_TextChanged);
			// 
			// chkPC
			// 
			this.chkPC.AutoSize = true;
			this.chkPC.Location = new System.Drawing.Point(171, 316);
			this.chkPC.Name = "chkPC";
			this.chkPC.Size = new System.Drawing.Size(40, 17);
			this.chkPC.TabIndex = 10;
			this.chkPC.Text = "PC";
			this.chkPC.UseVisualStyleBackColor = true;
			this.chkPC.CheckedChanged += new System.EventHandler(this.chkPC_CheckedChanged);
			// 
			// chkVisible
			// 
			this.chkVisible.AutoSize = true;
			this.chkVisible.Location = new System.Drawing.Point(171, 339);
			this.chkVisible.Name = "chkVisible";
			this.chkVisible.Size = new System.Drawing.Size(56, 17);
			this.chkVisible.TabIndex = 11;
			this.chkVisible.Text = "Visible";
			this.chkVisible.UseVisualStyleBackColor = true;
			this.chkVisible.CheckedChanged += new System.EventHandler(this.chkVisible_CheckedChanged);
			// 
			// lblSpeed
			// 
			this.lblSpeed.AutoSize = true;
			this.lblSpeed.Location = new System.Drawing.Point(32, 308);
			this.lblSpeed.Name = "lblSpeed";
			this.lblSpeed.Size = new System.Drawing.Size(38, 13);
			this.lblSpeed.TabIndex = 48;
			this.lblSpeed.Text = "Speed";
			// 
			// lblAC
			// 
			this.lblAC.AutoSize = true;
			this.lblAC.Location = new System.Drawing.Point(30, 269);
			this.lblAC.Name = "lblAC";
			this.lblAC.Size = new System.Drawing.Size(21, 13);
			this.lblAC.TabIndex = 47;
			this.lblAC.Text = "AC";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(33, 246);
			this.txtName.MaxLength = 32;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(108, 20);
			this.txtName.TabIndex = 0;
			this.txtName.Text = "Monster";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(30, 230);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(35, 13);
			this.lblName.TabIndex = 46;
			this.lblName.Text = "Name";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(30, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 45;
			this.label1.Text = "Portrait";
			// 
			// picPortrait
			// 
			this.picPortrait.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picPortrait.Location = new System.Drawing.Point(153, 64);
			this.picPortrait.Name = "picPortrait";
			this.picPortrait.Size = new System.Drawing.Size(100, 100);
			this.picPortrait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPortrait.TabIndex = 32;
			this.picPortrait.TabStop = false;
			// 
			// lstPortrait
			// 
			this.lstPortrait.FormattingEnabled = true;
			this.lstPortrait.Location = new System.Drawing.Point(33, 64);
			this.lstPortrait.Name = "lstPortrait";
			this.lstPortrait.Size = new System.Drawing.Size(114, 134);
			this.lstPortrait.Sorted = true;
			this.lstPortrait.TabIndex = 44;
			this.lstPortrait.SelectedIndexChanged += new System.EventHandler(this.lstPortrait_SelectedIndexChanged);
			// 
			// chkApplyPortrait
			// 
			this.chkApplyPortrait.AutoSize = true;
			this.chkApplyPortrait.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyPortrait.Location = new System.Drawing.Point(12, 111);
			this.chkApplyPortrait.Name = "chkApplyPortrait";
			this.chkApplyPortrait.Size = new System.Drawing.Size(15, 14);
			this.chkApplyPortrait.TabIndex = 59;
			this.chkApplyPortrait.UseVisualStyleBackColor = false;
			// 
			// chkApplyName
			// 
			this.chkApplyName.AutoSize = true;
			this.chkApplyName.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyName.Location = new System.Drawing.Point(14, 249);
			this.chkApplyName.Name = "chkApplyName";
			this.chkApplyName.Size = new System.Drawing.Size(15, 14);
			this.chkApplyName.TabIndex = 16;
			this.chkApplyName.UseVisualStyleBackColor = false;
			// 
			// chkApplyAC
			// 
			this.chkApplyAC.AutoSize = true;
			this.chkApplyAC.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyAC.Location = new System.Drawing.Point(14, 288);
			this.chkApplyAC.Name = "chkApplyAC";
			this.chkApplyAC.Size = new System.Drawing.Size(15, 14);
			this.chkApplyAC.TabIndex = 17;
			this.chkApplyAC.UseVisualStyleBackColor = false;
			// 
			// chkApplySpeed
			// 
			this.chkApplySpeed.AutoSize = true;
			this.chkApplySpeed.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplySpeed.Location = new System.Drawing.Point(14, 327);
			this.chkApplySpeed.Name = "chkApplySpeed";
			this.chkApplySpeed.Size = new System.Drawing.Size(15, 14);
			this.chkApplySpeed.TabIndex = 18;
			this.chkApplySpeed.UseVisualStyleBackColor = false;
			// 
			// chkApplyHP
			// 
			this.chkApplyHP.AutoSize = true;
			this.chkApplyHP.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyHP.Location = new System.Drawing.Point(14, 352);
			this.chkApplyHP.Name = "chkApplyHP";
			this.chkApplyHP.Size = new System.Drawing.Size(15, 14);
			this.chkApplyHP.TabIndex = 19;
			this.chkApplyHP.UseVisualStyleBackColor = false;
			// 
			// chkApplyDamage
			// 
			this.chkApplyDamage.AutoSize = true;
			this.chkApplyDamage.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyDamage.Location = new System.Drawing.Point(14, 379);
			this.chkApplyDamage.Name = "chkApplyDamage";
			this.chkApplyDamage.Size = new System.Drawing.Size(15, 14);
			this.chkApplyDamage.TabIndex = 20;
			this.chkApplyDamage.UseVisualStyleBackColor = false;
			// 
			// chkApplyNL
			// 
			this.chkApplyNL.AutoSize = true;
			this.chkApplyNL.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyNL.Location = new System.Drawing.Point(14, 405);
			this.chkApplyNL.Name = "chkApplyNL";
			this.chkApplyNL.Size = new System.Drawing.Size(15, 14);
			this.chkApplyNL.TabIndex = 21;
			this.chkApplyNL.UseVisualStyleBackColor = false;
			// 
			// chkApplyTempHP
			// 
			this.chkApplyTempHP.AutoSize = true;
			this.chkApplyTempHP.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyTempHP.Location = new System.Drawing.Point(14, 431);
			this.chkApplyTempHP.Name = "chkApplyTempHP";
			this.chkApplyTempHP.Size = new System.Drawing.Size(15, 14);
			this.chkApplyTempHP.TabIndex = 22;
			this.chkApplyTempHP.UseVisualStyleBackColor = false;
			// 
			// chkApplyInit
			// 
			this.chkApplyInit.AutoSize = true;
			this.chkApplyInit.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyInit.Location = new System.Drawing.Point(150, 249);
			this.chkApplyInit.Name = "chkApplyInit";
			this.chkApplyInit.Size = new System.Drawing.Size(15, 14);
			this.chkApplyInit.TabIndex = 24;
			this.chkApplyInit.UseVisualStyleBackColor = false;
			// 
			// chkApplySpace
			// 
			this.chkApplySpace.AutoSize = true;
			this.chkApplySpace.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplySpace.Location = new System.Drawing.Point(150, 288);
			this.chkApplySpace.Name = "chkApplySpace";
			this.chkApplySpace.Size = new System.Drawing.Size(15, 14);
			this.chkApplySpace.TabIndex = 25;
			this.chkApplySpace.UseVisualStyleBackColor = false;
			// 
			// chkApplyPC
			// 
			this.chkApplyPC.AutoSize = true;
			this.chkApplyPC.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyPC.Location = new System.Drawing.Point(150, 317);
			this.chkApplyPC.Name = "chkApplyPC";
			this.chkApplyPC.Size = new System.Drawing.Size(15, 14);
			this.chkApplyPC.TabIndex = 26;
			this.chkApplyPC.UseVisualStyleBackColor = false;
			// 
			// chkApplyVisible
			// 
			this.chkApplyVisible.AutoSize = true;
			this.chkApplyVisible.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyVisible.Location = new System.Drawing.Point(150, 340);
			this.chkApplyVisible.Name = "chkApplyVisible";
			this.chkApplyVisible.Size = new System.Drawing.Size(15, 14);
			this.chkApplyVisible.TabIndex = 27;
			this.chkApplyVisible.UseVisualStyleBackColor = false;
			// 
			// chkApplyFeature
			// 
			this.chkApplyFeature.AutoSize = true;
			this.chkApplyFeature.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyFeature.Location = new System.Drawing.Point(150, 363);
			this.chkApplyFeature.Name = "chkApplyFeature";
			this.chkApplyFeature.Size = new System.Drawing.Size(15, 14);
			this.chkApplyFeature.TabIndex = 28;
			this.chkApplyFeature.UseVisualStyleBackColor = false;
			// 
			// chkApplyLocked
			// 
			this.chkApplyLocked.AutoSize = true;
			this.chkApplyLocked.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyLocked.Location = new System.Drawing.Point(150, 386);
			this.chkApplyLocked.Name = "chkApplyLocked";
			this.chkApplyLocked.Size = new System.Drawing.Size(15, 14);
			this.chkApplyLocked.TabIndex = 29;
			this.chkApplyLocked.UseVisualStyleBackColor = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(9, 9);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(259, 35);
			this.label4.TabIndex = 73;
			this.label4.Text = "The checkboxes to the left of each field will allow each change";
			// 
			// btnAddPortraitCommon
			// 
			this.btnAddPortraitCommon.Location = new System.Drawing.Point(153, 200);
			this.btnAddPortraitCommon.Name = "btnAddPortraitCommon";
			this.btnAddPortraitCommon.Size = new System.Drawing.Size(105, 27);
			this.btnAddPortraitCommon.TabIndex = 19;
			this.btnAddPortraitCommon.Text = "New common pic";
			this.btnAddPortraitCommon.UseVisualStyleBackColor = true;
			this.btnAddPortraitCommon.Click += new System.EventHandler(this.btnAddPortraitCommon_Click);
			// 
			// chkApplyLowLightVision
			// 
			this.chkApplyLowLightVision.AutoSize = true;
			this.chkApplyLowLightVision.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyLowLightVision.Location = new System.Drawing.Point(150, 408);
			this.chkApplyLowLightVision.Name = "chkApplyLowLightVision";
			this.chkApplyLowLightVision.Size = new System.Drawing.Size(15, 14);
			this.chkApplyLowLightVision.TabIndex = 30;
			this.chkApplyLowLightVision.UseVisualStyleBackColor = false;
			// 
			// chkLowLightVision
			// 
			this.chkLowLightVision.AutoSize = true;
			this.chkLowLightVision.Location = new System.Drawing.Point(171, 408);
			this.chkLowLightVision.Name = "chkLowLightVision";
			this.chkLowLightVision.Size = new System.Drawing.Size(103, 17);
			this.chkLowLightVision.TabIndex = 14;
			this.chkLowLightVision.Text = "Low-Light Vision";
			this.chkLowLightVision.UseVisualStyleBackColor = true;
			this.chkLowLightVision.CheckedChanged += new System.EventHandler(this.chkLowLightVision_CheckedChanged);
			// 
			// chkApplyDarkvisionRange
			// 
			this.chkApplyDarkvisionRange.AutoSize = true;
			this.chkApplyDarkvisionRange.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyDarkvisionRange.Location = new System.Drawing.Point(150, 447);
			this.chkApplyDarkvisionRange.Name = "chkApplyDarkvisionRange";
			this.chkApplyDarkvisionRange.Size = new System.Drawing.Size(15, 14);
			this.chkApplyDarkvisionRange.TabIndex = 31;
			this.chkApplyDarkvisionRange.UseVisualStyleBackColor = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(168, 428);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(107, 13);
			this.label5.TabIndex = 78;
			this.label5.Text = "Darkvision Range (ft)";
			// 
			// txtDarkvisionRange
			// 
			this.txtDarkvisionRange.Location = new System.Drawing.Point(171, 444);
			this.txtDarkvisionRange.MaxLength = 4;
			this.txtDarkvisionRange.Name = "txtDarkvisionRange";
			this.txtDarkvisionRange.Size = new System.Drawing.Size(40, 20);
			this.txtDarkvisionRange.TabIndex = 15;
			this.txtDarkvisionRange.Text = "0";
			this.txtDarkvisionRange.TextChanged += new System.EventHandler(this.txtDarkvisionRange_TextChanged);
			// 
			// chkApplyDeadHP
			// 
			this.chkApplyDeadHP.AutoSize = true;
			this.chkApplyDeadHP.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkApplyDeadHP.Location = new System.Drawing.Point(14, 457);
			this.chkApplyDeadHP.Name = "chkApplyDeadHP";
			this.chkApplyDeadHP.Size = new System.Drawing.Size(15, 14);
			this.chkApplyDeadHP.TabIndex = 23;
			this.chkApplyDeadHP.UseVisualStyleBackColor = false;
			// 
			// txtDeadHP
			// 
			this.txtDeadHP.Location = new System.Drawing.Point(90, 454);
			this.txtDeadHP.MaxLength = 4;
			this.txtDeadHP.Name = "txtDeadHP";
			this.txtDeadHP.Size = new System.Drawing.Size(51, 20);
			this.txtDeadHP.TabIndex = 7;
			this.txtDeadHP.Text = "0";
			this.txtDeadHP.TextChanged += new System.EventHandler(this.txtDeadHP_TextChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(30, 457);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(51, 13);
			this.label6.TabIndex = 81;
			this.label6.Text = "Dead HP";
			// 
			// frmModifyIcons
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(272, 532);
			this.Controls.Add(this.chkApplyDeadHP);
			this.Controls.Add(this.txtDeadHP);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtDarkvisionRange);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.chkApplyDarkvisionRange);
			this.Controls.Add(this.chkLowLightVision);
			this.Controls.Add(this.chkApplyLowLightVision);
			this.Controls.Add(this.btnAddPortraitCommon);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.chkApplyLocked);
			this.Controls.Add(this.chkApplyFeature);
			this.Controls.Add(this.chkApplyVisible);
			this.Controls.Add(this.chkApplyPC);
			this.Controls.Add(this.chkApplySpace);
			this.Controls.Add(this.chkApplyInit);
			this.Controls.Add(this.chkApplyTempHP);
			this.Controls.Add(this.chkApplyNL);
			this.Controls.Add(this.chkApplyDamage);
			this.Controls.Add(this.chkApplyHP);
			this.Controls.Add(this.chkApplySpeed);
			this.Controls.Add(this.chkApplyAC);
			this.Controls.Add(this.chkApplyName);
			this.Controls.Add(this.chkApplyPortrait);
			this.Controls.Add(this.chkFeature);
			this.Controls.Add(this.chkLocked);
			this.Controls.Add(this.btnAddPortrait);
			this.Controls.Add(this.txtTempHP);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtSpace);
			this.Controls.Add(this.lblSpace);
			this.Controls.Add(this.txtInitMod);
			this.Controls.Add(this.label2);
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
			this.Name = "frmModifyIcons";
			this.Text = "frmModifyIcons";
			this.Load += new System.EventHandler(this.frmModifyIcons_Load);
			this.Shown += new System.EventHandler(this.frmModifyIcons_Shown);
			((System.ComponentModel.ISupportInitialize)(this.picPortrait)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
