/*
 * A modal dialog that edits the merger device configuration held in Data.Device.Conf.
 * FormConfigMerger_Load copies that configuration into the controls, converting temperatures to
 * Fahrenheit when asked, and lines the controls up after their localized sizes are known. Most
 * change handlers then write straight back into Conf and raise one of three events so the owner
 * can react. The start options and the offset alarm settings are written only when OK is clicked.
 * Enabling decides which controls are usable from EnableControls and the Adjust, DetectMargin and
 * Sync checkboxes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DordeLio.Merger
{
    /// <summary>
    /// Dialog form whose controls mirror fields of Data.Device.Conf; temperatures in Conf are
    /// Celsius and are converted only for display when Fahrenheit is set.
    /// </summary>
    public class FormConfigMerger : Form
    {
        private Label labelAdjustUnit;

        private CheckBox checkBoxAdjustAfterFlag;

        private CheckBox checkBoxKeepAdjust;

        private Label label2;

        private NumericUpDown numericUpDown_AlarmTime;

        private Label labelStartDelay;

        private CheckBox checkBox_EnableOffsetAlarm;

        private CheckBox checkBoxDetectMarginPixels;

        private Label labelAdjustMaxOffsetUnit;

        private Label labelAdjustMaxOffset;

        private NumericUpDown numericUpDownAdjustMaxOffset;

        private GroupBox groupBoxMergerBehavior;

        private CheckBox checkBoxAdjust;

        private NumericUpDown numericUpDownAdjustMaxTemp;

        private NumericUpDown numericUpDownAdjustMinTemp;

        private CheckBox checkBoxSync;

        private CheckBox checkBoxMix;

        private GroupBox groupBoxStartStop;

        private Label labelAdjust;

        private Button buttonOk;

        private Label labelAdjust1;

        private RadioButton radioButtonStartHidden;

        private RadioButton radioButtonStartMinimized;

        private RadioButton radioButtonStartMaximized;

        private RadioButton radioButtonStartNormal;

        private CheckBox checkBoxStart;

        private CheckBox checkBoxStop;

        private Label labelMarginPixelsY;

        private Label labelMarginPixelsX;

        private NumericUpDown numericUpDownMarginPixelsY;

        private NumericUpDown numericUpDownMarginPixelsX;

        private Panel panelSync;

        private RadioButton radioButtonSyncBothEdges;

        private RadioButton radioButtonSyncFallingEdge;

        private RadioButton radioButtonSyncRisingEdge;

        /// <summary>
        /// Backing delegate for OnConfigChanged, raised after the hardware frame sync mode changes.
        /// </summary>
        private MergedImager.OnImagerEventHandler configChangedHandler;

        /// <summary>
        /// Backing delegate for OnPixelsChanged, raised after the mix-edges setting changes.
        /// </summary>
        private MergedImager.OnImagerEventHandler pixelsChangedHandler;

        /// <summary>
        /// Backing delegate for OnAdjustConfigChanged, raised after adjustment or margin settings
        /// change once loading has finished.
        /// </summary>
        private MergedImager._EventHandler adjustConfigChangedHandler;

        /// <summary>
        /// Master enable for the behavior group and the OK button, applied by Enabling(); each
        /// change handler sets it back to true through Enabling(true).
        /// </summary>
        protected bool EnableControls;

        private Label labelStartDelayUnit;

		private NumericUpDown numericUpDownStartDelay;

        /// <summary>
        /// Stays false until FormConfigMerger_Load has filled the controls, so values set during
        /// loading do not raise OnAdjustConfigChanged. The sync and mix handlers do not check it.
        /// </summary>
        private bool Enable_OnAdjustConfigChanged;

        /// <summary>
        /// Shared configuration the dialog reads on load and writes to as the user edits.
        /// </summary>
        private MergerData Data;

        private string ImagerPath;

        /// <summary>
        /// When true, the temperature boxes show Fahrenheit and the handlers convert back to
        /// Celsius before storing.
        /// </summary>
        private bool Fahrenheit;

        /// <summary>
        /// Supplies the localized unit names for the temperature unit labels.
        /// </summary>
        private ResourceManager rm;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Stores the arguments before InitializeComponent, because later handlers and Load read
        /// them. If InitializeComponent throws, flag stays false and the finally block disposes the
        /// half-built form; the exception still propagates to the caller.
        /// </summary>
        public FormConfigMerger(MergerData data, ResourceManager rm, bool fahrenheit)
        {
            bool flag = false;
            try
            {
                Data = data;
                EnableControls = false;
                Enable_OnAdjustConfigChanged = false;
                Fahrenheit = fahrenheit;
                this.rm = rm;
                InitializeComponent();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Sets the master enable flag and then reapplies all enable states with it.
        /// </summary>
        public void Enabling(bool ena)
        {
            EnableControls = ena;
            Enabling();
        }

        /// <summary>
        /// Works in two stages. First every child of the behavior group gets EnableControls. Then
        /// the adjustment controls are set again from checkBoxAdjust alone, so when Adjust is
        /// checked they end up enabled whatever EnableControls was. The margin X/Y boxes need both
        /// Adjust and DetectMargin checked. The sync edge panel follows checkBoxSync, and OK
        /// follows EnableControls.
        /// </summary>
        public void Enabling()
        {
            IEnumerator enumerator = groupBoxMergerBehavior.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control control = (Control)enumerator.Current;
                    control.Enabled = EnableControls;
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    (enumerator as IDisposable).Dispose();
                }
            }
            bool flag = checkBoxAdjust.Checked;
            checkBoxAdjustAfterFlag.Enabled = flag;
            checkBoxKeepAdjust.Enabled = flag;
            numericUpDown_AlarmTime.Enabled = flag;
            checkBox_EnableOffsetAlarm.Enabled = flag;
            numericUpDownAdjustMinTemp.Enabled = flag;
            numericUpDownAdjustMaxTemp.Enabled = flag;
            numericUpDownAdjustMaxOffset.Enabled = flag;
            checkBoxDetectMarginPixels.Enabled = flag;
            // Example: Adjust checked and DetectMargin unchecked leaves both margin boxes disabled
            // while the other adjustment controls stay enabled.
            bool detectMargin = checkBoxDetectMarginPixels.Checked;
            byte b;
            if (flag && detectMargin)
            {
                b = 1;
            }
            else
            {
                b = 0;
            }
            numericUpDownMarginPixelsX.Enabled = b != 0;
            byte b2;
            if (flag && detectMargin)
            {
                b2 = 1;
            }
            else
            {
                b2 = 0;
            }
            numericUpDownMarginPixelsY.Enabled = b2 != 0;
            panelSync.Enabled = checkBoxSync.Checked;
            buttonOk.Enabled = EnableControls;
        }

        /// <summary>
        /// Add and remove lock on the form instance, so handlers attached from different threads do
        /// not lose each other's subscriptions.
        /// </summary>
        public event MergedImager.OnImagerEventHandler OnConfigChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                configChangedHandler = (MergedImager.OnImagerEventHandler)Delegate.Combine(configChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                configChangedHandler = (MergedImager.OnImagerEventHandler)Delegate.Remove(configChangedHandler, value);
            }
        }

        /// <summary>
        /// Copies the delegate to a local so a concurrent remove cannot null it between the check
        /// and the call. With several handlers the multicast call returns the last handler's
        /// result, and with none it returns 0.
        /// </summary>
        [SpecialName]
        protected int raise_OnConfigChanged(int value0)
        {
            MergedImager.OnImagerEventHandler handler = configChangedHandler;
            return (handler != null) ? handler(value0) : 0;
        }

        public event MergedImager.OnImagerEventHandler OnPixelsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                pixelsChangedHandler = (MergedImager.OnImagerEventHandler)Delegate.Combine(pixelsChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                pixelsChangedHandler = (MergedImager.OnImagerEventHandler)Delegate.Remove(pixelsChangedHandler, value);
            }
        }

        /// <summary>
        /// Same pattern as raise_OnConfigChanged, for the pixels delegate.
        /// </summary>
        [SpecialName]
        protected int raise_OnPixelsChanged(int value0)
        {
            MergedImager.OnImagerEventHandler handler = pixelsChangedHandler;
            return (handler != null) ? handler(value0) : 0;
        }

        public event MergedImager._EventHandler OnAdjustConfigChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                adjustConfigChangedHandler = (MergedImager._EventHandler)Delegate.Combine(adjustConfigChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                adjustConfigChangedHandler = (MergedImager._EventHandler)Delegate.Remove(adjustConfigChangedHandler, value);
            }
        }

        /// <summary>
        /// Calls the adjust-config handlers if any are attached; it returns nothing.
        /// </summary>
        [SpecialName]
        protected void raise_OnAdjustConfigChanged()
        {
            MergedImager._EventHandler handler = adjustConfigChangedHandler;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Disposes the designer component container when one exists.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Creates and places every control, pulling sizes, positions and texts from the form's
        /// resources, and wires each control's change event to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormConfigMerger));
            groupBoxMergerBehavior = new GroupBox();
            panelSync = new Panel();
            radioButtonSyncBothEdges = new RadioButton();
            radioButtonSyncFallingEdge = new RadioButton();
            radioButtonSyncRisingEdge = new RadioButton();
            labelMarginPixelsY = new Label();
            labelMarginPixelsX = new Label();
            label2 = new Label();
            labelStartDelay = new Label();
            labelAdjustMaxOffsetUnit = new Label();
            labelAdjustUnit = new Label();
            labelAdjust1 = new Label();
            labelAdjustMaxOffset = new Label();
            labelAdjust = new Label();
            checkBoxKeepAdjust = new CheckBox();
            checkBoxDetectMarginPixels = new CheckBox();
            checkBoxAdjustAfterFlag = new CheckBox();
            checkBoxAdjust = new CheckBox();
            numericUpDownAdjustMaxOffset = new NumericUpDown();
            numericUpDownAdjustMaxTemp = new NumericUpDown();
            numericUpDownAdjustMinTemp = new NumericUpDown();
            checkBoxSync = new CheckBox();
            numericUpDownMarginPixelsY = new NumericUpDown();
            checkBoxMix = new CheckBox();
            numericUpDownMarginPixelsX = new NumericUpDown();
            numericUpDown_AlarmTime = new NumericUpDown();
            checkBox_EnableOffsetAlarm = new CheckBox();
            groupBoxStartStop = new GroupBox();
            radioButtonStartHidden = new RadioButton();
            radioButtonStartMinimized = new RadioButton();
            radioButtonStartMaximized = new RadioButton();
            radioButtonStartNormal = new RadioButton();
            checkBoxStop = new CheckBox();
            checkBoxStart = new CheckBox();
            buttonOk = new Button();
            numericUpDownStartDelay = new NumericUpDown();
            labelStartDelayUnit = new Label();
            groupBoxMergerBehavior.SuspendLayout();
            panelSync.SuspendLayout();
            numericUpDownAdjustMaxOffset.BeginInit();
            numericUpDownAdjustMaxTemp.BeginInit();
            numericUpDownAdjustMinTemp.BeginInit();
            numericUpDownMarginPixelsY.BeginInit();
            numericUpDownMarginPixelsX.BeginInit();
            numericUpDown_AlarmTime.BeginInit();
            groupBoxStartStop.SuspendLayout();
            numericUpDownStartDelay.BeginInit();
            SuspendLayout();
            groupBoxMergerBehavior.Controls.Add(panelSync);
            groupBoxMergerBehavior.Controls.Add(labelMarginPixelsY);
            groupBoxMergerBehavior.Controls.Add(labelMarginPixelsX);
            groupBoxMergerBehavior.Controls.Add(label2);
            groupBoxMergerBehavior.Controls.Add(labelAdjustMaxOffsetUnit);
            groupBoxMergerBehavior.Controls.Add(labelAdjustUnit);
            groupBoxMergerBehavior.Controls.Add(labelAdjust1);
            groupBoxMergerBehavior.Controls.Add(labelAdjustMaxOffset);
            groupBoxMergerBehavior.Controls.Add(labelAdjust);
            groupBoxMergerBehavior.Controls.Add(checkBoxKeepAdjust);
            groupBoxMergerBehavior.Controls.Add(checkBoxDetectMarginPixels);
            groupBoxMergerBehavior.Controls.Add(checkBoxAdjustAfterFlag);
            groupBoxMergerBehavior.Controls.Add(checkBoxAdjust);
            groupBoxMergerBehavior.Controls.Add(numericUpDownAdjustMaxOffset);
            groupBoxMergerBehavior.Controls.Add(numericUpDownAdjustMaxTemp);
            groupBoxMergerBehavior.Controls.Add(numericUpDownAdjustMinTemp);
            groupBoxMergerBehavior.Controls.Add(checkBoxSync);
            groupBoxMergerBehavior.Controls.Add(numericUpDownMarginPixelsY);
            groupBoxMergerBehavior.Controls.Add(checkBoxMix);
            groupBoxMergerBehavior.Controls.Add(numericUpDownMarginPixelsX);
            groupBoxMergerBehavior.Controls.Add(numericUpDown_AlarmTime);
            groupBoxMergerBehavior.Controls.Add(checkBox_EnableOffsetAlarm);
            componentResourceManager.ApplyResources(groupBoxMergerBehavior, "groupBoxMergerBehavior");
            groupBoxMergerBehavior.Name = "groupBoxMergerBehavior";
            groupBoxMergerBehavior.TabStop = false;
            panelSync.Controls.Add(radioButtonSyncBothEdges);
            panelSync.Controls.Add(radioButtonSyncFallingEdge);
            panelSync.Controls.Add(radioButtonSyncRisingEdge);
            componentResourceManager.ApplyResources(panelSync, "panelSync");
            panelSync.Name = "panelSync";
            componentResourceManager.ApplyResources(radioButtonSyncBothEdges, "radioButtonSyncBothEdges");
            radioButtonSyncBothEdges.Name = "radioButtonSyncBothEdges";
            radioButtonSyncBothEdges.TabStop = true;
            radioButtonSyncBothEdges.UseVisualStyleBackColor = true;
            radioButtonSyncBothEdges.CheckedChanged += checkBoxSync_CheckedChanged;
            componentResourceManager.ApplyResources(radioButtonSyncFallingEdge, "radioButtonSyncFallingEdge");
            radioButtonSyncFallingEdge.Name = "radioButtonSyncFallingEdge";
            radioButtonSyncFallingEdge.TabStop = true;
            radioButtonSyncFallingEdge.UseVisualStyleBackColor = true;
            radioButtonSyncFallingEdge.CheckedChanged += checkBoxSync_CheckedChanged;
            componentResourceManager.ApplyResources(radioButtonSyncRisingEdge, "radioButtonSyncRisingEdge");
            radioButtonSyncRisingEdge.Name = "radioButtonSyncRisingEdge";
            radioButtonSyncRisingEdge.TabStop = true;
            radioButtonSyncRisingEdge.UseVisualStyleBackColor = true;
            radioButtonSyncRisingEdge.CheckedChanged += checkBoxSync_CheckedChanged;
            componentResourceManager.ApplyResources(labelMarginPixelsY, "labelMarginPixelsY");
            labelMarginPixelsY.Name = "labelMarginPixelsY";
            componentResourceManager.ApplyResources(labelMarginPixelsX, "labelMarginPixelsX");
            labelMarginPixelsX.Name = "labelMarginPixelsX";
            componentResourceManager.ApplyResources(label2, "label2");
            label2.Name = "label2";
            componentResourceManager.ApplyResources(labelStartDelay, "labelStartDelay");
            labelStartDelay.Name = "labelStartDelay";
            componentResourceManager.ApplyResources(labelAdjustMaxOffsetUnit, "labelAdjustMaxOffsetUnit");
            labelAdjustMaxOffsetUnit.Name = "labelAdjustMaxOffsetUnit";
            componentResourceManager.ApplyResources(labelAdjustUnit, "labelAdjustUnit");
            labelAdjustUnit.Name = "labelAdjustUnit";
            componentResourceManager.ApplyResources(labelAdjust1, "labelAdjust1");
            labelAdjust1.Name = "labelAdjust1";
            componentResourceManager.ApplyResources(labelAdjustMaxOffset, "labelAdjustMaxOffset");
            labelAdjustMaxOffset.Name = "labelAdjustMaxOffset";
            componentResourceManager.ApplyResources(labelAdjust, "labelAdjust");
            labelAdjust.Name = "labelAdjust";
            componentResourceManager.ApplyResources(checkBoxKeepAdjust, "checkBoxKeepAdjust");
            checkBoxKeepAdjust.Name = "checkBoxKeepAdjust";
            checkBoxKeepAdjust.UseVisualStyleBackColor = true;
            checkBoxKeepAdjust.CheckedChanged += checkBoxKeepAdjust_CheckedChanged;
            componentResourceManager.ApplyResources(checkBoxDetectMarginPixels, "checkBoxDetectMarginPixels");
            checkBoxDetectMarginPixels.Name = "checkBoxDetectMarginPixels";
            checkBoxDetectMarginPixels.UseVisualStyleBackColor = true;
            checkBoxDetectMarginPixels.CheckedChanged += checkBoxDetectMarginPixels_CheckedChanged;
            componentResourceManager.ApplyResources(checkBoxAdjustAfterFlag, "checkBoxAdjustAfterFlag");
            checkBoxAdjustAfterFlag.Name = "checkBoxAdjustAfterFlag";
            checkBoxAdjustAfterFlag.UseVisualStyleBackColor = true;
            checkBoxAdjustAfterFlag.CheckedChanged += checkBoxAdjustAfterFlag_CheckedChanged;
            componentResourceManager.ApplyResources(checkBoxAdjust, "checkBoxAdjust");
            checkBoxAdjust.Name = "checkBoxAdjust";
            checkBoxAdjust.UseVisualStyleBackColor = true;
            checkBoxAdjust.CheckedChanged += checkBoxAdjust_CheckedChanged;
            numericUpDownAdjustMaxOffset.DecimalPlaces = 1;
            numericUpDownAdjustMaxOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            componentResourceManager.ApplyResources(numericUpDownAdjustMaxOffset, "numericUpDownAdjustMaxOffset");
            numericUpDownAdjustMaxOffset.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numericUpDownAdjustMaxOffset.Name = "numericUpDownAdjustMaxOffset";
            numericUpDownAdjustMaxOffset.Value = new decimal(new int[] { 50, 0, 0, 0 });
            numericUpDownAdjustMaxOffset.ValueChanged += numericUpDownAdjustMaxOffset_ValueChanged;
            numericUpDownAdjustMaxTemp.DecimalPlaces = 1;
            numericUpDownAdjustMaxTemp.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            componentResourceManager.ApplyResources(numericUpDownAdjustMaxTemp, "numericUpDownAdjustMaxTemp");
            numericUpDownAdjustMaxTemp.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            numericUpDownAdjustMaxTemp.Minimum = new decimal(new int[] { 50, 0, 0, int.MinValue });
            numericUpDownAdjustMaxTemp.Name = "numericUpDownAdjustMaxTemp";
            numericUpDownAdjustMaxTemp.ValueChanged += numericUpDownAdjustMaxTemp_ValueChanged;
            numericUpDownAdjustMinTemp.DecimalPlaces = 1;
            numericUpDownAdjustMinTemp.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            componentResourceManager.ApplyResources(numericUpDownAdjustMinTemp, "numericUpDownAdjustMinTemp");
            numericUpDownAdjustMinTemp.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            numericUpDownAdjustMinTemp.Minimum = new decimal(new int[] { 50, 0, 0, int.MinValue });
            numericUpDownAdjustMinTemp.Name = "numericUpDownAdjustMinTemp";
            numericUpDownAdjustMinTemp.ValueChanged += numericUpDownAdjustMinTemp_ValueChanged;
            componentResourceManager.ApplyResources(checkBoxSync, "checkBoxSync");
            checkBoxSync.Name = "checkBoxSync";
            checkBoxSync.UseVisualStyleBackColor = true;
            checkBoxSync.CheckedChanged += checkBoxSync_CheckedChanged;
            componentResourceManager.ApplyResources(numericUpDownMarginPixelsY, "numericUpDownMarginPixelsY");
            numericUpDownMarginPixelsY.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            numericUpDownMarginPixelsY.Name = "numericUpDownMarginPixelsY";
            numericUpDownMarginPixelsY.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownMarginPixelsY.ValueChanged += numericUpDownMarginPixelsY_ValueChanged;
            componentResourceManager.ApplyResources(checkBoxMix, "checkBoxMix");
            checkBoxMix.Name = "checkBoxMix";
            checkBoxMix.UseVisualStyleBackColor = true;
            checkBoxMix.CheckedChanged += checkBoxMix_CheckedChanged;
            componentResourceManager.ApplyResources(numericUpDownMarginPixelsX, "numericUpDownMarginPixelsX");
            numericUpDownMarginPixelsX.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            numericUpDownMarginPixelsX.Name = "numericUpDownMarginPixelsX";
            numericUpDownMarginPixelsX.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownMarginPixelsX.ValueChanged += numericUpDownMarginPixelsX_ValueChanged;
            componentResourceManager.ApplyResources(numericUpDown_AlarmTime, "numericUpDown_AlarmTime");
            numericUpDown_AlarmTime.Maximum = new decimal(new int[] { 31536000, 0, 0, 0 });
            numericUpDown_AlarmTime.Name = "numericUpDown_AlarmTime";
            numericUpDown_AlarmTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown_AlarmTime.ValueChanged += numericUpDown_AlarmTime_ValueChanged;
            componentResourceManager.ApplyResources(checkBox_EnableOffsetAlarm, "checkBox_EnableOffsetAlarm");
            checkBox_EnableOffsetAlarm.Name = "checkBox_EnableOffsetAlarm";
            checkBox_EnableOffsetAlarm.UseVisualStyleBackColor = true;
            checkBox_EnableOffsetAlarm.CheckedChanged += checkBox_EnableOffsetAlarm_CheckedChanged;
            groupBoxStartStop.Controls.Add(radioButtonStartHidden);
            groupBoxStartStop.Controls.Add(radioButtonStartMinimized);
            groupBoxStartStop.Controls.Add(radioButtonStartMaximized);
            groupBoxStartStop.Controls.Add(labelStartDelayUnit);
            groupBoxStartStop.Controls.Add(radioButtonStartNormal);
            groupBoxStartStop.Controls.Add(labelStartDelay);
            groupBoxStartStop.Controls.Add(checkBoxStop);
            groupBoxStartStop.Controls.Add(checkBoxStart);
            groupBoxStartStop.Controls.Add(numericUpDownStartDelay);
            componentResourceManager.ApplyResources(groupBoxStartStop, "groupBoxStartStop");
            groupBoxStartStop.Name = "groupBoxStartStop";
            groupBoxStartStop.TabStop = false;
            componentResourceManager.ApplyResources(radioButtonStartHidden, "radioButtonStartHidden");
            radioButtonStartHidden.Name = "radioButtonStartHidden";
            radioButtonStartHidden.TabStop = true;
            radioButtonStartHidden.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(radioButtonStartMinimized, "radioButtonStartMinimized");
            radioButtonStartMinimized.Name = "radioButtonStartMinimized";
            radioButtonStartMinimized.TabStop = true;
            radioButtonStartMinimized.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(radioButtonStartMaximized, "radioButtonStartMaximized");
            radioButtonStartMaximized.Name = "radioButtonStartMaximized";
            radioButtonStartMaximized.TabStop = true;
            radioButtonStartMaximized.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(radioButtonStartNormal, "radioButtonStartNormal");
            radioButtonStartNormal.Name = "radioButtonStartNormal";
            radioButtonStartNormal.TabStop = true;
            radioButtonStartNormal.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(checkBoxStop, "checkBoxStop");
            checkBoxStop.Name = "checkBoxStop";
            checkBoxStop.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(checkBoxStart, "checkBoxStart");
            checkBoxStart.Name = "checkBoxStart";
            checkBoxStart.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(buttonOk, "buttonOk");
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Name = "buttonOk";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;
            numericUpDownStartDelay.DecimalPlaces = 1;
            numericUpDownStartDelay.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            componentResourceManager.ApplyResources(numericUpDownStartDelay, "numericUpDownStartDelay");
            numericUpDownStartDelay.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            numericUpDownStartDelay.Name = "numericUpDownStartDelay";
            numericUpDownStartDelay.ValueChanged += numericUpDown_AlarmTime_ValueChanged;
            componentResourceManager.ApplyResources(labelStartDelayUnit, "labelStartDelayUnit");
            labelStartDelayUnit.Name = "labelStartDelayUnit";
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonOk);
            Controls.Add(groupBoxStartStop);
            Controls.Add(groupBoxMergerBehavior);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormConfigMerger";
            Load += FormConfigMerger_Load;
            groupBoxMergerBehavior.ResumeLayout(false);
            groupBoxMergerBehavior.PerformLayout();
            panelSync.ResumeLayout(false);
            panelSync.PerformLayout();
            numericUpDownAdjustMaxOffset.EndInit();
            numericUpDownAdjustMaxTemp.EndInit();
            numericUpDownAdjustMinTemp.EndInit();
            numericUpDownMarginPixelsY.EndInit();
            numericUpDownMarginPixelsX.EndInit();
            numericUpDown_AlarmTime.EndInit();
            groupBoxStartStop.ResumeLayout(false);
            groupBoxStartStop.PerformLayout();
            numericUpDownStartDelay.EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs after the controls exist. Setting Checked and Value here fires the change handlers,
        /// which write the same values back into Conf. Ranges are set before values because
        /// NumericUpDown throws ArgumentOutOfRangeException when Value falls outside
        /// Minimum..Maximum.
        /// </summary>
        private void FormConfigMerger_Load(object sender, EventArgs e)
        {
            checkBoxMix.Checked = Data.Device.Conf.MixEdges;
            MergerHardwareFrameSync hardwareFrameSync = Data.Device.Conf.HardwareFrameSync;
            byte b;
            if (hardwareFrameSync != 0)
            {
                b = 1;
            }
            else
            {
                b = 0;
            }
            // Setting these controls runs checkBoxSync_CheckedChanged while the radio buttons may
            // not match yet, so Conf.HardwareFrameSync can be overwritten in between.
            checkBoxSync.Checked = (b != 0);
            switch (hardwareFrameSync)
            {
                case MergerHardwareFrameSync.OnFallingEdge:
                    radioButtonSyncFallingEdge.Checked = true;
                    break;
                case MergerHardwareFrameSync.OnBothEdges:
                    radioButtonSyncBothEdges.Checked = true;
                    break;
                // Disabled and rising edge both select the rising-edge radio, so turning sync on
                // later defaults to rising edge.
                default:
                    radioButtonSyncRisingEdge.Checked = true;
                    break;
            }
            // Restores the sync mode read at the start, undoing whatever the handlers fired above
            // stored while the controls were only partly set.
            Data.Device.Conf.HardwareFrameSync = hardwareFrameSync;
            checkBoxAdjust.Checked = Data.Device.Conf.Adjust;
            checkBoxDetectMarginPixels.Checked = Data.Device.Conf.DetectMargin;
            numericUpDownMarginPixelsX.Value = new decimal((int)Data.Device.Conf.MarginPixelsX);
            numericUpDownMarginPixelsY.Value = new decimal((int)Data.Device.Conf.MarginPixelsY);
            checkBoxAdjustAfterFlag.Checked = Data.Device.Conf.AdjustAfterFlag;
            checkBoxKeepAdjust.Checked = Data.Device.Conf.KeepAdjustment;
            checkBox_EnableOffsetAlarm.Checked = Data.Device.Conf.offsetFailedAlarm;
            // The ranges are the same span in both units: -50..3000 °C maps to -58..5432 °F
            // because F = C × 1.8 + 32, for example 3000 × 1.8 + 32 = 5432.
            float num;
            if (Fahrenheit)
            {
                num = -58f;
            }
            else
            {
                num = -50f;
            }
            numericUpDownAdjustMinTemp.Minimum = new decimal((double)num);
            float num2;
            if (Fahrenheit)
            {
                num2 = 5432f;
            }
            else
            {
                num2 = 3000f;
            }
            numericUpDownAdjustMinTemp.Maximum = new decimal((double)num2);
            // The max-temperature box shares the min box's range, so both limits accept the same
            // span.
            numericUpDownAdjustMaxTemp.Minimum = numericUpDownAdjustMinTemp.Minimum;
            numericUpDownAdjustMaxTemp.Maximum = numericUpDownAdjustMinTemp.Maximum;
            numericUpDownAdjustMaxOffset.Minimum = new decimal(0);
            // The offset is a temperature difference, so only the scale factor applies: 500 °C of
            // offset is 900 °F.
            float num3;
            if (Fahrenheit)
            {
                num3 = 900f;
            }
            else
            {
                num3 = 500f;
            }
            numericUpDownAdjustMaxOffset.Maximum = new decimal((double)num3);
            string text;
            if (Fahrenheit)
            {
                text = "Str_UnitFahrenheit";
            }
            else
            {
                text = "Str_UnitCelsius";
            }
            // Builds the bracketed unit label from the localized string, and the offset unit label
            // reuses the same text.
            labelAdjustUnit.Text = "[" + rm.GetString(text) + "]";
            labelAdjustMaxOffsetUnit.Text = labelAdjustUnit.Text;
            float num4;
            if (Fahrenheit)
            {
                // Conf stores Celsius, so this converts for display, for example 100 °C becomes
                // 212 °F.
                num4 = (float)((double)Data.Device.Conf.AdjustMinTemp * 1.8f + 32.0);
            }
            else
            {
                num4 = (float)Data.Device.Conf.AdjustMinTemp;
            }
            numericUpDownAdjustMinTemp.Value = new decimal(num4);
            float num5;
            if (Fahrenheit)
            {
                num5 = (float)((double)Data.Device.Conf.AdjustMaxTemp * 1.8f + 32.0);
            }
            else
            {
                num5 = (float)Data.Device.Conf.AdjustMaxTemp;
            }
            numericUpDownAdjustMaxTemp.Value = new decimal(num5);
            float num6;
            if (Fahrenheit)
            {
                // The offset is a difference, so the +32 is left out: 10 °C of offset shows as 18
                // °F.
                num6 = (float)((double)Data.Device.Conf.AdjustMaxOffset * 1.8f);
            }
            else
            {
                num6 = (float)Data.Device.Conf.AdjustMaxOffset;
            }
            numericUpDownAdjustMaxOffset.Value = new decimal(num6);
            numericUpDown_AlarmTime.Value = new decimal(Data.Device.Conf.offSetFailMinTime);
            MergerStartOptions startOptions = Data.Device.Conf.StartOptions;
            checkBoxStart.Checked = startOptions.Start;
            checkBoxStop.Checked = startOptions.Stop;
            // Sets each start-state radio from a comparison with the stored state. If State
            // matches none of the four, every radio stays unchecked.
            byte b2;
            if (startOptions.State == MergerStartState.Normal)
            {
                b2 = 1;
            }
            else
            {
                b2 = 0;
            }
            radioButtonStartNormal.Checked = (b2 != 0);
            byte b3;
            if (startOptions.State == MergerStartState.Maximized)
            {
                b3 = 1;
            }
            else
            {
                b3 = 0;
            }
            radioButtonStartMaximized.Checked = (b3 != 0);
            byte b4;
            if (startOptions.State == MergerStartState.Minimized)
            {
                b4 = 1;
            }
            else
            {
                b4 = 0;
            }
            radioButtonStartMinimized.Checked = (b4 != 0);
            byte b5;
            if (startOptions.State == MergerStartState.Hidden)
            {
                b5 = 1;
            }
            else
            {
                b5 = 0;
            }
            radioButtonStartHidden.Checked = (b5 != 0);
            // The stored delay is milliseconds and the box shows seconds, so 2500 ms becomes 2.5.
            // It is then clamped into the box's range to avoid the range exception.
            decimal delay = new decimal((float)((double)startOptions.Delay * 0.001f));
            decimal limitedDelay = (delay < numericUpDownStartDelay.Maximum) ? delay : numericUpDownStartDelay.Maximum;
            numericUpDownStartDelay.Value = (limitedDelay > numericUpDownStartDelay.Minimum) ? limitedDelay : numericUpDownStartDelay.Minimum;
            // The min-temperature box starts 5 pixels right of the wider of the two row labels, so
            // both temperature rows line up.
            int num7;
            if (labelAdjust.Right > labelAdjustMaxOffset.Right)
            {
                num7 = labelAdjust.Right;
            }
            else
            {
                num7 = labelAdjustMaxOffset.Right;
            }
            // Chains each control 5 pixels to the right of the one before it, because the
            // localized label widths are known only at run time.
            numericUpDownAdjustMinTemp.Left = num7 + 5;
            labelAdjust1.Left = numericUpDownAdjustMinTemp.Right + 5;
            numericUpDownAdjustMaxTemp.Left = labelAdjust1.Right + 5;
            labelAdjustUnit.Left = numericUpDownAdjustMaxTemp.Right + 5;
            radioButtonStartMaximized.Left = radioButtonStartNormal.Right + 5;
            radioButtonStartMinimized.Left = radioButtonStartMaximized.Right + 5;
            radioButtonStartHidden.Left = radioButtonStartMinimized.Right + 5;
            numericUpDownAdjustMaxOffset.Left = numericUpDownAdjustMinTemp.Left;
            labelAdjustMaxOffsetUnit.Left = numericUpDownAdjustMaxOffset.Right + 5;
            // From here on, user edits raise OnAdjustConfigChanged.
            Enable_OnAdjustConfigChanged = true;
        }

        /// <summary>
        /// Shared by the sync checkbox and all three edge radios. Switching radios fires it for
        /// both the cleared and the newly checked one, and each call stores the same final mode. An
        /// unchecked box, or no radio checked, gives Disabled.
        /// </summary>
        private void checkBoxSync_CheckedChanged(object sender, EventArgs e)
        {
            Enabling(false);
            if (!checkBoxSync.Checked)
            {
                Data.Device.Conf.HardwareFrameSync = MergerHardwareFrameSync.Disabled;
            }
            else if (radioButtonSyncRisingEdge.Checked)
            {
                Data.Device.Conf.HardwareFrameSync = MergerHardwareFrameSync.OnRisingEdge;
            }
            else if (radioButtonSyncFallingEdge.Checked)
            {
                Data.Device.Conf.HardwareFrameSync = MergerHardwareFrameSync.OnFallingEdge;
            }
            else if (radioButtonSyncBothEdges.Checked)
            {
                Data.Device.Conf.HardwareFrameSync = MergerHardwareFrameSync.OnBothEdges;
            }
            else
            {
                Data.Device.Conf.HardwareFrameSync = MergerHardwareFrameSync.Disabled;
            }
            // The owner's return value is ignored.
            raise_OnConfigChanged(0);
            Enabling(true);
        }

        /// <summary>
        /// The edge-mix choice is reported through the pixels event, not the config event.
        /// </summary>
        private void checkBoxMix_CheckedChanged(object sender, EventArgs e)
        {
            Enabling(false);
            Data.Device.Conf.MixEdges = checkBoxMix.Checked;
            raise_OnPixelsChanged(0);
            Enabling(true);
        }

        /// <summary>
        /// Enabling runs before the event so the dependent adjustment controls reflect the new
        /// checkbox state.
        /// </summary>
        private void checkBoxAdjust_CheckedChanged(object sender, EventArgs e)
        {
            Enabling(false);
            Data.Device.Conf.Adjust = checkBoxAdjust.Checked;
            Enabling(true);
            if (Enable_OnAdjustConfigChanged)
            {
                raise_OnAdjustConfigChanged();
            }
        }

        /// <summary>
        /// Converts Fahrenheit back to Celsius before storing, as (F − 32) × 5 / 9; for example 212
        /// °F stores 100. The float round trip can move the value by a tiny fraction.
        /// </summary>
        private void numericUpDownAdjustMinTemp_ValueChanged(object sender, EventArgs e)
        {
            float num;
            if (Fahrenheit)
            {
                num = (float)(((double)decimal.ToSingle(numericUpDownAdjustMinTemp.Value) - 32.0) * 5.0 / 9.0);
            }
            else
            {
                num = decimal.ToSingle(numericUpDownAdjustMinTemp.Value);
            }
            Data.Device.Conf.AdjustMinTemp = num;
            if (Enable_OnAdjustConfigChanged)
            {
                raise_OnAdjustConfigChanged();
            }
        }

        /// <summary>
        /// Same conversion as the minimum handler. No check keeps the maximum above the minimum.
        /// </summary>
        private void numericUpDownAdjustMaxTemp_ValueChanged(object sender, EventArgs e)
        {
            float num;
            if (Fahrenheit)
            {
                num = (float)(((double)decimal.ToSingle(numericUpDownAdjustMaxTemp.Value) - 32.0) * 5.0 / 9.0);
            }
            else
            {
                num = decimal.ToSingle(numericUpDownAdjustMaxTemp.Value);
            }
            Data.Device.Conf.AdjustMaxTemp = num;
            if (Enable_OnAdjustConfigChanged)
            {
                raise_OnAdjustConfigChanged();
            }
        }

        /// <summary>
        /// Runs before the dialog closes, because buttonOk has DialogResult.OK. It copies the start
        /// and alarm settings, which their own change handlers do not store.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            MergerStartOptions startOptions = Data.Device.Conf.StartOptions;
            startOptions.Start = checkBoxStart.Checked;
            startOptions.Stop = checkBoxStop.Checked;
            if (radioButtonStartNormal.Checked)
            {
                startOptions.State = MergerStartState.Normal;
            }
            else
            {
                if (radioButtonStartMaximized.Checked)
                {
                    startOptions.State = MergerStartState.Maximized;
                }
                else
                {
                    if (radioButtonStartMinimized.Checked)
                    {
                        startOptions.State = MergerStartState.Minimized;
                    }
                    else
                    {
                        // If no start radio is checked, State keeps its previous value.
                        if (radioButtonStartHidden.Checked)
                        {
                            startOptions.State = MergerStartState.Hidden;
                        }
                    }
                }
            }
            decimal value = numericUpDownStartDelay.Value;
            // Converts seconds to milliseconds and caps the result at short.MaxValue, so a
            // 60-second delay stores 32767 ms.
            startOptions.Delay = (short)Math.Min((int)((double)decimal.ToSingle(value) * 1000.0), (int)short.MaxValue);
            Data.Device.Conf.offsetFailedAlarm = checkBox_EnableOffsetAlarm.Checked;
            decimal value2 = numericUpDown_AlarmTime.Value;
            Data.Device.Conf.offSetFailMinTime = decimal.ToInt32(value2);
            MergerDstDev conf = Data.Device.Conf;
            // A minimum alarm time of zero always turns the offset alarm off, whatever the
            // checkbox says.
            if (conf.offSetFailMinTime == 0)
            {
                conf.offsetFailedAlarm = false;
            }
            // Clears each imager's failed-offset flag and restarts its offset timer from
            // Module1.timeGetTime(), so the new alarm settings start counting fresh. A null
            // Imagers array skips this step.
            MergedImager[] imagers = Data.Imagers;
            if (imagers != null)
            {
                MergedImager[] array = imagers;
                for (int i = 0; i < array.Length; i++)
                {
                    MergedImager imager = array[i];
                    imager.offsetFailed = false;
                    imager.LastOffsetTime = Module1.timeGetTime();
                }
            }
        }

        /// <summary>
        /// Stores the setting without raising any event.
        /// </summary>
        private void checkBoxAdjustAfterFlag_CheckedChanged(object sender, EventArgs e)
        {
            Enabling(false);
            Data.Device.Conf.AdjustAfterFlag = checkBoxAdjustAfterFlag.Checked;
            Enabling(true);
        }

        /// <summary>
        /// Stores the setting without raising any event.
        /// </summary>
        private void checkBoxKeepAdjust_CheckedChanged(object sender, EventArgs e)
        {
            Enabling(false);
            Data.Device.Conf.KeepAdjustment = checkBoxKeepAdjust.Checked;
            Enabling(true);
        }

        /// <summary>
        /// Also wired to numericUpDownStartDelay; both values are read only in buttonOk_Click.
        /// </summary>
        private void numericUpDown_AlarmTime_ValueChanged(object sender, EventArgs e)
        {
        }

        private void checkBox_EnableOffsetAlarm_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enabling runs before the event so the margin X/Y boxes follow the new DetectMargin
        /// state.
        /// </summary>
        private void checkBoxDetectMarginPixels_CheckedChanged(object sender, EventArgs e)
        {
            Enabling(false);
            Data.Device.Conf.DetectMargin = checkBoxDetectMarginPixels.Checked;
            Enabling(true);
            if (Enable_OnAdjustConfigChanged)
            {
                raise_OnAdjustConfigChanged();
            }
        }

        /// <summary>
        /// As a difference, Fahrenheit converts with × 5 / 9 only, so 18 °F stores 10 °C. Unlike
        /// the other handlers, this one calls Enabling(true) without first calling Enabling(false).
        /// </summary>
        private void numericUpDownAdjustMaxOffset_ValueChanged(object sender, EventArgs e)
        {
            float num;
            if (Fahrenheit)
            {
                num = (float)((double)decimal.ToSingle(numericUpDownAdjustMaxOffset.Value) * 5.0 / 9.0);
            }
            else
            {
                num = decimal.ToSingle(numericUpDownAdjustMaxOffset.Value);
            }
            Data.Device.Conf.AdjustMaxOffset = num;
            Enabling(true);
            if (Enable_OnAdjustConfigChanged)
            {
                raise_OnAdjustConfigChanged();
            }
        }

        /// <summary>
        /// The box allows 0..3 in whole steps, so the unsigned conversion and short cast keep the
        /// value unchanged.
        /// </summary>
        private void numericUpDownMarginPixelsX_ValueChanged(object sender, EventArgs e)
        {
            Enabling(false);
            decimal value = numericUpDownMarginPixelsX.Value;
            Data.Device.Conf.MarginPixelsX = (short)decimal.ToUInt16(value);
            Enabling(true);
            if (Enable_OnAdjustConfigChanged)
            {
                raise_OnAdjustConfigChanged();
            }
        }

        /// <summary>
        /// Same as the X handler, for the vertical margin.
        /// </summary>
        private void numericUpDownMarginPixelsY_ValueChanged(object sender, EventArgs e)
        {
            Enabling(false);
            decimal value = numericUpDownMarginPixelsY.Value;
            Data.Device.Conf.MarginPixelsY = (short)decimal.ToUInt16(value);
            Enabling(true);
            if (Enable_OnAdjustConfigChanged)
            {
                raise_OnAdjustConfigChanged();
            }
        }

        /// <summary>
        /// When disposing, the finally block makes sure the base form is disposed even if disposing
        /// the components throws. The finalizer path only disposes the base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }
}
