using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;
using Xunit;

[Collection("Main window")]
public class FormMainTests
{
    readonly MainWindowFixture w;

    public FormMainTests(MainWindowFixture fixture)
    {
        w = fixture;
    }

    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    [Fact]
    public void MainWindowShowsTheLiveImageOfTheImager()
    {
        Bitmap first = w.FG.GrabberColor[0].SingleBuffer;
        Assert.NotNull(first);
        Assert.True(w.Wait(() => w.FG.GrabberColor[0].SingleBuffer != first));
    }

    [Fact]
    public void ConfigurationDialogShowsTheConfigurationAndHandsChangesOnOKOnly()
    {
        Config conf = w.Conf;
        MeasuringObject[] areas = conf.Measuring.Objects;
        uint timeLimit = conf.Recording.TimeLimit, filledTimeLimit = 0;
        bool useTimeLimit = conf.Recording.UseTimeLimit, optimization = conf.Settings.useNonLinearColorTable;
        TChipOperation.OpMode chipMode = conf.Settings.TChipOp.Mode;
        EventGrabber.TriggerMode grabberMode = conf.Settings.EventGrabber.Mode;
        CaptureScreenMode captureMode = conf.CaptureScreenConf.CaptureMode;
        RotationMode rotation = conf.Settings.Rea.Rotation;
        ZoomMode zoom = conf.Settings.Rea.Zoom;
        ConfigFile.Rect zoomRect = new ConfigFile.Rect(conf.Settings.Rea.ZoomRect);
        TDisplayOverVideo dov = conf.Measuring.DisplayOverVideo;
        bool filledModes = false;
        FormMeasuring shown = null;
        DialogResult close = DialogResult.Cancel;
        // The dialog, once shown, gets an added measure area, another recording time limit and
        // mode, another capture mode, extended range, area appearance, PIF type, zoom
        // rectangle and auto-range optimization, and is closed with the given button.
        w.OnForm = f =>
        {
            if (!(f is FormMeasuring) || f == shown)
                return;
            shown = (FormMeasuring)f;
            filledTimeLimit = (uint)Field<NumericUpDown>(f, "numericUpDownTimelimit").Value;
            CaptureScreenControl capture = Field<CaptureScreenControl>(f, "captureScreenControl");
            filledModes = Field<RadioButton>(f, "radioButtonChipTempAuto").Checked && Field<CheckBox>(f, "checkBoxEventGrabberExtTriggerFallingEdge").Checked && Field<RadioButton>(capture, "radioButton_Fullscreen").Checked
                && Field<RadioButton>(f, "radioButtonRotateCW90").Checked && !conf.ForceRestartDisplay
                && Field<ComboBox>(f, "comboBoxExtendedTempRange").SelectedIndex == 1 && Field<CheckBox>(f, "checkBoxShowMeasureArea").Checked
                && Field<CheckBox>(f, "checkBoxVisualizer").Checked && !Field<CheckBox>(f, "checkBoxStaggerMeasureAreas").Checked
                && Field<ComboBox>(f, "comboBoxPIFType").Text == "Automatic" && Field<NumericUpDown>(f, "numericUpDownZoomRight").Value == zoomRect.Right
                && Field<CheckBox>(f, "checkBoxARM_Optimization").Checked == conf.Settings.useNonLinearColorTable;
            Field<CheckBox>(f, "checkBoxARM_Optimization").Checked ^= true;
            Field<RadioButton>(capture, "radioButton_ApplicationForm").Checked = true;
            Field<RadioButton>(f, "radioButtonChipTempFixed").Checked = true;
            Field<RadioButton>(f, "radioButtonEventGrabberModeDisabled").Checked = true;
            Field<RadioButton>(f, "radioButtonZoomMax").Checked = true;
            Field<ComboBox>(f, "comboBoxExtendedTempRange").SelectedIndex = 2;
            Field<CheckBox>(f, "checkBoxShowMeasureArea").Checked = false;
            Field<CheckBox>(f, "checkBoxStaggerMeasureAreas").Checked = true;
            Field<ComboBox>(f, "comboBoxPIFType").SelectedIndex = 2;
            Field<NumericUpDown>(f, "numericUpDownZoomLeft").Value = zoomRect.Left + 5;
            Field<CheckBox>(f, "checkBoxTimelimit").Checked = true;
            Field<NumericUpDown>(f, "numericUpDownTimelimit").Value = 17;
            Field<RadioButton>(f, "radioButtonRecordingModeSnapshot").Checked = true;
            Field<TabControl>(f, "tabControlMeasuring").SelectedTab = Field<TabPage>(f, "tabPageMeasureAreas");
            Field<Button>(f, "buttonMeasureAreaAdd").PerformClick();
            Field<Button>(f, close == DialogResult.OK ? "buttonOK" : "buttonCancel").PerformClick();
        };
        try
        {
            conf.Settings.TChipOp.Mode = TChipOperation.OpMode.Auto;
            conf.Settings.EventGrabber.Mode = EventGrabber.TriggerMode.ExternalFallingEdge;
            conf.CaptureScreenConf.CaptureMode = CaptureScreenMode.Fullscreen;
            conf.Settings.Rea.Rotation = RotationMode.Clockwise90;
            conf.Main.ExtTempRangeMode = ExtendedTempRangeMode.WithoutTemps;
            conf.Settings.useNonLinearColorTable = true;
            dov.IncludeExcludeAreaVisualizerMode = 1;
            dov.StaggerMeasureAreas = false;
            // Tools > Measuring opens the dialog over the running main window.
            w.Click("MenuItem_Tools_Measuring_Click");
            Assert.NotNull(shown);
            Assert.Null(w.Failure);
            Assert.Equal(timeLimit, filledTimeLimit);
            Assert.Equal(areas.Length, conf.Measuring.Objects.Length);
            Assert.Equal(timeLimit, conf.Recording.TimeLimit);
            Assert.Equal(RecordingMode.Video, conf.Recording.RecMode);
            Assert.True(filledModes);
            Assert.Equal(EventGrabber.TriggerMode.ExternalFallingEdge, conf.Settings.EventGrabber.Mode);
            Assert.Equal(CaptureScreenMode.Fullscreen, conf.CaptureScreenConf.CaptureMode);
            Assert.Equal(ZoomMode.Off, conf.Settings.Rea.Zoom);
            Assert.Equal(ExtendedTempRangeMode.WithoutTemps, conf.Main.ExtTempRangeMode);
            Assert.True(dov.ShowMeasureArea && !dov.StaggerMeasureAreas);
            Assert.Equal(DordeLio.PifType.Automatic, conf.Settings.PIF.PifType);
            Assert.Equal(zoomRect.Left, conf.Settings.Rea.ZoomRect.Left);
            Assert.True(conf.Settings.useNonLinearColorTable);

            // OK with the optimization turned on switches it on in the main window, as its button does.
            conf.Settings.useNonLinearColorTable = w.Get<MainDockContent>("mainDockContent").NonLinearColorTable = false;
            close = DialogResult.OK;
            w.Click("MenuItem_Tools_Measuring_Click");
            Assert.Null(w.Failure);
            Assert.Equal(areas.Length + 1, conf.Measuring.Objects.Length);
            Assert.True(conf.Recording.UseTimeLimit);
            Assert.Equal(17u, conf.Recording.TimeLimit);
            Assert.Equal(RecordingMode.Snapshot, conf.Recording.RecMode);
            Assert.Equal(TChipOperation.OpMode.Fixed, conf.Settings.TChipOp.Mode);
            Assert.Equal(EventGrabber.TriggerMode.Off, conf.Settings.EventGrabber.Mode);
            Assert.Equal(CaptureScreenMode.ApplicationForm, conf.CaptureScreenConf.CaptureMode);
            Assert.Equal(ZoomMode.Max, conf.Settings.Rea.Zoom);
            Assert.Equal(RotationMode.Clockwise90, conf.Settings.Rea.Rotation);
            Assert.Equal(ExtendedTempRangeMode.WithTemps, conf.Main.ExtTempRangeMode);
            Assert.True(!dov.ShowMeasureArea && dov.StaggerMeasureAreas && dov.IncludeExcludeAreaVisualizerMode == 1);
            Assert.Equal(DordeLio.PifType.Stackable, conf.Settings.PIF.PifType);
            Assert.Equal(zoomRect.Left + 5, conf.Settings.Rea.ZoomRect.Left);
            Assert.Equal(zoomRect.Right, conf.Settings.Rea.ZoomRect.Right);
            Assert.True(conf.Settings.useNonLinearColorTable && w.Get<MainDockContent>("mainDockContent").NonLinearColorTable);
        }
        finally
        {
            w.OnForm = null;
            conf.Measuring.Objects = MainWindowFixture.Areas();
            conf.Recording.UseTimeLimit = useTimeLimit;
            conf.Recording.TimeLimit = timeLimit;
            conf.Recording.RecMode = RecordingMode.Video;
            conf.Settings.TChipOp.Mode = chipMode;
            conf.Settings.EventGrabber.Mode = grabberMode;
            conf.CaptureScreenConf.CaptureMode = captureMode;
            conf.Settings.Rea.Rotation = rotation;
            conf.Settings.Rea.Zoom = zoom;
            conf.Settings.Rea.ZoomRect = zoomRect;
            conf.Main.ExtTempRangeMode = ExtendedTempRangeMode.Off;
            dov.ShowMeasureArea = dov.StaggerMeasureAreas = true;
            dov.IncludeExcludeAreaVisualizerMode = 0;
            conf.Settings.PIF.PifType = DordeLio.PifType.Automatic;
            conf.Settings.useNonLinearColorTable = optimization;
            w.Call("ConfigChanged", w.Main, true, true);
        }
    }

