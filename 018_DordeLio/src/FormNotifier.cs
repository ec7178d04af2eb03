/*
 * A borderless, topmost notification window with no taskbar entry that shows one message in a
 * panel. The constructor applies the timer interval, font size, margins, colors and location, then
 * sets the text. Every SetMessageText sizes the window around the label and enables the timer. The
 * first tick disables the timer and hides the form without disposing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

namespace DordeLio
{
    public class FormNotifier : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel panelNotifier;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// time becomes the timer interval in milliseconds, and WinForms rejects values below 1.
        /// Margin gives the label's left and top offset.
        /// </summary>
        public FormNotifier(string MessageText, System.Drawing.Point Location, System.Drawing.Size Margin, float FontSize, System.Drawing.Color ForeColor, System.Drawing.Color BackColor, int time)
        {
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this.timer.Interval = time;
                // Keeps the designer font's family and replaces only its size.
                this.labelMsg.Font = new System.Drawing.Font(this.labelMsg.Font.Name, FontSize);
                this.labelMsg.Left = Margin.Width;
                this.labelMsg.Top = Margin.Height;
                this.panelNotifier.ForeColor = ForeColor;
                this.panelNotifier.BackColor = BackColor;
                this.Location = Location;
                this.SetMessageText(MessageText);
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

        public string MessageText
        {
            get
            {
                return this.labelMsg.Text;
            }
            set
            {
                this.SetMessageText(value);
            }
        }

        private void DisposeComponents()
        {
            System.ComponentModel.IContainer container = this.components;
            if ((container != null))
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// The client size is the label plus its margin on both sides. With Left 10, Top 5 and a
        /// 200 by 20 label, the size becomes 220 by 30.
        /// </summary>
        protected void SetMessageText(string str)
        {
            this.labelMsg.Text = str;
            int width = this.labelMsg.Left * 2;
            int height = this.labelMsg.Top * 2;
            System.Drawing.Size size = new System.Drawing.Size(this.labelMsg.Width + width, this.labelMsg.Height + height);
            this.ClientSize = size;
            this.timer.Enabled = true;
        }

        /// <summary>
        /// The timer is created inside components, so DisposeComponents releases it with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNotifier));
            this.labelMsg = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
            this.panelNotifier = panel;
            panel.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.labelMsg, "labelMsg");
            this.labelMsg.Name = "labelMsg";
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            System.Drawing.Color infoColor = System.Drawing.SystemColors.Info;
            this.panelNotifier.BackColor = infoColor;
            this.panelNotifier.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelNotifier.Controls.Add(this.labelMsg);
            resources.ApplyResources(this.panelNotifier, "panelNotifier");
            this.panelNotifier.Name = "panelNotifier";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panelNotifier);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifier";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.panelNotifier.ResumeLayout(false);
            this.panelNotifier.PerformLayout();
            this.ResumeLayout(false);
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            // Disabled first so each message produces a single hide.
            this.timer.Enabled = false;
            this.Hide();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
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
    }
}
