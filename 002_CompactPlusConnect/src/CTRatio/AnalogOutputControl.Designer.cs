namespace CompactPlusConnect.CTRatio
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogOutputControl));
            AnalogGroupBox = new System.Windows.Forms.GroupBox();
            failSafeMaxRangeUnitLabel = new UnitLabel();
            failSafeMinRangeUnitLabel = new UnitLabel();
            tMaxUnitLabel = new UnitLabel();
            tMinUnitLabel = new UnitLabel();
            FailSafeIsActiveMaxCheckBox = new System.Windows.Forms.CheckBox();
            FailSafeIsActiveMinCheckBox = new System.Windows.Forms.CheckBox();
            FailSafemXMaxLabel = new System.Windows.Forms.Label();
            FailSafemXMinLabel = new System.Windows.Forms.Label();
            FailsafemXMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            FailSafemXMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            FailSafeMaxRangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            FailSafeMinRangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ValueMaxLabel = new System.Windows.Forms.Label();
            ValueMinLabel = new System.Windows.Forms.Label();
            ValueMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ValueMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            TmaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            TminNumericUpDown = new System.Windows.Forms.NumericUpDown();
            SourceComboBox = new System.Windows.Forms.ComboBox();
            SourceLabel = new System.Windows.Forms.Label();
            AnalogGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)FailsafemXMaxNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FailSafemXMinNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FailSafeMaxRangeNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FailSafeMinRangeNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ValueMaxNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ValueMinNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TmaxNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TminNumericUpDown).BeginInit();
            SuspendLayout();
            // 
            // AnalogGroupBox
            // 
            AnalogGroupBox.Controls.Add(failSafeMaxRangeUnitLabel);
            AnalogGroupBox.Controls.Add(failSafeMinRangeUnitLabel);
            AnalogGroupBox.Controls.Add(tMaxUnitLabel);
            AnalogGroupBox.Controls.Add(tMinUnitLabel);
            AnalogGroupBox.Controls.Add(FailSafeIsActiveMaxCheckBox);
            AnalogGroupBox.Controls.Add(FailSafeIsActiveMinCheckBox);
            AnalogGroupBox.Controls.Add(FailSafemXMaxLabel);
            AnalogGroupBox.Controls.Add(FailSafemXMinLabel);
            AnalogGroupBox.Controls.Add(FailsafemXMaxNumericUpDown);
            AnalogGroupBox.Controls.Add(FailSafemXMinNumericUpDown);
            AnalogGroupBox.Controls.Add(FailSafeMaxRangeNumericUpDown);
            AnalogGroupBox.Controls.Add(FailSafeMinRangeNumericUpDown);
            AnalogGroupBox.Controls.Add(ValueMaxLabel);
            AnalogGroupBox.Controls.Add(ValueMinLabel);
            AnalogGroupBox.Controls.Add(ValueMaxNumericUpDown);
            AnalogGroupBox.Controls.Add(ValueMinNumericUpDown);
            AnalogGroupBox.Controls.Add(TmaxNumericUpDown);
            AnalogGroupBox.Controls.Add(TminNumericUpDown);
            AnalogGroupBox.Controls.Add(SourceComboBox);
            AnalogGroupBox.Controls.Add(SourceLabel);
            resources.ApplyResources(AnalogGroupBox, "AnalogGroupBox");
            AnalogGroupBox.Name = "AnalogGroupBox";
            AnalogGroupBox.TabStop = false;
            // 
            // failSafeMaxRangeUnitLabel
            // 
            resources.ApplyResources(failSafeMaxRangeUnitLabel, "failSafeMaxRangeUnitLabel");
            failSafeMaxRangeUnitLabel.Name = "failSafeMaxRangeUnitLabel";
            failSafeMaxRangeUnitLabel.Unit = Unit.Celsius;
            // 
            // failSafeMinRangeUnitLabel
            // 
            resources.ApplyResources(failSafeMinRangeUnitLabel, "failSafeMinRangeUnitLabel");
            failSafeMinRangeUnitLabel.Name = "failSafeMinRangeUnitLabel";
            failSafeMinRangeUnitLabel.Unit = Unit.Celsius;
            // 
            // tMaxUnitLabel
            // 
            resources.ApplyResources(tMaxUnitLabel, "tMaxUnitLabel");
            tMaxUnitLabel.Name = "tMaxUnitLabel";
            tMaxUnitLabel.Unit = Unit.Celsius;
            // 
            // tMinUnitLabel
            // 
            resources.ApplyResources(tMinUnitLabel, "tMinUnitLabel");
            tMinUnitLabel.Name = "tMinUnitLabel";
            tMinUnitLabel.Unit = Unit.Celsius;
            // 
            // FailSafeIsActiveMaxCheckBox
            // 
            resources.ApplyResources(FailSafeIsActiveMaxCheckBox, "FailSafeIsActiveMaxCheckBox");
            FailSafeIsActiveMaxCheckBox.Name = "FailSafeIsActiveMaxCheckBox";
            FailSafeIsActiveMaxCheckBox.UseVisualStyleBackColor = true;
            FailSafeIsActiveMaxCheckBox.CheckedChanged += new System.EventHandler(FailSafeIsActiveMaxCheckBox_CheckedChanged);
            // 
            // FailSafeIsActiveMinCheckBox
            // 
            resources.ApplyResources(FailSafeIsActiveMinCheckBox, "FailSafeIsActiveMinCheckBox");
            FailSafeIsActiveMinCheckBox.Name = "FailSafeIsActiveMinCheckBox";
            FailSafeIsActiveMinCheckBox.UseVisualStyleBackColor = true;
            FailSafeIsActiveMinCheckBox.CheckedChanged += new System.EventHandler(FailSafeIsActiveMinCheckBox_CheckedChanged);
            // 
            // FailSafemXMaxLabel
            // 
            resources.ApplyResources(FailSafemXMaxLabel, "FailSafemXMaxLabel");
            FailSafemXMaxLabel.Name = "FailSafemXMaxLabel";
            // 
            // FailSafemXMinLabel
            // 
            resources.ApplyResources(FailSafemXMinLabel, "FailSafemXMinLabel");
            FailSafemXMinLabel.Name = "FailSafemXMinLabel";
            // 
            // FailsafemXMaxNumericUpDown
            // 
            FailsafemXMaxNumericUpDown.DecimalPlaces = 1;
            FailsafemXMaxNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(FailsafemXMaxNumericUpDown, "FailsafemXMaxNumericUpDown");
            FailsafemXMaxNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            FailsafemXMaxNumericUpDown.Name = "FailsafemXMaxNumericUpDown";
            FailsafemXMaxNumericUpDown.ValueChanged += new System.EventHandler(Control_ValueChanged);
            FailsafemXMaxNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numericUpDown_KeyPress);
            // 
            // FailSafemXMinNumericUpDown
            // 
            FailSafemXMinNumericUpDown.DecimalPlaces = 1;
            FailSafemXMinNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(FailSafemXMinNumericUpDown, "FailSafemXMinNumericUpDown");
            FailSafemXMinNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            FailSafemXMinNumericUpDown.Name = "FailSafemXMinNumericUpDown";
            FailSafemXMinNumericUpDown.ValueChanged += new System.EventHandler(Control_ValueChanged);
            FailSafemXMinNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numericUpDown_KeyPress);
            // 
            // FailSafeMaxRangeNumericUpDown
            // 
            FailSafeMaxRangeNumericUpDown.DecimalPlaces = 1;
            FailSafeMaxRangeNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(FailSafeMaxRangeNumericUpDown, "FailSafeMaxRangeNumericUpDown");
            FailSafeMaxRangeNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            FailSafeMaxRangeNumericUpDown.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            FailSafeMaxRangeNumericUpDown.Name = "FailSafeMaxRangeNumericUpDown";
            FailSafeMaxRangeNumericUpDown.ValueChanged += new System.EventHandler(Control_ValueChanged);
            FailSafeMaxRangeNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numericUpDown_KeyPress);
            // 
            // FailSafeMinRangeNumericUpDown
            // 
            FailSafeMinRangeNumericUpDown.DecimalPlaces = 1;
            FailSafeMinRangeNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(FailSafeMinRangeNumericUpDown, "FailSafeMinRangeNumericUpDown");
            FailSafeMinRangeNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            FailSafeMinRangeNumericUpDown.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            FailSafeMinRangeNumericUpDown.Name = "FailSafeMinRangeNumericUpDown";
            FailSafeMinRangeNumericUpDown.ValueChanged += new System.EventHandler(Control_ValueChanged);
            FailSafeMinRangeNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numericUpDown_KeyPress);
            // 
            // ValueMaxLabel
            // 
            resources.ApplyResources(ValueMaxLabel, "ValueMaxLabel");
            ValueMaxLabel.Name = "ValueMaxLabel";
            // 
            // ValueMinLabel
            // 
            resources.ApplyResources(ValueMinLabel, "ValueMinLabel");
            ValueMinLabel.Name = "ValueMinLabel";
            // 
            // ValueMaxNumericUpDown
            // 
            ValueMaxNumericUpDown.DecimalPlaces = 1;
            ValueMaxNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(ValueMaxNumericUpDown, "ValueMaxNumericUpDown");
            ValueMaxNumericUpDown.Maximum = new decimal(new int[] { 65, 0, 0, 0 });
            ValueMaxNumericUpDown.Name = "ValueMaxNumericUpDown";
            ValueMaxNumericUpDown.ValueChanged += new System.EventHandler(Control_ValueChanged);
            ValueMaxNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numericUpDown_KeyPress);
            // 
            // ValueMinNumericUpDown
            // 
            ValueMinNumericUpDown.DecimalPlaces = 1;
            ValueMinNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(ValueMinNumericUpDown, "ValueMinNumericUpDown");
            ValueMinNumericUpDown.Maximum = new decimal(new int[] { 65, 0, 0, 0 });
            ValueMinNumericUpDown.Name = "ValueMinNumericUpDown";
            ValueMinNumericUpDown.ValueChanged += new System.EventHandler(Control_ValueChanged);
            ValueMinNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numericUpDown_KeyPress);
            // 
            // TmaxNumericUpDown
            // 
            TmaxNumericUpDown.DecimalPlaces = 1;
            TmaxNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(TmaxNumericUpDown, "TmaxNumericUpDown");
            TmaxNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            TmaxNumericUpDown.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            TmaxNumericUpDown.Name = "TmaxNumericUpDown";
            TmaxNumericUpDown.ValueChanged += new System.EventHandler(Control_ValueChanged);
            TmaxNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numericUpDown_KeyPress);
            // 
            // TminNumericUpDown
            // 
            TminNumericUpDown.DecimalPlaces = 1;
            TminNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(TminNumericUpDown, "TminNumericUpDown");
            TminNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            TminNumericUpDown.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            TminNumericUpDown.Name = "TminNumericUpDown";
            TminNumericUpDown.ValueChanged += new System.EventHandler(Control_ValueChanged);
            TminNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numericUpDown_KeyPress);
            // 
            // SourceComboBox
            // 
            SourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            SourceComboBox.FormattingEnabled = true;
            resources.ApplyResources(SourceComboBox, "SourceComboBox");
            SourceComboBox.Name = "SourceComboBox";
            SourceComboBox.SelectedIndexChanged += new System.EventHandler(SourceComboBox_SelectedIndexChanged);
            // 
            // SourceLabel
            // 
            resources.ApplyResources(SourceLabel, "SourceLabel");
            SourceLabel.Name = "SourceLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(AnalogGroupBox);
            Name = "AnalogOutputControl";
            AnalogGroupBox.ResumeLayout(false);
            AnalogGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)FailsafemXMaxNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)FailSafemXMinNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)FailSafeMaxRangeNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)FailSafeMinRangeNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)ValueMaxNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)ValueMinNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)TmaxNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)TminNumericUpDown).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox AnalogGroupBox;
        private System.Windows.Forms.Label ValueMaxLabel;
        private System.Windows.Forms.Label ValueMinLabel;
        private System.Windows.Forms.NumericUpDown ValueMaxNumericUpDown;
        private System.Windows.Forms.NumericUpDown ValueMinNumericUpDown;
        private System.Windows.Forms.NumericUpDown TmaxNumericUpDown;
        private System.Windows.Forms.NumericUpDown TminNumericUpDown;
        private System.Windows.Forms.ComboBox SourceComboBox;
        private System.Windows.Forms.Label SourceLabel;
        private System.Windows.Forms.CheckBox FailSafeIsActiveMaxCheckBox;
        private System.Windows.Forms.CheckBox FailSafeIsActiveMinCheckBox;
        private System.Windows.Forms.Label FailSafemXMaxLabel;
        private System.Windows.Forms.Label FailSafemXMinLabel;
        private System.Windows.Forms.NumericUpDown FailsafemXMaxNumericUpDown;
        private System.Windows.Forms.NumericUpDown FailSafemXMinNumericUpDown;
        private System.Windows.Forms.NumericUpDown FailSafeMaxRangeNumericUpDown;
        private System.Windows.Forms.NumericUpDown FailSafeMinRangeNumericUpDown;
        private UnitLabel tMaxUnitLabel;
        private UnitLabel tMinUnitLabel;
        private UnitLabel failSafeMaxRangeUnitLabel;
        private UnitLabel failSafeMinRangeUnitLabel;
    }
}
