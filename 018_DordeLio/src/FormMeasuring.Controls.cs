/*
 * Creates, finds and updates the WinForms controls of the measuring options form, and keeps their
 * limits in step with the camera and calibration state. Dynamically created controls get names
 * built from a prefix plus a number and are found again later with Controls.Find on that same
 * string, so each Create/Find pair must build identical names. The event handler is attached at
 * creation, and Tag carries the data the handler needs (EventData or the PIF table data objects).
 * Other helpers do four jobs: rescale measure areas and profile points after an IR resolution
 * change, rebuild the event grabber trigger list from the configured input channels, and set the
 * min/max limits and unit labels of every temperature spinner from the calibration range, the
 * configuration and the Fahrenheit setting. The DontEnable flag is raised around bulk updates of
 * controls.
 */
using DordeLio.Merger;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ConfigFile;

namespace DordeLio
{
    public partial class FormMeasuring : FormImagerOptions
    {
        // Utilities for PIF tables
        #region PIF tables utilities

        protected void SetValueToNumericUpDown(string name, int index, double Value, bool fahrenheit, bool isDelta)
        {
            // The Celsius value is converted before it is shown: an absolute temperature gets ×1.8
            // + 32 (100 → 212), but a delta only gets ×1.8 (10 → 18), because a temperature
            // difference has no offset.
            if (fahrenheit)
            {
                if (isDelta)
                {
                    // 1.8f is a float literal widened to double, so the factor is slightly below
                    // 1.8 and results can differ from exact 1.8 in the last digits.
                    Value *= 1.8f;
                }
                else
                {
                    Value = (Value * 1.8f) + 32;
                }
            }
            SetValueToNumericUpDown(name, index, Value);
        }

        protected System.Windows.Forms.NumericUpDown FindNumericUpDown(string name, int index)
        {
            // searchAllChildren is false, so only direct children of the panel that is current at
            // call time are searched; controls nested deeper are not found.
            Control[] controls =
                currTableLayoutPanel.Controls.Find(
                        name + index, false
                );
            // Returns null unless exactly one control has the name and its full type name contains
            // "NumericUpDown"; callers must handle null.
            if (controls.Length == 1 && controls[0].GetType().ToString().Contains("NumericUpDown"))
            {
                return (System.Windows.Forms.NumericUpDown)controls[0];
            }
            return null;
        }

        protected System.Windows.Forms.Button CreatePifTableButton(
                string Text,
                string toolTipText, // can be null
                PifTableButtonData data,
                bool enableBtn)
        {
            Button tmp = new Button();
            // The name must match the one FindPifTableButton rebuilds. The port index is shown
            // one-based, so port type AO at index 0 gives a name beginning "buttonPIFAO1_",
            // followed by the data type.
            tmp.Name = "buttonPIF" + data.pifport.type.ToString() + (data.pifport.index + 1) + "_" + data.type.ToString();
            tmp.Size = new System.Drawing.Size(40, 20);
            tmp.Margin = new Padding(0);
            tmp.Text = Text;
            tmp.Tag = data;
            tmp.Enabled = enableBtn;

            tmp.Click += new System.EventHandler(this.buttonPifTable_Click);
            // toolTipText is a format string: {0} is replaced by the resource "Str_<porttype>_s".
            // A null text adds no tooltip.
            if (toolTipText != null) toolTipLong.SetToolTip(tmp, String.Format(toolTipText, rm.GetString("Str_" + data.pifport.type + "_s")));

            return tmp;
        }

        protected System.Windows.Forms.Button FindPifTableButton(PifPortType pifporttype, int pifindex, PifTableButtonData.DataType type)
        {
            // Unlike the currTableLayoutPanel lookups, this searches all nested children of
            // tableLayoutPanelPifs, so buttons sitting in sub-panels are found too.
            Control[] controls =
                tableLayoutPanelPifs.Controls.Find("buttonPIF" + pifporttype.ToString() + (pifindex + 1) + "_" + type.ToString(), true);

            if (controls.Length == 1 && controls[0].GetType().ToString().Contains("Button"))
            {
                return (System.Windows.Forms.Button)controls[0];
            }
            return null;
        }

