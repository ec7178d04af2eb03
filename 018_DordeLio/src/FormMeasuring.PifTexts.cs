using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;

namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions
	{
		private void FormMeasuring_Load(object sender, EventArgs e)
		{
			// (-1,-1) means no stored position; the designer's start position is kept then.
			Point measDlgLoc = global::Program.GetVisibleLocation(Appl.Main.MeasDlgLoc, new Point(-1, -1));
			if (measDlgLoc.X >= 0)
			{
				StartPosition = FormStartPosition.Manual;
				Location = measDlgLoc;
			}
			// Rows of the tables filled at run time hold one numeric field with its margins; the last row of a
			// block is higher by the offset, and its separator is drawn in the middle of the extra space.
			StandardRowHeight_Offset = 8;
			// With a PreferredHeight of 20 the rows are 26, the last rows of a block 34, and the
			// rows with separators 30.
			StandardRowHeight_tlpAlarms = StandardRowHeight_tlpTTDiagram = StandardRowHeight_tlpPifs = numericUpDownTempRangeMin.PreferredHeight + 6;
			StandardRowHeight_tlpAlarms1 = StandardRowHeight_tlpTTDiagram1 = StandardRowHeight_tlpAlarms + StandardRowHeight_Offset;
			StandardRowHeight_tlpAlarms2 = StandardRowHeight_tlpTTDiagram2 = StandardRowHeight_tlpAlarms + StandardRowHeight_Offset / 2;
			PenSeparator = new Pen(SystemColors.ControlDark);
		}

		#region PIF texts

		/// <summary>
		/// Writes the settings of each PIF channel into its description label, for the mode chosen in
		/// its combo box, and marks autonomous outputs with "@".
		/// </summary>
		protected void FillPIFTexts()
		{
			PIFSection pif = Conf.Settings.PIF;
			// One port value is reused: each block sets the type, then walks the indices.
			PifPort port = new PifPort();

			port.type = PifPortType.AI;
			for (port.index = 0; port.index < pif.In.Channel.Length; port.index++)
			{
				string s = "";
				switch ((PifInMode)PIF_GetMode(port, PifInMode.Off))
				{
					case PifInMode.Emissivity: s = PIF_FormatSlope(pif.In.EmissSlope, PifPortUnit.V0_10, "", 2, false); break;
					case PifInMode.TAmb: s = PIF_FormatSlope(pif.In.TAmbSlope, PifPortUnit.V0_10, null); break;
					case PifInMode.TRef: s = PIF_FormatSlope(pif.In.TRefSlope, PifPortUnit.V0_10, null); break;
					case PifInMode.Uncommitted:
						Uncommitted unc = pif.In.Channel[port.index].Unc;
						s = unc.Name + ": " + PIF_FormatSlope(unc.Slope, PifPortUnit.V0_10, unc.Unit, unc.Deci, false);
						break;
					case PifInMode.FlagControl: s = PIF_FormatDigitalIn(pif.In.FlagThreshold, false, pif.In.FlagOpenIfLower); break;
					case PifInMode.RecControl: s = PIF_FormatDigitalIn(pif.In.RecordingThreshold, false, pif.In.RecordingIfLower); break;
					case PifInMode.SnapControl: s = PIF_FormatDigitalIn(pif.In.SnapshotThreshold, true, pif.In.SnapshotIfLower); break;
					case PifInMode.LinescannerControl: s = PIF_FormatDigitalIn(pif.In.LinescannerThreshold, false, pif.In.LinescannerIfLower); break;
					case PifInMode.ResetPeakValleyHold: s = PIF_FormatDigitalIn(pif.In.ResetPeakValleyHoldThreshold, true, pif.In.ResetPeakValleyHoldIfLower); break;
					case PifInMode.TriggerEventGrabber: s = PIF_FormatDigitalIn(pif.In.TriggerEventGrabberThreshold); break;
					// Voltage threshold as short; -1 is kept for digital inputs, which have no
					// voltage.
					case PifInMode.SwitchTempRange: s = PIF_FormatSwitchTempRange((short)pif.In.SwitchTempRange.Threshold); break;
				}
				SetPifText(port, s, false);
			}

			port.type = PifPortType.DI;
			for (port.index = 0; port.index < pif.InDig.Channel.Length; port.index++)
			{
				bool low = pif.InDig.Channel[port.index].LowActive;
				string s = "";
				switch ((PifInDigitalMode)PIF_GetMode(port, PifInDigitalMode.Off))
				{
					case PifInDigitalMode.Off: break;
					case PifInDigitalMode.SnapControl:
					case PifInDigitalMode.ResetPeakValleyHold:
					case PifInDigitalMode.TriggerEventGrabber: s = PIF_FormatDigitalIn(true, low); break;
					// Digital input: -1 makes both ranges print without a voltage threshold.
					case PifInDigitalMode.SwitchTempRange: s = PIF_FormatSwitchTempRange(-1); break;
					default: s = PIF_FormatDigitalIn(false, low); break;
				}
				SetPifText(port, s, false);
			}

			port.type = PifPortType.AO;
			for (port.index = 0; port.index < pif.Out.Channel.Length; port.index++)
			{
				PIFoutChannel ch = pif.Out.Channel[port.index];
				string s = "";
				switch ((PifOutMode)PIF_GetMode(port, PifOutMode.Off))
				{
					case PifOutMode.TTarget: s = PIF_FormatSlope(pif.Out.TTargetSlope, ch.Unit, null); break;
					case PifOutMode.TInt: s = PIF_FormatSlope(pif.Out.TIntSlope, ch.Unit, null); break;
					case PifOutMode.CenterPixel: s = PIF_FormatSlope(pif.Out.TCenterPixelSlope, ch.Unit, null); break;
					case PifOutMode.TObjX:
						int i = ch.MObjIndex;
						string unit = null, name = null;
						if (Objects.GetType(i) == MeasureType.MeasuringObject)
						{
							name = Objects.Meas[i].Name;
							unit = PIF_Mode2ToUnitString(Objects.Meas[i]);
						}
						else if (Objects.GetType(i) == MeasureType.CalculatedObject)
						{
							// Calculated objects are listed after the measure areas and one
							// separator row, so list index i maps to Calc[i - Meas.Length - 1];
							// with 3 areas, index 4 is Calc[0].
							name = Objects.Calc[i - Objects.Meas.Length - 1].Name;
							unit = PIF_Mode2ToUnitString(Objects.Calc[i - Objects.Meas.Length - 1]);
						}
						// Without a name the area is shown as "Area" with its one-based number; an
						// index that is neither kind of object leaves name and unit empty.
						s = (name == null || name.Length == 0 ? string.Format("{0} {1}", rm.GetString("Area"), i + 1) : name) + ": " + PIF_FormatSlope(ch.TObjSlope, ch.Unit, unit);
						break;
					case PifOutMode.FlagStatus:
						s = PIF_FormatDigitalOut(pif.Out.FlagOpen, ch.Unit, "FlagOpen") + ", " + PIF_FormatDigitalOut(pif.Out.FlagClosed, ch.Unit, "FlagClosed")
							+ ", " + PIF_FormatDigitalOut(pif.Out.FlagMoving, ch.Unit, "FlagMoving");
						break;
					case PifOutMode.FailSafe: s = PIF_FormatDigitalOut(pif.Out.FailSafeVoltage, ch.Unit, "FailSafe"); break;
					case PifOutMode.FrameSync: s = PIF_FormatDigitalOut(pif.Out.FrameSyncVoltage, ch.Unit, "FrameSync"); break;
					// Off and ExtComm channels get an empty description.
					case PifOutMode.Off:
					case PifOutMode.ExtComm: break;
					// All remaining modes show the levels for no alarm and alarm; a manual signal
					// name goes in front.
					default:
						s = PIF_FormatDigitalOut(ch.NoAlarmVoltage, ch.Unit, "NoAlarm") + ", " + PIF_FormatDigitalOut(ch.AlarmVoltage, ch.Unit, "Alarm");
						if (ch.ManualSigName != null && ch.ManualSigName.Length > 0)
							s = ch.ManualSigName + ": " + s;
						break;
				}
				SetPifText(port, s, ch.IsAutonomous);
			}

			port.type = PifPortType.DO;
			for (port.index = 0; port.index < pif.OutDig.Channel.Length; port.index++)
			{
				PIFoutDigitalChannel ch = pif.OutDig.Channel[port.index];
				string s = "";
				switch ((PifOutDigitalMode)PIF_GetMode(port, PifOutDigitalMode.Off))
				{
					case PifOutDigitalMode.Off:
					case PifOutDigitalMode.ExtComm: break;
					default:
						s = PIF_FormatDigitalOut(ch.LowActive);
						if (ch.ManualSigName != null && ch.ManualSigName.Length > 0)
							s = ch.ManualSigName + ": " + s;
						break;
				}
				SetPifText(port, s, ch.IsAutonomous);
			}

			port.type = PifPortType.FS;
			// Fail-safe channels show no description, only the autonomous mark.
			for (port.index = 0; port.index < pif.OutFS.Channel.Length; port.index++)
				SetPifText(port, "", pif.OutFS.Channel[port.index].IsAutonomous);

			Control digital = FindPifControl("label", "Text", new PifPort { type = PifPortType.Digital, index = 0 });
			// Without a digital line there is no count to show.
			if (digital != null)
			{
				int n = 0;
				foreach (MeasuringObject mo in Objects.Meas)
					if (mo.PifDigital) n++;
				// Counts the measure areas flagged to be sent over the digital PIF.
				digital.Text = string.Format("{0}: {1}", rm.GetString("Str_Pif_DigitalObjects"), n);
			}
		}

		private void SetPifText(PifPort port, string text, bool autonomous)
		{
			Control label = FindPifControl("label", "Text", port);
			if (label != null)
				label.Text = text;
			label = FindPifControl("label", "Autonomous", port);
			if (label != null)
				label.Text = autonomous ? "@" : "";
		}

		/// <summary>
		/// Both temperature ranges of the switch; Threshold -1 is a digital input (no voltage).
		/// </summary>
		private string PIF_FormatSwitchTempRange(short Threshold)
		{
			PIFSwitchTempRange str = Conf.Settings.PIF.In.SwitchTempRange;
			// TR1 is formatted with true and TR2 with false, joined by " / ".
			return PIF_FormatDigitalIn_TempRange(true, Threshold, str.TR1) + " / " + PIF_FormatDigitalIn_TempRange(false, Threshold, str.TR2);
		}

		/// <summary>
		/// The note column of a channel line: marked when the channel is beyond the device's ports.
		/// </summary>
		protected Label FillPif_ChannelNote(string indexedname, bool note)
		{
			Label label = new Label();
			label.Name = "labelPIF" + indexedname + "_Note";
			// "!" in red marks a channel beyond the device's ports; otherwise the column stays
			// empty.
			label.Text = note ? "!" : "";
			label.ForeColor = Color.Red;
			label.TextAlign = ContentAlignment.MiddleCenter;
			return label;
		}

		/// <summary>
		/// The digital (serial) PIF has no channels: one line with the setup of the objects it sends.
		/// </summary>
		protected void FillPifTable_Digital(string text)
		{
			// Without a selection the stored type decides; PifTypes maps the combo index to the
			// type.
			if ((comboBoxPIFType.SelectedIndex < 0 ? Conf.Settings.PIF.PifType : PifTypes[comboBoxPIFType.SelectedIndex]) != PifType.Digital)
				return;
			FillPifTableLine_Group(text, PifPortType.Digital, false, false);

			PifTableButtonData setupBtnData = new PifTableButtonData(PifPortType.Digital, 0, PifTableButtonData.DataType.Setup);
			Button setupBtn = CreatePifTableButton(rm.GetString("Str_Setup"), null, setupBtnData, true);
			Label descriptionLabel = new Label();
			descriptionLabel.Name = "labelPIF" + PifPortType.Digital.ToString() + "1_Text";
			descriptionLabel.TextAlign = ContentAlignment.MiddleLeft;

			Panel sectionPanel = new Panel();
			sectionPanel.Dock = DockStyle.Fill;
			// The Fill label comes first in the collection, so the Left-docked button is laid out
			// before it and the label takes only the remaining width.
			sectionPanel.Controls.AddRange(new Control[] { descriptionLabel, setupBtn });
			setupBtn.Dock = DockStyle.Left;
			setupBtn.Width = 70;
			descriptionLabel.Dock = DockStyle.Fill;

			tableLayoutPanelPifs.Controls.Add(sectionPanel);
			tableLayoutPanelPifs.RowStyles.Add(new RowStyle(SizeType.Absolute, StandardRowHeight_tlpPifs));
		}

		/// <summary>
		/// A function (mode) can be served by one port only: when DstPifPort has the mode just chosen
		/// on SrcPifPort, DstPifPort is switched off. Digital and analog modes match by name.
		/// </summary>
		protected void PIF_ConditionalDisableMode(PifPort SrcPifPort, PifPort DstPifPort)
		{
			if (SrcPifPort.type == DstPifPort.type && SrcPifPort.index == DstPifPort.index)
				return;
			ComboBox src = FindPifTableComboBox(SrcPifPort);
			ComboBox dst = FindPifTableComboBox(DstPifPort);
			if (src == null || dst == null)
				return;
			object srcMode = PIF_GetMode(src, null);
			object dstMode = PIF_GetMode(dst, null);
			// Compared by name because the two ports may use different mode enums, whose boxed
			// values never compare equal.
			if (srcMode != null && dstMode != null && srcMode.ToString() == dstMode.ToString())
				dst.SelectedIndex = 0;  // the first item of each list is Off
		}

		// Items of comboBoxPIFType: none, internal, stackable (numericUpDownPIFCount devices), digital, the device's (layout default).
		private static readonly PifType[] PifTypes = { PifType.None, PifType.Intern, PifType.Stackable, PifType.Digital, PifType.Automatic };

		/// <summary>The PIF table follows the chosen type; EarnSettings takes the type and count on OK / Apply.</summary>
		protected void SetPifType()
		{
			// Does nothing while the dialog is being filled or with no type selected.
			if (DontEnable_DuringFillDialog || comboBoxPIFType.SelectedIndex < 0)
				return;
			// The table is rebuilt without intermediate enabling; Enabling runs once on the
			// finished table.
			DontEnable = true;
			FillPIF();
			DontEnable = false;
			Enabling();
		}

		private void ConfigAlarmToPIF_OnPIFChannelsChanged(object sender, EventArgs e)
		{
			foreach (Control control in tableLayoutPanelAlarms.Controls)
			{
				if (control.Name.StartsWith("labelAlarmToPIF"))
					FillAlarmToPIFLabel((Label)control, (MeasuringAlarms)((EventData)control.Tag).data);
			}
			EnablingOKApply();
		}

		private void labelAlarmToPIF_Click(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			int alarmIndex;
			// A name without a numeric suffix gives index -1.
			if (!int.TryParse(label.Name.Substring("labelAlarmToPIF".Length), out alarmIndex))
				alarmIndex = -1;
			// The dialog opens just below the label's bottom-left corner.
			OpenAlarmToPIFDialog(label.PointToScreen(new Point(0, label.Height)), (MeasuringAlarms)((EventData)label.Tag).data, alarmIndex);
		}

		#endregion

		/// <summary>
		/// Same group rule as checkBoxGROUP_CheckedChanged: the value of an 'All' line goes to every
		/// visible, enabled line of its group.
		/// </summary>
		private void numericUpDownGROUP_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown selected = (NumericUpDown)sender;
			EventData data = (EventData)selected.Tag;
			// A control without group data, or with count 0, is an ordinary line and only triggers
			// Enabling.
			if (data != null && data.count != 0)
			{
				// Base name of the 'All' control without its index, e.g. "numericUpDownX12" gives
				// "numericUpDownX"; lines are that name plus start..start+count-1.
				string name = selected.Name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
				for (int i = data.start; i < data.count + data.start; i++)
				{
					Control[] controls = data.tableLayoutPanel.Controls.Find(name + i, false);
					// Only a unique match counts; lines hidden by size (0,0), invisible or
					// disabled keep their value.
					if (controls.Length == 1 && controls[0] is NumericUpDown && controls[0].Enabled && controls[0].Visible
						&& controls[0].Size != new Size(0, 0))
						SetNumericUpDown((NumericUpDown)controls[0], selected.Value);
				}
			}
			Enabling();
		}

		protected void AddMeasureArea(bool IsCalculated)
		{
			int index;
			// Held while the list is refilled and the new area selected, so Enabling runs once at
			// the end.
			DontEnable = true;
			if (IsCalculated)
			{
				Array.Resize<CalculatedObject>(ref Objects.Calc, Objects.Calc.Length + 1);
				Objects.Calc[Objects.Calc.Length - 1] = new CalculatedObject();
				// List index of the new calculated object: areas, separator, then Calc; with 3
				// areas and now 2 calculated objects this is 5.
				index = Objects.Meas.Length + Objects.Calc.Length;
			}
			else
			{
				// The new area takes the separator's row: references to calculated objects move down.
				index = Objects.Meas.Length;
				IncDecObjectIndices(index - 1, 0, index + 1, 1);
				// The new area takes index Meas.Length, the separator's old row, so a standard
				// object at or after it referred to the separator or a calculated object and moves
				// down by one.
				if (StandardMeasuringObject >= index)
					StandardMeasuringObject++;
				// Analog outputs that show an object by list index must follow the same shift, or
				// they would show the wrong calculated object.
				foreach (PIFoutChannel ch in Conf.Settings.PIF.Out.Channel)
					if (ch.Mode == PifOutMode.TObjX && ch.MObjIndex >= index)
						ch.MObjIndex++;

				Size res = ImagerFG.get_ResolutionIR(0);
				MeasuringObject mo = new MeasuringObject();
				mo.Mode = MeasureMode.UserRect;
				mo.MRect.X = res.Width / 2;
				mo.MRect.Y = res.Height / 2;
				// The rectangle starts at the image centre with a quarter of each side, e.g.
				// 640x480 gives 320,240 with size 160x120; Max keeps at least one pixel on tiny
				// sensors.
				mo.MRect.Width = Math.Max(1, res.Width / 4);
				mo.MRect.Height = Math.Max(1, res.Height / 4);
				// Appends the new area at the end of Meas.
				Array.Resize<MeasuringObject>(ref Objects.Meas, index + 1);
				Objects.Meas[index] = mo;
			}
			Conf.Measuring.ResetMatrix = true;
			FillControlsMeasureAreas(true);
			listBoxMeasureAreas.SelectedIndex = index;
			if (IsCalculated)
				FillCalculatedArea(index);
			else
				FillMeasureArea(index);
			DontEnable = false;
			Enabling();
		}

		/// <summary>
		/// Warns about a recording folder or temporary recording file folder that does not exist.
		/// </summary>
		protected void CheckPathes()
		{
			string tempDir = Path.GetDirectoryName(textBoxTempRecFile.Text);
			foreach (string path in new string[] { textBoxRecordingTemplatePath.Text, tempDir })
			{
				// Empty entries are skipped; each missing folder gets its own warning.
				if (path != null && path.Length > 0 && !Directory.Exists(path))
					MessageBox.Show(this, string.Format(rm.GetString("Err_TemplatePath"), path), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Shows what a recording's file name will look like: path, date subfolder, prefix_date_time.
		/// </summary>
		protected void CreateRecordingTemplateSample()
		{
			DateTime now = DateTime.Now;
			string[] subfolderFormats = { "", "yyyy-MM-dd", "yyyy-MM", "yyyy" };
			int i = comboBoxSubdirectory.SelectedIndex;
			string path = textBoxRecordingTemplatePath.Text;
			// Index 0 and indices beyond the list mean no date subfolder.
			if (i > 0 && i < subfolderFormats.Length)
				path = Path.Combine(path, now.ToString(subfolderFormats[i]));
			textBoxRecordingTemplateSample.Text = Path.Combine(path, textBoxRecordingTemplatePrefix.Text + "_" + now.ToString("yyyyMMdd_HHmmss") + ".ravi");
		}

		/// <summary>
		/// Bytes per second of a radiometric recording: 16 bit per IR pixel at the recording rate.
		/// </summary>
		protected void CalculateEstimatedFileSize()
		{
			Size res = ImagerFG.get_ResolutionIR(0);
			double framerate = ImagerFG.FramerateDevice;
			Reducing reducing = Conf.Recording.RecordingReducing;
			// A reduced rate is used only when it is positive and lower than the device rate.
			if (reducing.Mode != ReduceMode.Off && reducing.Framerate > 0 && reducing.Framerate < framerate)
				framerate = reducing.Framerate;
			// Two bytes per pixel at the effective rate, e.g. 640x480 at 50 Hz gives 30,720,000
			// bytes per second; the 2.0 makes the product double, so it cannot overflow int.
			labelEstimatedFileSize.Text = FormatFileSize(res.Width * res.Height * 2.0 * framerate, "Str_UnitSecond");
		}

		protected void FillPaletteComboboxes(ComboBox comboBox, string paletteFilename)
		{
			comboBox.Items.Clear();
			// Without palette files the combo box stays empty.
			if (Appl.PaletteFilenames == null)
				return;
			foreach (object file in Appl.PaletteFilenames)
			{
				comboBox.Items.Add(Path.GetFileNameWithoutExtension(file.ToString()));
				// Matched on the file name with extension, ignoring case; the list shows names
				// without it. Without a match nothing stays selected.
				if (string.Compare(Path.GetFileName(file.ToString()), paletteFilename, true) == 0)
					comboBox.SelectedIndex = comboBox.Items.Count - 1;
			}
		}

		/// <summary>
		/// Paints the palette from cold (left) to hot; er null is the main palette, else one of the
		/// extended colour ranges, of which PaletteExt shows the part ExtMin..ExtMax (percent).
		/// </summary>
		protected void PalettePaint(Graphics g, PictureBox pictureBox, ComboBox comboBox, ExtColorsRange er)
		{
			int palette = -1;
			if (er != null)
				palette = er == ExtColors.RangeHigh ? 1 : er == ExtColors.RangeMid ? 2 : 3;
			Color[] pal = ImagerFG.GetRGBPalette(0, palette);
			Rectangle rect = pictureBox.ClientRectangle;
			// An empty palette or a zero-width box only gets the background, which also keeps the
			// division by rect.Width below from seeing zero.
			if (pal == null || pal.Length == 0 || rect.Width <= 0)
			{
				g.FillRectangle(SystemBrushes.Control, rect);
				return;
			}
			int first = 0, count = pal.Length;
			if (er != null && er.Mode == ExtColorsMode.PaletteExt && er.ExtMax > er.ExtMin)
			{
				// Integer percent of the palette, e.g. 256 entries with ExtMin 20 and ExtMax 80
				// give first 51 and count 153; at least one entry is always shown.
				first = pal.Length * er.ExtMin / 100;
				count = Math.Max(1, pal.Length * (er.ExtMax - er.ExtMin) / 100);
			}
			for (int x = 0; x < rect.Width; x++)
			{
				// Keeps the index inside the palette when the percent range reaches or passes 100.
				int i = Math.Min(pal.Length - 1, first + x * count / rect.Width);
				using (Pen pen = new Pen(pal[i]))
					g.DrawLine(pen, rect.Left + x, rect.Top, rect.Left + x, rect.Bottom);
			}
		}

		#region Fill / Earn

		/// <summary>
		/// First: takes a working copy of the measure areas (written back by EarnDialog); the other
		/// sections are edited in Conf itself, as EarnPIF and EarnTTDiagramTable do.
		/// </summary>
		protected override void FillDialog(bool First)
		{
			DontEnable = true;
			// Also refills the working copy when none exists yet, not only on the first fill.
			if (First || Objects.Meas == null)
			{
				MeasuringSection m = Conf.Measuring;
				Objects.Meas = Array.ConvertAll(m.Objects, delegate(MeasuringObject o) { return new MeasuringObject(o); });
				Objects.Calc = Array.ConvertAll(m.CalcObjects, delegate(CalculatedObject o) { return new CalculatedObject(o); });
				StandardMeasuringObject = m.StandardMeasuringObject;
				HotSpotObject = m.HotSpotObject;
				ColdSpotObject = m.ColdSpotObject;
				ExtColors = Conf.Settings.ExtColors;
				TemperatureUnit = Appl.Settings.TemperatureUnit;
			}
			SetControlsLimits();
			comboBoxExtendedTempRange.SelectedIndex = (int)Conf.Main.ExtTempRangeMode;
			FillExtColors();
			FillOptics();
			FillTempRanges();
			FillVideoFormats();
			FillTimerEvents(0);
			FillControlsMeasureAreas(true);
			// An area page is filled only when at least one area exists.
			if (Objects.Meas.Length > 0)
			{
				listBoxMeasureAreas.SelectedIndex = 0;
				FillMeasureArea(0);
			}

			RecordingSection rec = Conf.Recording;
			textBoxRecordingTemplatePath.Text = rec.TemplatePath;
			textBoxRecordingTemplatePrefix.Text = rec.TemplatePrefix;
			// The combo items follow the order of TSnapshotSubfolderSelectionMode.
			comboBoxSubdirectory.SelectedIndex = (int)rec.currentTSnapshotSubfolderSelectionMode;
			textBoxTempRecFile.Text = rec.TempFilename;
			CreateRecordingTemplateSample();
			checkBoxAlarmWhilePlaying.Checked = Conf.Settings.Alarm.AlarmWhilePlaying;
			captureScreenControl.CaptureScreenConf = new CaptureScreenConfig(Conf.CaptureScreenConf);
			// Filling the resolution mode asks for a restart of the display: only a change by the user does.
			bool restart = Conf.ForceRestartDisplay;
			FillSettings();
			Conf.ForceRestartDisplay = restart;
			DontEnable = false;
		}

		protected override void EarnDialog()
		{
			// Only the selected area's controls are read back; the separator row reads nothing.
			switch (Objects.GetType(SelAreaIndex))
			{
				case MeasureType.MeasuringObject: EarnMeasureArea(SelAreaIndex); break;
				case MeasureType.CalculatedObject: EarnCalculatedArea(SelAreaIndex); break;
			}
			EarnTTDiagramTable();
			EarnAlarmTable();
			EarnPIF();
			EarnExtColors();

			MeasuringSection m = Conf.Measuring;
			m.Objects = Array.ConvertAll(Objects.Meas, delegate(MeasuringObject o) { return new MeasuringObject(o); });
			m.CalcObjects = Array.ConvertAll(Objects.Calc, delegate(CalculatedObject o) { return new CalculatedObject(o); });
			// Stored as short.
			m.StandardMeasuringObject = (short)StandardMeasuringObject;
			m.HotSpotObject = (short)HotSpotObject;
			m.ColdSpotObject = (short)ColdSpotObject;
			m.ResetMatrix = true;

			RecordingSection rec = Conf.Recording;
			rec.TemplatePath = textBoxRecordingTemplatePath.Text;
			rec.TemplatePrefix = textBoxRecordingTemplatePrefix.Text;
			// Without a selection the stored mode stays.
			if (comboBoxSubdirectory.SelectedIndex >= 0)
				rec.currentTSnapshotSubfolderSelectionMode = (TSnapshotSubfolderSelectionMode)comboBoxSubdirectory.SelectedIndex;
			rec.TempFilename = textBoxTempRecFile.Text;
			Conf.Settings.Alarm.AlarmWhilePlaying = checkBoxAlarmWhilePlaying.Checked;
			Conf.CaptureScreenConf = new CaptureScreenConfig(captureScreenControl.CaptureScreenConf);
			EarnSettings();

			// Raised only after every section has been written.
			raise_ConfigChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// After every change: the enabled states of the measure-area page and the tables, then OK/Apply
		/// (which applies at once with auto-apply).
		/// </summary>
		protected override void Enabling()
		{
			if (DontEnable || DontEnable_DuringFillDialog || Objects.Meas == null)
				return;
			// Blocks reentry from changes this method raises; finally clears it even when a step
			// throws.
			DontEnable = true;
			try
			{
				Enabling_TabPageMeasureAreas();
				EnableTTDiagramTable();
				EnableAlarmTable();
				EnablingOKApply();
			}
			finally
			{
				DontEnable = false;
			}
		}


		/// <summary>
		/// The controls EarnExtColors reads, from ExtColors (temperatures shown in the display unit).
		/// </summary>
		protected void FillExtColors()
		{
			LockEarnExtColors = true;
			FillExtColorsRange(ExtColors.RangeHigh, radioButtonMeasColorsRangeHighModeOff, radioButtonMeasColorsRangeHighModeCol,
				radioButtonMeasColorsRangeHighModePal, radioButtonMeasColorsRangeHighModePalExt, comboBoxMeasColorsRangeHighPal,
				doubleTrackbarMeasColorsRangeHigh, numericUpDownMeasColorsRangeHighAlpha);
			FillExtColorsRange(ExtColors.RangeMid, radioButtonMeasColorsRangeMidModeOff, radioButtonMeasColorsRangeMidModeCol,
				radioButtonMeasColorsRangeMidModePal, radioButtonMeasColorsRangeMidModePalExt, comboBoxMeasColorsRangeMidPal,
				doubleTrackbarMeasColorsRangeMid, numericUpDownMeasColorsRangeMidAlpha);
			FillExtColorsRange(ExtColors.RangeLow, radioButtonMeasColorsRangeLowModeOff, radioButtonMeasColorsRangeLowModeCol,
				radioButtonMeasColorsRangeLowModePal, radioButtonMeasColorsRangeLowModePalExt, comboBoxMeasColorsRangeLowPal,
				doubleTrackbarMeasColorsRangeLow, numericUpDownMeasColorsRangeLowAlpha);

			bool IsFahrenheit = (TemperatureUnit == DordeLio.Temperature.TUnit.Fahrenheit);
			// Thresholds are kept in Celsius and shown in Fahrenheit as C * 1.8 + 32, e.g. 100
			// gives 212.
			SetNumericUpDown(numericUpDownMeasColorsRange1, (decimal)(IsFahrenheit ? ExtColors.Threshold1 * 1.8 + 32.0 : ExtColors.Threshold1));
			SetNumericUpDown(numericUpDownMeasColorsRange2, (decimal)(IsFahrenheit ? ExtColors.Threshold2 * 1.8 + 32.0 : ExtColors.Threshold2));
			checkBoxMeasColorsRange1BindToHiAlarm.Checked = ExtColors.BindToHiAlarm;
			checkBoxMeasColorsRange2BindToLoAlarm.Checked = ExtColors.BindToLoAlarm;

			radioButtonPaletteFocusHighRange.Checked = ExtColors.Focus == 1;
			radioButtonPaletteFocusMidRange.Checked = ExtColors.Focus == 2;
			radioButtonPaletteFocusLowRange.Checked = ExtColors.Focus == 3;
			radioButtonPaletteFocusStandard.Checked = ExtColors.Focus == 0;
			LockEarnExtColors = false;
		}

		private void FillExtColorsRange(ExtColorsRange er, RadioButton off, RadioButton col, RadioButton pal, RadioButton palExt,
			ComboBox palettes, DoubleTrackbar.DoubleTrackbarControl limits, NumericUpDown alpha)
		{
			off.Checked = er.Mode == ExtColorsMode.Off;
			col.Checked = er.Mode == ExtColorsMode.Colors;
			pal.Checked = er.Mode == ExtColorsMode.Palette;
			palExt.Checked = er.Mode == ExtColorsMode.PaletteExt;
			FillPaletteComboboxes(palettes, er.PaletteFilename);
			limits.Value1 = er.ExtMin;
			limits.Value2 = er.ExtMax;
			// Shown as a percent of 1 - Alpha, e.g. Alpha 0.25 gives 75.
			SetNumericUpDown(alpha, (decimal)((1.0 - er.Alpha) * 100.0));
		}

		#endregion
	}
}
