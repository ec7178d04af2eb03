namespace IPCSample
{
    /// <summary>
    /// Measurement settings; the index fields select entries by position rather than holding
    /// values.
    /// </summary>
    public class DeviceSetup
    {
        public ushort IPCMode;
        public ushort OpticsIndex;
        public ushort TempRangeIndex;     // Temperature range
        public ushort VideoFormatIndex;   // Video format
        public float  FixedEmissivity;    // fixed emissivity
        public float  FixedTransmissivity;// fixed transmissivity
        public float  FixedTempAmbient;   // fixed ambient temperature
        public float FixedTempReference; // fixed reference temperature
    }
}