        protected System.Windows.Forms.ComboBox CreatePifTableComboBox(
                PifTableComboBoxData data)
        {
            ComboBox tmp = new ComboBox();
            // Gives one "_Mode" combobox per port. FindPifTableComboBox rebuilds this exact string
            // from the same PifPort.
            tmp.Name = "comboBoxPIF" + data.pifport.type.ToString() + (data.pifport.index + 1) + "_Mode";
            tmp.Tag = data;

            tmp.SelectedIndexChanged += new System.EventHandler(this.comboBoxPifTable_SelectedIndexChanged);

            return tmp;
        }

        protected System.Windows.Forms.ComboBox FindPifTableComboBox(PifPort pifport)
        {
            string controlName = "comboBoxPIF" + pifport.type.ToString() + (pifport.index + 1) + "_Mode";

            Control[] controls =
                tableLayoutPanelPifs.Controls.Find(controlName, true);

            // Null is returned when the name is missing or duplicated, or when the control is not
            // a ComboBox.
            if (controls.Length == 1 && controls[0].GetType().ToString().Contains("ComboBox"))
            {
                return controls[0] as ComboBox;
            }
            return null;
        }

        #endregion // PIF tables utilities

        // Utilities for dynamic control creation
        #region dynamic control creation

        protected System.Windows.Forms.Button CreateColorButton(string name, int index, System.Drawing.Color color, int eventIdx)
        {
            Button tmp = new Button();
            tmp.Name = name + index;
            tmp.Size = new System.Drawing.Size(40, 20);
            tmp.Margin = new Padding(0);
            tmp.BackColor = color;
            // The Tag records the panel that is current when the button is created, together with
            // eventIdx and Count. Later changes to currTableLayoutPanel therefore do not change
            // which panel this button refers to.
            tmp.Tag = new EventData(currTableLayoutPanel, eventIdx, Count);

            tmp.Click += new System.EventHandler(this.buttonColorGROUP_Click);

            return tmp;
        }

        protected System.Windows.Forms.Button FindButton(string name, int index)
        {
            Control[] controls =
                currTableLayoutPanel.Controls.Find(
                        name + index, false
                );
            // Same lookup rules as FindNumericUpDown: direct children of the current panel only,
            // and null unless there is exactly one match.
            if (controls.Length == 1 && controls[0].GetType().ToString().Contains("Button"))
            {
                return (System.Windows.Forms.Button)controls[0];
            }
            return null;
        }

        protected System.Windows.Forms.CheckBox CreateCheckBox(string name, int index, bool Value, int eventIdx)
        {
            CheckBox tmp = new CheckBox();
            tmp.Name = name + index;
            tmp.Checked = Value;
            // As with color buttons, the panel is captured at creation, so
            // checkBoxGROUP_CheckedChanged can tell which table and event the box belongs to.
            tmp.Tag = new EventData(currTableLayoutPanel, eventIdx, Count);

            tmp.CheckedChanged += new System.EventHandler(this.checkBoxGROUP_CheckedChanged);

            return tmp;
        }

        protected System.Windows.Forms.CheckBox FindCheckBox(string name, int index)
        {
            Control[] controls =
                currTableLayoutPanel.Controls.Find(
                        name + index, false
                );
            if (controls.Length == 1 && controls[0].GetType().ToString().Contains("CheckBox"))
            {
                return (System.Windows.Forms.CheckBox)controls[0];
            }
            return null;
        }

        protected int GetCheckBoxIndex(System.Windows.Forms.CheckBox checkBox, string name)
        {
            // Parses the number that CreateCheckBox appended to the prefix. Everything after the
            // first name.Length characters is parsed: with name "checkBoxX", the control
            // "checkBoxX12" yields "12" → 12. Contains guarantees the control name is at least as
            // long as the prefix, so Substring cannot go out of range.
            if (checkBox.Name.Contains(name))
            {
                string id = checkBox.Name;
                int idx = name.Length;
                id = id.Substring(idx, id.Length - idx);
                // TryParse reuses idx as its output. When the suffix is not an integer the method
                // falls through and returns -1, the same value as for a name without the prefix.
                if (Int32.TryParse(id, out idx))
                {
                    return idx;
                }
            }
            return -1;
        }

