/*
 * Shows live statistics for a flag that moves through four states (Open, Closing, Close, Opening)
 * in a dockable tool window. Each call to SetFlagState reports a new state along with the duration
 * and frame count of the state being left. It folds those values into a smoothed mean, a minimum
 * and a maximum for that state, counts entries into the new state, and lights that state's
 * indicator label. The last ten states left are kept in a queue. Report drains that queue into the
 * list box whenever a Close period is shorter than ExpectedFlagCycles allows. HideExt and ShowExt
 * must be called as a pair so the window only reappears if it was visible when hidden.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio {
    public partial class ToolFlagCheck : DockContent {
        /// <summary>
        /// Holds Obj snapshots of the most recently left states. SetFlagState caps it at ten
        /// entries and Report empties it. Because it is a non-generic Queue, the list box receives
        /// plain objects and displays them through Obj.ToString.
        /// </summary>
        private readonly Queue ObjQueue = new Queue();

        /// <summary>
        /// Reference point for the elapsed seconds printed in each Report header; it is set when
        /// the instance is created.
        /// </summary>
        private DateTime dtStart = System.DateTime.Now;
        private Panel panel1;
        private Panel panel2;
        private CheckBox checkBoxAutoScroll;
        /// <summary>
        /// Numbers the Report headers; the post-increment means the first header shows 0.
        /// </summary>
        private int ReportCounter;
        /// <summary>
        /// Frame-count threshold for Close periods; zero disables the automatic Report in
        /// SetFlagState.
        /// </summary>
        public ushort ExpectedFlagCycles;

        protected ResourceManager rm;
        /// <summary>
        /// The state currently displayed; it starts at FlagState's default value until the first
        /// change arrives.
        /// </summary>
        protected FlagState state;

        protected int FlagCheck_Cycles_Count;
        /// <summary>
        /// Entry counts per state. SetFlagState increments the one for the state being entered and
        /// writes it to the matching Value label.
        /// </summary>
        protected int FlagCheck_Open_Count;
        protected int FlagCheck_Close_Count;
        protected int FlagCheck_Opening_Count;
        protected int FlagCheck_Closing_Count;

        /// <summary>
        /// Per-state minimum durations, compared against each LastTime when that state is left.
        /// </summary>
        protected double FlagCheck_Cycles_Time_Min;
        protected double FlagCheck_Open_Time_Min;
        protected double FlagCheck_Close_Time_Min;
        protected double FlagCheck_Opening_Time_Min;
        protected double FlagCheck_Closing_Time_Min;

        /// <summary>
        /// Per-state maximum durations, raised whenever a longer LastTime arrives for that state.
        /// </summary>
        protected double FlagCheck_Cycles_Time_Max;
        protected double FlagCheck_Open_Time_Max;
        protected double FlagCheck_Close_Time_Max;
        protected double FlagCheck_Opening_Time_Max;
        protected double FlagCheck_Closing_Time_Max;

        /// <summary>
        /// Per-state smoothed durations that give the new sample a weight of one fifth. For
        /// example, a mean of 100 and a sample of 150 give (400 + 150) / 5 = 110. A value of zero
        /// is read as "no sample yet".
        /// </summary>
        protected double FlagCheck_Cycles_Time_Mean;
        protected double FlagCheck_Open_Time_Mean;
        protected double FlagCheck_Close_Time_Mean;
        protected double FlagCheck_Opening_Time_Mean;
        protected double FlagCheck_Closing_Time_Mean;

        /// <summary>
        /// Frame-count counterparts of the time statistics, updated the same way but fed from
        /// LastCount.
        /// </summary>
        protected double FlagCheck_Open_FrameCount_Min;
        protected double FlagCheck_Close_FrameCount_Min;
        protected double FlagCheck_Opening_FrameCount_Min;
        protected double FlagCheck_Closing_FrameCount_Min;

        protected double FlagCheck_Open_FrameCount_Max;
        protected double FlagCheck_Close_FrameCount_Max;
        protected double FlagCheck_Opening_FrameCount_Max;
        protected double FlagCheck_Closing_FrameCount_Max;

        protected double FlagCheck_Open_FrameCount_Mean;
        protected double FlagCheck_Close_FrameCount_Mean;
        protected double FlagCheck_Opening_FrameCount_Mean;
        protected double FlagCheck_Closing_FrameCount_Mean;

        /// <summary>
        /// Composite format strings that take four integers: {0} last value, {1} mean, {2} min and
        /// {3} max.
        /// </summary>
        protected string formatTime;
        protected string formatFrameCount;

        protected long Freq;
        protected long Time;
        protected long TimeC;

        /// <summary>
        /// Visibility captured by HideExt and consulted by ShowExt.
        /// </summary>
        protected bool MustRestore;

        /// <summary>
        /// LastTime and LastCount describe the state being left (the current state field), not
        /// flagstate. A call that repeats the current state does nothing at all, so duplicate
        /// notifications neither count nor skew the statistics.
        /// </summary>
        public void SetFlagState(FlagState flagstate, double LastTime, int LastCount) {
            if (state != flagstate) {
                // The cast truncates toward zero, so 12.9 becomes 12; this value goes into both
                // the queue entry and the label.
                int iLastTime = (int)LastTime;
                // The state being left is queued before any report check, so a short Close period
                // is already included when Report runs below.
                ObjQueue.Enqueue(new Obj(state, iLastTime, LastCount));
                // Keeps at most ten entries; the eleventh enqueue drops the oldest one.
                if (ObjQueue.Count > 10) {
                    ObjQueue.Dequeue();
                }
                // The first switch updates statistics for the state being left and greys out its
                // indicator. Any other enum value falls through to default and only gets queued.
                switch (state) {
                    case FlagState.Open:
                        // A zero mean seeds itself with the first sample. If a genuine mean is
                        // ever exactly zero, the next sample reseeds it the same way.
                        if (FlagCheck_Open_Time_Mean == 0)
                            FlagCheck_Open_Time_Mean = LastTime;
                        else
                            FlagCheck_Open_Time_Mean = (FlagCheck_Open_Time_Mean * 4 + LastTime) / 5;
                        if (FlagCheck_Open_Time_Max < LastTime)
                            FlagCheck_Open_Time_Max = LastTime;
                        if (FlagCheck_Open_Time_Min > LastTime)
                            FlagCheck_Open_Time_Min = LastTime;
                        // The label shows every value truncated to int, so a mean of 110.8
                        // displays as 110.
                        labelFlagOpenTime.Text = string.Format(formatTime, iLastTime, (int)FlagCheck_Open_Time_Mean, (int)FlagCheck_Open_Time_Min, (int)FlagCheck_Open_Time_Max);
                        // The frame count is converted to double so it can share the
                        // floating-point averaging used for times.
                        double LastCount_Open = (double)LastCount;
                        if (FlagCheck_Open_FrameCount_Mean == 0)
                            FlagCheck_Open_FrameCount_Mean = LastCount_Open;
                        else
                            FlagCheck_Open_FrameCount_Mean = (FlagCheck_Open_FrameCount_Mean * 4 + LastCount_Open) / 5;
                        if (FlagCheck_Open_FrameCount_Max < LastCount_Open)
                            FlagCheck_Open_FrameCount_Max = LastCount_Open;
                        if (FlagCheck_Open_FrameCount_Min > LastCount_Open)
                            FlagCheck_Open_FrameCount_Min = LastCount_Open;
                        labelFlagOpenFrameCount.Text = string.Format(formatFrameCount, LastCount, (int)FlagCheck_Open_FrameCount_Mean, (int)FlagCheck_Open_FrameCount_Min, (int)FlagCheck_Open_FrameCount_Max);
                        labelCurrentOpen.ForeColor    = System.Drawing.SystemColors.ControlDark;
                        break;
                    case FlagState.Close:
                        if (FlagCheck_Close_Time_Mean == 0)
                            FlagCheck_Close_Time_Mean = LastTime;
                        else
                            FlagCheck_Close_Time_Mean = (FlagCheck_Close_Time_Mean * 4 + LastTime) / 5;
                        if (FlagCheck_Close_Time_Max < LastTime)
                            FlagCheck_Close_Time_Max = LastTime;
                        if (FlagCheck_Close_Time_Min > LastTime)
                            FlagCheck_Close_Time_Min = LastTime;
                        labelFlagCloseTime.Text = string.Format(formatTime, iLastTime, (int)FlagCheck_Close_Time_Mean, (int)FlagCheck_Close_Time_Min, (int)FlagCheck_Close_Time_Max);
                        double LastCount_Close = (double)LastCount;
                        if (FlagCheck_Close_FrameCount_Mean == 0)
                            FlagCheck_Close_FrameCount_Mean = LastCount_Close;
                        else
                            FlagCheck_Close_FrameCount_Mean = (FlagCheck_Close_FrameCount_Mean * 4 + LastCount_Close) / 5;
                        if (FlagCheck_Close_FrameCount_Max < LastCount_Close)
                            FlagCheck_Close_FrameCount_Max = LastCount_Close;
                        if (FlagCheck_Close_FrameCount_Min > LastCount_Close)
                            FlagCheck_Close_FrameCount_Min = LastCount_Close;
                        labelFlagCloseFrameCount.Text = string.Format(formatFrameCount, LastCount, (int)FlagCheck_Close_FrameCount_Mean, (int)FlagCheck_Close_FrameCount_Min, (int)FlagCheck_Close_FrameCount_Max);
                        labelCurrentClose.ForeColor   = System.Drawing.SystemColors.ControlDark;
                        // ExpectedFlagCycles is a ushort that is promoted to int in the
                        // comparison, so epc - 1 cannot wrap; the zero case is excluded first
                        // anyway.
                        ushort epc = ExpectedFlagCycles;
                        // A report fires when the Close period had at least two frames fewer than
                        // expected. With epc 5, a LastCount of 3 reports because 3 < 4, while a
                        // LastCount of 4 does not.
                        if (epc != 0 && LastCount<epc - 1) {
                            Report();
                        }
                        break;
                    case FlagState.Opening:
                        if (FlagCheck_Opening_Time_Mean == 0)
                            FlagCheck_Opening_Time_Mean = LastTime;
                        else
                            FlagCheck_Opening_Time_Mean = (FlagCheck_Opening_Time_Mean * 4 + LastTime) / 5;
                        if (FlagCheck_Opening_Time_Max < LastTime)
                            FlagCheck_Opening_Time_Max = LastTime;
                        if (FlagCheck_Opening_Time_Min > LastTime)
                            FlagCheck_Opening_Time_Min = LastTime;
                        labelFlagOpeningTime.Text = string.Format(formatTime, iLastTime, (int)FlagCheck_Opening_Time_Mean, (int)FlagCheck_Opening_Time_Min, (int)FlagCheck_Opening_Time_Max);
                        double LastCount_Opening = (double)LastCount;
                        if (FlagCheck_Opening_FrameCount_Mean == 0)
                            FlagCheck_Opening_FrameCount_Mean = LastCount_Opening;
                        else
                            FlagCheck_Opening_FrameCount_Mean = (FlagCheck_Opening_FrameCount_Mean * 4 + LastCount_Opening) / 5;
                        if (FlagCheck_Opening_FrameCount_Max < LastCount_Opening)
                            FlagCheck_Opening_FrameCount_Max = LastCount_Opening;
                        if (FlagCheck_Opening_FrameCount_Min > LastCount_Opening)
                            FlagCheck_Opening_FrameCount_Min = LastCount_Opening;
                        labelFlagOpeningFrameCount.Text = string.Format(formatFrameCount, LastCount, (int)FlagCheck_Opening_FrameCount_Mean, (int)FlagCheck_Opening_FrameCount_Min, (int)FlagCheck_Opening_FrameCount_Max);
                        labelCurrentOpening.ForeColor    = System.Drawing.SystemColors.ControlDark;
                        break;
                    case FlagState.Closing:
                        if (FlagCheck_Closing_Time_Mean == 0)
                            FlagCheck_Closing_Time_Mean = LastTime;
                        else
                            FlagCheck_Closing_Time_Mean = (FlagCheck_Closing_Time_Mean * 4 + LastTime) / 5;
                        if (FlagCheck_Closing_Time_Max < LastTime)
                            FlagCheck_Closing_Time_Max = LastTime;
                        if (FlagCheck_Closing_Time_Min > LastTime)
                            FlagCheck_Closing_Time_Min = LastTime;
                        labelFlagClosingTime.Text = string.Format(formatTime, iLastTime, (int)FlagCheck_Closing_Time_Mean, (int)FlagCheck_Closing_Time_Min, (int)FlagCheck_Closing_Time_Max);
                        double LastCount_Closing = (double)LastCount;
                        if (FlagCheck_Closing_FrameCount_Mean == 0)
                            FlagCheck_Closing_FrameCount_Mean = LastCount_Closing;
                        else
                            FlagCheck_Closing_FrameCount_Mean = (FlagCheck_Closing_FrameCount_Mean * 4 + LastCount_Closing) / 5;
                        if (FlagCheck_Closing_FrameCount_Max < LastCount_Closing)
                            FlagCheck_Closing_FrameCount_Max = LastCount_Closing;
                        if (FlagCheck_Closing_FrameCount_Min > LastCount_Closing)
                            FlagCheck_Closing_FrameCount_Min = LastCount_Closing;
                        labelFlagClosingFrameCount.Text = string.Format(formatFrameCount, LastCount, (int)FlagCheck_Closing_FrameCount_Mean, (int)FlagCheck_Closing_FrameCount_Min, (int)FlagCheck_Closing_FrameCount_Max);
                        labelCurrentClosing.ForeColor    = System.Drawing.SystemColors.ControlDark;
                        break;
                    default:
                        break;
                }
                // The second switch counts entry into the new state and colours its indicator:
                // green for Open, red for Close and yellow for both transitions. The previous
                // indicator was already greyed out above.
                switch (flagstate) {
                    case FlagState.Open:
                        FlagCheck_Open_Count = FlagCheck_Open_Count + 1;
                        labelFlagOpenValue.Text = FlagCheck_Open_Count.ToString();
                        labelCurrentOpen.ForeColor = System.Drawing.Color.Green;
                        break;
                    case FlagState.Close:
                        FlagCheck_Close_Count = FlagCheck_Close_Count + 1;
                        labelFlagCloseValue.Text = FlagCheck_Close_Count.ToString();
                        labelCurrentClose.ForeColor = System.Drawing.Color.Red;
                        break;
                    case FlagState.Opening:
                        FlagCheck_Opening_Count = FlagCheck_Opening_Count + 1;
                        labelFlagOpeningValue.Text = FlagCheck_Opening_Count.ToString();
                        labelCurrentOpening.ForeColor = System.Drawing.Color.Yellow;
                        break;
                    case FlagState.Closing:
                        FlagCheck_Closing_Count = FlagCheck_Closing_Count + 1;
                        labelFlagClosingValue.Text = FlagCheck_Closing_Count.ToString();
                        labelCurrentClosing.ForeColor = System.Drawing.Color.Yellow;
                        break;
                    default:
                        break;
                }
                // State is assigned last so that the first switch sees the state being left, not
                // the one being entered.
                state = flagstate;
            }
        }

        /// <summary>
        /// Appends a numbered header with the elapsed seconds to three decimals, then moves every
        /// queued entry into the list. Draining the queue means the next Report lists only
        /// transitions that happen after this one.
        /// </summary>
        public void Report() {
            TimeSpan ts = System.DateTime.Now - dtStart;
            double dTimeSpan = ts.TotalSeconds;
            listBox.Items.Add("---> " + ReportCounter++ + " ---> " + dTimeSpan.ToString("F3") + "s");
            // The guard keeps the do-while from dequeuing an empty queue, which would throw
            // InvalidOperationException.
            if (ObjQueue.Count != 0) {
                do {
                    listBox.Items.Add(ObjQueue.Dequeue());
                }
                while (ObjQueue.Count != 0);
            }
            // Scrolls so the newest line is the top visible item; clicking the list clears this
            // checkbox.
            if (checkBoxAutoScroll.Checked) {
                listBox.TopIndex = listBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Records whether the window was visible before hiding it. A second HideExt while already
        /// hidden overwrites MustRestore with false.
        /// </summary>
        public void HideExt() {
            MustRestore = Visible;
            Hide();
        }

        /// <summary>
        /// Shows the window again only if HideExt found it visible, so a window the user had closed
        /// stays closed.
        /// </summary>
        public void ShowExt() {
            if (MustRestore) {
                Show();
            }
        }

        /// <summary>
        /// Immutable-in-practice snapshot of one state that was left, with its truncated duration
        /// and frame count. ToString renders it as "State Timems Count", for example "Open 250ms
        /// 12".
        /// </summary>
        private class Obj {
            public FlagState State;
            public int Time;
            public int Count;
            public Obj(FlagState state, int time, int count) {
                State = state;
                Time = time;
                Count = count;
            }
            public override string ToString() {
                return string.Format("{0} {1}ms {2}", State, Time, Count);
            }
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label labelFlagClosingTime;
        private System.Windows.Forms.Label labelFlagClosingValue;
        private System.Windows.Forms.Label labelFlagClosing;
        private System.Windows.Forms.Label labelFlagOpeningTime;
        private System.Windows.Forms.Label labelFlagOpeningValue;
        private System.Windows.Forms.Label labelFlagOpening;
        private System.Windows.Forms.Label labelFlagCloseTime;
        private System.Windows.Forms.Label labelFlagCloseValue;
        private System.Windows.Forms.Label labelFlagClose;
        private System.Windows.Forms.Label labelCurrentClosing;
        private System.Windows.Forms.Label labelCurrentClose;
        private System.Windows.Forms.Label labelCurrentOpening;
        private System.Windows.Forms.Label labelCurrentOpen;
        private System.Windows.Forms.Label labelR2;
        private System.Windows.Forms.Label labelL2;
        private System.Windows.Forms.Label labelR1;
        private System.Windows.Forms.Label labelL1;
        private System.Windows.Forms.Label labelCurrent;
        private System.Windows.Forms.Label labelFlagOpenTime;
        private System.Windows.Forms.Label labelFlagOpenValue;
        private System.Windows.Forms.Label labelFlagOpen;
        private System.Windows.Forms.Label labelFlagCyclesTime;
        private System.Windows.Forms.Label labelFlagCyclesValue;
        private System.Windows.Forms.Label labelFlagCycles;
        private System.Windows.Forms.Button buttonReset;
        public  System.Windows.Forms.Label labelTest;
        private System.Windows.Forms.Label labelFlagValue;
        private System.Windows.Forms.Label labelCyclesTime;
        private Label labelFlagClosingFrameCount;
        private Label labelFlagOpenFrameCount;
        private Label labelFlagCloseFrameCount;
        private Label labelFlagOpeningFrameCount;
        private Label labelCyclesFrameCount;
        private System.Windows.Forms.ListBox listBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the layout: panel1 is docked to the top and holds the statistics grid,
        /// indicators, reset button and auto-scroll checkbox, and panel2 fills the rest with the
        /// report list. It also wires the reset click and the list click handlers.
        /// </summary>
        private void InitializeComponent() {
            this.labelFlagClosingTime = new System.Windows.Forms.Label();
            this.labelFlagClosingValue = new System.Windows.Forms.Label();
            this.labelFlagClosing = new System.Windows.Forms.Label();
            this.labelFlagOpeningTime = new System.Windows.Forms.Label();
            this.labelFlagOpeningValue = new System.Windows.Forms.Label();
            this.labelFlagOpening = new System.Windows.Forms.Label();
            this.labelFlagCloseTime = new System.Windows.Forms.Label();
            this.labelFlagCloseValue = new System.Windows.Forms.Label();
            this.labelFlagClose = new System.Windows.Forms.Label();
            this.labelCurrentClosing = new System.Windows.Forms.Label();
            this.labelCurrentClose = new System.Windows.Forms.Label();
            this.labelCurrentOpening = new System.Windows.Forms.Label();
            this.labelCurrentOpen = new System.Windows.Forms.Label();
            this.labelR2 = new System.Windows.Forms.Label();
            this.labelL2 = new System.Windows.Forms.Label();
            this.labelR1 = new System.Windows.Forms.Label();
            this.labelL1 = new System.Windows.Forms.Label();
            this.labelCurrent = new System.Windows.Forms.Label();
            this.labelFlagOpenTime = new System.Windows.Forms.Label();
            this.labelFlagOpenValue = new System.Windows.Forms.Label();
            this.labelFlagOpen = new System.Windows.Forms.Label();
            this.labelFlagCyclesTime = new System.Windows.Forms.Label();
            this.labelFlagCyclesValue = new System.Windows.Forms.Label();
            this.labelFlagCycles = new System.Windows.Forms.Label();
            this.buttonReset = new System.Windows.Forms.Button();
            this.labelTest = new System.Windows.Forms.Label();
            this.labelFlagValue = new System.Windows.Forms.Label();
            this.labelCyclesTime = new System.Windows.Forms.Label();
            this.labelFlagClosingFrameCount = new System.Windows.Forms.Label();
            this.labelFlagOpenFrameCount = new System.Windows.Forms.Label();
            this.labelFlagCloseFrameCount = new System.Windows.Forms.Label();
            this.labelFlagOpeningFrameCount = new System.Windows.Forms.Label();
            this.labelCyclesFrameCount = new System.Windows.Forms.Label();
            this.listBox = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxAutoScroll = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFlagClosingTime
            // 
            this.labelFlagClosingTime.AutoSize = true;
            this.labelFlagClosingTime.Location = new System.Drawing.Point(143, 84);
            this.labelFlagClosingTime.Name = "labelFlagClosingTime";
            this.labelFlagClosingTime.Size = new System.Drawing.Size(34, 13);
            this.labelFlagClosingTime.TabIndex = 11;
            this.labelFlagClosingTime.Text = "100.0";
            // 
            // labelFlagClosingValue
            // 
            this.labelFlagClosingValue.AutoSize = true;
            this.labelFlagClosingValue.Location = new System.Drawing.Point(91, 84);
            this.labelFlagClosingValue.Name = "labelFlagClosingValue";
            this.labelFlagClosingValue.Size = new System.Drawing.Size(13, 13);
            this.labelFlagClosingValue.TabIndex = 18;
            this.labelFlagClosingValue.Text = "0";
            // 
            // labelFlagClosing
            // 
            this.labelFlagClosing.AutoSize = true;
            this.labelFlagClosing.Location = new System.Drawing.Point(11, 84);
            this.labelFlagClosing.Name = "labelFlagClosing";
            this.labelFlagClosing.Size = new System.Drawing.Size(66, 13);
            this.labelFlagClosing.TabIndex = 19;
            this.labelFlagClosing.Text = "Flag closing:";
            // 
            // labelFlagOpeningTime
            // 
            this.labelFlagOpeningTime.AutoSize = true;
            this.labelFlagOpeningTime.Location = new System.Drawing.Point(143, 164);
            this.labelFlagOpeningTime.Name = "labelFlagOpeningTime";
            this.labelFlagOpeningTime.Size = new System.Drawing.Size(34, 13);
            this.labelFlagOpeningTime.TabIndex = 17;
            this.labelFlagOpeningTime.Text = "100.0";
            // 
            // labelFlagOpeningValue
            // 
            this.labelFlagOpeningValue.AutoSize = true;
            this.labelFlagOpeningValue.Location = new System.Drawing.Point(91, 164);
            this.labelFlagOpeningValue.Name = "labelFlagOpeningValue";
            this.labelFlagOpeningValue.Size = new System.Drawing.Size(13, 13);
            this.labelFlagOpeningValue.TabIndex = 15;
            this.labelFlagOpeningValue.Text = "0";
            // 
            // labelFlagOpening
            // 
            this.labelFlagOpening.AutoSize = true;
            this.labelFlagOpening.Location = new System.Drawing.Point(11, 164);
            this.labelFlagOpening.Name = "labelFlagOpening";
            this.labelFlagOpening.Size = new System.Drawing.Size(71, 13);
            this.labelFlagOpening.TabIndex = 16;
            this.labelFlagOpening.Text = "Flag opening:";
            // 
            // labelFlagCloseTime
            // 
            this.labelFlagCloseTime.AutoSize = true;
            this.labelFlagCloseTime.Location = new System.Drawing.Point(143, 124);
            this.labelFlagCloseTime.Name = "labelFlagCloseTime";
            this.labelFlagCloseTime.Size = new System.Drawing.Size(34, 13);
            this.labelFlagCloseTime.TabIndex = 20;
            this.labelFlagCloseTime.Text = "100.0";
            // 
            // labelFlagCloseValue
            // 
            this.labelFlagCloseValue.AutoSize = true;
            this.labelFlagCloseValue.Location = new System.Drawing.Point(91, 124);
            this.labelFlagCloseValue.Name = "labelFlagCloseValue";
            this.labelFlagCloseValue.Size = new System.Drawing.Size(13, 13);
            this.labelFlagCloseValue.TabIndex = 24;
            this.labelFlagCloseValue.Text = "0";
            // 
            // labelFlagClose
            // 
            this.labelFlagClose.AutoSize = true;
            this.labelFlagClose.Location = new System.Drawing.Point(11, 124);
            this.labelFlagClose.Name = "labelFlagClose";
            this.labelFlagClose.Size = new System.Drawing.Size(64, 13);
            this.labelFlagClose.TabIndex = 25;
            this.labelFlagClose.Text = "Flag closed:";
            // 
            // labelCurrentClosing
            // 
            this.labelCurrentClosing.AutoSize = true;
            this.labelCurrentClosing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentClosing.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelCurrentClosing.Location = new System.Drawing.Point(130, 250);
            this.labelCurrentClosing.Name = "labelCurrentClosing";
            this.labelCurrentClosing.Size = new System.Drawing.Size(48, 13);
            this.labelCurrentClosing.TabIndex = 23;
            this.labelCurrentClosing.Text = "Closing";
            // 
            // labelCurrentClose
            // 
            this.labelCurrentClose.AutoSize = true;
            this.labelCurrentClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentClose.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelCurrentClose.Location = new System.Drawing.Point(215, 263);
            this.labelCurrentClose.Name = "labelCurrentClose";
            this.labelCurrentClose.Size = new System.Drawing.Size(45, 13);
            this.labelCurrentClose.TabIndex = 21;
            this.labelCurrentClose.Text = "Closed";
            // 
            // labelCurrentOpening
            // 
            this.labelCurrentOpening.AutoSize = true;
            this.labelCurrentOpening.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentOpening.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelCurrentOpening.Location = new System.Drawing.Point(130, 272);
            this.labelCurrentOpening.Name = "labelCurrentOpening";
            this.labelCurrentOpening.Size = new System.Drawing.Size(54, 13);
            this.labelCurrentOpening.TabIndex = 22;
            this.labelCurrentOpening.Text = "Opening";
            // 
            // labelCurrentOpen
            // 
            this.labelCurrentOpen.AutoSize = true;
            this.labelCurrentOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentOpen.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelCurrentOpen.Location = new System.Drawing.Point(65, 263);
            this.labelCurrentOpen.Name = "labelCurrentOpen";
            this.labelCurrentOpen.Size = new System.Drawing.Size(37, 13);
            this.labelCurrentOpen.TabIndex = 14;
            this.labelCurrentOpen.Text = "Open";
            // 
            // labelR2
            // 
            this.labelR2.AutoSize = true;
            this.labelR2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelR2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelR2.Location = new System.Drawing.Point(184, 247);
            this.labelR2.Name = "labelR2";
            this.labelR2.Size = new System.Drawing.Size(25, 20);
            this.labelR2.TabIndex = 7;
            this.labelR2.Text = "→";
            // 
            // labelL2
            // 
            this.labelL2.AutoSize = true;
            this.labelL2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelL2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelL2.Location = new System.Drawing.Point(104, 270);
            this.labelL2.Name = "labelL2";
            this.labelL2.Size = new System.Drawing.Size(25, 20);
            this.labelL2.TabIndex = 8;
            this.labelL2.Text = "←";
            // 
            // labelR1
            // 
            this.labelR1.AutoSize = true;
            this.labelR1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelR1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelR1.Location = new System.Drawing.Point(104, 247);
            this.labelR1.Name = "labelR1";
            this.labelR1.Size = new System.Drawing.Size(25, 20);
            this.labelR1.TabIndex = 5;
            this.labelR1.Text = "→";
            // 
            // labelL1
            // 
            this.labelL1.AutoSize = true;
            this.labelL1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelL1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelL1.Location = new System.Drawing.Point(184, 270);
            this.labelL1.Name = "labelL1";
            this.labelL1.Size = new System.Drawing.Size(25, 20);
            this.labelL1.TabIndex = 6;
            this.labelL1.Text = "←";
            // 
            // labelCurrent
            // 
            this.labelCurrent.AutoSize = true;
            this.labelCurrent.Location = new System.Drawing.Point(11, 246);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(44, 13);
            this.labelCurrent.TabIndex = 9;
            this.labelCurrent.Text = "Current:";
            // 
            // labelFlagOpenTime
            // 
            this.labelFlagOpenTime.AutoSize = true;
            this.labelFlagOpenTime.Location = new System.Drawing.Point(143, 204);
            this.labelFlagOpenTime.Name = "labelFlagOpenTime";
            this.labelFlagOpenTime.Size = new System.Drawing.Size(34, 13);
            this.labelFlagOpenTime.TabIndex = 12;
            this.labelFlagOpenTime.Text = "100.0";
            // 
            // labelFlagOpenValue
            // 
            this.labelFlagOpenValue.AutoSize = true;
            this.labelFlagOpenValue.Location = new System.Drawing.Point(91, 204);
            this.labelFlagOpenValue.Name = "labelFlagOpenValue";
            this.labelFlagOpenValue.Size = new System.Drawing.Size(13, 13);
            this.labelFlagOpenValue.TabIndex = 13;
            this.labelFlagOpenValue.Text = "0";
            // 
            // labelFlagOpen
            // 
            this.labelFlagOpen.AutoSize = true;
            this.labelFlagOpen.Location = new System.Drawing.Point(11, 204);
            this.labelFlagOpen.Name = "labelFlagOpen";
            this.labelFlagOpen.Size = new System.Drawing.Size(57, 13);
            this.labelFlagOpen.TabIndex = 10;
            this.labelFlagOpen.Text = "Flag open:";
            // 
            // labelFlagCyclesTime
            // 
            this.labelFlagCyclesTime.AutoSize = true;
            this.labelFlagCyclesTime.Location = new System.Drawing.Point(143, 54);
            this.labelFlagCyclesTime.Name = "labelFlagCyclesTime";
            this.labelFlagCyclesTime.Size = new System.Drawing.Size(34, 13);
            this.labelFlagCyclesTime.TabIndex = 3;
            this.labelFlagCyclesTime.Text = "100.0";
            // 
            // labelFlagCyclesValue
            // 
            this.labelFlagCyclesValue.AutoSize = true;
            this.labelFlagCyclesValue.Location = new System.Drawing.Point(91, 54);
            this.labelFlagCyclesValue.Name = "labelFlagCyclesValue";
            this.labelFlagCyclesValue.Size = new System.Drawing.Size(13, 13);
            this.labelFlagCyclesValue.TabIndex = 2;
            this.labelFlagCyclesValue.Text = "0";
            // 
            // labelFlagCycles
            // 
            this.labelFlagCycles.AutoSize = true;
            this.labelFlagCycles.Location = new System.Drawing.Point(11, 54);
            this.labelFlagCycles.Name = "labelFlagCycles";
            this.labelFlagCycles.Size = new System.Drawing.Size(64, 13);
            this.labelFlagCycles.TabIndex = 4;
            this.labelFlagCycles.Text = "Flag Cycles:";
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(15, 301);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 26;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // labelTest
            // 
            this.labelTest.AutoSize = true;
            this.labelTest.Location = new System.Drawing.Point(119, 306);
            this.labelTest.Name = "labelTest";
            this.labelTest.Size = new System.Drawing.Size(25, 13);
            this.labelTest.TabIndex = 27;
            this.labelTest.Text = "      ";
            // 
            // labelFlagValue
            // 
            this.labelFlagValue.AutoSize = true;
            this.labelFlagValue.Location = new System.Drawing.Point(93, 13);
            this.labelFlagValue.Name = "labelFlagValue";
            this.labelFlagValue.Size = new System.Drawing.Size(26, 13);
            this.labelFlagValue.TabIndex = 28;
            this.labelFlagValue.Text = "Cnt.";
            // 
            // labelCyclesTime
            // 
            this.labelCyclesTime.AutoSize = true;
            this.labelCyclesTime.Location = new System.Drawing.Point(143, 13);
            this.labelCyclesTime.Name = "labelCyclesTime";
            this.labelCyclesTime.Size = new System.Drawing.Size(141, 13);
            this.labelCyclesTime.TabIndex = 29;
            this.labelCyclesTime.Text = "Last interval (Avg, Min, Max)";
            // 
            // labelFlagClosingFrameCount
            // 
            this.labelFlagClosingFrameCount.AutoSize = true;
            this.labelFlagClosingFrameCount.Location = new System.Drawing.Point(143, 104);
            this.labelFlagClosingFrameCount.Name = "labelFlagClosingFrameCount";
            this.labelFlagClosingFrameCount.Size = new System.Drawing.Size(13, 13);
            this.labelFlagClosingFrameCount.TabIndex = 3;
            this.labelFlagClosingFrameCount.Text = "1";
            // 
            // labelFlagOpenFrameCount
            // 
            this.labelFlagOpenFrameCount.AutoSize = true;
            this.labelFlagOpenFrameCount.Location = new System.Drawing.Point(143, 224);
            this.labelFlagOpenFrameCount.Name = "labelFlagOpenFrameCount";
            this.labelFlagOpenFrameCount.Size = new System.Drawing.Size(13, 13);
            this.labelFlagOpenFrameCount.TabIndex = 3;
            this.labelFlagOpenFrameCount.Text = "1";
            // 
            // labelFlagCloseFrameCount
            // 
            this.labelFlagCloseFrameCount.AutoSize = true;
            this.labelFlagCloseFrameCount.Location = new System.Drawing.Point(143, 144);
            this.labelFlagCloseFrameCount.Name = "labelFlagCloseFrameCount";
            this.labelFlagCloseFrameCount.Size = new System.Drawing.Size(13, 13);
            this.labelFlagCloseFrameCount.TabIndex = 3;
            this.labelFlagCloseFrameCount.Text = "1";
            // 
            // labelFlagOpeningFrameCount
            // 
            this.labelFlagOpeningFrameCount.AutoSize = true;
            this.labelFlagOpeningFrameCount.Location = new System.Drawing.Point(143, 184);
            this.labelFlagOpeningFrameCount.Name = "labelFlagOpeningFrameCount";
            this.labelFlagOpeningFrameCount.Size = new System.Drawing.Size(13, 13);
            this.labelFlagOpeningFrameCount.TabIndex = 3;
            this.labelFlagOpeningFrameCount.Text = "1";
            // 
            // labelCyclesFrameCount
            // 
            this.labelCyclesFrameCount.AutoSize = true;
            this.labelCyclesFrameCount.Location = new System.Drawing.Point(143, 33);
            this.labelCyclesFrameCount.Name = "labelCyclesFrameCount";
            this.labelCyclesFrameCount.Size = new System.Drawing.Size(163, 13);
            this.labelCyclesFrameCount.TabIndex = 29;
            this.labelCyclesFrameCount.Text = "Last frame count (Avg, Min, Max)";
            // 
            // listBox
            // 
            this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox.FormattingEnabled = true;
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.Name = "listBox";
            this.listBox.ScrollAlwaysVisible = true;
            this.listBox.Size = new System.Drawing.Size(314, 69);
            this.listBox.TabIndex = 30;
            this.listBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxAutoScroll);
            this.panel1.Controls.Add(this.labelFlagValue);
            this.panel1.Controls.Add(this.labelFlagCycles);
            this.panel1.Controls.Add(this.labelCyclesFrameCount);
            this.panel1.Controls.Add(this.labelFlagCyclesValue);
            this.panel1.Controls.Add(this.labelCyclesTime);
            this.panel1.Controls.Add(this.labelFlagCyclesTime);
            this.panel1.Controls.Add(this.labelFlagClosingFrameCount);
            this.panel1.Controls.Add(this.labelTest);
            this.panel1.Controls.Add(this.labelFlagCloseFrameCount);
            this.panel1.Controls.Add(this.buttonReset);
            this.panel1.Controls.Add(this.labelFlagOpeningFrameCount);
            this.panel1.Controls.Add(this.labelFlagClosingTime);
            this.panel1.Controls.Add(this.labelFlagOpenFrameCount);
            this.panel1.Controls.Add(this.labelFlagClosingValue);
            this.panel1.Controls.Add(this.labelFlagOpen);
            this.panel1.Controls.Add(this.labelFlagClosing);
            this.panel1.Controls.Add(this.labelFlagOpenValue);
            this.panel1.Controls.Add(this.labelFlagOpeningTime);
            this.panel1.Controls.Add(this.labelFlagOpenTime);
            this.panel1.Controls.Add(this.labelFlagOpeningValue);
            this.panel1.Controls.Add(this.labelCurrent);
            this.panel1.Controls.Add(this.labelFlagOpening);
            this.panel1.Controls.Add(this.labelL1);
            this.panel1.Controls.Add(this.labelFlagCloseTime);
            this.panel1.Controls.Add(this.labelR1);
            this.panel1.Controls.Add(this.labelFlagCloseValue);
            this.panel1.Controls.Add(this.labelL2);
            this.panel1.Controls.Add(this.labelFlagClose);
            this.panel1.Controls.Add(this.labelR2);
            this.panel1.Controls.Add(this.labelCurrentClosing);
            this.panel1.Controls.Add(this.labelCurrentOpen);
            this.panel1.Controls.Add(this.labelCurrentClose);
            this.panel1.Controls.Add(this.labelCurrentOpening);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(314, 334);
            this.panel1.TabIndex = 31;
            // 
            // checkBoxAutoScroll
            // 
            this.checkBoxAutoScroll.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxAutoScroll.AutoSize = true;
            this.checkBoxAutoScroll.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAutoScroll.Location = new System.Drawing.Point(236, 312);
            this.checkBoxAutoScroll.Name = "checkBoxAutoScroll";
            this.checkBoxAutoScroll.Size = new System.Drawing.Size(66, 16);
            this.checkBoxAutoScroll.TabIndex = 30;
            this.checkBoxAutoScroll.Text = "auto scroll";
            this.checkBoxAutoScroll.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.listBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 334);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(314, 80);
            this.panel2.TabIndex = 32;
            // 
            // ToolFlagCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 414);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.HideOnClose = true;
            this.Name = "ToolFlagCheck";
            this.TabText = "Flag check";
            this.Text = "Flag check";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Delegates the reset to ResetCounter.
        /// </summary>
        private void buttonReset_Click(object sender, System.EventArgs e) {
            ResetCounter();
        }

        /// <summary>
        /// Any click in the list turns auto-scroll off, so the next Report does not pull the user's
        /// view away from the entry being read.
        /// </summary>
        private void listBox_MouseClick(object sender, MouseEventArgs e) {
            checkBoxAutoScroll.Checked = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            // Only the disposing path releases the designer container. The finally block makes
            // base.Dispose run even if disposing the components throws.
            if (disposing) {
                try {
                    if (components != null) {
                        components.Dispose();
                    }
                }
                finally {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
		}
		#endregion
    }
}
