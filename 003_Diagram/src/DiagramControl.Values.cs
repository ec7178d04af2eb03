/*
 * Keeps the samples of every graph, fills them from live values or a file, and turns the chosen X
 * window into Y scales, pixel scales and scroll bar positions. Samples sit in a Data struct boxed
 * in the field data: one DataTrack per graph, each holding a DataPoint array indexed by round(x /
 * xResolution) − xOffs. Add and Insert write there and grow the arrays through AllocMem.
 * GraphCount must be set before any data arrives, since it allocates tracks, graph properties and
 * the averaging arrays. SetRange sets the X window in sample indices, fits yMin and yMax per Y
 * scale mode, then calls DiagramResize for layout and DiagramRange for the scroll bars, in that
 * order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Diagram
{
    public partial class DiagramControl : UserControl
    {
        #region Methods

        #region DLL
        /// <summary>
        /// Returns false while the out-of-memory state holds and the buffers have not shrunk since
        /// the last check. Otherwise it clears the state, records the current size and returns
        /// true. A shrink since the last check forces a garbage collection first.
        /// </summary>
        public bool CheckOutOfMemory()
        {
            long num1 = this.CurMemory;
            if (this.OutOfMemory && num1 >= this.LastCurMemory)
                return false;
            if (num1 < this.LastCurMemory)
                GC.Collect();
            this.LastCurMemory = num1;
            this.OutOfMemory = false;
            return true;
        }

        /// <summary>
        /// x is in seconds, and y holds one value per graph, with at least graphCount entries.
        /// Samples that round to the same index are averaged. An index's mean is written only when
        /// a later call moves on to another index.
        /// </summary>
        public void Add(double x, double[] y)
        {
            if (this.OutOfMemory)
                return;
            try
            {
                // Rounds to the nearest sample. Example: x 2.34, xResolution 0.1 and xOffs 0 give
                // index 23.
                long num3 = (long)(x / this.xResolution + 0.5) - ((DiagramControl.Data)this.data).xOffs;
                // Same index as the pending one, so the value is only added to the float
                // accumulators.
                if (num3 == this.xLast)
                {
                    for (long num1 = 0; num1 < this.graphCount; ++num1)
                    {
                        int index = (int)num1;
                        this.Add_Sum[index] = (float)((double)(float)y[index] + (double)this.Add_Sum[index]);
                        ++this.Add_n[index];
                    }
                }
                else
                {
                    // The pending index xLast is finished now, so room is made for it before
                    // writing.
                    this.AllocMem(this.xLast);
                    long num4 = 0;
                    while (num4 < (long)this.graphCount)
                    {
                        try
                        {
                            int index = (int)num4;
                            long num2 = this.Add_n[index];
                            float num5;
                            // Stores the mean of the accumulated samples; with a count of 0, as
                            // before the first Add, the new sample is used instead. Example: 20
                            // and 22 at one index store 21.
                            if (num2 > 0L)
                                num5 = (float)((double)this.Add_Sum[index] / (double)(float)num2);
                            else
                                num5 = (float)y[index];
                            ((DiagramControl.Data)this.data).tracks[index].data[(int)this.xLast].value = num5;
                            this.NewValidData = true;
                        }
                        catch (Exception ex)
                        {
                        }
                        // The accumulators restart with the new sample and a count of 1.
                        this.Add_Sum[(int)num4] = (float)y[(int)num4];
                        this.Add_n[(int)num4] = 1L;
                        ++num4;
                    }
                    // Indices skipped since the last finished one are filled on a straight line.
                    // Example: 10 stored at index 5 and 16 at index 8 give slope 2 and intercept
                    // 0, so index 6 gets 12 and index 7 gets 14.
                    long val1_2 = this.xLast - this.xLastStored;
                    if (val1_2 > 1L)
                    {
                        for (long index = 0; index < (long)this.graphCount; ++index)
                        {
                            DiagramControl.DataTrack track = ((DiagramControl.Data)this.data).tracks[(int)index];
                            double last = (double)track.data[(int)this.xLast].value;
                            double num2 = (last - (double)track.data[(int)this.xLastStored].value) / (double)(float)val1_2;
                            double num5 = last - (double)this.xLast * num2;
                            for (long index1 = this.xLastStored + 1L; index1 < this.xLast; ++index1)
                                track.data[(int)index1].value = (float)((double)index1 * num2 + num5);
                        }
                    }
                    this.xLastStored = this.xLast;
                }
                // In Local mode the X range grows with the data, so zoom-full and the scroll bar
                // reach the newest sample.
                if (this.xScaleMode == ScaleMode.Local && this.xLast > this.xRangeMax)
                {
                    this.xRangeMax = this.xLast;
                    this.xRangeDiff = this.xRangeMax - this.xRangeMin;
                }
                this.xLast = num3;
                // Past MaxData, Stop mode raises OnBufferFull on every such call. Overwrite mode
                // switches the display to the second buffer the first time, and only when X is in
                // Manual mode. The flag is set in all cases.
                if (num3 <= this.maxData)
                    return;
                switch (this.memoryMode)
                {
                    case MemoryMode.Stop:
                        if (this.OnBufferFull != null)
                        {
                            this.OnBufferFull(this, new EventArgs());
                            break;
                        }
                        break;
                    case MemoryMode.Overwrite:
                        if (!this.maxBufferSizeReached && this.xScaleMode == ScaleMode.Manual)
                        {
                            this.SetToDataBuffer(DataBuffer.Data2);
                            break;
                        }
                        break;
                }
                this.maxBufferSizeReached = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Writes one value for one graph at x seconds and marks it Valid. Slots after it, up to
        /// the track's old LastIndex, become Invalid, and the gap back to the previous Valid slot
        /// is filled by interpolation. Both X cursors move to this index, and they are shared by
        /// all tracks. LoadData feeds every cell through here.
        /// </summary>
        public void Insert(long index, double x, double y)
        {
            if (this.OutOfMemory)
                return;
            DiagramControl.DataTrack track = ((DiagramControl.Data)this.data).tracks[(int)index];
            try
            {
                // Uses the same rounding as Add; the slot is allocated before writing.
                long num1 = (long)(x / this.xResolution + 0.5) - ((DiagramControl.Data)this.data).xOffs;
                this.AllocMem(num1);
                try
                {
                    int val1 = (int)num1;
                    double num2 = Math.Abs((double)track.data[val1].value - y);
                    track.data[val1].value = (float)y;
                    track.data[val1].state = DataState.Valid;
                    this.NewValidData = true;
                }
                catch (Exception ex)
                {
                    this.NewValidData = this.NewValidData;
                }
                long num5 = num1 + 1L;
                // Writing before the track's end cuts the track: with LastIndex 50, an insert at
                // 30 makes 31..49 Invalid.
                if (num5 < track.LastIndex)
                {
                    for (long index1 = num5; index1 < track.LastIndex; ++index1)
                        track.data[(int)index1].state = DataState.Invalid;
                }
                track.LastIndex = num1;
                long val2_1 = num1 - 1L;
                // Searches back for the previous Valid slot. The search stops at 0 without testing
                // slot 0, which the branches below handle.
                while (val2_1 > 0L && track.data[(int)val2_1].state != DataState.Valid)
                    val2_1 += -1L;
                if (val2_1 >= 0L)
                {
                    long val2_2 = num1 - val2_1;
                    if (val2_1 != 0L)
                    {
                        // The slots in between get a straight line between the two samples and are
                        // marked Interpolated. Example: 10 at index 2 and 20 at index 6 give 12.5,
                        // 15 and 17.5 at indices 3, 4 and 5.
                        if (val2_2 > 1L)
                        {
                            double val2_3 = (double)track.data[(int)num1].value;
                            double num2 = (val2_3 - (double)track.data[(int)val2_1].value) / (double)(float)val2_2;
                            double num6 = val2_3 - (double)num1 * num2;
                            long val2_4 = val2_1 + 1L;
                            while (val2_4 < num1)
                            {
                                int index1 = (int)val2_4;
                                track.data[index1].value = (float)((double)val2_4 * num2 + num6);
                                track.data[index1].state = DataState.Interpolated;
                                ++val2_4;
                            }
                        }
                    }
                    else if (track.data[0].state == DataState.Invalid && val2_2 >= 1L)
                    {
                        // There is no Valid slot before this one and slot 0 is still Invalid, so
                        // every earlier slot takes the new value; a first insert at 4 fills 0..3
                        // flat.
                        for (long index1 = 0; index1 < num1; ++index1)
                        {
                            int index2 = (int)index1;
                            track.data[index2].value = track.data[(int)num1].value;
                            track.data[index2].state = DataState.Interpolated;
                        }
                    }
                }
                // Both cursors point here; SetRange and SmartLine stop at xLastStored.
                this.xLastStored = num1;
                this.xLast = num1;
                if (this.xScaleMode == ScaleMode.Local && num1 > this.xRangeMax)
                {
                    this.xRangeMax = num1;
                    this.xRangeDiff = num1 - this.xRangeMin;
                }
                // Handles a full buffer the same way as Add.
                if (num1 <= this.maxData)
                    return;
                switch (this.memoryMode)
                {
                    case MemoryMode.Stop:
                        if (this.OnBufferFull != null)
                        {
                            this.OnBufferFull(this, new EventArgs());
                            break;
                        }
                        break;
                    case MemoryMode.Overwrite:
                        if (!this.maxBufferSizeReached && this.xScaleMode == ScaleMode.Manual)
                        {
                            this.SetToDataBuffer(DataBuffer.Data2);
                            break;
                        }
                        break;
                }
                this.maxBufferSizeReached = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Grows every track in whole dataStep blocks so that index newVal is usable, and at least
        /// by its present size, so that a long recording is copied only a few times. With curData
        /// 50 and dataStep 100, newVal 120 gives 150; with curData 200, newVal 250 gives 400. New
        /// slots start Invalid.
        /// </summary>
        public void AllocMem(long newVal)
        {
            if (this.OutOfMemory)
                return;
            long curData = this.curData;
            if (newVal < curData)
                return;
            long dataStep = this.dataStep;
            // num1 counts the whole steps needed beyond curData. A newVal equal to curData still
            // grows the arrays, because that index is one past the end.
            long num1 = (newVal - curData) / dataStep + 1L;
            long num2 = Math.Max(num1 * dataStep, curData) + curData;
            try
            {
                for (long index1 = 0; index1 < (long)this.graphCount; ++index1)
                {
                    int index2 = (int)index1;
                    // Array.Resize keeps the existing values; only slots from the old curData
                    // onward are marked Invalid.
                    Array.Resize<DataPoint>(ref ((DiagramControl.Data)this.data).tracks[index2].data, (int)num2);
                    long val1 = this.curData;
                    while (val1 < num2)
                    {
                        ((DiagramControl.Data)this.data).tracks[index2].data[(int)val1].state = DataState.Invalid;
                        ++val1;
                    }
                }
                this.curData = num2;
            }
            catch (OutOfMemoryException ex)
            {
                // An OutOfMemoryException from any resize is passed to SetOutOfMemory instead of
                // propagating.
                this.SetOutOfMemory();
            }
        }


        /// <summary>
        /// Reads one stored value from the live buffer. x is seconds from the buffer start and is
        /// truncated, not rounded as in Add, so x 2.39 at xResolution 0.1 reads index 23. Returns 0
        /// in the out-of-memory state.
        /// </summary>
        public double GetData(long index, double x)
        {
            double result = 0.0f;
            if (!this.OutOfMemory)
            {
                result = ((DiagramControl.Data)this.data).tracks[(int)index].data[(int)(long)(x / this.xResolution)].value;
            }
            return result;
        }

        /// <summary>
        /// The public zoom methods run the toolbar handlers, so they switch to Manual mode and
        /// raise the same events as a click.
        /// </summary>
        public void XZoomFull()
        {
            this.toolStripButtonXZoomFull_Click(this, new EventArgs());
        }

        public void XZoomIn()
        {
            this.toolStripButtonXZoomIn_Click(this, new EventArgs());
        }

        public void XZoomOut()
        {
            this.toolStripButtonXZoomOut_Click(this, new EventArgs());
        }

        public void YZoomFull()
        {
            this.toolStripButtonYZoomFull_Click(this, new EventArgs());
        }

        public void YZoomIn()
        {
            this.toolStripButtonYZoomIn_Click(this, new EventArgs());
        }

        public void YZoomOut()
        {
            this.toolStripButtonYZoomOut_Click(this, new EventArgs());
        }

        /// <summary>
        /// Copies the display settings of GraphProps into slot i and takes Name from the separate
        /// argument; the slot keeps its Index and GroupIndex. Does nothing when i is past the array
        /// or the slot is null.
        /// </summary>
        public void CopyGraphProps(long i, DiagramControl.GraphProperties GraphProps, string Name)
        {
            if (this.GraphProps == null || i >= (long)this.GraphProps.Length)
                return;
            int index = (int)i;
            if (this.GraphProps[index] == null)
                return;
            this.GraphProps[index].Name = Name;
            this.GraphProps[index].LocalName = GraphProps.LocalName;
            this.GraphProps[index].ShowGraph = GraphProps.ShowGraph;
            this.GraphProps[index].ShowName = GraphProps.ShowName;
            this.GraphProps[index].ShowDigital = GraphProps.ShowDigital;
            this.GraphProps[index].ShowGraph = GraphProps.ShowGraph;
            this.GraphProps[index].Range = GraphProps.Range;
            this.GraphProps[index].PenWidth = GraphProps.PenWidth;
            this.GraphProps[index].PenColor = GraphProps.PenColor;
            this.GraphProps[index].PrimaryYAxis = GraphProps.PrimaryYAxis;
        }
        #endregion

        #region Ext.
        /// <summary>
        /// Moves the X window by scale mode. Global starts it at 0. Local keeps it at 0 until
        /// CurrentTime reaches InitialTime, then follows CurrentTime at constant width. Manual
        /// leaves the window alone, and CutAway runs in every mode.
        /// </summary>
        public void UpdateDiagram()
        {
            double currentTime;
            switch (this.xScaleMode)
            {
                case ScaleMode.Global:
                    this.XMin=0;
                    break;

                case ScaleMode.Local:
                    if (!this.XConstDiff)
                    {
                        currentTime = this.CurrentTime;
                        if (currentTime < this.InitialTime)
                        {
                            this.XMin = 0.0;
                            break;
                        }
                        // From here on, XMin and XMax keep the window width. Example: InitialTime
                        // 60, CurrentTime 75, xResolution 0.1 and xDiff 600 samples give XMax 75
                        // and the window 150..750, with both ends clamped to the X range.
                        this.XConstDiff = true;
                        this.XMax = currentTime + 0.0;
                        break;
                    }
                    currentTime = this.CurrentTime;
                    // The window end only moves forward.
                    if (currentTime > this.XMax)
                    {
                        this.XMax = currentTime + 0.0;
                    }
                    else
                        this.XMax = this.XMax;
                    break;
            }
            this.CutAway();
        }


        /// <summary>
        /// Writes tab-separated text in the layout LoadData reads. The culture is de-DE while
        /// writing, so the date and the decimal comma in values and resolution follow it. header is
        /// written as it is and must end with its own line break. Rows cover samples 0 to UsedData
        /// inclusive.
        /// </summary>
        public bool SaveData(
      string Filename,
      short TemprangeDecimal,
      DateTime StartDateTime,
      string unit,
      string header)
        {
            StreamWriter streamWriter = (StreamWriter)null;
            // The caller's culture is saved here and restored in the finally block, including when
            // writing throws.
            CultureInfo currentCulture = Application.CurrentCulture;
            Application.CurrentCulture = new CultureInfo("de-DE");
            // The separators come from de-DE, so the time column matches what LoadData parses
            // under the same culture.
            string timeSeparator = Application.CurrentCulture.DateTimeFormat.TimeSeparator;
            string numberDecimalSeparator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string format = "HH:mm:ss";
            try
            {
                streamWriter = new StreamWriter(Filename, false, Encoding.Default);
                streamWriter.WriteLine("[Connect DataFile][1.1]");
                streamWriter.Write(header);
                streamWriter.WriteLine(string.Format("Date:\t{0}", StartDateTime.ToShortDateString()));
                streamWriter.WriteLine(string.Format("Time:\t{0}", StartDateTime.ToString(format)));
                streamWriter.WriteLine(string.Format("Unit:\t{0}", unit));
                streamWriter.WriteLine("Resolution:\t" + this.XResolution.ToString());
                streamWriter.WriteLine(string.Format("Values:\t{0}", this.GraphCount));
                streamWriter.Write("Time\t");
                DiagramControl.GraphProperties[] graphProperties = this.GraphProps;
                // Writes the column header: Time, then each graph's Name, each ending in a tab.
                // LoadData detects this row by "Time\t" and takes the graph names from it.
                for (long index = 0; index < this.GraphCount; ++index)
                    streamWriter.Write(graphProperties[(int)index].Name + "\t");
                streamWriter.WriteLine();
                // Each time cell is hours, minutes and seconds plus a four-digit fraction, written
                // 00:00:03,7000 under de-DE.
                format = "{0:00}"+timeSeparator+"{1:00}"+timeSeparator+"{2:00}" + numberDecimalSeparator + "{3:0000}\t";


                // This is the buffer's absolute start in seconds, which is added to each row's
                // relative time.
                double num1 = (double)this.XOffs * this.XResolution;
                for (long val1_1 = 0; val1_1 <= this.UsedData; ++val1_1)
                {
                    double val1_2 = this.XResolution * (double)val1_1;
                    // Subtracting the seconds, minutes, hours and days from the total leaves the
                    // fraction. Example: 3725.5 s gives 1 h, 2 min, 5 s and fraction 5000, written
                    // 01:02:05,5000.
                    TimeSpan timeSpan = new TimeSpan((long)((val1_2 + num1) * 10000000.0));
                    double num0 = (double)timeSpan.Ticks / 10000000.0;
                    double num2 = (num0 - (double)timeSpan.Seconds);
                    double num3 = num2 - (double)timeSpan.Minutes * 60.0;
                    double num4 = num3 - (double)timeSpan.Hours * 3600.0;
                    long val1_3 = (long)((num4 - (double)timeSpan.Days * 86400.0) * 10000.0);
                    // TotalHours keeps counting past 24, so a recording longer than a day still
                    // has a single hours field.
                    streamWriter.Write(string.Format(format, (long)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds, val1_3));
                    for (long val1_4 = 0; val1_4 < this.GraphCount; ++val1_4)
                    {
                        // The values come from the live buffer, written with one decimal each.
                        double data = this.GetData(val1_4, val1_2);
                        streamWriter.Write(data.ToString("0.0") + "\t");
                    }
                    streamWriter.WriteLine();
                }
                // The dashed line ends the data block; LoadData stops at a line containing ten
                // dashes.
                streamWriter.WriteLine("---------------------------------");
                streamWriter.WriteLine("End of File");
            }
            finally
            {
                Application.CurrentCulture = currentCulture;
                streamWriter.Close();
            }
            return true;
        }

        /// <summary>
        /// Reads the format that SaveData writes, after calling Clear(0, 10, Local). Parsing runs
        /// under de-DE, and every return restores the caller's culture. Returns false for a foreign
        /// or older file, or when there are more columns than graph properties; bad data rows are
        /// skipped.
        /// </summary>
        public bool LoadData(Stream stream, string unit)
        {
            this.Clear(0.0, 10.0, ScaleMode.Local);
            StreamReader streamReader = new StreamReader(stream);
            Console.WriteLine("Start");

            string str2 = streamReader.ReadLine();
            CultureInfo currentCulture = Application.CurrentCulture;
            Application.CurrentCulture = new CultureInfo("de-DE");
            string[] strArray2 = str2.Split(new string[2]
            {
        "]",
        "["
            }, StringSplitOptions.RemoveEmptyEntries);
            // A first line that splits into exactly two bracketed parts must name the format and
            // carry version 1.1 or later. A first line that splits differently is not checked.
            if (strArray2.Length == 2)
            {
                if (!strArray2[0].Contains("Connect DataFile"))
                {
                    Application.CurrentCulture = currentCulture;
                    return false;
                }
                Version version = new Version(1, 1);
                Version fileVersion = Version.Parse(strArray2[1]);
                bool older = fileVersion < version;
                Console.Write("This Version: " + version.ToString() + " File Version: " + fileVersion.ToString() + " Compare: " + older.ToString());
                if (fileVersion < version)
                {
                    Application.CurrentCulture = currentCulture;
                    return false;
                }
            }
            // Reads header lines up to the column header row: date and time are joined and parsed,
            // and Resolution sets XResolution.
            if ((str2 = streamReader.ReadLine()) != null)
            {
                string s = "";
                while (!str2.Contains("Time\t"))
                {
                    if (str2.Contains("Date:"))
                        s += str2.Split(new char[1] { '\t' })[1];
                    if (str2.Contains("Time:"))
                        s = s + " " + str2.Split(new char[1] { '\t' })[1];
                    if (str2.Contains("Date:") || str2.Contains("Time:"))
                    {
                        // Each Date or Time line triggers a parse attempt that overwrites
                        // startDate, so the joined date and time wins, and a failed TryParse
                        // leaves default(DateTime). The two exact patterns accept either a comma
                        // or a dot before the milliseconds.
                        bool flag = DateTime.TryParse(s, Thread.CurrentThread.CurrentCulture, DateTimeStyles.None, out this.startDate);
                        if (!flag)
                        {
                            CultureInfo provider = Thread.CurrentThread.CurrentCulture;
                            if (!DateTime.TryParseExact(s, "dd.MM.yyyy HH:mm:ss,fff", (IFormatProvider)provider, DateTimeStyles.None, out this.startDate))
                                DateTime.TryParseExact(s, "dd.MM.yyyy HH:mm:ss.fff", (IFormatProvider)provider, DateTimeStyles.None, out this.startDate);
                        }
                    }
                    // The unit is only written to the console; it is not compared with the
                    // argument.
                    if (str2.Contains("Unit:"))
                        Console.Write(str2.Split(new char[1] { '\t' })[1] + ":" + unit);
                    if (str2.Contains("Resolution"))
                    {
                        string[] strArray4 = str2.Split(new char[1] { '\t' });
                        // Goes through the XResolution setter, which also rebuilds XFormat.
                        // Decimals with a comma or a dot are both accepted.
                        this.XResolution = this.ParseDoubleInvariantly(strArray4[1]);
                    }
                    if (str2.Contains("Values:"))
                    {
                        string[] strArray4 = str2.Split(new char[1] { '\t' });
                        long.Parse(strArray4[1]);
                    }
                    str2 = streamReader.ReadLine();
                    if (str2 == null)
                        break;
                }
            }
            if (str2.Contains("Time"))
            {
                string[] strArray1 = str2.Split(new char[1] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // graphCount is written directly, not through GraphCount, so tracks and properties
                // allocated earlier stay and must cover every column.
                this.graphCount = (long)(strArray1.Length - 1);
                if (this.graphProperties.Length < this.graphCount)
                {
                    Application.CurrentCulture = currentCulture;
                    return false;
                }
                for (long index = 0; index < (long)(strArray1.Length - 1); ++index)
                    this.graphProperties[(int)index].Name = strArray1[(int)index + 1];
            }
            // Each row is one sample: a time, then one value per graph. Each value is stored
            // through Insert at the row's time in seconds, and a row that fails to parse is
            // skipped.
            while ((str2 = streamReader.ReadLine()) != null)
            {
                try
                {
                    // The separator finishes loading: the X window is refreshed, both axes are
                    // zoomed to full range, and X is put in Manual so the view stays.
                    if (str2.Contains("----------"))
                    {
                        this.UpdateDiagram();
                        this.XZoomFull();
                        this.YZoomFull();
                        this.XScaleMode = ScaleMode.Manual;
                        Application.CurrentCulture = currentCulture;
                        return true;
                    }
                    string[] strArray1 = str2.Split(new string[1] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    TimeSpan timeSpan = TimeSpan.Parse(strArray1[0], Application.CurrentCulture);
                    for (long index = 0; index < (long)(strArray1.Length - 1); ++index)
                    {
                        long num = index + 1L;
                        double y = this.ParseDoubleInvariantly(strArray1[(int)num]);
                        this.Insert(index, timeSpan.TotalSeconds, y);
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            // Finishes the same way when the file ends without a separator.
            this.UpdateDiagram();
            this.XZoomFull();
            this.YZoomFull();
            this.XScaleMode = ScaleMode.Manual;
            Application.CurrentCulture = currentCulture;
            return true;
        }
        #endregion

        #region Properties
        public double CurrentTime
        {
            get => this.currentTime;
            set => this.currentTime = value;
        }

        public double InitialTime
        {
            get => this.initialTime;
            set => this.initialTime = value;
        }

        /// <summary>
        /// When true, the XMin and XMax setters shift the window at constant width instead of
        /// moving one end.
        /// </summary>
        public bool XConstDiff
        {
            get => this.xConstDiff;
            set => this.xConstDiff = value;
        }

        /// <summary>
        /// Also builds XFormat with one decimal per decimal place of the resolution, at most 5.
        /// Example: 0.1 gives {0:0.0} and XDecimal 1, 0.05 gives {0:0.00} and 2, and 1 or more
        /// gives {0:0} and 0.
        /// </summary>
        public double XResolution
        {
            get => this.xResolution;
            set
            {
                this.xResolution = value;
                long num1 = 5;
                this.XFormat = value >= 1.0 ? "" : ".";
                this.XDecimal = 0;
                while (value < 1.0)
                {
                    long num2 = num1;
                    --num1;
                    if (num2 == 0L)
                        break;
                    this.XFormat += "0";
                    ++this.XDecimal;
                    value *= 10.0;
                }
                this.XFormat = "{0:0" + this.XFormat + "}";
            }
        }

        /// <summary>
        /// Applies the same format rule to Y labels. yMinDiff becomes five resolutions, the
        /// smallest window Y zoom-in keeps; 0.1 gives 0.5.
        /// </summary>
        public double YResolution
        {
            get => this.yResolution;
            set
            {
                this.yResolution = value;
                long num1 = 5;
                this.YFormat = value >= 1.0 ? "" : ".";
                this.YDecimal = 0;
                while (value < 1.0)
                {
                    long num2 = num1;
                    --num1;
                    if (num2 == 0L)
                        break;
                    this.YFormat += "0";
                    ++this.YDecimal;
                    value *= 10.0;
                }
                this.YFormat = "{0:0" + this.YFormat + "}";
                this.yMinDiff = this.yResolution * 5.0;
            }
        }

        /// <summary>
        /// Also rebuilds YFormat, the format used by the labels of both Y axes, so whichever of
        /// YResolution and Y2Resolution is set last decides it. y2MinDiff becomes five resolutions.
        /// </summary>
        public double Y2Resolution
        {
            get => this.y2Resolution;
            set
            {
                this.y2Resolution = value;
                long num1 = 5;
                this.YFormat = value >= 1.0 ? "" : ".";
                this.Y2Decimal = 0;
                while (value < 1.0)
                {
                    long num2 = num1;
                    --num1;
                    if (num2 == 0L)
                        break;
                    this.YFormat += "0";
                    ++this.Y2Decimal;
                    value *= 10.0;
                }
                this.YFormat = "{0:0" + this.YFormat + "}";
                this.y2MinDiff = this.y2Resolution * 5.0;
            }
        }

        /// <summary>
        /// Each range setter recomputes its span from the other bound, so setting the minimum and
        /// maximum in either order ends consistent. A zero span makes DiagramRange skip that scroll
        /// bar.
        /// </summary>
        public long XRangeMin
        {
            get => this.xRangeMin;
            set
            {
                this.xRangeMin = value;
                this.xRangeDiff = this.xRangeMax - value;
            }
        }

        public long XRangeMax
        {
            get => this.xRangeMax;
            set
            {
                this.xRangeMax = value;
                this.xRangeDiff = value - this.xRangeMin;
            }
        }

        public double YRangeMin
        {
            get => this.yRangeMin;
            set
            {
                this.yRangeMin = value;
                this.yRangeDiff = this.yRangeMax - value;
            }
        }

        public double YRangeMax
        {
            get => this.yRangeMax;
            set
            {
                this.yRangeMax = value;
                this.yRangeDiff = value - this.yRangeMin;
            }
        }

        public double Y2RangeMin
        {
            get => this.y2RangeMin;
            set
            {
                this.y2RangeMin = value;
                this.y2RangeDiff = this.y2RangeMax - value;
            }
        }

        public double Y2RangeMax
        {
            get => this.y2RangeMax;
            set
            {
                this.y2RangeMax = value;
                this.y2RangeDiff = value - this.y2RangeMin;
            }
        }

        /// <summary>
        /// Takes seconds and stores a sample index, truncated toward zero and clamped to the X
        /// range, then sets the window through SetRange. Example: xResolution 0.1 and XMin 12.5
        /// give 125; with XConstDiff and xDiff 100 the end becomes 225, otherwise the end stays.
        /// </summary>
        public double XMin
        {
            get => (double)this.xMin* this.xResolution;
            set
            {
                double xResolution = this.xResolution;
                long num1 = xResolution > 0.0 ? (long)(value / xResolution) : 0L;
                long num2 = num1;
                if (num1 < this.xRangeMin)
                    num2 = this.xRangeMin;
                long num3 = !this.xConstDiff ? this.xMax : this.xDiff + num2;
                long num4 = num3;
                if (num3 > this.xRangeMax)
                    num4 = this.xRangeMax;
                this.SetRange(num2, num4);
            }
        }

        /// <summary>
        /// Mirrors XMin: clamps the end to xRangeMax and, with XConstDiff, moves the start to keep
        /// the width.
        /// </summary>
        public double XMax
        {
            get => (double)this.xMax*this.xResolution;
            set
            {
                double xResolution = this.xResolution;
                // A resolution of 0 or less falls back to index 1000 here, and to 0 in XMin.
                long num1 = xResolution > 0.0 ? (long)(value / xResolution) : 1000L;
                long num2 = num1;
                if (num1 > this.xRangeMax)
                    num2 = this.xRangeMax;
                long num3 = !this.xConstDiff ? this.xMin : num2 - this.xDiff;
                long num4 = num3;
                if (num3 < this.xRangeMin)
                    num4 = this.xRangeMin;
                this.SetRange(num4, num2);
            }
        }

        /// <summary>
        /// Clamps into the Y range and pushes yMax up if it falls below. Example: range 0..100,
        /// yMax 40 and YMin 60 give 60..60 with yDiff 0, which leaves no primary curve drawn.
        /// </summary>
        public double YMin
        {
            get => this.yMin;
            set
            {
                double num = this.yRangeMin;
                double val1_1 = value > num ? value : num;
                double val1_2 = this.yRangeMax;
                double val2_1 = val1_1 < val1_2 ? val1_1 : val1_2;
                this.yMin = val2_1;
                double val1_3 = this.yMax;
                double val2_2 = val2_1 > val1_3 ? val2_1 : val1_3;
                this.yMax = val2_2;
                this.yDiff = val2_2 - this.yMin;
                this.DiagramResize();
            }
        }

        /// <summary>
        /// Does the same on the secondary axis.
        /// </summary>
        public double Y2Min
        {
            get => this.y2Min;
            set
            {
                double num = this.y2RangeMin;
                double val1_1 = value > num ? value : num;
                double val1_2 = this.y2RangeMax;
                double val2_1 = val1_1 < val1_2 ? val1_1 : val1_2;
                this.y2Min = val2_1;
                double val1_3 = this.y2Max;
                double val2_2 = val2_1 > val1_3 ? val2_1 : val1_3;
                this.y2Max = val2_2;
                this.y2Diff = val2_2 - this.y2Min;
                this.DiagramResize();
            }
        }

        /// <summary>
        /// Clamps into the Y range and pulls yMin down if it lies above.
        /// </summary>
        public double YMax
        {
            get => this.yMax;
            set
            {
                double num = this.yRangeMin;
                double val1_1 = value > num ? value : num;
                double val1_2 = this.yRangeMax;
                double val2_1 = val1_1 < val1_2 ? val1_1 : val1_2;
                this.yMax = val2_1;
                double val1_3 = this.yMin;
                double val2_2 = val1_3 < val2_1 ? val1_3 : val2_1;
                this.yMin = val2_2;
                this.yDiff = val2_1 - val2_2;
                this.DiagramResize();
            }
        }

        public double Y2Max
        {
            get => this.y2Max;
            set
            {
                double num = this.y2RangeMin;
                double val1_1 = value > num ? value : num;
                double val1_2 = this.y2RangeMax;
                double val2_1 = val1_1 < val1_2 ? val1_1 : val1_2;
                this.y2Max = val2_1;
                double val1_3 = this.y2Min;
                double val2_2 = val1_3 < val2_1 ? val1_3 : val2_1;
                this.y2Min = val2_2;
                this.y2Diff = val2_1 - val2_2;
                this.DiagramResize();
            }
        }


        /// <summary>
        /// Gives the offset of the live buffer in samples, not seconds; SaveData multiplies it by
        /// XResolution.
        /// </summary>
        public double XOffs => (double)((DiagramControl.Data)this.data).xOffs;

        /// <summary>
        /// The sample index past which Add and Insert apply MemMode.
        /// </summary>
        public long MaxData
        {
            get => this.maxData;
            set => this.maxData = value;
        }

        public long InitData
        {
            get => this.initData;
            set => this.initData = value;
        }

        /// <summary>
        /// Setting it makes room for that many graphs: default properties, paint order in index
        /// order, and empty (Invalid) tracks as long as the buffer.
        /// </summary>
        public int GraphCount
        {
            get => (int)this.graphCount;
            set
            {
                this.graphCount = value;
                this.graphProperties = new DiagramControl.GraphProperties[value];
                this.paintOrder = new int[value];
                // Data is a struct stored boxed, so the cast gives a copy, and the new tracks
                // reach the field only when that copy is boxed again below. Writes through
                // tracks[i].data need no reboxing, because the arrays are shared.
                DiagramControl.Data data = (DiagramControl.Data)this.data;
                data.tracks = new DiagramControl.DataTrack[value];
                for (int index = 0; index < value; ++index)
                {
                    this.graphProperties[index] = new DiagramControl.GraphProperties() { Index = index };
                    this.paintOrder[index] = index;
                    data.tracks[index] = new DiagramControl.DataTrack();
                    data.tracks[index].data = new DiagramControl.DataPoint[this.curData];
                }
                this.data = (ValueType)data;
                // data2 starts empty, and DataRef shows the first buffer.
                this.data2 = (ValueType)new DiagramControl.Data();
                this.DataRef = this.data;
                this.CurrentDataBuffer = DataBuffer.Data1;
                // These are the averaging accumulators for Add, one slot per graph.
                this.Add_Sum = new float[value];
                this.Add_n = new long[value];
                this.DiagramResize();
            }
        }

        /// <summary>
        /// Switching to Manual shows C and, if the buffer already overflowed in Overwrite mode,
        /// displays the second buffer. Switching to Local shows H, drops the readout and displays
        /// the first buffer. Global changes no button.
        /// </summary>
        public ScaleMode XScaleMode
        {
            get => this.xScaleMode;
            set
            {
                // Setting the current mode again does nothing and raises no event.
                if (this.xScaleMode == value)
                    return;
                this.xScaleMode = value;
                switch (value)
                {
                    case ScaleMode.Manual:
                        this.toolStripButtonHoldContinue.Text = "C";
                        this.toolStripButtonHoldContinue.ToolTipText = "Continue";
                        if (this.maxBufferSizeReached && this.memoryMode == MemoryMode.Overwrite)
                        {
                            this.SetToDataBuffer(DataBuffer.Data2);
                            break;
                        }
                        break;

                    case ScaleMode.Local:
                        this.toolStripButtonHoldContinue.Text = "H";
                        this.toolStripButtonHoldContinue.ToolTipText = "Hold";
                        this.paintInfo = false;
                        this.SetToDataBuffer(DataBuffer.Data1);
                        break;
                }
                if (this.OnXScaleModeChanged == null)
                    return;
                this.OnXScaleModeChanged(this.xScaleMode, true);
            }
        }

        /// <summary>
        /// Unlike XScaleMode, this always raises OnYScaleModeChanged and resizes, even for the
        /// current mode. The G and L buttons mirror the mode, with both unchecked for Manual.
        /// </summary>
        public ScaleMode YScaleMode
        {
            get => this.yScaleMode;
            set
            {
                this.yScaleMode = value;
                switch (value)
                {
                    case ScaleMode.Manual:
                        this.toolStripButtonLocal.Checked = false;
                        this.toolStripButtonGlobal.Checked = false;
                        break;

                    case ScaleMode.Global:
                        this.toolStripButtonLocal.Checked = false;
                        this.toolStripButtonGlobal.Checked = true;
                        break;

                    case ScaleMode.Local:
                        this.toolStripButtonLocal.Checked = true;
                        this.toolStripButtonGlobal.Checked = false;
                        break;
                }
                if (this.OnYScaleModeChanged != null)
                    this.OnYScaleModeChanged(this.yScaleMode, true);
                this.DiagramResize();
            }
        }

        /// <summary>
        /// Works the same way for the secondary axis, with false as the axis flag.
        /// </summary>
        public ScaleMode Y2ScaleMode
        {
            get => this.y2ScaleMode;
            set
            {
                this.y2ScaleMode = value;
                switch (value)
                {
                    case ScaleMode.Manual:
                        this.toolStripButton_Y2local.Checked = false;
                        this.toolStripButton_Y2global.Checked = false;
                        break;

                    case ScaleMode.Global:
                        this.toolStripButton_Y2local.Checked = false;
                        this.toolStripButton_Y2global.Checked = true;
                        break;

                    case ScaleMode.Local:
                        this.toolStripButton_Y2local.Checked = true;
                        this.toolStripButton_Y2global.Checked = false;
                        break;
                }
                if (this.OnYScaleModeChanged != null)
                    this.OnYScaleModeChanged(this.y2ScaleMode, false);
                this.DiagramResize();
            }
        }

        public bool YScaleModeExt
        {
            get => this.yScaleModeExt;
            set
            {
                this.yScaleModeExt = value;
                if (this.OnYScaleModeChanged != null)
                    this.OnYScaleModeChanged(this.yScaleMode, true);
                this.DiagramResize();
            }
        }

        public bool Y2ScaleModeExt
        {
            get => this.y2ScaleModeExt;
            set
            {
                this.y2ScaleModeExt = value;
                if (this.OnYScaleModeChanged != null)
                    this.OnYScaleModeChanged(this.yScaleMode, false);
                this.DiagramResize();
            }
        }

        /// <summary>
        /// Holds indices into GraphProps in drawing order, and a later entry is drawn on top. An
        /// array of the wrong length is ignored.
        /// </summary>
        public int[] PaintOrder
        {
            set
            {
                if ((long)value.Length != this.graphCount)
                    return;
                this.paintOrder = value;
                this.DiagramResize();
            }
        }

        /// <summary>
        /// Stored in samples. SetRange starts its Y fit scan at the larger of this and xMin, so
        /// early samples can be left out of autoscaling.
        /// </summary>
        public double XExcludeRanging
        {
            get => (double)this.xExcludeRanging * this.xResolution;
            set => this.xExcludeRanging = (long)(value / this.xResolution);
        }

        public long XDecimal
        {
            get => this.xDecimal;
            set => this.xDecimal = value;
        }

        public long YDecimal
        {
            get => this.yDecimal;
            set => this.yDecimal = value;
        }

        public long Y2Decimal
        {
            get => this.y2Decimal;
            set => this.y2Decimal = value;
        }

        public Color GridColor
        {
            get => this.gridColor;
            set => this.gridColor = value;
        }

        /// <summary>
        /// Gives the bytes held by all tracks, slots times DataPoint size; MaxMemory adds 20% on
        /// top of MaxData.
        /// </summary>
        public unsafe long CurMemory => (long)this.graphCount * this.curData * (long)sizeof(DataPoint);

        public unsafe long MaxMemory => (long)((double)this.maxData * 1.2 * (double)this.graphCount * (double)sizeof(DataPoint));

        public unsafe long InitMemory => (long)this.graphCount * this.initData * (long)sizeof(DataPoint);

        /// <summary>
        /// Index of the last finished sample; SaveData writes rows up to and including it.
        /// </summary>
        public long UsedData
        {
            get => this.xLastStored;
            set => this.xLastStored = value;
        }


        public bool EnabledHoldContinue
        {
            get => this.toolStripButtonHoldContinue.Enabled;
            set => this.toolStripButtonHoldContinue.Enabled = value;
        }

        /// <summary>
        /// panelX holds the X scroll bar and X toolbar, and panelY holds the primary Y ones.
        /// </summary>
        public bool EnabledXScaling
        {
            get => this.panelX.Enabled;
            set => this.panelX.Enabled = value;
        }

        public bool EnabledYScaling
        {
            get => this.panelY.Enabled;
            set => this.panelY.Enabled = value;
        }

        public bool VisibleXScaling
        {
            get => this.panelX.Visible;
            set => this.panelX.Visible = value;
        }

        public bool VisibleYScaling
        {
            get => this.panelY.Visible;
            set => this.panelY.Visible = value;
        }

        public MemoryMode MemMode
        {
            get => this.memoryMode;
            set => this.memoryMode = value;
        }

        /// <summary>
        /// An array of the wrong length is ignored; a matching one is used as given, not copied.
        /// </summary>
        public DiagramControl.GraphProperties[] GraphProps
        {
            get => this.graphProperties;
            set
            {
                if ((long)value.Length != this.graphCount)
                    return;
                this.graphProperties = value;
                this.DiagramResize();
            }
        }

        /// <summary>
        /// Shows or hides the right-hand panel with the secondary controls. The layout is not
        /// recomputed here, so the right margin (15 pixels with two axes, 5 with one) changes on
        /// the next DiagramResize.
        /// </summary>
        public bool UseOneYAxis
        {
            get => this.useOneYAxis;
            set
            {
                this.panel1.Visible = !value ? true : false;
                this.useOneYAxis = value;
            }

        }
        /// <summary>
        /// Each unit is printed in brackets at the top of its Y axis.
        /// </summary>
        public string PrimaryAxisUnit
        {
            get => this.primaryAxisUnit;
            set => this.primaryAxisUnit = value;
        }
        public string SecondaryAxisUnit
        {
            get => this.secondaryAxisUnit;
            set => this.secondaryAxisUnit = value;
        }
        public DateTime StartDate
        {
            get => this.startDate;
            set => this.startDate = value;
        }
        #endregion

        #region INTERNAL
        /// <summary>
        /// Draws one graph as a polyline within the current window, against the primary or
        /// secondary scale. Narrow windows get one point per sample, and wide ones get up to three
        /// points per pixel column so that peaks survive.
        /// </summary>
        protected void SmartLine(Graphics g, long Index, bool primAxis)
        {

            double yyMin = primAxis ? this.yMin : this.y2Min;
            double yMin2 = primAxis ? this.YYMin : this.YY2Min;
            Point origin = primAxis ? this.Origin : this.Origin2;
            double gyAxis = primAxis ? this.gy : this.gy2;

            // Returns the pixel offset from the origin row, negative upward: (axis minimum −
            // value) × pixels per unit. Example: yMin 0, gy 5 and value 20 give −100, which is 100
            // pixels above the axis. With OnProcessDiagramPaint, the value is mapped first and
            // measured from the mapped minimum.
            Func<long, long> yOffset = pos =>
            {
                double value = (double)((DiagramControl.Data)this.DataRef).tracks[(int)Index].data[(int)pos].value;
                if (this.OnProcessDiagramPaint != null)
                    return (long)((yMin2 - this.OnProcessDiagramPaint(value)) * gyAxis);
                return (long)((yyMin - value) * gyAxis);
            };

            // Drawing stops at the last finished sample, or one earlier when the window is wider
            // than 20 samples.
            long num1 = this.xLastStored;
            if (this.xDiff > 20L)
                --num1;
            Point[] y1;
            long count = 0;
            // With fewer samples than twice the plot width, there is one point per sample, gx
            // pixels apart. Example: xDiff 100 and width 300 give gx 3.
            if (this.xDiff < (long)(DSize.Width << 1))
            {
                y1 = new Point[this.xDiff + 1L];
                for (long index1 = 0; index1 <= this.xDiff; ++index1)
                {
                    long index2 = (long)((double)index1 * this.gx);
                    long xMin = this.xMin;
                    if (xMin + index1 > num1)
                        break;
                    int index3 = (int)index1;
                    y1[index3] = new Point((int)((long)origin.X + index2), (int)((long)origin.Y + yOffset(xMin + index1)));
                    // Points are clamped to one pixel outside the control, so far-off values still
                    // draw a finite line.
                    y1[index3].Y = y1[index3].Y < this.Height + 1 ? y1[index3].Y : this.Height + 1;
                    y1[index3].Y = y1[index3].Y > -1 ? y1[index3].Y : -1;
                    count = index1 + 1L;
                }
            }
            else
            {
                // In wide windows each pixel column gets at most three points, plus the start
                // point.
                y1 = new Point[this.DSize.Width * 3 + 1];
                y1[0] = new Point(origin.X, (int)((long)origin.Y + yOffset(this.xMin)));
                count = 1;
                for (long val1_1 = 0; val1_1 < (long)this.DSize.Width; ++val1_1)
                {
                    long xMin = this.xMin;
                    // The samples of this column run from num1_2 up to, but not including, val1_3.
                    // Example: with gx 0.3 and xMin 0, column 10 covers samples 33 to 35.
                    long num1_2 = (long)((double)val1_1 / this.gx) + xMin;
                    long val1_3 = (long)((double)(val1_1 + 1L) / this.gx) + xMin;
                    if (val1_3 > num1)
                        break;
                    long num1_3 = yOffset(num1_2);
                    long num4_1 = num1_3;
                    long val2_1 = num1_2;
                    long val2_2 = num1_2;
                    try
                    {
                        long index = num1_2;
                        for (; index < val1_3; ++index)
                        {
                            long num5 = yOffset(index);
                            if (num5 > num1_3)
                            {
                                num1_3 = num5;
                                val2_1 = index;
                            }
                            if (num5 < num4_1)
                            {
                                num4_1 = num5;
                                val2_2 = index;
                            }
                        }
                        // If the extremes coincide, or sit at the column bounds as tested here,
                        // only the column end point is added. Otherwise each extreme inside the
                        // column adds a point before it.
                        if (val2_1 == num1_2 && val2_2 == index || val2_2 == num1_2 && val2_1 == index || val2_2 == val2_1)
                        {
                            y1[count] = new Point((int)((long)origin.X + val1_1 + 1L), (int)((long)origin.Y + yOffset(index)));
                            count = count + 1;
                        }
                        else if (val2_1 != num1_2 && val2_1 != index)
                        {
                            // When both extremes lie inside the column, there are two points for
                            // them, then the column end.
                            if (val2_2 != num1_2 && val2_2 != index)
                            {
                                if (val2_1 < val2_2)
                                {
                                    long num3 = val2_1;
                                    val2_1 = val2_2;
                                    val2_2 = num3;
                                }
                                y1[count] = new Point((int)((long)origin.X + val1_1), (int)((long)origin.Y + yOffset(val2_1)));
                                y1[count + 1L] = new Point((int)((long)origin.X + val1_1 + 1L), (int)((long)origin.Y + yOffset(val2_2)));
                                y1[count + 2L] = new Point((int)((long)origin.X + val1_1 + 1L), (int)((long)origin.Y + yOffset(index)));
                                count = count + 3;
                            }
                            else
                            {
                                // When only the larger offset lies inside, its point is added,
                                // then the column end.
                                y1[count] = new Point((int)((long)origin.X + val1_1), (int)((long)origin.Y + yOffset(val2_1)));
                                y1[count + 1L] = new Point((int)((long)origin.X + val1_1 + 1L), (int)((long)origin.Y + yOffset(index)));
                                count = count + 2;
                            }
                        }
                        else
                        {
                            // When only the smaller offset lies inside, it is handled the same
                            // way.
                            y1[count] = new Point((int)((long)origin.X + val1_1), (int)((long)origin.Y + yOffset(val2_2)));
                            y1[count + 1L] = new Point((int)((long)origin.X + val1_1 + 1L), (int)((long)origin.Y + yOffset(index)));
                            count = count + 2;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            // With fewer than three points, nothing is drawn.
            if (count <= 2)
                return;
            Array.Resize<Point>(ref y1, (int)count);
            // The shared pen keeps this width and colour after the call; pictureBox_Paint sets the
            // colour again where it needs it.
            pen.Width = (float)graphProperties[(int)Index].PenWidth;
            pen.Color = graphProperties[(int)Index].PenColor;
            g.DrawLines(pen, y1);
        }

        /// <summary>
        /// Recomputes the whole layout: label strings, plot corners, pixel scales and tick spacing,
        /// then invalidates the picture box. Any change of window, mode or size must pass through
        /// here before a paint shows it.
        /// </summary>
        protected void DiagramResize()
        {
            // Returns early for calls made before the constructor assigns DataRef.
            if (this.DataRef == null)
                return;
            // An inverted window is swapped back.
            if (this.yMin > this.yMax)
            {
                double val1_1 = this.yMin;
                this.yMin = this.yMax;
                this.yMax = val1_1;
            }
            double yMin = this.y2Min;
            double yMax = this.y2Max;
            if (yMin > yMax)
            {
                double val1_3 = this.y2Min;
                this.y2Min = yMax;
                this.y2Max = val1_3;
            }
            // Display limits are refreshed only when the picture is larger than 20 pixels each way
            // and SetRange has cleared empty; otherwise the previous ones stay.
            if (this.pictureBox.Width > 20 && this.pictureBox.Height > 20 && !this.empty)
            {
                // With the mapping callback, only the primary limits are mapped, and the secondary
                // display limits keep their previous values in this branch.
                if (OnProcessDiagramPaint != null)
                {
                    this.YYMin = OnProcessDiagramPaint(this.yMin);
                    this.YYMax = OnProcessDiagramPaint(this.yMax);
                }
                else
                {
                    this.YYMin = this.yMin;
                    this.YY2Min = this.y2Min;
                    this.YYMax = this.yMax;
                    this.YY2Max = this.y2Max;

                }

                this.YYDiff = this.YYMax - this.YYMin;
                this.YY2Diff = this.YY2Max - this.YY2Min;
            }
            // X labels are in seconds, and the maximum label is for xMax + 1.
            this.sx_min = string.Format(this.XFormat, ((double)((DiagramControl.Data)this.DataRef).xOffs + (double)this.xMin)*this.xResolution);
            this.sx_max = string.Format(this.XFormat, ((double)((DiagramControl.Data)this.DataRef).xOffs + (double)(this.xMax + 1)) * this.xResolution);
            this.sy_min = string.Format(this.YFormat, this.YYMin);
            this.sy2_min = string.Format(this.YFormat, this.YY2Min);
            this.sy_max = string.Format(this.YFormat, this.YYMax);
            this.sy2_max = string.Format(this.YFormat, this.YY2Max);

            // The left margin is the wider of the two primary limit labels plus 4, and the X axis
            // sits one label height plus 4 above the bottom. Example: height 320 with 13-pixel
            // labels puts Origin.Y at 303.
            Origin = new Point(TextRenderer.MeasureText(this.sy_max, this.Font));
            Origin2 = new Point(TextRenderer.MeasureText(this.sy2_max, this.Font));
            EndP = new Point(TextRenderer.MeasureText(this.sy_min, this.Font));
            EndP2 = new Point(TextRenderer.MeasureText(this.sy2_min, this.Font));
            if (this.EndP.X > this.Origin.X)
                this.Origin.X = this.EndP.X;
            this.Origin.X += 4;
            this.Origin.Y = this.pictureBox.Height-TextRenderer.MeasureText(this.sx_max, this.Font).Height;
            this.EndP.Y = this.pictureBox.Height - TextRenderer.MeasureText(this.sx_min, this.Font).Height;
            if (this.EndP.Y > this.Origin.Y)
                this.Origin.Y = this.EndP.Y;
            this.Origin.Y -= 4;
            int num;
            if (!this.useOneYAxis)
                num = 15;
            else
                num = 5;
            // The right edge leaves half the last X label plus 15 pixels with two axes, or 5 with
            // one. Example: width 375, a label 30 wide and one axis give 375 − 15 − 5 = 355.
            this.EndP.X = this.pictureBox.Width - (TextRenderer.MeasureText(this.sx_max, this.Font).Width) / 2 -num;
            this.EndP.Y = 5;
            if (this.EndP2.X > this.Origin2.X)
                this.Origin2.X = this.EndP2.X;
            this.Origin2.X += 4;
            this.Origin2.Y = this.pictureBox.Height - TextRenderer.MeasureText(this.sx_max, this.Font).Height;
            this.EndP2.Y = this.pictureBox.Height - TextRenderer.MeasureText(this.sx_min, this.Font).Height;
            if (this.EndP2.Y > this.Origin2.Y)
                this.Origin2.Y = this.EndP2.Y;
            this.Origin2.Y -= 4;
            if (!this.useOneYAxis)
                num = 15;
            else
                num = 5;
            this.EndP2.X = this.pictureBox.Width - (TextRenderer.MeasureText(this.sx_max, this.Font).Width) / 2 - num;
            this.EndP2.Y = 5;
            // gx is pixels per sample, and gy and gy2 are pixels per value unit; a zero span gives
            // 1 so the divisions stay defined.
            this.DSize = new Size(this.EndP.X - this.Origin.X, this.Origin.Y - this.EndP.Y);
            this.gx = this.xDiff <= 0L ? 1.0 : (double)this.DSize.Width / (double)this.xDiff;
            this.gy = this.YYDiff <= 0.0 ? 1.0 : (double)this.DSize.Height / this.YYDiff;
            this.gy2 = this.YY2Diff <= 0.0 ? 1.0 : (double)this.DSize.Height / this.YY2Diff;
            // The first guess is one tick per 1.5 label heights, so 300 pixels with 13-pixel
            // labels give 15 ticks.
            this.yMaxLineCount = (long)((double)this.DSize.Height / (double)TextRenderer.MeasureText(this.sy_min, this.Font).Height / 1.5);
            this.y2MaxLineCount = (long)((double)this.DSize.Height / (double)TextRenderer.MeasureText(this.sy2_min, this.Font).Height / 1.5);
            this.yDist = this.yMaxLineCount == 0L ? 100.0 : this.YYDiff / (double)this.yMaxLineCount;
            this.y2Dist = this.y2MaxLineCount == 0L ? 100.0 : this.YY2Diff / (double)this.y2MaxLineCount;
            // Rounds the tick step up to 1, 2 or 5 times a power of ten, starting from the first
            // decade above a tenth of the resolution. Example: yDist 3.3 with resolution 0.1
            // becomes 5. A step above 500 is left as it is.
            double num1 = 0.001;
            double yResolution = this.yResolution;
            do
            {
                double num2 = num1 * 10.0;
                if (num2 > yResolution)
                {
                    if (this.yDist <= num1)
                    {
                        this.yDist = num1;
                        break;
                    }
                    if (this.yDist <= num1 * 2.0)
                    {
                        this.yDist = num1 * 2.0;
                        break;
                    }
                    if (this.yDist <= num1 * 5.0)
                    {
                        this.yDist = num1 * 5.0;
                        break;
                    }
                }
                num1 = num2;
            }
            while (num1 < 1000.0);
            double num3 = 0.001;
            double y2Resolution = this.y2Resolution;
            do
            {
                double num2 = num3 * 10.0;
                if (num2 > y2Resolution)
                {
                    if (this.y2Dist <= num3)
                    {
                        this.y2Dist = num3;
                        break;
                    }
                    if (this.y2Dist <= num3 * 2.0)
                    {
                        this.y2Dist = num3 * 2.0;
                        break;
                    }
                    if (this.y2Dist <= num3 * 5.0)
                    {
                        this.y2Dist = num3 * 5.0;
                        break;
                    }
                }
                num3 = num2;
            }
            while (num3 < 1000.0);
            // The tick counts follow the rounded step, so a span of 40 with step 5 gives 8.
            this.yMaxLineCount = (long)(this.YYDiff / this.yDist);
            this.y2MaxLineCount = (long)(this.YY2Diff / this.y2Dist);
            // X ticks are spaced by the label width plus 4, times 1.5.
            this.xMaxLineCount = (long)((double)this.DSize.Width / ((double)TextRenderer.MeasureText(this.sx_max, this.Font).Width + 4.0) / 1.5);
            // xDist is in seconds.
            this.xDist = this.xMaxLineCount == 0L ? 100.0 : (double)this.xDiff * this.xResolution / (double)this.xMaxLineCount;
            // Applies the same rounding, up to 50000 seconds. Example: 60 s over 5 ticks gives 12,
            // rounded up to 20, so there are 3 ticks.
            double num4 = 0.001;
            double xResolution = this.xResolution;
            do
            {
                double num2 = num4 * 10.0;
                if (num2 > xResolution)
                {
                    if (this.xDist <= num4)
                    {
                        this.xDist = num4;
                        break;
                    }
                    if (this.xDist <= num4 * 2.0)
                    {
                        this.xDist = num4 * 2.0;
                        break;
                    }
                    if (this.xDist <= num4 * 5.0)
                    {
                        this.xDist = num4 * 5.0;
                        break;
                    }
                }
                num4 = num2;
            }
            while (num4 < 100000.0);
            this.xMaxLineCount = (long)((double)this.xDiff * xResolution / this.xDist);
            this.pictureBox.Invalidate();
        }

        /// <summary>
        /// Sets the scroll bars from the ranges and windows. The Y bars count in resolution steps
        /// and run upside down, with the top meaning the highest value; the X bar counts in
        /// samples. A bar whose range span is zero is left untouched.
        /// </summary>
        protected void DiagramRange()
        {
            try
            {
                if (this.yRangeDiff != 0.0)
                {
                    try
                    {
                        this.vScrollBarY1.Minimum = (int)((long)(this.yRangeMin / this.yResolution));
                        this.vScrollBarY1.Maximum = (int)((long)(this.yRangeMax / this.yResolution));
                    }
                    catch (Exception ex)
                    {
                    }
                    // Example: range −20..100 with resolution 0.1 gives limits −200..1000 and 10
                    // units per value. A window of 10..40 then gives LargeChange 300 and Value
                    // 1000 − 300 − 300 = 400.
                    double num1 = (double)(this.vScrollBarY1.Maximum - this.vScrollBarY1.Minimum) / this.yRangeDiff;
                    this.vScrollBarY1.LargeChange = (int)((long)(this.yDiff * num1));
                    this.vScrollBarY1.Value = (int)((long)this.vScrollBarY1.Maximum - (long)((this.yMin - this.yRangeMin) * num1) - (long)this.vScrollBarY1.LargeChange);
                    long num2 = (long)(this.yDist * num1 / 10.0);
                    // Arrow steps move a tenth of a tick, at least 3 units (2 on the secondary
                    // bar).
                    this.vScrollBarY1.SmallChange = (int)(3L > num2 ? 3L : num2);
                }
                if (this.y2RangeDiff != 0.0)
                {
                    try
                    {
                        this.vScrollBarY2.Minimum = (int)((long)(this.y2RangeMin / this.y2Resolution));
                        this.vScrollBarY2.Maximum = (int)((long)(this.y2RangeMax / this.y2Resolution));
                    }
                    catch (Exception ex)
                    {
                    }
                    double num1 = (double)(this.vScrollBarY2.Maximum - this.vScrollBarY2.Minimum) / this.y2RangeDiff;
                    this.vScrollBarY2.LargeChange = (int)((long)(this.y2Diff * num1));
                    this.vScrollBarY2.Value = (int)((long)this.vScrollBarY2.Maximum - (long)((this.y2Min - this.y2RangeMin) * num1) - (long)this.vScrollBarY2.LargeChange);
                    long num2 = (long)(this.y2Dist * num1 / 10.0);
                    this.vScrollBarY2.SmallChange = (int)(2L > num2 ? 2L : num2);
                }
                if (this.xRangeDiff == 0L)
                    return;
                try
                {
                    this.scrollBarX.Minimum = (int)this.xRangeMin;
                    this.scrollBarX.Maximum = (int)this.xRangeMax;
                }
                catch (Exception ex)
                {
                }
                double num3 = (double)(this.scrollBarX.Maximum - this.scrollBarX.Minimum) / (double)this.xRangeDiff;
                this.scrollBarX.LargeChange = (int)((long)((double)this.xDiff * num3));
                this.scrollBarX.Value = (int)((long)((double)this.xMin * num3));
                // The X arrow step is the visible stored samples relative to the control width,
                // times 10, at least 1. Example: 300 samples at width 443 give 6.
                long num4 = (long)((this.xLastStored >= this.xMax ? this.xMax : this.xLastStored) - this.xMin);
                double num5 = (double)num4 * num3;
                long num6 = (long)(num5 / (double)this.Width * 10.0);
                this.scrollBarX.SmallChange = (int)(1L > num6 ? 1L : num6);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets the X window in sample indices and raises OnXMin and OnXMax with those indices.
        /// Then, per Y scale mode, it fits the Y window to valid samples from graphs that are shown
        /// and have Range set, scanning only stored samples inside the window. Does nothing in the
        /// out-of-memory state.
        /// </summary>
        protected void SetRange(long StartX, long EndX)
        {
            if (this.OutOfMemory)
                return;
            this.xMin = StartX;
            this.xMax = EndX;
            this.xDiff = EndX - StartX;
            if (this.OnXMin != null)
                this.OnXMin((double)StartX, true);
            if (this.OnXMax != null)
                this.OnXMax((double)this.xMax, true);
            // The scan runs from the larger of xExcludeRanging and xMin up to, but not including,
            // the smaller of xLastStored and xMax, and the start is capped at the end. Example:
            // exclude 50, window 0..300 and 200 stored samples give samples 50..199.
            long val1_1 = this.xExcludeRanging > this.xMin ? this.xExcludeRanging : this.xMin;
            long xLastStored = this.xLastStored;
            long xMax = this.xMax;
            long val2_2 = xLastStored < xMax ? xLastStored : xMax;
            long val2_1 = val1_1 < val2_2 ? val1_1 : val2_2;
            bool flag = false;
            if (this.graphProperties != null && this.DataRef != null)
            {
                try
                {
                    switch (this.yScaleMode)
                    {
                        case ScaleMode.Manual:
                            break;

                        // Global only widens the window: values strictly inside the Y range lower
                        // yMin or raise yMax.
                        case ScaleMode.Global:
                            for (long index = 0; index < (long)this.graphCount; ++index)
                            {
                                int val1_3 = (int)index;
                                DiagramControl.GraphProperties graphProperty = this.graphProperties[val1_3];
                                if (graphProperty.ShowGraph && graphProperty.Range && graphProperty.PrimaryYAxis)
                                {
                                    for (long val2_3 = val2_1; val2_3 < val2_2; ++val2_3)
                                    {
                                        int index1 = (int)val2_3;
                                        if (((DiagramControl.Data)this.DataRef).tracks[val1_3].data[index1].state != DataState.Invalid)
                                        {
                                            double val2_4 = (double)((DiagramControl.Data)this.DataRef).tracks[val1_3].data[index1].value;
                                            if (val2_4 < this.yMin && val2_4 < this.yRangeMax && val2_4 > this.yRangeMin)
                                            {
                                                this.yMin = val2_4;
                                                flag = true;
                                            }
                                            if (val2_4 > this.yMax && val2_4 < this.yRangeMax && val2_4 > this.yRangeMin)
                                            {
                                                this.yMax = val2_4;
                                                flag = true;
                                            }
                                        }
                                    }
                                }
                            }
                            // After a change, the limits are clamped and rounded outward: to whole
                            // numbers when yDecimal is 1 or less, otherwise by 0.2. Example:
                            // 7.3..31.6 becomes 6..32.
                            if (flag)
                            {
                                if (this.yMin < this.yRangeMin)
                                    this.yMin = this.yRangeMin;
                                if (this.yMax > this.yRangeMax)
                                    this.yMax = this.yRangeMax;
                                if (this.yDecimal <= 1L)
                                {
                                    this.yMin = (double)(long)(this.yMin - 0.5);
                                    this.yMax = (double)(long)(this.yMax + 0.5);
                                }
                                else
                                {
                                    this.yMin = this.yMin - 0.2;
                                    this.yMax = this.yMax + 0.2;
                                }
                                this.yDiff = this.yMax - this.yMin;
                                if (this.OnYMin != null)
                                    this.OnYMin(this.yMin, true);
                                if (this.OnYMax != null)
                                {
                                    this.OnYMax(this.yMax, true);
                                    break;
                                }
                                break;
                            }
                            break;

                        // Local starts from an inverted window so the scan finds the visible
                        // minimum and maximum, then clamps them and pads by two resolutions;
                        // 12.3..18.9 with resolution 0.1 gives 12.1..19.1. With no valid sample
                        // the result stays inverted (range 0..100 gives 99.8..0.2), and
                        // DiagramResize swaps it.
                        case ScaleMode.Local:
                            this.yMin = this.yRangeMax;
                            this.yMax = this.yRangeMin;
                            for (long index = 0; index < (long)this.graphCount; ++index)
                            {
                                int val1 = (int)index;
                                DiagramControl.GraphProperties graphProperty = this.graphProperties[val1];
                                if (graphProperty.ShowGraph && graphProperty.Range && graphProperty.PrimaryYAxis)
                                {
                                    for (long val2_3 = val2_1; val2_3 < val2_2; ++val2_3)
                                    {
                                        int index1 = (int)val2_3;
                                        if (((DiagramControl.Data)this.DataRef).tracks[val1].data[index1].state != DataState.Invalid)
                                        {
                                            double val2_4 = (double)((DiagramControl.Data)this.DataRef).tracks[val1].data[index1].value;
                                            if (val2_4 < this.yMin && val2_4 < this.yRangeMax && val2_4 > this.yRangeMin)
                                                this.yMin = val2_4;
                                            if (val2_4 > this.yMax && val2_4 < this.yRangeMax && val2_4 > this.yRangeMin)
                                                this.yMax = val2_4;
                                        }
                                    }
                                }
                            }
                            double yMin1 = this.yMin;
                            double yRangeMin1 = this.yRangeMin;
                            double val1_5 = yMin1 > yRangeMin1 ? yMin1 : yRangeMin1;
                            double yRangeMax1 = this.yRangeMax;
                            double y = val1_5 < yRangeMax1 ? val1_5 : yRangeMax1;
                            double yMax1 = this.yMax;
                            double val1_6 = yMax1 > yRangeMin1 ? yMax1 : yRangeMin1;
                            double y2 = val1_6 < yRangeMax1 ? val1_6 : yRangeMax1;
                            double yResolution = this.yResolution * 2.0;
                            double num5 = y - yResolution;
                            this.yMin = num5;
                            double num6 = yResolution + y2;
                            this.yMax = num6;
                            this.yDiff = num6 - num5;
                            if (this.OnYMin != null)
                                this.OnYMin(num5, true);
                            if (this.OnYMax != null)
                            {
                                this.OnYMax(num6, true);
                                break;
                            }
                            break;
                    }
                    // The secondary axis is fitted the same way, from graphs with PrimaryYAxis
                    // false, and only when two axes are in use.
                    if (!this.useOneYAxis)
                    {
                        flag = false;
                        switch (this.y2ScaleMode)
                        {
                            case ScaleMode.Manual:
                                break;

                            case ScaleMode.Global:
                                for (long index = 0; index < (long)this.graphCount; ++index)
                                {
                                    int val1_3 = (int)index;
                                    DiagramControl.GraphProperties graphProperty = this.graphProperties[val1_3];
                                    if (graphProperty.ShowGraph && graphProperty.Range && !graphProperty.PrimaryYAxis)
                                    {
                                        for (long val2_3 = val2_1; val2_3 < val2_2; ++val2_3)
                                        {
                                            int index1 = (int)val2_3;
                                            if (((DiagramControl.Data)this.DataRef).tracks[val1_3].data[index1].state != DataState.Invalid)
                                            {
                                                double val2_4 = (double)((DiagramControl.Data)this.DataRef).tracks[val1_3].data[index1].value;
                                                if (val2_4 < this.y2Min && val2_4 < this.y2RangeMax && val2_4 > this.y2RangeMin)
                                                {
                                                    this.y2Min = val2_4;
                                                    flag = true;
                                                }
                                                if (val2_4 > this.y2Max && val2_4 < this.y2RangeMax && val2_4 > this.y2RangeMin)
                                                {
                                                    this.y2Max = val2_4;
                                                    flag = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (flag)
                                {
                                    if (this.y2Min < this.y2RangeMin)
                                        this.y2Min = this.y2RangeMin;
                                    if (this.y2Max > this.y2RangeMax)
                                        this.y2Max = this.y2RangeMax;
                                    if (this.y2Decimal <= 1L)
                                    {
                                        this.y2Min = (double)(long)(this.y2Min - 0.5);
                                        this.y2Max = (double)(long)(this.y2Max + 0.5);
                                    }
                                    else
                                    {
                                        this.y2Min = this.y2Min - 0.2;
                                        this.y2Max = this.y2Max + 0.2;
                                    }
                                    this.y2Diff = this.y2Max - this.y2Min;
                                    if (this.OnYMin != null)
                                        this.OnYMin(this.y2Min, false);
                                    if (this.OnYMax != null)
                                    {
                                        this.OnYMax(this.y2Max, false);
                                        break;
                                    }
                                    break;
                                }
                                break;

                            case ScaleMode.Local:
                                this.y2Min = this.y2RangeMax;
                                this.y2Max = this.y2RangeMin;
                                for (long index = 0; index < (long)this.graphCount; ++index)
                                {
                                    int val1 = (int)index;
                                    DiagramControl.GraphProperties graphProperty = this.graphProperties[val1];
                                    if (graphProperty.ShowGraph && graphProperty.Range && !graphProperty.PrimaryYAxis)
                                    {
                                        for (long val2_3 = val2_1; val2_3 < val2_2; ++val2_3)
                                        {
                                            int index1 = (int)val2_3;
                                            if (((DiagramControl.Data)this.DataRef).tracks[val1].data[index1].state != DataState.Invalid)
                                            {
                                                double val2_4 = (double)((DiagramControl.Data)this.DataRef).tracks[val1].data[index1].value;
                                                if (val2_4 < this.y2Min && val2_4 < this.y2RangeMax && val2_4 > this.y2RangeMin)
                                                    this.y2Min = val2_4;
                                                if (val2_4 > this.y2Max && val2_4 < this.y2RangeMax && val2_4 > this.y2RangeMin)
                                                    this.y2Max = val2_4;
                                            }
                                        }
                                    }
                                }
                                double y2Min1 = this.y2Min;
                                double y2RangeMin1 = this.y2RangeMin;
                                double val1_5 = y2Min1 > y2RangeMin1 ? y2Min1 : y2RangeMin1;
                                double y2RangeMax1 = this.y2RangeMax;
                                double y = val1_5 < y2RangeMax1 ? val1_5 : y2RangeMax1;
                                double y2Max1 = this.y2Max;
                                double val1_6 = y2Max1 > y2RangeMin1 ? y2Max1 : y2RangeMin1;
                                double y2 = val1_6 < y2RangeMax1 ? val1_6 : y2RangeMax1;
                                double y2Resolution = this.y2Resolution * 2.0;
                                double num6 = y - y2Resolution;
                                this.y2Min = num6;
                                double num7 = y2Resolution + y2;
                                this.y2Max = num7;
                                this.y2Diff = num7 - num6;
                                if (this.OnYMin != null)
                                    this.OnYMin(num6, false);
                                if (this.OnYMax != null)
                                {
                                    this.OnYMax(num7, false);
                                    break;
                                }
                                break;
                        }
                    }

                }
                finally
                {
                }
            }
            // empty is cleared so that DiagramResize refreshes the display limits. Layout runs
            // before DiagramRange because the Y arrow steps use the new tick spacing.
            this.empty = false;
            this.DiagramResize();
            this.DiagramRange();
        }

        /// <summary>
        /// Builds the child controls: a table with the primary Y panel on the left, the plot in the
        /// centre and the secondary Y panel on the right, above a 25-pixel X row. The X and primary
        /// Y buttons have Click handlers, while the secondary buttons are reached by Name through
        /// their toolbars' ItemClicked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DiagramControl));
            this.panelX = new Panel();
            this.scrollBarX = new HScrollBar();
            this.toolStripX = new ToolStrip();
            this.toolStripButtonXZoomIn = new ToolStripButton();
            this.toolStripButtonXZoomOut = new ToolStripButton();
            this.toolStripButtonXZoomFull = new ToolStripButton();
            this.toolStripButtonHoldContinue = new ToolStripButton();
            this.panelY = new Panel();
            this.vScrollBarY1 = new VScrollBar();
            this.toolStripY1Range = new ToolStrip();
            this.toolStripButtonGlobal = new ToolStripButton();
            this.toolStripButtonLocal = new ToolStripButton();
            this.toolStripY1Zoom = new ToolStrip();
            this.toolStripButtonYZoomIn = new ToolStripButton();
            this.toolStripButtonYZoomOut = new ToolStripButton();
            this.toolStripButtonYZoomFull = new ToolStripButton();
            this.pictureBox = new PictureBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.vScrollBarY2 = new VScrollBar();
            this.toolStripY2Range = new ToolStrip();
            this.toolStripButton_Y2global = new ToolStripButton();
            this.toolStripButton_Y2local = new ToolStripButton();
            this.toolStripY2Zoom = new ToolStrip();
            this.toolStripButton_Y2ZoomIn = new ToolStripButton();
            this.toolStripButton_Y2ZoomOut = new ToolStripButton();
            this.toolStripButton_Y2ZoomFull = new ToolStripButton();
            this.panelX.SuspendLayout();
            this.toolStripX.SuspendLayout();
            this.panelY.SuspendLayout();
            this.toolStripY1Range.SuspendLayout();
            this.toolStripY1Zoom.SuspendLayout();
            ((ISupportInitialize)this.pictureBox).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStripY2Range.SuspendLayout();
            this.toolStripY2Zoom.SuspendLayout();
            this.SuspendLayout();
            this.panelX.Controls.Add(this.scrollBarX);
            this.panelX.Controls.Add(this.toolStripX);
            this.panelX.Dock = DockStyle.Fill;
            this.panelX.Location = new Point(3, 335);
            this.panelX.Name = "panelX";
            this.panelX.Size = new Size(437, 19);
            this.panelX.TabIndex = 0;
            this.scrollBarX.Dock = DockStyle.Fill;
            this.scrollBarX.Location = new Point(0, 0);
            this.scrollBarX.Name = "scrollBarX";
            this.scrollBarX.Size = new Size(340, 19);
            this.scrollBarX.TabIndex = 0;
            this.scrollBarX.Scroll += new ScrollEventHandler(this.scrollBarX_Scroll);
            this.toolStripX.AllowMerge = false;
            this.toolStripX.AutoSize = false;
            this.toolStripX.Dock = DockStyle.Right;
            this.toolStripX.Font = new Font("Segoe UI", 8f);
            this.toolStripX.Items.AddRange(new ToolStripItem[4]
            {
        (ToolStripItem) this.toolStripButtonXZoomIn,
        (ToolStripItem) this.toolStripButtonXZoomOut,
        (ToolStripItem) this.toolStripButtonXZoomFull,
        (ToolStripItem) this.toolStripButtonHoldContinue
            });
            this.toolStripX.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStripX.Location = new Point(340, 0);
            this.toolStripX.Name = "toolStripX";
            this.toolStripX.Size = new Size(97, 19);
            this.toolStripX.TabIndex = 2;
            this.toolStripX.Text = "X";
            this.toolStripX.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStripX_ItemClicked);
            this.toolStripButtonXZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonXZoomIn.Image = (Image)resources.GetObject("toolStripButtonXZoomIn.Image");
            this.toolStripButtonXZoomIn.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonXZoomIn.Name = "toolStripButtonXZoomIn";
            this.toolStripButtonXZoomIn.Size = new Size(23, 17);
            this.toolStripButtonXZoomIn.Text = "+";
            this.toolStripButtonXZoomIn.ToolTipText = "X zoom in";
            this.toolStripButtonXZoomIn.Click += new EventHandler(this.toolStripButtonXZoomIn_Click);
            this.toolStripButtonXZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonXZoomOut.Image = (Image)resources.GetObject("toolStripButtonXZoomOut.Image");
            this.toolStripButtonXZoomOut.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonXZoomOut.Name = "toolStripButtonXZoomOut";
            this.toolStripButtonXZoomOut.Size = new Size(23, 17);
            this.toolStripButtonXZoomOut.Text = "-";
            this.toolStripButtonXZoomOut.ToolTipText = "X zoom out";
            this.toolStripButtonXZoomOut.Click += new EventHandler(this.toolStripButtonXZoomOut_Click);
            this.toolStripButtonXZoomFull.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonXZoomFull.Image = (Image)resources.GetObject("toolStripButtonXZoomFull.Image");
            this.toolStripButtonXZoomFull.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonXZoomFull.Name = "toolStripButtonXZoomFull";
            this.toolStripButtonXZoomFull.Size = new Size(27, 17);
            this.toolStripButtonXZoomFull.Text = "<>";
            this.toolStripButtonXZoomFull.ToolTipText = "X full scale";
            this.toolStripButtonXZoomFull.Click += new EventHandler(this.toolStripButtonXZoomFull_Click);
            this.toolStripButtonHoldContinue.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonHoldContinue.Image = (Image)resources.GetObject("toolStripButtonHoldContinue.Image");
            this.toolStripButtonHoldContinue.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonHoldContinue.Name = "toolStripButtonHoldContinue";
            this.toolStripButtonHoldContinue.Size = new Size(23, 17);
            this.toolStripButtonHoldContinue.Text = "H";
            this.toolStripButtonHoldContinue.ToolTipText = "Hold";
            this.toolStripButtonHoldContinue.Click += new EventHandler(this.toolStripButtonHoldContinue_Click);
            this.panelY.Controls.Add(this.vScrollBarY1);
            this.panelY.Controls.Add(this.toolStripY1Range);
            this.panelY.Controls.Add(this.toolStripY1Zoom);
            this.panelY.Dock = DockStyle.Fill;
            this.panelY.Location = new Point(3, 3);
            this.panelY.Name = "panelY";
            this.panelY.Size = new Size(22, 320);
            this.panelY.TabIndex = 1;
            this.vScrollBarY1.Dock = DockStyle.Fill;
            this.vScrollBarY1.Location = new Point(0, 44);
            this.vScrollBarY1.Name = "vScrollBarY1";
            this.vScrollBarY1.Size = new Size(22, 210);
            this.vScrollBarY1.TabIndex = 0;
            this.vScrollBarY1.Scroll += new ScrollEventHandler(this.vScrollBarY1_Scroll);
            this.toolStripY1Range.Items.AddRange(new ToolStripItem[2]
            {
        (ToolStripItem) this.toolStripButtonGlobal,
        (ToolStripItem) this.toolStripButtonLocal
            });
            this.toolStripY1Range.LayoutStyle = ToolStripLayoutStyle.Table;
            this.toolStripY1Range.Location = new Point(0, 0);
            this.toolStripY1Range.Name = "toolStripY1Range";
            this.toolStripY1Range.Size = new Size(22, 44);
            this.toolStripY1Range.TabIndex = 2;
            this.toolStripY1Range.Text = "toolStrip1";
            this.toolStripButtonGlobal.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonGlobal.Image = (Image)resources.GetObject("toolStripButtonGlobal.Image");
            this.toolStripButtonGlobal.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonGlobal.Name = "toolStripButtonGlobal";
            this.toolStripButtonGlobal.Size = new Size(23, 19);
            this.toolStripButtonGlobal.Text = "G";
            this.toolStripButtonGlobal.ToolTipText = "Global";
            this.toolStripButtonGlobal.Click += new EventHandler(this.toolStripButtonGlobal_Click);
            this.toolStripButtonLocal.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonLocal.Image = (Image)resources.GetObject("toolStripButtonLocal.Image");
            this.toolStripButtonLocal.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonLocal.Name = "toolStripButtonLocal";
            this.toolStripButtonLocal.Size = new Size(23, 19);
            this.toolStripButtonLocal.Text = "L";
            this.toolStripButtonLocal.ToolTipText = "Local";
            this.toolStripButtonLocal.Click += new EventHandler(this.toolStripButtonLocal_Click);
            this.toolStripY1Zoom.AllowMerge = false;
            this.toolStripY1Zoom.AutoSize = false;
            this.toolStripY1Zoom.Dock = DockStyle.Bottom;
            this.toolStripY1Zoom.Font = new Font("Segoe UI", 8f);
            this.toolStripY1Zoom.Items.AddRange(new ToolStripItem[3]
            {
        (ToolStripItem) this.toolStripButtonYZoomIn,
        (ToolStripItem) this.toolStripButtonYZoomOut,
        (ToolStripItem) this.toolStripButtonYZoomFull
            });
            this.toolStripY1Zoom.LayoutStyle = ToolStripLayoutStyle.Table;
            this.toolStripY1Zoom.Location = new Point(0, 254);
            this.toolStripY1Zoom.Name = "toolStripY1Zoom";
            this.toolStripY1Zoom.Size = new Size(22, 66);
            this.toolStripY1Zoom.TabIndex = 1;
            this.toolStripY1Zoom.Text = "Y";
            this.toolStripY1Zoom.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStripY1Zoom_ItemClicked);
            this.toolStripButtonYZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonYZoomIn.Image = (Image)resources.GetObject("toolStripButtonYZoomIn.Image");
            this.toolStripButtonYZoomIn.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonYZoomIn.Name = "toolStripButtonYZoomIn";
            this.toolStripButtonYZoomIn.Size = new Size(23, 17);
            this.toolStripButtonYZoomIn.Text = "+";
            this.toolStripButtonYZoomIn.ToolTipText = "Y zoom in";
            this.toolStripButtonYZoomIn.Click += new EventHandler(this.toolStripButtonYZoomIn_Click);
            this.toolStripButtonYZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonYZoomOut.Image = (Image)resources.GetObject("toolStripButtonYZoomOut.Image");
            this.toolStripButtonYZoomOut.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonYZoomOut.Name = "toolStripButtonYZoomOut";
            this.toolStripButtonYZoomOut.Size = new Size(23, 17);
            this.toolStripButtonYZoomOut.Text = "-";
            this.toolStripButtonYZoomOut.ToolTipText = "Y zoom out";
            this.toolStripButtonYZoomOut.Click += new EventHandler(this.toolStripButtonYZoomOut_Click);
            this.toolStripButtonYZoomFull.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonYZoomFull.Image = (Image)resources.GetObject("toolStripButtonYZoomFull.Image");
            this.toolStripButtonYZoomFull.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonYZoomFull.Name = "toolStripButtonYZoomFull";
            this.toolStripButtonYZoomFull.Size = new Size(27, 17);
            this.toolStripButtonYZoomFull.Text = "<>";
            this.toolStripButtonYZoomFull.ToolTipText = "Y full scale";
            this.toolStripButtonYZoomFull.Click += new EventHandler(this.toolStripButtonYZoomFull_Click);
            this.pictureBox.Cursor = Cursors.Hand;
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.Location = new Point(31, 3);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(375, 320);
            this.pictureBox.TabIndex = 2;
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new PaintEventHandler(this.pictureBox_Paint);
            this.pictureBox.MouseClick += new MouseEventHandler(this.pictureBox_MouseClick);
            this.pictureBox.Resize += new EventHandler(this.pictureBox_Resize);
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelX, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tableLayoutPanel1.Size = new Size(443, 357);
            this.tableLayoutPanel1.TabIndex = 3;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28f));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28f));
            this.tableLayoutPanel2.Controls.Add(this.panel1, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelY, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.Size = new Size(437, 326);
            this.tableLayoutPanel2.TabIndex = 0;
            this.panel1.Controls.Add(this.vScrollBarY2);
            this.panel1.Controls.Add(this.toolStripY2Range);
            this.panel1.Controls.Add(this.toolStripY2Zoom);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(412, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(22, 320);
            this.panel1.TabIndex = 3;
            this.vScrollBarY2.Dock = DockStyle.Fill;
            this.vScrollBarY2.Location = new Point(0, 44);
            this.vScrollBarY2.Name = "vScrollBarY2";
            this.vScrollBarY2.Size = new Size(22, 210);
            this.vScrollBarY2.TabIndex = 0;
            this.vScrollBarY2.Scroll += new ScrollEventHandler(this.vScrollBarY2_Scroll);
            this.toolStripY2Range.Items.AddRange(new ToolStripItem[2]
            {
        (ToolStripItem) this.toolStripButton_Y2global,
        (ToolStripItem) this.toolStripButton_Y2local
            });
            this.toolStripY2Range.LayoutStyle = ToolStripLayoutStyle.Table;
            this.toolStripY2Range.Location = new Point(0, 0);
            this.toolStripY2Range.Name = "toolStripY2Range";
            this.toolStripY2Range.Size = new Size(22, 44);
            this.toolStripY2Range.TabIndex = 2;
            this.toolStripY2Range.Text = "toolStrip1";
            this.toolStripY2Range.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStripY2Range_ItemClicked);
            this.toolStripButton_Y2global.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Y2global.Image = (Image)resources.GetObject("toolStripButton_Y2global.Image");
            this.toolStripButton_Y2global.ImageTransparentColor = Color.Magenta;
            this.toolStripButton_Y2global.Name = "toolStripButton_Y2global";
            this.toolStripButton_Y2global.Size = new Size(23, 19);
            this.toolStripButton_Y2global.Text = "G";
            this.toolStripButton_Y2global.ToolTipText = "Global";
            this.toolStripButton_Y2local.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Y2local.Image = (Image)resources.GetObject("toolStripButton_Y2local.Image");
            this.toolStripButton_Y2local.ImageTransparentColor = Color.Magenta;
            this.toolStripButton_Y2local.Name = "toolStripButton_Y2local";
            this.toolStripButton_Y2local.Size = new Size(23, 19);
            this.toolStripButton_Y2local.Text = "L";
            this.toolStripButton_Y2local.ToolTipText = "Local";
            this.toolStripY2Zoom.AllowMerge = false;
            this.toolStripY2Zoom.AutoSize = false;
            this.toolStripY2Zoom.Dock = DockStyle.Bottom;
            this.toolStripY2Zoom.Font = new Font("Segoe UI", 8f);
            this.toolStripY2Zoom.Items.AddRange(new ToolStripItem[3]
            {
        (ToolStripItem) this.toolStripButton_Y2ZoomIn,
        (ToolStripItem) this.toolStripButton_Y2ZoomOut,
        (ToolStripItem) this.toolStripButton_Y2ZoomFull
            });
            this.toolStripY2Zoom.LayoutStyle = ToolStripLayoutStyle.Table;
            this.toolStripY2Zoom.Location = new Point(0, 254);
            this.toolStripY2Zoom.Name = "toolStripY2Zoom";
            this.toolStripY2Zoom.RightToLeft = RightToLeft.No;
            this.toolStripY2Zoom.Size = new Size(22, 66);
            this.toolStripY2Zoom.TabIndex = 1;
            this.toolStripY2Zoom.Text = "Y";
            this.toolStripY2Zoom.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStripY2Zoom_ItemClicked);
            this.toolStripButton_Y2ZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Y2ZoomIn.Image = (Image)resources.GetObject("toolStripButton_Y2ZoomIn.Image");
            this.toolStripButton_Y2ZoomIn.ImageTransparentColor = Color.Magenta;
            this.toolStripButton_Y2ZoomIn.Name = "toolStripButton_Y2ZoomIn";
            this.toolStripButton_Y2ZoomIn.Size = new Size(23, 17);
            this.toolStripButton_Y2ZoomIn.Text = "+";
            this.toolStripButton_Y2ZoomIn.ToolTipText = "Y zoom in";
            this.toolStripButton_Y2ZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Y2ZoomOut.Image = (Image)resources.GetObject("toolStripButton_Y2ZoomOut.Image");
            this.toolStripButton_Y2ZoomOut.ImageTransparentColor = Color.Magenta;
            this.toolStripButton_Y2ZoomOut.Name = "toolStripButton_Y2ZoomOut";
            this.toolStripButton_Y2ZoomOut.Size = new Size(23, 17);
            this.toolStripButton_Y2ZoomOut.Text = "-";
            this.toolStripButton_Y2ZoomOut.ToolTipText = "Y zoom out";
            this.toolStripButton_Y2ZoomFull.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Y2ZoomFull.Image = (Image)resources.GetObject("toolStripButton_Y2ZoomFull.Image");
            this.toolStripButton_Y2ZoomFull.ImageTransparentColor = Color.Magenta;
            this.toolStripButton_Y2ZoomFull.Name = "toolStripButton_Y2ZoomFull";
            this.toolStripButton_Y2ZoomFull.Size = new Size(27, 17);
            this.toolStripButton_Y2ZoomFull.Text = "<>";
            this.toolStripButton_Y2ZoomFull.ToolTipText = "Y full scale";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DiagramControl";
            this.Size = new Size(443, 357);
            this.panelX.ResumeLayout(false);
            this.toolStripX.ResumeLayout(false);
            this.toolStripX.PerformLayout();
            this.panelY.ResumeLayout(false);
            this.panelY.PerformLayout();
            this.toolStripY1Range.ResumeLayout(false);
            this.toolStripY1Range.PerformLayout();
            this.toolStripY1Zoom.ResumeLayout(false);
            this.toolStripY1Zoom.PerformLayout();
            ((ISupportInitialize)this.pictureBox).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStripY2Range.ResumeLayout(false);
            this.toolStripY2Range.PerformLayout();
            this.toolStripY2Zoom.ResumeLayout(false);
            this.toolStripY2Zoom.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Turns commas into dots, so 1,5 and 1.5 both read as 1.5. A value with grouping
        /// separators then fails to parse and throws FormatException.
        /// </summary>
        private double ParseDoubleInvariantly(string s)
        {
            s = s.Replace(",", ".");
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The finally block calls base.Dispose(true) even when components is null, because a
        /// return inside try still runs it.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components == null)
                        return;
                    this.components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
        #endregion
        #endregion
        #region event
        /// <summary>
        /// In these events the flag is true for X and for the primary Y axis, and false for the
        /// secondary Y axis.
        /// </summary>
        public delegate void ScaleModeChangedEventHandler(
            ScaleMode sm,
            [MarshalAs(UnmanagedType.U1)] bool xaxis
        );

        public delegate void ValueChangedEventHandler(
            double val,
            [MarshalAs(UnmanagedType.U1)] bool xaxis
        );
        #endregion
    }
}