        protected Label CreateAlarmToPIFLabel(string name, int index, ConfigConf.MeasuringAlarms alarms, int eventIdx)
        {
            Label tmp = new Label();
            tmp.Name = name + index;

            // Besides the panel and indexes, the Tag holds the alarms object itself, so
            // labelAlarmToPIF_Click can work on the same instance that FillAlarmToPIFLabel reads.
            EventData evData = new EventData(currTableLayoutPanel, eventIdx, Count);
            evData.data = alarms;
            tmp.Tag = evData;
            tmp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // A 6‑point font keeps several port names readable inside a small table cell.
            tmp.Font = new System.Drawing.Font(this.Font.FontFamily, 6);
            tmp.Click += new System.EventHandler(this.labelAlarmToPIF_Click);
            toolTipLong.SetToolTip(tmp, rm.GetString("Str_PIF_ClickAlarmToPif"));

            FillAlarmToPIFLabel(tmp, alarms);

            return tmp;
        }

        protected void FillAlarmToPIFLabel(Label label, ConfigConf.MeasuringAlarms alarms)
        {
            string tmp = "";
            // Each set bit i of PIFAOChannels selects analog output i. At most 16 bits are read,
            // and never more than the number of configured output channels. Example: a mask of 5
            // (binary 101) with three or more channels lists ports 0 and 2. Bits above the channel
            // count are ignored.
            for (byte i = 0; i < 16 && i < Conf.Settings.PIF.Out.Channel.Length; i++)
            {
                if ((alarms.PIFAOChannels & (1 << i)) != 0)
                {
                    tmp += ImagerFG.GetPifPortString(PifPortType.AO, i) + "  ";
                }
            }
            // Digital outputs come from their own mask and channel list and are appended after all
            // analog outputs. Each port string is followed by two spaces. An empty string results
            // when no bit is set.
            for (byte i = 0; i < 16 && i < Conf.Settings.PIF.OutDig.Channel.Length; i++)
            {
                if ((alarms.PIFDOChannels & (1 << i)) != 0)
                {
                    tmp += ImagerFG.GetPifPortString(PifPortType.DO, i) + "  ";
                }
            }
            label.Text = tmp;
        }

        protected System.Windows.Forms.Label FindLabel(string name, int index)
        {
            // Alarm labels live in tableLayoutPanelAlarms, not in currTableLayoutPanel, and only
            // direct children are searched.
            Control[] controls =
                tableLayoutPanelAlarms.Controls.Find(
                        name + index, false
                );
            if (controls.Length == 1 && controls[0].GetType().ToString().Contains("Label"))
            {
                return (System.Windows.Forms.Label)controls[0];
            }
            return null;
        }

        #endregion // dynamic control creation

        // Handler entries for non PIF and non dynamic controls
        #region other 

        protected void ResetLSSlitDetector()
        {
            ImagerFG.ResetLinescannerSlitDetector();
        }

