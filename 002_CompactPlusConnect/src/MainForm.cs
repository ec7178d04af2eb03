/*
 * Main window of a desktop tool that reads live measurements from a connected pyrometer and shows
 * them as a scrolling diagram and as large current-value labels. SelectDevice wraps the chosen
 * device in a device-type-specific DataCollector. FillCurrentValueBox then builds the value labels
 * and InitDiagram sets up the graphs. Start begins reading, and StartDiagram enables two timers.
 * GraphRefreshTimer copies new points from the collector's ring buffers into the diagram, tracked
 * by graphDataPosition. CurrentValueTimer writes the newest value of each displayed graph into the
 * labels held in NameToLabel. A loaded snapshot file puts the form into an offline mode: the
 * snapshot field is non-null, the value panels collapse, and the live timers skip their work. The
 * remaining members handle view options, language files, help files, firmware download and debug
 * dumps of the collector buffers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using System.Threading;
using NLog;
using CompactPlusConnect.DeviceTypes.Snapshots;
using CompactPlusConnect.CTRatio;
using PyrometerCommunication.Devices;
using PyrometerCommunication.CTRatio;
using CompactPlusConnect.Properties;
using System.Diagnostics.Eventing.Reader;
using PyrometerCommunication;
using CompactPlusConnect.Util;
using System.Text;
using CompactPlusConnect.CTxM;

namespace CompactPlusConnect
{
    public class MainForm : Form
    {
        /// <summary>
        /// Help file names. The help menu picks one by culture, and OpenHelpPdf falls back to the
        /// English file when the chosen one is missing.
        /// </summary>
        public const string ENGLISH_HELP = "Help_E.pdf";
        public const string GERMAN_HELP = "Help_D.pdf";
        /// <summary>
        /// Bytes in one mebibyte (2^20). The status bar divides byte counts by it to print "Mb"
        /// figures.
        /// </summary>
        private const long MB = 1048576L;
   
        /// <summary>
        /// Culture returned by getSupportedCultureInfo, whatever culture name it is given.
        /// </summary>
        public static readonly CultureInfo defaultLanguage = new CultureInfo("en-US");

        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Smallest value box size. With a ratio of 4.0 and a height of 50 it is 200 x 50, and it
        /// is used when no graph is shown in the right-hand display.
        /// </summary>
        private static int MinHeight = 50;
        /// <summary>
        /// Width of a value box divided by its height. Top-panel boxes are panel height times this,
        /// so a 40-pixel panel gives 160-pixel-wide boxes.
        /// </summary>
        private static double WidthToHeightRatio = 4.0;
        private static Size MinValueBoxSize = new Size((int) (WidthToHeightRatio * MinHeight), (int) MinHeight);

        #region Logging (unused)

        /// Logs data in a structured way that is easy to read to discover bugs.
        class LogUtil
        {
            /// <summary>
            /// Opened once per file name in the constructor and kept open. Each line is flushed
            /// right away, so the file content is current even though the writer is never closed.
            /// </summary>
            private StreamWriter writer;

            /// <summary>
            /// Shared across all callers and keyed by the exact file name string, so two spellings
            /// of the same path get two separate writers.
            /// </summary>
            private static Dictionary<string, LogUtil> loggers = new Dictionary<string, LogUtil>();
            /// Logs text in a file named filename
            public static void Log(string filename, string text)
            {
                // The first call for a name creates the writer. StreamWriter(string) overwrites
                // any existing file, so a log starts empty at its first use in each run.
                if (!loggers.ContainsKey(filename))
                {
                    loggers.Add(filename, new LogUtil(filename));
                }
                loggers[filename].Log(text);
            }

            /// Logs ls separated by tabs, with a line break after entriesInLines entries
            public static void Log<T>(string filename, List<T> ls, int entriesInLines = 10)
            {
                if (!loggers.ContainsKey(filename))
                {
                    loggers.Add(filename, new LogUtil(filename));
                }
                // Builds the line in memory first. For entriesInLines 3 and a list 1..5 the text
                // is "1\t2\t3\t\n4\t5\t", written as one WriteLine call.
                String log = "";
                int i = 0;
                foreach (T t in ls)
                {
                    {
                        log += t.ToString() + "\t";
                        // The counter wraps at entriesInLines, so a line break follows every
                        // entriesInLines-th entry and no other.
                        i = (i + 1) % entriesInLines;
                        if (i == 0)
                        {
                            log += "\n";
                        }
                    }
                }
                loggers[filename].Log(log);
            }

            public LogUtil(string filename)
            {
                writer = new StreamWriter(filename);
            }
            public void Log(string text)
            {
                writer.WriteLine(text);
                writer.Flush();
            }
        }
        /// <summary>
        /// Keeps the largest TimeSpans seen so far, up to count of them. The debug buffer dump uses
        /// it to report the longest gaps between samples.
        /// </summary>
        class BestOf
        {
            private List<TimeSpan> timespans = new List<TimeSpan>();
            private readonly int count;
            public BestOf(int count)
            {
                this.count = count;
            }
            public void add(TimeSpan t)
            {
                timespans.Add(t);
                // Subtracting t1 from t2 (reversed order) makes the sort descending, so the
                // largest spans come first.
                Comparison<TimeSpan> comparison = (t1, t2) => (int)(t2 - t1).Ticks;
                timespans.Sort(comparison);
                // Trimming after each add keeps only the top entries. With count 2, adding 3 s, 1
                // s and 5 s leaves [5 s, 3 s].
                timespans = timespans.Take(count).ToList();                
            }
            /// <summary>
            /// Tab-separated spans in descending order, as kept by add.
            /// </summary>
            public override String ToString()
            {
                String s = "";
                foreach (TimeSpan t in timespans)
                {
                    s += t.ToString() + "\t";
                }
                return s;
            }
        }

        #endregion

        #region fields

        #region state

        /// <summary>
        /// Shared application state: preferences, the loaded language ini and floating-window
        /// handling. It is passed in by the caller and used by nearly every method here.
        /// </summary>
        private State state;
        /// <summary>
        /// Live link to the selected device. It is null until a device is chosen and again after
        /// Disconnect is clicked, and every timer and most handlers check for that first.
        /// SelectDevice replaces it.
        /// </summary>
        private DataCollector dataCollector;
        /// <summary>
        /// Non-null only while a text snapshot file is shown. CurrentValueTimer and
        /// FillCurrentValueBoxHelper then skip live work, and Start treats it as a request to
        /// return to the device.
        /// </summary>
        private Snapshot snapshot;
        /// <summary>
        /// Index into the collector's ring buffers up to which points have already been put into
        /// the diagram. It is reset to 0 on device selection and diagram start, and moved forward
        /// by GraphRefreshTimer_Tick.
        /// </summary>
        private int graphDataPosition = 0;
        /// <summary>
        /// Set once by InitCurrentValuesGroupbox. Both data timers return early until it is true,
        /// so no label lookups happen before NameToLabel has been filled.
        /// </summary>
        private bool currentValueGroupBoxHasBeenInitialized = false;
        /// <summary>
        /// Set by InitDiagram. It guards the data timers together with the value-box flag.
        /// </summary>
        private bool graphHadBeenInitialized = false;
        /// <summary>
        /// Backing field for the lazily built GraphNameToGraphTypeID map.
        /// </summary>
        private static Dictionary<string, int> graphNameToGraphTypeID;

        #endregion

        #region ui

        /// <summary>
        /// Exposes the current collector, which may be null, to other forms.
        /// </summary>
        public DataCollector GetDataCollector() {
            return dataCollector;
        }

        /// <summary>
        /// Last disconnect dialog created. HandleDeviceGotDisconnected reuses it to avoid stacking
        /// dialogs, and Continue re-enables the value timer only once it exists.
        /// </summary>
        private MessageForm DeviceGotDisconnectedForm;

        /// <summary>
        /// Maps each displayed graph to the label that shows its current value. It is cleared and
        /// refilled by both layout builders, and CurrentValueTimer writes into it by graph name.
        /// </summary>
        private Dictionary<GraphName, Label> NameToLabel = new Dictionary<GraphName, Label>();

        /// <summary>
        /// Localized status-bar texts and "DeviceState_&lt;member&gt;" entries, rebuilt by
        /// ApplyLanguage. createNewLanguageFile writes them back into new language files.
        /// </summary>
        private Dictionary<string, string> LanguageStrings = new Dictionary<string, string>();

        /// <summary>
        /// Short helper that turns a graph name string into a GraphName through GraphNameUtil.
        /// </summary>
        static GraphName gn(string s){
			return GraphNameUtil.GetGraphName(s);
		}
        #endregion

        /// <summary>
        /// Reference point for the diagram's time axis. GraphRefreshTimer_Tick sets CurrentTime to
        /// the seconds elapsed since this, and StartDiagram resets it.
        /// </summary>
        private DateTime StartTime = DateTime.Now;
        /// <summary>
        /// Default branding object. The constructor replaces it with the contents of Corporate.xml,
        /// which supply the application name and help link.
        /// </summary>
        private Corporate corporate = new Corporate();

        /// <summary>
        /// Designer container that owns the timers and the context menu, so Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region UI-Events

        /// <summary>
        /// Builds the form in a fixed order. The designer controls must exist before the language
        /// code touches menus. The language file is loaded and applied before branding. The title
        /// is then set from Corporate.xml and the product version. Debug and calibration menus
        /// appear only when the matching preference flags are set.
        /// </summary>
        public MainForm(State state)
        {
            this.state = state;
            InitializeComponent();
            // A missing or unreadable icon file is ignored, and the form keeps its default icon.
            try
            {
                Icon = new Icon("Corporate.ico");
            }
            catch (Exception)
            {
            }
            InitLanguages(state.Preferences.languageFileName);
            ApplyLanguage();
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            string version = fvi.ProductVersion;
            version = version.Substring(0, version.LastIndexOf('.'));
            
            // This read comes after ApplyLanguage, which already set the title from the default
            // Corporate object, so the title is set again just below with the file's application
            // name.
            corporate = Corporate.ReadFromFile("Corporate.xml");

            Text = corporate.ApplicationName + ' ' + version;

            String[] urlSplitArray = corporate.HelpURL.Split(new string[] { ":\\", "://" }, StringSplitOptions.None);
            if (urlSplitArray.Length == 2 && urlSplitArray[1].Length != 0)
            {
                wwwCompanyToolStripMenuItem.Text = urlSplitArray[1];
            }
            else
            {
                wwwCompanyToolStripMenuItem.Visible = false;
            }
           
            // Applies the custom renderer to the tool strip; Professional mode is set first.
            SecondaryToolStrip.RenderMode = ToolStripRenderMode.Professional;
            SecondaryToolStrip.Renderer = new LaserRenderer();

            // The language-file creator is shown only in calibration mode, and the USB log,
            // firmware update and debug menus only in debug mode.
            createNewLanguageFileToolStripMenuItem.Visible = state.Preferences.Cali;
            logUsbCommandsToolStripMenuItem.Visible = state.Preferences.Debug;
            firmwareUpdateToolStripMenuItem.Visible = state.Preferences.Debug;
            debugToolStripMenuItem.Visible = state.Preferences.Debug;
        }

        /// <summary>
        /// Reloads every text that depends on the language. It rebuilds the status strings and
        /// DeviceState names from the current language ini, with English defaults. It refills the
        /// dynamic menus, lets State relabel the designer controls, rebuilds the value boxes for
        /// the new graph names and resets the window title.
        /// </summary>
        private void ApplyLanguage()
        {
            //initLanguage
            LanguageStrings.Clear();
            // Clearing first is needed: Dictionary.Add throws on a duplicate key, and this method
            // runs again on every language switch.
            LanguageStrings.Add("StatusComOpenLabel", state.LanguageIni.GetString(typeof(MainForm).FullName, "StatusComOpenLabel", "Open"));
            LanguageStrings.Add("StatusComClosedLabel", state.LanguageIni.GetString(typeof(MainForm).FullName, "StatusComClosedLabel", "Closed"));
            LanguageStrings.Add("StatusMeasuringLabel", state.LanguageIni.GetString(typeof(MainForm).FullName, "StatusMeasuringLabel", "Measuring"));
            LanguageStrings.Add("StatusDisconnectedLabel", state.LanguageIni.GetString(typeof(MainForm).FullName, "StatusDisconnectedLabel", "Disconnected"));
            LanguageStrings.Add("StatusCycleLabel", state.LanguageIni.GetString(typeof(MainForm).FullName, "StatusCycleLabel", "Cycle : "));
            // Adds one "DeviceState_<member>" key per enum member. StatusStripTimer_Tick looks
            // these up to show the device state in the current language.
            AddEnumToLanguageStrings<DeviceState>(LanguageStrings, state.LanguageIni, "CompactPlusConnect.General");

            //Fill Context and Items Menu for GraphOptions
            fillExternalDisplayToolStripContextItem();
            fillExternalDisplayToolStripItem();
            fillDigitalToolStripContextItem();
            fillDigitalToolStripItem();

            // Zielgruppen-Anpassung
            state.ApplyLanguage(this, typeof(MainForm).FullName);
            // Rebuilds the value boxes so their captions use the new language. Without a device it
            // only disables the value timer.
            FillCurrentValueBox();

            //update Title
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            string version = fvi.ProductVersion;
            version = version.Substring(0, version.LastIndexOf('.'));
            Text = corporate.ApplicationName + ' ' + version;
        }

        /// <summary>
        /// For each member of enum T it stores the ini string found under the key
        /// "&lt;EnumName&gt;_&lt;Member&gt;", or the member name when the ini has none. For a
        /// member Idle of DeviceState the key is "DeviceState_Idle". A non-enum T adds nothing, and
        /// a key that is already present makes Add throw.
        /// </summary>
        private void AddEnumToLanguageStrings<T>(Dictionary<string,string> dic, IniFile.MemIniFile iniFile, string section)
        {
            Type type = typeof(T);
            if (!type.IsEnum)
                return;
            String[] names = Enum.GetNames(typeof(T));
            for(int i = 0; i < names.Length; i++)
            {
                String name = names[i];
                String key = typeof(T).Name + "_" + name;
                String value = iniFile.GetString(section, key, name);
                dic.Add(key, value);
            }
        }

        /// <summary>
        /// True when the point lies inside the working area (the screen minus taskbars) of any
        /// attached screen. Used to decide whether a saved window position can be restored.
        /// </summary>
        public Boolean IsOnScreen(Point location)
        {
            Screen[] screens = Screen.AllScreens;
            foreach (Screen screen in screens)
            {
                if (screen.WorkingArea.Contains(location))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Restores the saved window geometry and applies the saved view settings. It sets up an
        /// empty diagram, then looks for devices: a single device found is selected at once. With
        /// several, only the one whose port and type match the last selection is kept and the rest
        /// are disconnected. With none, the form stays without a device. Menus that depend on the
        /// device are filled afterwards.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            WindowInfo windowInfo = Settings.Default.Options.MainWindowInfo;
            // The saved geometry is used when a size was stored and the window was either
            // maximized or its saved top-left corner is on a current screen. Otherwise, if the
            // default placement sticks out, the form is shrunk into the largest visible rectangle.
            if (!windowInfo.WindowSize.IsEmpty && 
                (windowInfo.WindowState == FormWindowState.Maximized
                || IsOnScreen(windowInfo.Location))) {
                Location = windowInfo.Location;
                Size = windowInfo.WindowSize;
                WindowState = windowInfo.WindowState;
            }
            else if (!this.IsFullyOnScreen())
            {
                Rectangle bounds = this.BiggestRectangleStillOnScreen();
                Size = bounds.Size;
                Location = new Point(bounds.X, bounds.Y);
            }

            UI ui = state.Preferences.UI;

            // Ui-Option Selection

            PrimaryMenuStrip.Visible = ui.ShowMenu;
            SecondaryToolStrip.Visible = ui.ShowToolBar;
            ShowToolBarCaptions(ui.ShowToolBarCaptions);
            statusStrip1.Visible = ui.ShowStatusBar;
            diagramControl1.Visible = ui.ShowDiagram;
            // When values are shown on top, the right-hand value panel beside the diagram is
            // collapsed.
            diagramSplitContainer.Panel2Collapsed = ui.ShowDisplay == ShowDisplay.OnTop;

            // Runs before the device scan so the diagram has defaults. Without a collector it uses
            // the CTRatio measurement settings.
            InitDiagram();
           
            //Scan for devices
            Dictionary<String, Device> dicPortName = PyrometerCommunication.Devices.DeviceScanner.ScanDevices(false);
            DeviceDescriptor lastSelectedDevice = state.Preferences.LastSelectedDevice;
            //If exactly one is found, use it; else select the last selected device and disconnect the others
            if (dicPortName.Count == 1)
            {
                // Takes the only entry from the dictionary. SelectDevice may call Start right away
                // when AutoStart is set.
                var i = dicPortName.Values.GetEnumerator();
                i.MoveNext();
                SelectDevice(i.Current);
            }
            else
            {
                foreach (PyrometerCommunication.Devices.Device dev in dicPortName.Values)
                {
                    // A device counts as the last one used only if both the port name and the
                    // device type match. Every other device is disconnected so its port is
                    // released.
                    if (dev.PortName == lastSelectedDevice.PortName && dev.GetDeviceType() == lastSelectedDevice.DeviceType)
                    {
                        SelectDevice(dev);
                    } else
                    {
                        dev.Disconnect();
                    }
                }
            }
           
            // The laser button reflects the device's real laser state once a device is selected.
            if (dataCollector != null)
            {
                LaserButton.Checked = dataCollector.IsLaserOn();
            }

            logUsbCommandsToolStripMenuItem.Visible = state.Preferences.Debug;
            firmwareUpdateToolStripMenuItem.Visible = state.Preferences.Debug;
            debugToolStripMenuItem.Visible = state.Preferences.Debug;

            //Fill Context and Items Menu for GraphOptions
            fillExternalDisplayToolStripContextItem();
            fillExternalDisplayToolStripItem();
            fillDigitalToolStripContextItem();
            fillDigitalToolStripItem();
            logger.Info(DateTime.Now.ToString() + "End Load");
        }

        /// <summary>
        /// Ignores its argument and returns defaultLanguage.
        /// </summary>
        private CultureInfo getSupportedCultureInfo(string culture)
        {
            return defaultLanguage;
        }

        //init Languages menu
        private void InitLanguages(string Language)
        {
            //Init Localisation
            ToolStripItem languageMenu = null;
            ToolStripItemCollection tsic = languageToolStripMenuItem.DropDownItems;
            if (tsic.Count == 1)
            {
                languageMenu = tsic[0]; //remember Menu for create
                tsic.RemoveAt(0);    // remove Create
            }
            int i = 0;
            for (; i < State.SupportedLanguages.Count; i++)
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
#pragma warning disable 618
                toolStripMenuItem.Name = State.SupportedLanguages[i];
#pragma warning restore 618
                toolStripMenuItem.Text = State.SupportedLanguages[i];
                // The handler captures tsic, so the check marks are updated on the live menu
                // collection, including items added after this one.
                toolStripMenuItem.Click += delegate(object sender, EventArgs args)
                {
                    state.ReadLanguageFile(sender.ToString());
                    ApplyLanguage();
                    state.Preferences.languageFileName = sender.ToString();
                    foreach (ToolStripItem tsi in tsic)
                    {
                        ToolStripMenuItem tsmi = tsi as ToolStripMenuItem;
                        if (tsmi != null) tsmi.Checked = tsmi.Equals(sender);
                    }
                };
                toolStripMenuItem.Tag = -1;
                // The entry matching the saved language file name, compared without regard to
                // case, starts checked.
                if (string.Equals(toolStripMenuItem.Text, Language, StringComparison.OrdinalIgnoreCase))
                    toolStripMenuItem.Checked = true;
                tsic.Add(toolStripMenuItem);
            }
            if (languageMenu != null)
            {
                tsic.Add(languageMenu); //add Createmenu again
            }
        }
        
        /// <summary>
        /// Shows the device selection dialog after closing any open connection. It returns null
        /// when the user cancels. Otherwise SelectDevice builds the new collector and stores it in
        /// the field, and the same collector is returned so callers can assign it again.
        /// </summary>
        private DataCollector selectDevice()
        {
            if (dataCollector != null && dataCollector.IsOpen)
            {
                dataCollector.Disconnect();
            }

            Device device = DeviceSelectionForm.SelectDevice(state);
            if (device == null)
            {
                return null;
            }
            SelectDevice(device);
            return dataCollector;
        }

        /// <summary>
        /// Starts or restarts a measurement. With no device it first asks for one and gives up on
        /// cancel. While a snapshot is shown, it only re-selects the current device, which leaves
        /// snapshot mode. Otherwise it restarts reading with the device type's communication mode
        /// and all graph names the collector supports, then restarts the diagram from zero.
        /// </summary>
        public void Start()
        {
            if (dataCollector == null)
            {
                DataCollector dc = selectDevice();
                if (dc == null)
                {
                    return;
                }
                dataCollector = dc;
            }

            if (snapshot != null)
            {
                // SelectDevice clears the snapshot and rebuilds the value boxes and diagram. The
                // new reading starts there if AutoStart is set, or on the next Start.
                SelectDevice(dataCollector.GetDevice());
            }
            else
            {
                // Reading is stopped before restarting, so StartReading begins on a stopped
                // collector.
                if (dataCollector.IsReading)
                {
                    dataCollector.StopReading();
                }

                GraphName[] graphNames = dataCollector.GetMaxGraphNames();
                bool success = dataCollector.StartReading(state.Preferences.GetMeasurementSettings(dataCollector.GetDeviceType()).CommunicationMode, graphNames);
                if (!success)
                {
                    // A failed start only shows a message. The diagram is still reset and its
                    // timers enabled below.
                    MessageBox.Show(Strings.Error_Device_Got_Disconnected);
                }
                // Stopped before StartDiagram resets graphDataPosition, so no tick runs while the
                // position and the diagram are being reset.
                GraphRefreshTimer.Stop();
                
                StartDiagram();
            }
        }

        /// <summary>
        /// Makes sure a device is selected. The value timer is turned back on only after a
        /// disconnect dialog has been created; nothing else is changed.
        /// </summary>
        public void Continue()
        {
            if (dataCollector == null)
            {
                DataCollector dc = selectDevice();
                if (dc == null)
                {
                    return;
                }
                dataCollector = dc;
            }
            if (DeviceGotDisconnectedForm != null)
            {
                CurrentValueTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Resets the time base and the buffer read position, clears and reconfigures the diagram,
        /// runs one graph refresh at once, makes sure the value boxes exist, and then enables both
        /// data timers.
        /// </summary>
        private void StartDiagram()
        {
            if (dataCollector == null)
            {
                logger.Warn("No Device Selected when Start Diagram");
                return;
            }
            StartTime = DateTime.Now;
            graphDataPosition = 0;

            InitDiagram();
            // Called directly to draw the cleared diagram at once. When the value boxes were not
            // yet set up, the tick returns at its guard after updating only the time.
            GraphRefreshTimer_Tick(this, null);
            InitCurrentValuesGroupbox();

            GraphRefreshTimer.Enabled = true;
            CurrentValueTimer.Enabled = true;
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            Start();
        }

        // Init CurrentValuesGoupBox Controls. Can't be done in form creation because a device is needed first
        private void InitCurrentValuesGroupbox()
        {
            // Only the first call builds the boxes. Later layout changes rebuild them through
            // FillCurrentValueBox directly.
            if (currentValueGroupBoxHasBeenInitialized)
            {
                return;
            }
            FillCurrentValueBox();
            currentValueGroupBoxHasBeenInitialized = true;
        }

        /// <summary>
        /// Counts the graphs marked for the value display; 0 for an empty list.
        /// </summary>
        private int GetDisplayCount(List<GraphOptions> graphOptionsList)
        {
            int displayCount = 0;
            foreach (GraphOptions go in graphOptionsList)
            {
                if (go.ShowInDisplay)
                    displayCount++;
            }
            return displayCount;
        }

        /// <summary>
        /// Size of one box in the right-hand panel. The panel height is split evenly among
        /// displayed graphs: 400 pixels and 4 graphs give 100 each. The height is then fitted by
        /// ScalableGroupBoxLabelControl to the sample text "1400.0°C". The width leaves a 10-pixel
        /// margin.
        /// </summary>
        private Size GetValueBoxRightSize(List<GraphOptions> graphOptionsList)
        {
            var availableWidth = CurrentValueRightPanel.DisplayRectangle.Width;
            int availableHeigth = CurrentValueRightPanel.DisplayRectangle.Height;
            int displayCount = GetDisplayCount(graphOptionsList);
            // With nothing displayed, this returns the fixed minimum size instead of dividing by
            // zero.
            if (displayCount == 0)
            {
                return MinValueBoxSize;
            }
            int eachHeight = availableHeigth / displayCount;
            return new Size(availableWidth-10, ScalableGroupBoxLabelControl.GetProportionalSize(availableWidth, eachHeight, "1400.0°C").Height);
        }

        /// <summary>
        /// Lays out value boxes left to right in the top panel and returns how many were created.
        /// Each box is four times as wide as the panel is tall and sits at x = index * width. Its
        /// label is 10% larger than the box, with a font half the label height, and it keeps the
        /// graph's colour. Labels are stored in NameToLabel for the value timer, and floating
        /// windows marked active are reopened.
        /// </summary>
        private int FillCurrentValueBoxTop(List<GraphOptions> graphOptionsList)
        {
            int counter = 0;
            // Cleared here because each rebuild makes new labels. Old entries would point at
            // disposed controls.
            NameToLabel.Clear();

            Size size = new Size((int)(CurrentValueTopPanel.Size.Height * WidthToHeightRatio), CurrentValueTopPanel.Size.Height);

            foreach (GraphOptions graphOptions in graphOptionsList)
            {
                if (!graphOptions.ShowInDisplay)
                {
                    continue;
                }

                // create GroupBox
                GroupBox valueBox = new GroupBox();
                Label valueLabel = new Label();
                valueBox.Controls.Add(valueLabel);
                valueLabel.Location = new Point(0, 7);
                valueLabel.Size = new Size((int) (size.Width * 1.1), (int) (size.Height * 1.1));
                valueLabel.ForeColor = graphOptions.Color;
                valueLabel.BackColor = Color.Transparent;
                valueLabel.BorderStyle = BorderStyle.None;
                // The screen point is taken once, at creation time, while the label has no screen
                // position yet. The double-click handler passes that captured point, not the
                // label's position at click time.
                Point locationOnForm = valueLabel.PointToScreen(Point.Empty);
                valueLabel.DoubleClick += delegate (object sender, EventArgs e) {
                    dataCollector.OpenTemperatureWindow(graphOptions, locationOnForm);
                };
                float fontsize = (float)valueLabel.Height / 2f;
                valueLabel.Font = new Font("Microsoft Sans Serif", fontsize, FontStyle.Regular, GraphicsUnit.Point, 0);
                valueBox.Name = graphOptions.GetStringName();
                string name = GraphNameUtil.GetLocalString(graphOptions.Name);
                // For CTRatio devices the process temperature caption gets the collector's process
                // source in parentheses, so the label shows what the value is derived from.
                if (graphOptions.Name == GraphName.TProc && dataCollector.GetDeviceType() == DeviceType.CTRatio)
                {
                    name += " (" + dataCollector.GetProcessSource() + ")";
                }
                valueBox.Text = name;
                valueBox.Location = new Point(counter++ * size.Width, 0);
                valueBox.Size = new Size(size.Width+5, size.Height);
                CurrentValueTopPanel.Controls.Add(valueBox);
                NameToLabel.Add(graphOptions.Name, valueLabel);

                // show floating Window
                TemperatureWindowInformation twi = state.Preferences.GetTemperatureWindowInformation(dataCollector.GetDeviceType(), graphOptions.Name);
                // A floating window saved as active for this device type and graph is reopened
                // each time the boxes are rebuilt.
                if (twi.Active)
                {
                    state.ShowFloatingTemperatureWindow(dataCollector, graphOptions);
                }
            }
            // Gives the tool strip the width the boxes do not use. A 1000-pixel container with 3
            // boxes of 165 pixels leaves 505. Math.Max stops it at 0 when the boxes need more than
            // the full width.
            toolStripSplitContainer.SplitterDistance = Math.Max(0, toolStripSplitContainer.Size.Width - (counter * (size.Width+5)));
            return counter;
        }

        /// <summary>
        /// Stacks scalable value boxes top to bottom in the right-hand panel at x = 5 and y = index
        /// * box height, with sizes from GetValueBoxRightSize. It records each value label in
        /// NameToLabel and returns the number of boxes.
        /// </summary>
        private int FillCurrentValueBoxRight(List<GraphOptions> graphOptionsList)
        {
            int counter = 0;
            NameToLabel.Clear();
            CurrentValueRightPanel.Controls.Clear();

            Size size = GetValueBoxRightSize(graphOptionsList);

            foreach (GraphOptions graphOptions in graphOptionsList)
            {
                // dont show if deselect
                if (!graphOptions.ShowInDisplay)
                {
                    continue;
                }

                // create GroupBox
                ScalableGroupBoxLabelControl component = new ScalableGroupBoxLabelControl();
                CurrentValueRightPanel.Controls.Add(component);
                component.Name = GraphNameUtil.GetLocalString(graphOptions.Name);
                String graphNameStr = GraphNameUtil.GetLocalString(graphOptions.Name);
                // The caption is looked up again in the general strings under "GraphName_<local
                // name>", so a language file can override it. The local name is the fallback.
                graphNameStr = State.GetValue(State.GenStrings, "GraphName_" + graphNameStr, graphNameStr);
                if (graphOptions.Name == GraphName.TProc && dataCollector.GetDeviceType() == DeviceType.CTRatio)
                {
                    graphNameStr += " (" + dataCollector.GetProcessSource() + ")";
                }
                component.GroupBoxText = graphNameStr;
                component.Size = new Size(size.Width, size.Height);
                component.Location = new Point(5, (counter++) * size.Height);
                component.ForeColor = graphOptions.Color;
                component.ValueLabel.DoubleClick += delegate(object sender, EventArgs e) {
                    // Here the clicked label itself is passed as the position source, unlike the
                    // top layout, which passes a captured screen point.
                    dataCollector.OpenTemperatureWindow(graphOptions, sender);
                };
                NameToLabel.Add(graphOptions.Name, component.ValueLabel);

                // show floating Window
                TemperatureWindowInformation twi = state.Preferences.GetTemperatureWindowInformation(dataCollector.GetDeviceType(), graphOptions.Name);
                if (twi.Active)
                {
                    state.ShowFloatingTemperatureWindow(dataCollector, graphOptions);
                }
            }
            return counter;
        }
        
        /// <summary>
        /// Rebuilds the value display and fills it at once, so labels show values before the next
        /// 250 ms tick. It returns the number of boxes, or -1 with no device (after switching the
        /// value timer off) or in snapshot mode.
        /// </summary>
        public int FillCurrentValueBox()
        {
            if (dataCollector == null)
            {
                CurrentValueTimer.Enabled = false;
                return -1;
            }
            int count = FillCurrentValueBoxHelper();
            CurrentValueTimer_Tick(null, null);
            return count;
        }

        /// <summary>
        /// Chooses the layout from preferences. In snapshot mode both value panels collapse and -1
        /// is returned. Otherwise both panels are emptied, the matching panel is shown and the
        /// other hidden, and that side's builder runs. A ShowDisplay value other than OnRight or
        /// OnTop throws InvalidEnumArgumentException.
        /// </summary>
        public int FillCurrentValueBoxHelper()
        {
            if (snapshot != null)
            {
                diagramSplitContainer.Panel2Collapsed = true;
                toolStripSplitContainer.Panel2Collapsed = true;
                return -1;
            }

            // Disposed before the Clear calls, so the old labels and fonts are released and not
            // just detached.
            DisposeControls(CurrentValueTopPanel.Controls);
            DisposeControls(CurrentValueRightPanel.Controls);
            CurrentValueTopPanel.Controls.Clear();
            CurrentValueRightPanel.Controls.Clear();

            List<GraphOptions> visibleGraphOptionsList = state.Preferences.GetActiveGraphOptionsList();
            switch (state.Preferences.UI.ShowDisplay)
            {
                case ShowDisplay.OnRight:
                    diagramSplitContainer.Panel2Collapsed = false;
                    toolStripSplitContainer.Panel2Collapsed = true;
                    return FillCurrentValueBoxRight(visibleGraphOptionsList);
                case ShowDisplay.OnTop:
                    diagramSplitContainer.Panel2Collapsed = true;
                    toolStripSplitContainer.Panel2Collapsed = false;
                    return FillCurrentValueBoxTop(visibleGraphOptionsList);
            }
            throw new InvalidEnumArgumentException();
        }

        /// <summary>
        /// Disposing a control removes it from its parent's collection. The loop keeps taking index
        /// 0 until the collection is empty; a foreach would fail because the collection changes
        /// while it runs.
        /// </summary>
        private static void DisposeControls(Control.ControlCollection controls)
        {
            while (controls.Count > 0)
            {
                controls[0].Dispose();
            }
        }

        /// <summary>
        /// Without a device it only resets the diagram to defaults. With a device it defines the
        /// graphs from the active graph options first, because ApplyGraphOptionChanges and the
        /// timers rely on the IDs set there. It then resets the diagram and applies the collector's
        /// axis bounds and units. It marks the diagram as set up in both cases.
        /// </summary>
        public void InitDiagram()
        {
            if (dataCollector == null)
            {
                InitDiagramHelper();
            }
            else
            {
                UpdateGraphs(state.Preferences.GetActiveGraphOptionsList());
                InitDiagramHelper();
                SetYAxisBoundariesAndUnits(dataCollector);
            }
            graphHadBeenInitialized = true;
        }

        /// <summary>
        /// Applies the measurement settings of the current device type (CTRatio when no device is
        /// selected). It sets the point limit, X resolution and memory mode and uses manual Y
        /// scaling with a 0.1 resolution. It then clears the diagram, sets the start date to now
        /// and subscribes to the buffer-full event.
        /// </summary>
        private void InitDiagramHelper()
        {
            DeviceType deviceType = dataCollector == null ? DeviceType.CTRatio : dataCollector.GetDeviceType();
            MeasurementSettings measurementSettings = state.Preferences.GetMeasurementSettings(deviceType);
            diagramControl1.InitData = 0;
            diagramControl1.MaxData = measurementSettings.MaxDataPoints;
            diagramControl1.XConstDiff = false;
            diagramControl1.YScaleMode = Diagram.ScaleMode.Manually;
            diagramControl1.Y2ScaleMode = Diagram.ScaleMode.Manually;
            diagramControl1.XResolution = measurementSettings.DiagramResolution;
            diagramControl1.YResolution = 0.1;
            diagramControl1.Y2Resolution = 0.1;
            diagramControl1.MemMode = measurementSettings.MemoryMode;
            diagramControl1.Clear(0, 10, Diagram.ScaleMode.ScaleFrom0);

            diagramControl1.InitialTime = 10;
            diagramControl1.StartDate = DateTime.Now;
            diagramControl1.VisibleXScaling = true;
            // When the diagram reports a full buffer, Diagram_OnBufferFull stops only the graph
            // refresh.
            diagramControl1.OnBufferFull += Diagram_OnBufferFull;
        }

        /// <summary>
        /// Stops drawing new points. The collector keeps reading, and the value labels keep
        /// updating through CurrentValueTimer.
        /// </summary>
        void Diagram_OnBufferFull(object sender, EventArgs e)
        {
            GraphRefreshTimer.Enabled = false;
        }

        /// <summary>
        /// Defines one diagram graph per option, in list order, and writes the index back into
        /// option.ID. For three options the IDs are 0, 1, 2, and the paint order is [2, 1, 0], so
        /// the first graph in the list is painted last and ends on top.
        /// </summary>
        private void UpdateGraphs(List<GraphOptions> graphOptionsList)
        {
            int id = 0;
            diagramControl1.GraphCount = graphOptionsList.Count;
            foreach (GraphOptions option in graphOptionsList)
            {
                Diagram.DiagramControl.GraphProperties props = new Diagram.DiagramControl.GraphProperties();
                String gname = option.Name.ToString();
                props.Name = gname;
                props.LocalName = option.GetStringName();
                props.PenWidth = option.LineWidth;
                props.ShowDigital = option.ShowInDisplay;
                props.ShowGraph = option.ShowInGraph;
                props.ShowName = false;
                props.PenColor = option.Color;
                props.PrimaryYAxis = option.PrimaryYAxis;

                // The ID stored on the option is how ApplyGraphOptionChanges later finds this
                // graph's properties.
                option.ID = id;
                id++;
                props.Index = option.ID;

                diagramControl1.CopyGraphProps(option.ID, props, gname);
            }

            int[] pos = new int[diagramControl1.GraphCount];
            for (int i = 0; i < diagramControl1.GraphCount; i++)
                pos[i] = diagramControl1.GraphCount - i - 1;
            diagramControl1.PaintOrder = pos;
        }

        /// <summary>
        /// Primary-axis units come from the pair's key set and secondary-axis units from its value
        /// set, each joined by Combine.
        /// </summary>
        private void SetYAxisUnits(Pair<HashSet<String>,HashSet<String>> units)
        {
            diagramControl1.PrimaryAxisUnit = Combine(units.key);
            diagramControl1.SecondaryAxisUnit = Combine(units.value);
        }
        /// <summary>
        /// Joins the non-blank strings with "/" in the set's enumeration order. {"°C", "", "%"}
        /// gives "°C/%", and an empty or all-blank set gives "".
        /// </summary>
        private String Combine(HashSet<String> strings)
        {
            bool first = true;
            String result = "";
            foreach(String s in strings)
            {
                if (String.IsNullOrWhiteSpace(s))
                    continue;
                if (first)
                {
                    result = s;
                    first = false;
                }
                else
                {
                    result = result + '/' + s;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets both the range limits and the current visible min and max of each Y axis to the
        /// same bounds, so the view snaps to the full range.
        /// </summary>
        private void SetYAxisBoundaries(YAxesBounds bounds)
        {
            diagramControl1.YRangeMin = bounds.y1Min;
            diagramControl1.Y2RangeMin = bounds.y2Min;
            diagramControl1.YRangeMax = bounds.y1Max;
            diagramControl1.Y2RangeMax = bounds.y2Max;
            diagramControl1.UseOneYAxis = bounds.useOneAxis;
            diagramControl1.YMax = bounds.y1Max;
            diagramControl1.YMin = bounds.y1Min;
            diagramControl1.Y2Max = bounds.y2Max;
            diagramControl1.Y2Min = bounds.y2Min;
        }

        /// <summary>
        /// With no device there is nothing to take bounds from, and the diagram keeps its current
        /// axes.
        /// </summary>
        private void SetYAxisBoundariesAndUnits(DataCollector dataCollector)
        {
            if (dataCollector == null)
            {
                // no boundaries
                return;
            }
            SetYAxisBoundaries(dataCollector.GetYAxesBoundaries());
            SetYAxisUnits(dataCollector.GetYAxesUnits());
        }

        /// <summary>
        /// Runs every 10 ms. It moves the diagram's time to the seconds since StartTime; a DateTime
        /// tick is 100 ns, so dividing by 10,000,000 gives seconds. It then inserts every buffer
        /// entry from graphDataPosition up to the collector's write position into the diagram. Any
        /// exception stops this timer and is shown in a message box, and the diagram is redrawn in
        /// every case.
        /// </summary>
        private void GraphRefreshTimer_Tick(object sender, EventArgs e)
        {
            diagramControl1.CurrentTime = (DateTime.Now - StartTime).Ticks / 10000000.0;
            // Time still advances without a device or before setup. Point copying waits until both
            // the value boxes and the diagram are ready.
            if (dataCollector == null || !currentValueGroupBoxHasBeenInitialized || !graphHadBeenInitialized)
            {
                return;
            }
            try
            {
                bool isFahrenheit = state.Preferences.Fahrenheit;

                int dataPosition = dataCollector.GraphDataPosition;

                // Maps each active graph to its diagram index, which is the target of each Insert
                // below.
                Dictionary<GraphName, int> graphNameToID = state.Preferences.DeviceGraphLists.GetActiveGraphIndexes();

                foreach (KeyValuePair<GraphName, TimeValuePoint[]> graphData in dataCollector.GraphData)
                {
                    GraphName graphName = graphData.Key;
                    bool fahrenheitConvert = dataCollector.NeedFahrenheitConvert(graphName, isFahrenheit);

                    TimeValuePoint[] tvpArray = graphData.Value;
                    // Every graph starts from the same shared read position, because all buffers
                    // are written in step.
                    int position = graphDataPosition;
                    TimeSpan totalTime = (tvpArray[position] != null ? tvpArray[position].time : TimeSpan.MaxValue);
                    // Walks the ring buffer with wrap-around at GraphDataLength. With length 100,
                    // read position 98 and write position 2, indices 98, 99, 0 and 1 are inserted.
                    // When the two positions are equal, nothing is new.
                    while (position != dataPosition)
                    {
                        TimeValuePoint timeValuePoint = tvpArray[position];
                        double time = timeValuePoint.getTimeInSeconds();
                        // Entries with a negative time are skipped, but the position still
                        // advances past them.
                        if (time >= 0)
                        {
                            // Stored values are Celsius. The collector decides per graph whether
                            // the Fahrenheit preference applies, because not every graph is a
                            // temperature.
                            double value = fahrenheitConvert ? ConvertUtil.CelsiusToFahrenheit(timeValuePoint.value) : timeValuePoint.value;
                            diagramControl1.Insert(graphNameToID[graphName], time, value);
                        }
                        if (++position == dataCollector.GraphDataLength)
                            position = 0;
                    }
                }
                // Saved only after all graphs are copied, so the next tick resumes exactly where
                // this one ended.
                graphDataPosition = dataPosition;

            }
            catch (Exception exception)
            {
                GraphRefreshTimer.Enabled = false;
                MessageBox.Show(exception.Message);
            }
            diagramControl1.UpdateDiagram();
        }

        /// <summary>
        /// Stops drawing and device streaming. CurrentValueTimer keeps running and, with reading
        /// stopped, switches to polling current values directly.
        /// </summary>
        private void Stop()
        {
            GraphRefreshTimer.Enabled = false;
            if (dataCollector != null && dataCollector.IsReading)
            {
                dataCollector.StopReading();
            }
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowGraphOptions();
        }

        /// <summary>
        /// Applies changed display settings of one graph to its diagram properties, found by the ID
        /// that UpdateGraphs assigned. It then rebuilds the value boxes, since ShowInDisplay may
        /// have changed, and redraws.
        /// </summary>
        public void ApplyGraphOptionChanges(GraphOptions graphOptions)
        {
            Diagram.DiagramControl.GraphProperties props = diagramControl1.GraphProps[graphOptions.ID];
            props.PenColor = graphOptions.Color;
            props.PenWidth = graphOptions.LineWidth;
            props.ShowGraph = graphOptions.ShowInGraph;
            props.ShowDigital = graphOptions.ShowInDisplay;
            props.PrimaryYAxis = graphOptions.PrimaryYAxis;
            props.Range = graphOptions.AutoRange;
            FillCurrentValueBox();
            diagramControl1.UpdateDiagram();
        }

        /// <summary>
        /// Makes the given device the current one. It creates the collector class for the device
        /// type (an unknown type throws ArgumentException) and loads the device's configuration,
        /// showing a message on failure but going on. It leaves snapshot mode and registers the
        /// collector's graph names in preferences. It then rebuilds the value boxes and diagram,
        /// syncs the smart ratio button and starts measuring when AutoStart is set.
        /// </summary>
        internal void SelectDevice(Device device)
        {
            // The read position belongs to the previous collector's buffers, so it is reset before
            // the new collector is used.
            graphDataPosition = 0;
            switch (device.GetDeviceType())
            {
                case DeviceType.CTRatio:
                    dataCollector = new CTRatio.RatioDataCollector(state, (RatioDevice)device);
                    break;
                case DeviceType.CTxM:
                    dataCollector = new CTxM.CTxMDataCollector(state, (PyrometerCommunication.CTxM.CTxMDevice)device);
                    break;
                default:
                    throw new ArgumentException("Unknown DeviceType: " + device.GetDeviceType());
            }

            bool s = device.load(false);
            if (!s)
            {
                MessageBox.Show("Error Reading Device Configuration Data");
            }
            snapshot = null;
            GraphName[] graphNames = dataCollector.GetMaxGraphNames();
            // Must come before the display rebuild, which reads the active graph options for this
            // device.
            state.Preferences.DeviceGraphLists.Update(graphNames);

            FillCurrentValueBox();
            InitDiagram();
            smartRatioMeasurementToolStripButton.Checked = dataCollector.SmartRatioActive();
            smartRatioMeasurementToolStripButton.Visible = dataCollector.SmartRatioSupported();
            if (state.Preferences.AutoStart)
            {
                // Start sees snapshot as null here, so it starts reading and does not call
                // SelectDevice again.
                Start();
            }
        }

        /// <summary>
        /// Opens the graph options dialog, which needs either a device or a loaded snapshot. For a
        /// snapshot, the refresh timer stays off and the axes are reset to the snapshot's bounds.
        /// Live, the refresh timer runs only while at least one graph is drawn, and only then are
        /// the axes reapplied.
        /// </summary>
        private void ShowGraphOptions()
        {
            if (dataCollector == null && snapshot == null)
                return;

            DialogResult result = new GraphOptionsForm(state, this).ShowDialog();
            if (snapshot != null)
            {
                GraphRefreshTimer.Enabled = false;
                SetYAxisBoundaries(snapshot.GetBounds());
                diagramControl1.XMin = diagramControl1.XMin;
                diagramControl1.UpdateDiagram();
                diagramControl1.Refresh();
            }
            else
            {
                GraphRefreshTimer.Enabled = HasAtLeastOnActiveGraph(state.Preferences.DeviceGraphLists.GraphOptionsList);
                if (GraphRefreshTimer.Enabled)
                {
                    SetYAxisBoundariesAndUnits(dataCollector);
                    diagramControl1.Refresh();
                }
            }
        }

        /// <summary>
        /// True as soon as one option has ShowInGraph set; false for an empty list.
        /// </summary>
        private bool HasAtLeastOnActiveGraph(IEnumerable<GraphOptions> graphOptionsList)
        {
            foreach (GraphOptions graphOptions in graphOptionsList)
            {
                if (graphOptions.ShowInGraph)
                {
                    return true;
                }
            }
            return false;
        }

        private void graphOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowGraphOptions();
        }

        private void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowGraphOptions();
        }

        private void parameterOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Like the other device handlers, it first asks for a device when none is selected and
        /// does nothing if the user cancels.
        /// </summary>
        private void deviceInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataCollector == null)
            {
                DataCollector dc = selectDevice();
                if (dc == null)
                {
                    return;
                }
                dataCollector = dc;
            }
            dataCollector.OpenInformationForm();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// CheckOnClick has already toggled Checked when this runs, so the new state is sent to the
        /// device. The button turns green while checked.
        /// </summary>
        private void LaserButton_Click(object sender, EventArgs e)
        {
            if (dataCollector == null)
            {
                DataCollector dc = selectDevice();
                if (dc == null)
                {
                    return;
                }
                dataCollector = dc;
            }
            LaserButton.BackColor = LaserButton.Checked ? Color.Green : SystemColors.Control;
            dataCollector.ToggleLaser(LaserButton.Checked);
        }

        /// <summary>
        /// Writes the diagram as text with a header from SnapshotHeader. The unit passed follows
        /// the Fahrenheit preference, and the same file is read back by
        /// loadSnapshotToolStripMenuItem_Click.
        /// </summary>
        private void saveSnapshotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Data Files (*.dat)|*dat";
            saveFileDialog.DefaultExt = "dat";
            saveFileDialog.AddExtension = true;

            DialogResult result = saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                String header = SnapshotHeader();
                diagramControl1.SaveData(saveFileDialog.FileName, 1, DateTime.Now, state.Preferences.Fahrenheit ? "°F" : "°C", header);
            }
        }

        /// <summary>
        /// Produces the header lines that the snapshot loader parses. The first is
        /// "DeviceType:\t&lt;type&gt;". Then, for each GraphType with known bounds, a line
        /// "GraphType.&lt;name&gt;\tmin=&lt;x&gt;;max=&lt;y&gt;", such as min=0;max=1000. Bounds
        /// come from the live collector, without Fahrenheit conversion, or else from the loaded
        /// snapshot. With neither, the header is empty.
        /// </summary>
        private String SnapshotHeader()
        {
            StringBuilder builder = new StringBuilder();
            // With no device connected, a shown snapshot gives the device type and bounds.
            if (dataCollector == null && snapshot == null)
            {
                return builder.ToString();
            }
            builder.AppendFormat("DeviceType:\t{0}\n", dataCollector != null ? dataCollector.GetDeviceType() : snapshot.DeviceType);

            foreach (GraphType graphType in Enum.GetValues(typeof(GraphType)))
            {
                DoublePair bounds = null;
                if (dataCollector != null)
                    bounds = dataCollector.GetYaxesBoundaries_NoFahrenheitConvert(graphType);
                else
                    snapshot.BoundsOfGraphType.TryGetValue(graphType, out bounds);
                if (bounds != null)
                {
                    builder.AppendFormat("GraphType.{0}\tmin={1};max={2}\n", graphType.ToString(), bounds.x, bounds.y);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Shows a saved text snapshot offline. It stops reading, enters snapshot mode and copies
        /// the collector's bounds as defaults. It then reads header lines up to the "Time" column
        /// line, taking the device type and any per-GraphType min/max. If the file's columns differ
        /// from the current graph names, it rebuilds the graph definitions. Finally it resets the
        /// diagram, applies the snapshot's axes and loads the data from a second pass over the
        /// file.
        /// </summary>
        private void loadSnapshotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeviceType deviceType = default(DeviceType);

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Data Files (*.dat)|*dat";
            openFileDialog.DefaultExt = "dat";

            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                StopDevice();
                diagramSplitContainer.Panel2Collapsed = true;
                snapshot = new Snapshot(state);
                if (dataCollector != null)
                {
                    // Pre-filled from the live device so that graph types missing from the file
                    // header keep the device's bounds. Header lines then overwrite them.
                    snapshot.BoundsOfGraphType = new Dictionary<GraphType, DoublePair>();
                    foreach (GraphType graphType in Enum.GetValues(typeof(GraphType)))
                    {
                        snapshot.BoundsOfGraphType.Add(graphType, dataCollector.GetYaxesBoundaries_NoFahrenheitConvert(graphType));
                    }
                }

                using (StreamReader streamReader = new StreamReader(openFileDialog.FileName))
                {
                    String line = null;
                    // Stops at the column header line, which starts with "Time" and a tab, or at
                    // end of file. The loop variable keeps that header line for the check below.
                    while ((line = streamReader.ReadLine()) != null && !line.Contains("Time\t"))
                    {
                        if (line.Contains("DeviceType"))
                        {
                            // The type name follows the first tab. The line "DeviceType:\tCTxM"
                            // gives "CTxM". An unknown name leaves the snapshot's device type
                            // unchanged.
                            String deviceTypeString = line.Split('\t')[1];
                            bool success = EnumUtil.TryGet(deviceTypeString, out deviceType);
                            if (success)
                                snapshot.DeviceType = deviceType;
                        }

                        foreach (GraphType graphType in Enum.GetValues(typeof(GraphType))) {
                            if (line.Contains(graphType.ToString()))
                            {
                                // Parses "min=<a>;max=<b>" from the text after the tab. A value
                                // part that does not split into exactly two pieces at ";" is
                                // skipped. double.Parse uses the current culture, as the writer's
                                // AppendFormat does.
                                String minMaxVal = line.Split('\t')[1];
                                String[] minMax = minMaxVal.Split(';');
                                if (minMax.Length != 2)
                                    continue;
                                double min = double.Parse(minMax[0].Split('=')[1]);
                                double max = double.Parse(minMax[1].Split('=')[1]);
                                snapshot.BoundsOfGraphType[graphType] = new DoublePair(min, max);
                            }
                        }
                    }

                    if (line != null && line.Contains("Time")) {
                        // The first column is the time and the rest are graph names.
                        // "Time\tTProc\tTHead" gives count 2, and file names are compared to the
                        // current ones by position, offset by one.
                        String[] graphNames = line.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        int count = graphNames.Length-1;
                        GraphName[] currentGraphNames = state.Preferences.GetGraphNames();
                        bool newGraphs = false;
                        if (currentGraphNames.Length != count)
                        {
                            newGraphs = true;
                        } else
                        {
                            for (int i = 0; i < count; i++)
                            {
                                newGraphs |= currentGraphNames[i].ToString() != graphNames[i + 1];
                            }
                        }
                        // Any difference in count or order makes the file's graph list the current
                        // one, so each column is drawn with a matching graph definition.
                        if (newGraphs)
                        {
                            GraphName[] graphNameArray = graphNames.Skip(1).Select(s => GraphNameUtil.GetGraphName(s)).ToArray();
                            state.Preferences.DeviceGraphLists.Update(graphNameArray);
                            UpdateGraphs(state.Preferences.GetGraphOptionsList(graphNameArray));
                        }
                    }
                }

                InitDiagramHelper();
                SetYAxisBoundaries(snapshot.GetBounds());
                SetYAxisUnits(snapshot.GetYAxesUnits(state));
                // OpenFile opens the chosen file afresh, so the diagram reads it from the start,
                // header included, independently of the reader above.
                using (Stream stream = openFileDialog.OpenFile())
                {
                    bool success = diagramControl1.LoadData(stream, "°C");
                    if (!success)
                        MessageBox.Show("Error Reading Diagramm");
                }
            }
        }

        /// <summary>
        /// Kept as a separate name for callers that leave live mode; it only calls Stop.
        /// </summary>
        private void StopDevice()
        {
            Stop();
        }


        /// <summary>
        /// Maps localized graph names to the numeric IDs used by the diagram's binary format. It is
        /// built on first access and cached. The same map is passed to both binary save and binary
        /// load, so IDs written and read agree.
        /// </summary>
        private static Dictionary<string, int> GraphNameToGraphTypeID
        {
            get
            {
                if (graphNameToGraphTypeID == null)
                {
                    graphNameToGraphTypeID = new Dictionary<string, int>
                    {
                        { GraphNameUtil.GetLocalString(GraphName.TProc), 2 },
                        { GraphNameUtil.GetLocalString(GraphName.THead), 3 },
                        { GraphNameUtil.GetLocalString(GraphName.TBox), 4 },
                        { GraphNameUtil.GetLocalString(GraphName.TRatio), 7 },
                        { GraphNameUtil.GetLocalString(GraphName.TWB), 8 },
                        { GraphNameUtil.GetLocalString(GraphName.TNB), 9 },
                        { GraphNameUtil.GetLocalString(GraphName.Attenuation), 10 },
                        { GraphNameUtil.GetLocalString(GraphName.TActRatio), 11 },
                        { GraphNameUtil.GetLocalString(GraphName.TActWB), 12 },
                        { GraphNameUtil.GetLocalString(GraphName.TActNB), 13 }
                    };
                }
                return graphNameToGraphTypeID;
            }
        }

        /// <summary>
        /// Saves the diagram in binary form, tagging graphs through GraphNameToGraphTypeID.
        /// </summary>
        private void saveDiagramInBinaryFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Data Files (*.bin)|*bin";
            saveFileDialog.DefaultExt = "bin";
            saveFileDialog.AddExtension = true;

            DialogResult result = saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                diagramControl1.SaveDataToBinary(saveFileDialog.FileName, DateTime.Now, GraphNameToGraphTypeID);
            }
        }

        /// <summary>
        /// Stops live reading and loads a binary diagram file. Unlike the text loader, it does not
        /// set the snapshot field or change the graph definitions.
        /// </summary>
        private void openDiagramInBinaryFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Stop();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Data Files (*.bin)|*bin";
            openFileDialog.DefaultExt = "bin";

            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                using (Stream stream = openFileDialog.OpenFile())
                {
                    diagramControl1.LoadDataFromBinary(stream, GraphNameToGraphTypeID);
                }
            }
        }

        /// <summary>
        /// Lets the user pick a device again after dropping the current connection. After
        /// SelectDevice has built the new collector, the configuration is loaded once more and the
        /// laser button is synced to the device.
        /// </summary>
        private void scanDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataCollector != null && dataCollector.IsOpen)
                dataCollector.Disconnect();
            DataCollector dc = selectDevice();
            if (dc == null)
            {
                return;
            }
            dataCollector = dc;
            dataCollector.GetDevice().load(false);
            LaserButton.Checked = dataCollector.IsLaserOn();           
        }

        /// <summary>
        /// When the options dialog is confirmed, the axis bounds and units are reapplied so changes
        /// such as the temperature unit reach the diagram.
        /// </summary>
        private void generalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = new GeneralOptionsForm(state).ShowDialog();
            if (result == DialogResult.OK)
            {
                SetYAxisBoundariesAndUnits(dataCollector);
            }
        }

        /// <summary>
        /// Runs every 250 ms and writes the newest value of each displayed graph into its label,
        /// followed by the unit sign. Emissivity, slope and transmission values use FormatDoubleEps
        /// and the others FormatDouble. It does nothing without a device, before setup, or in
        /// snapshot mode. Only IOException is caught, and it stops the graph refresh.
        /// </summary>
        private void CurrentValueTimer_Tick(object sender, EventArgs e)
        {
            if (dataCollector == null || !currentValueGroupBoxHasBeenInitialized || !graphHadBeenInitialized || snapshot != null)
            {
                return;
            }
            try
            { 
                bool isFahrenheit = state.Preferences.Fahrenheit;

                int dataPosition = dataCollector.GraphDataPosition;

                Dictionary<GraphName, GraphOptions> activeGraphOptions = state.Preferences.GetActiveGraphOptions();

                // When the collector is not streaming, the values are asked from the device
                // directly, and the method returns without looking at the buffers.
                if (dataCollector.IsReading == false)
                {
                    Pair<GraphName, double>[] currentValues = dataCollector.ReadCurrentValues();

                    if (currentValues != null)
                    {
                        foreach (Pair<GraphName, double> graphNameValuePair in currentValues)
                        {
                            if (activeGraphOptions[graphNameValuePair.key].ShowInDisplay)
                            {
                                String sign = GraphNameUtil.Sign(GraphNameUtil.GetUnit(graphNameValuePair.key, isFahrenheit));
                                switch (graphNameValuePair.key)
                                {
                                    case GraphName.EpsT1:
                                    case GraphName.EpsT2:
                                    case GraphName.Slope:
                                    case GraphName.Trans:
                                        NameToLabel[graphNameValuePair.key].Text = FormUtil.FormatDoubleEps(graphNameValuePair.value) + sign;
                                        break;
                                    default:
                                        NameToLabel[graphNameValuePair.key].Text = FormUtil.FormatDouble(graphNameValuePair.value) + sign;
                                        break;
                                }
                            }
                        }
                    }

                    return;
                }
                foreach (KeyValuePair<GraphName, TimeValuePoint[]> graphData in dataCollector.GraphData)
                {
                    if (!activeGraphOptions.ContainsKey(graphData.Key))
                    {
                        continue;
                    }
                    // The newest entry is the one just before the write position. When the
                    // position has wrapped to 0 the label is left unchanged for this tick, since
                    // index -1 does not exist.
                    if (dataPosition > 0 && activeGraphOptions[graphData.Key].ShowInDisplay)
                    {
                        String sign = GraphNameUtil.Sign(GraphNameUtil.GetUnit(graphData.Key, isFahrenheit));

                        double value = graphData.Value[dataPosition - 1].value;
                        value = dataCollector.NeedFahrenheitConvert(graphData.Key, isFahrenheit) ? ConvertUtil.CelsiusToFahrenheit(value) : value;

                        switch (graphData.Key)
                        {
                            case GraphName.EpsT1:
                            case GraphName.EpsT2:
                            case GraphName.Slope:
                            case GraphName.Trans:
                                NameToLabel[graphData.Key].Text = FormUtil.FormatDoubleEps(value) + sign;
                                break;
                            default:
                                NameToLabel[graphData.Key].Text = FormUtil.FormatDouble(value) + sign;
                                break;
                        }
                    }
                }
            }
            catch (System.IO.IOException exception)
            {
                GraphRefreshTimer.Enabled = false;
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Stops reading and opens the measurement settings dialog. It passes a memory figure that
        /// is MaxMemory / MaxData, or 80 when MaxData is 0 so no division by zero happens. When the
        /// dialog is confirmed, it applies resolution, point limit, memory mode and initial time to
        /// the diagram and restarts measuring.
        /// </summary>
        private void OpenMeasurementForm()
        {
            if (dataCollector == null)
            {
                return;
            }
            StopDevice();

            decimal dataMemoryPercent;
            if (diagramControl1.MaxData == 0)
            {
                dataMemoryPercent = 80;
            }
            else
            {
                dataMemoryPercent = diagramControl1.MaxMemory / diagramControl1.MaxData;
            }
            MeasurementSettings measurementSettings = state.Preferences.GetMeasurementSettings(dataCollector.GetDeviceType());
            DialogResult result = new MeasurementForm(state, dataMemoryPercent, measurementSettings).ShowDialog();
            if (result == DialogResult.OK)
            {
                diagramControl1.XResolution = measurementSettings.DiagramResolution;
                diagramControl1.MaxData = measurementSettings.MaxDataPoints;
                diagramControl1.MemMode = measurementSettings.MemoryMode;
                diagramControl1.InitialTime = measurementSettings.InitialTime;
                Start();
            }
        }

        private void measurementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenMeasurementForm();
        }

        /// <summary>
        /// Chooses the help file by the thread's current culture name. "de-DE" opens the German
        /// file, and every other culture, including "en-US", opens the English one.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String uiculture = Thread.CurrentThread.CurrentCulture.Name;
            switch (uiculture)
            {
                case "en-US": OpenHelpPdf(ENGLISH_HELP); break;
                case "de-DE": OpenHelpPdf(GERMAN_HELP); break;
                default: OpenHelpPdf(ENGLISH_HELP); break;
            }
        }

        /// <summary>
        /// Opens the file with its associated application through the shell. A missing localized
        /// file falls back to the English one. If that is missing too, the message names the file
        /// first asked for.
        /// </summary>
        private void OpenHelpPdf(string path)
        { 
            if (File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
            else {
                if (File.Exists(ENGLISH_HELP))
                {
                    Process.Start(ENGLISH_HELP);
                } else {
                    MessageBox.Show(String.Format(Strings.ERROR_FileNotFound,path));
                }
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm(state, corporate.ApplicationName);
            aboutForm.Show();
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
         
        }

        /// <summary>
        /// Runs every second from form creation on, and shows nothing until a device exists. It
        /// shows the port name with open or closed state, the device type, serial number and
        /// localized state, and the cycle time in milliseconds. It also syncs the smart ratio
        /// button.
        /// </summary>
        private void StatusStripTimer_Tick(object sender, EventArgs e)
        {
            if (dataCollector != null)
            {
                ComportToolStripStatusLabel.Text = dataCollector.PortName + ":" +
                    (dataCollector.IsOpen ? LanguageStrings["StatusComOpenLabel"] : LanguageStrings["StatusComClosedLabel"]);
                DeviceToolStripStatusLabel.Text = dataCollector.GetDevice().GetDeviceInfo().GetTypeName()
                    + " #" + dataCollector.GetDevice().GetDeviceInfo().SerialNumber
                    + ": " + State.GetValue(LanguageStrings, "DeviceState_" + dataCollector.GetDeviceState().ToString(), dataCollector.GetDeviceState().ToString());
                // Bytes per stored point times the shown X range gives the memory used. MaxMemory
                // 104857600 and MaxData 1000000 give 104.8576 per point, and a range of 500000
                // gives 52428800 bytes, shown as "50.0Mb/100.0Mb".
                double dataMemoryPerent = diagramControl1.MaxMemory / (double)diagramControl1.MaxData;
                double bytes = (diagramControl1.XRangeMax - diagramControl1.XRangeMin) * dataMemoryPerent;
                double megaBytes = bytes / MB;
                MemoryToolStripStatusLabel.Text = megaBytes.ToString("0.0") + "Mb/" + (diagramControl1.MaxMemory / (double)MB).ToString("0.0") + "Mb";
                CycleToolStripStatusLabel.Text = LanguageStrings["StatusCycleLabel"] + dataCollector.LastCycleTime().TotalMilliseconds.ToString("0.00") + "ms";
                smartRatioMeasurementToolStripButton.Checked = dataCollector.SmartRatioActive();
            }                               
        }        

        /// <summary>
        /// Box sizes depend on the panel size, so moving the splitter rebuilds them.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            FillCurrentValueBox();
        }

        private void settingsToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            ShowGraphOptions();
        }

        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Start();
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void pauseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Pause();
        }
        /// <summary>
        /// Toggles only the drawing. The collector keeps writing, and graphDataPosition stays put,
        /// so points gathered during the pause are inserted on the first tick after resuming.
        /// </summary>
        private void Pause()
        {
            GraphRefreshTimer.Enabled = !GraphRefreshTimer.Enabled;
        }

        private void settingsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            OpenMeasurementForm();
        }

        private void menuBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowMenuBar(menuBarToolStripMenuItem.Checked);
        }

        /// <summary>
        /// After the disconnect, the field is set to null, so timers and handlers treat the form as
        /// having no device; the status bar keeps its last text.
        /// </summary>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataCollector != null)
            {
                dataCollector.Disconnect();
                dataCollector = null; //holds a reference to the port 
            }
        }

        /// <summary>
        /// Box sizes follow the form size, so every resize rebuilds them.
        /// </summary>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            FillCurrentValueBox();
        }

        private void deviceInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataCollector == null)
            {
                DataCollector dc = selectDevice();
                if (dc == null)
                {
                    return;
                }
                dataCollector = dc;
            }
            dataCollector.OpenInformationForm();
        }

        private void deviceConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenParameterForm();
        }

        /// <summary>
        /// Opens the device parameter dialog with reading stopped, so the dialog has the device to
        /// itself. For CTRatio devices the smart ratio button is then synced, since its state is a
        /// device setting. Reading resumes if it is not running, and the value boxes are rebuilt
        /// because captions such as the process source may have changed.
        /// </summary>
        private void OpenParameterForm()
        {
            if (dataCollector == null)
            {
                DataCollector dc = selectDevice();
                if (dc == null)
                {
                    return;
                }
                dataCollector = dc;
            }
            dataCollector.StopReading();
            dataCollector.OpenParameterForm();
            if (dataCollector.GetDeviceType() == DeviceType.CTRatio)
            {
                smartRatioMeasurementToolStripButton.Checked = dataCollector.SmartRatioActive();
                smartRatioMeasurementToolStripButton.Visible = dataCollector.SmartRatioSupported();
            }
            if (!dataCollector.IsReading)
                dataCollector.ContinueReading();
            FillCurrentValueBox();
        }

        /// <summary>
        /// Unlike the other device handlers, it does nothing when no device is selected. Reading is
        /// paused around the maintenance window and resumed afterwards.
        /// </summary>
        private void loopMaintenanceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (dataCollector != null)
            {
                dataCollector.StopReading();
                dataCollector.OpenLoopMaintenanceWindow();
                if (!dataCollector.IsReading)
                    dataCollector.ContinueReading();
            }
        }

        private void laserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataCollector == null)
            {
                DataCollector dc = selectDevice();
                if (dc == null)
                {
                    return;
                }
                dataCollector = dc;
            }
            dataCollector.ToggleLaser(laserToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Stores the choice and hides or shows the window frame; without a title bar the form has
        /// no border at all.
        /// </summary>
        private void ShowTitle(Boolean showTitle)
        {
            state.Preferences.UI.ShowTitle = showTitle;
            if (showTitle)
            {
                FormBorderStyle = FormBorderStyle.Sizable;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.None;
            }
        }

        private void titleBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowTitle(titleBarToolStripMenuItem.Checked);
        }

        private void toolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowToolBar(toolBarToolStripMenuItem.Checked);
        }

        private void ShowToolBar(Boolean showToolBar)
        {
            state.Preferences.UI.ShowToolBar = showToolBar;
            SecondaryToolStrip.Visible = showToolBar;
        }

        private void toolBarCaptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowToolBarCaptions(toolBarCaptionToolStripMenuItem.Checked);
        }

        private void titleBarToolStripContextItem_Click(object sender, EventArgs e)
        {
            ShowTitle(titleBarToolStripContextItem.Checked);
        }

        private void menuBarToolStripContextItem_Click(object sender, EventArgs e)
        {
            ShowMenuBar(menuBarToolStripContextItem.Checked);
        }

        private void ShowMenuBar(Boolean showMenuBar)
        {
            state.Preferences.UI.ShowMenu = showMenuBar;
            PrimaryMenuStrip.Visible = showMenuBar;
        }

        private void toolBarToolStripContextItem_Click(object sender, EventArgs e)
        {
            ShowToolBar(toolBarToolStripContextItem.Checked);
        }

        private void toolBarCaptionsToolStripContextItem_Click(object sender, EventArgs e)
        {
            ShowToolBarCaptions(toolBarCaptionsToolStripContextItem.Checked);
        }

        /// <summary>
        /// Switches only ToolStripButton items between image-only and image-with-text; other tool
        /// strip items keep their style.
        /// </summary>
        private void ShowToolBarCaptions(Boolean showToolBarCaptions)
        {
            // Zielgruppen-Aenderung
            state.Preferences.UI.ShowToolBarCaptions = showToolBarCaptions;
            foreach (ToolStripItem tsi in SecondaryToolStrip.Items)
            {
                ToolStripButton tsb = tsi as ToolStripButton;
                if (tsb != null)
                {
                    tsb.DisplayStyle = showToolBarCaptions ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image; 
                }
            }
        }

        /// <summary>
        /// The context menu and the main View menu change the same preferences, so check marks are
        /// reloaded from preferences each time either menu opens.
        /// </summary>
        private void viewToolStripContextItem_DropDownOpening(object sender, EventArgs e)
        {
            // Ui-Option Selection
            UI ui = state.Preferences.UI;
            titleBarToolStripContextItem.Checked = ui.ShowTitle;
            menuBarToolStripContextItem.Checked = ui.ShowMenu;
            toolBarToolStripContextItem.Checked = ui.ShowToolBar;
            toolBarCaptionsToolStripContextItem.Checked = ui.ShowToolBarCaptions;
            statusBarToolStripContextItem.Checked = ui.ShowStatusBar;
            diagramToolStripContextItem.Checked = ui.ShowDiagram;
            alwaysOnTopToopStripContextItem.Checked = ui.AlwaysOnTop;
           
            temperatureDisplayRightToolStripContextItem.Checked = ui.ShowDisplay == ShowDisplay.OnRight;
            temperatureDisplayTopToolStripContextItem.Checked = ui.ShowDisplay == ShowDisplay.OnTop;
        }

        private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Ui-Option Selection
            UI ui = state.Preferences.UI;
            titleBarToolStripMenuItem.Checked = ui.ShowTitle;
            menuBarToolStripMenuItem.Checked = ui.ShowMenu;
            toolBarToolStripMenuItem.Checked = ui.ShowToolBar;
            toolBarCaptionToolStripMenuItem.Checked = ui.ShowToolBarCaptions;
            statusBarToolStripMenuItem.Checked = ui.ShowStatusBar;
            diagramToolStripMenuItem1.Checked = ui.ShowDiagram;
            alwaysOnTopToolStripMenuItem.Checked = ui.AlwaysOnTop;
            temperatureDisplayRightToolStripMenuItem.Checked = ui.ShowDisplay == ShowDisplay.OnRight;
            temperatureDisplayTopToolStripMenuItem.Checked = ui.ShowDisplay == ShowDisplay.OnTop;
        }

        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowStatusBar(statusBarToolStripMenuItem.Checked);
        }

        private void ShowStatusBar(Boolean showStatusBar)
        {
            state.Preferences.UI.ShowStatusBar = showStatusBar;
            statusStrip1.Visible = showStatusBar;
        }

        private void statusBarToolStripContextItem_Click(object sender, EventArgs e)
        {
            ShowStatusBar(statusBarToolStripContextItem.Checked);
        }

        private void diagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowDiagram(diagramToolStripMenuItem1.Checked);
            // Because of some strange layout problems when simply showing the diagram below
            Width += 1;
            Width -= 1;
        }
        
        private void ShowDiagram(Boolean showDiagram)
        {
            state.Preferences.UI.ShowDiagram = diagramToolStripMenuItem1.Checked;
            diagramControl1.Visible = diagramToolStripMenuItem1.Checked;
            diagramSplitContainer.Panel2Collapsed = diagramToolStripMenuItem1.Checked;
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            ShowDiagram(diagramToolStripContextItem.Checked);
        }

        private void AlwaysOnTop(Boolean alwaysOnTop)
        {
            state.Preferences.UI.AlwaysOnTop = alwaysOnTop;
            TopMost = alwaysOnTop;
        }

        private void alwaysOnTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AlwaysOnTop(alwaysOnTopToolStripMenuItem.Checked);
        }

        private void alwaysOnTopToopStripContextItem_Click(object sender, EventArgs e)
        {
            AlwaysOnTop(alwaysOnTopToopStripContextItem.Checked);
        }

        private void temperatureDisplayTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDisplayOnTop();
        }

        /// <summary>
        /// Stores the top layout and rebuilds the boxes there. The loop then makes sure each
        /// label's parent box sits in the top panel; the Contains check stops a box from being
        /// added twice.
        /// </summary>
        private void ShowDisplayOnTop()
        {
            state.Preferences.UI.ShowDisplay = ShowDisplay.OnTop;
            FillCurrentValueBox();
            foreach (Label label in NameToLabel.Values)
            {
                Control control = label.Parent;
                CurrentValueRightPanel.Controls.Clear();
                if(!CurrentValueTopPanel.Controls.Contains(control))
                    CurrentValueTopPanel.Controls.Add(control);
            }
        }

        private void temperatureDisplayRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDisplayOnRight();
        }

        private void ShowDisplayOnRight()
        {
            state.Preferences.UI.ShowDisplay = ShowDisplay.OnRight;
            FillCurrentValueBox();
        }

        private void temperatureDisplayTopToolStripContextItem_Click(object sender, EventArgs e)
        {
            ShowDisplayOnTop();
        }

        private void temperatureDisplayRightToolStripContextItem_Click(object sender, EventArgs e)
        {
            ShowDisplayOnRight();
        }

        private void digitalToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            fillDigitalToolStripItem();
        }
        /// <summary>
        /// Lists the active graphs with a check mark for "shown in the value display". Each item's
        /// handler has its own graphOptions from the foreach, sets that option's ShowInDisplay to
        /// the new check state and rebuilds the boxes. The list is rebuilt every time the menu
        /// opens, so it follows the current device.
        /// </summary>
        private void fillDigitalToolStripItem()
        {
            // Write Digital Values into List
            digitalToolStripMenuItem.DropDownItems.Clear();
            if (dataCollector == null)
            {
                return;
            }
            foreach(GraphOptions graphOptions in state.Preferences.GetActiveGraphOptionsList()) {
                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Name = graphOptions.GetStringName();
                tsmi.Text = graphOptions.GetStringName();
                tsmi.CheckOnClick = true;
                tsmi.Checked = graphOptions.ShowInDisplay;
                tsmi.Click +=
                    delegate(object itemSender, EventArgs ev)
                    {
                        // make use of the ShowInDisplay flag to handle the Checkbox
                        graphOptions.ShowInDisplay = ((ToolStripMenuItem)itemSender).Checked;
                        FillCurrentValueBox();
                    };
                digitalToolStripMenuItem.DropDownItems.Add(tsmi);
            }
        }
        /// <summary>
        /// Same list as the main View menu, built for the diagram's context menu.
        /// </summary>
        private void fillDigitalToolStripContextItem()
        {
            // Write Digital Values into List
            digitalToolStripContextItem.DropDownItems.Clear();
            if (dataCollector == null)
            {
                return;
            }
            foreach (GraphOptions graphOptions in state.Preferences.GetActiveGraphOptionsList())
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Name = graphOptions.GetStringName();
                tsmi.Text = graphOptions.GetStringName();
                tsmi.CheckOnClick = true;
                tsmi.Checked = graphOptions.ShowInDisplay;
                tsmi.Click +=
                    delegate(object itemSender, EventArgs ev)
                    {
                        // make use of the ShowInDisplay flag to handle the Checkbox
                        graphOptions.ShowInDisplay = ((ToolStripMenuItem)itemSender).Checked;
                        FillCurrentValueBox();
                    };
                digitalToolStripContextItem.DropDownItems.Add(tsmi);
            }
        }

        private void digitalToolStripContextItem_DropDownOpening(object sender, EventArgs e)
        {
            fillDigitalToolStripContextItem();
        }
       
        private void showAllBarsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAllBars();
        }

        private void ShowAllBars()
        {
            ShowMenuBar(true);
            ShowToolBar(true);
            ShowToolBarCaptions(true);
            ShowStatusBar(true);
            ShowTitle(true);
        }

        private void hideAllBarsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HideAllBars();
        }

        private void HideAllBars()
        {
            ShowMenuBar(false);
            ShowToolBar(false);
            ShowToolBarCaptions(false);
            ShowStatusBar(false);
            ShowTitle(false);
        }

        private void ShowAllBarsToolStripContextItem_Click(object sender, EventArgs e)
        {
            ShowAllBars();
        }

        private void HideAllBarsToolStripContextItem_Click(object sender, EventArgs e)
        {
            HideAllBars();
        }

        private void ExternalDisplayToolStripContextItem_DropDownOpening(object sender, EventArgs e)
        {
            fillExternalDisplayToolStripContextItem();
        }
        /// <summary>
        /// Lists the active graphs. Clicking one opens its floating temperature window for the
        /// collector that is current at click time.
        /// </summary>
        private void fillExternalDisplayToolStripContextItem()
        {
            // Write external display entries into List
            ExternalDisplayToolStripContextItem.DropDownItems.Clear();
            if (dataCollector == null)
            {
                return;
            }
            foreach (GraphOptions graphOptions in state.Preferences.GetActiveGraphOptionsList())
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Name = graphOptions.GetStringName();
                tsmi.Text = graphOptions.GetStringName();
                tsmi.Click +=
                    delegate(object itemSender, EventArgs ev)
                    {
                        state.ShowFloatingTemperatureWindow(dataCollector, graphOptions);
                    };
                ExternalDisplayToolStripContextItem.DropDownItems.Add(tsmi);
            }
        }

        private void externalDisplayToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            fillExternalDisplayToolStripItem();
        }
        /// <summary>
        /// Main-menu counterpart of the context-menu floating-window list.
        /// </summary>
        private void fillExternalDisplayToolStripItem()
        {
            // Write external display entries into List
            externalDisplayToolStripMenuItem.DropDownItems.Clear();
            if (dataCollector == null)
            {
                return;
            }
            foreach (GraphOptions graphOptions in state.Preferences.GetActiveGraphOptionsList())
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Name = graphOptions.GetStringName();
                tsmi.Text = graphOptions.GetStringName();
                tsmi.Click +=
                    delegate(object itemSender, EventArgs ev)
                    {
                        state.ShowFloatingTemperatureWindow(dataCollector, graphOptions);
                    };
                externalDisplayToolStripMenuItem.DropDownItems.Add(tsmi);
            }
        }

        /// <summary>
        /// Lets State restore its default software settings. The form's controls are not refreshed
        /// here.
        /// </summary>
        private void setDefaultSoftwareSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            state.Restore();
        }

        /// <summary>
        /// Same handling as the general options item: reapply axes when the dialog is confirmed.
        /// </summary>
        private void optionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DialogResult result = new GeneralOptionsForm(state).ShowDialog();
            if (result == DialogResult.OK)
            {
                SetYAxisBoundariesAndUnits(dataCollector);
            }            
        }

        /// <summary>
        /// Shows the disconnect message modally unless one is already open. Because ShowDialog
        /// blocks until it is closed, the visibility check stops re-entrant calls from stacking a
        /// second dialog.
        /// </summary>
        internal void HandleDeviceGotDisconnected()
        {
            if (DeviceGotDisconnectedForm == null || !DeviceGotDisconnectedForm.Visible)
            {
                DeviceGotDisconnectedForm = new MessageForm(Strings.Error_Device_Got_Disconnected);
                DeviceGotDisconnectedForm.ShowDialog();
            }
        }

        /// <summary>
        /// Lists firmware files on an FTP server and lets the user pick one, or uses an empty name
        /// when there are none. It downloads the file into the working folder under its bare file
        /// name. It then stops measuring, disconnects the device while keeping its port name, and
        /// opens the firmware update form with that port and file. A listing error is shown and
        /// ends the handler; a download error is shown and the handler goes on.
        /// </summary>
        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName;
            string remoteFileName;
            try
            {
                string[] Files=FTPUtil.GetFileList("ftp://203.0.113.10/ratioconnect/firmware/", "FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
                if (Files.Length > 0)
                {                   
                   fileName=   MessageComboBox.ShowDialog("Please Select a Firmware", Files, "Select Firmware");
                }
                else
                {
                    fileName = "";
                }
                remoteFileName = fileName;
                // The remote path is kept for the download, and only its last segment names the
                // local file.
                fileName = Path.GetFileName(fileName);
           
            }
               catch (Exception e2)
            {
                state.ShowError(e2);
                return;
            }
            try {
                FTPUtil.DownloadFileFromFtpServer("ftp://203.0.113.10/ratioconnect/firmware/" + remoteFileName, fileName, "FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
               if (!File.Exists(fileName))
               {
                  MessageBox.Show(String.Format(Strings.ERROR_FileNotFound,fileName));
               }
            } catch (Exception e2) {
                 state.ShowError(e2);
            }
             
            Stop();
            string previouslyUsedComPortNumber="";
            if (dataCollector != null)
            {
                previouslyUsedComPortNumber = dataCollector.PortName;
                dataCollector.Disconnect();
            }
            DFU_Example.MainForm dfuForm = new DFU_Example.MainForm();
            dfuForm.Show();
            dfuForm.setComPortComboBox(previouslyUsedComPortNumber);
            dfuForm.setFirmware(fileName);
        }

        private void setupToolStripButton_Click(object sender, EventArgs e)
        {
            OpenParameterForm();
        }

        /// <summary>
        /// Opens the application log file under the roaming application data folder with its
        /// associated program.
        /// </summary>
        private void showLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
            string logFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CompactPlusConnect/CompactPlusConnect.log");
         
            Process.Start(logFile);
        }

        /// <summary>
        /// Opens the application's folder under local application data in the shell.
        /// </summary>
        private void showUserDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
             string datadir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CompactPlusConnect");
            Process.Start(datadir);
        }

        private void wwwCompanyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(corporate.HelpURL);
        }

        /// <summary>
        /// Writes the collector's ring buffer to a Unicode text file, oldest entries first. Rows
        /// run from just after the write position to index 9999 and then from 0 up to the write
        /// position. Each row lists every graph's value, the time of the last graph read, and the
        /// gap to the previous row. The file ends with the largest gap seen.
        /// </summary>
        private void saveDataCollectorDataToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataCollector == null)
            {
                MessageBox.Show("No Data To Save");
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            DialogResult result = saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (File.Exists(saveFileDialog.FileName))
                {
                    // Deleting first makes the append-mode writer below start with an empty file.
                    File.Delete(saveFileDialog.FileName);
                }
                using (StreamWriter writer = new StreamWriter(saveFileDialog.FileName, true, Encoding.Unicode))
                {
                    int index = dataCollector.GraphDataPosition;
                    Dictionary<GraphName, TimeValuePoint[]> graphData = dataCollector.GraphData; ;
                    TimeSpan t1, t2, t = new TimeSpan(0);
                    t1 = new TimeSpan();
                    for (int i = index + 1; i < 10000; i++)
                    {
                        t2 = new TimeSpan();
                        string s = "";
                        foreach (var kvp in graphData)
                        {
                            // A graph with no entry at this index ends the row early, and the time
                            // is taken from the last graph that had one.
                            if (kvp.Value[i] == null)
                            { break; }
                            s += "Name: " + kvp.Key.ToString() + " Value: " + kvp.Value[i].value + "\t";
                            t2 = kvp.Value[i].time;
                        }
                        writer.WriteLine("Time: " + t2.ToString() + " Diff: " + (t2 - t1).ToString() + "\t" + s);
                        if (t2 - t1 > t) { t = t2 - t1; }
                        t1 = t2;
                    }
                    for (int i = 0; i < index; i++)
                    {
                         t2 =new TimeSpan();
                        string s = "";
                        foreach (var kvp in graphData)
                        {
                            if (kvp.Value[i] == null)
                            { break; }
                            s += "Name: " + kvp.Key.ToString() + " Value: " + kvp.Value[i].value + "\t";
                            t2 = kvp.Value[i].time;
                        }
                        writer.WriteLine("Time: " + t2.ToString() + " Diff: " + (t2 - t1).ToString() + "\t" + s);
                        if (t2 - t1 > t) { t = t2 - t1; }
                        t1 = t2;
                    }
                    writer.WriteLine("Max Time Diff: " + t.ToString());
                }
            }
        }

        /// <summary>
        /// Debug-only dump of the collector buffers in the same oldest-first order, using
        /// BufferLength as the wrap point. The file name comes from a file dialog prefilled with
        /// "&lt;collector class&gt;DataCollector.dat" beside the executable; its result is not
        /// checked, so whatever FileName holds afterwards is written. Times use "ssffffff", so 3.25
        /// s prints as "03250000". The file ends with the five largest gaps, the collector's write
        /// index and this form's read position.
        /// </summary>
        private void saveDataBufferToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!state.Preferences.Debug)
            {
                return;
            }
            if (dataCollector == null)
            {
                MessageBox.Show("No Data To Save");
                return;
            }

            OpenFileDialog saveFileDialog = new OpenFileDialog();
            saveFileDialog.Filter = "data files (*.dat)|*.dat";
            String file = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + dataCollector.GetType().Name + "DataCollector.dat";
            saveFileDialog.FileName = file;
            saveFileDialog.ShowDialog();
            String filename = saveFileDialog.FileName;

                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                using (StreamWriter writer = new StreamWriter(filename, true, Encoding.Unicode))
                {
                    int index = dataCollector.GraphDataPosition;
                    Dictionary<GraphName, TimeValuePoint[]> graphData = dataCollector.GraphData;
                    TimeSpan old;
                    old = new TimeSpan();
                    BestOf bestOf = new BestOf(5);
                    for (int i = index + 1; i < dataCollector.BufferLength; i++) //first Part
                    {
                        TimeSpan t;
                        t = new TimeSpan();
                        string s = "";
                        foreach (var kvp in graphData)
                        {
                            if (kvp.Value[i] == null)
                            { break; }
                            s += "\t " + kvp.Key.ToString() + "\t"  + kvp.Value[i].value.ToString("0.0") + "\t";
                            t = kvp.Value[i].time;
                        }
                        writer.WriteLine(t.ToString("ssffffff") + "\t" + (t - old).ToString("ssffffff") + "\t" + s);
                        bestOf.add (t - old);
                         old = t;
                    }
                    for (int i = 0; i < index; i++)  //second Part
                    {
                        TimeSpan t;
                        t = new TimeSpan();
                        string s = "";
                        foreach (var kvp in graphData)
                        {
                            if (kvp.Value[i] == null)
                            { break; }
                            s += "\t" + kvp.Key.ToString() + "\t" + kvp.Value[i].value.ToString("0.0") + "\t";
                            t = kvp.Value[i].time;
                        }
                        writer.WriteLine(t.ToString("ssffffff") + "\t" + (t - old).ToString("ssffffff") + "\t" + s);
                        bestOf.add (t - old);
                        old = t;
                    }
                    writer.WriteLine("Max Time Diff: " + bestOf.ToString());
                writer.WriteLine("Index: " + index + " MainForm Position: " + graphDataPosition);
                }
        }

        /// <summary>
        /// Writes a complete language file to edit into a new translation. Each form is created so
        /// its control texts can be saved under its own section, and every translated enum and
        /// string table is written too. The ini is then reopened so the runtime-built status
        /// strings and the two graph option axis labels can be added before saving. When the dialog
        /// is cancelled, the fixed relative path "languages\NewLanguage" is used.
        /// </summary>
        private void createNewLanguageFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "NewLanguage.lng";
            saveFileDialog.DefaultExt = "lng";
            saveFileDialog.InitialDirectory = Application.ExecutablePath;
            DialogResult result = saveFileDialog.ShowDialog();
            string langfile;
            if (result == DialogResult.OK)
            {
                langfile = saveFileDialog.FileName;
            }
            else
            {
                langfile = "languages\\NewLanguage";
            }

            State.SaveControlsToLanguageFile(new CTRatio.ParametersForm(state), typeof(CTRatio.ParametersForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new CTRatio.SmartRatioMeasurementForm(state), typeof(CTRatio.SmartRatioMeasurementForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new CTRatio.InformationForm(state), typeof(CTRatio.InformationForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new CTxM.ParametersForm(state), typeof(CTxM.ParametersForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new CTxM.InformationForm(state), typeof(CTxM.InformationForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new AboutForm(state), typeof(AboutForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new DeviceSelectionForm(state), typeof(DeviceSelectionForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new GeneralOptionsForm(state), typeof(GeneralOptionsForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new GraphOptionsForm(state), typeof(GraphOptionsForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new CTRatio.LoopMaintenanceForm(state), typeof(CTRatio.LoopMaintenanceForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new CTxM.CTxMLoopMaintenanceForm(state), typeof(CTxM.CTxMLoopMaintenanceForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new MeasurementForm(state), typeof(MeasurementForm).FullName, langfile);
            State.SaveControlsToLanguageFile(new GetValueForm(state), typeof(GetValueForm).FullName, langfile);

            State.WriteLanguageEnumToSection<DeviceState>(langfile, "CompactPlusConnect.General");
            State.WriteLanguageEnumToSection<GraphName>(langfile, "CompactPlusConnect.General");
            State.WriteLanguageEnumToSection<Unit>(langfile, "CompactPlusConnect.General");
            State.WriteLanguageEnumToSection<GraphType>(langfile, "CompactPlusConnect.General");
            
            State.WriteLanguageEnumToSection<CTRatio.FieldCalibrationMode>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<CTRatio.TRefMode>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.ProcessSource>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.AverageMode>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.HoldMode>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.MaxAttenuationMode>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.Source>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.TemperatureUnit>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.OutputMode>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.DifferenceMode>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.Normally>(langfile, "CompactPlusConnect.CTRatio.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTRatio.IOPinFunction>(langfile, "CompactPlusConnect.CTRatio.Enums");
            
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.AverageMode>(langfile, "CompactPlusConnect.CTxM.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.HoldMode>(langfile, "CompactPlusConnect.CTxM.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.Source>(langfile, "CompactPlusConnect.CTxM.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.TemperatureUnit>(langfile, "CompactPlusConnect.CTxM.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.OutputMode>(langfile, "CompactPlusConnect.CTxM.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.DifferenceMode>(langfile, "CompactPlusConnect.CTxM.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.Normally>(langfile, "CompactPlusConnect.CTxM.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.IOPinFunction>(langfile, "CompactPlusConnect.CTxM.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.AmbientTemperatureSource>(langfile, "CompactPlusConnect.CTxM.Enums");
            State.WriteLanguageEnumToSection<PyrometerCommunication.CTxM.FieldCalibrationMode>(langfile, "CompactPlusConnect.CTxM.Enums");
            
            CTRatio.Strings.WriteStrings(langfile);
            CTxM.Strings.WriteStrings(langfile);
            State.SaveControlsToLanguageFile(this, typeof(MainForm).FullName, langfile);

            // Read after all the writers above, so the in-memory copy holds their entries and Save
            // does not drop them.
            IniFile.MemIniFile iniFile = new IniFile.MemIniFile(langfile);
            iniFile.ReadMemIniFile();
            foreach (KeyValuePair<string, string> pair in LanguageStrings)
            {
                iniFile.SetString(typeof(MainForm).FullName, pair.Key, pair.Value);
            }
			iniFile.SetString(typeof(GraphOptionsForm).FullName,"GraphOptionsForm.PrimaryAxis",state.LanguageIni.GetString(typeof(GraphOptionsForm).FullName,"GraphOptionsForm.PrimaryAxis","Primary Axis"));
			iniFile.SetString(typeof(GraphOptionsForm).FullName,"GraphOptionsForm.SecondaryAxis",state.LanguageIni.GetString(typeof(GraphOptionsForm).FullName, "GraphOptionsForm.SecondaryAxis", "Secondary Axis"));
            iniFile.Save();
        }

        /// <summary>
        /// Only ratio collectors support smart ratio measurement. For others the click changes the
        /// button's check state and nothing else.
        /// </summary>
        private void smartRatioMeasurementToolStripButton_Click(object sender, EventArgs e)
        {
            if (dataCollector is RatioDataCollector)
            {
                dataCollector.SetSmartRatioActive(smartRatioMeasurementToolStripButton.Checked);
            }
        }

        /// <summary>
        /// Asks the current collector to configure the burst string.
        /// </summary>
        private void configureBurstStringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool success = dataCollector.ConfigureBurstString();
        }

        private void burstModeToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the designer components, among them the three timers and the context menu,
        /// before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup of all controls, menus and events. GraphRefreshTimer ticks every 10 ms
        /// and CurrentValueTimer every 250 ms; both start disabled and are enabled by StartDiagram.
        /// StatusStripTimer ticks every second and is enabled from the start. The value panels sit
        /// inside diagramSplitContainer (right) and toolStripSplitContainer (top), and the layout
        /// code collapses one or the other.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Diagram.DiagramControl.GraphProperties graphProperties1 = new Diagram.DiagramControl.GraphProperties();
            this.diagramSplitContainer = new System.Windows.Forms.SplitContainer();
            this.diagramControl1 = new Diagram.DiagramControl();
            this.GraphContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.titleBarToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBarToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarCaptionsToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagramToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alwaysOnTopToopStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.temperatureDisplayTopToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.temperatureDisplayRightToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.ShowAllBarsToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HideAllBarsToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.ExternalDisplayToolStripContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CurrentValueRightPanel = new System.Windows.Forms.Panel();
            this.toolStripSplitContainer = new System.Windows.Forms.SplitContainer();
            this.SecondaryToolStrip = new System.Windows.Forms.ToolStrip();
            this.StartButton = new System.Windows.Forms.ToolStripButton();
            this.StopButton = new System.Windows.Forms.ToolStripButton();
            this.LaserButton = new System.Windows.Forms.ToolStripButton();
            this.setupToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.smartRatioMeasurementToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CurrentValueTopPanel = new System.Windows.Forms.Panel();
            this.PrimaryMenuStrip = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSnapshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.asTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.asBinaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSnapshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromTextToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromBinaryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.measurementToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.devicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanDevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deviceInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loopMaintenanceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.laserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.titleBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarCaptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.alwaysOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.temperatureDisplayTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.temperatureDisplayRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.showAllBarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideAllBarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.externalDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createNewLanguageFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDefaultSoftwareSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wwwCompanyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logUsbCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.slopeSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.burstModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagramCompressionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showUserDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDataBufferToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GraphRefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.CurrentValueTimer = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ComportToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.DeviceToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.CycleToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.EmptyToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.MemoryToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusStripTimer = new System.Windows.Forms.Timer(this.components);
            this.configureBurstStringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.diagramSplitContainer)).BeginInit();
            this.diagramSplitContainer.Panel1.SuspendLayout();
            this.diagramSplitContainer.Panel2.SuspendLayout();
            this.diagramSplitContainer.SuspendLayout();
            this.GraphContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolStripSplitContainer)).BeginInit();
            this.toolStripSplitContainer.Panel1.SuspendLayout();
            this.toolStripSplitContainer.Panel2.SuspendLayout();
            this.toolStripSplitContainer.SuspendLayout();
            this.SecondaryToolStrip.SuspendLayout();
            this.PrimaryMenuStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // diagramSplitContainer
            // 
            resources.ApplyResources(this.diagramSplitContainer, "diagramSplitContainer");
            this.diagramSplitContainer.Name = "diagramSplitContainer";
            this.diagramSplitContainer.Panel1.Controls.Add(this.diagramControl1);
            this.diagramSplitContainer.Panel2.Controls.Add(this.CurrentValueRightPanel);
            this.diagramSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // diagramControl1
            // 
            this.diagramControl1.BackColor = System.Drawing.SystemColors.Control;
            this.diagramControl1.ContextMenuStrip = this.GraphContextMenuStrip;
            this.diagramControl1.CurrentTime = 0D;
            resources.ApplyResources(this.diagramControl1, "diagramControl1");
            this.diagramControl1.EnabledHoldContinue = true;
            this.diagramControl1.EnabledXScaling = true;
            this.diagramControl1.EnabledYScaling = true;
            this.diagramControl1.GraphCount = 1;
            this.diagramControl1.GraphProps = new Diagram.DiagramControl.GraphProperties[] {
        graphProperties1};
            this.diagramControl1.GridColor = System.Drawing.Color.DarkGray;
            this.diagramControl1.InitData = ((long)(0));
            this.diagramControl1.InitialTime = 0D;
            this.diagramControl1.MaxData = ((long)(0));
            this.diagramControl1.MemMode = default(Diagram.MemoryMode);
            this.diagramControl1.Name = "diagramControl1";
            this.diagramControl1.PrimaryAxisUnit = "°C";
            this.diagramControl1.SecondaryAxisUnit = "%";
            this.diagramControl1.StartDate = new System.DateTime(((long)(0)));
            this.diagramControl1.Tag = "-1";
            this.diagramControl1.UsedData = ((long)(0));
            this.diagramControl1.UseOneYAxis = true;
            this.diagramControl1.VisibleXScaling = true;
            this.diagramControl1.VisibleYScaling = true;
            this.diagramControl1.XConstDiff = false;
            this.diagramControl1.XDecimal = ((long)(1));
            this.diagramControl1.XExcludeRanging = 0D;
            this.diagramControl1.XMax = 0D;
            this.diagramControl1.XMin = 0D;
            this.diagramControl1.XRangeMax = ((long)(0));
            this.diagramControl1.XRangeMin = ((long)(0));
            this.diagramControl1.XResolution = 0.1D;
            this.diagramControl1.XScaleMode = default(Diagram.ScaleMode);
            this.diagramControl1.Y2Decimal = ((long)(1));
            this.diagramControl1.Y2Max = 0D;
            this.diagramControl1.Y2Min = 0D;
            this.diagramControl1.Y2RangeMax = 0D;
            this.diagramControl1.Y2RangeMin = 0D;
            this.diagramControl1.Y2Resolution = 0.1D;
            this.diagramControl1.Y2ScaleMode = default(Diagram.ScaleMode);
            this.diagramControl1.Y2ScaleModeExt = false;
            this.diagramControl1.YDecimal = ((long)(1));
            this.diagramControl1.YMax = 0D;
            this.diagramControl1.YMin = 0D;
            this.diagramControl1.YRangeMax = 0D;
            this.diagramControl1.YRangeMin = 0D;
            this.diagramControl1.YResolution = 0.1D;
            this.diagramControl1.YScaleMode = default(Diagram.ScaleMode);
            this.diagramControl1.YScaleModeExt = false;
            // 
            // GraphContextMenuStrip
            // 
            this.GraphContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GraphContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingsToolStripMenuItem,
            this.viewToolStripContextItem});
            this.GraphContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.GraphContextMenuStrip, "GraphContextMenuStrip");
            // 
            // SettingsToolStripMenuItem
            // 
            this.SettingsToolStripMenuItem.Name = "SettingsToolStripMenuItem";
            resources.ApplyResources(this.SettingsToolStripMenuItem, "SettingsToolStripMenuItem");
            this.SettingsToolStripMenuItem.Click += new System.EventHandler(this.SettingsToolStripMenuItem_Click);
            // 
            // viewToolStripContextItem
            // 
            this.viewToolStripContextItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.titleBarToolStripContextItem,
            this.menuBarToolStripContextItem,
            this.toolBarToolStripContextItem,
            this.toolBarCaptionsToolStripContextItem,
            this.statusBarToolStripContextItem,
            this.digitalToolStripContextItem,
            this.diagramToolStripContextItem,
            this.alwaysOnTopToopStripContextItem,
            this.toolStripSeparator8,
            this.temperatureDisplayTopToolStripContextItem,
            this.temperatureDisplayRightToolStripContextItem,
            this.toolStripSeparator9,
            this.ShowAllBarsToolStripContextItem,
            this.HideAllBarsToolStripContextItem,
            this.toolStripSeparator10,
            this.ExternalDisplayToolStripContextItem});
            this.viewToolStripContextItem.Name = "viewToolStripContextItem";
            resources.ApplyResources(this.viewToolStripContextItem, "viewToolStripContextItem");
            this.viewToolStripContextItem.DropDownOpening += new System.EventHandler(this.viewToolStripContextItem_DropDownOpening);
            // 
            // titleBarToolStripContextItem
            // 
            this.titleBarToolStripContextItem.CheckOnClick = true;
            this.titleBarToolStripContextItem.Name = "titleBarToolStripContextItem";
            resources.ApplyResources(this.titleBarToolStripContextItem, "titleBarToolStripContextItem");
            this.titleBarToolStripContextItem.Click += new System.EventHandler(this.titleBarToolStripContextItem_Click);
            // 
            // menuBarToolStripContextItem
            // 
            this.menuBarToolStripContextItem.CheckOnClick = true;
            this.menuBarToolStripContextItem.Name = "menuBarToolStripContextItem";
            resources.ApplyResources(this.menuBarToolStripContextItem, "menuBarToolStripContextItem");
            this.menuBarToolStripContextItem.Click += new System.EventHandler(this.menuBarToolStripContextItem_Click);
            // 
            // toolBarToolStripContextItem
            // 
            this.toolBarToolStripContextItem.CheckOnClick = true;
            this.toolBarToolStripContextItem.Name = "toolBarToolStripContextItem";
            resources.ApplyResources(this.toolBarToolStripContextItem, "toolBarToolStripContextItem");
            this.toolBarToolStripContextItem.Click += new System.EventHandler(this.toolBarToolStripContextItem_Click);
            // 
            // toolBarCaptionsToolStripContextItem
            // 
            this.toolBarCaptionsToolStripContextItem.CheckOnClick = true;
            this.toolBarCaptionsToolStripContextItem.Name = "toolBarCaptionsToolStripContextItem";
            resources.ApplyResources(this.toolBarCaptionsToolStripContextItem, "toolBarCaptionsToolStripContextItem");
            this.toolBarCaptionsToolStripContextItem.Click += new System.EventHandler(this.toolBarCaptionsToolStripContextItem_Click);
            // 
            // statusBarToolStripContextItem
            // 
            this.statusBarToolStripContextItem.CheckOnClick = true;
            this.statusBarToolStripContextItem.Name = "statusBarToolStripContextItem";
            resources.ApplyResources(this.statusBarToolStripContextItem, "statusBarToolStripContextItem");
            this.statusBarToolStripContextItem.Click += new System.EventHandler(this.statusBarToolStripContextItem_Click);
            // 
            // digitalToolStripContextItem
            // 
            this.digitalToolStripContextItem.Name = "digitalToolStripContextItem";
            resources.ApplyResources(this.digitalToolStripContextItem, "digitalToolStripContextItem");
            this.digitalToolStripContextItem.DropDownOpening += new System.EventHandler(this.digitalToolStripContextItem_DropDownOpening);
            // 
            // diagramToolStripContextItem
            // 
            this.diagramToolStripContextItem.CheckOnClick = true;
            this.diagramToolStripContextItem.Name = "diagramToolStripContextItem";
            resources.ApplyResources(this.diagramToolStripContextItem, "diagramToolStripContextItem");
            this.diagramToolStripContextItem.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // alwaysOnTopToopStripContextItem
            // 
            this.alwaysOnTopToopStripContextItem.CheckOnClick = true;
            this.alwaysOnTopToopStripContextItem.Name = "alwaysOnTopToopStripContextItem";
            resources.ApplyResources(this.alwaysOnTopToopStripContextItem, "alwaysOnTopToopStripContextItem");
            this.alwaysOnTopToopStripContextItem.Click += new System.EventHandler(this.alwaysOnTopToopStripContextItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // temperatureDisplayTopToolStripContextItem
            // 
            this.temperatureDisplayTopToolStripContextItem.Name = "temperatureDisplayTopToolStripContextItem";
            resources.ApplyResources(this.temperatureDisplayTopToolStripContextItem, "temperatureDisplayTopToolStripContextItem");
            this.temperatureDisplayTopToolStripContextItem.Click += new System.EventHandler(this.temperatureDisplayTopToolStripContextItem_Click);
            // 
            // temperatureDisplayRightToolStripContextItem
            // 
            this.temperatureDisplayRightToolStripContextItem.Name = "temperatureDisplayRightToolStripContextItem";
            resources.ApplyResources(this.temperatureDisplayRightToolStripContextItem, "temperatureDisplayRightToolStripContextItem");
            this.temperatureDisplayRightToolStripContextItem.Click += new System.EventHandler(this.temperatureDisplayRightToolStripContextItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // ShowAllBarsToolStripContextItem
            // 
            this.ShowAllBarsToolStripContextItem.Name = "ShowAllBarsToolStripContextItem";
            resources.ApplyResources(this.ShowAllBarsToolStripContextItem, "ShowAllBarsToolStripContextItem");
            this.ShowAllBarsToolStripContextItem.Click += new System.EventHandler(this.ShowAllBarsToolStripContextItem_Click);
            // 
            // HideAllBarsToolStripContextItem
            // 
            this.HideAllBarsToolStripContextItem.Name = "HideAllBarsToolStripContextItem";
            resources.ApplyResources(this.HideAllBarsToolStripContextItem, "HideAllBarsToolStripContextItem");
            this.HideAllBarsToolStripContextItem.Click += new System.EventHandler(this.HideAllBarsToolStripContextItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // ExternalDisplayToolStripContextItem
            // 
            this.ExternalDisplayToolStripContextItem.Name = "ExternalDisplayToolStripContextItem";
            resources.ApplyResources(this.ExternalDisplayToolStripContextItem, "ExternalDisplayToolStripContextItem");
            this.ExternalDisplayToolStripContextItem.DropDownOpening += new System.EventHandler(this.ExternalDisplayToolStripContextItem_DropDownOpening);
            // 
            // CurrentValueRightPanel
            // 
            this.CurrentValueRightPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.CurrentValueRightPanel, "CurrentValueRightPanel");
            this.CurrentValueRightPanel.Name = "CurrentValueRightPanel";
            // 
            // toolStripSplitContainer
            // 
            resources.ApplyResources(this.toolStripSplitContainer, "toolStripSplitContainer");
            this.toolStripSplitContainer.Name = "toolStripSplitContainer";
            this.toolStripSplitContainer.Panel1.BackColor = System.Drawing.SystemColors.MenuBar;
            this.toolStripSplitContainer.Panel1.Controls.Add(this.SecondaryToolStrip);
            this.toolStripSplitContainer.Panel2.BackColor = System.Drawing.Color.White;
            this.toolStripSplitContainer.Panel2.Controls.Add(this.CurrentValueTopPanel);
            // 
            // SecondaryToolStrip
            // 
            this.SecondaryToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.SecondaryToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.SecondaryToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StartButton,
            this.StopButton,
            this.LaserButton,
            this.setupToolStripButton,
            this.smartRatioMeasurementToolStripButton});
            resources.ApplyResources(this.SecondaryToolStrip, "SecondaryToolStrip");
            this.SecondaryToolStrip.Name = "SecondaryToolStrip";
            // 
            // StartButton
            // 
            resources.ApplyResources(this.StartButton, "StartButton");
            this.StartButton.Name = "StartButton";
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // StopButton
            // 
            resources.ApplyResources(this.StopButton, "StopButton");
            this.StopButton.Name = "StopButton";
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // LaserButton
            // 
            this.LaserButton.CheckOnClick = true;
            resources.ApplyResources(this.LaserButton, "LaserButton");
            this.LaserButton.Name = "LaserButton";
            this.LaserButton.Click += new System.EventHandler(this.LaserButton_Click);
            // 
            // setupToolStripButton
            // 
            this.setupToolStripButton.Image = global::CompactPlusConnect.Properties.Resources.hammerandpincer;
            resources.ApplyResources(this.setupToolStripButton, "setupToolStripButton");
            this.setupToolStripButton.Name = "setupToolStripButton";
            this.setupToolStripButton.Click += new System.EventHandler(this.setupToolStripButton_Click);
            // 
            // smartRatioMeasurementToolStripButton
            // 
            this.smartRatioMeasurementToolStripButton.CheckOnClick = true;
            resources.ApplyResources(this.smartRatioMeasurementToolStripButton, "smartRatioMeasurementToolStripButton");
            this.smartRatioMeasurementToolStripButton.Name = "smartRatioMeasurementToolStripButton";
            this.smartRatioMeasurementToolStripButton.Click += new System.EventHandler(this.smartRatioMeasurementToolStripButton_Click);
            // 
            // CurrentValueTopPanel
            // 
            this.CurrentValueTopPanel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.CurrentValueTopPanel, "CurrentValueTopPanel");
            this.CurrentValueTopPanel.Name = "CurrentValueTopPanel";
            // 
            // PrimaryMenuStrip
            // 
            this.PrimaryMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.PrimaryMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.measurementToolStripMenuItem1,
            this.devicesToolStripMenuItem,
            this.diagramToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.preferencesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.debugToolStripMenuItem});
            resources.ApplyResources(this.PrimaryMenuStrip, "PrimaryMenuStrip");
            this.PrimaryMenuStrip.Name = "PrimaryMenuStrip";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveSnapshotToolStripMenuItem,
            this.loadSnapshotToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            resources.ApplyResources(this.dateiToolStripMenuItem, "dateiToolStripMenuItem");
            // 
            // saveSnapshotToolStripMenuItem
            // 
            this.saveSnapshotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.asTextToolStripMenuItem,
            this.asBinaryToolStripMenuItem});
            this.saveSnapshotToolStripMenuItem.Name = "saveSnapshotToolStripMenuItem";
            resources.ApplyResources(this.saveSnapshotToolStripMenuItem, "saveSnapshotToolStripMenuItem");
            this.saveSnapshotToolStripMenuItem.Click += new System.EventHandler(this.saveSnapshotToolStripMenuItem_Click);
            // 
            // asTextToolStripMenuItem
            // 
            this.asTextToolStripMenuItem.Name = "asTextToolStripMenuItem";
            resources.ApplyResources(this.asTextToolStripMenuItem, "asTextToolStripMenuItem");
            this.asTextToolStripMenuItem.Click += new System.EventHandler(this.saveSnapshotToolStripMenuItem_Click);
            // 
            // asBinaryToolStripMenuItem
            // 
            this.asBinaryToolStripMenuItem.Name = "asBinaryToolStripMenuItem";
            resources.ApplyResources(this.asBinaryToolStripMenuItem, "asBinaryToolStripMenuItem");
            this.asBinaryToolStripMenuItem.Click += new System.EventHandler(this.saveDiagramInBinaryFormatToolStripMenuItem_Click);
            // 
            // loadSnapshotToolStripMenuItem
            // 
            this.loadSnapshotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromTextToolStripMenuItem1,
            this.fromBinaryToolStripMenuItem1});
            this.loadSnapshotToolStripMenuItem.Name = "loadSnapshotToolStripMenuItem";
            resources.ApplyResources(this.loadSnapshotToolStripMenuItem, "loadSnapshotToolStripMenuItem");
            this.loadSnapshotToolStripMenuItem.Click += new System.EventHandler(this.loadSnapshotToolStripMenuItem_Click);
            // 
            // fromTextToolStripMenuItem1
            // 
            this.fromTextToolStripMenuItem1.Name = "fromTextToolStripMenuItem1";
            resources.ApplyResources(this.fromTextToolStripMenuItem1, "fromTextToolStripMenuItem1");
            this.fromTextToolStripMenuItem1.Click += new System.EventHandler(this.loadSnapshotToolStripMenuItem_Click);
            // 
            // fromBinaryToolStripMenuItem1
            // 
            this.fromBinaryToolStripMenuItem1.Name = "fromBinaryToolStripMenuItem1";
            resources.ApplyResources(this.fromBinaryToolStripMenuItem1, "fromBinaryToolStripMenuItem1");
            this.fromBinaryToolStripMenuItem1.Click += new System.EventHandler(this.openDiagramInBinaryFormatToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // measurementToolStripMenuItem1
            // 
            this.measurementToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.pauseToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.toolStripSeparator2,
            this.settingsToolStripMenuItem2,
            this.toolStripSeparator3});
            this.measurementToolStripMenuItem1.Name = "measurementToolStripMenuItem1";
            resources.ApplyResources(this.measurementToolStripMenuItem1, "measurementToolStripMenuItem1");
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Image = global::CompactPlusConnect.Properties.Resources.play;
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            resources.ApplyResources(this.startToolStripMenuItem, "startToolStripMenuItem");
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // pauseToolStripMenuItem
            // 
            this.pauseToolStripMenuItem.Image = global::CompactPlusConnect.Properties.Resources.Pause;
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            resources.ApplyResources(this.pauseToolStripMenuItem, "pauseToolStripMenuItem");
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.pauseToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Image = global::CompactPlusConnect.Properties.Resources.stop;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            resources.ApplyResources(this.stopToolStripMenuItem, "stopToolStripMenuItem");
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // settingsToolStripMenuItem2
            // 
            this.settingsToolStripMenuItem2.Name = "settingsToolStripMenuItem2";
            resources.ApplyResources(this.settingsToolStripMenuItem2, "settingsToolStripMenuItem2");
            this.settingsToolStripMenuItem2.Click += new System.EventHandler(this.settingsToolStripMenuItem2_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // devicesToolStripMenuItem
            // 
            this.devicesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scanDevicesToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripSeparator1,
            this.deviceInfoToolStripMenuItem,
            this.deviceConfigurationToolStripMenuItem,
            this.loopMaintenanceToolStripMenuItem1,
            this.toolStripSeparator4,
            this.laserToolStripMenuItem});
            this.devicesToolStripMenuItem.Name = "devicesToolStripMenuItem";
            resources.ApplyResources(this.devicesToolStripMenuItem, "devicesToolStripMenuItem");
            // 
            // scanDevicesToolStripMenuItem
            // 
            this.scanDevicesToolStripMenuItem.Image = global::CompactPlusConnect.Properties.Resources.btnScan;
            this.scanDevicesToolStripMenuItem.Name = "scanDevicesToolStripMenuItem";
            resources.ApplyResources(this.scanDevicesToolStripMenuItem, "scanDevicesToolStripMenuItem");
            this.scanDevicesToolStripMenuItem.Click += new System.EventHandler(this.scanDevicesToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            resources.ApplyResources(this.disconnectToolStripMenuItem, "disconnectToolStripMenuItem");
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // deviceInfoToolStripMenuItem
            // 
            this.deviceInfoToolStripMenuItem.Image = global::CompactPlusConnect.Properties.Resources.btnDeviceInfo;
            this.deviceInfoToolStripMenuItem.Name = "deviceInfoToolStripMenuItem";
            resources.ApplyResources(this.deviceInfoToolStripMenuItem, "deviceInfoToolStripMenuItem");
            this.deviceInfoToolStripMenuItem.Click += new System.EventHandler(this.deviceInfoToolStripMenuItem_Click);
            // 
            // deviceConfigurationToolStripMenuItem
            // 
            this.deviceConfigurationToolStripMenuItem.Image = global::CompactPlusConnect.Properties.Resources.hammerandpincer;
            this.deviceConfigurationToolStripMenuItem.Name = "deviceConfigurationToolStripMenuItem";
            resources.ApplyResources(this.deviceConfigurationToolStripMenuItem, "deviceConfigurationToolStripMenuItem");
            this.deviceConfigurationToolStripMenuItem.Click += new System.EventHandler(this.deviceConfigurationToolStripMenuItem_Click);
            // 
            // loopMaintenanceToolStripMenuItem1
            // 
            this.loopMaintenanceToolStripMenuItem1.Image = global::CompactPlusConnect.Properties.Resources.btnLoopMaintenance;
            this.loopMaintenanceToolStripMenuItem1.Name = "loopMaintenanceToolStripMenuItem1";
            resources.ApplyResources(this.loopMaintenanceToolStripMenuItem1, "loopMaintenanceToolStripMenuItem1");
            this.loopMaintenanceToolStripMenuItem1.Click += new System.EventHandler(this.loopMaintenanceToolStripMenuItem1_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // laserToolStripMenuItem
            // 
            this.laserToolStripMenuItem.CheckOnClick = true;
            this.laserToolStripMenuItem.Image = global::CompactPlusConnect.Properties.Resources.GreenLaserIcon;
            this.laserToolStripMenuItem.Name = "laserToolStripMenuItem";
            resources.ApplyResources(this.laserToolStripMenuItem, "laserToolStripMenuItem");
            this.laserToolStripMenuItem.Click += new System.EventHandler(this.laserToolStripMenuItem_Click);
            // 
            // diagramToolStripMenuItem
            // 
            this.diagramToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem1});
            this.diagramToolStripMenuItem.Name = "diagramToolStripMenuItem";
            resources.ApplyResources(this.diagramToolStripMenuItem, "diagramToolStripMenuItem");
            // 
            // settingsToolStripMenuItem1
            // 
            this.settingsToolStripMenuItem1.Name = "settingsToolStripMenuItem1";
            resources.ApplyResources(this.settingsToolStripMenuItem1, "settingsToolStripMenuItem1");
            this.settingsToolStripMenuItem1.Click += new System.EventHandler(this.settingsToolStripMenuItem1_Click_1);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.titleBarToolStripMenuItem,
            this.menuBarToolStripMenuItem,
            this.toolBarToolStripMenuItem,
            this.toolBarCaptionToolStripMenuItem,
            this.statusBarToolStripMenuItem,
            this.digitalToolStripMenuItem,
            this.diagramToolStripMenuItem1,
            this.alwaysOnTopToolStripMenuItem,
            this.toolStripSeparator5,
            this.temperatureDisplayTopToolStripMenuItem,
            this.temperatureDisplayRightToolStripMenuItem,
            this.toolStripSeparator6,
            this.showAllBarsToolStripMenuItem,
            this.hideAllBarsToolStripMenuItem,
            this.toolStripSeparator7,
            this.externalDisplayToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
            // 
            // titleBarToolStripMenuItem
            // 
            this.titleBarToolStripMenuItem.CheckOnClick = true;
            this.titleBarToolStripMenuItem.Name = "titleBarToolStripMenuItem";
            resources.ApplyResources(this.titleBarToolStripMenuItem, "titleBarToolStripMenuItem");
            this.titleBarToolStripMenuItem.Click += new System.EventHandler(this.titleBarToolStripMenuItem_Click);
            // 
            // menuBarToolStripMenuItem
            // 
            this.menuBarToolStripMenuItem.CheckOnClick = true;
            this.menuBarToolStripMenuItem.Name = "menuBarToolStripMenuItem";
            resources.ApplyResources(this.menuBarToolStripMenuItem, "menuBarToolStripMenuItem");
            this.menuBarToolStripMenuItem.Click += new System.EventHandler(this.menuBarToolStripMenuItem_Click);
            // 
            // toolBarToolStripMenuItem
            // 
            this.toolBarToolStripMenuItem.CheckOnClick = true;
            this.toolBarToolStripMenuItem.Name = "toolBarToolStripMenuItem";
            resources.ApplyResources(this.toolBarToolStripMenuItem, "toolBarToolStripMenuItem");
            this.toolBarToolStripMenuItem.Click += new System.EventHandler(this.toolBarToolStripMenuItem_Click);
            // 
            // toolBarCaptionToolStripMenuItem
            // 
            this.toolBarCaptionToolStripMenuItem.CheckOnClick = true;
            this.toolBarCaptionToolStripMenuItem.Name = "toolBarCaptionToolStripMenuItem";
            resources.ApplyResources(this.toolBarCaptionToolStripMenuItem, "toolBarCaptionToolStripMenuItem");
            this.toolBarCaptionToolStripMenuItem.Click += new System.EventHandler(this.toolBarCaptionToolStripMenuItem_Click);
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.CheckOnClick = true;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            resources.ApplyResources(this.statusBarToolStripMenuItem, "statusBarToolStripMenuItem");
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.statusBarToolStripMenuItem_Click);
            // 
            // digitalToolStripMenuItem
            // 
            this.digitalToolStripMenuItem.Name = "digitalToolStripMenuItem";
            resources.ApplyResources(this.digitalToolStripMenuItem, "digitalToolStripMenuItem");
            this.digitalToolStripMenuItem.DropDownOpening += new System.EventHandler(this.digitalToolStripMenuItem_DropDownOpening);
            // 
            // diagramToolStripMenuItem1
            // 
            this.diagramToolStripMenuItem1.CheckOnClick = true;
            this.diagramToolStripMenuItem1.Name = "diagramToolStripMenuItem1";
            resources.ApplyResources(this.diagramToolStripMenuItem1, "diagramToolStripMenuItem1");
            this.diagramToolStripMenuItem1.Click += new System.EventHandler(this.diagramToolStripMenuItem1_Click);
            // 
            // alwaysOnTopToolStripMenuItem
            // 
            this.alwaysOnTopToolStripMenuItem.CheckOnClick = true;
            this.alwaysOnTopToolStripMenuItem.Name = "alwaysOnTopToolStripMenuItem";
            resources.ApplyResources(this.alwaysOnTopToolStripMenuItem, "alwaysOnTopToolStripMenuItem");
            this.alwaysOnTopToolStripMenuItem.Click += new System.EventHandler(this.alwaysOnTopToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // temperatureDisplayTopToolStripMenuItem
            // 
            this.temperatureDisplayTopToolStripMenuItem.Name = "temperatureDisplayTopToolStripMenuItem";
            resources.ApplyResources(this.temperatureDisplayTopToolStripMenuItem, "temperatureDisplayTopToolStripMenuItem");
            this.temperatureDisplayTopToolStripMenuItem.Click += new System.EventHandler(this.temperatureDisplayTopToolStripMenuItem_Click);
            // 
            // temperatureDisplayRightToolStripMenuItem
            // 
            this.temperatureDisplayRightToolStripMenuItem.Name = "temperatureDisplayRightToolStripMenuItem";
            resources.ApplyResources(this.temperatureDisplayRightToolStripMenuItem, "temperatureDisplayRightToolStripMenuItem");
            this.temperatureDisplayRightToolStripMenuItem.Click += new System.EventHandler(this.temperatureDisplayRightToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // showAllBarsToolStripMenuItem
            // 
            this.showAllBarsToolStripMenuItem.Name = "showAllBarsToolStripMenuItem";
            resources.ApplyResources(this.showAllBarsToolStripMenuItem, "showAllBarsToolStripMenuItem");
            this.showAllBarsToolStripMenuItem.Click += new System.EventHandler(this.showAllBarsToolStripMenuItem_Click);
            // 
            // hideAllBarsToolStripMenuItem
            // 
            this.hideAllBarsToolStripMenuItem.Name = "hideAllBarsToolStripMenuItem";
            resources.ApplyResources(this.hideAllBarsToolStripMenuItem, "hideAllBarsToolStripMenuItem");
            this.hideAllBarsToolStripMenuItem.Click += new System.EventHandler(this.hideAllBarsToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // externalDisplayToolStripMenuItem
            // 
            this.externalDisplayToolStripMenuItem.Name = "externalDisplayToolStripMenuItem";
            resources.ApplyResources(this.externalDisplayToolStripMenuItem, "externalDisplayToolStripMenuItem");
            this.externalDisplayToolStripMenuItem.DropDownOpening += new System.EventHandler(this.externalDisplayToolStripMenuItem_DropDownOpening);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem1,
            this.languageToolStripMenuItem,
            this.setDefaultSoftwareSettingsToolStripMenuItem});
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            resources.ApplyResources(this.preferencesToolStripMenuItem, "preferencesToolStripMenuItem");
            // 
            // optionsToolStripMenuItem1
            // 
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            resources.ApplyResources(this.optionsToolStripMenuItem1, "optionsToolStripMenuItem1");
            this.optionsToolStripMenuItem1.Click += new System.EventHandler(this.optionsToolStripMenuItem1_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewLanguageFileToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // createNewLanguageFileToolStripMenuItem
            // 
            this.createNewLanguageFileToolStripMenuItem.Name = "createNewLanguageFileToolStripMenuItem";
            resources.ApplyResources(this.createNewLanguageFileToolStripMenuItem, "createNewLanguageFileToolStripMenuItem");
            this.createNewLanguageFileToolStripMenuItem.Click += new System.EventHandler(this.createNewLanguageFileToolStripMenuItem_Click);
            // 
            // setDefaultSoftwareSettingsToolStripMenuItem
            // 
            this.setDefaultSoftwareSettingsToolStripMenuItem.Name = "setDefaultSoftwareSettingsToolStripMenuItem";
            resources.ApplyResources(this.setDefaultSoftwareSettingsToolStripMenuItem, "setDefaultSoftwareSettingsToolStripMenuItem");
            this.setDefaultSoftwareSettingsToolStripMenuItem.Click += new System.EventHandler(this.setDefaultSoftwareSettingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.wwwCompanyToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // wwwCompanyToolStripMenuItem
            // 
            this.wwwCompanyToolStripMenuItem.Name = "wwwCompanyToolStripMenuItem";
            resources.ApplyResources(this.wwwCompanyToolStripMenuItem, "wwwCompanyToolStripMenuItem");
            this.wwwCompanyToolStripMenuItem.Tag = "-1";
            this.wwwCompanyToolStripMenuItem.Click += new System.EventHandler(this.wwwCompanyToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firmwareUpdateToolStripMenuItem,
            this.logWindowToolStripMenuItem,
            this.logUsbCommandsToolStripMenuItem,
            this.slopeSelectionToolStripMenuItem,
            this.burstModeToolStripMenuItem,
            this.diagramCompressionToolStripMenuItem,
            this.showLogToolStripMenuItem,
            this.showUserDataToolStripMenuItem,
            this.saveDataBufferToFileToolStripMenuItem,
            this.configureBurstStringToolStripMenuItem});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            resources.ApplyResources(this.debugToolStripMenuItem, "debugToolStripMenuItem");
            this.debugToolStripMenuItem.Tag = "-1";
            // 
            // firmwareUpdateToolStripMenuItem
            // 
            this.firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
            resources.ApplyResources(this.firmwareUpdateToolStripMenuItem, "firmwareUpdateToolStripMenuItem");
            this.firmwareUpdateToolStripMenuItem.Tag = "-1";
            // 
            // logWindowToolStripMenuItem
            // 
            this.logWindowToolStripMenuItem.Name = "logWindowToolStripMenuItem";
            resources.ApplyResources(this.logWindowToolStripMenuItem, "logWindowToolStripMenuItem");
            this.logWindowToolStripMenuItem.Tag = "-1";
            // 
            // logUsbCommandsToolStripMenuItem
            // 
            this.logUsbCommandsToolStripMenuItem.Name = "logUsbCommandsToolStripMenuItem";
            resources.ApplyResources(this.logUsbCommandsToolStripMenuItem, "logUsbCommandsToolStripMenuItem");
            this.logUsbCommandsToolStripMenuItem.Tag = "-1";
            // 
            // slopeSelectionToolStripMenuItem
            // 
            this.slopeSelectionToolStripMenuItem.Name = "slopeSelectionToolStripMenuItem";
            resources.ApplyResources(this.slopeSelectionToolStripMenuItem, "slopeSelectionToolStripMenuItem");
            this.slopeSelectionToolStripMenuItem.Tag = "-1";
            // 
            // burstModeToolStripMenuItem
            // 
            this.burstModeToolStripMenuItem.Name = "burstModeToolStripMenuItem";
            resources.ApplyResources(this.burstModeToolStripMenuItem, "burstModeToolStripMenuItem");
            this.burstModeToolStripMenuItem.Tag = "-1";
            this.burstModeToolStripMenuItem.Click += new System.EventHandler(this.burstModeToolStripMenuItem_Click_1);
            // 
            // diagramCompressionToolStripMenuItem
            // 
            this.diagramCompressionToolStripMenuItem.Name = "diagramCompressionToolStripMenuItem";
            resources.ApplyResources(this.diagramCompressionToolStripMenuItem, "diagramCompressionToolStripMenuItem");
            this.diagramCompressionToolStripMenuItem.Tag = "-1";
            // 
            // showLogToolStripMenuItem
            // 
            this.showLogToolStripMenuItem.Name = "showLogToolStripMenuItem";
            resources.ApplyResources(this.showLogToolStripMenuItem, "showLogToolStripMenuItem");
            this.showLogToolStripMenuItem.Tag = "-1";
            this.showLogToolStripMenuItem.Click += new System.EventHandler(this.showLogToolStripMenuItem_Click);
            // 
            // showUserDataToolStripMenuItem
            // 
            this.showUserDataToolStripMenuItem.Name = "showUserDataToolStripMenuItem";
            resources.ApplyResources(this.showUserDataToolStripMenuItem, "showUserDataToolStripMenuItem");
            this.showUserDataToolStripMenuItem.Tag = "-1";
            this.showUserDataToolStripMenuItem.Click += new System.EventHandler(this.showUserDataToolStripMenuItem_Click);
            // 
            // saveDataBufferToFileToolStripMenuItem
            // 
            this.saveDataBufferToFileToolStripMenuItem.Name = "saveDataBufferToFileToolStripMenuItem";
            resources.ApplyResources(this.saveDataBufferToFileToolStripMenuItem, "saveDataBufferToFileToolStripMenuItem");
            this.saveDataBufferToFileToolStripMenuItem.Click += new System.EventHandler(this.saveDataBufferToFileToolStripMenuItem_Click);
            // 
            // GraphRefreshTimer
            // 
            this.GraphRefreshTimer.Interval = 10;
            this.GraphRefreshTimer.Tick += new System.EventHandler(this.GraphRefreshTimer_Tick);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // CurrentValueTimer
            // 
            this.CurrentValueTimer.Interval = 250;
            this.CurrentValueTimer.Tick += new System.EventHandler(this.CurrentValueTimer_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ComportToolStripStatusLabel,
            this.DeviceToolStripStatusLabel,
            this.CycleToolStripStatusLabel,
            this.EmptyToolStripStatusLabel,
            this.MemoryToolStripStatusLabel});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            // 
            // ComportToolStripStatusLabel
            // 
            this.ComportToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.ComportToolStripStatusLabel.Name = "ComportToolStripStatusLabel";
            resources.ApplyResources(this.ComportToolStripStatusLabel, "ComportToolStripStatusLabel");
            // 
            // DeviceToolStripStatusLabel
            // 
            this.DeviceToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.DeviceToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.DeviceToolStripStatusLabel.Name = "DeviceToolStripStatusLabel";
            resources.ApplyResources(this.DeviceToolStripStatusLabel, "DeviceToolStripStatusLabel");
            // 
            // CycleToolStripStatusLabel
            // 
            this.CycleToolStripStatusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.CycleToolStripStatusLabel.Name = "CycleToolStripStatusLabel";
            resources.ApplyResources(this.CycleToolStripStatusLabel, "CycleToolStripStatusLabel");
            // 
            // EmptyToolStripStatusLabel
            // 
            this.EmptyToolStripStatusLabel.Name = "EmptyToolStripStatusLabel";
            resources.ApplyResources(this.EmptyToolStripStatusLabel, "EmptyToolStripStatusLabel");
            this.EmptyToolStripStatusLabel.Spring = true;
            // 
            // MemoryToolStripStatusLabel
            // 
            this.MemoryToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.MemoryToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.MemoryToolStripStatusLabel.Name = "MemoryToolStripStatusLabel";
            resources.ApplyResources(this.MemoryToolStripStatusLabel, "MemoryToolStripStatusLabel");
            // 
            // StatusStripTimer
            // 
            this.StatusStripTimer.Enabled = true;
            this.StatusStripTimer.Interval = 1000;
            this.StatusStripTimer.Tick += new System.EventHandler(this.StatusStripTimer_Tick);
            // 
            // configureBurstStringToolStripMenuItem
            // 
            this.configureBurstStringToolStripMenuItem.Name = "configureBurstStringToolStripMenuItem";
            resources.ApplyResources(this.configureBurstStringToolStripMenuItem, "configureBurstStringToolStripMenuItem");
            this.configureBurstStringToolStripMenuItem.Click += new System.EventHandler(this.configureBurstStringToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.diagramSplitContainer);
            this.Controls.Add(this.toolStripSplitContainer);
            this.Controls.Add(this.PrimaryMenuStrip);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MainForm";
            this.Tag = "-1";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.diagramSplitContainer.Panel1.ResumeLayout(false);
            this.diagramSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diagramSplitContainer)).EndInit();
            this.diagramSplitContainer.ResumeLayout(false);
            this.GraphContextMenuStrip.ResumeLayout(false);
            this.toolStripSplitContainer.Panel1.ResumeLayout(false);
            this.toolStripSplitContainer.Panel1.PerformLayout();
            this.toolStripSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolStripSplitContainer)).EndInit();
            this.toolStripSplitContainer.ResumeLayout(false);
            this.SecondaryToolStrip.ResumeLayout(false);
            this.SecondaryToolStrip.PerformLayout();
            this.PrimaryMenuStrip.ResumeLayout(false);
            this.PrimaryMenuStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Main menu. ShowMenuBar toggles its visibility and stores the choice in preferences.
        /// </summary>
        private System.Windows.Forms.MenuStrip PrimaryMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSnapshotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSnapshotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// Copies new buffer points into the diagram. It is switched off by Stop, Pause, a full
        /// diagram buffer, snapshot mode or an error during a tick.
        /// </summary>
        private System.Windows.Forms.Timer GraphRefreshTimer;
        private System.Windows.Forms.ContextMenuStrip GraphContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem SettingsToolStripMenuItem;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Holds the diagram in Panel1 and the right-hand value panel in Panel2. Collapsing Panel2
        /// is how the top layout and snapshot mode hide the right-hand values.
        /// </summary>
        private System.Windows.Forms.SplitContainer diagramSplitContainer;
        private System.Windows.Forms.ToolStripMenuItem devicesToolStripMenuItem;
        private System.Windows.Forms.ToolStrip SecondaryToolStrip;
        private System.Windows.Forms.ToolStripButton StartButton;
        private System.Windows.Forms.ToolStripButton StopButton;
        private System.Windows.Forms.ToolStripButton LaserButton;
        private System.Windows.Forms.ToolStripMenuItem scanDevicesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Drives the current-value labels. FillCurrentValueBox turns it off when no device is
        /// selected.
        /// </summary>
        private System.Windows.Forms.Timer CurrentValueTimer;
        /// <summary>
        /// Diagram control that stores, draws and saves the graph points. Its graph indexes are the
        /// IDs set in UpdateGraphs.
        /// </summary>
        private Diagram.DiagramControl diagramControl1;
        /// <summary>
        /// Parent of the scalable value boxes built by FillCurrentValueBoxRight; it is emptied and
        /// disposed on every rebuild.
        /// </summary>
        private System.Windows.Forms.Panel CurrentValueRightPanel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wwwCompanyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel ComportToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel DeviceToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel CycleToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel MemoryToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel EmptyToolStripStatusLabel;
        /// <summary>
        /// Refreshes the status bar once a second, whether or not a measurement is running.
        /// </summary>
        private System.Windows.Forms.Timer StatusStripTimer;
        private System.Windows.Forms.ToolStripMenuItem measurementToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem diagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem startToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loopMaintenanceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem laserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem titleBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolBarCaptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem digitalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem alwaysOnTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem temperatureDisplayTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem temperatureDisplayRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem showAllBarsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideAllBarsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem externalDisplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem titleBarToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem menuBarToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem toolBarToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem toolBarCaptionsToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem statusBarToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem digitalToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem diagramToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem alwaysOnTopToopStripContextItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem temperatureDisplayTopToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem temperatureDisplayRightToolStripContextItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem ShowAllBarsToolStripContextItem;
        private System.Windows.Forms.ToolStripMenuItem HideAllBarsToolStripContextItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem ExternalDisplayToolStripContextItem;
        /// <summary>
        /// Holds the tool strip in Panel1 and the top value panel in Panel2. FillCurrentValueBoxTop
        /// moves its splitter to fit the boxes.
        /// </summary>
        private System.Windows.Forms.SplitContainer toolStripSplitContainer;
        /// <summary>
        /// Parent of the group boxes built by FillCurrentValueBoxTop.
        /// </summary>
        private System.Windows.Forms.Panel CurrentValueTopPanel;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem1;
        /// <summary>
        /// Its drop-down is built at runtime by InitLanguages, with the language-file creator kept
        /// as the last item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDefaultSoftwareSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem asTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem asBinaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromTextToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fromBinaryToolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton setupToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logUsbCommandsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slopeSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem burstModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diagramCompressionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showUserDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDataBufferToFileToolStripMenuItem;
        /// <summary>
        /// Shown only when the collector supports smart ratio. Its check state is re-read from the
        /// device by the status timer every second.
        /// </summary>
        private System.Windows.Forms.ToolStripButton smartRatioMeasurementToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem createNewLanguageFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureBurstStringToolStripMenuItem;

        #endregion
    }
}
