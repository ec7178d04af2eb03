/*
 * Holds one measuring configuration in a serialized Configuration object, whose first ConfigData
 * slot backs every section property, while further slots carry copies of merged imagers'
 * configurations. Load and FromStream read XML, falling back to a single older ConfigData format,
 * then InitLoading repairs paths, recomputes slopes and default frame rates, and recomputes which
 * measuring and calculated objects are autonomous. Save and ToStream stamp the running assembly's
 * version and write the data, leaving a fixed set of members out of the XML.
 * CreateDefaultDirectories resets missing folders and files and shows collected localized
 * warnings, but only when the caller has set rm.
 */
using System;
using System.Text;
using ConfigFile;
using System.Resources;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Reflection;
using System.Drawing;

namespace DordeLio.ConfigConf {
    public partial class Config : ConfigBase {

        /// <summary>
        /// The serialized data; the section properties only reach Configurations[0], and slots 1
        /// and above are filled only while merged imager instances are attached.
        /// </summary>
        private Configuration configuration;
        public bool ApplyLayoutOnLoadConfig;
        /// <summary>
        /// Enables the linescanner sighting-view check in the two object-count accessors; only the
        /// constructors set it.
        /// </summary>
        private bool isLinescanner;

        public Rect StandardRect;
        public Point HotSpotLoc;
        public Point ColdSpotLoc;
        public bool HiddenToolWindows;
        public bool ForceRestartDisplay;
        /// <summary>
        /// Resource lookup for warning texts; while it is null, CreateDefaultDirectories collects
        /// and shows no warnings at all.
        /// </summary>
        public System.Resources.ResourceManager rm;

        /// <summary>
        /// Rebuilds the analog-output channel mask from one channel number: with ToPIF set and
        /// PIFChannel 3 the mask becomes 1 &lt;&lt; 3 = 8, with ToPIF clear it becomes 0; a null
        /// argument is ignored.
        /// </summary>
        private void TransposePIFChannels(MeasuringAlarms malarms)
        {
            if(malarms != null)
                malarms.PIFAOChannels = (ushort)(malarms.ToPIF ? (1 << malarms.PIFChannel) : 0);
        }

        /// <summary>
        /// Copy constructor: builds a new Configuration from the source's, so the two Config
        /// objects don't share one Configuration instance; rm, HotSpotLoc and ColdSpotLoc are not
        /// copied.
        /// </summary>
        public Config(Config c) : base("")
        {
            ID = c.ID;
            filename = c.filename;
            configuration = new Configuration(c.configuration);
            StandardRect = c.StandardRect;
            ApplyLayoutOnLoadConfig = c.ApplyLayoutOnLoadConfig;
            isLinescanner = c.isLinescanner;
            ForceRestartDisplay = c.ForceRestartDisplay;
            HiddenToolWindows = c.HiddenToolWindows;
        }

        /// <summary>
        /// Starts with an empty configuration whose ID is MeasuringConfigurationFile; Load and
        /// FromStream compare that ID with the one read to set valid.
        /// </summary>
        public Config(bool IsLinescanner) : base("")
        {
            ID = "MeasuringConfigurationFile";
            configuration = new Configuration(ID);
            StandardRect = new Rect(-1, -1, -1, -1);
            ApplyLayoutOnLoadConfig = false;
            isLinescanner = IsLinescanner;
            HiddenToolWindows = false;
        }

        /// <summary>
        /// Clears both recording paths, so the next CreateDefaultDirectories call treats them as
        /// unset and assigns the defaults.
        /// </summary>
        public void RemoveDirectories()
        {
            Recording.TempFilename = "";
            Recording.TemplatePath = "";
        }

