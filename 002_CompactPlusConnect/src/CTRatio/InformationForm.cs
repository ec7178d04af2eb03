/*
 * Shows a read-only summary of a ratio device: serial number, firmware revision, three model
 * strings, device type and three temperature ranges. Both constructors build the designer controls
 * and apply the language text. Only the constructor that receives a device fills the boxes; with
 * the other they stay as the designer left them. Ranges are read in Celsius and converted, along
 * with their labels, when the preferences ask for Fahrenheit.
 */
using PyrometerCommunication.CTRatio;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CompactPlusConnect.Util;

namespace CompactPlusConnect.CTRatio
{
    public partial class InformationForm : Form
    {
        private RatioDevice ratioDevice;
        private State state;
        private Dictionary<string, string> LanguageStrings = new Dictionary<string, string>();

        /// <summary>
        /// Without a device, ratioDevice stays null and ApplyDeviceInfo is never called.
        /// </summary>
        public InformationForm(State state)
        {
            this.state = state;
            InitializeComponent();
            ApplyLanguage();
        }

        public InformationForm(State state, RatioDevice ratioDevice)
        {
            this.state = state;
            this.ratioDevice = ratioDevice;

            // The order matters: the controls must exist before any text is written to them, and
            // the unit swap in ApplyDeviceInfo edits whatever label text is there once
            // ApplyLanguage has run.
            InitializeComponent();
            ApplyLanguage();
            ApplyDeviceInfo();
        }

        private void ApplyLanguage()
        {
            state.ApplyLanguage(this, typeof(InformationForm).FullName);
        }

        private void ApplyDeviceInfo()
        {
            SerialTextbox.Text = ratioDevice.ratioConfiguration.SerialNumber.ToString();
            FirmwareTextbox.Text = ratioDevice.ratioConfiguration.FirmwareRevision.ToString();

            // Indexes 0 to 2 are read directly, so ModelStrings needs at least three entries or
            // this throws.
            ModelString1Textbox.Text = ratioDevice.ratioConfiguration.ModelStrings[0];
            ModelString2Textbox.Text = ratioDevice.ratioConfiguration.ModelStrings[1];
            ModelString3Textbox.Text = ratioDevice.ratioConfiguration.ModelStrings[2];

            ModelInfo info = ratioDevice.ratioConfiguration.ModelInfo;
            if (!state.Preferences.Fahrenheit)
            {
                TemperatureRangeTextbox.Text = info.minTemp.ToString() + " - " + info.maxTemp.ToString();

                TopTemperatureRangeTextBox.Text = info.minTopTemp.ToString() + " - " + info.maxTopTemp.ToString();
                BottomTemperatureRangeTextBox.Text = info.minBottomTemp.ToString() + " - " + info.maxBottomTemp.ToString();
            }
            else
            {
                TemperatureRangeTextbox.Text = ConvertUtil.CelsiusToFahrenheit(info.minTemp) + " - " + ConvertUtil.CelsiusToFahrenheit(info.maxTemp);

                TopTemperatureRangeTextBox.Text = ConvertUtil.CelsiusToFahrenheit(info.minTopTemp) + " - " + ConvertUtil.CelsiusToFahrenheit(info.maxTopTemp);
                BottomTemperatureRangeTextBox.Text = ConvertUtil.CelsiusToFahrenheit(info.minBottomTemp) + " - " + ConvertUtil.CelsiusToFahrenheit(info.maxBottomTemp);

                // Only the unit inside the label changes; a label text without "°C" is left as it
                // was.
                BottomTemperatureRangeLabel.Text = BottomTemperatureRangeLabel.Text.Replace("°C", "°F");
                TopTemperatureRangeLabel.Text = TopTemperatureRangeLabel.Text.Replace("°C", "°F");
                TemperatureRangeLabel.Text = TemperatureRangeLabel.Text.Replace("°C", "°F");
            }
            DeviceTypeTextbox.Text = ratioDevice.GetDeviceType().ToString();
        }
    }
}
