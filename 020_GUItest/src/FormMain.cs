/*
 * Runs a lock-in measurement with a thermal camera and shows the live image, the amplitude image
 * and the phase image. InitializingTimer keeps polling until a process named ImagerName is found,
 * then opens the IPC link and registers the callbacks. Camera frames arrive in OnNewFrameEx, which
 * converts them into the live data and, during a measurement, adds them to meas1. While a run
 * lasts, OutputTimer switches an output on and off as a square wave and timer1 refreshes the
 * progress bar and the live view. When the run ends, the results are drawn and can be saved,
 * reopened or exported. The state shared by these paths is meas1, the static buffers of Imagefuns,
 * and the flags calibrated, Connected, measurement and cameraconnected.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace GUI_test
{
    public partial class FormMain : Form
    {
        #region Variables
        /// <summary>
        /// Holds the three views and their scale state; the constructor wires it to the form's
        /// picture boxes, track bars and labels.
        /// </summary>
        public Imagefuns imag1;
        public Bitmap scale_bmp;
        public Bitmap snapshot_bmp;

        /// <summary>
        /// Counts InitializingTimer ticks, and the progress bar shows it while the link is being
        /// set up.
        /// </summary>
        public int count;
        public int status;
        /// <summary>
        /// Keeps the callback delegates that InitIPC registers, so they stay reachable as long as
        /// this object does.
        /// </summary>
        public IPC ipc;


        /// <summary>
        /// The process name that isRunning looks for; openImagerDialog_FileOk replaces it with the
        /// chosen file's name without its extension.
        /// </summary>
        public string ImagerName;
        public string ImagerPath;
        public string InstanceName;
        /// <summary>
        /// Set only when IPC.Init and IPC.Run both succeed; OnServerStopped clears it so that the
        /// next timer tick reconnects.
        /// </summary>
        public bool ipcInitialized;
        public bool Connected;

        /// <summary>
        /// The last on/off state sent to the output; OutputTimer_function calls SetPifOut only when
        /// the wanted state differs from it.
        /// </summary>
        public bool toggle;
        /// <summary>
        /// While true, each frame is added to the lock-in sums and timer1 moves the progress bar;
        /// CancelButton_function clears it.
        /// </summary>
        public bool measurement;
        public bool capture_started;
        /// <summary>
        /// Gates the Start button and the amplitude and phase track bars; it is set once the
        /// imager's init counter reaches zero.
        /// </summary>
        public bool calibrated;
        public bool settings_open;
        public bool imagerstarted;
        /// <summary>
        /// Set by the first frame to arrive; only after that does InitializingTimer stop and timer1
        /// draw the live image.
        /// </summary>
        public bool cameraconnected;

        /// <summary>
        /// Points to the block Module1.ajk returns for one LockInMeasurement; the settings dialog
        /// and imag1 both hold pointers into its option field.
        /// </summary>
        public unsafe LockInMeasurement* meas1;
        public Display_Labels labels;
        public int maxthreads;
        /// <summary>
        /// Receives a copy of each raw frame of FrameSize 16-bit values, taken before conversion;
        /// OnFrameInit sets it.
        /// </summary>
        public unsafe short* Image;

        public options_form o_form;

        public short FrameWidth;
        public short FrameHeight;
        public short FrameDepth;
        public short Stride;
        public short hardwaremodel;

        public double FrameRatio;
        public int FrameSize;

    
        public byte[] rgbValues;

        #endregion
        public unsafe FormMain()
        {
            // The designer controls must exist before their references are handed to labels and
            // imag1 below.
            InitializeComponent();
            ImagerName = "Imager";
            InstanceName = "";
            ipc = new IPC(1);
            meas1 = (LockInMeasurement*)Module1.ajk((uint)sizeof(LockInMeasurement));
            // The settings dialog's defaults; its controls refuse values outside their range.
            meas1->option.frequency = 1;
            meas1->option.periods = 10;
            meas1->option.dutyCycle = 0.5;
            meas1->option.distance = 0.32;
            meas1->option.amplitude = 5;
            meas1->option.emissivity = 1;
            labels = new Display_Labels();
            labels.pDateLabel = DateLabel;
            labels.pFrequencyLabel = FrequencyLabel;
            labels.pPeriodsLabel = PeriodsLabel;
            labels.pIntensityLabel = IntensityLabel;
            labels.pEmissivityLabel = EmissivityLabel;
            labels.pDistanceLabel = DistanceLabel;
            labels.pDutycycleLabel = DutycycleLabel;
            // The dialog gets the address of meas1->option, so its edits change the measurement's
            // settings in place.
            o_form = new options_form(&meas1->option, labels);

            imag1 = new Imagefuns();
            imag1.A_pictureBox = A_pictureBox;
            imag1.Amplitude_max_trackbar = Amplitude_max_trackBar;
            imag1.Amplitude_min_trackbar = Amplitude_min_trackBar;
            imag1.A_max_label = A_max_label;
            imag1.A_min_label = A_min_label;
            imag1.P_pictureBox = P_pictureBox;
            imag1.Phase_max_trackbar = Phase_max_trackBar;
            imag1.Phase_min_trackbar = Phase_min_trackBar;
            imag1.P_max_label = P_max_label;
            imag1.P_min_label = P_min_label;
            imag1.L_pictureBox = L_pictureBox;
            imag1.Live_max_trackBar = Live_max_trackBar;
            imag1.Live_min_trackBar = Live_min_trackBar;
            imag1.L_max_label = Live_max_label;
            imag1.L_min_label = Live_min_label;
            // Distance and emissivity are passed as pointers, so later changes made in the
            // settings reach imag1 without a copy.
            imag1.Distance = &meas1->option.distance;
            imag1.Emissivity = &meas1->option.emissivity;
            // Until the imager reports its frame size.
            imag1.init(160, 120);
        }

        #region Methods
        protected unsafe int NewFrame(short* ImgBuf, int frameCounter)
        {
            return 0;
        }

        /// <summary>
        /// Runs when the imager stops. It drops the link state and restarts InitializingTimer,
        /// which reconnects once the imager runs again; cameraconnected stays as it was.
        /// </summary>
        protected int OnServerStopped(int reason)
        {
            this.calibrated = false;
            this.Connected = false;
            this.ipcInitialized = false;
            IPC.Release(0);
            InitializingTimer.Enabled = true;
            return 0;
        }

        /// <summary>
        /// Runs when the imager reports its frame format, and sets up every per-frame buffer. For
        /// 160×120, FrameSize is 19200 and the raw buffer gets 38400 bytes, two per pixel. A
        /// negative FrameSize, read as uint, exceeds int.MaxValue, so the size passed becomes
        /// uint.MaxValue.
        /// </summary>
        protected unsafe int OnFrameInit(int frameWidth, int frameHeight, int frameDepth)
        {
            FrameWidth = (short)frameWidth;
            FrameHeight = (short)frameHeight;
            FrameDepth = (short)frameDepth;
            FrameSize = FrameHeight * FrameWidth;
            short* ptr_Image = (short*)Module1.ajk((uint)(((uint)FrameSize <= int.MaxValue) ? FrameSize * 2 : (-1)));
            Image = ptr_Image;
            // A_data and P_data are read from meas1 only after this call and are then shared
            // through the static fields of Imagefuns.
            Module1.ady(meas1, FrameWidth, FrameHeight);
            Imagefuns.A_data = meas1->A_data;
            Imagefuns.P_data = meas1->P_data;
            imag1.init(FrameWidth, FrameHeight);
            rgbValues = new byte[Stride * FrameHeight];
            this.L_pictureBox.Visible = true;
            return 0;
        }
        protected unsafe int OnNewFrame(sbyte* pBuffer, int frameCounter)
        {
            return 0;
        }
        /// <summary>
        /// The init counter read here is the starting maximum of the progress bar during
        /// calibration; the hardware model is copied into meas1 for its use.
        /// </summary>
        protected unsafe int OnInitCompleted()
        {
            this.ipcInitialized = true;
            this.Connected = true;
            this.progressBar1.Maximum = IPC.GetInitCounter(0);
            hardwaremodel = (short)IPC.GetTempRangeDecimal(0, true);
            meas1->hardwaremodel = this.hardwaremodel;
            return 0;
        }
        /// <summary>
        /// Registered in InitIPC; it takes no action and returns 0.
        /// </summary>
        protected int OnConfigChanged(int reserved)
        {
            return 0;
        }
        protected unsafe int OnFileCommandReady(char* path)
        {
            return 0;
        }
        /// <summary>
        /// Only one attempt per call. A negative result from Init or Run leaves ipcInitialized
        /// false, so the next InitializingTimer tick tries again.
        /// </summary>
        protected unsafe void InitIPC()
        {
            if (this.ipc != null && !this.ipcInitialized)
            {
                int num2 = IPC.Init(0, this.InstanceName);
                if (num2 < 0)
                {
                    this.ipcInitialized = false;
                }
                else
                {

                    // Each delegate is first stored on ipc and then passed to IPC; the same stored
                    // instance is used for both.
                    this.ipc.OnServerStopped = new IPC.delOnServerStopped(OnServerStopped);
                    IPC.SetCallback_OnServerStopped(0, this.ipc.OnServerStopped);
                    this.ipc.OnFrameIRInit = new IPC.delOnFrameInit(OnFrameInit);
                    IPC.SetCallback_OnFrameInit(0, this.ipc.OnFrameIRInit);
                    this.ipc.OnNewFrameIREx = new IPC.delOnNewFrameEx(OnNewFrameEx);
                    IPC.SetCallback_OnNewFrameEx(0, this.ipc.OnNewFrameIREx);
                    this.ipc.OnConfigChanged = new IPC.delOnConfigChanged(OnConfigChanged);
                    IPC.SetCallback_OnConfigChanged(0, this.ipc.OnConfigChanged);
                    this.ipc.OnInitCompleted = new IPC.delOnInitCompleted(OnInitCompleted);
                    IPC.SetCallback_OnInitCompleted(0, this.ipc.OnInitCompleted);
                    this.ipc.OnFileCommandReady = new IPC.delOnFileCommandReady(OnFileCommandReady);
                    IPC.SetCallback_OnFileCommandReady(0, this.ipc.OnFileCommandReady);
                    int num = IPC.Run(0);
                    this.ipcInitialized = (num >= 0);
                }
            }
        }
        /// <summary>
        /// Used both by the Cancel button and at the normal end of a run, so it only stops things:
        /// output to zero, OutputTimer off, progress hidden, and no more frames added.
        /// </summary>
        protected void CancelButton_function()
        {
            Module1.SetPifOut(0, 0, 0f);
            this.capture_started = false;
            this.WaitInfo.Visible = false;
            this.OutputTimer.Enabled = false;
            this.progressBar1.Visible = false;
            this.measurement = false;
        }
        /// <summary>
        /// One tick of the connect-and-calibrate loop. The maximum is reset to 100 on every tick
        /// and raised to the init counter only when that counter is at least as large. With no
        /// link, the method connects only when the imager process is found. With a link, a positive
        /// counter means the camera is still calibrating. The timer stops only once calibration is
        /// done and a frame has arrived.
        /// </summary>
        protected void InitializingTimer_function()
        {
            this.progressBar1.Maximum = 100;
            this.count++;
            this.WaitInfo.Visible = true;
            if (this.count <= this.progressBar1.Maximum)
            {
                this.progressBar1.Value = this.count;
            }
            if (!this.ipcInitialized)
            {
                if (isRunning(this.ImagerName))
                {
                    this.InitIPC();
                }
            }
            else if (this.Connected)
            {
                ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormMain));
                int num = IPC.GetInitCounter(0);
                if (num > 0)
                {
                    this.WaitInfo.Visible = true;
                    this.progressBar1.Visible = true;
                    this.WaitInfo.Text = "Calibrating Camera please wait...";
                    if (this.progressBar1.Maximum <= num)
                    {
                        this.progressBar1.Maximum = num;
                    }
                    this.calibrated = false;
                }
                else
                {
                    this.calibrated = true;
                    this.progressBar1.Visible = false;
                    this.WaitInfo.Visible = false;
                    if (this.cameraconnected)
                    {
                        this.L_pictureBox.Visible = true;
                        this.InitializingTimer.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Converts each frame to °C into the live data; while measuring, the frame goes into the
        /// lock-in sums with its time since the start.
        /// </summary>
        protected unsafe int OnNewFrameEx(void* pBuffer, FrameMetadata* pMetadata)
        {
            // Copies FrameSize 16-bit pixels, so Image must already exist, which means OnFrameInit
            // must have run before the first frame.
            Buffer.MemoryCopy(pBuffer, Image, FrameSize * 2, FrameSize * 2);
            meas1->convert(Image, Imagefuns.L_data);
            double min, max;
            // The live frame's own minimum and maximum become the absolute range that the relative
            // track bar values of the live view scale within.
            imag1.get_min_max(Imagefuns.L_data, FrameSize, &min, &max);
            imag1.L_abs_min = min;
            imag1.L_abs_max = max;
            if (this.measurement)
            {
                // The frame is added with its time since the start, the time that meas1->reset set
                // to zero in StartButton_function.
                meas1->add(Imagefuns.L_data, meas1->time());
            }
            this.cameraconnected = true;
            return 0;
        }

        /// <summary>
        /// The measurement is named by its start time and runs for periods / frequency seconds.
        /// </summary>
        protected unsafe void StartButton_function()
        {
            // The name has 19 characters; the loop writes 20 so that a '\0' ends it, and fileName
            // must hold at least 20 chars.
            string name = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            for (int i = 0; i <= name.Length; i++)
            {
                meas1->option.fileName[i] = i < name.Length ? name[i] : '\0';
            }
            labels.pDateLabel.Text = name;
            // Reset comes before the timers are enabled, so the first frame added and the first
            // output tick both see a time near zero.
            meas1->reset();
            // Setting toggle to false makes the first output tick see a change and switch the
            // output on, because at t near 0 the phase is below any dutyCycle above zero.
            this.toggle = false;
            this.progressBar1.Maximum = 100;
            this.progressBar1.Value = 0;
            this.progressBar1.Visible = true;
            this.WaitInfo.Text = "Measuring...";
            this.WaitInfo.Visible = true;
            this.capture_started = true;
            this.measurement = true;
            this.OutputTimer.Enabled = true;
        }

        /// <summary>
        /// The output is on for the first dutyCycle part of each period. After the last period it
        /// is set to zero and the results are shown.
        /// </summary>
        protected unsafe void OutputTimer_function()
        {
            // With the defaults of frequency 1 and 10 periods, the run ends at t ≥ 10 s. With
            // dutyCycle 0.5, t = 2.3 gives a phase of 0.3, so the output is on at amplitude 5, and
            // t = 2.7 gives 0.7, so it is off.
            Options* option = &meas1->option;
            double t = meas1->time();
            if (t >= option->periods / option->frequency)
            {
                // The output is switched off before the results are computed, so it does not stay
                // at amplitude during meas1->result and the redraw.
                CancelButton_function();
                meas1->result();
                show_results();
                return;
            }
            bool on = (t * option->frequency) % 1.0 < option->dutyCycle;
            if (on != this.toggle)
            {
                this.toggle = on;
                Module1.SetPifOut(0, 0, on ? (float)option->amplitude : 0f);
            }
        }

        /// <summary>
        /// Progress is the fraction of the periods done: t = 2.5 s at 1 Hz over 10 periods gives
        /// 25, and Min keeps it at 100 or below after the end.
        /// </summary>
        protected unsafe void Timer1_function()
        {
            if (this.measurement)
            {
                this.progressBar1.Value = (int)Math.Min(100, meas1->time() * meas1->option.frequency * 100 / meas1->option.periods);
            }
            if (this.cameraconnected)
            {
                imag1.showLImage(imag1.L_rel_max, imag1.L_rel_min);
            }
        }

        /// <summary>
        /// Shows amplitude and phase over their full range.
        /// </summary>
        protected unsafe void show_results()
        {
            // Each image is scaled to its own minimum and maximum; showAImage(1, 0) and
            // showPImage(1, 0) then draw the full relative range.
            double min, max;
            imag1.get_min_max(Imagefuns.A_data, Imagefuns.FrameSize, &min, &max);
            imag1.A_abs_min = min;
            imag1.A_abs_max = max;
            imag1.get_min_max(Imagefuns.P_data, Imagefuns.FrameSize, &min, &max);
            imag1.P_abs_min = min;
            imag1.P_abs_max = max;
            this.A_pictureBox.Visible = true;
            this.P_pictureBox.Visible = true;
            imag1.showAImage(1, 0);
            imag1.showPImage(1, 0);
        }

        /// <summary>
        /// A program started with mono shows as mono; its command line then names the program.
        /// </summary>
        protected bool isRunning(string name)
        {
            // Each process is checked in its own try block, so a process that has exited or whose
            // /proc entry cannot be read is skipped.
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    if (string.Equals(p.ProcessName, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                    // /proc/<pid>/cmdline lists the arguments separated by NUL characters; an
                    // argument such as "Imager.exe" reduces to "Imager" and matches the default
                    // name.
                    if (p.ProcessName.StartsWith("mono") && Array.Exists(File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0'),
                        a => string.Equals(Path.GetFileNameWithoutExtension(a), name, StringComparison.OrdinalIgnoreCase)))
                    {
                        return true;
                    }
                }
                catch (Exception) { }
            }
            return false;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Fits the views to 4:3 as on a resize.
            FormMain_SizeChanged(sender, e);
            InitializingTimer.Enabled = true;
            timer1.Enabled = true;
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            // A click before calibration is finished does nothing.
            if (calibrated)
            {
                StartButton_function();
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {

            CancelButton_function();
        }

        private void InitializingTimer_Tick(object sender, EventArgs e)
        {
            InitializingTimer_function();
        }

        private void FrequencyTextBox_TextChanged(object sender, EventArgs e)
        {


        }

        private void PeriodsTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void IntensityTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void OutputTimer_Tick(object sender, EventArgs e)
        {
            OutputTimer_function();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            Timer1_function();
        }



        private void A_pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            imag1.atool.mouseclick(sender, e);
        }

        private void A_pictureBox_MouseDown(object sender, MouseEventArgs e)
        {

            imag1.atool.mousedown(sender, e);
        }

        /// <summary>
        /// The tool handles the move first, then the image is redrawn with the current relative
        /// range so that the tool's marks show.
        /// </summary>
        private void A_pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            imag1.atool.mousemove(sender, e);
            imag1.showAImage(imag1.A_rel_max, imag1.A_rel_min);
        }

        private void A_pictureBox_MouseUp(object sender, MouseEventArgs e)
        {

            imag1.atool.mouseup(sender, e);
        }

        private void A_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            imag1.atool.mouseleave(sender);
            imag1.showAImage(imag1.A_rel_max, imag1.A_rel_min);
        }

        /// <summary>
        /// A double click returns the view to the full range, with 1 as the top and 0 as the
        /// bottom.
        /// </summary>
        private void A_pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            imag1.A_rel_max = 1;
            imag1.A_rel_min = 0;
            imag1.showAImage(imag1.A_rel_max, imag1.A_rel_min);
        }




        #region P_pictureBox
        private void P_pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            imag1.ptool.mouseclick(sender, e);
        }

        private void P_pictureBox_MouseDown(object sender, MouseEventArgs e)
        {

            imag1.ptool.mousedown(sender, e);

            imag1.showPImage(imag1.P_rel_max, imag1.P_rel_min);
        }

        private void P_pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            imag1.ptool.mousemove(sender, e);
            imag1.showPImage(imag1.P_rel_max, imag1.P_rel_min);

        }

        private void P_pictureBox_MouseUp(object sender, MouseEventArgs e)
        {

            imag1.ptool.mouseup(sender, e);
        }

        private void P_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            imag1.ptool.mouseleave(sender);
            imag1.showPImage(imag1.P_rel_max, imag1.P_rel_min);
        }

        private void P_pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            imag1.P_rel_max = 1;
            imag1.P_rel_min = 0;
            imag1.showPImage(imag1.P_rel_max, imag1.P_rel_min);
        }
        #endregion

        private void magicToolToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void showValueToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.saveFileDialog.ShowDialog();
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.exportFileDialog.ShowDialog();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.openFileDialog.ShowDialog();
        }

        /// <summary>
        /// The chosen tool is set on all three views at once, so they always share one active tool.
        /// </summary>
        private void showValueButton_Click(object sender, EventArgs e)
        {
            imag1.atool.setTool(DISP_TOOL.VALUE);
            imag1.ptool.setTool(DISP_TOOL.VALUE);
            imag1.ltool.setTool(DISP_TOOL.VALUE);
        }


        private void magicToolButton_Click(object sender, EventArgs e)
        {

            imag1.atool.setTool(DISP_TOOL.MAGIC);
            imag1.ptool.setTool(DISP_TOOL.MAGIC);
            imag1.ltool.setTool(DISP_TOOL.MAGIC);
        }

        private void distanceToolButton_Click(object sender, EventArgs e)
        {

            imag1.atool.setTool(DISP_TOOL.DISTANCE);
            imag1.ptool.setTool(DISP_TOOL.DISTANCE);
            imag1.ltool.setTool(DISP_TOOL.DISTANCE);
        }

        /// <summary>
        /// Track bar values from 0 to 100 map to relative bounds from 0 to 1. If the minimum passes
        /// the maximum, both take the new value: moving the minimum to 60 while the maximum is at
        /// 40 makes both 0.6 and moves the maximum bar to 60. A change made by hand also resets an
        /// active magic tool.
        /// </summary>
        private void Amplitude_min_trackBar_Scroll(object sender, EventArgs e)
        {

            if (calibrated)
            {
                if (imag1.atool.activeTool == DISP_TOOL.MAGIC)
                {
                    imag1.atool.magictool.reset();

                }
                imag1.A_rel_min = (double)Amplitude_min_trackBar.Value / 100;

                if (imag1.A_rel_min > imag1.A_rel_max)
                {
                    imag1.A_rel_max = imag1.A_rel_min;
                    Amplitude_max_trackBar.Value = (int)(imag1.A_rel_max * 100.0);
                }
                imag1.showAImage(imag1.A_rel_max, imag1.A_rel_min);

            }
        }

        private void Amplitude_max_trackBar_Scroll(object sender, EventArgs e)
        {

            if (calibrated)
            {
                if (imag1.atool.activeTool == DISP_TOOL.MAGIC)
                {
                    imag1.atool.magictool.reset();

                }
                imag1.A_rel_max = (double)Amplitude_max_trackBar.Value / 100;

                if (imag1.A_rel_max < imag1.A_rel_min)
                {
                    imag1.A_rel_min = imag1.A_rel_max;
                    Amplitude_min_trackBar.Value = (int)(imag1.A_rel_min * 100.0);
                }
                imag1.showAImage(imag1.A_rel_max, imag1.A_rel_min);
            }
        }

        private void Phase_min_trackBar_Scroll(object sender, EventArgs e)
        {

            if (calibrated)
            {
                if (imag1.ptool.activeTool == DISP_TOOL.MAGIC)
                {
                    imag1.ptool.magictool.reset();

                }
                imag1.P_rel_min = (double)Phase_min_trackBar.Value / 100;
                if (imag1.P_rel_min > imag1.P_rel_max)
                {
                    imag1.P_rel_max = imag1.P_rel_min;
                    Phase_max_trackBar.Value = (int)(imag1.P_rel_max * 100.0);
                }
                imag1.showPImage(imag1.P_rel_max, imag1.P_rel_min);
            }
        }

        private void Phase_max_trackBar_Scroll(object sender, EventArgs e)
        {

            if (calibrated)
            {
                if (imag1.ptool.activeTool == DISP_TOOL.MAGIC)
                {
                    imag1.ptool.magictool.reset();

                }
                imag1.P_rel_max = (double)Phase_max_trackBar.Value / 100;
                if (imag1.P_rel_max < imag1.P_rel_min)
                {
                    imag1.P_rel_min = imag1.P_rel_max;
                    Phase_min_trackBar.Value = (int)(imag1.P_rel_min * 100.0);
                }
                imag1.showPImage(imag1.P_rel_max, imag1.P_rel_min);

            }
        }

        /// <summary>
        /// The dialog is only shown here, not recreated, so it keeps writing into meas1-&gt;option;
        /// openFileDialog_FileOk is what replaces it.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.o_form.Visible = true;
            settings_open = true;
        }

        #region L_pictureBox
        /// <summary>
        /// The press draws over the full range of 1 and 0; the next move, release or leave draws
        /// the stored relative range again.
        /// </summary>
        private void L_pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            imag1.ltool.mousedown(sender, e);
            imag1.showLImage(1, 0);
        }

        private void L_pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            imag1.ltool.mousemove(sender, e);
            imag1.showLImage(imag1.L_rel_max, imag1.L_rel_min);
        }

        private void L_pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            imag1.ltool.mouseup(sender, e);
            imag1.showLImage(imag1.L_rel_max, imag1.L_rel_min);
        }

        private void L_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            imag1.ltool.mouseleave(sender);

            imag1.showLImage(imag1.L_rel_max, imag1.L_rel_min);
        }

        private void L_pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            imag1.ltool.mouseclick(sender, e);

        }
        #endregion

        private void Live_min_trackBar_Scroll(object sender, EventArgs e)
        {


            // The live bars need only a link, not calibration, because live frames arrive before
            // calibration is done.
            if (Connected)
            {
                if (imag1.ltool.activeTool == DISP_TOOL.MAGIC)
                {
                    imag1.ltool.magictool.reset();

                }
                imag1.L_rel_min = (double)Live_min_trackBar.Value / 100;

                if (imag1.L_rel_min > imag1.L_rel_max)
                {
                    imag1.L_rel_max = imag1.L_rel_min;
                    Live_max_trackBar.Value = (int)(imag1.L_rel_max * 100.0);
                }
                imag1.showLImage(imag1.L_rel_max, imag1.L_rel_min);
            }
        }

        private void Live_max_trackBar_Scroll(object sender, EventArgs e)
        {

            if (Connected)
            {
                if (imag1.ltool.activeTool == DISP_TOOL.MAGIC)
                {
                    imag1.ltool.magictool.reset();

                }
                imag1.L_rel_max = (double)Live_max_trackBar.Value / 100;
                if (imag1.L_rel_max < imag1.L_rel_min)
                {
                    imag1.L_rel_min = imag1.L_rel_max;
                    Live_min_trackBar.Value = (int)(imag1.L_rel_min * 100.0);
                }
                imag1.showLImage(imag1.L_rel_max, imag1.L_rel_min);
            }
        }

        /// <summary>
        /// Fits all three pictures to 4:3 inside the amplitude panel, after leaving 40 pixels for
        /// the labels and 130 for the scale and bars. A panel of 418×280 gives 288×240, which is
        /// narrower than 4:3, so the height becomes 216 and each picture is 288×216. A size of zero
        /// or less, as when the form is minimized, leaves the pictures as they were.
        /// </summary>
        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            int width, S_height;
            double A_cut = 1.3333333333333333;
            S_height = Amplitude_tableLayoutPanel.Height - 40;
            width = Amplitude_tableLayoutPanel.Width - (50 + 80);

            if ((double)width / S_height > A_cut)
            {
                width = (int)(S_height * A_cut);
            }
            else
            {
                S_height = (int)(width / A_cut);
            }

            if (width > 0 && S_height > 0)
            {
                A_pictureBox.Size = new Size(width, S_height);
                P_pictureBox.Size = new Size(width, S_height);
                L_pictureBox.Size = new Size(width, S_height);
            }

            // The bitmaps follow the new picture size before the redraw, so each view is drawn at
            // its current size.
            imag1.Resize_bmp();
            imag1.showAImage(imag1.A_rel_max, imag1.A_rel_min);
            imag1.showPImage(imag1.P_rel_max, imag1.P_rel_min);
            imag1.showLImage(imag1.L_rel_max, imag1.L_rel_min);
        }

        private void SnapShotButton_MouseClick(object sender, MouseEventArgs e)
        {
            Graphics g = null;
            // A 24-bit copy of the live bitmap is taken at the click, so later frames do not
            // change the file that is saved once the dialog closes.
            snapshot_bmp = new Bitmap(imag1.L_bmp.Width, imag1.L_bmp.Height, PixelFormat.Format24bppRgb);
            g = Graphics.FromImage(snapshot_bmp);
            g.DrawImage(imag1.L_bmp, 0, 0);
            this.SnapShotFileDialog.ShowDialog();

        }

        private void SnapShotFileDialog_FileOk(object sender, CancelEventArgs e)
        {


            try
            {
                snapshot_bmp.Save(SnapShotFileDialog.FileName);

            }
            catch (Exception) { }


        }

        /// <summary>
        /// A .dat file holds width and height, the options, then amplitude and phase as doubles.
        /// </summary>
        private unsafe void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // The layout is two 4-byte sizes, then sizeof(Options) raw bytes, then FrameSize
            // doubles of amplitude and FrameSize of phase. For 160×120 the two images take 2 ×
            // 19200 × 8 = 307200 bytes. openFileDialog_FileOk reads the file back in the same
            // order, so the two methods must change together.
            try
            {
                using (BinaryWriter w = new BinaryWriter(File.Create(saveFileDialog.FileName)))
                {
                    w.Write(Imagefuns.FrameWidth);
                    w.Write(Imagefuns.FrameHeight);
                    for (int i = 0; i < sizeof(Options); i++) w.Write(((byte*)&meas1->option)[i]);
                    for (int i = 0; i < Imagefuns.FrameSize; i++) w.Write(Imagefuns.A_data[i]);
                    for (int i = 0; i < Imagefuns.FrameSize; i++) w.Write(Imagefuns.P_data[i]);
                }
            }
            catch (Exception) { }
        }

        private unsafe void openFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                // Any exception ends the load without a message, and values already read stay in
                // place.
                using (BinaryReader r = new BinaryReader(File.OpenRead(openFileDialog.FileName)))
                {
                    int width = r.ReadInt32();
                    int height = r.ReadInt32();
                    // New buffers are made only when the size in the file differs from the current
                    // one or no data exists yet; otherwise the data is read into the existing
                    // buffers.
                    if (width != Imagefuns.FrameWidth || height != Imagefuns.FrameHeight || Imagefuns.A_data == null)
                    {
                        Module1.ady(meas1, width, height);
                        Imagefuns.A_data = meas1->A_data;
                        Imagefuns.P_data = meas1->P_data;
                        imag1.init(width, height);
                    }
                    // The options are restored byte for byte, fileName included, so the date shown
                    // afterwards is the one the file was saved with.
                    for (int i = 0; i < sizeof(Options); i++) ((byte*)&meas1->option)[i] = r.ReadByte();
                    for (int i = 0; i < Imagefuns.FrameSize; i++) Imagefuns.A_data[i] = r.ReadDouble();
                    for (int i = 0; i < Imagefuns.FrameSize; i++) Imagefuns.P_data[i] = r.ReadDouble();
                }
                // A new dialog starts from the loaded settings.
                o_form.Dispose();
                o_form = new options_form(&meas1->option, labels);
                o_form.ApplyOptions();
                // The loaded data is drawn like a finished run, over its full range.
                show_results();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// .BMP: amplitude and phase images side by side; .csv: amplitude (K) and phase (°) as
        /// one row per frame line.
        /// </summary>
        private unsafe void exportFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                string name = exportFileDialog.FileName;
                // Only an extension of .csv, in any case, selects text; every other name is
                // written as a bitmap.
                if (Path.GetExtension(name).ToLower() == ".csv")
                {
                    using (StreamWriter w = new StreamWriter(name))
                    {
                        w.WriteLine("Amplitude (K)");
                        write_csv(w, Imagefuns.A_data, 1);
                        w.WriteLine("Phase (°)");
                        // The factor 180/π turns phase in radians into degrees: π/4 is written as
                        // 45.
                        write_csv(w, Imagefuns.P_data, 180 / Math.PI);
                    }
                }
                else
                {
                    // Twice the amplitude width holds both images: amplitude from x = 0 and phase
                    // from x = A_bmp.Width, each unscaled.
                    using (Bitmap bmp = new Bitmap(imag1.A_bmp.Width * 2, imag1.A_bmp.Height, PixelFormat.Format24bppRgb))
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.DrawImageUnscaled(imag1.A_bmp, 0, 0);
                        g.DrawImageUnscaled(imag1.P_bmp, imag1.A_bmp.Width, 0);
                        bmp.Save(name, ImageFormat.Bmp);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes one line for each frame row, with pixel (row i, column j) at i·FrameWidth + j;
        /// for a width of 160, row 2 and column 5 is index 325. The invariant culture keeps the
        /// decimal point a '.', so it does not clash with the comma separator.
        /// </summary>
        private unsafe void write_csv(StreamWriter w, double* data, double factor)
        {
            for (int i = 0; i < Imagefuns.FrameHeight; i++)
            {
                string[] row = new string[Imagefuns.FrameWidth];
                for (int j = 0; j < Imagefuns.FrameWidth; j++)
                {
                    row[j] = (data[i * Imagefuns.FrameWidth + j] * factor).ToString(CultureInfo.InvariantCulture);
                }
                w.WriteLine(string.Join(",", row));
            }
        }

        private void openImagerDialog_FileOk(object sender, CancelEventArgs e)
        {
            // From then on, InitializingTimer looks for a process with this file's name.
            this.ImagerPath = openImagerDialog.FileName;
            this.ImagerName = Path.GetFileNameWithoutExtension(this.ImagerPath);
        }

        /// <summary>
        /// The output is set to zero and the imager link released.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timers stop first, so no tick reconnects or redraws while the output is being
            // switched off and the link released.
            this.InitializingTimer.Enabled = false;
            this.timer1.Enabled = false;
            CancelButton_function();
            IPC.Release(0);
        }

        private void A_max_label_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
