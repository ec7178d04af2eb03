using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DordeLio.FilterGraph;
using DordeLio.ConfigConf;

namespace DordeLio
{
	/// <summary>
	/// What an alarm sets off (Conf.Settings.Alarm): a sound, a snapshot, a recording. OK/Apply, or
	/// every change with AutoApply, writes the settings back and raises ConfigChanged.
	/// </summary>
	public class FormConfigAlarms : FormImagerOptions
	{
		public ResourceManager rm;
		public event EventHandler ConfigChanged;

		protected ConfigAppl.Config Appl;
		protected Config Conf;
		protected TDordeLioFilterGraph ImagerFG;
		protected Units units;
		/// <summary>
		/// Set while FillDialog writes the controls, so their change events neither write back nor
		/// auto-apply.
		/// </summary>
		protected bool Filling;

		private CheckBox checkBoxAudible = new CheckBox();
		private NumericUpDown numericUpDownAudibleInterval = new NumericUpDown();
		private TextBox textBoxAudibleFilename = new TextBox();
		private Button buttonBrowseAudibleFilename = new Button();
		private CheckBox checkBoxSnapshot = new CheckBox();
		private NumericUpDown numericUpDownSnapshotDelay = new NumericUpDown();
		private CheckBox checkBoxRecording = new CheckBox();
		private NumericUpDown numericUpDownRecordingDelay = new NumericUpDown();
		private NumericUpDown numericUpDownRecordingDuration = new NumericUpDown();
		private CheckBox checkBoxRecordingAbortOnAlarmDropOut = new CheckBox();
		private CheckBox checkBoxAutoApply = new CheckBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();
		private Button buttonApply = new Button();
		private Label labelAudibleInterval = new Label();
		private Label labelSnapshotDelay = new Label();
		private Label labelRecordingDelay = new Label();
		private Label labelRecordingDuration = new Label();

		public bool AutoApply
		{
			get { return checkBoxAutoApply.Checked; }
			set { checkBoxAutoApply.Checked = value; }
		}

		public FormConfigAlarms(ConfigAppl.Config appl, Config conf, TDordeLioFilterGraph imagerFG, Units _units)
		{
			Appl = appl;
			Conf = conf;
			ImagerFG = imagerFG;
			units = _units;

			TableLayoutPanel table = new TableLayoutPanel();
			table.ColumnCount = 3;
			table.AutoSize = true;
			table.Dock = DockStyle.Fill;
			AddRow(table, checkBoxAudible, null, null);
			AddRow(table, null, labelAudibleInterval, numericUpDownAudibleInterval);
			AddRow(table, null, textBoxAudibleFilename, buttonBrowseAudibleFilename);
			AddRow(table, checkBoxSnapshot, null, null);
			AddRow(table, null, labelSnapshotDelay, numericUpDownSnapshotDelay);
			AddRow(table, checkBoxRecording, null, null);
			AddRow(table, null, labelRecordingDelay, numericUpDownRecordingDelay);
			AddRow(table, null, labelRecordingDuration, numericUpDownRecordingDuration);
			AddRow(table, null, checkBoxRecordingAbortOnAlarmDropOut, null);
			AddRow(table, checkBoxAutoApply, null, null);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.AutoSize = true;
			buttons.Controls.AddRange(new Control[] { buttonOK, buttonCancel, buttonApply });
			table.Controls.Add(buttons);
			table.SetColumnSpan(buttons, 3);
			Controls.Add(table);

			// Intervals and delays run from 0 to 3600. The duration runs from 1 to 36000, so a
			// duration of 0 is never written.
			numericUpDownAudibleInterval.Maximum = 3600;
			numericUpDownSnapshotDelay.Maximum = 3600;
			numericUpDownRecordingDelay.Maximum = 3600;
			numericUpDownRecordingDuration.Maximum = 36000;
			numericUpDownRecordingDuration.Minimum = 1;
			textBoxAudibleFilename.Width = 250;

			buttonOK.DialogResult = DialogResult.OK;
			buttonCancel.DialogResult = DialogResult.Cancel;
			// OK writes the settings and then closes through its DialogResult. Cancel writes
			// nothing, but changes already auto-applied remain.
			buttonOK.Click += delegate { EarnDialog(); };
			buttonApply.Click += delegate { EarnDialog(); };
			buttonBrowseAudibleFilename.Click += new EventHandler(buttonBrowseAudibleFilename_Click);
			// Toggling AutoApply only raises ConfigChanged. It is not in the GeneralValueChanged
			// list, so turning it on does not write pending edits.
			checkBoxAutoApply.CheckedChanged += delegate { RaiseConfigChanged(); };
			foreach (Control c in new Control[] { checkBoxAudible, checkBoxSnapshot, checkBoxRecording, checkBoxRecordingAbortOnAlarmDropOut })
				((CheckBox)c).CheckedChanged += new EventHandler(GeneralValueChanged);
			foreach (NumericUpDown n in new NumericUpDown[] { numericUpDownAudibleInterval, numericUpDownSnapshotDelay, numericUpDownRecordingDelay, numericUpDownRecordingDuration })
				n.ValueChanged += new EventHandler(GeneralValueChanged);
			textBoxAudibleFilename.TextChanged += new EventHandler(GeneralValueChanged);

			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "FormConfigAlarms";
			checkBoxAudible.Name = "checkBoxAudible";
			labelAudibleInterval.Name = "labelAudibleInterval";
			buttonBrowseAudibleFilename.Name = "buttonBrowseAudibleFilename";
			checkBoxSnapshot.Name = "checkBoxSnapshot";
			labelSnapshotDelay.Name = "labelSnapshotDelay";
			checkBoxRecording.Name = "checkBoxRecording";
			labelRecordingDelay.Name = "labelRecordingDelay";
			labelRecordingDuration.Name = "labelRecordingDuration";
			checkBoxRecordingAbortOnAlarmDropOut.Name = "checkBoxRecordingAbortOnAlarmDropOut";
			checkBoxAutoApply.Name = "checkBoxAutoApply";
			buttonOK.Name = "buttonOK";
			buttonCancel.Name = "buttonCancel";
			buttonApply.Name = "buttonApply";
			// Texts and values are filled on Shown, not in the constructor, because rm and Conf
			// may still change before the form is shown.
			Shown += new EventHandler(FormConfigAlarms_Shown);
		}

