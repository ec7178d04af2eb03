using System;
using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Die Grabber-Filter wurde durch einen Registrierungsfilter oder einen PiF-Eingang getriggert
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="mode">Art des Triggers</param>
    /// <param name="Index">Index der Filter, die getriggert wurde</param>
    /// <param name="PifInHigh">HighWert des Eingansports</param>
    /// <param name="HoldTrigger">Zustand des Triggers</param>
    /// <param name="gAlarmState">Zustand der Temperaturkurve von der durch den EventGrabber getriggert wurde</param>
    /// <param name="Temp">Vom Eventgrabber extrahierte Temperaturwert</param>
    /// <param name="forceEvent">true, falls der Trigger immer aktiviert werden soll</param>
    public delegate void OnTriggerEventHandler(ushort ActiveDevice, TEventGrabberMode mode, int Index, int PifInHigh, [MarshalAs(UnmanagedType.U1)] bool HoldTrigger, AlarmState gAlarmState, float Temp, [MarshalAs(UnmanagedType.U1)] bool forceEvent);

    /// <summary>
    /// Es ist ein Start- oder Stopp-Trigger passiert
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="Index">Indexnummer der Filtergraph in dem der Trigger passiert ist</param>
    /// <param name="HoldTrigger">Zustand</param>
    public delegate void OnTriggerEventHandler2(ushort ActiveDevice, int Index, [MarshalAs(UnmanagedType.U1)] bool HoldTrigger);
}
