using System;
using System.Collections.Immutable;
using System.Windows;

namespace IxdaRio.Mvvm
{
    /// <summary>
    /// Caches resources found through ApplicationResources so repeat lookups skip the resource
    /// search. Only non-null results are stored, so a missing key is searched again on every call.
    /// </summary>
    public sealed class ResourceCache
    {
        private ImmutableDictionary<object, object> map = ImmutableDictionary<object, object>.Empty;

        public bool TryGet<T>(object resourceKey, out T result) where T : class
        {
            // A cached entry of another type is not returned; the key is looked up again and the
            // entry is replaced.
            if (map.TryGetValue(resourceKey, out object o) && o is T t)
            {
                result = t;
                return true;
            }

            var found = ApplicationResources.TryFindResource(resourceKey, out result);

            if (result != null)
            {
                // The map is immutable, so each add swaps in a whole new dictionary.
                map = map.SetItem(resourceKey, result);
            }

            return found;
        }

        /// <summary>
        /// Gets a specific resource object. If the resource does not exist, the default value is returned.
        /// </summary>
        /// <typeparam name="T">The type/value of the object to find.</typeparam>
        /// <param name="resourceKey">The key of the object to find.</param>
        /// <param name="defaultValue">The value to return if no resource exists. If not provided, null is returned.</param>
        public T GetOrDefault<T>(object resourceKey, T defaultValue = null) where T : class
        {
            return TryGet<T>(resourceKey, out var result) ? result : defaultValue;
        }

        /// <summary>
        /// Gets a specific resource object. If the resource does not exist, the result of the generator will be returned.
        /// </summary>
        /// <typeparam name="T">The type/value of the object to find.</typeparam>
        /// <param name="resourceKey">The key of the object to find.</param>
        /// <param name="defaultValueGenerator">A method to generate the value to return if the resource does not exist.</param>
        public T GetOrDefault<T>(object resourceKey, Func<T> defaultValueGenerator) where T : class
        {
            // The generator runs only when the lookup fails.
            return TryGet<T>(resourceKey, out var result) ? result : defaultValueGenerator();
        }
    }
}
