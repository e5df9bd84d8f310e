/*
 * Immutable-style records hold AL property metadata and member descriptions, with value-based
 * equality, hashing and, for some of them, ordering. AlPropertyMetadataContext pairs a descriptor
 * string with an ordered ImmutableArray of AlPropertyMetadata. AlPropertyMetadataContextIndex
 * pairs a descriptor with the same kind of metadata keyed by name in a FrozenDictionary.
 * AlPropertyMetadataNdx maps strings to those indexes, so a lookup goes string, then property
 * name, then metadata. ALMember and ALParameter carry plain strings; they and the context sort
 * field by field in declaration order, while the two dictionary-based types define equality only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Syntax {
  /// <summary>
  /// Record of a descriptor and its property metadata list. Equality, hashing and ordering all use
  /// both fields, with the descriptor checked first. The debugger shows only the descriptor.
  /// </summary>
  [Serializable]
  [DebuggerDisplay("{Descriptor}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class AlPropertyMetadataContext : IEquatable<AlPropertyMetadataContext>, IComparable<AlPropertyMetadataContext>, IComparable, IStructuralEquatable, IStructuralComparable {
    /// <summary>
    /// Backing field for Descriptor. It is internal and has no readonly modifier, so code in the
    /// same assembly can still reassign it after construction.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string descriptorValue;

    /// <summary>
    /// Backing field for Properties. The array's element order takes part in comparison, so two
    /// contexts with the same items in a different order are not equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ImmutableArray<AlPropertyMetadata> propertyItems;

    [CompilationMapping(SourceConstructFlags.Field)]
    [DebuggerNonUserCode()]
    public string Descriptor { get => this.descriptorValue; }

    /// <summary>
    /// The index 1 in the mapping attribute places this as the record's second field, after
    /// Descriptor at index 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode()]
    public ImmutableArray<AlPropertyMetadata> Properties { get => this.propertyItems; }

    /// <summary>
    /// The attribute keeps this type's fields and properties from being trimmed away. The
    /// constructor stores both arguments as given, with no null or default-array check.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AlPropertyMetadataContext))]
    public AlPropertyMetadataContext(string descriptor, ImmutableArray<AlPropertyMetadata> properties){
      this.descriptorValue=descriptor;
      this.propertyItems=properties;
    }

    /// <summary>
    /// Builds the text through the F# "%+A" structured formatter, which prints the record with its
    /// field names and values.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlPropertyMetadataContext, string>>(new PrintfFormat<FSharpFunc<AlPropertyMetadataContext, string>, Unit, string, string, AlPropertyMetadataContext>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by descriptor first, then by the property array through the F# generic comparer.
    /// Example: "Table" against "page" gives a negative result, because 'T' (84) is below 'p' (112)
    /// in ordinal order, and the arrays are never looked at. A null argument sorts before any
    /// instance and yields 1.
    /// </summary>
    public int CompareTo(AlPropertyMetadataContext obj) =>
      this is null
        ? obj is null ? 0 : -1
        : obj is null ? 1 : ((global::System.Func<int>)(() => {
          int c;
          
          global::System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
      
          string x = this.descriptorValue;
          string y = obj.descriptorValue;
          // Ordinal comparison is case-sensitive and independent of culture, and it treats a null
          // string as less than any non-null string.
          c = String.CompareOrdinal(x, y);
          if (c < 0)
            return c;
          else
            if (c > 0)
              return c;
            else
              return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Collections.Immutable.ImmutableArray<AlPropertyMetadata>>(LanguagePrimitives.GenericComparer, this.propertyItems, obj.propertyItems);
        }))();

    /// <summary>
    /// A non-null argument that is not an AlPropertyMetadataContext throws InvalidCastException
    /// instead of returning a value.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((AlPropertyMetadataContext)obj);

    /// <summary>
    /// Same ordering as the typed overload, but the caller's comparer is applied to the property
    /// array. The descriptor is always compared ordinally, whatever comparer is passed in.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      // The cast runs before the null test. A null obj casts to null and then gives 1, while any
      // other foreign type throws.
      var that = (AlPropertyMetadataContext)obj;
      return
        this is null
          ? obj is null ? 0 : -1
          : obj is null ? 1 : ((global::System.Func<int>)(() => {
            int c;
            string x = this.descriptorValue;
            string y = that.descriptorValue;
            c = String.CompareOrdinal(x, y);
            if (c < 0)
              return c;
            else
              if (c > 0)
                return c;
              else
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Collections.Immutable.ImmutableArray<AlPropertyMetadata>>(comp, this.propertyItems, that.propertyItems);
          }))();
    }

    /// <summary>
    /// Folds the field hashes in reverse declaration order, so the array is mixed in first and the
    /// descriptor last. Each step adds the next field hash and shifted copies of the running value
    /// to a fixed constant.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if (this is null)
        return 0;
      int hash = 0;
      // Starting from 0, both shifts are 0. This step therefore reduces to -1640531527 plus the
      // array's hash under the given comparer.
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Immutable.ImmutableArray<AlPropertyMetadata>>(comp, this.propertyItems) + ((hash << 6) + (hash >> 2)));
      // The descriptor is hashed with string.GetHashCode and not with comp, which matches the
      // ordinal String.Equals used in Equals. On modern .NET, string hash codes change from
      // process to process, so the result must not be persisted. A null descriptor contributes 0.
      hash = -1640531527 + ((this.descriptorValue == null ? 0 : this.descriptorValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    /// <summary>
    /// Hashes with the F# generic equality comparer, so the array's elements are hashed
    /// structurally.
    /// </summary>
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Compares descriptors ordinally and stops there if they differ. Only then does it apply the
    /// caller's comparer to the property arrays.
    /// </summary>
    public bool Equals(AlPropertyMetadataContext obj, global::System.Collections.IEqualityComparer comp) =>
      this is null
        ? obj is null
        : !(obj is null) && global::System.String.Equals(this.descriptorValue, obj.descriptorValue) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Immutable.ImmutableArray<AlPropertyMetadata>>(comp, this.propertyItems, obj.propertyItems);

    /// <summary>
    /// Returns false for null or for any object of another type, without throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is AlPropertyMetadataContext && this.Equals((AlPropertyMetadataContext)obj, comp);

    /// <summary>
    /// Same shape as the comparer overload, but the arrays go through F# equivalence-relation
    /// equality instead of a caller-supplied comparer.
    /// </summary>
    public bool Equals(AlPropertyMetadataContext obj) =>
      this is null
        ? obj is null
        : !(obj is null) && global::System.String.Equals(this.descriptorValue, obj.descriptorValue) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Immutable.ImmutableArray<AlPropertyMetadata>>(this.propertyItems, obj.propertyItems);

    public sealed override bool Equals(object obj) => obj is AlPropertyMetadataContext && this.Equals((AlPropertyMetadataContext)obj);
  }
}

namespace Vallavan.Syntax {
  /// <summary>
  /// Descriptor paired with its properties keyed by name. Unlike AlPropertyMetadataContext it has
  /// no ordering, only equality and hashing over both fields.
  /// </summary>
  [Serializable]
  [DebuggerDisplay("{Descriptor}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class AlPropertyMetadataContextIndex : IEquatable<AlPropertyMetadataContextIndex>, IStructuralEquatable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string descriptorValue;

    /// <summary>
    /// The lookup cannot change after it is built. Key matching, including case sensitivity,
    /// follows whatever comparer the dictionary was created with.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<string, AlPropertyMetadata> propertiesLookup;

    [CompilationMapping(SourceConstructFlags.Field)]
    [DebuggerNonUserCode()]
    public string Descriptor { get => this.descriptorValue; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode()]
    public FrozenDictionary<string, AlPropertyMetadata> PropertiesByName { get => this.propertiesLookup; }

    /// <summary>
    /// Stores the descriptor and the dictionary as given. A null dictionary is accepted here and
    /// only matters once it is hashed, compared or read.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AlPropertyMetadataContextIndex))]
    public AlPropertyMetadataContextIndex(string descriptor, FrozenDictionary<string, AlPropertyMetadata> propertiesByName){
      this.descriptorValue=descriptor;
      this.propertiesLookup=propertiesByName;
    }

    /// <summary>
    /// Formats through the same F# "%+A" structured printer, which here includes the dictionary
    /// contents.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlPropertyMetadataContextIndex, string>>(new PrintfFormat<FSharpFunc<AlPropertyMetadataContextIndex, string>, Unit, string, string, AlPropertyMetadataContextIndex>("%+A")).Invoke(this);

    /// <summary>
    /// Mixes the dictionary hash first and the descriptor hash second, using the same step as the
    /// other records, so that equal instances hash alike.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if (this is null)
        return 0;
      int hash = 0;
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<string, AlPropertyMetadata>>(comp, this.propertiesLookup) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.descriptorValue == null ? 0 : this.descriptorValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The descriptor is checked ordinally before the dictionaries. How two dictionaries compare is
    /// left to the F# generic equality routine with the caller's comparer.
    /// </summary>
    public bool Equals(AlPropertyMetadataContextIndex obj, global::System.Collections.IEqualityComparer comp) =>
      this is null
        ? obj is null
        : !(obj is null) && global::System.String.Equals(this.descriptorValue, obj.descriptorValue) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<string, AlPropertyMetadata>>(comp, this.propertiesLookup, obj.propertiesLookup);

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is AlPropertyMetadataContextIndex && this.Equals((AlPropertyMetadataContextIndex)obj, comp);

    /// <summary>
    /// Default equality. It checks the descriptor ordinally first and then hands the dictionaries
    /// to F# equivalence-relation equality.
    /// </summary>
    public bool Equals(AlPropertyMetadataContextIndex obj) =>
      this is null
        ? obj is null
        : !(obj is null) && global::System.String.Equals(this.descriptorValue, obj.descriptorValue) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenDictionary<string, AlPropertyMetadata>>(this.propertiesLookup, obj.propertiesLookup);

    public sealed override bool Equals(object obj) => obj is AlPropertyMetadataContextIndex && this.Equals((AlPropertyMetadataContextIndex)obj);
  }
}

namespace Vallavan.Syntax {
  /// <summary>
  /// Top-level lookup wrapping one dictionary from string keys to AlPropertyMetadataContextIndex
  /// values. It defines equality and hashing only, and has no DebuggerDisplay, so the debugger
  /// falls back to ToString.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class AlPropertyMetadataNdx : IEquatable<AlPropertyMetadataNdx>, IStructuralEquatable {
    /// <summary>
    /// Only field of the record. Equality and hashing depend on it alone.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<string, AlPropertyMetadataContextIndex> contextLookup;

    [CompilationMapping(SourceConstructFlags.Field)]
    [DebuggerNonUserCode()]
    public FrozenDictionary<string, AlPropertyMetadataContextIndex> ContextsByDescriptor { get => this.contextLookup; }

    /// <summary>
    /// Keeps the dictionary as passed, without copying or validating it.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AlPropertyMetadataNdx))]
    public AlPropertyMetadataNdx(FrozenDictionary<string, AlPropertyMetadataContextIndex> contextsByDescriptor){
      this.contextLookup=contextsByDescriptor;
    }

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlPropertyMetadataNdx, string>>(new PrintfFormat<FSharpFunc<AlPropertyMetadataNdx, string>, Unit, string, string, AlPropertyMetadataNdx>("%+A")).Invoke(this);

    /// <summary>
    /// With a single field, the result is -1640531527 plus the dictionary's hash under comp, since
    /// the shifts of the initial 0 add nothing.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if (this is null)
        return 0;
      int hash = 0;
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<string, AlPropertyMetadataContextIndex>>(comp, this.contextLookup) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Two instances are equal exactly when the F# generic routine, given the caller's comparer,
    /// finds their dictionaries equal.
    /// </summary>
    public bool Equals(AlPropertyMetadataNdx obj, global::System.Collections.IEqualityComparer comp) =>
      this is null
        ? obj is null
        : !(obj is null) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<string, AlPropertyMetadataContextIndex>>(comp, this.contextLookup, obj.contextLookup);

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is AlPropertyMetadataNdx && this.Equals((AlPropertyMetadataNdx)obj, comp);

    /// <summary>
    /// Same test, using F# equivalence-relation equality without a caller-supplied comparer.
    /// </summary>
    public bool Equals(AlPropertyMetadataNdx obj) =>
      this is null
        ? obj is null
        : !(obj is null) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Frozen.FrozenDictionary<string, AlPropertyMetadataContextIndex>>(this.contextLookup, obj.contextLookup);

    public sealed override bool Equals(object obj) => obj is AlPropertyMetadataNdx && this.Equals((AlPropertyMetadataNdx)obj);
  }
}

namespace Vallavan.Syntax {
  /// <summary>
  /// Name and description pair with full ordering. It compares the name first and uses the
  /// description only to break ties.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ALMember : IEquatable<ALMember>, IComparable<ALMember>, IComparable, IStructuralEquatable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string memberName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string memberDescription;

    [CompilationMapping(SourceConstructFlags.Field)]
    [DebuggerNonUserCode()]
    public string Name { get => this.memberName; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode()]
    public string Description { get => this.memberDescription; }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ALMember))]
    public ALMember(string name, string description){
      this.memberName=name;
      this.memberDescription=description;
    }

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ALMember, string>>(new PrintfFormat<FSharpFunc<ALMember, string>, Unit, string, string, ALMember>("%+A")).Invoke(this);

    /// <summary>
    /// Compares names ordinally and compares descriptions only on a tie. Example: ("Insert", "a")
    /// against ("Insert", "b") has equal names, then 'a' &lt; 'b', so the result is negative. A
    /// null argument yields 1.
    /// </summary>
    public int CompareTo(ALMember obj) =>
      this is null
        ? obj is null ? 0 : -1
        : obj is null ? 1 : ((global::System.Func<int>)(() => {
          int c;
          
          global::System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
      
          // The branches above return when the names differ, so the description assignments below
          // run only when the names are equal.
          string x = this.memberName;
          string y = obj.memberName;
          c = String.CompareOrdinal(x, y);
          if (c < 0)
            return c;
          else
            if (c > 0)
              return c;
            else
              x = this.memberDescription;
              y = obj.memberDescription;
              return String.CompareOrdinal(x, y);
        }))();

    /// <summary>
    /// Casts without a type check. A foreign type throws InvalidCastException, and null reaches the
    /// typed overload and yields 1.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((ALMember)obj);

    /// <summary>
    /// The comparer parameter is never applied: both fields are always compared ordinally, so the
    /// result matches the typed overload.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      var that = (ALMember)obj;
      return
        this is null
          ? obj is null ? 0 : -1
          : obj is null ? 1 : ((global::System.Func<int>)(() => {
            int c;
            string x = this.memberName;
            string y = that.memberName;
            c = String.CompareOrdinal(x, y);
            if (c < 0)
              return c;
            else
              if (c > 0)
                return c;
              else
                x = this.memberDescription;
                y = that.memberDescription;
                return String.CompareOrdinal(x, y);
          }))();
    }

    /// <summary>
    /// Hashes the description first and the name second. Swapping the two values therefore gives a
    /// different hash, in step with equality, which also tells the fields apart.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if (this is null)
        return 0;
      int hash = 0;
      hash = -1640531527 + ((this.memberDescription == null ? 0 : this.memberDescription.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.memberName == null ? 0 : this.memberName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is not consulted; both strings are always matched with ordinal String.Equals,
    /// so this gives the same answer as the one-argument overload.
    /// </summary>
    public bool Equals(ALMember obj, global::System.Collections.IEqualityComparer comp) =>
      this is null
        ? obj is null
        : !(obj is null) && global::System.String.Equals(this.memberName, obj.memberName) && global::System.String.Equals(this.memberDescription, obj.memberDescription);

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is ALMember && this.Equals((ALMember)obj, comp);

    public bool Equals(ALMember obj) =>
      this is null
        ? obj is null
        : !(obj is null) && global::System.String.Equals(this.memberName, obj.memberName) && global::System.String.Equals(this.memberDescription, obj.memberDescription);

    public sealed override bool Equals(object obj) => obj is ALMember && this.Equals((ALMember)obj);
  }
}

namespace Vallavan.Syntax {
  /// <summary>
  /// Name, type and description strings with full ordering. The fields are compared in that order,
  /// and each one only breaks ties left by the ones before it.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ALParameter : IEquatable<ALParameter>, IComparable<ALParameter>, IComparable, IStructuralEquatable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string parameterName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string parameterType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string parameterDescription;

    [CompilationMapping(SourceConstructFlags.Field)]
    [DebuggerNonUserCode()]
    public string Name { get => this.parameterName; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode()]
    public string Type { get => this.parameterType; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    [DebuggerNonUserCode()]
    public string Description { get => this.parameterDescription; }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ALParameter))]
    public ALParameter(string name, string type, string description){
      this.parameterName=name;
      this.parameterType=type;
      this.parameterDescription=description;
    }

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ALParameter, string>>(new PrintfFormat<FSharpFunc<ALParameter, string>, Unit, string, string, ALParameter>("%+A")).Invoke(this);

    /// <summary>
    /// Three-level ordinal comparison. Example: ("x", "Integer", "") against ("x", "Text", "") has
    /// equal names, then 'I' (73) &lt; 'T' (84), so the result is negative and the descriptions are
    /// never compared.
    /// </summary>
    public int CompareTo(ALParameter obj) =>
      this is null
        ? obj is null ? 0 : -1
        : obj is null ? 1 : ((global::System.Func<int>)(() => {
          int c;
          
          global::System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
      
          string x = this.parameterName;
          string y = obj.parameterName;
          c = String.CompareOrdinal(x, y);
          if (c < 0)
            return c;
          else
            if (c > 0)
              return c;
            else
              
              comp = LanguagePrimitives.GenericComparer;
          
              // Reached only when the names are equal, since every differing name returns above.
              x = this.parameterType;
              y = obj.parameterType;
              c = String.CompareOrdinal(x, y);
              if (c < 0)
                return c;
              else
                if (c > 0)
                  return c;
                else
                  x = this.parameterDescription;
                  y = obj.parameterDescription;
                  return String.CompareOrdinal(x, y);
        }))();

    public int CompareTo(object obj) => this.CompareTo((ALParameter)obj);

    /// <summary>
    /// As in ALMember, comp is not used: name, type and description are compared ordinally in that
    /// order.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      // The cast comes before the null test, so a foreign type throws, while null gives 1.
      var that = (ALParameter)obj;
      return
        this is null
          ? obj is null ? 0 : -1
          : obj is null ? 1 : ((global::System.Func<int>)(() => {
            int c;
            string x = this.parameterName;
            string y = that.parameterName;
            c = String.CompareOrdinal(x, y);
            if (c < 0)
              return c;
            else
              if (c > 0)
                return c;
              else
                x = this.parameterType;
                y = that.parameterType;
                c = String.CompareOrdinal(x, y);
                if (c < 0)
                  return c;
                else
                  if (c > 0)
                    return c;
                  else
                    x = this.parameterDescription;
                    y = that.parameterDescription;
                    return String.CompareOrdinal(x, y);
          }))();
    }

    /// <summary>
    /// Hashes in reverse field order: description, then type, then name. When all three are null,
    /// the first step yields -1640531527, and each later step mixes that running value in again.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if (this is null)
        return 0;
      int hash = 0;
      hash = -1640531527 + ((this.parameterDescription == null ? 0 : this.parameterDescription.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.parameterType == null ? 0 : this.parameterType.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.parameterName == null ? 0 : this.parameterName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// All three strings must match ordinally. The comparer argument does not change the result,
    /// and a null field is equal only to null.
    /// </summary>
    public bool Equals(ALParameter obj, global::System.Collections.IEqualityComparer comp) =>
      this is null
        ? obj is null
        : !(obj is null) && global::System.String.Equals(this.parameterName, obj.parameterName) && global::System.String.Equals(this.parameterType, obj.parameterType) && global::System.String.Equals(this.parameterDescription, obj.parameterDescription);

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is ALParameter && this.Equals((ALParameter)obj, comp);

    public bool Equals(ALParameter obj) =>
      this is null
        ? obj is null
        : !(obj is null) && global::System.String.Equals(this.parameterName, obj.parameterName) && global::System.String.Equals(this.parameterType, obj.parameterType) && global::System.String.Equals(this.parameterDescription, obj.parameterDescription);

    public sealed override bool Equals(object obj) => obj is ALParameter && this.Equals((ALParameter)obj);
  }
}
