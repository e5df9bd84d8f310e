namespace Vallavan.Basis;

using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.Metrics;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog.Events;

public static partial class OpenTelemetryExtensions
{
    public static Activity StartActivityWithLink(this ActivitySource source, string name, ActivityLink link)
    {
        // Passing a default parent context makes the new activity take Activity.Current as its
        // parent; the link only records a causal tie, so trace parentage is unchanged.
        // StartActivity returns null when no listener samples this source, so callers must handle
        // a null result.
        return source.StartActivity(ActivityKind.Internal, default(ActivityContext), null, new[] { link }, default(DateTimeOffset), name);
    }

    public static Activity StartActivityLinkedTo(this ActivitySource source, string name, Activity linkedActivity)
    {
        // With no activity to link to, this starts a plain internal activity with no links rather
        // than a link to an empty context.
        if (linkedActivity == null)
        {
            return source.StartActivity(name, ActivityKind.Internal);
        }

        // Only the linked activity's context is captured, so later changes to its tags or status
        // do not affect the link.
        return source.StartActivity(ActivityKind.Internal, default(ActivityContext), null, new[] { new ActivityLink(linkedActivity.Context) }, default(DateTimeOffset), name);
    }

    public static ActivityTagsCollection ToTagsCollection<T>(IEnumerable<Tuple<string, T>> tags)
    {
        // The mapper is one shared static instance, so no closure is allocated per call.
        return new ActivityTagsCollection(SeqModule.Map(TagPairMapper<T>.Instance, tags));
    }

    public static TagList ToTagList<T>(IEnumerable<Tuple<string, T>> tags)
    {
        // The tags are copied into an array before the span is taken, so the TagList holds its own
        // values and does not depend on the source sequence being enumerated again.
        var memory = new ReadOnlyMemory<KeyValuePair<string, object>>(SeqModule.Map(ReadOnlyTagPairMapper<T>.Instance, tags).ToArray());
        return new TagList(memory.Span);
    }

    public static ActivityContext GetContextOrDefault(Activity activity)
    {
        if (activity == null)
        {
            // A null activity yields the default context, which has a zero trace id and is treated
            // as "no parent" when passed to StartActivity.
            return default(ActivityContext);
        }

        return activity.Context;
    }

    public static void AddTaggedEvent<T>(this Activity activity, string eventName, IEnumerable<Tuple<string, T>> tags)
    {
        // A null activity, the usual result when nothing is listening, is ignored, so callers can
        // pass the result of StartActivity straight in.
        if (activity != null)
        {
            var tagsCollection = new ActivityTagsCollection(SeqModule.Map(EventTagPairMapper<T>.Instance, tags));
            // A default timestamp makes ActivityEvent use the current UTC time.
            activity.AddEvent(new ActivityEvent(eventName, default(DateTimeOffset), tagsCollection));
        }
    }

    public static void RecordException(this Activity activity, Exception theException)
    {
        // This is an empty tag list passed by reference, so the exception event carries only the
        // standard exception tags.
        var tags = default(TagList);
        if (activity != null)
        {
            // The status is set to Error even when the exception is null, so callers can mark
            // failure without an exception object.
            activity.SetStatus(ActivityStatusCode.Error);
            if (theException != null)
            {
                activity.AddException(theException, in tags);
            }
        }
    }

    public static void RecordExceptionWithTags<T>(this Activity activity, Exception theException, IEnumerable<Tuple<string, T>> tags)
    {
        if (activity != null)
        {
            activity.SetStatus(ActivityStatusCode.Error);
            // The tags are converted before the null check on the exception, so the tag sequence
            // is enumerated even when no exception event is added.
            var tagList = ToTagList(tags);
            if (theException != null)
            {
                activity.AddException(theException, in tagList);
            }
        }
    }

    /// <summary>
    /// The three mapper classes are identical. Each is a separate type with its own static
    /// Instance, so no closure is allocated per call.
    /// </summary>
    [Serializable]
    internal sealed class TagPairMapper<T> : FSharpFunc<Tuple<string, T>, KeyValuePair<string, object>>
    {
        internal static readonly TagPairMapper<T> Instance = new TagPairMapper<T>();

        public override KeyValuePair<string, object> Invoke(Tuple<string, T> tag)
        {
            return new KeyValuePair<string, object>(tag.Item1, tag.Item2);
        }
    }

    [Serializable]
    internal sealed class ReadOnlyTagPairMapper<T> : FSharpFunc<Tuple<string, T>, KeyValuePair<string, object>>
    {
        internal static readonly ReadOnlyTagPairMapper<T> Instance = new ReadOnlyTagPairMapper<T>();

        public override KeyValuePair<string, object> Invoke(Tuple<string, T> tag)
        {
            return new KeyValuePair<string, object>(tag.Item1, tag.Item2);
        }
    }

