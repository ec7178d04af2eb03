namespace ADAMIPC
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.OutputRangeLabel = new System.Windows.Forms.Label();
			this.ChannelNumberLabel = new System.Windows.Forms.Label();
			this.ModuleNumberLabel = new System.Windows.Forms.Label();
			this.ChannelLabel = new System.Windows.Forms.Label();
			this.ModuleLabel = new System.Windows.Forms.Label();
			this.CommonScalingCheckBox = new System.Windows.Forms.CheckBox();
			this.AreaNumberComboBox = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.AreaNumberNameLabel = new System.Windows.Forms.Label();
			this.MinSignalTypeLabel = new System.Windows.Forms.Label();
			this.MinSignalUpDown = new System.Windows.Forms.NumericUpDown();
			this.MaxTemperatureUpDown = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.MaxSignalTypeLabel = new System.Windows.Forms.Label();
			this.MaxSignalUpDown = new System.Windows.Forms.NumericUpDown();
			this.MinTemperatureUpDown = new System.Windows.Forms.NumericUpDown();
			this.PortNameTextBox = new System.Windows.Forms.TextBox();
			this.BaudRateTextBox = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.OKButton = new System.Windows.Forms.Button();
			this.ApplyButton = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.ModuleCountUpDown = new System.Windows.Forms.NumericUpDown();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.AlarmSupportCheckBox = new System.Windows.Forms.CheckBox();
			this.IPCStatusLabel = new System.Windows.Forms.Label();
			this.PortStatusLabel = new System.Windows.Forms.Label();
			this.PortButton = new System.Windows.Forms.Button();
			this.CheckConnectionTimer = new System.Windows.Forms.Timer(this.components);
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ShowHideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.outputTable = new System.Windows.Forms.DataGridView();
			this.RefreshOutputTableTimer = new System.Windows.Forms.Timer(this.components);
			this.Area = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Temperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Output = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MinSignalUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxTemperatureUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxSignalUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MinTemperatureUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ModuleCountUpDown)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.outputTable)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.OutputRangeLabel);
			this.groupBox1.Controls.Add(this.ChannelNumberLabel);
			this.groupBox1.Controls.Add(this.ModuleNumberLabel);
			this.groupBox1.Controls.Add(this.ChannelLabel);
			this.groupBox1.Controls.Add(this.ModuleLabel);
			this.groupBox1.Controls.Add(this.CommonScalingCheckBox);
			this.groupBox1.Controls.Add(this.AreaNumberComboBox);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.AreaNumberNameLabel);
			this.groupBox1.Controls.Add(this.MinSignalTypeLabel);
			this.groupBox1.Controls.Add(this.MinSignalUpDown);
			this.groupBox1.Controls.Add(this.MaxTemperatureUpDown);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.MaxSignalTypeLabel);
			this.groupBox1.Controls.Add(this.MaxSignalUpDown);
			this.groupBox1.Controls.Add(this.MinTemperatureUpDown);
			this.groupBox1.Location = new System.Drawing.Point(181, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(191, 209);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Measure area settings";
			// 
			// OutputRangeLabel
			// 
			this.OutputRangeLabel.AutoSize = true;
			this.OutputRangeLabel.Location = new System.Drawing.Point(131, 84);
			this.OutputRangeLabel.Name = "OutputRangeLabel";
			this.OutputRangeLabel.Size = new System.Drawing.Size(15, 13);
			this.OutputRangeLabel.TabIndex = 23;
			this.OutputRangeLabel.Text = "R";
			// 
			// ChannelNumberLabel
			// 
			this.ChannelNumberLabel.AutoSize = true;
			this.ChannelNumberLabel.Location = new System.Drawing.Point(113, 84);
			this.ChannelNumberLabel.Name = "ChannelNumberLabel";
			this.ChannelNumberLabel.Size = new System.Drawing.Size(14, 13);
			this.ChannelNumberLabel.TabIndex = 22;
			this.ChannelNumberLabel.Text = "C";
			// 
			// ModuleNumberLabel
			// 
			this.ModuleNumberLabel.AutoSize = true;
			this.ModuleNumberLabel.Location = new System.Drawing.Point(44, 83);
			this.ModuleNumberLabel.Name = "ModuleNumberLabel";
			this.ModuleNumberLabel.Size = new System.Drawing.Size(16, 13);
			this.ModuleNumberLabel.TabIndex = 21;
			this.ModuleNumberLabel.Text = "M";
			// 
			// ChannelLabel
			// 
			this.ChannelLabel.AutoSize = true;
			this.ChannelLabel.Location = new System.Drawing.Point(69, 84);
			this.ChannelLabel.Name = "ChannelLabel";
			this.ChannelLabel.Size = new System.Drawing.Size(49, 13);
			this.ChannelLabel.TabIndex = 20;
			this.ChannelLabel.Text = "Channel:";
			// 
			// ModuleLabel
			// 
			this.ModuleLabel.AutoSize = true;
			this.ModuleLabel.Location = new System.Drawing.Point(4, 83);
			this.ModuleLabel.Name = "ModuleLabel";
			this.ModuleLabel.Size = new System.Drawing.Size(45, 13);
			this.ModuleLabel.TabIndex = 19;
			this.ModuleLabel.Text = "Module:";
			// 
			// CommonScalingCheckBox
			// 
			this.CommonScalingCheckBox.AutoSize = true;
			this.CommonScalingCheckBox.Location = new System.Drawing.Point(3, 17);
			this.CommonScalingCheckBox.Name = "CommonScalingCheckBox";
			this.CommonScalingCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.CommonScalingCheckBox.Size = new System.Drawing.Size(103, 17);
			this.CommonScalingCheckBox.TabIndex = 4;
			this.CommonScalingCheckBox.Text = "Common scaling";
			this.CommonScalingCheckBox.UseVisualStyleBackColor = true;
			this.CommonScalingCheckBox.CheckedChanged += new System.EventHandler(this.CommonScalingCheckBox_CheckedChanged);
			// 
			// AreaNumberComboBox
			// 
			this.AreaNumberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AreaNumberComboBox.FormattingEnabled = true;
			this.AreaNumberComboBox.Location = new System.Drawing.Point(74, 50);
			this.AreaNumberComboBox.Name = "AreaNumberComboBox";
			this.AreaNumberComboBox.Size = new System.Drawing.Size(44, 21);
			this.AreaNumberComboBox.TabIndex = 5;
			this.AreaNumberComboBox.SelectedIndexChanged += new System.EventHandler(this.AreaNumberComboBox_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(71, 157);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(59, 13);
			this.label10.TabIndex = 8;
			this.label10.Text = "High range";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(71, 107);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(57, 13);
			this.label9.TabIndex = 7;
			this.label9.Text = "Low range";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(93, 129);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(13, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "=";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(93, 184);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(13, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "=";
			// 
			// AreaNumberNameLabel
			// 
			this.AreaNumberNameLabel.AutoSize = true;
			this.AreaNumberNameLabel.Location = new System.Drawing.Point(4, 53);
			this.AreaNumberNameLabel.Name = "AreaNumberNameLabel";
			this.AreaNumberNameLabel.Size = new System.Drawing.Size(67, 13);
			this.AreaNumberNameLabel.TabIndex = 6;
			this.AreaNumberNameLabel.Text = "Area number";
			// 
			// MinSignalTypeLabel
			// 
			this.MinSignalTypeLabel.AutoSize = true;
			this.MinSignalTypeLabel.Location = new System.Drawing.Point(132, 115);
			this.MinSignalTypeLabel.Name = "MinSignalTypeLabel";
			this.MinSignalTypeLabel.Size = new System.Drawing.Size(41, 13);
			this.MinSignalTypeLabel.TabIndex = 3;
			this.MinSignalTypeLabel.Text = "Current";
			// 
			// MinSignalUpDown
			// 
			this.MinSignalUpDown.DecimalPlaces = 2;
			this.MinSignalUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.MinSignalUpDown.Location = new System.Drawing.Point(135, 129);
			this.MinSignalUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.MinSignalUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
			this.MinSignalUpDown.Name = "MinSignalUpDown";
			this.MinSignalUpDown.Size = new System.Drawing.Size(51, 20);
			this.MinSignalUpDown.TabIndex = 7;
			// 
			// MaxTemperatureUpDown
			// 
			this.MaxTemperatureUpDown.DecimalPlaces = 1;
			this.MaxTemperatureUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.MaxTemperatureUpDown.Location = new System.Drawing.Point(7, 182);
			this.MaxTemperatureUpDown.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			this.MaxTemperatureUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
			this.MaxTemperatureUpDown.Name = "MaxTemperatureUpDown";
			this.MaxTemperatureUpDown.Size = new System.Drawing.Size(56, 20);
			this.MaxTemperatureUpDown.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 115);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Temperature";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(3, 166);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(67, 13);
			this.label7.TabIndex = 1;
			this.label7.Text = "Temperature";
			// 
			// MaxSignalTypeLabel
			// 
			this.MaxSignalTypeLabel.AutoSize = true;
			this.MaxSignalTypeLabel.Location = new System.Drawing.Point(131, 166);
			this.MaxSignalTypeLabel.Name = "MaxSignalTypeLabel";
			this.MaxSignalTypeLabel.Size = new System.Drawing.Size(41, 13);
			this.MaxSignalTypeLabel.TabIndex = 3;
			this.MaxSignalTypeLabel.Text = "Current";
			// 
			// MaxSignalUpDown
			// 
			this.MaxSignalUpDown.DecimalPlaces = 2;
			this.MaxSignalUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.MaxSignalUpDown.Location = new System.Drawing.Point(134, 181);
			this.MaxSignalUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.MaxSignalUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
			this.MaxSignalUpDown.Name = "MaxSignalUpDown";
			this.MaxSignalUpDown.Size = new System.Drawing.Size(51, 20);
			this.MaxSignalUpDown.TabIndex = 9;
			// 
			// MinTemperatureUpDown
			// 
			this.MinTemperatureUpDown.DecimalPlaces = 1;
			this.MinTemperatureUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.MinTemperatureUpDown.Location = new System.Drawing.Point(7, 129);
			this.MinTemperatureUpDown.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			this.MinTemperatureUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
			this.MinTemperatureUpDown.Name = "MinTemperatureUpDown";
			this.MinTemperatureUpDown.Size = new System.Drawing.Size(56, 20);
			this.MinTemperatureUpDown.TabIndex = 6;
			// 
			// PortNameTextBox
			// 
			this.PortNameTextBox.Location = new System.Drawing.Point(68, 50);
			this.PortNameTextBox.MaxLength = 12;
			this.PortNameTextBox.Name = "PortNameTextBox";
			this.PortNameTextBox.Size = new System.Drawing.Size(89, 20);
			this.PortNameTextBox.TabIndex = 1;
			// 
			// BaudRateTextBox
			// 
			this.BaudRateTextBox.Location = new System.Drawing.Point(68, 83);
			this.BaudRateTextBox.MaxLength = 12;
			this.BaudRateTextBox.Name = "BaudRateTextBox";
			this.BaudRateTextBox.Size = new System.Drawing.Size(89, 20);
			this.BaudRateTextBox.TabIndex = 2;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 53);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(55, 13);
			this.label11.TabIndex = 4;
			this.label11.Text = "Port name";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(6, 86);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(53, 13);
			this.label12.TabIndex = 5;
			this.label12.Text = "Baud rate";
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(335, 227);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 10;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// ApplyButton
			// 
			this.ApplyButton.Location = new System.Drawing.Point(416, 227);
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.Size = new System.Drawing.Size(75, 23);
			this.ApplyButton.TabIndex = 11;
			this.ApplyButton.Text = "Apply";
			this.ApplyButton.UseVisualStyleBackColor = true;
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Location = new System.Drawing.Point(497, 227);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 12;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(6, 19);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(89, 13);
			this.label13.TabIndex = 10;
			this.label13.Text = "Count of modules";
			// 
			// ModuleCountUpDown
			// 
			this.ModuleCountUpDown.Location = new System.Drawing.Point(100, 17);
			this.ModuleCountUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.ModuleCountUpDown.Name = "ModuleCountUpDown";
			this.ModuleCountUpDown.Size = new System.Drawing.Size(51, 20);
			this.ModuleCountUpDown.TabIndex = 0;
			this.ModuleCountUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.AlarmSupportCheckBox);
			this.groupBox2.Controls.Add(this.IPCStatusLabel);
			this.groupBox2.Controls.Add(this.PortStatusLabel);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.PortNameTextBox);
			this.groupBox2.Controls.Add(this.PortButton);
			this.groupBox2.Controls.Add(this.BaudRateTextBox);
			this.groupBox2.Controls.Add(this.ModuleCountUpDown);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(163, 209);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "General settings";
			// 
			// AlarmSupportCheckBox
			// 
			this.AlarmSupportCheckBox.AutoSize = true;
			this.AlarmSupportCheckBox.Location = new System.Drawing.Point(9, 183);
			this.AlarmSupportCheckBox.Name = "AlarmSupportCheckBox";
			this.AlarmSupportCheckBox.Size = new System.Drawing.Size(122, 17);
			this.AlarmSupportCheckBox.TabIndex = 15;
			this.AlarmSupportCheckBox.Text = "Disconnection alarm";
			this.AlarmSupportCheckBox.UseVisualStyleBackColor = true;
			// 
			// IPCStatusLabel
			// 
			this.IPCStatusLabel.AutoSize = true;
			this.IPCStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.IPCStatusLabel.Location = new System.Drawing.Point(6, 157);
			this.IPCStatusLabel.Name = "IPCStatusLabel";
			this.IPCStatusLabel.Size = new System.Drawing.Size(67, 13);
			this.IPCStatusLabel.TabIndex = 13;
			this.IPCStatusLabel.Text = "IPC Status";
			// 
			// PortStatusLabel
			// 
			this.PortStatusLabel.AutoSize = true;
			this.PortStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PortStatusLabel.Location = new System.Drawing.Point(6, 133);
			this.PortStatusLabel.Name = "PortStatusLabel";
			this.PortStatusLabel.Size = new System.Drawing.Size(70, 13);
			this.PortStatusLabel.TabIndex = 14;
			this.PortStatusLabel.Text = "Port Status";
			// 
			// PortButton
			// 
			this.PortButton.Location = new System.Drawing.Point(107, 128);
			this.PortButton.Name = "PortButton";
			this.PortButton.Size = new System.Drawing.Size(50, 23);
			this.PortButton.TabIndex = 3;
			this.PortButton.Text = "Open";
			this.PortButton.UseVisualStyleBackColor = true;
			this.PortButton.Click += new System.EventHandler(this.PortButton_Click);
			// 
			// CheckConnectionTimer
			// 
			this.CheckConnectionTimer.Tick += new System.EventHandler(this.CheckConnectionTimer_Tick);
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.contextMenu;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = PROGRAM_NAME;
			this.notifyIcon.Visible = true;
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowHideMenuItem,
            this.ExitMenuItem});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(134, 48);
			// 
			// ShowHideMenuItem
			// 
			this.ShowHideMenuItem.Name = "ShowHideMenuItem";
			this.ShowHideMenuItem.Size = new System.Drawing.Size(133, 22);
			this.ShowHideMenuItem.Text = "Show/Hide";
			this.ShowHideMenuItem.Click += new System.EventHandler(this.ShowHideMenuItem_Click);
			// 
			// ExitMenuItem
			// 
			this.ExitMenuItem.Name = "ExitMenuItem";
			this.ExitMenuItem.Size = new System.Drawing.Size(133, 22);
			this.ExitMenuItem.Text = "Exit";
			this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
			// 
			// outputTable
			// 
			this.outputTable.AllowUserToAddRows = false;
			this.outputTable.AllowUserToDeleteRows = false;
			this.outputTable.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.outputTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.outputTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.outputTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Area,
            this.Temperature,
            this.Channel,
            this.Output});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.outputTable.DefaultCellStyle = dataGridViewCellStyle2;
			this.outputTable.Location = new System.Drawing.Point(378, 12);
			this.outputTable.Name = "outputTable";
			this.outputTable.ReadOnly = true;
			this.outputTable.RowHeadersVisible = false;
			this.outputTable.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.outputTable.Size = new System.Drawing.Size(194, 209);
			this.outputTable.TabIndex = 13;
			// 
			// RefreshOutputTableTimer
			// 
			this.RefreshOutputTableTimer.Enabled = true;
			this.RefreshOutputTableTimer.Tick += new System.EventHandler(this.RefreshOutputTableTimer_Tick);
			// 
			// Area
			// 
			this.Area.HeaderText = "Area";
			this.Area.Name = "Area";
			this.Area.ReadOnly = true;
			this.Area.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Area.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Area.Width = 30;
			// 
			// Temperature
			// 
			dataGridViewCellStyle3.Format = "0.0";
			this.Temperature.DefaultCellStyle = dataGridViewCellStyle3;
			this.Temperature.HeaderText = "T°";
			this.Temperature.Name = "Temperature";
			this.Temperature.ReadOnly = true;
			this.Temperature.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Temperature.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Temperature.Width = 45;
			// 
			// Channel
			// 
			this.Channel.HeaderText = "Channel";
			this.Channel.Name = "Channel";
			this.Channel.ReadOnly = true;
			this.Channel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Channel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Channel.Width = 50;
			// 
			// Output
			// 
			this.Output.HeaderText = "Output";
			this.Output.Name = "Output";
			this.Output.ReadOnly = true;
			this.Output.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Output.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Output.Width = 65;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 262);
			this.Controls.Add(this.outputTable);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.ApplyButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(600, 300);
			this.MinimumSize = new System.Drawing.Size(600, 300);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = PROGRAM_NAME;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MinSignalUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxTemperatureUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxSignalUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MinTemperatureUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ModuleCountUpDown)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.outputTable)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown MinTemperatureUpDown;
        private System.Windows.Forms.Label MinSignalTypeLabel;
        private System.Windows.Forms.NumericUpDown MinSignalUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label MaxSignalTypeLabel;
        private System.Windows.Forms.NumericUpDown MaxSignalUpDown;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown MaxTemperatureUpDown;
        private System.Windows.Forms.Label AreaNumberNameLabel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox PortNameTextBox;
        private System.Windows.Forms.TextBox BaudRateTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown ModuleCountUpDown;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox AreaNumberComboBox;
        private System.Windows.Forms.Button PortButton;
		private System.Windows.Forms.Label IPCStatusLabel;
		private System.Windows.Forms.Label PortStatusLabel;
		private System.Windows.Forms.Timer CheckConnectionTimer;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.CheckBox CommonScalingCheckBox;
        private System.Windows.Forms.Label ChannelLabel;
        private System.Windows.Forms.Label ModuleLabel;
        private System.Windows.Forms.Label ChannelNumberLabel;
        private System.Windows.Forms.Label ModuleNumberLabel;
        private System.Windows.Forms.Label OutputRangeLabel;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ShowHideMenuItem;
        private System.Windows.Forms.CheckBox AlarmSupportCheckBox;
        private System.Windows.Forms.DataGridView outputTable;
        private System.Windows.Forms.Timer RefreshOutputTableTimer;
        private System.Windows.Forms.DataGridViewTextBoxColumn Area;
        private System.Windows.Forms.DataGridViewTextBoxColumn Temperature;
        private System.Windows.Forms.DataGridViewTextBoxColumn Channel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Output;
    }
}
