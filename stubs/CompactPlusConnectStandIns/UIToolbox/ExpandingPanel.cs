// Stands in for the ExpandingPanel of the third-party "UIToolbox" control set (not served by any
// package registry): a panel that stacks its collapsible groups from the top, each moving up or
// down as the one above collapses or expands.
using System.Windows.Forms;

namespace UIToolbox
{
    public class ExpandingPanel : Panel
    {
        public ExpandingPanel()
        {
            AutoScroll = true;
        }

        public void AddGroup(CollapsibleGroupBox group)
        {
            group.Dock = DockStyle.Top;
            Controls.Add(group);
            group.BringToFront();
        }
    }
}
