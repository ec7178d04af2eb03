using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using Xunit;

// The external communication as imager.exe's main window runs it: made anew when the configuration
// changes (as the measuring dialog's OK does).
public class ExtCommMainTests
{
    [Fact]
    public unsafe void ClientsGetFramesValuesAndStreamsOfTheRunningImager()
    {
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        try
        {
            using (MainWindow main = new MainWindow(path))
            {
                TDordeLioFilterGraph fg = main.FG;
                Config conf = main.Conf;
                conf.ExtComm.Mode = ExternalCommunicationMode.IPC;
                conf.ExtComm.IPCFramemode = IPCFrameMode.Temps;
                main.Call("ConfigChanged", main.Main, true, true);

                // IPC frames: temperatures as T * 10^decimals + 1000, in the device's frame size.
                int width = 0, height = 0, depth = 0, frames = 0;
                short min = short.MaxValue, max = short.MinValue, top = 0, hot = 0;
                IPC.delOnFrameInit init = (w, h, d) => { width = w; height = h; depth = d; return 0; };
                IPC.delOnNewFrameEx2 frame = (p, md) =>
                {
                    frames++;
                    top = short.MinValue;
                    for (int i = 0; i < width * height; i++)
                    {
                        min = Math.Min(min, ((short*)p)[i]);
                        max = Math.Max(max, ((short*)p)[i]);
                        top = Math.Max(top, ((short*)p)[i]);
                    }
                    if (md->XPositionHotspot < width && md->YPositionHotspot < height)
                        hot = ((short*)p)[(int)md->YPositionHotspot * width + (int)md->XPositionHotspot];
                    return 0;
                };
                int areas = -1;
                IPC.delOnAreasInit areasInit = (count, size) => { areas = count; return 0; };
                Assert.True(main.Wait(() => IPC.Init(0, main.Name) == IPC.S_OK));
                IPC.SetCallback_OnFrameInit(0, init);
                IPC.SetCallback_OnNewFrameEx2(0, frame);
                IPC.SetCallback_OnAreasInit(0, areasInit);
                IPC.Run(0);
                Assert.True(main.Wait(() => frames > 2));
                // One area buffer value for each area of the layout.
                Assert.Equal(conf.Measuring.Objects.Length, areas);
                Assert.Equal(fg.get_ResolutionIR(0), new Size(width, height));
                Assert.Equal(2, depth);
                Assert.Equal((int)fg.TemprangeDecimal_EffValue, (int)IPC.GetTempRangeDecimal(0, true));
                // A scene between -100 °C and 300 °C, not flat.
                Assert.InRange((int)min, 0, 4000);
                Assert.InRange((int)max, min + 50, 4000);
                // The frame's metadata places the hot spot on its warmest pixels (the spot moves a little meanwhile).
                Assert.InRange((int)hot, top - 50, top);

                // The device values.
                Assert.Equal((uint)fg.Serialnumber, IPC.GetSerialNumber(0));
                Assert.NotEqual(0u, IPC.GetSerialNumber(0));
                float chip;
                fg.GetTempChip(&chip);
                Assert.InRange(IPC.GetTempChip(0), chip - 1, chip + 1);
                ushort index = IPC.GetVideoFormatIndex(0);
                Assert.True(IPC.GetVideoFormatCount(0) > 1);
                VideoFormat format;
                Assert.Equal(IPC.S_OK, IPC.GetVideoFormat(0, index, out format));
                Assert.Equal(width, format.WidthIR);
                // Another video format chosen by the client: the frames follow it.
                ushort other = (ushort)(index == 0 ? 1 : 0);
                Task<ushort> setFormat = Task.Run(() => IPC.SetVideoFormatIndex(0, other));
                Assert.True(main.Wait(() => setFormat.IsCompleted));
                Assert.Equal(other, setFormat.Result);
                IPC.GetVideoFormat(0, other, out format);
                Assert.True(main.Wait(() => width == format.WidthIR));

                // An emissivity set by the client reaches the device and the status bar.
                Assert.InRange(fg.TemperatureWithEmissivity(100f), 99f, 101f);
                Task<float> setEps = Task.Run(() => IPC.SetFixedEmissivity(0, 0.85f));
                Assert.True(main.Wait(() => setEps.IsCompleted));
                Assert.Equal(0.85, main.Get<EffectiveValues>("Effective").Emissivity);
                Assert.Contains("0.85", main.Get<ToolStripStatusLabel>("StatusLabel_Emissivity").Text);
                // A lower emissivity: the same radiation comes from a hotter object.
                Assert.True(fg.TemperatureWithEmissivity(100f) > 101f);
                // A snapshot the client asks for (past the graph's start-up blackout): the imager writes it
                // and answers with its path.
                string saved = null;
                IPC.SetCallback_OnFileCommandReady(0, p => { saved = new string(p); return 0; });
                Assert.True(main.Wait(() => !main.Get<bool>("AfterInit") && main.Get<uint>("InitialBlackoutTimer") == 0));
                Task.Run(() => IPC.FileSnapshot(0));
                Assert.True(main.Wait(() => saved != null && File.Exists(saved)), "no snapshot path");
                File.Delete(saved);
                // 023 writes the format in use back when it connects: a recording under way goes on.
                conf.Recording.TemplatePath = path;
                conf.Recording.UseTemplateForManTrigRecs = true;
                main.Call("Recording");
                Assert.True(main.Wait(() => fg.RecFileSize > 300 * width * height * 2));
                Task<ushort> sameFormat = Task.Run(() => IPC.SetVideoFormatIndex(0, other));
                Assert.True(main.Wait(() => sameFormat.IsCompleted));
                Assert.True(fg.IsCapturing, "writing the format in use ended the recording");
                // 023's Pause and Play on the film the imager plays: it stops, then moves on. The film
                // plays at a twentieth of the camera's rate, so that Pause comes before its end.
                fg.PlayRate = 0.05;
                main.Call("StopFile", false);
                Assert.True(main.Wait(() => fg.IsPlaying));
                Task pause = Task.Run(() => IPC.FilePause(0));
                Assert.True(main.Wait(() => pause.IsCompleted));
                Assert.True(fg.IsPaused, "023's Pause left the film playing");
                int position = fg.CurrentPosition;
                Task.Run(() => IPC.FilePlay(0));
                Assert.True(main.Wait(() => fg.CurrentPosition != position, 5000), "023's Play left the film paused");
                main.Call("StopFile", false);
                // A merger naming its master instance makes the imager one of its sources.
                Task setMaster = Task.Run(() => IPC.SetMasterInstanceName(0, "Master"));
                Assert.True(main.Wait(() => setMaster.IsCompleted));
                Assert.True(main.Get<bool>("IsMergedInstance"));
                IPC.Release(0);

                // The configuration changes to the fast web server: it streams the IR image and the overlay.
                int port = MainWindow.FreePort();
                conf.Measuring.Objects = MainWindowFixture.Areas();
                conf.ExtComm.Mode = ExternalCommunicationMode.FastWebserver;
                conf.ExtComm.streamingConfig.serverConfig.port = port;
                main.Call("ConfigChanged", main.Main, true, true);
                // Area 1 is centred on (40, 40) and 30 wide: its frame runs along the bottom at y = 55 of
                // the overlay the canvas hands to the graph (the top one lies under the Max label).
                Bitmap overlay = null;
                Assert.True(main.Wait(() => (overlay = ((Bitmap[])typeof(TDordeLioFilterGraph).GetField("fOverlay", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fg))[0]) != null && overlay.GetPixel(40, 55).A == 255));
                overlay = new Bitmap(overlay);
                Task<Bitmap> part = Task.Run(() => MainWindow.FirstJpeg(port, "--jpgboundary"));
                Assert.True(main.Wait(() => part.IsCompleted));
                Bitmap image = part.Result;
                Assert.Equal(fg.get_VideoPanelSize(0), image.Size);
                Rectangle r = fg.GetVideoRect(0);
                float low = 1, high = 0;
                for (int y = r.Top + 2; y < r.Bottom - 2; y += 4)
                    for (int x = r.Left + 2; x < r.Right - 2; x += 4)
                    {
                        float b = image.GetPixel(x, y).GetBrightness();
                        low = Math.Min(low, b);
                        high = Math.Max(high, b);
                    }
                Assert.True(high - low > 0.3f, "no IR image in the stream");
                // The stream shows the frame line where the panel does.
                int same = 0;
                for (int x = 30; x < 50; x++)
                {
                    Point p = MainWindow.At(r, new Rectangle(Point.Empty, overlay.Size), x, 55);
                    Color o = overlay.GetPixel(x, 55), j = image.GetPixel(p.X, p.Y);
                    if (Math.Abs(o.R - j.R) + Math.Abs(o.G - j.G) + Math.Abs(o.B - j.B) < 90)
                        same++;
                }
                Assert.True(same > 15, same + " of 20 pixels of the frame line are drawn in the stream");
                // The configuration dialog's web server state reads it as running.
                Assert.True((bool)main.Call("IsServerRunning"));
            }
        }
        finally
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }

