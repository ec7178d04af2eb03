/*
 * A dialog that edits one imager of a merged layout: rotation, zoom crop edges, target position
 * and, when a master imager comes earlier, a slit-offset shift toward that master. The constructor
 * captures the imager's and the master's data, and Load chooses whether the master-relative shift
 * group is shown, fills the dialog and starts the slit timer. Nearly every control change funnels
 * into Enabling, which syncs scroll bars with their numeric fields and enables the user-defined
 * controls; the DontEnable flag holds that off while a handler updates paired fields. Dragging the
 * rotation bar reports a sign-inverted angle live through OnUserRotation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DordeLio;

namespace DordeLio.Merger
{
	public partial class FormImagerConfig : Form
	{
		private System.Windows.Forms.GroupBox groupBoxSourceImager;
		private System.Windows.Forms.GroupBox groupBoxZoom;
 		private System.Windows.Forms.HScrollBar hScrollBarZoomHorz;
		private System.Windows.Forms.HScrollBar hScrollBarZoomVert;
		private System.Windows.Forms.RadioButton radioButtonZoomMax;
		private System.Windows.Forms.RadioButton radioButtonZoomUserDef;
		private System.Windows.Forms.RadioButton radioButtonZoomOff;
		private System.Windows.Forms.NumericUpDown numericUpDownZoomRight;
		private System.Windows.Forms.NumericUpDown numericUpDownZoomBottom;
		private System.Windows.Forms.Label labelZoomRight;
		private System.Windows.Forms.Label labelZoomBottom;
		private System.Windows.Forms.NumericUpDown numericUpDownZoomLeft;
		private System.Windows.Forms.Label labelZoomTop;
		private System.Windows.Forms.NumericUpDown numericUpDownZoomTop;
		private System.Windows.Forms.Label labelZoomLeft;
		private System.Windows.Forms.GroupBox groupBoxRotate;
		private System.Windows.Forms.HScrollBar hScrollBarRotate;
		private System.Windows.Forms.NumericUpDown numericUpDownRotateUserDef;
		private System.Windows.Forms.RadioButton radioButtonRotateACWVertDia;
		private System.Windows.Forms.RadioButton radioButtonRotate180;
		private System.Windows.Forms.RadioButton radioButtonRotateACWHorzDia;
		private System.Windows.Forms.RadioButton radioButtonRotateACW90;
		private System.Windows.Forms.RadioButton radioButtonRotateCWVertDia;
		private System.Windows.Forms.RadioButton radioButtonRotateCW90;
		private System.Windows.Forms.RadioButton radioButtonRotateCWHorzDia;
		private System.Windows.Forms.RadioButton radioButtonRotateUserDef;
		private System.Windows.Forms.RadioButton radioButtonRotateOff;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ImageList imageListRotate;
		private System.Windows.Forms.GroupBox groupBoxTargetImager;
		private System.Windows.Forms.Label labelTargetPos;
		private System.Windows.Forms.NumericUpDown numericUpDownTargetPosX;
		private System.Windows.Forms.Label labelTargetPosX;
		private System.Windows.Forms.NumericUpDown numericUpDownTargetPosY;
		private System.Windows.Forms.Label labelTargetPosY;
		private System.Windows.Forms.GroupBox groupBoxInstanceName;
		private System.Windows.Forms.TextBox textBoxInstanceName;
		private System.Windows.Forms.GroupBox groupBoxAutoRotate;
		private System.Windows.Forms.Label labelSlitAngle_;
		private System.Windows.Forms.Label labelSlitAngleVertLine;
		private System.Windows.Forms.Label labelSlitAngleHorzLine;
		private System.Windows.Forms.Button buttonAutoAdjustSlitAngle;
		private System.Windows.Forms.Timer timerSlit;
		private System.Windows.Forms.GroupBox groupBoxAutoShift;
		private System.Windows.Forms.Label labelSlitOffsetTo_;
		private System.Windows.Forms.Label labelSlitOffsetTo;
		private System.Windows.Forms.Button buttonSlitAdjustOffsetTo;
		/// <summary>
		/// Owns the rotation image list and the slit timer, which are created with it and so are
		/// released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected global::IPC		ipc;
		protected int				ImagerIndex;
		protected int				MasterIndex;
		protected string			MasterInstanceName;
		protected MergerData		Data;
		/// <summary>
		/// MstData is looked up through MasterIndex, so it holds the master's data even when the
		/// master comes later in the list.
		/// </summary>
		protected ImagerData		ImgData, MstData;
		protected int				SlitOffset;
		/// <summary>
		/// While true, Enabling returns at once. This lets a handler change one field of a pair
		/// without re-syncing against a half-updated state.
		/// </summary>
		protected bool				DontEnable;

		protected global::TRotationMode	orientationMode;
		/// <summary>
		/// Kept with the opposite sign to rect.orientation, matching the negation
		/// hScrollBarRotate_Scroll applies when it reports user rotation.
		/// </summary>
		protected double			orientation;

		public event MergedImager.OnImagerEventHandler OnConfigChanged;
		public event MergedImager.OnImagerEventHandler OnPixelsChanged;
		public event MergedImager.OnUserRotationHandler OnUserRotation;

		public FormImagerConfig(global::IPC Ipc, int imagerIndex, MergerData data, global::TransformPoints.RectTransformation rect)
		{ 
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ImagerIndex					= imagerIndex;
			ipc							= Ipc;
			Data						= data;
			ImgData						= data.Imagers[imagerIndex].Data;
			MasterIndex					= data.Imagers[imagerIndex].MasterIndex;
			MstData						= data.Imagers[MasterIndex].Data;
			// The name is only kept when the master comes earlier, for example master 0 and imager
			// 2. Load applies the same test to decide whether the auto-shift group appears, so the
			// null case never reaches the label format.
			MasterInstanceName			= MasterIndex < imagerIndex ?  MstData.Name : null;
			DontEnable					= false;

			orientationMode				= rect.orientationMode;
			orientation					= - rect.orientation;
		}

		protected int raise_OnConfigChanged(int imagerIndex)
		{
			// The delegate is copied first so a handler removed between the null test and the call
			// cannot cause a null call. With no subscriber the result is 0; with several, the last
			// handler's return wins.
			MergedImager.OnImagerEventHandler handler = OnConfigChanged;
			if(handler != null)
				return handler(imagerIndex);
			return 0;
		}

		protected int raise_OnPixelsChanged(int imagerIndex)
		{
			MergedImager.OnImagerEventHandler handler = OnPixelsChanged;
			if(handler != null)
				return handler(imagerIndex);
			return 0;
		}

		protected int raise_OnUserRotation(int imagerIndex, Decimal rotation)
		{
			MergedImager.OnUserRotationHandler handler = OnUserRotation;
			if(handler != null)
				return handler(imagerIndex, rotation);
			return 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            // Components belonging to the container, such as the timer and image list, are only
            // disposed on the explicit path; the finalizer path only calls the base.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImagerConfig));
			this.groupBoxSourceImager = new GroupBox();
			this.groupBoxAutoRotate = new GroupBox();
			this.labelSlitAngle_ = new Label();
			this.labelSlitAngleVertLine = new Label();
			this.labelSlitAngleHorzLine = new Label();
			this.buttonAutoAdjustSlitAngle = new Button();
			this.groupBoxZoom = new GroupBox();
			this.hScrollBarZoomHorz = new HScrollBar();
			this.hScrollBarZoomVert = new HScrollBar();
			this.radioButtonZoomMax = new RadioButton();
			this.radioButtonZoomUserDef = new RadioButton();
			this.radioButtonZoomOff = new RadioButton();
			this.numericUpDownZoomRight = new NumericUpDown();
			this.numericUpDownZoomBottom = new NumericUpDown();
			this.labelZoomRight = new Label();
			this.labelZoomBottom = new Label();
			this.numericUpDownZoomLeft = new NumericUpDown();
			this.labelZoomTop = new Label();
			this.numericUpDownZoomTop = new NumericUpDown();
			this.labelZoomLeft = new Label();
			this.groupBoxRotate = new GroupBox();
			this.hScrollBarRotate = new HScrollBar();
			this.numericUpDownRotateUserDef = new NumericUpDown();
			this.radioButtonRotateACWVertDia = new RadioButton();
			this.imageListRotate = new ImageList(this.components);
			this.radioButtonRotate180 = new RadioButton();
			this.radioButtonRotateACWHorzDia = new RadioButton();
			this.radioButtonRotateACW90 = new RadioButton();
			this.radioButtonRotateCWVertDia = new RadioButton();
			this.radioButtonRotateCW90 = new RadioButton();
			this.radioButtonRotateCWHorzDia = new RadioButton();
			this.radioButtonRotateUserDef = new RadioButton();
			this.radioButtonRotateOff = new RadioButton();
			this.buttonOK = new Button();
			this.groupBoxTargetImager = new GroupBox();
			this.groupBoxAutoShift = new GroupBox();
			this.labelSlitOffsetTo_ = new Label();
			this.labelSlitOffsetTo = new Label();
			this.buttonSlitAdjustOffsetTo = new Button();
			this.labelTargetPos = new Label();
			this.numericUpDownTargetPosX = new NumericUpDown();
			this.labelTargetPosX = new Label();
			this.numericUpDownTargetPosY = new NumericUpDown();
			this.labelTargetPosY = new Label();
			this.groupBoxInstanceName = new GroupBox();
			this.textBoxInstanceName = new TextBox();
			this.timerSlit = new Timer(this.components);
			this.groupBoxSourceImager.SuspendLayout();
			this.groupBoxAutoRotate.SuspendLayout();
			this.groupBoxZoom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomTop)).BeginInit();
			this.groupBoxRotate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotateUserDef)).BeginInit();
			this.groupBoxTargetImager.SuspendLayout();
			this.groupBoxAutoShift.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTargetPosX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTargetPosY)).BeginInit();
			this.groupBoxInstanceName.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxSourceImager
			// 
			this.groupBoxSourceImager.Controls.Add(this.groupBoxAutoRotate);
			this.groupBoxSourceImager.Controls.Add(this.groupBoxZoom);
			this.groupBoxSourceImager.Controls.Add(this.groupBoxRotate);
			resources.ApplyResources(this.groupBoxSourceImager, "groupBoxSourceImager");
			this.groupBoxSourceImager.Name = "groupBoxSourceImager";
			this.groupBoxSourceImager.TabStop = false;
			// 
			// groupBoxAutoRotate
			// 
			this.groupBoxAutoRotate.Controls.Add(this.labelSlitAngle_);
			this.groupBoxAutoRotate.Controls.Add(this.labelSlitAngleVertLine);
			this.groupBoxAutoRotate.Controls.Add(this.labelSlitAngleHorzLine);
			this.groupBoxAutoRotate.Controls.Add(this.buttonAutoAdjustSlitAngle);
			resources.ApplyResources(this.groupBoxAutoRotate, "groupBoxAutoRotate");
			this.groupBoxAutoRotate.Name = "groupBoxAutoRotate";
			this.groupBoxAutoRotate.TabStop = false;
			// 
			// labelSlitAngle_
			// 
			this.labelSlitAngle_.BorderStyle = BorderStyle.Fixed3D;
			resources.ApplyResources(this.labelSlitAngle_, "labelSlitAngle_");
			this.labelSlitAngle_.Name = "labelSlitAngle_";
			// 
			// labelSlitAngleVertLine
			// 
			resources.ApplyResources(this.labelSlitAngleVertLine, "labelSlitAngleVertLine");
			this.labelSlitAngleVertLine.Name = "labelSlitAngleVertLine";
			// 
			// labelSlitAngleHorzLine
			// 
			resources.ApplyResources(this.labelSlitAngleHorzLine, "labelSlitAngleHorzLine");
			this.labelSlitAngleHorzLine.Name = "labelSlitAngleHorzLine";
			// 
			// buttonAutoAdjustSlitAngle
			// 
			resources.ApplyResources(this.buttonAutoAdjustSlitAngle, "buttonAutoAdjustSlitAngle");
			this.buttonAutoAdjustSlitAngle.Name = "buttonAutoAdjustSlitAngle";
			this.buttonAutoAdjustSlitAngle.UseVisualStyleBackColor = true;
			this.buttonAutoAdjustSlitAngle.Click += new System.EventHandler(this.buttonAutoAdjustSlitAngle_Click);
			// 
			// groupBoxZoom
			// 
			this.groupBoxZoom.Controls.Add(this.hScrollBarZoomHorz);
			this.groupBoxZoom.Controls.Add(this.hScrollBarZoomVert);
			this.groupBoxZoom.Controls.Add(this.radioButtonZoomMax);
			this.groupBoxZoom.Controls.Add(this.radioButtonZoomUserDef);
			this.groupBoxZoom.Controls.Add(this.radioButtonZoomOff);
			this.groupBoxZoom.Controls.Add(this.numericUpDownZoomRight);
			this.groupBoxZoom.Controls.Add(this.numericUpDownZoomBottom);
			this.groupBoxZoom.Controls.Add(this.labelZoomRight);
			this.groupBoxZoom.Controls.Add(this.labelZoomBottom);
			this.groupBoxZoom.Controls.Add(this.numericUpDownZoomLeft);
			this.groupBoxZoom.Controls.Add(this.labelZoomTop);
			this.groupBoxZoom.Controls.Add(this.numericUpDownZoomTop);
			this.groupBoxZoom.Controls.Add(this.labelZoomLeft);
			resources.ApplyResources(this.groupBoxZoom, "groupBoxZoom");
			this.groupBoxZoom.Name = "groupBoxZoom";
			this.groupBoxZoom.TabStop = false;
			// 
			// hScrollBarZoomHorz
			// 
			resources.ApplyResources(this.hScrollBarZoomHorz, "hScrollBarZoomHorz");
			this.hScrollBarZoomHorz.Name = "hScrollBarZoomHorz";
			this.hScrollBarZoomHorz.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarZoomHorz_Scroll);
			// 
			// hScrollBarZoomVert
			// 
			resources.ApplyResources(this.hScrollBarZoomVert, "hScrollBarZoomVert");
			this.hScrollBarZoomVert.Name = "hScrollBarZoomVert";
			this.hScrollBarZoomVert.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarZoomVert_Scroll);
			// 
			// radioButtonZoomMax
			// 
			resources.ApplyResources(this.radioButtonZoomMax, "radioButtonZoomMax");
			this.radioButtonZoomMax.Name = "radioButtonZoomMax";
			this.radioButtonZoomMax.TabStop = true;
			this.radioButtonZoomMax.UseVisualStyleBackColor = true;
			this.radioButtonZoomMax.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// radioButtonZoomUserDef
			// 
			resources.ApplyResources(this.radioButtonZoomUserDef, "radioButtonZoomUserDef");
			this.radioButtonZoomUserDef.Name = "radioButtonZoomUserDef";
			this.radioButtonZoomUserDef.TabStop = true;
			this.radioButtonZoomUserDef.UseVisualStyleBackColor = true;
			this.radioButtonZoomUserDef.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// radioButtonZoomOff
			// 
			resources.ApplyResources(this.radioButtonZoomOff, "radioButtonZoomOff");
			this.radioButtonZoomOff.Name = "radioButtonZoomOff";
			this.radioButtonZoomOff.TabStop = true;
			this.radioButtonZoomOff.UseVisualStyleBackColor = true;
			this.radioButtonZoomOff.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// numericUpDownZoomRight
			// 
			resources.ApplyResources(this.numericUpDownZoomRight, "numericUpDownZoomRight");
			this.numericUpDownZoomRight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownZoomRight.Name = "numericUpDownZoomRight";
			this.numericUpDownZoomRight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownZoomRight.ValueChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// numericUpDownZoomBottom
			// 
			resources.ApplyResources(this.numericUpDownZoomBottom, "numericUpDownZoomBottom");
			this.numericUpDownZoomBottom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownZoomBottom.Name = "numericUpDownZoomBottom";
			this.numericUpDownZoomBottom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownZoomBottom.ValueChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// labelZoomRight
			// 
			resources.ApplyResources(this.labelZoomRight, "labelZoomRight");
			this.labelZoomRight.Name = "labelZoomRight";
			// 
			// labelZoomBottom
			// 
			resources.ApplyResources(this.labelZoomBottom, "labelZoomBottom");
			this.labelZoomBottom.Name = "labelZoomBottom";
			// 
			// numericUpDownZoomLeft
			// 
			resources.ApplyResources(this.numericUpDownZoomLeft, "numericUpDownZoomLeft");
			this.numericUpDownZoomLeft.Name = "numericUpDownZoomLeft";
			this.numericUpDownZoomLeft.ValueChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// labelZoomTop
			// 
			resources.ApplyResources(this.labelZoomTop, "labelZoomTop");
			this.labelZoomTop.Name = "labelZoomTop";
			// 
			// numericUpDownZoomTop
			// 
			resources.ApplyResources(this.numericUpDownZoomTop, "numericUpDownZoomTop");
			this.numericUpDownZoomTop.Name = "numericUpDownZoomTop";
			this.numericUpDownZoomTop.ValueChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// labelZoomLeft
			// 
			resources.ApplyResources(this.labelZoomLeft, "labelZoomLeft");
			this.labelZoomLeft.Name = "labelZoomLeft";
			// 
			// groupBoxRotate
			// 
			this.groupBoxRotate.Controls.Add(this.hScrollBarRotate);
			this.groupBoxRotate.Controls.Add(this.numericUpDownRotateUserDef);
			this.groupBoxRotate.Controls.Add(this.radioButtonRotateACWVertDia);
			this.groupBoxRotate.Controls.Add(this.radioButtonRotate180);
			this.groupBoxRotate.Controls.Add(this.radioButtonRotateACWHorzDia);
			this.groupBoxRotate.Controls.Add(this.radioButtonRotateACW90);
			this.groupBoxRotate.Controls.Add(this.radioButtonRotateCWVertDia);
			this.groupBoxRotate.Controls.Add(this.radioButtonRotateCW90);
			this.groupBoxRotate.Controls.Add(this.radioButtonRotateCWHorzDia);
			this.groupBoxRotate.Controls.Add(this.radioButtonRotateUserDef);
			this.groupBoxRotate.Controls.Add(this.radioButtonRotateOff);
			resources.ApplyResources(this.groupBoxRotate, "groupBoxRotate");
			this.groupBoxRotate.Name = "groupBoxRotate";
			this.groupBoxRotate.TabStop = false;
			// 
			// hScrollBarRotate
			// 
			resources.ApplyResources(this.hScrollBarRotate, "hScrollBarRotate");
			this.hScrollBarRotate.LargeChange = 5;
			this.hScrollBarRotate.Maximum = 184;
			this.hScrollBarRotate.Minimum = -180;
			this.hScrollBarRotate.Name = "hScrollBarRotate";
			this.hScrollBarRotate.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarRotate_Scroll);
			this.hScrollBarRotate.MouseCaptureChanged += new System.EventHandler(this.hScrollBarRotate_MouseCaptureChanged);
			// 
			// numericUpDownRotateUserDef
			// 
			this.numericUpDownRotateUserDef.DecimalPlaces = 2;
			this.numericUpDownRotateUserDef.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			resources.ApplyResources(this.numericUpDownRotateUserDef, "numericUpDownRotateUserDef");
			this.numericUpDownRotateUserDef.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.numericUpDownRotateUserDef.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
			this.numericUpDownRotateUserDef.Name = "numericUpDownRotateUserDef";
			this.numericUpDownRotateUserDef.ValueChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// radioButtonRotateACWVertDia
			// 
			resources.ApplyResources(this.radioButtonRotateACWVertDia, "radioButtonRotateACWVertDia");
			this.radioButtonRotateACWVertDia.ImageList = this.imageListRotate;
			this.radioButtonRotateACWVertDia.Name = "radioButtonRotateACWVertDia";
			this.radioButtonRotateACWVertDia.UseVisualStyleBackColor = true;
			this.radioButtonRotateACWVertDia.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// imageListRotate
			// 
			this.imageListRotate.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListRotate.ImageStream")));
			// The .resx holds strings only, so the rotation images are blank placeholders.
			while (this.imageListRotate.Images.Count < 8)
				this.imageListRotate.Images.Add(new Bitmap(16, 16));
			this.imageListRotate.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageListRotate.Images.SetKeyName(0, "RotOff.bmp");
			this.imageListRotate.Images.SetKeyName(1, "RotCw90.bmp");
			this.imageListRotate.Images.SetKeyName(2, "RotAcw90.bmp");
			this.imageListRotate.Images.SetKeyName(3, "RotCw180.bmp");
			this.imageListRotate.Images.SetKeyName(4, "RotCwHD.bmp");
			this.imageListRotate.Images.SetKeyName(5, "RotCwVD.bmp");
			this.imageListRotate.Images.SetKeyName(6, "RotAcwHD.bmp");
			this.imageListRotate.Images.SetKeyName(7, "RotAcwVD.bmp");
			// 
			// radioButtonRotate180
			// 
			resources.ApplyResources(this.radioButtonRotate180, "radioButtonRotate180");
			this.radioButtonRotate180.ImageList = this.imageListRotate;
			this.radioButtonRotate180.Name = "radioButtonRotate180";
			this.radioButtonRotate180.UseVisualStyleBackColor = true;
			this.radioButtonRotate180.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// radioButtonRotateACWHorzDia
			// 
			resources.ApplyResources(this.radioButtonRotateACWHorzDia, "radioButtonRotateACWHorzDia");
			this.radioButtonRotateACWHorzDia.ImageList = this.imageListRotate;
			this.radioButtonRotateACWHorzDia.Name = "radioButtonRotateACWHorzDia";
			this.radioButtonRotateACWHorzDia.UseVisualStyleBackColor = true;
			this.radioButtonRotateACWHorzDia.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// radioButtonRotateACW90
			// 
			resources.ApplyResources(this.radioButtonRotateACW90, "radioButtonRotateACW90");
			this.radioButtonRotateACW90.ImageList = this.imageListRotate;
			this.radioButtonRotateACW90.Name = "radioButtonRotateACW90";
			this.radioButtonRotateACW90.UseVisualStyleBackColor = true;
			this.radioButtonRotateACW90.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// radioButtonRotateCWVertDia
			// 
			resources.ApplyResources(this.radioButtonRotateCWVertDia, "radioButtonRotateCWVertDia");
			this.radioButtonRotateCWVertDia.ImageList = this.imageListRotate;
			this.radioButtonRotateCWVertDia.Name = "radioButtonRotateCWVertDia";
			this.radioButtonRotateCWVertDia.UseVisualStyleBackColor = true;
			this.radioButtonRotateCWVertDia.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// radioButtonRotateCW90
			// 
			resources.ApplyResources(this.radioButtonRotateCW90, "radioButtonRotateCW90");
			this.radioButtonRotateCW90.ImageList = this.imageListRotate;
			this.radioButtonRotateCW90.Name = "radioButtonRotateCW90";
			this.radioButtonRotateCW90.UseVisualStyleBackColor = true;
			this.radioButtonRotateCW90.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// radioButtonRotateCWHorzDia
			// 
			resources.ApplyResources(this.radioButtonRotateCWHorzDia, "radioButtonRotateCWHorzDia");
			this.radioButtonRotateCWHorzDia.ImageList = this.imageListRotate;
			this.radioButtonRotateCWHorzDia.Name = "radioButtonRotateCWHorzDia";
			this.radioButtonRotateCWHorzDia.UseVisualStyleBackColor = true;
			this.radioButtonRotateCWHorzDia.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// radioButtonRotateUserDef
			// 
			resources.ApplyResources(this.radioButtonRotateUserDef, "radioButtonRotateUserDef");
			this.radioButtonRotateUserDef.Name = "radioButtonRotateUserDef";
			this.radioButtonRotateUserDef.UseVisualStyleBackColor = true;
			// 
			// radioButtonRotateOff
			// 
			resources.ApplyResources(this.radioButtonRotateOff, "radioButtonRotateOff");
			this.radioButtonRotateOff.ImageList = this.imageListRotate;
			this.radioButtonRotateOff.Name = "radioButtonRotateOff";
			this.radioButtonRotateOff.UseVisualStyleBackColor = true;
			this.radioButtonRotateOff.CheckedChanged += new System.EventHandler(this.GeneralValue_Changed);
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// groupBoxTargetImager
			// 
			this.groupBoxTargetImager.Controls.Add(this.groupBoxAutoShift);
			this.groupBoxTargetImager.Controls.Add(this.labelTargetPos);
			this.groupBoxTargetImager.Controls.Add(this.numericUpDownTargetPosX);
			this.groupBoxTargetImager.Controls.Add(this.labelTargetPosX);
			this.groupBoxTargetImager.Controls.Add(this.numericUpDownTargetPosY);
			this.groupBoxTargetImager.Controls.Add(this.labelTargetPosY);
			resources.ApplyResources(this.groupBoxTargetImager, "groupBoxTargetImager");
			this.groupBoxTargetImager.Name = "groupBoxTargetImager";
			this.groupBoxTargetImager.TabStop = false;
			// 
			// groupBoxAutoShift
			// 
			this.groupBoxAutoShift.Controls.Add(this.labelSlitOffsetTo_);
			this.groupBoxAutoShift.Controls.Add(this.labelSlitOffsetTo);
			this.groupBoxAutoShift.Controls.Add(this.buttonSlitAdjustOffsetTo);
			resources.ApplyResources(this.groupBoxAutoShift, "groupBoxAutoShift");
			this.groupBoxAutoShift.Name = "groupBoxAutoShift";
			this.groupBoxAutoShift.TabStop = false;
			// 
			// labelSlitOffsetTo_
			// 
			this.labelSlitOffsetTo_.BorderStyle = BorderStyle.Fixed3D;
			resources.ApplyResources(this.labelSlitOffsetTo_, "labelSlitOffsetTo_");
			this.labelSlitOffsetTo_.Name = "labelSlitOffsetTo_";
			// 
			// labelSlitOffsetTo
			// 
			resources.ApplyResources(this.labelSlitOffsetTo, "labelSlitOffsetTo");
			this.labelSlitOffsetTo.Name = "labelSlitOffsetTo";
			// 
			// buttonSlitAdjustOffsetTo
			// 
			resources.ApplyResources(this.buttonSlitAdjustOffsetTo, "buttonSlitAdjustOffsetTo");
			this.buttonSlitAdjustOffsetTo.Name = "buttonSlitAdjustOffsetTo";
			this.buttonSlitAdjustOffsetTo.UseVisualStyleBackColor = true;
			this.buttonSlitAdjustOffsetTo.Click += new System.EventHandler(this.buttonSlitAdjustOffsetTo_Click);
			// 
			// labelTargetPos
			// 
			resources.ApplyResources(this.labelTargetPos, "labelTargetPos");
			this.labelTargetPos.Name = "labelTargetPos";
			// 
			// numericUpDownTargetPosX
			// 
			resources.ApplyResources(this.numericUpDownTargetPosX, "numericUpDownTargetPosX");
			this.numericUpDownTargetPosX.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericUpDownTargetPosX.Name = "numericUpDownTargetPosX";
			this.numericUpDownTargetPosX.ValueChanged += new System.EventHandler(this.numericUpDownTargetPos_ValueChanged);
			// 
			// labelTargetPosX
			// 
			resources.ApplyResources(this.labelTargetPosX, "labelTargetPosX");
			this.labelTargetPosX.Name = "labelTargetPosX";
			// 
			// numericUpDownTargetPosY
			// 
			resources.ApplyResources(this.numericUpDownTargetPosY, "numericUpDownTargetPosY");
			this.numericUpDownTargetPosY.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericUpDownTargetPosY.Name = "numericUpDownTargetPosY";
			this.numericUpDownTargetPosY.ValueChanged += new System.EventHandler(this.numericUpDownTargetPos_ValueChanged);
			// 
			// labelTargetPosY
			// 
			resources.ApplyResources(this.labelTargetPosY, "labelTargetPosY");
			this.labelTargetPosY.Name = "labelTargetPosY";
			// 
			// groupBoxInstanceName
			// 
			this.groupBoxInstanceName.Controls.Add(this.textBoxInstanceName);
			resources.ApplyResources(this.groupBoxInstanceName, "groupBoxInstanceName");
			this.groupBoxInstanceName.Name = "groupBoxInstanceName";
			this.groupBoxInstanceName.TabStop = false;
			// 
			// textBoxInstanceName
			// 
			resources.ApplyResources(this.textBoxInstanceName, "textBoxInstanceName");
			this.textBoxInstanceName.Name = "textBoxInstanceName";
			this.textBoxInstanceName.TextChanged += new System.EventHandler(this.textBoxInstanceName_TextChanged);
			// 
			// timerSlit
			// 
			this.timerSlit.Tick += new System.EventHandler(this.timerSlit_Tick);
			// 
			// FormImagerConfig
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.groupBoxInstanceName);
			this.Controls.Add(this.groupBoxTargetImager);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxSourceImager);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormImagerConfig";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormImagerConfig_Load);
			this.groupBoxSourceImager.ResumeLayout(false);
			this.groupBoxAutoRotate.ResumeLayout(false);
			this.groupBoxAutoRotate.PerformLayout();
			this.groupBoxZoom.ResumeLayout(false);
			this.groupBoxZoom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomTop)).EndInit();
			this.groupBoxRotate.ResumeLayout(false);
			this.groupBoxRotate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotateUserDef)).EndInit();
			this.groupBoxTargetImager.ResumeLayout(false);
			this.groupBoxTargetImager.PerformLayout();
			this.groupBoxAutoShift.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTargetPosX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTargetPosY)).EndInit();
			this.groupBoxInstanceName.ResumeLayout(false);
			this.groupBoxInstanceName.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private void FormImagerConfig_Load(object sender, EventArgs e)
		{
			// Only an imager whose master precedes it gets the shift group. Otherwise the group is
			// hidden, and its height is taken off both the enclosing group and the form so no gap
			// remains.
			if(MasterIndex < ImagerIndex)
			{
				labelSlitOffsetTo.Text = string.Format(labelSlitOffsetTo.Text, MasterInstanceName);
				FillSlitOffsetTo();
			}
			else
			{
				groupBoxTargetImager.Height -= groupBoxAutoShift.Height;
				Height -= groupBoxAutoShift.Height;
				groupBoxAutoShift.Visible = false;
			}

			FillDialog();
			// The timer is started only after FillDialog so ticks see a filled dialog.
			timerSlit.Enabled = true;
		}

		private void GeneralValue_Changed(object sender, EventArgs e)
		{
			Enabling();
		}

		private void numericUpDownRotateUserDef_ValueChanged(object sender, EventArgs e)
		{
			Enabling();
		}

		private void hScrollBarRotate_Scroll(object sender, ScrollEventArgs e)
		{
			// The bar runs opposite to the reported angle: a bar value of 30 is sent as -30.
			Decimal rotation = - hScrollBarRotate.Value;
			raise_OnUserRotation(ImagerIndex, rotation);
		}

		/// <summary>
		/// Releasing the thumb copies the bar into the numeric field. That field's ValueChanged
		/// runs Enabling, which writes the truncated value back. The bar's Maximum of 184 with
		/// LargeChange 5 caps the reachable value at 184 - 5 + 1 = 180, matching the field's range.
		/// </summary>
		private void hScrollBarRotate_MouseCaptureChanged(object sender, EventArgs e)
		{
			Decimal value = hScrollBarRotate.Value;
			numericUpDownRotateUserDef.Value = value;
		}

		/// <summary>
		/// The bar value is the left edge, and Enabling sizes the thumb to the crop width, so
		/// dragging slides a fixed-width window. For example, left 10, right 50 and Maximum 100
		/// scrolled to 70 give right 110. That is pulled back by 10 to left 60 and right 100,
		/// keeping the width at 40.
		/// </summary>
		private void hScrollBarZoomHorz_Scroll(object sender, ScrollEventArgs e)
		{
			Decimal left = hScrollBarZoomHorz.Value, oldLeftValue = numericUpDownZoomLeft.Value;

			if(left < numericUpDownZoomLeft.Minimum)
				left = numericUpDownZoomLeft.Minimum;

			Decimal DeltaLeft = left - oldLeftValue;

			Decimal right  = DeltaLeft + numericUpDownZoomRight.Value, oldRightValue = numericUpDownZoomRight.Value;

			if(right >= numericUpDownZoomRight.Maximum)
			{
				Decimal DeltaRight = right - numericUpDownZoomRight.Maximum;
				left  -= DeltaRight;
				right  = numericUpDownZoomRight.Maximum;
			}

			// Left is set while Enabling is held off, so only the following right assignment
			// triggers a single re-sync with both edges in place.
			DontEnable = true;
			numericUpDownZoomLeft.Value = left;
			DontEnable = false;
			numericUpDownZoomRight.Value = right;
		}

		/// <summary>
		/// This is the same sliding-window logic as the horizontal bar, applied to the top and
		/// bottom fields.
		/// </summary>
		private void hScrollBarZoomVert_Scroll(object sender, ScrollEventArgs e)
		{
			Decimal top = hScrollBarZoomVert.Value, oldTopValue = numericUpDownZoomTop.Value;

			if(top < numericUpDownZoomTop.Minimum)
				top = numericUpDownZoomTop.Minimum;

			Decimal DeltaTop = top - oldTopValue;

			Decimal bottom  = DeltaTop + numericUpDownZoomBottom.Value, oldBottomValue = numericUpDownZoomBottom.Value;

			if(bottom >= numericUpDownZoomBottom.Maximum)
			{
				Decimal DeltaBottom = bottom - numericUpDownZoomBottom.Maximum;
				top  -= DeltaBottom;
				bottom  = numericUpDownZoomBottom.Maximum;
			}

			DontEnable = true;
			numericUpDownZoomTop.Value = top;
			DontEnable = false;
			numericUpDownZoomBottom.Value = bottom;
		}

		protected void Enabling()
		{
			if(!DontEnable)
			{
				numericUpDownRotateUserDef.Enabled = radioButtonRotateUserDef.Checked;
				hScrollBarRotate.Enabled = radioButtonRotateUserDef.Checked;
				Decimal value = numericUpDownRotateUserDef.Value;
				// The decimal cast truncates toward zero, so 12.75 places the bar at 12.
				hScrollBarRotate.Value = (int) value;

				hScrollBarZoomHorz.Enabled = radioButtonZoomUserDef.Checked;
				Decimal left = numericUpDownZoomLeft.Value;
				hScrollBarZoomHorz.Value = (int)left;

				Decimal right = numericUpDownZoomRight.Value - left;
				// The thumb width equals the crop width, clamped at 0 when right does not exceed
				// left.
				hScrollBarZoomHorz.LargeChange = (int)Math.Max(right, 0);

				hScrollBarZoomVert.Enabled = radioButtonZoomUserDef.Checked;
				Decimal top = numericUpDownZoomTop.Value;
				hScrollBarZoomVert.Value = (int)top;

				Decimal bottom = numericUpDownZoomBottom.Value  - top;
				hScrollBarZoomVert.LargeChange = (int)Math.Max(bottom, 0);

				EarnDialog();
			}
		}


		/// <summary>
		/// The value is clamped into the control's range, and the result is true only when no
		/// clamping was needed. For example, 10050 on a Maximum of 10000 stores 10000 and returns
		/// false.
		/// </summary>
		protected bool SetNumericUpDown(NumericUpDown numericUpDown, Decimal Value)
		{
			if(Value < numericUpDown.Minimum)
			{
				numericUpDown.Value = numericUpDown.Minimum;
				return false;
			}
			else if(Value > numericUpDown.Maximum)
			{
				numericUpDown.Value = numericUpDown.Maximum;
				return false;
			}
			else
			{
				numericUpDown.Value = Value;
				return true;
			}
		}

		private void textBoxInstanceName_TextChanged(object sender, EventArgs e)
		{ }

		private void buttonSlitAdjustOffsetTo_Click(object sender, EventArgs e)
		{
			// If the imager and its master are further apart horizontally, for example (500, 0)
			// against (0, 10), the images sit side by side and the offset is added to Y. Otherwise
			// it is added to X.
			if(Math.Abs(ImgData.Location.X-MstData.Location.X) > Math.Abs(ImgData.Location.Y-MstData.Location.Y))
			{
				Decimal y = numericUpDownTargetPosY.Value+ SlitOffset;
				SetNumericUpDown(numericUpDownTargetPosY, y);
			}
			else
			{
				Decimal x = numericUpDownTargetPosX.Value + SlitOffset;
				SetNumericUpDown(numericUpDownTargetPosX, x);
			}
			// Setting a value fires ValueChanged only when it actually changes, so these calls
			// also refresh the dialog when clamping left the position unchanged.
			Enabling();
			FillSlitOffsetTo();
		}

		private void numericUpDownTargetPos_ValueChanged(object sender, EventArgs e)
		{
			Enabling();
			FillSlitOffsetTo();
		}
	}
}
