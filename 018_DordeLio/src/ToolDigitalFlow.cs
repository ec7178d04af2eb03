/*
 * Shows a dockable window that stacks one digital readout control per measuring value in a flow
 * layout, and routes the readouts' user actions into the shared measuring configuration. The owner
 * builds or refreshes readouts through UpdateItem or AddItem and pushes values, limits, units and
 * the temperature range into them by position. When a readout raises an event such as "set as hot
 * spot", "set to minimum" or "hide", the matching handler finds the readout by its Name, gets its
 * position, writes the change into Conf and then raises ConfigChanged. The position of a readout
 * in the panel doubles as the index into Conf.Measuring.Objects, so readouts have to be added in
 * the same order as the configured objects. Standard, hot spot and cold spot selections are kept
 * as positions, with -1 meaning none.
 */
#pragma warning disable 1591

namespace DordeLio
{
    using System;
    using System.Windows.Forms;
    using System.Collections;
    using DordeLio.ConfigConf;
    using DordeLio.Temperature;
    using System.Resources;
    using WeifenLuo.WinFormsUI.Docking;

    public class ToolDigitalFlow : DockContent
    {
        /// <summary>
        /// Shared configuration that the event handlers change in place; it is read and written at
        /// the readout's position.
        /// </summary>
        private ConfigConf.Config Conf;
        /// <summary>
        /// Position of the readout marked as the standard item, or -1 for none; kept in step with
        /// the item flags by SetStandardMeasuringObject.
        /// </summary>
        protected int standardMeasuringObject;
        /// <summary>
        /// Position of the readout flagged as hot spot, or -1; the cold spot field below follows
        /// the same rule.
        /// </summary>
        protected int hotSpotObject;
        protected int coldSpotObject;
        protected Units units;
        protected TUnit unit;
        /// <summary>
        /// Stays null until TempRange is first set with a non-null value; UpdateItem passes it to
        /// each readout as it is.
        /// </summary>
        protected Range tempRange;
        /// <summary>
        /// Set by HideExt to whether the window was visible at that moment; it starts false, so
        /// ShowExt does nothing until HideExt has run.
        /// </summary>
        protected bool MustRestore;
        /// <summary>
        /// Read by AddItem and by UpdateItem's title lookups, so it needs to be assigned before the
        /// first readout is created.
        /// </summary>
        public ResourceManager rm;

        /// <summary>
        /// When true, one extra readout sits between the measuring objects and the calculated
        /// objects, which shifts the indexes used by Hide and OnSetToStandard_Event.
        /// </summary>
        public bool ShowTempAtCursor;

