using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CompactPlusConnect;
using CompactPlusConnect.CTxM;
using Xunit;

[Collection("Devices")]
public class ProgramTests
{
    [Fact]
    public void FindsTheOnlyDeviceAtStartMeasuresAndDisconnectsAtShutdown()
    {
        using (var session = new Session(false, "/dev/ttyUSB82", true))
        {
            session.MainForm.Show();
            Session.Pump(800);
            DataCollector collector = session.Collector;
            Assert.Equal("/dev/ttyUSB82", collector.PortName);
            Assert.True(collector.IsReading);
            Assert.True(collector.GraphDataPosition > 10);

            session.MainForm.Close();
            Assert.False(collector.IsOpen);
            Assert.Equal("/dev/ttyUSB82", session.State.Preferences.LastSelectedDevice.PortName);
        }
    }

    [Fact]
    public void SelectsADeviceInTheDialogAndDisconnects()
    {
        using (var session = new Session(false, "/dev/ttyUSB83"))
        {
            Session.WhenShown<DeviceSelectionForm>(form =>
            {
                var grid = Session.Find<DataGridView>(form, "dataGridView1");
                while (grid.Rows.Count == 0)
                    Session.Pump(50);
                grid.Rows[0].Selected = true;
                Session.Find<Button>(form, "SelectButton").PerformClick();
            });
            Session.Call(session.MainForm, "scanDevicesToolStripMenuItem_Click");
            Assert.Equal("/dev/ttyUSB83", session.Collector.PortName);
            Assert.True(session.Collector.IsOpen);

            DataCollector collector = session.Collector;
            Session.Call(session.MainForm, "disconnectToolStripMenuItem_Click");
            Assert.Null(session.Collector);
            Assert.False(collector.IsOpen);
        }
    }

    [Fact]
    public void StartPauseAndStopAMeasurementWithTheLiveDiagram()
    {
        using (var session = new Session())
        {
            session.MainForm.Start();
            Session.Pump(600);
            var diagram = Session.Get<Diagram.DiagramControl>(session.MainForm, "diagramControl1");
            var refresh = Session.Get<Timer>(session.MainForm, "GraphRefreshTimer");
            Assert.True(session.Collector.IsReading);
            Assert.True(refresh.Enabled);
            Assert.Equal(3, diagram.GraphCount);
            Assert.InRange(diagram.YRangeMin, -200, 0);
            Assert.InRange(diagram.YRangeMax, 900, 1200);
            Assert.True(diagram.YMax > diagram.YMin);
            Label tProc = Session.Get<System.Collections.Generic.Dictionary<GraphName, Label>>(session.MainForm, "NameToLabel")[GraphName.TProc];
            Assert.EndsWith("°C", tProc.Text);

            Session.Call(session.MainForm, "pauseToolStripMenuItem_Click");
            Assert.False(refresh.Enabled);
            Assert.True(session.Collector.IsReading);

            Session.Call(session.MainForm, "stopToolStripMenuItem_Click");
            Assert.False(session.Collector.IsReading);
        }
    }

