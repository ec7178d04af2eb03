// Stands in for DirectShow's file writer (AVI mux and file writer) and file reader (source, splitter and sample
// grabber) of the imager's recordings, which this machine does not have. A recording (.ravi) is written in a format
// of this stand-in: "IMGRAVI1", width and height (uint16), frame rate (double), the size of a frame's metadata, of
// the recording metadata and of the layout (int32 each), the recording metadata, the layout; then per frame a
// timestamp (int64, 100 ns from the start), the frame's metadata and its raw values (uint16).
using System;
using System.IO;
using System.Text;

namespace DirectShow
{
    /// <summary>Writes a recording: the header on creation, then the frames.</summary>
    public class RaviWriter : IDisposable
    {
        internal const string Magic = "IMGRAVI1";
        private readonly BinaryWriter w;

        public RaviWriter(string Filename, int Width, int Height, double Framerate, int MetadataBytes, byte[] Metadata, byte[] Layout)
        {
            w = new BinaryWriter(new FileStream(Filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete));
            w.Write(Encoding.ASCII.GetBytes(Magic));
            w.Write((ushort)Width);
            w.Write((ushort)Height);
            w.Write(Framerate);
            w.Write(MetadataBytes);
            w.Write(Metadata.Length);
            w.Write(Layout.Length);
            w.Write(Metadata);
            w.Write(Layout);
            FrameBytes = 8 + MetadataBytes + Width * Height * 2;
        }

        /// <summary>Size of a frame in the file: timestamp, metadata and values.</summary>
        public int FrameBytes { get; private set; }

        /// <summary>Bytes written so far.</summary>
        public long Length { get { return w.BaseStream.Position; } }

        /// <summary>Appends a frame: its time and its metadata followed by its values.</summary>
        public void WriteFrame(long Time, byte[] Frame)
        {
            w.Write(Time);
            w.Write(Frame);
        }

        public void Close()
        {
            w.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>Reads a recording: its header on opening, then frames by index.</summary>
    public class RaviReader : IDisposable
    {
        private readonly BinaryReader r;
        private long data;
        private int frameBytes;

        private RaviReader(BinaryReader R)
        {
            r = R;
        }

        /// <summary>Opens a recording; null when the file is another kind of file.</summary>
        public static RaviReader Open(string Filename)
        {
            BinaryReader r = new BinaryReader(new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
            try
            {
                byte[] magic = r.ReadBytes(8);
                if (magic.Length < 8 || Encoding.ASCII.GetString(magic) != RaviWriter.Magic)
                {
                    r.Close();
                    return null;
                }
                RaviReader f = new RaviReader(r);
                f.Width = r.ReadUInt16();
                f.Height = r.ReadUInt16();
                f.Framerate = r.ReadDouble();
                f.MetadataBytes = r.ReadInt32();
                int metadataLength = r.ReadInt32(), layoutLength = r.ReadInt32();
                f.Metadata = r.ReadBytes(metadataLength);
                f.Layout = r.ReadBytes(layoutLength);
                f.data = r.BaseStream.Position;
                f.frameBytes = 8 + f.MetadataBytes + f.Width * f.Height * 2;
                return f;
            }
            catch (Exception)
            {
                r.Close();
                throw;
            }
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public double Framerate { get; private set; }

        /// <summary>Size of a frame's metadata, ahead of its values.</summary>
        public int MetadataBytes { get; private set; }

        /// <summary>The recording metadata, as the writer was given it.</summary>
        public byte[] Metadata { get; private set; }

        /// <summary>The layout, as the writer was given it; empty when there is none.</summary>
        public byte[] Layout { get; private set; }

        /// <summary>Number of whole frames in the file.</summary>
        public long FrameCount { get { return Math.Max(0, (r.BaseStream.Length - data) / frameBytes); } }

        /// <summary>The frame at Index, its metadata followed by its values, and its time; null past the end.</summary>
        public byte[] ReadFrame(long Index, out long Time)
        {
            Time = 0;
            r.BaseStream.Position = data + Index * frameBytes;
            byte[] frame = r.ReadBytes(frameBytes);
            if (frame.Length != frameBytes)
                return null;
            Time = BitConverter.ToInt64(frame, 0);
            byte[] result = new byte[frameBytes - 8];
            Buffer.BlockCopy(frame, 8, result, 0, result.Length);
            return result;
        }

        public void Close()
        {
            r.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
