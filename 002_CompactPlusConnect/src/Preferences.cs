/*
 * Holds the application's stored preferences as a tree of plain objects, each marked to be stored
 * as XML by the .NET settings system, with constructors that fill in defaults. Preferences is the
 * root: it owns the graph list, a DeviceDescriptor, the UI flags, the smart-ratio options and two
 * MeasurementSettings sets, one slow and one fast. Callers pick a set by device type through
 * GetMeasurementSettings. GetUsedCommunicationMode then turns that set's mode into the
 * communication layer's mode, resolving Auto from the diagram resolution. MeasurementSettings only
 * accepts resolutions found in a shared static table that also maps them to indexes 0 to 21.
 */
using PyrometerCommunication.Devices;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using UIToolbox;

namespace CompactPlusConnect
{
    /// <summary>
    /// Every member is a public read-write property and the class has a parameterless constructor,
    /// which lets the settings system build it and fill it from XML; the defaults come from the
    /// constructor.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class Preferences
    {
        // options list for Pyrometer unit
        private DeviceGraphList deviceGraphLists;

        // options default selection for Pyrometer (active options)
        private bool m_autoStart;
        private bool m_autoApply;
        private bool m_fahrenheit;
        private bool m_debug;
        private bool m_cali;

        private SmartRatioMeasurement m_SmartRatioMeasurement;

        /// <summary>
        /// Neither page index is set in the constructor, so a new Preferences starts both at 0.
        /// </summary>
        private int ctRatioParameterPageIndex;
        private int ctxmParameterPageIndex;

        // GUI settings
        private UI ui = new UI();

        /// <summary>
        /// All graph-option methods below forward to this object, so assigning null here makes each
        /// of them throw NullReferenceException until a list is set again.
        /// </summary>
        public DeviceGraphList DeviceGraphLists { get => deviceGraphLists; set => deviceGraphLists = value; }

        public GraphName[] GetGraphNames()
        {
            return DeviceGraphLists.GetActiveGraphNames();
        }

        public Dictionary<GraphName, GraphOptions> GetGraphOptions()
        {
            return DeviceGraphLists.GetGraphOptions();
        }

        public List<GraphOptions> GetActiveGraphOptionsList()
        {
            return DeviceGraphLists.GetActiveGraphOptionsList();
        }

        /// <summary>
        /// Looks up each requested name in the full options dictionary and keeps the order of
        /// names. Names with no entry are skipped rather than failing, and a name given twice
        /// appears twice. Example: names {A, X, B} with no entry for X gives [options of A, options
        /// of B]; an empty array gives an empty list.
        /// </summary>
        public List<GraphOptions> GetGraphOptionsList(GraphName[] names)
        {
            var dict = DeviceGraphLists.GetGraphOptions();
            var graphOptionsList = new List<GraphOptions>();
            foreach (var name in names)
            {
                // ContainsKey guards the indexer below, which would throw KeyNotFoundException for
                // an absent name.
                if (!dict.ContainsKey(name))
                    continue;
                graphOptionsList.Add(dict[name]);
            }
            return graphOptionsList;
        }

        internal Dictionary<GraphName, GraphOptions> GetActiveGraphOptions()
        {
            return DeviceGraphLists.GetActiveGraphOptions();
        }

        private DeviceDescriptor lastSelectedDevice = new DeviceDescriptor();
        public DeviceDescriptor LastSelectedDevice
        {
            get { return lastSelectedDevice; }
            set { lastSelectedDevice = value; }
        }

        public bool AutoStart { get => m_autoStart; set => m_autoStart = value; }
        public bool AutoApply { get => m_autoApply; set => m_autoApply = value; }
        public bool Fahrenheit { get => m_fahrenheit; set => m_fahrenheit = value; }
        public bool Debug { get => m_debug; set => m_debug = value; }
        public bool Cali { get => m_cali; set => m_cali = value; }

       
        public UI UI
        {
            get
            {
                return ui;
            }
            set
            {
                ui = value;
            }
        }

        /// <summary>
        /// Defaults: auto start and auto apply on, Fahrenheit, debug and calibration off, both
        /// measurement sets from their factory methods, and the graph list from
        /// DeviceGraphList.GetDefault().
        /// </summary>
        public Preferences()
        {
            AutoStart = true;
            Fahrenheit = false;
            AutoApply = true;
            Debug = false;
            Cali = false;
            FastMeasurementSettings = MeasurementSettings.GetDefaultFastMeasurementSetttings();
            SlowMeasurementSettings = MeasurementSettings.GetDefaultSlowMeasurementSetttings();
            LastSelectedDevice = new DeviceDescriptor();
            DeviceGraphLists = DeviceGraphList.GetDefault();
            this.SmartRatioMeasurement = new SmartRatioMeasurement();
            this.languageFileName = "";
        }

        public TemperatureWindowInformation GetTemperatureWindowInformation(DeviceType deviceType, GraphName graphName)
        {
            return DeviceGraphLists.GetTemperatureWindowInformation(graphName);
        }

        /// <summary>
        /// Only CTRatio uses the slow settings. Every other device type, including ones added
        /// later, falls through to the fast settings.
        /// </summary>
        public MeasurementSettings GetMeasurementSettings(PyrometerCommunication.Devices.DeviceType type)
        {
            if (type == PyrometerCommunication.Devices.DeviceType.CTRatio)
                return this.SlowMeasurementSettings;
            else
                return this.FastMeasurementSettings;
        }

        /// <summary>
        /// Picks the set for the device type, then resolves Auto from that set's diagram
        /// resolution: below 0.001 gives Burst, 0.001 and above gives Standard. Example: a
        /// non-CTRatio type whose fast set is switched to Auto keeps the default 0.0001 and gets
        /// Burst; CTRatio with Auto and the slow default 0.001 gets Standard. The factory defaults
        /// use Burst and Standard, never Auto, so they go straight to the cast.
        /// </summary>
        internal PyrometerCommunication.Com.CommunicationMode GetUsedCommunicationMode(PyrometerCommunication.Devices.DeviceType type)
        {
            var settings = GetMeasurementSettings(type);
            // Any mode other than Auto is cast by its numeric value into the communication layer's
            // enum, so both enums must keep matching values for those modes.
            if (settings.CommunicationMode == CommunicationMode.Auto)
            {
                // auto selection	0.001 or higher	Standard
                // less than 0.001	Burst
                if (settings.DiagramResolution < 0.001)
                    return PyrometerCommunication.Com.CommunicationMode.Burst;
                else
                    return PyrometerCommunication.Com.CommunicationMode.Standard;
            }
            else
                return (PyrometerCommunication.Com.CommunicationMode)settings.CommunicationMode;
        }

        public SmartRatioMeasurement SmartRatioMeasurement
        {
            get => m_SmartRatioMeasurement;
            set => m_SmartRatioMeasurement = value;
        }

        public int LastCTRatioParameterPage { get => ctRatioParameterPageIndex; set => ctRatioParameterPageIndex = value; }
        public int LastCTxMParameterPage { get => ctxmParameterPageIndex; set => ctxmParameterPageIndex = value; }
        public string languageFileName { get => m_languageFileName; set => m_languageFileName = value; }
        public MeasurementSettings FastMeasurementSettings { get => fastMeasurementSettings; set => fastMeasurementSettings = value; }
        public MeasurementSettings SlowMeasurementSettings { get => slowMeasurementSettings; set => slowMeasurementSettings = value; }

        private string m_languageFileName;

        private MeasurementSettings fastMeasurementSettings;
        private MeasurementSettings slowMeasurementSettings;
        /// <summary>
        /// Not set in the constructor, so it starts false.
        /// </summary>
        private bool m_ctxmRelaisCollapsed;
        public bool CTxMRelaisCollapsed { get => m_ctxmRelaisCollapsed; set => m_ctxmRelaisCollapsed = value; }
    }

