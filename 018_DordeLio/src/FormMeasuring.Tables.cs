/*
 * Builds, reads back and enables the rows of two table layout panels on the measuring form: the
 * diagram-properties table in tableLayoutPanelTTDiagram and the port table in
 * tableLayoutPanelPifs. FillTTDiagramTable lays out rows in a fixed order: measuring objects, an
 * optional "All" row, calculated objects, another optional "All" row, three temperature rows plus
 * their "All" row, one row per uncommitted input channel, and a framerate row in debug mode.
 * EarnTTDiagramTable and EnableTTDiagramTable walk that same order with a running row index, so
 * the three methods must stay in step. Controls are found by name plus row index inside
 * currTableLayoutPanel, which each method sets before any lookup. FillPifTable builds a header row
 * per port type followed by channel rows, and the utility methods show, hide, enable and convert
 * numeric controls, including Fahrenheit conversion.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using WeifenLuo.WinFormsUI.Docking;
using System.Resources;

namespace DordeLio
{
    public partial class FormMeasuring : FormImagerOptions
    {
        #region Member Fills ============================================================================================
        /// <summary>
        /// Rebuilds the diagram table from scratch. The running index i1 is the row index handed to
        /// FillTTDiagramTableLine, and later lookups rely on it. With 2 measuring and 3 calculated
        /// objects, rows 0–1 are measuring objects, 2 is their "All" row, 3–5 are calculated, 6 is
        /// their "All" row, 7–9 are temperatures, 10 is the temperature "All" row, and uncommitted
        /// channels start at 11.
        /// </summary>
        protected void FillTTDiagramTable()
        {
            int i;
            DordeLio.ConfigConf.MeasuringObject     MeasObj;
            DordeLio.ConfigConf.CalculatedObject     CalcObj;
            int cnt1, cnt;

            // Emptied before the rebuild, so that the click wiring at the end covers only the rows
            // created now.
            if (ControlTriplesTTDiagram != null) ControlTriplesTTDiagram.Clear();

            // The panel is hidden and its layout suspended while dozens of controls are added, so
            // it is not laid out and repainted after every addition.
            tableLayoutPanelTTDiagram.Visible = false;
            tableLayoutPanelTTDiagram.Update();
            tableLayoutPanelTTDiagram.SuspendLayout();
            this.ClearControls(tableLayoutPanelTTDiagram);
            tableLayoutPanelTTDiagram.RowStyles.Clear();
            tableLayoutPanelTTDiagram.ColumnCount = 7;

            // Shared state: ControlExists and CreateNumericUpDown both read currTableLayoutPanel,
            // so it must point at this panel before any line is filled.
            currTableLayoutPanel = tableLayoutPanelTTDiagram;

            // Count holds the group sizes (measuring, calculated, three temperature rows). The
            // same array is passed into every numeric control's EventData by CreateNumericUpDown.
            Count[0] = Objects.Meas.Length;
            Count[1] = Objects.Calc.Length;
            Count[2] = 3;

            int i1 = 0;

            if (Count[0] > 0)
            {
                for (int i2 = 0; i2 < Count[0]; i2++)
                {
                    // Marks the row belonging to the standard measuring object. The Byte is only
                    // compared with zero to yield the bool argument.
                    Byte StdName = ((i2 == StandardMeasuringObject) ? ((Byte)(1)) : ((Byte)(0)));
                    MeasObj = Objects.Meas[i2];
                    FillTTDiagramTableLine(i1, ((String)(MeasObj.Name)), false, MeasObj.GraphProps, StdName != 0, 0, null);
                    i1 = i1 + 1;
                }
                cnt = Count[0];
                // An "All" row is added only when the group has more than one object. Its
                // properties come from the standard object, or from object 0 when the stored index
                // is out of range. For example, StandardMeasuringObject = 5 with 3 objects uses
                // Meas[0]. The group number 1 passed last distinguishes this "All" row from those
                // of the other groups (2 and 3).
                if (cnt > 1)
                {
                    int index = StandardMeasuringObject;
                    int cnt2;
                    if (index >= 0 && index < cnt) cnt2 = index;
                    else cnt2 = 0;
                    FillTTDiagramTableLine(i1, "[" + rm.GetString("Str_All") + "]" + ":", true, Objects.Meas[cnt2].GraphProps, true, 1, null);
                    i1 = i1 + 1;
                }
                // Extra height on the group's last row separates it from the next group. The index
                // is valid because this branch added at least one row.
                tableLayoutPanelTTDiagram.RowStyles[i1 - 1].Height += StandardRowHeight_Offset;
            }
            cnt1 = Count[1];
            if (cnt1 > 0)
            {
                for (int i3 = 0; i3 < cnt1; i3++)
                {
                    Byte StdName0 = ((i1 == StandardMeasuringObject) ? ((Byte)(1)) : ((Byte)(0)));
                    CalcObj = Objects.Calc[i3];
                    FillTTDiagramTableLine(i1, ((String)(CalcObj.Name)), false, CalcObj.GraphProps, StdName0 != 0, 0, null);
                    i1 = i1 + 1;
                }
                cnt1 = Count[1];
                if (cnt1 > 1)
                {
                    DordeLio.ConfigConf.MeasuringObjects tmp = Objects;
                    // Converts the standard index into a calculated-object index by subtracting
                    // the measuring rows and one more. For example, 2 measuring objects and
                    // StandardMeasuringObject = 4 give index0 = 1, so Calc[1] is used. Negative or
                    // too large results fall back to 0.
                    int index0 = -1 - tmp.Meas.Length + StandardMeasuringObject;
                    int cnt3;
                    if (index0 >= 0 && index0 < cnt1) cnt3 = index0;
                    else cnt3 = 0;
                    FillTTDiagramTableLine(i1, "[" + rm.GetString("Str_All") + "]" + ":", true, tmp.Calc[cnt3].GraphProps, true, 2, null);
                    i1 = i1 + 1;
                }
                tableLayoutPanelTTDiagram.RowStyles[i1 - 1].Height += StandardRowHeight_Offset;
            }

            DordeLio.ConfigConf.SettingsSection Sett = Conf.Settings;
            // The three temperature rows and their "All" row are always created, whatever the
            // object counts. The "All" row borrows the chip properties.
            FillTTDiagramTableLine(i1, rm.GetString("Chip"), false, Sett.GraphPropsTempChip, false, 0, null);
            i1 = i1 + 1;
            FillTTDiagramTableLine(i1, rm.GetString("Internal"), false, Sett.GraphPropsTempInternal, false, 0, null);
            i1 = i1 + 1;
            FillTTDiagramTableLine(i1, rm.GetString("Reference"), false, Sett.GraphPropsTempRef, false, 0, null);
            i1 = i1 + 1;
            FillTTDiagramTableLine(i1, "[" + rm.GetString("Str_All") + "]" + ":", true, Sett.GraphPropsTempChip, true, 3, null);
            i1 = i1 + 1;
            tableLayoutPanelTTDiagram.RowStyles[i1 - 1].Height += StandardRowHeight_Offset;

            // The number of channel rows is the smaller of the configured input channels and the
            // stored property sets, so neither array is indexed past its end. For example, 4
            // channels and 2 property sets give 2 rows.
            int cnt4 = Sett.PIF.In.Channel.Length;
            int cnt5;
            if (cnt4 < Conf.Settings.GraphPropsUncValue.Length) cnt5 = cnt4;
            else cnt5 = Conf.Settings.GraphPropsUncValue.Length;

            for (i = 0; i < cnt5; i++)
            {
                // Each channel row gets a "Range" button named with the channel index i, not the
                // row index. EnableTTDiagramTableLine_UncommittedRange relies on that naming when
                // it looks the button up by channel number. All buttons share one click handler.
                Button btn = new Button();

                btn.AutoSize = true;

                btn.Name = "buttonAssignUncommittedRange" + i.ToString();
                btn.Text = rm.GetString("Range");
                btn.Click += new System.EventHandler(this.buttonAssignUncommittedDiagramRange_Click);
                // Creating the ToolTip with the components container ties its lifetime to the
                // form's components.
                new ToolTip(components).SetToolTip(btn, rm.GetString("Str_AssignUncommitted"));

                String RangeName;
                String UncName = Sett.PIF.In.Channel[i].Unc.Name;
                // A channel with a null or empty name is labelled with the generic input string
                // instead.
                if (UncName == null || UncName.Length == 0)
                    RangeName = rm.GetString("PifIn");
                else
                    RangeName = Sett.PIF.In.Channel[i].Unc.Name;

                FillTTDiagramTableLine(i1, RangeName, false, Sett.GraphPropsUncValue[i], false, 0, btn);
                i1 = i1 + 1;
            }
            // The framerate row exists only in debug mode, and the row before it gets the group
            // gap. EarnTTDiagramTable still reads this row index in every mode. Without the row
            // its controls are absent, ControlExists fails, and GraphPropsFR stays unchanged.
            if (IsDebug)
            {
                tableLayoutPanelTTDiagram.RowStyles[i1 - 1].Height += StandardRowHeight_Offset;
                FillTTDiagramTableLine(i1, rm.GetString("fStr_DevFramerate"), false, Sett.GraphPropsFR, false, 0, null);
            }
            DummyLineAtEndOfTable(tableLayoutPanelTTDiagram);
            tableLayoutPanelTTDiagram.ResumeLayout();
            tableLayoutPanelTTDiagram.Visible = true;
            // Click events are attached only after all rows exist, because the triples list is
            // filled while the rows are created.
            ControlTriple_AddClickEvents(ControlTriplesTTDiagram);

            // Enable and visibility states depend on checkbox values that exist only once the
            // table is built, so this call comes last.
            this.EnableTTDiagramTable();
        }

        /// <summary>
        /// Copies one row's control states back into props. Each property is written only if its
        /// control exists in that row, so a row lacking a control leaves that property untouched.
        /// The pen colour is stored as a packed ARGB integer.
        /// </summary>
        protected void EarnTTDiagramTableLine(int index, DordeLio.ConfigConf.GraphProperties props)
        {
            if (ControlExists("checkBoxShowGraph", index)) props.ShowGraph = FindCheckBox("checkBoxShowGraph", index).Checked;
            if (ControlExists("checkBoxShowName", index)) props.ShowName = FindCheckBox("checkBoxShowName", index).Checked;
            if (ControlExists("checkBoxRange", index)) props.Range = FindCheckBox("checkBoxRange", index).Checked;
            if (ControlExists("numericUpDownPenWidth", index)) props.PenWidth = (int)GetValueFromNumericUpDown("numericUpDownPenWidth", index);
            if (ControlExists("buttonPenColor", index)) { Color argbColor = FindButton("buttonPenColor", index).BackColor; props.PenColor = argbColor.ToArgb(); }
        }
        /// <summary>
        /// Writes the table back into the configuration by walking the same row order as
        /// FillTTDiagramTable. "All" rows are skipped by advancing the index without reading them,
        /// so any change to the fill order must be mirrored here.
        /// </summary>
        protected void EarnTTDiagramTable()
        {
            currTableLayoutPanel = tableLayoutPanelTTDiagram;

            DordeLio.ConfigConf.SettingsSection Sett = Conf.Settings;

            int cnt = tableLayoutPanelTTDiagram.Controls.Count;

            int i1 = 0;
            for (int i2 = 0; i2 < Objects.Meas.Length; i2++)
            {
                EarnTTDiagramTableLine(i1, Objects.Meas[i2].GraphProps);
                i1 = i1 + 1;
            }
            if (Objects.Meas.Length > 1) i1 = i1 + 1;

            for (int i3 = 0; i3 < Objects.Calc.Length; i3++)
            {
                EarnTTDiagramTableLine(i1, Objects.Calc[i3].GraphProps);
                i1 = i1 + 1;
            }
            if (Objects.Calc.Length > 1) i1 = i1 + 1;

            EarnTTDiagramTableLine(i1, Sett.GraphPropsTempChip);
            i1 = i1 + 1;
            EarnTTDiagramTableLine(i1, Sett.GraphPropsTempInternal);
            i1 = i1 + 1;
            EarnTTDiagramTableLine(i1, Sett.GraphPropsTempRef);
            i1+=2;  // Another for the 'All' line.

            // Uses the same smaller-of-two count as the fill, so the channel rows read here line
            // up with the rows created.
            int cnt1 = Sett.PIF.In.Channel.Length;
            int cnt2 = Sett.GraphPropsUncValue.Length;
            int cnt3, cnt4;
            if (cnt1 < cnt2)
                cnt4 = cnt1;
            else
                cnt4 = cnt2;
            cnt3 = cnt4;
            for (int i = 0; i < cnt3; i++)
            {
                EarnTTDiagramTableLine(i1, Sett.GraphPropsUncValue[i]);
                i1 = i1 + 1;
            }
            EarnTTDiagramTableLine(i1, Sett.GraphPropsFR);
        }
        /// <summary>
        /// Rebuilds the port table, in this order: analog inputs, digital inputs, analog outputs,
        /// digital outputs and FS, then a digital section. Each group gets a header whose "+"
        /// button is enabled below 30 channels and whose "-" button is enabled when at least one
        /// channel exists. Empty groups get a "no channels" line. Channels at or beyond the count
        /// ImagerFG reports for that type are flagged with a note.
        /// </summary>
        protected void FillPifTable()
        {
            tableLayoutPanelPifs.Visible = false;
            tableLayoutPanelPifs.Update();
            tableLayoutPanelPifs.SuspendLayout();
            this.ClearControls(tableLayoutPanelPifs);
            tableLayoutPanelPifs.RowStyles.Clear();

            currTableLayoutPanel = tableLayoutPanelPifs;

            int PifAICurrentMaxLines = ImagerFG.PifAICount;
            int cnt = Conf.Settings.PIF.In.Channel.Length;
            Byte PifVisible;
            Byte PifEnabled;
            if (cnt != 0) PifEnabled = Convert.ToByte(1); else PifEnabled = Convert.ToByte(0);
            if (cnt < 30) PifVisible = Convert.ToByte(1); else PifVisible = Convert.ToByte(0);
            FillPifTableLine_Group(String.Format(rm.GetString("Str_PIF_AIs"), cnt), PifPortType.AI, (Byte)(PifVisible) != 0, (Byte)(PifEnabled) != 0);
            if (cnt == 0) FillPifTableLine_NoChannels(rm.GetString("Str_PIF_NoAIs"), PifPortType.AI);
            for (int i = 0; i < cnt; i++)
            {
                Byte PifUncommitted;
                if (i < PifAICurrentMaxLines)
                {
                    // For analog inputs, channel 0 is also flagged when an external probe is used
                    // for referencing. For example, PifAICount = 2, 3 channels and the external
                    // probe on flag channels 0 and 2 but not 1.
                    if ((i == 0) && UseExternalProbeForReferencing) PifUncommitted = Convert.ToByte(1);
                    else PifUncommitted = Convert.ToByte(0);
                }
                else PifUncommitted = Convert.ToByte(1);
                // The channel number appears in the row label only when the group has more than
                // one channel.
                Byte IndexInName = ((cnt > 1) ? ((Byte)(1)) : ((Byte)(0)));
                FillPifTableLine_Channel(PifPortType.AI, i, (Byte)(IndexInName) != 0, (Byte)(PifUncommitted) != 0);
            }

            int PifDICurrentMaxLines = ImagerFG.PifDICount;
            int cnt1 = Conf.Settings.PIF.InDig.Channel.Length;
            Byte PifVisible0;
            Byte PifEnabled0;
            if (cnt1 != 0) PifEnabled0 = Convert.ToByte(1); else PifEnabled0 = Convert.ToByte(0);
            if (cnt1 < 30) PifVisible0 = Convert.ToByte(1); else PifVisible0 = Convert.ToByte(0);
            FillPifTableLine_Group(String.Format(rm.GetString("Str_PIF_DIs"), cnt1), PifPortType.DI, (Byte)(PifVisible0) != 0, (Byte)(PifEnabled0) != 0);
            if (cnt1 == 0) FillPifTableLine_NoChannels(rm.GetString("Str_PIF_NoDIs"), PifPortType.DI);
            for (int j = 0; j < cnt1; j++)
            {
                Byte PifUncommitted0;
                if (j < PifDICurrentMaxLines) PifUncommitted0 = Convert.ToByte(0);
                else PifUncommitted0 = Convert.ToByte(1);
                Byte UseIndex = ((cnt1 > 1) ? ((Byte)(1)) : ((Byte)(0)));

                FillPifTableLine_Channel(PifPortType.DI, j, (Byte)(UseIndex) != 0, (Byte)(PifUncommitted0) != 0);
            }

            int PifAOCurrentMaxLines = ImagerFG.PifAOCount;
            int cnt2 = Conf.Settings.PIF.Out.Channel.Length;
            Byte PifVisible1;
            Byte PifEnabled1;
            if (cnt2 != 0) PifEnabled1 = Convert.ToByte(1); else PifEnabled1 = Convert.ToByte(0);
            if (cnt2 < 30) PifVisible1 = Convert.ToByte(1); else PifVisible1 = Convert.ToByte(0);
            FillPifTableLine_Group(String.Format(rm.GetString("Str_PIF_AOs"), cnt2), PifPortType.AO, (Byte)(PifVisible1) != 0, (Byte)(PifEnabled1) != 0);
            if (cnt2 == 0) FillPifTableLine_NoChannels(rm.GetString("Str_PIF_NoAOs"), PifPortType.AO);
            for (int k = 0; k < cnt2; k++)
            {
                Byte PifUncommitted1;
                if (k < PifAOCurrentMaxLines) PifUncommitted1 = Convert.ToByte(0);
                else PifUncommitted1 = Convert.ToByte(1);

                Byte indexInName = ((cnt2 > 1) ? ((Byte)(1)) : ((Byte)(0)));
                FillPifTableLine_Channel(PifPortType.AO, k, (Byte)(indexInName) != 0, (Byte)(PifUncommitted1) != 0);
            }

            int PifDOCurrentMaxLines = ImagerFG.PifDOCount;
            int cnt3 = Conf.Settings.PIF.OutDig.Channel.Length;
            Byte PifVisible2;
            Byte PifEnabled2;
            if (cnt3 != 0) PifEnabled2 = Convert.ToByte(1); else PifEnabled2 = Convert.ToByte(0);
            if (cnt3 < 30) PifVisible2 = Convert.ToByte(1); else PifVisible2 = Convert.ToByte(0);
            FillPifTableLine_Group(String.Format(rm.GetString("Str_PIF_DOs"), cnt3), PifPortType.DO, (Byte)(PifVisible2) != 0, (Byte)(PifEnabled2) != 0);
            if (cnt3 == 0) FillPifTableLine_NoChannels(rm.GetString("Str_PIF_NoDOs"), PifPortType.DO);
            for (int l = 0; l < cnt3; l++)
            {
                Byte PifUncommitted2;
                if (l < PifDOCurrentMaxLines) PifUncommitted2 = Convert.ToByte(0);
                else PifUncommitted2 = Convert.ToByte(1);

                Byte indenInName0 = ((cnt3 > 1) ? ((Byte)(1)) : ((Byte)(0)));
                FillPifTableLine_Channel(PifPortType.DO, l, (Byte)(indenInName0) != 0, (Byte)(PifUncommitted2) != 0);
            }

            int PifFSCurrentMaxLines = ImagerFG.PifFSCount;
            int cnt4;
            // At most one FS channel is shown: cnt4 is the configured count capped at 1.
            if (Conf.Settings.PIF.OutFS.Channel.Length < 1)
            {
                cnt4 = Conf.Settings.PIF.OutFS.Channel.Length;
            }
            else
            {
                cnt4 = 1;
            }
            Byte PifVisible3;
            Byte PifEnabled3;
            if (cnt4 != 0) PifEnabled3 = Convert.ToByte(1); else PifEnabled3 = Convert.ToByte(0);
            // Unlike the other groups, "+" for FS is enabled only while no FS channel exists,
            // which keeps the group at one channel.
            if (cnt4 == 0) PifVisible3 = Convert.ToByte(1); else PifVisible3 = Convert.ToByte(0);
            FillPifTableLine_Group(rm.GetString("Str_Pif_FS"), PifPortType.FS, (Byte)(PifVisible3) != 0, (Byte)(PifEnabled3) != 0);
            if (cnt4 == 0) FillPifTableLine_NoChannels(rm.GetString("Str_PIF_NoFSs"), PifPortType.FS);
            for (int j1 = 0; j1 < cnt4; j1++)
            {
                Byte PifUncommitted3;
                if (j1 < PifFSCurrentMaxLines) PifUncommitted3 = Convert.ToByte(0);
                else PifUncommitted3 = Convert.ToByte(1);

                Byte UseIndexInName = ((cnt4 > 1) ? ((Byte)(1)) : ((Byte)(0)));
                FillPifTableLine_Channel(PifPortType.FS, j1, (Byte)(UseIndexInName) != 0, (Byte)(PifUncommitted3) != 0);
            }

            FillPifTable_Digital(rm.GetString("Str_Pif_Digital"));
            DummyLineAtEndOfTable(tableLayoutPanelPifs);
            tableLayoutPanelPifs.ResumeLayout();
            tableLayoutPanelPifs.Update();
            tableLayoutPanelPifs.Visible = true;
        }
        /// <summary>
        /// Adds three rows for a group header: a 2-pixel grey separator, a spacer of half the
        /// standard offset, and the panel holding the label and buttons. Both buttons carry the
        /// port type and index 0 in their data, with Add or Remove as the action.
        /// </summary>
        protected void FillPifTableLine_Group(String text, PifPortType PortType, Boolean enableAddBtn, Boolean enableRemoveBtn)
        {
            Panel GroupPanel0 = new Panel();

            Label GroupLabel = new Label();
            GroupLabel.Text = text;
            GroupLabel.Name = "lblGroupName" + PortType.ToString();
            GroupLabel.TextAlign = ContentAlignment.MiddleLeft;

            PifTableButtonData AddBtnData = new PifTableButtonData(PortType, 0, PifTableButtonData.DataType.Add);
            Button AddBtn = CreatePifTableButton("+", rm.GetString("Str_PIF_AddPort"), AddBtnData, enableAddBtn);
            PifTableButtonData RemoveBtnData = new PifTableButtonData(PortType, 0, PifTableButtonData.DataType.Remove);
            Button RemoveBtn = CreatePifTableButton("-", rm.GetString("Str_PIF_RemovePort"), RemoveBtnData, enableRemoveBtn);

            #region Create group panel contents
            GroupPanel0.Dock = DockStyle.Fill;
            
            Label lblImergedDeviceComment;
            // For a merged device, a label naming the master instance is added first and docked
            // Fill, so it takes the width left over after the left-docked controls.
            if(ImagerFG.IsMergedDevice)
            {
                lblImergedDeviceComment = new Label();
              lblImergedDeviceComment.Text = " " + string.Format(rm.GetString("Str_OnPIFatInstance"), "\"" + ImagerFG.MergedDevice_MasterInstanceName + "\"");
              lblImergedDeviceComment.Dock = DockStyle.Fill;
              Size sz = TextRenderer.MeasureText(lblImergedDeviceComment.Text, this.Font);
              lblImergedDeviceComment.Width = sz.Width + 5;
              GroupPanel0.Controls.Add(lblImergedDeviceComment);
            }

            GroupLabel.Dock = DockStyle.Left;
            AddBtn.Dock = DockStyle.Left;
            RemoveBtn.Dock = DockStyle.Left;

            // WinForms docks controls from the back of the collection forward, so this array is
            // listed right to left. The label ends up leftmost, then "+", then "-".
            GroupPanel0.Controls.AddRange(new Control[] { RemoveBtn, AddBtn, GroupLabel });

            Size StringSize = TextRenderer.MeasureText(text, this.Font);
            // Label width is the measured text width plus a small margin, so the header text is
            // not clipped. The buttons get a fixed 20 pixels.
            GroupLabel.Width = StringSize.Width + 5;
            AddBtn.Width = 20;
            RemoveBtn.Width = 20;
            #endregion

            Panel panel0 = new Panel();
            panel0.BackColor = Color.LightGray;
            panel0.Dock = DockStyle.Fill;
            tableLayoutPanelPifs.Controls.Add(panel0);
            tableLayoutPanelPifs.RowStyles.Add(new RowStyle(SizeType.Absolute, 2.0f));

            // Add an offset
            tableLayoutPanelPifs.Controls.Add(new Panel());
            tableLayoutPanelPifs.RowStyles.Add(new RowStyle(SizeType.Absolute, StandardRowHeight_Offset / 2));

            tableLayoutPanelPifs.Controls.Add(GroupPanel0);
            tableLayoutPanelPifs.RowStyles.Add(new RowStyle(SizeType.Absolute, StandardRowHeight_tlpPifs));
        }
        /// <summary>
        /// Adds one channel row with these parts: name label, channel combo box, note label, an
        /// empty "Autonomous" label, a Setup button and a description that fills the rest. Row
        /// controls are named from the port type and index + 1. For example, analog input index 0
        /// gives "labelPIFAI1_Name" and "labelPIFAI1_Text".
        /// </summary>
        protected void FillPifTableLine_Channel(PifPortType porttype, 
          int indexPif, Boolean useIndexInName, Boolean note)
        {
            String PortName = porttype.ToString();
            int cnt = indexPif + 1;
            String indexedname = PortName + cnt.ToString();

            Label ChNameLabel = new Label();
            String ChName;
            // Indexed names come from ImagerFG. Otherwise the bare port-type string is used.
            if (useIndexInName) ChName = ImagerFG.GetPifPortString(porttype, (Byte)indexPif);
            else ChName = PortName;
            ChNameLabel.Text = ChName + ":";
            ChNameLabel.Name = "labelPIF" + indexedname + "_Name";
            ChNameLabel.TextAlign = ContentAlignment.MiddleRight;

            Label uncommittedLabel = FillPif_ChannelNote(indexedname, note);

            Label autonomeComboBox = new Label();
            autonomeComboBox.Text = "";
            autonomeComboBox.Name = "labelPIF" + indexedname + "_Autonomous";
            autonomeComboBox.TextAlign = ContentAlignment.MiddleCenter;

            PifTableComboBoxData ComboBoxData = new PifTableComboBoxData(porttype, indexPif);
            var ChComboBox = CreatePifTableComboBox(ComboBoxData);

            PifTableButtonData SetupBtnData = new PifTableButtonData(porttype, indexPif, PifTableButtonData.DataType.Setup);
            var SetupBtn = CreatePifTableButton(rm.GetString("Str_Setup"),
            null, SetupBtnData, true);

            Label descriptionLabel = new Label();
            descriptionLabel.Text = "";
            descriptionLabel.Name = "labelPIF" + indexedname + "_Text";
            descriptionLabel.TextAlign = ContentAlignment.MiddleLeft;

            #region Create section contents panel
            Panel sectionPanel = new Panel();
            sectionPanel.Dock = DockStyle.Fill;
            // As in the header row, the reversed order makes the name label leftmost and the
            // description, docked Fill, take the remaining width.
            sectionPanel.Controls.AddRange(new Control[] { 
                descriptionLabel, autonomeComboBox, SetupBtn, 
                uncommittedLabel, ChComboBox, ChNameLabel });

            ChNameLabel.Dock = DockStyle.Left;
            ChComboBox.Dock = DockStyle.Left;
            uncommittedLabel.Dock = DockStyle.Left;
            autonomeComboBox.Dock = DockStyle.Left;            
            SetupBtn.Dock = DockStyle.Left;
            descriptionLabel.Dock = DockStyle.Fill;

            ChNameLabel.Width = 45;
            ChComboBox.Width = 170;
            uncommittedLabel.Width = 25;
            autonomeComboBox.Width = 30;
            SetupBtn.Width = 70;
            #endregion

            tableLayoutPanelPifs.Controls.Add(sectionPanel);
            tableLayoutPanelPifs.RowStyles.Add(new RowStyle(SizeType.Absolute, StandardRowHeight_tlpPifs));
        }
        /// <summary>
        /// A single full-width label row shown in place of channel rows when a group has none. It
        /// is named per port type.
        /// </summary>
        protected void FillPifTableLine_NoChannels(String text, PifPortType porttype)
        {
            Label NoneLabel = new Label();

            NoneLabel.Text = text;
            NoneLabel.Name = "lblNoChannel" + porttype.ToString();
            NoneLabel.Dock = DockStyle.Fill;
            NoneLabel.TextAlign = ContentAlignment.MiddleLeft;

            tableLayoutPanelPifs.Controls.Add(NoneLabel);
            tableLayoutPanelPifs.RowStyles.Add(new RowStyle(SizeType.Absolute, StandardRowHeight_tlpPifs));
        }
        #endregion

        #region Utilities ======================================================================================================================================
        /// <summary>
        /// Shows or hides a control by resizing rather than through Visible. Hidden means size 0×0,
        /// no anchors and, for non-buttons, AutoSize off. Shown means anchoring to top, left and
        /// right, with buttons fixed at 40×20 and other controls auto-sized. The name prefix picks
        /// the finder; an unknown prefix or a missing control returns false.
        /// </summary>
        protected Boolean SetControlVisible(String name, int index, Boolean vis)
        {
            if (!ControlExists(name, index)) return false;

            Control Control = null;
            Boolean ControlIsButton = false;

            if (name.StartsWith("checkBox"))
                Control = FindCheckBox(name, index);
            else if (name.StartsWith("numericUpDown"))
                Control = FindNumericUpDown(name, index);
            else if (name.StartsWith("button"))
            {
                Control = FindButton(name, index);
                ControlIsButton = true;
            }
            else if (name.StartsWith("label"))
                Control = FindLabel(name, index);
            else
                return false;

            if (vis)
            {
                Control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                if (ControlIsButton)
                {
                    Size size0 = new Size(40, 20);
                    Control.Size = size0;
                }
                else Control.AutoSize = true;
            }
            else
            {
                if (!ControlIsButton)
                    Control.AutoSize = false;
                Size size = new Size(0, 0);
                Control.Size = size;
                Control.Anchor = AnchorStyles.None;
            }
            return true;
        }
        /// <summary>
        /// Same prefix dispatch as SetControlVisible, except that labels are not handled and return
        /// false.
        /// </summary>
        protected Boolean SetControlEnable(String name, int index, Boolean ena)
        {
            if (ControlExists(name, index) == false) return false;

            Control Control = null;
            if (name.StartsWith("checkBox"))
                Control = FindCheckBox(name, index);
            else if (name.StartsWith("numericUpDown"))
                Control = FindNumericUpDown(name, index);
            else if (name.StartsWith("button"))
                Control = FindButton(name, index);
            else
                return false;

            Control.Enabled = ena;
            return true;
        }
        /// <summary>
        /// If the row has a measure-area checkbox, its state shows or hides the row's five graph
        /// controls. Next, the name, range, pen-width and colour controls are enabled only while
        /// "show graph" is checked, or always when forceEnable is set. Without a show-graph
        /// checkbox the result is forceEnable alone.
        /// </summary>
        protected void EnableTTDiagramTableLine(int index, Boolean forceEnable)
        {
            if (ControlExists("checkBoxMeasureArea", index))
            {
                Boolean vis = FindCheckBox("checkBoxMeasureArea", index).Checked;
                this.SetControlVisible("checkBoxShowGraph", index, vis);
                this.SetControlVisible("checkBoxShowName", index, vis);
                this.SetControlVisible("checkBoxRange", index, vis);
                this.SetControlVisible("numericUpDownPenWidth", index, vis);
                this.SetControlVisible("buttonPenColor", index, vis);
            }
            Boolean cg = forceEnable;
            if (ControlExists("checkBoxShowGraph", index)) cg = FindCheckBox("checkBoxShowGraph", index).Checked || forceEnable;
            this.SetControlEnable("checkBoxShowName", index, cg);
            this.SetControlEnable("checkBoxRange", index, cg);
            this.SetControlEnable("numericUpDownPenWidth", index, cg);
            this.SetControlEnable("buttonPenColor", index, cg);
        }
        /// <summary>
        /// The range button is looked up by channel index while the checkbox is looked up by row
        /// index. The button follows that checkbox's state only when both controls exist.
        /// </summary>
        protected void EnableTTDiagramTableLine_UncommittedRange(int index, int indexRange)
        {
            if (ControlExists("checkBoxShowGraph", index) && ControlExists("buttonAssignUncommittedRange", indexRange))
            {
                var tmp_cg = FindCheckBox("checkBoxShowGraph", index).Checked;
                FindButton("buttonAssignUncommittedRange", indexRange).Enabled = tmp_cg;
            }
        }
        /// <summary>
        /// Applies enable states row by row in the same order as FillTTDiagramTable. The "All" rows
        /// pass forceEnable = true, so their controls stay usable even without a checked "show
        /// graph".
        /// </summary>
        protected void EnableTTDiagramTable()
        {
            TableLayoutPanel tlp = this.tableLayoutPanelTTDiagram;
            currTableLayoutPanel = tlp;

            int cnt = tlp.Controls.Count;

            // meas and calc
            int i = 0;
            for (int i1 = 0; i1 < Objects.Meas.Length; i1++)
            {
                this.EnableTTDiagramTableLine(i, false);
                i = i + 1;
            }
            if (Objects.Meas.Length > 1)
            {
                this.EnableTTDiagramTableLine(i, true);
                i = i + 1;
            }
            for (int i2 = 0; i2 < Objects.Calc.Length; i2++)
            {
                this.EnableTTDiagramTableLine(i, false);
                i = i + 1;
            }
            if (Objects.Calc.Length > 1)
            {
                this.EnableTTDiagramTableLine(i, true);
                i = i + 1;
            }

            // temperature
            this.EnableTTDiagramTableLine(i, false);
            i = i + 1;
            this.EnableTTDiagramTableLine(i, false);
            i = i + 1;
            this.EnableTTDiagramTableLine(i, false);
            i = i + 1;
            this.EnableTTDiagramTableLine(i, true);
            i = i + 1;

            // ranges
            for (int i3 = 0; i3 < Conf.Settings.GraphPropsUncValue.Length; i3++)
            {
                this.EnableTTDiagramTableLine(i, false);                        // chn.
                this.EnableTTDiagramTableLine_UncommittedRange(i, i3);          // range
                i = i + 1;
            }
        }
        /// <summary>
        /// Looks for exactly one direct child of currTableLayoutPanel named name followed by the
        /// index, for example "checkBoxShowGraph3". The search is not recursive, and zero or
        /// several matches both give false.
        /// </summary>
        protected Boolean ControlExists(String name, int index)
        {
            return ((currTableLayoutPanel.Controls.Find(name + index.ToString(), false).Length == 1) ? true : false);
        }
        /// <summary>
        /// Range, decimals and increment are set before the value, so SetNumericUpDown works
        /// against the final limits. The Tag records the current panel, the event index and the
        /// shared Count array for the shared ValueChanged handler. That handler is subscribed only
        /// after the initial value is set.
        /// </summary>
        protected NumericUpDown CreateNumericUpDown(String name, int index, Double Value, int eventIdx,
            Double Minimum, Double Maximum, int DecimalPlaces, Double Increment)
        {
            NumericUpDown Control = new NumericUpDown();
            Control.Name = name + index.ToString();

            Control.Minimum = ((decimal)(Minimum));
            Control.Maximum = ((decimal)(Maximum));
            Control.DecimalPlaces = DecimalPlaces;
            Control.Increment = ((decimal)(Increment));
            SetNumericUpDown(Control, (decimal)Value);
            Control.Tag = new EventData(currTableLayoutPanel, eventIdx, Count);
            Control.ValueChanged += new System.EventHandler(this.numericUpDownGROUP_ValueChanged);

            return Control;
        }
        /// <summary>
        /// Converts Celsius limits and value to Fahrenheit when requested before building the
        /// control. Absolute values become x·1.8 + 32, so 20 shows as 68. Deltas are only scaled,
        /// so a difference of 10 shows as 18.
        /// </summary>
        protected NumericUpDown CreateNumericUpDown(String name, int index, Double Value, int eventIdx,
            Double Minimum, Double Maximum, int DecimalPlaces, Double Increment, Boolean fahrenheit, Boolean isDelta)
        {
            double valTmp, minimumTmp, maximumTmp;
            if (isDelta)
            {
                if (fahrenheit) maximumTmp = Maximum * 1.8f;
                else maximumTmp = Maximum;

                if (fahrenheit) minimumTmp = Minimum * 1.8f;
                else minimumTmp = Minimum;

                if (fahrenheit) valTmp = Value * 1.8f;
                else valTmp = Value;
            }
            else
            {
                if (fahrenheit) maximumTmp = Maximum * 1.8f + 32.0;
                else maximumTmp = Maximum;

                if (fahrenheit) minimumTmp = Minimum * 1.8f + 32.0;
                else minimumTmp = Minimum;

                if (fahrenheit) valTmp = Value * 1.8f + 32.0;
                else valTmp = Value;
            }
            return CreateNumericUpDown(name, index, valTmp, eventIdx, minimumTmp, maximumTmp, DecimalPlaces, Increment);
        }
        /// <summary>
        /// Returns 0 when no such control is found.
        /// </summary>
        protected Double GetValueFromNumericUpDown(String name, int index)
        {
            NumericUpDown Control = this.FindNumericUpDown(name, index);
            Double Value;
            if (Control != null) Value = Convert.ToDouble(Control.Value);
            else Value = 0;
            return (Value);
        }
        /// <summary>
        /// Inverse of the Fahrenheit overload of CreateNumericUpDown. Absolute readings convert as
        /// (x − 32)·5/9, so 68 returns 20. Deltas convert as x·5/9, so 18 returns 10.
        /// </summary>
        protected Double GetValueFromNumericUpDown(String name, int index, Boolean fahrenheit, Boolean isDelta)
        {
            double tmp, delta;
            if (isDelta)
            {
                if (fahrenheit) delta = (GetValueFromNumericUpDown(name, index) * 5) / 9;
                else delta = GetValueFromNumericUpDown(name, index);

                return delta;
            }
            else
            {
                if (fahrenheit) tmp = (GetValueFromNumericUpDown(name, index) - 32.0) * 5 / 9.0;
                else tmp = GetValueFromNumericUpDown(name, index);
                return tmp;
            }
        }
        /// <summary>
        /// The value is assigned only when it differs, so an unchanged value does not raise
        /// ValueChanged. NumericUpDown throws if the value lies outside its Minimum–Maximum range.
        /// </summary>
        protected void SetValueToNumericUpDown(String name, int index, Double Value)
        {
            NumericUpDown Control = FindNumericUpDown(name, index);

            decimal val = new decimal(Value);
            if (Control.Value != val)
                Control.Value = new decimal(Value);
        }
        #endregion
    }
}
