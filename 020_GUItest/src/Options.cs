namespace GUI_test
{
    /// <summary>
    /// Settings of one lock-in measurement. fileName holds the measurement's name, a
    /// null-terminated UTF-16 string.
    /// </summary>
    public unsafe struct Options
    {
        public double frequency;
        public int periods;
        public double dutyCycle;
        public double distance;
        public double amplitude;
        public double emissivity;
        public fixed char fileName[64];
    }

    public enum COLORMAP
    {
        MORSE
    }

    public enum DISP_TOOL
    {
        NONE,
        CLICKVAL,
        MAGIC,
        DISTANCE,
        // The show value button names the value tool VALUE, the tools CLICKVAL.
        VALUE = CLICKVAL
    }
}
