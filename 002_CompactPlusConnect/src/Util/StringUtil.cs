using System.Globalization;

namespace CompactPlusConnect.Util
{
    public static class StringUtil
    {
        /// <summary>
        /// Accepts both "," and "." as decimal separator, e.g. from files written in de-DE.
        /// </summary>
        public static double ToDouble(string s)
        {
            return double.Parse(s.Trim().Replace(',', '.'), CultureInfo.InvariantCulture);
        }
    }
}
