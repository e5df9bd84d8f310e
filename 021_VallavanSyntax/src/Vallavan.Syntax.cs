/*
 * Defines two value types: a record pairing an integer id with a name, and a two-case choice
 * between Id and Name. The record's ToString renders itself through F#'s "%+A" formatting. The
 * choice stores only an integer tag, and its equality, hashing and ordering all compare that tag
 * alone, so Id (0) sorts before Name (1).
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct IdAndName(int id, string name)
{
    internal readonly int idValue = id;
    internal readonly string nameValue = name;

    /// <summary>
    /// The CompilationMapping index gives each property's position in the record, Id first and Name
    /// second.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Id => idValue;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Name => nameValue;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IdAndName, string>>(
            new PrintfFormat<FSharpFunc<IdAndName, string>, Unit, string, string, IdAndName>("%+A")).Invoke(this);
}

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public readonly struct ReferenceBias : IEquatable<ReferenceBias>, IStructuralEquatable, IComparable<ReferenceBias>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag 0 means Id and 1 means Name; default(ReferenceBias) has tag 0 and so equals Id.
    /// </summary>
    internal readonly int _tag;

    internal ReferenceBias(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Each access builds a new value, but these still compare equal because only tags are
    /// compared.
    /// </summary>
    public static ReferenceBias Id => new ReferenceBias(0);
    public bool IsId => Tag == 0;

    public static ReferenceBias Name => new ReferenceBias(1);
    public bool IsName => Tag == 1;

    public int Tag => _tag;

    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReferenceBias, string>>(
            new PrintfFormat<FSharpFunc<ReferenceBias, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Any tag other than 0 prints "Name".
    /// </summary>
    public override string ToString() => IsId ? "Id" : "Name";

    public int CompareTo(ReferenceBias obj)
    {
        int a = _tag;
        int b = obj._tag;
        if (a == b)
        {
            return 0;
        }
        // The sign gives the order: comparing Id with Name yields 0 - 1 = -1.
        return a - b;
    }

    /// <summary>
    /// The cast throws when obj is null or of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReferenceBias)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        ReferenceBias other = (ReferenceBias)obj;
        int a = _tag;
        int b = other._tag;
        if (a == b)
        {
            return 0;
        }
        return a - b;
    }

    /// <summary>
    /// The hash is the tag itself, which matches the tag-only equality.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ReferenceBias obj, IEqualityComparer comp) => _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is ReferenceBias other)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(ReferenceBias obj) => _tag == obj._tag;

    public override bool Equals(object obj)
    {
        if (obj is ReferenceBias other)
        {
            return Equals(other);
        }
        return false;
    }
}
