/*
 * A dockable tool panel that shows imager temperatures and correction settings, and turns each
 * control change into a public event for a host window to handle. Most handlers raise the matching
 * event with this panel as sender and a fresh EventArgs, and some then call Enabling to recompute
 * which dependent controls are usable. The FID, pre-amp and skim boxes are the exception: they
 * write straight into imagerFG through SetFID and SetSkim. The LookFidSkim flag keeps the Fid and
 * Skim property setters from echoing values back into imagerFG while the boxes are being filled
 * programmatically.
 */
namespace DordeLio {
		public class ToolControl: WeifenLuo.WinFormsUI.Docking.DockContent {
				/// <summary>
				/// Filter graph that receives FID and skim writes and the dead-pixel list command.
				/// SetFID, SetSkim and buttonDeadPixelsWrite_Click dereference it without a null
				/// check, so it must be assigned before the user touches those controls.
				/// </summary>
				public DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG;

				public System.Resources.ResourceManager rm;

				public System.Windows.Forms.CheckBox checkBoxCorrectionEnable;

				public System.Windows.Forms.CheckBox checkBoxDeadPixelCorrEnable;

				public System.Windows.Forms.CheckBox checkBoxFlagForecastEnable;

				System.Windows.Forms.Label label5;

				System.Windows.Forms.Label label7;

				System.Windows.Forms.NumericUpDown numericUpDownFID;

				System.Windows.Forms.NumericUpDown numericUpDownSkim;

				public System.Windows.Forms.ComboBox comboBoxAutoSkimPI;

				System.Windows.Forms.Label label4;

				public System.Windows.Forms.Label labelTempBoxFlag;

				System.Windows.Forms.NumericUpDown numericUpDownPreAmp;

				System.Windows.Forms.Label label10;

				public System.Windows.Forms.CheckBox checkBoxDynDeadPixelCorrEnable;

				public System.Windows.Forms.CheckBox checkBoxRadialDistCorr;

				System.Windows.Forms.Label labelRDCcomment;

				System.Windows.Forms.Label labelTempParams1;

				System.Windows.Forms.Label labelTempParams;

				System.Windows.Forms.GroupBox groupBoxTempParams;

				System.Windows.Forms.Label label11;

				System.Windows.Forms.Label label9;

				System.Windows.Forms.Label labelNormtableIndex;

				System.Windows.Forms.Button buttonFlag;

				System.Drawing.Bitmap colorKeyBitmap;

				System.Drawing.Bitmap alphaBitmap;

				public System.Windows.Forms.CheckBox checkBoxFlagClosed;

				public System.Windows.Forms.Label labelCounterHW;

				public System.Windows.Forms.Label label6;

				public System.Windows.Forms.CheckBox checkBoxTestpatternNoise;

				System.Windows.Forms.Label label8;

				public System.Windows.Forms.Label labelImgProcTime;

				public System.Windows.Forms.CheckBox checkBoxShowADUs;

				System.Windows.Forms.Button buttonResetFlag;

				System.Windows.Forms.Button buttonInit;

				public System.Windows.Forms.Label label1;

				public System.Windows.Forms.Label label2;

				public System.Windows.Forms.Label label3;

				public System.Windows.Forms.Label labelTempBox;

				public System.Windows.Forms.Label labelTempChip;

				public System.Windows.Forms.Label labelTempFlag;

				public System.Windows.Forms.Label label12;

				public System.Windows.Forms.Label labelTempOptics;

				public System.Windows.Forms.ComboBox comboBoxAutoSkimXI80;

				public System.Windows.Forms.Label labelAutoSkimPI;

				public System.Windows.Forms.Label labelAutoSkimXI80;

				System.Windows.Forms.GroupBox groupBoxDeadPixels;

				System.Windows.Forms.Button buttonDeadPixelsWrite;

				public System.Windows.Forms.Label labelAutoSkimXI400;

				public System.Windows.Forms.ComboBox comboBoxAutoSkimXI400;

				public System.Windows.Forms.ComboBox comboBoxTempTableParamsMode;

				System.Windows.Forms.Label labelNormTable;

				System.Windows.Forms.Label labelNormtableIndex1;

				System.Windows.Forms.GroupBox groupBoxAutoSkim;

				System.Windows.Forms.Label labelTestpatternTilesX;

				public System.Windows.Forms.NumericUpDown numericUpDownTestpatternTilesX;

				public System.Windows.Forms.NumericUpDown numericUpDownTestpatternTilesY;

				System.Windows.Forms.Label labelTestpatternTilesY;

				public System.Windows.Forms.NumericUpDown numericUpDownTestpatternFrom;

				public System.Windows.Forms.NumericUpDown numericUpDownTestpatternTo;

				System.Windows.Forms.Label labelTestpatternFrom;

				System.Windows.Forms.Label labelTestpatternTo;

				System.Windows.Forms.GroupBox groupBoxTestpatternTiles;

				System.Windows.Forms.Label labelTestpatternPosition;

				public System.Windows.Forms.ComboBox comboBoxTestpatternPosition;

				System.Windows.Forms.GroupBox groupBoxTestpattern;

				System.Windows.Forms.Label label13;

				public System.Windows.Forms.NumericUpDown numericUpDownAreaFromFirmware;

				public System.Windows.Forms.CheckBox checkBoxExtDynDeadPixelCorrEnable;

				public System.Windows.Forms.CheckBox checkBoxEnableSoS;

				System.Windows.Forms.TextBox textBoxDistanceCorrectionFactor;

				public System.Windows.Forms.CheckBox checkBoxDistanceCorrectionEnable;

				public System.Windows.Forms.RadioButton radioButtonTestPatternChess;

				public System.Windows.Forms.RadioButton radioButtonTestPatternRegular;

				public System.Windows.Forms.RadioButton radioButtonTestPatternOff;

				/// <summary>
				/// Designer container released by DisposeComponents when the panel is disposed with
				/// disposing set to true.
				/// </summary>
				private System.ComponentModel.IContainer components = null;

				public int TestTimerCounter;

				/// <summary>
				/// Single formatter shared by ShowTemps for every temperature label; it is created
				/// in the constructor and its Unit is exposed through the Unit property.
				/// </summary>
				protected DordeLio.Temperature.Temperature temperature;

				/// <summary>
				/// Set by HideExt to the visibility the panel had when it was hidden, and read by
				/// ShowExt to decide whether to show it again.
				/// </summary>
				protected bool MustRestore;

				/// <summary>
				/// While true, SetFID and SetSkim do nothing, so values the code puts into the
				/// numeric boxes are not sent back to imagerFG. Only the Fid and Skim setters raise
				/// it, and only around their own box assignments.
				/// </summary>
				protected bool LookFidSkim;
				public unsafe global::HINSTANCE__* hInstance;

				/// <summary>
				/// Recomputes dependent enable states from the current checks. Dynamic dead-pixel
				/// correction is usable only while dead-pixel correction is checked. The tile
				/// settings group is usable only while the chess or regular test pattern is
				/// selected, so with Off selected it is greyed out.
				/// </summary>
				void Enabling() {
						this.checkBoxDynDeadPixelCorrEnable.Enabled = this.checkBoxDeadPixelCorrEnable.Checked;
						bool tilesEnabled = this.radioButtonTestPatternChess.Checked||this.radioButtonTestPatternRegular.Checked;
						this.groupBoxTestpatternTiles.Enabled = tilesEnabled;
				}

