using System.Windows.Forms;
using DoubleTrackbar;
using Xunit;

public class DoubleTrackbarTests
{
    // Feeds mouse input through the control's own handlers, as the form's message loop would.
    class Bar : DoubleTrackbarControl
    {
        /// <summary>
        /// Each press is preceded by a move to the same x, as with a real pointer, so the control
        /// sees what is under it.
        /// </summary>
        public void Move(int x) => OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, 10, 0));
        public void Down(int x, MouseButtons b = MouseButtons.Left) => OnMouseDown(new MouseEventArgs(b, 1, x, 10, 0));
        public void Up(int x) => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, 10, 0));
        public int Pos1 => pos1;
        public int Pos2 => pos2;
    }

    static Bar NewBar()
    {
        // 400 px for 0..100: 4 px per unit.
        var bar = new Bar { Size = new System.Drawing.Size(400, 36), Minimum1 = 0, Maximum1 = 100, Minimum2 = 0, Maximum2 = 100 };
        bar.Appearance = DoubleTrackbarControl.TrackbarAppearance.SelectionRange;
        bar.Value1 = 20;
        bar.Value2 = 60;
        return bar;
    }

    [Fact]
    public void DraggingTheBlockMovesBothValuesAndRaisesBothEvents()
    {
        var bar = NewBar();
        // At 4 px per unit, 20 and 60 sit at 80 and 240 px.
        Assert.Equal(80, bar.Pos1);
        Assert.Equal(240, bar.Pos2);
        int changed = 0;
        bar.Value1Changed += (s, e) => changed++;
        bar.Value2Changed += (s, e) => changed++;
        // x 160 lies between the handles, on the block. Dragging it 40 px moves both values by 10,
        // and each raises its event once.
        bar.Move(160);
        bar.Down(160);
        bar.Move(200);
        bar.Up(200);
        Assert.Equal(30m, bar.Value1);
        Assert.Equal(70m, bar.Value2);
        Assert.Equal(2, changed);

        // A handle dragged past the other one stops at it.
        bar.Move(120);
        // x 120 is handle 1 (30 * 4). Dragged to 350, it stops at Value2, 70.
        bar.Down(120);
        bar.Move(350);
        bar.Up(350);
        Assert.Equal(70m, bar.Value1);
        bar = NewBar();
        bar.Move(240);
        bar.Down(240);
        // Handle 2, dragged left past handle 1, stops at Value1, 20.
        bar.Move(-50);
        bar.Up(-50);
        Assert.Equal(20m, bar.Value2);
    }

    [Fact]
    public void ClickBesideTheBlockStepsTheNearerValueAndRightClickStepsBoth()
    {
        var bar = NewBar();
        // A left click left of the block steps Value1 down by one, to 19 (76 px). Value2 stays.
        bar.Move(10);
        bar.Down(10);
        bar.Up(10);
        Assert.Equal(19m, bar.Value1);
        Assert.Equal(60m, bar.Value2);
        Assert.Equal(76, bar.Pos1);
        bar.Move(390);
        // A right click steps both values by one toward the click.
        bar.Down(390, MouseButtons.Right);
        bar.Up(390);
        Assert.Equal(20m, bar.Value1);
        Assert.Equal(61m, bar.Value2);
    }

    [Fact]
    public void ValuesStayInsideTheirOwnRanges()
    {
        var bar = NewBar();
        bar.Maximum1 = 50;
        bar.Minimum2 = 55;
        // Each value is clamped to its own range: 80 becomes Maximum1 50, and 10 becomes Minimum2
        // 55.
        bar.Value1 = 80;
        bar.Value2 = 10;
        Assert.Equal(50m, bar.Value1);
        Assert.Equal(55m, bar.Value2);
        bar.Value1 = 0;
        // Stepping below the minimum stays at the minimum.
        bar.Move(-5);
        bar.Down(-5);
        bar.Up(-5);
        Assert.Equal(0m, bar.Value1);
        Assert.Equal(0, bar.Pos1);
    }
}
