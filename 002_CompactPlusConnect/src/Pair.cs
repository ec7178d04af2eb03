namespace CompactPlusConnect
{
    /// <summary>
    /// Two public mutable fields. Equality is by reference because nothing is overridden.
    /// </summary>
    public class Pair<K, V>
    {
        public K key;
        public V value;

        public Pair(K key, V value)
        {
            this.key = key;
            this.value = value;
        }
    }
}
