using System;
using System.Collections;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace GardeRa
{
	/// <summary>
	/// The program's global functions and its Network, which the model's Send methods reach here.
	/// CClientInfo.socket is an index into the sockets table, since a socket is a managed object.
	/// </summary>
	public unsafe class Module1
	{
		public const int maxClients = 64;
		public static readonly ArrayList sockets = new ArrayList();
		// The current program's network and user id (the game master's, or the one the host gave).
		public static Network* network = NewNetwork();
		public static uint userID;

		public static Network* NewNetwork()
		{
			Network* newNetwork = (Network*)@new((uint)sizeof(Network));
			newNetwork->clientSocketMGR.numOfClients = 0;
			newNetwork->clientSocketMGR.clients = (CClientInfo*)@new((uint)(sizeof(CClientInfo) * maxClients));
			return newNetwork;
		}

		public static uint strlen(sbyte* p_string)
		{
			uint length = 0;
			while (p_string[length] != 0)
			{
				length++;
			}
			return length;
		}

		public static void* @new(uint p_size)
		{
			return (void*)Marshal.AllocHGlobal((int)p_size);
		}

		public static void delete(void* p_memory)
		{
			Marshal.FreeHGlobal((IntPtr)p_memory);
		}

		public static CClientInfo* GetClient(Network* p_network, uint p_index)
		{
			return p_network->clientSocketMGR.clients + p_index;
		}

		public static bool CheckConnect(int* p_socket)
		{
			Socket socket = (Socket)sockets[*p_socket];
			return socket != null && socket.Connected;
		}

		/// <summary>
		/// Adds a connected socket to the client table as a valid client with the given user id,
		/// in the slot of a client that left, if any.
		/// </summary>
		public static CClientInfo* AddClient(Socket p_socket, uint p_userID)
		{
			uint index = 0;
			while (index < network->clientSocketMGR.numOfClients && GetClient(network, index)->valid != 0)
			{
				index++;
			}
			if (index == network->clientSocketMGR.numOfClients)
			{
				network->clientSocketMGR.numOfClients++;
			}
			CClientInfo* client = GetClient(network, index);
			client->userID = p_userID;
			client->socket = sockets.Add(p_socket);
			client->valid = 1;
			return client;
		}

		/// <summary>
		/// Writes p_length bytes of the packet to one client, or to every connected valid client
		/// when p_client is null.
		/// </summary>
		public static void Send(CClientInfo* p_client, void* p_packet, int p_length)
		{
			byte[] bytes = new byte[p_length];
			Marshal.Copy((IntPtr)p_packet, bytes, 0, p_length);
			if (p_client != null)
			{
				SendBytes(p_client, bytes);
				return;
			}
			for (uint u = 0; u < network->clientSocketMGR.numOfClients; u++)
			{
				CClientInfo* client = GetClient(network, u);
				if (client->valid != 0 && CheckConnect(&client->socket))
				{
					SendBytes(client, bytes);
				}
			}
		}

		/// <summary>
		/// Sends a text packet: the id and the text in UTF-8.
		/// </summary>
		public static void SendText(CClientInfo* p_client, defMsgActions p_msgType, int p_id, string p_text)
		{
			Structs.strMsgText packet = new Structs.strMsgText();
			packet.msgType = p_msgType;
			packet.id = p_id;
			Tools.StoreEncodedStringInByteArray(packet.text, p_text, &packet.textLength);
			packet.length = 16 + packet.textLength;
			Send(p_client, &packet, packet.length);
		}

		static void SendBytes(CClientInfo* p_client, byte[] p_bytes)
		{
			try
			{
				((Socket)sockets[p_client->socket]).Send(p_bytes);
			}
			catch (SocketException)
			{
				// A lost connection is found and removed by the network timer.
			}
		}
	}
}
