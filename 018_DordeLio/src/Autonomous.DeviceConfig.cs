using System;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;

namespace DordeLio
{
    public partial class Autonomous
    {
        /// <summary>
        /// Reads what the camera holds for autonomous operation: the PIF type, its device count
        /// and serial parameters, and its settings. The engine hands its area configurations in a
        /// layout nothing here reads (tagAutonomousAreaConfig), so the camera's areas read as none.
        /// </summary>
        public unsafe void ReadConfigFromDevice()
        {
            acfg = ImagerFG.GetAutonomousSettings();
            // Emptied on every read, so areas from an earlier read never stay behind.
            Meas = new ConfigConf.MeasuringObject[0];
            Calc = new ConfigConf.CalculatedObject[0];
            TPifType type = (TPifType)0;
            // A negative result means the call failed; pifType then keeps its previous value.
            if (ImagerFG.GetPifType(ref type, true) >= 0)
                pifType = (PifType)type;
            byte count = 0;
            // On failure pifDeviceCount keeps its previous value.
            if (ImagerFG.GetPifDeviceCount(&count, false, true) >= 0)
                pifDeviceCount = count;
            PifSerialParameters serial = new PifSerialParameters();
            // On failure this becomes null, which AutonomousPIFTypeIntoLayout reads as leaving the
            // layout's digital parameters as they are.
            PIFSerialParams = ImagerFG.GetDigitalPifSIParams(ref serial, true) >= 0 ? serial : null;
        }

        /// <summary>
        /// Writes the PIF type and device count from the last ReadConfigFromDevice into the layout.
        /// Digital is written only when the camera returned serial parameters.
        /// </summary>
        private void AutonomousPIFTypeIntoLayout(Config Conf)
        {
            PIFSection PIF = Conf.Settings.PIF;
            PIF.PifType = pifType;
            PIF.PifDeviceCount = pifDeviceCount;
            if (PIFSerialParams != null)
                PIF.Digital = PIFSerialParams;
        }

        /// <summary>
        /// Takes the camera's autonomous output channels into the layout: unit, measuring area,
        /// alarm voltages and slope of each analog output, polarity of each digital output.
        /// </summary>
        private void AutonomousPIFConfigIntoLayout(Config Conf)
        {
            // With no PIF config from the camera, the layout's outputs stay unchanged.
            if (pifcfg == null)
                return;
            PIFConfig cfg = (PIFConfig)pifcfg;
            PIFSection PIF = Conf.Settings.PIF;
            if (cfg.PifAOConfig != null)
            {
                // Only channels present on both sides are taken over. Extra layout channels keep
                // their settings.
                for (int i = 0; i < cfg.PifAOConfig.Length && i < PIF.Out.Channel.Length; i++)
                {
                    PIFConfig.PIFAOChannelConfig dev = cfg.PifAOConfig[i];
                    PIFoutChannel local = PIF.Out.Channel[i];
                    // The flag is copied even for channels that are not autonomous, so the layout
                    // learns the camera released them. Their other settings stay.
                    local.IsAutonomous = dev.IsAutonomous;
                    if (!dev.IsAutonomous)
                        continue;
                    local.Mode = PifOutMode.TObjX;
                    // NotDefined keeps the layout's unit. Other values are cast by number, so
                    // PifAOMode and PifPortUnit must share their numeric values.
                    if (dev.AOMode != PIFConfig.PifAOMode.NotDefined)
                        local.Unit = (PifPortUnit)dev.AOMode;
                    local.MObjIndex = dev.AutonomousAreaIndexChn;
                    local.AlarmVoltage = dev.AlarmVoltage;
                    local.NoAlarmVoltage = dev.NoAlarmVoltage;
                    local.TObjSlope = new PIFSlope(dev.Slope);
                }
            }
            if (cfg.PifDOConfig != null)
            {
                for (int i = 0; i < cfg.PifDOConfig.Length && i < PIF.OutDig.Channel.Length; i++)
                {
                    PIF.OutDig.Channel[i].IsAutonomous = cfg.PifDOConfig[i].IsAutonomous;
                    if (cfg.PifDOConfig[i].IsAutonomous)
                        PIF.OutDig.Channel[i].LowActive = cfg.PifDOConfig[i].LowActive;
                }
            }
        }

