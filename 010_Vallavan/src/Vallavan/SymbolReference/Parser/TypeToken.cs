using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.SymbolReference.Parser;

/// <summary>
/// Represents a type name and its array dimension if any, without resolving to an actual type.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TypeToken : IEquatable<TypeToken>, IStructuralEquatable, IComparable<TypeToken>, IComparable, IStructuralComparable {
    internal readonly string typeName;
    internal readonly FSharpValueOption<int> dimensionValue;

    /// <summary>
    /// The type name, or concatenated multi-part type name.
    /// </summary>
    /// <remarks>Examples: `Integer`, `Microsoft.Dynamics.BusinessData.BankAccount`.</remarks>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name => typeName;

    /// <summary>
    /// The array dimension of the type, if it is an array.
    /// </summary>
    /// <remarks>Examples: `None` for `Integer`, `Some 1` for `Integer[]`, `Some 2` for `Integer[,]`.</remarks>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<int> Dimension => dimensionValue;

    /// <summary>
    /// The name is stored as given; neither the name nor the dimension is checked here.
    /// </summary>
    public TypeToken(string name, FSharpValueOption<int> dimension) {
        typeName = name;
        dimensionValue = dimension;
    }

    /// <summary>
    /// Gets the array dimension of the type, if it is an array.
    /// </summary>
    /// <remarks>
    /// Examples: `None` for `Integer`, `Some 1` for `Integer[]`, `Some 2` for `Integer[,]`.
    /// Use <see cref="Dimension" /> to directly access the underlying value option.
    /// </remarks>
    public FSharpOption<int> DimensionOpt =>
        dimensionValue.IsValueSome ? FSharpOption<int>.Some(dimensionValue.Item) : null;

    /// <summary>
    /// Prints the record with its field names, for example `{ Name = "Integer"\n Dimension =
    /// ValueSome 1 }`.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeToken, string>>(
            new PrintfFormat<FSharpFunc<TypeToken, string>, Unit, string, string, TypeToken>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by the name first, using ordinal comparison so the order ignores culture, then by
    /// dimension; a non-array token sorts before the array tokens of the same name.
    /// </summary>
    public int CompareTo(TypeToken obj) {
        int result = string.CompareOrdinal(typeName, obj.typeName);
        if (result != 0) return result;
        return dimensionValue.CompareTo((object)obj.dimensionValue, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// Throws when the argument is not a TypeToken, including when it is null.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TypeToken)obj);

    /// <summary>
    /// The structural comparer is used only for the dimension; the name is always compared
    /// ordinally, whatever comparer is passed.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
        var other = (TypeToken)obj;
        int result = string.CompareOrdinal(typeName, other.typeName);
        if (result != 0) return result;
        return dimensionValue.CompareTo((object)other.dimensionValue, comp);
    }

    public int GetHashCode(IEqualityComparer comp) {
        const int seed = -1640531527;
        int hash = 0;
        // The hash starts from the dimension and then folds in the name, each step adding the seed
        // plus shifted copies of the running hash.
        hash = seed + (dimensionValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        // A null name hashes to 0, so a default-constructed token can be hashed and compared
        // without throwing.
        int nameHash = typeName is null ? 0 : typeName.GetHashCode();
        hash = seed + (nameHash + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TypeToken obj, IEqualityComparer comp) =>
        string.Equals(typeName, obj.typeName) && dimensionValue.Equals((object)obj.dimensionValue, comp);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is TypeToken other && Equals(other, comp);

    /// <summary>
    /// Name equality is ordinal and case-sensitive, so `Integer` and `integer` are different
    /// tokens.
    /// </summary>
    public bool Equals(TypeToken obj) =>
        string.Equals(typeName, obj.typeName) && dimensionValue.Equals(obj.dimensionValue);

    public override bool Equals(object obj) => obj is TypeToken other && Equals(other);
}
