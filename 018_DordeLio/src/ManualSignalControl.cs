/*
 * Holds the controls and settings for one manually switched signal channel: a check box, a label
 * showing the reset time, a timer, the channel's names and its reset time.
 */
namespace DordeLio
{
    using System;
    using System.Windows.Forms;

    public class ManualSignalControl
    {
        public CheckBox checkBox;
        public Label labelResetTime;
        public Timer timer;
        public DateTime timeToReset;
        public int channel;
        public string originalName;
        public string name;
        public ushort resetTime;

        /// <summary>
        /// Only the channel is taken from the caller; name starts empty and resetTime at zero,
        /// while originalName and timeToReset keep their default values.
        /// </summary>
        public ManualSignalControl(int channel)
        {
            this.channel = channel;
            this.checkBox = new CheckBox();
            this.labelResetTime = new Label();
            this.timer = new Timer();
            this.name = "";
            this.resetTime = 0;
        }
    }
}
