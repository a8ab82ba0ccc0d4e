using System.Runtime.InteropServices;

namespace GardeRa
{
	/// <summary>
	/// The network packets. Every packet starts with its length at offset 0 (padded to 4 bytes) and
	/// its msgType at offset 4, so that a receiver can frame and dispatch it.
	/// </summary>
	public unsafe class Structs
	{
		[StructLayout(LayoutKind.Explicit)]
		public struct strMsgWall
		{
			[FieldOffset(0)] public short wallLen;				// 36 + 8 per vertex
			[FieldOffset(4)] public defMsgActions msgType;
			[FieldOffset(8)] public int wallID;
			[FieldOffset(12)] public int numVertices;			// -1: no path sent
			[FieldOffset(16)] public bool wallActive;
			[FieldOffset(17)] public bool wallFacingLeft;
			[FieldOffset(18)] public bool wallLightToDarkness;
			[FieldOffset(19)] public bool wallLoop;
			[FieldOffset(20)] public defWallType wallType;
			[FieldOffset(36)] public fixed int pathPoints[400];	// x, y per vertex
		}

		[StructLayout(LayoutKind.Explicit)]
		public struct strMsgLight
		{
			[FieldOffset(0)] public int length;
			[FieldOffset(4)] public defMsgActions msgType;
			[FieldOffset(8)] public int id;
			[FieldOffset(12)] public int x;
			[FieldOffset(16)] public int y;
			[FieldOffset(20)] public int type;
			[FieldOffset(24), MarshalAs(UnmanagedType.U1)] public bool on;
			[FieldOffset(28)] public int lightRadius;
			[FieldOffset(32)] public int attachedIconID;
			[FieldOffset(36)] public int arc;
			[FieldOffset(40)] public int angle10;
		}

		public struct strMsgIconInfo
		{
			public int length;
			public defMsgActions msgType;
			public int id;
			public int userID;
			public int x;
			public int y;
			public int hitPoints;
			public int damage;
			public int nonlethal;
			public int tempHP;
			public int deadHP;
			public int initMod;
			public int initRolled;
			public int InitStatus;
			public int sizeFt;
			public int visible;
			public int pc;
			public int @lock;
			public int feature;
			public int LowLightVision;
			public int DarkvisionRange;
			public int MarkedID;
			public int CursedID;
			public int QuarryID;
			public int TabTypeCharacter;
			public int Filesize;
			public int FileType;
			public fixed sbyte name[32];
			public fixed sbyte AC[32];
			public fixed sbyte speed[32];
			public fixed sbyte IconConditions[256];
			public fixed sbyte IconEffects[256];
			public fixed sbyte TabName[64];
			public fixed sbyte Filename[260];
			public fixed sbyte date[64];
		}

		[StructLayout(LayoutKind.Explicit)]
		public struct strMsgPathInfo
		{
			[FieldOffset(0)] public int size;					// 28 + 12 per point
			[FieldOffset(4)] public defMsgActions msgType;
			[FieldOffset(8)] public bool visible;
			[FieldOffset(12)] public int columns;				// number of points
			[FieldOffset(16)] public int userID;
			[FieldOffset(20)] public int color;
			[FieldOffset(28)] public fixed int data[1500];		// x, y, difficult per point
		}

		public struct strMsgVisualAid
		{
			public int length;
			public defMsgActions msgType;
			public int id;
			public int fileSize;
			public fixed sbyte isFileItem[4];
			public fixed sbyte name[64];
			public fixed sbyte description[256];
			public fixed sbyte fileName[260];
			public fixed sbyte originalFileName[64];			// the file's date
			public fixed sbyte rtfText[8192];
			public int madePublic;
		}

		// The map: its name, page, grid and ambient light, and its graphic's file ("" for a blank map).
		public struct strMsgMap
		{
			public int length;
			public defMsgActions msgType;
			public int mapWidth;
			public int mapHeight;
			public float mapSize10f;
			public int mapGridX10;
			public int mapGridY10;
			public defGridType gridType;
			public defAmbientLightType ambientLightType;
			public int fileSize;
			public fixed sbyte mapName[64];
			public fixed sbyte fileName[260];
			public fixed sbyte fileDate[84];
		}

		// An info box's name at its place, as players see it.
		public struct strMsgInfoBox
		{
			public int length;
			public defMsgActions msgType;
			public int id;
			public int x;
			public int y;
			public fixed sbyte name[64];
		}

		public struct strMsgEffect
		{
			public int length;
			public defMsgActions msgType;
			public int id;
			public int x;
			public int y;
			public int angle;
			public int color;
			public int size;
			public int style;
			public int transparency;
			public int innerRadius;
		}

		// The object of the message type objectType with this id is gone from the map.
		public struct strMsgRemove
		{
			public int length;
			public defMsgActions msgType;
			public defMsgActions objectType;
			public int id;
		}

