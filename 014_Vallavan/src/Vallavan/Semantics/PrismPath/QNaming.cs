/*
 * Represents a two-case choice, Qualified or Unqualified, as two cached instances that differ only
 * by an integer tag. Equality, hashing and ordering all read that tag alone, so any two instances
 * with the same tag behave as equal whether or not they are the same object. Text for display and
 * debugging comes from F# structured printf formatting.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics.PrismPath{
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class QNaming : IEquatable<QNaming>, global::System.Collections.IStructuralEquatable, IComparable<QNaming>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// Case tag: 0 means Qualified and 1 means Unqualified; it is the only state every comparison,
    /// hash and case test reads.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Shared tag-0 instance handed out by the Qualified property, so callers reuse one object
    /// rather than allocating.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly QNaming _unique_Qualified = new QNaming(0);

    /// <summary>
    /// Shared tag-1 instance handed out by the Unqualified property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly QNaming _unique_Unqualified = new QNaming(1);

    /// <summary>
    /// The DynamicDependency attribute keeps this type's fields, properties and nested types from
    /// being trimmed away, so reflection-based printing can still find them.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Semantics.PrismPath.QNaming))]
    [DebuggerNonUserCode]
    internal QNaming(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static global::Vallavan.Semantics.PrismPath.QNaming Qualified
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        get
        {
            return global::Vallavan.Semantics.PrismPath.QNaming._unique_Qualified;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsQualified
    {
        [DebuggerNonUserCode]
        get
        {
            // Tests the tag rather than the reference, so an instance built elsewhere with tag 0
            // still counts as Qualified.
            return (this.Tag == 0);
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static global::Vallavan.Semantics.PrismPath.QNaming Unqualified
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        get
        {
            return global::Vallavan.Semantics.PrismPath.QNaming._unique_Unqualified;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsUnqualified
    {
        [DebuggerNonUserCode]
        get
        {
            return (this.Tag == 1);
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            return this._tag;
        }
    }

    [DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
        // Debugger view text; DebuggerDisplay calls this method, and the nq flag drops the
        // surrounding quotes.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.PrismPath.QNaming, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.PrismPath.QNaming, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        // Uses F# %+A structured formatting, so the case name is printed instead of the type name.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.PrismPath.QNaming, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.PrismPath.QNaming, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Semantics.PrismPath.QNaming>("%+A")).Invoke(this);
    }

    public int CompareTo(QNaming obj)
    {
        // A null argument ranks below any instance, so a non-null value always compares as
        // greater.
        if (obj is null)
            return 1;
        int thisTag = this._tag;
        int otherTag = obj._tag;
        if (thisTag == otherTag)
            return 0;
        // Subtracting the tags gives the order; Qualified.CompareTo(Unqualified) yields 0 - 1 =
        // -1, so Qualified sorts first.
        return thisTag - otherTag;
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for a non-QNaming argument; null passes the cast
        // and yields 1.
        return this.CompareTo((global::Vallavan.Semantics.PrismPath.QNaming)obj);
    }

    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        // The comparer argument is unused, since a bare integer tag needs no element-wise
        // comparison.
        QNaming other = (global::Vallavan.Semantics.PrismPath.QNaming)obj;
        if (other is null)
            return 1;
        int thisTag = this._tag;
        int otherTag = other._tag;
        if (thisTag == otherTag)
            return 0;
        return thisTag - otherTag;
    }

    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        // The hash is the tag itself (0 or 1), which matches Equals because equal tags give equal
        // hashes.
        return this._tag;
    }

    public sealed override int GetHashCode()
    {
        // Delegates to the structural overload so both hash paths always agree.
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(QNaming obj, global::System.Collections.IEqualityComparer comp)
    {
        if (obj is null)
            return false;
        // Equal tags mean equal values, so a copy made with the same tag matches the cached
        // instance.
        return this._tag == obj._tag;
    }

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        QNaming qNaming;
        // A null argument or one of another type fails the 'as' test and gives false instead of
        // throwing.
        if ((qNaming = (obj as global::Vallavan.Semantics.PrismPath.QNaming)) != null)
            return this.Equals(qNaming, comp);
        return false;
    }

    public bool Equals(QNaming obj)
    {
        if (obj is null)
            return false;
        return this._tag == obj._tag;
    }

    public sealed override bool Equals(object obj)
    {
        QNaming qNaming;
        if ((qNaming = (obj as global::Vallavan.Semantics.PrismPath.QNaming)) != null)
            return this.Equals(qNaming);
        return false;
    }
}
}