				/// <summary>
				/// Builds the controls, creates the temperature formatter with an initial 0 in the
				/// given unit and two decimals, then applies the first Enabling pass. If any step
				/// throws, constructed stays false and the finally block disposes the half-built
				/// panel before the exception propagates.
				/// </summary>
				public ToolControl(Units units,DordeLio.Temperature.TUnit unit) {
						bool constructed = false;
						try
						{
								this.LookFidSkim = false;
								this.InitializeComponent();
								DordeLio.Temperature.Temperature temperature = new DordeLio.Temperature.Temperature(units,0f,unit,false);
								this.temperature = temperature;
								temperature.Decimal = 2;
								this.DoubleBuffered = true;
								this.Enabling();
								constructed = true;
						}
						finally
						{
								if (!constructed) { base.Dispose(true); }
						}
				}

				/// <summary>
				/// A Lambda of 0, like null, counts as no parameters and blanks both parameter
				/// labels. Example: T1 = 20, T3 = 120 shows "20.0°C  120.0°C". The normtable index
				/// is checked separately, so index 0 or null shows "---" even when the parameters
				/// themselves are shown.
				/// </summary>
				public void SetTempParamsText(TemperatureTableParams Params) {
						if (Params != null && Params.Lambda != 0.0)
						{
								this.labelTempParams.Text = string.Format("{0:0.0}°C  {1:0.0}°C",Params.T1,Params.T3);
								this.labelTempParams1.Text = string.Format("{0}  {1}  {2:0.00000}µm",Params.E1,Params.E3,Params.Lambda);
						}
						else
						{
								this.labelTempParams.Text = "";
								this.labelTempParams1.Text = "";
						}
						if (Params != null && Params.NormtableIndex != 0)
						{
								this.labelNormtableIndex1.Text = Params.NormtableIndex.ToString();
						}
						else
						{
								this.labelNormtableIndex1.Text = "---";
						}
				}

				/// <summary>
				/// Called whenever the FID or pre-amp box changes. It writes the combined Fid value
				/// into imagerFG only when it differs from what imagerFG already holds, so repeated
				/// identical values cause no write. Nothing is written while LookFidSkim is set.
				/// </summary>
				public void SetFID() {
						{
								if (!this.LookFidSkim && this.Fid != this.imagerFG.Fid)
								{
										this.imagerFG.Fid = this.Fid;
								}
						}
				}

				/// <summary>
				/// Same pattern as SetFID for the skim box. It is guarded by LookFidSkim and writes
				/// only when the value differs from imagerFG.Skim.
				/// </summary>
				public void SetSkim() {
						{
								if (!this.LookFidSkim && this.Skim != this.imagerFG.Skim)
								{
										this.imagerFG.Skim = this.Skim;
								}
						}
				}

				/// <summary>
				/// Every raise method below copies the delegate into a local before the null check,
				/// so an unsubscribe between the check and the call cannot leave a null to invoke.
				/// With no subscribers, the raise does nothing.
				/// </summary>
				public event System.EventHandler OnInitImager_Click;