        public void CreateDefaultDirectories(string ConfigDirectory)
        {
            // Stays null until a warning is appended; string concatenation onto null starts from
            // an empty string.
            string WarningIfNotLoaded = null;
            if (!File.Exists(Settings.Alarm.Audible.Filename))
                // The Windows folder is the System folder's parent; Mono has no System folder (empty path).
                Settings.Alarm.Audible.Filename = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Media"), "ding.wav");
            // Temp-file warnings need a resource manager and a previously configured name; an
            // empty name is reset without any message.
            bool warn = rm != null && Recording.TempFilename != null && Recording.TempFilename.Length > 0;
            try
            {
                // Resets when the name is empty, or when neither its own folder nor
                // ConfigDirectory holding the same file name exists.
                if (Recording.TempFilename == null || Recording.TempFilename.Length == 0 || (!Directory.Exists(Path.GetDirectoryName(Recording.TempFilename)) && !Directory.Exists(Path.GetDirectoryName(Path.Combine(ConfigDirectory, Path.GetFileName(Recording.TempFilename))))))
                {
                    if (warn)
                        WarningIfNotLoaded += String.Format(rm.GetString("Err_TempfileLocation") + "\n", Recording.TempFilename);
                    // Keeps the file name but moves it into ConfigDirectory, e.g. D:\old\rec.~avi
                    // becomes ConfigDirectory\rec.~avi, which is kept only if that file already
                    // exists.
                    Recording.TempFilename = Path.Combine(ConfigDirectory, Path.GetFileName(Recording.TempFilename));
                    if (!File.Exists(Recording.TempFilename))
                    {
                        // An empty original name always ends here, because the combined path is
                        // ConfigDirectory itself, which File.Exists does not report as a file.
                        Recording.TempFilename = Path.Combine(ConfigDirectory, "temp.~avi");
                        if (warn) WarningIfNotLoaded += String.Format(rm.GetString("Err_ResetToLocation") + "\n\n", Recording.TempFilename);
                    }
                }
            }
            catch (Exception )
            {
                // Any exception from the path calls, such as a null name passed to Path.Combine or
                // invalid path characters, gives the same fixed fallback name.
                Recording.TempFilename = Path.Combine(ConfigDirectory, "temp.~avi");
                if (warn) WarningIfNotLoaded += String.Format(rm.GetString("Err_ResetToLocation") + "\n\n", Recording.TempFilename);
            }
            // A missing template folder is replaced by Imager Data under the user's documents
            // folder, which is then created.
            if(!Directory.Exists(Recording.TemplatePath))
            {
                string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Imager Data");
                // No warning is added when the configured path already resolves to the default
                // path, e.g. when only the folder was deleted from disk.
                if (Recording.TemplatePath == null || Recording.TemplatePath.Length == 0 || Path.GetFullPath(Recording.TemplatePath) != Path.GetFullPath(defaultPath))
                {
                    if (rm != null && Recording.TemplatePath != null && Recording.TemplatePath.Length > 0)
                        WarningIfNotLoaded += String.Format(rm.GetString("Err_TemplatePath") + "\n", Recording.TemplatePath) + String.Format(rm.GetString("Err_ResetToLocation") + "\n\n", defaultPath);
                }
                Recording.TemplatePath = defaultPath;
                Directory.CreateDirectory(Recording.TemplatePath);
            }
            if (!Directory.Exists(CaptureScreenConf.TemplatePath))
            {
                string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Imager Data");
                if (CaptureScreenConf.TemplatePath == null || CaptureScreenConf.TemplatePath.Length == 0 || Path.GetFullPath(CaptureScreenConf.TemplatePath) != Path.GetFullPath(defaultPath))
                {
                    if (rm != null && CaptureScreenConf.TemplatePath != null && CaptureScreenConf.TemplatePath.Length > 0)
                        WarningIfNotLoaded += String.Format(rm.GetString("Err_CaptureTemplatePath") + "\n", CaptureScreenConf.TemplatePath) + String.Format(rm.GetString("Err_ResetToLocation") + "\n\n", defaultPath);
                }
                // The file names are read before the folder changes, so both capture files keep
                // their names but move into the new default folder.
                string temp = Path.GetFileName(CaptureScreenConf.TempFilename);
                string staticFN = Path.GetFileName(CaptureScreenConf.StaticFilename);
                CaptureScreenConf.TemplatePath = defaultPath;
                CaptureScreenConf.TempFilename = Path.Combine(CaptureScreenConf.TemplatePath, temp);
                CaptureScreenConf.StaticFilename = Path.Combine(CaptureScreenConf.TemplatePath, staticFN);
                Directory.CreateDirectory(CaptureScreenConf.TemplatePath);
            }
            // All collected warnings appear in one dialog; non-empty text implies rm is set, since
            // every append above is guarded by rm != null.
            if (WarningIfNotLoaded != null && WarningIfNotLoaded.Length > 0 )
                MessageBox.Show(WarningIfNotLoaded, rm.GetString("Str_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Parses the stored version string, which Save, ToStream and New stamp from the running
        /// assembly.
        /// </summary>
        public Version Version { get { return new Version(configuration.version); } }
        public string Filename { get { return filename; } }

        /// <summary>
        /// Each section property reads and writes Configurations[0] only, so merged-imager slots
        /// are never reached through these properties.
        /// </summary>
        public MainSection Main { get { return configuration.Configurations[0].Main; } set { configuration.Configurations[0].Main = value; } }
        public MeasuringSection Measuring { get { return configuration.Configurations[0].Measuring; } set { configuration.Configurations[0].Measuring = value; } }
        public SettingsSection Settings { get { return configuration.Configurations[0].Settings; } set { configuration.Configurations[0].Settings = value; } }
        public HistogramSection Histogram { get { return configuration.Configurations[0].Histogram; } set { configuration.Configurations[0].Histogram = value; } }
        public DiagramSection Diagram { get { return configuration.Configurations[0].Diagram; } set { configuration.Configurations[0].Diagram = value; } }
        public ChartSection Chart { get { return configuration.Configurations[0].Chart; } set { configuration.Configurations[0].Chart = value; } }
        public RecordingSection Recording { get { return configuration.Configurations[0].Recording; } set { configuration.Configurations[0].Recording = value; } }
        public PlayingSection Playing { get { return configuration.Configurations[0].Playing; } set { configuration.Configurations[0].Playing = value; } }
        public LinescannerSection Linescanner { get { return configuration.Configurations[0].Linescanner; } set { configuration.Configurations[0].Linescanner = value; } }
        public ExternalCommunicationSection ExtComm { get { return configuration.Configurations[0].ExtComm; } set { configuration.Configurations[0].ExtComm = value; } }
        public MergedDeviceSection Merging { get { return configuration.Configurations[0].MergedDevice; } set { configuration.Configurations[0].MergedDevice = value; } }
        public KeysSection Keys { get { return configuration.Configurations[0].Keys; } set { configuration.Configurations[0].Keys = value; } }
        public DordeLio.ConfigConf.CaptureScreenConfig CaptureScreenConf { get { return configuration.Configurations[0].captureScreenConfig; } set { configuration.Configurations[0].captureScreenConfig = value; } }

        /// <summary>
        /// Counts calculated objects: index 0 counts non-secondary ones, any other index below 2
        /// (negatives included) counts secondary ones, 2 or more counts all; three objects with one
        /// secondary give 2, 1 and 3. An enabled linescanner in sighting view reports 0.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("CondCalcObjLen")]
        public int this[int index]
        {
            get
            {
                if (isLinescanner && configuration.Configurations[0].Linescanner.Enable && configuration.Configurations[0].Linescanner.SightingView)
                    return 0;
                if (index >= 2)
                    return configuration.Configurations[0].Measuring.CalcObjects.Length;
                int ret = 0;
                foreach (CalculatedObject obj in configuration.Configurations[0].Measuring.CalcObjects) if (index == 0 ? !obj.SecondaryObject : obj.SecondaryObject) ret++;
                return ret;
            }
        }
        /// <summary>
        /// Same counting rule as the CondCalcObjLen indexer, applied to the measuring objects
        /// instead.
        /// </summary>
        public int get_CondMeasObjLen(int index)
        {
            int ret = 0;
            if (isLinescanner && configuration.Configurations[0].Linescanner.Enable && configuration.Configurations[0].Linescanner.SightingView)
                return 0;
            if (index >= 2)
                return configuration.Configurations[0].Measuring.Objects.Length;
            foreach(MeasuringObject obj in configuration.Configurations[0].Measuring.Objects) if(index == 0 ? !obj.SecondaryObject : obj.SecondaryObject ) ret++;
            return ret;
        }
        /// <summary>
        /// Returns true only for a non-zero size that differs from Main.Resolution; it then stores
        /// it and passes it to the RelativeToPixel methods of the measuring, overlay and
        /// angle-dependent emissivity data.
        /// </summary>
        public bool CheckResolution(Size Resolution)
        {
            if (Resolution != new Size(0, 0) && Resolution != this.Main.Resolution)
            {
                this.Main.Resolution = Resolution;
                Measuring.RelativeToPixel(Main.Resolution);
                Measuring.DisplayOverVideo.RelativeToPixel(Main.Resolution);
                Settings.AngleDependingEmiss.RelativeToPixel(Main.Resolution);
                // LSChanged is a one-shot flag: when set it is cleared and the linescanner is not
                // converted this time; otherwise the linescanner is converted only when disabled
                // or in sighting view.
                if (Linescanner.LSChanged)
                    Linescanner.LSChanged = false;
                else if (!Linescanner.Enable || Linescanner.SightingView)
                    Linescanner.RelativeToPixel(Main.Resolution);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the size and passes it to Settings.Rea.RelativeToPixel1; a zero size, or one
        /// equal to Main.Resolution, changes nothing and returns false.
        /// </summary>
        public bool CheckSourceResolution(Size SourceResolution)
        {
            if (SourceResolution != new Size(0, 0) && SourceResolution != this.Main.Resolution)
            {
                this.Main.SourceResolution = SourceResolution;
                Settings.Rea.RelativeToPixel1(Main.SourceResolution);
                return true;
            }
            return false;
        }

        public void Save(string _filename, bool SaveMergedInstancesIfExist)
        {
            // filename is set before SaveData, which receives no path argument.
            filename = _filename;
            configuration.version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // With merging requested, slots 1 and above are refreshed from each imager's own file;
            // otherwise the array is cut back to the main slot, so no merged copies are written.
            if (SaveMergedInstancesIfExist)
                SaveMergedInstances();
            else
            {
                // c is the same Configuration object, so resizing c.Configurations by ref resizes
                // the array that SaveData writes.
                Configuration c = configuration;
                if (c.Configurations.Length > 1)
                    Array.Resize(ref c.Configurations, 1);
            }

            // Each listed member is marked XmlIgnore for this write only and is left out of the
            // file; one XmlAttributes instance is shared by all entries.
            XmlAttributeOverrides XmlAttrOvr = new XmlAttributeOverrides();
            XmlAttributes XmlAttrOvr_XmlIgnore = new XmlAttributes();
            XmlAttrOvr_XmlIgnore.XmlIgnore = true;
            XmlAttrOvr.Add(typeof(PIFinSection), "Mode", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(PIFinSection), "UncommittedSlope", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(PIFinSection), "UncommittedName", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(PIFinSection), "UncommittedUnit", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(PIFinSection), "UncommittedDecimal", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(PIFoutSection), "Mode", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(PIFoutSection), "AlarmVoltage", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(PIFoutSection), "NoAlarmVoltage", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(PIFoutSection), "FailSafeDependsOnAlarm", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(SettingsSection), "AlarmsUncommitted", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(SettingsSection), "GraphPropsUncommitted", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(SettingsSection), "UncommittedSlope", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(LinescannerSection), "P1", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(LinescannerSection), "P2", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(LinescannerSection), "P1F", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(LinescannerSection), "P2F", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(RecordingSection), "StillImgGenuineRes", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(DiagramSection), "InitTimeEqualVideoLen", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(OpticsDef), "Corr", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(Rearrange), "UseZoom", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(TDigitalDisplay), "ShowUncommitted", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(MainSection), "Layout", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(TDisplayOverVideo), "ShowMeasureAreaName", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(TDisplayOverVideo), "AdjustNameAtBorder", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(TDisplayOverVideo), "TempProfileRangeMode", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(ConfigData), "version", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(ConfigData), "ID", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(MeasuringAlarms), "PIFChannel", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(MergerDstDev), "Sync", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(TReference), "KeepIfBelow", XmlAttrOvr_XmlIgnore);
            XmlAttrOvr.Add(typeof(TReference), "KeepIfBelowValue", XmlAttrOvr_XmlIgnore);
            SaveData(configuration, XmlAttrOvr);
        }

        /// <summary>
        /// Overload that always applies default directories during loading.
        /// </summary>
        public void Load(string _filename, string ConfigDirectory, bool LoadMergedInstancesIfExist) { Load(_filename, true, ConfigDirectory, LoadMergedInstancesIfExist); }

        public void Load(string _filename, bool ForceCreatingDefaultDirectories, string ConfigDirectory, bool LoadMergedInstancesIfExist)
        {
            filename = _filename;
            // The file is read first as the multi-slot Configuration type.
            Configuration conf_tmp = (Configuration)LoadData(typeof(Configuration));
            configuration = conf_tmp;
            if (conf_tmp != null)
                valid = this.ID == conf_tmp.ID;
            else
            {
                // A null result leads to a second read of the same file as a single ConfigData,
                // which is wrapped in a new Configuration.
                ConfigData c = (ConfigData)LoadData(typeof(ConfigData));
                if (c != null)
                {
                    valid = this.ID == c.ID;
                    configuration = new Configuration(c);
                }
            }
            // Neither format gave data: a default Configuration is used so the section properties
            // have something to work on.
            if (configuration == null)
                configuration = new Configuration(ID);

            // InitLoading repairs slot 0 first; LoadMergedInstances then writes any slots 1 and
            // above read from the file back into the imagers' folders.
            InitLoading(ForceCreatingDefaultDirectories, ConfigDirectory);
            if (LoadMergedInstancesIfExist)
                LoadMergedInstances(ConfigDirectory);
        }

        /// <summary>
        /// Reads each merged imager's CurrentL.xml into slots 1 and above and names them after the
        /// imagers; returns false and trims the array to one slot when no imager list is set. Save
        /// and ToStream call it.
        /// </summary>
        public bool SaveMergedInstances()
        {
            ConfigData[] c;
            MergedDeviceSection mds;
            MergerDstDev mdd;
            MergerSrcDev[] mss;
            Config merger;
            int i;
            c = configuration.Configurations;
            if (c != null && (mds = c[0].MergedDevice) != null && (mdd = mds.Device) != null && (mss = mdd.Imagers) != null && mss.Length > 0)
            {
                string _path = Path.GetDirectoryName(filename);
                // A file inside a MeasuringLayout folder is treated as one level higher, e.g.
                // X\MeasuringLayout\a.xml looks for imagers in X\<imager name>\CurrentL.xml.
                if (_path.EndsWith("MeasuringLayout") || _path.EndsWith("MeasuringLayout" + "/"))
                    _path = Directory.GetParent(_path).FullName;
                // One helper Config is reused for all imagers; its Load runs without merged
                // loading but with default directories for that imager's folder.
                merger = new Config(true);
                // Slot i + 1 holds imager i, so n imagers need n + 1 slots.
                Array.Resize(ref configuration.Configurations, mss.Length + 1);
                for (i = 0; i < mss.Length; i++)
                {
                    string path = Path.Combine(_path, mss[i].Name);
                    merger.Load(Path.Combine(path, "CurrentL.xml"), true, path, false);
                    configuration.Configurations[i + 1] = merger.configuration.Configurations[0];
                    configuration.Configurations[i + 1].Name = mss[i].Name;
                }
                return true;
            }
            else
            {
                if (c.Length != 1)
                    Array.Resize(ref configuration.Configurations, 1);
                return false;
            }
        }
        /// <summary>
        /// Writes slots 1 and above to Directory\&lt;imager name&gt;\CurrentL.xml, the reverse
        /// direction of SaveMergedInstances; returns false when no imager list is set.
        /// </summary>
        public bool LoadMergedInstances(string Directory)
        {
            ConfigData[] c = configuration.Configurations;
            MergedDeviceSection mds;
            MergerDstDev mdd;
            MergerSrcDev[] mss;
            Config merger;
            int i;
            if (c != null && (mds = c[0].MergedDevice) != null && (mdd = mds.Device) != null && (mss = mdd.Imagers) != null && (c = configuration.Configurations) != null && mss.Length > 0 && c.Length > 0)
            {
                merger = new Config(true);
                for (i = 0; i < mss.Length; i++)
                {
                    // Only existing slots are written: three imagers with an array of length 3
                    // write imagers 0 and 1.
                    if (i < c.Length - 1)
                    {
                        // Saving with merging off trims the helper's array to one slot, so only
                        // this imager's data goes into its file.
                        merger.configuration.Configurations[0] = c[i + 1];
                        merger.Save(Path.Combine(Path.Combine(Directory, mss[i].Name), "CurrentL.xml"), false);
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Normalizes freshly read data in slot 0; Load and FromStream call it after replacing the
        /// configuration field.
        /// </summary>
        public void InitLoading(bool ForceCreatingDefaultDirectories, string ConfigDirectory)
        {
            if (ForceCreatingDefaultDirectories)
                CreateDefaultDirectories(ConfigDirectory);

            RecordingSection Recording = configuration.Configurations[0].Recording;
            // Jpeg snapshot settings are switched to Tiff on every load.
            if (Recording.SnapshotFileType == TSnapshotFiletype.Jpeg)
                Recording.SnapshotFileType = TSnapshotFiletype.Tiff;
            Transpose(0);
            foreach (MeasuringObject meas in configuration.Configurations[0].Measuring.Objects)
                meas.DirtyMatrix = meas.IsAutonomous;
            PIFSection pif = configuration.Configurations[0].Settings.PIF;

            // Each slope's Calc runs after loading; channel arrays and the UncValueSlope list may
            // be null and are then skipped, as are null list entries.
            pif.Out.TTargetSlope.Calc();
            pif.Out.TIntSlope.Calc();
            pif.Out.TCenterPixelSlope.Calc();

            pif.In.EmissSlope.Calc();
            pif.In.TAmbSlope.Calc();

            if (pif.In.Channel != null)
                foreach (PIFinChannel pific in pif.In.Channel)
                    pific.Unc.Slope.Calc();
            if (pif.Out.Channel != null)
                foreach (PIFoutChannel pifoc in pif.Out.Channel)
                    pifoc.TObjSlope.Calc();
            if (configuration.Configurations[0].Settings.UncValueSlope != null)
                foreach (PIFSlope pifs in configuration.Configurations[0].Settings.UncValueSlope)
                    if (pifs != null)
                        pifs.Calc();

            DordeLio.FilterGraph.Reducing r1 = configuration.Configurations[0].Settings.DisplayReducing;
            // A stored frame rate of 0 becomes 10, for display and for recording alike.
            if (r1.Framerate == 0)
                r1.Framerate = 10;
            DordeLio.FilterGraph.Reducing r2 = configuration.Configurations[0].Recording.RecordingReducing;
            if (r2.Framerate == 0)
                r2.Framerate = 10;

            MeasuringSection measS = configuration.Configurations[0].Measuring;
            
            // Null mode arrays make UpdateAutonomousStates use each channel's stored Mode.
            UpdateAutonomousStates(measS.Objects, measS.CalcObjects, null, null);
        }

        /// <summary>
        /// Refreshes the merged slots and the version stamp before serializing, as Save does with
        /// merging on.
        /// </summary>
        public MemoryStream ToStream(bool Compress)
        {
            SaveMergedInstances();
            configuration.version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return base.ToStream(configuration, Compress);
        }
        public void FromStream(MemoryStream stream, bool Compressed, string ConfigDirectory) 
        {
            // Position is reset before each read, since the first attempt leaves the stream
            // advanced.
            stream.Position = 0;
            Configuration conf_tmp = (Configuration)base.FromStream(stream, Compressed, typeof(Configuration));
            configuration = conf_tmp;
            if (conf_tmp != null)
                valid = this.ID == conf_tmp.ID;
            else
            {
                stream.Position = 0;
                ConfigData c = (ConfigData)base.FromStream(stream, Compressed, typeof(ConfigData));
                if (c != null)
                {
                    valid = this.ID == c.ID;
                    configuration = new Configuration(c);
                }
            }
            if (configuration == null)
                configuration = new Configuration(ID);

            // Always applies default directories and writes merged slots back, where Load leaves
            // both to its flags.
            InitLoading(true, ConfigDirectory);
            LoadMergedInstances(ConfigDirectory);
        }

        /// <summary>
        /// Takes another Config's data and validity; filename and the other fields keep their
        /// values.
        /// </summary>
        public void FromConfig(Config conf)
        {
            configuration = new Configuration(conf.configuration);
            valid = conf.valid;
        }

        /// <summary>
        /// Replaces all slots with one new ConfigData stamped with the running assembly's version,
        /// applies default directories and marks the data valid.
        /// </summary>
        public void New(string ConfigDirectory)
        {
            filename = "";
            configuration.Configurations = new ConfigData[1];
            configuration.Configurations[0] = new ConfigData(ID);
            configuration.Configurations[0].version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            CreateDefaultDirectories(ConfigDirectory);
            valid = true;
        }

        /// <summary>
        /// Recomputes Autonomous, AutonomousDependant and AutonomousAreaIndex. All flags are
        /// cleared first, then set from autonomous analog outputs (a TObjX channel's target, or
        /// objects whose alarm mask has the channel's bit), autonomous digital alarm outputs and
        /// PifDigital objects. Autonomous calculated objects mark their operands dependant. POM and
        /// PDOM, when non-null, override the channel modes and are read by channel index, so they
        /// need an entry for each channel.
        /// </summary>
        public void UpdateAutonomousStates(MeasuringObject[] Meas, CalculatedObject[] Calc, PifOutMode[] POM, PifOutDigitalMode[] PDOM)
        {
            int MI, CI, c, LnC;
            for (MI = 0; MI < Meas.Length; MI++)
            {
                Meas[MI].AutonomousDependant = false;
                Meas[MI].Autonomous = false;
            }
            for (CI = 0; CI < Calc.Length; CI++)
            {
                Calc[CI].AutonomousDependant = false;
                Calc[CI].Autonomous = false;
            }

            PIFoutChannel[] ocs = Settings.PIF.Out.Channel;
            for (c = 0; c < ocs.Length; c++)
            {
                PIFoutChannel oc = ocs[c];
                // MObjIndex uses one combined index space: 0 to Meas.Length - 1 select measuring
                // objects, Meas.Length selects none, and higher values select calculated objects.
                int lx = oc.MObjIndex;
                if (oc.IsAutonomous)
                {
                    for (MI = 0; MI < Meas.Length; MI++)
                    {
                        switch (POM != null ? POM[c] : ocs[c].Mode)
                        {
                            case PifOutMode.TObjX:
                                if (lx == MI)
                                    Meas[MI].Autonomous = true;
                                break;
                            case PifOutMode.Alarm:
                                MeasuringObject m = Meas[MI];
                                // PIFAOChannels is a bit mask; bit c set means this object's alarm
                                // drives analog channel c, e.g. mask 5 covers channels 0 and 2.
                                if (((m.Alarms.PIFAOChannels >> c) & 1) != 0)
                                    m.Autonomous = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Converts to a calculated-object index: with 4 measuring objects, MObjIndex 6
                // gives 6 - 5 = 1, which is Calc[1]; a measuring index turns negative and matches
                // no Calc entry.
                lx = -1 - Meas.Length + lx;
                if (ocs[c].IsAutonomous)
                {
                    for (CI = 0; CI < Calc.Length; CI++)
                    {
                        switch (POM != null ? POM[c] : ocs[c].Mode)
                        {
                            case PifOutMode.TObjX:
                                if (lx == CI)
                                {
                                    Calc[CI].Autonomous = true;
                                    // Operands use the same combined index space and are resolved
                                    // by UpdateAutonomousStatesDependant.
                                    foreach (short lc in Calc[CI].Operands)
                                        UpdateAutonomousStatesDependant(lc, Meas, Calc, POM, PDOM);
                                }
                                break;
                            case PifOutMode.Alarm:
                                {
                                    CalculatedObject cal = Calc[CI];
                                    if (((cal.Alarms.PIFAOChannels >> c) & 1) != 0)
                                    {
                                        Calc[CI].Autonomous = true;
                                        foreach (short lc in Calc[CI].Operands)
                                            UpdateAutonomousStatesDependant(lc, Meas, Calc, POM, PDOM);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }


            PIFoutDigitalChannel[] dcs = Settings.PIF.OutDig.Channel;
            for (c = 0; c < dcs.Length; c++)
            {
                // Digital channels act only in Alarm mode and use the separate PIFDOChannels mask,
                // tested the same way by bit c.
                PifOutDigitalMode pom = PDOM != null ? PDOM[c] : dcs[c].Mode;
                if (dcs[c].IsAutonomous)
                {
                    for (MI = 0; MI < Meas.Length; MI++)
                    {
                        switch (pom)
                        {
                            case PifOutDigitalMode.Alarm:
                                MeasuringObject m = Meas[MI];
                                if (((m.Alarms.PIFDOChannels >> c) & 1) != 0)
                                    m.Autonomous = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                if (dcs[c].IsAutonomous)
                {
                    for (CI = 0; CI < Calc.Length; CI++)
                    {
                        switch (pom)
                        {
                            case PifOutDigitalMode.Alarm:
                                {
                                    CalculatedObject cal = Calc[CI];
                                    if (((cal.Alarms.PIFDOChannels >> c) & 1) != 0)
                                    {
                                        cal.Autonomous = true;
                                        foreach (short lc in Calc[CI].Operands)
                                            UpdateAutonomousStatesDependant(lc, Meas, Calc, POM, PDOM);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            for (MI = 0; MI < Meas.Length; MI++)
            {
                MeasuringObject m = Meas[MI];
                // PifDigital objects count as autonomous whatever the channel settings are.
                m.Autonomous |= m.PifDigital;
            }
            for (CI = 0; CI < Calc.Length; CI++)
            {
                CalculatedObject cal = Calc[CI];
                cal.Autonomous |= cal.PifDigital;
                if (Calc[CI].PifDigital)
                {
                    foreach (short lc in Calc[CI].Operands)
                        UpdateAutonomousStatesDependant(lc, Meas, Calc, POM, PDOM);
                }
            }
            // Numbers autonomous objects consecutively across measuring and then calculated
            // objects, others get -1; IsAutonomous true, false, true for Meas and true for one
            // Calc gives 0, -1, 1, 2.
            int AutonomousAreaIndex = 0;
            for (LnC = 0; LnC < Meas.Length; LnC++)
            {
                short LnAAC = (short)(Meas[LnC].IsAutonomous ? AutonomousAreaIndex++ : -1);
                Meas[LnC].AutonomousAreaIndex = LnAAC;
            }
            for (LnC = 0; LnC < Calc.Length; LnC++)
            {
                short LnAAC = (short)(Calc[LnC].IsAutonomous ? AutonomousAreaIndex++ : -1);
                Calc[LnC].AutonomousAreaIndex = LnAAC;
            }
        }

        /// <summary>
        /// Marks the object at a combined index as dependant; a calculated object also recurses
        /// into its operands, so whole operand chains are marked. Indices outside both ranges, such
        /// as Meas.Length itself, are ignored.
        /// </summary>
        public void UpdateAutonomousStatesDependant(int Idx, MeasuringObject[] Meas, CalculatedObject[] Calc, PifOutMode[] POM, PifOutDigitalMode[] PDOM)
        {
            if (Idx >= 0 && Idx < Meas.Length)
                Meas[Idx].AutonomousDependant = true;
            else
            {
                Idx = -1 - Meas.Length + Idx;
                if (Idx >= 0 && Idx < Calc.Length)
                {
                    Calc[Idx].AutonomousDependant = true;
                    foreach (short c in Calc[Idx].Operands)
                        UpdateAutonomousStatesDependant(c, Meas, Calc, POM, PDOM);
                }
            }
        }
    }
}
