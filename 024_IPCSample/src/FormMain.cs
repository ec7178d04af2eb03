/*
 * A Windows Forms window that connects to an imager through the IPC class, draws incoming frames
 * into a bitmap and lists measure-area temperatures with alarm colours. Load runs AppInit, which
 * sizes default buffers and creates the IPC object. timer2 then calls InitIPC every 200 ms until a
 * link is initialized and OnInitCompleted has set Connected. InitIPC registers only the callbacks
 * the selected mode needs, so changing the instance name or mode first releases the link and lets
 * the timer reconnect. Frame and area callbacks redraw at most once per timer1 tick, using Painted
 * and Updated, which MainTimer100ms clears; their counters feed the rates shown every 20th tick.
 */
using System;

namespace IPCSample {
    public partial class FormMain : global::System.Windows.Forms.Form {
        /// <summary>
        /// Created once in AppInit. The callback delegates are stored in its fields, so they stay
        /// referenced for as long as this object does.
        /// </summary>
        protected IPC ipc;
        // The index of the imager link in ipc; 0 unless the form is one of several (025).
        protected ushort Index;
        /// <summary>
        /// True only after IPC.Run succeeded. ReleaseIPC clears it, and while it is false timer2
        /// keeps calling InitIPC.
        /// </summary>
        protected bool ipcInitialized;
        protected bool frameInitialized;
        protected global::System.Drawing.Bitmap bmp;
        /// <summary>
        /// Set only by OnInitCompleted and cleared by ReleaseIPC. It gates the rate display and the
        /// per-area label updates.
        /// </summary>
        protected bool Connected;
        protected bool Colors;
        protected int AreaCount;
        /// <summary>
        /// Counts of area buffers and frames received since the last rate calculation.
        /// MainTimer1000ms divides them by the elapsed time and resets them to zero.
        /// </summary>
        protected int AreaBufferCounter;
        protected int FrameCounter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelFlag;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Button buttonFlagRenew;
        private System.ComponentModel.IContainer components;
        protected short FrameWidth;
        protected short FrameHeight;
        protected short FrameDepth;
        protected short MetadataSize;
        protected int FrameSize;
        protected System.DateTime LastTime;
        /// <summary>
        /// Byte buffer with one stride-wide row per frame line, reallocated by Init.
        /// </summary>
        protected byte[] rgbValues;
        /// <summary>
        /// Copy of the latest frame, one 16-bit value per pixel, FrameSize entries long.
        /// </summary>
        protected short[] Values;
        /// <summary>
        /// Counts timer1 ticks, so every 20th tick also runs MainTimer1000ms.
        /// </summary>
        protected int MainTimerDivider;
        /// <summary>
        /// Painted and Updated let only the first frame and the first area buffer after each timer1
        /// tick reach the screen; MainTimer100ms clears both.
        /// </summary>
        protected bool Painted;
        protected bool Updated;

        /// <summary>
        /// Puts the form in its disconnected state. The 100 x 100 bitmap only gives
        /// pictureBox_Paint something to draw until Init replaces it with one of frame size.
        /// </summary>
        public unsafe FormMain(HWND__* hostHandle) {
            InitializeComponent();
            FrameWidth = 0;
            FrameHeight = 0;
            FrameDepth = 0;
            MetadataSize = 0;
            AreaCount = 0;
            bmp = new System.Drawing.Bitmap(100, 100, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            ipc = null;
            ipcInitialized = false;
            frameInitialized = false;
            Connected = false;
            Updated = false;
            Painted = false;
            AreaBufferCounter = 0;
            FrameCounter = 0;
            LastTime = System.DateTime.Now;
        }

        /// <summary>
        /// Read from the executing assembly and shown in the title by AppInit.
        /// </summary>
        private System.Version Version {
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version; }
        }

