/*
 * Shows an options dialog over a shared application configuration object. The Shown handler copies
 * the configuration into the controls through FillDialog. The OK button's handler writes the
 * control states back through EarnDialog and then raises ConfigChanged. Message prompts are held
 * in two parallel sequences, MsgList and the checked list box, and these must keep matching
 * indexes. Load arranges a few checkboxes and restores the saved dialog position, and FormClosed
 * stores the current position back into the configuration.
 */
using System;
using System.Drawing;
using System.ComponentModel; 
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;

namespace DordeLio
{
	using DordeLio.ConfigAppl;
	using DordeLio.FilterGraph;

	/// <summary>
	/// Options dialog built on FormImagerOptions. It edits the Appl configuration in place instead
	/// of working on a copy, so every write in EarnDialog reaches the shared object at once.
	/// </summary>
	public class FormOption : FormImagerOptions
	{
        private TDordeLioFilterGraph ImagerFG;
        /// <summary>
        /// Configuration that FillDialog reads and EarnDialog and FormOption_FormClosed write.
        /// FormClosed uses it without a null check, so it must be non-null by the time the dialog
        /// closes.
        /// </summary>
        private DordeLio.ConfigAppl.Config Appl;
        #region Events

        /// <summary>
        /// Raised at the end of EarnDialog, after every setting has been written, so handlers see
        /// the complete new configuration.
        /// </summary>
        public event System.EventHandler ConfigChanged;
        #endregion
        private System.Windows.Forms.CheckBox checkBoxMsgLoadConfigFromVideo;
        private System.Windows.Forms.CheckBox checkBoxMsgLoadConfigFromSnapshot;
        private System.Windows.Forms.CheckBox checkBoxEventLogToFile;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxAltFlagMode;
        private System.Windows.Forms.GroupBox groupBoxDetected;
        private System.Windows.Forms.RadioButton radioButtonConnectNever;
        private System.Windows.Forms.RadioButton radioButtonConnectAny;
        private System.Windows.Forms.RadioButton radioButtonConnectLast;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxSaveLayoutsToVideo;
        private System.Windows.Forms.CheckBox checkBoxSaveLayoutsToSnapshot;
        private System.Windows.Forms.GroupBox groupBoxLayouts;
        private System.Windows.Forms.Label labelLayoutSave;
        private System.Windows.Forms.CheckBox checkBoxTrigSaveLayouts;
        private System.Windows.Forms.Label labelLayoutLoad;	
		
        /// <summary>
        /// Resource lookup for the message list texts. It must be assigned before the form is
        /// shown, because Msg_AddItem reads through it from the Shown handler.
        /// </summary>
        public ResourceManager rm;
        private System.Windows.Forms.CheckedListBox checkedListBoxMessages;
        private System.Windows.Forms.GroupBox groupBoxMessages;
        private System.Windows.Forms.CheckBox checkBoxEventLogView;
        private System.Windows.Forms.GroupBox groupBoxTemperatureUnit;
        private System.Windows.Forms.RadioButton radioButtonCelsius;
        private System.Windows.Forms.RadioButton radioButtonFahrenheit;
        private System.Windows.Forms.GroupBox groupBoxCSVExport;
        private System.Windows.Forms.TextBox textBoxValueSeperator;
        private System.Windows.Forms.RadioButton radioButtonValueUserDefined;
        private System.Windows.Forms.RadioButton radioButtonValueSystem;
        private System.Windows.Forms.Label labelCSVSeperator;
        private System.Windows.Forms.TextBox textBoxDecimalSeperator;
        private System.Windows.Forms.RadioButton radioButtonDecimalUserDefined;
        private System.Windows.Forms.RadioButton radioButtonDecimalSystem;
        private System.Windows.Forms.Label labelDecimalSeperator;
        private Panel panelValue;
        private Panel panelDecimal;
        private Panel panel1;
        private RadioButton radioButtonValueTab;
        private GroupBox groupBoxDisplayChanged;
        private RadioButton radioButtonDisplayChangedVideoOnly;
        private Label labelDisplayChanged;
        private RadioButton radioButtonDisplayChangedCompleteDevice;
        /// <summary>
        /// When true, FillDialog adds the DownloadCalidata row, which shifts the index of every
        /// later message row by one.
        /// </summary>
        protected bool DownloadCali;
        /// <summary>
        /// When false, Load hides the device connect group, so its radio buttons keep whatever
        /// FillDialog set.
        /// </summary>
        protected bool IsDebug;
        /// <summary>
        /// Holds the Msg objects in the same order as the items in checkedListBoxMessages.
        /// EarnDialog relies on index i naming the same message in both.
        /// </summary>
        protected List<Msg> MsgList;
        private System.ComponentModel.Container components;

