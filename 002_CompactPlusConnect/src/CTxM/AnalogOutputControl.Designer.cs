namespace CompactPlusConnect.CTxM
{
    partial class AnalogOutputControl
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

        #region Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode mit dem Code-Editor nicht ändern. 
        /// </summary> 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogOutputControl));
            this.AnalogGroupBox = new System.Windows.Forms.GroupBox();
            this.FailSafeIsActiveMaxCheckBox = new System.Windows.Forms.CheckBox();
            this.FailSafeIsActiveMinCheckBox = new System.Windows.Forms.CheckBox();
            this.FailSafemXMaxLabel_mA = new System.Windows.Forms.Label();
            this.FailSafemXMinLabel_mA = new System.Windows.Forms.Label();
            this.FailsafemXMaxNumericUpDown_mA = new System.Windows.Forms.NumericUpDown();
            this.FailSafemXMinNumericUpDown_mA = new System.Windows.Forms.NumericUpDown();
            this.FailSafeMaxRangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.FailSafeMinRangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ValueMaxLabel_mA = new System.Windows.Forms.Label();
            this.ValueMinLabel_mA = new System.Windows.Forms.Label();
            this.ValueMaxNumericUpDown_mA = new System.Windows.Forms.NumericUpDown();
            this.ValueMinNumericUpDown_mA = new System.Windows.Forms.NumericUpDown();
            this.TmaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TminNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SourceComboBox = new System.Windows.Forms.ComboBox();
            this.SourceLabel = new System.Windows.Forms.Label();
            this.ValueMaxLabel_mV = new System.Windows.Forms.Label();
            this.ValueMinLabel_mV = new System.Windows.Forms.Label();
            this.ValueMaxNumericUpDown_mV = new System.Windows.Forms.NumericUpDown();
            this.ValueMinNumericUpDown_mV = new System.Windows.Forms.NumericUpDown();
            this.FailSafemXMaxLabel_mV = new System.Windows.Forms.Label();
            this.FailSafemXMinLabel_mV = new System.Windows.Forms.Label();
            this.FailsafemXMaxNumericUpDown_mV = new System.Windows.Forms.NumericUpDown();
            this.FailSafemXMinNumericUpDown_mV = new System.Windows.Forms.NumericUpDown();
            this.failSafeMaxRangeUnitLabel = new CompactPlusConnect.UnitLabel();
            this.failSafeMinRangeUnitLabel = new CompactPlusConnect.UnitLabel();
            this.tMaxUnitLabel = new CompactPlusConnect.UnitLabel();
            this.tMinUnitLabel = new CompactPlusConnect.UnitLabel();
            this.AnalogGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FailsafemXMaxNumericUpDown_mA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafemXMinNumericUpDown_mA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafeMaxRangeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafeMinRangeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMaxNumericUpDown_mA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMinNumericUpDown_mA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TmaxNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TminNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMaxNumericUpDown_mV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMinNumericUpDown_mV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailsafemXMaxNumericUpDown_mV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafemXMinNumericUpDown_mV)).BeginInit();
            this.SuspendLayout();
            // 
            // AnalogGroupBox
            // 
            this.AnalogGroupBox.Controls.Add(this.failSafeMaxRangeUnitLabel);
            this.AnalogGroupBox.Controls.Add(this.failSafeMinRangeUnitLabel);
            this.AnalogGroupBox.Controls.Add(this.tMaxUnitLabel);
            this.AnalogGroupBox.Controls.Add(this.tMinUnitLabel);
            this.AnalogGroupBox.Controls.Add(this.FailSafeIsActiveMaxCheckBox);
            this.AnalogGroupBox.Controls.Add(this.FailSafeIsActiveMinCheckBox);
            this.AnalogGroupBox.Controls.Add(this.FailSafemXMaxLabel_mA);
            this.AnalogGroupBox.Controls.Add(this.FailSafemXMinLabel_mA);
            this.AnalogGroupBox.Controls.Add(this.FailsafemXMaxNumericUpDown_mA);
            this.AnalogGroupBox.Controls.Add(this.FailSafemXMinNumericUpDown_mA);
            this.AnalogGroupBox.Controls.Add(this.FailSafeMaxRangeNumericUpDown);
            this.AnalogGroupBox.Controls.Add(this.FailSafeMinRangeNumericUpDown);
            this.AnalogGroupBox.Controls.Add(this.ValueMaxLabel_mA);
            this.AnalogGroupBox.Controls.Add(this.ValueMinLabel_mA);
            this.AnalogGroupBox.Controls.Add(this.ValueMaxNumericUpDown_mA);
            this.AnalogGroupBox.Controls.Add(this.ValueMinNumericUpDown_mA);
            this.AnalogGroupBox.Controls.Add(this.TmaxNumericUpDown);
            this.AnalogGroupBox.Controls.Add(this.TminNumericUpDown);
            this.AnalogGroupBox.Controls.Add(this.SourceComboBox);
            this.AnalogGroupBox.Controls.Add(this.SourceLabel);
            resources.ApplyResources(this.AnalogGroupBox, "AnalogGroupBox");
            this.AnalogGroupBox.Name = "AnalogGroupBox";
            this.AnalogGroupBox.TabStop = false;
            // 
            // FailSafeIsActiveMaxCheckBox
            // 
            resources.ApplyResources(this.FailSafeIsActiveMaxCheckBox, "FailSafeIsActiveMaxCheckBox");
            this.FailSafeIsActiveMaxCheckBox.Name = "FailSafeIsActiveMaxCheckBox";
            this.FailSafeIsActiveMaxCheckBox.UseVisualStyleBackColor = true;
            this.FailSafeIsActiveMaxCheckBox.CheckedChanged += new System.EventHandler(this.FailSafeIsActiveMaxCheckBox_CheckedChanged);
            // 
            // FailSafeIsActiveMinCheckBox
            // 
            resources.ApplyResources(this.FailSafeIsActiveMinCheckBox, "FailSafeIsActiveMinCheckBox");
            this.FailSafeIsActiveMinCheckBox.Name = "FailSafeIsActiveMinCheckBox";
            this.FailSafeIsActiveMinCheckBox.UseVisualStyleBackColor = true;
            this.FailSafeIsActiveMinCheckBox.CheckedChanged += new System.EventHandler(this.FailSafeIsActiveMinCheckBox_CheckedChanged);
            // 
            // FailSafemXMaxLabel_mA
            // 
            resources.ApplyResources(this.FailSafemXMaxLabel_mA, "FailSafemXMaxLabel_mA");
            this.FailSafemXMaxLabel_mA.Name = "FailSafemXMaxLabel_mA";
            // 
            // FailSafemXMinLabel_mA
            // 
            resources.ApplyResources(this.FailSafemXMinLabel_mA, "FailSafemXMinLabel_mA");
            this.FailSafemXMinLabel_mA.Name = "FailSafemXMinLabel_mA";
            // 
            // FailsafemXMaxNumericUpDown_mA
            // 
            this.FailsafemXMaxNumericUpDown_mA.DecimalPlaces = 1;
            this.FailsafemXMaxNumericUpDown_mA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.FailsafemXMaxNumericUpDown_mA, "FailsafemXMaxNumericUpDown_mA");
            this.FailsafemXMaxNumericUpDown_mA.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.FailsafemXMaxNumericUpDown_mA.Name = "FailsafemXMaxNumericUpDown_mA";
            this.FailsafemXMaxNumericUpDown_mA.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.FailsafemXMaxNumericUpDown_mA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // FailSafemXMinNumericUpDown_mA
            // 
            this.FailSafemXMinNumericUpDown_mA.DecimalPlaces = 1;
            this.FailSafemXMinNumericUpDown_mA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.FailSafemXMinNumericUpDown_mA, "FailSafemXMinNumericUpDown_mA");
            this.FailSafemXMinNumericUpDown_mA.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.FailSafemXMinNumericUpDown_mA.Name = "FailSafemXMinNumericUpDown_mA";
            this.FailSafemXMinNumericUpDown_mA.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.FailSafemXMinNumericUpDown_mA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // FailSafeMaxRangeNumericUpDown
            // 
            this.FailSafeMaxRangeNumericUpDown.DecimalPlaces = 1;
            this.FailSafeMaxRangeNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.FailSafeMaxRangeNumericUpDown, "FailSafeMaxRangeNumericUpDown");
            this.FailSafeMaxRangeNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.FailSafeMaxRangeNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.FailSafeMaxRangeNumericUpDown.Name = "FailSafeMaxRangeNumericUpDown";
            this.FailSafeMaxRangeNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.FailSafeMaxRangeNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // FailSafeMinRangeNumericUpDown
            // 
            this.FailSafeMinRangeNumericUpDown.DecimalPlaces = 1;
            this.FailSafeMinRangeNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.FailSafeMinRangeNumericUpDown, "FailSafeMinRangeNumericUpDown");
            this.FailSafeMinRangeNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.FailSafeMinRangeNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.FailSafeMinRangeNumericUpDown.Name = "FailSafeMinRangeNumericUpDown";
            this.FailSafeMinRangeNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.FailSafeMinRangeNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // ValueMaxLabel_mA
            // 
            resources.ApplyResources(this.ValueMaxLabel_mA, "ValueMaxLabel_mA");
            this.ValueMaxLabel_mA.Name = "ValueMaxLabel_mA";
            // 
            // ValueMinLabel_mA
            // 
            resources.ApplyResources(this.ValueMinLabel_mA, "ValueMinLabel_mA");
            this.ValueMinLabel_mA.Name = "ValueMinLabel_mA";
            // 
            // ValueMaxNumericUpDown_mA
            // 
            this.ValueMaxNumericUpDown_mA.DecimalPlaces = 1;
            this.ValueMaxNumericUpDown_mA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.ValueMaxNumericUpDown_mA, "ValueMaxNumericUpDown_mA");
            this.ValueMaxNumericUpDown_mA.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            0});
            this.ValueMaxNumericUpDown_mA.Name = "ValueMaxNumericUpDown_mA";
            this.ValueMaxNumericUpDown_mA.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.ValueMaxNumericUpDown_mA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // ValueMinNumericUpDown_mA
            // 
            this.ValueMinNumericUpDown_mA.DecimalPlaces = 1;
            this.ValueMinNumericUpDown_mA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.ValueMinNumericUpDown_mA, "ValueMinNumericUpDown_mA");
            this.ValueMinNumericUpDown_mA.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            0});
            this.ValueMinNumericUpDown_mA.Name = "ValueMinNumericUpDown_mA";
            this.ValueMinNumericUpDown_mA.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.ValueMinNumericUpDown_mA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TmaxNumericUpDown
            // 
            this.TmaxNumericUpDown.DecimalPlaces = 1;
            this.TmaxNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.TmaxNumericUpDown, "TmaxNumericUpDown");
            this.TmaxNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.TmaxNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.TmaxNumericUpDown.Name = "TmaxNumericUpDown";
            this.TmaxNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.TmaxNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // TminNumericUpDown
            // 
            this.TminNumericUpDown.DecimalPlaces = 1;
            this.TminNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.TminNumericUpDown, "TminNumericUpDown");
            this.TminNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.TminNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.TminNumericUpDown.Name = "TminNumericUpDown";
            this.TminNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.TminNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // SourceComboBox
            // 
            this.SourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SourceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.SourceComboBox, "SourceComboBox");
            this.SourceComboBox.Name = "SourceComboBox";
            this.SourceComboBox.SelectedIndexChanged += new System.EventHandler(this.SourceComboBox_SelectedIndexChanged);
            // 
            // SourceLabel
            // 
            resources.ApplyResources(this.SourceLabel, "SourceLabel");
            this.SourceLabel.Name = "SourceLabel";
            // 
            // ValueMaxLabel_mV
            // 
            resources.ApplyResources(this.ValueMaxLabel_mV, "ValueMaxLabel_mV");
            this.ValueMaxLabel_mV.Name = "ValueMaxLabel_mV";
            // 
            // ValueMinLabel_mV
            // 
            resources.ApplyResources(this.ValueMinLabel_mV, "ValueMinLabel_mV");
            this.ValueMinLabel_mV.Name = "ValueMinLabel_mV";
            // 
            // ValueMaxNumericUpDown_mV
            // 
            this.ValueMaxNumericUpDown_mV.DecimalPlaces = 1;
            this.ValueMaxNumericUpDown_mV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.ValueMaxNumericUpDown_mV, "ValueMaxNumericUpDown_mV");
            this.ValueMaxNumericUpDown_mV.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            0});
            this.ValueMaxNumericUpDown_mV.Name = "ValueMaxNumericUpDown_mV";
            // 
            // ValueMinNumericUpDown_mV
            // 
            this.ValueMinNumericUpDown_mV.DecimalPlaces = 1;
            this.ValueMinNumericUpDown_mV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.ValueMinNumericUpDown_mV, "ValueMinNumericUpDown_mV");
            this.ValueMinNumericUpDown_mV.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            0});
            this.ValueMinNumericUpDown_mV.Name = "ValueMinNumericUpDown_mV";
            // 
            // FailSafemXMaxLabel_mV
            // 
            resources.ApplyResources(this.FailSafemXMaxLabel_mV, "FailSafemXMaxLabel_mV");
            this.FailSafemXMaxLabel_mV.Name = "FailSafemXMaxLabel_mV";
            // 
            // FailSafemXMinLabel_mV
            // 
            resources.ApplyResources(this.FailSafemXMinLabel_mV, "FailSafemXMinLabel_mV");
            this.FailSafemXMinLabel_mV.Name = "FailSafemXMinLabel_mV";
            // 
            // FailsafemXMaxNumericUpDown_mV
            // 
            this.FailsafemXMaxNumericUpDown_mV.DecimalPlaces = 1;
            this.FailsafemXMaxNumericUpDown_mV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.FailsafemXMaxNumericUpDown_mV, "FailsafemXMaxNumericUpDown_mV");
            this.FailsafemXMaxNumericUpDown_mV.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.FailsafemXMaxNumericUpDown_mV.Name = "FailsafemXMaxNumericUpDown_mV";
            // 
            // FailSafemXMinNumericUpDown_mV
            // 
            this.FailSafemXMinNumericUpDown_mV.DecimalPlaces = 1;
            this.FailSafemXMinNumericUpDown_mV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.FailSafemXMinNumericUpDown_mV, "FailSafemXMinNumericUpDown_mV");
            this.FailSafemXMinNumericUpDown_mV.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.FailSafemXMinNumericUpDown_mV.Name = "FailSafemXMinNumericUpDown_mV";
            // 
            // failSafeMaxRangeUnitLabel
            // 
            resources.ApplyResources(this.failSafeMaxRangeUnitLabel, "failSafeMaxRangeUnitLabel");
            this.failSafeMaxRangeUnitLabel.Name = "failSafeMaxRangeUnitLabel";
            this.failSafeMaxRangeUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // failSafeMinRangeUnitLabel
            // 
            resources.ApplyResources(this.failSafeMinRangeUnitLabel, "failSafeMinRangeUnitLabel");
            this.failSafeMinRangeUnitLabel.Name = "failSafeMinRangeUnitLabel";
            this.failSafeMinRangeUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // tMaxUnitLabel
            // 
            resources.ApplyResources(this.tMaxUnitLabel, "tMaxUnitLabel");
            this.tMaxUnitLabel.Name = "tMaxUnitLabel";
            this.tMaxUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // tMinUnitLabel
            // 
            resources.ApplyResources(this.tMinUnitLabel, "tMinUnitLabel");
            this.tMinUnitLabel.Name = "tMinUnitLabel";
            this.tMinUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
            // 
            // AnalogOutputControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FailSafemXMaxLabel_mV);
            this.Controls.Add(this.FailSafemXMinLabel_mV);
            this.Controls.Add(this.FailsafemXMaxNumericUpDown_mV);
            this.Controls.Add(this.FailSafemXMinNumericUpDown_mV);
            this.Controls.Add(this.ValueMaxLabel_mV);
            this.Controls.Add(this.ValueMinLabel_mV);
            this.Controls.Add(this.ValueMaxNumericUpDown_mV);
            this.Controls.Add(this.ValueMinNumericUpDown_mV);
            this.Controls.Add(this.AnalogGroupBox);
            this.Name = "AnalogOutputControl";
            this.AnalogGroupBox.ResumeLayout(false);
            this.AnalogGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FailsafemXMaxNumericUpDown_mA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafemXMinNumericUpDown_mA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafeMaxRangeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafeMinRangeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMaxNumericUpDown_mA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMinNumericUpDown_mA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TmaxNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TminNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMaxNumericUpDown_mV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMinNumericUpDown_mV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailsafemXMaxNumericUpDown_mV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafemXMinNumericUpDown_mV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.GroupBox AnalogGroupBox;
        private System.Windows.Forms.Label ValueMaxLabel_mA;
        private System.Windows.Forms.Label ValueMinLabel_mA;
        private System.Windows.Forms.NumericUpDown ValueMaxNumericUpDown_mA;
        private System.Windows.Forms.NumericUpDown ValueMinNumericUpDown_mA;
        private System.Windows.Forms.NumericUpDown TmaxNumericUpDown;
        private System.Windows.Forms.NumericUpDown TminNumericUpDown;
        private System.Windows.Forms.ComboBox SourceComboBox;
        private System.Windows.Forms.Label SourceLabel;
        private System.Windows.Forms.CheckBox FailSafeIsActiveMaxCheckBox;
        private System.Windows.Forms.CheckBox FailSafeIsActiveMinCheckBox;
        private System.Windows.Forms.Label FailSafemXMaxLabel_mA;
        private System.Windows.Forms.Label FailSafemXMinLabel_mA;
        private System.Windows.Forms.NumericUpDown FailsafemXMaxNumericUpDown_mA;
        private System.Windows.Forms.NumericUpDown FailSafemXMinNumericUpDown_mA;
        private System.Windows.Forms.NumericUpDown FailSafeMaxRangeNumericUpDown;
        private System.Windows.Forms.NumericUpDown FailSafeMinRangeNumericUpDown;
        private UnitLabel tMaxUnitLabel;
        private UnitLabel tMinUnitLabel;
        private UnitLabel failSafeMaxRangeUnitLabel;
        private UnitLabel failSafeMinRangeUnitLabel;
        private System.Windows.Forms.Label ValueMaxLabel_mV;
        private System.Windows.Forms.Label ValueMinLabel_mV;
        private System.Windows.Forms.NumericUpDown ValueMaxNumericUpDown_mV;
        private System.Windows.Forms.NumericUpDown ValueMinNumericUpDown_mV;
        private System.Windows.Forms.Label FailSafemXMaxLabel_mV;
        private System.Windows.Forms.Label FailSafemXMinLabel_mV;
        private System.Windows.Forms.NumericUpDown FailsafemXMaxNumericUpDown_mV;
        private System.Windows.Forms.NumericUpDown FailSafemXMinNumericUpDown_mV;
    }
}
