using System.IO;

namespace DordeLio.Avi2
{
    /// <summary>
    /// What AviObject2.GetInfo reads from a recorded video: the configuration stored in its info
    /// frames and how many frames at the start of the stream hold it.
    /// </summary>
    public class AviInfo
    {
        public MemoryStream ConfigStream;

        public int InfoFrameCount;
    }
}
