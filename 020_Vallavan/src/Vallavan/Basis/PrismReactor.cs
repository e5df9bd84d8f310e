/*
 * Names nine worker kinds as a closed set of events and supplies helpers for tracing reactor
 * operations and for indentation. PrismEvent keeps one shared instance per case, told apart only
 * by an integer tag that drives equality, ordering, hashing and the Is… checks.
 * PrismEventTestTracer hands out an async reactor function whose steps are built from the tracer
 * itself. It keeps a list of (elapsed time, operation) pairs and a stopwatch, and Dump writes that
 * list to a text file in the temp folder. Indentation returns space strings, with literals for
 * widths up to nine and an immutable map caching larger widths.
 */
namespace Vallavan.Basis;

using System;

using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Channels;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

/// <summary>
/// The debugger shows the string returned by __DebugDisplay, and ",nq" drops the surrounding
/// quotes.
/// </summary>
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
[Serializable()]
public sealed class PrismEvent : IEquatable<PrismEvent>,
    IStructuralEquatable,
    IComparable<PrismEvent>,
    IComparable , IStructuralComparable {

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(PrismEvent))]
    internal PrismEvent(int _tag) {
        this._tag = _tag;
    }

    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PrismEvent WorkspaceStartupAgent =>
        _unique_WorkspaceStartupAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWorkspaceStartupAgent => Tag == 0;
    /// <summary>
    /// The tag passed here must match the UnionCase index on the property above and the number
    /// tested in its Is… property, here 0.
    /// </summary>
    internal static readonly PrismEvent _unique_WorkspaceStartupAgent = new PrismEvent(0);

    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PrismEvent SymbolIndexBuilderAgent =>
        _unique_SymbolIndexBuilderAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSymbolIndexBuilderAgent => Tag == 1;
    internal static readonly PrismEvent _unique_SymbolIndexBuilderAgent = new PrismEvent(1);

    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PrismEvent WorkspaceDiscoveryAgent =>
        _unique_WorkspaceDiscoveryAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWorkspaceDiscoveryAgent => Tag == 2;
    internal static readonly PrismEvent _unique_WorkspaceDiscoveryAgent = new PrismEvent(2);

    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PrismEvent PackageCacheAgent =>
        _unique_PackageCacheAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPackageCacheAgent => Tag == 3;
    internal static readonly PrismEvent _unique_PackageCacheAgent = new PrismEvent(3);

    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PrismEvent PackageCacheModuleAgent =>
        _unique_PackageCacheModuleAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPackageCacheModuleAgent => Tag == 4;
    internal static readonly PrismEvent _unique_PackageCacheModuleAgent = new PrismEvent(4);

    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PrismEvent WorkspaceSourceModuleAgent =>
        _unique_WorkspaceSourceModuleAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWorkspaceSourceModuleAgent => Tag == 5;
    internal static readonly PrismEvent _unique_WorkspaceSourceModuleAgent = new PrismEvent(5);

    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PrismEvent WorkspacePackageModuleAgent =>
        _unique_WorkspacePackageModuleAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWorkspacePackageModuleAgent => Tag == 6;
    internal static readonly PrismEvent _unique_WorkspacePackageModuleAgent = new PrismEvent(6);

    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PrismEvent WorkspacePackageCacheModuleAgent =>
        _unique_WorkspacePackageCacheModuleAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWorkspacePackageCacheModuleAgent => Tag == 7;
    internal static readonly PrismEvent _unique_WorkspacePackageCacheModuleAgent = new PrismEvent(7);

    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PrismEvent WorkspaceAgent =>
        _unique_WorkspaceAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWorkspaceAgent => Tag == 8;
    internal static readonly PrismEvent _unique_WorkspaceAgent = new PrismEvent(8);

    /// <summary>
    /// Exposes the case number for code that switches on it, e.g. WorkspaceAgent has Tag 8.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag { [DebuggerNonUserCode] get => this._tag; }

    [DebuggerNonUserCode]
        [System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay() {
            // Formats this value with the F# printf "%+0.8A" structured format, for the debugger
            // view only.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PrismEvent,string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PrismEvent,string>,Unit,string,string>)(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PrismEvent,string>,Unit,string,string,string>("%+0.8A"))).Invoke(this);
        }

    public override string ToString() {
        // Uses the F# "%+A" structured format, so the text comes from the printf machinery rather
        // than a hand-written switch.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PrismEvent,string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PrismEvent,string>,Unit,string,string>)(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PrismEvent,string>,Unit,string,string,PrismEvent>("%+A"))).Invoke(this);
    }

    public int CompareTo(PrismEvent? obj) {
        if (this != null) {
            if (obj != null) {
                int comparison11 = this._tag;
                int comparison12 = obj._tag;
                // Ordering is the tag difference, not just its sign; WorkspaceAgent (8) against
                // PackageCacheAgent (3) gives 5. With tags limited to 0 to 8 the subtraction
                // cannot overflow.
                return comparison11 == comparison12 ? 0 : comparison11 - comparison12;
            } else {
        // A non-null event sorts after null.
        return 1;
    }}
        return obj != null ? -1 : 0;
    }

    public int CompareTo(object obj) {
        // The cast throws InvalidCastException for an object that is not a PrismEvent, while null
        // casts to null and yields 1 through the typed overload.
        return this.CompareTo((PrismEvent)obj);
    }

    public int CompareTo(object obj, IComparer comp) {
        PrismEvent objTemp12 = (PrismEvent)obj;
        if (this != null) {
            if ((PrismEvent)obj != null) {
                int comparison11 = this._tag;
                int comparison12 = objTemp12._tag;
                // Same tag-difference ordering as the typed overload, so both comparison paths
                // sort events identically.
                return comparison11 == comparison12 ? 0 : comparison11 - comparison12;
            } else {
        return 1;
    }}
        return (PrismEvent)obj != null ? -1 : 0;
    }

    public int GetHashCode(IEqualityComparer comp) {
        // The hash is the tag itself, so events that compare equal by tag always share a hash
        // code.
        return this != null ? this._tag : 0;
    }

    public override sealed int GetHashCode() {
        // Routes through the comparer overload so both hash paths give the same value.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, IEqualityComparer comp) {
        // Any argument that is not a PrismEvent, null included, is unequal.
        return obj is PrismEvent pPrismEvent ? Equals(pPrismEvent, comp) : false;
    }

    public bool Equals(PrismEvent obj, IEqualityComparer comp) {
        if (this != null) {
            if (obj != null) {
                int comparison11 = this._tag;
                int comparison12 = obj._tag;
                // Two events are equal exactly when their tags match, even for distinct instances
                // made with the same tag.
                return comparison11 == comparison12;
            } else {
        return false;
    }}else {
        return !(obj != null);
    }}

    public bool Equals(PrismEvent? obj) {
        if (this != null) {
            if (obj != null) {
                int comparison11 = this._tag;
                int comparison12 = obj._tag;
                return comparison11 == comparison12;
            }
            else {
                return false;
            }
        } else {
            return !(obj != null);
        }
    }

    public override sealed bool Equals(object? obj) {
        // Pattern matching rejects null and other types before the tag comparison runs.
        return obj is PrismEvent pPrismEvent ? Equals(pPrismEvent) : false;
    }
}

