/*
 * Declares the main window's controls and a large set of public state fields, and gives every
 * state field its starting value in the constructor before the controls are built. The constructor
 * reads the current UTC time first, because the first typing-flag deadline is computed from that
 * reading. Most counters and context IDs start at zero and most references start null, but a few
 * values are sentinels: -1 for the current map, mouse position and typing channel, and
 * long.MaxValue for the combat timer. Closing is gated by allowClose: a close the user starts is
 * cancelled while it is false, and any close that goes through first raises the combat dialog's
 * flag and then saves the INI file. The fields are public, so other classes can read and change
 * this state directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Net.Sockets;

namespace GardeRa
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Control fields stay null until InitializeComponent, the last call in the constructor,
        /// creates them, so the constructor body never touches a control, only form properties and
        /// plain state fields.
        /// </summary>
        private MenuStrip menuStripMain;
        private ContextMenuStrip contextMacro;
        private ToolStripMenuItem mnuInsertMacro;
        private ToolStripMenuItem mnuEditMacro;
        private ContextMenuStrip contextMacroGroup;
        private ToolStripMenuItem mnuNewMacro;
        private ToolTip toolTipMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ContextMenuStrip contextMacroTab;
        private ToolStripMenuItem mnuNewTab;
        private ToolStripMenuItem mnuRenameTab;
        private ToolStripMenuItem mnuRemoveTab;
        private ToolStripMenuItem mnuLoadTab;
        private ToolStripMenuItem mnuSaveTab;
        private Button btnNewTab;
        private Button btnLoadTab;
        private ToolStripMenuItem sessionToolStripMenuItem;
        private ToolStripMenuItem mnuHost;
        private ToolStripMenuItem mnuConnect;
        private ToolStripMenuItem mnuDisconnect;
        private ToolStripMenuItem mnuExit;
        /// <summary>
        /// The Windows Forms timer is named in full; it raises Tick through the message loop on the
        /// UI thread, so a Tick handler can update controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer timerNetwork;
        private VScrollBar vScrollPicture;
        private HScrollBar hScrollPicture;
        private Button btnResize;
        private TreeView treePlayers;
        private Label lblPlayers;
        private Label lblVersion;
        private Button btnColor;
        private PictureBox picMap;
        private ContextMenuStrip contextMap;
        private ToolStripMenuItem mnuPlaceIcon;
        private ToolStripMenuItem mnuModifyIcon;
        private ToolStripMenuItem mnuRemoveIcon;
        private ToolStripSeparator mnuPlaceSeparator;
        private ToolStripMenuItem mnuAttack;
        private ToolStripMenuItem mnuRollInitiative;
        private ToolStripMenuItem mnuHealIcon;
        private ToolStripMenuItem mnuDamageIcon;
        private ToolStripMenuItem mnuPlotPath;
        private ToolStripMenuItem mnuAdvanceTurn;
        private ToolStripMenuItem mnuCombatStatus;
        private ToolStripMenuItem mnuAttackArrow;
        private ToolStripMenuItem mnuMarker;
        private ToolStripMenuItem mnuEffects;
        private CheckBox chkOOC;
        private ToolStripMenuItem mnuGiveCharacter;
        private ToolStripMenuItem playersToolStripMenuItem;
        private ToolStripMenuItem mnuCharacterBelongsTo;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator mnuTabMacroSep3;
        private ImageList imageListPlayers;
        private ProgressBar pbDownload;
        private Label lblDownload;
        private Label lblDebug;
        private CheckBox chkGrid;
        private ToolStripMenuItem mnuRevealPath;
        private ToolStripMenuItem mnuHidePath;
        private ToolStripMenuItem mnuSnapToHere;
        private ToolStripMenuItem mnuMovePCsHere;
        private ToolStripMenuItem mnuClearArrow;
        private Button btnCombat;
        private Button btnCombatFrm;
        private CheckBox chkPC;
        private ToolStripSeparator mnuIconSeparator;
        private ToolStripSeparator mnuHostSeparator;
        private ToolStripSeparator mnuCombatSeparator;
        private ToolStripMenuItem mnuPlaceInfo;
        private ToolStripMenuItem mnuModifyInfo;
        private ToolStripMenuItem mnuRemoveInfobox;
        private ToolStripMenuItem mnuNew;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuLoadCampaign;
        private ToolStripMenuItem mnuSaveCampaign;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuExportCampaign;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuNewMap;
        private ToolStripMenuItem mnuNewCampaign;
        private ToolStripMenuItem mnuNewPortrait;
        private ToolStripMenuItem mnuNewMonster;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mnuMap;
        private ToolStripMenuItem mnuLoadMap;
        private ToolStripMenuItem mnuNewMap2;
        private ToolStripSeparator mnuMainSeparator;
        private ToolStripMenuItem mnuCloseCampaign;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem mnuAdjustGrid;
        private CheckBox chkOcclusion;
        private ToolStripMenuItem mnuMakeVisible;
        private ToolStripMenuItem mnuFindIcon;
        private ToolStripMenuItem mapToolStripMenuItem;
        private ContextMenuStrip contextPath;
        private ToolStripMenuItem mnuPathBackOne;
        private ToolStripMenuItem mnuPathStartOver;
        private ToolStripMenuItem mnuPathCancel;
        private ToolStripMenuItem mnuPathFinish;
        private ContextMenuStrip contextOcclude;
        private ToolStripMenuItem mnuRevealSwitch;
        private ToolStripMenuItem mnuHideSwitch;
        private ToolStripMenuItem mnuDoneOcclude;
        private ToolStripMenuItem mnuClearPath;
        private ToolStripMenuItem mnuPathFinishMoveIcon;
        private ToolStripSeparator mnuMacroTypeSeparator;
        private ToolStripMenuItem mnuSwitchCharMacro;
        private ToolStripMenuItem mnuSwitchMonsterMacro;
        private ContextMenuStrip contextEmptyMacro;
        private ToolStripMenuItem mnuCharacters;
        private ToolStripMenuItem mnuMonsters;
        private TabControl tabMonsterMacro;
        private ToolStripMenuItem mnuPlaceEffect;
        private ToolStripMenuItem mnuModifyEffect;
        private ToolStripMenuItem mnuTriggeredAction;
        private ToolStripMenuItem mnuEndDelay;
        private ToolStripMenuItem mnuAddSpell;
        private ToolStripMenuItem mnuFindCurrentComb;
        private TrackBar trkZoom;
        private Panel pnlSketch;
        private Button btnSketchBlue;
        private Button btnSketchGreen;
        private Button btnSketchRed;
        private Button btnSketchBlack;
        private PictureBox pbSketchCurrent;
        private Button btnSketchDone;
        private ToolStripMenuItem mnuSketchMode;
        private ContextMenuStrip contextPlayers;
        private ToolStripMenuItem mnuBootPlayer;
        private CheckBox chkAllowPlayers;
        private ToolStripMenuItem mnuChangePassword;
        private TabControl tabChats;
        private TabPage tabChatMain;
        private ToolStripMenuItem mnuExportIcon;
        private ToolStripMenuItem mnuHideAll;
        private ToolStripMenuItem mnuSettings;
        private Panel pnlGridRect;
        private Button btnGridRectDone;
        private Button btnGridRectCancel;
        private Label label1;
        private ListBox lstRectWidth;
        private ToolStripMenuItem mnuAdjustGridRect;
        /// <summary>
        /// lblSquareSize is the only control field declared public, so code outside this form can
        /// reach this label directly while every other control stays private.
        /// </summary>
        public Label lblSquareSize;
        private Label label2;
        private ToolStripMenuItem mnuMoveToBack;
        /// <summary>
        /// Also a Windows Forms timer, so its Tick runs on the UI thread and cannot overlap a
        /// timerNetwork Tick.
        /// </summary>
        private System.Windows.Forms.Timer timerMap;
        private ToolStripMenuItem mnuResources;
        private ToolStripMenuItem mnuNewCommonMonster;
        private ToolStripMenuItem mnuCommonPortraits;
        private Panel pnlSelectedIcons;
        private Label lblSelectedIcons;
        private Panel pnlMapMode;
        private Label lblMapMode;
        private ToolStripMenuItem mnuSendTell;
        private ToolStripMenuItem mnuIconEffects;
        private ContextMenuStrip contextText;
        private ToolStripMenuItem mnuCopyText;
        private Panel pnlMore;
        private Label label3;
        private ToolStripMenuItem mnuOpenCampaignFolder;
        private ToolStripMenuItem mnuExploredSwitch;
        private ToolStripMenuItem mnuSetAllRevealed;
        private ToolStripMenuItem mnuSetAllExplored;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem mnuLighting;
        private ContextMenuStrip contextLighting;
        private ToolStripMenuItem addLightToolStripMenuItem;
        private ToolStripMenuItem mnuPlotWall;
        private ToolStripMenuItem mnuInsertVertex;
        private Panel pnlLighting;
        private Label label4;
        private ListBox lstAmbientLight;
        private Button btnLightingDone;
        private ContextMenuStrip contextWallVertex;
        private ToolStripMenuItem completeLoopToolStripMenuItem;
        private ToolStripMenuItem breakLoopToolStripMenuItem;
        private ToolStripMenuItem deletePointToolStripMenuItem;
        private ToolStripMenuItem mnuModifyLight;
        private ToolStripMenuItem mnuRemoveLight;
        private ToolStripSeparator mnuWallSeparator;
        private CheckBox chkLighting;
        private Button btnDrag;
        private ToolStripMenuItem mnuModifyLight1;
        private ToolStripMenuItem mnuRemoveLight1;
        private ToolStripMenuItem mnuAttachLight1;
        private ToolStripMenuItem mnuAttachLight;
        private ToolStripMenuItem mnuFlipFacing;
        private ToolStripMenuItem mnuActivateWall;
        private ToolStripMenuItem mnuRemoveVertex;
        private ToolStripMenuItem mnuContinueWallPlot;
        private ToolStripMenuItem mnuBreakWallLoop;
        private ToolStripMenuItem mnuRemoveWall;
        private ToolStripMenuItem mnuFullLightTo;
        private CheckBox chkFPS;
        private ToolStripMenuItem mnuSplitWall;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem mnuHostThroughProxy;
        private ToolStripMenuItem mnuServeAsProxy;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem mnuIconSay;
        private ToolStripMenuItem mnuShowWallIndicator;
        private Panel pnlMapBuild;
        /// <summary>
        /// Sixteen colour picture boxes, colorBox1 through colorBox16, the same count as the
        /// colorHistory array the constructor allocates.
        /// </summary>
        private PictureBox colorBox4;
        private PictureBox colorBox3;
        private PictureBox colorBox2;
        private PictureBox colorBox1;
        private PictureBox colorBox16;
        private PictureBox colorBox15;
        private PictureBox colorBox14;
        private PictureBox colorBox13;
        private PictureBox colorBox12;
        private PictureBox colorBox11;
        private PictureBox colorBox10;
        private PictureBox colorBox9;
        private PictureBox colorBox8;
        private PictureBox colorBox7;
        private PictureBox colorBox6;
        private PictureBox colorBox5;
        private PictureBox fillColor;
        private PictureBox borderColor;
        private CheckBox chkSnapToGrid;
        private CheckBox chkFill;
        private CheckBox chkBorder;
        private Button btnMapBuildDone;
        private ToolStripMenuItem mnuMapBuilder;
        private ContextMenuStrip contextMapBuilder;
        private ToolStripMenuItem mnuPlaceStamp;
        private ToolStripMenuItem mnuDrawShapes;
        private ToolStripSeparator mnuShapeSeparator;
        private ToolStripMenuItem mnuModifyShape;
        private ToolStripMenuItem mnuDeleteShape;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuExitMapBuilder;
        private ToolStripMenuItem mnuShapeLocked;
        private ToolStripMenuItem mnuShapeAboveGrid;
        private ToolStripMenuItem mnuShapeToBack;
        private ToolStripMenuItem mnuShapeToFront;
        private ToolStripMenuItem mnuFlipShapeHorizontal;
        private ToolStripMenuItem mnuFlipShapeVertical;
        private ToolStripMenuItem mnuPlaceTestRectangle;
        private ToolStripMenuItem mnuTestPlaceEllipse;
        private CheckBox chkClosedLoop;
        private CheckBox chkAboveGrid;
        private Panel pnlMapBuild2;
        private CheckBox chkEllipse;
        private CheckBox chkBox;
        private CheckBox chkPlot;
        private CheckBox chkFreehand;
        private ListBox lstBorderWidth;
        private Label lblTransparency;
        private TrackBar trkTransparency;
        private ToolStripMenuItem mnuBelowGrid;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator mnuShapeVertexSeparator;
        private ToolStripMenuItem mnuInsertPlotPoint;
        private ToolStripMenuItem mnuDeletePlotPoint;
        private ToolStripMenuItem mnuBreakPlotLoop;
        private ToolStripMenuItem mnuContinuePlot;
        private ToolStripMenuItem mnuSplitPlot;
        private ToolStripSeparator mnuWallTypeSeparator;
        private ToolStripMenuItem mnuShadowWall;
        private ToolStripMenuItem mnuDarknessArea;
        private ToolStripMenuItem mnuShadowArea;
        private ToolStripMenuItem mnuDiminishedArea;
        private Panel pnlEnterName;
        private Label lblEnterName;
        private ToolStripMenuItem mnuRedefineMapEdge;
        private ToolStripMenuItem mnuMapManager;
        private ToolStripMenuItem mnuTagArrows;
        private ToolStripMenuItem mnuMarkedBy;
        private ToolStripMenuItem mnuClearMarking;
        private ToolStripMenuItem mnuCursedBy;
        private ToolStripMenuItem mnuClearCurse;
        private ToolStripMenuItem mnuMarkQuarry;
        private ToolStripMenuItem mnuClearQuarry;
        private PictureBox picGridSettings;
        private ToolStripMenuItem mnuDoneShapes;
        private ToolStripMenuItem mnuAssociateTabIcon;
        private ToolStripMenuItem mnuSelectMacroTab;
        private ContextMenuStrip contextConditions;
        private ToolStripMenuItem mnuBlinded;
        private ToolStripMenuItem mnuConfused;
        private ToolStripMenuItem mnuCowering;
        private ToolStripMenuItem mnuDazed;
        private ToolStripMenuItem mnuEntangled;
        private ToolStripMenuItem mnuFrightened;
        private ToolStripMenuItem mnuGrappled;
        private ToolStripMenuItem mnuNauseated;
        private ToolStripMenuItem mnuParalyzed;
        private ToolStripMenuItem mnuProne;
        private ToolStripMenuItem mnuShaken;
        private ToolStripMenuItem mnuSickened;
        private ToolStripMenuItem mnuSleeping;
        private ToolStripMenuItem mnuStunned;
        private ToolStripMenuItem mnuDying;
        private ToolStripMenuItem mnuDeafened;
        private ToolStripMenuItem mnuFatigued;
        private ToolStripMenuItem mnuSlowed;
        private ToolStripMenuItem mnuAlterCurrentCombatant;
        private ToolStripMenuItem mnuSetCurrentCombatant;
        private ToolStripMenuItem mnuResetBeginningRound;
        private ContextMenuStrip contextCombatMode;
        private ToolStripMenuItem mnuCombatModeNormal;
        private ToolStripMenuItem mnuCombatModeDelaying;
        private ToolStripMenuItem mnuCombatModeReadied;
        private ToolStripMenuItem mnuCombatModeOut;
        private ToolStripMenuItem mnuClearAllConditions;
        private ToolStripMenuItem mnuBringShapeUpOne;
        private ToolStripMenuItem mnuMoveShapeDownOne;
        private Panel pnlVisualAids;
        private Label label5;
        private Button btnExpandVisual;
        private Button btnOpenVisual;
        private ContextMenuStrip contextVisualAid;
        private ToolStripMenuItem mnuSendVisualAid;
        private ToolStripMenuItem mnuPublicVisualAid;
        private ToolStripMenuItem mnuRemoveVisualAid;
        private ToolStripMenuItem mnuModifyVisualAid;
        private ToolStripMenuItem mnuNewVisualAid;
        private ToolStripMenuItem mnuVisualTestButton;
        private ToolStripSeparator mnuSendVisualSep;
        private ToolStripSeparator mnuMakePublicSep;
        private ToolStripSeparator mnuVisualSep;
        private ToolStripSeparator mnuModeSep;
        private ToolStripMenuItem mnuTriggeredAction2;
        private ToolStripMenuItem mnuEndDelay2;
        private ToolStripMenuItem mnuAddSpell2;
        private ToolStripMenuItem mnuRulerPath;
        private Panel pnlResizeH;
        private Panel pnlResizeV;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuExitLighting;
        private ToolStripMenuItem mnuRotateLight;
        private ImageList imageListVisualAids;
        private TreeView treeVisualAids;
        private ToolStripMenuItem mnuRemoveMarker;
        private ToolStripMenuItem mnuRemoveEffect;
        private ToolStripSeparator sToolStripMenuItem;
        private ToolStripMenuItem mnuVisitRenmeFenForum;
        private ToolStripMenuItem mnuVisitRenmeFenDownload;
        private ToolStripMenuItem mnuUpdateRenmeFenLaunch;
        private CheckBox chkIconHighlight;
        private ToolStripMenuItem mnuMoveBackOne;
        private ToolStripMenuItem mnuActivateLight;
        private ToolStripMenuItem mnuShowAreaEffect;
        private ToolStripMenuItem mnuPasteClipboard;
        private ToolStripSeparator separatorPaste;
        private ToolStripMenuItem mnuCopyToClipboard;
        private ToolStripMenuItem mnuActivateWall1;
        private ToolStripMenuItem mnuCopyToClipboard1;
        private ToolStripMenuItem mnuPasteClipboard1;
        private ToolStripSeparator lightingClipboardSeparator;
        private ToolStripMenuItem mnuMapBuildCopy;
        private ToolStripMenuItem mnuMapBuildPaste;
        private ToolStripSeparator mapBuildClipboardSeparator;
        private Panel pnlOcclusions;
        private Label label6;
        private CheckBox chkOcclusionBox;
        private CheckBox chkOcclusionFreehand;
        private Button btnOcclusionDone;
        private CheckBox chkOcclusionExplored;
        private CheckBox chkOcclusionHide;
        private CheckBox chkOcclusionReveal;
        private ToolStripMenuItem mnuActivateLight1;
        private PictureBox picOcclusionSettings;
        private Panel pnlOcclusionColor;
        /// <summary>
        /// Five occlusion colour picture boxes, declared separately from the sixteen map-builder
        /// colour boxes.
        /// </summary>
        private PictureBox picOcclusionColor3;
        private PictureBox picOcclusionColor2;
        private PictureBox picOcclusionColor1;
        private PictureBox picOcclusionColor4;
        private PictureBox picOcclusionColor5;
        private TabControl tabMacroSubTabs;
        private ContextMenuStrip contextMacroSubTab;
        private ToolStripMenuItem mnuSubTabMoveMacrosToFolder;
        private ToolStripMenuItem mnuSubTabMoveLeft;
        private ToolStripMenuItem mnuSubTabMoveRight;
        private ToolStripSeparator mnuSubTabSeparator;
        private ToolStripMenuItem mnuMoveMacroToFolder;
        private ToolStripSeparator contextMacroSeparator1;
        private ToolStripMenuItem mnuSound;
        private CheckBox chkSounds;
        private ToolStripMenuItem fontSizeToolStripMenuItem;
        private ToolStripMenuItem mnuChatFontSize8pt;
        private ToolStripMenuItem mnuChatFontSize10pt;
        private ToolStripMenuItem mnuChatFontSize12pt;
        private ToolStripMenuItem mnuFullScreen;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem mnuShowMBIndicators;
        private ContextMenuStrip contextChannelTab;
        private ToolStripMenuItem mnuLeaveChannel;
        private ToolStripSeparator mnuInviteSeparator;
        private ToolStripMenuItem mnuInviteToChannel;
        private ToolStripMenuItem mnuMacroVariables;
        private ToolStripMenuItem mnuNewMacroVariable;
        private ToolStripSeparator separatorMacroVariable;
        private ToolStripMenuItem mnuAttachEffectToIcon;
        private ToolStripMenuItem mnuRemoveMacroVariable;
        private Label lblLightPointsLeft;
        private Panel pnlShapePlotPoints;
        private Label lblShapePointsLeft;
        private ToolStripMenuItem mnuClearAllText;
        private Panel pnlCombatTimer;
        private Label lblCombatTimerSeconds;
        private ToolStripMenuItem mnuRemoveAllMarkers;
        private ToolStripMenuItem mnuRemovePlayerMarkers;
        private ToolStripMenuItem mnuGrantCoGM;
        private ToolStripMenuItem mnuRemoveAllMacroVariables;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem mnuGridTypeSquare;
        private ToolStripMenuItem mnuGridTypeHexHoriz;
        private ToolStripMenuItem mnuGridTypeHexVert;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem mnuDeleteMacro;
        private RichTextBox richChatOut;
        private TextBox txtChatEntry;
        private TabControl tabMacro;
        private PictureBox grpMacro;
        private VScrollBar vScrollMacro;
        /// <summary>
        /// In the designer convention, this container holds non-visual components such as timers,
        /// tooltips and image lists so that they can be disposed together with the form.
        /// </summary>
        private IContainer components;

        public frmMain()
        {
            // Scrolling of the form itself is switched off; the map picture has its own scroll bar
            // fields, vScrollPicture and hScrollPicture.
            this.AutoScroll = false;
            // ClientSize measures only the inside of the window, while MinimumSize bounds the
            // whole window including border and title bar. The form then opens maximized, so the
            // working area of the screen sets its first size.
            this.ClientSize = new Size(1861, 1058);
            this.MinimumSize = new Size(1920, 1080);
            this.WindowState = FormWindowState.Maximized;
            // Must run before the typing deadline further down, which adds an interval to this
            // value; placed after it, that deadline would be computed from 0. UTC Unix
            // milliseconds do not jump with time-zone or daylight-saving changes.
            currentTimeNetworkTick = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // Every collection field is given a fresh empty ArrayList here, so later code can add
            // to these lists without first checking for null.
            chatChannels = new ArrayList();
            draggingMacro = false;
            macroDown = false;
            currentMacro = null;
            dragX = 0;
            dragY = 0;
            currentCharacter = null;
            characters = new ArrayList();
            monsters = new ArrayList();
            allowClose = false;
            chatFlash = null;
            playerList = null;
            okToPaint = false;
            allowSize = false;
            contextCharacterID = 0;
            contextMacroID = 0;
            contextSubTabText = "";
            // Macro button layout counts are fixed integers here, 8, 12 and 5, and are not derived
            // from any control size at construction.
            macroButtonShowRowQty = 8;
            macroListHeightAdjust = 0;
            macroButtonRowQty = 12;
            macroButtonColumnQty = 5;
            tabDeleted = null;
            oldWidth = 0;
            oldHeight = 0;
            oldPicMapWidth = 0;
            oldPicMapHeight = 0;
            oldPicMapTop = 0;
            picTopDiff = 0;
            picRightDiff = 0;
            fileRegistry = new CFileRegistry();
            // Dialog references start null. OnFormClosing writes to combatDlg without a null
            // check, so combatDlg has to be assigned before any close can go through.
            iconDlg = null;
            combatDlg = null;
            infoBoxDlg = null;
            editMacroDlg = null;
            iconPCDlg = null;
            soundDlg = null;
            currentCampaign = null;
            mapInfo = null;
            // 1.0f is the neutral zoom factor: multiplying a coordinate by it leaves the
            // coordinate unchanged.
            mapZoom = 1.0f;
            // currentMapID starts at -1, while contextMapID and the other context IDs start at 0.
            // A test against -1 can therefore tell that no current map has been set since
            // construction.
            currentMapID = -1;
            contextMapID = 0;
            mouseMapX = 0;
            mouseMapY = 0;
            oldMouseMapX = 0;
            oldMouseMapY = 0;
            // A mouse position inside a picture box's client area is never negative, so -1 here
            // cannot be mistaken for a real recorded position.
            mousePicX = -1;
            mousePicY = -1;
            contextMapX = 0;
            contextMapY = 0;
            contextPicMapX = 0;
            contextPicMapY = 0;
            ctrlMapX = 0;
            ctrlMapY = 0;
            ctrlMapX2 = 0;
            ctrlMapY2 = 0;
            contextScrollH = 0;
            contextScrollV = 0;
            // mapMouseMode is an int and takes this value without a cast, so
            // defMapMouseMode.mouseNormal must be an integer constant and not an enum member.
            mapMouseMode = defMapMouseMode.mouseNormal;
            mapDown = false;
            shiftDown = false;
            mouseInPic = false;
            contextIconID = 0;
            contextInfoBoxID = 0;
            contextEffectID = 0;
            contextLightID = 0;
            contextIndicatorID = 0;
            contextMarkerID = 0;
            contextAngle10 = 0;
            contextShapeID = 0;
            contextTabName = "";
            contextTabCharacter = false;
            // Scale factors start at 1, the neutral value, so a ratio taken against them before
            // any change leaves sizes as they are.
            oldHScale = 1;
            oldVScale = 1;
            contextMarkedIDs = "";
            // mapMode is typed defMapMode, unlike the int mapMouseMode above, so only defMapMode
            // values can be stored in it.
            mapMode = defMapMode.Idle;
            // Every "current" map object reference starts null, so code that reads one must allow
            // for nothing having been picked yet.
            currentIcon = null;
            currentInfoBox = null;
            currentMarker = null;
            currentEffect = null;
            currentCorner = null;
            currentLight = null;
            currentWallVertex = null;
            currentIndicator = null;
            currentShape = null;
            currentSketch = null;
            lastHighlightedIcon = null;
            // FPS testing and echoing are both off at start-up.
            testFPS = false;
            echoFPS = false;
            cursorVisible = true;
            chatText = null;
            replyPlayerName = "";
            collectedPath = null;
            lastPathPointX = 0;
            lastPathPointY = 0;
            lastEraserX = 0;
            lastEraserY = 0;
            // If the clock read 1,000,000 ms and intervalCheckForTyping were 500, the first typing
            // flag would be due at 1,000,500 ms. The result depends on currentTimeNetworkTick
            // having been set earlier in the constructor.
            timeToSendNextTypingFlag = currentTimeNetworkTick + defConst.intervalCheckForTyping;
            // -1 here is a separate sentinel from the 0 used by the context IDs.
            lastTypingFlagChannelID = -1;
            settingsDlg = null;
            // Both grid corners start at the origin, the same value as default(Point), but are set
            // explicitly.
            gridCorner1 = new Point(0, 0);
            gridCorner2 = new Point(0, 0);
            gridSettings = null;
            oldMapSize10f = 0;
            oldMapGridX = 0;
            oldMapGridY = 0;
            oldIconX = 0;
            oldIconY = 0;
            drawMapAtTimerLoop = new CBool();
            // Four separate in-memory clipboards, each a new empty list held on the form and kept
            // apart from the Windows clipboard: one each for icons, lights, shapes and shadow
            // walls.
            iconClipboard = new ArrayList();
            lightClipboard = new ArrayList();
            shapeClipboard = new ArrayList();
            shadowWallClipboard = new ArrayList();
            pathVisible = false;
            pathRuler = false;
            pathPoints = null;
            macrosToAdd = new CCharacter();
            playerGridSettings = new ArrayList();
            contextWallID = 0;
            contextWallVertexIndex = 0;
            draggingWall = false;
            okToDrawMap = false;
            lastIconSayName = "";
            selectedFillImagePath = "";
            // Sixteen slots, each holding default(Color), which is Color.Empty with IsEmpty true.
            // This differs from Color.Black, whose alpha is 255.
            colorHistory = new Color[16];
            shapeSelectedImagePath = "";
            continuePlot = false;
            plotBorder = false;
            // Color.FromArgb with three arguments sets alpha to 255, so the default plot border is
            // opaque black with a width of 2.
            plotBorderColor = Color.FromArgb(0, 0, 0);
            plotBorderWidth = 2;
            plotAboveGrid = false;
            plotInsertAfterID = 0;
            // 255 is the top of the 0 to 255 alpha range. Passed as alpha to Color.FromArgb it
            // means fully opaque, and any value outside that range would make that call throw.
            shapeTransparency = 255;
            visualAidFormMgr = new CVisualAidFormMgr();
            // Horizontal and vertical resize-drag state starts idle: no mouse button is down, and
            // the context position and the min and max bounds are all 0.
            mouseDownResizeH = false;
            resizeHContextX = 0;
            resizeHMinX = 0;
            resizeHMaxX = 0;
            mouseDownResizeV = false;
            resizeVContextY = 0;
            resizeVMinY = 0;
            resizeVMaxY = 0;
            // No millisecond clock reading can exceed long.MaxValue, so a check such as now >=
            // combatTimerExpire stays false until a real expiry time is stored.
            combatTimerExpire = long.MaxValue;
            // One MemoryStream is created here and kept for the form's lifetime. It grows as data
            // is written and keeps its position between uses unless code resets it.
            tempMemoryStream = new MemoryStream();
            // Runs last, so any handler it triggers while building controls sees the state fields
            // above already set instead of at their defaults.
            InitializeComponent();
        }

        /// <summary>
        /// Closing the window by hand is blocked unless allowClose has been set first. Closes
        /// for any other reason, such as a Windows shutdown or a programmatic exit, and user closes
        /// after the flag is set, always save the INI file.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // In order to cancel closing.
            if (e.CloseReason == CloseReason.UserClosing && !allowClose)
            {
                // Cancelling keeps the window open, and on this path the INI file is not saved.
                e.Cancel = true;
            }
            else
            {
                // Raises the combat dialog's allowClose flag before SaveINIFile runs. combatDlg is
                // read with no null check here.
                combatDlg.allowClose = true;
                SaveINIFile();
            }
        }

        /// <summary>
        /// Macro drag state: both flags start false and the drag offsets start at 0 until a press
        /// records them.
        /// </summary>
        public bool draggingMacro;
        public bool macroDown;
        public Button currentMacro;
        public int dragX;
        public int dragY;
        public CCharacter currentCharacter;
        /// <summary>
        /// readonly fixes the list reference after construction, but items can still be added to or
        /// removed from the list.
        /// </summary>
        public readonly ArrayList characters;
        public readonly ArrayList monsters;
        /// <summary>
        /// Stays false from the constructor on. While it is false, OnFormClosing cancels every
        /// close the user starts.
        /// </summary>
        public bool allowClose;
        public CChatFlash chatFlash;
        public CPlayerList playerList;
        /// <summary>
        /// okToPaint, allowSize and, further down, okToDrawMap all start false, so each gate begins
        /// closed until other code opens it.
        /// </summary>
        public bool okToPaint;
        public bool allowSize;
        public int contextCharacterID;
        public int contextMacroID;
        public string contextSubTabText;
        public int macroButtonShowRowQty;
        public int macroListHeightAdjust;
        public int macroButtonRowQty;
        public int macroButtonColumnQty;
        public TabControl tabDeleted;
        public int oldWidth;
        public int oldHeight;
        public int oldPicMapWidth;
        public int oldPicMapHeight;
        public int oldPicMapTop;
        public int picTopDiff;
        public int picRightDiff;
        public CFileRegistry fileRegistry;
        public frmIcon iconDlg;
        /// <summary>
        /// OnFormClosing dereferences this field on every close that is not cancelled, so it needs
        /// a value before then.
        /// </summary>
        public frmCombat combatDlg;
        public frmInfoBox infoBoxDlg;
        public frmEditMacro editMacroDlg;
        public frmModifyIconPC iconPCDlg;
        public frmSounds soundDlg;
        public CCampaign currentCampaign;
        public CMapInfo mapInfo;
        public float mapZoom;
        public int currentMapID;
        public int contextMapID;
        public int mouseMapX;
        public int mouseMapY;
        public int oldMouseMapX;
        public int oldMouseMapY;
        public int mousePicX;
        public int mousePicY;
        public int contextMapX;
        public int contextMapY;
        public int contextPicMapX;
        public int contextPicMapY;
        public int ctrlMapX;
        public int ctrlMapY;
        public int ctrlMapX2;
        public int ctrlMapY2;
        public int contextScrollH;
        public int contextScrollV;
        /// <summary>
        /// An int field, not an enum, so any integer can be stored here; only the defMapMouseMode
        /// constants are assigned in the constructor.
        /// </summary>
        public int mapMouseMode;
        public bool mapDown;
        public bool shiftDown;
        public bool mouseInPic;
        public int contextIconID;
        public int contextInfoBoxID;
        public int contextEffectID;
        public int contextLightID;
        public int contextIndicatorID;
        public int contextMarkerID;
        public int contextAngle10;
        public int contextShapeID;
        public string contextTabName;
        public bool contextTabCharacter;
        public float oldHScale;
        public float oldVScale;
        public string contextMarkedIDs;
        public defMapMode mapMode;
        public CMapIcon currentIcon;
        public CMapInfoBox currentInfoBox;
        public CMapMarker currentMarker;
        public CMapEffect currentEffect;
        public CMapGridRectCorner currentCorner;
        public CMapLight currentLight;
        public CMapWallVertex currentWallVertex;
        public CMapIndicator currentIndicator;
        public CMapShape currentShape;
        public CMapSketch currentSketch;
        public CMapIcon lastHighlightedIcon;
        public bool testFPS;
        public bool echoFPS;
        public bool cursorVisible;
        public CChatText chatText;
        public string replyPlayerName;
        public ArrayList collectedPath;
        public int lastPathPointX;
        public int lastPathPointY;
        public int lastEraserX;
        public int lastEraserY;
        /// <summary>
        /// An absolute time in UTC Unix milliseconds on the same scale as currentTimeNetworkTick,
        /// first set to that tick plus defConst.intervalCheckForTyping.
        /// </summary>
        public long timeToSendNextTypingFlag;
        public int lastTypingFlagChannelID;
        public frmSettings settingsDlg;
        public Point gridCorner1;
        public Point gridCorner2;
        public CMapGridSettings gridSettings;
        public float oldMapSize10f;
        public int oldMapGridX;
        public int oldMapGridY;
        public int oldIconX;
        public int oldIconY;
        public CBool drawMapAtTimerLoop;
        /// <summary>
        /// Clipboard lists are public and not readonly, so other code may replace a whole list as
        /// well as change its contents.
        /// </summary>
        public ArrayList iconClipboard;
        public ArrayList lightClipboard;
        public ArrayList shapeClipboard;
        public ArrayList shadowWallClipboard;
        public bool pathVisible;
        public bool pathRuler;
        public ArrayList pathPoints;
        /// <summary>
        /// Like characters, monsters and playerGridSettings, this is readonly: the CCharacter
        /// object set in the constructor cannot be swapped, though its contents can change.
        /// </summary>
        public readonly CCharacter macrosToAdd;
        public readonly ArrayList playerGridSettings;
        public int contextWallID;
        public int contextWallVertexIndex;
        public bool draggingWall;
        public bool okToDrawMap;
        public string lastIconSayName;
        public string selectedFillImagePath;
        /// <summary>
        /// Allocated with sixteen entries to match colorBox1 through colorBox16. The field is not
        /// readonly, so the array can be replaced with one of another length.
        /// </summary>
        public Color[] colorHistory;
        public string shapeSelectedImagePath;
        public bool continuePlot;
        public bool plotBorder;
        public Color plotBorderColor;
        public int plotBorderWidth;
        public bool plotAboveGrid;
        public int plotInsertAfterID;
        /// <summary>
        /// Starts at 255, the opaque end of the alpha range; the trkTransparency control is a
        /// separate field that is not linked to it in the constructor.
        /// </summary>
        public int shapeTransparency;
        public CVisualAidFormMgr visualAidFormMgr;
        public bool mouseDownResizeH;
        public int resizeHContextX;
        public int resizeHMinX;
        public int resizeHMaxX;
        public bool mouseDownResizeV;
        public int resizeVContextY;
        public int resizeVMinY;
        public int resizeVMaxY;
        /// <summary>
        /// Compared in UTC milliseconds like the other time fields; long.MaxValue from the
        /// constructor means no expiry is pending.
        /// </summary>
        public long combatTimerExpire;
        /// <summary>
        /// A single reusable stream, so whatever writes to it shares its buffer and position with
        /// every other user of the field.
        /// </summary>
        public MemoryStream tempMemoryStream;
        /// <summary>
        /// Set in the constructor to an empty list, even though it is declared after all the other
        /// fields.
        /// </summary>
        public ArrayList chatChannels;
        /// <summary>
        /// Gets no value in the constructor, so it starts at the default 0 for a long, unlike
        /// currentTimeNetworkTick beside it.
        /// </summary>
        public long lastTimeNetworkTickRan;
        /// <summary>
        /// Set first in the constructor to the UTC Unix time in milliseconds; the first typing
        /// deadline is computed from this value.
        /// </summary>
        public long currentTimeNetworkTick;
    }
}
