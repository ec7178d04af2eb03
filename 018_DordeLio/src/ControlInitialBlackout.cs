/*
 * A user control that shows a picture box next to a panel holding a label and a progress bar, with
 * text and layout taken from the class's resources. When the control loads, it looks for
 * Corporate.jpg in the executable's folder and shows it if found.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DordeLio
{
    public class ControlInitialBlackout : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Public, so code outside the control can read or change these child controls directly;
        /// progressBar starts at 50.
        /// </summary>
        public System.Windows.Forms.ProgressBar progressBar;
        public System.Windows.Forms.Label labelProgress;
        public System.Windows.Forms.Panel panelProgress;
        public System.Windows.Forms.PictureBox pictureBox;
        private System.ComponentModel.Container components;

        public ControlInitialBlackout()
        {
            // flag turns true only after InitializeComponent returns, so the finally disposes a
            // half-built control before the exception propagates.
            bool flag = false;
            try
            {
                this.InitializeComponent();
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

        private void DisposeComponents()
        {
            System.ComponentModel.Container container = this.components;
            if ((container != null))
            {
                container.Dispose();
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlInitialBlackout));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelProgress = new System.Windows.Forms.Label();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panelProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Value = 50;
            resources.ApplyResources(this.labelProgress, "labelProgress");
            this.labelProgress.Name = "labelProgress";
            System.Drawing.Color panelColor = System.Drawing.SystemColors.Control;
            this.panelProgress.BackColor = panelColor;
            this.panelProgress.Controls.Add(this.labelProgress);
            this.panelProgress.Controls.Add(this.progressBar);
            resources.ApplyResources(this.panelProgress, "panelProgress");
            this.panelProgress.Name = "panelProgress";
            resources.ApplyResources(this.pictureBox, "pictureBox");
            System.Drawing.Color control = System.Drawing.SystemColors.Control;
            this.pictureBox.BackColor = control;
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.panelProgress);
            this.Name = "ControlInitialBlackout";
            this.Load += new System.EventHandler(this.ControlInitialBlackout_Load);
            this.panelProgress.ResumeLayout(false);
            this.panelProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private void ControlInitialBlackout_Load(object sender, System.EventArgs e)
        {
            // Resolved against the executable's folder, not the working directory, so the launch
            // directory does not change which file is found.
            string text1 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Corporate.jpg");
            // When the file is absent the picture box keeps whatever its resources gave it.
            if (File.Exists(text1))
            {
                this.pictureBox.Image =Image.FromFile(text1);
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The finally runs base.Dispose(true) even if disposing the container throws.
            if ((disposing != false))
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
