/*
 * Lets the user copy an image into one folder and record it under a name in a line-based index
 * kept in that folder, and lists the indexed images with a preview. The caller calls SetPath, then
 * SetIndexFile, then PopulatePortraitList before showing the form, because every index and image
 * path is built from path and indexFile. Add copies the file, appends to the list and rewrites the
 * whole index from the list. Since path is relative, Browse restores appDirectory as the working
 * folder after each dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace GardeRa
{
	/// <summary>
	/// Manages one image folder and its index file (portraits or textures). Callers ignore the
	/// dialog result and re-read the index afterwards, so Add writes the index itself.
	/// </summary>
	public class frmPortraitPC : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label lblDescription;
		public System.Windows.Forms.Label lblSuggest;
		public System.Windows.Forms.Label lblListTitle;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox txtFilepath;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListBox lstPortraits;
		private System.Windows.Forms.PictureBox picPortrait;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Set by the caller. Browse makes it the working folder again after the dialog.
		/// </summary>
		public string appDirectory;
		/// <summary>
		/// Relative to the working folder, with no trailing '/': SetPath("portraits/") stores
		/// "portraits", so the index is read from "portraits/" + indexFile.
		/// </summary>
		private string path;
		private string indexFile;
		/// <summary>
		/// Where the file dialog opens. It starts as the absolute form of path and then follows the
		/// folder of the last file picked.
		/// </summary>
		private string currentDirectory;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPortraitPC()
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
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblFile = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.txtFilepath = new System.Windows.Forms.TextBox();
			this.lblSuggest = new System.Windows.Forms.Label();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lblListTitle = new System.Windows.Forms.Label();
			this.lstPortraits = new System.Windows.Forms.ListBox();
			this.picPortrait = new System.Windows.Forms.PictureBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.picPortrait)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 9);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(458, 30);
			this.lblDescription.TabIndex = 7;
			this.lblDescription.Text = "This form allows you to add portraits that will be available for all campaigns.";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(9, 48);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(35, 13);
			this.lblName.TabIndex = 8;
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(12, 64);
			this.txtName.MaxLength = 32;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(171, 20);
			this.txtName.TabIndex = 0;
			// 
			// lblFile
			// 
			this.lblFile.AutoSize = true;
			this.lblFile.Location = new System.Drawing.Point(9, 94);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(126, 13);
			this.lblFile.TabIndex = 9;
			this.lblFile.Text = "Browse for the image file";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(12, 110);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(77, 22);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// txtFilepath
			// 
			this.txtFilepath.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.txtFilepath.Location = new System.Drawing.Point(12, 138);
			this.txtFilepath.Name = "txtFilepath";
			this.txtFilepath.ReadOnly = true;
			this.txtFilepath.Size = new System.Drawing.Size(171, 20);
			this.txtFilepath.TabIndex = 5;
			// 
			// lblSuggest
			// 
			this.lblSuggest.Location = new System.Drawing.Point(9, 164);
			this.lblSuggest.Name = "lblSuggest";
			this.lblSuggest.Size = new System.Drawing.Size(174, 40);
			this.lblSuggest.TabIndex = 10;
			this.lblSuggest.Text = "Keep the image files small; JPGs help keep size down";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(12, 210);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(119, 45);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lblListTitle
			// 
			this.lblListTitle.AutoSize = true;
			this.lblListTitle.Location = new System.Drawing.Point(204, 48);
			this.lblListTitle.Name = "lblListTitle";
			this.lblListTitle.Size = new System.Drawing.Size(91, 13);
			this.lblListTitle.TabIndex = 11;
			this.lblListTitle.Text = "Existing portraits";
			// 
			// lstPortraits
			// 
			this.lstPortraits.FormattingEnabled = true;
			this.lstPortraits.Location = new System.Drawing.Point(207, 64);
			this.lstPortraits.Name = "lstPortraits";
			this.lstPortraits.Size = new System.Drawing.Size(130, 186);
			this.lstPortraits.TabIndex = 3;
			this.lstPortraits.SelectedIndexChanged += new System.EventHandler(this.lstPortraits_SelectedIndexChanged);
			// 
			// picPortrait
			// 
			this.picPortrait.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picPortrait.Location = new System.Drawing.Point(350, 64);
			this.picPortrait.Name = "picPortrait";
			this.picPortrait.Size = new System.Drawing.Size(120, 120);
			this.picPortrait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPortrait.TabIndex = 4;
			this.picPortrait.TabStop = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// frmPortraitPC
			// 
			this.AcceptButton = this.btnAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 267);
			this.Controls.Add(this.picPortrait);
			this.Controls.Add(this.lstPortraits);
			this.Controls.Add(this.lblListTitle);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lblSuggest);
			this.Controls.Add(this.txtFilepath);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblDescription);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPortraitPC";
			this.Text = "Portraits";
			((System.ComponentModel.ISupportInitialize)(this.picPortrait)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The folder is relative to the current directory and is created on first use. Callers
		/// pass it with or without a trailing separator.
		/// </summary>
		public void SetPath(string p_path)
		{
			path = p_path.TrimEnd('/');
			currentDirectory = Directory.GetCurrentDirectory()+"/"+path;
			if (!Directory.Exists(currentDirectory))
				Directory.CreateDirectory(currentDirectory);
		}

		/// <summary>
		/// The index file's name inside the folder given to SetPath.
		/// </summary>
		public void SetIndexFile(string p_indexFile)
		{
			indexFile = p_indexFile;
		}

		/// <summary>
		/// Reads the index's name/file line pairs into the list. A trailing unpaired line is
		/// dropped, and a missing index gives an empty list.
		/// </summary>
		public void PopulatePortraitList()
		{
			int i;
			string[] indexLines = null;
			CPortraitFileListItem listItem = null;
			lstPortraits.Items.Clear();
			if (File.Exists(path+"/"+indexFile))
			{
				indexLines = File.ReadAllLines(path+"/"+indexFile);
				for (i = 0; i < (indexLines.Length - 1); i += 2)
				{
					listItem = new CPortraitFileListItem();
					listItem.commonName = indexLines[i];
					listItem.filePath = indexLines[i + 1];
					lstPortraits.Items.Add(listItem);
				}
			}
		}

		/// <summary>
		/// The index is rewritten from the list, which holds every pair it was read from.
		/// </summary>
		private void WriteIndex()
		{
			StreamWriter sw = null;
			// false overwrites the file, so the index holds exactly the list's pairs, in the order
			// PopulatePortraitList reads them back.
			sw = new StreamWriter(path+"/"+indexFile, false);
			foreach (CPortraitFileListItem listItem in lstPortraits.Items)
			{
				sw.WriteLine(listItem.commonName);
				sw.WriteLine(listItem.filePath);
			}
			sw.Close();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{	//copy the image to the folder
			txtName.Text = txtName.Text.Trim();
			if (txtName.Text == "")
			{
				MessageBox.Show("Name required");
				txtName.Focus();
			}
			else
			{
				string sourcePath = null;
				sourcePath = txtFilepath.Text.Trim();
				if (sourcePath == "")
				{
					MessageBox.Show("File required");
					btnBrowse.Focus();
				}
				else if (!File.Exists(sourcePath))
					MessageBox.Show("Unable to find file "+sourcePath);
				else
				{
					string newFullPath = null;
					CPortraitFileListItem newPortrait = null;
					bool cancel = false;
					// The copy keeps only the source's file name, so two sources with the same
					// name land on the same file in the folder. That is why an existing file is
					// checked before copying.
					newFullPath = path+"/"+Path.GetFileName(sourcePath);
					if (File.Exists(newFullPath))
					{
						if (MessageBox.Show("Warning: Image file already exists in "+
							"the folder.  That file will be used instead.  Proceed?",
							"Confirm Use Existing", MessageBoxButtons.YesNo) == DialogResult.No)
							cancel = true;//don't
					}
					else
						File.Copy(sourcePath, newFullPath);
					// On "No" nothing is copied and the list and index stay unchanged. On "Yes"
					// the existing file is kept and the new entry points at it.
					if (!cancel)
					{	//update the list and the index
						newPortrait = new CPortraitFileListItem();
						newPortrait.commonName = txtName.Text;
						// Only the file name is stored, relative to the index's folder.
						newPortrait.filePath = Path.GetFileName(sourcePath);
						lstPortraits.Items.Add(newPortrait);
						WriteIndex();
						// Selecting the new item raises SelectedIndexChanged, which loads the
						// preview from the copy in the folder rather than from the source.
						lstPortraits.SelectedItem = newPortrait;
						txtName.Text = "";
						txtFilepath.Text = "";
					}
				}
			}
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.FileName = "";
			openFileDialog1.InitialDirectory = currentDirectory;
			openFileDialog1.Title = "Select Image File";
			openFileDialog1.Filter = "Image files (jpg, png, bmp, gif)|*.jpg;*.png;*.bmp;*.gif";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				currentDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
				if (File.Exists(openFileDialog1.FileName))
				{
					txtFilepath.Text = openFileDialog1.FileName;
				}
			}
			// This runs on cancel too. The dialog can change the working folder, and path is
			// resolved against it.
			Directory.SetCurrentDirectory(appDirectory);
			txtName.Focus();
			openFileDialog1.FileName = "";
		}

		private void lstPortraits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 after the list is cleared or when nothing is selected, and the
			// preview is then emptied.
			if (lstPortraits.SelectedIndex >= 0)
				picPortrait.Image = Tools.ImageFromFile(path+"/"+((CPortraitFileListItem)lstPortraits.SelectedItem).filePath);
			else
				picPortrait.Image = null;
		}
	}
}
