/*
 * Represents an event handler as one of two cases: a synchronous function from T to Unit, or a
 * function from T that returns an F# Async of Unit. Callers build values with NewSync or NewAsync.
 * They then tell the cases apart with IsSync, IsAsync, Tag or a type test on the nested Sync and
 * Async classes, and each case keeps its function in a readonly field exposed through Item.
 * Printing uses F# structured formatting, and two debugger view classes show Item when a value is
 * inspected.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.Workspace;

/// <summary>
/// A choice between synchronous and asynchronous event handlers.
/// This is compiled directly from the F# discriminated union EventHandlerChoice<'T>.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class EventHandlerChoice<T>
{
    /// <summary>
    /// The internal constructor stops types outside this assembly from deriving, so callers only
    /// meet Sync and Async. DynamicDependency keeps the generic definition's fields, properties and
    /// nested types from being removed by trimming.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventHandlerChoice<>))]
    [DebuggerNonUserCode]
    internal EventHandlerChoice() { }

    /// <summary>
    /// The function is stored as given, with no null check. Case index 0 here matches the Tag value
    /// reported for Sync.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static EventHandlerChoice<T> NewSync(FSharpFunc<T, Unit> item) => new Sync(item);

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSync => this is Sync;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static EventHandlerChoice<T> NewAsync(FSharpFunc<T, FSharpAsync<Unit>> item) => new Async(item);

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAsync => this is Async;

    /// <summary>
    /// Tag comes from a single type test: an Async yields 1 and any other instance yields 0,
    /// matching the case indexes on the factory methods. For example, NewSync(f).Tag is 0 and
    /// NewAsync(g).Tag is 1.
    /// </summary>
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this is Async ? 1 : 0;

    /// <summary>
    /// Backs the DebuggerDisplay attributes, where the nq specifier drops the surrounding quotes.
    /// It uses the same formatter as ToString but with the %+0.8A format string.
    /// </summary>
    [SpecialName, DebuggerNonUserCode]
    internal object __DebugDisplay() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<
                                FSharpFunc<EventHandlerChoice<T>, string>,
                                Microsoft.FSharp.Core.Unit,
                                string,
                                string,
                                string>("%+0.8A")).Invoke(this);

    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<
                                FSharpFunc<EventHandlerChoice<T>, string>,
                                Microsoft.FSharp.Core.Unit,
                                string,
                                string,
                                EventHandlerChoice<T>>("%+A")).Invoke(this);

    /// <summary>
    /// Case 0 holds a handler that runs directly and returns Unit.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(EventHandlerChoice<>.SyncDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Sync : EventHandlerChoice<T>
    {
        /// <summary>
        /// Hidden from the debugger so the function appears once, through Item or the debug view,
        /// and not twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpFunc<T, Unit> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventHandlerChoice<>))]
        [DebuggerNonUserCode]
        internal Sync(FSharpFunc<T, Unit>  item) { this.item = item; }

        /// <summary>
        /// Field mapping (0, 0) marks this as field 0 of case 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpFunc<T, Unit>  Item => this.item;
    }

    /// <summary>
    /// Case 1 holds a handler that returns an Async, which the caller still has to start or await.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(EventHandlerChoice<>.AsyncDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Async : EventHandlerChoice<T>
    {
        /// <summary>
        /// Hidden for the same reason as the Sync field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpFunc<T, FSharpAsync<Unit>> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventHandlerChoice<>))]
        [DebuggerNonUserCode]
        internal Async(FSharpFunc<T, FSharpAsync<Unit>>  item) { this.item = item; }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FSharpFunc<T, FSharpAsync<Unit>>  Item => this.item;
    }

    /// <summary>
    /// Debugger proxy for Sync: when a Sync is inspected, the debugger shows this object's Item
    /// instead of the Sync's own members. It reads the internal field directly rather than the
    /// public property.
    /// </summary>
    [SpecialName]
    internal class SyncDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Sync _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventHandlerChoice<>))]
        [DebuggerNonUserCode]
        public SyncDebugView(Sync obj)  { _obj = obj; }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpFunc<T, Unit>  Item => this._obj.item;
    }

    /// <summary>
    /// Mirrors SyncDebugView for the Async case.
    /// </summary>
    [SpecialName]
    internal class AsyncDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Async _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventHandlerChoice<>))]
        [DebuggerNonUserCode]
        public AsyncDebugView(Async obj)  { _obj = obj; }

        /// <summary>
        /// Mapping (1, 0) matches Async.Item, so the view and the case expose the same field of
        /// case 1.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FSharpFunc<T, FSharpAsync<Unit>>  Item => this._obj.item;
    }
}
