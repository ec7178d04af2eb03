/*
 * A Windows Forms dialog for editing a TimerEvent. The caller assigns rm and Event before showing
 * it. On Shown it fills the repeat unit list and loads the event into the controls, and every
 * checkbox or event type change reruns Enabling. OK runs EarnDialog, which writes the controls
 * back into Event and sets FormCancelOK to false on any failed check, so FormClosingFunc keeps the
 * dialog open. Cancel resets FormCancelOK so the dialog can close.
 */
using System;
using System.Windows.Forms;

namespace DordeLio
{
	public class FormAddTimerEvent : FormImagerOptions
	{
        /// <summary>
        /// Must be set before the form is shown, because the Shown handler reads the repeat unit
        /// captions from it.
        /// </summary>
        public System.Resources.ResourceManager rm;
		/// <summary>
		/// Set to null by the constructor, so the caller must assign it before Shown; FillDialog
		/// reads it and EarnDialog writes into it.
		/// </summary>
		public TimerEvent Event;

        /// <summary>
        /// When false, FormClosingFunc cancels the close; EarnDialog sets it back to true before
        /// its checks, and CancelProcess does so as well.
        /// </summary>
        public bool FormCancelOK = true;
		protected bool Lock;

		private DateTimePicker dateTimePickerStartDate;
		private Label labelEvent;
		private ComboBox comboBoxEvent;
		private Label labelStart;
		private NumericUpDown numericUpDownRepeat;
		private ComboBox comboBoxRepeat;
		private DateTimePicker dateTimePickerEndDate;
		private Button buttonOK;
		private Button buttonCancel;
		private DateTimePicker dateTimePickerStartTime;
		private DateTimePicker dateTimePickerEndTime;
		private CheckBox checkBoxRepeat;
		private NumericUpDown numericUpDownDuration;
		private ComboBox comboBoxDuration;
		private CheckBox checkBoxDuration;
		private Label labelEnd;
		private System.ComponentModel.Container components;

		#region	Constructor
		public FormAddTimerEvent()
		{
			Boolean Initialized = false;

			// Initialized only becomes true once every step has succeeded, so a throw here leaves
			// the finally block to dispose the half-built form.
			try
			{
				InitializeComponent();

				Event			= null;

				Lock			= false;
				this.FormClosing	+= new FormClosingEventHandler( FormClosingFunc );
				FormCancelOK = true;
				Initialized	= true;
			}
			finally
			{
				if( !Initialized )
					Dispose(true);
			}
		}
		#endregion

		#region	Dispose
		private void DisposeComponents()
		{
			if( components != null )
				components.Dispose();
		}
		#endregion

		#region	Enabling/Filling
		/// <summary>
		/// First ties each numeric and combo pair to its checkbox, then adjusts by event type
		/// index: index 0 keeps both checkboxes usable and forces duration on whenever repeat is
		/// checked, and index 1 clears and disables duration. Any other index, such as -1, keeps
		/// the first step's state.
		/// </summary>
		protected void Enabling() 
		{
			numericUpDownRepeat.Enabled		= checkBoxRepeat.Checked;
			comboBoxRepeat.Enabled			= checkBoxRepeat.Checked;
			comboBoxDuration.Enabled		= checkBoxDuration.Checked;
			numericUpDownDuration.Enabled	= checkBoxDuration.Checked;
            
			switch( comboBoxEvent.SelectedIndex )
			{
				case 0	:
					checkBoxRepeat.Enabled			= true;
					numericUpDownRepeat.Enabled		= checkBoxRepeat.Checked;
					comboBoxRepeat.Enabled			= checkBoxRepeat.Checked;

					checkBoxDuration.Enabled		= true;
					// Changing Checked here raises checkBoxDuration_CheckedChanged, which calls
					// Enabling again; on that pass the box is already checked, so the value no
					// longer changes and the recursion stops.
					checkBoxDuration.Checked		= checkBoxDuration.Checked || checkBoxRepeat.Checked;
					numericUpDownDuration.Enabled	= checkBoxDuration.Checked;
					comboBoxDuration.Enabled		= checkBoxDuration.Checked;
					break;

				case 1	:
					checkBoxRepeat.Enabled			= true;
					numericUpDownRepeat.Enabled		= checkBoxRepeat.Checked;
					comboBoxRepeat.Enabled			= checkBoxRepeat.Checked;

					checkBoxDuration.Enabled		= false;
					checkBoxDuration.Checked		= false;
					comboBoxDuration.Enabled		= false;
					numericUpDownDuration.Enabled	= false;
					break;

				default	:
					break;
			}
		}

