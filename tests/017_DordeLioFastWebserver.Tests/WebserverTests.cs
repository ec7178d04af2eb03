using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DordeLio.FastWebserver;
using Xunit;

namespace DordeLio.FastWebserver.Tests
{
    // The host side as the main form drives it: it answers 2000 with NewServerConfig and 1000/1001 with UpdateFormData.
    internal class Host : IDisposable
    {
        public readonly Webserver Server = new Webserver(1f, 1f);
        public readonly int Port;
        public Webserver.ScreenCaptureMode Mode;
        public Rectangle Area;
        public Size ImagerFrame;
        public readonly List<string> Texts = new List<string>();
        public readonly ManualResetEvent Stopped = new ManualResetEvent(false);

        public Host(Webserver.ScreenCaptureMode mode)
        {
            Mode = mode;
            // Port 0 lets the OS pick a free port, released again for the server.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // The callback is installed before Start so the requests Start triggers reach it.
            Server.InstallCallback(Receiver);
        }

        private void Receiver(int index, uint[] commands, string text)
        {
            switch (index)
            {
                // Log texts arrive here; HasText searches them.
                case 10: lock (Texts) { Texts.Add(text); } break;
                case 1000:
                case 1001: Server.UpdateFormData(Area.X, Area.Y, Area.Width, Area.Height, 0, 0); break;
                case 2000:
                    Server.NewServerConfig(Mode, Port, 20);
                    // An imager frame size is only sent when a test set one.
                    if (!ImagerFrame.IsEmpty) Server.NewImagerFrameConfig(ImagerFrame.Width, ImagerFrame.Height, 32);
                    break;
                case 10002: Stopped.Set(); break;
            }
        }

        public Host Start()
        {
            Server.Command(10000, new uint[1], "");
            Server.ServerStart();
            return this;
        }

        public bool HasText(string start)
        {
            // Texts is filled from the server's callback, so reads take the same lock.
            lock (Texts) { return Texts.Exists(t => t.StartsWith(start)); }
        }

        public void Dispose()
        {
            Server.ServerStop();
            Server.Command(10002, new uint[1], "");
            // Waits for 10002 to come back through the callback; a test asserts it did.
            Stopped.WaitOne(5000);
        }
    }

    internal class Client : IDisposable
    {
        private readonly TcpClient tcp = new TcpClient();
        private readonly Stream stream;

        public Client(int port)
        {
            // The server may not be listening yet when ServerStart returns, so connecting is
            // retried for 5 seconds.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (true)
            {
                try { tcp.Connect(IPAddress.Loopback, port); break; }
                catch (SocketException) { if (DateTime.Now > end) throw; Thread.Sleep(50); }
            }
            // A stalled stream fails the read instead of hanging the test.
            tcp.ReceiveTimeout = 5000;
            stream = tcp.GetStream();
        }

        private string Line()
        {
            StringBuilder sb = new StringBuilder();
            int c;
            // Reading byte by byte leaves the JPEG bytes after the headers on the stream for Part.
            while ((c = stream.ReadByte()) >= 0)
            {
                sb.Append((char)c);
                // A line ends at CRLF and is returned with it.
                if (sb.Length >= 2 && sb[sb.Length - 2] == '\r' && c == '\n') return sb.ToString();
            }
            // Null only when the stream ended before any byte; a partial line is returned as is.
            return sb.Length == 0 ? null : sb.ToString();
        }

        public string Header()
        {
            // The stream header is the status line plus Content-Type, matching StreamHeader.
            return Line() + Line();
        }

        // One multipart part; null at the end of the stream.
        public Bitmap Part()
        {
            string first = Line();
            if (first == null) return null;
            // Each part opens with a blank CRLF line before the boundary.
            Assert.Equal("\r\n", first);
            Assert.Equal("--jpgboundary\r\n", Line());
            Assert.Equal("Content-Type: image/jpeg\r\n", Line());
            string length = Line();
            Assert.StartsWith("Content-Length: ", length);
            Assert.Equal("\r\n", Line());
            // 16 is the length of "Content-Length: ".
            byte[] jpeg = new byte[int.Parse(length.Substring(16).Trim())];
            for (int n = 0; n < jpeg.Length; )
            {
                // Read may return fewer bytes than asked, so it loops until the JPEG is complete.
                int r = stream.Read(jpeg, n, jpeg.Length - n);
                Assert.True(r > 0, "stream ended inside a JPEG");
                n += r;
            }
            // The JPEG is followed by CRLF.
            Assert.Equal(13, stream.ReadByte());
            Assert.Equal(10, stream.ReadByte());
            return new Bitmap(new MemoryStream(jpeg));
        }

        public void Dispose()
        {
            tcp.Close();
        }
    }

    public class WebserverTests
    {
        private const string StreamHeader = "HTTP/1.1 200 OK\r\nContent-Type: multipart/x-mixed-replace; boundary=--jpgboundary\r\n";

        [Fact]
        public void FullScreenIsStreamedAsJpegParts()
        {
            Size screen = Screen.PrimaryScreen.Bounds.Size;
            using (Host host = new Host(Webserver.ScreenCaptureMode.Full).Start())
            using (Client client = new Client(host.Port))
            {
                Assert.Equal(StreamHeader, client.Header());
                // Two parts prove the stream repeats, each at the primary screen's size.
                Assert.Equal(screen, client.Part().Size);
                Assert.Equal(screen, client.Part().Size);
            }
        }

