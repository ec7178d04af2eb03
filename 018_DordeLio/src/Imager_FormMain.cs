/*
 * Holds Windows Forms classes plus a serializable set of firmware path fields. The FormMain part
 * reacts to menu, mouse-wheel and device events, moves temperature-mode changes onto the UI thread
 * and hands work to other FormMain members. FormHelp shows a given text read-only with a close
 * button. FormLock is a dialog whose buttons set, check, change or remove a password and a locked
 * flag. SetStart runs when the form is shown and chooses the visible controls from those two
 * fields, while the Password property converts between the stored text and a hex form through C
 * and C1.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DordeLio.FilterGraph;

namespace DordeLio
{

    /// <summary>
    /// Plain public fields with no logic; the Serializable attribute lets the runtime serializers
    /// persist instances.
    /// </summary>
    [Serializable()]
    public class FirmwarePath
    {
        public int Hardware;
        public int Firmware;
        public int MinFirmware;
        public int MaxFirmware;
        public string[] Path;
    }

    public partial class FormMain : Form
    {

        #region this

        // Nested Types
        private enum CloseIfFlashingIsReadyMode
        {
            None = 0,
            Asked = 1,
            DoClose = 2
        }

        // Delegates
        public delegate void AddDevicesToMenuAppendEthernetReadyEventHandler(IEnumerator LocalDevicesEnumerator, bool AppendEthernetOnly);

        /// <summary>
        /// The five ConsumerCommandReceiver delegates share one signature (index, command words,
        /// text) but are kept as distinct types.
        /// </summary>
        private delegate void ConsumerCommandReceiver_AsyncScreenCapture(int CommandIndex, uint[] Commands, string Text);

        private delegate void ConsumerCommandReceiver_AsyncSnapshotLoaderProcess(int CommandIndex, uint[] Commands, string Text);

        private delegate void ConsumerCommandReceiver_AsyncSnapshotProcess(int CommandIndex, uint[] Commands, string Text);

        private delegate void ConsumerCommandReceiver_AsyncWebserverProcess(int CommandIndex, uint[] Commands, string Text);

        private delegate void ConsumerCommandReceiver_FastCapture(int CommandIndex, uint[] Commands, string Text);

        private delegate void ConsumerFormCloseFunc();

        public delegate void DeviceKeysEventHandler(ToolIRSightKeys.DevKeys Keys);

        public delegate void EventAutoSkimOperation(AutoSkimOperation operation);

        public delegate void EventError(ushort ImagerError, uint Data);

        public delegate void EventFlagState(FlagState FlagState, double LastTime, int LastCount);

        public delegate void BoolEventHandler(bool val);

        public delegate void delOnLinescanningStarted(ushort ImgIndex, bool AutoStarted);

        public delegate void delOnLinescanningStopped(ushort ImgIndex);

        public delegate void delSnapshotLinescanner();

        public delegate void delString(string msg);

        #endregion

        /// <summary>
        /// Uses the configured serial number only when Conf is non-null, ConnectSerNo is set and
        /// ConnectToSerNo is non-zero, passing true. Otherwise it falls back to Appl.Main.SerialNo
        /// with false. The result always goes through AfterChooseDevices before it is returned, so
        /// that step runs on success and on failure.
        /// </summary>
        private bool ChooseLocalDevices()
        {
            bool ret;
            if (this.Conf != null && this.Conf.Settings.ConnectSerNo && this.Conf.Settings.ConnectToSerNo != 0ul)
            {
                ret = ChooseLocalDevices(this.Conf.Settings.ConnectToSerNo, true);
            }
            else
            {
                ret = ChooseLocalDevices(this.Appl.Main.SerialNo, false);
            }

            AfterChooseDevices(ret);

            return ret;
        }

        private void MouseWheelFunc(object sender, MouseEventArgs e)
        {
            // 120 is the Windows wheel delta for one notch. With 3 scroll lines, a Delta of 120
            // lowers MouseWheelPosition by 3 and a Delta of -120 raises it by 3. Integer division
            // drops partial steps, so Delta 20 gives 60 / 120 = 0.
            MouseWheelPosition -= e.Delta * SystemInformation.MouseWheelScrollLines / 120;
        }

        private void MouseWheelFunc_FormFullscreen(object sender, MouseEventArgs e)
        {
            // Same arithmetic as MouseWheelFunc; both handlers write the one shared
            // MouseWheelPosition.
            MouseWheelPosition -= e.Delta * SystemInformation.MouseWheelScrollLines / 120;
        }

        private void OnTemperatureModeChanged(ushort ImgIndex, bool TemperatureMode)
        {
            // The notification may arrive off the UI thread. BeginInvoke queues this same method
            // with the same arguments on the form's thread and returns at once, and the else
            // branch then does the work there.
            if (base.InvokeRequired)
            {
                BeginInvoke(new OnTemperatureModeChangedEventHandler(this.OnTemperatureModeChanged), new object[] { ImgIndex, TemperatureMode });
            }
            else
            {
                IsInTemperatureMode = TemperatureMode;

                VideoCanvasIR canvasIR = this.videoCanvasIR[0];
                if (canvasIR != null)
                {
                    canvasIR.TemperatureMode = TemperatureMode;
                }

                TimedRenewFlag(1);

                // Acts only on the change from temperature mode to non-temperature mode, judged
                // against LastTemperatureMode from the previous call, so repeated false
                // notifications skip it. InitCali runs only if the download check left Cali null.
                if (!TemperatureMode && LastTemperatureMode)
                {
                    CheckCaliFilesAndDownload(false, !DownloadCaliFromDevice);

                    if (Cali == null)
                    {
                        InitCali(false, false, false);
                    }
                }

                // Must be stored after the transition check above, or that check would compare the
                // new value with itself.
                LastTemperatureMode = TemperatureMode;

                // The configuration change is not reported while the layout mismatch dialog is
                // open.
                if (!LayoutMismatchDialogVisible)
                {
                    ConfigChanged(this, false, false);
                }

            }
        }

        private void ContextMenuItem_ShowVisualizer_Click(object sender, EventArgs e)
        {
            // Toggles between 0 and 1, and any non-zero mode, not only 1, goes back to 0. The new
            // value is sent to filter graph indexes 0 and 1, then Enabling refreshes the controls.
            if (this.Conf.Measuring.DisplayOverVideo.IncludeExcludeAreaVisualizerMode == 0)
            {
                this.Conf.Measuring.DisplayOverVideo.IncludeExcludeAreaVisualizerMode = 1;
            }
            else
            {
                this.Conf.Measuring.DisplayOverVideo.IncludeExcludeAreaVisualizerMode = 0;
            }
            ImagerFG.SetVisualizerMode(0, Conf.Measuring.DisplayOverVideo.IncludeExcludeAreaVisualizerMode);
            ImagerFG.SetVisualizerMode(1, Conf.Measuring.DisplayOverVideo.IncludeExcludeAreaVisualizerMode);

            Enabling();
        }

        private void ContextMenuStrip_VideoPanelOpening( object sender, System.ComponentModel.CancelEventArgs e )
        {
            Handle_ContextMenuStrip_VideoPanelOpening();
        }

        private void ContextMenuItem_ExportasCSV_Click(object sender, EventArgs e)
        {
            HandleMeasureArea_save_asCSVTask();
        }

        private void MenuItem_Device_SetConfig_Click(object sender, EventArgs e)
        {
            SetConfigToDevice(false);
        }

        private void MenuItem_Device_GetConfig_Click(object sender, EventArgs e)
        {
            GetConfigFromDevice();
        }

        private void MenuItem_Device_EnableEthernet_Click(object sender, EventArgs e)
        {
            // The flag is flipped first so the branches below see the new value. Turning Ethernet
            // on appends Ethernet devices to the menu. Turning it off drops the connection only
            // when the current serial number is an Ethernet device and a graph is built.
            this.Appl.EthernetDev.Enable = !this.Appl.EthernetDev.Enable;
            if (this.Appl.EthernetDev.Enable)
            {
                AddDevicesToMenu(true);
            }
            else if (ImagerFG.IsEthernetDeviceBySerialNumber(ImagerFG.Serialnumber) && ImagerFG.IsAnyGraphBuilt)
            {
                DeviceLost();
            }
            Enabling();

        }

        private void updatePIXConnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The running assembly's version string and the two corporate URLs are passed to the
            // update dialog, which is shown modally over this form.
            Assembly codeBase = Assembly.GetExecutingAssembly();
            AssemblyName thisVersion = codeBase.GetName();
            Corporate.CorporateInfo corpInfo = new Corporate.CorporateInfo();
            Form formUpdate = new NorviVo.UpdateDialog(thisVersion.Version.ToString(), corpInfo.URLdownload, corpInfo.URLabout);
            formUpdate.ShowDialog(this);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // base.Dispose sits in finally so the base form is disposed even if DisposeComponents
            // throws. The finalizer path (disposing false) does not touch managed components.
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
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
    }


    public class FormHelp : System.Windows.Forms.Form
    {

        private System.Windows.Forms.Button buttonClose;

        private System.Windows.Forms.TextBox textBoxHelp;

        private System.ComponentModel.Container components;

        public FormHelp(string text)
        {
            // If InitializeComponent or the text assignment throws, the flag stays false and the
            // finally block disposes the half-built form before the exception propagates.
            bool bInitContructorSucceeded = false;

            try
            {
                this.InitializeComponent();
                this.textBoxHelp.Text = text;

                bInitContructorSucceeded = true;
            }
            finally
            {
                if (!bInitContructorSucceeded)
                {
                    base.Dispose(true);
                }
            }

        }

        #region this

        private void DisposeComponents()
        {
            // Disposing the designer container disposes each component added to it; the field is
            // null when none were added.
            System.ComponentModel.Container container = this.components;
            if (container != null)
            {
                ((IDisposable)container).Dispose();
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHelp));
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBoxHelp = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // textBoxHelp
            // 
            resources.ApplyResources(this.textBoxHelp, "textBoxHelp");
            this.textBoxHelp.Name = "textBoxHelp";
            this.textBoxHelp.ReadOnly = true;
            // 
            // FormHelp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxHelp);
            this.Controls.Add(this.buttonClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHelp";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // Same pattern as FormMain.Dispose: the base form is disposed in finally even if
            // component disposal fails.
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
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

    }

    public class FormLock : Form
    {

        /// <summary>
        /// Holds the plain entered text, not the hex form; null means no password is set. The
        /// buttons compare typed text directly against this field.
        /// </summary>
        protected string password;

        /// <summary>
        /// Set by Lock and cleared by Remove, Change and a correct Unlock. SetStart reads it
        /// together with password to choose the layout.
        /// </summary>
        protected bool locked;

        private System.Windows.Forms.Label labelLock;

        private System.Windows.Forms.Label labelLockRepeat;

        private System.Windows.Forms.TextBox textBoxPassword;

        private System.Windows.Forms.TextBox textBoxPasswordRepeat;

        private System.Windows.Forms.Button buttonHide;

        private System.Windows.Forms.Label labelUnlock;

        private System.Windows.Forms.Button buttonCancel;

        private System.Windows.Forms.Button buttonLock;

        private System.Windows.Forms.Label labelWrong;

        private System.Windows.Forms.Button buttonUnlock;

        private System.Windows.Forms.Button buttonRemove;

        private System.Windows.Forms.Button buttonChange;

        private System.Windows.Forms.Label labelLockSimple;

        private System.ComponentModel.Container components;

        public FormLock()
        {
            bool bInitContructorSucceeded = false;

            try
            {
                this.InitializeComponent();

                bInitContructorSucceeded = true;
            }
            finally
            {
                if (!bInitContructorSucceeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The getter returns C(password), the hex form, and the setter runs C1 to rebuild plain
        /// text from a hex string. Callers therefore save and restore the hex form while the
        /// buttons work on plain text. A null passes through both directions unchanged.
        /// </summary>
        public string Password
        {
            get
            {
                return C(this.password);
            }
            set
            {
                this.password = C1(value);
            }
        }

        public bool Locked
        {
            get
            {
                return this.locked;
            }
            set
            {
                this.locked = value;
            }
        }

        #region this

        private void DisposeComponents()
        {
            System.ComponentModel.Container container = this.components;
            if (container != null)
            {
                ((IDisposable)container).Dispose();
            }
        }

        /// <summary>
        /// Turns s into an upper-case hex string. The buffer length f is 30 for texts up to 30
        /// characters, otherwise the length capped at 254, so short texts are padded. For example,
        /// "abc" gives f = 30, a 31-byte buffer and 62 hex digits. buf[0] holds the text length,
        /// followed by each character XORed with its index times 23, then filler bytes computed
        /// from the index alone.
        /// </summary>
        protected string C(string s)
        {
            if (s == null)
            {
                return s;
            }
            byte j;
            byte[] buf;
            byte f;
            byte n;
            byte k;
            byte num;
            string hex = "";
            int i;
            int l;
            // Reduces to: longer than 30 gives min(length, 254), otherwise 30.
            if (s.Length >= 254 || s.Length > 30)
            {
                if (s.Length < 254)
                {
                    l = s.Length;
                }
                else
                {
                    l = 254;
                }
            }
            else
            {
                l = 30;
            }
            f = (byte)l;
            buf = new byte[f + 1];
            if (s.Length < 254)
            {
                i = s.Length;
            }
            else
            {
                i = 254;
            }
            buf[0] = (byte)i;
            j = 0;
            if (0 < s.Length)
            {
                do
                {
                    // The cast keeps only the low byte of each character.
                    buf[j + 1] = (byte)(s[j] ^ j * 23u);
                    j = (byte)(j + 1u);
                }
                while (j < s.Length);
            }
            if (j < f)
            {
                do
                {
                    buf[j + 1] = (byte)(j * 23u ^ j);
                    j = (byte)(j + 1u);
                }
                while (j < f);
            }
            j = 0;
            n = f;
            // j walks forward from 0 and n backward from f, since adding 255 to a byte subtracts
            // 1. Each output byte takes the low four bits of buf[j], reversed, as its high nibble,
            // and the high four bits of buf[n], reversed, as its low nibble. Every hex pair
            // therefore mixes a front position with its mirrored back position.
            do
            {
                k = buf[j];
                num = buf[n];
                hex = hex + String.Format("{0:X2}", (byte)((((((k & 0x1) * 4 + (k & 0x2)) * 4 + (k & 0x4)) * 4) + (k & 0x8)) * 2 + ((num >> 1) & 0x8) + ((num >> 5) & 0x2) + ((num >> 3) & 0x4) + (num >> 7)));
                j = (byte)(j + 1u);
                n = (byte)(n + 255u);
            }
            while (j <= f);
            return hex;
        }

        /// <summary>
        /// Undoes C. It parses s two hex digits at a time into len = s.Length / 2 bytes, so an odd
        /// final digit is ignored and a pair that fails to parse becomes 0. It then applies the
        /// same nibble mixing with the roles swapped (k from the back, num from the front), which
        /// restores each original buffer byte in place.
        /// </summary>
        protected string C1(string s)
        {
            if (s == null)
            {
                return s;
            }
            byte j;
            byte len = (byte)(s.Length >> 1);
            byte k, num;
            byte i;
            byte[] buf = new byte[len];
            j = 0x0;
            byte o;
            byte j1 = 0x0;
            if (0 < len)
            {
                do
                {
                    ushort parsed;
                    ushort.TryParse(s.Substring(0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out parsed);
                    buf[j] = (byte)parsed;
                    s = s.Remove(0, 0x2);
                    j = (byte)(j + 0x1u);
                }
                while (j < len);
            }
            s = "";
            i = (byte)(len - 0x1u);
            j = 0x0;
            if (0 < len)
            {
                do
                {
                    k = buf[i];
                    num = buf[j];
                    o = (byte)((((((k & 0x1) * 4 + (k & 0x2)) * 4 + (k & 0x4)) * 4) + (k & 0x8)) * 2 + ((num >> 1) & 0x8) + ((num >> 5) & 0x2) + ((num >> 3) & 0x4) + (num >> 7));
                    // Position 0 gives the stored text length j1, and each later position j
                    // removes the (j - 1) * 23 mask. For a non-empty text the loop stops after
                    // character j1, before the padding. For example, decoding C("abc") gives j1 =
                    // 3 and returns three characters.
                    if (j == 0x0)
                    {
                        j1 = o;
                    }
                    else
                    {
                        s = s + new string((char)(byte)((j * 0x17 - 0x17) ^ o), 0x1);
                        if (j == j1)
                        {
                            break;
                        }
                    }
                    j = (byte)(j + 0x1u);
                    i = (byte)(i + 255u);
                }
                while (j < len);
            }
            return s;
        }

        /// <summary>
        /// Clears the entry, shows the wrong-password label and disables Lock. Typing again hides
        /// the label through textBoxPassword_TextChanged.
        /// </summary>
        protected void IsWrong()
        {
            this.textBoxPassword.Text = "";
            this.labelWrong.Visible = true;
            this.buttonLock.Enabled = false;
        }

        /// <summary>
        /// a means unlocked and b means unlocked with a password set. Unlocked with no password
        /// shows both entry boxes and their labels for a new password. Unlocked with a password
        /// shows only the simple lock label and enables Lock, Remove and Change without typing.
        /// Locked shows Unlock, which stays disabled until text is typed.
        /// </summary>
        protected void SetStart()
        {
            bool a, b;
            bool isPassword = (this.password != null);
            a = (this.locked == false);
            byte v_;
            if (a && isPassword)
            {
                v_ = 1;
            }
            else
            {
                v_ = 0;
            }
            b = (v_ != 0);
            this.buttonLock.Visible = a;
            this.buttonUnlock.Visible = !a;
            this.labelUnlock.Visible = !a;
            this.buttonRemove.Visible = isPassword;
            this.buttonChange.Visible = isPassword;
            this.labelLockSimple.Visible = b;
            this.textBoxPassword.Visible = !b;
            this.buttonHide.Visible = !b;
            if (a && !isPassword)
            {
                v_ = 1;
            }
            else
            {
                v_ = 0;
            }
            this.labelLock.Visible = (v_ != 0);
            if (a && !isPassword)
            {
                v_ = 1;
            }
            else
            {
                v_ = 0;
            }
            this.labelLockRepeat.Visible = (v_ != 0);
            if (a && !isPassword)
            {
                v_ = 1;
            }
            else
            {
                v_ = 0;
            }
            this.textBoxPasswordRepeat.Visible = (v_ != 0);
            this.labelWrong.Visible = false;
            this.buttonUnlock.Enabled = false;
            this.buttonLock.Enabled = b;
            this.buttonRemove.Enabled = b;
            this.buttonChange.Enabled = b;
            this.textBoxPassword.Focus();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLock));
            this.labelLock = new System.Windows.Forms.Label();
            this.labelLockRepeat = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxPasswordRepeat = new System.Windows.Forms.TextBox();
            this.buttonHide = new System.Windows.Forms.Button();
            this.labelUnlock = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonLock = new System.Windows.Forms.Button();
            this.labelWrong = new System.Windows.Forms.Label();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonChange = new System.Windows.Forms.Button();
            this.labelLockSimple = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelLock
            // 
            resources.ApplyResources(this.labelLock, "labelLock");
            this.labelLock.Name = "labelLock";
            // 
            // labelLockRepeat
            // 
            resources.ApplyResources(this.labelLockRepeat, "labelLockRepeat");
            this.labelLockRepeat.Name = "labelLockRepeat";
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // textBoxPasswordRepeat
            // 
            resources.ApplyResources(this.textBoxPasswordRepeat, "textBoxPasswordRepeat");
            this.textBoxPasswordRepeat.Name = "textBoxPasswordRepeat";
            this.textBoxPasswordRepeat.TextChanged += new System.EventHandler(this.textBoxPasswordRepeat_TextChanged);
            // 
            // buttonHide
            // 
            resources.ApplyResources(this.buttonHide, "buttonHide");
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.UseVisualStyleBackColor = true;
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // labelUnlock
            // 
            resources.ApplyResources(this.labelUnlock, "labelUnlock");
            this.labelUnlock.Name = "labelUnlock";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonLock
            // 
            this.buttonLock.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonLock, "buttonLock");
            this.buttonLock.Name = "buttonLock";
            this.buttonLock.UseVisualStyleBackColor = true;
            this.buttonLock.Click += new System.EventHandler(this.buttonLock_Click);
            // 
            // labelWrong
            // 
            resources.ApplyResources(this.labelWrong, "labelWrong");
            this.labelWrong.Name = "labelWrong";
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonChange
            // 
            resources.ApplyResources(this.buttonChange, "buttonChange");
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // labelLockSimple
            // 
            resources.ApplyResources(this.labelLockSimple, "labelLockSimple");
            this.labelLockSimple.Name = "labelLockSimple";
            // 
            // FormLock
            // 
            this.AcceptButton = this.buttonUnlock;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelLockSimple);
            this.Controls.Add(this.labelWrong);
            this.Controls.Add(this.buttonChange);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonUnlock);
            this.Controls.Add(this.buttonLock);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHide);
            this.Controls.Add(this.textBoxPasswordRepeat);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelLockRepeat);
            this.Controls.Add(this.labelUnlock);
            this.Controls.Add(this.labelLock);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLock";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FormLock_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void buttonHide_Click(object sender, System.EventArgs e)
        {
            // The null character means text is shown in clear; both boxes switch together between
            // that and '*'.
            if (this.textBoxPassword.PasswordChar == '\0')
            {
                this.textBoxPassword.PasswordChar = '*';
                this.textBoxPasswordRepeat.PasswordChar = '*';
            }
            else
            {
                this.textBoxPassword.PasswordChar = '\0';
                this.textBoxPasswordRepeat.PasswordChar = '\0';
            }
        }

        /// <summary>
        /// With a password set and the form unlocked, Lock only sets the flag and ignores the
        /// boxes. Otherwise the two entries must match, and the first becomes the new password. The
        /// button's OK result closes a modal dialog.
        /// </summary>
        private void buttonLock_Click(object sender, System.EventArgs e)
        {
            if (this.password != null && this.locked == false)
            {
                this.locked = true;
            }
            else if (this.textBoxPassword.Text != null && this.textBoxPasswordRepeat.Text != null && this.textBoxPassword.Text == this.textBoxPasswordRepeat.Text)
            {
                this.password = this.textBoxPassword.Text;
                this.locked = true;
            }
        }

        private void buttonUnlock_Click(object sender, System.EventArgs e)
        {
            // Compares the typed text with the stored plain password. On a mismatch the dialog
            // stays open because textBoxPassword_TextChanged has set this button's DialogResult to
            // None.
            if (this.textBoxPassword.Text == this.password)
            {
                this.locked = false;
            }
            else
            {
                IsWrong();
            }
        }

        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            string password = this.password;
            // Passes without typing when unlocked with a password set, or when the typed text
            // matches; && binds tighter than ||.
            if (password != null && this.locked == false || this.textBoxPassword.Text == password)
            {
                this.password = null;
                this.locked = false;
            }
            else
            {
                IsWrong();
            }
        }

        private void buttonChange_Click(object sender, System.EventArgs e)
        {
            string password = this.password;
            // Clears the password, then SetStart switches the form to the two-box layout for a new
            // one. This button has no DialogResult, so the dialog stays open.
            if (password != null && this.locked == false || this.textBoxPassword.Text == password)
            {
                this.password = null;
                this.locked = false;
                this.textBoxPassword.Text = "";
                SetStart();
            }
            else
            {
                IsWrong();
            }
        }

        private void textBoxPassword_TextChanged(object sender, System.EventArgs e)
        {
            this.labelWrong.Visible = false;
            byte v_;
            if (this.buttonUnlock.Visible)
            {
                if (this.textBoxPassword.Text != null && this.textBoxPassword.Text.Length != 0)
                {
                    v_ = 1;
                }
                else
                {
                    v_ = 0;
                }
                this.buttonUnlock.Enabled = (v_ != 0);
                // Only a matching entry yields OK, so Unlock closes a modal dialog only when the
                // password is right. Remove copies the same result.
                this.buttonUnlock.DialogResult = (this.textBoxPassword.Text == this.password) ? DialogResult.OK : DialogResult.None;
                this.buttonRemove.Enabled = this.buttonUnlock.Enabled;
                this.buttonRemove.DialogResult = this.buttonUnlock.DialogResult;
                this.buttonChange.Enabled = this.buttonUnlock.Enabled;
            }
            if (this.buttonLock.Visible)
            {
                if (this.textBoxPassword.Text != null && this.textBoxPasswordRepeat.Text != null && this.textBoxPassword.Text == this.textBoxPasswordRepeat.Text)
                {
                    v_ = 1;
                }
                else
                {
                    v_ = 0;
                }
                this.buttonLock.Enabled = (v_ != 0);
            }
        }

        private void textBoxPasswordRepeat_TextChanged(object sender, System.EventArgs e)
        {
            this.labelWrong.Visible = false;
            if (this.buttonUnlock.Visible)
            {
                this.buttonUnlock.Enabled = true;
                this.buttonRemove.Enabled = true;
                this.buttonChange.Enabled = true;
            }
            // Same match rule as in textBoxPassword_TextChanged, checked again from the second
            // box.
            if (this.buttonLock.Visible)
            {
                byte v_;
                if (this.textBoxPassword.Text != null && this.textBoxPasswordRepeat.Text != null && this.textBoxPassword.Text == this.textBoxPasswordRepeat.Text)
                {
                    v_ = 1;
                }
                else
                {
                    v_ = 0;
                }
                this.buttonLock.Enabled = (v_ != 0);
            }
        }

        /// <summary>
        /// SetStart runs on Shown rather than in the constructor, so Password and Locked values set
        /// after construction decide the layout.
        /// </summary>
        private void FormLock_Shown(object sender, System.EventArgs e)
        {
            SetStart();
        }

        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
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
    }

}
