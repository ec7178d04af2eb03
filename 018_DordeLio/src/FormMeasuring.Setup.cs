/*
 * Sets up and keeps consistent a measuring-options dialog for a thermal imager, which works on the
 * shared MeasuringObjects list, the configuration sections passed in, and the filter graph that
 * supplies the infrared resolution. The constructor stores these references, builds the designer
 * controls, and then adds the run-time-only child controls and adjusts a few combo boxes. The
 * enabling methods and SetControlsLimits turn current selections and resolutions into enabled
 * states, visibility, layout and numeric maxima. MeasureAreaChanged moves edits between the list
 * of areas and the editor controls: it earns the area that was being edited back into Objects,
 * then fills the controls from the newly selected area. Polygon and super-area helpers keep each
 * area's shape and its member list in step with the controls.
 */
namespace DordeLio
{
    using ConfigFile;
    using DordeLio.ConfigConf;
    using DordeLio.FilterGraph;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class FormMeasuring : FormImagerOptions, IWin32Window
    {
        public FormMeasuring(DordeLio.ConfigAppl.Config appl, DordeLio.ConfigConf.Config conf, DordeLio.ConfigCali.Config cali, TDordeLioFilterGraph imagerFG, ToolStripComboBox layoutsComboBox, Units _units, [MarshalAs(UnmanagedType.U1)] bool limitFramerate, [MarshalAs(UnmanagedType.U1)] bool enableSkipWithVisCam, List<string> DeviceTypeNames, ResourceManager rm)
        {
            // Stays false until every step of the try block has finished, so the finally block can
            // dispose the half-built form if any step throws.
            bool flag = false;
            try
            {
                System.Windows.Forms.Button[] buttons;
                string[] portNames;
                object obj2;
                ComponentResourceManager manager;
                this.Appl = appl;
                this.Conf = conf;
                this.Cali = cali;
                this.units = _units;
                this.LimitFramerate = limitFramerate;
                this.EnableSkipWithVisCam = enableSkipWithVisCam;
                // Captured once here from the configuration; SetControlsLimits reads this field,
                // while the enabling code asks the filter graph instead.
                this.IsLinescannerSightingView = conf.Linescanner.Enable && this.Conf.Linescanner.SightingView;
                this.ImagerFG = imagerFG;
                this.LayoutsComboBox = layoutsComboBox;
                this.rm = rm;
                this.Objects = new MeasuringObjects();
                this.Count = new int[3];
                // Set before InitializeComponent and left true, unlike the other Dont/Lock flags,
                // which are cleared only in the run-time branch below.
                this.DontEnable_DuringFillDialog = true;
                this.deviceTypesNames = new List<string>(DeviceTypeNames);
                this.InitializeComponent();
                // Skipped in the designer, so the extra controls, resolution queries and
                // serial-port scan only happen at run time.
                if (!base.DesignMode)
                {
                    this.captureScreenControl = new CaptureScreenControl();
                    this.captureScreenControl.Name = "captureScreenControl";
                    this.tabPageCaptureScreen.Controls.Add(this.captureScreenControl);

                    this.extendedLayoutControl = new ExtendedLayoutControl();
                    this.extendedLayoutControl.rm = rm;
                    this.extendedLayoutControl.Name = "extendedLayoutControl";
                    this.tabPageExtendedLayout.Controls.Add(this.extendedLayoutControl);

                    this.FillPaletteComboboxes(this.comboBoxPalette, this.Conf.Settings.PaletteFilename);
                    this.FlagBoxTitle = this.groupBoxFlag.Text;
                    this.EmissivityTop = this.labelFixedEmissivity.Top;
                    this.TAmbTop = this.labelFixedTAmb.Top;
                    this.comboBoxHoldTriggerLock = false;
                    this.comboBoxTempRefSourceLock = false;
                    this.tableLayoutPanelAlarms.VerticalScroll.Visible = true;
                    this.tableLayoutPanelAlarms.HorizontalScroll.Visible = false;
                    this.checkBoxShowMeasureAreaGrippers.Visible = false;
                    this.checkBoxShowMeasureAreaGripperLabels.Visible = false;
                    this.checkBoxShowTempProfileGrippers.Visible = false;
                    this.checkBoxShowTempProfileGripperLabels.Visible = false;
                    this.checkBoxFixedTAmb.Text = "";
                    this.ArrangedResolutionDirty = false;
                    this.LockEarnExtColors = false;
                    this.LockEarnPIF = false;
                    this.LockCheckBox = false;
                    this.LockComboBox = false;
                    this.LockNumericUpDown = false;
                    this.DontEnable = false;
                    this.DontEarnArea = false;
                    this.DontEarnClippingFormatPosition = false;
                    this.DoCheckUserFriendlyPortnames = true;
                    // Remembers the current IR resolution of stream 0 so that a later change can
                    // be detected against it.
                    this.Last_Resolution = new Size(ImagerFG.get_ResolutionIR(0).Width, ImagerFG.get_ResolutionIR(0).Height);
                    new SerialPort();
                    // Array.Sort works in place, so Ports refers to the same array and is sorted
                    // as well.
                    portNames = SerialPort.GetPortNames();
                    this.Ports = portNames;
                    Array.Sort<string>(portNames);
                    // Drops the first frame-mode entry, so every index in this combo box is one
                    // lower than in the designer list.
                    this.comboBoxIPCFrameMode.Items.RemoveAt(0);
                    // Centres the label over its button: half the width difference is added to the
                    // button's left edge, e.g. button width 40 and label width 20 put the label 10
                    // pixels right of the button's left.
                    this.labelMeasureAreaAdd.Left = this.buttonMeasureAreaAdd.Left + ((this.buttonMeasureAreaAdd.Width - this.labelMeasureAreaAdd.Width) >> 1);
                    this.labelCalculatedAreaAdd.Left = this.buttonCalculatedAreaAdd.Left + ((this.buttonCalculatedAreaAdd.Width - this.labelCalculatedAreaAdd.Width) >> 1);

                    // Slots 0–3 hold the general, normal, hotspot and coldspot colour buttons, and
                    // slots 4–7 hold their contrast counterparts in the same order, so slot k+4
                    // pairs with slot k.
                    buttons = new System.Windows.Forms.Button[8];
                    this.ImgInfoColorsButtons = buttons;

                    buttons[0] = this.buttonImgInfoColorsGeneral;
                    buttons[1] = this.buttonImgInfoColorsNormal;
                    buttons[2] = this.buttonImgInfoColorsHotspot;
                    buttons[3] = this.buttonImgInfoColorsColdspot;
                    buttons[4] = this.buttonImgInfoColorsGeneralContrast;
                    buttons[5] = this.buttonImgInfoColorsNormalContrast;
                    buttons[6] = this.buttonImgInfoColorsHotspotContrast;
                    buttons[7] = this.buttonImgInfoColorsColdspotContrast;
                    this.SourceResolutionIR = this.ImagerFG.get_SourceResolutionIR(0);
                    // If either dimension is reported as zero, both fall back to 160×120; the same
                    // fallback is used for the effective resolution and in SetControlsLimits.
                    if ((this.SourceResolutionIR.Width == 0) || (this.SourceResolutionIR.Height == 0))
                    {
                        this.SourceResolutionIR = new Size(160, 120);
                    }
                    this.EffectiveResolutionIR = this.ImagerFG.get_EffectiveResolutionIR(0);
                    if ((this.EffectiveResolutionIR.Width == 0) || (this.EffectiveResolutionIR.Height == 0))
                    {
                        this.EffectiveResolutionIR = new Size(160, 120);
                    }
                    this.checkBoxRadiometric.Visible = false;
                    // Each of these three panels gets right padding equal to the system vertical
                    // scroll bar width, leaving room for the bar beside the content.
                    this.tableLayoutPanelTTDiagram.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                    this.tableLayoutPanelAlarms.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                    this.tableLayoutPanelPifs.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                    this.AllowAutonomousMode = this.ImagerFG.AllowAllAutonomousMode;
                    this.BoldFont = new Font(this.Font, FontStyle.Bold);
                    // The Font constructor used here takes the size in points by default, so the
                    // pixel height of the dialog font is used as a point size.
                    this.WingdingsFont = new Font("Wingdings", (float)this.Font.Height, FontStyle.Bold);

                    this.screenCaptureServerControl = new ScreenCaptureServerControl();
                    this.tabPageExtComm.Controls.Add(this.screenCaptureServerControl);
                    // Resources are applied after the control is added, so the size, location and
                    // other properties stored under "screenCaptureServerControl" set up the new
                    // control.
                    manager = new ComponentResourceManager(typeof(FormMeasuring));
                    manager.ApplyResources(this.screenCaptureServerControl, "screenCaptureServerControl");
                    this.screenCaptureServerControl.Name = "screenCaptureServerControl";
                    this.screenCaptureServerControl.rm = rm;
                }
                // The brushes and the lock object are created even in the designer, because they
                // sit outside the DesignMode check.
                this.ScrollBarZoomLocker = new object();
                this.GrayBrush = new SolidBrush(SystemColors.GrayText);
                this.RedBrush = new SolidBrush(System.Drawing.Color.Red);
                this.GreenBrush = new SolidBrush(System.Drawing.Color.Green);
                this.WhiteBrush = new SolidBrush(System.Drawing.Color.White);
                this.ForeBrush = new SolidBrush(this.ForeColor);
                this.ListBoxBackBrush = new SolidBrush(this.listBoxMeasureAreas.BackColor);
                // Reorders the measure-mode list, which needs at least nine entries: with items
                // A0..A8, moving A8 to position 2 gives A0,A1,A8,A2..A7, and removing index 0
                // leaves A1,A8,A2..A7. Enabling_TabPageMeasureAreas casts SelectedIndex + 1 of
                // this final order to MeasureMode.
                obj2 = this.comboBoxMeasureMode.Items[8];
                this.comboBoxMeasureMode.Items.RemoveAt(8);
                this.comboBoxMeasureMode.Items.Insert(2, obj2);
                this.comboBoxMeasureMode.Items.RemoveAt(0);
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    // Runs only when an exception left flag false; the exception still propagates
                    // after disposal.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Forwards Enabled to the capture-screen child control that the constructor creates in its
        /// run-time branch.
        /// </summary>
        public bool EnableScreenCaptureControl
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.captureScreenControl.Enabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.captureScreenControl.Enabled = value;
                return;
            }
        }

        /// <summary>
        /// Disposes the designer component container when one was created.
        /// </summary>
        private void DisposeComponents()
        {
            IContainer components = this.components;
            if (components != null)
            {
                components.Dispose();
            }
            return;
        }

        /// <summary>
        /// Recomputes enabled states, visibility and positions on the measure-areas tab from the
        /// current check boxes, combo boxes, configuration and the selected list entry. Statements
        /// are not independent: several controls copy another control's Enabled or Visible value,
        /// so those sources must be set before the copies. The Up and Down buttons are first set
        /// from whether any measuring area exists and are then overwritten for the selected entry's
        /// type.
        /// </summary>
        protected void Enabling_TabPageMeasureAreas()
        {
            byte num;
            int index;
            short[] operands;
            bool flag2;
            bool flag3;
            MeasureMode mode2;
            int num4;
            int num5;
            bool flag4;
            byte num6;
            EventGrabber.TriggerMode mode;
            int num8;
            byte num9;
            byte num10;
            byte num11;
            byte num12;
            byte num13;
            byte num14;
            byte num15;
            byte num16;
            int num17;
            CalculatedObject obj2;
            CalculatedObject obj3;
            MeasuringObjects objects;
            byte num18;
            int num19;
            byte num20;
            byte num27;
            int num28;
            byte num31;
            byte num32;
            byte num33;
            byte num35;
            byte num37;
            byte num38;
            byte num39;
            byte num40;
            byte num41;
            byte num42;
            // The whole tab is disabled in linescanner sighting view; the rest of the method still
            // runs.
            bool flag = !this.ImagerFG.LinescannerSightingView;
            this.tabPageMeasureAreas.Enabled = flag;
            // With hot spot or cold spot checked, the area is not placed by hand, so the location
            // and centring controls and the standard-size button are disabled.
            if (this.checkBoxHotSpot.Checked || this.checkBoxColdSpot.Checked)
            {
                num42 = 0;
            }
            else
            {
                num42 = 1;
            }
            this.numericUpDownLocX.Enabled = num42 != 0;
            this.numericUpDownLocY.Enabled = this.numericUpDownLocX.Enabled;
            this.buttonLocCenter.Enabled = this.numericUpDownLocX.Enabled;
            this.buttonSizeStandard.Enabled = this.numericUpDownLocX.Enabled;
            this.numericUpDownMeasureAreaEmissivity.Enabled = this.checkBoxMeasureAreaEmissivity.Checked;
            // The mode is SelectedIndex + 1, so only list positions 4 and 5 make the size and
            // profile-size controls editable.
            if ((this.comboBoxMeasureMode.SelectedIndex + 1) == 5)
            {
                num = 1;
            }
            else if ((this.comboBoxMeasureMode.SelectedIndex + 1) == 6)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            this.numericUpDownSizeX.Enabled = num != 0;
            this.numericUpDownSizeY.Enabled = this.numericUpDownSizeX.Enabled;
            this.numericUpDownAtProfileSize.Enabled = this.numericUpDownSizeX.Enabled;
            this.numericUpDownAtProfileSizeMin.Enabled = this.numericUpDownSizeX.Enabled;
            this.checkBoxShowMeasureAreaGrippers.Enabled = this.checkBoxShowMeasureArea.Checked;
            // Gripper labels can be turned on only when the grippers check box is both enabled and
            // checked, which in turn needs the area to be shown.
            if (this.checkBoxShowMeasureAreaGrippers.Enabled && this.checkBoxShowMeasureAreaGrippers.Checked)
            {
                num41 = 1;
            }
            else
            {
                num41 = 0;
            }
            this.checkBoxShowMeasureAreaGripperLabels.Enabled = num41 != 0;
            if ((this.comboBoxMeasureMode2.SelectedIndex != 3) && (this.comboBoxMeasureMode2.SelectedIndex != 4))
            {
                num40 = 1;
            }
            else
            {
                num40 = 0;
            }
            this.checkBoxShowMeasureAreaMode.Enabled = num40 != 0;
            if (this.checkBoxShowMeasureAreaValue.Checked && this.checkBoxShowMeasureAreaName.Checked)
            {
                num39 = 1;
            }
            else
            {
                num39 = 0;
            }
            this.checkBoxShowMeasureArea2Lines.Enabled = num39 != 0;
            // The fixed label font size check box is offered only with quality-optimised overlays,
            // and its numeric box needs that check box both enabled and checked.
            if (this.Conf.Main.OptimizeOvl == DordeLio.ConfigConf.Optimization.Qual)
            {
                num38 = 1;
            }
            else
            {
                num38 = 0;
            }
            this.checkBoxFixedLabelFontSize.Enabled = num38 != 0;
            if (this.checkBoxFixedLabelFontSize.Checked && this.checkBoxFixedLabelFontSize.Enabled)
            {
                num37 = 1;
            }
            else
            {
                num37 = 0;
            }
            this.numericUpDownFixedLabelFontSize.Enabled = num37 != 0;
            // An empty measuring-area list disables adding calculated areas, removing, resetting
            // to standard and moving; a calculated area needs at least one measuring area.
            if (this.Objects.Meas.Length == 0)
            {
                num33 = 0;
            }
            else
            {
                num33 = 1;
            }
            this.buttonCalculatedAreaAdd.Enabled = num33 != 0;
            if (this.Objects.Meas.Length == 0)
            {
                num32 = 0;
            }
            else
            {
                num32 = 1;
            }
            this.buttonMeasureAreaRemove.Enabled = num32 != 0;
            if (this.Objects.Meas.Length == 0)
            {
                num31 = 0;
            }
            else
            {
                num31 = 1;
            }
            this.buttonMeasureAreaStandard.Enabled = num31 != 0;
            if (this.Objects.Meas.Length == 0)
            {
                num28 = 0;
            }
            else
            {
                num28 = 1;
            }
            this.buttonMeasureAreaUp.Enabled = num28 != 0;
            if (this.Objects.Meas.Length == 0)
            {
                num27 = 0;
            }
            else
            {
                num27 = 1;
            }
            this.buttonMeasureAreaDown.Enabled = num27 != 0;
            if ((this.comboBoxMeasureMode2.SelectedIndex != 3) && (this.comboBoxMeasureMode2.SelectedIndex != 4))
            {
                num35 = 0;
            }
            else
            {
                num35 = 1;
            }
            this.labelDistr.Visible = num35 != 0;
            this.labelDistributionRangeUnit.Visible = this.labelDistr.Visible;
            this.numericUpDownDistributionLo.Visible = this.labelDistr.Visible;
            this.numericUpDownDistributionHi.Visible = this.labelDistr.Visible;
            // Only selection 4 shows the metric size box, its unit text box and its label.
            if (this.comboBoxMeasureMode2.SelectedIndex == 4)
            {
                num15 = 1;
            }
            else
            {
                num15 = 0;
            }
            this.numericUpDownMetricSize.Visible = num15 != 0;
            this.textBoxMeasureAreaUnit.Visible = this.numericUpDownMetricSize.Visible;
            this.labelAreaSize.Visible = this.numericUpDownMetricSize.Visible;
            this.checkBoxStaggerMeasureAreas.Visible = this.checkBoxWidenNarrowFormats.Checked;
            // GetType classifies the selected list index; any other result, which includes the
            // case with no selection, leaves both group boxes and the Up/Down buttons as set
            // above.
            switch (this.Objects.GetType(this.listBoxMeasureAreas.SelectedIndex))
            {
                case MeasureType.MeasuringObject:
                    this.groupBoxMeasureArea.Visible = true;
                    this.groupBoxCalculation.Visible = false;
                    if (this.Objects.Meas.Length > 0)
                    {
                        num14 = 1;
                    }
                    else
                    {
                        num14 = 0;
                    }
                    this.groupBoxMeasureArea.Enabled = num14 != 0;
                    mode2 = (MeasureMode)(this.comboBoxMeasureMode.SelectedIndex + 1);
                    // Polygon and spline share the polygon editor (flag3), and super areas use
                    // their own editor (flag2).
                    if ((mode2 == MeasureMode.Polygon) || (mode2 == MeasureMode.Spline))
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }
                    flag3 = num4 != 0;
                    flag2 = mode2 == MeasureMode.Super;
                    flag4 = this.checkBoxBindToTempProfile.Checked;
                    // Hot and cold spot tracking is unavailable for ellipse, polygon, spline and
                    // super areas.
                    if (((mode2 == MeasureMode.Ellipse) || flag3) || flag2)
                    {
                        num13 = 0;
                    }
                    else
                    {
                        num13 = 1;
                    }
                    this.checkBoxHotSpot.Enabled = num13 != 0;
                    this.checkBoxColdSpot.Enabled = this.checkBoxHotSpot.Enabled;
                    // When the area is bound to a temperature profile (flag4) only the
                    // bound-position group shows. Otherwise exactly one of polygon, super area or
                    // free position shows, because flag2 and flag3 cannot both be true for one
                    // mode.
                    if (!flag4 && flag3)
                    {
                        num12 = 1;
                    }
                    else
                    {
                        num12 = 0;
                    }
                    this.groupBoxPolygon.Visible = num12 != 0;
                    if (!flag4 && flag2)
                    {
                        num11 = 1;
                    }
                    else
                    {
                        num11 = 0;
                    }
                    this.groupBoxSuperArea.Visible = num11 != 0;
                    if ((!flag4 && !flag3) && !flag2)
                    {
                        num10 = 1;
                    }
                    else
                    {
                        num10 = 0;
                    }
                    this.groupBoxFreePosition.Visible = num10 != 0;
                    this.groupBoxBoundPosition.Visible = flag4;
                    if (flag2)
                    {
                        num9 = 0;
                    }
                    else
                    {
                        num9 = 1;
                    }
                    // Super areas cannot be bound to a temperature profile.
                    this.checkBoxBindToTempProfile.Enabled = num9 != 0;
                    // The general panel starts below the lowest visible control of the second mode
                    // row, e.g. with mode-2 selection 0 and the combo box at Top 100 the panel
                    // starts at 140.
                    if (this.comboBoxMeasureMode2.SelectedIndex == 4)
                    {
                        this.panelMeasureAreaGeneral.Top = this.numericUpDownMetricSize.Top + 0x19;
                    }
                    else if (this.comboBoxMeasureMode2.SelectedIndex == 3)
                    {
                        this.panelMeasureAreaGeneral.Top = this.numericUpDownDistributionLo.Top + 30;
                    }
                    else
                    {
                        this.panelMeasureAreaGeneral.Top = this.comboBoxMeasureMode2.Top + 40;
                    }
                    // Sizes the panel to end 5 pixels above the free-position group: a panel Top
                    // of 140 and a group Top of 300 give a Height of 155.
                    num8 = -5 - this.panelMeasureAreaGeneral.Top;
                    this.panelMeasureAreaGeneral.Height = this.groupBoxFreePosition.Top + num8;
                    this.checkBoxHideMeasureArea.Left = this.checkBox_UseInSecondaryScreen.Right;
                    // Places the spot exclusion label right of whichever of the include and
                    // exclude check boxes reaches further to the right.
                    if (this.checkBoxIncludeArea.Right > this.checkBoxExcludeArea.Right)
                    {
                        this.labelSpotExclusion.Left = this.checkBoxIncludeArea.Right;
                    }
                    else
                    {
                        this.labelSpotExclusion.Left = this.checkBoxExcludeArea.Right;
                    }
                    // Measuring areas occupy list indices 0 to Meas.Length − 1, so Up needs an
                    // index above 0 and Down needs one below the last measuring area.
                    if (this.listBoxMeasureAreas.SelectedIndex > 0)
                    {
                        num6 = 1;
                    }
                    else
                    {
                        num6 = 0;
                    }
                    this.buttonMeasureAreaUp.Enabled = num6 != 0;
                    if (this.listBoxMeasureAreas.SelectedIndex < (this.Objects.Meas.Length - 1))
                    {
                        num5 = 1;
                    }
                    else
                    {
                        num5 = 0;
                    }
                    this.buttonMeasureAreaDown.Enabled = num5 != 0;
                    mode = this.Conf.Settings.EventGrabber.Mode;
                    // The area that triggers the event grabber, in UntilNextAlarm or WhileAlarm mode, cannot
                    // also be used on the secondary screen. Its check box is cleared so the two
                    // settings cannot both be on.
                    if ((this.listBoxMeasureAreas.SelectedIndex == this.comboBoxEventGrabberTriggeringMeasureArea.SelectedIndex) && ((mode == EventGrabber.TriggerMode.UntilNextAlarm) || (mode == EventGrabber.TriggerMode.WhileAlarm)))
                    {
                        num16 = 0;
                    }
                    else
                    {
                        num16 = 1;
                    }
                    // A cleared and disabled check box is what the event grabber rule above needs;
                    // the Checked change is only made when the box is disabled.
                    this.checkBox_UseInSecondaryScreen.Enabled = num16 != 0;
                    if (!this.checkBox_UseInSecondaryScreen.Enabled)
                    {
                        this.checkBox_UseInSecondaryScreen.Checked = false;
                    }
                    break;
                case MeasureType.CalculatedObject:
                    this.groupBoxMeasureArea.Visible = false;
                    this.groupBoxCalculation.Visible = true;
                    // The index arithmetic assumes one list entry between the last measuring area
                    // and the first calculated area, so list index i holds Calc[i − Meas.Length −
                    // 1]. With three measuring areas and two calculated ones, index 3 is that
                    // entry and indices 4 and 5 are Calc[0] and Calc[1].
                    index = this.listBoxMeasureAreas.SelectedIndex;
                    objects = this.Objects;
                    // Up needs an entry above that is itself a calculated area: with Meas.Length
                    // 3, index 4 gives 4 > 4, which is false, so Calc[0] cannot move up.
                    num18 = (index > (objects.Meas.Length + 1)) ? ((byte)1) : ((byte)0);
                    this.buttonMeasureAreaUp.Enabled = num18 != 0;
                    if (this.buttonMeasureAreaUp.Enabled)
                    {
                        // The selected calculated area cannot move above the entry directly above
                        // it if it lists that entry's index among its operands, e.g. index 5
                        // referencing operand 4.
                        obj2 = this.Objects.Calc[index - objects.Meas.Length - 1];
                        operands = obj2.Operands;
                        if (operands != null)
                        {
                            for (num17 = 0; num17 < operands.Length; num17++)
                            {
                                if (operands[num17] == (index - 1))
                                {
                                    this.buttonMeasureAreaUp.Enabled = false;
                                }
                            }
                        }
                    }
                    // Down needs a calculated area below: index 4 < 2 + 3 allows it, while index
                    // 5, the last one, does not.
                    num20 = (index < (objects.Calc.Length + objects.Meas.Length)) ? ((byte)1) : ((byte)0);
                    this.buttonMeasureAreaDown.Enabled = num20 != 0;
                    if (this.buttonMeasureAreaDown.Enabled)
                    {
                        // Calc[index − Meas.Length] is the entry directly below the selection; if
                        // it uses the selected index as an operand, moving down is blocked.
                        obj3 = this.Objects.Calc[index - objects.Meas.Length];
                        operands = obj3.Operands;
                        if (operands != null)
                        {
                            for (num19 = 0; num19 < operands.Length; num19++)
                            {
                                if (operands[num19] == index)
                                {
                                    this.buttonMeasureAreaDown.Enabled = false;
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Called after a change in the dialog, so OK and Apply are always re-enabled.
        /// </summary>
        protected void EnablingOKApply()
        {
            this.buttonOK.Enabled = true;
            this.buttonApply.Enabled = true;
            // With auto-apply on, or after a resolution change, the dialog values are earned at
            // once, and the estimated file size and total time are then recalculated in that
            // order.
            if (this.checkBoxAutoApply.Checked || this.ArrangedResolutionDirty)
            {
                this.EarnDialog();
                this.CalculateEstimatedFileSize();
                this.CalculateTotalTime();
            }
        }

        /// <summary>
        /// Sets the numeric maxima from the image size: size and zoom right/bottom fields may reach
        /// the full width or height, while every coordinate field is capped one lower, e.g. 160×120
        /// allows SizeX up to 160 but LocX only up to 159.
        /// </summary>
        protected void SetControlsLimits()
        {
            int width;
            int height;
            // Uses the sighting-view flag captured in the constructor; a zero width or height
            // falls back to 160 or 120, each on its own.
            if (!this.IsLinescannerSightingView)
            {
                width = this.ImagerFG.get_ResolutionIR(0).Width;
                height = this.ImagerFG.get_ResolutionIR(0).Height;
                width = (width != 0) ? width : 160;
                height = (height != 0) ? height : 120;
            }
            else
            {
                LinescannerSection linescanner = this.Conf.Linescanner;
                int lineLength;
                // In sighting view the source orientation picks the length of one scan line:
                // top-down or bottom-up scanning uses the sensor width, any other orientation uses
                // the sensor height.
                switch (linescanner.SrcOrientation)
                {
                    case DordeLio.ConfigConf.Orientation.TopDown:
                    case DordeLio.ConfigConf.Orientation.BottomUp:
                        lineLength = this.ImagerFG.get_ResolutionIR(0).Width;
                        break;

                    default:
                        lineLength = this.ImagerFG.get_ResolutionIR(0).Height;
                        break;
                }
                // The destination orientation decides which axis shows the history: e.g. a
                // 640-pixel line with 500 history lines and a non-vertical destination gives width
                // 500 and height 640.
                switch (linescanner.DstOrientation)
                {
                    case DordeLio.ConfigConf.Orientation.TopDown:
                    case DordeLio.ConfigConf.Orientation.BottomUp:
                        height = linescanner.HistoryLines;
                        width = lineLength;
                        break;

                    default:
                        width = linescanner.HistoryLines;
                        height = lineLength;
                        break;
                }
            }

            this.numericUpDownSizeX.Maximum = width;
            this.numericUpDownSizeY.Maximum = height;
            this.numericUpDownZoomRight.Maximum = width;
            this.numericUpDownZoomBottom.Maximum = height;
            width--;
            height--;
            this.numericUpDownLocX.Maximum = width;
            this.numericUpDownLocY.Maximum = height;
            this.numericUpDownZoomLeft.Maximum = width;
            this.numericUpDownZoomTop.Maximum = height;
            this.numericUpDownTempProfile1P1X.Maximum = width;
            this.numericUpDownTempProfile1P1Y.Maximum = height;
            this.numericUpDownTempProfile1P2X.Maximum = width;
            this.numericUpDownTempProfile1P2Y.Maximum = height;
            this.numericUpDownTempProfile2P1X.Maximum = width;
            this.numericUpDownTempProfile2P1Y.Maximum = height;
            this.numericUpDownTempProfile2P2X.Maximum = width;
            this.numericUpDownTempProfile2P2Y.Maximum = height;
            this.numericUpDownNormalPointX.Maximum = width;
            this.numericUpDownNormalPointY.Maximum = height;
            this.numericUpDownRefPointX.Maximum = width;
            this.numericUpDownRefPointY.Maximum = height;
            this.numericUpDownPolygonX.Maximum = width;
            this.numericUpDownPolygonY.Maximum = height;
        }

        /// <summary>
        /// Keeps the palette-focus choice valid: a high, mid or low focus button stays checked only
        /// while the matching range uses the palette or extended palette mode. If none of the three
        /// remains checked, standard focus is selected.
        /// </summary>
        protected void CheckGroupBoxPaletteFocus()
        {
            int num;
            int num2;
            int num3;
            if (!this.radioButtonMeasColorsRangeHighModePal.Checked && !this.radioButtonMeasColorsRangeHighModePalExt.Checked)
            {
                num3 = 0;
            }
            else
            {
                num3 = 1;
            }
            // ANDing the current state with num3 can only clear the button, never check it.
            this.radioButtonPaletteFocusHighRange.Checked = ((byte)(this.radioButtonPaletteFocusHighRange.Checked ? 1 : 0) & num3) != 0;
            if (!this.radioButtonMeasColorsRangeMidModePal.Checked && !this.radioButtonMeasColorsRangeMidModePalExt.Checked)
            {
                num2 = 0;
            }
            else
            {
                num2 = 1;
            }
            this.radioButtonPaletteFocusMidRange.Checked = ((byte)(this.radioButtonPaletteFocusMidRange.Checked ? 1 : 0) & num2) != 0;
            if (!this.radioButtonMeasColorsRangeLowModePal.Checked && !this.radioButtonMeasColorsRangeLowModePalExt.Checked)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            this.radioButtonPaletteFocusLowRange.Checked = ((byte)(this.radioButtonPaletteFocusLowRange.Checked ? 1 : 0) & num) != 0;
            if (!this.radioButtonPaletteFocusHighRange.Checked && !this.radioButtonPaletteFocusMidRange.Checked && !this.radioButtonPaletteFocusLowRange.Checked)
            {
                this.radioButtonPaletteFocusStandard.Checked = true;
            }
            return;
        }

        /// <summary>
        /// Handles a new selection in the areas list: entries whose text starts with "-" cannot be
        /// selected, and the list jumps back to the last valid index kept in Module1.so.
        /// </summary>
        protected void MeasureAreaChanged(ListBox listBox)
        {
            if (listBox.SelectedIndex >= 0)
            {
                if (!listBox.SelectedItem.ToString().StartsWith("-"))
                {
                    Module1.so = listBox.SelectedIndex;
                }
                else
                {
                    listBox.SelectedIndex = Module1.so;
                    return;
                }
            }
            // Raised with −1, −1 whenever the handler gets this far, including when the selection
            // has not changed.
            this.raise_PolygonPointSelected(-1, -1);
            if (this.listBoxMeasureAreas.SelectedIndex == -1)
            {
                return;
            }
            // SelAreaIndex is the area whose values the controls currently hold; if it equals the
            // list selection there is nothing to swap.
            int index = this.SelAreaIndex;
            if (this.listBoxMeasureAreas.SelectedIndex == index)
            {
                return;
            }
            // The previous area is earned back into Objects before any controls are filled for the
            // new one; reversing this order would overwrite unsaved edits with the new area's
            // values.
            switch (this.Objects.GetType(index))
            {
                case MeasureType.MeasuringObject:
                    this.EarnMeasureArea(this.SelAreaIndex);
                    break;

                case MeasureType.CalculatedObject:
                    this.EarnCalculatedArea(this.SelAreaIndex);
                    break;
            }
            switch (this.Objects.GetType(this.listBoxMeasureAreas.SelectedIndex))
            {
                case MeasureType.MeasuringObject:
                    this.FillMeasureArea(this.listBoxMeasureAreas.SelectedIndex);
                    break;

                case MeasureType.CalculatedObject:
                    this.FillCalculatedArea(this.listBoxMeasureAreas.SelectedIndex);
                    break;
            }
            this.listBoxMeasureAreas.Invalidate();
            // Enabling runs after the fill so that enabled states reflect the newly loaded values.
            this.Enabling();
        }

        /// <summary>
        /// Unchecks hot spot if the index is the hot-spot object, otherwise cold spot if it is the
        /// cold-spot object; when both match, only hot spot is cleared in one call.
        /// </summary>
        protected void CheckResetSpots(int index)
        {
            if (index == this.HotSpotObject)
            {
                this.checkBoxHotSpot.Checked = false;
            }
            else if (index == this.ColdSpotObject)
            {
                this.checkBoxColdSpot.Checked = false;
            }
            return;
        }

        /// <summary>
        /// Gives a measuring area a default polygon when it has none or fewer than 3 points, except
        /// in sighting view; an existing polygon with 3 or more points is kept.
        /// </summary>
        protected void CheckCreatePolygon(int index)
        {
            if (!this.ImagerFG.LinescannerSightingView)
            {
                MeasuringObject obj2 = this.Objects.Meas[index];
                if ((obj2.MPoly == null) || (obj2.MPoly.Points == null) || (obj2.MPoly.Points.Length < 3))
                {
                    obj2.MPoly = new ConfigFile.Polygon(new Point[4]);
                    obj2.MPolyF = new ConfigFile.PolygonF(new PointF[4]);
                    // Builds a four-point diamond around (X, Y) with half the rectangle's size as
                    // reach: X 50, Y 40, Width 20, Height 10 give (50,35), (60,40), (50,45),
                    // (40,40).
                    ConfigFile.Rect mRect = obj2.MRect;
                    int x = mRect.X;
                    int y = mRect.Y;
                    int num3 = mRect.Width / 2;
                    int num4 = mRect.Height / 2;
                    obj2.MPoly.Points[0] = new Point(x, y - num4);
                    obj2.MPoly.Points[1] = new Point(num3 + x, y);
                    obj2.MPoly.Points[2] = new Point(x, num4 + y);
                    obj2.MPoly.Points[3] = new Point(x - num3, y);
                    // MPolyF gets the same points in relative form, computed against the source IR
                    // resolution, so both polygon forms are replaced together.
                    for (int i = 0; i < obj2.MPoly.Points.Length; i++)
                    {
                        PointF tf = Program.ToRelative(obj2.MPoly.Points[i], this.SourceResolutionIR);
                        obj2.MPolyF.Points[i] = tf;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Lists the area's polygon points as "P1:  [x, y]" with one-based labels, then selects
        /// selectIndex; the list is left empty and nothing is selected when the area has no
        /// polygon.
        /// </summary>
        protected void FillPolygon(int index, int selectIndex)
        {
            MeasuringObject measureObj = this.Objects.Meas[index];
            this.listBoxPolygonPoints.Items.Clear();
            if ((measureObj.MPoly != null) && (measureObj.MPoly.Points != null))
            {
                for (int i = 0; i < measureObj.MPoly.Points.Length; i++)
                {
                    this.listBoxPolygonPoints.Items.Add(string.Format("P{0}:  [{1}, {2}]", i + 1, measureObj.MPoly.Points[i].X, measureObj.MPoly.Points[i].Y));
                }
                this.listBoxPolygonPoints.SelectedIndex = selectIndex;
            }
            return;
        }

        protected void EarnPolygon(int index)
        {
        }

        /// <summary>
        /// Shows the super area's member choices: every measuring area accepted by
        /// AdminAreaOfSuperArea is listed, and it is checked when its index appears in Super.Areas.
        /// </summary>
        protected void FillSuperArea(int index)
        {
            this.checkedListBoxSuperArea.Items.Clear();
            DordeLio.ConfigConf.MeasuringObject obj2 = this.Objects.Meas[index];
            int[] areas = obj2.Super.Areas;
            // An empty Areas array is treated like null, so no items are checked.
            int[] numArray2 = ((areas != null) && (areas.Length >= 1)) ? areas : null;
            int width = 0;
            // The group box title carries a " " + label suffix exactly when the area is a
            // secondary object. The suffix is added or removed only when the current title
            // disagrees, e.g. "Areas" with label "(sec)" becomes "Areas (sec)" and back.
            bool flag = this.groupBoxSuperArea.Text.EndsWith(this.labelSuperSelectedAreasSec.Text);
            bool secondaryObject = obj2.SecondaryObject;

            if (secondaryObject != flag)
            {
                string text;
                if (secondaryObject)
                {
                    text = this.groupBoxSuperArea.Text + " " + this.labelSuperSelectedAreasSec.Text;
                }
                else
                {
                    // Removes the label text plus the one separating space from the end of the
                    // title.
                    int length = -1 - this.labelSuperSelectedAreasSec.Text.Length;
                    text = this.groupBoxSuperArea.Text.Remove(this.groupBoxSuperArea.Text.Length + length);
                }
                this.groupBoxSuperArea.Text = text;
            }
            this.labelSuperSelectedAreasSec.Visible = false;
            int num5 = 0;
            int num7 = 0;
            for (int j = 0; j < this.Objects.Meas.Length; j++)
            {
                // The counter width is the index of the next item in the checked list box, which
                // differs from j whenever areas are skipped.
                if (this.AdminAreaOfSuperArea(index, j))
                {
                    Size size = TextRenderer.MeasureText(this.Objects.Meas[j].Name, this.checkedListBoxSuperArea.Font);
                    // Tracks the widest name, counting its height as extra margin on top of its
                    // width.
                    num5 = (num5 > (size.Width + size.Height)) ? num5 : (size.Width + size.Height);
                    this.checkedListBoxSuperArea.Items.Add(this.Objects.Meas[j].Name);
                    if (numArray2 != null)
                    {
                        for (int k = 0; k < numArray2.Length; k++)
                        {
                            if (j == numArray2[k])
                            {
                                this.checkedListBoxSuperArea.SetItemChecked(width, true);
                                break;
                            }
                        }
                    }
                    width++;
                }
            }
            // The column width is the widest name plus 10, capped at 220, e.g. a name measuring
            // 80×15 gives 105.
            int num = num5 + 10;
            num7 = (num < 220) ? num : 220;
            this.checkedListBoxSuperArea.ColumnWidth = num7;
            return;
        }
    }
}
