/*
 * Streams the screen, or imager frames with overlays, as a multipart JPEG HTTP stream to up to ten
 * TCP clients, run by two background threads started by Command(10000). The control thread runs a
 * state machine that asks the host for configuration, drives a native DirectX9 capture object or
 * sizes the imager buffers, and posts Start and Stop commands to the server thread. The server
 * thread runs a second state machine that binds the listener, writes the response header to each
 * new client, and alternately encodes ImageA and ImageB whenever their update flag is false. It
 * sends each frame to every ready client through pool-thread asynchronous writes. The threads
 * share plain fields polled in loops, plus two mutexes around the client count and the buffer
 * flags. InstallCallback must run before Command(10000), because both threads report through
 * CommandToMainForm as soon as they start.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;

using DordeLio;
using DordeLio.DirectX9ScreenCapture;

namespace DordeLio.FastWebserver
{
    public partial class Webserver : IDisposable
    {
        #region "delegates"
        /// <summary>
        /// The control thread wraps its own method in this delegate and turns it into a native
        /// function pointer for the capture constructor. The delegate instance must stay reachable
        /// while native code can call it, which is why the control method ends with GC.KeepAlive on
        /// it.
        /// </summary>
        public unsafe delegate void NET_NewFrameScreenCapture(byte* Frame, int Stride);
        public unsafe delegate void NewFrameDelegate(short* FrameBufferBright, short* FrameBufferDark, int DebugSize);
        /// <summary>
        /// This is the only channel back to the host. The indices used in this class are 10 for
        /// status text, 20 for a label, 2000 to request a server configuration, 1000 or 1001 to
        /// report capture geometry, and 10002 when the control thread ends.
        /// </summary>
        public delegate void CommandReceiver(int CommandIndex, uint[] Commands, string Text);
        #endregion

        #region "variables and objects"

        /// <summary>
        /// This is static, so every instance shares it. Command(10000) creates it to run
        /// WebserverControlProcessFunc, but only when WebserverControlProcessON is false.
        /// </summary>
        private static Thread WebserverControlProcess;
        /// <summary>
        /// Command(10002) sets this. The control loop polls it in most states and, on a path that
        /// passes through Idle or a deinit state, stops its loop.
        /// </summary>
        private bool AskforWebserverControlProcessOFF = false;
        /// <summary>
        /// The control thread sets this to true itself once its capture object exists, and the loop
        /// condition reads it. Any state that clears it ends the thread after the current pass.
        /// </summary>
        private bool WebserverControlProcessON = false;
        private bool WebserverControlProcessOFF = true;
        /// <summary>
        /// The control thread advances this. ServerStart and ServerStop also read it from the
        /// caller's thread to decide what PixConnectWebServerState becomes.
        /// </summary>
        private WebServerProcessControlStates currentWebServerProcessControlStates = WebServerProcessControlStates.Idle;
        /// <summary>
        /// ServerStart and ServerStop write this one-slot mailbox. The control loop acts on it only
        /// in Idle, CaptureImagesfromScreen and IdleWhileImageandOverlayProcess, and then resets it
        /// to none, so a command posted in any other state waits until one of those runs.
        /// </summary>
        private WebServerProcessControlCommands currentWebServerProcessControlCommand = WebServerProcessControlCommands.none;

        /// <summary>
        /// Command(10000) creates this thread to run ServerProcessFunc. It is static and shared by
        /// all instances, like the control thread.
        /// </summary>
        private static Thread ServerProcess;
        /// <summary>
        /// Command(10002) sets this. The server loop ends from Idle, and from WaitforClients it
        /// first goes through DisconnectClients, which sends a farewell frame.
        /// </summary>
        private bool AskforServerProcessOFF = false;
        private bool ServerProcessON = false;
        /// <summary>
        /// This is false while ServerProcessFunc runs and is set true as its last step. The control
        /// thread polls it before exiting, so the control thread always finishes after the server
        /// thread.
        /// </summary>
        private bool ServerProcessOFF = true;
        /// <summary>
        /// The server thread advances this. The control thread reads it in CheckServerisStopped.
        /// </summary>
        private ServerStates currentServerState = ServerStates.Idle;
        /// <summary>
        /// This is the control thread's mailbox to the server thread. Start is posted in the
        /// ServerStart control state, and Stop in both ServerOff deinit states. The server consumes
        /// it in Idle, and consumes Stop only in Idle and WaitforClients.
        /// </summary>
        private ServerCommands currentServerCommand = ServerCommands.none;
        /// <summary>
        /// The accept callback sets this under AddNumberofClients. WaitforClients clears it under
        /// the same mutex and then switches to writing the stream header.
        /// </summary>
        private bool NewClientAccepted = false;


        /// <summary>
        /// This is a fixed array of MaxClients slots, rebuilt on every SetuplocalHost. A slot is
        /// recycled through Reset instead of being replaced, so its state field decides whether it
        /// is free, accepted or connected.
        /// </summary>
        private TheClient[] clients;
        private Socket localHost;

        #region "Debug"
        private int CountA = 0;
        private int CountB = 0;
        private int CountC = 0;
        private int CountD = 0;

        private System.Diagnostics.Stopwatch debugStopwatch = new System.Diagnostics.Stopwatch();

        private double FrameTimeScreenCapture = 0;

        #endregion

        #region "settings"

        /// <summary>
        /// The accept callback increments this under AddNumberofClients. The server thread
        /// decrements it whenever it resets a failed slot. The callback accepts into a slot only
        /// while the count is below 10, so both disconnect states force it to 10 to turn every
        /// later connection away until SetuplocalHost resets it to 0.
        /// </summary>
        private int Number_of_connected_clients = 0;
        /// <summary>
        /// This is static and recreated by each constructor, so all instances end up sharing the
        /// last one created. It pairs the client count increment with the NewClientAccepted flag.
        /// </summary>
        private static System.Threading.Mutex AddNumberofClients;
        /// <summary>
        /// ServerProcessFunc fixes this at 10. It sizes the slot array and the listen backlog, and
        /// it bounds every per-client loop.
        /// </summary>
        private int MaxClients;
        /// <summary>
        /// This guards writes to ImageAupdaterequired and ImageBupdaterequired. Like the other
        /// mutex, it is static and replaced by each constructor.
        /// </summary>
        private static System.Threading.Mutex ImageProcessMutex;

        /// <summary>
        /// This is added to 1000 to form the geometry command index. It is 0 for Full, Clip and the
        /// cursor modes, giving 1000, and 1 for UserDef, giving 1001.
        /// </summary>
        private int ScreenCaptureModePixControlExt = 0;

        /// <summary>
        /// ImageA and ImageB form a double buffer of 32bpp ARGB bitmaps of TransferImage size. The
        /// server picks between them by frame parity. Both are reallocated on every capture init
        /// and imager config, and the old bitmaps are left to the collector.
        /// </summary>
        private Bitmap ImageA;
        private Bitmap ImageB;

        /// <summary>
        /// While a flag is true, its buffer is treated as already sent. The server encodes a buffer
        /// only when its flag is false and sets it true again afterwards. ServerStart resets both
        /// to true, so no stale frame goes out after a restart.
        /// </summary>
        private bool ImageAupdaterequired = true;
        private bool ImageBupdaterequired = true;

        /// <summary>
        /// This is the size of the streamed image: the full screen for Full and FullandCursor, the
        /// even-trimmed and screen-clamped form size for the clip modes, or the imager config size.
        /// DisconnectClientsandIdle also uses it to size its farewell image.
        /// </summary>
        private int TransferImage_Width;
        private int TransferImage_Height;

        private Rectangle TransferBitmap_rectangle;
        private Bitmap TransferBitmap;
        private BitmapData TransferBitmapData;
        private byte[] TransferBitmap_rgbValues;

        /// <summary>
        /// These are multiplied into every coordinate UpdateFormData receives. They are also sent
        /// multiplied by 1000 as integers in the geometry command, so a scale of 1.25 is sent as
        /// 1250.
        /// </summary>
        private float HorizontalScale;
        private float VerticalScale;

        /// <summary>
        /// These hold the form rectangle in screen pixels after scaling. Position is floored at 0,
        /// and the defaults of 0, 0, 100, 100 apply until UpdateFormData first runs.
        /// </summary>
        private int FormX;
        private int FormY;
        private int FormWidth;
        private int FormHeight;

        /// <summary>
        /// This is the scaled cursor position passed to the native cursor capture calls. Unlike the
        /// form position, it is not floored at 0.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// NewServerConfig sets this. It is read only in SetuplocalHost, so a new port takes effect
        /// at the next server start.
        /// </summary>
        private int PixConnectPortNumber = 8080;
        /// <summary>
        /// The server sleeps this many milliseconds after each broadcast, so 50 allows at most
        /// about 20 frames per second. NewServerConfig keeps it between 10 and 10000. The server
        /// reads it every frame, so a change applies at once.
        /// </summary>
        private int PixConnectServerFrameInterval = 50;

        /// <summary>
        /// NewImagerFrameConfig stores these. Width and height become the buffer size in
        /// InitImageandOverlayProcess. The bitrate is only stored.
        /// </summary>
        private int ImagerOnlyMode_width = 0;
        private int ImagerOnlyMode_height = 0;
        private int ImagerOnlyMode_bitrate = 0;

        #endregion

        #region "internal control"
        /// <summary>
        /// NewImagerFrameConfig raises this. InitImageandOverlayProcess waits for it and consumes
        /// it. The control loop also raises it itself on Stop and on a mode change in imager mode,
        /// so the next imager init reuses the stored size without waiting for a new config.
        /// </summary>
        private bool FrameConfigActivated = false;
        /// <summary>
        /// NewServerConfig raises this. The ServerStart and SelectImageSource control states each
        /// wait for it and consume it, so the host must answer every 2000 request by calling
        /// NewServerConfig.
        /// </summary>
        private bool ServerConfigActivated = false;
        public ScreenCaptureMode currentScreenCaptureMode = ScreenCaptureMode.none;
        /// <summary>
        /// This becomes false only after InitImageandOverlayProcess has allocated the imager
        /// buffers. Every later transition out of imager mode sets it back to true.
        /// </summary>
        private bool LockBuffersImagerOnly = true;
        #endregion

        #region "overlay system"
        /// <summary>
        /// Each overlay has a state: 0 is not ready, 1 is exchange ready and 2 is loaded.
        /// OverlayBmpExchangeReady moves 1 to 2 by applying the transparent color. Once both
        /// overlays reach 2, the imager broadcast resets one of them to 0 on each pass.
        /// </summary>
        private Bitmap OverlayA = null;
        private int OverlayAstate = 0;
        /// <summary>
        /// This is a block of seven unmanaged ints. When [6] is 0, [0] to [3] are the rectangle the
        /// frame is drawn into beneath the overlay. Otherwise [2] and [3] are the source size and
        /// [4] and [5] the in-image size used to decide scaling.
        /// </summary>
        private unsafe int* IRinOverlayRECT_A;
        private Bitmap OverlayB = null;
        private int OverlayBstate = 0;
        private unsafe int* IRinOverlayRECT_B;
        #endregion

        #region "client ready"

        /// <summary>
        /// ServerStart and ServerStop set this according to the current control state, and
        /// IsServerRunning returns it.
        /// </summary>
        public bool PixConnectWebServerState = false;
        #endregion

        #region "delegates"
        /// <summary>
        /// Both worker threads call this directly, starting with their first SetText.
        /// InstallCallback must therefore assign it before Command(10000); otherwise the first call
        /// on a null delegate throws on that thread.
        /// </summary>
        public CommandReceiver CommandToMainForm;
        public NewFrameDelegate NewFrameMainForm;
        /// <summary>
        /// The control thread reads this once at startup and passes it unchanged as the first
        /// argument to the native capture constructor, together with the frame callback pointer.
        /// </summary>
        public unsafe void* NewFramePointer;
        #endregion
        #endregion

        #region "enumerations"
        /// <summary>
        /// Full and FullandCursor capture the whole screen. Clip, ClipandCursor and UserDef capture
        /// the form rectangle, and UserDef reports geometry with index 1001. ImagerandOverlay skips
        /// screen capture and composes overlays instead. With none, SelectImageSource matches no
        /// case and keeps asking the host for a configuration.
        /// </summary>
        public enum ScreenCaptureMode
        {
            Full,
            Clip,
            FullandCursor,
            ImagerandOverlay,
            ClipandCursor,
            UserDef,
            none
        }

        /// <summary>
        /// The normal cycle is Idle, SetuplocalHost, AddNewClient, then WaitforClients.
        /// WaitforClients switches to ProcessClients or ProcessClients_ImagerOnly for each
        /// broadcast, and to ProcessClients_WriteHeaderData and back to AddNewClient for each new
        /// client. Stop leads through DisconnectClientsandIdle back to Idle, and an off request
        /// leads through DisconnectClients to the end of the thread.
        /// </summary>
        private enum ServerStates
        {
            Idle,
            SetuplocalHost,
            AddNewClient,
            WaitforClients,
            ProcessClients_WriteHeaderData,
            ProcessClients,
            ProcessClients_ImagerOnly,
            PorcessClients_busy,
            DisconnectClientsandIdle,
            DisconnectClients,
            Failure
        }

        /// <summary>
        /// A start runs Idle, RequestServerConfig, CheckServerisStopped, ServerStart, then
        /// SelectImageSource. Screen capture then runs InitCaptureScreen and
        /// CaptureImagesfromScreen, with a deinit state either back to SelectImageSource or off to
        /// Idle. Imager mode runs InitImageandOverlayProcess and IdleWhileImageandOverlayProcess,
        /// with matching deinit states. Failure ends the thread.
        /// </summary>
        private enum WebServerProcessControlStates
        {
            Idle,
            RequestServerConfig,
            CheckServerisStopped,
            ServerStart,

            SelectImageSource,
            InitCaptureScreen,
            CaptureImagesfromScreen,
            DeInitCaptureScreenSelectNewSource,
            DeInitCaptureScreenServerOff,

            InitImageandOverlayProcess,
            IdleWhileImageandOverlayProcess,
            DeInitImageandOverlayProcessNewSource,
            DeInitImageandOverlayProcessServerOff,
            Failure
        }

        /// <summary>
        /// The control thread posts these in currentServerCommand and the server thread consumes
        /// them. None means the mailbox is empty.
        /// </summary>
        private enum ServerCommands
        {
            Start,
            Stop,
            none
        }

        private enum WebServerProcessControlCommands
        {
            Start,
            Stop,
            none
        }
        #endregion

        #region "main class"
        /// <summary>
        /// The constructor only resets fields and allocates the two overlay rectangle blocks. It
        /// starts no threads; those start with Command(10000). The scale factors given here stay
        /// fixed for the object's lifetime and apply to every later UpdateFormData call.
        /// </summary>
        public unsafe Webserver(float loc_HorizontalScale, float loc_VerticalScale)
        {
            WebserverControlProcessON = false;
            AskforWebserverControlProcessOFF = false;

            WebserverControlProcessOFF = true;
            currentWebServerProcessControlStates = WebServerProcessControlStates.Idle;
            currentWebServerProcessControlCommand = WebServerProcessControlCommands.none;

            AskforServerProcessOFF = false;
            ServerProcessON = false;

            ServerProcessOFF = true;
            currentServerCommand = ServerCommands.none;

            currentServerState = ServerStates.Idle;

            NewClientAccepted = false;

            Number_of_connected_clients = 0;

            // These fields are static, so constructing a second instance replaces the mutexes that
            // the first instance's threads use.
            AddNumberofClients = new Mutex();
            ImageProcessMutex = new Mutex();

            ImageAupdaterequired = true;
            ImageBupdaterequired = true;

            currentScreenCaptureMode = ScreenCaptureMode.none;


            HorizontalScale = loc_HorizontalScale;
            VerticalScale = loc_VerticalScale;
            FormX = 0;
            FormY = 0;
            FormWidth = 100;
            FormHeight = 100; ;

            MouseX = 10;
            MouseY = 10;

            ScreenCaptureModePixControlExt = 0;
            CountA = 0;
            CountB = 0;
            CountC = 0;
            CountD = 0;

            debugStopwatch = new System.Diagnostics.Stopwatch();

            FrameTimeScreenCapture = 0;

            PixConnectWebServerState = false;

            PixConnectPortNumber = 8080;
            PixConnectServerFrameInterval = 50; // Minimum 10 ms

            ImagerOnlyMode_width = 0;
            ImagerOnlyMode_height = 0;
            ImagerOnlyMode_bitrate = 0;

            FrameConfigActivated = false;
            ServerConfigActivated = false;
            LockBuffersImagerOnly = true;

            OverlayA = null;
            OverlayB = null;
            OverlayAstate = 0;// 0 not ready, 1 exchange ready, 2 Overlay loaded
            OverlayBstate = 0;// 0 not ready, 1 exchange ready, 2 Overlay loaded

            // 4 * 7 is 28 bytes, room for seven 32-bit ints. AllocCoTaskMem does not zero the
            // memory, so the contents are undefined until something writes them.
            IRinOverlayRECT_A = (int*)Marshal.AllocCoTaskMem(4 * 7); // the 7th integer is the Show state
            IRinOverlayRECT_B = (int*)Marshal.AllocCoTaskMem(4 * 7);
        }

        private void fg()
        {

        }

        /// <summary>
        /// This method runs on the control thread. It builds the native capture object with a frame
        /// callback, then loops every 10 ms through the control state machine. That machine turns
        /// host commands and configuration replies into capture setup, per-frame capture calls and
        /// Start or Stop commands for the server thread. When the loop ends, it frees the native
        /// objects, waits for the server thread to exit, and sends 10002 to the host.
        /// </summary>
        public unsafe void WebserverControlProcessFunc()
        {
            DordeLio.DirectX9ScreenCapture.ScreenCapture* screenCaptureProcess;
            DordeLio.DirectX9ScreenCapture.ScreenCapture* allocatedScreenCapture;
            uint[] PixControlExtParameters = new uint[4];

            ScreenCaptureMode ScreenCaptureMode_old = ScreenCaptureMode.Full;

            int width = 0;
            int height = 0;
            int dwidth = 0;
            int dheight = 0;

            IntPtr NewFrameFunctionPointer;

            SetText("WebServerControlProcess->ON");

            GCHandle.Alloc(null);

            // This instance is the one converted to a function pointer below. It is kept alive by
            // the GC.KeepAlive at the end of this method.
            NET_NewFrameScreenCapture currentNewFrameScreenCapture = new NET_NewFrameScreenCapture(NewFrameScreenCapture);

            // Create a myScreenCapture instance, for screen capture
            allocatedScreenCapture = (ScreenCapture*)(Marshal.AllocHGlobal(1056));
            // The flag is set only after construction succeeds. If ctor_ScreenCapture throws, the
            // finally block frees the raw memory. On success, the object belongs to
            // screenCaptureProcess and is deleted after the loop.
            bool screenCaptureConstructed = false;
            try
            {
                if (allocatedScreenCapture != null)
                {
                    NewFrameFunctionPointer = Marshal.GetFunctionPointerForDelegate(currentNewFrameScreenCapture);
                    screenCaptureProcess = ctor_ScreenCapture(allocatedScreenCapture, NewFramePointer, NewFrameFunctionPointer.ToPointer());
                }
                else
                {
                    screenCaptureProcess = null;
                }
                screenCaptureConstructed = true;
            }
            finally
            {
                if (!screenCaptureConstructed)
                {
                    delete(allocatedScreenCapture);
                }
            }

            // This holds the latest native result object. Each state that calls into the capture
            // object deletes the previous result before storing a new one, so at most one is alive
            // at a time, and the one left over is deleted after the loop.
            DordeLio.DirectX9ScreenCapture.ScreenCapture.HRESULTreturn* ps_DX9_Error = null;

            PixControlExtParameters = new uint[4];

            // ON is set inside the thread. Until this line runs, Command(10000) still sees the
            // control thread as not running.
            WebserverControlProcessON = true;
            AskforWebserverControlProcessOFF = false;
            currentWebServerProcessControlStates = WebServerProcessControlStates.Idle;
            ServerConfigActivated = false;
            FrameConfigActivated = false;
            do
            {



                switch (currentWebServerProcessControlStates)
                {
                    // Idle polls about every 110 ms, counting the 10 ms at the end of the pass. A
                    // Stop posted here is discarded. Idle is where the off request finally ends
                    // the loop after the ServerOff deinit states route back here.
                    case WebServerProcessControlStates.Idle:
                        // slow down
                        Thread.Sleep(100);
                        switch (currentWebServerProcessControlCommand)
                        {
                            case WebServerProcessControlCommands.Start:
                                currentWebServerProcessControlStates = WebServerProcessControlStates.RequestServerConfig;
                                currentWebServerProcessControlCommand = WebServerProcessControlCommands.none;
                                break;

                            case WebServerProcessControlCommands.Stop:
                                currentWebServerProcessControlCommand = WebServerProcessControlCommands.none;
                                break;
                        }
                        if (AskforWebserverControlProcessOFF)
                        {
                            WebserverControlProcessON = false;
                        }
                        else
                        {
                        }
                        break;

                    case WebServerProcessControlStates.RequestServerConfig:
                        // The host is expected to answer index 2000 with NewServerConfig. That
                        // call sets ServerConfigActivated, which the ServerStart state waits for.
                        CommandToMainForm(2000, new uint[1], ""); // Request Server Configuration
                        currentWebServerProcessControlStates = WebServerProcessControlStates.CheckServerisStopped;
                        break;

                    // On every path the next state is ServerStart. An off request seen here also
                    // clears the loop flag, so the loop exits after this pass.
                    case WebServerProcessControlStates.CheckServerisStopped:
                        if (currentServerState == ServerStates.Idle)
                        {
                            currentWebServerProcessControlStates = WebServerProcessControlStates.ServerStart;
                        }
                        if (AskforWebserverControlProcessOFF)
                        {
                            WebserverControlProcessON = false;
                        }

                        currentWebServerProcessControlStates = WebServerProcessControlStates.ServerStart;
                        break;

                    // This state blocks until a NewServerConfig arrives. It then marks both
                    // buffers as already sent, so nothing stale is streamed, and posts Start to
                    // the server thread before choosing an image source.
                    case WebServerProcessControlStates.ServerStart:
                        if (AskforWebserverControlProcessOFF)
                        {
                            WebserverControlProcessON = false;
                        }
                        else if (ServerConfigActivated)
                        {
                            ServerConfigActivated = false;
                            LockBuffersImagerOnly = true;

                            ImageAupdaterequired = true;
                            ImageBupdaterequired = true;

                            SetText("Server command -> ON");
                            currentServerCommand = ServerCommands.Start;
                            currentWebServerProcessControlStates = WebServerProcessControlStates.SelectImageSource;
                        }
                        else
                        {
                        }
                        break;

                    // The request is repeated on every pass, about every 10 ms, until a
                    // configuration arrives. The mode is then saved in ScreenCaptureMode_old, so
                    // later Start commands can detect a mode change. Mode none matches no case and
                    // leaves the state here.
                    case WebServerProcessControlStates.SelectImageSource:
                        CommandToMainForm(2000, new uint[1], ""); // Request Server Configuration
                        if (AskforWebserverControlProcessOFF)
                        {
                            WebserverControlProcessON = false;
                        }
                        else if (ServerConfigActivated)
                        {
                            ServerConfigActivated = false;
                            switch (currentScreenCaptureMode)
                            {
                                case ScreenCaptureMode.Full:
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.InitCaptureScreen;
                                    // Ext 0 makes the geometry command index 1000.
                                    ScreenCaptureModePixControlExt = 0;
                                    break;
                                case ScreenCaptureMode.Clip:
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.InitCaptureScreen;
                                    ScreenCaptureModePixControlExt = 0;
                                    break;
                                case ScreenCaptureMode.FullandCursor:
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.InitCaptureScreen;
                                    ScreenCaptureModePixControlExt = 0;
                                    break;
                                case ScreenCaptureMode.ClipandCursor:
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.InitCaptureScreen;
                                    ScreenCaptureModePixControlExt = 0;
                                    break;
                                case ScreenCaptureMode.ImagerandOverlay:
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.InitImageandOverlayProcess;
                                    break;
                                case ScreenCaptureMode.UserDef:
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.InitCaptureScreen;
                                    // Ext 1 makes the geometry command index 1001, which only
                                    // UserDef sends.
                                    ScreenCaptureModePixControlExt = 1;
                                    break;
                            }
                            ScreenCaptureMode_old = currentScreenCaptureMode;
                        }
                        else
                        {
                        }
                        break;

                    case WebServerProcessControlStates.InitCaptureScreen:

                        if (ps_DX9_Error != null)
                        {
                            delete(ps_DX9_Error);
                        }
                        ps_DX9_Error = screenCaptureProcess->InitScreenCaptureSystem();
                        // A nonzero HRESULTValue sends the thread to Failure. The message text is
                        // read as a null-terminated byte string starting 4 bytes into the result
                        // object.
                        if (ps_DX9_Error->HRESULTValue != 0)
                        {
                            SetText("DX9 ScreenCapture Init: " + new string((sbyte*)((byte*)ps_DX9_Error + 4)));
                            currentWebServerProcessControlStates = WebServerProcessControlStates.Failure;
                        }
                        else
                        {
                            // The array holds screen width, screen height, then both scale factors
                            // times 1000. A horizontal scale of 1.5 becomes 1500.
                            PixControlExtParameters[0] = screenCaptureProcess->readOnlyAttributes.ScreenWidth;
                            PixControlExtParameters[1] = screenCaptureProcess->readOnlyAttributes.ScreenHeight;
                            PixControlExtParameters[2] = (uint)(HorizontalScale * 1000);
                            PixControlExtParameters[3] = (uint)(VerticalScale * 1000);

                            CommandToMainForm((int)(ScreenCaptureModePixControlExt + 1000), PixControlExtParameters, "");

                            // Clip dimensions are rounded down to even and then clamped to the
                            // screen. A form width of 801 becomes 800; a width of 2000 on a
                            // 1920-pixel screen becomes 1920.
                            width = FormWidth - (FormWidth % 2);
                            height = FormHeight - (FormHeight % 2);

                            uint uiw = screenCaptureProcess->readOnlyAttributes.ScreenWidth;
                            int swidth;
                            if (width <= uiw)
                            {
                                swidth = width;
                            }
                            else
                            {
                                swidth = (int)uiw;
                            }
                            width = swidth;

                            uint uih = screenCaptureProcess->readOnlyAttributes.ScreenHeight;
                            int sheight;
                            if (height <= uih)
                            {
                                sheight = height;
                            }
                            else
                            {
                                sheight = (int)uih;
                            }
                            height = sheight;

                            // These are the largest offsets at which the clip still fits on
                            // screen. A 1920-pixel screen with an 800-pixel clip gives 1120.
                            dwidth = (int)(uiw - width);
                            dheight = (int)(uih - height);

                            // Full modes stream the whole screen, and the clip modes stream the
                            // trimmed form size. ImagerandOverlay never reaches this state, so its
                            // case leaves the size unchanged.
                            switch (currentScreenCaptureMode)
                            {
                                case ScreenCaptureMode.Full:
                                case ScreenCaptureMode.FullandCursor:
                                    TransferImage_Width = (int)screenCaptureProcess->readOnlyAttributes.ScreenWidth;
                                    TransferImage_Height = (int)screenCaptureProcess->readOnlyAttributes.ScreenHeight;
                                    break;

                                case ScreenCaptureMode.Clip:
                                case ScreenCaptureMode.ClipandCursor:
                                case ScreenCaptureMode.UserDef:
                                    TransferImage_Width = width;
                                    TransferImage_Height = height;
                                    break;

                                case ScreenCaptureMode.ImagerandOverlay:
                                    break;
                            }
                            // This collects the unreachable bitmaps from a previous init and
                            // pauses before two new full-size ARGB bitmaps are allocated. At 1920
                            // by 1080, each is about 8.3 MB.
                            System.GC.Collect();
                            Thread.Sleep(100);
                            ImageA = new Bitmap(TransferImage_Width, TransferImage_Height, PixelFormat.Format32bppArgb);
                            ImageB = new Bitmap(TransferImage_Width, TransferImage_Height, PixelFormat.Format32bppArgb);
                            TransferBitmap_rectangle = new Rectangle(0, 0, TransferImage_Width, TransferImage_Height);

                            currentWebServerProcessControlStates = WebServerProcessControlStates.CaptureImagesfromScreen;
                        }

                        break;



                    // Each pass performs one capture, so the capture rate is set by the 10 ms loop
                    // sleep plus the capture time. The server's frame interval then paces the
                    // sending.
                    case WebServerProcessControlStates.CaptureImagesfromScreen:
                        if (ps_DX9_Error != null)
                        {
                            delete(ps_DX9_Error);
                        }
                        ps_DX9_Error = null;
                        switch (currentScreenCaptureMode)
                        {
                            case ScreenCaptureMode.Full:
                                ps_DX9_Error = screenCaptureProcess->CaptureScreen(true);
                                break;

                            case ScreenCaptureMode.Clip:
                                // The geometry is reported again on every frame. Offsets beyond
                                // the on-screen limit are pulled back: with a limit of 1120, a
                                // FormX of 1500 becomes 1120. FormX is never negative, because
                                // UpdateFormData floors it at 0.
                                CommandToMainForm((int)(ScreenCaptureModePixControlExt + 1000), PixControlExtParameters, "");

                                int posUDx = FormX;
                                int posUDy = FormY;
                                if (posUDx > dwidth) { posUDx = dwidth; }
                                if (posUDy > dheight) { posUDy = dheight; }
                                ps_DX9_Error = screenCaptureProcess->CaptureClientArea(posUDx, posUDy, width, height, true);
                                break;

                            case ScreenCaptureMode.FullandCursor:
                                ps_DX9_Error = screenCaptureProcess->CaptureScreenandCursor(true);
                                break;

                            case ScreenCaptureMode.ImagerandOverlay:
                                break;

                            case ScreenCaptureMode.UserDef:
                            case ScreenCaptureMode.ClipandCursor:
                                // For UserDef, the first CaptureClientAreaandCursor result is
                                // deleted at once, so each pass captures twice and keeps only the
                                // second result.
                                if (currentScreenCaptureMode == ScreenCaptureMode.UserDef)
                                {
                                    CommandToMainForm((int)(ScreenCaptureModePixControlExt + 1000), PixControlExtParameters, "");

                                    posUDx = FormX;
                                    posUDy = FormY;
                                    if (posUDx > dwidth) { posUDx = dwidth; }
                                    if (posUDy > dheight) { posUDy = dheight; }
                                    ps_DX9_Error = screenCaptureProcess->CaptureClientAreaandCursor(posUDx, posUDy, width, height, MouseX, MouseY, true);
                                    if (ps_DX9_Error != null)
                                    {
                                        delete(ps_DX9_Error);
                                    }
                                    ps_DX9_Error = null;
                                }

                                CommandToMainForm((int)(ScreenCaptureModePixControlExt + 1000), PixControlExtParameters, "");

                                posUDx = FormX;
                                posUDy = FormY;
                                if (posUDx > dwidth) { posUDx = dwidth; }
                                if (posUDy > dheight) { posUDy = dheight; }
                                ps_DX9_Error = screenCaptureProcess->CaptureClientAreaandCursor(posUDx, posUDy, width, height, MouseX, MouseY, true);

                                // A tolerance of 3 pixels applies. With a clip width of 800, a
                                // FormWidth from 797 to 803 keeps capturing, while 804
                                // deinitializes and reselects the source so the buffers are
                                // rebuilt at the new size.
                                if (FormWidth < width - 3 || FormWidth > width + 3)
                                {
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitCaptureScreenSelectNewSource;
                                }
                                if (FormHeight < height - 3 || FormHeight > height + 3)
                                {
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitCaptureScreenSelectNewSource;
                                }
                                break;
                        }

                        // A Start while capturing asks for the configuration again but restarts
                        // the source only if the mode changed. A new frame interval still applies
                        // at once, because the server reads it each frame, and a new port waits
                        // for the next server start.
                        switch (currentWebServerProcessControlCommand)
                        {
                            case WebServerProcessControlCommands.Start:
                                CommandToMainForm(2000, new uint[1], ""); // Request Server Configuration
                                if (ScreenCaptureMode_old != currentScreenCaptureMode)
                                {
                                    LockBuffersImagerOnly = true;
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitCaptureScreenSelectNewSource;
                                }
                                currentWebServerProcessControlCommand = WebServerProcessControlCommands.none;
                                break;

                            case WebServerProcessControlCommands.Stop:
                                // Raising FrameConfigActivated here means that if the next start
                                // selects imager mode, InitImageandOverlayProcess proceeds with
                                // the stored imager size instead of waiting.
                                FrameConfigActivated = true;
                                currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitCaptureScreenServerOff;
                                currentWebServerProcessControlCommand = WebServerProcessControlCommands.none;
                                break;
                        }
                        // An off request goes through the ServerOff deinit, which stops the server
                        // and returns to Idle, where the loop ends. The path is
                        // CaptureImagesfromScreen, then DeInitCaptureScreenServerOff, then Idle.
                        if (AskforWebserverControlProcessOFF)
                        {
                            currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitCaptureScreenServerOff;
                        }
                        else
                        {
                        }
                        break;

                    // The native capture system is shut down before SelectImageSource requests a
                    // configuration again and reinitializes it.
                    case WebServerProcessControlStates.DeInitCaptureScreenSelectNewSource:
                        screenCaptureProcess->DeinitScreenCaptureSystem();
                        currentWebServerProcessControlStates = WebServerProcessControlStates.SelectImageSource;
                        break;


                    // The capture system is shut down and Stop is posted to the server thread,
                    // which disconnects every client with a farewell frame and returns to its Idle
                    // state.
                    case WebServerProcessControlStates.DeInitCaptureScreenServerOff:
                        SetText("Server command -> OFF");

                        screenCaptureProcess->DeinitScreenCaptureSystem();

                        currentServerCommand = ServerCommands.Stop;
                        currentWebServerProcessControlStates = WebServerProcessControlStates.Idle;
                        break;

                    // This state waits for FrameConfigActivated. It then sizes both buffers from
                    // the stored imager config, for example 640 by 480, and resets both overlays
                    // to not ready, so overlays loaded for an earlier size are not composed.
                    case WebServerProcessControlStates.InitImageandOverlayProcess:
                        LockBuffersImagerOnly = true; // Comand from Frameconfig
                        if (AskforWebserverControlProcessOFF)
                        {
                            currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitImageandOverlayProcessServerOff;
                        }
                        if (FrameConfigActivated)
                        {
                            FrameConfigActivated = false;

                            TransferImage_Width = ImagerOnlyMode_width;
                            TransferImage_Height = ImagerOnlyMode_height;

                            System.GC.Collect();
                            Thread.Sleep(100);

                            ImageA = new Bitmap(TransferImage_Width, TransferImage_Height, PixelFormat.Format32bppArgb);
                            ImageB = new Bitmap(TransferImage_Width, TransferImage_Height, PixelFormat.Format32bppArgb);
                            TransferBitmap_rectangle = new Rectangle(0, 0, TransferImage_Width, TransferImage_Height);

                            OverlayAstate = 0;// 0 not ready, 1 exchange ready, 2 Overlay loaded
                            OverlayBstate = 0;// 0 not ready, 1 exchange ready, 2 Overlay loaded

                            LockBuffersImagerOnly = false;
                            currentWebServerProcessControlStates = WebServerProcessControlStates.IdleWhileImageandOverlayProcess;
                        }
                        else
                        {
                        }
                        break;

                    // A Start while a new imager config is pending rebuilds through
                    // SelectImageSource. Without one, it asks for the server configuration and
                    // rebuilds only when the mode changed, forcing FrameConfigActivated so the
                    // stored size is reused. Stop leads to the ServerOff deinit.
                    case WebServerProcessControlStates.IdleWhileImageandOverlayProcess:
                        Thread.Sleep(50);
                        switch (currentWebServerProcessControlCommand)
                        {
                            case WebServerProcessControlCommands.Start:
                                if (FrameConfigActivated)
                                {
                                    LockBuffersImagerOnly = true; // Comand from Overlay
                                    currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitImageandOverlayProcessNewSource;
                                }
                                else
                                {
                                    CommandToMainForm(2000, new uint[1], ""); // Request Server Configuration
                                    if (ScreenCaptureMode_old != currentScreenCaptureMode)
                                    {
                                        LockBuffersImagerOnly = true; // Comand from Frameconfig 
                                        FrameConfigActivated = true;
                                        currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitImageandOverlayProcessNewSource;
                                    }
                                }
                                currentWebServerProcessControlCommand = WebServerProcessControlCommands.none;
                                break;

                            case WebServerProcessControlCommands.Stop:
                                FrameConfigActivated = true;
                                currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitImageandOverlayProcessServerOff;
                                currentWebServerProcessControlCommand = WebServerProcessControlCommands.none;
                                break;
                        }
                        if (AskforWebserverControlProcessOFF)
                        {
                            currentWebServerProcessControlStates = WebServerProcessControlStates.DeInitImageandOverlayProcessServerOff;
                        }
                        else
                        {
                        }
                        break;

                    // The imager path owns no native capture resources, so leaving it only locks
                    // the buffers and returns to source selection.
                    case WebServerProcessControlStates.DeInitImageandOverlayProcessNewSource:
                        LockBuffersImagerOnly = true;// Comand from while here
                        currentWebServerProcessControlStates = WebServerProcessControlStates.SelectImageSource;
                        break;


                    // This mirrors the screen-capture ServerOff deinit without any native
                    // teardown, and stops the server thread and returns to Idle.
                    case WebServerProcessControlStates.DeInitImageandOverlayProcessServerOff:
                        LockBuffersImagerOnly = true;// Comand from while here
                        SetText("Server command -> OFF");

                        currentServerCommand = ServerCommands.Stop;
                        currentWebServerProcessControlStates = WebServerProcessControlStates.Idle;
                        break;

                    // Failure ends the loop without posting Stop to the server thread. The wait
                    // below therefore lasts until something else ends the server thread.
                    case WebServerProcessControlStates.Failure:
                        SetText("WebserverProcess->Failure");
                        WebserverControlProcessON = false;

                        break;
                }
                // This short sleep bounds every state's polling rate at about 100 passes per
                // second.
                Thread.Sleep(10);
            } while (WebserverControlProcessON == true);
            // The last native result and the capture object are deleted only after the loop, so no
            // state can use them afterwards.
            if (ps_DX9_Error != null)
            {
                delete(ps_DX9_Error);
            }
            if (screenCaptureProcess != null)
            {
                delete(screenCaptureProcess);
            }

            // The control thread exits only after the server thread has set ServerProcessOFF,
            // polling every 109 ms.
            while (ServerProcessOFF == false)
            {
                Thread.Sleep(109);
            }
            SetText("WebServerControlProcess->OFF");
            // The same index, 10002, that the host uses to request shutdown is sent back once the
            // control thread finishes.
            CommandToMainForm(10002, new uint[1], ""); // Command Restore Text
            // This keeps the delegate behind the native callback pointer reachable until the
            // capture object has been deleted above.
            GC.KeepAlive(currentNewFrameScreenCapture);
        }

        /// <summary>
        /// This method runs on the server thread. It binds the listener on start, keeps one
        /// asynchronous accept pending, and writes the HTTP response header to each accepted
        /// client. For each frame it encodes the ready buffer as JPEG, prefixes a part header and
        /// appends CRLF, and queues an asynchronous write per ready client. On stop or off it sends
        /// one farewell frame, resets all slots and closes the listener.
        /// </summary>
        public unsafe void ServerProcessFunc()
        {
            AsyncCallback AsyncProcess;
            int i;
            int n;
            int ll;
            int li;
            int ii;
            int width;
            int height;
            int h;
            int w;
            int SourceImageWidth;
            int SourceImageHeight;
            int InImageWidth;
            int InImageHeight;
            int nframe = 0;
            int Count = 0;
            IPEndPoint ip;
            TheClient clientP;
            TheClient[] clientarray;
            int* pi;
            int i1;
            Graphics tgfx;
            System.Drawing.Bitmap timg;
            byte[] imgbuf;
            byte[] addr;
            byte[] headerAsBytes;
            byte[] hdrcb;
            byte[] endcontent;
            int endcont_size;
            char[] charArray;
            MemoryStream ms;
            long bytecount;
            bool ca;
            string NL;
            System.Drawing.Image img;
            Graphics Gfx;
            System.Drawing.Font font;
            SolidBrush bba;
            SolidBrush sbrush1;
            Rectangle rectangle;
            PointF point;
            int len;

            SetText("ServerProcess->ON");
            AskforServerProcessOFF = false;
            ServerProcessON = true;
            ServerProcessOFF = false;
            currentServerState = ServerStates.Idle;

            addr = new byte[4];
            AsyncProcess = new AsyncCallback(AsyncCallbackFunc);
            MaxClients = 10;
            Number_of_connected_clients = 0;

            // The response header ends with a single CRLF. Every frame's part header begins with
            // CRLF, so the first frame supplies the blank line that ends the HTTP headers.
            charArray = ("HTTP/1.1 200 OK\r\n" +
                "Content-Type: multipart/x-mixed-replace; boundary=" + "--jpgboundary" + "\r\n").ToCharArray();

            // Store all the header info
            ll = charArray.Length;
            // Each char is cast to its low byte, which keeps the text intact only because every
            // character here is ASCII.
            headerAsBytes = new byte[ll];
            for (n = 0; n < charArray.Length; n++)
            {
                headerAsBytes[n] = (byte)charArray[n];
            }

            // These two bytes, CR and LF, are appended after every JPEG body.
            li = 2;
            endcontent = new byte[li];
            endcontent[0] = 13;
            endcontent[1] = 10;
            endcont_size = endcontent.Length;
            // The brushes, font and rectangle are created once and reused by both disconnect
            // states to draw white text on a black image.
            bba = new SolidBrush(Color.Black);
            rectangle = new Rectangle();
            font = new Font("Arial", 30);
            sbrush1 = new SolidBrush(Color.White);


            if (ServerProcessON == true)
            {
                do
                {
                    switch (currentServerState)
                    {
                        // Idle polls every 50 ms. Start opens the listener, and a Stop received
                        // here is simply cleared.
                        case ServerStates.Idle:
                            switch (currentServerCommand)
                            {
                                case ServerCommands.Start:
                                    currentServerState = ServerStates.SetuplocalHost;
                                    currentServerCommand = ServerCommands.none;
                                    break;

                                case ServerCommands.Stop:
                                    currentServerCommand = ServerCommands.none;
                                    break;
                            }
                            // slow down
                            Thread.Sleep(50);
                            if (AskforServerProcessOFF)
                            {
                                ServerProcessON = false;
                            }
                            else
                            {

                            }
                            break;

                        case ServerStates.SetuplocalHost:
                            SetText("Setup local host and wait for incomming clients");
                            addr[0] = 0;// listen on all network interfaces (0.0.0.0)
                            addr[1] = 0;
                            addr[2] = 0;
                            addr[3] = 0;

                            // The port is read only here, so a port from a later NewServerConfig
                            // takes effect at the next SetuplocalHost.
                            i1 = PixConnectPortNumber;

                            var ipaddr = new IPAddress(addr);
                            ip = new IPEndPoint(ipaddr, i1);
                            // The listen backlog equals MaxClients, 10. The slot array is rebuilt,
                            // so clients from an earlier run are dropped with it.
                            localHost = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                            localHost.Bind(ip);
                            localHost.Listen(MaxClients);
                            clients = new TheClient[MaxClients];
                            for (i = 0; i < MaxClients; i++)
                            {
                                clients[i] = new TheClient();
                            }
                            NewClientAccepted = false;
                            Number_of_connected_clients = 0;
                            // Resetting the frame parity and overlay counter makes the first
                            // broadcast use ImageA and the first overlay reset target A.
                            nframe = 0;
                            Count = 0;
                            currentServerState = ServerStates.AddNewClient;
                            break;

                        case ServerStates.AddNewClient:
                            // Only one accept is pending at a time. It is reposted here after each
                            // new client has received its header, and the callback reposts it
                            // itself when it turns a connection away.
                            localHost.BeginAccept(AsyncProcess, 0);
                            currentServerState = ServerStates.WaitforClients;
                            break;

                        // With clients connected, this state moves to a broadcast. Later checks
                        // override that choice in order: a newly accepted client, a Stop command,
                        // then an off request.
                        case ServerStates.WaitforClients:

                            // Transmit if clients are connected and new client is not waiting
                            if (Number_of_connected_clients > 0)
                            {
                                if (currentScreenCaptureMode == ScreenCaptureMode.ImagerandOverlay)
                                {
                                    currentServerState = ServerStates.ProcessClients_ImagerOnly;
                                }
                                else
                                {
                                    currentServerState = ServerStates.ProcessClients;
                                }
                            }
                            else
                            {
                                Thread.Sleep(50);
                            }

                            // A new client has been accepted
                            if (NewClientAccepted == true)
                            {
                                // The flag is cleared under the same mutex the accept callback
                                // uses to set it together with the count.
                                AddNumberofClients.WaitOne();
                                NewClientAccepted = false;
                                AddNumberofClients.ReleaseMutex();
                                // The first client is reported as 0, because the count was already
                                // incremented by the callback.
                                li = Number_of_connected_clients - 1;
                                SetText("New Client Accepted: " + li.ToString());
                                currentServerState = ServerStates.ProcessClients_WriteHeaderData;
                            }

                            // handle commands
                            if (currentServerCommand == ServerCommands.Stop)
                            {
                                currentServerState = ServerStates.DisconnectClientsandIdle;
                                currentServerCommand = ServerCommands.none;
                            }

                            // hard quit
                            if (AskforServerProcessOFF)
                            {
                                currentServerState = ServerStates.DisconnectClients;
                            }
                            else
                            {

                            }
                            break;

                        // This scans for the first slot in the accepted state, turns it into a
                        // connected stream and stops. Only one accept is ever pending, so at most
                        // one slot waits here.
                        case ServerStates.ProcessClients_WriteHeaderData:
                            // write the stream header to the first accepted client
                            i = 0;
                            ll = MaxClients;
                            if (ll > 0)
                            {
                                clientarray = clients;
                                do
                                {
                                    clientP = clientarray[i];
                                    if (clientP.TheClientState == TheClient.ClientsStates.Accespted)
                                    {

                                        // create the stream
                                        clients[i].currentAsyncCallback_WriteContent = new AsyncCallback(AsyncCallbackFunc_WriteContent);
                                        clients[i].Ready = true;
                                        clients[i].EndwriteFailed = false;
                                        clients[i].IPAdressandPort = clients[i].clientsSocket.RemoteEndPoint.ToString();
                                        // The stream owns the socket, so closing the stream also
                                        // closes the connection.
                                        clients[i].clientstream = new NetworkStream(clients[i].clientsSocket, true);
                                        // NetworkStream timeouts affect only synchronous
                                        // operations, so the 3 ms limit applies to the header
                                        // Write below. Frame writes use BeginWrite.
                                        clients[i].clientstream.WriteTimeout = 3; // ms
                                        clients[i].clientstream.Write(headerAsBytes, 0, headerAsBytes.Length);
                                        clients[i].clientstream.Flush();
                                        // Only slots in the connected state receive frames in the
                                        // broadcast loops.
                                        clients[i].TheClientState = TheClient.ClientsStates.Connected;
                                        break;
                                    }
                                    i++;
                                } while (i < ll);
                            }
                            currentServerState = ServerStates.AddNewClient;
                            break;

                        // Frame parity alternates between the buffers on every pass, whether or
                        // not a frame was sent. With nframe 0 and ImageA ready, A is encoded and
                        // its flag set true, and the next pass looks at B. With neither buffer
                        // ready, the state stays here and polls every 100 ms.
                        case ServerStates.ProcessClients:

                            ca = false;
                            ms = new MemoryStream();
                            nframe = (int)(nframe % 2);
                            if ((nframe == 0) && (ImageAupdaterequired == false))
                            {
                                // The buffer is encoded with the default JPEG settings before its
                                // flag is returned, so the buffer is not marked free until
                                // encoding has finished.
                                ImageA.Save(ms, ImageFormat.Jpeg);
                                ImageProcessMutex.WaitOne();
                                ImageAupdaterequired = true;
                                ImageProcessMutex.ReleaseMutex();
                                ca = true;
                            }

                            if ((nframe == 1) && (ImageBupdaterequired == false))
                            {
                                ImageB.Save(ms, ImageFormat.Jpeg);
                                ImageProcessMutex.WaitOne();
                                ImageBupdaterequired = true;
                                ImageProcessMutex.ReleaseMutex();
                                ca = true;
                            }

                            nframe++;

                            if (ca == false)
                            {
                                Thread.Sleep(100);
                            }
                            else
                            {
                                bytecount = ms.Length;
                                NL = "\r\n";
                                // Each part gets its own header. A 45000-byte JPEG produces the
                                // line Content-Length: 45000, followed by a blank line.
                                charArray = (NL +
                                    "--jpgboundary" + NL +
                                    "Content-Type: image/jpeg" + "\r\n" +
                                    "Content-Length: " + bytecount.ToString() + NL + NL).ToCharArray();
                                // Store the header info
                                ll = charArray.Length;
                                hdrcb = new byte[ll];
                                for (i = 0; i < charArray.Length; i++)
                                {
                                    hdrcb[i] = (byte)charArray[i];
                                }

                                // Store the image data
                                imgbuf = ms.ToArray();
                                len = imgbuf.Length;

                                // Copy to all clients
                                i = 0;
                                // Every slot is visited. A slot that is not ready is either still
                                // writing, and so skips this frame, or has a failed write, and is
                                // reset and uncounted. A failed write also pauses the whole
                                // broadcast for one second.
                                do
                                {
                                    if (clients[i].Ready == false)
                                    {
                                        if (clients[i].EndwriteFailed == true)
                                        {
                                            n = clients[i].TimeOutCycles;
                                            SetText("Socket removed due to failure:" + clients[i].IPAdressandPort + " count:" + n.ToString());
                                            clients[i].Reset();
                                            Number_of_connected_clients--;
                                            Thread.Sleep(1000);
                                        }
                                    }
                                    else
                                    {
                                        if (clients[i].TheClientState == TheClient.ClientsStates.Connected)
                                        {
                                            // A ready connected slot is also removed if it has no
                                            // socket or its stream can no longer write.
                                            if (clients[i].clientsSocket == null)
                                            {
                                                SetText("Remove not exsiting Socket  " + clients[i].IPAdressandPort);
                                                clients[i].Reset();
                                                Number_of_connected_clients--;
                                            }
                                            else
                                            {

                                                if (clients[i].clientstream.CanWrite == false)
                                                {
                                                    SetText("Remove vanished Socket  " + clients[i].IPAdressandPort);
                                                    clients[i].Reset();
                                                    Number_of_connected_clients--;
                                                }
                                                else
                                                {
                                                    // socket was ok, Client is ready
                                                    // write header and content
                                                    if (clients[i].EndwriteFailed == true)
                                                    {
                                                        n = clients[i].TimeOutCycles;
                                                        SetText("Socket removed due to failure:" + clients[i].IPAdressandPort + " count:" + n.ToString());
                                                        clients[i].Reset();
                                                        Number_of_connected_clients--;
                                                        Thread.Sleep(1000);
                                                    }
                                                    else
                                                    {
                                                        clients[i].Ready = false;
                                                        // Each client receives its own copy of header, JPEG
                                                        // and CRLF. An 80-byte header with a 45000-byte
                                                        // image gives 45082 bytes.
                                                        clients[i].TheContent = new byte[ll + len + endcont_size];
                                                        Array.Copy(hdrcb, clients[i].TheContent, ll);
                                                        Array.Copy(imgbuf, 0, clients[i].TheContent, ll, len);
                                                        Array.Copy(endcontent, 0, clients[i].TheContent, ll + len, endcont_size);
                                                        // The write chain runs WriteRequestContent, then
                                                        // BeginWrite, then AsyncCallbackFunc_WriteContent,
                                                        // then EndWriteRequestContent, which sets Ready back
                                                        // to true. A slow client therefore drops frames
                                                        // instead of queuing them.
                                                        ThreadPool.QueueUserWorkItem(WriteRequestContent, clients[i]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    i++;
                                } while (i < MaxClients);
                                // This pacing sleep caps the rate. An interval of 50 ms allows at
                                // most about 20 frames per second, before encoding time.
                                Thread.Sleep(PixConnectServerFrameInterval);
                                currentServerState = ServerStates.WaitforClients;
                            }
                            break;


                        // This works like ProcessClients, but each frame is composed with a loaded
                        // overlay before encoding. Overlay A is preferred when loaded, otherwise
                        // B. If neither is loaded, the buffer is still marked sent and nothing
                        // goes out.
                        case ServerStates.ProcessClients_ImagerOnly:

                            ca = false;
                            ms = new MemoryStream();
                            // When both overlays are loaded, one is reset each pass, alternating:
                            // Count 0 resets A, and Count 1 resets B. The overlay that stays
                            // loaded keeps being composed while the other is freed for exchange.
                            if ((OverlayAstate == 2) && (OverlayBstate == 2))
                            {
                                // Reset OverlayState as soon as the overlay is loaded in both buffers
                                ii = (int)(Count % 2);
                                if (ii == 0)
                                {
                                    OverlayAstate = 0;
                                }
                                if (ii == 1)
                                {
                                    OverlayBstate = 0;
                                }
                                Count++;
                            }
                            nframe = (int)(nframe % 2);
                            if ((nframe == 0) && (ImageAupdaterequired == false))
                            {
                                if (OverlayAstate == 2)
                                {

                                    pi = IRinOverlayRECT_A;
                                    // When [6] is 0, the output takes the overlay's size. The
                                    // frame is drawn into the rectangle [0] to [3], for example at
                                    // 100, 50 with size 640 by 480, and the overlay is drawn over
                                    // it.
                                    if (pi[6] == 0)
                                    {
                                        timg = new System.Drawing.Bitmap(OverlayA.Width, OverlayA.Height, PixelFormat.Format32bppArgb);
                                        tgfx = Graphics.FromImage(timg);

                                        pi = IRinOverlayRECT_A;
                                        tgfx.DrawImage(ImageA, pi[0], pi[1], pi[2], pi[3]);

                                        tgfx.DrawImage(OverlayA, 0, 0, OverlayA.Width, OverlayA.Height);
                                        timg.Save(ms, ImageFormat.Jpeg);
                                        ca = true;
                                    }
                                    else
                                    {
                                        // Otherwise the frame keeps its own size when it is at
                                        // least as large as the in-image size. The overlay is
                                        // drawn unscaled when the source size is at least the
                                        // in-image size. If not, it is stretched by in-size
                                        // squared over source size: an in-width of 640 with a
                                        // source of 320 gives 1280.
                                        SourceImageWidth = pi[2];
                                        SourceImageHeight = pi[3];
                                        InImageWidth = pi[4];
                                        InImageHeight = pi[5];

                                        width = ImageA.Width;
                                        height = ImageA.Height;

                                        if ((width >= InImageWidth) && (height >= InImageHeight))
                                        {
                                            timg = new System.Drawing.Bitmap(width, height, PixelFormat.Format32bppArgb);
                                            tgfx = Graphics.FromImage(timg);

                                            tgfx.DrawImage(ImageA, 0, 0, width, height);
                                            if ((SourceImageWidth >= InImageWidth) && (SourceImageHeight >= InImageHeight))
                                            {
                                                tgfx.DrawImage(OverlayA, 0, 0, OverlayA.Width, OverlayA.Height);
                                            }
                                            else
                                            {
                                                h = InImageHeight; // height
                                                w = InImageWidth; //With
                                                tgfx.DrawImage(OverlayA, 0, 0, (int)(((float)w / (float)SourceImageWidth) * (float)w), (int)(((float)h / (float)SourceImageHeight) * (float)h));
                                            }
                                        }
                                        else
                                        {
                                            // A frame smaller than the in-image size is stretched
                                            // up to it. A 320 by 240 frame with a 640 by 480
                                            // in-image size yields a 640 by 480 output with the
                                            // overlay unscaled.
                                            timg = new System.Drawing.Bitmap(InImageWidth, InImageHeight, PixelFormat.Format32bppArgb);
                                            tgfx = Graphics.FromImage(timg);

                                            tgfx.DrawImage(ImageA, 0, 0, InImageWidth, InImageHeight);
                                            tgfx.DrawImage(OverlayA, 0, 0, OverlayA.Width, OverlayA.Height);
                                        }
                                        timg.Save(ms, ImageFormat.Jpeg);
                                        ca = true;
                                    }
                                }
                                else
                                {
                                    // Overlay B is used only when A is not loaded, with the same
                                    // three layout cases applied to ImageA.
                                    if (OverlayBstate == 2)
                                    {
                                        pi = IRinOverlayRECT_B;
                                        if (pi[6] == 0)
                                        {
                                            timg = new System.Drawing.Bitmap(OverlayB.Width, OverlayB.Height, PixelFormat.Format32bppArgb);
                                            tgfx = Graphics.FromImage(timg);

                                            pi = IRinOverlayRECT_B;
                                            tgfx.DrawImage(ImageA, pi[0], pi[1], pi[2], pi[3]);

                                            tgfx.DrawImage(OverlayB, 0, 0, OverlayB.Width, OverlayB.Height);
                                            timg.Save(ms, ImageFormat.Jpeg);
                                            ca = true;
                                        }
                                        else
                                        {
                                            SourceImageWidth = pi[2];
                                            SourceImageHeight = pi[3];
                                            InImageWidth = pi[4];
                                            InImageHeight = pi[5];

                                            width = ImageA.Width;
                                            height = ImageA.Height;

                                            if ((width >= InImageWidth) && (height >= InImageHeight))
                                            {
                                                timg = new System.Drawing.Bitmap(width, height, PixelFormat.Format32bppArgb);
                                                tgfx = Graphics.FromImage(timg);

                                                tgfx.DrawImage(ImageA, 0, 0, width, height);
                                                if ((SourceImageWidth >= InImageWidth) && (SourceImageHeight >= InImageHeight))
                                                {
                                                    tgfx.DrawImage(OverlayB, 0, 0, OverlayB.Width, OverlayB.Height);
                                                }
                                                else
                                                {
                                                    h = InImageHeight; // height
                                                    w = InImageWidth; //With
                                                    tgfx.DrawImage(OverlayB, 0, 0, (int)(((float)w / (float)SourceImageWidth) * (float)w), (int)(((float)h / (float)SourceImageHeight) * (float)h));
                                                }
                                            }
                                            else
                                            {
                                                timg = new System.Drawing.Bitmap(InImageWidth, InImageHeight, PixelFormat.Format32bppArgb);
                                                tgfx = Graphics.FromImage(timg);

                                                tgfx.DrawImage(ImageA, 0, 0, InImageWidth, InImageHeight);
                                                tgfx.DrawImage(OverlayB, 0, 0, OverlayB.Width, OverlayB.Height);
                                            }
                                            timg.Save(ms, ImageFormat.Jpeg);
                                            ca = true;
                                        }
                                    }
                                }
                                // The flag is set true even when no overlay was loaded, so that
                                // frame is consumed without being sent.
                                ImageProcessMutex.WaitOne();
                                ImageAupdaterequired = true;
                                ImageProcessMutex.ReleaseMutex();
                            }

                            // This is the same composition with ImageB as the frame. The overlay
                            // choice does not depend on which buffer is used.
                            if ((nframe == 1) && (ImageBupdaterequired == false))
                            {
                                if (OverlayAstate == 2)
                                {
                                    pi = IRinOverlayRECT_A;
                                    if (pi[6] == 0)
                                    {
                                        timg = new System.Drawing.Bitmap(OverlayA.Width, OverlayA.Height, PixelFormat.Format32bppArgb);
                                        tgfx = Graphics.FromImage(timg);


                                        pi = IRinOverlayRECT_A;
                                        tgfx.DrawImage(ImageB, pi[0], pi[1], pi[2], pi[3]);


                                        tgfx.DrawImage(OverlayA, 0, 0, OverlayA.Width, OverlayA.Height);
                                        timg.Save(ms, ImageFormat.Jpeg);
                                        ca = true;
                                    }
                                    else
                                    {

                                        SourceImageWidth = pi[2];
                                        SourceImageHeight = pi[3];
                                        InImageWidth = pi[4];
                                        InImageHeight = pi[5];

                                        width = ImageB.Width;
                                        height = ImageB.Height;

                                        if ((width >= InImageWidth) && (height >= InImageHeight))
                                        {
                                            timg = new System.Drawing.Bitmap(width, height, PixelFormat.Format32bppArgb);
                                            tgfx = Graphics.FromImage(timg);

                                            tgfx.DrawImage(ImageB, 0, 0, width, height);
                                            if ((SourceImageWidth >= InImageWidth) && (SourceImageHeight >= InImageHeight))
                                            {
                                                tgfx.DrawImage(OverlayA, 0, 0, OverlayA.Width, OverlayA.Height);
                                            }
                                            else
                                            {
                                                h = InImageHeight; // height
                                                w = InImageWidth; //With
                                                tgfx.DrawImage(OverlayA, 0, 0, (int)(((float)w / (float)SourceImageWidth) * (float)w), (int)(((float)h / (float)SourceImageHeight) * (float)h));
                                            }
                                        }
                                        else
                                        {
                                            timg = new System.Drawing.Bitmap(InImageWidth, InImageHeight, PixelFormat.Format32bppArgb);
                                            tgfx = Graphics.FromImage(timg);

                                            tgfx.DrawImage(ImageB, 0, 0, InImageWidth, InImageHeight);
                                            tgfx.DrawImage(OverlayA, 0, 0, OverlayA.Width, OverlayA.Height);
                                        }

                                        timg.Save(ms, ImageFormat.Jpeg);
                                        ca = true;
                                    }
                                }
                                else
                                {
                                    if (OverlayBstate == 2)
                                    {
                                        pi = IRinOverlayRECT_B;
                                        if (pi[6] == 0)
                                        {
                                            timg = new System.Drawing.Bitmap(OverlayB.Width, OverlayB.Height, PixelFormat.Format32bppArgb);
                                            tgfx = Graphics.FromImage(timg);

                                            pi = IRinOverlayRECT_B;
                                            tgfx.DrawImage(ImageB, pi[0], pi[1], pi[2], pi[3]);

                                            tgfx.DrawImage(OverlayB, 0, 0, OverlayB.Width, OverlayB.Height);
                                            timg.Save(ms, ImageFormat.Jpeg);
                                            ca = true;
                                        }
                                        else
                                        {
                                            SourceImageWidth = pi[2];
                                            SourceImageHeight = pi[3];
                                            InImageWidth = pi[4];
                                            InImageHeight = pi[5];

                                            width = ImageB.Width;
                                            height = ImageB.Height;

                                            if ((width >= InImageWidth) && (height >= InImageHeight))
                                            {
                                                timg = new System.Drawing.Bitmap(width, height, PixelFormat.Format32bppArgb);
                                                tgfx = Graphics.FromImage(timg);

                                                tgfx.DrawImage(ImageB, 0, 0, width, height);
                                                if ((SourceImageWidth >= InImageWidth) && (SourceImageHeight >= InImageHeight))
                                                {
                                                    tgfx.DrawImage(OverlayB, 0, 0, OverlayB.Width, OverlayB.Height);
                                                }
                                                else
                                                {
                                                    h = InImageHeight; // height
                                                    w = InImageWidth; //With
                                                    tgfx.DrawImage(OverlayB, 0, 0, (int)(((float)w / (float)SourceImageWidth) * (float)w), (int)(((float)h / (float)SourceImageHeight) * (float)h));
                                                }
                                            }
                                            else
                                            {
                                                timg = new System.Drawing.Bitmap(InImageWidth, InImageHeight, PixelFormat.Format32bppArgb);
                                                tgfx = Graphics.FromImage(timg);

                                                tgfx.DrawImage(ImageB, 0, 0, InImageWidth, InImageHeight);
                                                tgfx.DrawImage(OverlayB, 0, 0, OverlayB.Width, OverlayB.Height);
                                            }
                                            timg.Save(ms, ImageFormat.Jpeg);
                                            ca = true;
                                        }
                                    }
                                }
                                // As for ImageA, ImageB is marked consumed whether or not a
                                // composed frame was produced.
                                ImageProcessMutex.WaitOne();
                                ImageBupdaterequired = true;
                                ImageProcessMutex.ReleaseMutex();
                            }

                            nframe++;

                            // Without a composed frame, the state stays here and retries after 100
                            // ms, with the parity already advanced to the other buffer.
                            if (ca == false)
                            {
                                Thread.Sleep(100);
                            }
                            else
                            {
                                bytecount = ms.Length;
                                NL = "\r\n";
                                charArray = (NL +
                                    "--jpgboundary" + NL +
                                    "Content-Type: image/jpeg" + "\r\n" +
                                    "Content-Length: " + bytecount.ToString() + NL + NL).ToCharArray();
                                // Store the header info
                                ll = charArray.Length;
                                hdrcb = new byte[ll];
                                for (i = 0; i < charArray.Length; i++)
                                {
                                    hdrcb[i] = (byte)charArray[i];
                                }

                                // Store the image data
                                imgbuf = ms.ToArray();
                                len = imgbuf.Length;

                                // Copy to all clients
                                i = 0;
                                // The broadcast loop applies the same per-slot readiness, removal
                                // and copy rules as in ProcessClients.
                                do
                                {
                                    if (clients[i].Ready == false)
                                    {
                                        // Check if previous writing failed
                                        if (clients[i].EndwriteFailed == true)
                                        {
                                            ii = clients[i].TimeOutCycles;
                                            SetText("Socket removed due to failure:" + clients[i].IPAdressandPort + " count:" + ii.ToString());
                                            clients[i].Reset();
                                            Number_of_connected_clients--;
                                            Thread.Sleep(1000);
                                        }
                                    }
                                    else
                                    {

                                        if (clients[i].TheClientState == TheClient.ClientsStates.Connected)
                                        {
                                            if (clients[i].clientsSocket == null)
                                            {
                                                SetText("Remove not exsiting Socket  " + clients[i].IPAdressandPort);
                                                clients[i].Reset();
                                                Number_of_connected_clients--;
                                            }
                                            else
                                            {

                                                if (clients[i].clientstream.CanWrite == false)
                                                {
                                                    SetText("Remove vanished Socket  " + clients[i].IPAdressandPort);
                                                    clients[i].Reset();
                                                    Number_of_connected_clients--;
                                                }
                                                else
                                                {
                                                    if (clients[i].EndwriteFailed == true)
                                                    {
                                                        ii = clients[i].TimeOutCycles;
                                                        SetText("Socket removed due to failure:" + clients[i].IPAdressandPort + " count:" + ii.ToString());
                                                        clients[i].Reset();
                                                        Number_of_connected_clients--;
                                                        Thread.Sleep(1000);
                                                    }
                                                    else
                                                    {
                                                        clients[i].Ready = false;
                                                        clients[i].TheContent = new byte[ll + len + endcont_size];
                                                        Array.Copy(hdrcb, clients[i].TheContent, ll);
                                                        Array.Copy(imgbuf, 0, clients[i].TheContent, ll, len);
                                                        Array.Copy(endcontent, 0, clients[i].TheContent, ll + len, endcont_size);
                                                        ThreadPool.QueueUserWorkItem(WriteRequestContent, clients[i]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    i++;
                                } while (i < MaxClients);
                                // Imager frames are paced by the same configured interval.
                                Thread.Sleep(PixConnectServerFrameInterval);
                                currentServerState = ServerStates.WaitforClients;
                            }
                            break;

                        case ServerStates.PorcessClients_busy:
                            break;

                        // The count is forced to 10 so the accept callback closes any new
                        // connection. One black frame of transfer size with a reload message is
                        // sent to every ready client. After 100 ms, every slot still connected is
                        // reset, the listener is closed and the state returns to Idle, where the
                        // count stays at 10 until the next SetuplocalHost.
                        case ServerStates.DisconnectClientsandIdle:
                            SetText("Disconnect all Clients and Idle");
                            Number_of_connected_clients = 10;

                            // The farewell image uses the current transfer size in 24-bit RGB, so
                            // it matches the size of the frames the clients were receiving.
                            timg = new System.Drawing.Bitmap(TransferImage_Width, TransferImage_Height, PixelFormat.Format24bppRgb);
                            tgfx = Graphics.FromImage(timg);
                            rectangle.X = 0;
                            rectangle.Y = 0;
                            rectangle.Width = TransferImage_Width;
                            rectangle.Height = TransferImage_Height;
                            tgfx.FillRectangle(bba, rectangle);
                            point = (PointF)new Point(10, 10);
                            tgfx.DrawString("PixConnect Server disconnected - Please press reload!", font, sbrush1, point);
                            ms = new MemoryStream();
                            timg.Save(ms, ImageFormat.Jpeg);
                            bytecount = ms.Length;
                            NL = "\r\n";
                            charArray = (NL +
                                "--jpgboundary" + NL +
                                "Content-Type: image/jpeg" + "\r\n" +
                                "Content-Length: " + bytecount.ToString() + NL + NL).ToCharArray();
                            // Store the header info
                            ll = charArray.Length;
                            hdrcb = new byte[ll];
                            for (i = 0; i < charArray.Length; i++)
                            {
                                hdrcb[i] = (byte)charArray[i];
                            }

                            // Store the image data
                            imgbuf = ms.ToArray();
                            len = imgbuf.Length;

                            // Copy to all clients
                            i = 0;
                            do
                            {
                                if (clients[i].Ready == false)
                                {
                                    // Check if previous writing failed
                                    if (clients[i].EndwriteFailed == true)
                                    {
                                        ii = clients[i].TimeOutCycles;
                                        SetText("Socket removed due to failure:" + clients[i].IPAdressandPort + " count:" + ii.ToString());
                                        clients[i].Reset();
                                        Number_of_connected_clients--;
                                        Thread.Sleep(1000);
                                    }
                                }
                                else
                                {
                                    if (clients[i].TheClientState == TheClient.ClientsStates.Connected)
                                    {
                                        if (clients[i].clientsSocket == null)
                                        {
                                            SetText("Remove not exsiting Socket  " + clients[i].IPAdressandPort);
                                            clients[i].Reset();
                                            Number_of_connected_clients--;
                                        }
                                        else
                                        {

                                            if (clients[i].clientstream.CanWrite == false)
                                            {
                                                SetText("Remove vanished Socket  " + clients[i].IPAdressandPort);
                                                clients[i].Reset();
                                                Number_of_connected_clients--;
                                            }
                                            else
                                            {
                                                if (clients[i].EndwriteFailed == true)
                                                {
                                                    ii = clients[i].TimeOutCycles;
                                                    SetText("Socket removed due to failure:" + clients[i].IPAdressandPort + " count:" + ii.ToString());
                                                    clients[i].Reset();
                                                    Number_of_connected_clients--;
                                                    Thread.Sleep(1000);
                                                }
                                                else
                                                {
                                                    clients[i].Ready = false;
                                                    clients[i].TheContent = new byte[ll + len + endcont_size];
                                                    Array.Copy(hdrcb, clients[i].TheContent, ll);
                                                    Array.Copy(imgbuf, 0, clients[i].TheContent, ll, len);
                                                    Array.Copy(endcontent, 0, clients[i].TheContent, ll + len, endcont_size);
                                                    ThreadPool.QueueUserWorkItem(WriteRequestContent, clients[i]);
                                                }
                                            }
                                        }
                                    }
                                }
                                i++;
                            } while (i < MaxClients);
                            // The queued writes get 100 ms to run before the slots are reset
                            // below.
                            Thread.Sleep(100);

                            // Every slot still connected is reset, including any whose final write
                            // is still in flight.
                            i = 0;
                            while (i < MaxClients)
                            {
                                TheClient _Client = clients[i];
                                if (_Client.TheClientState == TheClient.ClientsStates.Connected)
                                {
                                    _Client.Reset();
                                }
                                i++;
                            }
                            // Closing the listener completes the pending accept. Its callback then
                            // finds the count at 10, tries EndAccept on the closed socket, and
                            // swallows the exception.
                            localHost.Close();
                            currentServerState = ServerStates.Idle;
                            break;


                        // This is the off path. It sends a fixed 640 by 460 farewell frame, resets
                        // the connected slots and closes the listener. The loop ends only if the
                        // off request is set, which it is when this state is reached from
                        // WaitforClients.
                        case ServerStates.DisconnectClients:
                            SetText("Disconnect all Clients and Off");
                            Number_of_connected_clients = 10;

                            img = new System.Drawing.Bitmap(640, 460, PixelFormat.Format24bppRgb);
                            Gfx = Graphics.FromImage(img);
                            rectangle.X = 0;
                            rectangle.Y = 0;
                            rectangle.Width = 640;
                            rectangle.Height = 460;
                            Gfx.FillRectangle(bba, rectangle);
                            point = (PointF)new Point(10, 10);
                            Gfx.DrawString("PixConnect Server disconnected", font, sbrush1, point);
                            ms = new MemoryStream();
                            img.Save(ms, ImageFormat.Jpeg);
                            bytecount = ms.Length;
                            NL = "\r\n";
                            charArray = (NL +
                                "--jpgboundary" + NL +
                                "Content-Type: image/jpeg" + "\r\n" +
                                "Content-Length: " + bytecount.ToString() + NL + NL).ToCharArray();
                            // The variable roles are swapped compared with the other broadcasts:
                            // li holds the header length and ll the JPEG length.
                            li = charArray.Length;
                            hdrcb = new byte[li];
                            for (n = 0; n < charArray.Length; n++)
                            {
                                hdrcb[n] = (byte)charArray[n];
                            }

                            li = hdrcb.Length;
                            len = ms.ToArray().Length;
                            imgbuf = ms.ToArray();
                            ll = len;
                            // The CRLF terminator is rebuilt here with the same two bytes.
                            endcontent = new byte[2];
                            endcontent[0] = 13;
                            endcontent[1] = 10;
                            endcont_size = endcontent.Length;

                            i = 0;
                            do
                            {
                                if (clients[i].Ready == false)
                                {
                                    // Check if previous writing failed
                                    if (clients[i].EndwriteFailed == true)
                                    {
                                        n = clients[i].TimeOutCycles;
                                        SetText("Socket removed due to failure:" + clients[i].IPAdressandPort + " count:" + n.ToString());
                                        clients[i].Reset();
                                        Number_of_connected_clients--;
                                        Thread.Sleep(1000);
                                    }
                                }
                                else
                                {
                                    if (clients[i].TheClientState == TheClient.ClientsStates.Connected)
                                    {
                                        if (clients[i].clientsSocket == null)
                                        {
                                            SetText("Remove not exsiting Socket  " + clients[i].IPAdressandPort);
                                            clients[i].Reset();
                                            Number_of_connected_clients--;
                                        }
                                        else
                                        {
                                            if (clients[i].clientstream.CanWrite == false)
                                            {
                                                SetText("Remove vanished Socket  " + clients[i].IPAdressandPort);
                                                clients[i].Reset();
                                                Number_of_connected_clients--;
                                            }
                                            else
                                            {
                                                if (clients[i].EndwriteFailed == true)
                                                {
                                                    n = clients[i].TimeOutCycles;
                                                    SetText("Socket removed due to failure:" + clients[i].IPAdressandPort + " count:" + n.ToString());
                                                    clients[i].Reset();
                                                    Number_of_connected_clients--;
                                                    Thread.Sleep(1000);
                                                }
                                                else
                                                {
                                                    clients[i].Ready = false;
                                                    clients[i].TheContent = new byte[li + ll + endcont_size];
                                                    Array.Copy(hdrcb, clients[i].TheContent, li);
                                                    Array.Copy(imgbuf, 0, clients[i].TheContent, li, ll);
                                                    Array.Copy(endcontent, 0, clients[i].TheContent, li + ll, endcont_size);
                                                    ThreadPool.QueueUserWorkItem(WriteRequestContent, clients[i]);
                                                }
                                            }
                                        }
                                    }
                                }
                                i++;
                            } while (i < MaxClients);
                            Thread.Sleep(100);

                            i = 0;
                            while (i < MaxClients)
                            {
                                TheClient _Client = clients[i];
                                if (_Client.TheClientState == TheClient.ClientsStates.Connected)
                                {
                                    _Client.Reset();
                                }
                                i++;
                            }

                            localHost.Close();
                            // Clearing ON ends the loop after this pass. Without an off request,
                            // the state is left unchanged.
                            if (AskforServerProcessOFF)
                            {
                                ServerProcessON = false;
                            }
                            break;
                    }

                } while (ServerProcessON);
            }
            // Setting ServerProcessOFF last releases the control thread waiting in its shutdown
            // loop.
            SetText("ServerProcess->OFF");
            ServerProcessOFF = true;
        }

        /// <summary>
        /// This runs on a pool thread when the pending accept completes. Below 10 clients, it
        /// accepts into the first idle slot, marks that slot accepted and raises NewClientAccepted.
        /// The server then writes the header and posts the next accept. At 10 or more, it closes
        /// the new connection and reposts the accept itself, so an eleventh connection is dropped
        /// at once.
        /// </summary>
        public void AsyncCallbackFunc(IAsyncResult ar)
        {
            int i;
            i = 0;
            if (Number_of_connected_clients < 10)
            {
                if (MaxClients > 0)
                {
                    do
                    {
                        if (clients[i].TheClientState == TheClient.ClientsStates.Idle)
                        {
                            try
                            {
                                // If EndAccept throws, for example after the listener was closed,
                                // the callback returns without counting a client or reposting an
                                // accept.
                                clients[i].clientsSocket = localHost.EndAccept(ar);
                            }
                            catch (Exception)
                            {
                                return;
                            }
                            clients[i].TheClientState = TheClient.ClientsStates.Accespted;
                            // Setting i to MaxClients makes the following increment end the search
                            // after the first idle slot.
                            i = MaxClients;
                        }
                        i++;
                    } while (i < MaxClients);
                }

                // The count and the flag change together under the mutex, so WaitforClients never
                // sees the flag without the higher count.
                AddNumberofClients.WaitOne();
                Number_of_connected_clients++;
                NewClientAccepted = true;
                AddNumberofClients.ReleaseMutex();
            }
            else
            {
                try
                {
                    localHost.EndAccept(ar).Close();
                    localHost.BeginAccept(new AsyncCallback(AsyncCallbackFunc), 0);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// This is the BeginWrite completion callback. It stores the async result on the client and
        /// moves EndWrite to a pool thread, so the completing thread returns at once.
        /// </summary>
        public void AsyncCallbackFunc_WriteContent(IAsyncResult ar)
        {
            TheClient tc = ar.AsyncState as TheClient;
            tc.EndWriteContent = ar;
            ThreadPool.QueueUserWorkItem(EndWriteRequestContent, tc);
        }

        /// <summary>
        /// This finishes the write. A failure marks the slot, and Ready becomes true either way. On
        /// the next broadcast, a ready slot whose write failed is reset and uncounted.
        /// </summary>
        public void EndWriteRequestContent(object @object)
        {
            TheClient tc = @object as TheClient;
            try
            {
                tc.clientstream.EndWrite(tc.EndWriteContent);
            }
            catch (Exception)
            {

                tc.EndwriteFailed = true;
            }
            tc.Ready = true;
        }

        /// <summary>
        /// This runs on a pool thread and starts the asynchronous write of the prepared content. If
        /// BeginWrite throws, only the failure flag is set and Ready stays false, so the
        /// broadcast's not-ready branch removes the slot.
        /// </summary>
        public void WriteRequestContent(object @object)
        {
            TheClient tc = @object as TheClient;

            try
            {
                byte[] rb = tc.TheContent;
                // The client object is passed as the async state; the completion callback reads it
                // back to find the stream.
                tc.clientstream.BeginWrite(rb, 0, rb.Length,
                    tc.currentAsyncCallback_WriteContent, tc);
            }
            catch (Exception)
            {
                tc.EndwriteFailed = true;
            }
        }

        /// <summary>
        /// Every value is scaled into screen pixels. With a scale of 1.5, X 100 becomes 150 and
        /// width 533 becomes 799, since 799.5 is truncated; capture init later trims that width to
        /// 798. A position of 0 or less becomes 0, while the mouse values are scaled without a
        /// floor.
        /// </summary>
        public void UpdateFormData(int loc_FormX, int loc_FormY, int loc_FormWidth, int loc_FormHeight, int loc_MouseX, int loc_MouseY)
        {
            if ((int)loc_FormX > 0)
            {
                FormX = (int)((float)HorizontalScale * loc_FormX);
            }
            else
            {
                FormX = 0;
            }
            if ((int)loc_FormY > 0)
            {
                FormY = (int)((float)VerticalScale * loc_FormY);
            }
            else
            {
                FormY = 0;
            }
            float fcalc;
            fcalc = HorizontalScale;
            FormWidth = (int)((float)loc_FormWidth * fcalc); ;
            fcalc = VerticalScale;
            FormHeight = (int)((float)loc_FormHeight * fcalc); ;
            MouseX = (int)((float)loc_MouseX * HorizontalScale);
            // At this point fcalc holds VerticalScale, so MouseY is scaled vertically.
            MouseY = (int)((float)loc_MouseY * fcalc);
        }

        /// <summary>
        /// This stores the imager frame size and raises FrameConfigActivated.
        /// InitImageandOverlayProcess waits for that flag, and while imager mode runs, the next
        /// Start command rebuilds the buffers from it.
        /// </summary>
        public void NewImagerFrameConfig(int with, int height, int bits)
        {
            ImagerOnlyMode_width = with;
            ImagerOnlyMode_height = height;
            ImagerOnlyMode_bitrate = bits;
            FrameConfigActivated = true;
        }

        /// <summary>
        /// This stores the mode and port, clamps the interval to the range 10 to 10000 ms and
        /// raises ServerConfigActivated. Intervals of 5 and 10 both give 10, 11 stays 11, and 20000
        /// becomes 10000. The host must call this in reply to each 2000 request.
        /// </summary>
        public void NewServerConfig(ScreenCaptureMode locScreenCaptureMode, int loc_PortNumber, int loc_FrameInterval)
        {
            currentScreenCaptureMode = locScreenCaptureMode;
            PixConnectPortNumber = loc_PortNumber;
            PixConnectServerFrameInterval = 50;
            if (loc_FrameInterval > 10)
            {
                PixConnectServerFrameInterval = loc_FrameInterval;
            }
            else
            {
                PixConnectServerFrameInterval = 10;
            }
            if (loc_FrameInterval >= 10000)
            {
                PixConnectServerFrameInterval = 10000;
            }
            ServerConfigActivated = true;
        }

        /// <summary>
        /// This clamps an int into a byte. 300 becomes 255, -5 becomes 0, and 128 stays 128.
        /// </summary>
        public byte clip(int val)
        {
            int ret;
            if (val > 255)
            {
                ret = 255;
            }
            else
            {
                int val2;
                if (val < 0)
                {
                    val2 = 0;
                }
                else
                {
                    val2 = val;
                }
                ret = val2;
            }
            return (byte)ret;
        }

        /// <summary>
        /// The U1 marshaling makes the bool cross to native callers as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsServerRunning()
        {
            return PixConnectWebServerState;
        }

        /// <summary>
        /// The running flag is set true unless the control thread is in a screen-capture deinit
        /// state. The Start command is posted in every state and acted on in Idle,
        /// CaptureImagesfromScreen or IdleWhileImageandOverlayProcess. In capture or imager mode,
        /// it only triggers a reconfiguration check.
        /// </summary>
        public void ServerStart()
        {
            switch (currentWebServerProcessControlStates)
            {
                case WebServerProcessControlStates.Idle:
                case WebServerProcessControlStates.RequestServerConfig:
                case WebServerProcessControlStates.CheckServerisStopped:
                case WebServerProcessControlStates.ServerStart:
                case WebServerProcessControlStates.SelectImageSource:
                case WebServerProcessControlStates.InitCaptureScreen:
                case WebServerProcessControlStates.CaptureImagesfromScreen:
                    PixConnectWebServerState = true;
                    break;

                case WebServerProcessControlStates.DeInitCaptureScreenSelectNewSource:
                    break;

                case WebServerProcessControlStates.DeInitCaptureScreenServerOff:
                    break;

                case WebServerProcessControlStates.InitImageandOverlayProcess:
                case WebServerProcessControlStates.IdleWhileImageandOverlayProcess:
                    PixConnectWebServerState = true;
                    break;
            }
            currentWebServerProcessControlCommand = WebServerProcessControlCommands.Start;
        }

        /// <summary>
        /// The running flag is cleared only while capturing or in imager idle. In Idle the posted
        /// Stop is discarded. In the two running states it leads to a ServerOff deinit, which stops
        /// the server thread.
        /// </summary>
        public void ServerStop()
        {
            switch (currentWebServerProcessControlStates)
            {
                case WebServerProcessControlStates.CaptureImagesfromScreen:
                    PixConnectWebServerState = false;
                    break;

                case WebServerProcessControlStates.IdleWhileImageandOverlayProcess:
                    PixConnectWebServerState = false;
                    break;
            }
            currentWebServerProcessControlCommand = WebServerProcessControlCommands.Stop;
        }

        /// <summary>
        /// Only an overlay in state 1 is affected: the given color is made transparent and the
        /// overlay becomes loaded, state 2. A and B are handled independently, so one call can
        /// promote both.
        /// </summary>
        public void OverlayBmpExchangeReady(Color TransparentColor)
        {
            if (OverlayAstate == 1)
            {
                OverlayA.MakeTransparent(TransparentColor);
                OverlayAstate = 2;
            }
            if (OverlayBstate == 1)
            {
                OverlayB.MakeTransparent(TransparentColor);
                OverlayBstate = 2;
            }
        }

        /// <summary>
        /// Status text goes to the host with index 10, which is how both threads report their
        /// progress.
        /// </summary>
        public void SetText(String Text)
        {
            CommandToMainForm(10, new uint[1], Text);
        }

        public void SetLabel(String Text)
        {
            CommandToMainForm(20, new uint[1], Text);
        }

        /// <summary>
        /// The receiver is replaced without any check and true is returned. This must run before
        /// Command(10000), because both threads call the receiver immediately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool InstallCallback(CommandReceiver currentCommandReceiver)
        {
            CommandToMainForm = currentCommandReceiver;
            return true;
        }

        /// <summary>
        /// Index 10000 starts each worker thread whose running flag is false. Index 10002 asks both
        /// threads to stop: the server thread disconnects its clients, and the control thread exits
        /// last and sends 10002 back. Every other index is ignored.
        /// </summary>
        public void Command(int CommandIndex, uint[] Commands, string Text)
        {
            switch (CommandIndex)
            {
                case 10000: // system on
                    if (!WebserverControlProcessON)
                    {
                        WebserverControlProcess = new Thread(new ThreadStart(WebserverControlProcessFunc));
                        WebserverControlProcess.Start();
                    }

                    if (!ServerProcessON)
                    {
                        ServerProcess = new Thread(new ThreadStart(ServerProcessFunc));
                        ServerProcess.Start();
                    }
                    break;


                case 10002: // system off
                    AskforServerProcessOFF = true;
                    AskforWebserverControlProcessOFF = true;
                    break;
            }

        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// This calls Dispose(true) and suppresses finalization; the overload it calls has an empty
        /// body.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
