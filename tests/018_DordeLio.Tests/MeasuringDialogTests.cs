using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DordeLio;
using Xunit;

public class MeasuringDialogTests
{
    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// A main window registers its instance link in the remoting configuration of its domain for good, so
    /// the second one of a process runs in a domain of its own.
    /// </summary>
    public class Runner : MarshalByRefObject
    {
        public string Run()
        {
            try
            {
                ConfigurationDialog();
                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
    }

    [Fact]
    public void ConfigurationDialogShowsTheConfigurationAndHandsChangesOnOKOnly()
    {
        AppDomain domain = AppDomain.CreateDomain("measuring", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            Runner runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
            Assert.Null(runner.Run());
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    static unsafe void ConfigurationDialog()
    {
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        Exception failure = null;
        FormMeasuring shown = null;
        DialogResult close = DialogResult.None;
        uint filledTimeLimit = 0;
        bool filledModes = false;
        // Message boxes (the missing calibration files) are answered No. The dialog, once shown, gets an
        // added measure area, another recording time limit and mode, and is closed with the given button.
        Timer answer = new Timer { Interval = 100 };
        answer.Tick += (s, e) =>
        {
            foreach (Form f in new ArrayList(Application.OpenForms))
                if (f is FormMessage) f.DialogResult = DialogResult.No;
                else if (f is FormMeasuring && f.Visible && f != shown)
                {
                    shown = (FormMeasuring)f;
                    try
                    {
                        filledTimeLimit = (uint)Field<NumericUpDown>(f, "numericUpDownTimelimit").Value;
                        filledModes = Field<RadioButton>(f, "radioButtonChipTempAuto").Checked && Field<CheckBox>(f, "checkBoxEventGrabberExtTriggerFallingEdge").Checked;
                        Field<RadioButton>(f, "radioButtonChipTempFixed").Checked = true;
                        Field<RadioButton>(f, "radioButtonEventGrabberModeDisabled").Checked = true;
                        Field<CheckBox>(f, "checkBoxTimelimit").Checked = true;
                        Field<NumericUpDown>(f, "numericUpDownTimelimit").Value = 17;
                        Field<RadioButton>(f, "radioButtonRecordingModeSnapshot").Checked = true;
                        Field<TabControl>(f, "tabControlMeasuring").SelectedTab = Field<TabPage>(f, "tabPageMeasureAreas");
                        Field<Button>(f, "buttonMeasureAreaAdd").PerformClick();
                        Field<Button>(f, close == DialogResult.OK ? "buttonOK" : "buttonCancel").PerformClick();
                    }
                    catch (Exception ex) { failure = ex; f.DialogResult = DialogResult.Cancel; }
                }
        };
        // The settings read the region of the UI culture, which LANG gives the program (invariant here).
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        try
        {
            FormMain main = new FormMain(null, "/nosplash /Name=measuringtest /Path=" + path);
            answer.Start();
            main.Show();
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < 20000 && main.Opacity < 1)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            DordeLio.ConfigConf.Config conf = Field<DordeLio.ConfigConf.Config>(main, "Conf");
            // The palette list is filled at start by the measuring path; an empty one until then.
            DordeLio.ConfigAppl.Config appl = Field<DordeLio.ConfigAppl.Config>(main, "Appl");
            if (appl.PaletteFilenames == null)
                appl.PaletteFilenames = new ArrayList();
            int areas = conf.Measuring.Objects.Length;
            uint timeLimit = conf.Recording.TimeLimit;
            conf.Settings.TChipOp.Mode = DordeLio.ConfigConf.TChipOperation.OpMode.Auto;
            conf.Settings.EventGrabber.Mode = EventGrabber.TriggerMode.ExternalFallingEdge;
            MethodInfo dialog = typeof(FormMain).GetMethod("DoMeasuringDialog", BindingFlags.NonPublic | BindingFlags.Instance);

            close = DialogResult.Cancel;
            dialog.Invoke(main, null);
            Assert.NotNull(shown);
            Assert.Null(failure);
            Assert.Equal(timeLimit, filledTimeLimit);
            conf = Field<DordeLio.ConfigConf.Config>(main, "Conf");
            Assert.Equal(areas, conf.Measuring.Objects.Length);
            Assert.Equal(timeLimit, conf.Recording.TimeLimit);
            Assert.Equal(DordeLio.ConfigConf.RecordingMode.Video, conf.Recording.RecMode);
            Assert.True(filledModes);
            Assert.Equal(EventGrabber.TriggerMode.ExternalFallingEdge, conf.Settings.EventGrabber.Mode);

            close = DialogResult.OK;
            dialog.Invoke(main, null);
            Assert.Null(failure);
            conf = Field<DordeLio.ConfigConf.Config>(main, "Conf");
            Assert.Equal(areas + 1, conf.Measuring.Objects.Length);
            Assert.True(conf.Recording.UseTimeLimit);
            Assert.Equal(17u, conf.Recording.TimeLimit);
            Assert.Equal(DordeLio.ConfigConf.RecordingMode.Snapshot, conf.Recording.RecMode);
            Assert.Equal(DordeLio.ConfigConf.TChipOperation.OpMode.Fixed, conf.Settings.TChipOp.Mode);
            Assert.Equal(EventGrabber.TriggerMode.Off, conf.Settings.EventGrabber.Mode);
            main.Close();
            main.Dispose();
        }
        finally
        {
            answer.Dispose();
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }
}
