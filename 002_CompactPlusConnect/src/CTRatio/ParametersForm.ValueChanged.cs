/*
 * Delays applying edits. The first change sets applySheduled and starts a 750 ms delay, and when
 * the delay ends Apply(false) runs. Changes made while the flag is set start no further delay, so
 * that one Apply covers them.
 */
namespace CompactPlusConnect.CTRatio
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using NLog;
    using MRG.Controls.UI;
    using PyrometerCommunication.CTRatio;

    public partial class ParametersForm : Form
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private void Control_ValueChanged(object sender, EventArgs e)
        {
            if (!applySheduled)
            {
                applySheduled = true;
                Task applyOnlyIfNoChangeWithinTimerInterval = Task.Delay(750);

                applyOnlyIfNoChangeWithinTimerInterval.ContinueWith(t =>
                {
                    applySheduled = false;
                    Action action = () => Apply(false);
                    // The continuation runs on a thread-pool thread, so Invoke moves Apply back
                    // onto the form's UI thread.
                    this.Invoke(action);
                });
            }
        }
    }
}
