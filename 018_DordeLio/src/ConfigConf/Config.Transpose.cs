namespace DordeLio.ConfigConf
{
    public partial class Config
    {
        /// <summary>
        /// Files that still carry the single channel (ToPIF with PIFChannel) and no channel mask get
        /// the mask built from it, for every alarm set of the given profile.
        /// </summary>
        private void Transpose(int index)
        {
            ConfigData cd = configuration.Configurations[index];
            if (cd.Measuring != null)
            {
                if (cd.Measuring.Objects != null)
                    foreach (MeasuringObject mo in cd.Measuring.Objects)
                        TransposeAlarms(mo.Alarms);
                if (cd.Measuring.CalcObjects != null)
                    foreach (CalculatedObject co in cd.Measuring.CalcObjects)
                        TransposeAlarms(co.Alarms);
            }
            SettingsSection s = cd.Settings;
            if (s != null)
            {
                TransposeAlarms(s.AlarmsTempAtCursor);
                TransposeAlarms(s.AlarmsTempChip);
                TransposeAlarms(s.AlarmsTempInternal);
                TransposeAlarms(s.AlarmsTempRef);
                TransposeAlarms(s.AlarmsMergerOffset);
            }
        }

        private void TransposeAlarms(MeasuringAlarms alarms)
        {
            if (alarms != null && alarms.PIFAOChannels == 0)
                TransposePIFChannels(alarms);
        }
    }
}