        private FlowLayoutPanel flowLayoutPanel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The three selections start at -1 before any readout exists, so the first Set call has no
        /// old flag to clear.
        /// </summary>
        public ToolDigitalFlow(ConfigConf.Config conf, Units _units, TUnit _unit)
        {
            // Stays false if InitializeComponent or anything before it throws, so the finally
            // block can release the half-built window while the exception still propagates.
            bool Constructed = false;
            try
            {
                this.Conf = conf;
                this.coldSpotObject = -1;
                this.hotSpotObject = -1;
                this.standardMeasuringObject = -1;

                InitializeComponent();

                this.units = _units;
                this.unit = _unit;

                this.DoubleBuffered = true;
                Constructed = true;
            }
            finally
            {
                if (!Constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Remembers visibility before hiding, so a later ShowExt brings the window back only if it
        /// was open.
        /// </summary>
        public void HideExt()
        {
            this.MustRestore = this.Visible;
            Hide();
        }
        public void ShowExt()
        {
            if (this.MustRestore)
            {
                Show();
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The base Dispose runs in both branches, and in the finally block so it still runs if
            // disposing the components throws.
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
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Returns null for any position outside 0 to Count-1, which lets the Set and Get helpers
        /// below silently ignore bad indexes.
        /// </summary>
        ToolDigitalFlowItem GetItem(int index)
        {
            if ((index >= 0) && (index < this.flowLayoutPanel.Controls.Count))
            {
                return (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[index];
            }
            else return null;
        }

        /// <summary>
        /// Designer setup that applies the localized layout resources, adds the single flow panel,
        /// lets the window float or dock on any of the four sides, and sets HideOnClose so closing
        /// only hides it and the same instance can be shown again.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolDigitalFlow));
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // ToolDigitalFlow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.HideOnClose = true;
            this.Name = "ToolDigitalFlow";
            this.ResumeLayout(false);

        }

        public event EventHandler ConfigChanged;
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot cause a null reference.
        /// </summary>
        protected void raise_ConfigChanged(object value0, EventArgs value1)
        {
            EventHandler Handler = ConfigChanged;
            if (Handler != null) Handler(value0, value1);
        }

        public TUnit Unit
        {
            get
            {
                return unit;
            }
            set
            {
                this.unit = value;
            }
        }

        /// <summary>
        /// The getter hands out a new Range built from the stored one, so callers changing it do
        /// not change the panel's copy.
        /// </summary>
        public Range TempRange
        {
            get
            {
                return new Range(this.tempRange);
            }
            set
            {
                // A null value is ignored and an equal range is skipped, so readouts are only
                // updated when the range actually changes.
                if (value != null)
                {
                    if ((this.tempRange == null) || (!this.tempRange.Equals(value)))
                    {
                        this.tempRange = value;

                        // Walks the controls by hand with the same dispose-the-enumerator step a
                        // foreach would perform; every control in the panel is assumed to be a
                        // ToolDigitalFlowItem.
                        IEnumerator Enumerator = flowLayoutPanel.Controls.GetEnumerator();
                        try
                        {
                            while (Enumerator.MoveNext())
                            {
                                ToolDigitalFlowItem Item = (ToolDigitalFlowItem)Enumerator.Current;
                                Item.TempRange = value;
                            }
                        }
                        finally
                        {
                            IDisposable Disposable = Enumerator as IDisposable;
                            if (Disposable != null) Disposable.Dispose();
                        }
                    }
                }
            }
        }

        public int Count
        {
            get
            {
                return this.flowLayoutPanel.Controls.Count;
            }
        }

        /// <summary>
        /// The setters here and for the hot and cold spot skip the work when the value is
        /// unchanged; the Set methods themselves always clear the old flag and set the new one.
        /// </summary>
        public int StandardMeasuringObject
        {
            get
            {
                return this.standardMeasuringObject;
            }
            set
            {
                if (this.standardMeasuringObject != value)
                {
                    SetStandardMeasuringObject(value);
                }
            }
        }
        public int HotSpotObject
        {
            get
            {
                return this.hotSpotObject;
            }
            set
            {
                if (this.hotSpotObject != value)
                {
                    SetHotSpotObject(value);
                }
            }
        }
        public int ColdSpotObject
        {
            get
            {
                return this.coldSpotObject;
            }
            set
            {
                if (this.coldSpotObject != value)
                {
                    SetColdSpotObject(value);
                }
            }
        }
        /// <summary>
        /// Write-only: setting it forwards the lock state to every readout through SetPWLocked.
        /// </summary>
        public bool PWLocked { set { SetPWLocked(value); } }

        /// <summary>
        /// Values follow the handlers' codes: 0 Normal, 1 Include, 2 Exclude; positions outside the
        /// panel are ignored.
        /// </summary>
        public void CommunicateNormalIncludeExcludeModeSetting(int Índex, int MormalIncludeExcludeMode)
        {
            if ((Índex >= 0) && (Índex < this.flowLayoutPanel.Controls.Count))
            {
                ((ToolDigitalFlowItem)this.flowLayoutPanel.Controls[Índex]).NormalIncludeExcludeItem = MormalIncludeExcludeMode;
            }
        }

        /// <summary>
        /// Resets the selections to -1 first so no stale position points at a readout that is about
        /// to go away.
        /// </summary>
        public void Clear()
        {
            this.coldSpotObject = -1;
            this.hotSpotObject = -1;
            this.standardMeasuringObject = -1;

            // Disposing a child control removes it from its parent's Controls, so each pass
            // shrinks the count by one until the panel is empty; taking the last one avoids
            // shifting the rest.
            while (this.flowLayoutPanel.Controls.Count > 0)
            {
                Control Control = this.flowLayoutPanel.Controls[this.flowLayoutPanel.Controls.Count - 1];
                Control?.Dispose();
            }
            this.flowLayoutPanel.Controls.Clear();
        }

        /// <summary>
        /// Appends a readout at the end with all values and limits at zero; its position becomes
        /// Count-1 at the time of the call.
        /// </summary>
        public void AddItem(string Title, ToolDigitalFlowItem.FlowItemMode ItemMode,
                            bool IsTemperature, bool PermitSpot, string UnitString, int DecimalPlaces)
        {
            ToolDigitalFlowItem Item = new ToolDigitalFlowItem(this.rm, this.units, this.unit, UnitString, DecimalPlaces,
                                                                        IsTemperature, PermitSpot);
            // The name carries the position at creation, for example Item_3 for the fourth
            // readout, and the handlers find the sender by comparing names, so names stay unique
            // as long as readouts are only appended or fully cleared.
            Item.Name = string.Format("Item_{0}", flowLayoutPanel.Controls.Count);
            Item.Title = Title;
            Item.Value = 0;
            Item.TempMin = 0;
            Item.TempMax = 0;
            Item.TempAlarmLo = 0;
            Item.TempAlarmHi = 0;
            Item.ItemMode = ItemMode;
            // Every readout event is wired to this panel, so readouts never change the
            // configuration themselves.
            Item.OnSetToStandard += new EventHandler(this.OnSetToStandard_Event);
            Item.OnSetToHotSpot += new EventHandler(this.OnSetToHotSpot_Event);
            Item.OnNormnalIncludeExcludeSelector_Include += new EventHandler(OnNormnalIncludeExcludeSelector_IncludeEvent);
            Item.OnNormnalIncludeExcludeSelector_Exclude += new EventHandler(OnNormnalIncludeExcludeSelector_ExcludeEvent);
            Item.OnSetToColdSpot += new EventHandler(this.OnSetToColdSpot_Event);
            Item.OnSetMin += new EventHandler(this.OnSetMin_Event);
            Item.OnSetMax += new EventHandler(this.OnSetMax_Event);
            Item.OnSetMean += new EventHandler(this.OnSetMean_Event);
            Item.OnSetDistr += new EventHandler(this.OnSetDistr_Event);
            Item.OnSetAreaDistr += new EventHandler(this.OnSetAreaDistr_Event);
            Item.OnHide += new EventHandler(this.OnHide_Event);
            Item.OnSetTChipOp += new ToolDigitalFlowItem.SetTChipOpEventHandler(this.OnSetTChipOp_Event);
            this.flowLayoutPanel.Controls.Add(Item);
        }

        public void SetTitle(int index, string Title)
        {
            ToolDigitalFlowItem Item = GetItem(index);
            if (Item != null)
            {
                Item.Title = Title;
            }
        }
        /// <summary>
        /// Returns an empty string for an unknown position rather than null.
        /// </summary>
        public string GetTitle(int index)
        {
            ToolDigitalFlowItem Item = GetItem(index);
            if (Item != null)
            {
                return Item.Title;
            }
            else return "";
        }
        public void SetValue(int index, float Value)
        {
            ToolDigitalFlowItem Item = GetItem(index);
            if (Item != null)
            {
                Item.Value = Value;
            }
        }
        /// <summary>
        /// Returns 0 for an unknown position, which cannot be told apart from a real zero reading.
        /// </summary>
        public float GetValue(int index)
        {
            ToolDigitalFlowItem Item = GetItem(index);
            if (Item != null)
            {
                return Item.Value;
            }
            else return 0;
        }
        public void SetTempMin(int index, short Temperature)
        {
            ToolDigitalFlowItem Item = GetItem(index);
            if (Item != null)
            {
                Item.TempMin = Temperature;
            }
        }
        public void SetTempMax(int index, short Temperature)
        {
            ToolDigitalFlowItem Item = GetItem(index);
            if (Item != null)
            {
                Item.TempMax = Temperature;
            }
        }
        public void SetTempAlarmLo(int index, short Temperature)
        {
            ToolDigitalFlowItem Item = GetItem(index);
            if (Item != null)
            {
                Item.TempAlarmLo = Temperature;
            }
        }
        public void SetTempAlarmHi(int index, short Temperature)
        {
            ToolDigitalFlowItem Item = GetItem(index);
            if (Item != null)
            {
                Item.TempAlarmHi = Temperature;
            }
        }
        public void SetShowADUs(int index, bool showADUs)
        {
            ToolDigitalFlowItem Item = GetItem(index);
            if (Item != null)
            {
                Item.ShowADUs = showADUs;
            }
        }

        /// <summary>
        /// Clears the flag on the old position first, then stores and flags the new one; -1 only
        /// clears, and a position at or past Count is stored but flags nothing.
        /// </summary>
        public void SetStandardMeasuringObject(int index)
        {
            if (this.standardMeasuringObject >= 0)
            {
                int Index = this.standardMeasuringObject;
                if (Index < this.flowLayoutPanel.Controls.Count)
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[Index];
                    Item.IsStandardItem = false;
                }
            }
            // The field takes the new value even when it is out of range, so a later call will try
            // to clear that position again.
            this.standardMeasuringObject = index;
            if (index >= 0)
            {
                int Index = this.standardMeasuringObject;
                if (Index < this.flowLayoutPanel.Controls.Count)
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[Index];
                    Item.IsStandardItem = true;
                }
            }
        }
        /// <summary>
        /// Same clear-then-set order as the standard item, for the hot spot flag.
        /// </summary>
        public void SetHotSpotObject(int index)
        {
            if (this.hotSpotObject >= 0)
            {
                int Index = this.hotSpotObject;
                if (Index < this.flowLayoutPanel.Controls.Count)
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[Index];
                    Item.IsHotSpotItem = false;
                }
            }
            this.hotSpotObject = index;
            if (index >= 0)
            {
                int Index = this.hotSpotObject;
                if (Index < this.flowLayoutPanel.Controls.Count)
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[Index];
                    Item.IsHotSpotItem = true;
                }
            }
        }
        /// <summary>
        /// Same clear-then-set order as the standard item, for the cold spot flag.
        /// </summary>
        public void SetColdSpotObject(int index)
        {
            if (this.coldSpotObject >= 0)
            {
                int Index = this.coldSpotObject;
                if (Index < this.flowLayoutPanel.Controls.Count)
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[Index];
                    Item.IsColdSpotItem = false;
                }
            }
            this.coldSpotObject = index;
            if (index >= 0)
            {
                int Index = this.coldSpotObject;
                if (Index < this.flowLayoutPanel.Controls.Count)
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[Index];
                    Item.IsColdSpotItem = true;
                }
            }
        }

