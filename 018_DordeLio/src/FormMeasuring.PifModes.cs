/*
 * Handles part of the measuring form: toggles that expand or collapse the extended flag and serial
 * report panels, mode checkboxes for the selected measure area, saving the serial report list to a
 * text file, and reading PIF port modes into typed arrays. The area handlers write the new state
 * into Objects.Meas at SelAreaIndex and then redraw the controls through FillControlsMeasureAreas,
 * while other handlers rerun Enabling. Each mode reader builds one PifPort, changes only its
 * index, and asks PIF_GetMode for each port. Small nested classes pair controls or ports with a
 * text, an action or a mode list.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;

namespace DordeLio
{
	public partial class FormMeasuring : FormImagerOptions
	{
		/// <summary>
		/// The button's own text is the toggle state: "&lt;&lt;&lt;" means expanded, and any other
		/// text counts as collapsed, so a click expands. Expanding shows the four bias-change
		/// controls and sets the group box height to 15 px below the last of them. Collapsing hides
		/// them and shrinks the box to 15 px below the button.
		/// </summary>
		private void buttonExtFlagSettings_Click(object sender, EventArgs e)
		{
			if (this.buttonExtFlagSettings.Text != "<<<")
			{
				this.buttonExtFlagSettings.Text = "<<<";
				this.checkBoxFlagForceAfterBiasChange.Visible = true;
				this.numericUpDownHoldFramesAfterBiasChange.Visible = true;
				this.labelHoldFramesWhileBiasChangeUnit.Visible = true;
				this.checkBoxHoldFramesAfterBiasChange.Visible = true;
				this.groupBoxExtFlagSettings.Height = this.checkBoxHoldFramesAfterBiasChange.Bottom + 15;
			}
			else
			{
				this.buttonExtFlagSettings.Text = ">>>";
				this.checkBoxFlagForceAfterBiasChange.Visible = false;
				this.numericUpDownHoldFramesAfterBiasChange.Visible = false;
				this.labelHoldFramesWhileBiasChangeUnit.Visible = false;
				this.checkBoxHoldFramesAfterBiasChange.Visible = false;
				this.groupBoxExtFlagSettings.Height = this.buttonExtFlagSettings.Bottom + 15;
			}
		}

		/// <summary>
		/// Only the configuration value changes here; no control is refreshed.
		/// </summary>
		private void setExtCommModeToWebserver()
		{
			this.Conf.ExtComm.Mode = ExternalCommunicationMode.FastWebserver;
		}

		/// <summary>
		/// A negative SelAreaIndex means no area is selected, and the click then changes nothing.
		/// Checking this box sets Include and clears the exclude, hot spot and cold spot boxes, so
		/// at most one of those modes stays checked.
		/// </summary>
		private void checkBoxIncludeArea_CheckedChanged(object sender, EventArgs e)
		{
			if (this.SelAreaIndex >= 0)
			{
				if (this.checkBoxIncludeArea.Checked)
				{
					this.Objects.Meas[this.SelAreaIndex].currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Include;
					this.checkBoxExcludeArea.Checked = false;
					this.checkBoxHotSpot.Checked = false;
					this.checkBoxColdSpot.Checked = false;
				}
				else
				{
					// Unchecking falls back to Normal only when the other mode box is not the one
					// just checked, so that box's chosen mode is kept.
					if (!this.checkBoxExcludeArea.Checked)
					{
						this.Objects.Meas[this.SelAreaIndex].currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Normal;
					}
				}
				// Redraws the area controls from the mode just stored.
				this.FillControlsMeasureAreas(false);
			}
		}

		private void checkBoxExcludeArea_CheckedChanged(object sender, EventArgs e)
		{
			if (this.SelAreaIndex >= 0)
			{
				if (this.checkBoxExcludeArea.Checked)
				{
					this.Objects.Meas[this.SelAreaIndex].currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Exclude;
					this.checkBoxIncludeArea.Checked = false;
					this.checkBoxHotSpot.Checked = false;
					this.checkBoxColdSpot.Checked = false;
				}
				else if (!this.checkBoxIncludeArea.Checked)
				{
					this.Objects.Meas[this.SelAreaIndex].currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Normal;
				}
				this.FillControlsMeasureAreas(false);
			}
		}

		/// <summary>
		/// Copies the box state into currentMeasureAreaHiddenMode for the selected area. Without a
		/// selected area it does nothing.
		/// </summary>
		private void checkBoxHideMeasureArea_CheckedChanged(object sender, EventArgs e)
		{
			if (this.SelAreaIndex >= 0)
			{
				if (this.checkBoxHideMeasureArea.Checked)
				{
					this.Objects.Meas[this.SelAreaIndex].currentMeasureAreaHiddenMode = true;
				}
				else
				{
					this.Objects.Meas[this.SelAreaIndex].currentMeasureAreaHiddenMode = false;
				}
				this.FillControlsMeasureAreas(false);
			}
		}

		private void checkBoxVisualizer_CheckedChanged(object sender, EventArgs e)
		{
			this.FillControlsMeasureAreas(false);
		}

		private void checkBox_FastCapture_CheckedChanged(object sender, EventArgs e)
		{
			this.Enabling();
		}

		private void treeViewSuperArea_AfterCheck(object sender, TreeViewEventArgs e)
		{
			this.Enabling();
		}

		/// <summary>
		/// Forwards without the event args, so the scroll type and new value are not passed on.
		/// </summary>
		private void FastCaptureScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			this.FastCaptureScrollBar_Scroll_Callback();
		}

		private void numericUpDown_PretriggerTime_ValueChanged(object sender, EventArgs e)
		{
			this.numericUpDown_PretriggerTime_ValueChanged_Callback();
		}

		private void labelTRefIgnoreHigherPixels_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Uses the same "&lt;&lt;&lt;" toggle as the flag settings. Expanding stretches the COM
		/// port group down to 10 px above the tab page bottom, for example a tab height of 400 and
		/// a group top of 50 give 400 - 10 - 50 = 340. It then raises OnReportSerialChanged with
		/// true. Collapsing sets the group to 10 px below the button and raises it with false.
		/// </summary>
		private void buttonExtentSerialReport_Click(object sender, EventArgs e)
		{
			if (this.buttonExtentSerialReport.Text != "<<<")
			{
				this.buttonExtentSerialReport.Text = "<<<";
				this.groupBoxSerialReport.Visible = true;
				int num = this.tabPageExtComm.Height - 10 - this.groupBoxComport.Top;
				this.groupBoxComport.Height = num;
				this.raise_OnReportSerialChanged(true);
			}
			else
			{
				this.buttonExtentSerialReport.Text = ">>>";
				this.groupBoxSerialReport.Visible = false;
				this.groupBoxComport.Height = this.buttonExtentSerialReport.Bottom + 10;
				this.raise_OnReportSerialChanged(false);
			}
		}

		private void buttonClearSerialReport_Click(object sender, EventArgs e)
		{
			this.listBoxSerialReport.Items.Clear();
		}

		/// <summary>
		/// If the dialog is cancelled, fileName stays null and nothing is written.
		/// </summary>
		private void buttonSaveSerialReport_Click(object sender, EventArgs e)
		{
			StreamWriter streamWriter = null;
			string fileName = null;
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.AddExtension = true;
			saveFileDialog.DefaultExt = "txt";
			saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				fileName = saveFileDialog.FileName;
			}
			if (fileName != null)
			{
				try
				{
					if (File.Exists(fileName))
					{
						// Collecting and waiting for pending finalizers before the delete lets
						// unreachable objects that still hold the file release it.
						GC.Collect();
						GC.WaitForPendingFinalizers();
						File.Delete(fileName);
						if (File.Exists(fileName))
						{
							// This is a single 1 ms pause and not a retry loop. The writer below
							// opens with append false, so it overwrites the file in any case.
							Thread.Sleep(1);
						}
					}
					streamWriter = new StreamWriter(fileName, false, Encoding.Default);
					DateTime now = DateTime.Now;
					// ToLongTimeString writes only the time of day, with no date.
					streamWriter.WriteLine(string.Format("Serial Communication Report File, Time: {0}", now.ToLongTimeString()));
					streamWriter.WriteLine("");
					for (int i = 0; i < this.listBoxSerialReport.Items.Count; i++)
					{
						// WriteLine(object) writes each list item's ToString text, one item per
						// line.
						streamWriter.WriteLine(this.listBoxSerialReport.Items[i]);
					}
					streamWriter.WriteLine("");
					streamWriter.WriteLine("End of file.");
				}
				finally
				{
					// Closes the file even when a write throws. The exception still leaves the
					// click handler.
					if (streamWriter != null)
					{
						streamWriter.Close();
					}
				}
			}
		}

		/// <summary>
		/// A mode change first updates which controls are enabled, then refreshes the PIF texts.
		/// </summary>
		private void comboBoxMeasureMode2_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Enabling();
			this.FillPIFTexts();
		}

		/// <summary>
		/// Returns one mode for each index 0 to Len-1 of the given port type, casting the value
		/// from PIF_GetMode and passing PifInMode.Off along with each port. A Len of 0 gives an
		/// empty array without any call, and a negative Len throws when the array is created.
		/// </summary>
		protected PifInMode[] GetPifInModes(PifPortType pifporttype, int Len)
		{
			PifInMode[] modes = new PifInMode[Len];
			PifPort pifPort = default(PifPort);
			pifPort.type = pifporttype;
			for (short i = 0; i < modes.Length; i++)
			{
				pifPort.index = i;
				modes[i] = (PifInMode)this.PIF_GetMode(pifPort, PifInMode.Off);
			}
			return modes;
		}

		/// <summary>
		/// Same loop as GetPifInModes, but cast to PifInDigitalMode and passing its Off value.
		/// </summary>
		protected PifInDigitalMode[] GetPifInDigitalModes(PifPortType pifporttype, int Len)
		{
			PifInDigitalMode[] modes = new PifInDigitalMode[Len];
			PifPort pifPort = default(PifPort);
			pifPort.type = pifporttype;
			for (short i = 0; i < modes.Length; i++)
			{
				pifPort.index = i;
				modes[i] = (PifInDigitalMode)this.PIF_GetMode(pifPort, PifInDigitalMode.Off);
			}
			return modes;
		}

		/// <summary>
		/// Same loop as GetPifInModes for PifOutMode.
		/// </summary>
		protected PifOutMode[] GetPifOutModes(PifPortType pifporttype, int Len)
		{
			PifOutMode[] modes = new PifOutMode[Len];
			PifPort pifPort = default(PifPort);
			pifPort.type = pifporttype;
			for (short i = 0; i < modes.Length; i++)
			{
				pifPort.index = i;
				modes[i] = (PifOutMode)this.PIF_GetMode(pifPort, PifOutMode.Off);
			}
			return modes;
		}

		/// <summary>
		/// Same loop as GetPifInModes for PifOutDigitalMode.
		/// </summary>
		protected PifOutDigitalMode[] GetPifOutDigitalModes(PifPortType pifporttype, int Len)
		{
			PifOutDigitalMode[] modes = new PifOutDigitalMode[Len];
			PifPort pifPort = default(PifPort);
			pifPort.type = pifporttype;
			for (short i = 0; i < modes.Length; i++)
			{
				pifPort.index = i;
				modes[i] = (PifOutDigitalMode)this.PIF_GetMode(pifPort, PifOutDigitalMode.Off);
			}
			return modes;
		}

		/// <summary>
		/// Same loop as GetPifInModes for PifOutFSMode.
		/// </summary>
		protected PifOutFSMode[] GetPifOutFSModes(PifPortType pifporttype, int Len)
		{
			PifOutFSMode[] modes = new PifOutFSMode[Len];
			PifPort pifPort = default(PifPort);
			pifPort.type = pifporttype;
			for (short i = 0; i < modes.Length; i++)
			{
				pifPort.index = i;
				modes[i] = (PifOutFSMode)this.PIF_GetMode(pifPort, PifOutFSMode.Off);
			}
			return modes;
		}

		/// <summary>
		/// Pairs a control with a text and an optional alternate control. Constructors that take a
		/// text control copy its Text once at construction, so later edits to that control are not
		/// seen here.
		/// </summary>
		private class ControlTriple
		{
			public Control control;

			public Control controlAlt;

			public string Text;

			public ControlTriple(Control ctrl, string text)
			{
				this.control = ctrl;
				this.controlAlt = null;
				this.Text = text;
			}

			public ControlTriple(Control ctrl, Control ctrlText)
			{
				this.control = ctrl;
				this.controlAlt = null;
				this.Text = ctrlText.Text;
			}

			public ControlTriple(Control ctrl, string text, Control ctrlAlt)
			{
				this.control = ctrl;
				this.controlAlt = ctrlAlt;
				this.Text = text;
			}

			public ControlTriple(Control ctrl, Control ctrlText, Control ctrlAlt)
			{
				this.control = ctrl;
				this.controlAlt = ctrlAlt;
				this.Text = ctrlText.Text;
			}
		}

		/// <summary>
		/// Ties a table button to one PIF port and the action it stands for.
		/// </summary>
		public class PifTableButtonData
		{
			public PifPort pifport;

			public PifTableButtonData.DataType type;

			/// <summary>
			/// The index is cast to short, matching the PifPort index field.
			/// </summary>
			public PifTableButtonData(PifPortType porttype, int pifindex, PifTableButtonData.DataType type)
			{
				this.pifport.type = porttype;
				this.pifport.index = (short)pifindex;
				this.type = type;
			}

			public PifTableButtonData(PifPort pifport, PifTableButtonData.DataType type)
			{
				this.pifport = pifport;
				this.type = type;
			}

			public enum DataType
			{
				Add = 0,
				Remove = 1,
				Setup = 2
			}
		}

		/// <summary>
		/// Ties a table combo box to one PIF port. ModeList always starts empty, and callers fill
		/// it.
		/// </summary>
		public class PifTableComboBoxData
		{
			public PifPort pifport;

			public ArrayList ModeList;

			public PifTableComboBoxData(PifPortType porttype, int pifindex)
			{
				this.pifport.type = porttype;
				this.pifport.index = (short)pifindex;
				this.ModeList = new ArrayList();
			}

			public PifTableComboBoxData(PifPort pifport)
			{
				this.pifport = pifport;
				this.ModeList = new ArrayList();
			}
		}

		public delegate void BoolEventHandler(bool Value);

		public delegate void PolygonPointSelectedEventHandler(int idxMeasureObject, int idxPoint);
	}
}
