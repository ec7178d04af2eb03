using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Xunit;

public class LocalizerTests
{
    [Fact]
    public void FillsTaggedCaptionsFromTheResourceManagerPerCulture()
    {
        var ok = new Button { Text = "button1" };
        var other = new Label { Text = "label1" };
        var localizer = new Localizer.Localizer();
        localizer.BeginInit();
        localizer.SetResourceID(ok, "Str_Ok");
        // An empty ID leaves the caption alone, as asserted below.
        localizer.SetResourceID(other, "");
        localizer.EndInit();
        // Without a ResourceManager, EndInit does not touch captions.
        Assert.Equal("button1", ok.Text);

        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        // Setting the manager refreshes tagged captions at once for the current UI culture.
        localizer.ResourceManager = new ResourceManager(typeof(LocalizerTests));
        Assert.Equal("OK", ok.Text);
        Assert.Equal("label1", other.Text);

        localizer.UpdateResourceStrings(new CultureInfo("de-DE"));
        Assert.Equal("OK (de)", ok.Text);
    }
}
