/*
 * Collects measurement points from a ratio device, fits a polynomial of slope (Transmission 1 /
 * Transmission 2) against Transmission 2, and turns the fit into a 3 x 168 correction table that
 * can be written to the device, saved as a .srm file, or read back. currentTTimer keeps rolling
 * averages of the device readings. NewMeasurePoint, run from the button, F12 or measureTimer,
 * stores those averages in measureValues and calls ValuesChanged, which redraws the grid and
 * charts and picks, fits and validates the polynomial order. Through UpdateApproximation and
 * GetTable it also flags the table when it changed. FormClosing restores the dirty-window state,
 * offers to save, and writes the settings back to preferences.
 */
using CompactPlusConnect.Util;
using PyrometerCommunication;
using PyrometerCommunication.CTRatio;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;
using UIToolbox;
using System.Runtime.InteropServices;

namespace CompactPlusConnect.CTRatio
{
	public partial class SmartRatioMeasurementForm : Form
	{
		/// <summary>
		/// Overlays four floats and sixteen bytes at offset 0, so writing fa and reading ba yields
		/// the in-memory bytes of the floats, and the reverse. The byte order is that of the
		/// running machine. FourFloatsToSixteenBytes and SixteenBytesToFourFloats use it for each
		/// 16-byte block of the device table.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public unsafe struct Record
		{
			[FieldOffset(0)]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public fixed float fa[4];

			[FieldOffset(0)]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			public fixed byte ba[16];

		}

		/// <summary>
		/// Four decimals for slopes; the constructor also applies it to both chart axes, and
		/// ValuesChanged uses it for the accuracy value.
		/// </summary>
		public const string SLOPE_FORMAT = "0.0000";
		public const string TRANSMISSION_FORMAT = "0.0000";
		/// <summary>
		/// Used by the designer as the format of the Tref grid column.
		/// </summary>
		public const string TEMPERATURE_FORMAT = "0.0";

		State state;
		RatioDevice ratioDevice;
		/// <summary>
		/// Measurement points are read from here in DirtCompensationForm_Load and written back in
		/// FormClosing when the user agrees, in the tab-separated layout of saveToCSV.
		/// </summary>
		string MeasurementPointsPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/RatioConnect/MeasurementPoints.dat";
		/// <summary>
		/// Relative names, so File.Exists and StreamReader resolve them against the process's
		/// current directory. Each line holds "tref=error".
		/// </summary>
		private const string ErrorSlopeCTR1MTableFile = "Error_Slope_CTR1M.dat";
		private const string ErrorSlopeCTR2MTableFile = "Error_Slope_CTR2M.dat";

		/// <summary>
		/// Each D4Point holds x = Transmission 2, y = Transmission 1, u = slope (y / x) and v =
		/// reference temperature. ValuesChanged rebuilds the grid in list order, so a grid row
		/// index equals the list index; the delete and chart-click handlers rely on this. Paths
		/// that add points sort the list afterwards.
		/// </summary>
		List<D4Point> measureValues = new List<D4Point>();

		/// <summary>
		/// Replaced in the constructor from the device's attenuation limits; only the PrePaint
		/// handlers read them.
		/// </summary>
		double MinTransmission = 0.0;
		double MaxTransmission = 1.0;

		/// <summary>
		/// Polynomial of slope over Transmission 2 in ascending powers: coefficients[i] multiplies
		/// x^i. ValuesChanged sets it to { 1.0, 0.0 }, a constant slope of 1, when the fit is
		/// invalid.
		/// </summary>
		double[] coefficients = null;
		/// <summary>
		/// Filled by UpdateApproximation with only the points that passed its range checks.
		/// </summary>
		double[] t2ApproximationValues = null;
		double[] t1ApproximationValues = null;
		double[] slopeApproximationValues = null;

		/// <summary>
		/// Either entered by the user or, in auto mode, the linear fit evaluated at the middle of
		/// the measured Transmission 2 range; also the baseline in ApproximationAccuracyR.
		/// </summary>
		double averageSlopeValue = 0.0;
		/// <summary>
		/// Mean of the points' reference temperatures; ValuesChanged looks up the temperature error
		/// per slope at this value.
		/// </summary>
		double averageReferenceTemperature = 0.0;

		/// <summary>
		/// Last order chosen by CalculateBestPolynomOrder; GetPolynomOrder falls back to it
		/// whenever the user's order cannot be used.
		/// </summary>
		int bestPolynomOrder = 0;

		bool userSetAverageSlope = false;
		bool userSetPolynomOrder = false;
		int userPolynomOrder = 0;

		/// <summary>
		/// DirtCompensationForm_Load turns the dirty window off on the device if this was true, and
		/// FormClosing turns it back on.
		/// </summary>
		bool DirtyWindowWasActiveWhenFormOpened;
		/// <summary>
		/// Device slope read in the constructor; applyOldSlopeToolStripMenuItem_Click writes it
		/// back.
		/// </summary>
		double oldSlope = 0.0;

		/// <summary>
		/// Set whenever GetTable produces a table different from lastTable and after a CSV import;
		/// cleared after a write to the device. While it is true, FormClosing asks whether to write
		/// the table.
		/// </summary>
		bool needUpdateTable = false;
		/// <summary>
		/// Set by changes to the points and cleared by saveToCSV. While it is true, FormClosing
		/// asks whether to store the points.
		/// </summary>
		bool needSaveMeasurePoints = false;
		/// <summary>
		/// Loaded in DirtCompensationForm_Load and read as [row, 0] = reference temperature and
		/// [row, 1] = error per slope. Null when the file does not exist.
		/// </summary>
		double[,] ErrorPerSlopeCTR1MTable = null;
		double[,] ErrorSlopeCTR2MTable = null;
		/// <summary>
		/// Table last returned by GetTable, compared by value to decide whether needUpdateTable
		/// must be set.
		/// </summary>
		double[,] lastTable = null;

		/// <summary>
		/// Rolling windows for AddAndAverage, one per polled quantity; each holds at most
		/// AveragingCount values after an add.
		/// </summary>
		List<double> lastTransmissions1 = new List<double>();
		List<double> lastTransmissions2 = new List<double>();
	  
		List<double> lastUncommittedValues = new List<double>();
	
		List<double> lastT1Counts = new List<double>();
		List<double> lastT2Counts = new List<double>();
		int averagingCount = 10;
	  

		/// <summary>
		/// Latest averaged transmissions from currentTTimer_Tick; NewMeasurePoint reads these
		/// instead of querying the device.
		/// </summary>
		double currentT1 = 0.0;
		double currentT2 = 0.0;
	  
		/// <summary>
		/// Averaged uncommitted value from the device; GetTRef returns it when TRefComboBox index 1
		/// is selected.
		/// </summary>
		double uncommittedValue = 0.0;
		double fixedTRef = 0.0;
	  
		/// <summary>
		/// The setter only stores the count and updates the menu text; each window trims itself to
		/// the new count on its next add in AddAndAverage.
		/// </summary>
		int AveragingCount
		{
			get
			{
				return averagingCount;
			}
			set
			{
				averagingCount = value;
				AveragingCountKeyValueToolStripMenuItem.Value = averagingCount.ToString();
			}
		}
	  
		/// <summary>
		/// NaN is ignored. A valid value is stored, sent to the device and shown in
		/// TRefNumericUpDown; if that changes the box's value, TRefNumericUpDown_ValueChanged
		/// stores and sends the same value again.
		/// </summary>
		double FixedTRef
		{
			get
			{
				return fixedTRef;
			}
			set
			{
				if(!double.IsNaN(value))
				{
					fixedTRef = value;
					ratioDevice.SetTRefForDynamicSlope(fixedTRef, false);
					TRefNumericUpDown.Value = (decimal)fixedTRef;
				}
			}
		}

		/// <summary>
		/// Builds the form without a device: ratioDevice stays null, and only the controls and
		/// language are set up.
		/// </summary>
		public SmartRatioMeasurementForm(State state)
		{
			this.state = state;
			InitializeComponent();
			ApplyLanguage();
		}

		public double AverageSlope
		{
			get
			{
				return averageSlopeValue;
			}
		}

		/// <summary>
		/// ratioDevice must be assigned before the FixedTRef assignment, whose setter calls it, and
		/// InitializeComponent must run before any control is touched. The order and average-slope
		/// settings come from preferences, and the menu check marks and labels are set to match
		/// them.
		/// </summary>
		public SmartRatioMeasurementForm(State state, RatioDevice ratioDevice)
		{
			this.state = state;
			this.ratioDevice = ratioDevice;
			InitializeComponent();
			BotToSlopeChart.EnableZoomAndPanControls();
			BotToTopChart.EnableZoomAndPanControls();

			BotToSlopeChart.SetChartToolState(MSChartExtensionToolState.Pan);
			BotToTopChart.SetChartToolState(MSChartExtensionToolState.Pan);
			BotToTopChart.ChartAreas[0].AxisX.LabelStyle.Format = SLOPE_FORMAT;
			BotToTopChart.ChartAreas[0].AxisY.LabelStyle.Format = SLOPE_FORMAT;
			BotToSlopeChart.ChartAreas[0].AxisX.LabelStyle.Format = SLOPE_FORMAT;
			BotToSlopeChart.ChartAreas[0].AxisY.LabelStyle.Format = SLOPE_FORMAT;

			var smartRatioMeasurement = state.Preferences.SmartRatioMeasurement;

			userPolynomOrder = smartRatioMeasurement.PolynomOrder;
			userSetPolynomOrder = smartRatioMeasurement.UserSetPolynomOrder;
			autoToolStripMenuItem1.Checked = !userSetPolynomOrder;
			setPolynomOrderToolStripMenuItem.Checked = userSetPolynomOrder;

			userSetAverageSlope = smartRatioMeasurement.UserAverageSlope;
			autoSlopeToolStripMenuItem.Checked = !userSetAverageSlope;
			setAverageSlopeToolStripMenuItem.Checked = userSetAverageSlope;

			averageSlopeValue = smartRatioMeasurement.AverageSlope;

			ModelInfo modelInfo = ratioDevice.GetModelInfo();
			// Clamps the stored temperature into the model's range; for example a stored 5000 with
			// maxTemp 3000 becomes 3000.
			FixedTRef = Math.Min(Math.Max(smartRatioMeasurement.FixedTRef, (double)modelInfo.minTemp), (double)modelInfo.maxTemp);

			if(userSetPolynomOrder)
			{
				PolynomOrderToolStripMenuItem.Value = userPolynomOrder.ToString();
				PolynomOrderToolStripMenuItem.ForeColor = System.Drawing.Color.Olive;
			}

			if(userSetAverageSlope)
			{
				AverageSlopeToolStripMenuItem.Value = averageSlopeValue.ToString(SLOPE_FORMAT);
			}

			oldSlope = ratioDevice.ratioConfiguration.Slope;
			state.FillComboBox<TRefMode>(TRefComboBox, "CompactPlusConnect.CTRatio.Enums");
			// Setting SelectedIndex raises TRefComboBox_SelectedIndexChanged, which shows the
			// matching value in TRefNumericUpDown and enables or disables it.
			TRefComboBox.SelectedIndex = (int)(smartRatioMeasurement.TRefMode);

			ApplyLanguage();
			T1CountsLabel.Visible = state.Preferences.Debug;
			T2CountsLabel.Visible = state.Preferences.Debug;
			
			// Attenuation limits in percent become transmission limits; for example MinAttenuation
			// 5 and MaxAttenuation 90 give MaxTransmission (105 - 5) / 100 = 1.0 and
			// MinTransmission (100 - 90) / 100 = 0.1.
			MaxTransmission = (105.0 - ratioDevice.ratioConfiguration.MinAttenuation) / 100;
			MinTransmission = (100.0 - ratioDevice.ratioConfiguration.MaxAttenuation) / 100;
		}

