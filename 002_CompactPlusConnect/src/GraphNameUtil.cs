/*
 * Maps measurement line names onto the GraphName enum and derives from a GraphName its display
 * unit, unit sign, localized label and GraphType category. GetGraphName turns a name string into
 * the enum, and GetUnit followed by Sign gives the label suffix. GetGraphType groups names into
 * types, and NeedFahrenheitConvert flags which of those types take a temperature conversion.
 * GetLocalString reads the shared State.state language file.
 */
using System;

namespace CompactPlusConnect
{
    /// <summary>
    /// Contains helper methods for dealing with GraphNames. The original Line Names don't match Enum names
    /// </summary>
    public static class GraphNameUtil
    {
        /// <summary>
        /// Compares each member's name case-sensitively with the input; an unmatched, null or empty
        /// name yields GraphName.None. Besides its own name, the member with numeric value 0 also
        /// matches the string "TProcxM".
        /// </summary>
        public static GraphName GetGraphName(string name)
        {
            foreach (GraphName g in Enum.GetValues(typeof(GraphName)))
            {
                if (g.ToString() == name)
                {
                    return g;
                }
                if (g == 0 && name == "TProcxM")
                {
                    return g;
                }
            }
            return GraphName.None;
        }

        /// <summary>
        /// Attenuation names give percent and the listed dimensionless names give no unit; every
        /// other name falls through to a temperature unit picked by the flag, e.g. TWB with
        /// Fahrenheit true gives Unit.Fahrenheit.
        /// </summary>
        public static Unit GetUnit(this GraphName graphName, bool Fahrenheit)
        {
            switch (graphName)
            {
                case GraphName.Attenuation:
                case GraphName.ActAttenuation:
                    return Unit.Percent;
                case GraphName.EpsT1:
                case GraphName.EpsT2:
                case GraphName.mVIO1:
                case GraphName.mVIO2:
                case GraphName.mVIO3:
                case GraphName.Slope:
                case GraphName.Trans:
                    return Unit.None;
                default: return Fahrenheit == false ? Unit.Celsius : Unit.Fahrenheit;
            }
        }

        /// <summary>
        /// Returns the text appended to a value; Kelvin has no degree sign, and None or any
        /// unlisted unit gives an empty string. Example: GetUnit(TProc, false).Sign() is "°C".
        /// </summary>
        public static string Sign(this Unit unit)
        {
            switch(unit)
            {
                case Unit.None: return "";
                case Unit.Celsius: return "°C";
                case Unit.Fahrenheit: return "°F";
                case Unit.Kelvin: return "K";
                case Unit.mA: return "mA";
                case Unit.mV: return "mV";
                case Unit.Percent: return "%";
                case Unit.V: return "V";
                default: return "";
            }
        }

        /// <summary>
        /// The lookup key is "GraphName_" plus the member name, e.g. "GraphName_Slope", read from
        /// the CompactPlusConnect.General section; without a loaded language file the bare member
        /// name is returned.
        /// </summary>
        public static string GetLocalString(this GraphName graphName)
        {
            string key = "GraphName_" + graphName;
            if (State.state.LanguageIni != null)
            {
                return State.state.LanguageIni.GetString("CompactPlusConnect.General", key, graphName.ToString());
            }
            else
            {
                return graphName.ToString();
            }
        }

        /// <summary>
        /// Only attenuation and arbitrary values return false; every other type, which covers the
        /// temperature types, returns true.
        /// </summary>
        public static bool NeedFahrenheitConvert(this GraphType type)
        {
            switch (type)
            {
                case GraphType.Attenuation:
                case GraphType.ArbitraryValue:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Finds matching GraphType for the given GraphName
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when GraphName is unknown</exception>
        public static GraphType GetGraphType(this GraphName name)
        {
            // GraphName.None, which GetGraphName returns for an unmatched string, has no case here
            // and so throws, as does any other unlisted member; callers resolving free text should
            // check for None first.
            switch (name)
            {
                case GraphName.TProc: return GraphType.ObjectTemperature;
                case GraphName.TRatio: return GraphType.ObjectTemperature;
                case GraphName.TWB: return GraphType.TopTemperature;
                case GraphName.TNB: return GraphType.BottomTemperature;
                case GraphName.THead: return GraphType.AmbientTemperature;
                case GraphName.TBox: return GraphType.AmbientTemperature;
                case GraphName.Attenuation: return GraphType.Attenuation;
                case GraphName.ActAttenuation: return GraphType.Attenuation;
                case GraphName.TActProc: return GraphType.ObjectTemperature;
                case GraphName.TActRatio: return GraphType.ObjectTemperature;
                case GraphName.TActWB: return GraphType.TopTemperature;
                case GraphName.TActNB: return GraphType.BottomTemperature;
                case GraphName.EpsT1: return GraphType.ArbitraryValue;
                case GraphName.EpsT2: return GraphType.ArbitraryValue;
                case GraphName.mVIO1: return GraphType.ArbitraryValue;
                case GraphName.mVIO2: return GraphType.ArbitraryValue;
                case GraphName.mVIO3: return GraphType.ArbitraryValue;
                case GraphName.Slope: return GraphType.ArbitraryValue;
                case GraphName.UncommittedValue: return GraphType.ArbitraryValue;
                case GraphName.TAvg: return GraphType.ObjectTemperature;
                case GraphName.TAct: return GraphType.ObjectTemperature;
                case GraphName.TInt: return GraphType.AmbientTemperature;
                case GraphName.Eps: return GraphType.ArbitraryValue;
                case GraphName.Trans: return GraphType.ArbitraryValue;
                default: throw new ArgumentException("Unknown GraphType for GraphName: " + name);
            }
        }
    }
}
