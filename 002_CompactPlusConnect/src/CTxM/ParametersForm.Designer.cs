namespace CompactPlusConnect.CTxM
{
    public partial class ParametersForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersForm));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint7 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint8 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint9 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint10 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint11 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.SaveConfigButton = new System.Windows.Forms.Button();
            this.LoadConfigButton = new System.Windows.Forms.Button();
            this.FactoryDefaultButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelParameterButton = new System.Windows.Forms.Button();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.SetAsDafaultButton = new System.Windows.Forms.Button();
            this.TemperatureUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.AdvancedSettingsTabPage = new System.Windows.Forms.TabPage();
            this.UserFieldCalChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.UserFieldCalP2GroupBox = new System.Windows.Forms.GroupBox();
            this.UserFieldCalP2ActualNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserFieldCalP2SetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserFieldCalP2ActualLAbel = new UnitLabel();
            this.UserFieldCalP2SetLabel = new UnitLabel();
            this.UserFieldCalP1GroupBox = new System.Windows.Forms.GroupBox();
            this.UserFieldCalP1ActualNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserFieldCalP1SetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UserFieldCalP1ActualLabel = new UnitLabel();
            this.UserFieldCalP1SetLabel = new UnitLabel();
            this.UserInterfaceGroupBox = new System.Windows.Forms.GroupBox();
            this.PanelLockButton = new System.Windows.Forms.Button();
            this.userlockImageList = new System.Windows.Forms.ImageList(this.components);
            this.FieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.UserFieldCalModeComboBox = new System.Windows.Forms.ComboBox();
            this.UserFieldCalModeLabel = new System.Windows.Forms.Label();
            this.FieldCalibrationOffsetLabel = new System.Windows.Forms.Label();
            this.FieldCalibrationGainLabel = new System.Windows.Forms.Label();
            this.FieldCalibrationGainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.FieldCalibrationOffsetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UsbCommunicationGroupBox = new System.Windows.Forms.GroupBox();
            this.baudrateComboBox = new System.Windows.Forms.ComboBox();
            this.BaudrateLabel = new System.Windows.Forms.Label();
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
            this.panel8 = new System.Windows.Forms.Panel();
            this.redCheckBox8 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox8 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox8 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label8 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown8 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label8 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown8 = new System.Windows.Forms.NumericUpDown();
            this.panel7 = new System.Windows.Forms.Panel();
            this.redCheckBox7 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox7 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox7 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label7 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown7 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label7 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown7 = new System.Windows.Forms.NumericUpDown();
            this.panel6 = new System.Windows.Forms.Panel();
            this.redCheckBox6 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox6 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox6 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label6 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label6 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown6 = new System.Windows.Forms.NumericUpDown();
            this.rangePanel5 = new System.Windows.Forms.Panel();
            this.redCheckBox5 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox5 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox5 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label5 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label5 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown5 = new System.Windows.Forms.NumericUpDown();
            this.VisualAlarmRangesSourceComboBox = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.redCheckBox4 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox4 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox4 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label4 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label4 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown4 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.redCheckBox3 = new System.Windows.Forms.CheckBox();
            this.greenCheckBox3 = new System.Windows.Forms.CheckBox();
            this.blueCheckBox3 = new System.Windows.Forms.CheckBox();
            this.TemperatureUnit2Label3 = new System.Windows.Forms.Label();
            this.MaxRangeNumericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.TemperatureUnit1Label3 = new System.Windows.Forms.Label();
            this.MinRangeNumericUpdown3 = new System.Windows.Forms.NumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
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
            this.ioPinControl3 = new IOPinControl();
            this.IOPin1GroupBox = new System.Windows.Forms.GroupBox();
            this.ioPinControl1 = new IOPinControl();
            this.IOPin2GroupBox = new System.Windows.Forms.GroupBox();
            this.ioPinControl2 = new IOPinControl();
            this.OutputTabPage = new System.Windows.Forms.TabPage();
            this.RelaysExpandingPanel = new UIToolbox.ExpandingPanel();
            this.Relay1GroupBox = new System.Windows.Forms.GroupBox();
            this.Relay1HysteresisNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.Relay1HysteresisLabel = new UnitLabel();
            this.Relay1DifferenceModeComboBox = new System.Windows.Forms.ComboBox();
            this.Relay1DifferenceModeLabel = new System.Windows.Forms.Label();
            this.Relay1ThresholdLabel = new UnitLabel();
            this.Relay1NormallyComboBox = new System.Windows.Forms.ComboBox();
            this.Relay1ThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.Relay1NormallyLabel = new System.Windows.Forms.Label();
            this.Relay1SourceLabel = new System.Windows.Forms.Label();
            this.Relay1SourceComboBox = new System.Windows.Forms.ComboBox();
            this.Relay2GroupBox = new System.Windows.Forms.GroupBox();
            this.Relay2HysteresisNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.Relay2HysteresisLabel = new UnitLabel();
            this.Relay2DifferenceModeComboBox = new System.Windows.Forms.ComboBox();
            this.Relay2DifferenceModeLabel = new System.Windows.Forms.Label();
            this.Relay2ThresholdLabel = new UnitLabel();
            this.Relay2NormallyComboBox = new System.Windows.Forms.ComboBox();
            this.Relay2ThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.Relay2NormallyLabel = new System.Windows.Forms.Label();
            this.Relay2SourceLabel = new System.Windows.Forms.Label();
            this.Relay2SourceComboBox = new System.Windows.Forms.ComboBox();
            this.RelaysGroupBox = new UIToolbox.CollapsibleGroupBox();
            this.DigitalOutputAlGroupBox = new System.Windows.Forms.GroupBox();
            this.DigitalOutputHysteresisNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DigitalOutputHystereisLabel = new UnitLabel();
            this.DigitalOutputDifferenceModeComboBox = new System.Windows.Forms.ComboBox();
            this.DigitalOutputDifferenceModeLabel = new System.Windows.Forms.Label();
            this.DigitalOutputThresholdLabel = new UnitLabel();
            this.DigitalOutputNormallyComboBox = new System.Windows.Forms.ComboBox();
            this.DigitalOutputThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DigitalOutputNormallyLabel = new System.Windows.Forms.Label();
            this.digitalOutputSourceLabel = new System.Windows.Forms.Label();
            this.DigitalOutputModeComboBox = new System.Windows.Forms.ComboBox();
            this.Output2GroupBox = new System.Windows.Forms.GroupBox();
            this.outputControl2 = new OutputControl();
            this.Output1GroupBox = new System.Windows.Forms.GroupBox();
            this.outputControl1 = new OutputControl();
            this.SignalProcessingTabPage = new System.Windows.Forms.TabPage();
            this.transmittedRatiationGroupBox = new System.Windows.Forms.GroupBox();
            this.TransmittedRatiationExternalLabel = new System.Windows.Forms.Label();
            this.TransmissionRadiationFixTemperatureLabel = new UnitLabel();
            this.TransmissionRadiationFixTemperatureNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ObjectTransmissionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ObjectTransmssionLabel = new System.Windows.Forms.Label();
            this.AmbientTemperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.ExternalAmbientTemperatureLabel = new System.Windows.Forms.Label();
            this.FixedAmbientTemperatureLabel = new UnitLabel();
            this.FixedAmbientNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AmbientTemperatureModeLabel = new System.Windows.Forms.Label();
            this.AmbientTemperatureModeComboBox = new System.Windows.Forms.ComboBox();
            this.EmissionGroupBox = new System.Windows.Forms.GroupBox();
            this.tProcessUnitLabel = new UnitLabel();
            this.EmmissivityLabel = new System.Windows.Forms.Label();
            this.TransmissionLabel = new System.Windows.Forms.Label();
            this.EmissivityNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TransmissionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ProcessTemperatureTextBpx = new System.Windows.Forms.TextBox();
            this.postProcessingGroupBox = new System.Windows.Forms.GroupBox();
            this.AveragingGroupbox = new System.Windows.Forms.GroupBox();
            this.smartAveragingHysteresisUnitLabel = new UnitLabel();
            this.SmartAveragingThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AveragingModeComboBox = new System.Windows.Forms.ComboBox();
            this.averagingModeLabel = new System.Windows.Forms.Label();
            this.AveragingTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AveragingTimeLabel = new System.Windows.Forms.Label();
            this.HoldGroupbox = new System.Windows.Forms.GroupBox();
            this.holdHysteresisUnitLabel = new UnitLabel();
            this.holdThresholdUnitLabel = new UnitLabel();
            this.holdInfiniteTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.HoldHysteresisNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.HoldThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.holdtimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.HoldtimeLabel = new System.Windows.Forms.Label();
            this.HoldModeCombobox = new System.Windows.Forms.ComboBox();
            this.HoldmodeLabel = new System.Windows.Forms.Label();
            this.ParameterTabControl = new System.Windows.Forms.TabControl();
            this.fieldCalibrationTabPage = new System.Windows.Forms.TabPage();
            this.fieldCalibrationChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.lastValueFieldCalibrationButton = new System.Windows.Forms.Button();
            this.p2FieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.p2ActualNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p2SetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p2ActualUnitLabel = new UnitLabel();
            this.p2SetUnitLabel = new UnitLabel();
            this.p1FieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.p1ActualNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p1SetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p1ActualUnitLabel = new UnitLabel();
            this.p1SetUnitLabel = new UnitLabel();
            this.DistiFieldCalibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.ratioOffsetDistriLabel = new System.Windows.Forms.Label();
            this.ratioGainDistiLabel = new System.Windows.Forms.Label();
            this.fieldCalibrationModeComboBox = new System.Windows.Forms.ComboBox();
            this.GainDistiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.OffsetDistiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.InfoPanel = new System.Windows.Forms.Panel();
            this.FirmwareLabel = new System.Windows.Forms.Label();
            this.FirmwareDescriptorLabel = new System.Windows.Forms.Label();
            this.SerialNumberLabel = new System.Windows.Forms.Label();
            this.SerialNumberDescriptorLabel = new System.Windows.Forms.Label();
            this.ratioGainDistiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p1ActualRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.p2ActualRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AdvancedSettingsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalChart)).BeginInit();
            this.UserFieldCalP2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalP2ActualNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalP2SetNumericUpDown)).BeginInit();
            this.UserFieldCalP1GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalP1ActualNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalP1SetNumericUpDown)).BeginInit();
            this.UserInterfaceGroupBox.SuspendLayout();
            this.FieldCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FieldCalibrationGainNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldCalibrationOffsetNumericUpDown)).BeginInit();
            this.UsbCommunicationGroupBox.SuspendLayout();
            this.MultidropGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MultiDropNumericUpDown)).BeginInit();
            this.DisplayTabPage.SuspendLayout();
            this.GeneralGroupBox.SuspendLayout();
            this.VisualAlarmRangesGroupBox.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown8)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown7)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown6)).BeginInit();
            this.rangePanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown5)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown4)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown3)).BeginInit();
            this.panel2.SuspendLayout();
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
            this.RelaysExpandingPanel.SuspendLayout();
            this.Relay1GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Relay1HysteresisNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Relay1ThresholdNumericUpDown)).BeginInit();
            this.Relay2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Relay2HysteresisNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Relay2ThresholdNumericUpDown)).BeginInit();
            this.DigitalOutputAlGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DigitalOutputHysteresisNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigitalOutputThresholdNumericUpDown)).BeginInit();
            this.Output2GroupBox.SuspendLayout();
            this.Output1GroupBox.SuspendLayout();
            this.SignalProcessingTabPage.SuspendLayout();
            this.transmittedRatiationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TransmissionRadiationFixTemperatureNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectTransmissionNumericUpDown)).BeginInit();
            this.AmbientTemperatureGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FixedAmbientNumericUpDown)).BeginInit();
            this.EmissionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmissivityNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransmissionNumericUpDown)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.fieldCalibrationChart)).BeginInit();
            this.p2FieldCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2SetNumericUpDown)).BeginInit();
            this.p1FieldCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1SetNumericUpDown)).BeginInit();
            this.DistiFieldCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GainDistiNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetDistiNumericUpDown)).BeginInit();
            this.InfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratioGainDistiNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualRatioNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualRatioNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // SaveConfigButton
            // 
            resources.ApplyResources(this.SaveConfigButton, "SaveConfigButton");
            this.SaveConfigButton.Name = "SaveConfigButton";
            this.SaveConfigButton.UseVisualStyleBackColor = true;
            this.SaveConfigButton.Click += new System.EventHandler(this.SaveConfigButton_Click);
            // 
            // LoadConfigButton
            // 
            resources.ApplyResources(this.LoadConfigButton, "LoadConfigButton");
            this.LoadConfigButton.Name = "LoadConfigButton";
            this.LoadConfigButton.UseVisualStyleBackColor = true;
            this.LoadConfigButton.Click += new System.EventHandler(this.LoadConfigButton_Click);
            // 
            // FactoryDefaultButton
            // 
            resources.ApplyResources(this.FactoryDefaultButton, "FactoryDefaultButton");
            this.FactoryDefaultButton.Name = "FactoryDefaultButton";
            this.FactoryDefaultButton.UseVisualStyleBackColor = true;
            this.FactoryDefaultButton.Click += new System.EventHandler(this.FactoryDefaultButton_Click);
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelParameterButton
            // 
            resources.ApplyResources(this.CancelParameterButton, "CancelParameterButton");
            this.CancelParameterButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelParameterButton.Name = "CancelParameterButton";
            this.CancelParameterButton.UseVisualStyleBackColor = true;
            this.CancelParameterButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ApplyButton
            // 
            resources.ApplyResources(this.ApplyButton, "ApplyButton");
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // SetAsDafaultButton
            // 
            resources.ApplyResources(this.SetAsDafaultButton, "SetAsDafaultButton");
            this.SetAsDafaultButton.Name = "SetAsDafaultButton";
            this.SetAsDafaultButton.UseVisualStyleBackColor = true;
            this.SetAsDafaultButton.Click += new System.EventHandler(this.SetAsDafaultButton_Click);
            // 
            // TemperatureUpdateTimer
            // 
            this.TemperatureUpdateTimer.Enabled = true;
            this.TemperatureUpdateTimer.Tick += new System.EventHandler(this.TemperatureUpdateTimer_Tick);
            // 
            // AdvancedSettingsTabPage
            // 
            this.AdvancedSettingsTabPage.Controls.Add(this.UserFieldCalChart);
            this.AdvancedSettingsTabPage.Controls.Add(this.UserFieldCalP2GroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.UserFieldCalP1GroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.UserInterfaceGroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.FieldCalibrationGroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.UsbCommunicationGroupBox);
            this.AdvancedSettingsTabPage.Controls.Add(this.MultidropGroupBox);
            resources.ApplyResources(this.AdvancedSettingsTabPage, "AdvancedSettingsTabPage");
            this.AdvancedSettingsTabPage.Name = "AdvancedSettingsTabPage";
            this.AdvancedSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // UserFieldCalChart
            // 
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisY.MajorGrid.Enabled = false;
            chartArea2.Name = "ChartArea1";
            this.UserFieldCalChart.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.UserFieldCalChart.Legends.Add(legend2);
            resources.ApplyResources(this.UserFieldCalChart, "UserFieldCalChart");
            this.UserFieldCalChart.Name = "UserFieldCalChart";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Legend = "Legend1";
            series2.Name = "Set Temperature";
            series2.Points.Add(dataPoint4);
            series2.Points.Add(dataPoint5);
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Legend = "Legend1";
            series3.Name = "Actual Temperature";
            series3.Points.Add(dataPoint6);
            series3.Points.Add(dataPoint7);
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series4.IsVisibleInLegend = false;
            series4.Legend = "Legend1";
            series4.Name = "Set Temperature Points";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series5.IsVisibleInLegend = false;
            series5.Legend = "Legend1";
            series5.Name = "Actual Temperature Points";
            this.UserFieldCalChart.Series.Add(series2);
            this.UserFieldCalChart.Series.Add(series3);
            this.UserFieldCalChart.Series.Add(series4);
            this.UserFieldCalChart.Series.Add(series5);
            // 
            // UserFieldCalP2GroupBox
            // 
            this.UserFieldCalP2GroupBox.Controls.Add(this.UserFieldCalP2ActualNumericUpDown);
            this.UserFieldCalP2GroupBox.Controls.Add(this.UserFieldCalP2SetNumericUpDown);
            this.UserFieldCalP2GroupBox.Controls.Add(this.UserFieldCalP2ActualLAbel);
            this.UserFieldCalP2GroupBox.Controls.Add(this.UserFieldCalP2SetLabel);
            resources.ApplyResources(this.UserFieldCalP2GroupBox, "UserFieldCalP2GroupBox");
            this.UserFieldCalP2GroupBox.Name = "UserFieldCalP2GroupBox";
            this.UserFieldCalP2GroupBox.TabStop = false;
            // 
            // UserFieldCalP2ActualNumericUpDown
            // 
            this.UserFieldCalP2ActualNumericUpDown.DecimalPlaces = 1;
            this.UserFieldCalP2ActualNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserFieldCalP2ActualNumericUpDown, "UserFieldCalP2ActualNumericUpDown");
            this.UserFieldCalP2ActualNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserFieldCalP2ActualNumericUpDown.Name = "UserFieldCalP2ActualNumericUpDown";
            this.UserFieldCalP2ActualNumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserFieldCalP2SetNumericUpDown
            // 
            this.UserFieldCalP2SetNumericUpDown.DecimalPlaces = 1;
            this.UserFieldCalP2SetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserFieldCalP2SetNumericUpDown, "UserFieldCalP2SetNumericUpDown");
            this.UserFieldCalP2SetNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserFieldCalP2SetNumericUpDown.Name = "UserFieldCalP2SetNumericUpDown";
            this.UserFieldCalP2SetNumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserFieldCalP2ActualLAbel
            // 
            resources.ApplyResources(this.UserFieldCalP2ActualLAbel, "UserFieldCalP2ActualLAbel");
            this.UserFieldCalP2ActualLAbel.Name = "UserFieldCalP2ActualLAbel";
            this.UserFieldCalP2ActualLAbel.Unit = Unit.Celsius;
            // 
            // UserFieldCalP2SetLabel
            // 
            resources.ApplyResources(this.UserFieldCalP2SetLabel, "UserFieldCalP2SetLabel");
            this.UserFieldCalP2SetLabel.Name = "UserFieldCalP2SetLabel";
            this.UserFieldCalP2SetLabel.Unit = Unit.Celsius;
            // 
            // UserFieldCalP1GroupBox
            // 
            this.UserFieldCalP1GroupBox.Controls.Add(this.UserFieldCalP1ActualNumericUpDown);
            this.UserFieldCalP1GroupBox.Controls.Add(this.UserFieldCalP1SetNumericUpDown);
            this.UserFieldCalP1GroupBox.Controls.Add(this.UserFieldCalP1ActualLabel);
            this.UserFieldCalP1GroupBox.Controls.Add(this.UserFieldCalP1SetLabel);
            resources.ApplyResources(this.UserFieldCalP1GroupBox, "UserFieldCalP1GroupBox");
            this.UserFieldCalP1GroupBox.Name = "UserFieldCalP1GroupBox";
            this.UserFieldCalP1GroupBox.TabStop = false;
            // 
            // UserFieldCalP1ActualNumericUpDown
            // 
            this.UserFieldCalP1ActualNumericUpDown.DecimalPlaces = 1;
            this.UserFieldCalP1ActualNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserFieldCalP1ActualNumericUpDown, "UserFieldCalP1ActualNumericUpDown");
            this.UserFieldCalP1ActualNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserFieldCalP1ActualNumericUpDown.Name = "UserFieldCalP1ActualNumericUpDown";
            this.UserFieldCalP1ActualNumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserFieldCalP1SetNumericUpDown
            // 
            this.UserFieldCalP1SetNumericUpDown.DecimalPlaces = 1;
            this.UserFieldCalP1SetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.UserFieldCalP1SetNumericUpDown, "UserFieldCalP1SetNumericUpDown");
            this.UserFieldCalP1SetNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.UserFieldCalP1SetNumericUpDown.Name = "UserFieldCalP1SetNumericUpDown";
            this.UserFieldCalP1SetNumericUpDown.ValueChanged += new System.EventHandler(this.UserFieldCalibrationPoints_ValueChanged);
            // 
            // UserFieldCalP1ActualLabel
            // 
            resources.ApplyResources(this.UserFieldCalP1ActualLabel, "UserFieldCalP1ActualLabel");
            this.UserFieldCalP1ActualLabel.Name = "UserFieldCalP1ActualLabel";
            this.UserFieldCalP1ActualLabel.Unit = Unit.Celsius;
            // 
            // UserFieldCalP1SetLabel
            // 
            resources.ApplyResources(this.UserFieldCalP1SetLabel, "UserFieldCalP1SetLabel");
            this.UserFieldCalP1SetLabel.Name = "UserFieldCalP1SetLabel";
            this.UserFieldCalP1SetLabel.Unit = Unit.Celsius;
            // 
            // UserInterfaceGroupBox
            // 
            this.UserInterfaceGroupBox.Controls.Add(this.PanelLockButton);
            resources.ApplyResources(this.UserInterfaceGroupBox, "UserInterfaceGroupBox");
            this.UserInterfaceGroupBox.Name = "UserInterfaceGroupBox";
            this.UserInterfaceGroupBox.TabStop = false;
            // 
            // PanelLockButton
            // 
            resources.ApplyResources(this.PanelLockButton, "PanelLockButton");
            this.PanelLockButton.ImageList = this.userlockImageList;
            this.PanelLockButton.Name = "PanelLockButton";
            this.PanelLockButton.UseVisualStyleBackColor = true;
            this.PanelLockButton.Click += new System.EventHandler(this.PanelLockButton_Click);
            // 
            // userlockImageList
            // 
            this.userlockImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("userlockImageList.ImageStream")));
            this.userlockImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.userlockImageList.Images.SetKeyName(0, "LockUnlocked.bmp");
            this.userlockImageList.Images.SetKeyName(1, "LockLocked.bmp");
            // 
            // FieldCalibrationGroupBox
            // 
            this.FieldCalibrationGroupBox.Controls.Add(this.UserFieldCalModeComboBox);
            this.FieldCalibrationGroupBox.Controls.Add(this.UserFieldCalModeLabel);
            this.FieldCalibrationGroupBox.Controls.Add(this.FieldCalibrationOffsetLabel);
            this.FieldCalibrationGroupBox.Controls.Add(this.FieldCalibrationGainLabel);
            this.FieldCalibrationGroupBox.Controls.Add(this.FieldCalibrationGainNumericUpDown);
            this.FieldCalibrationGroupBox.Controls.Add(this.FieldCalibrationOffsetNumericUpDown);
            resources.ApplyResources(this.FieldCalibrationGroupBox, "FieldCalibrationGroupBox");
            this.FieldCalibrationGroupBox.Name = "FieldCalibrationGroupBox";
            this.FieldCalibrationGroupBox.TabStop = false;
            // 
            // UserFieldCalModeComboBox
            // 
            this.UserFieldCalModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.UserFieldCalModeComboBox, "UserFieldCalModeComboBox");
            this.UserFieldCalModeComboBox.Name = "UserFieldCalModeComboBox";
            this.UserFieldCalModeComboBox.SelectedIndexChanged += new System.EventHandler(this.UserFieldCalModeComboBox_SelectedIndexChanged);
            // 
            // UserFieldCalModeLabel
            // 
            resources.ApplyResources(this.UserFieldCalModeLabel, "UserFieldCalModeLabel");
            this.UserFieldCalModeLabel.Name = "UserFieldCalModeLabel";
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
            // FieldCalibrationGainNumericUpDown
            // 
            this.FieldCalibrationGainNumericUpDown.DecimalPlaces = 5;
            this.FieldCalibrationGainNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            resources.ApplyResources(this.FieldCalibrationGainNumericUpDown, "FieldCalibrationGainNumericUpDown");
            this.FieldCalibrationGainNumericUpDown.Maximum = new decimal(new int[] {
            199999,
            0,
            0,
            327680});
            this.FieldCalibrationGainNumericUpDown.Name = "FieldCalibrationGainNumericUpDown";
            this.FieldCalibrationGainNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.FieldCalibrationGainNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.FieldCalibrationGainNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // FieldCalibrationOffsetNumericUpDown
            // 
            this.FieldCalibrationOffsetNumericUpDown.DecimalPlaces = 1;
            this.FieldCalibrationOffsetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.FieldCalibrationOffsetNumericUpDown, "FieldCalibrationOffsetNumericUpDown");
            this.FieldCalibrationOffsetNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.FieldCalibrationOffsetNumericUpDown.Name = "FieldCalibrationOffsetNumericUpDown";
            this.FieldCalibrationOffsetNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.FieldCalibrationOffsetNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // UsbCommunicationGroupBox
            // 
            this.UsbCommunicationGroupBox.Controls.Add(this.baudrateComboBox);
            this.UsbCommunicationGroupBox.Controls.Add(this.BaudrateLabel);
            this.UsbCommunicationGroupBox.Controls.Add(this.CheckSumCheckBox);
            resources.ApplyResources(this.UsbCommunicationGroupBox, "UsbCommunicationGroupBox");
            this.UsbCommunicationGroupBox.Name = "UsbCommunicationGroupBox";
            this.UsbCommunicationGroupBox.TabStop = false;
            // 
            // baudrateComboBox
            // 
            this.baudrateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudrateComboBox.FormattingEnabled = true;
            this.baudrateComboBox.Items.AddRange(new object[] {
            resources.GetString("baudrateComboBox.Items"),
            resources.GetString("baudrateComboBox.Items1")});
            resources.ApplyResources(this.baudrateComboBox, "baudrateComboBox");
            this.baudrateComboBox.Name = "baudrateComboBox";
            this.baudrateComboBox.SelectedIndexChanged += new System.EventHandler(this.baudrateComboBox_SelectedIndexChanged);
            // 
            // BaudrateLabel
            // 
            resources.ApplyResources(this.BaudrateLabel, "BaudrateLabel");
            this.BaudrateLabel.Name = "BaudrateLabel";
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
            this.VisualAlarmRangesGroupBox.Controls.Add(this.panel8);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.panel7);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.panel6);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.rangePanel5);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.VisualAlarmRangesSourceComboBox);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.panel4);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.label2);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.panel3);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.panel2);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.RangePanel1);
            this.VisualAlarmRangesGroupBox.Controls.Add(this.HeaderPanel);
            resources.ApplyResources(this.VisualAlarmRangesGroupBox, "VisualAlarmRangesGroupBox");
            this.VisualAlarmRangesGroupBox.Name = "VisualAlarmRangesGroupBox";
            this.VisualAlarmRangesGroupBox.TabStop = false;
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.redCheckBox8);
            this.panel8.Controls.Add(this.greenCheckBox8);
            this.panel8.Controls.Add(this.blueCheckBox8);
            this.panel8.Controls.Add(this.TemperatureUnit2Label8);
            this.panel8.Controls.Add(this.MaxRangeNumericUpDown8);
            this.panel8.Controls.Add(this.TemperatureUnit1Label8);
            this.panel8.Controls.Add(this.MinRangeNumericUpdown8);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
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
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.redCheckBox7);
            this.panel7.Controls.Add(this.greenCheckBox7);
            this.panel7.Controls.Add(this.blueCheckBox7);
            this.panel7.Controls.Add(this.TemperatureUnit2Label7);
            this.panel7.Controls.Add(this.MaxRangeNumericUpDown7);
            this.panel7.Controls.Add(this.TemperatureUnit1Label7);
            this.panel7.Controls.Add(this.MinRangeNumericUpdown7);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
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
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.redCheckBox6);
            this.panel6.Controls.Add(this.greenCheckBox6);
            this.panel6.Controls.Add(this.blueCheckBox6);
            this.panel6.Controls.Add(this.TemperatureUnit2Label6);
            this.panel6.Controls.Add(this.MaxRangeNumericUpDown6);
            this.panel6.Controls.Add(this.TemperatureUnit1Label6);
            this.panel6.Controls.Add(this.MinRangeNumericUpdown6);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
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
            // rangePanel5
            // 
            this.rangePanel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rangePanel5.Controls.Add(this.redCheckBox5);
            this.rangePanel5.Controls.Add(this.greenCheckBox5);
            this.rangePanel5.Controls.Add(this.blueCheckBox5);
            this.rangePanel5.Controls.Add(this.TemperatureUnit2Label5);
            this.rangePanel5.Controls.Add(this.MaxRangeNumericUpDown5);
            this.rangePanel5.Controls.Add(this.TemperatureUnit1Label5);
            this.rangePanel5.Controls.Add(this.MinRangeNumericUpdown5);
            resources.ApplyResources(this.rangePanel5, "rangePanel5");
            this.rangePanel5.Name = "rangePanel5";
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
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.redCheckBox4);
            this.panel4.Controls.Add(this.greenCheckBox4);
            this.panel4.Controls.Add(this.blueCheckBox4);
            this.panel4.Controls.Add(this.TemperatureUnit2Label4);
            this.panel4.Controls.Add(this.MaxRangeNumericUpDown4);
            this.panel4.Controls.Add(this.TemperatureUnit1Label4);
            this.panel4.Controls.Add(this.MinRangeNumericUpdown4);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.redCheckBox3);
            this.panel3.Controls.Add(this.greenCheckBox3);
            this.panel3.Controls.Add(this.blueCheckBox3);
            this.panel3.Controls.Add(this.TemperatureUnit2Label3);
            this.panel3.Controls.Add(this.MaxRangeNumericUpDown3);
            this.panel3.Controls.Add(this.TemperatureUnit1Label3);
            this.panel3.Controls.Add(this.MinRangeNumericUpdown3);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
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
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.redCheckBox2);
            this.panel2.Controls.Add(this.greenCheckBox2);
            this.panel2.Controls.Add(this.blueCheckBox2);
            this.panel2.Controls.Add(this.TemperatureUnit2Label2);
            this.panel2.Controls.Add(this.MaxRangeNumericUpDown2);
            this.panel2.Controls.Add(this.TemperatureUnit1Label2);
            this.panel2.Controls.Add(this.MinRangeNumericUpdown2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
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
            this.ioPinControl3.ModeChanged += new System.EventHandler(this.IOPinControl_ModeChanged);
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
            this.ioPinControl1.ModeChanged += new System.EventHandler(this.IOPinControl_ModeChanged);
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
            this.ioPinControl2.ModeChanged += new System.EventHandler(this.IOPinControl_ModeChanged);
            this.ioPinControl2.Load += new System.EventHandler(this.ioPinControl2_Load);
            // 
            // OutputTabPage
            // 
            this.OutputTabPage.Controls.Add(this.RelaysExpandingPanel);
            this.OutputTabPage.Controls.Add(this.DigitalOutputAlGroupBox);
            this.OutputTabPage.Controls.Add(this.Output2GroupBox);
            this.OutputTabPage.Controls.Add(this.Output1GroupBox);
            resources.ApplyResources(this.OutputTabPage, "OutputTabPage");
            this.OutputTabPage.Name = "OutputTabPage";
            this.OutputTabPage.UseVisualStyleBackColor = true;
            // 
            // RelaysExpandingPanel
            // 
            resources.ApplyResources(this.RelaysExpandingPanel, "RelaysExpandingPanel");
            this.RelaysExpandingPanel.Controls.Add(this.Relay1GroupBox);
            this.RelaysExpandingPanel.Controls.Add(this.Relay2GroupBox);
            this.RelaysExpandingPanel.Controls.Add(this.RelaysGroupBox);
            this.RelaysExpandingPanel.Name = "RelaysExpandingPanel";
            // 
            // Relay1GroupBox
            // 
            this.Relay1GroupBox.Controls.Add(this.Relay1HysteresisLabel);
            this.Relay1GroupBox.Controls.Add(this.Relay1HysteresisNumericUpDown);
            this.Relay1GroupBox.Controls.Add(this.Relay1DifferenceModeComboBox);
            this.Relay1GroupBox.Controls.Add(this.Relay1DifferenceModeLabel);
            this.Relay1GroupBox.Controls.Add(this.Relay1ThresholdLabel);
            this.Relay1GroupBox.Controls.Add(this.Relay1NormallyComboBox);
            this.Relay1GroupBox.Controls.Add(this.Relay1ThresholdNumericUpDown);
            this.Relay1GroupBox.Controls.Add(this.Relay1NormallyLabel);
            this.Relay1GroupBox.Controls.Add(this.Relay1SourceLabel);
            this.Relay1GroupBox.Controls.Add(this.Relay1SourceComboBox);
            resources.ApplyResources(this.Relay1GroupBox, "Relay1GroupBox");
            this.Relay1GroupBox.Name = "Relay1GroupBox";
            this.Relay1GroupBox.TabStop = false;
            // 
            // Relay1HysteresisNumericUpDown
            // 
            this.Relay1HysteresisNumericUpDown.DecimalPlaces = 1;
            this.Relay1HysteresisNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.Relay1HysteresisNumericUpDown, "Relay1HysteresisNumericUpDown");
            this.Relay1HysteresisNumericUpDown.Name = "Relay1HysteresisNumericUpDown";
            this.Relay1HysteresisNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // Relay1HysteresisLabel
            // 
            resources.ApplyResources(this.Relay1HysteresisLabel, "Relay1HysteresisLabel");
            this.Relay1HysteresisLabel.Name = "Relay1HysteresisLabel";
            this.Relay1HysteresisLabel.Unit = Unit.Celsius;
            // 
            // Relay1DifferenceModeComboBox
            // 
            this.Relay1DifferenceModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Relay1DifferenceModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.Relay1DifferenceModeComboBox, "Relay1DifferenceModeComboBox");
            this.Relay1DifferenceModeComboBox.Name = "Relay1DifferenceModeComboBox";
            this.Relay1DifferenceModeComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // Relay1DifferenceModeLabel
            // 
            resources.ApplyResources(this.Relay1DifferenceModeLabel, "Relay1DifferenceModeLabel");
            this.Relay1DifferenceModeLabel.Name = "Relay1DifferenceModeLabel";
            // 
            // Relay1ThresholdLabel
            // 
            resources.ApplyResources(this.Relay1ThresholdLabel, "Relay1ThresholdLabel");
            this.Relay1ThresholdLabel.Name = "Relay1ThresholdLabel";
            this.Relay1ThresholdLabel.Unit = Unit.Celsius;
            // 
            // Relay1NormallyComboBox
            // 
            this.Relay1NormallyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Relay1NormallyComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.Relay1NormallyComboBox, "Relay1NormallyComboBox");
            this.Relay1NormallyComboBox.Name = "Relay1NormallyComboBox";
            this.Relay1NormallyComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // Relay1ThresholdNumericUpDown
            // 
            this.Relay1ThresholdNumericUpDown.DecimalPlaces = 1;
            this.Relay1ThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.Relay1ThresholdNumericUpDown, "Relay1ThresholdNumericUpDown");
            this.Relay1ThresholdNumericUpDown.Name = "Relay1ThresholdNumericUpDown";
            this.Relay1ThresholdNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // Relay1NormallyLabel
            // 
            resources.ApplyResources(this.Relay1NormallyLabel, "Relay1NormallyLabel");
            this.Relay1NormallyLabel.Name = "Relay1NormallyLabel";
            // 
            // Relay1SourceLabel
            // 
            resources.ApplyResources(this.Relay1SourceLabel, "Relay1SourceLabel");
            this.Relay1SourceLabel.Name = "Relay1SourceLabel";
            // 
            // Relay1SourceComboBox
            // 
            this.Relay1SourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Relay1SourceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.Relay1SourceComboBox, "Relay1SourceComboBox");
            this.Relay1SourceComboBox.Name = "Relay1SourceComboBox";
            this.Relay1SourceComboBox.SelectedIndexChanged += new System.EventHandler(this.Relay1SourceComboBox_SelectedIndexChanged);
            // 
            // Relay2GroupBox
            // 
            this.Relay2GroupBox.Controls.Add(this.Relay2HysteresisLabel);
            this.Relay2GroupBox.Controls.Add(this.Relay2HysteresisNumericUpDown);
            this.Relay2GroupBox.Controls.Add(this.Relay2DifferenceModeComboBox);
            this.Relay2GroupBox.Controls.Add(this.Relay2DifferenceModeLabel);
            this.Relay2GroupBox.Controls.Add(this.Relay2ThresholdLabel);
            this.Relay2GroupBox.Controls.Add(this.Relay2NormallyComboBox);
            this.Relay2GroupBox.Controls.Add(this.Relay2ThresholdNumericUpDown);
            this.Relay2GroupBox.Controls.Add(this.Relay2NormallyLabel);
            this.Relay2GroupBox.Controls.Add(this.Relay2SourceLabel);
            this.Relay2GroupBox.Controls.Add(this.Relay2SourceComboBox);
            resources.ApplyResources(this.Relay2GroupBox, "Relay2GroupBox");
            this.Relay2GroupBox.Name = "Relay2GroupBox";
            this.Relay2GroupBox.TabStop = false;
            // 
            // Relay2HysteresisNumericUpDown
            // 
            this.Relay2HysteresisNumericUpDown.DecimalPlaces = 1;
            this.Relay2HysteresisNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.Relay2HysteresisNumericUpDown, "Relay2HysteresisNumericUpDown");
            this.Relay2HysteresisNumericUpDown.Name = "Relay2HysteresisNumericUpDown";
            this.Relay2HysteresisNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // Relay2HysteresisLabel
            // 
            resources.ApplyResources(this.Relay2HysteresisLabel, "Relay2HysteresisLabel");
            this.Relay2HysteresisLabel.Name = "Relay2HysteresisLabel";
            this.Relay2HysteresisLabel.Unit = Unit.Celsius;
            // 
            // Relay2DifferenceModeComboBox
            // 
            this.Relay2DifferenceModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Relay2DifferenceModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.Relay2DifferenceModeComboBox, "Relay2DifferenceModeComboBox");
            this.Relay2DifferenceModeComboBox.Name = "Relay2DifferenceModeComboBox";
            this.Relay2DifferenceModeComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // Relay2DifferenceModeLabel
            // 
            resources.ApplyResources(this.Relay2DifferenceModeLabel, "Relay2DifferenceModeLabel");
            this.Relay2DifferenceModeLabel.Name = "Relay2DifferenceModeLabel";
            // 
            // Relay2ThresholdLabel
            // 
            resources.ApplyResources(this.Relay2ThresholdLabel, "Relay2ThresholdLabel");
            this.Relay2ThresholdLabel.Name = "Relay2ThresholdLabel";
            this.Relay2ThresholdLabel.Unit = Unit.Celsius;
            // 
            // Relay2NormallyComboBox
            // 
            this.Relay2NormallyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Relay2NormallyComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.Relay2NormallyComboBox, "Relay2NormallyComboBox");
            this.Relay2NormallyComboBox.Name = "Relay2NormallyComboBox";
            this.Relay2NormallyComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // Relay2ThresholdNumericUpDown
            // 
            this.Relay2ThresholdNumericUpDown.DecimalPlaces = 1;
            this.Relay2ThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.Relay2ThresholdNumericUpDown, "Relay2ThresholdNumericUpDown");
            this.Relay2ThresholdNumericUpDown.Name = "Relay2ThresholdNumericUpDown";
            this.Relay2ThresholdNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // Relay2NormallyLabel
            // 
            resources.ApplyResources(this.Relay2NormallyLabel, "Relay2NormallyLabel");
            this.Relay2NormallyLabel.Name = "Relay2NormallyLabel";
            // 
            // Relay2SourceLabel
            // 
            resources.ApplyResources(this.Relay2SourceLabel, "Relay2SourceLabel");
            this.Relay2SourceLabel.Name = "Relay2SourceLabel";
            // 
            // Relay2SourceComboBox
            // 
            this.Relay2SourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Relay2SourceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.Relay2SourceComboBox, "Relay2SourceComboBox");
            this.Relay2SourceComboBox.Name = "Relay2SourceComboBox";
            this.Relay2SourceComboBox.SelectedIndexChanged += new System.EventHandler(this.Relay2SourceComboBox_SelectedIndexChanged);
            // 
            // RelaysGroupBox
            // 
            this.RelaysGroupBox.Caption = "Relays";
            this.RelaysGroupBox.ContainsTrashCan = false;
            resources.ApplyResources(this.RelaysGroupBox, "RelaysGroupBox");
            this.RelaysGroupBox.Name = "RelaysGroupBox";
            this.RelaysGroupBox.CollapseBoxClickedEvent += new UIToolbox.CollapsibleGroupBox.CollapseBoxClickedEventHandler(this.relaisGroupBox_CollapseBoxClickedEvent);
            // 
            // DigitalOutputAlGroupBox
            // 
            this.DigitalOutputAlGroupBox.Controls.Add(this.DigitalOutputHystereisLabel);
            this.DigitalOutputAlGroupBox.Controls.Add(this.DigitalOutputHysteresisNumericUpDown);
            this.DigitalOutputAlGroupBox.Controls.Add(this.DigitalOutputDifferenceModeComboBox);
            this.DigitalOutputAlGroupBox.Controls.Add(this.DigitalOutputDifferenceModeLabel);
            this.DigitalOutputAlGroupBox.Controls.Add(this.DigitalOutputThresholdLabel);
            this.DigitalOutputAlGroupBox.Controls.Add(this.DigitalOutputNormallyComboBox);
            this.DigitalOutputAlGroupBox.Controls.Add(this.DigitalOutputThresholdNumericUpDown);
            this.DigitalOutputAlGroupBox.Controls.Add(this.DigitalOutputNormallyLabel);
            this.DigitalOutputAlGroupBox.Controls.Add(this.digitalOutputSourceLabel);
            this.DigitalOutputAlGroupBox.Controls.Add(this.DigitalOutputModeComboBox);
            resources.ApplyResources(this.DigitalOutputAlGroupBox, "DigitalOutputAlGroupBox");
            this.DigitalOutputAlGroupBox.Name = "DigitalOutputAlGroupBox";
            this.DigitalOutputAlGroupBox.TabStop = false;
            // 
            // DigitalOutputHysteresisNumericUpDown
            // 
            this.DigitalOutputHysteresisNumericUpDown.DecimalPlaces = 1;
            this.DigitalOutputHysteresisNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.DigitalOutputHysteresisNumericUpDown, "DigitalOutputHysteresisNumericUpDown");
            this.DigitalOutputHysteresisNumericUpDown.Name = "DigitalOutputHysteresisNumericUpDown";
            this.DigitalOutputHysteresisNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // DigitalOutputHystereisLabel
            // 
            resources.ApplyResources(this.DigitalOutputHystereisLabel, "DigitalOutputHystereisLabel");
            this.DigitalOutputHystereisLabel.Name = "DigitalOutputHystereisLabel";
            this.DigitalOutputHystereisLabel.Unit = Unit.Celsius;
            // 
            // DigitalOutputDifferenceModeComboBox
            // 
            this.DigitalOutputDifferenceModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DigitalOutputDifferenceModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.DigitalOutputDifferenceModeComboBox, "DigitalOutputDifferenceModeComboBox");
            this.DigitalOutputDifferenceModeComboBox.Name = "DigitalOutputDifferenceModeComboBox";
            this.DigitalOutputDifferenceModeComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // DigitalOutputDifferenceModeLabel
            // 
            resources.ApplyResources(this.DigitalOutputDifferenceModeLabel, "DigitalOutputDifferenceModeLabel");
            this.DigitalOutputDifferenceModeLabel.Name = "DigitalOutputDifferenceModeLabel";
            // 
            // DigitalOutputThresholdLabel
            // 
            resources.ApplyResources(this.DigitalOutputThresholdLabel, "DigitalOutputThresholdLabel");
            this.DigitalOutputThresholdLabel.Name = "DigitalOutputThresholdLabel";
            this.DigitalOutputThresholdLabel.Unit = Unit.Celsius;
            // 
            // DigitalOutputNormallyComboBox
            // 
            this.DigitalOutputNormallyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DigitalOutputNormallyComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.DigitalOutputNormallyComboBox, "DigitalOutputNormallyComboBox");
            this.DigitalOutputNormallyComboBox.Name = "DigitalOutputNormallyComboBox";
            this.DigitalOutputNormallyComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // DigitalOutputThresholdNumericUpDown
            // 
            this.DigitalOutputThresholdNumericUpDown.DecimalPlaces = 1;
            this.DigitalOutputThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.DigitalOutputThresholdNumericUpDown, "DigitalOutputThresholdNumericUpDown");
            this.DigitalOutputThresholdNumericUpDown.Maximum = new decimal(new int[] {
            510,
            0,
            0,
            0});
            this.DigitalOutputThresholdNumericUpDown.Name = "DigitalOutputThresholdNumericUpDown";
            this.DigitalOutputThresholdNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // DigitalOutputNormallyLabel
            // 
            resources.ApplyResources(this.DigitalOutputNormallyLabel, "DigitalOutputNormallyLabel");
            this.DigitalOutputNormallyLabel.Name = "DigitalOutputNormallyLabel";
            // 
            // digitalOutputSourceLabel
            // 
            resources.ApplyResources(this.digitalOutputSourceLabel, "digitalOutputSourceLabel");
            this.digitalOutputSourceLabel.Name = "digitalOutputSourceLabel";
            // 
            // DigitalOutputModeComboBox
            // 
            this.DigitalOutputModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DigitalOutputModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.DigitalOutputModeComboBox, "DigitalOutputModeComboBox");
            this.DigitalOutputModeComboBox.Name = "DigitalOutputModeComboBox";
            this.DigitalOutputModeComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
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
            this.SignalProcessingTabPage.Controls.Add(this.transmittedRatiationGroupBox);
            this.SignalProcessingTabPage.Controls.Add(this.AmbientTemperatureGroupBox);
            this.SignalProcessingTabPage.Controls.Add(this.EmissionGroupBox);
            this.SignalProcessingTabPage.Controls.Add(this.postProcessingGroupBox);
            resources.ApplyResources(this.SignalProcessingTabPage, "SignalProcessingTabPage");
            this.SignalProcessingTabPage.Name = "SignalProcessingTabPage";
            this.SignalProcessingTabPage.UseVisualStyleBackColor = true;
            // 
            // transmittedRatiationGroupBox
            // 
            this.transmittedRatiationGroupBox.Controls.Add(this.TransmittedRatiationExternalLabel);
            this.transmittedRatiationGroupBox.Controls.Add(this.TransmissionRadiationFixTemperatureLabel);
            this.transmittedRatiationGroupBox.Controls.Add(this.TransmissionRadiationFixTemperatureNumericUpDown);
            this.transmittedRatiationGroupBox.Controls.Add(this.ObjectTransmissionNumericUpDown);
            this.transmittedRatiationGroupBox.Controls.Add(this.ObjectTransmssionLabel);
            resources.ApplyResources(this.transmittedRatiationGroupBox, "transmittedRatiationGroupBox");
            this.transmittedRatiationGroupBox.Name = "transmittedRatiationGroupBox";
            this.transmittedRatiationGroupBox.TabStop = false;
            // 
            // TransmittedRatiationExternalLabel
            // 
            resources.ApplyResources(this.TransmittedRatiationExternalLabel, "TransmittedRatiationExternalLabel");
            this.TransmittedRatiationExternalLabel.Name = "TransmittedRatiationExternalLabel";
            // 
            // TransmissionRadiationFixTemperatureNumericUpDown
            // 
            this.TransmissionRadiationFixTemperatureNumericUpDown.DecimalPlaces = 1;
            this.TransmissionRadiationFixTemperatureNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.TransmissionRadiationFixTemperatureNumericUpDown, "TransmissionRadiationFixTemperatureNumericUpDown");
            this.TransmissionRadiationFixTemperatureNumericUpDown.Maximum = new decimal(new int[] {
            510,
            0,
            0,
            0});
            this.TransmissionRadiationFixTemperatureNumericUpDown.Name = "TransmissionRadiationFixTemperatureNumericUpDown";
            this.TransmissionRadiationFixTemperatureNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // TransmissionRadiationFixTemperatureLabel
            // 
            resources.ApplyResources(this.TransmissionRadiationFixTemperatureLabel, "TransmissionRadiationFixTemperatureLabel");
            this.TransmissionRadiationFixTemperatureLabel.Name = "TransmissionRadiationFixTemperatureLabel";
            this.TransmissionRadiationFixTemperatureLabel.Unit = Unit.Celsius;
            // 
            // ObjectTransmissionNumericUpDown
            // 
            this.ObjectTransmissionNumericUpDown.DecimalPlaces = 3;
            this.ObjectTransmissionNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.ObjectTransmissionNumericUpDown, "ObjectTransmissionNumericUpDown");
            this.ObjectTransmissionNumericUpDown.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            this.ObjectTransmissionNumericUpDown.Name = "ObjectTransmissionNumericUpDown";
            this.ObjectTransmissionNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // ObjectTransmssionLabel
            // 
            resources.ApplyResources(this.ObjectTransmssionLabel, "ObjectTransmssionLabel");
            this.ObjectTransmssionLabel.Name = "ObjectTransmssionLabel";
            // 
            // AmbientTemperatureGroupBox
            // 
            this.AmbientTemperatureGroupBox.Controls.Add(this.ExternalAmbientTemperatureLabel);
            this.AmbientTemperatureGroupBox.Controls.Add(this.FixedAmbientTemperatureLabel);
            this.AmbientTemperatureGroupBox.Controls.Add(this.FixedAmbientNumericUpDown);
            this.AmbientTemperatureGroupBox.Controls.Add(this.AmbientTemperatureModeLabel);
            this.AmbientTemperatureGroupBox.Controls.Add(this.AmbientTemperatureModeComboBox);
            resources.ApplyResources(this.AmbientTemperatureGroupBox, "AmbientTemperatureGroupBox");
            this.AmbientTemperatureGroupBox.Name = "AmbientTemperatureGroupBox";
            this.AmbientTemperatureGroupBox.TabStop = false;
            // 
            // ExternalAmbientTemperatureLabel
            // 
            resources.ApplyResources(this.ExternalAmbientTemperatureLabel, "ExternalAmbientTemperatureLabel");
            this.ExternalAmbientTemperatureLabel.Name = "ExternalAmbientTemperatureLabel";
            // 
            // FixedAmbientTemperatureLabel
            // 
            resources.ApplyResources(this.FixedAmbientTemperatureLabel, "FixedAmbientTemperatureLabel");
            this.FixedAmbientTemperatureLabel.Name = "FixedAmbientTemperatureLabel";
            this.FixedAmbientTemperatureLabel.Unit = Unit.Celsius;
            // 
            // FixedAmbientNumericUpDown
            // 
            this.FixedAmbientNumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.FixedAmbientNumericUpDown, "FixedAmbientNumericUpDown");
            this.FixedAmbientNumericUpDown.Maximum = new decimal(new int[] {
            510,
            0,
            0,
            0});
            this.FixedAmbientNumericUpDown.Name = "FixedAmbientNumericUpDown";
            this.FixedAmbientNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // AmbientTemperatureModeLabel
            // 
            resources.ApplyResources(this.AmbientTemperatureModeLabel, "AmbientTemperatureModeLabel");
            this.AmbientTemperatureModeLabel.Name = "AmbientTemperatureModeLabel";
            // 
            // AmbientTemperatureModeComboBox
            // 
            this.AmbientTemperatureModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AmbientTemperatureModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.AmbientTemperatureModeComboBox, "AmbientTemperatureModeComboBox");
            this.AmbientTemperatureModeComboBox.Name = "AmbientTemperatureModeComboBox";
            this.AmbientTemperatureModeComboBox.SelectedIndexChanged += new System.EventHandler(this.AmbientTemperatuereModeComboBox_SelectedIndexChanged);
            // 
            // EmissionGroupBox
            // 
            this.EmissionGroupBox.Controls.Add(this.tProcessUnitLabel);
            this.EmissionGroupBox.Controls.Add(this.EmmissivityLabel);
            this.EmissionGroupBox.Controls.Add(this.TransmissionLabel);
            this.EmissionGroupBox.Controls.Add(this.EmissivityNumericUpDown);
            this.EmissionGroupBox.Controls.Add(this.TransmissionNumericUpDown);
            this.EmissionGroupBox.Controls.Add(this.ProcessTemperatureTextBpx);
            resources.ApplyResources(this.EmissionGroupBox, "EmissionGroupBox");
            this.EmissionGroupBox.Name = "EmissionGroupBox";
            this.EmissionGroupBox.TabStop = false;
            // 
            // tProcessUnitLabel
            // 
            resources.ApplyResources(this.tProcessUnitLabel, "tProcessUnitLabel");
            this.tProcessUnitLabel.Name = "tProcessUnitLabel";
            this.tProcessUnitLabel.Unit = Unit.Celsius;
            // 
            // EmmissivityLabel
            // 
            this.EmmissivityLabel.AutoEllipsis = true;
            resources.ApplyResources(this.EmmissivityLabel, "EmmissivityLabel");
            this.EmmissivityLabel.Name = "EmmissivityLabel";
            // 
            // TransmissionLabel
            // 
            resources.ApplyResources(this.TransmissionLabel, "TransmissionLabel");
            this.TransmissionLabel.Name = "TransmissionLabel";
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
            1,
            0,
            0,
            65536});
            this.EmissivityNumericUpDown.Name = "EmissivityNumericUpDown";
            this.EmissivityNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.EmissivityNumericUpDown.ValueChanged += new System.EventHandler(this.EmissivityNumericUpDown_ValueChanged);
            this.EmissivityNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TransmissionNumericUpDown
            // 
            this.TransmissionNumericUpDown.DecimalPlaces = 3;
            this.TransmissionNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.TransmissionNumericUpDown, "TransmissionNumericUpDown");
            this.TransmissionNumericUpDown.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            this.TransmissionNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.TransmissionNumericUpDown.Name = "TransmissionNumericUpDown";
            this.TransmissionNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            this.TransmissionNumericUpDown.ValueChanged += new System.EventHandler(this.TransmissionNumericUpDown_ValueChanged);
            // 
            // ProcessTemperatureTextBpx
            // 
            resources.ApplyResources(this.ProcessTemperatureTextBpx, "ProcessTemperatureTextBpx");
            this.ProcessTemperatureTextBpx.Name = "ProcessTemperatureTextBpx";
            this.ProcessTemperatureTextBpx.ReadOnly = true;
            this.ProcessTemperatureTextBpx.Tag = "-1";
            // 
            // postProcessingGroupBox
            // 
            this.postProcessingGroupBox.Controls.Add(this.AveragingGroupbox);
            this.postProcessingGroupBox.Controls.Add(this.HoldGroupbox);
            resources.ApplyResources(this.postProcessingGroupBox, "postProcessingGroupBox");
            this.postProcessingGroupBox.Name = "postProcessingGroupBox";
            this.postProcessingGroupBox.TabStop = false;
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
            this.smartAveragingHysteresisUnitLabel.Unit = Unit.Celsius;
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
            this.holdHysteresisUnitLabel.Unit = Unit.Celsius;
            // 
            // holdThresholdUnitLabel
            // 
            resources.ApplyResources(this.holdThresholdUnitLabel, "holdThresholdUnitLabel");
            this.holdThresholdUnitLabel.Name = "holdThresholdUnitLabel";
            this.holdThresholdUnitLabel.Unit = Unit.Celsius;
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
            this.ParameterTabControl.Controls.Add(this.SignalProcessingTabPage);
            this.ParameterTabControl.Controls.Add(this.OutputTabPage);
            this.ParameterTabControl.Controls.Add(this.IOPinTabPage);
            this.ParameterTabControl.Controls.Add(this.DisplayTabPage);
            this.ParameterTabControl.Controls.Add(this.AdvancedSettingsTabPage);
            this.ParameterTabControl.Controls.Add(this.fieldCalibrationTabPage);
            resources.ApplyResources(this.ParameterTabControl, "ParameterTabControl");
            this.ParameterTabControl.Name = "ParameterTabControl";
            this.ParameterTabControl.SelectedIndex = 0;
            // 
            // fieldCalibrationTabPage
            // 
            this.fieldCalibrationTabPage.Controls.Add(this.fieldCalibrationChart);
            this.fieldCalibrationTabPage.Controls.Add(this.lastValueFieldCalibrationButton);
            this.fieldCalibrationTabPage.Controls.Add(this.p2FieldCalibrationGroupBox);
            this.fieldCalibrationTabPage.Controls.Add(this.p1FieldCalibrationGroupBox);
            this.fieldCalibrationTabPage.Controls.Add(this.DistiFieldCalibrationGroupBox);
            resources.ApplyResources(this.fieldCalibrationTabPage, "fieldCalibrationTabPage");
            this.fieldCalibrationTabPage.Name = "fieldCalibrationTabPage";
            this.fieldCalibrationTabPage.UseVisualStyleBackColor = true;
            // 
            // fieldCalibrationChart
            // 
            chartArea3.AxisX.MajorGrid.Enabled = false;
            chartArea3.AxisY.MajorGrid.Enabled = false;
            chartArea3.Name = "ChartArea1";
            this.fieldCalibrationChart.ChartAreas.Add(chartArea3);
            legend3.Name = "Legend1";
            this.fieldCalibrationChart.Legends.Add(legend3);
            resources.ApplyResources(this.fieldCalibrationChart, "fieldCalibrationChart");
            this.fieldCalibrationChart.Name = "fieldCalibrationChart";
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Legend = "Legend1";
            series6.Name = "Set Temperature";
            series6.Points.Add(dataPoint8);
            series6.Points.Add(dataPoint9);
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series7.Legend = "Legend1";
            series7.Name = "Actual Temperature";
            series7.Points.Add(dataPoint10);
            series7.Points.Add(dataPoint11);
            series8.ChartArea = "ChartArea1";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series8.IsVisibleInLegend = false;
            series8.Legend = "Legend1";
            series8.Name = "Set Temperature Points";
            series9.ChartArea = "ChartArea1";
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series9.IsVisibleInLegend = false;
            series9.Legend = "Legend1";
            series9.Name = "Actual Temperature Points";
            this.fieldCalibrationChart.Series.Add(series6);
            this.fieldCalibrationChart.Series.Add(series7);
            this.fieldCalibrationChart.Series.Add(series8);
            this.fieldCalibrationChart.Series.Add(series9);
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
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2ActualNumericUpDown);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2SetNumericUpDown);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2ActualUnitLabel);
            this.p2FieldCalibrationGroupBox.Controls.Add(this.p2SetUnitLabel);
            resources.ApplyResources(this.p2FieldCalibrationGroupBox, "p2FieldCalibrationGroupBox");
            this.p2FieldCalibrationGroupBox.Name = "p2FieldCalibrationGroupBox";
            this.p2FieldCalibrationGroupBox.TabStop = false;
            // 
            // p2ActualNumericUpDown
            // 
            this.p2ActualNumericUpDown.DecimalPlaces = 1;
            this.p2ActualNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p2ActualNumericUpDown, "p2ActualNumericUpDown");
            this.p2ActualNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p2ActualNumericUpDown.Name = "p2ActualNumericUpDown";
            this.p2ActualNumericUpDown.ValueChanged += new System.EventHandler(this.FieldCalibrationPoints_ValueChanged);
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
            this.p2SetNumericUpDown.ValueChanged += new System.EventHandler(this.FieldCalibrationPoints_ValueChanged);
            // 
            // p2ActualUnitLabel
            // 
            resources.ApplyResources(this.p2ActualUnitLabel, "p2ActualUnitLabel");
            this.p2ActualUnitLabel.Name = "p2ActualUnitLabel";
            this.p2ActualUnitLabel.Unit = Unit.Celsius;
            // 
            // p2SetUnitLabel
            // 
            resources.ApplyResources(this.p2SetUnitLabel, "p2SetUnitLabel");
            this.p2SetUnitLabel.Name = "p2SetUnitLabel";
            this.p2SetUnitLabel.Unit = Unit.Celsius;
            // 
            // p1FieldCalibrationGroupBox
            // 
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1ActualNumericUpDown);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1SetNumericUpDown);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1ActualUnitLabel);
            this.p1FieldCalibrationGroupBox.Controls.Add(this.p1SetUnitLabel);
            resources.ApplyResources(this.p1FieldCalibrationGroupBox, "p1FieldCalibrationGroupBox");
            this.p1FieldCalibrationGroupBox.Name = "p1FieldCalibrationGroupBox";
            this.p1FieldCalibrationGroupBox.TabStop = false;
            // 
            // p1ActualNumericUpDown
            // 
            this.p1ActualNumericUpDown.DecimalPlaces = 1;
            this.p1ActualNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.p1ActualNumericUpDown, "p1ActualNumericUpDown");
            this.p1ActualNumericUpDown.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.p1ActualNumericUpDown.Name = "p1ActualNumericUpDown";
            this.p1ActualNumericUpDown.ValueChanged += new System.EventHandler(this.FieldCalibrationPoints_ValueChanged);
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
            this.p1SetNumericUpDown.ValueChanged += new System.EventHandler(this.FieldCalibrationPoints_ValueChanged);
            // 
            // p1ActualUnitLabel
            // 
            resources.ApplyResources(this.p1ActualUnitLabel, "p1ActualUnitLabel");
            this.p1ActualUnitLabel.Name = "p1ActualUnitLabel";
            this.p1ActualUnitLabel.Unit = Unit.Celsius;
            // 
            // p1SetUnitLabel
            // 
            resources.ApplyResources(this.p1SetUnitLabel, "p1SetUnitLabel");
            this.p1SetUnitLabel.Name = "p1SetUnitLabel";
            this.p1SetUnitLabel.Unit = Unit.Celsius;
            // 
            // DistiFieldCalibrationGroupBox
            // 
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.ratioOffsetDistriLabel);
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.ratioGainDistiLabel);
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.fieldCalibrationModeComboBox);
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.GainDistiNumericUpDown);
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.label1);
            this.DistiFieldCalibrationGroupBox.Controls.Add(this.OffsetDistiNumericUpDown);
            resources.ApplyResources(this.DistiFieldCalibrationGroupBox, "DistiFieldCalibrationGroupBox");
            this.DistiFieldCalibrationGroupBox.Name = "DistiFieldCalibrationGroupBox";
            this.DistiFieldCalibrationGroupBox.TabStop = false;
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
            // fieldCalibrationModeComboBox
            // 
            this.fieldCalibrationModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.fieldCalibrationModeComboBox, "fieldCalibrationModeComboBox");
            this.fieldCalibrationModeComboBox.Name = "fieldCalibrationModeComboBox";
            this.fieldCalibrationModeComboBox.SelectedIndexChanged += new System.EventHandler(this.FieldCalibrationModeComboBox_SelectedIndexChanged);
            // 
            // GainDistiNumericUpDown
            // 
            this.GainDistiNumericUpDown.DecimalPlaces = 5;
            this.GainDistiNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            resources.ApplyResources(this.GainDistiNumericUpDown, "GainDistiNumericUpDown");
            this.GainDistiNumericUpDown.Maximum = new decimal(new int[] {
            199999,
            0,
            0,
            327680});
            this.GainDistiNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.GainDistiNumericUpDown.Name = "GainDistiNumericUpDown";
            this.GainDistiNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.GainDistiNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.GainDistiNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // OffsetDistiNumericUpDown
            // 
            this.OffsetDistiNumericUpDown.DecimalPlaces = 1;
            this.OffsetDistiNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.OffsetDistiNumericUpDown, "OffsetDistiNumericUpDown");
            this.OffsetDistiNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.OffsetDistiNumericUpDown.Name = "OffsetDistiNumericUpDown";
            this.OffsetDistiNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.OffsetDistiNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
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
            // 
            // SerialNumberDescriptorLabel
            // 
            resources.ApplyResources(this.SerialNumberDescriptorLabel, "SerialNumberDescriptorLabel");
            this.SerialNumberDescriptorLabel.Name = "SerialNumberDescriptorLabel";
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
            this.p1ActualRatioNumericUpDown.ValueChanged += new System.EventHandler(this.FieldCalibrationPoints_ValueChanged);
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
            this.p2ActualRatioNumericUpDown.ValueChanged += new System.EventHandler(this.FieldCalibrationPoints_ValueChanged);
            // 
            // ParametersForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelParameterButton;
            this.Controls.Add(this.LoadConfigButton);
            this.Controls.Add(this.SaveConfigButton);
            this.Controls.Add(this.SetAsDafaultButton);
            this.Controls.Add(this.InfoPanel);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.FactoryDefaultButton);
            this.Controls.Add(this.ParameterTabControl);
            this.Controls.Add(this.CancelParameterButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ParametersForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParameterForm_FormClosing);
            this.Load += new System.EventHandler(this.ParameterForm_Load);
            this.Shown += new System.EventHandler(this.ParametersForm_Shown);
            this.AdvancedSettingsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalChart)).EndInit();
            this.UserFieldCalP2GroupBox.ResumeLayout(false);
            this.UserFieldCalP2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalP2ActualNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalP2SetNumericUpDown)).EndInit();
            this.UserFieldCalP1GroupBox.ResumeLayout(false);
            this.UserFieldCalP1GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalP1ActualNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldCalP1SetNumericUpDown)).EndInit();
            this.UserInterfaceGroupBox.ResumeLayout(false);
            this.FieldCalibrationGroupBox.ResumeLayout(false);
            this.FieldCalibrationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FieldCalibrationGainNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldCalibrationOffsetNumericUpDown)).EndInit();
            this.UsbCommunicationGroupBox.ResumeLayout(false);
            this.UsbCommunicationGroupBox.PerformLayout();
            this.MultidropGroupBox.ResumeLayout(false);
            this.MultidropGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MultiDropNumericUpDown)).EndInit();
            this.DisplayTabPage.ResumeLayout(false);
            this.GeneralGroupBox.ResumeLayout(false);
            this.GeneralGroupBox.PerformLayout();
            this.VisualAlarmRangesGroupBox.ResumeLayout(false);
            this.VisualAlarmRangesGroupBox.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown8)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown7)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown6)).EndInit();
            this.rangePanel5.ResumeLayout(false);
            this.rangePanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown5)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown4)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown3)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown2)).EndInit();
            this.RangePanel1.ResumeLayout(false);
            this.RangePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNumericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNumericUpdown1)).EndInit();
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.IOPinTabPage.ResumeLayout(false);
            this.IOPin3GroupBox.ResumeLayout(false);
            this.IOPin1GroupBox.ResumeLayout(false);
            this.IOPin2GroupBox.ResumeLayout(false);
            this.OutputTabPage.ResumeLayout(false);
            this.RelaysExpandingPanel.ResumeLayout(false);
            this.Relay1GroupBox.ResumeLayout(false);
            this.Relay1GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Relay1HysteresisNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Relay1ThresholdNumericUpDown)).EndInit();
            this.Relay2GroupBox.ResumeLayout(false);
            this.Relay2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Relay2HysteresisNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Relay2ThresholdNumericUpDown)).EndInit();
            this.DigitalOutputAlGroupBox.ResumeLayout(false);
            this.DigitalOutputAlGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DigitalOutputHysteresisNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigitalOutputThresholdNumericUpDown)).EndInit();
            this.Output2GroupBox.ResumeLayout(false);
            this.Output1GroupBox.ResumeLayout(false);
            this.SignalProcessingTabPage.ResumeLayout(false);
            this.transmittedRatiationGroupBox.ResumeLayout(false);
            this.transmittedRatiationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TransmissionRadiationFixTemperatureNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectTransmissionNumericUpDown)).EndInit();
            this.AmbientTemperatureGroupBox.ResumeLayout(false);
            this.AmbientTemperatureGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FixedAmbientNumericUpDown)).EndInit();
            this.EmissionGroupBox.ResumeLayout(false);
            this.EmissionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmissivityNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransmissionNumericUpDown)).EndInit();
            this.postProcessingGroupBox.ResumeLayout(false);
            this.AveragingGroupbox.ResumeLayout(false);
            this.AveragingGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SmartAveragingThresholdNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AveragingTimeNumericUpDown)).EndInit();
            this.HoldGroupbox.ResumeLayout(false);
            this.HoldGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HoldHysteresisNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HoldThresholdNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdtimeNumericUpDown)).EndInit();
            this.ParameterTabControl.ResumeLayout(false);
            this.fieldCalibrationTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fieldCalibrationChart)).EndInit();
            this.p2FieldCalibrationGroupBox.ResumeLayout(false);
            this.p2FieldCalibrationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2SetNumericUpDown)).EndInit();
            this.p1FieldCalibrationGroupBox.ResumeLayout(false);
            this.p1FieldCalibrationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1SetNumericUpDown)).EndInit();
            this.DistiFieldCalibrationGroupBox.ResumeLayout(false);
            this.DistiFieldCalibrationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GainDistiNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetDistiNumericUpDown)).EndInit();
            this.InfoPanel.ResumeLayout(false);
            this.InfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratioGainDistiNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1ActualRatioNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2ActualRatioNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
