using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace GardeRa
{
	/// <summary>
	/// A file on its way, in pieces: sent by the host on the network timer, or being received.
	/// </summary>
	public class CFileTransfer
	{
		public uint userID;
		public string fileName;
		public string fileDate;
		public int fileType;
		public byte[] bytes;
		public int done;
	}

	public partial class frmMain : System.Windows.Forms.Form
	{
		// This program's end of the network: its client table and user id. They are Module1's
		// current ones from the start and while the network timer works, since the model's Send
		// methods reach the network through Module1.
		public unsafe Network* network = Module1.NewNetwork();
		public uint userID;
		public TcpListener listener;
		public uint nextUserID = 2;								// the game master is user 1
		public readonly Hashtable receiveBuffers = new Hashtable();	// bytes not yet a whole packet, by socket
		public readonly ArrayList fileTransfers = new ArrayList();
		public CFileTransfer incomingFile;
		public long nextKeepAlive;
		static readonly string[] playerColors = { "#000000", "#0000C0", "#008000", "#A000A0", "#C06000", "#008080", "#800000", "#606000" };

		public unsafe void MakeCurrent()
		{
			Module1.network = network;
			Module1.userID = userID;
		}

		private bool Hosting
		{
			get { return listener != null; }
		}

		/// <summary>
		/// Listens for players on the INI's port; the game master is user 1.
		/// </summary>
		private void mnuHost_Click(object sender, System.EventArgs e)
		{
			try
			{
				listener = new TcpListener(IPAddress.Any, hostPort);
				listener.Start();
			}
			catch (SocketException ex)
			{
				listener = null;
				MessageBox.Show("Unable to host on port " + hostPort + ": " + ex.Message);
				return;
			}
			userID = 1;
			MakeCurrent();
			playerList.EmptyList();
			AddPlayer(playerName, 1, true);
			Connected();
			AddToMainChat("* [b]Hosting on port " + hostPort);
		}

		/// <summary>
		/// Asks the host's address, the port and the player's name (kept in the INI once
		/// connected), connects and sends the name.
		/// </summary>
		private unsafe void mnuConnect_Click(object sender, System.EventArgs e)
		{
			bool cancelled;
			int port;
			string address = InputBox.GetInput("Host address:", "Connect", hostAddress, 64, &cancelled).Trim();
			if (cancelled)
			{
				return;
			}
			string portText = InputBox.GetInput("Port:", "Connect", Convert.ToString(hostPort), 5, &cancelled).Trim();
			if (cancelled)
			{
				return;
			}
			if (!int.TryParse(portText, out port))
			{
				MessageBox.Show("The port must be a number!");
				return;
			}
			string name = InputBox.GetInput("Your name:", "Connect", playerName, 32, &cancelled).Trim();
			if (cancelled || name == "")
			{
				return;
			}
			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				socket.Connect(address, port);
			}
			catch (SocketException ex)
			{
				MessageBox.Show("Unable to connect to " + address + ":" + port + ": " + ex.Message);
				return;
			}
			hostAddress = address;
			hostPort = port;
			playerName = name;
			MakeCurrent();
			Module1.AddClient(socket, 1);
			Module1.SendText(null, defMsgActions.eJoin, 0, playerName);
			Connected();
		}

		private void Connected()
		{
			mnuHost.Enabled = false;
			mnuConnect.Enabled = false;
			mnuDisconnect.Enabled = true;
			nextKeepAlive = currentTimeNetworkTick;
			timerNetwork.Enabled = true;
		}

		/// <summary>
		/// Closes every connection, and stops listening; the settings are this program's again.
		/// </summary>
		private unsafe void mnuDisconnect_Click(object sender, System.EventArgs e)
		{
			for (uint u = 0; u < network->clientSocketMGR.numOfClients; u++)
			{
				CClientInfo* client = Module1.GetClient(network, u);
				if (client->valid != 0)
				{
					client->valid = 0;
					((Socket)Module1.sockets[client->socket]).Close();
				}
			}
			if (Hosting)
			{
				listener.Stop();
				listener = null;
			}
			timerNetwork.Enabled = false;
			playerList.EmptyList();
			settingsDlg.EnableControls();
			mnuHost.Enabled = true;
			mnuConnect.Enabled = true;
			mnuDisconnect.Enabled = false;
			AddToMainChat("* [b]Disconnected");
		}

		/// <summary>
		/// Accepts players (host), reads whole packets from every connection and acts on them,
		/// sends file pieces and keepalives, and lets typing marks expire. Nothing here blocks.
		/// </summary>
		private unsafe void timerNetwork_Tick(object sender, System.EventArgs e)
		{
			Network* previousNetwork = Module1.network;
			uint previousUserID = Module1.userID;
			MakeCurrent();
			try
			{
				lastTimeNetworkTickRan = currentTimeNetworkTick;
				currentTimeNetworkTick = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				while (Hosting && listener.Pending())
				{
					Module1.AddClient(listener.AcceptSocket(), nextUserID++);
				}
				for (uint u = 0; u < network->clientSocketMGR.numOfClients; u++)
				{
					ReadClient(Module1.GetClient(network, u));
				}
				SendFilePieces();
				if (Hosting && currentTimeNetworkTick >= nextKeepAlive)
				{
					nextKeepAlive = currentTimeNetworkTick + 5000;
					Module1.SendText(null, defMsgActions.eKeepAlive, 0, "");
					if (settingsDlg.chkNetworkDebug.Checked)
					{
						AddToMainChat("* Keepalive sent");
					}
				}
				playerList.ExpireTyping();
			}
			finally
			{
				Module1.network = previousNetwork;
				Module1.userID = previousUserID;
			}
		}

		/// <summary>
		/// Reads what has come from the client and acts on each whole packet (its length is its
		/// first int); a closed connection means the client left.
		/// </summary>
		private unsafe void ReadClient(CClientInfo* p_client)
		{
			if (p_client->valid == 0)
			{
				return;
			}
			Socket socket = (Socket)Module1.sockets[p_client->socket];
			MemoryStream buffer = (MemoryStream)receiveBuffers[p_client->socket];
			if (buffer == null)
			{
				buffer = new MemoryStream();
				receiveBuffers[p_client->socket] = buffer;
			}
			try
			{
				if (socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0)
				{
					ClientLeft(p_client);
					return;
				}
				if (socket.Available > 0)
				{
					byte[] bytes = new byte[socket.Available];
					buffer.Write(bytes, 0, socket.Receive(bytes));
				}
			}
			catch (SocketException)
			{
				ClientLeft(p_client);
				return;
			}
			byte[] data = buffer.ToArray();
			int start = 0;
			while (data.Length - start >= 8 && BitConverter.ToInt32(data, start) >= 8 && BitConverter.ToInt32(data, start) <= data.Length - start)
			{
				fixed (byte* packet = &data[start])
				{
					ProcessPacket(p_client, packet);
				}
				start += BitConverter.ToInt32(data, start);
			}
			buffer.SetLength(0);
			buffer.Write(data, start, data.Length - start);
		}

		/// <summary>
		/// A connection closed: the host marks the player as leaving and removes it; a player has
		/// lost the host.
		/// </summary>
		private unsafe void ClientLeft(CClientInfo* p_client)
		{
			p_client->valid = 0;
			((Socket)Module1.sockets[p_client->socket]).Close();
			if (Hosting)
			{
				CPlayer player = playerList.FindPlayer((int)p_client->userID);
				if (player != null)
				{
					playerList.SetDisconning((int)player.userID);
					AddToMainChat("* [b]" + player.name + " left");
					playerList.RemovePlayer(player.userID);
					((CChatChannel)chatChannels[0]).playerList.Remove(player.name);
					SendPlayers();
				}
			}
			else
			{
				mnuDisconnect_Click(null, null);
			}
		}

		/// <summary>
		/// Acts on one packet from the client, by its message type at offset 4.
		/// </summary>
		private unsafe void ProcessPacket(CClientInfo* p_from, byte* p_packet)
		{
			Structs.strMsgText* text = (Structs.strMsgText*)p_packet;

			switch (text->msgType)
			{
				case defMsgActions.eJoin:
					PlayerJoined(p_from, Tools.GetEncodedStringFromByteArray(text->text, &text->textLength));
					break;
				case defMsgActions.eWelcome:
					userID = (uint)text->id;
					MakeCurrent();
					JoinCampaign(Tools.GetEncodedStringFromByteArray(text->text, &text->textLength));
					break;
				case defMsgActions.ePlayers:
					ReadPlayers(Tools.GetEncodedStringFromByteArray(text->text, &text->textLength));
					break;
				case defMsgActions.eKeepAlive:
					if (settingsDlg.chkNetworkDebug.Checked)
					{
						AddToMainChat("* Keepalive received");
					}
					break;
				case defMsgActions.eSettings:
					settingsDlg.ApplySettings((Structs.strMsgSettings*)p_packet);
					settingsDlg.DisableControls();
					CMapLight.lighting4e = settingsDlg.chkLighting4e.Checked;
					break;
				case defMsgActions.eChat:
					ReceiveChat(p_from, (Structs.strMsgChat*)p_packet);
					break;
				case defMsgActions.eTyping:
					ReceiveTyping(p_from, (Structs.strMsgTyping*)p_packet);
					break;
				case defMsgActions.ePlayerList:
					ReceiveChannelPlayers(p_from, text);
					break;
				case defMsgActions.eSoundQuery:
					ReplySoundQuery(p_from, (Structs.strMsgSound*)p_packet);
					break;
				case defMsgActions.eSoundReply:
					soundDlg.SetPlayerHasSound((int)p_from->userID, (Structs.strMsgSound*)p_packet, ((Structs.strMsgSound*)p_packet)->response);
					break;
				case defMsgActions.ePlaySound:
					soundDlg.PlaySoundItem(((Structs.strMsgSound*)p_packet)->fileName, ((Structs.strMsgSound*)p_packet)->fileSize, ((Structs.strMsgSound*)p_packet)->fileDate);
					break;
				case defMsgActions.eFile:
					ReceiveFilePiece(p_from, (Structs.strMsgFile*)p_packet);
					break;
				case defMsgActions.eFileRequest:
					SendRequestedFile(p_from, (Structs.strMsgSound*)p_packet);
					break;
				case defMsgActions.eMap:
					ReceiveMap((Structs.strMsgMap*)p_packet);
					break;
				case defMsgActions.eWall:
					ReceiveWall((Structs.strMsgWall*)p_packet);
					break;
				case defMsgActions.eAddLight:
				case defMsgActions.eMoveLight:
					ReceiveLight((Structs.strMsgLight*)p_packet);
					break;
				case defMsgActions.eShape:
					ReceiveShape((Structs.strMsgShape*)p_packet);
					break;
				case defMsgActions.eIconInfo:
					if (Hosting)
					{
						PlayerMovedIcon(p_from, (Structs.strMsgIconInfo*)p_packet);
					}
					else
					{
						ReceiveIcon((Structs.strMsgIconInfo*)p_packet);
					}
					break;
				case defMsgActions.eCombatantList:
					mapInfo.ProcessCombatantList(Tools.GetEncodedStringFromByteArray(text->text, &text->textLength));
					mapInfo.combat.inCombat = mapInfo.combat.combatants.Count > 0;
					TriggerMapRedraw(true);
					break;
				case defMsgActions.eCurrentCombatant:
					ReceiveCurrentCombatant((Structs.strMsgCurrentCombatant*)p_packet);
					break;
				case defMsgActions.eInfoBox:
					ReceiveInfoBox((Structs.strMsgInfoBox*)p_packet);
					break;
				case defMsgActions.eEffect:
					ReceiveEffect((Structs.strMsgEffect*)p_packet);
					break;
				case defMsgActions.ePathInfo:
					ReceivePath(p_from, (Structs.strMsgPathInfo*)p_packet);
					break;
				case defMsgActions.eRemove:
					ReceiveRemove((Structs.strMsgRemove*)p_packet);
					break;
				case defMsgActions.eVisualAid:
					ReceiveVisualAid((Structs.strMsgVisualAid*)p_packet);
					break;
			}
		}

		#region Players
		private unsafe void AddPlayer(string p_name, uint p_userID, bool p_gm)
		{
			sbyte* color = stackalloc sbyte[8];
			Tools.CopyStringToCharArray(color, playerColors[p_userID % playerColors.Length]);
			playerList.AddPlayer(p_name, p_userID, color, p_gm, Hosting, false);
			// The main channel holds every player in the game.
			if (!((CChatChannel)chatChannels[0]).playerList.Contains(p_name))
			{
				((CChatChannel)chatChannels[0]).playerList.Add(p_name);
			}
		}

		/// <summary>
		/// The host welcomes a player: its user id and the campaign, the settings, and everyone's
		/// new player list.
		/// </summary>
		private unsafe void PlayerJoined(CClientInfo* p_from, string p_name)
		{
			AddPlayer(p_name, p_from->userID, false);
			Module1.SendText(p_from, defMsgActions.eWelcome, (int)p_from->userID, currentCampaign != null ? currentCampaign.name : "");
			settingsDlg.SendSettingsToClients(p_from);
			SendPlayers();
			if (mapInfo != null)
			{
				SendMap(p_from, true);
			}
			AddToMainChat("* [b]" + p_name + " joined");
		}

		/// <summary>
		/// Tells every player who is there: "id,name,colour,gm;" for each.
		/// </summary>
		private unsafe void SendPlayers()
		{
			string list = "";
			foreach (CPlayer player in playerList.players)
			{
				list += player.userID + "," + player.name + "," + playerColors[player.userID % playerColors.Length] + "," + player.gm + ";";
			}
			Module1.SendText(null, defMsgActions.ePlayers, 0, list);
		}

		private void ReadPlayers(string p_list)
		{
			playerList.EmptyList();
			foreach (string entry in p_list.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] fields = entry.Split(',');
				AddPlayer(fields[1], Convert.ToUInt32(fields[0]), fields[3] == "True");
			}
		}

		/// <summary>
		/// A player keeps what the host sends in the host's campaign folder and archive; the title
		/// and the Visual Aids panel show the campaign, as OpenCampaign's do.
		/// </summary>
		private void JoinCampaign(string p_name)
		{
			Directory.CreateDirectory("campaigns/" + p_name);
			currentCampaign = new CCampaign();
			currentCampaign.name = p_name;
			soundDlg.campaignName = p_name;
			Text = "GardeRa - " + p_name;
			pnlVisualAids.Visible = true;
			fileRegistry.LoadItemsFromIndex(p_name, chatFlash, richChatOut);
		}
		#endregion

		#region Chat
		/// <summary>
		/// The channel of the chat tab shown.
		/// </summary>
		private CChatChannel CurrentChannel
		{
			get { return (CChatChannel)tabChats.SelectedTab.Tag; }
		}

		private CChatChannel FindChannel(int p_id)
		{
			foreach (CChatChannel channel in chatChannels)
			{
				if (!channel.privateChat && channel.id == p_id)
				{
					return channel;
				}
			}
			return null;
		}

		/// <summary>
		/// The private channel with the player, in a new tab when there is none yet.
		/// </summary>
		private CChatChannel PrivateChannel(uint p_userID)
		{
			foreach (CChatChannel channel in chatChannels)
			{
				if (channel.privateChat && channel.privateChatUserID == p_userID)
				{
					return channel;
				}
			}
			CChatChannel newChannel = new CChatChannel(++CChatChannel.nextChannelID, playerList.FindPlayer((int)p_userID).name, (int)p_userID, richChatOut);
			TabPage page = new TabPage(newChannel.name);
			page.Tag = newChannel;
			newChannel.chatOut.Dock = DockStyle.Fill;
			page.Controls.Add(newChannel.chatOut);
			tabChats.TabPages.Add(page);
			chatChannels.Add(newChannel);
			return newChannel;
		}

		/// <summary>
		/// Sends a chat line of the channel to the other programs; a private channel's line goes
		/// to its player only.
		/// </summary>
		public unsafe void SendChatLine(CChatChannel p_channel, string p_line)
		{
			Structs.strMsgChat msg = new Structs.strMsgChat();
			msg.msgType = defMsgActions.eChat;
			msg.channelID = p_channel.id;
			msg.userID = (int)userID;
			msg.toUserID = p_channel.privateChat ? p_channel.privateChatUserID : 0;
			Tools.StoreEncodedStringInByteArray(msg.text, p_line, &msg.textLength);
			msg.length = 24 + msg.textLength;
			Module1.Send(null, &msg, msg.length);
		}

		/// <summary>
		/// Passes a player's packet on to the other players (all, or only p_toUserID when not 0).
		/// </summary>
		private unsafe void Relay(CClientInfo* p_from, void* p_packet, int p_length, int p_toUserID)
		{
			for (uint u = 0; u < network->clientSocketMGR.numOfClients; u++)
			{
				CClientInfo* client = Module1.GetClient(network, u);
				if (client != p_from && client->valid != 0 && (p_toUserID == 0 || client->userID == p_toUserID))
				{
					Module1.Send(client, p_packet, p_length);
				}
			}
		}

		/// <summary>
		/// A chat line from another program, shown through chatFlash: in its channel, or in the
		/// private channel with its sender when it was told to this user. Its sender has stopped
		/// typing.
		/// </summary>
		private unsafe void ReceiveChat(CClientInfo* p_from, Structs.strMsgChat* p_msg)
		{
			string line = Tools.GetEncodedStringFromByteArray(p_msg->text, &p_msg->textLength);
			if (Hosting)
			{
				Relay(p_from, p_msg, p_msg->length, p_msg->toUserID);
			}
			playerList.ClearTyping(p_msg->userID);
			if (p_msg->toUserID == 0)
			{
				CChatChannel channel = FindChannel(p_msg->channelID);
				if (channel == null)
				{
					channel = FindChannel(0);
				}
				chatFlash.AddChatFlash(channel.chatOut, line);
			}
			else if (p_msg->toUserID == userID)
			{
				chatFlash.AddChatFlash(PrivateChannel((uint)p_msg->userID).chatOut, line);
			}
		}

		/// <summary>
		/// While the entry changes, a typing notice goes out at most once an interval, or at once
		/// for another channel.
		/// </summary>
		private unsafe void txtChatEntry_TextChanged(object sender, System.EventArgs e)
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			if (txtChatEntry.Text == "" || (now < timeToSendNextTypingFlag && CurrentChannel.id == lastTypingFlagChannelID))
			{
				return;
			}
			timeToSendNextTypingFlag = now + defConst.intervalCheckForTyping;
			lastTypingFlagChannelID = CurrentChannel.id;
			Structs.strMsgTyping msg = new Structs.strMsgTyping();
			msg.length = sizeof(Structs.strMsgTyping);
			msg.msgType = defMsgActions.eTyping;
			msg.userID = (int)userID;
			msg.channelID = CurrentChannel.id;
			Module1.Send(null, &msg, msg.length);
		}

		private unsafe void ReceiveTyping(CClientInfo* p_from, Structs.strMsgTyping* p_msg)
		{
			if (Hosting)
			{
				Relay(p_from, p_msg, p_msg->length, 0);
			}
			playerList.SetTyping(p_msg->userID, p_msg->channelID == CurrentChannel.id);
		}

		/// <summary>
		/// A channel's players: the others are greyed out in the player tree.
		/// </summary>
		private unsafe void ReceiveChannelPlayers(CClientInfo* p_from, Structs.strMsgText* p_msg)
		{
			CChatChannel channel = FindChannel(p_msg->id);
			if (Hosting)
			{
				Relay(p_from, p_msg, p_msg->length, 0);
			}
			channel.playerList.Clear();
			channel.playerList.AddRange(Tools.GetEncodedStringFromByteArray(p_msg->text, &p_msg->textLength).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
			playerList.GreyOutMissingPlayers(channel.playerList);
		}

		private void treePlayers_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			treePlayers.SelectedNode = e.Node;
		}

		/// <summary>
		/// Opens the private channel with the player chosen in the tree.
		/// </summary>
		private unsafe void mnuSendTell_Click(object sender, System.EventArgs e)
		{
			CChatChannel channel = PrivateChannel(Convert.ToUInt32(treePlayers.SelectedNode.Tag));
			foreach (TabPage page in tabChats.TabPages)
			{
				if (page.Tag == channel)
				{
					tabChats.SelectedTab = page;
				}
			}
		}

		/// <summary>
		/// Adds the player chosen in the tree to the shown public channel and sends its players.
		/// </summary>
		private unsafe void mnuInviteToChannel_Click(object sender, System.EventArgs e)
		{
			CChatChannel channel = CurrentChannel;
			if (!channel.privateChat)
			{
				channel.AddNameToPlayerList(playerList.FindPlayer(Convert.ToInt32(treePlayers.SelectedNode.Tag)).name, null);
				playerList.GreyOutMissingPlayers(channel.playerList);
			}
		}

		private unsafe void mnuLeaveChannel_Click(object sender, System.EventArgs e)
		{
			CChatChannel channel = CurrentChannel;
			if (!channel.privateChat)
			{
				channel.RemoveNameFromPlayerList(playerList.FindPlayer(Convert.ToInt32(treePlayers.SelectedNode.Tag)).name, null);
				playerList.GreyOutMissingPlayers(channel.playerList);
			}
		}
		#endregion

		#region Files
		/// <summary>
		/// The host's way to send a file (frmSounds' SendFileToClient): queued, then sent in pieces
		/// on the network timer.
		/// </summary>
		private unsafe bool SendFileToClient(string p_filePath, CClientInfo* p_client, int p_fileType)
		{
			QueueFile(p_client->userID, Path.GetFileName(p_filePath), Convert.ToString(File.GetLastWriteTime(p_filePath)), p_fileType, File.ReadAllBytes(p_filePath));
			return true;
		}

		private void QueueFile(uint p_userID, string p_fileName, string p_fileDate, int p_fileType, byte[] p_bytes)
		{
			CFileTransfer transfer = new CFileTransfer();
			transfer.userID = p_userID;
			transfer.fileName = p_fileName;
			transfer.fileDate = p_fileDate;
			transfer.fileType = p_fileType;
			transfer.bytes = p_bytes;
			fileTransfers.Add(transfer);
		}

		/// <summary>
		/// The connected client of the user id, or null.
		/// </summary>
		private unsafe CClientInfo* FindClient(uint p_userID)
		{
			CClientInfo* client = null;
			for (uint u = 0; u < network->clientSocketMGR.numOfClients; u++)
			{
				if (Module1.GetClient(network, u)->userID == p_userID && Module1.GetClient(network, u)->valid != 0)
				{
					client = Module1.GetClient(network, u);
				}
			}
			return client;
		}

		/// <summary>
		/// Sends the next pieces of the queued files, showing how much each player has left.
		/// </summary>
		private unsafe void SendFilePieces()
		{
			for (int i = fileTransfers.Count - 1; i >= 0; i--)
			{
				CFileTransfer transfer = (CFileTransfer)fileTransfers[i];
				CClientInfo* client = FindClient(transfer.userID);
				for (int pieces = 0; client != null && pieces < 16 && (transfer.done < transfer.bytes.Length || transfer.bytes.Length == 0); pieces++)
				{
					Structs.strMsgFile piece = new Structs.strMsgFile();
					piece.msgType = defMsgActions.eFile;
					piece.fileType = transfer.fileType;
					piece.fileSize = transfer.bytes.Length;
					piece.offset = transfer.done;
					piece.dataLength = Math.Min(8192, transfer.bytes.Length - transfer.done);
					Tools.CopyStringToCharArray(piece.fileName, transfer.fileName);
					Tools.CopyStringToCharArray(piece.fileDate, transfer.fileDate);
					System.Runtime.InteropServices.Marshal.Copy(transfer.bytes, transfer.done, (IntPtr)piece.data, piece.dataLength);
					piece.length = 368 + piece.dataLength;
					Module1.Send(client, &piece, piece.length);
					transfer.done += piece.dataLength;
					if (transfer.bytes.Length == 0)
					{
						break;
					}
				}
				if (client == null || transfer.done >= transfer.bytes.Length)
				{
					fileTransfers.RemoveAt(i);
				}
				playerList.SetPlayerDownloadLeft(transfer.userID, transfer.bytes.Length == 0 || client == null ? 0 : 100 - (int)(100L * transfer.done / transfer.bytes.Length));
			}
		}

		/// <summary>
		/// Gathers a file's pieces; the whole file goes into the campaign's archive and file
		/// registry, and a sound is answered as now had.
		/// </summary>
		private unsafe void ReceiveFilePiece(CClientInfo* p_from, Structs.strMsgFile* p_piece)
		{
			if (p_piece->offset == 0)
			{
				incomingFile = new CFileTransfer();
				incomingFile.fileName = new string(p_piece->fileName);
				incomingFile.fileDate = new string(p_piece->fileDate);
				incomingFile.fileType = p_piece->fileType;
				incomingFile.bytes = new byte[p_piece->fileSize];
			}
			System.Runtime.InteropServices.Marshal.Copy((IntPtr)p_piece->data, incomingFile.bytes, p_piece->offset, p_piece->dataLength);
			incomingFile.done = p_piece->offset + p_piece->dataLength;
			pbDownload.Visible = lblDownload.Visible = incomingFile.done < incomingFile.bytes.Length;
			pbDownload.Value = incomingFile.bytes.Length == 0 ? 100 : (int)(100L * incomingFile.done / incomingFile.bytes.Length);
			lblDownload.Text = incomingFile.fileName;
			if (incomingFile.done < incomingFile.bytes.Length)
			{
				return;
			}
			CFileItem item = fileRegistry.InsertFileItem(incomingFile.fileName, incomingFile.bytes.Length, incomingFile.fileDate, (defFileType)incomingFile.fileType, currentCampaign.name);
			if (item.archiveIndex < 0)
			{
				item.WriteToArchive(currentCampaign.name, new MemoryStream(incomingFile.bytes));
			}
			FileArrived(item);
			if (incomingFile.fileType == (int)defFileType.eSound)
			{
				ReplySoundQuery(p_from, null);
			}
		}

		/// <summary>
		/// Answers whether this program has the sound (1) or needs it (0); with no query, the
		/// file just received is answered as had.
		/// </summary>
		private unsafe void ReplySoundQuery(CClientInfo* p_from, Structs.strMsgSound* p_query)
		{
			Structs.strMsgSound reply = new Structs.strMsgSound();
			reply.length = sizeof(Structs.strMsgSound);
			reply.msgType = defMsgActions.eSoundReply;
			if (p_query == null)
			{
				Tools.CopyStringToCharArray(reply.fileName, incomingFile.fileName);
				Tools.CopyStringToCharArray(reply.fileDate, incomingFile.fileDate);
				reply.fileSize = incomingFile.bytes.Length;
				reply.response = 1;
			}
			else
			{
				reply = *p_query;
				reply.msgType = defMsgActions.eSoundReply;
				reply.response = fileRegistry.FindFileItem(new string(p_query->fileName), p_query->fileSize, new string(p_query->fileDate)) != null ? 1 : 0;
			}
			Module1.Send(p_from, &reply, reply.length);
		}
		#endregion
	}
}