        [Fact]
        public void ClipStreamsTheAreaWithEvenSize()
        {
            Host host = new Host(Webserver.ScreenCaptureMode.Clip);
            host.Area = new Rectangle(16, 8, 201, 121);
            using (host.Start())
            using (Client client = new Client(host.Port))
            {
                client.Header();
                // The odd 201 × 121 area is streamed as 200 × 120, each side rounded down to even.
                Assert.Equal(new Size(200, 120), client.Part().Size);
            }
        }

        [Fact]
        public void SeveralClientsEachGetTheStream()
        {
            Host host = new Host(Webserver.ScreenCaptureMode.Clip);
            host.Area = new Rectangle(0, 0, 64, 48);
            using (host.Start())
            using (Client a = new Client(host.Port))
            using (Client b = new Client(host.Port))
            using (Client c = new Client(host.Port))
            {
                foreach (Client client in new[] { a, b, c })
                {
                    // Every client gets its own header and part.
                    Assert.Equal(StreamHeader, client.Header());
                    Assert.Equal(new Size(64, 48), client.Part().Size);
                }
            }
        }

        [Fact]
        public void StopSendsTheLastPictureAndCloses()
        {
            Host host = new Host(Webserver.ScreenCaptureMode.Clip);
            host.Area = new Rectangle(0, 0, 320, 60);
            using (host.Start())
            using (Client client = new Client(host.Port))
            {
                client.Header();
                client.Part();
                // After stopping, parts are read until the server closes the stream; the last one
                // is kept.
                host.Server.ServerStop();
                Bitmap last = null;
                for (Bitmap part; (part = client.Part()) != null; ) last = part;
                Assert.Equal(new Size(320, 60), last.Size);
                // black with the white "disconnected" text, where the screen under xvfb is all black
                int white = 0;
                for (int y = 0; y < 60; y++)
                    for (int x = 0; x < 320; x++)
                        if (last.GetPixel(x, y).GetBrightness() > 0.8f) white++;
                // At least 50 bright pixels for the text, at most half so the frame is not plain
                // white.
                Assert.InRange(white, 50, 320 * 60 / 2);
                Assert.True(host.HasText("Disconnect all Clients and Idle"));
            }
            // Dispose's command 10002 came back through the callback.
            Assert.True(host.Stopped.WaitOne(0));
        }

        [Fact]
        public void ClientThatGoesAwayIsDroppedWhileOthersGoOn()
        {
            Host host = new Host(Webserver.ScreenCaptureMode.Clip);
            host.Area = new Rectangle(0, 0, 64, 48);
            using (host.Start())
            using (Client stays = new Client(host.Port))
            {
                stays.Header();
                using (Client leaves = new Client(host.Port))
                {
                    leaves.Header();
                }
                DateTime end = DateTime.Now.AddSeconds(5);
                // Reading keeps the server writing, which is how it notices the closed client;
                // either log text counts.
                while (!host.HasText("Socket removed") && !host.HasText("Remove vanished") && DateTime.Now < end)
                {
                    stays.Part();
                }
                // Leaving the loop before the deadline means one of the texts was seen.
                Assert.True(DateTime.Now < end, "the client that went away was not dropped");
                Assert.Equal(new Size(64, 48), stays.Part().Size);
            }
        }

        [Fact]
        public unsafe void ImagerFrameIsStreamedInItsOverlay()
        {
            Host host = new Host(Webserver.ScreenCaptureMode.ImagerandOverlay);
            // The host answers 2000 with a 40 × 30 imager frame config.
            host.ImagerFrame = new Size(40, 30);
            Bitmap ir = new Bitmap(40, 30, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(ir)) g.Clear(Color.Red);
            Bitmap overlay = new Bitmap(80, 60, PixelFormat.Format32bppArgb);
            // Magenta is the key colour passed below, so the imager frame shows through it; the
            // blue band in rows 50..59 stays.
            using (Graphics g = Graphics.FromImage(overlay)) { g.Clear(Color.Magenta); g.FillRectangle(Brushes.Blue, 0, 50, 80, 10); }
            BitmapData frame = ir.LockBits(new Rectangle(0, 0, 40, 30), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            ManualResetEvent done = new ManualResetEvent(false);
            Thread camera = new Thread(() =>
            {
                do
                {
                    // Frames keep coming every 10 ms until the first part has arrived.
                    host.Server.NewImagerFrameandOverlay((byte*)frame.Scan0, frame.Stride, overlay, new[] { 20, 10, 40, 30, 40, 30, 0 });
                    host.Server.OverlayBmpExchangeReady(Color.Magenta);
                } while (!done.WaitOne(10));
            });
            using (host.Start())
            using (Client client = new Client(host.Port))
            {
                camera.Start();
                client.Header();
                Bitmap part = client.Part();
                done.Set();
                Assert.Equal(new Size(80, 60), part.Size);
                // (40, 25) lies in the magenta area, where the red frame shows; (40, 55) lies in
                // the blue band.
                Assert.True(part.GetPixel(40, 25).R > 200 && part.GetPixel(40, 25).B < 60, "IR image");
                Assert.True(part.GetPixel(40, 55).B > 200 && part.GetPixel(40, 55).R < 60, "overlay");
            }
            // done is set once a part arrives, so the thread has stopped before the test ends.
            camera.Join();
        }
    }
}
