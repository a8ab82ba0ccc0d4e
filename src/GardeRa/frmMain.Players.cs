using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		// Visual aids that came before their picture; each opens when its picture arrives.
		public readonly ArrayList pendingVisualAids = new ArrayList();

		/// <summary>
		/// A program joined to a host is a player's.
		/// </summary>
		private bool IsPlayer
		{
			get { return !Hosting && userID > 1; }
		}

		#region The game master's side
		/// <summary>
		/// Sends the map's page, grid and ambient light (to one player, or to all when p_client is
		/// null), and with p_objects everything on it that players see.
		/// </summary>
		private unsafe void SendMap(CClientInfo* p_client, bool p_objects)
		{
			Structs.strMsgMap packet = new Structs.strMsgMap();
			packet.length = sizeof(Structs.strMsgMap);
			packet.msgType = defMsgActions.eMap;
			packet.mapWidth = mapInfo.mapWidth;
			packet.mapHeight = mapInfo.mapHeight;
			packet.mapSize10f = mapInfo.mapSize10f;
			packet.mapGridX10 = mapInfo.mapGridX10;
			packet.mapGridY10 = mapInfo.mapGridY10;
			packet.gridType = mapInfo.gridType;
			packet.ambientLightType = mapInfo.ambientLightType;
			Tools.CopyStringToCharArray(packet.mapName, currentCampaign.currentMap);
			if (mapInfo.fileItemRef != null)
			{
				Tools.CopyStringToCharArray(packet.fileName, mapInfo.fileItemRef.filename);
				Tools.CopyStringToCharArray(packet.fileDate, mapInfo.fileItemRef.date);
				packet.fileSize = mapInfo.fileItemRef.size;
			}
			Module1.Send(p_client, &packet, packet.length);
			if (!p_objects)
			{
				return;
			}
			foreach (CMapWall wall in mapInfo.walls)
			{
				wall.Send(p_client, true);
			}
			foreach (CMapLight light in mapInfo.lights)
			{
				light.Send(p_client, true);
			}
			foreach (CMapShape shape in mapInfo.shapes)
			{
				shape.Send(p_client, true, true);
			}
			foreach (CMapIcon icon in mapInfo.icons)
			{
				if (icon.visible)
				{
					icon.Send(p_client);
				}
			}
			foreach (CMapInfoBox infoBox in mapInfo.infoboxes)
			{
				SendInfoBox(p_client, infoBox);
			}
			foreach (CMapEffect effect in mapInfo.effects)
			{
				SendEffect(p_client, effect);
			}
			mapInfo.combat.SendCombatantList(p_client);
		}

		private unsafe void SendInfoBox(CClientInfo* p_client, CMapInfoBox p_infoBox)
		{
			Structs.strMsgInfoBox packet = new Structs.strMsgInfoBox();
			packet.length = sizeof(Structs.strMsgInfoBox);
			packet.msgType = defMsgActions.eInfoBox;
			packet.id = p_infoBox.id;
			packet.x = p_infoBox.x;
			packet.y = p_infoBox.y;
			Tools.CopyStringToCharArray(packet.name, p_infoBox.name);
			Module1.Send(p_client, &packet, packet.length);
		}

		/// <summary>
		/// Players see the visible effects; a hidden one is sent as gone.
		/// </summary>
		private unsafe void SendEffect(CClientInfo* p_client, CMapEffect p_effect)
		{
			Structs.strMsgEffect packet = new Structs.strMsgEffect();
			if (!p_effect.visible)
			{
				SendRemove(defMsgActions.eEffect, p_effect.id);
				return;
			}
			packet.length = sizeof(Structs.strMsgEffect);
			packet.msgType = defMsgActions.eEffect;
			packet.id = p_effect.id;
			packet.x = p_effect.x;
			packet.y = p_effect.y;
			packet.angle = p_effect.angle;
			packet.color = p_effect.color.ToArgb();
			packet.size = p_effect.size;
			packet.style = p_effect.style;
			packet.transparency = p_effect.transparency;
			packet.innerRadius = p_effect.innerRadius;
			Module1.Send(p_client, &packet, packet.length);
		}

		/// <summary>
		/// Tells the players that the object of the message type is gone.
		/// </summary>
		private unsafe void SendRemove(defMsgActions p_objectType, int p_id)
		{
			Structs.strMsgRemove packet = new Structs.strMsgRemove();
			packet.length = sizeof(Structs.strMsgRemove);
			packet.msgType = defMsgActions.eRemove;
			packet.objectType = p_objectType;
			packet.id = p_id;
			Module1.Send(null, &packet, packet.length);
		}

		/// <summary>
		/// Sends a player the file it asks for: from the archive, or the map's graphic.
		/// </summary>
		private unsafe void SendRequestedFile(CClientInfo* p_from, Structs.strMsgSound* p_request)
		{
			CFileItem item = fileRegistry.FindFileItem(new string(p_request->fileName), p_request->fileSize, new string(p_request->fileDate));
			MemoryStream bytes = new MemoryStream();

			if (item != null && item.archiveIndex >= 0)
			{
				item.LoadItemMemoryStream(bytes);
			}
			else if (item != null && mapInfo != null && item == mapInfo.fileItemRef)
			{
				bytes.Write(File.ReadAllBytes("campaigns/" + currentCampaign.name + "/maps/" + item.filename), 0, item.size);
			}
			else
			{
				return;
			}
			QueueFile(p_from->userID, item.filename, item.date, (int)item.fileType, bytes.ToArray());
		}

		/// <summary>
		/// A player moved its icon: applied when the icon is its own and PC icons aren't locked,
		/// with its damage when players may damage and heal PC icons, snapped to the grid when
		/// icons snap, and passed on to every program.
		/// </summary>
		private unsafe void PlayerMovedIcon(CClientInfo* p_from, Structs.strMsgIconInfo* p_info)
		{
			CMapIcon icon = mapInfo.FindIcon(p_info->id);
			if (icon == null || icon.userID != p_from->userID || settingsDlg.chkLockPCIcons.Checked)
			{
				return;
			}
			icon.x = p_info->x;
			icon.y = p_info->y;
			if (icon.pc && settingsDlg.chkAllowPlayersDamageHealIcons.Checked)
			{
				icon.damage = (uint)p_info->damage;
			}
			IconDropped(icon);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// An icon put down: on its grid cell when icons snap, with its lights, and sent.
		/// </summary>
		private unsafe void IconDropped(CMapIcon p_icon)
		{
			if (settingsDlg.chkSnapIcons.Checked)
			{
				// A square is 5 feet, mapSize10f * 5 map units, from the grid's offset.
				int cell = (int)(mapInfo.mapSize10f * 5);
				p_icon.x = mapInfo.mapGridX10 + (int)Math.Round((double)(p_icon.x - mapInfo.mapGridX10) / cell) * cell;
				p_icon.y = mapInfo.mapGridY10 + (int)Math.Round((double)(p_icon.y - mapInfo.mapGridY10) / cell) * cell;
			}
			MoveAttachedLights(p_icon);
			p_icon.Send(null);
		}

		/// <summary>
		/// Gives the clicked icon to the player chosen in the tree: that player may move it.
		/// </summary>
		private unsafe void mnuGiveCharacter_Click(object sender, System.EventArgs e)
		{
			CMapIcon icon = mapInfo.FindIcon(contextIconID);
			icon.userID = treePlayers.SelectedNode == null ? 0 : Convert.ToInt32(treePlayers.SelectedNode.Tag);
			icon.Send(null);
			mnuCharacterBelongsTo_Click(sender, e);
		}

		private void mnuCharacterBelongsTo_Click(object sender, System.EventArgs e)
		{
			CMapIcon icon = mapInfo.FindIcon(contextIconID);
			CPlayer player = playerList.FindPlayer(icon.userID);
			AddToMainChat("* [b]" + icon.name + " belongs to " + (player != null && icon.userID != 0 ? player.name : "nobody"));
		}

		/// <summary>
		/// The player chosen in the tree gains or loses the co-GM mark.
		/// </summary>
		private void mnuGrantCoGM_Click(object sender, System.EventArgs e)
		{
			CPlayer player = treePlayers.SelectedNode == null ? null : playerList.FindPlayer(Convert.ToInt32(treePlayers.SelectedNode.Tag));

			if (player != null && !player.gm)
			{
				playerList.SetPlayerCoGM(player.userID, !player.coGM);
			}
		}

		/// <summary>
		/// The host closes the connection of the player chosen in the tree, who leaves as a player
		/// who disconnects.
		/// </summary>
		private unsafe void mnuBootPlayer_Click(object sender, System.EventArgs e)
		{
			if (!Hosting || treePlayers.SelectedNode == null)
			{
				return;
			}
			CClientInfo* client = FindClient(Convert.ToUInt32(treePlayers.SelectedNode.Tag));
			if (client != null)
			{
				ClientLeft(client);
			}
		}

		/// <summary>
		/// Sends the visual aid chosen in the tree to the players ticked in the player tree; its
		/// picture follows when they ask for it.
		/// </summary>
		private void mnuSendVisualAid_Click(object sender, System.EventArgs e)
		{
			SendVisualAid(SelectedVisualAid(), false);
		}

		private void mnuPublicVisualAid_Click(object sender, System.EventArgs e)
		{
			SelectedVisualAid().madePublic = true;
			SendVisualAid(SelectedVisualAid(), true);
		}

		private unsafe void SendVisualAid(CVisualAid p_aid, bool p_everyone)
		{
			Structs.strMsgVisualAid packet = new Structs.strMsgVisualAid();
			packet.length = sizeof(Structs.strMsgVisualAid);
			packet.msgType = defMsgActions.eVisualAid;
			packet.id = p_aid.id;
			packet.madePublic = p_aid.madePublic ? 1 : 0;
			Tools.CopyStringToCharArray(packet.name, p_aid.name);
			Tools.CopyStringToCharArray(packet.description, p_aid.description);
			if (p_aid.fileItemRef != null)
			{
				*packet.isFileItem = 1;
				Tools.CopyStringToCharArray(packet.fileName, p_aid.fileItemRef.filename);
				Tools.CopyStringToCharArray(packet.originalFileName, p_aid.fileItemRef.date);
				packet.fileSize = p_aid.fileItemRef.size;
			}
			else
			{
				Tools.CopyStringToCharArray(packet.rtfText, p_aid.rtfText);
			}
			for (uint u = 0; u < network->clientSocketMGR.numOfClients; u++)
			{
				CClientInfo* client = Module1.GetClient(network, u);
				foreach (TreeNode node in treePlayers.Nodes)
				{
					if (client->valid != 0 && Convert.ToUInt32(node.Tag) == client->userID && (p_everyone || node.Checked))
					{
						Module1.Send(client, &packet, packet.length);
					}
				}
			}
		}
		#endregion

		#region The players' side
		/// <summary>
		/// Asks the host for a file this program lacks, once.
		/// </summary>
		private unsafe void RequestFile(CFileItem p_item)
		{
			if (p_item == null || p_item.archiveIndex >= 0 || p_item.requested)
			{
				return;
			}
			p_item.requested = true;
			Structs.strMsgSound request = new Structs.strMsgSound();
			request.length = sizeof(Structs.strMsgSound);
			request.msgType = defMsgActions.eFileRequest;
			Tools.CopyStringToCharArray(request.fileName, p_item.filename);
			Tools.CopyStringToCharArray(request.fileDate, p_item.date);
			request.fileSize = p_item.size;
			Module1.Send(null, &request, request.length);
		}

		/// <summary>
		/// A file came: the map's graphic is loaded from the archive, and the visual aids waiting
		/// for it open.
		/// </summary>
		private void FileArrived(CFileItem p_item)
		{
			if (mapInfo != null && mapInfo.fileItemRef == p_item && p_item.LoadItemImage())
			{
				mapInfo.mapImage = p_item.image;
			}
			foreach (CVisualAid aid in pendingVisualAids.ToArray())
			{
				if (aid.fileItemRef == p_item)
				{
					pendingVisualAids.Remove(aid);
					OpenVisualAid(aid);
				}
			}
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// The game master's map: a new one (or one with a new graphic), or new page, grid and light
		/// for the one shown. Its graphic comes from the archive, asked for when missing.
		/// </summary>
		private unsafe void ReceiveMap(Structs.strMsgMap* p_map)
		{
			string name = new string(p_map->mapName);
			if (mapInfo == null || currentCampaign.currentMap != name || (mapInfo.fileItemRef != null && mapInfo.fileItemRef != fileRegistry.FindFileItem(new string(p_map->fileName), p_map->fileSize, new string(p_map->fileDate))))
			{
				mapInfo = new CMapInfo();
				currentCampaign.currentMap = name;
				if (Module1.strlen(p_map->fileName) > 0)
				{
					mapInfo.fileItemRef = fileRegistry.InsertFileItem(new string(p_map->fileName), p_map->fileSize, new string(p_map->fileDate), defFileType.Image, currentCampaign.name);
					if (mapInfo.fileItemRef.LoadItemImage())
					{
						mapInfo.mapImage = mapInfo.fileItemRef.image;
					}
					RequestFile(mapInfo.fileItemRef);
				}
			}
			mapInfo.mapWidth = p_map->mapWidth;
			mapInfo.mapHeight = p_map->mapHeight;
			mapInfo.mapSize10f = p_map->mapSize10f;
			mapInfo.mapGridX10 = p_map->mapGridX10;
			mapInfo.mapGridY10 = p_map->mapGridY10;
			mapInfo.gridType = p_map->gridType;
			mapInfo.ambientLightType = p_map->ambientLightType;
			RecalculateAllLights();
			SetScrollBars();
			TriggerMapRedraw(true);
		}

		private unsafe void ReceiveWall(Structs.strMsgWall* p_packet)
		{
			CMapWall wall = mapInfo.FindWall(p_packet->wallID);
			if (wall == null)
			{
				wall = new CMapWall();
				mapInfo.walls.Add(wall);
			}
			wall.PopulateWall(p_packet);
			RecalculateAllLights();
			TriggerMapRedraw(true);
		}

		private unsafe void ReceiveLight(Structs.strMsgLight* p_packet)
		{
			CMapLight light = mapInfo.FindLight(p_packet->id);
			if (light == null)
			{
				light = new CMapLight();
				mapInfo.lights.Add(light);
			}
			light.PopulateLight(p_packet);
			light.CalculateShadows(mapInfo.walls, mapInfo.mapSize10f, mapInfo.ambientLightType);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// A shape, placed as Send says: a new one on top, or after insertAfterID; an added one that
		/// is known moves there (-1: the bottom); a changed one keeps its place.
		/// </summary>
		private unsafe void ReceiveShape(Structs.strMsgShape* p_packet)
		{
			CMapShape shape = mapInfo.FindShape(p_packet->id);
			bool known = shape != null;
			if (!known)
			{
				shape = new CMapShape();
			}
			shape.PopulateShape(p_packet, fileRegistry, currentCampaign.name);
			RequestFile(shape.fileItemRef);
			if (!known || p_packet->add)
			{
				mapInfo.shapes.Remove(shape);
				if (!known && p_packet->insertAfterID == -1)
				{
					mapInfo.shapes.Add(shape);
				}
				else
				{
					mapInfo.shapes.Insert(mapInfo.shapes.IndexOf(mapInfo.FindShape(p_packet->insertAfterID)) + 1, shape);
				}
			}
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Players see the visible icons only: a hidden one is taken off the map.
		/// </summary>
		private unsafe void ReceiveIcon(Structs.strMsgIconInfo* p_info)
		{
			CMapIcon icon = mapInfo.FindIcon(p_info->id);
			if (icon == null)
			{
				icon = new CMapIcon();
				mapInfo.icons.Add(icon);
			}
			icon.ReadPacketInfo(p_info, fileRegistry, currentCampaign.name);
			if (!icon.visible)
			{
				mapInfo.icons.Remove(icon);
			}
			RequestFile(icon.fileItemRef);
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// The combatant that is up, marked on the map, with the combat timer's countdown.
		/// </summary>
		private unsafe void ReceiveCurrentCombatant(Structs.strMsgCurrentCombatant* p_packet)
		{
			mapInfo.combat.currentCombatantIconID = p_packet->iconID;
			mapInfo.combat.currentCombatantIndex = -1;
			for (int index = 0; index < mapInfo.combat.combatants.Count; index++)
			{
				if (((CCombatant)mapInfo.combat.combatants[index]).mapIconRef.id == p_packet->iconID)
				{
					mapInfo.combat.currentCombatantIndex = index;
				}
			}
			mapInfo.combat.round = (uint)p_packet->round;
			StartCombatTimer(p_packet->timerSeconds > 0);
			TriggerMapRedraw(true);
		}

		private unsafe void ReceiveInfoBox(Structs.strMsgInfoBox* p_packet)
		{
			CMapInfoBox infoBox = mapInfo.FindInfoBox(p_packet->id);
			if (infoBox == null)
			{
				infoBox = new CMapInfoBox();
				mapInfo.infoboxes.Add(infoBox);
			}
			infoBox.id = p_packet->id;
			infoBox.x = p_packet->x;
			infoBox.y = p_packet->y;
			infoBox.name = new string(p_packet->name);
			TriggerMapRedraw(true);
		}

		private unsafe void ReceiveEffect(Structs.strMsgEffect* p_packet)
		{
			CMapEffect effect = mapInfo.FindEffect(p_packet->id);
			if (effect == null)
			{
				effect = new CMapEffect();
				mapInfo.effects.Add(effect);
			}
			effect.id = p_packet->id;
			effect.x = p_packet->x;
			effect.y = p_packet->y;
			effect.angle = p_packet->angle;
			effect.color = System.Drawing.Color.FromArgb(p_packet->color);
			effect.size = p_packet->size;
			effect.style = p_packet->style;
			effect.transparency = p_packet->transparency;
			effect.innerRadius = p_packet->innerRadius;
			effect.visible = true;
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// Another user's path, shown beside this user's own (mapInfo.rulers holds one a user);
		/// the user is marked as pathing while it has cells. The host passes it on.
		/// </summary>
		private unsafe void ReceivePath(CClientInfo* p_from, Structs.strMsgPathInfo* p_packet)
		{
			CMapPath path = null;
			if (Hosting)
			{
				Relay(p_from, p_packet, p_packet->size, 0);
			}
			foreach (CMapPath ruler in mapInfo.rulers)
			{
				if (ruler.userID == p_packet->userID)
				{
					path = ruler;
				}
			}
			if (path == null)
			{
				path = new CMapPath();
				path.userID = p_packet->userID;
				mapInfo.rulers.Add(path);
			}
			path.points.Clear();
			for (int i = 0; i < p_packet->columns; i++)
			{
				CPathPoint point = new CPathPoint();
				point.x = p_packet->data[i * 3];
				point.y = p_packet->data[i * 3 + 1];
				point.difficult = p_packet->data[i * 3 + 2];
				path.points.Add(point);
			}
			path.visible = p_packet->visible;
			path.color = System.Drawing.Color.FromArgb(p_packet->color);
			if (path.points.Count > 0 && path.visible)
			{
				playerList.SetPathing(p_packet->userID);
			}
			else
			{
				playerList.ClearPathing(p_packet->userID);
			}
			TriggerMapRedraw(true);
		}

		private unsafe void ReceiveRemove(Structs.strMsgRemove* p_packet)
		{
			switch (p_packet->objectType)
			{
				case defMsgActions.eWall:
					mapInfo.walls.Remove(mapInfo.FindWall(p_packet->id));
					RecalculateAllLights();
					break;
				case defMsgActions.eAddLight:
					mapInfo.lights.Remove(mapInfo.FindLight(p_packet->id));
					break;
				case defMsgActions.eShape:
					mapInfo.shapes.Remove(mapInfo.FindShape(p_packet->id));
					break;
				case defMsgActions.eIconInfo:
					mapInfo.icons.Remove(mapInfo.FindIcon(p_packet->id));
					break;
				case defMsgActions.eInfoBox:
					mapInfo.infoboxes.Remove(mapInfo.FindInfoBox(p_packet->id));
					break;
				case defMsgActions.eEffect:
					mapInfo.effects.Remove(mapInfo.FindEffect(p_packet->id));
					break;
			}
			TriggerMapRedraw(true);
		}

		/// <summary>
		/// A visual aid sent to this player: into the tree as recently sent, and opened once its
		/// picture is here.
		/// </summary>
		private unsafe void ReceiveVisualAid(Structs.strMsgVisualAid* p_packet)
		{
			CVisualAid aid = currentCampaign.FindVisualAid(p_packet->id);
			if (aid == null)
			{
				aid = new CVisualAid();
				currentCampaign.visualAids.Add(aid);
			}
			else
			{
				visualAidFormMgr.RemoveVisualFromTreeList(aid);
			}
			aid.ReadPacket(p_packet, fileRegistry, currentCampaign.name);
			aid.madePublic = p_packet->madePublic != 0;
			aid.sentToRecently = playerList.FindPlayer(1) != null ? playerList.FindPlayer(1).name : "GM";
			visualAidFormMgr.AddVisualToTreeList(aid, false);
			if (aid.fileItemRef != null && aid.fileItemRef.archiveIndex < 0)
			{
				pendingVisualAids.Add(aid);
				RequestFile(aid.fileItemRef);
			}
			else
			{
				OpenVisualAid(aid);
			}
		}
		#endregion
	}
}
