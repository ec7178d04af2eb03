/*
 * Two dockable tool windows show data pulled from an imaging filter graph object. ToolPerfCheck
 * keeps a leading sum row, 30 filter rows, one row per processing operation and a MainTimer row.
 * Each call to Jetzt measures the wall-clock time since the previous call, turns the times the
 * graph reports into smoothed percentages of that interval, and refreshes the labels and the green
 * bars. ToolGraph asks the graph for each operation's successors, builds a tree from operation 0
 * and draws it top-down, splitting each node's width evenly among its children. Neither window
 * shows data until Init has run, and both remember their visibility across HideExt and ShowExt.
 */
using System;

namespace DordeLio
{
    public class ToolPerfCheck : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public bool OldVisible;

        /// <summary>
        /// Number of rows: the sum row, the filter rows, one row per operation and the MainTimer
        /// row.
        /// </summary>
        protected int Count;
        protected int CountMiralorFilters, CountImgProcOperations;
        protected System.Windows.Forms.Label[] LabelsName;
        protected System.Windows.Forms.Label[] LabelsValue;
        protected System.Windows.Forms.Label[] LabelsPixel;
        /// <summary>
        /// Smoothed percentage per row. Index 0 holds the sum, and a negative value at any other
        /// index means that row is hidden.
        /// </summary>
        protected float[] Values;
        protected short[] Pixels;
        protected System.Drawing.Point pixelLocation;
        protected System.Drawing.Brush brushFore, brushBack;
        protected System.Drawing.Pen pen;
        /// <summary>
        /// Time of the previous Jetzt call. Span is the milliseconds elapsed since then, and every
        /// SetValue divides by it.
        /// </summary>
        protected DateTime Time;
        protected float Span;
        /// <summary>
        /// Vertical pitch of a row in pixels, shared by label layout and bar painting.
        /// </summary>
        protected int hs;

        protected DordeLio.FilterGraph.TDordeLioFilterGraph ImagerFG;
        /// <summary>
        /// Visibility saved by HideExt, so ShowExt only reopens a window that was open before.
        /// </summary>
        protected bool MustRestore;

