using System;

namespace DordeLio
{
    public partial class FormConfigLinescanner
    {
        // The label only names the threshold field next to it; a click on it does nothing.
        private void labelAveragingTempThreshold_Click(object sender, EventArgs e)
        {
        }
    }
}
