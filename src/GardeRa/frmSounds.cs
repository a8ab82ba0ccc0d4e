/*
 * A Windows Forms dialog keeps a campaign's list of sound files, pushes those files to players and
 * plays them either here or on the players' machines. Sound files live under "campaigns/" +
 * campaignName + "/sounds/". Selecting a sound broadcasts a query, and the replies, passed in
 * through SetPlayerHasSound, colour each player node red, blue or gray. Sending pushes the file to
 * red players through the SendFileToClient delegate, and playing broadcasts or targets a play
 * message. Playback copies the wave bytes into unmanaged buffers held in static fields and hands
 * them to winmm PlaySound asynchronously. The owner must set networkRef, campaignName,
 * fileRegistryRef, chkSoundsRef and SendFileToClient before these paths run.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;

namespace GardeRa
{
	public partial class frmSounds : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ListBox lstSounds;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Each node's Tag holds a user ID, compared as an int with a client's userID. Its
		/// ForeColor records what is known about that player: red means the player lacks the sound,
		/// blue means the player has it, gray means it is being sent. btnSendSound_Click reads this
		/// colour back.
		/// </summary>
		public System.Windows.Forms.TreeView treePlayers;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.Button Play;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnAddSound;
		private System.Windows.Forms.Button btnSendSound;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnPlaySelected;
		private System.Windows.Forms.Button btnClearAll;
		private System.Windows.Forms.Button btnSelectAll;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// While false, frmSounds_FormClosing cancels every close and hides the form instead, so
        /// the form and its lists survive.
        /// </summary>
        public bool allowClose;
        /// <summary>
        /// Points to the network state whose clientSocketMGR client list PlaySelectedSound and
        /// btnSendSound_Click scan by index.
        /// </summary>
        public unsafe Network* networkRef;
        /// <summary>
        /// When this box is unchecked, PlaySoundItem ignores incoming play requests.
        /// </summary>
        public CheckBox chkSoundsRef;
        private Button btnStopSound;
        /// <summary>
        /// Looks up received files by name, size and date string, the same three values
        /// FillSoundMessage puts in a message.
        /// </summary>
        public CFileRegistry fileRegistryRef;
        public string campaignName;
        private Label label4;
        private Label label5;
        private Button btnShrink;
        private Label lblSize;
        /// <summary>
        /// Called once for each matching client to transfer a file. See the SendFileFnc delegate at
        /// the end of the class.
        /// </summary>
        public SendFileFnc SendFileToClient;

        /// <summary>
        /// Unmanaged copy of the last sound played from a MemoryStream. With SND_MEMORY |
        /// SND_ASYNC, PlaySound keeps reading this memory after the call returns, so the buffer is
        /// freed only when the next sound replaces it, after playback has been stopped. Because it
        /// is static, all instances share it.
        /// </summary>
        private static unsafe byte* memorySoundBuffer;
        /// <summary>
        /// A separate unmanaged buffer for local previews, managed the same way as
        /// memorySoundBuffer.
        /// </summary>
        private static unsafe byte* fileSoundBuffer;
        /// <summary>
        /// Static flags, so the full window size is recorded once by the first shrink and then
        /// reused by every instance.
        /// </summary>
        private static bool widthSaved;
        private static bool heightSaved;
        private static int savedWidth;
        private static int savedHeight;

        /// <summary>
        /// Called only with a null name, which makes PlaySound stop whatever is playing.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
		//Plays a Wave File
		public static extern unsafe int PlaySoundW(sbyte* szSound, IntPtr hMod, int flags);
        
        //Plays a Wave File
		[DllImport("winmm.dll", EntryPoint = "PlaySound", SetLastError=true)]
		public static extern unsafe int PlaySoundBytes(byte* szSound, IntPtr hMod, int flags);

		/// <summary>
		/// If InitializeComponent throws, the partly built form is disposed before the exception is
		/// rethrown.
		/// </summary>
		public frmSounds()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                allowClose = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// lstSounds is Sorted, so items appear in alphabetical order rather than the order in
        /// which they were added or loaded.
        /// </summary>
        private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            this.btnClose = new System.Windows.Forms.Button();
            this.lstSounds = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.treePlayers = new System.Windows.Forms.TreeView();
            this.btnPreview = new System.Windows.Forms.Button();
            this.Play = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnAddSound = new System.Windows.Forms.Button();
            this.btnSendSound = new System.Windows.Forms.Button();
            this.btnPlaySelected = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnStopSound = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnShrink = new System.Windows.Forms.Button();
            this.lblSize = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(128, 362);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 36);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lstSounds
            // 
            this.lstSounds.FormattingEnabled = true;
            this.lstSounds.Location = new System.Drawing.Point(12, 70);
            this.lstSounds.Name = "lstSounds";
            this.lstSounds.Size = new System.Drawing.Size(120, 134);
            this.lstSounds.Sorted = true;
            this.lstSounds.TabIndex = 1;
            this.lstSounds.SelectedIndexChanged += new System.EventHandler(this.lstSounds_SelectedIndexChanged);
            this.lstSounds.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstSounds_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Sounds";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(216, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Players";
            // 
            // treePlayers
            // 
            this.treePlayers.CheckBoxes = true;
            this.treePlayers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treePlayers.Location = new System.Drawing.Point(219, 70);
            this.treePlayers.Name = "treePlayers";
            this.treePlayers.ShowLines = false;
            this.treePlayers.ShowPlusMinus = false;
            this.treePlayers.Size = new System.Drawing.Size(121, 134);
            this.treePlayers.TabIndex = 5;
            this.treePlayers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treePlayers_AfterSelect);
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnPreview.Location = new System.Drawing.Point(25, 292);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(94, 27);
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Text = ">> Preview >>";
            this.toolTip1.SetToolTip(this.btnPreview, "Test sound");
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // Play
            // 
            this.Play.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Play.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Play.Location = new System.Drawing.Point(219, 329);
            this.Play.Name = "Play";
            this.Play.Size = new System.Drawing.Size(121, 27);
            this.Play.TabIndex = 7;
            this.Play.Text = ">> Play for All >>";
            this.toolTip1.SetToolTip(this.Play, "Play sound for all players");
            this.Play.UseVisualStyleBackColor = false;
            this.Play.Click += new System.EventHandler(this.Play_Click);
            // 
            // btnAddSound
            // 
            this.btnAddSound.Location = new System.Drawing.Point(25, 254);
            this.btnAddSound.Name = "btnAddSound";
            this.btnAddSound.Size = new System.Drawing.Size(94, 27);
            this.btnAddSound.TabIndex = 8;
            this.btnAddSound.Text = "Add Sound";
            this.toolTip1.SetToolTip(this.btnAddSound, "Add a new sound to the campaign");
            this.btnAddSound.UseVisualStyleBackColor = true;
            this.btnAddSound.Click += new System.EventHandler(this.btnAddSound_Click);
            // 
            // btnSendSound
            // 
            this.btnSendSound.Location = new System.Drawing.Point(138, 115);
            this.btnSendSound.Name = "btnSendSound";
            this.btnSendSound.Size = new System.Drawing.Size(76, 40);
            this.btnSendSound.TabIndex = 9;
            this.btnSendSound.Text = "Send Sound To Red ->";
            this.toolTip1.SetToolTip(this.btnSendSound, "Send sound to selected players (does not play)");
            this.btnSendSound.UseVisualStyleBackColor = true;
            this.btnSendSound.Click += new System.EventHandler(this.btnSendSound_Click);
            // 
            // btnPlaySelected
            // 
            this.btnPlaySelected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnPlaySelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlaySelected.Location = new System.Drawing.Point(198, 296);
            this.btnPlaySelected.Name = "btnPlaySelected";
            this.btnPlaySelected.Size = new System.Drawing.Size(151, 27);
            this.btnPlaySelected.TabIndex = 11;
            this.btnPlaySelected.Text = ">> Play for Selected >>";
            this.toolTip1.SetToolTip(this.btnPlaySelected, "Play sound for selected players only");
            this.btnPlaySelected.UseVisualStyleBackColor = false;
            this.btnPlaySelected.Click += new System.EventHandler(this.btnPlaySelected_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(231, 266);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(94, 24);
            this.btnSelectAll.TabIndex = 13;
            this.btnSelectAll.Text = "Select All";
            this.toolTip1.SetToolTip(this.btnSelectAll, "Send sound to selected players (does not play)");
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnStopSound
            // 
            this.btnStopSound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnStopSound.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStopSound.Location = new System.Drawing.Point(25, 325);
            this.btnStopSound.Name = "btnStopSound";
            this.btnStopSound.Size = new System.Drawing.Size(94, 27);
            this.btnStopSound.TabIndex = 14;
            this.btnStopSound.Text = "|| Stop Sound ||";
            this.toolTip1.SetToolTip(this.btnStopSound, "Play sound for all players");
            this.btnStopSound.UseVisualStyleBackColor = false;
            this.btnStopSound.Click += new System.EventHandler(this.btnStopSound_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 207);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(328, 44);
            this.label3.TabIndex = 10;
            this.label3.Text = "Sounds must be sent to players first in order to hear them when played.  Red play" +
                "ers lack the sound.  Blue players have the sound.  Gray players are currently ge" +
                "tting it.";
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(231, 236);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(94, 24);
            this.btnClearAll.TabIndex = 12;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(39, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(301, 45);
            this.label4.TabIndex = 15;
            this.label4.Text = "WARNING: These sounds play at FULL VOLUME, so try to add a sound that gradually i" +
                "ncreases, like the THX test sound, so players can adjust their volumes.  Avoid v" +
                "ery long sounds.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(143, 158);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Press ONCE";
            // 
            // btnShrink
            // 
            this.btnShrink.Location = new System.Drawing.Point(12, 9);
            this.btnShrink.Name = "btnShrink";
            this.btnShrink.Size = new System.Drawing.Size(24, 21);
            this.btnShrink.TabIndex = 17;
            this.btnShrink.Text = "<";
            this.btnShrink.UseVisualStyleBackColor = true;
            this.btnShrink.Click += new System.EventHandler(this.btnShrink_Click);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(138, 99);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(0, 13);
            this.lblSize.TabIndex = 18;
            // 
            // frmSounds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 402);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.btnShrink);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnStopSound);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.btnPlaySelected);
            this.Controls.Add(this.btnSendSound);
            this.Controls.Add(this.btnAddSound);
            this.Controls.Add(this.Play);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.treePlayers);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstSounds);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSounds";
            this.Text = "Sounds";
            this.Load += new System.EventHandler(this.frmSounds_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSounds_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Hides rather than closes, so the sound list and player colours are kept for the next
			// time the form is shown.
			Hide();
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			// Only top-level nodes are touched. The tree shows no lines or plus-minus signs, and
			// every loop in this form walks only treePlayers.Nodes.
			foreach(TreeNode node in treePlayers.Nodes)
				node.Checked = true;
		}

		private void btnClearAll_Click(object sender, EventArgs e)
		{
			foreach(TreeNode node in treePlayers.Nodes)
				node.Checked = false;
		}

		private void frmSounds_Load(object sender, EventArgs e)
		{
		}

		private void frmSounds_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (allowClose == false)
			{
				e.Cancel = true;
				Hide();
			}
		}

        /// <summary>
        /// Plays only on the players checked in the tree.
        /// </summary>
        private void btnPlaySelected_Click(object sender, EventArgs e)
        {
            if (lstSounds.SelectedIndex >= 0)
                PlaySelectedSound(true, false);
            else
            {
                MessageBox.Show("Select a sound first!");
            }
        }

        /// <summary>
        /// Playback is stopped first so that the buffer about to be freed is no longer in use. The
        /// stream is rewound because the caller has just written it and left its position at the
        /// end.
        /// </summary>
        private unsafe void PlaySoundInMemoryStream(MemoryStream p_stream)
        {
            btnStopSound_Click(null, null);
            p_stream.Seek(0, SeekOrigin.Begin);
            if (memorySoundBuffer != null)
            {
                Module1.delete((void*)memorySoundBuffer);
            }
            // Convert.ToInt32 throws OverflowException for a stream longer than int.MaxValue
            // bytes.
            memorySoundBuffer = (byte*)Module1.@new((uint)Convert.ToInt32(p_stream.Length));

            int i = 0;
            while (i < p_stream.Length)
            {
                memorySoundBuffer[i] = (byte)p_stream.ReadByte();
                i = i + 1;
            }
            // SND_MEMORY makes the pointer a whole wave image in memory. SND_ASYNC returns at once
            // while the sound keeps playing.
            PlaySoundBytes(memorySoundBuffer, (IntPtr)0,
			0x00000004 // SND_MEMORY
			| 0x00000001); // SND_ASYNC
        }

        /// <summary>
        /// Reads the whole stream with one Read call into a managed array, then copies that array
        /// into the static unmanaged buffer, because async playback keeps using the memory.
        /// </summary>
        private unsafe void PlaySoundInFileStream(Stream p_stream)
        {
            byte[] soundArray;

            int i;
            btnStopSound_Click(null, null);

            soundArray = new byte[System.Convert.ToInt32(p_stream.Length)];
            int bytesRead = p_stream.Read(soundArray, 0, (int)p_stream.Length);
            if (fileSoundBuffer != null)
            {
                Module1.delete((void*)fileSoundBuffer);
            }
            fileSoundBuffer = (byte*)Module1.@new((uint)Convert.ToInt32(p_stream.Length));

            i = 0;
            while (i < soundArray.Length)
            {
                fileSoundBuffer[i] = soundArray[i];

                i = i + 1;
            }
            PlaySoundBytes(fileSoundBuffer, (IntPtr)0,
                0x00000004 // SND_MEMORY
                | 0x00000001); // SND_ASYNC
        }

        private void Play_Click(object sender, EventArgs e)
        {
            if (lstSounds.SelectedIndex >= 0)
                PlaySelectedSound(false, false);
            else
            {
                MessageBox.Show("Select a sound first!");
            }
        }

        /// <summary>
        /// Reuses the mouse-down logic with null event args, which that handler never reads.
        /// </summary>
        private void lstSounds_SelectedIndexChanged(object sender, EventArgs e)
        {
            lstSounds_MouseDown(sender, null);
        }

        /// <summary>
        /// Clears the size label. If the selected sound's file exists, it shows the file's size and
        /// broadcasts an eSoundQuery for it.
        /// </summary>
        private unsafe void lstSounds_MouseDown(object sender, MouseEventArgs e)
        {
            Structs.strMsgSound msg = new Structs.strMsgSound();
            string path = null;
            CPortraitFileListItem item = null;

            lblSize.Text = "";
            if (lstSounds.SelectedIndex >= 0)
            {
                item = (CPortraitFileListItem)lstSounds.SelectedItem;
                path = "campaigns/" + campaignName + "/sounds/" + item.filePath;
                if (File.Exists(path))
                {
                    FillSoundMessage(&msg, defMsgActions.eSoundQuery, item.filePath, path);
                    lblSize.Text = msg.fileSize + " bytes";
                    // Every client answers whether it has the file; the replies colour the
                    // players through SetPlayerHasSound.
                    Module1.Send(null, &msg, msg.length);
                }
            }
        }

        /// <summary>
        /// Fills a sound message with the file's name, length and last write time, which
        /// together identify the file in a player's file registry.
        /// </summary>
        private unsafe void FillSoundMessage(Structs.strMsgSound* p_msg, defMsgActions p_msgType, string p_fileName, string p_path)
        {
            // length is set to the full struct size, and Send is passed this length.
            p_msg->length = sizeof(Structs.strMsgSound);
            p_msg->msgType = p_msgType;
            Tools.CopyStringToCharArray(p_msg->fileName, p_fileName);
            p_msg->fileSize = (int)new FileInfo(p_path).Length;
            // The date is the file's last write time as formatted by Convert.ToString for the
            // current culture, so it matches only text produced the same way.
            Tools.CopyStringToCharArray(p_msg->fileDate, Convert.ToString(File.GetLastWriteTime(p_path)));
        }

        /// <summary>
        /// A preview plays the file here only; otherwise the players are told to play it, all
        /// connected clients or only those checked in the player tree.
        /// </summary>
        private unsafe void PlaySelectedSound(bool p_selectedOnly, bool p_previewOnly)
        {
            uint u;
            Structs.strMsgSound msg = new Structs.strMsgSound();
            FileStream fs = null;
            string path = null;
            CPortraitFileListItem item = null;

            // Callers check SelectedIndex first. With nothing selected, SelectedItem would be null
            // and the next line would throw.
            item = (CPortraitFileListItem)lstSounds.SelectedItem;
            path = "campaigns/" + campaignName + "/sounds/" + item.filePath;
            if (File.Exists(path) == false)
            {
                MessageBox.Show("Unable to find file " + path);
            }
            else if (p_previewOnly)
            {
                // The file is closed only after PlaySoundInFileStream has copied its bytes into
                // unmanaged memory, so playback does not depend on the open file.
                fs = File.OpenRead(path);
                PlaySoundInFileStream(fs);
                fs.Close();
            }
            else
            {
                FillSoundMessage(&msg, defMsgActions.ePlaySound, item.filePath, path);
                if (p_selectedOnly == false)
                {
                    // A null client sends to every client, the same broadcast used for the sound
                    // query.
                    Module1.Send(null, &msg, msg.length);
                }
                else
                {
                    // For each checked node, every client slot is scanned. A connected, valid
                    // client is sent the message each time its userID matches, so a user ID held
                    // by two clients gets two sends.
                    foreach (TreeNode node in treePlayers.Nodes)
                    {
                        if (node.Checked)
                        {
                            for (u = 0; u < networkRef->clientSocketMGR.numOfClients; ++u)
                                if ((int)Module1.GetClient(networkRef, u)->userID == Convert.ToInt32(node.Tag)
                                    && Module1.CheckConnect(&(Module1.GetClient(networkRef, u)->socket)))
                                    if (Module1.GetClient(networkRef, u)->valid != 0)
                                    {
                                        Module1.Send(Module1.GetClient(networkRef, u), &msg, msg.length);
                                    }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies one client's answer to a sound query. Answers about any sound other than the one
        /// currently selected are dropped. For example, with "a.wav" selected, a reply (userID 7,
        /// response 1) for "a.wav" turns the node tagged 7 blue, while the same reply for "b.wav"
        /// changes nothing. The loop does not stop at the first match, so every node tagged with
        /// that ID is coloured.
        /// </summary>
        public unsafe void SetPlayerHasSound(int p_userID, Structs.strMsgSound* p_msg, int p_response)
        {
            TreeNode node;
            IEnumerator myEnumerator = null;

            node = null;

            if (lstSounds.SelectedIndex < 0)
                return;

            CPortraitFileListItem selectedSound = (CPortraitFileListItem)lstSounds.SelectedItem;
            if (selectedSound.filePath != new string(p_msg->fileName)) //A null-terminated string is 
                //represented by a pointer to the first byte in the string.  The bytes MUST be consecutive.
                return; //not the right sound
            try
            {
                myEnumerator = treePlayers.Nodes.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    node = (TreeNode)myEnumerator.Current;
                    if (Convert.ToInt32(node.Tag) == p_userID)
                    {
                        switch (p_response)
                        {
                            case 0: //needs the sound
                                node.ForeColor = System.Drawing.Color.Red;
                                break;
                            case 1: //has the sound
                                node.ForeColor = System.Drawing.Color.Blue;
                                break;
                            default: //gray (sending sound currently)
                                node.ForeColor = System.Drawing.Color.Gray;
                                break;
                        }
                    }
                }
            }
            finally
            {
                // Disposes the enumerator by hand, as a foreach loop would.
                IDisposable disposable = myEnumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
            }
        }

        /// <summary>
        /// Plays a sound located in the local file registry. It returns silently when sounds are
        /// switched off, when no registry item matches the name, size and date, or when loading the
        /// item fails.
        /// </summary>
        public unsafe void PlaySoundItem(sbyte* p_fileName, int p_fileSize, sbyte* p_fileDate)
        {
            MemoryStream ms;
            CFileItem item;

            ms = null;

            if (chkSoundsRef.Checked == false)
                return;

            item = fileRegistryRef.FindFileItem(new string(p_fileName), p_fileSize, new string(p_fileDate));
            if (item != null)
            {
                ms = new MemoryStream();
                if (item.LoadItemMemoryStream(ms))
                {
                    PlaySoundInMemoryStream(ms);
                }
            }
        }

        private unsafe void btnStopSound_Click(object sender, System.EventArgs e)
        {
            // A null sound name with no flags stops any wave that PlaySound is currently playing,
            // including the async ones started here.
            PlaySoundW(
				null //Name of sound (a path to a file or the application)
				, IntPtr.Zero
				, 0);
        }

        /// <summary>
        /// Reads lines until p_qty "soundFile=" lines have been consumed. Each of these lines
        /// closes a pair with the "soundName=" line seen before it. For example,
        /// "soundName=Thunder" then "soundFile=t.wav" adds an item if
        /// campaigns/&lt;campaign&gt;/sounds/t.wav exists. If the file is missing, the pair still
        /// counts toward p_qty but nothing is added. If the stream ends early, ReadLine returns
        /// null and StartsWith throws.
        /// </summary>
        public void LoadSounds(StreamReader sw, int p_qty)
        {
            string line, name, fileName, criteria;
            CPortraitFileListItem item;

            name = "";
            fileName = "";
            item = null;
            criteria = "";
            while (p_qty > 0)
            {
                line = sw.ReadLine();
                criteria = "soundName=";
                if (line.StartsWith(criteria))
                    name = line.Substring(criteria.Length);

                criteria = "soundFile=";
                if (line.StartsWith(criteria))
                {
                    fileName = line.Substring(criteria.Length);
                    if (name != "" && fileName != "")
                    {
                        if (File.Exists("campaigns/" + campaignName + "/sounds/" + fileName) == true)
                        {
                            item = new CPortraitFileListItem();
                            item.commonName = name;
                            item.filePath = fileName;
                            lstSounds.Items.Add(item);
                        }
                    }
                    // Both names are reset after every soundFile line, so a soundFile with no
                    // soundName before it is counted and skipped.
                    fileName = "";
                    name = "";
                    p_qty--;
                }
            }
        }

        /// <summary>
        /// Writes the item count first, then one soundName/soundFile pair per item in the list's
        /// sorted order, which is the line format LoadSounds parses.
        /// </summary>
        public void SaveSounds(StreamWriter sw)
        {
            IEnumerator myEnumerator = null;
            CPortraitFileListItem item = null;

            // Write all sound data
            sw.WriteLine("sounds=" + lstSounds.Items.Count);
            try
            {
                myEnumerator = lstSounds.Items.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    item = (CPortraitFileListItem)myEnumerator.Current;
                    sw.WriteLine("soundName=" + item.commonName);
                    sw.WriteLine("soundFile=" + item.filePath);
                }
            }
            finally
            {
                IDisposable disposable = myEnumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
            }

        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            if (lstSounds.SelectedIndex >= 0)
                PlaySelectedSound(false, true);
        }

        /// <summary>
        /// Also stops playback, because a sound from the cleared list may still be playing.
        /// </summary>
        public void ClearSoundList()
        {
            lstSounds.Items.Clear();
            lblSize.Text = "";
            btnStopSound_Click(null, null);
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only red nodes, meaning players that reported lacking the sound, are sent the file.
        /// Nodes that never answered keep their default colour and are skipped, so a sound must be
        /// selected, and its query answered, before sending.
        /// </summary>
        private unsafe void btnSendSound_Click(object sender, EventArgs e)
        {
			uint u;

			TreeNode node;
			IEnumerator myEnumerator = null;
			string path = null;
			CPortraitFileListItem item = null;

			if (lstSounds.SelectedIndex >= 0)
			{
                item = (CPortraitFileListItem)lstSounds.SelectedItem;
                path = "campaigns/" + campaignName + "/sounds/" + item.filePath;
                if (File.Exists(path) == false)
				{
					MessageBox.Show("Unable to find file " + path);
				}
				else
				{
					try
					{
						myEnumerator = treePlayers.Nodes.GetEnumerator();
						while (myEnumerator.MoveNext())
						{
                            node = (TreeNode)myEnumerator.Current;
							// Color equality compares the colour value and its name, and
							// SetPlayerHasSound assigns the same Color.Red, so the comparison
							// matches.
							if (node.ForeColor == System.Drawing.Color.Red)
							{
								int client;
								client = Convert.ToInt32(node.Tag);
								// A client gets the file only when its userID equals the node's
								// user ID, its socket is connected and it is marked valid; the
								// node turns gray even if no client matched.
								for (u = 0; u < networkRef->clientSocketMGR.numOfClients; ++u)
									if ((int)Module1.GetClient(networkRef, u)->userID == client
										&& Module1.CheckConnect(&(Module1.GetClient(networkRef, u)->socket)))
										if (Module1.GetClient(networkRef, u)->valid != 0)
										{
											SendFileToClient(path, Module1.GetClient(networkRef, u), (int)defFileType.eSound);
										}
								node.ForeColor = System.Drawing.Color.Gray;
							}
						}
					}
					finally
					{
						IDisposable disposable = myEnumerator as IDisposable;
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
				}
            }
        }

        /// <summary>
        /// A public entry point to stop local playback from outside the form.
        /// </summary>
        public void StopSound()
        {
            btnStopSound_Click(null, null);
        }

        private void treePlayers_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// frmNewSound gets the list box itself, so any sounds it adds appear here directly. The
        /// dialog is modal and is disposed once it returns.
        /// </summary>
        private void btnAddSound_Click(object sender, EventArgs e)
        {
            frmNewSound soundForm = null;

            soundForm = new frmNewSound();

            soundForm.masterListBoxRef = lstSounds;
            soundForm.PopulateSoundList();
            soundForm.SetPath(@"campaigns/" + campaignName + @"/sounds");
            soundForm.appDirectory = Directory.GetCurrentDirectory();
            soundForm.ShowDialog();
            soundForm.Dispose();

            // Clears the size label if the dialog left nothing selected.
            if (lstSounds.SelectedIndex < 0)
                lblSize.Text = "";
        }

        /// <summary>
        /// Toggles between a 50x60 window and the full size recorded on the first click. The button
        /// text, "&lt;" or "&gt;", is the only record of which state the window is in.
        /// </summary>
        private void btnShrink_Click(object sender, EventArgs e)
        {
            if (!widthSaved)
            {
                savedWidth = this.Width;
                widthSaved = true;
            }
            if (!heightSaved)
            {
                savedHeight = this.Height;
                heightSaved = true;
            }
            if (this.btnShrink.Text == "<")
            {
                this.Width = 50;
                this.Height = 60;
                this.btnShrink.Text = ">";
            }
            else
            {
                this.Width = savedWidth;
                this.Height = savedHeight;
                this.btnShrink.Text = "<";
            }
        }

        /// <summary>
        /// Returns a bool for each transfer, which btnSendSound_Click does not read.
        /// </summary>
        public unsafe delegate bool SendFileFnc(String filePath, CClientInfo* p_client, int p_fileType);

        /// <summary>
        /// When disposing, the components are released first, and the base form is disposed even if
        /// that step throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
