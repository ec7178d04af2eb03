namespace CompactPlusConnect.CTxM
{
    using MRG.Controls.UI;

    public partial class AlarmOutputControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox AlarmGroupBox;
        private System.Windows.Forms.ComboBox DifferenceModeComboBox;
        private System.Windows.Forms.ComboBox NormallyComboBox;
        private System.Windows.Forms.Label DifferenceLabel;
        private System.Windows.Forms.Label ModeLabel;
        private System.Windows.Forms.Label ValueMaxLabel_mA;
        private System.Windows.Forms.Label ValueMinLabel_mA;
        private System.Windows.Forms.NumericUpDown AlarmOffNumericUpDown_mA;
        private System.Windows.Forms.NumericUpDown AlarmOnNumericUpDown_mA;
        private System.Windows.Forms.NumericUpDown HysteresisNumericUpDown;
        private System.Windows.Forms.NumericUpDown ThresholdNumericUpDown;
        private System.Windows.Forms.ComboBox SourceComboBox;
        private System.Windows.Forms.Label SourceLabel;
        private System.Windows.Forms.Label ValueMaxLabel_mV;
        private System.Windows.Forms.Label ValueMinLabel_mV;
        private System.Windows.Forms.NumericUpDown AlarmOffNumericUpDown_mV;
        private System.Windows.Forms.NumericUpDown AlarmOnNumericUpDown_mV;
        private UnitLabel ThresholdUnitLabel;
        private UnitLabel HysteresisUnitLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmOutputControl));
            this.AlarmGroupBox = new System.Windows.Forms.GroupBox();
            this.HysteresisUnitLabel = new UnitLabel();
            this.ThresholdUnitLabel = new UnitLabel();
            this.ValueMaxLabel_mV = new System.Windows.Forms.Label();
            this.ValueMinLabel_mV = new System.Windows.Forms.Label();
            this.AlarmOffNumericUpDown_mV = new System.Windows.Forms.NumericUpDown();
            this.AlarmOnNumericUpDown_mV = new System.Windows.Forms.NumericUpDown();
            this.DifferenceModeComboBox = new System.Windows.Forms.ComboBox();
            this.NormallyComboBox = new System.Windows.Forms.ComboBox();
            this.DifferenceLabel = new System.Windows.Forms.Label();
            this.ModeLabel = new System.Windows.Forms.Label();
            this.ValueMaxLabel_mA = new System.Windows.Forms.Label();
            this.ValueMinLabel_mA = new System.Windows.Forms.Label();
            this.AlarmOffNumericUpDown_mA = new System.Windows.Forms.NumericUpDown();
            this.AlarmOnNumericUpDown_mA = new System.Windows.Forms.NumericUpDown();
            this.HysteresisNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SourceComboBox = new System.Windows.Forms.ComboBox();
            this.SourceLabel = new System.Windows.Forms.Label();
            this.AlarmGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmOffNumericUpDown_mV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmOnNumericUpDown_mV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmOffNumericUpDown_mA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmOnNumericUpDown_mA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HysteresisNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // AlarmGroupBox
            // 
            this.AlarmGroupBox.Controls.Add(this.HysteresisUnitLabel);
            this.AlarmGroupBox.Controls.Add(this.ThresholdUnitLabel);
            this.AlarmGroupBox.Controls.Add(this.ValueMaxLabel_mV);
            this.AlarmGroupBox.Controls.Add(this.ValueMinLabel_mV);
            this.AlarmGroupBox.Controls.Add(this.AlarmOffNumericUpDown_mV);
            this.AlarmGroupBox.Controls.Add(this.AlarmOnNumericUpDown_mV);
            this.AlarmGroupBox.Controls.Add(this.DifferenceModeComboBox);
            this.AlarmGroupBox.Controls.Add(this.NormallyComboBox);
            this.AlarmGroupBox.Controls.Add(this.DifferenceLabel);
            this.AlarmGroupBox.Controls.Add(this.ModeLabel);
            this.AlarmGroupBox.Controls.Add(this.ValueMaxLabel_mA);
            this.AlarmGroupBox.Controls.Add(this.ValueMinLabel_mA);
            this.AlarmGroupBox.Controls.Add(this.AlarmOffNumericUpDown_mA);
            this.AlarmGroupBox.Controls.Add(this.AlarmOnNumericUpDown_mA);
            this.AlarmGroupBox.Controls.Add(this.HysteresisNumericUpDown);
            this.AlarmGroupBox.Controls.Add(this.ThresholdNumericUpDown);
            this.AlarmGroupBox.Controls.Add(this.SourceComboBox);
            this.AlarmGroupBox.Controls.Add(this.SourceLabel);
            resources.ApplyResources(this.AlarmGroupBox, "AlarmGroupBox");
            this.AlarmGroupBox.Name = "AlarmGroupBox";
            this.AlarmGroupBox.TabStop = false;
            // 
            // HysteresisUnitLabel
            // 
            resources.ApplyResources(this.HysteresisUnitLabel, "HysteresisUnitLabel");
            this.HysteresisUnitLabel.Name = "HysteresisUnitLabel";
            this.HysteresisUnitLabel.Unit = Unit.Celsius;
            // 
            // ThresholdUnitLabel
            // 
            resources.ApplyResources(this.ThresholdUnitLabel, "ThresholdUnitLabel");
            this.ThresholdUnitLabel.Name = "ThresholdUnitLabel";
            this.ThresholdUnitLabel.Unit = Unit.Celsius;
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
            // AlarmOffNumericUpDown_mV
            // 
            this.AlarmOffNumericUpDown_mV.DecimalPlaces = 1;
            this.AlarmOffNumericUpDown_mV.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.AlarmOffNumericUpDown_mV, "AlarmOffNumericUpDown_mV");
            this.AlarmOffNumericUpDown_mV.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.AlarmOffNumericUpDown_mV.Name = "AlarmOffNumericUpDown_mV";
            // 
            // AlarmOnNumericUpDown_mV
            // 
            this.AlarmOnNumericUpDown_mV.DecimalPlaces = 1;
            this.AlarmOnNumericUpDown_mV.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.AlarmOnNumericUpDown_mV, "AlarmOnNumericUpDown_mV");
            this.AlarmOnNumericUpDown_mV.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.AlarmOnNumericUpDown_mV.Name = "AlarmOnNumericUpDown_mV";
            // 
            // DifferenceModeComboBox
            // 
            this.DifferenceModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DifferenceModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.DifferenceModeComboBox, "DifferenceModeComboBox");
            this.DifferenceModeComboBox.Name = "DifferenceModeComboBox";
            this.DifferenceModeComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // NormallyComboBox
            // 
            this.NormallyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NormallyComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.NormallyComboBox, "NormallyComboBox");
            this.NormallyComboBox.Name = "NormallyComboBox";
            this.NormallyComboBox.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // DifferenceLabel
            // 
            resources.ApplyResources(this.DifferenceLabel, "DifferenceLabel");
            this.DifferenceLabel.Name = "DifferenceLabel";
            // 
            // ModeLabel
            // 
            resources.ApplyResources(this.ModeLabel, "ModeLabel");
            this.ModeLabel.Name = "ModeLabel";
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
            // AlarmOffNumericUpDown_mA
            // 
            this.AlarmOffNumericUpDown_mA.DecimalPlaces = 1;
            this.AlarmOffNumericUpDown_mA.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.AlarmOffNumericUpDown_mA, "AlarmOffNumericUpDown_mA");
            this.AlarmOffNumericUpDown_mA.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.AlarmOffNumericUpDown_mA.Name = "AlarmOffNumericUpDown_mA";
            this.AlarmOffNumericUpDown_mA.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.AlarmOffNumericUpDown_mA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // AlarmOnNumericUpDown_mA
            // 
            this.AlarmOnNumericUpDown_mA.DecimalPlaces = 1;
            this.AlarmOnNumericUpDown_mA.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.AlarmOnNumericUpDown_mA, "AlarmOnNumericUpDown_mA");
            this.AlarmOnNumericUpDown_mA.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.AlarmOnNumericUpDown_mA.Name = "AlarmOnNumericUpDown_mA";
            this.AlarmOnNumericUpDown_mA.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.AlarmOnNumericUpDown_mA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // HysteresisNumericUpDown
            // 
            this.HysteresisNumericUpDown.DecimalPlaces = 1;
            this.HysteresisNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.HysteresisNumericUpDown, "HysteresisNumericUpDown");
            this.HysteresisNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.HysteresisNumericUpDown.Name = "HysteresisNumericUpDown";
            this.HysteresisNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.HysteresisNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // ThresholdNumericUpDown
            // 
            this.ThresholdNumericUpDown.DecimalPlaces = 1;
            this.ThresholdNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.ThresholdNumericUpDown, "ThresholdNumericUpDown");
            this.ThresholdNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.ThresholdNumericUpDown.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.ThresholdNumericUpDown.Name = "ThresholdNumericUpDown";
            this.ThresholdNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.ThresholdNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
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
            // AlarmOutputControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AlarmGroupBox);
            this.Name = "AlarmOutputControl";
            this.AlarmGroupBox.ResumeLayout(false);
            this.AlarmGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmOffNumericUpDown_mV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmOnNumericUpDown_mV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmOffNumericUpDown_mA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmOnNumericUpDown_mA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HysteresisNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
