using System.Collections.Generic;

namespace CompactPlusConnect
{
    /// <summary>
    /// Both maps are stored as passed and never checked against each other; a missing key throws
    /// KeyNotFoundException.
    /// </summary>
    public class Bidictionary<K, V>
    {
        private readonly Dictionary<K, V> forward;
        private readonly Dictionary<V, K> reverse;

        public Bidictionary(Dictionary<K, V> forward, Dictionary<V, K> reverse)
        {
            this.forward = forward;
            this.reverse = reverse;
        }

        public V GetValue(K key)
        {
            return forward[key];
        }

        public K GetKey(V value)
        {
            return reverse[value];
        }
    }
}