		/// <summary>
		/// Reads the header line first. A header with fewer than four tab fields only causes a
		/// warning, and reading continues. A header matching either of the two older layouts hands
		/// the reader, now past the header, to importFormCSVOld. Otherwise each data row gives a
		/// point from columns 0 to 3, in the x, y, u, v order that saveToCSV writes. Any exception
		/// is swallowed; measureValues is only replaced after every row was read.
		/// </summary>
		void importFormCSV(string path)
		{
			try
			{
				List<double> slopes = new List<double>();
				List<double> eps_bots = new List<double>();
				List<double> eps_tops = new List<double>();
				List<double> trefs = new List<double>();
				string line;
				using(StreamReader r = new StreamReader(path))
				{
					line = r.ReadLine();
					string[] data = line.Split('\t');
					if(data.Length < 4)
					{
						Strings.WARNING_WRONG_LENGTH.Show(4, data.Length);
					}
					if(line.Contains("Tref,\tE_top\tE_bot\tSlope\tADU Tref Top\tADU Tref Bot\tTratio\tTtop\tTbot\tAttn")
					   || line.Contains("Tref\tE_top\tE_bot\tSlope\tADU Tref Top\tADU Tref Bot\tTratio\tTtop\tTbot\tAttn")
					  )
					{
						importFormCSVOld(r);
						return;
					}
					// Rows with fewer than four fields are skipped. With no data rows the division
					// below is 0 / 0, so the average becomes NaN.
					averageReferenceTemperature = 0.0;
					while((line = r.ReadLine()) != null)
					{
						string[] data2 = line.Split('\t');
						if(data2.Length < 4)
						{
							continue;
						}
						double eps_bot = StringUtil.ToDouble(data2[0]);
						double eps_top = StringUtil.ToDouble(data2[1]);
						double slope = StringUtil.ToDouble(data2[2]);
						double tref = StringUtil.ToDouble(data2[3]);
						averageReferenceTemperature += tref;
						// Column 1 goes to the list passed second and column 2 to the list passed
						// third, matching D4Point's y and u.
						slopes.Add(eps_top);
						eps_bots.Add(eps_bot);
						eps_tops.Add(slope);
						trefs.Add(tref);
					}
					averageReferenceTemperature /= slopes.Count;
					measureValues = D4Point.Combine(eps_bots, slopes, eps_tops, trefs);
					measureValues.Sort();
					ValuesChanged();
					// Cleared because the points now match a file;
					// importFromCSVToolStripMenuItem_Click sets it again afterwards.
					needSaveMeasurePoints = false;
				}
			}
			catch(Exception)
			{

			}
		}

		/// <summary>
		/// Old layout: column 0 is the reference temperature, column 1 Transmission 1, column 2
		/// Transmission 2 and column 3 the slope; they map to v, y, x and u. Unlike importFormCSV,
		/// it leaves needSaveMeasurePoints as it was.
		/// </summary>
		void importFormCSVOld(System.IO.StreamReader reader)
		{
			averageReferenceTemperature = 0.0;
			List<double> slopes = new List<double>();
			List<double> eps_bots = new List<double>();
			List<double> eps_tops = new List<double>();
			List<double> trefs = new List<double>();
			string line;
			while((line = reader.ReadLine()) != null)
			{
				string[] data2 = line.Split('\t');
				if(data2.Length < 4)
				{
					continue;
				}
				double eps_bot = StringUtil.ToDouble(data2[2]);
				double eps_top = StringUtil.ToDouble(data2[1]);
				double slope = StringUtil.ToDouble(data2[3]);
				double tref = StringUtil.ToDouble(data2[0]);
				averageReferenceTemperature += tref;
				slopes.Add(eps_top);
				eps_bots.Add(eps_bot);
				eps_tops.Add(slope);
				trefs.Add(tref);
			}
			averageReferenceTemperature /= slopes.Count;
			measureValues = D4Point.Combine(eps_bots, slopes, eps_tops, trefs);
			measureValues.Sort();
			ValuesChanged();
		}

		private void importFromCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.DefaultExt = "csv";
			ofd.Filter = "CSV files (*.csv)|*csv|All files (*.*)|*.*";
			DialogResult dr = ofd.ShowDialog();

			if(dr == DialogResult.OK)
			{
				importFormCSV(ofd.FileName);
				// Both flags are set after the import, so closing the form offers to write the
				// table and to store the points.
				needUpdateTable = true;
				needSaveMeasurePoints = true;
			}
		}

		/// <summary>
		/// Parses the first three columns of each row with the current culture. A row that fails to
		/// parse is left at the element type's default value rather than ending the conversion.
		/// </summary>
		D3Point[] ToD3Array(System.Data.DataTable dataTable)
		{
			D3Point[] dataPoints = new D3Point[dataTable.Rows.Count];
			for(int i = 0; i < dataTable.Rows.Count; i++)
			{
				System.Data.DataRow dataRow = dataTable.Rows[i];
				try
				{
					dataPoints[i] = new D3Point(
						double.Parse(dataRow[0].ToString()),
						double.Parse(dataRow[1].ToString()),
						double.Parse(dataRow[2].ToString())
					);
				}
				catch(Exception)
				{
				}
			}
			return dataPoints;
		}

		/// <summary>
		/// Scans x from 0.06 to 1.05 in steps of 0.01 (x is incremented before each evaluation). It
		/// checks that the slope s and Transmission 1 = s * x both lie strictly between 0 and 5.
		/// The range runs from the first valid x to the first invalid x after it, so only the first
		/// unbroken valid run counts; if it reaches the end, max is 1.05. Example: valid from 0.06
		/// until s drops to 0 at 0.80 gives (0.06, 0.80). Null coefficients or no valid x give
		/// Valid.Nowhere.
		/// </summary>
		Valid ValidateCoefficients(double[] coefficients)
		{
			// -1 marks "not found yet"; no scanned x is negative.
			double min = -1;
			double max = -1;
			if(coefficients == null)
			{
				return Valid.Nowhere;
			}

			double x = 0.05;
			for(int i = 0; i < 100; i++)
			{
				x += 0.01;
				double s = evaluatePolynom(coefficients, x);
				double t1 = s * x;
				bool valid = Valid.T1IsValid(t1)
				             && Valid.SlopeIsValid(s);
				if(valid && min == -1)
				{
					min = x;
				}
				if(!valid && min != -1)
				{
					max = x;
					return new Valid(true, min, max);
				}
			}
			if(min == -1)
			{
				return Valid.Nowhere;
			}
			else
			{
				max = 1.05;
				return new Valid(true, min, max);
			}
		}

		/// <summary>
		/// A validity range for Transmission 2 plus the shared bounds for transmissions and slope.
		/// Nowhere has valid false and NaN bounds, so its isValid is false for every x.
		/// </summary>
		private class Valid
		{
			public readonly bool valid;
			public readonly double min;
			public readonly double max;

			public Valid(bool valid, double min, double max)
			{
				this.valid = valid;
				this.min = min;
				this.max = max;
			}

			public bool isValid(double x)
			{
				return valid &&
					x >= min &&
					x <= max;
			}

			public static bool T1IsValid(double t1)
			{
				return t1 > 0.0 && t1 < 5.0;
			}

			public static bool T2IsValid(double t2)
			{
				return t2 > 0.0 && t2 < 5.0;
			}

			public static bool SlopeIsValid(double s)
			{
				return s > 0.0 && s < 5.0;
			}

			public static readonly Valid Nowhere = new Valid(false, double.NaN, double.NaN);
		}

		/// <summary>
		/// Returns 1 - sum|fit(x) - u| / sum|u - averageSlopeValue| over all points, an
		/// R-squared-like measure using absolute deviations and the current average slope as
		/// baseline. Example: residuals summing to 0.02 against deviations summing to 0.10 give
		/// 0.8. When every u equals averageSlopeValue the divisor is 0 and the result is not
		/// finite. In ValuesChanged it runs during order selection, before the average slope is
		/// recomputed.
		/// </summary>
		double ApproximationAccuracyR(double[] coeffs)
		{
			double s = 0.0;
			double s2 = 0.0;
			foreach(D4Point dataPoint in measureValues)
			{
				double y = evaluatePolynom(coeffs, dataPoint.x);
				s += Math.Abs(y - dataPoint.u);
				s2 += Math.Abs(dataPoint.u - averageSlopeValue);
			}
			return 1 - (s / s2);
		}

		/// <summary>
		/// Samples 100 points from x = 0.05 in steps of 0.01 up to 1.04 and fails on any decrease.
		/// Because last starts at 0.0, a negative value at x = 0.05 also fails.
		/// </summary>
		bool IsMonotone(double[] coeffs)
		{
			double min = 0.05;
			double max = 1.00;
			double delta = max / 100.0;
			double x = min;
			double last = 0.0;
			for(int i = 0; i < 100; i++)
			{
				double y = evaluatePolynom(coeffs, x);
				if(y - last < 0.0)
				{
					return false;
				}
				last = y;
				x = x + delta;
			}
			return true;
		}

		/// <summary>
		/// Tries orders 1 to Count - 1 and keeps the monotone fit with the highest
		/// ApproximationAccuracyR; the first failed fit ends the search. Returns 0 when fewer than
		/// two points exist or no fit is monotone. Example: with 3 points, orders 1 and 2 are
		/// tried.
		/// </summary>
		int CalculateBestPolynomOrder()
		{
			double bestApproximationAccuracyR = double.MinValue;
			int bestPolynomOrder = 0;
			for(int polynomOrder = 1; polynomOrder < measureValues.Count; polynomOrder++)
			{
				double[] coeffs = FitPolynom(polynomOrder, measureValues.XValues(), measureValues.UValues());
				if(coeffs == null)
				{
					break;
				}
				bool isMonotone = IsMonotone(coeffs);
				double approximationAccuracyR = ApproximationAccuracyR(coeffs);
				if(approximationAccuracyR > bestApproximationAccuracyR && isMonotone)
				{
					bestApproximationAccuracyR = approximationAccuracyR;
					bestPolynomOrder = polynomOrder;
				}
			}
			return bestPolynomOrder;
		}