[CompilationMapping(SourceConstructFlags.ObjectType)]
[Serializable()]
public partial class PrismEventTestTracer : IDisposable {

    /// <summary>
    /// Logger held by the tracer; none of the methods shown here read it.
    /// </summary>
    internal Serilog.ILogger logger;
    /// <summary>
    /// Reactor the tracer holds alongside its own; no method shown here calls it.
    /// </summary>
    internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> baseReactor;
    /// <summary>
    /// Each entry pairs a clock reading with an operation, and Dump prints the entries in reverse
    /// list order.
    /// </summary>
    internal FSharpList<Tuple<TimeSpan, Operation<PrismEvent>>> trace;
    /// <summary>
    /// Supplies the tick count used in the dump file name; Dispose stops it.
    /// </summary>
    internal System.Diagnostics.Stopwatch clock;
    /// <summary>
    /// Every read wraps react in a fresh function object, so callers get a reactor bound to this
    /// tracer's state.
    /// </summary>
    public FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor =>
        FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>>.FromConverter(e => react(e));
    /// <summary>
    /// Returns a delayed async, so nothing runs and no timeout starts until the result is itself
    /// run.
    /// </summary>
    public FSharpAsync<Unit> Timeout(TimeSpan timeout, FSharpAsync<Unit> computation) {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
            new Helpers.TracerAsyncSupport.UsingCancellationStep(this, timeout, computation));
    }
    public void Dump() {
        StringBuilder sb = new StringBuilder();
        // Reassigning sb is harmless because Append returns the same builder.
        sb = sb.AppendLine("PrismReactor Trace");
        sb = sb.AppendLine("==================");
        sb = sb.AppendLine();

        // Reverse walks the list from its last element to its head, so the element at the head is
        // written last.
        foreach (Tuple<TimeSpan, Operation<PrismEvent>> rc in Microsoft.FSharp.Collections.ListModule.Reverse(this.trace)) {
            Operation<PrismEvent> e7 = rc.Item2;
            TimeSpan ts5 = rc.Item1;
            // Raw TimeSpan ticks, tab-separated from the operation text, one entry per line.
            sb = sb.Append(ts5.Ticks);
            sb = sb.Append("\t");
            sb = sb.Append(e7.ToString());
            sb = sb.AppendLine();
        }

        // The name embeds the stopwatch's ElapsedTicks, so dumps taken at different moments get
        // different files. WriteAllText replaces a file of the same name.
        File.WriteAllText(Path.Combine(Path.GetTempPath(), Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(
            (Microsoft.FSharp.Core.PrintfFormat<string,Unit,string,string>)
            new Microsoft.FSharp.Core.PrintfFormat<string,Unit,string,string,long>(
                "_reactor_%i%P().txt",new object[] { this.clock.ElapsedTicks },null))), sb.ToString());
    }

    internal FSharpAsync<Unit> react(Operation<PrismEvent> e) {
        // Delay defers building the step, so calling react alone records nothing until the async
        // is run.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
            new Helpers.TracerAsyncSupport.RecordEventStep(this, e));
    }

    /// <summary>
    /// Stops the clock; the recorded trace stays and can still be dumped.
    /// </summary>
    void IDisposable.Dispose() {
        // The null-conditional lets a tracer whose clock was never set be disposed without
        // throwing.
        this.clock?.Stop();
    }
}

