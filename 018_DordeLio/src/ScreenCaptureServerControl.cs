using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace DordeLio
{
    /// <summary>
    /// The web server page of the external communication settings: shows whether the web server
    /// runs, and restarts it (switching the external communication to the web server) with the
    /// settings of the dialog.
    /// </summary>
    public class ScreenCaptureServerControl : UserControl
    {
        public delegate bool IsServerRunningDel();
        public delegate void RecreateServerDel();
        public delegate void SetExtCommModeToWebserverDel();

        public ResourceManager rm;
        private IsServerRunningDel isServerRunning;
        private RecreateServerDel recreateServer;
        private SetExtCommModeToWebserverDel setExtCommModeToWebserver;
        private GroupBox groupBoxServer;
        private Label labelServerState;
        private Button buttonRestartServer;
        private Timer timer;

        public ScreenCaptureServerControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.groupBoxServer = new GroupBox();
            this.labelServerState = new Label();
            this.buttonRestartServer = new Button();
            this.timer = new Timer();
            this.groupBoxServer.SuspendLayout();
            this.SuspendLayout();

            this.labelServerState.Name = "labelServerState";
            this.labelServerState.Location = new Point(12, 24);
            this.labelServerState.Size = new Size(200, 20);

            this.buttonRestartServer.Name = "buttonRestartServer";
            this.buttonRestartServer.Location = new Point(12, 50);
            this.buttonRestartServer.Size = new Size(120, 25);
            this.buttonRestartServer.Text = "Restart";
            this.buttonRestartServer.UseVisualStyleBackColor = true;
            this.buttonRestartServer.Click += new EventHandler(this.buttonRestartServer_Click);

            this.groupBoxServer.Name = "groupBoxServer";
            this.groupBoxServer.Text = "Webserver";
            this.groupBoxServer.Dock = DockStyle.Fill;
            this.groupBoxServer.Controls.Add(this.labelServerState);
            this.groupBoxServer.Controls.Add(this.buttonRestartServer);

            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);

            this.Controls.Add(this.groupBoxServer);
            this.Name = "ScreenCaptureServerControl";
            this.Size = new Size(240, 90);
            this.groupBoxServer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public void InstallDel(IsServerRunningDel isServerRunning, RecreateServerDel recreateServer, SetExtCommModeToWebserverDel setExtCommModeToWebserver)
        {
            this.isServerRunning = isServerRunning;
            this.recreateServer = recreateServer;
            this.setExtCommModeToWebserver = setExtCommModeToWebserver;
            if (rm != null)
                this.buttonRestartServer.Text = rm.GetString("Str_Restart");
            UpdateState();
            this.timer.Start();
        }

        private void UpdateState()
        {
            bool running = isServerRunning != null && isServerRunning();
            string key = running ? "Str_Active" : "Str_Closed";
            string text = rm != null ? rm.GetString(key) : null;
            this.labelServerState.Text = text ?? (running ? "Active" : "Closed");
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void buttonRestartServer_Click(object sender, EventArgs e)
        {
            if (setExtCommModeToWebserver != null)
                setExtCommModeToWebserver();
            if (recreateServer != null)
                recreateServer();
            UpdateState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
