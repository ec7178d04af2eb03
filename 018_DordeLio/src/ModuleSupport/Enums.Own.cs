using System;
using System.Collections.Generic;

namespace DordeLio
{
    /// <summary>
    /// Mouse state of a point or gripper on a canvas: Wait while the mouse is over it, Click while
    /// it is held (dragged).
    /// </summary>
    public enum PointMouseState { None, Wait, Click, Scroll }

    /// <summary>
    /// File and layout commands of the external communication, as offsets from their IPC message
    /// bases; the values follow FormIPC.FileCommand and FormIPC.LayoutCommand.
    /// </summary>
    public enum RemoteCommand
    {
        none = 0,
        snapshot = 1,
        start = 2,
        stop = 3,
        start_replay = 4,
        pause_replay = 5,
        Screenshot = 6,
        standard = 1,
        load = 2,
        store = 3,
    }

    /// <summary>
    /// The video canvases: 0 the IR video, 1 the visual video.
    /// </summary>
    public enum MeasureCanvas { Video = 0, VisVideo = 1 }

    namespace ConfigConf
    {
        /// <summary>
        /// What a combined index of MeasuringObjects denotes (MeasuringObjects.GetType).
        /// </summary>
        public enum MeasureType { MeasuringObject, CalculatedObject, Invalid }

        /// <summary>
        /// The palette the palette focus switches: ExtColorsSection.Focus (0 the standard palette,
        /// 1 to 3 the high, mid and low range).
        /// </summary>
        public enum ColorFocus { Overall = 0, RangeHigh = 1, RangeMid = 2, RangeLow = 3 }
    }

    namespace ConfigFlightBox2
    {
        /// <summary>
        /// The stored viewer_temp_unit of the recording box.
        /// </summary>
        public enum eTempUnit { Celsius, Fahrenheit }

        /// <summary>
        /// The time zones offered for the box: the ids this system knows.
        /// </summary>
        public struct TimeZones
        {
            public List<string> tzID
            {
                get
                {
                    List<string> ids = new List<string>();
                    foreach (TimeZoneInfo tz in TimeZoneInfo.GetSystemTimeZones())
                        ids.Add(tz.Id);
                    return ids;
                }
            }
        }
    }
}

namespace Miralor.Utils
{
    /// <summary>
    /// State of the external communication link, in the order of the status strip's images.
    /// </summary>
    public enum ConnectionState { Denied, Closed, Opened, NotConnected, Connected, Active }
}
