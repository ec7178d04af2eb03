namespace DordeLio
{
    public partial class FormMain : System.Windows.Forms.Form, System.Windows.Forms.IWin32Window
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.contextMenuStrip_ToolBar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItem_ToolBar_Customize = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_ToolBar_Standard = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabel_Text = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_Notifier = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_Optics = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_TempRange = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_Position = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_Framerate = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_Emissivity = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_TAmb = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_PIFin = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_ExtComm = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_Flag = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabelProgressBar = new DordeLio.StatusProgressLabel.ToolStripStatusProgressLabel();
            this.dockPanel = new OptWinFormsUI.OptDockPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_File_Open = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_Exit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Help_Help = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_File_Play = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_Stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_Pause = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_Record = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_Snapshot_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_Snapshot_Copy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_File_CaptureScreen_Record = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_CaptureScreen_Replay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_Screenshot_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_File_Screenshot_Copy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_View_ReferenceBar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_Histogram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_VisVideo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_Distance = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_3DChart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_TempProfileH = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_TempProfileV = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_TempTimeDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_Control = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_DebugReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_TempTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_FlagCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_PerfCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_Graph = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_DigitalArea = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_DigitalCursor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_DigitalFlow = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_History = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_EventGrabber = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_GPS = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_View_ToggleUserMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_CloseAllTools = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_Fullscreen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_Fusion = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_ToggleMinMeanMax = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_PaletteNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_PalettePrev = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Tools_Configuration = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTest = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Linescanner_Enable = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Linescanner_SightingView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Linescanner_Config = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Tools_Extended_DifferenceImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Tools_Extended_DifferenceImageFromFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Device_Flag = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Device_AckAlarm = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_Keys = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Tools_Merger = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View_EventProtocol = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Device_SetConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Device_GetConfig = new System.Windows.Forms.ToolStripButton();
            this.MenuStrip_Main = new System.Windows.Forms.MenuStrip();
            this.MenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_SaveCapturedVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_SaveTTData = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_ReopenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_ReopenFile_empty = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Capture__1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_File_Play = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Pause = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Stop = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Record = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Snap = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Snapshot_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Snapshot_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Screenshot = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Screenshot_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_Screenshot_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_CaptureScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_CaptureScreen_Record = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_File_CaptureScreen_Play = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_File_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Edit_TrimToSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Edit_CutOutSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Edit_AssignLayoutToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Edit_RemoveLayoutFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Windows = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ReferenceBar = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Histogram = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_VisVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Distance = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_3DChart = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Control = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DebugReport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_TempTable = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_FlagCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_PerfCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Graph = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalArea = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalCursor = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_TempProfileH = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_TempProfileV = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_TempTimeDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_History = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_EventGrabber = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_MergedDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_PIF = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_GPS = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Keys = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_EventProtocol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_View_CloseAllTools = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Bars = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_TitleBar = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_MenuBar = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_CustomizeToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_StatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_TempRangeBar = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ZoomBars = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Rulers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_View_ShowAllBars = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_HideAllBars = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_View_ImageInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_TempAtCursor = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_TempAtMeasureArea = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_ModeOfMeasureArea = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_TempProfile1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_TempProfile2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_MeasureArea = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_IRrect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_RefBar = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_RefBar_Off = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_RefBar_Left = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_RefBar_Right = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_RefBar_Top = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_RefBar_Bottom = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_DateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_GPSData = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_ImageInformation_CorporateLogo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_View_ImageInformation_ContrastColor = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalTemps = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalTemps_TempCursor = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalTemps_TempInt = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalTemps_TChip = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalTemps_TRef = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalTemps_Uncommitted1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_DigitalTemps_Uncommitted2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_View_AlwaysOnTop = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_LockMeasuringObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Fullscreen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Palette = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_PaletteNext = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_PalettePrev = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_PaletteFocus = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_PaletteFocus_Standard = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_PaletteFocus_HighRange = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_PaletteFocus_MidRange = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_PaletteFocus_LowRange = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Fusion = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_UserMode = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_UserMode_Desktop = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_UserMode_Touch = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_UserMode_Tablet = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Devices = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Device_Flag = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Device_AckAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Device_EnableEthernet = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Device_EthernetSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Device_SetConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Device_GetConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Device_GetConfigSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Layout = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Layout_Standard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBoxLayouts = new System.Windows.Forms.ToolStripComboBox();
            this.MenuItem_View_Layout_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Layout_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Layout_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Layout_ImportExport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Layout_Import = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_View_Layout_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Configuration = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tool_SaveCurrentConf = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Linescanner = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Linescanner_Enable = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Linescanner_SightingView = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Linescanner_Config = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Merger = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Tools_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_Calidata = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_Calidata_FromInternet = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_Calidata_FromDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_Calidata_FromDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator_Tools_Extended_Calidata_ToRemoteDevice = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Tools_Extended_Calidata_ToRemoteDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_Calidata_ExtCal = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Import = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Adjust = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_Remote = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_RecordingBox = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_FirmwareUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_FormatsUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.updatePIXConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Tools_Extended_DifferenceImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Tools_Extended_DifferenceImageFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Help_URL = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Help_Docu = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Help_Samples = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Help_Config = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Help_About = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Help_Lock = new System.Windows.Forms.ToolStripMenuItem();
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.FlagTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip_VideoPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItem_View_AlwaysOnTop = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_Fullscreen = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_ShowTempAtCursor = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_ShowTempAtMeasureArea = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_ShowModeOfMeasureArea = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_ShowIRrect = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_LockMeasuringObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_ContrastColor = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_ExportasCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_ShowVisualizer = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_Bars = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_TitleBar = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_MenuBar = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_ToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_StatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_TempRangeBar = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_ZoomBars = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_Rulers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItem_View_ShowAllBars = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_HideAllBars = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_Layout = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_View_Layout_Standard = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripComboBoxLayouts = new System.Windows.Forms.ToolStripComboBox();
            this.ContextMenuItem_View_Layout_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_View_Layout_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_TempUnit = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_TempUnit_Celsius = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_TempUnit_Fahrenheit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItem_UnlockLock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItem_File_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList_ExtComm = new System.Windows.Forms.ImageList(this.components);
            this.timerOccasional = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip_StatusBar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imageList_ToolBar_16 = new System.Windows.Forms.ImageList(this.components);
            this.imageList_ToolBar_32 = new System.Windows.Forms.ImageList(this.components);
            this.serialPortGPS = new System.IO.Ports.SerialPort(this.components);
            this.toolTip_StatusBar = new System.Windows.Forms.ToolTip(this.components);
            this.imageList_Device = new System.Windows.Forms.ImageList(this.components);
            this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.contextMenuStrip_ToolBar.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.MenuStrip_Main.SuspendLayout();
            this.contextMenuStrip_VideoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            resources.ApplyResources(this.toolStripContainer, "toolStripContainer");
            // 
            // toolStripContainer.BottomToolStripPanel
            // 
            this.toolStripContainer.BottomToolStripPanel.ContextMenuStrip = this.contextMenuStrip_ToolBar;
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.StatusStrip);
            this.toolStripContainer.BottomToolStripPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.toolStripContainer_BottomToolStripPanel_ControlAdded);
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.dockPanel);
            resources.ApplyResources(this.toolStripContainer.ContentPanel, "toolStripContainer.ContentPanel");
            this.toolStripContainer.Name = "toolStripContainer";
            // 
            // toolStripContainer.LeftToolStripPanel
            // 
            this.toolStripContainer.LeftToolStripPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.toolStripContainer_LeftToolStripPanel_ControlAdded);
            // 
            // toolStripContainer.RightToolStripPanel
            // 
            this.toolStripContainer.RightToolStripPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.toolStripContainer_RightToolStripPanel_ControlAdded);
            // 
            // toolStripContainer.TopToolStripPanel
            // 
            this.toolStripContainer.TopToolStripPanel.ContextMenuStrip = this.contextMenuStrip_ToolBar;
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip);
            this.toolStripContainer.TopToolStripPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.toolStripContainer_TopToolStripPanel_ControlAdded);
            // 
            // contextMenuStrip_ToolBar
            // 
            this.contextMenuStrip_ToolBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip_ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem_ToolBar_Customize,
            this.contextMenuItem_ToolBar_Standard});
            this.contextMenuStrip_ToolBar.Name = "contextMenuStrip_ToolBar";
            resources.ApplyResources(this.contextMenuStrip_ToolBar, "contextMenuStrip_ToolBar");
            // 
            // contextMenuItem_ToolBar_Customize
            // 
            this.contextMenuItem_ToolBar_Customize.Name = "contextMenuItem_ToolBar_Customize";
            resources.ApplyResources(this.contextMenuItem_ToolBar_Customize, "contextMenuItem_ToolBar_Customize");
            this.contextMenuItem_ToolBar_Customize.Click += new System.EventHandler(this.contextMenuItem_ToolBar_Customize_Click);
            // 
            // contextMenuItem_ToolBar_Standard
            // 
            this.contextMenuItem_ToolBar_Standard.Name = "contextMenuItem_ToolBar_Standard";
            resources.ApplyResources(this.contextMenuItem_ToolBar_Standard, "contextMenuItem_ToolBar_Standard");
            this.contextMenuItem_ToolBar_Standard.Click += new System.EventHandler(this.contextMenuItem_ToolBar_Standard_Click);
            // 
            // StatusStrip
            // 
            resources.ApplyResources(this.StatusStrip, "StatusStrip");
            this.StatusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel_Text,
            this.StatusLabel_Notifier,
            this.StatusLabel_Optics,
            this.StatusLabel_TempRange,
            this.StatusLabel_Position,
            this.StatusLabel_Framerate,
            this.StatusLabel_Emissivity,
            this.StatusLabel_TAmb,
            this.StatusLabel_PIFin,
            this.StatusLabel_ExtComm,
            this.StatusLabel_Flag,
            this.StatusLabelProgressBar});
            this.StatusStrip.Name = "StatusStrip";
            // 
            // StatusLabel_Text
            // 
            resources.ApplyResources(this.StatusLabel_Text, "StatusLabel_Text");
            this.StatusLabel_Text.BackColor = System.Drawing.SystemColors.Control;
            this.StatusLabel_Text.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_Text.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_Text.Name = "StatusLabel_Text";
            this.StatusLabel_Text.MouseEnter += new System.EventHandler(this.StatusLabel_Text_MouseEnter);
            this.StatusLabel_Text.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_Notifier
            // 
            this.StatusLabel_Notifier.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_Notifier.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            resources.ApplyResources(this.StatusLabel_Notifier, "StatusLabel_Notifier");
            this.StatusLabel_Notifier.ForeColor = System.Drawing.Color.Red;
            this.StatusLabel_Notifier.Name = "StatusLabel_Notifier";
            this.StatusLabel_Notifier.MouseEnter += new System.EventHandler(this.StatusLabel_Notifier_MouseEnter);
            this.StatusLabel_Notifier.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_Optics
            // 
            resources.ApplyResources(this.StatusLabel_Optics, "StatusLabel_Optics");
            this.StatusLabel_Optics.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_Optics.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_Optics.Name = "StatusLabel_Optics";
            this.StatusLabel_Optics.MouseEnter += new System.EventHandler(this.StatusLabel_Optics_MouseEnter);
            this.StatusLabel_Optics.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_TempRange
            // 
            resources.ApplyResources(this.StatusLabel_TempRange, "StatusLabel_TempRange");
            this.StatusLabel_TempRange.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_TempRange.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_TempRange.Name = "StatusLabel_TempRange";
            this.StatusLabel_TempRange.MouseEnter += new System.EventHandler(this.StatusLabel_TempRange_MouseEnter);
            this.StatusLabel_TempRange.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_Position
            // 
            resources.ApplyResources(this.StatusLabel_Position, "StatusLabel_Position");
            this.StatusLabel_Position.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_Position.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_Position.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.StatusLabel_Position.Name = "StatusLabel_Position";
            this.StatusLabel_Position.MouseEnter += new System.EventHandler(this.StatusLabel_Position_MouseEnter);
            this.StatusLabel_Position.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_Framerate
            // 
            resources.ApplyResources(this.StatusLabel_Framerate, "StatusLabel_Framerate");
            this.StatusLabel_Framerate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_Framerate.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_Framerate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.StatusLabel_Framerate.Name = "StatusLabel_Framerate";
            this.StatusLabel_Framerate.MouseEnter += new System.EventHandler(this.StatusLabel_Framerate_MouseEnter);
            this.StatusLabel_Framerate.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_Emissivity
            // 
            resources.ApplyResources(this.StatusLabel_Emissivity, "StatusLabel_Emissivity");
            this.StatusLabel_Emissivity.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_Emissivity.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_Emissivity.Name = "StatusLabel_Emissivity";
            this.StatusLabel_Emissivity.MouseEnter += new System.EventHandler(this.StatusLabel_Emissivity_MouseEnter);
            this.StatusLabel_Emissivity.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_TAmb
            // 
            resources.ApplyResources(this.StatusLabel_TAmb, "StatusLabel_TAmb");
            this.StatusLabel_TAmb.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_TAmb.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_TAmb.Name = "StatusLabel_TAmb";
            this.StatusLabel_TAmb.MouseEnter += new System.EventHandler(this.StatusLabel_TAmb_MouseEnter);
            this.StatusLabel_TAmb.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_PIFin
            // 
            resources.ApplyResources(this.StatusLabel_PIFin, "StatusLabel_PIFin");
            this.StatusLabel_PIFin.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_PIFin.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_PIFin.Name = "StatusLabel_PIFin";
            this.StatusLabel_PIFin.MouseEnter += new System.EventHandler(this.StatusLabel_PIFin_MouseEnter);
            this.StatusLabel_PIFin.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_ExtComm
            // 
            resources.ApplyResources(this.StatusLabel_ExtComm, "StatusLabel_ExtComm");
            this.StatusLabel_ExtComm.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_ExtComm.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_ExtComm.Name = "StatusLabel_ExtComm";
            this.StatusLabel_ExtComm.MouseEnter += new System.EventHandler(this.StatusLabel_PIFin_MouseEnter);
            this.StatusLabel_ExtComm.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabel_Flag
            // 
            resources.ApplyResources(this.StatusLabel_Flag, "StatusLabel_Flag");
            this.StatusLabel_Flag.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel_Flag.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabel_Flag.Name = "StatusLabel_Flag";
            this.StatusLabel_Flag.Click += new System.EventHandler(this.MenuItem_Device_Flag_Click);
            this.StatusLabel_Flag.MouseEnter += new System.EventHandler(this.StatusLabel_Flag_MouseEnter);
            this.StatusLabel_Flag.MouseLeave += new System.EventHandler(this.StatusLabel_MouseLeave);
            // 
            // StatusLabelProgressBar
            // 
            this.StatusLabelProgressBar.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.StatusLabelProgressBar.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabelProgressBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.StatusLabelProgressBar, "StatusLabelProgressBar");
            this.StatusLabelProgressBar.LinkColor = System.Drawing.Color.Blue;
            this.StatusLabelProgressBar.Maximum = 100;
            this.StatusLabelProgressBar.Minimum = 0;
            this.StatusLabelProgressBar.Name = "StatusLabelProgressBar";
            this.StatusLabelProgressBar.Value = 0;
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            resources.ApplyResources(this.dockPanel, "dockPanel");
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.RightToLeftLayout = true;
            this.dockPanel.Resize += new System.EventHandler(this.dockPanel_Resize);
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_File_Open,
            this.toolStripButton_File_Save,
            this.toolStripButton_File_Exit,
            this.toolStripButton_Help_Help,
            this.toolStripSeparator3,
            this.toolStripButton_File_Play,
            this.toolStripButton_File_Stop,
            this.toolStripButton_File_Pause,
            this.toolStripButton_File_Record,
            this.toolStripButton_File_Snapshot_Save,
            this.toolStripButton_File_Snapshot_Copy,
            this.toolStripSeparator7,
            this.toolStripButton_File_CaptureScreen_Record,
            this.toolStripButton_File_CaptureScreen_Replay,
            this.toolStripButton_File_Screenshot_Save,
            this.toolStripButton_File_Screenshot_Copy,
            this.toolStripSeparator4,
            this.toolStripButton_View_ReferenceBar,
            this.toolStripButton_View_Histogram,
            this.toolStripButton_View_VisVideo,
            this.toolStripButton_View_Distance,
            this.toolStripButton_View_3DChart,
            this.toolStripButton_View_TempProfileH,
            this.toolStripButton_View_TempProfileV,
            this.toolStripButton_View_TempTimeDiagram,
            this.toolStripButton_View_Control,
            this.toolStripButton_View_DebugReport,
            this.toolStripButton_View_TempTable,
            this.toolStripButton_View_FlagCheck,
            this.toolStripButton_View_PerfCheck,
            this.toolStripButton_View_Graph,
            this.toolStripButton_View_DigitalArea,
            this.toolStripButton_View_DigitalCursor,
            this.toolStripButton_View_DigitalFlow,
            this.toolStripButton_View_History,
            this.toolStripButton_View_EventGrabber,
            this.toolStripButton_View_GPS,
            this.toolStripSeparator1,
            this.toolStripButton_View_ToggleUserMode,
            this.toolStripButton_View_CloseAllTools,
            this.toolStripButton_View_Fullscreen,
            this.toolStripButton_View_Fusion,
            this.toolStripSeparator2,
            this.toolStripButton_ToggleMinMeanMax,
            this.toolStripButton_View_PaletteNext,
            this.toolStripButton_View_PalettePrev,
            this.toolStripButton_Tools_Configuration,
            this.toolStripButtonTest,
            this.toolStripSeparator8,
            this.toolStripButton_Linescanner_Enable,
            this.toolStripButton_Linescanner_SightingView,
            this.toolStripButton_Linescanner_Config,
            this.toolStripSeparator9,
            this.toolStripButton_Tools_Extended_DifferenceImage,
            this.toolStripButton_Tools_Extended_DifferenceImageFromFile,
            this.toolStripSeparator10,
            this.toolStripButton_Device_Flag,
            this.toolStripButton_Device_AckAlarm,
            this.toolStripButton_View_Keys,
            this.toolStripButton_Tools_Merger,
            this.toolStripButton_View_EventProtocol,
            this.toolStripButton_Device_SetConfig,
            this.toolStripButton_Device_GetConfig});
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripButton_File_Open
            // 
            this.toolStripButton_File_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Open, "toolStripButton_File_Open");
            this.toolStripButton_File_Open.Name = "toolStripButton_File_Open";
            this.toolStripButton_File_Open.Click += new System.EventHandler(this.MenuItem_File_Open_Click);
            // 
            // toolStripButton_File_Save
            // 
            this.toolStripButton_File_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Save, "toolStripButton_File_Save");
            this.toolStripButton_File_Save.Name = "toolStripButton_File_Save";
            this.toolStripButton_File_Save.Click += new System.EventHandler(this.MenuItem_File_SaveCapturedVideo_Click);
            // 
            // toolStripButton_File_Exit
            // 
            this.toolStripButton_File_Exit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Exit, "toolStripButton_File_Exit");
            this.toolStripButton_File_Exit.Name = "toolStripButton_File_Exit";
            this.toolStripButton_File_Exit.Click += new System.EventHandler(this.OnClicked_FileExit);
            // 
            // toolStripButton_Help_Help
            // 
            this.toolStripButton_Help_Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Help_Help, "toolStripButton_Help_Help");
            this.toolStripButton_Help_Help.Name = "toolStripButton_Help_Help";
            this.toolStripButton_Help_Help.Click += new System.EventHandler(this.OnClicked_HelpAbout);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripButton_File_Play
            // 
            this.toolStripButton_File_Play.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Play, "toolStripButton_File_Play");
            this.toolStripButton_File_Play.Name = "toolStripButton_File_Play";
            this.toolStripButton_File_Play.Click += new System.EventHandler(this.MenuItem_File_Play_Click);
            // 
            // toolStripButton_File_Stop
            // 
            this.toolStripButton_File_Stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Stop, "toolStripButton_File_Stop");
            this.toolStripButton_File_Stop.Name = "toolStripButton_File_Stop";
            this.toolStripButton_File_Stop.Click += new System.EventHandler(this.MenuItem_File_Stop_Click);
            // 
            // toolStripButton_File_Pause
            // 
            this.toolStripButton_File_Pause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Pause, "toolStripButton_File_Pause");
            this.toolStripButton_File_Pause.Name = "toolStripButton_File_Pause";
            this.toolStripButton_File_Pause.Click += new System.EventHandler(this.MenuItem_File_Pause_Click);
            // 
            // toolStripButton_File_Record
            // 
            this.toolStripButton_File_Record.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Record, "toolStripButton_File_Record");
            this.toolStripButton_File_Record.Name = "toolStripButton_File_Record";
            this.toolStripButton_File_Record.Click += new System.EventHandler(this.MenuItem_File_Record_Click);
            // 
            // toolStripButton_File_Snapshot_Save
            // 
            this.toolStripButton_File_Snapshot_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Snapshot_Save, "toolStripButton_File_Snapshot_Save");
            this.toolStripButton_File_Snapshot_Save.Name = "toolStripButton_File_Snapshot_Save";
            this.toolStripButton_File_Snapshot_Save.Click += new System.EventHandler(this.MenuItem_File_Snapshot_Save_Click);
            // 
            // toolStripButton_File_Snapshot_Copy
            // 
            this.toolStripButton_File_Snapshot_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Snapshot_Copy, "toolStripButton_File_Snapshot_Copy");
            this.toolStripButton_File_Snapshot_Copy.Name = "toolStripButton_File_Snapshot_Copy";
            this.toolStripButton_File_Snapshot_Copy.Click += new System.EventHandler(this.MenuItem_File_Snapshot_Copy_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolStripButton_File_CaptureScreen_Record
            // 
            this.toolStripButton_File_CaptureScreen_Record.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButton_File_CaptureScreen_Record.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_File_CaptureScreen_Record.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.toolStripButton_File_CaptureScreen_Record, "toolStripButton_File_CaptureScreen_Record");
            this.toolStripButton_File_CaptureScreen_Record.Name = "toolStripButton_File_CaptureScreen_Record";
            this.toolStripButton_File_CaptureScreen_Record.Click += new System.EventHandler(this.MenuItem_File_CaptureScreen_Record_Click);
            // 
            // toolStripButton_File_CaptureScreen_Replay
            // 
            this.toolStripButton_File_CaptureScreen_Replay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_CaptureScreen_Replay, "toolStripButton_File_CaptureScreen_Replay");
            this.toolStripButton_File_CaptureScreen_Replay.Name = "toolStripButton_File_CaptureScreen_Replay";
            this.toolStripButton_File_CaptureScreen_Replay.Click += new System.EventHandler(this.MenuItem_File_CaptureScreen_Play_Click);
            // 
            // toolStripButton_File_Screenshot_Save
            // 
            this.toolStripButton_File_Screenshot_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Screenshot_Save, "toolStripButton_File_Screenshot_Save");
            this.toolStripButton_File_Screenshot_Save.Name = "toolStripButton_File_Screenshot_Save";
            this.toolStripButton_File_Screenshot_Save.Click += new System.EventHandler(this.MenuItem_File_Screenshot_Save_Click);
            // 
            // toolStripButton_File_Screenshot_Copy
            // 
            this.toolStripButton_File_Screenshot_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_File_Screenshot_Copy, "toolStripButton_File_Screenshot_Copy");
            this.toolStripButton_File_Screenshot_Copy.Name = "toolStripButton_File_Screenshot_Copy";
            this.toolStripButton_File_Screenshot_Copy.Click += new System.EventHandler(this.MenuItem_File_Screenshot_Copy_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripButton_View_ReferenceBar
            // 
            this.toolStripButton_View_ReferenceBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_ReferenceBar, "toolStripButton_View_ReferenceBar");
            this.toolStripButton_View_ReferenceBar.Name = "toolStripButton_View_ReferenceBar";
            this.toolStripButton_View_ReferenceBar.Tag = "";
            this.toolStripButton_View_ReferenceBar.Click += new System.EventHandler(this.MenuItem_View_ReferenceBar_Click);
            // 
            // toolStripButton_View_Histogram
            // 
            this.toolStripButton_View_Histogram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_Histogram, "toolStripButton_View_Histogram");
            this.toolStripButton_View_Histogram.Name = "toolStripButton_View_Histogram";
            this.toolStripButton_View_Histogram.Click += new System.EventHandler(this.MenuItem_View_Histogram_Click);
            // 
            // toolStripButton_View_VisVideo
            // 
            this.toolStripButton_View_VisVideo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_VisVideo, "toolStripButton_View_VisVideo");
            this.toolStripButton_View_VisVideo.Name = "toolStripButton_View_VisVideo";
            this.toolStripButton_View_VisVideo.Click += new System.EventHandler(this.MenuItem_View_VisVideo_Click);
            // 
            // toolStripButton_View_Distance
            // 
            this.toolStripButton_View_Distance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_Distance, "toolStripButton_View_Distance");
            this.toolStripButton_View_Distance.Name = "toolStripButton_View_Distance";
            this.toolStripButton_View_Distance.Click += new System.EventHandler(this.MenuItem_View_Distance_Click);
            // 
            // toolStripButton_View_3DChart
            // 
            this.toolStripButton_View_3DChart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_3DChart, "toolStripButton_View_3DChart");
            this.toolStripButton_View_3DChart.Name = "toolStripButton_View_3DChart";
            this.toolStripButton_View_3DChart.Click += new System.EventHandler(this.MenuItem_View_3DChart_Click);
            // 
            // toolStripButton_View_TempProfileH
            // 
            this.toolStripButton_View_TempProfileH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_TempProfileH, "toolStripButton_View_TempProfileH");
            this.toolStripButton_View_TempProfileH.Name = "toolStripButton_View_TempProfileH";
            this.toolStripButton_View_TempProfileH.Click += new System.EventHandler(this.MenuItem_View_TempProfileH_Click);
            // 
            // toolStripButton_View_TempProfileV
            // 
            this.toolStripButton_View_TempProfileV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_TempProfileV, "toolStripButton_View_TempProfileV");
            this.toolStripButton_View_TempProfileV.Name = "toolStripButton_View_TempProfileV";
            this.toolStripButton_View_TempProfileV.Click += new System.EventHandler(this.MenuItem_View_TempProfileV_Click);
            // 
            // toolStripButton_View_TempTimeDiagram
            // 
            this.toolStripButton_View_TempTimeDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_TempTimeDiagram, "toolStripButton_View_TempTimeDiagram");
            this.toolStripButton_View_TempTimeDiagram.Name = "toolStripButton_View_TempTimeDiagram";
            this.toolStripButton_View_TempTimeDiagram.Click += new System.EventHandler(this.MenuItem_View_TempTimeDiagram_Click);
            // 
            // toolStripButton_View_Control
            // 
            this.toolStripButton_View_Control.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_Control, "toolStripButton_View_Control");
            this.toolStripButton_View_Control.Name = "toolStripButton_View_Control";
            this.toolStripButton_View_Control.Click += new System.EventHandler(this.MenuItem_View_Control_Click);
            // 
            // toolStripButton_View_DebugReport
            // 
            this.toolStripButton_View_DebugReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_DebugReport, "toolStripButton_View_DebugReport");
            this.toolStripButton_View_DebugReport.Name = "toolStripButton_View_DebugReport";
            this.toolStripButton_View_DebugReport.Click += new System.EventHandler(this.MenuItem_View_DebugReport_Click);
            // 
            // toolStripButton_View_TempTable
            // 
            this.toolStripButton_View_TempTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_TempTable, "toolStripButton_View_TempTable");
            this.toolStripButton_View_TempTable.Name = "toolStripButton_View_TempTable";
            this.toolStripButton_View_TempTable.Click += new System.EventHandler(this.MenuItem_View_TempTable_Click);
            // 
            // toolStripButton_View_FlagCheck
            // 
            this.toolStripButton_View_FlagCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_FlagCheck, "toolStripButton_View_FlagCheck");
            this.toolStripButton_View_FlagCheck.Name = "toolStripButton_View_FlagCheck";
            this.toolStripButton_View_FlagCheck.Click += new System.EventHandler(this.MenuItem_View_FlagCheck_Click);
            // 
            // toolStripButton_View_PerfCheck
            // 
            this.toolStripButton_View_PerfCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_PerfCheck, "toolStripButton_View_PerfCheck");
            this.toolStripButton_View_PerfCheck.Name = "toolStripButton_View_PerfCheck";
            this.toolStripButton_View_PerfCheck.Click += new System.EventHandler(this.MenuItem_View_PerfCheck_Click);
            // 
            // toolStripButton_View_Graph
            // 
            this.toolStripButton_View_Graph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_Graph, "toolStripButton_View_Graph");
            this.toolStripButton_View_Graph.Name = "toolStripButton_View_Graph";
            this.toolStripButton_View_Graph.Click += new System.EventHandler(this.MenuItem_View_Graph_Click);
            // 
            // toolStripButton_View_DigitalArea
            // 
            this.toolStripButton_View_DigitalArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_DigitalArea, "toolStripButton_View_DigitalArea");
            this.toolStripButton_View_DigitalArea.Name = "toolStripButton_View_DigitalArea";
            this.toolStripButton_View_DigitalArea.Click += new System.EventHandler(this.MenuItem_View_DigitalArea_Click);
            // 
            // toolStripButton_View_DigitalCursor
            // 
            this.toolStripButton_View_DigitalCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_DigitalCursor, "toolStripButton_View_DigitalCursor");
            this.toolStripButton_View_DigitalCursor.Name = "toolStripButton_View_DigitalCursor";
            this.toolStripButton_View_DigitalCursor.Click += new System.EventHandler(this.MenuItem_View_DigitalCursor_Click);
            // 
            // toolStripButton_View_DigitalFlow
            // 
            this.toolStripButton_View_DigitalFlow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_DigitalFlow, "toolStripButton_View_DigitalFlow");
            this.toolStripButton_View_DigitalFlow.Name = "toolStripButton_View_DigitalFlow";
            this.toolStripButton_View_DigitalFlow.Click += new System.EventHandler(this.MenuItem_View_DigitalFlow_Click);
            // 
            // toolStripButton_View_History
            // 
            this.toolStripButton_View_History.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_History, "toolStripButton_View_History");
            this.toolStripButton_View_History.Name = "toolStripButton_View_History";
            this.toolStripButton_View_History.Click += new System.EventHandler(this.MenuItem_View_History_Click);
            // 
            // toolStripButton_View_EventGrabber
            // 
            this.toolStripButton_View_EventGrabber.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_EventGrabber, "toolStripButton_View_EventGrabber");
            this.toolStripButton_View_EventGrabber.Name = "toolStripButton_View_EventGrabber";
            this.toolStripButton_View_EventGrabber.Click += new System.EventHandler(this.MenuItem_View_AlarmHold_Click);
            // 
            // toolStripButton_View_GPS
            // 
            this.toolStripButton_View_GPS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_GPS, "toolStripButton_View_GPS");
            this.toolStripButton_View_GPS.Name = "toolStripButton_View_GPS";
            this.toolStripButton_View_GPS.Click += new System.EventHandler(this.MenuItem_View_GPS_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButton_View_ToggleUserMode
            // 
            this.toolStripButton_View_ToggleUserMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_ToggleUserMode, "toolStripButton_View_ToggleUserMode");
            this.toolStripButton_View_ToggleUserMode.Name = "toolStripButton_View_ToggleUserMode";
            this.toolStripButton_View_ToggleUserMode.Click += new System.EventHandler(this.toolStripButton_View_ToggleUserMode_Click);
            // 
            // toolStripButton_View_CloseAllTools
            // 
            this.toolStripButton_View_CloseAllTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_CloseAllTools, "toolStripButton_View_CloseAllTools");
            this.toolStripButton_View_CloseAllTools.Name = "toolStripButton_View_CloseAllTools";
            this.toolStripButton_View_CloseAllTools.Click += new System.EventHandler(this.MenuItem_View_CloseAllTools_Click);
            // 
            // toolStripButton_View_Fullscreen
            // 
            this.toolStripButton_View_Fullscreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_Fullscreen, "toolStripButton_View_Fullscreen");
            this.toolStripButton_View_Fullscreen.Name = "toolStripButton_View_Fullscreen";
            this.toolStripButton_View_Fullscreen.Click += new System.EventHandler(this.MenuItem_View_Fullscreen_Click);
            // 
            // toolStripButton_View_Fusion
            // 
            this.toolStripButton_View_Fusion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_Fusion, "toolStripButton_View_Fusion");
            this.toolStripButton_View_Fusion.Name = "toolStripButton_View_Fusion";
            this.toolStripButton_View_Fusion.Click += new System.EventHandler(this.MenuItem_View_Fusion_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButton_ToggleMinMeanMax
            // 
            this.toolStripButton_ToggleMinMeanMax.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ToggleMinMeanMax, "toolStripButton_ToggleMinMeanMax");
            this.toolStripButton_ToggleMinMeanMax.Name = "toolStripButton_ToggleMinMeanMax";
            this.toolStripButton_ToggleMinMeanMax.Click += new System.EventHandler(this.toolStripButton_ToggleMinMeanMax_Click);
            // 
            // toolStripButton_View_PaletteNext
            // 
            this.toolStripButton_View_PaletteNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_PaletteNext, "toolStripButton_View_PaletteNext");
            this.toolStripButton_View_PaletteNext.Name = "toolStripButton_View_PaletteNext";
            this.toolStripButton_View_PaletteNext.Click += new System.EventHandler(this.MenuItem_View_PaletteNext_Click);
            // 
            // toolStripButton_View_PalettePrev
            // 
            this.toolStripButton_View_PalettePrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_PalettePrev, "toolStripButton_View_PalettePrev");
            this.toolStripButton_View_PalettePrev.Name = "toolStripButton_View_PalettePrev";
            this.toolStripButton_View_PalettePrev.Click += new System.EventHandler(this.MenuItem_View_PalettePrev_Click);
            // 
            // toolStripButton_Tools_Configuration
            // 
            this.toolStripButton_Tools_Configuration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Tools_Configuration, "toolStripButton_Tools_Configuration");
            this.toolStripButton_Tools_Configuration.Name = "toolStripButton_Tools_Configuration";
            this.toolStripButton_Tools_Configuration.Click += new System.EventHandler(this.MenuItem_Tools_Measuring_Click);
            // 
            // toolStripButtonTest
            // 
            this.toolStripButtonTest.CheckOnClick = true;
            this.toolStripButtonTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButtonTest, "toolStripButtonTest");
            this.toolStripButtonTest.Name = "toolStripButtonTest";
            this.toolStripButtonTest.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButtonTest.Click += new System.EventHandler(this.toolStripButtonTest_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // toolStripButton_Linescanner_Enable
            // 
            this.toolStripButton_Linescanner_Enable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Linescanner_Enable, "toolStripButton_Linescanner_Enable");
            this.toolStripButton_Linescanner_Enable.Name = "toolStripButton_Linescanner_Enable";
            this.toolStripButton_Linescanner_Enable.Click += new System.EventHandler(this.MenuItem_Tools_Linescanner_Enable_Click);
            // 
            // toolStripButton_Linescanner_SightingView
            // 
            this.toolStripButton_Linescanner_SightingView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Linescanner_SightingView, "toolStripButton_Linescanner_SightingView");
            this.toolStripButton_Linescanner_SightingView.Name = "toolStripButton_Linescanner_SightingView";
            this.toolStripButton_Linescanner_SightingView.Click += new System.EventHandler(this.MenuItem_Tools_Linescanner_SightingView_Click);
            // 
            // toolStripButton_Linescanner_Config
            // 
            this.toolStripButton_Linescanner_Config.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Linescanner_Config, "toolStripButton_Linescanner_Config");
            this.toolStripButton_Linescanner_Config.Name = "toolStripButton_Linescanner_Config";
            this.toolStripButton_Linescanner_Config.Click += new System.EventHandler(this.MenuItem_Tools_Linescanner_Config_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // toolStripButton_Tools_Extended_DifferenceImage
            // 
            this.toolStripButton_Tools_Extended_DifferenceImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Tools_Extended_DifferenceImage, "toolStripButton_Tools_Extended_DifferenceImage");
            this.toolStripButton_Tools_Extended_DifferenceImage.Name = "toolStripButton_Tools_Extended_DifferenceImage";
            this.toolStripButton_Tools_Extended_DifferenceImage.Click += new System.EventHandler(this.MenuItem_Tools_Extended_DifferenceImage_Click);
            // 
            // toolStripButton_Tools_Extended_DifferenceImageFromFile
            // 
            this.toolStripButton_Tools_Extended_DifferenceImageFromFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Tools_Extended_DifferenceImageFromFile, "toolStripButton_Tools_Extended_DifferenceImageFromFile");
            this.toolStripButton_Tools_Extended_DifferenceImageFromFile.Name = "toolStripButton_Tools_Extended_DifferenceImageFromFile";
            this.toolStripButton_Tools_Extended_DifferenceImageFromFile.Click += new System.EventHandler(this.MenuItem_Tools_Extended_DifferenceImageFromFile_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // toolStripButton_Device_Flag
            // 
            this.toolStripButton_Device_Flag.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Device_Flag, "toolStripButton_Device_Flag");
            this.toolStripButton_Device_Flag.Name = "toolStripButton_Device_Flag";
            this.toolStripButton_Device_Flag.Click += new System.EventHandler(this.MenuItem_Device_Flag_Click);
            // 
            // toolStripButton_Device_AckAlarm
            // 
            this.toolStripButton_Device_AckAlarm.BackColor = System.Drawing.Color.Red;
            this.toolStripButton_Device_AckAlarm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Device_AckAlarm, "toolStripButton_Device_AckAlarm");
            this.toolStripButton_Device_AckAlarm.ForeColor = System.Drawing.Color.Yellow;
            this.toolStripButton_Device_AckAlarm.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButton_Device_AckAlarm.Name = "toolStripButton_Device_AckAlarm";
            this.toolStripButton_Device_AckAlarm.Click += new System.EventHandler(this.MenuItem_Device_AckAlarm_Click);
            this.toolStripButton_Device_AckAlarm.MouseEnter += new System.EventHandler(this.toolStripButton_Device_AckAlarm_MouseEnter);
            this.toolStripButton_Device_AckAlarm.MouseLeave += new System.EventHandler(this.toolStripButton_Device_AckAlarm_MouseLeave);
            // 
            // toolStripButton_View_Keys
            // 
            this.toolStripButton_View_Keys.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_Keys, "toolStripButton_View_Keys");
            this.toolStripButton_View_Keys.Name = "toolStripButton_View_Keys";
            this.toolStripButton_View_Keys.Click += new System.EventHandler(this.MenuItem_View_Keys_Click);
            // 
            // toolStripButton_Tools_Merger
            // 
            this.toolStripButton_Tools_Merger.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Tools_Merger, "toolStripButton_Tools_Merger");
            this.toolStripButton_Tools_Merger.Name = "toolStripButton_Tools_Merger";
            this.toolStripButton_Tools_Merger.Click += new System.EventHandler(this.MenuItem_Tools_Merger_Click);
            // 
            // toolStripButton_View_EventProtocol
            // 
            this.toolStripButton_View_EventProtocol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_View_EventProtocol, "toolStripButton_View_EventProtocol");
            this.toolStripButton_View_EventProtocol.Name = "toolStripButton_View_EventProtocol";
            this.toolStripButton_View_EventProtocol.Click += new System.EventHandler(this.MenuItem_View_EventProtocol_Click);
            // 
            // toolStripButton_Device_SetConfig
            // 
            this.toolStripButton_Device_SetConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Device_SetConfig, "toolStripButton_Device_SetConfig");
            this.toolStripButton_Device_SetConfig.Name = "toolStripButton_Device_SetConfig";
            this.toolStripButton_Device_SetConfig.Click += new System.EventHandler(this.MenuItem_Device_SetConfig_Click);
            // 
            // toolStripButton_Device_GetConfig
            // 
            this.toolStripButton_Device_GetConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Device_GetConfig, "toolStripButton_Device_GetConfig");
            this.toolStripButton_Device_GetConfig.Name = "toolStripButton_Device_GetConfig";
            this.toolStripButton_Device_GetConfig.Click += new System.EventHandler(this.MenuItem_Device_GetConfig_Click);
            // 
            // MenuStrip_Main
            // 
            this.MenuStrip_Main.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MenuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File,
            this.MenuItem_Edit,
            this.MenuItem_View,
            this.MenuItem_Devices,
            this.MenuItem_Tools,
            this.MenuItem_Help});
            resources.ApplyResources(this.MenuStrip_Main, "MenuStrip_Main");
            this.MenuStrip_Main.Name = "MenuStrip_Main";
            // 
            // MenuItem_File
            // 
            this.MenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File_Open,
            this.MenuItem_File_SaveCapturedVideo,
            this.MenuItem_File_SaveTTData,
            this.MenuItem_File_ReopenFile,
            this.MenuItem_Capture__1,
            this.MenuItem_File_Play,
            this.MenuItem_File_Pause,
            this.MenuItem_File_Stop,
            this.MenuItem_File_Record,
            this.MenuItem_File_Snap,
            this.MenuItem_File_Screenshot,
            this.MenuItem_File_CaptureScreen,
            this.toolStripMenuItem1,
            this.MenuItem_File_Exit});
            this.MenuItem_File.Name = "MenuItem_File";
            resources.ApplyResources(this.MenuItem_File, "MenuItem_File");
            // 
            // MenuItem_File_Open
            // 
            this.MenuItem_File_Open.Name = "MenuItem_File_Open";
            resources.ApplyResources(this.MenuItem_File_Open, "MenuItem_File_Open");
            this.MenuItem_File_Open.Click += new System.EventHandler(this.MenuItem_File_Open_Click);
            // 
            // MenuItem_File_SaveCapturedVideo
            // 
            this.MenuItem_File_SaveCapturedVideo.Name = "MenuItem_File_SaveCapturedVideo";
            resources.ApplyResources(this.MenuItem_File_SaveCapturedVideo, "MenuItem_File_SaveCapturedVideo");
            this.MenuItem_File_SaveCapturedVideo.Click += new System.EventHandler(this.MenuItem_File_SaveCapturedVideo_Click);
            // 
            // MenuItem_File_SaveTTData
            // 
            this.MenuItem_File_SaveTTData.Name = "MenuItem_File_SaveTTData";
            resources.ApplyResources(this.MenuItem_File_SaveTTData, "MenuItem_File_SaveTTData");
            this.MenuItem_File_SaveTTData.Click += new System.EventHandler(this.MenuItem_File_SaveTTData_Click);
            // 
            // MenuItem_File_ReopenFile
            // 
            this.MenuItem_File_ReopenFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File_ReopenFile_empty});
            this.MenuItem_File_ReopenFile.Name = "MenuItem_File_ReopenFile";
            resources.ApplyResources(this.MenuItem_File_ReopenFile, "MenuItem_File_ReopenFile");
            // 
            // MenuItem_File_ReopenFile_empty
            // 
            this.MenuItem_File_ReopenFile_empty.Name = "MenuItem_File_ReopenFile_empty";
            resources.ApplyResources(this.MenuItem_File_ReopenFile_empty, "MenuItem_File_ReopenFile_empty");
            // 
            // MenuItem_Capture__1
            // 
            this.MenuItem_Capture__1.Name = "MenuItem_Capture__1";
            resources.ApplyResources(this.MenuItem_Capture__1, "MenuItem_Capture__1");
            // 
            // MenuItem_File_Play
            // 
            this.MenuItem_File_Play.Name = "MenuItem_File_Play";
            resources.ApplyResources(this.MenuItem_File_Play, "MenuItem_File_Play");
            this.MenuItem_File_Play.Click += new System.EventHandler(this.MenuItem_File_Play_Click);
            // 
            // MenuItem_File_Pause
            // 
            this.MenuItem_File_Pause.Name = "MenuItem_File_Pause";
            resources.ApplyResources(this.MenuItem_File_Pause, "MenuItem_File_Pause");
            this.MenuItem_File_Pause.Click += new System.EventHandler(this.MenuItem_File_Pause_Click);
            // 
            // MenuItem_File_Stop
            // 
            this.MenuItem_File_Stop.Name = "MenuItem_File_Stop";
            resources.ApplyResources(this.MenuItem_File_Stop, "MenuItem_File_Stop");
            this.MenuItem_File_Stop.Click += new System.EventHandler(this.MenuItem_File_Stop_Click);
            // 
            // MenuItem_File_Record
            // 
            this.MenuItem_File_Record.Name = "MenuItem_File_Record";
            resources.ApplyResources(this.MenuItem_File_Record, "MenuItem_File_Record");
            this.MenuItem_File_Record.Click += new System.EventHandler(this.MenuItem_File_Record_Click);
            // 
            // MenuItem_File_Snap
            // 
            this.MenuItem_File_Snap.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File_Snapshot_Save,
            this.MenuItem_File_Snapshot_Copy});
            this.MenuItem_File_Snap.Name = "MenuItem_File_Snap";
            resources.ApplyResources(this.MenuItem_File_Snap, "MenuItem_File_Snap");
            // 
            // MenuItem_File_Snapshot_Save
            // 
            this.MenuItem_File_Snapshot_Save.Name = "MenuItem_File_Snapshot_Save";
            resources.ApplyResources(this.MenuItem_File_Snapshot_Save, "MenuItem_File_Snapshot_Save");
            this.MenuItem_File_Snapshot_Save.Click += new System.EventHandler(this.MenuItem_File_Snapshot_Save_Click);
            // 
            // MenuItem_File_Snapshot_Copy
            // 
            this.MenuItem_File_Snapshot_Copy.Name = "MenuItem_File_Snapshot_Copy";
            resources.ApplyResources(this.MenuItem_File_Snapshot_Copy, "MenuItem_File_Snapshot_Copy");
            this.MenuItem_File_Snapshot_Copy.Click += new System.EventHandler(this.MenuItem_File_Snapshot_Copy_Click);
            // 
            // MenuItem_File_Screenshot
            // 
            this.MenuItem_File_Screenshot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File_Screenshot_Save,
            this.MenuItem_File_Screenshot_Copy});
            this.MenuItem_File_Screenshot.Name = "MenuItem_File_Screenshot";
            resources.ApplyResources(this.MenuItem_File_Screenshot, "MenuItem_File_Screenshot");
            // 
            // MenuItem_File_Screenshot_Save
            // 
            this.MenuItem_File_Screenshot_Save.Name = "MenuItem_File_Screenshot_Save";
            resources.ApplyResources(this.MenuItem_File_Screenshot_Save, "MenuItem_File_Screenshot_Save");
            this.MenuItem_File_Screenshot_Save.Click += new System.EventHandler(this.MenuItem_File_Screenshot_Save_Click);
            // 
            // MenuItem_File_Screenshot_Copy
            // 
            this.MenuItem_File_Screenshot_Copy.Name = "MenuItem_File_Screenshot_Copy";
            resources.ApplyResources(this.MenuItem_File_Screenshot_Copy, "MenuItem_File_Screenshot_Copy");
            this.MenuItem_File_Screenshot_Copy.Click += new System.EventHandler(this.MenuItem_File_Screenshot_Copy_Click);
            // 
            // MenuItem_File_CaptureScreen
            // 
            this.MenuItem_File_CaptureScreen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File_CaptureScreen_Record,
            this.MenuItem_File_CaptureScreen_Play});
            this.MenuItem_File_CaptureScreen.Name = "MenuItem_File_CaptureScreen";
            resources.ApplyResources(this.MenuItem_File_CaptureScreen, "MenuItem_File_CaptureScreen");
            // 
            // MenuItem_File_CaptureScreen_Record
            // 
            this.MenuItem_File_CaptureScreen_Record.Name = "MenuItem_File_CaptureScreen_Record";
            resources.ApplyResources(this.MenuItem_File_CaptureScreen_Record, "MenuItem_File_CaptureScreen_Record");
            this.MenuItem_File_CaptureScreen_Record.Click += new System.EventHandler(this.MenuItem_File_CaptureScreen_Record_Click);
            // 
            // MenuItem_File_CaptureScreen_Play
            // 
            this.MenuItem_File_CaptureScreen_Play.Name = "MenuItem_File_CaptureScreen_Play";
            resources.ApplyResources(this.MenuItem_File_CaptureScreen_Play, "MenuItem_File_CaptureScreen_Play");
            this.MenuItem_File_CaptureScreen_Play.Click += new System.EventHandler(this.MenuItem_File_CaptureScreen_Play_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // MenuItem_File_Exit
            // 
            this.MenuItem_File_Exit.Name = "MenuItem_File_Exit";
            resources.ApplyResources(this.MenuItem_File_Exit, "MenuItem_File_Exit");
            this.MenuItem_File_Exit.Click += new System.EventHandler(this.OnClicked_FileExit);
            // 
            // MenuItem_Edit
            // 
            this.MenuItem_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Edit_TrimToSelection,
            this.MenuItem_Edit_CutOutSelection,
            this.toolStripMenuItem3,
            this.MenuItem_Edit_AssignLayoutToFile,
            this.MenuItem_Edit_RemoveLayoutFromFile});
            this.MenuItem_Edit.Name = "MenuItem_Edit";
            resources.ApplyResources(this.MenuItem_Edit, "MenuItem_Edit");
            // 
            // MenuItem_Edit_TrimToSelection
            // 
            this.MenuItem_Edit_TrimToSelection.Name = "MenuItem_Edit_TrimToSelection";
            resources.ApplyResources(this.MenuItem_Edit_TrimToSelection, "MenuItem_Edit_TrimToSelection");
            this.MenuItem_Edit_TrimToSelection.Click += new System.EventHandler(this.MenuItem_Edit_TrimToSelection_Click);
            // 
            // MenuItem_Edit_CutOutSelection
            // 
            this.MenuItem_Edit_CutOutSelection.Name = "MenuItem_Edit_CutOutSelection";
            resources.ApplyResources(this.MenuItem_Edit_CutOutSelection, "MenuItem_Edit_CutOutSelection");
            this.MenuItem_Edit_CutOutSelection.Click += new System.EventHandler(this.MenuItem_Edit_CutOutSelection_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // MenuItem_Edit_AssignLayoutToFile
            // 
            this.MenuItem_Edit_AssignLayoutToFile.Name = "MenuItem_Edit_AssignLayoutToFile";
            resources.ApplyResources(this.MenuItem_Edit_AssignLayoutToFile, "MenuItem_Edit_AssignLayoutToFile");
            this.MenuItem_Edit_AssignLayoutToFile.Click += new System.EventHandler(this.MenuItem_Edit_AssignLayoutToFile_Click);
            // 
            // MenuItem_Edit_RemoveLayoutFromFile
            // 
            this.MenuItem_Edit_RemoveLayoutFromFile.Name = "MenuItem_Edit_RemoveLayoutFromFile";
            resources.ApplyResources(this.MenuItem_Edit_RemoveLayoutFromFile, "MenuItem_Edit_RemoveLayoutFromFile");
            this.MenuItem_Edit_RemoveLayoutFromFile.Click += new System.EventHandler(this.MenuItem_Edit_RemoveLayoutFromFile_Click);
            // 
            // MenuItem_View
            // 
            this.MenuItem_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_Windows,
            this.MenuItem_View_Bars,
            this.toolStripMenuItem4,
            this.MenuItem_View_ImageInformation,
            this.MenuItem_View_DigitalTemps,
            this.toolStripMenuItem2,
            this.MenuItem_View_AlwaysOnTop,
            this.MenuItem_View_LockMeasuringObjects,
            this.MenuItem_View_Fullscreen,
            this.MenuItem_View_Palette,
            this.MenuItem_View_Fusion,
            this.MenuItem_View_UserMode});
            this.MenuItem_View.Name = "MenuItem_View";
            resources.ApplyResources(this.MenuItem_View, "MenuItem_View");
            // 
            // MenuItem_View_Windows
            // 
            this.MenuItem_View_Windows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_ReferenceBar,
            this.MenuItem_View_Histogram,
            this.MenuItem_View_VisVideo,
            this.MenuItem_View_Distance,
            this.MenuItem_View_3DChart,
            this.MenuItem_View_Control,
            this.MenuItem_View_DebugReport,
            this.MenuItem_View_TempTable,
            this.MenuItem_View_FlagCheck,
            this.MenuItem_View_PerfCheck,
            this.MenuItem_View_Graph,
            this.MenuItem_View_DigitalArea,
            this.MenuItem_View_DigitalCursor,
            this.MenuItem_View_DigitalFlow,
            this.MenuItem_View_TempProfileH,
            this.MenuItem_View_TempProfileV,
            this.MenuItem_View_TempTimeDiagram,
            this.MenuItem_View_History,
            this.MenuItem_View_EventGrabber,
            this.MenuItem_View_MergedDevice,
            this.MenuItem_View_PIF,
            this.MenuItem_View_GPS,
            this.MenuItem_View_Keys,
            this.MenuItem_View_EventProtocol,
            this.toolStripMenuItem9,
            this.MenuItem_View_CloseAllTools});
            this.MenuItem_View_Windows.Name = "MenuItem_View_Windows";
            resources.ApplyResources(this.MenuItem_View_Windows, "MenuItem_View_Windows");
            // 
            // MenuItem_View_ReferenceBar
            // 
            this.MenuItem_View_ReferenceBar.Name = "MenuItem_View_ReferenceBar";
            resources.ApplyResources(this.MenuItem_View_ReferenceBar, "MenuItem_View_ReferenceBar");
            this.MenuItem_View_ReferenceBar.Click += new System.EventHandler(this.MenuItem_View_ReferenceBar_Click);
            // 
            // MenuItem_View_Histogram
            // 
            this.MenuItem_View_Histogram.Name = "MenuItem_View_Histogram";
            resources.ApplyResources(this.MenuItem_View_Histogram, "MenuItem_View_Histogram");
            this.MenuItem_View_Histogram.Click += new System.EventHandler(this.MenuItem_View_Histogram_Click);
            // 
            // MenuItem_View_VisVideo
            // 
            this.MenuItem_View_VisVideo.Name = "MenuItem_View_VisVideo";
            resources.ApplyResources(this.MenuItem_View_VisVideo, "MenuItem_View_VisVideo");
            this.MenuItem_View_VisVideo.Click += new System.EventHandler(this.MenuItem_View_VisVideo_Click);
            // 
            // MenuItem_View_Distance
            // 
            this.MenuItem_View_Distance.Name = "MenuItem_View_Distance";
            resources.ApplyResources(this.MenuItem_View_Distance, "MenuItem_View_Distance");
            this.MenuItem_View_Distance.Click += new System.EventHandler(this.MenuItem_View_Distance_Click);
            // 
            // MenuItem_View_3DChart
            // 
            this.MenuItem_View_3DChart.Name = "MenuItem_View_3DChart";
            resources.ApplyResources(this.MenuItem_View_3DChart, "MenuItem_View_3DChart");
            this.MenuItem_View_3DChart.Click += new System.EventHandler(this.MenuItem_View_3DChart_Click);
            // 
            // MenuItem_View_Control
            // 
            this.MenuItem_View_Control.Name = "MenuItem_View_Control";
            resources.ApplyResources(this.MenuItem_View_Control, "MenuItem_View_Control");
            this.MenuItem_View_Control.Click += new System.EventHandler(this.MenuItem_View_Control_Click);
            // 
            // MenuItem_View_DebugReport
            // 
            this.MenuItem_View_DebugReport.Name = "MenuItem_View_DebugReport";
            resources.ApplyResources(this.MenuItem_View_DebugReport, "MenuItem_View_DebugReport");
            this.MenuItem_View_DebugReport.Click += new System.EventHandler(this.MenuItem_View_DebugReport_Click);
            // 
            // MenuItem_View_TempTable
            // 
            this.MenuItem_View_TempTable.Name = "MenuItem_View_TempTable";
            resources.ApplyResources(this.MenuItem_View_TempTable, "MenuItem_View_TempTable");
            this.MenuItem_View_TempTable.Click += new System.EventHandler(this.MenuItem_View_TempTable_Click);
            // 
            // MenuItem_View_FlagCheck
            // 
            this.MenuItem_View_FlagCheck.Name = "MenuItem_View_FlagCheck";
            resources.ApplyResources(this.MenuItem_View_FlagCheck, "MenuItem_View_FlagCheck");
            this.MenuItem_View_FlagCheck.Click += new System.EventHandler(this.MenuItem_View_FlagCheck_Click);
            // 
            // MenuItem_View_PerfCheck
            // 
            this.MenuItem_View_PerfCheck.Name = "MenuItem_View_PerfCheck";
            resources.ApplyResources(this.MenuItem_View_PerfCheck, "MenuItem_View_PerfCheck");
            this.MenuItem_View_PerfCheck.Click += new System.EventHandler(this.MenuItem_View_PerfCheck_Click);
            // 
            // MenuItem_View_Graph
            // 
            this.MenuItem_View_Graph.Name = "MenuItem_View_Graph";
            resources.ApplyResources(this.MenuItem_View_Graph, "MenuItem_View_Graph");
            this.MenuItem_View_Graph.Click += new System.EventHandler(this.MenuItem_View_Graph_Click);
            // 
            // MenuItem_View_DigitalArea
            // 
            this.MenuItem_View_DigitalArea.Name = "MenuItem_View_DigitalArea";
            resources.ApplyResources(this.MenuItem_View_DigitalArea, "MenuItem_View_DigitalArea");
            this.MenuItem_View_DigitalArea.Click += new System.EventHandler(this.MenuItem_View_DigitalArea_Click);
            // 
            // MenuItem_View_DigitalCursor
            // 
            this.MenuItem_View_DigitalCursor.Name = "MenuItem_View_DigitalCursor";
            resources.ApplyResources(this.MenuItem_View_DigitalCursor, "MenuItem_View_DigitalCursor");
            this.MenuItem_View_DigitalCursor.Click += new System.EventHandler(this.MenuItem_View_DigitalCursor_Click);
            // 
            // MenuItem_View_DigitalFlow
            // 
            this.MenuItem_View_DigitalFlow.Name = "MenuItem_View_DigitalFlow";
            resources.ApplyResources(this.MenuItem_View_DigitalFlow, "MenuItem_View_DigitalFlow");
            this.MenuItem_View_DigitalFlow.Click += new System.EventHandler(this.MenuItem_View_DigitalFlow_Click);
            // 
            // MenuItem_View_TempProfileH
            // 
            this.MenuItem_View_TempProfileH.Name = "MenuItem_View_TempProfileH";
            resources.ApplyResources(this.MenuItem_View_TempProfileH, "MenuItem_View_TempProfileH");
            this.MenuItem_View_TempProfileH.Click += new System.EventHandler(this.MenuItem_View_TempProfileH_Click);
            // 
            // MenuItem_View_TempProfileV
            // 
            this.MenuItem_View_TempProfileV.Name = "MenuItem_View_TempProfileV";
            resources.ApplyResources(this.MenuItem_View_TempProfileV, "MenuItem_View_TempProfileV");
            this.MenuItem_View_TempProfileV.Click += new System.EventHandler(this.MenuItem_View_TempProfileV_Click);
            // 
            // MenuItem_View_TempTimeDiagram
            // 
            this.MenuItem_View_TempTimeDiagram.Name = "MenuItem_View_TempTimeDiagram";
            resources.ApplyResources(this.MenuItem_View_TempTimeDiagram, "MenuItem_View_TempTimeDiagram");
            this.MenuItem_View_TempTimeDiagram.Click += new System.EventHandler(this.MenuItem_View_TempTimeDiagram_Click);
            // 
            // MenuItem_View_History
            // 
            this.MenuItem_View_History.Name = "MenuItem_View_History";
            resources.ApplyResources(this.MenuItem_View_History, "MenuItem_View_History");
            this.MenuItem_View_History.Click += new System.EventHandler(this.MenuItem_View_History_Click);
            // 
            // MenuItem_View_EventGrabber
            // 
            this.MenuItem_View_EventGrabber.Name = "MenuItem_View_EventGrabber";
            resources.ApplyResources(this.MenuItem_View_EventGrabber, "MenuItem_View_EventGrabber");
            this.MenuItem_View_EventGrabber.Click += new System.EventHandler(this.MenuItem_View_AlarmHold_Click);
            // 
            // MenuItem_View_MergedDevice
            // 
            this.MenuItem_View_MergedDevice.Name = "MenuItem_View_MergedDevice";
            resources.ApplyResources(this.MenuItem_View_MergedDevice, "MenuItem_View_MergedDevice");
            this.MenuItem_View_MergedDevice.Click += new System.EventHandler(this.MenuItem_View_MergedDevice_Click);
            // 
            // MenuItem_View_PIF
            // 
            this.MenuItem_View_PIF.Name = "MenuItem_View_PIF";
            resources.ApplyResources(this.MenuItem_View_PIF, "MenuItem_View_PIF");
            this.MenuItem_View_PIF.Click += new System.EventHandler(this.MenuItem_View_PIF_Click);
            // 
            // MenuItem_View_GPS
            // 
            this.MenuItem_View_GPS.Name = "MenuItem_View_GPS";
            resources.ApplyResources(this.MenuItem_View_GPS, "MenuItem_View_GPS");
            this.MenuItem_View_GPS.Click += new System.EventHandler(this.MenuItem_View_GPS_Click);
            // 
            // MenuItem_View_Keys
            // 
            this.MenuItem_View_Keys.Name = "MenuItem_View_Keys";
            resources.ApplyResources(this.MenuItem_View_Keys, "MenuItem_View_Keys");
            this.MenuItem_View_Keys.Click += new System.EventHandler(this.MenuItem_View_Keys_Click);
            // 
            // MenuItem_View_EventProtocol
            // 
            this.MenuItem_View_EventProtocol.Name = "MenuItem_View_EventProtocol";
            resources.ApplyResources(this.MenuItem_View_EventProtocol, "MenuItem_View_EventProtocol");
            this.MenuItem_View_EventProtocol.Click += new System.EventHandler(this.MenuItem_View_EventProtocol_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // MenuItem_View_CloseAllTools
            // 
            this.MenuItem_View_CloseAllTools.Name = "MenuItem_View_CloseAllTools";
            resources.ApplyResources(this.MenuItem_View_CloseAllTools, "MenuItem_View_CloseAllTools");
            this.MenuItem_View_CloseAllTools.Click += new System.EventHandler(this.MenuItem_View_CloseAllTools_Click);
            // 
            // MenuItem_View_Bars
            // 
            this.MenuItem_View_Bars.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_TitleBar,
            this.MenuItem_View_MenuBar,
            this.MenuItem_View_ToolBar,
            this.MenuItem_View_CustomizeToolBar,
            this.MenuItem_View_StatusBar,
            this.MenuItem_View_TempRangeBar,
            this.MenuItem_View_ZoomBars,
            this.MenuItem_View_Rulers,
            this.toolStripSeparator6,
            this.MenuItem_View_ShowAllBars,
            this.MenuItem_View_HideAllBars});
            this.MenuItem_View_Bars.Name = "MenuItem_View_Bars";
            resources.ApplyResources(this.MenuItem_View_Bars, "MenuItem_View_Bars");
            // 
            // MenuItem_View_TitleBar
            // 
            this.MenuItem_View_TitleBar.Name = "MenuItem_View_TitleBar";
            resources.ApplyResources(this.MenuItem_View_TitleBar, "MenuItem_View_TitleBar");
            this.MenuItem_View_TitleBar.Click += new System.EventHandler(this.MenuItem_View_TitleBar_Click);
            // 
            // MenuItem_View_MenuBar
            // 
            this.MenuItem_View_MenuBar.Name = "MenuItem_View_MenuBar";
            resources.ApplyResources(this.MenuItem_View_MenuBar, "MenuItem_View_MenuBar");
            this.MenuItem_View_MenuBar.Click += new System.EventHandler(this.MenuItem_View_MenuBar_Click);
            // 
            // MenuItem_View_ToolBar
            // 
            this.MenuItem_View_ToolBar.Name = "MenuItem_View_ToolBar";
            resources.ApplyResources(this.MenuItem_View_ToolBar, "MenuItem_View_ToolBar");
            this.MenuItem_View_ToolBar.Click += new System.EventHandler(this.MenuItem_View_ToolBar_Click);
            // 
            // MenuItem_View_CustomizeToolBar
            // 
            this.MenuItem_View_CustomizeToolBar.Name = "MenuItem_View_CustomizeToolBar";
            resources.ApplyResources(this.MenuItem_View_CustomizeToolBar, "MenuItem_View_CustomizeToolBar");
            this.MenuItem_View_CustomizeToolBar.Click += new System.EventHandler(this.MenuItem_View_CustomizeToolBar_Click);
            // 
            // MenuItem_View_StatusBar
            // 
            this.MenuItem_View_StatusBar.Name = "MenuItem_View_StatusBar";
            resources.ApplyResources(this.MenuItem_View_StatusBar, "MenuItem_View_StatusBar");
            this.MenuItem_View_StatusBar.Click += new System.EventHandler(this.MenuItem_View_StatusBar_Click);
            // 
            // MenuItem_View_TempRangeBar
            // 
            this.MenuItem_View_TempRangeBar.Name = "MenuItem_View_TempRangeBar";
            resources.ApplyResources(this.MenuItem_View_TempRangeBar, "MenuItem_View_TempRangeBar");
            this.MenuItem_View_TempRangeBar.Click += new System.EventHandler(this.MenuItem_View_TempRangeBar_Click);
            // 
            // MenuItem_View_ZoomBars
            // 
            this.MenuItem_View_ZoomBars.Name = "MenuItem_View_ZoomBars";
            resources.ApplyResources(this.MenuItem_View_ZoomBars, "MenuItem_View_ZoomBars");
            this.MenuItem_View_ZoomBars.Click += new System.EventHandler(this.MenuItem_View_ZoomBars_Click);
            // 
            // MenuItem_View_Rulers
            // 
            this.MenuItem_View_Rulers.Name = "MenuItem_View_Rulers";
            resources.ApplyResources(this.MenuItem_View_Rulers, "MenuItem_View_Rulers");
            this.MenuItem_View_Rulers.Click += new System.EventHandler(this.MenuItem_View_Rulers_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // MenuItem_View_ShowAllBars
            // 
            this.MenuItem_View_ShowAllBars.Name = "MenuItem_View_ShowAllBars";
            resources.ApplyResources(this.MenuItem_View_ShowAllBars, "MenuItem_View_ShowAllBars");
            this.MenuItem_View_ShowAllBars.Click += new System.EventHandler(this.MenuItem_View_ShowAllBars_Click);
            // 
            // MenuItem_View_HideAllBars
            // 
            this.MenuItem_View_HideAllBars.Name = "MenuItem_View_HideAllBars";
            resources.ApplyResources(this.MenuItem_View_HideAllBars, "MenuItem_View_HideAllBars");
            this.MenuItem_View_HideAllBars.Click += new System.EventHandler(this.MenuItem_View_HideAllBars_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // MenuItem_View_ImageInformation
            // 
            this.MenuItem_View_ImageInformation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_ImageInformation_TempAtCursor,
            this.MenuItem_View_ImageInformation_TempAtMeasureArea,
            this.MenuItem_View_ImageInformation_ModeOfMeasureArea,
            this.MenuItem_View_ImageInformation_TempProfile1,
            this.MenuItem_View_ImageInformation_TempProfile2,
            this.MenuItem_View_ImageInformation_MeasureArea,
            this.MenuItem_View_ImageInformation_IRrect,
            this.MenuItem_View_ImageInformation_RefBar,
            this.MenuItem_View_ImageInformation_DateTime,
            this.MenuItem_View_ImageInformation_GPSData,
            this.MenuItem_View_ImageInformation_CorporateLogo,
            this.toolStripMenuItem5,
            this.MenuItem_View_ImageInformation_ContrastColor});
            this.MenuItem_View_ImageInformation.Name = "MenuItem_View_ImageInformation";
            resources.ApplyResources(this.MenuItem_View_ImageInformation, "MenuItem_View_ImageInformation");
            // 
            // MenuItem_View_ImageInformation_TempAtCursor
            // 
            this.MenuItem_View_ImageInformation_TempAtCursor.Name = "MenuItem_View_ImageInformation_TempAtCursor";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_TempAtCursor, "MenuItem_View_ImageInformation_TempAtCursor");
            this.MenuItem_View_ImageInformation_TempAtCursor.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_TempAtCursor_Click);
            // 
            // MenuItem_View_ImageInformation_TempAtMeasureArea
            // 
            this.MenuItem_View_ImageInformation_TempAtMeasureArea.Name = "MenuItem_View_ImageInformation_TempAtMeasureArea";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_TempAtMeasureArea, "MenuItem_View_ImageInformation_TempAtMeasureArea");
            this.MenuItem_View_ImageInformation_TempAtMeasureArea.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_TempAtMeasureArea_Click);
            // 
            // MenuItem_View_ImageInformation_ModeOfMeasureArea
            // 
            this.MenuItem_View_ImageInformation_ModeOfMeasureArea.Name = "MenuItem_View_ImageInformation_ModeOfMeasureArea";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_ModeOfMeasureArea, "MenuItem_View_ImageInformation_ModeOfMeasureArea");
            this.MenuItem_View_ImageInformation_ModeOfMeasureArea.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_ModeOfMeasureArea_Click);
            // 
            // MenuItem_View_ImageInformation_TempProfile1
            // 
            this.MenuItem_View_ImageInformation_TempProfile1.Name = "MenuItem_View_ImageInformation_TempProfile1";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_TempProfile1, "MenuItem_View_ImageInformation_TempProfile1");
            this.MenuItem_View_ImageInformation_TempProfile1.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_TempProfile1_Click);
            // 
            // MenuItem_View_ImageInformation_TempProfile2
            // 
            this.MenuItem_View_ImageInformation_TempProfile2.Name = "MenuItem_View_ImageInformation_TempProfile2";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_TempProfile2, "MenuItem_View_ImageInformation_TempProfile2");
            this.MenuItem_View_ImageInformation_TempProfile2.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_TempProfile2_Click);
            // 
            // MenuItem_View_ImageInformation_MeasureArea
            // 
            this.MenuItem_View_ImageInformation_MeasureArea.Name = "MenuItem_View_ImageInformation_MeasureArea";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_MeasureArea, "MenuItem_View_ImageInformation_MeasureArea");
            this.MenuItem_View_ImageInformation_MeasureArea.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_MeasureArea_Click);
            // 
            // MenuItem_View_ImageInformation_IRrect
            // 
            this.MenuItem_View_ImageInformation_IRrect.Name = "MenuItem_View_ImageInformation_IRrect";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_IRrect, "MenuItem_View_ImageInformation_IRrect");
            this.MenuItem_View_ImageInformation_IRrect.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_IRrect_Click);
            // 
            // MenuItem_View_ImageInformation_RefBar
            // 
            this.MenuItem_View_ImageInformation_RefBar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_ImageInformation_RefBar_Off,
            this.MenuItem_View_ImageInformation_RefBar_Left,
            this.MenuItem_View_ImageInformation_RefBar_Right,
            this.MenuItem_View_ImageInformation_RefBar_Top,
            this.MenuItem_View_ImageInformation_RefBar_Bottom});
            this.MenuItem_View_ImageInformation_RefBar.Name = "MenuItem_View_ImageInformation_RefBar";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_RefBar, "MenuItem_View_ImageInformation_RefBar");
            // 
            // MenuItem_View_ImageInformation_RefBar_Off
            // 
            this.MenuItem_View_ImageInformation_RefBar_Off.Name = "MenuItem_View_ImageInformation_RefBar_Off";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_RefBar_Off, "MenuItem_View_ImageInformation_RefBar_Off");
            this.MenuItem_View_ImageInformation_RefBar_Off.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_RefBar_Off_Click);
            // 
            // MenuItem_View_ImageInformation_RefBar_Left
            // 
            this.MenuItem_View_ImageInformation_RefBar_Left.Name = "MenuItem_View_ImageInformation_RefBar_Left";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_RefBar_Left, "MenuItem_View_ImageInformation_RefBar_Left");
            this.MenuItem_View_ImageInformation_RefBar_Left.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_RefBar_Left_Click);
            // 
            // MenuItem_View_ImageInformation_RefBar_Right
            // 
            this.MenuItem_View_ImageInformation_RefBar_Right.Name = "MenuItem_View_ImageInformation_RefBar_Right";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_RefBar_Right, "MenuItem_View_ImageInformation_RefBar_Right");
            this.MenuItem_View_ImageInformation_RefBar_Right.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_RefBar_Right_Click);
            // 
            // MenuItem_View_ImageInformation_RefBar_Top
            // 
            this.MenuItem_View_ImageInformation_RefBar_Top.Name = "MenuItem_View_ImageInformation_RefBar_Top";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_RefBar_Top, "MenuItem_View_ImageInformation_RefBar_Top");
            this.MenuItem_View_ImageInformation_RefBar_Top.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_RefBar_Top_Click);
            // 
            // MenuItem_View_ImageInformation_RefBar_Bottom
            // 
            this.MenuItem_View_ImageInformation_RefBar_Bottom.Name = "MenuItem_View_ImageInformation_RefBar_Bottom";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_RefBar_Bottom, "MenuItem_View_ImageInformation_RefBar_Bottom");
            this.MenuItem_View_ImageInformation_RefBar_Bottom.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_RefBar_Bottom_Click);
            // 
            // MenuItem_View_ImageInformation_DateTime
            // 
            this.MenuItem_View_ImageInformation_DateTime.Name = "MenuItem_View_ImageInformation_DateTime";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_DateTime, "MenuItem_View_ImageInformation_DateTime");
            this.MenuItem_View_ImageInformation_DateTime.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_DateTime_Click);
            // 
            // MenuItem_View_ImageInformation_GPSData
            // 
            this.MenuItem_View_ImageInformation_GPSData.Name = "MenuItem_View_ImageInformation_GPSData";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_GPSData, "MenuItem_View_ImageInformation_GPSData");
            this.MenuItem_View_ImageInformation_GPSData.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_GPSData_Click);
            // 
            // MenuItem_View_ImageInformation_CorporateLogo
            // 
            this.MenuItem_View_ImageInformation_CorporateLogo.Name = "MenuItem_View_ImageInformation_CorporateLogo";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_CorporateLogo, "MenuItem_View_ImageInformation_CorporateLogo");
            this.MenuItem_View_ImageInformation_CorporateLogo.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_CorporateLogo_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // MenuItem_View_ImageInformation_ContrastColor
            // 
            this.MenuItem_View_ImageInformation_ContrastColor.Name = "MenuItem_View_ImageInformation_ContrastColor";
            resources.ApplyResources(this.MenuItem_View_ImageInformation_ContrastColor, "MenuItem_View_ImageInformation_ContrastColor");
            this.MenuItem_View_ImageInformation_ContrastColor.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_ContrastColor_Click);
            // 
            // MenuItem_View_DigitalTemps
            // 
            this.MenuItem_View_DigitalTemps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_DigitalTemps_TempCursor,
            this.MenuItem_View_DigitalTemps_TempInt,
            this.MenuItem_View_DigitalTemps_TChip,
            this.MenuItem_View_DigitalTemps_TRef,
            this.MenuItem_View_DigitalTemps_Uncommitted1,
            this.MenuItem_View_DigitalTemps_Uncommitted2});
            this.MenuItem_View_DigitalTemps.Name = "MenuItem_View_DigitalTemps";
            resources.ApplyResources(this.MenuItem_View_DigitalTemps, "MenuItem_View_DigitalTemps");
            // 
            // MenuItem_View_DigitalTemps_TempCursor
            // 
            this.MenuItem_View_DigitalTemps_TempCursor.Name = "MenuItem_View_DigitalTemps_TempCursor";
            resources.ApplyResources(this.MenuItem_View_DigitalTemps_TempCursor, "MenuItem_View_DigitalTemps_TempCursor");
            this.MenuItem_View_DigitalTemps_TempCursor.Click += new System.EventHandler(this.MenuItem_View_DigitalTemps_TempCursor_Click);
            // 
            // MenuItem_View_DigitalTemps_TempInt
            // 
            this.MenuItem_View_DigitalTemps_TempInt.Name = "MenuItem_View_DigitalTemps_TempInt";
            resources.ApplyResources(this.MenuItem_View_DigitalTemps_TempInt, "MenuItem_View_DigitalTemps_TempInt");
            this.MenuItem_View_DigitalTemps_TempInt.Click += new System.EventHandler(this.MenuItem_View_DigitalTemps_TempInt_Click);
            // 
            // MenuItem_View_DigitalTemps_TChip
            // 
            this.MenuItem_View_DigitalTemps_TChip.Name = "MenuItem_View_DigitalTemps_TChip";
            resources.ApplyResources(this.MenuItem_View_DigitalTemps_TChip, "MenuItem_View_DigitalTemps_TChip");
            this.MenuItem_View_DigitalTemps_TChip.Click += new System.EventHandler(this.MenuItem_View_DigitalTemps_TChip_Click);
            // 
            // MenuItem_View_DigitalTemps_TRef
            // 
            this.MenuItem_View_DigitalTemps_TRef.Name = "MenuItem_View_DigitalTemps_TRef";
            resources.ApplyResources(this.MenuItem_View_DigitalTemps_TRef, "MenuItem_View_DigitalTemps_TRef");
            this.MenuItem_View_DigitalTemps_TRef.Click += new System.EventHandler(this.MenuItem_View_DigitalTemps_TRef_Click);
            // 
            // MenuItem_View_DigitalTemps_Uncommitted1
            // 
            this.MenuItem_View_DigitalTemps_Uncommitted1.Name = "MenuItem_View_DigitalTemps_Uncommitted1";
            resources.ApplyResources(this.MenuItem_View_DigitalTemps_Uncommitted1, "MenuItem_View_DigitalTemps_Uncommitted1");
            this.MenuItem_View_DigitalTemps_Uncommitted1.Click += new System.EventHandler(this.MenuItem_View_DigitalTemps_Uncommitted1_Click);
            // 
            // MenuItem_View_DigitalTemps_Uncommitted2
            // 
            this.MenuItem_View_DigitalTemps_Uncommitted2.Name = "MenuItem_View_DigitalTemps_Uncommitted2";
            resources.ApplyResources(this.MenuItem_View_DigitalTemps_Uncommitted2, "MenuItem_View_DigitalTemps_Uncommitted2");
            this.MenuItem_View_DigitalTemps_Uncommitted2.Click += new System.EventHandler(this.MenuItem_View_DigitalTemps_Uncommitted2_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // MenuItem_View_AlwaysOnTop
            // 
            this.MenuItem_View_AlwaysOnTop.Name = "MenuItem_View_AlwaysOnTop";
            resources.ApplyResources(this.MenuItem_View_AlwaysOnTop, "MenuItem_View_AlwaysOnTop");
            this.MenuItem_View_AlwaysOnTop.Click += new System.EventHandler(this.MenuItem_View_AlwaysOnTop_Click);
            // 
            // MenuItem_View_LockMeasuringObjects
            // 
            this.MenuItem_View_LockMeasuringObjects.Name = "MenuItem_View_LockMeasuringObjects";
            resources.ApplyResources(this.MenuItem_View_LockMeasuringObjects, "MenuItem_View_LockMeasuringObjects");
            this.MenuItem_View_LockMeasuringObjects.Click += new System.EventHandler(this.MenuItem_View_LockMeasuringObjects_Click);
            // 
            // MenuItem_View_Fullscreen
            // 
            resources.ApplyResources(this.MenuItem_View_Fullscreen, "MenuItem_View_Fullscreen");
            this.MenuItem_View_Fullscreen.Name = "MenuItem_View_Fullscreen";
            this.MenuItem_View_Fullscreen.Click += new System.EventHandler(this.MenuItem_View_Fullscreen_Click);
            // 
            // MenuItem_View_Palette
            // 
            this.MenuItem_View_Palette.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_PaletteNext,
            this.MenuItem_View_PalettePrev,
            this.MenuItem_View_PaletteFocus});
            resources.ApplyResources(this.MenuItem_View_Palette, "MenuItem_View_Palette");
            this.MenuItem_View_Palette.Name = "MenuItem_View_Palette";
            // 
            // MenuItem_View_PaletteNext
            // 
            this.MenuItem_View_PaletteNext.Name = "MenuItem_View_PaletteNext";
            resources.ApplyResources(this.MenuItem_View_PaletteNext, "MenuItem_View_PaletteNext");
            this.MenuItem_View_PaletteNext.Click += new System.EventHandler(this.MenuItem_View_PaletteNext_Click);
            // 
            // MenuItem_View_PalettePrev
            // 
            this.MenuItem_View_PalettePrev.Name = "MenuItem_View_PalettePrev";
            resources.ApplyResources(this.MenuItem_View_PalettePrev, "MenuItem_View_PalettePrev");
            this.MenuItem_View_PalettePrev.Click += new System.EventHandler(this.MenuItem_View_PalettePrev_Click);
            // 
            // MenuItem_View_PaletteFocus
            // 
            this.MenuItem_View_PaletteFocus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_PaletteFocus_Standard,
            this.MenuItem_View_PaletteFocus_HighRange,
            this.MenuItem_View_PaletteFocus_MidRange,
            this.MenuItem_View_PaletteFocus_LowRange});
            this.MenuItem_View_PaletteFocus.Name = "MenuItem_View_PaletteFocus";
            resources.ApplyResources(this.MenuItem_View_PaletteFocus, "MenuItem_View_PaletteFocus");
            // 
            // MenuItem_View_PaletteFocus_Standard
            // 
            this.MenuItem_View_PaletteFocus_Standard.Name = "MenuItem_View_PaletteFocus_Standard";
            resources.ApplyResources(this.MenuItem_View_PaletteFocus_Standard, "MenuItem_View_PaletteFocus_Standard");
            this.MenuItem_View_PaletteFocus_Standard.Click += new System.EventHandler(this.MenuItem_View_PaletteFocus_Standard_Click);
            // 
            // MenuItem_View_PaletteFocus_HighRange
            // 
            this.MenuItem_View_PaletteFocus_HighRange.Name = "MenuItem_View_PaletteFocus_HighRange";
            resources.ApplyResources(this.MenuItem_View_PaletteFocus_HighRange, "MenuItem_View_PaletteFocus_HighRange");
            this.MenuItem_View_PaletteFocus_HighRange.Click += new System.EventHandler(this.MenuItem_View_PaletteFocus_HighRange_Click);
            // 
            // MenuItem_View_PaletteFocus_MidRange
            // 
            this.MenuItem_View_PaletteFocus_MidRange.Name = "MenuItem_View_PaletteFocus_MidRange";
            resources.ApplyResources(this.MenuItem_View_PaletteFocus_MidRange, "MenuItem_View_PaletteFocus_MidRange");
            this.MenuItem_View_PaletteFocus_MidRange.Click += new System.EventHandler(this.MenuItem_View_PaletteFocus_MidRange_Click);
            // 
            // MenuItem_View_PaletteFocus_LowRange
            // 
            this.MenuItem_View_PaletteFocus_LowRange.Name = "MenuItem_View_PaletteFocus_LowRange";
            resources.ApplyResources(this.MenuItem_View_PaletteFocus_LowRange, "MenuItem_View_PaletteFocus_LowRange");
            this.MenuItem_View_PaletteFocus_LowRange.Click += new System.EventHandler(this.MenuItem_View_PaletteFocus_LowRange_Click);
            // 
            // MenuItem_View_Fusion
            // 
            this.MenuItem_View_Fusion.Name = "MenuItem_View_Fusion";
            resources.ApplyResources(this.MenuItem_View_Fusion, "MenuItem_View_Fusion");
            this.MenuItem_View_Fusion.Click += new System.EventHandler(this.MenuItem_View_Fusion_Click);
            // 
            // MenuItem_View_UserMode
            // 
            this.MenuItem_View_UserMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_UserMode_Desktop,
            this.MenuItem_View_UserMode_Touch,
            this.MenuItem_View_UserMode_Tablet});
            resources.ApplyResources(this.MenuItem_View_UserMode, "MenuItem_View_UserMode");
            this.MenuItem_View_UserMode.Name = "MenuItem_View_UserMode";
            // 
            // MenuItem_View_UserMode_Desktop
            // 
            this.MenuItem_View_UserMode_Desktop.Name = "MenuItem_View_UserMode_Desktop";
            resources.ApplyResources(this.MenuItem_View_UserMode_Desktop, "MenuItem_View_UserMode_Desktop");
            this.MenuItem_View_UserMode_Desktop.Click += new System.EventHandler(this.MenuItem_View_UserMode_Desktop_Click);
            // 
            // MenuItem_View_UserMode_Touch
            // 
            this.MenuItem_View_UserMode_Touch.Name = "MenuItem_View_UserMode_Touch";
            resources.ApplyResources(this.MenuItem_View_UserMode_Touch, "MenuItem_View_UserMode_Touch");
            this.MenuItem_View_UserMode_Touch.Click += new System.EventHandler(this.MenuItem_View_UserMode_Touch_Click);
            // 
            // MenuItem_View_UserMode_Tablet
            // 
            this.MenuItem_View_UserMode_Tablet.Name = "MenuItem_View_UserMode_Tablet";
            resources.ApplyResources(this.MenuItem_View_UserMode_Tablet, "MenuItem_View_UserMode_Tablet");
            this.MenuItem_View_UserMode_Tablet.Click += new System.EventHandler(this.MenuItem_View_UserMode_Tablet_Click);
            // 
            // MenuItem_Devices
            // 
            this.MenuItem_Devices.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Device_Flag,
            this.MenuItem_Device_AckAlarm,
            this.toolStripSeparator12,
            this.MenuItem_Device_EnableEthernet,
            this.MenuItem_Device_EthernetSettings,
            this.toolStripMenuItem7,
            this.MenuItem_Device_SetConfig,
            this.MenuItem_Device_GetConfig,
            this.MenuItem_Device_GetConfigSeparator});
            this.MenuItem_Devices.Name = "MenuItem_Devices";
            resources.ApplyResources(this.MenuItem_Devices, "MenuItem_Devices");
            this.MenuItem_Devices.DropDownClosed += new System.EventHandler(this.MenuItem_Devices_DropDownClosed);
            this.MenuItem_Devices.DropDownOpening += new System.EventHandler(this.MenuItem_Devices_DropDownOpening);
            // 
            // MenuItem_Device_Flag
            // 
            this.MenuItem_Device_Flag.Name = "MenuItem_Device_Flag";
            resources.ApplyResources(this.MenuItem_Device_Flag, "MenuItem_Device_Flag");
            this.MenuItem_Device_Flag.Click += new System.EventHandler(this.MenuItem_Device_Flag_Click);
            // 
            // MenuItem_Device_AckAlarm
            // 
            this.MenuItem_Device_AckAlarm.Name = "MenuItem_Device_AckAlarm";
            resources.ApplyResources(this.MenuItem_Device_AckAlarm, "MenuItem_Device_AckAlarm");
            this.MenuItem_Device_AckAlarm.Click += new System.EventHandler(this.MenuItem_Device_AckAlarm_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // MenuItem_Device_EnableEthernet
            // 
            this.MenuItem_Device_EnableEthernet.Name = "MenuItem_Device_EnableEthernet";
            resources.ApplyResources(this.MenuItem_Device_EnableEthernet, "MenuItem_Device_EnableEthernet");
            this.MenuItem_Device_EnableEthernet.Click += new System.EventHandler(this.MenuItem_Device_EnableEthernet_Click);
            // 
            // MenuItem_Device_EthernetSettings
            // 
            resources.ApplyResources(this.MenuItem_Device_EthernetSettings, "MenuItem_Device_EthernetSettings");
            this.MenuItem_Device_EthernetSettings.Name = "MenuItem_Device_EthernetSettings";
            this.MenuItem_Device_EthernetSettings.Click += new System.EventHandler(this.MenuItem_Device_EthernetSettings_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // MenuItem_Device_SetConfig
            // 
            this.MenuItem_Device_SetConfig.Name = "MenuItem_Device_SetConfig";
            resources.ApplyResources(this.MenuItem_Device_SetConfig, "MenuItem_Device_SetConfig");
            this.MenuItem_Device_SetConfig.Click += new System.EventHandler(this.MenuItem_Device_SetConfig_Click);
            // 
            // MenuItem_Device_GetConfig
            // 
            this.MenuItem_Device_GetConfig.Name = "MenuItem_Device_GetConfig";
            resources.ApplyResources(this.MenuItem_Device_GetConfig, "MenuItem_Device_GetConfig");
            this.MenuItem_Device_GetConfig.Click += new System.EventHandler(this.MenuItem_Device_GetConfig_Click);
            // 
            // MenuItem_Device_GetConfigSeparator
            // 
            this.MenuItem_Device_GetConfigSeparator.Name = "MenuItem_Device_GetConfigSeparator";
            resources.ApplyResources(this.MenuItem_Device_GetConfigSeparator, "MenuItem_Device_GetConfigSeparator");
            // 
            // MenuItem_Tools
            // 
            this.MenuItem_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_Layout,
            this.MenuItem_Tools_Configuration,
            this.MenuItem_Tool_SaveCurrentConf,
            this.MenuItem_Tools_Linescanner,
            this.MenuItem_Tools_Merger,
            this.toolStripMenuItem10,
            this.MenuItem_Tools_Language,
            this.MenuItem_Tools_Extended});
            this.MenuItem_Tools.Name = "MenuItem_Tools";
            resources.ApplyResources(this.MenuItem_Tools, "MenuItem_Tools");
            this.MenuItem_Tools.DropDownOpening += new System.EventHandler(this.MenuItem_Options_DropDownOpening);
            // 
            // MenuItem_View_Layout
            // 
            this.MenuItem_View_Layout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_Layout_Standard,
            this.toolStripComboBoxLayouts,
            this.MenuItem_View_Layout_Load,
            this.MenuItem_View_Layout_Save,
            this.MenuItem_View_Layout_Delete,
            this.MenuItem_View_Layout_ImportExport});
            this.MenuItem_View_Layout.Name = "MenuItem_View_Layout";
            resources.ApplyResources(this.MenuItem_View_Layout, "MenuItem_View_Layout");
            // 
            // MenuItem_View_Layout_Standard
            // 
            this.MenuItem_View_Layout_Standard.Name = "MenuItem_View_Layout_Standard";
            resources.ApplyResources(this.MenuItem_View_Layout_Standard, "MenuItem_View_Layout_Standard");
            this.MenuItem_View_Layout_Standard.Click += new System.EventHandler(this.MenuItem_View_Layout_Standard_Click);
            // 
            // toolStripComboBoxLayouts
            // 
            this.toolStripComboBoxLayouts.Name = "toolStripComboBoxLayouts";
            resources.ApplyResources(this.toolStripComboBoxLayouts, "toolStripComboBoxLayouts");
            this.toolStripComboBoxLayouts.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxLayouts_SelectedIndexChanged);
            this.toolStripComboBoxLayouts.TextChanged += new System.EventHandler(this.toolStripComboBoxLayouts_TextChanged);
            // 
            // MenuItem_View_Layout_Load
            // 
            this.MenuItem_View_Layout_Load.Name = "MenuItem_View_Layout_Load";
            resources.ApplyResources(this.MenuItem_View_Layout_Load, "MenuItem_View_Layout_Load");
            this.MenuItem_View_Layout_Load.Click += new System.EventHandler(this.MenuItem_View_Layout_Load_Click);
            // 
            // MenuItem_View_Layout_Save
            // 
            this.MenuItem_View_Layout_Save.Name = "MenuItem_View_Layout_Save";
            resources.ApplyResources(this.MenuItem_View_Layout_Save, "MenuItem_View_Layout_Save");
            this.MenuItem_View_Layout_Save.Click += new System.EventHandler(this.MenuItem_View_Layout_Save_Click);
            // 
            // MenuItem_View_Layout_Delete
            // 
            this.MenuItem_View_Layout_Delete.Name = "MenuItem_View_Layout_Delete";
            resources.ApplyResources(this.MenuItem_View_Layout_Delete, "MenuItem_View_Layout_Delete");
            this.MenuItem_View_Layout_Delete.Click += new System.EventHandler(this.MenuItem_View_Layout_Delete_Click);
            // 
            // MenuItem_View_Layout_ImportExport
            // 
            this.MenuItem_View_Layout_ImportExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_View_Layout_Import,
            this.MenuItem_View_Layout_Export});
            this.MenuItem_View_Layout_ImportExport.Name = "MenuItem_View_Layout_ImportExport";
            resources.ApplyResources(this.MenuItem_View_Layout_ImportExport, "MenuItem_View_Layout_ImportExport");
            // 
            // MenuItem_View_Layout_Import
            // 
            this.MenuItem_View_Layout_Import.Name = "MenuItem_View_Layout_Import";
            resources.ApplyResources(this.MenuItem_View_Layout_Import, "MenuItem_View_Layout_Import");
            this.MenuItem_View_Layout_Import.Click += new System.EventHandler(this.MenuItem_View_Layout_Import_Click);
            // 
            // MenuItem_View_Layout_Export
            // 
            this.MenuItem_View_Layout_Export.Name = "MenuItem_View_Layout_Export";
            resources.ApplyResources(this.MenuItem_View_Layout_Export, "MenuItem_View_Layout_Export");
            this.MenuItem_View_Layout_Export.Click += new System.EventHandler(this.MenuItem_View_Layout_Export_Click);
            // 
            // MenuItem_Tools_Configuration
            // 
            this.MenuItem_Tools_Configuration.Name = "MenuItem_Tools_Configuration";
            resources.ApplyResources(this.MenuItem_Tools_Configuration, "MenuItem_Tools_Configuration");
            this.MenuItem_Tools_Configuration.Click += new System.EventHandler(this.MenuItem_Tools_Measuring_Click);
            // 
            // MenuItem_Tool_SaveCurrentConf
            // 
            this.MenuItem_Tool_SaveCurrentConf.Name = "MenuItem_Tool_SaveCurrentConf";
            resources.ApplyResources(this.MenuItem_Tool_SaveCurrentConf, "MenuItem_Tool_SaveCurrentConf");
            this.MenuItem_Tool_SaveCurrentConf.Click += new System.EventHandler(this.MenuItem_Tool_SaveCurrentConf_Click);
            // 
            // MenuItem_Tools_Linescanner
            // 
            this.MenuItem_Tools_Linescanner.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Tools_Linescanner_Enable,
            this.MenuItem_Tools_Linescanner_SightingView,
            this.MenuItem_Tools_Linescanner_Config});
            resources.ApplyResources(this.MenuItem_Tools_Linescanner, "MenuItem_Tools_Linescanner");
            this.MenuItem_Tools_Linescanner.Name = "MenuItem_Tools_Linescanner";
            // 
            // MenuItem_Tools_Linescanner_Enable
            // 
            this.MenuItem_Tools_Linescanner_Enable.Name = "MenuItem_Tools_Linescanner_Enable";
            resources.ApplyResources(this.MenuItem_Tools_Linescanner_Enable, "MenuItem_Tools_Linescanner_Enable");
            this.MenuItem_Tools_Linescanner_Enable.Click += new System.EventHandler(this.MenuItem_Tools_Linescanner_Enable_Click);
            // 
            // MenuItem_Tools_Linescanner_SightingView
            // 
            this.MenuItem_Tools_Linescanner_SightingView.Name = "MenuItem_Tools_Linescanner_SightingView";
            resources.ApplyResources(this.MenuItem_Tools_Linescanner_SightingView, "MenuItem_Tools_Linescanner_SightingView");
            this.MenuItem_Tools_Linescanner_SightingView.Click += new System.EventHandler(this.MenuItem_Tools_Linescanner_SightingView_Click);
            // 
            // MenuItem_Tools_Linescanner_Config
            // 
            this.MenuItem_Tools_Linescanner_Config.Name = "MenuItem_Tools_Linescanner_Config";
            resources.ApplyResources(this.MenuItem_Tools_Linescanner_Config, "MenuItem_Tools_Linescanner_Config");
            this.MenuItem_Tools_Linescanner_Config.Click += new System.EventHandler(this.MenuItem_Tools_Linescanner_Config_Click);
            // 
            // MenuItem_Tools_Merger
            // 
            this.MenuItem_Tools_Merger.Name = "MenuItem_Tools_Merger";
            resources.ApplyResources(this.MenuItem_Tools_Merger, "MenuItem_Tools_Merger");
            this.MenuItem_Tools_Merger.Click += new System.EventHandler(this.MenuItem_Tools_Merger_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // MenuItem_Tools_Language
            // 
            resources.ApplyResources(this.MenuItem_Tools_Language, "MenuItem_Tools_Language");
            this.MenuItem_Tools_Language.Name = "MenuItem_Tools_Language";
            // 
            // MenuItem_Tools_Extended
            // 
            this.MenuItem_Tools_Extended.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Tools_Options,
            this.MenuItem_Tools_Extended_Calidata,
            this.MenuItem_Tools_Extended_Remote,
            this.MenuItem_Tools_Extended_RecordingBox,
            this.MenuItem_Tools_Extended_FirmwareUpdate,
            this.MenuItem_Tools_Extended_FormatsUpdate,
            this.updatePIXConnectToolStripMenuItem,
            this.toolStripMenuItem6,
            this.MenuItem_Tools_Extended_DifferenceImage,
            this.MenuItem_Tools_Extended_DifferenceImageFromFile});
            resources.ApplyResources(this.MenuItem_Tools_Extended, "MenuItem_Tools_Extended");
            this.MenuItem_Tools_Extended.Name = "MenuItem_Tools_Extended";
            // 
            // MenuItem_Tools_Options
            // 
            this.MenuItem_Tools_Options.Name = "MenuItem_Tools_Options";
            resources.ApplyResources(this.MenuItem_Tools_Options, "MenuItem_Tools_Options");
            this.MenuItem_Tools_Options.Click += new System.EventHandler(this.MenuItem_Tools_Options_Click);
            // 
            // MenuItem_Tools_Extended_Calidata
            // 
            this.MenuItem_Tools_Extended_Calidata.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Tools_Extended_Calidata_FromInternet,
            this.MenuItem_Tools_Extended_Calidata_FromDevice,
            this.MenuItem_Tools_Extended_Calidata_FromDirectory,
            this.Separator_Tools_Extended_Calidata_ToRemoteDevice,
            this.MenuItem_Tools_Extended_Calidata_ToRemoteDevice,
            this.MenuItem_Tools_Extended_Calidata_ExtCal});
            resources.ApplyResources(this.MenuItem_Tools_Extended_Calidata, "MenuItem_Tools_Extended_Calidata");
            this.MenuItem_Tools_Extended_Calidata.Name = "MenuItem_Tools_Extended_Calidata";
            // 
            // MenuItem_Tools_Extended_Calidata_FromInternet
            // 
            resources.ApplyResources(this.MenuItem_Tools_Extended_Calidata_FromInternet, "MenuItem_Tools_Extended_Calidata_FromInternet");
            this.MenuItem_Tools_Extended_Calidata_FromInternet.Name = "MenuItem_Tools_Extended_Calidata_FromInternet";
            this.MenuItem_Tools_Extended_Calidata_FromInternet.Click += new System.EventHandler(this.MenuItem_Tools_Extended_Calidata_FromInternet_Click);
            // 
            // MenuItem_Tools_Extended_Calidata_FromDevice
            // 
            resources.ApplyResources(this.MenuItem_Tools_Extended_Calidata_FromDevice, "MenuItem_Tools_Extended_Calidata_FromDevice");
            this.MenuItem_Tools_Extended_Calidata_FromDevice.Name = "MenuItem_Tools_Extended_Calidata_FromDevice";
            this.MenuItem_Tools_Extended_Calidata_FromDevice.Click += new System.EventHandler(this.MenuItem_Tools_Extended_Calidata_FromDevice_Click);
            // 
            // MenuItem_Tools_Extended_Calidata_FromDirectory
            // 
            resources.ApplyResources(this.MenuItem_Tools_Extended_Calidata_FromDirectory, "MenuItem_Tools_Extended_Calidata_FromDirectory");
            this.MenuItem_Tools_Extended_Calidata_FromDirectory.Name = "MenuItem_Tools_Extended_Calidata_FromDirectory";
            this.MenuItem_Tools_Extended_Calidata_FromDirectory.Click += new System.EventHandler(this.MenuItem_Tools_Extended_Calidata_FromDirectory_Click);
            // 
            // Separator_Tools_Extended_Calidata_ToRemoteDevice
            // 
            this.Separator_Tools_Extended_Calidata_ToRemoteDevice.Name = "Separator_Tools_Extended_Calidata_ToRemoteDevice";
            resources.ApplyResources(this.Separator_Tools_Extended_Calidata_ToRemoteDevice, "Separator_Tools_Extended_Calidata_ToRemoteDevice");
            // 
            // MenuItem_Tools_Extended_Calidata_ToRemoteDevice
            // 
            this.MenuItem_Tools_Extended_Calidata_ToRemoteDevice.Name = "MenuItem_Tools_Extended_Calidata_ToRemoteDevice";
            resources.ApplyResources(this.MenuItem_Tools_Extended_Calidata_ToRemoteDevice, "MenuItem_Tools_Extended_Calidata_ToRemoteDevice");
            this.MenuItem_Tools_Extended_Calidata_ToRemoteDevice.Click += new System.EventHandler(this.MenuItem_Tools_Extended_Calidata_ToRemoteDevice_Click);
            // 
            // MenuItem_Tools_Extended_Calidata_ExtCal
            // 
            this.MenuItem_Tools_Extended_Calidata_ExtCal.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Import,
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Export,
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Adjust});
            resources.ApplyResources(this.MenuItem_Tools_Extended_Calidata_ExtCal, "MenuItem_Tools_Extended_Calidata_ExtCal");
            this.MenuItem_Tools_Extended_Calidata_ExtCal.Name = "MenuItem_Tools_Extended_Calidata_ExtCal";
            // 
            // MenuItem_Tools_Extended_Calidata_ExtCal_Import
            // 
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Import.Name = "MenuItem_Tools_Extended_Calidata_ExtCal_Import";
            resources.ApplyResources(this.MenuItem_Tools_Extended_Calidata_ExtCal_Import, "MenuItem_Tools_Extended_Calidata_ExtCal_Import");
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Import.Click += new System.EventHandler(this.MenuItem_Tools_Extended_Calidata_ExtCal_Import_Click);
            // 
            // MenuItem_Tools_Extended_Calidata_ExtCal_Export
            // 
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Export.Name = "MenuItem_Tools_Extended_Calidata_ExtCal_Export";
            resources.ApplyResources(this.MenuItem_Tools_Extended_Calidata_ExtCal_Export, "MenuItem_Tools_Extended_Calidata_ExtCal_Export");
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Export.Click += new System.EventHandler(this.MenuItem_Tools_Extended_Calidata_ExtCal_Export_Click);
            // 
            // MenuItem_Tools_Extended_Calidata_ExtCal_Adjust
            // 
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Adjust.Name = "MenuItem_Tools_Extended_Calidata_ExtCal_Adjust";
            resources.ApplyResources(this.MenuItem_Tools_Extended_Calidata_ExtCal_Adjust, "MenuItem_Tools_Extended_Calidata_ExtCal_Adjust");
            this.MenuItem_Tools_Extended_Calidata_ExtCal_Adjust.Click += new System.EventHandler(this.MenuItem_Tools_Extended_Calidata_ExtCal_Adjust_Click);
            // 
            // MenuItem_Tools_Extended_Remote
            // 
            resources.ApplyResources(this.MenuItem_Tools_Extended_Remote, "MenuItem_Tools_Extended_Remote");
            this.MenuItem_Tools_Extended_Remote.Name = "MenuItem_Tools_Extended_Remote";
            this.MenuItem_Tools_Extended_Remote.Click += new System.EventHandler(this.MenuItem_Tools_Extended_Remote_Click);
            // 
            // MenuItem_Tools_Extended_RecordingBox
            // 
            resources.ApplyResources(this.MenuItem_Tools_Extended_RecordingBox, "MenuItem_Tools_Extended_RecordingBox");
            this.MenuItem_Tools_Extended_RecordingBox.Name = "MenuItem_Tools_Extended_RecordingBox";
            this.MenuItem_Tools_Extended_RecordingBox.Click += new System.EventHandler(this.MenuItem_Tools_Extended_RecordingBox_Click);
            // 
            // MenuItem_Tools_Extended_FirmwareUpdate
            // 
            this.MenuItem_Tools_Extended_FirmwareUpdate.Name = "MenuItem_Tools_Extended_FirmwareUpdate";
            resources.ApplyResources(this.MenuItem_Tools_Extended_FirmwareUpdate, "MenuItem_Tools_Extended_FirmwareUpdate");
            this.MenuItem_Tools_Extended_FirmwareUpdate.Click += new System.EventHandler(this.MenuItem_Tools_Extended_FirmwareUpdate_Click);
            // 
            // MenuItem_Tools_Extended_FormatsUpdate
            // 
            this.MenuItem_Tools_Extended_FormatsUpdate.Name = "MenuItem_Tools_Extended_FormatsUpdate";
            resources.ApplyResources(this.MenuItem_Tools_Extended_FormatsUpdate, "MenuItem_Tools_Extended_FormatsUpdate");
            this.MenuItem_Tools_Extended_FormatsUpdate.Click += new System.EventHandler(this.MenuItem_Tools_Extended_FormatsUpdate_Click);
            // 
            // updatePIXConnectToolStripMenuItem
            // 
            this.updatePIXConnectToolStripMenuItem.Name = "updatePIXConnectToolStripMenuItem";
            resources.ApplyResources(this.updatePIXConnectToolStripMenuItem, "updatePIXConnectToolStripMenuItem");
            this.updatePIXConnectToolStripMenuItem.Click += new System.EventHandler(this.updatePIXConnectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // MenuItem_Tools_Extended_DifferenceImage
            // 
            resources.ApplyResources(this.MenuItem_Tools_Extended_DifferenceImage, "MenuItem_Tools_Extended_DifferenceImage");
            this.MenuItem_Tools_Extended_DifferenceImage.Name = "MenuItem_Tools_Extended_DifferenceImage";
            this.MenuItem_Tools_Extended_DifferenceImage.Click += new System.EventHandler(this.MenuItem_Tools_Extended_DifferenceImage_Click);
            // 
            // MenuItem_Tools_Extended_DifferenceImageFromFile
            // 
            resources.ApplyResources(this.MenuItem_Tools_Extended_DifferenceImageFromFile, "MenuItem_Tools_Extended_DifferenceImageFromFile");
            this.MenuItem_Tools_Extended_DifferenceImageFromFile.Name = "MenuItem_Tools_Extended_DifferenceImageFromFile";
            this.MenuItem_Tools_Extended_DifferenceImageFromFile.Click += new System.EventHandler(this.MenuItem_Tools_Extended_DifferenceImageFromFile_Click);
            // 
            // MenuItem_Help
            // 
            this.MenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Help_URL,
            this.MenuItem_Help_Samples,
            this.MenuItem_Help_Docu,
            this.MenuItem_Help_Config,
            this.toolStripMenuItem11,
            this.MenuItem_Help_About,
            this.MenuItem_Help_Lock});
            this.MenuItem_Help.Name = "MenuItem_Help";
            resources.ApplyResources(this.MenuItem_Help, "MenuItem_Help");
            // 
            // MenuItem_Help_URL
            // 
            this.MenuItem_Help_URL.Name = "MenuItem_Help_URL";
            resources.ApplyResources(this.MenuItem_Help_URL, "MenuItem_Help_URL");
            this.MenuItem_Help_URL.Click += new System.EventHandler(this.MenuItem_Help_URL_Click);
            // 
            // MenuItem_Help_Docu
            // 
            this.MenuItem_Help_Docu.Name = "MenuItem_Help_Docu";
            resources.ApplyResources(this.MenuItem_Help_Docu, "MenuItem_Help_Docu");
            this.MenuItem_Help_Docu.Click += new System.EventHandler(this.MenuItem_Help_Docu_Click);
            // 
            // MenuItem_Help_Samples
            // 
            this.MenuItem_Help_Samples.Name = "MenuItem_Help_Samples";
            resources.ApplyResources(this.MenuItem_Help_Samples, "MenuItem_Help_Samples");
            this.MenuItem_Help_Samples.Click += new System.EventHandler(this.MenuItem_Help_Samples_Click);
            // 
            // MenuItem_Help_Config
            // 
            this.MenuItem_Help_Config.Name = "MenuItem_Help_Config";
            resources.ApplyResources(this.MenuItem_Help_Config, "MenuItem_Help_Config");
            this.MenuItem_Help_Config.Click += new System.EventHandler(this.MenuItem_Help_Config_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            // 
            // MenuItem_Help_About
            // 
            this.MenuItem_Help_About.Name = "MenuItem_Help_About";
            resources.ApplyResources(this.MenuItem_Help_About, "MenuItem_Help_About");
            this.MenuItem_Help_About.Click += new System.EventHandler(this.OnClicked_HelpAbout);
            // 
            // MenuItem_Help_Lock
            // 
            this.MenuItem_Help_Lock.Name = "MenuItem_Help_Lock";
            resources.ApplyResources(this.MenuItem_Help_Lock, "MenuItem_Help_Lock");
            this.MenuItem_Help_Lock.Click += new System.EventHandler(this.MenuItem_Help_Lock_Click);
            // 
            // timerMain
            // 
            this.timerMain.Interval = 50;
            this.timerMain.Tag = "";
            this.timerMain.Tick += new System.EventHandler(this.MainTimer_Tick);
            // 
            // FlagTimer
            // 
            this.FlagTimer.Tick += new System.EventHandler(this.FlagTimer_Tick);
            // 
            // contextMenuStrip_VideoPanel
            // 
            resources.ApplyResources(this.contextMenuStrip_VideoPanel, "contextMenuStrip_VideoPanel");
            this.contextMenuStrip_VideoPanel.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip_VideoPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItem_View_AlwaysOnTop,
            this.ContextMenuItem_Fullscreen,
            this.ContextMenuItem_ShowTempAtCursor,
            this.ContextMenuItem_ShowTempAtMeasureArea,
            this.ContextMenuItem_ShowModeOfMeasureArea,
            this.ContextMenuItem_ShowIRrect,
            this.ContextMenuItem_View_LockMeasuringObjects,
            this.ContextMenuItem_ContrastColor,
            this.ContextMenuItem_ExportasCSV,
            this.ContextMenuItem_ShowVisualizer,
            this.ContextMenuItem_View_Bars,
            this.ContextMenuItem_View_Layout,
            this.ContextMenuItem_TempUnit,
            this.toolStripSeparator11,
            this.ContextMenuItem_UnlockLock,
            this.toolStripMenuItem8,
            this.ContextMenuItem_File_Exit});
            this.contextMenuStrip_VideoPanel.Name = "contextMenuStrip1";
            // 
            // ContextMenuItem_View_AlwaysOnTop
            // 
            this.ContextMenuItem_View_AlwaysOnTop.Name = "ContextMenuItem_View_AlwaysOnTop";
            resources.ApplyResources(this.ContextMenuItem_View_AlwaysOnTop, "ContextMenuItem_View_AlwaysOnTop");
            this.ContextMenuItem_View_AlwaysOnTop.Click += new System.EventHandler(this.MenuItem_View_AlwaysOnTop_Click);
            // 
            // ContextMenuItem_Fullscreen
            // 
            resources.ApplyResources(this.ContextMenuItem_Fullscreen, "ContextMenuItem_Fullscreen");
            this.ContextMenuItem_Fullscreen.Name = "ContextMenuItem_Fullscreen";
            this.ContextMenuItem_Fullscreen.Click += new System.EventHandler(this.MenuItem_View_Fullscreen_Click);
            // 
            // ContextMenuItem_ShowTempAtCursor
            // 
            this.ContextMenuItem_ShowTempAtCursor.Name = "ContextMenuItem_ShowTempAtCursor";
            resources.ApplyResources(this.ContextMenuItem_ShowTempAtCursor, "ContextMenuItem_ShowTempAtCursor");
            this.ContextMenuItem_ShowTempAtCursor.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_TempAtCursor_Click);
            // 
            // ContextMenuItem_ShowTempAtMeasureArea
            // 
            this.ContextMenuItem_ShowTempAtMeasureArea.Name = "ContextMenuItem_ShowTempAtMeasureArea";
            resources.ApplyResources(this.ContextMenuItem_ShowTempAtMeasureArea, "ContextMenuItem_ShowTempAtMeasureArea");
            this.ContextMenuItem_ShowTempAtMeasureArea.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_TempAtMeasureArea_Click);
            // 
            // ContextMenuItem_ShowModeOfMeasureArea
            // 
            this.ContextMenuItem_ShowModeOfMeasureArea.Name = "ContextMenuItem_ShowModeOfMeasureArea";
            resources.ApplyResources(this.ContextMenuItem_ShowModeOfMeasureArea, "ContextMenuItem_ShowModeOfMeasureArea");
            this.ContextMenuItem_ShowModeOfMeasureArea.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_ModeOfMeasureArea_Click);
            // 
            // ContextMenuItem_ShowIRrect
            // 
            this.ContextMenuItem_ShowIRrect.Name = "ContextMenuItem_ShowIRrect";
            resources.ApplyResources(this.ContextMenuItem_ShowIRrect, "ContextMenuItem_ShowIRrect");
            this.ContextMenuItem_ShowIRrect.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_IRrect_Click);
            // 
            // ContextMenuItem_View_LockMeasuringObjects
            // 
            this.ContextMenuItem_View_LockMeasuringObjects.Name = "ContextMenuItem_View_LockMeasuringObjects";
            resources.ApplyResources(this.ContextMenuItem_View_LockMeasuringObjects, "ContextMenuItem_View_LockMeasuringObjects");
            this.ContextMenuItem_View_LockMeasuringObjects.Click += new System.EventHandler(this.MenuItem_View_LockMeasuringObjects_Click);
            // 
            // ContextMenuItem_ContrastColor
            // 
            this.ContextMenuItem_ContrastColor.Name = "ContextMenuItem_ContrastColor";
            resources.ApplyResources(this.ContextMenuItem_ContrastColor, "ContextMenuItem_ContrastColor");
            this.ContextMenuItem_ContrastColor.Click += new System.EventHandler(this.MenuItem_View_ImageInformation_ContrastColor_Click);
            // 
            // ContextMenuItem_ExportasCSV
            // 
            this.ContextMenuItem_ExportasCSV.Name = "ContextMenuItem_ExportasCSV";
            resources.ApplyResources(this.ContextMenuItem_ExportasCSV, "ContextMenuItem_ExportasCSV");
            this.ContextMenuItem_ExportasCSV.Click += new System.EventHandler(this.ContextMenuItem_ExportasCSV_Click);
            // 
            // ContextMenuItem_ShowVisualizer
            // 
            this.ContextMenuItem_ShowVisualizer.Name = "ContextMenuItem_ShowVisualizer";
            resources.ApplyResources(this.ContextMenuItem_ShowVisualizer, "ContextMenuItem_ShowVisualizer");
            this.ContextMenuItem_ShowVisualizer.Click += new System.EventHandler(this.ContextMenuItem_ShowVisualizer_Click);
            // 
            // ContextMenuItem_View_Bars
            // 
            this.ContextMenuItem_View_Bars.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItem_View_TitleBar,
            this.ContextMenuItem_View_MenuBar,
            this.ContextMenuItem_View_ToolBar,
            this.ContextMenuItem_View_StatusBar,
            this.ContextMenuItem_View_TempRangeBar,
            this.ContextMenuItem_View_ZoomBars,
            this.ContextMenuItem_View_Rulers,
            this.toolStripSeparator5,
            this.ContextMenuItem_View_ShowAllBars,
            this.ContextMenuItem_View_HideAllBars});
            this.ContextMenuItem_View_Bars.Name = "ContextMenuItem_View_Bars";
            resources.ApplyResources(this.ContextMenuItem_View_Bars, "ContextMenuItem_View_Bars");
            // 
            // ContextMenuItem_View_TitleBar
            // 
            this.ContextMenuItem_View_TitleBar.Name = "ContextMenuItem_View_TitleBar";
            resources.ApplyResources(this.ContextMenuItem_View_TitleBar, "ContextMenuItem_View_TitleBar");
            this.ContextMenuItem_View_TitleBar.Click += new System.EventHandler(this.MenuItem_View_TitleBar_Click);
            // 
            // ContextMenuItem_View_MenuBar
            // 
            this.ContextMenuItem_View_MenuBar.Name = "ContextMenuItem_View_MenuBar";
            resources.ApplyResources(this.ContextMenuItem_View_MenuBar, "ContextMenuItem_View_MenuBar");
            this.ContextMenuItem_View_MenuBar.Click += new System.EventHandler(this.MenuItem_View_MenuBar_Click);
            // 
            // ContextMenuItem_View_ToolBar
            // 
            this.ContextMenuItem_View_ToolBar.Name = "ContextMenuItem_View_ToolBar";
            resources.ApplyResources(this.ContextMenuItem_View_ToolBar, "ContextMenuItem_View_ToolBar");
            this.ContextMenuItem_View_ToolBar.Click += new System.EventHandler(this.MenuItem_View_ToolBar_Click);
            // 
            // ContextMenuItem_View_StatusBar
            // 
            this.ContextMenuItem_View_StatusBar.Name = "ContextMenuItem_View_StatusBar";
            resources.ApplyResources(this.ContextMenuItem_View_StatusBar, "ContextMenuItem_View_StatusBar");
            this.ContextMenuItem_View_StatusBar.Click += new System.EventHandler(this.MenuItem_View_StatusBar_Click);
            // 
            // ContextMenuItem_View_TempRangeBar
            // 
            this.ContextMenuItem_View_TempRangeBar.Name = "ContextMenuItem_View_TempRangeBar";
            resources.ApplyResources(this.ContextMenuItem_View_TempRangeBar, "ContextMenuItem_View_TempRangeBar");
            this.ContextMenuItem_View_TempRangeBar.Click += new System.EventHandler(this.MenuItem_View_TempRangeBar_Click);
            // 
            // ContextMenuItem_View_ZoomBars
            // 
            this.ContextMenuItem_View_ZoomBars.Name = "ContextMenuItem_View_ZoomBars";
            resources.ApplyResources(this.ContextMenuItem_View_ZoomBars, "ContextMenuItem_View_ZoomBars");
            this.ContextMenuItem_View_ZoomBars.Click += new System.EventHandler(this.MenuItem_View_ZoomBars_Click);
            // 
            // ContextMenuItem_View_Rulers
            // 
            this.ContextMenuItem_View_Rulers.Name = "ContextMenuItem_View_Rulers";
            resources.ApplyResources(this.ContextMenuItem_View_Rulers, "ContextMenuItem_View_Rulers");
            this.ContextMenuItem_View_Rulers.Click += new System.EventHandler(this.MenuItem_View_Rulers_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // ContextMenuItem_View_ShowAllBars
            // 
            this.ContextMenuItem_View_ShowAllBars.Name = "ContextMenuItem_View_ShowAllBars";
            resources.ApplyResources(this.ContextMenuItem_View_ShowAllBars, "ContextMenuItem_View_ShowAllBars");
            this.ContextMenuItem_View_ShowAllBars.Click += new System.EventHandler(this.MenuItem_View_ShowAllBars_Click);
            // 
            // ContextMenuItem_View_HideAllBars
            // 
            this.ContextMenuItem_View_HideAllBars.Name = "ContextMenuItem_View_HideAllBars";
            resources.ApplyResources(this.ContextMenuItem_View_HideAllBars, "ContextMenuItem_View_HideAllBars");
            this.ContextMenuItem_View_HideAllBars.Click += new System.EventHandler(this.MenuItem_View_HideAllBars_Click);
            // 
            // ContextMenuItem_View_Layout
            // 
            this.ContextMenuItem_View_Layout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuStrip_View_Layout_Standard,
            this.contextMenuStripComboBoxLayouts,
            this.ContextMenuItem_View_Layout_Load,
            this.ContextMenuItem_View_Layout_Save});
            this.ContextMenuItem_View_Layout.Name = "ContextMenuItem_View_Layout";
            resources.ApplyResources(this.ContextMenuItem_View_Layout, "ContextMenuItem_View_Layout");
            // 
            // contextMenuStrip_View_Layout_Standard
            // 
            this.contextMenuStrip_View_Layout_Standard.Name = "contextMenuStrip_View_Layout_Standard";
            resources.ApplyResources(this.contextMenuStrip_View_Layout_Standard, "contextMenuStrip_View_Layout_Standard");
            this.contextMenuStrip_View_Layout_Standard.Click += new System.EventHandler(this.MenuItem_View_Layout_Standard_Click);
            // 
            // contextMenuStripComboBoxLayouts
            // 
            this.contextMenuStripComboBoxLayouts.Name = "contextMenuStripComboBoxLayouts";
            resources.ApplyResources(this.contextMenuStripComboBoxLayouts, "contextMenuStripComboBoxLayouts");
            this.contextMenuStripComboBoxLayouts.SelectedIndexChanged += new System.EventHandler(this.contextMenuStripComboBoxLayouts_SelectedIndexChanged);
            this.contextMenuStripComboBoxLayouts.TextChanged += new System.EventHandler(this.contextMenuStripComboBoxLayouts_TextChanged);
            // 
            // ContextMenuItem_View_Layout_Load
            // 
            this.ContextMenuItem_View_Layout_Load.Name = "ContextMenuItem_View_Layout_Load";
            resources.ApplyResources(this.ContextMenuItem_View_Layout_Load, "ContextMenuItem_View_Layout_Load");
            this.ContextMenuItem_View_Layout_Load.Click += new System.EventHandler(this.MenuItem_View_Layout_Load_Click);
            // 
            // ContextMenuItem_View_Layout_Save
            // 
            this.ContextMenuItem_View_Layout_Save.Name = "ContextMenuItem_View_Layout_Save";
            resources.ApplyResources(this.ContextMenuItem_View_Layout_Save, "ContextMenuItem_View_Layout_Save");
            this.ContextMenuItem_View_Layout_Save.Click += new System.EventHandler(this.MenuItem_View_Layout_Save_Click);
            // 
            // ContextMenuItem_TempUnit
            // 
            this.ContextMenuItem_TempUnit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItem_TempUnit_Celsius,
            this.ContextMenuItem_TempUnit_Fahrenheit});
            this.ContextMenuItem_TempUnit.Name = "ContextMenuItem_TempUnit";
            resources.ApplyResources(this.ContextMenuItem_TempUnit, "ContextMenuItem_TempUnit");
            // 
            // ContextMenuItem_TempUnit_Celsius
            // 
            this.ContextMenuItem_TempUnit_Celsius.Name = "ContextMenuItem_TempUnit_Celsius";
            resources.ApplyResources(this.ContextMenuItem_TempUnit_Celsius, "ContextMenuItem_TempUnit_Celsius");
            this.ContextMenuItem_TempUnit_Celsius.Click += new System.EventHandler(this.ContextMenuItem_TempUnit_Celsius_Click);
            // 
            // ContextMenuItem_TempUnit_Fahrenheit
            // 
            this.ContextMenuItem_TempUnit_Fahrenheit.Name = "ContextMenuItem_TempUnit_Fahrenheit";
            resources.ApplyResources(this.ContextMenuItem_TempUnit_Fahrenheit, "ContextMenuItem_TempUnit_Fahrenheit");
            this.ContextMenuItem_TempUnit_Fahrenheit.Click += new System.EventHandler(this.ContextMenuItem_TempUnit_Fahrenheit_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // ContextMenuItem_UnlockLock
            // 
            resources.ApplyResources(this.ContextMenuItem_UnlockLock, "ContextMenuItem_UnlockLock");
            this.ContextMenuItem_UnlockLock.Name = "ContextMenuItem_UnlockLock";
            this.ContextMenuItem_UnlockLock.Click += new System.EventHandler(this.MenuItem_Help_Lock_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // ContextMenuItem_File_Exit
            // 
            this.ContextMenuItem_File_Exit.Name = "ContextMenuItem_File_Exit";
            resources.ApplyResources(this.ContextMenuItem_File_Exit, "ContextMenuItem_File_Exit");
            this.ContextMenuItem_File_Exit.Click += new System.EventHandler(this.OnClicked_FileExit);
            // 
            // imageList_ExtComm
            // 
            this.imageList_ExtComm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_ExtComm.ImageStream")));
            this.imageList_ExtComm.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList_ExtComm.Images.SetKeyName(0, "ExtComm_Denied.bmp");
            this.imageList_ExtComm.Images.SetKeyName(1, "ExtComm_Closed.bmp");
            this.imageList_ExtComm.Images.SetKeyName(2, "ExtComm_Opened.bmp");
            this.imageList_ExtComm.Images.SetKeyName(3, "ExtComm_NotConnected.bmp");
            this.imageList_ExtComm.Images.SetKeyName(4, "ExtComm_Connected.bmp");
            this.imageList_ExtComm.Images.SetKeyName(5, "ExtComm_Active.bmp");
            this.imageList_ExtComm.Images.SetKeyName(6, "Flag_Open.bmp");
            this.imageList_ExtComm.Images.SetKeyName(7, "Flag_Move.bmp");
            this.imageList_ExtComm.Images.SetKeyName(8, "Flag_Close.bmp");
            this.imageList_ExtComm.Images.SetKeyName(9, "USB.bmp");
            this.imageList_ExtComm.Images.SetKeyName(10, "Ethernet.bmp");
            this.imageList_ExtComm.Images.SetKeyName(11, "EthernetSearch0.bmp");
            this.imageList_ExtComm.Images.SetKeyName(12, "EthernetSearch1.bmp");
            this.imageList_ExtComm.Images.SetKeyName(13, "EthernetSearch2.bmp");
            this.imageList_ExtComm.Images.SetKeyName(14, "EthernetSearch3.bmp");
            this.imageList_ExtComm.Images.SetKeyName(15, "EthernetSearch4.bmp");
            this.imageList_ExtComm.Images.SetKeyName(16, "EthernetSearch5.bmp");
            this.imageList_ExtComm.Images.SetKeyName(17, "EthernetSearch6.bmp");
            this.imageList_ExtComm.Images.SetKeyName(18, "EthernetSearch7.bmp");
            // 
            // timerOccasional
            // 
            this.timerOccasional.Tick += new System.EventHandler(this.timerOccasional_Tick);
            // 
            // contextMenuStrip_StatusBar
            // 
            resources.ApplyResources(this.contextMenuStrip_StatusBar, "contextMenuStrip_StatusBar");
            this.contextMenuStrip_StatusBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip_StatusBar.Name = "contextMenuStrip_StatusBar";
            this.contextMenuStrip_StatusBar.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_StatusBar_Opening);
            // 
            // imageList_ToolBar_16
            // 
            this.imageList_ToolBar_16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_ToolBar_16.ImageStream")));
            this.imageList_ToolBar_16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_ToolBar_16.Images.SetKeyName(0, "Open.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(1, "Save.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(2, "CloseAllTools.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(3, "ProfileH.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(4, "ProfileV.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(5, "Histogram.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(6, "TempTime.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(7, "ReferenceBar.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(8, "Fullscrn.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(9, "DigitalArea.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(10, "DigitalCursor.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(11, "DigitalFlow.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(12, "PaletteNext.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(13, "PalettePrev.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(14, "Config.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(15, "Snapshot.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(16, "ScreenshotCopy.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(17, "ScreenshotSave.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(18, "Pause.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(19, "Play.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(20, "Record.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(21, "Stop.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(22, "Keys.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(23, "exit.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(24, "touch.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(25, "VisVideo.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(26, "Help.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(27, "ConfigMerger.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(28, "CaptureScreen.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(29, "CaptureScreenReplay.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(30, "log.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(31, "GetConfig.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(32, "SetConfig.bmp");
            this.imageList_ToolBar_16.Images.SetKeyName(33, "setconfigred.bmp");
            // 
            // imageList_ToolBar_32
            // 
            this.imageList_ToolBar_32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_ToolBar_32.ImageStream")));
            this.imageList_ToolBar_32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_ToolBar_32.Images.SetKeyName(0, "Open.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(1, "Save.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(2, "CloseAllTools.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(3, "ProfileH.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(4, "ProfileV.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(5, "Histogram.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(6, "TempTime.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(7, "ReferenceBar.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(8, "Fullscrn.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(9, "DigitalArea.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(10, "DigitalCursor.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(11, "DigitalFlow.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(12, "PaletteNext.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(13, "PalettePrev.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(14, "Config.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(15, "Snapshot.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(16, "ScreenshotCopy.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(17, "ScreenshotSave.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(18, "Pause.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(19, "Play.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(20, "Record.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(21, "Stop.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(22, "Keys.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(23, "exit.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(24, "touch.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(25, "VisVideo.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(26, "Help.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(27, "ConfigMerger.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(28, "CaptureScreen.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(29, "CaptureScreenReplay.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(30, "log.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(31, "GetConfig.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(32, "SetConfig.bmp");
            this.imageList_ToolBar_32.Images.SetKeyName(33, "setconfigred.bmp");
            // 
            // serialPortGPS
            // 
            this.serialPortGPS.BaudRate = 4800;
            this.serialPortGPS.PortName = "COM9";
            this.serialPortGPS.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // imageList_Device
            // 
            this.imageList_Device.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Device.ImageStream")));
            this.imageList_Device.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList_Device.Images.SetKeyName(0, "USB.bmp");
            this.imageList_Device.Images.SetKeyName(1, "Ethernet.bmp");
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer);
            this.Controls.Add(this.MenuStrip_Main);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.MenuStrip_Main;
            this.Name = "FormMain";
            this.Opacity = 0D;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.Move += new System.EventHandler(this.FormMain_Move);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.contextMenuStrip_ToolBar.ResumeLayout(false);
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.MenuStrip_Main.ResumeLayout(false);
            this.MenuStrip_Main.PerformLayout();
            this.contextMenuStrip_VideoPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
