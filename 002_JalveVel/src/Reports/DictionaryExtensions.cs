/*
 * Gives Dictionary a GetValueOrDefault with an explicit fallback: TryGetValue supplies the stored
 * value when the key is present, and the fallback otherwise.
 */
using System.Collections.Generic;

namespace JalveVel.Reports
{
    /// <summary>
    /// Dictionary.GetValueOrDefault, which .NET Framework 4.8 lacks.
    /// </summary>
    internal static class DictionaryExtensions
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
        }
    }
}
