/*
 * Binds a CaptureScreenConfig to a set of Windows Forms controls so the user can edit capture
 * mode, frame rate, cursor capture, minimum duration, the temporary capture file and how the
 * output filename is chosen. Assigning CaptureScreenConf pushes every config value into the
 * controls, and after that each control's change handler writes its new value straight back into
 * that same config object. The skipEvent flag is true from construction until the first
 * assignment, and again while the control updates itself. While it is set, the guarded handlers
 * ignore changes made by code. Enabling keeps the template and static filename inputs usable only
 * in their own filename mode.
 */
namespace DordeLio
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using DordeLio.ConfigConf;

  /// <summary>
  /// Zusammenfassung für CaptureScreenControl.
  /// </summary>
  public class CaptureScreenControl : System.Windows.Forms.UserControl
  {
    #region Fields 

    /// <summary>
    /// Where are stored the settings
    /// </summary>
    private DordeLio.ConfigConf.CaptureScreenConfig captureConfig = null;

    /// <summary>
    /// Control events is skippen, if value set with the program.
    /// </summary>
    private bool skipEvent = false;

    /// <summary>
    /// "Modus" group. Controlls the modus
    /// </summary>
    private System.Windows.Forms.GroupBox groupBox_capture_mode;

    /// <summary>
    /// Group for the Framerate
    /// </summary>
    private System.Windows.Forms.GroupBox groupBox_CaptureFramerate;

    /// <summary>
    /// Group for general settings
    /// </summary>
    private System.Windows.Forms.GroupBox groupBox_GeneralCaptureSettings;

    /// <summary>
    /// Group for the filename
    /// </summary>
    private System.Windows.Forms.GroupBox groupBox_CaptureFile;
    /// <summary>
    /// Holds the Dialog, Template and Static filename radio buttons together with the template and
    /// static inputs, so the three radios act as one exclusive group.
    /// </summary>
    private System.Windows.Forms.GroupBox groupBox_CaptureFilenameMode;

    /// <summary>
    /// "Modus: imager Only "
    /// </summary>
    private System.Windows.Forms.RadioButton radioButton_ImagerOnly;

    /// <summary>
    /// "Modus: Fullscreen " 
    /// </summary>
    private System.Windows.Forms.RadioButton radioButton_Fullscreen;

    /// <summary>
    /// "Modus: Applikation Form"
    /// </summary>
    private System.Windows.Forms.RadioButton radioButton_ApplicationForm;

    /// <summary>
    /// Fps unit label 
    /// </summary>
    private System.Windows.Forms.Label label_FramerateUnit;

    /// <summary>
    /// Fps number.
    /// </summary>
    private System.Windows.Forms.NumericUpDown numericUpDown_Framerate;

    /// <summary>
    /// Checkbox CaptureCursor
    /// </summary>
    private System.Windows.Forms.CheckBox checkBox_CaptureCursor;
    /// <summary>
    /// Opens a save dialog whose chosen path goes into the text box below, which in turn stores it
    /// as the temporary filename.
    /// </summary>
    private System.Windows.Forms.Button buttonTempScreenCaptureFilename;
    private System.Windows.Forms.TextBox textBoxTempScreenCaptureFilename;

    /// <summary>
    /// Template filename mode.
    /// </summary>
    private System.Windows.Forms.RadioButton radioButtonFilenameModeTemplate;

    /// <summary>
    /// Fps label text
    /// </summary>
    private System.Windows.Forms.Label label_Framerate;
    /// <summary>
    /// Selects Dialog filename mode; in that mode Enabling disables every template and static
    /// input.
    /// </summary>
    private System.Windows.Forms.RadioButton radioButtonFilenameModeDialog;
    private System.Windows.Forms.Button buttonTemplatePathBrowse;
    private System.Windows.Forms.Label labelTemplatePrefix;
    private System.Windows.Forms.Label labelTemplatePath;
    private System.Windows.Forms.TextBox textBoxTemplatePrefix;
    private System.Windows.Forms.TextBox textBoxTemplatePath;
    private System.Windows.Forms.RadioButton radioButtonFilenameModeStatic;
    private System.Windows.Forms.TextBox textBoxStaticFilename;
    private System.Windows.Forms.Button buttonStaticFilenameBrowse;
    private System.Windows.Forms.Label labelTemplateSample;
    /// <summary>
    /// Read-only preview, filled from captureConfig.TemplateSample() in Template mode and emptied
    /// in the other modes.
    /// </summary>
    private System.Windows.Forms.TextBox textBoxTemplateSample;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown numericUpDownMinimumDuration;
    private System.Windows.Forms.Label label2;

    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #endregion

    #region Properties

    /// <summary>
    /// Where the configuration are stored.
    /// </summary>
    public DordeLio.ConfigConf.CaptureScreenConfig CaptureScreenConf
    {
      // Returns the same object the handlers write into, so callers see edits as they happen.
      get { return this.captureConfig; }
      set
      {
        // Stored before any control is touched: setting a control raises its change event, and the
        // handlers that do not check skipEvent write into captureConfig, which must already be the
        // new object. value must not be null, since its members are read below.
        this.captureConfig = value;
        // Makes the guarded handlers (template path and prefix, filename modes, minimum duration)
        // ignore the assignments below; the unguarded ones write the same values back.
        skipEvent = true;
        // value.Framerate must lie in the control's 1 to 60 range; NumericUpDown throws
        // ArgumentOutOfRangeException for a Value outside Minimum and Maximum.
        this.numericUpDown_Framerate.Value = value.Framerate;
        this.checkBox_CaptureCursor.Checked = value.CaptureCursor;
        // Likewise MinimumDuration must lie between 0 and 10000000.
        this.numericUpDownMinimumDuration.Value = value.MinimumDuration;
        this.textBoxTempScreenCaptureFilename.Text = value.TempFilename;
        // Each capture-mode radio is set from its own equality test, so only the one matching
        // CaptureMode ends up checked; if CaptureMode matches none of the three, all stay
        // unchecked.
        this.radioButton_ImagerOnly.Checked = value.CaptureMode == CaptureScreenMode.ImagerOnly;
        this.radioButton_Fullscreen.Checked = value.CaptureMode == CaptureScreenMode.Fullscreen;
        this.radioButton_ApplicationForm.Checked = value.CaptureMode == CaptureScreenMode.ApplicationForm;
        this.textBoxTemplatePath.Text = value.TemplatePath;
        this.textBoxTemplatePrefix.Text = value.TemplatePrefix;
        this.textBoxStaticFilename.Text = value.StaticFilename;
        // The sample is computed only in Template mode; otherwise the preview is emptied, as the
        // mode handlers also do.
        this.textBoxTemplateSample.Text = value.fileMode == CaptureScreenFilenameMode.Template ? value.TemplateSample() : "";
        this.radioButtonFilenameModeDialog.Checked = value.fileMode == CaptureScreenFilenameMode.Dialog;
        this.radioButtonFilenameModeTemplate.Checked = value.fileMode == CaptureScreenFilenameMode.Template;
        this.radioButtonFilenameModeStatic.Checked = value.fileMode == CaptureScreenFilenameMode.Static;
        // Runs while skipEvent is still true, so the enable states follow the filename radios just
        // set.
        this.Enabling();
        // Cleared last, so that from here on user edits in guarded controls reach captureConfig.
        skipEvent = false;
      }
    }

    #endregion

    #region Constructor 
    /// <summary>
    /// Constructor.
    /// </summary>
    public CaptureScreenControl()
    {
      //
      // Erforderlich für die Windows Form-Designerunterstützung
      //
      skipEvent = true;
      // skipEvent was raised just before this call and stays true until CaptureScreenConf is first
      // assigned, so the guarded handlers do nothing while captureConfig is still null.
      InitializeComponent();
    }
    #endregion 

    #region Supplementary methodes
    #region Destructor

    /// <summary> 
    /// Bereinigen der verwendeten Ressourcen.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Managed components are released only on an explicit Dispose; when disposing is false, only
      // the base class runs.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #endregion
    #region Enabling

    /// <summary>
    /// Enables or disables controls.
    /// </summary>
    protected void Enabling()
    {
      // In Dialog mode neither radio below is checked, so all five template and static inputs are
      // disabled; the read-only sample box is not changed here.
      this.textBoxTemplatePrefix.Enabled = this.radioButtonFilenameModeTemplate.Checked;
      this.textBoxTemplatePath.Enabled = this.radioButtonFilenameModeTemplate.Checked;
      this.buttonTemplatePathBrowse.Enabled = this.radioButtonFilenameModeTemplate.Checked;
      this.textBoxStaticFilename.Enabled = this.radioButtonFilenameModeStatic.Checked;
      this.buttonStaticFilenameBrowse.Enabled = this.radioButtonFilenameModeStatic.Checked;
    }
    #endregion
    #region Component Designer generierter Code!

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaptureScreenControl));
      this.groupBox_capture_mode = new System.Windows.Forms.GroupBox();
      this.radioButton_ImagerOnly = new System.Windows.Forms.RadioButton();
      this.radioButton_Fullscreen = new System.Windows.Forms.RadioButton();
      this.radioButton_ApplicationForm = new System.Windows.Forms.RadioButton();
      this.groupBox_CaptureFramerate = new System.Windows.Forms.GroupBox();
      this.label_FramerateUnit = new System.Windows.Forms.Label();
      this.label_Framerate = new System.Windows.Forms.Label();
      this.numericUpDown_Framerate = new System.Windows.Forms.NumericUpDown();
      this.groupBox_GeneralCaptureSettings = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.numericUpDownMinimumDuration = new System.Windows.Forms.NumericUpDown();
      this.checkBox_CaptureCursor = new System.Windows.Forms.CheckBox();
      this.groupBox_CaptureFile = new System.Windows.Forms.GroupBox();
      this.buttonTempScreenCaptureFilename = new System.Windows.Forms.Button();
      this.textBoxTempScreenCaptureFilename = new System.Windows.Forms.TextBox();
      this.groupBox_CaptureFilenameMode = new System.Windows.Forms.GroupBox();
      this.buttonStaticFilenameBrowse = new System.Windows.Forms.Button();
      this.textBoxStaticFilename = new System.Windows.Forms.TextBox();
      this.radioButtonFilenameModeStatic = new System.Windows.Forms.RadioButton();
      this.buttonTemplatePathBrowse = new System.Windows.Forms.Button();
      this.labelTemplatePrefix = new System.Windows.Forms.Label();
      this.textBoxTemplatePrefix = new System.Windows.Forms.TextBox();
      this.labelTemplateSample = new System.Windows.Forms.Label();
      this.labelTemplatePath = new System.Windows.Forms.Label();
      this.radioButtonFilenameModeTemplate = new System.Windows.Forms.RadioButton();
      this.textBoxTemplateSample = new System.Windows.Forms.TextBox();
      this.textBoxTemplatePath = new System.Windows.Forms.TextBox();
      this.radioButtonFilenameModeDialog = new System.Windows.Forms.RadioButton();
      this.groupBox_capture_mode.SuspendLayout();
      this.groupBox_CaptureFramerate.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Framerate)).BeginInit();
      this.groupBox_GeneralCaptureSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumDuration)).BeginInit();
      this.groupBox_CaptureFile.SuspendLayout();
      this.groupBox_CaptureFilenameMode.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox_capture_mode
      // 
      resources.ApplyResources(this.groupBox_capture_mode, "groupBox_capture_mode");
      this.groupBox_capture_mode.Controls.Add(this.radioButton_ImagerOnly);
      this.groupBox_capture_mode.Controls.Add(this.radioButton_Fullscreen);
      this.groupBox_capture_mode.Controls.Add(this.radioButton_ApplicationForm);
      this.groupBox_capture_mode.Name = "groupBox_capture_mode";
      this.groupBox_capture_mode.TabStop = false;
      // 
      // radioButton_ImagerOnly
      // 
      resources.ApplyResources(this.radioButton_ImagerOnly, "radioButton_ImagerOnly");
      this.radioButton_ImagerOnly.Name = "radioButton_ImagerOnly";
      this.radioButton_ImagerOnly.UseVisualStyleBackColor = true;
      this.radioButton_ImagerOnly.CheckedChanged += new System.EventHandler(this.radioButton_ImagerOnly_CheckedChanged);
      // 
      // radioButton_Fullscreen
      // 
      resources.ApplyResources(this.radioButton_Fullscreen, "radioButton_Fullscreen");
      this.radioButton_Fullscreen.Name = "radioButton_Fullscreen";
      this.radioButton_Fullscreen.UseVisualStyleBackColor = true;
      this.radioButton_Fullscreen.CheckedChanged += new System.EventHandler(this.radioButton_Fullscreen_CheckedChanged);
      // 
      // radioButton_ApplicationForm
      // 
      resources.ApplyResources(this.radioButton_ApplicationForm, "radioButton_ApplicationForm");
      this.radioButton_ApplicationForm.Name = "radioButton_ApplicationForm";
      this.radioButton_ApplicationForm.UseVisualStyleBackColor = true;
      this.radioButton_ApplicationForm.CheckedChanged += new System.EventHandler(this.radioButton_ApplicationForm_CheckedChanged);
      // 
      // groupBox_CaptureFramerate
      // 
      this.groupBox_CaptureFramerate.Controls.Add(this.label_FramerateUnit);
      this.groupBox_CaptureFramerate.Controls.Add(this.label_Framerate);
      this.groupBox_CaptureFramerate.Controls.Add(this.numericUpDown_Framerate);
      resources.ApplyResources(this.groupBox_CaptureFramerate, "groupBox_CaptureFramerate");
      this.groupBox_CaptureFramerate.Name = "groupBox_CaptureFramerate";
      this.groupBox_CaptureFramerate.TabStop = false;
      // 
      // label_FramerateUnit
      // 
      resources.ApplyResources(this.label_FramerateUnit, "label_FramerateUnit");
      this.label_FramerateUnit.Name = "label_FramerateUnit";
      // 
      // label_Framerate
      // 
      resources.ApplyResources(this.label_Framerate, "label_Framerate");
      this.label_Framerate.Name = "label_Framerate";
      // 
      // numericUpDown_Framerate
      // 
      resources.ApplyResources(this.numericUpDown_Framerate, "numericUpDown_Framerate");
      this.numericUpDown_Framerate.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
      this.numericUpDown_Framerate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDown_Framerate.Name = "numericUpDown_Framerate";
      this.numericUpDown_Framerate.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numericUpDown_Framerate.ValueChanged += new System.EventHandler(this.numericUpDown_Framerate_ValueChanged);
      // 
      // groupBox_GeneralCaptureSettings
      // 
      resources.ApplyResources(this.groupBox_GeneralCaptureSettings, "groupBox_GeneralCaptureSettings");
      this.groupBox_GeneralCaptureSettings.Controls.Add(this.label2);
      this.groupBox_GeneralCaptureSettings.Controls.Add(this.label1);
      this.groupBox_GeneralCaptureSettings.Controls.Add(this.numericUpDownMinimumDuration);
      this.groupBox_GeneralCaptureSettings.Controls.Add(this.checkBox_CaptureCursor);
      this.groupBox_GeneralCaptureSettings.Name = "groupBox_GeneralCaptureSettings";
      this.groupBox_GeneralCaptureSettings.TabStop = false;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // numericUpDownMinimumDuration
      // 
      resources.ApplyResources(this.numericUpDownMinimumDuration, "numericUpDownMinimumDuration");
      this.numericUpDownMinimumDuration.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
      this.numericUpDownMinimumDuration.Name = "numericUpDownMinimumDuration";
      this.numericUpDownMinimumDuration.ValueChanged += new System.EventHandler(this.numericUpDownMinimumDuration_ValueChanged);
      // 
      // checkBox_CaptureCursor
      // 
      resources.ApplyResources(this.checkBox_CaptureCursor, "checkBox_CaptureCursor");
      this.checkBox_CaptureCursor.Name = "checkBox_CaptureCursor";
      this.checkBox_CaptureCursor.UseVisualStyleBackColor = true;
      this.checkBox_CaptureCursor.CheckedChanged += new System.EventHandler(this.checkBox_CaptureCursor_CheckedChanged);
      // 
      // groupBox_CaptureFile
      // 
      resources.ApplyResources(this.groupBox_CaptureFile, "groupBox_CaptureFile");
      this.groupBox_CaptureFile.Controls.Add(this.buttonTempScreenCaptureFilename);
      this.groupBox_CaptureFile.Controls.Add(this.textBoxTempScreenCaptureFilename);
      this.groupBox_CaptureFile.Name = "groupBox_CaptureFile";
      this.groupBox_CaptureFile.TabStop = false;
      // 
      // buttonTempScreenCaptureFilename
      // 
      resources.ApplyResources(this.buttonTempScreenCaptureFilename, "buttonTempScreenCaptureFilename");
      this.buttonTempScreenCaptureFilename.Name = "buttonTempScreenCaptureFilename";
      this.buttonTempScreenCaptureFilename.UseVisualStyleBackColor = true;
      this.buttonTempScreenCaptureFilename.Click += new System.EventHandler(this.buttonTempScreenCaptureFilename_Click);
      // 
      // textBoxTempScreenCaptureFilename
      // 
      resources.ApplyResources(this.textBoxTempScreenCaptureFilename, "textBoxTempScreenCaptureFilename");
      this.textBoxTempScreenCaptureFilename.Name = "textBoxTempScreenCaptureFilename";
      this.textBoxTempScreenCaptureFilename.TextChanged += new System.EventHandler(this.textBoxTempScreenCaptureFilename_TextChanged);
      // 
      // groupBox_CaptureFilenameMode
      // 
      resources.ApplyResources(this.groupBox_CaptureFilenameMode, "groupBox_CaptureFilenameMode");
      this.groupBox_CaptureFilenameMode.Controls.Add(this.buttonStaticFilenameBrowse);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.textBoxStaticFilename);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.radioButtonFilenameModeStatic);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.buttonTemplatePathBrowse);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.labelTemplatePrefix);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.textBoxTemplatePrefix);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.labelTemplateSample);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.labelTemplatePath);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.radioButtonFilenameModeTemplate);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.textBoxTemplateSample);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.textBoxTemplatePath);
      this.groupBox_CaptureFilenameMode.Controls.Add(this.radioButtonFilenameModeDialog);
      this.groupBox_CaptureFilenameMode.Name = "groupBox_CaptureFilenameMode";
      this.groupBox_CaptureFilenameMode.TabStop = false;
      // 
      // buttonStaticFilenameBrowse
      // 
      resources.ApplyResources(this.buttonStaticFilenameBrowse, "buttonStaticFilenameBrowse");
      this.buttonStaticFilenameBrowse.Name = "buttonStaticFilenameBrowse";
      this.buttonStaticFilenameBrowse.UseVisualStyleBackColor = true;
      this.buttonStaticFilenameBrowse.Click += new System.EventHandler(this.buttonStaticFilenameBrowse_Click);
      // 
      // textBoxStaticFilename
      // 
      resources.ApplyResources(this.textBoxStaticFilename, "textBoxStaticFilename");
      this.textBoxStaticFilename.Name = "textBoxStaticFilename";
      this.textBoxStaticFilename.TextChanged += new System.EventHandler(this.textBoxStaticFilename_TextChanged);
      // 
      // radioButtonFilenameModeStatic
      // 
      resources.ApplyResources(this.radioButtonFilenameModeStatic, "radioButtonFilenameModeStatic");
      this.radioButtonFilenameModeStatic.Name = "radioButtonFilenameModeStatic";
      this.radioButtonFilenameModeStatic.TabStop = true;
      this.radioButtonFilenameModeStatic.UseVisualStyleBackColor = true;
      this.radioButtonFilenameModeStatic.CheckedChanged += new System.EventHandler(this.radioButtonFilenameModeStatic_CheckedChanged);
      // 
      // buttonTemplatePathBrowse
      // 
      resources.ApplyResources(this.buttonTemplatePathBrowse, "buttonTemplatePathBrowse");
      this.buttonTemplatePathBrowse.Name = "buttonTemplatePathBrowse";
      this.buttonTemplatePathBrowse.UseVisualStyleBackColor = true;
      this.buttonTemplatePathBrowse.Click += new System.EventHandler(this.buttonTemplatePathBrowse_Click);
      // 
      // labelTemplatePrefix
      // 
      resources.ApplyResources(this.labelTemplatePrefix, "labelTemplatePrefix");
      this.labelTemplatePrefix.Name = "labelTemplatePrefix";
      // 
      // textBoxTemplatePrefix
      // 
      resources.ApplyResources(this.textBoxTemplatePrefix, "textBoxTemplatePrefix");
      this.textBoxTemplatePrefix.Name = "textBoxTemplatePrefix";
      this.textBoxTemplatePrefix.TextChanged += new System.EventHandler(this.textBoxTemplatePrefix_TextChanged);
      // 
      // labelTemplateSample
      // 
      resources.ApplyResources(this.labelTemplateSample, "labelTemplateSample");
      this.labelTemplateSample.Name = "labelTemplateSample";
      // 
      // labelTemplatePath
      // 
      resources.ApplyResources(this.labelTemplatePath, "labelTemplatePath");
      this.labelTemplatePath.Name = "labelTemplatePath";
      // 
      // radioButtonFilenameModeTemplate
      // 
      resources.ApplyResources(this.radioButtonFilenameModeTemplate, "radioButtonFilenameModeTemplate");
      this.radioButtonFilenameModeTemplate.Name = "radioButtonFilenameModeTemplate";
      this.radioButtonFilenameModeTemplate.TabStop = true;
      this.radioButtonFilenameModeTemplate.UseVisualStyleBackColor = true;
      this.radioButtonFilenameModeTemplate.CheckedChanged += new System.EventHandler(this.radioButtonFilenameModeTemplate_CheckedChanged);
      // 
      // textBoxTemplateSample
      // 
      resources.ApplyResources(this.textBoxTemplateSample, "textBoxTemplateSample");
      this.textBoxTemplateSample.Name = "textBoxTemplateSample";
      this.textBoxTemplateSample.ReadOnly = true;
      // 
      // textBoxTemplatePath
      // 
      resources.ApplyResources(this.textBoxTemplatePath, "textBoxTemplatePath");
      this.textBoxTemplatePath.Name = "textBoxTemplatePath";
      this.textBoxTemplatePath.TextChanged += new System.EventHandler(this.textBoxTemplatePath_TextChanged);
      // 
      // radioButtonFilenameModeDialog
      // 
      resources.ApplyResources(this.radioButtonFilenameModeDialog, "radioButtonFilenameModeDialog");
      this.radioButtonFilenameModeDialog.Name = "radioButtonFilenameModeDialog";
      this.radioButtonFilenameModeDialog.TabStop = true;
      this.radioButtonFilenameModeDialog.UseVisualStyleBackColor = true;
      this.radioButtonFilenameModeDialog.CheckedChanged += new System.EventHandler(this.radioButtonFilenamModeDialog_CheckedChanged);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox_CaptureFilenameMode);
      this.Controls.Add(this.groupBox_CaptureFile);
      this.Controls.Add(this.groupBox_GeneralCaptureSettings);
      this.Controls.Add(this.groupBox_CaptureFramerate);
      this.Controls.Add(this.groupBox_capture_mode);
      this.Name = "CaptureScreenControl";
      this.groupBox_capture_mode.ResumeLayout(false);
      this.groupBox_capture_mode.PerformLayout();
      this.groupBox_CaptureFramerate.ResumeLayout(false);
      this.groupBox_CaptureFramerate.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Framerate)).EndInit();
      this.groupBox_GeneralCaptureSettings.ResumeLayout(false);
      this.groupBox_GeneralCaptureSettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumDuration)).EndInit();
      this.groupBox_CaptureFile.ResumeLayout(false);
      this.groupBox_CaptureFile.PerformLayout();
      this.groupBox_CaptureFilenameMode.ResumeLayout(false);
      this.groupBox_CaptureFilenameMode.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
    #region radiobuttons

    /// <summary>
    /// Switching to application form mode.
    /// </summary>
    private void radioButton_ApplicationForm_CheckedChanged(object sender, System.EventArgs e)
    {
      // Only the newly checked radio writes the mode; the uncheck event raised by the previously
      // selected radio is ignored. This handler does not check skipEvent, so it also runs while
      // the setter checks radios.
      if(this.radioButton_ApplicationForm.Checked)
      {
        this.captureConfig.CaptureMode=CaptureScreenMode.ApplicationForm;
      }

    }

    /// <summary>
    /// Switching to full screen mode.
    /// </summary>
    private void radioButton_Fullscreen_CheckedChanged(object sender, System.EventArgs e)
    {
      // Same pattern as the application-form handler: it acts on the check, not on the uncheck.
      if(this.radioButton_Fullscreen.Checked)
      {
        this.captureConfig.CaptureMode=CaptureScreenMode.Fullscreen;
      }

    }
    
    /// <summary>
    /// Switching to imager only mode.
    /// </summary>
    private void radioButton_ImagerOnly_CheckedChanged(object sender, System.EventArgs e)
    {
      if(this.radioButton_ImagerOnly.Checked)
      {
        this.captureConfig.CaptureMode=CaptureScreenMode.ImagerOnly;
      }
    }
    #endregion
    #region Framerate

    /// <summary>
    /// Value change of Framerate
    /// </summary>
    /// <remarks>
    /// Tragt neuen Wert in das Controlobjekt ein.
    /// </remarks>
    /// <param name="sender"> ist numericUpdown Framerate</param>
    private void numericUpDown_Framerate_ValueChanged(object sender, System.EventArgs e)
    {
      System.Decimal nVal = this.numericUpDown_Framerate.Value;
      // Convert.ToInt32 rounds to the nearest integer with ties to even, so 10 stays 10 and 10.5
      // would give 10. The handler is unguarded and writes captureConfig even during the setter.
      this.captureConfig.Framerate=Convert.ToInt32(nVal);
    }
    #endregion
    #region Capture Cursor

    /// <summary>
    /// Capture cursor shown in video
    /// </summary>
    /// <remarks>
    /// Tragt neuen Wert in das Controlobjekt ein.
    /// </remarks>
    /// <param name="sender"> ist CheckBox_captureCursor</param>
    private void checkBox_CaptureCursor_CheckedChanged(object sender, System.EventArgs e)
    {
      this.captureConfig.CaptureCursor=this.checkBox_CaptureCursor.Checked;
    }
    #endregion

    /// <summary>
    /// Texteditfeld.
    /// Aktuellen Text nach captureConfig.TempFilename übernehmen.
    /// </summary>
    private void textBoxTempScreenCaptureFilename_TextChanged(object sender, System.EventArgs e)
    {
      // Also receives paths picked through the browse button, because that button only sets this
      // box's Text.
      this.captureConfig.TempFilename=this.textBoxTempScreenCaptureFilename.Text;
    }


    private void buttonTempScreenCaptureFilename_Click(object sender, System.EventArgs e)
    {
      // A new dialog is created for each click; nothing is stored if the user cancels.
      System.Windows.Forms.SaveFileDialog dlg=new System.Windows.Forms.SaveFileDialog();
      dlg.Filter="wmv files (*.wmv)|*.wmv|All files (*.*)|*.*";
      if(dlg.ShowDialog()==DialogResult.OK)
      {
        // Setting Text raises TextChanged, which copies the path into captureConfig.TempFilename.
        this.textBoxTempScreenCaptureFilename.Text=dlg.FileName;
      }
    }

    #region Template filename mode

    /// <summary>
    /// User is asked for the filename.
    /// </summary>
    private void radioButtonFilenamModeDialog_CheckedChanged(object sender, System.EventArgs e)
    {
      // Wired to the Dialog radio in InitializeComponent. Acts only when the radio becomes checked
      // and no programmatic update is running.
      if (!skipEvent && this.radioButtonFilenameModeDialog.Checked)
      {
        // A fresh config supplies the default static filename.
        DordeLio.ConfigConf.CaptureScreenConfig defaultConf=new DordeLio.ConfigConf.CaptureScreenConfig();
        this.captureConfig.fileMode = CaptureScreenFilenameMode.Dialog;
        // Raised so the text assignments below do not re-enter the guarded handlers.
        skipEvent=true;
        this.Enabling();
        // The static filename box's TextChanged handler does not check skipEvent, so this also
        // resets captureConfig.StaticFilename to the default.
        this.textBoxStaticFilename.Text = defaultConf.StaticFilename;
        this.textBoxTemplateSample.Text = "";
        skipEvent=false;

      }
    }

    /// <summary>
    /// Template usage.
    /// </summary>
    private void radioButtonFilenameModeTemplate_CheckedChanged(object sender, EventArgs e)
    {
      // Unlike the Dialog and Static handlers, this one also acts on uncheck, so the browse button
      // is disabled when another mode is picked.
      if (!skipEvent)
      {
        this.buttonTemplatePathBrowse.Enabled = this.radioButtonFilenameModeTemplate.Checked;
        if (this.radioButtonFilenameModeTemplate.Checked)
        {
          this.captureConfig.fileMode = CaptureScreenFilenameMode.Template;
          skipEvent=true;
          this.Enabling();
          // The preview is built from the template path and prefix currently held in the config.
          this.textBoxTemplateSample.Text = this.captureConfig.TemplateSample();
          skipEvent=false;
        }
      }
    }

    /// <summary>
    /// Template path changed.
    /// Updates the sample.
    /// </summary>
    private void textBoxTemplatePath_TextChanged(object sender, EventArgs e)
    {
      if (!skipEvent)
      {
        // Each edit stores the path and rebuilds the preview from it.
        this.captureConfig.TemplatePath=this.textBoxTemplatePath.Text;
        this.textBoxTemplateSample.Text = this.captureConfig.TemplateSample();
      }
    }

    /// <summary>
    /// Template prefix changed.
    /// Updates the sample.
    /// </summary>
    private void textBoxTemplatePrefix_TextChanged(object sender, EventArgs e)
    {
      if (!skipEvent)
      {
        // Same as the path handler, but for the prefix.
        this.captureConfig.TemplatePrefix = this.textBoxTemplatePrefix.Text;
        this.textBoxTemplateSample.Text = this.captureConfig.TemplateSample();
      }
    }

    /// <summary>
    /// Browse for fixed template path
    /// </summary>
    private void buttonTemplatePathBrowse_Click(object sender, EventArgs e)
    {
      if (!skipEvent)
      {
        FolderBrowserDialog dlg=new FolderBrowserDialog();
        if(dlg.ShowDialog()==DialogResult.OK)
        {
          this.captureConfig.TemplatePath=dlg.SelectedPath;
          // Setting the box's Text also raises its TextChanged handler, which stores the same path
          // and rebuilds the preview a second time.
          this.textBoxTemplatePath.Text=this.captureConfig.TemplatePath;
          this.textBoxTemplateSample.Text = this.captureConfig.TemplateSample();
        }
      }
    }
    #endregion

    #region Static filename mode

    /// <summary>
    /// User select to store to a fixed filename.
    /// </summary>
    private void radioButtonFilenameModeStatic_CheckedChanged(object sender, System.EventArgs e)
    {
      // Acts only on the check; the static filename box keeps its current text, whereas the Dialog
      // handler resets it.
      if (!skipEvent && this.radioButtonFilenameModeStatic.Checked)
      {
        DordeLio.ConfigConf.CaptureScreenConfig defaultConf=new DordeLio.ConfigConf.CaptureScreenConfig();
        this.captureConfig.fileMode = CaptureScreenFilenameMode.Static;
        skipEvent=true;
        this.Enabling();
        // The template preview is cleared because it only applies in Template mode.
        this.textBoxTemplateSample.Text="";
        skipEvent=false;

      }
    }

    /// <summary>
    /// Change the static filename to capture to.
    /// </summary>
    private void textBoxStaticFilename_TextChanged(object sender, System.EventArgs e)
    {
      // Unguarded, so this also runs when the setter or the Dialog handler assigns the box's text.
      this.captureConfig.StaticFilename=this.textBoxStaticFilename.Text;
    }

    /// <summary>
    /// Browse for static filename.
    /// </summary>
    private void buttonStaticFilenameBrowse_Click(object sender, EventArgs e)
    {
      SaveFileDialog dlg=new SaveFileDialog();
      dlg.Filter="wmv files (*.wmv)|*.wmv|All files (*.*)|*.*";
      if(dlg.ShowDialog()==DialogResult.OK)
      {
        // Stores the name directly and then sets Text, whose unguarded handler stores the same
        // name again.
        this.captureConfig.StaticFilename=dlg.FileName;
        this.textBoxStaticFilename.Text=dlg.FileName;
      }
    }
    #endregion

    #region Minimum duration

    private void numericUpDownMinimumDuration_ValueChanged(object sender, System.EventArgs e)
    {
      // Guarded, unlike the frame rate handler, so the setter's value assignment is not written
      // back.
      if (!skipEvent)
      {
        System.Decimal nVal = this.numericUpDownMinimumDuration.Value;
        // Decimal.ToInt32 truncates toward zero; the control's 0 to 10000000 range always fits in
        // an int.
        this.captureConfig.MinimumDuration=Decimal.ToInt32(nVal);
      }
    }
    #endregion


    #endregion
  }
}
