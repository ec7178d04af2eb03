namespace CompactPlusConnect.CTRatio
{
    partial class ParametersForm
    {
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersForm));
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint7 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint8 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint9 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint10 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint11 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint12 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series11 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint13 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint14 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series12 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint15 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint16 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series13 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series14 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series15 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series16 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.TemperatureUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.AdvancedSettingsTabPage = new System.Windows.Forms.TabPage();
            this.UserFieldCalibrationChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.UserP2GroupBox = new System.Windows.Forms.GroupBox();
            this.UserP2ActualT2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserP2ActualT1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserP2ActualRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserP2SetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserP2ActualT2Label = new CompactPlusConnect.UnitLabel();
            this.UserP2ActualT1Label = new CompactPlusConnect.UnitLabel();
            this.UserP2ActualRatioLabel = new CompactPlusConnect.UnitLabel();
            this.UserP2SetLabel = new CompactPlusConnect.UnitLabel();
            this.UserP1FieldCalGroupBox = new System.Windows.Forms.GroupBox();
            this.UserP1ActualT2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserP1ActualT1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserP1ActualRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserP1SetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserP1ActualT2Label = new CompactPlusConnect.UnitLabel();
            this.UserP1ActualT1Label = new CompactPlusConnect.UnitLabel();
            this.UserP1ActualRatioLabel = new CompactPlusConnect.UnitLabel();
            this.UserP1SetLabel = new CompactPlusConnect.UnitLabel();
            this.opticalSetGroupBox = new System.Windows.Forms.GroupBox();
            this.opticalSetNumberLAbel = new System.Windows.Forms.Label();
            this.opticalSetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.FieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.UserFieldCalModeComboBox = new System.Windows.Forms.ComboBox();
            this.UserFieldCalModeLabel = new System.Windows.Forms.Label();
            this.RatioFieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.FieldCalibrationOffsetLabel = new System.Windows.Forms.Label();
            this.FieldCalibrationGainLabel = new System.Windows.Forms.Label();
            this.RatioFieldCalibrationGainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.RatioFieldCalibrationOffsetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.BottomFieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.bottomOffsetLabel = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.BottomFieldCalibrationGainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.BottomFieldCalibrationOffsetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TopFieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.TopOffsetLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.TopFieldCalibrationGainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TopFieldCalibrationOffsetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UsbCommunicationGroupBox = new System.Windows.Forms.GroupBox();
            this.CheckSumCheckBox = new System.Windows.Forms.CheckBox();
            this.MultidropGroupBox = new System.Windows.Forms.GroupBox();
            this.MultiDropNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.MultidropAddressLabel = new System.Windows.Forms.Label();
            this.DisplayTabPage = new System.Windows.Forms.TabPage();
            this.GeneralGroupBox = new System.Windows.Forms.GroupBox();
            this.DisplayTemperatureUnitComboBox = new System.Windows.Forms.ComboBox();
            this.TemperatureUnitLabel = new System.Windows.Forms.Label();
            this.MainDisplaySourceComboBox = new System.Windows.Forms.ComboBox();
            this.MainDisplaySourceLoabel = new System.Windows.Forms.Label();
            this.VisualAlarmRangesGroupBox = new System.Windows.Forms.GroupBox();
            this.RangePanel8 = new System.Windows.Forms.Panel();
            this.redCheckBox8 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox8 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox8 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label8 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown8 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label8 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown8 = new System.Windows.Forms.NumericUpDown();
            this.RangePanel7 = new System.Windows.Forms.Panel();
            this.redCheckBox7 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox7 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox7 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label7 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown7 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label7 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown7 = new System.Windows.Forms.NumericUpDown();
            this.RangePanel6 = new System.Windows.Forms.Panel();
            this.redCheckBox6 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox6 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox6 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label6 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label6 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown6 = new System.Windows.Forms.NumericUpDown();
            this.RangePanel5 = new System.Windows.Forms.Panel();
            this.redCheckBox5 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox5 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox5 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label5 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label5 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown5 = new System.Windows.Forms.NumericUpDown();
            this.VisualAlarmRangesSourceComboBox = new System.Windows.Forms.ComboBox();
            this.RangePanel4 = new System.Windows.Forms.Panel();
            this.redCheckBox4 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox4 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox4 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label4 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label4 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown4 = new System.Windows.Forms.NumericUpDown();
            this.visualAlarmSourceLabel = new System.Windows.Forms.Label();
            this.RangePanel3 = new System.Windows.Forms.Panel();
            this.redCheckBox3 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox3 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox3 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label3 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label3 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown3 = new System.Windows.Forms.NumericUpDown();
            this.RangePanel2 = new System.Windows.Forms.Panel();
            this.redCheckBox2 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox2 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox2 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label2 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label2 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown2 = new System.Windows.Forms.NumericUpDown();
            this.RangePanel1 = new System.Windows.Forms.Panel();
            this.redCheckBox1 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox1 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox1 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label1 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label1 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown1 = new System.Windows.Forms.NumericUpDown();
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.ToLabel = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.FromLabel = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.IOPinTabPage = new System.Windows.Forms.TabPage();
            this.IOPin3GroupBox = new System.Windows.Forms.GroupBox();
            this.ioPinControl3 = new CompactPlusConnect.CTRatio.IOPinControl();
            this.IOPin1GroupBox = new System.Windows.Forms.GroupBox();
            this.ioPinControl1 = new CompactPlusConnect.CTRatio.IOPinControl();
            this.IOPin2GroupBox = new System.Windows.Forms.GroupBox();
            this.ioPinControl2 = new CompactPlusConnect.CTRatio.IOPinControl();
            this.OutputTabPage = new System.Windows.Forms.TabPage();
            this.Output2GroupBox = new System.Windows.Forms.GroupBox();
            this.outputControl2 = new CompactPlusConnect.CTRatio.OutputControl();
            this.Output1GroupBox = new System.Windows.Forms.GroupBox();
            this.outputControl1 = new CompactPlusConnect.CTRatio.OutputControl();
            this.SignalProcessingTabPage = new System.Windows.Forms.TabPage();
            this.AttenuationTextBox = new System.Windows.Forms.TextBox();
            this.AttenuationLabel = new System.Windows.Forms.Label();
            this.NarrowBandTemperatureTextBox = new System.Windows.Forms.TextBox();
            this.WideBandTemperatureTextBox = new System.Windows.Forms.TextBox();
            this.RatioTemperatureTextBpx = new System.Windows.Forms.TextBox();
            this.tRatioLUnitLabel = new CompactPlusConnect.UnitLabel();
            this.smartGroupBox = new System.Windows.Forms.GroupBox();
            this.SmartRatioMeaserentOnOffButton = new System.Windows.Forms.Button();
            this.TeachInButton = new System.Windows.Forms.Button();
            this.t2UnitLabel = new CompactPlusConnect.UnitLabel();
            this.t1UnitLabel = new CompactPlusConnect.UnitLabel();
            this.standardGroupBox = new System.Windows.Forms.GroupBox();
            this.ActualTemperatureNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ActualTemperatureLabel = new System.Windows.Forms.Label();
            this.CalculateSlopeButton = new System.Windows.Forms.Button();
            this.emissivity2TextBox = new System.Windows.Forms.TextBox();
            this.Emissivity2Label = new System.Windows.Forms.Label();
            this.EmmissivityLabel = new System.Windows.Forms.Label();
            this.SlopeLabel = new System.Windows.Forms.Label();
            this.EmissivityNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SlopeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.RatioModeGroupBox = new System.Windows.Forms.GroupBox();
            this.SmartRatioRadioButton = new System.Windows.Forms.RadioButton();
            this.standardRatioRadioButton = new System.Windows.Forms.RadioButton();
            this.EmissionGroupBox = new System.Windows.Forms.GroupBox();
            this.minAttnLabel = new System.Windows.Forms.Label();
            this.FixedMinAttnPanel = new System.Windows.Forms.Panel();
            this.FixedMinAttnTRatioValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.FixedMinAttnTratioValueLabel = new CompactPlusConnect.UnitLabel();
            this.MinAttnModeLabel = new System.Windows.Forms.Label();
            this.MinAttenuationComboBox = new System.Windows.Forms.ComboBox();
            this.MinAttenuationNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.MaxAttenuationLabel = new System.Windows.Forms.Label();
            this.MaxAttenuationFixedPanel = new System.Windows.Forms.Panel();
            this.FixedTRatioValueUnitLabel = new CompactPlusConnect.UnitLabel();
            this.FixedTRatioValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.MaxAttenuationModeLabel = new System.Windows.Forms.Label();
            this.MaxAttenuationComboBox = new System.Windows.Forms.ComboBox();
            this.MaxAttenuationNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.postProcessingGroupBox = new System.Windows.Forms.GroupBox();
            this.ProcessSourceComboBox = new System.Windows.Forms.ComboBox();
            this.ProcessSourceLabel = new System.Windows.Forms.Label();
            this.AveragingGroupbox = new System.Windows.Forms.GroupBox();
            this.smartAveragingHysteresisUnitLabel = new CompactPlusConnect.UnitLabel();
            this.SmartAveragingThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AveragingModeComboBox = new System.Windows.Forms.ComboBox();
            this.averagingModeLabel = new System.Windows.Forms.Label();
            this.AveragingTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AveragingTimeLabel = new System.Windows.Forms.Label();
            this.HoldGroupbox = new System.Windows.Forms.GroupBox();
            this.holdHysteresisUnitLabel = new CompactPlusConnect.UnitLabel();
            this.holdThresholdUnitLabel = new CompactPlusConnect.UnitLabel();
            this.holdInfiniteTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.HoldHysteresisNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.HoldThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.holdtimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.HoldtimeLabel = new System.Windows.Forms.Label();
            this.HoldModeCombobox = new System.Windows.Forms.ComboBox();
            this.HoldmodeLabel = new System.Windows.Forms.Label();
            this.ParameterTabControl = new System.Windows.Forms.TabControl();
            this.fieldCalibrationTabPage = new System.Windows.Forms.TabPage();
            this.DistiFieldCalibrationChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.lastValueFieldCalibrationButton = new System.Windows.Forms.Button();
            this.p2FieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.p2ActualT2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p2ActualT1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p2ActualRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p2SetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p2ActualT2UnitLabel = new CompactPlusConnect.UnitLabel();
            this.p2ActualT1UnitLabel = new CompactPlusConnect.UnitLabel();
            this.p2ActualRatioUnitLabel = new CompactPlusConnect.UnitLabel();
            this.p2SetUnitLabel = new CompactPlusConnect.UnitLabel();
            this.p1FieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.p1ActualT2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p1ActualT1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p1ActualRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p1SetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p1ActualT2UnitLabel = new CompactPlusConnect.UnitLabel();
            this.p1ActualT1UnitLabel = new CompactPlusConnect.UnitLabel();
            this.p1ActualRatioUnitLabel = new CompactPlusConnect.UnitLabel();
            this.p1SetUnitLabel = new CompactPlusConnect.UnitLabel();
            this.DistiFieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.fieldCalibrationModeComboBox = new System.Windows.Forms.ComboBox();
            this.ModeDistriLabel = new System.Windows.Forms.Label();
            this.ratioDistiGroupBox = new System.Windows.Forms.GroupBox();
            this.ratioOffsetDistriLabel = new System.Windows.Forms.Label();
            this.ratioGainDistiLabel = new System.Windows.Forms.Label();
            this.ratioGainDistiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ratioOffsetDistiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.bottomDistriGroupBox = new System.Windows.Forms.GroupBox();
            this.bottomOffsetDistiLabel = new System.Windows.Forms.Label();
            this.bottomGainDistiLAbel = new System.Windows.Forms.Label();
            this.bottomGainDistiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.bottomOffsetDistiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.topDistiGroupBox = new System.Windows.Forms.GroupBox();
            this.topOffsetDistiLabel = new System.Windows.Forms.Label();
            this.topGainDistiLabel = new System.Windows.Forms.Label();
            this.topGainDistiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.topOffsetDistiNUmericUpDown = new System.Windows.Forms.NumericUpDown();
            this.InfoPanel = new System.Windows.Forms.Panel();
            this.FirmwareLabel = new System.Windows.Forms.Label();
            this.FirmwareDescriptorLabel = new System.Windows.Forms.Label();
            this.SerialNumberLabel = new System.Windows.Forms.Label();
            this.SerialNumberDescriptorLabel = new System.Windows.Forms.Label();
            this.FactoryDefaultButton = new System.Windows.Forms.Button();
            this.CancelParameterButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.LoadConfigButton = new System.Windows.Forms.Button();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.SaveConfigButton = new System.Windows.Forms.Button();
            this.SetAsDafaultButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.AdvancedSettingsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalibrationChart)).BeginInit();
            this.UserP2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserP2ActualT2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP2ActualT1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP2ActualRatioNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP2SetNumericUpDown)).BeginInit();
            this.UserP1FieldCalGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserP1ActualT2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP1ActualT1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP1ActualRatioNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP1SetNumericUpDown)).BeginInit();
            this.opticalSetGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opticalSetNumericUpDown)).BeginInit();
            this.FieldCalibrationGroupBox.SuspendLayout();
            this.RatioFieldCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RatioFieldCalibrationGainNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RatioFieldCalibrationOffsetNumericUpDown)).BeginInit();
            this.BottomFieldCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BottomFieldCalibrationGainNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomFieldCalibrationOffsetNumericUpDown)).BeginInit();
            this.TopFieldCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TopFieldCalibrationGainNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopFieldCalibrationOffsetNumericUpDown)).BeginInit();
            this.UsbCommunicationGroupBox.SuspendLayout();
            this.MultidropGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MultiDropNumericUpDown)).BeginInit();
            this.DisplayTabPage.SuspendLayout();
            this.GeneralGroupBox.SuspendLayout();
            this.VisualAlarmRangesGroupBox.SuspendLayout();
            this.RangePanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown8)).BeginInit();
            this.RangePanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown7)).BeginInit();
            this.RangePanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown6)).BeginInit();
            this.RangePanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown5)).BeginInit();
            this.RangePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown4)).BeginInit();
            this.RangePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown3)).BeginInit();
            this.RangePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown2)).BeginInit();
            this.RangePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown1)).BeginInit();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.IOPinTabPage.SuspendLayout();
            this.IOPin3GroupBox.SuspendLayout();
            this.IOPin1GroupBox.SuspendLayout();
            this.IOPin2GroupBox.SuspendLayout();
            this.OutputTabPage.SuspendLayout();
            this.Output2GroupBox.SuspendLayout();
            this.Output1GroupBox.SuspendLayout();
            this.SignalProcessingTabPage.SuspendLayout();
            this.smartGroupBox.SuspendLayout();
            this.standardGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActualTemperatureNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmissivityNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlopeNumericUpDown)).BeginInit();
            this.RatioModeGroupBox.SuspendLayout();
            this.EmissionGroupBox.SuspendLayout();
            this.FixedMinAttnPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FixedMinAttnTRatioValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinAttenuationNumericUpDown)).BeginInit();
            this.MaxAttenuationFixedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FixedTRatioValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxAttenuationNumericUpDown)).BeginInit();
            this.postProcessingGroupBox.SuspendLayout();
            this.AveragingGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SmartAveragingThresholdNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AveragingTimeNumericUpDown)).BeginInit();
            this.HoldGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HoldHysteresisNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HoldThresholdNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdtimeNumericUpDown)).BeginInit();
            this.ParameterTabControl.SuspendLayout();
            this.fieldCalibrationTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DistiFieldCalibrationChart)).BeginInit();
            this.p2FieldCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualT2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualT1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualRatioNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2SetNumericUpDown)).BeginInit();
            this.p1FieldCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualT2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualT1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualRatioNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1SetNumericUpDown)).BeginInit();
            this.DistiFieldCalibrationGroupBox.SuspendLayout();
            this.ratioDistiGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratioGainDistiNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratioOffsetDistiNumericUpDown)).BeginInit();
            this.bottomDistriGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomGainDistiNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomOffsetDistiNumericUpDown)).BeginInit();
            this.topDistiGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topGainDistiNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topOffsetDistiNUmericUpDown)).BeginInit();
            this.InfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TemperatureUpdateTimer
            // 
            this.TemperatureUpdateTimer.Enabled = true;
            this.TemperatureUpdateTimer.Tick += new System.EventHandler(this.TemperatureUpdateTimer_Tick);
            // 
            // AdvancedSettingsTabPage
            // 
            this.AdvancedSettingsTabPage.Controls.Add(this.UserFieldCalibrationChart);
            this.AdvancedSettingsTabPage.Controls.Add(this.UserP2GroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.UserP1FieldCalGroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.opticalSetGroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.FieldCalibrationGroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.UsbCommunicationGroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.MultidropGroupBox);
            resources.ApplyResources(this.AdvancedSettingsTabPage, "AdvancedSettingsTabPage");
            this.AdvancedSettingsTabPage.Name = "AdvancedSettingsTabPage";
            this.AdvancedSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // UserFieldCalibrationChart
            // 
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.Name = "ChartArea1";
            this.UserFieldCalibrationChart.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.UserFieldCalibrationChart.Legends.Add(legend1);
            resources.ApplyResources(this.UserFieldCalibrationChart, "UserFieldCalibrationChart");
            this.UserFieldCalibrationChart.Name = "UserFieldCalibrationChart";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Set Temeprature";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Legend = "Legend1";
            series2.Name = "Actual Ratio Temperature";
            series2.Points.Add(dataPoint3);
            series2.Points.Add(dataPoint4);
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Legend = "Legend1";
            series3.Name = "Actual T1 Temperature";
            series3.Points.Add(dataPoint5);
            series3.Points.Add(dataPoint6);
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Legend = "Legend1";
            series4.Name = "Actual T2 Temperature";
            series4.Points.Add(dataPoint7);
            series4.Points.Add(dataPoint8);
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series5.IsVisibleInLegend = false;
            series5.Legend = "Legend1";
            series5.Name = "Set Temperature Points";
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series6.IsVisibleInLegend = false;
            series6.Legend = "Legend1";
            series6.Name = "Actual Ratio Temperature Points";
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series7.IsVisibleInLegend = false;
            series7.Legend = "Legend1";
            series7.Name = "Actual T1 Temperature Points";
            series8.ChartArea = "ChartArea1";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series8.IsVisibleInLegend = false;
            series8.Legend = "Legend1";
            series8.Name = "Actual T2 Temperature Points";
            this.UserFieldCalibrationChart.Series.Add(series1);
            this.UserFieldCalibrationChart.Series.Add(series2);
            this.UserFieldCalibrationChart.Series.Add(series3);
            this.UserFieldCalibrationChart.Series.Add(series4);
            this.UserFieldCalibrationChart.Series.Add(series5);
            this.UserFieldCalibrationChart.Series.Add(series6);
            this.UserFieldCalibrationChart.Series.Add(series7);
            this.UserFieldCalibrationChart.Series.Add(series8);
            // 
            // UserP2GroupBox
            // 
            this.UserP2GroupBox.Controls.Add(this.UserP2ActualT2NumericUpDown);
            this.UserP2GroupBox.Controls.Add(this.UserP2ActualT1NumericUpDown);
            this.UserP2GroupBox.Controls.Add(this.UserP2ActualRatioNumericUpDown);
            this.UserP2GroupBox.Controls.Add(this.UserP2SetNumericUpDown);
            this.UserP2GroupBox.Controls.Add(this.UserP2ActualT2Label);
            this.UserP2GroupBox.Controls.Add(this.UserP2ActualT1Label);
            this.UserP2GroupBox.Controls.Add(this.UserP2ActualRatioLabel);
            this.UserP2GroupBox.Controls.Add(this.UserP2SetLabel);
            resources.ApplyResources(this.UserP2GroupBox, "UserP2GroupBox");
            this.UserP2GroupBox.Name = "UserP2GroupBox";
            this.UserP2GroupBox.TabStop = false;
            // 
            // UserP2ActualT2NumericUpDown
            // 
            this.UserP2ActualT2NumericUpDown.DecimalPlaces = 1;
            this.UserP2ActualT2NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserP2ActualT2NumericUpDown, "UserP2ActualT2NumericUpDown");
            this.UserP2ActualT2NumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserP2ActualT2NumericUpDown.Name = "UserP2ActualT2NumericUpDown";
            this.UserP2ActualT2NumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserP2ActualT1NumericUpDown
            // 
            this.UserP2ActualT1NumericUpDown.DecimalPlaces = 1;
            this.UserP2ActualT1NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserP2ActualT1NumericUpDown, "UserP2ActualT1NumericUpDown");
            this.UserP2ActualT1NumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserP2ActualT1NumericUpDown.Name = "UserP2ActualT1NumericUpDown";
            this.UserP2ActualT1NumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserP2ActualRatioNumericUpDown
            // 
            this.UserP2ActualRatioNumericUpDown.DecimalPlaces = 1;
            this.UserP2ActualRatioNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserP2ActualRatioNumericUpDown, "UserP2ActualRatioNumericUpDown");
            this.UserP2ActualRatioNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserP2ActualRatioNumericUpDown.Name = "UserP2ActualRatioNumericUpDown";
            this.UserP2ActualRatioNumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserP2SetNumericUpDown
            // 
            this.UserP2SetNumericUpDown.DecimalPlaces = 1;
            this.UserP2SetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserP2SetNumericUpDown, "UserP2SetNumericUpDown");
            this.UserP2SetNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserP2SetNumericUpDown.Name = "UserP2SetNumericUpDown";
            this.UserP2SetNumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserP2ActualT2Label
            // 
            resources.ApplyResources(this.UserP2ActualT2Label, "UserP2ActualT2Label");
            this.UserP2ActualT2Label.Name = "UserP2ActualT2Label";
            this.UserP2ActualT2Label.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // UserP2ActualT1Label
            // 
            resources.ApplyResources(this.UserP2ActualT1Label, "UserP2ActualT1Label");
            this.UserP2ActualT1Label.Name = "UserP2ActualT1Label";
            this.UserP2ActualT1Label.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // UserP2ActualRatioLabel
            // 
            resources.ApplyResources(this.UserP2ActualRatioLabel, "UserP2ActualRatioLabel");
            this.UserP2ActualRatioLabel.Name = "UserP2ActualRatioLabel";
            this.UserP2ActualRatioLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // UserP2SetLabel
            // 
            resources.ApplyResources(this.UserP2SetLabel, "UserP2SetLabel");
            this.UserP2SetLabel.Name = "UserP2SetLabel";
            this.UserP2SetLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // UserP1FieldCalGroupBox
            // 
            this.UserP1FieldCalGroupBox.Controls.Add(this.UserP1ActualT2NumericUpDown);
            this.UserP1FieldCalGroupBox.Controls.Add(this.UserP1ActualT1NumericUpDown);
            this.UserP1FieldCalGroupBox.Controls.Add(this.UserP1ActualRatioNumericUpDown);
            this.UserP1FieldCalGroupBox.Controls.Add(this.UserP1SetNumericUpDown);
            this.UserP1FieldCalGroupBox.Controls.Add(this.UserP1ActualT2Label);
            this.UserP1FieldCalGroupBox.Controls.Add(this.UserP1ActualT1Label);
            this.UserP1FieldCalGroupBox.Controls.Add(this.UserP1ActualRatioLabel);
            this.UserP1FieldCalGroupBox.Controls.Add(this.UserP1SetLabel);
            resources.ApplyResources(this.UserP1FieldCalGroupBox, "UserP1FieldCalGroupBox");
            this.UserP1FieldCalGroupBox.Name = "UserP1FieldCalGroupBox";
            this.UserP1FieldCalGroupBox.TabStop = false;
            // 
            // UserP1ActualT2NumericUpDown
            // 
            this.UserP1ActualT2NumericUpDown.DecimalPlaces = 1;
            this.UserP1ActualT2NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserP1ActualT2NumericUpDown, "UserP1ActualT2NumericUpDown");
            this.UserP1ActualT2NumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserP1ActualT2NumericUpDown.Name = "UserP1ActualT2NumericUpDown";
            this.UserP1ActualT2NumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserP1ActualT1NumericUpDown
            // 
            this.UserP1ActualT1NumericUpDown.DecimalPlaces = 1;
            this.UserP1ActualT1NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserP1ActualT1NumericUpDown, "UserP1ActualT1NumericUpDown");
            this.UserP1ActualT1NumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserP1ActualT1NumericUpDown.Name = "UserP1ActualT1NumericUpDown";
            this.UserP1ActualT1NumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserP1ActualRatioNumericUpDown
            // 
            this.UserP1ActualRatioNumericUpDown.DecimalPlaces = 1;
            this.UserP1ActualRatioNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserP1ActualRatioNumericUpDown, "UserP1ActualRatioNumericUpDown");
            this.UserP1ActualRatioNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserP1ActualRatioNumericUpDown.Name = "UserP1ActualRatioNumericUpDown";
            this.UserP1ActualRatioNumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserP1SetNumericUpDown
            // 
            this.UserP1SetNumericUpDown.DecimalPlaces = 1;
            this.UserP1SetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserP1SetNumericUpDown, "UserP1SetNumericUpDown");
            this.UserP1SetNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserP1SetNumericUpDown.Name = "UserP1SetNumericUpDown";
            this.UserP1SetNumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserP1ActualT2Label
            // 
            resources.ApplyResources(this.UserP1ActualT2Label, "UserP1ActualT2Label");
            this.UserP1ActualT2Label.Name = "UserP1ActualT2Label";
            this.UserP1ActualT2Label.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // UserP1ActualT1Label
            // 
            resources.ApplyResources(this.UserP1ActualT1Label, "UserP1ActualT1Label");
            this.UserP1ActualT1Label.Name = "UserP1ActualT1Label";
            this.UserP1ActualT1Label.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // UserP1ActualRatioLabel
            // 
            resources.ApplyResources(this.UserP1ActualRatioLabel, "UserP1ActualRatioLabel");
            this.UserP1ActualRatioLabel.Name = "UserP1ActualRatioLabel";
            this.UserP1ActualRatioLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // UserP1SetLabel
            // 
            resources.ApplyResources(this.UserP1SetLabel, "UserP1SetLabel");
            this.UserP1SetLabel.Name = "UserP1SetLabel";
            this.UserP1SetLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // opticalSetGroupBox
            // 
            this.opticalSetGroupBox.Controls.Add(this.opticalSetNumberLAbel);
            this.opticalSetGroupBox.Controls.Add(this.opticalSetNumericUpDown);
            resources.ApplyResources(this.opticalSetGroupBox, "opticalSetGroupBox");
            this.opticalSetGroupBox.Name = "opticalSetGroupBox";
            this.opticalSetGroupBox.TabStop = false;
            // 
            // opticalSetNumberLAbel
            // 
            resources.ApplyResources(this.opticalSetNumberLAbel, "opticalSetNumberLAbel");
            this.opticalSetNumberLAbel.Name = "opticalSetNumberLAbel";
            // 
            // opticalSetNumericUpDown
            // 
            resources.ApplyResources(this.opticalSetNumericUpDown, "opticalSetNumericUpDown");
            this.opticalSetNumericUpDown.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.opticalSetNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.opticalSetNumericUpDown.Name = "opticalSetNumericUpDown";
            this.opticalSetNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // FieldCalibrationGroupBox
            // 
            this.FieldCalibrationGroupBox.Controls.Add(this.UserFieldCalModeComboBox);
            this.FieldCalibrationGroupBox.Controls.Add(this.UserFieldCalModeLabel);
            this.FieldCalibrationGroupBox.Controls.Add(this.RatioFieldCalibrationGroupBox);
            this.FieldCalibrationGroupBox.Controls.Add(this.BottomFieldCalibrationGroupBox);
            this.FieldCalibrationGroupBox.Controls.Add(this.TopFieldCalibrationGroupBox);
            resources.ApplyResources(this.FieldCalibrationGroupBox, "FieldCalibrationGroupBox");
            this.FieldCalibrationGroupBox.Name = "FieldCalibrationGroupBox";
            this.FieldCalibrationGroupBox.TabStop = false;
            // 
            // UserFieldCalModeComboBox
            // 
            this.UserFieldCalModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.UserFieldCalModeComboBox, "UserFieldCalModeComboBox");
            this.UserFieldCalModeComboBox.Name = "UserFieldCalModeComboBox";
            this.UserFieldCalModeComboBox.SelectedIndexChanged += new System.EventHandler(this.UserFieldCalibrationModeComboBox_SelectedIndexChanged);
            // 
            // UserFieldCalModeLabel
            // 
            resources.ApplyResources(this.UserFieldCalModeLabel, "UserFieldCalModeLabel");
            this.UserFieldCalModeLabel.Name = "UserFieldCalModeLabel";
            // 
            // RatioFieldCalibrationGroupBox
            // 
            this.RatioFieldCalibrationGroupBox.Controls.Add(this.FieldCalibrationOffsetLabel);
            this.RatioFieldCalibrationGroupBox.Controls.Add(this.FieldCalibrationGainLabel);
            this.RatioFieldCalibrationGroupBox.Controls.Add(this.RatioFieldCalibrationGainNumericUpDown);
            this.RatioFieldCalibrationGroupBox.Controls.Add(this.RatioFieldCalibrationOffsetNumericUpDown);
            resources.ApplyResources(this.RatioFieldCalibrationGroupBox, "RatioFieldCalibrationGroupBox");
            this.RatioFieldCalibrationGroupBox.Name = "RatioFieldCalibrationGroupBox";
            this.RatioFieldCalibrationGroupBox.TabStop = false;
            // 
            // FieldCalibrationOffsetLabel
            // 
            resources.ApplyResources(this.FieldCalibrationOffsetLabel, "FieldCalibrationOffsetLabel");
            this.FieldCalibrationOffsetLabel.Name = "FieldCalibrationOffsetLabel";
            // 
            // FieldCalibrationGainLabel
            // 
            resources.ApplyResources(this.FieldCalibrationGainLabel, "FieldCalibrationGainLabel");
            this.FieldCalibrationGainLabel.Name = "FieldCalibrationGainLabel";
            // 
            // RatioFieldCalibrationGainNumericUpDown
            // 
            this.RatioFieldCalibrationGainNumericUpDown.DecimalPlaces = 5;
            this.RatioFieldCalibrationGainNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            resources.ApplyResources(this.RatioFieldCalibrationGainNumericUpDown, "RatioFieldCalibrationGainNumericUpDown");
            this.RatioFieldCalibrationGainNumericUpDown.Maximum = new decimal(new int[] {
            199999,
            0,
            0,
            327680});
            this.RatioFieldCalibrationGainNumericUpDown.Name = "RatioFieldCalibrationGainNumericUpDown";
            this.RatioFieldCalibrationGainNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RatioFieldCalibrationGainNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.RatioFieldCalibrationGainNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // RatioFieldCalibrationOffsetNumericUpDown
            // 
            this.RatioFieldCalibrationOffsetNumericUpDown.DecimalPlaces = 1;
            this.RatioFieldCalibrationOffsetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.RatioFieldCalibrationOffsetNumericUpDown, "RatioFieldCalibrationOffsetNumericUpDown");
            this.RatioFieldCalibrationOffsetNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.RatioFieldCalibrationOffsetNumericUpDown.Name = "RatioFieldCalibrationOffsetNumericUpDown";
            this.RatioFieldCalibrationOffsetNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.RatioFieldCalibrationOffsetNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // BottomFieldCalibrationGroupBox
            // 
            this.BottomFieldCalibrationGroupBox.Controls.Add(this.bottomOffsetLabel);
            this.BottomFieldCalibrationGroupBox.Controls.Add(this.label10);
            this.BottomFieldCalibrationGroupBox.Controls.Add(this.BottomFieldCalibrationGainNumericUpDown);
            this.BottomFieldCalibrationGroupBox.Controls.Add(this.BottomFieldCalibrationOffsetNumericUpDown);
            resources.ApplyResources(this.BottomFieldCalibrationGroupBox, "BottomFieldCalibrationGroupBox");
            this.BottomFieldCalibrationGroupBox.Name = "BottomFieldCalibrationGroupBox";
            this.BottomFieldCalibrationGroupBox.TabStop = false;
            // 
            // bottomOffsetLabel
            // 
            resources.ApplyResources(this.bottomOffsetLabel, "bottomOffsetLabel");
            this.bottomOffsetLabel.Name = "bottomOffsetLabel";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // BottomFieldCalibrationGainNumericUpDown
            // 
            this.BottomFieldCalibrationGainNumericUpDown.DecimalPlaces = 5;
            this.BottomFieldCalibrationGainNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            resources.ApplyResources(this.BottomFieldCalibrationGainNumericUpDown, "BottomFieldCalibrationGainNumericUpDown");
            this.BottomFieldCalibrationGainNumericUpDown.Maximum = new decimal(new int[] {
            199999,
            0,
            0,
            327680});
            this.BottomFieldCalibrationGainNumericUpDown.Name = "BottomFieldCalibrationGainNumericUpDown";
            this.BottomFieldCalibrationGainNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.BottomFieldCalibrationGainNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.BottomFieldCalibrationGainNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // BottomFieldCalibrationOffsetNumericUpDown
            // 
            this.BottomFieldCalibrationOffsetNumericUpDown.DecimalPlaces = 1;
            this.BottomFieldCalibrationOffsetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.BottomFieldCalibrationOffsetNumericUpDown, "BottomFieldCalibrationOffsetNumericUpDown");
            this.BottomFieldCalibrationOffsetNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.BottomFieldCalibrationOffsetNumericUpDown.Name = "BottomFieldCalibrationOffsetNumericUpDown";
            this.BottomFieldCalibrationOffsetNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.BottomFieldCalibrationOffsetNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TopFieldCalibrationGroupBox
            // 
            this.TopFieldCalibrationGroupBox.Controls.Add(this.TopOffsetLabel);
            this.TopFieldCalibrationGroupBox.Controls.Add(this.label8);
            this.TopFieldCalibrationGroupBox.Controls.Add(this.TopFieldCalibrationGainNumericUpDown);
            this.TopFieldCalibrationGroupBox.Controls.Add(this.TopFieldCalibrationOffsetNumericUpDown);
            resources.ApplyResources(this.TopFieldCalibrationGroupBox, "TopFieldCalibrationGroupBox");
            this.TopFieldCalibrationGroupBox.Name = "TopFieldCalibrationGroupBox";
            this.TopFieldCalibrationGroupBox.TabStop = false;
            // 
            // TopOffsetLabel
            // 
            resources.ApplyResources(this.TopOffsetLabel, "TopOffsetLabel");
            this.TopOffsetLabel.Name = "TopOffsetLabel";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // TopFieldCalibrationGainNumericUpDown
            // 
            this.TopFieldCalibrationGainNumericUpDown.DecimalPlaces = 5;
            this.TopFieldCalibrationGainNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            resources.ApplyResources(this.TopFieldCalibrationGainNumericUpDown, "TopFieldCalibrationGainNumericUpDown");
            this.TopFieldCalibrationGainNumericUpDown.Maximum = new decimal(new int[] {
            199999,
            0,
            0,
            327680});
            this.TopFieldCalibrationGainNumericUpDown.Name = "TopFieldCalibrationGainNumericUpDown";
            this.TopFieldCalibrationGainNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TopFieldCalibrationGainNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.TopFieldCalibrationGainNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TopFieldCalibrationOffsetNumericUpDown
            // 
            this.TopFieldCalibrationOffsetNumericUpDown.DecimalPlaces = 1;
            this.TopFieldCalibrationOffsetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.TopFieldCalibrationOffsetNumericUpDown, "TopFieldCalibrationOffsetNumericUpDown");
            this.TopFieldCalibrationOffsetNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.TopFieldCalibrationOffsetNumericUpDown.Name = "TopFieldCalibrationOffsetNumericUpDown";
            this.TopFieldCalibrationOffsetNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.TopFieldCalibrationOffsetNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // UsbCommunicationGroupBox
            // 
            this.UsbCommunicationGroupBox.Controls.Add(this.CheckSumCheckBox);
            resources.ApplyResources(this.UsbCommunicationGroupBox, "UsbCommunicationGroupBox");
            this.UsbCommunicationGroupBox.Name = "UsbCommunicationGroupBox";
            this.UsbCommunicationGroupBox.TabStop = false;
            // 
            // CheckSumCheckBox
            // 
            resources.ApplyResources(this.CheckSumCheckBox, "CheckSumCheckBox");
            this.CheckSumCheckBox.Name = "CheckSumCheckBox";
            this.CheckSumCheckBox.UseVisualStyleBackColor = true;
            this.CheckSumCheckBox.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // MultidropGroupBox
            // 
            this.MultidropGroupBox.Controls.Add(this.MultiDropNumericUpDown);
            this.MultidropGroupBox.Controls.Add(this.MultidropAddressLabel);
            resources.ApplyResources(this.MultidropGroupBox, "MultidropGroupBox");
            this.MultidropGroupBox.Name = "MultidropGroupBox";
            this.MultidropGroupBox.TabStop = false;
            // 
            // MultiDropNumericUpDown
            // 
            resources.ApplyResources(this.MultiDropNumericUpDown, "MultiDropNumericUpDown");
            this.MultiDropNumericUpDown.Maximum = new decimal(new int[] {
            79,
            0,
            0,
            0});
            this.MultiDropNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.MultiDropNumericUpDown.Name = "MultiDropNumericUpDown";
            this.MultiDropNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.MultiDropNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // MultidropAddressLabel
            // 
            resources.ApplyResources(this.MultidropAddressLabel, "MultidropAddressLabel");
            this.MultidropAddressLabel.Name = "MultidropAddressLabel";
            // 
            // DisplayTabPage
            // 
            this.DisplayTabPage.Controls.Add(this.GeneralGroupBox);
            this.DisplayTabPage.Controls.Add(this.VisualAlarmRangesGroupBox);
            resources.ApplyResources(this.DisplayTabPage, "DisplayTabPage");
            this.DisplayTabPage.Name = "DisplayTabPage";
            this.DisplayTabPage.UseVisualStyleBackColor = true;
            // 
            // GeneralGroupBox
            // 
            this.GeneralGroupBox.Controls.Add(this.DisplayTemperatureUnitComboBox);
            this.GeneralGroupBox.Controls.Add(this.TemperatureUnitLabel);
            this.GeneralGroupBox.Controls.Add(this.MainDisplaySourceComboBox);
            this.GeneralGroupBox.Controls.Add(this.MainDisplaySourceLoabel);
            resources.ApplyResources(this.GeneralGroupBox, "GeneralGroupBox");
            this.GeneralGroupBox.Name = "GeneralGroupBox";
            this.GeneralGroupBox.TabStop = false;
            // 
            // DisplayTemperatureUnitComboBox
            // 
            this.DisplayTemperatureUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DisplayTemperatureUnitComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.DisplayTemperatureUnitComboBox, "DisplayTemperatureUnitComboBox");
            this.DisplayTemperatureUnitComboBox.Name = "DisplayTemperatureUnitComboBox";
            // 
            // TemperatureUnitLabel
            // 
            resources.ApplyResources(this.TemperatureUnitLabel, "TemperatureUnitLabel");
            this.TemperatureUnitLabel.Name = "TemperatureUnitLabel";
            // 
            // MainDisplaySourceComboBox
            // 
            this.MainDisplaySourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MainDisplaySourceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.MainDisplaySourceComboBox, "MainDisplaySourceComboBox");
            this.MainDisplaySourceComboBox.Name = "MainDisplaySourceComboBox";
            // 
            // MainDisplaySourceLoabel
            // 
            resources.ApplyResources(this.MainDisplaySourceLoabel, "MainDisplaySourceLoabel");
            this.MainDisplaySourceLoabel.Name = "MainDisplaySourceLoabel";
            // 
            // VisualAlarmRangesGroupBox
            // 
            this.VisualAlarmRangesGroupBox.Controls.Add(this.RangePanel8);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.RangePanel7);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.RangePanel6);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.RangePanel5);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.VisualAlarmRangesSourceComboBox);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.RangePanel4);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.visualAlarmSourceLabel);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.RangePanel3);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.RangePanel2);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.RangePanel1);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.HeaderPanel);
            resources.ApplyResources(this.VisualAlarmRangesGroupBox, "VisualAlarmRangesGroupBox");
            this.VisualAlarmRangesGroupBox.Name = "VisualAlarmRangesGroupBox";
            this.VisualAlarmRangesGroupBox.TabStop = false;
            // 
            // RangePanel8
            // 
            this.RangePanel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RangePanel8.Controls.Add(this.redCheckBox8);
            this.RangePanel8.Controls.Add(this.greenCheckBox8);
            this.RangePanel8.Controls.Add(this.blueCheckBox8);
            this.RangePanel8.Controls.Add(this.TemperatureUnit2Label8);
            this.RangePanel8.Controls.Add(this.MaxRangeNumericUpDown8);
            this.RangePanel8.Controls.Add(this.TemperatureUnit1Label8);
            this.RangePanel8.Controls.Add(this.MinRangeNumericUpdown8);
            resources.ApplyResources(this.RangePanel8, "RangePanel8");
            this.RangePanel8.Name = "RangePanel8";
            // 
            // redCheckBox8
            // 
            resources.ApplyResources(this.redCheckBox8, "redCheckBox8");
            this.redCheckBox8.Name = "redCheckBox8";
            this.redCheckBox8.TabStop = false;
            this.redCheckBox8.UseVisualStyleBackColor = true;
            this.redCheckBox8.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // greenCheckBox8
            // 
            resources.ApplyResources(this.greenCheckBox8, "greenCheckBox8");
            this.greenCheckBox8.Name = "greenCheckBox8";
            this.greenCheckBox8.TabStop = false;
            this.greenCheckBox8.UseVisualStyleBackColor = true;
            this.greenCheckBox8.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // blueCheckBox8
            // 
            resources.ApplyResources(this.blueCheckBox8, "blueCheckBox8");
            this.blueCheckBox8.Name = "blueCheckBox8";
            this.blueCheckBox8.TabStop = false;
            this.blueCheckBox8.UseVisualStyleBackColor = true;
            this.blueCheckBox8.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // TemperatureUnit2Label8
            // 
            resources.ApplyResources(this.TemperatureUnit2Label8, "TemperatureUnit2Label8");
            this.TemperatureUnit2Label8.Name = "TemperatureUnit2Label8";
            this.TemperatureUnit2Label8.Tag = "-1";
            // 
            // MaxRangeNumericUpDown8
            // 
            this.MaxRangeNumericUpDown8.DecimalPlaces = 1;
            this.MaxRangeNumericUpDown8.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MaxRangeNumericUpDown8, "MaxRangeNumericUpDown8");
            this.MaxRangeNumericUpDown8.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MaxRangeNumericUpDown8.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MaxRangeNumericUpDown8.Name = "MaxRangeNumericUpDown8";
            this.MaxRangeNumericUpDown8.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MaxRangeNumericUpDown8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TemperatureUnit1Label8
            // 
            resources.ApplyResources(this.TemperatureUnit1Label8, "TemperatureUnit1Label8");
            this.TemperatureUnit1Label8.Name = "TemperatureUnit1Label8";
            this.TemperatureUnit1Label8.Tag = "-1";
            // 
            // MinRangeNumericUpdown8
            // 
            this.MinRangeNumericUpdown8.DecimalPlaces = 1;
            this.MinRangeNumericUpdown8.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MinRangeNumericUpdown8, "MinRangeNumericUpdown8");
            this.MinRangeNumericUpdown8.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MinRangeNumericUpdown8.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MinRangeNumericUpdown8.Name = "MinRangeNumericUpdown8";
            this.MinRangeNumericUpdown8.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MinRangeNumericUpdown8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // RangePanel7
            // 
            this.RangePanel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RangePanel7.Controls.Add(this.redCheckBox7);
            this.RangePanel7.Controls.Add(this.greenCheckBox7);
            this.RangePanel7.Controls.Add(this.blueCheckBox7);
            this.RangePanel7.Controls.Add(this.TemperatureUnit2Label7);
            this.RangePanel7.Controls.Add(this.MaxRangeNumericUpDown7);
            this.RangePanel7.Controls.Add(this.TemperatureUnit1Label7);
            this.RangePanel7.Controls.Add(this.MinRangeNumericUpdown7);
            resources.ApplyResources(this.RangePanel7, "RangePanel7");
            this.RangePanel7.Name = "RangePanel7";
            // 
            // redCheckBox7
            // 
            resources.ApplyResources(this.redCheckBox7, "redCheckBox7");
            this.redCheckBox7.Name = "redCheckBox7";
            this.redCheckBox7.TabStop = false;
            this.redCheckBox7.UseVisualStyleBackColor = true;
            this.redCheckBox7.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // greenCheckBox7
            // 
            resources.ApplyResources(this.greenCheckBox7, "greenCheckBox7");
            this.greenCheckBox7.Name = "greenCheckBox7";
            this.greenCheckBox7.TabStop = false;
            this.greenCheckBox7.UseVisualStyleBackColor = true;
            this.greenCheckBox7.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // blueCheckBox7
            // 
            resources.ApplyResources(this.blueCheckBox7, "blueCheckBox7");
            this.blueCheckBox7.Name = "blueCheckBox7";
            this.blueCheckBox7.TabStop = false;
            this.blueCheckBox7.UseVisualStyleBackColor = true;
            this.blueCheckBox7.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // TemperatureUnit2Label7
            // 
            resources.ApplyResources(this.TemperatureUnit2Label7, "TemperatureUnit2Label7");
            this.TemperatureUnit2Label7.Name = "TemperatureUnit2Label7";
            this.TemperatureUnit2Label7.Tag = "-1";
            // 
            // MaxRangeNumericUpDown7
            // 
            this.MaxRangeNumericUpDown7.DecimalPlaces = 1;
            this.MaxRangeNumericUpDown7.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MaxRangeNumericUpDown7, "MaxRangeNumericUpDown7");
            this.MaxRangeNumericUpDown7.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MaxRangeNumericUpDown7.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MaxRangeNumericUpDown7.Name = "MaxRangeNumericUpDown7";
            this.MaxRangeNumericUpDown7.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MaxRangeNumericUpDown7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TemperatureUnit1Label7
            // 
            resources.ApplyResources(this.TemperatureUnit1Label7, "TemperatureUnit1Label7");
            this.TemperatureUnit1Label7.Name = "TemperatureUnit1Label7";
            this.TemperatureUnit1Label7.Tag = "-1";
            // 
            // MinRangeNumericUpdown7
            // 
            this.MinRangeNumericUpdown7.DecimalPlaces = 1;
            this.MinRangeNumericUpdown7.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MinRangeNumericUpdown7, "MinRangeNumericUpdown7");
            this.MinRangeNumericUpdown7.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MinRangeNumericUpdown7.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MinRangeNumericUpdown7.Name = "MinRangeNumericUpdown7";
            this.MinRangeNumericUpdown7.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MinRangeNumericUpdown7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // RangePanel6
            // 
            this.RangePanel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RangePanel6.Controls.Add(this.redCheckBox6);
            this.RangePanel6.Controls.Add(this.greenCheckBox6);
            this.RangePanel6.Controls.Add(this.blueCheckBox6);
            this.RangePanel6.Controls.Add(this.TemperatureUnit2Label6);
            this.RangePanel6.Controls.Add(this.MaxRangeNumericUpDown6);
            this.RangePanel6.Controls.Add(this.TemperatureUnit1Label6);
            this.RangePanel6.Controls.Add(this.MinRangeNumericUpdown6);
            resources.ApplyResources(this.RangePanel6, "RangePanel6");
            this.RangePanel6.Name = "RangePanel6";
            // 
            // redCheckBox6
            // 
            resources.ApplyResources(this.redCheckBox6, "redCheckBox6");
            this.redCheckBox6.Name = "redCheckBox6";
            this.redCheckBox6.TabStop = false;
            this.redCheckBox6.UseVisualStyleBackColor = true;
            this.redCheckBox6.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // greenCheckBox6
            // 
            resources.ApplyResources(this.greenCheckBox6, "greenCheckBox6");
            this.greenCheckBox6.Name = "greenCheckBox6";
            this.greenCheckBox6.TabStop = false;
            this.greenCheckBox6.UseVisualStyleBackColor = true;
            this.greenCheckBox6.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // blueCheckBox6
            // 
            resources.ApplyResources(this.blueCheckBox6, "blueCheckBox6");
            this.blueCheckBox6.Name = "blueCheckBox6";
            this.blueCheckBox6.TabStop = false;
            this.blueCheckBox6.UseVisualStyleBackColor = true;
            this.blueCheckBox6.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // TemperatureUnit2Label6
            // 
            resources.ApplyResources(this.TemperatureUnit2Label6, "TemperatureUnit2Label6");
            this.TemperatureUnit2Label6.Name = "TemperatureUnit2Label6";
            this.TemperatureUnit2Label6.Tag = "-1";
            // 
            // MaxRangeNumericUpDown6
            // 
            this.MaxRangeNumericUpDown6.DecimalPlaces = 1;
            this.MaxRangeNumericUpDown6.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MaxRangeNumericUpDown6, "MaxRangeNumericUpDown6");
            this.MaxRangeNumericUpDown6.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MaxRangeNumericUpDown6.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MaxRangeNumericUpDown6.Name = "MaxRangeNumericUpDown6";
            this.MaxRangeNumericUpDown6.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MaxRangeNumericUpDown6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TemperatureUnit1Label6
            // 
            resources.ApplyResources(this.TemperatureUnit1Label6, "TemperatureUnit1Label6");
            this.TemperatureUnit1Label6.Name = "TemperatureUnit1Label6";
            this.TemperatureUnit1Label6.Tag = "-1";
            // 
            // MinRangeNumericUpdown6
            // 
            this.MinRangeNumericUpdown6.DecimalPlaces = 1;
            this.MinRangeNumericUpdown6.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MinRangeNumericUpdown6, "MinRangeNumericUpdown6");
            this.MinRangeNumericUpdown6.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MinRangeNumericUpdown6.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MinRangeNumericUpdown6.Name = "MinRangeNumericUpdown6";
            this.MinRangeNumericUpdown6.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MinRangeNumericUpdown6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // RangePanel5
            // 
            this.RangePanel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RangePanel5.Controls.Add(this.redCheckBox5);
            this.RangePanel5.Controls.Add(this.greenCheckBox5);
            this.RangePanel5.Controls.Add(this.blueCheckBox5);
            this.RangePanel5.Controls.Add(this.TemperatureUnit2Label5);
            this.RangePanel5.Controls.Add(this.MaxRangeNumericUpDown5);
            this.RangePanel5.Controls.Add(this.TemperatureUnit1Label5);
            this.RangePanel5.Controls.Add(this.MinRangeNumericUpdown5);
            resources.ApplyResources(this.RangePanel5, "RangePanel5");
            this.RangePanel5.Name = "RangePanel5";
            // 
            // redCheckBox5
            // 
            resources.ApplyResources(this.redCheckBox5, "redCheckBox5");
            this.redCheckBox5.Name = "redCheckBox5";
            this.redCheckBox5.TabStop = false;
            this.redCheckBox5.UseVisualStyleBackColor = true;
            this.redCheckBox5.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // greenCheckBox5
            // 
            resources.ApplyResources(this.greenCheckBox5, "greenCheckBox5");
            this.greenCheckBox5.Name = "greenCheckBox5";
            this.greenCheckBox5.TabStop = false;
            this.greenCheckBox5.UseVisualStyleBackColor = true;
            this.greenCheckBox5.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // blueCheckBox5
            // 
            resources.ApplyResources(this.blueCheckBox5, "blueCheckBox5");
            this.blueCheckBox5.Name = "blueCheckBox5";
            this.blueCheckBox5.TabStop = false;
            this.blueCheckBox5.UseVisualStyleBackColor = true;
            this.blueCheckBox5.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // TemperatureUnit2Label5
            // 
            resources.ApplyResources(this.TemperatureUnit2Label5, "TemperatureUnit2Label5");
            this.TemperatureUnit2Label5.Name = "TemperatureUnit2Label5";
            this.TemperatureUnit2Label5.Tag = "-1";
            // 
            // MaxRangeNumericUpDown5
            // 
            this.MaxRangeNumericUpDown5.DecimalPlaces = 1;
            this.MaxRangeNumericUpDown5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MaxRangeNumericUpDown5, "MaxRangeNumericUpDown5");
            this.MaxRangeNumericUpDown5.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MaxRangeNumericUpDown5.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MaxRangeNumericUpDown5.Name = "MaxRangeNumericUpDown5";
            this.MaxRangeNumericUpDown5.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MaxRangeNumericUpDown5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TemperatureUnit1Label5
            // 
            resources.ApplyResources(this.TemperatureUnit1Label5, "TemperatureUnit1Label5");
            this.TemperatureUnit1Label5.Name = "TemperatureUnit1Label5";
            this.TemperatureUnit1Label5.Tag = "-1";
            // 
            // MinRangeNumericUpdown5
            // 
            this.MinRangeNumericUpdown5.DecimalPlaces = 1;
            this.MinRangeNumericUpdown5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MinRangeNumericUpdown5, "MinRangeNumericUpdown5");
            this.MinRangeNumericUpdown5.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MinRangeNumericUpdown5.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MinRangeNumericUpdown5.Name = "MinRangeNumericUpdown5";
            this.MinRangeNumericUpdown5.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MinRangeNumericUpdown5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // VisualAlarmRangesSourceComboBox
            // 
            this.VisualAlarmRangesSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VisualAlarmRangesSourceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.VisualAlarmRangesSourceComboBox, "VisualAlarmRangesSourceComboBox");
            this.VisualAlarmRangesSourceComboBox.Name = "VisualAlarmRangesSourceComboBox";
            this.VisualAlarmRangesSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.VisualAlarmRangesSourceComboBox_SelectedIndexChanged);
            // 
            // RangePanel4
            // 
            this.RangePanel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RangePanel4.Controls.Add(this.redCheckBox4);
            this.RangePanel4.Controls.Add(this.greenCheckBox4);
            this.RangePanel4.Controls.Add(this.blueCheckBox4);
            this.RangePanel4.Controls.Add(this.TemperatureUnit2Label4);
            this.RangePanel4.Controls.Add(this.MaxRangeNumericUpDown4);
            this.RangePanel4.Controls.Add(this.TemperatureUnit1Label4);
            this.RangePanel4.Controls.Add(this.MinRangeNumericUpdown4);
            resources.ApplyResources(this.RangePanel4, "RangePanel4");
            this.RangePanel4.Name = "RangePanel4";
            // 
            // redCheckBox4
            // 
            resources.ApplyResources(this.redCheckBox4, "redCheckBox4");
            this.redCheckBox4.Name = "redCheckBox4";
            this.redCheckBox4.TabStop = false;
            this.redCheckBox4.UseVisualStyleBackColor = true;
            this.redCheckBox4.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // greenCheckBox4
            // 
            resources.ApplyResources(this.greenCheckBox4, "greenCheckBox4");
            this.greenCheckBox4.Name = "greenCheckBox4";
            this.greenCheckBox4.TabStop = false;
            this.greenCheckBox4.UseVisualStyleBackColor = true;
            this.greenCheckBox4.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // blueCheckBox4
            // 
            resources.ApplyResources(this.blueCheckBox4, "blueCheckBox4");
            this.blueCheckBox4.Name = "blueCheckBox4";
            this.blueCheckBox4.TabStop = false;
            this.blueCheckBox4.UseVisualStyleBackColor = true;
            this.blueCheckBox4.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // TemperatureUnit2Label4
            // 
            resources.ApplyResources(this.TemperatureUnit2Label4, "TemperatureUnit2Label4");
            this.TemperatureUnit2Label4.Name = "TemperatureUnit2Label4";
            this.TemperatureUnit2Label4.Tag = "-1";
            // 
            // MaxRangeNumericUpDown4
            // 
            this.MaxRangeNumericUpDown4.DecimalPlaces = 1;
            this.MaxRangeNumericUpDown4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MaxRangeNumericUpDown4, "MaxRangeNumericUpDown4");
            this.MaxRangeNumericUpDown4.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MaxRangeNumericUpDown4.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MaxRangeNumericUpDown4.Name = "MaxRangeNumericUpDown4";
            this.MaxRangeNumericUpDown4.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MaxRangeNumericUpDown4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TemperatureUnit1Label4
            // 
            resources.ApplyResources(this.TemperatureUnit1Label4, "TemperatureUnit1Label4");
            this.TemperatureUnit1Label4.Name = "TemperatureUnit1Label4";
            this.TemperatureUnit1Label4.Tag = "-1";
            // 
            // MinRangeNumericUpdown4
            // 
            this.MinRangeNumericUpdown4.DecimalPlaces = 1;
            this.MinRangeNumericUpdown4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MinRangeNumericUpdown4, "MinRangeNumericUpdown4");
            this.MinRangeNumericUpdown4.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MinRangeNumericUpdown4.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MinRangeNumericUpdown4.Name = "MinRangeNumericUpdown4";
            this.MinRangeNumericUpdown4.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MinRangeNumericUpdown4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // visualAlarmSourceLabel
            // 
            resources.ApplyResources(this.visualAlarmSourceLabel, "visualAlarmSourceLabel");
            this.visualAlarmSourceLabel.Name = "visualAlarmSourceLabel";
            // 
            // RangePanel3
            // 
            this.RangePanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RangePanel3.Controls.Add(this.redCheckBox3);
            this.RangePanel3.Controls.Add(this.greenCheckBox3);
            this.RangePanel3.Controls.Add(this.blueCheckBox3);
            this.RangePanel3.Controls.Add(this.TemperatureUnit2Label3);
            this.RangePanel3.Controls.Add(this.MaxRangeNumericUpDown3);
            this.RangePanel3.Controls.Add(this.TemperatureUnit1Label3);
            this.RangePanel3.Controls.Add(this.MinRangeNumericUpdown3);
            resources.ApplyResources(this.RangePanel3, "RangePanel3");
            this.RangePanel3.Name = "RangePanel3";
            // 
            // redCheckBox3
            // 
            resources.ApplyResources(this.redCheckBox3, "redCheckBox3");
            this.redCheckBox3.Name = "redCheckBox3";
            this.redCheckBox3.TabStop = false;
            this.redCheckBox3.UseVisualStyleBackColor = true;
            this.redCheckBox3.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // greenCheckBox3
            // 
            resources.ApplyResources(this.greenCheckBox3, "greenCheckBox3");
            this.greenCheckBox3.Name = "greenCheckBox3";
            this.greenCheckBox3.TabStop = false;
            this.greenCheckBox3.UseVisualStyleBackColor = true;
            this.greenCheckBox3.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // blueCheckBox3
            // 
            resources.ApplyResources(this.blueCheckBox3, "blueCheckBox3");
            this.blueCheckBox3.Name = "blueCheckBox3";
            this.blueCheckBox3.TabStop = false;
            this.blueCheckBox3.UseVisualStyleBackColor = true;
            this.blueCheckBox3.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // TemperatureUnit2Label3
            // 
            resources.ApplyResources(this.TemperatureUnit2Label3, "TemperatureUnit2Label3");
            this.TemperatureUnit2Label3.Name = "TemperatureUnit2Label3";
            this.TemperatureUnit2Label3.Tag = "-1";
            // 
            // MaxRangeNumericUpDown3
            // 
            this.MaxRangeNumericUpDown3.DecimalPlaces = 1;
            this.MaxRangeNumericUpDown3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MaxRangeNumericUpDown3, "MaxRangeNumericUpDown3");
            this.MaxRangeNumericUpDown3.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MaxRangeNumericUpDown3.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MaxRangeNumericUpDown3.Name = "MaxRangeNumericUpDown3";
            this.MaxRangeNumericUpDown3.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MaxRangeNumericUpDown3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TemperatureUnit1Label3
            // 
            resources.ApplyResources(this.TemperatureUnit1Label3, "TemperatureUnit1Label3");
            this.TemperatureUnit1Label3.Name = "TemperatureUnit1Label3";
            this.TemperatureUnit1Label3.Tag = "-1";
            // 
            // MinRangeNumericUpdown3
            // 
            this.MinRangeNumericUpdown3.DecimalPlaces = 1;
            this.MinRangeNumericUpdown3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MinRangeNumericUpdown3, "MinRangeNumericUpdown3");
            this.MinRangeNumericUpdown3.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MinRangeNumericUpdown3.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MinRangeNumericUpdown3.Name = "MinRangeNumericUpdown3";
            this.MinRangeNumericUpdown3.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MinRangeNumericUpdown3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // RangePanel2
            // 
            this.RangePanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RangePanel2.Controls.Add(this.redCheckBox2);
            this.RangePanel2.Controls.Add(this.greenCheckBox2);
            this.RangePanel2.Controls.Add(this.blueCheckBox2);
            this.RangePanel2.Controls.Add(this.TemperatureUnit2Label2);
            this.RangePanel2.Controls.Add(this.MaxRangeNumericUpDown2);
            this.RangePanel2.Controls.Add(this.TemperatureUnit1Label2);
            this.RangePanel2.Controls.Add(this.MinRangeNumericUpdown2);
            resources.ApplyResources(this.RangePanel2, "RangePanel2");
            this.RangePanel2.Name = "RangePanel2";
            // 
            // redCheckBox2
            // 
            resources.ApplyResources(this.redCheckBox2, "redCheckBox2");
            this.redCheckBox2.Name = "redCheckBox2";
            this.redCheckBox2.TabStop = false;
            this.redCheckBox2.UseVisualStyleBackColor = true;
            this.redCheckBox2.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // greenCheckBox2
            // 
            resources.ApplyResources(this.greenCheckBox2, "greenCheckBox2");
            this.greenCheckBox2.Name = "greenCheckBox2";
            this.greenCheckBox2.TabStop = false;
            this.greenCheckBox2.UseVisualStyleBackColor = true;
            this.greenCheckBox2.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // blueCheckBox2
            // 
            resources.ApplyResources(this.blueCheckBox2, "blueCheckBox2");
            this.blueCheckBox2.Name = "blueCheckBox2";
            this.blueCheckBox2.TabStop = false;
            this.blueCheckBox2.UseVisualStyleBackColor = true;
            this.blueCheckBox2.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // TemperatureUnit2Label2
            // 
            resources.ApplyResources(this.TemperatureUnit2Label2, "TemperatureUnit2Label2");
            this.TemperatureUnit2Label2.Name = "TemperatureUnit2Label2";
            this.TemperatureUnit2Label2.Tag = "-1";
            // 
            // MaxRangeNumericUpDown2
            // 
            this.MaxRangeNumericUpDown2.DecimalPlaces = 1;
            this.MaxRangeNumericUpDown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MaxRangeNumericUpDown2, "MaxRangeNumericUpDown2");
            this.MaxRangeNumericUpDown2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MaxRangeNumericUpDown2.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MaxRangeNumericUpDown2.Name = "MaxRangeNumericUpDown2";
            this.MaxRangeNumericUpDown2.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MaxRangeNumericUpDown2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TemperatureUnit1Label2
            // 
            resources.ApplyResources(this.TemperatureUnit1Label2, "TemperatureUnit1Label2");
            this.TemperatureUnit1Label2.Name = "TemperatureUnit1Label2";
            this.TemperatureUnit1Label2.Tag = "-1";
            // 
            // MinRangeNumericUpdown2
            // 
            this.MinRangeNumericUpdown2.DecimalPlaces = 1;
            this.MinRangeNumericUpdown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MinRangeNumericUpdown2, "MinRangeNumericUpdown2");
            this.MinRangeNumericUpdown2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MinRangeNumericUpdown2.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MinRangeNumericUpdown2.Name = "MinRangeNumericUpdown2";
            this.MinRangeNumericUpdown2.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MinRangeNumericUpdown2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // RangePanel1
            // 
            this.RangePanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RangePanel1.Controls.Add(this.redCheckBox1);
            this.RangePanel1.Controls.Add(this.greenCheckBox1);
            this.RangePanel1.Controls.Add(this.blueCheckBox1);
            this.RangePanel1.Controls.Add(this.TemperatureUnit2Label1);
            this.RangePanel1.Controls.Add(this.MaxRangeNumericUpDown1);
            this.RangePanel1.Controls.Add(this.TemperatureUnit1Label1);
            this.RangePanel1.Controls.Add(this.MinRangeNumericUpdown1);
            resources.ApplyResources(this.RangePanel1, "RangePanel1");
            this.RangePanel1.Name = "RangePanel1";
            // 
            // redCheckBox1
            // 
            resources.ApplyResources(this.redCheckBox1, "redCheckBox1");
            this.redCheckBox1.Name = "redCheckBox1";
            this.redCheckBox1.TabStop = false;
            this.redCheckBox1.UseVisualStyleBackColor = true;
            this.redCheckBox1.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // greenCheckBox1
            // 
            resources.ApplyResources(this.greenCheckBox1, "greenCheckBox1");
            this.greenCheckBox1.Name = "greenCheckBox1";
            this.greenCheckBox1.TabStop = false;
            this.greenCheckBox1.UseVisualStyleBackColor = true;
            this.greenCheckBox1.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // blueCheckBox1
            // 
            resources.ApplyResources(this.blueCheckBox1, "blueCheckBox1");
            this.blueCheckBox1.Name = "blueCheckBox1";
            this.blueCheckBox1.TabStop = false;
            this.blueCheckBox1.UseVisualStyleBackColor = true;
            this.blueCheckBox1.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // TemperatureUnit2Label1
            // 
            resources.ApplyResources(this.TemperatureUnit2Label1, "TemperatureUnit2Label1");
            this.TemperatureUnit2Label1.Name = "TemperatureUnit2Label1";
            this.TemperatureUnit2Label1.Tag = "-1";
            // 
            // MaxRangeNumericUpDown1
            // 
            this.MaxRangeNumericUpDown1.DecimalPlaces = 1;
            this.MaxRangeNumericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MaxRangeNumericUpDown1, "MaxRangeNumericUpDown1");
            this.MaxRangeNumericUpDown1.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MaxRangeNumericUpDown1.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MaxRangeNumericUpDown1.Name = "MaxRangeNumericUpDown1";
            this.MaxRangeNumericUpDown1.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MaxRangeNumericUpDown1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TemperatureUnit1Label1
            // 
            resources.ApplyResources(this.TemperatureUnit1Label1, "TemperatureUnit1Label1");
            this.TemperatureUnit1Label1.Name = "TemperatureUnit1Label1";
            this.TemperatureUnit1Label1.Tag = "-1";
            // 
            // MinRangeNumericUpdown1
            // 
            this.MinRangeNumericUpdown1.DecimalPlaces = 1;
            this.MinRangeNumericUpdown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.MinRangeNumericUpdown1, "MinRangeNumericUpdown1");
            this.MinRangeNumericUpdown1.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MinRangeNumericUpdown1.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.MinRangeNumericUpdown1.Name = "MinRangeNumericUpdown1";
            this.MinRangeNumericUpdown1.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MinRangeNumericUpdown1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HeaderPanel.Controls.Add(this.ToLabel);
            this.HeaderPanel.Controls.Add(this.pictureBox3);
            this.HeaderPanel.Controls.Add(this.FromLabel);
            this.HeaderPanel.Controls.Add(this.pictureBox2);
            this.HeaderPanel.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
            this.HeaderPanel.Name = "HeaderPanel";
            // 
            // ToLabel
            // 
            resources.ApplyResources(this.ToLabel, "ToLabel");
            this.ToLabel.Name = "ToLabel";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::CompactPlusConnect.Properties.Resources.RedCircle;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // FromLabel
            // 
            resources.ApplyResources(this.FromLabel, "FromLabel");
            this.FromLabel.Name = "FromLabel";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::CompactPlusConnect.Properties.Resources.GreenCircle1;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CompactPlusConnect.Properties.Resources.BlueCircle1;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // IOPinTabPage
            // 
            this.IOPinTabPage.Controls.Add(this.IOPin3GroupBox);
            this.IOPinTabPage.Controls.Add(this.IOPin1GroupBox);
            this.IOPinTabPage.Controls.Add(this.IOPin2GroupBox);
            resources.ApplyResources(this.IOPinTabPage, "IOPinTabPage");
            this.IOPinTabPage.Name = "IOPinTabPage";
            this.IOPinTabPage.UseVisualStyleBackColor = true;
            // 
            // IOPin3GroupBox
            // 
            this.IOPin3GroupBox.Controls.Add(this.ioPinControl3);
            resources.ApplyResources(this.IOPin3GroupBox, "IOPin3GroupBox");
            this.IOPin3GroupBox.Name = "IOPin3GroupBox";
            this.IOPin3GroupBox.TabStop = false;
            // 
            // ioPinControl3
            // 
            this.ioPinControl3.IOPinNumber = 2;
            resources.ApplyResources(this.ioPinControl3, "ioPinControl3");
            this.ioPinControl3.Name = "ioPinControl3";
            this.ioPinControl3.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // IOPin1GroupBox
            // 
            this.IOPin1GroupBox.Controls.Add(this.ioPinControl1);
            resources.ApplyResources(this.IOPin1GroupBox, "IOPin1GroupBox");
            this.IOPin1GroupBox.Name = "IOPin1GroupBox";
            this.IOPin1GroupBox.TabStop = false;
            // 
            // ioPinControl1
            // 
            this.ioPinControl1.IOPinNumber = 0;
            resources.ApplyResources(this.ioPinControl1, "ioPinControl1");
            this.ioPinControl1.Name = "ioPinControl1";
            this.ioPinControl1.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // IOPin2GroupBox
            // 
            this.IOPin2GroupBox.Controls.Add(this.ioPinControl2);
            resources.ApplyResources(this.IOPin2GroupBox, "IOPin2GroupBox");
            this.IOPin2GroupBox.Name = "IOPin2GroupBox";
            this.IOPin2GroupBox.TabStop = false;
            // 
            // ioPinControl2
            // 
            this.ioPinControl2.IOPinNumber = 1;
            resources.ApplyResources(this.ioPinControl2, "ioPinControl2");
            this.ioPinControl2.Name = "ioPinControl2";
            this.ioPinControl2.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.ioPinControl2.Load += new System.EventHandler(this.ioPinControl2_Load);
            // 
            // OutputTabPage
            // 
            this.OutputTabPage.Controls.Add(this.Output2GroupBox);
            this.OutputTabPage.Controls.Add(this.Output1GroupBox);
            resources.ApplyResources(this.OutputTabPage, "OutputTabPage");
            this.OutputTabPage.Name = "OutputTabPage";
            this.OutputTabPage.UseVisualStyleBackColor = true;
            // 
            // Output2GroupBox
            // 
            this.Output2GroupBox.Controls.Add(this.outputControl2);
            resources.ApplyResources(this.Output2GroupBox, "Output2GroupBox");
            this.Output2GroupBox.Name = "Output2GroupBox";
            this.Output2GroupBox.TabStop = false;
            // 
            // outputControl2
            // 
            resources.ApplyResources(this.outputControl2, "outputControl2");
            this.outputControl2.Name = "outputControl2";
            this.outputControl2.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // Output1GroupBox
            // 
            this.Output1GroupBox.Controls.Add(this.outputControl1);
            resources.ApplyResources(this.Output1GroupBox, "Output1GroupBox");
            this.Output1GroupBox.Name = "Output1GroupBox";
            this.Output1GroupBox.TabStop = false;
            // 
            // outputControl1
            // 
            resources.ApplyResources(this.outputControl1, "outputControl1");
            this.outputControl1.Name = "outputControl1";
            this.outputControl1.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // SignalProcessingTabPage
            // 
            this.SignalProcessingTabPage.Controls.Add(this.AttenuationTextBox);
            this.SignalProcessingTabPage.Controls.Add(this.AttenuationLabel);
            this.SignalProcessingTabPage.Controls.Add(this.NarrowBandTemperatureTextBox);
            this.SignalProcessingTabPage.Controls.Add(this.WideBandTemperatureTextBox);
            this.SignalProcessingTabPage.Controls.Add(this.RatioTemperatureTextBpx);
            this.SignalProcessingTabPage.Controls.Add(this.tRatioLUnitLabel);
            this.SignalProcessingTabPage.Controls.Add(this.smartGroupBox);
            this.SignalProcessingTabPage.Controls.Add(this.t2UnitLabel);
            this.SignalProcessingTabPage.Controls.Add(this.t1UnitLabel);
            this.SignalProcessingTabPage.Controls.Add(this.standardGroupBox);
            this.SignalProcessingTabPage.Controls.Add(this.RatioModeGroupBox);
            this.SignalProcessingTabPage.Controls.Add(this.EmissionGroupBox);
            this.SignalProcessingTabPage.Controls.Add(this.postProcessingGroupBox);
            resources.ApplyResources(this.SignalProcessingTabPage, "SignalProcessingTabPage");
            this.SignalProcessingTabPage.Name = "SignalProcessingTabPage";
            this.SignalProcessingTabPage.UseVisualStyleBackColor = true;
            // 
            // AttenuationTextBox
            // 
            resources.ApplyResources(this.AttenuationTextBox, "AttenuationTextBox");
            this.AttenuationTextBox.Name = "AttenuationTextBox";
            this.AttenuationTextBox.ReadOnly = true;
            this.AttenuationTextBox.Tag = "-1";
            // 
            // AttenuationLabel
            // 
            resources.ApplyResources(this.AttenuationLabel, "AttenuationLabel");
            this.AttenuationLabel.Name = "AttenuationLabel";
            // 
            // NarrowBandTemperatureTextBox
            // 
            resources.ApplyResources(this.NarrowBandTemperatureTextBox, "NarrowBandTemperatureTextBox");
            this.NarrowBandTemperatureTextBox.Name = "NarrowBandTemperatureTextBox";
            this.NarrowBandTemperatureTextBox.ReadOnly = true;
            this.NarrowBandTemperatureTextBox.Tag = "-1";
            // 
            // WideBandTemperatureTextBox
            // 
            resources.ApplyResources(this.WideBandTemperatureTextBox, "WideBandTemperatureTextBox");
            this.WideBandTemperatureTextBox.Name = "WideBandTemperatureTextBox";
            this.WideBandTemperatureTextBox.ReadOnly = true;
            this.WideBandTemperatureTextBox.Tag = "-1";
            // 
            // RatioTemperatureTextBpx
            // 
            resources.ApplyResources(this.RatioTemperatureTextBpx, "RatioTemperatureTextBpx");
            this.RatioTemperatureTextBpx.Name = "RatioTemperatureTextBpx";
            this.RatioTemperatureTextBpx.ReadOnly = true;
            this.RatioTemperatureTextBpx.Tag = "-1";
            // 
            // tRatioLUnitLabel
            // 
            resources.ApplyResources(this.tRatioLUnitLabel, "tRatioLUnitLabel");
            this.tRatioLUnitLabel.Name = "tRatioLUnitLabel";
            this.tRatioLUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // smartGroupBox
            // 
            this.smartGroupBox.Controls.Add(this.SmartRatioMeaserentOnOffButton);
            this.smartGroupBox.Controls.Add(this.TeachInButton);
            resources.ApplyResources(this.smartGroupBox, "smartGroupBox");
            this.smartGroupBox.Name = "smartGroupBox";
            this.smartGroupBox.TabStop = false;
            // 
            // SmartRatioMeaserentOnOffButton
            // 
            resources.ApplyResources(this.SmartRatioMeaserentOnOffButton, "SmartRatioMeaserentOnOffButton");
            this.SmartRatioMeaserentOnOffButton.Name = "SmartRatioMeaserentOnOffButton";
            this.SmartRatioMeaserentOnOffButton.UseVisualStyleBackColor = true;
            this.SmartRatioMeaserentOnOffButton.Click += new System.EventHandler(this.SmartRatioMeaserentOnOffButton_Click);
            // 
            // TeachInButton
            // 
            resources.ApplyResources(this.TeachInButton, "TeachInButton");
            this.TeachInButton.Name = "TeachInButton";
            this.TeachInButton.UseVisualStyleBackColor = true;
            this.TeachInButton.Click += new System.EventHandler(this.TeachInButton_Click);
            // 
            // t2UnitLabel
            // 
            resources.ApplyResources(this.t2UnitLabel, "t2UnitLabel");
            this.t2UnitLabel.Name = "t2UnitLabel";
            this.t2UnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // t1UnitLabel
            // 
            resources.ApplyResources(this.t1UnitLabel, "t1UnitLabel");
            this.t1UnitLabel.Name = "t1UnitLabel";
            this.t1UnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // standardGroupBox
            // 
            this.standardGroupBox.Controls.Add(this.ActualTemperatureNumericUpDown);
            this.standardGroupBox.Controls.Add(this.ActualTemperatureLabel);
            this.standardGroupBox.Controls.Add(this.CalculateSlopeButton);
            this.standardGroupBox.Controls.Add(this.emissivity2TextBox);
            this.standardGroupBox.Controls.Add(this.Emissivity2Label);
            this.standardGroupBox.Controls.Add(this.EmmissivityLabel);
            this.standardGroupBox.Controls.Add(this.SlopeLabel);
            this.standardGroupBox.Controls.Add(this.EmissivityNumericUpDown);
            this.standardGroupBox.Controls.Add(this.SlopeNumericUpDown);
            resources.ApplyResources(this.standardGroupBox, "standardGroupBox");
            this.standardGroupBox.Name = "standardGroupBox";
            this.standardGroupBox.TabStop = false;
            // 
            // ActualTemperatureNumericUpDown
            // 
            this.ActualTemperatureNumericUpDown.DecimalPlaces = 1;
            this.ActualTemperatureNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.ActualTemperatureNumericUpDown, "ActualTemperatureNumericUpDown");
            this.ActualTemperatureNumericUpDown.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.ActualTemperatureNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ActualTemperatureNumericUpDown.Name = "ActualTemperatureNumericUpDown";
            this.ActualTemperatureNumericUpDown.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // ActualTemperatureLabel
            // 
            resources.ApplyResources(this.ActualTemperatureLabel, "ActualTemperatureLabel");
            this.ActualTemperatureLabel.Name = "ActualTemperatureLabel";
            // 
            // CalculateSlopeButton
            // 
            resources.ApplyResources(this.CalculateSlopeButton, "CalculateSlopeButton");
            this.CalculateSlopeButton.Name = "CalculateSlopeButton";
            this.CalculateSlopeButton.UseVisualStyleBackColor = true;
            this.CalculateSlopeButton.Click += new System.EventHandler(this.CalculateSlopeButton_Click);
            // 
            // emissivity2TextBox
            // 
            resources.ApplyResources(this.emissivity2TextBox, "emissivity2TextBox");
            this.emissivity2TextBox.Name = "emissivity2TextBox";
            this.emissivity2TextBox.ReadOnly = true;
            // 
            // Emissivity2Label
            // 
            this.Emissivity2Label.AutoEllipsis = true;
            resources.ApplyResources(this.Emissivity2Label, "Emissivity2Label");
            this.Emissivity2Label.Name = "Emissivity2Label";
            // 
            // EmmissivityLabel
            // 
            this.EmmissivityLabel.AutoEllipsis = true;
            resources.ApplyResources(this.EmmissivityLabel, "EmmissivityLabel");
            this.EmmissivityLabel.Name = "EmmissivityLabel";
            // 
            // SlopeLabel
            // 
            resources.ApplyResources(this.SlopeLabel, "SlopeLabel");
            this.SlopeLabel.Name = "SlopeLabel";
            // 
            // EmissivityNumericUpDown
            // 
            this.EmissivityNumericUpDown.DecimalPlaces = 3;
            this.EmissivityNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.EmissivityNumericUpDown, "EmissivityNumericUpDown");
            this.EmissivityNumericUpDown.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            this.EmissivityNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.EmissivityNumericUpDown.Name = "EmissivityNumericUpDown";
            this.EmissivityNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.EmissivityNumericUpDown.ValueChanged += new System.EventHandler(this.EmissivityNumericUpDown_ValueChanged);
            // 
            // SlopeNumericUpDown
            // 
            this.SlopeNumericUpDown.DecimalPlaces = 3;
            this.SlopeNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.SlopeNumericUpDown, "SlopeNumericUpDown");
            this.SlopeNumericUpDown.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            65536});
            this.SlopeNumericUpDown.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            this.SlopeNumericUpDown.Name = "SlopeNumericUpDown";
            this.SlopeNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            this.SlopeNumericUpDown.ValueChanged += new System.EventHandler(this.SlopeNumericUpDown_ValueChanged);
            // 
            // RatioModeGroupBox
            // 
            this.RatioModeGroupBox.Controls.Add(this.SmartRatioRadioButton);
            this.RatioModeGroupBox.Controls.Add(this.standardRatioRadioButton);
            resources.ApplyResources(this.RatioModeGroupBox, "RatioModeGroupBox");
            this.RatioModeGroupBox.Name = "RatioModeGroupBox";
            this.RatioModeGroupBox.TabStop = false;
            // 
            // SmartRatioRadioButton
            // 
            resources.ApplyResources(this.SmartRatioRadioButton, "SmartRatioRadioButton");
            this.SmartRatioRadioButton.Name = "SmartRatioRadioButton";
            this.SmartRatioRadioButton.TabStop = true;
            this.SmartRatioRadioButton.UseVisualStyleBackColor = true;
            this.SmartRatioRadioButton.CheckedChanged += new System.EventHandler(this.SmartRatioRadioButton_CheckedChanged);
            // 
            // standardRatioRadioButton
            // 
            resources.ApplyResources(this.standardRatioRadioButton, "standardRatioRadioButton");
            this.standardRatioRadioButton.Name = "standardRatioRadioButton";
            this.standardRatioRadioButton.TabStop = true;
            this.standardRatioRadioButton.UseVisualStyleBackColor = true;
            this.standardRatioRadioButton.CheckedChanged += new System.EventHandler(this.standardRatioRadioButton_CheckedChanged);
            // 
            // EmissionGroupBox
            // 
            this.EmissionGroupBox.Controls.Add(this.minAttnLabel);
            this.EmissionGroupBox.Controls.Add(this.FixedMinAttnPanel);
            this.EmissionGroupBox.Controls.Add(this.MinAttnModeLabel);
            this.EmissionGroupBox.Controls.Add(this.MinAttenuationComboBox);
            this.EmissionGroupBox.Controls.Add(this.MinAttenuationNumericUpDown);
            this.EmissionGroupBox.Controls.Add(this.MaxAttenuationLabel);
            this.EmissionGroupBox.Controls.Add(this.MaxAttenuationFixedPanel);
            this.EmissionGroupBox.Controls.Add(this.MaxAttenuationModeLabel);
            this.EmissionGroupBox.Controls.Add(this.MaxAttenuationComboBox);
            this.EmissionGroupBox.Controls.Add(this.MaxAttenuationNumericUpDown);
            resources.ApplyResources(this.EmissionGroupBox, "EmissionGroupBox");
            this.EmissionGroupBox.Name = "EmissionGroupBox";
            this.EmissionGroupBox.TabStop = false;
            // 
            // minAttnLabel
            // 
            resources.ApplyResources(this.minAttnLabel, "minAttnLabel");
            this.minAttnLabel.Name = "minAttnLabel";
            // 
            // FixedMinAttnPanel
            // 
            this.FixedMinAttnPanel.Controls.Add(this.FixedMinAttnTratioValueLabel);
            this.FixedMinAttnPanel.Controls.Add(this.FixedMinAttnTRatioValueNumericUpDown);
            resources.ApplyResources(this.FixedMinAttnPanel, "FixedMinAttnPanel");
            this.FixedMinAttnPanel.Name = "FixedMinAttnPanel";
            // 
            // FixedMinAttnTRatioValueNumericUpDown
            // 
            this.FixedMinAttnTRatioValueNumericUpDown.DecimalPlaces = 1;
            this.FixedMinAttnTRatioValueNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.FixedMinAttnTRatioValueNumericUpDown, "FixedMinAttnTRatioValueNumericUpDown");
            this.FixedMinAttnTRatioValueNumericUpDown.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.FixedMinAttnTRatioValueNumericUpDown.Minimum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.FixedMinAttnTRatioValueNumericUpDown.Name = "FixedMinAttnTRatioValueNumericUpDown";
            this.FixedMinAttnTRatioValueNumericUpDown.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.FixedMinAttnTRatioValueNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // FixedMinAttnTratioValueLabel
            // 
            resources.ApplyResources(this.FixedMinAttnTratioValueLabel, "FixedMinAttnTratioValueLabel");
            this.FixedMinAttnTratioValueLabel.Name = "FixedMinAttnTratioValueLabel";
            this.FixedMinAttnTratioValueLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // MinAttnModeLabel
            // 
            resources.ApplyResources(this.MinAttnModeLabel, "MinAttnModeLabel");
            this.MinAttnModeLabel.Name = "MinAttnModeLabel";
            // 
            // MinAttenuationComboBox
            // 
            this.MinAttenuationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MinAttenuationComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.MinAttenuationComboBox, "MinAttenuationComboBox");
            this.MinAttenuationComboBox.Name = "MinAttenuationComboBox";
            this.MinAttenuationComboBox.SelectedIndexChanged += new System.EventHandler(this.MinAttnModeComboBox_SelectedIndexChanged);
            // 
            // MinAttenuationNumericUpDown
            // 
            this.MinAttenuationNumericUpDown.DecimalPlaces = 2;
            this.MinAttenuationNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.MinAttenuationNumericUpDown, "MinAttenuationNumericUpDown");
            this.MinAttenuationNumericUpDown.Name = "MinAttenuationNumericUpDown";
            this.MinAttenuationNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // MaxAttenuationLabel
            // 
            resources.ApplyResources(this.MaxAttenuationLabel, "MaxAttenuationLabel");
            this.MaxAttenuationLabel.Name = "MaxAttenuationLabel";
            // 
            // MaxAttenuationFixedPanel
            // 
            this.MaxAttenuationFixedPanel.Controls.Add(this.FixedTRatioValueUnitLabel);
            this.MaxAttenuationFixedPanel.Controls.Add(this.FixedTRatioValueNumericUpDown);
            resources.ApplyResources(this.MaxAttenuationFixedPanel, "MaxAttenuationFixedPanel");
            this.MaxAttenuationFixedPanel.Name = "MaxAttenuationFixedPanel";
            // 
            // FixedTRatioValueNumericUpDown
            // 
            this.FixedTRatioValueNumericUpDown.DecimalPlaces = 1;
            this.FixedTRatioValueNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.FixedTRatioValueNumericUpDown, "FixedTRatioValueNumericUpDown");
            this.FixedTRatioValueNumericUpDown.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.FixedTRatioValueNumericUpDown.Minimum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.FixedTRatioValueNumericUpDown.Name = "FixedTRatioValueNumericUpDown";
            this.FixedTRatioValueNumericUpDown.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.FixedTRatioValueNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.FixedTRatioValueNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // FixedTRatioValueUnitLabel
            // 
            resources.ApplyResources(this.FixedTRatioValueUnitLabel, "FixedTRatioValueUnitLabel");
            this.FixedTRatioValueUnitLabel.Name = "FixedTRatioValueUnitLabel";
            this.FixedTRatioValueUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // MaxAttenuationModeLabel
            // 
            resources.ApplyResources(this.MaxAttenuationModeLabel, "MaxAttenuationModeLabel");
            this.MaxAttenuationModeLabel.Name = "MaxAttenuationModeLabel";
            // 
            // MaxAttenuationComboBox
            // 
            this.MaxAttenuationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MaxAttenuationComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.MaxAttenuationComboBox, "MaxAttenuationComboBox");
            this.MaxAttenuationComboBox.Name = "MaxAttenuationComboBox";
            this.MaxAttenuationComboBox.SelectedIndexChanged += new System.EventHandler(this.MaxAttenuationComboBox_SelectedIndexChanged);
            // 
            // MaxAttenuationNumericUpDown
            // 
            this.MaxAttenuationNumericUpDown.DecimalPlaces = 2;
            this.MaxAttenuationNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.MaxAttenuationNumericUpDown, "MaxAttenuationNumericUpDown");
            this.MaxAttenuationNumericUpDown.Name = "MaxAttenuationNumericUpDown";
            this.MaxAttenuationNumericUpDown.Value = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.MaxAttenuationNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.MaxAttenuationNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // postProcessingGroupBox
            // 
            this.postProcessingGroupBox.Controls.Add(this.ProcessSourceComboBox);
            this.postProcessingGroupBox.Controls.Add(this.ProcessSourceLabel);
            this.postProcessingGroupBox.Controls.Add(this.AveragingGroupbox);
            this.postProcessingGroupBox.Controls.Add(this.HoldGroupbox);
            resources.ApplyResources(this.postProcessingGroupBox, "postProcessingGroupBox");
            this.postProcessingGroupBox.Name = "postProcessingGroupBox";
            this.postProcessingGroupBox.TabStop = false;
            // 
            // ProcessSourceComboBox
            // 
            this.ProcessSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProcessSourceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.ProcessSourceComboBox, "ProcessSourceComboBox");
            this.ProcessSourceComboBox.Name = "ProcessSourceComboBox";
            this.ProcessSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // ProcessSourceLabel
            // 
            resources.ApplyResources(this.ProcessSourceLabel, "ProcessSourceLabel");
            this.ProcessSourceLabel.Name = "ProcessSourceLabel";
            // 
            // AveragingGroupbox
            // 
            this.AveragingGroupbox.Controls.Add(this.smartAveragingHysteresisUnitLabel);
            this.AveragingGroupbox.Controls.Add(this.SmartAveragingThresholdNumericUpDown);
            this.AveragingGroupbox.Controls.Add(this.AveragingModeComboBox);
            this.AveragingGroupbox.Controls.Add(this.averagingModeLabel);
            this.AveragingGroupbox.Controls.Add(this.AveragingTimeNumericUpDown);
            this.AveragingGroupbox.Controls.Add(this.AveragingTimeLabel);
            resources.ApplyResources(this.AveragingGroupbox, "AveragingGroupbox");
            this.AveragingGroupbox.Name = "AveragingGroupbox";
            this.AveragingGroupbox.TabStop = false;
            // 
            // smartAveragingHysteresisUnitLabel
            // 
            resources.ApplyResources(this.smartAveragingHysteresisUnitLabel, "smartAveragingHysteresisUnitLabel");
            this.smartAveragingHysteresisUnitLabel.Name = "smartAveragingHysteresisUnitLabel";
            this.smartAveragingHysteresisUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // SmartAveragingThresholdNumericUpDown
            // 
            this.SmartAveragingThresholdNumericUpDown.DecimalPlaces = 1;
            this.SmartAveragingThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.SmartAveragingThresholdNumericUpDown, "SmartAveragingThresholdNumericUpDown");
            this.SmartAveragingThresholdNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.SmartAveragingThresholdNumericUpDown.Name = "SmartAveragingThresholdNumericUpDown";
            this.SmartAveragingThresholdNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.SmartAveragingThresholdNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // AveragingModeComboBox
            // 
            this.AveragingModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AveragingModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.AveragingModeComboBox, "AveragingModeComboBox");
            this.AveragingModeComboBox.Name = "AveragingModeComboBox";
            this.AveragingModeComboBox.SelectedIndexChanged += new System.EventHandler(this.AveragingModeComboBox_SelectedIndexChanged_1);
            // 
            // averagingModeLabel
            // 
            resources.ApplyResources(this.averagingModeLabel, "averagingModeLabel");
            this.averagingModeLabel.Name = "averagingModeLabel";
            // 
            // AveragingTimeNumericUpDown
            // 
            this.AveragingTimeNumericUpDown.DecimalPlaces = 3;
            this.AveragingTimeNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.AveragingTimeNumericUpDown, "AveragingTimeNumericUpDown");
            this.AveragingTimeNumericUpDown.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            0});
            this.AveragingTimeNumericUpDown.Name = "AveragingTimeNumericUpDown";
            this.AveragingTimeNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.AveragingTimeNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // AveragingTimeLabel
            // 
            resources.ApplyResources(this.AveragingTimeLabel, "AveragingTimeLabel");
            this.AveragingTimeLabel.Name = "AveragingTimeLabel";
            // 
            // HoldGroupbox
            // 
            this.HoldGroupbox.Controls.Add(this.holdHysteresisUnitLabel);
            this.HoldGroupbox.Controls.Add(this.holdThresholdUnitLabel);
            this.HoldGroupbox.Controls.Add(this.holdInfiniteTimeCheckBox);
            this.HoldGroupbox.Controls.Add(this.HoldHysteresisNumericUpDown);
            this.HoldGroupbox.Controls.Add(this.HoldThresholdNumericUpDown);
            this.HoldGroupbox.Controls.Add(this.holdtimeNumericUpDown);
            this.HoldGroupbox.Controls.Add(this.HoldtimeLabel);
            this.HoldGroupbox.Controls.Add(this.HoldModeCombobox);
            this.HoldGroupbox.Controls.Add(this.HoldmodeLabel);
            resources.ApplyResources(this.HoldGroupbox, "HoldGroupbox");
            this.HoldGroupbox.Name = "HoldGroupbox";
            this.HoldGroupbox.TabStop = false;
            // 
            // holdHysteresisUnitLabel
            // 
            resources.ApplyResources(this.holdHysteresisUnitLabel, "holdHysteresisUnitLabel");
            this.holdHysteresisUnitLabel.Name = "holdHysteresisUnitLabel";
            this.holdHysteresisUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // holdThresholdUnitLabel
            // 
            resources.ApplyResources(this.holdThresholdUnitLabel, "holdThresholdUnitLabel");
            this.holdThresholdUnitLabel.Name = "holdThresholdUnitLabel";
            this.holdThresholdUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // holdInfiniteTimeCheckBox
            // 
            resources.ApplyResources(this.holdInfiniteTimeCheckBox, "holdInfiniteTimeCheckBox");
            this.holdInfiniteTimeCheckBox.Name = "holdInfiniteTimeCheckBox";
            this.holdInfiniteTimeCheckBox.UseVisualStyleBackColor = true;
            this.holdInfiniteTimeCheckBox.CheckedChanged += new System.EventHandler(this.holdInfiniteTimeCheckBox_CheckedChanged);
            // 
            // HoldHysteresisNumericUpDown
            // 
            this.HoldHysteresisNumericUpDown.DecimalPlaces = 1;
            this.HoldHysteresisNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.HoldHysteresisNumericUpDown, "HoldHysteresisNumericUpDown");
            this.HoldHysteresisNumericUpDown.Name = "HoldHysteresisNumericUpDown";
            this.HoldHysteresisNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.HoldHysteresisNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // HoldThresholdNumericUpDown
            // 
            this.HoldThresholdNumericUpDown.DecimalPlaces = 1;
            this.HoldThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.HoldThresholdNumericUpDown, "HoldThresholdNumericUpDown");
            this.HoldThresholdNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.HoldThresholdNumericUpDown.Name = "HoldThresholdNumericUpDown";
            this.HoldThresholdNumericUpDown.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.HoldThresholdNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.HoldThresholdNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // holdtimeNumericUpDown
            // 
            this.holdtimeNumericUpDown.DecimalPlaces = 3;
            this.holdtimeNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.holdtimeNumericUpDown, "holdtimeNumericUpDown");
            this.holdtimeNumericUpDown.Name = "holdtimeNumericUpDown";
            this.holdtimeNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.holdtimeNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // HoldtimeLabel
            // 
            resources.ApplyResources(this.HoldtimeLabel, "HoldtimeLabel");
            this.HoldtimeLabel.Name = "HoldtimeLabel";
            // 
            // HoldModeCombobox
            // 
            this.HoldModeCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HoldModeCombobox.FormattingEnabled = true;
            resources.ApplyResources(this.HoldModeCombobox, "HoldModeCombobox");
            this.HoldModeCombobox.Name = "HoldModeCombobox";
            this.HoldModeCombobox.SelectedIndexChanged += new System.EventHandler(this.HoldModeCombobox_SelectedIndexChanged);
            // 
            // HoldmodeLabel
            // 
            resources.ApplyResources(this.HoldmodeLabel, "HoldmodeLabel");
            this.HoldmodeLabel.Name = "HoldmodeLabel";
            // 
            // ParameterTabControl
            // 
            resources.ApplyResources(this.ParameterTabControl, "ParameterTabControl");
            this.ParameterTabControl.Controls.Add(this.SignalProcessingTabPage);
            this.ParameterTabControl.Controls.Add(this.OutputTabPage);
            this.ParameterTabControl.Controls.Add(this.IOPinTabPage);
            this.ParameterTabControl.Controls.Add(this.DisplayTabPage);
            this.ParameterTabControl.Controls.Add(this.AdvancedSettingsTabPage);
            this.ParameterTabControl.Controls.Add(this.fieldCalibrationTabPage);
            this.ParameterTabControl.Name = "ParameterTabControl";
            this.ParameterTabControl.SelectedIndex = 0;
            // 
            // fieldCalibrationTabPage
            // 
            this.fieldCalibrationTabPage.Controls.Add(this.DistiFieldCalibrationChart);
            this.fieldCalibrationTabPage.Controls.Add(this.lastValueFieldCalibrationButton);
            this.fieldCalibrationTabPage.Controls.Add(this.p2FieldCalibrationGroupBox);
            this.fieldCalibrationTabPage.Controls.Add(this.p1FieldCalibrationGroupBox);
            this.fieldCalibrationTabPage.Controls.Add(this.DistiFieldCalibrationGroupBox);
            resources.ApplyResources(this.fieldCalibrationTabPage, "fieldCalibrationTabPage");
            this.fieldCalibrationTabPage.Name = "fieldCalibrationTabPage";
            this.fieldCalibrationTabPage.UseVisualStyleBackColor = true;
            // 
            // DistiFieldCalibrationChart
            // 
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisY.MajorGrid.Enabled = false;
            chartArea2.Name = "ChartArea1";
            this.DistiFieldCalibrationChart.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.DistiFieldCalibrationChart.Legends.Add(legend2);
            resources.ApplyResources(this.DistiFieldCalibrationChart, "DistiFieldCalibrationChart");
            this.DistiFieldCalibrationChart.Name = "DistiFieldCalibrationChart";
            series9.ChartArea = "ChartArea1";
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series9.Legend = "Legend1";
            series9.Name = "Set Temeprature";
            series9.Points.Add(dataPoint9);
            series9.Points.Add(dataPoint10);
            series10.ChartArea = "ChartArea1";
            series10.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series10.Legend = "Legend1";
            series10.Name = "Actual Ratio Temperature";
            series10.Points.Add(dataPoint11);
            series10.Points.Add(dataPoint12);
            series11.ChartArea = "ChartArea1";
            series11.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series11.Legend = "Legend1";
            series11.Name = "Actual T1 Temperature";
            series11.Points.Add(dataPoint13);
            series11.Points.Add(dataPoint14);
            series12.ChartArea = "ChartArea1";
            series12.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series12.Legend = "Legend1";
            series12.Name = "Actual T2 Temperature";
            series12.Points.Add(dataPoint15);
            series12.Points.Add(dataPoint16);
            series13.ChartArea = "ChartArea1";
            series13.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series13.IsVisibleInLegend = false;
            series13.Legend = "Legend1";
            series13.Name = "Set Temperature Points";
            series14.ChartArea = "ChartArea1";
            series14.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series14.IsVisibleInLegend = false;
            series14.Legend = "Legend1";
            series14.Name = "Actual Ratio Temperature Points";
            series15.ChartArea = "ChartArea1";
            series15.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series15.IsVisibleInLegend = false;
            series15.Legend = "Legend1";
            series15.Name = "Actual T1 Temperature Points";
            series16.ChartArea = "ChartArea1";
            series16.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series16.IsVisibleInLegend = false;
            series16.Legend = "Legend1";
            series16.Name = "Actual T2 Temperature Points";
            this.DistiFieldCalibrationChart.Series.Add(series9);
            this.DistiFieldCalibrationChart.Series.Add(series10);
            this.DistiFieldCalibrationChart.Series.Add(series11);
            this.DistiFieldCalibrationChart.Series.Add(series12);
            this.DistiFieldCalibrationChart.Series.Add(series13);
            this.DistiFieldCalibrationChart.Series.Add(series14);
            this.DistiFieldCalibrationChart.Series.Add(series15);
            this.DistiFieldCalibrationChart.Series.Add(series16);
            // 
            // lastValueFieldCalibrationButton
            // 
            resources.ApplyResources(this.lastValueFieldCalibrationButton, "lastValueFieldCalibrationButton");
            this.lastValueFieldCalibrationButton.Name = "lastValueFieldCalibrationButton";
            this.lastValueFieldCalibrationButton.UseVisualStyleBackColor = true;
            this.lastValueFieldCalibrationButton.Click += new System.EventHandler(this.lastValueFieldCalibrationButton_Click);
            // 
            // p2FieldCalibrationGroupBox
            // 
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2ActualT2NumericUpDown);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2ActualT1NumericUpDown);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2ActualRatioNumericUpDown);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2SetNumericUpDown);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2ActualT2UnitLabel);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2ActualT1UnitLabel);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2ActualRatioUnitLabel);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2SetUnitLabel);
            resources.ApplyResources(this.p2FieldCalibrationGroupBox, "p2FieldCalibrationGroupBox");
            this.p2FieldCalibrationGroupBox.Name = "p2FieldCalibrationGroupBox";
            this.p2FieldCalibrationGroupBox.TabStop = false;
            // 
            // p2ActualT2NumericUpDown
            // 
            this.p2ActualT2NumericUpDown.DecimalPlaces = 1;
            this.p2ActualT2NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p2ActualT2NumericUpDown, "p2ActualT2NumericUpDown");
            this.p2ActualT2NumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p2ActualT2NumericUpDown.Name = "p2ActualT2NumericUpDown";
            this.p2ActualT2NumericUpDown.ValueChanged += new System.EventHandler(this.DistiFieldCalibrationPoints_ValueChanged);
            // 
            // p2ActualT1NumericUpDown
            // 
            this.p2ActualT1NumericUpDown.DecimalPlaces = 1;
            this.p2ActualT1NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p2ActualT1NumericUpDown, "p2ActualT1NumericUpDown");
            this.p2ActualT1NumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p2ActualT1NumericUpDown.Name = "p2ActualT1NumericUpDown";
            this.p2ActualT1NumericUpDown.ValueChanged += new System.EventHandler(this.DistiFieldCalibrationPoints_ValueChanged);
            // 
            // p2ActualRatioNumericUpDown
            // 
            this.p2ActualRatioNumericUpDown.DecimalPlaces = 1;
            this.p2ActualRatioNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p2ActualRatioNumericUpDown, "p2ActualRatioNumericUpDown");
            this.p2ActualRatioNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p2ActualRatioNumericUpDown.Name = "p2ActualRatioNumericUpDown";
            this.p2ActualRatioNumericUpDown.ValueChanged += new System.EventHandler(this.DistiFieldCalibrationPoints_ValueChanged);
            // 
            // p2SetNumericUpDown
            // 
            this.p2SetNumericUpDown.DecimalPlaces = 1;
            this.p2SetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p2SetNumericUpDown, "p2SetNumericUpDown");
            this.p2SetNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p2SetNumericUpDown.Name = "p2SetNumericUpDown";
            this.p2SetNumericUpDown.ValueChanged += new System.EventHandler(this.DistiFieldCalibrationPoints_ValueChanged);
            // 
            // p2ActualT2UnitLabel
            // 
            resources.ApplyResources(this.p2ActualT2UnitLabel, "p2ActualT2UnitLabel");
            this.p2ActualT2UnitLabel.Name = "p2ActualT2UnitLabel";
            this.p2ActualT2UnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // p2ActualT1UnitLabel
            // 
            resources.ApplyResources(this.p2ActualT1UnitLabel, "p2ActualT1UnitLabel");
            this.p2ActualT1UnitLabel.Name = "p2ActualT1UnitLabel";
            this.p2ActualT1UnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // p2ActualRatioUnitLabel
            // 
            resources.ApplyResources(this.p2ActualRatioUnitLabel, "p2ActualRatioUnitLabel");
            this.p2ActualRatioUnitLabel.Name = "p2ActualRatioUnitLabel";
            this.p2ActualRatioUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // p2SetUnitLabel
            // 
            resources.ApplyResources(this.p2SetUnitLabel, "p2SetUnitLabel");
            this.p2SetUnitLabel.Name = "p2SetUnitLabel";
            this.p2SetUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // p1FieldCalibrationGroupBox
            // 
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1ActualT2NumericUpDown);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1ActualT1NumericUpDown);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1ActualRatioNumericUpDown);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1SetNumericUpDown);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1ActualT2UnitLabel);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1ActualT1UnitLabel);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1ActualRatioUnitLabel);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1SetUnitLabel);
            resources.ApplyResources(this.p1FieldCalibrationGroupBox, "p1FieldCalibrationGroupBox");
            this.p1FieldCalibrationGroupBox.Name = "p1FieldCalibrationGroupBox";
            this.p1FieldCalibrationGroupBox.TabStop = false;
            // 
            // p1ActualT2NumericUpDown
            // 
            this.p1ActualT2NumericUpDown.DecimalPlaces = 1;
            this.p1ActualT2NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p1ActualT2NumericUpDown, "p1ActualT2NumericUpDown");
            this.p1ActualT2NumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p1ActualT2NumericUpDown.Name = "p1ActualT2NumericUpDown";
            this.p1ActualT2NumericUpDown.ValueChanged += new System.EventHandler(this.DistiFieldCalibrationPoints_ValueChanged);
            // 
            // p1ActualT1NumericUpDown
            // 
            this.p1ActualT1NumericUpDown.DecimalPlaces = 1;
            this.p1ActualT1NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p1ActualT1NumericUpDown, "p1ActualT1NumericUpDown");
            this.p1ActualT1NumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p1ActualT1NumericUpDown.Name = "p1ActualT1NumericUpDown";
            this.p1ActualT1NumericUpDown.ValueChanged += new System.EventHandler(this.DistiFieldCalibrationPoints_ValueChanged);
            // 
            // p1ActualRatioNumericUpDown
            // 
            this.p1ActualRatioNumericUpDown.DecimalPlaces = 1;
            this.p1ActualRatioNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p1ActualRatioNumericUpDown, "p1ActualRatioNumericUpDown");
            this.p1ActualRatioNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p1ActualRatioNumericUpDown.Name = "p1ActualRatioNumericUpDown";
            this.p1ActualRatioNumericUpDown.ValueChanged += new System.EventHandler(this.DistiFieldCalibrationPoints_ValueChanged);
            // 
            // p1SetNumericUpDown
            // 
            this.p1SetNumericUpDown.DecimalPlaces = 1;
            this.p1SetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p1SetNumericUpDown, "p1SetNumericUpDown");
            this.p1SetNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p1SetNumericUpDown.Name = "p1SetNumericUpDown";
            this.p1SetNumericUpDown.ValueChanged += new System.EventHandler(this.DistiFieldCalibrationPoints_ValueChanged);
            // 
            // p1ActualT2UnitLabel
            // 
            resources.ApplyResources(this.p1ActualT2UnitLabel, "p1ActualT2UnitLabel");
            this.p1ActualT2UnitLabel.Name = "p1ActualT2UnitLabel";
            this.p1ActualT2UnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // p1ActualT1UnitLabel
            // 
            resources.ApplyResources(this.p1ActualT1UnitLabel, "p1ActualT1UnitLabel");
            this.p1ActualT1UnitLabel.Name = "p1ActualT1UnitLabel";
            this.p1ActualT1UnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // p1ActualRatioUnitLabel
            // 
            resources.ApplyResources(this.p1ActualRatioUnitLabel, "p1ActualRatioUnitLabel");
            this.p1ActualRatioUnitLabel.Name = "p1ActualRatioUnitLabel";
            this.p1ActualRatioUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // p1SetUnitLabel
            // 
            resources.ApplyResources(this.p1SetUnitLabel, "p1SetUnitLabel");
            this.p1SetUnitLabel.Name = "p1SetUnitLabel";
            this.p1SetUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // DistiFieldCalibrationGroupBox
            // 
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.fieldCalibrationModeComboBox);
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.ModeDistriLabel);
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.ratioDistiGroupBox);
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.bottomDistriGroupBox);
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.topDistiGroupBox);
            resources.ApplyResources(this.DistiFieldCalibrationGroupBox, "DistiFieldCalibrationGroupBox");
            this.DistiFieldCalibrationGroupBox.Name = "DistiFieldCalibrationGroupBox";
            this.DistiFieldCalibrationGroupBox.TabStop = false;
            // 
            // fieldCalibrationModeComboBox
            // 
            this.fieldCalibrationModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.fieldCalibrationModeComboBox, "fieldCalibrationModeComboBox");
            this.fieldCalibrationModeComboBox.Name = "fieldCalibrationModeComboBox";
            this.fieldCalibrationModeComboBox.SelectedIndexChanged += new System.EventHandler(this.DistiFieldCalibrationModeComboBox_SelectedIndexChanged);
            // 
            // ModeDistriLabel
            // 
            resources.ApplyResources(this.ModeDistriLabel, "ModeDistriLabel");
            this.ModeDistriLabel.Name = "ModeDistriLabel";
            // 
            // ratioDistiGroupBox
            // 
            this.ratioDistiGroupBox.Controls.Add(this.ratioOffsetDistriLabel);
            this.ratioDistiGroupBox.Controls.Add(this.ratioGainDistiLabel);
            this.ratioDistiGroupBox.Controls.Add(this.ratioGainDistiNumericUpDown);
            this.ratioDistiGroupBox.Controls.Add(this.ratioOffsetDistiNumericUpDown);
            resources.ApplyResources(this.ratioDistiGroupBox, "ratioDistiGroupBox");
            this.ratioDistiGroupBox.Name = "ratioDistiGroupBox";
            this.ratioDistiGroupBox.TabStop = false;
            // 
            // ratioOffsetDistriLabel
            // 
            resources.ApplyResources(this.ratioOffsetDistriLabel, "ratioOffsetDistriLabel");
            this.ratioOffsetDistriLabel.Name = "ratioOffsetDistriLabel";
            // 
            // ratioGainDistiLabel
            // 
            resources.ApplyResources(this.ratioGainDistiLabel, "ratioGainDistiLabel");
            this.ratioGainDistiLabel.Name = "ratioGainDistiLabel";
            // 
            // ratioGainDistiNumericUpDown
            // 
            this.ratioGainDistiNumericUpDown.DecimalPlaces = 5;
            this.ratioGainDistiNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            resources.ApplyResources(this.ratioGainDistiNumericUpDown, "ratioGainDistiNumericUpDown");
            this.ratioGainDistiNumericUpDown.Maximum = new decimal(new int[] {
            199999,
            0,
            0,
            327680});
            this.ratioGainDistiNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.ratioGainDistiNumericUpDown.Name = "ratioGainDistiNumericUpDown";
            this.ratioGainDistiNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ratioGainDistiNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.ratioGainDistiNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // ratioOffsetDistiNumericUpDown
            // 
            this.ratioOffsetDistiNumericUpDown.DecimalPlaces = 1;
            this.ratioOffsetDistiNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.ratioOffsetDistiNumericUpDown, "ratioOffsetDistiNumericUpDown");
            this.ratioOffsetDistiNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.ratioOffsetDistiNumericUpDown.Name = "ratioOffsetDistiNumericUpDown";
            this.ratioOffsetDistiNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.ratioOffsetDistiNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // bottomDistriGroupBox
            // 
            this.bottomDistriGroupBox.Controls.Add(this.bottomOffsetDistiLabel);
            this.bottomDistriGroupBox.Controls.Add(this.bottomGainDistiLAbel);
            this.bottomDistriGroupBox.Controls.Add(this.bottomGainDistiNumericUpDown);
            this.bottomDistriGroupBox.Controls.Add(this.bottomOffsetDistiNumericUpDown);
            resources.ApplyResources(this.bottomDistriGroupBox, "bottomDistriGroupBox");
            this.bottomDistriGroupBox.Name = "bottomDistriGroupBox";
            this.bottomDistriGroupBox.TabStop = false;
            // 
            // bottomOffsetDistiLabel
            // 
            resources.ApplyResources(this.bottomOffsetDistiLabel, "bottomOffsetDistiLabel");
            this.bottomOffsetDistiLabel.Name = "bottomOffsetDistiLabel";
            // 
            // bottomGainDistiLAbel
            // 
            resources.ApplyResources(this.bottomGainDistiLAbel, "bottomGainDistiLAbel");
            this.bottomGainDistiLAbel.Name = "bottomGainDistiLAbel";
            // 
            // bottomGainDistiNumericUpDown
            // 
            this.bottomGainDistiNumericUpDown.DecimalPlaces = 5;
            this.bottomGainDistiNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            resources.ApplyResources(this.bottomGainDistiNumericUpDown, "bottomGainDistiNumericUpDown");
            this.bottomGainDistiNumericUpDown.Maximum = new decimal(new int[] {
            199999,
            0,
            0,
            327680});
            this.bottomGainDistiNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.bottomGainDistiNumericUpDown.Name = "bottomGainDistiNumericUpDown";
            this.bottomGainDistiNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.bottomGainDistiNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.bottomGainDistiNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // bottomOffsetDistiNumericUpDown
            // 
            this.bottomOffsetDistiNumericUpDown.DecimalPlaces = 1;
            this.bottomOffsetDistiNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.bottomOffsetDistiNumericUpDown, "bottomOffsetDistiNumericUpDown");
            this.bottomOffsetDistiNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.bottomOffsetDistiNumericUpDown.Name = "bottomOffsetDistiNumericUpDown";
            this.bottomOffsetDistiNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.bottomOffsetDistiNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // topDistiGroupBox
            // 
            this.topDistiGroupBox.Controls.Add(this.topOffsetDistiLabel);
            this.topDistiGroupBox.Controls.Add(this.topGainDistiLabel);
            this.topDistiGroupBox.Controls.Add(this.topGainDistiNumericUpDown);
            this.topDistiGroupBox.Controls.Add(this.topOffsetDistiNUmericUpDown);
            resources.ApplyResources(this.topDistiGroupBox, "topDistiGroupBox");
            this.topDistiGroupBox.Name = "topDistiGroupBox";
            this.topDistiGroupBox.TabStop = false;
            // 
            // topOffsetDistiLabel
            // 
            resources.ApplyResources(this.topOffsetDistiLabel, "topOffsetDistiLabel");
            this.topOffsetDistiLabel.Name = "topOffsetDistiLabel";
            // 
            // topGainDistiLabel
            // 
            resources.ApplyResources(this.topGainDistiLabel, "topGainDistiLabel");
            this.topGainDistiLabel.Name = "topGainDistiLabel";
            // 
            // topGainDistiNumericUpDown
            // 
            this.topGainDistiNumericUpDown.DecimalPlaces = 5;
            this.topGainDistiNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            resources.ApplyResources(this.topGainDistiNumericUpDown, "topGainDistiNumericUpDown");
            this.topGainDistiNumericUpDown.Maximum = new decimal(new int[] {
            199999,
            0,
            0,
            327680});
            this.topGainDistiNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.topGainDistiNumericUpDown.Name = "topGainDistiNumericUpDown";
            this.topGainDistiNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.topGainDistiNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.topGainDistiNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // topOffsetDistiNUmericUpDown
            // 
            this.topOffsetDistiNUmericUpDown.DecimalPlaces = 1;
            this.topOffsetDistiNUmericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.topOffsetDistiNUmericUpDown, "topOffsetDistiNUmericUpDown");
            this.topOffsetDistiNUmericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.topOffsetDistiNUmericUpDown.Name = "topOffsetDistiNUmericUpDown";
            this.topOffsetDistiNUmericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.topOffsetDistiNUmericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // InfoPanel
            // 
            this.InfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InfoPanel.Controls.Add(this.FirmwareLabel);
            this.InfoPanel.Controls.Add(this.FirmwareDescriptorLabel);
            this.InfoPanel.Controls.Add(this.SerialNumberLabel);
            this.InfoPanel.Controls.Add(this.SerialNumberDescriptorLabel);
            resources.ApplyResources(this.InfoPanel, "InfoPanel");
            this.InfoPanel.Name = "InfoPanel";
            // 
            // FirmwareLabel
            // 
            resources.ApplyResources(this.FirmwareLabel, "FirmwareLabel");
            this.FirmwareLabel.Name = "FirmwareLabel";
            this.FirmwareLabel.Tag = "-1";
            // 
            // FirmwareDescriptorLabel
            // 
            resources.ApplyResources(this.FirmwareDescriptorLabel, "FirmwareDescriptorLabel");
            this.FirmwareDescriptorLabel.Name = "FirmwareDescriptorLabel";
            // 
            // SerialNumberLabel
            // 
            resources.ApplyResources(this.SerialNumberLabel, "SerialNumberLabel");
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Tag = "-1";
            // 
            // SerialNumberDescriptorLabel
            // 
            resources.ApplyResources(this.SerialNumberDescriptorLabel, "SerialNumberDescriptorLabel");
            this.SerialNumberDescriptorLabel.Name = "SerialNumberDescriptorLabel";
            // 
            // FactoryDefaultButton
            // 
            resources.ApplyResources(this.FactoryDefaultButton, "FactoryDefaultButton");
            this.FactoryDefaultButton.Name = "FactoryDefaultButton";
            this.FactoryDefaultButton.UseVisualStyleBackColor = true;
            this.FactoryDefaultButton.Click += new System.EventHandler(this.FactoryDefaultButton_Click);
            // 
            // CancelParameterButton
            // 
            resources.ApplyResources(this.CancelParameterButton, "CancelParameterButton");
            this.CancelParameterButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelParameterButton.Name = "CancelParameterButton";
            this.CancelParameterButton.UseVisualStyleBackColor = true;
            this.CancelParameterButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // LoadConfigButton
            // 
            resources.ApplyResources(this.LoadConfigButton, "LoadConfigButton");
            this.LoadConfigButton.Name = "LoadConfigButton";
            this.LoadConfigButton.UseVisualStyleBackColor = true;
            this.LoadConfigButton.Click += new System.EventHandler(this.LoadConfigButton_Click);
            // 
            // ApplyButton
            // 
            resources.ApplyResources(this.ApplyButton, "ApplyButton");
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // SaveConfigButton
            // 
            resources.ApplyResources(this.SaveConfigButton, "SaveConfigButton");
            this.SaveConfigButton.Name = "SaveConfigButton";
            this.SaveConfigButton.UseVisualStyleBackColor = true;
            this.SaveConfigButton.Click += new System.EventHandler(this.SaveConfigButton_Click);
            // 
            // SetAsDafaultButton
            // 
            resources.ApplyResources(this.SetAsDafaultButton, "SetAsDafaultButton");
            this.SetAsDafaultButton.Name = "SetAsDafaultButton";
            this.SetAsDafaultButton.UseVisualStyleBackColor = true;
            this.SetAsDafaultButton.Click += new System.EventHandler(this.SetAsDafaultButton_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // ParametersForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.CancelParameterButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.FactoryDefaultButton);
            this.Controls.Add(this.CancelParameterButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.LoadConfigButton);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.SaveConfigButton);
            this.Controls.Add(this.SetAsDafaultButton);
            this.Controls.Add(this.InfoPanel);
            this.Controls.Add(this.ParameterTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ParametersForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParameterForm_FormClosing);
            this.Load += new System.EventHandler(this.ParameterForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ParametersForm_KeyDown);
            this.AdvancedSettingsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalibrationChart)).EndInit();
            this.UserP2GroupBox.ResumeLayout(false);
            this.UserP2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserP2ActualT2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP2ActualT1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP2ActualRatioNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP2SetNumericUpDown)).EndInit();
            this.UserP1FieldCalGroupBox.ResumeLayout(false);
            this.UserP1FieldCalGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserP1ActualT2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP1ActualT1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP1ActualRatioNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserP1SetNumericUpDown)).EndInit();
            this.opticalSetGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.opticalSetNumericUpDown)).EndInit();
            this.FieldCalibrationGroupBox.ResumeLayout(false);
            this.RatioFieldCalibrationGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RatioFieldCalibrationGainNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RatioFieldCalibrationOffsetNumericUpDown)).EndInit();
            this.BottomFieldCalibrationGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BottomFieldCalibrationGainNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomFieldCalibrationOffsetNumericUpDown)).EndInit();
            this.TopFieldCalibrationGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TopFieldCalibrationGainNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopFieldCalibrationOffsetNumericUpDown)).EndInit();
            this.UsbCommunicationGroupBox.ResumeLayout(false);
            this.UsbCommunicationGroupBox.PerformLayout();
            this.MultidropGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MultiDropNumericUpDown)).EndInit();
            this.DisplayTabPage.ResumeLayout(false);
            this.GeneralGroupBox.ResumeLayout(false);
            this.VisualAlarmRangesGroupBox.ResumeLayout(false);
            this.RangePanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown8)).EndInit();
            this.RangePanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown7)).EndInit();
            this.RangePanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown6)).EndInit();
            this.RangePanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown5)).EndInit();
            this.RangePanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown4)).EndInit();
            this.RangePanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown3)).EndInit();
            this.RangePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown2)).EndInit();
            this.RangePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown1)).EndInit();
            this.HeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.IOPinTabPage.ResumeLayout(false);
            this.IOPin3GroupBox.ResumeLayout(false);
            this.IOPin1GroupBox.ResumeLayout(false);
            this.IOPin2GroupBox.ResumeLayout(false);
            this.OutputTabPage.ResumeLayout(false);
            this.Output2GroupBox.ResumeLayout(false);
            this.Output1GroupBox.ResumeLayout(false);
            this.SignalProcessingTabPage.ResumeLayout(false);
            this.SignalProcessingTabPage.PerformLayout();
            this.smartGroupBox.ResumeLayout(false);
            this.standardGroupBox.ResumeLayout(false);
            this.standardGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActualTemperatureNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmissivityNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlopeNumericUpDown)).EndInit();
            this.RatioModeGroupBox.ResumeLayout(false);
            this.RatioModeGroupBox.PerformLayout();
            this.EmissionGroupBox.ResumeLayout(false);
            this.FixedMinAttnPanel.ResumeLayout(false);
            this.FixedMinAttnPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FixedMinAttnTRatioValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinAttenuationNumericUpDown)).EndInit();
            this.MaxAttenuationFixedPanel.ResumeLayout(false);
            this.MaxAttenuationFixedPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FixedTRatioValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxAttenuationNumericUpDown)).EndInit();
            this.postProcessingGroupBox.ResumeLayout(false);
            this.AveragingGroupbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SmartAveragingThresholdNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AveragingTimeNumericUpDown)).EndInit();
            this.HoldGroupbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HoldHysteresisNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HoldThresholdNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdtimeNumericUpDown)).EndInit();
            this.ParameterTabControl.ResumeLayout(false);
            this.fieldCalibrationTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DistiFieldCalibrationChart)).EndInit();
            this.p2FieldCalibrationGroupBox.ResumeLayout(false);
            this.p2FieldCalibrationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualT2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualT1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualRatioNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2SetNumericUpDown)).EndInit();
            this.p1FieldCalibrationGroupBox.ResumeLayout(false);
            this.p1FieldCalibrationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualT2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualT1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualRatioNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1SetNumericUpDown)).EndInit();
            this.DistiFieldCalibrationGroupBox.ResumeLayout(false);
            this.ratioDistiGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ratioGainDistiNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratioOffsetDistiNumericUpDown)).EndInit();
            this.bottomDistriGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomGainDistiNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomOffsetDistiNumericUpDown)).EndInit();
            this.topDistiGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topGainDistiNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topOffsetDistiNUmericUpDown)).EndInit();
            this.InfoPanel.ResumeLayout(false);
            this.InfoPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
