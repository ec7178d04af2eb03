using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DordeLio
{
	partial class MagnifiedControl
	{
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// MagnifiedControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(194, 76);
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "MagnifiedControl";
			this.Opacity = 0.85;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "MagnifiedControl";
			this.Load += new System.EventHandler(this.MagnifiedControl_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