    [Fact]
    public void MeasurementSettingsAndGraphOptionsReachTheDiagram()
    {
        using (var session = new Session())
        {
            var diagram = Session.Get<Diagram.DiagramControl>(session.MainForm, "diagramControl1");
            Session.WhenShown<MeasurementForm>(form =>
            {
                Session.Find<ComboBox>(form, "ResolutionComboBox").SelectedIndex = 6;
                Session.Find<ComboBox>(form, "CommunicationModeComboBox").SelectedIndex = (int)CommunicationMode.Standard;
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "settingsToolStripMenuItem2_Click");
            MeasurementSettings settings = session.State.Preferences.GetMeasurementSettings(session.Collector.GetDeviceType());
            Assert.Equal(0.01, settings.DiagramResolution);
            Assert.Equal(CommunicationMode.Standard, settings.CommunicationMode);
            Assert.Equal(0.01, diagram.XResolution);
            Assert.True(session.Collector.IsReading);

            Session.WhenShown<GraphOptionsForm>(form =>
            {
                var control = Session.All(form).OfType<GraphOptionsControl>().First(c => c.Name == "THead");
                Session.Find<NumericUpDown>(control, "LineWidthNumericUpDown").Value = 5;
                Session.Find<CheckBox>(control, "DisplayCheckbox").Checked = false;
                form.Close();
            });
            Session.Call(session.MainForm, "SettingsToolStripMenuItem_Click");
            GraphOptions tHead = session.State.Preferences.GetActiveGraphOptions()[GraphName.THead];
            Assert.Equal(5, diagram.GraphProps[tHead.ID].PenWidth);
            Assert.False(Session.Get<System.Collections.Generic.Dictionary<GraphName, Label>>(session.MainForm, "NameToLabel").ContainsKey(GraphName.THead));
        }
    }

    [Fact]
    public void SnapshotsAreSavedAndLoadedAsTextAndBinary()
    {
        using (var session = new Session())
        {
            session.MainForm.Start();
            Session.Pump(700);
            Session.Call(session.MainForm, "stopToolStripMenuItem_Click");
            var diagram = Session.Get<Diagram.DiagramControl>(session.MainForm, "diagramControl1");
            double value = diagram.GetData(0, 0.05);
            Assert.InRange(value, 250, 350);

            string text = Path.GetFullPath("snapshot.dat"), binary = Path.GetFullPath("snapshot.bin");
            File.Delete(text);
            File.Delete(binary);
            Session.AnswerFileDialog(text);
            Session.Call(session.MainForm, "saveSnapshotToolStripMenuItem_Click");
            Assert.Contains("DeviceType:\tCTxM", File.ReadAllText(text));
            Session.AnswerFileDialog(binary);
            Session.Call(session.MainForm, "saveDiagramInBinaryFormatToolStripMenuItem_Click");

            diagram.Clear(0, 10, Diagram.ScaleMode.ScaleFrom0);
            Session.AnswerFileDialog(text);
            Session.Call(session.MainForm, "loadSnapshotToolStripMenuItem_Click");
            var snapshot = Session.Get<CompactPlusConnect.DeviceTypes.Snapshots.Snapshot>(session.MainForm, "snapshot");
            Assert.Equal(PyrometerCommunication.Devices.DeviceType.CTxM, snapshot.DeviceType);
            Assert.Equal(975 * 1.1, diagram.YRangeMax, 3);
            Assert.False(session.Collector.IsReading);

            diagram.Clear(0, 10, Diagram.ScaleMode.ScaleFrom0);
            Session.AnswerFileDialog(binary);
            Session.Call(session.MainForm, "openDiagramInBinaryFormatToolStripMenuItem_Click");
            Assert.Equal(value, diagram.GetData(0, 0.05), 1);
        }
    }

    [Fact]
    public void ShowsTheDeviceInformation()
    {
        using (var session = new Session())
        {
            string serial = null;
            Session.WhenShown<InformationForm>(form =>
            {
                serial = Session.Find<TextBox>(form, "SerialTextbox").Text;
                form.Close();
            });
            Session.Call(session.MainForm, "deviceInfoToolStripMenuItem_Click");
            Assert.Equal("123456", serial);
        }
    }

    [Fact]
    public void ParametersAreSavedToAFileLoadedBackAndResetToFactoryDefaults()
    {
        using (var session = new Session())
        {
            string file = Path.GetFullPath("ctxm.cfg");
            File.Delete(file);
            double emissivityAfterReset = 0;
            Session.WhenShown<ParametersForm>(form =>
            {
                var emissivity = Session.Find<NumericUpDown>(form, "EmissivityNumericUpDown");
                emissivity.Value = 0.85m;
                Session.AnswerFileDialog(file);
                Session.Find<Button>(form, "SaveConfigButton").PerformClick();
                Assert.Equal(0.85, session.Device.GetEmissivity(), 3);

                session.Device.SetEmissivity(0.5);
                Session.AnswerFileDialog(file);
                Session.Find<Button>(form, "LoadConfigButton").PerformClick();
                Assert.Equal(0.85m, emissivity.Value);
                Assert.Equal(0.85, session.Device.GetEmissivity(), 3);

                Session.Find<Button>(form, "FactoryDefaultButton").PerformClick();
                emissivityAfterReset = (double)emissivity.Value;
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            Assert.Equal(1.0, emissivityAfterReset);
            Assert.Contains("0,85", File.ReadAllText(file));
        }
    }

    [Fact]
    public void AnIOPinThresholdIsSentInMillivolts()
    {
        using (var session = new Session())
        {
            Session.WhenShown<ParametersForm>(form =>
            {
                var pin = Session.Find<IOPinControl>(form, "ioPinControl1");
                Session.Find<ComboBox>(pin, "FunctionComboBox").SelectedIndex = (int)PyrometerCommunication.CTxM.IOPinFunction.ValidLow;
                Session.Find<NumericUpDown>(pin, "ValueNumericUpDown1").Value = 2500;
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            Assert.Equal(2.5, session.Device.GetIOPinValidLowThreshold(0), 3);
        }
    }

    [Fact]
    public void TheAL2HysteresisKeepsItsValueInFahrenheit()
    {
        using (var session = new Session())
        {
            session.State.Preferences.Fahrenheit = true;
            session.Device.SetAL2Hysteresis(2);
            decimal shown = 0;
            Session.WhenShown<ParametersForm>(form =>
            {
                shown = Session.Find<NumericUpDown>(form, "DigitalOutputHysteresisNumericUpDown").Value;
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            Assert.Equal(2m, shown);
            Assert.Equal(2, session.Device.GetAL2Hysteresis(), 1);
        }
    }

    [Fact]
    public void TheAmbientRadiationAndOffsetsAreSentInCelsiusFromFahrenheit()
    {
        using (var session = new Session())
        {
            session.State.Preferences.Fahrenheit = true;
            session.State.Preferences.Cali = true;
            session.Device.SetAmbientTemperatureFix(25);
            session.Device.SetTransmissionRadiationFix(100);
            session.Device.SetUserFieldCalibrationOffset(10);
            session.Device.SetDistiFieldCalibrationOffset(5);
            Session.WhenShown<ParametersForm>(form => Session.Find<Button>(form, "OKButton").PerformClick());
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            Assert.True(session.Device.load(true));
            var config = session.Device.ctxMConfiguration;
            Assert.Equal(25, config.FixedAmbientTemperature, 1);
            Assert.Equal(100, config.TransmissionRadiationFix, 1);
            Assert.Equal(10, config.UserFieldCalibration.Offset, 1);
            Assert.Equal(5, config.DistiFieldCalibration.Offset, 1);
        }
    }

    [Fact]
    public void ALoadedFileSetsTheIOPinsAndTheCalibrationOnTheDevice()
    {
        using (var session = new Session())
        {
            session.State.Preferences.Cali = true;
            string file = Path.GetFullPath("ctxm-pins.cfg");
            File.Delete(file);
            session.Device.SetIOPinFunction(0, PyrometerCommunication.CTxM.IOPinFunction.ValidLow);
            session.Device.SetIOPinValidLowThreshold(0, 2.5);
            session.Device.SetUserFieldCalibrationOffset(2);
            session.Device.SetDistiFieldCalibrationOffset(3);
            decimal shown = 0;
            Session.WhenShown<ParametersForm>(form =>
            {
                Session.AnswerFileDialog(file);
                Session.Find<Button>(form, "SaveConfigButton").PerformClick();
                session.Device.SetIOPinValidLowThreshold(0, 1);
                // changed at the device itself: the program's copy still holds the file's values
                session.StandIn.Store(new byte[] { 0x18 }, PyrometerStandIn.CTPyrometer.Temperature(0));
                session.StandIn.Store(new byte[] { 0x3C, 0x04, 0x00, 0x00, 0x00 }, new byte[] { 0, 0, 0x03, 0xE8 });
                Session.AnswerFileDialog(file);
                Session.Find<Button>(form, "LoadConfigButton").PerformClick();
                shown = Session.Find<NumericUpDown>(Session.Find<IOPinControl>(form, "ioPinControl1"), "ValueNumericUpDown1").Value;
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            Assert.Equal(2500m, shown);
            Assert.True(session.Device.load(true));
            var config = session.Device.ctxMConfiguration;
            Assert.Equal(2.5, config.IOPins[0].ValidLowThreshold, 3);
            Assert.Equal(2, config.UserFieldCalibration.Offset, 1);
            Assert.Equal(3, config.DistiFieldCalibration.Offset, 1);
        }
    }

    [Fact]
    public void TheRelay1DifferenceModeIsSent()
    {
        using (var session = new Session())
        {
            Session.WhenShown<ParametersForm>(form =>
            {
                Session.Find<ComboBox>(form, "Relay1DifferenceModeComboBox").SelectedIndex = (int)PyrometerCommunication.CTxM.DifferenceMode.Active;
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            var relay1 = session.Device.ctxMConfiguration.Relay1;
            Assert.Equal(PyrometerCommunication.CTxM.DifferenceMode.Active, session.Device.GetRelay1Entry(relay1.Source).DifferenceMode);
        }
    }

    [Fact]
    public void TheOutputLimitsAndUnitsFollowASwitchToFahrenheit()
    {
        using (var session = new Session())
        {
            Assert.True(session.Device.load(true));
            var config = session.Device.ctxMConfiguration;
            config.Outputs[0].Analog.TMax = 900;
            config.Outputs[0].Analog.FailSafeMinRange = -100;
            config.Outputs[0].Alarm.Threshold = 900;
            var output = new OutputControl();
            output.BindEnumsToComboBoxes(session.State);
            output.Fill(config, 0, false);
            output.Fill(config, 0, true);
            Assert.Equal(1652m, Session.Find<NumericUpDown>(output, "TmaxNumericUpDown").Value);
            Assert.Equal(Unit.Fahrenheit, Session.Find<UnitLabel>(output, "tMaxUnitLabel").Unit);
            Assert.Equal(1652m, Session.Find<NumericUpDown>(output, "ThresholdNumericUpDown").Value);
            Assert.Equal(Unit.Fahrenheit, Session.Find<UnitLabel>(output, "ThresholdUnitLabel").Unit);
            Assert.Equal(-148m, Session.Find<NumericUpDown>(output, "FailSafeMinRangeNumericUpDown").Value);
        }
    }

    [Fact]
    public void LoopMaintenanceSetsTheOutputs()
    {
        using (var session = new Session())
        {
            Session.WhenShown<CTxMLoopMaintenanceForm>(form =>
            {
                Session.Find<NumericUpDown>(form, "Output1NumericUpDown").Value = 12.5m;
                Session.Find<NumericUpDown>(form, "Output2NumericUpDown").Value = 4m;
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "loopMaintenanceToolStripMenuItem1_Click");
            Assert.Equal(12.5, session.Device.GetLoopMaintenance1(), 1);
            Assert.Equal(4, session.Device.GetLoopMaintenance2(), 1);
        }
    }

    [Fact]
    public void LoopMaintenanceWhileMeasuringClosesWithOKAndCancelAndTheMeasuringGoesOn()
    {
        using (var session = new Session())
        {
            session.MainForm.Start();
            foreach (string button in new[] { "OKButton", "cancel_Button" })
            {
                bool closed = false;
                Session.WhenShown<CTxMLoopMaintenanceForm>(form =>
                {
                    Session.Find<NumericUpDown>(form, "Output1NumericUpDown").Value = 12.5m;
                    Session.Find<Button>(form, button).PerformClick();
                    closed = !form.Visible;
                    if (!closed)
                        form.Dispose();
                });
                Session.Call(session.MainForm, "loopMaintenanceToolStripMenuItem1_Click");
                Assert.True(closed);
            }
            Assert.Equal(12.5, PyrometerCommunication.ByteUtil.BytesToDouble10(session.StandIn.Value(new byte[] { 0x8F, 0 }, 2)), 1);
            int position = session.Collector.GraphDataPosition;
            Session.Pump(300);
            Assert.True(session.Collector.IsReading);
            Assert.NotEqual(position, session.Collector.GraphDataPosition);
        }
    }

    [Fact]
    public void SwitchesTheLaser()
    {
        using (var session = new Session())
        {
            var laser = Session.Get<ToolStripMenuItem>(session.MainForm, "laserToolStripMenuItem");
            laser.Checked = true;
            Session.Call(session.MainForm, "laserToolStripMenuItem_Click");
            Assert.True(session.Device.GetLaser());
            Assert.True(session.Collector.IsLaserOn());
            laser.Checked = false;
            Session.Call(session.MainForm, "laserToolStripMenuItem_Click");
            Assert.False(session.Device.GetLaser());
        }
    }

    [Fact]
    public void PreferencesSwitchToFahrenheitAndTheLanguageIsApplied()
    {
        string lng = Path.Combine("languages", "testlanguage.lng");
        File.WriteAllText(lng, "[CompactPlusConnect.MainForm]\r\nPrimaryMenuStrip.dateiToolStripMenuItem=Fichier\r\n");
        try
        {
            using (var session = new Session())
            {
                Session.WhenShown<GeneralOptionsForm>(form =>
                {
                    Session.Find<CheckBox>(form, "FahrenheitCheckBox").Checked = true;
                    Session.Find<Button>(form, "OkButton").PerformClick();
                });
                Session.Call(session.MainForm, "optionsToolStripMenuItem1_Click");
                Assert.True(session.State.Preferences.Fahrenheit);
                Assert.Equal("°F", Session.Get<Diagram.DiagramControl>(session.MainForm, "diagramControl1").PrimaryAxisUnit);

                session.MainForm.Start();
                Session.Pump(300);
                session.State.ShowFloatingTemperatureWindow(session.Collector, session.State.Preferences.GetActiveGraphOptions()[GraphName.THead]);
                var window = Application.OpenForms.OfType<FloatingTemperatureForm>().Single();
                Session.Pump(300);
                Assert.Matches(@"^(8[0-9]|9[0-9])[.,]\d°F$", Session.Find<Label>(window, "TemperatureLabel").Text);
                window.Close();

                var languages = Session.Get<ToolStripMenuItem>(session.MainForm, "languageToolStripMenuItem");
                languages.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "testlanguage").PerformClick();
                Assert.Equal("Fichier", Session.Get<ToolStripMenuItem>(session.MainForm, "dateiToolStripMenuItem").Text);
                Assert.Equal("testlanguage", session.State.Preferences.languageFileName);
            }
        }
        finally
        {
            File.Delete(lng);
        }
    }

    [Fact]
    public void TheSlopeSelectionFollowsLimitsAndASizeSetAfterItIsShown()
    {
        using (var form = new Form { ClientSize = new Size(1000, 300) })
        {
            var given = new SlopeSelection { XMin = 500, XMax = 1500, YMin = 0.8m, YMax = 1.2m };
            var small = new SlopeSelection { XMin = 500, XMax = 1500, YMin = 0.8m, YMax = 1.2m, Size = new Size(250, 200), Left = 330 };
            var later = new SlopeSelection { Left = 660 };
            foreach (var slope in new[] { given, small, later })
            {
                slope.Line.P1 = new ValuePoint(800, 0.9m);
                slope.Line.P2 = new ValuePoint(1200, 1.1m);
                form.Controls.Add(slope);
            }
            form.Show();
            Session.Pump(200);
            later.XMin = 500;
            later.XMax = 1500;
            later.YMin = 0.8m;
            later.YMax = 1.2m;
            Assert.Equal(Draw(given), Draw(later));
            later.Size = small.Size;
            Assert.Equal(Draw(small), Draw(later));
        }
    }

    static int[] Draw(SlopeSelection slope)
    {
        var box = Session.Find<PictureBox>(slope, "pictureBox1");
        using (var bitmap = new Bitmap(box.Width, box.Height))
        {
            box.DrawToBitmap(bitmap, box.ClientRectangle);
            return Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb()).ToArray();
        }
    }
}