		/// <summary>
		/// Central refresh after any change to the points or settings. Nothing happens for a null
		/// list. An empty list clears the grid and every chart series and returns, leaving
		/// coefficients as they were. Otherwise the grid and the Real series are rebuilt, the order
		/// is chosen, and the polynomial is fitted and validated. A valid fit then updates the
		/// average slope, the approximation curves, the temperature error and the accuracy.
		/// </summary>
		void ValuesChanged()
		{
			if(measureValues == null)
			{
				return;
			}
			if(measureValues.Count == 0)
			{
				BotToTopChart.Series["Real"].Points.Clear();
				BotToSlopeChart.Series["Real"].Points.Clear();
				dataGridView1.Rows.Clear();
				BotToTopChart.Series["Approximation"].Points.Clear();
				BotToSlopeChart.Series["Approximation"].Points.Clear();
				BotToSlopeChart.Series["Temperature Error"].Points.Clear();
				BotToSlopeChart.Series["AverageSlope"].Points.Clear();
				return;
			}

			BotToTopChart.Series["Real"].Points.Clear();
			BotToSlopeChart.Series["Real"].Points.Clear();
			dataGridView1.Rows.Clear();
			// Mono's grid raises CellValueChanged for the values Rows.Add puts in, which would
			// call back into this method without end.
			dataGridView1.CellValueChanged -= dataGridView1_CellValueChanged;
			foreach(D4Point dataPoint in measureValues)
			{
				BotToTopChart.Series["Real"].Points.AddXY(dataPoint.x, dataPoint.y);
				BotToSlopeChart.Series["Real"].Points.AddXY(dataPoint.x, dataPoint.u);
				dataGridView1.Rows.Add(dataPoint.x, dataPoint.y, dataPoint.u, dataPoint.v);
			}
			dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
			setRowNumber(dataGridView1);

			// Auto mode takes the best order. A user order that needs more points than exist is
			// kept for display, GetPolynomOrder falls back to the best order, and the label shows
			// "user( actual: best)".
			if(!userSetPolynomOrder)
			{
				bestPolynomOrder = CalculateBestPolynomOrder();
				AutoSetPolynomOrder(bestPolynomOrder);
			}
			else if(!UseUserPolynomOrder())
			{
				bestPolynomOrder = CalculateBestPolynomOrder();
				UserSetPolynomOrderWrong();
			}
			// A failed fit returns null, which ValidateCoefficients reports as Valid.Nowhere.
			coefficients = FitPolynom(GetPolynomOrder(), measureValues.XValues(), measureValues.UValues());
			var valid = ValidateCoefficients(coefficients);
			// Invalid fits clear both approximation curves and fall back to a constant slope of 1;
			// the temperature error and average slope series keep their old points.
			if(!valid.valid)
			{
				var approximationPoints = BotToTopChart.Series["Approximation"].Points;
				var approximationPoints2 = BotToSlopeChart.Series["Approximation"].Points;
				approximationPoints.Clear();
				approximationPoints2.Clear();
				this.coefficients = new double[] { 1.0, 0.0 };
			}
			else
			{

				if(!userSetAverageSlope)
				{
					// Linear fit evaluated at the middle of the measured range; example: fit {
					// 0.9, 0.2 } with x from 0.2 to 0.8 gives 0.9 + 0.2 * 0.5 = 1.0. A failed fit
					// gives 1.0.
					double[] claf_slope = FitPolynom(1, measureValues.XValues(), measureValues.UValues());
					if(claf_slope != null)
					{
						double x = (measureValues.Last().x + measureValues.First().x) / 2.0;
						averageSlopeValue = claf_slope[0] + (claf_slope[1] * x);
					}
					else
					{
						averageSlopeValue = 1.0;
					}
					AverageSlopeToolStripMenuItem.Value = averageSlopeValue.ToString(SLOPE_FORMAT);
				}

				// Also builds the table through GetTable, which may set needUpdateTable.
				UpdateApproximation(coefficients, valid.min, valid.max);

				double accurancy = 0.0;
				var temperatureErrorPoints = BotToSlopeChart.Series["Temperature Error"].Points;
				var constMeasureErrorPoints = BotToSlopeChart.Series["AverageSlope"].Points;
				temperatureErrorPoints.Clear();
				constMeasureErrorPoints.Clear();

				// Error per unit of slope at the mean reference temperature, from the CTR1M table,
				// or 1000 without it.
				double CTR1MError = ErrorPerSlopeCTR1M(averageReferenceTemperature);
				foreach(D4Point dataPoint in measureValues)
				{
					var y = evaluatePolynom(coefficients, dataPoint.x);
					// A point's temperature error is the fitted slope's distance from the average
					// slope times that factor; points outside the valid range are not plotted.
					var error = (y - averageSlopeValue) * CTR1MError;
					accurancy += Math.Abs(error);
					if(!valid.isValid(dataPoint.x))
					{
						continue;
					}
					temperatureErrorPoints.AddXY(dataPoint.x, error);
					constMeasureErrorPoints.AddXY(dataPoint.x, averageSlopeValue);
				}
				double accurancy2 = ApproximationAccuracyR(coefficients);
				ApproximationAccuracyToolStripMenuItem.Value = accurancy2.ToString(SLOPE_FORMAT);
				BotToSlopeChart.Update();
				BotToTopChart.Update();
				// Zooms both X axes to the measured range, using the first and last points of the
				// sorted list.
				BotToTopChart.ChartAreas[0].AxisX.ScaleView.Zoom(measureValues.First().x, measureValues.Last().x);
				BotToSlopeChart.ChartAreas[0].AxisX.ScaleView.Zoom(measureValues.First().x, measureValues.Last().x);
			}
		}

		/// <summary>
		/// Plots the table's segments rather than the polynomial directly. For each column after
		/// the first, grade * x + intercept gives Transmission 1 at that x, and dividing by x gives
		/// the slope. Zero-x padding columns, points outside [min, max] and points with
		/// Transmission 1 or slope outside (0, 5) are skipped. Returns false only for null
		/// coefficients.
		/// </summary>
		bool UpdateApproximation(double[] coefficients, double min, double max)
		{
			var approximationPoints = BotToTopChart.Series["Approximation"].Points;
			var approximationPoints2 = BotToSlopeChart.Series["Approximation"].Points;
			approximationPoints.Clear();
			approximationPoints2.Clear();

			if(coefficients == null)
			{
				return false;
			}

			List<double> xvalues = new List<double>();
			List<double> yvalues = new List<double>();
			List<double> values3 = new List<double>();

			double[,] approximationTable = GetTable();
			for(int i = 1; i < approximationTable.GetLength(1); i++)
			{
				if(approximationTable[0, i] != 0.0)
				{
					double x = approximationTable[0, i];
					double y = (approximationTable[1, i] * approximationTable[0, i]) +
						approximationTable[2, i];

					if(x < min || x > max)
					{
						continue;
					}
					if(!Valid.T1IsValid(y) ||
					   !Valid.SlopeIsValid(y / x))
					{
						continue;
					}
					xvalues.Add(x);
					yvalues.Add(y);
					values3.Add(y / x);
					approximationPoints.AddXY(x, y);
					approximationPoints2.AddXY(x, y / x);
				}
			}
			t2ApproximationValues = xvalues.ToArray();
			t1ApproximationValues = yvalues.ToArray();
			slopeApproximationValues = values3.ToArray();
			return true;
		}

		/// <summary>
		/// Linear interpolation in the CTR1M table, scaled by 1000; rows must be in ascending
		/// temperature. The first row above tref and the row before it bound the interval, so a
		/// tref below the first row is extrapolated from the first two rows. Example: rows (500,
		/// 0.002) and (1000, 0.004) with tref 750 give (0.002 / 500 * 250 + 0.002) * 1000 = 3.0. No
		/// table, or a tref at or above the last row, gives 1000.
		/// </summary>
		double ErrorPerSlopeCTR1M(double tref)
		{
			if(ErrorPerSlopeCTR1MTable == null)
			{
				return 1000.0;
			}
			for(int i = 1; i < ErrorPerSlopeCTR1MTable.GetLength(0); i++)
			{
				if(ErrorPerSlopeCTR1MTable[i, 0] > tref)
				{
					return (((ErrorPerSlopeCTR1MTable[i, 1] - ErrorPerSlopeCTR1MTable[i - 1, 1]) /
											   (ErrorPerSlopeCTR1MTable[i, 0] - ErrorPerSlopeCTR1MTable[i - 1, 0])) *
							 (tref - ErrorPerSlopeCTR1MTable[i - 1, 0])
						   + ErrorPerSlopeCTR1MTable[i - 1, 1]) * 1000;
				}
			}
			return 1000.0;
		}

