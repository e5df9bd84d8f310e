/*
 * Typed resource lookup: the key is searched through Application.TryFindResource and the hit is
 * cast with as, so a missing key and a resource of another type both give null and false.
 */
using System.Windows;

namespace IxdaRio.Mvvm
{
    public static class ApplicationResources
    {
        public static bool TryFindResource<T>(this Application application, object resourceKey, out T result) where T : class
        {
            object? resource = application.TryFindResource(resourceKey);

            result = resource as T;
            return result is not null;

        }

        public static bool TryFindResource<T>(object resourceKey, out T result) where T : class
        {
            // With no current Application there is nothing to search.
            if (Application.Current is null)
            {
                result = default;
                return false;
            }
            return Application.Current.TryFindResource(resourceKey, out result);
        }
    }
}
