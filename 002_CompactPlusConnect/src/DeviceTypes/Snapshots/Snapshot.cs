/*
 * Stores a Y-axis value range for each GraphType and derives the chart's Y-axis bounds from the
 * graphs currently shown. GetBounds splits the shown graphs into primary and secondary axes by
 * combining their GraphType values as flags. It then merges the stored range of each flagged type,
 * converting to Fahrenheit where needed, and passes both merged ranges to YAxesBounds.NewPlus10.
 * GetYAxesUnits collects the distinct unit signs for each axis in the same way. GetDefaultBounds
 * builds a device-specific set of ranges.
 */
using System;
using System.Collections.Generic;
using PyrometerCommunication;
using CompactPlusConnect.Util;

namespace CompactPlusConnect.DeviceTypes.Snapshots
{
    public class Snapshot
    {
        State state;

		/// <summary>
		/// The default bounds are applied only when no bounds exist yet; once the constructor has
		/// filled BoundsOfGraphType, changing DeviceType leaves the ranges as they are.
		/// </summary>
		public PyrometerCommunication.Devices.DeviceType DeviceType
		{
			get { return deviceType; }
			set 
			{ 
				deviceType = value;
               
				if ( BoundsOfGraphType == null)
					BoundsOfGraphType = GetDefaultBounds(deviceType);	
			} 
		}

		public Dictionary<GraphType, DoublePair> BoundsOfGraphType { get; set; }

		PyrometerCommunication.Devices.DeviceType deviceType = PyrometerCommunication.Devices.DeviceType.CTxM;

		public Snapshot( State state )
		{
            this.state = state;
			// This runs while BoundsOfGraphType is still null, so the CTxM defaults are created
			// here and then replaced on the next line.
			DeviceType = PyrometerCommunication.Devices.DeviceType.CTxM;
			// Every GraphType value starts with the same range, -100 to 3000.
			BoundsOfGraphType = new Dictionary<GraphType, DoublePair>();

			foreach ( GraphType type in Enum.GetValues( typeof( GraphType) ) )
			{
				BoundsOfGraphType.Add( type, new DoublePair( -100, 3000 ) );
			}
		}

		/// <summary>
		/// Only CTxM and CTRatio are supported; any other type throws ArgumentException.
		/// </summary>
		public static Dictionary<GraphType, DoublePair> GetDefaultBounds(PyrometerCommunication.Devices.DeviceType type)
		{
			Dictionary<GraphType, DoublePair> ret = new Dictionary<GraphType, DoublePair>();

			DoublePair pairObj;
			switch ( type )
			{
			case PyrometerCommunication.Devices.DeviceType.CTxM:
				// Only the object temperature range depends on the device type; CTxM gives 250
				// to 2000 and CTRatio 0 to 500.
				pairObj = new DoublePair( 250, 2000 );
				break;
            case PyrometerCommunication.Devices.DeviceType.CTRatio:
                pairObj = new DoublePair(0, 500);
                break;
			default:
				throw new ArgumentException( "Unknown Type " + type );
			}

			ret.Add( GraphType.ObjectTemperature, pairObj );
			ret.Add( GraphType.AmbientTemperature, new DoublePair( -100, 100 ) );
			ret.Add( GraphType.ArbitraryValue, new DoublePair( 0, 10 ) );
			ret.Add( GraphType.Attenuation, new DoublePair( 0, 100 ) );
			ret.Add( GraphType.BottomTemperature, new DoublePair( 250, 2000 ) );
			ret.Add( GraphType.TopTemperature, new DoublePair( 250, 2000 ) );

			return ret;
		}

        /// <summary>
        /// Uses the state passed in rather than the field. Hidden graphs are skipped, and the
        /// HashSets keep each unit sign once even when several graphs share it.
        /// </summary>
        public Pair<HashSet<string>, HashSet<string>> GetYAxesUnits( State state )
        {
            HashSet<string> primaryUnitsSet = new HashSet<string>();
            HashSet<string> secondaryUnitsSet = new HashSet<string>();

            bool Fahrenheit = state.Preferences.Fahrenheit;

            Dictionary<GraphName, GraphOptions> graphOptions = state.Preferences.DeviceGraphLists.GetActiveGraphOptions();

            foreach ( KeyValuePair<GraphName, GraphOptions> entry in graphOptions )
            {
                if ( entry.Value.ShowInGraph )
                {
                    if ( entry.Value.PrimaryYAxis )
                    {
                        primaryUnitsSet.Add( GraphNameUtil.Sign( GraphNameUtil.GetUnit( entry.Key, Fahrenheit ) ) );
                    }
                    else
                    {
                        secondaryUnitsSet.Add( GraphNameUtil.Sign( GraphNameUtil.GetUnit( entry.Key, Fahrenheit ) ) );
                    }
                }
            }

            return new Pair<HashSet<string>, HashSet<string>>( primaryUnitsSet, secondaryUnitsSet );
        }

        /// <summary>
        /// Returns the bounds of the Y-Axis.
        /// </summary>
        internal YAxesBounds GetBounds()
        {
            // twoAxes becomes true only when at least one shown graph is on the secondary axis.
            bool twoAxes = false;
            // GraphType is used as a flag set; 0 means no types selected yet.
            GraphType primaryUnitsSet = 0;
            GraphType secondaryUnitsSet = 0;

            Dictionary<GraphName, GraphOptions> graphOptions = state.Preferences.GetActiveGraphOptions();

            foreach ( KeyValuePair<GraphName, GraphOptions> entry in graphOptions )
            {
                GraphOptions go = entry.Value;
                GraphType gt = GraphNameUtil.GetGraphType(entry.Key);

                if( go.ShowInGraph )
                {
                    if( go.PrimaryYAxis )
                    {
                        primaryUnitsSet |= gt;
                    } 
                    else
                    {
                        secondaryUnitsSet |= gt;
                        twoAxes = true;
                    }
                }
            }

            // Each range starts at (double.MaxValue, double.MinValue) and is widened by MinMax.
            // For example, ObjectTemperature at 250 to 2000 and AmbientTemperature at -100 to 100
            // on the primary axis give -100 to 2000.
            DoublePair primaryRange = new DoublePair( double.MaxValue, double.MinValue );
            DoublePair secondaryRange = new DoublePair( double.MaxValue, double.MinValue );

            foreach ( GraphType gt in Enum.GetValues( typeof( GraphType ) ) )
            {
                if ( BoundsOfGraphType.ContainsKey( gt ) )
                {
                    DoublePair range = BoundsOfGraphType[ gt ];

                    // Ranges are converted before merging, so the merged bounds are in the unit
                    // that is displayed.
                    if ( state.Preferences.Fahrenheit && GraphNameUtil.NeedFahrenheitConvert( gt ) )
                        range = DoublePair.CelsiusToFahrenheit( range );

                    if ( primaryUnitsSet.HasFlag( gt ) )
                        primaryRange = primaryRange.MinMax( range );
                    if ( secondaryUnitsSet.HasFlag( gt ) )
                        secondaryRange = secondaryRange.MinMax( range );
                }
            }

            return YAxesBounds.NewPlus10(primaryRange.x, primaryRange.y, secondaryRange.x, secondaryRange.y, twoAxes);            
        }
    }
}