        protected void BrowseArrangeFilename()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // The dialog opens on the current text. The text box is only changed when the user
            // confirms an existing file.
            dlg.FileName = textBoxArrangeFilename.Text;
            dlg.Filter = rm.GetString("Str_Filetype_Rea1") + "|*.rea";
            dlg.FilterIndex = 1;
            dlg.Title = rm.GetString("Str_BrowseArrangeFilename");
            dlg.CheckFileExists = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxArrangeFilename.Text = dlg.FileName;
            }
        }

        protected void DeleteMObjects()
        {
            // DontEnable is true while the limits are reset and while the profile spinners are
            // set, but it is lowered around RemoveAllMeasureArea, so that call runs with its
            // normal enabling behaviour.
            DontEnable = true;
            SetControlsLimits();
            DontEnable = false;
            RemoveAllMeasureArea();
            DontEnable = true;
            // Clear all pp
            decimal maxX = numericUpDownTempProfile1P1X.Minimum;
            // Despite the variable names, profile 1 goes from (Minimum, Minimum) to (Maximum,
            // Maximum), the main diagonal. Profile 2 goes from (Maximum X, Minimum Y) to (Minimum
            // X, Maximum Y), the other diagonal.
            SetNumericUpDown(numericUpDownTempProfile1P1X, maxX);
            decimal maxY = numericUpDownTempProfile1P1Y.Minimum;
            SetNumericUpDown(numericUpDownTempProfile1P1Y, maxY);
            decimal minX = numericUpDownTempProfile1P2X.Maximum;
            SetNumericUpDown(numericUpDownTempProfile1P2X, minX);
            decimal minY = numericUpDownTempProfile1P2Y.Maximum;
            SetNumericUpDown(numericUpDownTempProfile1P2Y, minY);
            decimal maxX2 = numericUpDownTempProfile2P1X.Maximum;
            SetNumericUpDown(numericUpDownTempProfile2P1X, maxX2);
            decimal maxY2 = numericUpDownTempProfile2P1Y.Minimum;
            SetNumericUpDown(numericUpDownTempProfile2P1Y, maxY2);
            decimal minX2 = numericUpDownTempProfile2P2X.Minimum;
            SetNumericUpDown(numericUpDownTempProfile2P2X, minX2);
            decimal minY2 = numericUpDownTempProfile2P2Y.Maximum;
            SetNumericUpDown(numericUpDownTempProfile2P2Y, minY2);
            // Unselect profiles
            checkBoxShowTempProfile1.Checked = false;
            checkBoxShowTempProfile2.Checked = false;
            DontEnable = false;
        }

        protected void Set_comboBoxEventGrabberExtTrigger(bool Refill)
        {
            var conf = Conf.Settings;
            // Fill the "event grabber trigger" combobox
            if (Refill && comboBoxEventGrabberExtTrigger.Items.Count > 1)
            {
                do
                {
                    comboBoxEventGrabberExtTrigger.Items.RemoveAt(1);
                }
                while (comboBoxEventGrabberExtTrigger.Items.Count > 1);
            }
            // While comboBoxHoldTriggerLock is set, neither the re-adding of items nor the
            // reselection runs. A Refill call in that state leaves only item 0.
            if ( !comboBoxHoldTriggerLock )
            {
                bool found = false;
                // Search all analog input channels to find the configured trigger signal source
                ConfigConf.PIFinChannel[] characteristics = conf.PIF.In.Channel;
                PifPort pifport = default(PifPort); pifport.type = PifPortType.AI; pifport.index = 0;
                for (short c = 0; c < characteristics.Length; c++)
                {
                    if (Refill)
                    {
                        comboBoxEventGrabberExtTrigger.Items.Add(ImagerFG.GetPifPortString(PifPortType.AI, (byte)c));
                    }
                    if (characteristics[c].Mode == ConfigConf.PifInMode.TriggerEventGrabber)
                    {
                        // Analog channel c sits at item c + 1 because of the fixed first entry.
                        // The index is only assigned when it differs, so SelectedIndexChanged is
                        // not raised needlessly.
                        int idxSelected = c + 1;
                        if (comboBoxEventGrabberExtTrigger.SelectedIndex != idxSelected)
                        {
                            comboBoxEventGrabberExtTrigger.SelectedIndex = idxSelected;
                        }
                        // If several channels are configured as trigger, the last one found in
                        // this loop order wins.
                        found = true;
                    }
                }
                pifport.index = (short)characteristics.Length;
                // Search all digital input channels to find the configured trigger signal source
                ConfigConf.PIFinDigitalChannel[] characteristicsDig = conf.PIF.InDig.Channel;
                pifport.type = PifPortType.DI; pifport.index = 0;
                for (short c = 0; c < characteristicsDig.Length; c++)
                {
                    if (Refill)
                    {
                        comboBoxEventGrabberExtTrigger.Items.Add(ImagerFG.GetPifPortString(PifPortType.DI, (byte)c));
                    }
                    if (characteristicsDig[c].Mode == ConfigConf.PifInDigitalMode.TriggerEventGrabber)
                    {
                        // Digital channels follow all analog ones. With 3 analog channels, digital
                        // channel 1 sits at item 1 + 3 + 1 = 5.
                        int idxSelected = c + characteristics.Length + 1;
                        if (comboBoxEventGrabberExtTrigger.SelectedIndex != idxSelected)
                        {
                            comboBoxEventGrabberExtTrigger.SelectedIndex = idxSelected;
                        }
                        found = true;
                    }
                }
                pifport.index = (short)characteristicsDig.Length;
                // With no channel in trigger mode, the selection falls back to the first entry.
                if (!found && comboBoxEventGrabberExtTrigger.SelectedIndex != 0)
                {
                    comboBoxEventGrabberExtTrigger.SelectedIndex = 0;
                }
            }
        }

        protected void ChangeMObjects()
        {
            ConfigFile.Rect rect;
            ConfigFile.Polygon polygon;
            Size resCurr = ImagerFG.get_ResolutionIR(0);
            // Change Objects
            float fx = (float)resCurr.Width / (float)Last_Resolution.Width;
            float fy = (float)resCurr.Height / (float)Last_Resolution.Height;
            for (int i = 0; i < Objects.Meas.Length; i++)
            {
                rect = Objects.Meas[i].MRect;
                // width and height
                int width = (int)((float)rect.Width * fx + 0.5);
                rect.Width = width;
                int height = (int)((float)rect.Height * fy + 0.5);
                rect.Height = height;
                // X, Y
                int px = (int)((float)rect.X * fx + 0.5);
                rect.X = px;
                int py = (int)((float)rect.Y * fy + 0.5);
                rect.Y = py;
                // correct to fit into view
                int mw= width >> 1;
                if ((px - mw) < 0)
                {
                    rect.X = mw;
                }
                int mh = height >> 1;
                if ((py - mh) < 0)
                {
                    rect.Y = mh;
                }
                // With a current width of 640, width 40 and X 630, the right edge 650 would reach
                // past the image, so X becomes 620. This check runs after the left check and wins
                // if both apply.
                if ((rect.Width>>1) + rect.X >= resCurr.Width)
                {
                    rect.X = resCurr.Width - (rect.Width >> 1);
                }
                if ((rect.Height >> 1) + rect.Y >= resCurr.Height )
                {
                    rect.Y = resCurr.Height - (rect.Height >> 1);
                }
                
                polygon = Objects.Meas[i].MPoly;
                if (polygon != null && polygon.Points != null && polygon.Count > 0)
                {
                    if (polygon.Count != 0)
                    {
                        // Polygon points are scaled with the same rounding but are not clamped to
                        // the image.
                        for (int j = 0; j < polygon.Count; j++)
                        {
                            polygon.Points[j].X = (int)((float)polygon.Points[j].X * fx + 0.5);
                            polygon.Points[j].Y = (int)((float)polygon.Points[j].Y * fy + 0.5);
                        }
                    }
                }
            }
            // Change Profiles
            int P1P1X = (int)(((double)numericUpDownTempProfile1P1X.Value) * fx + 0.5);
            int P1P1Y = (int)(((double)numericUpDownTempProfile1P1Y.Value) * fy + 0.5);
            int P1P2X = (int)(((double)numericUpDownTempProfile1P2X.Value) * fx + 0.5);
            int P1P2Y = (int)(((double)numericUpDownTempProfile1P2Y.Value) * fy + 0.5);
            int P2P1X = (int)(((double)numericUpDownTempProfile2P1X.Value) * fx + 0.5);
            int P2P1Y = (int)(((double)numericUpDownTempProfile2P1Y.Value) * fy + 0.5);
            int P2P2X = (int)(((double)numericUpDownTempProfile2P2X.Value) * fx + 0.5);
            int P2P2Y = (int)(((double)numericUpDownTempProfile2P2Y.Value) * fy + 0.5);
            // Prevent crash of program in Properties while setting the values
            DontEnable = true;
            // Properties
            listBoxPolygonPoints.SelectedIndex = -1;
            SetControlsLimits();
            FillMeasureArea(listBoxMeasureAreas.SelectedIndex);
            // set profile
            SetNumericUpDown(numericUpDownTempProfile1P1X, P1P1X);
            SetNumericUpDown(numericUpDownTempProfile1P1Y, P1P1Y);
            SetNumericUpDown(numericUpDownTempProfile1P2X, P1P2X);
            SetNumericUpDown(numericUpDownTempProfile1P2Y, P1P2Y);
            SetNumericUpDown(numericUpDownTempProfile2P1X, P2P1X);
            SetNumericUpDown(numericUpDownTempProfile2P1Y, P2P1Y);
            SetNumericUpDown(numericUpDownTempProfile2P2X, P2P2X);
            SetNumericUpDown(numericUpDownTempProfile2P2Y, P2P2Y);
            // allow enabling of controls
            DontEnable = false;
        }

        protected void TempLimitsOfNumericUpDown()
        {
            int MinRangeMin;
            int MinRangeMax;
            int MaxRangeMin;
            int MaxRangeMax;
            int AbsRangeMin;
            int AbsRangeMax;
            string unit;
            Range ReTabRange = null; // init Range object card range
            bool Fahrenheit = TemperatureUnit == DordeLio.Temperature.TUnit.Fahrenheit;

            // Temperature range to show on GUI
            if (!Appl.Debug.ShowADUs)
            {
                // LimitsTable part1
                // Select range-limits
                if (Cali != null && comboBoxTempRange.SelectedIndex >= 0)
                {
                    // A non-zero selection in the extended-range combobox switches to the extended
                    // calibration table for the same optics and range index.
                    if (comboBoxExtendedTempRange.SelectedIndex != 0)
                    {
                        ReTabRange = Cali.GetExtendedTempRange(Conf.Settings.CurrentOptics, comboBoxTempRange.SelectedIndex);
                    }
                    else
                    {
                        ReTabRange = Cali.GetTempRange(Conf.Settings.CurrentOptics, comboBoxTempRange.SelectedIndex);
                    }
                }
                if (ReTabRange == null)
                {
                    // A default range is used when there is no calibration, no range is selected,
                    // or the lookup returns null.
                    ReTabRange = new Range(-50f, 3000f);
                }
                // The intermediate float cast absorbs the small error of the widened 1.8f: 3000 °C
                // gives 5431.99986 as a double but 5432 as a float, so the int is 5432. The int
                // cast truncates toward zero.
                MinRangeMin = (int)(float)(Fahrenheit ? ReTabRange.Min * (double)1.8f + 32.0 : ReTabRange.Min);
                MaxRangeMax = (int)(float)(Fahrenheit ? ReTabRange.Max * (double)1.8f + 32.0 : ReTabRange.Max);
                // Temparature unit string
                unit = "[" + rm.GetString(Fahrenheit ? ("Str_UnitFahrenheit") : ("Str_UnitCelsius")) + "]";
            }
            else
            {
                // In ADU mode the raw debug limits are used unchanged, and the unit text is empty.
                MinRangeMin = Appl.Debug.MinRange_ADU;
                MaxRangeMax = Appl.Debug.MaxRange_ADU;
                unit = "";
            }
            // minimal distance between min and max
            float dx;
            // The gap kept between the min and max spinners. With a range of 0..500 and a gap of
            // 4, the min spinner allows 0..496 and the max spinner 4..500, so min can never reach
            // max.
            if (ImagerFG.TemprangeDecimal_CaliValue == 2) dx = 1f; else dx = 4f;
            int iDT = (int)dx;
            MaxRangeMin = MinRangeMin + iDT;
            MinRangeMax = MaxRangeMax - iDT;

            // GUI limitations: MIN and MAX
            numericUpDownTempRangeMin.Minimum = new decimal(MinRangeMin);
            numericUpDownTempRangeMax.Minimum = new decimal(MaxRangeMin);
            numericUpDownTempRangeMin.Maximum = new decimal(MinRangeMax);
            numericUpDownTempRangeMax.Maximum = new decimal(MaxRangeMax);

            // Absolute temperature range to be used throughout evaluation of image data
            if (!Appl.Debug.ShowADUs)
            {
                // extend by the temperature range of the configuration
                float fac_tmp_min = -50f;
                float fac_tmp_max = 3000f;
                ConfigConf.Config conf = Conf;
                if (conf != null)
                {
                    if (conf.Settings.TempRange.Min <= (double)fac_tmp_min)
                    {
                        fac_tmp_min = conf.Settings.TempRange.Min;
                    }
                    if (conf.Settings.TempRange.Max >= (double)fac_tmp_max)
                    {
                        fac_tmp_max = conf.Settings.TempRange.Max;
                    }
                }
                // extend by the overall range of the calibration
                ConfigCali.Config cali = Cali;
                if (cali != null)
                {
                    ReTabRange = cali.GetTempRange_OverAll();
                    if (ReTabRange != null)
                    {
                        float cf_range_min = ReTabRange.Min;
                        if (fac_tmp_min >= (double)cf_range_min)
                        {
                            fac_tmp_min = cf_range_min;
                        }
                        float cf_range_max = ReTabRange.Max;
                        if (fac_tmp_max <= (double)cf_range_max)
                        {
                            fac_tmp_max = cf_range_max;
                        }
                    }
                }
                // Set range
                AbsRangeMin = (int)(float)(Fahrenheit ? fac_tmp_min * (double)1.8f + 32.0 : fac_tmp_min);
                AbsRangeMax = (int)(float)(Fahrenheit ? fac_tmp_max * (double)1.8f + 32.0 : fac_tmp_max);
                // AbsoltueTemperatureRange keeps the unconverted bounds, while AbsRangeMin and
                // AbsRangeMax hold the displayed, possibly Fahrenheit, integers. In ADU mode it
                // holds the ADU limits instead.
                AbsoltueTemperatureRange = new Range(fac_tmp_min, fac_tmp_max);

            }
            else
            {
                AbsRangeMin = Appl.Debug.MinRange_ADU;
                AbsRangeMax = Appl.Debug.MaxRange_ADU;
                AbsoltueTemperatureRange = new Range(AbsRangeMin, AbsRangeMax);
            }

            // GUI limitations: Distribution 
            numericUpDownDistributionLo.Minimum = new decimal(AbsRangeMin);
            numericUpDownDistributionLo.Maximum = new decimal(AbsRangeMax);

            // GUI limitations: Distribution 
            numericUpDownDistributionHi.Minimum = new decimal(AbsRangeMin);
            numericUpDownDistributionHi.Maximum = new decimal(AbsRangeMax);

            // GUI limitations: Distribution unit
            labelDistributionRangeUnit.Text = unit;

            // LimitsTable part2
            foreach (System.Windows.Forms.Control c in this.panelDynCtrls.Controls)
            {
                // Only dynamic controls whose names start with "ctrlOperationTemp" are adjusted.
                // Their limits depend on the kind of value they hold.
                if (c.Name.StartsWith("ctrlOperationTemp"))
                {
                    // NumericUpDowns
                    if (c.GetType() == typeof(System.Windows.Forms.NumericUpDown))
                    {
                        // "ctrlOperationTempDiffAbs" must be tested before
                        // "ctrlOperationTempDiff", because every name of the first kind also
                        // starts with the second. An absolute range of -50..3000 gives 0..3050 for
                        // absolute differences, -3050..3050 for signed differences, and -50..3000
                        // for all other values.
                        if (c.Name.StartsWith("ctrlOperationTempDiffAbs"))
                        {
                            ((System.Windows.Forms.NumericUpDown)c).Minimum = new decimal(0);
                            ((System.Windows.Forms.NumericUpDown)c).Maximum = new decimal(AbsRangeMax - AbsRangeMin);
                        }
                        else if (c.Name.StartsWith("ctrlOperationTempDiff"))
                        {
                            ((System.Windows.Forms.NumericUpDown)c).Minimum = new decimal(AbsRangeMin - AbsRangeMax);
                            ((System.Windows.Forms.NumericUpDown)c).Maximum = new decimal(AbsRangeMax - AbsRangeMin);
                        }
                        else
                        {
                            ((System.Windows.Forms.NumericUpDown)c).Minimum = new decimal(AbsRangeMin);
                            ((System.Windows.Forms.NumericUpDown)c).Maximum = new decimal(AbsRangeMax);
                        }
                    }
                    // Labels
                    if (c.GetType() == typeof(System.Windows.Forms.Label))
                    {
                        // These labels get the Celsius or Fahrenheit symbol from units regardless
                        // of ADU mode, unlike the labels below, which use the unit string built
                        // above.
                        string lab = Fahrenheit ? units.Fahrenheit : units.Celsius;
                        ((System.Windows.Forms.Label)c).Text = "[" + lab + "]:";

                    }
                }
            }

            // GUI Profile-Graph limitations 
            numericUpDownTempProfileMinRange.Minimum = new decimal(AbsRangeMin);
            numericUpDownTempProfileMinRange.Maximum = new decimal(AbsRangeMax);

            numericUpDownTempProfileMaxRange.Minimum = new decimal(AbsRangeMin);
            numericUpDownTempProfileMaxRange.Maximum = new decimal(AbsRangeMax);

            // GUI Histogram-Graph limitations 
            numericUpDownHistogramMinRangeX.Minimum = new decimal(AbsRangeMin);
            numericUpDownHistogramMinRangeX.Maximum = new decimal(AbsRangeMax);

            numericUpDownHistogramMaxRangeX.Minimum = new decimal(AbsRangeMin);
            numericUpDownHistogramMaxRangeX.Maximum = new decimal(AbsRangeMax);

            // GUI Other stuff limitations 
            numericUpDownFixedTAmb.Minimum = new decimal(AbsRangeMin);
            numericUpDownFixedTAmb.Maximum = new decimal(AbsRangeMax);

            numericUpDownFixedTempRef.Minimum = new decimal(AbsRangeMin);
            numericUpDownFixedTempRef.Maximum = new decimal(AbsRangeMax);

            numericUpDownTRefKeepIfBelow.Minimum = new decimal(AbsRangeMin);
            numericUpDownTRefKeepIfBelow.Maximum = new decimal(AbsRangeMax);

            numericUpDownTRefIgnoreHigherPixelsTemp.Minimum = new decimal(AbsRangeMin);
            numericUpDownTRefIgnoreHigherPixelsTemp.Maximum = new decimal(AbsRangeMax);

            numericUpDownTRefIgnoreLowerPixelsTemp.Minimum = new decimal(AbsRangeMin);
            numericUpDownTRefIgnoreLowerPixelsTemp.Maximum = new decimal(AbsRangeMax);

            numericUpDownPlayingTAmb.Minimum = new decimal(AbsRangeMin);
            numericUpDownPlayingTAmb.Maximum = new decimal(AbsRangeMax);

            numericUpDownRelTempsMin.Minimum = new decimal(AbsRangeMin);
            numericUpDownRelTempsMax.Minimum = new decimal(AbsRangeMin);
            numericUpDownRelTempsMin.Maximum = new decimal(AbsRangeMax);
            numericUpDownRelTempsMax.Maximum = new decimal(AbsRangeMax);

            numericUpDownMeasColorsRange1.Minimum = new decimal(AbsRangeMin);
            numericUpDownMeasColorsRange1.Maximum = new decimal(AbsRangeMax);
            numericUpDownMeasColorsRange2.Minimum = new decimal(AbsRangeMin);
            numericUpDownMeasColorsRange2.Maximum = new decimal(AbsRangeMax);

            if (!Appl.Debug.ShowADUs)
            {
                // The smallest step of 0.1 °C is converted to about 0.18 °F. The maximum of 1000
                // °C becomes 1800 °F because a step is a difference, so no offset is added.
                double min = Fahrenheit ? 0.1 * 1.8f : 0.1;
                numericUpDownHistogramStepSize.Minimum = new decimal(min);
                float max = Fahrenheit ? 1800f : 1000f;
                numericUpDownHistogramStepSize.Maximum = new decimal(max);
                numericUpDownHistogramStepSize.DecimalPlaces = 1;
                numericUpDownHistogramStepSize.Increment = new decimal(0.1);
            }
            else
            {
                // In ADU mode the step is shown without decimals and changes by whole units.
                numericUpDownHistogramStepSize.Minimum = new decimal(0.1);
                numericUpDownHistogramStepSize.Maximum = new decimal(1000);
                numericUpDownHistogramStepSize.DecimalPlaces = 0;
                numericUpDownHistogramStepSize.Increment = new decimal(1);
            }

            // Temperature units
            labelChipTempFixedValueUnit.Text = unit;
            labelFixedTempRefUnit.Text = unit;
            labelKeepTRefIfBelowUnit.Text = unit;
            labelKeepTCompIfBelowUnit.Text = unit;
            labelTRefIgnoreHigherPixelsTempUnit.Text = unit;
            labelTRefIgnoreLowerPixelsTempUnit.Text = unit;
            labelFixedTAmbUnit.Text = unit;
            labelPlayingTAmbUnit.Text = unit;
            labelTempProfileMinRangeUnit.Text = unit;
            labelTempProfileMaxRangeUnit.Text = unit;
            labelMeasColorsRange1Unit.Text = unit;
            labelMeasColorsRange2Unit.Text = unit;
            labelRelTempsUnit.Text = unit;
            labelHistogramMinRangeXUnit.Text = unit;
            labelHistogramMaxRangeXUnit.Text = unit;
            labelHistogramStepSizeUnit.Text = unit;
        }

        #endregion
    }
}
