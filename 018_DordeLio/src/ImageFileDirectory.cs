/*
 * Reads, edits and rewrites TIFF-style image file directories. Each IFDEntry decodes one 12-byte
 * directory record (tag, type, count, then an inline value or an offset) from a stream and writes
 * it back; tag 34853 carries a nested GPS directory. ImageFileDirectory keeps one entry list per
 * directory, plus the strip offsets, strip byte counts and strip bytes gathered from tags 273 and
 * 279. AddSubIFD inserts an entry and calls recalcIFD, which lays the file out again and stores
 * the new positions in the entries and in IFDOff. SaveImage then writes the header, the
 * directories and the strips at those positions, so the strip lists must be loaded before either
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace DordeLio
{
    public class IFDEntry
    {
        /// <summary>
        /// One byte array per value, each as long as one element of the entry's type, so a SHORT
        /// entry with count 3 holds three 2-byte arrays.
        /// </summary>
        public List<byte[]> data;
        /// <summary>
        /// Nested directory entries, filled only for the GPS tag 34853.
        /// </summary>
        public List<IFDEntry> subIFD;

        private IFDEntryDataType datatype;
        private Int32 tagID;
        private int order;
        /// <summary>
        /// File position of the values when they exceed 4 bytes; smaller values sit inline in the
        /// record and ignore this field.
        /// </summary>
        private UInt32 dataOffset;
        private UInt32 totalBytes;
        private UInt32 valueCount;
        /// <summary>
        /// Set on entries read from inside a GPS directory so a nested 34853 tag is not followed
        /// again.
        /// </summary>
        private bool isSubEntry;

        /// <summary>
        /// Builds a new entry with zeroed values: the element size comes from the type, and
        /// totalBytes is that size times the count (SHORT with count 3 gives 6). The given
        /// sub-entries are deep-copied, so later changes to the caller's list do not reach this
        /// entry.
        /// </summary>
        public IFDEntry(Int32 tagID, IFDEntryDataType dataType, UInt32 valCount, List<IFDEntry> subIFD)
        {
            datatype = dataType;
            this.tagID = tagID;
            dataOffset = 0;
            valueCount = valCount;
            UInt32 tmpTotalBytes = 0;
            this.subIFD = new List<IFDEntry>();
            foreach (IFDEntry ifd in subIFD)
            {
                this.subIFD.Add(new IFDEntry(ifd));
            }

            switch (datatype)
            {
                case IFDEntryDataType.IFD_ENTRY_ERROR:
                    {
                        tmpTotalBytes = 0;
                    } break;
                case IFDEntryDataType.IFD_ENTRY_BYTE:
                case IFDEntryDataType.IFD_ENTRY_ASCII:
                case IFDEntryDataType.IFD_ENTRY_SBYTE:
                case IFDEntryDataType.IFD_ENTRY_UNDEFINED:
                    {
                        tmpTotalBytes = 1;
                    } break;
                case IFDEntryDataType.IFD_ENTRY_SHORT:
                case IFDEntryDataType.IFD_ENTRY_SSHORT:
                    {
                        tmpTotalBytes = 2;
                    } break;
                case IFDEntryDataType.IFD_ENTRY_LONG:
                case IFDEntryDataType.IFD_ENTRY_SLONG:
                    {
                        tmpTotalBytes = 4;
                    } break;
                case IFDEntryDataType.IFD_ENTRY_RATIONAL:
                case IFDEntryDataType.IFD_ENTRY_SRATIONAL:
                case IFDEntryDataType.IFD_ENTRY_DOUBLE:
                    {
                        tmpTotalBytes = 8;
                    } break;
                case IFDEntryDataType.IFD_ENTRY_FLOAT:
                    {
                    } break;
            }
            totalBytes = tmpTotalBytes * valCount;
            data = new List<byte[]>();
            if (0 < valCount)
            {
                for (UInt32 i = valCount; i > 0; i--)
                {
                    data.Add(new byte[(int)tmpTotalBytes]);
                }
            }
        }

        /// <summary>
        /// Deep copy: every value array and every sub-entry is duplicated, so the copy can be
        /// edited without touching the source.
        /// </summary>
        public IFDEntry(IFDEntry ifdE)
        {
            if (ifdE != null)
            {
                data = new List<byte[]>();
                foreach (byte[] b in ifdE.data)
                {
                    data.Add(new byte[b.Length]);
                    Array.Copy(b, data[data.Count - 1], b.Length);
                }
            }
            if (ifdE.subIFD != null)
            {
                subIFD = new List<IFDEntry>();
                foreach (IFDEntry ifd in ifdE.subIFD)
                {
                    subIFD.Add(new IFDEntry(ifd));
                }
            }
            datatype = ifdE.datatype;
            tagID = ifdE.tagID;
            order = ifdE.order;
            dataOffset = ifdE.dataOffset;
            totalBytes = ifdE.totalBytes;
            valueCount = ifdE.valueCount;
        }

        /// <summary>
        /// Placeholder with an ERROR type and empty data list, meant to be filled by ReadEntry.
        /// </summary>
        public IFDEntry(UInt32 valOff)
        {
            datatype = IFDEntryDataType.IFD_ENTRY_ERROR;
            tagID = -1;
            data = new List<byte[]>();
            dataOffset = 0;
            subIFD = null;
            totalBytes = 0;
        }

        /// <summary>
        /// Reads one 12-byte record at the current stream position and leaves the stream right
        /// after it. Values that fit in 4 bytes are taken from the record's last field; larger ones
        /// are read from the stored offset, after which the position is restored. Returns false for
        /// an ERROR type or when the count or offset points past the end of the file. BitConverter
        /// decodes in the machine's byte order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ReadEntry(FileStream fs)
        {
            Byte[] buffer = new byte[300];
            Int32 currPos, lastPos, i;
            UInt32 u;

            lastPos = (Int32)fs.Position;
            fs.Read(buffer, 0, 2);
            tagID = BitConverter.ToUInt16(buffer, 0);
            fs.Read(buffer, 0, 2);
            datatype = (IFDEntryDataType)BitConverter.ToUInt16(buffer, 0);
            fs.Read(buffer, 0, 4);
            UInt32 nr = BitConverter.ToUInt32(buffer, 0);
            valueCount = nr;
            UInt32 valc = nr;
            // The last 4 bytes of the record stay in buffer: they are either the inline value
            // itself or the offset of the values.
            fs.Read(buffer, 0, 4);
            Int32 tmpTotalBytes = 0;
            switch (datatype)
            {
                case IFDEntryDataType.IFD_ENTRY_ERROR:
                    {
                        return false;               
                    }
                case IFDEntryDataType.IFD_ENTRY_BYTE:
                case IFDEntryDataType.IFD_ENTRY_ASCII:
                case IFDEntryDataType.IFD_ENTRY_SBYTE:
                case IFDEntryDataType.IFD_ENTRY_UNDEFINED:
                    {
                        tmpTotalBytes = 1;
                    } break;
                case IFDEntryDataType.IFD_ENTRY_SHORT:
                case IFDEntryDataType.IFD_ENTRY_SSHORT:
                    {
                        tmpTotalBytes = 2;
                    } break;
                case IFDEntryDataType.IFD_ENTRY_LONG:
                case IFDEntryDataType.IFD_ENTRY_SLONG:
                    {
                        tmpTotalBytes = 4;
                    } break;
                case IFDEntryDataType.IFD_ENTRY_RATIONAL:
                case IFDEntryDataType.IFD_ENTRY_SRATIONAL:
                case IFDEntryDataType.IFD_ENTRY_DOUBLE:
                    {
                        tmpTotalBytes = 8;
                    } break;
                case IFDEntryDataType.IFD_ENTRY_FLOAT:
                    {
                        tmpTotalBytes = 4;
                    } break;
            }
            // Computed in 64 bits so a huge count cannot wrap before being compared with the file
            // length.
            UInt64 byteCount = (UInt64)tmpTotalBytes * valc;
            if (byteCount > (UInt64)fs.Length || valc > fs.Length) return false;
            totalBytes = (UInt32)byteCount;
            // Example: LONG with count 3 needs 12 bytes, so the record holds an offset, which must
            // also fit inside the file with its 12 bytes.
            if (totalBytes > 4)
            {
                dataOffset = BitConverter.ToUInt32(buffer, 0);
                if ((UInt64)dataOffset + totalBytes > (UInt64)fs.Length) return false;
            }
            if (totalBytes > buffer.Length) Array.Resize(ref buffer, (int)totalBytes);
            if (totalBytes > 4)
            {
                currPos = (int)fs.Position;
                fs.Seek(dataOffset, SeekOrigin.Begin);
                fs.Read(buffer, 0, (int)totalBytes);
                fs.Seek(currPos, SeekOrigin.Begin);
            }
            // Splits the raw bytes into one array per value; for inline values this reads from the
            // first bytes of the 4-byte field already in buffer.
            if (0 < valc)
            {
                lastPos = 0;
                for (u = valc; u > 0; u--)
                {
                    data.Add(new byte[tmpTotalBytes]);
                    Array.Copy(buffer,lastPos, data[data.Count - 1], 0, tmpTotalBytes);
                    lastPos += tmpTotalBytes;
                }
            }
            // The first value of the GPS tag is the offset of a nested directory: a 2-byte count
            // followed by that many 12-byte records, read one after another.
            if (tagID == 34853 /* GPS sub Directory */ && !isSubEntry && data.Count > 0 && data[0].Length >= 4)
            {
                subIFD = new List<IFDEntry>();
                lastPos = (Int32)fs.Position;
                UInt32 subOffset = BitConverter.ToUInt32(data[0], 0);
                if (subOffset > fs.Length - 2) return false;
                Int32 offset = (int)subOffset;
                fs.Seek(offset, SeekOrigin.Begin);
                fs.Read(buffer, 0, 2);
                int tagNr = BitConverter.ToUInt16(buffer, 0);
                for (i = 0; i < tagNr; i++)
                {
                    IFDEntry subEntry = new IFDEntry((uint)fs.Position);
                    subEntry.isSubEntry = true;
                    subIFD.Add(subEntry);
                    // Each ReadEntry consumes exactly one record, so the stream is positioned at
                    // the next record for the following iteration.
                    subIFD[i].ReadEntry(fs);
                }
                // Returns to just after the GPS record so the caller continues with the next entry
                // of the outer directory.
                fs.Seek(lastPos, SeekOrigin.Begin);
            }
			return true;
        }

	    /// <summary>
	    /// Writes one 12-byte record at the current position, mirroring ReadEntry. Values over 4
	    /// bytes go to dataOffset, which recalcIFD must have set, and the position returns to the
	    /// record's end afterward.
	    /// </summary>
	    [return: MarshalAs(UnmanagedType.U1)]
        public bool WriteEntry(FileStream fs)
        {
            fs.Write(BitConverter.GetBytes((UInt16)tagID), 0, 2);
            fs.Write(BitConverter.GetBytes((UInt16)datatype), 0, 2);
            UInt32 i;
            int j;
            UInt32 tmp = valueCount;
            fs.Write(BitConverter.GetBytes(tmp), 0, 4);
            if (totalBytes > 4)
            {
                fs.Write(BitConverter.GetBytes(dataOffset), 0, 4);
                Int64 lastpos = fs.Position;
                fs.Seek(dataOffset, SeekOrigin.Begin);
                for (j = 0; j < data.Count; j++)
                {
                    fs.Write(data[j], 0, data[j].Length);
                }
                fs.Seek(lastpos, SeekOrigin.Begin);
            }
            else
            {
                for (i = 0; i < valueCount; i++)
                {
                    fs.Write(data[(int)i], 0, data[(int)i].Length);
                }
                UInt32 bytesWritten = totalBytes;
                // Pads the value field to 4 bytes by skipping ahead; a single SHORT of 2 bytes
                // skips 2.
                if ((uint)bytesWritten < 4)
                {
                    fs.Seek(4 - bytesWritten, SeekOrigin.Current);
                }
                // The GPS entry's inline value is the offset of its nested directory, written
                // there as count, records and a zero next-directory offset.
                if (tagID == 34853 /* GPS sub directory */ && subIFD != null)
                {
                    Int64 oldpos = fs.Position;
                    fs.Seek(BitConverter.ToUInt32(data[0], 0), SeekOrigin.Begin);
                    fs.Write(BitConverter.GetBytes((UInt16)subIFD.Count), 0, 2);
                    for (j = 0; j < subIFD.Count; j++)
                    {
                        subIFD[j].WriteEntry(fs);
                    }
                    fs.Write(BitConverter.GetBytes((UInt32)0), 0, 4);
                    fs.Seek(oldpos, SeekOrigin.Begin);
                }
            }
            return true;
        }

        #region Properties
        public Int32 TagID
        {
            get
            {
                return tagID;
            }
            set
            {
                tagID = value;
            }
        }
        public UInt32 DataOffset
        {
            get
            {
                return dataOffset;
            }
            set
            {
                dataOffset = value;
            }
        }
        public IFDEntryDataType DataType
        {
            get
            {
                return datatype;
            }
            set
            {
                datatype = value;
            }
        }
        public UInt32 TotalBytes
        {
            get
            {
                return totalBytes;
            }
            set
            {
                totalBytes = value;
            }
        }
        public UInt32 NrValues
        {
            get
            {
                return valueCount;
            }
            set
            {
                valueCount = value;
            }
        }
        public List<byte[]> Data
        {
            get
            {
                return data;
            }
            // Replaces the contents with copies of the given arrays; a null value leaves the data
            // unchanged.
            set
            {
                if (value != null)
                {
                    data.Clear();
                    foreach (byte[] b in value)
                    {
                        data.Add(new byte[b.Length]);
                        b.CopyTo(data[data.Count - 1], 0);
                    }
                }
            }
        }
        #endregion
    }
    
    public partial class ImageFileDirectory 
    {
        /// <summary>
        /// One entry list per directory, in file order.
        /// </summary>
        List<List<IFDEntry>> entries;
        List<IFDEntry> gpsEntries;
        Int32 nrEntries;
        private String filePath;
        /// <summary>
        /// First 4 bytes written by SaveImage as the file header.
        /// </summary>
        private byte[] imgHeader;
        /// <summary>
        /// Per directory, the strip offsets from tag 273, overwritten by recalcIFD with the new
        /// layout.
        /// </summary>
        private List<List<UInt32>> stripOffSets;
        /// <summary>
        /// Per directory, the strip byte counts from tag 279, paired with stripOffSets by index.
        /// </summary>
        private List<List<UInt32>> stripByteCount;
        /// <summary>
        /// Per directory, the raw bytes of each strip, read by loadImageData.
        /// </summary>
        private List<List<byte[]>> imageData;
        /// <summary>
        /// Offset of each directory, followed by a closing 0 that becomes the last directory's
        /// next-offset.
        /// </summary>
        List<UInt32> IFDOff;
       
        public ImageFileDirectory()
        {
            nrEntries = 0;
            entries = new List<List<IFDEntry>>();
            IFDOff = new List<UInt32>();
        }

        /// <summary>
        /// Writes the whole file from scratch: header, first directory offset, each directory at
        /// IFDOff[i] ending with the offset of the next one, then the strips. IFDOff must hold one
        /// more item than entries, as recalcIFD leaves it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SaveImage(String path)
        {
            FileStream fs = new FileStream(path, FileMode.Create);
            fs.Write(imgHeader, 0, 4);
            fs.Write(BitConverter.GetBytes(IFDOff[0]), 0, 4);
            for (Int32 i = 0; i < entries.Count; i++)
            {
                fs.Seek(IFDOff[i], SeekOrigin.Begin);
                fs.Write(BitConverter.GetBytes((UInt16)entries[i].Count), 0, 2);
                for (Int32 j = 0; j < entries[i].Count; j++)
                {
                    entries[i][j].WriteEntry(fs);
                }
                fs.Write(BitConverter.GetBytes(IFDOff[i + 1]), 0, 4);
            }
            this.saveImageData(fs);
            fs.Close();
            return true;
        }

        /// <summary>
        /// Adds an entry with count 1 to the given directory, deep-copying the sub-entries, and
        /// fails if the index is out of range or the tag already exists. The entry goes after the
        /// last existing entry with a smaller tag, so tags 256, 273, 40000 receive 34853 at index
        /// 2; if no tag is smaller, it is appended at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AddSubIFD(Int32 ifdIndex, int tagID, IFDEntryDataType dataType, List<IFDEntry> ifd)
        {
            if((entries.Count == 0) || (ifdIndex >= entries.Count)) return false;
            int prevTag = -1;
            for (int i = 0; i < entries[ifdIndex].Count; i++)
            {
                if (entries[ifdIndex][i].TagID == tagID) return false;
                prevTag = (tagID > entries[ifdIndex][i].TagID) ? i : prevTag;
            }
            if (prevTag != -1) 
                entries[ifdIndex].Insert(prevTag + 1, new IFDEntry(tagID, dataType, 1, ifd));
            else
                entries[ifdIndex].Add(new IFDEntry(tagID, dataType, 1, ifd));
            return this.recalcIFD();
        }

        #region Properties
        public List<List<IFDEntry>> Entries
        {
            get
            {
                return entries;
            }
        }
        #endregion

        /// <summary>
        /// Gathers strip offsets and byte counts from tags 273 and 279, decoding 2-byte values as
        /// UInt16 and others as UInt32, then reads each strip's bytes. Strips are paired by index,
        /// so each directory needs at least as many byte counts as offsets.
        /// </summary>
        private void loadImageData(FileStream fs)
        {
            stripByteCount = new List<List<uint>>();
            stripOffSets = new List<List<uint>>();
            imageData = new List<List<byte[]>>();
            for (Int32 i = 0; i < entries.Count; i++)
            {
                stripByteCount.Add(new List<uint>());
                stripOffSets.Add(new List<uint>());
                imageData.Add(new List<byte[]>());
                for (Int32 j = 0; j < entries[i].Count; j++)
                {
                    for (Int32 k = 0; k < entries[i][j].data.Count; k++)
                    {
                        switch (entries[i][j].TagID)
                        {
                            case 273:
                                {
                                    stripOffSets[i].Add(entries[i][j].data[k].Length == 2 ? BitConverter.ToUInt16(entries[i][j].data[k], 0) : BitConverter.ToUInt32(entries[i][j].data[k], 0));
                                } break;
                            case 279:
                                {
                                    stripByteCount[i].Add(entries[i][j].data[k].Length == 2 ? BitConverter.ToUInt16(entries[i][j].data[k], 0) : BitConverter.ToUInt32(entries[i][j].data[k], 0));
                                } break;
                        }
                    }
                }
                for (Int32 n = 0; n < stripOffSets[i].Count; n++)
                {
                    imageData[i].Add(new byte[stripByteCount[i][n]]);
                    fs.Seek(stripOffSets[i][n], SeekOrigin.Begin);
                    fs.Read(imageData[i][n], 0, imageData[i][n].Length);
                }
            }
        }

        /// <summary>
        /// Writes every strip at its current offset; after recalcIFD these are the new positions,
        /// which lie before each directory.
        /// </summary>
        private void saveImageData(FileStream fs)
        {
            for (Int32 i = 0; i < entries.Count; i++)
            {
                for (Int32 j = 0; j < stripOffSets[i].Count; j++)
                {
                    fs.Seek(stripOffSets[i][j], SeekOrigin.Begin);
                    fs.Write(imageData[i][j], 0, imageData[i][j].Length);
                }
            }
        }

        /// <summary>
        /// Recomputes the layout from offset 8: for each directory, its strips are packed back to
        /// back, then the directory follows, then its out-of-line values. Strip offset entries and
        /// GPS pointers are rewritten with the new positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool recalcIFD()
        {
            IFDOff.Clear();
            UInt32 imgDataOffset = 8;
            for (int i = 0; i < entries.Count; i++)
            {
                for (int j = 0; j < stripOffSets[i].Count; j++)
                {
                    stripOffSets[i][j] = imgDataOffset;
                    imgDataOffset += stripByteCount[i][j];
                }
                // Moves to the next 4-byte boundary, adding 4 even when already aligned: 1005
                // gives 1008, 8 gives 12.
                imgDataOffset = (uint)(0x04 - (imgDataOffset & 0x03) + imgDataOffset);
                IFDOff.Add(imgDataOffset);
                // A directory takes a 2-byte count, 12 bytes per entry and a 4-byte next offset,
                // so 10 entries occupy 126 bytes.
                imgDataOffset = (uint)(entries[i].Count * 12) + imgDataOffset + 6;
                for (int j = 0; j < entries[i].Count; j++)
                {
                    IFDEntry ifde = entries[i][j];
                    switch (ifde.TagID)
                    {
                        case 273: //stripOffSets
                            {
                                for (int k = 0; k < stripOffSets[i].Count; k++)
                                {
                                    // Copies only as many bytes as each stored value holds, so a
                                    // 2-byte entry receives the first 2 bytes of the new offset.
                                    Array.Copy(BitConverter.GetBytes(stripOffSets[i][k]), ifde.data[k], ifde.data[k].Length);
                                }
                            } break;
                        case 34853: // GPS SubDirectory
                            {
                                // The nested GPS directory is placed right after the outer
                                // directory's space, followed by the GPS values that exceed 4
                                // bytes.
                                Array.Copy(BitConverter.GetBytes(imgDataOffset), ifde.data[0], 4);
                                imgDataOffset += (uint)(ifde.subIFD.Count * 12) + 6;
                                foreach (IFDEntry subifde in ifde.subIFD)
                                {                                    
                                    if (subifde.TotalBytes > 4)
                                    {
                                        subifde.DataOffset = imgDataOffset;
                                        imgDataOffset += subifde.TotalBytes;
                                    }
                                }                                
                                // Skips the generic placement below for the GPS entry itself,
                                // whose 4-byte value is stored inline.
                                continue; // If a GPS SubDirectory was found we can skip the rest
                            } 
                        default:
                            {
                            } break;
                    }
                    if (ifde.TotalBytes > 4)
                    {
                        ifde.DataOffset = imgDataOffset;
                        imgDataOffset += ifde.TotalBytes;
                    }
                }
            }
            // Zero marks the last directory as having no successor.
            IFDOff.Add(0);
            return true;
        }
    }
}