    /// <summary>
    /// The constructor turns on the six bar and panel flags. AlwaysOnTop and ShowSmartRatioButton
    /// start false, and ShowDisplay starts at its enum's zero value.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class UI
    {
        private bool m_showTitle;
        private bool m_showMenu;
        private bool m_showToolbar;
        private bool m_showToolBarCaptions;
        private bool m_showStatusbar;
        private bool m_showGraph;

        private bool m_alwaysOnTop;
        private ShowDisplay m_showDisplay;

        private bool m_showSmartRatioButton;

        public bool ShowTitle { get => m_showTitle; set => m_showTitle = value; }
        public bool ShowMenu { get => m_showMenu; set => m_showMenu = value; }
        public bool ShowToolBar { get => m_showToolbar; set => m_showToolbar = value; }
        public bool ShowToolBarCaptions { get => m_showToolBarCaptions; set => m_showToolBarCaptions = value; }
        public bool ShowStatusBar { get => m_showStatusbar; set => m_showStatusbar = value; }
        public bool ShowDiagram { get => m_showGraph; set => m_showGraph = value; }

        public UI()
        {
            ShowTitle = true;
            ShowMenu = true;
            ShowToolBar = true;
            ShowToolBarCaptions = true;
            ShowStatusBar = true;
            ShowDiagram = true;
        }

        public bool AlwaysOnTop { get => m_alwaysOnTop; set => m_alwaysOnTop = value; }
        public ShowDisplay ShowDisplay { get => m_showDisplay; set => m_showDisplay = value; }
        public bool ShowSmartRatioButton { get => m_showSmartRatioButton; set => m_showSmartRatioButton = value; }
    }

