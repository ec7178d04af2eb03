using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DordeLio;
using DordeLio.Merger;
using Xunit;

public class FormTests
{
    static MergerData Data()
    {
        MergerDstDev dev = new MergerDstDev();
        // Imager B's location is set both in the config and in the merged imager data the forms
        // read.
        dev.Imagers = new[] { new MergerSrcDev { Name = "A" }, new MergerSrcDev { Name = "B", Location = new Point(150, 5) } };
        MergerData data = new MergerData();
        data.Device = new MergedDevice(dev);
        data.Device.Size = new Size(310, 126);
        // The merged imagers have no source behind them; the forms only edit their settings.
        data.Imagers = new[] { new MergedImager(null, 0, "A"), new MergedImager(null, 1, "B") };
        data.Imagers[1].Data.Location = new Point(150, 5);
        // Imager 1 uses imager 0 as its master.
        data.Imagers[1].MasterIndex = 0;
        data.FrQueueOut = new FrameObject[10];
        return data;
    }

    static ResourceManager Strings()
    {
        return new ResourceManager("DordeLio.Merger.Strings", typeof(TDordeLioMerger).Assembly);
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void MergerConfigSavesTheAutoRangeMode()
    {
        MergerData data = Data();
        using (FormMergerConfig form = new FormMergerConfig(data, Strings(), false, false))
        {
            form.Show();
            // Messages are processed once so the shown form can finish loading before its controls
            // are used.
            Application.DoEvents();
            Find<Button>(form, "buttonARM_MinMax").PerformClick();
            Assert.Equal(AutoRangeMode._MinMax, data.Device.Conf.AutoRangeMode);
            // The selected mode's button is shown in red.
            Assert.Equal(Color.Red, Find<Button>(form, "buttonARM_MinMax").ForeColor);
        }
    }

    [Fact]
    public void ConfigMergerSavesItsSettings()
    {
        MergerData data = Data();
        using (FormConfigMerger form = new FormConfigMerger(data, Strings(), false))
        {
            form.Show();
            Application.DoEvents();
            Find<CheckBox>(form, "checkBoxMix").Checked = false;
            Find<RadioButton>(form, "radioButtonStartHidden").Checked = true;
            // The box value is stored times 1000: 2.5 becomes 2500.
            Find<NumericUpDown>(form, "numericUpDownStartDelay").Value = 2.5m;
            Find<Button>(form, "buttonOk").PerformClick();
            Assert.False(data.Device.Conf.MixEdges);
            Assert.Equal(MergerStartState.Hidden, data.Device.Conf.StartOptions.State);
            Assert.Equal(2500, data.Device.Conf.StartOptions.Delay);
        }
    }

    [Fact]
    public void ImagerConfigSavesTheTargetPositionAndRotation()
    {
        MergerData data = Data();
        decimal rotation = 0;
        // Index 1 is imager B, so the X box starts at its 150.
        using (FormImagerConfig form = new FormImagerConfig(null, 1, data, new TransformPoints.RectTransformation()))
        {
            form.OnUserRotation += (index, angle) => { rotation = angle; return 0; };
            form.Show();
            Application.DoEvents();
            Assert.Equal(150m, Find<NumericUpDown>(form, "numericUpDownTargetPosX").Value);
            Find<NumericUpDown>(form, "numericUpDownTargetPosX").Value = 140;
            Find<RadioButton>(form, "radioButtonRotateCW90").Checked = true;
            // Position and rotation are applied as soon as the controls change, without OK.
            Assert.Equal(new Point(140, 5), data.Imagers[1].Data.Location);
            // A clockwise turn of 90 is reported as -90.
            Assert.Equal(-90m, rotation);
        }
    }
}
