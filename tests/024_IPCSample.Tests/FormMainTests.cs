using System.Windows.Forms;
using IPCSample;
using Xunit;
using static Ui;

public class FormMainTests
{
    private static unsafe FormMain Start(string instance)
    {
        FormMain form = new FormMain(null);
        Field<TextBox>(form, "textBoxInstanceName").Text = instance;
        form.Show();
        return form;
    }

    [Fact]
    public void ShowsNotConnectedAndConnectsOnceAnImagerServes()
    {
        string name = Instance("ipc024");
        FormMain form = Start(name);
        Label status = Field<Label>(form, "label1");
        Assert.True(Until(() => status.Text == "NOT CONNECTED"));
        IPCServer server = new IPCServer(name);
        server.Values["SerialNumber"] = 4711;
        Serving(server, form, () => Assert.True(Until(() => status.Text == "Connected with #4711"), status.Text));
    }

    [Fact]
    public void ShowsTheFramesTheImagerSends()
    {
        string name = Instance("ipc024frames");
        IPCServer server = new IPCServer(name);
        // 4 by 3 matches the twelve values sent below; the server exists before the form starts.
        server.FrameInit(4, 3, 2);
        FormMain form = Start(name);
        Field<RadioButton>(form, "radioButtonModeFR").Checked = true;
        Serving(server, form, () =>
        {
            // Waits for the connection first, so the frame below reaches a connected form.
            Assert.True(Until(() => Field<bool>(form, "Connected")));
            short[] frame = { 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000, 2100 };
            server.NewFrame(frame, new FrameMetadata2 { Counter = 7, CounterHW = 1234 });
            // The label shows CounterHW (1234), not Counter (7).
            Assert.True(Until(() => Field<Label>(form, "labelFrameCounterFR").Text == "1234"));
            Assert.Equal(frame, Field<short[]>(form, "Values"));
        });
    }
}
