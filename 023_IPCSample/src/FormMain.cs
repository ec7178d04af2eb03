using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

namespace IPCSample
{
    public partial class FormMain : Form
    {
        #region Windows Form Designer fields
        private GroupBox groupBoxFlag;
        private Button buttonFlagClose;
        private CheckBox checkBoxColors;
        private GroupBox groupBoxVideo;
        private GroupBox groupBoxMeasureAreas;
        private ComboBox comboBoxOptics;
        private TextBox textBoxInstanceName;
        private Label labelInstanceName;
        private Button buttonKill;
        private Button buttonFlagRenew;
        private ProgressBar progressBarInit;
        private CheckBox checkBoxDock;
        private GroupBox groupBoxHostAppl;
        private Label labelHW;
        private Label labelFW;
        private Button button1;
        private GroupBox groupBoxFile;
        private ToolStrip toolStripFile;
        private ToolStripButton toolStripButtonSnapshot;
        private ToolStripButton toolStripButtonOpen;
        private ToolStripButton toolStripButtonPlay;
        private ToolStripButton toolStripButtonPause;
        private ToolStripButton toolStripButtonStop;
        private ToolStripButton toolStripButtonRecord;
        private Label labelFrameCounter;
        private Label labelPIF;
        private NumericUpDown numericUpDownEmissivity;
        private Label labelEmissivity;
        private Label labelTempAmbient;
        private NumericUpDown numericUpDownTempAmbient;
        private Label labelFlag1;
        private Label labelFlag;
        private ComboBox comboBoxTempRange;
        private Label label1;
        private Label label2;
        private Label labelFramerate;
        private System.Windows.Forms.Timer timer1;
        private Label labelTempChip;
        private Label labelTempFlag;
        private PictureBox pictureBox;
        private GroupBox groupBoxOptics;
        private Label labelVersionAppl;
        private System.Windows.Forms.Timer timer2;
        private Label labelVersionIPC;
        private Label labelTempTarget;
        private Label labelTempBox;
        private Button buttonFlagOpen;
        private GroupBox groupBoxRangeMode;
        private RadioButton radioButtonRangeMinMax;
        private RadioButton radioButtonRange3Sigma;
        private RadioButton radioButtonRange1Sigma;
        private Label labelOpticsFOV;
        private Label labelTempRange;
        private ComboBox comboBoxVideoFormats;
        private Label labelVideoFormat;
        private Label labelTempOptics;
        private CheckBox checkBoxSpots;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Protected fields
        protected short FrameWidth;
        protected short FrameHeight;
        protected short FrameDepth;
        protected short MetadataSize;
        protected double FrameRatio;
        protected int FrameSize;

        protected IPC ipc;
        protected bool ipcInitialized = false;
        protected bool frameInitialized = false;

        protected int FrameCounter0 = 0;
        protected int FrameCounter1 = 0;            // DIY Frame Counter
        protected int LastFrameCounter = 0;         // Frame Counter Normalisierung
        protected int FC0 = 0;                      // Frame Counter Normalisierung
        protected int FC1 = 0;                      // Frame Counter Normalisierung

        protected DateTime LastFrameTime;
        protected ArrayList List = new ArrayList();
        protected Double Tmax;

        protected Bitmap bmp;

        protected readonly Device Dev = new Device();
        protected bool Connected = false;
        protected bool AppendLog = false;
        protected bool ResetPending = false;

        protected byte[] rgbValues = null;
        protected short[] Values = null;

        protected int MainTimerDivider = 0;
        protected Boolean Painted = false;

        protected bool Old_CorrEnable;
        protected UInt16 Old_FlagMode;

        protected UInt16 MeasureAreaCount;

        protected new Size Margin;
        protected Rectangle? OldApplRect;
        protected bool OldEmbeddedState;
        protected Point HotSpot;
        protected Point ColdSpot;
        protected Pen HotPen;
        protected Pen ColdPen;
        protected Pen ContrastPen;