    /// <summary>
    /// Pairs a port name with a device type; Preferences keeps one as LastSelectedDevice.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class DeviceDescriptor
    {
        private string portName;
        private DeviceType deviceType;

        public string PortName { get => portName; set => portName = value; }
        public DeviceType DeviceType { get => deviceType; set => deviceType = value; }

        /// <summary>
        /// A new descriptor defaults to CTRatio, so GetMeasurementSettings returns the slow
        /// settings until another device is stored.
        /// </summary>
        public DeviceDescriptor()
        {
            this.PortName = "";
            this.DeviceType = DeviceType.CTRatio;
        }
    }

    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class SmartRatioMeasurement
    {
        private bool m_userSetPolynomOrder;
        private int m_polynomOrder;

        private bool m_userAverageSlope;
        private double m_averageSlope;

        private double m_fixedTRef;
        private CTRatio.TRefMode m_tRefMode;

        public bool UserSetPolynomOrder { get => m_userSetPolynomOrder; set => m_userSetPolynomOrder = value; }
        public int PolynomOrder { get => m_polynomOrder; set => m_polynomOrder = value; }
        public bool UserAverageSlope { get => m_userAverageSlope; set => m_userAverageSlope = value; }
        public double AverageSlope { get => m_averageSlope; set => m_averageSlope = value; }

        public double FixedTRef { get => m_fixedTRef; set => m_fixedTRef = value; }
        public CTRatio.TRefMode TRefMode { get => m_tRefMode; set => m_tRefMode = value; }

        /// <summary>
        /// A new instance has both User flags false, PolynomOrder 0, AverageSlope 1, and TRefMode
        /// FixedTRef with FixedTRef 0.0.
        /// </summary>
        public SmartRatioMeasurement()
        {
            UserSetPolynomOrder = false;
            PolynomOrder = 0;
            UserAverageSlope = false;
            AverageSlope = 1;

            FixedTRef = 0.0;
            TRefMode = CTRatio.TRefMode.FixedTRef;
        }
    }

