/*
 * Holds the program's entry point and its shared static helpers. WinMain reads the raw command
 * line and uses a mutex named per /Name, plus a probe of the instance IPC channel, to decide
 * whether it is the first process for that name. The first process runs FormMain or answers /? and
 * /close itself. A later process forwards close, reinit or activate-with-arguments to the running
 * one over IPC. The other members convert between pixel and size-relative coordinates, manage
 * native frame-queue buffers at raw offsets, run pnputil for the DFU driver, scan command-line
 * switches and show message boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using DordeLio;
using Miralor.Utils;

internal partial class Program
{
    /// <summary>
    /// ANSI SendMessage from user32, called here by the SendMessage wrapper.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    internal unsafe static extern int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam);

    /// <summary>
    /// SystemParametersInfo from user32, used here by SetScreenSaverActive with a null pvParam.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    internal unsafe static extern int SystemParametersInfoA(uint uiAction, uint uiParam, void* pvParam, uint fWinIni);

    /// <summary>
    /// Allocates unmanaged memory with AllocHGlobal. The block is not zeroed and goes back through
    /// FreeNative. Frame-queue data comes from here.
    /// </summary>
    internal unsafe static void* AllocateNative(uint size)
    {
        return Marshal.AllocHGlobal((int) size).ToPointer();
    }

    /// <summary>
    /// Releases a block from AllocateNative. The callers in this class check for a null pointer
    /// first.
    /// </summary>
    internal unsafe static void FreeNative(void* buffer)
    {
        Marshal.FreeHGlobal(new IntPtr(buffer));
    }

    /// <summary>
    /// Maps a pixel point into fractions of size, so (320, 240) in 640x480 gives (0.5, 0.5). The
    /// division is done in double and narrowed to float. A zero width or height returns (0, 0)
    /// instead of dividing by zero.
    /// </summary>
    internal static PointF ToRelative(Point point, Size size)
    {
        if ((size.Width != 0) && (size.Height != 0))
        {
            double width;
            double height;
            PointF ef = new PointF();
            width = point.X;
            ef.X = (float) (width / ((float) size.Width));
            height = point.Y;
            ef.Y = (float) (height / ((float) size.Height));
            return ef;
        }
        return new PointF(0f, 0f);
    }

    /// <summary>
    /// Same scaling for a rectangle: X and Width are divided by size.Width, Y and Height by
    /// size.Height. Rect(64, 48, 320, 240) in 640x480 becomes (0.1, 0.1, 0.5, 0.5). A zero
    /// dimension yields a RectF from its parameterless constructor.
    /// </summary>
    internal static ConfigFile.RectF ToRelative(ConfigFile.Rect rect, Size size)
    {
        double num;
        double num2;
        double num3;
        double num4;
        if ((size.Width != 0) && (size.Height != 0))
        {
            num4 = rect.Height;
            num3 = rect.Width;
            num2 = rect.Y;
            num = rect.X;
            return new ConfigFile.RectF((float) (num / ((float) size.Width)), (float) (num2 / ((float) size.Height)), (float) (num3 / ((float) size.Width)), (float) (num4 / ((float) size.Height)));
        }
        return new ConfigFile.RectF();
    }

    /// <summary>
    /// Inverse of ToRelative: it multiplies by size and rounds with Math.Round, which rounds halves
    /// to even. So 0.5 * 5 = 2.5 gives 2 and 0.5 * 7 = 3.5 gives 4. Nothing is divided, so no zero
    /// guard is needed.
    /// </summary>
    internal static Point ToAbsolute(PointF pointF, Size size)
    {
        double width;
        double height;
        Point point = new Point();
        width = size.Width;
        point.X = (int) Math.Round((double) (pointF.X * width));
        height = size.Height;
        point.Y = (int) Math.Round((double) (pointF.Y * height));
        return point;
    }

    /// <summary>
    /// Rectangle form of ToAbsolute. Each field is scaled and rounded on its own, so a round trip
    /// through ToRelative can move a value by a pixel when a fraction is not exact in float.
    /// </summary>
    internal static ConfigFile.Rect ToAbsolute(ConfigFile.RectF rectF, Size size)
    {
        return new ConfigFile.Rect((int) Math.Round((double) size.Width * rectF.X), (int) Math.Round((double) size.Height * rectF.Y), (int) Math.Round((double) size.Width * rectF.Width), (int) Math.Round((double) size.Height * rectF.Height));
    }

    /// <summary>
    /// Passes the arguments straight to SendMessageA and returns its result unchanged.
    /// </summary>
    internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageA(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// Runs pnputil to add and install boot_usb.inf from a "DFU Driver" folder under the current
    /// working directory, then blocks until pnputil exits. Its exit code is not read.
    /// </summary>
    internal static void InstallDfuDriver()
    {
        Process process = new Process();
        string environmentVariable = "pnputil.exe";
        process.StartInfo.FileName = environmentVariable;
        // The inf path is wrapped in quotes because it holds a space.
        process.StartInfo.Arguments = ("-i -a \"" + Path.Combine(Environment.CurrentDirectory, @"DFU Driver\boot_usb.inf")) + "\"";
        try
        {
            process.Start();
        }
        catch (Win32Exception)
        {
            // Starting pnputil.exe by name threw Win32Exception, so the code retries with
            // %windir%\Sysnative\pnputil.exe, the path through which a 32-bit process reaches the
            // 64-bit System32 copy. A second failure is not caught and leaves the method.
            environmentVariable = Environment.GetEnvironmentVariable("windir");
            process.StartInfo.FileName = Path.Combine(Path.Combine(environmentVariable, "Sysnative"), "pnputil.exe");
            process.Start();
        }
        process.WaitForExit();
    }

    /// <summary>
    /// Asks pnputil for the drivers of class USBLibDFUDeviceClass and scans its redirected output.
    /// It returns true once "boot_usb.inf", "Texas" and "USBLibDFUDeviceClass" have each been seen,
    /// in any order and on any lines.
    /// </summary>
    internal static bool IsDfuDriverInstalled()
    {
        Process process = new Process();
        string environmentVariable = "pnputil.exe";
        process.StartInfo.FileName = environmentVariable;
        process.StartInfo.Arguments = "/enum-drivers /class USBLibDFUDeviceClass";
        // Redirecting standard output requires UseShellExecute to be false.
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.RedirectStandardOutput = true;
        try
        {
            process.Start();
        }
        catch (Win32Exception)
        {
            // Same Sysnative fallback as in InstallDfuDriver.
            environmentVariable = Environment.GetEnvironmentVariable("windir");
            process.StartInfo.FileName = Path.Combine(Path.Combine(environmentVariable, "Sysnative"), "pnputil.exe");
            process.Start();
        }
        // Bit flags: 1 for the inf name, 2 for "Texas", 4 for the class name. A line holding both
        // the inf and the class sets 5, and a later "Texas" line makes 7.
        int num = 0;
        // Empty output skips the scan and returns false.
        if ((process.StandardOutput != null) && !process.StandardOutput.EndOfStream)
        {
            while (true)
            {
                string line = process.StandardOutput.ReadLine();
                if (line.Contains("boot_usb.inf"))
                {
                    num |= 1;
                }
                if (line.Contains("Texas"))
                {
                    num |= 2;
                }
                if (line.Contains("USBLibDFUDeviceClass"))
                {
                    num |= 4;
                }
                if (num == 7)
                {
                    // Drains the remaining output before WaitForExit, so pnputil does not block
                    // writing into a full pipe while this process waits for it.
                    process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return true;
                }
                // This test comes after the matching, so the last line is still checked before the
                // loop ends.
                if (process.StandardOutput.EndOfStream)
                {
                    break;
                }
            }
        }
        process.WaitForExit();
        return false;
    }

    /// <summary>
    /// Same computation as ToRelative for a point, including the (0, 0) result for a zero size.
    /// </summary>
    internal static PointF PointToRelative(Point point, Size size)
    {
        if ((size.Width != 0) && (size.Height != 0))
        {
            double width;
            double height;
            PointF ef = new PointF();
            width = point.X;
            ef.X = (float) (width / ((float) size.Width));
            height = point.Y;
            ef.Y = (float) (height / ((float) size.Height));
            return ef;
        }
        return new PointF(0f, 0f);
    }

    /// <summary>
    /// Same computation as the rectangle overload of ToRelative.
    /// </summary>
    internal static ConfigFile.RectF RectToRelative(ConfigFile.Rect rect, Size size)
    {
        double num;
        double num2;
        double num3;
        double num4;
        if ((size.Width != 0) && (size.Height != 0))
        {
            num4 = rect.Height;
            num3 = rect.Width;
            num2 = rect.Y;
            num = rect.X;
            return new ConfigFile.RectF((float) (num / ((float) size.Width)), (float) (num2 / ((float) size.Height)), (float) (num3 / ((float) size.Width)), (float) (num4 / ((float) size.Height)));
        }
        return new ConfigFile.RectF();
    }

    /// <summary>
    /// Same computation as ToRelative for a point.
    /// </summary>
    internal static PointF Normalize(Point point, Size size)
    {
        if ((size.Width != 0) && (size.Height != 0))
        {
            double width;
            double height;
            PointF ef = new PointF();
            width = point.X;
            ef.X = (float) (width / ((float) size.Width));
            height = point.Y;
            ef.Y = (float) (height / ((float) size.Height));
            return ef;
        }
        return new PointF(0f, 0f);
    }

    /// <summary>
    /// Same computation as the rectangle overload of ToRelative.
    /// </summary>
    internal static ConfigFile.RectF Normalize(ConfigFile.Rect rect, Size size)
    {
        double num;
        double num2;
        double num3;
        double num4;
        if ((size.Width != 0) && (size.Height != 0))
        {
            num4 = rect.Height;
            num3 = rect.Width;
            num2 = rect.Y;
            num = rect.X;
            return new ConfigFile.RectF((float) (num / ((float) size.Width)), (float) (num2 / ((float) size.Height)), (float) (num3 / ((float) size.Width)), (float) (num4 / ((float) size.Height)));
        }
        return new ConfigFile.RectF();
    }

    /// <summary>
    /// Prepares a FrameQueue through raw offsets: it zeroes the pointer at 0x18 and the ints at 0,
    /// 0xc and 0x10, and stores the 16-bit metadata size at 20. Clearing 0x18 keeps
    /// AllocateFrameQueue from freeing whatever lay there. Clearing 0 and 0xc makes the stored
    /// product zero, so any nonzero request allocates.
    /// </summary>
    internal unsafe static FrameQueue* InitFrameQueue(FrameQueue* queue, int Buffers, uint FrameBufferSize, short MetadataSize)
    {
        byte* data = (byte*) queue;
        *((int*) (data + 0x18)) = 0;
        *((int*) data) = 0;
        *((int*) (data + 0xc)) = 0;
        *((int*) (data + 0x10)) = 0;
        *((short*) (data + 20)) = MetadataSize;
        // Each buffer holds metadata plus frame bytes: MetadataSize 24 and FrameBufferSize 1000
        // give DataLen 1024.
        AllocateFrameQueue(queue, Buffers, ((uint) MetadataSize) + FrameBufferSize);
        return queue;
    }

    /// <summary>
    /// Frees the native buffer at offset 0x18 when it is set. The pointer field keeps its value
    /// afterwards.
    /// </summary>
    internal unsafe static void ReleaseFrameQueue(FrameQueue* queue)
    {
        void* buffer = (void*) *((int*) ((byte*) queue + 0x18));
        if (buffer != null)
        {
            FreeNative(buffer);
        }
    }

    /// <summary>
    /// Reallocates only when Buffers * DataLen differs from the product of the ints at 0 and 0xc.
    /// Otherwise the existing block and the fields at 4 and 8 stay as they are. On reallocation
    /// 0x10 becomes DataLen + 4 and the block holds that value times Buffers bytes: 4 buffers of
    /// 1024 give 1028 and 4112 bytes.
    /// </summary>
    internal unsafe static void AllocateFrameQueue(FrameQueue* queue, int Buffers, uint DataLen)
    {
        byte* data = (byte*) queue;
        if ((Buffers * (int) DataLen) != (*((int*) data) * *((int*) (data + 0xc))))
        {
            *((int*) data) = Buffers;
            *((int*) (data + 0xc)) = (int) DataLen;
            *((int*) (data + 0x10)) = ((int) DataLen) + 4;
            // The old block is freed before the new pointer is stored, so a queue holds one block
            // at a time.
            void* buffer = (void*) *((int*) (data + 0x18));
            if (buffer != null)
            {
                FreeNative(buffer);
            }
            *((int*) (data + 0x18)) = (int) AllocateNative((uint) (*((int*) (data + 0x10)) * *((int*) data)));
            *((int*) (data + 8)) = 0;
            *((int*) (data + 4)) = 0;
        }
    }

    /// <summary>
    /// Reads the int at offset 8, which AllocateFrameQueue resets to 0 on each reallocation.
    /// </summary>
    internal unsafe static int GetFrameQueueCount(FrameQueue* queue)
    {
        return *((int*) ((byte*) queue + 8));
    }

    /// <summary>
    /// Same computation as ToRelative for a point.
    /// </summary>
    internal static PointF ScaleToUnit(Point point, Size size)
    {
        if ((size.Width != 0) && (size.Height != 0))
        {
            double width;
            double height;
            PointF ef = new PointF();
            width = point.X;
            ef.X = (float) (width / ((float) size.Width));
            height = point.Y;
            ef.Y = (float) (height / ((float) size.Height));
            return ef;
        }
        return new PointF(0f, 0f);
    }

    /// <summary>
    /// Same computation as the rectangle overload of ToRelative.
    /// </summary>
    internal static ConfigFile.RectF ScaleToUnit(ConfigFile.Rect rect, Size size)
    {
        double num;
        double num2;
        double num3;
        double num4;
        if ((size.Width != 0) && (size.Height != 0))
        {
            num4 = rect.Height;
            num3 = rect.Width;
            num2 = rect.Y;
            num = rect.X;
            return new ConfigFile.RectF((float) (num / ((float) size.Width)), (float) (num2 / ((float) size.Height)), (float) (num3 / ((float) size.Width)), (float) (num4 / ((float) size.Height)));
        }
        return new ConfigFile.RectF();
    }

    /// <summary>
    /// Entry point that takes the raw command line. The first process for a name shows the UI or
    /// answers /? and /close itself. A later process talks to the first over the instance IPC
    /// channel. It returns 0 on every path, and any collected message is written to the console at
    /// the end.
    /// </summary>
    [STAThread]
    internal unsafe static int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpStrCmdString, int nCmdShow)
    {
        InstCommObject instComm;
        string uri;
        Mutex mutex;
        string nameSuffix;
        string consoleMessage = "";
        string helpMessage = "";
        bool createdNew;
        Application.EnableVisualStyles();
        // The string is kept whole, and each switch is found by a case-insensitive substring
        // search anywhere in it.
        string cmdString = new string(lpStrCmdString);
        // Without /Name this is empty, and the mutex and channel names get nothing appended.
        string instanceName = GetCommandLineValue(cmdString, "Name");
        // The mutex is requested as initially owned. Only when createdNew is true does this thread
        // own it and release it later.
        mutex = new Mutex(true, "{9E2B9BF0-A620-418d-ACC2-F8CECCD4549D}/" + instanceName, out createdNew);
        // Under Mono a named mutex is not shared between processes: the instance channel that a
        // running instance of this name serves tells that it runs.
        if (createdNew && IsInstanceRunning(instanceName))
        {
            // Releasing here and clearing createdNew stops the release near the end from running a
            // second time, which would throw because the mutex is no longer owned.
            mutex.ReleaseMutex();
            createdNew = false;
        }
        if (createdNew)
        {
            try
            {
                // /? is tested first, so it wins over /close and every other switch.
                if (cmdString.ToLower().Contains("/?"))
                {
                    helpMessage = "Command line parameters:\r\n" +
                        "  /?  This help dialog\r\n" +
                        "  /Minimized  ...application starts minimized\r\n" +
                        "  /Maximized  ...application starts maximized\r\n" +
                        "  /Invisible  ...application starts invisible\r\n" +
                        "  /NoSplash  ...omit splash screen at start up\r\n" +
                        "  /FullScreen  ...application will switch to full screen mode after init screen\r\n" +
                        "  /Embedded  ...application starts with just the video window and always on top\r\n" +
                        "  /Name=instancename  ...application starts with an instance name. To start multiple instances of imager.exe you need to start any instance with an unique name.\r\n" +
                        "  /Layout=\"layout name\"  ...application starts with a layout that is defined by the layout name.\r\n" +
                        "  /Close ...terminates a running instance of imager.exe\r\n" +
                        "  /Close /Name=instancename ...terminates a running instance of imager.exe with the given instance name\r\n" +
                        "  /Close(nomsg) ... same like /close but without warning message if the instance does not exists\r\n" +
                        "  /Reinit ...reinitializes a connected imager\r\n" +
                        "  /IPC=mode ...application starts with activated \"Interprocess communication\"; mode can be one of the values: \"ADUs\", \"Temps\", \"Colors\". This option cannot be combined with /COM.\r\n" +
                        "  /COM=x,br ...application starts with activated \"serial communication\"; where x is the comport number and br is the baudrate (example: /COM=1,19200). This option cannot be combined with /IPC.\r\n" +
                        "  /Path=\"full path name\" ...the path name points to an alternative configuration path.\r\n" +
                        "  /NoD3D\t...switch off hardware acceleration for 3DChart.\r\n";
                    consoleMessage = helpMessage;
                }
                else if (cmdString.ToLower().Contains("/close"))
                {
                    // With no running instance, /close only reports that fact, and the "(nomsg)"
                    // form stays silent. "/close(nomsg)" also contains "/close", so it reaches
                    // this branch.
                    if (!cmdString.ToLower().Contains("/close(nomsg)"))
                    {
                        if (instanceName.Length == 0)
                        {
                            nameSuffix = "";
                        }
                        else
                        {
                            nameSuffix = " [name=" + instanceName + "]";
                        }
                        helpMessage = "No running instance of " + "imager.exe" + nameSuffix;
                        consoleMessage = helpMessage;
                    }
                }
                else
                {
                    // With /debug, unhandled UI-thread exceptions are rethrown instead of going to
                    // the Windows Forms dialog, so they reach the catch below.
                    if (cmdString.ToLower().Contains("/debug"))
                    {
                        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
                    }
                    Console.WriteLine("Application started");
                    // Blocks until the main form closes, and the mutex stays held the whole time.
                    Application.Run(new FormMain(hInstance, cmdString));
                    Console.WriteLine("Application terminated");
                }
            }
            catch (Exception exception)
            {
                // The exception text goes to the console; with /debug it is also shown in a
                // message box.
                consoleMessage = "Application terminated with exception" + ":\r\n" + exception.ToString();
                if (cmdString.ToLower().Contains("/debug"))
                {
                    MessageBox.Show(consoleMessage, "Exception Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            mutex.ReleaseMutex();
        }
        else
        {
            try
            {
                // Builds the same URI the running instance serves, with "_name" appended for a
                // named instance.
                uri = "ImagerInstComm";
                if (instanceName.Length > 0)
                {
                    uri = uri + "_" + instanceName;
                }
                // Registers a client channel so Activator.GetObject can return a proxy, and the
                // remote calls below go over it.
                ChannelServices.RegisterChannel(new IpcChannel("ImagerInstCommClient"), false);
                instComm = (InstCommObject) Activator.GetObject(typeof(InstCommObject), "ipc://" + uri + "/InstCommObject");
                // /close is checked before /reinit. With neither switch, the running instance is
                // activated and handed the full command line.
                if (cmdString.ToLower().Contains("/close"))
                {
                    instComm.OnClose();
                    consoleMessage = "Application closed";
                }
                else if (cmdString.ToLower().Contains("/reinit"))
                {
                    instComm.OnReinit();
                    consoleMessage = "imager reinitialized";
                }
                else
                {
                    instComm.OnActivate();
                    instComm.OnArguments(cmdString);
                    consoleMessage = "Application activated (input focus)";
                }
            }
            catch (Exception)
            {
                // Any remoting or call failure is reported only as "Unknown error".
                consoleMessage = "Unknown error";
            }
        }
        if (consoleMessage.Length > 0)
        {
            Console.WriteLine(consoleMessage);
        }
        // helpMessage is set for /? and for /close without a running instance. In both cases
        // FormHelp opens modally with the parameter list.
        if (helpMessage.Length > 0)
        {
            new FormHelp("Command line parameters:\r\n" +
                "  /?  This help dialog\r\n" +
                "  /Minimized  ...application starts minimized\r\n" +
                "  /Maximized  ...application starts maximized\r\n" +
                "  /Invisible  ...application starts invisible\r\n" +
                "  /NoSplash  ...omit splash screen at start up\r\n" +
                "  /FullScreen  ...application will switch to full screen mode after init screen\r\n" +
                "  /Embedded  ...application starts with just the video window and always on top\r\n" +
                "  /Name=instancename  ...application starts with an instance name. To start multiple instances of imager.exe you need to start any instance with an unique name.\r\n" +
                "  /Layout=\"layout name\"  ...application starts with a layout that is defined by the layout name.\r\n" +
                "  /Close ...terminates a running instance of imager.exe\r\n" +
                "  /Close /Name=instancename ...terminates a running instance of imager.exe with the given instance name\r\n" +
                "  /Close(nomsg) ... same like /close but without warning message if the instance does not exists\r\n" +
                "  /Reinit ...reinitializes a connected imager\r\n" +
                "  /IPC=mode ...application starts with activated \"Interprocess communication\"; mode can be one of the values: \"ADUs\", \"Temps\", \"Colors\". This option cannot be combined with /COM.\r\n" +
                "  /COM=x,br ...application starts with activated \"serial communication\"; where x is the comport number and br is the baudrate (example: /COM=1,19200). This option cannot be combined with /IPC.\r\n" +
                "  /Path=\"full path name\" ...the path name points to an alternative configuration path.\r\n" +
                "  /NoD3D\t...switch off hardware acceleration for 3DChart.\r\n").ShowDialog();
        }
        // Disposal runs on every path; the mutex was released earlier only when this process owned
        // it.
        if (mutex != null)
        {
            mutex.Dispose();
        }
        return 0;
    }

    /// <summary>
    /// Whether a running instance serves the instance channel ImagerInstComm[_name] that
    /// FormMain.InitIPCBetweenInstances registers.
    /// </summary>
    internal static bool IsInstanceRunning(string instanceName)
    {
        // Builds the same URI as the client branch of WinMain.
        string uri = "ImagerInstComm";
        if (instanceName.Length > 0)
        {
            uri = uri + "_" + instanceName;
        }
        // The probe gets its own named client channel with a binary formatter. It is removed in
        // finally, so no probe channel stays registered when WinMain registers its client channel.
        IpcClientChannel channel = new IpcClientChannel("ImagerInstCommProbe", new BinaryClientFormatterSinkProvider());
        ChannelServices.RegisterChannel(channel, false);
        try
        {
            InstCommObject instComm = (InstCommObject) Activator.GetObject(typeof(InstCommObject), "ipc://" + uri + "/InstCommObject");
            // GetObject only builds a proxy. Reading OnActivate through it needs a live server, so
            // with nothing serving the URI this throws and the catch returns false.
            return instComm.OnActivate != null;
        }
        catch (Exception)
        {
            return false;
        }
        finally
        {
            ChannelServices.UnregisterChannel(channel);
        }
    }

    /// <summary>
    /// Opens a folder or a web address with the desktop's program. Mono's shell execute does not
    /// reach the desktop's opener on Linux, so there it starts xdg-open.
    /// </summary>
    internal static void ShellOpen(string target)
    {
        // On Unix the target is quoted so that a path with spaces reaches xdg-open as one
        // argument; elsewhere Process.Start opens it through the shell.
        if (Environment.OSVersion.Platform == PlatformID.Unix)
            Process.Start("xdg-open", "\"" + target + "\"");
        else
            Process.Start(target);
    }

    /// <summary>
    /// Looks up the format text by resource key, falls back to the key itself when the resource is
    /// missing, then fills it with args.
    /// </summary>
    internal static DialogResult ShowError(ResourceManager rm, string ResID, params object[] args)
    {
        string format = rm.GetString(ResID);
        if (format == null)
        {
            format = ResID;
        }
        return MessageBox.Show(string.Format(format, args), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// The resolved text becomes argument {1} of the "ErrMsgWithNumber" resource format, with the
    /// error number as {0}. The caption also comes from the "Error" resource.
    /// </summary>
    internal static DialogResult ShowError(ResourceManager rm, string ResID, int error)
    {
        string str = rm.GetString(ResID);
        if (str == null)
        {
            str = ResID;
        }
        str = string.Format(rm.GetString("ErrMsgWithNumber"), error, str);
        return MessageBox.Show(str, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Same fallback lookup, but the text is shown as it is, so braces in it are not treated as
    /// format items.
    /// </summary>
    internal static DialogResult ShowError(ResourceManager rm, string ResID)
    {
        string text1 = rm.GetString(ResID);
        if (text1 == null)
        {
            text1 = ResID;
        }
        return MessageBox.Show(text1, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    internal static DialogResult ShowError(string text)
    {
        return MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    internal static DialogResult ShowWarning(string text)
    {
        return MessageBox.Show(text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Same lookup, fallback and formatting as the first ShowError, shown with the information
    /// icon.
    /// </summary>
    internal static DialogResult ShowInformation(ResourceManager rm, string ResID, params object[] args)
    {
        string format = rm.GetString(ResID);
        if (format == null)
        {
            format = ResID;
        }
        return MessageBox.Show(string.Format(format, args), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Builds indented text for the stack frames from index up to, but not including, min(count,
    /// FrameCount), so count is an end index rather than a number of frames. With index 1, count 4
    /// and 10 frames it lists frames 1, 2 and 3, each line one space deeper than the last. Frame 0
    /// is this method.
    /// </summary>
    internal static string GetStackTraceText(int index, int count)
    {
        int num2;
        // Passing true collects file names and line numbers; without symbols these come back null
        // and 0.
        StackTrace trace = new StackTrace(true);
        string str = "";
        string str2 = "";
        if (count < trace.FrameCount)
        {
            num2 = count;
        }
        else
        {
            num2 = trace.FrameCount;
        }
        int num = index;
        if (index < num2)
        {
            do
            {
                StackFrame frame = trace.GetFrame(num);
                // Each line holds the indent, the method, the file name and the line number in
                // parentheses.
                str = str + string.Format("{0}{1} - {2}({3})\n", new object[] { str2, frame.GetMethod(), Path.GetFileName(frame.GetFileName()), frame.GetFileLineNumber().ToString() });
                str2 = str2 + " ";
                num++;
            }
            while (num < num2);
        }
        return str;
    }

    internal static string GetCommandLineValue(string CmdString, string KeyString)
    {
        // Matches "/key=" without regard to case and uses only the first occurrence.
        int startIndex = CmdString.ToLower().IndexOf("/" + KeyString.ToLower() + "=");
        int length = 0;
        int cmdLength = CmdString.Length;
        if ((cmdLength != 0) && (startIndex >= 0))
        {
            // Skips the slash, the key and the equals sign, so for "/Layout=" at index 0 the value
            // starts at 8.
            startIndex = (KeyString.Length + startIndex) + 2;
            // When "/key=" ends the string this index equals the length and the value is empty.
            if ((startIndex < cmdLength) && (CmdString[startIndex] == '"'))
            {
                // A quoted value runs to the next quote, or to the end if there is none.
                // /Layout="My View" gives My View without the quotes.
                startIndex++;
                for (int i = startIndex; (i < cmdLength) && (CmdString[i] != '"'); i++)
                {
                    length++;
                }
            }
            else
            {
                // An unquoted value ends at the first whitespace or at the end of the string.
                for (int i = startIndex; (i < cmdLength) && !char.IsWhiteSpace(CmdString, i); i++)
                {
                    length++;
                }
            }
            return CmdString.Substring(startIndex, length);
        }
        return "";
    }

    /// <summary>
    /// Returns the path only when the whole command line, optionally wrapped in quotes, names an
    /// existing file with extension .ravi, .jpg, .tiff or .png in any case. Otherwise it returns
    /// "". Strings shorter than three characters are rejected at once.
    /// </summary>
    internal static string GetFileFromCommandLine(string CmdString)
    {
        string str;
        string str2 = CmdString;
        if (CmdString.Length < 3)
        {
            return "";
        }
        if (CmdString[0] == '"')
        {
            // The text between the opening quote and the next quote is taken as the path, and
            // anything after it is dropped.
            int num = CmdString.IndexOf('"', 1);
            if (num != 0)
            {
                str2 = CmdString.Remove(num);
                str2 = str2.Remove(0, 1);
            }
        }
        if (!File.Exists(str2))
        {
            return "";
        }
        str = Path.GetExtension(str2).ToLower();
        if (((str != ".ravi") && (str != ".jpg")) && (str != ".tiff") && (str != ".png"))
        {
            return "";
        }
        return str2;
    }

    /// <summary>
    /// Mode 0 means no external link, 1 means IPC with IPCFramemode, and 2 means serial with
    /// Comport and Baudrate. Giving both /IPC= and /COM= yields Mode 0.
    /// </summary>
    internal static ExternalCommunication GetExternalCommunication(string CmdString)
    {
        string str = CmdString.ToLower();
        ExternalCommunication communication;
        int index = str.IndexOf("/ipc=");
        int num2 = str.IndexOf("/com=");
        int startIndex = 0;
        communication = new ExternalCommunication();
        decimal num = new decimal();
        communication.Mode = 0;
        if (str.Length == 0)
        {
            return communication;
        }
        // Covers every case except /IPC= alone: /COM= alone is parsed, while both switches or
        // neither return Mode 0.
        if ((index < 0) || (num2 >= 0))
        {
            if (num2 >= 0)
            {
                if (index < 0)
                {
                    try
                    {
                        // Mode is set before parsing. Without a comma after the digits it stays 2,
                        // and Comport and Baudrate keep their initial values.
                        communication.Mode = 2;
                        str = str.Substring(num2 + 5);
                        while (startIndex < str.Length)
                        {
                            if (!char.IsDigit(str, startIndex))
                            {
                                break;
                            }
                            startIndex++;
                        }
                        // "/com=1,19200" leaves "1,19200". The digits stop at index 1, the comma
                        // matches and 1 becomes the port, and the rest gives 19200. When the
                        // digits run to the end, as in "/com=1", Substring throws and the catch
                        // resets Mode to 0.
                        if ((str.Substring(startIndex, 1) == ",") && decimal.TryParse(str.Substring(0, startIndex), out num))
                        {
                            int comport = (int) decimal.ToUInt32(num);
                            str = str.Substring(startIndex + 1);
                            startIndex = 0;
                            while (startIndex < str.Length)
                            {
                                if (!char.IsDigit(str, startIndex))
                                {
                                    break;
                                }
                                startIndex++;
                            }
                            if (decimal.TryParse(str.Substring(0, startIndex), out num))
                            {
                                communication.Comport = comport;
                                communication.Baudrate = (int)decimal.ToUInt32(num);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        communication.Mode = 0;
                        communication.IPCFramemode = 0;
                    }
                }
            }
            return communication;
        }
        // index now points just after "/ipc=". A mode matches only if its word first occurs
        // exactly there: "/ipc=temps" gives 2, but the same word earlier in the line defeats the
        // match.
        communication.Mode = 1;
        index += 5;
        if (index == str.IndexOf("colors"))
        {
            communication.IPCFramemode = 1;
            return communication;
        }
        if (index == str.IndexOf("temps"))
        {
            communication.IPCFramemode = 2;
            return communication;
        }
        if (index == str.IndexOf("adus"))
        {
            communication.IPCFramemode = 3;
            return communication;
        }
        // An unrecognised IPC mode falls back to no link.
        communication.Mode = 0;
        communication.IPCFramemode = 0;
        return communication;
    }

    /// <summary>
    /// Reads the digits after "/hidloglevel=", which is 13 characters long. No switch or no digits
    /// gives 0, and a number above uint.MaxValue makes decimal.ToUInt32 throw OverflowException.
    /// </summary>
    internal static uint GetHidLogLevel(string CmdString)
    {
        int startIndex = CmdString.ToLower().IndexOf("/hidloglevel=");
        int length = 0;
        int cmdLength = CmdString.Length;
        decimal num2 = new decimal();
        if ((cmdLength != 0) && (startIndex >= 0))
        {
            startIndex += 13;
            for (int i = startIndex; (i < cmdLength) && char.IsDigit(CmdString, i); i++)
            {
                length++;
            }
            if (decimal.TryParse(CmdString.Substring(startIndex, length), out num2))
            {
                return (decimal.ToUInt32(num2));
            }
        }
        return 0;
    }

    /// <summary>
    /// Splits the /EPDebug= value on '#' and drops empty parts, so "/EPDebug=a##b" gives [a, b]. It
    /// returns null, not an empty list, when the switch is missing or its value is empty.
    /// </summary>
    internal static List<string> GetEPDebugList(string CmdString)
    {
        string str = GetCommandLineValue(CmdString, "EPDebug");
        if ((str != null) && (str.Length != 0))
        {
            List<string> list = new List<string>();
            char[] separator = new char[] { '#' };
            list.AddRange(str.Split(separator, StringSplitOptions.RemoveEmptyEntries));
            return list;
        }
        return null;
    }

    internal unsafe static void SetScreenSaverActive(bool val)
    {
        // Passes uiAction 0x11, uiParam 1 or 0 from val, a null pvParam and fWinIni 3. The result
        // is not checked.
        SystemParametersInfoA(0x11, val ? ((uint)1) : ((uint)0), (void*) 0, 3);
    }

    /// <summary>
    /// Keeps originalLocation when it lies in the bounding rectangle of all screens, and otherwise
    /// returns defaultLocation. That rectangle can include areas between monitors of unequal size
    /// that no screen covers.
    /// </summary>
    internal static Point GetVisibleLocation(Point originalLocation, Point defaultLocation)
    {
        int num;
        Screen[] allScreens = Screen.AllScreens;
        Rectangle empty = Rectangle.Empty;
        num = 0;
        if (0 < allScreens.Length)
        {
            do
            {
                Rectangle bounds = allScreens[num].Bounds;
                empty = Rectangle.Union(empty, bounds);
                num++;
            }
            while (num < allScreens.Length);
        }
        if (empty.Contains(originalLocation))
        {
            return originalLocation;
        }
        return defaultLocation;
    }

    /// <summary>
    /// Returns the index in Screen.AllScreens of the first screen whose bounds hold the point, or
    /// -1 if none does.
    /// </summary>
    internal static int GetScreenIndex(Point location)
    {
        for (int index = 0; index < Screen.AllScreens.Length; index++)
        {
            if (Screen.AllScreens[index].Bounds.Contains(location))
            {
                return index;
            }
        }
        return -1;
    }

    /// <summary>
    /// Builds a new 24-entry array on each call, so a caller may change its copy.
    /// </summary>
    internal static Color[] GetDefaultColors()
    {
        Color[] colourArray = new Color[0x18];
        colourArray[0] = Color.Blue;
        colourArray[1] = Color.Black;
        colourArray[2] = Color.Red;
        colourArray[3] = Color.Green;
        colourArray[4] = Color.Gray;
        colourArray[5] = Color.Yellow;
        colourArray[6] = Color.LightBlue;
        colourArray[7] = Color.LightCoral;
        colourArray[8] = Color.LightGreen;
        colourArray[9] = Color.LightGray;
        colourArray[10] = Color.Cyan;
        colourArray[11] = Color.Magenta;
        colourArray[12] = Color.Fuchsia;
        colourArray[13] = Color.Brown;
        colourArray[14] = Color.Violet;
        colourArray[15] = Color.Orange;
        colourArray[0x10] = Color.DarkGray;
        colourArray[0x11] = Color.DarkCyan;
        colourArray[0x12] = Color.DarkMagenta;
        colourArray[0x13] = Color.Olive;
        colourArray[20] = Color.Silver;
        colourArray[0x15] = Color.DarkBlue;
        colourArray[0x16] = Color.DarkRed;
        colourArray[0x17] = Color.DarkGreen;
        return colourArray;
    }

    /// <summary>
    /// Any index of 24 or more falls back to Blue, the first entry; a negative index throws
    /// IndexOutOfRangeException.
    /// </summary>
    internal static Color GetDefaultColor(int i)
    {
        Color[] colorArray = GetDefaultColors();
        if (i < colorArray.Length)
        {
            return colorArray[i];
        }
        return Color.Blue;
    }

    /// <summary>
    /// Frees the native buffers at palette offsets 0x44 and 0x48, each only when it is set. The
    /// fields keep their values afterwards.
    /// </summary>
    internal unsafe static void ReleaseYUVPalette(TYUVPalette* palette)
    {
        byte* data = (byte*) palette;
        void* buffer = (void*) *((int*) (data + 0x44));
        if (buffer != null)
        {
            FreeNative(buffer);
        }
        buffer = (void*) *((int*) (data + 0x48));
        if (buffer != null)
        {
            FreeNative(buffer);
        }
    }

    /// <summary>
    /// Same computation as ToRelative for a point.
    /// </summary>
    internal static PointF RelativeTo(Point point, Size size)
    {
        if ((size.Width != 0) && (size.Height != 0))
        {
            double width;
            double height;
            PointF ef = new PointF();
            width = point.X;
            ef.X = (float) (width / ((float) size.Width));
            height = point.Y;
            ef.Y = (float) (height / ((float) size.Height));
            return ef;
        }
        return new PointF(0f, 0f);
    }

    /// <summary>
    /// Same computation as the rectangle overload of ToRelative.
    /// </summary>
    internal static ConfigFile.RectF RelativeTo(ConfigFile.Rect rect, Size size)
    {
        double num;
        double num2;
        double num3;
        double num4;
        if ((size.Width != 0) && (size.Height != 0))
        {
            num4 = rect.Height;
            num3 = rect.Width;
            num2 = rect.Y;
            num = rect.X;
            return new ConfigFile.RectF((float) (num / ((float) size.Width)), (float) (num2 / ((float) size.Height)), (float) (num3 / ((float) size.Width)), (float) (num4 / ((float) size.Height)));
        }
        return new ConfigFile.RectF();
    }
}
