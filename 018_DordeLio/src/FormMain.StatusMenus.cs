/*
 * Part of the main form that switches embedded mode, places the window, works out the fusion
 * rectangle from the configured distance, and builds the status-bar context menu for optics,
 * temperature range, framerate, emissivity and ambient temperature.
 * Fill_contextMenuStrip_StatusBar clears the menu and then calls one fill method for the clicked
 * label. The fill methods read Cali, Effective, Conf and ImagerFG, and give each item a Name that
 * carries its range or format index. Edits to emissivity and ambient temperature go back into Conf
 * and are then announced through ConfigChanged. Keyboard handling for the clipping format
 * rectangle keeps Conf.Settings and both IR canvases in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Text;
using System.Resources;
using System.Media;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Security.Cryptography;
using Microsoft.Win32;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
	public partial class FormMain : System.Windows.Forms.Form
	{

		#region GetSet

		/// <summary>
		/// Works as a getter when SetEmbedded is false. When it is true and the value differs, the
		/// config is saved (only when turning embedded on), the flag is flipped, the config is
		/// reloaded, ToggleFullscreen runs if a fullscreen form exists, and controls are
		/// re-enabled. Returns IsEmbedded either way. The U1 attributes marshal each bool as a
		/// single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool ApplEmbedded( [MarshalAs(UnmanagedType.U1)] bool SetEmbedded, [MarshalAs(UnmanagedType.U1)] bool embedded ) {
			
			if ( SetEmbedded && ( embedded != IsEmbedded ) ) {
			
				// Runs while IsEmbedded still holds the old value, before the flag changes.
				if ( embedded ) SaveConfig();
			
				IsEmbedded = embedded;

				// Reloads after the flag flip, so the loaded settings match the new mode.
				LoadConfig( false, false, false );
	
				if ( formFullscreen != null ) ToggleFullscreen();
	
				Enabling();
	
			}
			
			return IsEmbedded;
		}

		/// <summary>
		/// Applies the stored rectangle. Location is set from X/Y first, then Size from
		/// Width/Height.
		/// </summary>
		void ApplWindowPosChanged( ConfigFile.Rect Pos )
		{
			Point p = new Point( Pos.X, Pos.Y );
			Location = p;
			System.Drawing.Size s = new System.Drawing.Size( Pos.Width, Pos.Height );
			Size = s;
		}

		#endregion

		#region Calc

		/// <summary>
		/// Runs only in distance mode. While live, it shifts the calibrated fusion rectangle
		/// (X0..X1, Y0..Y1) for parallax between the configured distance and the calibrated one,
		/// then rescales it to the live visible resolution. It then pushes
		/// Conf.Settings.Fusion.Rect to both video indices, including the rect already stored when
		/// not live.
		/// </summary>
		void CalculateFusionRect()
		{
			if(Conf.Settings.Fusion.DistMode)
			{
				if( ImagerFG != null && ImagerFG.IsPreviewingOrCapturing )
				{
					EffectiveValues val = Effective;
					float Dist = val.Fusion.Dist;
					float dist = Conf.Settings.Fusion.Dist;
					float Dx = val.VisOptics.DX;
					float Dy = val.VisOptics.DY;
					// Degrees to radians, halved to the half-angle. Example: FOVX 60 gives 0.5236
					// rad, and tan is about 0.577.
					double FOVx = val.VisOptics.FOVX * (Math.PI / 180) * 0.5;
					double FOVy = val.VisOptics.FOVY * (Math.PI / 180) * 0.5;
					// Zero when the configured distance equals the calibrated one, which leaves
					// the rectangle unshifted. Example: dist 1 and Dist 2 give 1 - 0.5 = 0.5.
					double InvDist = (1 / (double)dist) - (1 / (double)Dist);
					// Shift = D * InvDist / tan(half FOV) * 0.5. Example: DX 0.05, InvDist 0.5 and
					// tan 0.577 give about 0.0217.
					float IVx = (float)(Dx * InvDist / (float)Math.Tan(FOVx) * 0.5);
					float IVy = (float)(Dy * InvDist / (float)Math.Tan(FOVy) * 0.5);
					Conf.Settings.Fusion.Rect.X = (float)((double)Effective.Fusion.X0 + IVx);
					Conf.Settings.Fusion.Rect.Y = (float)((double)Effective.Fusion.Y0 + IVy);
					// Both edges get the same shift, so Width and Height stay X1-X0 and Y1-Y0. The
					// rectangle moves but keeps its size.
					double _X1 = (double)Effective.Fusion.X1 + IVx;
					Conf.Settings.Fusion.Rect.Width  = (float)(_X1 - Conf.Settings.Fusion.Rect.X);
					double _Y1 = (double)Effective.Fusion.Y1 + IVy;
					Conf.Settings.Fusion.Rect.Height = (float)(_Y1 - Conf.Settings.Fusion.Rect.Y);
					//
					// Normalize
					// 

					System.Drawing.Size ResolutionVis = ImagerFG.get_ResolutionVis(0);
					// Live-to-calibrated ratios. Example: calibrated ResX 640 and a live width of
					// 320 give 0.5, so dividing by it doubles X and Width.
					float wResRatio = (float)ResolutionVis.Width / (float)Effective.VisOptics.ResX;
					float hResRatio = (float)ResolutionVis.Height / (float)Effective.VisOptics.ResY;
					int hres = Effective.VisOptics.ResY;
					// Rows cut off when the live visible frame is shorter than the calibrated
					// height are split evenly top and bottom. yNormalize is the fraction of the
					// calibrated height lost at the top. Example: ResY 480 and a live height of
					// 360 give (480-360)*0.5/480 = 0.125. It is rescaled like Y, so the 0.125 becomes
					// 0.125*480/360 of the live height.
					float yNormalize = (float)((float)(hres - ResolutionVis.Height) * 0.5 / (float)hres);
					Conf.Settings.Fusion.Rect.X /= wResRatio;
					Conf.Settings.Fusion.Rect.Y /= hResRatio;
					Conf.Settings.Fusion.Rect.Y -=  yNormalize / hResRatio;
					Conf.Settings.Fusion.Rect.Width  /= wResRatio;
					Conf.Settings.Fusion.Rect.Height /= hResRatio;
				}

				// Index 0 and index 1 get the same rectangle and distance.
				SetFusionRect(Conf.Settings.Fusion.Rect, Conf.Settings.Fusion.Dist, 0);
				SetFusionRect(Conf.Settings.Fusion.Rect, Conf.Settings.Fusion.Dist, 1);
			}
		}


		
		/// <summary>
		/// Does nothing for a zero-width or zero-height rect. Otherwise it hands the rect to the
		/// imager and also stores it and the distance as recording metadata while capturing. In
		/// Perf overlay mode the IR canvas gets the rect directly. Otherwise the canvas gets the
		/// imager's own normalized IR rect, and only while fusion is active. The window is then
		/// resized. The visible canvas always receives the unmodified rect.
		/// </summary>
		void SetFusionRect(RectangleF Rect, float Dist, int videoIndex)
		{
			if ((Rect.Width == 0) || (Rect.Height == 0)) return;

			ImagerFG.SetFusionRect(videoIndex, Rect, 1);
			
			if(ImagerFG.IsCapturing)
			{
				ImagerFG.RecMD_Fusion_Rect = Rect;
				ImagerFG.RecMD_Fusion_Dist = Dist;
			}
			
			if(videoCanvasIR[videoIndex] != null)
			{
				if( Conf.Main.OptimizeOvl == ConfigConf.Optimization.Perf )
				{
					videoCanvasIR[videoIndex].NormRectIR = Rect;
				}
				else if( ImagerFG.FusionActive )
				{
					RectangleF r = ImagerFG.GetNormRectIR(videoIndex);
					videoCanvasIR[videoIndex].NormRectIR = r;
				}
				SetVideoWindowSize(videoIndex, false, false);
			}
			if(videoCanvasVis != null)
			{
				videoCanvasVis.NormRectIR = Rect;
			}
		}



		/// <summary>
		/// Adds one item per temperature range of the current optics, so item i is range i; this
		/// depends on the menu having been cleared first. The text is min .. max with zero
		/// decimals. The first range of a G7 optics is shown as sighting mode. Other ranges get the
		/// video formats whose IR framerate is listed for that range.
		/// </summary>
		private void Fill_contextMenuStrip_StatusLabel_TempRange()
		{
			DordeLio.ConfigCali.OpticsDef optics = Cali.Temperature.Optics[Effective.nOptics];
			DordeLio.ConfigCali.TemperatureRange[] tempRanges = optics.TempRanges;

			for (int i = 0; i < tempRanges.Length; i++)
			{
				DordeLio.ConfigCali.TemperatureRange tempRange = tempRanges[i];

				DordeLio.Temperature.Temperature Tmin = new DordeLio.Temperature.Temperature(units, tempRange.TempLo, Appl.Settings.TemperatureUnit);
				DordeLio.Temperature.Temperature Tmax = new DordeLio.Temperature.Temperature(units, tempRange.TempHi, Appl.Settings.TemperatureUnit);
				
				// Zero decimals keep the menu text short, for example 0 .. 250 rather than 0.0 ..
				// 250.0.
				Tmin.Decimal = 0; Tmax.Decimal = 0;

				string text;

				if (optics.IsG7 && i == 0)
				{
					text = rm.GetString("Str_SightingMode");
				}
				else
				{
					text = Tmin.ToString() + " .. " + Tmax.ToString();

					if (tempRanges[i].Framerates != null && tempRanges[i].Framerates.Length != 0) 
					{
						string formats = "";

						int countFormats = ImagerFG.GetVideoFormatCount();
						int indexFormat = ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat);
						string FormatString = "{0}x{1} @ {2:0}" + units.Hertz;

						for (int j = 0; j < countFormats; j++)
						{
							VideoFormat[] format = ImagerFG.GetVideoConfig(j);

							// format[0] is the first stream of the format. It is listed only when
							// its framerate, cast to ushort, has a non-negative index in this
							// range's framerate list.
							if ((format != null) && (Cali.GetFramerateIndex(Cali.GetOptics(Effective.nOptics), Cali.GetTempRange(Effective.Optics, i), (ushort)format[0].FR) >= 0)) 
							{
								if (formats.Length != 0) formats += ", ";
								formats += format[0].ToString(FormatString);
							}
						}

						if (formats.Length != 0)
						{
							text += " (" + formats + ")";
						}
					}
				}

				this.contextMenuStrip_StatusBar.Items.Add(text);
				// The Name suffix equals the range index i.
				this.contextMenuStrip_StatusBar.Items[i].Click += new EventHandler(OnClick_TempRange_Select);
				this.contextMenuStrip_StatusBar.Items[i].Name = String.Format("contextMenuStrip_StatusBar_MenuItem{0:D}", i);

				((ToolStripMenuItem)this.contextMenuStrip_StatusBar.Items[i]).Checked = (byte)((i == Effective.nTempRange) ? 1 : 0) != 0;

				ConfigConf.LinescannerSightingView altSV = Conf.Linescanner.AltSV;
				// Disabled when password-locked. Otherwise enabled unless the line scanner is on,
				// no show graph is built, sighting view is on, and the alternate sighting view
				// uses a temperature range; in that case only the range equal to that alternate
				// range stays enabled. Example: with all four conditions set and an alternate
				// range of 0..250, only the 0..250 item is enabled.
				this.contextMenuStrip_StatusBar.Items[i].Enabled = (byte)(
					(!PWLocked &&
					 (!Conf.Linescanner.Enable ||
					  ImagerFG.IsShowGraphBuilt ||
					  !Conf.Linescanner.SightingView || 
					  !Conf.Linescanner.AltSV.UseTempRange || 
					  altSV.TempRange == new Range(Tmin.TempF, Tmax.TempF))
					 ) ? 1 : 0) != 0;

			}
		}

		/// <summary>
		/// Only for non-fixed optics, one item per calibrated optics with the current one checked.
		/// Items are disabled while password-locked.
		/// </summary>
		private void Fill_contextMenuStrip_StatusLabel_Optics()
		{
			if (!ImagerFG.IsFixedOptics)
			{
				for (int i = 0; i < Cali.Temperature.Optics.Length; i++)
				{
					this.contextMenuStrip_StatusBar.Items.Add( OpticsString(Cali.Temperature.Optics[i]) );
					this.contextMenuStrip_StatusBar.Items[i].Click += new EventHandler(OnClick_Optics_Select);
					this.contextMenuStrip_StatusBar.Items[i].Name = String.Format("contextMenuStrip_StatusBar_MenuItem{0:D}", i);

					((ToolStripMenuItem)this.contextMenuStrip_StatusBar.Items[i]).Checked = (byte)((i == Effective.nOptics) ? 1 : 0) != 0;

					this.contextMenuStrip_StatusBar.Items[i].Enabled = (byte)(PWLocked ? 0 : 1) != 0;
				}
			}
		}

		/// <summary>
		/// Lists the video formats usable with the current temperature range. If the range has no
		/// framerate list, every non-null format is listed. counter1 is the menu position of the
		/// next item. counter2 counts every non-null format, including filtered ones, and goes into
		/// the Name. Example: with formats A (null), B (kept) and C (filtered), B gets position 0
		/// and name suffix 0, and C advances counter2 to 2.
		/// </summary>
		private void Fill_contextMenuStrip_StatusLabel_Framerate()
		{
			int indexFormat = 0;
			int counter1 = 0;
			int countFormats = ImagerFG.GetVideoFormatCount();
			int currentFormat = ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat);
			string FormatString = ": {0} x {1} @ {2:0}" + units.Hertz;

			indexFormat = 0;
			int counter2 = 0;
			counter1 = 0;


			if (0 < countFormats)
			{
				do 
				{
					VideoFormat[] formatArray2 = ImagerFG.GetVideoConfig(indexFormat);
					
					if (formatArray2 != null) 
					{
						EffectiveValues val = Effective;
						int nOptics = val.nOptics;
						int nTempRange = val.nTempRange;

						DordeLio.ConfigCali.Framerate[] framerates  = Cali.Temperature.Optics[nOptics].TempRanges[nTempRange].Framerates;


						if (framerates == null || framerates.Length == 0 || Cali.GetFramerateIndex(Cali.GetOptics(nOptics), Cali.GetTempRange(Effective.Optics, nTempRange), (ushort)formatArray2[0].FR) >= 0) 
						{
							string text = rm.GetString("fStr_IR") + formatArray2[0].ToString(FormatString);

							// A second stream in the format is appended as the VIS part.
							if (formatArray2.Length > 1)
							{
								text += ",  " + rm.GetString("fStr_VIS") + formatArray2[1].ToString(FormatString);
							}

							this.contextMenuStrip_StatusBar.Items.Add(text);
							this.contextMenuStrip_StatusBar.Items[counter1].Click += new EventHandler(OnClick_Framerate_Select);
							this.contextMenuStrip_StatusBar.Items[counter1].Name = String.Format("contextMenuStrip_StatusBar_MenuItem{0:D}", counter2);

							((ToolStripMenuItem)this.contextMenuStrip_StatusBar.Items[counter1]).Checked = (byte)((indexFormat == currentFormat) ? 1 : 0) != 0;

							this.contextMenuStrip_StatusBar.Items[counter1].Enabled = (byte)(PWLocked ? 0 : 1) != 0;
							counter1++;
						}

						counter2++;
					}

					indexFormat++;
				} while (indexFormat < countFormats);
			}
		}

		/// <summary>
		/// Builds one item per (temperature range, video format) pair whose framerate is listed for
		/// that range. Ranges without a framerate list contribute nothing. FormatString receives
		/// {0} Tmin, {1} Tmax, {2} width, {3} height, {4} framerate and {5} the Hertz unit. Names
		/// carry both the range index and the format index.
		/// </summary>
		private void Fill_contextMenuStrip_StatusLabel_TempRange_Framerate(string FormatString)
		{
			DordeLio.ConfigCali.TemperatureRange[] tempRanges = Cali.Temperature.Optics[Effective.nOptics].TempRanges;
			int indexFormat = ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat);

			int counter1 = 0;

			for (int i = 0; i < tempRanges.Length; i++)
			{
				DordeLio.ConfigCali.TemperatureRange tempRange = tempRanges[i];

				DordeLio.Temperature.Temperature Tmin = new DordeLio.Temperature.Temperature(units, tempRange.TempLo, Appl.Settings.TemperatureUnit);
				DordeLio.Temperature.Temperature Tmax = new DordeLio.Temperature.Temperature(units, tempRange.TempHi, Appl.Settings.TemperatureUnit);
				
				Tmin.Decimal = 0; Tmax.Decimal = 0;

				if (tempRanges[i].Framerates != null && tempRanges[i].Framerates.Length != 0) 
				{
					int countFormats = ImagerFG.GetVideoFormatCount();
					int currentFormat = ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat);

					int indexInRange = 0;
					if (0 < countFormats)
					{
						do 
						{
							VideoFormat[] formatArray2 = ImagerFG.GetVideoConfig(indexInRange);

							if ((formatArray2 != null) && (Cali.GetFramerateIndex(Cali.GetOptics(Effective.nOptics), Cali.GetTempRange(Effective.Optics, i), (ushort)formatArray2[0].FR) >= 0)) 
							{
								// Maps the loop index to a format and back to its index; this
								// value is what goes into the Name.
								int indexFormatInRange = ImagerFG.GetVideoFormatIndex(ImagerFG.GetVideoFormat(indexInRange));
								
								this.contextMenuStrip_StatusBar.Items.Add(String.Format(FormatString, Tmin.ToString(), Tmax.ToString(), formatArray2[0].W, 
									formatArray2[0].H, formatArray2[0].FR, units.Hertz));
								this.contextMenuStrip_StatusBar.Items[counter1].Click += new EventHandler(OnClick_TempRange_Framerate_Select);
								this.contextMenuStrip_StatusBar.Items[counter1].Name = String.Format("contextMenuStrip_StatusBar_MenuItem{0:D}_{1:D}", i, indexFormatInRange);

								((ToolStripMenuItem)this.contextMenuStrip_StatusBar.Items[counter1]).Checked = (byte)((i == Effective.nTempRange) && (indexInRange == indexFormat) ? 1 : 0) != 0;

								ConfigConf.LinescannerSightingView altSV = Conf.Linescanner.AltSV;
								// Same enabling rule as the plain temperature-range menu, applied
								// to each pair's range.
								this.contextMenuStrip_StatusBar.Items[counter1].Enabled = (byte)(
									(!PWLocked &&
									 (!Conf.Linescanner.Enable ||
									  ImagerFG.IsShowGraphBuilt ||
									  !Conf.Linescanner.SightingView || 
									  !Conf.Linescanner.AltSV.UseTempRange || 
									  altSV.TempRange == new Range(Tmin.TempF, Tmax.TempF))
									 ) ? 1 : 0) != 0;

								counter1++;
							}
							indexInRange++;
						} while (indexInRange < countFormats);
					}
				}
			}
		}

		/// <summary>
		/// Adds a header label and a numeric field from 0.01 to 1.1 in steps of 0.001. When an
		/// imager exists but is neither previewing nor capturing, the field edits the playback
		/// emissivity. Otherwise it edits the device setting. No header is added when rm is null.
		/// </summary>
		private void Fill_contextMenuStrip_StatusLabel_Emissivity()
		{
			ToolStripNumericUpDown toolStripNumericUpDown1 = new ToolStripNumericUpDown();
            ToolStripNumericUpDown toolStripNumericUpDown2 = new ToolStripNumericUpDown();

			if (rm != null) 
			{
				if ((ImagerFG != null) && !ImagerFG.IsPreviewingOrCapturing) 
				{
					this.contextMenuStrip_StatusBar.Items.Add(new ToolStripLabel(rm.GetString("Str_StatusLabel_Emissivity_Playing")));
				} 
				else 
				{
					this.contextMenuStrip_StatusBar.Items.Add(new ToolStripLabel(rm.GetString("Str_StatusLabel_Emissivity_Device")));
				}
			}

			toolStripNumericUpDown2.NumericUpDownControl.DecimalPlaces = 3;
			toolStripNumericUpDown2.NumericUpDownControl.Increment =      (decimal)0.001;
			toolStripNumericUpDown2.NumericUpDownControl.Minimum =        (decimal)0.01;
			toolStripNumericUpDown2.NumericUpDownControl.Maximum =        (decimal)1.1;
			toolStripNumericUpDown2.NumericUpDownControl.ValueChanged += new EventHandler(OnValueChanged_Emissivity);
			// The ValueChanged handler is already attached, so this assignment can run
			// OnValueChanged_Emissivity, which writes the value back and calls ConfigChanged.
			if ((ImagerFG != null) && !ImagerFG.IsPreviewingOrCapturing) 
			{
				toolStripNumericUpDown2.NumericUpDownControl.Value = (decimal)Conf.Playing.Emissivity;
			} 
			else 
			{
				toolStripNumericUpDown2.NumericUpDownControl.Value =   (decimal)Conf.Settings.Emissivity;
			}
			toolStripNumericUpDown2.Name = String.Format("contextMenuStrip_StatusBar_MenuItem0");
			((ToolStripControlHost)toolStripNumericUpDown2).Enabled = (byte)(PWLocked ? 0 : 1) != 0;
			// During playback the field stays enabled only when not locked and
			// Conf.Playing.UseEmissivity is set.
			if (((ToolStripControlHost)toolStripNumericUpDown2).Enabled && (ImagerFG != null) && !ImagerFG.IsPreviewingOrCapturing) 
			{
				((ToolStripControlHost)toolStripNumericUpDown2).Enabled = Conf.Playing.UseEmissivity;
			}
			toolStripNumericUpDown2.AutoSize = true;
			// Moves the menu up by its own height.
			Point location = new Point(contextMenuStrip_StatusBar.Left, contextMenuStrip_StatusBar.Top - contextMenuStrip_StatusBar.Height);
			this.contextMenuStrip_StatusBar.Location = location;

			this.contextMenuStrip_StatusBar.Items.Add(toolStripNumericUpDown2);
		}

		/// <summary>
		/// Adds one field for the fixed ambient temperature, from -50 to 3000 in steps of 0.1.
		/// Because the menu was cleared just before, Items[0] is this field.
		/// </summary>
		private void Fill_contextMenuStrip_StatusLabel_TAmbient()
		{
			ToolStripNumericUpDown toolStripNumericUpDown = new ToolStripNumericUpDown();
			
			toolStripNumericUpDown.NumericUpDownControl.DecimalPlaces = 1;
			toolStripNumericUpDown.NumericUpDownControl.Increment =      (decimal)0.1;
			toolStripNumericUpDown.NumericUpDownControl.Minimum =        (decimal)-50;
			toolStripNumericUpDown.NumericUpDownControl.Maximum =        (decimal)3000;
			toolStripNumericUpDown.NumericUpDownControl.ValueChanged += new EventHandler(OnValueChanged_TAmb);
			toolStripNumericUpDown.NumericUpDownControl.Value =          (decimal)Conf.Settings.FixedTAmb;
			this.contextMenuStrip_StatusBar.Items.Add(toolStripNumericUpDown);
			this.contextMenuStrip_StatusBar.Items[0].Name = ("contextMenuStrip_StatusBar_MenuItem0");
			this.contextMenuStrip_StatusBar.Items[0].Enabled = (byte)(PWLocked ? 0 : 1) != 0;
			((ToolStripNumericUpDown)this.contextMenuStrip_StatusBar.Items[0]).NumericUpDownControl.AutoSize = true;
		}

		/// <summary>
		/// Clears the menu and then fills it for the clicked label. The fill methods index Items
		/// from 0 and depend on this clear. For HardwareRev 2100..2198 or 4000..4198, both the
		/// temperature-range and framerate labels show the combined range/format list, each with
		/// its own text layout. Example: 2150 uses the combined list and 2199 uses the separate
		/// lists. An unmatched label leaves the menu empty.
		/// </summary>
		private void Fill_contextMenuStrip_StatusBar(object @object)
		{
			this.contextMenuStrip_StatusBar.Items.Clear();

			if (@object == StatusLabel_Optics)
			{
				Fill_contextMenuStrip_StatusLabel_Optics();
			}
			else if (@object == StatusLabel_Emissivity)
			{
				Fill_contextMenuStrip_StatusLabel_Emissivity();
			}
			else if (@object == StatusLabel_TAmb)
			{
				Fill_contextMenuStrip_StatusLabel_TAmbient();
			}
			else if( ((ImagerFG.HardwareRev >= 2100) && (ImagerFG.HardwareRev < 2199 )) 
			    ||  ((ImagerFG.HardwareRev >= 4000) && (ImagerFG.HardwareRev < 4199 )) )
			{
				if (@object == StatusLabel_TempRange)
				{
					Fill_contextMenuStrip_StatusLabel_TempRange_Framerate("{0}..{1} ({2}x{3} @ {4:0}{5})");
				}
				else if (@object == StatusLabel_Framerate)
				{
					Fill_contextMenuStrip_StatusLabel_TempRange_Framerate("{4:0}{5} ({2}x{3}, {0}...)");
				}
			}
			else
			{
				if (@object == StatusLabel_TempRange)
				{
					Fill_contextMenuStrip_StatusLabel_TempRange();
				}
				else if (@object == StatusLabel_Framerate)
				{
					Fill_contextMenuStrip_StatusLabel_Framerate();
				}
			}
		}

		/// <summary>
		/// Uses the same live/playback test as the emissivity menu, so the value lands in the store
		/// that the field was loaded from.
		/// </summary>
		private void OnValueChanged_Emissivity(object sender, System.EventArgs e)
		{
			if ((ImagerFG != null) && !ImagerFG.IsPreviewingOrCapturing) 
			{
				Conf.Playing.Emissivity = (double)((NumericUpDown)sender).Value;
			} 
			else 
			{
				Conf.Settings.Emissivity = (double)((NumericUpDown)sender).Value;
			}

			ConfigChanged(this, true, false);
		}

		private void OnValueChanged_TAmb(object sender, System.EventArgs e)
		{
			Conf.Settings.FixedTAmb = (double)((NumericUpDown)sender).Value;
			ConfigChanged(this, true, false);
		}



		/// <summary>
		/// Asks the user only when the requested format's first-stream height is 8 or less and the
		/// current format's is above 8, for example 8 after 288. Yes (Keep) returns false. No
		/// (Delete) removes all measure areas and returns false. Cancel returns true. Returns false
		/// when no prompt is needed. Returns true when either format lookup is null or empty.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckNarrowFormat(DordeLio.VideoFormat format)
		{
			DordeLio.VideoFormat[] arr1 = ImagerFG.GetVideoConfig(format);
			DordeLio.VideoFormat[] arr2 = ImagerFG.GetVideoConfig(Conf.Settings.Videoformat);
			DordeLio.VideoFormat[] arr3 = arr1;

			if ((arr3 != null) && (arr3.Length != 0) && (arr2 != null) && (arr2.Length != 0))
			{
				if ((arr3[0].H <= 8) && (arr2[0].H > 8))
				{
					var f = new FormMessage(
						this.rm,
						this.rm.GetString("Str_MsgAskSwitchNarrowFormat"),
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1,
						null,
						true,
						this.Appl.Messages.MsgAskSwitchNarrowFormat);

					f.SetButtonTexts(new string[] { this.rm.GetString("Str_Keep"), this.rm.GetString("Str_Delete") });
					var form4 = f;
					DialogResult result1 = form4.ShowMessage(this, true);

					if (result1 == DialogResult.Yes)
					{
						return false;
					}

					if (result1 == DialogResult.No)
					{
						RemoveAllMeasureArea();
						return false;
					}
					
					return true;
				}

				return false;
			}

			return true;
		}

		private void SetupVideoCanvasForClippingFormatSetup(DordeLio.VideoFormat format, DordeLio.VideoFormat clipFormat, Point maxPosition)
		{
		}

		/// <summary>
		/// Acts on keys while a valid clipping control exists. Return commits the chosen format,
		/// temperature range and position. Escape restores the saved format, range, position,
		/// rotation, zoom and line scanner state. Space centres the rectangle, and the arrows move
		/// it by one. Space and the arrows return early and keep clipping active. Every other path
		/// clears ClippingControl, marks the format change as coming from the status line, and
		/// raises ConfigChanged.
		/// </summary>
		private void SetupClippingFormatReady(Keys keyData)
		{
			if ((Conf.Settings.ClippingControl != null) && Conf.Settings.ClippingControl.Valid)
			{
				switch (keyData)
				{
				case Keys.Return:
					videoCanvasIR[0].ShowClippingFormatRect = false;
					VideoCanvasIR t = videoCanvasIR[1];
					if (t != null)
					{
						t.ShowClippingFormatRect = false;
					}

                    Conf.Settings.Videoformat = Conf.Settings.ClippingControl.Videoformat;

					// The cast to object forces a reference null check, which bypasses any
					// overloaded == on the range type.
					if ((object)Conf.Settings.ClippingControl.TempRange != null)
					{
                        Conf.Settings.TempRange = Conf.Settings.ClippingControl.TempRange;
					}

					Conf.Settings.Set_ClippingFormatPosition(Conf.Settings.ClippingControl.VideoformatIR_Full, Conf.Settings.ClippingControl.VideoformatIR_Clipped, Conf.Settings.ClipFormatPos);
					break;

				case Keys.Escape:
					videoCanvasIR[0].ShowClippingFormatRect = false;
					VideoCanvasIR t2 = videoCanvasIR[1];
					if (t2 != null)
					{
						t2.ShowClippingFormatRect = false;
					}

					Conf.Settings.Videoformat = Conf.Settings.ClippingControl.OldVideoformat;
					Conf.Settings.TempRange = Conf.Settings.ClippingControl.OldTempRange;
					Conf.Settings.ClipFormatPos = Conf.Settings.ClippingControl.OldClippingFormatPosition;
					Conf.Settings.Rea.Rotation = Conf.Settings.ClippingControl.Rotation;
					Conf.Settings.Rea.Zoom = Conf.Settings.ClippingControl.Zoom;
					Conf.Linescanner.IsEnable = Conf.Settings.ClippingControl.LSenabled;
					break;

				case Keys.Space:
					// Centring uses the imager's centre position for the pending clipped format.
					Conf.Settings.ClipFormatPos = ImagerFG.GetClippedFormatCenterPosition(Conf.Settings.ClippingControl.Videoformat);

					// The second canvas copies the first canvas's rect size so both overlays
					// match.
					var size1 = videoCanvasIR[0].ClippingFormatRect.size;
					videoCanvasIR[0].ClippingFormatRect = new ConfigFile.Rect(Conf.Settings.ClipFormatPos, size1);

                    VideoCanvasIR[] irVideoCanvases1 = videoCanvasIR;
					if (irVideoCanvases1[1] != null)
					{
                        var size2 = irVideoCanvases1[0].ClippingFormatRect.size;
						videoCanvasIR[1].ClippingFormatRect = new ConfigFile.Rect(Conf.Settings.ClipFormatPos, size2);
                    }
					return;

				case Keys.Left:
				case Keys.Right:
					// The new position is clamped to the range 0..ClippingFormatMaxPosition of
					// canvas 0. Example: with max X 10, pressing Right at 10 gives 11 and clamps
					// back to 10, and pressing Left at 0 gives -1 and clamps to 0.
					Conf.Settings.ClipFormatPos.X += ((keyData == Keys.Right) ? 1 : -1);

					int clippedX = (Conf.Settings.ClipFormatPos.X < videoCanvasIR[0].ClippingFormatMaxPosition.X) ? Conf.Settings.ClipFormatPos.X : videoCanvasIR[0].ClippingFormatMaxPosition.X;
					Conf.Settings.ClipFormatPos.X = (clippedX > 0) ? clippedX : 0;

					videoCanvasIR[0].ClippingFormatRect = new ConfigFile.Rect(Conf.Settings.ClipFormatPos, videoCanvasIR[0].ClippingFormatRect.size);
					{
						VideoCanvasIR[] canvasArray1 = videoCanvasIR;
						if (canvasArray1[1] != null)
						{
							videoCanvasIR[1].ClippingFormatRect = new ConfigFile.Rect(Conf.Settings.ClipFormatPos, canvasArray1[0].ClippingFormatRect.size);
						}
						return;
					}

				case Keys.Up:
				case Keys.Down:
					Conf.Settings.ClipFormatPos.Y += ((keyData == Keys.Down) ? 1 : -1);

					int clippedY = (Conf.Settings.ClipFormatPos.Y < videoCanvasIR[0].ClippingFormatMaxPosition.Y) ? Conf.Settings.ClipFormatPos.Y : videoCanvasIR[0].ClippingFormatMaxPosition.Y;
					Conf.Settings.ClipFormatPos.Y = (clippedY > 0) ? clippedY : 0;

					videoCanvasIR[0].ClippingFormatRect = new ConfigFile.Rect(Conf.Settings.ClipFormatPos, videoCanvasIR[0].ClippingFormatRect.size);

                    VideoCanvasIR[] irVideoCanvases2 = videoCanvasIR;
					if (irVideoCanvases2[1] != null)
					{
						videoCanvasIR[1].ClippingFormatRect = new ConfigFile.Rect(Conf.Settings.ClipFormatPos, irVideoCanvases2[0].ClippingFormatRect.size);
					}
					return;
				}
			}

			VideoFormat_ChangedFromStatusLine = true;
			Conf.Settings.ClippingControl = null;
			ConfigChanged(this, true, true);
		}




		/// <summary>
		/// Returns the optics definition for Effective.nOptics. Returns null if Effective, Cali,
		/// its Temperature or the Optics array is missing, or if the index is out of range.
		/// </summary>
		private ConfigCali.OpticsDef OnGetOpticsDef()
		{
			if (Effective != null)
			{
				int index = Effective.nOptics;

				if (Cali != null)
				{
					if (Cali.Temperature != null)
					{
						if (Cali.Temperature.Optics != null)
						{
							if (index >= 0)
							{
								if (index < Cali.Temperature.Optics.Length)
								{
									return Cali.Temperature.Optics[index];
								}
							}
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Mirrors the selected polygon object and point index to each IR canvas that exists.
		/// </summary>
		private void PolygonPointSelected(int idxMeasureObject, int idxPoint)
		{
			VideoCanvasIR t = videoCanvasIR[0];

			if (t != null)
			{
				t.PolygonPointSelected_IdxMeasureObject = idxMeasureObject;
				videoCanvasIR[0].PolygonPointSelected_IdxPoint = idxPoint;
			}

			VideoCanvasIR t2 = videoCanvasIR[1];
			
			if (t2 != null)
			{
				t2.PolygonPointSelected_IdxMeasureObject = idxMeasureObject;
				videoCanvasIR[1].PolygonPointSelected_IdxPoint = idxPoint;
			}
		}

		/// <summary>
		/// Uses get_ResolutionIR only when the line scanner is enabled, no show graph is built and
		/// sighting view is off. Otherwise it uses the source IR resolution.
		/// </summary>
		private System.Drawing.Size EffectiveResolutionIR()
		{
			System.Drawing.Size ret;

			if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && !Conf.Linescanner.SightingView)
			{
				ret = ImagerFG.get_ResolutionIR(0);
			}
			else
			{
				ret = ImagerFG.get_SourceResolutionIR(0);
			}

			return ret;
		}

		#endregion

	}
}
