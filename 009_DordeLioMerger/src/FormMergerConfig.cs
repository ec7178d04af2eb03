/*
 * Runs a dialog for configuring a merged imaging device that is built from several source imagers.
 * A grid lists each source imager, followed by one summary row for the merged device, and buttons
 * add, remove, reorder, edit, start and stop entries. On the preview picture box the user shifts,
 * rotates and zooms each imager's placement with the mouse or the keyboard. The form edits the
 * configuration inside MergerData in place and hands every outside action to its events (reinit,
 * enable merging, start/stop, config changed). SelectedDevice links the grid selection, mouse hit
 * tests and key handling, and imagerTransformation must stay index-aligned with
 * Data.Device.Conf.Imagers, so every reorder or removal moves both.
 */
namespace DordeLio.Merger
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Resources;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using static global::TransformPoints;

    public partial class FormMergerConfig : FormImagerOptions
    {
        /// <summary>
        /// Each event is raised through the matching raise_ method further down, which yields 0,
        /// false or nothing when no handler is attached, so an unsubscribed form changes nothing
        /// outside its own MergerData.
        /// </summary>
        public event MergedImager.OnImagerEventHandler OnInitialised;
        /// <summary>
        /// Raised with an imager index when a child dialog reports a change, and with -1 from
        /// Frame_IsProcessed through ConfigChanged; the handler's int result goes back to the
        /// dialog or decides ConfigChanged's bool.
        /// </summary>
        public event MergedImager.OnImagerEventHandler OnConfigChanged;
        public event MergedImager.OnImagerEventHandler OnPixelsChanged;
        /// <summary>
        /// Raised after each edit of Conf.Imagers (add, remove, rename, move up or down), with the
        /// index of the entry concerned.
        /// </summary>
        public event MergedImager.OnImagerEventHandler OnReinitIPC;
        public event MergedImager._EventHandler OnAdjustConfigChanged;
        /// <summary>
        /// Called with false before each edit of the source list; its return value is kept and
        /// passed back once the edit is done.
        /// </summary>
        public event OnEnableMergingEventHandler OnEnableMerging;
        /// <summary>
        /// Start and stop receive a row index, or -1 from StartAll, StopAll and Restart.
        /// </summary>
        public event MergedImager.OnImagerEventHandler OnStartInstance;
        public event MergedImager.OnImagerEventHandler OnStopInstance;
        public event MergedImager.OnDebugTextEventHandler2 OnDebugText;

        /// <summary>
        /// All fields get defined values before InitializeComponent creates and wires the controls.
        /// If InitializeComponent throws, initialized stays false, and the finally block disposes
        /// the half-built form before the exception propagates.
        /// </summary>
        public FormMergerConfig(MergerData data, ResourceManager _rm, [MarshalAs(UnmanagedType.U1)] bool fahrenheit, [MarshalAs(UnmanagedType.U1)] bool isDebug)
        {
            bool initialized = false;
            try
            {
                this.IsDebug = isDebug;
                this.Fahrenheit = fahrenheit;
                this.rm = _rm;
                this.EnableControls = false;
                this.Data = data;
                // Placeholder bitmap; Init replaces it with one the size of the merged device once
                // the configuration holds at least one imager and a non-zero size.
                this.bmp = new Bitmap(100, 100, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                this.bmpData = null;
                DateTime now = DateTime.Now;
                this.LastGetFramerateTime = now;
                this.FramerateCounter = 0;
                // Any negative value means that no imager is selected; -2 is the starting value
                // and buttonRemove_Click uses -1.
                this.SelectedDevice = -2;
                this.LastDevice = -2;
                this.MousePressed = false;
                // Both arrays are indexed directly by imager position, so imager indices must stay
                // below 50 for DC and below 500 for the transformations.
                this.DC = new string[50];
                this.imagerTransformation = new RectTransformation[500];
                this.transformMode = TransformMode.tmNo;
                this.refreshDrawing = true;
                this.showDrawings = false;
                this.transformedByKeyb = false;
                System.Drawing.Point o = new System.Drawing.Point(0, 0);
                this.initalZoomPos = o;
                this.resizePictureBox = true;
                this.ShowOffsetPixels = false;
                this.IsPainting = false;
                this.IsInitializing = false;
                this.InitializeComponent();
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Sizes the pixel buffers to the merged device, then refreshes the grid and fits the form
        /// width. Without imagers, or with a zero merged size, the previous bitmap (at first the
        /// 100 x 100 placeholder) and rgbValues stay unchanged.
        /// </summary>
        public void Init()
        {
            MergedDevice device = this.Data.Device;
            if (device != null)
            {
                MergerDstDev conf = device.Conf;
                if (conf != null)
                {
                    MergerSrcDev[] imagers = conf.Imagers;
                    if ((imagers != null) && (imagers.Length != 0) && (device.Size.Width != 0) && (this.Data.Device.Size.Height != 0))
                    {
                        this.bmp = new Bitmap(this.Data.Device.Size.Width, this.Data.Device.Size.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        // The bitmap is locked only to learn its stride, which is the padded byte
                        // length of one row that GDI+ rounds up to a multiple of four. For a
                        // 24-bit image 382 pixels wide, one row needs 1146 bytes and the stride is
                        // 1148, so a height of 288 gives rgbValues 1148 * 288 = 330624 bytes.
                        BitmapData bitmapdata = this.bmp.LockBits(new Rectangle(0, 0, this.bmp.Width, this.bmp.Height), ImageLockMode.ReadWrite, this.bmp.PixelFormat);
                        int stride = bitmapdata.Stride;
                        this.bmp.UnlockBits(bitmapdata);
                        this.rgbValues = new byte[this.Data.Device.Size.Height * stride];
                    }
                }
            }
            this.FillList();
            // The form is resized when the settings group box ends left of the merged width, or
            // more than 50 pixels right of it. Example: a width of 640 and groupBoxConf.Right of
            // 800 differ by 160, so the form width becomes max(690, MinimumSize.Width).
            if ((this.groupBoxConf.Right < this.Data.Device.Size.Width) || ((this.groupBoxConf.Right - this.Data.Device.Size.Width) > 50))
            {
                // Mono does not hold a form to its MinimumSize when the width is set.
                base.Width = Math.Max(this.Data.Device.Size.Width + 50, this.MinimumSize.Width);
            }
        }

        /// <summary>
        /// Counts frames until GetFramerate reads the counter and resets it.
        /// </summary>
        public void NewFrame()
        {
            this.FramerateCounter++;
        }

        /// <summary>
        /// Stores the master enable flag and reapplies all button states; handlers wrap their edits
        /// in Enabling(false) and Enabling(true), so no other button can start an action while one
        /// runs.
        /// </summary>
        public void Enabling([MarshalAs(UnmanagedType.U1)] bool ena)
        {
            this.EnableControls = ena;
            this.Enabling();
        }

        /// <summary>
        /// Derives each button's state from EnableControls and the current grid row. The last row
        /// is the merged-device summary, so per-imager buttons are off there, and Down is also off
        /// on the second-to-last row, which holds the last imager. Example: 3 imagers give 4 rows;
        /// on row 0 Up is off, on row 2 Down is off, and on row 3 only Add, Config, OK and Cancel
        /// follow EnableControls.
        /// </summary>
        public void Enabling()
        {
            int rowIndex = 0;
            // With no current cell, the states are computed as if row 0 were selected.
            if (this.dataGridViewImagers.CurrentCell != null)
            {
                rowIndex = this.dataGridViewImagers.CurrentCell.RowIndex;
            }
            bool isFirst = rowIndex == 0;
            bool isSecondLast = rowIndex == (this.dataGridViewImagers.RowCount - 2);
            bool isLast = rowIndex == (this.dataGridViewImagers.RowCount - 1);
            this.buttonAdd.Enabled = this.EnableControls;
            this.buttonRemove.Enabled = this.EnableControls && !isLast;
            this.buttonUp.Enabled = this.EnableControls && !isLast && !isFirst;
            this.buttonDown.Enabled = this.EnableControls && !isLast && !isSecondLast;
            // Edit also needs the row to map to an imager in Data.Imagers that reports
            // IsConnected; the length check keeps a row beyond that array from indexing it.
            this.buttonEdit.Enabled = this.EnableControls && !isLast && (this.Data.Imagers != null) && (rowIndex < this.Data.Imagers.Length) && this.Data.Imagers[rowIndex].IsConnected;
            this.buttonStart.Enabled = this.EnableControls && !isLast;
            this.buttonStop.Enabled = this.EnableControls && !isLast;
            this.buttonConfig.Enabled = this.EnableControls;
            this.buttonOk.Enabled = this.EnableControls;
            this.buttonCancel.Enabled = this.EnableControls;
            // The button of the active auto-range mode is shown in red and the other two in black;
            // the ARM click handlers call Enabling to recolour them.
            this.buttonARM_Manual.ForeColor = (this.Data.Device.Conf.AutoRangeMode == AutoRangeMode._Manual) ? Color.Red : Color.Black;
            this.buttonARM_MinMax.ForeColor = (this.Data.Device.Conf.AutoRangeMode == AutoRangeMode._MinMax) ? Color.Red : Color.Black;
            this.buttonARM_3Sigma.ForeColor = (this.Data.Device.Conf.AutoRangeMode == AutoRangeMode._3Sigma) ? Color.Red : Color.Black;
        }

        /// <summary>
        /// Rebuilds the grid from Data.Imagers: one row per imager, followed by the merged-device
        /// row at index length. Rows are cleared and re-added only when the count differs from
        /// length + 1; otherwise the existing rows keep their selection and only their cell values
        /// are rewritten.
        /// </summary>
        public void FillList()
        {
            int length;
            MergedImager[] imagers = this.Data.Imagers;
            if (imagers != null)
            {
                length = imagers.Length;
            }
            else
            {
                length = 0;
            }
            if (this.dataGridViewImagers.Rows.Count != (length + 1))
            {
                this.dataGridViewImagers.Rows.Clear();
                this.dataGridViewImagers.Rows.Add((length <= 1) ? 1 : length);
            }
            int index = 0;
            if (0 < length)
            {
                do
                {
                    DataGridViewCellCollection cells = this.dataGridViewImagers.Rows[index].Cells;
                    MergedImager imager = this.Data.Imagers[index];
                    ImagerData data = imager.Data;
                    cells[0].Value = index;
                    cells[1].Value = data.Name;
                    int masterIndex = imager.MasterIndex;
                    // The master column shows a master only when it comes earlier in the list; an
                    // imager whose master index is its own or a later one shows "~". Example:
                    // imager 2 with master 0 shows "0", and imager 0 with master 0 shows "~".
                    cells[2].Value = (masterIndex < index) ? masterIndex.ToString() : "~";
                    cells[3].Value = data.SerialNumber;
                    cells[4].Value = string.Concat(new object[] { data.Size.Width, " x ", data.Size.Height });
                    cells[5].Value = string.Concat(new object[] { data.Location.X, "; ", data.Location.Y });
                    index++;
                }
                while (index < length);
            }
            // The summary row shows the group box caption and the merged size. Tooltips then name
            // the imager in row 0 until a selection change sets them for another row.
            if (length != 0)
            {
                DataGridViewCellCollection mergedCells = this.dataGridViewImagers.Rows[length].Cells;
                mergedCells[0].Value = "->";
                mergedCells[1].Value = this.groupBox_merged_device.Text;
                mergedCells[4].Value = string.Concat(new object[] { this.Data.Device.Size.Width, " x ", this.Data.Device.Size.Height });
                this.SetToolTips(0);
            }
            this.Enabling();
        }

        /// <summary>
        /// Writes straight into column 10 of the given row, which is ColumnDebug in the designer's
        /// column order; in debug mode MainTimer1000ms overwrites that cell with DC[index] every
        /// second.
        /// </summary>
        public void DebugOut(int index, string s)
        {
            this.dataGridViewImagers.Rows[index].Cells[10].Value = s;
        }

        /// <summary>
        /// Relay for child dialogs: clears the cached frame of that imager's transformation so the
        /// preview rebuilds it, flags a redraw, and forwards the index to this form's subscribers,
        /// returning their result to the dialog.
        /// </summary>
        public int Merger_OnConfigChanged(int ImagerIndex)
        {
            this.imagerTransformation[ImagerIndex].imagerFrame = null;
            this.refreshDrawing = true;
            return this.raise_OnConfigChanged(ImagerIndex);
        }

        /// <summary>
        /// Same relay as above, for pixel changes through OnPixelsChanged.
        /// </summary>
        public int Merger_OnPixelsChanged(int ImagerIndex)
        {
            this.imagerTransformation[ImagerIndex].imagerFrame = null;
            this.refreshDrawing = true;
            return this.raise_OnPixelsChanged(ImagerIndex);
        }

        public void Merger_OnAdjustConfigChanged()
        {
            this.raise_OnAdjustConfigChanged();
        }

        /// <summary>
        /// Called by FormImagerConfig while that dialog is open; buttonEdit_Click opens it for
        /// SelectedDevice, so here ImagerIndex and SelectedDevice name the same imager. It works
        /// like the plus and minus keys: the first step of a keyboard transform saves the
        /// orientation in zeroOrientation for Escape to restore, the orientation takes the given
        /// angle, and keyboard rotate mode lasts until Enter or Escape.
        /// </summary>
        public int Merger_OnUserRotation(int ImagerIndex, decimal angle)
        {
            if (ImagerIndex < 0)
            {
                return HRESULT.E_FAIL;
            }
            this.LastDevice = this.SelectedDevice;
            if (!this.transformedByKeyb)
            {
                this.zeroOrientation = this.imagerTransformation[ImagerIndex].orientation;
            }
            this.imagerTransformation[this.SelectedDevice].orientation = (float) angle;
            this.transformMode = TransformMode.tmRotate;
            this.transformedByKeyb = true;
            this.refreshDrawing = true;
            return 0;
        }

        /// <summary>
        /// May be called from a thread other than the UI thread; BeginInvoke queues the same method
        /// on the UI thread without waiting, and there it raises OnConfigChanged with index -1
        /// through ConfigChanged.
        /// </summary>
        public void Frame_IsProcessed()
        {
            if (this.InvokeRequired)
            {
                base.BeginInvoke(new OnVoidEventHandler(this.Frame_IsProcessed));
            }
            else
            {
                this.ConfigChanged(-1);
            }
        }

        /// <summary>
        /// Setting null is ignored and keeps the previous line; any other array reference is stored
        /// and the picture box is invalidated so that it repaints.
        /// </summary>
        public Point[] LinescannerSlitCenterline
        {
            get
            {
                return this.LSSlitCenterline;
            }
            set
            {
                if (value != null)
                {
                    this.LSSlitCenterline = value;
                    this.pictureBox.Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns frames per second since the previous call, as counter * 1000 / elapsed
        /// milliseconds, and then starts a new window. Example: 25 frames over 1000 ms give 25.0,
        /// and over 800 ms they give 31.25. Each call resets the count, so a second caller would
        /// split the window with MainTimer1000ms.
        /// </summary>
        protected double GetFramerate()
        {
            DateTime now = DateTime.Now;
            DateTime lastGetFramerateTime = now;
            TimeSpan span = now - this.LastGetFramerateTime;
            double framerate = (this.FramerateCounter * 1000.0) / span.TotalMilliseconds;
            this.LastGetFramerateTime = lastGetFramerateTime;
            this.FramerateCounter = 0;
            return framerate;
        }

        protected void MainTimer100ms()
        {
        }

        /// <summary>
        /// Refreshes the live statistics columns once per second and skips null entries in
        /// Data.Imagers. In debug mode the queue column shows write pointer minus read pointer; for
        /// example, FrWriteP 120 and FrReadP 117 give 3.
        /// </summary>
        protected void MainTimer1000ms()
        {
            int length;
            MergedImager[] imagers = this.Data.Imagers;
            if (imagers != null)
            {
                length = imagers.Length;
            }
            else
            {
                length = 0;
            }
            int index = 0;
            if (0 < length)
            {
                do
                {
                    MergedImager imager = this.Data.Imagers[index];
                    if (imager != null)
                    {
                        DataGridViewCellCollection cells = this.dataGridViewImagers.Rows[index].Cells;
                        cells[6].Value = imager.CurrentFramerate.ToString("F1");
                        if (this.IsDebug)
                        {
                            int queueLength = imager.FrWriteP - imager.FrReadP;
                            cells[7].Value = queueLength;
                            cells[8].Value = imager.countEdgeUp + "/" + imager.countEdgeDown;
                            cells[9].Value = imager.countLostFrame;
                            cells[10].Value = this.DC[index];
                        }
                    }
                    index++;
                }
                while (index < length);
            }
            // The summary row gets the merged frame rate only when it exists, that is, with at
            // least one imager and more grid rows than imagers.
            if ((length != 0) && (length < this.dataGridViewImagers.Rows.Count))
            {
                DataGridViewCellCollection mergedCells = this.dataGridViewImagers.Rows[length].Cells;
                mergedCells[6].Value = this.GetFramerate().ToString("F1");
                if (this.IsDebug)
                {
                    MergerData data = this.Data;
                    int queueLength = data.FrWriteP - data.FrReadP;
                    mergedCells[7].Value = queueLength.ToString();
                }
            }
        }

        /// <summary>
        /// Handles the editing keys before the focused control sees them. Returning true consumes a
        /// key, so arrows, Enter and Escape never reach the grid, even when no imager is selected.
        /// Keys that no case handles go to the base implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int selectedDevice;
            // Keys.Left has the value 0x25, so the first switch covers Left, Enter and Escape, and
            // the second covers Up, Right, Down and keypad Add; a key that matches neither still
            // reaches the switch that follows them.
            if ((int) keyData <= 0x25)
            {
                switch (keyData)
                {
                    // Each arrow press shifts the selected imager by one. While a keyboard
                    // rotation is in progress, shifting is refused until Enter or Escape ends it,
                    // but the key is still consumed.
                    case Keys.Left:
                        selectedDevice = this.SelectedDevice;
                        if (selectedDevice >= 0)
                        {
                            if (!this.transformedByKeyb || (this.transformMode != TransformMode.tmRotate))
                            {
                                this.LastDevice = selectedDevice;
                                if (!this.pictureBox.Focused)
                                {
                                    this.pictureBox.Focus();
                                }
                                this.imagerTransformation[this.SelectedDevice].shift.X--;
                                this.transformMode = TransformMode.tmShift;
                                this.transformedByKeyb = true;
                                this.refreshDrawing = true;
                            }
                            return true;
                        }
                        return true;

                    // Enter commits a keyboard transform by running the mouse-up handler with a
                    // synthetic left-button event at 0,0.
                    case Keys.Return:
                        if (this.transformedByKeyb)
                        {
                            this.OnMouseUp(this, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        }
                        return true;

                    // Escape undoes a keyboard transform only while the preview has focus: a shift
                    // goes back to zero, and a rotation goes back to the orientation saved at its
                    // first step. Either way, keyboard mode ends.
                    case Keys.Escape:
                        if (this.pictureBox.Focused && this.transformedByKeyb)
                        {
                            if (this.transformMode == TransformMode.tmShift)
                            {
                                this.imagerTransformation[this.SelectedDevice].shift.X = 0;
                                this.imagerTransformation[this.SelectedDevice].shift.Y = 0;
                            }
                            if (this.transformMode == TransformMode.tmRotate)
                            {
                                this.imagerTransformation[this.SelectedDevice].orientation = this.zeroOrientation;
                            }
                            this.refreshDrawing = true;
                            this.transformMode = TransformMode.tmNo;
                            this.transformedByKeyb = false;
                        }
                        return true;
                }
            }
            else
            {
                switch (keyData)
                {
                    // Keypad plus rotates by +1.0 per press and is refused while a keyboard shift
                    // is in progress; the first step of a keyboard transform saves the orientation
                    // for Escape.
                    case Keys.Add:
                        selectedDevice = this.SelectedDevice;
                        if (selectedDevice >= 0)
                        {
                            if (!this.transformedByKeyb || (this.transformMode != TransformMode.tmShift))
                            {
                                this.LastDevice = selectedDevice;
                                if (!this.pictureBox.Focused)
                                {
                                    this.pictureBox.Focus();
                                }
                                if (!this.transformedByKeyb)
                                {
                                    this.zeroOrientation = this.imagerTransformation[this.SelectedDevice].orientation;
                                }
                                selectedDevice = this.SelectedDevice;
                                this.imagerTransformation[selectedDevice].orientation += 1.0;
                                this.transformMode = TransformMode.tmRotate;
                                this.transformedByKeyb = true;
                                this.refreshDrawing = true;
                            }
                            return true;
                        }
                        return true;

                    // Up, Right and Down work like Left along their own axis: Up and Down change
                    // shift.Y, and Right adds to shift.X.
                    case Keys.Up:
                        selectedDevice = this.SelectedDevice;
                        if (selectedDevice >= 0)
                        {
                            if (!this.transformedByKeyb || (this.transformMode != TransformMode.tmRotate))
                            {
                                this.LastDevice = selectedDevice;
                                if (!this.pictureBox.Focused)
                                {
                                    this.pictureBox.Focus();
                                }
                                this.imagerTransformation[this.SelectedDevice].shift.Y--;
                                this.transformMode = TransformMode.tmShift;
                                this.transformedByKeyb = true;
                                this.refreshDrawing = true;
                            }
                            return true;
                        }
                        return true;

                    case Keys.Right:
                        selectedDevice = this.SelectedDevice;
                        if (selectedDevice >= 0)
                        {
                            if (!this.transformedByKeyb || (this.transformMode != TransformMode.tmRotate))
                            {
                                this.LastDevice = selectedDevice;
                                if (!this.pictureBox.Focused)
                                {
                                    this.pictureBox.Focus();
                                }
                                this.imagerTransformation[this.SelectedDevice].shift.X++;
                                this.transformMode = TransformMode.tmShift;
                                this.transformedByKeyb = true;
                                this.refreshDrawing = true;
                            }
                            return true;
                        }
                        return true;

                    case Keys.Down:
                        selectedDevice = this.SelectedDevice;
                        if (selectedDevice >= 0)
                        {
                            if (!this.transformedByKeyb || (this.transformMode != TransformMode.tmRotate))
                            {
                                this.LastDevice = selectedDevice;
                                if (!this.pictureBox.Focused)
                                {
                                    this.pictureBox.Focus();
                                }
                                this.imagerTransformation[this.SelectedDevice].shift.Y++;
                                this.transformMode = TransformMode.tmShift;
                                this.transformedByKeyb = true;
                                this.refreshDrawing = true;
                            }
                            return true;
                        }
                        return true;
                }
            }
            // Reached by any key that neither switch above returned for.
            switch (keyData)
            {
                // F5 calls RenewFlag on each imager; with no imager array, the key is still
                // consumed.
                case Keys.F5:
                {
                    MergedImager[] imagers = this.Data.Imagers;
                    if (imagers != null)
                    {
                        int index = 0;
                        if (0 < imagers.Length)
                        {
                            do
                            {
                                this.Data.Imagers[index].RenewFlag();
                                index++;
                            }
                            while (index < this.Data.Imagers.Length);
                        }
                    }
                    return true;
                }

                // Ctrl+O toggles the display of offset pixels only in debug mode, but the key is
                // consumed in both modes.
                case (Keys.O | Keys.Control):
                    if (this.IsDebug)
                    {
                        this.ShowOffsetPixels = !this.ShowOffsetPixels;
                    }
                    return true;

                // Keypad minus is the counterpart of plus and rotates by -1.0 per press under the
                // same conditions.
                case Keys.Subtract:
                    selectedDevice = this.SelectedDevice;
                    if (selectedDevice >= 0)
                    {
                        if (!this.transformedByKeyb || (this.transformMode != TransformMode.tmShift))
                        {
                            this.LastDevice = selectedDevice;
                            if (!this.pictureBox.Focused)
                            {
                                this.pictureBox.Focus();
                            }
                            if (!this.transformedByKeyb)
                            {
                                this.zeroOrientation = this.imagerTransformation[this.SelectedDevice].orientation;
                            }
                            selectedDevice = this.SelectedDevice;
                            this.imagerTransformation[selectedDevice].orientation -= 1.0;
                            this.transformMode = TransformMode.tmRotate;
                            this.transformedByKeyb = true;
                            this.refreshDrawing = true;
                        }
                        return true;
                    }
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Takes the imager name from the row's name cell and uses it in the tooltip of every
        /// per-imager button; the cell must hold a value, which
        /// dataGridViewImagers_SelectionChanged checks before calling.
        /// </summary>
        protected void SetToolTips(int ImagerIndex)
        {
            string name = this.dataGridViewImagers.Rows[ImagerIndex].Cells[1].Value.ToString();

            this.SetToolTip(this.buttonEdit, name);
            this.SetToolTip(this.buttonRemove, name);
            this.SetToolTip(this.buttonUp, name);
            this.SetToolTip(this.buttonDown, name);
            this.SetToolTip(this.buttonStart, name);
            this.SetToolTip(this.buttonStop, name);
        }

        /// <summary>
        /// Looks up the resource "ToolTip_" plus the control name, for example
        /// "ToolTip_buttonEdit", and fills in Name through string.Format. With null, the resource
        /// text is used as it is, which Load does for Add and Config.
        /// </summary>
        protected void SetToolTip(Control ctrl, string Name)
        {
            string str = "ToolTip_" + ctrl.Name;
            if (Name != null)
            {
                this.toolTip.SetToolTip(ctrl, string.Format(this.rm.GetString(str), Name));
            }
            else
            {
                this.toolTip.SetToolTip(ctrl, this.rm.GetString(str));
            }
        }

        /// <summary>
        /// Creates the controls, applies their layout from the form's resources and wires each
        /// event handler. The timer and the tooltip belong to components, so Dispose releases them.
        /// The trackbar defaults set here (range -3000 to 16000, values -800 and 200) are replaced
        /// in FormMergerConfig_Load from the saved range.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(FormMergerConfig));
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxConf = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonStopAll = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.buttonStartAll = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.groupBox_merged_device = new System.Windows.Forms.GroupBox();
            this.dataGridViewImagers = new System.Windows.Forms.DataGridView();
            this.ColumnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFps = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnQueue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEdge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDebug = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelMonitorMessage = new System.Windows.Forms.Label();
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonARM_3Sigma = new System.Windows.Forms.Button();
            this.buttonARM_MinMax = new System.Windows.Forms.Button();
            this.buttonARM_Manual = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelScale = new System.Windows.Forms.Panel();
            this.trackbarScale = new DoubleTrackbar.DoubleTrackbarControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxConf.SuspendLayout();
            this.groupBox_merged_device.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImagers)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.Black;
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.pictureBox.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.groupBoxConf, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox_merged_device, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // groupBoxConf
            // 
            this.groupBoxConf.Controls.Add(this.buttonCancel);
            this.groupBoxConf.Controls.Add(this.buttonStopAll);
            this.groupBoxConf.Controls.Add(this.buttonStop);
            this.groupBoxConf.Controls.Add(this.buttonOk);
            this.groupBoxConf.Controls.Add(this.buttonConfig);
            this.groupBoxConf.Controls.Add(this.buttonDown);
            this.groupBoxConf.Controls.Add(this.buttonAdd);
            this.groupBoxConf.Controls.Add(this.buttonRemove);
            this.groupBoxConf.Controls.Add(this.buttonRestart);
            this.groupBoxConf.Controls.Add(this.buttonStartAll);
            this.groupBoxConf.Controls.Add(this.buttonStart);
            this.groupBoxConf.Controls.Add(this.buttonUp);
            this.groupBoxConf.Controls.Add(this.buttonEdit);
            resources.ApplyResources(this.groupBoxConf, "groupBoxConf");
            this.groupBoxConf.Name = "groupBoxConf";
            this.groupBoxConf.TabStop = false;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonStopAll
            // 
            resources.ApplyResources(this.buttonStopAll, "buttonStopAll");
            this.buttonStopAll.Name = "buttonStopAll";
            this.buttonStopAll.UseVisualStyleBackColor = true;
            this.buttonStopAll.Click += new System.EventHandler(this.buttonStopAll_Click);
            // 
            // buttonStop
            // 
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonConfig
            // 
            resources.ApplyResources(this.buttonConfig, "buttonConfig");
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // buttonDown
            // 
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonRestart
            // 
            resources.ApplyResources(this.buttonRestart, "buttonRestart");
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // buttonStartAll
            // 
            resources.ApplyResources(this.buttonStartAll, "buttonStartAll");
            this.buttonStartAll.Name = "buttonStartAll";
            this.buttonStartAll.UseVisualStyleBackColor = true;
            this.buttonStartAll.Click += new System.EventHandler(this.buttonStartAll_Click);
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonUp
            // 
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // groupBox_merged_device
            // 
            this.groupBox_merged_device.Controls.Add(this.dataGridViewImagers);
            this.groupBox_merged_device.Controls.Add(this.labelMonitorMessage);
            resources.ApplyResources(this.groupBox_merged_device, "groupBox_merged_device");
            this.groupBox_merged_device.Name = "groupBox_merged_device";
            this.groupBox_merged_device.TabStop = false;
            // 
            // dataGridViewImagers
            // 
            this.dataGridViewImagers.AllowUserToResizeColumns = false;
            this.dataGridViewImagers.AllowUserToResizeRows = false;
            this.dataGridViewImagers.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewImagers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.dataGridViewImagers, "dataGridViewImagers");
            this.dataGridViewImagers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewImagers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNo,
            this.ColumnImager,
            this.ColumnMaster,
            this.ColumnSerial,
            this.ColumnSize,
            this.ColumnLocation,
            this.ColumnFps,
            this.ColumnQueue,
            this.ColumnEdge,
            this.ColumnLost,
            this.ColumnDebug});
            // Set after the columns exist: Mono's DataGridView sizes a new column before its cells.
            this.dataGridViewImagers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewImagers.MultiSelect = false;
            this.dataGridViewImagers.Name = "dataGridViewImagers";
            this.dataGridViewImagers.RowHeadersVisible = false;
            this.dataGridViewImagers.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewImagers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewImagers.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellDoubleClick);
            this.dataGridViewImagers.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImagers_CellValueChanged);
            this.dataGridViewImagers.SelectionChanged += new System.EventHandler(this.dataGridViewImagers_SelectionChanged);
            // 
            // ColumnNo
            // 
            resources.ApplyResources(this.ColumnNo, "ColumnNo");
            this.ColumnNo.Name = "ColumnNo";
            this.ColumnNo.ReadOnly = true;
            this.ColumnNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnImager
            // 
            resources.ApplyResources(this.ColumnImager, "ColumnImager");
            this.ColumnImager.Name = "ColumnImager";
            this.ColumnImager.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnMaster
            // 
            resources.ApplyResources(this.ColumnMaster, "ColumnMaster");
            this.ColumnMaster.Name = "ColumnMaster";
            this.ColumnMaster.ReadOnly = true;
            this.ColumnMaster.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnSerial
            // 
            resources.ApplyResources(this.ColumnSerial, "ColumnSerial");
            this.ColumnSerial.Name = "ColumnSerial";
            this.ColumnSerial.ReadOnly = true;
            this.ColumnSerial.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnSize
            // 
            resources.ApplyResources(this.ColumnSize, "ColumnSize");
            this.ColumnSize.Name = "ColumnSize";
            this.ColumnSize.ReadOnly = true;
            this.ColumnSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnLocation
            // 
            resources.ApplyResources(this.ColumnLocation, "ColumnLocation");
            this.ColumnLocation.Name = "ColumnLocation";
            this.ColumnLocation.ReadOnly = true;
            this.ColumnLocation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnFps
            // 
            resources.ApplyResources(this.ColumnFps, "ColumnFps");
            this.ColumnFps.Name = "ColumnFps";
            this.ColumnFps.ReadOnly = true;
            this.ColumnFps.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnQueue
            // 
            resources.ApplyResources(this.ColumnQueue, "ColumnQueue");
            this.ColumnQueue.Name = "ColumnQueue";
            this.ColumnQueue.ReadOnly = true;
            this.ColumnQueue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnEdge
            // 
            resources.ApplyResources(this.ColumnEdge, "ColumnEdge");
            this.ColumnEdge.Name = "ColumnEdge";
            this.ColumnEdge.ReadOnly = true;
            this.ColumnEdge.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnLost
            // 
            resources.ApplyResources(this.ColumnLost, "ColumnLost");
            this.ColumnLost.Name = "ColumnLost";
            this.ColumnLost.ReadOnly = true;
            this.ColumnLost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDebug
            // 
            resources.ApplyResources(this.ColumnDebug, "ColumnDebug");
            this.ColumnDebug.Name = "ColumnDebug";
            this.ColumnDebug.ReadOnly = true;
            this.ColumnDebug.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // labelMonitorMessage
            // 
            resources.ApplyResources(this.labelMonitorMessage, "labelMonitorMessage");
            this.labelMonitorMessage.Name = "labelMonitorMessage";
            // 
            // timerMain
            // 
            this.timerMain.Enabled = true;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // buttonARM_3Sigma
            // 
            resources.ApplyResources(this.buttonARM_3Sigma, "buttonARM_3Sigma");
            this.buttonARM_3Sigma.Name = "buttonARM_3Sigma";
            this.toolTip.SetToolTip(this.buttonARM_3Sigma, resources.GetString("buttonARM_3Sigma.ToolTip"));
            this.buttonARM_3Sigma.Click += new System.EventHandler(this.buttonARM_3Sigma_Click);
            // 
            // buttonARM_MinMax
            // 
            resources.ApplyResources(this.buttonARM_MinMax, "buttonARM_MinMax");
            this.buttonARM_MinMax.Name = "buttonARM_MinMax";
            this.toolTip.SetToolTip(this.buttonARM_MinMax, resources.GetString("buttonARM_MinMax.ToolTip"));
            this.buttonARM_MinMax.Click += new System.EventHandler(this.buttonARM_MinMax_Click);
            // 
            // buttonARM_Manual
            // 
            resources.ApplyResources(this.buttonARM_Manual, "buttonARM_Manual");
            this.buttonARM_Manual.Name = "buttonARM_Manual";
            this.toolTip.SetToolTip(this.buttonARM_Manual, resources.GetString("buttonARM_Manual.ToolTip"));
            this.buttonARM_Manual.Click += new System.EventHandler(this.buttonARM_Manual_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelScale, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.pictureBox);
            this.panel1.Name = "panel1";
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panelScale
            // 
            this.panelScale.Controls.Add(this.trackbarScale);
            this.panelScale.Controls.Add(this.buttonARM_3Sigma);
            this.panelScale.Controls.Add(this.buttonARM_MinMax);
            this.panelScale.Controls.Add(this.buttonARM_Manual);
            resources.ApplyResources(this.panelScale, "panelScale");
            this.panelScale.Name = "panelScale";
            // 
            // trackbarScale
            // 
            this.trackbarScale.Appearance = DoubleTrackbar.DoubleTrackbarControl.TrackbarAppearance.Normal;
            this.trackbarScale.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.trackbarScale, "trackbarScale");
            this.trackbarScale.Maximum1 = new decimal(new int[] {
                16000,
                0,
                0,
                0});
            this.trackbarScale.Maximum2 = new decimal(new int[] {
                16000,
                0,
                0,
                0});
            this.trackbarScale.Minimum1 = new decimal(new int[] {
                3000,
                0,
                0,
                -2147483648});
            this.trackbarScale.Minimum2 = new decimal(new int[] {
                3000,
                0,
                0,
                -2147483648});
            this.trackbarScale.Name = "trackbarScale";
            this.trackbarScale.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.trackbarScale.Value1 = new decimal(new int[] {
                800,
                0,
                0,
                -2147483648});
            this.trackbarScale.Value2 = new decimal(new int[] {
                200,
                0,
                0,
                0});
            this.trackbarScale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackbarScale_MouseDown);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.Name = "FormMergerConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormMergerConfig_Load);
            this.Shown += new System.EventHandler(this.FormMergerConfig_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBoxConf.ResumeLayout(false);
            this.groupBox_merged_device.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImagers)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelScale.ResumeLayout(false);
            this.panelScale.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs once the form is loading: it sets button states, fills the grid, then calls Init,
        /// which sizes the bitmap and calls FillList again.
        /// </summary>
        private void FormMergerConfig_Load(object sender, EventArgs e)
        {
            this.Enabling(false);
            this.Enabling(true);
            this.FillList();
            // Outside debug mode the four debug columns are removed, the grid is narrowed by 180
            // pixels, and the button group moves to 5 pixels right of the grid to close the gap.
            if (!this.IsDebug)
            {
                this.dataGridViewImagers.Columns.Remove("ColumnQueue");
                this.dataGridViewImagers.Columns.Remove("ColumnEdge");
                this.dataGridViewImagers.Columns.Remove("ColumnLost");
                this.dataGridViewImagers.Columns.Remove("ColumnDebug");
                this.dataGridViewImagers.Width = this.dataGridViewImagers.Width - 180;
                this.groupBoxConf.Left = this.dataGridViewImagers.Right + 5;
            }
            this.Init();
            this.SetToolTip(this.buttonAdd, null);
            this.SetToolTip(this.buttonConfig, null);
            // The wait cursor set here stays until a mouse handler over the preview sets another
            // one.
            this.Cursor = Cursors.WaitCursor;
            // Each trackbar limit sits 200 beyond the saved range, clamped at -3000 below and
            // 0x5000 (20480) above, and both thumbs share the limits. Example: RangeMin 100 and
            // RangeMax 1000 give limits of -100 and 1200, and RangeMin -2900 gives -3000. The
            // limits are assigned before the values.
            int rangeMin = this.Data.Device.Conf.RangeMin - 200;
            this.trackbarScale.Minimum1 = (rangeMin <= -3000) ? -3000 : rangeMin;
            this.trackbarScale.Minimum2 = this.trackbarScale.Minimum1;
            this.trackbarScale.Value1 = this.Data.Device.Conf.RangeMin;
            int rangeMax = this.Data.Device.Conf.RangeMax + 200;
            this.trackbarScale.Maximum1 = (rangeMax >= 0x5000) ? 0x5000 : rangeMax;
            this.trackbarScale.Maximum2 = this.trackbarScale.Maximum1;
            this.trackbarScale.Value2 = this.Data.Device.Conf.RangeMax;
        }

        /// <summary>
        /// IsPrimaryMonitor is a public field and is read only here: on any other monitor, the
        /// monitor message is shown in bold.
        /// </summary>
        private void FormMergerConfig_Shown(object sender, EventArgs e)
        {
            if (!this.IsPrimaryMonitor)
            {
                this.labelMonitorMessage.Font = new Font(this.labelMonitorMessage.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Opens the per-imager configuration dialog for the selected imager, but only when it lies
        /// inside Data.Imagers and is connected. Controls stay disabled while the modal dialog
        /// runs, and the dialog is disposed whatever its result.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            int selectedDevice = this.SelectedDevice;
            if (selectedDevice >= 0)
            {
                MergedImager[] imagers = this.Data.Imagers;
                if ((selectedDevice < imagers.Length) && imagers[selectedDevice].IsConnected)
                {
                    this.Enabling(false);
                    int index = this.SelectedDevice;
                    int columnIndex = this.dataGridViewImagers.CurrentCell.ColumnIndex;
                    MergerData data = this.Data;
                    // The dialog receives this form's transformation for the imager, and its
                    // change notifications are routed through the Merger_ relays, so the preview
                    // and this form's subscribers stay in step.
                    FormImagerConfig config = new FormImagerConfig(data.ipc, index, data, this.imagerTransformation[index]);
                    config.OnConfigChanged += new MergedImager.OnImagerEventHandler(this.Merger_OnConfigChanged);
                    config.OnPixelsChanged += new MergedImager.OnImagerEventHandler(this.Merger_OnPixelsChanged);
                    config.OnUserRotation += new MergedImager.OnUserRotationHandler(this.Merger_OnUserRotation);
                    // On OK, the location that the dialog left in the live imager is copied into
                    // the saved configuration, and keyboard mode ends; on Cancel, neither happens.
                    if (config.ShowDialog(this) == DialogResult.OK)
                    {
                        data = this.Data;
                        data.Device.Conf.Imagers[index].Location = data.Imagers[index].Data.Location;
                        this.transformedByKeyb = false;
                        this.refreshDrawing = true;
                    }
                    if (config != null)
                    {
                        config.Dispose();
                    }
                    // Selects the edited row again, in the column that was current before the
                    // dialog opened.
                    this.dataGridViewImagers.CurrentCell = this.dataGridViewImagers.Rows[index].Cells[columnIndex];
                    this.Enabling(true);
                }
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Merging is switched off for the edit; the returned state is passed back at the end.
            bool enable = this.raise_OnEnableMerging(false);
            this.Enabling(false);
            MergerSrcDev[] imagers = this.Data.Device.Conf.Imagers;
            int length = (imagers != null) ? imagers.Length : 0;
            int instanceNumber = 0;
            // Array.Resize on a null array creates a new array, so the first imager gets an array
            // of length 1.
            Array.Resize<MergerSrcDev>(ref this.Data.Device.Conf.Imagers, length + 1);
            this.Data.Device.Conf.Imagers[length] = new MergerSrcDev();
            // The first imager starts at 0,0; later ones start 10 pixels inside the right edge of
            // the merged image, or at 0 when that width is 10 or less. Example: a width of 400
            // puts the new imager at 390,0.
            this.Data.Device.Conf.Imagers[length].Location = new Point(length != 0 ? ((this.Data.Device.Size.Width - 10) > 0 ? (this.Data.Device.Size.Width - 10) : 0) : 0, 0);
            string name;
            bool exists;
            // Picks the lowest "Instance N" that no existing entry uses: with "Instance 1" and
            // "Instance 3" present, the loop rejects 1 and takes "Instance 2". Only the previous
            // entries are compared, so the new empty slot cannot block a name.
            do
            {
                instanceNumber++;
                name = string.Concat("Instance ", instanceNumber);
                exists = false;
                int index = 0;
                if (0 < length)
                {
                    do
                    {
                        exists |= name == this.Data.Device.Conf.Imagers[index].Name;
                        index++;
                    }
                    while (index < length);
                }
            }
            while (exists);
            this.Data.Device.Conf.Imagers[length].Name = name;
            // OnReinitIPC is raised for the new index while merging is still off. The new slot's
            // cached frame is then cleared, and a redraw and picture box resize are requested.
            this.raise_OnReinitIPC(length);
            this.Enabling(true);
            this.raise_OnEnableMerging(enable);
            this.imagerTransformation[length].imagerFrame = null;
            this.refreshDrawing = true;
            this.resizePictureBox = true;
        }

        /// <summary>
        /// Removes the selected imager from the saved list and shifts the later entries and their
        /// transformations down, all while merging is switched off.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            int index;
            bool enable = this.raise_OnEnableMerging(false);
            MergerSrcDev[] imagers = this.Data.Device.Conf.Imagers;
            int selectedDevice = this.SelectedDevice;
            int length = (imagers != null) ? imagers.Length : 0;
            if ((selectedDevice >= 0) && (selectedDevice < length))
            {
                this.Enabling(false);
                // SelectedDevice is set to -1 before entries move, so no handler acts on the index
                // of a row that is about to change.
                this.SelectedDevice = -1;
                if (selectedDevice < (length - 1))
                {
                    // Each entry and transformation after the removed one moves down one place.
                    // Example: removing 1 of 4 copies 2 to 1 and 3 to 2, then trims the list to 3
                    // entries.
                    for (index = selectedDevice; index < (length - 1); index++)
                    {
                        imagers[index] = imagers[index + 1];
                        this.imagerTransformation[index].Copy(this.imagerTransformation[index + 1]);
                    }
                }
                Array.Resize<MergerSrcDev>(ref this.Data.Device.Conf.Imagers, length - 1);
                // Raised with the removed index, where the next entry now sits.
                this.raise_OnReinitIPC(selectedDevice);
                this.Enabling(true);
            }
            this.raise_OnEnableMerging(enable);
        }

        /// <summary>
        /// Every tick runs the short-period work, and every tenth tick also refreshes the
        /// per-second statistics.
        /// </summary>
        private void timerMain_Tick(object sender, EventArgs e)
        {
            this.MainTimerDivider++;
            this.MainTimer100ms();
            if ((this.MainTimerDivider % 10) == 0)
            {
                this.MainTimer1000ms();
            }
        }

        private void dataGridViewImagers_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            MergerSrcDev[] imagers = this.Data.Device.Conf.Imagers;
            // Only name edits in imager rows are handled; the merged-device row, at index
            // imagers.Length, and all other columns are ignored.
            if ((e.RowIndex >= 0) && ((e.RowIndex < imagers.Length) && (e.ColumnIndex == 1)))
            {
                DataGridViewCell cell = this.dataGridViewImagers.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell.Value != null)
                {
                    this.Enabling(false);
                    string name = cell.Value.ToString();
                    // The search includes the edited row itself, so retyping the current name
                    // counts as taken and simply restores it without a reinit; a name that another
                    // imager uses is rejected the same way.
                    bool exists = false;
                    int index = 0;
                    if (0 < imagers.Length)
                    {
                        do
                        {
                            exists |= name == imagers[index].Name;
                            index++;
                        }
                        while (index < imagers.Length);
                    }
                    if (exists)
                    {
                        cell.Value = imagers[e.RowIndex].Name;
                    }
                    else
                    {
                        imagers[e.RowIndex].Name = name;
                        this.raise_OnReinitIPC(e.RowIndex);
                    }
                    this.Enabling(true);
                }
            }
        }

        /// <summary>
        /// Swaps the current imager with the one above it, both in the saved list and in
        /// imagerTransformation, then moves the grid selection and SelectedDevice along with it.
        /// The list entries are replaced by new copies made with the MergerSrcDev copy constructor.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            MergerSrcDev[] imagers;
            RectTransformation[] transformationArray;
            bool enable = this.raise_OnEnableMerging(false);
            imagers = this.Data.Device.Conf.Imagers;
            int rowIndex = this.dataGridViewImagers.CurrentCell.RowIndex;
            // Row 0 has nothing above it, and Enabling also disables Up there.
            if (rowIndex > 0)
            {
                this.Enabling(false);
                MergerSrcDev previous = new MergerSrcDev(imagers[rowIndex - 1]);
                imagers[rowIndex - 1] = new MergerSrcDev(imagers[rowIndex]);
                imagers[rowIndex] = previous;
                transformationArray = this.imagerTransformation;
                RectTransformation transformation = transformationArray[rowIndex - 1];
                transformationArray[rowIndex - 1] = transformationArray[rowIndex];
                this.imagerTransformation[rowIndex] = transformation;
                this.dataGridViewImagers.CurrentCell = this.dataGridViewImagers.Rows[rowIndex - 1].Cells[this.dataGridViewImagers.CurrentCell.ColumnIndex];
                this.SelectedDevice = rowIndex - 1;
                this.raise_OnReinitIPC(rowIndex - 1);
                this.Enabling(true);
            }
            this.raise_OnEnableMerging(enable);
        }

        /// <summary>
        /// Mirror of buttonUp_Click: the last imager, at Length - 1, cannot move down, and
        /// OnReinitIPC receives the index the imager moved to.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            bool enable = this.raise_OnEnableMerging(false);
            MergerSrcDev[] imagers = this.Data.Device.Conf.Imagers;
            int rowIndex = this.dataGridViewImagers.CurrentCell.RowIndex;
            if (rowIndex < (imagers.Length - 1))
            {
                this.Enabling(false);
                MergerSrcDev next = new MergerSrcDev(imagers[rowIndex + 1]);
                imagers[rowIndex + 1] = new MergerSrcDev(imagers[rowIndex]);
                imagers[rowIndex] = next;
                RectTransformation[] transformationArray = this.imagerTransformation;
                RectTransformation transformation = transformationArray[rowIndex + 1];
                transformationArray[rowIndex + 1] = transformationArray[rowIndex];
                this.imagerTransformation[rowIndex] = transformation;
                this.dataGridViewImagers.CurrentCell = this.dataGridViewImagers.Rows[rowIndex + 1].Cells[this.dataGridViewImagers.CurrentCell.ColumnIndex];
                this.SelectedDevice = rowIndex + 1;
                this.raise_OnReinitIPC(rowIndex + 1);
                this.Enabling(true);
            }
            this.raise_OnEnableMerging(enable);
        }

        /// <summary>
        /// Starts the imager in the current row; the summary row lies outside Conf.Imagers and is
        /// ignored.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            int rowIndex = this.dataGridViewImagers.CurrentCell.RowIndex;
            if (rowIndex < this.Data.Device.Conf.Imagers.Length)
            {
                this.raise_OnStartInstance(rowIndex);
            }
        }

        /// <summary>
        /// Stops the imager in the current row; the summary row is ignored in the same way.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            int rowIndex = this.dataGridViewImagers.CurrentCell.RowIndex;
            if (rowIndex < this.Data.Device.Conf.Imagers.Length)
            {
                this.raise_OnStopInstance(rowIndex);
            }
        }

        /// <summary>
        /// Index -1 asks OnStartInstance subscribers to start all imagers.
        /// </summary>
        private void buttonStartAll_Click(object sender, EventArgs e)
        {
            this.raise_OnStartInstance(-1);
        }

        private void buttonStopAll_Click(object sender, EventArgs e)
        {
            this.raise_OnStopInstance(-1);
        }

        /// <summary>
        /// A restart is stop-all followed by start-all, in that order.
        /// </summary>
        private void buttonRestart_Click(object sender, EventArgs e)
        {
            this.raise_OnStopInstance(-1);
            this.raise_OnStartInstance(-1);
        }

        /// <summary>
        /// After refreshing the button states, it fills the preview bitmap with the form's
        /// background colour when preview is off, and invalidates the picture box to show the
        /// result.
        /// </summary>
        private void checkBoxPreview_CheckedChanged(object sender, EventArgs e)
        {
            this.Enabling(false);
            this.Enabling(true);
            if (!this.Data.Device.Conf.Preview)
            {
                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(this.bmp);
                SizeF size = this.bmp.Size;
                System.Drawing.Point point = new System.Drawing.Point(0, 0);
                PointF location = point;
                RectangleF rect = new RectangleF(location, size);
                Color backColor = base.BackColor;
                graphics.FillRectangle(new SolidBrush(backColor), rect);
                this.pictureBox.Invalidate();
            }
        }

        private void buttonConfig_Click(object sender, EventArgs e)
        {
            this.Enabling(false);
            FormConfigMerger configForm = new FormConfigMerger(this.Data, this.rm, this.Fahrenheit);
            configForm.OnConfigChanged += new MergedImager.OnImagerEventHandler(this.Merger_OnConfigChanged);
            configForm.OnPixelsChanged += new MergedImager.OnImagerEventHandler(this.Merger_OnPixelsChanged);
            configForm.OnAdjustConfigChanged += new MergedImager._EventHandler(this.Merger_OnAdjustConfigChanged);
            configForm.ShowDialog(this);
            if (configForm != null)
            {
                configForm.Dispose();
            }
            this.Enabling(true);
        }

        /// <summary>
        /// skipEvent is set while OnMouseMove selects a row itself, so that selection does not run
        /// this handler a second time. Mono also raises it while the grid binds, with no current cell.
        /// </summary>
        private void dataGridViewImagers_SelectionChanged(object sender, EventArgs e)
        {
            if (!this.skipEvent && (this.dataGridViewImagers.CurrentCell != null))
            {
                int rowIndex = this.dataGridViewImagers.CurrentCell.RowIndex;
                if (rowIndex >= 0)
                {
                    // Only rows with a name cell get tooltips and turn drawings on; SelectedDevice
                    // follows any row, including the summary row.
                    if (this.dataGridViewImagers.Rows[rowIndex].Cells[1].Value != null)
                    {
                        this.SetToolTips(rowIndex);
                        this.showDrawings = true;
                    }
                    this.SelectedDevice = rowIndex;
                }
                this.Enabling();
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Works in two ways: while hovering, it finds which imager and which handle lie under the
        /// pointer and sets the cursor; while dragging, it applies the mode chosen on hover to the
        /// selected imager's transformation.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            MergerData data = this.Data;
            // Mouse editing is off while preview is off, while bmpData is held, when there are no
            // imagers, or when any imager is disconnected.
            if (!data.Device.Conf.Preview || (this.bmpData != null) || (data.Imagers == null) || this.anyImagerDisconnected)
            {
                return;
            }
            // A keyboard transform blocks mouse editing: the cursor shows No until Enter or Escape
            // clears transformedByKeyb.
            if (this.transformedByKeyb)
            {
                if (this.Cursor != Cursors.No)
                {
                    this.Cursor = Cursors.No;
                }
                this.refreshDrawing = true;
                return;
            }
            if (!this.MousePressed)
            {
                int hitIndex = -1;
                int hitCount = 0;
                int length = data.Imagers.Length;
                // An imager counts as hit when the pointer is inside its rectangle or within 20 of
                // its zoom box; when several overlap, hitIndex ends as the highest index hit.
                for (int i = 0; i < length; i++)
                {
                    if (this.imagerTransformation[i].IsInside(e.Location) || this.imagerTransformation[i].IsInsideZoomBox(e.Location, 20))
                    {
                        this.showDrawings = true;
                        hitIndex = i;
                        hitCount++;
                    }
                }
                if (hitIndex < 0)
                {
                    return;
                }
                // A single hit selects that imager and its grid row, and skipEvent keeps
                // SelectionChanged from handling the row change as well. With several hits the
                // current selection stays, and if nothing is selected, nothing further happens.
                if (hitCount == 1)
                {
                    if (this.SelectedDevice != hitIndex)
                    {
                        this.skipEvent = true;
                        this.dataGridViewImagers.Rows[hitIndex].Selected = true;
                        this.skipEvent = false;
                        this.SelectedDevice = hitIndex;
                    }
                }
                else if (this.SelectedDevice < 0)
                {
                    return;
                }
                // The handle within 10 of the pointer decides the mode a drag would use; the
                // cursor changes only when that mode differs from the previous one.
                TransformMode mode = this.imagerTransformation[this.SelectedDevice].IsCloseToAnyPoint(e.Location, 10.0);
                this.transformModeChanged = this.transformMode != mode;
                if (this.transformModeChanged)
                {
                    this.transformMode = mode;
                    switch (mode)
                    {
                        case TransformMode.tmNo:
                            this.Cursor = Cursors.Arrow;
                            break;

                        case TransformMode.tmShift:
                            this.Cursor = Cursors.NoMove2D;
                            break;

                        case TransformMode.tmRotate:
                        {
                            // The angle between pointer and centre is scaled into a step number,
                            // and opposite steps (0/4, 1/5, 2/6, 3/7) share a double-arrow cursor;
                            // a step with no case leaves the cursor as it was. Example: a pointer
                            // straight above the centre gives Atan2 of about 1.5708, then (1.5708
                            // + 3.1418) / 6.2836 * 7 + 0.7854 is about 6.04, so the step is 6 and
                            // the cursor is SizeWE.
                            double dx = this.imagerTransformation[this.SelectedDevice].cXYstatic.X - e.X;
                            double dy = this.imagerTransformation[this.SelectedDevice].cXYstatic.Y - e.Y;
                            int direction = (int) Math.Round((((Math.Atan2(dy, dx) + 3.1418) / 6.2836) * 7.0) + 0.7854);
                            switch (direction)
                            {
                                case 0:
                                case 4:
                                    this.Cursor = Cursors.SizeNS;
                                    break;

                                case 1:
                                case 5:
                                    this.Cursor = Cursors.SizeNESW;
                                    break;

                                case 2:
                                case 6:
                                    this.Cursor = Cursors.SizeWE;
                                    break;

                                case 3:
                                case 7:
                                    this.Cursor = Cursors.SizeNWSE;
                                    break;
                            }
                            break;
                        }

                        case TransformMode.tmZoom:
                        {
                            // Finds the first of the four zoom handles within 10 of the pointer;
                            // handles 0 and 2 get vertical arrows and 1 and 3 horizontal ones. If
                            // none is close, the loop ends at 4 and the cursor stays.
                            int modifier = 0;
                            while ((modifier < 4) && !this.imagerTransformation[this.SelectedDevice].IsCloseToZoomModifier(e.Location, modifier, 10.0))
                            {
                                modifier++;
                            }
                            switch (modifier)
                            {
                                case 0:
                                case 2:
                                    this.Cursor = Cursors.SizeNS;
                                    break;

                                case 1:
                                case 3:
                                    this.Cursor = Cursors.SizeWE;
                                    break;
                            }
                            break;
                        }
                    }
                }
            }
            else
            {
                int index = this.SelectedDevice;
                if (index > -1)
                {
                    switch (this.transformMode)
                    {
                        case TransformMode.tmShift:
                        {
                            // The shift is the pointer's total offset from the press point, not a
                            // per-move delta, and the zoom box moves by the same offset from its
                            // position at the press. Example: a press at 100,50 with the pointer
                            // now at 112,45 gives shift 12,-5.
                            Point pt = new Point(e.X - this.initalPos.X, e.Y - this.initalPos.Y);
                            this.imagerTransformation[this.SelectedDevice].shift = pt;
                            Point zoomModifierPos = new Point(e.X - this.initalPos.X, e.Y - this.initalPos.Y);
                            this.imagerTransformation[this.SelectedDevice].ShiftZoom(zoomModifierPos, this.initalZoomPos);
                            break;
                        }
                        case TransformMode.tmRotate:
                        {
                            this.imagerTransformation[index].orientationMode = TRotationMode.rmReltative;
                            // New orientation = orientation at press (zeroDirection) + current
                            // pointer angle - pointer angle at press (zeroOrientation), with the
                            // angles converted to degrees as in OnMouseDown and then wrapped once
                            // toward -180 to 180. Example: orientation 10, pressed at 30, now at
                            // 100 gives 80; a raw 200 becomes -160, and -200 becomes 160.
                            double angle = ((Math.Atan2((double) (e.Y - this.imagerTransformation[this.SelectedDevice].cXYstatic.Y), (double) (e.X - this.imagerTransformation[this.SelectedDevice].cXYstatic.X)) / 3.1418) * 180.0) + this.zeroDirection - this.zeroOrientation;
                            double wrapped = (angle <= 180.0) ? angle : (angle - 360.0);
                            double orientation = (wrapped >= -180.0) ? wrapped : (wrapped + 360.0);
                            this.imagerTransformation[this.SelectedDevice].orientation = orientation;
                            double dx = this.imagerTransformation[this.SelectedDevice].cXYstatic.X - e.X;
                            double dy = this.imagerTransformation[this.SelectedDevice].cXYstatic.Y - e.Y;
                            // During the drag, the cursor follows the pointer around the centre,
                            // using the same step mapping as on hover.
                            int direction = (int) Math.Round((((Math.Atan2(dy, dx) + 3.1418) / 6.2836) * 7.0) + 0.7854);
                            switch (direction)
                            {
                                case 0:
                                case 4:
                                    this.Cursor = Cursors.SizeNS;
                                    break;

                                case 1:
                                case 5:
                                    this.Cursor = Cursors.SizeNESW;
                                    break;

                                case 2:
                                case 6:
                                    this.Cursor = Cursors.SizeWE;
                                    break;

                                case 3:
                                case 7:
                                    this.Cursor = Cursors.SizeNWSE;
                                    break;
                            }
                            break;
                        }
                        case TransformMode.tmZoom:
                            this.imagerTransformation[index].zoomMode = 2;
                            this.imagerTransformation[this.SelectedDevice].TransformZoom(e.Location);
                            break;
                    }
                }
            }
            // Any path that reaches here, hover or drag, requests a redraw.
            this.refreshDrawing = true;
        }

        /// <summary>
        /// Records the reference values a drag measures from; unless mouse editing is allowed and
        /// an imager is selected, nothing is recorded and MousePressed stays false.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            MergerData data = this.Data;
            if ((data.Device.Conf.Preview && (this.bmpData == null)) && (((data.Imagers != null) && (this.SelectedDevice >= 0)) && !this.anyImagerDisconnected))
            {
                this.MousePressed = true;
                this.initalPos = e.Location;
                int selectedDevice = this.SelectedDevice;
                this.LastDevice = selectedDevice;
                // recenterXY runs before cXYstatic is read, so the press angle is measured from
                // the centre the drag will use.
                this.imagerTransformation[selectedDevice].recenterXY();
                // Here zeroOrientation holds the pointer's angle in degrees, whereas the keyboard
                // paths store an orientation for Escape in the same field; zeroDirection keeps the
                // imager's orientation at the press.
                this.zeroOrientation = (Math.Atan2((double) (e.Y - this.imagerTransformation[this.SelectedDevice].cXYstatic.Y), (double) (e.X - this.imagerTransformation[this.SelectedDevice].cXYstatic.X)) / 3.1418) * 180.0;
                selectedDevice = this.SelectedDevice;
                this.zeroDirection = this.imagerTransformation[selectedDevice].orientation;
                this.initalZoomPos = this.imagerTransformation[selectedDevice].ZoomBox.Location;
            }
        }

        /// <summary>
        /// Resets the cursor on leaving the preview, unless a drag is in progress.
        /// </summary>
        private void OnMouseLeave(object sender, EventArgs e)
        {
            if (!this.MousePressed && (this.Cursor != Cursors.Arrow))
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Double-clicking any cell opens the same edit dialog, with the same selection and
        /// connection checks.
        /// </summary>
        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.buttonEdit_Click(sender, e);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Each range-mode button stores its mode in the saved configuration and recolours the
        /// three buttons through Enabling.
        /// </summary>
        private void buttonARM_Manual_Click(object sender, EventArgs e)
        {
            this.Data.Device.Conf.AutoRangeMode = AutoRangeMode._Manual;
            this.Enabling();
        }

        private void buttonARM_MinMax_Click(object sender, EventArgs e)
        {
            this.Data.Device.Conf.AutoRangeMode = AutoRangeMode._MinMax;
            this.Enabling();
        }

        private void buttonARM_3Sigma_Click(object sender, EventArgs e)
        {
            this.Data.Device.Conf.AutoRangeMode = AutoRangeMode._3Sigma;
            this.Enabling();
        }

        /// <summary>
        /// Pressing on the range trackbar switches the auto-range mode to manual, the same as the
        /// Manual button.
        /// </summary>
        private void trackbarScale_MouseDown(object sender, MouseEventArgs e)
        {
            this.buttonARM_Manual_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Raises OnConfigChanged with IsInitializing set. It returns true when the result is 0,
        /// including when nobody subscribes; a non-zero result returns false and leaves
        /// IsInitializing true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ConfigChanged(int ImagerIndex)
        {
            this.IsInitializing = true;
            if (this.raise_OnConfigChanged(ImagerIndex) != 0)
            {
                return false;
            }
            this.IsInitializing = false;
            return true;
        }

        /// <summary>
        /// Disposes the designer container, which owns the timer and the tooltip, and then the base
        /// form; the finally block runs the base disposal even if the container throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Each raise_ method copies the event into a local before the null test, so a handler
        /// removed between the test and the call cannot cause a call through null. With several
        /// handlers, the delegate returns the last one's result; with none, the result is 0.
        /// </summary>
        protected int raise_OnInitialised(int imagerIndex)
        {
            MergedImager.OnImagerEventHandler handler = this.OnInitialised;
            if (handler != null)
            {
                return handler(imagerIndex);
            }
            return 0;
        }

        protected int raise_OnConfigChanged(int imagerIndex)
        {
            MergedImager.OnImagerEventHandler handler = this.OnConfigChanged;
            if (handler != null)
            {
                return handler(imagerIndex);
            }
            return 0;
        }

        protected int raise_OnPixelsChanged(int imagerIndex)
        {
            MergedImager.OnImagerEventHandler handler = this.OnPixelsChanged;
            if (handler != null)
            {
                return handler(imagerIndex);
            }
            return 0;
        }

        protected int raise_OnReinitIPC(int imagerIndex)
        {
            MergedImager.OnImagerEventHandler handler = this.OnReinitIPC;
            if (handler != null)
            {
                return handler(imagerIndex);
            }
            return 0;
        }

        protected void raise_OnAdjustConfigChanged()
        {
            MergedImager._EventHandler handler = this.OnAdjustConfigChanged;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Returns false when nobody subscribes, so callers that pass the result back afterwards
        /// leave merging switched off.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool raise_OnEnableMerging([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            OnEnableMergingEventHandler handler = this.OnEnableMerging;
            return (handler != null) && handler(enable);
        }

        protected int raise_OnStartInstance(int imagerIndex)
        {
            MergedImager.OnImagerEventHandler handler = this.OnStartInstance;
            if (handler != null)
            {
                return handler(imagerIndex);
            }
            return 0;
        }

        protected int raise_OnStopInstance(int imagerIndex)
        {
            MergedImager.OnImagerEventHandler handler = this.OnStopInstance;
            if (handler != null)
            {
                return handler(imagerIndex);
            }
            return 0;
        }

        protected void raise_OnDebugText(string text, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            MergedImager.OnDebugTextEventHandler2 handler = this.OnDebugText;
            if (handler != null)
            {
                handler(text, value);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool OnEnableMergingEventHandler([MarshalAs(UnmanagedType.U1)] bool enable);

        public delegate void OnVoidEventHandler();

        protected bool Fahrenheit;
        public bool IsPrimaryMonitor;
        protected ResourceManager rm;
        /// <summary>
        /// Counts timer ticks so that every tenth one runs MainTimer1000ms.
        /// </summary>
        protected int MainTimerDivider;
        /// <summary>
        /// Sized by Init to merged height times the bitmap stride.
        /// </summary>
        protected byte[] rgbValues;
        protected MergerData Data;
        protected string ImagerPath;
        protected Bitmap bmp;
        /// <summary>
        /// While this is non-null, OnMouseMove and OnMouseDown ignore all mouse editing.
        /// </summary>
        protected BitmapData bmpData;
        protected bool EnableControls;
        protected bool IsDebug;
        protected bool ShowOffsetPixels;
        protected DateTime LastGetFramerateTime;
        protected int FramerateCounter;
        protected System.Drawing.Point[] LSSlitCenterline;
        protected bool MousePressed;
        protected System.Drawing.Point initalPos;
        /// <summary>
        /// One debug string per imager index, copied into the debug column each second in debug
        /// mode.
        /// </summary>
        public string[] DC;
        protected RectTransformation[] imagerTransformation;
        /// <summary>
        /// Two uses share this field: the keyboard paths and Merger_OnUserRotation keep the
        /// orientation for Escape here, while OnMouseDown stores the pointer's press angle.
        /// </summary>
        protected double zeroOrientation;
        protected double zeroDirection;
        protected TransformMode transformMode;
        protected int SelectedDevice;
        /// <summary>
        /// Set to the selected imager whenever a keyboard, mouse or dialog transform starts.
        /// </summary>
        protected int LastDevice;
        protected bool anyImagerDisconnected;
        /// <summary>
        /// Set by every change that affects the preview, whether from relays, keys, mouse moves or
        /// list edits.
        /// </summary>
        protected bool refreshDrawing;
        protected bool showDrawings;
        /// <summary>
        /// True only while OnMouseMove selects a grid row itself.
        /// </summary>
        protected bool skipEvent;
        /// <summary>
        /// True from the first keyboard or dialog transform step until Escape or a committed edit
        /// clears it; while it is set, mouse editing is blocked.
        /// </summary>
        protected bool transformedByKeyb;
        protected bool resizePictureBox;
        protected bool transformModeChanged;
        /// <summary>
        /// Zoom box location at the mouse press; dragging moves the zoom box from here by the
        /// pointer's offset.
        /// </summary>
        protected System.Drawing.Point initalZoomPos;
        protected bool IsInitializing;
        public bool IsPainting;
        private IContainer components;
        private GroupBox groupBoxConf;
        private Button buttonCancel;
        private Button buttonOk;
        private Button buttonConfig;
        private Button buttonStop;
        private Button buttonStart;
        private Timer timerMain;
        private Panel panel;
        private ToolTip toolTip;
        private DataGridView dataGridViewImagers;
        private DataGridViewTextBoxColumn ColumnNo;
        private DataGridViewTextBoxColumn ColumnImager;
        private DataGridViewTextBoxColumn ColumnMaster;
        private DataGridViewTextBoxColumn ColumnSerial;
        private DataGridViewTextBoxColumn ColumnSize;
        private DataGridViewTextBoxColumn ColumnLocation;
        private DataGridViewTextBoxColumn ColumnFps;
        private DataGridViewTextBoxColumn ColumnQueue;
        private DataGridViewTextBoxColumn ColumnEdge;
        private DataGridViewTextBoxColumn ColumnLost;
        private DataGridViewTextBoxColumn ColumnDebug;
        private Button buttonRemove;
        private Button buttonEdit;
        private Button buttonAdd;
        private PictureBox pictureBox;
        private Button buttonUp;
        private Button buttonDown;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private GroupBox groupBox_merged_device;
        private Panel panel1;
        private Panel panelScale;
        private Button buttonARM_3Sigma;
        private Button buttonARM_MinMax;
        private Button buttonARM_Manual;
        public DoubleTrackbar.DoubleTrackbarControl trackbarScale;
        private Label labelMonitorMessage;
        private Button buttonRestart;
        private Button buttonStopAll;
        private Button buttonStartAll;
    }
}