		protected void FillDialog()
		{
			comboBoxEvent.SelectedIndex						= (int)Event.EventType;

			Lock											= true;
			dateTimePickerStartDate.Value					= Event.StartTime;
			dateTimePickerStartTime.Value					= Event.StartTime;
			dateTimePickerEndDate.Value						= Event.EndTime;
			dateTimePickerEndTime.Value						= Event.EndTime;
			Lock											= false;

			// Rerunning the handlers directly after the values are assigned sets the end date's
			// MinDate from the loaded start, and carries the end date into the end time picker.
			dateTimePickerStart_ValueChanged(this,new EventArgs());
			dateTimePickerEndDate_ValueChanged(this,new EventArgs());

			checkBoxRepeat.Checked							= Event.Repeat;
			checkBoxDuration.Checked						= Event.Duration;

			SetNumericUpDown(numericUpDownRepeat,Event.RepeatCount);
			SetNumericUpDown(numericUpDownDuration,Event.DurationSeconds);

			comboBoxRepeat.SelectedIndex 					= (int)Event.RepeatUnit;
			// Maps the stored factor back to a list index, for example 3600 to 2; any factor not
			// listed falls back to index 0.
			comboBoxDuration.SelectedIndex					= GetComboBoxIndexfromDurationinFactor(Event.DurationFactor);

			// Runs last so the enabled states reflect the final checkbox and event type values.
			Enabling();
		}

		/// <summary>
		/// Converts a count and unit to seconds, for example 2 Hours gives 7200; an unknown unit
		/// gives 0. At the repeat picker's 1000 maximum, 1000 Weeks is 604,800,000 and still fits
		/// in an int.
		/// </summary>
		protected int GetRepeatinSecondsfromComboBoxIndex( int RepeatFactor, TimerEventRUnit RepeatScale )
		{
			switch( RepeatScale )
			{
				case TimerEventRUnit.Seconds	: return RepeatFactor;
				case TimerEventRUnit.Minutes	: return RepeatFactor * 60;
				case TimerEventRUnit.Hours		: return RepeatFactor * 3600;
				case TimerEventRUnit.Days		: return RepeatFactor * 86400;
				case TimerEventRUnit.Weeks		: return RepeatFactor * 86400 * 7;
				default							: return 0;
			}
		}

		/// <summary>
		/// Index 3 gives 86400, 2 gives 3600, 1 gives 60, and 0 or any other index gives 1.
		/// </summary>
		protected int GetDurationinFactorfromComboBoxIndex( int index )
		{
			switch( index )
			{
				case 3: return 60 * 60 * 24;
				case 2: return 60 * 60;
				case 1: return 60;
				case 0: return 1;
			}
			return 1;
		}

		protected int GetComboBoxIndexfromDurationinFactor( int durationfactor )
		{
			switch( durationfactor )
			{
				case 60 * 60 * 24:		return 3;
				case 60 * 60:			return 2;
				case 60: return 1;
				case 1 : return 0;
			}
			return 0;
		}
		/// <summary>
		/// Returns true when DurationSeconds times DurationFactor, plus one repeat interval, fits
		/// within StartEnd, with equality counting as a fit. Example: a one-hour span with 10 × 60
		/// = 600 s plus 5 Minutes = 300 s gives 900 s, which is at most 3600, so the result is
		/// true.
		/// </summary>
		protected Boolean CheckDurationStartEnd( TimeSpan StartEnd, int DurationSeconds, int DurationFactor, int RepeatFactor, TimerEventRUnit RepeatScale)
		{
			int RepSek;
 
			switch( RepeatScale )
			{
				case TimerEventRUnit.Seconds	: RepSek = RepeatFactor; break;
				case TimerEventRUnit.Minutes	: RepSek = RepeatFactor * 60; break;
				case TimerEventRUnit.Hours		: RepSek = RepeatFactor * 3600; break;
				case TimerEventRUnit.Days		: RepSek = RepeatFactor * 86400; break;
				case TimerEventRUnit.Weeks		: RepSek = RepeatFactor * 86400 * 7; break;
				default							: RepSek = 0; break;
			}
            if (TimeSpan.FromSeconds(DurationSeconds * DurationFactor + RepSek) > StartEnd) return false;
			else return true;
		}
	