				protected void raise_OnInitImager_Click(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnInitImager_Click;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnRenewFlag_Click;

				protected void raise_OnRenewFlag_Click(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnRenewFlag_Click;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnFlagClosed_CheckedChanged;

				protected void raise_OnFlagClosed_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnFlagClosed_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnResetFlag_Click;

				protected void raise_OnResetFlag_Click(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnResetFlag_Click;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnShowADUs_CheckedChanged;

				protected void raise_OnShowADUs_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnShowADUs_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnEnableSoS_CheckedChanged;

				protected void raise_OnEnableSoS_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnEnableSoS_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnTestTimer;

				protected void raise_OnTestTimer(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnTestTimer;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnTestpattern_CheckedChanged;

				protected void raise_OnTestpattern_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnTestpattern_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnVersion2_CheckedChanged;

				protected void raise_OnVersion2_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnVersion2_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnCorrectionEnable_CheckedChanged;

				protected void raise_OnCorrectionEnable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnCorrectionEnable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnDistanceCorrectionEnable_CheckedChanged;

				protected void raise_OnDistanceCorrectionEnable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnDistanceCorrectionEnable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnDeadPixelCorrEnable_CheckedChanged;

				protected void raise_OnDeadPixelCorrEnable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnDeadPixelCorrEnable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnDynDeadPixelCorrEnable_CheckedChanged;

				protected void raise_OnDynDeadPixelCorrEnable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnDynDeadPixelCorrEnable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnExtDynDeadPixelCorrEnable_CheckedChanged;

				protected void raise_OnExtDynDeadPixelCorrEnable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnExtDynDeadPixelCorrEnable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnAutoSkimPIEnable_CheckedChanged;

				protected void raise_OnAutoSkimPIEnable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnAutoSkimPIEnable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnAutoSkimXIEnable_CheckedChanged;

				protected void raise_OnAutoSkimXIEnable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnAutoSkimXIEnable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnAutoSkimXI400Enable_CheckedChanged;

				protected void raise_OnAutoSkimXI400Enable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnAutoSkimXI400Enable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnFlagForecastEnable_CheckedChanged;

				protected void raise_OnFlagForecastEnable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnFlagForecastEnable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnUseVisible_CheckedChanged;

				protected void raise_OnUseVisible_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnUseVisible_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnFusion_CheckedChanged;

				protected void raise_OnFusion_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnFusion_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnFusionAlphaIR_ValueChanged;

				protected void raise_OnFusionAlphaIR_ValueChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnFusionAlphaIR_ValueChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnFusionFOV_ValueChanged;

				protected void raise_OnFusionFOV_ValueChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnFusionFOV_ValueChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnRadialDistCorrEnable_CheckedChanged;

				protected void raise_OnRadialDistCorrEnable_CheckedChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnRadialDistCorrEnable_CheckedChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnTempTableParamsMode_Changed;

				protected void raise_OnTempTableParamsMode_Changed(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnTempTableParamsMode_Changed;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public event System.EventHandler OnAreaFromFirmware_ValueChanged;

				protected void raise_OnAreaFromFirmware_ValueChanged(object value0,System.EventArgs value1) {
						System.EventHandler handler = this.OnAreaFromFirmware_ValueChanged;
						if (handler != null) {
								handler(value0,value1);
						}
				}

				public DordeLio.Temperature.TUnit Unit {
						get { {
										return this.temperature.Unit;
								}
						}
						set { {
										this.temperature.Unit = value;
								}
						}
				}

				/// <summary>
				/// Packs the two boxes into one 16-bit word: FID in the low 12 bits and pre-amp in
				/// the top 4. Example: FID 1000 and pre-amp 10 give (10 &lt;&lt; 12) | 1000 = 40960
				/// | 1000 = 41960. With the designer maxima of 4095 and 15, the largest result is
				/// 65535, so the unchecked cast never drops bits.
				/// </summary>
				public ushort Fid {
						get {
								decimal fidValue = this.numericUpDownFID.Value;
								uint preAmp = (uint)System.Decimal.ToUInt16(this.numericUpDownPreAmp.Value) << 12;
								return unchecked((ushort)(System.Decimal.ToUInt16(fidValue) | preAmp));
						}
						// Splits a word back into the boxes. Example: 41960 & 4095 = 1000 and
						// 41960 >> 12 = 10. LookFidSkim is held true across both assignments.
						// Without it, the first ValueChanged would make SetFID combine the new FID
						// with the old pre-amp and write that mixed value to imagerFG. The masks
						// keep both parts within the box maxima, so the assignments cannot go out
						// of range.
						set {
								this.LookFidSkim = true;
								this.numericUpDownFID.Value = value & 4095;
								this.numericUpDownPreAmp.Value = value >> 12;
								this.LookFidSkim = false;
						}
				}

				/// <summary>
				/// Reads the skim box as an unsigned 16-bit value. The setter masks to the low 12
				/// bits to stay within the box maximum of 4095, and raises LookFidSkim so the
				/// change is not written back to imagerFG.
				/// </summary>
				public ushort Skim {
						get { {
										return System.Decimal.ToUInt16(this.numericUpDownSkim.Value);
								}
						}
						set { {
										this.LookFidSkim = true;
										this.numericUpDownSkim.Value = value & 4095;
										this.LookFidSkim = false;
								}
						}
				}

				/// <summary>
				/// Write-only; shows the factor with five decimals in a read-only text box, so the
				/// user cannot edit it here.
				/// </summary>
				public float DCF {
						set {
								this.textBoxDistanceCorrectionFactor.Text = value.ToString("F5");
						}
				}

				/// <summary>
				/// Records whether the panel was visible before hiding it. Calling HideExt twice in
				/// a row records false the second time, after which ShowExt will not bring the
				/// panel back.
				/// </summary>
				public void HideExt() {
						{
								this.MustRestore = this.Visible; {
										this.Hide();
								}
						}
				}

				/// <summary>
				/// Reshows the panel only if it was visible at the last HideExt, so a panel the
				/// user had closed stays closed.
				/// </summary>
				public void ShowExt() {
						{
								if (this.MustRestore) {
										this.Show();
								}
						}
				}

				/// <summary>
				/// Disposes the designer container if one was created; the container stays null
				/// unless components are added to it.
				/// </summary>
				void DisposeComponents() {
						System.ComponentModel.IContainer container = this.components;
						if (container != null) {
								container.Dispose();
						}
				}

				/// <summary>
				/// Designer-style construction. Numeric boxes and group boxes are put into
				/// BeginInit/SuspendLayout first, and the matching EndInit/ResumeLayout calls close
				/// the method, so layout runs once at the end. Each box's start value is set before
				/// its ValueChanged handler is attached, so those values do not reach SetFID or
				/// SetSkim. The test pattern From/To ranges are -16000 to 16000 and the area box is
				/// -1 to 9; the sign bit in the decimal's fourth int makes the minimum negative.
				/// The Off radio button is wired to Click, while Regular and Chess use
				/// CheckedChanged. Leaving Regular or Chess therefore also raises the test pattern
				/// event from the button losing its check.
				/// </summary>
				protected void InitializeComponent() { {
								System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DordeLio.ToolControl));
								this.buttonResetFlag = new System.Windows.Forms.Button();
								this.buttonInit = new System.Windows.Forms.Button();
								this.label1 = new System.Windows.Forms.Label();
								this.label2 = new System.Windows.Forms.Label();
								this.label3 = new System.Windows.Forms.Label();
								this.labelTempBox = new System.Windows.Forms.Label();
								this.labelTempChip = new System.Windows.Forms.Label();
								this.labelTempFlag = new System.Windows.Forms.Label();
								this.buttonFlag = new System.Windows.Forms.Button();
								this.checkBoxShowADUs = new System.Windows.Forms.CheckBox();
								this.checkBoxFlagClosed = new System.Windows.Forms.CheckBox();
								this.labelCounterHW = new System.Windows.Forms.Label();
								this.label6 = new System.Windows.Forms.Label();
								this.checkBoxTestpatternNoise = new System.Windows.Forms.CheckBox();
								this.label8 = new System.Windows.Forms.Label();
								this.labelImgProcTime = new System.Windows.Forms.Label();
								this.checkBoxCorrectionEnable = new System.Windows.Forms.CheckBox();
								this.checkBoxDeadPixelCorrEnable = new System.Windows.Forms.CheckBox();
								this.checkBoxFlagForecastEnable = new System.Windows.Forms.CheckBox();
								this.label5 = new System.Windows.Forms.Label();
								this.label7 = new System.Windows.Forms.Label();
								this.numericUpDownFID = new System.Windows.Forms.NumericUpDown();
								this.numericUpDownSkim = new System.Windows.Forms.NumericUpDown();
								this.comboBoxAutoSkimPI = new System.Windows.Forms.ComboBox();
								this.label4 = new System.Windows.Forms.Label();
								this.labelTempBoxFlag = new System.Windows.Forms.Label();
								this.numericUpDownPreAmp = new System.Windows.Forms.NumericUpDown();
								this.label10 = new System.Windows.Forms.Label();
								this.checkBoxDynDeadPixelCorrEnable = new System.Windows.Forms.CheckBox();
								this.checkBoxRadialDistCorr = new System.Windows.Forms.CheckBox();
								this.labelRDCcomment = new System.Windows.Forms.Label();
								this.labelTempParams1 = new System.Windows.Forms.Label();
								this.labelTempParams = new System.Windows.Forms.Label();
								this.groupBoxTempParams = new System.Windows.Forms.GroupBox();
								this.label11 = new System.Windows.Forms.Label();
								this.label9 = new System.Windows.Forms.Label();
								this.labelNormtableIndex1 = new System.Windows.Forms.Label();
								this.labelNormtableIndex = new System.Windows.Forms.Label();
								this.label12 = new System.Windows.Forms.Label();
								this.labelTempOptics = new System.Windows.Forms.Label();
								this.comboBoxAutoSkimXI80 = new System.Windows.Forms.ComboBox();
								this.labelAutoSkimPI = new System.Windows.Forms.Label();
								this.labelAutoSkimXI80 = new System.Windows.Forms.Label();
								this.groupBoxDeadPixels = new System.Windows.Forms.GroupBox();
								this.buttonDeadPixelsWrite = new System.Windows.Forms.Button();
								this.checkBoxExtDynDeadPixelCorrEnable = new System.Windows.Forms.CheckBox();
								this.labelAutoSkimXI400 = new System.Windows.Forms.Label();
								this.comboBoxAutoSkimXI400 = new System.Windows.Forms.ComboBox();
								this.comboBoxTempTableParamsMode = new System.Windows.Forms.ComboBox();
								this.labelNormTable = new System.Windows.Forms.Label();
								this.groupBoxAutoSkim = new System.Windows.Forms.GroupBox();
								this.labelTestpatternTilesX = new System.Windows.Forms.Label();
								this.numericUpDownTestpatternTilesX = new System.Windows.Forms.NumericUpDown();
								this.numericUpDownTestpatternTilesY = new System.Windows.Forms.NumericUpDown();
								this.labelTestpatternTilesY = new System.Windows.Forms.Label();
								this.numericUpDownTestpatternFrom = new System.Windows.Forms.NumericUpDown();
								this.numericUpDownTestpatternTo = new System.Windows.Forms.NumericUpDown();
								this.labelTestpatternFrom = new System.Windows.Forms.Label();
								this.labelTestpatternTo = new System.Windows.Forms.Label();
								this.groupBoxTestpatternTiles = new System.Windows.Forms.GroupBox();
								this.labelTestpatternPosition = new System.Windows.Forms.Label();
								this.comboBoxTestpatternPosition = new System.Windows.Forms.ComboBox();
								this.groupBoxTestpattern = new System.Windows.Forms.GroupBox();
								this.label13 = new System.Windows.Forms.Label();
								this.numericUpDownAreaFromFirmware = new System.Windows.Forms.NumericUpDown();
								this.checkBoxEnableSoS = new System.Windows.Forms.CheckBox();
								this.textBoxDistanceCorrectionFactor = new System.Windows.Forms.TextBox();
								this.checkBoxDistanceCorrectionEnable = new System.Windows.Forms.CheckBox();
								this.radioButtonTestPatternOff = new System.Windows.Forms.RadioButton();
								this.radioButtonTestPatternRegular = new System.Windows.Forms.RadioButton();
								this.radioButtonTestPatternChess = new System.Windows.Forms.RadioButton();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownFID)).BeginInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkim)).BeginInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreAmp)).BeginInit();
								this.groupBoxTempParams.SuspendLayout();
								this.groupBoxDeadPixels.SuspendLayout();
								this.groupBoxAutoSkim.SuspendLayout();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestpatternTilesX)).BeginInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestpatternTilesY)).BeginInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestpatternFrom)).BeginInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestpatternTo)).BeginInit();
								this.groupBoxTestpatternTiles.SuspendLayout();
								this.groupBoxTestpattern.SuspendLayout();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownAreaFromFirmware)).BeginInit();
								base.SuspendLayout();
								resources.ApplyResources(this.buttonResetFlag,"buttonResetFlag");
								this.buttonResetFlag.Name = "buttonResetFlag";
								this.buttonResetFlag.UseVisualStyleBackColor = true;
								this.buttonResetFlag.Click += new System.EventHandler(this.buttonResetFlag_Click);
								resources.ApplyResources(this.buttonInit,"buttonInit");
								this.buttonInit.Name = "buttonInit";
								this.buttonInit.UseVisualStyleBackColor = true;
								this.buttonInit.Click += new System.EventHandler(this.buttonInit_Click);
								resources.ApplyResources(this.label1,"label1");
								this.label1.Name = "label1";
								resources.ApplyResources(this.label2,"label2");
								this.label2.Name = "label2";
								resources.ApplyResources(this.label3,"label3");
								this.label3.Name = "label3";
								resources.ApplyResources(this.labelTempBox,"labelTempBox");
								this.labelTempBox.Name = "labelTempBox";
								resources.ApplyResources(this.labelTempChip,"labelTempChip");
								this.labelTempChip.Name = "labelTempChip";
								resources.ApplyResources(this.labelTempFlag,"labelTempFlag");
								this.labelTempFlag.Name = "labelTempFlag";
								resources.ApplyResources(this.buttonFlag,"buttonFlag");
								this.buttonFlag.Name = "buttonFlag";
								this.buttonFlag.UseVisualStyleBackColor = true;
								this.buttonFlag.Click += new System.EventHandler(this.buttonFlag_Click);
								resources.ApplyResources(this.checkBoxShowADUs,"checkBoxShowADUs");
								this.checkBoxShowADUs.Name = "checkBoxShowADUs";
								this.checkBoxShowADUs.UseVisualStyleBackColor = true;
								this.checkBoxShowADUs.CheckedChanged += new System.EventHandler(this.checkBoxShowADUs_CheckedChanged);
								resources.ApplyResources(this.checkBoxFlagClosed,"checkBoxFlagClosed");
								this.checkBoxFlagClosed.Name = "checkBoxFlagClosed";
								this.checkBoxFlagClosed.UseVisualStyleBackColor = true;
								this.checkBoxFlagClosed.CheckedChanged += new System.EventHandler(this.checkBoxFlagClosed_CheckedChanged);
								resources.ApplyResources(this.labelCounterHW,"labelCounterHW");
								this.labelCounterHW.Name = "labelCounterHW";
								resources.ApplyResources(this.label6,"label6");
								this.label6.Name = "label6";
								resources.ApplyResources(this.checkBoxTestpatternNoise,"checkBoxTestpatternNoise");
								this.checkBoxTestpatternNoise.Name = "checkBoxTestpatternNoise";
								this.checkBoxTestpatternNoise.UseVisualStyleBackColor = true;
								this.checkBoxTestpatternNoise.CheckedChanged += new System.EventHandler(this.checkBoxTestpattern_CheckedChanged);
								resources.ApplyResources(this.label8,"label8");
								this.label8.Name = "label8";
								resources.ApplyResources(this.labelImgProcTime,"labelImgProcTime");
								this.labelImgProcTime.Name = "labelImgProcTime";
								resources.ApplyResources(this.checkBoxCorrectionEnable,"checkBoxCorrectionEnable");
								this.checkBoxCorrectionEnable.Name = "checkBoxCorrectionEnable";
								this.checkBoxCorrectionEnable.UseVisualStyleBackColor = true;
								this.checkBoxCorrectionEnable.CheckedChanged += new System.EventHandler(this.checkBoxCorrectionEnable_CheckedChanged);
								resources.ApplyResources(this.checkBoxDeadPixelCorrEnable,"checkBoxDeadPixelCorrEnable");
								this.checkBoxDeadPixelCorrEnable.Name = "checkBoxDeadPixelCorrEnable";
								this.checkBoxDeadPixelCorrEnable.UseVisualStyleBackColor = true;
								this.checkBoxDeadPixelCorrEnable.CheckedChanged += new System.EventHandler(this.checkBoxDeadPixelCorrEnable_CheckedChanged);
								resources.ApplyResources(this.checkBoxFlagForecastEnable,"checkBoxFlagForecastEnable");
								this.checkBoxFlagForecastEnable.Name = "checkBoxFlagForecastEnable";
								this.checkBoxFlagForecastEnable.UseVisualStyleBackColor = true;
								this.checkBoxFlagForecastEnable.CheckedChanged += new System.EventHandler(this.checkBoxFlagForecastEnable_CheckedChanged);
								resources.ApplyResources(this.label5,"label5");
								this.label5.Name = "label5";
								resources.ApplyResources(this.label7,"label7");
								this.label7.Name = "label7";
								resources.ApplyResources(this.numericUpDownFID,"numericUpDownFID");
								this.numericUpDownFID.Maximum = new decimal(new int[] {4095,0,0,0});
								this.numericUpDownFID.Name = "numericUpDownFID";
								this.numericUpDownFID.Value = new decimal(new int[] {1000,0,0,0});
								this.numericUpDownFID.ValueChanged += new System.EventHandler(this.numericUpDownFID_ValueChanged);
								resources.ApplyResources(this.numericUpDownSkim,"numericUpDownSkim");
								this.numericUpDownSkim.Maximum = new decimal(new int[] {4095,0,0,0});
								this.numericUpDownSkim.Name = "numericUpDownSkim";
								this.numericUpDownSkim.Value = new decimal(new int[] {1000,0,0,0});
								this.numericUpDownSkim.ValueChanged += new System.EventHandler(this.numericUpDownSkim_ValueChanged);
								resources.ApplyResources(this.comboBoxAutoSkimPI,"comboBoxAutoSkimPI");
								this.comboBoxAutoSkimPI.FormattingEnabled = true;
								this.comboBoxAutoSkimPI.Items.AddRange(new object[] {resources.GetString("comboBoxAutoSkimPI.Items"),resources.GetString("comboBoxAutoSkimPI.Items1"),
										resources.GetString("comboBoxAutoSkimPI.Items2")});
								this.comboBoxAutoSkimPI.Name = "comboBoxAutoSkimPI";
								this.comboBoxAutoSkimPI.SelectedIndexChanged += new System.EventHandler(this.comboBoxAutoSkimPI_SelectedIndexChanged);
								resources.ApplyResources(this.label4,"label4");
								this.label4.Name = "label4";
								resources.ApplyResources(this.labelTempBoxFlag,"labelTempBoxFlag");
								this.labelTempBoxFlag.Name = "labelTempBoxFlag";
								resources.ApplyResources(this.numericUpDownPreAmp,"numericUpDownPreAmp");
								this.numericUpDownPreAmp.Maximum = new decimal(new int[] {15,0,0,0});
								this.numericUpDownPreAmp.Name = "numericUpDownPreAmp";
								this.numericUpDownPreAmp.Value = new decimal(new int[] {10,0,0,0});
								this.numericUpDownPreAmp.ValueChanged += new System.EventHandler(this.numericUpDownPreAmp_ValueChanged);
								resources.ApplyResources(this.label10,"label10");
								this.label10.Name = "label10";
								resources.ApplyResources(this.checkBoxDynDeadPixelCorrEnable,"checkBoxDynDeadPixelCorrEnable");
								this.checkBoxDynDeadPixelCorrEnable.Name = "checkBoxDynDeadPixelCorrEnable";
								this.checkBoxDynDeadPixelCorrEnable.UseVisualStyleBackColor = true;
								this.checkBoxDynDeadPixelCorrEnable.CheckedChanged += new System.EventHandler(this.checkBoxDynDeadPixelCorrEnable_CheckedChanged);
								resources.ApplyResources(this.checkBoxRadialDistCorr,"checkBoxRadialDistCorr");
								this.checkBoxRadialDistCorr.Name = "checkBoxRadialDistCorr";
								this.checkBoxRadialDistCorr.UseVisualStyleBackColor = true;
								this.checkBoxRadialDistCorr.CheckedChanged += new System.EventHandler(this.checkBoxRadialDistCorr_CheckedChanged);
								resources.ApplyResources(this.labelRDCcomment,"labelRDCcomment");
								this.labelRDCcomment.Name = "labelRDCcomment";
								resources.ApplyResources(this.labelTempParams1,"labelTempParams1");
								this.labelTempParams1.Name = "labelTempParams1";
								resources.ApplyResources(this.labelTempParams,"labelTempParams");
								this.labelTempParams.Name = "labelTempParams";
								resources.ApplyResources(this.groupBoxTempParams,"groupBoxTempParams");
								this.groupBoxTempParams.Controls.Add(this.label11);
								this.groupBoxTempParams.Controls.Add(this.label9);
								this.groupBoxTempParams.Controls.Add(this.labelTempParams1);
								this.groupBoxTempParams.Controls.Add(this.labelNormtableIndex1);
								this.groupBoxTempParams.Controls.Add(this.labelNormtableIndex);
								this.groupBoxTempParams.Controls.Add(this.labelTempParams);
								this.groupBoxTempParams.Name = "groupBoxTempParams";
								this.groupBoxTempParams.TabStop = false;
								resources.ApplyResources(this.label11,"label11");
								this.label11.Name = "label11";
								resources.ApplyResources(this.label9,"label9");
								this.label9.Name = "label9";
								resources.ApplyResources(this.labelNormtableIndex1,"labelNormtableIndex1");
								this.labelNormtableIndex1.Name = "labelNormtableIndex1";
								resources.ApplyResources(this.labelNormtableIndex,"labelNormtableIndex");
								this.labelNormtableIndex.Name = "labelNormtableIndex";
								resources.ApplyResources(this.label12,"label12");
								this.label12.Name = "label12";
								resources.ApplyResources(this.labelTempOptics,"labelTempOptics");
								this.labelTempOptics.Name = "labelTempOptics";
								resources.ApplyResources(this.comboBoxAutoSkimXI80,"comboBoxAutoSkimXI80");
								this.comboBoxAutoSkimXI80.FormattingEnabled = true;
								this.comboBoxAutoSkimXI80.Items.AddRange(new object[] {resources.GetString("comboBoxAutoSkimXI80.Items"),resources.GetString("comboBoxAutoSkimXI80.Items1"),
										resources.GetString("comboBoxAutoSkimXI80.Items2")});
								this.comboBoxAutoSkimXI80.Name = "comboBoxAutoSkimXI80";
								this.comboBoxAutoSkimXI80.SelectedIndexChanged += new System.EventHandler(this.comboBoxAutoSkimXI_SelectedIndexChanged);
								resources.ApplyResources(this.labelAutoSkimPI,"labelAutoSkimPI");
								this.labelAutoSkimPI.Name = "labelAutoSkimPI";
								resources.ApplyResources(this.labelAutoSkimXI80,"labelAutoSkimXI80");
								this.labelAutoSkimXI80.Name = "labelAutoSkimXI80";
								this.groupBoxDeadPixels.Controls.Add(this.buttonDeadPixelsWrite);
								this.groupBoxDeadPixels.Controls.Add(this.checkBoxDeadPixelCorrEnable);
								this.groupBoxDeadPixels.Controls.Add(this.checkBoxExtDynDeadPixelCorrEnable);
								this.groupBoxDeadPixels.Controls.Add(this.checkBoxDynDeadPixelCorrEnable);
								resources.ApplyResources(this.groupBoxDeadPixels,"groupBoxDeadPixels");
								this.groupBoxDeadPixels.Name = "groupBoxDeadPixels";
								this.groupBoxDeadPixels.TabStop = false;
								resources.ApplyResources(this.buttonDeadPixelsWrite,"buttonDeadPixelsWrite");
								this.buttonDeadPixelsWrite.Name = "buttonDeadPixelsWrite";
								this.buttonDeadPixelsWrite.UseVisualStyleBackColor = true;
								this.buttonDeadPixelsWrite.Click += new System.EventHandler(this.buttonDeadPixelsWrite_Click);
								resources.ApplyResources(this.checkBoxExtDynDeadPixelCorrEnable,"checkBoxExtDynDeadPixelCorrEnable");
								this.checkBoxExtDynDeadPixelCorrEnable.Name = "checkBoxExtDynDeadPixelCorrEnable";
								this.checkBoxExtDynDeadPixelCorrEnable.UseVisualStyleBackColor = true;
								this.checkBoxExtDynDeadPixelCorrEnable.CheckedChanged += new System.EventHandler(this.checkBoxExtDynDeadPixelCorrEnable_CheckedChanged);
								resources.ApplyResources(this.labelAutoSkimXI400,"labelAutoSkimXI400");
								this.labelAutoSkimXI400.Name = "labelAutoSkimXI400";
								resources.ApplyResources(this.comboBoxAutoSkimXI400,"comboBoxAutoSkimXI400");
								this.comboBoxAutoSkimXI400.FormattingEnabled = true;
								this.comboBoxAutoSkimXI400.Items.AddRange(new object[] {resources.GetString("comboBoxAutoSkimXI400.Items"),resources.GetString("comboBoxAutoSkimXI400.Items1"),
										resources.GetString("comboBoxAutoSkimXI400.Items2")});
								this.comboBoxAutoSkimXI400.Name = "comboBoxAutoSkimXI400";
								this.comboBoxAutoSkimXI400.SelectedIndexChanged += new System.EventHandler(this.comboBoxAutoSkimXI400_SelectedIndexChanged);
								resources.ApplyResources(this.comboBoxTempTableParamsMode,"comboBoxTempTableParamsMode");
								this.comboBoxTempTableParamsMode.FormattingEnabled = true;
								this.comboBoxTempTableParamsMode.Items.AddRange(new object[] {resources.GetString("comboBoxTempTableParamsMode.Items"),resources.GetString("comboBoxTempTableParamsMode.Items1"),
										resources.GetString("comboBoxTempTableParamsMode.Items2")});
								this.comboBoxTempTableParamsMode.Name = "comboBoxTempTableParamsMode";
								this.comboBoxTempTableParamsMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxTempTableParamsMode_SelectedIndexChanged);
								resources.ApplyResources(this.labelNormTable,"labelNormTable");
								this.labelNormTable.Name = "labelNormTable";
								resources.ApplyResources(this.groupBoxAutoSkim,"groupBoxAutoSkim");
								this.groupBoxAutoSkim.Controls.Add(this.labelAutoSkimPI);
								this.groupBoxAutoSkim.Controls.Add(this.labelAutoSkimXI80);
								this.groupBoxAutoSkim.Controls.Add(this.comboBoxAutoSkimPI);
								this.groupBoxAutoSkim.Controls.Add(this.labelAutoSkimXI400);
								this.groupBoxAutoSkim.Controls.Add(this.comboBoxAutoSkimXI80);
								this.groupBoxAutoSkim.Controls.Add(this.comboBoxAutoSkimXI400);
								this.groupBoxAutoSkim.Name = "groupBoxAutoSkim";
								this.groupBoxAutoSkim.TabStop = false;
								resources.ApplyResources(this.labelTestpatternTilesX,"labelTestpatternTilesX");
								this.labelTestpatternTilesX.Name = "labelTestpatternTilesX";
								resources.ApplyResources(this.numericUpDownTestpatternTilesX,"numericUpDownTestpatternTilesX");
								this.numericUpDownTestpatternTilesX.Minimum = new decimal(new int[] {1,0,0,0});
								this.numericUpDownTestpatternTilesX.Name = "numericUpDownTestpatternTilesX";
								this.numericUpDownTestpatternTilesX.Value = new decimal(new int[] {1,0,0,0});
								this.numericUpDownTestpatternTilesX.ValueChanged += new System.EventHandler(this.numericUpDownTestpattern_ValueChanged);
								resources.ApplyResources(this.numericUpDownTestpatternTilesY,"numericUpDownTestpatternTilesY");
								this.numericUpDownTestpatternTilesY.Minimum = new decimal(new int[] {1,0,0,0});
								this.numericUpDownTestpatternTilesY.Name = "numericUpDownTestpatternTilesY";
								this.numericUpDownTestpatternTilesY.Value = new decimal(new int[] {1,0,0,0});
								this.numericUpDownTestpatternTilesY.ValueChanged += new System.EventHandler(this.numericUpDownTestpattern_ValueChanged);
								resources.ApplyResources(this.labelTestpatternTilesY,"labelTestpatternTilesY");
								this.labelTestpatternTilesY.Name = "labelTestpatternTilesY";
								resources.ApplyResources(this.numericUpDownTestpatternFrom,"numericUpDownTestpatternFrom");
								this.numericUpDownTestpatternFrom.Maximum = new decimal(new int[] {16000,0,0,0});
								this.numericUpDownTestpatternFrom.Minimum = new decimal(new int[] {16000,0,0,-2147483648});
								this.numericUpDownTestpatternFrom.Name = "numericUpDownTestpatternFrom";
								this.numericUpDownTestpatternFrom.ValueChanged += new System.EventHandler(this.numericUpDownTestpattern_ValueChanged);
								resources.ApplyResources(this.numericUpDownTestpatternTo,"numericUpDownTestpatternTo");
								this.numericUpDownTestpatternTo.Maximum = new decimal(new int[] {16000,0,0,0});
								this.numericUpDownTestpatternTo.Minimum = new decimal(new int[] {16000,0,0,-2147483648});
								this.numericUpDownTestpatternTo.Name = "numericUpDownTestpatternTo";
								this.numericUpDownTestpatternTo.ValueChanged += new System.EventHandler(this.numericUpDownTestpattern_ValueChanged);
								resources.ApplyResources(this.labelTestpatternFrom,"labelTestpatternFrom");
								this.labelTestpatternFrom.Name = "labelTestpatternFrom";
								resources.ApplyResources(this.labelTestpatternTo,"labelTestpatternTo");
								this.labelTestpatternTo.Name = "labelTestpatternTo";
								resources.ApplyResources(this.groupBoxTestpatternTiles,"groupBoxTestpatternTiles");
								this.groupBoxTestpatternTiles.Controls.Add(this.labelTestpatternTilesX);
								this.groupBoxTestpatternTiles.Controls.Add(this.numericUpDownTestpatternTilesX);
								this.groupBoxTestpatternTiles.Controls.Add(this.numericUpDownTestpatternFrom);
								this.groupBoxTestpatternTiles.Controls.Add(this.numericUpDownTestpatternTilesY);
								this.groupBoxTestpatternTiles.Controls.Add(this.numericUpDownTestpatternTo);
								this.groupBoxTestpatternTiles.Controls.Add(this.labelTestpatternFrom);
								this.groupBoxTestpatternTiles.Controls.Add(this.labelTestpatternTo);
								this.groupBoxTestpatternTiles.Controls.Add(this.labelTestpatternTilesY);
								this.groupBoxTestpatternTiles.Name = "groupBoxTestpatternTiles";
								this.groupBoxTestpatternTiles.TabStop = false;
								resources.ApplyResources(this.labelTestpatternPosition,"labelTestpatternPosition");
								this.labelTestpatternPosition.Name = "labelTestpatternPosition";
								this.comboBoxTestpatternPosition.FormattingEnabled = true;
								this.comboBoxTestpatternPosition.Items.AddRange(new object[] {resources.GetString("comboBoxTestpatternPosition.Items"),resources.GetString("comboBoxTestpatternPosition.Items1"),
										resources.GetString("comboBoxTestpatternPosition.Items2"),resources.GetString("comboBoxTestpatternPosition.Items3"),
										resources.GetString("comboBoxTestpatternPosition.Items4")});
								resources.ApplyResources(this.comboBoxTestpatternPosition,"comboBoxTestpatternPosition");
								this.comboBoxTestpatternPosition.Name = "comboBoxTestpatternPosition";
								this.comboBoxTestpatternPosition.SelectedIndexChanged += new System.EventHandler(this.comboBoxTestpatternPosition_SelectedIndexChanged);
								resources.ApplyResources(this.groupBoxTestpattern,"groupBoxTestpattern");
								this.groupBoxTestpattern.Controls.Add(this.radioButtonTestPatternChess);
								this.groupBoxTestpattern.Controls.Add(this.radioButtonTestPatternRegular);
								this.groupBoxTestpattern.Controls.Add(this.radioButtonTestPatternOff);
								this.groupBoxTestpattern.Controls.Add(this.groupBoxTestpatternTiles);
								this.groupBoxTestpattern.Controls.Add(this.checkBoxTestpatternNoise);
								this.groupBoxTestpattern.Controls.Add(this.comboBoxTestpatternPosition);
								this.groupBoxTestpattern.Controls.Add(this.labelTestpatternPosition);
								this.groupBoxTestpattern.Name = "groupBoxTestpattern";
								this.groupBoxTestpattern.TabStop = false;
								resources.ApplyResources(this.label13,"label13");
								this.label13.Name = "label13";
								resources.ApplyResources(this.numericUpDownAreaFromFirmware,"numericUpDownAreaFromFirmware");
								this.numericUpDownAreaFromFirmware.Maximum = new decimal(new int[] {9,0,0,0});
								this.numericUpDownAreaFromFirmware.Minimum = new decimal(new int[] {1,0,0,-2147483648});
								this.numericUpDownAreaFromFirmware.Name = "numericUpDownAreaFromFirmware";
								this.numericUpDownAreaFromFirmware.Value = new decimal(new int[] {9,0,0,0});
								this.numericUpDownAreaFromFirmware.ValueChanged += new System.EventHandler(this.numericUpDownAreaFromFirmware_ValueChanged);
								resources.ApplyResources(this.checkBoxEnableSoS,"checkBoxEnableSoS");
								this.checkBoxEnableSoS.Name = "checkBoxEnableSoS";
								this.checkBoxEnableSoS.UseVisualStyleBackColor = true;
								this.checkBoxEnableSoS.CheckedChanged += new System.EventHandler(this.checkBoxEnableSoS_CheckedChanged);
								this.textBoxDistanceCorrectionFactor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
								resources.ApplyResources(this.textBoxDistanceCorrectionFactor,"textBoxDistanceCorrectionFactor");
								this.textBoxDistanceCorrectionFactor.Name = "textBoxDistanceCorrectionFactor";
								this.textBoxDistanceCorrectionFactor.ReadOnly = true;
								resources.ApplyResources(this.checkBoxDistanceCorrectionEnable,"checkBoxDistanceCorrectionEnable");
								this.checkBoxDistanceCorrectionEnable.Name = "checkBoxDistanceCorrectionEnable";
								this.checkBoxDistanceCorrectionEnable.UseVisualStyleBackColor = true;
								this.checkBoxDistanceCorrectionEnable.CheckedChanged += new System.EventHandler(this.checkBoxDistanceCorrectionEnable_CheckedChanged);
								resources.ApplyResources(this.radioButtonTestPatternOff,"radioButtonTestPatternOff");
								this.radioButtonTestPatternOff.Name = "radioButtonTestPatternOff";
								this.radioButtonTestPatternOff.TabStop = true;
								this.radioButtonTestPatternOff.UseVisualStyleBackColor = true;
								this.radioButtonTestPatternOff.Click += new System.EventHandler(this.checkBoxTestpattern_CheckedChanged);
								resources.ApplyResources(this.radioButtonTestPatternRegular,"radioButtonTestPatternRegular");
								this.radioButtonTestPatternRegular.Name = "radioButtonTestPatternRegular";
								this.radioButtonTestPatternRegular.TabStop = true;
								this.radioButtonTestPatternRegular.UseVisualStyleBackColor = true;
								this.radioButtonTestPatternRegular.CheckedChanged += new System.EventHandler(this.checkBoxTestpattern_CheckedChanged);
								resources.ApplyResources(this.radioButtonTestPatternChess,"radioButtonTestPatternChess");
								this.radioButtonTestPatternChess.Name = "radioButtonTestPatternChess";
								this.radioButtonTestPatternChess.TabStop = true;
								this.radioButtonTestPatternChess.UseVisualStyleBackColor = true;
								this.radioButtonTestPatternChess.CheckedChanged += new System.EventHandler(this.checkBoxTestpattern_CheckedChanged);
								resources.ApplyResources(this,"$this");
								base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
								base.Controls.Add(this.textBoxDistanceCorrectionFactor);
								base.Controls.Add(this.groupBoxTestpattern);
								base.Controls.Add(this.groupBoxAutoSkim);
								base.Controls.Add(this.labelNormTable);
								base.Controls.Add(this.comboBoxTempTableParamsMode);
								base.Controls.Add(this.groupBoxDeadPixels);
								base.Controls.Add(this.groupBoxTempParams);
								base.Controls.Add(this.checkBoxRadialDistCorr);
								base.Controls.Add(this.numericUpDownAreaFromFirmware);
								base.Controls.Add(this.numericUpDownPreAmp);
								base.Controls.Add(this.label10);
								base.Controls.Add(this.numericUpDownSkim);
								base.Controls.Add(this.numericUpDownFID);
								base.Controls.Add(this.label7);
								base.Controls.Add(this.label5);
								base.Controls.Add(this.labelImgProcTime);
								base.Controls.Add(this.label13);
								base.Controls.Add(this.label8);
								base.Controls.Add(this.checkBoxFlagForecastEnable);
								base.Controls.Add(this.checkBoxDistanceCorrectionEnable);
								base.Controls.Add(this.checkBoxCorrectionEnable);
								base.Controls.Add(this.labelCounterHW);
								base.Controls.Add(this.label6);
								base.Controls.Add(this.labelTempBoxFlag);
								base.Controls.Add(this.labelTempOptics);
								base.Controls.Add(this.labelTempBox);
								base.Controls.Add(this.labelTempChip);
								base.Controls.Add(this.labelTempFlag);
								base.Controls.Add(this.label4);
								base.Controls.Add(this.label12);
								base.Controls.Add(this.label3);
								base.Controls.Add(this.label2);
								base.Controls.Add(this.label1);
								base.Controls.Add(this.checkBoxFlagClosed);
								base.Controls.Add(this.checkBoxEnableSoS);
								base.Controls.Add(this.checkBoxShowADUs);
								base.Controls.Add(this.buttonFlag);
								base.Controls.Add(this.buttonInit);
								base.Controls.Add(this.buttonResetFlag);
								base.Controls.Add(this.labelRDCcomment);
								base.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float|WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)|WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)|WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)|WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
								base.HideOnClose = true;
								base.Name = "ToolControl";
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownFID)).EndInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkim)).EndInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreAmp)).EndInit();
								this.groupBoxTempParams.ResumeLayout(false);
								this.groupBoxTempParams.PerformLayout();
								this.groupBoxDeadPixels.ResumeLayout(false);
								this.groupBoxDeadPixels.PerformLayout();
								this.groupBoxAutoSkim.ResumeLayout(false);
								this.groupBoxAutoSkim.PerformLayout();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestpatternTilesX)).EndInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestpatternTilesY)).EndInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestpatternFrom)).EndInit();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestpatternTo)).EndInit();
								this.groupBoxTestpatternTiles.ResumeLayout(false);
								this.groupBoxTestpatternTiles.PerformLayout();
								this.groupBoxTestpattern.ResumeLayout(false);
								this.groupBoxTestpattern.PerformLayout();
								((System.ComponentModel.ISupportInitialize)(this.numericUpDownAreaFromFirmware)).EndInit();
								base.ResumeLayout(false);
								base.PerformLayout();
						}
				}

				/// <summary>
				/// Formats every reading through the one shared temperature object by setting TempF
				/// and reading ToString right away, so each set must come before its matching read.
				/// The box-flag label shows the difference rather than a reading. Example: TFlag
				/// 30.5 and TBox 25 give 5.5. The hardware counter is shown as a plain number
				/// without unit conversion.
				/// </summary>
				public void ShowTemps(float TChip,float TFlag,float TBox,float TOptics,uint CounterHW) {
						{
								this.temperature.TempF = TFlag;
								this.labelTempFlag.Text = this.temperature.ToString();
								this.temperature.TempF = TChip;
								this.labelTempChip.Text = this.temperature.ToString();
								this.temperature.TempF = TBox;
								this.labelTempBox.Text = this.temperature.ToString();
								this.temperature.TempF = TFlag - TBox;
								this.labelTempBoxFlag.Text = this.temperature.ToString();
								this.temperature.TempF = TOptics;
								this.labelTempOptics.Text = this.temperature.ToString();
								this.labelCounterHW.Text = CounterHW.ToString();
						}
				}

				/// <summary>
				/// Disables the four flag and init controls while the renew-flag handlers run
				/// synchronously on the UI thread, then enables them again. This keeps a second
				/// flag, reset or init request from being started from these controls during that
				/// call.
				/// </summary>
				void buttonFlag_Click(object sender,System.EventArgs e) {
						{
								this.buttonFlag.Enabled = false;
								this.checkBoxFlagClosed.Enabled = false;
								this.buttonInit.Enabled = false;
								this.buttonResetFlag.Enabled = false;
								this.raise_OnRenewFlag_Click(this,new System.EventArgs());
								this.buttonFlag.Enabled = true;
								this.checkBoxFlagClosed.Enabled = true;
								this.buttonInit.Enabled = true;
								this.buttonResetFlag.Enabled = true;
						}
				}

				void checkBoxShowADUs_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnShowADUs_CheckedChanged(this,new System.EventArgs());
						}
				}

				void checkBoxEnableSoS_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnEnableSoS_CheckedChanged(this,new System.EventArgs());
						}
				}

				void checkBoxFlagClosed_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnFlagClosed_CheckedChanged(this,new System.EventArgs());
						}
				}

				void buttonResetFlag_Click(object sender,System.EventArgs e) { {
								this.raise_OnResetFlag_Click(this,new System.EventArgs());
						}
				}

				void buttonInit_Click(object sender,System.EventArgs e) { {
								this.raise_OnInitImager_Click(this,new System.EventArgs());
						}
				}

				void numericUpDownAOffs_ValueChanged(object sender,System.EventArgs e) {
				}

				/// <summary>
				/// Shared by the noise check box and all three pattern radio buttons. It raises the
				/// event before Enabling, so subscribers run before the tile group's enabled state
				/// is updated.
				/// </summary>
				void checkBoxTestpattern_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnTestpattern_CheckedChanged(this,new System.EventArgs());
								this.Enabling();
						}
				}

				void checkBoxVersion2_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnVersion2_CheckedChanged(this,new System.EventArgs());
						}
				}

				void checkBoxCorrectionEnable_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnCorrectionEnable_CheckedChanged(this,new System.EventArgs());
						}
				}

				void checkBoxDistanceCorrectionEnable_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnDistanceCorrectionEnable_CheckedChanged(this,new System.EventArgs());
						}
				}

				/// <summary>
				/// Besides notifying subscribers, it re-runs Enabling so the dynamic dead-pixel
				/// check box follows this box's checked state.
				/// </summary>
				void checkBoxDeadPixelCorrEnable_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnDeadPixelCorrEnable_CheckedChanged(this,new System.EventArgs());
								this.Enabling();
						}
				}

				void checkBoxDynDeadPixelCorrEnable_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnDynDeadPixelCorrEnable_CheckedChanged(this,new System.EventArgs());
						}
				}

				void checkBoxExtDynDeadPixelCorrEnable_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnExtDynDeadPixelCorrEnable_CheckedChanged(this,new System.EventArgs());
						}
				}

				void comboBoxAutoSkimPI_SelectedIndexChanged(object sender,System.EventArgs e) { {
								this.raise_OnAutoSkimPIEnable_CheckedChanged(this,new System.EventArgs());
						}
				}

				void comboBoxAutoSkimXI_SelectedIndexChanged(object sender,System.EventArgs e) { {
								this.raise_OnAutoSkimXIEnable_CheckedChanged(this,new System.EventArgs());
						}
				}

				void comboBoxAutoSkimXI400_SelectedIndexChanged(object sender,System.EventArgs e) { {
								this.raise_OnAutoSkimXI400Enable_CheckedChanged(this,new System.EventArgs());
						}
				}

				void checkBoxFlagForecastEnable_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnFlagForecastEnable_CheckedChanged(this,new System.EventArgs());
						}
				}

				void checkBoxRadialDistCorr_CheckedChanged(object sender,System.EventArgs e) { {
								this.raise_OnRadialDistCorrEnable_CheckedChanged(this,new System.EventArgs());
								this.Enabling();
						}
				}

				/// <summary>
				/// All four tile and range boxes report through the same test pattern event as the
				/// radio buttons, so one subscriber rereads every test pattern setting.
				/// </summary>
				void numericUpDownTestpattern_ValueChanged(object sender,System.EventArgs e) { {
								this.raise_OnTestpattern_CheckedChanged(this,new System.EventArgs());
								this.Enabling();
						}
				}

				void comboBoxTestpatternPosition_SelectedIndexChanged(object sender,System.EventArgs e) { {
								this.raise_OnTestpattern_CheckedChanged(this,new System.EventArgs());
						}
				}

				/// <summary>
				/// Acts on imagerFG directly instead of raising an event, so this button works only
				/// once imagerFG is assigned.
				/// </summary>
				void buttonDeadPixelsWrite_Click(object sender,System.EventArgs e) { {
								this.imagerFG.WriteDeadPixelList();
						}
				}

				void comboBoxTempTableParamsMode_SelectedIndexChanged(object sender,System.EventArgs e) { {
								this.raise_OnTempTableParamsMode_Changed(this,new System.EventArgs());
						}
				}

				void numericUpDownFID_ValueChanged(object sender,System.EventArgs e) {
						{
								this.SetFID();
						}
				}

				void numericUpDownSkim_ValueChanged(object sender,System.EventArgs e) {
						{
								this.SetSkim();
						}
				}

				/// <summary>
				/// A pre-amp change goes through SetFID because pre-amp occupies the top four bits
				/// of the Fid word.
				/// </summary>
				void numericUpDownPreAmp_ValueChanged(object sender,System.EventArgs e) {
						{
								this.SetFID();
						}
				}

				/// <summary>
				/// Unlike the other handlers, this one forwards the original sender and event args,
				/// so subscribers see the numeric box as sender rather than this panel.
				/// </summary>
				void numericUpDownAreaFromFirmware_ValueChanged(object sender,System.EventArgs e) {
						{
								this.raise_OnAreaFromFirmware_ValueChanged(sender,e);
						}
				}

				[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
				protected override void Dispose(bool disposing) {
						// Managed path: disposes the designer container and then the base control.
						// The base disposal is in a finally block, so it runs even if container
						// disposal throws.
						if (disposing) {
								try
								{
										this.DisposeComponents();
								}
								finally
								{
										base.Dispose(true);
								}
						} else {
								// Finalizer path: only the base class is given the chance to
								// release its resources, and the component container is left
								// alone.
								base.Dispose(false);
						}
				}
		}
}
