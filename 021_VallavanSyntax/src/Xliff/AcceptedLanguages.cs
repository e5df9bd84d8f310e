/*
 * Models which languages a document may use: either any language, or exactly one language tag. The
 * abstract base has two cases, a shared "all" instance and a "single" case that wraps one tag, so
 * callers branch on IsAll, IsSingle or Tag. The Accepts methods decide whether a given tag, or an
 * optional tag, passes the constraint. Equality and hashing compare the case first and then the
 * wrapped tag, so two Single values with equal tags are interchangeable.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Basis = global::Vallavan.Basis;
namespace Vallavan.Syntax.Xliff;

/// <summary>
/// Constrains documents to languages acceptable for XLIFF content.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class AcceptedLanguages : IEquatable<AcceptedLanguages>, IStructuralEquatable
{
    /// <summary>
    /// Holds the one AllLanguages instance, set up by the static constructor and handed out by All.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly AcceptedLanguages _unique_All;

    /// <summary>
    /// Internal so that code outside this assembly cannot add cases beyond AllLanguages and Single.
    /// </summary>
    [DebuggerNonUserCode]
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedLanguages))]
    internal AcceptedLanguages()
    {
    }

    /// <summary>
    /// Returns the same shared instance on every call, not a new object.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static AcceptedLanguages All
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        get
        {
            return _unique_All;
        }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAll
    {
        [DebuggerNonUserCode]
        get
        {
            return this is AllLanguages;
        }
    }

    /// <summary>
    /// Builds a new Single on each call, so identical tags give distinct objects that still compare
    /// equal through Equals.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static AcceptedLanguages NewSingle(Basis::LanguageTag item)
    {
        return new Single(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSingle
    {
        [DebuggerNonUserCode]
        get
        {
            return this is Single;
        }
    }

    /// <summary>
    /// Gives the case as a number: 0 for All and 1 for Single.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            return (this is Single) ? 1 : 0;
        }
    }

    /// <summary>
    /// Feeds the DebuggerDisplay attribute with the FSharp.Core structured printout of this value.
    /// </summary>
    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay()
    {
        return PrintFormatToString<FSharpFunc<AcceptedLanguages, String>>(new PrintfFormat<FSharpFunc<AcceptedLanguages, String>, Unit, String, String, String>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Formats the value with FSharp.Core's "%+A" printing, so the text shows the case name and,
    /// for Single, its tag.
    /// </summary>
    public override String ToString()
    {
        return PrintFormatToString<FSharpFunc<AcceptedLanguages, String>>(new PrintfFormat<FSharpFunc<AcceptedLanguages, String>, Unit, String, String, AcceptedLanguages>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Hashes through the given comparer so that it agrees with the comparer-based Equals below.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            // Single mixes its case number into the tag hash, which keeps it apart from All.
            if (this is Single single)
            {
                num = 1;
                // With num = 1, (1 << 6) + (1 >> 2) is 64 + 0 = 64, so the result is the fixed
                // constant plus the tag hash plus 64.
                return -1640531527 + (GenericHashWithComparerIntrinsic(comp, single.item) + ((num << 6) + (num >> 2)));
            }
            // Reached only for All, so every All value hashes to 0.
            return (this is Single) ? 1 : 0;
        }
        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(GenericEqualityComparer);
    }

    /// <summary>
    /// Checks the case first; only when both sides are Single does it compare the wrapped tags,
    /// using the given comparer.
    /// </summary>
    public bool Equals(AcceptedLanguages obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                // Both values are reduced to their case numbers, so an All never equals a Single.
                int num = (this is Single) ? 1 : 0;
                int num2 = (obj is Single) ? 1 : 0;
                if (num == num2)
                {
                    // Both sides are known to share a case here, so the cast of obj to Single
                    // cannot fail.
                    if (this is Single single)
                    {
                        Single single2 = (Single)obj;
                        return GenericEqualityWithComparerIntrinsic(comp, single.item, single2.item);
                    }
                    return true;
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <exclude />
    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Any object that is not an AcceptedLanguages, null included, is unequal.
        AcceptedLanguages acceptedLanguages = obj as AcceptedLanguages;
        if (acceptedLanguages != null)
        {
            return Equals(acceptedLanguages, comp);
        }
        return false;
    }

    /// <summary>
    /// All accepts every candidate; Single accepts only a tag that LanguageTag.Equals judges equal
    /// to its own.
    /// </summary>
    public bool Accepts(Vallavan.Basis.LanguageTag candidate)
    {
        if (!(this is Single single))
        {
            return true;
        }
        var item = single.item;
        var result = item;
        return result.Equals(candidate);
    }

    /// <summary>
    /// An absent candidate passes under All but fails under Single, because the single language
    /// cannot be matched.
    /// </summary>
    public bool AcceptsOptional(FSharpValueOption<Vallavan.Basis.LanguageTag> candidate)
    {
        if (!(this is Single single))
        {
            return true;
        }
        if (!candidate.IsSome)
        {
            return false;
        }
        var item = single.item;
        Basis::LanguageTag value = candidate.Item;
        return item.Equals(value);
    }

    /// <summary>
    /// The reference-option form of the check above; FSharpOption represents None as null, which is
    /// why the null test covers the absent case.
    /// </summary>
    public bool AcceptsOptional([OptionalArgument] FSharpOption<Vallavan.Basis.LanguageTag> candidate)
    {
        if (!(this is Single single))
        {
            return true;
        }
        if (candidate == null)
        {
            return false;
        }
        var item = single.item;
        Basis::LanguageTag value2 = candidate.Value;
        var result = item;
        return result.Equals(value2);
    }

    /// <summary>
    /// Follows the same case-then-tag order as the comparer overload, but the tags are compared
    /// with FSharp.Core's generic equality instead of a caller-supplied comparer.
    /// </summary>
    public bool Equals(AcceptedLanguages obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = (this is Single) ? 1 : 0;
                int num2 = (obj is Single) ? 1 : 0;
                if (num == num2)
                {
                    if (this is Single single)
                    {
                        Single single2 = (Single)obj;
                        return GenericEqualityERIntrinsic(single.item, single2.item);
                    }
                    return true;
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// Falls back to false for other types or null; it must stay consistent with GetHashCode, which
    /// is sealed alongside it.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        AcceptedLanguages acceptedLanguages = obj as AcceptedLanguages;
        if (acceptedLanguages != null)
        {
            return Equals(acceptedLanguages);
        }
        return false;
    }

    /// <summary>
    /// Runs once per process, so All stays the same object for the life of the program.
    /// </summary>
    static AcceptedLanguages()
    {
        AcceptedLanguages._unique_All = new AllLanguages();
    }

    /// <summary>
    /// Has no fields, since the "all" case carries no data.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(AllDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class AllLanguages : AcceptedLanguages
    {
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedLanguages))]
        internal AllLanguages()
        {
        }
    }

    /// <summary>
    /// Public, so callers can pattern-match on it and read Item, while only NewSingle can create
    /// one.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(SingleDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Single : AcceptedLanguages
    {
        /// <summary>
        /// Set once in the constructor and never changed; equality, hashing and the Accepts methods
        /// all read it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Vallavan.Basis.LanguageTag item;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedLanguages))]
        internal Single(Basis::LanguageTag item)
        {
            this.item = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Basis::LanguageTag Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Gives the debugger a view of the "all" case with no members to expand.
    /// </summary>
    [SpecialName]
    internal class AllDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AllLanguages _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedLanguages))]
        public AllDebugView(AllLanguages obj)
        {
            _obj = obj;
        }
    }

    /// <summary>
    /// Lets the debugger show the wrapped tag through Item, since the item field itself is hidden
    /// from the debugger.
    /// </summary>
    [SpecialName]
    internal class SingleDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Single _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedLanguages))]
        public SingleDebugView(Single obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Basis::LanguageTag Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }
}
