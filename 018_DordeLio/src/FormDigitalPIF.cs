/*
 * A Windows Forms dialog that edits the digital PIF serial settings (bus address, baud rate,
 * terminator) and chooses which measuring and calculated objects are flagged for the digital PIF.
 * When the form is shown, FillDialog loads the serial values, fills the controls and builds a list
 * box. The list holds the measuring objects, then one separator line, then the calculated objects;
 * all index arithmetic below relies on that layout. Each item's text carries prefix flags, "#" for
 * PifDigital set and "@" for autonomous, which the owner-draw handler strips before drawing a
 * checkbox image and a coloured "@" marker. EarnDialog runs on OK, on Apply, or on any control
 * change while auto-apply is checked; it pushes changed serial values to the filter graph, copies
 * the "#" flags back to the objects and raises ConfigChanged.
 */
namespace DordeLio
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;
    using DordeLio.Merger;
    using DordeLio.ConfigConf;
	using DordeLio.FilterGraph;

    public class FormDigitalPIF : FormImagerOptions
	{

        protected Config Conf;
        protected MeasuringObjects Objects;
        protected TDordeLioFilterGraph ImagerFG;
        protected object Mode;
        protected ResourceManager rm;
        protected PifPortType PortType;
        public event EventHandler ConfigChanged;
        /// <summary>
        /// Initial state of the auto-apply checkbox; it is copied into the checkbox only when the
        /// form is shown.
        /// </summary>
        public bool AutoApply = false;
        protected PIFSection Pif;
        protected Pen ThickPen;
        /// <summary>
        /// Last known serial values; when the filter graph does not report the new PIF type
        /// behaviour, EarnDialog compares against these instead of the configuration.
        /// </summary>
        protected UInt16 BusAddress;
        protected UInt32 Baudrate;
        protected bool Terminator;
        private Units units;

        private System.Windows.Forms.NumericUpDown numericUpDownBusAddress;
        private System.Windows.Forms.CheckBox checkBoxUseBusAddress;
        private System.Windows.Forms.ComboBox comboBoxBaudrate;
        private System.Windows.Forms.Label labelBaudrate;
        private System.Windows.Forms.CheckBox checkBoxAutoApply;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelMeasureAreas;
        private System.Windows.Forms.ListBox listBox;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.CheckBox checkBoxTerminator;
        private System.ComponentModel.IContainer components;

        public FormDigitalPIF(Config conf, MeasuringObjects objects, object mode, ResourceManager _rm, Units _units, TDordeLioFilterGraph imagerFG, PifPortType portType)
		{
            InitializeComponent();
            Conf = conf;
            Objects = objects;
            Mode = mode;
            Pif = conf.Settings.PIF;
            rm = _rm;
            ImagerFG = imagerFG;
            units = _units;
            PortType = portType;
            Color color = System.Drawing.Color.Black;
            ThickPen = new Pen(color, 2);
		}

        #region workarounds

        /// <summary>
        /// Builds the controls only and leaves Conf, Objects and ImagerFG unset; the Shown handler
        /// fills the dialog only outside design mode.
        /// </summary>
        public FormDigitalPIF()
        {
            InitializeComponent();
        }

        #endregion

        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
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

        protected void Enabling()
        {
            numericUpDownBusAddress.Enabled = checkBoxUseBusAddress.Checked;
            EnablingOKApply();
        }
        /// <summary>
        /// Any edit enables OK and Apply; with auto-apply checked, every edit is written out at
        /// once through EarnDialog.
        /// </summary>
        protected void EnablingOKApply()
        {
            buttonOK.Enabled = true;
            buttonApply.Enabled = true;
            if (checkBoxAutoApply.Checked)
            {
                EarnDialog();
            }
        }
        protected void FillDialog()
        {
            PifSerialParameters dp = null;

            int FwVer = Convert.ToInt32(this.ImagerFG.FirmwareRev);
            int HrVer = Convert.ToInt32(this.ImagerFG.HardwareRev);
            // The firmware revision ranges decide where the values come from: inside them the
            // configuration's shadow copy is used, otherwise the values are read from the device.
            bool isNewGen=       (FwVer >= 3000 && FwVer <= 3199) || (FwVer >= 3350 && FwVer <= 3399) || (FwVer >= 3818 && FwVer <= 3999) || (FwVer >= 4000 && FwVer <= 4199);
            bool useShadow = isNewGen;

            // The terminator option needs both the hardware and the firmware revision inside their
            // ranges. For example, firmware 3010 counts as new generation but is below 3025, so
            // the terminator is forced on and its checkbox is disabled.
            bool hasTerminator = ((HrVer >= 3002 && HrVer <= 3199) || (HrVer >= 3802 && HrVer <= 3999) || (HrVer >= 4001 && HrVer <= 4199))
                                && ((FwVer >= 3025 && FwVer <= 3199) || (FwVer >= 3350 && FwVer <= 3399) || (FwVer >= 3816 && FwVer <= 3999) || (FwVer >= 4003 && FwVer <= 4199));

            //параметры, хотим синхронизировать с параметрами PIF в железке
            if (useShadow) dp = Conf.Settings.PIF.Digital;
            else ImagerFG.GetDigitalPifSIParams(ref dp, false);

            //синхронизируем
            BusAddress = dp.BusAddress;
            Baudrate = dp.Baudrate;
            Terminator = hasTerminator ? dp.Terminator : true;

            //заполняем диалог
            comboBoxBaudrate.Text = Baudrate.ToString();
            // A bus address of 0 means "no address". The up-down control's minimum is 1, so for 0
            // it keeps its previous value and only the checkbox is cleared.
            checkBoxUseBusAddress.Checked = (BusAddress == 0) ? false : true;
            if (BusAddress != 0) { SetNumericUpDown(numericUpDownBusAddress, BusAddress); }
            checkBoxTerminator.Checked = Terminator;
            checkBoxTerminator.Enabled = hasTerminator;

            // Items are appended without clearing, so this expects an empty list box, as after
            // InitializeComponent.
            FillListBox();
        }

        protected void FillListBox()
        {
            foreach (MeasuringObject meas in Objects.Meas)
            {
                listBox.Items.Add(meas.Name);
            }
            // The separator is added only when calculated objects exist, which puts the first
            // calculated object at index Meas.Length + 1.
            if (Objects.Calc.Length != 0)
            {
                listBox.Items.Add("----- " + rm.GetString("Str_CalcObjects") + ": -----");
                foreach (CalculatedObject meas in Objects.Calc)
                {
                    listBox.Items.Add(meas.Name);
                }
            }
            Conf.UpdateAutonomousStates(Objects.Meas, Objects.Calc, null, null);
            UpdateListBox();
        }
        protected void UpdateListBox()
        {
            Conf.UpdateAutonomousStates(Objects.Meas, Objects.Calc, null, null);

            int Index = 0;
            foreach (MeasuringObject o in Objects.Meas)
            {
                UpdateListBoxItem(Index, o.PifDigital, o.IsAutonomous);
                Index++;
            }
            // Skips the separator slot. With no calculated objects the loop below does not run, so
            // the extra step is harmless.
            Index++;
            if (Objects.Calc.Length != 0)
            {
                foreach (CalculatedObject o in Objects.Calc)
                {
                    UpdateListBoxItem(Index, o.PifDigital, o.IsAutonomous);
                    Index++;
                }
            }
        }
        protected void UpdateListBoxItem(int index, bool IsAutonomous, bool IsAutonomousDependant)
        {
            //remove flags which were in name
            string NewName;
            string OldName = listBox.Items[index].ToString();
            NewName = OldName;
            // Strips "#" before "@", the reverse of the order they are prepended in, so a "#@"
            // name strips back to its bare name.
            if (OldName.StartsWith("#"))
            {
                NewName = OldName.Substring(1);
            }
            if (NewName.StartsWith("@"))
            {
                NewName = NewName.Substring(1);
            }

            //prepend the needed flags
            if (IsAutonomousDependant) { NewName = "@" + NewName; }
            if (IsAutonomous) { NewName = "#" + NewName; }

            //store new name
            if (OldName != NewName) { listBox.Items[index] = NewName; }
        }

        protected void EarnDialog()
        {
            PifSerialParameters dpCurrent = new PifSerialParameters();

            Int32 newBaudrate;

            // If the text does not parse, Baudrate keeps the default of the new
            // PifSerialParameters.
            if (Int32.TryParse(comboBoxBaudrate.Text, out newBaudrate))
            {
                dpCurrent.Baudrate = (UInt32)newBaudrate;
            }
            Int32 address;
            if (checkBoxUseBusAddress.Checked)
            {
                address = Decimal.ToUInt16(numericUpDownBusAddress.Value);
            }
            else
            {
                address = 0;
            }
            dpCurrent.BusAddress = (UInt16)address;  
            dpCurrent.Terminator = checkBoxTerminator.Checked;

            PifSerialParameters dp;
            // With the new behaviour, the configuration object is compared and updated in place.
            // Otherwise a temporary built from the fields serves as the baseline, so only the
            // fields keep the new values.
            if (ImagerFG.IsNewPifTypeBehavior) dp = Conf.Settings.PIF.Digital;
            else dp = new PifSerialParameters(BusAddress, Baudrate, Terminator);

            UInt16 newAddress = dpCurrent.BusAddress;
            // The device is written only when at least one value differs from the baseline. For
            // example, a baseline of 9600 baud with 19200 entered copies all three values and
            // sends dpCurrent.
            if ((newAddress != dp.BusAddress) || (dpCurrent.Baudrate != dp.Baudrate) || (dpCurrent.Terminator != dp.Terminator))
            {
                dp.BusAddress = newAddress;
                BusAddress = newAddress;

                UInt32 Br = dpCurrent.Baudrate;
                dp.Baudrate = Br;
                Baudrate = Br;

                bool newTerminator = dpCurrent.Terminator;
                dp.Terminator = newTerminator;
                Terminator = newTerminator;

                //update parameters
                ImagerFG.SetDigitalPifSIParams(dpCurrent);
            }

            if (Objects.Calc.Length != 0)
            {
                // Flags are copied only when the list has the expected shape. For example, 3
                // measuring and 2 calculated objects need 6 items, with the calculated ones at
                // indexes 4 and 5.
                if (Objects.Meas.Length + Objects.Calc.Length + 1 == listBox.Items.Count)
                {
                    int ItemIndex = 0;
                    foreach (MeasuringObject meas in Objects.Meas)
                    {
                        meas.PifDigital = listBox.Items[ItemIndex].ToString().StartsWith("#");
                        ItemIndex++;
                    }
                    ItemIndex++;
                    if (Objects.Calc.Length != 0)
                    {
                        foreach (CalculatedObject meas in Objects.Calc)
                        {
                            meas.PifDigital = listBox.Items[ItemIndex].ToString().StartsWith("#");
                            ItemIndex++;
                        }
                    }
                }
            }
            else
            {
                if (Objects.Meas.Length == listBox.Items.Count)
                {
                    int ItemIndex = 0;
                    foreach (MeasuringObject meas in Objects.Meas)
                    {
                        meas.PifDigital = listBox.Items[ItemIndex].ToString().StartsWith("#");
                        ItemIndex++;
                    }
                }
            }

            //inform everyone
            if (ConfigChanged != null)
            {
                // Raised on every call, even when nothing changed.
                ConfigChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// The bus address range is 1 to 999, the baud rate choices come from resources, and the
        /// list box is owner-drawn using image 0 for unchecked and image 1 for checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDigitalPIF));
            this.numericUpDownBusAddress = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUseBusAddress = new System.Windows.Forms.CheckBox();
            this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.checkBoxAutoApply = new System.Windows.Forms.CheckBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelMeasureAreas = new System.Windows.Forms.Label();
            this.listBox = new System.Windows.Forms.ListBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxTerminator = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBusAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownBusAddress
            // 
            resources.ApplyResources(this.numericUpDownBusAddress, "numericUpDownBusAddress");
            this.numericUpDownBusAddress.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownBusAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownBusAddress.Name = "numericUpDownBusAddress";
            this.numericUpDownBusAddress.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownBusAddress.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // checkBoxUseBusAddress
            // 
            resources.ApplyResources(this.checkBoxUseBusAddress, "checkBoxUseBusAddress");
            this.checkBoxUseBusAddress.Name = "checkBoxUseBusAddress";
            this.checkBoxUseBusAddress.UseVisualStyleBackColor = true;
            this.checkBoxUseBusAddress.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.FormattingEnabled = true;
            this.comboBoxBaudrate.Items.AddRange(new object[] {
                resources.GetString("comboBoxBaudrate.Items"),
                resources.GetString("comboBoxBaudrate.Items1"),
                resources.GetString("comboBoxBaudrate.Items2"),
                resources.GetString("comboBoxBaudrate.Items3"),
                resources.GetString("comboBoxBaudrate.Items4"),
                resources.GetString("comboBoxBaudrate.Items5"),
                resources.GetString("comboBoxBaudrate.Items6"),
                resources.GetString("comboBoxBaudrate.Items7"),
                resources.GetString("comboBoxBaudrate.Items8"),
                resources.GetString("comboBoxBaudrate.Items9"),
                resources.GetString("comboBoxBaudrate.Items10")});
            resources.ApplyResources(this.comboBoxBaudrate, "comboBoxBaudrate");
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.SelectedIndexChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // labelBaudrate
            // 
            resources.ApplyResources(this.labelBaudrate, "labelBaudrate");
            this.labelBaudrate.Name = "labelBaudrate";
            // 
            // checkBoxAutoApply
            // 
            resources.ApplyResources(this.checkBoxAutoApply, "checkBoxAutoApply");
            this.checkBoxAutoApply.Name = "checkBoxAutoApply";
            this.checkBoxAutoApply.UseVisualStyleBackColor = true;
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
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
            // labelMeasureAreas
            // 
            resources.ApplyResources(this.labelMeasureAreas, "labelMeasureAreas");
            this.labelMeasureAreas.Name = "labelMeasureAreas";
            // 
            // listBox
            // 
            resources.ApplyResources(this.listBox, "listBox");
            this.listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox.FormattingEnabled = true;
            this.listBox.Name = "listBox";
            this.listBox.Click += new System.EventHandler(this.listBox_Click);
            this.listBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_DrawItem);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "CheckBox_Unchecked.bmp");
            this.imageList.Images.SetKeyName(1, "CheckBox_Checked.bmp");
            // 
            // checkBoxTerminator
            // 
            resources.ApplyResources(this.checkBoxTerminator, "checkBoxTerminator");
            this.checkBoxTerminator.Name = "checkBoxTerminator";
            this.checkBoxTerminator.UseVisualStyleBackColor = true;
            this.checkBoxTerminator.CheckedChanged += new System.EventHandler(this.GeneralValueChanged);
            // 
            // FormDigitalPIF
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.labelMeasureAreas);
            this.Controls.Add(this.checkBoxAutoApply);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.numericUpDownBusAddress);
            this.Controls.Add(this.checkBoxTerminator);
            this.Controls.Add(this.checkBoxUseBusAddress);
            this.Controls.Add(this.comboBoxBaudrate);
            this.Controls.Add(this.labelBaudrate);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDigitalPIF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FormDigitalPIF_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBusAddress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		void FormDigitalPIF_Shown(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
                FillDialog();
                Enabling();
                // The checkbox is set after filling, so the control changes made by FillDialog do
                // not auto-apply through this setting.
                checkBoxAutoApply.Checked = AutoApply;
			}
		}
		void buttonOK_Click(object sender, EventArgs e)
		{
            EarnDialog();
		}
		void buttonApply_Click(object sender, EventArgs e)
		{
            EarnDialog();
		}

		void GeneralValueChanged(object sender, EventArgs e)
		{
            Enabling();
		}

        void listBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            e.DrawBackground();

            // Index is -1 when the list is empty; then only the background and focus rectangle are
            // drawn.
            if (e.Index >= 0)
            {
                string Name = ((ListBox)sender).Items[e.Index].ToString();
                bool IsOn = Name.StartsWith("#");
                if (IsOn)
                {
                    Name = Name.Substring(1);
                }
                if (Name.StartsWith("@"))
                {
                    Name = Name.Substring(1);
                }

                Rectangle Inset = e.Bounds;
                // For an item height of 16 the box is 24 by 24, so the text starts 24 pixels right
                // of the item and is 24 pixels narrower.
                Size CheckBoxSize = new Size(Inset.Height*3/2, Inset.Height*3/2);
                Rectangle CheckBoxRectangle = new Rectangle(Inset.X + CheckBoxSize.Height, Inset.Top, Inset.Width - CheckBoxSize.Width, Inset.Height);

                Rectangle TextRectangle = CheckBoxRectangle;
                e.Graphics.DrawImage(this.imageList.Images[IsOn == false ? 0 : 1], e.Bounds.Location);

                RectangleF NameRectangle = TextRectangle;
                e.Graphics.DrawString(Name, e.Font, System.Drawing.Brushes.Black, NameRectangle);

                // The marker comes from the computed autonomous state, not from the "@" prefix,
                // and is drawn just after the measured name text.
                AutonomousState State = this.GetAutonomousState(e.Index);
                if (State != AutonomousState.Disabled)
                {
                    Size NameSize = System.Windows.Forms.TextRenderer.MeasureText(Name, e.Font);
                    TextRectangle .X = NameSize.Width + TextRectangle.X;
                    Size LabelTextSize = System.Windows.Forms.TextRenderer.MeasureText("@", e.Font);
                    TextRectangle.Width = LabelTextSize.Width;

                    System.Drawing.Brush ColorBrush;
                    if (State == AutonomousState.Denied)
                    {
                        ColorBrush = Brushes.Red;
                    }
                    else
                    {
                        // Denied is red; Enabled is green, or black on a selected row so it stays
                        // readable.
                        ColorBrush = (e.State & DrawItemState.Selected) != DrawItemState.None ? Brushes.Black : Brushes.Green;
                    }
                    
                    RectangleF LabelRectangle = TextRectangle;
                    e.Graphics.DrawString("@", e.Font, ColorBrush, LabelRectangle);
                }
            }
            e.DrawFocusRectangle();
        }

        void listBox_Click(object sender, EventArgs e)
        {
            //identify the index
            int ItemIndex = 0;
            // SelectedIndex -1, or the separator's index, matches no object because the separator
            // slot is skipped below.
            int Index = ((ListBox)sender).SelectedIndex;

            foreach (MeasuringObject meas in Objects.Meas)
            {
                if (Index == ItemIndex)
                {
                    meas.PifDigital = !meas.PifDigital;
                }
                ItemIndex++;
            }

            ItemIndex++;
            if (Objects.Calc.Length != 0)
            {
                foreach (CalculatedObject meas in Objects.Calc)
                {
                    if (Index == ItemIndex)
                    {
                        meas.PifDigital = !meas.PifDigital;
                    }
                    ItemIndex++;
                }
            }
            // Toggles the objects directly, then rebuilds the prefixes from them; Enabling then
            // may auto-apply.
            UpdateListBox();
            Enabling();
        }

        private FormDigitalPIF.AutonomousState GetAutonomousState(int Index)
        {
            // Index is a list index: for measuring objects it equals the position in Meas, and for
            // calculated ones the separator is subtracted below.
            MeasureType ot = this.Objects.GetType(Index);
            if (ot == MeasureType.MeasuringObject)
            {
                if (this.Objects.Meas[Index].IsAutonomous)
                {
                    //limit number of independent MEAS objects
                    return (this.Objects.Meas[Index].AutonomousAreaIndex >= this.ImagerFG.PifMaxAutonomousMeasAreaCount) ? FormDigitalPIF.AutonomousState.Denied : FormDigitalPIF.AutonomousState.Enabled;
                }
                return FormDigitalPIF.AutonomousState.Disabled;
            }

            if (ot == MeasureType.CalculatedObject
                && this.Objects.Calc[Index - this.Objects.Meas.Length - 1].IsAutonomous)
            {
                CalculatedObject c = this.Objects.Calc[Index - this.Objects.Meas.Length - 1];
                short[] Operands = c.Operands;
                if (Operands == null || Operands.Length == 0)
                    return FormDigitalPIF.AutonomousState.Denied;

                //inspect independency of the operands
                foreach (short Operand in Operands)
                {
                    // Operands are list indexes. One is rejected if it is negative, points at the
                    // separator, is not before this item, or is not itself Enabled. Because each
                    // operand must be below Index, the recursion always ends.
                    if (Operand < 0 || Operand == this.Objects.Meas.Length || Operand >= Index || this.GetAutonomousState(Operand) != FormDigitalPIF.AutonomousState.Enabled)
                    {
                        return FormDigitalPIF.AutonomousState.Denied;
                    }
                }

                // Counts measuring objects holding an autonomous area so that the calculated
                // object's area index can be made relative to the calculated areas.
                int AutonomousMeasCount = 0;
                foreach (MeasuringObject meas in this.Objects.Meas)
                {
                    if (meas.AutonomousAreaIndex >= 0)
                    {
                        AutonomousMeasCount++;
                    }
                }

                //limit number of independent CALC objects
                return (c.AutonomousAreaIndex - AutonomousMeasCount >= this.ImagerFG.PifMaxAutonomousCalcAreaCount) ? FormDigitalPIF.AutonomousState.Denied : FormDigitalPIF.AutonomousState.Enabled;
            }
            return FormDigitalPIF.AutonomousState.Disabled;
        }
        /// <summary>
        /// Disabled means not autonomous and no marker. Enabled means within the device limits with
        /// valid operands. Denied means over a limit or having an invalid operand.
        /// </summary>
        private enum AutonomousState
        {
            Disabled,
            Enabled,
            Denied
        }
    }
}
