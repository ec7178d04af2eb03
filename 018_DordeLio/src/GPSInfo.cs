/*
 * Reads and writes the GPS entries kept as a sub-IFD under tag 34853 of an image file's directory.
 * A GPSInfo instance owns a list of IFDEntry objects. AppendGPSInfo fills a fresh instance from a
 * comma-separated GPRMC sentence through addData, which appends zeroed entries and returns their
 * index, and then hands the list to ImageFileDirectory to attach and save. LoadGPSData and
 * GetCoordinatesFromFile read tag 34853's sub-entries back, and the latter turns the rational
 * parts under tags 2 and 4 into signed decimal degrees. getDMSFromDecStr splits ddmm.fraction text
 * into those degree, minute and second parts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;

namespace DordeLio
{
    /// <summary>
    /// Wraps the entries of one GPS sub-IFD. The static methods create and consume instances, and
    /// addData is the only member that appends to the list.
    /// </summary>
    public class GPSInfo
    {
        #region Constructors

        /// <summary>
        /// Passes each given entry through the IFDEntry(IFDEntry) constructor, so the list holds
        /// new entry objects rather than the caller's.
        /// </summary>
        public GPSInfo(List<IFDEntry> gpsInfo)
        {
            this.gpsData = new List<IFDEntry>();
            foreach (IFDEntry entry in gpsInfo)
            {
                this.gpsData.Add(new IFDEntry(entry));
            }
        }

        /// <summary>
        /// Takes its entries from another GPSInfo. The source's gpsData must not be null, so an
        /// instance made with the empty constructor and never given data cannot be passed here.
        /// </summary>
        public GPSInfo(GPSInfo gpsInfo)
        {
            this.gpsData = new List<IFDEntry>();
            foreach (IFDEntry entry in gpsInfo.gpsData)
            {
                this.gpsData.Add(new IFDEntry(entry));
            }

        }

        /// <summary>
        /// Leaves gpsData null. addData creates the list on first use, and GPSData returns null
        /// until then.
        /// </summary>
        public GPSInfo()
        {
            // allow creation of empty objects from other locations
        }
        #endregion

        #region Functions

        #region Static functions
        /// <summary>
        /// Reads tag 34853's sub-IFD as the GPS entries. gpsInfo is replaced only when the lookup
        /// reports success; otherwise the caller's value is left as it was and false is returned.
        /// MarshalAs makes the bool cross interop as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool LoadGPSData(string file, ref GPSInfo gpsInfo)
        {
            bool hasGPSData;
            IFDEntry gpsOffsetIFDEntry = null;
            hasGPSData = ImageFileDirectory.LoadIFDEntry(file, 34853, ref gpsOffsetIFDEntry);
            if (hasGPSData) gpsInfo = new GPSInfo(gpsOffsetIFDEntry.subIFD);
            return hasGPSData;
        }

        /// <summary>
        /// Fields are read by index: 1 time, 2 status character, 3 and 4 latitude and its
        /// hemisphere, 5 and 6 longitude and its hemisphere, 7 speed, 8 course, 9 date. The
        /// sentence needs at least ten comma-separated fields, or indexing substrings throws. Empty
        /// fields and fields that fail to parse are skipped, so only the version entry is certain
        /// to be present. Returns true only when loading, attaching and saving all succeed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool AppendGPSInfo(string file, string GPRMC)

        {
            GPSInfo gpsInfo;
            // The limit of 13 stops splitting after twelve commas and leaves the rest in the last
            // element. Only indices 1 to 9 are read.
            string[] substrings = GPRMC.Split(",".ToCharArray(), 13);
            int storage;
            gpsInfo = new GPSInfo();
            
            // create version entry
            gpsInfo.addData(0, IFDEntryDataType.IFD_ENTRY_BYTE, 4);
            // The version entry is the first one added, so it sits at index 0, and its four
            // one-byte values become 2, 2, 0, 0.
            gpsInfo.gpsData[0].data[0][0] = 2;
            gpsInfo.gpsData[0].data[1][0] = 2;
            gpsInfo.gpsData[0].data[2][0] = 0;
            gpsInfo.gpsData[0].data[3][0] = 0;

            // create entry 1
            if (substrings[4].Length != 0)
            {
                // Two ASCII values: the field's first UTF-8 byte, then the zero left by addData as
                // terminator. Index 1 is used directly because only the version entry comes before
                // it.
                gpsInfo.addData(1, IFDEntryDataType.IFD_ENTRY_ASCII, 2);
                gpsInfo.gpsData[1].data[0][0] = System.Text.Encoding.UTF8.GetBytes(substrings[4])[0];
            }

            // create entry 2
            int entryNr2;
            // deg, min and sec are shared by latitude and longitude. getDMSFromDecStr overwrites
            // all three on success, and on failure no entry is added, so latitude values never end
            // up in the longitude entry.
            double deg, min, sec;
            deg = 0; min = 0; sec = 0;
            if (substrings[3].Length != 0)
            {
                if (getDMSFromDecStr(substrings[3], ref deg, ref min, ref sec))
                {
                    entryNr2 = gpsInfo.addData(2, IFDEntryDataType.IFD_ENTRY_RATIONAL, 3);
                    gpsInfo.gpsData[entryNr2].data[0] = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                    gpsInfo.gpsData[entryNr2].data[1] = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                    gpsInfo.gpsData[entryNr2].data[2] = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                    // Each rational is 8 bytes: numerator in bytes 0 to 3, denominator in 4 to 7,
                    // in the machine's byte order as BitConverter writes them. Degrees and minutes
                    // go over 1, and seconds go over 10000 after truncation. For example,
                    // "4807.038" gives 48/1, 7/1 and about 22800/10000 for 2.28 seconds.
                    BitConverter.GetBytes((int)deg).CopyTo(gpsInfo.gpsData[entryNr2].data[0], 0);
                    BitConverter.GetBytes((int)1).CopyTo(gpsInfo.gpsData[entryNr2].data[0], 4);
                    BitConverter.GetBytes((int)min).CopyTo(gpsInfo.gpsData[entryNr2].data[1], 0);
                    BitConverter.GetBytes((int)1).CopyTo(gpsInfo.gpsData[entryNr2].data[1], 4);
                    BitConverter.GetBytes((int)(sec * 10000)).CopyTo(gpsInfo.gpsData[entryNr2].data[2], 0);
                    BitConverter.GetBytes((int)10000).CopyTo(gpsInfo.gpsData[entryNr2].data[2], 4);
                }
            }

            // create entry 3
            if (substrings[6].Length != 0)
            {
                // Uses addData's returned index rather than a fixed one, because the entries
                // before it may be absent.
                storage = gpsInfo.addData(3, IFDEntryDataType.IFD_ENTRY_ASCII, 2);
                gpsInfo.gpsData[storage].data[0][0] = System.Text.Encoding.UTF8.GetBytes(substrings[6])[0];
            }

            // create entry 4
            if (substrings[5].Length != 0)
            {
                if (getDMSFromDecStr(substrings[5], ref deg, ref min, ref sec))
                {
                    // Stored exactly like latitude, from the shared deg, min and sec.
                    storage = gpsInfo.addData(4, IFDEntryDataType.IFD_ENTRY_RATIONAL, 3);
                    gpsInfo.gpsData[storage].data[0] = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                    gpsInfo.gpsData[storage].data[1] = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                    gpsInfo.gpsData[storage].data[2] = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                    BitConverter.GetBytes((int)deg).CopyTo(gpsInfo.gpsData[storage].data[0], 0);
                    BitConverter.GetBytes((int)1).CopyTo(gpsInfo.gpsData[storage].data[0], 4);
                    BitConverter.GetBytes((int)min).CopyTo(gpsInfo.gpsData[storage].data[1], 0);
                    BitConverter.GetBytes((int)1).CopyTo(gpsInfo.gpsData[storage].data[1], 4);
                    BitConverter.GetBytes((int)(sec * 10000)).CopyTo(gpsInfo.gpsData[storage].data[2], 0);
                    BitConverter.GetBytes((int)10000).CopyTo(gpsInfo.gpsData[storage].data[2], 4);
                }
            }

            // create entry 5
            if (substrings[1].Length != 0)
            {
                uint hd, md, sd2, sd10;
                hd = 0;
                md = 0;
                sd2 = 0;
                sd10 = 0;
                // The field is hhmmss with an optional fraction, so "123519" gives 12/1, 35/1 and
                // 19/1. It must be at least six characters, or Substring throws.
                if (
                    uint.TryParse(substrings[1].Substring(0, 2), out hd) &&
                    uint.TryParse(substrings[1].Substring(2, 2), out md) &&
                    uint.TryParse(substrings[1].Substring(4, 2), out sd2))
                {
                    storage = gpsInfo.addData(7, IFDEntryDataType.IFD_ENTRY_RATIONAL, 3);
                    gpsInfo.gpsData[storage].data[0] = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                    gpsInfo.gpsData[storage].data[1] = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                    gpsInfo.gpsData[storage].data[2] = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                    BitConverter.GetBytes(hd).CopyTo(gpsInfo.gpsData[storage].data[0], 0);
                    BitConverter.GetBytes((uint)1).CopyTo(gpsInfo.gpsData[storage].data[0], 4);
                    BitConverter.GetBytes(md).CopyTo(gpsInfo.gpsData[storage].data[1], 0);
                    BitConverter.GetBytes((uint)1).CopyTo(gpsInfo.gpsData[storage].data[1], 4);
                    // When the time has a fraction, the third rational holds the seconds plus up to
                    // two digits after the dot, over 100. If those digits fail to parse, it stays at
                    // 0/0 from addData.
                    if (substrings[1].Contains("."))
                    {
                        // Only the first two fraction digits count, padded with zeros: "123519.5"
                        // yields 1950/100, and "123519.567" yields 1956/100.
                        if (uint.TryParse(substrings[1].Substring(substrings[1].IndexOf(".") + 1).PadRight(2, '0').Substring(0, 2), out sd10))
                        {
                            BitConverter.GetBytes((uint)(sd2 * 100 + sd10)).CopyTo(gpsInfo.gpsData[storage].data[2], 0);
                            BitConverter.GetBytes((uint)100).CopyTo(gpsInfo.gpsData[storage].data[2], 4);
                        }
                    }
                    else
                    {
                        BitConverter.GetBytes((uint)sd2).CopyTo(gpsInfo.gpsData[storage].data[2], 0);
                        BitConverter.GetBytes((uint)1).CopyTo(gpsInfo.gpsData[storage].data[2], 4);
                    }
                }
            }

            // create entry 6
            if (substrings[2].Length != 0)
            {
                // Unlike the two hemisphere entries, the terminating zero is written explicitly
                // here. addData has already zeroed it, so the result is the same.
                storage = gpsInfo.addData(9, IFDEntryDataType.IFD_ENTRY_ASCII, 2);
                gpsInfo.gpsData[storage].data[0][0] = System.Text.Encoding.UTF8.GetBytes(substrings[2])[0];
                gpsInfo.gpsData[storage].data[1][0] = 0;
            }

            // create entry 8
            if (substrings[7].Length != 0)
            {
                double speed;
                // InvariantCulture makes the dot the decimal separator whatever the machine's
                // culture.
                if (double.TryParse(substrings[7], NumberStyles.Any, CultureInfo.InvariantCulture, out speed))
                {
                    storage = gpsInfo.addData(13, IFDEntryDataType.IFD_ENTRY_RATIONAL, 1);
                    // Truncation keeps four decimals: "022.4" gives 224000/10000.
                    BitConverter.GetBytes((uint)(speed * 10000)).CopyTo(gpsInfo.gpsData[storage].data[0], 0);
                    BitConverter.GetBytes((uint)10000).CopyTo(gpsInfo.gpsData[storage].data[0], 4);
                }
            }

            // create entry 9
            if (substrings[8].Length != 0)
            {
                double bearing;
                if (double.TryParse(substrings[8], NumberStyles.Any, CultureInfo.InvariantCulture, out bearing))
                {
                    storage = gpsInfo.addData(15, IFDEntryDataType.IFD_ENTRY_RATIONAL, 1);
                    // Same scaling as speed: "084.4" gives 844000/10000.
                    BitConverter.GetBytes((uint)(bearing * 10000)).CopyTo(gpsInfo.gpsData[storage].data[0], 0);
                    BitConverter.GetBytes((uint)10000).CopyTo(gpsInfo.gpsData[storage].data[0], 4);
                }
            }

            // create entry 10
            if (substrings[9].Length != 0)
            {
                int day, month, year;
                day = 0;
                month = 0;
                year = 0;
                // The field is ddmmyy and is reordered into the ten-character text 20yy:mm:dd, so
                // the two-digit year is always put in the 2000s. It must be at least six
                // characters, or Substring throws.
                if (
                    int.TryParse(substrings[9].Substring(0, 2), out day) &&
                    int.TryParse(substrings[9].Substring(2, 2), out month) &&
                    int.TryParse(substrings[9].Substring(4, 2), out year)
                    )
                {
                    // Eleven one-byte values: ten characters plus a zero terminator.
                    storage = gpsInfo.addData(29, IFDEntryDataType.IFD_ENTRY_ASCII, 11);
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(
                        string.Format(@"20{0:00}:{1:00}:{2:00}", year, month, day));
                    // Running to Count - 2 copies exactly the ten characters; the last value is
                    // zeroed on the next line.
                    for (int i = 0; i <= gpsInfo.gpsData[storage].data.Count - 2; i++) gpsInfo.gpsData[storage].data[i][0] = bytes[i];
                    gpsInfo.gpsData[storage].data[gpsInfo.gpsData[storage].data.Count - 1][0] = 0;
                }
            }

            ImageFileDirectory imageFileDirectory;
            imageFileDirectory = new ImageFileDirectory();
            // Loads the file, attaches the list under tag 34853 as a LONG entry, then saves back
            // over the same path. A failure at any step returns false, and the later steps are not
            // tried.
            if (imageFileDirectory.LoadImageA(file))
            {
                if (imageFileDirectory.AddSubIFD(0, 34853, IFDEntryDataType.IFD_ENTRY_LONG, gpsInfo.gpsData))
                {
                    if (imageFileDirectory.SaveImage(file)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scans every directory in the file for tag 34853 and reads its sub-entries. Tags 2 and 4
        /// each give three rationals, and tags 1 and 3 give the hemisphere letters. If several tag
        /// 34853 entries exist, the last values read win.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetCoordinatesFromFile(string file, ref double lat, ref double lon)
        {
            ImageFileDirectory imageFileDirectory;
            imageFileDirectory = new ImageFileDirectory();
            List<byte[]> data;
            IFDEntry entry2;
            int tagID;
            bool findLatitude, findLongitude, latSouth = false, lonWest = false;
            double latDeg = 0, latMin = 0, latSec = 0, lonDeg = 0, lonMin = 0, lonSec = 0;
            findLatitude = false; findLongitude = false;
            if (!imageFileDirectory.LoadImageA(file)) return false;
            foreach (List<IFDEntry> entry in imageFileDirectory.Entries)
            {
                foreach (IFDEntry entries in entry)
                {
                    if (entries.TagID == 34853)
                    {
                        foreach (IFDEntry entrie1 in entries.subIFD)
                        {
                            entry2 = entrie1;
                            tagID = entry2.TagID;
                            if (tagID == 2)
                            {
                                findLatitude = true;
                                data = entry2.data;
                                // Each part is numerator over denominator, both read as unsigned
                                // 32-bit values. The numerator is cast to double so fractions
                                // survive: 22800/10000 gives 2.28.
                                latDeg = ((double)System.BitConverter.ToUInt32(data[0], 0)) / System.BitConverter.ToUInt32(data[0], 4);
                                data = entry2.data;
                                latMin = ((double)System.BitConverter.ToUInt32(data[1], 0)) / System.BitConverter.ToUInt32(data[1], 4);
                                data = entry2.data;
                                latSec = ((double)System.BitConverter.ToUInt32(data[2], 0)) / System.BitConverter.ToUInt32(data[2], 4);
                            }
                            else if (tagID == 4)
                            {
                                findLongitude = true;
                                data = entry2.data;
                                lonDeg = ((double)System.BitConverter.ToUInt32(data[0], 0)) / System.BitConverter.ToUInt32(data[0], 4);
                                data = entry2.data;
                                lonMin = ((double)System.BitConverter.ToUInt32(data[1], 0)) / System.BitConverter.ToUInt32(data[1], 4);
                                data = entry2.data;
                                lonSec = ((double)System.BitConverter.ToUInt32(data[2], 0)) / System.BitConverter.ToUInt32(data[2], 4);
                            }
                            else if (tagID == 1 && entry2.data.Count > 0) latSouth = entry2.data[0][0] == (byte)'S';
                            else if (tagID == 3 && entry2.data.Count > 0) lonWest = entry2.data[0][0] == (byte)'W';
                        }
                    }
                }
            }
            // The hemisphere reference tags set the sign: S and W give negative results. lat
            // and lon are assigned even when a tag is missing, and the missing parts count as 0.
            lat = (latSouth ? -1 : 1) * (latMin / 60 + latDeg + latSec / 3600);
            // For example, longitude parts 11/1, 31/1, 0/1 with a 'W' reference give -(11 +
            // 31/60), about -11.5167.
            lon = (lonWest ? -1 : 1) * (lonMin / 60 + lonDeg + lonSec / 3600);
            if (findLatitude == true && findLongitude == true) return true;
            return false;
        }
        #endregion Static functions

        #region Instance functions

        /// <summary>
        /// Appends one zeroed entry with nr values of the type's byte size and returns its index,
        /// which callers use to fill the values in place. RATIONAL with nr 3 gives three 8-byte
        /// values and TotalBytes 24, and a type missing from the switch gives zero-byte values.
        /// Entries are only appended, so each returned index stays valid for the rest of
        /// AppendGPSInfo.
        /// </summary>
        private int addData(int tagID, IFDEntryDataType dataType, int nr)
        {
            int bytes = 0;
            switch ((IFDEntryDataType)dataType)
            {
                case IFDEntryDataType.IFD_ENTRY_BYTE:
                    bytes = 1;
                    break;
                case IFDEntryDataType.IFD_ENTRY_ASCII:
                    bytes = 1;
                    break;
                case IFDEntryDataType.IFD_ENTRY_SHORT:
                    bytes = 2;
                    break;
                case IFDEntryDataType.IFD_ENTRY_LONG:
                    bytes = 4;
                    break;
                case IFDEntryDataType.IFD_ENTRY_RATIONAL:
                    bytes = 8;
                    break;
                case IFDEntryDataType.IFD_ENTRY_SBYTE:
                    bytes = 1;
                    break;
                case IFDEntryDataType.IFD_ENTRY_UNDEFINED:
                    bytes = 1;
                    break;
                case IFDEntryDataType.IFD_ENTRY_SSHORT:
                    bytes = 2;
                    break;
                case IFDEntryDataType.IFD_ENTRY_SLONG:
                    bytes = 4;
                    break;
                case IFDEntryDataType.IFD_ENTRY_SRATIONAL:
                    bytes = 8;
                    break;
                case IFDEntryDataType.IFD_ENTRY_FLOAT:
                    bytes = 4;
                    break;
                case IFDEntryDataType.IFD_ENTRY_DOUBLE:
                    bytes = 8;
                    break;
            }
            // The list is created here when the parameterless constructor left it null.
            if (this.gpsData == null) this.gpsData = new List<IFDEntry>();
            this.gpsData.Add(new IFDEntry(0u));
            IFDEntry currentEntry = this.gpsData[this.gpsData.Count - 1];
            currentEntry.TagID = tagID;
            currentEntry.DataType = dataType;
            currentEntry.TotalBytes = (uint)(bytes * nr);
            currentEntry.Data = new List<byte[]>();
            currentEntry.NrValues = (uint)nr;
            for (int i = 0; i < nr; i++)
            {
                currentEntry.data.Add(new byte[bytes]);
                for (int j = 0; j < bytes; j++) currentEntry.data[i][j] = 0;
            }
            return this.gpsData.Count - 1;
        }

        /// <summary>
        /// Splits ddmm.fraction text into parts. The integer part divided by 100 gives degrees, its
        /// last two digits give minutes, and the fraction of a minute times 60 gives seconds. Text
        /// with more than one dot or a non-integer part returns false and leaves the outputs
        /// unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private static bool getDMSFromDecStr(string @object, ref double deg, ref double min, ref double sec)
        {
            // The limit of 3 lets a second dot produce a third part, which the length check then
            // rejects.
            string[] substrings = @object.Split(".".ToCharArray(), 3);
            int degInt = 0, minInt = 0, secInt = 0;
            if (substrings.Length <= 2
              && int.TryParse(substrings[0], out degInt)
              && (substrings.Length == 1 || int.TryParse(substrings[1], out secInt)))
            {
                // Integer division: 4807 / 100 is 48, and the line below leaves 4807 - 4800 = 7
                // minutes.
                deg = degInt / 100;
                min = degInt - ((int)deg) * 100;
                // No fraction means zero seconds. Otherwise the digit count sets the scale: "038"
                // is 38 / 10^3 = 0.038 of a minute, times 60 gives 2.28 seconds.
                sec = substrings.Length == 1 ? 0 : secInt / Math.Pow(10, substrings[1].Length) * 60;
                return true;
            }
            return false;
        }
        #endregion Instance functions
        #endregion

        #region Members
        /// <summary>
        /// Entries in the order they were added. The list constructors set it, or addData creates
        /// it on first use.
        /// </summary>
        List<IFDEntry> gpsData;
        #endregion

        #region Properties
        /// <summary>
        /// Returns the live list itself, so changes made through it affect this instance.
        /// </summary>
        public List<IFDEntry> GPSData { get { return gpsData; } }
        #endregion
    }
}
