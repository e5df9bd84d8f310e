/*
 * Represents a five-valued state as a struct that carries only an integer tag, with No, Moved,
 * Pending, PendingMove and Removed mapped to tags 0 through 4. The static properties build a new
 * value on each access. The Is properties, equality, hashing and ordering all read the tag alone,
 * so any two values with the same tag are interchangeable. Of turns an exact case name back into a
 * value option, and ToString and the debugger display render through F# %A formatting.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;

[Serializable]
[Struct][RequireQualifiedAccess][DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct ObsoleteState : IEquatable<ObsoleteState>, IStructuralEquatable, IComparable<ObsoleteState>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The tag is the whole state; default(ObsoleteState) has tag 0 and therefore equals No.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly int _tag;

    /// <summary>
    /// This is the No tag
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static ObsoleteState No { [CompilationMapping(SourceConstructFlags.UnionCase, 0)][DebuggerNonUserCode]get => new ObsoleteState(0); }
    
    /// <summary>
    /// This property can be used to distinguish the No tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsNo { [DebuggerNonUserCode]get => Tag == 0; }

    /// <summary>
    /// This is the Moved tag
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static ObsoleteState Moved { [CompilationMapping(SourceConstructFlags.UnionCase, 1)][DebuggerNonUserCode]get => new ObsoleteState(1); }
    
    /// <summary>
    /// This property can be used to distinguish the Moved tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsMoved { [DebuggerNonUserCode]get => Tag == 1; }

    /// <summary>
    /// This is the Pending tag
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static ObsoleteState Pending { [CompilationMapping(SourceConstructFlags.UnionCase, 2)][DebuggerNonUserCode]get => new ObsoleteState(2); }
    
    /// <summary>
    /// This property can be used to distinguish the Pending tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsPending { [DebuggerNonUserCode]get => Tag == 2; }

    /// <summary>
    /// This is the PendingMove tag
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static ObsoleteState PendingMove { [CompilationMapping(SourceConstructFlags.UnionCase, 3)][DebuggerNonUserCode]get => new ObsoleteState(3); }
    
    /// <summary>
    /// This property can be used to distinguish the PendingMove tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsPendingMove { [DebuggerNonUserCode]get => Tag == 3; }

    /// <summary>
    /// This is the Removed tag
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static ObsoleteState Removed { [CompilationMapping(SourceConstructFlags.UnionCase, 4)][DebuggerNonUserCode]get => new ObsoleteState(4); }
    
    /// <summary>
    /// This property can be used to distinguish the Removed tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsRemoved { [DebuggerNonUserCode]get => Tag == 4; }

    /// <summary>
    /// The constructor is internal and takes the tag unchecked. The static case properties pass 0
    /// to 4; any other number would make every Is property false while the value still compares and
    /// hashes by that number.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObsoleteState))]
    [DebuggerNonUserCode]
    internal ObsoleteState(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Computes the tag for this instance
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag { [DebuggerNonUserCode]get => this._tag; }

    /// <summary>
    /// Backs the DebuggerDisplay attribute, whose nq specifier shows the returned text without
    /// quotes. It formats with %+0.8A rather than the %+A used by ToString.
    /// </summary>
    [SpecialName][DebuggerNonUserCode]
    internal object __DebugDisplay() => PrintFormatToString(new PrintfFormat<FSharpFunc<ObsoleteState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    
    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<ObsoleteState, string>, Unit, string, string, ObsoleteState>("%+A")).Invoke(this);
    
    /// <summary>
    /// Orders by tag, which follows the case declaration order: No &lt; Moved &lt; Pending &lt;
    /// PendingMove &lt; Removed. For example, Moved (1) against Removed (4) gives -1, and Removed
    /// against Moved gives 1.
    /// </summary>
    public int CompareTo(ObsoleteState obj)
    {
        int tag1 = this._tag;
        int tag2 = obj._tag;
        if (tag1 == tag2)
        {
            return 0;
        }
        // Only -1, 0 or 1 is returned, never the raw difference of the tags.
        return tag1 < tag2 ? -1 : 1;
    }

    /// <summary>
    /// Unboxing to the struct throws NullReferenceException for null and InvalidCastException for
    /// any other type, instead of treating such an argument as unequal.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ObsoleteState)obj);
    
    /// <summary>
    /// The comparer argument is ignored, so the result matches CompareTo(ObsoleteState) for every
    /// pair.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        ObsoleteState obj2 = (ObsoleteState)obj;
        int tag1 = this._tag;
        int tag2 = obj2._tag;
        if (tag1 == tag2)
        {
            return 0;
        }
        return tag1 < tag2 ? -1 : 1;
    }
    
    /// <summary>
    /// The hash is the tag itself (0 to 4 for the public cases) and ignores the comparer, which
    /// keeps it consistent with Equals, since Equals also compares tags only.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this._tag;

    /// <summary>
    /// Routes through the comparer overload, so the parameterless hash is also the tag.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    
    public bool Equals(ObsoleteState obj, IEqualityComparer comp) => this._tag == obj._tag;

    /// <summary>
    /// Unlike CompareTo(object), a null or other-typed argument returns false here instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (!(obj is ObsoleteState)) { return false; }
        return Equals((ObsoleteState)obj, comp);
    }

    /// <summary>
    /// Maps an exact case name to its value using ordinal, case-sensitive comparison, so "Moved"
    /// gives ValueSome(Moved), while "moved", " Moved" or null give ValueNone.
    /// </summary>
    public static FSharpValueOption<ObsoleteState> Of(string value)
    {
        // The checks run in case order and return at the first match; because whole strings are
        // compared, "Pending" never matches "PendingMove".
        if (string.Equals("No", value, StringComparison.Ordinal)) { return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.No); }
        if (string.Equals("Moved", value, StringComparison.Ordinal)) { return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.Moved); }
        if (string.Equals("Pending", value, StringComparison.Ordinal)) { return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.Pending); }
        if (string.Equals("PendingMove", value, StringComparison.Ordinal)) { return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.PendingMove); }
        if (string.Equals("Removed", value, StringComparison.Ordinal)) { return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.Removed); }
        // An unmatched name yields ValueNone rather than an exception.
        return FSharpValueOption<ObsoleteState>.ValueNone;
    }

    /// <summary>
    /// Typed equality avoids boxing and gives the same result as the comparer overload.
    /// </summary>
    public bool Equals(ObsoleteState obj) => this._tag == obj._tag;

    /// <summary>
    /// Handles null and other types the same way as Equals(object, IEqualityComparer): both make it
    /// return false.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (!(obj is ObsoleteState)) { return false; }
        return Equals((ObsoleteState)obj);
    }
}
