namespace DordeLio.Ethernet
{
    public enum ImagerMode
    {
        /// <summary>
        /// First member, so it is the zero default of any unset field of this type.
        /// </summary>
        MODE_NONE,
        MODE_GET_CONFIG,
        MODE_SET_VIDEO_FORMAT,
        MODE_GET_CURRENT_VIDEO_FORMAT
    }
}
