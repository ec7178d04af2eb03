/*
 * Holds the calibration data of one camera, read from and written to Cali-<serial>.xml. For each
 * optics entry it keeps temperature ranges, and for each range the allowed frame rates. Load
 * repairs older data: it fills the radial-distortion coefficients and the extended temperature
 * limits. Most lookups first find the optics entry with GetOpticsIndex and then the range with
 * GetTempRangeIndex, matching by exact values. They report a miss as -1, 0 or null instead of
 * throwing. Load must run before any lookup, because the data field is null until then.
 */
using System;
using System.Xml.Serialization;


namespace DordeLio.ConfigCali
{
	
	/// <summary>
	/// A single allowed frame rate, stored with its display text.
	/// </summary>
	public class Framerate
	{
		public ushort		FR;
		public string		FRText;

		public Framerate ()
		{
			FR = 0;
			FRText = null;
		}

	}

	/// <summary>
	/// One calibrated temperature range. A value of -100 in TempLoExt or TempHiExt means the
	/// extended limit is unset. Config.Load replaces that marker with a real limit.
	/// </summary>
	public class TemperatureRange
	{
		public ushort	Fid;			// FlagID
		public ushort	Skim;			// IR-Format Skim, Hight + Width
		public ushort	SkimRatio;
		public float	TempLo;
		public float	TempHi;
		public float	TempLoExt;
		public float	TempHiExt;
		/// <summary>
		/// Null means no frame-rate list. GetFramerateIndex then reports no match, while
		/// ValidateTempRangeIndex treats the range as valid.
		/// </summary>
		public Framerate[]			Framerates;			// DEV-1219
		public ushort	Decimal;						// DEV-1128
		public TemperatureTableParams	TableParams;	// DEV-1000

		public TemperatureRange()
		{
			SkimRatio = 0;
			Skim   = 0;
			Fid    = 0;
			TempHiExt = -100;
			TempLoExt = -100;
			TempHi = -100;
			TempLo = -100;
			Framerates   = null;
			Decimal      = 1;
			TableParams = new TemperatureTableParams();
		}
	}

	public class DCF
	{
		public float	Pos;
		public float	Val;

		public DCF()
		{
		}
	}


	/// <summary>
	/// Calibration data for one lens. RadialDistortion, RadialDistortion0 and RadialDistortion2 are
	/// older coefficients that Config.Load copies into Rdc when Rdc.k1 is 0.
	/// </summary>
	public class OpticsDef
	{
		public		OpticsId			OptId;					// Intern
		public		int					FOV;
		public		FocusId				Focus;
		public		int					SerNo;
		public		string				Text;
		public		double				RadialDistortion;		// Deprecated
		public		double				RadialDistortion0;		// DEV-1041 ergaenzt
		public		double				RadialDistortion2;		// DEV-1041 ergaenzt
		public		RDC					Rdc;
		public		bool				SamplePointCali;		// NUR [0]	// Intern

		public bool IsG7
		{
			// True when the text begins or ends with G7. A null text gives false, and an empty
			// text never matches.
			get { return Text != null && (Text.StartsWith("G7") || Text.EndsWith("G7")); }
		}

		public bool IsDDG
		{
			get { return Text != null && (Text.StartsWith("DDG") || Text.EndsWith("DDG")); }
		}

		public TemperatureRange[]	TempRanges;
		public DCF[]				DistanceCorrectionTable;
		public TFusion				Fusion;				// Intern

