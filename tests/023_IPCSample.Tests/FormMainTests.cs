using System.Windows.Forms;
using IPCSample;
using Xunit;
using static Ui;

public class FormMainTests
{
    [Fact]
    public void ShowsNotConnectedAndConnectsOnceAnImagerServes()
    {
        string name = Instance("ipc023");
        FormMain form = new FormMain();
        Field<TextBox>(form, "textBoxInstanceName").Text = name;
        form.Show();
        Label status = Field<Label>(form, "label1");
        Assert.True(Until(() => status.Text == "NOT CONNECTED"));
        // The server starts only after NOT CONNECTED has shown, so the test sees the form move
        // through both states.
        IPCServer server = new IPCServer(name);
        server.Values["SerialNumber"] = 4711;
        server.Values["FixedEmissivity"] = 0.95f;
        server.Values["FixedTempAmbient"] = 23f;
        Serving(server, form, () => Assert.True(Until(() => status.Text == "Connected with #4711"), status.Text));
    }
}
