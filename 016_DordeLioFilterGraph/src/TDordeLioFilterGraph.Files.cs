using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using DirectShow;
using Device = DordeLio.ImagerDevice.Device;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Recording, playing and showing files. A recording (.ravi) is written and read through the
    /// DirectShow stand-in (stubs/DirectShow): the recording metadata (the RecMD_* values), the
    /// layout as the program hands it, and per frame its FrameMetadata2 and raw values. A played
    /// or shown frame goes to the engine with its metadata, so that temperatures and measuring
    /// work as live.
    /// </summary>
    public unsafe partial class TDordeLioFilterGraph
    {
        private readonly object fFileLock = new object();
        private MemoryStream fCaptureLayout;
        private double fRecordingFramerate;
        private RaviWriter fCaptureWriter;
        private Stopwatch fCaptureClock;
        private long fCaptureLast;
        private RaviReader fPlayReader;
        private double fPlayFramerate;
        private bool fPlaySeek;
        private Stopwatch fPlayClock;
        private double fPlayDue;
        private Bitmap fShowImage;
        private short[] fShowRaw;

        /// <summary>The program's configuration directory, where the engine keeps its raw file.</summary>
        public string ConfigDirectory
        {
            get { return fConfigDirectory; }
            set
            {
                fConfigDirectory = value;
                if (ImgProc)
                    fixed (char* p = (value ?? "") + "\0")
                        Device.SetConfigDirectory(0, 0, p);
            }
        }

        /// <summary>Creates the capture file and writes its header; the frames follow while capturing.</summary>
        private bool OpenCaptureFile()
        {
            Size size = GetResolutionIR(0, true);
            RecMD_Serialnumber = (uint)GetSerialnumber();
            RecMD_StartTimeTicks = DateTime.Now.Ticks;
            double fps = DeviceFramerate;
            // The recording rate can only lower the device rate; zero, negative or higher keeps
            // the device rate.
            if (fRecordingFramerate > 0 && fRecordingFramerate < fps)
                fps = fRecordingFramerate;
            byte[] md = RecordingMetadataToBytes();
            byte[] layout = fCaptureLayout != null ? fCaptureLayout.ToArray() : new byte[0];
            try
            {
                fCaptureWriter = new RaviWriter(CaptureFile, size.Width, size.Height, fps, sizeof(FrameMetadata2), md, layout);
            }
            catch (Exception)
            {
                return false;
            }
            fRecFrameSize = fCaptureWriter.FrameBytes;
            fRecFileSize = fCaptureWriter.Length;
            fCaptureClock = Stopwatch.StartNew();
            // Far in the past, so the first frame always passes the rate check.
            fCaptureLast = -(long)1e12;
            return true;
        }

        /// <summary>Appends the frame the engine just processed, at the recording frame rate.</summary>
        private void WriteCapturedFrame(short* raw, int count)
        {
            RaviWriter w = fCaptureWriter;
            if (w == null)
                return;
            long now = fCaptureClock.Elapsed.Ticks;
            // Elapsed.Ticks counts 100 ns, so a frame is kept once 95 % of a recording interval
            // has passed: at 10 fps that is 950000 ticks, 95 ms. The slack keeps frames that come
            // slightly early. A rate of zero or less writes every frame.
            if (fRecordingFramerate > 0 && now - fCaptureLast < 0.95e7 / fRecordingFramerate)
                return;
            fCaptureLast = now;
            FrameMetadata2* md = null;
            Device.GetMetadataPointer(0, (void**)&md);
            // A stored frame is FrameMetadata2 followed by count shorts of 2 bytes each.
            byte[] buffer = new byte[sizeof(FrameMetadata2) + count * 2];
            // Without a metadata pointer the metadata part stays zero; the raw values still start
            // at sizeof(FrameMetadata2).
            if (md != null)
                Marshal.Copy((IntPtr)md, buffer, 0, sizeof(FrameMetadata2));
            Marshal.Copy((IntPtr)raw, buffer, sizeof(FrameMetadata2), count * 2);
            lock (fFileLock)
            {
                // CloseFiles may have closed the writer while the frame was copied; checking under
                // the lock keeps a closed writer from being written.
                if (fCaptureWriter == null)
                    return;
                w.WriteFrame(now, buffer);
                fRecFileSize = w.Length;
            }
        }

        /// <summary>Opens a recording for playing: its size, length and recording metadata.</summary>
        private bool OpenPlayFile(string Filename)
        {
            RaviReader r;
            try
            {
                r = RaviReader.Open(Filename);
            }
            catch (Exception)
            {
                return false;
            }
            if (r == null)
                return false;
            VideoConfig vc = new VideoConfig();
            vc.W = r.Width;
            vc.H = r.Height;
            vc.FR = r.Framerate;
            // Read before the engine calls below, which take RecMD_Optics and the temperature
            // ranges from the file.
            RecordingMetadataFromBytes(r.Metadata);
            fPlayFramerate = vc.FR;
            lock (fFileLock)
            {
                fPlayReader = r;
                fStopPosition = r.FrameCount;
                // Duration in 100 ns ticks: 250 frames at 25 fps give 1e8, ten seconds.
                fDuration = (long)(fStopPosition * 1e7 / vc.FR);
                fCurrentPosition = 0;
                fPlaySeek = false;
            }
            // The engine takes the recorded format and temperature range.
            int read;
            Device.GetVideoConfig(0, &vc, null, 0, &read);
            *(long*)((byte*)FGunm + 2136) = (long)(1e7 / vc.FR);
            // Range values are tenths with an offset of 1000: 1200 gives (1200 - 1000) / 10 = 20.
            Device.SetOpticsAndTemprange(0, RecMD_Optics, (RecMD_TempMinRange - 1000) / 10f, (RecMD_TempMaxRange - 1000) / 10f);
            return true;
        }

        /// <summary>
        /// The next frame of the played or shown file with its metadata: 0 a frame, 1 none. Frames
        /// come at the recorded rate times the play rate; while paused the frame at the position
        /// (shown last, or sought) comes again ten times a second, and the position stays.
        /// </summary>
        private int ReadFileFrame(short* raw, int count, FrameMetadata2* md)
        {
            if (fMode == FGMode.Show)
            {
                // A snapshot is one still frame handed again every 100 ms; md is not written.
                Thread.Sleep(100);
                if (fShowRaw == null || fShowRaw.Length != count)
                    return 1;
                Marshal.Copy(fShowRaw, 0, (IntPtr)raw, count);
                return 0;
            }
            if (fPlayClock == null)
            {
                fPlayClock = Stopwatch.StartNew();
                fPlayDue = 0;
            }
            double now = fPlayClock.Elapsed.TotalMilliseconds;
            // A seek while paused is delivered at once, without the pause sleep; fPlaySeek is
            // cleared once the frame is read.
            if (fPaused && !fPlaySeek)
            {
                Thread.Sleep(100);
                fPlayDue = now;
            }
            else if (now < fPlayDue)
                Thread.Sleep((int)Math.Min(100, fPlayDue - now + 1));
            // Each frame is due one interval after the last, 1000 / (framerate * play rate) ms, so
            // 25 fps at rate 2 gives 20 ms; a play rate of zero or less counts as 1. When playing
            // is late, counting from now - 200 limits catch-up to about 200 ms of frames instead
            // of a burst.
            fPlayDue = Math.Max(fPlayDue, now - 200) + 1000 / (fPlayFramerate * (fPlayRate > 0 ? fPlayRate : 1));
            lock (fFileLock)
            {
                RaviReader r = fPlayReader;
                // While paused the position is held below the stop position, so pausing at the end
                // shows the last frame instead of giving none.
                int pos = (int)Math.Min(fCurrentPosition, fStopPosition - (fPaused ? 1 : 0));
                // A file whose frame size differs from count gives no frame.
                if (r == null || pos < 0 || pos >= fStopPosition || r.Width * r.Height != count)
                    return 1;
                long time;
                byte[] frame = r.ReadFrame(pos, out time);
                if (frame == null)
                    return 1;
                // The file's metadata block may differ in size from FrameMetadata2; only the
                // common part is copied, and the raw values start after the file's block.
                Marshal.Copy(frame, 0, (IntPtr)md, Math.Min(r.MetadataBytes, sizeof(FrameMetadata2)));
                Marshal.Copy(frame, r.MetadataBytes, (IntPtr)raw, count * 2);
                if (!fPaused)
                    fCurrentPosition++;
                fPlaySeek = false;
            }
            return 0;
        }

        /// <summary>The image of a snapshot file and, for a radiometric one, its temperatures as raw values.</summary>
        private bool LoadShowFile(string Filename, TempBuffer Temps)
        {
            try
            {
                using (Bitmap bmp = new Bitmap(Filename))
                    fShowImage = new Bitmap(bmp);
            }
            catch (Exception)
            {
                return false;
            }
            // Cleared first so a snapshot without temperatures leaves no raw values, and
            // StartGraph then runs no frame loop.
            fShowRaw = null;
            if (Temps != null && Temps.Temps != null && ImgProc)
            {
                VideoConfig vc = new VideoConfig { W = Temps.Width, H = Temps.Height };
                int read;
                // The engine is set to the snapshot size before the values are converted.
                Device.GetVideoConfig(0, &vc, null, 0, &read);
                fShowRaw = new short[Temps.Temps.Length];
                for (int i = 0; i < fShowRaw.Length; i++)
                {
                    short e = 0;
                    // Temperatures are tenths with an offset of 1000, like the recorded ranges:
                    // 1250 gives 25.
                    Device.TempToEnergy(0, (Temps.Temps[i] - 1000) / 10f, &e);
                    fShowRaw[i] = e;
                }
            }
            return true;
        }

        /// <summary>Shows the image of the snapshot file in place of the live image.</summary>
        private void ShowFileImage()
        {
            Bitmap old;
            lock (GrabberColor)
            {
                old = GrabberColor[0].SingleBuffer;
                // The renderer gets its own copy; fShowImage stays owned here and is disposed in
                // CloseFiles.
                GrabberColor[0].SingleBuffer = new Bitmap(fShowImage);
            }
            // Disposed outside the lock, after the renderer has been given the new image.
            if (old != null)
                old.Dispose();
            if (Parent != null && Parent.IsHandleCreated)
                Parent.BeginInvoke(new System.Windows.Forms.MethodInvoker(Parent.Invalidate));
        }

        /// <summary>Closes what the stopped mode wrote or read.</summary>
        private void CloseFiles()
        {
            // Under fFileLock, so a frame being written or read finishes before its file is
            // closed.
            lock (fFileLock)
            {
                if (fCaptureWriter != null)
                    fCaptureWriter.Close();
                fCaptureWriter = null;
                if (fPlayReader != null)
                    fPlayReader.Close();
                fPlayReader = null;
            }
            // Cleared so the next play starts its pacing from zero.
            fPlayClock = null;
            if (fShowImage != null)
                fShowImage.Dispose();
            fShowImage = null;
            fShowRaw = null;
        }

        private int RawFrameTime
        {
            // Never less than 1 tick, also before a file has set it.
            get { return (int)Math.Max(1, *(long*)((byte*)FGunm + 2136)); }
        }

        /// <summary>
        /// Order and types must match RecordingMetadataFromBytes field for field; changing one side
        /// alone makes recordings read with shifted values.
        /// </summary>
        private byte[] RecordingMetadataToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(RecMD_Emissivity);
            w.Write(RecMD_Transmissivity);
            w.Write(RecMD_TAmb);
            w.Write(RecMD_TRef);
            w.Write(RecMD_TempMinRange);
            w.Write(RecMD_TempMaxRange);
            w.Write(RecMD_ExtendedTempMinRange);
            w.Write(RecMD_ExtendedTempMaxRange);
            w.Write(RecMD_Optics);
            w.Write(RecMD_OpticsIndex);
            w.Write(RecMD_TempRangeIndex);
            w.Write(RecMD_TempRangeDecimal_CaliValue);
            w.Write(RecMD_Serialnumber);
            w.Write(RecMD_TempChip);
            w.Write(RecMD_TempFlag);
            w.Write(RecMD_TempBox);
            w.Write(RecMD_TempOptics);
            w.Write(RecMD_StartTimeTicks);
            // Without table parameters a default set is written, so the block keeps its layout.
            TemperatureTableParams p = RecMD_TemperatureTableParams ?? new TemperatureTableParams();
            w.Write(p.T1);
            w.Write(p.T3);
            w.Write(p.E1);
            w.Write(p.E3);
            w.Write(p.Lambda);
            w.Write(p.Normalize);
            w.Write(p.NormtableIndex);
            w.Write(p.NormtableFactor);
            w.Write(RecMD_Fusion_Dist);
            RectangleF f = RecMD_Fusion_Rect;
            w.Write(f.X);
            w.Write(f.Y);
            w.Write(f.Width);
            w.Write(f.Height);
            w.Write(FastCapture_PIFAICount);
            w.Write(FastCapture_PIFDICount);
            return ms.ToArray();
        }

        private void RecordingMetadataFromBytes(byte[] md)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(md));
            try
            {
                RecMD_Emissivity = r.ReadInt32();
                RecMD_Transmissivity = r.ReadInt32();
                RecMD_TAmb = r.ReadInt32();
                RecMD_TRef = r.ReadInt32();
                RecMD_TempMinRange = r.ReadInt32();
                RecMD_TempMaxRange = r.ReadInt32();
                RecMD_ExtendedTempMinRange = r.ReadInt32();
                RecMD_ExtendedTempMaxRange = r.ReadInt32();
                RecMD_Optics = r.ReadInt32();
                RecMD_OpticsIndex = r.ReadInt32();
                RecMD_TempRangeIndex = r.ReadInt32();
                RecMD_TempRangeDecimal_CaliValue = r.ReadUInt16();
                RecMD_Serialnumber = r.ReadUInt32();
                RecMD_TempChip = r.ReadSingle();
                RecMD_TempFlag = r.ReadSingle();
                RecMD_TempBox = r.ReadSingle();
                RecMD_TempOptics = r.ReadSingle();
                RecMD_StartTimeTicks = r.ReadInt64();
                // The five reads follow the written order T1, T3, E1, E3, Lambda; the last two
                // arguments are fixed, not read from the file.
                TemperatureTableParams p = new TemperatureTableParams(r.ReadDouble(), r.ReadDouble(), r.ReadInt16(), r.ReadInt16(), r.ReadDouble(), 0, 1);
                p.Normalize = r.ReadBoolean();
                p.NormtableIndex = r.ReadUInt16();
                p.NormtableFactor = r.ReadUInt16();
                RecMD_TemperatureTableParams = p;
                RecMD_Fusion_Dist = r.ReadSingle();
                RecMD_Fusion_Rect = new RectangleF(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
                RecMD_PIFAI = new ushort[r.ReadUInt16()];
                RecMD_PIFDICount = r.ReadUInt16();
            }
            catch (EndOfStreamException)
            {
            }
        }
    }
}