        /// <summary>
        /// Compares the camera's output channels with the layout; for autonomous analog outputs
        /// also unit, area, alarm voltages and the effective slope of the channel.
        /// </summary>
        private bool CompareAutonomousPIFConfig(Config Conf, PIFSlope[] PIFoutSlope)
        {
            // A missing camera config counts as a mismatch and is logged.
            if (pifcfg == null)
            {
                DebugOutputList.Add(new DebugOutput("-", "PIF config missing", "", ""));
                return false;
            }
            PIFConfig cfg = (PIFConfig)pifcfg;
            PIFSection PIF = Conf.Settings.PIF;
            bool k = true;
            if (cfg.PifAOConfig != null)
            {
                for (int i = 0; i < cfg.PifAOConfig.Length && i < PIF.Out.Channel.Length; i++)
                {
                    PIFConfig.PIFAOChannelConfig dev = cfg.PifAOConfig[i];
                    PIFoutChannel local = PIF.Out.Channel[i];
                    // The compare is called before "&& k", so every difference is logged rather
                    // than stopping at the first one.
                    k = CompareAutonomousParameter(dev.IsAutonomous, local.IsAutonomous, " AO{0} autonomous", i) && k;
                    // The details are compared only when both sides are autonomous. A difference
                    // in the flag itself is already reported above.
                    if (!dev.IsAutonomous || !local.IsAutonomous)
                        continue;
                    // Cast the other way than in AutonomousPIFConfigIntoLayout, relying on the
                    // same shared numeric values.
                    k = CompareAutonomousParameter(dev.AOMode, (PIFConfig.PifAOMode)local.Unit, " AO{0} unit", i) && k;
                    k = CompareAutonomousParameter(dev.AutonomousAreaIndexChn, local.MObjIndex, " AO{0} measure area", i) && k;
                    k = CompareAutonomousParameter(dev.AlarmVoltage, local.AlarmVoltage, " AO{0} alarm voltage", i) && k;
                    k = CompareAutonomousParameter(dev.NoAlarmVoltage, local.NoAlarmVoltage, " AO{0} no alarm voltage", i) && k;
                    // A slope passed in for this channel takes precedence over the layout's own
                    // slope. A null array, a short array or a null entry falls back to TObjSlope.
                    PIFSlope slope = (PIFoutSlope != null && i < PIFoutSlope.Length && PIFoutSlope[i] != null) ? PIFoutSlope[i] : local.TObjSlope;
                    // If either slope is missing, factor and offset are not compared and count as
                    // matching.
                    if (slope != null && dev.Slope != null)
                    {
                        k = CompareAutonomousParameter(dev.Slope.Factor, slope.Factor, " AO{0} slope factor", i) && k;
                        k = CompareAutonomousParameter(dev.Slope.Offset, slope.Offset, " AO{0} slope offset", i) && k;
                    }
                }
            }
            if (cfg.PifDOConfig != null)
            {
                for (int i = 0; i < cfg.PifDOConfig.Length && i < PIF.OutDig.Channel.Length; i++)
                {
                    k = CompareAutonomousParameter(cfg.PifDOConfig[i].IsAutonomous, PIF.OutDig.Channel[i].IsAutonomous, " DO{0} autonomous", i) && k;
                    if (cfg.PifDOConfig[i].IsAutonomous && PIF.OutDig.Channel[i].IsAutonomous)
                        k = CompareAutonomousParameter(cfg.PifDOConfig[i].LowActive, PIF.OutDig.Channel[i].LowActive, " DO{0} low active", i) && k;
                }
            }
            return k;
        }
    }
}
