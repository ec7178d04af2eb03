/*
 * Builds, reads back and enables the rows of the alarm table on the measuring form, and adds rows
 * to the temperature/time diagram table. FillAlarmTable clears the alarm panel and lays out one
 * row per measuring object, per calculated object, per fixed sensor (cursor, chip, internal,
 * reference) and per uncertainty input, with an extra "all" row after groups that have more than
 * one member. EarnAlarmTable and EnableAlarmTable walk the same row sequence, so a control is
 * found again by its name prefix plus the running row index. A change to the row order in one of
 * these three methods must be made in all three, or values are read from or enabled on the wrong
 * row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DordeLio;
using DordeLio.Temperature;
using ConfigFile;
using DordeLio.ConfigConf;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
    public partial class FormMeasuring : FormImagerOptions
    {
        //======================================================================================================
        // GetZoomRect()
        //--------------
        protected void GetZoomRect(bool first)
        {
            // Copies the selected measuring object's rectangle into the four zoom bounds and
            // switches the zoom to user-defined.
            ConfigFile.Rect rect = new ConfigFile.Rect();
            // The combo box position is used directly as an index into Objects.Meas, so its
            // entries must be in the same order as that array.
            int i = comboBoxZoomRectMObj.SelectedIndex;
            DordeLio.ConfigConf.MeasuringObject[] meas = Objects.Meas;
            // If the selection is past the end of the array, no bounds are changed, but the radio
            // button and detector reset below still run.
            if (i < meas.Length) {
                rect = meas[i].MRect;
                // MRect stores a centre point and a size, so each edge is the centre minus or plus
                // half the size: with X=100 and Width=40, left becomes 80 and right becomes 120.
                SetNumericUpDown(numericUpDownZoomLeft, rect.X - rect.Width / 2);
                SetNumericUpDown(numericUpDownZoomTop, rect.Y - rect.Height / 2);
                SetNumericUpDown(numericUpDownZoomRight, rect.Width / 2 + rect.X);
                SetNumericUpDown(numericUpDownZoomBottom, rect.Height / 2 + rect.Y);
            }
            // Checking the user-defined option makes the zoom follow the bounds that were just
            // written.
            radioButtonZoomUserDef.Checked = true;
            ResetLSSlitDetector();
        }

        /// <summary>
        /// Adds one auto-sized empty label after the last row, so the final row of real controls is
        /// followed by a cell the panel can lay out.
        /// </summary>
        protected void DummyLineAtEndOfTable(TableLayoutPanel tableLayoutPanel) {
            Label lbl = new Label();
            lbl.Name = "lblDummy_" + tableLayoutPanel.Name;
            lbl.AutoSize = true;
            tableLayoutPanel.Controls.AddRange(new Control[] { lbl });
        }

        //======================================================================================================
        // ClearControls
        //--------------
        protected void ClearControls(TableLayoutPanel TLPanel)
        {
            // The controls are copied to a separate list first, because the panel's collection is
            // cleared before any control is disposed and the list keeps references to them.
            List<Control> lstControl = new List<Control>();
            foreach (Control control in TLPanel.Controls)
            {
                lstControl.Add(control);
            }
            // The panel drops all of its children in one step before they are disposed one by one.
            TLPanel.Controls.Clear();

            foreach (Control control in lstControl)
            {
                if (control != null)
                {
                    // Disposing frees each control's window handle and font resources, which would
                    // otherwise remain after the table is rebuilt.
                    control.Dispose();
                }
            }
        }

        /// <summary>
        /// Appends one row of alarm editors for one alarm set to tableLayoutPanelAlarms and
        /// registers its numeric fields in ControlTriplesAlarms. The index is the row number used
        /// in every control name, and later lookups in EarnAlarmTableLine and EnableAlarmTableLine
        /// depend on it. Minimum and Maximum bound every temperature field, and fahrenheit and
        /// isDelta tell CreateNumericUpDown how to convert the stored values for display.
        /// </summary>
        protected void FillAlarmTableLine(int index, string name, bool markable, MeasuringAlarms alarms, bool bold, int eventIdx,
          double Minimum, double Maximum, bool fahrenheit, bool isDelta)
        {
            Control lblMeasureArea;
            string[] strArUnc = { "1", "2", "1,2", "3", "1,3", "2,3", "1,2,3" };

            // Plain rows get a right-aligned name label. "All" rows get a check box, which
            // EnableAlarmTableLine later uses to show or hide the rest of the row.
            if (!markable)
            {
                lblMeasureArea = new Label();
                lblMeasureArea.Text = name;
                lblMeasureArea.Name = "lblMeasureArea" + index;
                ((Label)lblMeasureArea).TextAlign = ContentAlignment.MiddleRight;
            }
            else {
                // The check box always starts unchecked, so the editors of an "all" row are hidden
                // after every rebuild.
                lblMeasureArea = (Control)CreateCheckBox("checkBoxMeasureArea", index, false, eventIdx);
                lblMeasureArea.Text = name;
                lblMeasureArea.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                ((CheckBox)lblMeasureArea).CheckAlign =
                    ((CheckBox)lblMeasureArea).TextAlign = ContentAlignment.MiddleRight;
            }
            // A bold copy of the current font marks the standard object and every "all" row.
            if (bold) lblMeasureArea.Font = new System.Drawing.Font(lblMeasureArea.Font, FontStyle.Bold);

            // Min and max share the same range, step and conversion flags as all the other
            // temperature fields in the row.
            NumericUpDown numericUpDownTempMin = this.CreateNumericUpDown("numericUpDownTempMin", index,
              alarms.TempMin, eventIdx, Minimum, Maximum, 1, 0.1, fahrenheit, isDelta);
            NumericUpDown numericUpDownTempMax = CreateNumericUpDown("numericUpDownTempMax", index,
              alarms.TempMax, eventIdx, Minimum, Maximum, 1, 0.1, fahrenheit, isDelta);
            CheckBox checkBoxTempUsePreAlarm = (CheckBox)CreateCheckBox("checkBoxTempUsePreAlarm", index,
              alarms.Warning, eventIdx);
            checkBoxTempUsePreAlarm.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            checkBoxTempUsePreAlarm.CheckAlign = ContentAlignment.MiddleLeft;

            NumericUpDown numericUpDownTempPreAlarmLo = CreateNumericUpDown("numericUpDownTempPreAlarmLo", index,
              alarms.TempWarnLo, eventIdx, Minimum, Maximum, 1, 0.1, fahrenheit, isDelta);
            // The pre-alarm bounds start enabled only when pre-alarms are switched on.
            // EnableAlarmTableLine applies the same rule again after the table is built.
            numericUpDownTempPreAlarmLo.Enabled = alarms.Warning;
            NumericUpDown numericUpDownTempPreAlarmHi = this.CreateNumericUpDown("numericUpDownTempPreAlarmHi", index,
              alarms.TempWarnHi, eventIdx, Minimum, Maximum, 1, 0.1, fahrenheit, isDelta);
            numericUpDownTempPreAlarmHi.Enabled = alarms.Warning;

            NumericUpDown numericUpDownTempAlarmLo = CreateNumericUpDown("numericUpDownTempAlarmLo", index,
              alarms.TempAlarmLo, eventIdx, Minimum, Maximum, 1, 0.1, fahrenheit, isDelta);
            NumericUpDown numericUpDownTempAlarmHi = CreateNumericUpDown("numericUpDownTempAlarmHi", index,
              alarms.TempAlarmHi, eventIdx, Minimum, Maximum, 1, 0.1, fahrenheit, isDelta);

            CheckBox checkBoxShowBarGraph = CreateCheckBox("checkBoxShowBarGraph", index,
              alarms.ShowBarGraph, eventIdx);
            checkBoxShowBarGraph.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            checkBoxShowBarGraph.CheckAlign = ContentAlignment.MiddleCenter;
            CheckBox checkBoxAlarmAppl = CreateCheckBox("checkBoxAlarmAppl", index, alarms.Appl, eventIdx);
            checkBoxAlarmAppl.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            checkBoxAlarmAppl.CheckAlign = ContentAlignment.MiddleCenter;

            // The PIF label reflects the current alarm settings of this row.
            Label labelToPIF =
              CreateAlarmToPIFLabel("labelAlarmToPIF", index, alarms, eventIdx);

            // The narrow spacer labels take up the gap columns between the groups of fields.
            Label lblDummy1 = new Label();
            lblDummy1.Name = "lblDummy1" + index;
            lblDummy1.AutoSize = false;
            lblDummy1.Width = 1;

            Label lblDummy1b = new Label();
            lblDummy1b.Name = "lblDummy1" + index;
            lblDummy1b.AutoSize = false;
            lblDummy1b.Width = 1;

            Label lblDummy2 = new Label();
            lblDummy2.Name = "lblDummy2" + index;
            lblDummy2.AutoSize = false;
            lblDummy2.Width = 1;

            // The uncertainty cell has no control here, so this slot of the row is passed as null.
            Control lblUncertainty = null;
            // The order of this array sets the column order, because the panel fills cells left to
            // right and wraps to a new row.
            tableLayoutPanelAlarms.Controls.AddRange(new Control[] {
              lblMeasureArea, 
              numericUpDownTempMin,
              numericUpDownTempMax,
              lblDummy1, 
              checkBoxTempUsePreAlarm, 
              numericUpDownTempPreAlarmLo,
              numericUpDownTempPreAlarmHi,
              lblDummy1b, 
              numericUpDownTempAlarmLo, 
              numericUpDownTempAlarmHi,
              checkBoxShowBarGraph,
              checkBoxAlarmAppl,
              labelToPIF,
              lblUncertainty,
              new Label(),
              lblDummy2});
            // Each row gets a fixed height. FillAlarmTable later makes the last row of each group
            // taller.
            tableLayoutPanelAlarms.RowStyles.Add(
              new RowStyle(SizeType.Absolute, StandardRowHeight_tlpAlarms));

            // Each numeric field is paired with a readable path of the form "[row name]: group
            // header: column header", built from the table's header labels, so the field can be
            // identified outside the table.
            if (ControlTriplesAlarms != null)
            {
                ControlTriplesAlarms.Add(new ControlTriple(numericUpDownTempMin,
                  "[" + lblMeasureArea.Text + "]: " + labelAlarmsTemps.Text + ": " + labelAlarmsTempMin.Text));
                ControlTriplesAlarms.Add(new ControlTriple(numericUpDownTempMax,
                  "[" + lblMeasureArea.Text + "]: " + labelAlarmsTemps.Text + ": " + labelAlarmsTempMax.Text));
                ControlTriplesAlarms.Add(new ControlTriple(numericUpDownTempPreAlarmLo,
                  "[" + lblMeasureArea.Text + "]: " + labelAlarmsTempPreAlarms.Text + ": " + labelAlarmsTempPreAlarmLo.Text));
                ControlTriplesAlarms.Add(new ControlTriple(numericUpDownTempPreAlarmHi,
                  "[" + lblMeasureArea.Text + "]: " + labelAlarmsTempPreAlarms.Text + ": " + labelAlarmsTempPreAlarmHi.Text));
                ControlTriplesAlarms.Add(new ControlTriple(numericUpDownTempAlarmLo,
                  "[" + lblMeasureArea.Text + "]: " + labelAlarmsTempAlarms.Text + ": " + labelAlarmsTempAlarmLo.Text));
                ControlTriplesAlarms.Add(new ControlTriple(numericUpDownTempAlarmHi,
                  "[" + lblMeasureArea.Text + "]: " + labelAlarmsTempAlarms.Text + ": " + labelAlarmsTempAlarmHi.Text));
            }
        }
        
        /// <summary>
        /// Rebuilds the whole alarm table from the current measuring objects, calculated objects
        /// and settings. The running index i counts rows across every group in order: measuring
        /// objects, then the measuring "all" row, then calculated objects, then the calculated
        /// "all" row, then cursor, chip, internal and reference, then the settings "all" row, then
        /// the uncertainty inputs.
        /// </summary>
        protected void FillAlarmTable()
        {
            int i;
            bool delta;
            double Max, Min;
            bool bFahr;
            string strAll = "[" + rm.GetString("Str_All") + "]:";
            // Values are converted to Fahrenheit only when raw ADUs are not being shown and the
            // chosen unit is Fahrenheit.
            if (!Appl.Debug.ShowADUs && TemperatureUnit == TUnit.Fahrenheit)
                bFahr = true;
            else
                bFahr = false;

            // Triples from the previous build refer to controls that are about to be disposed, so
            // the list is emptied first.
            if (ControlTriplesAlarms != null) ControlTriplesAlarms.Clear();

            // Hiding the panel and suspending layout while dozens of controls are replaced keeps
            // it from redrawing after each addition.
            this.tableLayoutPanelAlarms.Visible = false;
            this.tableLayoutPanelAlarms.Update();
            this.tableLayoutPanelAlarms.SuspendLayout();
            this.ClearControls(this.tableLayoutPanelAlarms);
            this.tableLayoutPanelAlarms.RowStyles.Clear();
            this.tableLayoutPanelAlarms.ColumnCount = 15;
            this.currTableLayoutPanel = this.tableLayoutPanelAlarms;
            Count[0] = Objects.Meas.Length;
            Count[1] = Objects.Calc.Length;
            Count[2] = 4;

            // In ADU mode the range comes from the debug settings. Otherwise it is a fixed range
            // of -50 to 3000.
            if (Appl.Debug.ShowADUs)
                Min = Appl.Debug.MinRange_ADU;
            else
                Min = -50;

            if (Appl.Debug.ShowADUs)
                Max = Appl.Debug.MaxRange_ADU;
            else
                Max = 3000;

            // Difference mode of the frame grabber makes every measuring value a difference, so it
            // is passed on as the delta flag.
            delta = ImagerFG.get_DifferenceMode(0);
            i = 0;


            if (Count[0] != 0)
            {
                i = 0;
                int num = Count[0];
                if (0 < num)
                {
                    do
                    {
                        MeasuringObject measObj = Objects.Meas[i];
                        // Distribution and area modes are never converted to Fahrenheit, even when
                        // the rest of the table is.
                        bool measFahr = bFahr && measObj.Mode2 != MeasureMode2.Distr && measObj.Mode2 != MeasureMode2.Area;
                        // The standard measuring object's row is bold. This test compares the row
                        // index with StandardMeasuringObject.
                        this.FillAlarmTableLine(i, measObj.Name, false, measObj.Alarms,
                            (i == this.StandardMeasuringObject), 0, Min, Max, measFahr, delta);
                        i++;
                    } while (i < Count[0]);
                }
                int num2 = Count[0];
                // An "all" row is added only when there are at least two measuring objects. It
                // starts from the standard object's alarms, or from object 0 if the standard index
                // is out of range, and it uses event index 1.
                if (num2 > 1)
                {
                    MeasuringObjects measObjs = Objects;
                    int StandObj = StandardMeasuringObject;
                    int index;
                    if (StandObj >= 0 && StandObj < num2)
                        index = StandObj;
                    else
                        index = 0;

                    MeasuringObject stdObj = measObjs.Meas[index];
                    bool stdFahr = bFahr && stdObj.Mode2 != MeasureMode2.Distr && stdObj.Mode2 != MeasureMode2.Area;
                    this.FillAlarmTableLine(i, strAll, true, stdObj.Alarms,
                      true, 1, Min, Max, stdFahr, delta);
                    i++;
                }
                // The last row of the group gets StandardRowHeight_Offset added to its height,
                // which separates the groups visually.
                RowStyle rowHeaderStyle1 = this.tableLayoutPanelAlarms.RowStyles[i - 1];
                rowHeaderStyle1.Height = rowHeaderStyle1.Height + (float)StandardRowHeight_Offset;
            }

            int num3 = Count[1];
            if (num3 != 0)
            {
                // Differences can be negative, so calculated rows may need a wider range. With -50
                // and 3000, the span is 3050, MinDelta becomes -3050 and MaxDelta becomes 3050.
                double Max1 = Max - Min;
                double Min1 = -Max1;
                double MinDelta, MaxDelta;
                if (Min1 < Min)
                    MinDelta = Min1;
                else
                    MinDelta = Min;
                if (Max1 > Max)
                    MaxDelta = Max1;
                else
                    MaxDelta = Max;
                // deltaAll begins as the difference-mode flag and is set to true if any calculated
                // row uses delta handling.
                bool deltaAll = delta;
                int num4 = 0;
                if (0 < num3)
                {
                    do
                    {
                        CalculatedObject calcObj = Objects.Calc[num4];
                        bool calcFahr = bFahr && calcObj.Mode2 != CalcMode2.Distr && calcObj.Mode2 != CalcMode2.Area;
                        // Diff, AbsDiff and difference mode give differences, so their rows use the
                        // widened range and delta conversion. One such row is enough to make the
                        // "all" row for calculated values use delta handling too.
                        if (calcObj.Operation == CalcOperation.Diff || calcObj.Operation == CalcOperation.AbsDiff || delta)
                        {
                            this.FillAlarmTableLine(i,
                                calcObj.Name,
                                false,
                                calcObj.Alarms,
                                (i == this.StandardMeasuringObject),
                                0,
                                MinDelta,
                                MaxDelta,
                                calcFahr,
                                true);
                            deltaAll = true;
                        }
                        else
                        {
                            this.FillAlarmTableLine(i,
                                calcObj.Name,
                                false,
                                calcObj.Alarms,
                                (i == this.StandardMeasuringObject),
                                0,
                                Min,
                                Max,
                                calcFahr,
                                false);
                        }
                        i++;
                    } while (++num4 < Count[1]);

                }
                // The standard index counts measuring rows, then the measuring "all" row, then
                // calculated rows. With 3 measuring objects and StandardMeasuringObject 5, this
                // gives -1 - 3 + 5 = 1, the second calculated object. Values outside the
                // calculated range fall back to 0.
                int num5 = Count[1];
                if (num5 > 1)
                {
                    int index = -1 - Objects.Meas.Length + StandardMeasuringObject;
                    if (index < 0 || index >= num5)
                        index = 0;
                    // The calculated "all" row always uses the widened range, uses event index 2,
                    // and takes the Fahrenheit flag without checking the mode.
                    this.FillAlarmTableLine(i, strAll, true,
                      Objects.Calc[index].Alarms,
                      true, 2, MinDelta, MaxDelta, bFahr, deltaAll);
                    i++;
                }
                RowStyle rowHeaderStyle2 = this.tableLayoutPanelAlarms.RowStyles[i - 1];
                rowHeaderStyle2.Height = rowHeaderStyle2.Height + (float)StandardRowHeight_Offset;
            }
            SettingsSection Sett = Conf.Settings;
            // The four sensor rows always use the normal range and are never converted as deltas.
            this.FillAlarmTableLine(i, rm.GetString("Cursor"), false, Sett.AlarmsTempAtCursor, false, 0, Min, Max, bFahr, false);
            i++;
            this.FillAlarmTableLine(i, rm.GetString("Chip"), false, Sett.AlarmsTempChip, false, 0, Min, Max, bFahr, false);
            i++;
            this.FillAlarmTableLine(i, rm.GetString("Internal"), false, Sett.AlarmsTempInternal, false, 0, Min, Max, bFahr, false);
            i++;
            this.FillAlarmTableLine(i, rm.GetString("Reference"), false, Sett.AlarmsTempRef, false, 0, Min, Max, bFahr, false);
            i++;
            // The settings "all" row starts from the cursor alarms and uses event index 3. It is
            // added even when only one of these groups is shown, because the four sensor rows are
            // always present.
            this.FillAlarmTableLine(i, strAll, true, Sett.AlarmsTempAtCursor, true, 3, Min, Max, bFahr, false);
            i++;

            RowStyle rowHeaderStyle3 = this.tableLayoutPanelAlarms.RowStyles[i - 1];
            rowHeaderStyle3.Height = rowHeaderStyle3.Height + (float)StandardRowHeight_Offset;
            // One uncertainty row is built per PIF input channel, but never more than there are
            // entries in AlarmsUncValue. With 4 channels and 2 entries, 2 rows are built.
            int num6 = Sett.PIF.In.Channel.Length;
            if (num6 >= this.Conf.Settings.AlarmsUncValue.Length)
                num6 = this.Conf.Settings.AlarmsUncValue.Length;

            int num7 = 0;
            if (0 < num6)
            {
                do
                {
                    string name = Sett.PIF.In.Channel[num7].Unc.Name;
                    // A channel without an uncertainty name is labelled with the generic "PifIn"
                    // resource text.
                    if (name != null && name.Length != 0)
                        name = Sett.PIF.In.Channel[num7].Unc.Name;
                    else
                        name = rm.GetString("PifIn");
                    // Uncertainty values are not temperatures, so they get a range of ±1,000,000
                    // and no unit or delta conversion.
                    this.FillAlarmTableLine(i, name, false, Sett.AlarmsUncValue[num7], false, 0, -1000000.0, 1000000.0, false, false);
                    i++;
                } while (++num7 < num6);
            }
            this.DummyLineAtEndOfTable(this.tableLayoutPanelAlarms);//insert dummy label at end
            this.tableLayoutPanelAlarms.ResumeLayout();
            this.tableLayoutPanelAlarms.Visible = true;

            // Click handlers are attached only after all rows exist, so every triple added above
            // receives one.
            ControlTriple_AddClickEvents(ControlTriplesAlarms);

            // Visibility and enabled state are applied last, after all controls of all rows are in
            // place.
            this.EnableAlarmTable();
        }

        /// <summary>
        /// Copies one row's editor values back into the given alarm set. Each field is written only
        /// if its control exists under this row index, so a missing control leaves the stored value
        /// as it was. The fahrenheit and isDelta flags must match those used when the row was
        /// filled, so the value converts back into the same units it was shown in.
        /// </summary>
        protected void EarnAlarmTableLine(int index, MeasuringAlarms alarms, bool fahrenheit, bool isDelta)
        {
            if (this.ControlExists("numericUpDownTempMin", index))
                alarms.TempMin = (float)(this.GetValueFromNumericUpDown("numericUpDownTempMin", index, fahrenheit, isDelta));

            if (this.ControlExists("numericUpDownTempMax", index))
                alarms.TempMax = (float)(this.GetValueFromNumericUpDown("numericUpDownTempMax", index, fahrenheit, isDelta));

            if (this.ControlExists("checkBoxTempUsePreAlarm", index))
                alarms.Warning = ((CheckBox)this.FindCheckBox("checkBoxTempUsePreAlarm", index)).Checked;

            if (this.ControlExists("numericUpDownTempPreAlarmLo", index))
                alarms.TempWarnLo = (float)(this.GetValueFromNumericUpDown("numericUpDownTempPreAlarmLo", index, fahrenheit, isDelta));

            if (this.ControlExists("numericUpDownTempPreAlarmHi", index))
                alarms.TempWarnHi = (float)(this.GetValueFromNumericUpDown("numericUpDownTempPreAlarmHi", index, fahrenheit, isDelta));

            if (this.ControlExists("numericUpDownTempAlarmLo", index))
                alarms.TempAlarmLo = (float)(this.GetValueFromNumericUpDown("numericUpDownTempAlarmLo", index, fahrenheit, isDelta));

            if (this.ControlExists("numericUpDownTempAlarmHi", index))
                alarms.TempAlarmHi = (float)(this.GetValueFromNumericUpDown("numericUpDownTempAlarmHi", index, fahrenheit, isDelta));

            if (this.ControlExists("checkBoxShowBarGraph", index))
                alarms.ShowBarGraph = ((CheckBox)this.FindCheckBox("checkBoxShowBarGraph", index)).Checked;

            if (this.ControlExists("checkBoxAlarmAppl", index))
                alarms.Appl = ((CheckBox)this.FindCheckBox("checkBoxAlarmAppl", index)).Checked;
        }

        /// <summary>
        /// Writes the table back into the configuration, walking rows in the same order
        /// FillAlarmTable built them. The "all" rows are only stepped over, so their values are
        /// never written back by this method.
        /// </summary>
        protected void EarnAlarmTable()
        {
            this.currTableLayoutPanel = this.tableLayoutPanelAlarms;
            int Count = this.tableLayoutPanelAlarms.Controls.Count;

            bool bFahr;
            // This uses the same Fahrenheit rule as FillAlarmTable. If the two disagree, values
            // would be converted back in the wrong unit.
            if (!this.Appl.Debug.ShowADUs && this.TemperatureUnit == TUnit.Fahrenheit)
                bFahr = true;
            else
                bFahr = false;

            // Measuring rows use the difference-mode flag for delta handling, as they did when the
            // table was filled.
            bool TIS = this.ImagerFG.get_DifferenceMode(0);
            int idx = 0;
            if (0 < this.Objects.Meas.Length)
            {
                do
                {
                    if (bFahr && this.Objects.Meas[idx].Mode2 != MeasureMode2.Distr && this.Objects.Meas[idx].Mode2 != MeasureMode2.Area)
                        this.EarnAlarmTableLine(idx, this.Objects.Meas[idx].Alarms, true, TIS);
                    else
                        this.EarnAlarmTableLine(idx, this.Objects.Meas[idx].Alarms, false, TIS);

                    idx++;
                } while (idx < this.Objects.Meas.Length);
            }
            
            MeasuringObjects oMO = this.Objects;
            // Steps over the measuring "all" row, which exists only when there are at least two
            // measuring objects.
            if (oMO.Meas.Length > 1)
            {
                idx++;
            }
            int num5 = 0;
            if (0 < oMO.Calc.Length)
            {
                bool isDelta;
                do
                {
                    if (bFahr && this.Objects.Calc[num5].Mode2 != CalcMode2.Distr && this.Objects.Calc[num5].Mode2 != CalcMode2.Area)
                        isDelta = true;
                    else
                        isDelta = false;
                    // The third argument is named isDelta but is passed to EarnAlarmTableLine as
                    // its Fahrenheit flag. The fourth argument decides delta handling: it is true
                    // for Diff, AbsDiff or difference mode, matching the ranges FillAlarmTable chose.
                    this.EarnAlarmTableLine(idx, this.Objects.Calc[num5].Alarms, isDelta, TIS ||
                      this.Objects.Calc[num5].Operation == CalcOperation.Diff ||
                      this.Objects.Calc[num5].Operation == CalcOperation.AbsDiff);
                    idx++;
                } while (++num5 < this.Objects.Calc.Length);
            }
            // Steps over the calculated "all" row when one was built.
            if (this.Objects.Calc.Length > 1)
            {
                idx++;
            }
            this.EarnAlarmTableLine(idx, this.Conf.Settings.AlarmsTempAtCursor, bFahr, false);
            idx++;
            this.EarnAlarmTableLine(idx, this.Conf.Settings.AlarmsTempChip, bFahr, false);
            idx++;
            this.EarnAlarmTableLine(idx, this.Conf.Settings.AlarmsTempInternal, bFahr, false);
            idx++;
            this.EarnAlarmTableLine(idx, this.Conf.Settings.AlarmsTempRef, bFahr, false);
            // The reference row is followed by the settings "all" row, so the index moves forward
            // by two.
            idx += 2;
            int num6 = 0;
            // This loops over every AlarmsUncValue entry. Entries without a built row, such as
            // those beyond the number of PIF channels, are left unchanged by the existence checks
            // in EarnAlarmTableLine.
            if (0 < this.Conf.Settings.AlarmsUncValue.Length)
            {
                do
                {
                    this.EarnAlarmTableLine(idx, this.Conf.Settings.AlarmsUncValue[num6], false, false);
                    idx++;
                } while (++num6 < this.Conf.Settings.AlarmsUncValue.Length);
            }
        }

        /// <summary>
        /// Applies visibility and enabled state to one row. Only rows that have a
        /// checkBoxMeasureArea, which are the "all" rows, can hide their editors; all other rows
        /// stay as they were created.
        /// </summary>
        protected void EnableAlarmTableLine(int index, bool forceEnable)
        {
            bool flag = true;
            if (this.ControlExists("checkBoxMeasureArea", index))
            {
                // An unchecked "all" box hides every editor in its row, including a
                // buttonAlarmToPIF if one exists under this index.
                flag = ((CheckBox)this.FindCheckBox("checkBoxMeasureArea", index)).Checked & flag;
                this.SetControlVisible("numericUpDownTempMin", index, flag);
                this.SetControlVisible("numericUpDownTempMax", index, flag);
                this.SetControlVisible("checkBoxTempUsePreAlarm", index, flag);
                this.SetControlVisible("numericUpDownTempPreAlarmLo", index, flag);
                this.SetControlVisible("numericUpDownTempPreAlarmHi", index, flag);
                this.SetControlVisible("numericUpDownTempAlarmLo", index, flag);
                this.SetControlVisible("numericUpDownTempAlarmHi", index, flag);
                this.SetControlVisible("checkBoxShowBarGraph", index, flag);
                this.SetControlVisible("checkBoxAlarmAppl", index, flag);
                this.SetControlVisible("labelAlarmToPIF", index, flag);
                this.SetControlVisible("buttonAlarmToPIF", index, flag);
            }
            // The pre-alarm bounds are enabled when the pre-alarm box is checked, or always when
            // forceEnable is set. Rows without a pre-alarm box use forceEnable alone.
            bool flag2 = forceEnable;
            if (this.ControlExists("checkBoxTempUsePreAlarm", index))
            {
                flag2 = ((CheckBox)this.FindCheckBox("checkBoxTempUsePreAlarm", index)).Checked | forceEnable;
            }
            this.SetControlEnable("numericUpDownTempPreAlarmLo", index, flag2);
            this.SetControlEnable("numericUpDownTempPreAlarmHi", index, flag2);
        }

        /// <summary>
        /// Walks the table in the same row order as FillAlarmTable and passes forceEnable for the
        /// "all" rows, so their pre-alarm bounds are always editable whenever the row is shown.
        /// </summary>
        protected void EnableAlarmTable()
        {
            this.currTableLayoutPanel = this.tableLayoutPanelAlarms;
            int Count = this.tableLayoutPanelTTDiagram.Controls.Count;
            int num = 0;
            if (0 < this.Objects.Meas.Length)
            {
                do
                {
                    this.EnableAlarmTableLine(num, false);
                    num++;
                } while (num < this.Objects.Meas.Length);
            }
            if (this.Objects.Meas.Length > 1)
            {
                this.EnableAlarmTableLine(num, true);
                num++;
            }
            int num2 = 0;
            if (0 < this.Objects.Calc.Length)
            {
                do
                {
                    this.EnableAlarmTableLine(num, false);
                    num2++;
                    num++;
                } while (num2 < this.Objects.Calc.Length);
            }
            if (this.Objects.Calc.Length > 1)
            {
                this.EnableAlarmTableLine(num, true);
                num++;
            }
            this.EnableAlarmTableLine(num, false);
            num++;
            this.EnableAlarmTableLine(num, false);
            num++;
            this.EnableAlarmTableLine(num, false);
            num++;
            this.EnableAlarmTableLine(num, false);
            num++;
            // The settings "all" row comes right after the four sensor rows.
            this.EnableAlarmTableLine(num, true);
            num++;
            int num3 = 0;
            // The uncertainty rows here are counted by GraphPropsUncValue.Length, not by the
            // number of rows that were actually built.
            if (0 < this.Conf.Settings.GraphPropsUncValue.Length)
            {
                do
                {
                    this.EnableAlarmTableLine(num, false);
                    num++;
                    num3++;
                } while (num3 < this.Conf.Settings.GraphPropsUncValue.Length);
            }
        }
       
        /// <summary>
        /// Appends one row to tableLayoutPanelTTDiagram for one set of graph properties: a name
        /// cell, show-graph, show-name and range check boxes, a pen width field, a pen colour
        /// button and a last cell. As in the alarm table, controls are named by prefix plus row
        /// index, and markable rows get a check box instead of a name label.
        /// </summary>
        protected void FillTTDiagramTableLine(int index, string name, bool markable, GraphProperties props, bool bold,
          int eventIdx, System.Windows.Forms.Control SpecialControl)
        {
            Control lblMeasureArea;

            if (!markable)
            {
                lblMeasureArea = new System.Windows.Forms.Label();
                ((Label)lblMeasureArea).Text = name;
                lblMeasureArea.Name = "lblMeasureArea" + index;
                ((Label)lblMeasureArea).TextAlign = ContentAlignment.MiddleRight;
            }
            else
            {
                lblMeasureArea = this.CreateCheckBox("checkBoxMeasureArea", index, false, eventIdx);
                ((CheckBox)lblMeasureArea).Text = name;
                lblMeasureArea.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            }
            if (bold)
                lblMeasureArea.Font = new System.Drawing.Font(lblMeasureArea.Font, FontStyle.Bold);

            CheckBox checkBoxShowGraph = this.CreateCheckBox("checkBoxShowGraph", index, props.ShowGraph, eventIdx);
            checkBoxShowGraph.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            checkBoxShowGraph.CheckAlign = ContentAlignment.MiddleCenter;
            CheckBox checkBoxShowName = this.CreateCheckBox("checkBoxShowName", index, props.ShowName, eventIdx);
            checkBoxShowName.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            checkBoxShowName.CheckAlign = ContentAlignment.MiddleCenter;
            CheckBox checkBoxRange = this.CreateCheckBox("checkBoxRange", index, props.Range, eventIdx);
            checkBoxRange.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            checkBoxRange.CheckAlign = ContentAlignment.MiddleCenter;

            NumericUpDown numericUpDownPenWidth = this.CreateNumericUpDown("numericUpDownPenWidth", index,
              props.PenWidth, eventIdx, 1, 10, 0, 1);

            // PenColor is stored as a packed ARGB integer and is turned back into a Color for the
            // button.
            System.Drawing.Color color = System.Drawing.Color.FromArgb(props.PenColor);
            System.Windows.Forms.Button buttonPenColor = this.CreateColorButton("buttonPenColor", index, color, eventIdx);

            Control lblDummy;

            // The last cell holds the caller's control if one is given. Otherwise it holds a
            // 1-pixel spacer label, so the row keeps the same number of cells either way.
            if (SpecialControl == null)
            {
                lblDummy = new System.Windows.Forms.Label();
                lblDummy.Name = "lblDummy" + index;
                lblDummy.AutoSize = false;
                lblDummy.Width = 1;
            }
            else
                lblDummy = SpecialControl;

            // Cells are added left to right, so this order must match the column headers of the
            // diagram table.
            this.tableLayoutPanelTTDiagram.Controls.AddRange(new Control[] {
              lblMeasureArea, 
              checkBoxShowGraph,
              checkBoxShowName, 
              checkBoxRange,
              numericUpDownPenWidth,
              buttonPenColor,
              lblDummy});
            this.tableLayoutPanelTTDiagram.RowStyles.Add(new RowStyle(SizeType.Absolute, StandardRowHeight_tlpTTDiagram));

            if (this.ControlTriplesTTDiagram != null)
            {
                // Only the pen width field is registered, with a path built from the row name and
                // the pen header labels.
                this.ControlTriplesTTDiagram.Add(new ControlTriple(numericUpDownPenWidth,
                  "[" + lblMeasureArea.Text + "]: " + labelTTDiagramPen.Text + " " + labelTTDiagramPenWidth.Text));
            }
        }
    }
}
