/*
 * Compares a camera's autonomous-mode settings, held in the fields acfg, Meas, Calc and the PIF
 * fields, against a local Config layout, and converts between the two forms in both directions.
 * CompareConfig clears DebugOutputList and then runs five checks. Each check adds rows to that
 * list marked "+" for a match, "-" for a mismatch or "~" for an accepted alternative, and ends its
 * section with a "---" row. CreateNewLayoutFromConfig builds a fresh Config from the stored device
 * values. WriteConfigToDevice writes a layout into acfg in place and hands acfg to the filter
 * graph. All three read the device fields, which must be assigned before the call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using System.Drawing;
using System.Resources;


namespace DordeLio
{
    public partial class Autonomous
    {

        #region Type Decleration

        /// <summary>
        /// One row of the comparison report. State holds "+", "-", "~" or the "---" section
        /// separator. Name holds the label with any area index filled in. Dev and Local hold the
        /// device value and the layout value as text.
        /// </summary>
        public class DebugOutput
        {
            public string State;
            public string Name;
            public string Dev;
            public string Local;
            /// <summary>
            /// Used for separator rows; it sets the three texts to empty strings so they are never
            /// null.
            /// </summary>
            public DebugOutput(string State)
            {
                this.State = State;
                this.Name = this.Dev = this.Local = "";
            }

            public DebugOutput(string State, string Name, string Dev, string Local)
            {
                this.State = State;
                this.Name = Name;
                this.Dev = Dev;
                this.Local = Local;
            }
        }

        #endregion Type Decleration

        #region Global Variables

        /// <summary>
        /// Filter graph used to send settings and to map video formats to and from indices. It also
        /// reports the IR source resolution, with 1 for secondary objects and 0 otherwise, and
        /// whether the new PIF type behavior applies.
        /// </summary>
        private TDordeLioFilterGraph ImagerFG;

        private System.Resources.ResourceManager rm;
        public event OnDebugTextEventHandler OnDebugText;
        /// <summary>
        /// Handler signature: the text to show and whether earlier text should be removed first.
        /// </summary>
        public delegate void OnDebugTextEventHandler(String str, bool DeleteOldText);

        /// <summary>
        /// The report filled by the compare methods in the order the checks run. CompareConfig
        /// clears it first, so it holds only the most recent comparison.
        /// </summary>
        public List<DebugOutput> DebugOutputList;

        /// <summary>
        /// Device-side autonomous settings. The compare code reads them, the layout builder copies
        /// from them, and WriteConfigToDevice overwrites them from a layout before sending. The
        /// last two dereference it without a null check.
        /// </summary>
        private AutonomousConfig acfg;
        /// <summary>
        /// Device measuring objects in device order. Element k is paired with the k-th layout
        /// object flagged IsAutonomous. When null, the area comparison passes without rows.
        /// </summary>
        private ConfigConf.MeasuringObject[] Meas;
        /// <summary>
        /// Device calculated objects, paired the same way with the layout's autonomous calculated
        /// objects. When null, their comparison passes without rows.
        /// </summary>
        private ConfigConf.CalculatedObject[] Calc;

        public ValueType pifcfg;
        /// <summary>
        /// Checked against the layout PIF type. pifDeviceCount is checked only when either side is
        /// Stackable, and PIFSerialParams only when it is non-null and either side is Digital.
        /// </summary>
        public PifType pifType;
        public byte pifDeviceCount;
        public PifSerialParameters PIFSerialParams;

        #endregion Global Variables

        #region Public Methods

        /// <summary>
        /// Only the filter graph, the resource manager and an empty report list are set here. The
        /// device-side fields stay at their defaults until assigned.
        /// </summary>
        public Autonomous(TDordeLioFilterGraph ImagerFG, System.Resources.ResourceManager rm)
        {
            this.ImagerFG = ImagerFG;
            this.rm = rm;
            DebugOutputList = new List<DebugOutput>();
        }

        /// <summary>
        /// Puts the layout into the camera settings read before, then sends them to the device.
        /// </summary>
        public void WriteConfigToDevice(Config Conf)
        {
            // acfg must be updated first so that the call below sends the layout's values. acfg
            // fields the mapping does not write keep their earlier values, for example the video
            // format index, and the TReference details when the reference source is off.
            AutonomousLayoutIntoConfig(Conf);
            ImagerFG.SetAutonomousSettings(acfg);
        }

        
        /// <summary>
        /// Returns true only when all five checks pass. Each check runs in its own statement before
        /// the results are combined, so every section's rows are logged even after an earlier
        /// section fails.
        /// </summary>
        public bool CompareConfig(Config Conf, ConfigCali.Config Cali, EffectiveValues Effective, PIFSlope[] PIFoutSlope) {
            bool retval;
            DebugOutputList.Clear();
            bool kPIF, kEff, kSet, kMeas, kCalc;
            kPIF = CompareAutonomousPIFType(Conf);
            kEff = CompareAutonomousPIFConfig(Conf, PIFoutSlope);
            kSet = CompareAutonomousConfig(Conf, Cali, Effective);
            kMeas = CompareAutonomousMeasureAreas(Conf);
            kCalc = CompareAutonomousCalculatedAreas(Conf);
            if (kPIF && kEff && kSet && kMeas && kCalc) {
                retval = true;
            } else {
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Starts from Config(false), fills it from the device fields, then clears any object index
        /// that points past the new measuring list. Meas and Calc must be non-null, because their
        /// Length is read without a check.
        /// </summary>
        public Config CreateNewLayoutFromConfig(ConfigCali.Config Cali)
        {
            Config Conf = new Config(false);
            AutonomousPIFTypeIntoLayout(Conf);
            AutonomousPIFConfigIntoLayout(Conf);
            AutonomousConfigIntoLayout(Conf);
            AutonomousMeasuringObjectsIntoLayout(Conf);
            AutonomousCalculatedObjectIntoLayout(Conf);

            // The index checks run after the objects are copied, because LenMeas is the device's
            // area count. Example: with 3 areas, a TRef.MeasuringObject of 5 becomes -1 and a
            // value of 2 stays 2. Values already negative pass unchanged.
            int LenMeas = Conf.Measuring.Objects.Length;
            if (Conf.Settings.TRef.MeasuringObject >= LenMeas)
                Conf.Settings.TRef.MeasuringObject = -1;
            if (Conf.Measuring.StandardMeasuringObject >= LenMeas)
                Conf.Measuring.StandardMeasuringObject = -1;
            if (Conf.Measuring.HotSpotObject >= LenMeas)
                Conf.Measuring.HotSpotObject = -1;
            if (Conf.Measuring.ColdSpotObject >= LenMeas)
                Conf.Measuring.ColdSpotObject = -1;
            if (Conf.Histogram.MObj >= LenMeas)
                Conf.Histogram.MObj = -1;

            // Without calibration data, CurrentOptics keeps whatever Config(false) gave it. The
            // next line still reads its Fov and Id, and always sets radial distortion correction
            // to Off.
            if (Cali != null)
                Conf.Settings.CurrentOptics = Cali.GetOptics(Conf.Settings.nOptics);
            Conf.Settings.Set_RadialDistortionMode(Conf.Settings.CurrentOptics.Fov, Conf.Settings.CurrentOptics.Id, RadDistCorrMode.Off);
            return Conf;
        }

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Returns true and adds no rows when the filter graph does not use the new PIF type
        /// behavior.
        /// </summary>
        private bool CompareAutonomousPIFType(Config Conf)
        {
            if (!ImagerFG.IsNewPifTypeBehavior)
                return true;

            bool k = true;
            PIFSection PIF = Conf.Settings.PIF;
            // The call sits before "&& k" so it always runs and logs its row, even when an earlier
            // check already failed. The same ordering is used throughout this file.
            k = CompareAutonomousParameter(this.pifType, PIF.PifType, " PifType") && k;
            // The count is checked when either side is Stackable. A type mismatch between
            // Stackable and another type therefore also produces a device count row.
            if ((this.pifType == PifType.Stackable) || (PIF.PifType == PifType.Stackable))
            {
                k = CompareAutonomousParameter(this.pifDeviceCount, PIF.PifDeviceCount, " Pif device count") && k;
            }

            if (this.PIFSerialParams != null)
            {
                if ((this.pifType == PifType.Digital) || (PIF.PifType == PifType.Digital))
                {
                    // The device's serial parameters are compared with the layout's Digital PIF
                    // section: bus address, baud rate and terminator.
                    PifSerialParameters Dev = Conf.Settings.PIF.Digital;
                    k = CompareAutonomousParameter(this.PIFSerialParams.BusAddress, Dev.BusAddress, " Digital Pif bus address") && k;
                    k = CompareAutonomousParameter(this.PIFSerialParams.Baudrate, Dev.Baudrate, " Digital Pif baudrate") && k;
                    k = CompareAutonomousParameter(this.PIFSerialParams.Terminator, Dev.Terminator, " Digital Pif terminator") && k;
                }
            }
            return k;
        }


        /// <summary>
        /// Checks acfg against the layout settings and, when given, against the calibration and
        /// effective values. A missing acfg gives a single "-" row and false, with no separator
        /// row.
        /// </summary>
        private bool CompareAutonomousConfig(Config Conf, ConfigCali.Config Cali, EffectiveValues Effective) {
            bool kIntegrity = true;

            if (this.acfg == null) {
                DebugOutputList.Add(new DebugOutput("-", "Autonomous config missing", "", ""));
                return false;
            }

            PIFinSection PIFin = Conf.Settings.PIF.In;
            bool haveEmiss, haveAmb, haveRef;
            haveEmiss = haveAmb = haveRef = false;
            // Each PIF input channel's mode selects the slope to check, and channels in any other
            // mode are ignored. Calc() runs on the layout slope before its Factor and Offset are
            // read.
            for (int i = 0; i < PIFin.Channel.Length; i++) {
                switch (PIFin.Channel[i].Mode) {
                    case ConfigConf.PifInMode.Emissivity:
                        PIFin.EmissSlope.Calc();
                        // The pass or fail result uses truncated integers: the factor to
                        // thousandths and the offset to whole units. Example: factors 0.9994 and
                        // 0.9991 both give 999, and offsets 2.7 and 2.2 both give 2, so they pass.
                        // The logging calls below compare exactly and their results are not used,
                        // so a "-" row can appear while this check still passes.
                        kIntegrity = ((int)(acfg.Emissivity.SlopeFactor * 1000.0) == (int)(PIFin.EmissSlope.Factor * 1000.0)) && kIntegrity;
                        kIntegrity = ((int)acfg.Emissivity.SlopeOffset == (int)PIFin.EmissSlope.Offset) && kIntegrity;
                        CompareAutonomousParameter(acfg.Emissivity.SlopeFactor, PIFin.EmissSlope.Factor, "  Emissivity.Slope.Factor");
                        CompareAutonomousParameter(acfg.Emissivity.SlopeOffset, PIFin.EmissSlope.Offset, "  Emissivity.Slope.Offset");
                        haveEmiss = true;
                        break;
                    case ConfigConf.PifInMode.TAmb:
                        PIFin.TAmbSlope.Calc();
                        kIntegrity = ((int)(acfg.TAmbient.SlopeFactor * 1000.0) == (int)(PIFin.TAmbSlope.Factor * 1000.0)) && kIntegrity;
                        kIntegrity = ((int)acfg.TAmbient.SlopeOffset == (int)PIFin.TAmbSlope.Offset) && kIntegrity;
                        CompareAutonomousParameter(acfg.TAmbient.SlopeFactor, PIFin.TAmbSlope.Factor, "  TAmbient.Slope.Factor");
                        CompareAutonomousParameter(acfg.TAmbient.SlopeOffset, PIFin.TAmbSlope.Offset, "  TAmbient.Slope.Offset");
                        haveAmb = true;
                        break;
                    case ConfigConf.PifInMode.TRef:
                        PIFin.TRefSlope.Calc();
                        kIntegrity = ((int)(acfg.TReference.SlopeFactor * 1000.0) == (int)(PIFin.TRefSlope.Factor * 1000.0)) && kIntegrity;
                        kIntegrity = ((int)acfg.TReference.SlopeOffset == (int)PIFin.TRefSlope.Offset) && kIntegrity;
                        CompareAutonomousParameter(acfg.TReference.SlopeFactor, PIFin.TRefSlope.Factor, "  TReference.Slope.Factor");
                        CompareAutonomousParameter(acfg.TReference.SlopeOffset, PIFin.TRefSlope.Offset, "  TReference.Slope.Offset");
                        haveRef = true;
                        break;
                }
            }
            // The expected emissivity source is 1 when a PIF channel drives it and 0 for a fixed
            // value. This matches the codes that AutonomousLayoutIntoConfig writes.
            int EmissivityMode;
            if (haveEmiss) {
                EmissivityMode = 1;
            } else {
                EmissivityMode = 0;
            }
            kIntegrity = CompareAutonomousParameter(acfg.Emissivity.Source, (byte)EmissivityMode, "  Emissivity.Source") && kIntegrity;
            // The fixed value is compared, rounded to 3 decimals, whenever the device's own source
            // is 0, even if the expected source was 1.
            if (acfg.Emissivity.Source == 0) {
                kIntegrity = CompareAutonomousParameter(Math.Round(acfg.Emissivity.FixedValue, 3), Math.Round(Conf.Settings.Emissivity, 3), "  Emissivity.FixedValue") && kIntegrity;
            }
            // Transmissivity is always expected to come from a fixed value, so its device source
            // must be 0.
            kIntegrity = CompareAutonomousParameter(acfg.Transmissivity.Source, (byte)0, "  Transmissivity.Source") && kIntegrity;
            if (acfg.Transmissivity.Source == 0)
                kIntegrity = CompareAutonomousParameter(Math.Round(acfg.Transmissivity.FixedValue, 3), Math.Round(Conf.Settings.Transmissivity, 3), "  Transmissivity.FixedValue") && kIntegrity;

            int TAmbMode;
            if (haveAmb) {
                TAmbMode = 1;
            } else {
                // Ambient temperature expects 1 from a PIF channel, otherwise 0 when the layout
                // uses a fixed value and 2 when it does not. The fixed value is compared only when
                // both sides agree on a fixed ambient.
                TAmbMode = Conf.Settings.UseFixedTAmb ? 0 : 2;
            }
            kIntegrity = CompareAutonomousParameter(acfg.TAmbient.Source, (byte)TAmbMode, "  TAmbient.Source") && kIntegrity;
            if (acfg.TAmbient.Source == 0 && Conf.Settings.UseFixedTAmb == true)
                kIntegrity = CompareAutonomousParameter(Math.Round(acfg.TAmbient.FixedValue, 3), Math.Round(Conf.Settings.FixedTAmb, 3), "  TAmbient.FixedValue") && kIntegrity;

            int TReferenceMode;
            if (haveRef) {
                TReferenceMode = 1;
            } else {
                // Reference temperature expects 1 from a PIF channel, otherwise 2 for a layout
                // fixed value and 0 for anything else. These are the Off/PIF/FixedValue codes used
                // when writing to the device.
                TReferenceMode = Conf.Settings.TRef.Source == ConfigConf.TReferenceSource.FixedValue ? 2 : 0;
            }
            kIntegrity = CompareAutonomousParameter(acfg.TReference.Source, (byte)TReferenceMode, "  TReference.Source") && kIntegrity;
            if (acfg.TReference.Source == 2 && Conf.Settings.TRef.Source == ConfigConf.TReferenceSource.FixedValue)
                kIntegrity = CompareAutonomousParameter(Math.Round(acfg.TReference.FixedValue, 3), Math.Round(Conf.Settings.TRef.FixedValue, 3), "  TReference.FixedValue") && kIntegrity;

            AutonomousConfig cfg = this.acfg;
            // The area index, fitting mode and consider flag are checked only when the device's
            // reference source is not 0. In the default unchecked context, a layout measuring
            // object of -1 casts to byte 255.
            if (cfg.TReference.Source != 0) {
                kIntegrity = CompareAutonomousParameter(cfg.TReferenceMeasureAreaIndex, (byte)Conf.Settings.TRef.MeasuringObject, "  TReference.AreaIndex") && kIntegrity;
                kIntegrity = CompareAutonomousParameter(this.acfg.TReferenceFittingMode, (byte)Conf.Settings.TRef.FitMode, "  TReference.FittingMode") && kIntegrity;
                kIntegrity = CompareAutonomousParameter(this.acfg.TReferenceConsiderFlag, Conf.Settings.TRef.ConsiderFlag, "  TReference.ConsiderFlag") && kIntegrity;
            }

            ConfigConf.FlagAutomatic FlagAutomatic = Conf.Settings.AutoFlag;
            kIntegrity = CompareAutonomousParameter(this.acfg.FlagAutomatic_Enable, FlagAutomatic.Enable, "FlagAutomatic.Enable") && kIntegrity;
            int Min;
            // The device uses 0 for an unused interval, so an interval whose Use flag is off is
            // expected as 0. Example: UseMinInterval false with MinInterval 30 expects 0.
            if (FlagAutomatic.UseMinInterval)
                Min = FlagAutomatic.MinInterval;
            else
                Min = 0;
            kIntegrity = CompareAutonomousParameter(this.acfg.FlagAutomatic_MinInterval, Min, "FlagAutomatic.MinInterval") && kIntegrity;
            int Max;
            if (FlagAutomatic.UseMaxInterval)
                Max = FlagAutomatic.MaxInterval;
            else
                Max = 0;
            kIntegrity = CompareAutonomousParameter(this.acfg.FlagAutomatic_MaxInterval, Max, "FlagAutomatic.MaxInterval") && kIntegrity;

            // Optics and temperature range are checked only when both calibration and effective
            // values are supplied.
            if ((Cali != null) && (Effective != null)) {
                ConfigCali.OpticsDef[] Optics = Cali.Temperature.Optics;
                sbyte nOptics = Effective.nOptics;
                int LastOptics = Optics.Length - 1;
                // The effective optics number is clamped to the last calibration optics entry, and
                // results of 0 or below become 0. Example with 4 optics (last index 3): 5 becomes
                // 3, 2 stays 2, and -1 becomes 0.
                int ClampedOptics = (nOptics < LastOptics) ? nOptics : LastOptics;
                int OpticsIndex = (ClampedOptics > 0) ? ((nOptics < LastOptics) ? nOptics : LastOptics) : 0;
                kIntegrity = CompareAutonomousParameter(this.acfg.OpticsIndex, (byte)OpticsIndex, "OpticsIndex") && kIntegrity;

                cfg = this.acfg;
                // The temperature range is looked up under the device's OpticsIndex, not the
                // expected one. If that index falls outside the calibration list, the check fails
                // without adding a row.
                byte OpticsIndex2 = cfg.OpticsIndex;
                if (OpticsIndex2 < Optics.Length) {
                    int LastTempRange = Optics[OpticsIndex2].TempRanges.Length - 1;
                    sbyte nTempRange = Effective.nTempRange;
                    // The same clamp is applied to the effective temperature range against the
                    // last range of the chosen optics.
                    int ClampedTempRange = (nTempRange < LastTempRange) ? nTempRange : LastTempRange;
                    int temprange_index = (((ClampedTempRange > 0) ? ((nTempRange < LastTempRange) ? nTempRange : LastTempRange) : 0));
                    kIntegrity = CompareAutonomousParameter(cfg.TemprangeIndex, (byte)temprange_index, "TemprangeIndex") && kIntegrity;
                } else {
                    kIntegrity = false && kIntegrity;
                }
            }

            // The layout's video format is turned into the filter graph's index before being
            // compared with the device's byte.
            byte VideoFormatIndex = (byte)ImagerFG.GetVideoFormatIndex(Conf.Settings.Videoformat);
            kIntegrity = CompareAutonomousParameter(this.acfg.VideoFormatIndex, VideoFormatIndex, "VideoFormatIndex") && kIntegrity;

            DebugOutputList.Add(new DebugOutput("---"));
            return kIntegrity;
        }


        /// <summary>
        /// Compares the device's areas with the layout's autonomous areas. It first compares their
        /// counts, then pairs them in order and checks mode, shape, alarms, distribution limits and
        /// alternative emissivity for each pair.
        /// </summary>
        private bool CompareAutonomousMeasureAreas(Config Conf)
        {
            bool kIntegrity = true;
            Bitmap MatrixBitmap = null;
            if (this.Meas == null)
                return true;

            int DevLen = this.Meas.Length, LocLen = 0;

            for (int i = 0; i < Conf.Measuring.Objects.Length; i++)
            {
                if (Conf.Measuring.Objects[i].IsAutonomous)
                    LocLen++;
            }

            int LCount;
            int DCount;

            // A count mismatch is logged but does not stop the pairing below, which covers the
            // shorter of the two sequences.
            kIntegrity = CompareAutonomousParameter(DevLen, LocLen, "Number of mesure areas") && kIntegrity;


            // LocalMeasObj stays index-aligned with Conf.Measuring.Objects, including
            // non-autonomous entries, because a Super area is later converted using the whole
            // array. Polygon, ellipse and matrix copies get the full IR frame as their rectangle
            // and are rasterized into a matrix for pixel comparison. MatrixBitmap is reused across
            // these calls by ref.
            ConfigConf.MeasuringObject[] LocalMeasObj = new ConfigConf.MeasuringObject[Conf.Measuring.Objects.Length];
            for (int i = 0; i < Conf.Measuring.Objects.Length; i++)
            {
                ConfigConf.MeasuringObject SourceObj = Conf.Measuring.Objects[i];
                LocalMeasObj[i] = new ConfigConf.MeasuringObject(SourceObj);
                Size ObjRes = ImagerFG.get_SourceResolutionIR((SourceObj.SecondaryObject) ? 1 : 0);
                ConfigFile.Rect FullRect = new ConfigFile.Rect(new Point(0, 0), ObjRes);
                ConfigConf.MeasuringObject CopyObj = LocalMeasObj[i];
                if ((CopyObj.Mode == ConfigConf.MeasureMode.Polygon) || (CopyObj.Mode == ConfigConf.MeasureMode.Ellipse) || (CopyObj.Mode == ConfigConf.MeasureMode.Matrix))
                {
                    CopyObj.MRect = FullRect;
                    CopyObj.PolygonToMatrix(null, FullRect, ref MatrixBitmap);
                }
            }

            DCount = LCount = 0;
            // Stops once every device area is paired or the layout list ends. DCount equals the
            // layout index i and labels the rows. Example: layout objects 0, 2 and 4 are
            // autonomous and the device has 2 areas, so pairs (0,0) and (1,2) are checked as
            // Area[0] and Area[2].
            for (int i = 0; i < Conf.Measuring.Objects.Length && LCount < DevLen; i++)
            {
                if (Conf.Measuring.Objects[i].IsAutonomous)
                {
                    ConfigConf.MeasuringObject DevMeasObj = this.Meas[LCount];
                    ConfigConf.MeasuringObject LocMeasObj = Conf.Measuring.Objects[i];


                    // Free-form shapes count as Matrix on both sides before the modes are
                    // compared.
                    ConfigConf.MeasureMode DevMode = DevMeasObj.IsFreeFormShape ? ConfigConf.MeasureMode.Matrix : DevMeasObj.Mode;
                    ConfigConf.MeasureMode LocMode = LocMeasObj.IsFreeFormShape ? ConfigConf.MeasureMode.Matrix : LocMeasObj.Mode;

                    // A device point of N×N pixels is accepted for a layout UserRect that is
                    // exactly N wide and N high. Example: Point3x3 against a 3×3 UserRect makes
                    // DevMode equal LocMode, so the mode row shows "~" and passes.
                    if (DevMeasObj.IsMeasurePoint && (LocMeasObj.Mode == ConfigConf.MeasureMode.UserRect))
                    {
                        int DevSize = 0;
                        switch (DevMeasObj.Mode)
                        {
                            case ConfigConf.MeasureMode.Point1x1: DevSize = 1; break;
                            case ConfigConf.MeasureMode.Point2x2: DevSize = 2; break;
                            case ConfigConf.MeasureMode.Point3x3: DevSize = 3; break;
                            case ConfigConf.MeasureMode.Point5x5: DevSize = 5; break;
                        }

                        if (LocMeasObj.MRect.Width == DevSize && LocMeasObj.MRect.Height == DevSize)
                        {
                            DevMode = LocMeasObj.Mode;
                        }

                    }


                    bool DevLocMeasModeEqual = (DevMode == LocMode);

                    // The raw modes are logged, while the normalized equality is passed in as the
                    // alternative that can still make the row pass.
                    DevLocMeasModeEqual = CompareAutonomousParameter(DevMeasObj.Mode, LocMeasObj.Mode, DevLocMeasModeEqual, "Area[{0}].Mode", DCount);
                    kIntegrity = DevLocMeasModeEqual && kIntegrity;

                    // For a layout point, only the position is checked, not the size.
                    if (LocMeasObj.IsMeasurePoint)
                    {
                        Point LocAreaPos = LocMeasObj.MRect.location;
                        Point DevAreaPos = DevMeasObj.MRect.location;
                        kIntegrity = CompareAutonomousParameter(DevAreaPos, LocAreaPos, "Area[{0}].Position", DCount) && kIntegrity;
                       
                    }
                    else
                    {
                        // The device's mode decides which shape comparison applies.
                        switch (DevMeasObj.Mode)
                        {
                            case ConfigConf.MeasureMode.Matrix:
                                {
                                    // From here the rasterized copy is used instead of the layout
                                    // object. A Super area is first turned into a matrix built
                                    // from the other copies over the full source frame.
                                    Size SrcRes = ImagerFG.get_SourceResolutionIR((LocMeasObj.SecondaryObject) ? 1 : 0);
                                    LocMeasObj = LocalMeasObj[i];
                                    if (LocMeasObj.Mode == ConfigConf.MeasureMode.Super)
                                    {
                                        LocMeasObj.SuperAreaToMatrix(LocalMeasObj, null, new ConfigFile.Rect(new Point(0, 0), SrcRes));
                                    }


                                    // Short-circuiting means that when either matrix is null the
                                    // length row is not logged and the check fails.
                                    kIntegrity = (DevMeasObj.Matrix != null) && (LocMeasObj.Matrix != null) && CompareAutonomousParameter(DevMeasObj.Matrix.Length, LocMeasObj.Matrix.Length, "Area[{0}].Matrix Length", DCount) && kIntegrity;
                                    bool MatrixLenEqual = (DevMeasObj.Matrix != null) && (LocMeasObj.Matrix != null) && (DevMeasObj.Matrix.Length == LocMeasObj.Matrix.Length);

                                    bool kMatrixEqual = MatrixLenEqual;
                                    int MatrixErrCount = 0;
                                    int DevMatrixCount = 0;int LocMatrixCount = 0;

                                    // The pixel loop walks the source resolution rather than the
                                    // matrix bounds. It relies on both matrices having that size,
                                    // and only runs when their lengths match. It counts differing
                                    // pixels and the set pixels on each side.
                                    if (MatrixLenEqual)
                                    {
                                        for (int j = 0; j < SrcRes.Height; j++)
                                        {
                                            for (int k = 0; k < SrcRes.Width; k++)
                                            {
                                                if (DevMeasObj.Matrix[j, k] != LocMeasObj.Matrix[j, k])
                                                {
                                                    kMatrixEqual = false;
                                                    MatrixErrCount++;
                                                }
                                                if (DevMeasObj.Matrix[j, k])
                                                    DevMatrixCount++;
                                                if (LocMeasObj.Matrix[j, k])
                                                    LocMatrixCount++;
                                            }
                                        }
                                    }

                                    // The set-pixel counts are logged even when the matrices could
                                    // not be compared, in which case both counts are 0.
                                    kIntegrity = CompareAutonomousParameter(DevMatrixCount, LocMatrixCount, "Area[{0}].Matrices Pixels", DCount) && kIntegrity;
                                    if (kMatrixEqual)
                                    {
                                        DebugOutputList.Add(new DebugOutput("+", string.Format("Area[{0}].Matrices match", DCount), "", ""));
                                    }
                                    else
                                    {
                                        DebugOutputList.Add(new DebugOutput("-", string.Format("Area[{0}].Matrices dont match {1}", DCount, MatrixErrCount), "", ""));
                                    }

                                    kIntegrity = kMatrixEqual && kIntegrity;

                                    break;
                                }

                            case ConfigConf.MeasureMode.Polygon:
                                {
                                    // Both point sets must be non-null and equal under ==.
                                    bool kPolyEqual = (DevMeasObj.MPoly != null) && (LocMeasObj.MPoly != null) && (DevMeasObj.MPoly == LocMeasObj.MPoly);

                                    if (kPolyEqual) {
                                        DebugOutputList.Add(new DebugOutput("+", string.Format("Area[{0}].PolygonePoints match", DCount), "", ""));
                                    } else {
                                        DebugOutputList.Add(new DebugOutput("-", string.Format("Area[{0}].PolygonePoints dont match", DCount), "", ""));
                                    }

                                    kIntegrity = kPolyEqual && kIntegrity;

                                    break;
                                }

                            default: 
                                {
                                    // Every other shape compares the complete rectangle, position
                                    // and size.
                                    Rectangle LocAreaPos = LocMeasObj.MRect.rect;
                                    Rectangle DevAreaPos = DevMeasObj.MRect.rect;
                                    kIntegrity = CompareAutonomousParameter(DevAreaPos, LocAreaPos, "Area[{0}].MRect", DCount) && kIntegrity;

                                    break;
                                }
                        }
                    }

                    kIntegrity = CompareAutonomousParameter(DevMeasObj.Mode2, LocMeasObj.Mode2, "Area[{0}].Mode2", DCount) && kIntegrity;
                    kIntegrity = CompareAutonomousParameter(DevMeasObj.Alarms.TempAlarmLo, LocMeasObj.Alarms.TempAlarmLo, "Area[{0}].LoAlarm", DCount) && kIntegrity;
                    kIntegrity = CompareAutonomousParameter(DevMeasObj.Alarms.TempAlarmHi, LocMeasObj.Alarms.TempAlarmHi, "Area[{0}].HiAlarm", DCount) && kIntegrity;
                    kIntegrity = CompareAutonomousParameter(DevMeasObj.Alarms.PIFAOChannels, LocMeasObj.Alarms.PIFAOChannels, "Area[{0}].PIFAOCh's", DCount) && kIntegrity;
                    kIntegrity = CompareAutonomousParameter(DevMeasObj.Alarms.PIFDOChannels, LocMeasObj.Alarms.PIFDOChannels, "Area[{0}].PIFDOCh's", DCount) && kIntegrity;
                    // The distribution limits are compared only when the device's Mode2 is Distr.
                    if (DevMeasObj.Mode2 == ConfigConf.MeasureMode2.Distr)
                    {
                        kIntegrity = CompareAutonomousParameter(DevMeasObj.DistrMin, LocMeasObj.DistrMin, "Area[{0}].DistrMin", DCount) && kIntegrity;
                        kIntegrity = CompareAutonomousParameter(DevMeasObj.DistrMax, LocMeasObj.DistrMax, "Area[{0}].DistrMax", DCount) && kIntegrity;
                    }

                    kIntegrity = CompareAutonomousParameter(DevMeasObj.UseAltEmissivity, LocMeasObj.UseAltEmissivity, "Area[{0}].UseAltEmissivity", DCount) && kIntegrity;
                    // The alternative emissivity is compared, rounded to 3 decimals, only when the
                    // device uses it.
                    if (DevMeasObj.UseAltEmissivity)
                        kIntegrity = CompareAutonomousParameter(Math.Round(DevMeasObj.AltEmissivity, 3), Math.Round(LocMeasObj.AltEmissivity, 3), "Area[{0}].AltEmissivity", DCount) && kIntegrity;

                    LCount++;
                }
                // DCount becomes i + 1 here. The break fires at the same point as the loop's own
                // bound.
                if (++DCount >= Conf.Measuring.Objects.Length)
                    break;
            }

            DebugOutputList.Add(new DebugOutput("---"));
            return kIntegrity;
        }

        /// <summary>
        /// Uses the same count check and ordered pairing as the area comparison, for the calculated
        /// objects. The non-short-circuit &amp; still logs every row, because each call is the left
        /// operand.
        /// </summary>
        private bool CompareAutonomousCalculatedAreas(Config Conf) {
            bool kIntegrity = true;
            if (this.Calc == null)
                return true;

            int RecvLen = this.Calc.Length;
            int LocLen = 0;

            // Layout operands below CondObjOffs index measuring objects. Larger values encode
            // calculated object k as CondObjOffs + 1 + k.
            int CondObjOffs = Conf.get_CondMeasObjLen(2);

            for (int i = 0; i < Conf.Measuring.CalcObjects.Length; i++)
            {
                if (Conf.Measuring.CalcObjects[i].IsAutonomous)
                    LocLen++;
            }

            kIntegrity = CompareAutonomousParameter(RecvLen, LocLen, "Number of calculated objects") && kIntegrity;

            int LCount;
            int DCount;

            DCount = LCount = 0;

            for (int i = 0; i < Conf.Measuring.CalcObjects.Length && LCount < RecvLen; i++)
            {
                if (Conf.Measuring.CalcObjects[i].IsAutonomous)
                {
                    ConfigConf.CalculatedObject DevCalcObj = this.Calc[LCount];
                    ConfigConf.CalculatedObject LocCalcObj = Conf.Measuring.CalcObjects[i];
                    kIntegrity = CompareAutonomousParameter(DevCalcObj.Mode2, LocCalcObj.Mode2, "Calc.Obj[{0}].Mode2", DCount) &  kIntegrity;
                    kIntegrity = CompareAutonomousParameter(DevCalcObj.Alarms.TempAlarmLo, LocCalcObj.Alarms.TempAlarmLo, "Calc.Obj[{0}].LoAlarm", DCount) & kIntegrity;
                    kIntegrity = CompareAutonomousParameter(DevCalcObj.Alarms.TempAlarmHi, LocCalcObj.Alarms.TempAlarmHi, "Calc.Obj[{0}].HiAlarm", DCount) & kIntegrity;
                    kIntegrity = CompareAutonomousParameter(DevCalcObj.Alarms.PIFAOChannels, LocCalcObj.Alarms.PIFAOChannels, "Calc.Obj[{0}].PIFAOCh's", DCount) & kIntegrity;
                    kIntegrity = CompareAutonomousParameter(DevCalcObj.Alarms.PIFDOChannels, LocCalcObj.Alarms.PIFDOChannels, "Calc.Obj[{0}].PIFDOCh's", DCount) & kIntegrity;
                    kIntegrity = CompareAutonomousParameter(DevCalcObj.Operation, LocCalcObj.Operation, "Calc.Obj[{0}].Operation", DCount) & kIntegrity;

                    int CondMeasObjLenLocal;
                    if (LocCalcObj.Operands != null)
                        CondMeasObjLenLocal = LocCalcObj.Operands.Length;
                    else CondMeasObjLenLocal = 0;

                    int CondMeasObjLenDev;
                    if (DevCalcObj.Operands != null)
                        CondMeasObjLenDev = DevCalcObj.Operands.Length;
                    else CondMeasObjLenDev = 0;


                    // Operands are compared element by element only when both sides have the same
                    // number of them. A null operand array counts as 0.
                    bool kCalcObj = CompareAutonomousParameter(CondMeasObjLenDev, CondMeasObjLenLocal, "Calc.Obj[{0}].Operands Count", DCount);
                    kIntegrity = kCalcObj && kIntegrity;

                    if (kCalcObj)
                    {
                        for (int j = 0; j < CondMeasObjLenDev; j++)
                        {
                            // DevOperand is the layout operand translated into the device's
                            // numbering. Example with CondObjOffs 10: operand 4 becomes
                            // Objects[4].AutonomousAreaIndex, and operand 12 becomes
                            // CalcObjects[1].AutonomousAreaIndex + 1. An operand of exactly 10
                            // maps to -1, which is out of range, and so stays -1.
                            short DevOperand = LocCalcObj.Operands[j];
                            if (DevOperand < CondObjOffs)
                            {
                                DevOperand = Conf.Measuring.Objects[DevOperand].AutonomousAreaIndex;
                            }
                            else
                            {
                                DevOperand = (short)(DevOperand - CondObjOffs - 1);
                                if ((DevOperand >= 0) && (DevOperand < Conf.Measuring.CalcObjects.Length))
                                {
                                    DevOperand = (short)(Conf.Measuring.CalcObjects[DevOperand].AutonomousAreaIndex + 1);
                                }
                            }

                            kIntegrity = CompareAutonomousParameter(DevCalcObj.Operands[j], DevOperand, "Calc.Obj[{0}].Operand[" + j + "]", DCount) & kIntegrity;

                        }

                    }

                    // CParamLenDev counts the layout's Params and CParamLenRecv counts the
                    // device's. A null array counts as 0.
                    float[] Localparams = LocCalcObj.Params;

                    int CParamLenDev;
                    if (Localparams != null)
                        CParamLenDev = Localparams.Length;
                    else CParamLenDev = 0;

                    float[] Devparams = DevCalcObj.Params;

                    int CParamLenRecv;
                    if (Devparams != null)
                        CParamLenRecv = Devparams.Length;
                    else CParamLenRecv = 0;


                    bool kParam = CompareAutonomousParameter(CParamLenRecv, CParamLenDev, "Calc.Obj[{0}].Params Count", DCount);
                    kIntegrity = kParam && kIntegrity;

                    // The values are compared exactly, one by one, only when the counts match.
                    if (kParam)
                    {
                        for (int j = 0; j < CParamLenRecv; j++)
                        {
                            kIntegrity = CompareAutonomousParameter(DevCalcObj.Params[j], LocCalcObj.Params[j], "Calc.Obj[{0}].Params[" + j + "]", DCount) && kIntegrity;
                        }
                    }

                    // Options follow the same rule: the layout count goes in COptLenDev, the
                    // device count in COptLenRecv, and values are compared only when the counts
                    // match.
                    bool[] Locoptions = LocCalcObj.Options;

                    int COptLenDev;
                    if (Locoptions != null)
                        COptLenDev = Locoptions.Length;
                    else COptLenDev = 0;

                    bool[] Devoptions = DevCalcObj.Options;
                    int COptLenRecv;
                    if (Devoptions != null)
                        COptLenRecv = Devoptions.Length;
                    else COptLenRecv = 0;

                    bool kOptions = CompareAutonomousParameter(COptLenRecv, COptLenDev, "Calc.Obj[{0}].Options Count", DCount);
                    kIntegrity = kOptions && kIntegrity;
                    if (kOptions)
                    {
                        for (int j = 0; j < COptLenRecv; j++)
                            kIntegrity = CompareAutonomousParameter(DevCalcObj.Options[j], LocCalcObj.Options[j], "Calc.Obj[{0}].Options[" + j + "]", DCount) && kIntegrity;
                    }

                    LCount++;
                }
                if (++DCount >= Conf.Measuring.CalcObjects.Length)
                    break;
            }

            DebugOutputList.Add(new DebugOutput("---"));
            return kIntegrity;
        }


        #region CompareAutonomousParameter Helper Methods

        /// <summary>
        /// A mismatch still passes, marked "~", when Alternative is true. The caller uses this for
        /// modes that differ but describe the same area.
        /// </summary>
        private bool CompareAutonomousParameter(ConfigConf.MeasureMode Dev, ConfigConf.MeasureMode Local, bool Alternative, string format, int i)
        {
            bool ret;
            string str;
            if ((ret = (Dev == Local)))
                str = "+";
            else
                str = Alternative ? "~" : "-";
            DebugOutputList.Add(new DebugOutput(str, string.Format(format, i), Dev.ToString(), Local.ToString()));
            return (ret || Alternative);
        }

        /// <summary>
        /// Each typed overload below compares with ==, fills the format's {0} with the index, and
        /// logs both values through ToString. Float and double compare exactly, so callers round
        /// both sides to 3 decimals where a tolerance is wanted: 0.95 and 0.9500001 then match.
        /// </summary>
        private bool CompareAutonomousParameter(ConfigConf.PifInDigitalMode Dev, ConfigConf.PifInDigitalMode Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(FilterGraph.PIFConfig.PifMode Dev, FilterGraph.PIFConfig.PifMode Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(bool Dev, bool Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(ushort Dev, ushort Local,  string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(FilterGraph.PIFConfig.PifAOMode Dev, FilterGraph.PIFConfig.PifAOMode Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(int Dev, int Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(short Dev, short Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(float Dev, float Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        /// <summary>
        /// Point and Rectangle equality covers every component, so a one-pixel shift or a size
        /// change fails.
        /// </summary>
        private bool CompareAutonomousParameter(Point Dev, Point Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(Rectangle Dev, Rectangle Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(ConfigConf.MeasureMode2 Dev, ConfigConf.MeasureMode2 Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(double Dev, double Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(ConfigConf.CalcMode2 Dev, ConfigConf.CalcMode2 Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(ConfigConf.CalcOperation Dev, ConfigConf.CalcOperation Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(PifType Dev, PifType Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(byte Dev, byte Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        private bool CompareAutonomousParameter(uint Dev, uint Local, string format, int i)
        {
            bool kIntegrity = Dev == Local;
            DebugOutputList.Add(new DebugOutput(kIntegrity ? "+" : "-", string.Format(format, i), Dev.ToString(), Local.ToString()));
            return kIntegrity;
        }

        /// <summary>
        /// The three-argument overloads pass index 0. Labels without a placeholder come out of
        /// string.Format unchanged.
        /// </summary>
        private bool CompareAutonomousParameter(bool Dev, bool Local, string text)
        {
            return CompareAutonomousParameter(Dev, Local, text, 0);
        }

        private bool CompareAutonomousParameter(ushort Dev, ushort Local, string text)
        {
            return CompareAutonomousParameter(Dev, Local, text, 0);
        }

        private bool CompareAutonomousParameter(PifType Dev, PifType Local, string text)
        {
            return CompareAutonomousParameter(Dev, Local, text, 0);
        }

        private bool CompareAutonomousParameter(byte Dev, byte Local, string text)
        {
            return CompareAutonomousParameter(Dev, Local, text, 0);
        }

        private bool CompareAutonomousParameter(uint Dev, uint Local, string text)
        {
            return CompareAutonomousParameter(Dev, Local, text, 0);
        }

        private bool CompareAutonomousParameter(float Dev, float Local, string text)
        {
            return CompareAutonomousParameter(Dev, Local, text, 0);
        }

        private bool CompareAutonomousParameter(double Dev, double Local, string text)
        {
            return CompareAutonomousParameter(Dev, Local, text, 0);
        }

        private bool CompareAutonomousParameter(int Dev, int Local, string text)
        {
            return CompareAutonomousParameter(Dev, Local, text, 0);
        }

        #endregion CompareAutonomousParameter Helper Methods

        #region AutonomousLayoutIntoConfig Helper Methods
        /// <summary>
        /// Copies acfg into the layout settings, the reverse of AutonomousLayoutIntoConfig. The PIF
        /// slopes follow the channel modes, and fixed values are copied whatever their source.
        /// </summary>
        private void AutonomousConfigIntoLayout(Config Conf)
        {
            SettingsSection Settings = Conf.Settings;
            PIFinSection PIFin = Conf.Settings.PIF.In;
            for (int i = 0; i < PIFin.Channel.Length; i++)
            {
                switch (PIFin.Channel[i].Mode)
                {
                    case ConfigConf.PifInMode.Emissivity: PIFin.EmissSlope = new PIFSlope(acfg.Emissivity.SlopeFactor, acfg.Emissivity.SlopeOffset); break;
                    case ConfigConf.PifInMode.TAmb: PIFin.TAmbSlope = new PIFSlope(acfg.TAmbient.SlopeFactor, acfg.TAmbient.SlopeOffset); break;
                    case ConfigConf.PifInMode.TRef: PIFin.TRefSlope = new PIFSlope(acfg.TReference.SlopeFactor, acfg.TReference.SlopeOffset); break;
                }
            }

            Settings.Emissivity = acfg.Emissivity.FixedValue;
            Settings.Transmissivity = acfg.Transmissivity.FixedValue;
            Settings.FixedTAmb = acfg.TAmbient.FixedValue;
            Settings.TRef.FixedValue = acfg.TReference.FixedValue;
            Settings.UseFixedTAmb = (acfg.TAmbient.Source == (byte)0);
            // Source codes other than 0, 1 and 2 leave the layout's reference source as it was.
            switch (acfg.TReference.Source)
            {
                case 0: Settings.TRef.Source = ConfigConf.TReferenceSource.Off; break;
                case 1: Settings.TRef.Source = ConfigConf.TReferenceSource.PIF; break;
                case 2: Settings.TRef.Source = ConfigConf.TReferenceSource.FixedValue; break;
            }
            AutonomousConfig cfg = this.acfg;
            // The reference area, fitting mode, consider flag and TEC mode and value are copied
            // only when the reference source is not 0. Otherwise the new layout keeps its own
            // defaults.
            if (cfg.TReference.Source != 0)
            {
                Settings.TRef.MeasuringObject = cfg.TReferenceMeasureAreaIndex;
                Settings.TRef.FitMode = (ConfigConf.TReferenceFitMode)this.acfg.TReferenceFittingMode;
                Settings.TRef.ConsiderFlag = this.acfg.TReferenceConsiderFlag;
                Settings.TChipOp.Mode = (ConfigConf.TChipOperation.OpMode)this.acfg.TempTEC_Mode;
                cfg = this.acfg;
                Settings.TChipOp.FixedValue = cfg.TempTEC_FixedValue;
            }

            ConfigConf.FlagAutomatic FlagAutomatic = Settings.AutoFlag;
            FlagAutomatic.Enable = cfg.FlagAutomatic_Enable;
            bool kMinInt, kMaxInt;
            // An interval of 0 clears its Use flag and leaves the stored interval untouched.
            // Example: MinInterval 0 sets UseMinInterval false, while a max of 120 sets
            // UseMaxInterval true and MaxInterval 120.
            kMinInt = Convert.ToBoolean((this.acfg.FlagAutomatic_MinInterval == 0) ? 0 : 1);
            kMaxInt = Convert.ToBoolean((this.acfg.FlagAutomatic_MaxInterval == 0) ? 0 : 1);
            FlagAutomatic.UseMinInterval = kMinInt;
            FlagAutomatic.UseMaxInterval = kMaxInt;
            if (kMinInt)
                FlagAutomatic.MinInterval = this.acfg.FlagAutomatic_MinInterval;
            if (kMaxInt)
                FlagAutomatic.MaxInterval = this.acfg.FlagAutomatic_MaxInterval;

            // The byte indices are stored as sbyte. CreateNewLayoutFromConfig uses nOptics
            // afterwards to pick the calibration optics.
            Settings.nOptics = (sbyte)this.acfg.OpticsIndex;
            Settings.nTempRange = (sbyte)this.acfg.TemprangeIndex;
            Settings.Videoformat = ImagerFG.GetVideoFormat(this.acfg.VideoFormatIndex);
        }

        /// <summary>
        /// Replaces the layout's measuring objects with copies of the device objects in device
        /// order, so list positions match the device.
        /// </summary>
        private void AutonomousMeasuringObjectsIntoLayout(Config Conf)
        {
            Array.Resize(ref Conf.Measuring.Objects, Meas.Length);
            for (int i = 0; i < Meas.Length; i++)
            {
                Conf.Measuring.Objects[i] = new ConfigConf.MeasuringObject(Meas[i]);

                // The matrix is cleared and, for Matrix mode, rebuilt below as a window cut from
                // the device matrix. It stays null when the device matrix is missing or empty, or
                // when the window is larger than that matrix.
                Conf.Measuring.Objects[i].Matrix = null;
                if (Conf.Measuring.Objects[i].Mode == ConfigConf.MeasureMode.Matrix)
                {
                    bool[,] matrix = Meas[i].Matrix;
                    if (matrix != null && matrix.Length != 0)
                    {
                        int MatrixRows = Meas[i].Matrix.GetUpperBound(0) + 1;
                        int MatrixCols = Meas[i].Matrix.GetUpperBound(1) + 1;

                        //get starting upper left corner relative to matirx
                        ConfigFile.Rect rc = Meas[i].MRect;
                        int width = rc.Width;
                        int height = rc.Height;
                        // MRect X and Y are treated as the centre of the window. Example: X 40, Y
                        // 30, width 10, height 6 give x0 35 and y0 27, so device rows 27 to 32 and
                        // columns 35 to 44 are copied.
                        int x0 = rc.X - (width >> 1);
                        int y0 = rc.Y - (height >> 1);

                        if ((width <= MatrixCols) && (height <= MatrixRows))    //last check to prevent IndexOutOfRange exception; should never happen
                        {
                            Conf.Measuring.Objects[i].Matrix = new bool[height, width];

                            for (int y = 0; y < height; y++)
                            {
                                for (int x = 0; x < width; x++)
                                {
                                    Conf.Measuring.Objects[i].Matrix[y, x] = Meas[i].Matrix[y + y0, x + x0];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the layout's calculated objects with copies of the device objects in device
        /// order.
        /// </summary>
        private void AutonomousCalculatedObjectIntoLayout(Config Conf)
        {
            Array.Resize(ref Conf.Measuring.CalcObjects, Calc.Length);
            for (int i = 0; i < Calc.Length; i++)
            {
                Conf.Measuring.CalcObjects[i] = new ConfigConf.CalculatedObject(Calc[i]);
            }
        }

        /// <summary>
        /// Shifts an index that falls in the calculated range up by one when both lists are
        /// non-empty. Example with 3 measuring and 2 calculated objects: 3 becomes 4 and 4 becomes
        /// 5, while 2 and 5 stay as they are.
        /// </summary>
        private int ReadjustAutonomousAreaIndex(int index, int LenMeas, int LenCalc)
        {
            if (LenMeas != 0 && LenCalc != 0 && index >= LenMeas && index < LenMeas + LenCalc)
            {
                ++index;
            }
            return index;
        }

        /// <summary>
        /// Copies the given layout into the camera values. The mapping is the reverse of
        /// AutonomousConfigIntoLayout apart from the video format, which is left untouched here.
        /// </summary>
        private void AutonomousLayoutIntoConfig(Config Conf)
        {
            SettingsSection Settings = Conf.Settings;
            PIFinSection PIFin = Settings.PIF.In;
            // Source 1 marks a value taken from a PIF input and 0 a fixed value; an ambient
            // temperature neither fixed nor from a PIF input is source 2.
            acfg.Emissivity.Source = 0;
            acfg.TAmbient.Source = (byte)(Settings.UseFixedTAmb ? 0 : 2);
            // A channel in Emissivity or TAmb mode changes the defaults set above to source 1 and
            // copies its slope. A TRef channel copies only the slope, because the reference source
            // is taken from Settings.TRef.Source below.
            for (int i = 0; i < PIFin.Channel.Length; i++)
            {
                ConfigConf.PifInMode ChannelMode = PIFin.Channel[i].Mode;
                if (ChannelMode == ConfigConf.PifInMode.Emissivity)
                {
                    acfg.Emissivity.Source = 1;
                    acfg.Emissivity.SlopeFactor = PIFin.EmissSlope.Factor;
                    acfg.Emissivity.SlopeOffset = PIFin.EmissSlope.Offset;
                }
                else if (ChannelMode == ConfigConf.PifInMode.TAmb)
                {
                    acfg.TAmbient.Source = 1;
                    acfg.TAmbient.SlopeFactor = PIFin.TAmbSlope.Factor;
                    acfg.TAmbient.SlopeOffset = PIFin.TAmbSlope.Offset;
                }
                else if (ChannelMode == ConfigConf.PifInMode.TRef)
                {
                    acfg.TReference.SlopeFactor = PIFin.TRefSlope.Factor;
                    acfg.TReference.SlopeOffset = PIFin.TRefSlope.Offset;
                }
            }

            // Fixed values are always written, so the device holds them even while a PIF input is
            // the source.
            acfg.Emissivity.FixedValue = Settings.Emissivity;
            acfg.Transmissivity.FixedValue = Settings.Transmissivity;
            acfg.TAmbient.FixedValue = Settings.FixedTAmb;
            acfg.TReference.FixedValue = Settings.TRef.FixedValue;

            // A reference source other than these three leaves the previous device code unchanged.
            ConfigConf.TReferenceSource TRefSource = Settings.TRef.Source;
            if (TRefSource == ConfigConf.TReferenceSource.Off)
                acfg.TReference.Source = 0;
            else if (TRefSource == ConfigConf.TReferenceSource.PIF)
                acfg.TReference.Source = 1;
            else if (TRefSource == ConfigConf.TReferenceSource.FixedValue)
                acfg.TReference.Source = 2;

            // The reference details and TEC settings are written only when the reference source is
            // not 0. A measuring object of -1 is written as 255 in the default unchecked context.
            if (acfg.TReference.Source != 0)
            {
                acfg.TReferenceMeasureAreaIndex = (byte)Settings.TRef.MeasuringObject;
                acfg.TReferenceFittingMode = (byte)Settings.TRef.FitMode;
                acfg.TReferenceConsiderFlag = Settings.TRef.ConsiderFlag;
                acfg.TempTEC_Mode = (byte)Settings.TChipOp.Mode;
                acfg.TempTEC_FixedValue = Settings.TChipOp.FixedValue;
            }

            ConfigConf.FlagAutomatic AutoFlag = Settings.AutoFlag;
            acfg.FlagAutomatic_Enable = AutoFlag.Enable;
            // 0 is the camera's way of saying an interval is not in use.
            acfg.FlagAutomatic_MinInterval = AutoFlag.UseMinInterval ? AutoFlag.MinInterval : 0;
            acfg.FlagAutomatic_MaxInterval = AutoFlag.UseMaxInterval ? AutoFlag.MaxInterval : 0;

            // An index of -1 (none chosen) goes to the camera as its first entry.
            acfg.OpticsIndex = (byte)Math.Max((int)Settings.nOptics, 0);
            acfg.TemprangeIndex = (byte)Math.Max((int)Settings.nTempRange, 0);
        }
        #endregion AutonomousLayoutIntoConfig Helper Methods
        #endregion Private Methods


    }
}