		/// <summary>
		/// Least-squares fit of degree grad. The Vandermonde matrix m[j, i] = x_j^i is factored by
		/// Gram-Schmidt QR, and R * c = Q^T * y is solved. The solution is read at 1-based
		/// positions [i + 1, 1], taking the real part. Any exception yields null, which callers
		/// treat as no fit.
		/// </summary>
		static double[] FitPolynom(int grad, double[] xvalues, double[] yvalues)
		{
			try
			{
				double[,] m = new double[xvalues.Length, grad + 1];
				for(int i = 0; i < grad + 1; i++)
				{
					for(int j = 0; j < xvalues.Length; j++)
					{
						m[j, i] = Math.Pow(xvalues[j], i);
					}
				}
				Matrix A = new Matrix(m);
				Matrix b = new Matrix(yvalues);
				Matrix[] QR = A.QRGramSchmidt();
				Matrix Q = QR[0];
				Matrix R = QR[1];
				Matrix x = Matrix.Solve(R, (Q.Transpose() * b));
				double[] result = new double[grad + 1];
				for(int i = 0; i < grad + 1; i++)
				{
					result[i] = x[i + 1, 1].Re;
				}
				return result;
			}
			catch(Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Loads the two error tables and the stored measurement points, switches the dirty window
		/// off on the device while measuring, and starts polling current values.
		/// </summary>
		private void DirtCompensationForm_Load(object sender, EventArgs e)
		{

			if(File.Exists(ErrorSlopeCTR1MTableFile))
			{
				using(StreamReader reader = new StreamReader(ErrorSlopeCTR1MTableFile))
				{
					string line;
					List<D2Point> points = new List<D2Point>();
					while((line = reader.ReadLine()) != null)
					{
						// Lines without exactly one '=' are skipped. Both numbers are parsed with
						// the invariant culture, so a decimal point is expected whatever the
						// system locale.
						string[] split = line.Split('=');
						if(split.Length != 2)
						{
							continue;
						}
						double tref = double.Parse(split[0], System.Globalization.CultureInfo.InvariantCulture);
						double error = double.Parse(split[1], System.Globalization.CultureInfo.InvariantCulture);
						points.Add(new D2Point(tref, error));
					}
					ErrorPerSlopeCTR1MTable = points.ToDoubleArray();
				}
			}
			if(File.Exists(ErrorSlopeCTR2MTableFile))
			{
				using(StreamReader reader = new StreamReader(ErrorSlopeCTR2MTableFile))
				{
					string line;
					List<D2Point> points = new List<D2Point>();
					while((line = reader.ReadLine()) != null)
					{
						string[] split = line.Split('=');
						if(split.Length != 2)
						{
							continue;
						}
						double tref = double.Parse(split[0], System.Globalization.CultureInfo.InvariantCulture);
						double error = double.Parse(split[1], System.Globalization.CultureInfo.InvariantCulture);
						points.Add(new D2Point(tref, error));
					}
					ErrorSlopeCTR2MTable = points.ToDoubleArray();
				}
			}
			if(System.IO.File.Exists(MeasurementPointsPath))
			{
				importFormCSV(MeasurementPointsPath);
				// Loading calls ValuesChanged, whose GetTable sets needUpdateTable on the first
				// table built; both flags are cleared because nothing has changed yet.
				needUpdateTable = false;
				needSaveMeasurePoints = false;
			}
			// Remembered so FormClosing can switch the dirty window back on.
			DirtyWindowWasActiveWhenFormOpened = ratioDevice.GetDirtyWindowActive();
			if(DirtyWindowWasActiveWhenFormOpened)
			{
				ratioDevice.SetDirtyWindowActive(false, false);
			}
			currentTTimer.Enabled = true;

			// A form not fully visible on screen is maximized.
			if(!FormUtil.IsFullyOnScreen(this))
				WindowState = FormWindowState.Maximized;

			if(!FormUtil.IsFullyOnScreen(this))
				WindowState = FormWindowState.Maximized;
		}

		/// <summary>
		/// Maps the clicked point's Transmission 2 back to its list index with FindIndex and
		/// selects the grid row with that index.
		/// </summary>
		private void BotToSlopeChart_MouseClick(object sender, MouseEventArgs e)
		{
			var result = BotToSlopeChart.HitTest(e.X, e.Y);
			if(result.ChartElementType == ChartElementType.DataPoint)
			{
				DataPoint dataPoint = (DataPoint)result.Object;
				double x = dataPoint.XValue;

				int index = measureValues.FindIndex(x);

				for(int i = 0; i < dataGridView1.Rows.Count; i++)
				{
					dataGridView1.Rows[i].Selected = i == index;
				}
				dataGridView1.CurrentCell = dataGridView1.Rows[index].Cells[0];
			}
		}

		/// <summary>
		/// Same as BotToSlopeChart_MouseClick, for the Transmission 1 chart.
		/// </summary>
		private void BotToTopChart_MouseClick(object sender, MouseEventArgs e)
		{
			var result = BotToTopChart.HitTest(e.X, e.Y);
			if(result.ChartElementType == ChartElementType.DataPoint)
			{
				DataPoint dataPoint = (DataPoint)result.Object;
				double x = dataPoint.XValue;

				int index = measureValues.FindIndex(x);

				for(int i = 0; i < dataGridView1.Rows.Count; i++)
				{
					dataGridView1.Rows[i].Selected = i == index;
				}
				dataGridView1.CurrentCell = dataGridView1.Rows[index].Cells[0];
			}
		}

		/// <summary>
		/// Sum of coefficients[i] * x^i; example { 1, 0.5 } at x = 0.4 gives 1.2. Empty
		/// coefficients give 0.
		/// </summary>
		double evaluatePolynom(double[] coefficients, double x)
		{
			double temp = 0.0;
			for(int i = 0; i < coefficients.Length; i++)
			{
				temp += Math.Pow(x, i) * coefficients[i];
			}
			return temp;
		}

		/// <summary>
		/// Sum of k * coefficients[k] * x^(k - 1); example { 1, 0.5, 2 } at x = 0.5 gives 0.5 + 2 *
		/// 2 * 0.5 = 2.5.
		/// </summary>
		double evaluatePolynomDerivative(double[] coefficients, double x)
		{
			double temp = 0.0;
			for(int k = 1; k < coefficients.Length; k++)
			{
				temp += (k * Math.Pow(x, k - 1)) * coefficients[k];
			}
			return temp;
		}

		/// <summary>
		/// Builds the 3 x 168 device table. Row 0 holds Transmission 2 breakpoints; rows 1 and 2
		/// hold the gradient and intercept of the line from the previous breakpoint to this one on
		/// the curve Transmission 1 = slope(x) * x. So grade * x + intercept gives Transmission 1
		/// at each breakpoint. Columns: 1 anchor, 4 lead-in, 100 fitted, 5 lead-out, 58 zero
		/// padding. Needs at least one point and non-null coefficients; First() throws on an empty
		/// list.
		/// </summary>
		double[,] GetTable()
		{
			const int defaultTableSize = 168;
			double[,] arr = new double[3, defaultTableSize];

			int count = 0;

			double firstX = measureValues.First().x;
			double lastX = measureValues.Last().x;
			double avrgX = (lastX + firstX) / 2;

			// Tangent lines of the slope polynomial at both ends, used to extrapolate the slope
			// outside the measured range.
			double lastGradeOfFirst = evaluatePolynomDerivative(coefficients, firstX);
			double y_achce_firstX = evaluatePolynom(coefficients, firstX) - (lastGradeOfFirst * firstX);

			double lastGradeOfEnd = evaluatePolynomDerivative(coefficients, lastX);
			double y_achce_lastX = evaluatePolynom(coefficients, lastX) - (lastGradeOfEnd * lastX);

			// The first segment starts at the origin (0, 0), not at column 0.
			double lastx = 0.0;
			double lasty = 0.0;


			// Column 0 is a fixed anchor at x = 0.05 with gradient 0 and the middle Transmission 2
			// of the data as its third value.
			arr[0, 0] = 0.05;
			arr[1, 0] = 0;
			arr[2, 0] = avrgX;
			count++;

			// Four breakpoints from 0.05 toward firstX on the lower tangent; example firstX 0.30
			// gives x = 0.10, 0.15, 0.20, 0.25.
			for(int i = 1; i < 5; i++)
			{
				var x = 0.05 + ((firstX - 0.05) * 1.0 / 5.0 * i);
				var y = y_achce_firstX + x * lastGradeOfFirst;
				var y_achce = y * x;

				var grade = (y_achce - lasty) / (x - lastx);
				var y_achce2 = lasty - (grade * lastx);
				arr[0, count] = x;
				arr[1, count] = grade;
				arr[2, count] = y_achce2;
				count++;
				lasty = y_achce;
				lastx = x;
			}

			// 100 breakpoints on the fitted polynomial from firstX in steps of (lastX - firstX) /
			// 100; the last is one step short of lastX.
			for(int i = 0; i < 100; i++)
			{
				var x = firstX + ((lastX - firstX) * 1.0 / 100.0 * i);
				var y = evaluatePolynom(coefficients, x);
				var y_achce = y * x;

				var grade = (y_achce - lasty) / (x - lastx);
				var y_achce2 = lasty - (grade * lastx);
				arr[0, count] = x;
				arr[1, count] = grade;
				arr[2, count] = y_achce2;
				count++;
				lasty = y_achce;
				lastx = x;
			}

			// Five breakpoints from lastX up to 1.1 on the upper tangent; example lastX 0.85 gives
			// 0.90, 0.95, 1.00, 1.05, 1.10.
			for(int i = 1; i < 6; i++)
			{
				var x = lastX + ((1.1 - lastX) * 1.0 / 5.0 * i);
				var y = y_achce_lastX + x * lastGradeOfEnd;
				var y_achce = y * x;
				var grade = (y_achce - lasty) / (x - lastx);
				var y_achce2 = lasty - (grade * lastx);

				arr[0, count] = x;
				arr[1, count] = grade;
				arr[2, count] = y_achce2;
				count++;
				lasty = y_achce;
				lastx = x;
			}
			// Zero padding; readers treat a zero in row 0 as the end of the data.
			for(int i = 0; i < 58; i++)
			{
				arr[0, count] = 0;
				arr[1, count] = 0;
				arr[2, count] = 0;
				count++;
			}

			// Any change against the last table marks it as not yet written to the device.
			if(!EqualTables(arr, lastTable))
			{
				needUpdateTable = true;
				lastTable = arr;
			}

			return arr;
		}

		/// <summary>
		/// Exact element-wise comparison. The same reference, including both null, counts as equal;
		/// one null or differing dimensions do not.
		/// </summary>
		static bool EqualTables(double[,] t1, double[,] t2)
		{
			if(t1 == t2)
			{
				return true;
			}
			if(t1 == null || t2 == null)
			{
				return false;
			}

			if(t1.GetLength(0) != t2.GetLength(0)
			   || t1.GetLength(1) != t2.GetLength(1))
			{
				return false;
			}

			for(int i = 0; i < t1.GetLength(0); i++)
			{
				for(int j = 0; j < t1.GetLength(1); j++)
				{
					if(t1[i, j] != t2[i, j])
					{
						return false;
					}
				}
			}
			return true;
		}



		private void saveTableToFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Writes the freshly built table to a .srm file; GetTable also updates lastTable and
			// may set needUpdateTable.
			if(coefficients == null)
			{
				Strings.WARNING_CALCULATE_POLYNOM_FIRST.Show();
				return;
			}
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.FileName = sfd.FileName = ratioDevice.GetDeviceInfo().GetFullName() + ".srm";
			sfd.Filter = "srm Files (*.srm)| *.srm";
			DialogResult dr = sfd.ShowDialog();
			if(dr == DialogResult.OK)
			{
				double[,] table = GetTable();
				SaveTableToCSV(sfd.FileName, table);
			}
		}

		private void exportToCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Exports the measurement points with saveToCSV; does nothing without a device.
			if(ratioDevice == null)
				return;

			SaveFileDialog sfd = new SaveFileDialog();
			sfd.DefaultExt = "csv";
			sfd.FileName = ratioDevice.GetDeviceInfo().GetFullName() + "_MeasurePoints_" + DateTime.Now.ToString("dd_mm_yyyy");
			sfd.Filter = "CSV files (*.csv)|*csv|All files (*.*)|*.*";
			DialogResult dr = sfd.ShowDialog();

			if(dr == DialogResult.OK)
			{
				saveToCSV(sfd.FileName);
			}
		}

		double GetTRef()
		{
			// Index 1 ("Uncommitted Value") uses the averaged uncommitted value; any other index
			// uses the fixed TRef.
			return TRefComboBox.SelectedIndex == 1 ? uncommittedValue : FixedTRef;
		}