/// <summary>
///  Provides indentation whitespace strings; widths above nine are built once and cached.
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
[Serializable()]
public class Indentation {
    /// <summary>
    /// Immutable map; each new width replaces the field with an extended copy instead of mutating
    /// it.
    /// </summary>
    internal static FSharpMap<int, string> indentations = new FSharpMap<int, string>(System.Array.Empty<Tuple<int, string>>());
    /// <summary>
    /// Return a given indentation whitespace string
    /// </summary>
    /// <param name="index">The number of spaces</param>
    public static string At(int index) {
        // Widths 0 to 9 come from literals and are never stored in the map.
        switch (index) {
            case 0:
                return "";
            case 1:
                return " ";
            case 2:
                return "  ";
            case 3:
                return "   ";
            case 4:
                return "    ";
            case 5:
                return "     ";
            case 6:
                return "      ";
            case 7:
                return "       ";
            case 8:
                return "        ";
            case 9:
                return "         ";
            default:
                // E.g. At(12) misses on first use, builds twelve spaces and stores them, and later
                // calls return that same string.
                if (indentations.TryGetValue(index, out string cached)) {
                    return cached;
                }
                // A negative index reaches this line and makes the string constructor throw
                // ArgumentOutOfRangeException.
                string result = new string(' ', index);
                indentations = indentations.Add(index, result);
                return result;
        }
    }
}
