/*
 * Defines three record types for XLIFF data, each exposing its fields through read-only
 * properties. A document holds a version and an array of files. A file holds an original name, a
 * source language, a datatype, an optional target language and a body. A value-type translation
 * pairs one unit with its languages. Each type implements structural equality, hashing and
 * ordering field by field in declaration order: strings are compared ordinally and nested values
 * are handed to their own structural methods or to F# generic comparison. Hashes fold the same
 * fields in reverse order.
 */
#pragma warning disable 1591

namespace Vallavan.Basis.Xliff {
  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using Microsoft.FSharp.Core;

  /// <summary>
  /// Reference-type F# record; the CompilationMapping field indexes 0 to 4 give the order in which
  /// CompareTo and Equals visit the fields.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class XliffFile : IEquatable<XliffFile>, IStructuralEquatable, IComparable<XliffFile>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string original;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string sourceLanguage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string datatype;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<string> targetLanguage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal XliffBody body;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    [DebuggerNonUserCode]
    public string Original { get { return original; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode]
    public string SourceLanguage { get { return sourceLanguage; } }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    [DebuggerNonUserCode]
    public string Datatype { get { return datatype; } }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    [DebuggerNonUserCode]
    public FSharpValueOption<string> TargetLanguage { get { return targetLanguage; } }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    [DebuggerNonUserCode]
    public XliffBody Body { get { return body; } }

    /// <summary>
    /// Stores each argument as given without validation, so null strings are accepted; the
    /// comparison and hash code below tolerate them, but a null body makes CompareTo, Equals and
    /// hashing throw.
    /// </summary>
    public XliffFile(string original, string sourceLanguage, string datatype, FSharpValueOption<string> targetLanguage, XliffBody body)
    {
      this.original = original;
      this.sourceLanguage = sourceLanguage;
      this.datatype = datatype;
      this.targetLanguage = targetLanguage;
      this.body = body;
    }

    public override string ToString() {
      // Uses F# "%+A" structured formatting, which prints the record with its field names and
      // nested values.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XliffFile, string>>(new PrintfFormat<FSharpFunc<XliffFile, string>,Unit,string,string,XliffFile>("%+A")).Invoke(this);
    }

    [DebuggerNonUserCode]
    public int CompareTo(XliffFile obj) {
      if (this == null)
        return obj == null ? 0 : -1;
      if (obj == null)
        return 1;
      // Generic F# comparer passed down to the nested target-language and body comparisons; the
      // string fields ignore it.
      IComparer cmp = LanguagePrimitives.GenericComparer;
      // Ordinal comparison by UTF-16 code units, case-sensitive and culture-free; a null string
      // sorts before any non-null one. The value is returned unnormalised, so callers should rely
      // only on its sign.
      int c = System.String.CompareOrdinal(this.original, obj.original);
      if (c < 0)
        return c;
      else if (c > 0)
        return c;
      int c0 = System.String.CompareOrdinal(this.sourceLanguage, obj.sourceLanguage);
      if (c0 < 0)
        return c0;
      else if (c0 > 0)
        return c0;
      int c1 = System.String.CompareOrdinal(this.datatype, obj.datatype);
      if (c1 < 0)
        return c1;
      else if (c1 > 0)
        return c1;
      FSharpValueOption<string> x = this.targetLanguage;
      FSharpValueOption<string> y = obj.targetLanguage;
      // ValueNone sorts before any ValueSome; two ValueSome values compare their strings.
      int c2 = x.CompareTo((object) y, cmp);
      if (c2 < 0)
        return c2;
      else if (c2 > 0)
        return c2;
      XliffBody x0 = this.body;
      XliffBody y0 = obj.body;
      // Reached only when all four earlier fields tie, so the body decides the final order.
      return x0.CompareTo((object) y0, cmp);
    }

    [DebuggerNonUserCode]
    public int CompareTo(object obj) {
      // The cast throws InvalidCastException for a non-XliffFile argument, while a null argument
      // becomes a null XliffFile and yields 1.
      return this.CompareTo((XliffFile) obj);
    }

    [DebuggerNonUserCode]
    public int CompareTo(object obj, IComparer comp) {
      XliffFile objTmp = (XliffFile) obj;
      if (this == null)
        return objTmp == null ? 0 : -1;
      if (objTmp == null)
        return 1;
      int c = System.String.CompareOrdinal(this.original, objTmp.original);
      if (c < 0)
        return c;
      else if (c > 0)
        return c;
      int c0 = System.String.CompareOrdinal(this.sourceLanguage, objTmp.sourceLanguage);
      if (c0 < 0)
        return c0;
      else if (c0 > 0)
        return c0;
      int c1 = System.String.CompareOrdinal(this.datatype, objTmp.datatype);
      if (c1 < 0)
        return c1;
      else if (c1 > 0)
        return c1;
      FSharpValueOption<string> x = this.targetLanguage;
      FSharpValueOption<string> y = objTmp.targetLanguage;
      int c2 = x.CompareTo((object) y, comp);
      if (c2 < 0)
        return c2;
      else if (c2 > 0)
        return c2;
      XliffBody x0 = this.body;
      XliffBody y0 = objTmp.body;
      return x0.CompareTo((object) y0, comp);
    }

    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) {
      if (this == null)
        return 0;
      int hash = 0;
      // The hash starts at 0, so this first step reduces to the constant plus the body's hash.
      // Each later step adds the next field's hash plus the running hash shifted left 6 and right
      // 2 (arithmetic, sign kept), wrapping on overflow in an unchecked context.
      hash = -1640531527 + (this.body.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.targetLanguage.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      // String fields use string.GetHashCode rather than the supplied comparer, and null
      // contributes 0; on runtimes with randomized string hashing the result differs between
      // processes, so it must not be persisted.
      hash = -1640531527 + ((this.datatype == null ? 0 : this.datatype.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.sourceLanguage == null ? 0 : this.sourceLanguage.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.original == null ? 0 : this.original.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    [DebuggerNonUserCode]
    public sealed override int GetHashCode() {
      // Defaults to F# generic equality hashing so the value agrees with the structural Equals
      // overloads.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    [DebuggerNonUserCode]
    public bool Equals(object obj, IEqualityComparer comp) {
      // Checks fields in declaration order and stops at the first mismatch; a null or
      // non-XliffFile argument gives false.
      if (!(this == null)) {
        XliffFile objTmp = obj as XliffFile;
        if (!(objTmp == null)) {
          // Ordinal, case-sensitive string equality in which two nulls count as equal.
          if (string.Equals(this.original, objTmp.original)) {
            if (string.Equals(this.sourceLanguage, objTmp.sourceLanguage)) {
              if (string.Equals(this.datatype, objTmp.datatype)) {
                FSharpValueOption<string> x = this.targetLanguage; 
                FSharpValueOption<string> y = objTmp.targetLanguage;
                if (x.Equals((object) y, comp)) {
                  XliffBody x0 = this.body;
                  XliffBody y0 = objTmp.body;
                  return x0.Equals((object) y0, comp);
                } else
                  return false;
              } else
                return false;
            } else
              return false;
          } else
            return false;
        } else
          return false;
      } else
        return obj == null;
    }

    [DebuggerNonUserCode]
    public bool Equals(XliffFile obj) {
      // Typed equality: strings ordinal, target language through F# equivalence-relation equality,
      // body through its own Equals; a null argument gives false.
      return this == null ? obj == null : (!(obj == null)) && (((string.Equals(this.original, obj.original) && string.Equals(this.sourceLanguage, obj.sourceLanguage)) && string.Equals(this.datatype, obj.datatype)) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<string>>(this.targetLanguage, obj.targetLanguage)) && this.body.Equals(obj.body);
    }

    [DebuggerNonUserCode]
    public sealed override bool Equals(object obj) {
      // A null or a value of another type fails the "as" cast and yields false; otherwise defers
      // to the typed overload.
      XliffFile objTmp = obj as XliffFile;
      if (objTmp != null) {
        return this.Equals(objTmp);
      } else
        return false;
    }
  }

  /// <summary>
  /// Top-level record pairing a version string with its files; ordering and equality look at the
  /// version first and the files only when versions match.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class XliffDocument : IEquatable<XliffDocument>, IStructuralEquatable, IComparable<XliffDocument>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string version;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal System.Collections.Immutable.ImmutableArray<XliffFile> files;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    [DebuggerNonUserCode]
    public string Version { get { return version; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode]
    public System.Collections.Immutable.ImmutableArray<XliffFile> Files { get { return files; } }

    public XliffDocument(string version, System.Collections.Immutable.ImmutableArray<XliffFile> files)
    {
      this.version = version;
      this.files = files;
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XliffDocument, string>>(new PrintfFormat<FSharpFunc<XliffDocument, string>,Unit,string,string,XliffDocument>("%+A")).Invoke(this);
    }

    [DebuggerNonUserCode]
    public int CompareTo(XliffDocument obj) {
      if (this == null)
        return obj == null ? 0 : -1;
      if (obj == null)
        return 1;
      // Ordinal version comparison; the raw result is returned on any difference, so only its sign
      // matters.
      int c = System.String.CompareOrdinal(this.version, obj.version);
      if (c < 0)
        return c;
      else if (c > 0)
        return c;
      // Versions tie, so the file arrays decide through F# generic comparison, which visits the
      // XliffFile elements with their own CompareTo.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<XliffFile>>(LanguagePrimitives.GenericComparer, this.files, obj.files);
    }

    [DebuggerNonUserCode]
    public int CompareTo(object obj) {
      // Non-XliffDocument arguments throw InvalidCastException; null yields 1.
      return this.CompareTo((XliffDocument) obj);
    }

    [DebuggerNonUserCode]
    public int CompareTo(object obj, IComparer comp) {
      XliffDocument objTmp = (XliffDocument) obj;
      if (this == null)
        return objTmp == null ? 0 : -1;
      if (objTmp == null)
        return 1;
      int c = System.String.CompareOrdinal(this.version, objTmp.version);
      if (c < 0)
        return c;
      else if (c > 0)
        return c;
      // Same as the typed overload except that the supplied comparer is used for the files.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<XliffFile>>(comp, this.files, objTmp.files);
    }

    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) {
      if (this == null)
        return 0;
      int hash = 0;
      // Files are folded first and the version last, the reverse of declaration order, with the
      // same shift-and-add mixing as XliffFile.
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<XliffFile>>(comp, this.files) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.version == null ? 0 : this.version.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    [DebuggerNonUserCode]
    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    [DebuggerNonUserCode]
    public bool Equals(object obj, IEqualityComparer comp) {
      if (!(this == null)) {
        XliffDocument objTmp = obj as XliffDocument;
        if (!(objTmp == null)) {
          // Version equality is ordinal; the files are compared with the supplied comparer, which
          // reaches each XliffFile's structural Equals.
          return string.Equals(this.version, objTmp.version) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<XliffFile>>(comp, this.files, objTmp.files);
        } else
          return false;
      } else
        return obj == null;
    }

    [DebuggerNonUserCode]
    public bool Equals(XliffDocument obj) {
      // Uses F# equivalence-relation equality for the file array; a null argument gives false.
      return this == null ? obj == null : (!(obj == null)) && string.Equals(this.version, obj.version) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Immutable.ImmutableArray<XliffFile>>(this.files, obj.files);
    }

    [DebuggerNonUserCode]
    public sealed override bool Equals(object obj) {
      // A null or foreign-typed argument fails the cast and yields false.
      XliffDocument objTmp = obj as XliffDocument;
      if (objTmp != null) {
        return this.Equals(objTmp);
      } else
        return false;
    }
  }

  /// <summary>
  /// Value-type record marked with the F# Struct attribute, so copies are independent and no null
  /// check is needed on either side of a comparison.
  /// </summary>
  [Serializable]
  [Struct]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public struct XliffTranslation : IEquatable<XliffTranslation>, IStructuralEquatable, IComparable<XliffTranslation>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal XliffTranslationUnit unit;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string sourceLanguage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<string> targetLanguage;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    [DebuggerNonUserCode]
    public XliffTranslationUnit Unit { get { return unit; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode]
    public string SourceLanguage { get { return sourceLanguage; } }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    [DebuggerNonUserCode]
    public FSharpValueOption<string> TargetLanguage { get { return targetLanguage; } }

    public XliffTranslation(XliffTranslationUnit unit, string sourceLanguage, FSharpValueOption<string> targetLanguage)
    {
      this.unit = unit;
      this.sourceLanguage = sourceLanguage;
      this.targetLanguage = targetLanguage;
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XliffTranslation, string>>(new PrintfFormat<FSharpFunc<XliffTranslation, string>,Unit,string,string,XliffTranslation>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by unit, then ordinal source language, then target language, returning the first
    /// non-zero result unnormalised.
    /// </summary>
    [DebuggerNonUserCode]
    public int CompareTo(XliffTranslation obj) {
      {IComparer cmp = LanguagePrimitives.GenericComparer;
      XliffTranslationUnit x = this.unit;
      XliffTranslationUnit y = obj.unit;
      int c = x.CompareTo((object) y, cmp);
      if (c < 0)
        return c;
      else if (c > 0)
        return c;
      else {
        int c0 = System.String.CompareOrdinal(this.sourceLanguage, obj.sourceLanguage);
        if (c0 < 0)
          return c0;
        else if (c0 > 0)
          return c0;
        else {
          IComparer cmp0 = LanguagePrimitives.GenericComparer;
          FSharpValueOption<string> x0 = this.targetLanguage;
          FSharpValueOption<string> y0 = obj.targetLanguage;
          return x0.CompareTo((object) y0, cmp0);
        }
      }
      }
    }

    [DebuggerNonUserCode]
    public int CompareTo(object obj) {
      // Unboxing throws NullReferenceException for null and InvalidCastException for a value that
      // is not an XliffTranslation.
      return this.CompareTo((XliffTranslation) obj);
    }

    [DebuggerNonUserCode]
    public int CompareTo(object obj, IComparer comp) {
      // Same unboxing rules as the untyped overload; nested unit and target-language comparisons
      // use the supplied comparer.
      XliffTranslation objTmp = (XliffTranslation) obj;
      int c;
      XliffTranslationUnit x = this.unit;
      XliffTranslationUnit y = objTmp.unit;
      c = x.CompareTo((object) y, comp);
      if (c < 0)
        return c;
      else if (c > 0)
        return c;
      else {
        int c0 = System.String.CompareOrdinal(this.sourceLanguage, objTmp.sourceLanguage);
        if (c0 < 0)
          return c0;
        else if (c0 > 0)
          return c0;
        else {
          FSharpValueOption<string> x0 = this.targetLanguage;
          FSharpValueOption<string> y0 = objTmp.targetLanguage;
          return x0.CompareTo((object) y0, comp);
        }
      }
    }

    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) {
      int hash = 0;
      // Target language, then source language, then unit: the reverse of declaration order, mixed
      // as in the reference-type records; a null source language contributes 0.
      hash = -1640531527 + (this.targetLanguage.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.sourceLanguage == null ? 0 : this.sourceLanguage.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.unit.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    [DebuggerNonUserCode]
    public bool Equals(object obj, IEqualityComparer comp) {
      // Only a boxed XliffTranslation can match, so null or any other type gives false before any
      // field is read.
      if (obj is XliffTranslation) {
        XliffTranslation objTmp = (XliffTranslation) obj;
        XliffTranslationUnit x = this.unit;
        XliffTranslationUnit y = objTmp.unit;
        if (x.Equals((object) y, comp)) {
          if (string.Equals(this.sourceLanguage, objTmp.sourceLanguage)) {
            FSharpValueOption<string> x0 = this.targetLanguage;
            FSharpValueOption<string> y0 = objTmp.targetLanguage;
            return x0.Equals((object) y0, comp);
          } else
            return false;
        } else
          return false;
      } else
        return false;
    }

    [DebuggerNonUserCode]
    public bool Equals(XliffTranslation obj) {
      // Typed equality needs no type test; the unit uses its own Equals and the target language
      // uses F# equivalence-relation equality.
      return this.unit.Equals(obj.unit) && string.Equals(this.sourceLanguage, obj.sourceLanguage) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<string>>(this.targetLanguage, obj.targetLanguage);
    }

    [DebuggerNonUserCode]
    public override bool Equals(object obj) {
      // A null or non-XliffTranslation argument yields false; a match is unboxed into a copy and
      // compared through the typed overload.
      if (obj is XliffTranslation) {
        return this.Equals((XliffTranslation) obj);
      } else
        return false;
    }
  }

}
