/*
 * Edits the remote-device part of the application config and can scan an IP range for hosts. When
 * the form is shown, FillDialog copies Appl.RemoteDev into the controls; the OK button calls
 * EarnDialog to write them back. A scan creates an ImagerRemoteDevice.Device, and that device's
 * callback queues each result onto the UI thread. There OnPing builds status texts and adds hosts
 * to the list. A 300 ms timer copies those texts into labels and ends the session by disposing the
 * device. While PingRemoteDev is non-null, Enabling swaps in the scan controls and disables OK and
 * Cancel, and FormClosing refuses to close.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Net;
using DordeLio.Helper;
using DordeLio.ConfigAppl;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using ImagerRemoteDevice;

namespace DordeLio
{
    public partial class FormRemoteDevice : FormImagerOptions
    {
        #region MembersControls
        #endregion

        #region Members
        private TDordeLioFilterGraph ImagerFG;
        private DordeLio.ConfigAppl.Config Appl;
        private DordeLio.ConfigConf.Config Conf;

        /// <summary>
        /// Set by the stop button; the device callback returns false once it is set, and the timer
        /// resets it when the session ends.
        /// </summary>
        private System.Boolean StopPing;
        /// <summary>
        /// Set only when a scan finishes without a stop request; OnPing ignores callbacks once it
        /// is true, and a new scan clears it.
        /// </summary>
        private System.Boolean PingReady;
        private System.Boolean IsDebug;
        /// <summary>
        /// Counts timer ticks since stop was pressed, so the session is forced to end even if the
        /// device never reports that it is idle.
        /// </summary>
        private System.Int32 StopPingCounter;

        /// <summary>
        /// Non-null exactly while a scan session is active; Enabling and the timer both key off
        /// this.
        /// </summary>
        private ImagerRemoteDevice.Device PingRemoteDev;
        private Int32 Hosts;
        /// <summary>
        /// Trimmed, semicolon-separated name fragments from the filter box, matched
        /// case-insensitively against host names.
        /// </summary>
        private System.String[] Filters;
        /// <summary>
        /// Status texts written by OnPing and UpdatePingData and shown by the timer, so the labels
        /// refresh at most once per tick.
        /// </summary>
        private String PingAddressText;
        private String PingOpenText;
        private String PingReadyText;
        #endregion

        #region Constructor
        public FormRemoteDevice(DordeLio.ConfigAppl.Config appl, DordeLio.ConfigConf.Config conf, TDordeLioFilterGraph imagerFG, System.Boolean isDebug)
            : base()
        {
            // If any step below throws, the finally block disposes the half-built form and the
            // exception still propagates.
            System.Boolean constructed = false;
            try
            {
                Appl = appl;
                Conf = conf;
                ImagerFG = imagerFG;

                this.InitializeComponent();

                PingReady = false;
                StopPing = false;
                StopPingCounter = 0;
                PingRemoteDev = null;

                labelPingRequestsOpen1.Text = "";
                labelPingRequestsReady1.Text = "";

                // Each value label is placed 2 pixels right of its caption, so the layout follows
                // whatever caption widths the resources give.
                labelCurrAddress1.Left = labelCurrAddress.Right + 2;
                labelPingRequestsOpen.Left = labelPingRequests.Right + 2;
                labelPingRequestsReady.Left = labelPingRequests.Right + 2;
                // Both value labels share the column after the wider caption; for example, right
                // edges of 120 and 135 put both values at 137.
                Int32 H1;
                if (System.Convert.ToInt32(labelPingRequestsOpen.Right) > System.Convert.ToInt32(labelPingRequestsReady.Right))
                {
                    H1 = System.Convert.ToInt32(labelPingRequestsOpen.Right);
                }
                else
                {
                    H1 = System.Convert.ToInt32(labelPingRequestsReady.Right);
                }
                labelPingRequestsOpen1.Left = H1 + 2;
                labelPingRequestsReady1.Left = labelPingRequestsOpen1.Left;

                labelHosts1.Left = labelHosts.Right + 2;

                // The filter box keeps its right edge W1 but starts at the later of checkbox right
                // + 2 and the To box's left. For example, W1 300, checkbox right 150 and To left
                // 140 give left 152 and width 148.
                Int32 W1 = System.Convert.ToInt32(this.textBoxPingFilter.Right);
                Int32 H2;
                if ((System.Convert.ToInt32(this.checkBoxPingFilter.Right) + 2) > System.Convert.ToInt32(this.textBoxPingToAddr.Left))
                {
                    H2 = System.Convert.ToInt32(this.checkBoxPingFilter.Right) + 2;
                }
                else
                {
                    H2 = System.Convert.ToInt32(this.textBoxPingToAddr.Left);
                }
                this.textBoxPingFilter.Left = H2;
                this.textBoxPingFilter.Width = W1 - this.textBoxPingFilter.Left;

                this.buttonCopyToClipboard.Visible = isDebug;
                IsDebug = isDebug;

                // With no scan running, this sets the idle layout before the form is first shown.
                this.Enabling();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The finally block makes sure the base form is disposed even if disposing components
        /// (which holds the timer) throws.
        /// </summary>
        protected override void Dispose(System.Boolean disposing)
        {
            if(disposing)
            {
                try
                {
                    if(null != this.components)
                     {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
             {
                base.Dispose(false);
            }
        }
        #endregion

        #region Common function
        /// <summary>
        /// Derives every enable and visibility state from two inputs: the enable checkbox and
        /// whether a scan session exists. Call it again after either one changes.
        /// </summary>
        protected void Enabling()
        {
            Boolean enableIt;
            Boolean enableUpdateState = this.checkBoxEnableRemoteDevice.Checked;

            // location group
            this.groupBoxAddr.Enabled = enableUpdateState;
            this.groupBoxPorts.Enabled = enableUpdateState;

            // ping
            this.groupBoxDetectDevices.Enabled = enableUpdateState;
            this.groupBoxFrameReducer.Enabled = enableUpdateState;
            this.groupBoxHosts.Enabled = enableUpdateState;
            // True while a scan session is active.
            enableIt = (PingRemoteDev == null) ? false : true;

            this.buttonPingHosts.Visible = (!enableIt);
            this.buttonStopPing.Visible = (enableIt);
            this.labelCurrAddress.Visible = (enableIt);
            this.labelCurrAddress1.Visible = (enableIt);
            this.labelPingRequests.Visible = (enableIt);
            this.labelPingRequestsOpen.Visible = (enableIt);
            this.labelPingRequestsReady.Visible = (enableIt);
            this.labelPingRequestsOpen1.Visible = (enableIt);
            this.labelPingRequestsReady1.Visible = (enableIt);
            this.progressBarPing.Visible = (enableIt);
            this.labelPushPing.Visible = (!enableIt);

            // OK, Cancel and the enable box are blocked during a scan so settings can't be
            // committed mid-scan; FormClosing reads buttonCancel.Enabled to refuse closing.
            this.buttonOK.Enabled = (!enableIt);
            this.buttonCancel.Enabled = (!enableIt);
            this.checkBoxEnableRemoteDevice.Enabled = (!enableIt);

            if (false == enableIt)
            {
                this.labelCurrAddress1.Text = "";
                this.labelPingRequestsOpen1.Text = "";
                this.labelPingRequestsReady1.Text = "";
            }
            this.ControlBox = (false == enableIt) ? true : false;

            this.textBoxPingFilter.Enabled = this.checkBoxPingFilter.Checked;
            // Repaints right away, since this can run inside handlers that do more work before
            // returning.
            this.Update();
        }

        /// <summary>
        /// Shows the application config in the dialog. A reduce mode the list does not offer shows
        /// as its last entry.
        /// </summary>
        protected override void FillDialog(System.Boolean First)
        {
            DordeLio.ConfigAppl.RemoteDeviceSection rd = this.Appl.RemoteDev;

            this.checkBoxEnableRemoteDevice.Checked = rd.Enable;
            this.textBoxAddr.Text = rd.IPAddr;
            this.textBoxPingFromAddr.Text = rd.PingFrom;
            this.textBoxPingToAddr.Text = rd.PingTo;
            this.checkBoxPingFilter.Checked = rd.UseFilter;
            this.textBoxPingFilter.Text = rd.Filter;
            SetNumericUpDown(numericUpDownPortControl, rd.PortControl);
            SetNumericUpDown(numericUpDownPortFrames, rd.PortFrames);
            // For example, a stored mode of 7 with five items selects index 4.
            this.comboBoxReduceMode.SelectedIndex = System.Math.Min((Int32)rd.RemoteReducing.Mode, this.comboBoxReduceMode.Items.Count - 1);
            SetNumericUpDown_RoundDouble(numericUpDownFramerate, rd.RemoteReducing.Framerate);
            this.Enabling();
        }

        /// <summary>
        /// Writes the controls back into Appl.RemoteDev; called from the OK click before the dialog
        /// closes.
        /// </summary>
        protected void EarnDialog()
        {
            String add;
            Boolean present;
            DordeLio.ConfigAppl.RemoteDeviceSection rd = this.Appl.RemoteDev;
            
            rd.Enable = this.checkBoxEnableRemoteDevice.Checked;
            rd.IPAddr = this.textBoxAddr.Text;
            rd.PingFrom = this.textBoxPingFromAddr.Text;
            rd.PingTo = this.textBoxPingToAddr.Text;
            rd.UseFilter = this.checkBoxPingFilter.Checked;
            rd.Filter = this.textBoxPingFilter.Text;

                // The port boxes have a Maximum of 65535, so the value fits in UInt16.
                UInt16 H1 = System.Convert.ToUInt16(numericUpDownPortControl.Value);
                rd.PortControl = H1;
                UInt16 H2 = System.Convert.ToUInt16(numericUpDownPortFrames.Value);
                rd.PortFrames = H2;

                // If the address box holds a dotted number, that trimmed form replaces the raw
                // text and is added to the MRU list once. Otherwise IPAddr keeps the raw text and
                // the list is left unchanged.
                add = TrimHostIP(this.textBoxAddr.Text);
                if (!String.IsNullOrEmpty(add))
                {
                    rd.IPAddr = add;
                    present = false;
                    if (null != rd.MRUList)
                    {
                        Int32 H3;
                        for (H3 = 0; H3 < rd.MRUList.Length; H3 += 1)
                        {
                            if (rd.MRUList[H3] == rd.IPAddr)
                            {
                                present = true;
                            }
                        }
                        if (false == present)
                        {
                            // Array.Resize makes a new array one slot longer and stores it back
                            // into the field through ref.
                            System.Array.Resize<System.String>(ref rd.MRUList, rd.MRUList.Length + 1);
                            rd.MRUList[rd.MRUList.Length - 1] = add;
                        }
                    }
                    else
                    {
                        System.String[] aList = new System.String[1];
                        rd.MRUList = aList;
                        aList[0] = add;
                    }
                }

                // The combo index maps directly to the ReduceMode value, the reverse of
                // FillDialog.
                rd.RemoteReducing.Mode = (ReduceMode)this.comboBoxReduceMode.SelectedIndex;
                // Convert.ToInt16 rounds the decimal to a whole number.
                Int16 H4 = System.Convert.ToInt16(numericUpDownFramerate.Value);
                rd.RemoteReducing.Framerate = H4;
        }

        protected String Report(String reportString, Boolean report)
        {
            return reportString;
        }

        protected System.String TrimHostIP(System.String str)
        {
            int start;
            int end = str.IndexOf('.');

            // No dot, or a dot as the first character, yields an empty string.
            if (end < 1)
            {
                return "";
            }

            // The character just before the first dot is taken as part of the address; the
            // result is checked for digits and dots only before it is returned.
            start = end - 1;
            // The walk back stops at index 0 so IsDigit is never asked for index -1.
            if (start > 0)
            {
                while (char.IsDigit(str, start - 1))
                {
                    --start;
                    if (0 >= start) break;
                }
            }
            // Three dots in total are needed; with fewer, the result is empty.
            end = str.IndexOf('.', end + 1);
            if (end < 0)
            {
                return "";
            }
            end = str.IndexOf('.', end + 1);
            if (end < 0)
            {
                return "";
            }
            // The end moves past the third dot and then over its trailing digits, stopping at the
            // end of the string or at the first non-digit.
            end += 1;
            if (end < str.Length)
            {
                while (char.IsDigit(str, end))
                {
                    ++end;
                    if (end >= str.Length) break;
                }
            }
            System.String result = str.Substring(start, end - start);
            // Anything but digits and dots rejects the whole result; for example, "a.b.c.d" yields
            // "a.b.c." here and returns "".
            foreach (char c in result)
            {
                if (!char.IsDigit(c) && ('.' != c))
                {
                    return "";
                }
            }
            return (result);
        }

        /// <summary>
        /// Runs on the UI thread, via OnPing. Open = TxCount - RxCount; for example, Rx 30 of Total
        /// 254 formats as "30/254 (11.8%)".
        /// </summary>
        protected void UpdatePingData(ImagerRemoteDevice.PingStatusData Stat)
        {
            double ratio;

            PingOpenText = System.String.Format("{0}", Stat.TxCount - Stat.RxCount);
            {
                Int32 H1 = System.Convert.ToInt32(Stat.TotalCount);
                // A zero total shows 0% instead of dividing by zero.
                if (0 != H1)
                {
                    ratio = (double)Stat.RxCount * 100 / (double)H1;
                }
                else
                {
                    ratio = 0;
                }
                PingReadyText = System.String.Format("{0}/{1} ({2:F1}%)", Stat.RxCount, H1, ratio);

                // When the total changes, the bar restarts at 0 with the new total as its Maximum.
                if (Stat.TotalCount != this.progressBarPing.Maximum)
                {
                    this.progressBarPing.Value = 0;
                    this.progressBarPing.Maximum = System.Convert.ToInt32(Stat.TotalCount);
                }
            }
            {
                Int32 H1 = System.Convert.ToInt32(Stat.RxCount);
                // ProgressBar.Value throws outside Minimum..Maximum, so larger counts are skipped.
                if (H1 <= this.progressBarPing.Maximum)
                {
                    this.progressBarPing.Value = H1;
                }
            }
        }
        #endregion

        #region GUI support function

        #region InitializeComponent
        /// <summary>
        /// Owns the timer, so Dispose stops it together with the form.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Looked up by OnPing and the stop handler for the display texts they add.
        /// </summary>
        public ResourceManager rm;
        private Label labelPingToAddr;
        private Label labelPingFromAddr;
        private Label labelCurrAddress;
        private Button buttonPingHosts;
        private TextBox textBoxPingToAddr;
        private TextBox textBoxPingFromAddr;
        private Label labelHosts;
        private ListBox listBoxHosts;
        private Button buttonCancel;
        private Button buttonOK;
        private CheckBox checkBoxEnableRemoteDevice;
        private TextBox textBoxAddr;
        private GroupBox groupBoxFrameReducer;
        private Label labelReduceMode;
        private ComboBox comboBoxReduceMode;
        private NumericUpDown numericUpDownFramerate;
        private Label labelFramerateUnit;
        private Timer timerCheckReady;
        private Button buttonStopPing;
        private Label labelPingRequests;
        private Button buttonCopyToClipboard;
        private GroupBox groupBoxDetectDevices;
        private Label labelPingRequestsOpen;
        private Label labelPingRequestsReady;
        private Label labelPingRequestsOpen1;
        private Label labelPingRequestsReady1;
        private Label labelCurrAddress1;
        private Label labelPushPing;
        private Label labelHosts1;
        private CheckBox checkBoxPingFilter;
        private TextBox textBoxPingFilter;
        private ProgressBar progressBarPing;
        private Label labelPortControl;
        private Label labelPortFrames;
        private NumericUpDown numericUpDownPortFrames;
        private NumericUpDown numericUpDownPortControl;
        private GroupBox groupBoxPorts;
        private GroupBox groupBoxAddr;
        private GroupBox groupBoxHosts;
        private Panel panel1;

        /// <summary>
        /// Control texts, sizes and positions come from the form's resources; the five combo items
        /// must stay in ReduceMode order, because the index is cast directly to that enum.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRemoteDevice));
            this.labelPingToAddr = new System.Windows.Forms.Label();
            this.labelPingFromAddr = new System.Windows.Forms.Label();
            this.labelCurrAddress = new System.Windows.Forms.Label();
            this.buttonPingHosts = new System.Windows.Forms.Button();
            this.textBoxPingToAddr = new System.Windows.Forms.TextBox();
            this.textBoxPingFromAddr = new System.Windows.Forms.TextBox();
            this.labelHosts = new System.Windows.Forms.Label();
            this.listBoxHosts = new System.Windows.Forms.ListBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxEnableRemoteDevice = new System.Windows.Forms.CheckBox();
            this.textBoxAddr = new System.Windows.Forms.TextBox();
            this.groupBoxFrameReducer = new System.Windows.Forms.GroupBox();
            this.labelReduceMode = new System.Windows.Forms.Label();
            this.comboBoxReduceMode = new System.Windows.Forms.ComboBox();
            this.numericUpDownFramerate = new System.Windows.Forms.NumericUpDown();
            this.labelFramerateUnit = new System.Windows.Forms.Label();
            this.timerCheckReady = new System.Windows.Forms.Timer(this.components);
            this.buttonStopPing = new System.Windows.Forms.Button();
            this.labelPingRequests = new System.Windows.Forms.Label();
            this.buttonCopyToClipboard = new System.Windows.Forms.Button();
            this.groupBoxDetectDevices = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelPushPing = new System.Windows.Forms.Label();
            this.labelPingRequestsOpen1 = new System.Windows.Forms.Label();
            this.labelPingRequestsReady = new System.Windows.Forms.Label();
            this.labelPingRequestsOpen = new System.Windows.Forms.Label();
            this.labelCurrAddress1 = new System.Windows.Forms.Label();
            this.labelPingRequestsReady1 = new System.Windows.Forms.Label();
            this.checkBoxPingFilter = new System.Windows.Forms.CheckBox();
            this.textBoxPingFilter = new System.Windows.Forms.TextBox();
            this.labelHosts1 = new System.Windows.Forms.Label();
            this.progressBarPing = new System.Windows.Forms.ProgressBar();
            this.labelPortControl = new System.Windows.Forms.Label();
            this.labelPortFrames = new System.Windows.Forms.Label();
            this.numericUpDownPortFrames = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPortControl = new System.Windows.Forms.NumericUpDown();
            this.groupBoxPorts = new System.Windows.Forms.GroupBox();
            this.groupBoxAddr = new System.Windows.Forms.GroupBox();
            this.groupBoxHosts = new System.Windows.Forms.GroupBox();
            this.groupBoxFrameReducer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFramerate)).BeginInit();
            this.groupBoxDetectDevices.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortFrames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortControl)).BeginInit();
            this.groupBoxPorts.SuspendLayout();
            this.groupBoxAddr.SuspendLayout();
            this.groupBoxHosts.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPingToAddr
            // 
            resources.ApplyResources(this.labelPingToAddr, "labelPingToAddr");
            this.labelPingToAddr.Name = "labelPingToAddr";
            // 
            // labelPingFromAddr
            // 
            resources.ApplyResources(this.labelPingFromAddr, "labelPingFromAddr");
            this.labelPingFromAddr.Name = "labelPingFromAddr";
            // 
            // labelCurrAddress
            // 
            resources.ApplyResources(this.labelCurrAddress, "labelCurrAddress");
            this.labelCurrAddress.Name = "labelCurrAddress";
            // 
            // buttonPingHosts
            // 
            resources.ApplyResources(this.buttonPingHosts, "buttonPingHosts");
            this.buttonPingHosts.Name = "buttonPingHosts";
            this.buttonPingHosts.UseVisualStyleBackColor = true;
            this.buttonPingHosts.Click += new System.EventHandler(this.buttonPingHosts_Click);
            // 
            // textBoxPingToAddr
            // 
            resources.ApplyResources(this.textBoxPingToAddr, "textBoxPingToAddr");
            this.textBoxPingToAddr.Name = "textBoxPingToAddr";
            // 
            // textBoxPingFromAddr
            // 
            resources.ApplyResources(this.textBoxPingFromAddr, "textBoxPingFromAddr");
            this.textBoxPingFromAddr.Name = "textBoxPingFromAddr";
            // 
            // labelHosts
            // 
            resources.ApplyResources(this.labelHosts, "labelHosts");
            this.labelHosts.Name = "labelHosts";
            // 
            // listBoxHosts
            // 
            resources.ApplyResources(this.listBoxHosts, "listBoxHosts");
            this.listBoxHosts.FormattingEnabled = true;
            this.listBoxHosts.Name = "listBoxHosts";
            this.listBoxHosts.SelectedIndexChanged += new System.EventHandler(this.listBoxHosts_SelectedIndexChanged);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxEnableRemoteDevice
            // 
            resources.ApplyResources(this.checkBoxEnableRemoteDevice, "checkBoxEnableRemoteDevice");
            this.checkBoxEnableRemoteDevice.Name = "checkBoxEnableRemoteDevice";
            this.checkBoxEnableRemoteDevice.UseVisualStyleBackColor = true;
            this.checkBoxEnableRemoteDevice.CheckedChanged += new System.EventHandler(this.checkBoxEnableRemoteDevice_CheckedChanged);
            // 
            // textBoxAddr
            // 
            resources.ApplyResources(this.textBoxAddr, "textBoxAddr");
            this.textBoxAddr.Name = "textBoxAddr";
            // 
            // groupBoxFrameReducer
            // 
            this.groupBoxFrameReducer.Controls.Add(this.labelReduceMode);
            this.groupBoxFrameReducer.Controls.Add(this.comboBoxReduceMode);
            this.groupBoxFrameReducer.Controls.Add(this.numericUpDownFramerate);
            this.groupBoxFrameReducer.Controls.Add(this.labelFramerateUnit);
            resources.ApplyResources(this.groupBoxFrameReducer, "groupBoxFrameReducer");
            this.groupBoxFrameReducer.Name = "groupBoxFrameReducer";
            this.groupBoxFrameReducer.TabStop = false;
            // 
            // labelReduceMode
            // 
            resources.ApplyResources(this.labelReduceMode, "labelReduceMode");
            this.labelReduceMode.Name = "labelReduceMode";
            // 
            // comboBoxReduceMode
            // 
            this.comboBoxReduceMode.FormattingEnabled = true;
            this.comboBoxReduceMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxReduceMode.Items"),
            resources.GetString("comboBoxReduceMode.Items1"),
            resources.GetString("comboBoxReduceMode.Items2"),
            resources.GetString("comboBoxReduceMode.Items3"),
            resources.GetString("comboBoxReduceMode.Items4")});
            resources.ApplyResources(this.comboBoxReduceMode, "comboBoxReduceMode");
            this.comboBoxReduceMode.Name = "comboBoxReduceMode";
            // 
            // numericUpDownFramerate
            // 
            resources.ApplyResources(this.numericUpDownFramerate, "numericUpDownFramerate");
            this.numericUpDownFramerate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFramerate.Name = "numericUpDownFramerate";
            this.numericUpDownFramerate.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // labelFramerateUnit
            // 
            resources.ApplyResources(this.labelFramerateUnit, "labelFramerateUnit");
            this.labelFramerateUnit.Name = "labelFramerateUnit";
            // 
            // timerCheckReady
            // 
            this.timerCheckReady.Interval = 300;
            this.timerCheckReady.Tick += new System.EventHandler(this.timerCheckReady_Tick);
            // 
            // buttonStopPing
            // 
            resources.ApplyResources(this.buttonStopPing, "buttonStopPing");
            this.buttonStopPing.Name = "buttonStopPing";
            this.buttonStopPing.UseVisualStyleBackColor = true;
            this.buttonStopPing.Click += new System.EventHandler(this.buttonStopPing_Click);
            // 
            // labelPingRequests
            // 
            resources.ApplyResources(this.labelPingRequests, "labelPingRequests");
            this.labelPingRequests.Name = "labelPingRequests";
            // 
            // buttonCopyToClipboard
            // 
            resources.ApplyResources(this.buttonCopyToClipboard, "buttonCopyToClipboard");
            this.buttonCopyToClipboard.Name = "buttonCopyToClipboard";
            this.buttonCopyToClipboard.UseVisualStyleBackColor = true;
            this.buttonCopyToClipboard.Click += new System.EventHandler(this.buttonCopyToClipboard_Click);
            // 
            // groupBoxDetectDevices
            // 
            this.groupBoxDetectDevices.Controls.Add(this.panel1);
            this.groupBoxDetectDevices.Controls.Add(this.checkBoxPingFilter);
            this.groupBoxDetectDevices.Controls.Add(this.labelPingFromAddr);
            this.groupBoxDetectDevices.Controls.Add(this.textBoxPingFromAddr);
            this.groupBoxDetectDevices.Controls.Add(this.textBoxPingFilter);
            this.groupBoxDetectDevices.Controls.Add(this.textBoxPingToAddr);
            this.groupBoxDetectDevices.Controls.Add(this.buttonPingHosts);
            this.groupBoxDetectDevices.Controls.Add(this.labelPingToAddr);
            this.groupBoxDetectDevices.Controls.Add(this.buttonStopPing);
            resources.ApplyResources(this.groupBoxDetectDevices, "groupBoxDetectDevices");
            this.groupBoxDetectDevices.Name = "groupBoxDetectDevices";
            this.groupBoxDetectDevices.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelPushPing);
            this.panel1.Controls.Add(this.labelPingRequestsOpen1);
            this.panel1.Controls.Add(this.labelPingRequestsReady);
            this.panel1.Controls.Add(this.labelPingRequestsOpen);
            this.panel1.Controls.Add(this.labelCurrAddress1);
            this.panel1.Controls.Add(this.labelPingRequestsReady1);
            this.panel1.Controls.Add(this.labelPingRequests);
            this.panel1.Controls.Add(this.labelCurrAddress);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // labelPushPing
            // 
            resources.ApplyResources(this.labelPushPing, "labelPushPing");
            this.labelPushPing.Name = "labelPushPing";
            // 
            // labelPingRequestsOpen1
            // 
            resources.ApplyResources(this.labelPingRequestsOpen1, "labelPingRequestsOpen1");
            this.labelPingRequestsOpen1.Name = "labelPingRequestsOpen1";
            // 
            // labelPingRequestsReady
            // 
            resources.ApplyResources(this.labelPingRequestsReady, "labelPingRequestsReady");
            this.labelPingRequestsReady.Name = "labelPingRequestsReady";
            // 
            // labelPingRequestsOpen
            // 
            resources.ApplyResources(this.labelPingRequestsOpen, "labelPingRequestsOpen");
            this.labelPingRequestsOpen.Name = "labelPingRequestsOpen";
            // 
            // labelCurrAddress1
            // 
            resources.ApplyResources(this.labelCurrAddress1, "labelCurrAddress1");
            this.labelCurrAddress1.Name = "labelCurrAddress1";
            // 
            // labelPingRequestsReady1
            // 
            resources.ApplyResources(this.labelPingRequestsReady1, "labelPingRequestsReady1");
            this.labelPingRequestsReady1.Name = "labelPingRequestsReady1";
            // 
            // checkBoxPingFilter
            // 
            resources.ApplyResources(this.checkBoxPingFilter, "checkBoxPingFilter");
            this.checkBoxPingFilter.Name = "checkBoxPingFilter";
            this.checkBoxPingFilter.UseVisualStyleBackColor = true;
            this.checkBoxPingFilter.CheckedChanged += new System.EventHandler(this.checkBoxPingFilter_CheckedChanged);
            // 
            // textBoxPingFilter
            // 
            resources.ApplyResources(this.textBoxPingFilter, "textBoxPingFilter");
            this.textBoxPingFilter.Name = "textBoxPingFilter";
            // 
            // labelHosts1
            // 
            resources.ApplyResources(this.labelHosts1, "labelHosts1");
            this.labelHosts1.Name = "labelHosts1";
            // 
            // progressBarPing
            // 
            resources.ApplyResources(this.progressBarPing, "progressBarPing");
            this.progressBarPing.Name = "progressBarPing";
            this.progressBarPing.Value = 50;
            // 
            // labelPortControl
            // 
            resources.ApplyResources(this.labelPortControl, "labelPortControl");
            this.labelPortControl.Name = "labelPortControl";
            // 
            // labelPortFrames
            // 
            resources.ApplyResources(this.labelPortFrames, "labelPortFrames");
            this.labelPortFrames.Name = "labelPortFrames";
            // 
            // numericUpDownPortFrames
            // 
            resources.ApplyResources(this.numericUpDownPortFrames, "numericUpDownPortFrames");
            this.numericUpDownPortFrames.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownPortFrames.Name = "numericUpDownPortFrames";
            // 
            // numericUpDownPortControl
            // 
            resources.ApplyResources(this.numericUpDownPortControl, "numericUpDownPortControl");
            this.numericUpDownPortControl.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownPortControl.Name = "numericUpDownPortControl";
            // 
            // groupBoxPorts
            // 
            this.groupBoxPorts.Controls.Add(this.labelPortControl);
            this.groupBoxPorts.Controls.Add(this.numericUpDownPortControl);
            this.groupBoxPorts.Controls.Add(this.labelPortFrames);
            this.groupBoxPorts.Controls.Add(this.numericUpDownPortFrames);
            resources.ApplyResources(this.groupBoxPorts, "groupBoxPorts");
            this.groupBoxPorts.Name = "groupBoxPorts";
            this.groupBoxPorts.TabStop = false;
            // 
            // groupBoxAddr
            // 
            this.groupBoxAddr.Controls.Add(this.textBoxAddr);
            resources.ApplyResources(this.groupBoxAddr, "groupBoxAddr");
            this.groupBoxAddr.Name = "groupBoxAddr";
            this.groupBoxAddr.TabStop = false;
            // 
            // groupBoxHosts
            // 
            resources.ApplyResources(this.groupBoxHosts, "groupBoxHosts");
            this.groupBoxHosts.Controls.Add(this.labelHosts);
            this.groupBoxHosts.Controls.Add(this.labelHosts1);
            this.groupBoxHosts.Controls.Add(this.progressBarPing);
            this.groupBoxHosts.Controls.Add(this.buttonCopyToClipboard);
            this.groupBoxHosts.Controls.Add(this.listBoxHosts);
            this.groupBoxHosts.Name = "groupBoxHosts";
            this.groupBoxHosts.TabStop = false;
            // 
            // FormRemoteDevice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxHosts);
            this.Controls.Add(this.groupBoxAddr);
            this.Controls.Add(this.groupBoxPorts);
            this.Controls.Add(this.groupBoxDetectDevices);
            this.Controls.Add(this.groupBoxFrameReducer);
            this.Controls.Add(this.checkBoxEnableRemoteDevice);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRemoteDevice";
            this.Shown += new System.EventHandler(this.FormRemoteDevice_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRemoteDevice_FormClosing);
            this.groupBoxFrameReducer.ResumeLayout(false);
            this.groupBoxFrameReducer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFramerate)).EndInit();
            this.groupBoxDetectDevices.ResumeLayout(false);
            this.groupBoxDetectDevices.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortFrames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortControl)).EndInit();
            this.groupBoxPorts.ResumeLayout(false);
            this.groupBoxPorts.PerformLayout();
            this.groupBoxAddr.ResumeLayout(false);
            this.groupBoxAddr.PerformLayout();
            this.groupBoxHosts.ResumeLayout(false);
            this.groupBoxHosts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Control Event Handler
        /// <summary>
        /// Starts a scan session: prepares filters, resets state, creates the device and starts the
        /// timer that will end the session.
        /// </summary>
        private void buttonPingHosts_Click(object sender, EventArgs e)
        {
            String[] part;
            System.Net.IPAddress From = null;
            System.Net.IPAddress To = null;

            // setup
            part = this.textBoxPingFilter.Text.Split(';');
            Filters = part;
            for (Int32 H1 = 0; H1 < part.Length; H1 += 1)
            {
                char[] onlySpace = new char[]{ ' ' };
                Filters[H1] = Filters[H1].Trim(onlySpace);
            }
            // Trailing empty entries are dropped while more than one remains; for example, "cam;
            // dev;" becomes ["cam","dev"]. A lone empty filter stays, and Contains("") matches
            // every host name.
            while (null != Filters)
            {
                if (Filters.Length < 2)
                {
                    break;
                }
                if (0 == Filters[Filters.Length - 1].Length)
                {
                    System.Array.Resize<System.String>(ref Filters, Filters.Length - 1);
                    continue;
                }
                break;
            }

            PingAddressText = "";
            PingOpenText = "";
            PingReadyText = "";
            PingReady = false;
            StopPing = false;
            StopPingCounter = 0;
            // The bar gets a provisional range of 100 until UpdatePingData learns the real total.
            this.progressBarPing.Value = this.progressBarPing.Minimum;
            this.progressBarPing.Maximum = this.progressBarPing.Minimum + 100;
            // A fresh device is used for each session and is disposed by the timer when the
            // session ends.
            PingRemoteDev = new ImagerRemoteDevice.Device();
            PingRemoteDev.OnPing += new ImagerRemoteDevice.OnPingEventHandler(this.FormRemoteDevice_OnPing);

            // PingRemoteDev is now set, so this switches to the scan layout.
            this.Enabling();

            // action
			if( System.Net.IPAddress.TryParse(this.textBoxPingFromAddr.Text, out From) )
			{
				if( System.Net.IPAddress.TryParse(this.textBoxPingToAddr.Text, out To) )
				{
					PingRemoteDev.GetIPs(From, To);
					
					this.listBoxHosts.Items.Clear();
					Hosts = 0;
					this.labelHosts1.Text = Hosts.ToString();
				}
			}
            // Runs whether or not the addresses parsed; the session then ends when the timer sees
            // the device status as finished.
            this.timerCheckReady.Enabled = true;
        }

        /// <summary>
        /// Only raises the flag; the callback starts returning false, and the timer forces the end
        /// after about 5 seconds.
        /// </summary>
        private void buttonStopPing_Click(object sender, EventArgs e)
        {
            StopPing = true;
            this.labelCurrAddress.Text = this.rm.GetString("Str_PingStopping") + " ...";
            this.Update();
        }

        /// <summary>
        /// Invoked by the device: it queues the event onto the form's thread with BeginInvoke so
        /// only OnPing touches controls, and it tells the device at once whether to continue (true
        /// until stop).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private System.Boolean FormRemoteDevice_OnPing(object sender, ImagerRemoteDevice.IPState ipstate, System.Net.IPAddress address, System.String hostname, System.Int64 RoundtripTime, ImagerRemoteDevice.PingStatusData pingStatusData)
        {
            this.BeginInvoke(new ImagerRemoteDevice.OnPingEventHandler(this.OnPing), 
                        new object[]{ sender, ipstate, address, hostname, RoundtripTime, pingStatusData });
            return (false == this.StopPing) ? true : false;
        }

        /// <summary>
        /// Ignores callbacks after a stop, after normal completion or after the device is released;
        /// those return false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private System.Boolean OnPing(object sender, ImagerRemoteDevice.IPState ipstate, System.Net.IPAddress address, System.String hostname, System.Int64 RoundtripTime, ImagerRemoteDevice.PingStatusData pingStatusData)
        {
            String hostText;
            if ((false == this.StopPing) && (false == PingReady) && (null != PingRemoteDev))
             {
                this.PingAddressText = address.ToString();
                switch (ipstate)
                 {
                        case ImagerRemoteDevice.IPState.IP_ADDRESS_CANCELED:
                            this.PingAddressText += " " + this.rm.GetString("Str_PingCanceled");
                            break;

                        case ImagerRemoteDevice.IPState.IP_ERROR:
                            this.PingAddressText += " " + this.rm.GetString("Str_PingError");
                            break;

                        case ImagerRemoteDevice.IPState.IP_NO_RESPONSE:
                            this.PingAddressText += " " + this.rm.GetString("Str_PingNoResponse");
                            break;

                        case ImagerRemoteDevice.IPState.IP_SUCCESS:
                        default:
                            // Success and any unknown state both go here. With the filter on, a
                            // host is listed only if its name contains one fragment,
                            // case-insensitively; a null name never matches.
                            Boolean match = true;
                            if(this.checkBoxPingFilter.Checked && null != this.Filters)
                             {
                                match = false;
                                for (System.Int32 H1 = 0; H1 < Filters.Length; H1 += 1)
                                {
                                    System.String filter = Filters[H1];
                                    if(null != hostname)
                                    {
                                        if (true == (hostname.ToLower().Contains(filter.ToLower())))
                                        {
                                            match = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (true == match)
                            {
                                // The line starts with the address so TrimHostIP can recover it
                                // when the item is selected.
                                hostText = System.String.Format("{0} ({1}) ({2}:{3}{4})", address.ToString(), (null != hostname) ? hostname : "---", this.rm.GetString("Str_PingRoundTime"), RoundtripTime, this.rm.GetString("Str_UnitMilliSeconds"));
                                this.listBoxHosts.Items.Add(hostText);
                                // Scrolls so the newest host stays in view.
                                this.listBoxHosts.TopIndex = this.listBoxHosts.Items.Count - 1;
                                Hosts += 1;
                            }
                            // The current-address text says found even when the filter kept the
                            // host out of the list.
                            this.PingAddressText += " " + this.rm.GetString("Str_PingFound");
                            break;
                    }
                UpdatePingData(pingStatusData);
                return true;
            }
            return false;
        }

        void FormRemoteDevice_Shown(object sender, System.EventArgs e)
        {
            FillDialog(true);
        }

        void buttonOK_Click(object sender, System.EventArgs e)
        {
            EarnDialog();
        }

        /// <summary>
        /// Selecting a host copies its address into the address box; the box gets an empty string
        /// if no address can be cut out.
        /// </summary>
        void listBoxHosts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listBoxHosts.SelectedIndex >= 0)
            {
                this.textBoxAddr.Text = TrimHostIP(this.listBoxHosts.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Acts only during a scan session, when the ping button is hidden.
        /// </summary>
        private void timerCheckReady_Tick(object sender, EventArgs e)
        {
            if (null != this.PingRemoteDev)
            {
                if (false == this.buttonPingHosts.Visible)
                {
                    ImagerRemoteDevice.PingStatusData Stat = PingRemoteDev.PingStatus;

                    this.labelCurrAddress.Text = this.PingAddressText;
                    this.labelPingRequestsOpen1.Text = this.PingOpenText;
                    this.labelPingRequestsReady1.Text = this.PingReadyText;
                    this.labelHosts1.Text = this.Hosts.ToString();
                    if (true == StopPing)
                    {
                        ++StopPingCounter;
                    }
                    // Ends the session when the device is idle with no open requests, or after
                    // stop once the counter passes 5000 / 300 = 16, that is on the 17th tick,
                    // about 5.1 s.
                    if (((false == Stat.IsRunning) && (1 > (Stat.TxCount - Stat.RxCount))) || (StopPingCounter > (5000 / timerCheckReady.Interval)))
                    {
                        this.timerCheckReady.Enabled = false;
                        // Only a normal end sets PingReady; after a stop, debug mode shows the
                        // tick count.
                        if (false == StopPing)
                         {
                            this.PingReady = true;
                        }
                        else
                         {
                            if (this.IsDebug)
                            {
                                this.labelCurrAddress.Text += "(" + StopPingCounter + ")";
                            }
                        }
                        this.StopPing = false;
                        // Unsubscribing, disposing and clearing the field make Enabling restore
                        // the idle layout and make OnPing reject any callbacks still queued.
                        PingRemoteDev.OnPing -= new ImagerRemoteDevice.OnPingEventHandler(this.FormRemoteDevice_OnPing);
                        if (null != PingRemoteDev)
                        {
                            PingRemoteDev.Dispose();
                        }
                        PingRemoteDev = null;
                        this.Enabling();
                    }
                }
            }
        }

        /// <summary>
        /// Joins all list lines with CRLF; an empty list leaves the clipboard untouched.
        /// </summary>
        private void buttonCopyToClipboard_Click(object sender, EventArgs e)
        {
            System.String allItems = "";
            for (Int32 H1 = 0; H1 < this.listBoxHosts.Items.Count; H1 += 1)
            {
                allItems += this.listBoxHosts.Items[H1] + "\r\n";
            }

            if (allItems.Length > 0)
            {
                Clipboard.SetText(allItems);
            }
        }
        
        /// <summary>
        /// Refuses to close while Cancel is disabled, which is exactly while a scan runs.
        /// </summary>
        private void FormRemoteDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = (false == this.buttonCancel.Enabled) ? true : false;
        }

        /// <summary>
        /// Re-run so the filter box follows its checkbox.
        /// </summary>
        private void checkBoxPingFilter_CheckedChanged(object sender, EventArgs e)
        {
            this.Enabling();
        }

        /// <summary>
        /// Re-run so the setting groups follow the enable box.
        /// </summary>
        private void checkBoxEnableRemoteDevice_CheckedChanged(object sender, EventArgs e)
        {
            this.Enabling();
        }
        #endregion

        #endregion
   }
}