    [Serializable]
    internal sealed class EventTagPairMapper<T> : FSharpFunc<Tuple<string, T>, KeyValuePair<string, object>>
    {
        internal static readonly EventTagPairMapper<T> Instance = new EventTagPairMapper<T>();

        public override KeyValuePair<string, object> Invoke(Tuple<string, T> tag)
        {
            return new KeyValuePair<string, object>(tag.Item1, tag.Item2);
        }
    }
}

/// Defines constants for telemetry sources and meters.
public static class PrismMetrics
{
    /// Defines a meter to track parsing
    public static class AlParser
    {
        /// Defines the name of the meter used to track parsing
        public const string MeterName = "IxdaRio.Al.AlParser";

        /// <summary>
        /// Every meter here is version "1.0.0". Exporters may group series by name and version, so
        /// changing the version splits existing metrics.
        /// </summary>
        internal static MeterOptions Options { get; } = new MeterOptions(MeterName) { Version = "1.0.0" };

        /// Defines a meter to track parsing
        public static Meter Meter { get; } = new Meter(Options);
    }

    /// Defines a meter to track workspaces
    public static class Workspace
    {
        /// Defines the name of the meter used to track workspaces
        public const string MeterName = "IxdaRio.Al.Workspace";

        internal static MeterOptions Options { get; } = new MeterOptions(MeterName) { Version = "1.0.0" };

        /// Defines a meter to track workspaces
        public static Meter Meter { get; } = new Meter(Options);
    }

    /// Defines a meter to track indices
    public static class Index
    {
        /// Defines the name of the meter used to track indices
        public const string MeterName = "IxdaRio.Al.Index";

        internal static MeterOptions Options { get; } = new MeterOptions(MeterName) { Version = "1.0.0" };

        /// Defines a meter to track indices
        public static Meter Meter { get; } = new Meter(Options);
    }

    /// Defines a meter to track prism core
    public static class PrismCore
    {
        /// Defines the name of the meter used to track prism core
        public const string MeterName = "IxdaRio.Al.PrismCore";

        internal static MeterOptions Options { get; } = new MeterOptions(MeterName) { Version = "1.0.0" };

        /// Defines a meter to track prism core
        public static Meter Meter { get; } = new Meter(Options);
    }
}

/// Defines constants for telemetry sources and meters.
public static class PrismTelemetryConstants
{
    /// Defines the service name used for telemetry.
    public const string ServiceName = "Prism for AL";
    /// Defines the source name used for telemetry.
    public const string SourceName = "IxdaRio.Al";
    /// Defines the source name used for custom telemetry.
    public const string CustomSourceName = "IxdaRio.Al.Custom";
    /// Determines whether extensive telemetry should be used.
    public const bool IsUsingExtensiveTelemetry = false;
}

/// <summary>
/// Listeners and OpenTelemetry configuration must subscribe to these exact source names, or
/// StartActivity on these sources returns null.
/// </summary>
public static class PrismTelemetry
{
    /// Defines the activity source used for telemetry.
    public static ActivitySource activitySource { get; } = new ActivitySource(PrismTelemetryConstants.SourceName);

    /// Defines the activity source used for custom telemetry.
    public static ActivitySource customActivitySource { get; } = new ActivitySource(PrismTelemetryConstants.CustomSourceName);
}

/// Provides utility functions for working with telemetry hosts.
public static class TelemetryHost
{
    /// Flushes the telemetry data for the specified host if it implements ITelemetryHost.
    public static void Flush(object host)
    {
        // Any exception from the flush is discarded, so a failing exporter cannot break the
        // caller, for example during shutdown.
        try
        {
            // Hosts that do not implement ITelemetryHost, including null, are ignored without any
            // error.
            if (host is ITelemetryHost telemetryHost)
            {
                telemetryHost.ForceFlushTelemetry();
            }
        }
        catch (Exception)
        {
        }
    }
}

[Serializable]
public sealed class AccessControlToken : IAccessControlToken
{
    internal string name;
    /// <summary>
    /// The set is held in an FSharpRef, so replacing its contents changes the permissions seen
    /// through Controls and Allows on this same token without making a new token.
    /// </summary>
    internal FSharpRef<FSharpSet<AccessControl>> controls;

    string IAccessControlToken.Name => this.name;

    /// <summary>
    /// Each check reads the current contents of the ref cell, so the answer reflects the latest
    /// grant or revoke.
    /// </summary>
    bool IAccessControlToken.Allows(AccessControl control) => this.Controls.Contains(control);

    public FSharpSet<AccessControl> Controls => this.controls.contents;

    internal AccessControlToken(string name, FSharpSet<AccessControl> controls)
    {
        this.name = name;
        this.controls = new FSharpRef<FSharpSet<AccessControl>>(controls);
    }