		protected void EarnDialog() 
		{
            FormCancelOK = true;
			// Takes the date part from the date picker and the time of day from the time picker.
			Event.StartTime									= new DateTime(dateTimePickerStartDate.Value.Date.Ticks + dateTimePickerStartTime.Value.TimeOfDay.Ticks);
			Event.EndTime									= new DateTime(dateTimePickerEndDate.Value.Date.Ticks + dateTimePickerEndTime.Value.TimeOfDay.Ticks);	

			Event.Duration									= checkBoxDuration.Checked;
			Event.DurationFactor							= GetDurationinFactorfromComboBoxIndex( comboBoxDuration.SelectedIndex );
			Event.DurationSeconds							= System.Decimal.ToInt32(numericUpDownDuration.Value);

			Event.Repeat									= checkBoxRepeat.Checked;
			Event.RepeatCount								= System.Decimal.ToInt32(numericUpDownRepeat.Value);
			// The raw index is cast to the enum, so the item order added in Shown must match
			// TimerEventRUnit.
			Event.RepeatUnit								= (TimerEventRUnit)comboBoxRepeat.SelectedIndex;
			Event.EventType									= (TimerEventType)comboBoxEvent.SelectedIndex;
            switch (Event.EventType)
            {
                case TimerEventType.Snapshot:
                    // For a snapshot, End follows the repeat checkbox.
                    Event.End=checkBoxRepeat.Checked;
                    if (Event.EndTime < Event.StartTime) { Program.ShowError(" StartTime <= EndTime !"); FormCancelOK = false; }
                    if (checkBoxRepeat.Checked)
                    {
                        TimeSpan x = Event.EndTime - Event.StartTime;
                        // Zero duration is passed, so only a single repeat interval has to fit
                        // between start and end.
                        if (!CheckDurationStartEnd(x, 0, 0, Event.RepeatCount, Event.RepeatUnit))
                        {
                            Program.ShowError("Estimated EventTime > Timespan EndTime - StartTime ! Check Repeat Setting");
                            FormCancelOK = false;
                        }
                    }
                    break;
                case TimerEventType.Recording:
                    Event.End = true;
                    // Without a duration, the whole span becomes the duration with factor 1; a
                    // 1.5-hour span gives 5400, and any fractional seconds are truncated.
                    if(!checkBoxDuration.Checked)
                    {
                        TimeSpan h = new TimeSpan();
                        h = Event.EndTime - Event.StartTime;
                        Event.DurationFactor = 1;
                        Event.DurationSeconds = (Int32)h.TotalSeconds;
                    }
                    if(Event.EndTime < Event.StartTime){ Program.ShowError(" StartTime <= EndTime !"); FormCancelOK = false; }
                    // The conditions here and below are mutually exclusive on the repeat checkbox,
                    // so only one of the two span checks runs. Each failed check shows its own
                    // message, so one click can show several.
                    if(checkBoxDuration.Checked && !checkBoxRepeat.Checked)
                        if (!CheckDurationStartEnd(Event.EndTime - Event.StartTime, System.Decimal.ToInt32(numericUpDownDuration.Value), GetDurationinFactorfromComboBoxIndex(comboBoxDuration.SelectedIndex), 0, TimerEventRUnit.Seconds))
                        { Program.ShowError("Estimated EventTime > Timespan EndTime - StartTime ! Check Duration setting !"); FormCancelOK = false; }
                    if (checkBoxRepeat.Checked) 
                        if (!CheckDurationStartEnd(Event.EndTime - Event.StartTime, System.Decimal.ToInt32(numericUpDownDuration.Value), GetDurationinFactorfromComboBoxIndex(comboBoxDuration.SelectedIndex), Event.RepeatCount, Event.RepeatUnit))
                        { Program.ShowError("Estimated EventTime > Timespan EndTime - StartTime ! Check Duration and Repeat setting !"); FormCancelOK = false; }
                    // The duration in seconds must be strictly below the repeat interval: 10
                    // minutes against a 10-minute repeat is 600 ≥ 600 and fails.
                    if (checkBoxRepeat.Checked && checkBoxDuration.Checked)
                        if (GetDurationinFactorfromComboBoxIndex(comboBoxDuration.SelectedIndex) * System.Decimal.ToInt32(numericUpDownDuration.Value) >= GetRepeatinSecondsfromComboBoxIndex(System.Decimal.ToInt32(numericUpDownRepeat.Value), (TimerEventRUnit)comboBoxRepeat.SelectedIndex))
                        { Program.ShowError("Duration > Repeat any Timespan  ! Check Duration and Repeat setting !"); FormCancelOK = false; }
                    break;
                default:
                    break;
            }

		}

