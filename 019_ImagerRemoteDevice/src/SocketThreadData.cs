namespace ImagerRemoteDevice
{
    /// <summary>
    /// Frame geometry the frame connection requests and receives; filled by Device.Init.
    /// </summary>
    public class SocketThreadData
    {
        public int FrameWidth;

        public int FrameHeight;

        public int FrameDepht;

        public int MetadataSize;
    }
}