		#region Windows Forms Designer generated code
		/// <summary>
		/// Stores all arguments before InitializeComponent, so later handlers can rely on them. If
		/// setup throws, the base form is disposed and the exception is rethrown to the caller.
		/// </summary>
		public FormOption(DordeLio.ConfigAppl.Config appl, TDordeLioFilterGraph imagerFG, bool downloadCali, bool isDebug)
		{
            // Required for Windows Forms designer support
            try
            {
                Appl = appl;
                ImagerFG = imagerFG;
                DownloadCali = downloadCali;
                IsDebug = isDebug;
                MsgList = new List<Msg>();

                InitializeComponent();
            }
            catch (Exception)
            {
                // Calls the base Dispose directly rather than this override, so the components
                // container is not touched during a failed construction.
                base.Dispose(true);
                throw;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // The try/finally makes sure the base form is still disposed even if disposing the
                // components throws.
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
				    base.Dispose( disposing );
                }
			}
			else
			{
				base.Dispose( disposing );
			}
		}

		#endregion

        /// <summary>
        /// Loads every control from Appl. The message list box is cleared first, but MsgList is
        /// only appended to by Msg_AddItem.
        /// </summary>
        protected void FillDialog(bool First)
        {
            checkedListBoxMessages.Items.Clear();

            Msg_AddItem(Appl.Messages.MsgWarningDeviceLost, "WarningDeviceLost");
            Msg_AddItem(Appl.Messages.MsgConfigMismatch, "ConfigMismatch");
            Msg_AddItem(Appl.Messages.MsgAskForSaving, "AskForSaving");
            Msg_AddItem(Appl.Messages.MsgAskSwitchNarrowFormat, "AskSwitchNarrowFormat");
            Msg_AddItem(Appl.Messages.MsgAskStopTriggeredRecording, "AskStopTriggeredRecording");
            // Only this row is optional. Rows are added in a fixed order, so their positions
            // depend on DownloadCali.
            if (DownloadCali == true)
            {
                Msg_AddItem(Appl.Messages.MsgDownloadCalidata, "DownloadCalidata");
            }
            Msg_AddItem(Appl.Messages.MsgGetDeviceCalidata, "GetDeviceCalidata");
            Msg_AddItem(Appl.Messages.MsgAskTouchOrTablet, "AskTouchOrTablet");
            Msg_AddItem(Appl.Messages.MsgCloseDeviceOnConfigMerger, "CloseDeviceOnConfigMerger");
            Msg_AddItem(Appl.Messages.MsgClippingFormat, "ClippingFormat");
            Msg_AddItem(Appl.Messages.MsgWarningLS1kHzAndHighSpeed, "WarningLS1kHzAndHighSpeed");
            Msg_AddItem(Appl.Messages.MsgVideoFormatNotValid, "WarningVideoFormatNotValid");
            Msg_AddItem(Appl.Messages.MsgDesktopScaleImproper, "DesktopScaleImproper");
            Msg_AddItem(Appl.Messages.MsgDiffImageWrongResolution, "DiffImageWrongResolution");
            Msg_AddItem(Appl.Messages.MsgWarnFunctionNotOnAutonomDev, "WarnFunctionNotOnAutonomDev");
            Msg_AddItem(Appl.Messages.MsgKeepExternalCommunication, "KeepExternalCommunication");
            Msg_AddItem(Appl.Messages.MsgAskForSavingConfigToDevice, "AskForSavingConfigToDevice");

            // A DevConnect value other than these three leaves all three radio buttons at their
            // designer state.
            switch (Appl.Main.DevConnect)
            {
                case DeviceConnectMode.Any:
                    radioButtonConnectAny.Checked = true;
                    break;
                case DeviceConnectMode.Last:
                    radioButtonConnectLast.Checked = true;
                    break;
                case DeviceConnectMode.Never:
                    radioButtonConnectNever.Checked = true;
                    break;
            }
            if (Appl.Main.ReinitOnDisplaySettingsChanged == true)
            {
                radioButtonDisplayChangedCompleteDevice.Checked = true;
            }
            else
            {
                radioButtonDisplayChangedVideoOnly.Checked = true;
            }
            checkBoxSaveLayoutsToVideo.Checked = Appl.Main.SaveLayoutsToVideo;
            checkBoxSaveLayoutsToSnapshot.Checked = Appl.Main.SaveLayoutsToSnapshot;
            checkBoxTrigSaveLayouts.Checked = Appl.Main.TrigSaveLayouts;
            checkBoxMsgLoadConfigFromVideo.Checked = Appl.Messages.MsgLoadConfigFromVideo.Ask;
            checkBoxMsgLoadConfigFromSnapshot.Checked = Appl.Messages.MsgLoadConfigFromSnapshot.Ask;
            // Each temperature radio button is checked only on an exact match. A unit that is
            // neither Celsius nor Fahrenheit leaves both unchecked.
            byte tunit = 0;
            tunit = (byte)(Appl.Settings.TemperatureUnit == DordeLio.Temperature.TUnit.Celsius ? (byte)1 : (byte)0);
            this.radioButtonCelsius.Checked = tunit > 0;
            tunit = (byte)(Appl.Settings.TemperatureUnit == DordeLio.Temperature.TUnit.Fahrenheit ? (byte)1 : (byte)0);
            this.radioButtonFahrenheit.Checked = tunit > 0;
            checkBoxEventLogToFile.Checked = Appl.Main.EventLog;
            checkBoxEventLogView.Checked = Appl.Main.EventLogView;
            checkBoxAltFlagMode.Checked = Appl.Debug.FlagOldStyle;

            CSVExportSection csvExport = Appl.Settings.CSVExport;

            if (csvExport.DecimalSeperatorIsUserDefined)
                radioButtonDecimalUserDefined.Checked = true;
            else
                radioButtonDecimalSystem.Checked = true;

            // Picks one of three radio buttons. Not user-defined selects System. User-defined and
            // exactly a tab character selects Tab, while any other user-defined text, such as ";",
            // selects UserDefined.
            if (!Appl.Settings.CSVExport.ValueSeperatorIsUserDefined)
                radioButtonValueSystem.Checked = true;
            else
            {
                if (csvExport.ValueSeperator == "\t")
                    radioButtonValueTab.Checked = true;
                else
                    radioButtonValueUserDefined.Checked = true;
            }
            // Both text boxes are filled whatever mode is selected, so in Tab mode the value box
            // holds a tab character.
            textBoxDecimalSeperator.Text = Appl.Settings.CSVExport.DecimalSeperator;
            textBoxValueSeperator.Text = Appl.Settings.CSVExport.ValueSeperator;
        }