		public OpticsDef()
		{
			OptId = OpticsId.Unknown;
			Focus   = FocusId.Unknown;
			Text    = "";

			// Every new optics entry gets three ranges. The loop below clears Fid, Skim and
			// SkimRatio on each one, and the ranges then receive the defaults -20..100, 0..250 and
			// 150..900.
			TempRanges    = new TemperatureRange[3] {
                                new TemperatureRange(),	// [0]
                                new TemperatureRange(),	// [1]
                                new TemperatureRange()	// [2]
                            };
            TempRanges[0].Fid  = 0; 
			TempRanges[0].Skim = 0;
			TempRanges[0].SkimRatio = 0;
			TemperatureRange temp_range;
			int i=0;
			do
			{
                TemperatureRange[] temp_ranges = TempRanges;
				TemperatureRange tr = temp_ranges[i];
				tr.Fid  = 0; 
				tr.Skim = 0;
				tr.SkimRatio = 0;
				++i;
			}
			while (i<3);
			;
			TemperatureRange[] tmp = this.TempRanges;
			temp_range	  = tmp[0];
			temp_range.TempLo = -20;
			temp_range.TempHi = 100;
			temp_range	  = tmp[1];
			temp_range.TempLo = 0;
			temp_range.TempHi = 250;
			temp_range	  = tmp[2];
			temp_range.TempLo = 150;
			temp_range.TempHi = 900;
			;
			DistanceCorrectionTable = null;

			// -1 marks the coefficient as unset. Config.Load checks for exactly -1 before it uses
			// RadialDistortion0 or RadialDistortion.
			RadialDistortion        = -1;
			RadialDistortion0       = -1;
			RadialDistortion2       = 0.0;
			Rdc                     = new RDC();
			SamplePointCali         = false;	// Intern

// Definition für Fusion-Modul                                                       // Intern
			Fusion.Dist = 3.4f;
			Fusion.X0   = 0.200f;
			Fusion.Y0   = 0.140f;
			Fusion.X1   = 0.860f;
			Fusion.Y1   = 0.800f;
		}
	}

	
	public class MainSection
	{
		public ushort		TecA;
		public ushort		TecB;
		public ushort		TecC;
		public ushort		TecD;
		public double		TempTEC_Step;
		public double		TempTEC_AutoOffset;
		public double		TempTECOffset;
		public double		TempTECGain;
		public double		TempFlagOffset;
		public double		TempChipFactor;
		public double		TempChipOffset;
		public double		TempBoxOffset;
		public double		TempOpticsOffset;
		public double		TempProcOffset;
		public double		TempHouseOffset;
		public double		PifInOffset;
		public double		PifInGain;
		public double		PifOutOffset;
		public double		PifOutGain;

		public ushort		AddedOffset;			// Intern
		// 1.13.6 Hinzufügung
		public double		BindTempChipToTempFlagOffset;
		public ushort		FlagCycles;
		public ushort		FlagCycles_Ignore;
		public bool			FlagCycles_Reduced;
		public VisOpticsDef VisOptics;
		// Ende1.13.6 Hinzufügung
		public OpticsId		Optics;				// Intern
		public Single		AlphaLowTemp;		// DEV-775
		public Single		AlphaLowFactor;		// DEV-775
		public Single		TBoxTAmbDiff;		// Intern (Debug)
		public MainSection()
		{
			TecA                   = 3400;
			TecB                   = 400;
			TecC                   = 400;
			TecD                   = 120;
			TempTEC_Step           = 5;
			TempTEC_AutoOffset     = 15;
			TempTECOffset          = 294.5;
			TempTECGain            = 13.055;
			TempFlagOffset         = 0.0;
			TempChipFactor         = 1.0;
			TempChipOffset         = 0.0;
			TempBoxOffset          = 0.0;
			TempOpticsOffset       = 0.0;
			TempProcOffset         = 0.0;
			TempHouseOffset        = 0.0;
			PifInOffset            = 0.0;
			PifInGain              = 1.0;
			PifOutOffset           = 0.0;
			PifOutGain             = 1.0;
			AddedOffset            = 0;
			BindTempChipToTempFlagOffset = 0.8;
			FlagCycles             = 10;
			FlagCycles_Ignore      = 2;

			VisOptics.FOVX         = 56.4f;
			VisOptics.FOVY         = 43.9f;
			VisOptics.DX           = 0.0160f;
			VisOptics.DY           = -0.0205f;
			VisOptics.ResX         = 640;
			VisOptics.ResY         = 480;

			Optics                 = OpticsId.Unknown;
			AlphaLowTemp           = 23;
			AlphaLowFactor         = 1;
			TBoxTAmbDiff           =  5;
			FlagCycles_Reduced     = false;  // Muss für jede Optik initialisiert werden
		} 

		/// <summary>
		/// Lowers FlagCycles at most once, until FlagCycles_Reduced is cleared again, for example
		/// by Config.Load. With a frame rate of 0 nothing changes and the result is false.
		/// Otherwise the reduction is marked done and the result is true, even when nothing needed
		/// lowering. Worked example with FlagCycles 10: a frame rate of 6 gives FlagCycles 6 and
		/// FlagCycles_Ignore 1, a rate of 9 gives 9 and 4, and a rate of 20 leaves both values
		/// unchanged.
		/// </summary>
		public bool ReduceFlagCycles(ushort Framerate)
		{
			//  set FlagCycles to possible value
			
			if (!FlagCycles_Reduced && Framerate != 0)
			{
				FlagCycles_Reduced = true;
				if (Framerate < FlagCycles)
				{
					FlagCycles = Framerate;
					// Rates up to 8 ignore one cycle, and higher rates ignore half the rate.
					// Integer division rounds down, so a rate of 9 gives 4.
					FlagCycles_Ignore = (ushort)((Framerate <= 8u) ? 1 : (Framerate / 2));
				}
				return true;
			}
			return false;
		}
	}


