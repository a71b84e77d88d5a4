using System.Collections.Generic;
using System.Linq;

namespace BellaTro.RiskFinder.Analysis.Utility
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Add to dictionary by incrementing value or setting to one when key is not present in TryGetValue.
        /// </summary>
        public static void AddOrIncrement<T>(this Dictionary<T, int> dictionary, T key)
        {
            // The returned bool is ignored because a missing key leaves frequency at 0.
            dictionary.TryGetValue(key, out var frequency);

            // Changes dictionary[key] to frequency + 1, or 1 when not present
            dictionary[key] = frequency + 1;
        }

        /// <summary>
        /// If dictionary has key, decrement its value or remove it.
        /// </summary>
        public static void RemoveOrDecrement<T>(this Dictionary<T, int> dictionary, T key)
        {
            // The key must already be present, or this throws KeyNotFoundException. Removing the
            // key at zero keeps every stored count positive.
            dictionary[key]--;
            if (dictionary[key] == 0)
            {
                dictionary.Remove(key);
            }
        }

        /// <summary>
        /// Returns an enumeration of keys that is used to reach a certain threshold. For example the function
        /// returns [3, 2] for dict [1: 1, 2: 3, 3: 5], threshold 7 where dict contains key:frequency. The frequency may be
        /// any integer value, and the threshold always smaller than the sum of all values in the dictionary.
        /// </summary>
        public static IEnumerable<T> GetCommonValues<T>(this Dictionary<T, int> dictionary, double threshold)
        {
            var currentCount = 0;
            // The key whose count reaches or passes the threshold is still returned. With counts
            // 5, 3 and 1 and threshold 7, the totals go 5, then 8, then the loop stops. Equal
            // counts keep dictionary order.
            foreach (var (key, frequency) in dictionary.OrderByDescending(x => x.Value))
            {
                if (currentCount >= threshold)
                {
                    break;
                }
                yield return key;
                currentCount += frequency;
            }
        }
    }
}
