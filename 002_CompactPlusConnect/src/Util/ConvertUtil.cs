using System;

namespace CompactPlusConnect.Util
{
    public static class ConvertUtil
    {
        public static double CelsiusToFahrenheit(double celsius)
        {
            // 100 °C gives 212 °F, and 0 °C gives 32 °F.
            return celsius * 1.8 + 32;
        }

        public static double CelsiusToFahrenheit(double celsius, bool fahrenheit)
        {
            return fahrenheit ? CelsiusToFahrenheit(celsius) : celsius;
        }

        public static double ConvertTemperatureToFahrenheit(double celsius, bool fahrenheit)
        {
            return CelsiusToFahrenheit(celsius, fahrenheit);
        }

        /// <summary>
        /// A temperature difference (hysteresis, offset) only scales, it has no 32° offset.
        /// </summary>
        public static double ConvertDifferenceToFahrenheit(double celsius, bool fahrenheit)
        {
            // A difference of 5 °C is 9 °F; adding 32 would be wrong here.
            return fahrenheit ? celsius * 1.8 : celsius;
        }

        public static decimal FahrenheitToCelsius(decimal fahrenheit)
        {
            // 212 °F gives (212 - 32) / 1.8 = 100 °C, exact in decimal.
            return (fahrenheit - 32) / 1.8m;
        }

        public static decimal FahrenheitToCelsiusDifference(decimal fahrenheit)
        {
            // An 18 °F difference is 10 °C.
            return fahrenheit / 1.8m;
        }
    }
}
