using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ResourceTranslator.ConfigAppl
{
	[Serializable()]
	public class MainSection			// this object will be serialized
	{
		public ConfigFile.Rect MainWindowPos;
		public FormWindowState MainWindowState;
		public int SplitterHorz;
		public int SplitterVert;
		public String Culture;
		public MainSection()
		{
			this.MainWindowPos = new ConfigFile.Rect(0, 0, 800, 600);
			this.MainWindowState = FormWindowState.Normal;
			this.SplitterHorz = 403;
			this.SplitterVert = 150;
			this.Culture = "";
		}
	}

	[Serializable()]
	public class DirectoriesSection		// this object will be serialized
	{
		public String SourceDir;		// folder of the standard resource files
		public DirectoriesSection()
		{
			this.SourceDir = Path.GetDirectoryName(Application.ExecutablePath);
		}
	}

	[Serializable()]
	public class ConfigData
	{
		public MainSection		Main;
		public DirectoriesSection Directories;

		public ConfigData()
		{
			Main		= new MainSection();
			Directories	= new DirectoriesSection();
		}
	}

	/// <summary>
	/// Application settings kept in config.xml under the given directory; sections are reached
	/// through the properties, which require Load to have run first.
	/// </summary>
	public class Config
	{
		ConfigData	data;
		string		filename;

		public Config(string path)
		{
			filename = Path.Combine(path, "config.xml");
		}

		public MainSection Main
		{
			get { return data.Main; }
			set { data.Main = value; }
		}

		public DirectoriesSection Directories
		{
			get { return data.Directories; }
			set { data.Directories = value; }
		}

		public void Save()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ConfigData));
			Directory.CreateDirectory(Path.GetDirectoryName(filename));
			using (StreamWriter writer = new StreamWriter(filename))
			{
				serializer.Serialize(writer, data);
			}
		}

		public void Load()
		{
			// A missing or unreadable file falls back to a fresh ConfigData with all constructor defaults.
			data = null;
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ConfigData));
				using (StreamReader reader = new StreamReader(filename))
				{
					data = (ConfigData)serializer.Deserialize(reader);
				}
			}
			catch (Exception) { }
			if (data == null)
			{
				data = new ConfigData();
			}
		}
	}
}
