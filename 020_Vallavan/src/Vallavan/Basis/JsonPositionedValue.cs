/*
 * Pairs a value of any type with the JsonPosition it came from, as an F#-record-style struct with
 * structural equality, hashing and ordering. Ordering and equality look at the value first, using
 * F# generic comparison and equality. The position decides only when the values match, so two
 * equal values at different spans stay distinct. Create is a static shorthand for the constructor.
 */
namespace Vallavan.Basis;

using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct JsonPositionedValue<t>
    : IEquatable<JsonPositionedValue<t>>, IStructuralEquatable, IComparable<JsonPositionedValue<t>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly t itemValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly JsonPosition position;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public t Value => this.itemValue;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public JsonPosition Position => this.position;

    public JsonPositionedValue(
        t value,
        JsonPosition position)
    {
        this.itemValue = value;
        this.position = position;
    }

    public override string ToString()
    {
        // %+A prints both the value and its position in F# record form.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JsonPositionedValue<t>, string>>(
            new PrintfFormat<FSharpFunc<JsonPositionedValue<t>, string>, Unit, string, string, JsonPositionedValue<t>>("%+A")).Invoke(this);
    }

    public int CompareTo(JsonPositionedValue<t> obj)
    {
        int num;
        var genericComparer = LanguagePrimitives.GenericComparer;
        var value = this.itemValue;
        var value2 = obj.itemValue;
        // F# generic comparison orders structural types such as tuples, lists and records field by
        // field.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, value, value2);
        if (num < 0) { return num; }
        else if (num > 0) { return num; }

        // The values compare equal here, so the position decides, by start and then by length.
        genericComparer = LanguagePrimitives.GenericComparer;
        JsonPosition rhs1 = this.position;
        JsonPosition rhs2 = obj.position;
        return rhs1.CompareTo(rhs2, genericComparer);
    }

    public int CompareTo(object obj)
    {
        // A null or other-typed argument throws on the unboxing cast.
        return this.CompareTo((JsonPositionedValue<t>)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        JsonPositionedValue<t> jsonPositionedValue = (JsonPositionedValue<t>)obj;
        int num;
        var value = this.itemValue;
        var value2 = jsonPositionedValue.itemValue;
        // Unlike CompareTo(JsonPositionedValue<t>), this overload uses the caller's comparer for
        // the value and also passes it on to the position.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, value2);
        if (num < 0) { return num; }
        else if (num > 0) { return num; }

        JsonPosition rhs1 = this.position;
        JsonPosition rhs2 = jsonPositionedValue.position;
        return rhs1.CompareTo(rhs2, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        int num2 = -1640531527;
        JsonPosition rhs1 = this.position;
        // Hashes the position first, then folds in the value's hash with the same shift-and-add
        // step JsonPosition uses; num is 0 on the first step, so that step is just the constant
        // plus the position hash.
        num = num2 + (rhs1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        int num3 = -1640531527;
        var value = this.itemValue;
        num = num3 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode()
    {
        return this.GetHashCode(
            LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(JsonPositionedValue<t> obj, IEqualityComparer comp)
    {
        var value = this.itemValue;
        var value2 = obj.itemValue;
        // The supplied comparer decides value equality; the position is checked only when the
        // values match.
        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, value, value2))
        {
            JsonPosition rhs1 = this.position;
            JsonPosition rhs2 = obj.position;
            return rhs1.Equals(rhs2, comp);
        }
        return false;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is JsonPositionedValue<t> jsonPositionedValue)
        {
            return this.Equals(jsonPositionedValue, comp);
        }
        else {
            return false;
        }
    }

    public static JsonPositionedValue<t> Create(t value, JsonPosition pos)
    {
        return new JsonPositionedValue<t>(value, pos);
    }

    public bool Equals(JsonPositionedValue<t> obj)
    {
        var value = this.itemValue;
        var value2 = obj.itemValue;
        // Uses F# equivalence-relation equality, under which NaN equals NaN, so Equals stays
        // reflexive for floating-point values.
        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(value, value2))
        {
            return this.position.Equals(obj.position);
        }
        return false;
    }

    public override bool Equals(object obj)
    {
        // Returns false for null or any other type instead of throwing, unlike CompareTo(object).
        return (obj is JsonPositionedValue<t> value) && this.Equals(value);
    }
}
