/*
 * Pairs a source value with a result value in an immutable struct and gives it F# record-style
 * structural equality, hashing, ordering and printing. Ordering and equality look at Source first
 * and Result second, while hashing folds Result in before Source. FromValue wraps the constructor,
 * and FromOption lifts an optional source into an optional pair.
 */
namespace Vallavan.Folder;

using System;
using System.Collections;
using Microsoft.FSharp.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct Folded<s, r> : IEquatable<Folded<s, r>>, IStructuralEquatable, IComparable<Folded<s, r>>, IComparable, IStructuralComparable
{
    internal readonly s SourceValue;
    internal readonly r ResultValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public s Source => SourceValue;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public r Result => ResultValue;

    public Folded(s source, r result)
    {
        SourceValue = source;
        ResultValue = result;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Folded<s, r>, string>, Unit, string, string, Folded<s, r>>("%+A")).Invoke(this);
    }

    public int CompareTo(Folded<s, r> obj)
    {
        // Ordering is lexicographic: Result decides only when the Sources tie, so (1, "b") sorts
        // after (1, "a") but before (2, "a").
        int result = LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, SourceValue, obj.SourceValue);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, ResultValue, obj.ResultValue);
    }

    public int CompareTo(object obj)
    {
        // Unboxing throws for a null or non-Folded argument instead of returning an order.
        return CompareTo((Folded<s, r>)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        Folded<s, r> other = (Folded<s, r>)obj;
        int result = LanguagePrimitives.GenericComparisonWithComparer(comp, SourceValue, other.SourceValue);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.GenericComparisonWithComparer(comp, ResultValue, other.ResultValue);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Each step adds the field's hash to the running hash shifted left 6 and right 2, plus a
        // fixed constant. Starting from 0, Result gives the first value and Source is folded into
        // it, so swapping the fields changes the hash.
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, ResultValue) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, SourceValue) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(Folded<s, r> obj, IEqualityComparer comp)
    {
        return LanguagePrimitives.GenericEqualityWithComparer(comp, SourceValue, obj.SourceValue)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, ResultValue, obj.ResultValue);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is Folded<s, r> other)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public static FSharpOption<Folded<s, r>> FromOption(FSharpOption<s> srcOpt, r res)
    {
        // F# None is null at runtime, so a missing source yields None, and Some carries the pair.
        if (srcOpt == null)
        {
            return null;
        }
        return FSharpOption<Folded<s, r>>.Some(FromValue(srcOpt.Value, res));
    }

    public static Folded<s, r> FromValue(s src, r res)
    {
        return new Folded<s, r>(src, res);
    }

    public bool Equals(Folded<s, r> obj)
    {
        // Uses F#'s equivalence-relation equality, under which a NaN field equals itself.
        return LanguagePrimitives.GenericEqualityER(SourceValue, obj.SourceValue)
            && LanguagePrimitives.GenericEqualityER(ResultValue, obj.ResultValue);
    }

    public override bool Equals(object obj)
    {
        if (obj is Folded<s, r> other)
        {
            return Equals(other);
        }
        return false;
    }
}
