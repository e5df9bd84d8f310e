/*
 * Models a pipeline message as an F#-style union of three cases (value, status text, error). Each
 * case is a sealed nested class whose constructor fixes the tag, and the base Item yields a value
 * only for value signals. SignalModule's map and any work on values and let status and error
 * messages through.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Process.Signal;

/// <summary>
/// One message of a signal pipeline: a value, a status text, or an error.
/// </summary>
[Serializable]
[DebuggerDisplay("{ToString(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Signal<T>
{
    /// <summary>
    /// Case numbers in declaration order; each matches the case index in that case's Field
    /// attribute and is what Tag holds.
    /// </summary>
    public static class Tags
    {
        public const int ValueSignal = 0;
        public const int StatusSignal = 1;
        public const int ErrorSignal = 2;
    }

    /// <summary>
    /// Internal, so only this assembly's case classes set the tag, each passing its own constant.
    /// </summary>
    internal Signal(int tag) => Tag = tag;

    public int Tag { get; }

    public bool IsValueSignal => Tag == Tags.ValueSignal;
    public bool IsStatusSignal => Tag == Tags.StatusSignal;
    public bool IsErrorSignal => Tag == Tags.ErrorSignal;

    public static Signal<T> NewValueSignal(T item) => new ValueSignal(item);
    public static Signal<T> NewStatusSignal(string item) => new StatusSignal(item);
    public static Signal<T> NewErrorSignal(Exception item) => new ErrorSignal(item);

    /// <summary>The value of a value signal; None (null) for the other cases.</summary>
    public FSharpOption<T> Item => this is ValueSignal v ? FSharpOption<T>.Some(v.Item) : null;

    [Serializable]
    public sealed class ValueSignal : Signal<T>
    {
        internal ValueSignal(T item) : base(Tags.ValueSignal) => Item = item;

        /// <summary>
        /// Hides the option-typed base Item: read through a ValueSignal it is the bare value,
        /// through a Signal&lt;T&gt; it is Some value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public new T Item { get; }

        public override string ToString() => $"ValueSignal {Item}";
    }

    [Serializable]
    public sealed class StatusSignal : Signal<T>
    {
        internal StatusSignal(string item) : base(Tags.StatusSignal) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public new string Item { get; }

        public override string ToString() => $"StatusSignal \"{Item}\"";
    }

    [Serializable]
    public sealed class ErrorSignal : Signal<T>
    {
        internal ErrorSignal(Exception item) : base(Tags.ErrorSignal) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public new Exception Item { get; }

        /// <summary>
        /// The null-conditional keeps ToString from throwing on a missing exception; the text is
        /// then just the case name and a space.
        /// </summary>
        public override string ToString() => $"ErrorSignal {Item?.Message}";
    }
}

/// <summary>
/// The default arm of map is reached only by a Signal subclass other than the three cases; any
/// returns true for non-value signals, so a filter built on it keeps them.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class SignalModule
{
    /// <summary>Maps the value of a value signal; status and error signals pass unchanged.</summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static Signal<U> map<T, U>(FSharpFunc<T, U> mapping, Signal<T> signal) => signal switch
    {
        Signal<T>.ValueSignal v => Signal<U>.NewValueSignal(mapping.Invoke(v.Item)),
        Signal<T>.StatusSignal s => Signal<U>.NewStatusSignal(s.Item),
        Signal<T>.ErrorSignal e => Signal<U>.NewErrorSignal(e.Item),
        _ => throw new MatchFailureException("Signal", 0, 0),
    };

    /// <summary>Tests the value of a value signal; status and error signals always pass.</summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static bool any<T>(FSharpFunc<T, bool> predicate, Signal<T> signal) =>
        signal is not Signal<T>.ValueSignal v || predicate.Invoke(v.Item);
}
