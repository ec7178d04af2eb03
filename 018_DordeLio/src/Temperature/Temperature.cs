/*
 * Holds one temperature plus display settings and renders it as text. The number is kept in
 * unitInternal, which every constructor sets to Celsius, and is converted to unitOutput only while
 * formatting. FormatString is rebuilt by CreateFormatString whenever decimals or separator
 * settings change, and each constructor calls it last. Both ToString overloads and Format go
 * through FormatTemp. Format restores the stored value afterwards, while ToString(float, bool)
 * keeps the value and unit flag it was given.
 */
using System;

namespace DordeLio.Temperature
{
	#region Declaration
	public class Temperature
	{
		private float temp;
		/// <summary>
		/// Composite pattern: the value goes in {0} and the unit suffix, or "", in {1}.
		/// </summary>
		string FormatString;

		private string FormatTemp()
		{
			// In ADU mode the value is truncated to int with no unit, range check or separator
			// swap: 1234.7 gives "1234".
			if (!showADUs)
			{
				// Values that fail this check format as "". With no range, anything at or below
				// -100 is blank. With a range of 20..40, an absolute value must lie in 20..40 and
				// a difference in -20..20. The comparison uses the internal-unit value.
				if ((tempRange == null && temp > -100) || (tempRange != null && ((!isDiff && temp >= tempRange.Min && temp <= tempRange.Max) || (isDiff && temp >= -(tempRange.Max - tempRange.Min) && temp <= (tempRange.Max - tempRange.Min)))))
				{
					string t;
					if (unitInternal == TUnit.Celsius)
					{
						// Differences scale by 1.8 with no offset: a 10 °C difference prints as
						// 18, while an absolute 10 °C prints as 50 °F.
						if (unitOutput == TUnit.Celsius)
							t = string.Format(FormatString, temp, showUnit ? units.Celsius : "");
						else
							t = string.Format(FormatString, isDiff ? (float)(temp*(double)1.8f) : (float)(temp*(double)1.8f+32d), showUnit ? units.Fahrenheit : "");
					}
					else
					{
						// Fahrenheit input is converted back the same way: absolute 50 gives 10
						// and a difference of 18 gives 10.
						if (unitOutput == TUnit.Celsius)
							t = string.Format(FormatString, isDiff ? (float)(temp*5d/9d) : (float)((temp-32d)*5d/9d), showUnit ? units.Celsius : "");
						else
							t = string.Format(FormatString, (float)temp, showUnit ? units.Fahrenheit : "");
					}

					// The current culture may emit "." or ","; both are mapped to "," first, then
					// to the chosen separator, so "12.5" becomes "12;5" with ";".
					if (decimalSeperatorIsUsedDefined)
						t = t.Replace(".",",").Replace(",",decimalSeperator);

					return t;
				}
				else
					return "";
			}
			else
				return string.Format("{0}", (int)temp);
		}

		private void CreateFormatString()
		{
			// decimals = 2 yields "{0:##0.00}{1}", so 3.14159 renders as "3.14" plus unit.
			int d = decimals;
			string s = "";
			while (d-- != 0)
				s +="0";
			FormatString = "{0:##0."+s+"}"+"{1}";
		}

		#region Common fields
		private TUnit unitOutput;
		private TUnit unitInternal;
		private bool showUnit;
		private bool showADUs;
		private bool isDiff;
		private Units units;
		private short decimals;
		/// <summary>
		/// Null means no range, which switches FormatTemp to the -100 cutoff.
		/// </summary>
		private Range tempRange=null;
		private string decimalSeperator;
		private bool decimalSeperatorIsUsedDefined;
		#endregion

		/// <summary>
		/// Copies every setting; the range is copied into a new object so the two instances do not
		/// share it.
		/// </summary>
		public Temperature(Temperature t)
		{
			this.temp = t.temp;
			this.unitOutput = t.unitOutput;
			this.unitInternal = t.unitInternal;
			this.showUnit = t.showUnit;
			this.showADUs = t.showADUs;
			this.isDiff = t.isDiff;
			this.units = t.units;
			this.decimals = t.decimals;
			if (t.tempRange != null)
				this.tempRange = new Range(t.tempRange);
			this.decimalSeperator = t.decimalSeperator;
			this.decimalSeperatorIsUsedDefined = t.decimalSeperatorIsUsedDefined;
			CreateFormatString();
		}

		/// <summary>
		/// Output unit and separator settings come from the application configuration; the value
		/// starts at 0 °C.
		/// </summary>
		public Temperature(Units _units, DordeLio.ConfigAppl.Config appl)
		{
			this.temp = 0;
			this.unitOutput = appl.Settings.TemperatureUnit;
			this.unitInternal = TUnit.Celsius;
			this.showUnit = true;
			this.showADUs = false;
			this.isDiff = false;
			this.units = _units;
			this.decimals = 1;
			this.tempRange = null;
			this.decimalSeperator = appl.Settings.CSVExport.DecimalSeperator;
			this.decimalSeperatorIsUsedDefined = appl.Settings.CSVExport.DecimalSeperatorIsUserDefined;
			CreateFormatString();
		}

