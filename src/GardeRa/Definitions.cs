// The files in the global namespace use the GardeRa types (CMapIcon, CFileItem ...) by their plain names.
global using GardeRa;

namespace GardeRa
{
	// frmLight's type list shows the types in this order.
	public enum defLightType
	{
		eFull,
		eShadowy,
		eDarkvision,
		eAmbient,
		eDiminishedAmbient
	}

	public enum defAmbientLightType
	{
		eNone,
		eFull,
		eShadowy,
		eDarkness
	}

	public enum defCombatStatus
	{
		eNormal,
		eDelaying,
		eReadied,
		eOut,
		COMBAT_STATUS_DISABLED		// Icon not in combat
	}

	public enum defWallType
	{
		Wall,
		Darkness,
		Shadow,
		Diminished
	}

	public enum defMapMode
	{
		Idle,
		PlotWall,
		MapBuilder,
		PlotPolygon,
		ResizeMap,
		ChooseCurseCarrier,
		ChooseQuarry,
		AssociateMacroTab,
		PlotPath					// left clicks add cells to mapInfo.path
	}

	// frmMain.mapMouseMode is a plain int, so these are int constants.
	public class defMapMouseMode
	{
		public const int mouseNormal = 0;
		public const int mouseSelectRect = 1;		// drawing a rectangle that selects icons
		public const int mouseDragIcons = 2;
		public const int mouseDragLight = 3;
		public const int mouseDragWallVertex = 4;
		public const int mouseRotateLight = 5;		// the next left click turns the light
		public const int mouseDrawShape = 10;		// a map builder tool drawing a new shape
		public const int mouseMoveShape = 11;		// the selected shape following the mouse
		public const int mouseResizeShape = 12;		// the selected shape's corner handle
	}

	public enum defShapeType
	{
		stRectangle,
		stEllipse,
		stPolygon,
		stFreehand,
		stPolyline
	}

	public enum defShadowMode
	{
		smNone
	}

	public enum defFileType
	{
		FILE_TYPE_UNKNOWN = 0,
		Image = 1,
		eVisualAid = 2,
		eSound = 7					// frmSounds sends sound files with type 7
	}

	public enum defIndicatorType
	{
		INDICATOR_TYPE_ICON,
		INDICATOR_TYPE_LANMETRA_LOGO,
		Wall
	}

	public enum defGridType
	{
		Square,
		HexHoriz,
		HexVert
	}

	public enum defPathType
	{
	}

	// The message type at offset 4 of every packet.
	public enum defMsgActions
	{
		eNone,
		eAddLight,
		eMoveLight,
		eWall,
		eShape,
		eCombatantList,
		ePlayerList,
		eSettings,
		eSoundQuery,
		eSoundReply,
		ePlaySound,
		eChat,
		eTyping,
		eCurrentCombatant,
		eIconInfo,
		eJoin,						// a player's name, to the host
		eWelcome,					// the player's user id and the campaign's name, from the host
		ePlayers,					// everyone's "id,name,colour,gm;" from the host
		eKeepAlive,
		eFile,						// a piece of a file
		eFileRequest,				// a player asks for a file it lacks
		eMap,
		eRemove,					// an object of the map is gone
		eVisualAid,
		ePathInfo,					// a movement path or ruler (strMsgPathInfo)
		eInfoBox,
		eEffect
	}

	public class defConst
	{
		public const long intervalCheckForTyping = 2000;		// milliseconds
	}
}
