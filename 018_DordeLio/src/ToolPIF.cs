/*
 * Shows PIF input channel readings in a dockable window and builds toggle buttons for output
 * channels configured as manual signals. UpdateData clamps channel counts, fills the parallel
 * Names and Strings arrays, measures column widths and invalidates the input panel, whose Paint
 * handler draws the rows in wrapping columns. It also compares the configured manual-signal
 * outputs with the existing controls and rebuilds them through CreateManualSignalControls only
 * when they differ. Each manual signal's checkbox and timer carry its ManualSignalControl in Tag,
 * so the shared handlers can find it. The rm field must be assigned before UpdateData meets a
 * nonzero mode and before any controls are built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DordeLio.FilterGraph;
using System.Resources;

namespace DordeLio
{
    public class ToolPIF : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Set by HideExt to the window's visibility at that moment, so ShowExt reopens only a
        /// window that was visible before.
        /// </summary>
        private bool MustRestore;
        /// <summary>
        /// Brush and fonts are created once in the constructor and reused for text measuring in
        /// UpdateData and for drawing in the Paint handler.
        /// </summary>
        private Brush brushFore;
        private Font normFont;
        private Font boldFont;
        private System.Windows.Forms.Panel panelPIFIn;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelManualSignals;
        private DordeLio.FilterGraph.TDordeLioFilterGraph ImagerFG;
        /// <summary>
        /// Assigned from outside; it supplies the localized mode names and the default manual
        /// signal label.
        /// </summary>
        public ResourceManager rm;

        /// <summary>
        /// Parallel to Names: Count entries, analog inputs first and digital inputs after them.
        /// </summary>
        public string[] Strings;
        public string[] Names;
        public int PIFAICount;
        public int PIFDICount;
        /// <summary>
        /// Number of rows the Paint handler draws; zero makes it show "no PIFs" instead.
        /// </summary>
        public int Count;
        /// <summary>
        /// Widest measured name and widest measured value, used to place the value column and the
        /// next wrapped column.
        /// </summary>
        public int NamesWidth;
        public int StringsWidth;

        public List<ManualSignalControl> manualSignalControls;

        private System.ComponentModel.IContainer components;
 
        public ToolPIF(DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG)
        {
            // If any step below throws, the finally block disposes the partly built window before
            // the exception propagates.
            bool constructed = false;
            try
            {
                ImagerFG = imagerFG;

                Color color = ForeColor;
                brushFore = new SolidBrush(color);

                normFont = new Font("Arial", Font.Height);
                boldFont = new Font("Arial", Font.Height, FontStyle.Bold);

                Count = 0;
                PIFDICount = 0;
                PIFAICount = 0;
                Strings = null;
                Names = null;
                manualSignalControls = new List<ManualSignalControl>();
                InitializeComponent();
                this.DoubleBuffered = true;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    base.Dispose(true);
            }
        }

        public void HideExt()
        {
            MustRestore = this.Visible;
            Hide();
        }

        public void ShowExt()
        {
            if (MustRestore)
                Show();
        }

        /// <summary>
        /// Inside this method, PIFDICount and ImagerFG name the parameters, not the fields, so the
        /// clamp below changes the parameter. Returns true when at least one input row was
        /// produced.
        /// </summary>
        public bool UpdateData(ushort[] PIFAI, UInt32 PIFDI, UInt16 PIFDICount, DordeLio.ConfigConf.Config Conf,
            DordeLio.FilterGraph.TDordeLioFilterGraph ImagerFG)
        {
            // If any of the three arguments is null, Count becomes zero and the panel shows "no
            // PIFs".
            if ((PIFAI != null) && (Conf != null) && (ImagerFG != null))
            {
                int n;
                int i;
                int i3;

                int iAI;
                int iDI;

                // Clamps to the smaller of the readings and the configured channels, e.g. 8
                // readings with 6 configured channels gives 6 rows.
                PIFAICount = PIFAI.Length < Conf.Settings.PIF.In.Channel.Length ? PIFAI.Length :
                    Conf.Settings.PIF.In.Channel.Length;

                PIFDICount = (ushort)(PIFDICount < Conf.Settings.PIF.InDig.Channel.Length ? PIFDICount :
                    Conf.Settings.PIF.InDig.Channel.Length);

                iDI = PIFDICount;
                iAI = PIFAICount;

                Count = iDI + iAI;

                // The arrays are reallocated only when the row count changes; otherwise old
                // entries are overwritten in place.
                if ((Names == null) || (Names.Length != (iDI + iAI)))
                    Names = new String[iDI + iAI];

                if ((Strings == null) || (Strings.Length != (iDI + iAI)))
                    Strings = new String[iDI + iAI];

                if ((iDI + iAI) > 0)
                {
                    StringsWidth = 0;
                    NamesWidth = 0;
                    for (n = 0; n < PIFAICount; n++)
                    {
                        // A trailing colon is added to the port label; NamesWidth keeps the
                        // largest bold width seen so far.
                        Names[n] = ImagerFG.GetPifPortString(PifPortType.AI, (Byte)n) + ":";

                        var z = TextRenderer.MeasureText(Names[n], boldFont);
                        NamesWidth = (NamesWidth > z.Width) ? NamesWidth : TextRenderer.MeasureText(Names[n], boldFont).Width;

                        // The raw reading is treated as hundredths of a volt, e.g. 1234 becomes
                        // "12.34V".
                        Strings[n] =
                            ((double)PIFAI[n] * 0.01).ToString("0.00") + "V";

                        // A nonzero mode appends a localized label looked up by "Str_Pif_" plus
                        // the enum member name.
                        ushort X = (ushort)Conf.Settings.PIF.In.Channel[n].Mode;
                        if (X != 0)
                            Strings[n] = Strings[n] + " (" +
                                rm.GetString("Str_Pif_" +
                                    ((DordeLio.ConfigConf.PifInMode)X).ToString()) +
                                ")";
                        var z1 = TextRenderer.MeasureText(Strings[n], normFont);
                        StringsWidth = (StringsWidth > z1.Width) ? StringsWidth : TextRenderer.MeasureText(Strings[n], normFont).Width;
                    }
                    // Digital rows continue after the analog ones, so with 6 analog channels the
                    // first digital row is index 6.
                    i = n;

                    for (i3 = 0; i3 < PIFDICount; i3++)
                    {
                        Names[i] = ImagerFG.GetPifPortString(PifPortType.DI, (Byte)(i3)) + ":";
                        var z = TextRenderer.MeasureText(Names[i], boldFont);
                        NamesWidth = (NamesWidth > z.Width) ? NamesWidth : TextRenderer.MeasureText(Names[i], boldFont).Width;
                        // Bit i3 of PIFDI gives the state, e.g. PIFDI = 5 (binary 101) makes
                        // inputs 0 and 2 "high" and input 1 "low".
                        Strings[i] = ((PIFDI >> i3) & 1U) != 0 ? "high" : "low";
                        ushort X = (ushort)(Conf.Settings.PIF.InDig.Channel[i3].Mode);
                        if (X != 0)
                            Strings[i] = Strings[i] + " (" +
                                rm.GetString("Str_Pif_" +
                                    ((DordeLio.ConfigConf.PifInDigitalMode)(X)).ToString()) +
                                ")";
                        var z1 = TextRenderer.MeasureText(Strings[i], normFont);
                        StringsWidth = (StringsWidth > z1.Width) ? StringsWidth : TextRenderer.MeasureText(Strings[i], normFont).Width;
                        i++;
                    }

                    // Adds a 5-pixel gap between the name column and the value column.
                    NamesWidth = NamesWidth + 5;
                }

                DordeLio.ConfigConf.PIFSection pif = Conf.Settings.PIF;

                flowLayoutPanelManualSignals.Visible = true;

                bool IsChanged = false;
                int manSignal_count = 0;
                // Counts manual-signal outputs over both the analog and the digital output
                // channels.
                foreach(ConfigConf.PIFoutChannel item in pif.Out.Channel)
                {
                    if (item.Mode == ConfigConf.PifOutMode.ManualSignal)
                        ++manSignal_count;
                }
                foreach (ConfigConf.PIFoutDigitalChannel item in pif.OutDig.Channel)
                {
                    if (item.Mode == ConfigConf.PifOutDigitalMode.ManualSignal)
                        ++manSignal_count;
                }
                // With no manual signals configured, existing controls are dropped and the panel
                // collapses to zero height.
                if (manSignal_count == 0)
                {
                    if (manualSignalControls.Count > 0)
                    {
                        flowLayoutPanelManualSignals.Height = 0;
                        manualSignalControls.Clear();
                        flowLayoutPanelManualSignals.Controls.Clear();
                    }
                }
                else
                {
                    // A different count always forces a rebuild; with an equal count, each entry
                    // is compared by position.
                    if (manSignal_count != manualSignalControls.Count)
                        IsChanged = true;
                    else
                    {
                        // ch1 walks manualSignalControls in the order CreateManualSignalControls
                        // adds them (analog outputs, then digital), so the matching here is purely
                        // positional.
                        int ch1 = 0;
                        for (int ch2 = 0; ch2 < pif.Out.Channel.Length && ch1 < manualSignalControls.Count; ++ch2)
                        {
                            ConfigConf.PIFoutChannel channelInfo = pif.Out.Channel[ch2];
                            ManualSignalControl manChannel = manualSignalControls[ch1];
                            if (channelInfo.Mode == ConfigConf.PifOutMode.ManualSignal)
                            {
                                string name = channelInfo.ManualSigName;
                                // An entry differs if it has a configured name other than the
                                // shown one, if it has no name while the shown text is not the
                                // default, or if its reset time differs.
                                if ((name != null && name.Length > 0 && name != manChannel.name) ||
                                    (string.IsNullOrEmpty(name) && manChannel.name != manChannel.originalName) ||
                                    channelInfo.ManualSigResetTime != manChannel.resetTime)
                                {
                                    IsChanged = true;
                                }
                                ++ch1;
                            }
                        }
                        for (int ch2 = 0; ch2 < pif.OutDig.Channel.Length && ch1 < manualSignalControls.Count; ++ch2)
                        {
                            ConfigConf.PIFoutDigitalChannel channelInfo = pif.OutDig.Channel[ch2];
                            ManualSignalControl manChannel = manualSignalControls[ch1];
                            if (channelInfo.Mode == ConfigConf.PifOutDigitalMode.ManualSignal)
                            {
                                string digName = channelInfo.ManualSigName;
                                if ((digName != null && digName.Length > 0 && digName != manChannel.name) ||
                                    (string.IsNullOrEmpty(digName) && manChannel.name != manChannel.originalName) ||
                                    channelInfo.ManualSigResetTime != manChannel.resetTime)
                                {
                                    IsChanged = true;
                                }
                                ++ch1;
                            }
                        }
                    }
                    // A rebuild creates new checkboxes that start unchecked, so any active manual
                    // signal state shown before is replaced.
                    if (IsChanged)
                    {
                        CreateManualSignalControls(Conf);
                    }
                }
                // Hides the button area entirely when no output uses manual-signal mode.
                flowLayoutPanelManualSignals.Visible = (manSignal_count > 0) ? true : false;
            }
            else
                Count = 0;

            // Forces panelPIFIn_Paint to redraw with the new Count, Names and Strings.
            panelPIFIn.Invalidate();

            return Count > 0;   // en: do we have PIF data? // ru: есть ли PIF-данные?
        }

        /// <summary>
        /// Raised on every toggle of a manual-signal checkbox, including the automatic uncheck when
        /// a reset time runs out; sender is the checkbox.
        /// </summary>
        public event EventHandler ManualSignalChanged;

        protected void raise_ManualSignalChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local before the null check keeps the test and the call on
            // the same handler list.
            EventHandler handler = ManualSignalChanged;
            if (handler != null)
                handler(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        /// <summary>
        /// Rebuilds every manual-signal row from scratch: analog outputs first, then digital
        /// outputs. UpdateData relies on this order when it matches controls to channels.
        /// </summary>
        void CreateManualSignalControls(DordeLio.ConfigConf.Config Conf)
        {
            flowLayoutPanelManualSignals.SuspendLayout();
            flowLayoutPanelManualSignals.Controls.Clear();
            manualSignalControls.Clear();

            int iRow = 0;
            int index = 5;
            int optAOChannel;
            int optDOChannel;

            DordeLio.ConfigConf.PIFSection pif = Conf.Settings.PIF;

            int iRowLast = 0;

            for (optAOChannel = 0; optAOChannel < pif.Out.Channel.Length; optAOChannel++)
            {
                DordeLio.ConfigConf.PIFoutChannel channelInfo = pif.Out.Channel[optAOChannel];
                if (channelInfo.Mode == ConfigConf.PifOutMode.ManualSignal)
                {
                    CreateManualSignalControl(index, iRow, PifPortType.AO, "AO", optAOChannel,
                        channelInfo.ManualSigName, channelInfo.ManualSigResetTime);
                    ++iRow;
                    // Set once any row is created, to choose between sizing the panel and
                    // collapsing it.
                    iRowLast = 1;
                    index += 30;
                }
            }

            for (optDOChannel = 0; optDOChannel < pif.OutDig.Channel.Length; optDOChannel++)
            {
                DordeLio.ConfigConf.PIFoutDigitalChannel channelInfo = pif.OutDig.Channel[optDOChannel];
                if (channelInfo.Mode == ConfigConf.PifOutDigitalMode.ManualSignal)
                {
                    CreateManualSignalControl(index, iRow, PifPortType.DO, "DO", optDOChannel,
                        channelInfo.ManualSigName, channelInfo.ManualSigResetTime);
                    ++iRow;
                    iRowLast = 1;
                    index += 30;
                }
            }

            if (iRowLast > 0)
            {
                // Each row takes 30 pixels plus 10 spare, capped at 200: 3 rows give 100, 7 rows
                // give 220, cut to 200.
                int height = manualSignalControls.Count * 30 + 10;
                flowLayoutPanelManualSignals.Height = (height < 200) ? height : 200;
            }
            else
                flowLayoutPanelManualSignals.Height = 0;

            // Force the control to lay out child controls.
            flowLayoutPanelManualSignals.ResumeLayout(true);

            // Lays out the new child panels immediately rather than waiting for the next layout
            // pass.
            flowLayoutPanelManualSignals.PerformLayout();
        }

        /// <summary>
        /// Builds one row: a button-style checkbox showing the signal name and a red countdown
        /// label, hosted in a small panel added to the flow layout.
        /// </summary>
        void CreateManualSignalControl(int y, int iRow, PifPortType porttype, string ChannelString, int optChannel,
            string SignalName, int ResetTime)
        {
            ManualSignalControl cntr = new ManualSignalControl(optChannel);
            // Rows are 10 pixels narrower than the flow panel.
            int width = flowLayoutPanelManualSignals.Width - 10;
            cntr.checkBox.AutoSize = false;
            cntr.checkBox.Size = new System.Drawing.Size(150, 23);
            cntr.checkBox.Location = new System.Drawing.Point(5, 1);
            cntr.checkBox.Name = String.Format("checkBoxManualSignal_{0}{1}", ChannelString, optChannel);
            // The default label is the localized manual signal text plus the port name; it is used
            // when no name is configured and in UpdateData's change test.
            cntr.originalName = rm.GetString("Str_Pif_ManualSignal") + " " +
                ImagerFG.GetPifPortString(porttype, (Byte)optChannel);
            // Button appearance makes the checkbox a latching toggle button.
            cntr.checkBox.Appearance = System.Windows.Forms.Appearance.Button;
            cntr.checkBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            cntr.checkBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            string name = (SignalName != null && SignalName.Length > 0) ? SignalName : cntr.originalName;
            cntr.name = name;
            cntr.checkBox.Text = name;
            cntr.checkBox.TabIndex = iRow;
            cntr.checkBox.UseVisualStyleBackColor = true;
            cntr.checkBox.CheckedChanged += new System.EventHandler(this.checkBoxManualSignal_CheckedChanged);
            // Tag links the checkbox and the timer back to their ManualSignalControl, so one
            // handler serves all rows.
            cntr.checkBox.Tag = cntr;
            cntr.labelResetTime.AutoSize = true;
            cntr.labelResetTime.ForeColor = System.Drawing.Color.Red;
            cntr.labelResetTime.Location = new System.Drawing.Point(160, 4);
            cntr.labelResetTime.Name = String.Format("labelResetTime_{0}{1}", ChannelString, optChannel);
            cntr.labelResetTime.Text = "0.0s";
            cntr.labelResetTime.Visible = false;
            // Each 100 ms tick refreshes the countdown and checks whether the reset time has
            // passed.
            cntr.timer.Interval = 100;
            cntr.timer.Tick += new System.EventHandler(this.timerManualSignalResetTimer_Tick);
            cntr.timer.Tag = cntr;
            // The reset time in milliseconds is narrowed to ushort; values above 65535 wrap, e.g.
            // 70000 becomes 4464.
            cntr.resetTime = (ushort)ResetTime;
            // 26 pixels of height plus 2-pixel top and bottom margins give the 30 pixels per row
            // used to size the flow panel.
            Panel panel = new Panel();
            panel.Height = 26;
            panel.Width = width;
            panel.Margin = new Padding(0, 2, 0, 2);
            panel.Controls.Add(cntr.checkBox);
            panel.Controls.Add(cntr.labelResetTime);
            flowLayoutPanelManualSignals.Controls.Add(panel);
            manualSignalControls.Add(cntr);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ToolPIF));
            this.flowLayoutPanelManualSignals = new System.Windows.Forms.FlowLayoutPanel();
            this.panelPIFIn = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // flowLayoutPanelManualSignals
            // 
            resources.ApplyResources(this.flowLayoutPanelManualSignals, "flowLayoutPanelManualSignals");
            this.flowLayoutPanelManualSignals.Name = "flowLayoutPanelManualSignals";
            // 
            // panelPIFIn
            // 
            resources.ApplyResources(this.panelPIFIn, "panelPIFIn");
            this.panelPIFIn.Name = "panelPIFIn";
            this.panelPIFIn.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPIFIn_Paint);
            // 
            // ToolPIF
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPIFIn);
            this.Controls.Add(this.flowLayoutPanelManualSignals);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "ToolPIF";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Draws a header, then one name/value row per entry going down the panel. When the row
        /// after the next would pass the bottom edge, drawing starts a new column to the right.
        /// </summary>
        private void panelPIFIn_Paint(object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;

            if (Count > 0)
            {
                graph.DrawString("PIF inputs", Font, brushFore, 2, 2);

                String s;

                int i;
                float h;
                // Rows begin one line below the header and step by the font height plus 4.
                float hp = Font.Height + 5;
                h = hp;
                float dx = 5;
                float deltah = Font.Height + 4;

                for (i = 0; i < Count; i++)
                {
                    // A missing value is shown as "check PIF".
                    if (Strings[i] != null)
                        s = Strings[i];
                    else
                        s = "check PIF";

                    graph.DrawString(Names[i], boldFont, brushFore, dx,
                        h);

                    graph.DrawString(s, normFont, brushFore, dx +
                        NamesWidth, h);

                    h = deltah + h;

                    // With Font.Height 13 and a 60-pixel panel: hp = 18, deltah = 17. Row 0 is
                    // drawn at 18, then h = 35 and c = 52 ≤ 60. Row 1 is drawn at 35, then h = 52
                    // and c = 69 > 60, so h returns to 18 and dx moves by StringsWidth +
                    // NamesWidth + 10.
                    float c =  deltah + h;
                    float hght = panelPIFIn.Height;
                    if (c > hght)
                    {
                        h = hp;
                        dx = dx + StringsWidth + NamesWidth + 5 + 5;
                    }
                }
            }
            else
                graph.DrawString("no PIFs", Font, brushFore, 10, 10);
        }

        private void checkBoxManualSignal_CheckedChanged(object sender, EventArgs e)
        { 
            CheckBox checkBox = (CheckBox)sender;

            if (checkBox.Tag != null)
            {
                ManualSignalControl cntr = ((ManualSignalControl)checkBox.Tag);
               
                // A checked signal is shown in red text.
                checkBox.ForeColor = (checkBox.Checked) ? Color.Red : SystemColors.ControlText;

                raise_ManualSignalChanged(sender, e);

                // The timer is stopped first, so unchecking cancels a running countdown and
                // checking again restarts it from the full time.
                cntr.timer.Enabled = false;
                if (cntr.resetTime != 0 && checkBox.Checked)
                {
                    cntr.timer.Enabled = true;
                    // The deadline is the current time plus resetTime milliseconds; a zero reset
                    // time never starts the countdown.
                    cntr.timeToReset = System.DateTime.Now;
                    cntr.timeToReset += new System.TimeSpan(0, 0, 0, 0, cntr.resetTime);
                    // The initial label shows seconds, e.g. 1500 ms gives "1.5s".
                    double val = (double)cntr.resetTime * 0.001;
                    cntr.labelResetTime.Text = val.ToString() + "s";
                    cntr.labelResetTime.Visible = true;
                }
            }
        }

        /// <summary>
        /// Updates the remaining time shown for one manual signal and releases it once its deadline
        /// has passed.
        /// </summary>
        private void timerManualSignalResetTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)sender;

            if (timer.Tag != null)
            {
                ManualSignalControl cntr = ((ManualSignalControl)timer.Tag);
                System.DateTime now = System.DateTime.Now;
                TimeSpan remaining = cntr.timeToReset - now;
                int milliseconds = (int)remaining.TotalMilliseconds;
                double secs = (double)milliseconds * 0.001;
                cntr.labelResetTime.Text = secs.ToString("0.0") + "s";
                // Unchecking here fires CheckedChanged again, which raises ManualSignalChanged for
                // the release and stops the timer.
                if (milliseconds <= 0)
                {
                    cntr.checkBox.Checked = false;
                    cntr.labelResetTime.Visible = false;
                    timer.Enabled = false;
                }
            }
        }
    }
}
