/*
 * Opens PIF channel setup from the measuring form and handles a few small UI actions: picking a
 * button colour and showing a control enlarged. ChangePifChannelCount resizes one channel array in
 * the PIF settings of Conf and can redraw the PIF controls. ExtendedConfigPif reads a port's mode
 * and picks one of three modal dialogs. Each dialog gets the checkbox's auto-apply state and
 * reports through ConfigChangedHandler. The dialog is shown while LockEarnPIF is set, and the PIF
 * texts are refilled after it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using DordeLio;
using DordeLio.ConfigAppl;
using DordeLio.ConfigCali;
using DordeLio.ConfigConf;
using DordeLio.FastSnapshotLoader;
using DordeLio.FilterGraph;
using DordeLio.Helper;
using DordeLio.Merger;
namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions, IWin32Window
	{
		/// <summary>
		/// Lets the user pick a new colour for the clicked button, starting from its current back
		/// colour, then calls Enabling so dependent controls follow the change.
		/// </summary>
		private void buttonImgInfoColors_Click(object sender, EventArgs e)
		{
			// The handler must be wired only to Button controls, or this cast throws.
			Button button = (Button)sender;
			Color backColor = button.BackColor;
			Color newColor = this.OpenColorDialog(backColor);
			button.BackColor = newColor;
			this.Enabling();
		}

		private void MagnifyingClick(object sender, EventArgs e)
		{
			this.DoMagnifiedControl(sender);
		}

		/// <summary>
		/// In Desk mode this does nothing. In any other mode it looks up the triple for the clicked
		/// control's name and, if one is found, shows that control enlarged using the touch font
		/// size and the tab page's back colour.
		/// </summary>
		private void DoMagnifiedControl(object sender)
		{
			if (this.Appl.Main.Mode != DordeLio.ConfigAppl.UserMode.Desk)
			{
				FormMeasuring.ControlTriple controlTriple = this.GetControlTriple(((Control)sender).Name);
				if (controlTriple != null)
				{
					Control control = controlTriple.control;
					Color tabBackColor = this.tabControlMeasuring.BackColor;
					new MagnifiedControl(control, this.Appl.Main.TouchFontSize, controlTriple.Text, tabBackColor, this.rm).ShowDialog();
				}
			}
		}

		/// <summary>
		/// A mode of 0 takes the channel count for the given port type from ImagerFG; any other
		/// mode is a signed change to the current array length, clamped at 0.
		/// </summary>
		private void ChangePifChannelCount(PifPortType type, int mode, bool RefillPif)
		{
			PIFSection pif = this.Conf.Settings.PIF;
			switch (type)
			{
				case PifPortType.AI:
					{
						int pifChannelCount;
						if (mode == 0)
						{
							pifChannelCount = this.ImagerFG.PifAICount;
						}
						else
						{
							// For example, with 3 channels, mode -1 gives 2, mode +2 gives 5, and
							// mode -5 gives -2, which is clamped to 0.
							int requestedCount = mode + pif.In.Channel.Length;
							pifChannelCount = requestedCount <= 0 ? 0 : requestedCount;
						}
						// Array.Resize keeps the surviving elements and drops any past the new
						// length; a longer array gets null slots.
						Array.Resize<PIFinChannel>(ref pif.In.Channel, pifChannelCount);
						// Fills only the null slots with fresh channel objects, so existing
						// channel settings are kept and no slot stays null.
						for (int i = 0; i < pifChannelCount; i++)
						{
							if (pif.In.Channel[i] == null)
							{
								pif.In.Channel[i] = new PIFinChannel();
							}
						}
						break;
					}
				case PifPortType.DI:
					{
						int pifDigitalChannelCount;
						if (mode == 0)
						{
							pifDigitalChannelCount = this.ImagerFG.PifDICount;
						}
						else
						{
							int requestedCount = mode + pif.InDig.Channel.Length;
							pifDigitalChannelCount = requestedCount <= 0 ? 0 : requestedCount;
						}
						Array.Resize<PIFinDigitalChannel>(ref pif.InDig.Channel, pifDigitalChannelCount);
						for (int i = 0; i < pifDigitalChannelCount; i++)
						{
							if (pif.InDig.Channel[i] == null)
							{
								pif.InDig.Channel[i] = new PIFinDigitalChannel();
							}
						}
						break;
					}
				case PifPortType.AO:
					{
						int pifAOCount;
						if (mode == 0)
						{
							pifAOCount = this.ImagerFG.PifAOCount;
						}
						else
						{
							int requestedCount = mode + pif.Out.Channel.Length;
							pifAOCount = requestedCount <= 0 ? 0 : requestedCount;
						}
						Array.Resize<PIFoutChannel>(ref pif.Out.Channel, pifAOCount);
						for (int i = 0; i < pifAOCount; i++)
						{
							if (pif.Out.Channel[i] == null)
							{
								pif.Out.Channel[i] = new PIFoutChannel();
							}
						}
						break;
					}
				case PifPortType.DO:
					{
						int pifDOCount;
						if (mode == 0)
						{
							pifDOCount = this.ImagerFG.PifDOCount;
						}
						else
						{
							int requestedCount = mode + pif.OutDig.Channel.Length;
							pifDOCount = requestedCount <= 0 ? 0 : requestedCount;
						}
						Array.Resize<PIFoutDigitalChannel>(ref pif.OutDig.Channel, pifDOCount);
						for (int i = 0; i < pifDOCount; i++)
						{
							if (pif.OutDig.Channel[i] == null)
							{
								pif.OutDig.Channel[i] = new PIFoutDigitalChannel();
							}
						}
						break;
					}
				case PifPortType.FS:
					{
						int pifFSCount;
						if (mode == 0)
						{
							pifFSCount = this.ImagerFG.PifFSCount;
						}
						else
						{
							// Same length arithmetic as the other port types, applied to the FS
							// output channels.
							int requestedCount = this.Conf.Settings.PIF.OutFS.Channel.Length + mode;
							pifFSCount = requestedCount <= 0 ? 0 : requestedCount;
						}
						Array.Resize<PIFoutFSChannel>(ref this.Conf.Settings.PIF.OutFS.Channel, pifFSCount);
						for (int i = 0; i < pifFSCount; i++)
						{
							if (pif.OutFS.Channel[i] == null)
							{
								pif.OutFS.Channel[i] = new PIFoutFSChannel();
							}
						}
						break;
					}
			}
			if (RefillPif)
			{
				// DontEnable is set only while FillPIF runs; Enabling is then called once, after
				// the refill.
				this.DontEnable = true;
				this.FillPIF();
				this.DontEnable = false;
				this.Enabling();
				this.FillPIFTexts();
			}
		}

		private void ExtendedConfigPif(PifPort pifport)
		{
			// LockEarnPIF stays set for as long as the modal dialog opened below is showing, and
			// is cleared before the texts are refilled.
			this.LockEarnPIF = true;
			switch (pifport.type)
			{
				case PifPortType.AI:
					{
						object inMode = this.PIF_GetMode(pifport, PifInMode.Off);
						PifInMode pifInMode = (PifInMode)inMode;
						// Relies on the enum's numeric order: modes above Off up to TRef, plus
						// Uncommitted, open the slope dialog; Off and every other mode open the
						// options dialog.
						if (pifInMode > PifInMode.Off && (pifInMode <= PifInMode.TRef || pifInMode == PifInMode.Uncommitted))
						{
							this.AdjustSlope(FormImagerOptions.Direction.Dir_In, pifport.index, inMode);
						}
						else
						{
							this.AdjustPIFOptions(true, pifport, inMode);
						}
						break;
					}
				case PifPortType.DI:
					{
						object inDigitalMode = this.PIF_GetMode(pifport, PifInDigitalMode.Off);
						this.AdjustPIFOptions(false, pifport, inDigitalMode);
						break;
					}
				case PifPortType.AO:
					{
						object outMode = this.PIF_GetMode(pifport, PifOutMode.Off);
						PifOutMode pifOutMode = (PifOutMode)outMode;
						// Same split for analog outputs: modes above Off up to TInt, plus
						// CenterPixel, go to the slope dialog.
						if (pifOutMode > PifOutMode.Off && (pifOutMode <= PifOutMode.TInt || pifOutMode == PifOutMode.CenterPixel))
						{
							this.AdjustSlope(FormImagerOptions.Direction.Dir_Out, pifport.index, outMode);
						}
						else
						{
							this.AdjustPIFOptions(true, pifport, outMode);
						}
						// Only the output cases refresh the measure-area controls after the dialog
						// closes.
						this.FillControlsMeasureAreas(false);
						break;
					}
				case PifPortType.DO:
					{
						object outDigitalMode = this.PIF_GetMode(pifport, PifOutDigitalMode.Off);
						this.AdjustPIFOptions(false, pifport, outDigitalMode);
						this.FillControlsMeasureAreas(false);
						break;
					}
				case PifPortType.FS:
					{
						object outFSMode = this.PIF_GetMode(pifport, PifOutFSMode.Off);
						this.AdjustPIFOptions(false, pifport, outFSMode);
						break;
					}
				case PifPortType.Digital:
					{
						// The Digital port reads its mode with a PifOutFSMode default, the same as
						// the FS case, but opens the digital PIF dialog instead.
						object outFSDigitalMode = this.PIF_GetMode(pifport, PifOutFSMode.Off);
						this.SetupDigitalPIF(pifport, outFSDigitalMode);
						break;
					}
			}
			this.LockEarnPIF = false;
			// Runs after every case, so the displayed PIF texts reflect whatever the dialog
			// changed.
			this.FillPIFTexts();
		}

		/// <summary>
		/// Opens the slope dialog for one PIF input or output, identified by direction and index.
		/// </summary>
		private void AdjustSlope(FormImagerOptions.Direction PifDirection, int PifIndex, object mode)
		{
			FormAdjustSlope formAdjustSlope = new FormAdjustSlope(this.Appl, this.Conf, this.Objects, mode, this.rm, this.units, this.TemperatureUnit, this.ImagerFG, PifDirection, PifIndex);
			formAdjustSlope.ConfigChanged += new EventHandler(this.ConfigChangedHandler);
			formAdjustSlope.AutoApply = this.checkBoxAutoApply.Checked;
			// When the temperature range combo is enabled and calibration data is loaded, the
			// selected range for the current optics is used; otherwise the absolute range is used.
			if (this.comboBoxTempRange.Enabled && this.Cali != null)
			{
				formAdjustSlope.TemperatureRange = this.Cali.GetTempRange(this.Conf.Settings.CurrentOptics, this.comboBoxTempRange.SelectedIndex);
			}
			else
			{
				formAdjustSlope.TemperatureRange = this.AbsoltueTemperatureRange;
			}
			// The dialog always gets the absolute range as well, whichever range was chosen above.
			formAdjustSlope.AbsoltueTemperatureRange = this.AbsoltueTemperatureRange;
			formAdjustSlope.ShowDialog(this);
		}

		/// <summary>
		/// Opens the options dialog for the port; IsAnalog is true for AI and AO and false for DI,
		/// DO and FS.
		/// </summary>
		private void AdjustPIFOptions(bool IsAnalog, PifPort pifPort, object mode)
		{
			FormPIFOptions formPIFOptions = new FormPIFOptions(this.Conf, this.Appl, this.Cali, mode, this.rm, this.units, this.ImagerFG, IsAnalog, pifPort.type, pifPort.index);
			formPIFOptions.ConfigChanged += new EventHandler(this.ConfigChangedHandler);
			formPIFOptions.AutoApply = this.checkBoxAutoApply.Checked;
			formPIFOptions.ShowDialog(this);
		}

		/// <summary>
		/// Opens the digital PIF dialog; it gets the port type but no index.
		/// </summary>
		private void SetupDigitalPIF(PifPort pifPort, object mode)
		{
			FormDigitalPIF formDigitalPIF = new FormDigitalPIF(this.Conf, this.Objects, mode, this.rm, this.units, this.ImagerFG, pifPort.type);
			formDigitalPIF.ConfigChanged += new EventHandler(this.ConfigChangedHandler);
			formDigitalPIF.AutoApply = this.checkBoxAutoApply.Checked;
			formDigitalPIF.ShowDialog(this);
		}
	}
}