    /// <summary>
    /// A token named name that allows exactly the given controls.
    /// </summary>
    public static AccessControlToken GrantAccessTo(string name, IEnumerable<AccessControl> controls) =>
        new AccessControlToken(name, new FSharpSet<AccessControl>(controls));

    /// <summary>
    /// A token named name that allows reading only.
    /// </summary>
    public static AccessControlToken ReadAccessTo(string name) => GrantAccessTo(name, new[] { AccessControl.Read });

    /// <summary>
    /// The controls of a set as text, e.g. "{ R W }" (mnemonic or short) or "{ Read Write }"; an
    /// empty set reads "{ none }".
    /// </summary>
    public static string Format(FSharpSet<AccessControl> controls, bool mnemonic, bool @short, string name)
    {
        var stringBuilder = new StringBuilder("{");
        if (controls.IsEmpty)
        {
            stringBuilder.Append(" none");
        }

        foreach (AccessControl control in controls)
        {
            stringBuilder.Append(control.Mnem(mnemonic, @short));
        }

        stringBuilder.Append(" }");
        return stringBuilder.ToString();
    }

    /// <summary>
    /// The prefix depends on mnemonic. Control strings are appended with no separator, for example
    /// "AC_MNEM: {" followed by each Mnem result and then " }".
    /// </summary>
    public string ToString(bool mnemonic, bool @short)
    {
        var stringBuilder = new StringBuilder();
        if (mnemonic)
        {
            stringBuilder.Append("AC_MNEM: {");
        }
        else
        {
            stringBuilder.Append("AC_ACCS: {");
        }

        foreach (AccessControl control in this.controls.contents)
        {
            stringBuilder.Append(control.Mnem(mnemonic, @short));
        }

        stringBuilder.Append(" }");
        return stringBuilder.ToString();
    }
}

[Serializable]
internal enum HalfRegion : byte
{
    Lower = 0,
    Upper = 1,
}

public interface IAccessControlToken
{
    string Name { get; }
    bool Allows(AccessControl control);
    FSharpSet<AccessControl> Controls { get; }
    string ToString(bool mnemonic, bool @short);
}

public interface IAccessControlTokenSource : IDisposable
{
    IAccessControlToken Token { get; }
    /// <summary>
    /// Grant, Revoke and SetDesiredState take lists, so one call can change several controls at
    /// once.
    /// </summary>
    void Grant(FSharpList<AccessControl> controls);
    void Revoke(FSharpList<AccessControl> controls);
    void SetDesiredState(FSharpList<AccessControl> desiredState);
}

public interface ILogCommitter : ILogWriter, IDisposable
{
    void WriteToLog();
}

public interface ILogWriter
{
    bool IsEnabled(LogEventLevel level);
    void Write(params LogInstr[] args);
    void Text(string text);
    void Var(string label, object var);
    void Eq(string label, object var);
    void Newline();
    void EnsureNewline();
    void Indent();
    void Unindent();
    void Noindent();
    void Space();
    void Tab();
    LogInstr[] Program { get; }

    /// <summary>
    /// Writes the instructions (the same as Write).
    /// </summary>
    void Text(params LogInstr[] instrs) => Write(instrs);

    /// <summary>
    /// Runs body with everything it writes indented one level deeper.
    /// </summary>
    void Indent(FSharpFunc<Unit, Unit> body) => ILogWriterExtensions.Indent(this, body);

    /// <summary>
    /// Names the section that the next WithScope opens.
    /// </summary>
    void SetActiveVerbosity(string section) => ILogWriterExtensions.SetActiveVerbosity(this, section);

    /// <summary>
    /// Writes the pending section name, then runs body indented below it.
    /// </summary>
    void WithScope(FSharpFunc<Unit, Unit> body) => ILogWriterExtensions.WithScope(this, body);
}

/// <summary>
/// The compare function is curried: it is applied to x first and then to y. A negative result means
/// x sorts before y, following the Comparer convention.
/// </summary>
[Serializable]
public sealed class LambdaComparer<T> : Comparer<T>
{
    internal FSharpFunc<T, FSharpFunc<T, int>> compare;

    /// <summary>A comparer that orders by the given (curried) comparison function.</summary>
    public static LambdaComparer<T> New(FSharpFunc<T, FSharpFunc<T, int>> compare) => new LambdaComparer<T> { compare = compare };

    /// <summary>
    /// compare must be set before use, or this call throws a NullReferenceException.
    /// </summary>
    public override int Compare(T x, T y) => this.compare.Invoke(x).Invoke(y);
}

/// <summary>
/// Represents a lambda-based equality comparer.
/// </summary>
/// <typeparam name="T">The type of elements to compare.</typeparam>
[Serializable]
public sealed class LambdaEqualityComparer<T> : EqualityComparer<T>
{
    internal FSharpFunc<T, int> hashCode;
    internal FSharpFunc<T, FSharpFunc<T, bool>> eq;

