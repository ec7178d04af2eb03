using Ruler;
using Xunit;

public class RulerTests
{
    [Fact]
    public void ConfigSetsRangeAndUnitOfTheRuler()
    {
        using (var ruler = new RulerControl())
        {
            var cfg = new RulerConfig();
            cfg.SetStartAndRange(-30f, 30f, "s", true);
            cfg.FlipDirection = true;
            ruler.Config = cfg;

            Assert.Equal(-30m, ruler.Start);
            Assert.Equal(30m, ruler.Range);
            Assert.Equal("s", ruler.Unit);
            Assert.True(ruler.FlipDirection);
            Assert.Equal(1m, ruler.RangeFactor);

            cfg.SetRange(12.5f, "mm", true);
            ruler.Config = cfg;
            Assert.Equal(-30m, ruler.Start);
            Assert.Equal(12.5m, ruler.Range);
            Assert.Equal("mm", ruler.Unit);
        }
    }
}
