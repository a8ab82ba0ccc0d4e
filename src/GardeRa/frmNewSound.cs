/*
 * A dialog for adding WAV sounds to a list owned by the calling form, and for previewing them
 * through the Windows PlaySound function. Before the dialog is used, the caller sets
 * masterListBoxRef and appDirectory and calls SetPath, because browsing starts in the directory
 * SetPath builds and adding copies the chosen file into path. Adding a sound stores a name and the
 * bare file name in the shared list, then rebuilds the local list from it. Both preview buttons
 * read a whole file into a static unmanaged buffer, which stays allocated until the next preview
 * replaces it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace GardeRa
{
	/// <summary>
	/// Summary description for frmNewSound.
	/// </summary>
	public class frmNewSound : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtFilepath;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnAddSound;
		private System.Windows.Forms.Button btnPreviewSound;
		private System.Windows.Forms.Button btnStopPreview;
		private System.Windows.Forms.ListBox lstSounds;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnPreviewSelectedSound;
		private System.Windows.Forms.Button btnStopPreview2;
		/// <summary>
		/// List owned by the caller; new sounds are added to it directly, and lstSounds is rebuilt
		/// from it.
		/// </summary>
		public System.Windows.Forms.ListBox masterListBoxRef;
		/// <summary>
		/// Directory the process working directory is reset to after browsing, so relative paths
		/// built from path keep resolving against it.
		/// </summary>
		public string appDirectory;
		/// <summary>
		/// Sounds directory, used relative to the working directory when copying and previewing
		/// files.
		/// </summary>
		public string path;
		private string currentDirectory;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Unmanaged copy of the last previewed file, shared by every instance of this form and
		/// freed only when the next preview replaces it.
		/// </summary>
		private static unsafe byte* soundPtr = null;
		/// <summary>
		/// Both imports bind the same PlaySound entry point; this one is called with a null name to
		/// stop playback, the other with a pointer to WAV data in memory.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
		private static extern unsafe int PlaySoundW(sbyte *szSound, IntPtr hMod, int flags);
		[DllImport("winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
		private static extern unsafe int PlaySoundBytes(byte *szSound, IntPtr hMod, int flags);

		public frmNewSound()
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
			this.label1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.btnAddSound = new System.Windows.Forms.Button();
			this.btnPreviewSound = new System.Windows.Forms.Button();
			this.btnStopPreview = new System.Windows.Forms.Button();
			this.lstSounds = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnPreviewSelectedSound = new System.Windows.Forms.Button();
			this.btnStopPreview2 = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(12, 25);
			this.txtName.MaxLength = 32;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(163, 20);
			this.txtName.TabIndex = 0;
			// 
			// txtFilepath
			// 
			this.txtFilepath.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.txtFilepath.Location = new System.Drawing.Point(12, 128);
			this.txtFilepath.Name = "txtFilepath";
			this.txtFilepath.ReadOnly = true;
			this.txtFilepath.Size = new System.Drawing.Size(171, 20);
			this.txtFilepath.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(174, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Sound name (players don\'t see this)";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(163, 13);
			this.label7.TabIndex = 14;
			this.label7.Text = "----------------------------------------------------";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(12, 100);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(77, 22);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(119, 13);
			this.label2.TabIndex = 16;
			this.label2.Text = "Browse for the WAV file";
			// 
			// btnAddSound
			// 
			this.btnAddSound.Location = new System.Drawing.Point(12, 222);
			this.btnAddSound.Name = "btnAddSound";
			this.btnAddSound.Size = new System.Drawing.Size(119, 45);
			this.btnAddSound.TabIndex = 3;
			this.btnAddSound.Text = "Add Sound";
			this.btnAddSound.UseVisualStyleBackColor = true;
			this.btnAddSound.Click += new System.EventHandler(this.btnAddSound_Click);
			// 
			// btnPreviewSound
			// 
			this.btnPreviewSound.Location = new System.Drawing.Point(12, 154);
			this.btnPreviewSound.Name = "btnPreviewSound";
			this.btnPreviewSound.Size = new System.Drawing.Size(119, 28);
			this.btnPreviewSound.TabIndex = 2;
			this.btnPreviewSound.Text = ">> Preview Sound >>";
			this.btnPreviewSound.UseVisualStyleBackColor = true;
			this.btnPreviewSound.Click += new System.EventHandler(this.btnPreviewSound_Click);
			// 
			// btnStopPreview
			// 
			this.btnStopPreview.Location = new System.Drawing.Point(12, 188);
			this.btnStopPreview.Name = "btnStopPreview";
			this.btnStopPreview.Size = new System.Drawing.Size(119, 28);
			this.btnStopPreview.TabIndex = 7;
			this.btnStopPreview.Text = "|| Stop Preview ||";
			this.btnStopPreview.UseVisualStyleBackColor = true;
			this.btnStopPreview.Click += new System.EventHandler(this.btnStopPreview_Click);
			// 
			// lstSounds
			// 
			this.lstSounds.FormattingEnabled = true;
			this.lstSounds.Location = new System.Drawing.Point(207, 25);
			this.lstSounds.Name = "lstSounds";
			this.lstSounds.Size = new System.Drawing.Size(120, 121);
			this.lstSounds.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(204, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(82, 13);
			this.label3.TabIndex = 21;
			this.label3.Text = "Loaded Sounds";
			// 
			// btnPreviewSelectedSound
			// 
			this.btnPreviewSelectedSound.Location = new System.Drawing.Point(207, 154);
			this.btnPreviewSelectedSound.Name = "btnPreviewSelectedSound";
			this.btnPreviewSelectedSound.Size = new System.Drawing.Size(119, 28);
			this.btnPreviewSelectedSound.TabIndex = 5;
			this.btnPreviewSelectedSound.Text = ">> Preview Sound >>";
			this.btnPreviewSelectedSound.UseVisualStyleBackColor = true;
			this.btnPreviewSelectedSound.Click += new System.EventHandler(this.btnPreviewSelectedSound_Click);
			// 
			// btnStopPreview2
			// 
			this.btnStopPreview2.Location = new System.Drawing.Point(207, 188);
			this.btnStopPreview2.Name = "btnStopPreview2";
			this.btnStopPreview2.Size = new System.Drawing.Size(119, 28);
			this.btnStopPreview2.TabIndex = 8;
			this.btnStopPreview2.Text = "|| Stop Preview ||";
			this.btnStopPreview2.UseVisualStyleBackColor = true;
			this.btnStopPreview2.Click += new System.EventHandler(this.btnStopPreview2_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 61);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 13);
			this.label4.TabIndex = 22;
			this.label4.Text = "Keep the file lengths small (< 2 meg)";
			// 
			// frmNewSound
			// 
			this.AcceptButton = this.btnAddSound;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(346, 277);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnStopPreview2);
			this.Controls.Add(this.btnPreviewSelectedSound);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lstSounds);
			this.Controls.Add(this.btnStopPreview);
			this.Controls.Add(this.btnPreviewSound);
			this.Controls.Add(this.btnAddSound);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtFilepath);
			this.Controls.Add(this.txtName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewSound";
			this.Text = "Add Sound";
			this.Load += new System.EventHandler(this.frmNewSound_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public void SetPath(string p_path)
		{
			path = p_path;
			// For example, with working directory C:\App and path "sounds", the browse dialog
			// starts in C:\App/sounds, which is created here if missing.
			currentDirectory = Directory.GetCurrentDirectory()+"/"+path;
			if (!Directory.Exists(currentDirectory))
				Directory.CreateDirectory(currentDirectory);
		}

		private void btnAddSound_Click(object sender, System.EventArgs e)
		{	//copy the sound to the sounds directory
			// The trimmed name is written back, so the empty check and the stored name both use
			// it.
			txtName.Text = txtName.Text.Trim();
			if (txtName.Text == "")
			{
				MessageBox.Show("Sound name required");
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
					CPortraitFileListItem newSound = null;
					bool cancel = false;
					// Only the file name is kept, so two source files with the same name in
					// different folders map to the same target file.
					newFullPath = path+"/"+Path.GetFileName(sourcePath);
					// When the target exists, answering Yes reuses it without copying and No
					// leaves the list unchanged; otherwise the copy happens before the list is
					// updated.
					if (File.Exists(newFullPath))
					{
						if (MessageBox.Show("Warning: Sound file already exists in "+
							"the sounds directory.  That file will be used instead.  Proceed?",
							"Confirm Use Existing", MessageBoxButtons.YesNo) == DialogResult.No)
							cancel = true;//don't
					}
					else
						File.Copy(sourcePath, newFullPath);
					if (!cancel)
					{	//update the master list
						newSound = new CPortraitFileListItem();
						newSound.commonName = txtName.Text;
						// The item records just the file name; the preview rebuilds the full path
						// as path plus this name.
						newSound.filePath = Path.GetFileName(sourcePath);
						masterListBoxRef.Items.Add(newSound);
						PopulateSoundList();
						// Setting a list box's text selects the entry whose displayed text equals
						// the new name, if one does.
						lstSounds.Text = txtName.Text;
						txtName.Text = "";
						txtFilepath.Text = "";
					}
				}
			}
		}

		private void frmNewSound_Load(object sender, System.EventArgs e)
		{}

		public void PopulateSoundList()
		{
			lstSounds.Items.Clear();
			foreach(object currentListItem in masterListBoxRef.Items)
				lstSounds.Items.Add(currentListItem);
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.FileName = "";
			// Starts in currentDirectory, which is then replaced by the folder of the last chosen
			// file, so repeated browsing opens where the user left off.
			openFileDialog1.InitialDirectory = currentDirectory;
			openFileDialog1.Title = "Select Sound File";
			openFileDialog1.Filter = "Sound files (wav)|*.wav";
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				currentDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
				if (File.Exists(openFileDialog1.FileName))
				{
					txtFilepath.Text = openFileDialog1.FileName;
				}
			}
			// Runs whether or not a file was chosen, putting the working directory back to
			// appDirectory for the relative paths used elsewhere.
			Directory.SetCurrentDirectory(appDirectory);
			txtName.Focus();
			openFileDialog1.FileName = "";
		}

		private void btnPreviewSound_Click(object sender, System.EventArgs e)
		{
			FileStream currentFileStream = null;
			if (txtFilepath.Text == "")
			{
				MessageBox.Show("Browse for a file first");
			}
			else if (File.Exists(txtFilepath.Text))
			{
				currentFileStream = File.OpenRead(txtFilepath.Text);
				PlaySoundInFileStream(currentFileStream);
				// Closing right after the call is fine, because PlaySoundInFileStream copies the
				// whole stream into unmanaged memory before playing.
				currentFileStream.Close();
			}
			else //shouldn't happen, but the user might have removed
				MessageBox.Show("Unable to find file "+txtFilepath.Text);
		}

		private unsafe void btnStopPreview_Click(object sender, System.EventArgs e)
		{
			// A null sound name makes PlaySound stop the sound that is playing.
			PlaySoundW(null, System.IntPtr.Zero, 0);
		}

		private void btnPreviewSelectedSound_Click(object sender, System.EventArgs e)
		{
			string previewPath = null;
			FileStream currentFileStream = null;
			CPortraitFileListItem selectedSound = null;
			if (lstSounds.SelectedIndex < 0)
			{
				MessageBox.Show("Select a sound in the list to preview");
			}
			else
			{
				selectedSound = (CPortraitFileListItem)lstSounds.SelectedItem;
				// Built the same way as the copy target in btnAddSound_Click, so it finds files
				// the add step placed in path.
				previewPath = path+"/"+selectedSound.filePath;
				if (!File.Exists(previewPath))
					MessageBox.Show("Unable to find file "+previewPath);
				else
				{
					currentFileStream = File.OpenRead(previewPath);
					PlaySoundInFileStream(currentFileStream);
					currentFileStream.Close();
				}
			}
		}

		private unsafe void btnStopPreview2_Click(object sender, System.EventArgs e)
		{
			PlaySoundW(null, System.IntPtr.Zero, 0);
		}

		private unsafe void PlaySoundInFileStream(Stream p_stream)
		{
			int i, bytesRead;
			byte[] soundBytes = null;
			// Playback is stopped before the previous buffer is freed below.
			btnStopPreview_Click(null, null);
			// The whole file is read into one array; a stream longer than int.MaxValue bytes makes
			// Convert.ToInt32 throw OverflowException.
			soundBytes = new byte[Convert.ToInt32(p_stream.Length)];
			bytesRead = p_stream.Read(soundBytes, 0, (int)p_stream.Length);
			if (soundPtr != (byte *)null)//may have been a different sound played
				Marshal.FreeHGlobal(new IntPtr(soundPtr));
			// The new buffer is sized to the stream length and filled byte by byte from the
			// managed array, then passed to PlaySound, which reads the WAV data from that memory.
			soundPtr = (byte *)Marshal.AllocHGlobal(Convert.ToInt32(p_stream.Length)).ToPointer();
			for (i = 0; i < soundBytes.Length; i++)
				*(soundPtr + i) = soundBytes[i];
			PlaySoundBytes(soundPtr, System.IntPtr.Zero, 5);
		}
	}
}
