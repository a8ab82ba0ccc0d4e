using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Asks a new campaign's name and creates its folders; the settings go back to their
		/// defaults and the sound list is emptied.
		/// </summary>
		private unsafe void mnuNewCampaign_Click(object sender, System.EventArgs e)
		{
			bool cancelled;
			string name = InputBox.GetInput("Name of the new campaign:", "New Campaign", "", 32, &cancelled).Trim();

			if (cancelled)
			{
				return;
			}
			if (name == "" || name.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '<', '>', '|' }) >= 0)
			{
				MessageBox.Show("Campaign name cannot be empty or have illegal file characters (\\,/,:,*,?,<,>,|)");
				return;
			}
			if (Directory.Exists("campaigns/" + name))
			{
				MessageBox.Show("Campaign '" + name + "' already exists!");
				return;
			}
			// The maps folder is where frmNewMap puts the graphics.
			Directory.CreateDirectory("campaigns/" + name + "/maps");
			OpenCampaign(name);
			settingsDlg.RestoreDefaultValues();
			soundDlg.ClearSoundList();
		}

		/// <summary>
		/// Asks which campaign of campaigns/ to load (the last one by default) and loads it.
		/// </summary>
		private unsafe void mnuLoadCampaign_Click(object sender, System.EventArgs e)
		{
			bool cancelled;
			string names = "";

			if (Directory.Exists("campaigns"))
			{
				foreach (string folder in Directory.GetDirectories("campaigns"))
				{
					names += (names == "" ? "" : ", ") + Path.GetFileName(folder);
				}
			}
			string name = InputBox.GetInput("Campaign to load (" + names + "):", "Load Campaign", lastCampaignName, 32, &cancelled).Trim();
			if (cancelled)
			{
				return;
			}
			if (name == "" || !Directory.Exists("campaigns/" + name))
			{
				MessageBox.Show("Campaign '" + name + "' not found!");
				return;
			}
			LoadCampaign(name);
		}

		/// <summary>
		/// Reads campaigns/&lt;name&gt;/campaignIndex.txt: its current map, the next icon id, the
		/// settings and the sounds, then the file archive, and loads the current map.
		/// </summary>
		public void LoadCampaign(string p_name)
		{
			string line;
			string mapName = "";

			OpenCampaign(p_name);
			settingsDlg.RestoreDefaultValues();
			soundDlg.ClearSoundList();
			if (File.Exists("campaigns/" + p_name + "/campaignIndex.txt"))
			{
				StreamReader reader = new StreamReader("campaigns/" + p_name + "/campaignIndex.txt");
				while ((line = reader.ReadLine()) != null)
				{
					if (line.StartsWith("currentMap=") && mapName == "")
					{
						mapName = line.Substring("currentMap=".Length);
					}
					else if (line.StartsWith("nextIconID="))
					{
						// Icon ids are the campaign's: a PC is matched by its id on every map.
						currentCampaign.nextIconID = Convert.ToInt32(line.Substring("nextIconID=".Length));
					}
					else if (line.StartsWith("settings="))
					{
						settingsDlg.ReadSettings(Convert.ToInt32(line.Substring("settings=".Length)), reader);
						// ReadSettings sets the 4e rule only on its checkbox.
						CMapLight.lighting4e = settingsDlg.chkLighting4e.Checked;
					}
					else if (line.StartsWith("sounds="))
					{
						soundDlg.LoadSounds(reader, Convert.ToInt32(line.Substring("sounds=".Length)));
					}
				}
				reader.Close();
			}
			fileRegistry.LoadItemsFromIndex(p_name, chatFlash, richChatOut);
			if (mapName != "" && ReadMapFile(mapName) != null)
			{
				LoadMap(mapName);
			}
		}

		/// <summary>
		/// Makes p_name the current campaign, with no map loaded and no visual aids.
		/// </summary>
		private void OpenCampaign(string p_name)
		{
			UnloadMap();
			currentCampaign = new CCampaign();
			currentCampaign.name = p_name;
			currentCampaign.currentMap = "";
			currentCampaign.currentMapFile = "";
			lastCampaignName = p_name;
			soundDlg.campaignName = p_name;
			Text = "GardeRa - " + p_name;
			EnableCampaignMenus(true);
			visualAidFormMgr.visualAidsRef = currentCampaign.visualAids;
		}

		/// <summary>
		/// The items and the Visual Aids panel that need a campaign, with no visual aids shown.
		/// </summary>
		private void EnableCampaignMenus(bool p_open)
		{
			mnuSaveCampaign.Enabled = p_open;
			mnuExportCampaign.Enabled = p_open;
			mnuCloseCampaign.Enabled = p_open;
			mnuNewMap.Enabled = p_open;
			mnuNewMonster.Enabled = p_open;
			mnuSound.Enabled = p_open;
			mapToolStripMenuItem.Enabled = p_open;
			pnlVisualAids.Visible = p_open;
			visualAidFormMgr.ClearAll();
			treeVisualAids.Nodes.Clear();
		}

		/// <summary>
		/// Unloads the map and closes the campaign: the window is as at the start, the settings at
		/// their defaults and the sound list empty.
		/// </summary>
		private void mnuCloseCampaign_Click(object sender, System.EventArgs e)
		{
			UnloadMap();
			currentCampaign = null;
			soundDlg.campaignName = "";
			Text = "GardeRa";
			EnableCampaignMenus(false);
			settingsDlg.RestoreDefaultValues();
			soundDlg.ClearSoundList();
		}

		/// <summary>
		/// Copies the campaign's folder into &lt;folder&gt;/&lt;campaign&gt; in the folder chosen.
		/// </summary>
		private void mnuExportCampaign_Click(object sender, System.EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = "Folder to export campaign '" + currentCampaign.name + "' into:";
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					string folder = dialog.SelectedPath + "/" + currentCampaign.name;
					Directory.CreateDirectory(folder);
					Tools.CopyDirectory("campaigns/" + currentCampaign.name, folder);
					AddToMainChat("* [b]Campaign '" + currentCampaign.name + "' exported to " + folder);
				}
			}
		}

		/// <summary>
		/// Writes campaignIndex.txt: the current map first (frmMapManager renames that line), the
		/// next icon id, then the settings and the sounds, in the order LoadCampaign reads them; and the loaded map's
		/// contents.
		/// </summary>
		private void mnuSaveCampaign_Click(object sender, System.EventArgs e)
		{
			SaveMap();
			StreamWriter writer = new StreamWriter("campaigns/" + currentCampaign.name + "/campaignIndex.txt", false);
			writer.WriteLine("currentMap=" + currentCampaign.currentMap);
			writer.WriteLine("nextIconID=" + currentCampaign.nextIconID);
			settingsDlg.WriteSettings(writer);
			soundDlg.SaveSounds(writer);
			writer.Close();
			AddToMainChat("* [b]Campaign '" + currentCampaign.name + "' saved");
		}

		/// <summary>
		/// Returns the graphic named for the map in mapindex.txt, "" for a blank map, or null
		/// when the index has no such map.
		/// </summary>
		private string ReadMapFile(string p_mapName)
		{
			string mapFile = null;

			if (!File.Exists("campaigns/" + currentCampaign.name + "/mapindex.txt"))
			{
				return null;
			}
			foreach (string line in File.ReadAllLines("campaigns/" + currentCampaign.name + "/mapindex.txt"))
			{
				if (line.StartsWith("mapName="))
				{
					if (mapFile != null)
					{
						break;
					}
					if (line.Substring("mapName=".Length) == p_mapName)
					{
						mapFile = "";
					}
				}
				else if (line.StartsWith("mapFile=") && mapFile == "")
				{
					mapFile = line.Substring("mapFile=".Length);
				}
			}
			return mapFile;
		}

		/// <summary>
		/// Writes the loaded map's contents to maps/&lt;map&gt;.txt, where LoadMap finds them.
		/// </summary>
		private void SaveMap()
		{
			if (mapInfo == null)
			{
				return;
			}
			StreamWriter writer = new StreamWriter(MapContentsFile(currentCampaign.currentMap), false);
			mapInfo.Write(writer, gridSettings);
			writer.Close();
		}

		private string MapContentsFile(string p_mapName)
		{
			return "campaigns/" + currentCampaign.name + "/maps/" + p_mapName + ".txt";
		}

		/// <summary>
		/// The map takes its graphic's size and file, registered and archived, for players to ask
		/// for and shapes to be filled from.
		/// </summary>
		private void TakeMapGraphic(string p_mapFile)
		{
			string path = "campaigns/" + currentCampaign.name + "/maps/" + p_mapFile;

			mapInfo.mapWidth = mapInfo.mapImage.Width;
			mapInfo.mapHeight = mapInfo.mapImage.Height;
			mapInfo.fileName = p_mapFile;
			mapInfo.fileSize = (int)new FileInfo(path).Length;
			mapInfo.fileDate = Convert.ToString(File.GetLastWriteTime(path));
			mapInfo.fileItemRef = fileRegistry.InsertFileItem(p_mapFile, mapInfo.fileSize, mapInfo.fileDate, defFileType.Image, currentCampaign.name);
			if (mapInfo.fileItemRef.archiveIndex < 0)
			{
				mapInfo.fileItemRef.WriteToArchive(currentCampaign.name, path);
			}
		}

		/// <summary>
		/// Loads the map into a new mapInfo: its graphic from the campaign's maps folder, or a plain
		/// page for a blank map, with a default square grid; then what maps/&lt;map&gt;.txt holds,
		/// if there is one, and the party's PCs (hidden at 0,0 where the map has none). The map
		/// loaded before is saved first.
		/// </summary>
		public unsafe void LoadMap(string p_mapName)
		{
			string mapFile = ReadMapFile(p_mapName);
			string path = "campaigns/" + currentCampaign.name + "/maps/" + mapFile;

			SaveMap();
			UnloadMap();
			mapInfo = new CMapInfo();
			if (mapFile != "")
			{
				mapInfo.mapImage = Tools.ImageFromFile(path);
				if (mapInfo.mapImage == null)
				{
					mapInfo = null;
					MessageBox.Show("Map graphic not found for '" + p_mapName + "'!");
					return;
				}
				TakeMapGraphic(mapFile);
			}
			else
			{
				mapInfo.mapWidth = 2000;
				mapInfo.mapHeight = 1500;
				mapInfo.fileName = "";
			}
			mapInfo.campaignNotes = "";
			// About 40 squares across, within the 2 to 100 that frmAdjustGrid allows.
			mapInfo.mapSize10f = Math.Max(2, Math.Min(100, mapInfo.mapWidth / 20));
			mapInfo.mapGridX10 = 0;
			mapInfo.mapGridY10 = 0;
			mapInfo.gridType = defGridType.Square;
			mapInfo.ambientLightType = defAmbientLightType.eNone;
			if (File.Exists(MapContentsFile(p_mapName)))
			{
				StreamReader reader = new StreamReader(MapContentsFile(p_mapName));
				mapInfo.Read(reader, gridSettings, currentCampaign, fileRegistry);
				reader.Close();
				// A PC the campaign doesn't track yet (after a restart) is tracked, so that
				// PlacePCIcons keeps it one.
				foreach (CMapIcon icon in mapInfo.icons)
				{
					bool tracked = false;
					foreach (CMapIcon pcIcon in currentCampaign.PCIcons)
					{
						tracked = tracked || pcIcon.id == icon.id;
					}
					if (icon.pc && !tracked)
					{
						currentCampaign.PCIcons.Add(icon);
					}
				}
				RecalculateAllLights();
			}
			currentCampaign.PlacePCIcons(mapInfo.icons);
			FillInfoBoxWindow();
			currentMapID = CMapInfo.nextMapID++;
			currentCampaign.currentMap = p_mapName;
			currentCampaign.currentMapFile = mapFile;
			mnuGridTypeSquare.Checked = mapInfo.gridType == defGridType.Square;
			mnuGridTypeHexHoriz.Checked = mapInfo.gridType == defGridType.HexHoriz;
			mnuGridTypeHexVert.Checked = mapInfo.gridType == defGridType.HexVert;
			picGridSettings.BackColor = gridSettings.color;
			trkZoom.Value = 10;
			mapZoom = 1.0f;
			SetScrollBars();
			hScrollPicture.Value = 0;
			vScrollPicture.Value = 0;
			EnableMapMenus();
			ShowMapCombat();
			SendMap(null, true);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// The Map menu's items act on the loaded map, but for those that choose or make one.
		/// </summary>
		private void EnableMapMenus()
		{
			chkLighting.Checked = false;
			chkLighting.Enabled = mapInfo != null;
			foreach (ToolStripItem item in mapToolStripMenuItem.DropDownItems)
			{
				if (item != mnuMapManager && item != mnuLoadMap && item != mnuNewMap2)
				{
					item.Enabled = mapInfo != null;
				}
			}
		}

		/// <summary>
		/// Drops the loaded map, if any, and leaves the map's own modes and its combat.
		/// </summary>
		private void UnloadMap()
		{
			mapInfo = null;
			currentMapID = -1;
			mapMode = defMapMode.Idle;
			picMap.Cursor = Cursors.Arrow;
			btnCombat.Text = "Start Combat";
			StartCombatTimer(false);
			if (currentCampaign != null)
			{
				currentCampaign.currentMap = "";
				currentCampaign.currentMapFile = "";
			}
			EnableMapMenus();
			TriggerMapRedraw(true);
		}

		private void mnuLoadMap_Click(object sender, System.EventArgs e)
		{
			AskMapToLoad(currentCampaign.currentMap);
		}

		/// <summary>
		/// Asks which map of the campaign's mapindex.txt to load, offering p_default.
		/// </summary>
		private unsafe void AskMapToLoad(string p_default)
		{
			bool cancelled;
			string names = "";

			if (File.Exists("campaigns/" + currentCampaign.name + "/mapindex.txt"))
			{
				foreach (string line in File.ReadAllLines("campaigns/" + currentCampaign.name + "/mapindex.txt"))
				{
					if (line.StartsWith("mapName="))
					{
						names += (names == "" ? "" : ", ") + line.Substring("mapName=".Length);
					}
				}
			}
			string name = InputBox.GetInput("Map to load (" + names + "):", "Load Map", p_default, 32, &cancelled).Trim();
			if (cancelled)
			{
				return;
			}
			if (ReadMapFile(name) == null)
			{
				MessageBox.Show("Map '" + name + "' not found!");
				return;
			}
			LoadMap(name);
		}

		/// <summary>
		/// Adds a map to the campaign with frmNewMap, then offers to load it.
		/// </summary>
		private void mnuNewMap_Click(object sender, System.EventArgs e)
		{
			frmNewMap newMapFrm = new frmNewMap();
			newMapFrm.currentCampaignName = currentCampaign.name;
			newMapFrm.appDirectory = Directory.GetCurrentDirectory();
			if (newMapFrm.ShowDialog() == DialogResult.OK)
			{
				AskMapToLoad(newMapFrm.Controls["txtName"].Text);
			}
			newMapFrm.Dispose();
		}

		private void mnuNewMap2_Click(object sender, System.EventArgs e)
		{
			mnuNewMap_Click(sender, e);
		}

		/// <summary>
		/// Opens the map manager and follows what it did to the current map.
		/// </summary>
		private unsafe void mnuMapManager_Click(object sender, System.EventArgs e)
		{
			frmMapManager manager = new frmMapManager(currentCampaign.name, currentCampaign.currentMap, currentCampaign.currentMapFile);
			manager.PopulateMapList();
			manager.ShowDialog();
			if (manager.currentMapRenamed)
			{
				currentCampaign.currentMap = manager.currentMapName;
			}
			if (manager.currentMapRemoved)
			{
				UnloadMap();
			}
			else if (manager.currentMapReplaced)
			{
				currentCampaign.currentMapFile = manager.currentMapFile;
				mapInfo.mapImage = Tools.ImageFromFile("campaigns/" + currentCampaign.name + "/maps/" + manager.currentMapFile);
				TakeMapGraphic(manager.currentMapFile);
				SetScrollBars();
				SendMap(null, true);
				TriggerMapRedraw(true);
			}
			manager.Dispose();
		}
	}
}
