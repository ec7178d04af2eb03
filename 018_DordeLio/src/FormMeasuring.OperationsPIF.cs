/*
 * Turns measuring and calculated object settings into display text and drives the PIF page of the
 * measuring form. Operand lists use one index space: measuring objects first, then one separator
 * slot, then calculated objects. Both OperationText overloads, the operand combo handlers and the
 * owner-draw code all rely on that layout. PIF mode combos are looked up by name inside
 * tableLayoutPanelPifs. FillPIF loads their items with PIF_AddItems and selects the configured
 * modes, while EarnPIF and UpdateAutonomousStates read the selections back. The remaining helpers
 * format unit, slope and threshold strings for the PIF texts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DordeLio.ConfigConf;

namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions
	{
		/// <summary>
		///  Returns a textual represantation of a calculated objects operation.
		///  Needs the list of measuring objects as well.
		/// </summary>
		/// <param name="CObj">Object to generate text for.</param>
		/// <param name="Meas">List of measuring objects to dereference the operands.</param>
		public static String OperationText(ConfigConf.CalculatedObject CObj, ConfigConf.MeasuringObject[] Meas, ConfigConf.CalculatedObject[] Calc, System.Resources.ResourceManager rm)
		{
			int x;
			short[] operand;
			int len;
			short operand0;
			short operand1;
			int m;
			int n;
			short operand_1_3;
			int indx;
			int list_indx;
			int lc;
			string opText0;
			string opText1;
			operand = CObj.Operands;

			// No operand array means there is nothing to describe, so the method returns before
			// the resource manager is used.
			if (operand == null)
			{
				return "";
			}

			len = operand.Length;

			// A negative value in either of the first two operand slots marks an unset operand,
			// and the whole text is then empty.
			if (len >= 1)
			{
				operand0 = operand[0];

				if (operand0 < 0)
				{
					return "";
				}
			}

			if (len >= 2)
			{
				operand1 = operand[1];

				if (operand1 < 0)
				{
					return "";
				}
			}
			
			// Without measuring objects no operand can be resolved, so a null or empty Meas gives
			// an empty string even for modes whose text takes no operand.
			if (Meas != null)
			{
				m = Meas.Length;
				if (Meas.Length != 0)
				{
					// OpText is a static buffer shared by every call and every form instance. It
					// is created on first use and only ever grown, so it can be longer than this
					// object's operand list, and a slot this call does not write keeps the text
					// left by an earlier call.
					if (FormMeasuring.OpText == null)
					{
						FormMeasuring.OpText = new string[operand.Length];
					}
					else
					{
						len = operand.Length;
					}

					if (FormMeasuring.OpText.Length < len)
					{
						Array.Resize<String>(ref FormMeasuring.OpText, len);
					}

					// Calc may be null; lc is then 0, and every index past the measuring objects
					// resolves to empty text.
					if (Calc != null)
					{
						lc = Calc.Length;
					}
					else
					{
						lc = 0;
					}
					indx = 0;

					if (0 < operand.Length)
					{
						do
						{
							operand_1_3 = operand[indx];
							// A negative operand in a slot beyond the first two is skipped here
							// rather than rejected.
							if (operand_1_3 >= 0)
							{
								// Example with three measuring objects: operand 2 names Meas[2],
								// operand 3 is the separator, and operand 5 gives n 2 and names
								// Calc[1].
								if(operand_1_3 < m)
								{
									list_indx = (int)operand_1_3;
									MeasuringObject measObj = Meas[list_indx];
									FormMeasuring.OpText[indx] = measObj.Name;
								}
								else
								{
									// n is the calculated-object position counted from the first
									// index past the measuring objects. As in the instance
									// overload, n 0 is the separator and yields empty text, and
									// n 1 resolves to Calc[0].
									n = operand_1_3 - m;
									if (n > 0 && n <= lc)
									{
										x = n - 1;
										x = (x > 0 ? x : 0);
										list_indx = x;
										CalculatedObject calcObj = Calc[list_indx];
										FormMeasuring.OpText[indx] = calcObj.Name;

									}
									else
									{
										FormMeasuring.OpText[indx] = "";
									}
								}
							}
							indx++;
						} while (indx < operand.Length);
					}

					// Missing operand names show as "[...]" so a half-configured operation still
					// formats. Sep2 and unknown modes fall through to the "Off" text.
					switch (CObj.Operation)
					{
						case ConfigConf.CalcOperation.Diff:
							if (FormMeasuring.OpText.Length > 1 && FormMeasuring.OpText[1] != null)
							{
								opText1 = FormMeasuring.OpText[1];
							}
							else
							{
								opText1 = "[...]";
							}
							if (FormMeasuring.OpText.Length > 0 && FormMeasuring.OpText[0] != null)
							{
								opText0 = FormMeasuring.OpText[0];
							}
							else
							{
								opText0 = "[...]";
							}
							// Diff and AbsDiff pass both names to the resource format in operand
							// order.
							return String.Format(rm.GetString("Str_CalcOperationDiff"), opText0, opText1);

						case ConfigConf.CalcOperation.AbsDiff:
							if (FormMeasuring.OpText.Length > 1 && FormMeasuring.OpText[1] != null)
							{
								opText1 = FormMeasuring.OpText[1];
							}
							else
							{
								opText1 = "[...]";
							}
							if (FormMeasuring.OpText.Length > 0 && FormMeasuring.OpText[0] != null)
							{
								opText0 = FormMeasuring.OpText[0];
							}
							else
							{
								opText0 = "[...]";
							}
							return String.Format(rm.GetString("Str_CalcOperationAbsDiff"), opText0, opText1);

						case ConfigConf.CalcOperation.Sep2:
							break;

						case ConfigConf.CalcOperation.PPAvg:
							// The PP modes use only the first operand's name.
							if (0 < FormMeasuring.OpText.Length && FormMeasuring.OpText[0] != null)
							{
								opText0 = OpText[0];
							}
							else
							{
								opText0 = "[...]";
							}
							return String.Format(rm.GetString("Str_CalcOperationPPAvg"), opText0);

						case ConfigConf.CalcOperation.PPPeakHold:
							if (0 < FormMeasuring.OpText.Length && FormMeasuring.OpText[0] != null)
							{
								opText0 = OpText[0];
							}
							else
							{
								opText0 = "[...]";
							}
							return String.Format(rm.GetString("Str_CalcOperationPPPeakHold"), opText0);

						case ConfigConf.CalcOperation.PPValleyHold:
							if (0 < FormMeasuring.OpText.Length && FormMeasuring.OpText[0] != null)
							{
								opText0 = OpText[0];
							}
							else
							{
								opText0 = "[...]";
							}
							return String.Format(rm.GetString("Str_CalcOperationPPValleyHold"), opText0);

						case ConfigConf.CalcOperation.PPAdvPeakHold:
							if (0 < FormMeasuring.OpText.Length && FormMeasuring.OpText[0] != null)
							{
								opText0 = OpText[0];
							}
							else
							{
								opText0 = "[...]";
							}
							return String.Format(rm.GetString("Str_CalcOperationPPAdvPeakHold"), opText0);

						case ConfigConf.CalcOperation.PPAdvValleyHold:
							if (0 < FormMeasuring.OpText.Length && FormMeasuring.OpText[0] != null)
							{
								opText0 = OpText[0];
							}
							else
							{
								opText0 = "[...]";
							}
							return String.Format(rm.GetString("Str_CalcOperationPPAdvValleyHold"), opText0);
					}

					return rm.GetString("Str_CalcOperationOff");
				}
			}

			return "";
		}

		/// <summary>
		/// Returns a textual representation of the operation of
		/// the measuring or calculated object at the given index.
		/// The index is relative to the convolved array of measuring
		/// and calculate objects (called MeasArea in PIF).
		/// </summary>
		/// <param name="index">Index of the item to get a textual representation for</param>
		/// <returns>Textual representation of the operation of the item</returns>
		protected string OperationText(int index)
		{
			// Objects is copied to a local here, but the Super loop below reads the property again
			// on every pass.
			ConfigConf.MeasuringObjects objects = Objects; //local copy
			ConfigConf.MeasuringObject[] meas = objects.Meas;
			ConfigConf.CalculatedObject[] calc = objects.Calc;

			int idx;
			// Both arrays must exist even for a measuring index; otherwise the result is empty.
			if (meas != null && calc != null)
			{
				int len = meas.Length;
				ConfigConf.MeasuringObject mo;
				int[] sa;

				// Only measuring objects in Super mode get text in this branch. Any other
				// measuring index, or the separator at len, falls through to a negative idx and
				// returns empty.
				if (index < len)
				{
					mo = meas[index];

					if (mo.Mode == ConfigConf.MeasureMode.Super)
					{
						sa = mo.Super.Areas;

						if (sa != null)
						{
							string aunit = "";

							idx = 0;

							if (0 < sa.Length)
							{
								do
								{
									ConfigConf.MeasuringObject[] objectMeas = objects.Meas;
									// Area entries are indices into Meas; entries at or beyond its
									// length are skipped.
									int measObjIdx = objectMeas[index].Super.Areas[idx];
									if (measObjIdx < objectMeas.Length)
									{
										// Names are joined as ", ": a space goes before every name
										// after the first entry, and a comma after every name that
										// is not from the last entry. Example: areas {0, 2} naming
										// A and C give Super(A, C).
										if (idx != 0)
										{
											aunit += " ";
										}

										aunit = aunit + Objects.Meas[measObjIdx].Name;
										if (idx < Objects.Meas[index].Super.Areas.Length - 1)
										{
											aunit += ",";
										}
									}
									idx++;
									objects = Objects;
								} while (idx < objects.Meas[index].Super.Areas.Length);
							}

							return String.Format("Super({0})", aunit);
						}
					}
				}

				// Example with four measuring objects: index 6 gives idx 1 and the text of
				// Calc[1], while index 4, the separator, gives -1.
				idx = index - len - 1;
				if (idx >= 0)
				{
					if (idx < calc.Length)
					{
						// This hands off to the static overload with the form's resource manager,
						// so calculated operands are shown by name.
						return OperationText(calc[idx], meas, calc, rm);
					}
				}
			}

			return "";
		}

		/// <summary>
		/// Any change of the operation combo is passed straight to OperationChanged.
		/// </summary>
		protected void comboBoxOperation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OperationChanged();
		}

		protected void comboBoxOperand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			var sValue = (ComboBox)sender;
			int newOperand;
			int oldOperand;
			int operandIdx;
			int listIdx;
			int measLength;
			bool isValid;
			bool isEqual = false;
			bool isOldMeas = false;
			bool isNewMeas = false;
			bool oldSecondary = false;
			bool newSecondary = false;
			ConfigConf.MeasuringObjects objects;
			ConfigConf.MeasuringObject[] meas;

			// SelectedIndex -1 means no selection. The handler sets that value itself when it
			// rejects a choice, and the re-raised event ends here.
			newOperand = sValue.SelectedIndex;
			if (newOperand < 0)
			{
				return;
			}

			// Only the two operand combos are handled, and which one raised the event decides the
			// rule that applies.
			if (comboBoxOperands[0].Equals(sValue))
			{
				operandIdx = 0;
			}
			else if (comboBoxOperands[1].Equals(sValue))
			{
				operandIdx = 1;
			}
			else
			{
				return;
			}

			oldOperand = -1;
			listIdx = -1;
			objects = Objects;
			meas = objects.Meas;
			measLength = meas.Length;

			// Items follow the combined layout: 0 to measLength-1 are measuring objects,
			// measLength is the separator, and higher items are calculated objects at item -
			// measLength - 1.
			if (operandIdx == 1)
			{
				// The second operand must share the SecondaryObject flag of the first combo's
				// current selection. With nothing or the separator selected there, that flag
				// counts as false.
				oldOperand = comboBoxOperands[0].SelectedIndex;
				if (oldOperand > measLength)
				{
					oldOperand = oldOperand - measLength - 1;
					oldSecondary = objects.Calc[oldOperand].SecondaryObject;
				}
				else if (oldOperand >= 0 && oldOperand < measLength)
				{
					oldSecondary = meas[oldOperand].SecondaryObject;
					isOldMeas = true;
				}

				// Example with measLength 3: item 5 maps to Calc[1], and item 3 is the separator
				// and sets isEqual.
				listIdx = newOperand;
				if (newOperand > measLength)
				{
					listIdx = newOperand - measLength - 1;
					newSecondary = objects.Calc[listIdx].SecondaryObject;
				}
				else if (newOperand < measLength)
				{
					newSecondary = meas[newOperand].SecondaryObject;
					isNewMeas = true;
				}
				else
				{
					isEqual = true;
				}

				isValid = !isEqual && oldSecondary == newSecondary;
			}
			else
			{
				// The first operand accepts any item except the separator. isEqual stays false
				// here, so picking the separator in this combo clears the selection.
				isValid = newOperand != measLength;
			}

			if (isValid)
			{
				// From here oldOperand and listIdx hold array positions, inside Meas or Calc as
				// isOldMeas and isNewMeas tell.
				if (oldOperand > 0 && listIdx > 0)
				{
					bool useSecondary;
					if (isOldMeas)
					{
						useSecondary = meas[oldOperand].SecondaryObject;
					}
					else
					{
						useSecondary = objects.Calc[oldOperand].SecondaryObject;
					}

					if (isNewMeas)
					{
						meas[listIdx].SecondaryObject = useSecondary;
					}
					else
					{
						objects.Calc[listIdx].SecondaryObject = useSecondary;
					}
				}

				// Tag keeps the last accepted item index so that a later separator pick can return
				// to it.
				sValue.Tag = sValue.SelectedIndex;

				// OperandChanged runs only for accepted selections.
				OperandChanged((ComboBox)sender);
				return;
			}

			// Picking the separator restores the previous choice from Tag, or no selection when none
			// was valid before; a flag mismatch clears the selection instead.
			if (isEqual)
			{
				// Assigning SelectedIndex raises this handler again: a restored Tag item is
				// checked once more, and -1 returns at the top.
				sValue.SelectedIndex = (sValue.Tag != null) ? (int)sValue.Tag : -1;
			}
			else
			{
				sValue.SelectedIndex = -1;
			}
		}

		protected void comboBoxOperand_OnDrawItem(object sender, DrawItemEventArgs e)
		{
			// A negative e.Index draws nothing.
			if (e.Index >= 0)
			{
				var sValue = (ComboBox)sender;
				var textBrush = System.Drawing.SystemBrushes.ControlText;
				string itemText;
				Brush brush;

				if (comboBoxOperands[0].Equals(sValue))
				{
					itemText = sValue.Items[e.Index].ToString();
					// In the first combo every item except the separator gets the normal
					// background and item colour. The separator at index Meas.Length is drawn in
					// plain control text without a background, so it never looks selected.
					if (e.Index != Objects.Meas.Length)
					{
						e.DrawBackground();
						e.Graphics.DrawString(itemText, e.Font, new SolidBrush(e.ForeColor), e.Bounds);
					}
					else
					{
						e.Graphics.DrawString(itemText, e.Font, textBrush, e.Bounds);
					}
				}
				else if (comboBoxOperands[1].Equals(sValue))
				{
					bool secondaryObject;
					bool secondaryObject1 = false;
					int firstOperandSelected = comboBoxOperands[0].SelectedIndex;
					ConfigConf.MeasuringObjects objects = Objects;
					ConfigConf.MeasuringObject[] meas = objects.Meas;
					int measLength = meas.Length;

					// The first combo's selection decides which flag the second combo allows; as
					// in the change handler, no selection or the separator counts as false.
					if (firstOperandSelected > measLength)
					{
						secondaryObject1 = objects.Calc[firstOperandSelected - measLength - 1].SecondaryObject;
					}
					else if (firstOperandSelected >= 0 && firstOperandSelected < measLength)
					{
						secondaryObject1 = meas[firstOperandSelected].SecondaryObject;
					}

					int operandIdx = e.Index;
					objects = Objects;
					meas = objects.Meas;
					measLength = meas.Length;

					if (operandIdx > measLength)
					{
						secondaryObject = objects.Calc[operandIdx - measLength - 1].SecondaryObject;
					}
					else if (operandIdx < measLength)
					{
						secondaryObject = meas[operandIdx].SecondaryObject;
					}
					else
					{
						// The separator item is drawn as plain text without a background.
						itemText = sValue.Items[e.Index].ToString();
						e.Graphics.DrawString(itemText, e.Font, textBrush, e.Bounds);
						return;
					}

					// Items whose SecondaryObject flag differs from the first operand's are greyed
					// and get no highlight, matching the items the change handler rejects.
					if (secondaryObject1 == secondaryObject)
					{
						e.DrawBackground();
					}

					if (secondaryObject1 == secondaryObject)
					{
						brush = new SolidBrush(e.ForeColor);
					}
					else
					{
						brush = SystemBrushes.GrayText;
					}

					itemText = sValue.Items[e.Index].ToString();
					e.Graphics.DrawString(itemText, e.Font, brush, e.Bounds);
				}
			}
		}

		/// <summary>
		/// Removes an item from an array.
		/// </summary>
		/// <typeparam name="T">Type of the array items</typeparam>
		/// <param name="array">Reference to the array</param>
		/// <param name="pos">Position of the item to remove</param>
		protected void RemoveObjectAt<T>(ref T[] array, ref int pos)
		{
			int index;
			T[] list = array;
			int listLength = list.Length;
			int localVar1;
			localVar1 = listLength - 1;
			index = pos;
			// Items after pos shift down one place, then the array shrinks by one. Removing the
			// last item moves pos back instead, so it still names an existing item. Example: with
			// length 3, pos 2 gives length 2 and pos 1, while pos 0 copies items 1 and 2 down.
			// Removing the only item leaves pos at -1.
			if (index < localVar1)
			{
				Array.Copy(list, index + 1, list, index, listLength - index - 1);
			}
			else
			{
				pos = index - 1;
			}
			// Array.Resize assigns the new array through ref, so the caller sees it. An empty
			// input gives size -1, which Array.Resize rejects with an exception.
			Array.Resize<T>(ref array, localVar1);
		}

		protected void EarnPIF()
		{
			// While LockEarnPIF is set, nothing is read back and the configuration stays as it is.
			if (this.LockEarnPIF == false)
			{
				// One PifPort is reused for every group: its type selects the combo group and its
				// index walks that group's config channels, so the configured channel count sets
				// how many combos are read.
				PifPort port = new PifPort();

				DordeLio.ConfigConf.PIFinChannel[] list5 = Conf.Settings.PIF.In.Channel;
				port.type = PifPortType.AI;
				port.index = 0;
				while (port.index < list5.Length)
				{
					// Each result is cast to the mode enum of its channel group, and the group's
					// Off value is passed along with the port.
					list5[port.index].Mode = (DordeLio.ConfigConf.PifInMode)this.PIF_GetMode(port, (object)DordeLio.ConfigConf.PifInMode.Off);
					port.index++;
				}

				PIFinDigitalChannel[] _InDig = Conf.Settings.PIF.InDig.Channel;
				port.type = PifPortType.DI;
				port.index = 0;
				while (port.index < _InDig.Length)
				{
					_InDig[port.index].Mode = (DordeLio.ConfigConf.PifInDigitalMode)this.PIF_GetMode(port, (object)DordeLio.ConfigConf.PifInDigitalMode.Off);
					port.index++;
				}

				PIFoutChannel[] _Out = Conf.Settings.PIF.Out.Channel;
				port.type = PifPortType.AO;
				port.index = 0;
				while (port.index < _Out.Length)
				{
					_Out[port.index].Mode = (DordeLio.ConfigConf.PifOutMode)this.PIF_GetMode(port, (object)DordeLio.ConfigConf.PifOutMode.Off);
					port.index++;
				}

				PIFoutDigitalChannel[] _OutDig = Conf.Settings.PIF.OutDig.Channel;
				port.type = PifPortType.DO;
				port.index = 0;
				while (port.index < _OutDig.Length)
				{
					_OutDig[port.index].Mode = (DordeLio.ConfigConf.PifOutDigitalMode)this.PIF_GetMode(port, (object)DordeLio.ConfigConf.PifOutDigitalMode.Off);
					port.index++;
				}

				PIFoutFSChannel[] _OutFS = Conf.Settings.PIF.OutFS.Channel;
				port.type = PifPortType.FS;
				port.index = 0;
				while (port.index < _OutFS.Length)
				{
					_OutFS[port.index].Mode = (DordeLio.ConfigConf.PifOutFSMode)this.PIF_GetMode(port, (object)DordeLio.ConfigConf.PifOutFSMode.Off);
					port.index++;
				}
			}
		}

		protected void FillPIF()
		{
			// Merged devices get no flag control, flag status or frame sync modes.
			bool notMerged = !this.ImagerFG.IsMergedDevice;

			bool DontEnable = this.DontEnable_DuringFillDialog;

			// && binds tighter than ||, so this is true for revision 3400 or for a revision inside
			// either of the two ranges.
			bool biasChangeSupported =
				this.ImagerFG.HardwareRev == 3400 ||
				this.ImagerFG.HardwareRev >= 0x195 &&
				this.ImagerFG.HardwareRev <= 0x198 ||
				this.ImagerFG.HardwareRev >= 0x16 &&
				this.ImagerFG.HardwareRev <= 0x63;

			// The flag stays set while combos are filled and selected, and the caller's earlier
			// value is restored at the end, so an outer true survives.
			this.DontEnable_DuringFillDialog = true;
			// PIF_AddItems needs each mode combo to be findable by name and to carry a
			// PifTableComboBoxData Tag; FillPifTable is called before any item is added.
			this.FillPifTable();
			// The order of these calls is the item order in every combo and in its ModeList. A
			// count of 0 adds the mode to every port of the type, while TRef goes only to the
			// first analog input and Uncommitted only to the first two.
			this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.Off);
			this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.Emissivity);
			this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.TAmb);
			this.PIF_AddItems(PifPortType.AI, 1, (object)ConfigConf.PifInMode.TRef);
			this.PIF_AddItems(PifPortType.AI, 2, (object)ConfigConf.PifInMode.Uncommitted);
			if (notMerged)
			{
				this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.FlagControl);
			}
			this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.SnapControl);
			this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.RecControl);
			this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.LinescannerControl);
			this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.TriggerEventGrabber);
			this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.ResetPeakValleyHold);
			this.PIF_AddItems(PifPortType.AI, 0, (object)ConfigConf.PifInMode.SwitchTempRange);
			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.Off);
			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.TTarget);
			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.TObjX);
			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.TInt);

			if (notMerged)
			{
				this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.FlagStatus);
			}

			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.RecStatus);
			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.LScanStatus);
			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.Alarm);

			if (notMerged)
			{
				this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.FrameSync);
			}

			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.FailSafe);
			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.ExtComm);

			// CenterPixel is offered only for firmware revisions 2800 to 2999.
			if (this.ImagerFG.FirmwareRev >= 2800 && this.ImagerFG.FirmwareRev <= 2999)
			{
				this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.CenterPixel);
			}

			if (biasChangeSupported)
			{
				this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.BiasChangeStatus);
			}

			if (this.ImagerFG.AllowNewAutonomousMode)
			{
				this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.AutonomousStatus);
			}

			this.PIF_AddItems(PifPortType.AO, 0, (object)ConfigConf.PifOutMode.ManualSignal);
			this.PIF_AddItems(PifPortType.DI, 0, (object)ConfigConf.PifInDigitalMode.Off);

			if (notMerged)
			{
				this.PIF_AddItems(PifPortType.DI, 0, (object)ConfigConf.PifInDigitalMode.FlagControl);
			}

			this.PIF_AddItems(PifPortType.DI, 0, (object)ConfigConf.PifInDigitalMode.SnapControl);
			this.PIF_AddItems(PifPortType.DI, 0, (object)ConfigConf.PifInDigitalMode.RecControl);
			this.PIF_AddItems(PifPortType.DI, 0, (object)ConfigConf.PifInDigitalMode.LinescannerControl);
			this.PIF_AddItems(PifPortType.DI, 0, (object)ConfigConf.PifInDigitalMode.TriggerEventGrabber);
			this.PIF_AddItems(PifPortType.DI, 0, (object)ConfigConf.PifInDigitalMode.ResetPeakValleyHold);
			this.PIF_AddItems(PifPortType.DI, 0, (object)ConfigConf.PifInDigitalMode.SwitchTempRange);
			this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.Off);

			if (notMerged)
			{
				this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.FlagStatus);
			}

			this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.RecStatus);
			this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.LScanStatus);
			this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.Alarm);

			if (notMerged)
			{
				this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.FrameSync);
			}

			this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.FailSafe);
			this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.ExtComm);

			if (biasChangeSupported)
			{
				this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.BiasChangeStatus);
			}

			if (this.ImagerFG.AllowNewAutonomousMode == true)
			{
				this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.AutonomousStatus);
			}

			this.PIF_AddItems(PifPortType.DO, 0, (object)ConfigConf.PifOutDigitalMode.ManualSignal);
			this.PIF_AddItems(PifPortType.FS, 0, (object)ConfigConf.PifOutFSMode.Off);
			this.PIF_AddItems(PifPortType.FS, 0, (object)ConfigConf.PifOutFSMode.Active);
			// Once every item exists, each combo is set to the mode stored in the configuration,
			// one group at a time.
			PifPort port = new PifPort();

			var ConfigInChans = this.Conf.Settings.PIF.In.Channel;
			port.type = PifPortType.AI;
			port.index = 0;
			while (port.index < ConfigInChans.Length)
			{
				this.PIF_SelectIndex(port, (object)ConfigInChans[port.index].Mode);
				port.index++;
			}

			var ConfigInDigChans = this.Conf.Settings.PIF.InDig.Channel;
			port.type = PifPortType.DI;
			port.index = 0;
			while (port.index < ConfigInDigChans.Length)
			{
				this.PIF_SelectIndex(port, (object)ConfigInDigChans[port.index].Mode);
				port.index++;
			}

			var ConfigOutChans = this.Conf.Settings.PIF.Out.Channel;
			port.type = PifPortType.AO;
			port.index = 0;
			while (port.index < ConfigOutChans.Length)
			{
				this.PIF_SelectIndex(port, (object)ConfigOutChans[port.index].Mode);
				port.index++;
			}

			var ConfigOutDig = this.Conf.Settings.PIF.OutDig.Channel;
			port.type = PifPortType.DO;
			port.index = 0;
			while (port.index < ConfigOutDig.Length)
			{
				this.PIF_SelectIndex(port, (object)ConfigOutDig[port.index].Mode);
				port.index++;
			}

			var ConfigOutFS = this.Conf.Settings.PIF.OutFS.Channel;
			port.type = PifPortType.FS;
			port.index = 0;
			while (port.index < ConfigOutFS.Length)
			{
				this.PIF_SelectIndex(port, (object)ConfigOutFS[port.index].Mode);
				port.index++;
			}

			this.FillPIFTexts();

			this.DontEnable_DuringFillDialog = DontEnable;

			this.Set_comboBoxEventGrabberExtTrigger(true);
			return;
		}

		protected void UpdateAutonomousStates(bool updateListBoxMeasureAreas, bool updateControlsMeasureAreas, bool fillPIF)
		{
			// The arrays are sized by the configured channel counts but filled from the current AO
			// and DO combo selections, so choices not yet written back to the configuration are
			// included.
			ConfigConf.PifOutMode[] pifOutModes = new ConfigConf.PifOutMode[Conf.Settings.PIF.Out.Channel.Length];
			ConfigConf.PifOutDigitalMode[] pifOutDigitalModes = new ConfigConf.PifOutDigitalMode[Conf.Settings.PIF.OutDig.Channel.Length];
			PifPort port = new PifPort();

			port.type = PifPortType.AO;
			port.index = 0;

			if (0 < pifOutModes.Length)
			{
				do
				{
					pifOutModes[port.index] = (DordeLio.ConfigConf.PifOutMode)PIF_GetMode(port, (object)DordeLio.ConfigConf.PifOutMode.Off);
					// port.index is a short, so the increment is cast back.
					port.index = (short)(port.index + 1);
				} while (port.index < pifOutModes.Length);
			}

			port.type = PifPortType.DO;
			port.index = 0;

			if (0 < pifOutDigitalModes.Length)
			{
				do
				{
					pifOutDigitalModes[port.index] = (DordeLio.ConfigConf.PifOutDigitalMode)PIF_GetMode(port, (object)DordeLio.ConfigConf.PifOutDigitalMode.Off);
					port.index = (short)(port.index + 1);
				} while (port.index < pifOutDigitalModes.Length);
			}

			ConfigConf.MeasuringObjects measuringObjects = this.Objects;
			this.Conf.UpdateAutonomousStates(measuringObjects.Meas, measuringObjects.Calc, pifOutModes, pifOutDigitalModes);
			// updateControlsMeasureAreas takes precedence and passes fillPIF on. Otherwise the
			// list box is refilled only when asked, and with both false nothing is refreshed.
			if (!updateControlsMeasureAreas)
			{
				if (!updateListBoxMeasureAreas)
				{
					return;
				}
				this.FillListBoxMeasureAreas();
				return;
			}
			this.FillControlsMeasureAreas(fillPIF);
		}

		protected Control FindPifControl(string prefix, string suffix, PifPort pifport)
		{
			Control[] controlArray;
			Control control;
			string str;

			// The name is prefix + PIF + port type + one-based port number + _ + suffix. For
			// example, prefix comboBox, an AO port at index 0 and suffix Mode give
			// comboBoxPIFAO1_Mode.
			str = string.Format("{0}PIF{1}{2}_{3}", (object[])new object[4]
			{
				(object) prefix,
				(object) pifport.type.ToString(),
				(object) ((int) pifport.index + 1),
				(object) suffix
			});
			// The search includes nested children; no match or more than one match returns null.
			controlArray = this.tableLayoutPanelPifs.Controls.Find(str, true);
			if (controlArray != null && controlArray.Length == 1)
				control = controlArray[0];
			else
				control = (Control)null;
			return control;
		}

		protected string PIF_Mode2ToUnitString(ConfigConf.CalculatedObject co)
		{
			// Distribution results show a percent sign and area results the object's own area
			// unit. Any other Mode2 gives null, which PIF_FormatSlope treats as a temperature
			// value.
			string str;
			switch (co.Mode2)
			{
				case ConfigConf.CalcMode2.Distr:
					str = "%";
					break;
				case ConfigConf.CalcMode2.Area:
					str = co.AreaUnit;
					break;
				default:
					str = (string) null;
					break;
			}
			return str;
		}

		protected string PIF_Mode2ToUnitString(ConfigConf.MeasuringObject mo)
		{
			// The same mapping, applied to measuring objects.
			string str;
			switch (mo.Mode2)
			{
				case ConfigConf.MeasureMode2.Distr:
					str = "%";
					break;
				case ConfigConf.MeasureMode2.Area:
					str = mo.AreaUnit;
					break;
				default:
					str = (string) null;
					break;
			}
			return str;
		}

		protected void PIF_AddItems(PifPortType porttype, int cnt, object mode)
		{
			
			// cnt 0 means no limit, and the loop then ends at the first port index with no
			// matching combo.
			int max = (cnt != 0) ? cnt: int.MaxValue;

			cnt = max;
			PifPort port = new PifPort();
			port.type = porttype;
			port.index = 0;
			short indexValue;
			if (0 < cnt)
			{
				do
				{
					Control control = this.FindPifControl("comboBox", "Mode", port);
					if (control == null)
						break;
					ComboBox comboBox = (ComboBox)control;
					// The display text comes from resource key Str_Pif_ plus the enum name, and
					// the mode goes into the Tag's ModeList at the same position, keeping both
					// lists parallel. A Tag of any other type makes the cast throw.
					comboBox.Items.Add((object)this.rm.GetString("Str_Pif_" + mode.ToString()));
					((FormMeasuring.PifTableComboBoxData)comboBox.Tag).ModeList.Add(mode);
					indexValue = (short)(port.index + 1);
					port.index = indexValue;
				}
				while (indexValue < cnt);
			}
		}

		protected string PIF_FormatSlope(PIFSlope Slope, ConfigConf.PifPortUnit PortUnit, string Unit, int DecimalPlaces, bool IsDelta)
		{
			float num1;
			string str;
			double vl = (double)Slope.Low;
			double vh = (double)Slope.High;

			// A null Unit marks a temperature value, which is converted for Fahrenheit display and
			// labelled with the matching unit. A given Unit is used as it is, with no conversion.
			if (Unit == null)
			{
				if (this.TemperatureUnit == Temperature.TUnit.Fahrenheit)
				{
					Unit = this.units.Fahrenheit;
					// Absolute values use F = C * 1.8 + 32, while differences are only scaled by
					// 1.8. Example: 100 gives 212, and a delta of 10 gives 18.
					vl = IsDelta ? vl * 1.8f : vl * 1.8f + 32.0;
					vh = IsDelta ? vh * 1.8f : vh * 1.8f + 32.0;
				}
				else
					Unit = this.units.Celsius;
			}
			// Rounding also hides the float error of 1.8f, which widens to about 1.79999995; 100
			// gives 211.99999523 before it rounds to 212.
			vl = Math.Round(vl, DecimalPlaces);
			vh = Math.Round(vh, DecimalPlaces);

			// Raw port values scale by 0.01 to volts or by 0.02 to milliamps. VoltLow 1000 is 10 V
			// on a 0 to 10 V port and 20 mA on a current port. Other port units use factor 0 and
			// no unit, so both port values print as 0.
			switch (PortUnit)
			{
				case ConfigConf.PifPortUnit.V0_10:
					num1 = 0.01f;
					str = this.units.Volt;
					break;
				case ConfigConf.PifPortUnit.mA0_20:
				case ConfigConf.PifPortUnit.mA4_20:
					num1 = 0.02f;
					str = this.units.MilliAmp;
					break;
				default:
					num1 = 0f;
					str = "";
					break;
			}

			// Example: VoltLow 0, Low 20, VoltHigh 1000 and High 100 on a 0 to 10 V port in
			// Celsius read as 0 volts = 20 degrees / 10 volts = 100 degrees, with unit strings
			// taken from units.
			return string.Format("{0:0.##}{4} = {1:0.###}{5} / {2:0.##}{4} = {3:0.###}{5}", 
				(object)(float)(Slope.VoltLow * (double)num1), 
				(object)vl, 
				(object)(float)(Slope.VoltHigh * (double)num1), 
				(object)vh,
				(object)str,
				(object)Unit);
		}

		protected string PIF_FormatSlope(PIFSlope Slope, ConfigConf.PifPortUnit PortUnit, string Unit)
		{
			// Shorthand for one decimal place and absolute, non-delta values.
			return this.PIF_FormatSlope(Slope, PortUnit, Unit, 1, false);
		}

		protected string PIF_FormatDigitalIn(bool Edge, bool Low)
		{
			string str;
			// Edge triggering picks falling or raising edge by Low, and level triggering picks low
			// or high active; the key is then resolved to localized text.
			if (Edge)
			{
				string index;
				if (Low)
					index = "Str_FallingEdge";
				else
					index = "Str_RaisingEdge";
				str = index;
			}
			else
			{
				string index;
				if (Low)
					index = "Str_LowActive";
				else
					index = "Str_HighActive";
				str = index;
			}
			return this.rm.GetString(str);
		}

		protected string PIF_FormatDigitalIn(ushort Threshold, bool Edge, bool Low)
		{
			object[] objArray;

			// Threshold is in hundredths of a volt: 250 shows as 2.5 followed by the volt unit,
			// then the trigger text in parentheses.
			objArray = new object[4]
			{
				(object) this.rm.GetString("Str_Pif_Threshold"),
				(object) (float)(Threshold * (double)0.01f),
				(object) this.units.Volt,
				(object) this.PIF_FormatDigitalIn(Edge, Low)
			};
			return string.Format("{0}: {1:0.##}{2} ({3})", objArray);
		}

		protected string PIF_FormatDigitalIn(ushort Threshold)
		{
			object[] objArray;

			// The same threshold text, without the trigger part.
			objArray = new object[3]
			{
				(object) this.rm.GetString("Str_Pif_Threshold"),
				(object) (float)(Threshold * (double)0.01f),
				(object) this.units.Volt
			};
			return string.Format("{0}: {1:0.##}{2}", objArray);
		}
	}

}
