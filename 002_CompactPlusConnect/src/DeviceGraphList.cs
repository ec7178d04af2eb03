using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace CompactPlusConnect
{
    /// <summary>
    /// The options of every graph and its floating window, kept in the user settings (XML), so it
    /// holds lists, not dictionaries.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class DeviceGraphList
    {
        private List<GraphOptions> graphOptionsList = new List<GraphOptions>();
        private List<TemperatureWindowInformation> temperatureWindowInformationList = new List<TemperatureWindowInformation>();

        public List<GraphOptions> GraphOptionsList { get => graphOptionsList; set => graphOptionsList = value; }
        public List<TemperatureWindowInformation> TemperatureWindowInformationList { get => temperatureWindowInformationList; set => temperatureWindowInformationList = value; }

        /// <summary>
        /// Every graph name (None aside) with its own palette colour, none active.
        /// </summary>
        public static DeviceGraphList GetDefault()
        {
            DeviceGraphList list = new DeviceGraphList();
            int i = 0;
            foreach (GraphName name in Enum.GetValues(typeof(GraphName)))
            {
                if (name == GraphName.None)
                    continue;
                GraphOptions options = new GraphOptions();
                options.Name = name;
                options.ID = i;
                // ID takes i before the increment, and i counts only kept names, so None takes no
                // ID or colour. The palette wraps: with n colours, the graph with ID n gets the
                // first colour again.
                options.Color = GraphOptions.ColorPalette[i++ % GraphOptions.ColorPalette.Length];
                // Arbitrary-value and attenuation graphs go on the secondary Y axis; every other
                // type goes on the primary axis.
                options.PrimaryYAxis = name.GetGraphType() != GraphType.ArbitraryValue && name.GetGraphType() != GraphType.Attenuation;
                list.GraphOptionsList.Add(options);
                list.TemperatureWindowInformationList.Add(new TemperatureWindowInformation(name));
            }
            return list;
        }

        /// <summary>
        /// The graphs of the default list in its order, each with what was saved for it if any.
        /// </summary>
        public static DeviceGraphList Merge(DeviceGraphList saved, DeviceGraphList defaults)
        {
            DeviceGraphList merged = new DeviceGraphList();
            foreach (GraphOptions options in defaults.GraphOptionsList)
            {
                // A saved entry is taken whole, so its ID, colour and Active flag replace the
                // defaults. Saved names missing from the defaults are dropped. If names repeat,
                // Find takes the first.
                GraphOptions savedOptions = saved.GraphOptionsList.Find(o => o.Name == options.Name);
                merged.GraphOptionsList.Add(savedOptions ?? options);
                TemperatureWindowInformation info = saved.TemperatureWindowInformationList.Find(t => t.Name == options.Name);
                // This may add a new entry to the defaults list when it has none for this name.
                merged.TemperatureWindowInformationList.Add(info ?? defaults.GetTemperatureWindowInformation(options.Name));
            }
            return merged;
        }

        public GraphName[] GetGraphNames()
        {
            return GraphOptionsList.Select(o => o.Name).ToArray();
        }

        public GraphName[] GetActiveGraphNames()
        {
            return GetActiveGraphOptionsList().Select(o => o.Name).ToArray();
        }

        public Dictionary<GraphName, GraphOptions> GetGraphOptions()
        {
            var dict = new Dictionary<GraphName, GraphOptions>();
            foreach (GraphOptions options in GraphOptionsList)
                dict[options.Name] = options;
            return dict;
        }

        public Dictionary<GraphName, GraphOptions> GetActiveGraphOptions()
        {
            var dict = new Dictionary<GraphName, GraphOptions>();
            foreach (GraphOptions options in GetActiveGraphOptionsList())
                dict[options.Name] = options;
            return dict;
        }

        public List<GraphOptions> GetActiveGraphOptionsList()
        {
            return GraphOptionsList.Where(o => o.Active).ToList();
        }

        /// <summary>
        /// Graph name to its index among the active graphs, which is its index in the diagram.
        /// </summary>
        public Dictionary<GraphName, int> GetActiveGraphIndexes()
        {
            var dict = new Dictionary<GraphName, int>();
            foreach (GraphOptions options in GetActiveGraphOptionsList())
                dict[options.Name] = dict.Count;
            return dict;
        }

        public TemperatureWindowInformation GetTemperatureWindowInformation(GraphName name)
        {
            TemperatureWindowInformation info = TemperatureWindowInformationList.Find(t => t.Name == name);
            // A missing entry is created and kept, so this never returns null but can grow the
            // list.
            if (info == null)
            {
                info = new TemperatureWindowInformation(name);
                TemperatureWindowInformationList.Add(info);
            }
            return info;
        }

        /// <summary>
        /// Makes exactly the given graphs active, in the given order ahead of the others.
        /// </summary>
        public void Update(GraphName[] names)
        {
            var dict = GetGraphOptions();
            var ordered = new List<GraphOptions>();
            foreach (GraphName name in names)
            {
                // Unknown names and repeated names are ignored.
                if (dict.ContainsKey(name) && !ordered.Contains(dict[name]))
                    ordered.Add(dict[name]);
            }
            foreach (GraphOptions options in GraphOptionsList)
                options.Active = ordered.Contains(options);
            // Inactive graphs keep their relative order behind the active ones. For example,
            // A,B,C,D with names [C,A] gives C,A,B,D, with only C and A active.
            ordered.AddRange(GraphOptionsList.Where(o => !o.Active));
            // This replaces the list instance, so a caller still holding the old list keeps the
            // old order.
            GraphOptionsList = ordered;
        }
    }
}
