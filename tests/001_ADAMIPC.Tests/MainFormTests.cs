using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ADAMIPC;
using ADAMStandIn;
using Xunit;
using static Ui;

public class MainFormTests : IDisposable
{
    /// <summary>
    /// The process id keeps the config folder apart from that of any other test process running at
    /// the same time.
    /// </summary>
    private readonly string config = Path.Combine(Path.GetTempPath(), "adamipc-test-" + Process.GetCurrentProcess().Id);

    public MainFormTests()
    {
        // ADAMIPC.xml goes to <ApplicationData>/Imager, the folder the imager program makes.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        Directory.CreateDirectory(Path.Combine(config, "Imager"));
    }

    public void Dispose()
    {
        // xUnit makes a new instance for each test, so every test starts without a saved
        // ADAMIPC.xml.
        Directory.Delete(config, true);
    }

    /// <summary>
    /// Shows the form linked to an imager instance of this test's own, as /Name= does.
    /// </summary>
    private static MainForm Start()
    {
        MainForm form = new MainForm();
        form.Show();
        // The field is written by reflection, so renaming instanceName in MainForm breaks this
        // only at run time.
        typeof(MainForm).GetField("instanceName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, Instance("adamipc"));
        return form;
    }

    [Fact]
    public void ShowsNoImagerAndConnectsOnceOneServes()
    {
        MainForm form = Start();
        Label status = Field<Label>(form, "IPCStatusLabel");
        Assert.True(Until(() => status.Text == "IPC INACTIVE"), status.Text);
        // The server gets the same instance name as the form, so the form can find it and leave
        // the inactive state.
        Serving(new IPCServer(Instance("adamipc")), form, () => Assert.True(Until(() => status.Text == "WAITING FOR CAMERA"), status.Text));
    }

    [Fact]
    public void SettingsAreSavedAndReloaded()
    {
        MainForm form = Start();
        Field<NumericUpDown>(form, "ModuleCountUpDown").Value = 3;
        Field<TextBox>(form, "PortNameTextBox").Text = "/dev/ttyUSB7";
        Field<TextBox>(form, "BaudRateTextBox").Text = "19200";
        Field<NumericUpDown>(form, "MaxTemperatureUpDown").Value = 250;
        Call(form, "ApplyButton_Click");
        form.Close();

        form = Start();
        Assert.Equal(3, Field<NumericUpDown>(form, "ModuleCountUpDown").Value);
        Assert.Equal("/dev/ttyUSB7", Field<TextBox>(form, "PortNameTextBox").Text);
        Assert.Equal("19200", Field<TextBox>(form, "BaudRateTextBox").Text);
        Assert.Equal(250, Field<NumericUpDown>(form, "MaxTemperatureUpDown").Value);
        Assert.Equal(12, Field<ComboBox>(form, "AreaNumberComboBox").Items.Count);
        form.Close();
    }

    [Fact]
    public void OpensThePortAndReadsTheOutputRanges()
    {
        using (ADAMModules modules = new ADAMModules(1))
        {
            modules.Ranges[0, 0] = 31;
            modules.Ranges[0, 3] = 32;
            MainForm form = Start();
            Field<NumericUpDown>(form, "ModuleCountUpDown").Value = 1;
            Field<TextBox>(form, "PortNameTextBox").Text = modules.PortName;
            Call(form, "PortButton_Click");
            ADAM adam = Field<ADAM>(form, "adam");
            try
            {
                Assert.True(Until(() => adam.IsReady));
                Assert.True(Until(() => Field<Label>(form, "OutputRangeLabel").Text == "4~20 mA"));
                Assert.Equal(OutputRange.PlusMinus10V, adam.settings.scaling[3].OutputRange);
                Assert.Equal(OutputRange.Plus0_20mA, adam.settings.scaling[1].OutputRange);
                // 50 degrees on the default 0..100 to 0..10 scaling is sent as "+05.000".
                adam.SendAreaTemperatures(new float[] { 0, 50, 0, 0 }, 4);
                Assert.True(Until(() => adam.curSignal[1] == "05,000"), adam.curSignal[1]);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