	public class TemperatureSection
	{
		public OpticsDef[]	Optics;

		public TemperatureSection()
		{
			// The default holds a single optics entry with a 30° field of view.
			Optics = new OpticsDef[1] {new OpticsDef()};
            OpticsDef[] tmp = Optics;
			tmp[0].FOV = 30;
			tmp[0].SerNo = 0;
		}
	}

	[Serializable()]
	public class CaliData
	{
		public MainSection			Main;
		public TemperatureSection	Temperature;

		public CaliData()
		{
			Main		= new MainSection();
			Temperature = new TemperatureSection();
		}
	}

	public class Config:ConfigFile.ConfigBase
	{
		CaliData	data;

		/// <summary>
		/// The file name carries the serial number, so each camera has its own calibration file,
		/// for example Cali-1234.xml in path.
		/// </summary>
		public Config(string path, ulong SerialNumber):base(System.IO.Path.Combine(path, String.Format("Cali-{0}.xml", SerialNumber)))
		{
		}

		public MainSection Main
		{
			get { return data.Main; }
			set { data.Main = value; }
		}

		public TemperatureSection Temperature
		{
			get { return data.Temperature; }
			set { data.Temperature = value; }
		}

		public void Save()
		{
			SaveData(data);
		}


		/// <summary>
		/// Reads the file, or falls back to defaults, then fills in derived values for every optics
		/// entry and range. Finally it clears FlagCycles_Reduced so that ReduceFlagCycles can act
		/// again.
		/// </summary>
		public void Load()
		{
			// Load 
			CaliData	loaded_data = (CaliData)LoadData(typeof(CaliData));
			float 		h,l;
			float		ExtHi,ExtLo;
			TemperatureRange			tr;

			data = loaded_data;

			if (loaded_data==null)
			{
				data = new CaliData();
			}

			// 1.2.20 change:  	if (data.Temperature.Optics!=null)  ==>  always true bacause of constructor TemperatureSection()
			int i = 0;
			// The do-while loops run only after this length check, so an empty Optics array is
			// never indexed.
			if (0 < data.Temperature.Optics.Length)
			{
				do
				{
                    OpticsDef optics = data.Temperature.Optics[i];
                    RDC rdc = optics.Rdc;
					// The Rdc coefficients are filled from the older fields only while k1 is still
					// 0. RadialDistortion0 and RadialDistortion2 take priority, and
					// RadialDistortion is used only when RadialDistortion0 is -1.
					if (rdc.k1==0.0)
					{
						if (optics.RadialDistortion0 != -1)
						{
							rdc.k1 = optics.RadialDistortion0;
							rdc.k2 = optics.RadialDistortion2;
						}
						else if (optics.RadialDistortion != -1)
						{
							rdc.k1 = optics.RadialDistortion;
						}
					}

                    TemperatureRange[] temp_ranges = optics.TempRanges;
					// 1.2.20 change:  if (temp_ranges!=null)  ==>  always true bacause of constructor OpticsDef()
					int j = 0;
					if (0 < temp_ranges.Length)
					{
						do
						{
							tr = temp_ranges[j];

							l = tr.TempLoExt;
							// An unset lower extension takes TempLo. A set one becomes the smaller
							// of itself and TempLo, so the extended range always covers the normal
							// one. For TempLo 150 and TempLoExt 160 the result is 150.
							if (l==-100) ExtLo = tr.TempLo;
							else
							{
								h = tr.TempLo;
								if (l < h)
								{
									ExtLo = l;
								}
								else
								{
									ExtLo = h;
								}
							}
							tr.TempLoExt = ExtLo;

							l = tr.TempHiExt;
							// An unset upper extension becomes the larger of TempHi and 1500. For
							// the default range 150..900 with both extensions unset, this gives an
							// extended range of 150..1500.
							if (l==-100)
							{
								h = tr.TempHi;
								if (1500f > h)
								{
									ExtHi = 1500f;
								}
								else
								{
									ExtHi = h;
								}
							}
							else
							{
								h = tr.TempHi;
								if (h < l)
								{
									ExtHi = l;
								}
								else
								{
									ExtHi = h;
								}
							}
							tr.TempHiExt = ExtHi;

							++j;
						}
						while (j < temp_ranges.Length);
					}
					++i;
				}
				while (i < data.Temperature.Optics.Length);
			}

			data.Main.FlagCycles_Reduced = false;
		}



