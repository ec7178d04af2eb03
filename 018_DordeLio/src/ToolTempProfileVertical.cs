using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DordeLio
{
	/// <summary>
	/// This is the vertical variant. It differs only in the orientation passed to Init.
	/// </summary>
	public class ToolTempProfileVertical : DordeLio.ToolTempProfile
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ToolTempProfileVertical(DordeLio.ConfigConf.Config conf, Units units, DordeLio.Temperature.TUnit unit)
		{
			this.DoubleBuffered = true;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Init must run after InitializeComponent, because it measures text with the form's
			// Font and reads the screen position.
			Init(conf, units, unit, System.Windows.Forms.Orientation.Vertical);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DordeLio.ToolTempProfileVertical));
			this.SuspendLayout();
			// 
			// ToolTempProfileVertical
			// 
			resourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((
				(WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
			this.DoubleBuffered = true;
			this.HideOnClose = true;
			this.Name = "ToolTempProfileVertical";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolTempProfile_Paint);
			this.Resize += new System.EventHandler(this.ToolTempProfile_Resize);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
