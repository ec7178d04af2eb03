/*
 * Carries the arguments of one copy job to a worker thread and keeps a private copy of the config
 * stream's bytes.
 */
using System.IO;

namespace DordeLio.Avi2
{
    public class TCopyDataObject
    {
        public string FilenameOut;

        public RemoveMode Mode;

        public int Start;

        public int Length;

        public MemoryStream ConfigStream;

        public TCopyDataObject(string _FilenameOut, RemoveMode _Mode, int _Start, int _Length, MemoryStream _ConfigStream)
        {
            FilenameOut = _FilenameOut;
            Mode = _Mode;
            Start = _Start;
            Length = _Length;
            // A null source leaves ConfigStream null.
            ConfigStream = null;
            if (_ConfigStream != null)
            {
                // The source is rewound and then read byte by byte until ReadByte returns -1. For
                // a 3-byte source the copy holds those 3 bytes, and both streams end at position
                // 3.
                _ConfigStream.Position = 0;
                ConfigStream = new MemoryStream((int)_ConfigStream.Length);
                int b;
                b = _ConfigStream.ReadByte();
                if (b >= 0)
                {
                    do
                    {
                        ConfigStream.WriteByte((byte)b);
                        b = _ConfigStream.ReadByte();
                    }
                    while (b >= 0);
                }
            }
        }
    }
}
