using System;
using System.Diagnostics;
using System.Resources;

namespace DordeLio {
    public partial class ToolFlagCheck {
        public ToolFlagCheck(ResourceManager rm) {
            InitializeComponent();
            this.rm = rm;
            // Last value, then mean, minimum and maximum, as the column headers say.
            formatTime = "{0} ms ({1}, {2}, {3})";
            formatFrameCount = "{0} ({1}, {2}, {3})";
            // Ticks per second of the timestamp counter, used to turn tick differences into
            // milliseconds.
            Freq = Stopwatch.Frequency;
            ResetCounter();
        }

        /// <summary>
        /// Starts the statistics again: all counts, times and the report list are cleared.
        /// </summary>
        public void ResetCounter() {
            FlagCheck_Cycles_Count = FlagCheck_Open_Count = FlagCheck_Close_Count = FlagCheck_Opening_Count = FlagCheck_Closing_Count = 0;
            // Minimums start at double.MaxValue and maximums at 0, so the first measured value
            // sets both.
            FlagCheck_Cycles_Time_Min = FlagCheck_Open_Time_Min = FlagCheck_Close_Time_Min = FlagCheck_Opening_Time_Min = FlagCheck_Closing_Time_Min = double.MaxValue;
            FlagCheck_Cycles_Time_Max = FlagCheck_Open_Time_Max = FlagCheck_Close_Time_Max = FlagCheck_Opening_Time_Max = FlagCheck_Closing_Time_Max = 0;
            FlagCheck_Cycles_Time_Mean = FlagCheck_Open_Time_Mean = FlagCheck_Close_Time_Mean = FlagCheck_Opening_Time_Mean = FlagCheck_Closing_Time_Mean = 0;
            FlagCheck_Open_FrameCount_Min = FlagCheck_Close_FrameCount_Min = FlagCheck_Opening_FrameCount_Min = FlagCheck_Closing_FrameCount_Min = double.MaxValue;
            FlagCheck_Open_FrameCount_Max = FlagCheck_Close_FrameCount_Max = FlagCheck_Opening_FrameCount_Max = FlagCheck_Closing_FrameCount_Max = 0;
            FlagCheck_Open_FrameCount_Mean = FlagCheck_Close_FrameCount_Mean = FlagCheck_Opening_FrameCount_Mean = FlagCheck_Closing_FrameCount_Mean = 0;
            // Zero means there is no previous cycle, so the first FlagCycle after a reset only
            // stores its timestamp.
            Time = 0;
            ReportCounter = 0;
            dtStart = DateTime.Now;
            ObjQueue.Clear();
            listBox.Items.Clear();
            labelFlagCyclesValue.Text = labelFlagOpenValue.Text = labelFlagCloseValue.Text = labelFlagOpeningValue.Text = labelFlagClosingValue.Text = "0";
            labelFlagCyclesTime.Text = labelFlagOpenTime.Text = labelFlagCloseTime.Text = labelFlagOpeningTime.Text = labelFlagClosingTime.Text = "";
            labelFlagOpenFrameCount.Text = labelFlagCloseFrameCount.Text = labelFlagOpeningFrameCount.Text = labelFlagClosingFrameCount.Text = "";
        }

        /// <summary>
        /// Counts one flag cycle (a flag renewal) and the time since the previous one.
        /// </summary>
        public void FlagCycle() {
            TimeC = Stopwatch.GetTimestamp();
            FlagCheck_Cycles_Count++;
            labelFlagCyclesValue.Text = FlagCheck_Cycles_Count.ToString();
            if (Time != 0) {
                // Example: 30000 ticks at 3,000,000 Hz give 10 ms.
                double LastTime = (TimeC - Time) * 1000.0 / Freq;
                // This is a running mean that gives the newest value a weight of 1/5. A mean of 0
                // is seeded with the value itself. Example: mean 40 and a new value of 50 give
                // (160+50)/5 = 42.
                FlagCheck_Cycles_Time_Mean = FlagCheck_Cycles_Time_Mean == 0 ? LastTime : (FlagCheck_Cycles_Time_Mean * 4 + LastTime) / 5;
                if (FlagCheck_Cycles_Time_Max < LastTime)
                    FlagCheck_Cycles_Time_Max = LastTime;
                if (FlagCheck_Cycles_Time_Min > LastTime)
                    FlagCheck_Cycles_Time_Min = LastTime;
                // The int casts cut all four values to whole milliseconds.
                labelFlagCyclesTime.Text = string.Format(formatTime, (int)LastTime, (int)FlagCheck_Cycles_Time_Mean, (int)FlagCheck_Cycles_Time_Min, (int)FlagCheck_Cycles_Time_Max);
            }
            Time = TimeC;
        }
    }
}
