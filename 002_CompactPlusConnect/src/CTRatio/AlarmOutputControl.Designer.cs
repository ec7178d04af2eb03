using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CompactPlusConnect.CTRatio
{
	partial class AlarmOutputControl
	{
		#region Components

		private IContainer components = null;
		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmOutputControl));
			this.AlarmGroupBox = new System.Windows.Forms.GroupBox();
			this.HysteresisUnitLabel = new CompactPlusConnect.UnitLabel();
			this.ThresholdUnitLabel = new CompactPlusConnect.UnitLabel();
			this.DifferenceModeComboBox = new System.Windows.Forms.ComboBox();
			this.NormallyComboBox = new System.Windows.Forms.ComboBox();
			this.DifferenceLabel = new System.Windows.Forms.Label();
			this.ModeLabel = new System.Windows.Forms.Label();
			this.ValueMaxLabel = new System.Windows.Forms.Label();
			this.ValueMinLabel = new System.Windows.Forms.Label();
			this.AlarmOffNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.AlarmOnNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.HysteresisNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.ThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.SourceComboBox = new System.Windows.Forms.ComboBox();
			this.SourceLabel = new System.Windows.Forms.Label();
			this.AlarmGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AlarmOffNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AlarmOnNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HysteresisNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ThresholdNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// AlarmGroupBox
			// 
			this.AlarmGroupBox.Controls.Add(this.HysteresisUnitLabel);
			this.AlarmGroupBox.Controls.Add(this.ThresholdUnitLabel);
			this.AlarmGroupBox.Controls.Add(this.DifferenceModeComboBox);
			this.AlarmGroupBox.Controls.Add(this.NormallyComboBox);
			this.AlarmGroupBox.Controls.Add(this.DifferenceLabel);
			this.AlarmGroupBox.Controls.Add(this.ModeLabel);
			this.AlarmGroupBox.Controls.Add(this.ValueMaxLabel);
			this.AlarmGroupBox.Controls.Add(this.ValueMinLabel);
			this.AlarmGroupBox.Controls.Add(this.AlarmOffNumericUpDown);
			this.AlarmGroupBox.Controls.Add(this.AlarmOnNumericUpDown);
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
			this.HysteresisUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
			// 
			// ThresholdUnitLabel
			// 
			resources.ApplyResources(this.ThresholdUnitLabel, "ThresholdUnitLabel");
			this.ThresholdUnitLabel.Name = "ThresholdUnitLabel";
			this.ThresholdUnitLabel.Unit = CompactPlusConnect.Unit.Celsius;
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
			// ValueMaxLabel
			// 
			resources.ApplyResources(this.ValueMaxLabel, "ValueMaxLabel");
			this.ValueMaxLabel.Name = "ValueMaxLabel";
			// 
			// ValueMinLabel
			// 
			resources.ApplyResources(this.ValueMinLabel, "ValueMinLabel");
			this.ValueMinLabel.Name = "ValueMinLabel";
			// 
			// AlarmOffNumericUpDown
			// 
			this.AlarmOffNumericUpDown.DecimalPlaces = 1;
			this.AlarmOffNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.AlarmOffNumericUpDown, "AlarmOffNumericUpDown");
			this.AlarmOffNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.AlarmOffNumericUpDown.Name = "AlarmOffNumericUpDown";
			this.AlarmOffNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
			this.AlarmOffNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
			// 
			// AlarmOnNumericUpDown
			// 
			this.AlarmOnNumericUpDown.DecimalPlaces = 1;
			this.AlarmOnNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.AlarmOnNumericUpDown, "AlarmOnNumericUpDown");
			this.AlarmOnNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.AlarmOnNumericUpDown.Name = "AlarmOnNumericUpDown";
			this.AlarmOnNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
			this.AlarmOnNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
			// 
			// HysteresisNumericUpDown
			// 
			this.HysteresisNumericUpDown.DecimalPlaces = 1;
			this.HysteresisNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.HysteresisNumericUpDown, "HysteresisNumericUpDown");
			this.HysteresisNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.HysteresisNumericUpDown.Name = "HysteresisNumericUpDown";
			this.HysteresisNumericUpDown.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
			this.HysteresisNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
			// 
			// ThresholdNumericUpDown
			// 
			this.ThresholdNumericUpDown.DecimalPlaces = 1;
			this.ThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.ThresholdNumericUpDown, "ThresholdNumericUpDown");
			this.ThresholdNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.ThresholdNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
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
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.AlarmGroupBox);
			this.Name = "AlarmOutputControl";
			this.AlarmGroupBox.ResumeLayout(false);
			this.AlarmGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AlarmOffNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AlarmOnNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HysteresisNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ThresholdNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private Label ValueMaxLabel;
		private Label ValueMinLabel;
		private NumericUpDown HysteresisNumericUpDown;
		private NumericUpDown ThresholdNumericUpDown;
		private ComboBox SourceComboBox;
		private Label SourceLabel;
		private Label DifferenceLabel;
		private Label ModeLabel;
		private ComboBox NormallyComboBox;
		private ComboBox DifferenceModeComboBox;
		private NumericUpDown AlarmOffNumericUpDown;
		private NumericUpDown AlarmOnNumericUpDown;
		private UnitLabel ThresholdUnitLabel;
		private UnitLabel HysteresisUnitLabel;
		private GroupBox AlarmGroupBox;
	}
}
