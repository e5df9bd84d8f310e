using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Tag, event and error helpers over an <see cref="Activity"/>. Every helper accepts a null
/// activity (the usual result when nothing listens) and then does nothing.
/// </summary>
public static partial class OpenTelemetryExtensions
{
    /// <summary>
    /// Values of primitive types, strings and arrays are kept; any other value is stored as its
    /// text, so exporters see what ToString shows.
    /// </summary>
    internal static object TagValue(object value) => value switch
    {
        null => null,
        string or bool or byte or sbyte or short or ushort or int or uint or long or ulong or float or double or decimal => value,
        System.Array => value,
        _ => value.ToString(),
    };

    public static void SetTag(this Activity activity, string key, object value) => activity?.SetTag(key, TagValue(value));

    /// <summary>
    /// Records an event named name carrying the tags.
    /// </summary>
    public static void SetTag<T>(this Activity activity, string name, IEnumerable<Tuple<string, T>> tags) => AddTaggedEvent(activity, name, tags);

    public static void AddTag(this Activity activity, string key, object value) => activity?.AddTag(key, TagValue(value));

    public static void SetTagExt(this Activity activity, string key, object value) => SetTag(activity, key, value);

    /// <summary>
    /// Renames the activity.
    /// </summary>
    public static void SetTagExt(this Activity activity, string displayName) => SetDisplayName(activity, displayName);

    public static void SetTagValue(this Activity activity, string key, object value) => SetTag(activity, key, value);

    public static void SetTagSafe(this Activity activity, string key, object value)
    {
        try
        {
            SetTag(activity, key, value);
        }
        catch (Exception)
        {
        }
    }

    public static void TrySetTag(this Activity activity, string key, object value) => SetTagSafe(activity, key, value);

    /// <summary>
    /// Sets the tag when the value is there; a null value leaves the activity unchanged.
    /// </summary>
    public static void SetOrDrop(this Activity activity, string key, object value)
    {
        if (value != null)
            SetTag(activity, key, value);
    }

    public static void __n5a18ca65d12c178aa19b61fa(Activity activity, string key, object value) => SetTag(activity, key, value);

    public static void addTagToCurrentActivity(Activity activity, string key, object value) => SetTag(activity, key, value);

    public static void addOptionTagToCurrentActivity<T>(Activity activity, string key, FSharpOption<T> value)
    {
        if (value != null)
            SetTag(activity, key, value.Value);
    }

    /// <summary>
    /// Records an event without tags.
    /// </summary>
    public static void AddTaggedEvent(this Activity activity, string eventName) => activity?.AddEvent(new ActivityEvent(eventName));

    public static void AddEvent(this Activity activity, string name) => activity?.AddEvent(new ActivityEvent(name));

    public static void AddEvent<T>(this Activity activity, string name, IEnumerable<Tuple<string, T>> tags) => AddTaggedEvent(activity, name, tags);

    public static void RecordEvent(this Activity activity, string name) => AddEvent(activity, name);

    public static void addEventToCurrentActivity(Activity activity, string name) => AddEvent(activity, name);

    public static void SetException(this Activity activity, Exception ex) => RecordException(activity, ex);

    public static void SetException<T>(this Activity activity, Exception ex, IEnumerable<Tuple<string, T>> tags) => RecordExceptionWithTags(activity, ex, tags);

    public static void SetError(this Activity activity, Exception ex) => RecordException(activity, ex);

    public static void addExceptionToCurrentActivity(Activity activity, Exception ex) => RecordException(activity, ex);

    public static void __n0528a9c32b84fefe4e64c61f(Activity activity, Exception ex) => RecordException(activity, ex);

    public static void SetDisplayName(this Activity activity, string displayName)
    {
        if (activity != null)
            activity.DisplayName = displayName;
    }

    public static void SetActivityName(this Activity activity, string displayName) => SetDisplayName(activity, displayName);

    public static void __n698f070a215d092f4fa47553(Activity activity, string displayName) => SetDisplayName(activity, displayName);
}