        private System.Windows.Forms.PictureBox pictureBoxGauge;
        private System.Windows.Forms.Panel panelLabels;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Labels and arrays are only built by Init. If construction fails, the partly built form
        /// is disposed and the exception is rethrown.
        /// </summary>
        public ToolPerfCheck(DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG)
        {
            try
            {
                InitializeComponent();

                this.ImagerFG = imagerFG;

                LabelsName = null;
                LabelsValue = null;
                Values = null;
                Pixels = null;
                this.PixelLocation = new System.Drawing.Point(0, 0);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Init()
        {
            CountMiralorFilters = 30;
            CountImgProcOperations = ImagerFG.GetOperationsCount();
            // The 2 extra rows are the Sum row at index 0 and the MainTimer row at the end. For
            // example, with 5 operations Count is 37: row 0 is Sum, rows 1-30 are filters, rows
            // 31-35 are operations and row 36 is MainTimer.
            Count = CountImgProcOperations + CountMiralorFilters + 2;

            // Shared-time measurement for each filter is switched on or off to match the window's
            // visibility at the moment Init runs.
            OldVisible = Visible;
            for (int i = 0; i < CountMiralorFilters; ++i)
                ImagerFG.EnableMiralorFilterSharedTime((ushort)i, Visible);

            // Old labels are disposed before their arrays are dropped. Disposing a WinForms
            // control also removes it from its parent panel, so repeated Init calls do not pile up
            // labels.
            if (LabelsName != null)
                foreach (System.Windows.Forms.Label l in LabelsName) if (l != null) l.Dispose();
            if (LabelsValue != null)
                foreach (System.Windows.Forms.Label l in LabelsValue) if (l != null) l.Dispose();
            if (LabelsPixel != null)
                foreach (System.Windows.Forms.Label l in LabelsPixel) if (l != null) l.Dispose();

            LabelsName = null;
            LabelsValue = null;
            LabelsPixel = null;
            Values = null;
            Pixels = null;

            int cnt = Count;
            if (LabelsName != null) LabelsName = null;
            LabelsName = new System.Windows.Forms.Label[cnt];
            if (LabelsValue != null) LabelsValue = null;
            LabelsValue = new System.Windows.Forms.Label[cnt];
            if (LabelsPixel != null) LabelsPixel = null;
            LabelsPixel = new System.Windows.Forms.Label[cnt];
            if (Values != null) Values = null;
            Values = new float[cnt];
            if (Pixels != null) Pixels = null;
            Pixels = new short[cnt];

            // Rows start at y 10 and step by 20 pixels: 10, 30, 50 and so on.
            hs = 20;
            this.SuspendLayout();
            for (int i = 0; i < Count; ++i)
            {
                LabelsName[i] = new System.Windows.Forms.Label();
                LabelsValue[i] = new System.Windows.Forms.Label();
                LabelsPixel[i] = new System.Windows.Forms.Label();

                LabelsName[i].AutoSize = true;
                LabelsValue[i].AutoSize = true;
                LabelsPixel[i].AutoSize = true;

                // Columns are name at x 4, pixel at x 164 and value at x 214, so the pixel column
                // sits between the name and the value.
                LabelsName[i].Location = new System.Drawing.Point(4, hs * i + 10);
                LabelsValue[i].Location = new System.Drawing.Point(214, hs * i + 10);
                LabelsPixel[i].Location = new System.Drawing.Point(164, hs * i + 10);

                LabelsName[i].Name = "LabelName" + i;
                LabelsValue[i].Name = "LabelValue" + i;
                LabelsPixel[i].Name = "LabelPixel" + i;

                // Tab order runs through all names first, then all values, then all pixels.
                LabelsName[i].TabIndex = i;
                LabelsValue[i].TabIndex = Count + i;
                LabelsPixel[i].TabIndex = Count * 2 + i;

                LabelsName[i].Text = LabelsName[i].Name;
                LabelsValue[i].Text = "0";
                LabelsPixel[i].Text = "0";

                panelLabels.Controls.Add(LabelsName[i]);
                panelLabels.Controls.Add(LabelsValue[i]);
                panelLabels.Controls.Add(LabelsPixel[i]);
            }
            // The first sizing fits every row; LabelsShow later shrinks the height to the visible
            // rows only.
            this.Height = LabelsName[Count - 1].Bottom + 40;
            this.ResumeLayout(false);
            this.PerformLayout();

            System.Drawing.Color c;
            c = System.Drawing.Color.Green;
            brushFore = new System.Drawing.SolidBrush(c);
            c = this.BackColor;
            brushBack = new System.Drawing.SolidBrush(c);
            c = System.Drawing.Color.White;
            pen = new System.Drawing.Pen(c, 1);
            pictureBoxGauge.Image = new System.Drawing.Bitmap(pictureBoxGauge.Width, pictureBoxGauge.Height);

            // SetName adds 1 to its index, so external index 0 lands on row 1 and row 0 stays the
            // Sum row.
            LabelsName[0].Text = "Sum";
            int l0 = 0;
            for (; l0 < CountMiralorFilters; ++l0)
                SetName(l0, ImagerFG.FilterName((ushort)(l0 + 2)));
            // l0 continues from CountMiralorFilters, so the operation rows follow the filter rows
            // directly. After the loop, l0 points at the MainTimer slot.
            for (int l1 = 0; l1 < CountImgProcOperations; ++l0, ++l1)
                SetName(l0, ImagerFG.GetOperationsName(l1));
            // After both loops l0 equals 30 plus the operation count, which SetName maps to row
            // Count-1.
            SetName(l0, "MainTimer");
        }

        /// <summary>
        /// Packs the visible rows into consecutive slots from the top and resizes the window to end
        /// 40 pixels below the last one.
        /// </summary>
        public void LabelsShow()
        {
            if (LabelsName != null)
            {
                int j = 0;
                int last = 0;
                this.SuspendLayout();
                for (int i = 0; i < Count; ++i)
                {
                    // Row 0 is always shown; any other row is shown only while its smoothed value
                    // is nonnegative.
                    if (i == 0 || Values[i] >= 0)
                    {
                        LabelsName[i].Location = new System.Drawing.Point(4, hs * j + 10);
                        LabelsValue[i].Location = new System.Drawing.Point(214, hs * j + 10);
                        LabelsPixel[i].Location = new System.Drawing.Point(164, hs * j + 10);
                        ++j;
                        last = i;
                    }
                    else
                    {
                        // SetValue has already hidden these labels; they are only parked at the
                        // origin.
                        LabelsName[i].Location = new System.Drawing.Point(0, 0);
                        LabelsValue[i].Location = new System.Drawing.Point(0, 0);
                        LabelsPixel[i].Location = new System.Drawing.Point(0, 0);
                    }
                }
                this.Height = LabelsName[last].Bottom + 40;
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Hides Control.Update. It recomputes row 0 as the sum of rows 1 to Count-1, MainTimer
        /// included, then forces an immediate repaint of the labels and queues a repaint of the
        /// bars.
        /// </summary>
        public void Update()
        {
            if (LabelsValue != null)
            {
                Values[0] = 0;
                for (int i = 1; i < Count; ++i)
                    Values[0] += Values[i];
                LabelsValue[0].Text = Values[0].ToString("F2") + "%";
                base.Update();
                pictureBoxGauge.Invalidate();
            }
        }

        /// <summary>
        /// Names external row index (index+1). Out-of-range indexes are ignored. Resetting the
        /// value to 0 makes the row count as visible.
        /// </summary>
        public void SetName(int index, string name)
        {
            ++index;
            if (index < Count)
            {
                LabelsName[index].Text = name;
                LabelsValue[index].Text = "-";
                Values[index] = 0;
            }
        }

        /// <summary>
        /// Converts a reported time into a percentage of Span and averages it with the row's
        /// previous value. An index past the last row is ignored.
        /// </summary>
        public void SetValue(int index, float value)
        {
            ++index;
            if (index < Count)
            {
                // For example, 10 reported over a Span of 50 ms gives 20%. Anything above 100 is
                // clamped to 100.
                float v = (float)(value * 100.0 / Span);
                if (v > 100) v = 100;
                // Half old, half new. With a previous value of 30 and a new 20, the row shows
                // 25.00%.
                v = (float)((Values[index] + v) * 0.5);
                LabelsValue[index].Text = v.ToString("F2") + "%";
                // A negative report drives the average below zero and hides the row. A later
                // nonnegative average shows it again, and either switch re-packs the layout
                // through LabelsShow.
                bool nv = v >= 0;
                bool ov = Values[index] >= 0;
                Values[index] = v;
                if (nv != ov)
                {
                    LabelsPixel[index].Visible = nv;
                    LabelsValue[index].Visible = nv;
                    LabelsName[index].Visible = nv;
                    LabelsShow();
                }
            }
        }

        public void SetPixel(int index, short Pixel)
        {
            ++index;
            if (index < Count)
            {
                // These two sentinel values are shown as "***" instead of a number, but they are
                // still stored in Pixels.
                if (Pixel != System.Int16.MinValue  &&  Pixel != unchecked((short)0xCDCD))
                    LabelsPixel[index].Text = Pixel.ToString();
                else
                    LabelsPixel[index].Text = "***";
                Pixels[index] = Pixel;
            }
        }

        /// <summary>
        /// Drives one refresh of every row: filters, then operations with their pixel readings,
        /// then MainTimer, then the sum and repaint.
        /// </summary>
        public void Jetzt(float MainTimer)
        {
            DateTime d = DateTime.Now;
            DateTime newTime = d;
            TimeSpan ts = d - Time;
            // On the first call Time still holds its default value, so Span is very large and
            // every share comes out near zero. A clock set backwards gives a negative span, which
            // is clamped to 0.
            Span = (float)ts.TotalMilliseconds;
            if (Span < 0) Span = 0;
            Time = newTime;

            for (int i = 0; i < CountMiralorFilters; ++i)
                SetValue(i, ImagerFG.GetMiralorFilterSharedTime((ushort)i));

            // j starts right after the filter rows, matching the order in which Init named the
            // rows.
            for (int i = 0, j = CountMiralorFilters; i < CountImgProcOperations; ++i, ++j)
            {
                SetValue(j, ImagerFG.GetOperationsTimeShare(i));
                SetPixel(j, ImagerFG.GetOperationsPixel(i, pixelLocation));
            }
            SetValue(CountMiralorFilters + CountImgProcOperations, MainTimer);
            
            Update();
        }

        /// <summary>
        /// Records whether the window was open, so that ShowExt can restore exactly that state.
        /// </summary>
        public void HideExt()
        {
            MustRestore = Visible;
            Hide();
        }

        public void ShowExt()
        {
            if (MustRestore)
                Show();
        }

        /// <summary>
        /// Write-only. The point is passed to GetOperationsPixel on every Jetzt and written into
        /// the Sum row's pixel cell, but only once labels exist; Init later resets that cell to
        /// "0".
        /// </summary>
        public System.Drawing.Point PixelLocation
        {
            set
            {
                pixelLocation = value;
                if (LabelsPixel != null)
                    if (LabelsPixel.Length > 0)
                        LabelsPixel[0].Text = string.Format("[{0};{1}]", value.X, value.Y);
            }
        }



        /// <summary>
        /// Disposes of the resources (other than memory) that are used by the object.
        /// </summary>
        /// <param name="disposing">Determines whether to dispose of the managed resources or not.
        /// Set to false when calling from destructors.</param>
        /// <remarks>If invoked in class inheriting this one, make sure you free all unmanaged
        /// resources before calling this.</remarks>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // base.Dispose sits in a finally block so the form is still torn down if disposing the
            // components throws.
            if( disposing )
            {
                try
                {
                    if (components != null) 
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBoxGauge = new System.Windows.Forms.PictureBox();
            this.panelLabels = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)this.pictureBoxGauge).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxGauge
            // 
            this.pictureBoxGauge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxGauge.Location = new System.Drawing.Point(260, 0);
            this.pictureBoxGauge.Name = "pictureBoxGauge";
            this.pictureBoxGauge.Size = new System.Drawing.Size(284, 162);
            this.pictureBoxGauge.TabIndex = 0;
            this.pictureBoxGauge.TabStop = false;
            this.pictureBoxGauge.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxGauge_Paint);
            // 
            // panelLabels
            // 
            this.panelLabels.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLabels.Location = new System.Drawing.Point(0, 0);
            this.panelLabels.Name = "panelLabels";
            this.panelLabels.Size = new System.Drawing.Size(260, 162);
            this.panelLabels.TabIndex = 1;
            // 
            // ToolPerfCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 162);
            this.Controls.Add(this.pictureBoxGauge);
            this.Controls.Add(this.panelLabels);
            this.HideOnClose = true;
            this.Name = "ToolPerfCheck";
            this.TabText = "Performance check";
            this.Text = "Performance check";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ToolPerfCheck_FormClosing);
            this.Shown += new System.EventHandler(this.FormPerfCheck_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGauge)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Draws one bar per visible row, aligned with that row's name label. With the default
        /// width of 284, w is 274, so a 50% value gives a green bar 137 pixels long.
        /// </summary>
        private void pictureBoxGauge_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            int w, y, len;

            System.Drawing.Graphics g = e.Graphics;

            w = pictureBoxGauge.Width - 10;
            for (int i = 0; i < Count; ++i)
            {
                if (LabelsValue[i].Visible)
                {
                    len = (int)(Values[i] / 100.0 * w);
                    System.Drawing.Point p;
                    // The y position comes from the label, so the bars follow the packed layout
                    // that LabelsShow produced.
                    p = LabelsName[i].Location;
                    y = p.Y;
                    g.FillRectangle(brushFore, 5, y, len, hs - 5);
                    g.FillRectangle(brushBack, len + 5, y, w - len, hs - 5);
                    g.DrawRectangle(pen, 5, y, w, hs - 5);
                }
            }
        }

        /// <summary>
        /// Re-packs the rows when the window is first shown, so hidden rows leave no gaps.
        /// </summary>
        private void FormPerfCheck_Shown(object sender, System.EventArgs e)
        {
            LabelsShow();
        }

        private void ToolPerfCheck_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }
    }





    public class ToolGraph: WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public bool OldVisible;
        protected DordeLio.FilterGraph.TDordeLioFilterGraph ImagerFG;
        protected System.Drawing.Brush brushGreen, brushBlack;
        protected System.Drawing.Font SmallFont;
        protected System.Drawing.Pen pen;
        protected bool MustRestore;
        private System.Windows.Forms.PictureBox pictureBoxGraph;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Tree node for one operation. Next holds its successors and stays null for a leaf.
        /// </summary>
        private class OpList
        {
            public int Index;
            public string Name;
            public IPDataType ipdt;
            public OpList[] Next;
        }
        /// <summary>
        /// A one-element array holding the root node, or null when no tree has been built.
        /// </summary>
        private OpList[] OperationsList;

        /// <summary>
        /// Creates the brushes, the 7-point font and the pen used by PaintOperationsList. On
        /// failure the form is disposed and the exception is rethrown.
        /// </summary>
        public ToolGraph(DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG)
		{
            try
            {
                InitializeComponent();

                this.ImagerFG = imagerFG;

                System.Drawing.Color c;

                c = System.Drawing.Color.Green;
                this.brushGreen = new System.Drawing.SolidBrush(c);
                c = System.Drawing.Color.Black;
                this.brushBlack = new System.Drawing.SolidBrush(c);
                SmallFont = new System.Drawing.Font(this.Font.FontFamily, 7);
                c = System.Drawing.Color.Black;
                pen = new System.Drawing.Pen(c, 1);

                pictureBoxGraph.Image = new System.Drawing.Bitmap(pictureBoxGraph.Width, pictureBoxGraph.Height);
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Drops any previous tree and rebuilds it only while the window is visible. A hidden
        /// window therefore holds no tree and Valid returns false.
        /// </summary>
        public void Init()
        {
            this.OldVisible = Visible;
            OperationsList = null;
            if (Visible == true)
            {
                FillOperationsList(0, null);
                pictureBoxGraph.Invalidate();
            }
        }

        public void HideExt()
        {
            MustRestore = Visible;
            Hide();
        }

        public void ShowExt()
        {
            if (MustRestore)
                Show();
        }

        public bool Valid
        { get { return OperationsList != null; } }

        /// <summary>
        /// Disposes of the resources (other than memory) that are used by the object.
        /// </summary>
        /// <param name="disposing">Determines whether to dispose of the managed resources or not.
        /// Set to false when calling from destructors.</param>
        /// <remarks>If invoked in class inheriting this one, make sure you free all unmanaged
        /// resources before calling this.</remarks>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                try
                {
                    if (components != null) 
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

        /// <summary>
        /// Recursively builds the tree depth-first from GetOperationsNext. When operation 0 has no
        /// successors, no root is created and OperationsList stays null. An operation reached from
        /// two parents is built once under each of them.
        /// </summary>
        private bool FillOperationsList(int Index, OpList CurrentItem)
        {
            int[] items;
            items = ImagerFG.GetOperationsNext(Index);
            if (items != null && items.Length > 0)
            {
                // Only the top-level call, for index 0, creates the root and adopts it as the
                // current node.
                if (Index == 0)
                {
                    OperationsList = new OpList[1];
                    OperationsList[0] = new OpList();
                    CurrentItem = OperationsList[0];

                    OperationsList[0].Index = 0;
                    OperationsList[0].Name = ImagerFG.GetOperationsName(0);
                    OperationsList[0].ipdt = ImagerFG.GetOperationsCallbackInfo(0);
                }

                CurrentItem.Next = new OpList[items.Length];
                int i;
                for (i = 0; i < items.Length; )
                {
                    CurrentItem.Next[i] = new OpList();
                    CurrentItem.Next[i].Index = items[i];
                    CurrentItem.Next[i].Name = ImagerFG.GetOperationsName(items[i]);
                    CurrentItem.Next[i].ipdt = ImagerFG.GetOperationsCallbackInfo(items[i]);
                    FillOperationsList(items[i], CurrentItem.Next[i]);
                    ++i;
                }
                // Returns true when children were added; the callers shown here ignore the result.
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Draws a node's name centred in the horizontal band x to x+w starting at y, then divides
        /// that band equally among its children one level lower. Returns true if any children were
        /// drawn.
        /// </summary>
        private bool PaintOperationsList(System.Drawing.Graphics g, OpList CurrentItem, float x, float w, float y)
        {
            string name, nameCallback;
            float nameEnd, nextOffset, nextLine;

            // A leading "# " is stripped from the displayed name.
            if (CurrentItem.Name.StartsWith("# "))
                name = CurrentItem.Name.Remove(0, 2);
            else
                name = CurrentItem.Name;

            System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(name, this.Font);
            // A name wider than its band is clamped to the band width and given double height,
            // leaving room for the text to wrap onto a second line.
            if (size.Width > w)
            {
                size.Width = (int)w;
                size.Height *= 2;
            }

            float nameOffset;
            if (w - size.Width > 0)
                nameOffset = (float)((w - size.Width) * 0.5);
            else
                nameOffset = 0;
            nextOffset = (float)(nameOffset + x);

            // nextLine is the vertical space this node takes; its children start at y + nextLine.
            // nameEnd is where the connector lines begin.
            nextLine = (float)(size.Height + 10);
            nameEnd = (float)(size.Height + y);

            System.Drawing.RectangleF rect;

            rect = new System.Drawing.RectangleF(nextOffset, y, w, nextLine);
            g.DrawString(name, this.Font, brushGreen, rect);

            // A node with a callback other than plain data gets a small bracketed label under its
            // name, which pushes both nextLine and nameEnd down.
            if (CurrentItem.ipdt != IPDataType.ipdtData)
            {
                switch(CurrentItem.ipdt)
                {
                    case IPDataType.ipdtEnergy:
                        nameCallback = "(energy)";
                        break;
                    case IPDataType.ipdtEnergySection:
                        nameCallback = "(energy sec)";
                        break;
                    case IPDataType.ipdtRecording:
                        nameCallback = "(recording)";
                        break;
                    case IPDataType.ipdtTemperature:
                        nameCallback = "(temperature)";
                        break;
                    case IPDataType.ipdtTemperatureSection:
                        nameCallback = "(temperature sec)";
                        break;
                    case IPDataType.ipdtColorClass:
                        nameCallback = "(color class)";
                        break;
                    case IPDataType.ipdtColorClassSection:
                        nameCallback = "(color class sec)";
                        break;
                    case IPDataType.ipdtColor:
                        nameCallback = "(color)";
                        break;
                    case IPDataType.ipdtColorSection:
                        nameCallback = "(color sec)";
                        break;
                    case IPDataType.ipdtVisible:
                        nameCallback = "(visible)";
                        break;
                    case IPDataType.ipdtVisibleSection:
                        nameCallback = "(visible sec)";
                        break;
                    default:
                        nameCallback = "()";
                        break;
                }
                rect = new System.Drawing.RectangleF(nextOffset, nameEnd, w, nextLine);
                g.DrawString(nameCallback, SmallFont, brushBlack, rect);

                size = System.Windows.Forms.TextRenderer.MeasureText(nameCallback, SmallFont);
                nextLine += size.Height + 2;

                nameEnd += size.Height + 2;
            }

            if (CurrentItem.Next != null)
            {
                if (CurrentItem.Next.Length > 0)
                {
                    // Each child gets an equal slot dx. A stub 5 pixels long drops from the centre
                    // of the parent band to the horizontal bar at ny.
                    float dx = w / CurrentItem.Next.Length;
                    float ny = nameEnd + 5;
                    float px = (float)(w * 0.5 + x);                   // middle
                    g.DrawLine(pen, px, nameEnd, px, ny);

                    // The horizontal bar runs between the centres of the first and last child
                    // slots. For w 600 and 3 children, dx is 200 and the bar spans x+100 to x+500.
                    double oy = dx * 0.5;
                    g.DrawLine(pen, (float)(x + oy), ny, (float)(x + w - oy), ny);
                    int j = 0;
                    if (CurrentItem.Next.Length > 0)
                    {
                        var nl = nameEnd + 10;
                        var ny2 = nextLine + y;
                        int i;
                        i = 1;
                        // i takes the values 1, 3, 5 and so on, so dx0 = i*dx/2 + x is each slot's
                        // centre. In the example above those are x+100, x+300 and x+500, and each
                        // gets its own drop line.
                        do
                        {
                            float dx0 = (float)(i++ * dx * 0.5 + x);
                            g.DrawLine(pen, dx0, ny, dx0, nl);

                            // Child j is drawn in slot j with width dx, one level below this node.
                            PaintOperationsList(g, CurrentItem.Next[j], (float)(j++ * dx + x), dx, ny2);

                            ++i;
                        }
                        while (j < CurrentItem.Next.Length);
                    }
                    return true;
                }
            }
            return false;
        }
        #region code hidden
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolGraph));
            this.pictureBoxGraph = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxGraph
            // 
            this.pictureBoxGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxGraph.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxGraph.Name = "pictureBoxGraph";
            this.pictureBoxGraph.Size = new System.Drawing.Size(624, 442);
            this.pictureBoxGraph.TabIndex = 0;
            this.pictureBoxGraph.TabStop = false;
            this.pictureBoxGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxGraph_Paint);
            // 
            // ToolGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.pictureBoxGraph);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ToolGraph";
            this.TabText = "Processing graph";
            this.Text = "Processing graph";
            this.Resize += new System.EventHandler(this.ToolGraph_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Shows "No Data !" when there is no tree. Otherwise it draws the legend at the top right
        /// and the tree from the root across the full width.
        /// </summary>
        private void pictureBoxGraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;

            if (OperationsList == null)
            {
                g.DrawString("No Data !", this.Font, brushBlack, 10, 10);
            }
            else
            {
                string legend = "(brackets) --> configured callback";
                System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(legend, SmallFont);
                g.DrawString(legend, SmallFont, brushBlack, pictureBoxGraph.Width - size.Width - 10, 10);

                PaintOperationsList(g, OperationsList[0], 0, pictureBoxGraph.Width, 10);
            }
        }

        /// <summary>
        /// Repaints on resize, so the tree is laid out again for the new width.
        /// </summary>
        private void ToolGraph_Resize(object sender, System.EventArgs e)
        {
            pictureBoxGraph.Invalidate();
        }
	}
}
