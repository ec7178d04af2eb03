using CompactPlusConnect;
using Xunit;

[Collection("Devices")]
public class PreferencesTests
{
    [Fact]
    public void PreferencesSetBeforeExitAreReadBackAtTheNextStart()
    {
        using (var session = new Session())
        {
            session.State.Preferences.Fahrenheit = true;
            session.State.Preferences.languageFileName = "testlanguage";
            Session.Call(session.MainForm, "exitToolStripMenuItem_Click");
        }
        // A new Settings object reads back only what was stored at exit, not values that were
        // merely kept in memory.
        var next = new CompactPlusConnect.Properties.Settings();
        Assert.False(next.UpgradeRequired);
        Assert.True(next.Options.Preferences.Fahrenheit);
        Assert.Equal("testlanguage", next.Options.Preferences.languageFileName);
    }
}