    [Fact]
    public void WriteConfigurationToDeviceSendsTheLayoutsEmissivity()
    {
        double emissivity = w.Conf.Settings.Emissivity;
        try
        {
            w.Conf.Settings.Emissivity = 0.5;
            w.Click("MenuItem_Device_SetConfig_Click");
            Assert.Equal(0.5, w.Conf.Settings.Emissivity);
            Assert.Equal(0.5, w.FG.GetAutonomousSettings().Emissivity.FixedValue);
        }
        finally
        {
            w.Conf.Settings.Emissivity = emissivity;
            Assert.True(w.Wait(() => w.Get<FlashConfigurationState>("FlashingConfigurationState") != FlashConfigurationState.Progress));
        }
    }

    [Fact]
    public void CameraClosedForTheMergerIsOpenedAgainOnCancelForTheFirmwareUpdate()
    {
        DordeLio.ConfigAppl.Msg close = w.Get<DordeLio.ConfigAppl.Config>("Appl").Messages.MsgCloseDeviceOnConfigMerger;
        bool ask = close.Ask;
        DialogResult answer = close.Answ;
        // The camera is closed to configure the merger (answered OK once for all); the merger dialog is cancelled.
        close.Ask = false;
        close.Answ = DialogResult.OK;
        w.OnForm = f => f.DialogResult = DialogResult.Cancel;
        try
        {
            w.Click("MenuItem_Tools_Merger_Click");
            Assert.Null(w.Failure);
            // FormFirmwareUpdate's device check, and the status bar's position and frame rate.
            Assert.True(w.FG.IsPreviewGraphBuilt || w.FG.IsLocalHIDonlyDevice);
            Assert.True(w.Wait(() => w.Get<ToolStripStatusLabel>("StatusLabel_Position").Text.Length > 0 && w.Get<ToolStripStatusLabel>("StatusLabel_Framerate").Text.Length > 0, 20000));
        }
        finally
        {
            w.OnForm = null;
            close.Ask = ask;
            close.Answ = answer;
            Assert.True(w.Wait(() => w.FG.IsPreviewing && w.Get<bool>("IsCaliDataLoaded") && w.Get<uint>("InitialBlackoutTimer") == 0));
        }
    }
}
