using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace IPCSample
{
	/// <summary>
	/// Hosts two imager controls that share one IPC channel.
	/// </summary>
	public class FormMulti : System.Windows.Forms.Form
	{
		protected FormImager[] formsImager;
		protected IPC ipc;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormMulti(IntPtr hostHandle)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			formsImager = new FormImager[2];

			// The channel is sized for the two panels created below, and each panel gets its index
			// into it.
			ipc = new IPC(2);

		   this.SuspendLayout();
		   for (int i=0;i<2;++i)
		   {
			  //pass the HostAppHandle pointer to each FormImager instance
			  formsImager[i] = new FormImager(hostHandle,ipc,i,"");
			  // These 300-pixel steps are only initial; any panel resize recomputes positions from
			  // actual widths.
			  Point pt = new Point(i*300+5,5);
			  formsImager[i].Location = pt;
			  formsImager[i].Name = "FormImager"+(i+1);
			  formsImager[i].Visible = true;
			  formsImager[i].Resize += new System.EventHandler(FormImager_OnResize);
			  this.Controls.Add(formsImager[i]);
		   }
		   this.ResumeLayout();
			this.PerformLayout();

		}
		#region Version Numbers
		/// <summary>
		/// returns the Version Number of this object as a string
		/// </summary>
		/// <returns>the Version Numner of this object as a string</returns>
		public System.Version Version
		{
			get
			{
				Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
				return assem.GetName().Version;
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void odispose()
		{
			if( components != null )
				components.Dispose();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMulti));
			this.SuspendLayout();
			//
			// FormMulti
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 480);
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "FormMulti";
			this.Text = "Imager Multi IPC Sample Application";
			this.Load += new System.EventHandler(this.FormMulti_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMulti_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion

		#region FormMulti_Load
		private void FormMulti_Load(object sender, System.EventArgs e)
		{
			this.Text+=" (Rel. "+Version.ToString()+")";
		}
		#endregion

		#region FormMulti_FormClosing
		private void FormMulti_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Panels are disposed before the shared channel they were given.
			for (int i=0;i<formsImager.Length;++i)
				formsImager[i]?.Dispose();
			// We're responsible for cleaning stuff up.
			(ipc as IDisposable)?.Dispose();
		}
		#endregion

		#region FormImager_OnResize
		private void FormImager_OnResize(object sender, System.EventArgs e)
		{
			SuspendLayout();
			int bottom=0;
			for (int i=0;i<formsImager.Length;++i)
			{
				// Each panel starts 5 pixels right of the previous one's right edge, so with
				// 300-pixel-wide panels they sit at x=5 and x=310.
				int v = (i==0)?5:formsImager[i-1].Right+5;
				Point pt = new Point(v,5);
				formsImager[i].Location = pt;
				if (bottom > formsImager[i].Bottom)
					bottom = bottom;
				else
					bottom = formsImager[i].Bottom;
			}
			// The client area wraps the last panel and the tallest panel with a 5-pixel margin;
			// panels ending at 610 and 400 give 615 by 405.
			Size sz = new Size(formsImager[formsImager.Length-1].Right+5, bottom+5);
			ClientSize = sz;
			ResumeLayout();
			PerformLayout();
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are only released on explicit disposal, never from the finalizer
			// path.
			if (disposing)
			{
				try
				{
					odispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
