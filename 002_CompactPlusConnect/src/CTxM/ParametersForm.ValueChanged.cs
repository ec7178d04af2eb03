/*
 * Throttles parameter uploads. The first value change opens a 400 ms window, and later changes in
 * that window return at once. When the window ends, the flag is cleared on the UI thread and
 * UploadParameters runs on the thread pool.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using CompactPlusConnect.Properties;
using Diagram;
using RatioConnect;
using RatioConnect.InstrumentParameters.Parameters;
using RatioConnect.Ratio.Properties;
using RatioConnect.Util;

namespace CompactPlusConnect.CTxM
{
    public partial class ParametersForm : Form
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        // event Handlers

        private async void Control_ValueChanged(object sender, EventArgs e)
        {
            if (applySheduled) { return; }
            applySheduled = true;
            await Task.Delay(400)
                .ContinueWith(t =>
            {
                // Cleared through Invoke because the ContinueWith continuation does not run on the
                // UI thread that reads the flag.
                Action a = () => applySheduled = false;
                this.Invoke(a);
            });
            await Task.Run(async () => await UploadParameters());
        }

    }
}
