using System;
using System.Windows.Forms;
using IPCSample;
using Xunit;
using static Ui;

public class FormMultiTests
{
    [Fact]
    public void EachPanelShowsNotConnectedAndConnectsToItsOwnImager()
    {
        string name = Instance("ipc025");
        FormMulti form = new FormMulti(IntPtr.Zero);
        FormImager[] panels = Field<FormImager[]>(form, "formsImager");
        panels[0].Controls["textBoxInstanceName"].Text = name;
        // The second panel names an instance no server uses, so it must stay NOT CONNECTED while
        // the first connects.
        panels[1].Controls["textBoxInstanceName"].Text = name + "b";
        form.Show();
        Control status0 = panels[0].Controls["label1"], status1 = panels[1].Controls["label1"];
        Assert.True(Until(() => status0.Text == "NOT CONNECTED" && status1.Text == "NOT CONNECTED"));
        IPCServer server = new IPCServer(name);
        server.Values["SerialNumber"] = 4711;
        Serving(server, form, () =>
        {
            Assert.True(Until(() => status0.Text == "Connected with #4711"), status0.Text);
            Assert.Equal("NOT CONNECTED", status1.Text);
        });
    }
}
