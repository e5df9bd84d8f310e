/*
 * Models a filter term as a three-case union: a string in the CONST or FILTER case, or a
 * CalcFilterField in the FIELD case, and pairs it with an Identifier in the CalcFilter record.
 * Each case is a nested subclass holding one readonly item. The base class exposes New* factories,
 * Is* tests and a Tag numbering the cases 0, 1 and 2. Equality, hashing and ordering look at Tag
 * first and at the item only when the tags match, so values of different cases are never equal and
 * sort by case. CalcFilter compares and hashes its Identifier and its value together.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>
/// Abstract base of the union. Its constructor is internal, so code outside this assembly cannot
/// add cases beyond the nested subclasses that Tag and the switches below handle.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class CalcFilterValue : IEquatable<CalcFilterValue>, IStructuralEquatable, IComparable<CalcFilterValue>,
    IComparable, IStructuralComparable
{
    /// <summary>
    /// Factory for case 0. The CompilationMapping index matches the value Tag returns for CONST.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static CalcFilterValue NewCONST(string item) => new CONST(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCONST => this is CONST;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static CalcFilterValue NewFILTER(string item) => new FILTER(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFILTER => this is FILTER;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static CalcFilterValue NewFIELD(CalcFilterField item) => new FIELD(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFIELD => this is FIELD;

    /// <summary>
    /// Derives the case number from the runtime subclass: FIELD gives 2, FILTER gives 1, and
    /// anything else gives 0, which covers CONST. CompareTo orders by these numbers first, so CONST
    /// sorts before FILTER and FILTER before FIELD.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this switch
    {
        FIELD => 2,
        FILTER => 1,
        _ => 0
    };

    /// <summary>
    /// Case 0, holding one string. The item is set once by the internal constructor and never
    /// reassigned, so a value's hash and ordering stay fixed. Any string, null included, is
    /// accepted.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ConstDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CONST : CalcFilterValue
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Keeps the fields and properties of CalcFilterValue from being removed by trimming, since
        /// reflection-based printing such as %A reaches them without direct calls.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CalcFilterValue))]
        [DebuggerNonUserCode]
        internal CONST(string item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item => item;
    }

    /// <summary>
    /// Case 1 has the same shape as CONST but is a distinct case. CONST "x" and FILTER "x" differ
    /// in Tag, so they are neither equal nor equally ranked.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FilterDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class FILTER : CalcFilterValue
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CalcFilterValue))]
        [DebuggerNonUserCode]
        internal FILTER(string item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item => item;
    }

    /// <summary>
    /// Case 2 wraps a CalcFilterField. Comparison, equality and hashing of this case delegate to
    /// that type's own structural members.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FieldDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class FIELD : CalcFilterValue
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CalcFilterField item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CalcFilterValue))]
        [DebuggerNonUserCode]
        internal FIELD(CalcFilterField item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public CalcFilterField Item => item;
    }

    /// <summary>
    /// Debugger proxy for CONST that shows only Item, because the raw field is marked
    /// never-browsable.
    /// </summary>
    [SpecialName]
    internal class ConstDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CONST _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CalcFilterValue))]
        [DebuggerNonUserCode]
        public ConstDebugView(CONST obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item => _obj.item;
    }

    [SpecialName]
    internal class FilterDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FILTER _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CalcFilterValue))]
        [DebuggerNonUserCode]
        public FilterDebugView(FILTER obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item => _obj.item;
    }

    [SpecialName]
    internal class FieldDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FIELD _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CalcFilterValue))]
        [DebuggerNonUserCode]
        public FieldDebugView(FIELD obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public CalcFilterField Item => _obj.item;
    }

    /// <summary>
    /// The internal constructor limits derivation to this assembly, which keeps the set of cases
    /// closed to outside code.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(CalcFilterValue))]
    [DebuggerNonUserCode]
    internal CalcFilterValue()
    {
    }

    /// <summary>
    /// Builds the debugger text with F# structured %A printing plus extra format flags. The
    /// DebuggerDisplay attributes call it with nq, so no quotes are added.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<CalcFilterValue, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Uses the same structured printing with the "%+A" format, which gives the case name and its
    /// item.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<CalcFilterValue, string>, Unit, string, string, CalcFilterValue>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by case first and by item second. For example, CONST "b" against FILTER "a" compares
    /// Tag 0 with 1 and returns a negative result, whatever the strings are. CONST "a" against
    /// CONST "b" reaches CompareOrdinal and is also negative. A null argument ranks below any
    /// value, so the method returns 1.
    /// </summary>
    public int CompareTo(CalcFilterValue obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = Tag.CompareTo(obj.Tag);
                // The casts of obj below are sound only inside this branch, because equal tags
                // mean obj is the same subclass as this.
                if (num == 0)
                    switch (this)
                    {
                        case CONST constant:
                            // Compares culture-independently by UTF-16 code units, which is
                            // consistent with the string == used by Equals.
                            return string.CompareOrdinal(constant.item, ((CONST)obj).item);
                        case FILTER filter:
                            return string.CompareOrdinal(filter.item, ((FILTER)obj).item);
                        case FIELD field:
                            // Compares FIELD items with the F# generic comparer, the same comparer
                            // CalcFilter.CompareTo uses for its members.
                            return field.item.CompareTo(((FIELD)obj).item, LanguagePrimitives.GenericComparer);
                    }

                return num;
            }

            return 1;
        }

        if (obj != null) return -1;
        return 0;
    }

    /// <summary>
    /// Non-generic entry point. An argument of another type makes the cast throw
    /// InvalidCastException, while null falls through to the null rules above.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((CalcFilterValue)obj);
    }

    /// <summary>
    /// Structural variant with the same order as CompareTo(CalcFilterValue). The only difference is
    /// that the supplied comparer goes to the FIELD item instead of the generic one.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var x = (CalcFilterValue)obj;
        if (this != null)
        {
            if ((CalcFilterValue)obj != null)
            {
                int num = Tag.CompareTo(x.Tag);
                if (num == 0)
                    switch (this)
                    {
                        case CONST constant: return string.CompareOrdinal(constant.item, ((CONST)x).item);
                        case FILTER filter: return string.CompareOrdinal(filter.item, ((FILTER)x).item);
                        case FIELD field: return field.item.CompareTo(((FIELD)x).item, comp);
                    }

                return num;
            }

            return 1;
        }

        if ((CalcFilterValue)obj != null) return -1;
        return 0;
    }

    /// <summary>
    /// Mixes the case number into the item hash as C + itemHash + (tag &lt;&lt; 6) + (tag &gt;&gt;
    /// 2), where C is the fixed constant. The right shift is 0 for all three tags, so tag 0 adds 0,
    /// tag 1 adds 64 and tag 2 adds 128. CONST "x" and FILTER "x" therefore hash 64 apart. A null
    /// string item hashes as 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            switch (this)
            {
                case CONST constant:
                    return -1640531527 + ((constant.item?.GetHashCode() ?? 0) + (num << 6) + (num >> 2));
                case FILTER filter:
                    num = 1;
                    return -1640531527 + ((filter.item?.GetHashCode() ?? 0) + (num << 6) + (num >> 2));
                case FIELD field:
                    num = 2;
                    return -1640531527 + (field.item.GetHashCode(comp) + (num << 6) + (num >> 2));
            }

            return num;
        }

        return 0;
    }

    /// <summary>
    /// The default hash passes the F# generic equality comparer, keeping it consistent with Equals
    /// for use in dictionaries and sets.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Two values are equal only when their cases match and their items are equal. Strings compare
    /// by value, and FIELD items use their structural Equals with comp. Two nulls are equal, but a
    /// null and a value are not.
    /// </summary>
    public bool Equals(CalcFilterValue obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = Tag.CompareTo(obj.Tag);
                if (num == 0)
                    return this switch
                    {
                        CONST constant => constant.item == ((CONST)obj).item,
                        FILTER filter => filter.item == ((FILTER)obj).item,
                        FIELD field => field.item.Equals(((FIELD)obj).item, comp),
                        _ => false
                    };
                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Gives false for any object that is not a CalcFilterValue, null included.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        CalcFilterValue calcFilterValue = this;
        if (obj is CalcFilterValue other)
            return calcFilterValue.Equals(other, comp);
        return false;
    }

    /// <summary>
    /// Follows the same rule as the structural overload, but calls the FIELD item's own Equals
    /// without a comparer.
    /// </summary>
    public bool Equals(CalcFilterValue obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = Tag.CompareTo(obj.Tag);
                if (num == 0)
                    return this switch
                    {
                        CONST constant => constant.item == ((CONST)obj).item,
                        FILTER filter => filter.item == ((FILTER)obj).item,
                        FIELD field => field.item.Equals(((FIELD)obj).item),
                        _ => false
                    };
                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Routes through the typed Equals, so it agrees with GetHashCode.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is CalcFilterValue calcFilterValue)
            return Equals(calcFilterValue);
        return false;
    }
}

/// <summary>
/// Record pairing an Identifier with a CalcFilterValue. Both fields are set only by the
/// constructor, and equality, ordering and hashing all use both of them.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CalcFilter : IEquatable<CalcFilter>, IStructuralEquatable, IComparable<CalcFilter>, IComparable,
    IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Identifier field;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CalcFilterValue value;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Identifier Field
    {
        [DebuggerNonUserCode]
        get => this.field;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public CalcFilterValue Value
    {
        [DebuggerNonUserCode]
        get => value;
    }

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(CalcFilter))]
    public CalcFilter(Identifier field, CalcFilterValue value)
    {
        this.field = field;
        this.value = value;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators
            .PrintFormatToString(new PrintfFormat<FSharpFunc<CalcFilter, string>, Unit, string, string, CalcFilter>(
                "%+A"))
            .Invoke(this);
    }

    /// <summary>
    /// Orders lexicographically: the Identifier decides unless it ties, and then the values are
    /// compared case first and item second. A null argument ranks below any record.
    /// </summary>
    public int CompareTo(CalcFilter obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = LanguagePrimitives.GenericComparer.Compare(field, obj.field);
                if (num != 0)
                    return num;
                return LanguagePrimitives.GenericComparer.Compare(value, obj.value);
            }

            return 1;
        }

        if (obj != null) return -1;
        return 0;
    }

    public int CompareTo(object obj)
    {
        return CompareTo((CalcFilter)obj);
    }

    /// <summary>
    /// Structural variant that passes comp to both the Identifier and the value comparisons, in the
    /// same field-then-value order.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var calcFilter = (CalcFilter)obj;
        if (this != null)
        {
            if ((CalcFilter)obj != null)
            {
                int num = field.CompareTo(calcFilter.field, comp);
                if (num != 0)
                    return num;
                return value.CompareTo(calcFilter.value, comp);
            }

            return 1;
        }

        if ((CalcFilter)obj != null) return -1;
        return 0;
    }

    /// <summary>
    /// Folds the value hash first and the field hash second. The first step gives h1 = C +
    /// valueHash, because num starts at 0. The second step gives C + fieldHash + (h1 &lt;&lt; 6) +
    /// (h1 &gt;&gt; 2). The two member hashes are therefore not combined symmetrically.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            var num = 0;
            num = -1640531527 + (value.GetHashCode(comp) + (num << 6) + (num >> 2));
            num = -1640531527 + (field.GetHashCode(comp) + (num << 6) + (num >> 2));
            return num;
        }

        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the field first and checks the value only when the fields are equal, passing comp
    /// to both.
    /// </summary>
    public bool Equals(CalcFilter obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (field.Equals(obj.field, comp)) return value.Equals(obj.value, comp);
                return false;
            }

            return false;
        }

        return obj == null;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        CalcFilter calcFilter = this;
        if (obj is CalcFilter other)
            return calcFilter.Equals(other, comp);
        return false;
    }

    /// <summary>
    /// Same rule as the structural overload, but uses each member's own Equals without a comparer.
    /// </summary>
    public bool Equals(CalcFilter obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (field.Equals(obj.field)) return value.Equals(obj.value);
                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Gives false for null and for any object that is not a CalcFilter.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is CalcFilter calcFilter)
            return Equals(calcFilter);
        return false;
    }
}
