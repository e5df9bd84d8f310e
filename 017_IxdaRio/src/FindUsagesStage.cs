using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

#pragma warning disable 1182
namespace IxdaRio;

/// <summary>
/// Stage of execution of a find usages algorithm.
/// @brief Stage of execution of a find usages algorithm.
/// </summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class
    FindUsagesStage : IEquatable<FindUsagesStage>, IStructuralEquatable, IComparable<FindUsagesStage>, IComparable, IStructuralComparable {
    /// <summary>
    /// Tag fixes the stage order Idle, CandidateObjectSelection, CandidateObjectSorting,
    /// CandidateObjectSearch, and CompareTo sorts stages by it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;


    /// <summary>
    /// Only the four shared instances below are created in the shown code, yet equality compares
    /// tags rather than references, so another instance with the same tag is still equal.
    /// </summary>
    [DebuggerNonUserCode]
    internal FindUsagesStage(Int32 _tag) => this._tag = _tag;


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FindUsagesStage _unique_Idle = new FindUsagesStage(0);


    /// <summary>
    /// Execution is idling.
    /// </summary>
    public static FindUsagesStage Idle {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] [DebuggerNonUserCode]
        get => _unique_Idle;
    }

    /// True if this instance is the <c>Idle</c> case; otherwise, false.
    /// @return <c>true</c> if this instance is idle; otherwise, <c>false</c>.
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsIdle => Tag == 0;


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FindUsagesStage _unique_CandidateObjectSelection = new FindUsagesStage(1);


    /// <summary>
    /// Selecting an object to perform find usages on.
    /// </summary>
    public static FindUsagesStage CandidateObjectSelection {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)] [DebuggerNonUserCode]
        get => _unique_CandidateObjectSelection;
    }

    /// <summary>
    /// True if equals the <c>CandidateObjectSelection</c> tag.
    /// @return <c>true</c> if this instance is candidate object selection; otherwise, <c>false</c>.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsCandidateObjectSelection => Tag == 1;


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FindUsagesStage _unique_CandidateObjectSorting = new FindUsagesStage(2);


    /// <summary>
    /// Sorting the list of objects to perform find usages on.
    /// </summary>
    public static FindUsagesStage CandidateObjectSorting {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)] [DebuggerNonUserCode]
        get => _unique_CandidateObjectSorting;
    }

    /// True if this instance is candidate object sorting.
    /// @return <c>true</c> if this instance is candidate object sorting; otherwise, <c>false</c>.
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsCandidateObjectSorting => Tag == 2;


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FindUsagesStage _unique_CandidateObjectSearch = new FindUsagesStage(3);


    /// <summary>
    /// Searching the list of objects for usages.
    /// </summary>
    public static FindUsagesStage CandidateObjectSearch {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)] [DebuggerNonUserCode]
        get => _unique_CandidateObjectSearch;
    }

    /// True if this instance is candidate object search.
    /// @return <c>true</c> if this instance is candidate object search; otherwise, <c>false</c>.
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsCandidateObjectSearch => Tag == 3;

    /// <summary>
    /// Gets the tag.
    /// @return The tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public Int32 Tag {
        [DebuggerNonUserCode] get => _tag;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FindUsagesStage, string>>(
            new PrintfFormat<FSharpFunc<FindUsagesStage, string>, Unit, string, string, FindUsagesStage>("%+0.8A"))
            .Invoke(this);

    /// <inheritdoc />
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FindUsagesStage, string>>(
            new PrintfFormat<FSharpFunc<FindUsagesStage, string>, Unit, string, string, FindUsagesStage>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Null sorts below every stage. Tags are 0 to 3, so the difference stays in -3 to 3; comparing
    /// Idle to CandidateObjectSearch gives -3.
    /// </summary>
    public int CompareTo(FindUsagesStage obj) {
        if (obj is null) {
            return 1;
        }
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    /// <summary>
    /// An argument of another type throws InvalidCastException instead of returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((FindUsagesStage)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((FindUsagesStage)obj);

    /// <summary>
    /// The tag is a distinct hash for each stage, so the comparer argument is not used.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Matches the typed Equals: two stages are equal exactly when their tags match.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is FindUsagesStage other && _tag == other._tag;

    public bool Equals(FindUsagesStage obj) => obj is not null && _tag == obj._tag;

    public sealed override bool Equals(object obj) => obj is FindUsagesStage other && Equals(other);
}
