/*
 * Event handlers for the measuring options form keep paired numeric limits ordered, keep the
 * temperature range and the video format consistent with each other, and grey out or reject combo
 * box entries that must not be chosen. Most handlers change a control or the configuration and
 * then call Enabling to refresh the form. Re-entrant updates are kept apart by the flags
 * LockComboBox, LockNumericUpDown, comboBoxTempRefSourceLock and DontEarnClippingFormatPosition.
 * Several combo boxes remember their last valid index in a field passed by ref, so that a rejected
 * choice can be reverted. Handlers for grouped buttons and check boxes find their siblings by name
 * and read the index range from the control's Tag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection.Emit;
using WeifenLuo.WinFormsUI.Docking;
using Guid = System.Guid;

namespace DordeLio
{
	///	<summary>
	///	Options
	///	</summary>
	public partial class FormMeasuring : FormImagerOptions
	{
		private void comboBoxPIFinDigitalMode_SelectedIndexChanged( object sender, EventArgs e )
		{
		}

		private void comboBoxPIFoutMode_SelectedIndexChanged( object sender, EventArgs e )
		{
		}

		private void comboBoxPIFFSMode_SelectedIndexChanged( object sender, EventArgs e )
		{
		}


		#region MEASURING

		private void numericUpDownMinInterval_ValueChanged( object sender, EventArgs e )
		{
			decimal value;
			// Keeps min ≤ max by raising max to min. Setting max raises its own ValueChanged,
			// which finds the pair equal, so neither handler sets the other again.
			if ( numericUpDownMinInterval.Value > numericUpDownMaxInterval.Value )
			{
				value = numericUpDownMinInterval.Value;
				numericUpDownMaxInterval.Value = value;
			}
			Enabling();
		}

		private void numericUpDownMaxInterval_ValueChanged( object sender, EventArgs e )
		{
			decimal value;
			// Mirror of the min handler: lowers min to max when max drops below it.
			if ( numericUpDownMaxInterval.Value < numericUpDownMinInterval.Value )
			{
				value = numericUpDownMaxInterval.Value;
				numericUpDownMinInterval.Value = value;
			}
			Enabling();
		}

		private void comboBoxOptics_SelectedIndexChanged( object sender, EventArgs e )
		{
			// The radial distortion mode is taken from the settings for the chosen optics' FOV and
			// id only while the optics group is enabled and calibration data exists. The
			// temperature ranges are refilled either way.
			if ( groupBoxOptics.Enabled && Cali != null )
			{
				ConfigCali.OpticsDef actual = Cali.Temperature.Optics[comboBoxOptics.SelectedIndex];
				comboBoxRadDistCorr.SelectedIndex = (int)
													(Conf.Settings.Get_RadialDistortionMode(
														actual.FOV, actual.OptId ));
			}
			FillTempRanges();
			Enabling();
		}

		private void tabControlMeasuring_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Enabling runs with auto-apply unchecked during a tab switch, and the user's checkbox
			// state is put back afterwards.
			bool autoStatus = checkBoxAutoApply.Checked;
			checkBoxAutoApply.Checked = false;
			Enabling();
			checkBoxAutoApply.Checked = autoStatus;
		}


		// СОГЛАСУЕМ ТЕКУЩИЙ РЕЖИМ ВИДЕО С ТЕМПЕРАТУРНЫМ ДИАПАЗОНОМ
		private int ValidateVideoFormat()
		{
			// Returns 0 only when it switched the video format and 1 in every other case. Other
			// cases are no selection, no framerates in the range, the current format already
			// matching, or no match found.
			int opticsIndex = comboBoxOptics.SelectedIndex;
			if ( opticsIndex < 0 )
				return 1;

			ConfigCali.OpticsDef eachOptics = Cali.Temperature.Optics[opticsIndex];
			//get selected temperature range from the list
			int srAdjIndex = comboBoxTempRange.SelectedIndex;
			if ( srAdjIndex < 0 )
				return 1;

			ConfigCali.TemperatureRange tempRange = eachOptics.TempRanges[srAdjIndex];
			ConfigCali.Framerate[] existingFramerates = tempRange.Framerates;
			if ( existingFramerates == null || existingFramerates.Length == 0 )
				return 1;

			//HOW MANY formats ARE THERE IN THE VIDEO SUBSYSTEM
			int NBVF = ImagerFG.GetVideoFormatCount();
			int num_ExistingFramerates = tempRange.Framerates.Length;
			// Only the first entry of a video configuration is compared, and only the low 16 bits
			// of its FR value, against the ushort framerates of the calibration range.
			VideoFormat[] cufo = ImagerFG.GetVideoConfig(ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat));

			if ( cufo != null )
			{
				for ( int k = 0; k < num_ExistingFramerates; k++ )
				{
					//текущий режим ФПС уже подходит
					if ( existingFramerates[k].FR == (ushort) ((int)cufo[0].FR & 0xFFFF) )
						return 1;
				}
			}

			//найди ПРИМЕНИМЫЙ РЕЖИМ FPS для текущего TempRange
			for ( int local_i = 0; local_i < num_ExistingFramerates; local_i++ )
			{
				for ( int global_i = 0; global_i < NBVF; global_i++ )
				{
					cufo = ImagerFG.GetVideoConfig(global_i);
					if ( cufo != null && tempRange.Framerates[local_i].FR == (ushort) ((int)cufo[0].FR & 0xFFFF) )
					{
						// SetVideoFormat returns the value stored back into the settings, so the
						// stored format follows the device.
						Conf.Settings.Videoformat = ImagerFG.SetVideoFormat(global_i);
						return 0;
					}
				}
			}

			return 1;
		}


		// СОГЛАСУЕМ ТЕМПЕРАТУРНЫЙ ДИАПАЗОН С ТЕКУЩИМ РЕЖИМОМ ВИДЕО
		private int ValidateTempRange()
		{
			ConfigCali.Framerate[] existingFramerates;
			ConfigCali.TemperatureRange tempRange;
			int local_i, global_i, idx;
			VideoFormat[] cufo;
			ConfigCali.OpticsDef eachOptics;

			int opticsIndex = comboBoxOptics.SelectedIndex;
			if ( opticsIndex < 0 )
				return 1;
			eachOptics = Cali.Temperature.Optics[opticsIndex];
			//get selected temperature range from the list
			int srAdjIndex = comboBoxTempRange.SelectedIndex;
			if ( srAdjIndex < 0 )
				return 1;
			//Алгоритм в краце
			// - находим tempRange выбранного оптического устройства 
			tempRange = eachOptics.TempRanges[srAdjIndex];
			existingFramerates = tempRange.Framerates;
			if ( existingFramerates == null || existingFramerates.Length == 0 )
				return 1;
			//HOW MANY formats ARE THERE LEFT IN THE VIDEO SUBSYSTEM
			ImagerFG.GetVideoFormatCount();  //  NBVF
			// НАЙДИ РАЗМЕР ВСПОМОГАТЕЛЬНОГО МАССИВА .FPS
			int num_ExistingFramerates = tempRange.Framerates.Length;

			int size_TempRanges = eachOptics.TempRanges.Length;
			if ( size_TempRanges == 0 )
				return 1;  // ДАЛЬШЕ ПРОДОЛЖАТЬ НЕ ИМЕЕТ СМЫСЛА!
			//сначала узнай - имеется ли у нас выбранный в данный момент режим
			// в выбранном диапазоне . Если да - сохрани и дальше не пр!
			cufo = ImagerFG.GetVideoConfig(comboBoxVideoFormats.SelectedIndex);
			if ( cufo != null )
			{
				//расположение элемента согласно текущему режиму ФПС
				for ( local_i = 0; local_i < num_ExistingFramerates; local_i++ )
				{
					if ( existingFramerates[local_i].FR == (ushort) ((int)cufo[0].FR & 0xFFFF) )
					{
						return 1;  //ВСЁ СОГЛАСОВАНО ...  НЕТ СМЫСЛА ИСКАТЬ ДАЛЬШЕ
					}
				}
				//Следует найти оптический канал (tempRange)...
				for ( global_i = 0; global_i < size_TempRanges; global_i++ )
				{
					tempRange = eachOptics.TempRanges[global_i];
					for ( idx = 0; idx < tempRange.Framerates.Length; idx++ )
					{
						if ( tempRange.Framerates[idx].FR == (ushort) ((int)cufo[0].FR & 0xFFFF) )
						{
							//НАШЛИ, ВСТАВЛЯЕМ !!!
							var res_range = new Range(tempRange.TempLo, tempRange.TempHi);
							try
							{
								// LockComboBox makes comboBoxTempRange_SelectedIndexChanged skip
								// its work, so this change does not call ValidateVideoFormat and
								// fight the format the user just picked. The finally block clears
								// the lock even if the lookup throws.
								LockComboBox = true;
								comboBoxTempRange.SelectedIndex = Cali.GetTempRangeIndex(Cali.GetOptics(opticsIndex), res_range);
							}
							finally
							{
								LockComboBox = false;
							}
							return 0;
						}
					}
				}
			}
			return 1;
		}

		private void comboBoxTempRange_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Skipped while ValidateTempRange sets the index itself. After a user change, the
			// video format is adapted first and the format list is refilled from that.
			if ( !LockComboBox )
			{
				ValidateVideoFormat();  //при изменении ComboBox-а темп.диаппазонов вызывать ф-ю ValidateVideoFormat ()
				FillVideoFormats();  //Retrieve the list of available video formats again.
				TempLimitsOfNumericUpDown();
				Enabling();
			}
		}

		/// <summary>
		/// Shared handler body; LastItemIndex is the caller's field for the last accepted index,
		/// and it is updated in place.
		/// </summary>
		private void comboBoxVideoFormats_SelectedIndexChanged( object sender, ref int LastItemIndex )
		{
			ComboBox cb = (ComboBox) sender;
			int theLastIndex;
			bool justChanged = true;

			theLastIndex = LastItemIndex;
			// When no temperature range was switched, an entry whose text starts with "[" (drawn
			// grey in comboBoxVideoFormats_DrawItem) or an empty selection is reverted to the last
			// accepted index.
			if ( ValidateTempRange() != 0 )
			{
				// если имя не указывает на true формат то сбросить
				if ( cb.SelectedIndex < 0 || cb.Items[cb.SelectedIndex].ToString().StartsWith( "[" ) )
				{
					cb.SelectedIndex = LastItemIndex;
					justChanged = false;
				}

				LastItemIndex = cb.SelectedIndex;
			}
			// появилась возможность узнать что произошла смена формата на более узкий
			if ( justChanged && CheckNarrowFormat( cb.SelectedIndex, theLastIndex ) )
			{
				LastItemIndex = theLastIndex;
				cb.SelectedIndex = theLastIndex;
			}

			FillClippedFormatPosition(cb.SelectedIndex);
			TempLimitsOfNumericUpDown();
			// The flag is raised only for the duration of Enabling and is cleared right after.
			DontEarnClippingFormatPosition = true;
			Enabling();
			DontEarnClippingFormatPosition = false;
		}

		private void comboBoxVideoFormats_SelectedIndexChanged( object sender, EventArgs e )
		{
			comboBoxVideoFormats_SelectedIndexChanged( sender, ref comboBoxVideoFormats_LastItemIndex );
		}

		// проверяет смену формата на более узкий
		private bool CheckNarrowFormat(int Index, int LastIndex)
		{
			VideoFormat[] cufo = ImagerFG.GetVideoConfig(Index);
			VideoFormat[] cufoLast = ImagerFG.GetVideoConfig(LastIndex);
			if ( cufo == null || cufo.Length == 0 || cufoLast == null || cufoLast.Length == 0 )
				return true;
			if ( cufo[0].H <= 8 && cufoLast[0].H > 8 )
			{
				using ( FormMessage msg = new FormMessage(rm, rm.GetString("Str_MsgAskSwitchNarrowFormat"),
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null, true,
					Appl.Messages.MsgAskSwitchNarrowFormat) )
				{
					// The first two buttons of the Yes/No/Cancel dialog get replacement texts from
					// the resource strings "Str_Keep" and "Str_Delete".
					msg.SetButtonTexts( new string[] { rm.GetString( "Str_Keep" ), rm.GetString( "Str_Delete" ) } );
					var dlgRes = msg.ShowMessage( this, true );
					switch ( dlgRes )
					{
						// Yes accepts the format and keeps the measuring objects. No deletes them
						// and then accepts. Any other result, such as Cancel or closing the
						// dialog, rejects the switch.
						case DialogResult.Yes:
							return false;
						case DialogResult.No:
							DeleteMObjects();
							break;
						default:
							return true;
					}
				}
			}
			return false;
		}

		private void comboBoxTempRefSource_SelectedIndexChanged(object sender, EventArgs e)
		{

			// The lock is held while the PIF port and the external probe flag are changed, and
			// released before Enabling.
			comboBoxTempRefSourceLock = true;
			var fillPif = false;
			PifPort pifPort = new PifPort();
			pifPort.type = PifPortType.DI;
			pifPort.index = 0;

			// The enum value is the selected index, so the combo box items must be in
			// TReferenceSource order.
			var tRefSource = (ConfigConf.TReferenceSource) comboBoxTempRefSource.SelectedIndex;


			// Choosing PIF puts digital input 0 into TRef mode. Leaving PIF frees that input (sets
			// Off) only if it is still in TRef mode, so another mode given to it is left alone.
			if ( tRefSource == ConfigConf.TReferenceSource.PIF )
			{
				PIF_SelectIndex(pifPort, ConfigConf.PifInMode.TRef);
			}
			else if ( (ConfigConf.PifInMode) PIF_GetMode(pifPort, ConfigConf.PifInMode.Off) == ConfigConf.PifInMode.TRef )
			{
				PIF_SelectIndex(pifPort, ConfigConf.PifInMode.Off);
			}
			// The PIF controls are rebuilt only when the external probe choice actually changes.
			// Their texts are filled after Enabling, because the flag is remembered in fillPif.
			if( UseExternalProbeForReferencing != (tRefSource == ConfigConf.TReferenceSource.ExtProbe ? true : false) )
			{
				UseExternalProbeForReferencing = (tRefSource == ConfigConf.TReferenceSource.ExtProbe ? true : false);
				FillPIF();
				fillPif = true;
			}
			
			comboBoxTempRefSourceLock = false;

			Enabling();

			if ( fillPif )
				FillPIFTexts();
		}

		private void comboBoxTempRefMObj_SelectedIndexChanged( object sender, EventArgs e )
		{
			comboBoxMObj_SelectedIndexChanged( sender, ref comboBoxTempRefMObj_LastItemIndex );
		}

		private void comboBoxTempRefMObj_DrawItem( object sender, DrawItemEventArgs e )
		{
			comboBoxMObj_DrawItem( sender, e );
		}

		private void comboBoxHistogramSourceMObj_DrawItem( object sender, DrawItemEventArgs e )
		{
			comboBoxMObj_DrawItem( sender, e );
		}

		private void comboBoxHistogramSourceMObj_SelectedIndexChanged( object sender, EventArgs e )
		{
			comboBoxMObj_SelectedIndexChanged( sender, ref comboBoxHistogramSourceMObj_LastItemIndex );
		}

		/// <summary>
		/// Item layout shared by the measuring object combo boxes: standard objects first, then one
		/// entry that is always disabled, then calculated objects. With 3 standard objects, index 3
		/// is grey and index 5 maps to CalcObjects[1].
		/// </summary>
		private void comboBoxMObj_DrawItem( object sender, DrawItemEventArgs e )
		{
			e.DrawBackground();
			int itemIndex = e.Index;
			if ( itemIndex >= 0 )
			{
				bool disabled;
				int numStdObjects = Conf.Measuring.Objects.Length;
				if ( itemIndex < numStdObjects )
				{
					// Objects in Distr mode are drawn grey because they cannot be chosen here.
					disabled = Conf.Measuring.Objects[itemIndex].Mode2 == ConfigConf.MeasureMode2.Distr;
				}
				else if ( itemIndex >= numStdObjects + 1 )
				{
					disabled = Conf.Measuring.CalcObjects[itemIndex - numStdObjects - 1].Mode2 == ConfigConf.CalcMode2.Distr;
				}
				else
				{
					disabled = true;
				}
				var bounds = (RectangleF) e.Bounds;
				Color color;
				if ( disabled )
				{
					color = SystemColors.GrayText;
				}
				else
				{
					color = e.ForeColor;
				}
				e.Graphics.DrawString( ((ComboBox) sender).Items[itemIndex].ToString(), e.Font, new SolidBrush( color ), bounds );
			}
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// Applies the same disabled rules as comboBoxMObj_DrawItem. A disabled pick is reverted to
		/// LastItemIndex, and an index of -1 is accepted and stored as is.
		/// </summary>
		private void comboBoxMObj_SelectedIndexChanged( object sender, ref int LastItemIndex )
		{
			int itemIndex, numStdObjects;
			ComboBox comboBox = (ComboBox) sender;
			
			itemIndex = comboBox.SelectedIndex;
			if ( itemIndex >= 0 )
			{
				numStdObjects = Conf.Measuring.Objects.Length;
				bool disabled;
				if ( itemIndex < numStdObjects )
				{
					disabled = Conf.Measuring.Objects[itemIndex].Mode2 == ConfigConf.MeasureMode2.Distr;
				}
				else if ( itemIndex == numStdObjects )
				{
					disabled = true;
				}
				else
				{
					disabled = Conf.Measuring.CalcObjects[itemIndex - numStdObjects - 1].Mode2 == ConfigConf.CalcMode2.Distr;
				}
				if ( disabled )
				{
					comboBox.SelectedIndex = LastItemIndex;
					Enabling();
				}
			}
			LastItemIndex = comboBox.SelectedIndex;
		}

		private void numericUpDownRecordingFramerate_ValueChanged( object sender, EventArgs e )
		{
			const int fpsMax = 100;
			const int minFac = 10;
			const int imageSkip = 2;
			const int framerateAdd = 1;

			decimal framerate, framerateDouble, minAvgTime, maxAvgTime, limitValue;
			framerate = numericUpDownRecordingFramerate.Value;
			// The averaging time is capped at 10 × floor(100 / framerate). For example, 25 fps
			// gives floor(4) × 10 = 40, and 0.5 fps gives 200 × 10 = 2000.
			framerateDouble = decimal.Floor( (decimal) fpsMax / framerate );
			maxAvgTime = (decimal) minFac * framerateDouble;

			if ( numericUpDownRecordingExtAvgTime.Value > maxAvgTime )
			{
				SetNumericUpDown( numericUpDownRecordingExtAvgTime, maxAvgTime );
			}
			limitValue = (decimal) imageSkip;
			// Above 2 fps the spinner steps by whole frames with no decimals. At 2 fps or below it
			// steps by 0.001 with three decimals, so fractional slow rates can be entered.
			if ( numericUpDownRecordingFramerate.Value > limitValue )
			{
				var uDbIncrement = (decimal) framerateAdd;
				numericUpDownRecordingFramerate.Increment = uDbIncrement;
				numericUpDownRecordingFramerate.DecimalPlaces = 0;
			}
			else
			{
				decimal increment = new decimal( 0.001 );
				numericUpDownRecordingFramerate.Increment = increment;
				numericUpDownRecordingFramerate.DecimalPlaces = 3;
			}
			Enabling();
		}

		private void numericUpDownRecordingExtAvgTime_ValueChanged( object sender, EventArgs e )
		{
			const int thousandTime = 1000;
			const int avgTimeMax = 1000 * 1000;
			var x = (decimal) thousandTime;
			// Inverse cap: the framerate is limited to floor(1,000,000 / avgTime) / 1000. For
			// example, an averaging time of 40 gives floor(25000) / 1000 = 25, and 3 gives 333333
			// / 1000 = 333.333.
			decimal y = (decimal) avgTimeMax / numericUpDownRecordingExtAvgTime.Value;
			var z = Math.Floor( y ) / x;
			if ( numericUpDownRecordingFramerate.Value > z )
			{
				SetNumericUpDown( numericUpDownRecordingFramerate, z );
			}
		}

		private void buttonMeasColorsRangeHighCol_Click( object sender, EventArgs e )
		{
			// Each colour button stores the dialog result into its range colour and repaints the
			// matching preview box.
			ExtColors.RangeHigh.Color = OpenColorDialog( ExtColors.RangeHigh.Color );
			pictureBoxMeasColorsRangeHigh.Invalidate();
			Enabling();
		}

		private void buttonMeasColorsRangeMidCol_Click( object sender, EventArgs e )
		{
			ExtColors.RangeMid.Color = OpenColorDialog( ExtColors.RangeMid.Color );
			pictureBoxMeasColorsRangeMid.Invalidate();
			Enabling();
		}

		private void buttonMeasColorsRangeLowCol_Click( object sender, EventArgs e )
		{
			ExtColors.RangeLow.Color = OpenColorDialog( ExtColors.RangeLow.Color );
			pictureBoxMeasColorsRangeLow.Invalidate();
			Enabling();
		}

		private void numericUpDownMeasColorsRange1_ValueChanged( object sender, EventArgs e )
		{
			decimal value;
			// Range1 is the upper bound and Range2 the lower one, so Range2 is pulled down to
			// Range1 when it would exceed it.
			if ( numericUpDownMeasColorsRange2.Value > numericUpDownMeasColorsRange1.Value )
			{
				value = numericUpDownMeasColorsRange1.Value;
				numericUpDownMeasColorsRange2.Value = value;
			}
			// When bound, the upper colour limit is copied into the high alarm control of the
			// standard measuring object, if that control exists.
			if ( checkBoxMeasColorsRange1BindToHiAlarm.Checked )
				if ( ControlExists( "numericUpDownTempAlarmHi", StandardMeasuringObject ) )
				{
					value = numericUpDownMeasColorsRange1.Value;
					SetValueToNumericUpDown("numericUpDownTempAlarmHi", StandardMeasuringObject, (double) value );
				}
			Enabling();
		}

		private void numericUpDownMeasColorsRange2_ValueChanged( object sender, EventArgs e )
		{
			decimal value;
			// Keeps Range1 ≥ Range2 by raising Range1, then copies the lower limit into the low
			// alarm control when bound.
			if ( numericUpDownMeasColorsRange1.Value < numericUpDownMeasColorsRange2.Value )
			{
				value = numericUpDownMeasColorsRange2.Value;
				numericUpDownMeasColorsRange1.Value = value;
			}
			if ( checkBoxMeasColorsRange2BindToLoAlarm.Checked )
				if ( ControlExists( "numericUpDownTempAlarmLo", StandardMeasuringObject ) )
				{
					value = numericUpDownMeasColorsRange2.Value;
					SetValueToNumericUpDown("numericUpDownTempAlarmLo", StandardMeasuringObject, (double) value );
				}
			Enabling();
		}

		private void checkBoxMeasColorsRangeBindToAlarm_CheckedChanged( object sender, EventArgs e )
		{
			decimal value;
			// Toggling either binding pushes both bound limits at once, so the alarms match the
			// colour ranges as soon as a binding is turned on.
			if ( checkBoxMeasColorsRange1BindToHiAlarm.Checked )
				if ( ControlExists( "numericUpDownTempAlarmHi", StandardMeasuringObject ) )
				{
					value = numericUpDownMeasColorsRange1.Value;
					SetValueToNumericUpDown("numericUpDownTempAlarmHi", StandardMeasuringObject, (double) value );
				}
			if ( checkBoxMeasColorsRange2BindToLoAlarm.Checked )
				if ( ControlExists( "numericUpDownTempAlarmLo", StandardMeasuringObject ) )
				{
					value = numericUpDownMeasColorsRange2.Value;
					SetValueToNumericUpDown("numericUpDownTempAlarmLo", StandardMeasuringObject, (double) value );
				}
		}

		private void checkBoxAlarmToPIF_Paint( object sender, PaintEventArgs e )
		{
			Graphics gr = e.Graphics;
			var checkBox = (CheckBox) sender;
			var name = checkBox.Name;

			// An unchecked box whose name starts with the 20-character prefix
			// "checkBoxAlarmToPIFAO" draws the single character after that prefix in grey.
			if ( checkBox.Checked == false && name.StartsWith( "checkBoxAlarmToPIFAO" ) )
			{
				name = name.Remove( 0, 20 ).Remove( 1 );
				var stringSize = TextRenderer.MeasureText(name, checkBox.Font);
				var checkBoxSize = checkBox.Size;

				// Subtraction binds tighter than >>, so each offset is (box size − text size) / 2.
				// For example, a width of 20 and a text width of 8 give 6.
				gr.DrawString( name, checkBox.Font, GrayBrush, checkBoxSize.Width - stringSize.Width >> 1,
					checkBoxSize.Height - stringSize.Height >> 1 );
			}
		}

		private void buttonPifTable_Click( object sender, EventArgs e )
		{
			if ( sender.GetType().ToString().Contains( "Button" ) )
			{
				// The Tag must hold PifTableButtonData, which names the port and whether the
				// button adds, removes or configures a channel.
				var buttonNameData = (PifTableButtonData) (((Button) sender).Tag);
				var name = ((Button) sender).Name;

				if ( name.StartsWith( "buttonPIF" ) )
				{
					switch ( buttonNameData.type )
					{
						case PifTableButtonData.DataType.Add:
							// Adding an FS channel is ignored once OutFS has any channel, so at
							// most one FS output channel is created from this button.
							if ( buttonNameData.pifport.type == PifPortType.FS && Conf.Settings.PIF.OutFS.Channel.Length > 0 )
								return;
							ChangePifChannelCount( buttonNameData.pifport.type, 1, true );
							break;
						case PifTableButtonData.DataType.Remove:
							ChangePifChannelCount( buttonNameData.pifport.type, -1, true );
							break;
						case PifTableButtonData.DataType.Setup:
							ExtendedConfigPif( buttonNameData.pifport );
							break;
					}
				}
			}
		}

		private void buttonColorGROUP_Click( object sender, EventArgs e )
		{
			if ( sender.GetType().ToString().Contains( "Button" ) )
			{
				Control[] controls;

				var selectedButton = (Button) sender;
				var buttonColor = selectedButton.BackColor;

				buttonColor = OpenColorDialog( buttonColor );
				selectedButton.BackColor = buttonColor;

				// The Tag holds EventData with the panel, the first index and the count of the
				// group. A count of 0 changes only the sender.
				var buttonNameData = (EventData) selectedButton.Tag;
				if ( buttonNameData.count != 0 )
				{
					var name = selectedButton.Name;
					// Trailing digits are stripped to get the group's base name. For example,
					// "buttonColor12" becomes "buttonColor", and with start 0 and count 4 the
					// members buttonColor0 to buttonColor3 are searched.
					if ( name.Length != 0 )
						while ( Char.IsDigit( name, name.Length - 1 ) )
						{
							name = name.Remove( name.Length - 1 );
							if ( name.Length == 0 )
								break;
						}

					for ( var i = buttonNameData.start; i < buttonNameData.count + buttonNameData.start; i++ )
					{
						controls = buttonNameData.tableLayoutPanel.Controls.Find( name + i, false );
						// Only a single, enabled, visible button of nonzero size in the same panel
						// takes the colour. Hidden or collapsed members keep theirs.
						if ( controls.Length == 1 && controls[0].GetType().ToString().Contains( "Button" ) && controls[0].Enabled &&
							 controls[0].Visible )
						{
							var clearSize = new Size( 0, 0 );
							if ( controls[0].Size != clearSize )
							{
								var color = selectedButton.BackColor;
								controls[0].BackColor = color;
							}
						}
					}
				}

				Enabling();
			}
		}

		private void checkBoxGROUP_CheckedChanged( object sender, EventArgs e )
		{
			if ( sender.GetType().ToString().Contains( "CheckBox" ) )
			{
				Control[] controls;

				var checkBoxSelected = (CheckBox) sender;
				var checkBoxState = checkBoxSelected.Checked;

				var buttonNameData = (EventData) checkBoxSelected.Tag;
				if ( buttonNameData.count != 0 )
				{
					// Same base-name scheme as buttonColorGROUP_Click. The sender's checked state
					// is copied to every enabled, visible group member of nonzero size.
					var name = checkBoxSelected.Name;
					if ( name.Length != 0 )
						while ( Char.IsDigit( name, name.Length - 1 ) )
						{
							name = name.Remove( name.Length - 1 );
							if ( name.Length == 0 )
								break;
						}

					for ( var i = buttonNameData.start; i < buttonNameData.count + buttonNameData.start; i++ )
					{
						controls = buttonNameData.tableLayoutPanel.Controls.Find( name + i, false );
						if ( controls.Length == 1 && controls[0].GetType().ToString().Contains( "CheckBox" ) && controls[0].Enabled &&
							 controls[0].Visible )
						{
							var clearSize = new Size( 0, 0 );
							if ( controls[0].Size != clearSize )
							{
								((CheckBox) controls[0]).Checked = checkBoxState;
							}
						}
					}
				}

				Enabling();
			}
		}

		private void timerAutoApply_Tick( object sender, EventArgs e )
		{
			// One-shot timer: it stops itself before acting. The Tag must hold a boxed int, and a
			// nonzero value also refills the measure area controls and the PIF texts.
			timerAutoApply.Enabled = false;
			Enabling();
			if ( (int) timerAutoApply.Tag != 0 )
			{
				FillControlsMeasureAreas(true);
				FillPIFTexts();
			}
		}

		private void radioButtonRotateUserDef_CheckedChanged(object sender, EventArgs e)
		{
			// The angle field is editable only while user-defined rotation is selected.
			numericUpDownRotateUserDef.Enabled = radioButtonRotateUserDef.Checked;
			ResetLSSlitDetector();
			radioButton_CheckedChanged_Delayed(sender, e);
		}

		private void buttonBrowseArrangeFilename_Click( object sender, EventArgs e )
		{
			BrowseArrangeFilename();
		}

		private void textBoxArrangeFilename_TextChanged( object sender, EventArgs e )
		{
			// Auto-apply starts only for an existing file whose extension is ".rea" in any letter
			// case. Other text changes do nothing.
			if ( File.Exists( textBoxArrangeFilename.Text ) && Path.GetExtension( textBoxArrangeFilename.Text ).ToLower() == ".rea" )
			{
			    StartTimerAutoApply();
			}
		}

		private void checkBoxArrangeUserDef_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void comboBoxZoomRectMObj_SelectedIndexChanged( object sender, EventArgs e )
		{
			GetZoomRect(false);
		}

		private void numericUpDownTempProfileMinRange_ValueChanged( object sender, EventArgs e )
		{
			// Changes made while LockNumericUpDown is set are ignored, so filling the controls
			// from code does not trigger ordering or Enabling.
			if ( !LockNumericUpDown )
			{
				decimal value;
				// SetNumericUpDown is used for the paired control here, unlike the interval pair
				// which assigns Value directly.
				if ( numericUpDownTempProfileMinRange.Value > numericUpDownTempProfileMaxRange.Value )
				{
					value = numericUpDownTempProfileMinRange.Value;
					this.SetNumericUpDown(numericUpDownTempProfileMaxRange, value);
				}
				Enabling();
			}
		}

		private void numericUpDownTempProfileMaxRange_ValueChanged( object sender, EventArgs e )
		{
			if ( !LockNumericUpDown )
			{
				decimal value;
				if ( numericUpDownTempProfileMinRange.Value > numericUpDownTempProfileMaxRange.Value )
				{
					value = numericUpDownTempProfileMaxRange.Value;
					this.SetNumericUpDown(numericUpDownTempProfileMinRange, value);
				}
				Enabling();
			}
		}

		private void numericUpDownRelTempsMin_ValueChanged( object sender, EventArgs e )
		{
			if ( !LockNumericUpDown )
			{
				decimal value;
				if ( numericUpDownRelTempsMin.Value > numericUpDownRelTempsMax.Value )
				{
					value = numericUpDownRelTempsMin.Value;
					this.SetNumericUpDown(numericUpDownRelTempsMax, value);
				}
				Enabling();
			}
		}

		private void numericUpDownRelTempsMax_ValueChanged( object sender, EventArgs e )
		{
			if ( !LockNumericUpDown )
			{
				decimal value;
				if ( numericUpDownRelTempsMin.Value > numericUpDownRelTempsMax.Value )
				{
					value = numericUpDownRelTempsMax.Value;
					this.SetNumericUpDown(numericUpDownRelTempsMin, value);
				}
				Enabling();
			}
		}

		private void numericUpDownTempRangeMin_ValueChanged( object sender, EventArgs e )
		{
			if ( !LockNumericUpDown )
			{
				// The minimum gap between the limits is 1 when TemprangeDecimal_CaliValue is 2 and
				// 4 otherwise. For example, with min 100, max 102 and a gap of 4, 100 > 98 holds
				// and max is raised to 104.
				double a = decimal.ToDouble(numericUpDownTempRangeMin.Value);
				double b = decimal.ToDouble(numericUpDownTempRangeMax.Value);
				float c;
				if ( ImagerFG.TemprangeDecimal_CaliValue == 2 )
					c = 1f;
				else
					c = 4f;
				if ( a > b - c )
					this.SetNumericUpDown(numericUpDownTempRangeMax, (decimal)(c + a));
			Enabling();
            }
		}

		private void numericUpDownTempRangeMax_ValueChanged( object sender, EventArgs e )
		{
			if ( !LockNumericUpDown )
			{
				double a = decimal.ToDouble(numericUpDownTempRangeMin.Value);
				double b = decimal.ToDouble(numericUpDownTempRangeMax.Value);
				float c;
				if ( ImagerFG.TemprangeDecimal_CaliValue == 2 )
					c = 1f;
				else
					c = 4f;
				// Mirror of the min handler: a max closer than the gap to min pushes min down to
				// max − gap. For example, with max 50, min 48 and a gap of 1, min becomes 49.
				if ( c + a > b )
					this.SetNumericUpDown(numericUpDownTempRangeMin, (decimal)(b - c));
				Enabling();
			}
		}

		private void checkBoxEnableExtendedTempRange_Changed( object sender, EventArgs e )
		{
			TempLimitsOfNumericUpDown();
			Enabling();
		}

		private void buttonAssignUncommittedDiagramRange_Click( object sender, EventArgs e )
		{
			// The exact type must be Button, so controls derived from Button are ignored.
			if (sender.GetType() != typeof(Button)) return;
			string name = ((Button)sender).Name;
			string s = "buttonAssignUncommittedRange";
			if ( name.StartsWith( s ) )
			{
				// The range number is the suffix after the prefix. For example,
				// "buttonAssignUncommittedRange3" assigns range 3, and a non-numeric suffix does
				// nothing.
				name = name.Remove( 0, s.Length );
				int num;
				if ( int.TryParse( name, out num ) )
				{
					AssignUncommittedDiagramRange( num );
				}
			}
		}

		private void buttonAlarmsConfig_Click( object sender, EventArgs e )
		{
			AlarmsConfiguration();
		}

		private void radioButtonTempRangeManual_CheckedChanged( object sender, EventArgs e )
		{
			// The temperature range is refilled only when manual mode is switched on, but Enabling
			// runs on both transitions.
			if (radioButtonTempRangeManual.Checked)
			{
		   	    FillTempRange();
		    }
			Enabling();
		}

		private void buttonTTDiagramMeasuringSettings_Click( object sender, EventArgs e )
		{
			DiagramMeasuringSettings();
		}

        private void buttonMASN_Click(object sender, EventArgs e)
        {
			// Every control in the panel is cast to Panel and matched by name. The clicked panel
			// toggles between ControlDark and Black, and all others are reset, so at most one is
			// black.
			foreach ( Panel panel in tableLayoutPanelMeasureAreaShowName.Controls )
			{
				if( panel.Name == ((Panel)sender).Name )
				{
					panel.BackColor = panel.BackColor == SystemColors.ControlDark ? Color.Black : SystemColors.ControlDark;
				}
				else
                {
					panel.BackColor = SystemColors.ControlDark;
				}
			}
			Enabling();
		}

        private void comboBoxVideoFormats_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			string s;
			if ( e.Index >= 0 )
			{
				s = comboBoxVideoFormats.Items[e.Index].ToString();
			}
			else
			{
				s = "---";
			}
			// Text before the first "|" is drawn at the item's left edge and text after it at
			// TextWidthIR pixels in, giving two columns. "A|B" draws "A" and "B". A "|" at
			// position 0 or none at all draws the whole string in one column.
			int num = s.IndexOf("|");
			// Entries starting with "[" and the empty selection ("---") are drawn grey, matching
			// the entries rejected in the selection handler.
			Brush brush = new SolidBrush( (e.Index >= 0 && !((ComboBox) sender).Items[e.Index].ToString().StartsWith( "[" )) ? e.ForeColor : SystemColors.GrayText );
			if ( num > 0 )
			{
				var rectangleF1 = (RectangleF) e.Bounds;
				e.Graphics.DrawString( s.Substring( 0, num ), e.Font, brush, rectangleF1 );
				Rectangle bounds = e.Bounds;
				Rectangle bounds2 = e.Bounds;
				Rectangle bounds3 = e.Bounds;
				Rectangle bounds4 = e.Bounds;
				var rectangleF2 = new RectangleF(bounds4.Left + TextWidthIR, bounds3.Top, bounds2.Width - TextWidthIR,
					bounds.Height);
				num++;
				e.Graphics.DrawString( s.Substring( num, s.Length - num ), e.Font, brush, rectangleF2 );
			}
			else if ( s.Length > 0 )
			{
				var rectangleF3 = (RectangleF) e.Bounds;
				e.Graphics.DrawString( s, e.Font, brush, rectangleF3 );
			}
			e.DrawFocusRectangle();
		}

		private void comboBoxDisplayReduceMode_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if ( e.Index >= 0 )
			{
				// Item 1 is shown grey while the visible stream is active and skipping with the
				// visible camera is not enabled.
				if ( ImagerFG.VisibleStream && e.Index == 1 && !EnableSkipWithVisCam )
				{
					var color = SystemColors.GrayText;
					var rectangleF = (RectangleF) e.Bounds;
					e.Graphics.DrawString( ((ComboBox) sender).Items[e.Index].ToString(), e.Font, new SolidBrush( color ), rectangleF );
				}
				else
				{
					var color = e.ForeColor;
					var rectangleF = (RectangleF) e.Bounds;
					e.Graphics.DrawString( ((ComboBox) sender).Items[e.Index].ToString(), e.Font, new SolidBrush( color ), rectangleF );
				}
			}
			e.DrawFocusRectangle();
		}

		private void groupBoxApplicationTitle_Enter( object sender, EventArgs e )
		{
		}

		private void comboBoxDisplayReduceMode_SelectedIndexChanged( object sender, EventArgs e )
		{
			// The same rule as the drawing code: picking item 1 under those conditions reverts to
			// the last accepted index, which is then stored for the next change.
			if ( ImagerFG.VisibleStream && ((ComboBox) sender).SelectedIndex == 1 && !EnableSkipWithVisCam )
			{
				((ComboBox) sender).SelectedIndex = comboBoxDisplayReduceMode_LastItemIndex;
			}
			comboBoxDisplayReduceMode_LastItemIndex = ((ComboBox) sender).SelectedIndex;
			Enabling();
		}

		#endregion

	}
}
