/*
 * Represents one XLIFF group as an immutable value holding an optional id, an optional translate
 * setting and an array of translation units. The properties only read the fields set by the
 * constructor. Equality, hashing and ordering all walk the same three fields; the ordering checks
 * them in the order id, translate, units. Variants that take an IComparer or IEqualityComparer
 * pass that comparer down to each field, while the parameterless ones use FSharp.Core's generic
 * comparers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using System.Collections.Immutable;

namespace Vallavan.Syntax.Xliff;

/// <summary>
/// The CompilationMapping attributes let FSharp.Core reflection treat this class as a record, with
/// the field indices 0, 1 and 2 below giving the member order.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class XliffGroup :
    IEquatable<XliffGroup>,
    System.Collections.IStructuralEquatable,
    IComparable<XliffGroup>,
    IComparable,
    System.Collections.IStructuralComparable
{
    /// <summary>
    /// ValueNone when the group has no id; ValueNone sorts before any ValueSome in comparisons.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FSharpValueOption<string> groupId;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FSharpValueOption<string> translateValue;

    /// <summary>
    /// Stored exactly as passed in, so a default (uninitialised) ImmutableArray is kept as is.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ImmutableArray<XliffTranslationUnit> translationUnits;

    /// <summary>
    /// Keeps the fields and properties when the app is trimmed, because the reflection-based %+A
    /// printing in ToString reads them.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(XliffGroup))]
    public XliffGroup(
        FSharpValueOption<string> id,
        FSharpValueOption<string> translate,
        ImmutableArray<XliffTranslationUnit> translations)
    {
        // No argument is validated; every combination of values is accepted.
        this.groupId = id;
        this.translateValue = translate;
        this.translationUnits = translations;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<string> Id
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.groupId;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<string> Translate
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.translateValue;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public ImmutableArray<XliffTranslationUnit> Translations
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.translationUnits;
        }
    }

    /// <summary>
    /// Uses FSharp.Core structured %+A formatting on the whole instance, so the text lists the
    /// field values rather than just the type name.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<XliffGroup, string>, Unit, string, string, XliffGroup>(
                "%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders lexicographically: groupId decides unless equal, then translateValue, then
    /// translationUnits, all through LanguagePrimitives.GenericComparer.
    /// </summary>
    public int CompareTo(XliffGroup obj)
    {
        XliffGroup xliffGroup = this;
        if (xliffGroup != null)
        {
            if (obj != null)
            {
                int num = xliffGroup.groupId.CompareTo(
                    (object)obj.groupId,
                    LanguagePrimitives.GenericComparer);
                // Any non-zero result is returned unchanged, so later fields are never compared
                // once an earlier one differs.
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = xliffGroup.translateValue.CompareTo(
                    (object)obj.translateValue,
                    LanguagePrimitives.GenericComparer);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                return LanguagePrimitives.HashCompare
                    .GenericComparisonWithComparerIntrinsic<
                    ImmutableArray<XliffTranslationUnit>
                    >(
                        LanguagePrimitives.GenericComparer,
                        xliffGroup.translationUnits,
                        obj.translationUnits);
            }
            // A non-null instance sorts after a null argument.
            return 1;
        }
        // A null this sorts before a non-null argument, and two nulls compare as equal (0).
        return (obj != null) ? -1 : 0;
    }
    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for an argument that is not an XliffGroup; null
        // passes the cast and gives 1.
        return ((IComparable<XliffGroup>)this).CompareTo((XliffGroup)obj);
    }
    /// <summary>
    /// Same field order and null rules as CompareTo(XliffGroup), but each field uses the caller's
    /// comparer instead of the generic one.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        // The cast runs before any null check, so a wrong-typed argument throws here.
        XliffGroup xliffGroup = (XliffGroup)obj;
        XliffGroup xliffGroup2 = this;
        if (xliffGroup2 != null)
        {
            if ((XliffGroup)obj != null)
            {
                int num = xliffGroup2.groupId.CompareTo(
                    (object)xliffGroup.groupId,
                    comp);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = xliffGroup2.translateValue.CompareTo(
                    (object)xliffGroup.translateValue,
                    comp);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                return LanguagePrimitives.HashCompare
                    .GenericComparisonWithComparerIntrinsic<
                    ImmutableArray<XliffTranslationUnit>
                    >(
                        comp,
                        xliffGroup2.translationUnits,
                        xliffGroup.translationUnits);
            }
            return 1;
        }
        return ((XliffGroup)obj != null) ? -1 : 0;
    }
    /// <summary>
    /// Folds the three field hashes into one value, using the given comparer for each, so that
    /// groups equal under the same comparer get the same hash.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        XliffGroup xliffGroup = this;
        if (xliffGroup != null)
        {
            int num = 0;
            // Each step adds a constant, the field hash and (num << 6) + (num >> 2); with num 0
            // the shift part is 0, and for num 4 it would be 256 + 1 = 257.
            num = -1640531527 +
                (LanguagePrimitives.HashCompare
                .GenericHashWithComparerIntrinsic<
                ImmutableArray<XliffTranslationUnit>
                >(
                    comp,
                    xliffGroup.translationUnits) +
                ((num << 6) + (num >> 2)));

            // Fields are mixed in reverse order (units, translate, id), so the same values placed
            // in different fields usually hash differently.
            num = -1640531527 +
                (xliffGroup.translateValue.GetHashCode(comp) +
                ((num << 6) + (num >> 2)));

            num = -1640531527 +
                (xliffGroup.groupId.GetHashCode(comp) +
                ((num << 6) + (num >> 2)));

            return num;
        }
        // A null instance hashes to 0.
        return 0;
    }
    /// <summary>
    /// Matches the default Equals, as both rely on the generic equality of each field.
    /// </summary>
    public sealed override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// All three fields must match under comp, checked in order with short-circuiting; a null this
    /// equals only a null argument.
    /// </summary>
    public bool Equals(
        XliffGroup obj,
        System.Collections.IEqualityComparer comp)
    {
        XliffGroup xliffGroup = this;
        return (xliffGroup != null) ?
            (obj != null) &&
            (xliffGroup.groupId.Equals((object)obj.groupId, comp) &&
            xliffGroup.translateValue.Equals((object)obj.translateValue, comp) &&
            LanguagePrimitives.HashCompare
            .GenericEqualityWithComparerIntrinsic<
                ImmutableArray<XliffTranslationUnit>
                >(
                    comp,
                    xliffGroup.translationUnits,
                    obj.translationUnits))
            : (obj == null);
    }
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        // Returns false for null or for any object that is not an XliffGroup, instead of throwing.
        return (obj is XliffGroup instance) && Equals(instance, comp);
    }
    /// <summary>
    /// Compares the fields with FSharp.Core's generic equality, with no comparer supplied by the
    /// caller.
    /// </summary>
    public bool Equals(XliffGroup obj)
    {
        XliffGroup xliffGroup = this;
        return (xliffGroup != null) ?
            (obj != null) &&
            (LanguagePrimitives.HashCompare
                .GenericEqualityERIntrinsic<FSharpValueOption<string>>(
                    xliffGroup.groupId,
                    obj.groupId) &&
                (LanguagePrimitives.HashCompare
                .GenericEqualityERIntrinsic<FSharpValueOption<string>>(
                    xliffGroup.translateValue,
                    obj.translateValue) &&
                    LanguagePrimitives.HashCompare
                .GenericEqualityERIntrinsic<
                ImmutableArray<XliffTranslationUnit>
                >(
                    xliffGroup.translationUnits,
                    obj.translationUnits)))
            : (obj == null);
    }
        public sealed override bool Equals(object obj)
    {
        // The type test makes null and other types give false before any field is compared.
        return (obj is XliffGroup instance) && Equals(instance);
    }
}
