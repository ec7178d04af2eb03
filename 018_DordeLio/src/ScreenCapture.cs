/*
 * Copies a region of the screen into one reused bitmap and serves it as an image stream on the
 * configured port. StartServer measures the source for the configured capture mode and prepares
 * the bitmap and drawing surface in InitCapture. It then gives the server a sequence built from
 * DoCapture, which redraws that same bitmap for each frame. GetImageSize and DoCapture both scale
 * logical sizes and positions by a factor read from GDI. A timer handler uses autoStart,
 * needToRestart and the server state to decide whether to stop or restart the server.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Streaming;
using System.Runtime.InteropServices;

namespace DordeLio
{
    public class ScreenCapture
    {
        /// <summary>
        /// Location, size and visibility of the main form and the video panel are read only through
        /// these wrappers.
        /// </summary>
        private InvokeableControl formMain = null, videoPanel = null;
        private StreamingConfig streamingConfig = null;
        private Streaming.ImageStreamingServer server = null;
        /// <summary>
        /// One bitmap is reused for every frame: DoCapture returns this same object each time with
        /// new pixels drawn into it through recGraphics.
        /// </summary>
        private Image recScreen = null;
        private Graphics recGraphics = null;

        private bool initialized = false, invalid = false;
        private int width = 0, height = 0;
        private Size imgSize;
        /// <summary>
        /// imgLoc0 is the screen origin of the copied region, and curPos0 is where the cursor is
        /// drawn inside the bitmap. Both are in scaled pixels.
        /// </summary>
        private Point imgLoc0;
        private Point curPos0;
        private Cursor cur = null;
        private bool capCursor = false;
        /// <summary>
        /// The cursor hotspot is subtracted from the pointer position so that the drawn arrow's
        /// hotspot lands on the pointer.
        /// </summary>
        private Size curCorr;
        private Point screen;
        /// <summary>
        /// The form's screen origin, stored as an offset. Full-screen mode subtracts it from the
        /// pointer position to make the cursor relative to the captured screen.
        /// </summary>
        private Size secondMonCorr;
        /// <summary>
        /// Refreshed by every GetImageSize and InitCapture call, so DoCapture always uses the
        /// factor from the latest measurement.
        /// </summary>
        private float monScale;
        /// <summary>
        /// Set by StartServer when the source is hidden or measures 0x0; RestartServerTimer_Tick
        /// retries the start while it is set.
        /// </summary>
        private bool needToRestart = false;

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// Both constructors are private, so this is the only way to build an instance from
        /// outside. It only stores the wrappers and the config and starts nothing.
        /// </summary>
        public static ScreenCapture Create(Form formMain, Control videoPanel, StreamingConfig streamingConfig)
        {
            ScreenCapture instance = new ScreenCapture();
            instance.formMain = new InvokeableControl(formMain);
            instance.videoPanel = new InvokeableControl(videoPanel);
            instance.streamingConfig = streamingConfig;
            return instance;
        }

        /// <summary>
        /// When a server exists and is running, it is stopped and disposed; then, or when there is
        /// none, a new server is started.
        /// </summary>
        public void RestartServer()
        {
            if (server != null)
            {
                if(server.IsRunning)
                {
                    server.Stop();
                    IDisposable disposable = server;
                    if (disposable != null)
                        disposable.Dispose();
                }
                // StartServer replaces the server field only when it actually starts a server.
                // When the source is hidden, the field keeps pointing at the old instance and
                // needToRestart is set.
                StartServer();
            }
            else
            {
                StartServer();
            }
        }

        public void StartServer()
        {
            // When captureMode is 0, nothing is started and needToRestart keeps its previous
            // value.
            if (streamingConfig.captureConfig.captureMode != 0)
            {
                bool visible = false;
                Size size = this.GetImageSize(out visible);
                needToRestart = false;
                // Example: at scale 1.0 a 3x3 panel trims to 0x0, which equals Size.Empty, so no
                // server starts and the timer retries.
                if (visible && !size.Equals(Size.Empty))
                {
                    // InitCapture has to run before the server is created so that recGraphics and
                    // imgSize exist when the first frame is requested.
                    InitCapture(size);
                    server = new Streaming.ImageStreamingServer(new MethodToIEnumerableImage(DoCapture).Get());
                    server.Interval = streamingConfig.serverConfig.interval;
                    server.Start(streamingConfig.serverConfig.port);
                }
                else
                    needToRestart = true;
            }
        }

        public void StopServer()
        {
            server.Stop();
        }

        /// <summary>
        /// Reports false when no server has been created yet.
        /// </summary>
        public bool IsRunning
        {
            get 
            {
                if (server != null)
                    return server.IsRunning;
                else
                    return false;
            }
        }

		/// <summary>
		/// Fields are copied by reference, so both objects share the same Bitmap and Graphics.
		/// streamingConfig, server, invalid and monScale are not copied.
		/// </summary>
		private ScreenCapture(ScreenCapture screenCapture) 
        {
            formMain = screenCapture.formMain;
            videoPanel = screenCapture.videoPanel;
            initialized = screenCapture.initialized;
            recScreen = screenCapture.recScreen;
            recGraphics = screenCapture.recGraphics;
            width = screenCapture.width;
            height = screenCapture.height;
            imgSize = screenCapture.imgSize;
            imgLoc0 = screenCapture.imgLoc0;
            curPos0 = screenCapture.curPos0;
            cur = screenCapture.cur;
            capCursor = screenCapture.capCursor;
            curCorr = screenCapture.curCorr;
            screen = screenCapture.screen;
            secondMonCorr = screenCapture.secondMonCorr;
            needToRestart = screenCapture.needToRestart;
        }

        private ScreenCapture() 
        {
            initialized = false;
            invalid = false;
            recScreen = null;
            recGraphics = null;
            width = 0;
            height = 0;
            cur = null;
            capCursor = false;
            needToRestart = false;
        }

        private void InitCapture(Size imgSize) 
        {
            // The bitmap size comes from GetImageSize, which has already scaled it and trimmed it
            // to multiples of four.
            monScale = getDisplayScalingFactor2();
            var streamingConfig = this.streamingConfig.captureConfig;
            this.width = imgSize.Width;
            this.height = imgSize.Height;
            // This size is recorded so that DoCapture can detect when the measured source size
            // changes.
            this.imgSize = new Size(width, height);
            imgLoc0 = new Point(0,0);
            curPos0 = new Point(0, 0);
            Bitmap recScreen = new Bitmap(width, height);
            this.recScreen = recScreen;
            this.recGraphics = Graphics.FromImage(recScreen);
            // The cursor is always drawn as the standard arrow, whatever the real pointer shape
            // is; its hotspot supplies curCorr.
            cur = Cursors.Arrow;
            capCursor = streamingConfig.captureCursor;
            curCorr = new Size(cur.HotSpot);
            // In full-screen mode this point is the copy origin, and it also becomes the cursor
            // offset secondMonCorr.
            screen = formMain.GetInvokeScreenLocation();
            secondMonCorr = new Size(screen.X, screen.Y);
            initialized = true;
        }

        private Image DoCapture() 
        {
            // Holding this lock means two captures never draw into the shared bitmap at the same
            // time. The lock is reentrant, so the nested RestartServer call below does not block.
            lock (this)
            {
                Size imgSize = this.GetImageSize(out bool visible);
                // InitCapture runs once, and again for each frame while the source is hidden.
                if (!initialized || !visible) 
                {
                    InitCapture(imgSize);
                }

                // When the size changes, RestartServer runs StartServer again. If the source is
                // visible, this rebuilds the bitmap at the new size before this frame is drawn.
                if (!this.imgSize.Equals(imgSize))
                    RestartServer();

                CaptureConfig config = streamingConfig.captureConfig;
                Point pScreen = new Point();
                switch (config.captureMode)
                {
                    case CaptureMode.FullScreen:
                        recGraphics.CopyFromScreen(screen, new Point(0, 0), this.imgSize);
                        if (capCursor)
                        {
                            var cu = System.Windows.Forms.Cursor.Current;
                            
                            // Example: pointer (2100,300), form screen at (1920,0), hotspot (1,1)
                            // gives (179,299); at scale 1.25 this becomes (224,374).
                            curPos0 = System.Windows.Forms.Cursor.Position - curCorr - secondMonCorr;

                            curPos0 = new Point((int)Math.Round((float)curPos0.X * monScale), (int)Math.Round((float)curPos0.Y * monScale));

                            Rectangle rect = new Rectangle(curPos0, System.Windows.Forms.Cursor.Clip.Size);
                            cur.Draw(recGraphics, rect);
                        }
                        else
                        {
                        }
                        break;
                    case CaptureMode.Application:
                        // The form location is multiplied by monScale before copying, because
                        // width and height are already scaled. Example: (100,40) at 1.5 becomes
                        // (150,60).
                        pScreen = formMain.GetInvokedLocation();
                        imgLoc0 = new Point((int)Math.Round((float)pScreen.X * monScale), (int)Math.Round((float)pScreen.Y * monScale));
                        recGraphics.CopyFromScreen(imgLoc0, new Point(0, 0), new Size(width, height));
                        if (capCursor)
                        {
                            Size pScreenSize = new Size(pScreen);
                            var cu = System.Windows.Forms.Cursor.Current;
                            // The offset is taken from the unscaled form location and then scaled,
                            // which matches how imgLoc0 was derived.
                            curPos0 = System.Windows.Forms.Cursor.Position - pScreenSize - curCorr;
                            curPos0 = new Point((int)Math.Round((float)curPos0.X * monScale), (int)Math.Round((float)curPos0.Y * monScale));
                            Rectangle rect = new Rectangle(curPos0, System.Windows.Forms.Cursor.Clip.Size);
                            cur.Draw(recGraphics, rect);
                        }
                        else
                        {
                        }
                        break;
                    case CaptureMode.IR:
                        // The panel's client origin is converted to screen coordinates to find
                        // where its pixels lie.
                        pScreen = videoPanel.PointToScreen(Point.Empty);
                        imgLoc0 = new Point((int)Math.Round((float)pScreen.X * monScale), (int)Math.Round((float)pScreen.Y * monScale));
                        recGraphics.CopyFromScreen(imgLoc0, new Point(0, 0), this.imgSize);
                        if (capCursor)
                        {
                            // The position is already relative to the panel's client area, so no
                            // screen offset is subtracted.
                            curPos0 = videoPanel.ClientCursorCoordinates() - curCorr;
                            curPos0 = new Point((int)Math.Round((float)curPos0.X * monScale), (int)Math.Round((float)curPos0.Y * monScale));
                            Rectangle rect = new Rectangle(curPos0, System.Windows.Forms.Cursor.Clip.Size);
                            cur.Draw(recGraphics, rect);
                        }
                        else
                        {
                        }
                        break;
                    case CaptureMode.UsedDefined:
                        pScreen = formMain.GetInvokedLocation();
                        imgLoc0 = pScreen;
                        // The origin is the form location plus the configured rectangle's
                        // location. It is not multiplied by monScale, while the region size from
                        // GetImageSize is.
                        imgLoc0 = imgLoc0 + new Size(config.rectangle.Location);
                        recGraphics.CopyFromScreen(imgLoc0, new Point(0, 0), this.imgSize);
                        if (capCursor)
                        {
                            curPos0 = System.Windows.Forms.Cursor.Position - new Size(imgLoc0) - curCorr;
                            curPos0 = new Point((int)Math.Round((float)curPos0.X * monScale), (int)Math.Round((float)curPos0.Y * monScale));
                            Rectangle rect = new Rectangle(curPos0, System.Windows.Forms.Cursor.Clip.Size);
                            cur.Draw(recGraphics, rect);
                        }
                        else
                        {
                        }
                        break;
                }
                // The same Image instance is returned on every call.
                return recScreen;
            }
        }

        private Size GetImageSize(out bool visible) 
        {
            Size invokedSize = new Size();
            // As a side effect, this updates the shared monScale field that DoCapture reads for
            // positions.
            monScale = getDisplayScalingFactor2();
            switch (streamingConfig.captureConfig.captureMode)
            {
                case CaptureMode.FullScreen:
                    visible = formMain.GetInvokeVisible();
                    invokedSize = formMain.GetInvokeScreenSize();
                    break;
                case CaptureMode.Application:
                    visible = formMain.GetInvokeVisible();
                    invokedSize = formMain.GetInvokeSize();
                    break;
                case CaptureMode.IR:
                    visible = videoPanel.GetInvokeVisible();
                    invokedSize = videoPanel.GetInvokeSize();
                    break;
                case CaptureMode.UsedDefined:
                    visible = formMain.GetInvokeVisible();
                    invokedSize = streamingConfig.captureConfig.rectangle.Size;
                    break;
                // Any mode not listed, including 0, ends the measurement with an exception.
                default:
                    throw new ArgumentException("Unknown CaptureMode: " + streamingConfig.captureConfig.captureMode.ToString());
            }

            int width = invokedSize.Width, height = invokedSize.Height;

            // Example: 803x601 at scale 1.25 gives 1003.75 and 751.25, which round to 1004 and
            // 751; trimming then gives 1004x748.
            width = (int)Math.Round(monScale * (float)width);
            height = (int)Math.Round(monScale * (float)height);
            
            return new Size(width - width % 4, height - height % 4); // must be able to divided by four
        }

        private static float getDisplayScalingFactor2()
        {
            // A Graphics on IntPtr.Zero gives access to a device context for the whole desktop.
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            IntPtr hdc = graphics.GetHdc();
            int logicalScreenHeight = GetDeviceCaps(hdc, 10);
            int physicalScreenHeight = GetDeviceCaps(hdc, 117);
            // Mono's Graphics keeps a DC it handed out when it is finalized (ObjectBusy): given back here.
            graphics.ReleaseHdc(hdc);
            graphics.Dispose();

            // The factor is the ratio of the two GetDeviceCaps values.
            float screenScalingFactor = (float)physicalScreenHeight / (float)logicalScreenHeight;
            return screenScalingFactor; // 1.25 = 125%
        }

        /// <summary>
        /// Returns true when it stopped or restarted the server, and false when it left the server
        /// alone. With autoStart off, it can only stop a running server. With autoStart on, it
        /// restarts when a retry is pending or no server is running.
        /// </summary>
        public bool RestartServerTimer_Tick(System.Object sender, EventArgs args)
        {
            if (!streamingConfig.serverConfig.autoStart)
            {
                if (server != null && server.IsRunning)
                {
                    server.Stop();
                    return true;
                }
                return false;
            }
            if (!needToRestart && server != null && server.IsRunning)
            {
                return false;
            }
            RestartServer();
            return true;
        }
    }
}
