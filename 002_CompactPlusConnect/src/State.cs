/*
 * Holds application-wide state as an ApplicationContext. The constructor publishes itself in the
 * static state field, upgrades and loads saved settings, merges the graph lists with the defaults,
 * loads the chosen .lng language file, reads command-line flags and creates the main form.
 * Localization walks a form's control tree into flat TextObjects entries keyed by dotted names.
 * ApplyLanguage then looks each key up in LanguageIni, while SaveControlsToLanguageFile writes the
 * current texts out as a template. Closing the main form records and disconnects the device, saves
 * the floating temperature windows and the window geometry, then persists the settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using Ini = IniFile.MemIniFile;
using NLog;
using System.Windows.Forms.DataVisualization.Charting;

namespace CompactPlusConnect
{
	public class State : ApplicationContext
	{
		public const string FAHRENHEIT = "°F";
		public const string CELSIUS = "°C";
		public const string iniDirectoryPath = "languages";

		public const string CTxM_STRINGS_SECTION = "CompactPlusConnect.CTxM.Strings";
		public const string CTxM_ENUMS_SECTION = "CompactPlusConnect.CTxM.Enums";

		public const string CTRATIO_ENUMS_SECTION = "CompactPlusConnect.CTRatio.Enums";
		public const string CTRATIO_STRINGS_SECTION = "CompactPlusConnect.CTRatio.Strings";

		public const string COMPACTPLUS_CONNECT_GENERAL_SECTION = "CompactPlusConnect.General";

		/// <summary>
		/// Set by the constructor; static code such as WriteLanguageEnumToSection and the chart and
		/// grid appliers reach the language file through it.
		/// </summary>
		public static State state;
        public Preferences Preferences { get; set; }


		/// <summary>
		/// Keyed by graph name, so there is at most one form per graph; OnMainFormClosed saves
		/// every entry.
		/// </summary>
		private Dictionary<GraphName, FloatingTemperatureForm> floatingTemperatureForms = new Dictionary<GraphName, FloatingTemperatureForm>();

		public Ini LanguageIni;
		public ResourceManager rm { get; set; }

		static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// One translatable entry. The collectors below set either control or item and leave the
		/// other null; name is the dotted language-file key and text the current text.
		/// </summary>
		public struct TextObjects
		{
			public Control control;
			public ToolStripItem item;
			public string name;
			public string text;
			public string toolTipText;
			public override string ToString()
			{
				return name + "=" + text;
			}
		}

		public struct MenuItems
		{
			public ToolStripMenuItem item;
			public string name;
			public string text;
		}

        public State()
        {
            state = this;

            rm = new ResourceManager(typeof(Strings));

            // Settings.Upgrade carries earlier stored user settings forward; clearing and saving
            // the flag keeps it from running on every start.
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }

			SavedOptions savedOptions = Properties.Settings.Default.Options;
			// With no stored options, defaults are created and assigned back so later saves
			// persist this same object.
			if (savedOptions == null)
			{
				savedOptions = new SavedOptions();
				Properties.Settings.Default.Options = savedOptions;
			}

			Preferences = savedOptions.Preferences;

			// SequenceEqual compares order as well as content, so a saved list holding the same
			// graphs in another order also triggers Merge.
			if (!savedOptions.Preferences.DeviceGraphLists.GetGraphNames().SequenceEqual(DeviceGraphList.GetDefault().GetGraphNames()))
			{
				Preferences.DeviceGraphLists = DeviceGraphList.Merge(savedOptions.Preferences.DeviceGraphLists, DeviceGraphList.GetDefault());
			}

			ReadSupportedLanguages();
			// An empty or missing language name falls back to english, which is also stored in the
			// preferences.
			if (!string.IsNullOrEmpty(Preferences.languageFileName))
			{
				ReadLanguageFile(Preferences.languageFileName);
			}
			else
			{
                Preferences.languageFileName = "english";
				ReadLanguageFile("english");
			}

			string[] cmdline = Environment.GetCommandLineArgs();
			cmdline = cmdline.Select(s => s.ToLowerInvariant()).ToArray();
			// These flags are recomputed from the arguments on each start, overwriting whatever
			// value was saved.
			Preferences.Cali = cmdline.Contains("/cali") || cmdline.Contains("/fieldcal");
			Preferences.Debug = cmdline.Contains("/debug");

			MainForm = new MainForm(this);
			MainForm.Closed += OnMainFormClosed;

		}

		static public Dictionary<string, string> strings = new Dictionary<string, string>();
		/// <summary>
		/// Filled from the General section of the current language file by ReadLanguageFile.
		/// </summary>
		static public Dictionary<string, string> GenStrings = new Dictionary<string, string>();
		static public List<string> SupportedLanguages = new List<string>();

		/// <summary>
		/// Language names are the .lng file names without extension found in the languages folder
		/// relative to the working directory; a missing folder gives an empty list.
		/// </summary>
		private void ReadSupportedLanguages()
		{
			if (!Directory.Exists(iniDirectoryPath))
			{
				SupportedLanguages = new List<string>();
			}
			else
			{
				string[] files = Directory.GetFiles(iniDirectoryPath, "*.lng");

				for (int i = 0; i < files.Count(); i++)
                    files[i] = Path.GetFileNameWithoutExtension(files[i]);
				SupportedLanguages = new List<string>(files);
			}
		}

		/// <summary>
		/// Example: "german" reads languages/german.lng. LanguageIni is replaced even when the file
		/// is missing, and false is then returned; otherwise the ini's loaded flag is returned.
		/// </summary>
		public bool ReadLanguageFile(string filename)
		{
			string dir = iniDirectoryPath + "/" + filename + ".lng";
			LanguageIni = new Ini(dir);
			if (!File.Exists(dir)) return false;

            LanguageIni.ReadMemIniFile();

			var section = LanguageIni.Sections.Find(item => item.Name == State.COMPACTPLUS_CONNECT_GENERAL_SECTION);

			if (section != null)
			{
                // GenStrings is cleared only when the General section exists; otherwise entries
                // from the previously loaded language remain.
                GenStrings.Clear();
                foreach (var key in section.Keys)
				{
					// A duplicate key makes Dictionary.Add throw; the catch keeps the first value
					// and moves on to the next key.
					try
					{
                        GenStrings.Add(key.Name, key.Value);
					}
					catch (Exception e)
					{
					}
				}
			}
            return LanguageIni.loaded;
        }

        /// <summary>
        /// Writes one key per enum name, TypeName_Name, into the given section of filename, taking
        /// the text from the current language file with the bare name as the default. For example,
        /// enum Unit with member Celsius gives key Unit_Celsius. Non-enum types write nothing.
        /// </summary>
        public static void WriteLanguageEnumToSection<T>(string filename, string section)
        {
            Type enumType = typeof(T);
            if(!enumType.IsEnum)
            {
                return;
            }

            Ini ini = new Ini(filename);
            ini.ReadMemIniFile();
            var enums = Enum.GetNames(typeof(T));

            foreach (var _enum in enums)
            {
                var key = typeof(T).Name + "_" + _enum;
                // Before any State exists, every value is written as an empty string.
                var str = state != null ? state.LanguageIni.GetString(section, key, _enum) : "";
                ini.SetString(section, key, str);
            }
            ini.Save();
        }

		public static string GetValue(Dictionary<string, string> dic, string key, string defaultValue)
		{
			string value;
			if (dic.TryGetValue(key, out value))
				return value;
			else return defaultValue;
		}

		/// <summary>
		/// Unlike the other SetTextIfPresent helpers, this one appends each missing key on its own
		/// line to log.txt in the working directory.
		/// </summary>
		public static void SetTextIfPresent(Control control, string key)
		{
			if (strings.ContainsKey(key))
			{
				control.Text = strings[key];
			}
			else
			{
				File.AppendAllText("log.txt", key + "\n");
			}
		}
		public static void SetTextIfPresent(ToolStripItem toolStripItem, string key)
		{
			if (strings.ContainsKey(key))
			{
				toolStripItem.Text = strings[key];
			}
		}
		public static void SetInternalTextIfPresent(UnitLabel unitLabel, string key)
		{
			if (strings.ContainsKey(key))
			{
				unitLabel.InternalText = strings[key];
			}
		}
		public static void SetHeaderTextIfPresent(DataGridViewColumn column, string key)
		{
			if (strings.ContainsKey(key))
			{
				column.HeaderText = strings[key];
			}
		}
		protected override void OnMainFormClosed(object sender, EventArgs e)
		{
			var mainform = (MainForm)MainForm;
			var dataCollector = mainform.GetDataCollector();
			if (dataCollector != null)
			{
				// Device type and port are recorded before Disconnect, so the last used device
				// goes into the settings saved at the end.
				Preferences.LastSelectedDevice.DeviceType = dataCollector.GetDeviceType();
				Preferences.LastSelectedDevice.PortName = dataCollector.PortName;
				dataCollector.Disconnect();
			}

			// Each form saves itself first. Forms still open are closed and then marked Active,
			// while disposed ones keep their stored Active value.
			foreach (var form in floatingTemperatureForms.Values)
			{
				form.Save();
				if (!form.IsDisposed)
				{
					form.Close();
					form.TemperatureWindowInformation.Active = true;
				}
			}

			var windowInfo = Properties.Settings.Default.Options.MainWindowInfo;
			windowInfo.WindowSize = MainForm.Size;
			windowInfo.Location = MainForm.Location;
			windowInfo.WindowState = MainForm.WindowState;

			// The base call ends the application's message loop; Save comes after it so all values
			// set above go out in one write.
			base.OnMainFormClosed(sender, e);
			Properties.Settings.Default.Save();
		}
		/// <summary>
		/// Closing the main form runs OnMainFormClosed, which saves the current options. They are
		/// then replaced with fresh defaults and saved, and a new process is started from the same
		/// executable.
		/// </summary>
		public void Restore()
		{
			MainForm.Close();
			Properties.Settings.Default.Options = new SavedOptions();
			Properties.Settings.Default.Save();
			System.Diagnostics.Process.Start(Application.ExecutablePath);
		}

		public void Quit()
		{
			MainForm.Close();
			Properties.Settings.Default.Save();
        }

        /// <summary>
        /// A visible form for this graph is left as is. A hidden one is closed, removed and
        /// replaced by a new form bound to the given collector.
        /// </summary>
        public void ShowFloatingTemperatureWindow(DataCollector dataCollector, GraphOptions graphOptions)
        {
            if (floatingTemperatureForms.ContainsKey(graphOptions.Name))
            {
                if (floatingTemperatureForms[graphOptions.Name].Visible)
                {
                    return;
                }
                floatingTemperatureForms[graphOptions.Name].Close();
                floatingTemperatureForms.Remove(graphOptions.Name);
            }
            var newForm = new FloatingTemperatureForm(dataCollector, graphOptions, (MainForm)MainForm, this);
            floatingTemperatureForms.Add(graphOptions.Name, newForm);
            newForm.Show();
        }

        /// <summary>
        /// Only logs through NLog; nothing is displayed to the user here.
        /// </summary>
        public void ShowError(Exception e)
		{
			logger.Error(e.ToString());
		}
		public void ShowError(Exception e, string message)
		{
			// The message is prefixed directly to the exception text with no separator.
			logger.Error(message + e.ToString());
		}

		internal void HandleDeviceGotDisconnected()
		{
			((MainForm)MainForm).HandleDeviceGotDisconnected();
		}

		/// <summary>
		/// Decides which control types carry translatable text. MenuStrip returns false here
		/// because getAllTextObjects gathers its items separately through GetAllMenuItems.
		/// </summary>
		public static bool IsTextObject(Control control)
		{
			if (control is MenuStrip)
				return false;

			return (control is Label ||
					control is TextBox ||
					control is Button ||
					control is TabControl ||
					control is GroupBox ||
					control is CheckBox ||
					control is RadioButton ||
					control is Form ||
                    control is UnitLabel ||
                    control is TabPage ||
                    control is UIToolbox.CollapsibleGroupBox);
		}


		/// <summary>
		/// Adds the root control under its bare name, without the type and Tag filters applied to
		/// children, then collects its descendants starting from an empty prefix.
		/// </summary>
		public static List<TextObjects> GetAllTextObjects(List<TextObjects> ls, Control control, string ParentName)
		{
			TextObjects to;

			to.control = control;
			to.item = null;
			to.name = control.Name;
			to.text = control.Text;
			to.toolTipText = "";
			ls.Add(to);

			getAllTextObjects(ls, control, "");

			return ls;
		}
		private static List<TextObjects> getAllTextObjects(List<TextObjects> ls, Control control, string ParentName)
		{

			TextObjects to;

			foreach (Control ctrl in control.Controls)
			{
				// A control is skipped when its name is empty or its own or its parent's Tag is
				// "-1". Its children are still searched, so a "-1" Tag hides only the control and
				// its direct children.
				if (IsTextObject(ctrl) && ctrl.Name != "" && (ctrl.Tag == null || ctrl.Tag.ToString() != "-1"))
				{
					if (ctrl.Parent.Tag == null || ctrl.Parent.Tag.ToString() != "-1")
					{
						to.item = null;
						to.control = ctrl;
						if (ctrl is UnitLabel)
						{
                            to.text = (ctrl as UnitLabel).InternalText;
						}
						else if (ctrl is KeyValueLabel)
						{
                            to.text = (ctrl as KeyValueLabel).Key;
						}
						else if (ctrl is UIToolbox.CollapsibleGroupBox)
						{
							to.text = (ctrl as UIToolbox.CollapsibleGroupBox).Caption;
						}
						else
						{
							to.text = ctrl.Text;
						}
						// Example: a Label lblTemp inside the named panel pnlMain on the form gets
						// the key pnlMain.lblTemp. The recursion passes ".pnlMain" from the empty
						// prefix, so the leading dot is removed here.
						to.name = ParentName == "" ? ctrl.Name : ParentName + "." + ctrl.Name;
						to.toolTipText = "";
						if (to.name[0] == '.') to.name = to.name.Remove(0, 1);
						ls.Add(to);
					}
				}

				if (ctrl is MenuStrip)
				{
					// Strip items are keyed under the strip's own name, not the full container
					// path.
					GetAllMenuItems(ls, (ctrl as MenuStrip).Items, ctrl.Name);
				}

				else if (ctrl is ToolStrip)
				{
					GetAllToolStripButtons(ls, (ctrl as ToolStrip).Items, ctrl.Name);
				}

				if(ctrl.ContextMenuStrip != null)
				{
					GetAllMenuItems(ls, ctrl.ContextMenuStrip.Items, ctrl.Name);
				}

				if (ctrl.HasChildren)
				{
					// Unnamed containers pass their parent's prefix on unchanged, so they add
					// nothing to their children's keys.
					if (ctrl.Name != "")
						getAllTextObjects(ls, ctrl, ParentName + "." + ctrl.Name);
					else
						getAllTextObjects(ls, ctrl, ParentName);
				}
			}
			return ls;
		}

		/// <summary>
		/// Collects only ToolStripButtons and KeyValueToolStripMenuItems; other item types are not
		/// visited. No Tag or empty-name filter and no leading-dot trim apply here.
		/// </summary>
		private static List<TextObjects> GetAllToolStripButtons(List<TextObjects> ls, ToolStripItemCollection items, string ParentName)
		{
			TextObjects to = new TextObjects();

			foreach (ToolStripItem item in items)
			{
				if (item is ToolStripButton)
				{
					to.item = item;
					to.control = null;
					to.name = ParentName == "" ? to.item.Name : ParentName + "." + to.item.Name;
					to.text = item.Text;
					to.toolTipText = item.ToolTipText;
					ls.Add(to);
				}

				if (item is KeyValueToolStripMenuItem)
				{
					to.item = item;
					to.control = null;
					to.name = ParentName == "" ? to.item.Name : ParentName + "." + to.item.Name;
					to.toolTipText = item.ToolTipText;
					to.text = (item as KeyValueToolStripMenuItem).Key;
					ls.Add(to);
					if((item as KeyValueToolStripMenuItem).HasDropDownItems)
					{
						// Dropdown children get the prefix ParentName.ItemName. With an empty
						// ParentName this starts with a dot, which GetAllMenuItems trims.
						GetAllMenuItems(ls, (item as KeyValueToolStripMenuItem).DropDownItems, ParentName + "." + to.item.Name);
					}
				}
			}
			return ls;
		}

		public static List<TextObjects> GetAllMenuItems(List<TextObjects> ls, ToolStripItemCollection items, string ParentName)
		{
			TextObjects to = new TextObjects();

			for (int i = 0; i <= items.Count - 1; i++)
			{
				// An item that is filtered out is skipped together with its whole dropdown.
				if (items[i] is ToolStripMenuItem && items[i].Name != "" && (items[i].Tag == null || items[i].Tag.ToString() != "-1"))
				{
					to.control = null;
					to.item = items[i] as ToolStripMenuItem;
					to.name = ParentName == "" ? to.item.Name : ParentName + "." + to.item.Name;
					to.text = to.item is KeyValueToolStripMenuItem ? ((KeyValueToolStripMenuItem)to.item).Key : to.item.Text;
					to.toolTipText = to.item.ToolTipText;
					if (to.name[0] == '.') to.name = to.name.Remove(0, 1);
					ls.Add(to);

					// Only the item's own name is passed as the prefix, so nested keys hold just
					// the immediate parent. For example, File > Export > Csv under menuStrip1
					// yields the keys menuStrip1.File, File.Export and Export.Csv.
					GetAllMenuItems(ls, ((ToolStripMenuItem)items[i]).DropDownItems, items[i].Name);
				}
			}
			return ls;
		}

		public static List<Chart> GetAllCharts(List<Chart> ls, Control control)
		{
			foreach (Control ctrl in control.Controls)
			{
				if (ctrl is Chart)
				{
					ls.Add(ctrl as Chart);
				}
				if (ctrl.HasChildren)
				{
					GetAllCharts(ls, ctrl);
				}
			}
			return ls;
		}

		public static List<DataGridView> GetDataGridViews(List<DataGridView> ls, Control control)
		{
			foreach (Control ctrl in control.Controls)
			{
				if (ctrl is DataGridView)
				{
					ls.Add(ctrl as DataGridView);
				}
				if (ctrl.HasChildren)
				{
					GetDataGridViews(ls, ctrl);
				}
			}
			return ls;
		}

		//Applies the currently selected text language to the form specified using the section specified
		public void ApplyLanguage(Form form, string sectionName)
		{
			List<TextObjects> los = new List<TextObjects>();
			los = State.GetAllTextObjects(los, form, "");
			// Each entry's dotted name is the key, and its current text is passed as the third
			// GetString argument. The write target mirrors where getAllTextObjects read the text
			// from: InternalText, Key, Caption or Text.
			for (int i = 0; i < los.Count; i++)
			{
				if (los[i].control != null)
				{
					if (los[i].control is UnitLabel)
						(los[i].control as UnitLabel).InternalText = LanguageIni.GetString(sectionName, los[i].name, los[i].text);
					else if (los[i].control is KeyValueLabel)
						(los[i].control as KeyValueLabel).Key = LanguageIni.GetString(sectionName, los[i].name, los[i].text);
					else if (los[i].control is UIToolbox.CollapsibleGroupBox)
						(los[i].control as UIToolbox.CollapsibleGroupBox).Caption = LanguageIni.GetString(sectionName, los[i].name, los[i].text);
					else
						los[i].control.Text = LanguageIni.GetString(sectionName, los[i].name, los[i].text);
				}
				if (los[i].item != null)
				{
					if (los[i].item is KeyValueToolStripMenuItem)
					{
						(los[i].item as KeyValueToolStripMenuItem).Key = LanguageIni.GetString(sectionName, los[i].name, los[i].text);
					}
					else
					{
						los[i].item.Text = LanguageIni.GetString(sectionName, los[i].name, los[i].text);
					}
					// Tooltip keys add .ToolTip to the item name, matching what
					// SaveControlsToLanguageFile writes; controls get no tooltip lookup.
					los[i].item.ToolTipText = LanguageIni.GetString(sectionName, los[i].name + ".ToolTip", los[i].toolTipText);
				}
			}

			List<Chart> lc = new List<Chart>();
			GetAllCharts(lc, form);

			foreach (var chart in lc)
			{
				ApplyLangagueToChart(chart, sectionName);
			}

			List<DataGridView> ldgv = new List<DataGridView>();
			GetDataGridViews(ldgv, form);
			foreach (var dgv in ldgv)
			{
				ApplyLanguageToDataGridView(dgv, sectionName);
			}
		}

		//Applies the currently selected text language to the chart series, titles and axes
		private void ApplyLangagueToChart(Chart chart, string sectionName)
		{
			//Applies language to the Series names
			foreach (Series series in chart.Series)
			{
				// Keys are ChartName.SeriesName, ChartName.TitleName and ChartName.AxisName. Only
				// the first chart area's axes are covered, so a chart is expected to have at least
				// one area.
				series.LegendText = state.LanguageIni.GetString(sectionName, chart.Name + "." + series.Name, series.Name);
			}
			//Applies language to the chart titles
			foreach (Title title in chart.Titles)
			{
				// An empty title uses the chart's Text in place of its own.
				title.Text = state.LanguageIni.GetString(sectionName, chart.Name + "." + title.Name, title.Text == "" ? chart.Text : title.Text);
			}
			foreach (Axis axis in chart.ChartAreas[0].Axes)
			{
				axis.Title = state.LanguageIni.GetString(sectionName, chart.Name + "." + axis.AxisName, axis.Title);
			}
		}

		//Applies the currently selected text language to the data gridview column headers
		private void ApplyLanguageToDataGridView(DataGridView dgv, string sectionName)
		{
			foreach (DataGridViewColumn column in dgv.Columns)
			{
				// Keys are GridName.ColumnName, with the current header text as the third
				// argument.
				column.HeaderText = state.LanguageIni.GetString(sectionName, dgv.Name + "." + column.Name, column.HeaderText);
			}
		}


		//Scans the form for all controls and their child controls and inserts the layout file for editing text language
		public static void SaveControlsToLanguageFile(Form form, string sectionName, string filename = "language/NewLanguage.lng")
		{
			Ini layout = new Ini(filename);
			// The file is read into memory before keys are set, so Save writes the form's texts
			// together with the content already loaded.
			layout.ReadMemIniFile();
			List<TextObjects> los = new List<TextObjects>();
			los = State.GetAllTextObjects(los, form, "");
			for (int i = 0; i < los.Count; i++)
			{
				layout.SetString(sectionName, los[i].name, los[i].text);
				// Controls always carry an empty tooltip, so only tool strip and menu items
				// produce .ToolTip keys.
				if (!String.IsNullOrEmpty(los[i].toolTipText))
				{
					layout.SetString(sectionName, los[i].name + ".ToolTip", los[i].toolTipText);
				}
			}

			List<Chart> lc = new List<Chart>();
			GetAllCharts(lc, form);

			foreach (var chart in lc)
			{
				State.SaveChartToLangaugeFile(layout, sectionName, chart);
			}

			List<DataGridView> ldgv = new List<DataGridView>();
			GetDataGridViews(ldgv, form);
			foreach (var dgv in ldgv)
			{
				SaveDataGridViewToLanguageFile(layout, sectionName, dgv);
			}

			layout.Save();
		}

		//Saves the labels for a data grid view into an ini file
		private static void SaveDataGridViewToLanguageFile(Ini inifile, string sectionName, DataGridView dgv)
		{
			foreach (DataGridViewColumn column in dgv.Columns)
			{
				inifile.SetString(sectionName, dgv.Name + "." + column.Name, column.HeaderText);
			}
		}

		//Saves the labesl for a chart into an ini file
		public static void SaveChartToLangaugeFile(Ini inifile, string section, Chart chart)
		{
			foreach (Series series in chart.Series)
			{
				// An empty legend falls back to the series name, which is the same value
				// ApplyLangagueToChart passes for series.
				var legend = string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
				inifile.SetString(section, chart.Name + "." + series.Name, legend);
			}
			foreach (Title title in chart.Titles)
			{
				var text = string.IsNullOrEmpty(title.Text) ? chart.Text : title.Text;
				inifile.SetString(section, chart.Name + "." + title.Name, text);
			}
			foreach (Axis axis in chart.ChartAreas[0].Axes)
			{
				inifile.SetString(section, chart.Name + "." + axis.AxisName, axis.Title);
			}
		}

		//Fills the combo box specified with the language strings from the language that have the enums type specified,
		//and exluding any enums listed in the excludes section
		public void FillComboBox<T>(ComboBox comboBox, string sectionName, params T[] excludes)
		{
			if (!typeof(T).IsEnum)
			{
				throw new ArgumentException("Type  is not Enum");
			}
			comboBox.Items.Clear();
			// Items are added in Enum.GetValues order using the key TypeName_Value, the same form
			// WriteLanguageEnumToSection writes. The box receives translated strings rather than
			// enum values, so with excludes an item's index no longer equals its value's position
			// in the enum.
			var values = Enum.GetValues(typeof(T));
			List<T> excludeList = new List<T>();
			bool addEnum;
			foreach (var value in values)
			{
				addEnum = true;
				foreach (T exclude in excludes)
				{
					if (exclude.Equals(value))
					{
						addEnum = false;
					}
				}
				if (addEnum == true)
				{
					var key = typeof(T).Name + "_" + value.ToString();
					comboBox.Items.Add(LanguageIni.GetString(sectionName, key, value.ToString()));
				}
			}
		}

        /// <summary>
        /// Behaves like the Control overload of SetTextIfPresent, including logging missing keys to
        /// log.txt; it reads the strings dictionary, not LanguageIni.
        /// </summary>
        public static void SetTextIfPresentIni(Control control, string key)
        {
            if (strings.ContainsKey(key))
            {
                control.Text = strings[key];
            }
            else
            {
                File.AppendAllText("log.txt", key + "\n");
            }
        }
    }
}
