using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Helpers of the content list builder.
    /// </summary>
    public static class AveCLUtility
    {
        /// <summary>The value under the key, or the default when the dictionary is null or lacks it.</summary>
        public static TValue GetFromDictionary<TKey, TValue>(TKey key, IDictionary<TKey, TValue> dictionary)
        {
            TValue value;
            if (dictionary != null && dictionary.TryGetValue(key, out value))
                return value;
            return default(TValue);
        }
    }
}
