/*
 * Shows an enlarged tool-window copy of a NumericUpDown or ComboBox over the original control so
 * it is easier to operate. The constructor only stores the parent control, font size, caption and
 * colour. The Load handler calls the matching builder, which creates the larger control and its
 * buttons inside a panel, then positions and sizes the form from that panel. Every change in the
 * copy is written straight back to the parent, so the parent already holds the result however the
 * form is closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace DordeLio
{
	/// <summary>
	/// This form makes a control (NumericUpDown or ComboBox) larger by creating 
	/// a panel holding a larger version of the original control and an OK button.
	/// </summary>
	public partial class MagnifiedControl : Form
	{
		protected ResourceManager rm;
		protected float FontSize;
		/// <summary>
		/// The original control; its exact type selects the builder, and it receives every value or
		/// selection change.
		/// </summary>
		protected Control ParentControl;
		protected NumericUpDown numericUpDown;
		protected ComboBox	comboBox;
		private Container components;


		public MagnifiedControl(Control parentControl, float fontSize, string text, Color backColor, ResourceManager _rm)
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
			FontSize = fontSize;
			ParentControl = parentControl;
			Text = text;
			BackColor = backColor;
			
			// Init resource manager
			rm = _rm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Create a NumericUpDown Control that
		/// - is bound to the parent NumericUpDown so that the value in the parent will also change
		/// The two buttons (ButtonUp and ButtonDown) are emulating up and down clicks on
		/// the parent numericUpDown thus changing its value (scrolling through its values).
		/// </summary>
		protected Control CreateNumericUpDown(NumericUpDown numericUpDownParent)
		{
			Button		buttonUp, buttonDown, buttonOK;
			Panel		panel = new Panel();
			panel.Name = "panel";
			panel.Dock = DockStyle.None;

			// One enlarged font is shared by the copy and the arrow buttons; the OK button gets
			// its own font.
			Font		fontLabel = new Font(Font.Name, FontSize, Font.Style, Font.Unit);

			this.numericUpDown = new NumericUpDown();
			this.numericUpDown.Name = numericUpDownParent.Name;
			// Minimum and Maximum are copied before Value because NumericUpDown rejects a Value
			// outside its range.
			decimal minimum = numericUpDownParent.Minimum;
			this.numericUpDown.Minimum = minimum;
			decimal maximum = numericUpDownParent.Maximum;
			this.numericUpDown.Maximum = maximum;
			this.numericUpDown.DecimalPlaces = numericUpDownParent.DecimalPlaces;
			decimal increment = numericUpDownParent.Increment;
			this.numericUpDown.Increment = increment;
			decimal val = numericUpDownParent.Value;
			this.numericUpDown.Value = val;
			this.numericUpDown.Font = fontLabel;
			// Subscribed only after the initial Value is copied, so that copy does not write back
			// to the parent.
			this.numericUpDown.ValueChanged += new System.EventHandler(numericUpDown_ValueChanged);

			// Removes the first child control so the copy is stepped by the larger buttons created
			// below.
			this.numericUpDown.Controls.RemoveAt(0);	// only needed if numericUpDown was created in code
			// Layout example with a control height of 30: the copy sits at y = 21, Up spans y
			// 5..35, Down spans 37..67, and the panel ends at 72.
			Point pt2 = new Point(5, numericUpDown.Height / 2 + 6);
			this.numericUpDown.Location = pt2;

			// upper Arrow-Button

			buttonUp = new Button();
			buttonUp.Name = "buttonUp";
			buttonUp.Font = fontLabel;
			buttonUp.Text = rm.GetString("Str_Up");
			Point pt = new Point(numericUpDown.Right + 2, 5);
			buttonUp.Location = pt;
			Size sz = new Size(numericUpDown.Height, numericUpDown.Height);
			buttonUp.Size = sz;
			buttonUp.Click += new System.EventHandler(buttonUp_Click);

			// lower Arrow-Button

			buttonDown = new Button();
			buttonDown.Name = "buttonDown";
			buttonDown.Font = fontLabel;
			buttonDown.Text = rm.GetString("Str_Down");
			Point pt3 = new Point(numericUpDown.Right + 2, buttonUp.Bottom + 2);
			buttonDown.Location = pt3;
			Size sz2 = new Size(numericUpDown.Height, numericUpDown.Height);
			buttonDown.Size = sz2;
			buttonDown.Click += new System.EventHandler(buttonDown_Click);

			// OK-Button (haken zeichen)

			buttonOK = new Button();
			buttonOK.Name = "buttonOK";
			buttonOK.Font = new Font("Wingdings", FontSize, Font.Style, Font.Unit);
			buttonOK.Text = "ü";
			buttonOK.ForeColor = Color.Green;
			Point pt4 = new Point(buttonDown.Right + 15, numericUpDown.Top);
			buttonOK.Location = pt4;
			Size sz3 = new Size(numericUpDown.Height, numericUpDown.Height);
			buttonOK.Size = sz3;
			buttonOK.DialogResult = DialogResult.OK;

			// panel

			Size sz4 = new Size(buttonOK.Right + 5, buttonDown.Bottom + 5);
			panel.ClientSize = sz4;

			panel.Controls.Add(numericUpDown);
			panel.Controls.Add(buttonUp);
			panel.Controls.Add(buttonDown);
			panel.Controls.Add(buttonOK);
			Controls.Add(panel);

			return panel;
		}
		protected void numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// The copy has the parent's range, so the value stays valid there. This also runs for
			// the Up and Down buttons, which step the copy.
			decimal val = ((NumericUpDown)sender).Value;
			((NumericUpDown)ParentControl).Value = val;
		}
		protected Control CreateComboBox(ComboBox comboBoxParent)
		{
			Button		buttonOK;
			Panel		panel = new Panel();
			panel.Name = "panel";
			panel.Dock = DockStyle.None;

			this.comboBox = new ComboBox();
			this.comboBox.Name = comboBoxParent.Name;
			this.comboBox.Text = comboBoxParent.Text;
			this.comboBox.Font = new Font(comboBox.Font.Name, FontSize, comboBox.Font.Style, comboBox.Font.Unit);
			int w = 0, h = 0;
			for (int i = 0; i < comboBoxParent.Items.Count; i++)
			{
				string text = comboBoxParent.Items[i].ToString();
				Size	sz = TextRenderer.MeasureText(text, comboBox.Font);
				// The copy's size is the widest and tallest item text measured in the enlarged
				// font.
				w = (w > sz.Width)? w: sz.Width;
				h = (h > sz.Height)? h: sz.Height;
				comboBox.Items.Add(text);
			}
			Size sz2 = new Size(w, h);
			// Adds the height to the width as room for the drop-down button; a widest item of 120
			// by 25 gives a 145 by 25 box.
			sz2.Width += sz2.Height;	// make droppdown button fit
			// A parent with no selection (-1) leaves the copy unselected.
			if (comboBoxParent.SelectedIndex >= 0)
				comboBox.SelectedIndex = comboBoxParent.SelectedIndex;
			Point pt = new Point(5, 5);
			comboBox.Location = pt;
			comboBox.Size = sz2;
			comboBox.DropDownStyle = comboBoxParent.DropDownStyle;
			// Subscribed after the initial selection is copied, so that copy does not close the
			// form.
			comboBox.SelectedIndexChanged +=new EventHandler(comboBox_SelectedIndexChanged);

			// OK-Button (haken zeichen)

			buttonOK = new Button();
			buttonOK.Name = "buttonOK";
			buttonOK.Font = new Font("Wingdings", FontSize, Font.Style, Font.Unit);
			buttonOK.Text = "ü";
			buttonOK.ForeColor = Color.Green;
			Point pt2 = new Point(comboBox.Right + 15, comboBox.Top);
			buttonOK.Location = pt2;
			Size sz3 = new Size(comboBox.Height, comboBox.Height);
			buttonOK.Size = sz3;
			buttonOK.DialogResult = DialogResult.OK;

			// panel

			Size sz4 = new Size(buttonOK.Right + 5, buttonOK.Bottom + 5);
			panel.ClientSize = sz4;

			panel.Controls.Add(comboBox);
			panel.Controls.Add(buttonOK);
			Controls.Add(panel);

			return panel;
		}
		protected void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			((ComboBox)ParentControl).SelectedIndex = ((ComboBox)sender).SelectedIndex;
			// A single pick updates the parent and closes the form immediately.
			Close();
		}
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				// Return and Escape both just close; because changes were already written to the
				// parent, Escape does not undo them.
				case Keys.Return:
				case Keys.Escape:
					Close();
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void MagnifiedControl_Load(object sender, EventArgs e)
		{
			Control ctrl = null;
			SuspendLayout();

			// Only exact types match, not derived ones.
			if (ParentControl.GetType() == typeof(NumericUpDown))
				ctrl = CreateNumericUpDown((NumericUpDown)ParentControl);
			else if (ParentControl.GetType() == typeof(ComboBox))
				ctrl = CreateComboBox((ComboBox)ParentControl);

			// move to middle on top of parent control
			Point ptLoc = new Point(0, 0);
			Point pt = ParentControl.PointToScreen(ptLoc);
			// need to center, not just a half
			int halfW = ParentControl.Width/2 - this.Width/2;
			pt.X += halfW;
			int halfH = ParentControl.Height/2 - this.Height/2;
			pt.Y += halfH;
			Location = pt;
			Size sz = TextRenderer.MeasureText(this.Text, this.Font);
			Size sz1 = this.Size;
			Size sz2 = this.ClientSize;
			// The width margin is twice the difference between outer height and client height,
			// added to the caption's text width.
			int right = (sz1.Height - sz2.Height) * 2;
			sz.Width += right;
			int w;
			// The client width is the larger of the panel plus a 5-pixel margin and the caption
			// width; the height is always the panel plus 5.
			if (ctrl.Right+5 > sz.Width)
				w = ctrl.Right+5;
			else
				w = sz.Width;
			Size sz3 = new Size(w, ctrl.Bottom+5);
			ClientSize = sz3;
			ResumeLayout();
		}
		private void buttonUp_Click(object sender, EventArgs e)
		{
			// Steps the enlarged copy, whose ValueChanged handler then updates the parent.
			numericUpDown.UpButton();
		}
		private void buttonDown_Click(object sender, EventArgs e)
		{
			numericUpDown.DownButton();
		}
	}
}
