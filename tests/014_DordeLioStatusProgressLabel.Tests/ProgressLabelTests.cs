using DordeLio.StatusProgressLabel;
using Xunit;

public class ProgressLabelTests
{
    [Fact]
    public void ValueIsClampedToItsLimits()
    {
        var label = new ToolStripStatusProgressLabel { Minimum = 0, Maximum = 100 };
        label.Value = 150;
        Assert.Equal(100, label.Value);
        label.Value = -5;
        Assert.Equal(0, label.Value);
        label.Value = 42;
        Assert.Equal(42, label.Value);
    }
}