		public Temperature(Units _units, float _temp, TUnit _unit)
		{
			this.temp = _temp;
			this.unitOutput = _unit;
			this.unitInternal = TUnit.Celsius;
			this.showUnit = true;
			this.showADUs = false;
			this.isDiff = false;
			this.units = _units;
			this.decimals = 1;
			this.tempRange = null;
			// "," is stored but ignored until DecimalSeperatorIsUserDefined is set true.
			this.decimalSeperator = ",";
			this.decimalSeperatorIsUsedDefined = false;
			CreateFormatString();
		}

		public Temperature(Units _units, float _temp, TUnit _unit, bool _showADUs)
		{
			this.temp = _temp;
			this.unitOutput = _unit;
			this.unitInternal = TUnit.Celsius;
			this.showUnit = true;
			this.showADUs = _showADUs;
			this.isDiff = false;
			this.units = _units;
			this.decimals = 1;
			this.tempRange = null;
			this.decimalSeperator = ",";
			this.decimalSeperatorIsUsedDefined = false;
			CreateFormatString();
		}

		public Temperature(Units _units, TUnit _unit, bool _showADUs)
		{
			this.temp = 0;
			this.unitOutput = _unit;
			this.unitInternal = TUnit.Celsius;
			this.showUnit = true;
			this.showADUs = _showADUs;
			this.isDiff = false;
			this.units = _units;
			this.decimals = 1;
			this.tempRange = null;
			this.decimalSeperator = ",";
			this.decimalSeperatorIsUsedDefined = false;
			CreateFormatString();
		}

		public Temperature(Units _units)
		{
			this.temp = 0;
			this.unitOutput = TUnit.Celsius;
			this.unitInternal = TUnit.Celsius;
			this.showUnit = true;
			this.showADUs = false;
			this.isDiff = false;
			this.units = _units;
			this.decimals = 1;
			this.tempRange = null;
			this.decimalSeperator = ",";
			this.decimalSeperatorIsUsedDefined = false;
			CreateFormatString();
		}

		/// <summary>
		/// Formats a value without disturbing the stored one, by swapping temp in and restoring it.
		/// </summary>
		public string Format(float _temp)
		{
			float oldTemp = temp;
			temp = _temp;
			string s=this.FormatTemp();
			temp = oldTemp;
			return s;
		}

		public bool ShowADUs
		{
			set
			{
				showADUs=value;
			}
			get
			{
				return showADUs;
			}
		}

		public bool ShowUnit
		{
			set
			{
				showUnit=value;
			}
			get
			{
				return showUnit;
			}
		}

		public bool IsDifference
		{
			set
			{
				isDiff=value;
			}
			get
			{
				return isDiff;
			}
		}

		/// <summary>
		/// Raw value in the internal unit, with no conversion on get or set.
		/// </summary>
		public float TempF
		{
			get
			{
				return temp;
			}
			set
			{
				temp = (value);
			}
		}

		public TUnit Unit
		{
			get
			{
				return unitOutput;
			}
			set
			{
				unitOutput = value;
			}
		}

		/// <summary>
		/// Changing this reinterprets the stored number; it does not convert it.
		/// </summary>
		public TUnit UnitInternal
		{
			get
			{
				return unitInternal;
			}
			set
			{
				unitInternal = value;
			}
		}

		public short Decimal
		{
			get
			{
				return decimals;
			}
			set
			{
				decimals = value;
				this.CreateFormatString();
			}
		}

		/// <summary>
		/// Both accessors copy, so callers cannot change the stored range through the object they
		/// hold.
		/// </summary>
		public Range TempRange
		{
			get
			{
				if (tempRange != null)
					return new Range(tempRange);
				else
					return null;
			}
			set
			{
				if (value != null)
					tempRange = new Range(value);
				else
					tempRange = null;
			}
		}

		public bool DecimalSeperatorIsUserDefined
		{
			get
			{
				return this.decimalSeperatorIsUsedDefined;
			}
			set
			{
				this.decimalSeperatorIsUsedDefined = value;
				this.CreateFormatString();
			}
		}

		public string DecimalSeperator
		{
			get
			{
				return this.decimalSeperator;
			}
			set
			{
				this.decimalSeperator = value;
				this.CreateFormatString();
			}
		}

		#endregion

		#region Advanced functions

		/// <summary>
		/// Unlike Format, this keeps the passed value and unit flag for later calls.
		/// </summary>
		public string ToString(float TempF, bool ShowUnit)
		{
			temp = TempF;
			showUnit = ShowUnit;
			return FormatTemp();
		}

		public override string ToString()
		{
			return FormatTemp();
		}
		#endregion

	}
}
