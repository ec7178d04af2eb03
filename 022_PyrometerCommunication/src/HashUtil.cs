/*
 * Combines hash codes into one int by multiply-and-add: start from a fixed base, then for each
 * item multiply by a prime and add the item's hash. Order matters, so [1,2] and [2,1] give
 * different results. The dictionary overload feeds each key and value through the params overload,
 * so its result depends on enumeration order.
 */
using System.Collections;
using System.Collections.Generic;

namespace PyrometerCommunication
{
    public class HashUtil
    {
        public const int HashingMultiplier = 16777619;
        /// <summary>
        /// The base is above int.MaxValue, so unchecked lets it wrap to a negative int.
        /// </summary>
        public const int HashingBase = unchecked((int)2166136261);

        public static int GetHashCode(params object[] objects)
        {
            var hash = HashingBase;

            foreach (var o in objects)
            {
                // Arrays are folded element by element so equal contents add the same values;
                // other objects contribute their own hash.
                if (o.GetType().IsArray)
                {
                    var e = o as IEnumerable;
                    foreach (var value in e)
                    {
                        hash = (hash * HashingMultiplier) + value.GetHashCode();
                    }
                }
                else
                {
                    hash = (hash * HashingMultiplier) + o.GetHashCode();
                }
            }

            return hash;
        }
        public static int GetHashCode<T>(T[] array)
        {
            // A null array hashes to 0, while an empty one returns the base unchanged.
            if (array == null) return 0;

            var hash = HashingBase;
            foreach (var item in array)
            {
                hash = (hash * HashingMultiplier) + item.GetHashCode();
            }

            return hash;
        }
        public static int GetHashCode<TKey, TValue>(Dictionary<TKey, TValue> dictionary)
        {
            if (dictionary == null) return 0;

            var hash = HashingBase;
            foreach (var kvp in dictionary)
            {
                // Each entry is hashed as a pair starting from the base, then folded in like an
                // array item.
                hash = (hash * HashingMultiplier) + GetHashCode(kvp.Key, kvp.Value);
            }

            return hash;
        }
    }
}