        protected void CancelProcess()
        {
            FormCancelOK = true;
        }

		#endregion

		#region	Dialog Designer
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddTimerEvent));
			this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
			this.labelEvent = new System.Windows.Forms.Label();
			this.comboBoxEvent = new System.Windows.Forms.ComboBox();
			this.labelStart = new System.Windows.Forms.Label();
			this.numericUpDownRepeat = new System.Windows.Forms.NumericUpDown();
			this.comboBoxRepeat = new System.Windows.Forms.ComboBox();
			this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerEndTime = new System.Windows.Forms.DateTimePicker();
			this.checkBoxRepeat = new System.Windows.Forms.CheckBox();
			this.numericUpDownDuration = new System.Windows.Forms.NumericUpDown();
			this.comboBoxDuration = new System.Windows.Forms.ComboBox();
			this.checkBoxDuration = new System.Windows.Forms.CheckBox();
			this.labelEnd = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDuration)).BeginInit();
			this.SuspendLayout();
			// 
			// dateTimePickerStartDate
			// 
			resources.ApplyResources(this.dateTimePickerStartDate, "dateTimePickerStartDate");
			this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
			this.dateTimePickerStartDate.ValueChanged += new System.EventHandler(this.dateTimePickerStart_ValueChanged);
			// 
			// labelEvent
			// 
			resources.ApplyResources(this.labelEvent, "labelEvent");
			this.labelEvent.Name = "labelEvent";
			// 
			// comboBoxEvent
			// 
			this.comboBoxEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEvent.FormattingEnabled = true;
			this.comboBoxEvent.Items.AddRange(new object[] {
            resources.GetString("comboBoxEvent.Items"),
            resources.GetString("comboBoxEvent.Items1")});
			resources.ApplyResources(this.comboBoxEvent, "comboBoxEvent");
			this.comboBoxEvent.Name = "comboBoxEvent";
			this.comboBoxEvent.SelectedIndexChanged += new System.EventHandler(this.comboBoxEvent_SelectedIndexChanged);
			// 
			// labelStart
			// 
			resources.ApplyResources(this.labelStart, "labelStart");
			this.labelStart.Name = "labelStart";
			// 
			// numericUpDownRepeat
			// 
			resources.ApplyResources(this.numericUpDownRepeat, "numericUpDownRepeat");
			this.numericUpDownRepeat.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDownRepeat.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownRepeat.Name = "numericUpDownRepeat";
			this.numericUpDownRepeat.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// comboBoxRepeat
			// 
			this.comboBoxRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRepeat.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxRepeat, "comboBoxRepeat");
			this.comboBoxRepeat.Name = "comboBoxRepeat";
			// 
			// dateTimePickerEndDate
			// 
			resources.ApplyResources(this.dateTimePickerEndDate, "dateTimePickerEndDate");
			this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
			this.dateTimePickerEndDate.ValueChanged += new System.EventHandler(this.dateTimePickerEndDate_ValueChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// dateTimePickerStartTime
			// 
			resources.ApplyResources(this.dateTimePickerStartTime, "dateTimePickerStartTime");
			this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
			this.dateTimePickerStartTime.ShowUpDown = true;
			this.dateTimePickerStartTime.ValueChanged += new System.EventHandler(this.dateTimePickerStart_ValueChanged);
			// 
			// dateTimePickerEndTime
			// 
			resources.ApplyResources(this.dateTimePickerEndTime, "dateTimePickerEndTime");
			this.dateTimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
			this.dateTimePickerEndTime.ShowUpDown = true;
			// 
			// checkBoxRepeat
			// 
			resources.ApplyResources(this.checkBoxRepeat, "checkBoxRepeat");
			this.checkBoxRepeat.Name = "checkBoxRepeat";
			this.checkBoxRepeat.UseVisualStyleBackColor = true;
			this.checkBoxRepeat.CheckedChanged += new System.EventHandler(this.checkBoxRepeat_CheckedChanged);
			// 
			// numericUpDownDuration
			// 
			resources.ApplyResources(this.numericUpDownDuration, "numericUpDownDuration");
			this.numericUpDownDuration.Name = "numericUpDownDuration";
			this.numericUpDownDuration.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// comboBoxDuration
			// 
			this.comboBoxDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDuration.FormattingEnabled = true;
			this.comboBoxDuration.Items.AddRange(new object[] {
            resources.GetString("comboBoxDuration.Items"),
            resources.GetString("comboBoxDuration.Items1"),
            resources.GetString("comboBoxDuration.Items2"),
            resources.GetString("comboBoxDuration.Items3")});
			resources.ApplyResources(this.comboBoxDuration, "comboBoxDuration");
			this.comboBoxDuration.Name = "comboBoxDuration";
			// 
			// checkBoxDuration
			// 
			resources.ApplyResources(this.checkBoxDuration, "checkBoxDuration");
			this.checkBoxDuration.Name = "checkBoxDuration";
			this.checkBoxDuration.UseVisualStyleBackColor = true;
			this.checkBoxDuration.CheckedChanged += new System.EventHandler(this.checkBoxDuration_CheckedChanged);
			// 
			// labelEnd
			// 
			resources.ApplyResources(this.labelEnd, "labelEnd");
			this.labelEnd.Name = "labelEnd";
			// 
			// FormAddTimerEvent
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelEnd);
			this.Controls.Add(this.checkBoxDuration);
			this.Controls.Add(this.comboBoxDuration);
			this.Controls.Add(this.numericUpDownDuration);
			this.Controls.Add(this.checkBoxRepeat);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxRepeat);
			this.Controls.Add(this.numericUpDownRepeat);
			this.Controls.Add(this.labelStart);
			this.Controls.Add(this.comboBoxEvent);
			this.Controls.Add(this.labelEvent);
			this.Controls.Add(this.dateTimePickerEndDate);
			this.Controls.Add(this.dateTimePickerEndTime);
			this.Controls.Add(this.dateTimePickerStartTime);
			this.Controls.Add(this.dateTimePickerStartDate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormAddTimerEvent";
			this.Shown += new System.EventHandler(this.FormAddTimerEvent_Shown);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDuration)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Events
		private void FormAddTimerEvent_Shown(object sender, EventArgs e)
		{
            // Clearing first keeps the list at exactly these five entries, and it must happen
            // before FillDialog sets SelectedIndex from RepeatUnit.
            comboBoxRepeat.Items.Clear();
            comboBoxRepeat.Items.Add(rm.GetString("Str_UnitSeconds1"));
            comboBoxRepeat.Items.Add(rm.GetString("Str_UnitMinutes1"));
            comboBoxRepeat.Items.Add(rm.GetString("Str_UnitHours1"));
            comboBoxRepeat.Items.Add(rm.GetString("Str_UnitDays"));
            comboBoxRepeat.Items.Add(rm.GetString("Str_UnitWeeks"));
			FillDialog();
		}

        private void FormClosingFunc(object sender, FormClosingEventArgs e)
        {
            // The OK button's DialogResult closes the dialog after its Click handler runs, so
            // cancelling here keeps it open after a failed check.
            if (!FormCancelOK) { e.Cancel = true; }
        }
		private void buttonOK_Click(object sender, EventArgs e)
		{
            EarnDialog();
		}
		private void checkBoxRepeat_CheckedChanged(object sender, EventArgs e)
		{
			Enabling();
		}

		private void checkBoxDuration_CheckedChanged(object sender, EventArgs e)
		{
			Enabling();
		}

		private void dateTimePickerStart_ValueChanged(object sender, EventArgs e)
		{
			// Prevents choosing an end date earlier than the combined start date and time.
			dateTimePickerEndDate.MinDate					= new DateTime(dateTimePickerStartDate.Value.Date.Ticks + dateTimePickerStartTime.Value.TimeOfDay.Ticks);
		}

		private void dateTimePickerEndDate_ValueChanged(object sender, EventArgs e)
		{
			// Moves the end time picker onto the new end date while keeping its time of day;
			// EarnDialog reads only the time of day from it.
			dateTimePickerEndTime.Value						= new DateTime(dateTimePickerEndDate.Value.Date.Ticks + dateTimePickerEndTime.Value.TimeOfDay.Ticks);
		}

		private void comboBoxEvent_SelectedIndexChanged(object sender, EventArgs e)
		{
			Enabling();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
            CancelProcess();
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// The finally block ensures base disposal runs even if releasing the components
			// throws.
			if( disposing )
			{
				try	 
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
				base.Dispose(disposing);
		}
		#endregion
	}
}
