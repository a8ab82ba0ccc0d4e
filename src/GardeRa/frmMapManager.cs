/*
 * A dialog for managing one campaign's maps: it lists the map names found in the campaign's
 * mapindex.txt, previews the selected map's graphic, and lets the user add, rename, remove or swap
 * the graphic of a map. Every edit goes straight to disk through relative
 * "campaigns/<campaign>/..." paths, so it relies on the working directory being the application
 * directory, which the graphic-replacement path restores after its file dialog. The index is read
 * and rewritten line by line as blocks that start at a "mapName=" line and run to the next one,
 * with a "mapFile=" line in the block naming the graphic. Renames and removals also update
 * campaignIndex.txt and the map's own .txt file, and the public current-map fields and flags
 * record what happened to the map the dialog was opened with.
 */
namespace GardeRa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

        public class frmMapManager : Form
        {
        public frmMapManager(string p_currentCampaignName, string p_currentMap, string p_currentMapFile)
        {
            InitializeComponent();

            // The three flags start false and are set only when an action touches the map passed
            // in as p_currentMap, so code holding this form can read them afterwards to learn what
            // changed.
            currentMapRemoved = false;
            currentMapRenamed = false;
            currentMapReplaced = false;
            // Absolute path used only as the file dialog's starting folder; every other file
            // access in this form uses relative paths instead.
            currentDirectory = Directory.GetCurrentDirectory() + "/campaigns/" + p_currentCampaignName + "/maps";
            currentCampaignName = p_currentCampaignName; 
            currentMapName = p_currentMap;
            currentMapFile = p_currentMapFile;

            // An empty map name means the campaign has no current map, so the label shows "(none)"
            // rather than a blank.
            if (currentMapName != "")
            {
                lblCurrentMap.Text = "Current map: " + currentMapName;
            }
            else
            {
                lblCurrentMap.Text = "Current map: (none)";
            }
        }
        
        /// <summary>
        /// Public so code that holds the form can read the possibly updated current-map state once
        /// the user is done.
        /// </summary>
        public string currentCampaignName;
        public string currentMapName;
        public string currentMapFile;
        /// <summary>
        /// Only one of removed, renamed or replaced is meaningful at a time; removing the current
        /// map clears the other two.
        /// </summary>
        public bool currentMapRemoved;
        public bool currentMapRenamed;
        public bool currentMapReplaced;

        private string currentDirectory;
        private ListBox lstMaps;
        private Button btnRemoveMap;
        private Button btnReplaceMap;
        private PictureBox picMap;
        private Button btnNewMap;
        private TextBox txtMapName;
        private Button btnEnterName;
        private Label label1;
        private Label label2;
        private Label lblBlankMap;
        private OpenFileDialog openFileDialog1;
        public Label lblCurrentMap;
        /// <summary>
        /// Stays null here because no component needing disposal is created; Dispose checks for
        /// null before disposing it.
        /// </summary>
        private Container components = null;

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

        private void InitializeComponent()
        {
            lstMaps = new ListBox();
            btnRemoveMap = new Button();
            btnReplaceMap = new Button();
            picMap = new PictureBox();
            btnNewMap = new Button();
            txtMapName = new TextBox();
            btnEnterName = new Button();
            label1 = new Label();
            label2 = new Label();
            lblBlankMap = new Label();
            openFileDialog1 = new OpenFileDialog();
            lblCurrentMap = new Label();
            ((ISupportInitialize)picMap).BeginInit();
            SuspendLayout();
            // 
            // lstMaps
            // 
            lstMaps.FormattingEnabled = true;
            lstMaps.Location = new Point(12, 48);
            lstMaps.Name = "lstMaps";
            lstMaps.Size = new Size(120, 121);
            lstMaps.Sorted = true;
            lstMaps.TabIndex = 0;
            lstMaps.SelectedIndexChanged += new EventHandler(lstMaps_SelectedIndexChanged);
            // 
            // btnRemoveMap
            // 
            btnRemoveMap.Enabled = false;
            btnRemoveMap.Location = new Point(24, 298);
            btnRemoveMap.Name = "btnRemoveMap";
            btnRemoveMap.Size = new Size(99, 29);
            btnRemoveMap.TabIndex = 4;
            btnRemoveMap.Text = "Remove Map";
            btnRemoveMap.UseVisualStyleBackColor = true;
            btnRemoveMap.Click += new EventHandler(btnRemoveMap_Click);
            // 
            // btnReplaceMap
            // 
            btnReplaceMap.Enabled = false;
            btnReplaceMap.Location = new Point(24, 263);
            btnReplaceMap.Name = "btnReplaceMap";
            btnReplaceMap.Size = new Size(99, 29);
            btnReplaceMap.TabIndex = 3;
            btnReplaceMap.Text = "Replace Graphic";
            btnReplaceMap.UseVisualStyleBackColor = true;
            btnReplaceMap.Click += new EventHandler(btnReplaceMap_Click);
            // 
            // picMap
            // 
            picMap.BorderStyle = BorderStyle.Fixed3D;
            picMap.Location = new Point(141, 48);
            picMap.Name = "picMap";
            picMap.Size = new Size(100, 100);
            picMap.SizeMode = PictureBoxSizeMode.Zoom;
            picMap.TabIndex = 3;
            picMap.TabStop = false;
            // 
            // btnNewMap
            // 
            btnNewMap.Location = new Point(24, 180);
            btnNewMap.Name = "btnNewMap";
            btnNewMap.Size = new Size(99, 29);
            btnNewMap.TabIndex = 1;
            btnNewMap.Text = "Add New Map";
            btnNewMap.UseVisualStyleBackColor = true;
            btnNewMap.Click += new EventHandler(btnNewMap_Click);
            // 
            // txtMapName
            // 
            txtMapName.Enabled = false;
            txtMapName.Location = new Point(12, 237);
            txtMapName.MaxLength = 32;
            txtMapName.Name = "txtMapName";
            txtMapName.Size = new Size(120, 20);
            txtMapName.TabIndex = 2;
            txtMapName.Validated += new EventHandler(txtMapName_Validated);
            txtMapName.KeyDown += new KeyEventHandler(txtMapName_KeyDown);
            txtMapName.Validating += new CancelEventHandler(txtMapName_Validating);
            // 
            // btnEnterName
            // 
            btnEnterName.Enabled = false;
            btnEnterName.Location = new Point(138, 237);
            btnEnterName.Name = "btnEnterName";
            btnEnterName.Size = new Size(25, 20);
            btnEnterName.TabIndex = 9;
            btnEnterName.UseVisualStyleBackColor = true;
            btnEnterName.Click += new EventHandler(btnEnterName_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(9, 221);
            label1.Name = "label1";
            label1.Size = new Size(71, 13);
            label1.TabIndex = 5;
            label1.Text = "Rename Map";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(9, 32);
            label2.Name = "label2";
            label2.Size = new Size(72, 13);
            label2.TabIndex = 7;
            label2.Text = "Existing Maps";
            // 
            // lblBlankMap
            // 
            lblBlankMap.AutoSize = true;
            lblBlankMap.Location = new Point(158, 151);
            lblBlankMap.Name = "lblBlankMap";
            lblBlankMap.Size = new Size(64, 13);
            lblBlankMap.TabIndex = 8;
            lblBlankMap.Text = "(Blank Map)";
            lblBlankMap.Visible = false;
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "openFileDialog1";
            // 
            // lblCurrentMap
            // 
            lblCurrentMap.AutoSize = true;
            lblCurrentMap.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblCurrentMap.Location = new Point(9, 10);
            lblCurrentMap.Name = "lblCurrentMap";
            lblCurrentMap.Size = new Size(83, 13);
            lblCurrentMap.TabIndex = 6;
            lblCurrentMap.Text = "Current map: ";
            // 
            // frmMapManager
            // 
            AcceptButton = btnEnterName;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(257, 338);
            Controls.Add(lblCurrentMap);
            Controls.Add(lblBlankMap);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btnEnterName);
            Controls.Add(txtMapName);
            Controls.Add(btnNewMap);
            Controls.Add(picMap);
            Controls.Add(btnReplaceMap);
            Controls.Add(btnRemoveMap);
            Controls.Add(lstMaps);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmMapManager";
            Text = "Map Manager";
            Load += new EventHandler(frmMapManager_Load);
            ((ISupportInitialize)picMap).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Empty handler; the list is not filled here, so it stays empty until PopulateMapList is
        /// called.
        /// </summary>
        private void frmMapManager_Load(object sender, EventArgs e)
        {
        }

        private void btnRemoveMap_Click(object sender, EventArgs e)
        {
            // lstMaps.Text is the selected map's name; this button is enabled only while an item
            // is selected.
            if (MessageBox.Show("This will remove map '" + lstMaps.Text + "' and all of its objects.  This operation cannot be undone!  Proceed?", "Confirm Delete Map", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // remove from mapIndex.txt
                RenameMapInIndex(lstMaps.Text, "");

                // if map removed was current map, remove from campaignIndex.txt
                RenameCurrentMapInCampaignIndex(lstMaps.Text, "");

                // delete map file
                if (File.Exists("campaigns/" + currentCampaignName + "/maps/" + lstMaps.Text + ".txt"))
                {
                    // The map's own .txt file is named after the map, not after its graphic, so
                    // the graphic file is left in the maps folder where other maps may still use
                    // it.
                    File.Delete("campaigns/" + currentCampaignName + "/maps/" + lstMaps.Text + ".txt");
                }

                // if map removed was current map, set MainForm variables
                if (lstMaps.Text == currentMapName)
                {
                    // Removal wins over any earlier rename or replace of the same map in this
                    // session, so those flags are cleared.
                    currentMapRemoved = true;
                    currentMapName = "";
                    currentMapFile = "";
                    currentMapReplaced = false;
                    currentMapRenamed = false;
                    lblCurrentMap.Text = "Current map: (removed)";
                }

                // refresh lstMaps 
                PopulateMapList();
            }
        }

        /// <summary>
        /// Does nothing itself; renaming happens in txtMapName's Validating and Validated events,
        /// which run when focus leaves the text box, for example when this button is clicked with
        /// the mouse.
        /// </summary>
        private void btnEnterName_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// graphicUnchanged is false only when a new graphic was applied to the index. Every
        /// failure path sets it back to true, so only a full success reaches the refresh at the
        /// end.
        /// </summary>
        private void btnReplaceMap_Click(object sender, EventArgs e)
        {
            // OriginalAppDir holds the application's working directory so it can be put back on
            // every path through this method.
            string OriginalAppDir = null;
            bool graphicUnchanged = false;
            string NewMapfileName = "";
            string usedByMap = null;
            DialogResult proceed;
            Image tInImage = null;
            string currentMapImageFileName = null;
            string replacementImageFileName = null;

            // Answering No returns at once, before the working directory is saved or the dialog is
            // shown.
            proceed = MessageBox.Show("Warning: You should replace a map graphic with another of the same size.  Otherwise, you will likely need to reposition your map objects, adjust the grid, and redo sketches and MapBuilder shapes.  Also note that if you replace a map graphic with a file of the same name that is also used by other maps in this campaign, those maps will be affected as well.  Proceed?", "Confirm Replace Map Graphic", MessageBoxButtons.YesNo);
            if (proceed == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            // Get the graphic by browsing
            graphicUnchanged = true;
            // All other file access uses relative "campaigns/..." paths, so the working directory
            // has to be put back after the dialog, which may change it.
            OriginalAppDir = Directory.GetCurrentDirectory();
            openFileDialog1.Multiselect = false;
            openFileDialog1.FileName = "";
            openFileDialog1.InitialDirectory = currentDirectory;
            openFileDialog1.Title = "Select New Map Graphic";
            // Only the four listed extensions are offered; the content is checked separately below
            // by trying to load the file.
            openFileDialog1.Filter = "Graphic files (bmp, jpg, png, gif)|*.bmp;*.jpg;*.png;*.gif";
            graphicUnchanged = true;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                NewMapfileName = "";
                graphicUnchanged = false; //Presume Graphic Loaded OK

                // reset the current directory to the application's directory, in case it is now a different directory due to the OpenFileDialog
                currentDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
                Directory.SetCurrentDirectory(OriginalAppDir);

                // try to open with a temporary image to see if it is valid
                tInImage = Tools.ImageFromFile(openFileDialog1.FileName);

                // Tools.ImageFromFile returning null is treated as an unreadable graphic, and
                // nothing on disk is changed.
                if (tInImage == null)
                {
                    MessageBox.Show("Invalid graphic file!  Check the file and try again.");
                    graphicUnchanged = true;
                }
                else
                {
                    // The probe image is only needed to prove the file loads, so it is disposed at
                    // once.
                    tInImage.Dispose();
                    // get the name of the browsed file
                    NewMapfileName = Path.GetFileName(openFileDialog1.FileName);

                    // find name of the graphic currently used by this map
                    usedByMap = GetMapfileUsedByMap(lstMaps.Text);
                    // An empty result means the selected map's index block has no "mapFile=" line
                    // or the index is missing.
                    if (usedByMap == "")
                    {
                        MessageBox.Show("Problem with map index - unable to retrieve current map used");
                        graphicUnchanged = true;
                    }
                    else
                    {
                        // save files defined for the current map, and the browsed file, as they would appear in campaign maps folder
                        currentMapImageFileName = OriginalAppDir + "/campaigns/" + currentCampaignName + "/maps/" + usedByMap;
                        // Where the chosen file would sit once copied into the campaign's maps
                        // folder, keeping its original file name.
                        replacementImageFileName = OriginalAppDir + "/campaigns/" + currentCampaignName + "/maps/" + NewMapfileName;

                        // if replacing self, abort
                        if (openFileDialog1.FileName.ToUpper() == currentMapImageFileName.ToUpper())
                        {
                            // Picking the map's current graphic file itself would be a no-op, so
                            // it is refused and the index is left as it was.
                            MessageBox.Show("You're replacing a file with itself?  No.");
                            graphicUnchanged = true;
                        }
                        else
                        {
                            // if the selected graphic is not from the campaign maps folder, check if a file of same name already exists there
                            //==> If it does and it is a different graphic (means cannot use that existing file as a replacement),exit
                            //==> Otherwise, (delete it,) and copy the selected file to the campaign map folder
                            if (Path.GetDirectoryName(replacementImageFileName).ToUpper() != Path.GetDirectoryName(openFileDialog1.FileName).ToUpper())
                            {
                                // The chosen file lies outside the maps folder, so it has to be
                                // copied in, and a file of the same name there decides what
                                // happens next.
                                if (File.Exists(replacementImageFileName))
                                {
                                    // Names are compared case-insensitively. Example: the map uses
                                    // castle.png and the user picks D:\art\Castle.png, so the old
                                    // castle.png is deleted and replaced by the copy; picking
                                    // D:\art\forest.png while a different forest.png is already in
                                    // the folder is refused instead.
                                    if (NewMapfileName.ToUpper() != usedByMap.ToUpper())
                                    {
                                        MessageBox.Show("The selected graphic file's name (" + NewMapfileName + ") matches the name of a graphic that is already in the campaign map folder, but is not used by the map you selected.  Select the one in the campaign map folder or rename the file you want to select.");
                                        graphicUnchanged = true;
                                    }
                                    else
                                    {
                                        File.Delete(replacementImageFileName);
                                    }
                                }
                                // Skips the copy when the name clash above was refused, so an
                                // existing graphic is never overwritten by a different name's
                                // file.
                                if (graphicUnchanged == false)
                                {
                                    File.Copy(openFileDialog1.FileName, replacementImageFileName);
                                    SetMapfileUsedByMap(lstMaps.Text, NewMapfileName);
                                }
                            }
                            else
                            {
                                // The chosen file is already in the maps folder, so no copy is
                                // made and the index is simply pointed at it.
                                SetMapfileUsedByMap(lstMaps.Text, NewMapfileName);
                            }
                        }
                    }
                }
            }

            // Runs on every path, including a cancelled dialog, since the file dialog may have
            // changed the working directory.
            Directory.SetCurrentDirectory(OriginalAppDir);

            if (graphicUnchanged == false)
            {
                // The current map's fields change only if it was not removed earlier in this
                // session and is the map being edited.
                if (currentMapRemoved == false && lstMaps.Text == currentMapName)
                {
                    currentMapReplaced = true;
                    currentMapFile = NewMapfileName;
                }

                // PopulateMapList clears the selection, so the name is saved first and set back
                // afterwards; setting Text reselects the item, which raises SelectedIndexChanged
                // and redraws the preview with the new graphic.
                string tSelectedMap = lstMaps.Text;
                PopulateMapList();
                lstMaps.Text = tSelectedMap;
            }
        }

        private void lstMaps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means nothing is selected, such as after PopulateMapList clears the
            // list.
            if (lstMaps.SelectedIndex >= 0)
            {
                // The previous preview is disposed before being replaced so that its image
                // resources are released.
                if (picMap.Image != null)
                {
                    picMap.Image.Dispose();
                }
                picMap.Image = null;
                btnRemoveMap.Enabled = true;
                txtMapName.Enabled = true;
                // Seeds the rename box with the current name so that Validating can tell an
                // unchanged name from a real rename.
                txtMapName.Text = lstMaps.Text;
                btnEnterName.Enabled = true;
                btnReplaceMap.Enabled = true;
                // DisplaySelectedMap may disable the replace button again when the map turns out
                // to have no graphic.
                DisplaySelectedMap(lstMaps.Text);
            }
            else
            {
                btnRemoveMap.Enabled = false;
                txtMapName.Enabled = false;
                txtMapName.Text = "";
                btnEnterName.Enabled = false;
                btnReplaceMap.Enabled = false;
                picMap.Image = null;
            }
        }

        /// <summary>
        /// Rebuilds the list from every "mapName=" line in the index. Because the list box is
        /// sorted, items appear alphabetically rather than in file order; a missing index leaves
        /// the list empty.
        /// </summary>
        public void PopulateMapList()
        {
            string indexLine = null;
            string[] inLine = null;
            // Selection is reset before clearing so that the selection handler disables the
            // editing controls.
            lstMaps.SelectedIndex = -1;
            lstMaps.Items.Clear();
            string targetStart = null;

            if (File.Exists("campaigns/" + currentCampaignName + "/mapindex.txt"))
            {
                inLine = File.ReadAllLines("campaigns/" + currentCampaignName + "/mapindex.txt");

                targetStart = "mapName=";
                foreach (string i in inLine)
                {
                    indexLine = i;
                    if (indexLine.StartsWith(targetStart))
                    {
                        lstMaps.Items.Add(indexLine.Substring(targetStart.Length));
                    }
                }
            }
        }

        /// <summary>
        /// Finds the block for p_mapName and shows its graphic. Example: for lines "mapName=Cave",
        /// "mapFile=cave.png", "mapName=Town", asking for Cave loads maps/cave.png, while asking
        /// for Town reaches the end of the file with no "mapFile=" line and shows "(Blank Map)".
        /// </summary>
        private void DisplaySelectedMap(string p_mapName)
        {
            string indexLine = null;
            string[] inLine = null;
            bool inTargetMap = false;
            string targetStart = null;
            string mapFile = null;

            if (File.Exists("campaigns/" + currentCampaignName + "/mapindex.txt"))
            {
                inLine = File.ReadAllLines("campaigns/" + currentCampaignName + "/mapindex.txt");
                inTargetMap = false;

                for (int m = 0; m <= inLine.Length - 1; m++)
                {
                    indexLine = inLine[m];
                    targetStart = "mapName=";
                    if (indexLine.StartsWith(targetStart) && (indexLine.Substring(targetStart.Length) == p_mapName))
                    {
                        inTargetMap = true;
                        // Blanking the matched line stops the "mapName=" check lower down in this
                        // same pass from treating the target's own header as the start of the next
                        // map.
                        indexLine = "";
                    }
                    if (inTargetMap)
                    {
                        targetStart = "mapFile=";
                        if (indexLine.StartsWith(targetStart))
                        {
                            lblBlankMap.Visible = false;
                            mapFile = indexLine.Substring(targetStart.Length);
                            if (File.Exists("campaigns/" + currentCampaignName + "/maps/" + mapFile))
                            {
                                picMap.Image = Tools.ImageFromFile("campaigns/" + currentCampaignName + "/maps/" + mapFile);
                            }
                            else
                            {
                                MessageBox.Show("Map graphic not found for '" + p_mapName + "'!");
                            }

                            // Returns once the first "mapFile=" line in the target block is
                            // handled, whether or not the graphic was found on disk.
                            return;
                        }
                        targetStart = "mapName=";
                        // Reaching the next map's header before any "mapFile=" line means the
                        // target map has no graphic, so replacing one is disabled.
                        if (indexLine.StartsWith(targetStart))
                        {
                            lblBlankMap.Visible = true;
                            btnReplaceMap.Enabled = false;
                            return;
                        }
                    }
                }
                {
                    // Reached when the loop runs out of lines, either with the target not found or
                    // with its block ending the file without a "mapFile=" line.
                    lblBlankMap.Visible = true;
                    btnReplaceMap.Enabled = false;
                }
            }
        }
        private void txtMapName_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape throws away the typed name by restoring the list's name; suppressing the key
            // press keeps it from reaching the text box.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                txtMapName.Text = lstMaps.Text;
            }
        }

        private void btnNewMap_Click(object sender, EventArgs e)
        {
            // The new-map dialog is given the campaign and the working directory, and the list is
            // rebuilt after it closes to pick up any new map.
            frmNewMap newMapFrm = new frmNewMap();
            newMapFrm.currentCampaignName = currentCampaignName;
            newMapFrm.appDirectory = Directory.GetCurrentDirectory();
            newMapFrm.ShowDialog();
            newMapFrm.Dispose();
            PopulateMapList();
        }
        /// <summary>
        /// Rewrites the whole index: a non-empty p_newMapName renames the matching header, and an
        /// empty one drops that header along with every line up to the next "mapName=" line.
        /// </summary>
        private void RenameMapInIndex(string p_oldMapName, string p_newMapName)
        {
            string[] mapIndex = null;
            StreamWriter writer = null;
            string targetStart = null;
            bool keepLine = true;


            if (File.Exists("campaigns/" + currentCampaignName + "/mapindex.txt"))
            {
                mapIndex = File.ReadAllLines("campaigns/" + currentCampaignName + "/mapindex.txt");
                // The index is fully read into memory before CreateText truncates the file, so
                // rewriting it in place does not lose the old lines.
                writer = File.CreateText("campaigns/" + currentCampaignName + "/mapindex.txt");

                targetStart = "mapName=";
                for (int m = 0; m <= mapIndex.Length - 1; m++)
                {
                    if (mapIndex[m].StartsWith(targetStart))
                    {
                        if (mapIndex[m].Substring(targetStart.Length) == p_oldMapName)
                        {
                            if (p_newMapName != "")
                            {
                                writer.WriteLine(targetStart + p_newMapName);
                            }
                            else
                            {
                                // keepLine stays false until the next map header, so the removed
                                // map's "mapFile=" and other lines are skipped too.
                                keepLine = false;
                            }
                        }
                        else
                        {
                            // this is a new map, keep this line and following lines
                            keepLine = true;
                            writer.WriteLine(mapIndex[m]);
                        }
                    }
                    else
                    {
                        if (keepLine)
                        {
                            writer.WriteLine(mapIndex[m]);
                        }
                    }
                }
                writer.Close();
            }
        }
        /// <summary>
        /// Only the first "currentMap=" line is looked at, and the file is rewritten only if it
        /// names p_oldMapName. An empty new name leaves "currentMap=" with no value.
        /// </summary>
        private void RenameCurrentMapInCampaignIndex(string p_oldMapName, string p_newMapName)
        {
            string[] inLines = null;
            string targetStart = null;

            if (File.Exists("campaigns/" + currentCampaignName + "/campaignIndex.txt"))
            {
                inLines = File.ReadAllLines("campaigns/" + currentCampaignName + "/campaignIndex.txt");

                targetStart = "currentMap=";
                for (int m = 0; m <= inLines.Length - 1; m++)
                {
                    if (inLines[m].StartsWith(targetStart))
                    {
                        if (inLines[m].Substring(targetStart.Length) == p_oldMapName)
                        {
                            inLines[m] = targetStart + p_newMapName;
                            File.WriteAllLines("campaigns/" + currentCampaignName + "/campaignIndex.txt", inLines);
                        }
                        // Stops after the first "currentMap=" line whether or not it matched, so
                        // later lines of that kind are never checked.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the file name from the first "mapFile=" line after the matching "mapName="
        /// header, or "" when the index or that line is missing; callers treat "" as failure.
        /// </summary>
        private string GetMapfileUsedByMap(string p_mapName)
        {
            string indexLine = null;
            string[] inLine = null;
            bool inTargetMap = false;
            string targetStart = "";
            string returnString = null;

            if (File.Exists("campaigns/" + currentCampaignName + "/mapindex.txt"))
            {
                inLine = File.ReadAllLines("campaigns/" + currentCampaignName + "/mapindex.txt");
                inTargetMap = false;

                foreach (string i in inLine)
                {
                    indexLine = i;
                    targetStart = "mapName=";
                    // Later headers do not reset inTargetMap; the search simply continues until
                    // some "mapFile=" line is found.
                    if (indexLine.StartsWith(targetStart))
                    {
                        if (indexLine.Substring(targetStart.Length) == p_mapName)
                        {
                            inTargetMap = true;
                        }
                    }
                    else if (inTargetMap)
                    {
                        targetStart = "mapFile=";
                        if (indexLine.StartsWith(targetStart))
                        {
                            returnString = indexLine.Substring(targetStart.Length);
                            return returnString;
                        }
                    }
                }

                returnString = "";
            }
            else
            {
                returnString = "";
            }

            return returnString;
        }
        /// <summary>
        /// Changes only the first "mapFile=" line after the matching header, writing the whole
        /// index back; if no such line exists the file is left untouched.
        /// </summary>
        private void SetMapfileUsedByMap(string p_mapName, string p_mapFile)
        {
            string[] inLine = null;
            bool inTargetMap = false;
            string targetStart = "";

            if (File.Exists("campaigns/" + currentCampaignName + "/mapindex.txt"))
            {
                inLine = File.ReadAllLines("campaigns/" + currentCampaignName + "/mapindex.txt");
                inTargetMap = false;

                for (int m = 0; m <= inLine.Length - 1; m++)
                {
                    if (inTargetMap == false)
                    {
                        targetStart = "mapName=";
                        if (inLine[m].StartsWith(targetStart) && (inLine[m].Substring(targetStart.Length) == p_mapName))
                        {
                            inTargetMap = true;
                        }
                    }
                    else if (inTargetMap == true)
                    {
                        targetStart = "mapFile=";
                        if (inLine[m].StartsWith(targetStart))
                        {
                            inLine[m] = targetStart + p_mapFile;
                            File.WriteAllLines("campaigns/" + currentCampaignName + "/mapindex.txt", inLine);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Accepts the typed name only if it is a valid new name; setting e.Cancel keeps focus in
        /// the text box so that Validated, which does the actual rename, does not run.
        /// </summary>
        private void txtMapName_Validating(object sender, CancelEventArgs e)
        {
            char[] illegalCharacters = null;
            string newName = null;

            newName = txtMapName.Text.Trim();
            // The trimmed name is written back so that Validated compares and stores the trimmed
            // form.
            txtMapName.Text = newName;

            // An unchanged name passes without any checks, and Validated then returns early on the
            // same comparison.
            if (newName == lstMaps.Text)
            {
                return;
            }
            else if (newName == "")
            {
                // A blank name is not allowed, so the old name is restored and focus stays put.
                txtMapName.Text = lstMaps.Text;
                e.Cancel = true;
            }
            else
            {
                // These are characters that cannot appear in a Windows file name, and the map name
                // becomes part of the map's .txt file name.
                illegalCharacters = new char[9];
                illegalCharacters[0] = '\\';
                illegalCharacters[1] = '/';
                illegalCharacters[2] = ':';
                illegalCharacters[3] = '*';
                illegalCharacters[4] = '?';
                illegalCharacters[5] = '<';
                illegalCharacters[6] = '>';
                illegalCharacters[7] = '|';
                illegalCharacters[8] = '"';
                if (newName.IndexOfAny(illegalCharacters) >= 0)
                {
                    MessageBox.Show("Map name cannot have illegal file characters (\\,/,:,*,?,<,>,|,\")");
                    e.Cancel = true;
                }
                else
                {
                    StreamReader reader = null;
                    reader = File.OpenText("campaigns/" + currentCampaignName + "/mapindex.txt");
                    if (reader != null)
                    {
                        string inLine = null;
                        while (reader.Peek() >= 0)
                        {
                            inLine = reader.ReadLine();
                            const string mapTag = "mapName=";
                            // The duplicate check ignores case, but the last condition lets the
                            // user change only the case of the current name, for example Cave to
                            // CAVE.
                            if (inLine.StartsWith(mapTag) && (inLine.Substring(mapTag.Length).ToUpper() == newName.ToUpper()) && (lstMaps.Text.ToUpper() != newName.ToUpper()))
                            {
                                reader.Close();
                                MessageBox.Show("That map name already exists!  Try another.");
                                e.Cancel = true;
                                break;
                            }
                        }
                        reader.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Runs only after Validating accepted the name, so newName here is trimmed, legal and not
        /// already used by another map.
        /// </summary>
        private void txtMapName_Validated(object sender, EventArgs e)
        {
            string newName = null;

            // lstMaps.Text still holds the old name here, so equality means nothing was renamed.
            if (txtMapName.Text == lstMaps.Text)
            {
                return;
            }

            newName = txtMapName.Text;

            // update index
            RenameMapInIndex(lstMaps.Text, newName);

            // update campaign index if needed
            RenameCurrentMapInCampaignIndex(lstMaps.Text, newName);

            // rename map file
            if (File.Exists("campaigns/" + currentCampaignName + "/maps/" + lstMaps.Text + ".txt"))
            {
                File.Move("campaigns/" + currentCampaignName + "/maps/" + lstMaps.Text + ".txt", "campaigns/" + currentCampaignName + "/maps/" + newName + ".txt");
            }

            // if map renamed was current map, rename MainForm variables
            if (currentMapRemoved == false && lstMaps.Text == currentMapName)
            {
                currentMapRenamed = true;
                currentMapName = newName;
                lblCurrentMap.Text = "Current map: " + newName;
            }

            // refresh lstMaps 
            PopulateMapList();
            // Reselects the renamed map by its new name, which raises SelectedIndexChanged and
            // refreshes the preview and rename box.
            lstMaps.Text = newName;
        }
    }
}
