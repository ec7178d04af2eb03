using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace GUI_test
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.StartButton = new System.Windows.Forms.Button();
            this.L_pictureBox = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.FrequencyLabel = new System.Windows.Forms.Label();
            this.PeriodsLabel = new System.Windows.Forms.Label();
            this.IntensityLabel = new System.Windows.Forms.Label();
            this.InitializingTimer = new System.Windows.Forms.Timer(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.WaitInfo = new System.Windows.Forms.Label();
            this.OutputTimer = new System.Windows.Forms.Timer(this.components);
            this.CancelButton = new System.Windows.Forms.Button();
            this.Amplitude_max_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.Amplitude_min_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.Phase_max_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.Phase_min_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.P_pictureBox = new System.Windows.Forms.PictureBox();
            this.P_label = new System.Windows.Forms.Label();
            this.Phase_max_trackBar = new System.Windows.Forms.TrackBar();
            this.Phase_min_trackBar = new System.Windows.Forms.TrackBar();
            this.P_scale_pictureBox = new System.Windows.Forms.PictureBox();
            this.P_max_label = new System.Windows.Forms.Label();
            this.P_min_label = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.exportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openImagerDialog = new System.Windows.Forms.OpenFileDialog();
            this.magicToolButton = new System.Windows.Forms.Button();
            this.showValueButton = new System.Windows.Forms.Button();
            this.distanceToolButton = new System.Windows.Forms.Button();
            this.EmissivityLabel = new System.Windows.Forms.Label();
            this.DistanceLabel = new System.Windows.Forms.Label();
            this.Settings_groupBox = new System.Windows.Forms.GroupBox();
            this.DutycycleLabel = new System.Windows.Forms.Label();
            this.DateLabel = new System.Windows.Forms.Label();
            this.Live_min_trackBar = new System.Windows.Forms.TrackBar();
            this.Live_max_trackBar = new System.Windows.Forms.TrackBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Live_Label = new System.Windows.Forms.Label();
            this.Live_max_label = new System.Windows.Forms.Label();
            this.Live_min_label = new System.Windows.Forms.Label();
            this.A_pictureBox = new System.Windows.Forms.PictureBox();
            this.A_scale_pictureBox = new System.Windows.Forms.PictureBox();
            this.Amplitude_max_trackBar = new System.Windows.Forms.TrackBar();
            this.Amplitude_min_trackBar = new System.Windows.Forms.TrackBar();
            this.A_max_label = new System.Windows.Forms.Label();
            this.A_min_label = new System.Windows.Forms.Label();
            this.A_label = new System.Windows.Forms.Label();
            this.Amplitude_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.Phase_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.Live_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SnapShotButton = new System.Windows.Forms.Button();
            this.Main_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SnapShotFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.MagicToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ShowValueToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SnapShotToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.DistanceToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.L_pictureBox)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Phase_max_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Phase_min_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_scale_pictureBox)).BeginInit();
            this.Settings_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Live_min_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Live_max_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.A_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.A_scale_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Amplitude_max_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Amplitude_min_trackBar)).BeginInit();
            this.Amplitude_tableLayoutPanel.SuspendLayout();
            this.Phase_tableLayoutPanel.SuspendLayout();
            this.Live_tableLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Main_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(6, 186);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(91, 23);
            this.StartButton.TabIndex = 2;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // L_pictureBox
            // 
            this.L_pictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.L_pictureBox.Cursor = System.Windows.Forms.Cursors.Cross;
            this.L_pictureBox.Location = new System.Drawing.Point(3, 23);
            this.L_pictureBox.Name = "L_pictureBox";
            this.L_pictureBox.Size = new System.Drawing.Size(282, 235);
            this.L_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.L_pictureBox.TabIndex = 3;
            this.L_pictureBox.TabStop = false;
            this.L_pictureBox.Visible = false;
            this.L_pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.L_pictureBox_MouseClick);
            this.L_pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.L_pictureBox_MouseDown);
            this.L_pictureBox.MouseLeave += new System.EventHandler(this.L_pictureBox_MouseLeave);
            this.L_pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.L_pictureBox_MouseMove);
            this.L_pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.L_pictureBox_MouseUp);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrequencyLabel
            // 
            this.FrequencyLabel.AutoSize = true;
            this.FrequencyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrequencyLabel.Location = new System.Drawing.Point(6, 47);
            this.FrequencyLabel.Name = "FrequencyLabel";
            this.FrequencyLabel.Size = new System.Drawing.Size(137, 20);
            this.FrequencyLabel.TabIndex = 4;
            this.FrequencyLabel.Text = "Frequency (Hz):";
            // 
            // PeriodsLabel
            // 
            this.PeriodsLabel.AutoSize = true;
            this.PeriodsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PeriodsLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PeriodsLabel.Location = new System.Drawing.Point(6, 67);
            this.PeriodsLabel.Name = "PeriodsLabel";
            this.PeriodsLabel.Size = new System.Drawing.Size(132, 20);
            this.PeriodsLabel.TabIndex = 6;
            this.PeriodsLabel.Text = "No. of Periods :";
            // 
            // IntensityLabel
            // 
            this.IntensityLabel.Location = new System.Drawing.Point(0, 0);
            this.IntensityLabel.Name = "IntensityLabel";
            this.IntensityLabel.Size = new System.Drawing.Size(100, 23);
            this.IntensityLabel.TabIndex = 0;
            // 
            // InitializingTimer
            // 
            this.InitializingTimer.Tick += new System.EventHandler(this.InitializingTimer_Tick);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(5, 244);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(409, 30);
            this.progressBar1.TabIndex = 10;
            // 
            // WaitInfo
            // 
            this.WaitInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.WaitInfo.AutoSize = true;
            this.WaitInfo.ForeColor = System.Drawing.Color.Red;
            this.WaitInfo.Location = new System.Drawing.Point(134, 228);
            this.WaitInfo.Name = "WaitInfo";
            this.WaitInfo.Size = new System.Drawing.Size(221, 13);
            this.WaitInfo.TabIndex = 11;
            this.WaitInfo.Text = "Starting Camera communication please wait...";
            this.WaitInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // OutputTimer
            // 
            this.OutputTimer.Interval = 1;
            this.OutputTimer.Tick += new System.EventHandler(this.OutputTimer_Tick);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(250, 186);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(91, 23);
            this.CancelButton.TabIndex = 12;
            this.CancelButton.Text = "Cancel ";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.settingsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(860, 24);
            this.menuStrip1.TabIndex = 21;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItem1.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.saveToolStripMenuItem.Text = "Save As...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.exportToolStripMenuItem.Text = "Export...";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // P_pictureBox
            // 
            this.P_pictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.P_pictureBox.Cursor = System.Windows.Forms.Cursors.Cross;
            this.P_pictureBox.Location = new System.Drawing.Point(3, 23);
            this.P_pictureBox.Name = "P_pictureBox";
            this.P_pictureBox.Size = new System.Drawing.Size(282, 235);
            this.P_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P_pictureBox.TabIndex = 14;
            this.P_pictureBox.TabStop = false;
            this.P_pictureBox.Visible = false;
            this.P_pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.P_pictureBox_MouseClick);
            this.P_pictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.P_pictureBox_MouseDoubleClick);
            this.P_pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.P_pictureBox_MouseDown);
            this.P_pictureBox.MouseLeave += new System.EventHandler(this.P_pictureBox_MouseLeave);
            this.P_pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.P_pictureBox_MouseMove);
            this.P_pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.P_pictureBox_MouseUp);
            // 
            // P_label
            // 
            this.P_label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.P_label.AutoSize = true;
            this.P_label.Location = new System.Drawing.Point(3, 0);
            this.P_label.Name = "P_label";
            this.P_label.Size = new System.Drawing.Size(282, 20);
            this.P_label.TabIndex = 16;
            this.P_label.Text = "Phase";
            this.P_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Phase_max_trackBar
            // 
            this.Phase_max_trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Phase_max_trackBar.Location = new System.Drawing.Point(376, 23);
            this.Phase_max_trackBar.Maximum = 100;
            this.Phase_max_trackBar.Name = "Phase_max_trackBar";
            this.Phase_max_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Phase_max_trackBar.Size = new System.Drawing.Size(39, 235);
            this.Phase_max_trackBar.TabIndex = 19;
            this.Phase_max_trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.Phase_max_trackBar.Value = 100;
            this.Phase_max_trackBar.Scroll += new System.EventHandler(this.Phase_max_trackBar_Scroll);
            // 
            // Phase_min_trackBar
            // 
            this.Phase_min_trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Phase_min_trackBar.Location = new System.Drawing.Point(331, 23);
            this.Phase_min_trackBar.Maximum = 100;
            this.Phase_min_trackBar.Name = "Phase_min_trackBar";
            this.Phase_min_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Phase_min_trackBar.Size = new System.Drawing.Size(39, 235);
            this.Phase_min_trackBar.TabIndex = 20;
            this.Phase_min_trackBar.Value = 1;
            this.Phase_min_trackBar.Scroll += new System.EventHandler(this.Phase_min_trackBar_Scroll);
            // 
            // P_scale_pictureBox
            // 
            this.P_scale_pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.P_scale_pictureBox.InitialImage = null;
            this.P_scale_pictureBox.Location = new System.Drawing.Point(298, 23);
            this.P_scale_pictureBox.Name = "P_scale_pictureBox";
            this.P_scale_pictureBox.Size = new System.Drawing.Size(20, 235);
            this.P_scale_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P_scale_pictureBox.TabIndex = 23;
            this.P_scale_pictureBox.TabStop = false;
            // 
            // P_max_label
            // 
            this.P_max_label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.P_max_label.AutoSize = true;
            this.P_max_label.Location = new System.Drawing.Point(291, 0);
            this.P_max_label.Name = "P_max_label";
            this.P_max_label.Size = new System.Drawing.Size(34, 20);
            this.P_max_label.TabIndex = 24;
            this.P_max_label.Text = "0°";
            this.P_max_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // P_min_label
            // 
            this.P_min_label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.P_min_label.AutoSize = true;
            this.P_min_label.Location = new System.Drawing.Point(291, 261);
            this.P_min_label.Name = "P_min_label";
            this.P_min_label.Size = new System.Drawing.Size(34, 20);
            this.P_min_label.TabIndex = 25;
            this.P_min_label.Text = "-90°";
            this.P_min_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Raw Data File(*.dat)|*.dat";
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // exportFileDialog
            // 
            this.exportFileDialog.Filter = "Image File(*.BMP)|*.BMP|Raw Data(Amplitude/Phase) (*.csv)|*.csv";
            this.exportFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.exportFileDialog_FileOk);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            this.openFileDialog.Filter = "Raw Data Binary File(*.dat)|*.dat";
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // openImagerDialog
            // 
            this.openImagerDialog.FileName = "openImagerDialog";
            this.openImagerDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openImagerDialog_FileOk);
            // 
            // magicToolButton
            // 
            this.magicToolButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.magicToolButton.Image = ((System.Drawing.Image)(resources.GetObject("magicToolButton.Image")));
            this.magicToolButton.Location = new System.Drawing.Point(385, 34);
            this.magicToolButton.Name = "magicToolButton";
            this.magicToolButton.Size = new System.Drawing.Size(30, 30);
            this.magicToolButton.TabIndex = 27;
            this.magicToolButton.UseVisualStyleBackColor = true;
            this.magicToolButton.Click += new System.EventHandler(this.magicToolButton_Click);
            // 
            // showValueButton
            // 
            this.showValueButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.showValueButton.Image = ((System.Drawing.Image)(resources.GetObject("showValueButton.Image")));
            this.showValueButton.Location = new System.Drawing.Point(385, 70);
            this.showValueButton.Name = "showValueButton";
            this.showValueButton.Size = new System.Drawing.Size(30, 30);
            this.showValueButton.TabIndex = 28;
            this.showValueButton.UseVisualStyleBackColor = true;
            this.showValueButton.Click += new System.EventHandler(this.showValueButton_Click);
            // 
            // distanceToolButton
            // 
            this.distanceToolButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.distanceToolButton.Image = ((System.Drawing.Image)(resources.GetObject("distanceToolButton.Image")));
            this.distanceToolButton.Location = new System.Drawing.Point(385, 104);
            this.distanceToolButton.Name = "distanceToolButton";
            this.distanceToolButton.Size = new System.Drawing.Size(30, 30);
            this.distanceToolButton.TabIndex = 29;
            this.distanceToolButton.UseVisualStyleBackColor = true;
            this.distanceToolButton.Click += new System.EventHandler(this.distanceToolButton_Click);
            // 
            // EmissivityLabel
            // 
            this.EmissivityLabel.AutoSize = true;
            this.EmissivityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EmissivityLabel.Location = new System.Drawing.Point(6, 87);
            this.EmissivityLabel.Name = "EmissivityLabel";
            this.EmissivityLabel.Size = new System.Drawing.Size(97, 20);
            this.EmissivityLabel.TabIndex = 30;
            this.EmissivityLabel.Text = "Emissivity :";
            // 
            // DistanceLabel
            // 
            this.DistanceLabel.AutoSize = true;
            this.DistanceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DistanceLabel.Location = new System.Drawing.Point(6, 107);
            this.DistanceLabel.Name = "DistanceLabel";
            this.DistanceLabel.Size = new System.Drawing.Size(207, 20);
            this.DistanceLabel.TabIndex = 31;
            this.DistanceLabel.Text = "Distance to Sample (m) :";
            // 
            // Settings_groupBox
            // 
            this.Settings_groupBox.Controls.Add(this.DutycycleLabel);
            this.Settings_groupBox.Controls.Add(this.DateLabel);
            this.Settings_groupBox.Controls.Add(this.PeriodsLabel);
            this.Settings_groupBox.Controls.Add(this.DistanceLabel);
            this.Settings_groupBox.Controls.Add(this.FrequencyLabel);
            this.Settings_groupBox.Controls.Add(this.EmissivityLabel);
            this.Settings_groupBox.Location = new System.Drawing.Point(6, 3);
            this.Settings_groupBox.Name = "Settings_groupBox";
            this.Settings_groupBox.Size = new System.Drawing.Size(335, 177);
            this.Settings_groupBox.TabIndex = 32;
            this.Settings_groupBox.TabStop = false;
            this.Settings_groupBox.Text = "Measurement";
            // 
            // DutycycleLabel
            // 
            this.DutycycleLabel.AutoSize = true;
            this.DutycycleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DutycycleLabel.Location = new System.Drawing.Point(6, 127);
            this.DutycycleLabel.Name = "DutycycleLabel";
            this.DutycycleLabel.Size = new System.Drawing.Size(96, 20);
            this.DutycycleLabel.TabIndex = 33;
            this.DutycycleLabel.Text = "Dutycycle :";
            // 
            // DateLabel
            // 
            this.DateLabel.AutoSize = true;
            this.DateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DateLabel.Location = new System.Drawing.Point(6, 16);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(53, 20);
            this.DateLabel.TabIndex = 32;
            this.DateLabel.Text = "Date:";
            // 
            // Live_min_trackBar
            // 
            this.Live_min_trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Live_min_trackBar.Location = new System.Drawing.Point(331, 23);
            this.Live_min_trackBar.Maximum = 100;
            this.Live_min_trackBar.Name = "Live_min_trackBar";
            this.Live_min_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Live_min_trackBar.Size = new System.Drawing.Size(39, 235);
            this.Live_min_trackBar.TabIndex = 33;
            this.Live_min_trackBar.Value = 1;
            this.Live_min_trackBar.Scroll += new System.EventHandler(this.Live_min_trackBar_Scroll);
            // 
            // Live_max_trackBar
            // 
            this.Live_max_trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Live_max_trackBar.Location = new System.Drawing.Point(376, 23);
            this.Live_max_trackBar.Maximum = 100;
            this.Live_max_trackBar.Name = "Live_max_trackBar";
            this.Live_max_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Live_max_trackBar.Size = new System.Drawing.Size(39, 235);
            this.Live_max_trackBar.TabIndex = 34;
            this.Live_max_trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.Live_max_trackBar.Value = 100;
            this.Live_max_trackBar.Scroll += new System.EventHandler(this.Live_max_trackBar_Scroll);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(298, 23);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 235);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // Live_Label
            // 
            this.Live_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Live_Label.AutoSize = true;
            this.Live_Label.Location = new System.Drawing.Point(3, 0);
            this.Live_Label.Name = "Live_Label";
            this.Live_Label.Size = new System.Drawing.Size(282, 20);
            this.Live_Label.TabIndex = 36;
            this.Live_Label.Text = "Liveview";
            this.Live_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Live_max_label
            // 
            this.Live_max_label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Live_max_label.AutoSize = true;
            this.Live_max_label.Location = new System.Drawing.Point(291, 0);
            this.Live_max_label.Name = "Live_max_label";
            this.Live_max_label.Size = new System.Drawing.Size(34, 20);
            this.Live_max_label.TabIndex = 37;
            this.Live_max_label.Text = "25°C";
            this.Live_max_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Live_min_label
            // 
            this.Live_min_label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Live_min_label.AutoSize = true;
            this.Live_min_label.Location = new System.Drawing.Point(291, 261);
            this.Live_min_label.Name = "Live_min_label";
            this.Live_min_label.Size = new System.Drawing.Size(34, 20);
            this.Live_min_label.TabIndex = 38;
            this.Live_min_label.Text = "18°C";
            this.Live_min_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // A_pictureBox
            // 
            this.A_pictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.A_pictureBox.Cursor = System.Windows.Forms.Cursors.Cross;
            this.A_pictureBox.Location = new System.Drawing.Point(3, 23);
            this.A_pictureBox.Name = "A_pictureBox";
            this.A_pictureBox.Size = new System.Drawing.Size(282, 234);
            this.A_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.A_pictureBox.TabIndex = 13;
            this.A_pictureBox.TabStop = false;
            this.A_pictureBox.Visible = false;
            this.A_pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.A_pictureBox_MouseClick);
            this.A_pictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.A_pictureBox_MouseDoubleClick);
            this.A_pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.A_pictureBox_MouseDown);
            this.A_pictureBox.MouseLeave += new System.EventHandler(this.A_pictureBox_MouseLeave);
            this.A_pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.A_pictureBox_MouseMove);
            this.A_pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.A_pictureBox_MouseUp);
            // 
            // A_scale_pictureBox
            // 
            this.A_scale_pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.A_scale_pictureBox.InitialImage = null;
            this.A_scale_pictureBox.Location = new System.Drawing.Point(298, 23);
            this.A_scale_pictureBox.Name = "A_scale_pictureBox";
            this.A_scale_pictureBox.Size = new System.Drawing.Size(20, 234);
            this.A_scale_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.A_scale_pictureBox.TabIndex = 22;
            this.A_scale_pictureBox.TabStop = false;
            // 
            // Amplitude_max_trackBar
            // 
            this.Amplitude_max_trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Amplitude_max_trackBar.Location = new System.Drawing.Point(376, 23);
            this.Amplitude_max_trackBar.Maximum = 100;
            this.Amplitude_max_trackBar.Name = "Amplitude_max_trackBar";
            this.Amplitude_max_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Amplitude_max_trackBar.Size = new System.Drawing.Size(39, 234);
            this.Amplitude_max_trackBar.TabIndex = 17;
            this.Amplitude_max_trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.Amplitude_max_trackBar.Value = 100;
            this.Amplitude_max_trackBar.Scroll += new System.EventHandler(this.Amplitude_max_trackBar_Scroll);
            // 
            // Amplitude_min_trackBar
            // 
            this.Amplitude_min_trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Amplitude_min_trackBar.Location = new System.Drawing.Point(331, 23);
            this.Amplitude_min_trackBar.Maximum = 100;
            this.Amplitude_min_trackBar.Name = "Amplitude_min_trackBar";
            this.Amplitude_min_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Amplitude_min_trackBar.Size = new System.Drawing.Size(39, 234);
            this.Amplitude_min_trackBar.TabIndex = 18;
            this.Amplitude_min_trackBar.Value = 1;
            this.Amplitude_min_trackBar.Scroll += new System.EventHandler(this.Amplitude_min_trackBar_Scroll);
            // 
            // A_max_label
            // 
            this.A_max_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.A_max_label.AutoSize = true;
            this.Amplitude_tableLayoutPanel.SetColumnSpan(this.A_max_label, 2);
            this.A_max_label.Location = new System.Drawing.Point(291, 3);
            this.A_max_label.Name = "A_max_label";
            this.A_max_label.Size = new System.Drawing.Size(79, 13);
            this.A_max_label.TabIndex = 23;
            this.A_max_label.Text = "1 K";
            this.A_max_label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.A_max_label.Click += new System.EventHandler(this.A_max_label_Click);
            // 
            // A_min_label
            // 
            this.A_min_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.A_min_label.AutoSize = true;
            this.Amplitude_tableLayoutPanel.SetColumnSpan(this.A_min_label, 2);
            this.A_min_label.Location = new System.Drawing.Point(291, 263);
            this.A_min_label.Name = "A_min_label";
            this.A_min_label.Size = new System.Drawing.Size(79, 13);
            this.A_min_label.TabIndex = 24;
            this.A_min_label.Text = "0 K";
            this.A_min_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // A_label
            // 
            this.A_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.A_label.AutoSize = true;
            this.A_label.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.A_label.Location = new System.Drawing.Point(3, 3);
            this.A_label.Name = "A_label";
            this.A_label.Size = new System.Drawing.Size(282, 13);
            this.A_label.TabIndex = 15;
            this.A_label.Text = "Amplitude";
            this.A_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Amplitude_tableLayoutPanel
            // 
            this.Amplitude_tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Amplitude_tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Amplitude_tableLayoutPanel.ColumnCount = 4;
            this.Amplitude_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Amplitude_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.Amplitude_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.Amplitude_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.Amplitude_tableLayoutPanel.Controls.Add(this.A_min_label, 1, 2);
            this.Amplitude_tableLayoutPanel.Controls.Add(this.A_scale_pictureBox, 1, 1);
            this.Amplitude_tableLayoutPanel.Controls.Add(this.Amplitude_min_trackBar, 2, 1);
            this.Amplitude_tableLayoutPanel.Controls.Add(this.Amplitude_max_trackBar, 3, 1);
            this.Amplitude_tableLayoutPanel.Controls.Add(this.A_pictureBox, 0, 1);
            this.Amplitude_tableLayoutPanel.Controls.Add(this.A_label, 0, 0);
            this.Amplitude_tableLayoutPanel.Controls.Add(this.A_max_label, 1, 0);
            this.Amplitude_tableLayoutPanel.Location = new System.Drawing.Point(427, 3);
            this.Amplitude_tableLayoutPanel.Name = "Amplitude_tableLayoutPanel";
            this.Amplitude_tableLayoutPanel.RowCount = 3;
            this.Amplitude_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Amplitude_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Amplitude_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Amplitude_tableLayoutPanel.Size = new System.Drawing.Size(418, 280);
            this.Amplitude_tableLayoutPanel.TabIndex = 39;
            // 
            // Phase_tableLayoutPanel
            // 
            this.Phase_tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Phase_tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Phase_tableLayoutPanel.ColumnCount = 4;
            this.Phase_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Phase_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.Phase_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.Phase_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.Phase_tableLayoutPanel.Controls.Add(this.P_pictureBox, 0, 1);
            this.Phase_tableLayoutPanel.Controls.Add(this.P_min_label, 1, 2);
            this.Phase_tableLayoutPanel.Controls.Add(this.P_max_label, 1, 0);
            this.Phase_tableLayoutPanel.Controls.Add(this.Phase_max_trackBar, 3, 1);
            this.Phase_tableLayoutPanel.Controls.Add(this.Phase_min_trackBar, 2, 1);
            this.Phase_tableLayoutPanel.Controls.Add(this.P_scale_pictureBox, 1, 1);
            this.Phase_tableLayoutPanel.Controls.Add(this.P_label, 0, 0);
            this.Phase_tableLayoutPanel.Location = new System.Drawing.Point(427, 289);
            this.Phase_tableLayoutPanel.Name = "Phase_tableLayoutPanel";
            this.Phase_tableLayoutPanel.RowCount = 3;
            this.Phase_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Phase_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Phase_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Phase_tableLayoutPanel.Size = new System.Drawing.Size(418, 281);
            this.Phase_tableLayoutPanel.TabIndex = 40;
            // 
            // Live_tableLayoutPanel
            // 
            this.Live_tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Live_tableLayoutPanel.ColumnCount = 4;
            this.Live_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Live_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.Live_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.Live_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.Live_tableLayoutPanel.Controls.Add(this.Live_max_label, 1, 0);
            this.Live_tableLayoutPanel.Controls.Add(this.Live_min_label, 1, 2);
            this.Live_tableLayoutPanel.Controls.Add(this.pictureBox1, 1, 1);
            this.Live_tableLayoutPanel.Controls.Add(this.Live_Label, 0, 0);
            this.Live_tableLayoutPanel.Controls.Add(this.Live_min_trackBar, 2, 1);
            this.Live_tableLayoutPanel.Controls.Add(this.Live_max_trackBar, 3, 1);
            this.Live_tableLayoutPanel.Controls.Add(this.L_pictureBox, 0, 1);
            this.Live_tableLayoutPanel.Location = new System.Drawing.Point(3, 289);
            this.Live_tableLayoutPanel.Name = "Live_tableLayoutPanel";
            this.Live_tableLayoutPanel.RowCount = 3;
            this.Live_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Live_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Live_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Live_tableLayoutPanel.Size = new System.Drawing.Size(418, 281);
            this.Live_tableLayoutPanel.TabIndex = 41;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.SnapShotButton);
            this.panel1.Controls.Add(this.Settings_groupBox);
            this.panel1.Controls.Add(this.distanceToolButton);
            this.panel1.Controls.Add(this.showValueButton);
            this.panel1.Controls.Add(this.magicToolButton);
            this.panel1.Controls.Add(this.CancelButton);
            this.panel1.Controls.Add(this.WaitInfo);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.StartButton);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(418, 280);
            this.panel1.TabIndex = 42;
            // 
            // SnapShotButton
            // 
            this.SnapShotButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SnapShotButton.Image = ((System.Drawing.Image)(resources.GetObject("SnapShotButton.Image")));
            this.SnapShotButton.Location = new System.Drawing.Point(385, 170);
            this.SnapShotButton.Name = "SnapShotButton";
            this.SnapShotButton.Size = new System.Drawing.Size(30, 30);
            this.SnapShotButton.TabIndex = 33;
            this.SnapShotButton.UseVisualStyleBackColor = true;
            this.SnapShotButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SnapShotButton_MouseClick);
            // 
            // Main_tableLayoutPanel
            // 
            this.Main_tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Main_tableLayoutPanel.ColumnCount = 2;
            this.Main_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Main_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Main_tableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.Main_tableLayoutPanel.Controls.Add(this.Phase_tableLayoutPanel, 1, 1);
            this.Main_tableLayoutPanel.Controls.Add(this.Live_tableLayoutPanel, 0, 1);
            this.Main_tableLayoutPanel.Controls.Add(this.Amplitude_tableLayoutPanel, 1, 0);
            this.Main_tableLayoutPanel.Location = new System.Drawing.Point(0, 27);
            this.Main_tableLayoutPanel.Name = "Main_tableLayoutPanel";
            this.Main_tableLayoutPanel.RowCount = 2;
            this.Main_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Main_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Main_tableLayoutPanel.Size = new System.Drawing.Size(848, 573);
            this.Main_tableLayoutPanel.TabIndex = 43;
            // 
            // SnapShotFileDialog
            // 
            this.SnapShotFileDialog.Filter = "Image File(*.BMP)|*.BMP";
            this.SnapShotFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.SnapShotFileDialog_FileOk);
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(860, 603);
            this.Controls.Add(this.Main_tableLayoutPanel);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Tracer Lock-In Modul v1.2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.L_pictureBox)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Phase_max_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Phase_min_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_scale_pictureBox)).EndInit();
            this.Settings_groupBox.ResumeLayout(false);
            this.Settings_groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Live_min_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Live_max_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.A_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.A_scale_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Amplitude_max_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Amplitude_min_trackBar)).EndInit();
            this.Amplitude_tableLayoutPanel.ResumeLayout(false);
            this.Amplitude_tableLayoutPanel.PerformLayout();
            this.Phase_tableLayoutPanel.ResumeLayout(false);
            this.Phase_tableLayoutPanel.PerformLayout();
            this.Live_tableLayoutPanel.ResumeLayout(false);
            this.Live_tableLayoutPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Main_tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label FrequencyLabel;
        private System.Windows.Forms.Label PeriodsLabel;
        private System.Windows.Forms.Label IntensityLabel;
        private System.Windows.Forms.Timer InitializingTimer;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label WaitInfo;
        private System.Windows.Forms.Timer OutputTimer;
        private new System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.ToolTip Amplitude_max_tooltip;
        private System.Windows.Forms.ToolTip Amplitude_min_tooltip;
        private System.Windows.Forms.ToolTip Phase_max_tooltip;
        private System.Windows.Forms.ToolTip Phase_min_tooltip;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.PictureBox P_pictureBox;
        private System.Windows.Forms.Label P_label;
        private System.Windows.Forms.TrackBar Phase_max_trackBar;
        private System.Windows.Forms.TrackBar Phase_min_trackBar;
        private System.Windows.Forms.PictureBox P_scale_pictureBox;
        private System.Windows.Forms.Label P_max_label;
        private System.Windows.Forms.Label P_min_label;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog exportFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.OpenFileDialog openImagerDialog;
        private System.Windows.Forms.Button magicToolButton;
        private System.Windows.Forms.Button showValueButton;
        private System.Windows.Forms.Button distanceToolButton;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.PictureBox L_pictureBox;
        private System.Windows.Forms.Label EmissivityLabel;
        private System.Windows.Forms.Label DistanceLabel;
        private System.Windows.Forms.GroupBox Settings_groupBox;
        private System.Windows.Forms.TrackBar Live_min_trackBar;
        private System.Windows.Forms.TrackBar Live_max_trackBar;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label Live_Label;
        private System.Windows.Forms.Label Live_max_label;
        private System.Windows.Forms.Label Live_min_label;
        private System.Windows.Forms.Label DateLabel;
        private System.Windows.Forms.PictureBox A_pictureBox;
        private System.Windows.Forms.PictureBox A_scale_pictureBox;
        private System.Windows.Forms.TrackBar Amplitude_max_trackBar;
        private System.Windows.Forms.TrackBar Amplitude_min_trackBar;
        private System.Windows.Forms.Label A_max_label;
        private System.Windows.Forms.Label A_min_label;
        private System.Windows.Forms.Label A_label;
        private System.Windows.Forms.TableLayoutPanel Amplitude_tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel Phase_tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel Live_tableLayoutPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel Main_tableLayoutPanel;
        private System.Windows.Forms.Button SnapShotButton;
        private System.Windows.Forms.SaveFileDialog SnapShotFileDialog;
        private System.Windows.Forms.ToolTip MagicToolTip;
        private System.Windows.Forms.ToolTip ShowValueToolTip;
        private System.Windows.Forms.ToolTip SnapShotToolTip;
        private System.Windows.Forms.ToolTip DistanceToolTip;
        private System.Windows.Forms.Label DutycycleLabel;
    }
}