		/// <summary>
		/// Stores the current averaged transmissions as a point with slope T1 / T2 and the current
		/// reference temperature, updates the running mean temperature, refreshes, and selects the
		/// new row. Example of the mean: 800 over 3 points plus a new 900 gives (800 * 3 + 900) / 4
		/// = 825. Any exception is swallowed, and needSaveMeasurePoints is then left as it was.
		/// </summary>
		void NewMeasurePoint()
		{
			try
			{
				double T1 = currentT1;
				double T2 = currentT2;
				double slope = T1 / T2;
				double tref = GetTRef();
				measureValues.Add(new D4Point(T2, T1, slope, tref));
				measureValues.Sort();
				// Add has already run, so Count - 1 is the count before this point was added.
				averageReferenceTemperature = (averageReferenceTemperature * (measureValues.Count - 1) + tref) / measureValues.Count;
				ValuesChanged();
				// The list was re-sorted, so the new point's row is found by its Transmission 2.
				int index = measureValues.FindIndex(T2);
				for(int i = 0; i < dataGridView1.Rows.Count; i++)
				{
					dataGridView1.Rows[i].Selected = i == index;
				}
				dataGridView1.CurrentCell = dataGridView1.Rows[index].Cells[0];

				needSaveMeasurePoints = true;
			}
			catch(Exception)
			{
			}
		}

		private void newMeasurePointButton_Click(object sender, EventArgs e)
		{
			NewMeasurePoint();

		}

		/// <summary>
		/// Checks that Transmission 1 (grade * x + intercept) does not decrease across the columns
		/// after the anchor. The first zero in row 0 ends the check successfully, so padding is
		/// never tested.
		/// </summary>
		static bool IsMonoton(double[,] table)
		{
			double x = double.MinValue;
			for(int i = 1; i < table.GetLength(1); i++)
			{
				if(table[0, i] == 0.0)
					return true;
				var x2 = table[0, i] * table[1, i] + table[2, i];
				if(x > x2)
					return false;
				x = x2;
			}
			return true;
		}

		/// <summary>
		/// Refuses a non-monotone table when checkMonoton is set, and writes only to models with a
		/// dirty window, with no message otherwise. Each table row becomes 42 blocks of four
		/// floats: row 0 goes to blocks 0-41, row 1 to 42-83 and row 2 to 84-125; block 43, for
		/// example, holds table[1, 4..7]. Values are narrowed to float, and RecalcTables decides
		/// which message is shown.
		/// </summary>
		static void saveTableToDevice(RatioDevice ratioDevice, double[,] table, bool checkMonoton = true)
		{
			if(checkMonoton && !IsMonoton(table))
			{
				Strings.WARNING_COULDNT_SAVE_DATA_TO_DEVICE.Show();
				return;
			}
			if(ratioDevice.ratioConfiguration.ModelInfo.HasDirtyWindow())
			{
				byte[] data = new byte[16];
				for(int i = 0; i < 42; i++)
				{
					data = FourFloatsToSixteenBytes(new float[] { (float)table[0, (i * 4)], (float)table[0, i *4 + 1], (float)table[0, i*4 + 2], (float)table[0, i*4+3] });
					ratioDevice.SetDirtyWindowTable(i, data, false);
					data = FourFloatsToSixteenBytes(new float[] { (float)table[1, (i * 4)], (float)table[1, i *4 + 1], (float)table[1, i*4 + 2], (float)table[1, i*4+3] });
					ratioDevice.SetDirtyWindowTable(i + 42, data, false);
					data = FourFloatsToSixteenBytes(new float[] { (float)table[2, (i * 4)], (float)table[2, i *4 + 1], (float)table[2, i*4 + 2], (float)table[2, i*4+3] });
					ratioDevice.SetDirtyWindowTable((i + 84), data, false);
				}

				bool success = ratioDevice.RecalcTables();
				if(success)
				{
					Strings.MESSAGE_TABLE_SAVED_TO_DEVICE.Show();
				}
				else
				{
					Strings.WARNING_COULDNT_SAVE_DATA_TO_DEVICE.Show();
				}
			}
		}

		/// <summary>
		/// Builds and writes the current table; any exception, for example from GetTable without
		/// points, shows the save warning.
		/// </summary>
		void CalculateTableAndSaveToDevice()
		{
			try
			{
				double[,] table = GetTable();
				saveTableToDevice(ratioDevice, table);
				needUpdateTable = false;
			}
			catch(Exception)
			{
				Strings.WARNING_COULDNT_SAVE_DATA_TO_DEVICE.Show();
			}
		}

