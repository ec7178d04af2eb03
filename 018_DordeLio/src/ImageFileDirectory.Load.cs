using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace DordeLio
{
    public partial class ImageFileDirectory
    {
        /// <summary>
        /// Reads a little-endian TIFF file: the header, every directory with its entries and the
        /// image strips, so that SaveImage can write it back. False when the file is no such TIFF
        /// or cannot be read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool LoadImageA(String path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    byte[] buffer = new byte[4];
                    imgHeader = new byte[4];
                    if (fs.Read(imgHeader, 0, 4) != 4 || imgHeader[0] != 'I' || imgHeader[1] != 'I' || imgHeader[2] != 42)
                        return false;
                    fs.Read(buffer, 0, 4);
                    UInt32 offset = BitConverter.ToUInt32(buffer, 0);
                    entries.Clear();
                    IFDOff.Clear();
                    while (offset != 0 && offset < fs.Length - 2 && !IFDOff.Contains(offset))
                    {
                        IFDOff.Add(offset);
                        fs.Seek(offset, SeekOrigin.Begin);
                        fs.Read(buffer, 0, 2);
                        int count = BitConverter.ToUInt16(buffer, 0);
                        List<IFDEntry> ifd = new List<IFDEntry>();
                        for (int i = 0; i < count; i++)
                        {
                            IFDEntry entry = new IFDEntry((uint)fs.Position);
                            long next = fs.Position + 12;
                            if (!entry.ReadEntry(fs))
                                return false;
                            fs.Seek(next, SeekOrigin.Begin);
                            ifd.Add(entry);
                        }
                        entries.Add(ifd);
                        fs.Read(buffer, 0, 4);
                        offset = BitConverter.ToUInt32(buffer, 0);
                    }
                    IFDOff.Add(0);
                    nrEntries = entries.Count;
                    filePath = path;
                    loadImageData(fs);
                }
                return entries.Count > 0;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Looks the tag up in every directory of the file; the first entry found is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool LoadIFDEntry(String file, int tagID, ref IFDEntry entry)
        {
            ImageFileDirectory ifd = new ImageFileDirectory();
            if (!ifd.LoadImageA(file))
                return false;
            foreach (List<IFDEntry> list in ifd.entries)
            {
                foreach (IFDEntry e in list)
                {
                    if (e.TagID == tagID)
                    {
                        entry = e;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