    /// <summary>
    /// A new instance from the parameterless constructor has resolution 0.0001 from the field
    /// initializer. MaxDataPoints and InitialTime start at zero, and both enum fields start at
    /// their zero value.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class MeasurementSettings
    {
        private int m_maxDataPoints;

        private CommunicationMode m_communicationMode;

        private Diagram.MemoryMode m_memoryMode;
        /// <summary>
        /// The initializer writes the field directly and so skips the DiagramResolution check;
        /// 0.0001 is a table key, so it is a value the setter would also accept.
        /// </summary>
        private double m_diagram_resolution = 0.0001;
        private double m_initial_time;

        /// <summary>
        /// The object initializers assign private fields, which the class may do from its own
        /// static methods, so these defaults skip the setter check. Both resolutions used, 0.001
        /// and 0.0001, are table keys. The slow and fast sets differ only in resolution and in
        /// Standard versus Burst mode; each returns a new instance on every call.
        /// </summary>
        public static MeasurementSettings GetDefaultSlowMeasurementSetttings()
        {
            return new MeasurementSettings
            {
                m_maxDataPoints = 1000000,
                m_memoryMode = Diagram.MemoryMode.Extended,
                m_diagram_resolution = 0.001,
                m_initial_time = 10,
                m_communicationMode = CommunicationMode.Standard
            };
        }

        public static MeasurementSettings GetDefaultFastMeasurementSetttings()
        {
            return new MeasurementSettings
            {
                m_maxDataPoints = 1000000,
                m_memoryMode = Diagram.MemoryMode.Extended,
                m_diagram_resolution = 0.0001,
                m_initial_time = 10,
                m_communicationMode = CommunicationMode.Burst
            };
        }

        public int MaxDataPoints { get => m_maxDataPoints; set => m_maxDataPoints = value; }
        /// <summary>
        /// The setter stores any value without checks; Auto is resolved later by
        /// Preferences.GetUsedCommunicationMode.
        /// </summary>
        public CommunicationMode CommunicationMode
        {
            get => m_communicationMode;
            set
            {
                m_communicationMode = value;
            }
        }

        public Diagram.MemoryMode MemoryMode { get => m_memoryMode; set => m_memoryMode = value; }
        public double InitialTime { get => m_initial_time; set => m_initial_time = value; }
        public double DiagramResolution
        {
            get { return m_diagram_resolution; }
            set
            {
                // The value must equal a table key exactly under double equality, so a number
                // produced by arithmetic or text conversion must land on the same double as the
                // literal key. A failing value throws ArgumentException with no message and leaves
                // the old resolution in place.
                if (DiagramResolutionToIndex.ContainsKey(value) == false)
                    throw new ArgumentException();
                m_diagram_resolution = value;
            }
        }

        /// <summary>
        /// Reverse lookup that scans the table for the entry whose index equals the argument.
        /// Example: 3 gives 0.001. An index outside 0 to 21 matches nothing, so FirstOrDefault
        /// returns the default pair and the result is 0.0, which the DiagramResolution setter would
        /// reject.
        /// </summary>
        public static double DiagramIndexToResolution(int index)
        {
            return DiagramResolutionToIndex.Where(x => x.Value == index).FirstOrDefault().Key;
        }

        /// <summary>
        /// The table below is one public static dictionary shared by every instance, so adding or
        /// removing an entry at runtime changes which resolutions every setter accepts. Indexes
        /// rise with resolution, from 0.0001 at 0 to 600 at 21, and each index is used once, so the
        /// reverse lookup finds at most one match.
        /// </summary>
        public MeasurementSettings() { }
        #region Static Members
        /// <summary>
        /// Converts an index of 0-21 to its corresponding
        /// measurement speed and vice versa (depending on direction)
        /// </summary>
        public static Dictionary<double, int> DiagramResolutionToIndex = new Dictionary<double, int>()
        {
            { 0.0001,0 },
            { 0.0002,1 },
            { 0.0005,2 },
            { 0.001,3 },
            { 0.002,4 },
            { 0.005,5 },
            { 0.01,6 },
            { 0.02,7 },
            { 0.05,8 },
            { 0.1,9 },
            { 0.2,10 },
            { 0.5,11 },
            { 1,12 },
            { 2,13 },
            { 5,14 },
            { 10,15 },
            { 20,16 },
            { 30,17 },
            { 60,18 },
            { 120,19 },
            { 300,20 },
            { 600,21 }
        };
        #endregion
    }
}
