using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Xml.Serialization;

namespace GUI_test
{
    public partial class FormMain : Form
    {
        #region Variables
        public Imagefuns imag1;
        public Bitmap scale_bmp;
        public Bitmap snapshot_bmp;

        public int count;
        public int status;
        public IPC ipc;


        public string ImagerName;
        public string ImagerPath;
        public string InstanceName;
        public bool ipcInitialized;
        public bool Connected;

        public bool toggle;
        public bool measurement;
        public bool capture_started;
        public bool calibrated;
        public bool settings_open;
        public bool imagerstarted;
        public bool cameraconnected;

        public unsafe LockInMeasurement* meas1;
        public Display_Labels labels;
        public int maxthreads;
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
        #region Methods
        protected unsafe int NewFrame(short* ImgBuf, int frameCounter)
        {
            int result = 0;
            return result;
        }

        /// <summary>
        /// Called when the camera server stops. It clears every connection flag and re-enables
        /// InitializingTimer, so the next ticks go through InitIPC again and reconnect.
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

        protected unsafe int OnFrameInit(int frameWidth, int frameHeight, int frameDepth)
        {
            FrameWidth = (short)frameWidth;
            FrameHeight = (short)frameHeight;
            FrameDepth = (short)frameDepth;
            FrameSize = FrameHeight * FrameWidth;
            // Each pixel is a short, so the buffer takes FrameSize * 2 bytes. For example, 382x288
            // gives 110016 pixels and 220032 bytes. If FrameSize read as unsigned exceeds
            // int.MaxValue, -1 is passed instead of the doubled size.
            short* ptr_Image = (short*)Module1.ajk((uint)(((uint)FrameSize <= int.MaxValue) ? FrameSize * 2 : (-1)));
            Image = ptr_Image;
            Module1.ady(meas1, FrameWidth, FrameHeight);
            // These read ints at fixed byte offsets inside meas1. The offsets must match that
            // structure's layout.
            Imagefuns.A_data = *(int*)((long)meas1 + 104L);
            Imagefuns.P_data = *(int*)((long)meas1 + 108L);
            // imag1 is sized from the frame dimensions just received, so this must follow the
            // width and height assignments above.
            imag1.init(FrameWidth, FrameHeight);
            // One row of Stride bytes per frame line.
            rgbValues = new byte[Stride * FrameHeight];
            this.L_pictureBox.Visible = true;
            return 0;
        }
        protected unsafe int OnNewFrame(sbyte* pBuffer, int frameCounter)
        {
            int result = 0;
            return result;
        }
        protected unsafe int OnInitCompleted()
        {
            this.ipcInitialized = true;
            this.Connected = true;
            this.progressBar1.Maximum = IPC.GetInitCounter(0);
            hardwaremodel = (short)IPC.GetTempRangeDecimal(0, true);
            *(short*)((long)meas1 + 128L) = this.hardwaremodel;
            return 0;
        }
        protected int OnConfigChanged(int reserved)
        {
            return 0;
        }
        protected unsafe int OnFileCommandReady(char* path)
        {
            int result = 0;
            return result;
        }
        /// <summary>
        /// Does nothing unless an ipc object exists and the connection is not yet up, so repeated
        /// timer ticks do not register the callbacks twice.
        /// </summary>
        protected unsafe void InitIPC()
        {
            if (this.ipc != null && !this.ipcInitialized)
            {
                int num2 = IPC.Init(0);
                if (num2 < 0)
                {
                    // A negative result from Init leaves the flag false, so the next timer tick
                    // tries again.
                    this.ipcInitialized = false;
                }
                else
                {

                    // Each delegate is stored in an ipc field as well as handed over. This keeps
                    // it referenced while native code may still call it.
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
                    // Only a non-negative Run result counts as initialized.
                    this.ipcInitialized = (num >= 0);
                }
            }
        }
        /// <summary>
        /// The output is set to zero before the flags and UI are reset.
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
        /// Runs on each InitializingTimer tick until calibration is done and the camera is
        /// connected. count moves the bar up to 100 while waiting. Once connected, a positive init
        /// counter means calibration is still running.
        /// </summary>
        protected void InitializingTimer_function()
        {
            // The maximum is reset to 100 every tick. It is raised further below when the init
            // counter exceeds it.
            this.progressBar1.Maximum = 100;
            this.count++;
            this.WaitInfo.Visible = true;
            if (this.count <= this.progressBar1.Maximum)
            {
                this.progressBar1.Value = this.count;
            }
            if (!this.ipcInitialized)
            {
                // Initialization is attempted only while the imager process named by ImagerName is
                // running.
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
                    // An init counter of zero or less means calibration is finished. The timer
                    // stops only once cameraconnected is also true, so otherwise polling
                    // continues.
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

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starting is ignored until calibration has finished.
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e)
        {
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
        /// A double click restores the full contrast range, 0 to 1.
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
        /// The slider runs 0 to 100 and maps to a 0 to 1 fraction, so a value of 37 gives 0.37. It
        /// only acts once calibrated.
        /// </summary>
        private void Amplitude_min_trackBar_Scroll(object sender, EventArgs e)
        {

            if (calibrated)
            {
                if (imag1.atool.activeTool == DISP_TOOL.MAGIC)
                {
                    // With the magic tool active, any magic tool state is cleared before the
                    // contrast range changes.
                    imag1.atool.magictool.reset();

                }
                imag1.A_rel_min = (double)Amplitude_min_trackBar.Value / 100;

                // This keeps min <= max. If min passes max, max is raised to match and its slider
                // moves with it.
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

                // The mirror of the min handler: if max drops below min, min is lowered to match
                // and its slider follows.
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
                // Same 0 to 100 to 0 to 1 mapping as amplitude, for example 50 gives 0.5.
                imag1.P_rel_min = (double)Phase_min_trackBar.Value / 100;
                // Phase keeps the same min <= max rule as amplitude.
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
                // If max drops below min, min follows it down.
                imag1.P_rel_max = (double)Phase_max_trackBar.Value / 100;
                if (imag1.P_rel_max < imag1.P_rel_min)
                {
                    imag1.P_rel_min = imag1.P_rel_max;
                    Phase_min_trackBar.Value = (int)(imag1.P_rel_min * 100.0);
                }
                imag1.showPImage(imag1.P_rel_max, imag1.P_rel_min);

            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The options form is shown, not recreated, so its state carries over between
            // openings.
            this.o_form.Visible = true;
            settings_open = true;
        }

        #region L_pictureBox
        private void L_pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            imag1.ltool.mousedown(sender, e);
            // A mouse-down redraws the live view over the full 0 to 1 range. Move, up and leave
            // redraw with the current slider range instead.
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

        /// <summary>
        /// The live sliders depend only on Connected, not on calibrated, so they work during
        /// calibration.
        /// </summary>
        private void Live_min_trackBar_Scroll(object sender, EventArgs e)
        {


            if (Connected)
            {
                if (imag1.ltool.activeTool == DISP_TOOL.MAGIC)
                {
                    imag1.ltool.magictool.reset();

                }
                // Slider value / 100 gives the 0 to 1 fraction. If min passes max, max is pushed
                // up to match.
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
                // If max drops below min, min is pulled down to match.
                imag1.L_rel_max = (double)Live_max_trackBar.Value / 100;
                if (imag1.L_rel_max < imag1.L_rel_min)
                {
                    imag1.L_rel_min = imag1.L_rel_max;
                    Live_min_trackBar.Value = (int)(imag1.L_rel_min * 100.0);
                }
                imag1.showLImage(imag1.L_rel_max, imag1.L_rel_min);
            }
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            int width, S_height;
            // Target aspect ratio for the picture boxes is 4:3. The available space is whatever is
            // left of the amplitude panel after 40 px of label rows and 130 px of scale and slider
            // columns.
            double A_cut = 1.3333333333333333;
            S_height = Amplitude_tableLayoutPanel.Height - 40;
            width = Amplitude_tableLayoutPanel.Width - (50 + 80);

            // Shrink whichever side overshoots 4:3. For a 418x280 panel, the space is 288x240, a
            // ratio of 1.2, so width stays 288 and the height becomes 288 / 1.333 = 216.
            if ((double)width / S_height > A_cut)
            {
                width = (int)(S_height * A_cut);
            }
            else
            {
                S_height = (int)(width / A_cut);
            }

            // A very small window can make either side zero or negative. The boxes then keep their
            // last size instead of getting an invalid one.
            if (width > 0 && S_height > 0)
            {
                // All three views share one size, so a pixel position maps the same way in each.
                A_pictureBox.Size = new Size(width, S_height);
                P_pictureBox.Size = new Size(width, S_height);
                L_pictureBox.Size = new Size(width, S_height);
            }

            // The bitmaps are rebuilt before redrawing, so each view is painted at the new size
            // with its current contrast range.
            imag1.Resize_bmp();
            imag1.showAImage(imag1.A_rel_max, imag1.A_rel_min);
            imag1.showPImage(imag1.P_rel_max, imag1.P_rel_min);
            imag1.showLImage(imag1.L_rel_max, imag1.L_rel_min);
        }

        /// <summary>
        /// The live bitmap is copied into a new 24-bit image before the dialog opens. The saved
        /// file is the frame at click time, even if frames keep arriving while the dialog is open.
        /// </summary>
        private void SnapShotButton_MouseClick(object sender, MouseEventArgs e)
        {
            Graphics g = null;
            snapshot_bmp = new Bitmap(imag1.L_bmp.Width, imag1.L_bmp.Height, PixelFormat.Format24bppRgb);
            g = Graphics.FromImage(snapshot_bmp);
            g.DrawImage(imag1.L_bmp, 0, 0);
            this.SnapShotFileDialog.ShowDialog();

        }

        private void SnapShotFileDialog_FileOk(object sender, CancelEventArgs e)
        {


            try
            {
                // The file is written in the format the Bitmap chooses from the name given. The
                // dialog filter offers only .BMP.
                snapshot_bmp.Save(SnapShotFileDialog.FileName);

            }
            catch (Exception) { }


        }

        private void A_max_label_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