		private void AddRow(TableLayoutPanel table, Control c0, Control c1, Control c2)
		{
			// Empty cells get blank Labels, so each row fills all three columns and the next row
			// starts in the first column.
			Control[] row = { c0 ?? new Label(), c1 ?? new Label(), c2 ?? new Label() };
			foreach (Control c in row)
			{
				if (c is CheckBox || c is Label || c is Button)
					c.AutoSize = true;
				table.Controls.Add(c);
			}
		}

		private void FormConfigAlarms_Shown(object sender, EventArgs e)
		{
			// Texts come from the resources by control name; rm is set after construction.
			foreach (Control c in TextControls())
				c.Text = GetText(c.Name);
			Text = GetText(Name);
			FillDialog();
		}

		private Control[] TextControls()
		{
			return new Control[] { checkBoxAudible, labelAudibleInterval, buttonBrowseAudibleFilename, checkBoxSnapshot, labelSnapshotDelay,
				checkBoxRecording, labelRecordingDelay, labelRecordingDuration, checkBoxRecordingAbortOnAlarmDropOut, checkBoxAutoApply,
				buttonOK, buttonCancel, buttonApply };
		}

		private string GetText(string name)
		{
			// A missing rm or string shows the control's name instead.
			string s = rm == null ? null : rm.GetString(name);
			return s ?? name;
		}

		protected override void FillDialog()
		{
			Filling = true;
			AlarmConfig alarm = Conf.Settings.Alarm;
			checkBoxAudible.Checked = alarm.Audible.Enable;
			SetNumericUpDown(numericUpDownAudibleInterval, alarm.Audible.Interval);
			textBoxAudibleFilename.Text = alarm.Audible.Filename;
			checkBoxSnapshot.Checked = alarm.Snapshot.Enable;
			SetNumericUpDown(numericUpDownSnapshotDelay, alarm.Snapshot.Delay);
			checkBoxRecording.Checked = alarm.Recording.Enable;
			SetNumericUpDown(numericUpDownRecordingDelay, alarm.Recording.Delay1);
			SetNumericUpDown(numericUpDownRecordingDuration, alarm.Recording.Duration1);
			checkBoxRecordingAbortOnAlarmDropOut.Checked = alarm.Recording.AbortOnAlarmDropOut;
			Filling = false;
			// Called after Filling is cleared, because the filling itself triggered no Enabling.
			Enabling();
		}

		protected override void EarnDialog()
		{
			AlarmConfig alarm = Conf.Settings.Alarm;
			alarm.Audible.Enable = checkBoxAudible.Checked;
			// Interval is stored as ushort. The maximum of 3600 keeps the cast lossless.
			alarm.Audible.Interval = (ushort)numericUpDownAudibleInterval.Value;
			alarm.Audible.Filename = textBoxAudibleFilename.Text;
			alarm.Snapshot.Enable = checkBoxSnapshot.Checked;
			alarm.Snapshot.Delay = (int)numericUpDownSnapshotDelay.Value;
			alarm.Recording.Enable = checkBoxRecording.Checked;
			alarm.Recording.Delay1 = (int)numericUpDownRecordingDelay.Value;
			alarm.Recording.Duration1 = (int)numericUpDownRecordingDuration.Value;
			alarm.Recording.AbortOnAlarmDropOut = checkBoxRecordingAbortOnAlarmDropOut.Checked;
			// Raised on every write, so with AutoApply it fires once per changed value.
			RaiseConfigChanged();
		}

		protected override void Enabling()
		{
			// Dependent controls follow their check box. Disabled values are still written by
			// EarnDialog.
			numericUpDownAudibleInterval.Enabled = textBoxAudibleFilename.Enabled = buttonBrowseAudibleFilename.Enabled = checkBoxAudible.Checked;
			numericUpDownSnapshotDelay.Enabled = checkBoxSnapshot.Checked;
			numericUpDownRecordingDelay.Enabled = numericUpDownRecordingDuration.Enabled
				= checkBoxRecordingAbortOnAlarmDropOut.Enabled = checkBoxRecording.Checked;
			// With AutoApply every change is already written, so Apply has nothing left to do.
			buttonApply.Enabled = !checkBoxAutoApply.Checked;
		}

		private void GeneralValueChanged(object sender, EventArgs e)
		{
			if (Filling)
				return;
			Enabling();
			if (checkBoxAutoApply.Checked)
				EarnDialog();
		}

		private void RaiseConfigChanged()
		{
			if (ConfigChanged != null)
				ConfigChanged(this, EventArgs.Empty);
		}

		private void buttonBrowseAudibleFilename_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.FileName = textBoxAudibleFilename.Text;
			dlg.Filter = "*.wav|*.wav";
			dlg.CheckFileExists = true;
			// Only OK replaces the name. The text change then runs GeneralValueChanged like a
			// typed edit.
			if (dlg.ShowDialog(this) == DialogResult.OK)
				textBoxAudibleFilename.Text = dlg.FileName;
		}
	}
}
