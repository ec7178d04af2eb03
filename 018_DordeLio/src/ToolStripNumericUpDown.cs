using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DordeLio
{
	/// <summary>
	/// Hosts a NumericUpDown as a ToolStrip item. It is offered in the designer only for ToolStrip.
	/// </summary>
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
	public class ToolStripNumericUpDown : System.Windows.Forms.ToolStripControlHost

	{
		// Methods
		public ToolStripNumericUpDown()
			: base(new MenuNumericUpDown())
		{
		}

		/// <summary>
		/// A key typed into the field is no menu command: under Mono the menu items' shortcut
		/// check takes the field's top-level control for a form, and in a context menu it is none.
		/// </summary>
		private class MenuNumericUpDown : System.Windows.Forms.NumericUpDown
		{
			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				return false;
			}
		}

		// Properties
		public System.Windows.Forms.NumericUpDown NumericUpDownControl
		{
			// The cast holds because the constructor always hosts a NumericUpDown.
			get { return (System.Windows.Forms.NumericUpDown)this.Control; }
		}

		/// <summary>
		/// Re-raises the control's ValueChanged with this item as sender.
		/// </summary>
		public void OnValueChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ValueChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Paired with OnUnsubscribeControlEvents, so the handler is removed whenever the control
		/// is released.
		/// </summary>
		protected override void OnSubscribeControlEvents(System.Windows.Forms.Control control)
		{
			base.OnSubscribeControlEvents(control);
			((System.Windows.Forms.NumericUpDown)control).ValueChanged += new EventHandler(this.OnValueChanged);
		}

		protected override void OnUnsubscribeControlEvents(System.Windows.Forms.Control control)
		{
			base.OnUnsubscribeControlEvents(control);
			((System.Windows.Forms.NumericUpDown)control).ValueChanged -= new EventHandler(this.OnValueChanged);
		}


		// Events
		public event EventHandler ValueChanged;
	}
}
