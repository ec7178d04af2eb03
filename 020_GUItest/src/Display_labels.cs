/*
 * Groups seven public Windows Forms labels for date, frequency, periods, intensity, emissivity,
 * distance and duty cycle; the class only holds these references and has no behaviour of its own.
 */
using System.Windows.Forms;

namespace GUI_test
{
    public class Display_Labels
    {
        public System.Windows.Forms.Label pDateLabel;
        public System.Windows.Forms.Label pFrequencyLabel;
        public System.Windows.Forms.Label pPeriodsLabel;
        public System.Windows.Forms.Label pIntensityLabel;
        public System.Windows.Forms.Label pEmissivityLabel;
        public System.Windows.Forms.Label pDistanceLabel;
        public System.Windows.Forms.Label pDutycycleLabel;
    }
}