        #endregion
        #region Public methods
        public FormMain()
        {
            //
            // Required designer support.
            //
            InitializeComponent();

            //
            // Normally app will never be resized by fly mouse ;-)
            //
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
        }
        #endregion
        #region Private methods
        private System.Version Version
        { 
            get 
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Release the resources.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try 
                {
                    if (components != null)
                    {
                        components.Dispose();
                    } 
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Interpret full range of Values as unscaled pixel intensities
        /// and map display range according to settings of radiobuttons
        /// on Invalid values (ElectronicsMask) will be filtered out
        /// </summary>
        /// <param name="Values">Array containing measured values</param>
        /// <param name="min">Minimum temperature in display range</param>
        /// <param name="max">Maximum temperature in display range</param>
        protected unsafe void GetBitmap_Limits(short[] Values, short* min, short* max)
        {
            if (Values != null)
            {
                if (radioButtonRangeMinMax.Checked)
                {
                    *min = Int16.MaxValue;
                    *max = Int16.MinValue;

                    // The pixel value that marks the electronics region is skipped, so it can
                    // never set the display limits.
                    for (int i = 0; i < FrameSize; i++)
                    {
                        Int16 val = Values[i];

                        if (val != (Int16)TPixelInfo.PIXELINFO_Electronics)
                        {
                            *min = Math.Min(val, *min);
                            *max = Math.Max(val, *max);
                        }
                    }
                }
                else
                {
                    double mean=0;
                    double sigma=0;
                    int num_valid = 0;

                    // calculate mean and sigma value
                    for (int i = 0; i < FrameSize; i++)
                    {
                        Int16 val = Values[i];
                        if (val != (Int16)TPixelInfo.PIXELINFO_Electronics)
                        {
                            mean += (double)val;
                            num_valid++;
                        }
                    }
                    // If every pixel is the marker value, num_valid is 0 and the mean becomes NaN,
                    // so the casts to short below give undefined limits.
                    double dnum_valid = (double)num_valid;
                    mean = mean / dnum_valid;

                    for (int i = 0; i < FrameSize; i++)
                    {
                        Int16 val = Values[i];
                        if (val != (Int16)TPixelInfo.PIXELINFO_Electronics)
                        {
                            double diff = ((double)mean - val);
                            sigma += (diff * diff);
                        }
                    }
                    // Population standard deviation over the valid pixels, dividing by n and not n
                    // - 1.
                    sigma = Math.Sqrt(sigma / dnum_valid);

                    int factor;
                    if (radioButtonRange1Sigma.Checked)
                    {
                        factor = 1;
                    }
                    else
                    {
                        factor = 3;
                    }

                    // The limits are mean ± 1 or 3 sigma. Example: mean 2000 and sigma 50 in
                    // 3-sigma mode give 1850 .. 2150. The casts to short truncate toward zero and
                    // can overflow for extreme spreads.
                    sigma = (factor * sigma);
                    *min = (short)(mean - sigma);
                    *max = (short)(sigma + mean);
                }
            }
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelFramerate = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelTempChip = new System.Windows.Forms.Label();
            this.labelTempFlag = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.groupBoxOptics = new System.Windows.Forms.GroupBox();
            this.labelTempAmbient = new System.Windows.Forms.Label();
            this.labelEmissivity = new System.Windows.Forms.Label();
            this.numericUpDownTempAmbient = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEmissivity = new System.Windows.Forms.NumericUpDown();
            this.comboBoxTempRange = new System.Windows.Forms.ComboBox();
            this.comboBoxVideoFormats = new System.Windows.Forms.ComboBox();
            this.comboBoxOptics = new System.Windows.Forms.ComboBox();
            this.labelVideoFormat = new System.Windows.Forms.Label();
            this.labelTempRange = new System.Windows.Forms.Label();
            this.labelOpticsFOV = new System.Windows.Forms.Label();
            this.labelVersionAppl = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.labelVersionIPC = new System.Windows.Forms.Label();
            this.labelTempTarget = new System.Windows.Forms.Label();
            this.labelTempBox = new System.Windows.Forms.Label();
            this.buttonFlagOpen = new System.Windows.Forms.Button();
            this.groupBoxRangeMode = new System.Windows.Forms.GroupBox();
            this.checkBoxSpots = new System.Windows.Forms.CheckBox();
            this.checkBoxColors = new System.Windows.Forms.CheckBox();
            this.radioButtonRangeMinMax = new System.Windows.Forms.RadioButton();
            this.radioButtonRange3Sigma = new System.Windows.Forms.RadioButton();
            this.radioButtonRange1Sigma = new System.Windows.Forms.RadioButton();
            this.groupBoxFlag = new System.Windows.Forms.GroupBox();
            this.buttonFlagRenew = new System.Windows.Forms.Button();
            this.buttonFlagClose = new System.Windows.Forms.Button();
            this.groupBoxVideo = new System.Windows.Forms.GroupBox();
            this.groupBoxMeasureAreas = new System.Windows.Forms.GroupBox();
            this.textBoxInstanceName = new System.Windows.Forms.TextBox();
            this.labelInstanceName = new System.Windows.Forms.Label();
            this.buttonKill = new System.Windows.Forms.Button();
            this.progressBarInit = new System.Windows.Forms.ProgressBar();
            this.checkBoxDock = new System.Windows.Forms.CheckBox();
            this.groupBoxHostAppl = new System.Windows.Forms.GroupBox();
            this.labelHW = new System.Windows.Forms.Label();
            this.labelFW = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBoxFile = new System.Windows.Forms.GroupBox();
            this.toolStripFile = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPlay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSnapshot = new System.Windows.Forms.ToolStripButton();
            this.labelFrameCounter = new System.Windows.Forms.Label();
            this.labelPIF = new System.Windows.Forms.Label();
            this.labelFlag1 = new System.Windows.Forms.Label();
            this.labelFlag = new System.Windows.Forms.Label();
            this.labelTempOptics = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.groupBoxOptics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempAmbient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEmissivity)).BeginInit();
            this.groupBoxRangeMode.SuspendLayout();
            this.groupBoxFlag.SuspendLayout();
            this.groupBoxVideo.SuspendLayout();
            this.groupBoxFile.SuspendLayout();
            this.toolStripFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "---";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "---";
            // 
            // labelFramerate
            // 
            this.labelFramerate.AutoSize = true;
            this.labelFramerate.Location = new System.Drawing.Point(21, 135);
            this.labelFramerate.Name = "labelFramerate";
            this.labelFramerate.Size = new System.Drawing.Size(16, 13);
            this.labelFramerate.TabIndex = 4;
            this.labelFramerate.Text = "---";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelTempChip
            // 
            this.labelTempChip.AutoSize = true;
            this.labelTempChip.ForeColor = System.Drawing.Color.Red;
            this.labelTempChip.Location = new System.Drawing.Point(21, 180);
            this.labelTempChip.Name = "labelTempChip";
            this.labelTempChip.Size = new System.Drawing.Size(61, 13);
            this.labelTempChip.TabIndex = 5;
            this.labelTempChip.Text = "Chip-Temp:";
            // 
            // labelTempFlag
            // 
            this.labelTempFlag.AutoSize = true;
            this.labelTempFlag.ForeColor = System.Drawing.Color.Green;
            this.labelTempFlag.Location = new System.Drawing.Point(21, 195);
            this.labelTempFlag.Name = "labelTempFlag";
            this.labelTempFlag.Size = new System.Drawing.Size(60, 13);
            this.labelTempFlag.TabIndex = 6;
            this.labelTempFlag.Text = "Flag-Temp:";
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new System.Drawing.Point(3, 16);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(194, 121);
            this.pictureBox.TabIndex = 8;
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            // 
            // groupBoxOptics
            // 
            this.groupBoxOptics.Controls.Add(this.labelTempAmbient);
            this.groupBoxOptics.Controls.Add(this.labelEmissivity);
            this.groupBoxOptics.Controls.Add(this.numericUpDownTempAmbient);
            this.groupBoxOptics.Controls.Add(this.numericUpDownEmissivity);
            this.groupBoxOptics.Controls.Add(this.comboBoxTempRange);
            this.groupBoxOptics.Controls.Add(this.comboBoxVideoFormats);
            this.groupBoxOptics.Controls.Add(this.comboBoxOptics);
            this.groupBoxOptics.Controls.Add(this.labelVideoFormat);
            this.groupBoxOptics.Controls.Add(this.labelTempRange);
            this.groupBoxOptics.Controls.Add(this.labelOpticsFOV);
            this.groupBoxOptics.Location = new System.Drawing.Point(281, 289);
            this.groupBoxOptics.Name = "groupBoxOptics";
            this.groupBoxOptics.Size = new System.Drawing.Size(200, 136);
            this.groupBoxOptics.TabIndex = 13;
            this.groupBoxOptics.TabStop = false;
            // 
            // labelTempAmbient
            // 
            this.labelTempAmbient.AutoSize = true;
            this.labelTempAmbient.Location = new System.Drawing.Point(92, 69);
            this.labelTempAmbient.Name = "labelTempAmbient";
            this.labelTempAmbient.Size = new System.Drawing.Size(41, 13);
            this.labelTempAmbient.TabIndex = 84;
            this.labelTempAmbient.Text = "TAmb.:";
            // 
            // labelEmissivity
            // 
            this.labelEmissivity.AutoSize = true;
            this.labelEmissivity.Location = new System.Drawing.Point(6, 69);
            this.labelEmissivity.Name = "labelEmissivity";
            this.labelEmissivity.Size = new System.Drawing.Size(31, 13);
            this.labelEmissivity.TabIndex = 84;
            this.labelEmissivity.Text = "Eps.:";
            // 
            // numericUpDownTempAmbient
            // 
            this.numericUpDownTempAmbient.DecimalPlaces = 1;
            this.numericUpDownTempAmbient.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownTempAmbient.Location = new System.Drawing.Point(134, 67);
            this.numericUpDownTempAmbient.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownTempAmbient.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
            this.numericUpDownTempAmbient.Name = "numericUpDownTempAmbient";
            this.numericUpDownTempAmbient.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownTempAmbient.TabIndex = 83;
            this.numericUpDownTempAmbient.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownTempAmbient.ValueChanged += new System.EventHandler(this.numericUpDownTempAmbient_ValueChanged);
            // 
            // numericUpDownEmissivity
            // 
            this.numericUpDownEmissivity.DecimalPlaces = 3;
            this.numericUpDownEmissivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownEmissivity.Location = new System.Drawing.Point(43, 67);
            this.numericUpDownEmissivity.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            this.numericUpDownEmissivity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownEmissivity.Name = "numericUpDownEmissivity";
            this.numericUpDownEmissivity.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownEmissivity.TabIndex = 83;
            this.numericUpDownEmissivity.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownEmissivity.ValueChanged += new System.EventHandler(this.numericUpDownEmissivity_ValueChanged);
            // 
            // comboBoxTempRange
            // 
            this.comboBoxTempRange.FormattingEnabled = true;
            this.comboBoxTempRange.Location = new System.Drawing.Point(81, 40);
            this.comboBoxTempRange.Name = "comboBoxTempRange";
            this.comboBoxTempRange.Size = new System.Drawing.Size(113, 21);
            this.comboBoxTempRange.TabIndex = 67;
            this.comboBoxTempRange.SelectedIndexChanged += new System.EventHandler(this.comboBoxTempRange_SelectedIndexChanged);
            // 
            // comboBoxVideoFormats
            // 
            this.comboBoxVideoFormats.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxVideoFormats.FormattingEnabled = true;
            this.comboBoxVideoFormats.Location = new System.Drawing.Point(9, 106);
            this.comboBoxVideoFormats.Name = "comboBoxVideoFormats";
            this.comboBoxVideoFormats.Size = new System.Drawing.Size(185, 20);
            this.comboBoxVideoFormats.TabIndex = 67;
            this.comboBoxVideoFormats.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoFormats_SelectedIndexChanged);
            // 
            // comboBoxOptics
            // 
            this.comboBoxOptics.FormattingEnabled = true;
            this.comboBoxOptics.Location = new System.Drawing.Point(81, 13);
            this.comboBoxOptics.Name = "comboBoxOptics";
            this.comboBoxOptics.Size = new System.Drawing.Size(113, 21);
            this.comboBoxOptics.TabIndex = 67;
            this.comboBoxOptics.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptics_SelectedIndexChanged);
            // 
            // labelVideoFormat
            // 
            this.labelVideoFormat.AutoSize = true;
            this.labelVideoFormat.Location = new System.Drawing.Point(6, 90);
            this.labelVideoFormat.Name = "labelVideoFormat";
            this.labelVideoFormat.Size = new System.Drawing.Size(74, 13);
            this.labelVideoFormat.TabIndex = 59;
            this.labelVideoFormat.Text = "Video formats:";
            // 
            // labelTempRange
            // 
            this.labelTempRange.AutoSize = true;
            this.labelTempRange.Location = new System.Drawing.Point(6, 43);
            this.labelTempRange.Name = "labelTempRange";
            this.labelTempRange.Size = new System.Drawing.Size(70, 13);
            this.labelTempRange.TabIndex = 60;
            this.labelTempRange.Text = "Temp. range:";
            // 
            // labelOpticsFOV
            // 
            this.labelOpticsFOV.AutoSize = true;
            this.labelOpticsFOV.Location = new System.Drawing.Point(6, 16);
            this.labelOpticsFOV.Name = "labelOpticsFOV";
            this.labelOpticsFOV.Size = new System.Drawing.Size(40, 13);
            this.labelOpticsFOV.TabIndex = 59;
            this.labelOpticsFOV.Text = "Optics:";
            // 
            // labelVersionAppl
            // 
            this.labelVersionAppl.AutoSize = true;
            this.labelVersionAppl.Location = new System.Drawing.Point(23, 263);
            this.labelVersionAppl.Name = "labelVersionAppl";
            this.labelVersionAppl.Size = new System.Drawing.Size(59, 13);
            this.labelVersionAppl.TabIndex = 27;
            this.labelVersionAppl.Text = "Host-Appl.:";
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 200;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // labelVersionIPC
            // 
            this.labelVersionIPC.AutoSize = true;
            this.labelVersionIPC.Location = new System.Drawing.Point(23, 278);
            this.labelVersionIPC.Name = "labelVersionIPC";
            this.labelVersionIPC.Size = new System.Drawing.Size(40, 13);
            this.labelVersionIPC.TabIndex = 29;
            this.labelVersionIPC.Text = "IPC-dll:";
            // 
            // labelTempTarget
            // 
            this.labelTempTarget.AutoSize = true;
            this.labelTempTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTempTarget.ForeColor = System.Drawing.Color.Blue;
            this.labelTempTarget.Location = new System.Drawing.Point(21, 240);
            this.labelTempTarget.Name = "labelTempTarget";
            this.labelTempTarget.Size = new System.Drawing.Size(71, 13);
            this.labelTempTarget.TabIndex = 32;
            this.labelTempTarget.Text = "Target-Temp:";
            // 
            // labelTempBox
            // 
            this.labelTempBox.AutoSize = true;
            this.labelTempBox.ForeColor = System.Drawing.Color.Magenta;
            this.labelTempBox.Location = new System.Drawing.Point(21, 210);
            this.labelTempBox.Name = "labelTempBox";
            this.labelTempBox.Size = new System.Drawing.Size(58, 13);
            this.labelTempBox.TabIndex = 30;
            this.labelTempBox.Text = "Box-Temp:";
            // 
            // buttonFlagOpen
            // 
            this.buttonFlagOpen.Location = new System.Drawing.Point(16, 16);
            this.buttonFlagOpen.Name = "buttonFlagOpen";
            this.buttonFlagOpen.Size = new System.Drawing.Size(48, 23);
            this.buttonFlagOpen.TabIndex = 34;
            this.buttonFlagOpen.Text = "Open";
            this.buttonFlagOpen.UseVisualStyleBackColor = true;
            this.buttonFlagOpen.Click += new System.EventHandler(this.buttonFlagOpen_Click);
            // 
            // groupBoxRangeMode
            // 
            this.groupBoxRangeMode.Controls.Add(this.checkBoxSpots);
            this.groupBoxRangeMode.Controls.Add(this.checkBoxColors);
            this.groupBoxRangeMode.Controls.Add(this.radioButtonRangeMinMax);
            this.groupBoxRangeMode.Controls.Add(this.radioButtonRange3Sigma);
            this.groupBoxRangeMode.Controls.Add(this.radioButtonRange1Sigma);
            this.groupBoxRangeMode.Location = new System.Drawing.Point(281, 153);
            this.groupBoxRangeMode.Name = "groupBoxRangeMode";
            this.groupBoxRangeMode.Size = new System.Drawing.Size(200, 75);
            this.groupBoxRangeMode.TabIndex = 57;
            this.groupBoxRangeMode.TabStop = false;
            this.groupBoxRangeMode.Text = "Display range";
            // 
            // checkBoxSpots
            // 
            this.checkBoxSpots.AutoSize = true;
            this.checkBoxSpots.Location = new System.Drawing.Point(95, 47);
            this.checkBoxSpots.Name = "checkBoxSpots";
            this.checkBoxSpots.Size = new System.Drawing.Size(53, 17);
            this.checkBoxSpots.TabIndex = 1;
            this.checkBoxSpots.Text = "Spots";
            this.checkBoxSpots.UseVisualStyleBackColor = true;
            // 
            // checkBoxColors
            // 
            this.checkBoxColors.AutoSize = true;
            this.checkBoxColors.Location = new System.Drawing.Point(16, 47);
            this.checkBoxColors.Name = "checkBoxColors";
            this.checkBoxColors.Size = new System.Drawing.Size(55, 17);
            this.checkBoxColors.TabIndex = 1;
            this.checkBoxColors.Text = "Colors";
            this.checkBoxColors.UseVisualStyleBackColor = true;
            this.checkBoxColors.CheckedChanged += new System.EventHandler(this.checkBoxColors_CheckedChanged);
            // 
            // radioButtonRangeMinMax
            // 
            this.radioButtonRangeMinMax.AutoSize = true;
            this.radioButtonRangeMinMax.Location = new System.Drawing.Point(16, 16);
            this.radioButtonRangeMinMax.Name = "radioButtonRangeMinMax";
            this.radioButtonRangeMinMax.Size = new System.Drawing.Size(48, 17);
            this.radioButtonRangeMinMax.TabIndex = 0;
            this.radioButtonRangeMinMax.TabStop = true;
            this.radioButtonRangeMinMax.Text = "< / >";
            this.radioButtonRangeMinMax.UseVisualStyleBackColor = true;
            // 
            // radioButtonRange3Sigma
            // 
            this.radioButtonRange3Sigma.AutoSize = true;
            this.radioButtonRange3Sigma.Location = new System.Drawing.Point(134, 16);
            this.radioButtonRange3Sigma.Name = "radioButtonRange3Sigma";
            this.radioButtonRange3Sigma.Size = new System.Drawing.Size(63, 17);
            this.radioButtonRange3Sigma.TabIndex = 0;
            this.radioButtonRange3Sigma.TabStop = true;
            this.radioButtonRange3Sigma.Text = "3 Sigma";
            this.radioButtonRange3Sigma.UseVisualStyleBackColor = true;
            // 
            // radioButtonRange1Sigma
            // 
            this.radioButtonRange1Sigma.AutoSize = true;
            this.radioButtonRange1Sigma.Location = new System.Drawing.Point(70, 16);
            this.radioButtonRange1Sigma.Name = "radioButtonRange1Sigma";
            this.radioButtonRange1Sigma.Size = new System.Drawing.Size(63, 17);
            this.radioButtonRange1Sigma.TabIndex = 0;
            this.radioButtonRange1Sigma.TabStop = true;
            this.radioButtonRange1Sigma.Text = "1 Sigma";
            this.radioButtonRange1Sigma.UseVisualStyleBackColor = true;
            // 
            // groupBoxFlag
            // 
            this.groupBoxFlag.Controls.Add(this.buttonFlagRenew);
            this.groupBoxFlag.Controls.Add(this.buttonFlagClose);
            this.groupBoxFlag.Controls.Add(this.buttonFlagOpen);
            this.groupBoxFlag.Location = new System.Drawing.Point(281, 232);
            this.groupBoxFlag.Name = "groupBoxFlag";
            this.groupBoxFlag.Size = new System.Drawing.Size(200, 51);
            this.groupBoxFlag.TabIndex = 65;
            this.groupBoxFlag.TabStop = false;
            this.groupBoxFlag.Text = "Flag";
            // 
            // buttonFlagRenew
            // 
            this.buttonFlagRenew.Location = new System.Drawing.Point(124, 16);
            this.buttonFlagRenew.Name = "buttonFlagRenew";
            this.buttonFlagRenew.Size = new System.Drawing.Size(60, 23);
            this.buttonFlagRenew.TabIndex = 35;
            this.buttonFlagRenew.Text = "Renew";
            this.buttonFlagRenew.UseVisualStyleBackColor = true;
            this.buttonFlagRenew.Click += new System.EventHandler(this.buttonFlagRenew_Click);
            // 
            // buttonFlagClose
            // 
            this.buttonFlagClose.Location = new System.Drawing.Point(70, 16);
            this.buttonFlagClose.Name = "buttonFlagClose";
            this.buttonFlagClose.Size = new System.Drawing.Size(48, 23);
            this.buttonFlagClose.TabIndex = 34;
            this.buttonFlagClose.Text = "Close";
            this.buttonFlagClose.UseVisualStyleBackColor = true;
            this.buttonFlagClose.Click += new System.EventHandler(this.buttonFlagClose_Click);
            // 
            // groupBoxVideo
            // 
            this.groupBoxVideo.Controls.Add(this.pictureBox);
            this.groupBoxVideo.Location = new System.Drawing.Point(281, 7);
            this.groupBoxVideo.Name = "groupBoxVideo";
            this.groupBoxVideo.Size = new System.Drawing.Size(200, 140);
            this.groupBoxVideo.TabIndex = 66;
            this.groupBoxVideo.TabStop = false;
            // 
            // groupBoxMeasureAreas
            // 
            this.groupBoxMeasureAreas.Location = new System.Drawing.Point(24, 379);
            this.groupBoxMeasureAreas.Name = "groupBoxMeasureAreas";
            this.groupBoxMeasureAreas.Size = new System.Drawing.Size(130, 30);
            this.groupBoxMeasureAreas.TabIndex = 67;
            this.groupBoxMeasureAreas.TabStop = false;
            this.groupBoxMeasureAreas.Text = "Measure areas:";
            // 
            // textBoxInstanceName
            // 
            this.textBoxInstanceName.Location = new System.Drawing.Point(107, 20);
            this.textBoxInstanceName.Name = "textBoxInstanceName";
            this.textBoxInstanceName.Size = new System.Drawing.Size(168, 20);
            this.textBoxInstanceName.TabIndex = 71;
            this.textBoxInstanceName.TextChanged += new System.EventHandler(this.textBoxInstanceName_TextChanged);
            // 
            // labelInstanceName
            // 
            this.labelInstanceName.AutoSize = true;
            this.labelInstanceName.Location = new System.Drawing.Point(21, 23);
            this.labelInstanceName.Name = "labelInstanceName";
            this.labelInstanceName.Size = new System.Drawing.Size(80, 13);
            this.labelInstanceName.TabIndex = 70;
            this.labelInstanceName.Text = "Instance name:";
            // 
            // buttonKill
            // 
            this.buttonKill.Location = new System.Drawing.Point(182, 46);
            this.buttonKill.Name = "buttonKill";
            this.buttonKill.Size = new System.Drawing.Size(93, 27);
            this.buttonKill.TabIndex = 72;
            this.buttonKill.Text = "Close Host-Appl.";
            this.buttonKill.UseVisualStyleBackColor = true;
            this.buttonKill.Click += new System.EventHandler(this.buttonKill_Click);
            // 
            // progressBarInit
            // 
            this.progressBarInit.Location = new System.Drawing.Point(24, 163);
            this.progressBarInit.Name = "progressBarInit";
            this.progressBarInit.Size = new System.Drawing.Size(251, 14);
            this.progressBarInit.TabIndex = 74;
            this.progressBarInit.Visible = false;
            // 
            // checkBoxDock
            // 
            this.checkBoxDock.AutoSize = true;
            this.checkBoxDock.Location = new System.Drawing.Point(281, 485);
            this.checkBoxDock.Name = "checkBoxDock";
            this.checkBoxDock.Size = new System.Drawing.Size(133, 17);
            this.checkBoxDock.TabIndex = 75;
            this.checkBoxDock.Text = "Dock Main Application";
            this.checkBoxDock.UseVisualStyleBackColor = true;
            this.checkBoxDock.CheckedChanged += new System.EventHandler(this.checkBoxDock_CheckedChanged);
            // 
            // groupBoxHostAppl
            // 
            this.groupBoxHostAppl.Location = new System.Drawing.Point(487, 12);
            this.groupBoxHostAppl.Name = "groupBoxHostAppl";
            this.groupBoxHostAppl.Size = new System.Drawing.Size(360, 379);
            this.groupBoxHostAppl.TabIndex = 76;
            this.groupBoxHostAppl.TabStop = false;
            this.groupBoxHostAppl.Text = "Host application";
            // 
            // labelHW
            // 
            this.labelHW.AutoSize = true;
            this.labelHW.Location = new System.Drawing.Point(179, 263);
            this.labelHW.Name = "labelHW";
            this.labelHW.Size = new System.Drawing.Size(29, 13);
            this.labelHW.TabIndex = 27;
            this.labelHW.Text = "HW:";
            // 
            // labelFW
            // 
            this.labelFW.AutoSize = true;
            this.labelFW.Location = new System.Drawing.Point(179, 278);
            this.labelFW.Name = "labelFW";
            this.labelFW.Size = new System.Drawing.Size(27, 13);
            this.labelFW.TabIndex = 29;
            this.labelFW.Text = "FW:";
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(232, 112);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 23);
            this.button1.TabIndex = 77;
            this.button1.Text = "reset";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBoxFile
            // 
            this.groupBoxFile.Controls.Add(this.toolStripFile);
            this.groupBoxFile.Location = new System.Drawing.Point(281, 431);
            this.groupBoxFile.Name = "groupBoxFile";
            this.groupBoxFile.Size = new System.Drawing.Size(200, 48);
            this.groupBoxFile.TabIndex = 80;
            this.groupBoxFile.TabStop = false;
            this.groupBoxFile.Text = "File";
            // 
            // toolStripFile
            // 
            this.toolStripFile.CanOverflow = false;
            this.toolStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpen,
            this.toolStripButtonPlay,
            this.toolStripButtonPause,
            this.toolStripButtonStop,
            this.toolStripButtonRecord,
            this.toolStripButtonSnapshot});
            this.toolStripFile.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripFile.Location = new System.Drawing.Point(3, 16);
            this.toolStripFile.Name = "toolStripFile";
            this.toolStripFile.Size = new System.Drawing.Size(194, 23);
            this.toolStripFile.TabIndex = 0;
            this.toolStripFile.Text = "toolStrip1";
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOpen.Image")));
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonOpen.Text = "Open";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            // 
            // toolStripButtonPlay
            // 
            this.toolStripButtonPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPlay.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPlay.Image")));
            this.toolStripButtonPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPlay.Name = "toolStripButtonPlay";
            this.toolStripButtonPlay.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonPlay.Text = "Play";
            this.toolStripButtonPlay.Click += new System.EventHandler(this.toolStripButtonPlay_Click);
            // 
            // toolStripButtonPause
            // 
            this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPause.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPause.Image")));
            this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonPause.Text = "Pause";
            this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStop.Image")));
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripButtonRecord
            // 
            this.toolStripButtonRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRecord.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRecord.Image")));
            this.toolStripButtonRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRecord.Name = "toolStripButtonRecord";
            this.toolStripButtonRecord.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonRecord.Text = "Record";
            this.toolStripButtonRecord.Click += new System.EventHandler(this.toolStripButtonRecord_Click);
            // 
            // toolStripButtonSnapshot
            // 
            this.toolStripButtonSnapshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSnapshot.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSnapshot.Image")));
            this.toolStripButtonSnapshot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSnapshot.Name = "toolStripButtonSnapshot";
            this.toolStripButtonSnapshot.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonSnapshot.Text = "Snapshot";
            this.toolStripButtonSnapshot.Click += new System.EventHandler(this.toolStripButtonSnapshot_Click);
            // 
            // labelFrameCounter
            // 
            this.labelFrameCounter.AutoSize = true;
            this.labelFrameCounter.Location = new System.Drawing.Point(23, 293);
            this.labelFrameCounter.Name = "labelFrameCounter";
            this.labelFrameCounter.Size = new System.Drawing.Size(123, 13);
            this.labelFrameCounter.TabIndex = 81;
            this.labelFrameCounter.Text = "Frame counter HW/SW:";
            // 
            // labelPIF
            // 
            this.labelPIF.AutoSize = true;
            this.labelPIF.Location = new System.Drawing.Point(23, 308);
            this.labelPIF.Name = "labelPIF";
            this.labelPIF.Size = new System.Drawing.Size(26, 13);
            this.labelPIF.TabIndex = 82;
            this.labelPIF.Text = "PIF:";
            // 
            // labelFlag1
            // 
            this.labelFlag1.AutoSize = true;
            this.labelFlag1.Location = new System.Drawing.Point(23, 352);
            this.labelFlag1.Name = "labelFlag1";
            this.labelFlag1.Size = new System.Drawing.Size(30, 13);
            this.labelFlag1.TabIndex = 82;
            this.labelFlag1.Text = "Flag:";
            // 
            // labelFlag
            // 
            this.labelFlag.AutoSize = true;
            this.labelFlag.Location = new System.Drawing.Point(59, 352);
            this.labelFlag.Name = "labelFlag";
            this.labelFlag.Size = new System.Drawing.Size(31, 13);
            this.labelFlag.TabIndex = 82;
            this.labelFlag.Text = "open";
            // 
            // labelTempOptics
            // 
            this.labelTempOptics.AutoSize = true;
            this.labelTempOptics.ForeColor = System.Drawing.Color.Maroon;
            this.labelTempOptics.Location = new System.Drawing.Point(21, 225);
            this.labelTempOptics.Name = "labelTempOptics";
            this.labelTempOptics.Size = new System.Drawing.Size(70, 13);
            this.labelTempOptics.TabIndex = 30;
            this.labelTempOptics.Text = "Optics-Temp:";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(859, 508);
            this.Controls.Add(this.labelFlag);
            this.Controls.Add(this.labelFlag1);
            this.Controls.Add(this.labelPIF);
            this.Controls.Add(this.labelFrameCounter);
            this.Controls.Add(this.groupBoxFile);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBoxHostAppl);
            this.Controls.Add(this.checkBoxDock);
            this.Controls.Add(this.progressBarInit);
            this.Controls.Add(this.buttonKill);
            this.Controls.Add(this.textBoxInstanceName);
            this.Controls.Add(this.labelInstanceName);
            this.Controls.Add(this.groupBoxMeasureAreas);
            this.Controls.Add(this.groupBoxVideo);
            this.Controls.Add(this.groupBoxFlag);
            this.Controls.Add(this.groupBoxRangeMode);
            this.Controls.Add(this.labelTempTarget);
            this.Controls.Add(this.labelTempOptics);
            this.Controls.Add(this.labelTempBox);
            this.Controls.Add(this.labelFW);
            this.Controls.Add(this.labelVersionIPC);
            this.Controls.Add(this.labelHW);
            this.Controls.Add(this.labelVersionAppl);
            this.Controls.Add(this.groupBoxOptics);
            this.Controls.Add(this.labelTempFlag);
            this.Controls.Add(this.labelTempChip);
            this.Controls.Add(this.labelFramerate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "Imager Extensive IPC Sample Application";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Move += new System.EventHandler(this.FormMain_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.groupBoxOptics.ResumeLayout(false);
            this.groupBoxOptics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempAmbient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEmissivity)).EndInit();
            this.groupBoxRangeMode.ResumeLayout(false);
            this.groupBoxRangeMode.PerformLayout();
            this.groupBoxFlag.ResumeLayout(false);
            this.groupBoxVideo.ResumeLayout(false);
            this.groupBoxFile.ResumeLayout(false);
            this.groupBoxFile.PerformLayout();
            this.toolStripFile.ResumeLayout(false);
            this.toolStripFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Protected methods
        protected void AppInit()
        {
            Text += string.Format(" (Rel. {0} (x{1}))", Version, 32); 

            HotPen = new Pen(Color.Red);
            ColdPen = new Pen(Color.Blue);
            ContrastPen = new Pen(Color.Black);
            // The video group box frame around the docked picture box
            Margin = groupBoxVideo.Size - pictureBox.Size;

            Init(160, 120, 2);

            // Create a new IPC instance
            ipc = new IPC(1);  // 1: Normal instance
        }
        protected void AppExit()
        {
            // Close IPC connection
            // Release an IPC instance
            // Dispose IPC class instance
            ReleaseIPC();
            IDisposable d = ipc as IDisposable;
            if (d!=null)
            {
                d.Dispose();
            }
        }
        protected unsafe void InitIPC()
        {
            if (ipc != null && !ipcInitialized)
            {
                int hr = IPC.Init(0, textBoxInstanceName.Text);
                if (hr < 0)
                {
                    frameInitialized = false;
                    ipcInitialized = false;
                }
                else
                {
                    // Each delegate is kept in a field of ipc while the library holds it.
                    ipc.OnServerStopped = new IPC.delOnServerStopped(OnServerStopped);
                    IPC.SetCallback_OnServerStopped(0, ipc.OnServerStopped);
                    ipc.OnFrameIRInit = new IPC.delOnFrameInit(OnFrameInit);
                    IPC.SetCallback_OnFrameInit(0, ipc.OnFrameIRInit);
                    ipc.OnNewFrameIREx2 = new IPC.delOnNewFrameEx2(OnNewFrameEx);
                    IPC.SetCallback_OnNewFrameEx2(0, ipc.OnNewFrameIREx2);
                    ipc.OnInitCompleted = new IPC.delOnInitCompleted(OnInitCompleted);
                    IPC.SetCallback_OnInitCompleted(0, ipc.OnInitCompleted);
                    ipc.OnConfigChanged = new IPC.delOnConfigChanged(OnConfigChanged);
                    IPC.SetCallback_OnConfigChanged(0, ipc.OnConfigChanged);
                    ipc.OnFileCommandReady = new IPC.delOnFileCommandReady(OnFileCommandReady);
                    IPC.SetCallback_OnFileCommandReady(0, ipc.OnFileCommandReady);
                    ipc.OnNewNMEAString = new IPC.delOnStringSend(OnNewNMEAString);
                    IPC.SetCallback_OnNewNMEAString(0, ipc.OnNewNMEAString);
                    hr = IPC.Run(0);
                    ipcInitialized = hr >= 0;
                }
                label1.Text = hr != 0 ? "NOT CONNECTED" : "OK";
            }
        }
        protected void ReleaseIPC()
        {
            // Connected is cleared before releasing, so the timers stop calling into the instance
            // at once and the next timer2 tick tries to connect again.
            Connected = false;

            if (ipc != null)
            {
                // The host window is given back its previous embedded state and rectangle before
                // the instance is released, because after Release the index-0 calls no longer
                // address this connection.
                if (ipcInitialized)
                {
                    // Close IPC connection
                    if (OldApplRect != null)
                    {
                        IPC.SetMainWindowEmbedded(0, OldEmbeddedState);
                        ipc.SetMainWindowRect(0, OldApplRect.Value);
                    }

                    // Release an IPC instance
                    IPC.Release(0);
                    ipcInitialized = false;
                }
            }
        }
        protected void Application_Idle(Object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Performs main task scheduling for GUI
        /// </summary>
        protected int MainTimer100ms()
        {
            Painted = false;

            if (Connected && progressBarInit.Visible) 
            {
                int i = IPC.GetInitCounter(0);
                // The init counter counts down to 0. The bar shows Maximum minus the remaining
                // count and hides itself once the count reaches 0.
                progressBarInit.Value = progressBarInit.Maximum - i;
                progressBarInit.Visible = (i != 0);
            }
            return 0;
        }
        protected int MainTimer1000ms()
        {
            double mean = 0;
            double sigma = 0;
            Double Previous = 0;

            IEnumerator myEnumerator1 = List.GetEnumerator();
            while (myEnumerator1.MoveNext())
            {
                Double Current = (Double)myEnumerator1.Current;
                // Previous starts at 0, so the first delta is the whole first interval. Tmax
                // therefore tracks the largest interval, and it is cleared only by a pending
                // reset.
                Double Delta = Current - Previous;
                Tmax = Tmax < Delta ? Delta : Tmax;
                Previous = Current;
                mean = mean + Current;
            }
            // If no frame arrived since the last run, List is empty and the mean and sigma become
            // NaN, which then shows up in the frame rate label.
            mean = mean / List.Count;

            IEnumerator myEnumerator2 = List.GetEnumerator();
            while (myEnumerator2.MoveNext())
            {
                Double diff = (mean - (Double)myEnumerator2.Current);
                sigma += (diff * diff);
            }
            sigma = Math.Sqrt(sigma / List.Count);

            // Emptied after each report so each statistic covers only the last reporting period.
            List.Clear();

            // 1000 / mean turns the mean frame gap in ms into a rate. Example: a mean of 40 ms
            // gives 25.0 Hz.
            labelFramerate.Text = string.Format("{0:0.0}Hz,   Δt={1:0.0}ms, Δtmax={2:0}ms, σ={3:0.0}ms", 1000 / mean, mean, Tmax, sigma);
            
            if (Connected)
            {
                labelTempTarget.Text = string.Format("Target-Temp: {0:##0.0}°C", IPC.GetTempTarget(0));
                labelTempChip.Text = string.Format("Chip-Temp: {0:##0.0}°C", IPC.GetTempChip(0));
                labelTempFlag.Text = string.Format("Flag-Temp: {0:##0.0}°C", IPC.GetTempFlag(0));
                labelTempBox.Text = string.Format("Box-Temp: {0:##0.0}°C", IPC.GetTempBox(0));
                labelTempOptics.Text = string.Format("Optics-Temp: {0:##0.0}°C", IPC.GetTempOptics(0));

                // One label per measure area. InitMeasureAreas keeps the label count equal to
                // MeasureAreaCount, so the index is also the area number.
                for (int i = 0; (i < groupBoxMeasureAreas.Controls.Count); i++)
                {
                    ((Label)groupBoxMeasureAreas.Controls[i]).Text = string.Format("Temp[{0}]: {1:##0.0}°C", i, IPC.GetTempMeasureArea(0, (uint)i));
                }
            }

            return 0;
        }
        protected void GetSoftwareInfo()
        {
            Dev.SoftInfo.Application = new Version(IPC.GetVersionApplication(0)); 
            Dev.SoftInfo.CD_DLL = new Version(IPC.GetVersionCD_DLL(0)); 
            Dev.SoftInfo.HID_DLL = new Version(IPC.GetVersionHID_DLL(0));
            Dev.SoftInfo.IPC_DLL = new Version(IPC.GetVersionIPC_DLL(0));
        }
        protected void GetDeviceInfo()
        {
            // Optics, Videoformats
            GetOptics();
            GetVideoFormats();

            // Device Model, Part No, Serial No
            Dev.Info.HW_Model = IPC.GetHardware_Model(0);
            Dev.Info.HW_Spec = IPC.GetHardware_Spec(0);
            Dev.Info.SerialNumber = IPC.GetSerialNumber(0);
            Dev.Info.SerialNumberULIS = IPC.GetSerialNumber(0);

            // Firmware
            Dev.Info.FW_MSP = IPC.GetFirmware_MSP(0);
            Dev.Info.FW_Cypress = IPC.GetFirmware_Cypress(0);
            
            // USB VID/PID
            Dev.Info.PID = IPC.GetPID(0);
            Dev.Info.VID = IPC.GetVID(0);

            // FOV and FOV Serial Number
            Dev.Info.OpticsFOV = IPC.GetOpticsFOV(0, IPC.GetOpticsIndex(0));
            Dev.Info.OpticsSerialNumber = IPC.GetOpticsSerialNumber(0, IPC.GetOpticsIndex(0));

            // Temp range
            Dev.Info.TempMinRange = IPC.GetTempMinRange(0, IPC.GetTempRangeIndex(0));
            Dev.Info.TempMaxRange = IPC.GetTempMaxRange(0, IPC.GetTempRangeIndex(0));
            Dev.Info.TempRangeDecimal_CaliValue = IPC.GetTempRangeDecimal(0, false);
            Dev.Info.TempRangeDecimal_EffValue = IPC.GetTempRangeDecimal(0, true);
        }
        protected void GetDeviceSetup()
        {
            uint count;
            ushort setup;
            // Select optics index
            count = IPC.GetOpticsCount(0);
            // Setting SelectedIndex fires SelectedIndexChanged, which writes the same index back
            // to the host; -1 is used when the host reports no entries.
            if (count > 0)
            {
                ushort opticsIndex;
                opticsIndex = IPC.GetOpticsIndex(0);
                Dev.Setup.OpticsIndex = opticsIndex;
                comboBoxOptics.SelectedIndex = opticsIndex;
            }
            else
            {
                comboBoxOptics.SelectedIndex = -1;
            }
            // Select temp range
            count = IPC.GetTempRangeCount(0);
            if (count > 0)
            {
                ushort tempRangeIndex;
                tempRangeIndex = IPC.GetTempRangeIndex(0);
                Dev.Setup.TempRangeIndex = tempRangeIndex;
                comboBoxTempRange.SelectedIndex = tempRangeIndex;
            }
            else
            {
                comboBoxTempRange.SelectedIndex = -1;
            }
            // Select video format
            count = IPC.GetVideoFormatCount(0);
            if (count > 0)
            {
                ushort videoFormat;

                videoFormat = IPC.GetVideoFormatIndex(0);
                Dev.Setup.VideoFormatIndex = videoFormat;
                comboBoxVideoFormats.SelectedIndex = videoFormat;
            }
            else
            {
                comboBoxVideoFormats.SelectedIndex = -1;
            }
            // Color rendering
            setup = IPC.GetIPCMode(0);
            Dev.Setup.IPCMode = setup;
            // A checked box means greyscale, and checkBoxColors_CheckedChanged maps it back the
            // same way.
            checkBoxColors.Checked = setup == (ushort)TIPCMode.IPCMODE_GREYSCALE;
            // Emissivity and temp. ambient
            Dev.Setup.FixedEmissivity = IPC.GetFixedEmissivity(0);
            Dev.Setup.FixedTransmissivity = IPC.GetFixedTransmissivity(0);
            Dev.Setup.FixedTempAmbient = IPC.GetFixedTempAmbient(0);
            numericUpDownEmissivity.Value = (decimal)Dev.Setup.FixedEmissivity;
            numericUpDownTempAmbient.Value = (decimal)Dev.Setup.FixedTempAmbient;
            MeasureAreaCount = IPC.GetMeasureAreaCount(0);
        }
        protected void GetOptics()
        {
            string text;

            UInt32 count = IPC.GetOpticsCount(0);
            comboBoxOptics.Items.Clear();
            comboBoxOptics.Text = null;

            for (int i = 0; i < count; i++)
            {
                text = string.Format("{0}°", IPC.GetOpticsFOV(0, (uint)i));
                UInt32 sn = IPC.GetOpticsSerialNumber(0, (uint)i);
                // A serial number of 0 is treated as "no serial number" and left out of the text.
                if (sn != 0)
                {
                    text += string.Format(" (#{0})", sn);
                }
                comboBoxOptics.Items.Add(text);
            }
            UInt16 setup = IPC.GetOpticsIndex(0);
            // Selected only if the host's index is inside the list, since an out-of-range
            // SelectedIndex throws.
            if (setup < count)
            {
                comboBoxOptics.SelectedIndex = setup;
            }

            GetTempRanges();
        }
        protected void GetVideoFormats()
        {
            UInt32 count = IPC.GetVideoFormatCount(0);
            comboBoxVideoFormats.Items.Clear();
            comboBoxVideoFormats.Text = null;

            for (uint i = 0; i < count; i++)
            {
                VideoFormat vf;
                IPC.GetVideoFormat(0, i, out vf);
                comboBoxVideoFormats.Items.Add(string.Format("{0}x{1} {2:##0.0}Hz", vf.WidthIR, vf.HeightIR, vf.FramerateIR));
            }
        }
        protected void GetTempRanges()
        {
            uint count = IPC.GetTempRangeCount(0);

            comboBoxTempRange.Items.Clear();
            comboBoxTempRange.Text = null;
            for (int i = 0; i < count; i++)
            {
                comboBoxTempRange.Items.Add(string.Format("{0:##0.0}°C .. {1:##0.0}°C",
                    IPC.GetTempMinRange(0, (uint)i), 
                    IPC.GetTempMaxRange(0, (uint)i)));
            }

            UInt16 setup = IPC.GetTempRangeIndex(0);
            if (setup < count)
            {
                comboBoxTempRange.SelectedIndex = setup;
            }
        }
        protected void SetOpticsIndex()
        {
            // SelectedIndex is -1 when nothing is selected, and Decimal.ToUInt16 then throws
            // OverflowException.
            decimal value = (decimal)comboBoxOptics.SelectedIndex;
            Dev.Setup.OpticsIndex = IPC.SetOpticsIndex(0, (UInt16)Decimal.ToUInt16(value));
            // The available temperature ranges depend on the optics, so the list is rebuilt after
            // each optics change.
            GetTempRanges();
        }
        protected void SetTempRangeIndex()
        {
            decimal value = (decimal)comboBoxTempRange.SelectedIndex;
            Dev.Setup.TempRangeIndex = IPC.SetTempRangeIndex(0, (UInt16)Decimal.ToUInt16(value));
        }
        protected void SetVideoFormatIndex()
        {
            decimal value = (decimal)comboBoxVideoFormats.SelectedIndex;
            Dev.Setup.VideoFormatIndex = IPC.SetVideoFormatIndex(0, (UInt16)Decimal.ToUInt16(value));
        }
        protected void RenewFlag()
        {
            String txt;
            // The text shows the result of the last renew request on the button itself.
            if (IPC.RenewFlag(0))
            {
                txt = "Success";
            }
            else
            {
                // Flag controll not enabled!
                txt = "Failed";
            }

            buttonFlagRenew.Text = string.Format("Renew ({0})", txt);
        }
        protected void SetFlag(bool flag)
        {
            IPC.SetFlag(0, flag);
        }
        protected void SetEmissivity()
        {
            decimal value = numericUpDownEmissivity.Value;
            Dev.Setup.FixedEmissivity = IPC.SetFixedEmissivity(0, (float)Decimal.ToSingle(value));
        }
        protected void SetTempAmbient()
        {
            decimal value = (decimal)numericUpDownTempAmbient.Value;
            Dev.Setup.FixedTempAmbient = IPC.SetFixedTempAmbient(0, (float)Decimal.ToSingle(value));
        }
        protected void Init(int frameWidth, int frameHeight, int frameDepth)
        {
            FrameWidth = (short) frameWidth;
            FrameHeight = (short) frameHeight;
            // Example: 160 x 120 gives FrameSize 19200 and FrameRatio 1.333.
            FrameSize = FrameHeight * FrameWidth;
            FrameRatio = (double)FrameWidth / (double)FrameHeight;
            FrameDepth = (short) frameDepth;

            // Buffer initializations
            FC1 = 0;
            FC0 = 0;
            LastFrameCounter = 0;
            FrameCounter1 = 0;

            // Start up timer
            timer1.Enabled = true;
            
            // Create Bitmap (32-bit: Mono's libgdiplus draws no 24-bit bitmap into a double-buffered
            // control of its size, mono/libgdiplus#640)
            bmp = new Bitmap(FrameWidth, FrameHeight, PixelFormat.Format32bppRgb);

            // Get stride
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            // The bitmap is locked only to read its stride, from which rgbValues is sized.
            BitmapData bmpData0 = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
            int stride = bmpData0.Stride;
            bmp.UnlockBits(bmpData0);

            short height = FrameHeight;
            rgbValues = new byte[height * stride];
            Values = new short[FrameSize];
            Size size = new Size((int)FrameWidth, height);

            // Set sizes
            groupBoxVideo.Size = size + Margin;
            groupBoxRangeMode.Top = groupBoxVideo.Bottom + 5;
            groupBoxFlag.Top = groupBoxRangeMode.Bottom + 5;
            groupBoxOptics.Top = groupBoxFlag.Bottom + 5;
            groupBoxFile.Top = groupBoxOptics.Bottom + 5;
            checkBoxDock.Top = groupBoxFile.Bottom + 5;

            // Update overall form size
            UpdateSize();

            // Set flags
            frameInitialized = true;
        }
        protected void InitMeasureAreas()
        {
            // The labels are rebuilt only when the count changes, so a config change with the same
            // number of areas keeps the existing labels.
            if (MeasureAreaCount != groupBoxMeasureAreas.Controls.Count)
            {
                Label label;
                int num;

                groupBoxMeasureAreas.SuspendLayout();
                groupBoxMeasureAreas.Controls.Clear();
                for (int i = 0; i < MeasureAreaCount; i++)
                {
                    label = new Label();
                    label.AutoSize = true;
                    label.Location = new Point(10, 16 + (i * 15));
                    label.Name = string.Format("labelMeasureArea{0}", i);
                    label.Text = "";
                    groupBoxMeasureAreas.Controls.Add(label);
                }
                num = groupBoxMeasureAreas.Size.Width;
                // 15 px per label plus 20 px for the caption and padding. Example: 3 areas give a
                // height of 65.
                groupBoxMeasureAreas.Size = new Size(num, MeasureAreaCount * 15 + 20);
                groupBoxMeasureAreas.ResumeLayout();

                // Update overall form size
                UpdateSize();
            }
        }
        /// <summary>
        /// Host application maximized without space for GUI
        /// Host application window resize/move sychronization
        /// </summary>
        protected void UpdateSize()
        {
            // Docking embeds the host application's main window right of the controls; its own
            // window state is kept to be given back when undocking or releasing.
            bool dock = checkBoxDock.Checked && Connected;
            if (dock && (OldApplRect == null || !IPC.GetMainWindowEmbedded(0)))
            {
                OldApplRect = ipc.GetMainWindowRect(0);
                OldEmbeddedState = IPC.GetMainWindowEmbedded(0);
                IPC.SetMainWindowEmbedded(0, true);
            }
            else if (!dock && OldApplRect != null && Connected)
            {
                IPC.SetMainWindowEmbedded(0, OldEmbeddedState);
                ipc.SetMainWindowRect(0, OldApplRect.Value);
                OldApplRect = null;
            }
            // Right of the widest box of the middle column (the video box follows the frame size).
            groupBoxHostAppl.Left = Math.Max(groupBoxVideo.Right, groupBoxFlag.Right) + 6;
            groupBoxHostAppl.Visible = dock;
            int bottom = Math.Max(checkBoxDock.Bottom, groupBoxMeasureAreas.Bottom);
            if (dock)
                bottom = Math.Max(bottom, groupBoxHostAppl.Bottom);
            ClientSize = new Size(groupBoxHostAppl.Left + (dock ? groupBoxHostAppl.Width + 12 : 0), bottom + 6);
            ResizeHostAppl();
        }
        protected void ResizeHostAppl()
        {
            if (groupBoxHostAppl.Visible && Connected)
            {
                // The host window keeps the frame's aspect ratio inside the space right of the
                // controls. If that height would run past the client area, the height is limited
                // instead and the width derived from it.
                double pw = ((double) ClientSize.Width) - 20 - groupBoxHostAppl.Left,
                       ph = (pw + 20) / FrameRatio,
                       pos = groupBoxHostAppl.Top + ph + 20;

                if (pos > ClientSize.Height)
                {
                    ph = ((double) ClientSize.Height) - 20 - groupBoxHostAppl.Top;
                    pw = FrameRatio * (ph - 20);
                }

                Size size = new Size((int) pw, (int) ph); 
                groupBoxHostAppl.Size = size;
                Rectangle rect = groupBoxHostAppl.ClientRectangle;
                // The embedded rectangle is in screen coordinates and is inset from the group box
                // frame by 10 px at the sides, 20 px at the top and 10 px at the bottom, leaving
                // room for the caption.
                Rectangle embedded_rect = groupBoxHostAppl.RectangleToScreen(rect);
                embedded_rect.X = embedded_rect.X + 10;
                embedded_rect.Y = embedded_rect.Y + 20;
                embedded_rect.Width = embedded_rect.Width - 20;
                embedded_rect.Height = embedded_rect.Height - 30;
                ipc.SetMainWindowRect(0, embedded_rect);
            }
        }
        /// <summary>
        /// Provide a method that handles incoming frames and stores them in the standard bitmap buffer
        /// </summary>
        protected unsafe int NewFrame(Int16* ImgBuf, int frameCounter)
        {
            int r;
            DateTime now = DateTime.Now;
            DateTime prev = now;
            // The gap since the previous frame is queued for the once-a-second statistics. On the
            // very first frame LastFrameTime is still the default value, so that one sample is
            // very large.
            TimeSpan ts = now - LastFrameTime;
            Double n = ts.TotalMilliseconds;

            List.Add(n);
            LastFrameTime = prev;

            // update/reset frame counting
            FrameCounter0 = frameCounter;
            // The pre-increment makes r the count that includes this frame, and the same value
            // becomes the baseline FC1 when a reset is pending.
            r = ++FrameCounter1;
            // A reset is only requested by the reset button and applied here on the next frame, so
            // the baselines come from a real counter pair rather than from zero.
            if (ResetPending)
            {
                Tmax = 0;
                FC0 = frameCounter;
                FC1 = r;
                ResetPending = false;
            }

            // A is frames the host reported since the last reset and a is frames received here
            // since then, so A - a is frames dropped on this side. Example: host counter 1050 with
            // FC0 1000 gives A = 50, local 1045 with FC1 1000 gives a = 45, so 5 were missed.
            int A = frameCounter - FC0,
                a = r - FC1;
            label2.Text = string.Format("Frames from Imager Application: {0}\nReceived frames: {1}\nNot recveived frames: {2}",
                A, a, A - a);

            // The buffer is read for exactly FrameSize values, so it must hold at least FrameWidth
            // * FrameHeight 16-bit samples in the size last given to Init.
            for (int i = 0; i < FrameSize; i++)
                this.Values[i] = ImgBuf[i];

            // Update image if not already done
            if (!Painted)
            {
                GetBitmap(bmp, this.Values);
                pictureBox.Invalidate();
                Painted = true;
            }

            return 0;
        }
        /// <summary>
        /// Mark a pixel position with a reticle
        /// </summary>
        protected void DrawReticle(Graphics g, Point point, Pen pen, int l)
        {
            // = contrast
            int rl = -1 - l;
            g.DrawLine(ContrastPen, point.X + rl, point.Y - 1, point.X + (l - 1), point.Y - 1);
            g.DrawLine(ContrastPen, point.X - 1, point.Y + rl, point.X - 1, point.Y + (l - 1));
            // + reticle
            g.DrawLine(pen, point.X - l, point.Y, point.X + l, point.Y);
            g.DrawLine(pen, point.X, point.Y - l, point.X, point.Y + l);
        }
        /// <summary>
        /// Called when the stream is broken or stopped
        /// </summary>
        protected int OnServerStopped(int reason)
        {
            ReleaseIPC();

            // Draw empty bitmap
            Graphics g = Graphics.FromImage(bmp);
            Color color = Color.Black;
            g.FillRectangle(new SolidBrush(color), 0, 0, bmp.Width, bmp.Height);
            if (g != null)
            {
                g.Dispose();
            }
            pictureBox.Invalidate();
            
            return 0;
        }      
        /// <summary>
        /// Called when a new video stream has been initialized, either new or with a new width, height
        /// or bit depth. Use this API function to create new frame buffers.
        /// </summary>
        protected int OnFrameInit(int frameWidth, int frameHeight, int frameDepth)
        {
            Init(frameWidth, frameHeight, frameDepth);

            return 0;
        }
        protected unsafe int OnNewFrameEx(void* pBuffer, FrameMetadata2* pMetadata)
        {
            // These locals hide the fields of the same names, so the fields are not updated here;
            // NewFrame receives only the software count.
            int FrameCounter1 = pMetadata->SwFrameCount,
                FrameCounter0 = pMetadata->HwFrameCount;

            labelFrameCounter.Text = "Frame counter HW/SW: " + FrameCounter0 + "/" + FrameCounter1;
            string label = "PIF  ";
            for (int i = 0; i < pMetadata->DINum; i++)
                label += "  DI" + (i + 1) + ":" + (((int)pMetadata->DigBuf >> i) & 0x00000001);
            for (int i = 0; i < pMetadata->AINum; i++)
                label += "  AI" + (i + 1) + ":" + pMetadata->AnaBuf[i];
            labelPIF.Text = label;
            switch (pMetadata->FlagState)
            {
                case 0:
                    labelFlag.Text = "open";
                    labelFlag.ForeColor = System.Drawing.Color.Green;
                    labelFlag.BackColor = labelFlag1.BackColor;
                    break;
                case 1:
                    labelFlag.Text = "closed";
                    labelFlag.ForeColor = System.Drawing.Color.White;
                    labelFlag.BackColor = System.Drawing.Color.Red;
                    break;
                case 2:
                    labelFlag.Text = "opening";
                    labelFlag.ForeColor = System.Drawing.SystemColors.WindowText;
                    labelFlag.BackColor = System.Drawing.Color.Yellow;
                    break;
                case 3:
                    labelFlag.Text = "closing";
                    labelFlag.ForeColor = System.Drawing.SystemColors.WindowText;
                    labelFlag.BackColor = System.Drawing.Color.Yellow;
                    break;
                default:
                    labelFlag.Text = "";
                    labelFlag.ForeColor = labelFlag1.ForeColor;
                    labelFlag.BackColor = labelFlag1.BackColor;
                    break;
            }
            HotSpot = new Point((int)(*pMetadata).XPositionHotspot, (int)(*pMetadata).YPositionHotspot);
            ColdSpot = new Point((int)(*pMetadata).XPositionColdspot, (int)(*pMetadata).YPositionColdspot);

            return (NewFrame((System.Int16*)pBuffer, pMetadata->SwFrameCount));
        }
        /// <summary>
        /// Called every frame time. Use this API to provide new data frames (either RAW, MILLIKELVIN or CELSIUS)
        /// </summary>
        protected unsafe int OnNewFrame(SByte* pBuffer, int frameCounter)
        {
            return (NewFrame((System.Int16*)pBuffer, frameCounter));
        }
        protected int OnInitCompleted()
        {
            // The starting counter value becomes the bar's full scale for the countdown shown in
            // MainTimer100ms.
            progressBarInit.Maximum = (int)IPC.GetInitCounter(0);
            progressBarInit.Value = 0;
            progressBarInit.Visible = true;
            
            GetSoftwareInfo();
            GetDeviceInfo();
            GetDeviceSetup();
            InitMeasureAreas();
            
            labelVersionAppl.Text = string.Format("Host-Appl.: {0}.{1}.{2}.{3}", Dev.SoftInfo.Application.Major, Dev.SoftInfo.Application.Minor, Dev.SoftInfo.Application.Build, Dev.SoftInfo.Application.Revision);
            labelVersionIPC.Text = string.Format("IPC-DLL: {0}.{1}.{2}.{3}", Dev.SoftInfo.IPC_DLL.Major, Dev.SoftInfo.IPC_DLL.Minor, Dev.SoftInfo.IPC_DLL.Build, Dev.SoftInfo.IPC_DLL.Revision);
            labelHW.Text = string.Format("HW: {0}", Dev.Info.HW_Model);
            labelFW.Text = string.Format("FW: {0}", Dev.Info.FW_Cypress);
            label1.Text = "Connected with #" + Dev.Info.SerialNumber;

            // Set only after all device info and setup have been read, so the timers never poll
            // temperatures from a half-initialized connection.
            Connected = true;

            // Update overall form size
            UpdateSize();
            
            return 0;
        }
        protected int OnConfigChanged(int reserved)
        {
            GetDeviceInfo();
            GetDeviceSetup();
            InitMeasureAreas();

            return 0;
        }
        protected unsafe int OnFileCommandReady(Char *path)
        {
            MessageBox.Show(new string(path), "File was saved to path:", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return 0;
        }
        protected unsafe int OnNewNMEAString(Char *path)
        {
            Text = new string(path);
            return 0;
        }
        protected void FileOpen()
        {
            if (ipc != null)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    IPC.FileOpen(0, dialog.FileName);
                }
            }
        }
        /// <summary>
        /// Colours unless greyscale is chosen; read by GetBitmap
        /// </summary>
        protected bool Colors
        {
            get { return !checkBoxColors.Checked; }
        }
        #endregion
        #region Event handler
        private void FormMain_Load(object sender, EventArgs e)
        {
            AppInit();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            MainTimerDivider++;
            MainTimer100ms();
            // With timer1 left at the designer's default Interval of 100 ms, every 20th tick runs
            // about every 2 s, so the once-a-second label covers more than one second of frames.
            if (MainTimerDivider % 20 == 0)
                MainTimer1000ms();
        }
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            AppExit();
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Runs every 200 ms, reconnecting whenever the instance is not initialized or not
            // connected.
            if (!ipcInitialized) 
                InitIPC();
            else 
                if (!Connected) 
                    InitIPC();
        }
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Drawn at 1:1 with no scaling, so the hotspot and coldspot coordinates from the
            // metadata line up with image pixels.
            e.Graphics.DrawImage(bmp, 0, 0);
            if (checkBoxSpots.Checked)
            {
                DrawReticle(e.Graphics, HotSpot, HotPen, 4);
                DrawReticle(e.Graphics, ColdSpot, ColdPen, 4);
            }
        }
        private void comboBoxOptics_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetOpticsIndex();
        }
        private void comboBoxTempRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTempRangeIndex();
        }
        private void comboBoxVideoFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetVideoFormatIndex();
        }
        private void buttonFlagOpen_Click(object sender, EventArgs e)
        {
            SetFlag(false);
        }
        private void buttonFlagClose_Click(object sender, EventArgs e)
        {
            SetFlag(true);
        }
        private void buttonFlagRenew_Click(object sender, EventArgs e)
        {
            RenewFlag();
        }
        private void numericUpDownEmissivity_ValueChanged(object sender, EventArgs e)
        {
            SetEmissivity();
        }
        private void numericUpDownTempAmbient_ValueChanged(object sender, EventArgs e)
        {
            SetTempAmbient();
        }
        private void buttonInit_Click(object sender, EventArgs e)
        {
        }
        private void textBoxInstanceName_TextChanged(object sender, EventArgs e)
        {
            // Any change of the instance name drops the current connection, and timer2 then
            // reconnects.
            ReleaseIPC();
        }
        private void buttonKill_Click(object sender, EventArgs e)
        {
            if (ipc != null)
            {
                // CloseApplication is a static call on index 0, so the null check only makes sure
                // an instance was created first.
                IPC.CloseApplication(0);
            }
        }
        private void FormMain_Resize(object sender, EventArgs e)
        {
            ResizeHostAppl();
        }
        private void FormMain_Move(object sender, EventArgs e)
        {
            ResizeHostAppl();
        }
        private void checkBoxDock_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSize();
        }
        private void checkBoxBuffered_CheckedChanged(object sender, EventArgs e)
        {
            ReleaseIPC();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            ResetPending = true;
        }
        private void buttonSnapshot_Click(object sender, EventArgs e)
        {
        }
        private void buttonRecord_Click(object sender, EventArgs e)
        {
        }
        private void buttonStop_Click(object sender, EventArgs e)
        {
        }
        private void buttonOpen_Click(object sender, EventArgs e)
        {
        }
        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            FileOpen();
        }
        private void toolStripButtonPlay_Click(object sender, EventArgs e)
        {
            if (ipc != null) 
            {
                IPC.FilePlay(0);
            }
        }
        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            if (ipc != null) 
            {
                IPC.FilePause(0);
            }
        }
        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            if (ipc != null) 
            {
                IPC.FileStop(0);
            }
        }
        private void toolStripButtonRecord_Click(object sender, EventArgs e)
        {
            if (ipc != null) 
            {
                IPC.FileRecord(0);
            }
        }
        private void toolStripButtonSnapshot_Click(object sender, EventArgs e)
        {
            if (ipc != null) 
            {
                IPC.FileSnapshot(0);
            }
        }
        private void checkBoxColors_CheckedChanged(object sender, EventArgs e)
        {
            if (ipc != null && Connected)
            {
                TIPCMode mode = checkBoxColors.Checked ? TIPCMode.IPCMODE_GREYSCALE : TIPCMode.IPCMODE_COLORTABLE;
                IPC.SetIPCMode(0, (UInt16)mode);
            }
        }
        #endregion
    }
}
