namespace Diagram
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    partial class DiagramControl
    {
        private const string BinaryFileTag = "[Connect BinaryFile][1.0]";

        /// <summary>
        /// Data2 freezes a deep copy of the live buffer and shows it, so a held view stays put
        /// while Overwrite cuts the live data away; Data1 shows the live buffer again.
        /// </summary>
        public void SetToDataBuffer(DataBuffer buffer)
        {
            this.CurrentDataBuffer = buffer;
            if (buffer == DataBuffer.Data2)
            {
                DiagramControl.Data source = (DiagramControl.Data)this.data;
                DiagramControl.Data copy = new DiagramControl.Data();
                copy.xOffs = source.xOffs;
                if (source.tracks != null)
                {
                    copy.tracks = new DiagramControl.DataTrack[source.tracks.Length];
                    for (int index = 0; index < source.tracks.Length; ++index)
                    {
                        copy.tracks[index] = new DiagramControl.DataTrack();
                        copy.tracks[index].LastIndex = source.tracks[index].LastIndex;
                        copy.tracks[index].data = (DiagramControl.DataPoint[])source.tracks[index].data.Clone();
                    }
                }
                this.data2 = (ValueType)copy;
                this.DataRef = this.data2;
            }
            else
                this.DataRef = this.data;
            this.DiagramResize();
        }

        /// <summary>
        /// Stops taking samples until CheckOutOfMemory finds the buffer smaller again.
        /// </summary>
        protected void SetOutOfMemory()
        {
            this.OutOfMemory = true;
            this.LastCurMemory = this.CurMemory;
            if (this.OnOutOfMemory != null)
                this.OnOutOfMemory(this, new EventArgs());
            this.pictureBox.Invalidate();
        }

        /// <summary>
        /// In Overwrite mode the samples beyond maxData are made room for by cutting the oldest
        /// away in whole dataStep blocks; xOffs counts them, so times stay absolute. In Global mode
        /// the X window then grows to the newest sample. Last, the scroll bars follow.
        /// </summary>
        protected void CutAway()
        {
            if (this.memoryMode == MemoryMode.Overwrite && this.maxData > 0L && this.xLast > this.maxData && !this.OutOfMemory)
            {
                long cut = ((this.xLast - this.maxData) / this.dataStep + 1L) * this.dataStep;
                if (cut > this.curData)
                    cut = this.curData;
                bool live = this.DataRef == this.data;
                DiagramControl.Data data = (DiagramControl.Data)this.data;
                for (long index = 0; index < this.graphCount; ++index)
                {
                    DiagramControl.DataTrack track = data.tracks[(int)index];
                    Array.Copy(track.data, cut, track.data, 0L, this.curData - cut);
                    for (long index1 = this.curData - cut; index1 < this.curData; ++index1)
                        track.data[(int)index1].state = DataState.Invalid;
                    track.LastIndex = Math.Max(0L, track.LastIndex - cut);
                }
                data.xOffs += cut;
                this.data = (ValueType)data;
                if (live)
                    this.DataRef = this.data;
                this.xLast -= cut;
                this.xLastStored = Math.Max(0L, this.xLastStored - cut);
                this.XRangeMax = Math.Max(this.xRangeMin, this.xRangeMax - cut);
                if (live)
                    this.SetRange(Math.Max(this.xRangeMin, this.xMin - cut), Math.Max(this.xRangeMin, this.xMax - cut));
            }
            if (this.xScaleMode == ScaleMode.Global && this.xLastStored > this.xRangeMax)
            {
                this.XRangeMax = this.xLastStored;
                this.SetRange(this.xRangeMin, this.xRangeMax);
            }
            this.DiagramRange();
            this.pictureBox.Invalidate();
        }

        /// <summary>
        /// Drops all samples and starts again at time 0 with the window xMin..xMax (seconds) in the
        /// given X mode. The tracks keep graphCount and start with initData samples.
        /// </summary>
        public void Clear(double xMin, double xMax, ScaleMode mode)
        {
            DiagramControl.Data data = new DiagramControl.Data();
            data.tracks = new DiagramControl.DataTrack[this.graphCount];
            for (long index = 0; index < this.graphCount; ++index)
            {
                data.tracks[(int)index] = new DiagramControl.DataTrack();
                data.tracks[(int)index].data = new DiagramControl.DataPoint[0];
            }
            this.data = (ValueType)data;
            this.data2 = (ValueType)new DiagramControl.Data();
            this.DataRef = this.data;
            this.CurrentDataBuffer = DataBuffer.Data1;
            this.Add_Sum = new float[this.graphCount];
            this.Add_n = new long[this.graphCount];
            this.curData = 0L;
            this.xLast = 0L;
            this.xLastStored = 0L;
            this.maxBufferSizeReached = false;
            // The buffer is released, so an out-of-memory state ends here.
            this.CheckOutOfMemory();
            this.paintInfo = false;
            this.empty = true;
            this.AllocMem(this.initData);
            this.xRangeMin = 0L;
            this.XRangeMax = (long)(xMax / this.xResolution);
            this.XScaleMode = mode;
            this.SetRange((long)(xMin / this.xResolution), this.xRangeMax);
        }

        /// <summary>
        /// A click in the plot shows the values at that time, another click elsewhere moves the
        /// readout there; a click outside the plot hides it.
        /// </summary>
        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            this.paintInfo = e.X >= this.Origin.X && e.X <= this.EndP.X && e.Y >= this.EndP.Y && e.Y <= this.Origin.Y;
            this.pInfo = e.Location;
            this.pictureBox.Invalidate();
        }

        /// <summary>
        /// Writes the graphs (their type id from graphTypeIds by local name, -1 if it has none,
        /// names, colour, width, axis) and samples 0 to UsedData with their states.
        /// </summary>
        public bool SaveDataToBinary(string Filename, DateTime StartDateTime, Dictionary<string, int> graphTypeIds)
        {
            DiagramControl.Data data = (DiagramControl.Data)this.data;
            long count = Math.Min(this.xLastStored + 1L, this.curData);
            using (BinaryWriter writer = new BinaryWriter(File.Create(Filename)))
            {
                writer.Write(BinaryFileTag);
                writer.Write(StartDateTime.Ticks);
                writer.Write(this.xResolution);
                writer.Write(this.GraphCount);
                for (int index = 0; index < this.GraphCount; ++index)
                {
                    DiagramControl.GraphProperties props = this.graphProperties[index];
                    int id;
                    writer.Write(graphTypeIds != null && graphTypeIds.TryGetValue(props.LocalName, out id) ? id : -1);
                    writer.Write(props.Name);
                    writer.Write(props.LocalName);
                    writer.Write(props.PenColor.ToArgb());
                    writer.Write(props.PenWidth);
                    writer.Write(props.PrimaryYAxis);
                    writer.Write(props.ShowGraph);
                }
                writer.Write(data.xOffs);
                writer.Write(count);
                for (int index = 0; index < this.GraphCount; ++index)
                {
                    for (long index1 = 0; index1 < count; ++index1)
                    {
                        writer.Write(data.tracks[index].data[(int)index1].value);
                        writer.Write((byte)data.tracks[index].data[(int)index1].state);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads a file written by SaveDataToBinary and shows it at full scale with X held. A
        /// graph whose type id is in graphTypeIds takes that entry's local name.
        /// </summary>
        public bool LoadDataFromBinary(Stream stream, Dictionary<string, int> graphTypeIds)
        {
            BinaryReader reader = new BinaryReader(stream);
            if (reader.ReadString() != BinaryFileTag)
                return false;
            this.StartDate = new DateTime(reader.ReadInt64());
            this.XResolution = reader.ReadDouble();
            int graphs = reader.ReadInt32();
            this.GraphCount = graphs;
            for (int index = 0; index < graphs; ++index)
            {
                DiagramControl.GraphProperties props = this.graphProperties[index];
                int id = reader.ReadInt32();
                props.Name = reader.ReadString();
                props.LocalName = reader.ReadString();
                if (graphTypeIds != null)
                {
                    foreach (KeyValuePair<string, int> pair in graphTypeIds)
                    {
                        if (pair.Value == id)
                            props.LocalName = pair.Key;
                    }
                }
                props.PenColor = System.Drawing.Color.FromArgb(reader.ReadInt32());
                props.PenWidth = reader.ReadInt32();
                props.PrimaryYAxis = reader.ReadBoolean();
                props.ShowGraph = reader.ReadBoolean();
            }
            this.Clear(0.0, 10.0, ScaleMode.Local);
            long xOffs = reader.ReadInt64();
            long count = reader.ReadInt64();
            this.AllocMem(count);
            DiagramControl.Data data = (DiagramControl.Data)this.data;
            data.xOffs = xOffs;
            for (int index = 0; index < graphs; ++index)
            {
                DiagramControl.DataTrack track = data.tracks[index];
                for (long index1 = 0; index1 < count; ++index1)
                {
                    track.data[(int)index1].value = reader.ReadSingle();
                    track.data[(int)index1].state = (DataState)reader.ReadByte();
                }
                track.LastIndex = Math.Max(0L, count - 1L);
            }
            this.data = (ValueType)data;
            this.DataRef = this.data;
            this.xLast = this.xLastStored = Math.Max(0L, count - 1L);
            this.XRangeMax = Math.Max(this.xRangeMax, this.xLastStored);
            this.UpdateDiagram();
            this.XZoomFull();
            this.YZoomFull();
            this.XScaleMode = ScaleMode.Manual;
            return true;
        }
    }
}
