/*
 * Dialog that edits a temperature range and a matching pair of voltage-like values, layered on
 * FormImagerOptions. The public fields are filled before showing. The Shown handler converts them
 * into the controls' display units and sets the control ranges. The OK click converts the control
 * values back into those fields, so callers read results only after OK. Temperatures are stored in
 * Celsius and shown as Fahrenheit when TemperatureUnit asks for it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DordeLio
{
	public class FormUncommittedDiagramRange : DordeLio.FormImagerOptions
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.NumericUpDown numericUpDownLowerTemp;
		private System.Windows.Forms.NumericUpDown numericUpDownUpperTemp;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.NumericUpDown numericUpDownLowerValue;
		private System.Windows.Forms.Label labelUpperValue;
		private System.Windows.Forms.Label labelLowerValue;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.NumericUpDown numericUpDownUpperValue;
		private System.Windows.Forms.Label labelUncommittedValue;
		private System.Windows.Forms.Label labelTemp;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public System.Resources.ResourceManager rm;

		/// <summary>
		/// Put into the title in parentheses; null or empty leaves the title placeholder blank.
		/// </summary>
		public string ValueName;
		/// <summary>
		/// The four temperatures are Celsius values; they are only converted for display and on OK.
		/// </summary>
		public float LowerTemp;
		public float UpperTemp;
		public float TempMin;
		public float TempMax;
		/// <summary>
		/// Stored in hundredths of the displayed value: 250 appears as 2.5 and is written back as
		/// 250.
		/// </summary>
		public UInt16 LowerVolts;
		public UInt16 UpperVolts;
		public DordeLio.Temperature.TUnit TemperatureUnit;

		public FormUncommittedDiagramRange()
		{
			//
			// Erforderlich für die Windows Forms-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUncommittedDiagramRange));
			this.numericUpDownLowerTemp = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownUpperTemp = new System.Windows.Forms.NumericUpDown();
			this.buttonOK = new System.Windows.Forms.Button();
			this.numericUpDownLowerValue = new System.Windows.Forms.NumericUpDown();
			this.labelUpperValue = new System.Windows.Forms.Label();
			this.labelLowerValue = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.numericUpDownUpperValue = new System.Windows.Forms.NumericUpDown();
			this.labelUncommittedValue = new System.Windows.Forms.Label();
			this.labelTemp = new System.Windows.Forms.Label();
			this.labelTitle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerTemp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpperTemp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpperValue)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDownLowerTemp
			// 
			this.numericUpDownLowerTemp.DecimalPlaces = 1;
			this.numericUpDownLowerTemp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownLowerTemp, "numericUpDownLowerTemp");
			this.numericUpDownLowerTemp.Name = "numericUpDownLowerTemp";
			// 
			// numericUpDownUpperTemp
			// 
			this.numericUpDownUpperTemp.DecimalPlaces = 1;
			this.numericUpDownUpperTemp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownUpperTemp, "numericUpDownUpperTemp");
			this.numericUpDownUpperTemp.Name = "numericUpDownUpperTemp";
			this.numericUpDownUpperTemp.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// numericUpDownLowerValue
			// 
			this.numericUpDownLowerValue.DecimalPlaces = 1;
			this.numericUpDownLowerValue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownLowerValue, "numericUpDownLowerValue");
			this.numericUpDownLowerValue.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownLowerValue.Name = "numericUpDownLowerValue";
			// 
			// labelUpperValue
			// 
			resources.ApplyResources(this.labelUpperValue, "labelUpperValue");
			this.labelUpperValue.Name = "labelUpperValue";
			// 
			// labelLowerValue
			// 
			resources.ApplyResources(this.labelLowerValue, "labelLowerValue");
			this.labelLowerValue.Name = "labelLowerValue";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// numericUpDownUpperValue
			// 
			this.numericUpDownUpperValue.DecimalPlaces = 1;
			this.numericUpDownUpperValue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDownUpperValue, "numericUpDownUpperValue");
			this.numericUpDownUpperValue.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownUpperValue.Name = "numericUpDownUpperValue";
			this.numericUpDownUpperValue.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// labelUncommittedValue
			// 
			resources.ApplyResources(this.labelUncommittedValue, "labelUncommittedValue");
			this.labelUncommittedValue.Name = "labelUncommittedValue";
			// 
			// labelTemp
			// 
			resources.ApplyResources(this.labelTemp, "labelTemp");
			this.labelTemp.Name = "labelTemp";
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			// 
			// FormUncommittedDiagramRange
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelTemp);
			this.Controls.Add(this.labelUncommittedValue);
			this.Controls.Add(this.numericUpDownLowerTemp);
			this.Controls.Add(this.numericUpDownUpperTemp);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.numericUpDownLowerValue);
			this.Controls.Add(this.labelUpperValue);
			this.Controls.Add(this.labelLowerValue);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.numericUpDownUpperValue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormUncommittedDiagramRange";
			this.Shown += new System.EventHandler(this.FormUncommittedDiagramRange_Shown);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpperTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpperValue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FormUncommittedDiagramRange_Shown(object sender, System.EventArgs e)
		{
			bool fahrenheit = (TemperatureUnit == Temperature.TUnit.Fahrenheit);
			float tmin, tmax, tlower, tupper;

			// The title text from resources serves as a format string, and its placeholder
			// receives the value name.
			labelTitle.Text = String.Format(labelTitle.Text, ((ValueName == null || ValueName.Length == 0) ? "" : 
				(" (" + ValueName + ")")));

			if (fahrenheit)
				tmin = TempMin * 1.8f + 32f;
			else
				tmin = TempMin;
			// Both temperature controls get the same TempMin..TempMax span, for example 20 °C
			// becoming 68 °F. The ranges are set before the values are assigned below.
			numericUpDownLowerTemp.Minimum = (decimal)tmin;

			if (fahrenheit)
				tmax = TempMax * 1.8f + 32f;
			else
				tmax = TempMax;
			numericUpDownLowerTemp.Maximum = (decimal)tmax;
			if (fahrenheit)
				tlower = TempMin * 1.8f + 32f;
			else
				tlower = TempMin;
			numericUpDownUpperTemp.Minimum = (decimal)tlower;
			if (fahrenheit)
				tupper = TempMax * 1.8f + 32f;
			else
				tupper = TempMax;
			numericUpDownUpperTemp.Maximum = (decimal)tupper;

			SetNumericUpDown(numericUpDownLowerValue, (decimal)((float)LowerVolts / 100));
			SetNumericUpDown(numericUpDownUpperValue, (decimal)((float)UpperVolts / 100));

			if (fahrenheit)
				tlower = (LowerTemp * 1.8f + 32f);
			else
				tlower = LowerTemp;
			SetNumericUpDown(numericUpDownLowerTemp, (decimal)(tlower));
			if (fahrenheit)
				tupper = UpperTemp * 1.8f + 32f;
			else
				tupper = UpperTemp;
			SetNumericUpDown(numericUpDownUpperTemp, (decimal)(tupper));
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			const int factor = 100;
			// The controls allow at most 10 with one decimal, so results stay within 0..1000.
			LowerVolts = Decimal.ToUInt16(numericUpDownLowerValue.Value * (decimal)factor);
			UpperVolts = Decimal.ToUInt16(numericUpDownUpperValue.Value * (decimal)factor);

			if (TemperatureUnit == Temperature.TUnit.Fahrenheit)
				LowerTemp = (float)(((double)(Decimal.ToSingle(numericUpDownLowerTemp.Value)) - 32) * 5 / 9);
			else
				LowerTemp = Decimal.ToSingle(numericUpDownLowerTemp.Value);
			if (TemperatureUnit == Temperature.TUnit.Fahrenheit)
				UpperTemp = (float)(((double)(Decimal.ToSingle(numericUpDownUpperTemp.Value)) - 32) * 5 / 9);
			else
				UpperTemp = Decimal.ToSingle(numericUpDownUpperTemp.Value);
		}
	}
}
