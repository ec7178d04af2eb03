/*
 * Holds the application settings read from and written to config.xml in a given folder. ConfigData
 * groups the settings into sections, and its constructor gives each section its default values.
 * Config keeps one ConfigData instance. That instance is null until Load runs, so Load must be
 * called before the section properties or Save are used. Load falls back to defaults when nothing
 * could be read, then repairs values left by older files. Save writes the sections back but leaves
 * out two SettingsSection members.
 */
using System;
using System.Xml.Serialization;

using System.Windows.Forms;


namespace DordeLio.ConfigAppl
{
	/// <summary>
	/// A plain bag of public debug and tuning switches. The constructor sets every default, and
	/// these are the values used for any member that a loaded file doesn't contain.
	/// </summary>
	public class DebugSection
	{
		public bool					RegisterFilterGraph;
		public bool					SaveFilterGraph;
		public bool					DontInitControlDevice;
		public bool					DontFreezeFlag;
		public bool					DontNotifyMissingCalifiles;
		public int					SetBiasHoldOn;
		public float				FixedTempChipMin;	// Reintroduced  DEV-904
		public float				FixedTempChipMax;	// Reintroduced  DEV-904
		public AutoSkimMode			SkimMode;
		public AutoSkimMode			SkimModeXI80;
		public AutoSkimMode			SkimModeXI400;
		public float				TBoxTAmbDiff;
		public bool					ShowADUs;
		public bool					FlagOldStyle;
		public bool					CorrEnable;
		public bool					DistanceCorrEnable;		// DEV-1167
		public bool					EnableSoS;
		public bool					DPCorrEnable;
		public bool					DynDPCorrEnable;
		public bool					ExtDynDPCorrEnable;
		public bool					FlagForecastEnable30;
		public bool					FlagForecastEnable;
		public bool					RadialDistEnable;		// Extern DEV-1167
		public bool					FocusmotorPosition;
		public sbyte				TempTableParamsMode;
		public TestPatternConf		TestPattern;
		public bool					EnableSkipWithVisCam;	// DEV-1101
		public short				MinRange_ADU;
		public short				MaxRange_ADU;
		public short				AreaFromFirmware;		// DEV-1180
		public DebugReport			Report;
		public FakeSN				ReplaceSN;
		public TempTableSettings	TTSettings;

		public DebugSection()
		{
			RegisterFilterGraph   = false;
			SaveFilterGraph       = false;
			DontInitControlDevice = false;
			DontFreezeFlag        = false;
			DontNotifyMissingCalifiles = false;
			SetBiasHoldOn         = 100;			// DEV-1176: a small number is OK, because the bias setting will stay until a BiasTable record is executed
			ShowADUs              = false;	// xxxx 1.2.20 add for debugging
			FixedTempChipMin      = 10;
			FixedTempChipMax      = 55;	// DEV-1115: changed from 120 down to 55
			SkimMode              = AutoSkimMode.Conditional;
			SkimModeXI80          = AutoSkimMode.Off;
			SkimModeXI400         = AutoSkimMode.On;
			TBoxTAmbDiff			=  5;
			FlagOldStyle          = false;
			EnableSoS             = true;
			
			CorrEnable            = true;
			DistanceCorrEnable    = false;											// Extern DEV-1167
			DPCorrEnable          = true;
			DynDPCorrEnable       = true;
			ExtDynDPCorrEnable    = true;
			FlagForecastEnable30  = true;		// DEV-549  changed from false to true
			FlagForecastEnable    = false;
			RadialDistEnable      = true;											// Extern DEV-1167

			FocusmotorPosition    = false;
			// TempTableParamsMode is a signed byte, so its values must fit in -128..127.
			TempTableParamsMode   = 2;
			TestPattern           = new TestPatternConf();
			EnableSkipWithVisCam  = true;		// DEV-1101
			MinRange_ADU          = (short)-5000;
			MaxRange_ADU          = (short)20480;
			AreaFromFirmware      = -1;			// DEV-1180
			Report                = new DebugReport();
			ReplaceSN             = new FakeSN();
			TTSettings            = new TempTableSettings();
		}
	}



	/// <summary>
	/// The root object handed to the XML load and save helpers. Its public fields become the
	/// top-level sections of config.xml.
	/// </summary>
	[Serializable()]
	public class ConfigData
	{
		public MainSection		Main;
		public SettingsSection	Settings;
		public DirectoriesSection Directories;
		public RemoteDeviceSection RemoteDev;
		public EthernetDeviceSection EthernetDev;							// DEV-1233
		public MessagesSection	Messages;
		public DebugSection		Debug;