		[StructLayout(LayoutKind.Explicit)]
		public struct strMsgSettings
		{
			[FieldOffset(0)] public int length;
			[FieldOffset(4)] public defMsgActions msgType;
			[FieldOffset(8)] public bool chkShowInitOrder;
			[FieldOffset(9)] public bool chkSnapIcons;
			[FieldOffset(10)] public bool chkCountSquares;
			[FieldOffset(11)] public bool chkCountCombatOnly;
			[FieldOffset(12)] public bool chkCountChebyshev;
			[FieldOffset(13)] public bool chkCountSaga;
			[FieldOffset(14)] public bool chkLighting4e;
			[FieldOffset(15)] public bool chkInitiativeD10;
			[FieldOffset(16)] public bool chkShadowyIncreaseShadowy;
			[FieldOffset(17)] public bool chkGMRollsPrivate;
			[FieldOffset(18)] public bool chkShowMonsterStats;
			[FieldOffset(19)] public bool chkLockPCIcons;
			[FieldOffset(20)] public bool chkNetworkDebug;
			[FieldOffset(21)] public bool chkPathUnitOne;
			[FieldOffset(22)] public bool chkAllowPlayersDamageHealIcons;
			[FieldOffset(23)] public bool chkHideMonsterDamage;
			[FieldOffset(24)] public int CombatTimerSeconds;
		}

		// A sound file's name, size and date: asks whether a player has it, the player's answer
		// (response 0: needs it, 1: has it), or plays it.
		public struct strMsgSound
		{
			public int length;
			public defMsgActions msgType;
			public fixed sbyte fileName[260];				// at byte 8
			public int fileSize;
			public fixed sbyte fileDate[64];
			public int response;
		}

		// A chat line in UTF-8 for a channel, from userID; toUserID 0 is everyone in the channel.
		public struct strMsgChat
		{
			public int length;								// 24 + textLength
			public defMsgActions msgType;
			public int channelID;
			public int userID;
			public int toUserID;
			public int textLength;
			public fixed sbyte text[4096];
		}

		// userID is typing in channelID.
		public struct strMsgTyping
		{
			public int length;
			public defMsgActions msgType;
			public int userID;
			public int channelID;
		}

		public struct strMsgCurrentCombatant
		{
			public int length;
			public defMsgActions msgType;
			public int iconID;
			public int round;
			public int timerSeconds;						// 0: no countdown
		}

		// A piece of a file: fileSize bytes in all, dataLength of them from offset.
		public struct strMsgFile
		{
			public int length;								// 368 + dataLength
			public defMsgActions msgType;
			public int fileType;
			public int fileSize;
			public int offset;
			public int dataLength;
			public fixed sbyte fileName[260];
			public fixed sbyte fileDate[84];
			public fixed byte data[8192];
		}

		// Text packets: a list of ids or names separated by ';'.
		public struct strMsgText
		{
			public int length;
			public defMsgActions msgType;
			public int id;
			public int textLength;
			public fixed sbyte text[8192];
		}

		[StructLayout(LayoutKind.Explicit)]
		public struct strMsgShape
		{
			[FieldOffset(0)] public int length;					// 404 + 8 per point
			[FieldOffset(4)] public defMsgActions msgType;
			[FieldOffset(8)] public int id;
			[FieldOffset(12)] public defShapeType type;
			[FieldOffset(16)] public int insertAfterID;
			[FieldOffset(20)] public int borderColor;
			[FieldOffset(24)] public int borderWidth;
			[FieldOffset(28)] public int fillColor;
			[FieldOffset(32)] public int angle10;
			[FieldOffset(36)] public float hScale;
			[FieldOffset(40)] public float vScale;
			[FieldOffset(44)] public int baseWidth;
			[FieldOffset(48)] public int baseHeight;
			[FieldOffset(52)] public int centerX;
			[FieldOffset(56)] public int centerY;
			[FieldOffset(60)] public int transparency;
			[FieldOffset(64)] public int numPoints;				// -1: no points sent
			[FieldOffset(68)] public int fileSize;
			[FieldOffset(72)] public bool add;
			[FieldOffset(73)] public bool border;
			[FieldOffset(74)] public bool fill;
			[FieldOffset(75)] public bool useImage;
			[FieldOffset(76)] public bool aboveGrid;
			[FieldOffset(77)] public bool loop;
			[FieldOffset(78)] public bool locked;
			[FieldOffset(80)] public fixed sbyte fileName[260];
			[FieldOffset(340)] public fixed sbyte fileDate[64];
			[FieldOffset(404)] public fixed int points[1000];		// x, y per point
		}
	}

	public unsafe struct CClientInfo
	{
		public uint userID;							// the client's user id
		public int socket;							// handle into Module1's socket table
		public int valid;
	}

	public unsafe struct CClientSocketMGR
	{
		public uint numOfClients;
		public CClientInfo* clients;
	}

	public unsafe struct Network
	{
		public CClientSocketMGR clientSocketMGR;
	}
}
