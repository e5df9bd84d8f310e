/*
 * Looks up typed WPF application resources and memoizes them. ResourceCache checks its own map
 * first, otherwise queries Application.Current and stores the outcome, misses included.
 */
using System;
using System.Collections.Immutable;
using System.Windows;

namespace Vallavan.Controls;

public static class ApplicationResources
{
    public static bool TryFindResource<T>(this Application application, object resourceKey, out T? result) where T : class
    {
        var tryFindResource = application.TryFindResource(resourceKey);
        // A missing resource and one of another type both give null and false.
        result = tryFindResource as T;
        return result is not null;
    }

    public static bool TryFindResource<T>(object resourceKey, out T? result) where T : class
    {
        return TryFindResource(Application.Current, resourceKey, out result);
    }
}

public sealed class ResourceCache
{
    /// <summary>
    /// Replaced, never mutated, on each write.
    /// </summary>
    private ImmutableDictionary<object, object?> map = ImmutableDictionary<object, object?>.Empty;

    public bool TryGet<T>(object resourceKey, out T? result) where T : class
    {
        // A stored null or a value not of type T fails this test, so misses are looked up again on
        // every call.
        if (map.TryGetValue(resourceKey, out var cachedResult) && cachedResult
                is T resultCache)
        {
            result = resultCache;
            return true;
        }

        var gotResource = ApplicationResources.TryFindResource(resourceKey, out result);
        // Overwrites any earlier entry for the key, including one stored for another type.
        map = map.SetItem(resourceKey, result);
        return gotResource;
    }

    public T GetOrDefault<T>(object resourceKey, T? defaultValue = null) where T : class
    {
        return TryGet<T>(resourceKey, out var result) ? result! : defaultValue!;
    }

    public T GetOrDefault<T>(object resourceKey, Func<T> defaultValueGenerator) where T : class
    {
        return TryGet<T>(resourceKey, out var result) ? result! : defaultValueGenerator();
    }
}