        /// <summary>
        /// timer2 is enabled here with a 200 ms interval, whereas timer1 is only wired and starts
        /// when Init enables it. The three mode radio buttons share one handler, with "measure
        /// areas only" checked at start.
        /// </summary>
        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.labelFrames = new System.Windows.Forms.Label();
            this.buttonFlagRenew = new System.Windows.Forms.Button();
            this.textBoxInstanceName = new System.Windows.Forms.TextBox();
            this.labelInstanceName = new System.Windows.Forms.Label();
            this.labelFrameCounter = new System.Windows.Forms.Label();
            this.labelFramerate = new System.Windows.Forms.Label();
            this.labelFlag1 = new System.Windows.Forms.Label();
            this.labelFlag = new System.Windows.Forms.Label();
            this.groupBoxAreas = new System.Windows.Forms.GroupBox();
            this.labelAreas = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelMode = new System.Windows.Forms.Label();
            this.radioButtonModeMA = new System.Windows.Forms.RadioButton();
            this.radioButtonModeFR = new System.Windows.Forms.RadioButton();
            this.radioButtonModeMAFR = new System.Windows.Forms.RadioButton();
            this.labelFrameCounterFR = new System.Windows.Forms.Label();
            this.labelFramerateFR = new System.Windows.Forms.Label();
            this.labelFrameCounterMA = new System.Windows.Forms.Label();
            this.labelFramerateMA = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "---";
            this.timer1.Tick += new global::System.EventHandler(this.timer1_Tick);
            this.pictureBox.Location = new System.Drawing.Point(281, 20);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(194, 121);
            this.pictureBox.TabIndex = 8;
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new global::System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            this.timer2.Enabled = true;
            this.timer2.Interval = 200;
            this.timer2.Tick += new global::System.EventHandler(this.timer2_Tick);
            this.labelFrames.AutoSize = true;
            this.labelFrames.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFrames.Location = new System.Drawing.Point(117, 109);
            this.labelFrames.Name = "labelFrames";
            this.labelFrames.Size = new System.Drawing.Size(41, 13);
            this.labelFrames.TabIndex = 32;
            this.labelFrames.Text = "Frames";
            this.buttonFlagRenew.Location = new System.Drawing.Point(120, 167);
            this.buttonFlagRenew.Name = "buttonFlagRenew";
            this.buttonFlagRenew.Size = new System.Drawing.Size(60, 23);
            this.buttonFlagRenew.TabIndex = 35;
            this.buttonFlagRenew.Text = "Flag";
            this.buttonFlagRenew.UseVisualStyleBackColor = true;
            this.buttonFlagRenew.Click += new global::System.EventHandler(this.buttonFlagRenew_Click);
            this.textBoxInstanceName.Location = new System.Drawing.Point(98, 20);
            this.textBoxInstanceName.Name = "textBoxInstanceName";
            this.textBoxInstanceName.Size = new System.Drawing.Size(177, 20);
            this.textBoxInstanceName.TabIndex = 71;
            this.textBoxInstanceName.TextChanged += new global::System.EventHandler(this.textBoxInstanceName_TextChanged);
            this.labelInstanceName.AutoSize = true;
            this.labelInstanceName.Location = new System.Drawing.Point(12, 23);
            this.labelInstanceName.Name = "labelInstanceName";
            this.labelInstanceName.Size = new System.Drawing.Size(80, 13);
            this.labelInstanceName.TabIndex = 70;
            this.labelInstanceName.Text = "Instance name:";
            this.labelFrameCounter.AutoSize = true;
            this.labelFrameCounter.Location = new System.Drawing.Point(12, 128);
            this.labelFrameCounter.Name = "labelFrameCounter";
            this.labelFrameCounter.Size = new System.Drawing.Size(100, 13);
            this.labelFrameCounter.TabIndex = 81;
            this.labelFrameCounter.Text = "Frame counter HW:";
            this.labelFramerate.AutoSize = true;
            this.labelFramerate.Location = new System.Drawing.Point(12, 147);
            this.labelFramerate.Name = "labelFramerate";
            this.labelFramerate.Size = new System.Drawing.Size(57, 13);
            this.labelFramerate.TabIndex = 82;
            this.labelFramerate.Text = "Framerate:";
            this.labelFlag1.AutoSize = true;
            this.labelFlag1.Location = new System.Drawing.Point(12, 172);
            this.labelFlag1.Name = "labelFlag1";
            this.labelFlag1.Size = new System.Drawing.Size(30, 13);
            this.labelFlag1.TabIndex = 82;
            this.labelFlag1.Text = "Flag:";
            this.labelFlag.AutoSize = true;
            this.labelFlag.Location = new System.Drawing.Point(52, 172);
            this.labelFlag.Name = "labelFlag";
            this.labelFlag.Size = new System.Drawing.Size(31, 13);
            this.labelFlag.TabIndex = 82;
            this.labelFlag.Text = "open";
            this.groupBoxAreas.Location = new System.Drawing.Point(15, 218);
            this.groupBoxAreas.Name = "groupBoxAreas";
            this.groupBoxAreas.Size = new System.Drawing.Size(174, 185);
            this.groupBoxAreas.TabIndex = 83;
            this.groupBoxAreas.TabStop = false;
            this.groupBoxAreas.Text = "Areas:";
            this.labelAreas.AutoSize = true;
            this.labelAreas.Location = new System.Drawing.Point(184, 109);
            this.labelAreas.Name = "labelAreas";
            this.labelAreas.Size = new System.Drawing.Size(34, 13);
            this.labelAreas.TabIndex = 81;
            this.labelAreas.Text = "Areas";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 199);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 82;
            this.label2.Text = "";
            this.labelMode.AutoSize = true;
            this.labelMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMode.Location = new System.Drawing.Point(12, 50);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(37, 13);
            this.labelMode.TabIndex = 32;
            this.labelMode.Text = "Mode:";
            this.radioButtonModeMA.AutoSize = true;
            this.radioButtonModeMA.Checked = true;
            this.radioButtonModeMA.Location = new System.Drawing.Point(55, 48);
            this.radioButtonModeMA.Name = "radioButtonModeMA";
            this.radioButtonModeMA.Size = new System.Drawing.Size(116, 17);
            this.radioButtonModeMA.TabIndex = 84;
            this.radioButtonModeMA.TabStop = true;
            this.radioButtonModeMA.Text = "measure areas only";
            this.radioButtonModeMA.UseVisualStyleBackColor = true;
            this.radioButtonModeMA.CheckedChanged += new global::System.EventHandler(this.radioButtonMode_CheckedChanged);
            this.radioButtonModeFR.AutoSize = true;
            this.radioButtonModeFR.Location = new System.Drawing.Point(177, 48);
            this.radioButtonModeFR.Name = "radioButtonModeFR";
            this.radioButtonModeFR.Size = new System.Drawing.Size(81, 17);
            this.radioButtonModeFR.TabIndex = 84;
            this.radioButtonModeFR.Text = "frames only ";
            this.radioButtonModeFR.UseVisualStyleBackColor = true;
            this.radioButtonModeFR.CheckedChanged += new global::System.EventHandler(this.radioButtonMode_CheckedChanged);
            this.radioButtonModeMAFR.AutoSize = true;
            this.radioButtonModeMAFR.Location = new System.Drawing.Point(55, 67);
            this.radioButtonModeMAFR.Name = "radioButtonModeMAFR";
            this.radioButtonModeMAFR.Size = new System.Drawing.Size(179, 17);
            this.radioButtonModeMAFR.TabIndex = 84;
            this.radioButtonModeMAFR.Text = "both (measure areas and frames)";
            this.radioButtonModeMAFR.UseVisualStyleBackColor = true;
            this.radioButtonModeMAFR.CheckedChanged += new global::System.EventHandler(this.radioButtonMode_CheckedChanged);
            this.labelFrameCounterFR.AutoSize = true;
            this.labelFrameCounterFR.Location = new System.Drawing.Point(118, 128);
            this.labelFrameCounterFR.Name = "labelFrameCounterFR";
            this.labelFrameCounterFR.Size = new System.Drawing.Size(16, 13);
            this.labelFrameCounterFR.TabIndex = 81;
            this.labelFrameCounterFR.Text = "---";
            this.labelFramerateFR.AutoSize = true;
            this.labelFramerateFR.Location = new System.Drawing.Point(118, 147);
            this.labelFramerateFR.Name = "labelFramerateFR";
            this.labelFramerateFR.Size = new System.Drawing.Size(16, 13);
            this.labelFramerateFR.TabIndex = 82;
            this.labelFramerateFR.Text = "---";
            this.labelFrameCounterMA.AutoSize = true;
            this.labelFrameCounterMA.Location = new System.Drawing.Point(184, 128);
            this.labelFrameCounterMA.Name = "labelFrameCounterMA";
            this.labelFrameCounterMA.Size = new System.Drawing.Size(16, 13);
            this.labelFrameCounterMA.TabIndex = 81;
            this.labelFrameCounterMA.Text = "---";
            this.labelFramerateMA.AutoSize = true;
            this.labelFramerateMA.Location = new System.Drawing.Point(184, 147);
            this.labelFramerateMA.Name = "labelFramerateMA";
            this.labelFramerateMA.Size = new System.Drawing.Size(16, 13);
            this.labelFramerateMA.TabIndex = 82;
            this.labelFramerateMA.Text = "---";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 415);
            this.Controls.Add(this.radioButtonModeMAFR);
            this.Controls.Add(this.radioButtonModeFR);
            this.Controls.Add(this.radioButtonModeMA);
            this.Controls.Add(this.groupBoxAreas);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.buttonFlagRenew);
            this.Controls.Add(this.labelFlag);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelFlag1);
            this.Controls.Add(this.labelFramerateMA);
            this.Controls.Add(this.labelFramerateFR);
            this.Controls.Add(this.labelFramerate);
            this.Controls.Add(this.labelAreas);
            this.Controls.Add(this.labelFrameCounterMA);
            this.Controls.Add(this.labelFrameCounterFR);
            this.Controls.Add(this.labelFrameCounter);
            this.Controls.Add(this.textBoxInstanceName);
            this.Controls.Add(this.labelInstanceName);
            this.Controls.Add(this.labelMode);
            this.Controls.Add(this.labelFrames);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "Imager IPC Fast Measuring Sample Application";
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new global::System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected void AppInit() {
            this.Text = this.Text + string.Format(" (Rel. {0} (x{1}))", this.Version, 32);
            // Default 160 x 120 buffers let drawing work before any imager reports its real frame
            // size through OnFrameInit.
            Init(160, 120, 2);
            // The IPC object is made once, and later reconnects reuse it.
            if (ipc == null)
                ipc = new IPC(1);
        }

        /// <summary>
        /// The link is released before the IPC object is disposed, and disposal happens only if IPC
        /// implements IDisposable.
        /// </summary>
        protected void AppExit() {
            ReleaseIPC();
            System.IDisposable disposable = ipc as System.IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }

        /// <summary>
        /// Does nothing unless the IPC object exists and no link is active, so repeated timer2
        /// calls while waiting for OnInitCompleted have no effect.
        /// </summary>
        protected unsafe void InitIPC() {
            if (ipc != null && !ipcInitialized) {
                int hr = IPC.Init(Index, textBoxInstanceName.Text);
                // A negative result leaves both flags false, and timer2 retries on its next tick.
                if (hr < 0) {
                    frameInitialized = false;
                    ipcInitialized = false;
                } else {
                    ipc.OnServerStopped = new IPC.delOnServerStopped(OnServerStopped);
                    IPC.SetCallback_OnServerStopped(Index, ipc.OnServerStopped);
                    // The mode is read only here, at registration. Frame callbacks are set for
                    // "frames only" and "both", and area callbacks for "measure areas only" and
                    // "both".
                    if (radioButtonModeFR.Checked || radioButtonModeMAFR.Checked) {
                        ipc.OnFrameIRInit = new IPC.delOnFrameInit(OnFrameInit);
                        IPC.SetCallback_OnFrameInit(Index, ipc.OnFrameIRInit);
                        ipc.OnNewFrameIREx2 = new IPC.delOnNewFrameEx2(OnNewFrameEx);
                        IPC.SetCallback_OnNewFrameEx2(Index, ipc.OnNewFrameIREx2);
                    }
                    if (radioButtonModeMA.Checked || radioButtonModeMAFR.Checked) {
                        ipc.OnAreasInit = new IPC.delOnAreasInit(OnAreasInit);
                        IPC.SetCallback_OnAreasInit(Index, ipc.OnAreasInit);
                        ipc.OnNewAreasBuffer = new IPC.delOnNewFrameEx2(OnNewAreasBuffer);
                        IPC.SetCallback_OnNewAreasBuffer(Index, ipc.OnNewAreasBuffer);
                    }
                    ipc.OnInitCompleted = new IPC.delOnInitCompleted(OnInitCompleted);
                    IPC.SetCallback_OnInitCompleted(Index, ipc.OnInitCompleted);
                    hr = IPC.Run(Index);
                    // Any non-negative result from Run counts as initialized.
                    ipcInitialized = hr >= 0;
                }
                // "OK" appears only when hr is exactly 0. For example, Run returning 1 marks the
                // link initialized yet shows "NOT CONNECTED" until OnInitCompleted overwrites the
                // label.
                label1.Text = hr != 0 ? "NOT CONNECTED" : "OK";
            }
        }

        /// <summary>
        /// Connected is cleared even when no link is active, which makes timer2 try InitIPC again.
        /// </summary>
        protected void ReleaseIPC() {
            Connected = false;
            if (ipc != null && ipcInitialized) {
                IPC.Release(Index);
                ipcInitialized = false;
            }
        }

        protected void Application_Idle(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Clearing both flags lets the next frame and area buffer redraw. At the default 100 ms
        /// tick and a 120 Hz stream, about 10 of the 120 frames per second are drawn, while
        /// FrameCounter still counts all 120.
        /// </summary>
        protected int MainTimer100ms() {
            Updated = false;
            Painted = false;
            return 0;
        }

        /// <summary>
        /// Returns 1 without touching the counters while disconnected. Both rates use the same now
        /// and LastTime, so they cover the same span. For example, 200 area buffers over 2000 ms
        /// give 200 / 2000 * 1000 = 100.0, shown as "100.0Hz".
        /// </summary>
        protected int MainTimer1000ms() {
            if (!Connected)
                return 1;
            System.DateTime now = System.DateTime.Now;
            if (radioButtonModeMA.Checked || radioButtonModeMAFR.Checked) {
                System.TimeSpan elapsed = now - LastTime;
                float rate = (float)(AreaBufferCounter / elapsed.TotalMilliseconds * 1000.0);
                AreaBufferCounter = 0;
                labelFramerateMA.Text = string.Format("{0:##0.0}Hz", rate);
            }
            if (radioButtonModeFR.Checked || radioButtonModeMAFR.Checked) {
                System.TimeSpan elapsed = now - LastTime;
                float rate = (float)(FrameCounter / elapsed.TotalMilliseconds * 1000.0);
                FrameCounter = 0;
                labelFramerateFR.Text = string.Format("{0:##0.0}Hz", rate);
            }
            LastTime = now;
            return 0;
        }

        protected void RenewFlag() {
            // The button caption reports whether IPC.RenewFlag returned true.
            string result = IPC.RenewFlag(Index) ? "Success" : "Failed";
            buttonFlagRenew.Text = string.Format("Renew ({0})", result);
        }

        /// <summary>
        /// Called by AppInit with defaults and by OnFrameInit with the imager's size, and it also
        /// starts timer1. FrameSize is width times height, for example 160 x 120 = 19200 pixels,
        /// which sets the length of Values.
        /// </summary>
        protected void Init(int frameWidth, int frameHeight, int frameDepth) {
            FrameWidth = (short)frameWidth;
            FrameHeight = (short)frameHeight;
            FrameSize = FrameWidth * FrameHeight;
            FrameDepth = (short)frameDepth;
            timer1.Enabled = true;
            bmp = new System.Drawing.Bitmap(FrameWidth, FrameHeight, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height);
            // 32-bit, as Mono's libgdiplus draws no 24-bit bitmap into a double-buffered control of
            // its size (mono/libgdiplus#640). Locking the bitmap is only done to learn the row
            // stride; 160 pixels give 640 bytes per row.
            System.Drawing.Imaging.BitmapData bmpData = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
            int stride = bmpData.Stride;
            bmp.UnlockBits(bmpData);
            // Sized by stride, so the rows fit when copied into the bitmap.
            rgbValues = new byte[FrameHeight * stride];
            Values = new short[FrameSize];
            pictureBox.Size = new System.Drawing.Size(FrameWidth, FrameHeight);
            UpdateSize();
            // Set last, after every buffer matches the new size.
            frameInitialized = true;
        }

        /// <summary>
        /// The window extends 20 px past the picture's right edge and 50 px below whichever of the
        /// picture or the area box ends lower. For example, a 160 px picture at x 281 gives a width
        /// of 461.
        /// </summary>
        protected void UpdateSize() {
            int bottom = groupBoxAreas.Bottom > pictureBox.Bottom ? groupBoxAreas.Bottom : pictureBox.Bottom;
            this.Size = new System.Drawing.Size(pictureBox.Right + 20, bottom + 50);
        }

        protected void InitMeasureAreas(int areaCount) {
            AreaCount = areaCount;
            // Labels are rebuilt only when their count differs from areaCount, so a repeated init
            // with the same count keeps the existing labels.
            if (AreaCount != groupBoxAreas.Controls.Count) {
                groupBoxAreas.Text = "Areas: " + AreaCount.ToString();
                groupBoxAreas.SuspendLayout();
                groupBoxAreas.Controls.Clear();
                int y = 16;
                // One label per area, 15 px apart from y 16. Four areas give labels at 16, 31, 46
                // and 61 and a box height of 4 * 15 + 20 = 80. Their order in Controls matches the
                // area index that OnNewAreasBuffer uses.
                for (int i = 0; i < AreaCount; i++) {
                    System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                    label.AutoSize = true;
                    label.Location = new System.Drawing.Point(10, y);
                    label.Name = "labelAreaValue" + i.ToString();
                    label.Text = "AreaValue" + i.ToString();
                    groupBoxAreas.Controls.Add(label);
                    y += 15;
                }
                groupBoxAreas.Size = new System.Drawing.Size(groupBoxAreas.Size.Width, AreaCount * 15 + 20);
                groupBoxAreas.ResumeLayout();
                UpdateSize();
            }
        }

        /// <summary>
        /// Copies FrameSize values from the buffer into Values. An exception during the copy is
        /// shown in the window title, and drawing continues.
        /// </summary>
        protected unsafe int NewFrame(short* ImgBuf, int frameCounter) {
            try {
                for (int i = 0; i < FrameSize; i++)
                    Values[i] = ImgBuf[i];
            } catch (System.Exception ex) {
                this.Text = ex.ToString();
            }
            // Only the first frame after a timer1 tick is turned into the bitmap; Invalidate then
            // makes pictureBox_Paint draw it.
            if (!Painted) {
                GetBitmap(bmp, Values);
                pictureBox.Invalidate();
                Painted = true;
            }
            FrameCounter++;
            return 0;
        }

        /// <summary>
        /// The limits are the mean plus and minus three times the square root of the mean squared
        /// deviation over FrameSize values. For example, mean 3000 and deviation 50 give 2850 and
        /// 3150. With a null array both outputs are left unchanged.
        /// </summary>
        protected unsafe void GetBitmap_Limits(short[] Values, short* min, short* max) {
            if (Values != null) {
                double sum = 0.0;
                for (int i = 0; i < FrameSize; i++)
                    sum += Values[i];
                double mean = sum / FrameSize;
                sum = 0.0;
                for (int i = 0; i < FrameSize; i++) {
                    double diff = mean - Values[i];
                    sum += diff * diff;
                }
                double range = System.Math.Sqrt(sum / FrameSize) * 3.0;
                *min = (short)(int)(mean - range);
                *max = (short)(int)(range + mean);
            }
        }

        /// <summary>
        /// Releases the link so timer2 reconnects, then blacks out the bitmap so the last frame is
        /// not left on screen.
        /// </summary>
        protected int OnServerStopped(int reason) {
            ReleaseIPC();
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
                g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black), 0, 0, bmp.Width, bmp.Height);
            }
            pictureBox.Invalidate();
            return 0;
        }

        protected int OnFrameInit(int frameWidth, int frameHeight, int frameDepth) {
            // Rebuilds the buffers and the picture size to the dimensions the imager reports.
            Init(frameWidth, frameHeight, frameDepth);
            return 0;
        }

        protected int OnAreasInit(int areaCount, int areasBufferSize) {
            // Rebuilds one label per reported area.
            InitMeasureAreas(areaCount);
            return 0;
        }

        protected unsafe int OnNewFrameEx(void* pBuffer, FrameMetadata2* pMetadata) {
            // The hardware counter is shown as unsigned, and the buffer is read as one 16-bit
            // value per pixel.
            labelFrameCounterFR.Text = ((uint)pMetadata->CounterHW).ToString();
            return NewFrame((short*)pBuffer, (int)pMetadata->Counter);
        }

        /// <summary>
        /// The buffer holds AreaCount floats followed by AreaCount signed alarm bytes. With three
        /// areas the temperatures sit at bytes 0, 4 and 8 and the alarms at bytes 12, 13 and 14.
        /// </summary>
        protected unsafe int OnNewAreasBuffer(void* pBuffer, FrameMetadata2* pMetadata) {
            try {
                // Skips buffers while the labels do not match the area count, for example after a
                // mode change cleared them and before OnAreasInit rebuilds them. This keeps
                // Controls[i] below in range, and such buffers are not counted.
                if (groupBoxAreas.Controls.Count != AreaCount)
                    return 0;
                float* temperatures = (float*)pBuffer;
                sbyte* alarms = (sbyte*)(temperatures + AreaCount);
                // Labels update only for the first buffer after each timer1 tick, but
                // AreaBufferCounter counts every buffer.
                if (!Updated) {
                    labelFrameCounterMA.Text = ((uint)pMetadata->CounterHW).ToString();
                    // Flag states 0 to 3 map to open, closed, opening and closing; any other value
                    // blanks the label and takes labelFlag1's colours.
                    switch ((int)pMetadata->FlagState) {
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
                    if (Connected && pBuffer != null && alarms != null) {
                        for (int i = 0; i < AreaCount; i++) {
                            System.Windows.Forms.Label label = (System.Windows.Forms.Label)groupBoxAreas.Controls[i];
                            sbyte alarm = alarms[i];
                            // Zero keeps the normal text colour; negative alarms turn the label
                            // blue and positive ones red.
                            if (alarm == 0)
                                label.ForeColor = System.Drawing.SystemColors.WindowText;
                            else if (alarm < 0)
                                label.ForeColor = System.Drawing.Color.Blue;
                            else
                                label.ForeColor = System.Drawing.Color.Red;
                            label.Text = string.Format("Temp[{0}]: {1:##0.0}°C ", i, temperatures[i]);
                        }
                    }
                    Updated = true;
                }
                AreaBufferCounter++;
            } catch (System.Exception) {
            }
            // Exceptions in the body are swallowed, so 0 is returned in every case.
            return 0;
        }

        /// <summary>
        /// Setting Connected enables the rate display and the area values. Colors is true when
        /// IPC.GetIPCMode returns 0.
        /// </summary>
        protected int OnInitCompleted() {
            label1.Text = "Connected with #" + IPC.GetSerialNumber(Index);
            Colors = IPC.GetIPCMode(Index) == 0;
            Connected = true;
            UpdateSize();
            return 0;
        }

        void FormMain_Load(object sender, System.EventArgs e) {
            AppInit();
        }

        void timer1_Tick(object sender, System.EventArgs e) {
            MainTimerDivider++;
            MainTimer100ms();
            if (MainTimerDivider % 20 == 0)
                MainTimer1000ms();
        }

        void FormMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // AppExit releases and disposes the IPC link before the form closes.
            AppExit();
        }

        void timer2_Tick(object sender, System.EventArgs e) {
            // Retries every 200 ms until a link is both initialized and connected.
            if (!ipcInitialized || !Connected)
                InitIPC();
        }

        void pictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            // Drawn unscaled at the origin; Init sizes the picture box to the frame.
            e.Graphics.DrawImage(bmp, 0, 0);
        }

        void buttonFlagRenew_Click(object sender, System.EventArgs e) {
            RenewFlag();
        }

        void textBoxInstanceName_TextChanged(object sender, System.EventArgs e) {
            // Each edit drops the link, so the next timer2 tick reconnects under the new instance
            // name.
            ReleaseIPC();
        }

        void checkBoxBuffered_CheckedChanged(object sender, System.EventArgs e) {
            ReleaseIPC();
        }

        void radioButtonMode_CheckedChanged(object sender, System.EventArgs e) {
            // Fires for both the button losing and the one gaining the check. Releasing the link
            // makes the reconnect register the new mode's callbacks, and clearing the area labels
            // forces InitMeasureAreas to rebuild them.
            ReleaseIPC();
            labelFrameCounterFR.Text = "---";
            labelFrameCounterMA.Text = "---";
            labelFramerateFR.Text = "---";
            labelFramerateMA.Text = "---";
            groupBoxAreas.Controls.Clear();
        }

        private System.Windows.Forms.TextBox textBoxInstanceName;
        private System.Windows.Forms.Label labelInstanceName;
        private System.Windows.Forms.Label labelFrameCounter;
        private System.Windows.Forms.Label labelFramerate;
        private System.Windows.Forms.Label labelFlag1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label labelFrames;
        private System.Windows.Forms.GroupBox groupBoxAreas;
        private System.Windows.Forms.Label labelAreas;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.RadioButton radioButtonModeMA;
        private System.Windows.Forms.RadioButton radioButtonModeFR;
        private System.Windows.Forms.RadioButton radioButtonModeMAFR;
        private System.Windows.Forms.Label labelFrameCounterFR;
        private System.Windows.Forms.Label labelFramerateFR;
        private System.Windows.Forms.Label labelFrameCounterMA;
        private System.Windows.Forms.Label labelFramerateMA;

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // components holds the two timers. base.Dispose sits in finally, so it runs even
                // if disposing them throws.
                try {
                    if (components != null)
                        components.Dispose();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
