using System;

namespace DordeLio {
	
	
	/// <summary>
	/// Class of the measurement definition dialog.
	/// </summary>
	public partial class FormMeasuring : FormImagerOptions, System.Windows.Forms.IWin32Window
	{

		/// <summary>
		/// Returns a formatted string of the PIFin TempRange settings.
		/// </summary>
    protected string PIF_FormatDigitalIn_TempRange([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Low, short Threshold, ushort nTempRange) {
			string s = null;
			DordeLio.Temperature.Temperature Temp;
			DordeLio.Temperature.Temperature TempMax;
			Range range;
      OPTICS optics;
      optics = Cali.GetOptics(comboBoxOptics.SelectedIndex);
      range = Cali.GetTempRange(optics,nTempRange);
			if (range!=null) {
				 Temp = new DordeLio.Temperature.Temperature(units,range.Min,Appl.Settings.TemperatureUnit);
				 Temp.Decimal = 0;
        Temp.ShowUnit = false;
				 TempMax = new DordeLio.Temperature.Temperature(units,range.Max,Appl.Settings.TemperatureUnit);
				 TempMax.Decimal = 0;
				 s = String.Format("{0}..{1} ", Temp, TempMax);
				 if (Threshold>=0) {
					 if (Low) s+= String.Format("({0}: {1:0.##}{2})", rm.GetString("Str_Below"),Threshold*0.01f,units.Volt);
					 else     s+= String.Format("({0})", rm.GetString("Str_Above"));
				 }
				 else {
					 string TempString = Low?"Str_Low":"Str_High";
					 s+= String.Format("({0})", rm.GetString(TempString));
				 }
			}
			return s;
		}
		/// <summary>
		/// Returns a formatted string of the PIFout Active.
		/// </summary>
		protected string PIF_FormatDigitalOut([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Low) {
			return rm.GetString( Low ? "Str_LowActive" : "Str_HighActive" );
		}
		/// <summary>
		/// Returns a formatted string of the PIF OUT fixed voltage settings.
		/// </summary>
		protected string PIF_FormatDigitalOut(ushort Volt,DordeLio.ConfigConf.PifPortUnit PortUnit,string Name) {
			string Unit = PortUnit==DordeLio.ConfigConf.PifPortUnit.V0_10 ? units.Volt : 
			              PortUnit==DordeLio.ConfigConf.PifPortUnit.mA0_20 || 
      						  PortUnit==DordeLio.ConfigConf.PifPortUnit.mA4_20 ? units.MilliAmp : "";
			float Factor = PortUnit==DordeLio.ConfigConf.PifPortUnit.V0_10   ? 0.01f : 
			               PortUnit==DordeLio.ConfigConf.PifPortUnit.mA4_20 ||
			               PortUnit==DordeLio.ConfigConf.PifPortUnit.mA0_20 ? 0.02f : 0;
			return string.Format("{0}: {1:0.##}{2}",
			                     rm.GetString(string.Concat("Str_Pif_Opt_", Name)),
			                     Volt * Factor,
			                     Unit);
		}

    protected int PIF_SelectIndex(PifPort pifport, object mode) {
      int i;
      FormMeasuring.PifTableComboBoxData comboBoxData;
      var control = FindPifControl("comboBox", "Mode", pifport);
      if (control == null)
        return 0;

      var comboBox = (System.Windows.Forms.ComboBox)control;
      comboBoxData = (FormMeasuring.PifTableComboBoxData)comboBox.Tag;
      i = 0;
      if (0 < comboBoxData.ModeList.Count) {
        do {
          if (comboBoxData.ModeList[i].Equals(mode)) {
            comboBox.SelectedIndex = i;
          }
          i = (i + 1);
        } while (i < comboBoxData.ModeList.Count);
      }
      return comboBox.SelectedIndex;
    }
    protected object PIF_GetMode(System.Windows.Forms.ComboBox cb, object defaultMode) {
      int i = cb.SelectedIndex;
      FormMeasuring.PifTableComboBoxData comboBoxData = (FormMeasuring.PifTableComboBoxData)cb.Tag;
      if (i >= 0 && i < comboBoxData.ModeList.Count)
        return comboBoxData.ModeList[i];
      else
        return defaultMode;
      }
    protected object PIF_GetMode(PifPort pifport, object defaultMode) {
      var comboBoxFound = FindPifTableComboBox(pifport);
      if (comboBoxFound != null)
        return PIF_GetMode(comboBoxFound, defaultMode);

      return defaultMode;
      }
    protected void PIF_ConditionalDisableModes(PifPort SrcPifPort, PifPortType DstPortType) {
      int num;
      short chan;
      PifPort DstPifPort;

      DstPifPort = new PifPort();
      DstPifPort.type = DstPortType;
      DstPifPort.index = 0;
      switch (DstPortType) {
        default:
          return;
        case PifPortType.AI:
          num = Conf.Settings.PIF.In.Channel.Length;
          break;
        case PifPortType.DI:
          num = Conf.Settings.PIF.InDig.Channel.Length;
          break;
        case PifPortType.AO:
          num = Conf.Settings.PIF.Out.Channel.Length;
          break;
        case PifPortType.DO:
          num = Conf.Settings.PIF.OutDig.Channel.Length;
          break;
        case PifPortType.FS:
          num = Conf.Settings.PIF.OutFS.Channel.Length;
          break;
          }
      if (0 < num) {
          chan = 0;
          do {
            PIF_ConditionalDisableMode(SrcPifPort, DstPifPort);
            chan = (short)(chan + 1);
            DstPifPort.index = chan;
          } while (chan < num);
          }
          }
    protected void FillListBoxMeasureAreas() {
      int i;
      int j;
      string name;
      DordeLio.ConfigConf.MeasuringObjects calcMeasureObjects = Objects;
			if (calcMeasureObjects!=null && calcMeasureObjects.Meas!=null) {
      listBoxMeasureAreas.BeginUpdate();
			// remove all items:
				listBoxMeasureAreas.Items.Clear();
      listBoxMeasureAreas_LastHoveredIndex = -1;
				// create items of measure areas:
    i = 0;
    if (0 < Objects.Meas.Length) {
      do {
      string name1;
						if (Objects.Meas[i].Name!=null)	name1 = Objects.Meas[i].Name;
						else														name1 = string.Format("{0} {1}", rm.GetString("Area") , i+1);
						listBoxMeasureAreas.Items.Add(AddMainLabel(name1,i));
        i = (i + 1);
      } while (i < Objects.Meas.Length);
      }
		// create items of calculated objects:
				if (Objects.Calc!=null && Objects.Calc.Length>0) {
				listBoxMeasureAreas.Items.Add(string.Concat(string.Concat("----- ", rm.GetString("Str_CalcObjects")), ": -----"));
      j = 0;
      if (0 < Objects.Calc.Length) {
        do {
          calcMeasureObjects = Objects;
          if (calcMeasureObjects.Calc[j].Name!=null)	name = calcMeasureObjects.Calc[j].Name;
						else														name = "";
					listBoxMeasureAreas.Items.Add(AddMainLabel(name, j+Objects.Meas.Length+1));
          j = (j + 1);
        } while (j < Objects.Calc.Length);
          }
    }
			listBoxMeasureAreas.EndUpdate();
// restore selected item:
      int i1 = SelAreaIndex;
			if (i1 == Objects.Meas.Length) listBoxMeasureAreas.SelectedIndex = i1 - 1;
      if (SelAreaIndex < listBoxMeasureAreas.Items.Count) {
				listBoxMeasureAreas.SelectedIndex = SelAreaIndex;
  }
}
      }
    protected void FillControlsMeasureAreas([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fillPIF) {
      bool b = DontEnable_DuringFillDialog;
      DontEnable_DuringFillDialog = true;
			FillListBoxMeasureAreas();
			FillMeasuringObjectsComboBox();
			FillTTDiagramTable();
      FillAlarmTable();
      if (fillPIF)
        FillPIF();
			Enabling();
      DontEnable_DuringFillDialog = b;
			FillPIFTexts();
      Enabling();
    }
    protected string AddMainLabel(string s, int index) {
      string text = "";
      string text1 = text;
      string text2 = text;
      if (index == StandardMeasuringObject) {
        text1 = string.Concat(text1, rm.GetString("Main"));
        }
      if (index == HotSpotObject) {
				string s1;
				if (text1.Length > 0) s1 = ","; else s1 = "";
        text1 = string.Concat(text1, string.Concat(s1, rm.GetString("Hot")));
        }
      if (index == ColdSpotObject) {
				string s1;
				if (text1.Length > 0) s1 = ","; else s1 = "";
        text1 = string.Concat(text1, string.Concat(s1, rm.GetString("Cold")));
        }
			if (index < Objects.Meas.Length) {
				if (Objects.Meas[index].currentNormalIncludeExcludeObjectMode==DordeLio.ConfigConf.NormalIncludeExcludeObjectMode.Include) {
					string s1;
					if (text1.Length>0) s1 = ","; else s1 = "";
					text1 = String.Concat(text1, String.Concat(s1, rm.GetString("IncludeArea")));
				}
				if (Objects.Meas[index].currentNormalIncludeExcludeObjectMode==DordeLio.ConfigConf.NormalIncludeExcludeObjectMode.Exclude) {
					string s1;
					if (text1.Length>0) s1 = ","; else s1 = "";
					text1 = String.Concat(text1, String.Concat(s1, rm.GetString("ExcludeArea")));
				}
				if (Objects.Meas[index].currentMeasureAreaHiddenMode) {
					string s1;
					if (text1.Length>0) s1 = ","; else s1 = "";
					text1 = String.Concat(text1, String.Concat(s1, rm.GetString("HiddenMode")));
				}
			}
      DordeLio.ConfigConf.PIFoutChannel[] channel = Conf.Settings.PIF.Out.Channel;
      int i = 0;
      if (0 < channel.Length) {
        do {
          if (channel[i].Mode == DordeLio.ConfigConf.PifOutMode.TTarget && index == StandardMeasuringObject) {
            string str;
            if (text2.Length > 0) str = ","; else str = "";
            text2 = string.Concat(text2, string.Concat(str, ImagerFG.GetPifPortString(PifPortType.AO, (byte)i)));
            }
          if (channel[i].Mode == DordeLio.ConfigConf.PifOutMode.TObjX && index == channel[i].MObjIndex) {
            string str1;
            if (text2.Length > 0) str1 = ","; else str1 = "";
            text2 = string.Concat(text2, string.Concat(str1, ImagerFG.GetPifPortString(PifPortType.AO, (byte)i)));
            }
          i = (i + 1);
        } while (i < channel.Length);
        }
      if (text1.Length > 0) {
        s = string.Concat(s, string.Concat(string.Concat(" <", text1), ">"));
        }
      if (text2.Length > 0) {
        s = string.Concat(s, string.Concat(string.Concat(string.Concat(", ", rm.GetString("PifOut")), ": "), text2));
        }
      return s;
      }
    protected void BoundProfileWizard() {
      FormOptionsBoundProfileWizard dlg = new FormOptionsBoundProfileWizard();
      dlg.rm = rm;
      if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
        return;

      if (dlg.DeleteExistingMeasureAreas) {
        for (var xx = 0;xx<Objects.Meas.Length;) {
          if (Objects.Meas[xx].BindToProfile && Objects.Meas[xx].ProfileIndex==dlg.MObjects[0].ProfileIndex) {
            RemoveMeasureArea(xx, true);
          }
          else xx++;
        }// xx
      }
      if (dlg.MObjects!=null) {
        var meas = Objects;
        var nC = meas.Meas.Length;
        System.Array.Resize(ref meas.Meas, dlg.MObjects.Length + nC);
        var memsObjects = dlg.MObjects;
          System.Array.Copy(memsObjects, 0, Objects.Meas, nC, memsObjects.Length);
          for (var j = nC; j<Objects.Meas.Length; j++) {
            listBoxMeasureAreas.Items.Add(Objects.Meas[j].Name);
          }
          if (StandardMeasuringObject < 0) StandardMeasuringObject = 0;
          if (SelAreaIndex            < 0) FillMeasureArea(0);
          FillControlsMeasureAreas(true);
      }
    }
    protected void EditTimerEvent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool add) {
      TimerEvent[] timerEvents;
      FormAddTimerEvent dlg = new FormAddTimerEvent();
      dlg.rm = rm;
      ref TimerEvent[] refTimerEventArray = ref Conf.Recording.TimerEvents;
      dlg.Event = add ? new TimerEvent() : refTimerEventArray[listBoxRecordingTimerEvents.SelectedIndex];
      if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
        int i = listBoxRecordingTimerEvents.SelectedIndex;
        if (add) {
          timerEvents = refTimerEventArray;
            if (timerEvents != null && timerEvents.Length != 0) {
              int i1 = timerEvents.Length;
              i = ((i >= 0) ? i : 0);
              System.Array.Resize(ref refTimerEventArray, i1 + 1);
              for (int j = refTimerEventArray.Length - 1; j > i; j--) {
                 timerEvents = refTimerEventArray;
                 timerEvents[j] = timerEvents[j - 1];
              }
               i = (i + 1);
            }
            else {
              refTimerEventArray = new TimerEvent[1];
              i = 0;
            }
         }
         Conf.Recording.TimerEvents[i] = dlg.Event;
         FillTimerEvents(i);
         Enabling();
			}
    }
    protected void RemoveTimerEvent() {
        ref TimerEvent[] refTimerEventArray = ref Conf.Recording.TimerEvents;
        TimerEvent[] timerEvents = refTimerEventArray;
        if (timerEvents != null && timerEvents.Length > 0 && listBoxRecordingTimerEvents.SelectedIndex >= 0) {
            int i = listBoxRecordingTimerEvents.SelectedIndex;
            int i1 = i;
            if (i < refTimerEventArray.Length - 1) {
               do {
                 timerEvents = refTimerEventArray;
                 int i2 = i1 + 1;
                 timerEvents[i1] = timerEvents[i2];
                 i1 = i2;
                } while (i1 < refTimerEventArray.Length - 1);
            }
            System.Array.Resize(ref refTimerEventArray, refTimerEventArray.Length - 1);
            if (refTimerEventArray.Length == 0) {
                refTimerEventArray = null;
            }
            FillTimerEvents(i);
            Enabling();
        }
    }
    protected void FillTimerEvents(int selectIndex) {
      TimerEvent[] timerEvents;
      TimerEvent timerEvent;
      string text;
      string text1 = null;
      listBoxRecordingTimerEvents.Items.Clear();
      ref TimerEvent[] refTimerEventArray = ref Conf.Recording.TimerEvents;
      timerEvents = Conf.Recording.TimerEvents;
      if (timerEvents != null && timerEvents.Length > 0) {
        var timerEventsAlt = refTimerEventArray;
        int num = 0;
        if (0 < timerEventsAlt.Length) {
          do {
            timerEvent = timerEventsAlt[num];
            System.DateTime nextTime = timerEvent.NextTime;
            switch (timerEvent.EventType) {
              case TimerEventType.Recording:
                text1 = "Str_TE_Recording";
                break;
              case TimerEventType.Snapshot:
                text1 = "Str_TE_Snapshot";
                 break;
              }
            text = String.Format("{0} {1},{2}", rm.GetString(text1), timerEvent.StartTime.ToShortDateString(), timerEvent.StartTime.ToLongTimeString());
            if (nextTime == System.DateTime.MaxValue) {
              text = string.Concat(text, string.Concat(", ", rm.GetString("Str_TE_Finished")));
            }
            if (timerEvent.Repeat) {
              if (nextTime < System.DateTime.MaxValue) {
                text = string.Concat(text,
                    string.Format(", {0} {1},{2}",
                    rm.GetString("Str_TE_Next"),
                    nextTime.ToShortDateString(),
                    nextTime.ToLongTimeString()));
                 }
              text1 = string.Concat("Str_Unit", timerEvent.RepeatUnit.ToString());
              int repeatCount = timerEvent.RepeatCount;
              text = string.Concat(text,
                   string.Format(string.Concat("| ", rm.GetString("Str_TE_RepeatAny")),
                   repeatCount.ToString(),
                   rm.GetString(text1)));
              if (timerEvent.End) {
                text = string.Concat(text,
                       string.Format(string.Concat(", ", rm.GetString("Str_TE_EndsAt")),
                       timerEvent.EndTime.ToShortDateString(),
                       timerEvent.EndTime.ToLongTimeString()));
                 }
              }
            listBoxRecordingTimerEvents.Items.Add(text);
            num = (num + 1);
          } while (num < timerEventsAlt.Length);
         }
       }
      if (listBoxRecordingTimerEvents.Items.Count != 0) {
        var mitems = listBoxRecordingTimerEvents.Items;
        listBoxRecordingTimerEvents.SelectedIndex =
            (selectIndex < (mitems.Count - 1)) ? selectIndex : (mitems.Count - 1);
         }
         }
    protected void AssignUncommittedDiagramRange(int Index) {
      FormUncommittedDiagramRange edit = new FormUncommittedDiagramRange();
      ref PIFSlope pIFSlope = ref Conf.Settings.UncValueSlope[Index];
      if (pIFSlope == null) pIFSlope = new PIFSlope();
      edit.rm = rm;
      edit.TemperatureUnit = Appl.Settings.TemperatureUnit;
      edit.ValueName = Conf.Settings.PIF.In.Channel[Index].Unc.Name;
      edit.LowerVolts =pIFSlope.VoltLow;
      edit.UpperVolts =pIFSlope.VoltHigh;
      edit.LowerTemp = pIFSlope.Low;
      edit.UpperTemp = pIFSlope.High;
      float TempMin;
      float TempMax;
      TempMin = Appl.Debug.ShowADUs ? Appl.Debug.MinRange_ADU : -50f;
      edit.TempMin = TempMin;
      TempMax = Appl.Debug.ShowADUs ? Appl.Debug.MaxRange_ADU : 3000f;
      edit.TempMax = TempMax;
      if (edit.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
        pIFSlope.VoltLow = edit.LowerVolts;
        pIFSlope.VoltHigh = edit.UpperVolts;
        pIFSlope.Low = edit.LowerTemp;
        pIFSlope.High = edit.UpperTemp;
      }
            }
    protected void AlarmsConfiguration() {
      FormConfigAlarms dlg = new FormConfigAlarms(Appl, Conf, ImagerFG, units);
      dlg.ConfigChanged += ConfigChangedHandler;
      dlg.rm = rm;
      dlg.AutoApply = checkBoxAutoApply.Checked;
      dlg.ShowDialog(this);
            }
    protected void DiagramMeasuringSettings() {
      FormTTDiagramMeasuring measuring;
      bool tRefAvail;
      if (ImagerFG.IsPreviewingOrCapturing) {
        var tRef = Conf.Settings.TRef.Source;
        var b = tRef != DordeLio.ConfigConf.TReferenceSource.Off;
        tRefAvail = (b ? 1 : 0) != 0;
      } else
        tRefAvail = !Conf.Playing.DisableTRef;


      measuring = new FormTTDiagramMeasuring(Conf, units, ImagerFG, (byte)(tRefAvail ? 1 : 0) != 0);
      measuring.ConfigChanged += ConfigChangedHandler;
      measuring.rm = rm;
      if (measuring.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && checkBoxAutoApply.Checked) {
        Enabling();
            }
        }
    protected System.Drawing.Color OpenColorDialog(System.Drawing.Color color) {
      System.Windows.Forms.ColorDialog cd = new System.Windows.Forms.ColorDialog();
      cd.Color = color;
      if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
        color = cd.Color;
      }
      return color;
      }
    protected int OpenColorDialog(int color) {
      System.Windows.Forms.ColorDialog cd = new System.Windows.Forms.ColorDialog();
      System.Drawing.Color c = System.Drawing.Color.FromArgb(color);
      cd.Color = c;
      if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
        System.Drawing.Color color1 = cd.Color;
              color = color1.ToArgb();
              }
      return color;
      }
    protected void OpenAlarmToPIFDialog(System.Drawing.Point Location, DordeLio.ConfigConf.MeasuringAlarms alarms, int alarmIndex) {
      FormConfigAlarmToPIF edit = new FormConfigAlarmToPIF(ImagerFG, Location, alarms, alarmIndex, (ushort)Conf.Settings.PIF.Out.Channel.Length,
                                                          (ushort)Conf.Settings.PIF.OutDig.Channel.Length, rm);
      edit.OnPIFChannelsChanged += ConfigAlarmToPIF_OnPIFChannelsChanged;
      edit.ShowDialog(this);
        }
    protected void BrowseTempRecFile() {
        System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
        openFileDialog.FileName = textBoxTempRecFile.Text;
        openFileDialog.Filter = rm.GetString("Str_Filetype_~Avi1") + "|*.~avi";
        openFileDialog.FilterIndex = 0;
        openFileDialog.Title = rm.GetString("Str_BrowseTempRecFile");
        openFileDialog.CheckFileExists = false;
        openFileDialog.CheckPathExists = false;
        if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
            textBoxTempRecFile.Text = openFileDialog.FileName;
        }
    }
    protected void BrowseRecordingTemplate() {
      System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      if (System.IO.Directory.Exists(textBoxRecordingTemplatePath.Text))
        folderBrowserDialog.SelectedPath = textBoxRecordingTemplatePath.Text;
      folderBrowserDialog.Description = "Browse path for recording template";
      if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
        textBoxRecordingTemplatePath.Text = folderBrowserDialog.SelectedPath;
      }
        }
    protected void FillOptics() {
      string unit;
      DordeLio.ConfigCali.OpticsDef optics;
      int i;
      object[] fOV;
      string str;
      int num = 0;
      comboBoxOptics.Items.Clear();
      DordeLio.ConfigCali.Config cali = Cali;
      if (cali != null) {
        var opticsInitArray = cali.Temperature.Optics;
        i = 0;
        if (0 < opticsInitArray.Length) {
          do {
            optics = opticsInitArray[i];
            unit = (optics.OptId == OpticsId.FL)?"Str_UnitMilliMeter": "Str_UnitDegree";
            var text = optics.Text;
            str = (text != null && text.Length !=0)?string.Concat(string.Concat(" (", opticsInitArray[i].Text), ")"):"";
            fOV = new object[4];
            fOV[0] = optics.FOV;
            fOV[1] = rm.GetString(unit);
            fOV[2] = str;
            fOV[3] = optics.SerNo;
            var text1 = string.Format(rm.GetString("fStr_OpticsUnitSerno"), fOV);
            comboBoxOptics.Items.Add(text1);
            if (ImagerFG.IsFixedOptics && i == 0) {
              labelFixedOptics1.Text = String.Format(rm.GetString("fStr_OpticsUnit"),
                                                       opticsInitArray[0].FOV,
                                                       rm.GetString(unit),
                                                       str);
              FocusId focus = opticsInitArray[0].Focus;
              if (focus != FocusId.SF) {
                  if (focus == FocusId.CF) {
                      labelFixedOptics1.Text = labelFixedOptics1.Text + " " + rm.GetString("Str_CF");
                   }
                } else {
                      labelFixedOptics1.Text = labelFixedOptics1.Text + " " + rm.GetString("Str_SF");
                }
              }
            var stringMeasured = System.Windows.Forms.TextRenderer.MeasureText(str, comboBoxOptics.Font);
            num = (num > stringMeasured.Width)? num : System.Windows.Forms.TextRenderer.MeasureText(str, comboBoxOptics.Font).Width;
            i = (i + 1);
          } while (i < opticsInitArray.Length);
        }
        int selectedIndex = (cali.GetOpticsIndex(Conf.Settings.CurrentOptics) > 0)? cali.GetOpticsIndex(Conf.Settings.CurrentOptics) : 0;
        if (selectedIndex < comboBoxOptics.Items.Count) {
          comboBoxOptics.SelectedIndex = selectedIndex;
        }
      } else {
        groupBoxOptics.Enabled = false;
        comboBoxTempRange.Enabled = false;
      }
      var groupSize = groupBoxOptics.ClientSize;
      var textWidth = num + 100;
    	int cbWidth = (textWidth < groupSize.Width - 10) ? textWidth : groupBoxOptics.ClientSize.Width - 10;
    	comboBoxOptics.Width = cbWidth;
			comboBoxOptics.DropDownWidth = textWidth;
		}																					// FillOptics
    protected void FillTempRanges() {
      FormMeasuring f = this;
      int num = 0;
      int num1 = 0;
      if (comboBoxTempRange.Enabled && f.Cali!=null) {
        int selectedIndex = comboBoxTempRange.SelectedIndex;
        comboBoxTempRange.Items.Clear();
        int num3 = (f.Cali.GetTempRangeIndex(f.Conf.Settings.CurrentOptics, f.Conf.Settings.TempRange) > 0)? f.Cali.GetTempRangeIndex(f.Conf.Settings.CurrentOptics, f.Conf.Settings.TempRange) : 0;
				if (selectedIndex == -1) {
					selectedIndex = num3;
				}
				if (f.Cali!=null) {
      var opticDef = f.Cali.Temperature.Optics[comboBoxOptics.SelectedIndex];
      var tempRangeArray = opticDef.TempRanges;
          for (int i = 0; i < tempRangeArray.Length; i++) {
            var temperature = new Temperature.Temperature(f.units, tempRangeArray[i].TempLo, f.TemperatureUnit);
            var temperature1 = new Temperature.Temperature(f.units, tempRangeArray[i].TempHi, f.TemperatureUnit);
            temperature.Decimal = 0;
            temperature1.Decimal = 0;
            string s = null;
            if (opticDef.IsG7 && i == 0) {
              s = f.rm.GetString("Str_SightingMode");
            } else {
              s = String.Concat(String.Concat(temperature.ToString(), " .. "), temperature1.ToString());
              var framerates = tempRangeArray[i].Framerates;
              if (framerates!=null && framerates.Length != 0) {
                var s1 = "";
                var videoFormatCount = f.ImagerFG.GetVideoFormatCount();
                f.ImagerFG.GetVideoFormatIndex(f.Conf.Settings.Videoformat);
                var s1format = "{0}x{1} @ {2:0}" + units.Hertz;
                int j = 0;
                if (0 < videoFormatCount) {
                  do {
                    VideoFormat[] videoConfig = f.ImagerFG.GetVideoConfig(j);
                    if (videoConfig != null) {
                      var optics1 = f.Cali.GetOptics(comboBoxOptics.SelectedIndex);
                      if (f.Cali.GetFramerateIndex(optics1, f.Cali.GetTempRange(optics1, i), (ushort)((uint)videoConfig[0].FR & 65535u)) >= 0) {
                        if (s1.Length != 0) {
                          s1 = String.Concat(s1, ", ");
                        }
                        s1 = String.Concat(s1, videoConfig[0].ToString(s1format));
                      }
                    }
                    j = j + 1;
                  } while (j < videoFormatCount);
                }
                if (s1.Length != 0) {
                  s = String.Concat(s, String.Concat(string.Concat(" (", s1), ")"));
                }
                else {
                  s = "";
                }
              }
            }
            if (s!=null && s.Length != 0) {
              System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(s, comboBoxTempRange.Font);
              var iWidth = (num > size.Width)? num : size.Width;
              num = iWidth;
              comboBoxTempRange.Items.Add(s);
            }
					}
					foreach (string str in comboBoxExtendedTempRange.Items) {
						var size1 = System.Windows.Forms.TextRenderer.MeasureText(str, comboBoxExtendedTempRange.Font);
						num1 = (num1 > size1.Width)? num1 : size1.Width;
				}
					var size2 = groupBoxTempRange.Size;
					int iWidthSpace = (size2.Width - comboBoxExtendedTempRange.Width);
					var size21 = labelExtendedTempRange.Size;
          int cbWidth = ((num + 20) < (iWidthSpace - size21.Width))? num + 20
																			 : groupBoxTempRange.Size.Width - comboBoxExtendedTempRange.Width - labelExtendedTempRange.Size.Width;
					comboBoxTempRange.Width = cbWidth;
					comboBoxTempRange.DropDownWidth = num + 20;
          var tempRangeArray1 = opticDef.TempRanges;
          int selIndex = (selectedIndex >= (tempRangeArray1.Length - 1))? (tempRangeArray1.Length - 1)
                           : selectedIndex;
          comboBoxTempRange.SelectedIndex =
            (selIndex < (comboBoxTempRange.Items.Count - 1))?
            ((selectedIndex >= (tempRangeArray1.Length - 1))? (tempRangeArray1.Length - 1)
              : selectedIndex)
                  : (comboBoxTempRange.Items.Count - 1);
					labelExtendedTempRange.Left = comboBoxTempRange.Right + 10;
					comboBoxExtendedTempRange.Left = labelExtendedTempRange.Right;
					var iExtCbW = -5 - comboBoxExtendedTempRange.Left;
					comboBoxExtendedTempRange.Width = (groupBoxTempRange.Width + iExtCbW);
					comboBoxExtendedTempRange.DropDownWidth = num1 + 20;
				} // if (Cali!=null)
      }
      }
    protected void FillMeasuringObjectsComboBox() {
      FillMeasuringObjectComboBox(comboBoxTempRefMObj, Conf.Settings.TRef.MeasuringObject, false);
        FillMeasuringObjectComboBox(comboBoxZoomRectMObj, -1, false);
      FillMeasuringObjectComboBox(comboBoxHistogramSourceMObj, (int)Conf.Histogram.MObj, false);
      FillMeasuringObjectComboBox(comboBoxEventGrabberTriggeringMeasureArea, Conf.Settings.EventGrabber.GrabberIndex, false);
        }
    protected void FillTempRange() {
    }
    }
}
