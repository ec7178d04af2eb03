/*
 * Edits the diagram recording settings held in Conf.Diagram: the maximum and initial sample counts
 * (shown in thousands), what happens when the maximum is reached, and either automatic resolution
 * or a user resolution picked from a fixed table. When the form is shown, FillDialog loads the
 * controls from Conf. Every later control change ends in Enabling, which recomputes the read-only
 * resolution, memory and recording-time boxes. OK calls EarnDialog. raise_ConfigChanged notifies
 * subscribers of ConfigChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Threading;
using DordeLio.FilterGraph;
using DordeLio.ConfigConf;

namespace DordeLio
{
	public partial class FormTTDiagramMeasuring : FormImagerOptions
	{
		private RadioButton radioButtonResolutionAuto;

		private RadioButton radioButtonResolutionUserDef;

		private NumericUpDown numericUpDownResolution;

		private TextBox textBoxResolution;

		private Label label1;

		private Label labelInitDataCount;

		private Label labelInitDataCount2;

		private NumericUpDown numericUpDownInitDataCount;

		private CheckBox checkBoxInitDataCount;

		private TextBox textBoxMaxMemory;

		private Label labelInitMemory;

		private Label labelMaxMemory;

		private Label labelMaxDataCount;

		private Label labelMaxDataCount2;

		private NumericUpDown numericUpDownMaxDataCount;

		private GroupBox groupBoxMaxDataCountReached;

		private RadioButton radioButtonDiagramOverwrite;

		private RadioButton radioButtonDiagramStop;

		private Label labelMemory;

		private TextBox textBoxInitMemory;

		private Label labelResolution;

		private Label labelRecTime;

		private TextBox textBoxRecTime;

		private Button buttonOK;

		private Button buttonCancel;

		private EventHandler configChangedHandler;

		public new ResourceManager rm;

		protected Config Conf;

		protected Units units;

		protected TDordeLioFilterGraph ImagerFG;

		/// <summary>
		/// Seconds per sample. numericUpDownResolution holds an index into this table, not a time,
		/// so the value 10 set in InitializeComponent means 2.0 s.
		/// </summary>
		protected double[] Resolutions;

		/// <summary>
		/// Only when true does a shown reference-temperature graph add a series to the memory
		/// estimate in Enabling.
		/// </summary>
		protected bool useTRef;

		private Container components;

		public event EventHandler ConfigChanged
		{
			add
			{
				// Lock-free subscribe: the combined delegate is stored only if the field still
				// holds the value read, otherwise the loop rereads and retries so a concurrent add
				// or remove is not lost.
				EventHandler eventHandler = this.configChangedHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.configChangedHandler, value2, eventHandler2);
				} while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = this.configChangedHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.configChangedHandler, value2, eventHandler2);
				} while (eventHandler != eventHandler2);
			}
		}

		public FormTTDiagramMeasuring(Config conf, Units _units, TDordeLioFilterGraph imagerFG, bool UseTRef)
		{
			// Stays false if anything below throws, so the finally block disposes the partly built
			// form.
			bool initialized = false;
			try
			{
				this.Conf = conf;
				this.units = _units;
				this.useTRef = UseTRef;
				this.ImagerFG = imagerFG;
				double[] resolutions = new double[]
				{
					0.001,
					0.002,
					0.005,
					0.01,
					0.02,
					0.05,
					0.1,
					0.2,
					0.5,
					1.0,
					2.0,
					5.0,
					10.0,
					20.0,
					30.0,
					60.0,
					120.0,
					300.0,
					600.0,
					900.0
				};
				this.Resolutions = resolutions;
				this.InitializeComponent();
				// Set after InitializeComponent creates the control, so the index can never exceed
				// the last table entry (19).
				decimal num = (decimal)(this.Resolutions.Length - 1);
				this.numericUpDownResolution.Maximum = num;
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		protected void raise_ConfigChanged(object value0, EventArgs value1)
		{
			// Copying to a local means a handler removed on another thread between the null check
			// and the call cannot cause a null invocation.
			EventHandler eventHandler = this.configChangedHandler;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		private void DisposeComponents()
		{
			Container container = this.components;
			if (container != null)
			{
				container.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes base disposal run even if disposing the components
				// throws.
				try
				{
					this.DisposeComponents();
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

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTTDiagramMeasuring));
			this.labelMaxDataCount = new Label();
			this.labelMaxDataCount2 = new Label();
			this.numericUpDownMaxDataCount = new NumericUpDown();
			this.groupBoxMaxDataCountReached = new GroupBox();
			this.radioButtonDiagramOverwrite = new RadioButton();
			this.radioButtonDiagramStop = new RadioButton();
			this.labelMemory = new Label();
			this.textBoxInitMemory = new TextBox();
			this.labelResolution = new Label();
			this.labelRecTime = new Label();
			this.textBoxRecTime = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.radioButtonResolutionAuto = new RadioButton();
			this.radioButtonResolutionUserDef = new RadioButton();
			this.numericUpDownResolution = new NumericUpDown();
			this.textBoxResolution = new TextBox();
			this.label1 = new Label();
			this.labelInitDataCount = new Label();
			this.labelInitDataCount2 = new Label();
			this.numericUpDownInitDataCount = new NumericUpDown();
			this.checkBoxInitDataCount = new CheckBox();
			this.textBoxMaxMemory = new TextBox();
			this.labelInitMemory = new Label();
			this.labelMaxMemory = new Label();
			((ISupportInitialize)this.numericUpDownMaxDataCount).BeginInit();
			this.groupBoxMaxDataCountReached.SuspendLayout();
			((ISupportInitialize)this.numericUpDownResolution).BeginInit();
			((ISupportInitialize)this.numericUpDownInitDataCount).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.labelMaxDataCount, "labelMaxDataCount");
			this.labelMaxDataCount.Name = "labelMaxDataCount";
			resources.ApplyResources(this.labelMaxDataCount2, "labelMaxDataCount2");
			this.labelMaxDataCount2.Name = "labelMaxDataCount2";
			resources.ApplyResources(this.numericUpDownMaxDataCount, "numericUpDownMaxDataCount");
			this.numericUpDownMaxDataCount.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.numericUpDownMaxDataCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownMaxDataCount.Name = "numericUpDownMaxDataCount";
			this.numericUpDownMaxDataCount.Value = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownMaxDataCount.ValueChanged += new EventHandler(this.numericUpDownMaxDataCount_ValueChanged);
			resources.ApplyResources(this.groupBoxMaxDataCountReached, "groupBoxMaxDataCountReached");
			this.groupBoxMaxDataCountReached.Controls.Add(this.radioButtonDiagramOverwrite);
			this.groupBoxMaxDataCountReached.Controls.Add(this.radioButtonDiagramStop);
			this.groupBoxMaxDataCountReached.Name = "groupBoxMaxDataCountReached";
			this.groupBoxMaxDataCountReached.TabStop = false;
			resources.ApplyResources(this.radioButtonDiagramOverwrite, "radioButtonDiagramOverwrite");
			this.radioButtonDiagramOverwrite.Name = "radioButtonDiagramOverwrite";
			this.radioButtonDiagramOverwrite.TabStop = true;
			this.radioButtonDiagramOverwrite.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButtonDiagramStop, "radioButtonDiagramStop");
			this.radioButtonDiagramStop.Name = "radioButtonDiagramStop";
			this.radioButtonDiagramStop.TabStop = true;
			this.radioButtonDiagramStop.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.labelMemory, "labelMemory");
			this.labelMemory.Name = "labelMemory";
			resources.ApplyResources(this.textBoxInitMemory, "textBoxInitMemory");
			this.textBoxInitMemory.Name = "textBoxInitMemory";
			this.textBoxInitMemory.ReadOnly = true;
			resources.ApplyResources(this.labelResolution, "labelResolution");
			this.labelResolution.Name = "labelResolution";
			resources.ApplyResources(this.labelRecTime, "labelRecTime");
			this.labelRecTime.Name = "labelRecTime";
			resources.ApplyResources(this.textBoxRecTime, "textBoxRecTime");
			this.textBoxRecTime.Name = "textBoxRecTime";
			this.textBoxRecTime.ReadOnly = true;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButtonResolutionAuto, "radioButtonResolutionAuto");
			this.radioButtonResolutionAuto.Name = "radioButtonResolutionAuto";
			this.radioButtonResolutionAuto.TabStop = true;
			this.radioButtonResolutionAuto.UseVisualStyleBackColor = true;
			this.radioButtonResolutionAuto.CheckedChanged += new EventHandler(this.General_Changed);
			resources.ApplyResources(this.radioButtonResolutionUserDef, "radioButtonResolutionUserDef");
			this.radioButtonResolutionUserDef.Name = "radioButtonResolutionUserDef";
			this.radioButtonResolutionUserDef.TabStop = true;
			this.radioButtonResolutionUserDef.UseVisualStyleBackColor = true;
			this.radioButtonResolutionUserDef.CheckedChanged += new EventHandler(this.General_Changed);
			resources.ApplyResources(this.numericUpDownResolution, "numericUpDownResolution");
			this.numericUpDownResolution.Name = "numericUpDownResolution";
			this.numericUpDownResolution.Value = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownResolution.ValueChanged += new EventHandler(this.General_Changed);
			resources.ApplyResources(this.textBoxResolution, "textBoxResolution");
			this.textBoxResolution.Name = "textBoxResolution";
			this.textBoxResolution.ReadOnly = true;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.labelInitDataCount, "labelInitDataCount");
			this.labelInitDataCount.Name = "labelInitDataCount";
			resources.ApplyResources(this.labelInitDataCount2, "labelInitDataCount2");
			this.labelInitDataCount2.Name = "labelInitDataCount2";
			resources.ApplyResources(this.numericUpDownInitDataCount, "numericUpDownInitDataCount");
			this.numericUpDownInitDataCount.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.numericUpDownInitDataCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownInitDataCount.Name = "numericUpDownInitDataCount";
			this.numericUpDownInitDataCount.Value = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownInitDataCount.ValueChanged += new EventHandler(this.numericUpDownInitDataCount_ValueChanged);
			resources.ApplyResources(this.checkBoxInitDataCount, "checkBoxInitDataCount");
			this.checkBoxInitDataCount.Name = "checkBoxInitDataCount";
			this.checkBoxInitDataCount.UseVisualStyleBackColor = true;
			this.checkBoxInitDataCount.CheckedChanged += new EventHandler(this.checkBoxInitDataCount_CheckedChanged);
			resources.ApplyResources(this.textBoxMaxMemory, "textBoxMaxMemory");
			this.textBoxMaxMemory.Name = "textBoxMaxMemory";
			this.textBoxMaxMemory.ReadOnly = true;
			resources.ApplyResources(this.labelInitMemory, "labelInitMemory");
			this.labelInitMemory.Name = "labelInitMemory";
			this.labelInitMemory.Click += new EventHandler(this.labelInitMemory_Click);
			resources.ApplyResources(this.labelMaxMemory, "labelMaxMemory");
			this.labelMaxMemory.Name = "labelMaxMemory";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.checkBoxInitDataCount);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.radioButtonResolutionUserDef);
			base.Controls.Add(this.radioButtonResolutionAuto);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.textBoxRecTime);
			base.Controls.Add(this.textBoxResolution);
			base.Controls.Add(this.textBoxMaxMemory);
			base.Controls.Add(this.textBoxInitMemory);
			base.Controls.Add(this.labelRecTime);
			base.Controls.Add(this.labelResolution);
			base.Controls.Add(this.labelMemory);
			base.Controls.Add(this.groupBoxMaxDataCountReached);
			base.Controls.Add(this.numericUpDownResolution);
			base.Controls.Add(this.numericUpDownInitDataCount);
			base.Controls.Add(this.numericUpDownMaxDataCount);
			base.Controls.Add(this.labelInitDataCount2);
			base.Controls.Add(this.labelMaxDataCount2);
			base.Controls.Add(this.labelInitMemory);
			base.Controls.Add(this.labelInitDataCount);
			base.Controls.Add(this.labelMaxMemory);
			base.Controls.Add(this.labelMaxDataCount);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormTTDiagramMeasuring";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			this.Shown += new EventHandler(this.FormTTDiagramMeasuring_Shown);
			((ISupportInitialize)this.numericUpDownMaxDataCount).EndInit();
			this.groupBoxMaxDataCountReached.ResumeLayout(false);
			this.groupBoxMaxDataCountReached.PerformLayout();
			((ISupportInitialize)this.numericUpDownResolution).EndInit();
			((ISupportInitialize)this.numericUpDownInitDataCount).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void FormTTDiagramMeasuring_Shown(object sender, EventArgs e)
		{
			// Runs each time the form is shown, so the controls reflect Conf as it is at that
			// moment.
			this.FillDialog();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.EarnDialog();
		}

		protected void FillDialog()
		{
			// Conf keeps raw counts while the controls show thousands; Enabling multiplies back by
			// 1000.
			base.SetNumericUpDown(this.numericUpDownMaxDataCount, this.Conf.Diagram.MaxDataCount / 1000);
			base.SetNumericUpDown(this.numericUpDownInitDataCount, this.Conf.Diagram.InitDataCount / 1000);
			// The checkbox stands for "initial equals maximum" and is derived from the loaded
			// values, not stored.
			this.checkBoxInitDataCount.Checked = (this.numericUpDownMaxDataCount.Value == this.numericUpDownInitDataCount.Value);
			this.radioButtonDiagramStop.Checked = (this.Conf.Diagram.MemMode == Diagram.MemoryMode.Stop);
			this.radioButtonDiagramOverwrite.Checked = (this.Conf.Diagram.MemMode == Diagram.MemoryMode.Overwrite);
			this.radioButtonResolutionAuto.Checked = (this.Conf.Diagram.ResMode == Diagram.ResolutionMode.Auto);
			this.radioButtonResolutionUserDef.Checked = (this.Conf.Diagram.ResMode == Diagram.ResolutionMode.UserDef);
			// Picks the first table entry not below the stored resolution, e.g. 0.3 s skips to
			// index 8 (0.5 s).
			int i = 0;
			if (this.Resolutions.Length > 0)
			{
				while (this.Resolutions[i] < this.Conf.Diagram.UserDefResolution)
				{
					i++;
					if (i >= this.Resolutions.Length)
					{
						break;
					}
				}
			}
			base.SetNumericUpDown(this.numericUpDownResolution, i);
			// Called last so the derived boxes match all the values just loaded.
			this.Enabling();
		}

		protected void Enabling()
		{
			this.numericUpDownResolution.Enabled = this.radioButtonResolutionUserDef.Checked;
			TimeSpan t;
			double num;
			// Uses the live temperature frame rate when the graph is running, otherwise assumes
			// one per second, so automatic resolution then shows 1 s.
			if (this.ImagerFG.IsDoingAnything)
			{
				num = this.ImagerFG.get_FramerateTemperatures(0);
			}
			else
			{
				num = 1.0;
			}
			if (this.radioButtonResolutionAuto.Checked)
			{
				// TimeSpan ticks are 10,000,000 per second; a rate of 4 gives 0.25 s, or 2,500,000
				// ticks.
				TimeSpan task2 = new TimeSpan((long)(1.0 / num * 10000000.0));
				t = task2;
			}
			else
			{
				decimal value = this.numericUpDownResolution.Value;
				// The control value indexes Resolutions, e.g. 12 gives 5.0 s.
				TimeSpan task1 = new TimeSpan((long)(this.Resolutions[decimal.ToInt32(value)] * 10000000.0));
				t = task1;
			}
			this.textBoxResolution.Text = this.FormatTime(t);
			// Series count is one per measuring object plus each extra temperature graph that is
			// shown.
			int num2 = this.Conf.Measuring.Objects.Length;
			if (this.Conf.Settings.GraphPropsTempChip.ShowGraph)
			{
				num2++;
			}
			if (this.Conf.Settings.GraphPropsTempInternal.ShowGraph)
			{
				num2++;
			}
			if (this.Conf.Settings.GraphPropsTempRef.ShowGraph && this.useTRef)
			{
				num2++;
			}
			decimal value2 = this.numericUpDownInitDataCount.Value;
			this.textBoxInitMemory.Text = this.FormatMemory((int)value2, num2);
			decimal value3 = this.numericUpDownMaxDataCount.Value;
			this.textBoxMaxMemory.Text = this.FormatMemory((int)value3, num2);
			// Recording time is resolution times maximum samples: 2 s and a control value of 10
			// give 10,000 samples, 20,000 s, shown as 5 hours, 33 minutes.
			double num3 = (double)((int)this.numericUpDownMaxDataCount.Value) * 1000.0;
			TimeSpan t2 = new TimeSpan((long)(t.TotalSeconds * num3 * 10000000.0));
			t = t2;
			// Each branch uses the largest unit below its limit plus the remainder in the next
			// smaller unit.
			if (t.TotalSeconds < 60.0)
			{
				this.textBoxRecTime.Text = string.Format("{0}{1}", (int)t.TotalSeconds, this.units.Seconds);
			}
			else if (t.TotalMinutes < 60.0)
			{
				object[] parts = new object[4];
				parts[0] = (int)t.TotalMinutes;
				parts[1] = this.units.Minutes;
				parts[2] = t.Seconds;
				parts[3] = this.units.Seconds;
				this.textBoxRecTime.Text = string.Format("{0}{1}, {2}{3}", parts);
			}
			else if (t.TotalHours < 24.0)
			{
				object[] parts = new object[4];
				parts[0] = (int)t.TotalHours;
				parts[1] = this.units.Hours;
				parts[2] = t.Minutes;
				parts[3] = this.units.Minutes;
				this.textBoxRecTime.Text = string.Format("{0}{1}, {2}{3}", parts);
			}
			else if (t.TotalDays < 7.0)
			{
				object[] parts = new object[4];
				parts[0] = (int)t.TotalDays;
				object dayUnit;
				if ((int)t.TotalDays == 1)
				{
					dayUnit = this.units.Day;
				}
				else
				{
					dayUnit = this.units.Days;
				}
				parts[1] = dayUnit;
				parts[2] = t.Hours;
				parts[3] = this.units.Hours;
				this.textBoxRecTime.Text = string.Format("{0}{1}, {2}{3}", parts);
			}
			else if (t.TotalDays < 366.0)
			{
				object[] parts = new object[4];
				// Weeks and leftover days, e.g. 20 days gives 2 weeks, 6 days, with singular units
				// for a count of 1.
				parts[0] = (int)t.TotalDays / 7;
				object weekUnit;
				if ((int)t.TotalDays / 7 == 1)
				{
					weekUnit = this.units.Week;
				}
				else
				{
					weekUnit = this.units.Weeks;
				}
				parts[1] = weekUnit;
				parts[2] = (int)t.TotalDays % 7;
				object dayUnit;
				if ((int)t.TotalDays % 7 == 1)
				{
					dayUnit = this.units.Day;
				}
				else
				{
					dayUnit = this.units.Days;
				}
				parts[3] = dayUnit;
				this.textBoxRecTime.Text = string.Format("{0}{1}, {2}{3}", parts);
			}
			else if (t.TotalDays < 3653.0)
			{
				object yearUnit;
				// Years are counted as 366-day blocks, e.g. 800 days gives 2.
				if ((int)t.TotalDays / 366 == 1)
				{
					yearUnit = this.units.Year;
				}
				else
				{
					yearUnit = this.units.Years;
				}
				this.textBoxRecTime.Text = string.Format("{0}{1}", (int)t.TotalDays / 366, yearUnit);
			}
			else
			{
				this.textBoxRecTime.Text = string.Format("> 10{0}", this.units.Years);
			}
		}

		protected string FormatTime(TimeSpan ts)
		{
			string result;
			// Sub-second values show in milliseconds, under a minute in seconds, otherwise in
			// minutes, with up to three decimals: 0.25 s gives 250 with the millisecond unit.
			if (ts.TotalSeconds < 1.0)
			{
				result = string.Format("{0:0.###} {1}", ts.TotalMilliseconds, this.units.MilliSeconds);
			}
			else if (ts.TotalMinutes < 1.0)
			{
				result = string.Format("{0:0.###} {1}", ts.TotalSeconds, this.units.Seconds);
			}
			else
			{
				result = string.Format("{0:0.###} {1}", ts.TotalMinutes, this.units.Minutes);
			}
			return result;
		}

		private void General_Changed(object sender, EventArgs e)
		{
			this.Enabling();
		}

		/// <summary>
		/// Keeps the initial count at or below the maximum. Setting the initial value fires its own
		/// handler, which resyncs the checkbox and calls Enabling.
		/// </summary>
		private void numericUpDownMaxDataCount_ValueChanged(object sender, EventArgs e)
		{
			// When linked, the initial control's Maximum is raised first, because NumericUpDown
			// rejects a Value above its Maximum.
			if (this.checkBoxInitDataCount.Checked)
			{
				decimal value = this.numericUpDownMaxDataCount.Value;
				this.numericUpDownInitDataCount.Maximum = value;
			}
			if (this.checkBoxInitDataCount.Checked || this.numericUpDownMaxDataCount.Value < this.numericUpDownInitDataCount.Value)
			{
				this.numericUpDownInitDataCount.Value = this.numericUpDownMaxDataCount.Value;
			}
			// Always caps the initial count at the new maximum, whether or not the counts are
			// linked.
			this.numericUpDownInitDataCount.Maximum = this.numericUpDownMaxDataCount.Value;
			decimal initValue = this.numericUpDownInitDataCount.Value;
			decimal maxValue = this.numericUpDownMaxDataCount.Value;
			this.checkBoxInitDataCount.Checked = (maxValue == initValue);
			this.Enabling();
		}

		private void numericUpDownInitDataCount_ValueChanged(object sender, EventArgs e)
		{
			decimal value = this.numericUpDownInitDataCount.Value;
			decimal value2 = this.numericUpDownMaxDataCount.Value;
			this.checkBoxInitDataCount.Checked = (value2 == value);
			this.Enabling();
		}

		private void checkBoxInitDataCount_CheckedChanged(object sender, EventArgs e)
		{
			// Checking copies the maximum into the initial count. Unchecking changes no values,
			// but any later edit that makes the counts equal re-checks the box.
			if (this.checkBoxInitDataCount.Checked)
			{
				decimal value = this.numericUpDownMaxDataCount.Value;
				this.numericUpDownInitDataCount.Value = value;
			}
			this.Enabling();
		}

		private void labelInitMemory_Click(object sender, EventArgs e)
		{
		}
	}
}