		/// <summary>
		/// Same steps as CalculateTableAndSaveToDevice, from the File menu.
		/// </summary>
		private void saveTableToDeviceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				double[,] table = GetTable();
				saveTableToDevice(ratioDevice, table);
				needUpdateTable = false;
			}
			catch(Exception)
			{
				Strings.WARNING_COULDNT_SAVE_DATA_TO_DEVICE.Show();
			}
		}

		/// <summary>
		/// Uses the Record overlay to get the 16 bytes of four floats; fs needs at least four
		/// elements.
		/// </summary>
		public unsafe static byte[] FourFloatsToSixteenBytes(float[] fs)
		{
			byte[] result = new byte[16];
			Record record = default(Record);
			for(int i = 0; i < 4; i++)
			{
				record.fa[i] = fs[i];
			}
			for(int i = 0; i < 16; i++)
			{
				result[i] = record.ba[i];
			}
			return result;
		}
		/// <summary>
		/// Inverse of FourFloatsToSixteenBytes; bs needs at least 16 bytes.
		/// </summary>
		public unsafe static float[] SixteenBytesToFourFloats(byte[] bs)
		{
			float[] result = new float[4];

			Record record = default(Record);
			for(int i = 0; i < 16; i++)
			{
				record.ba[i] = bs[i];
			}
			for(int i = 0; i < 4; i++)
			{
				result[i] = record.fa[i];
			}
			return result;
		}

		/// <summary>
		/// Reads all 126 blocks in order and converts them with the same block layout that
		/// saveTableToDevice uses.
		/// </summary>
		public double[,] GetDirtyWindowTable()
		{
			byte[][] byteTable = new byte[126][];
			for(int i = 0; i < 126; i++)
			{
				byteTable[i] = ratioDevice.GetDirtyWindowTable(i);
			}
			return ByteDirtyWindowTableToDoubleDirtyWindowTable(byteTable);
		}

		/// <summary>
		/// Writes all 126 blocks without the monotonicity check, then recalculates. Success is the
		/// AND of every write and the recalculation, and a failed write does not stop the later
		/// ones.
		/// </summary>
		public bool SetDirtyWindowTable(double[,] table)
		{
			byte[][] byteTable = DoubleDirtyWindowTableToByteDirtyWindowTable(table);
			bool success = true;
			for(int i = 0; i < 126; i++)
			{
				success &= ratioDevice.SetDirtyWindowTable(i, byteTable[i], false);
			}
			success &= ratioDevice.RecalcTables();
			return success;
		}

		/// <summary>
		/// Blocks i, i + 42 and i + 84 fill columns 4i to 4i + 3 of rows 0, 1 and 2; byteTable
		/// needs 126 entries.
		/// </summary>
		public static double[,] ByteDirtyWindowTableToDoubleDirtyWindowTable(byte[][] byteTable)
		{
			double[,] doubleTable = new double[3, 168];
			for(int i = 0; i < 42; i++)
			{
				var data = byteTable[i];
				float[] fdata = SixteenBytesToFourFloats(data);
				doubleTable[0, (i * 4)] = fdata[0];
				doubleTable[0, (i*4 + 1)] = fdata[1];
				doubleTable[0, (i*4 + 2)] = fdata[2];
				doubleTable[0, (i*4 + 3)] = fdata[3];
				data = byteTable[i + 42];
				fdata = SixteenBytesToFourFloats(data);
				doubleTable[1, (i * 4)] = fdata[0];
				doubleTable[1, (i*4 + 1)] = fdata[1];
				doubleTable[1, (i*4 + 2)] = fdata[2];
				doubleTable[1, (i*4 + 3)] = fdata[3];
				data = byteTable[i + 84];
				fdata = SixteenBytesToFourFloats(data);
				doubleTable[2, (i * 4)] = fdata[0];
				doubleTable[2, (i*4 + 1)] = fdata[1];
				doubleTable[2, (i*4 + 2)] = fdata[2];
				doubleTable[2, (i*4 + 3)] = fdata[3];
			}
			return doubleTable;
		}

		/// <summary>
		/// Inverse of ByteDirtyWindowTableToDoubleDirtyWindowTable; values are narrowed to float.
		/// </summary>
		public static byte[][] DoubleDirtyWindowTableToByteDirtyWindowTable(double[,] doubleTable)
		{
			byte[][] byteTable = new byte[126][];
			for(int i = 0; i < 42; i++)
			{
				byteTable[i] = FourFloatsToSixteenBytes(new float[] { (float)doubleTable[0, i * 4], (float)doubleTable[0, i * 4 + 1], (float)doubleTable[0, i * 4 + 2], (float)doubleTable[0, i * 4 + 3] });
				byteTable[i + 42] = FourFloatsToSixteenBytes(new float[] { (float)doubleTable[1, i * 4], (float)doubleTable[1, i * 4 + 1], (float)doubleTable[1, i * 4 + 2], (float)doubleTable[1, i * 4 + 3] });
				byteTable[i + 84] = FourFloatsToSixteenBytes(new float[] { (float)doubleTable[2, i * 4], (float)doubleTable[2, i * 4 + 1], (float)doubleTable[2, i * 4 + 2], (float)doubleTable[2, i * 4 + 3] });
			}
			return byteTable;
		}
		/// <summary>
		/// Same result as GetDirtyWindowTable, reading the three blocks of each column group in
		/// turn; static, so it needs no form instance.
		/// </summary>
		public static double[,] LoadTableFromDevice(RatioDevice ratioDevice)
		{
			double[,] doubleTable = new double[3, 168];
			for(int i = 0; i < 42; i++)
			{
				var data = ratioDevice.GetDirtyWindowTable(i);
				float[] fdata = SixteenBytesToFourFloats(data);
				doubleTable[0, (i * 4)] = fdata[0];
				doubleTable[0, (i*4 + 1)] = fdata[1];
				doubleTable[0, (i*4 + 2)] = fdata[2];
				doubleTable[0, (i*4 + 3)] = fdata[3];
				data = ratioDevice.GetDirtyWindowTable(i + 42);
				fdata = SixteenBytesToFourFloats(data);
				doubleTable[1, (i * 4)] = fdata[0];
				doubleTable[1, (i*4 + 1)] = fdata[1];
				doubleTable[1, (i*4 + 2)] = fdata[2];
				doubleTable[1, (i*4 + 3)] = fdata[3];
				data = ratioDevice.GetDirtyWindowTable(i + 84);
				fdata = SixteenBytesToFourFloats(data);
				doubleTable[2, (i * 4)] = fdata[0];
				doubleTable[2, (i*4 + 1)] = fdata[1];
				doubleTable[2, (i*4 + 2)] = fdata[2];
				doubleTable[2, (i*4 + 3)] = fdata[3];
			}
			return doubleTable;
		}
		/// <summary>
		/// Reads the device table and saves it as a .srm file.
		/// </summary>
		private void loadTableFromDeviceAndSaveToFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var table = LoadTableFromDevice(ratioDevice);
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.FileName = sfd.FileName = ratioDevice.GetDeviceInfo().GetFullName() + ".srm";
			sfd.Filter = "srm Files (*.srm)| *.srm";
			DialogResult dr = sfd.ShowDialog();
			if(dr == DialogResult.OK)
			{
				SaveTableToCSV(sfd.FileName, table);
			}
		}

		/// <summary>
		/// Writes one line per table column: x, gradient and intercept separated by tabs and
		/// formatted with the current culture. LoadSRMTableFromFile parses them back with the same
		/// culture. An existing file is deleted first.
		/// </summary>
		void SaveTableToCSV(string path, double[,] table)
		{
			if(File.Exists(path))
			{
				File.Delete(path);
			}
			using(StreamWriter s = new StreamWriter(path))
			{
				Cursor = Cursors.WaitCursor;
				for(int i = 0; i < 168; i++)
				{
					s.WriteLine("{0}\t{1}\t{2}", table[0, i], table[1, i], table[2, i]);
				}
				Cursor = null;
			}
		}

		private void loadTableFromFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Loads a .srm file and writes it to the device; the pending-table flag is cleared
			// afterwards, whatever the outcome.
			LoadSRMTableFromFileAndSaveToDevice(ratioDevice);
			needUpdateTable = false;
		}

		/// <summary>
		/// Returns null when the dialog is cancelled or the extension is not exactly ".srm". Lines
		/// without exactly three non-empty tab-separated fields are skipped; any unparsable number
		/// among the rest returns null without a message. Exactly 168 usable lines are required;
		/// with more or fewer, an error shows the count and null is returned.
		/// </summary>
		public static double[,] LoadSRMTableFromFile()
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "srm files (*.srm)|*.srm|All files (*.*)|*.*";
			ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/RatioConnect";
			DialogResult dr = ofd.ShowDialog();
			if(dr == DialogResult.OK)
			{
				if(Path.GetExtension(ofd.FileName) != ".srm")
				{
					return null;
				}
				double[,] data = new double[3, 168];
				using(StreamReader s = new StreamReader(ofd.OpenFile()))
				{
					string line;
					int o = 0;
					while((line = s.ReadLine()) != null)
					{
						string[] split =
							line.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
						if(split.Length != 3)
						{
							continue;
						}
						if(o < 168)
						{
							double v0, v1, v2;
							if(!double.TryParse(split[0], out v0)
							   || !double.TryParse(split[1], out v1)
							   || !double.TryParse(split[2], out v2))
							{
								return null;
							}
							data[0, o] = v0;
							data[1, o] = v1;
							data[2, o] = v2;
						}
						o++;
					}
					if(o != 168)
					{
						Strings.ERROR_TABLE_LOAD_FROM_FILE_WRONG_LINES.Show(168, o);
						return null;
					}
					return data;
				}
			}
			return null;
		}

		/// <summary>
		/// Static, so a .srm table can be written without an instance of this form; returns false
		/// only when no table was loaded.
		/// </summary>
		public static bool LoadSRMTableFromFileAndSaveToDevice(RatioDevice ratioDevice)
		{
			var table = LoadSRMTableFromFile();
			if(table == null)
				return false;
			saveTableToDevice(ratioDevice, table);
			return true;
		}

		private void loadCorrectionDataFromFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shows a .srm table as points without writing it to the device.
			var table = LoadSRMTableFromFile();
			if(table == null)
				return;
			ShowTable(table);
		}

		/// <summary>
		/// Stops both timers first, so no poll or measurement runs during the prompts, and switches
		/// the dirty window back on if it was on at opening. The three questions are skipped when
		/// the form closes with Cancel. Declining activation turns the result into Cancel, which is
		/// applied at the end. Preferences are written in every case.
		/// </summary>
		private void DirtCompensationForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Captured before the prompts; only the activation question changes it.
			DialogResult r = DialogResult;
			measureTimer.Enabled = false;
			currentTTimer.Enabled = false;
			if(DirtyWindowWasActiveWhenFormOpened)
			{
				ratioDevice.SetDirtyWindowActive(true, false);
			}
			DialogResult dr;
			if(needUpdateTable && DialogResult != DialogResult.Cancel)
			{
				dr = Strings.QUESTION_UNSAFED_DATA.ShowYesNoQuestion();
				if(dr == DialogResult.Yes)
				{
					CalculateTableAndSaveToDevice();
				}
			}
			if(!ratioDevice.ratioConfiguration.DirtyWindowActive && DialogResult != DialogResult.Cancel)
			{
				dr = Strings.QUESTION_ACTIVATE_SMART_RATIO_MEASUREMENT.ShowYesNoQuestion();
				if(dr == DialogResult.Yes)
				{
					ratioDevice.SetDirtyWindowActive(true, false);
				}
				else
				{
					r = DialogResult.Cancel;
				}
			}
			if(needSaveMeasurePoints && DialogResult != DialogResult.Cancel)
			{
				dr = Strings.QUESTION_UNSAFED_MEASUREPOINTS.ShowYesNoQuestion();
				if(dr == DialogResult.Yes)
				{
					saveToCSV(MeasurementPointsPath, false);
				}
			}


			DialogResult = r;
			state.Preferences.SmartRatioMeasurement.UserSetPolynomOrder = this.userSetPolynomOrder;
			state.Preferences.SmartRatioMeasurement.UserAverageSlope = this.userSetAverageSlope;
			state.Preferences.SmartRatioMeasurement.PolynomOrder = this.userPolynomOrder;
			state.Preferences.SmartRatioMeasurement.AverageSlope = this.averageSlopeValue;
			state.Preferences.SmartRatioMeasurement.FixedTRef = FixedTRef;
			state.Preferences.SmartRatioMeasurement.TRefMode = (TRefMode)TRefComboBox.SelectedIndex;
		}

		/// <summary>
		/// Writes a header and one tab-separated line per point in x, y, u, v order, which
		/// importFormCSV reads back through its non-legacy path. An existing file is deleted first,
		/// and the flag is cleared once the lines are written.
		/// </summary>
		void saveToCSV(string path, bool showMessage = true)
		{
			if(File.Exists(path))
			{
				File.Delete(path);
			}
			using(StreamWriter s = new StreamWriter(path))
			{
				s.WriteLine("Transmission2\tTransmission1\tSlope\tTRef");
				foreach(D4Point dataPoint in measureValues)
				{
					s.WriteLine("{0}\t{1}\t{2}\t{3}", dataPoint.x, dataPoint.y, dataPoint.u, dataPoint.v);
				}
				if(showMessage)
				{
					Strings.MESSAGE_MEASUREMENT_POINTS_SAVED_TO_FILE.Show(path);
				}
				needSaveMeasurePoints = false;
			}
		}

		/// <summary>
		/// The default deletion is cancelled and the points are removed directly by row index,
		/// which works because grid rows mirror measureValues in order. Several rows are removed
		/// from the highest index down, so earlier removals do not shift later indices.
		/// </summary>
		private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			if(measureValues == null)
			{
				return;
			}
			if(measureValues.Count == 0)
			{
				return;
			}

			e.Cancel = true;
			foreach(int index in dataGridView1.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderByDescending(i => i).ToList())
			{
				measureValues.RemoveAt(index);
				needSaveMeasurePoints = true;
			}
			// One refresh after all removals rebuilds the grid so its rows match the list again.
			ValuesChanged();
		}

		/// <summary>
		/// Also serves as the live preview callback of the average slope dialog; NaN and infinity
		/// are ignored.
		/// </summary>
		void AverageSlopeChanged(double slope)
		{
			if(double.IsNaN(slope) || double.IsInfinity(slope))
			{
				return;
			}
			averageSlopeValue = slope;
			AverageSlopeToolStripMenuItem.Value = averageSlopeValue.ToString(SLOPE_FORMAT);
			ValuesChanged();
		}

		/// <summary>
		/// The user flag is set before the dialog, so previews through ValuesChanged do not
		/// overwrite the entered slope with the automatic one; the previous flag is restored on
		/// cancel. The range is 0.8 to 1.2 in steps of 0.0001, with four decimals.
		/// </summary>
		private void setAverageSlopeToolStripMenuItem_Click(object sender, EventArgs e)
		{

			bool lastUserSetAverageSlope = userSetAverageSlope;
			userSetAverageSlope = true;
			bool success;
			decimal d = GetValueForm.GetValue(
				Strings.AVERAGE_SLOPE.Get(),
				decimal.Parse(AverageSlopeToolStripMenuItem.Value),
				4,
				0.0001m,
				0.8m,
				1.2m,
				out success,
				AverageSlopeChanged);
			if(success)
			{
				autoSlopeToolStripMenuItem.Checked = false;
				setAverageSlopeToolStripMenuItem.Checked = true;
				AverageSlopeChanged((double)d);
			}
			else
			{
				userSetAverageSlope = lastUserSetAverageSlope;
			}
		}

		private void autoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Returns to the automatic average slope, which ValuesChanged recomputes.
			userSetAverageSlope = false;
			autoSlopeToolStripMenuItem.Checked = true;
			setAverageSlopeToolStripMenuItem.Checked = false;
			ValuesChanged();
		}

		/// <summary>
		/// Live preview callback of the order dialog: applies the order as a user order and refits.
		/// </summary>
		void PolynomOrderChanged(int order)
		{
			UserSetPolynomOrder(order);
			ValuesChanged();
		}

		/// <summary>
		/// State is saved before the dialog because previews change it. Cancel restores the earlier
		/// user order, or auto mode if none was set, and refits to undo the previews.
		/// </summary>
		private void setPolynomOrderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int oldPolynomOrder = GetPolynomOrder();
			bool lastUserSetPolynomOrder = userSetPolynomOrder;
			int lastUserPolynomOrder = userPolynomOrder;
			userSetPolynomOrder = true;
			bool success;
			int i = GetValueForm.GetIntValue(Strings.POLYNOM_ORDER.Get(), oldPolynomOrder, out success, PolynomOrderChanged);
			if(success)
			{
				UserSetPolynomOrder(i);
				setPolynomOrderToolStripMenuItem.Checked = true;
				autoToolStripMenuItem1.Checked = false;
				ValuesChanged();
			}
			else
			{
				if(lastUserSetPolynomOrder)
				{
					UserSetPolynomOrder(lastUserPolynomOrder);
				}
				else
				{
					userSetPolynomOrder = false;
				}
				ValuesChanged();
			}
		}

		private void autoToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Back to automatic order selection.
			userSetPolynomOrder = false;
			setPolynomOrderToolStripMenuItem.Checked = false;
			autoToolStripMenuItem1.Checked = true;
			ValuesChanged();
		}

		/// <summary>
		/// Header cells (index -1) are ignored. An edit in column 0 or 1 replaces the point with
		/// the new transmission, recomputes slope = Transmission 1 / Transmission 2, keeps the
		/// temperature and re-sorts. Other columns only trigger a refresh.
		/// </summary>
		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if(e.RowIndex != -1 && e.ColumnIndex != -1)
			{
				if(e.ColumnIndex == 0 || e.ColumnIndex == 1)
				{
					DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
					double value = double.Parse(cell.Value.ToString());
					D4Point oldpoint = measureValues[e.RowIndex];
					double transmission2 = e.ColumnIndex == 0 ? value : oldpoint.x;
					double transmission1 = e.ColumnIndex == 1 ? value : oldpoint.y;
					double slope = transmission1 / transmission2;
					double tref = oldpoint.v;
					measureValues[e.RowIndex] = new D4Point(transmission2, transmission1, slope, tref);
					measureValues.Sort();
					needSaveMeasurePoints = true;
				}
				ValuesChanged();
			}
		}

		/// <summary>
		/// The interval is asked in seconds with three decimals, between 0 and 100; for example 2.5
		/// gives 2500 ms. A value below 1 ms leaves the timer as it was.
		/// </summary>
		private void startMeasuringPeriodiclyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			double interval = GetValueForm.GetValue(Strings.MEASURE_INTERVAL.Get(), measureTimer.Interval / 1000.0, 3, 0.1, 0, 100);
			if((int)(interval * 1000.0) < 1)
			{
				return;
			}
			measureTimer.Interval = (int)(interval * 1000.0);
			measureTimer.Enabled = true;
			stopPeriodicMeasuringButton.Visible = true;
		}

		private void stopMeasresuringPeriodiclyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			StopMeasuringPeriodicly();
		}

		/// <summary>
		/// Flashes the measure button green. A worker thread then waits 300 ms and marshals
		/// NewMeasurePoint and the colour reset back to the UI thread. Invoke throws
		/// InvalidOperationException when the form's handle no longer exists; that exception is
		/// caught, so such a tick ends quietly.
		/// </summary>
		private void measureTimer_Tick(object sender, EventArgs e)
		{
			System.Drawing.Color oldBackColor = newMeasurePointButton.BackColor;
			newMeasurePointButton.BackColor = System.Drawing.Color.Green;
			Thread thread = new Thread(() =>
			{
				Thread.Sleep(300);
				try
				{
					Invoke(new Action(() =>
					{
						NewMeasurePoint();
						this.newMeasurePointButton.BackColor = oldBackColor;
					}));
				}
				catch(InvalidOperationException)
				{
				}
			});

			thread.Start();
		}

		/// <summary>
		/// Appends d, drops the oldest entries beyond count, and returns the mean. Example: [1, 2,
		/// 3] with count 3 plus 4 gives [2, 3, 4] and 3. Lowering count drops several values at
		/// once; a count of 0 empties the list and gives 0 / 0 = NaN.
		/// </summary>
		double AddAndAverage(List<double> ds, double d, int count)
		{
			ds.Add(d);
			if(ds.Count > count)
			{
				ds.RemoveRange(0, ds.Count - count);
			}
			return ds.Sum() / (double)ds.Count;
		}

		/// <summary>
		/// Polls the device on each tick and updates the averaged transmissions, the uncommitted
		/// value and the raw counts (shown in debug mode). Any exception ends the tick silently,
		/// and the values not yet reached keep their previous state.
		/// </summary>
		private void currentTTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				double t1 = ratioDevice.GetEpsilonTopForDynamicSlope();
				double at1 = AddAndAverage(lastTransmissions1, t1, AveragingCount);
				this.currentT1 = at1;
				Transmission1KeyValueStatusLabel.Value = at1.ToString(TRANSMISSION_FORMAT);
				double t2 = ratioDevice.GetEpsilonBottomForDynamicSlope();
				double at2 = AddAndAverage(lastTransmissions2, t2, AveragingCount);
				this.currentT2 = at2;
				Transmission2KeyValueStatusLabel.Value = at2.ToString(TRANSMISSION_FORMAT);
				this.uncommittedValue = AddAndAverage(lastUncommittedValues, ratioDevice.GetUncommittedValue(), AveragingCount);

				// In "Uncommitted Value" mode the averaged value becomes the device's TRef.
				// Setting the box also raises TRefNumericUpDown_ValueChanged, which copies the
				// value into fixedTRef and sends it again.
				if(TRefComboBox.SelectedIndex == 1)
				{
					ratioDevice.SetTRefForDynamicSlope(uncommittedValue, false);
					TRefNumericUpDown.Value = (decimal)uncommittedValue;
				}

				// Counts for T1 and T2 are read as unsigned 32-bit values at byte offsets 0 and 4
				// of the buffer.
				byte[] buffer = ratioDevice.GetADCCount4();
				uint T1Count = ByteUtil.BytesToUInt32(buffer, 0);
				T1CountsLabel.Value = AddAndAverage(lastT1Counts, T1Count, AveragingCount).ToString("0.");

				uint T2Count = ByteUtil.BytesToUInt32(buffer, 4);
				T2CountsLabel.Value = AddAndAverage(lastT2Counts, T2Count, AveragingCount).ToString("0.");
			}
			catch(Exception)
			{
			}
		}

		private void clearAllMeasuringsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Empties the list; coefficients and the average temperature keep their values until
			// the next fit or import.
			measureValues.Clear();
			ValuesChanged();
		}

		private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Replaces a typed '.' or ',' with the current culture's decimal separator.
			if(e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
				e.KeyChar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
		}

		/// <summary>
		/// Delete on selected cells, when no whole rows are selected, removes the point of the last
		/// selected cell's row. Whole selected rows go through dataGridView1_UserDeletingRow
		/// instead.
		/// </summary>
		private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			switch(key)
			{
				case Keys.Delete:
					if(dataGridView1.SelectedRows.Count == 0)
					{
						int index = -1;
						foreach(DataGridViewCell cell in dataGridView1.SelectedCells)
						{
							index = cell.RowIndex;
						}
						if(index == -1)
						{
							break;
						}
						if(measureValues == null)
						{
							break;
						}
						if(measureValues.Count == 0)
						{
							break;
						}

						measureValues.RemoveAt(index);
						needSaveMeasurePoints = true;
						ValuesChanged();
					}
					break;
			}
		}

		private void measureNowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NewMeasurePoint();
		}

		private void useAverageSlopeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Writes the average slope to the device and closes with DialogResult.Yes.
			ratioDevice.SetSlope(averageSlopeValue, false);
			DialogResult = DialogResult.Yes;
			Close();
		}
		private void ApplyLanguage()
		{
			state.ApplyLanguage(this, GetType().FullName);
		}

		private void loadTableFromDeviceAndShowAsMEasurementPointsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var table = LoadTableFromDevice(ratioDevice);
			ShowTable(table);
		}

		/// <summary>
		/// Turns a table back into points. Columns 5 to 104 are the fitted range in GetTable's
		/// layout; each gives x, Transmission 1 = grade * x + intercept and slope = Transmission 1
		/// / x, all with the current reference temperature. Zero-x columns are skipped. The list is
		/// replaced without sorting, and averageReferenceTemperature is kept.
		/// </summary>
		private void ShowTable(double[,] table)
		{

			measureValues.Clear();
			List<double> slopes = new List<double>();
			List<double> eps_bots = new List<double>();
			List<double> eps_tops = new List<double>();
			List<double> trefs = new List<double>();
			double tref = GetTRef();
			for(int i = 5; i < 105; i++)
			{
				if(table[0, i] == 0.0)
				{
					continue;
				}
				double x = table[0, i];
				double y = (table[1, i] * table[0, i]) + table[2, i];
				eps_bots.Add(x);
				slopes.Add(y);
				eps_tops.Add(y / x);
				trefs.Add(tref);
			}
			measureValues.Clear();
			measureValues = D4Point.Combine(eps_bots, slopes, eps_tops, trefs);
			ValuesChanged();
		}

		private void applyAverageSlopeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Writes the average slope at once; answering No to continuing closes the form with
			// Cancel.
			ratioDevice.SetSlope(averageSlopeValue, false);
			var result = Strings.QUESTION_AVERAGE_SLOPE_CONTINUE.ShowYesNoQuestion(Strings.CONTINUE_QUESTION.Get());
			if(result == DialogResult.No)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		/// <summary>
		/// Writes the table and closes with OK; on an exception the form stays open and shows a
		/// warning.
		/// </summary>
		private void applyComensationTableAndCloseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				double[,] table = GetTable();
				saveTableToDevice(ratioDevice, table);
				needUpdateTable = false;
				DialogResult = DialogResult.OK;
				Close();
			}
			catch(Exception)
			{
				Strings.WARNING_COULDNT_SAVE_DATA_TO_DEVICE.Show();
			}
		}

		private void applyToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Writes the average slope and closes with OK.
			ratioDevice.SetSlope(averageSlopeValue, false);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void useSmartRatioMeasurementAndCloseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Activates the dirty window and closes with OK.
			ratioDevice.SetDirtyWindowActive(true, false);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void applyAllAndCloseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Writes the table and the average slope, activates the dirty window, then closes with
			// OK.
			double[,] table = GetTable();
			saveTableToDevice(ratioDevice, table);
			needUpdateTable = false;

			ratioDevice.SetSlope(averageSlopeValue, false);
			ratioDevice.SetDirtyWindowActive(true, false);

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// A user order counts only when it is below the number of points; for example, order 3
		/// needs at least 4 points.
		/// </summary>
		bool UseUserPolynomOrder()
		{
			return userSetPolynomOrder
				&& measureValues != null
				&& userPolynomOrder < measureValues.Count;
		}

		int GetPolynomOrder()
		{
			return UseUserPolynomOrder() ? userPolynomOrder : bestPolynomOrder;
		}

		void UserSetPolynomOrder(int order)
		{
			userSetPolynomOrder = true;
			userPolynomOrder = order;
			PolynomOrderToolStripMenuItem.ForeColor = System.Drawing.Color.Olive;
			PolynomOrderToolStripMenuItem.Value = order.ToString();
		}

		/// <summary>
		/// Keeps the user order but shows the order actually used, for example "4( actual: 2)".
		/// </summary>
		void UserSetPolynomOrderWrong()
		{
			userSetPolynomOrder = true;
			PolynomOrderToolStripMenuItem.ForeColor = System.Drawing.Color.Olive;
			PolynomOrderToolStripMenuItem.Value = userPolynomOrder.ToString() + "( actual: " + bestPolynomOrder.ToString() + ")";
		}

		/// <summary>
		/// Auto mode shows the order in the normal text colour; user orders are shown in olive.
		/// </summary>
		void AutoSetPolynomOrder(int order)
		{
			userSetPolynomOrder = false;
			bestPolynomOrder = order;
			PolynomOrderToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
			PolynomOrderToolStripMenuItem.Value = order.ToString();
		}

		private void stopPeriodicMeasuringButton_Click(object sender, EventArgs e)
		{
			StopMeasuringPeriodicly();
		}

		/// <summary>
		/// Stops periodic measuring only; currentTTimer keeps polling.
		/// </summary>
		void StopMeasuringPeriodicly()
		{
			measureTimer.Enabled = false;
			stopPeriodicMeasuringButton.Visible = false;
		}

		/// <summary>
		/// The button's DialogResult is OK, so Close runs FormClosing with that result.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The button's DialogResult is Cancel, so FormClosing skips its questions.
		/// </summary>
		private void Cancel_Button_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Activates the dirty window with the table already on the device and stops measuring; a
		/// failed activation only warns.
		/// </summary>
		private void withOldDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool success = ratioDevice.SetDirtyWindowActive(true, false);
			if(!success)
			{
				Strings.WARNING_COULDNT_ACTIVATE_SMART_RATIO_MEASUREMENT.Show();
			}
			DisabledMeasuring();
		}
		/// <summary>
		/// Disables every way to take new points and stops polling; EnableMeasuringButton, placed
		/// where the stop button sits, brings them back.
		/// </summary>
		private void DisabledMeasuring()
		{
			measuringToolStripMenuItem.Enabled = false;
			newMeasurePointButton.Enabled = false;
			EnableMeasuringButton.Visible = true;
			currentTTimer.Enabled = false;
			StopMeasuringPeriodicly();
		}

		/// <summary>
		/// Switches the dirty window off again on the device before polling resumes.
		/// </summary>
		private void EnableMeasuring()
		{
			ratioDevice.SetDirtyWindowActive(false, false);
			measuringToolStripMenuItem.Enabled = true;
			newMeasurePointButton.Enabled = true;

			EnableMeasuringButton.Visible = false;
			currentTTimer.Enabled = true;
		}

		private void withNewDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Writes the current table, then activates the dirty window and stops measuring.
			CalculateTableAndSaveToDevice();
			ratioDevice.SetDirtyWindowActive(true, false);
			DisabledMeasuring();
		}

		private void applyOldSlopeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Writes back the slope read at opening; answering No to continuing closes with
			// Cancel.
			bool success = ratioDevice.SetSlope(oldSlope, false);
			if(!success)
				Strings.WARNING_COULNT_SET_SLOPE.Show();
			var result = Strings.QUESTION_RESTORE_SLOPE_CONTINUE.ShowYesNoQuestion(Strings.CONTINUE_QUESTION.Get());
			if(result == DialogResult.No)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		private void EnableDataAquisitionButton_Click(object sender, EventArgs e)
		{
			EnableMeasuring();
		}

		private void EnableMeasuringButton_Click(object sender, EventArgs e)
		{
			EnableMeasuring();
		}

		private void setAveragingCountToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The preview callback already updates the count while the dialog is open; the
			// returned value is stored at the end.
			AveragingCount = GetValueForm.GetIntValue(Strings.AVERAGING_COUNT.Get(), AveragingCount, i => AveragingCount = i);
		}

		/// <summary>
		/// Index 0 lets the user edit the fixed TRef; index 1 shows the averaged uncommitted value
		/// read-only. Setting Value raises TRefNumericUpDown_ValueChanged, so switching to index 1
		/// also copies the uncommitted value into fixedTRef.
		/// </summary>
		private void TRefComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(TRefComboBox.SelectedIndex == 0)
			{
				TRefNumericUpDown.Enabled = true;
				TRefNumericUpDown.Value = (decimal)FixedTRef;
			}
			if(TRefComboBox.SelectedIndex == 1)
			{
				TRefNumericUpDown.Value = (decimal)uncommittedValue;
				TRefNumericUpDown.Enabled = false;
			}
		}

		/// <summary>
		/// Runs for user edits and for values set in code. It writes the field directly, bypassing
		/// the FixedTRef setter, and sends the value to the device.
		/// </summary>
		private void TRefNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			fixedTRef = (double)TRefNumericUpDown.Value;
			ratioDevice.SetTRefForDynamicSlope(fixedTRef, false);
		}

		/// <summary>
		/// Replaces all points with 155 synthetic ones sharing a single entered slope. x = 0.05 + i
		/// * 1.05 / 165 for i from 5 to 159, so x runs from about 0.082 to about 1.062, with
		/// Transmission 1 = slope * x.
		/// </summary>
		private void createSlopeMeasurepointsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			double slope = GetValueForm.GetValue(
				Strings.SLOPE.Get(),
				1.0, 4, 1 / 1000.0, 0.80, 1.20);
			double tref = GetTRef();

			measureValues.Clear();
			for(int i = 5; i < 160; i++)
			{
				double x = 0.05 + (i * 1.05 / 165.0);
				double y = slope * x;
				measureValues.Add(new D4Point(x, y, slope, tref));
			}
			measureValues.Sort();
			ValuesChanged();
		}

		/// <summary>
		/// Numbers rows from 1 in the row headers and widens the header column to fit.
		/// </summary>
		void setRowNumber(DataGridView dgv)
		{
			foreach(DataGridViewRow row in dgv.Rows)
			{
				row.HeaderCell.Value = (row.Index + 1).ToString();
			}
			dgv.AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders);
		}

		/// <summary>
		/// Paints two translucent light-gray rectangles (alpha 20) spanning the Y axis range,
		/// before the chart draws. One lies between the X positions of MinTransmission and
		/// AxisX.Crossing; the other lies between the view's maximum and MaxTransmission. Axis
		/// values become relative positions with GetPositionFromAxis and then pixels with
		/// GetAbsolutePoint. Any exception is swallowed so painting continues.
		/// </summary>
		private void BotToTopChart_PrePaint(object sender, ChartPaintEventArgs e)
		{
			try
			{
				var area = BotToTopChart.ChartAreas[0];
				double viewMaxY = area.AxisY.Maximum;
				double viewMinY = area.AxisY.Minimum;
				double viewMinX = MinTransmission;

				double viewMaxX = area.AxisX.Crossing;

				double viewMaxX2 = MaxTransmission;
				double viewMinX2 = area.AxisX.ScaleView.ViewMaximum;

				System.Drawing.Graphics g = e.ChartGraphics.Graphics;

				float topOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.Y, viewMaxY));
				float leftOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, viewMinX));
				float botOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.Y, viewMinY));
				float midOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, viewMaxX));

				float midOfView2 = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, viewMinX2));
				float rightOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, viewMaxX2));

				System.Drawing.PointF topLeft = System.Drawing.PointF.Empty;
				System.Drawing.PointF botRight = System.Drawing.PointF.Empty;

				System.Drawing.PointF topLeft2 = System.Drawing.PointF.Empty;
				System.Drawing.PointF botRight2 = System.Drawing.PointF.Empty;

				topLeft.X = leftOfView;
				topLeft.Y = topOfView;

				botRight.X = midOfView;
				botRight.Y = botOfView;

				topLeft2.X = midOfView2;
				topLeft2.Y = topOfView;

				botRight2.X = rightOfView;
				botRight2.Y = botOfView;

				topLeft = e.ChartGraphics.GetAbsolutePoint(topLeft);
				botRight = e.ChartGraphics.GetAbsolutePoint(botRight);

				topLeft2 = e.ChartGraphics.GetAbsolutePoint(topLeft2);
				botRight2 = e.ChartGraphics.GetAbsolutePoint(botRight2);

				System.Drawing.Rectangle r = new System.Drawing.Rectangle((int)botRight.X, (int)topLeft.Y, (int)(topLeft.X - botRight.X), (int)(botRight.Y - topLeft.Y));
				System.Drawing.Rectangle r2 = new System.Drawing.Rectangle((int)botRight2.X, (int)topLeft2.Y, (int)(topLeft2.X - botRight2.X), (int)(botRight2.Y - topLeft2.Y));
				System.Drawing.Brush b = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(20, System.Drawing.Color.LightGray));

				g.FillRectangle(b, r);
				g.FillRectangle(b, r2);
			}
			catch(Exception)
			{                
			}
		}

		/// <summary>
		/// Same shading as BotToTopChart_PrePaint, for the slope chart.
		/// </summary>
		private void BotToSlopeChart_PrePaint(object sender, ChartPaintEventArgs e)
		{
			try
			{
				var area = BotToSlopeChart.ChartAreas[0];
				double viewMaxY = area.AxisY.Maximum;
				double viewMinY = area.AxisY.Minimum;
				double viewMinX = MinTransmission;

				double viewMaxX = area.AxisX.Crossing;

				double viewMaxX2 = MaxTransmission;
				double viewMinX2 = area.AxisX.ScaleView.ViewMaximum;

				System.Drawing.Graphics g = e.ChartGraphics.Graphics;

				float topOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.Y, viewMaxY));
				float leftOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, viewMinX));
				float botOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.Y, viewMinY));
				float midOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, viewMaxX));

				float midOfView2 = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, viewMinX2));
				float rightOfView = (float)(e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, viewMaxX2));

				System.Drawing.PointF topLeft = System.Drawing.PointF.Empty;
				System.Drawing.PointF botRight = System.Drawing.PointF.Empty;

				System.Drawing.PointF topLeft2 = System.Drawing.PointF.Empty;
				System.Drawing.PointF botRight2 = System.Drawing.PointF.Empty;

				topLeft.X = leftOfView;
				topLeft.Y = topOfView;

				botRight.X = midOfView;
				botRight.Y = botOfView;

				topLeft2.X = midOfView2;
				topLeft2.Y = topOfView;

				botRight2.X = rightOfView;
				botRight2.Y = botOfView;

				topLeft = e.ChartGraphics.GetAbsolutePoint(topLeft);
				botRight = e.ChartGraphics.GetAbsolutePoint(botRight);

				topLeft2 = e.ChartGraphics.GetAbsolutePoint(topLeft2);
				botRight2 = e.ChartGraphics.GetAbsolutePoint(botRight2);

				System.Drawing.Rectangle r = new System.Drawing.Rectangle((int)botRight.X, (int)topLeft.Y, (int)(topLeft.X - botRight.X), (int)(botRight.Y - topLeft.Y));
				System.Drawing.Rectangle r2 = new System.Drawing.Rectangle((int)botRight2.X, (int)topLeft2.Y, (int)(topLeft2.X - botRight2.X), (int)(botRight2.Y - topLeft2.Y));
				System.Drawing.Brush b = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(20, System.Drawing.Color.LightGray));

				g.FillRectangle(b, r);
				g.FillRectangle(b, r2);
			}
			catch(Exception)
			{                
			}
		}
	}
}
