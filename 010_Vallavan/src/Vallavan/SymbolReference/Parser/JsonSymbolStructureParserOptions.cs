/*
 * Holds one immutable boolean parser option with structural equality, hashing and ordering. Two
 * instances are equal exactly when their flags match, false orders before true, and a null
 * argument compares below any instance. The overloads that take an IComparer or IEqualityComparer
 * ignore it and give the same results as the plain overloads.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.SymbolReference.Parser;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class JsonSymbolStructureParserOptions :
  IEquatable<JsonSymbolStructureParserOptions>,
  IStructuralEquatable,
  IComparable<JsonSymbolStructureParserOptions>,
  IComparable,
  IStructuralComparable {

  /// <summary>
  /// Set only by the constructor. Every comparison, hash and equality method reads this field
  /// directly rather than going through the property.
  /// </summary>
  internal bool includeReferenceFlag;

  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public bool IncludeReference {
    get {
      return includeReferenceFlag;
    }
  }

  public JsonSymbolStructureParserOptions(bool includeReference) {
    includeReferenceFlag = includeReference;
  }

  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString(
      new PrintfFormat<
        FSharpFunc<JsonSymbolStructureParserOptions,string>,
        Unit,
        string,
        string,
        JsonSymbolStructureParserOptions>(
          "%+A"
      )
    ).Invoke(this);
  }

  public int CompareTo(JsonSymbolStructureParserOptions obj) {
    if (obj == null) {
      return 1;
    }
    // Subtracting the 0/1 values gives -1, 0 or 1. For example, true against false is 1 - 0 = 1,
    // so false sorts first.
    return (includeReferenceFlag ? 1 : 0) - (obj.includeReferenceFlag ? 1 : 0);
  }

  public int CompareTo(object obj) {
    // A non-null argument of another type throws InvalidCastException at this cast.
    return CompareTo((JsonSymbolStructureParserOptions) obj);
  }

  public int CompareTo(object obj, IComparer comp) {
    var other = (JsonSymbolStructureParserOptions) obj;
    if (other == null) {
      return 1;
    }
    return (includeReferenceFlag ? 1 : 0) - (other.includeReferenceFlag ? 1 : 0);
  }

  public int GetHashCode(IEqualityComparer comp) {
    int hash = 0;
    // Because hash starts at 0, the shifts add nothing. The result is -1640531527 + 1 =
    // -1640531526 for true and -1640531527 for false, so equal flags always give equal hashes.
    hash = -1640531527 + ((includeReferenceFlag ? 1 : 0) + ((hash << 6) + (hash >> 2)));
    return hash;
  }

  public override int GetHashCode() {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  public bool Equals(JsonSymbolStructureParserOptions obj, IEqualityComparer comp) {
    if (obj == null) {
      return false;
    }
    return includeReferenceFlag == obj.includeReferenceFlag;
  }

  public bool Equals(object obj, IEqualityComparer comp) {
    if (obj is JsonSymbolStructureParserOptions other) {
      return Equals(other, comp);
    }
    return false;
  }

  public bool Equals(JsonSymbolStructureParserOptions obj) {
    if (obj == null) {
      return false;
    }
    return includeReferenceFlag == obj.includeReferenceFlag;
  }

  public override bool Equals(object obj) {
    if (obj is JsonSymbolStructureParserOptions other) {
      return Equals(other);
    }
    return false;
  }
}
