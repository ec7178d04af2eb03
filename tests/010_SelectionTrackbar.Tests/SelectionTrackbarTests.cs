using System.Windows.Forms;
using SelectionTrackbar;
using Xunit;

public class SelectionTrackbarTests
{
    // Feeds mouse input through the control's own handlers, as the form's message loop would.
    class Bar : SelectionTrackbarControl
    {
        public void Move(int x, int y) => OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
        public void Down(int x, int y) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        public void Up(int x, int y) => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        public int PosX => pos.X;
        public int EndX => posEnd.X;
    }

    static Bar NewBar()
    {
        var bar = new Bar { Size = new System.Drawing.Size(305, 27), Minimum = 0, Maximum = 1000, LargeChange = 50 };
        bar.SelectionStart = 100;
        bar.SelectionEnd = 900;
        bar.Value = 500;
        return bar;
    }

    [Fact]
    public void ClickBesideTheThumbStepsByLargeChangeInsideTheSelection()
    {
        var bar = NewBar();
        // As with a real pointer, a move to the point comes before the press.
        bar.Move(20, 2);
        bar.Down(20, 2);
        bar.Up(20, 2);
        // A click left of the thumb steps down by LargeChange: 500 - 50 = 450.
        Assert.Equal(450, bar.Value);
        bar.LimitTrackingToSelection = true;
        bar.Value = 120;
        bar.Move(20, 2);
        bar.Down(20, 2);
        // From 120 a step of 50 would reach 70, but tracking limited to the selection clamps it at
        // SelectionStart, 100.
        Assert.Equal(100, bar.Value);
    }

    [Fact]
    public void DraggingTheEndHandleMovesTheSelectionEndAndTheThumb()
    {
        var bar = NewBar();
        int scrolled = 0;
        bar.ScrollSelectionEnd += (s, e) => scrolled++;
        int x = bar.EndX, y = 20;
        bar.Move(x + 1, y);
        bar.Down(x + 1, y);
        // The handle is dragged 50 pixels left of where it was grabbed.
        bar.Move(x - 49, y);
        bar.Up(x - 49, y);
        // The whole drag raises ScrollSelectionEnd exactly once.
        Assert.Equal(1, scrolled);
        // Fifty pixels on a 305-pixel control over 0..1000 is at least 164 units, hence the window
        // below 900.
        Assert.InRange(bar.SelectionEnd, 700, 750);
        Assert.Equal(bar.SelectionEnd, bar.Value);
        Assert.Equal(bar.EndX, bar.PosX);
    }
}
