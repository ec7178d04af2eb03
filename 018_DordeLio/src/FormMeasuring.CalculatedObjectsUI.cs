/*
 * Lets the user edit the form's measuring and calculated objects: reorder them, choose a
 * calculated object's operation and operands, and build that operation's input controls at run
 * time. All entries share one index space: measuring objects at 0..Meas.Length-1, a separator slot
 * at Meas.Length, then calculated objects, so a Calc position is the combined index minus
 * Meas.Length + 1. FillCalculatedArea builds the dynamic operand, parameter and option controls
 * from the selected object, and EarnCalculatedArea copies them back in creation order.
 * UpdateCalcModes then works out each calculated object's Mode2 from its operands. The
 * DontEarnArea and DontEnable flags hold off write-back and enabling while controls are being
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using DordeLio.ConfigConf;

namespace DordeLio
{
    public partial class FormMeasuring : FormImagerOptions
    {
        /// <summary>
        /// Moves the selected entry one place up (dir -1) or down (dir 1) within its own list. It
        /// then rewrites every stored index that pointed at either of the two swapped slots and
        /// moves the selection along with the entry. Any other dir, or a move past the end of its
        /// list, does nothing.
        /// </summary>
        protected void UpDownMeasureArea(int dir)
        {
            MeasureType tmpType = Objects.GetType(SelAreaIndex);

            // Measuring objects stop at 0 and Meas.Length-1. Calculated objects occupy
            // Meas.Length+1 through Meas.Length+Calc.Length. For example, with 3 measuring and 2
            // calculated objects, a move up from index 4 or down from index 5 is refused, so the
            // separator at 3 never moves.
            if ((tmpType == MeasureType.MeasuringObject && SelAreaIndex >= Objects.Meas.Length - 1 && dir == 1) ||
                (tmpType == MeasureType.MeasuringObject && SelAreaIndex <= 0 && dir == -1) ||
                (tmpType == MeasureType.CalculatedObject && SelAreaIndex >= Objects.Meas.Length + Objects.Calc.Length && dir == 1) ||
                (tmpType == MeasureType.CalculatedObject && SelAreaIndex - 1 <= Objects.Meas.Length && dir == -1) ||
                (dir != 1 && dir != -1))
                return;

            switch (tmpType)
            {
                case MeasureType.MeasuringObject:
                    {
                        MeasuringObject SaveObject = new MeasuringObject();

                        int TmpIndex0 = SelAreaIndex,
                            TmpIndex1 = SelAreaIndex + dir;

                        // The two slots are swapped; SelAreaIndex equals TmpIndex0 at this point.
                        MeasuringObject TmpObject = Objects.Meas[TmpIndex1];
                        Objects.Meas[TmpIndex1] = Objects.Meas[TmpIndex0];
                        Objects.Meas[SelAreaIndex] = TmpObject;

                        // Operand indices of calculated objects use the combined index, so an
                        // operand naming one swapped slot is pointed at the other. For example,
                        // moving entry 1 down turns operand 1 into 2 and operand 2 into 1.
                        for (int i = 0; i < Objects.Calc.Length; i++)
                        {
                            CalculatedObject Func = Objects.Calc[i];

                            if (Func.Operands != null)
                            {
                                for (int j = 0; j < Func.Operands.Length; j++)
                                {
                                    short TempIndex = Func.Operands[j],
                                          TmpIndex00 = (short)SelAreaIndex,
                                          TmpIndex01 = (short)(SelAreaIndex + dir);

                                    // The else-if changes each reference at most once, so the two
                                    // indices are exchanged instead of both ending at the same
                                    // value.
                                    if (TempIndex == TmpIndex00)
                                        Func.Operands[j] = (short)(TempIndex + dir);
                                    else if (TempIndex == TmpIndex01)
                                        Func.Operands[j] = (short)(TempIndex - dir);
                                }
                            }
                        }

                        // Measuring objects in Super mode list other measuring objects by index in
                        // Super.Areas, and these entries follow the swap the same way.
                        for (int i = 0; i < Objects.Meas.Length; i++)
                        {
                            MeasuringObject Tmp = Objects.Meas[i];

                            if (Tmp.Mode == MeasureMode.Super)
                            {
                                for (int j = 0; j < Tmp.Super.Areas.Length; j++)
                                {
                                    if (Tmp.Super.Areas[j] == SelAreaIndex)
                                        Tmp.Super.Areas[j] = Tmp.Super.Areas[j] + dir;
                                    else if (Tmp.Super.Areas[j] == SelAreaIndex + dir)
                                        Tmp.Super.Areas[j] = Tmp.Super.Areas[j] - dir;
                                }
                            }
                        }

                        // The standard, hot-spot and cold-spot selections are single indices and
                        // are exchanged by the same rule.
                        int TmpIndex = StandardMeasuringObject;
                        if (TmpIndex == SelAreaIndex)
                            StandardMeasuringObject = TmpIndex + dir;
                        else if (TmpIndex == SelAreaIndex + dir)
                            StandardMeasuringObject = TmpIndex - dir;

                        TmpIndex = HotSpotObject;
                        if (TmpIndex == SelAreaIndex)
                            HotSpotObject = TmpIndex + dir;
                        else if (TmpIndex == SelAreaIndex + dir)
                            HotSpotObject = TmpIndex - dir;

                        TmpIndex = ColdSpotObject;
                        if (TmpIndex == SelAreaIndex)
                            ColdSpotObject = TmpIndex + dir;
                        else if (TmpIndex == SelAreaIndex + dir)
                            ColdSpotObject = TmpIndex - dir;

                        // The trigger-area combo box's item index is treated here as a measuring
                        // object index, so its selection follows the swap too.
                        ComboBox cb = comboBoxEventGrabberTriggeringMeasureArea;

                        if (cb.SelectedIndex == SelAreaIndex)
                            cb.SelectedIndex = cb.SelectedIndex + dir;
                        else if (cb.SelectedIndex == SelAreaIndex + dir)
                            cb.SelectedIndex = cb.SelectedIndex - dir;

                        // Output channels in TObjX mode address an object through MObjIndex and
                        // are remapped; channels in other modes are left alone.
                        for (int i = 0; i < Conf.Settings.PIF.Out.Channel.Length; i++)
                        {
                            PIFoutChannel Func = Conf.Settings.PIF.Out.Channel[i];

                            if (Func.Mode == PifOutMode.TObjX)
                            {
                                short TempIndex = Func.MObjIndex;

                                if (TempIndex == SelAreaIndex)
                                    Func.MObjIndex = (short)(TempIndex + dir);
                                else if (TempIndex == SelAreaIndex + dir)
                                    Func.MObjIndex = (short)(TempIndex - dir);
                            }
                        }
                    }
                    break;
                case MeasureType.CalculatedObject:
                    {
                        int TmpIndex0 = SelAreaIndex,
                            TmpIndex1 = SelAreaIndex + dir;

                        CalculatedObject SaveObject = new CalculatedObject();

                        // The Calc position is the combined index minus Meas.Length + 1. For
                        // example, with 3 measuring objects, combined indices 4 and 5 are Calc[0]
                        // and Calc[1].
                        CalculatedObject TmpObject = Objects.Calc[TmpIndex1 - Objects.Meas.Length - 1];

                        Objects.Calc[TmpIndex1 - Objects.Meas.Length - 1] = Objects.Calc[TmpIndex0 - Objects.Meas.Length - 1];

                        Objects.Calc[SelAreaIndex - Objects.Meas.Length - 1] = TmpObject;

                        // Every calculated object is remapped, including the two swapped ones,
                        // since after the swap either of them may hold a reference to the other
                        // slot.
                        // All entries from the start of Calc are checked.
                        for (int i = 0; i < Objects.Calc.Length; i++)
                        {
                            CalculatedObject Func = Objects.Calc[i];

                            if (Func.Operands != null)
                            {
                                for (int j = 0; j < Func.Operands.Length; j++)
                                {
                                    short TempIndex = Func.Operands[j],
                                          TmpIndex00 = (short)SelAreaIndex,
                                          TmpIndex01 = (short)(SelAreaIndex + dir);

                                    if (TempIndex == TmpIndex00)
                                        Func.Operands[j] = (short)(TempIndex + dir);
                                    else if (TempIndex == TmpIndex01)
                                        Func.Operands[j] = (short)(TempIndex - dir);
                                }
                            }
                        }

                        // In this branch only the operands and the TObjX output channels are
                        // remapped. The Super areas and the standard, hot-spot, cold-spot and
                        // trigger indices are not touched.
                        PIFoutChannel[] cch =
                            Conf.Settings.PIF.Out.Channel;

                        for (int i = 0; i < cch.Length; i++)
                        {
                            PIFoutChannel Channel = cch[i];

                            if (Channel.Mode == PifOutMode.TObjX)
                            {
                                short TempIndex = Channel.MObjIndex;

                                if (TempIndex == SelAreaIndex)
                                    Channel.MObjIndex = (short)(TempIndex + dir);
                                else if (TempIndex == SelAreaIndex + dir)
                                    Channel.MObjIndex = (short)(TempIndex - dir);
                            }
                        }
                    }
                    break;
                default:
                    return;
            }

            // The selection follows the moved entry. The controls are refilled with DontEnable
            // set, Enabling runs once afterwards, and the measuring matrix is flagged for a reset
            // after the reorder.
            SelAreaIndex += dir;
            DontEnable = true; FillControlsMeasureAreas(true); DontEnable = false;
            Conf.Measuring.ResetMatrix = true;
            Enabling();
        }

        /// <summary>
        /// Items whose text starts with "_" cannot be chosen, and the list snaps back to the last
        /// valid index. Otherwise that index is remembered for the next fallback.
        /// </summary>
        protected void OperationChanged()
        {
            if (comboBoxOperation.SelectedItem.ToString().StartsWith("_"))
            {
                comboBoxOperation.SelectedIndex = comboBoxOperation_LastValidIndex;
                return;
            }
            else
                comboBoxOperation_LastValidIndex = comboBoxOperation.SelectedIndex;

            // A tmpIndex of -1 means the separator slot is selected. The chosen operation is
            // stored on the selected calculated object, and then the modes are recomputed and the
            // dynamic controls rebuilt for the new operation.
            int tmpIndex = SelAreaIndex - Objects.Meas.Length - 1;

            if (tmpIndex != -1 && comboBoxOperation.SelectedIndex != -1)
                Objects.Calc[tmpIndex].Operation = (CalcOperation)comboBoxOperation.SelectedIndex;

            UpdateCalcModes();

            FillCalculatedArea(SelAreaIndex);
            Enabling();

            UpdateAutonomousStates(true, false, false);
            FillPIFTexts();
        }

        protected void OperandChanged(ComboBox comboBox)
        {
            // Entries beginning with "-" are separators; Tag holds the last valid index to fall
            // back to, or no selection when none was valid before.
            if (Convert.ToString(comboBox.SelectedItem).StartsWith("-"))
                comboBox.SelectedIndex = (comboBox.Tag != null) ? (int)comboBox.Tag : -1;
            else
            {
                // Tag keeps this index as the next fallback. The whole calculated area is then
                // copied back to the object, so the new operand, the secondary object taken from
                // the first operand, and the modes stay consistent.
                comboBox.Tag = comboBox.SelectedIndex;
                EarnCalculatedArea(SelAreaIndex);
                UpdateCalcModes();

                UpdateAutonomousStates(true, true, true);
                Enabling();

                UpdateAutonomousStates(true, false, false);
                FillPIFTexts();
            }
        }

        /// <summary>
        /// Shows the object at combined index index. It loads the name, display flag and operation
        /// of a calculated object, then throws away and rebuilds the dynamic controls for that
        /// operation. A measuring-object index still becomes the selection but loads no fields and
        /// gets no dynamic controls.
        /// </summary>
        protected void FillCalculatedArea(int index)
        {
            if (index < 0)
                return;

            // Auto-apply is held off while the stored values are loaded into the fields, and is
            // then restored to the user's setting.
            var tmpValueAutoApply = checkBoxAutoApply.Checked;
            checkBoxAutoApply.Checked = false;

            SelAreaIndex = index;

            int tmpIndex = index - Objects.Meas.Length - 1;

            if (tmpIndex >= 0 && tmpIndex < Objects.Calc.Length)
            {
                CalculatedObject tmpCO = Objects.Calc[tmpIndex];

                textBoxObjectName.Text = tmpCO.Name;
                checkBoxCalculatedObjectShowInDigiDispGroup.Checked = tmpCO.ShowInDigiDispGroup;
                comboBoxOperation.SelectedIndex = (int)tmpCO.Operation;
            }

            labelOperation.Text = this.OperationText(SelAreaIndex);

            checkBoxAutoApply.Checked = tmpValueAutoApply;

            this.SuspendLayout();
            DontEnable = true;
            // Disposing a WinForms control removes it from its parent's Controls collection. That
            // is what shrinks panelDynCtrls.Controls and lets the loop end; each pass takes the
            // new first child.
            if (panelDynCtrls.Controls.Count > 0)
                do
                {
                    Control tmpControl = panelDynCtrls.Controls[0];
                    groupBoxCalculation.Controls.Remove(tmpControl);
                    if (tmpControl != null)
                        tmpControl.Dispose();
                }
                while (panelDynCtrls.Controls.Count > 0);
            // The counter and arrays are reset so the Create methods below number and index from
            // zero. Array positions become the operand, parameter and option numbers.
            ctrlCount = 0;
            comboBoxOperands = null;
            numericUpDownParams = null;
            checkBoxOptions = null;

            // While DontEarnArea is set, EarnCalculatedArea returns at once. Value changes raised
            // while controls are built and preset therefore do not copy half-built control arrays
            // into the object.
            DontEarnArea = true;
            if (tmpIndex >= 0 && tmpIndex < Objects.Calc.Length)
            {
                // x0 is the operation combo's left edge and x1 its right edge, both in panel
                // coordinates. Operand boxes start at x0 and parameter boxes end at x1; rows start
                // at 6 and are 25 pixels apart.
                int x0 = comboBoxOperation.Left - panelDynCtrls.Left,
                    x1 = comboBoxOperation.Right - panelDynCtrls.Left,
                    y;

                // The operation value picks the layout, and creation order fixes the Params and
                // Options positions. For example, for 8 or 9, Params 0 to 3 hold average time,
                // threshold, hysteresis and the smart-average value, and the smart-average check
                // box is Options[0]. Other values get no dynamic controls.
                switch ((int)Objects.Calc[tmpIndex].Operation)
                {
                    case 2:
                    case 3:
                        y = 6; CreateCalculatedAreaLabelAndOperand(6, x0, y, labelOperand.Text + " 1");
                        y += 25; CreateCalculatedAreaLabelAndOperand(6, x0, y, labelOperand.Text + " 2");
                        break;
                    case 5:
                        y = 6; CreateCalculatedAreaLabelAndOperand(6, x0, y, labelOperand.Text);
                        y += 25; CreateCalculatedAreaLabelAndParameter(6, x1, 60, y, labelAvgTime.Text, units.Seconds, IsTemp.No, 0, 1000);
                        y += 25; CreateCalculatedAreaLabelOptionAndParameter(6, x1, 60, y, labelSmartAvg.Text, units.Celsius, IsTemp.AbsDiff, 0, 3000);
                        break;
                    case 6:
                    case 7:
                        y = 6; CreateCalculatedAreaLabelAndOperand(6, x0, y, labelOperand.Text);
                        y += 25; CreateCalculatedAreaLabelAndParameter(6, x1, 60, y, labelAvgTime.Text, units.Seconds, IsTemp.No, 0, 1000);
                        y += 25; CreateCalculatedAreaLabelAndParameter(6, x1, 60, y, labelHoldTime.Text, units.Seconds, IsTemp.No, 0, 999);
                        y += 25; CreateCalculatedAreaLabelOptionAndParameter(6, x1, 60, y, labelSmartAvg.Text, units.Celsius, IsTemp.AbsDiff, 0, 3000);
                        break;
                    case 8:
                    case 9:
                        y = 6; CreateCalculatedAreaLabelAndOperand(6, x0, y, labelOperand.Text);
                        y += 25; CreateCalculatedAreaLabelAndParameter(6, x1, 60, y, labelAvgTime.Text, units.Seconds, IsTemp.No, 0, 1000);
                        y += 25; CreateCalculatedAreaLabelAndParameter(6, x1, 60, y, labelThreshold.Text, units.Celsius, IsTemp.Temp, -50, 3000);
                        y += 25; CreateCalculatedAreaLabelAndParameter(6, x1, 60, y, labelHysteresis.Text, units.Celsius, IsTemp.AbsDiff, 0, 3000);
                        y += 25; CreateCalculatedAreaLabelOptionAndParameter(6, x1, 60, y, labelSmartAvg.Text, units.Celsius, IsTemp.AbsDiff, 0, 3000);
                        break;
                }
            }
            DontEarnArea = false;

            TempLimitsOfNumericUpDown();

            this.ResumeLayout();
            this.PerformLayout();
            DontEnable = false;
        }

        /// <summary>
        /// Copies the calculated-area controls back into the Calc entry for combined index index,
        /// which must be a calculated-object index. Each array is rebuilt from the current
        /// controls, and a missing control array leaves the matching field null.
        /// </summary>
        protected void EarnCalculatedArea(int index)
        {
            if (DontEarnArea)
                return;

            CalculatedObject tmpCO = Objects.Calc[index - Objects.Meas.Length - 1];

            tmpCO.Name = textBoxObjectName.Text;
            tmpCO.ShowInDigiDispGroup = checkBoxCalculatedObjectShowInDigiDispGroup.Checked;
            tmpCO.Operation = (CalcOperation)comboBoxOperation.SelectedIndex;

            if (comboBoxOperands != null)
            {
                tmpCO.Operands = new short[comboBoxOperands.Length];
                for (int i = 0; i < tmpCO.Operands.Length; i++)
                {
                    // The combo box item index is stored directly because its items follow the
                    // combined index order. The first operand also passes its SecondaryObject on
                    // to this object.
                    int tmpIndex = comboBoxOperands[i].SelectedIndex;

                    tmpCO.Operands[i] = (short)tmpIndex;

                    if (i == 0)
                        switch (Objects.GetType(tmpIndex))
                        {
                            case MeasureType.MeasuringObject: tmpCO.SecondaryObject = Objects.Meas[tmpIndex].SecondaryObject; break;
                            case MeasureType.CalculatedObject: tmpCO.SecondaryObject = Objects.Calc[tmpIndex - Objects.Meas.Length - 1].SecondaryObject; break;
                            default: break;
                        }
                }
            }
            else
                tmpCO.Operands = null;

            if (numericUpDownParams != null)
            {
                // Params are stored as float through a decimal conversion, in the order the
                // up-down boxes were created.
                tmpCO.Params = new float[numericUpDownParams.Length];
                for (int i = 0; i < tmpCO.Params.Length; i++)
                    tmpCO.Params[i] = Decimal.ToSingle(numericUpDownParams[i].Value);
            }
            else
                tmpCO.Params = null;

            if (checkBoxOptions != null)
            {
                tmpCO.Options = new bool[checkBoxOptions.Length];
                for (int i = 0; i < tmpCO.Options.Length; i++)
                    tmpCO.Options[i] = checkBoxOptions[i].Checked;
            }
            else
                tmpCO.Options = null;

            // The summary label is rebuilt from the values just stored.
            labelOperation.Text = this.OperationText(SelAreaIndex);
        }

        protected void CreateCalculatedAreaLabelAndOperand(int xLabel, int xOperand, int y, string Text)
        {
            CreateCalculatedAreaLabel(xLabel, y, Text + ":");

            CreateCalculatedAreaOperand(xOperand, y);
        }

        /// <summary>
        /// Marks what a parameter holds. Up-down names encode it as Temp, TempDiff or TempDiffAbs;
        /// labels get the Temp marker for any kind except No.
        /// </summary>
        enum IsTemp
        {
            No,
            Diff,
            AbsDiff,
            Temp
        }

        /// <summary>
        /// Adds a text label, an optional unit label and a one-decimal up-down box with a step of
        /// 0.1. With a unit, the "[unit]:" label is placed right after the text label's width;
        /// without one, the text itself gets the colon.
        /// </summary>
        private void CreateCalculatedAreaLabelAndParameter(int xLabel, int xParam, int wParam, int y, string Text, string UnitText, IsTemp isTemp, double Minimum, double Maximum)
        {
            if (UnitText != null && UnitText.Length > 0)
            {
                int tmpLabelWidth = CreateCalculatedAreaLabel(xLabel, y, Text);
                CreateCalculatedAreaLabel(tmpLabelWidth + xLabel, y, "[" + UnitText + "]:", isTemp);
            }
            else
                CreateCalculatedAreaLabel(xLabel, y, Text + ":");

            CreateCalculatedAreaParameter(xParam, wParam, y, isTemp, Minimum, Maximum, 1, 0.1);
        }

        /// <summary>
        /// Like CreateCalculatedAreaLabelAndParameter, but adds a check box after the labels,
        /// placed by their summed width. For example, an 80-pixel text label and a 30-pixel unit
        /// label put the box at xLabel + 110 + 5.
        /// </summary>
        private void CreateCalculatedAreaLabelOptionAndParameter(int xLabel, int xParam, int wParam, int y, string Text, string UnitText, IsTemp isTemp, double Minimum, double Maximum)
        {
            int tmpLabelWidth;
            if (UnitText != null && UnitText.Length > 0)
            {
                tmpLabelWidth = CreateCalculatedAreaLabel(xLabel, y, Text);
                tmpLabelWidth = CreateCalculatedAreaLabel(tmpLabelWidth + xLabel, y, "[" + UnitText + "]", isTemp) + tmpLabelWidth;
            }
            else
                tmpLabelWidth = CreateCalculatedAreaLabel(xLabel, y, Text + ":");

            CreateCalculatedAreaOption(tmpLabelWidth + xLabel, y);

            CreateCalculatedAreaParameter(xParam, wParam, y, isTemp, Minimum, Maximum, 1, 0.1);
        }

        /// <summary>
        /// Adds an auto-sized label 2 pixels below the row top and returns its width, which callers
        /// use to place the next item on the same row.
        /// </summary>
        private int CreateCalculatedAreaLabel(int x, int y, string Text, IsTemp isTemp = IsTemp.No)
        {
            Label Func = new Label();
            panelDynCtrls.Controls.Add(Func);
            Func.Location = new System.Drawing.Point(x, y + 2);
            // ctrlCount is shared by all dynamic controls, so every generated name carries a
            // different number.
            Func.Name = "ctrlOperation" + ((isTemp != IsTemp.No) ? "Temp" : "") + ctrlCount++;
            Func.AutoSize = true;
            Func.Text = Text;
            return Func.Width;
        }

        /// <summary>
        /// Appends one operand combo box whose position in comboBoxOperands is its operand number.
        /// The list is filled for the selected calculated object, and the stored operand is
        /// selected when it lies within the item count.
        /// </summary>
        protected void CreateCalculatedAreaOperand(int x, int y)
        {
            if (comboBoxOperands == null)
                comboBoxOperands = new ComboBox[1];
            else
                Array.Resize<ComboBox>(ref comboBoxOperands, comboBoxOperands.Length + 1);

            int Index = comboBoxOperands.Length - 1;
            ComboBox Func = new ComboBox();
            comboBoxOperands[Index] = Func;
            panelDynCtrls.Controls.Add(Func);

            // Items are drawn by comboBoxOperand_OnDrawItem, and the list only allows picking, not
            // typed text.
            Func.DrawMode = DrawMode.OwnerDrawFixed;
            Func.DropDownStyle = ComboBoxStyle.DropDownList;
            Func.Location = new System.Drawing.Point(x, y);
            Func.Size = comboBoxOperation.Size;
            Func.FormattingEnabled = true;
            Func.Name = "ctrlOperation" + ctrlCount++;
            Func.SelectedIndexChanged += comboBoxOperand_SelectedIndexChanged;
            Func.DrawItem += comboBoxOperand_OnDrawItem;

            int tmpIndex = SelAreaIndex - Objects.Meas.Length - 1;
            if (tmpIndex >= 0 && tmpIndex < Objects.Calc.Length)
            {
                CalculatedObject TmpCO = Objects.Calc[tmpIndex];

                // The fill already selects the stored operand, clamped to the last item. The lines
                // below select it again only when it lies within the list.
                FillMeasuringObjectComboBox(Func, tmpIndex, Index);

                short[] tmpO = TmpCO.Operands;

                if (tmpO != null)
                    if (Index < tmpO.Length && tmpO[Index] < Func.Items.Count)
                        Func.SelectedIndex = tmpO[Index];
            }
        }

        /// <summary>
        /// Appends an up-down box right-aligned at x (its left edge is x - wParam); its position in
        /// numericUpDownParams is its parameter number. Minimum and Maximum are set before the
        /// starting value 0 because NumericUpDown rejects a Value outside its range, and every
        /// caller passes a Minimum of 0 or less.
        /// </summary>
        private void CreateCalculatedAreaParameter(int x, int wParam, int y, IsTemp isTemp, double Minimum, double Maximum, int DecimalPlaces, double Increment)
        {
            int tmpNum = 0;
            if (numericUpDownParams == null)
                numericUpDownParams = new NumericUpDown[1];
            else
                Array.Resize<NumericUpDown>(ref numericUpDownParams, numericUpDownParams.Length + 1);

            int Index = numericUpDownParams.Length - 1;
            NumericUpDown Func = new NumericUpDown();
            numericUpDownParams[Index] = Func;
            panelDynCtrls.Controls.Add(Func);

            Func.Location = new System.Drawing.Point(x - wParam, y);
            Func.Size = new System.Drawing.Size(wParam, 21);
            switch (isTemp)
            {
                case IsTemp.Temp: Func.Name = "ctrlOperationTemp" + ctrlCount++; break;
                case IsTemp.Diff: Func.Name = "ctrlOperationTempDiff" + ctrlCount++; break;
                case IsTemp.AbsDiff: Func.Name = "ctrlOperationTempDiffAbs" + ctrlCount++; break;
                default: Func.Name = "ctrlOperation" + ctrlCount++; break;
            }

            Func.ValueChanged += GeneralValueChanged;
            Func.DecimalPlaces = DecimalPlaces;
            Func.Increment = (decimal)Increment;
            Func.Minimum = (decimal)Minimum;
            Func.Maximum = (decimal)Maximum;
            Func.Value = (decimal)tmpNum;

            int tmpIndex = SelAreaIndex - Objects.Meas.Length - 1;
            if (tmpIndex >= 0 && tmpIndex < Objects.Calc.Length)
            {
                CalculatedObject TmpCO = Objects.Calc[tmpIndex];

                // The stored parameter with the same number, if there is one, replaces the 0
                // through SetNumericUpDown.
                float[] tmpN = TmpCO.Params;

                if (tmpN != null)
                    if (Index < tmpN.Length)
                        SetNumericUpDown(Func, (decimal)tmpN[Index]);
            }
        }

        /// <summary>
        /// Appends a check box with no text, 5 pixels right of x. Its position in checkBoxOptions
        /// is its option number, and its state comes from the stored Options entry when there is
        /// one.
        /// </summary>
        protected void CreateCalculatedAreaOption(int x, int y)
        {
            if (checkBoxOptions == null)
                checkBoxOptions = new CheckBox[1];
            else
                Array.Resize<CheckBox>(ref checkBoxOptions, checkBoxOptions.Length + 1);

            int Index = checkBoxOptions.Length - 1;
            CheckBox Func = new CheckBox();
            checkBoxOptions[Index] = Func;
            panelDynCtrls.Controls.Add(Func);
            Func.Location = new System.Drawing.Point(x + 5, y + 2);
            Func.Name = "ctrlOperation" + ctrlCount++;
            Func.AutoSize = true;
            Func.Text = "";
            Func.CheckedChanged += GeneralValueChanged;

            int tmpIndex = SelAreaIndex - Objects.Meas.Length - 1;
            if (tmpIndex >= 0 && tmpIndex < Objects.Calc.Length)
            {
                CalculatedObject TmpCO = Objects.Calc[tmpIndex];

                bool[] tmpN = TmpCO.Options;

                if (tmpN != null)
                    if (Index < tmpN.Length)
                        Func.Checked = tmpN[Index];
            }
        }

        /// <summary>
        /// Lists all measuring objects and, when CalcObjects is set, a separator and every
        /// calculated object, so each item index equals the combined object index. MObj is
        /// selected, clamped to the last item: for example, MObj 7 with 5 items selects item 4. A
        /// negative MObj skips selection.
        /// </summary>
        protected void FillMeasuringObjectComboBox(ComboBox comboBox, int MObj, bool CalcObjects)
        {
            comboBox.Items.Clear();

            for (int i = 0; i < Objects.Meas.Length; i++)
                comboBox.Items.Add((Objects.Meas[i].Name != null) ? Objects.Meas[i].Name : "");

            if (CalcObjects)
            {
                comboBox.Items.Add("----- ");
                for (int i = 0; i < Objects.Calc.Length; i++)
                    comboBox.Items.Add((Objects.Calc[i].Name != null) ? Objects.Calc[i].Name : "");
            }

            if (MObj >= 0)
            {
                int Index = ((MObj < (comboBox.Items.Count - 1)) ? MObj : comboBox.Items.Count - 1);
                comboBox.SelectedIndex = Index;
                comboBox.Text = ((Index >= 0) && (Index < comboBox.Items.Count)) ? (string)comboBox.Items[Index] : "";
            }
        }

        /// <summary>
        /// Builds the operand list for Calc position AreaIndex: all measuring objects, then a
        /// localized separator and only the calculated objects before AreaIndex. An operand
        /// therefore cannot name the object itself or a later one. Indices still follow the
        /// combined order; for example, with 3 measuring objects the separator is item 3 and
        /// Calc[0] is item 4.
        /// </summary>
        protected void FillMeasuringObjectComboBox(ComboBox comboBox, int AreaIndex, int OperandIndex)
        {
            comboBox.Items.Clear();

            for (int i = 0; i < Objects.Meas.Length; i++)
                comboBox.Items.Add((Objects.Meas[i].Name != null) ? Objects.Meas[i].Name : "");

            // maxDown is the number of earlier calculated objects, min(Calc.Length, AreaIndex).
            // For the first calculated object it is 0, so no separator is added.
            int minDown = Objects.Calc.Length,
                maxDown = (minDown < AreaIndex) ? minDown : AreaIndex;

            if (maxDown != 0)
                comboBox.Items.Add("----- " + rm.GetString("Str_CalcObjects") + ": -----");

            for (int i = 0; i < maxDown; i++)
                comboBox.Items.Add((Objects.Calc[i].Name != null) ? Objects.Calc[i].Name : "");

            short[] tmpO = Objects.Calc[AreaIndex].Operands;

            if (tmpO != null)
                if (OperandIndex < tmpO.Length)
                {
                    int T = tmpO[OperandIndex];
                    if (T >= 0)
                    {
                        // The stored operand is clamped to the last item; for example, T 9 with 6
                        // items selects item 5.
                        int Index = ((T < (comboBox.Items.Count - 1)) ? T : comboBox.Items.Count - 1);
                        comboBox.SelectedIndex = Index;
                        comboBox.Text = ((Index >= 0) && (Index < comboBox.Items.Count)) ? ((string)comboBox.Items[Index]) : "";
                    }
                }
        }

        /// <summary>
        /// Sets each calculated object's Mode2 by OR-ing one bit per operand kind: 1 for
        /// temperatures, 2 for distributions, 4 for areas. An invalid calculated operand adds 3, so
        /// it always counts as a mix. A single kind keeps that mode, no operands gives Temps, and
        /// any mix, such as 1|2 = 3, gives Invalid.
        /// </summary>
        protected void UpdateCalcModes()
        {
            byte Temps;
            // Objects are processed in array order. An operand that is an earlier calculated
            // object contributes the mode set in this pass, while a later one contributes its
            // previous mode.
            for (int i = 0; i < Objects.Calc.Length; i++)
            {
                Temps = 0;
                CalculatedObject tmpCalculatedObject = Objects.Calc[i];
                if (tmpCalculatedObject.Operands != null)
                    for (int j = 0; j < tmpCalculatedObject.Operands.Length; j++)
                    {
                        int TmpIndex = tmpCalculatedObject.Operands[j];

                        switch (Objects.GetType(TmpIndex))
                        {
                            case MeasureType.MeasuringObject:
                                {
                                    MeasuringObject TmpMO = Objects.Meas[TmpIndex];

                                    switch (TmpMO.Mode2)
                                    {
                                        case MeasureMode2.Distr: Temps |= 2; break;
                                        case MeasureMode2.Area: Temps |= 4; break;
                                        default: Temps |= 1; break;
                                    }

                                    // The first operand's area unit becomes this object's unit.
                                    if (j == 0)
                                        tmpCalculatedObject.AreaUnit = TmpMO.AreaUnit;
                                }
                                break;
                            case MeasureType.CalculatedObject:
                                {
                                    CalculatedObject TmpCO = Objects.Calc[TmpIndex - Objects.Meas.Length - 1];

                                    switch (TmpCO.Mode2)
                                    {
                                        case CalcMode2.Temps: Temps |= 1; break;
                                        case CalcMode2.Distr: Temps |= 2; break;
                                        case CalcMode2.Area: Temps |= 4; break;
                                        case CalcMode2.Invalid: Temps |= 3; break;
                                    }

                                    if (j == 0)
                                        tmpCalculatedObject.AreaUnit = TmpCO.AreaUnit;
                                }
                                break;
                        }
                    }

                switch (Temps)
                {
                    case 0:
                    case 1: tmpCalculatedObject.Mode2 = CalcMode2.Temps; break;
                    case 2: tmpCalculatedObject.Mode2 = CalcMode2.Distr; break;
                    case 4: tmpCalculatedObject.Mode2 = CalcMode2.Area; break;
                    default: tmpCalculatedObject.Mode2 = CalcMode2.Invalid; break;
                }
            }

            ValidateCalcModes();
        }

        /// <summary>
        /// Shows labelCombineTempsDistr when at least one calculated object is Invalid, and asks
        /// listBoxMeasureAreas to repaint.
        /// </summary>
        protected void ValidateCalcModes()
        {
            Boolean tmpVisible = false;
            int i = 0,
                m = Objects.Calc.Length;

            for (; i < m; i++)
            {
                if (Objects.Calc[i].Mode2 == CalcMode2.Invalid)
                {
                    tmpVisible = true;
                    break;
                }
            }

            labelCombineTempsDistr.Visible = tmpVisible;
            listBoxMeasureAreas.Invalidate();
        }
    }
}
