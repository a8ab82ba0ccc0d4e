namespace GardeRa
{
	partial class frmMain
	{
		/// <summary>
		/// Creates and lays out the window's controls and wires their events. The constructor sets
		/// the window's size and state before this runs, so they are not set again here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.contextMacro = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuInsertMacro = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditMacro = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMacroGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuNewMacro = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMacroTab = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuNewTab = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRenameTab = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveTab = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLoadTab = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSaveTab = new System.Windows.Forms.ToolStripMenuItem();
			this.btnNewTab = new System.Windows.Forms.Button();
			this.btnLoadTab = new System.Windows.Forms.Button();
			this.sessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHost = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConnect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDisconnect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.timerNetwork = new System.Windows.Forms.Timer(this.components);
			this.vScrollPicture = new System.Windows.Forms.VScrollBar();
			this.hScrollPicture = new System.Windows.Forms.HScrollBar();
			this.btnResize = new System.Windows.Forms.Button();
			this.treePlayers = new System.Windows.Forms.TreeView();
			this.lblPlayers = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnColor = new System.Windows.Forms.Button();
			this.picMap = new System.Windows.Forms.PictureBox();
			this.contextMap = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuPlaceIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModifyIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlaceSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAttack = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRollInitiative = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHealIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDamageIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlotPath = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAdvanceTurn = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCombatStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAttackArrow = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMarker = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEffects = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOOC = new System.Windows.Forms.CheckBox();
			this.mnuGiveCharacter = new System.Windows.Forms.ToolStripMenuItem();
			this.playersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCharacterBelongsTo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuTabMacroSep3 = new System.Windows.Forms.ToolStripSeparator();
			this.imageListPlayers = new System.Windows.Forms.ImageList(this.components);
			this.pbDownload = new System.Windows.Forms.ProgressBar();
			this.lblDownload = new System.Windows.Forms.Label();
			this.lblDebug = new System.Windows.Forms.Label();
			this.chkGrid = new System.Windows.Forms.CheckBox();
			this.mnuRevealPath = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHidePath = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSnapToHere = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMovePCsHere = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClearArrow = new System.Windows.Forms.ToolStripMenuItem();
			this.btnCombat = new System.Windows.Forms.Button();
			this.btnCombatFrm = new System.Windows.Forms.Button();
			this.chkPC = new System.Windows.Forms.CheckBox();
			this.mnuIconSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuHostSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuCombatSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuPlaceInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModifyInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveInfobox = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLoadCampaign = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSaveCampaign = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExportCampaign = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuNewMap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNewCampaign = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNewPortrait = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNewMonster = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLoadMap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNewMap2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMainSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuCloseCampaign = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAdjustGrid = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOcclusion = new System.Windows.Forms.CheckBox();
			this.mnuMakeVisible = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFindIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextPath = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuPathBackOne = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPathStartOver = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPathCancel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPathFinish = new System.Windows.Forms.ToolStripMenuItem();
			this.contextOcclude = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuRevealSwitch = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHideSwitch = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDoneOcclude = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClearPath = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPathFinishMoveIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMacroTypeSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSwitchCharMacro = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSwitchMonsterMacro = new System.Windows.Forms.ToolStripMenuItem();
			this.contextEmptyMacro = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuCharacters = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMonsters = new System.Windows.Forms.ToolStripMenuItem();
			this.tabMonsterMacro = new System.Windows.Forms.TabControl();
			this.mnuPlaceEffect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModifyEffect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTriggeredAction = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEndDelay = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAddSpell = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFindCurrentComb = new System.Windows.Forms.ToolStripMenuItem();
			this.trkZoom = new System.Windows.Forms.TrackBar();
			this.pnlSketch = new System.Windows.Forms.Panel();
			this.btnSketchBlue = new System.Windows.Forms.Button();
			this.btnSketchGreen = new System.Windows.Forms.Button();
			this.btnSketchRed = new System.Windows.Forms.Button();
			this.btnSketchBlack = new System.Windows.Forms.Button();
			this.pbSketchCurrent = new System.Windows.Forms.PictureBox();
			this.btnSketchDone = new System.Windows.Forms.Button();
			this.mnuSketchMode = new System.Windows.Forms.ToolStripMenuItem();
			this.contextPlayers = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuBootPlayer = new System.Windows.Forms.ToolStripMenuItem();
			this.chkAllowPlayers = new System.Windows.Forms.CheckBox();
			this.mnuChangePassword = new System.Windows.Forms.ToolStripMenuItem();
			this.tabChats = new System.Windows.Forms.TabControl();
			this.tabChatMain = new System.Windows.Forms.TabPage();
			this.mnuExportIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHideAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlGridRect = new System.Windows.Forms.Panel();
			this.btnGridRectDone = new System.Windows.Forms.Button();
			this.btnGridRectCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lstRectWidth = new System.Windows.Forms.ListBox();
			this.mnuAdjustGridRect = new System.Windows.Forms.ToolStripMenuItem();
			this.lblSquareSize = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.mnuMoveToBack = new System.Windows.Forms.ToolStripMenuItem();
			this.timerMap = new System.Windows.Forms.Timer(this.components);
			this.mnuResources = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNewCommonMonster = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCommonPortraits = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlSelectedIcons = new System.Windows.Forms.Panel();
			this.lblSelectedIcons = new System.Windows.Forms.Label();
			this.pnlMapMode = new System.Windows.Forms.Panel();
			this.lblMapMode = new System.Windows.Forms.Label();
			this.mnuSendTell = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIconEffects = new System.Windows.Forms.ToolStripMenuItem();
			this.contextText = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuCopyText = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlMore = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.mnuOpenCampaignFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExploredSwitch = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetAllRevealed = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetAllExplored = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLighting = new System.Windows.Forms.ToolStripMenuItem();
			this.contextLighting = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addLightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlotWall = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInsertVertex = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlLighting = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.lstAmbientLight = new System.Windows.Forms.ListBox();
			this.btnLightingDone = new System.Windows.Forms.Button();
			this.contextWallVertex = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.completeLoopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.breakLoopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deletePointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModifyLight = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveLight = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWallSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.chkLighting = new System.Windows.Forms.CheckBox();
			this.btnDrag = new System.Windows.Forms.Button();
			this.mnuModifyLight1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveLight1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAttachLight1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAttachLight = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFlipFacing = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActivateWall = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveVertex = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuContinueWallPlot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBreakWallLoop = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveWall = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFullLightTo = new System.Windows.Forms.ToolStripMenuItem();
			this.chkFPS = new System.Windows.Forms.CheckBox();
			this.mnuSplitWall = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuHostThroughProxy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuServeAsProxy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuIconSay = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowWallIndicator = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlMapBuild = new System.Windows.Forms.Panel();
			this.colorBox4 = new System.Windows.Forms.PictureBox();
			this.colorBox3 = new System.Windows.Forms.PictureBox();
			this.colorBox2 = new System.Windows.Forms.PictureBox();
			this.colorBox1 = new System.Windows.Forms.PictureBox();
			this.colorBox16 = new System.Windows.Forms.PictureBox();
			this.colorBox15 = new System.Windows.Forms.PictureBox();
			this.colorBox14 = new System.Windows.Forms.PictureBox();
			this.colorBox13 = new System.Windows.Forms.PictureBox();
			this.colorBox12 = new System.Windows.Forms.PictureBox();
			this.colorBox11 = new System.Windows.Forms.PictureBox();
			this.colorBox10 = new System.Windows.Forms.PictureBox();
			this.colorBox9 = new System.Windows.Forms.PictureBox();
			this.colorBox8 = new System.Windows.Forms.PictureBox();
			this.colorBox7 = new System.Windows.Forms.PictureBox();
			this.colorBox6 = new System.Windows.Forms.PictureBox();
			this.colorBox5 = new System.Windows.Forms.PictureBox();
			this.fillColor = new System.Windows.Forms.PictureBox();
			this.borderColor = new System.Windows.Forms.PictureBox();
			this.chkSnapToGrid = new System.Windows.Forms.CheckBox();
			this.chkFill = new System.Windows.Forms.CheckBox();
			this.chkBorder = new System.Windows.Forms.CheckBox();
			this.btnMapBuildDone = new System.Windows.Forms.Button();
			this.mnuMapBuilder = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMapBuilder = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuPlaceStamp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDrawShapes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShapeSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuModifyShape = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeleteShape = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExitMapBuilder = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShapeLocked = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShapeAboveGrid = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShapeToBack = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShapeToFront = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFlipShapeHorizontal = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFlipShapeVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlaceTestRectangle = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTestPlaceEllipse = new System.Windows.Forms.ToolStripMenuItem();
			this.chkClosedLoop = new System.Windows.Forms.CheckBox();
			this.chkAboveGrid = new System.Windows.Forms.CheckBox();
			this.pnlMapBuild2 = new System.Windows.Forms.Panel();
			this.chkEllipse = new System.Windows.Forms.CheckBox();
			this.chkBox = new System.Windows.Forms.CheckBox();
			this.chkPlot = new System.Windows.Forms.CheckBox();
			this.chkFreehand = new System.Windows.Forms.CheckBox();
			this.lstBorderWidth = new System.Windows.Forms.ListBox();
			this.lblTransparency = new System.Windows.Forms.Label();
			this.trkTransparency = new System.Windows.Forms.TrackBar();
			this.mnuBelowGrid = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuShapeVertexSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuInsertPlotPoint = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeletePlotPoint = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBreakPlotLoop = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuContinuePlot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSplitPlot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWallTypeSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuShadowWall = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDarknessArea = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShadowArea = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDiminishedArea = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlEnterName = new System.Windows.Forms.Panel();
			this.lblEnterName = new System.Windows.Forms.Label();
			this.mnuRedefineMapEdge = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMapManager = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTagArrows = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMarkedBy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClearMarking = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCursedBy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClearCurse = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMarkQuarry = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClearQuarry = new System.Windows.Forms.ToolStripMenuItem();
			this.picGridSettings = new System.Windows.Forms.PictureBox();
			this.mnuDoneShapes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAssociateTabIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelectMacroTab = new System.Windows.Forms.ToolStripMenuItem();
			this.contextConditions = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuBlinded = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConfused = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCowering = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDazed = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEntangled = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFrightened = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGrappled = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNauseated = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuParalyzed = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuProne = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShaken = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSickened = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSleeping = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStunned = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDying = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeafened = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFatigued = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSlowed = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAlterCurrentCombatant = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetCurrentCombatant = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResetBeginningRound = new System.Windows.Forms.ToolStripMenuItem();
			this.contextCombatMode = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuCombatModeNormal = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCombatModeDelaying = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCombatModeReadied = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCombatModeOut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClearAllConditions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBringShapeUpOne = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMoveShapeDownOne = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlVisualAids = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.btnExpandVisual = new System.Windows.Forms.Button();
			this.btnOpenVisual = new System.Windows.Forms.Button();
			this.contextVisualAid = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuSendVisualAid = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPublicVisualAid = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveVisualAid = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModifyVisualAid = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNewVisualAid = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuVisualTestButton = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSendVisualSep = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMakePublicSep = new System.Windows.Forms.ToolStripSeparator();
			this.mnuVisualSep = new System.Windows.Forms.ToolStripSeparator();
			this.mnuModeSep = new System.Windows.Forms.ToolStripSeparator();
			this.mnuTriggeredAction2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEndDelay2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAddSpell2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRulerPath = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlResizeH = new System.Windows.Forms.Panel();
			this.pnlResizeV = new System.Windows.Forms.Panel();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExitLighting = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRotateLight = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListVisualAids = new System.Windows.Forms.ImageList(this.components);
			this.treeVisualAids = new System.Windows.Forms.TreeView();
			this.mnuRemoveMarker = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveEffect = new System.Windows.Forms.ToolStripMenuItem();
			this.sToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
			this.mnuVisitRenmeFenForum = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuVisitRenmeFenDownload = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUpdateRenmeFenLaunch = new System.Windows.Forms.ToolStripMenuItem();
			this.chkIconHighlight = new System.Windows.Forms.CheckBox();
			this.mnuMoveBackOne = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActivateLight = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowAreaEffect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPasteClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorPaste = new System.Windows.Forms.ToolStripSeparator();
			this.mnuCopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActivateWall1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopyToClipboard1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPasteClipboard1 = new System.Windows.Forms.ToolStripMenuItem();
			this.lightingClipboardSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMapBuildCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMapBuildPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.mapBuildClipboardSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.pnlOcclusions = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.chkOcclusionBox = new System.Windows.Forms.CheckBox();
			this.chkOcclusionFreehand = new System.Windows.Forms.CheckBox();
			this.btnOcclusionDone = new System.Windows.Forms.Button();
			this.chkOcclusionExplored = new System.Windows.Forms.CheckBox();
			this.chkOcclusionHide = new System.Windows.Forms.CheckBox();
			this.chkOcclusionReveal = new System.Windows.Forms.CheckBox();
			this.mnuActivateLight1 = new System.Windows.Forms.ToolStripMenuItem();
			this.picOcclusionSettings = new System.Windows.Forms.PictureBox();
			this.pnlOcclusionColor = new System.Windows.Forms.Panel();
			this.picOcclusionColor3 = new System.Windows.Forms.PictureBox();
			this.picOcclusionColor2 = new System.Windows.Forms.PictureBox();
			this.picOcclusionColor1 = new System.Windows.Forms.PictureBox();
			this.picOcclusionColor4 = new System.Windows.Forms.PictureBox();
			this.picOcclusionColor5 = new System.Windows.Forms.PictureBox();
			this.tabMacroSubTabs = new System.Windows.Forms.TabControl();
			this.contextMacroSubTab = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuSubTabMoveMacrosToFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSubTabMoveLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSubTabMoveRight = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSubTabSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMoveMacroToFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMacroSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSound = new System.Windows.Forms.ToolStripMenuItem();
			this.chkSounds = new System.Windows.Forms.CheckBox();
			this.fontSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChatFontSize8pt = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChatFontSize10pt = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChatFontSize12pt = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFullScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuShowMBIndicators = new System.Windows.Forms.ToolStripMenuItem();
			this.contextChannelTab = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuLeaveChannel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInviteSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuInviteToChannel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMacroVariables = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNewMacroVariable = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorMacroVariable = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAttachEffectToIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveMacroVariable = new System.Windows.Forms.ToolStripMenuItem();
			this.lblLightPointsLeft = new System.Windows.Forms.Label();
			this.pnlShapePlotPoints = new System.Windows.Forms.Panel();
			this.lblShapePointsLeft = new System.Windows.Forms.Label();
			this.mnuClearAllText = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlCombatTimer = new System.Windows.Forms.Panel();
			this.lblCombatTimerSeconds = new System.Windows.Forms.Label();
			this.mnuRemoveAllMarkers = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemovePlayerMarkers = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGrantCoGM = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveAllMacroVariables = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuGridTypeSquare = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGridTypeHexHoriz = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGridTypeHexVert = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDeleteMacro = new System.Windows.Forms.ToolStripMenuItem();
			this.richChatOut = new System.Windows.Forms.RichTextBox();
			this.txtChatEntry = new CChatText();
			this.chatText = (CChatText)this.txtChatEntry;
			this.tabMacro = new System.Windows.Forms.TabControl();
			this.grpMacro = new System.Windows.Forms.PictureBox();
			this.vScrollMacro = new System.Windows.Forms.VScrollBar();
			this.menuStripMain.SuspendLayout();
			this.contextMacro.SuspendLayout();
			this.contextMacroGroup.SuspendLayout();
			this.contextMacroTab.SuspendLayout();
			this.contextMap.SuspendLayout();
			this.contextPath.SuspendLayout();
			this.contextOcclude.SuspendLayout();
			this.contextEmptyMacro.SuspendLayout();
			this.contextPlayers.SuspendLayout();
			this.contextText.SuspendLayout();
			this.contextLighting.SuspendLayout();
			this.contextWallVertex.SuspendLayout();
			this.contextMapBuilder.SuspendLayout();
			this.contextConditions.SuspendLayout();
			this.contextCombatMode.SuspendLayout();
			this.contextVisualAid.SuspendLayout();
			this.contextMacroSubTab.SuspendLayout();
			this.contextChannelTab.SuspendLayout();
			this.pnlMapMode.SuspendLayout();
			this.pnlSelectedIcons.SuspendLayout();
			this.pnlCombatTimer.SuspendLayout();
			this.pnlEnterName.SuspendLayout();
			this.pnlMore.SuspendLayout();
			this.pnlLighting.SuspendLayout();
			this.pnlMapBuild.SuspendLayout();
			this.pnlMapBuild2.SuspendLayout();
			this.pnlShapePlotPoints.SuspendLayout();
			this.pnlGridRect.SuspendLayout();
			this.pnlSketch.SuspendLayout();
			this.pnlOcclusions.SuspendLayout();
			this.pnlOcclusionColor.SuspendLayout();
			this.pnlVisualAids.SuspendLayout();
			this.tabChats.SuspendLayout();
			this.tabChatMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMap)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkZoom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picGridSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.borderColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fillColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkTransparency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSketchCurrent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMacro)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStripMain
			// 
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.sessionToolStripMenuItem,
				this.playersToolStripMenuItem,
				this.mapToolStripMenuItem});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Size = new System.Drawing.Size(1861, 24);
			this.menuStripMain.TabIndex = 0;
			// 
			// contextMacro
			// 
			this.contextMacro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuInsertMacro,
				this.mnuEditMacro,
				this.mnuMoveMacroToFolder,
				this.contextMacroSeparator1,
				this.mnuDeleteMacro});
			this.contextMacro.Name = "contextMacro";
			// 
			// contextMacroGroup
			// 
			this.contextMacroGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuNewMacro,
				this.mnuMacroVariables});
			this.contextMacroGroup.Name = "contextMacroGroup";
			// 
			// contextMacroTab
			// 
			this.contextMacroTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuNewTab,
				this.mnuRenameTab,
				this.mnuRemoveTab,
				this.mnuLoadTab,
				this.mnuSaveTab,
				this.mnuMacroTypeSeparator,
				this.mnuSwitchCharMacro,
				this.mnuSwitchMonsterMacro});
			this.contextMacroTab.Name = "contextMacroTab";
			// 
			// contextMap
			// 
			this.contextMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuPlaceIcon,
				this.mnuModifyIcon,
				this.mnuRemoveIcon,
				this.mnuExportIcon,
				this.mnuIconSay,
				this.mnuIconEffects,
				this.mnuMakeVisible,
				this.mnuMoveToBack,
				this.mnuCopyToClipboard,
				this.mnuPasteClipboard,
				this.separatorPaste,
				this.mnuRollInitiative,
				this.mnuAdvanceTurn,
				this.mnuAlterCurrentCombatant,
				this.mnuCombatStatus,
				this.mnuTriggeredAction,
				this.mnuEndDelay,
				this.mnuAddSpell,
				this.mnuDamageIcon,
				this.mnuHealIcon,
				this.mnuAttack,
				this.mnuAttackArrow,
				this.mnuClearArrow,
				this.mnuCombatSeparator,
				this.mnuTagArrows,
				this.mnuMarker,
				this.mnuRemoveMarker,
				this.mnuIconSeparator,
				this.mnuPlotPath,
				this.mnuRulerPath,
				this.mnuRevealPath,
				this.mnuHidePath,
				this.mnuSnapToHere,
				this.mnuMovePCsHere,
				this.toolStripMenuItem2,
				this.mnuEffects,
				this.mnuPlaceInfo,
				this.mnuModifyInfo,
				this.mnuRemoveInfobox,
				this.mnuTabMacroSep3,
				this.mnuGiveCharacter,
				this.mnuCharacterBelongsTo,
				this.mnuAssociateTabIcon,
				this.mnuSelectMacroTab,
				this.mnuPlaceSeparator,
				this.mnuMap});
			this.contextMap.Name = "contextMap";
			// 
			// contextPath
			// 
			this.contextPath.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuPathBackOne,
				this.mnuPathStartOver,
				this.mnuPathCancel,
				this.mnuPathFinish,
				this.mnuPathFinishMoveIcon,
				this.sToolStripMenuItem,
				this.mnuClearPath});
			this.contextPath.Name = "contextPath";
			// 
			// contextOcclude
			// 
			this.contextOcclude.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuRevealSwitch,
				this.mnuHideSwitch,
				this.mnuExploredSwitch,
				this.mnuSetAllRevealed,
				this.mnuSetAllExplored,
				this.toolStripSeparator8,
				this.mnuDoneOcclude});
			this.contextOcclude.Name = "contextOcclude";
			// 
			// contextEmptyMacro
			// 
			this.contextEmptyMacro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuCharacters,
				this.mnuMonsters});
			this.contextEmptyMacro.Name = "contextEmptyMacro";
			// 
			// contextPlayers
			// 
			this.contextPlayers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuSendTell,
				this.mnuBootPlayer,
				this.mnuGrantCoGM,
				this.mnuRemovePlayerMarkers});
			this.contextPlayers.Name = "contextPlayers";
			// 
			// contextText
			// 
			this.contextText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuCopyText,
				this.mnuClearAllText});
			this.contextText.Name = "contextText";
			// 
			// contextLighting
			// 
			this.contextLighting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.addLightToolStripMenuItem,
				this.mnuModifyLight,
				this.mnuRemoveLight,
				this.mnuActivateLight1,
				this.mnuAttachLight,
				this.mnuRotateLight,
				this.mnuWallSeparator,
				this.mnuPlotWall,
				this.mnuContinueWallPlot,
				this.mnuInsertVertex,
				this.mnuRemoveVertex,
				this.mnuSplitWall,
				this.mnuBreakWallLoop,
				this.mnuFlipFacing,
				this.mnuFullLightTo,
				this.mnuActivateWall,
				this.mnuShowWallIndicator,
				this.mnuRemoveWall,
				this.mnuWallTypeSeparator,
				this.mnuShadowWall,
				this.mnuDarknessArea,
				this.mnuShadowArea,
				this.mnuDiminishedArea,
				this.lightingClipboardSeparator,
				this.mnuCopyToClipboard1,
				this.mnuPasteClipboard1,
				this.toolStripMenuItem5,
				this.mnuExitLighting});
			this.contextLighting.Name = "contextLighting";
			this.contextLighting.Opening += new System.ComponentModel.CancelEventHandler(this.contextLighting_Opening);
			// 
			// contextWallVertex
			// 
			this.contextWallVertex.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.completeLoopToolStripMenuItem,
				this.breakLoopToolStripMenuItem,
				this.deletePointToolStripMenuItem,
				this.mnuModifyLight1,
				this.mnuRemoveLight1,
				this.mnuAttachLight1,
				this.mnuActivateLight,
				this.mnuActivateWall1});
			this.contextWallVertex.Name = "contextWallVertex";
			// 
			// contextMapBuilder
			// 
			this.contextMapBuilder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuDrawShapes,
				this.mnuPlaceStamp,
				this.mnuShapeSeparator,
				this.mnuModifyShape,
				this.mnuDeleteShape,
				this.mnuShapeLocked,
				this.mnuShapeAboveGrid,
				this.mnuShapeToBack,
				this.mnuShapeToFront,
				this.mnuBringShapeUpOne,
				this.mnuMoveShapeDownOne,
				this.mnuFlipShapeHorizontal,
				this.mnuFlipShapeVertical,
				this.toolStripMenuItem3,
				this.mnuContinuePlot,
				this.mnuInsertPlotPoint,
				this.mnuDeletePlotPoint,
				this.mnuBreakPlotLoop,
				this.mnuSplitPlot,
				this.mnuShapeVertexSeparator,
				this.mnuBelowGrid,
				this.mnuMapBuildCopy,
				this.mnuMapBuildPaste,
				this.mapBuildClipboardSeparator,
				this.mnuPlaceTestRectangle,
				this.mnuTestPlaceEllipse,
				this.toolStripMenuItem4,
				this.mnuDoneShapes,
				this.mnuExitMapBuilder});
			this.contextMapBuilder.Name = "contextMapBuilder";
			// 
			// contextConditions
			// 
			this.contextConditions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuBlinded,
				this.mnuConfused,
				this.mnuCowering,
				this.mnuDazed,
				this.mnuDeafened,
				this.mnuDying,
				this.mnuEntangled,
				this.mnuFatigued,
				this.mnuFrightened,
				this.mnuGrappled,
				this.mnuNauseated,
				this.mnuParalyzed,
				this.mnuProne,
				this.mnuShaken,
				this.mnuSickened,
				this.mnuSleeping,
				this.mnuSlowed,
				this.mnuStunned,
				this.mnuClearAllConditions});
			this.contextConditions.Name = "contextConditions";
			this.contextConditions.Opening += new System.ComponentModel.CancelEventHandler(this.contextConditions_Opening);
			// 
			// contextCombatMode
			// 
			this.contextCombatMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuCombatModeNormal,
				this.mnuCombatModeDelaying,
				this.mnuCombatModeReadied,
				this.mnuCombatModeOut,
				this.mnuModeSep,
				this.mnuTriggeredAction2,
				this.mnuEndDelay2,
				this.mnuAddSpell2});
			this.contextCombatMode.Name = "contextCombatMode";
			this.contextCombatMode.Opening += new System.ComponentModel.CancelEventHandler(this.contextCombatMode_Opening);
			// 
			// contextVisualAid
			// 
			this.contextVisualAid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuNewVisualAid,
				this.mnuModifyVisualAid,
				this.mnuRemoveVisualAid,
				this.mnuVisualSep,
				this.mnuSendVisualAid,
				this.mnuSendVisualSep,
				this.mnuPublicVisualAid,
				this.mnuMakePublicSep,
				this.mnuVisualTestButton});
			this.contextVisualAid.Name = "contextVisualAid";
			// 
			// contextMacroSubTab
			// 
			this.contextMacroSubTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuSubTabMoveMacrosToFolder,
				this.mnuSubTabSeparator,
				this.mnuSubTabMoveLeft,
				this.mnuSubTabMoveRight});
			this.contextMacroSubTab.Name = "contextMacroSubTab";
			// 
			// contextChannelTab
			// 
			this.contextChannelTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuInviteToChannel,
				this.mnuInviteSeparator,
				this.mnuLeaveChannel});
			this.contextChannelTab.Name = "contextChannelTab";
			// 
			// mnuInsertMacro
			// 
			this.mnuInsertMacro.Name = "mnuInsertMacro";
			this.mnuInsertMacro.Text = "Insert Macro";
			this.mnuInsertMacro.Click += new System.EventHandler(this.mnuInsertMacro_Click);
			// 
			// mnuEditMacro
			// 
			this.mnuEditMacro.Name = "mnuEditMacro";
			this.mnuEditMacro.Text = "Edit Macro";
			this.mnuEditMacro.Click += new System.EventHandler(this.mnuEditMacro_Click);
			// 
			// mnuNewMacro
			// 
			this.mnuNewMacro.Name = "mnuNewMacro";
			this.mnuNewMacro.Text = "New Macro";
			this.mnuNewMacro.Click += new System.EventHandler(this.mnuNewMacro_Click);
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuNew,
				this.toolStripSeparator1,
				this.mnuLoadCampaign,
				this.mnuSaveCampaign,
				this.mnuCloseCampaign,
				this.toolStripSeparator2,
				this.mnuExportCampaign,
				this.mnuOpenCampaignFolder,
				this.toolStripSeparator3,
				this.mnuResources,
				this.mnuSettings,
				this.mnuSound,
				this.toolStripSeparator4,
				this.mnuVisitRenmeFenForum,
				this.mnuVisitRenmeFenDownload,
				this.mnuUpdateRenmeFenLaunch,
				this.mnuMainSeparator,
				this.mnuExit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// mnuNewTab
			// 
			this.mnuNewTab.Name = "mnuNewTab";
			this.mnuNewTab.Text = "New Tab";
			this.mnuNewTab.Click += new System.EventHandler(this.mnuNewTab_Click);
			// 
			// mnuRenameTab
			// 
			this.mnuRenameTab.Name = "mnuRenameTab";
			this.mnuRenameTab.Text = "Rename Tab";
			this.mnuRenameTab.Click += new System.EventHandler(this.mnuRenameTab_Click);
			// 
			// mnuRemoveTab
			// 
			this.mnuRemoveTab.Name = "mnuRemoveTab";
			this.mnuRemoveTab.Text = "Remove Tab";
			this.mnuRemoveTab.Click += new System.EventHandler(this.mnuRemoveTab_Click);
			// 
			// mnuLoadTab
			// 
			this.mnuLoadTab.Name = "mnuLoadTab";
			this.mnuLoadTab.Text = "Load Tab";
			this.mnuLoadTab.Click += new System.EventHandler(this.mnuLoadTab_Click);
			// 
			// mnuSaveTab
			// 
			this.mnuSaveTab.Name = "mnuSaveTab";
			this.mnuSaveTab.Text = "Save Tab";
			this.mnuSaveTab.Click += new System.EventHandler(this.mnuSaveTab_Click);
			// 
			// sessionToolStripMenuItem
			// 
			this.sessionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuHost,
				this.mnuHostThroughProxy,
				this.mnuServeAsProxy,
				this.mnuHostSeparator,
				this.mnuConnect,
				this.mnuDisconnect,
				this.toolStripSeparator9,
				this.mnuChangePassword});
			this.sessionToolStripMenuItem.Name = "sessionToolStripMenuItem";
			this.sessionToolStripMenuItem.Text = "&Session";
			// 
			// mnuHost
			// 
			this.mnuHost.Name = "mnuHost";
			this.mnuHost.Text = "&Host Game";
			this.mnuHost.Click += new System.EventHandler(this.mnuHost_Click);
			// 
			// mnuConnect
			// 
			this.mnuConnect.Name = "mnuConnect";
			this.mnuConnect.Text = "&Connect to Game";
			this.mnuConnect.Click += new System.EventHandler(this.mnuConnect_Click);
			// 
			// mnuDisconnect
			// 
			this.mnuDisconnect.Name = "mnuDisconnect";
			this.mnuDisconnect.Text = "&Disconnect";
			this.mnuDisconnect.Click += new System.EventHandler(this.mnuDisconnect_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuPlaceIcon
			// 
			this.mnuPlaceIcon.Name = "mnuPlaceIcon";
			this.mnuPlaceIcon.Text = "Place Icon";
			this.mnuPlaceIcon.Click += new System.EventHandler(this.mnuPlaceIcon_Click);
			// 
			// mnuModifyIcon
			// 
			this.mnuModifyIcon.Name = "mnuModifyIcon";
			this.mnuModifyIcon.Text = "Modify Icon";
			this.mnuModifyIcon.Click += new System.EventHandler(this.mnuModifyIcon_Click);
			// 
			// mnuRemoveIcon
			// 
			this.mnuRemoveIcon.Name = "mnuRemoveIcon";
			this.mnuRemoveIcon.Text = "Remove Icon";
			this.mnuRemoveIcon.Click += new System.EventHandler(this.mnuRemoveIcon_Click);
			// 
			// mnuPlaceSeparator
			// 
			this.mnuPlaceSeparator.Name = "mnuPlaceSeparator";
			// 
			// mnuAttack
			// 
			this.mnuAttack.Name = "mnuAttack";
			this.mnuAttack.Text = "Attack";
			// 
			// mnuRollInitiative
			// 
			this.mnuRollInitiative.Name = "mnuRollInitiative";
			this.mnuRollInitiative.Text = "Roll Initiative";
			this.mnuRollInitiative.Click += new System.EventHandler(this.mnuRollInitiative_Click);
			// 
			// mnuHealIcon
			// 
			this.mnuHealIcon.Name = "mnuHealIcon";
			this.mnuHealIcon.Text = "Heal Icon";
			this.mnuHealIcon.Click += new System.EventHandler(this.mnuHealIcon_Click);
			// 
			// mnuDamageIcon
			// 
			this.mnuDamageIcon.Name = "mnuDamageIcon";
			this.mnuDamageIcon.Text = "Damage Icon";
			this.mnuDamageIcon.Click += new System.EventHandler(this.mnuDamageIcon_Click);
			// 
			// mnuPlotPath
			// 
			this.mnuPlotPath.Name = "mnuPlotPath";
			this.mnuPlotPath.Text = "Plot Path";
			this.mnuPlotPath.Click += new System.EventHandler(this.mnuPlotPath_Click);
			// 
			// mnuAdvanceTurn
			// 
			this.mnuAdvanceTurn.Name = "mnuAdvanceTurn";
			this.mnuAdvanceTurn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.mnuAdvanceTurn.Text = "Advance Turn";
			this.mnuAdvanceTurn.Click += new System.EventHandler(this.mnuAdvanceTurn_Click);
			// 
			// mnuCombatStatus
			// 
			this.mnuCombatStatus.DropDown = this.contextCombatMode;
			this.mnuCombatStatus.Name = "mnuCombatStatus";
			this.mnuCombatStatus.Text = "Combat Status";
			// 
			// mnuAttackArrow
			// 
			this.mnuAttackArrow.Name = "mnuAttackArrow";
			this.mnuAttackArrow.Text = "Attack Arrow";
			// 
			// mnuMarker
			// 
			this.mnuMarker.Name = "mnuMarker";
			this.mnuMarker.Text = "Marker";
			// 
			// mnuEffects
			// 
			this.mnuEffects.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuPlaceEffect,
				this.mnuModifyEffect,
				this.mnuRemoveEffect,
				this.mnuAttachEffectToIcon,
				this.mnuShowAreaEffect});
			this.mnuEffects.Name = "mnuEffects";
			this.mnuEffects.Text = "Area Effects";
			// 
			// mnuGiveCharacter
			// 
			this.mnuGiveCharacter.Name = "mnuGiveCharacter";
			this.mnuGiveCharacter.Text = "Give Character";
			this.mnuGiveCharacter.Click += new System.EventHandler(this.mnuGiveCharacter_Click);
			// 
			// playersToolStripMenuItem
			// 
			this.playersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fontSizeToolStripMenuItem,
				this.toolStripSeparator10,
				this.mnuRemoveAllMarkers,
				this.mnuHideAll});
			this.playersToolStripMenuItem.Name = "playersToolStripMenuItem";
			this.playersToolStripMenuItem.Text = "&Players";
			// 
			// mnuCharacterBelongsTo
			// 
			this.mnuCharacterBelongsTo.Name = "mnuCharacterBelongsTo";
			this.mnuCharacterBelongsTo.Text = "Character Belongs To";
			this.mnuCharacterBelongsTo.Click += new System.EventHandler(this.mnuCharacterBelongsTo_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			// 
			// mnuTabMacroSep3
			// 
			this.mnuTabMacroSep3.Name = "mnuTabMacroSep3";
			// 
			// mnuRevealPath
			// 
			this.mnuRevealPath.Name = "mnuRevealPath";
			this.mnuRevealPath.Text = "Reveal Path";
			this.mnuRevealPath.Click += new System.EventHandler(this.mnuRevealPath_Click);
			// 
			// mnuHidePath
			// 
			this.mnuHidePath.Name = "mnuHidePath";
			this.mnuHidePath.Text = "Hide Path";
			this.mnuHidePath.Click += new System.EventHandler(this.mnuHidePath_Click);
			// 
			// mnuSnapToHere
			// 
			this.mnuSnapToHere.Name = "mnuSnapToHere";
			this.mnuSnapToHere.Text = "Snap To Here";
			// 
			// mnuMovePCsHere
			// 
			this.mnuMovePCsHere.Name = "mnuMovePCsHere";
			this.mnuMovePCsHere.Text = "Move PCs Here";
			// 
			// mnuClearArrow
			// 
			this.mnuClearArrow.Name = "mnuClearArrow";
			this.mnuClearArrow.Text = "Clear Arrow";
			// 
			// mnuIconSeparator
			// 
			this.mnuIconSeparator.Name = "mnuIconSeparator";
			// 
			// mnuHostSeparator
			// 
			this.mnuHostSeparator.Name = "mnuHostSeparator";
			// 
			// mnuCombatSeparator
			// 
			this.mnuCombatSeparator.Name = "mnuCombatSeparator";
			// 
			// mnuPlaceInfo
			// 
			this.mnuPlaceInfo.Name = "mnuPlaceInfo";
			this.mnuPlaceInfo.Text = "Place Info Box";
			this.mnuPlaceInfo.Click += new System.EventHandler(this.mnuPlaceInfo_Click);
			// 
			// mnuModifyInfo
			// 
			this.mnuModifyInfo.Name = "mnuModifyInfo";
			this.mnuModifyInfo.Text = "Modify Info Box";
			this.mnuModifyInfo.Click += new System.EventHandler(this.mnuModifyInfo_Click);
			// 
			// mnuRemoveInfobox
			// 
			this.mnuRemoveInfobox.Name = "mnuRemoveInfobox";
			this.mnuRemoveInfobox.Text = "Remove Info Box";
			this.mnuRemoveInfobox.Click += new System.EventHandler(this.mnuRemoveInfobox_Click);
			// 
			// mnuNew
			// 
			this.mnuNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuNewCampaign,
				this.mnuNewMap,
				this.mnuNewPortrait,
				this.mnuNewMonster});
			this.mnuNew.Name = "mnuNew";
			this.mnuNew.Text = "&New";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// mnuLoadCampaign
			// 
			this.mnuLoadCampaign.Name = "mnuLoadCampaign";
			this.mnuLoadCampaign.Text = "&Load Campaign...";
			this.mnuLoadCampaign.Click += new System.EventHandler(this.mnuLoadCampaign_Click);
			// 
			// mnuSaveCampaign
			// 
			this.mnuSaveCampaign.Name = "mnuSaveCampaign";
			this.mnuSaveCampaign.Enabled = false;
			this.mnuSaveCampaign.Text = "&Save Campaign";
			this.mnuSaveCampaign.Click += new System.EventHandler(this.mnuSaveCampaign_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// mnuExportCampaign
			// 
			this.mnuExportCampaign.Name = "mnuExportCampaign";
			this.mnuExportCampaign.Enabled = false;
			this.mnuExportCampaign.Text = "Export Campaign";
			this.mnuExportCampaign.Click += new System.EventHandler(this.mnuExportCampaign_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// mnuNewMap
			// 
			this.mnuNewMap.Name = "mnuNewMap";
			this.mnuNewMap.Enabled = false;
			this.mnuNewMap.Text = "Map...";
			this.mnuNewMap.Click += new System.EventHandler(this.mnuNewMap_Click);
			// 
			// mnuNewCampaign
			// 
			this.mnuNewCampaign.Name = "mnuNewCampaign";
			this.mnuNewCampaign.Text = "Campaign...";
			this.mnuNewCampaign.Click += new System.EventHandler(this.mnuNewCampaign_Click);
			// 
			// mnuNewPortrait
			// 
			this.mnuNewPortrait.Name = "mnuNewPortrait";
			this.mnuNewPortrait.Text = "Portrait...";
			this.mnuNewPortrait.Click += new System.EventHandler(this.mnuNewPortrait_Click);
			// 
			// mnuNewMonster
			// 
			this.mnuNewMonster.Name = "mnuNewMonster";
			this.mnuNewMonster.Enabled = false;
			this.mnuNewMonster.Text = "Monster...";
			this.mnuNewMonster.Click += new System.EventHandler(this.mnuNewMonster_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// 
			// mnuMap
			// 
			this.mnuMap.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuMapBuilder,
				this.toolStripSeparator7});
			this.mnuMap.Name = "mnuMap";
			this.mnuMap.Text = "Map";
			// 
			// mnuLoadMap
			// 
			this.mnuLoadMap.Name = "mnuLoadMap";
			this.mnuLoadMap.Text = "&Load Map...";
			this.mnuLoadMap.Click += new System.EventHandler(this.mnuLoadMap_Click);
			// 
			// mnuNewMap2
			// 
			this.mnuNewMap2.Name = "mnuNewMap2";
			this.mnuNewMap2.Text = "&New Map...";
			this.mnuNewMap2.Click += new System.EventHandler(this.mnuNewMap2_Click);
			// 
			// mnuMainSeparator
			// 
			this.mnuMainSeparator.Name = "mnuMainSeparator";
			// 
			// mnuCloseCampaign
			// 
			this.mnuCloseCampaign.Name = "mnuCloseCampaign";
			this.mnuCloseCampaign.Enabled = false;
			this.mnuCloseCampaign.Text = "&Close Campaign";
			this.mnuCloseCampaign.Click += new System.EventHandler(this.mnuCloseCampaign_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			// 
			// mnuAdjustGrid
			// 
			this.mnuAdjustGrid.Name = "mnuAdjustGrid";
			this.mnuAdjustGrid.Text = "Adjust Grid";
			this.mnuAdjustGrid.Click += new System.EventHandler(this.mnuAdjustGrid_Click);
			// 
			// mnuMakeVisible
			// 
			this.mnuMakeVisible.Name = "mnuMakeVisible";
			this.mnuMakeVisible.Text = "Make Visible";
			this.mnuMakeVisible.Click += new System.EventHandler(this.mnuMakeVisible_Click);
			// 
			// mnuFindIcon
			// 
			this.mnuFindIcon.Name = "mnuFindIcon";
			this.mnuFindIcon.Text = "Find Icon";
			// 
			// mapToolStripMenuItem
			// 
			this.mapToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuMapManager,
				this.mnuLoadMap,
				this.mnuNewMap2,
				this.toolStripSeparator5,
				this.mnuLighting,
				this.mnuSketchMode,
				this.toolStripSeparator6,
				this.mnuAdjustGrid,
				this.mnuAdjustGridRect,
				this.mnuRedefineMapEdge,
				this.toolStripSeparator12,
				this.mnuGridTypeSquare,
				this.mnuGridTypeHexHoriz,
				this.mnuGridTypeHexVert,
				this.toolStripSeparator13,
				this.mnuFindIcon,
				this.mnuFindCurrentComb,
				this.mnuShowMBIndicators,
				this.toolStripSeparator11,
				this.mnuFullScreen});
			this.mapToolStripMenuItem.Name = "mapToolStripMenuItem";
			this.mapToolStripMenuItem.Enabled = false;
			this.mapToolStripMenuItem.Text = "&Map";
			// 
			// mnuPathBackOne
			// 
			this.mnuPathBackOne.Name = "mnuPathBackOne";
			this.mnuPathBackOne.Text = "Path Back One";
			this.mnuPathBackOne.Click += new System.EventHandler(this.mnuPathBackOne_Click);
			// 
			// mnuPathStartOver
			// 
			this.mnuPathStartOver.Name = "mnuPathStartOver";
			this.mnuPathStartOver.Text = "Path Start Over";
			this.mnuPathStartOver.Click += new System.EventHandler(this.mnuPathStartOver_Click);
			// 
			// mnuPathCancel
			// 
			this.mnuPathCancel.Name = "mnuPathCancel";
			this.mnuPathCancel.Text = "Path Cancel";
			this.mnuPathCancel.Click += new System.EventHandler(this.mnuPathCancel_Click);
			// 
			// mnuPathFinish
			// 
			this.mnuPathFinish.Name = "mnuPathFinish";
			this.mnuPathFinish.Text = "Path Finish";
			this.mnuPathFinish.Click += new System.EventHandler(this.mnuPathFinish_Click);
			// 
			// mnuRevealSwitch
			// 
			this.mnuRevealSwitch.Name = "mnuRevealSwitch";
			this.mnuRevealSwitch.Text = "Reveal Switch";
			// 
			// mnuHideSwitch
			// 
			this.mnuHideSwitch.Name = "mnuHideSwitch";
			this.mnuHideSwitch.Text = "Hide Switch";
			// 
			// mnuDoneOcclude
			// 
			this.mnuDoneOcclude.Name = "mnuDoneOcclude";
			this.mnuDoneOcclude.Text = "Done Occlude";
			// 
			// mnuClearPath
			// 
			this.mnuClearPath.Name = "mnuClearPath";
			this.mnuClearPath.Text = "Clear Path";
			this.mnuClearPath.Click += new System.EventHandler(this.mnuClearPath_Click);
			// 
			// mnuPathFinishMoveIcon
			// 
			this.mnuPathFinishMoveIcon.Name = "mnuPathFinishMoveIcon";
			this.mnuPathFinishMoveIcon.Text = "Path Finish Move Icon";
			this.mnuPathFinishMoveIcon.Click += new System.EventHandler(this.mnuPathFinishMoveIcon_Click);
			// 
			// mnuMacroTypeSeparator
			// 
			this.mnuMacroTypeSeparator.Name = "mnuMacroTypeSeparator";
			// 
			// mnuSwitchCharMacro
			// 
			this.mnuSwitchCharMacro.Name = "mnuSwitchCharMacro";
			this.mnuSwitchCharMacro.Text = "Switch Char Macro";
			this.mnuSwitchCharMacro.Click += new System.EventHandler(this.mnuSwitchCharMacro_Click);
			// 
			// mnuSwitchMonsterMacro
			// 
			this.mnuSwitchMonsterMacro.Name = "mnuSwitchMonsterMacro";
			this.mnuSwitchMonsterMacro.Text = "Switch Monster Macro";
			this.mnuSwitchMonsterMacro.Click += new System.EventHandler(this.mnuSwitchMonsterMacro_Click);
			// 
			// mnuCharacters
			// 
			this.mnuCharacters.Name = "mnuCharacters";
			this.mnuCharacters.Checked = true;
			this.mnuCharacters.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuCharacters.Text = "Characters";
			this.mnuCharacters.Click += new System.EventHandler(this.mnuCharacters_Click);
			// 
			// mnuMonsters
			// 
			this.mnuMonsters.Name = "mnuMonsters";
			this.mnuMonsters.Text = "Monsters";
			this.mnuMonsters.Click += new System.EventHandler(this.mnuMonsters_Click);
			// 
			// mnuPlaceEffect
			// 
			this.mnuPlaceEffect.Name = "mnuPlaceEffect";
			this.mnuPlaceEffect.Text = "Place Effect";
			this.mnuPlaceEffect.Click += new System.EventHandler(this.mnuPlaceEffect_Click);
			// 
			// mnuModifyEffect
			// 
			this.mnuModifyEffect.Name = "mnuModifyEffect";
			this.mnuModifyEffect.Text = "Modify Effect";
			this.mnuModifyEffect.Click += new System.EventHandler(this.mnuModifyEffect_Click);
			// 
			// mnuTriggeredAction
			// 
			this.mnuTriggeredAction.Name = "mnuTriggeredAction";
			this.mnuTriggeredAction.Text = "Triggered Action";
			this.mnuTriggeredAction.Click += new System.EventHandler(this.mnuTriggeredAction_Click);
			// 
			// mnuEndDelay
			// 
			this.mnuEndDelay.Name = "mnuEndDelay";
			this.mnuEndDelay.Text = "End Delay";
			this.mnuEndDelay.Click += new System.EventHandler(this.mnuEndDelay_Click);
			// 
			// mnuAddSpell
			// 
			this.mnuAddSpell.Name = "mnuAddSpell";
			this.mnuAddSpell.Text = "Add Spell";
			this.mnuAddSpell.Click += new System.EventHandler(this.mnuAddSpell_Click);
			// 
			// mnuFindCurrentComb
			// 
			this.mnuFindCurrentComb.Name = "mnuFindCurrentComb";
			this.mnuFindCurrentComb.Text = "Find Current Combatant";
			this.mnuFindCurrentComb.Click += new System.EventHandler(this.mnuFindCurrentComb_Click);
			// 
			// mnuSketchMode
			// 
			this.mnuSketchMode.Name = "mnuSketchMode";
			this.mnuSketchMode.Text = "Sketch Mode";
			// 
			// mnuBootPlayer
			// 
			this.mnuBootPlayer.Name = "mnuBootPlayer";
			this.mnuBootPlayer.Text = "Boot Player";
			this.mnuBootPlayer.Click += new System.EventHandler(this.mnuBootPlayer_Click);
			// 
			// mnuChangePassword
			// 
			this.mnuChangePassword.Name = "mnuChangePassword";
			this.mnuChangePassword.Text = "Change Password";
			// 
			// mnuExportIcon
			// 
			this.mnuExportIcon.Name = "mnuExportIcon";
			this.mnuExportIcon.Text = "Export Icon";
			this.mnuExportIcon.Click += new System.EventHandler(this.mnuExportIcon_Click);
			// 
			// mnuHideAll
			// 
			this.mnuHideAll.Name = "mnuHideAll";
			this.mnuHideAll.Text = "Hide All Icons";
			// 
			// mnuSettings
			// 
			this.mnuSettings.Name = "mnuSettings";
			this.mnuSettings.Text = "S&ettings...";
			this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
			// 
			// mnuAdjustGridRect
			// 
			this.mnuAdjustGridRect.Name = "mnuAdjustGridRect";
			this.mnuAdjustGridRect.Text = "Adjust Grid by Rectangle";
			// 
			// mnuMoveToBack
			// 
			this.mnuMoveToBack.Name = "mnuMoveToBack";
			this.mnuMoveToBack.Text = "Move To Back";
			// 
			// mnuResources
			// 
			this.mnuResources.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuCommonPortraits,
				this.mnuNewCommonMonster});
			this.mnuResources.Name = "mnuResources";
			this.mnuResources.Text = "Common Resources";
			// 
			// mnuNewCommonMonster
			// 
			this.mnuNewCommonMonster.Name = "mnuNewCommonMonster";
			this.mnuNewCommonMonster.Text = "New Common Monster";
			this.mnuNewCommonMonster.Click += new System.EventHandler(this.mnuNewCommonMonster_Click);
			// 
			// mnuCommonPortraits
			// 
			this.mnuCommonPortraits.Name = "mnuCommonPortraits";
			this.mnuCommonPortraits.Text = "Common Portraits";
			this.mnuCommonPortraits.Click += new System.EventHandler(this.mnuCommonPortraits_Click);
			// 
			// mnuSendTell
			// 
			this.mnuSendTell.Name = "mnuSendTell";
			this.mnuSendTell.Text = "Send Tell";
			this.mnuSendTell.Click += new System.EventHandler(this.mnuSendTell_Click);
			// 
			// mnuIconEffects
			// 
			this.mnuIconEffects.Name = "mnuIconEffects";
			this.mnuIconEffects.Text = "Icon Effects...";
			this.mnuIconEffects.Click += new System.EventHandler(this.mnuIconEffects_Click);
			// 
			// mnuCopyText
			// 
			this.mnuCopyText.Name = "mnuCopyText";
			this.mnuCopyText.Text = "Copy Text";
			this.mnuCopyText.Click += new System.EventHandler(this.mnuCopyText_Click);
			// 
			// mnuOpenCampaignFolder
			// 
			this.mnuOpenCampaignFolder.Name = "mnuOpenCampaignFolder";
			this.mnuOpenCampaignFolder.Enabled = false;
			this.mnuOpenCampaignFolder.Text = "Open Campaign Folder";
			// 
			// mnuExploredSwitch
			// 
			this.mnuExploredSwitch.Name = "mnuExploredSwitch";
			this.mnuExploredSwitch.Text = "Explored Switch";
			// 
			// mnuSetAllRevealed
			// 
			this.mnuSetAllRevealed.Name = "mnuSetAllRevealed";
			this.mnuSetAllRevealed.Text = "Set All Revealed";
			// 
			// mnuSetAllExplored
			// 
			this.mnuSetAllExplored.Name = "mnuSetAllExplored";
			this.mnuSetAllExplored.Text = "Set All Explored";
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			// 
			// mnuLighting
			// 
			this.mnuLighting.Name = "mnuLighting";
			this.mnuLighting.Text = "Lighting";
			this.mnuLighting.Click += new System.EventHandler(this.mnuLighting_Click);
			// 
			// addLightToolStripMenuItem
			// 
			this.addLightToolStripMenuItem.Name = "addLightToolStripMenuItem";
			this.addLightToolStripMenuItem.Text = "Add Light";
			this.addLightToolStripMenuItem.Click += new System.EventHandler(this.addLightToolStripMenuItem_Click);
			// 
			// mnuPlotWall
			// 
			this.mnuPlotWall.Name = "mnuPlotWall";
			this.mnuPlotWall.Text = "Plot Wall";
			this.mnuPlotWall.Click += new System.EventHandler(this.mnuPlotWall_Click);
			// 
			// mnuInsertVertex
			// 
			this.mnuInsertVertex.Name = "mnuInsertVertex";
			this.mnuInsertVertex.Text = "Insert Vertex";
			this.mnuInsertVertex.Click += new System.EventHandler(this.mnuInsertVertex_Click);
			// 
			// completeLoopToolStripMenuItem
			// 
			this.completeLoopToolStripMenuItem.Name = "completeLoopToolStripMenuItem";
			this.completeLoopToolStripMenuItem.Text = "Complete Loop";
			// 
			// breakLoopToolStripMenuItem
			// 
			this.breakLoopToolStripMenuItem.Name = "breakLoopToolStripMenuItem";
			this.breakLoopToolStripMenuItem.Text = "Break Loop";
			// 
			// deletePointToolStripMenuItem
			// 
			this.deletePointToolStripMenuItem.Name = "deletePointToolStripMenuItem";
			this.deletePointToolStripMenuItem.Text = "Delete Point";
			// 
			// mnuModifyLight
			// 
			this.mnuModifyLight.Name = "mnuModifyLight";
			this.mnuModifyLight.Text = "Modify Light";
			this.mnuModifyLight.Click += new System.EventHandler(this.mnuModifyLight_Click);
			// 
			// mnuRemoveLight
			// 
			this.mnuRemoveLight.Name = "mnuRemoveLight";
			this.mnuRemoveLight.Text = "Remove Light";
			this.mnuRemoveLight.Click += new System.EventHandler(this.mnuRemoveLight_Click);
			// 
			// mnuWallSeparator
			// 
			this.mnuWallSeparator.Name = "mnuWallSeparator";
			// 
			// mnuModifyLight1
			// 
			this.mnuModifyLight1.Name = "mnuModifyLight1";
			this.mnuModifyLight1.Text = "Modify Light";
			// 
			// mnuRemoveLight1
			// 
			this.mnuRemoveLight1.Name = "mnuRemoveLight1";
			this.mnuRemoveLight1.Text = "Remove Light";
			// 
			// mnuAttachLight1
			// 
			this.mnuAttachLight1.Name = "mnuAttachLight1";
			this.mnuAttachLight1.Text = "Attach Light";
			// 
			// mnuAttachLight
			// 
			this.mnuAttachLight.Name = "mnuAttachLight";
			this.mnuAttachLight.Text = "Attach Light to Icon";
			this.mnuAttachLight.Click += new System.EventHandler(this.mnuAttachLight_Click);
			// 
			// mnuFlipFacing
			// 
			this.mnuFlipFacing.Name = "mnuFlipFacing";
			this.mnuFlipFacing.Text = "Flip Facing";
			this.mnuFlipFacing.Click += new System.EventHandler(this.mnuFlipFacing_Click);
			// 
			// mnuActivateWall
			// 
			this.mnuActivateWall.Name = "mnuActivateWall";
			this.mnuActivateWall.Text = "Activate Wall";
			this.mnuActivateWall.Click += new System.EventHandler(this.mnuActivateWall_Click);
			// 
			// mnuRemoveVertex
			// 
			this.mnuRemoveVertex.Name = "mnuRemoveVertex";
			this.mnuRemoveVertex.Text = "Remove Vertex";
			this.mnuRemoveVertex.Click += new System.EventHandler(this.mnuRemoveVertex_Click);
			// 
			// mnuContinueWallPlot
			// 
			this.mnuContinueWallPlot.Name = "mnuContinueWallPlot";
			this.mnuContinueWallPlot.Text = "Continue Wall Plot";
			this.mnuContinueWallPlot.Click += new System.EventHandler(this.mnuContinueWallPlot_Click);
			// 
			// mnuBreakWallLoop
			// 
			this.mnuBreakWallLoop.Name = "mnuBreakWallLoop";
			this.mnuBreakWallLoop.Text = "Break Wall Loop";
			this.mnuBreakWallLoop.Click += new System.EventHandler(this.mnuBreakWallLoop_Click);
			// 
			// mnuRemoveWall
			// 
			this.mnuRemoveWall.Name = "mnuRemoveWall";
			this.mnuRemoveWall.Text = "Remove Wall";
			this.mnuRemoveWall.Click += new System.EventHandler(this.mnuRemoveWall_Click);
			// 
			// mnuFullLightTo
			// 
			this.mnuFullLightTo.Name = "mnuFullLightTo";
			this.mnuFullLightTo.Text = "Full Light To";
			this.mnuFullLightTo.Click += new System.EventHandler(this.mnuFullLightTo_Click);
			// 
			// mnuSplitWall
			// 
			this.mnuSplitWall.Name = "mnuSplitWall";
			this.mnuSplitWall.Text = "Split Wall";
			this.mnuSplitWall.Click += new System.EventHandler(this.mnuSplitWall_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			// 
			// mnuHostThroughProxy
			// 
			this.mnuHostThroughProxy.Name = "mnuHostThroughProxy";
			this.mnuHostThroughProxy.Text = "Host Through Proxy";
			// 
			// mnuServeAsProxy
			// 
			this.mnuServeAsProxy.Name = "mnuServeAsProxy";
			this.mnuServeAsProxy.Text = "Serve As Proxy";
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			// 
			// mnuIconSay
			// 
			this.mnuIconSay.Name = "mnuIconSay";
			this.mnuIconSay.Text = "Icon Say...";
			this.mnuIconSay.Click += new System.EventHandler(this.mnuIconSay_Click);
			// 
			// mnuShowWallIndicator
			// 
			this.mnuShowWallIndicator.Name = "mnuShowWallIndicator";
			this.mnuShowWallIndicator.Text = "Show Wall Indicator";
			this.mnuShowWallIndicator.Click += new System.EventHandler(this.mnuShowWallIndicator_Click);
			// 
			// mnuMapBuilder
			// 
			this.mnuMapBuilder.Name = "mnuMapBuilder";
			this.mnuMapBuilder.Text = "Map Builder";
			this.mnuMapBuilder.Click += new System.EventHandler(this.mnuMapBuilder_Click);
			// 
			// mnuPlaceStamp
			// 
			this.mnuPlaceStamp.Name = "mnuPlaceStamp";
			this.mnuPlaceStamp.Text = "Place Stamp";
			// 
			// mnuDrawShapes
			// 
			this.mnuDrawShapes.Name = "mnuDrawShapes";
			this.mnuDrawShapes.Text = "Draw Shapes";
			this.mnuDrawShapes.Click += new System.EventHandler(this.mnuDrawShapes_Click);
			// 
			// mnuShapeSeparator
			// 
			this.mnuShapeSeparator.Name = "mnuShapeSeparator";
			// 
			// mnuModifyShape
			// 
			this.mnuModifyShape.Name = "mnuModifyShape";
			this.mnuModifyShape.Text = "Modify Shape";
			this.mnuModifyShape.Click += new System.EventHandler(this.mnuModifyShape_Click);
			// 
			// mnuDeleteShape
			// 
			this.mnuDeleteShape.Name = "mnuDeleteShape";
			this.mnuDeleteShape.Text = "Delete Shape";
			this.mnuDeleteShape.Click += new System.EventHandler(this.mnuDeleteShape_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			// 
			// mnuExitMapBuilder
			// 
			this.mnuExitMapBuilder.Name = "mnuExitMapBuilder";
			this.mnuExitMapBuilder.Text = "Exit Map Builder";
			this.mnuExitMapBuilder.Click += new System.EventHandler(this.mnuExitMapBuilder_Click);
			// 
			// mnuShapeLocked
			// 
			this.mnuShapeLocked.Name = "mnuShapeLocked";
			this.mnuShapeLocked.Text = "Shape Locked";
			// 
			// mnuShapeAboveGrid
			// 
			this.mnuShapeAboveGrid.Name = "mnuShapeAboveGrid";
			this.mnuShapeAboveGrid.Text = "Shape Above Grid";
			// 
			// mnuShapeToBack
			// 
			this.mnuShapeToBack.Name = "mnuShapeToBack";
			this.mnuShapeToBack.Text = "Shape To Back";
			// 
			// mnuShapeToFront
			// 
			this.mnuShapeToFront.Name = "mnuShapeToFront";
			this.mnuShapeToFront.Text = "Shape To Front";
			// 
			// mnuFlipShapeHorizontal
			// 
			this.mnuFlipShapeHorizontal.Name = "mnuFlipShapeHorizontal";
			this.mnuFlipShapeHorizontal.Text = "Flip Shape Horizontal";
			// 
			// mnuFlipShapeVertical
			// 
			this.mnuFlipShapeVertical.Name = "mnuFlipShapeVertical";
			this.mnuFlipShapeVertical.Text = "Flip Shape Vertical";
			// 
			// mnuPlaceTestRectangle
			// 
			this.mnuPlaceTestRectangle.Name = "mnuPlaceTestRectangle";
			this.mnuPlaceTestRectangle.Text = "Place Test Rectangle";
			this.mnuPlaceTestRectangle.Click += new System.EventHandler(this.mnuPlaceTestRectangle_Click);
			// 
			// mnuTestPlaceEllipse
			// 
			this.mnuTestPlaceEllipse.Name = "mnuTestPlaceEllipse";
			this.mnuTestPlaceEllipse.Text = "Place Test Ellipse";
			this.mnuTestPlaceEllipse.Click += new System.EventHandler(this.mnuTestPlaceEllipse_Click);
			// 
			// mnuBelowGrid
			// 
			this.mnuBelowGrid.Name = "mnuBelowGrid";
			this.mnuBelowGrid.Text = "Below Grid";
			this.mnuBelowGrid.Click += new System.EventHandler(this.mnuBelowGrid_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			// 
			// mnuShapeVertexSeparator
			// 
			this.mnuShapeVertexSeparator.Name = "mnuShapeVertexSeparator";
			// 
			// mnuInsertPlotPoint
			// 
			this.mnuInsertPlotPoint.Name = "mnuInsertPlotPoint";
			this.mnuInsertPlotPoint.Text = "Insert Plot Point";
			// 
			// mnuDeletePlotPoint
			// 
			this.mnuDeletePlotPoint.Name = "mnuDeletePlotPoint";
			this.mnuDeletePlotPoint.Text = "Delete Plot Point";
			// 
			// mnuBreakPlotLoop
			// 
			this.mnuBreakPlotLoop.Name = "mnuBreakPlotLoop";
			this.mnuBreakPlotLoop.Text = "Break Plot Loop";
			// 
			// mnuContinuePlot
			// 
			this.mnuContinuePlot.Name = "mnuContinuePlot";
			this.mnuContinuePlot.Text = "Continue Plot";
			this.mnuContinuePlot.Click += new System.EventHandler(this.mnuContinuePlot_Click);
			// 
			// mnuSplitPlot
			// 
			this.mnuSplitPlot.Name = "mnuSplitPlot";
			this.mnuSplitPlot.Text = "Split Plot";
			// 
			// mnuWallTypeSeparator
			// 
			this.mnuWallTypeSeparator.Name = "mnuWallTypeSeparator";
			// 
			// mnuShadowWall
			// 
			this.mnuShadowWall.Name = "mnuShadowWall";
			this.mnuShadowWall.Text = "Shadow Wall";
			this.mnuShadowWall.Click += new System.EventHandler(this.mnuShadowWall_Click);
			// 
			// mnuDarknessArea
			// 
			this.mnuDarknessArea.Name = "mnuDarknessArea";
			this.mnuDarknessArea.Text = "Darkness Area";
			this.mnuDarknessArea.Click += new System.EventHandler(this.mnuDarknessArea_Click);
			// 
			// mnuShadowArea
			// 
			this.mnuShadowArea.Name = "mnuShadowArea";
			this.mnuShadowArea.Text = "Shadow Area";
			this.mnuShadowArea.Click += new System.EventHandler(this.mnuShadowArea_Click);
			// 
			// mnuDiminishedArea
			// 
			this.mnuDiminishedArea.Name = "mnuDiminishedArea";
			this.mnuDiminishedArea.Text = "Diminished Area";
			this.mnuDiminishedArea.Click += new System.EventHandler(this.mnuDiminishedArea_Click);
			// 
			// mnuRedefineMapEdge
			// 
			this.mnuRedefineMapEdge.Name = "mnuRedefineMapEdge";
			this.mnuRedefineMapEdge.Text = "Redefine Map Edge";
			this.mnuRedefineMapEdge.Click += new System.EventHandler(this.mnuRedefineMapEdge_Click);
			// 
			// mnuMapManager
			// 
			this.mnuMapManager.Name = "mnuMapManager";
			this.mnuMapManager.Text = "Map &Manager...";
			this.mnuMapManager.Click += new System.EventHandler(this.mnuMapManager_Click);
			// 
			// mnuTagArrows
			// 
			this.mnuTagArrows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuMarkedBy,
				this.mnuClearMarking,
				this.mnuCursedBy,
				this.mnuClearCurse,
				this.mnuMarkQuarry,
				this.mnuClearQuarry});
			this.mnuTagArrows.Name = "mnuTagArrows";
			this.mnuTagArrows.Text = "Marks";
			// 
			// mnuMarkedBy
			// 
			this.mnuMarkedBy.Name = "mnuMarkedBy";
			this.mnuMarkedBy.Text = "Marked By";
			// 
			// mnuClearMarking
			// 
			this.mnuClearMarking.Name = "mnuClearMarking";
			this.mnuClearMarking.Text = "Clear Marking";
			// 
			// mnuCursedBy
			// 
			this.mnuCursedBy.Name = "mnuCursedBy";
			this.mnuCursedBy.Text = "Cursed By";
			this.mnuCursedBy.Click += new System.EventHandler(this.mnuCursedBy_Click);
			// 
			// mnuClearCurse
			// 
			this.mnuClearCurse.Name = "mnuClearCurse";
			this.mnuClearCurse.Text = "Clear Curse";
			this.mnuClearCurse.Click += new System.EventHandler(this.mnuClearCurse_Click);
			// 
			// mnuMarkQuarry
			// 
			this.mnuMarkQuarry.Name = "mnuMarkQuarry";
			this.mnuMarkQuarry.Text = "Mark Quarry";
			this.mnuMarkQuarry.Click += new System.EventHandler(this.mnuMarkQuarry_Click);
			// 
			// mnuClearQuarry
			// 
			this.mnuClearQuarry.Name = "mnuClearQuarry";
			this.mnuClearQuarry.Text = "Clear Quarry";
			this.mnuClearQuarry.Click += new System.EventHandler(this.mnuClearQuarry_Click);
			// 
			// mnuDoneShapes
			// 
			this.mnuDoneShapes.Name = "mnuDoneShapes";
			this.mnuDoneShapes.Text = "Done Shapes";
			this.mnuDoneShapes.Click += new System.EventHandler(this.mnuDoneShapes_Click);
			// 
			// mnuAssociateTabIcon
			// 
			this.mnuAssociateTabIcon.Name = "mnuAssociateTabIcon";
			this.mnuAssociateTabIcon.Text = "Associate Tab Icon";
			this.mnuAssociateTabIcon.Click += new System.EventHandler(this.mnuAssociateTabIcon_Click);
			// 
			// mnuSelectMacroTab
			// 
			this.mnuSelectMacroTab.Name = "mnuSelectMacroTab";
			this.mnuSelectMacroTab.Text = "Select Macro Tab";
			this.mnuSelectMacroTab.Click += new System.EventHandler(this.mnuSelectMacroTab_Click);
			// 
			// mnuBlinded
			// 
			this.mnuBlinded.Name = "mnuBlinded";
			this.mnuBlinded.Text = "Blinded";
			// 
			// mnuConfused
			// 
			this.mnuConfused.Name = "mnuConfused";
			this.mnuConfused.Text = "Confused";
			// 
			// mnuCowering
			// 
			this.mnuCowering.Name = "mnuCowering";
			this.mnuCowering.Text = "Cowering";
			// 
			// mnuDazed
			// 
			this.mnuDazed.Name = "mnuDazed";
			this.mnuDazed.Text = "Dazed";
			// 
			// mnuEntangled
			// 
			this.mnuEntangled.Name = "mnuEntangled";
			this.mnuEntangled.Text = "Entangled";
			// 
			// mnuFrightened
			// 
			this.mnuFrightened.Name = "mnuFrightened";
			this.mnuFrightened.Text = "Frightened";
			// 
			// mnuGrappled
			// 
			this.mnuGrappled.Name = "mnuGrappled";
			this.mnuGrappled.Text = "Grappled";
			// 
			// mnuNauseated
			// 
			this.mnuNauseated.Name = "mnuNauseated";
			this.mnuNauseated.Text = "Nauseated";
			// 
			// mnuParalyzed
			// 
			this.mnuParalyzed.Name = "mnuParalyzed";
			this.mnuParalyzed.Text = "Paralyzed";
			// 
			// mnuProne
			// 
			this.mnuProne.Name = "mnuProne";
			this.mnuProne.Text = "Prone";
			// 
			// mnuShaken
			// 
			this.mnuShaken.Name = "mnuShaken";
			this.mnuShaken.Text = "Shaken";
			// 
			// mnuSickened
			// 
			this.mnuSickened.Name = "mnuSickened";
			this.mnuSickened.Text = "Sickened";
			// 
			// mnuSleeping
			// 
			this.mnuSleeping.Name = "mnuSleeping";
			this.mnuSleeping.Text = "Sleeping";
			// 
			// mnuStunned
			// 
			this.mnuStunned.Name = "mnuStunned";
			this.mnuStunned.Text = "Stunned";
			// 
			// mnuDying
			// 
			this.mnuDying.Name = "mnuDying";
			this.mnuDying.Text = "Dying";
			// 
			// mnuDeafened
			// 
			this.mnuDeafened.Name = "mnuDeafened";
			this.mnuDeafened.Text = "Deafened";
			// 
			// mnuFatigued
			// 
			this.mnuFatigued.Name = "mnuFatigued";
			this.mnuFatigued.Text = "Fatigued";
			// 
			// mnuSlowed
			// 
			this.mnuSlowed.Name = "mnuSlowed";
			this.mnuSlowed.Text = "Slowed";
			// 
			// mnuAlterCurrentCombatant
			// 
			this.mnuAlterCurrentCombatant.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuSetCurrentCombatant,
				this.mnuMoveBackOne,
				this.mnuResetBeginningRound});
			this.mnuAlterCurrentCombatant.Name = "mnuAlterCurrentCombatant";
			this.mnuAlterCurrentCombatant.Text = "Current Combatant";
			// 
			// mnuSetCurrentCombatant
			// 
			this.mnuSetCurrentCombatant.Name = "mnuSetCurrentCombatant";
			this.mnuSetCurrentCombatant.Text = "Set Current Combatant";
			this.mnuSetCurrentCombatant.Click += new System.EventHandler(this.mnuMakeCurrentCombatant_Click);
			// 
			// mnuResetBeginningRound
			// 
			this.mnuResetBeginningRound.Name = "mnuResetBeginningRound";
			this.mnuResetBeginningRound.Text = "Reset Beginning Round";
			this.mnuResetBeginningRound.Click += new System.EventHandler(this.mnuResetBeginningRound_Click);
			// 
			// mnuCombatModeNormal
			// 
			this.mnuCombatModeNormal.Name = "mnuCombatModeNormal";
			this.mnuCombatModeNormal.Text = "Normal";
			this.mnuCombatModeNormal.Click += new System.EventHandler(this.mnuCombatModeNormal_Click);
			// 
			// mnuCombatModeDelaying
			// 
			this.mnuCombatModeDelaying.Name = "mnuCombatModeDelaying";
			this.mnuCombatModeDelaying.Text = "Delaying";
			this.mnuCombatModeDelaying.Click += new System.EventHandler(this.mnuCombatModeDelaying_Click);
			// 
			// mnuCombatModeReadied
			// 
			this.mnuCombatModeReadied.Name = "mnuCombatModeReadied";
			this.mnuCombatModeReadied.Text = "Readied";
			this.mnuCombatModeReadied.Click += new System.EventHandler(this.mnuCombatModeReadied_Click);
			// 
			// mnuCombatModeOut
			// 
			this.mnuCombatModeOut.Name = "mnuCombatModeOut";
			this.mnuCombatModeOut.Text = "Out";
			this.mnuCombatModeOut.Click += new System.EventHandler(this.mnuCombatModeOut_Click);
			// 
			// mnuClearAllConditions
			// 
			this.mnuClearAllConditions.Name = "mnuClearAllConditions";
			this.mnuClearAllConditions.Text = "Clear All Conditions";
			// 
			// mnuBringShapeUpOne
			// 
			this.mnuBringShapeUpOne.Name = "mnuBringShapeUpOne";
			this.mnuBringShapeUpOne.Text = "Bring Shape Up One";
			// 
			// mnuMoveShapeDownOne
			// 
			this.mnuMoveShapeDownOne.Name = "mnuMoveShapeDownOne";
			this.mnuMoveShapeDownOne.Text = "Move Shape Down One";
			// 
			// mnuSendVisualAid
			// 
			this.mnuSendVisualAid.Name = "mnuSendVisualAid";
			this.mnuSendVisualAid.Text = "Send Visual Aid";
			this.mnuSendVisualAid.Click += new System.EventHandler(this.mnuSendVisualAid_Click);
			// 
			// mnuPublicVisualAid
			// 
			this.mnuPublicVisualAid.Name = "mnuPublicVisualAid";
			this.mnuPublicVisualAid.Text = "Public Visual Aid";
			this.mnuPublicVisualAid.Click += new System.EventHandler(this.mnuPublicVisualAid_Click);
			// 
			// mnuRemoveVisualAid
			// 
			this.mnuRemoveVisualAid.Name = "mnuRemoveVisualAid";
			this.mnuRemoveVisualAid.Text = "Remove Visual Aid";
			this.mnuRemoveVisualAid.Click += new System.EventHandler(this.mnuRemoveVisualAid_Click);
			// 
			// mnuModifyVisualAid
			// 
			this.mnuModifyVisualAid.Name = "mnuModifyVisualAid";
			this.mnuModifyVisualAid.Text = "Modify Visual Aid";
			// 
			// mnuNewVisualAid
			// 
			this.mnuNewVisualAid.Name = "mnuNewVisualAid";
			this.mnuNewVisualAid.Text = "New Visual Aid";
			this.mnuNewVisualAid.Click += new System.EventHandler(this.mnuNewVisualAid_Click);
			// 
			// mnuVisualTestButton
			// 
			this.mnuVisualTestButton.Name = "mnuVisualTestButton";
			this.mnuVisualTestButton.Text = "Visual Test Button";
			// 
			// mnuSendVisualSep
			// 
			this.mnuSendVisualSep.Name = "mnuSendVisualSep";
			// 
			// mnuMakePublicSep
			// 
			this.mnuMakePublicSep.Name = "mnuMakePublicSep";
			// 
			// mnuVisualSep
			// 
			this.mnuVisualSep.Name = "mnuVisualSep";
			// 
			// mnuModeSep
			// 
			this.mnuModeSep.Name = "mnuModeSep";
			// 
			// mnuTriggeredAction2
			// 
			this.mnuTriggeredAction2.Name = "mnuTriggeredAction2";
			this.mnuTriggeredAction2.Text = "Triggered Action";
			this.mnuTriggeredAction2.Click += new System.EventHandler(this.mnuTriggeredAction2_Click);
			// 
			// mnuEndDelay2
			// 
			this.mnuEndDelay2.Name = "mnuEndDelay2";
			this.mnuEndDelay2.Text = "End Delay";
			this.mnuEndDelay2.Click += new System.EventHandler(this.mnuEndDelay2_Click);
			// 
			// mnuAddSpell2
			// 
			this.mnuAddSpell2.Name = "mnuAddSpell2";
			this.mnuAddSpell2.Text = "Add Spell";
			this.mnuAddSpell2.Click += new System.EventHandler(this.mnuAddSpell2_Click);
			// 
			// mnuRulerPath
			// 
			this.mnuRulerPath.Name = "mnuRulerPath";
			this.mnuRulerPath.Text = "Ruler Path";
			this.mnuRulerPath.Click += new System.EventHandler(this.mnuRulerPath_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			// 
			// mnuExitLighting
			// 
			this.mnuExitLighting.Name = "mnuExitLighting";
			this.mnuExitLighting.Text = "Exit Lighting";
			this.mnuExitLighting.Click += new System.EventHandler(this.mnuExitLighting_Click);
			// 
			// mnuRotateLight
			// 
			this.mnuRotateLight.Name = "mnuRotateLight";
			this.mnuRotateLight.Text = "Rotate Light";
			this.mnuRotateLight.Click += new System.EventHandler(this.mnuRotateLight_Click);
			// 
			// mnuRemoveMarker
			// 
			this.mnuRemoveMarker.Name = "mnuRemoveMarker";
			this.mnuRemoveMarker.Text = "Remove Marker";
			// 
			// mnuRemoveEffect
			// 
			this.mnuRemoveEffect.Name = "mnuRemoveEffect";
			this.mnuRemoveEffect.Text = "Remove Effect";
			this.mnuRemoveEffect.Click += new System.EventHandler(this.mnuRemoveEffect_Click);
			// 
			// sToolStripMenuItem
			// 
			this.sToolStripMenuItem.Name = "sToolStripMenuItem";
			// 
			// mnuVisitRenmeFenForum
			// 
			this.mnuVisitRenmeFenForum.Name = "mnuVisitRenmeFenForum";
			this.mnuVisitRenmeFenForum.Text = "Visit the Forum";
			// 
			// mnuVisitRenmeFenDownload
			// 
			this.mnuVisitRenmeFenDownload.Name = "mnuVisitRenmeFenDownload";
			this.mnuVisitRenmeFenDownload.Text = "Visit the Download Page";
			// 
			// mnuUpdateRenmeFenLaunch
			// 
			this.mnuUpdateRenmeFenLaunch.Name = "mnuUpdateRenmeFenLaunch";
			this.mnuUpdateRenmeFenLaunch.Text = "Update on Launch";
			// 
			// mnuMoveBackOne
			// 
			this.mnuMoveBackOne.Name = "mnuMoveBackOne";
			this.mnuMoveBackOne.Text = "Move Back One";
			this.mnuMoveBackOne.Click += new System.EventHandler(this.mnuMoveBackOne_Click);
			// 
			// mnuActivateLight
			// 
			this.mnuActivateLight.Name = "mnuActivateLight";
			this.mnuActivateLight.Text = "Activate Light";
			// 
			// mnuShowAreaEffect
			// 
			this.mnuShowAreaEffect.Name = "mnuShowAreaEffect";
			this.mnuShowAreaEffect.Text = "Show Area Effect";
			// 
			// mnuPasteClipboard
			// 
			this.mnuPasteClipboard.Name = "mnuPasteClipboard";
			this.mnuPasteClipboard.Text = "Paste Clipboard";
			// 
			// separatorPaste
			// 
			this.separatorPaste.Name = "separatorPaste";
			// 
			// mnuCopyToClipboard
			// 
			this.mnuCopyToClipboard.Name = "mnuCopyToClipboard";
			this.mnuCopyToClipboard.Text = "Copy To Clipboard";
			// 
			// mnuActivateWall1
			// 
			this.mnuActivateWall1.Name = "mnuActivateWall1";
			this.mnuActivateWall1.Text = "Activate Wall";
			// 
			// mnuCopyToClipboard1
			// 
			this.mnuCopyToClipboard1.Name = "mnuCopyToClipboard1";
			this.mnuCopyToClipboard1.Text = "Copy (ctrl-C)";
			this.mnuCopyToClipboard1.Click += new System.EventHandler(this.mnuCopyToClipboard1_Click);
			// 
			// mnuPasteClipboard1
			// 
			this.mnuPasteClipboard1.Name = "mnuPasteClipboard1";
			this.mnuPasteClipboard1.Text = "Paste (ctrl-V)";
			this.mnuPasteClipboard1.Click += new System.EventHandler(this.mnuPasteClipboard1_Click);
			// 
			// lightingClipboardSeparator
			// 
			this.lightingClipboardSeparator.Name = "lightingClipboardSeparator";
			// 
			// mnuMapBuildCopy
			// 
			this.mnuMapBuildCopy.Name = "mnuMapBuildCopy";
			this.mnuMapBuildCopy.Text = "Map Build Copy";
			// 
			// mnuMapBuildPaste
			// 
			this.mnuMapBuildPaste.Name = "mnuMapBuildPaste";
			this.mnuMapBuildPaste.Text = "Map Build Paste";
			// 
			// mapBuildClipboardSeparator
			// 
			this.mapBuildClipboardSeparator.Name = "mapBuildClipboardSeparator";
			// 
			// mnuActivateLight1
			// 
			this.mnuActivateLight1.Name = "mnuActivateLight1";
			this.mnuActivateLight1.Text = "Acti(&V)ate Light";
			this.mnuActivateLight1.Click += new System.EventHandler(this.mnuActivateLight1_Click);
			// 
			// mnuSubTabMoveMacrosToFolder
			// 
			this.mnuSubTabMoveMacrosToFolder.Name = "mnuSubTabMoveMacrosToFolder";
			this.mnuSubTabMoveMacrosToFolder.Text = "Sub Tab Move Macros To Folder";
			// 
			// mnuSubTabMoveLeft
			// 
			this.mnuSubTabMoveLeft.Name = "mnuSubTabMoveLeft";
			this.mnuSubTabMoveLeft.Text = "Sub Tab Move Left";
			// 
			// mnuSubTabMoveRight
			// 
			this.mnuSubTabMoveRight.Name = "mnuSubTabMoveRight";
			this.mnuSubTabMoveRight.Text = "Sub Tab Move Right";
			// 
			// mnuSubTabSeparator
			// 
			this.mnuSubTabSeparator.Name = "mnuSubTabSeparator";
			// 
			// mnuMoveMacroToFolder
			// 
			this.mnuMoveMacroToFolder.Name = "mnuMoveMacroToFolder";
			this.mnuMoveMacroToFolder.Text = "Move Macro To Folder";
			// 
			// contextMacroSeparator1
			// 
			this.contextMacroSeparator1.Name = "contextMacroSeparator1";
			// 
			// mnuSound
			// 
			this.mnuSound.Name = "mnuSound";
			this.mnuSound.Enabled = false;
			this.mnuSound.Text = "So&unds...";
			this.mnuSound.Click += new System.EventHandler(this.mnuSound_Click);
			// 
			// fontSizeToolStripMenuItem
			// 
			this.fontSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuChatFontSize8pt,
				this.mnuChatFontSize10pt,
				this.mnuChatFontSize12pt});
			this.fontSizeToolStripMenuItem.Name = "fontSizeToolStripMenuItem";
			this.fontSizeToolStripMenuItem.Text = "Chat Font Size";
			// 
			// mnuChatFontSize8pt
			// 
			this.mnuChatFontSize8pt.Name = "mnuChatFontSize8pt";
			this.mnuChatFontSize8pt.Text = "8 pt";
			this.mnuChatFontSize8pt.Click += new System.EventHandler(this.mnuChatFontSize8pt_Click);
			// 
			// mnuChatFontSize10pt
			// 
			this.mnuChatFontSize10pt.Name = "mnuChatFontSize10pt";
			this.mnuChatFontSize10pt.Checked = true;
			this.mnuChatFontSize10pt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuChatFontSize10pt.Text = "10 pt";
			this.mnuChatFontSize10pt.Click += new System.EventHandler(this.mnuChatFontSize10pt_Click);
			// 
			// mnuChatFontSize12pt
			// 
			this.mnuChatFontSize12pt.Name = "mnuChatFontSize12pt";
			this.mnuChatFontSize12pt.Text = "12 pt";
			this.mnuChatFontSize12pt.Click += new System.EventHandler(this.mnuChatFontSize12pt_Click);
			// 
			// mnuFullScreen
			// 
			this.mnuFullScreen.Name = "mnuFullScreen";
			this.mnuFullScreen.Text = "Full Screen";
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			// 
			// mnuShowMBIndicators
			// 
			this.mnuShowMBIndicators.Name = "mnuShowMBIndicators";
			this.mnuShowMBIndicators.Text = "Show Map Builder Indicators";
			// 
			// mnuLeaveChannel
			// 
			this.mnuLeaveChannel.Name = "mnuLeaveChannel";
			this.mnuLeaveChannel.Text = "Leave Channel";
			this.mnuLeaveChannel.Click += new System.EventHandler(this.mnuLeaveChannel_Click);
			// 
			// mnuInviteSeparator
			// 
			this.mnuInviteSeparator.Name = "mnuInviteSeparator";
			// 
			// mnuInviteToChannel
			// 
			this.mnuInviteToChannel.Name = "mnuInviteToChannel";
			this.mnuInviteToChannel.Text = "Invite To Channel";
			this.mnuInviteToChannel.Click += new System.EventHandler(this.mnuInviteToChannel_Click);
			// 
			// mnuMacroVariables
			// 
			this.mnuMacroVariables.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuNewMacroVariable,
				this.separatorMacroVariable,
				this.mnuRemoveMacroVariable,
				this.mnuRemoveAllMacroVariables});
			this.mnuMacroVariables.Name = "mnuMacroVariables";
			this.mnuMacroVariables.Text = "Macro Variables";
			// 
			// mnuNewMacroVariable
			// 
			this.mnuNewMacroVariable.Name = "mnuNewMacroVariable";
			this.mnuNewMacroVariable.Text = "New Macro Variable";
			// 
			// separatorMacroVariable
			// 
			this.separatorMacroVariable.Name = "separatorMacroVariable";
			// 
			// mnuAttachEffectToIcon
			// 
			this.mnuAttachEffectToIcon.Name = "mnuAttachEffectToIcon";
			this.mnuAttachEffectToIcon.Text = "Attach Effect To Icon";
			// 
			// mnuRemoveMacroVariable
			// 
			this.mnuRemoveMacroVariable.Name = "mnuRemoveMacroVariable";
			this.mnuRemoveMacroVariable.Text = "Remove Macro Variable";
			// 
			// mnuClearAllText
			// 
			this.mnuClearAllText.Name = "mnuClearAllText";
			this.mnuClearAllText.Text = "Clear All Text";
			this.mnuClearAllText.Click += new System.EventHandler(this.mnuClearAllText_Click);
			// 
			// mnuRemoveAllMarkers
			// 
			this.mnuRemoveAllMarkers.Name = "mnuRemoveAllMarkers";
			this.mnuRemoveAllMarkers.Text = "Remove All Markers";
			// 
			// mnuRemovePlayerMarkers
			// 
			this.mnuRemovePlayerMarkers.Name = "mnuRemovePlayerMarkers";
			this.mnuRemovePlayerMarkers.Text = "Remove Player Markers";
			// 
			// mnuGrantCoGM
			// 
			this.mnuGrantCoGM.Name = "mnuGrantCoGM";
			this.mnuGrantCoGM.Text = "Grant Co-GM";
			this.mnuGrantCoGM.Click += new System.EventHandler(this.mnuGrantCoGM_Click);
			// 
			// mnuRemoveAllMacroVariables
			// 
			this.mnuRemoveAllMacroVariables.Name = "mnuRemoveAllMacroVariables";
			this.mnuRemoveAllMacroVariables.Text = "Remove All Macro Variables";
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			// 
			// mnuGridTypeSquare
			// 
			this.mnuGridTypeSquare.Name = "mnuGridTypeSquare";
			this.mnuGridTypeSquare.Checked = true;
			this.mnuGridTypeSquare.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuGridTypeSquare.Text = "Square Grid";
			this.mnuGridTypeSquare.Click += new System.EventHandler(this.mnuGridTypeSquare_Click);
			// 
			// mnuGridTypeHexHoriz
			// 
			this.mnuGridTypeHexHoriz.Name = "mnuGridTypeHexHoriz";
			this.mnuGridTypeHexHoriz.Text = "Hex Grid (Rows)";
			this.mnuGridTypeHexHoriz.Click += new System.EventHandler(this.mnuGridTypeHexHoriz_Click);
			// 
			// mnuGridTypeHexVert
			// 
			this.mnuGridTypeHexVert.Name = "mnuGridTypeHexVert";
			this.mnuGridTypeHexVert.Text = "Hex Grid (Columns)";
			this.mnuGridTypeHexVert.Click += new System.EventHandler(this.mnuGridTypeHexVert_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			// 
			// mnuDeleteMacro
			// 
			this.mnuDeleteMacro.Name = "mnuDeleteMacro";
			this.mnuDeleteMacro.Text = "Delete Macro";
			this.mnuDeleteMacro.Click += new System.EventHandler(this.mnuDeleteMacro_Click);
			// 
			// picMap
			// 
			this.picMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.picMap.BackColor = System.Drawing.Color.DimGray;
			this.picMap.TabStop = false;
			this.picMap.Location = new System.Drawing.Point(0, 24);
			this.picMap.Name = "picMap";
			this.picMap.Size = new System.Drawing.Size(1380, 980);
			this.picMap.TabIndex = 1;
			this.picMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMap_MouseMove);
			this.picMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMap_MouseDown);
			this.picMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picMap_MouseUp);
			this.picMap.MouseLeave += new System.EventHandler(this.picMap_MouseLeave);
			this.picMap.MouseEnter += new System.EventHandler(this.picMap_MouseEnter);
			this.picMap.Paint += new System.Windows.Forms.PaintEventHandler(this.picMap_Paint);
			this.picMap.Resize += new System.EventHandler(this.picMap_Resize);
			// 
			// vScrollPicture
			// 
			this.vScrollPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.vScrollPicture.Location = new System.Drawing.Point(1380, 24);
			this.vScrollPicture.Name = "vScrollPicture";
			this.vScrollPicture.Size = new System.Drawing.Size(17, 980);
			this.vScrollPicture.TabIndex = 2;
			this.vScrollPicture.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollPicture_Scroll);
			// 
			// hScrollPicture
			// 
			this.hScrollPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollPicture.Location = new System.Drawing.Point(0, 1004);
			this.hScrollPicture.Name = "hScrollPicture";
			this.hScrollPicture.Size = new System.Drawing.Size(1380, 17);
			this.hScrollPicture.TabIndex = 3;
			this.hScrollPicture.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollPicture_Scroll);
			// 
			// trkZoom
			// 
			this.trkZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.trkZoom.Minimum = 1;
			this.trkZoom.Maximum = 40;
			this.trkZoom.Value = 10;
			this.trkZoom.TickFrequency = 5;
			this.trkZoom.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trkZoom.Location = new System.Drawing.Point(0, 1024);
			this.trkZoom.Name = "trkZoom";
			this.trkZoom.Size = new System.Drawing.Size(200, 30);
			this.trkZoom.TabIndex = 4;
			this.trkZoom.Scroll += new System.EventHandler(this.trkZoom_Scroll);
			// 
			// chkGrid
			// 
			this.chkGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkGrid.AutoSize = true;
			this.chkGrid.Checked = true;
			this.chkGrid.Location = new System.Drawing.Point(205, 1028);
			this.chkGrid.Name = "chkGrid";
			this.chkGrid.Size = new System.Drawing.Size(90, 21);
			this.chkGrid.TabIndex = 5;
			this.chkGrid.Text = "Grid";
			this.chkGrid.CheckedChanged += new System.EventHandler(this.chkGrid_CheckedChanged);
			// 
			// chkLighting
			// 
			this.chkLighting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkLighting.AutoSize = true;
			this.chkLighting.Location = new System.Drawing.Point(300, 1028);
			this.chkLighting.Name = "chkLighting";
			this.chkLighting.Enabled = false;
			this.chkLighting.Size = new System.Drawing.Size(90, 21);
			this.chkLighting.TabIndex = 6;
			this.chkLighting.Text = "Lighting";
			this.chkLighting.CheckedChanged += new System.EventHandler(this.chkLighting_CheckedChanged);
			// 
			// chkOcclusion
			// 
			this.chkOcclusion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkOcclusion.AutoSize = true;
			this.chkOcclusion.Location = new System.Drawing.Point(395, 1028);
			this.chkOcclusion.Name = "chkOcclusion";
			this.chkOcclusion.Size = new System.Drawing.Size(90, 21);
			this.chkOcclusion.TabIndex = 7;
			this.chkOcclusion.Text = "Occlusion";
			// 
			// chkPC
			// 
			this.chkPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkPC.AutoSize = true;
			this.chkPC.Location = new System.Drawing.Point(490, 1028);
			this.chkPC.Name = "chkPC";
			this.chkPC.Size = new System.Drawing.Size(90, 21);
			this.chkPC.TabIndex = 8;
			this.chkPC.Text = "PC";
			// 
			// chkIconHighlight
			// 
			this.chkIconHighlight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkIconHighlight.AutoSize = true;
			this.chkIconHighlight.Location = new System.Drawing.Point(585, 1028);
			this.chkIconHighlight.Name = "chkIconHighlight";
			this.chkIconHighlight.Size = new System.Drawing.Size(90, 21);
			this.chkIconHighlight.TabIndex = 9;
			this.chkIconHighlight.Text = "Highlight";
			// 
			// chkSounds
			// 
			this.chkSounds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkSounds.AutoSize = true;
			this.chkSounds.Checked = true;
			this.chkSounds.Location = new System.Drawing.Point(680, 1028);
			this.chkSounds.Name = "chkSounds";
			this.chkSounds.Size = new System.Drawing.Size(90, 21);
			this.chkSounds.TabIndex = 10;
			this.chkSounds.Text = "Sounds";
			// 
			// chkAllowPlayers
			// 
			this.chkAllowPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkAllowPlayers.AutoSize = true;
			this.chkAllowPlayers.Location = new System.Drawing.Point(775, 1028);
			this.chkAllowPlayers.Name = "chkAllowPlayers";
			this.chkAllowPlayers.Size = new System.Drawing.Size(90, 21);
			this.chkAllowPlayers.TabIndex = 11;
			this.chkAllowPlayers.Text = "Allow Players";
			// 
			// chkFPS
			// 
			this.chkFPS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkFPS.AutoSize = true;
			this.chkFPS.Location = new System.Drawing.Point(870, 1028);
			this.chkFPS.Name = "chkFPS";
			this.chkFPS.Size = new System.Drawing.Size(90, 21);
			this.chkFPS.TabIndex = 12;
			this.chkFPS.Text = "FPS";
			// 
			// chkOOC
			// 
			this.chkOOC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkOOC.AutoSize = true;
			this.chkOOC.Location = new System.Drawing.Point(965, 1028);
			this.chkOOC.Name = "chkOOC";
			this.chkOOC.Size = new System.Drawing.Size(90, 21);
			this.chkOOC.TabIndex = 13;
			this.chkOOC.Text = "OOC";
			this.chkOOC.CheckedChanged += new System.EventHandler(this.chkOOC_CheckedChanged);
			// 
			// picGridSettings
			// 
			this.picGridSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.picGridSettings.BackColor = System.Drawing.Color.Black;
			this.picGridSettings.TabStop = false;
			this.picGridSettings.Location = new System.Drawing.Point(1060, 1026);
			this.picGridSettings.Name = "picGridSettings";
			this.picGridSettings.Size = new System.Drawing.Size(24, 24);
			this.picGridSettings.TabIndex = 14;
			this.picGridSettings.Click += new System.EventHandler(this.picGridSettings_Click);
			// 
			// btnCombat
			// 
			this.btnCombat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCombat.UseVisualStyleBackColor = true;
			this.btnCombat.Location = new System.Drawing.Point(1090, 1024);
			this.btnCombat.Name = "btnCombat";
			this.btnCombat.Size = new System.Drawing.Size(95, 28);
			this.btnCombat.TabIndex = 15;
			this.btnCombat.Text = "Start Combat";
			this.btnCombat.Click += new System.EventHandler(this.btnCombat_Click);
			// 
			// btnCombatFrm
			// 
			this.btnCombatFrm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCombatFrm.UseVisualStyleBackColor = true;
			this.btnCombatFrm.Location = new System.Drawing.Point(1190, 1024);
			this.btnCombatFrm.Name = "btnCombatFrm";
			this.btnCombatFrm.Size = new System.Drawing.Size(95, 28);
			this.btnCombatFrm.TabIndex = 16;
			this.btnCombatFrm.Text = "Combat...";
			this.btnCombatFrm.Click += new System.EventHandler(this.btnCombatFrm_Click);
			// 
			// btnColor
			// 
			this.btnColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnColor.UseVisualStyleBackColor = true;
			this.btnColor.Location = new System.Drawing.Point(1290, 1024);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(95, 28);
			this.btnColor.TabIndex = 17;
			this.btnColor.Text = "Color";
			// 
			// btnResize
			// 
			this.btnResize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnResize.UseVisualStyleBackColor = true;
			this.btnResize.Location = new System.Drawing.Point(1390, 1024);
			this.btnResize.Name = "btnResize";
			this.btnResize.Size = new System.Drawing.Size(95, 28);
			this.btnResize.TabIndex = 18;
			this.btnResize.Text = "Resize";
			// 
			// btnDrag
			// 
			this.btnDrag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDrag.UseVisualStyleBackColor = true;
			this.btnDrag.Location = new System.Drawing.Point(1490, 1024);
			this.btnDrag.Name = "btnDrag";
			this.btnDrag.Size = new System.Drawing.Size(95, 28);
			this.btnDrag.TabIndex = 19;
			this.btnDrag.Text = "Drag";
			// 
			// pbDownload
			// 
			this.pbDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbDownload.Location = new System.Drawing.Point(1590, 1028);
			this.pbDownload.Name = "pbDownload";
			this.pbDownload.Size = new System.Drawing.Size(120, 20);
			this.pbDownload.TabIndex = 20;
			this.pbDownload.Visible = false;
			// 
			// lblDownload
			// 
			this.lblDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblDownload.Location = new System.Drawing.Point(1715, 1030);
			this.lblDownload.Name = "lblDownload";
			this.lblDownload.Size = new System.Drawing.Size(80, 17);
			this.lblDownload.Visible = false;
			// 
			// lblDebug
			// 
			this.lblDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblDebug.Location = new System.Drawing.Point(1800, 1030);
			this.lblDebug.Name = "lblDebug";
			this.lblDebug.Size = new System.Drawing.Size(100, 17);
			// 
			// lblVersion
			// 
			this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblVersion.Location = new System.Drawing.Point(1905, 1030);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(80, 17);
			this.lblVersion.Text = "GardeRa";
			// 
			// pnlMapMode
			// 
			this.pnlMapMode.Controls.Add(this.lblMapMode);
			this.pnlMapMode.BackColor = System.Drawing.Color.LightYellow;
			this.pnlMapMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlMapMode.Location = new System.Drawing.Point(10, 34);
			this.pnlMapMode.Name = "pnlMapMode";
			this.pnlMapMode.Size = new System.Drawing.Size(260, 30);
			this.pnlMapMode.TabIndex = 21;
			this.pnlMapMode.Visible = false;
			// 
			// lblMapMode
			// 
			this.lblMapMode.Location = new System.Drawing.Point(5, 5);
			this.lblMapMode.Name = "lblMapMode";
			this.lblMapMode.Size = new System.Drawing.Size(245, 17);
			this.lblMapMode.Text = "Map Builder";
			// 
			// pnlSelectedIcons
			// 
			this.pnlSelectedIcons.Controls.Add(this.lblSelectedIcons);
			this.pnlSelectedIcons.BackColor = System.Drawing.Color.LightYellow;
			this.pnlSelectedIcons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlSelectedIcons.Location = new System.Drawing.Point(280, 34);
			this.pnlSelectedIcons.Name = "pnlSelectedIcons";
			this.pnlSelectedIcons.Size = new System.Drawing.Size(160, 30);
			this.pnlSelectedIcons.TabIndex = 22;
			this.pnlSelectedIcons.Visible = false;
			// 
			// lblSelectedIcons
			// 
			this.lblSelectedIcons.Location = new System.Drawing.Point(5, 5);
			this.lblSelectedIcons.Name = "lblSelectedIcons";
			this.lblSelectedIcons.Size = new System.Drawing.Size(145, 17);
			this.lblSelectedIcons.Text = "0 icons selected";
			// 
			// pnlCombatTimer
			// 
			this.pnlCombatTimer.Controls.Add(this.lblCombatTimerSeconds);
			this.pnlCombatTimer.BackColor = System.Drawing.Color.LightYellow;
			this.pnlCombatTimer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCombatTimer.Location = new System.Drawing.Point(450, 34);
			this.pnlCombatTimer.Name = "pnlCombatTimer";
			this.pnlCombatTimer.Size = new System.Drawing.Size(90, 30);
			this.pnlCombatTimer.TabIndex = 23;
			this.pnlCombatTimer.Visible = false;
			// 
			// lblCombatTimerSeconds
			// 
			this.lblCombatTimerSeconds.Location = new System.Drawing.Point(5, 5);
			this.lblCombatTimerSeconds.Name = "lblCombatTimerSeconds";
			this.lblCombatTimerSeconds.Size = new System.Drawing.Size(75, 17);
			this.lblCombatTimerSeconds.Text = "0";
			// 
			// pnlEnterName
			// 
			this.pnlEnterName.Controls.Add(this.lblEnterName);
			this.pnlEnterName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlEnterName.Location = new System.Drawing.Point(550, 34);
			this.pnlEnterName.Name = "pnlEnterName";
			this.pnlEnterName.Size = new System.Drawing.Size(200, 30);
			this.pnlEnterName.TabIndex = 24;
			this.pnlEnterName.Visible = false;
			// 
			// lblEnterName
			// 
			this.lblEnterName.Location = new System.Drawing.Point(5, 5);
			this.lblEnterName.Name = "lblEnterName";
			this.lblEnterName.Size = new System.Drawing.Size(185, 17);
			this.lblEnterName.Text = "Enter your name";
			// 
			// pnlMore
			// 
			this.pnlMore.Controls.Add(this.label3);
			this.pnlMore.Location = new System.Drawing.Point(760, 34);
			this.pnlMore.Name = "pnlMore";
			this.pnlMore.Size = new System.Drawing.Size(120, 30);
			this.pnlMore.TabIndex = 25;
			this.pnlMore.Visible = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 17);
			this.label3.Text = "More";
			// 
			// pnlLighting
			// 
			this.pnlLighting.Controls.Add(this.label4);
			this.pnlLighting.Controls.Add(this.lstAmbientLight);
			this.pnlLighting.Controls.Add(this.lblLightPointsLeft);
			this.pnlLighting.Controls.Add(this.btnLightingDone);
			this.pnlLighting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlLighting.Location = new System.Drawing.Point(10, 74);
			this.pnlLighting.Name = "pnlLighting";
			this.pnlLighting.Size = new System.Drawing.Size(200, 170);
			this.pnlLighting.TabIndex = 26;
			this.pnlLighting.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(5, 5);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(185, 17);
			this.label4.Text = "Ambient Light";
			// 
			// lstAmbientLight
			// 
			this.lstAmbientLight.FormattingEnabled = true;
			this.lstAmbientLight.Items.AddRange(new object[] {
            "OFF",
            "FULL",
            "SHADOWY",
            "DARKNESS"});
			this.lstAmbientLight.Location = new System.Drawing.Point(5, 25);
			this.lstAmbientLight.Name = "lstAmbientLight";
			this.lstAmbientLight.Size = new System.Drawing.Size(185, 70);
			this.lstAmbientLight.TabIndex = 27;
			this.lstAmbientLight.SelectedIndexChanged += new System.EventHandler(this.lstAmbientLight_SelectedIndexChanged);
			// 
			// lblLightPointsLeft
			// 
			this.lblLightPointsLeft.Location = new System.Drawing.Point(5, 100);
			this.lblLightPointsLeft.Name = "lblLightPointsLeft";
			this.lblLightPointsLeft.Size = new System.Drawing.Size(185, 17);
			this.lblLightPointsLeft.Visible = false;
			this.lblLightPointsLeft.Text = "Points left: 200";
			// 
			// btnLightingDone
			// 
			this.btnLightingDone.UseVisualStyleBackColor = true;
			this.btnLightingDone.Location = new System.Drawing.Point(5, 125);
			this.btnLightingDone.Name = "btnLightingDone";
			this.btnLightingDone.Size = new System.Drawing.Size(90, 28);
			this.btnLightingDone.TabIndex = 28;
			this.btnLightingDone.Text = "Done";
			this.btnLightingDone.Click += new System.EventHandler(this.btnLightingDone_Click);
			// 
			// pnlMapBuild
			// 
			this.pnlMapBuild.Controls.Add(this.colorBox1);
			this.pnlMapBuild.Controls.Add(this.colorBox2);
			this.pnlMapBuild.Controls.Add(this.colorBox3);
			this.pnlMapBuild.Controls.Add(this.colorBox4);
			this.pnlMapBuild.Controls.Add(this.colorBox5);
			this.pnlMapBuild.Controls.Add(this.colorBox6);
			this.pnlMapBuild.Controls.Add(this.colorBox7);
			this.pnlMapBuild.Controls.Add(this.colorBox8);
			this.pnlMapBuild.Controls.Add(this.colorBox9);
			this.pnlMapBuild.Controls.Add(this.colorBox10);
			this.pnlMapBuild.Controls.Add(this.colorBox11);
			this.pnlMapBuild.Controls.Add(this.colorBox12);
			this.pnlMapBuild.Controls.Add(this.colorBox13);
			this.pnlMapBuild.Controls.Add(this.colorBox14);
			this.pnlMapBuild.Controls.Add(this.colorBox15);
			this.pnlMapBuild.Controls.Add(this.colorBox16);
			this.pnlMapBuild.Controls.Add(this.chkBorder);
			this.pnlMapBuild.Controls.Add(this.borderColor);
			this.pnlMapBuild.Controls.Add(this.lstBorderWidth);
			this.pnlMapBuild.Controls.Add(this.chkFill);
			this.pnlMapBuild.Controls.Add(this.fillColor);
			this.pnlMapBuild.Controls.Add(this.lblTransparency);
			this.pnlMapBuild.Controls.Add(this.trkTransparency);
			this.pnlMapBuild.Controls.Add(this.chkSnapToGrid);
			this.pnlMapBuild.Controls.Add(this.chkClosedLoop);
			this.pnlMapBuild.Controls.Add(this.chkAboveGrid);
			this.pnlMapBuild.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlMapBuild.Location = new System.Drawing.Point(10, 254);
			this.pnlMapBuild.Name = "pnlMapBuild";
			this.pnlMapBuild.Size = new System.Drawing.Size(200, 310);
			this.pnlMapBuild.TabIndex = 29;
			this.pnlMapBuild.Visible = false;
			// 
			// colorBox1
			// 
			this.colorBox1.BackColor = System.Drawing.Color.Black;
			this.colorBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox1.TabStop = false;
			this.colorBox1.Location = new System.Drawing.Point(5, 5);
			this.colorBox1.Name = "colorBox1";
			this.colorBox1.Size = new System.Drawing.Size(20, 20);
			this.colorBox1.TabIndex = 30;
			this.colorBox1.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox2
			// 
			this.colorBox2.BackColor = System.Drawing.Color.White;
			this.colorBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox2.TabStop = false;
			this.colorBox2.Location = new System.Drawing.Point(28, 5);
			this.colorBox2.Name = "colorBox2";
			this.colorBox2.Size = new System.Drawing.Size(20, 20);
			this.colorBox2.TabIndex = 31;
			this.colorBox2.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox3
			// 
			this.colorBox3.BackColor = System.Drawing.Color.Red;
			this.colorBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox3.TabStop = false;
			this.colorBox3.Location = new System.Drawing.Point(51, 5);
			this.colorBox3.Name = "colorBox3";
			this.colorBox3.Size = new System.Drawing.Size(20, 20);
			this.colorBox3.TabIndex = 32;
			this.colorBox3.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox4
			// 
			this.colorBox4.BackColor = System.Drawing.Color.Green;
			this.colorBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox4.TabStop = false;
			this.colorBox4.Location = new System.Drawing.Point(74, 5);
			this.colorBox4.Name = "colorBox4";
			this.colorBox4.Size = new System.Drawing.Size(20, 20);
			this.colorBox4.TabIndex = 33;
			this.colorBox4.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox5
			// 
			this.colorBox5.BackColor = System.Drawing.Color.Blue;
			this.colorBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox5.TabStop = false;
			this.colorBox5.Location = new System.Drawing.Point(97, 5);
			this.colorBox5.Name = "colorBox5";
			this.colorBox5.Size = new System.Drawing.Size(20, 20);
			this.colorBox5.TabIndex = 34;
			this.colorBox5.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox6
			// 
			this.colorBox6.BackColor = System.Drawing.Color.Yellow;
			this.colorBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox6.TabStop = false;
			this.colorBox6.Location = new System.Drawing.Point(120, 5);
			this.colorBox6.Name = "colorBox6";
			this.colorBox6.Size = new System.Drawing.Size(20, 20);
			this.colorBox6.TabIndex = 35;
			this.colorBox6.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox7
			// 
			this.colorBox7.BackColor = System.Drawing.Color.Orange;
			this.colorBox7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox7.TabStop = false;
			this.colorBox7.Location = new System.Drawing.Point(143, 5);
			this.colorBox7.Name = "colorBox7";
			this.colorBox7.Size = new System.Drawing.Size(20, 20);
			this.colorBox7.TabIndex = 36;
			this.colorBox7.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox8
			// 
			this.colorBox8.BackColor = System.Drawing.Color.Purple;
			this.colorBox8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox8.TabStop = false;
			this.colorBox8.Location = new System.Drawing.Point(166, 5);
			this.colorBox8.Name = "colorBox8";
			this.colorBox8.Size = new System.Drawing.Size(20, 20);
			this.colorBox8.TabIndex = 37;
			this.colorBox8.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox9
			// 
			this.colorBox9.BackColor = System.Drawing.Color.Brown;
			this.colorBox9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox9.TabStop = false;
			this.colorBox9.Location = new System.Drawing.Point(5, 28);
			this.colorBox9.Name = "colorBox9";
			this.colorBox9.Size = new System.Drawing.Size(20, 20);
			this.colorBox9.TabIndex = 38;
			this.colorBox9.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox10
			// 
			this.colorBox10.BackColor = System.Drawing.Color.Gray;
			this.colorBox10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox10.TabStop = false;
			this.colorBox10.Location = new System.Drawing.Point(28, 28);
			this.colorBox10.Name = "colorBox10";
			this.colorBox10.Size = new System.Drawing.Size(20, 20);
			this.colorBox10.TabIndex = 39;
			this.colorBox10.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox11
			// 
			this.colorBox11.BackColor = System.Drawing.Color.DarkGreen;
			this.colorBox11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox11.TabStop = false;
			this.colorBox11.Location = new System.Drawing.Point(51, 28);
			this.colorBox11.Name = "colorBox11";
			this.colorBox11.Size = new System.Drawing.Size(20, 20);
			this.colorBox11.TabIndex = 40;
			this.colorBox11.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox12
			// 
			this.colorBox12.BackColor = System.Drawing.Color.Navy;
			this.colorBox12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox12.TabStop = false;
			this.colorBox12.Location = new System.Drawing.Point(74, 28);
			this.colorBox12.Name = "colorBox12";
			this.colorBox12.Size = new System.Drawing.Size(20, 20);
			this.colorBox12.TabIndex = 41;
			this.colorBox12.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox13
			// 
			this.colorBox13.BackColor = System.Drawing.Color.Maroon;
			this.colorBox13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox13.TabStop = false;
			this.colorBox13.Location = new System.Drawing.Point(97, 28);
			this.colorBox13.Name = "colorBox13";
			this.colorBox13.Size = new System.Drawing.Size(20, 20);
			this.colorBox13.TabIndex = 42;
			this.colorBox13.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox14
			// 
			this.colorBox14.BackColor = System.Drawing.Color.Olive;
			this.colorBox14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox14.TabStop = false;
			this.colorBox14.Location = new System.Drawing.Point(120, 28);
			this.colorBox14.Name = "colorBox14";
			this.colorBox14.Size = new System.Drawing.Size(20, 20);
			this.colorBox14.TabIndex = 43;
			this.colorBox14.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox15
			// 
			this.colorBox15.BackColor = System.Drawing.Color.Teal;
			this.colorBox15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox15.TabStop = false;
			this.colorBox15.Location = new System.Drawing.Point(143, 28);
			this.colorBox15.Name = "colorBox15";
			this.colorBox15.Size = new System.Drawing.Size(20, 20);
			this.colorBox15.TabIndex = 44;
			this.colorBox15.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// colorBox16
			// 
			this.colorBox16.BackColor = System.Drawing.Color.Silver;
			this.colorBox16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox16.TabStop = false;
			this.colorBox16.Location = new System.Drawing.Point(166, 28);
			this.colorBox16.Name = "colorBox16";
			this.colorBox16.Size = new System.Drawing.Size(20, 20);
			this.colorBox16.TabIndex = 45;
			this.colorBox16.Click += new System.EventHandler(this.colorBox1_Click);
			this.colorBox16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorBox1_MouseDown);
			// 
			// chkBorder
			// 
			this.chkBorder.AutoSize = true;
			this.chkBorder.Checked = true;
			this.chkBorder.Location = new System.Drawing.Point(5, 60);
			this.chkBorder.Name = "chkBorder";
			this.chkBorder.Size = new System.Drawing.Size(80, 21);
			this.chkBorder.TabIndex = 46;
			this.chkBorder.Text = "Border";
			this.chkBorder.CheckedChanged += new System.EventHandler(this.chkBorder_CheckedChanged);
			// 
			// borderColor
			// 
			this.borderColor.BackColor = System.Drawing.Color.Red;
			this.borderColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.borderColor.TabStop = false;
			this.borderColor.Location = new System.Drawing.Point(90, 58);
			this.borderColor.Name = "borderColor";
			this.borderColor.Size = new System.Drawing.Size(30, 24);
			this.borderColor.TabIndex = 47;
			this.borderColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.borderColor_MouseClick);
			// 
			// lstBorderWidth
			// 
			this.lstBorderWidth.FormattingEnabled = true;
			this.lstBorderWidth.Items.AddRange(new object[] {
            "1",
            "4",
            "7",
            "11"});
			this.lstBorderWidth.Location = new System.Drawing.Point(125, 58);
			this.lstBorderWidth.Name = "lstBorderWidth";
			this.lstBorderWidth.Size = new System.Drawing.Size(65, 56);
			this.lstBorderWidth.TabIndex = 48;
			// 
			// chkFill
			// 
			this.chkFill.AutoSize = true;
			this.chkFill.Checked = true;
			this.chkFill.Location = new System.Drawing.Point(5, 120);
			this.chkFill.Name = "chkFill";
			this.chkFill.Size = new System.Drawing.Size(80, 21);
			this.chkFill.TabIndex = 49;
			this.chkFill.Text = "Fill";
			this.chkFill.CheckedChanged += new System.EventHandler(this.chkFill_CheckedChanged);
			// 
			// fillColor
			// 
			this.fillColor.BackColor = System.Drawing.Color.Blue;
			this.fillColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fillColor.TabStop = false;
			this.fillColor.Location = new System.Drawing.Point(90, 118);
			this.fillColor.Name = "fillColor";
			this.fillColor.Size = new System.Drawing.Size(30, 24);
			this.fillColor.TabIndex = 50;
			this.fillColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fillColor_MouseClick);
			// 
			// lblTransparency
			// 
			this.lblTransparency.Location = new System.Drawing.Point(5, 150);
			this.lblTransparency.Name = "lblTransparency";
			this.lblTransparency.Size = new System.Drawing.Size(185, 17);
			this.lblTransparency.Text = "Transparency: 100";
			// 
			// trkTransparency
			// 
			this.trkTransparency.Maximum = 100;
			this.trkTransparency.Value = 100;
			this.trkTransparency.TickFrequency = 10;
			this.trkTransparency.Location = new System.Drawing.Point(5, 170);
			this.trkTransparency.Name = "trkTransparency";
			this.trkTransparency.Size = new System.Drawing.Size(185, 45);
			this.trkTransparency.TabIndex = 51;
			this.trkTransparency.Scroll += new System.EventHandler(this.trkTransparency_Scroll);
			// 
			// chkSnapToGrid
			// 
			this.chkSnapToGrid.AutoSize = true;
			this.chkSnapToGrid.Location = new System.Drawing.Point(5, 220);
			this.chkSnapToGrid.Name = "chkSnapToGrid";
			this.chkSnapToGrid.Size = new System.Drawing.Size(120, 21);
			this.chkSnapToGrid.TabIndex = 52;
			this.chkSnapToGrid.Text = "Snap to Grid";
			// 
			// chkClosedLoop
			// 
			this.chkClosedLoop.AutoSize = true;
			this.chkClosedLoop.Location = new System.Drawing.Point(5, 245);
			this.chkClosedLoop.Name = "chkClosedLoop";
			this.chkClosedLoop.Size = new System.Drawing.Size(120, 21);
			this.chkClosedLoop.TabIndex = 53;
			this.chkClosedLoop.Text = "Closed Loop";
			// 
			// chkAboveGrid
			// 
			this.chkAboveGrid.AutoSize = true;
			this.chkAboveGrid.Location = new System.Drawing.Point(5, 270);
			this.chkAboveGrid.Name = "chkAboveGrid";
			this.chkAboveGrid.Size = new System.Drawing.Size(120, 21);
			this.chkAboveGrid.TabIndex = 54;
			this.chkAboveGrid.Text = "Above Grid";
			// 
			// pnlMapBuild2
			// 
			this.pnlMapBuild2.Controls.Add(this.chkBox);
			this.pnlMapBuild2.Controls.Add(this.chkEllipse);
			this.pnlMapBuild2.Controls.Add(this.chkFreehand);
			this.pnlMapBuild2.Controls.Add(this.chkPlot);
			this.pnlMapBuild2.Controls.Add(this.btnMapBuildDone);
			this.pnlMapBuild2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlMapBuild2.Location = new System.Drawing.Point(10, 574);
			this.pnlMapBuild2.Name = "pnlMapBuild2";
			this.pnlMapBuild2.Size = new System.Drawing.Size(200, 110);
			this.pnlMapBuild2.TabIndex = 55;
			this.pnlMapBuild2.Visible = false;
			// 
			// chkBox
			// 
			this.chkBox.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkBox.AutoCheck = false;
			this.chkBox.Checked = true;
			this.chkBox.Location = new System.Drawing.Point(5, 5);
			this.chkBox.Name = "chkBox";
			this.chkBox.Size = new System.Drawing.Size(90, 28);
			this.chkBox.TabIndex = 56;
			this.chkBox.Text = "Box";
			this.chkBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkBox.Click += new System.EventHandler(this.chkBox_Click);
			// 
			// chkEllipse
			// 
			this.chkEllipse.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkEllipse.AutoCheck = false;
			this.chkEllipse.Location = new System.Drawing.Point(100, 5);
			this.chkEllipse.Name = "chkEllipse";
			this.chkEllipse.Size = new System.Drawing.Size(90, 28);
			this.chkEllipse.TabIndex = 57;
			this.chkEllipse.Text = "Ellipse";
			this.chkEllipse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkEllipse.Click += new System.EventHandler(this.chkEllipse_Click);
			// 
			// chkFreehand
			// 
			this.chkFreehand.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkFreehand.AutoCheck = false;
			this.chkFreehand.Location = new System.Drawing.Point(5, 37);
			this.chkFreehand.Name = "chkFreehand";
			this.chkFreehand.Size = new System.Drawing.Size(90, 28);
			this.chkFreehand.TabIndex = 58;
			this.chkFreehand.Text = "Freehand";
			this.chkFreehand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkFreehand.Click += new System.EventHandler(this.chkFreehand_Click);
			// 
			// chkPlot
			// 
			this.chkPlot.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkPlot.AutoCheck = false;
			this.chkPlot.Location = new System.Drawing.Point(100, 37);
			this.chkPlot.Name = "chkPlot";
			this.chkPlot.Size = new System.Drawing.Size(90, 28);
			this.chkPlot.TabIndex = 59;
			this.chkPlot.Text = "Plot";
			this.chkPlot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkPlot.Click += new System.EventHandler(this.chkPlot_Click);
			// 
			// btnMapBuildDone
			// 
			this.btnMapBuildDone.UseVisualStyleBackColor = true;
			this.btnMapBuildDone.Location = new System.Drawing.Point(5, 72);
			this.btnMapBuildDone.Name = "btnMapBuildDone";
			this.btnMapBuildDone.Size = new System.Drawing.Size(90, 28);
			this.btnMapBuildDone.TabIndex = 60;
			this.btnMapBuildDone.Text = "Done";
			this.btnMapBuildDone.Click += new System.EventHandler(this.btnMapBuildDone_Click);
			// 
			// pnlShapePlotPoints
			// 
			this.pnlShapePlotPoints.Controls.Add(this.lblShapePointsLeft);
			this.pnlShapePlotPoints.BackColor = System.Drawing.Color.LightYellow;
			this.pnlShapePlotPoints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlShapePlotPoints.Location = new System.Drawing.Point(220, 574);
			this.pnlShapePlotPoints.Name = "pnlShapePlotPoints";
			this.pnlShapePlotPoints.Size = new System.Drawing.Size(160, 30);
			this.pnlShapePlotPoints.TabIndex = 61;
			this.pnlShapePlotPoints.Visible = false;
			// 
			// lblShapePointsLeft
			// 
			this.lblShapePointsLeft.Location = new System.Drawing.Point(5, 5);
			this.lblShapePointsLeft.Name = "lblShapePointsLeft";
			this.lblShapePointsLeft.Size = new System.Drawing.Size(145, 17);
			this.lblShapePointsLeft.Text = "Points left: 500";
			// 
			// pnlGridRect
			// 
			this.pnlGridRect.Controls.Add(this.label1);
			this.pnlGridRect.Controls.Add(this.lstRectWidth);
			this.pnlGridRect.Controls.Add(this.label2);
			this.pnlGridRect.Controls.Add(this.lblSquareSize);
			this.pnlGridRect.Controls.Add(this.btnGridRectDone);
			this.pnlGridRect.Controls.Add(this.btnGridRectCancel);
			this.pnlGridRect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlGridRect.Location = new System.Drawing.Point(220, 74);
			this.pnlGridRect.Name = "pnlGridRect";
			this.pnlGridRect.Size = new System.Drawing.Size(220, 150);
			this.pnlGridRect.TabIndex = 62;
			this.pnlGridRect.Visible = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(205, 17);
			this.label1.Text = "Squares across the rectangle";
			// 
			// lstRectWidth
			// 
			this.lstRectWidth.FormattingEnabled = true;
			this.lstRectWidth.Location = new System.Drawing.Point(5, 25);
			this.lstRectWidth.Name = "lstRectWidth";
			this.lstRectWidth.Size = new System.Drawing.Size(80, 82);
			this.lstRectWidth.TabIndex = 63;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(95, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 17);
			this.label2.Text = "Square size";
			// 
			// lblSquareSize
			// 
			this.lblSquareSize.Location = new System.Drawing.Point(95, 45);
			this.lblSquareSize.Name = "lblSquareSize";
			this.lblSquareSize.Size = new System.Drawing.Size(110, 17);
			this.lblSquareSize.Text = "";
			// 
			// btnGridRectDone
			// 
			this.btnGridRectDone.UseVisualStyleBackColor = true;
			this.btnGridRectDone.Location = new System.Drawing.Point(5, 112);
			this.btnGridRectDone.Name = "btnGridRectDone";
			this.btnGridRectDone.Size = new System.Drawing.Size(90, 28);
			this.btnGridRectDone.TabIndex = 64;
			this.btnGridRectDone.Text = "Done";
			// 
			// btnGridRectCancel
			// 
			this.btnGridRectCancel.UseVisualStyleBackColor = true;
			this.btnGridRectCancel.Location = new System.Drawing.Point(100, 112);
			this.btnGridRectCancel.Name = "btnGridRectCancel";
			this.btnGridRectCancel.Size = new System.Drawing.Size(90, 28);
			this.btnGridRectCancel.TabIndex = 65;
			this.btnGridRectCancel.Text = "Cancel";
			// 
			// pnlSketch
			// 
			this.pnlSketch.Controls.Add(this.btnSketchBlack);
			this.pnlSketch.Controls.Add(this.btnSketchRed);
			this.pnlSketch.Controls.Add(this.btnSketchGreen);
			this.pnlSketch.Controls.Add(this.btnSketchBlue);
			this.pnlSketch.Controls.Add(this.pbSketchCurrent);
			this.pnlSketch.Controls.Add(this.btnSketchDone);
			this.pnlSketch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlSketch.Location = new System.Drawing.Point(450, 74);
			this.pnlSketch.Name = "pnlSketch";
			this.pnlSketch.Size = new System.Drawing.Size(220, 70);
			this.pnlSketch.TabIndex = 66;
			this.pnlSketch.Visible = false;
			// 
			// btnSketchBlack
			// 
			this.btnSketchBlack.BackColor = System.Drawing.Color.Black;
			this.btnSketchBlack.UseVisualStyleBackColor = false;
			this.btnSketchBlack.Location = new System.Drawing.Point(5, 5);
			this.btnSketchBlack.Name = "btnSketchBlack";
			this.btnSketchBlack.Size = new System.Drawing.Size(25, 25);
			this.btnSketchBlack.TabIndex = 67;
			// 
			// btnSketchRed
			// 
			this.btnSketchRed.BackColor = System.Drawing.Color.Red;
			this.btnSketchRed.UseVisualStyleBackColor = false;
			this.btnSketchRed.Location = new System.Drawing.Point(35, 5);
			this.btnSketchRed.Name = "btnSketchRed";
			this.btnSketchRed.Size = new System.Drawing.Size(25, 25);
			this.btnSketchRed.TabIndex = 68;
			// 
			// btnSketchGreen
			// 
			this.btnSketchGreen.BackColor = System.Drawing.Color.Green;
			this.btnSketchGreen.UseVisualStyleBackColor = false;
			this.btnSketchGreen.Location = new System.Drawing.Point(65, 5);
			this.btnSketchGreen.Name = "btnSketchGreen";
			this.btnSketchGreen.Size = new System.Drawing.Size(25, 25);
			this.btnSketchGreen.TabIndex = 69;
			// 
			// btnSketchBlue
			// 
			this.btnSketchBlue.BackColor = System.Drawing.Color.Blue;
			this.btnSketchBlue.UseVisualStyleBackColor = false;
			this.btnSketchBlue.Location = new System.Drawing.Point(95, 5);
			this.btnSketchBlue.Name = "btnSketchBlue";
			this.btnSketchBlue.Size = new System.Drawing.Size(25, 25);
			this.btnSketchBlue.TabIndex = 70;
			// 
			// pbSketchCurrent
			// 
			this.pbSketchCurrent.BackColor = System.Drawing.Color.Black;
			this.pbSketchCurrent.TabStop = false;
			this.pbSketchCurrent.Location = new System.Drawing.Point(130, 5);
			this.pbSketchCurrent.Name = "pbSketchCurrent";
			this.pbSketchCurrent.Size = new System.Drawing.Size(25, 25);
			this.pbSketchCurrent.TabIndex = 71;
			// 
			// btnSketchDone
			// 
			this.btnSketchDone.UseVisualStyleBackColor = true;
			this.btnSketchDone.Location = new System.Drawing.Point(5, 35);
			this.btnSketchDone.Name = "btnSketchDone";
			this.btnSketchDone.Size = new System.Drawing.Size(90, 28);
			this.btnSketchDone.TabIndex = 72;
			this.btnSketchDone.Text = "Done";
			// 
			// pnlOcclusions
			// 
			this.pnlOcclusions.Controls.Add(this.label6);
			this.pnlOcclusions.Controls.Add(this.chkOcclusionBox);
			this.pnlOcclusions.Controls.Add(this.chkOcclusionFreehand);
			this.pnlOcclusions.Controls.Add(this.chkOcclusionReveal);
			this.pnlOcclusions.Controls.Add(this.chkOcclusionHide);
			this.pnlOcclusions.Controls.Add(this.chkOcclusionExplored);
			this.pnlOcclusions.Controls.Add(this.picOcclusionSettings);
			this.pnlOcclusions.Controls.Add(this.pnlOcclusionColor);
			this.pnlOcclusions.Controls.Add(this.btnOcclusionDone);
			this.pnlOcclusions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlOcclusions.Location = new System.Drawing.Point(680, 74);
			this.pnlOcclusions.Name = "pnlOcclusions";
			this.pnlOcclusions.Size = new System.Drawing.Size(220, 200);
			this.pnlOcclusions.TabIndex = 73;
			this.pnlOcclusions.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(5, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(205, 17);
			this.label6.Text = "Occlusion";
			// 
			// chkOcclusionBox
			// 
			this.chkOcclusionBox.AutoSize = true;
			this.chkOcclusionBox.Location = new System.Drawing.Point(5, 25);
			this.chkOcclusionBox.Name = "chkOcclusionBox";
			this.chkOcclusionBox.Size = new System.Drawing.Size(100, 21);
			this.chkOcclusionBox.TabIndex = 74;
			this.chkOcclusionBox.Text = "Box";
			// 
			// chkOcclusionFreehand
			// 
			this.chkOcclusionFreehand.AutoSize = true;
			this.chkOcclusionFreehand.Location = new System.Drawing.Point(5, 47);
			this.chkOcclusionFreehand.Name = "chkOcclusionFreehand";
			this.chkOcclusionFreehand.Size = new System.Drawing.Size(100, 21);
			this.chkOcclusionFreehand.TabIndex = 75;
			this.chkOcclusionFreehand.Text = "Freehand";
			// 
			// chkOcclusionReveal
			// 
			this.chkOcclusionReveal.AutoSize = true;
			this.chkOcclusionReveal.Location = new System.Drawing.Point(5, 69);
			this.chkOcclusionReveal.Name = "chkOcclusionReveal";
			this.chkOcclusionReveal.Size = new System.Drawing.Size(100, 21);
			this.chkOcclusionReveal.TabIndex = 76;
			this.chkOcclusionReveal.Text = "Reveal";
			// 
			// chkOcclusionHide
			// 
			this.chkOcclusionHide.AutoSize = true;
			this.chkOcclusionHide.Location = new System.Drawing.Point(5, 91);
			this.chkOcclusionHide.Name = "chkOcclusionHide";
			this.chkOcclusionHide.Size = new System.Drawing.Size(100, 21);
			this.chkOcclusionHide.TabIndex = 77;
			this.chkOcclusionHide.Text = "Hide";
			// 
			// chkOcclusionExplored
			// 
			this.chkOcclusionExplored.AutoSize = true;
			this.chkOcclusionExplored.Location = new System.Drawing.Point(5, 113);
			this.chkOcclusionExplored.Name = "chkOcclusionExplored";
			this.chkOcclusionExplored.Size = new System.Drawing.Size(100, 21);
			this.chkOcclusionExplored.TabIndex = 78;
			this.chkOcclusionExplored.Text = "Explored";
			// 
			// picOcclusionSettings
			// 
			this.picOcclusionSettings.BackColor = System.Drawing.Color.Black;
			this.picOcclusionSettings.TabStop = false;
			this.picOcclusionSettings.Location = new System.Drawing.Point(120, 25);
			this.picOcclusionSettings.Name = "picOcclusionSettings";
			this.picOcclusionSettings.Size = new System.Drawing.Size(24, 24);
			this.picOcclusionSettings.TabIndex = 79;
			// 
			// pnlOcclusionColor
			// 
			this.pnlOcclusionColor.Controls.Add(this.picOcclusionColor1);
			this.pnlOcclusionColor.Controls.Add(this.picOcclusionColor2);
			this.pnlOcclusionColor.Controls.Add(this.picOcclusionColor3);
			this.pnlOcclusionColor.Controls.Add(this.picOcclusionColor4);
			this.pnlOcclusionColor.Controls.Add(this.picOcclusionColor5);
			this.pnlOcclusionColor.Location = new System.Drawing.Point(120, 55);
			this.pnlOcclusionColor.Name = "pnlOcclusionColor";
			this.pnlOcclusionColor.Size = new System.Drawing.Size(95, 70);
			this.pnlOcclusionColor.TabIndex = 80;
			// 
			// picOcclusionColor1
			// 
			this.picOcclusionColor1.BackColor = System.Drawing.Color.Black;
			this.picOcclusionColor1.TabStop = false;
			this.picOcclusionColor1.Location = new System.Drawing.Point(2, 2);
			this.picOcclusionColor1.Name = "picOcclusionColor1";
			this.picOcclusionColor1.Size = new System.Drawing.Size(25, 25);
			this.picOcclusionColor1.TabIndex = 81;
			// 
			// picOcclusionColor2
			// 
			this.picOcclusionColor2.BackColor = System.Drawing.Color.Black;
			this.picOcclusionColor2.TabStop = false;
			this.picOcclusionColor2.Location = new System.Drawing.Point(32, 2);
			this.picOcclusionColor2.Name = "picOcclusionColor2";
			this.picOcclusionColor2.Size = new System.Drawing.Size(25, 25);
			this.picOcclusionColor2.TabIndex = 82;
			// 
			// picOcclusionColor3
			// 
			this.picOcclusionColor3.BackColor = System.Drawing.Color.Black;
			this.picOcclusionColor3.TabStop = false;
			this.picOcclusionColor3.Location = new System.Drawing.Point(62, 2);
			this.picOcclusionColor3.Name = "picOcclusionColor3";
			this.picOcclusionColor3.Size = new System.Drawing.Size(25, 25);
			this.picOcclusionColor3.TabIndex = 83;
			// 
			// picOcclusionColor4
			// 
			this.picOcclusionColor4.BackColor = System.Drawing.Color.Black;
			this.picOcclusionColor4.TabStop = false;
			this.picOcclusionColor4.Location = new System.Drawing.Point(2, 32);
			this.picOcclusionColor4.Name = "picOcclusionColor4";
			this.picOcclusionColor4.Size = new System.Drawing.Size(25, 25);
			this.picOcclusionColor4.TabIndex = 84;
			// 
			// picOcclusionColor5
			// 
			this.picOcclusionColor5.BackColor = System.Drawing.Color.Black;
			this.picOcclusionColor5.TabStop = false;
			this.picOcclusionColor5.Location = new System.Drawing.Point(32, 32);
			this.picOcclusionColor5.Name = "picOcclusionColor5";
			this.picOcclusionColor5.Size = new System.Drawing.Size(25, 25);
			this.picOcclusionColor5.TabIndex = 85;
			// 
			// btnOcclusionDone
			// 
			this.btnOcclusionDone.UseVisualStyleBackColor = true;
			this.btnOcclusionDone.Location = new System.Drawing.Point(5, 140);
			this.btnOcclusionDone.Name = "btnOcclusionDone";
			this.btnOcclusionDone.Size = new System.Drawing.Size(90, 28);
			this.btnOcclusionDone.TabIndex = 86;
			this.btnOcclusionDone.Text = "Done";
			// 
			// pnlVisualAids
			// 
			this.pnlVisualAids.Controls.Add(this.label5);
			this.pnlVisualAids.Controls.Add(this.treeVisualAids);
			this.pnlVisualAids.Controls.Add(this.btnOpenVisual);
			this.pnlVisualAids.Controls.Add(this.btnExpandVisual);
			this.pnlVisualAids.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pnlVisualAids.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlVisualAids.Location = new System.Drawing.Point(0, 754);
			this.pnlVisualAids.Name = "pnlVisualAids";
			this.pnlVisualAids.Size = new System.Drawing.Size(220, 250);
			this.pnlVisualAids.TabIndex = 87;
			this.pnlVisualAids.Visible = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(5, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(150, 17);
			this.label5.Text = "Visual Aids";
			// 
			// treeVisualAids
			// 
			this.treeVisualAids.ImageList = this.imageListVisualAids;
			this.treeVisualAids.ContextMenuStrip = this.contextVisualAid;
			this.treeVisualAids.Location = new System.Drawing.Point(5, 25);
			this.treeVisualAids.Name = "treeVisualAids";
			this.treeVisualAids.Size = new System.Drawing.Size(205, 185);
			this.treeVisualAids.TabIndex = 88;
			this.treeVisualAids.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeVisualAids_NodeMouseDoubleClick);
			// 
			// btnOpenVisual
			// 
			this.btnOpenVisual.UseVisualStyleBackColor = true;
			this.btnOpenVisual.Location = new System.Drawing.Point(5, 215);
			this.btnOpenVisual.Name = "btnOpenVisual";
			this.btnOpenVisual.Size = new System.Drawing.Size(90, 28);
			this.btnOpenVisual.TabIndex = 89;
			this.btnOpenVisual.Text = "Open";
			this.btnOpenVisual.Click += new System.EventHandler(this.btnOpenVisual_Click);
			// 
			// btnExpandVisual
			// 
			this.btnExpandVisual.UseVisualStyleBackColor = true;
			this.btnExpandVisual.Location = new System.Drawing.Point(100, 215);
			this.btnExpandVisual.Name = "btnExpandVisual";
			this.btnExpandVisual.Size = new System.Drawing.Size(90, 28);
			this.btnExpandVisual.TabIndex = 90;
			this.btnExpandVisual.Text = "Expand";
			// 
			// pnlResizeH
			// 
			this.pnlResizeH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlResizeH.Cursor = System.Windows.Forms.Cursors.VSplit;
			this.pnlResizeH.Location = new System.Drawing.Point(1397, 24);
			this.pnlResizeH.Name = "pnlResizeH";
			this.pnlResizeH.Size = new System.Drawing.Size(3, 980);
			this.pnlResizeH.TabIndex = 91;
			this.pnlResizeH.Visible = false;
			// 
			// pnlResizeV
			// 
			this.pnlResizeV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlResizeV.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.pnlResizeV.Location = new System.Drawing.Point(1420, 600);
			this.pnlResizeV.Name = "pnlResizeV";
			this.pnlResizeV.Size = new System.Drawing.Size(420, 3);
			this.pnlResizeV.TabIndex = 92;
			this.pnlResizeV.Visible = false;
			// 
			// lblPlayers
			// 
			this.lblPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPlayers.Location = new System.Drawing.Point(1420, 28);
			this.lblPlayers.Name = "lblPlayers";
			this.lblPlayers.Size = new System.Drawing.Size(150, 17);
			this.lblPlayers.Text = "Players";
			// 
			// treePlayers
			// 
			this.treePlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.treePlayers.CheckBoxes = true;
			this.treePlayers.ImageList = this.imageListPlayers;
			this.treePlayers.ContextMenuStrip = this.contextPlayers;
			this.treePlayers.Location = new System.Drawing.Point(1420, 48);
			this.treePlayers.Name = "treePlayers";
			this.treePlayers.Size = new System.Drawing.Size(430, 150);
			this.treePlayers.TabIndex = 93;
			this.treePlayers.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treePlayers_NodeMouseClick);
			// 
			// tabChats
			// 
			this.tabChats.Controls.Add(this.tabChatMain);
			this.tabChats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tabChats.ContextMenuStrip = this.contextChannelTab;
			this.tabChats.SelectedIndex = 0;
			this.tabChats.Location = new System.Drawing.Point(1420, 204);
			this.tabChats.Name = "tabChats";
			this.tabChats.Size = new System.Drawing.Size(430, 400);
			this.tabChats.TabIndex = 94;
			// 
			// tabChatMain
			// 
			this.tabChatMain.Controls.Add(this.richChatOut);
			this.tabChatMain.UseVisualStyleBackColor = true;
			this.tabChatMain.Location = new System.Drawing.Point(4, 25);
			this.tabChatMain.Name = "tabChatMain";
			this.tabChatMain.Size = new System.Drawing.Size(422, 371);
			this.tabChatMain.TabIndex = 95;
			this.tabChatMain.Text = "Main";
			// 
			// richChatOut
			// 
			this.richChatOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richChatOut.ContextMenuStrip = this.contextText;
			this.richChatOut.ReadOnly = true;
			this.richChatOut.BackColor = System.Drawing.SystemColors.Window;
			this.richChatOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.richChatOut.Location = new System.Drawing.Point(0, 0);
			this.richChatOut.Name = "richChatOut";
			this.richChatOut.Size = new System.Drawing.Size(422, 371);
			this.richChatOut.TabIndex = 96;
			// 
			// txtChatEntry
			// 
			this.txtChatEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtChatEntry.MaxLength = 400;
			this.txtChatEntry.Location = new System.Drawing.Point(1420, 609);
			this.txtChatEntry.Name = "txtChatEntry";
			this.txtChatEntry.Size = new System.Drawing.Size(430, 24);
			this.txtChatEntry.TabIndex = 97;
			this.txtChatEntry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChatEntry_KeyDown);
			this.txtChatEntry.TextChanged += new System.EventHandler(this.txtChatEntry_TextChanged);
			// 
			// tabMacro
			// 
			this.tabMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tabMacro.ContextMenuStrip = this.contextMacroTab;
			this.tabMacro.Location = new System.Drawing.Point(1420, 639);
			this.tabMacro.Name = "tabMacro";
			this.tabMacro.Size = new System.Drawing.Size(430, 24);
			this.tabMacro.TabIndex = 98;
			this.tabMacro.SelectedIndexChanged += new System.EventHandler(this.tabMacro_SelectedIndexChanged);
			// 
			// tabMonsterMacro
			// 
			this.tabMonsterMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tabMonsterMacro.ContextMenuStrip = this.contextMacroTab;
			this.tabMonsterMacro.Location = new System.Drawing.Point(1420, 639);
			this.tabMonsterMacro.Name = "tabMonsterMacro";
			this.tabMonsterMacro.Size = new System.Drawing.Size(430, 24);
			this.tabMonsterMacro.TabIndex = 99;
			this.tabMonsterMacro.Visible = false;
			this.tabMonsterMacro.SelectedIndexChanged += new System.EventHandler(this.tabMonsterMacro_SelectedIndexChanged);
			// 
			// tabMacroSubTabs
			// 
			this.tabMacroSubTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tabMacroSubTabs.ContextMenuStrip = this.contextMacroSubTab;
			this.tabMacroSubTabs.Location = new System.Drawing.Point(1420, 664);
			this.tabMacroSubTabs.Name = "tabMacroSubTabs";
			this.tabMacroSubTabs.Size = new System.Drawing.Size(430, 24);
			this.tabMacroSubTabs.TabIndex = 100;
			this.tabMacroSubTabs.SelectedIndexChanged += new System.EventHandler(this.tabMacroSubTabs_SelectedIndexChanged);
			// 
			// grpMacro
			// 
			this.grpMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpMacro.BackColor = System.Drawing.SystemColors.ControlLight;
			this.grpMacro.ContextMenuStrip = this.contextMacroGroup;
			this.grpMacro.TabStop = false;
			this.grpMacro.Location = new System.Drawing.Point(1420, 689);
			this.grpMacro.Name = "grpMacro";
			this.grpMacro.Size = new System.Drawing.Size(410, 256);
			this.grpMacro.TabIndex = 101;
			// 
			// vScrollMacro
			// 
			this.vScrollMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vScrollMacro.Location = new System.Drawing.Point(1832, 689);
			this.vScrollMacro.Name = "vScrollMacro";
			this.vScrollMacro.Size = new System.Drawing.Size(17, 256);
			this.vScrollMacro.TabIndex = 102;
			this.vScrollMacro.ValueChanged += new System.EventHandler(this.vScrollMacro_ValueChanged);
			// 
			// btnNewTab
			// 
			this.btnNewTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNewTab.UseVisualStyleBackColor = true;
			this.btnNewTab.Location = new System.Drawing.Point(1420, 949);
			this.btnNewTab.Name = "btnNewTab";
			this.btnNewTab.Size = new System.Drawing.Size(100, 28);
			this.btnNewTab.TabIndex = 103;
			this.btnNewTab.Text = "New Tab";
			this.btnNewTab.Click += new System.EventHandler(this.btnNewTab_Click);
			// 
			// btnLoadTab
			// 
			this.btnLoadTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLoadTab.UseVisualStyleBackColor = true;
			this.btnLoadTab.Location = new System.Drawing.Point(1525, 949);
			this.btnLoadTab.Name = "btnLoadTab";
			this.btnLoadTab.Size = new System.Drawing.Size(100, 28);
			this.btnLoadTab.TabIndex = 104;
			this.btnLoadTab.Text = "Load Tab";
			this.btnLoadTab.Click += new System.EventHandler(this.btnLoadTab_Click);
			// 
			// timerMap
			// 
			this.timerMap.Enabled = true;
			this.timerMap.Interval = 50;
			this.timerMap.Tick += new System.EventHandler(this.timerMap_Tick);
			// 
			// timerNetwork
			// 
			this.timerNetwork.Interval = 100;
			this.timerNetwork.Tick += new System.EventHandler(this.timerNetwork_Tick);
			// 
			// imageListPlayers
			// 
			this.imageListPlayers.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListPlayers.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListPlayers.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListVisualAids
			// 
			this.imageListVisualAids.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListVisualAids.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListVisualAids.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmMain
			// 
			this.Controls.Add(this.btnLoadTab);
			this.Controls.Add(this.btnNewTab);
			this.Controls.Add(this.vScrollMacro);
			this.Controls.Add(this.grpMacro);
			this.Controls.Add(this.tabMacroSubTabs);
			this.Controls.Add(this.tabMonsterMacro);
			this.Controls.Add(this.tabMacro);
			this.Controls.Add(this.txtChatEntry);
			this.Controls.Add(this.tabChats);
			this.Controls.Add(this.treePlayers);
			this.Controls.Add(this.lblPlayers);
			this.Controls.Add(this.pnlResizeV);
			this.Controls.Add(this.pnlResizeH);
			this.Controls.Add(this.pnlVisualAids);
			this.Controls.Add(this.pnlOcclusions);
			this.Controls.Add(this.pnlSketch);
			this.Controls.Add(this.pnlGridRect);
			this.Controls.Add(this.pnlShapePlotPoints);
			this.Controls.Add(this.pnlMapBuild2);
			this.Controls.Add(this.pnlMapBuild);
			this.Controls.Add(this.pnlLighting);
			this.Controls.Add(this.pnlMore);
			this.Controls.Add(this.pnlEnterName);
			this.Controls.Add(this.pnlCombatTimer);
			this.Controls.Add(this.pnlSelectedIcons);
			this.Controls.Add(this.pnlMapMode);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblDebug);
			this.Controls.Add(this.lblDownload);
			this.Controls.Add(this.pbDownload);
			this.Controls.Add(this.btnDrag);
			this.Controls.Add(this.btnResize);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.btnCombatFrm);
			this.Controls.Add(this.btnCombat);
			this.Controls.Add(this.picGridSettings);
			this.Controls.Add(this.chkOOC);
			this.Controls.Add(this.chkFPS);
			this.Controls.Add(this.chkAllowPlayers);
			this.Controls.Add(this.chkSounds);
			this.Controls.Add(this.chkIconHighlight);
			this.Controls.Add(this.chkPC);
			this.Controls.Add(this.chkOcclusion);
			this.Controls.Add(this.chkLighting);
			this.Controls.Add(this.chkGrid);
			this.Controls.Add(this.trkZoom);
			this.Controls.Add(this.hScrollPicture);
			this.Controls.Add(this.vScrollPicture);
			this.Controls.Add(this.picMap);
			this.Controls.Add(this.menuStripMain);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "frmMain";
			this.Text = "GardeRa";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
			this.menuStripMain.ResumeLayout(false);
			this.contextMacro.ResumeLayout(false);
			this.contextMacroGroup.ResumeLayout(false);
			this.contextMacroTab.ResumeLayout(false);
			this.contextMap.ResumeLayout(false);
			this.contextPath.ResumeLayout(false);
			this.contextOcclude.ResumeLayout(false);
			this.contextEmptyMacro.ResumeLayout(false);
			this.contextPlayers.ResumeLayout(false);
			this.contextText.ResumeLayout(false);
			this.contextLighting.ResumeLayout(false);
			this.contextWallVertex.ResumeLayout(false);
			this.contextMapBuilder.ResumeLayout(false);
			this.contextConditions.ResumeLayout(false);
			this.contextCombatMode.ResumeLayout(false);
			this.contextVisualAid.ResumeLayout(false);
			this.contextMacroSubTab.ResumeLayout(false);
			this.contextChannelTab.ResumeLayout(false);
			this.pnlMapMode.ResumeLayout(false);
			this.pnlSelectedIcons.ResumeLayout(false);
			this.pnlCombatTimer.ResumeLayout(false);
			this.pnlEnterName.ResumeLayout(false);
			this.pnlMore.ResumeLayout(false);
			this.pnlLighting.ResumeLayout(false);
			this.pnlMapBuild.ResumeLayout(false);
			this.pnlMapBuild2.ResumeLayout(false);
			this.pnlShapePlotPoints.ResumeLayout(false);
			this.pnlGridRect.ResumeLayout(false);
			this.pnlSketch.ResumeLayout(false);
			this.pnlOcclusions.ResumeLayout(false);
			this.pnlOcclusionColor.ResumeLayout(false);
			this.pnlVisualAids.ResumeLayout(false);
			this.tabChats.ResumeLayout(false);
			this.tabChatMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picMap)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkZoom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picGridSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorBox16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.borderColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fillColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkTransparency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSketchCurrent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picOcclusionColor5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMacro)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
