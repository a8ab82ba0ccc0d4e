using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace GardeRa
{
	/// <summary>
	/// Adds a map to the campaign's mapindex.txt, either with a graphic copied into the
	/// campaign's maps folder or as a blank map.
	/// </summary>
	public class frmNewMap : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtFilepath;
		private System.Windows.Forms.CheckBox chkBlankMap;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnAddMap;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Set by the caller. Every path is built from appDirectory, which is also put back as the
		/// working folder after the file dialog.
		/// </summary>
		public string currentCampaignName;
		public string appDirectory;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmNewMap()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtFilepath = new System.Windows.Forms.TextBox();
			this.chkBlankMap = new System.Windows.Forms.CheckBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnAddMap = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(12, 25);
			this.txtName.MaxLength = 32;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 0;
			// 
			// txtFilepath
			// 
			this.txtFilepath.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.txtFilepath.Location = new System.Drawing.Point(12, 100);
			this.txtFilepath.Name = "txtFilepath";
			this.txtFilepath.ReadOnly = true;
			this.txtFilepath.Size = new System.Drawing.Size(200, 20);
			this.txtFilepath.TabIndex = 5;
			// 
			// chkBlankMap
			// 
			this.chkBlankMap.AutoSize = true;
			this.chkBlankMap.Location = new System.Drawing.Point(12, 130);
			this.chkBlankMap.Name = "chkBlankMap";
			this.chkBlankMap.Size = new System.Drawing.Size(136, 17);
			this.chkBlankMap.TabIndex = 2;
			this.chkBlankMap.Text = "Blank map (no graphic)";
			this.chkBlankMap.UseVisualStyleBackColor = true;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(12, 72);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(77, 22);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnAddMap
			// 
			this.btnAddMap.Location = new System.Drawing.Point(12, 160);
			this.btnAddMap.Name = "btnAddMap";
			this.btnAddMap.Size = new System.Drawing.Size(90, 26);
			this.btnAddMap.TabIndex = 3;
			this.btnAddMap.Text = "Add Map";
			this.btnAddMap.UseVisualStyleBackColor = true;
			this.btnAddMap.Click += new System.EventHandler(this.btnAddMap_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(122, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 26);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Map name";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(166, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Map graphic (bmp, jpg, png, gif)";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// frmNewMap
			// 
			this.AcceptButton = this.btnAddMap;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(226, 198);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAddMap);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.chkBlankMap);
			this.Controls.Add(this.txtFilepath);
			this.Controls.Add(this.txtName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewMap";
			this.Text = "Add New Map";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.FileName = "";
			openFileDialog1.InitialDirectory = appDirectory + "/campaigns/" + currentCampaignName + "/maps";
			openFileDialog1.Title = "Select Map Graphic";
			openFileDialog1.Filter = "Graphic files (bmp, jpg, png, gif)|*.bmp;*.jpg;*.png;*.gif";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				txtFilepath.Text = openFileDialog1.FileName;
			}
			// The file dialog can change the process's current directory; the rest of the program
			// builds relative paths from it.
			Directory.SetCurrentDirectory(appDirectory);
		}

		/// <summary>
		/// A graphic already in the maps folder (or one of the same name) is used as it is, not
		/// copied. The index block is "mapName=" and, for a graphic, "mapFile=" with the bare file
		/// name, as frmMapManager reads it.
		/// </summary>
		private void btnAddMap_Click(object sender, System.EventArgs e)
		{
			string mapsFolder = null;
			string mapFile = null;
			Image tInImage = null;
			StreamWriter writer = null;

			txtName.Text = txtName.Text.Trim();
			if (!ValidMapName(txtName.Text))
			{
				txtName.Focus();
				return;
			}
			mapsFolder = appDirectory + "/campaigns/" + currentCampaignName + "/maps/";
			if (!chkBlankMap.Checked)
			{
				// try to open with a temporary image to see if it is valid
				tInImage = Tools.ImageFromFile(txtFilepath.Text);
				if (tInImage == null)
				{
					MessageBox.Show("Invalid graphic file!  Check the file and try again.");
					btnBrowse.Focus();
					return;
				}
				tInImage.Dispose();
				mapFile = Path.GetFileName(txtFilepath.Text);
				if (!File.Exists(mapsFolder + mapFile))
				{
					File.Copy(txtFilepath.Text, mapsFolder + mapFile);
				}
			}
			// AppendText creates the index when the campaign has none yet.
			writer = File.AppendText(appDirectory + "/campaigns/" + currentCampaignName + "/mapindex.txt");
			writer.WriteLine("mapName=" + txtName.Text);
			if (mapFile != null)
			{
				writer.WriteLine("mapFile=" + mapFile);
			}
			writer.Close();
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The same rules as frmMapManager's rename: not empty, no characters Windows refuses in
		/// file names (the name becomes "&lt;name&gt;.txt"), and no other map of that name in any
		/// case.
		/// </summary>
		private bool ValidMapName(string p_mapName)
		{
			char[] illegalCharacters = null;
			string[] inLine = null;
			const string mapTag = "mapName=";

			if (p_mapName == "")
			{
				MessageBox.Show("Map name required");
				return false;
			}
			illegalCharacters = new char[] { '\\', '/', ':', '*', '?', '<', '>', '|', '"' };
			if (p_mapName.IndexOfAny(illegalCharacters) >= 0)
			{
				MessageBox.Show("Map name cannot have illegal file characters (\\,/,:,*,?,<,>,|,\")");
				return false;
			}
			if (File.Exists(appDirectory + "/campaigns/" + currentCampaignName + "/mapindex.txt"))
			{
				inLine = File.ReadAllLines(appDirectory + "/campaigns/" + currentCampaignName + "/mapindex.txt");
				foreach (string i in inLine)
				{
					if (i.StartsWith(mapTag) && (i.Substring(mapTag.Length).ToUpper() == p_mapName.ToUpper()))
					{
						MessageBox.Show("That map name already exists!  Try another.");
						return false;
					}
				}
			}
			return true;
		}
	}
}
