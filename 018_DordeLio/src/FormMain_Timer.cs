using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Text;
using DordeLio.FastScreenCapture;
using DordeLio.FilterGraph;
using DordeLio.Merger;
using Ruler;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace DordeLio
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		private unsafe int MainTimer200ms()
		{
			SetStatusLabelPIF();

			ToolPIF tft = toolPIF;
			if (tft != null && tft.Visible)
			{
				EffectiveValues ef;
				ef = Effective;
				toolPIF.UpdateData(ef.PIFAI, ef.PIFDI, ef.PIFDICount, Conf, ImagerFG);
			}

			if (ImagerFG.IsPreviewingOrCapturing)
			{
				int i;
				int i0;
				int iMax;
				int i1;
				PIFSlope slope;
				bool enabled = false;
				ConfigConf.PIFSection pifsec;
				pifsec = Conf.Settings.PIF;

				i = 0;
				var __PIF_In__Channe__L = pifsec.In.Channel;
				var __PIF_In__Channe__L_Length = __PIF_In__Channe__L.Length;
				while (i < __PIF_In__Channe__L_Length)
				{
					if (__PIF_In__Channe__L[i].Mode != ConfigConf.PifInMode.Off)
					{
						enabled = true;
					}
					
					i++;
				}


				if (PIFinSlope != null && enabled)
				{
					ushort[] voltages;
					int voltagesLength;
					int iMax0;
					voltages = ImagerFG.PIFAI;
					iMax0 = pifsec.In.Channel.Length;
					voltagesLength = voltages.Length;
					
					if (iMax0 >= voltagesLength) iMax = voltagesLength;
					else iMax = iMax0;
					
					var localPIFinSlope = PIFinSlope;
					i0 = localPIFinSlope.Length;
					
					if (iMax >= i0) i1 = i0;
					else
					{
						if (iMax0 >= voltagesLength) i1 = voltagesLength;
						else i1 = iMax0;
					}
					
					for(i = 0; i < i1; ++i)
					{
						slope = localPIFinSlope[i];
						double value;
						Referencing eref;

						if (slope != null)
						{
							switch (pifsec.In.Channel[i].Mode)
							{
								case ConfigConf.PifInMode.Emissivity:
									double value0;
									
									value0 = slope.FTemp(voltages[i]);
									
									if (value0 < 1.1f) value = value0;
									else value = 1.1f;
									
									if (value > 0.01f) value0 = value;
									else value0 = 0.01f;
									
									if (Math.Abs(value0 - Effective.Emissivity) > 0.001)
									{
										SetEffectiveEmissivity(value0);
									}
									break;
								case ConfigConf.PifInMode.TAmb:
									double d;
									
									d = slope.FTemp(voltages[i]);
									
									if (d < 3000.0) value = d;
									else value = 3000.0;
									
									if (value > -50.0) d = value;
									else d = -50.0;
									
									if (Math.Abs(d - Effective.TDAmb) > 0.1)
									{
										SetEffectiveTAmbient(d);
									}
									break;
								case ConfigConf.PifInMode.TRef:
									double ds;
									
									ds = slope.FTemp(voltages[i]);
									
									if (ds < 3000.0) value = ds;
									else value = 3000.0;
									
									if (value > -50.0) ds = value;
									else ds = -50.0;
						
									eref = Effective.Ref;
									
									if (Math.Abs(ds - eref.TRef) > 0.1 || eref.ForceUpdate)
									{
										SetEffectiveTReference(ds, false);
									}
									break;
								default:
									break;
							}
						}
					}
				}
				

				if (PIFoutSlope != null)
				{
					int iMax1;
					int i2;
					PIFSlope[] localPIFoutSlope = PIFoutSlope;
					iMax1 = pifsec.Out.Channel.Length;
					i2 = localPIFoutSlope.Length;
					
					if (iMax1 >= i2) iMax = i2;
					else iMax = iMax1;
					
					for(i = 0; i < iMax; ++i)
					{
						if (PIFoutSlope[i] != null)
						{
							switch (pifsec.Out.Channel[i].Mode)
							{
								case ConfigConf.PifOutMode.TInt:
									if (!ImagerFG.AllowAutonomousMode)
									{
										ImagerFG.SetPifAO(PIFoutSlope[i].FVolt(Effective.Temps.Box), (byte)i);
									}
									break;
								case ConfigConf.PifOutMode.Alarm:
									SetAlarmToPIF(CheckAlarmsToPIF((ushort)(1 << i)), 1 << i);
									break;
								default:
									break;
							}
						}
					}
				}
				
				if (!Conf.Linescanner.Enable
				    || ImagerFG.IsShowGraphBuilt
				    || Conf.Linescanner.SightingView
				    || (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.Mode == ConfigConf.LSMode.Continuous)
				    || LinescannerRunning
				    || (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.Mode == ConfigConf.LSMode.ExternalTriggered && LinescannerFirstTrigger))
				{
					DateTime dateTime;
					dateTime = DateTime.Now;
					videoCanvasIR[0].TimeStamp = dateTime;
				}
				
				if (!holdEventGrabber)
				{
                    if (videoCanvasIR[1] != null)
					{
						if (!ImagerFG.get_FreezeImage(1))
						{
							DateTime dt;
							dt = videoCanvasIR[0].TimeStamp;
							videoCanvasIR[1].TimeStamp = dt;
						}
					}
				}
			}


			if (FlagWasSmartAvoided)
			{
				FlagControl(true);
			}
			
			if (Visible && WindowState != FormWindowState.Minimized && ImagerFG.IsDoingAnything)
			{
				if (!ImagerFG.IsPlaying || Radiometric)
				{
					DoPickTempEx();
					if (tool3DChart.Visible)
					{
						if (this[FormMainTool.Chart3D] && holdEventGrabber)
							Do3DChart(1);
						else 
							Do3DChart(0);
					}
				}
			}
			
			if (SetPalettePending)
			{
				SetPalettePending = false;
				SetPalette(0, false);
				SetPalette(1, false);
			}
			
			HWND__* windowPtr;
			windowPtr = hWndMonitorAppl;
			
			if (windowPtr != null)
			{
				Program.SendMessageA(windowPtr, 1024u, 0u, 0);
			}
			
			return 0;
		}

		private int MainTimer500ms()
		{
            int i;
			int indexChip;
			int indexInt;
			
			if (BlockAlarm)
			{
				int _dummy_const__;
				_dummy_const__ = (CheckAlarmAppl()?0:1);
				BlockAlarm = _dummy_const__!=0;
				SetAlarmToPIF_Enable();
			}
			
			SetEffectiveTemps();
			if (Visible && WindowState != FormWindowState.Minimized && ImagerFG.IsDoingAnything)
			{
				if ((ImagerFG.Mode == FGMode.Play) == StatusLabel_Framerate.Visible)
				{
					StatusLabel_Framerate.Visible = ImagerFG.Mode != FGMode.Play;
				}
				if (!IsInTemperatureMode)
				{
					FormatFramerates();
				}
				
				if (doGetCaptureStatus || doGetCaptureStatus_FastCapture)
				{
					DoGetCaptureStatus();
				}
				
				if (!ImagerFG.IsPlaying || Radiometric)
				{
					if (toolHistogram.Visible)
					{
						DoHistogram();
					}
					ToolControl localtoolControl = toolControl;
					if (localtoolControl != null && localtoolControl.Visible)
					{
						EffectiveValues ef;
						EffectiveTemps eff;
						TimeSpan t;
						double ms;
						double framerate;
						VideoFormat format;
						ef = Effective;
						eff = ef.Temps;
						toolControl.ShowTemps(eff.Chip, eff.Flag, eff.Box, eff.Optics, ef.CounterHW);
						if (!ImagerFG.IsRemoteDevice)
						{
							t = ImagerFG.ImgProcTime;
							ms = ((double)t.Ticks) / 10000;
							double cpuload;
							if (ImagerFG.IsPreviewingOrCapturing && ImagerFG.IsLocalDevice)
							{
								format = ImagerFG.GetCurrentVideoFormat();
								if (format != null)
								{
									framerate = format.FR;
								}
								else
								{
									framerate = 0;
								}
								cpuload = framerate;
							}
                            else
                            {
                                cpuload = ImagerFG.GetMaxFramerate();
                            }
							toolControl.labelImgProcTime.Text = string.Format("{0:0.00}ms, {1}%", ms, (int)(cpuload * ms / 10));
						}
					}

					if (toolDigitalFlow.Visible)
					{
						indexInt = IndexTempIntern_Digital;
						if (indexInt >= 0)
						{
							toolDigitalFlow.SetValue(indexInt, Effective.Temps.Box);
						}

						indexChip = IndexTempChip_Digital;
						if (indexChip >= 0)
						{
							toolDigitalFlow.SetValue(indexChip, Effective.Temps.Chip);
						}
					}
				}
			}
			
			if (ImagerFG.IsCapturingAlt || (ImagerFG.IsPreviewingAlt && IsTimedSnapshotting || currentFastCaptureMode == FastCaptureMode.FastCaptureIIisrecording))
			{
				string szDummy;
				var recTime = DateTime.Now - RecordingStartTime;
				szDummy = recTime.ToString();
				i = szDummy.LastIndexOf(".");
				if (i >= 0)
				{
					szDummy = szDummy.Remove(i);
				}

				if (ImagerFG.IsCapturing)
				{
					double fileSize;
					long rawFileSize = ImagerFG.RecFileSize/1024;
					fileSize = rawFileSize;
					if (fileSize < 1024)//KBytes
						szDummy += " " + fileSize.ToString("F1") + rm.GetString("Str_UnitKByte");
					else if (fileSize < 1024 * 1024)//MBytes
						szDummy += " " + (fileSize * (1.0/1024.0)).ToString("F1") + rm.GetString("Str_UnitMByte");
					else
						szDummy += " " + (fileSize * (1.0/1024.0/1024.0)).ToString("F2") + rm.GetString("Str_UnitGByte");
				}
				else if (ImagerFG.IsPreviewing && IsTimedSnapshotting)
				{
					if (IsTriggeredRecording && !IsTimeControlledRecording)
						szDummy += " (" + TimedSnapshottingCounter + ")";
					else
						szDummy += " (" + TimedSnapshottingCounter + "/" + Conf.Recording.SnapshotRecCount + ")";
				}
				
				StatusLabel_Text.Text = RecordingStatusString + " " + szDummy;
			}

			RawFileState currentRawFileState;
			currentRawFileState = ImagerFG.RawFileStatus;
			if (LastRawFileState != currentRawFileState)
			{
				OnNewRawFileState(ImagerFG.RawFileStatus);
			}

			if (ImagerFG.IsCapturingAlt || (ImagerFG.IsPreviewingAlt && IsTimedSnapshotting) || currentFastCaptureMode == FastCaptureMode.FastCaptureIIisrecording || currentRawFileState == RawFileState.Recording)
			{
				if (StatusLabel_Text.BackColor == Color.Red)
				{
					StatusLabel_Text.BackColor = SystemColors.Control;
					StatusLabel_Text.ForeColor = SystemColors.ControlText;
					FastCapture_StatusLabel_Text_Resetrequired = false;
				}
				else
				{
					StatusLabel_Text.BackColor = Color.Red;
					StatusLabel_Text.ForeColor = Color.White;
					FastCapture_StatusLabel_Text_Resetrequired = true;
				}
			}
			else
			{
				if (FastCapture_StatusLabel_Text_Resetrequired)
				{
					StatusLabel_Text.BackColor = SystemColors.Control;
					StatusLabel_Text.ForeColor = SystemColors.ControlText;
					FastCapture_StatusLabel_Text_Resetrequired = false;
				}
			}

			if (Appl.Main.captureScreenIsActive && minRecExceeds && !toolStripButton_File_CaptureScreen_Record.Enabled)
			{
				toolStripButton_File_CaptureScreen_Record.Enabled = true;
				MenuItem_File_CaptureScreen_Record.Enabled = true;
			}
			if (!PWLocked && Appl.Main.captureScreenIsActive == toolStripButton_File_CaptureScreen_Replay.Enabled)
			{
				toolStripButton_File_CaptureScreen_Record.BackColor = Appl.Main.captureScreenIsActive ? Color.Red : SystemColors.Control;
				toolStripButton_File_CaptureScreen_Replay.Enabled = !Appl.Main.captureScreenIsActive;
				MenuItem_File_CaptureScreen_Play.Enabled = !Appl.Main.captureScreenIsActive;
			}

			if (wmvRecordFails)
			{
				Notifier(rm.GetString("Str_CaptureScreenFail") + "!");
				wmvRecordFails = false;
			}
			
			NotifierMessages notifierMessages;
      notifierMessages = Messages;
			
			if (notifierMessages != null && notifierMessages.Priority != NotifierMessagePriority.None)
			{
				StatusLabel_Notifier.Text = Messages.Get();
				switch (Messages.Priority)
				{
					case NotifierMessagePriority.Error:
						StatusLabel_Notifier.ForeColor = Color.Red;
						break;
					case NotifierMessagePriority.Severe:
						if (StatusLabel_Notifier.ForeColor == Color.Red)
							StatusLabel_Notifier.ForeColor = StatusLabel_Notifier.BackColor;
						else 
							StatusLabel_Notifier.ForeColor = Color.Red;
						break;
					default:
						StatusLabel_Notifier.ForeColor = SystemColors.WindowText;
						break;
				}
				StatusLabel_Notifier.Visible = true;
			}
			else {
				StatusLabel_Notifier.Visible = false;
			}


			if (FlashingConfigurationState != FlashConfigurationState.Inactive)
			{
				FlashingConfigurationProgress();
			}
			
			ImagerMerger.DoInit();
			
			if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.IsAutoDetect && Conf.Linescanner.AutoDetect.LocationChanged)
			{
				ConfigLinescannerSlit();
			}
			
			return 0;
		}

		private int MainTimer1000ms()
		{
			ToolGraph ToolGraphxx;
			int i;
			MergerInfo[] mergerInfos;
			bool flag;
			int t;
			bool isInitialized;
			MergerInfo mi;
			
			if (ImagerFG.IsPreviewingOrCapturing)
			{
				FlagControl(false);
				if (DateTime.Now >= NextTimeControlledRecording)
				{
					if (!DialogVisible)
					{
						string szResID;
						szResID = (Conf.Recording.RecMode == ConfigConf.RecordingMode.Video) ? "Str_Recording_TimerCtrl" : "Str_Snapshotting_TimerCtrl" ;
						IsTimeControlledRecording = true;
						SetRecording(DeviceStatusString + " " + rm.GetString(szResID));
					}
					CalcNextTimeControlledRecordingOrSnapshot();
				}
				
				if (DateTime.Now >= NextTimeControlledSnapshot)
				{
					if (!DialogVisible)
					{
						this.Snapshot(false, true, false);
					}
					CalcNextTimeControlledRecordingOrSnapshot();
				}
			}

			if (InitialBlackoutTimer == 0)
			{
				SetAlarmAppl(CheckAlarmsAppl());
				AlarmAppl();
				
				if (ImagerFG.IsMergedDevice)
				{
					if (ImagerMerger != null && ImagerMerger.Count != 0)
					{
						mergerInfos = ImagerMerger.MergerInfos;
						if (toolMerger != null && toolMerger.Visible)
						{
							toolMerger.UpdateData(mergerInfos);
						}
						if (mergerInfos != null && Block_FrameTimeout)
						{
							flag = true;//isInitialized
							i = 0;
							t = mergerInfos.Length;
							while (i < t)
							{
								mi = mergerInfos[i];
								if (mi.IsConnected && mi.InitCounter == 0)
								{
									isInitialized = true;
								}
								else {
									isInitialized = false;
								}
								flag = flag && isInitialized;
								i++;
							}
							Block_FrameTimeout = !flag;
						}
					}
				}
			}


			ToolControl localtoolControl;
			localtoolControl = toolControl;
			if (localtoolControl != null && localtoolControl.Visible && ImagerFG.IsPreviewingOrCapturing)
			{
				toolControl.Fid = ImagerFG.Fid;
				toolControl.Skim = ImagerFG.Skim;
				toolControl.DCF = ImagerFG.DistanceCorrectionFactor;
			}

			ToolGraphxx = toolGraph;//do not (re-)move this to the IF-brackets below
			if (ToolGraphxx != null)
			{
				ToolGraphxx = toolGraph;
				if (ToolGraphxx.Visible != ToolGraphxx.OldVisible || ToolGraphxx.Visible && !toolGraph.Valid)
				{
					toolGraph.Init();
				}
			}
			
			var tim = TimeControlledRecordingTimelimit;
			if (tim > 0 && IsTimeControlledRecording)
			{
				TimeControlledRecordingTimelimit = tim - 1;
			}
			
			return 0;
		}
		
		private int MainTimer2000ms()
		{
			if (IsInTemperatureMode)
			{
				FormatFramerates();
			}
			
			if (ImagerFG.IsRemoteDevice)
			{
				ImagerFG.RemoteDevice_ConnectTimer();
			}
			
			return 0;
		}
		
		private int MainTimer5000ms()
		{
			double t;
			
			if (ImagerFG.IsPreviewingOrCapturing && Conf.Settings.PIF.IsExternalTAmbient == 0 && !Conf.Settings.UseFixedTAmb)
			{
				t = InternalTAmbient();
				if (Math.Abs(Effective.TDAmb - t) >= 0.1)
				{
					SetEffectiveTAmbient(t);
				}
			}
			
			return 0;
		}
		
		private int MainTimerXs()
		{
			return 0;
		}
		
		private void OccasionalTimer()
		{
			int previousConnectCounter;
			int connectCounter;
			int forceFlagTicks;
			int rebuildTicks;
			int restartDisplayTicks;
			int mergingConnectTicks;
			int mergingConfigTicks;
			int reconnectTicks;
			if (DoInit)
			{
				DoInit = false;
				AppInit();
			}
			int isReconnectPendingTimer = IsReconnectPendingTimer;
			if (isReconnectPendingTimer != 0)
			{
				reconnectTicks = isReconnectPendingTimer - 1;
				IsReconnectPendingTimer = reconnectTicks;
				if (reconnectTicks == 0)
				{
					ReconnectVideoDeviceBySerialNumber();
				}
			}
			int isMergingConfigPendingTimer = IsMergingConfigPendingTimer;
			if (isMergingConfigPendingTimer != 0)
			{
				mergingConfigTicks = isMergingConfigPendingTimer - 1;
				IsMergingConfigPendingTimer = mergingConfigTicks;
				if (mergingConfigTicks == 0)
				{
					ImagerMerger.SetConfig(Conf.Merging.Device);
				}
			}
			int isMergingConnectPendingTimer = IsMergingConnectPendingTimer;
			if (isMergingConnectPendingTimer != 0)
			{
				mergingConnectTicks = isMergingConnectPendingTimer - 1;
				IsMergingConnectPendingTimer = mergingConnectTicks;
				if (mergingConnectTicks == 0)
				{
					if (ImagerFG.AllowRebuild)
					{
						MergingConnect();
					}
					else
					{
						connectCounter = IsMergingConnectPendingTimer_Counter;
						previousConnectCounter = connectCounter;
						IsMergingConnectPendingTimer_Counter = connectCounter + 1;
						if (previousConnectCounter > 5)
						{
							ApplReinit();
						}
						else
						{
							ImagerFG.DeliverDummyFrame();
							IsMergingConnectPendingTimer = SetOccasionalTimer(0.1);
						}
					}
				}
			}
			int isRestartDisplayFGPendingTimer = IsRestartDisplayFGPendingTimer;
			if (isRestartDisplayFGPendingTimer != 0)
			{
				restartDisplayTicks = isRestartDisplayFGPendingTimer - 1;
				IsRestartDisplayFGPendingTimer = restartDisplayTicks;
				if (restartDisplayTicks == 0)
				{
					if (ImagerFG.AllowRebuild)
					{
						RestartDisplayFilterGraph(true);
					}
					else
					{
						IsRestartDisplayFGPendingTimer = SetOccasionalTimer(0.1);
					}
				}
			}
			int isRebuildFGPendingTimer = IsRebuildFGPendingTimer;
			if (isRebuildFGPendingTimer != 0)
			{
				rebuildTicks = isRebuildFGPendingTimer - 1;
				IsRebuildFGPendingTimer = rebuildTicks;
				if (rebuildTicks == 0)
				{
					if (ImagerFG.AllowRebuild)
					{
						RebuiltFiltergraph();
					}
					else
					{
						IsRebuildFGPendingTimer = SetOccasionalTimer(0.1);
					}
				}
			}
			int isForceFlagPendingTimer = IsForceFlagPendingTimer;
			if (isForceFlagPendingTimer != 0)
			{
				forceFlagTicks = isForceFlagPendingTimer - 1;
				IsForceFlagPendingTimer = forceFlagTicks;
				IsForceFlagPendingTimer = ForcePendingFlagAfterInit(forceFlagTicks);
			}
			if (IsReconnectPendingTimer == 0 && IsMergingConfigPendingTimer == 0 && IsMergingConnectPendingTimer == 0 && IsRestartDisplayFGPendingTimer == 0 && IsForceFlagPendingTimer == 0 && IsRebuildFGPendingTimer == 0)
			{
				timerOccasional.Enabled = false;
			}
		}

		private int SetOccasionalTimer(double Seconds)
		{
			int ret;
					
			ret = (int)(Seconds * 1000 / timerOccasional.Interval);
			timerOccasional.Enabled = true;

			return ret;
		}

		private void ExtendInitialBlackoutTimer(uint time)
		{
			if (InitialBlackoutControl != null && InitialBlackoutTimer != 0 && (time + Module1.timeGetTime() > InitialBlackoutTimer))
			{
				InitialBlackoutTimer += time;
				InitialBlackoutControl.progressBar.Maximum += (int)time;
			}
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		private bool SetAlarmFlag(ConfigConf.MeasuringAlarms Alarms, AlarmState State)
		{
			
			if (BlockAlarm)
			{
				return false;
			}
			
			if (Alarms.ToPif || Alarms.Appl)
			{
				if (InitialBlackoutTimer == 0 && State != AlarmState.NoAlarm)
				{
					var _toPif = Alarms.ToPif;
					Alarms.ToPIFActive = _toPif;
					if (_toPif)
					{
						SetAlarmToPIF(true, Alarms.PIFAOChannels);
					}
					else
					{
						var ushort_ = Alarms.PIFAOChannels;
						SetAlarmToPIF(CheckAlarmsToPIF(ushort_), ushort_);
					}
					bool flag;
					flag = Alarms.Appl;
					Alarms.ApplActive = flag;
					if (flag)
					{
						SetAlarmAppl(true);
					}
					else
					{
						SetAlarmAppl(CheckAlarmsAppl());
					}
					return true;
				}
				else 
				{
					ResetAlarmFlag(Alarms);
					return false;
				}
			}
			
			ResetAlarmFlag(Alarms);
			
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool SetAlarmFlag(ConfigConf.MeasuringAlarms Alarms, short Temperature)
		{
			return SetAlarmFlag(Alarms, (float)((float)(Temperature - 1000) * 0.100000001490116119629));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool SetAlarmFlag(ConfigConf.MeasuringAlarms Alarms, float Temperature)
		{
			AlarmState state;
			state = AlarmState.NoAlarm;
			
			if ((Alarms.ToPif || Alarms.Appl)
				&& Temperature != 0
				&& (double)Temperature <= Alarms.TempAlarmLo)
				{
					state = AlarmState.LowAlarm;
				}
			
			else if ((Alarms.ToPif || Alarms.Appl)
				&& Temperature != 0
				&& (double)Temperature >= Alarms.TempAlarmHi)
				{
					state = AlarmState.HighAlarm;
				}
			
			return SetAlarmFlag(Alarms, state);
		}

		private void ResetAlarmFlag(ConfigConf.MeasuringAlarms Alarms)
		{
			Alarms.ApplActive = false;
			Alarms.ToPIFActive = false;
			var ushort_ = Alarms.PIFAOChannels;
			SetAlarmToPIF(CheckAlarmsToPIF(ushort_), ushort_);
			SetAlarmAppl(CheckAlarmsAppl());
		}

		private void ResetAlarms()
		{
			int i;
			int count;
			count = Conf.get_CondMeasObjLen(2);
			
			if (count != 0)
			{
				i = 0;
				count = Conf.Measuring.Objects.Length;
				while (i < count)
				{
					ResetAlarmFlag(Conf.Measuring.Objects[i].Alarms);
					i++;
				}

				i = 0;
				count = Conf.Measuring.CalcObjects.Length;
				while (i < count)
				{
					ResetAlarmFlag(Conf.Measuring.CalcObjects[i].Alarms);
					i++;
				}
			}
		}

		private void SetAlarmAppl([MarshalAs(UnmanagedType.U1)] bool active)
		{
			if (active != ApplAlarmActive)
			{
				MenuItem_Device_AckAlarm.Visible = active;
				ApplAlarmActive = active;
				ApplAlarmMustConfirmed = active;
				ImagerFG.FailSafeToPIF_Alarm = active;
				if (active)
				{
					if (Conf.Settings.Alarm.Snapshot.Enable && ApplAlarmSnapshotTime == DateTime.MinValue)
					{
						ApplAlarmSnapshotTime = DateTime.Now;
					}
					if (Conf.Settings.Alarm.Recording.Enable && ApplAlarmRecordingStarttime == DateTime.MinValue && ApplAlarmRecordingStoptime == DateTime.MinValue)
					{
						ApplAlarmRecordingStarttime = DateTime.Now;
					}
				}
				ApplAlarmTimerDevider = 0;
				AlarmAppl();
				SetAlarmAppl_SetToolstripButton(active);
			}
		}

		private void SetAlarmAppl_SetToolstripButton([MarshalAs(UnmanagedType.U1)] bool active)
		{
			if (InvokeRequired)
			{
				Invoke(new BoolEventHandler(SetAlarmAppl_SetToolstripButton), new object[1]
				{
					active
				});
				return;
			}
			toolStripButton_Device_AckAlarm.Visible = active;
			toolStripButton_Device_AckAlarm.ForeColor = Color.Yellow;
			toolStripButton_Device_AckAlarm.BackColor = Color.Red;
		}

		private void SetAlarmToPIF([MarshalAs(UnmanagedType.U1)] bool active, int PIFChannels)
		{
			byte b;
			int iMax;
			int i1;
			iMax = Conf.Settings.PIF.Out.Channel.Length;
			for (b = 0; b < iMax; b = (byte)(b + 1))
			{
				if ((PIFChannels & 1) != 0 && Conf.Settings.PIF.Out.Channel[b].Mode == ConfigConf.PifOutMode.Alarm)
				{
					ImagerFG.SetAlarmToPIFAO_Active(active, b);
				}
				PIFChannels >>= 1;
			}
			i1 = Conf.Settings.PIF.OutDig.Channel.Length;
			for (b = 0; b < i1; b = (byte)(b + 1))
			{
				if ((PIFChannels & 1) != 0 && Conf.Settings.PIF.OutDig.Channel[b].Mode == ConfigConf.PifOutDigitalMode.Alarm)
				{
					ImagerFG.SetAlarmToPIFDO_Active(active, b);
				}
				PIFChannels >>= 1;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckAlarmsAppl()
		{
			int i;
			int num;
			num = Conf.get_CondMeasObjLen(2);
			
			for (i = 0; i < num; ++i)
			{
				if (CheckAlarmAppl(Conf.Measuring.Objects[i].Alarms))
				{
					return true;
				}
			}
			
			num = Conf[2];
			
			for(i = 0; i < num; ++i)
			{
				if (CheckAlarmAppl(Conf.Measuring.CalcObjects[i].Alarms))
				{
					return true;
				}
			}
			
			if (CheckAlarmAppl(Conf.Settings.AlarmsTempAtCursor))
			{
				return true;
			}
			if (CheckAlarmAppl(Conf.Settings.AlarmsTempChip))
			{
				return true;
			}
			if (CheckAlarmAppl(Conf.Settings.AlarmsMergerOffset))
			{
				return true;
			}
			if (CheckAlarmAppl(Conf.Settings.AlarmsTempInternal))
			{
				return true;
			}
			if (CheckAlarmAppl(Conf.Settings.AlarmsTempRef))
			{
				return true;
			}
			num = Conf.Settings.AlarmsUncValue.Length;
			for (i = 0; i < num; ++i)
			{
				if (CheckAlarmAppl(Conf.Settings.AlarmsUncValue[i]))
				{
					return true;
				}
			}
			
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckAlarmsToPIF(ushort PIFChannels)
		{
			if (CheckAlarmToPIF(Conf.Settings.AlarmsTempChip, PIFChannels))
			{
				return true;
			}
			if (CheckAlarmToPIF(Conf.Settings.AlarmsTempInternal, PIFChannels))
			{
				return true;
			}
			
			int iRet;
			
			if (CheckAlarmToPIF(Conf.Settings.AlarmsTempRef, PIFChannels))
				iRet = 1;
			else
				iRet = 0;
			
			return iRet != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckAlarmToPIF(ConfigConf.MeasuringAlarms al, ushort PIFChannels)
		{
			if (al.PIFAOChannels != PIFChannels)
			{
				return false;
			}
			if (!al.ToPIFActive)
			{
				return false;
			}
			if (al.ToPif)
			{
				return true;
			}
			al.ToPIFActive = false;
			return false;
		}

	}
}