		/// <summary>
		/// Creates every section, so a fresh ConfigData never has a null section even before
		/// anything is loaded.
		/// </summary>
		public ConfigData()
		{
			Main		= new MainSection();
			Settings	= new SettingsSection();
			Directories	= new DirectoriesSection();
			Messages    = new MessagesSection();
			Debug	    = new DebugSection();
			RemoteDev	= new RemoteDeviceSection();
			EthernetDev	= new EthernetDeviceSection();
		}
	}



	public class Config:ConfigFile.ConfigBase
	{
		/// <summary>
		/// Backing store for all section properties. It is replaced as a whole by Load and stays
		/// null until then.
		/// </summary>
		ConfigData	data;
		public bool PositionLoaded;
		public System.Collections.ArrayList PaletteFilenames;

		/// <summary>
		/// Only fixes the file name as config.xml inside path. No data is read here, so
		/// PositionLoaded starts false and PaletteFilenames starts null.
		/// </summary>
		public Config(string path):base(System.IO.Path.Combine(path, "config.xml") )
		{
			PositionLoaded = false;
			PaletteFilenames = null;
		}

		public MainSection Main
		{
			get { return data.Main; }
			set { data.Main = value; }
		}

		public SettingsSection Settings
		{
			get { return data.Settings; }
			set { data.Settings = value; }
		}
		public DirectoriesSection Directories
		{
			get { return data.Directories; }
			set { data.Directories = value; }
		}

		public RemoteDeviceSection RemoteDev
		{
			get { return data.RemoteDev; }
			set { data.RemoteDev = value; }
		}

		public EthernetDeviceSection EthernetDev
		{
			get { return data.EthernetDev; }
			set { data.EthernetDev = value; }
		}

		public MessagesSection Messages
		{
			get { return data.Messages; }
			set { data.Messages = value; }
		}


		public DebugSection Debug
		{
			get { return data.Debug; }
			set { data.Debug = value; }
		}


		/// <summary>
		/// Writes the current data. The overrides below apply only to this write, so the two marked
		/// SettingsSection members never reach the file while every other member is written as
		/// usual.
		/// </summary>
		public void Save()
		{
			XmlAttributeOverrides over;
			XmlAttributes attrib;

			over = new XmlAttributeOverrides();
			attrib = new XmlAttributes();
			// One XmlIgnore attribute set is shared by both overrides, so both members are skipped
			// in the same way.
			attrib.XmlIgnore = true;
			over.Add(typeof(SettingsSection),"EnableEthernetDevices",attrib);
			over.Add(typeof(SettingsSection),"EthernetPort",attrib);

			SaveData(data,over);
		}

		/// <summary>
		/// Replaces data with what was read, or with defaults, then applies value corrections. A
		/// second call discards any unsaved changes.
		/// </summary>
		public void Load()
		{
			// Load config data.

			ConfigData loaded_data = (ConfigData)LoadData(typeof(ConfigData));

			data = loaded_data;

			// The load helper yields null when no usable data is found. A full default ConfigData
			// is used then, so the corrections below always have sections to work on.
			if (loaded_data==null)
			{
				data = new ConfigData();
			}

			// The palette list is cleared on every load so that it is built again from the
			// possibly changed palette path.
			PaletteFilenames = null;
			// A missing or nonexistent palette folder is replaced by a Palette folder next to the
			// executable. The replacement path is not checked for existence.
			if (!System.IO.Directory.Exists(data.Directories.PalettePath))
			{
				data.Directories.PalettePath= System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Palette");
			}

			// Some last minute config corrections for bugfixes.

			// Bugix version 1.2.26: IBOT had different minimum values but range is 1..31.

			MainSection main = data.Main;

			// IBOT must lie in 1..31. A stored 0 is raised to 1, and other values are left as they
			// are.
			if (main.IBOT==0)
			{
				main.IBOT = 1;
			}


			// Bugfix version 1.2.26: UsedDevType was more chaotic in earlier versions:
			// config setting was actually not only the saved state,
			// but also last used state.

			SettingsSection settings = data.Settings;

			// Both is no longer accepted as a stored device type. It is reduced to Local, and
			// other values pass through.
			if (settings.UsedDevType == DevType.Both)
			{
				settings.UsedDevType = DevType.Local;
			}


			// Bugfix version 1.2.28: RemoteDev.Enable was true for unknown reasons.

			data.RemoteDev.Enable = false;
			data.RemoteDev.MRUList = null;	// is now set automatically
		}
	}
}
