// Stands in for the CollapsibleGroupBox of the third-party "UIToolbox" control set (not served by
// any package registry): a GroupBox with a +/- box before its caption that collapses it to the
// caption line. Only what CompactPlusConnect uses.
using System.Drawing;
using System.Windows.Forms;

namespace UIToolbox
{
    public class CollapsibleGroupBox : GroupBox
    {
        public delegate void CollapseBoxClickedEventHandler(object sender);
        public event CollapseBoxClickedEventHandler CollapseBoxClickedEvent;

        private const int BoxSize = 11;
        private bool isCollapsed;
        private int fullHeight;

        public string Caption
        {
            get { return Text.TrimStart(); }
            set { Text = "     " + value; }
        }

        public bool ContainsTrashCan { get; set; }

        public bool IsCollapsed
        {
            get { return isCollapsed; }
            set
            {
                if (value == isCollapsed)
                    return;
                isCollapsed = value;
                if (isCollapsed)
                {
                    fullHeight = Height;
                    Height = Font.Height + 4;
                }
                else
                {
                    Height = fullHeight;
                }
                foreach (Control control in Controls)
                    control.Visible = !isCollapsed;
                Invalidate();
            }
        }

        private Rectangle CollapseBox => new Rectangle(6, 1, BoxSize, BoxSize);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle box = CollapseBox;
            e.Graphics.FillRectangle(SystemBrushes.Window, box);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
            int middle = box.Top + box.Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlText, box.Left + 2, middle, box.Right - 2, middle);
            if (isCollapsed)
                e.Graphics.DrawLine(SystemPens.ControlText, box.Left + box.Width / 2, box.Top + 2, box.Left + box.Width / 2, box.Bottom - 2);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (CollapseBox.Contains(e.Location))
            {
                IsCollapsed = !IsCollapsed;
                CollapseBoxClickedEvent?.Invoke(this);
            }
        }
    }
}