    /// <summary>
    /// eq and hashCode must agree: values that eq treats as equal must get the same hash code, or
    /// dictionary and set lookups will miss.
    /// </summary>
    public override bool Equals(T x, T y) => this.eq.Invoke(x).Invoke(y);

    public override int GetHashCode(T o) => this.hashCode.Invoke(o);
}

public interface IMultiMap<TKey, TValue> : IReadOnlyMultiMap<TKey, TValue>
{
    void Add(TKey key, TValue value);

    /// <summary>
    /// Removes an entry from the multi-map.
    /// </summary>
    bool RemoveKey(TKey key);

    /// <summary>
    /// Returns a bool, so callers can tell whether the pair was present.
    /// </summary>
    bool RemoveValue(TKey key, TValue value);

    void Clear();
}

public interface IReadOnlyMultiMap<TKey, TValue>
{
    IEqualityComparer<TKey> Comparer { get; }

    /// <summary>
    /// Fetches all keys in the multimap.
    /// </summary>
    /// <remarks>
    /// This will return unique keys, not one key per item contained.
    /// This returns an enumerable that walks the entire dictionary,
    /// so don't call it many times if you can avoid it.
    /// </remarks>
    IEnumerable<TKey> Keys { get; }

    /// <summary>
    /// Fetches all values contained in the multimap.
    /// </summary>
    /// <remarks>
    /// This will return unique values, not one value per item contained.
    /// This returns an enumerable that walks the entire dictionary,
    /// so don't call it many times if you can avoid it.
    /// </remarks>
    IEnumerable<TValue> Values { get; }

    /// <summary>
    /// Fetches all keys in the multimap which also have an associated value.
    /// </summary>
    IEnumerable<KeyValuePair<TKey, TValue>> Items { get; }

    /// <summary>
    /// KeyCount counts distinct keys, while ValueCount is kept separate because one key can hold
    /// many values.
    /// </summary>
    int KeyCount { get; }

    int ValueCount { get; }

    /// <summary>
    /// Gets the list of all values associated with the specified key.
    /// </summary>
    /// <remarks>
    /// This returns a read-only view of the actual values in the multi-map.
    /// It doesn't perform a full copy of those values, so is efficient, but it's important to be
    /// aware that any changes in the multi-map will be immediately reflected in this view.
    /// </remarks>
    IReadOnlyList<TValue> GetValues(TKey key);

    /// <summary>
    /// The number of values associated with a specified key.
    /// </summary>
    int KeyValueCount(TKey key);

    /// <summary>
    /// Get the first value associated with the specified key.
    /// </summary>
    /// <remarks>
    /// 'Throws' a KeyNotFoundException if the key doesn't exist.
    /// </remarks>
    TValue FirstValue(TKey key);

    /// <summary>
    /// Try to get the first value associated with the specified key.
    /// </summary>
    FSharpOption<TValue> TryFirstValue(TKey key);

    /// <summary>
    /// Gets the associated value, assuming the caller knows it will only be a single value.
    /// </summary>
    /// <returns>the associated value</returns>
    /// <remarks>
    /// If the key doesn't exist, a KeyNotFoundException will be 'thrown'.
    /// In debug mode if there is more than one value for the key, this will assert, but not in release mode.
    /// </remarks>
    TValue ExactlyOneValue(TKey key);

    /// <summary>
    /// Gets the associated value, assuming the caller knows it will only be a single value.
    /// </summary>
    /// <returns>the associated value or None</returns>
    /// <remarks>
    /// If the key doesn't exist, a KeyNotFoundException will be 'thrown'.
    /// In debug mode if there is more than one value for the key, this will assert, but not in release mode.
    /// </remarks>
    FSharpOption<TValue> TryExactlyOneValue(TKey key);

    /// <summary>
    /// Returns all values matching the predicate.
    /// </summary>
    IEnumerable<TValue> FindValues(TKey key, FSharpFunc<TValue, bool> predicate);

    /// <summary>
    /// See if a matching value exists, returning Some if it exists or None
    /// if it doesn't.
    /// </summary>
    FSharpOption<TValue> TryFindValue(TKey key, FSharpFunc<TValue, bool> predicate);

    /// <summary>
    /// See if a matching value exists
    /// </summary>
    bool ValueExists(TKey key, FSharpFunc<TValue, bool> predicate);

    bool ContainsKey(TKey key);

    /// <summary>
    /// Each key maps to an immutable array of its values, so the result is a snapshot that later
    /// changes to the map do not affect, unlike GetValues.
    /// </summary>
    FrozenDictionary<TKey, ImmutableArray<TValue>> ToBlockFrozenDictionary();
}
