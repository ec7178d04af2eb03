/*
 * A dockable status panel for merger inputs: for each one it paints a name coloured by state, a
 * line with its serial number and frame rate, and an initialisation progress bar. UpdateData
 * copies the current MergerInfo array into the parallel Names, Strings and InitCount arrays and
 * measures the text widths. It then invalidates the panel, and the Paint handler lays out one
 * block per entry from those cached values, wrapping into new columns when the panel's height runs
 * out. HideExt and ShowExt hide the panel and later restore it only if it was visible at the time.
 */
namespace DordeLio
{
    using DordeLio.Merger;
    using WeifenLuo.WinFormsUI.Docking;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class ToolMerger : DockContent
    {
        private bool MustRestore;
        private Brush brushFore;
        private Font InstanceFont;
        public ResourceManager rm;
        /// <summary>
        /// Strings, Names and InitCount are parallel arrays indexed by entry; Count says how many
        /// entries are valid and is what the Paint handler loops over.
        /// </summary>
        public string[] Strings;
        public string[] Names;
        public int[] InitCount;
        public int Count;
        /// <summary>
        /// Cached maxima computed by UpdateData so that painting can size the progress bars and the
        /// column steps without measuring text again.
        /// </summary>
        public int NamesWidth;
        public int StringsWidth;
        public int StringsHeight;
        private Container components;

        /// <summary>
        /// If any step throws before the flag is set, the finally block disposes the partly built
        /// form before the exception propagates.
        /// </summary>
        public ToolMerger()
        {
            bool flag = false;
            try
            {
                Color foreColor = base.ForeColor;
                this.brushFore = new SolidBrush(foreColor);
                this.InstanceFont = new Font("Serif", (float)this.Font.Height, FontStyle.Bold);
                this.Count = 0;
                this.Strings = null;
                this.Names = null;
                this.InitCount = null;
                this.InitializeComponent();
                // Painting is drawn through an off-screen buffer, so the full repaint on each
                // update is shown in one step.
                base.DoubleBuffered = true;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        public void HideExt()
        {
            this.MustRestore = base.Visible;
            base.Hide();
        }

        /// <summary>
        /// Returns true when at least one entry was loaded; a null array sets Count to zero but
        /// leaves the old arrays in place, while an empty array replaces them with empty arrays.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool UpdateData(MergerInfo[] Infos)
        {
            if (Infos != null)
            {
                int length = Infos.Length;
                this.Count = length;
                // The arrays are reallocated only when the entry count changes; otherwise their
                // slots are overwritten in place.
                if ((this.Names == null) || (this.Names.Length != length))
                {
                    this.Names = new string[length];
                }
                if ((this.Strings == null) || (this.Strings.Length != this.Count))
                {
                    this.Strings = new string[this.Count];
                }
                if ((this.InitCount == null) || (this.InitCount.Length != this.Count))
                {
                    this.InitCount = new int[this.Count];
                }
                if (this.Count != 0)
                {
                    this.StringsHeight = 0;
                    this.StringsWidth = 0;
                    this.NamesWidth = 0;
                    int index = 0;
                    if (0 < this.Count)
                    {
                        do
                        {
                            string str;
                            int initCounter = Infos[index].InitCounter;
                            // The init counter is capped at 15000, the same value the Paint
                            // handler divides by, so the bar fraction never goes negative.
                            int num4 = (initCounter < 0x3a98) ? initCounter : 0x3a98;
                            this.InitCount[index] = num4;
                            this.Names[index] = Infos[index].Name;
                            int width = TextRenderer.MeasureText(this.Names[index], this.InstanceFont).Width;
                            int nameswidth = this.NamesWidth;
                            // Tracks the widest name in the bold instance font; after the loop,
                            // five pixels of padding are added.
                            int num6 = (nameswidth > width) ? nameswidth : TextRenderer.MeasureText(this.Names[index], this.InstanceFont).Width;
                            this.NamesWidth = num6;
                            MergerInfo info = Infos[index];
                            int serialNumber = info.SerialNumber;
                            str = null;
                            // A status line exists only when both the serial number and the frame
                            // rate are positive, for example "#1234 (29.9Hz)"; otherwise the
                            // entry's string stays null.
                            if (serialNumber > 0)
                            {
                                double currentFramerate = info.CurrentFramerate;
                                if (currentFramerate > 0.0)
                                {
                                    str = string.Format("#{0} ({1:0.0}Hz)", serialNumber, currentFramerate);
                                }
                            }
                            this.Strings[index] = str;
                            Size size = TextRenderer.MeasureText(this.Strings[index], this.Font);
                            int stringsWidth = this.StringsWidth;
                            // Width and height are running maxima over all status lines; a null
                            // line still goes through the measuring step.
                            int num8 = (stringsWidth > size.Width) ? stringsWidth : size.Width;
                            this.StringsWidth = num8;
                            int stringsHeight = this.StringsHeight;
                            int num9 = (stringsHeight > size.Height) ? stringsHeight : size.Height;
                            this.StringsHeight = num9;
                            index++;
                        }
                        while (index < this.Count);
                    }
                    this.NamesWidth += 5;
                }
            }
            else
            {
                this.Count = 0;
            }
            base.Invalidate();
            return (this.Count != 0);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void DisposeComponents()
        {
            Container components = this.components;
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ToolMerger));
            base.SuspendLayout();
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            base.HideOnClose = true;
            base.Name = "ToolMerger";
            this.Paint += new PaintEventHandler(this.ToolMerger_Paint);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Each block draws the name at (x, y) and the status line five pixels to the right and one
        /// instance-font line plus two pixels below, with the green bar drawn first so the text
        /// sits on top of it.
        /// </summary>
        private void ToolMerger_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            if (this.Count != 0)
            {
                float num = 5f;
                float num2 = 5f;
                float height = this.Font.Height;
                // Block pitch: the name line plus four pixels plus one status line.
                float num4 = ((this.InstanceFont.Height + 4f) + height);
                float num5 = this.InstanceFont.Height + 2f;
                int index = 0;
                if (0 < this.Count)
                {
                    do
                    {
                        Brush brushes;
                        string str2;
                        int num6 = this.InitCount[index];
                        // A nonzero counter draws a bar whose width is StringsWidth times (1 -
                        // count/15000); for example, a count of 3750 fills 75% of the widest
                        // status line, and a count of zero draws no bar.
                        if (num6 != 0)
                        {
                            RectangleF ef = new RectangleF(num2 + 5f, num5 + num, this.StringsWidth * (1f - (((float)num6) / 15000f)), (float)this.StringsHeight);
                            graphics.FillRectangle(Brushes.LightGreen, ef);
                        }
                        if (this.Strings[index] != null)
                        {
                            str2 = this.Strings[index];
                        }
                        else
                        {
                            // Entries with no status line show the resource text instead of a
                            // serial number and frame rate.
                            str2 = this.rm.GetString("Str_CheckImager");
                        }
                        // Name colour: red when there is no status line, orange while the init
                        // counter is nonzero, and green once it reaches zero.
                        if (this.Strings[index] != null)
                        {
                            if (this.InitCount[index] != 0)
                            {
                                brushes = Brushes.Orange;
                            }
                            else
                            {
                                brushes = Brushes.Green;
                            }
                        }
                        else
                        {
                            brushes = Brushes.Red;
                        }
                        graphics.DrawString(this.Names[index], this.InstanceFont, brushes, num2, num);
                        graphics.DrawString(str2, this.Font, this.brushFore, num2 + 5f, num5 + num);
                        num += num4;
                        // The check looks one block ahead: if the next block would extend past the
                        // panel's height, layout moves to the top of a new column.
                        if ((num4 + num) > base.Height)
                        {
                            num = 5f;
                            float nwidth = this.NamesWidth;
                            float num8 = this.StringsWidth + 5f;
                            float swidth = (nwidth > num8) ? nwidth : num8;
                            // The column step is five pixels plus the wider of the name width and
                            // the status width plus five; for example, with NamesWidth 80 and
                            // StringsWidth 100, x moves on by 110.
                            num2 += 5f + swidth;
                        }
                        index++;
                    }
                    while (index < this.Count);
                }
            }
            else
            {
                // Count is zero after a null or empty update, and also before the first update.
                graphics.DrawString(this.rm.GetString("Str_NoValidMergerConf"), this.Font, this.brushFore, 10f, 10f);
            }
        }

        /// <summary>
        /// Shows the panel again only if HideExt found it visible; a panel that was hidden
        /// beforehand, or never passed through HideExt, is left as it is.
        /// </summary>
        public void ShowExt()
        {
            if (this.MustRestore)
            {
                base.Show();
            }
        }
    }
}
