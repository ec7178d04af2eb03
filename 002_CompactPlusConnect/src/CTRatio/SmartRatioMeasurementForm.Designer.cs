using CompactPlusConnect.Util;
using UIToolbox;

namespace CompactPlusConnect.CTRatio
{
	partial class SmartRatioMeasurementForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.epsBotDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.epsTopDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.slopeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.trefDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.newMeasurePointButton = new System.Windows.Forms.Button();
			this.DiagramSplitContainer = new System.Windows.Forms.SplitContainer();
			this.BotToTopChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.BotToSlopeChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportMeasurementPointsToCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveCorrectionDataToDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveCorrectionDataTodatFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.importMeasurementPointsFromCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadCorrectionDataFromDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadCorrectionDataFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.loadCorrectionDataFromFileAndSaveToDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.measuringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.measureNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startMeasuringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.stopMeasuringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AveragingCountKeyValueToolStripMenuItem = new KeyValueToolStripMenuItem();
			this.setAveragingCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearAllMeasuringsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PolynomOrderToolStripMenuItem = new KeyValueToolStripMenuItem();
			this.autoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.setPolynomOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ApproximationAccuracyToolStripMenuItem = new KeyValueToolStripMenuItem();
			this.AverageSlopeToolStripMenuItem = new KeyValueToolStripMenuItem();
			this.autoSlopeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setAverageSlopeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.applyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.withNewDataToolStripMenuItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.withOldDataToolStripMenuItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.applyAverageSlopeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.applyOldSlopeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.measureTimer = new System.Windows.Forms.Timer(this.components);
			this.currentTTimer = new System.Windows.Forms.Timer(this.components);
			this.stopPeriodicMeasuringButton = new System.Windows.Forms.Button();
			this.statusStrip2 = new System.Windows.Forms.StatusStrip();
			this.Transmission1KeyValueStatusLabel = new KeyValueStatusLabel();
			this.Transmission2KeyValueStatusLabel = new KeyValueStatusLabel();
			this.T1CountsLabel = new KeyValueStatusLabel();
			this.T2CountsLabel = new KeyValueStatusLabel();
			this.OKButton = new System.Windows.Forms.Button();
			this.Cancel_Button = new System.Windows.Forms.Button();
			this.DataDiagramSplitContainer = new System.Windows.Forms.SplitContainer();
			this.EnableMeasuringButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.TRefComboBox = new System.Windows.Forms.ComboBox();
			this.TRefNumericUpDown = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DiagramSplitContainer)).BeginInit();
			this.DiagramSplitContainer.Panel1.SuspendLayout();
			this.DiagramSplitContainer.Panel2.SuspendLayout();
			this.DiagramSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BotToTopChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BotToSlopeChart)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.statusStrip2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataDiagramSplitContainer)).BeginInit();
			this.DataDiagramSplitContainer.Panel1.SuspendLayout();
			this.DataDiagramSplitContainer.Panel2.SuspendLayout();
			this.DataDiagramSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TRefNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.epsBotDataGridViewTextBoxColumn,
			this.epsTopDataGridViewTextBoxColumn,
			this.slopeDataGridViewTextBoxColumn,
			this.trefDataGridViewTextBoxColumn});
			this.dataGridView1.Location = new System.Drawing.Point(3, 51);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			dataGridViewCellStyle1.NullValue = null;
			this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.Size = new System.Drawing.Size(409, 275);
			this.dataGridView1.TabIndex = 14;
			this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
			this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
			this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
			// 
			// epsBotDataGridViewTextBoxColumn
			// 
			this.epsBotDataGridViewTextBoxColumn.DataPropertyName = "Transmission2";
			dataGridViewCellStyle2.Format = "N4";
			this.epsBotDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
			this.epsBotDataGridViewTextBoxColumn.HeaderText = "Transmission 2";
			this.epsBotDataGridViewTextBoxColumn.Name = "epsBotDataGridViewTextBoxColumn";
			this.epsBotDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// epsTopDataGridViewTextBoxColumn
			// 
			this.epsTopDataGridViewTextBoxColumn.DataPropertyName = "Transmission1";
			dataGridViewCellStyle3.Format = "N4";
			this.epsTopDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
			this.epsTopDataGridViewTextBoxColumn.HeaderText = "Transmission 1";
			this.epsTopDataGridViewTextBoxColumn.Name = "epsTopDataGridViewTextBoxColumn";
			this.epsTopDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// slopeDataGridViewTextBoxColumn
			// 
			this.slopeDataGridViewTextBoxColumn.DataPropertyName = "Slope";
			dataGridViewCellStyle4.Format = "N4";
			this.slopeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.slopeDataGridViewTextBoxColumn.HeaderText = "Slope";
			this.slopeDataGridViewTextBoxColumn.Name = "slopeDataGridViewTextBoxColumn";
			this.slopeDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// trefDataGridViewTextBoxColumn
			// 
			this.trefDataGridViewTextBoxColumn.DataPropertyName = "Tref";
			dataGridViewCellStyle5.Format = TEMPERATURE_FORMAT;
			this.trefDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
			this.trefDataGridViewTextBoxColumn.HeaderText = "Tref";
			this.trefDataGridViewTextBoxColumn.Name = "trefDataGridViewTextBoxColumn";
			this.trefDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// newMeasurePointButton
			// 
			this.newMeasurePointButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.newMeasurePointButton.Location = new System.Drawing.Point(3, 3);
			this.newMeasurePointButton.Name = "newMeasurePointButton";
			this.newMeasurePointButton.Size = new System.Drawing.Size(114, 42);
			this.newMeasurePointButton.TabIndex = 15;
			this.newMeasurePointButton.Text = "Measure Now (F12)";
			this.newMeasurePointButton.UseVisualStyleBackColor = true;
			this.newMeasurePointButton.Click += new System.EventHandler(this.newMeasurePointButton_Click);
			// 
			// DiagramSplitContainer
			// 
			this.DiagramSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DiagramSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.DiagramSplitContainer.Name = "DiagramSplitContainer";
			this.DiagramSplitContainer.Panel1.Controls.Add(this.BotToTopChart);
			this.DiagramSplitContainer.Panel2.Controls.Add(this.BotToSlopeChart);
			this.DiagramSplitContainer.Size = new System.Drawing.Size(659, 329);
			this.DiagramSplitContainer.SplitterDistance = 297;
			this.DiagramSplitContainer.TabIndex = 16;
			// 
			// BotToTopChart
			// 
			chartArea1.AxisX.IsStartedFromZero = false;
			chartArea1.AxisX.MinorGrid.Enabled = true;
			chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
			chartArea1.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
			chartArea1.AxisX.Title = "Transmission 2";
			chartArea1.AxisY.IsStartedFromZero = false;
			chartArea1.AxisY.MinorGrid.Enabled = true;
			chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
			chartArea1.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
			chartArea1.AxisY.Title = "Transmission 1";
			chartArea1.Name = "ChartArea1";
			this.BotToTopChart.ChartAreas.Add(chartArea1);
			this.BotToTopChart.Dock = System.Windows.Forms.DockStyle.Fill;
			legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			legend1.Name = "Legend1";
			this.BotToTopChart.Legends.Add(legend1);
			this.BotToTopChart.Location = new System.Drawing.Point(0, 0);
			this.BotToTopChart.Name = "BotToTopChart";
			series1.ChartArea = "ChartArea1";
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series1.Color = System.Drawing.Color.Blue;
			series1.Legend = "Legend1";
			series1.LegendText = "Real";
			series1.Name = "Real";
			series2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			series2.BorderWidth = 2;
			series2.ChartArea = "ChartArea1";
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series2.Color = System.Drawing.Color.Green;
			series2.Legend = "Legend1";
			series2.LegendText = "Approximation";
			series2.Name = "Approximation";
			this.BotToTopChart.Series.Add(series1);
			this.BotToTopChart.Series.Add(series2);
			this.BotToTopChart.Size = new System.Drawing.Size(297, 329);
			this.BotToTopChart.TabIndex = 1;
			this.BotToTopChart.Text = "Transmission Chart";
			title1.Name = "Title1";
			title1.Text = "Transmission 1 to Transmission 2";
			this.BotToTopChart.Titles.Add(title1);
			this.BotToTopChart.PrePaint += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs>(this.BotToTopChart_PrePaint);
			this.BotToTopChart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BotToTopChart_MouseClick);
			// 
			// BotToSlopeChart
			// 
			chartArea2.AxisX.IsStartedFromZero = false;
			chartArea2.AxisX.LabelStyle.Format = "{0.0000}";
			chartArea2.AxisX.MinorGrid.Enabled = true;
			chartArea2.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
			chartArea2.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
			chartArea2.AxisX.Title = "Transmission 2";
			chartArea2.AxisY.IsStartedFromZero = false;
			chartArea2.AxisY.LabelStyle.Format = "{0.0000}";
			chartArea2.AxisY.LabelStyle.Interval = 0D;
			chartArea2.AxisY.LabelStyle.IntervalOffset = 0D;
			chartArea2.AxisY.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
			chartArea2.AxisY.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
			chartArea2.AxisY.MinorGrid.Enabled = true;
			chartArea2.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
			chartArea2.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
			chartArea2.AxisY.Title = "Slope";
			chartArea2.AxisY2.IsStartedFromZero = false;
			chartArea2.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.Red;
			chartArea2.AxisY2.LabelStyle.Format = "{0.0}K";
			chartArea2.AxisY2.Title = "Temperature Error";
			chartArea2.Name = "ChartArea1";
			this.BotToSlopeChart.ChartAreas.Add(chartArea2);
			this.BotToSlopeChart.Dock = System.Windows.Forms.DockStyle.Fill;
			legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			legend2.Name = "Legend1";
			this.BotToSlopeChart.Legends.Add(legend2);
			this.BotToSlopeChart.Location = new System.Drawing.Point(0, 0);
			this.BotToSlopeChart.Name = "BotToSlopeChart";
			series3.ChartArea = "ChartArea1";
			series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series3.Color = System.Drawing.Color.Blue;
			series3.Legend = "Legend1";
			series3.LegendText = "Real";
			series3.Name = "Real";
			series4.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			series4.BorderWidth = 2;
			series4.ChartArea = "ChartArea1";
			series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series4.Color = System.Drawing.Color.Green;
			series4.Legend = "Legend1";
			series4.LegendText = "Approximation";
			series4.Name = "Approximation";
			series5.BorderWidth = 3;
			series5.ChartArea = "ChartArea1";
			series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series5.Color = System.Drawing.Color.DarkViolet;
			series5.Legend = "Legend1";
			series5.LegendText = "AverageSlope";
			series5.Name = "AverageSlope";
			series6.ChartArea = "ChartArea1";
			series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series6.Color = System.Drawing.Color.Red;
			series6.Legend = "Legend1";
			series6.LegendText = "TemperatureError";
			series6.Name = "Temperature Error";
			series6.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			this.BotToSlopeChart.Series.Add(series3);
			this.BotToSlopeChart.Series.Add(series4);
			this.BotToSlopeChart.Series.Add(series5);
			this.BotToSlopeChart.Series.Add(series6);
			this.BotToSlopeChart.Size = new System.Drawing.Size(358, 329);
			this.BotToSlopeChart.TabIndex = 0;
			this.BotToSlopeChart.Text = "Slope Chart";
			title2.Name = "Title1";
			title2.Text = "Slope To Transmission 2";
			this.BotToSlopeChart.Titles.Add(title2);
			this.BotToSlopeChart.PrePaint += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs>(this.BotToSlopeChart_PrePaint);
			this.BotToSlopeChart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BotToSlopeChart_MouseClick);
			// 
			// menuStrip1
			// 
			this.menuStrip1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.measuringToolStripMenuItem,
			this.dataAnalysisToolStripMenuItem,
			this.applyToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1078, 24);
			this.menuStrip1.TabIndex = 18;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.exportMeasurementPointsToCSVFileToolStripMenuItem,
			this.saveCorrectionDataToDeviceToolStripMenuItem,
			this.saveCorrectionDataTodatFileToolStripMenuItem,
			this.toolStripSeparator3,
			this.importMeasurementPointsFromCSVFileToolStripMenuItem,
			this.loadCorrectionDataFromDeviceToolStripMenuItem,
			this.loadCorrectionDataFromFileToolStripMenuItem,
			this.toolStripSeparator2,
			this.loadCorrectionDataFromFileAndSaveToDeviceToolStripMenuItem,
			this.toolStripSeparator4,
			this.closeToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// exportMeasurementPointsToCSVFileToolStripMenuItem
			// 
			this.exportMeasurementPointsToCSVFileToolStripMenuItem.Name = "exportMeasurementPointsToCSVFileToolStripMenuItem";
			this.exportMeasurementPointsToCSVFileToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
			this.exportMeasurementPointsToCSVFileToolStripMenuItem.Text = "Export Measurement Points To CSV File";
			this.exportMeasurementPointsToCSVFileToolStripMenuItem.Click += new System.EventHandler(this.exportToCSVToolStripMenuItem_Click);
			// 
			// saveCorrectionDataToDeviceToolStripMenuItem
			// 
			this.saveCorrectionDataToDeviceToolStripMenuItem.Name = "saveCorrectionDataToDeviceToolStripMenuItem";
			this.saveCorrectionDataToDeviceToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
			this.saveCorrectionDataToDeviceToolStripMenuItem.Text = "Save correction data to device";
			this.saveCorrectionDataToDeviceToolStripMenuItem.Click += new System.EventHandler(this.saveTableToDeviceToolStripMenuItem_Click);
			// 
			// saveCorrectionDataTodatFileToolStripMenuItem
			// 
			this.saveCorrectionDataTodatFileToolStripMenuItem.Name = "saveCorrectionDataTodatFileToolStripMenuItem";
			this.saveCorrectionDataTodatFileToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
			this.saveCorrectionDataTodatFileToolStripMenuItem.Text = "Save correction data to .srm  file";
			this.saveCorrectionDataTodatFileToolStripMenuItem.Click += new System.EventHandler(this.saveTableToFileToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(328, 6);
			// 
			// importMeasurementPointsFromCSVFileToolStripMenuItem
			// 
			this.importMeasurementPointsFromCSVFileToolStripMenuItem.Name = "importMeasurementPointsFromCSVFileToolStripMenuItem";
			this.importMeasurementPointsFromCSVFileToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
			this.importMeasurementPointsFromCSVFileToolStripMenuItem.Text = "Load Measurement Points From CSV File";
			this.importMeasurementPointsFromCSVFileToolStripMenuItem.Click += new System.EventHandler(this.importFromCSVToolStripMenuItem_Click);
			// 
			// loadCorrectionDataFromDeviceToolStripMenuItem
			// 
			this.loadCorrectionDataFromDeviceToolStripMenuItem.Name = "loadCorrectionDataFromDeviceToolStripMenuItem";
			this.loadCorrectionDataFromDeviceToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
			this.loadCorrectionDataFromDeviceToolStripMenuItem.Text = "Load correction data from Device";
			this.loadCorrectionDataFromDeviceToolStripMenuItem.Click += new System.EventHandler(this.loadTableFromDeviceAndShowAsMEasurementPointsToolStripMenuItem_Click);
			// 
			// loadCorrectionDataFromFileToolStripMenuItem
			// 
			this.loadCorrectionDataFromFileToolStripMenuItem.Name = "loadCorrectionDataFromFileToolStripMenuItem";
			this.loadCorrectionDataFromFileToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
			this.loadCorrectionDataFromFileToolStripMenuItem.Text = "Load Correction Data From File";
			this.loadCorrectionDataFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadCorrectionDataFromFileToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(328, 6);
			// 
			// loadCorrectionDataFromFileAndSaveToDeviceToolStripMenuItem
			// 
			this.loadCorrectionDataFromFileAndSaveToDeviceToolStripMenuItem.Name = "loadCorrectionDataFromFileAndSaveToDeviceToolStripMenuItem";
			this.loadCorrectionDataFromFileAndSaveToDeviceToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
			this.loadCorrectionDataFromFileAndSaveToDeviceToolStripMenuItem.Text = "Load correction data from file and save to device";
			this.loadCorrectionDataFromFileAndSaveToDeviceToolStripMenuItem.Click += new System.EventHandler(this.loadTableFromFileToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(328, 6);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
			this.closeToolStripMenuItem.Text = "Close";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
			// 
			// measuringToolStripMenuItem
			// 
			this.measuringToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.measureNowToolStripMenuItem,
			this.startMeasuringToolStripMenuItem,
			this.stopMeasuringToolStripMenuItem,
			this.AveragingCountKeyValueToolStripMenuItem,
			this.clearAllMeasuringsToolStripMenuItem});
			this.measuringToolStripMenuItem.Name = "measuringToolStripMenuItem";
			this.measuringToolStripMenuItem.Size = new System.Drawing.Size(100, 20);
			this.measuringToolStripMenuItem.Text = "Data Aquisition";
			// 
			// measureNowToolStripMenuItem
			// 
			this.measureNowToolStripMenuItem.Name = "measureNowToolStripMenuItem";
			this.measureNowToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
			this.measureNowToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.measureNowToolStripMenuItem.Text = "Measure Now";
			this.measureNowToolStripMenuItem.Click += new System.EventHandler(this.measureNowToolStripMenuItem_Click);
			// 
			// startMeasuringToolStripMenuItem
			// 
			this.startMeasuringToolStripMenuItem.Name = "startMeasuringToolStripMenuItem";
			this.startMeasuringToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.startMeasuringToolStripMenuItem.Text = "Start Measuring Periodicly";
			this.startMeasuringToolStripMenuItem.Click += new System.EventHandler(this.startMeasuringPeriodiclyToolStripMenuItem_Click);
			// 
			// stopMeasuringToolStripMenuItem
			// 
			this.stopMeasuringToolStripMenuItem.Name = "stopMeasuringToolStripMenuItem";
			this.stopMeasuringToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.stopMeasuringToolStripMenuItem.Text = "Stop Measuring Periodicly";
			this.stopMeasuringToolStripMenuItem.Click += new System.EventHandler(this.stopMeasresuringPeriodiclyToolStripMenuItem_Click);
			// 
			// AveragingCountKeyValueToolStripMenuItem
			// 
			this.AveragingCountKeyValueToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.setAveragingCountToolStripMenuItem});
			this.AveragingCountKeyValueToolStripMenuItem.Key = "Averaging Count";
			this.AveragingCountKeyValueToolStripMenuItem.Name = "AveragingCountKeyValueToolStripMenuItem";
			this.AveragingCountKeyValueToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.AveragingCountKeyValueToolStripMenuItem.Text = "Averaging Count: 10";
			this.AveragingCountKeyValueToolStripMenuItem.Value = "10";
			// 
			// setAveragingCountToolStripMenuItem
			// 
			this.setAveragingCountToolStripMenuItem.Name = "setAveragingCountToolStripMenuItem";
			this.setAveragingCountToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.setAveragingCountToolStripMenuItem.Text = "Set Averaging Count";
			this.setAveragingCountToolStripMenuItem.Click += new System.EventHandler(this.setAveragingCountToolStripMenuItem_Click);
			// 
			// clearAllMeasuringsToolStripMenuItem
			// 
			this.clearAllMeasuringsToolStripMenuItem.Name = "clearAllMeasuringsToolStripMenuItem";
			this.clearAllMeasuringsToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.clearAllMeasuringsToolStripMenuItem.Text = "Clear All Measurings";
			this.clearAllMeasuringsToolStripMenuItem.Click += new System.EventHandler(this.clearAllMeasuringsToolStripMenuItem_Click);
			// 
			// dataAnalysisToolStripMenuItem
			// 
			this.dataAnalysisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.PolynomOrderToolStripMenuItem,
			this.ApproximationAccuracyToolStripMenuItem,
			this.AverageSlopeToolStripMenuItem});
			this.dataAnalysisToolStripMenuItem.Name = "dataAnalysisToolStripMenuItem";
			this.dataAnalysisToolStripMenuItem.Size = new System.Drawing.Size(89, 20);
			this.dataAnalysisToolStripMenuItem.Text = "Data Analysis";
			// 
			// PolynomOrderToolStripMenuItem
			// 
			this.PolynomOrderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.autoToolStripMenuItem1,
			this.setPolynomOrderToolStripMenuItem});
			this.PolynomOrderToolStripMenuItem.Key = "Polynom of Order";
			this.PolynomOrderToolStripMenuItem.Name = "PolynomOrderToolStripMenuItem";
			this.PolynomOrderToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			this.PolynomOrderToolStripMenuItem.Text = "Polynom of Order: 1";
			this.PolynomOrderToolStripMenuItem.Value = "1";
			// 
			// autoToolStripMenuItem1
			// 
			this.autoToolStripMenuItem1.Name = "autoToolStripMenuItem1";
			this.autoToolStripMenuItem1.Size = new System.Drawing.Size(174, 22);
			this.autoToolStripMenuItem1.Text = "Auto";
			this.autoToolStripMenuItem1.Click += new System.EventHandler(this.autoToolStripMenuItem1_Click);
			// 
			// setPolynomOrderToolStripMenuItem
			// 
			this.setPolynomOrderToolStripMenuItem.Name = "setPolynomOrderToolStripMenuItem";
			this.setPolynomOrderToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.setPolynomOrderToolStripMenuItem.Text = "Set Polynom Order";
			this.setPolynomOrderToolStripMenuItem.Click += new System.EventHandler(this.setPolynomOrderToolStripMenuItem_Click);
			// 
			// ApproximationAccuracyToolStripMenuItem
			// 
			this.ApproximationAccuracyToolStripMenuItem.Key = "Approximation Accuracy";
			this.ApproximationAccuracyToolStripMenuItem.Name = "ApproximationAccuracyToolStripMenuItem";
			this.ApproximationAccuracyToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			this.ApproximationAccuracyToolStripMenuItem.Text = "Approximation Accuracy: 1";
			this.ApproximationAccuracyToolStripMenuItem.Value = "1";
			// 
			// AverageSlopeToolStripMenuItem
			// 
			this.AverageSlopeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.autoSlopeToolStripMenuItem,
			this.setAverageSlopeToolStripMenuItem});
			this.AverageSlopeToolStripMenuItem.Key = "Average Slope";
			this.AverageSlopeToolStripMenuItem.Name = "AverageSlopeToolStripMenuItem";
			this.AverageSlopeToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			this.AverageSlopeToolStripMenuItem.Text = "Average Slope: 1.000";
			this.AverageSlopeToolStripMenuItem.Value = "1.000";
			// 
			// autoSlopeToolStripMenuItem
			// 
			this.autoSlopeToolStripMenuItem.Name = "autoSlopeToolStripMenuItem";
			this.autoSlopeToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
			this.autoSlopeToolStripMenuItem.Text = "Auto";
			this.autoSlopeToolStripMenuItem.Click += new System.EventHandler(this.autoToolStripMenuItem_Click);
			// 
			// setAverageSlopeToolStripMenuItem
			// 
			this.setAverageSlopeToolStripMenuItem.Name = "setAverageSlopeToolStripMenuItem";
			this.setAverageSlopeToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
			this.setAverageSlopeToolStripMenuItem.Text = "Set Average Slope";
			this.setAverageSlopeToolStripMenuItem.Click += new System.EventHandler(this.setAverageSlopeToolStripMenuItem_Click);
			// 
			// applyToolStripMenuItem
			// 
			this.applyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.withNewDataToolStripMenuItemToolStripMenuItem,
			this.withOldDataToolStripMenuItemToolStripMenuItem,
			this.toolStripSeparator1,
			this.applyAverageSlopeToolStripMenuItem,
			this.applyOldSlopeToolStripMenuItem});
			this.applyToolStripMenuItem.Name = "applyToolStripMenuItem";
			this.applyToolStripMenuItem.Size = new System.Drawing.Size(154, 20);
			this.applyToolStripMenuItem.Text = "Apply Correction Method";
			// 
			// withNewDataToolStripMenuItemToolStripMenuItem
			// 
			this.withNewDataToolStripMenuItemToolStripMenuItem.Name = "withNewDataToolStripMenuItemToolStripMenuItem";
			this.withNewDataToolStripMenuItemToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.withNewDataToolStripMenuItemToolStripMenuItem.Text = "Apply Smart Ratio with new data";
			this.withNewDataToolStripMenuItemToolStripMenuItem.Click += new System.EventHandler(this.withNewDataToolStripMenuItem_Click);
			// 
			// withOldDataToolStripMenuItemToolStripMenuItem
			// 
			this.withOldDataToolStripMenuItemToolStripMenuItem.Name = "withOldDataToolStripMenuItemToolStripMenuItem";
			this.withOldDataToolStripMenuItemToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.withOldDataToolStripMenuItemToolStripMenuItem.Text = "Apply Smart Ratio with old data";
			this.withOldDataToolStripMenuItemToolStripMenuItem.Click += new System.EventHandler(this.withOldDataToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(243, 6);
			// 
			// applyAverageSlopeToolStripMenuItem
			// 
			this.applyAverageSlopeToolStripMenuItem.Name = "applyAverageSlopeToolStripMenuItem";
			this.applyAverageSlopeToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.applyAverageSlopeToolStripMenuItem.Text = "Apply average slope";
			this.applyAverageSlopeToolStripMenuItem.Click += new System.EventHandler(this.applyAverageSlopeToolStripMenuItem_Click);
			// 
			// applyOldSlopeToolStripMenuItem
			// 
			this.applyOldSlopeToolStripMenuItem.Name = "applyOldSlopeToolStripMenuItem";
			this.applyOldSlopeToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.applyOldSlopeToolStripMenuItem.Text = "Apply old slope";
			this.applyOldSlopeToolStripMenuItem.Click += new System.EventHandler(this.applyOldSlopeToolStripMenuItem_Click);
			// 
			// measureTimer
			// 
			this.measureTimer.Interval = 60000;
			this.measureTimer.Tick += new System.EventHandler(this.measureTimer_Tick);
			// 
			// currentTTimer
			// 
			this.currentTTimer.Interval = 10;
			this.currentTTimer.Tick += new System.EventHandler(this.currentTTimer_Tick);
			// 
			// stopPeriodicMeasuringButton
			// 
			this.stopPeriodicMeasuringButton.BackColor = System.Drawing.SystemColors.Control;
			this.stopPeriodicMeasuringButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.stopPeriodicMeasuringButton.ForeColor = System.Drawing.Color.Red;
			this.stopPeriodicMeasuringButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.stopPeriodicMeasuringButton.Location = new System.Drawing.Point(123, 3);
			this.stopPeriodicMeasuringButton.Name = "stopPeriodicMeasuringButton";
			this.stopPeriodicMeasuringButton.Size = new System.Drawing.Size(114, 42);
			this.stopPeriodicMeasuringButton.TabIndex = 31;
			this.stopPeriodicMeasuringButton.Text = "Stop Measurering";
			this.stopPeriodicMeasuringButton.UseVisualStyleBackColor = false;
			this.stopPeriodicMeasuringButton.Visible = false;
			this.stopPeriodicMeasuringButton.Click += new System.EventHandler(this.stopPeriodicMeasuringButton_Click);
			// 
			// statusStrip2
			// 
			this.statusStrip2.AutoSize = false;
			this.statusStrip2.Dock = System.Windows.Forms.DockStyle.Top;
			this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Transmission1KeyValueStatusLabel,
			this.Transmission2KeyValueStatusLabel,
			this.T1CountsLabel,
			this.T2CountsLabel});
			this.statusStrip2.Location = new System.Drawing.Point(0, 24);
			this.statusStrip2.Name = "statusStrip2";
			this.statusStrip2.Size = new System.Drawing.Size(1078, 22);
			this.statusStrip2.SizingGrip = false;
			this.statusStrip2.TabIndex = 35;
			this.statusStrip2.Text = "statusStrip2";
			// 
			// Transmission1KeyValueStatusLabel
			// 
			this.Transmission1KeyValueStatusLabel.Key = "Transmission 1: ";
			this.Transmission1KeyValueStatusLabel.Name = "Transmission1KeyValueStatusLabel";
			this.Transmission1KeyValueStatusLabel.Size = new System.Drawing.Size(117, 17);
			this.Transmission1KeyValueStatusLabel.Text = "Transmission 1: 1.000";
			this.Transmission1KeyValueStatusLabel.Value = "1.000";
			// 
			// Transmission2KeyValueStatusLabel
			// 
			this.Transmission2KeyValueStatusLabel.Key = "Transmission 2: ";
			this.Transmission2KeyValueStatusLabel.Name = "Transmission2KeyValueStatusLabel";
			this.Transmission2KeyValueStatusLabel.Size = new System.Drawing.Size(117, 17);
			this.Transmission2KeyValueStatusLabel.Text = "Transmission 2: 1.000";
			this.Transmission2KeyValueStatusLabel.Value = "1.000";
			// 
			// T1CountsLabel
			// 
			this.T1CountsLabel.Key = "T1Counts: ";
			this.T1CountsLabel.Name = "T1CountsLabel";
			this.T1CountsLabel.Size = new System.Drawing.Size(63, 17);
			this.T1CountsLabel.Text = "T1Counts: ";
			this.T1CountsLabel.Value = null;
			// 
			// T2CountsLabel
			// 
			this.T2CountsLabel.Key = "T2Counts: ";
			this.T2CountsLabel.Name = "T2CountsLabel";
			this.T2CountsLabel.Size = new System.Drawing.Size(63, 17);
			this.T2CountsLabel.Text = "T2Counts: ";
			this.T2CountsLabel.Value = null;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(9, 411);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(116, 36);
			this.OKButton.TabIndex = 36;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// Cancel_Button
			// 
			this.Cancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel_Button.Location = new System.Drawing.Point(131, 411);
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.Size = new System.Drawing.Size(108, 36);
			this.Cancel_Button.TabIndex = 37;
			this.Cancel_Button.Text = "Cancel";
			this.Cancel_Button.UseVisualStyleBackColor = true;
			this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
			// 
			// DataDiagramSplitContainer
			// 
			this.DataDiagramSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.DataDiagramSplitContainer.Location = new System.Drawing.Point(0, 76);
			this.DataDiagramSplitContainer.Name = "DataDiagramSplitContainer";
			this.DataDiagramSplitContainer.Panel1.Controls.Add(this.dataGridView1);
			this.DataDiagramSplitContainer.Panel1.Controls.Add(this.newMeasurePointButton);
			this.DataDiagramSplitContainer.Panel1.Controls.Add(this.stopPeriodicMeasuringButton);
			this.DataDiagramSplitContainer.Panel1.Controls.Add(this.EnableMeasuringButton);
			this.DataDiagramSplitContainer.Panel2.Controls.Add(this.DiagramSplitContainer);
			this.DataDiagramSplitContainer.Size = new System.Drawing.Size(1078, 329);
			this.DataDiagramSplitContainer.SplitterDistance = 415;
			this.DataDiagramSplitContainer.TabIndex = 38;
			// 
			// EnableMeasuringButton
			// 
			this.EnableMeasuringButton.BackColor = System.Drawing.SystemColors.Control;
			this.EnableMeasuringButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.EnableMeasuringButton.ForeColor = System.Drawing.Color.Green;
			this.EnableMeasuringButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.EnableMeasuringButton.Location = new System.Drawing.Point(123, 3);
			this.EnableMeasuringButton.Name = "EnableMeasuringButton";
			this.EnableMeasuringButton.Size = new System.Drawing.Size(114, 42);
			this.EnableMeasuringButton.TabIndex = 32;
			this.EnableMeasuringButton.Text = "Enable Measuring";
			this.EnableMeasuringButton.UseVisualStyleBackColor = false;
			this.EnableMeasuringButton.Visible = false;
			this.EnableMeasuringButton.Click += new System.EventHandler(this.EnableMeasuringButton_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(111, 13);
			this.label1.TabIndex = 39;
			this.label1.Text = "Process Temperature:";
			// 
			// TRefComboBox
			// 
			this.TRefComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TRefComboBox.FormattingEnabled = true;
			this.TRefComboBox.Items.AddRange(new object[] {
			"Fixed TRef",
			"Uncommitted Value"});
			this.TRefComboBox.Location = new System.Drawing.Point(131, 49);
			this.TRefComboBox.Name = "TRefComboBox";
			this.TRefComboBox.Size = new System.Drawing.Size(121, 21);
			this.TRefComboBox.TabIndex = 40;
			this.TRefComboBox.SelectedIndexChanged += new System.EventHandler(this.TRefComboBox_SelectedIndexChanged);
			// 
			// TRefNumericUpDown
			// 
			this.TRefNumericUpDown.DecimalPlaces = 1;
			this.TRefNumericUpDown.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.TRefNumericUpDown.Location = new System.Drawing.Point(267, 50);
			this.TRefNumericUpDown.Maximum = new decimal(new int[] {
			3000,
			0,
			0,
			0});
			this.TRefNumericUpDown.Minimum = new decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.TRefNumericUpDown.Name = "TRefNumericUpDown";
			this.TRefNumericUpDown.Size = new System.Drawing.Size(79, 20);
			this.TRefNumericUpDown.TabIndex = 41;
			this.TRefNumericUpDown.ValueChanged += new System.EventHandler(this.TRefNumericUpDown_ValueChanged);
			// 
			// SmartRatioMeasurementForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1078, 459);
			this.Controls.Add(this.TRefNumericUpDown);
			this.Controls.Add(this.TRefComboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DataDiagramSplitContainer);
			this.Controls.Add(this.Cancel_Button);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.statusStrip2);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "SmartRatioMeasurementForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Smart Ratio Measurement";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DirtCompensationForm_FormClosing);
			this.Load += new System.EventHandler(this.DirtCompensationForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.DiagramSplitContainer.Panel1.ResumeLayout(false);
			this.DiagramSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DiagramSplitContainer)).EndInit();
			this.DiagramSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BotToTopChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BotToSlopeChart)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip2.ResumeLayout(false);
			this.statusStrip2.PerformLayout();
			this.DataDiagramSplitContainer.Panel1.ResumeLayout(false);
			this.DataDiagramSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DataDiagramSplitContainer)).EndInit();
			this.DataDiagramSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TRefNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Button newMeasurePointButton;
		private System.Windows.Forms.SplitContainer DiagramSplitContainer;
		private System.Windows.Forms.DataVisualization.Charting.Chart BotToTopChart;
		private System.Windows.Forms.DataVisualization.Charting.Chart BotToSlopeChart;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.Timer measureTimer;
		private System.Windows.Forms.Timer currentTTimer;
		private System.Windows.Forms.ToolStripMenuItem measuringToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem startMeasuringToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem stopMeasuringToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearAllMeasuringsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem measureNowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem applyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem applyAverageSlopeToolStripMenuItem;
		private System.Windows.Forms.DataGridViewTextBoxColumn epsBotDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn epsTopDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn slopeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn trefDataGridViewTextBoxColumn;
		private System.Windows.Forms.Button stopPeriodicMeasuringButton;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importMeasurementPointsFromCSVFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportMeasurementPointsToCSVFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem loadCorrectionDataFromDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveCorrectionDataTodatFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveCorrectionDataToDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem applyOldSlopeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem withNewDataToolStripMenuItemToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem withOldDataToolStripMenuItemToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.StatusStrip statusStrip2;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button Cancel_Button;
		private System.Windows.Forms.SplitContainer DataDiagramSplitContainer;
		private System.Windows.Forms.Button EnableMeasuringButton;
		private System.Windows.Forms.ToolStripMenuItem dataAnalysisToolStripMenuItem;
		private KeyValueToolStripMenuItem PolynomOrderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem autoToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem setPolynomOrderToolStripMenuItem;
		private KeyValueToolStripMenuItem ApproximationAccuracyToolStripMenuItem;
		private KeyValueToolStripMenuItem AverageSlopeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setAverageSlopeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem autoSlopeToolStripMenuItem;
		private KeyValueToolStripMenuItem AveragingCountKeyValueToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setAveragingCountToolStripMenuItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox TRefComboBox;
		private System.Windows.Forms.NumericUpDown TRefNumericUpDown;
		private KeyValueStatusLabel Transmission1KeyValueStatusLabel;
		private KeyValueStatusLabel Transmission2KeyValueStatusLabel;
		private System.Windows.Forms.ToolStripMenuItem loadCorrectionDataFromFileAndSaveToDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadCorrectionDataFromFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private KeyValueStatusLabel T1CountsLabel;
		private KeyValueStatusLabel T2CountsLabel;
	}
}
