/*
 * Serializable settings for a manual signal (enable flag, reset time, name), created either with
 * defaults or by copying another instance.
 */
using System;

namespace DordeLio.ConfigConf
{
    [Serializable]
    public class PIFManualSignal
    {
        [System.ComponentModel.DefaultValue(false)]
        public bool Enable;
        [System.ComponentModel.DefaultValue((ushort)0)]
        public ushort ResetTime;
        [System.ComponentModel.DefaultValue("")]
        public string Name;
        /// <summary>
        /// Copies each field from pms, which must not be null.
        /// </summary>
        public PIFManualSignal(PIFManualSignal pms)
        {
            Enable = pms.Enable;
            ResetTime = pms.ResetTime;
            Name = pms.Name;
        }
        /// <summary>
        /// Assigns the values the DefaultValue attributes declare, because those attributes do not
        /// set anything themselves.
        /// </summary>
        public PIFManualSignal()
        {
            Enable = false;
            ResetTime = 0;
            Name = "";
        }
    }
}