        /// <summary>
        /// Writes the control states back into Appl and notifies listeners. Item i of the checked
        /// list sets Ask on MsgList[i].
        /// </summary>
        protected void EarnDialog()
        {
            for (int i = 0; i < MsgList.Count; i++)
            {
                MsgList[i].Ask = checkedListBoxMessages.GetItemChecked(i);
            }
            // If none of the three radio buttons is checked, DevConnect keeps its previous value.
            if (this.radioButtonConnectAny.Checked == true)
            {
                Appl.Main.DevConnect = DeviceConnectMode.Any;
            }
            else
            {
                if (this.radioButtonConnectLast.Checked == true)
                {
                    Appl.Main.DevConnect = DeviceConnectMode.Last;
                }
                else
                {
                    if (this.radioButtonConnectNever.Checked == true)
                    {
                        Appl.Main.DevConnect = DeviceConnectMode.Never;
                    }
                }
            }
            // If neither display-change radio button is checked, ReinitOnDisplaySettingsChanged is
            // left unchanged.
            if (this.radioButtonDisplayChangedCompleteDevice.Checked == true)
            {
                Appl.Main.ReinitOnDisplaySettingsChanged = true;
            }
            else if (this.radioButtonDisplayChangedVideoOnly.Checked == true)
            {
                Appl.Main.ReinitOnDisplaySettingsChanged = false;
            }


            Appl.Main.SaveLayoutsToVideo = checkBoxSaveLayoutsToVideo.Checked;
            Appl.Main.SaveLayoutsToSnapshot = checkBoxSaveLayoutsToSnapshot.Checked;
            Appl.Main.TrigSaveLayouts = checkBoxTrigSaveLayouts.Checked;
            Appl.Messages.MsgLoadConfigFromVideo.Ask = checkBoxMsgLoadConfigFromVideo.Checked;
            Appl.Messages.MsgLoadConfigFromSnapshot.Ask = checkBoxMsgLoadConfigFromSnapshot.Checked;
            // Anything other than Celsius being checked stores Fahrenheit, including the case
            // where neither button is checked.
            Appl.Settings.TemperatureUnit = (this.radioButtonCelsius.Checked != false) ? DordeLio.Temperature.TUnit.Celsius : DordeLio.Temperature.TUnit.Fahrenheit;

            Appl.Main.EventLog = checkBoxEventLogToFile.Checked;
            Appl.Main.EventLogView = checkBoxEventLogView.Checked;
            Appl.Debug.FlagOldStyle = checkBoxAltFlagMode.Checked;

            Appl.Settings.CSVExport.DecimalSeperatorIsUserDefined = radioButtonDecimalUserDefined.Checked;
            // The decimal text is stored even in System mode, so a value the user typed survives
            // switching modes.
            Appl.Settings.CSVExport.DecimalSeperator = textBoxDecimalSeperator.Text;

            // Tab counts as a user-defined separator. Only the System choice clears this flag.
            Appl.Settings.CSVExport.ValueSeperatorIsUserDefined = radioButtonValueUserDefined.Checked || radioButtonValueTab.Checked;

            // UserDefined with ";" stores ";". Tab stores "\t". System also stores "\t", with the
            // user-defined flag false.
            Appl.Settings.CSVExport.ValueSeperator = radioButtonValueUserDefined.Checked == true ? textBoxValueSeperator.Text : "\t";

            // The null-conditional call skips raising the event when no handler is subscribed.
            ConfigChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Appends the Msg and its list text together, which keeps the two sequences aligned. The
        /// item starts checked when Msg.Ask is true. The text key is the prefix plus the name, so
        /// "ConfigMismatch" becomes "Str_OptMsg_ConfigMismatch".
        /// </summary>
        protected void Msg_AddItem(Msg Msg, string MsgText)
        {
            MsgList.Add(Msg);
            rm.GetString("Str_OptMsg_" + MsgText);
            checkedListBoxMessages.Items.Add(rm.GetString("Str_OptMsg_" + MsgText), Msg.Ask);
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOption));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxAltFlagMode = new System.Windows.Forms.CheckBox();
            this.checkBoxMsgLoadConfigFromVideo = new System.Windows.Forms.CheckBox();
            this.checkBoxMsgLoadConfigFromSnapshot = new System.Windows.Forms.CheckBox();
            this.checkBoxEventLogToFile = new System.Windows.Forms.CheckBox();
            this.groupBoxDetected = new System.Windows.Forms.GroupBox();
            this.radioButtonConnectNever = new System.Windows.Forms.RadioButton();
            this.radioButtonConnectAny = new System.Windows.Forms.RadioButton();
            this.radioButtonConnectLast = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxSaveLayoutsToVideo = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveLayoutsToSnapshot = new System.Windows.Forms.CheckBox();
            this.groupBoxLayouts = new System.Windows.Forms.GroupBox();
            this.labelLayoutLoad = new System.Windows.Forms.Label();
            this.labelLayoutSave = new System.Windows.Forms.Label();
            this.checkBoxTrigSaveLayouts = new System.Windows.Forms.CheckBox();
            this.checkedListBoxMessages = new System.Windows.Forms.CheckedListBox();
            this.groupBoxMessages = new System.Windows.Forms.GroupBox();
            this.checkBoxEventLogView = new System.Windows.Forms.CheckBox();
            this.groupBoxTemperatureUnit = new System.Windows.Forms.GroupBox();
            this.radioButtonCelsius = new System.Windows.Forms.RadioButton();
            this.radioButtonFahrenheit = new System.Windows.Forms.RadioButton();
            this.groupBoxCSVExport = new System.Windows.Forms.GroupBox();
            this.panelValue = new System.Windows.Forms.Panel();
            this.radioButtonValueUserDefined = new System.Windows.Forms.RadioButton();
            this.radioButtonValueTab = new System.Windows.Forms.RadioButton();
            this.radioButtonValueSystem = new System.Windows.Forms.RadioButton();
            this.textBoxValueSeperator = new System.Windows.Forms.TextBox();
            this.labelCSVSeperator = new System.Windows.Forms.Label();
            this.panelDecimal = new System.Windows.Forms.Panel();
            this.radioButtonDecimalUserDefined = new System.Windows.Forms.RadioButton();
            this.radioButtonDecimalSystem = new System.Windows.Forms.RadioButton();
            this.textBoxDecimalSeperator = new System.Windows.Forms.TextBox();
            this.labelDecimalSeperator = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxDisplayChanged = new System.Windows.Forms.GroupBox();
            this.radioButtonDisplayChangedVideoOnly = new System.Windows.Forms.RadioButton();
            this.labelDisplayChanged = new System.Windows.Forms.Label();
            this.radioButtonDisplayChangedCompleteDevice = new System.Windows.Forms.RadioButton();
            this.groupBoxDetected.SuspendLayout();
            this.groupBoxLayouts.SuspendLayout();
            this.groupBoxMessages.SuspendLayout();
            this.groupBoxTemperatureUnit.SuspendLayout();
            this.groupBoxCSVExport.SuspendLayout();
            this.panelValue.SuspendLayout();
            this.panelDecimal.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxDisplayChanged.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxAltFlagMode
            // 
            resources.ApplyResources(this.checkBoxAltFlagMode, "checkBoxAltFlagMode");
            this.checkBoxAltFlagMode.Name = "checkBoxAltFlagMode";
            this.checkBoxAltFlagMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxMsgLoadConfigFromVideo
            // 
            resources.ApplyResources(this.checkBoxMsgLoadConfigFromVideo, "checkBoxMsgLoadConfigFromVideo");
            this.checkBoxMsgLoadConfigFromVideo.Name = "checkBoxMsgLoadConfigFromVideo";
            this.checkBoxMsgLoadConfigFromVideo.UseVisualStyleBackColor = true;
            // 
            // checkBoxMsgLoadConfigFromSnapshot
            // 
            resources.ApplyResources(this.checkBoxMsgLoadConfigFromSnapshot, "checkBoxMsgLoadConfigFromSnapshot");
            this.checkBoxMsgLoadConfigFromSnapshot.Name = "checkBoxMsgLoadConfigFromSnapshot";
            this.checkBoxMsgLoadConfigFromSnapshot.UseVisualStyleBackColor = true;
            // 
            // checkBoxEventLogToFile
            // 
            resources.ApplyResources(this.checkBoxEventLogToFile, "checkBoxEventLogToFile");
            this.checkBoxEventLogToFile.Name = "checkBoxEventLogToFile";
            this.checkBoxEventLogToFile.UseVisualStyleBackColor = true;
            // 
            // groupBoxDetected
            // 
            this.groupBoxDetected.Controls.Add(this.radioButtonConnectNever);
            this.groupBoxDetected.Controls.Add(this.radioButtonConnectAny);
            this.groupBoxDetected.Controls.Add(this.radioButtonConnectLast);
            this.groupBoxDetected.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBoxDetected, "groupBoxDetected");
            this.groupBoxDetected.Name = "groupBoxDetected";
            this.groupBoxDetected.TabStop = false;
            // 
            // radioButtonConnectNever
            // 
            resources.ApplyResources(this.radioButtonConnectNever, "radioButtonConnectNever");
            this.radioButtonConnectNever.Name = "radioButtonConnectNever";
            this.radioButtonConnectNever.TabStop = true;
            this.radioButtonConnectNever.UseVisualStyleBackColor = true;
            // 
            // radioButtonConnectAny
            // 
            resources.ApplyResources(this.radioButtonConnectAny, "radioButtonConnectAny");
            this.radioButtonConnectAny.Name = "radioButtonConnectAny";
            this.radioButtonConnectAny.TabStop = true;
            this.radioButtonConnectAny.UseVisualStyleBackColor = true;
            // 
            // radioButtonConnectLast
            // 
            resources.ApplyResources(this.radioButtonConnectLast, "radioButtonConnectLast");
            this.radioButtonConnectLast.Name = "radioButtonConnectLast";
            this.radioButtonConnectLast.TabStop = true;
            this.radioButtonConnectLast.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxSaveLayoutsToVideo
            // 
            resources.ApplyResources(this.checkBoxSaveLayoutsToVideo, "checkBoxSaveLayoutsToVideo");
            this.checkBoxSaveLayoutsToVideo.Name = "checkBoxSaveLayoutsToVideo";
            this.checkBoxSaveLayoutsToVideo.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveLayoutsToSnapshot
            // 
            resources.ApplyResources(this.checkBoxSaveLayoutsToSnapshot, "checkBoxSaveLayoutsToSnapshot");
            this.checkBoxSaveLayoutsToSnapshot.Name = "checkBoxSaveLayoutsToSnapshot";
            this.checkBoxSaveLayoutsToSnapshot.UseVisualStyleBackColor = true;
            // 
            // groupBoxLayouts
            // 
            this.groupBoxLayouts.Controls.Add(this.labelLayoutLoad);
            this.groupBoxLayouts.Controls.Add(this.labelLayoutSave);
            this.groupBoxLayouts.Controls.Add(this.checkBoxSaveLayoutsToVideo);
            this.groupBoxLayouts.Controls.Add(this.checkBoxTrigSaveLayouts);
            this.groupBoxLayouts.Controls.Add(this.checkBoxSaveLayoutsToSnapshot);
            this.groupBoxLayouts.Controls.Add(this.checkBoxMsgLoadConfigFromSnapshot);
            this.groupBoxLayouts.Controls.Add(this.checkBoxMsgLoadConfigFromVideo);
            resources.ApplyResources(this.groupBoxLayouts, "groupBoxLayouts");
            this.groupBoxLayouts.Name = "groupBoxLayouts";
            this.groupBoxLayouts.TabStop = false;
            // 
            // labelLayoutLoad
            // 
            resources.ApplyResources(this.labelLayoutLoad, "labelLayoutLoad");
            this.labelLayoutLoad.Name = "labelLayoutLoad";
            // 
            // labelLayoutSave
            // 
            resources.ApplyResources(this.labelLayoutSave, "labelLayoutSave");
            this.labelLayoutSave.Name = "labelLayoutSave";
            // 
            // checkBoxTrigSaveLayouts
            // 
            resources.ApplyResources(this.checkBoxTrigSaveLayouts, "checkBoxTrigSaveLayouts");
            this.checkBoxTrigSaveLayouts.Name = "checkBoxTrigSaveLayouts";
            this.checkBoxTrigSaveLayouts.UseVisualStyleBackColor = true;
            // 
            // checkedListBoxMessages
            // 
            this.checkedListBoxMessages.FormattingEnabled = true;
            resources.ApplyResources(this.checkedListBoxMessages, "checkedListBoxMessages");
            this.checkedListBoxMessages.Name = "checkedListBoxMessages";
            // 
            // groupBoxMessages
            // 
            this.groupBoxMessages.Controls.Add(this.checkedListBoxMessages);
            resources.ApplyResources(this.groupBoxMessages, "groupBoxMessages");
            this.groupBoxMessages.Name = "groupBoxMessages";
            this.groupBoxMessages.TabStop = false;
            // 
            // checkBoxEventLogView
            // 
            resources.ApplyResources(this.checkBoxEventLogView, "checkBoxEventLogView");
            this.checkBoxEventLogView.Name = "checkBoxEventLogView";
            this.checkBoxEventLogView.UseVisualStyleBackColor = true;
            // 
            // groupBoxTemperatureUnit
            // 
            this.groupBoxTemperatureUnit.Controls.Add(this.radioButtonCelsius);
            this.groupBoxTemperatureUnit.Controls.Add(this.radioButtonFahrenheit);
            resources.ApplyResources(this.groupBoxTemperatureUnit, "groupBoxTemperatureUnit");
            this.groupBoxTemperatureUnit.Name = "groupBoxTemperatureUnit";
            this.groupBoxTemperatureUnit.TabStop = false;
            // 
            // radioButtonCelsius
            // 
            resources.ApplyResources(this.radioButtonCelsius, "radioButtonCelsius");
            this.radioButtonCelsius.Name = "radioButtonCelsius";
            this.radioButtonCelsius.TabStop = true;
            this.radioButtonCelsius.UseVisualStyleBackColor = true;
            // 
            // radioButtonFahrenheit
            // 
            resources.ApplyResources(this.radioButtonFahrenheit, "radioButtonFahrenheit");
            this.radioButtonFahrenheit.Name = "radioButtonFahrenheit";
            this.radioButtonFahrenheit.TabStop = true;
            this.radioButtonFahrenheit.UseVisualStyleBackColor = true;
            // 
            // groupBoxCSVExport
            // 
            this.groupBoxCSVExport.Controls.Add(this.panelValue);
            this.groupBoxCSVExport.Controls.Add(this.panelDecimal);
            resources.ApplyResources(this.groupBoxCSVExport, "groupBoxCSVExport");
            this.groupBoxCSVExport.Name = "groupBoxCSVExport";
            this.groupBoxCSVExport.TabStop = false;
            // 
            // panelValue
            // 
            this.panelValue.Controls.Add(this.radioButtonValueUserDefined);
            this.panelValue.Controls.Add(this.radioButtonValueTab);
            this.panelValue.Controls.Add(this.radioButtonValueSystem);
            this.panelValue.Controls.Add(this.textBoxValueSeperator);
            this.panelValue.Controls.Add(this.labelCSVSeperator);
            resources.ApplyResources(this.panelValue, "panelValue");
            this.panelValue.Name = "panelValue";
            // 
            // radioButtonValueUserDefined
            // 
            resources.ApplyResources(this.radioButtonValueUserDefined, "radioButtonValueUserDefined");
            this.radioButtonValueUserDefined.Name = "radioButtonValueUserDefined";
            this.radioButtonValueUserDefined.TabStop = true;
            this.radioButtonValueUserDefined.UseVisualStyleBackColor = true;
            // 
            // radioButtonValueTab
            // 
            resources.ApplyResources(this.radioButtonValueTab, "radioButtonValueTab");
            this.radioButtonValueTab.Name = "radioButtonValueTab";
            this.radioButtonValueTab.TabStop = true;
            this.radioButtonValueTab.UseVisualStyleBackColor = true;
            // 
            // radioButtonValueSystem
            // 
            resources.ApplyResources(this.radioButtonValueSystem, "radioButtonValueSystem");
            this.radioButtonValueSystem.Name = "radioButtonValueSystem";
            this.radioButtonValueSystem.TabStop = true;
            this.radioButtonValueSystem.UseVisualStyleBackColor = true;
            // 
            // textBoxValueSeperator
            // 
            resources.ApplyResources(this.textBoxValueSeperator, "textBoxValueSeperator");
            this.textBoxValueSeperator.Name = "textBoxValueSeperator";
            // 
            // labelCSVSeperator
            // 
            resources.ApplyResources(this.labelCSVSeperator, "labelCSVSeperator");
            this.labelCSVSeperator.Name = "labelCSVSeperator";
            // 
            // panelDecimal
            // 
            this.panelDecimal.Controls.Add(this.radioButtonDecimalUserDefined);
            this.panelDecimal.Controls.Add(this.radioButtonDecimalSystem);
            this.panelDecimal.Controls.Add(this.textBoxDecimalSeperator);
            this.panelDecimal.Controls.Add(this.labelDecimalSeperator);
            resources.ApplyResources(this.panelDecimal, "panelDecimal");
            this.panelDecimal.Name = "panelDecimal";
            // 
            // radioButtonDecimalUserDefined
            // 
            resources.ApplyResources(this.radioButtonDecimalUserDefined, "radioButtonDecimalUserDefined");
            this.radioButtonDecimalUserDefined.Name = "radioButtonDecimalUserDefined";
            this.radioButtonDecimalUserDefined.TabStop = true;
            this.radioButtonDecimalUserDefined.UseVisualStyleBackColor = true;
            // 
            // radioButtonDecimalSystem
            // 
            resources.ApplyResources(this.radioButtonDecimalSystem, "radioButtonDecimalSystem");
            this.radioButtonDecimalSystem.Name = "radioButtonDecimalSystem";
            this.radioButtonDecimalSystem.TabStop = true;
            this.radioButtonDecimalSystem.UseVisualStyleBackColor = true;
            // 
            // textBoxDecimalSeperator
            // 
            resources.ApplyResources(this.textBoxDecimalSeperator, "textBoxDecimalSeperator");
            this.textBoxDecimalSeperator.Name = "textBoxDecimalSeperator";
            // 
            // labelDecimalSeperator
            // 
            resources.ApplyResources(this.labelDecimalSeperator, "labelDecimalSeperator");
            this.labelDecimalSeperator.Name = "labelDecimalSeperator";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxEventLogToFile);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.checkBoxAltFlagMode);
            this.panel1.Controls.Add(this.checkBoxEventLogView);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupBoxDisplayChanged
            // 
            this.groupBoxDisplayChanged.Controls.Add(this.radioButtonDisplayChangedVideoOnly);
            this.groupBoxDisplayChanged.Controls.Add(this.labelDisplayChanged);
            this.groupBoxDisplayChanged.Controls.Add(this.radioButtonDisplayChangedCompleteDevice);
            resources.ApplyResources(this.groupBoxDisplayChanged, "groupBoxDisplayChanged");
            this.groupBoxDisplayChanged.Name = "groupBoxDisplayChanged";
            this.groupBoxDisplayChanged.TabStop = false;
            // 
            // radioButtonDisplayChangedVideoOnly
            // 
            resources.ApplyResources(this.radioButtonDisplayChangedVideoOnly, "radioButtonDisplayChangedVideoOnly");
            this.radioButtonDisplayChangedVideoOnly.Name = "radioButtonDisplayChangedVideoOnly";
            this.radioButtonDisplayChangedVideoOnly.TabStop = true;
            this.radioButtonDisplayChangedVideoOnly.UseVisualStyleBackColor = true;
            // 
            // labelDisplayChanged
            // 
            resources.ApplyResources(this.labelDisplayChanged, "labelDisplayChanged");
            this.labelDisplayChanged.Name = "labelDisplayChanged";
            // 
            // radioButtonDisplayChangedCompleteDevice
            // 
            resources.ApplyResources(this.radioButtonDisplayChangedCompleteDevice, "radioButtonDisplayChangedCompleteDevice");
            this.radioButtonDisplayChangedCompleteDevice.Name = "radioButtonDisplayChangedCompleteDevice";
            this.radioButtonDisplayChangedCompleteDevice.TabStop = true;
            this.radioButtonDisplayChangedCompleteDevice.UseVisualStyleBackColor = true;
            // 
            // FormOption
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDisplayChanged);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBoxCSVExport);
            this.Controls.Add(this.groupBoxTemperatureUnit);
            this.Controls.Add(this.groupBoxMessages);
            this.Controls.Add(this.groupBoxLayouts);
            this.Controls.Add(this.groupBoxDetected);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOption_FormClosed);
            this.Load += new System.EventHandler(this.FormOption_Load);
            this.Shown += new System.EventHandler(this.FormOption_Shown);
            this.groupBoxDetected.ResumeLayout(false);
            this.groupBoxDetected.PerformLayout();
            this.groupBoxLayouts.ResumeLayout(false);
            this.groupBoxLayouts.PerformLayout();
            this.groupBoxMessages.ResumeLayout(false);
            this.groupBoxTemperatureUnit.ResumeLayout(false);
            this.groupBoxTemperatureUnit.PerformLayout();
            this.groupBoxCSVExport.ResumeLayout(false);
            this.panelValue.ResumeLayout(false);
            this.panelValue.PerformLayout();
            this.panelDecimal.ResumeLayout(false);
            this.panelDecimal.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxDisplayChanged.ResumeLayout(false);
            this.groupBoxDisplayChanged.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// buttonOK carries DialogResult.OK, so the form closes after this handler has saved the
        /// settings. buttonCancel has no click handler, so cancelling writes nothing back.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            EarnDialog();
        }

        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            EarnDialog();
        }

        /// <summary>
        /// Filling happens on Shown, which runs after Load, so each time the dialog is shown it
        /// reflects the current configuration.
        /// </summary>
        private void FormOption_Shown(object sender, System.EventArgs e)
        {
            FillDialog(true);
        }

        private void textBoxPaletteDirectory_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Lays each checkbox out directly after its neighbour with a 5 pixel gap. For example, a
        /// video checkbox whose Right is 120 puts the snapshot checkbox's Left at 125.
        /// </summary>
        private void FormOption_Load(object sender, System.EventArgs e)
        {                                                  
            checkBoxSaveLayoutsToSnapshot.Location = new Point(checkBoxSaveLayoutsToVideo.Right + 5, checkBoxSaveLayoutsToVideo.Top);
            checkBoxTrigSaveLayouts.Location = new Point(checkBoxSaveLayoutsToSnapshot.Right + 5, checkBoxSaveLayoutsToSnapshot.Top);
            checkBoxMsgLoadConfigFromSnapshot.Location = new Point(checkBoxMsgLoadConfigFromVideo.Right + 5, checkBoxMsgLoadConfigFromVideo.Top);
            if (IsDebug == false)
            {
                groupBoxDetected.Visible = false;
            }

            #region Location

            ////////////////////////////////////////////////
            // Dialog- / Window - Position
            //
            if (Appl != null)
            {

				// (-1,-1) is the fallback passed along with the stored position. A result with
				// negative X leaves the designer's start position in effect.
				Point OptDlgLoc = new Point(-1,-1);
				OptDlgLoc = global::Program.GetVisibleLocation(Appl.Main.OptDlgLoc,OptDlgLoc);
 
				if(OptDlgLoc.X >= 0)
				{
					// Manual start position is needed for the assigned Location to take effect
					// when the form opens.
					StartPosition = FormStartPosition.Manual;
					Location = OptDlgLoc;
				}
            }
			//
			// Dialog- / Window - Position
			////////////////////////////////////////////////

            #endregion
        }

        /// <summary>
        /// Saves the dialog position on every close, whether the user pressed OK or Cancel.
        /// </summary>
        private void FormOption_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {


            #region Location


            ////////////////////////////////////////////////
            // Dialog- / Window - Position
            //
            {
                Point location = Location;
				Appl.Main.OptDlgLoc = location;
            }
			//
			// Dialog- / Window - Position
			////////////////////////////////////////////////

            #endregion
        }
    }
}
