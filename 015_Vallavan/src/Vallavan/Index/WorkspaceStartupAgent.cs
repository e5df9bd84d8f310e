/*
 * Defines two four-case F# union types for workspace startup. WorkspaceStartupStage is the public
 * view of how far startup has got. WorkspaceStartupAgentState is the startup agent's internal
 * state, and it also decides which incoming messages the agent may handle and when it has stopped.
 * Both types carry only an integer tag from 0 to 3 and keep one shared instance per case.
 * Equality, ordering and hashing all look at that tag alone. The two types use the same tag
 * numbers in the same order, so code can compare them by Tag. Text comes from F# structured
 * printing, except for the agent state's Name property.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index;

/// <summary>
/// Public stage value with four cases and no case data. RequireQualifiedAccess makes F# callers
/// write WorkspaceStartupStage.Indexing instead of the bare case name. The SumType mapping lets F#
/// code pattern-match on it as an ordinary union.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[global::System.Serializable, global::System.Runtime.InteropServices.StructLayout(global::System.Runtime
    .InteropServices
    .LayoutKind.Auto,
    CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class WorkspaceStartupStage : global::System.IEquatable<global::Vallavan.Index.WorkspaceStartupStage>,
    global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Index.
        WorkspaceStartupStage>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// Case number: 0 is Initial, 1 is Discovery, 2 is Indexing and 3 is Completed. Every
    /// comparison, equality test and hash below reads only this value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// One cached instance per case, handed out by the static case properties, so callers normally
    /// share these four objects. Equality still compares tags, not references, so a separately
    /// built instance with the same tag counts as the same case.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceStartupStage _unique_Initial = new WorkspaceStartupStage(0);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceStartupStage _unique_Discovery = new WorkspaceStartupStage(1);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceStartupStage _unique_Indexing = new WorkspaceStartupStage(2);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceStartupStage _unique_Completed = new WorkspaceStartupStage(3);

    /// <summary>
    /// DynamicDependency keeps this type's fields, nested types and properties from being trimmed.
    /// F# "%A" printing and similar tools reach those members through reflection.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(global::Vallavan.Index.WorkspaceStartupStage))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WorkspaceStartupStage(int _tag)
    {
        // The tag is stored as passed. In this type the only callers are the four static fields
        // above, each with a distinct value from 0 to 3.
        this._tag = _tag;
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static global::Vallavan.Index.WorkspaceStartupStage Initial
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Initial; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsInitial
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return Tag == 0; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static global::Vallavan.Index.WorkspaceStartupStage Discovery
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Discovery; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsDiscovery
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return Tag == 1; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static global::Vallavan.Index.WorkspaceStartupStage Indexing
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Indexing; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsIndexing
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return Tag == 2; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static global::Vallavan.Index.WorkspaceStartupStage Completed
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Completed; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsCompleted
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return Tag == 3; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _tag; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators
            .PrintFormatToString<
                global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceStartupStage, string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<
                    global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceStartupStage, string>,
                    global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A"))
            .Invoke(this);
    }

    /// <summary>
    /// Formats through F# "%+A". For a case without fields this prints the case name, so
    /// Indexing.ToString() gives "Indexing".
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators
            .PrintFormatToString<
                global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceStartupStage, string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<
                    global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceStartupStage, string>,
                    global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Index.WorkspaceStartupStage>(
                    "%+A"))
            .Invoke(this);
    }

    /// <summary>
    /// Casts before comparing. A non-null argument of another type throws InvalidCastException,
    /// while null casts to null and falls into the branch that returns 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((global::Vallavan.Index.WorkspaceStartupStage)obj);
    }

    /// <summary>
    /// The comparer argument is never consulted. The result is the raw tag difference: Completed
    /// (3) against Discovery (1) gives 2, and Initial against Completed gives -3. Callers must
    /// therefore test only the sign, not expect -1, 0 or 1.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        var a = (global::Vallavan.Index.WorkspaceStartupStage)obj;

        if (a != null)
        {
            var num = _tag;
            var tag = a._tag;
            if (num == tag)
            {
                return 0;
            }

            return num - tag;
        }

        return 1;
    }

    /// <summary>
    /// Orders cases by their tags, which follow declaration order, so Initial &lt; Discovery &lt;
    /// Indexing &lt; Completed. A null argument sorts before every case, giving 1.
    /// </summary>
    public int CompareTo(global::Vallavan.Index.WorkspaceStartupStage obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                var num = _tag;
                var tag = obj._tag;
                if (num == tag)
                {
                    return 0;
                }

                return num - tag;
            }

            return 1;
        }

        if (obj != null)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// The hash is the tag itself, so the four cases hash to 0 through 3 and the comparer is
    /// ignored. This stays consistent with Equals, which also compares only tags.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            return _tag;
        }

        return 0;
    }

    /// <summary>
    /// Goes through the structural overload with F#'s generic comparer, so both hash paths return
    /// the same number.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Two stages are equal exactly when their tags match. A null argument is never equal to a
    /// case.
    /// </summary>
    public bool Equals(global::Vallavan.Index.WorkspaceStartupStage obj, global::System.Collections.IEqualityComparer
        comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                var num = _tag;
                var tag = obj._tag;
                return num == tag;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Turns the call around onto the argument. A null argument or one of another type makes the
    /// conditional call yield null, which compares unequal to true, so the method returns false
    /// instead of throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        return (obj as global::Vallavan.Index.WorkspaceStartupStage)?.Equals(this, comp) == true;
    }

    public bool Equals(global::Vallavan.Index.WorkspaceStartupStage obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                var num = _tag;
                var tag = obj._tag;
                return num == tag;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// The type test comes first, so null and objects of other types return false before any tag is
    /// read.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return obj is WorkspaceStartupStage startupStage && Equals(startupStage);
    }
}

/// <summary>
/// Internal state of the startup agent. NonPublicRepresentation hides the case layout from F# code
/// outside this assembly. Besides the usual union members, it adds IsTerminal, Name and CanProcess,
/// which the agent can use to decide when it is finished and which messages it accepts.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[global::System.Serializable, global::System.Runtime.InteropServices.StructLayout(global::System.Runtime
    .InteropServices
    .LayoutKind.Auto,
    CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType |
    global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
internal sealed class WorkspaceStartupAgentState : global::System.IEquatable<WorkspaceStartupAgentState>,
    global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Index.
        WorkspaceStartupAgentState>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// Case number: 0 is Initial, 1 is StartedDiscovery, 2 is StartedIndexing and 3 is Stopped.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Named constants for the four tag values, matching the numbers passed to the static instances
    /// below. Name and CanProcess switch on the same numbers as literals.
    /// </summary>
    internal static class Tags
    {
        internal const int Initial = 0;
        internal const int Discovery = 1;
        internal const int Indexing = 2;
        internal const int Completed = 3;
    }

    /// <summary>
    /// Shared instances, one per case, returned by the static case properties.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceStartupAgentState _unique_Initial = new WorkspaceStartupAgentState(0);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceStartupAgentState _unique_StartedDiscovery = new WorkspaceStartupAgentState(1);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceStartupAgentState _unique_StartedIndexing = new WorkspaceStartupAgentState(2);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceStartupAgentState _unique_Stopped = new WorkspaceStartupAgentState(3);

    /// <summary>
    /// Keeps this type's members from being trimmed, since F# "%A" printing reaches them through
    /// reflection.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(global::Vallavan.Index.WorkspaceStartupAgentState))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WorkspaceStartupAgentState(int _tag)
    {
        // Stored as passed. The four static fields above are its only callers here, using 0 to 3.
        this._tag = _tag;
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal static global::Vallavan.Index.WorkspaceStartupAgentState Initial
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Initial; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal bool IsInitial
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return Tag == 0; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal static global::Vallavan.Index.WorkspaceStartupAgentState StartedDiscovery
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_StartedDiscovery; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal bool IsStartedDiscovery
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return Tag == 1; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal static global::Vallavan.Index.WorkspaceStartupAgentState StartedIndexing
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_StartedIndexing; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal bool IsStartedIndexing
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return Tag == 2; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal static global::Vallavan.Index.WorkspaceStartupAgentState Stopped
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Stopped; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal bool IsStopped
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return Tag == 3; }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _tag; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators
            .PrintFormatToString<
                global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceStartupAgentState, string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<
                    global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceStartupAgentState,
                        string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A"))
            .Invoke(this);
    }

    /// <summary>
    /// F# "%+A" printing, which gives the case name. For example, Stopped prints "Stopped".
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators
            .PrintFormatToString<
                global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceStartupAgentState, string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<
                    global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceStartupAgentState, string>,
                    global::Microsoft.FSharp.Core.Unit, string, string,
                    global::Vallavan.Index.WorkspaceStartupAgentState>("%+A"))
            .Invoke(this);
    }

    public int CompareTo(object obj)
    {
        return CompareTo((global::Vallavan.Index.WorkspaceStartupAgentState)obj);
    }

    /// <summary>
    /// The comparer is ignored and the result is the tag difference. For example, Stopped against
    /// StartedDiscovery gives 3 - 1 = 2. A null argument gives 1, and a non-null object of another
    /// type throws on the cast.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        var obj2 = (global::Vallavan.Index.WorkspaceStartupAgentState)obj;

        if (obj2 != null)
        {
            var num = _tag;
            var tag = obj2._tag;
            if (num == tag)
            {
                return 0;
            }

            return num - tag;
        }

        return 1;
    }

    /// <summary>
    /// Orders states by tag, Initial first and Stopped last. A null argument sorts before every
    /// state, so the result is 1.
    /// </summary>
    public int CompareTo(global::Vallavan.Index.WorkspaceStartupAgentState obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                var num = _tag;
                var tag = obj._tag;
                if (num == tag)
                {
                    return 0;
                }

                return num - tag;
            }

            return 1;
        }

        if (obj != null)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// The hash is the tag, 0 to 3, with the comparer unused, which keeps it consistent with
    /// tag-only equality.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            return _tag;
        }

        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal exactly when the tags match, and never equal to null.
    /// </summary>
    internal bool Equals(global::Vallavan.Index.WorkspaceStartupAgentState obj, global::System.Collections
        .IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                var num = _tag;
                var tag = obj._tag;
                return num == tag;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Calls Equals on the argument, so null or a foreign object returns false without throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        return (obj as global::Vallavan.Index.WorkspaceStartupAgentState)?.Equals(this, comp) == true;
    }

    /// <summary>
    /// True only for Stopped. It compares by tag through the structural Equals, so any instance
    /// with tag 3 counts as terminal.
    /// </summary>
    internal bool IsTerminal
    {
        get
        {
            return Equals(Stopped,
                       global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer) ==
                   true;
        }
    }

    /// <summary>
    /// Fixed display names for the states. Tag 0 breaks out of the switch into the shared fallback,
    /// so Initial, and any tag outside 1 to 3, reports "Initial". For example, StartedIndexing
    /// gives "StartedIndexing".
    /// </summary>
    internal string Name
    {
        get
        {
            switch (Tag)
            {
                case 0:
                    break;
                case 1:
                    return "StartedDiscovery";
                case 2:
                    return "StartedIndexing";
                case 3:
                    return "Stopped";
            }

            return "Initial";
        }
    }

    /// <summary>
    /// Decides whether the agent may handle a message, based only on the message's tag and this
    /// state's tag. Message tags 0, 1 and 2 are accepted only when the state's tag is the same
    /// number. For example, message tag 1 passes in StartedDiscovery but is refused in Initial. Any
    /// other message tag passes in every state except Stopped: tag 3 is accepted during
    /// StartedIndexing but refused once the agent has stopped.
    /// </summary>
    internal bool CanProcess(global::Vallavan.Index.WorkspaceStartupAgentMessage message)
    {
        switch (message.Tag)
        {
            case 0:
                return Tag == 0;
            case 1:
                return Tag == 1;
            case 2:
                return Tag == 2;
            default:
                return Equals(Stopped,
                           global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer) ==
                       false;
        }
    }

    /// <summary>
    /// Tag equality; null is never equal to a state.
    /// </summary>
    public bool Equals(global::Vallavan.Index.WorkspaceStartupAgentState obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                var num = _tag;
                var tag = obj._tag;
                return num == tag;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// The type test guards the typed Equals, so null and objects of other types yield false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return obj is WorkspaceStartupAgentState startupAgentState && Equals(startupAgentState);
    }
}
