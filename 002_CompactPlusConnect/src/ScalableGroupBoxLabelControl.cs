/*
 * Shows a value label inside a captioned group box and grows the label's font to fill the box when
 * the box is resized. The SizeChanged handler wired in InitializeComponent starts at 6 points and
 * adds one point while the text at the next size still fits. GetProportionalSize builds a
 * throwaway instance to measure an auto-sized label.
 */
namespace CompactPlusConnect
{
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ScalableGroupBoxLabelControl : UserControl
    {
        private Font currentFont;

        public string GroupBoxText
        {
            get { return this.captionGroupBox.Text; }
            set { this.captionGroupBox.Text = value; }
        }

        public string LabelText
        {
            get { return this.valueLabel.Text; }
            set { this.valueLabel.Text = value; }
        }

        public Label ValueLabel
        {
            get { return this.valueLabel; }
        }

        public GroupBox CaptionGroupBox
        {
            get { return this.captionGroupBox; }
        }

        public ScalableGroupBoxLabelControl()
        {
            this.InitializeComponent();
            this.currentFont = new Font(this.valueLabel.Font.FontFamily, 6, this.valueLabel.Font.Style);
        }

        private void groupBox1_SizeChanged(object sender, System.EventArgs e)
        {
            var text = this.valueLabel.Text;
            var font = new Font(this.valueLabel.Font.FontFamily, 6, this.valueLabel.Font.Style);
            var maxsize = this.captionGroupBox.DisplayRectangle.Size;
            // Reserves the caption font's point size, truncated, as pixels, e.g. an 8.25-point
            // caption takes 8 off the height.
            maxsize.Height -= (int)this.captionGroupBox.Font.Size;

            // Empty or null text keeps 6 points; otherwise the loop stops below the first size
            // that no longer fits.
            while (!string.IsNullOrEmpty(text) && IsSmaller(TextRenderer.MeasureText(text, new Font(font.FontFamily, font.Size + 1, font.Style)), maxsize))
            {
                font = new Font(font.FontFamily, font.Size + 1, font.Style);
            }
            this.valueLabel.Font = font;
            this.currentFont = font;
        }

        private static bool IsSmaller(Size size1, Size size2)
        {
            // Strict on both sides, so touching either edge counts as not fitting.
            return size1.Height < size2.Height && size1.Width < size2.Width;
        }

        public static Size GetProportionalSize(int width, int height, string text)
        {
            var dummy = new ScalableGroupBoxLabelControl
            {
                LabelText = text,
                ValueLabel = { AutoSize = true },
                Size = new Size(width, height)
            };
            var size = dummy.ValueLabel.Size;
            // Short results get 20 extra pixels, e.g. 40 becomes 60, while 70 stays 70.
            if (size.Height < 60)
            {
                size.Height += 20;
            }

            return size;
        }

    }
}
