/*
 * Helpers that turn an int or a string into a value of an enum type.
 */
using System;

namespace PyrometerCommunication
{
    public static class EnumUtil
    {
        public static T Get<T>(int i)
        {
            var value=(T)Enum.ToObject(typeof(T), i);
            // ToObject accepts any int, so this check rejects undefined codes; for a flags enum
            // such as LED, a combination like 3 also throws.
            if (! Enum.IsDefined(typeof(T), value))
            {
                throw new ArgumentException($"No Enum of type {typeof(T)} for {i}");
            }
            return value;
        }

        public static bool TryGet<T>(string s, out T value) where T : struct
        {
            return Enum.TryParse(s, out value);
        }
    }
}