    [Fact]
    public unsafe void SnapshotAClientAsksForOnAFreshStartIsSavedAndItsPathSent()
    {
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        try
        {
            using (MainWindow main = new MainWindow(path))
            {
                main.Conf.Recording.TemplatePath = path;
                main.Conf.ExtComm.Mode = ExternalCommunicationMode.IPC;
                main.Call("ConfigChanged", main.Main, true, true);
                string saved = null;
                IPC.delOnFileCommandReady ready = p => { saved = new string(p); return 0; };
                Assert.True(main.Wait(() => IPC.Init(0, main.Name) == IPC.S_OK));
                IPC.SetCallback_OnFileCommandReady(0, ready);
                IPC.Run(0);
                // Asked for within the start-up blackout of the live image.
                Assert.NotEqual(0u, main.Get<uint>("InitialBlackoutTimer"));
                Task.Run(() => IPC.FileSnapshot(0));
                Assert.True(main.Wait(() => saved != null && File.Exists(saved)), "no snapshot path");
                Assert.StartsWith(path, saved);
                IPC.Release(0);
                // The link ends, for the next window of the process.
                main.Conf.ExtComm.Mode = ExternalCommunicationMode.Off;
                main.Call("ConfigChanged", main.Main, true, true);
            }
        }
        finally
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }
}