        /// <summary>
        /// With index below zero a new readout is appended; with an index inside the panel that
        /// readout is reused; an index at or past Count changes nothing.
        /// </summary>
        public void UpdateItem(string Title, string SubTitle, 
                            ToolDigitalFlowItem.FlowItemMode ItemMode,
                            bool IsValid, bool IsVisible,
                            bool IsTemperature, bool PermitSpot, bool IsDelta,
                            string UnitString, int DecimalPlaces,
                            int Mode, 
                            bool RelExtrema,
                            MeasuringAlarms Alarms, double emissivity,
                            int index)
        {
            ToolDigitalFlowItem item = null;
            string ItemTitle;
            string ToolTip;

            // Builds the shown title and the tooltip text from resource strings, depending on the
            // readout kind.
            switch (ItemMode)
            {
                case ToolDigitalFlowItem.FlowItemMode.MeasureArea:
                    {
                        string Suffix;
                        // Picks a resource key for the area statistic; any mode not listed,
                        // including Mean, falls back to "MeanValue".
                        switch (Mode)
                        {
                            case (int)MeasureMode2.Min:
                            {
                                Suffix = "Minimum";
                                break;
                            }
                            case (int)MeasureMode2.Max:
                            {
                                Suffix = "Maximum";
                                break;
                            }
                            case (int)MeasureMode2.Distr:
                            {
                                Suffix = "Distribution";
                                break;
                            }
                            case (int)MeasureMode2.Area:
                            {
                                Suffix = "Total Area";
                                break;
                            }
                            default:
                            {
                                Suffix = "MeanValue";
                                break;
                            }
                        }
                        string Delta;
                        // The delta marker appears in two forms: "DeltaT, " inside the tooltip
                        // brackets and " (DeltaT)" appended to the title.
                        if (IsDelta) Delta = rm.GetString("fStr_DeltaT") + ", ";
                        else Delta = "";
                        string DeltaSuffix;
                        if (IsDelta) DeltaSuffix = " (" + rm.GetString("fStr_DeltaT") + ")";
                        else DeltaSuffix = "";
                        ItemTitle = Title + DeltaSuffix;
                        string ActualSuffix;
                        // Relative extrema use the key with "Relative" in front; for example Mode
                        // Max with RelExtrema gives key "RelativeMaximum", and with IsDelta set
                        // the tooltip reads "Title (DeltaT text, RelativeMaximum text):".
                        if (RelExtrema) ActualSuffix = "Relative" + Suffix;
                        else ActualSuffix = Suffix;
                        string StrSuffix = rm.GetString(ActualSuffix);
                        ToolTip = string.Format("{0} ({1}{2}):", Title, Delta, StrSuffix);
                        break;
                    }
                case ToolDigitalFlowItem.FlowItemMode.TChip:
                    {
                        // The resource key is built from the operation's enum name; the key with
                        // "1" appended gives the wording for the title and the plain key gives the
                        // tooltip wording.
                        string Suffix = "Str_TChipOp_" + ((TChipOperation.OpMode)Mode).ToString();
                        ItemTitle = string.Format("{0} ({1}):", Title, rm.GetString(Suffix + "1"));
                        string StrOpMode = rm.GetString(Suffix);
                        ToolTip = string.Format("{0} ({1}):", Title, StrOpMode);
                        break;
                    }
                default:
                    {
                        ItemTitle = Title;
                        ToolTip = Title;
                        break;
                    }
            }

            // Only the fields that AddItem sets are copied here; the remaining settings are
            // applied below for both the reused and the new readout.
            if (index >= 0)
            {
                if (index < flowLayoutPanel.Controls.Count)
                {
                    item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[index];
                    item.Title = ItemTitle;
                    item.UnitString = UnitString;
                    item.DecimalPlaces = DecimalPlaces;
                    item.ItemMode = ItemMode;
                    item.IsTemperature = IsTemperature;
                    item.PermitSpot = PermitSpot;
                }
            }
            else
            {
                AddItem(ItemTitle, ItemMode, IsTemperature, PermitSpot, UnitString, DecimalPlaces);
                // The readout just added by AddItem is the last control, so it is taken from
                // position Count-1.
                item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[flowLayoutPanel.Controls.Count - 1];
            }

            if (item != null)
            {
                // Mode is read as a measure mode or a chip operation depending on the readout
                // kind; other kinds ignore it.
                switch (ItemMode)
                {
                    case ToolDigitalFlowItem.FlowItemMode.MeasureArea:
                        {
                            item.Mode2 = (MeasureMode2)Mode;
                            break;
                        }
                    case ToolDigitalFlowItem.FlowItemMode.TChip:
                        {
                            item.ChipOp = (TChipOperation.OpMode)Mode;
                            break;
                        }
                }
                item.SubTitle = SubTitle;
                item.ToolTipTitle = ToolTip;
                // Uses the panel's current unit, not one passed in, so changing Unit takes effect
                // on the next update of each readout.
                item.Unit = unit;
                item.IsDelta = IsDelta;
                item.Valid = IsValid;
                item.Visible = IsVisible;
                item.TempMin = Alarms.TempMin;
                item.TempMax = Alarms.TempMax;
                item.TempAlarmLo = Alarms.TempAlarmLo;
                item.TempAlarmHi = Alarms.TempAlarmHi;
                item.TempWarnLo = Alarms.TempWarnLo;
                item.TempWarnHi = Alarms.TempWarnHi;
                item.Emissivity = emissivity;
                item.ShowBarGraph = Alarms.ShowBarGraph;
                item.Warning = Alarms.Warning;
                // May pass null if TempRange has never been set.
                item.TempRange = this.tempRange;
                // Repaints the readout at once after all its properties have changed.
                item.Update();
            }
        }

