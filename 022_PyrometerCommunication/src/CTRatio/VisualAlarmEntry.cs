/*
 * Describes one entry, identified by a source and index, that pairs a LED value with a minimum and
 * maximum range. Equality and hashing use index, LED and both ranges but ignore Source, and Copy
 * moves only LED and ranges between entries.
 */
using PyrometerCommunication.CTRatio;
using System;

namespace PyrometerCommunication.CTRatio
{
    [Serializable]
    public class VisualAlarmEntry
    {
        public Source Source { get; set; }

        public int Index { get; set; }

        public LED LED { get; set; }

        public double MinRange { get; set; }

        public double MaxRange { get; set; }

        /// <summary>
        /// Chains to the parameterless constructor and then sets source and index; LED and both
        /// ranges keep their defaults.
        /// </summary>
        public VisualAlarmEntry(Source source, int index) : this()
        {
            Source = source;
            Index = index;
        }

        public VisualAlarmEntry()
        {
        }

        /// <summary>
        ///  Copy the ranges and LED values
        /// </summary>
        public void Copy(VisualAlarmEntry other)
        {
            // Source and Index stay unchanged, and a null argument throws NullReferenceException
            // here.
            LED = other.LED;
            MinRange = other.MinRange;
            MaxRange = other.MaxRange;
        }

        public override string ToString()
        {
            return "Entry " + Index + " " + MinRange + " - " + MaxRange;
        }

        public bool Equals(VisualAlarmEntry other)
        {
            return other != null && Index == other.Index && LED == other.LED && MinRange == other.MinRange && MaxRange == other.MaxRange;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as VisualAlarmEntry);
        }

        public override int GetHashCode()
        {
            int hash = unchecked((int)2166136261);

            hash = unchecked(hash * 16777619 ^ Index);
            hash = unchecked(hash * 16777619 ^ (int)LED);
            // Each range is multiplied by ten and truncated, so 1.25 and 1.29 both give 12 and
            // hash alike; entries equal under Equals still share a hash.
            hash = unchecked(hash * 16777619 ^ (int)(MinRange * 10.0));
            hash = unchecked(hash * 16777619 ^ (int)(MaxRange * 10.0));

            return hash;
        }
    }
}
