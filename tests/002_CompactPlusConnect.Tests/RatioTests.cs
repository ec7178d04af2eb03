using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CompactPlusConnect;
using CompactPlusConnect.CTRatio;
using PyrometerCommunication.Devices;
using Xunit;

[Collection("Devices")]
public class RatioTests
{
    [Fact]
    public void FindsTheCTRatioAtStartAndShowsItsInformation()
    {
        using (var session = new Session(false, "/dev/ttyUSB84", model: "CTRatio"))
        {
            session.MainForm.Show();
            Session.Pump(500);
            Assert.Equal(DeviceType.CTRatio, session.Collector.GetDeviceType());
            string model = null;
            Session.WhenShown<InformationForm>(form =>
            {
                model = Session.Find<TextBox>(form, "ModelString1Textbox").Text;
                form.Close();
            });
            Session.Call(session.MainForm, "deviceInfoToolStripMenuItem_Click");
            Assert.Equal("CTRATIO", model.Trim());
        }
    }

    [Fact]
    public void RatioParametersDialogAppliesToTheDevice()
    {
        using (var session = new Session(model: "CTRatio"))
        {
            Session.WhenShown<ParametersForm>(form =>
            {
                Session.Find<NumericUpDown>(form, "SlopeNumericUpDown").Value = 1.05m;
                Session.Find<NumericUpDown>(form, "EmissivityNumericUpDown").Value = 0.9m;
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            session.Ratio.ratioConfiguration.Slope = 0;
            Assert.True(session.Ratio.load(true));
            Assert.Equal(1.05, session.Ratio.ratioConfiguration.Slope, 3);
            Assert.Equal(0.9, session.Ratio.ratioConfiguration.Emissivity, 3);
        }
    }

    [Fact]
    public void TheOutputLimitsAndUnitsFollowASwitchToFahrenheit()
    {
        using (var session = new Session(model: "CTRatio"))
        {
            Assert.True(session.Ratio.load(true));
            var config = session.Ratio.ratioConfiguration;
            config.Outputs[0].Analog.TMax = 1000;
            config.Outputs[0].Analog.FailSafeMinRange = -100;
            config.Outputs[0].Alarm.Threshold = 1000;
            var output = new OutputControl();
            output.BindEnumsToComboBoxes(session.State);
            output.Fill(config, 0, false);
            output.Fill(config, 0, true);
            Assert.Equal(1832m, Session.Find<NumericUpDown>(output, "TmaxNumericUpDown").Value);
            Assert.Equal(Unit.Fahrenheit, Session.Find<UnitLabel>(output, "tMaxUnitLabel").Unit);
            Assert.Equal(1832m, Session.Find<NumericUpDown>(output, "ThresholdNumericUpDown").Value);
            Assert.Equal(Unit.Fahrenheit, Session.Find<UnitLabel>(output, "ThresholdUnitLabel").Unit);
            Assert.Equal(-148m, Session.Find<NumericUpDown>(output, "FailSafeMinRangeNumericUpDown").Value);
        }
    }

    [Fact]
    public void ALoadedFileSetsTheAveragingAndTheCalibrationOnTheDevice()
    {
        using (var session = new Session(model: "CTRatio"))
        {
            session.State.Preferences.Cali = true;
            string file = System.IO.Path.GetFullPath("ratio-post.cfg");
            System.IO.File.Delete(file);
            session.Ratio.SetAverageTime(2);
            session.Ratio.SetDistiFieldCalibrationRatioOffset(3);
            Session.WhenShown<ParametersForm>(form =>
            {
                Session.AnswerFileDialog(file);
                Session.Find<Button>(form, "SaveConfigButton").PerformClick();
                // changed at the device itself: the program's copy still holds the file's values
                session.StandIn.Store(new byte[] { 0x06, 0x00 }, new byte[] { 0x01, 0xF4 });
                session.StandIn.Store(new byte[] { 0x3C, 0x04, 0x00, 0x00, 0x00 }, new byte[] { 0, 0, 0x03, 0xE8 });
                Session.AnswerFileDialog(file);
                Session.Find<Button>(form, "LoadConfigButton").PerformClick();
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            Assert.True(session.Ratio.load(true));
            Assert.Equal(2, session.Ratio.ratioConfiguration.AveragingTime, 3);
            Assert.Equal(3, session.Ratio.ratioConfiguration.DistiFieldCalibration.RatioOffset, 1);
        }
    }

    [Fact]
    public void TwoPointCalibrationCorrectsAsOnePointDoes()
    {
        using (var session = new Session(model: "CTRatio"))
        {
            decimal onePoint = 0, twoPoint = 0;
            Session.WhenShown<ParametersForm>(form =>
            {
                var offset = Session.Find<NumericUpDown>(form, "RatioFieldCalibrationOffsetNumericUpDown");
                Session.Find<ComboBox>(form, "UserFieldCalModeComboBox").SelectedIndex = (int)FieldCalibrationMode.OnePoint;
                Session.Find<NumericUpDown>(form, "UserP1SetNumericUpDown").Value = 1000;
                Session.Find<NumericUpDown>(form, "UserP1ActualRatioNumericUpDown").Value = 1010;
                onePoint = offset.Value;
                Session.Find<ComboBox>(form, "UserFieldCalModeComboBox").SelectedIndex = (int)FieldCalibrationMode.TwoPoint;
                Session.Find<NumericUpDown>(form, "UserP2SetNumericUpDown").Value = 1200;
                Session.Find<NumericUpDown>(form, "UserP2ActualRatioNumericUpDown").Value = 1210;
                twoPoint = offset.Value;
                form.Close();
            });
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            Assert.Equal(-10m, onePoint);
            Assert.Equal(onePoint, twoPoint);
        }
    }

    [Fact]
    public void AnIOPinInputRangeIsShownAndSentInMillivolts()
    {
        using (var session = new Session(model: "CTRatio"))
        {
            session.Ratio.SetIOPinFunction(0, PyrometerCommunication.CTRatio.IOPinFunction.AnalogEmissivity);
            session.Ratio.SetIOPinAnalogEmissivitymVHigh(0, 5);
            decimal shown = 0;
            Session.WhenShown<ParametersForm>(form =>
            {
                var input = Session.Find<NumericUpDown>(Session.Find<IOPinControl>(form, "ioPinControl1"), "ValueNumericUpDown4");
                shown = input.Value;
                input.Value = 10000;
                Session.Find<Button>(form, "OKButton").PerformClick();
            });
            Session.Call(session.MainForm, "deviceConfigurationToolStripMenuItem_Click");
            Assert.Equal(5000m, shown);
            Assert.True(session.Ratio.load(true));
            Assert.Equal(10, session.Ratio.ratioConfiguration.IOPins[0].AnalogEmissivitymVHigh, 3);
        }
    }

    [Fact]
    public void MeasuresRatioTemperaturesAndAttenuationIntoTheDiagram()
    {
        using (var session = new Session(model: "CTRatio"))
        {
            session.MainForm.Start();
            Session.Pump(600);
            var diagram = Session.Get<Diagram.DiagramControl>(session.MainForm, "diagramControl1");
            var labels = Session.Get<Dictionary<GraphName, Label>>(session.MainForm, "NameToLabel");
            foreach (GraphOptions options in session.State.Preferences.GetActiveGraphOptions().Values.Where(o => labels.ContainsKey(o.Name)))
                Assert.NotEqual(0, diagram.GetData(options.ID, 0.3));
            Assert.Subset(new HashSet<GraphName>(labels.Keys), new HashSet<GraphName> { GraphName.TRatio, GraphName.TWB, GraphName.TNB, GraphName.Attenuation });
        }
    }

    [Fact]
    public void SmartRatioMeasurementCollectsPointsFitsAndAppliesTheResult()
    {
        using (var session = new Session(model: "CTRatio"))
        {
            var form = new SmartRatioMeasurementForm(session.State, session.Ratio);
            form.Show();
            Session.Find<ComboBox>(form, "TRefComboBox").SelectedIndex = 1;
            Session.Pump(600);
            for (int i = 0; i < 4; i++)
            {
                Session.Pump(200);
                Session.Call(form, "newMeasurePointButton_Click");
            }
            Assert.Equal(4, Session.Find<DataGridView>(form, "dataGridView1").Rows.Count);
            // The reference temperature that the error curve uses is the mean of the points' ones.
            Assert.Equal(Session.Get<List<D4Point>>(form, "measureValues").Average(p => p.v), Session.Get<double>(form, "averageReferenceTemperature"), 6);
            Assert.InRange(form.AverageSlope, 0.9, 1.1);

            var answer = new Timer { Interval = 50 };
            answer.Tick += (sender, e) => Application.OpenForms.OfType<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
            answer.Start();
            Session.Call(form, "applyAllAndCloseToolStripMenuItem_Click");
            answer.Dispose();
            Assert.Equal(form.AverageSlope, session.Ratio.ratioConfiguration.Slope, 3);
            Assert.True(session.Ratio.GetDirtyWindowActive());
            Assert.NotEqual(0f, System.BitConverter.ToSingle(session.StandIn.Value(new byte[] { 0x1E, 0 }, 16), 4));
            form.Dispose();
        }
    }
}
