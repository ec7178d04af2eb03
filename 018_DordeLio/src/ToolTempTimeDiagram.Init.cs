using System;
using DordeLio.ConfigConf;
using DordeLio.Temperature;

namespace DordeLio
{
	public partial class ToolTempTimeDiagram
	{
		/// <summary>
		/// Sets the diagram up for a new run: one curve per measuring and calculated object, then
		/// the chip, internal and reference temperatures, the frame rate and the uncommitted PIF
		/// inputs where shown; the Y range and the time axis (resolution, initial window, memory).
		/// Samples are taken from here on; the first one fixes the time origin.
		/// </summary>
		public bool Init(double uMin, double uMax, double initTime, bool playing,
			long initDataCount, long maxDataCount, Diagram.MemoryMode memMode,
			double timeScale, double temperatureRate, double tempTickStep,
			bool useRef, bool isDebug, bool[] useUncommitted, DateTime startDateTime)
		{
			Initialized = false;
			unit = Appl.Settings.TemperatureUnit;
			isPlaying = playing;
			isPlayingPaused = false;
			isBufferFull = false;
			// The callers give times in 100 ns ticks; timeScale turns them into seconds.
			timeFactor = timeScale;
			StartDateTime = startDateTime;
			StartTime = 0;
			CurrentTime = -1;
			InitialTime = initTime;

			MeasuringObject[] objects = Conf.Measuring.Objects;
			CalculatedObject[] calcObjects = Conf.Measuring.CalcObjects;
			MeasuringTemps = objects != null ? objects.Length : 0;
			CalculatedTemps = calcObjects != null ? calcObjects.Length : 0;
			int count = MeasuringTemps + CalculatedTemps;
			IndexTempChip = Conf.Settings.GraphPropsTempChip.ShowGraph ? count++ : -1;
			IndexTempInternal = Conf.Settings.GraphPropsTempInternal.ShowGraph ? count++ : -1;
			IndexTempRef = (useRef && Conf.Settings.GraphPropsTempRef.ShowGraph) ? count++ : -1;
			IndexFramerate = isDebug ? count++ : -1;
			IndexPIFinUncommitted = new int[useUncommitted != null ? useUncommitted.Length : 0];
			for (int i = 0; i < IndexPIFinUncommitted.Length; i++)
				IndexPIFinUncommitted[i] = useUncommitted[i] ? count++ : -1;
			Temps = new double[count];

			diagramControl.MaxData = maxDataCount;
			diagramControl.InitData = initDataCount;
			diagramControl.MemMode = memMode;
			diagramControl.XResolution = temperatureRate;
			diagramControl.YResolution = tempTickStep;
			diagramControl.GraphCount = count;
			for (int i = 0; i < MeasuringTemps; i++)
				CopyGraphProps(i, objects[i].GraphProps, objects[i].Name);
			for (int i = 0; i < CalculatedTemps; i++)
				CopyGraphProps(MeasuringTemps + i, calcObjects[i].GraphProps, calcObjects[i].Name);
			if (IndexTempChip >= 0)
				CopyGraphProps(IndexTempChip, Conf.Settings.GraphPropsTempChip, rm.GetString("Str_TempChip"));
			if (IndexTempInternal >= 0)
				CopyGraphProps(IndexTempInternal, Conf.Settings.GraphPropsTempInternal, rm.GetString("Str_TempInternal"));
			if (IndexTempRef >= 0)
				CopyGraphProps(IndexTempRef, Conf.Settings.GraphPropsTempRef, rm.GetString("Str_TempRef"));
			if (IndexFramerate >= 0)
				diagramControl.GraphProps[IndexFramerate].Name = rm.GetString("Str_Framerate");
			for (int i = 0; i < IndexPIFinUncommitted.Length; i++)
				if (IndexPIFinUncommitted[i] >= 0)
					CopyGraphProps(IndexPIFinUncommitted[i], Conf.Settings.GraphPropsUncommitted, Conf.Settings.PIF.In.UncommittedName);

			// The curves are in the display unit; so are the scale and its limits.
			if (unit == TUnit.Fahrenheit && !showADUs)
			{
				uMin = uMin * 1.8 + 32;
				uMax = uMax * 1.8 + 32;
			}
			diagramControl.PrimaryAxisUnit = showADUs ? "" : unit == TUnit.Fahrenheit ? "°F" : "°C";
			diagramControl.YRangeMin = uMin;
			diagramControl.YRangeMax = uMax;
			diagramControl.YScaleMode = Conf.Diagram.YScaleMode;
			if (Conf.Diagram.YScaleMode == Diagram.ScaleMode.Manual)
			{
				diagramControl.YMin = Conf.Diagram.YMin;
				diagramControl.YMax = Conf.Diagram.YMax;
			}
			else
			{
				diagramControl.YMin = uMin;
				diagramControl.YMax = uMax;
			}
			diagramControl.Clear(0, initTime, diagramControl.XScaleMode);

			Started = true;
			Initialized = true;
			return true;
		}

		/// <summary>
		/// Moves the time axis on to the newest sample and redraws the curves.
		/// </summary>
		public void UpdateDiagram()
		{
			diagramControl.CurrentTime = CurrentTime;
			diagramControl.InitialTime = InitialTime;
			diagramControl.UpdateDiagram();
		}

		private void XScaleMode_Changed(Diagram.ScaleMode scaleMode, bool xaxis)
		{
			XScaleMode_Changed(scaleMode);
		}

		private void YScaleMode_Changed(Diagram.ScaleMode scaleMode, bool xaxis)
		{
			YScaleMode_Changed(scaleMode);
		}

		private void XMin_Changed(double val, bool xaxis)
		{
			XMin_Changed(val);
		}

		private void XMax_Changed(double val, bool xaxis)
		{
			XMax_Changed(val);
		}

		private void YMin_Changed(double val, bool xaxis)
		{
			YMin_Changed(val);
		}

		private void YMax_Changed(double val, bool xaxis)
		{
			YMax_Changed(val);
		}
	}
}