		// Hilfsmethoden. Das meiste muesste nichtmal von ausserhalb zugreifbar sein!
		// 1.2.20 Änderung Rückgabewert 

		public int GetOpticsIndex(OPTICS Optics)
		{
		    // Finds the first entry whose FOV matches and whose text matches too. Null and empty
		    // text count as equal. The result is -1 when nothing matches.
		    foreach (OpticsDef optics in data.Temperature.Optics)
        	{
            	if (optics.FOV == Optics.Fov &&
                	((optics.Text == null || optics.Text.Length == 0) && 
						(Optics.Text == null || Optics.Text.Length == 0) ||
						(optics.Text == Optics.Text)))
            	{
                	return Array.IndexOf(data.Temperature.Optics, optics);
            	}
        	}
        	return -1;
		}


		/// <summary>
		/// An index out of range is caught, and the method returns null.
		/// </summary>
		public OPTICS GetOptics(int Index)
		{
			try
			{
				OpticsDef optdef = data.Temperature.Optics[Index];
				OPTICS optics = new OPTICS(optdef.FOV, optdef.OptId, optdef.Text);
				return optics;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Range matching uses exact float equality on both limits, so it finds only a Range whose
		/// values equal the stored TempLo and TempHi. Extended limits are not considered.
		/// </summary>
		public int GetTempRangeIndex(OPTICS Optics, Range TempRange)
		{
			int	i;

			int optics_index = GetOpticsIndex(Optics);
			if (optics_index>=0)
			{
				var optdef = data.Temperature.Optics[optics_index];
				
				/* 1.7.13 Hinzugefügt */
				TemperatureRange[] temperature_ranges2 = optdef.TempRanges;
				TemperatureRange temp_ranges;

				int l;

				i      = 0;
				l      = temperature_ranges2.Length;
				if (0 < l)
				{
					float range_min = TempRange.Min;
					do
					{
						temp_ranges = temperature_ranges2[i];
						if ( temp_ranges.TempLo==range_min && temp_ranges.TempHi==TempRange.Max)
						{
							return i;
						}
						++i;
					}
					while (i < l);
				}
				/* Ende 1.7.13 Hinzugefügt */
			}
			return -1;
		}

		/// <summary>
		/// An unknown optics gives index -1, which throws inside the try block, so the method
		/// returns null. An out-of-range Index also returns null.
		/// </summary>
		public Range GetTempRange(OPTICS Optics, int Index)
		{
			try
			{
				TemperatureRange rangedef = data.Temperature.Optics[GetOpticsIndex(Optics)].TempRanges[Index];
				Range range = new Range(rangedef.TempLo, rangedef.TempHi);
				return range;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public Range GetExtendedTempRange(OPTICS Optics, int Index)
		{
			try
			{
				TemperatureRange rangedef = data.Temperature.Optics[GetOpticsIndex(Optics)].TempRanges[Index];
				Range range = new Range(rangedef.TempLoExt, rangedef.TempHiExt);
				return range;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the smallest TempLo and the largest TempHi across every range of every optics
		/// entry. With only the default data the result is -20..900. If there are no ranges at all,
		/// the seed values 1e6 and -1e6 are returned unchanged.
		/// </summary>
		public Range GetTempRange_OverAll()	/* 1.5.14 Hinzugefügt */
		{
			int			i, j;
			float		min, max;
			float		l, r;
			TemperatureRange	tr;
			TemperatureRange[] temperature_ranges;
			OpticsDef[] optics;

			try
			{
		    	optics   = data.Temperature.Optics;
				min      = 1e6f;
				max      = -1e6f;
				for (i=0; i<optics.Length; ++i)
				{
					temperature_ranges  = optics[i].TempRanges;
					for (j=0; j<temperature_ranges.Length; ++j)
					{
						tr   = temperature_ranges[j];
						r    = tr.TempLo;
						if (min < r)
						{
							l = min;
						}
						else
						{
							l = r;
						}
						min  = l;

						r    = tr.TempHi;
						if (max > r) 
						{
							l = max;
						}
						else
						{
							l = r;
						}
						max  = l;
					}
				}
				return new Range(min, max);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Finds the same span as the overload above, but only for one optics entry. The result is
		/// null when the optics entry isn't found.
		/// </summary>
		public Range GetTempRange_OverAll(OPTICS Optics)	/* Neu 1.5.14 DEV-767 */
		{
			int		j;
			float   min, max;
			float   l, r;
			TemperatureRange	tr;
			TemperatureRange[] temperature_ranges;
			int		optics_index;

			try
			{
				optics_index = GetOpticsIndex(Optics);
				min          = 1e6f;
				max          = -1e6f;
				if (optics_index >= 0)
				{
					temperature_ranges  = data.Temperature.Optics[optics_index].TempRanges;
					for (j=0; j<temperature_ranges.Length; ++j)
					{
						tr   = temperature_ranges[j];
						r    = tr.TempLo;
						if ( min < r ) 
						{
							l = min;
						}
						else
						{
							l = r;
						}
						min  = l;

						r    = tr.TempHi;
						if ( max > r ) 
						{
							l = max;
						}
						else
						{
							l = r;
						}
						max  = l;
					}
					return new Range(min, max);
				}
				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the position of FR in the frame-rate list of the matching optics and range. The
		/// result is -1 when the optics, the range or the list is missing, or when FR isn't in the
		/// list.
		/// </summary>
		public int GetFramerateIndex(OPTICS Optics, Range TempRange, ushort FR)
		{	
			int			i, j;
			int 		opticsIndex   = GetOpticsIndex(Optics);
			int			tempRangeIndex = GetTempRangeIndex(Optics, TempRange);

			if (opticsIndex >= 0 && tempRangeIndex >= 0)
			{
				Framerate[] framerates = data.Temperature.Optics[opticsIndex].TempRanges[tempRangeIndex].Framerates;
				if (framerates != null)
				{
					i = 0;
					j = framerates.Length;
					if (0 < j)
					{
						do
						{
							if (framerates[i].FR == FR)
							{
								return i;
							}
							i = i + 1;
						}
						while (i < j);
					}
				}
			}
			return -1;
		}


		/// <summary>
		/// Returns 0 for any miss: unknown optics or range, negative Index, missing list, or an
		/// index past its end.
		/// </summary>
		public ushort GetFramerate(OPTICS Optics, Range TempRange, int Index)
		{	
			int			ii, jj;

			try
			{
				jj         = GetOpticsIndex(Optics);
				ii         = GetTempRangeIndex(Optics, TempRange);
				Framerate[] framerates;
				ushort		result;

				if (jj >= 0 && ii >= 0 && Index >= 0)
				{
					framerates = data.Temperature.Optics[jj].TempRanges[ii].Framerates;
					if (framerates != null && Index < framerates.Length)
					{
						result = framerates[Index].FR;
						return result;
					}
				}
				return 0;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// Passes FR through when the range lists it, and otherwise returns 0.
		/// </summary>
		public ushort CheckFramerate(OPTICS Optics, Range TempRange, ushort FR)
		{	
			if (GetFramerateIndex(Optics, TempRange, FR) >= 0)
			{
				return FR;
			}
			return 0;
		}


		/// <summary>
		/// Returns false when TempRangeIndex is past the end of the list. A range with no
		/// frame-rate list accepts any format and returns true. Otherwise the result is true only
		/// if a non-null entry of IRFormats has a frame rate that appears in the list. An empty
		/// IRFormats therefore gives false.
		/// </summary>
		public bool ValidateTempRangeIndex(OPTICS Optics, int OpticsIndex, int TempRangeIndex, VideoFormat[] IRFormats)
		{
			var opt_def	  = data.Temperature.Optics[OpticsIndex];
			var temp_ranges = opt_def.TempRanges;
			
			if (TempRangeIndex < temp_ranges.Length)
			{
				Framerate[] framerates = temp_ranges[TempRangeIndex].Framerates;
				if (framerates != null && framerates.Length != 0)
				{
					int	i = 0;
					if (0 < IRFormats.Length)
					{
						do
						{
							var vformat = IRFormats[i];
							if (vformat != null && GetFramerateIndex(GetOptics(OpticsIndex), GetTempRange(Optics, TempRangeIndex), (ushort)vformat.FR) >= 0) 
							{
								return true;
							}
							i++;
						}
						while (i < IRFormats.Length);
					}
					return false;
				}
				return true;
			}
			return false;
		}
	}

}
