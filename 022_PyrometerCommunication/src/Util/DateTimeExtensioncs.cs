/*
 * Formats a time with milliseconds on a 12-hour clock, with no AM/PM marker.
 */
using System;

namespace PyrometerCommunication.Util {
	public static class DateTimeExtensioncs {
		public static string ToDebugTime (this DateTime dateTime) {
			return dateTime.ToString ("hh:mm:ss:fff");
		}
	}
}
