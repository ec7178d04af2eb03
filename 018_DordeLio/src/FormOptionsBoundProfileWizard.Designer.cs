using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ConfigFile;
using System.Resources;

namespace DordeLio
{
	partial class FormOptionsBoundProfileWizard
	{
		private GroupBox groupBoxMeasureMode;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionsBoundProfileWizard));
			this.radioButtonBindToProfile2 = new System.Windows.Forms.RadioButton();
			this.radioButtonBindToProfile1 = new System.Windows.Forms.RadioButton();
			this.labelAssignTo = new System.Windows.Forms.Label();
			this.labelNumber = new System.Windows.Forms.Label();
			this.numericUpDownNumber = new System.Windows.Forms.NumericUpDown();
			this.checkBoxDeleteExisting = new System.Windows.Forms.CheckBox();
			this.buttonCreate = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.numericUpDownAtProfileSizeMin = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownAtProfileSize = new System.Windows.Forms.NumericUpDown();
			this.labelAtProfileSizeMin = new System.Windows.Forms.Label();
			this.labelPosAtProfileSize = new System.Windows.Forms.Label();
			this.radioButtonMeasureMode2Max = new System.Windows.Forms.RadioButton();
			this.radioButtonMeasureMode2Mean = new System.Windows.Forms.RadioButton();
			this.radioButtonMeasureMode2Min = new System.Windows.Forms.RadioButton();
			this.textBoxMeasureAreaName = new System.Windows.Forms.TextBox();
			this.labelMeasureAreaMode = new System.Windows.Forms.Label();
			this.labelMeasureAreaPrefix = new System.Windows.Forms.Label();
			this.comboBoxMeasureMode = new System.Windows.Forms.ComboBox();
			this.groupBoxMeasureMode = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAtProfileSizeMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAtProfileSize)).BeginInit();
			this.groupBoxMeasureMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButtonBindToProfile2
			// 
			resources.ApplyResources(this.radioButtonBindToProfile2, "radioButtonBindToProfile2");
			this.radioButtonBindToProfile2.Name = "radioButtonBindToProfile2";
			this.radioButtonBindToProfile2.TabStop = true;
			this.radioButtonBindToProfile2.UseVisualStyleBackColor = true;
			this.radioButtonBindToProfile2.CheckedChanged += new System.EventHandler(this.radioButtonBindToProfile_CheckedChanged);
			// 
			// radioButtonBindToProfile1
			// 
			resources.ApplyResources(this.radioButtonBindToProfile1, "radioButtonBindToProfile1");
			this.radioButtonBindToProfile1.Name = "radioButtonBindToProfile1";
			this.radioButtonBindToProfile1.TabStop = true;
			this.radioButtonBindToProfile1.UseVisualStyleBackColor = true;
			this.radioButtonBindToProfile1.CheckedChanged += new System.EventHandler(this.radioButtonBindToProfile_CheckedChanged);
			// 
			// labelAssignTo
			// 
			resources.ApplyResources(this.labelAssignTo, "labelAssignTo");
			this.labelAssignTo.Name = "labelAssignTo";
			// 
			// labelNumber
			// 
			resources.ApplyResources(this.labelNumber, "labelNumber");
			this.labelNumber.Name = "labelNumber";
			// 
			// numericUpDownNumber
			// 
			resources.ApplyResources(this.numericUpDownNumber, "numericUpDownNumber");
			this.numericUpDownNumber.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numericUpDownNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownNumber.Name = "numericUpDownNumber";
			this.numericUpDownNumber.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDownNumber.ValueChanged += new System.EventHandler(this.numericUpDownNumber_ValueChanged);
			// 
			// checkBoxDeleteExisting
			// 
			resources.ApplyResources(this.checkBoxDeleteExisting, "checkBoxDeleteExisting");
			this.checkBoxDeleteExisting.Name = "checkBoxDeleteExisting";
			this.checkBoxDeleteExisting.UseVisualStyleBackColor = true;
			// 
			// buttonCreate
			// 
			this.buttonCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonCreate, "buttonCreate");
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.UseVisualStyleBackColor = true;
			this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// numericUpDownAtProfileSizeMin
			// 
			resources.ApplyResources(this.numericUpDownAtProfileSizeMin, "numericUpDownAtProfileSizeMin");
			this.numericUpDownAtProfileSizeMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownAtProfileSizeMin.Name = "numericUpDownAtProfileSizeMin";
			this.numericUpDownAtProfileSizeMin.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// numericUpDownAtProfileSize
			// 
			this.numericUpDownAtProfileSize.DecimalPlaces = 1;
			this.numericUpDownAtProfileSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownAtProfileSize, "numericUpDownAtProfileSize");
			this.numericUpDownAtProfileSize.Name = "numericUpDownAtProfileSize";
			this.numericUpDownAtProfileSize.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numericUpDownAtProfileSize.ValueChanged += new System.EventHandler(this.numericUpDownAtProfileSize_ValueChanged);
			// 
			// labelAtProfileSizeMin
			// 
			resources.ApplyResources(this.labelAtProfileSizeMin, "labelAtProfileSizeMin");
			this.labelAtProfileSizeMin.Name = "labelAtProfileSizeMin";
			// 
			// labelPosAtProfileSize
			// 
			resources.ApplyResources(this.labelPosAtProfileSize, "labelPosAtProfileSize");
			this.labelPosAtProfileSize.Name = "labelPosAtProfileSize";
			// 
			// radioButtonMeasureMode2Max
			// 
			resources.ApplyResources(this.radioButtonMeasureMode2Max, "radioButtonMeasureMode2Max");
			this.radioButtonMeasureMode2Max.Name = "radioButtonMeasureMode2Max";
			this.radioButtonMeasureMode2Max.TabStop = true;
			this.radioButtonMeasureMode2Max.UseVisualStyleBackColor = true;
			// 
			// radioButtonMeasureMode2Mean
			// 
			resources.ApplyResources(this.radioButtonMeasureMode2Mean, "radioButtonMeasureMode2Mean");
			this.radioButtonMeasureMode2Mean.Name = "radioButtonMeasureMode2Mean";
			this.radioButtonMeasureMode2Mean.TabStop = true;
			this.radioButtonMeasureMode2Mean.UseVisualStyleBackColor = true;
			// 
			// radioButtonMeasureMode2Min
			// 
			resources.ApplyResources(this.radioButtonMeasureMode2Min, "radioButtonMeasureMode2Min");
			this.radioButtonMeasureMode2Min.Name = "radioButtonMeasureMode2Min";
			this.radioButtonMeasureMode2Min.TabStop = true;
			this.radioButtonMeasureMode2Min.UseVisualStyleBackColor = true;
			// 
			// textBoxMeasureAreaName
			// 
			resources.ApplyResources(this.textBoxMeasureAreaName, "textBoxMeasureAreaName");
			this.textBoxMeasureAreaName.Name = "textBoxMeasureAreaName";
			this.textBoxMeasureAreaName.TextChanged += new System.EventHandler(this.textBoxMeasureAreaName_TextChanged);
			// 
			// labelMeasureAreaMode
			// 
			resources.ApplyResources(this.labelMeasureAreaMode, "labelMeasureAreaMode");
			this.labelMeasureAreaMode.Name = "labelMeasureAreaMode";
			// 
			// labelMeasureAreaPrefix
			// 
			resources.ApplyResources(this.labelMeasureAreaPrefix, "labelMeasureAreaPrefix");
			this.labelMeasureAreaPrefix.Name = "labelMeasureAreaPrefix";
			// 
			// comboBoxMeasureMode
			// 
			this.comboBoxMeasureMode.FormattingEnabled = true;
			this.comboBoxMeasureMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxMeasureMode.Items"),
            resources.GetString("comboBoxMeasureMode.Items1"),
            resources.GetString("comboBoxMeasureMode.Items2"),
            resources.GetString("comboBoxMeasureMode.Items3"),
            resources.GetString("comboBoxMeasureMode.Items4"),
            resources.GetString("comboBoxMeasureMode.Items5")});
			resources.ApplyResources(this.comboBoxMeasureMode, "comboBoxMeasureMode");
			this.comboBoxMeasureMode.Name = "comboBoxMeasureMode";
			// 
			// groupBoxMeasureMode
			// 
			this.groupBoxMeasureMode.Controls.Add(this.radioButtonMeasureMode2Min);
			this.groupBoxMeasureMode.Controls.Add(this.radioButtonMeasureMode2Mean);
			this.groupBoxMeasureMode.Controls.Add(this.radioButtonMeasureMode2Max);
			resources.ApplyResources(this.groupBoxMeasureMode, "groupBoxMeasureMode");
			this.groupBoxMeasureMode.Name = "groupBoxMeasureMode";
			this.groupBoxMeasureMode.TabStop = false;
			// 
			// FormOptionsBoundProfileWizard
			// 
			this.AcceptButton = this.buttonCreate;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxMeasureMode);
			this.Controls.Add(this.textBoxMeasureAreaName);
			this.Controls.Add(this.labelMeasureAreaMode);
			this.Controls.Add(this.labelMeasureAreaPrefix);
			this.Controls.Add(this.comboBoxMeasureMode);
			this.Controls.Add(this.numericUpDownAtProfileSizeMin);
			this.Controls.Add(this.numericUpDownAtProfileSize);
			this.Controls.Add(this.labelAtProfileSizeMin);
			this.Controls.Add(this.labelPosAtProfileSize);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonCreate);
			this.Controls.Add(this.checkBoxDeleteExisting);
			this.Controls.Add(this.numericUpDownNumber);
			this.Controls.Add(this.labelNumber);
			this.Controls.Add(this.labelAssignTo);
			this.Controls.Add(this.radioButtonBindToProfile2);
			this.Controls.Add(this.radioButtonBindToProfile1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptionsBoundProfileWizard";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAtProfileSizeMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAtProfileSize)).EndInit();
			this.groupBoxMeasureMode.ResumeLayout(false);
			this.groupBoxMeasureMode.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private RadioButton radioButtonBindToProfile2;
		private RadioButton radioButtonBindToProfile1;
		private Label labelAssignTo;
		private Label labelNumber;
		private NumericUpDown numericUpDownNumber;
		private CheckBox checkBoxDeleteExisting;
		private Button buttonCreate;
		private Button buttonCancel;
		private NumericUpDown numericUpDownAtProfileSizeMin;
		private NumericUpDown numericUpDownAtProfileSize;
		private Label labelAtProfileSizeMin;
		private Label labelPosAtProfileSize;
		private RadioButton radioButtonMeasureMode2Max;
		private RadioButton radioButtonMeasureMode2Mean;
		private RadioButton radioButtonMeasureMode2Min;
		private TextBox textBoxMeasureAreaName;
		private Label labelMeasureAreaMode;
		private Label labelMeasureAreaPrefix;
		private ComboBox comboBoxMeasureMode;
	}
}
