/*
 * Holds display strings for unit suffixes, used for example by Temperature, which appends Celsius
 * or Fahrenheit to formatted values. The constructor sets every field to an empty string, so a
 * fresh instance adds no suffix. ReadStrings then loads each field from a ResourceManager under a
 * key made from the "Str_Unit" prefix and the field's meaning. The fields are public and mutable,
 * so every holder of a shared instance sees strings loaded later.
 */
namespace DordeLio
{
	public class Units
	{
		public string Celsius;
		public string Fahrenheit;
		public string Hertz;
		public string MilliSeconds;
		public string Seconds;
		public string Minutes;
		public string Hours;
		public string Days;
		public string Day;
		public string Week;
		public string Weeks;
		public string Year;
		public string Years;
		public string KByte;
		public string MByte;
		public string GByte;
		public string Meter;
		public string CentiMeter;
		public string MilliMeter;
		public string Volt;
		public string MilliVolt;
		public string Ampere;
		public string MilliAmp;
		public string MicroAmp;
		public string Pixel;
		public string Lines;

		public Units()
		{
			Celsius="";
			Fahrenheit="";
			Hertz="";
			MilliSeconds="";
			Seconds="";
			Minutes="";
			Hours="";
			Days="";
			Day="";
			Week="";
			Weeks="";
			Year="";
			Years="";
			KByte="";
			MByte="";
			GByte="";
			Meter="";
			CentiMeter="";
			MilliMeter="";
			Volt="";
			MilliVolt="";
			Ampere="";
			MilliAmp="";
			MicroAmp="";
			Pixel="";
			Lines="";
		}

		/// <summary>
		/// ResourceManager.GetString uses the current UI culture and returns null for a missing
		/// key, so a field can turn from "" into null here.
		/// </summary>
		public void ReadStrings(System.Resources.ResourceManager rm)
		{
			Celsius = rm.GetString("Str_UnitCelsius");
			Fahrenheit = rm.GetString("Str_UnitFahrenheit");
			Hertz = rm.GetString("Str_UnitHertz");
			MilliSeconds = rm.GetString("Str_UnitMilliSeconds");
			Seconds = rm.GetString("Str_UnitSeconds");
			Minutes = rm.GetString("Str_UnitMinutes");
			Hours = rm.GetString("Str_UnitHours");
			Days = rm.GetString("Str_UnitDays");
			Day = rm.GetString("Str_UnitDay");
			Week = rm.GetString("Str_UnitWeek");
			Weeks = rm.GetString("Str_UnitWeeks");
			Year = rm.GetString("Str_UnitYear");
			Years = rm.GetString("Str_UnitYears");
			KByte = rm.GetString("Str_UnitKByte");
			MByte = rm.GetString("Str_UnitMByte");
			GByte = rm.GetString("Str_UnitGByte");
			Meter = rm.GetString("Str_UnitMeter");
			CentiMeter = rm.GetString("Str_UnitCentiMeter");
			MilliMeter = rm.GetString("Str_UnitMilliMeter");
			Volt = rm.GetString("Str_UnitVolt");
			MilliVolt = rm.GetString("Str_UnitMilliVolt");
			Ampere = rm.GetString("Str_UnitAmpere");
			MilliAmp = rm.GetString("Str_UnitMilliAmp");
			MicroAmp = rm.GetString("Str_UnitMicroAmp");
			Pixel = rm.GetString("Str_UnitPixel");
			Lines = rm.GetString("Str_UnitLines");
		}

	}
}
