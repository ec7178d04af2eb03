/*
 * Edits one calibration entry (mode, offset, gain and up to two actual/set-point pairs) for the
 * device's current optics field of view and temperature range. The entry is held in a Config built
 * from the calibration path and the device serial number. When the form is shown, Init loads that
 * file, and FillDialog copies the entry into the controls, converting Celsius to Fahrenheit when
 * the application setting asks for it. Every control change sets Dirty and reruns Enabling, which
 * lays out the controls for the chosen mode. OK, Apply or auto-apply runs EarnDialog, which
 * converts the values back and, when dirty, saves and raises OnExtendedCalibrationChanged; Import
 * and Export copy the calibration file through folder dialogs.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using ConfigFile;
using DordeLio.ConfigFieldCal;

namespace DordeLio {
  public class FormExtCali : FormImagerOptions {
    #region " Dialog Data "
    private ConfigConf.Config Conf;
    private ConfigAppl.Config Appl;
    /// <summary>
    /// Entries are looked up and written by optics Fov plus range Min and Max, so each optics/range
    /// pair has its own entry.
    /// </summary>
    private Config ExtCal;
    private ResourceManager rm;
    /// <summary>
    /// Stays in Celsius; it is converted only for display and for the bounds of the point controls.
    /// </summary>
    private Range Range;
    private OPTICS Optics;
    private string sTemperatureUnit;
    /// <summary>
    /// Fixed once in the constructor. Control values are in this unit, and EarnDialog converts them
    /// back before storing.
    /// </summary>
    private bool fahrenheit;
    #endregion

    #region " Derived Dialog Data "
    /// <summary>
    /// Set by every control change. EarnDialog saves and raises the event only while it is true,
    /// and Init clears it after filling.
    /// </summary>
    private bool Dirty;
    /// <summary>
    /// While true, Enabling does nothing, so FillDialog can set controls one by one without
    /// relayout or auto-apply seeing half-loaded values.
    /// </summary>
    private bool DontEnabling;
    #endregion

    #region " Windows Form Designer generated code "

    private System.Windows.Forms.Label labelDevice;
    private System.Windows.Forms.Label labelOptics;
    private System.Windows.Forms.Label labelTempRange;
    private System.Windows.Forms.Button buttonImport;
    private System.Windows.Forms.Button buttonExport;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.CheckBox checkBoxAutoApply;
    private System.Windows.Forms.Button buttonApply;
    private System.Windows.Forms.ComboBox comboBoxMode;
    private System.Windows.Forms.Label labelMode;
    private System.Windows.Forms.NumericUpDown numericUpDownGain;
    private System.Windows.Forms.NumericUpDown numericUpDownOffset;
    private System.Windows.Forms.Label labelGain;
    private System.Windows.Forms.Label labelOffset;
    private System.Windows.Forms.NumericUpDown numericUpDownP2SetPoint;
    private System.Windows.Forms.NumericUpDown numericUpDownP2ActualVal;
    private System.Windows.Forms.NumericUpDown numericUpDownP1SetPoint;
    private System.Windows.Forms.NumericUpDown numericUpDownP1ActualVal;
    private System.Windows.Forms.Label labelP2;
    private System.Windows.Forms.Label labelSetPoint;
    private System.Windows.Forms.Label labelActualVal;
    private System.Windows.Forms.Label labelP1;
    private System.ComponentModel.Container components = null;
    #endregion

    #region " Constructor "
    public FormExtCali(ConfigConf.Config conf, ConfigAppl.Config appl, string CaliPath, EffectiveValues effective, Units units, ResourceManager rm) {
      try {
        this.Conf = conf;
        this.Appl = appl;
        this.rm = rm;
        this.Dirty = false;
        InitializeComponent();
        this.ExtCal = new Config(CaliPath, (ulong)effective.SerNum);
        this.Range = effective.TempRange;
        this.Optics = effective.Optics;
        this.fahrenheit = Appl.Settings.TemperatureUnit == Temperature.TUnit.Fahrenheit;
        this.sTemperatureUnit = fahrenheit ? units.Fahrenheit : units.Celsius;
        this.labelDevice.Text += string.Format(" #{0}", effective.SerNum);
        this.labelOptics.Text += string.Format(" {0}{1}", Optics.Fov, rm.GetString(Optics.Id == OpticsId.FL ? "Str_UnitMilliMeter" : "Str_UnitDegree"));
        // Example: a range of 0..100 °C is shown as 32.0..212.0 with the Fahrenheit unit string.
        float Min = fahrenheit ? (float)(Range.Min * 1.8f + 32f) : (float)Range.Min;
        float Max = fahrenheit ? (float)(Range.Max * 1.8f + 32f) : (float)Range.Max;
        this.labelTempRange.Text += string.Format(" {0:F1}..{1:F1}{2}", Min, Max, sTemperatureUnit);
      } catch {
        // A failure after InitializeComponent releases the form's resources before the exception
        // is passed on.
        base.Dispose(true);
        throw;
      }
    }
    #endregion

    #region " Special Methods "

    /// <summary>
    /// The order is needed: load, fill, then clear Dirty, because filling fires the change
    /// handlers. The final Enabling runs with auto-apply restored, so a checked box writes the
    /// entry back without saving.
    /// </summary>
    public void Init() {
      ExtCal.Load();
      FillDialog();
      Dirty = false;
      Enabling();
    }

    /// <summary>
    /// Raised by EarnDialog after a save, with this form as sender and null arguments.
    /// </summary>
    public event EventHandler OnExtendedCalibrationChanged;
    #endregion

    #region " Methods "

    /// <summary>
    /// Returns true only after copying the file with the same name as Filename from the chosen
    /// folder over Filename. ExtCaliPath is updated to the chosen folder even when that file is
    /// missing. Cancel leaves the path unchanged and returns false.
    /// </summary>
    public static bool Import(string Filename, ref string ExtCaliPath, ResourceManager rm) {
      using (FolderBrowserDialog Import = new FolderBrowserDialog()) {
        Import.SelectedPath = ExtCaliPath;
        Import.ShowNewFolderButton = false;
        Import.Description = "Import " + System.IO.Path.GetFileName(Filename);
        if (Import.ShowDialog() == DialogResult.OK) {
          ExtCaliPath = Import.SelectedPath;
          string importfile=System.IO.Path.Combine(ExtCaliPath, System.IO.Path.GetFileName(Filename));
          if (System.IO.File.Exists(importfile)) {
            ConfigBase.CopyFile(importfile, Filename);
            return true;
          } else {
            Program.ShowError(rm, "Err_ExtCaliFileDoesNotExist", System.IO.Path.GetFileName(Filename), ExtCaliPath);
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Copies Filename into the chosen folder under the same name, remembers the folder in
    /// ExtCaliPath and returns true. Cancel returns false.
    /// </summary>
    public static bool Export(string Filename, ref string ExtCaliPath) {
      using (FolderBrowserDialog Export = new FolderBrowserDialog()) {
        Export.SelectedPath = ExtCaliPath;
        Export.ShowNewFolderButton = true;
        Export.Description = "Export " + System.IO.Path.GetFileName(Filename);
        if (Export.ShowDialog() == DialogResult.OK) {
          ExtCaliPath = Export.SelectedPath;
          string exportfile = System.IO.Path.Combine(ExtCaliPath, System.IO.Path.GetFileName(Filename));
          ConfigBase.CopyFile(Filename, exportfile);
          return true;
        }
      }
      return false;
    }
    #endregion

    #region " Dedicated Methods "
    private void DisposeComponents() {
      if (components != null) components.Dispose();
    }
    #endregion

    #region " Enabling "
    private void Enabling() {
      if (!DontEnabling) {
        bool Offset, SetPoint, OnePoint, TwoPoint, Slope;
        // The combo index is cast straight to FieldCalMode, so the item order must follow the enum
        // values.
        switch ((FieldCalMode)comboBoxMode.SelectedIndex) {
          case FieldCalMode.Slope: Slope = true; OnePoint = false; TwoPoint = false; break;
          case FieldCalMode.OnePoint: Slope = false; OnePoint = true; TwoPoint = false; break;
          case FieldCalMode.TwoPoint: Slope = false; OnePoint = false; TwoPoint = true; break;
          default: Slope = false; OnePoint = false; TwoPoint = false; break;
        }
        SetPoint = (OnePoint || TwoPoint);
        // The switch never sets OnePoint and TwoPoint together, so Offset equals Slope: offset and
        // gain are editable only in Slope mode. In point modes they are shown as computed values.
        Offset = (Slope || (OnePoint && TwoPoint));

        // Any other mode index hides every value control.
        bool bShow = (Offset || SetPoint);
        labelOffset.Visible = bShow;
        labelGain.Visible = bShow;
        numericUpDownOffset.Visible = bShow;
        numericUpDownGain.Visible = bShow;

        labelActualVal.Visible = SetPoint;
        labelSetPoint.Visible = SetPoint;
        labelP1.Visible = SetPoint;
        numericUpDownP1ActualVal.Visible = SetPoint;
        numericUpDownP1SetPoint.Visible = SetPoint;
        labelP2.Visible = TwoPoint;
        numericUpDownP2ActualVal.Visible = TwoPoint;
        numericUpDownP2SetPoint.Visible = TwoPoint;

        numericUpDownOffset.Enabled = Offset;
        numericUpDownGain.Enabled = Offset;

        // Hides the spin buttons of the read-only offset and gain boxes.
        numericUpDownOffset.Controls[0].Visible = Offset;
        numericUpDownGain.Controls[0].Visible = Offset;

        if (SetPoint) {
          // The P1 column starts 5 px right of the wider row label, P2 starts 8 px after P1, and
          // offset/gain start 20 px after the last point column.
          labelP1.Left = (labelActualVal.Right > labelSetPoint.Right ? labelActualVal.Right : labelSetPoint.Right) + 5;
          numericUpDownP1ActualVal.Left = labelP1.Left;
          numericUpDownP1SetPoint.Left = labelP1.Left;
          if (TwoPoint) {
            labelP2.Left = numericUpDownP1ActualVal.Right + 8;
            numericUpDownP2ActualVal.Left = labelP2.Left;
            numericUpDownP2SetPoint.Left = labelP2.Left;
          }
          Control LastCtlP = OnePoint ? (Control)numericUpDownP1ActualVal : (Control)numericUpDownP2ActualVal;
          labelOffset.Left = LastCtlP.Right + 20;
          CalcOffsetGain(TwoPoint);
        } else {
          labelOffset.Left = labelActualVal.Left;
        }
        labelGain.Left = labelOffset.Left;
        numericUpDownOffset.Left = (labelGain.Right > labelOffset.Right ? labelGain.Right : labelOffset.Right) + 5;
        numericUpDownGain.Left = numericUpDownOffset.Left;

        EnablingOKApply();
      }
    }

    /// <summary>
    /// With auto-apply checked, each accepted change is written through at once.
    /// </summary>
    private void EnablingOKApply() {
      if (checkBoxAutoApply.Checked) EarnDialog();
    }
    #endregion

    #region " Fill and Earn Dialog functions "

    private void FillDialog() {
      DontEnabling = true;
      bool Autoapply = checkBoxAutoApply.Checked;
      // Auto-apply is switched off while filling, so intermediate values are not written back; it
      // is restored at the end.
      checkBoxAutoApply.Checked = false;

      // Integer bounds in the display unit, e.g. -20..500 °C gives -4..932 °F. They are set before
      // the values are loaded.
      int Min = fahrenheit ? (int)(Range.Min * 1.8f + 32f) : (int)Range.Min;
      int Max = fahrenheit ? (int)(Range.Max * 1.8f + 32f) : (int)Range.Max;

      numericUpDownP1ActualVal.Minimum = Min;
      numericUpDownP1SetPoint.Minimum = Min;
      numericUpDownP2ActualVal.Minimum = Min;
      numericUpDownP2SetPoint.Minimum = Min;

      numericUpDownP1ActualVal.Maximum = Max;
      numericUpDownP1SetPoint.Maximum = Max;
      numericUpDownP2ActualVal.Maximum = Max;
      numericUpDownP2SetPoint.Maximum = Max;

      FieldCal fc = ExtCal.GetEntry(Optics.Fov, Range.Min, Range.Max);
      comboBoxMode.SelectedIndex = (int)ExtCal.Mode;
      // Offset is a temperature difference, so it is scaled by 1.8 without the +32 shift, e.g. 2
      // °C shows as 3.6.
      SetNumericUpDown(numericUpDownOffset, (decimal)(fahrenheit ? (float)(fc.Offset * 1.8f) : (float)fc.Offset));
      SetNumericUpDown(numericUpDownGain, (decimal)(fc.Gain));
      SetNumericUpDown(numericUpDownP1ActualVal, (decimal)(fahrenheit ? (float)(fc.P1 * 1.8f + 32f) : (float)fc.P1));
      SetNumericUpDown(numericUpDownP2ActualVal, (decimal)(fahrenheit ? (float)(fc.P2 * 1.8f + 32f) : (float)fc.P2));
      // The set point is the stored actual value plus its difference, e.g. P1 100 and P1Diff 2
      // shows 102 °C, or 215.6 °F.
      SetNumericUpDown(numericUpDownP1SetPoint, (decimal)(fahrenheit ? (float)((fc.P1Diff + fc.P1) * 1.8f + 32f) : (float)(fc.P1Diff + fc.P1)));
      SetNumericUpDown(numericUpDownP2SetPoint, (decimal)(fahrenheit ? (float)((fc.P2Diff + fc.P2) * 1.8f + 32f) : (float)(fc.P2Diff + fc.P2)));

      DontEnabling = false;
      Enabling();
      checkBoxAutoApply.Checked = Autoapply;
    }

    /// <summary>
    /// Reverses FillDialog. Differences are taken in the display unit and then scaled by 5/9, e.g.
    /// set point 215.6 °F minus actual 212 °F gives 3.6 × 5/9 = 2 °C.
    /// </summary>
    private void EarnDialog() {
      Appl.Main.AutoApplyToolsExtCali = checkBoxAutoApply.Checked;

      FieldCal fc = new FieldCal();

      fc.Offset = fahrenheit ? (float)(float.Parse(numericUpDownOffset.Value.ToString()) * 5f / 9f) : (float)float.Parse(numericUpDownOffset.Value.ToString());
      fc.Gain = float.Parse(numericUpDownGain.Value.ToString());
      fc.P1 = fahrenheit ? (float)((float.Parse(numericUpDownP1ActualVal.Value.ToString()) - 32f) * 5f / 9f) : (float)float.Parse(numericUpDownP1ActualVal.Value.ToString());
      fc.P2 = fahrenheit ? (float)((float.Parse(numericUpDownP2ActualVal.Value.ToString()) - 32f) * 5f / 9f) : (float)float.Parse(numericUpDownP2ActualVal.Value.ToString());
      fc.P1Diff = fahrenheit ? (float)(((float)float.Parse(numericUpDownP1SetPoint.Value.ToString()) - (float)float.Parse(numericUpDownP1ActualVal.Value.ToString())) * 5f / 9f) : (float)((float)float.Parse(numericUpDownP1SetPoint.Value.ToString()) - (float)float.Parse(numericUpDownP1ActualVal.Value.ToString()));
      fc.P2Diff = fahrenheit ? (float)(((float)float.Parse(numericUpDownP2SetPoint.Value.ToString()) - (float)float.Parse(numericUpDownP2ActualVal.Value.ToString())) * 5f / 9f) : (float)((float)float.Parse(numericUpDownP2SetPoint.Value.ToString()) - (float)float.Parse(numericUpDownP2ActualVal.Value.ToString()));
      ExtCal.SetEntry(Optics.Fov, Range.Min, Range.Max, fc);
      // The mode is written as the raw combo index, matching the cast in Enabling and FillDialog.
      ExtCal.Mode = (FieldCalMode)comboBoxMode.SelectedIndex;

      if (Dirty) {
        ExtCal.Save();
        OnExtendedCalibrationChanged?.Invoke(this, null);
      }
    }

    /// <summary>
    /// Values stay in the display unit. One point gives offset = set − actual with gain 1, e.g. 102
    /// − 100 → 2.0. Two points fit a line: actuals 100, 200 and set points 102, 206 give gain
    /// 104/100 = 1.04 and offset 206 − 200 × 1.04 = −2. Equal actual values leave offset and gain
    /// unchanged, which avoids dividing by zero.
    /// </summary>
    private void CalcOffsetGain(bool Two) {
      float Gain, Offset;
      if (!Two) {
        SetNumericUpDown(numericUpDownOffset, (decimal)((float)((float)numericUpDownP1SetPoint.Value - (float)numericUpDownP1ActualVal.Value)));
        SetNumericUpDown(numericUpDownGain, 1);
      } else if (numericUpDownP2ActualVal.Value != numericUpDownP1ActualVal.Value) {
        Gain = (float)numericUpDownP2SetPoint.Value - (float)numericUpDownP1SetPoint.Value;
        Gain = Gain / (float.Parse(numericUpDownP2ActualVal.Value.ToString()) - float.Parse(numericUpDownP1ActualVal.Value.ToString()));
        Offset = (float)numericUpDownP2SetPoint.Value - float.Parse(numericUpDownP2ActualVal.Value.ToString()) * Gain;
        SetNumericUpDown(numericUpDownOffset, (decimal)(Offset));
        SetNumericUpDown(numericUpDownGain, (decimal)(Gain));
      }
    }
    #endregion

    #region " Windows Form Designer generated code "

    /// <summary>
    /// The combo box and all six numeric boxes share GeneralValueChanged, so any of them marks the
    /// dialog dirty.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExtCali));
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.checkBoxAutoApply = new System.Windows.Forms.CheckBox();
      this.buttonApply = new System.Windows.Forms.Button();
      this.comboBoxMode = new System.Windows.Forms.ComboBox();
      this.labelMode = new System.Windows.Forms.Label();
      this.numericUpDownGain = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownOffset = new System.Windows.Forms.NumericUpDown();
      this.labelGain = new System.Windows.Forms.Label();
      this.labelOffset = new System.Windows.Forms.Label();
      this.numericUpDownP2SetPoint = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownP2ActualVal = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownP1SetPoint = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownP1ActualVal = new System.Windows.Forms.NumericUpDown();
      this.labelP2 = new System.Windows.Forms.Label();
      this.labelSetPoint = new System.Windows.Forms.Label();
      this.labelActualVal = new System.Windows.Forms.Label();
      this.labelP1 = new System.Windows.Forms.Label();
      this.labelDevice = new System.Windows.Forms.Label();
      this.labelOptics = new System.Windows.Forms.Label();
      this.labelTempRange = new System.Windows.Forms.Label();
      this.buttonImport = new System.Windows.Forms.Button();
      this.buttonExport = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffset)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP2SetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP2ActualVal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP1SetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP1ActualVal)).BeginInit();
      this.SuspendLayout();
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      resources.ApplyResources(this.checkBoxAutoApply, "checkBoxAutoApply");
      this.checkBoxAutoApply.Name = "checkBoxAutoApply";
      this.checkBoxAutoApply.UseVisualStyleBackColor = true;
      resources.ApplyResources(this.buttonApply, "buttonApply");
      this.buttonApply.Name = "buttonApply";
      this.buttonApply.UseVisualStyleBackColor = true;
      this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
      this.comboBoxMode.FormattingEnabled = true;
      this.comboBoxMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxMode.Items"),
            resources.GetString("comboBoxMode.Items1"),
            resources.GetString("comboBoxMode.Items2"),
            resources.GetString("comboBoxMode.Items3")});
      resources.ApplyResources(this.comboBoxMode, "comboBoxMode");
      this.comboBoxMode.Name = "comboBoxMode";
      this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.GeneralValueChanged);
      resources.ApplyResources(this.labelMode, "labelMode");
      this.labelMode.Name = "labelMode";
      this.numericUpDownGain.DecimalPlaces = 3;
      this.numericUpDownGain.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
      resources.ApplyResources(this.numericUpDownGain, "numericUpDownGain");
      this.numericUpDownGain.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.numericUpDownGain.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
      this.numericUpDownGain.Name = "numericUpDownGain";
      this.numericUpDownGain.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownGain.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
      this.numericUpDownOffset.DecimalPlaces = 1;
      this.numericUpDownOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      resources.ApplyResources(this.numericUpDownOffset, "numericUpDownOffset");
      this.numericUpDownOffset.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
      this.numericUpDownOffset.Minimum = new decimal(new int[] {
            3000,
            0,
            0,
            -2147483648});
      this.numericUpDownOffset.Name = "numericUpDownOffset";
      this.numericUpDownOffset.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
      resources.ApplyResources(this.labelGain, "labelGain");
      this.labelGain.Name = "labelGain";
      resources.ApplyResources(this.labelOffset, "labelOffset");
      this.labelOffset.Name = "labelOffset";
      this.numericUpDownP2SetPoint.DecimalPlaces = 1;
      this.numericUpDownP2SetPoint.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      resources.ApplyResources(this.numericUpDownP2SetPoint, "numericUpDownP2SetPoint");
      this.numericUpDownP2SetPoint.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
      this.numericUpDownP2SetPoint.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
      this.numericUpDownP2SetPoint.Name = "numericUpDownP2SetPoint";
      this.numericUpDownP2SetPoint.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.numericUpDownP2SetPoint.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
      this.numericUpDownP2ActualVal.DecimalPlaces = 1;
      this.numericUpDownP2ActualVal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      resources.ApplyResources(this.numericUpDownP2ActualVal, "numericUpDownP2ActualVal");
      this.numericUpDownP2ActualVal.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
      this.numericUpDownP2ActualVal.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
      this.numericUpDownP2ActualVal.Name = "numericUpDownP2ActualVal";
      this.numericUpDownP2ActualVal.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.numericUpDownP2ActualVal.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
      this.numericUpDownP1SetPoint.DecimalPlaces = 1;
      this.numericUpDownP1SetPoint.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      resources.ApplyResources(this.numericUpDownP1SetPoint, "numericUpDownP1SetPoint");
      this.numericUpDownP1SetPoint.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
      this.numericUpDownP1SetPoint.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
      this.numericUpDownP1SetPoint.Name = "numericUpDownP1SetPoint";
      this.numericUpDownP1SetPoint.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
      this.numericUpDownP1ActualVal.DecimalPlaces = 1;
      this.numericUpDownP1ActualVal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      resources.ApplyResources(this.numericUpDownP1ActualVal, "numericUpDownP1ActualVal");
      this.numericUpDownP1ActualVal.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
      this.numericUpDownP1ActualVal.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
      this.numericUpDownP1ActualVal.Name = "numericUpDownP1ActualVal";
      this.numericUpDownP1ActualVal.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
      resources.ApplyResources(this.labelP2, "labelP2");
      this.labelP2.Name = "labelP2";
      resources.ApplyResources(this.labelSetPoint, "labelSetPoint");
      this.labelSetPoint.Name = "labelSetPoint";
      resources.ApplyResources(this.labelActualVal, "labelActualVal");
      this.labelActualVal.Name = "labelActualVal";
      resources.ApplyResources(this.labelP1, "labelP1");
      this.labelP1.Name = "labelP1";
      resources.ApplyResources(this.labelDevice, "labelDevice");
      this.labelDevice.Name = "labelDevice";
      resources.ApplyResources(this.labelOptics, "labelOptics");
      this.labelOptics.Name = "labelOptics";
      resources.ApplyResources(this.labelTempRange, "labelTempRange");
      this.labelTempRange.Name = "labelTempRange";
      resources.ApplyResources(this.buttonImport, "buttonImport");
      this.buttonImport.Name = "buttonImport";
      this.buttonImport.UseVisualStyleBackColor = true;
      this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
      resources.ApplyResources(this.buttonExport, "buttonExport");
      this.buttonExport.Name = "buttonExport";
      this.buttonExport.UseVisualStyleBackColor = true;
      this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.buttonExport);
      this.Controls.Add(this.buttonImport);
      this.Controls.Add(this.labelTempRange);
      this.Controls.Add(this.labelOptics);
      this.Controls.Add(this.labelDevice);
      this.Controls.Add(this.numericUpDownGain);
      this.Controls.Add(this.numericUpDownP2SetPoint);
      this.Controls.Add(this.numericUpDownOffset);
      this.Controls.Add(this.numericUpDownP2ActualVal);
      this.Controls.Add(this.labelGain);
      this.Controls.Add(this.labelOffset);
      this.Controls.Add(this.numericUpDownP1SetPoint);
      this.Controls.Add(this.labelMode);
      this.Controls.Add(this.numericUpDownP1ActualVal);
      this.Controls.Add(this.comboBoxMode);
      this.Controls.Add(this.labelP2);
      this.Controls.Add(this.checkBoxAutoApply);
      this.Controls.Add(this.labelSetPoint);
      this.Controls.Add(this.buttonApply);
      this.Controls.Add(this.labelActualVal);
      this.Controls.Add(this.labelP1);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormExtCali";
      this.ShowInTaskbar = false;
      this.Shown += new System.EventHandler(this.FormExtCali_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffset)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP2SetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP2ActualVal)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP1SetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP1ActualVal)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region " Form Events "

    /// <summary>
    /// Shared handler for the mode combo and the numeric boxes.
    /// </summary>
    private void GeneralValueChanged(object sender, EventArgs e) {
      Dirty = true;
      Enabling();
    }

    private void FormExtCali_Shown(object sender, EventArgs e) {
      // The checkbox has no change handler; setting it here, before Init, decides whether Init's
      // final Enabling writes the entry.
      checkBoxAutoApply.Checked = Appl.Main.AutoApplyToolsExtCali;
      Init();
    }

    private void buttonOK_Click(object sender, EventArgs e) {
      // buttonOK carries DialogResult.OK, so the form closes after this runs.
      EarnDialog();
    }

    private void buttonApply_Click(object sender, EventArgs e) {
      EarnDialog();
    }

    private void buttonImport_Click(object sender, EventArgs e) {
      // After a successful copy the file is reloaded and the controls refilled. The chosen folder
      // is kept in the application directories.
      if (Import(ExtCal.Filename, ref Appl.Directories.ExtCaliPath, rm)) Init();
    }

    private void buttonExport_Click(object sender, EventArgs e) {
      Export(ExtCal.Filename, ref Appl.Directories.ExtCaliPath);
    }

    #endregion

    #region " Destructor "
    /// <summary>
    /// Designer components are released only on an explicit dispose, and the base dispose runs even
    /// if that throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        try {
          this.DisposeComponents();
        } finally {
          base.Dispose(true);
        }
      } else {
        base.Dispose(false);
      }
    }
    #endregion
  }
}