        /// <summary>
        /// The count check before the do-while keeps an empty panel from indexing position 0;
        /// otherwise it visits every readout once.
        /// </summary>
        public void SetPWLocked(bool pwlocked)
        {
            int DigitalHöhe = 0;
            if (0 < flowLayoutPanel.Controls.Count)
            {
                do
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe];
                    Item.PWLocked = pwlocked;
                    DigitalHöhe++;
                }
                while (DigitalHöhe < flowLayoutPanel.Controls.Count);
            }
        }

        /// <summary>
        /// Marks only the sender as standard and clears the flag on all others, then stores the
        /// sender's index in the configuration.
        /// </summary>
        public void OnSetToStandard_Event(object sender, EventArgs e)
        {
            int DigitalHöhe = 0;
            if (0 < flowLayoutPanel.Controls.Count)
            {
                do
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe];
                    Boolean b = (Item.Name == ((ToolDigitalFlowItem)sender).Name);
                    Item.IsStandardItem = b;
                    if (b)
                    {
                        // When ShowTempAtCursor is false and the position is at or past the
                        // measuring objects, the counter itself is raised by one, so the stored
                        // index is the position plus one; for example with 4 objects and the
                        // sender at position 5 the stored value is 6.
                        if ((!ShowTempAtCursor) && (DigitalHöhe >= Conf.Measuring.Objects.Length)) DigitalHöhe++;
                        Conf.Measuring.StandardMeasuringObject = Convert.ToInt16(DigitalHöhe);
                    }
                    DigitalHöhe++;
                }
                while (DigitalHöhe < flowLayoutPanel.Controls.Count);
            }            
            // The event is raised after the loop even when no readout matched the sender.
            raise_ConfigChanged(this, new EventArgs());
        }

        /// <summary>
        /// Toggles the sender's hot spot flag and writes the result into Conf; the sender's
        /// position is used directly as an index into Conf.Measuring.Objects.
        /// </summary>
        public void OnSetToHotSpot_Event(object sender, EventArgs e)
        {
            int DigitalHöhe = 0;
            if (0 < flowLayoutPanel.Controls.Count)
            {
                do
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe];

                    if (Item.Name == ((ToolDigitalFlowItem)sender).Name)
                    {
                        Item.IsHotSpotItem = !(Item.IsHotSpotItem);
                        MeasuringObject mo = Conf.Measuring.Objects[DigitalHöhe];
                        // Selecting or clearing a hot spot always puts the object back to Normal
                        // mode.
                        mo.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Normal;
                        if (Item.IsHotSpotItem)
                        {
                            // Point measurements are switched to the maximum statistic when they
                            // become the hot spot; other measure modes keep their current
                            // statistic.
                            switch (mo.Mode)
                            {
                                case MeasureMode.Point1x1:
                                case MeasureMode.Point2x2:
                                case MeasureMode.Point3x3:
                                case MeasureMode.Point5x5:
                                    {
                                        mo.Mode2 = MeasureMode2.Max;
                                        break;
                                    }
                            }
                            Conf.Measuring.HotSpotObject = Convert.ToInt16(DigitalHöhe);
                            // An object cannot be both hot and cold spot, so a matching cold spot
                            // is cleared in the configuration.
                            if (Conf.Measuring.ColdSpotObject == DigitalHöhe) Conf.Measuring.ColdSpotObject = -1;
                        }
                        else Conf.Measuring.HotSpotObject = -1;
                    }
                    DigitalHöhe++;
                }
                while (DigitalHöhe < flowLayoutPanel.Controls.Count);
            }
            raise_ConfigChanged(this, new EventArgs());
        }
        /// <summary>
        /// Cycles the sender's mode for the include button: Normal to Include, Include back to
        /// Normal, Exclude to Include; every path sets the statistic to Mean.
        /// </summary>
        public void OnNormnalIncludeExcludeSelector_IncludeEvent(object sender, EventArgs e)
        {
            int DigitalHöhe = 0;
            if (0 < flowLayoutPanel.Controls.Count)
            {
                do
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe];

                    if (Item.Name == ((ToolDigitalFlowItem)sender).Name)
                    {
                        MeasuringObject mo = Conf.Measuring.Objects[DigitalHöhe];
                        // The panel's own hotSpotObject and coldSpotObject fields are not touched
                        // here; only the item flags and the configuration change.
                        switch (Item.NormalIncludeExcludeItem)
                        {
                            case 0: // Normal
                                {
                                    // Entering Include drops any hot or cold spot role, both on
                                    // the readout and in the configuration, since the two modes
                                    // are kept apart.
                                    Item.NormalIncludeExcludeItem = 1; // Include
                                    mo.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Include;
                                    Item.IsHotSpotItem = false;
                                    Item.IsColdSpotItem = false;
                                    mo.Mode2 = MeasureMode2.Mean;
                                    if (DigitalHöhe == Conf.Measuring.HotSpotObject)
                                        Conf.Measuring.HotSpotObject = -1;
                                    if (DigitalHöhe == Conf.Measuring.ColdSpotObject)
                                        Conf.Measuring.ColdSpotObject = -1;
                                    break;
                                }
                                case 1: // Include
                                {
                                    Item.NormalIncludeExcludeItem = 0; // Normal
                                    mo.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Normal;
                                    mo.Mode2 = MeasureMode2.Mean;
                                    break;
                                }
                                case 2: // Exclude
                                {
                                    Item.NormalIncludeExcludeItem = 1; // Include
                                    mo.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Include;
                                    Item.IsHotSpotItem = false;
                                    Item.IsColdSpotItem = false;
                                    mo.Mode2 = MeasureMode2.Mean;
                                    if (DigitalHöhe == Conf.Measuring.HotSpotObject)
                                        Conf.Measuring.HotSpotObject = -1;
                                    if (DigitalHöhe == Conf.Measuring.ColdSpotObject)
                                        Conf.Measuring.ColdSpotObject = -1;
                                    break;
                                }
                        }
                    }
                    DigitalHöhe++;
                }
                while (DigitalHöhe < flowLayoutPanel.Controls.Count);
            }
            raise_ConfigChanged(this, new EventArgs());
        }
        /// <summary>
        /// Mirror of the include handler: Normal or Include go to Exclude, and Exclude returns to
        /// Normal.
        /// </summary>
        public void OnNormnalIncludeExcludeSelector_ExcludeEvent(object sender, EventArgs e)
        {
            int DigitalHöhe = 0;
            if (0 < flowLayoutPanel.Controls.Count)
            {
                do
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe];

                    if (Item.Name == ((ToolDigitalFlowItem)sender).Name)
                    {
                        MeasuringObject mo = Conf.Measuring.Objects[DigitalHöhe];
                        switch (Item.NormalIncludeExcludeItem)
                        {
                            case 0: // Normal
                                {
                                    // Entering Exclude drops any hot or cold spot role in the same
                                    // way as entering Include.
                                    Item.NormalIncludeExcludeItem = 2; // Exclude
                                    mo.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Exclude;
                                    Item.IsHotSpotItem = false;
                                    Item.IsColdSpotItem = false;
                                    mo.Mode2 = MeasureMode2.Mean;
                                    if (DigitalHöhe == Conf.Measuring.HotSpotObject)
                                        Conf.Measuring.HotSpotObject = -1;
                                    if (DigitalHöhe == Conf.Measuring.ColdSpotObject)
                                        Conf.Measuring.ColdSpotObject = -1;
                                    break;
                                }
                            case 1: // Include
                                {
                                    Item.NormalIncludeExcludeItem = 2; // Exclude
                                    mo.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Exclude;
                                    Item.IsHotSpotItem = false;
                                    Item.IsColdSpotItem = false;
                                    mo.Mode2 = MeasureMode2.Mean;
                                    if (DigitalHöhe == Conf.Measuring.HotSpotObject)
                                        Conf.Measuring.HotSpotObject = -1;
                                    if (DigitalHöhe == Conf.Measuring.ColdSpotObject)
                                        Conf.Measuring.ColdSpotObject = -1;
                                    break;
                                }
                            case 2: // Exclude
                                {
                                    Item.NormalIncludeExcludeItem = 0; // Normal
                                    mo.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Normal;
                                    mo.Mode2 = MeasureMode2.Mean;
                                    break;
                                }
                        }
                    }
                    DigitalHöhe++;
                }
                while (DigitalHöhe < flowLayoutPanel.Controls.Count);
            }
            raise_ConfigChanged(this, new EventArgs());
        }

        /// <summary>
        /// Same steps as the hot spot handler, with the minimum statistic for point measurements
        /// and the hot spot cleared if it was the same object.
        /// </summary>
        public void OnSetToColdSpot_Event(object sender, EventArgs e)
        {
            int DigitalHöhe = 0;
            if (0 < flowLayoutPanel.Controls.Count)
            {
                do
                {
                    ToolDigitalFlowItem Item = (ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe];

                    if (Item.Name == ((ToolDigitalFlowItem)sender).Name)
                    {
                        Item.IsColdSpotItem = !(Item.IsColdSpotItem);
                        MeasuringObject mo = Conf.Measuring.Objects[DigitalHöhe];
                        mo.currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Normal;
                        if (Item.IsColdSpotItem)
                        {
                            switch (mo.Mode)
                            {
                                case MeasureMode.Point1x1:
                                case MeasureMode.Point2x2:
                                case MeasureMode.Point3x3:
                                case MeasureMode.Point5x5:
                                    {
                                        mo.Mode2 = MeasureMode2.Min;
                                        break;
                                    }
                            }
                            Conf.Measuring.ColdSpotObject = Convert.ToInt16(DigitalHöhe);
                            if (Conf.Measuring.HotSpotObject == DigitalHöhe) Conf.Measuring.HotSpotObject = -1;
                        }
                        else Conf.Measuring.ColdSpotObject = -1;
                    }
                    DigitalHöhe++;
                }
                while (DigitalHöhe < flowLayoutPanel.Controls.Count);
            }
            raise_ConfigChanged(this, new EventArgs());
        }

        /// <summary>
        /// The statistic handlers below all go through SetMeasureMode2 with their own value.
        /// </summary>
        public void OnSetMin_Event(object sender, EventArgs e)
        {
            SetMeasureMode2(sender, MeasureMode2.Min);
        }

        public void OnSetMax_Event(object sender, EventArgs e)
        {
            SetMeasureMode2(sender, MeasureMode2.Max);
        }

        public void OnSetMean_Event(object sender, EventArgs e)
        {
            SetMeasureMode2(sender, MeasureMode2.Mean);
        }

        public void OnSetDistr_Event(object sender, EventArgs e)
        {
            SetMeasureMode2(sender, MeasureMode2.Distr);
        }

        public void OnSetAreaDistr_Event(object sender, EventArgs e)
        {
            SetMeasureMode2(sender, MeasureMode2.Area);
        }
        /// <summary>
        /// Calls the overload taking a sender, not the window's parameterless Hide.
        /// </summary>
        public void OnHide_Event(object sender, EventArgs e)
        {
                Hide(sender);
        }

        public void OnSetTChipOp_Event(object sender, TChipOperation.OpMode chipOp)
        {
            SetTChipOp(sender, chipOp);
        }

        /// <summary>
        /// Sets the statistic on the matching readout and on the configured object at the same
        /// position.
        /// </summary>
        public void SetMeasureMode2(object sender, MeasureMode2 Mode2)
        {
            int DigitalHöhe = 0;
            if (0 < flowLayoutPanel.Controls.Count)
            {
                do
                {
                    if (((ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe]).Name == ((ToolDigitalFlowItem)sender).Name)
                    {
                        ((ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe]).Mode2 = Mode2;
                        Conf.Measuring.Objects[DigitalHöhe].Mode2 = Mode2;
                        // Only the Area statistic sets the distribution-area flag; any other
                        // statistic clears it.
                        Conf.Measuring.Objects[DigitalHöhe].IsDistrArea = Mode2 == MeasureMode2.Area;
                    }
                    DigitalHöhe++;
                }
                while (DigitalHöhe < flowLayoutPanel.Controls.Count);
            }
            raise_ConfigChanged(this, new EventArgs());
        }

        /// <summary>
        /// Clears the show flag of the configuration entry behind the sender; it does not hide the
        /// readout control itself.
        /// </summary>
        public void Hide(object sender)
        {
            int DigitalHöhe = 0;
            if (0 < flowLayoutPanel.Controls.Count)
            {
                do
                {
                    if (((ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe]).Name == ((ToolDigitalFlowItem)sender).Name)
                    {
                        // Positions below the number of measuring objects map straight onto them;
                        // later positions map onto the calculated objects.
                        if (DigitalHöhe < Conf.Measuring.Objects.Length)
                        {
                            Conf.Measuring.Objects[DigitalHöhe].ShowInDigiDispGroup = false;
                        }
                        else
                        {
                            // The offset skips the measuring objects and, when ShowTempAtCursor is
                            // set, the cursor readout too; for example with 4 objects and the
                            // cursor readout on, position 6 gives 6-4-1 = 1.
                            int index = DigitalHöhe - Conf.Measuring.Objects.Length;
                            if (ShowTempAtCursor) index--;
                            Conf.Measuring.CalcObjects[index].ShowInDigiDispGroup = false;
                        }
                    }
                    DigitalHöhe++;
                }
                while (DigitalHöhe < flowLayoutPanel.Controls.Count);
            }
            raise_ConfigChanged(this, new EventArgs());
        }

        /// <summary>
        /// The chip operation is stored in one global setting, so the last readout to change it
        /// decides the value for all of them.
        /// </summary>
        public void SetTChipOp(object sender, TChipOperation.OpMode ChipOp)
        {
            int DigitalHöhe = 0;
            if (0 < flowLayoutPanel.Controls.Count)
            {
                do
                {
                    if (((ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe]).Name == ((ToolDigitalFlowItem)sender).Name)
                    {
                        ((ToolDigitalFlowItem)this.flowLayoutPanel.Controls[DigitalHöhe]).ChipOp = ChipOp;
                        Conf.Settings.TChipOp.Mode = ChipOp;
                    }
                    DigitalHöhe++;
                }
                while (DigitalHöhe < flowLayoutPanel.Controls.Count);
            }
            raise_ConfigChanged(this, new EventArgs());
        }
    }

}
