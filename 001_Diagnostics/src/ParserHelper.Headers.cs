/*
 * Defines header records that each carry an identifying key or number, an optional level, a kind
 * or type string, a name and a list of source positions. Each record supports ordering, equality
 * and hashing in two forms: a plain form, and a structural form that takes an external comparer.
 * This lets the records serve as sort keys, set members and dictionary keys. DataSetItemHeader and
 * ElementHeader hand their ordering to shared ParserHelper comparison methods. MenuNodeHeader
 * compares its title, identifier and locations in turn, and XmlPortElementHeader compares its key
 * before delegating. Every hash folds in the same fields that the matching equality check
 * compares.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

public static partial class ParserHelper
{
  public sealed partial class MenuNodeHeader : IEquatable<MenuNodeHeader>, IComparable, IComparable<MenuNodeHeader>, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Orders by Title, then by Identifier, both compared ordinally, then by Locations using the
    /// supplied comparer, and returns the first nonzero result unchanged. Because the comparison is
    /// ordinal, "B" (code 66) sorts before "a" (code 97).
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      // The cast runs before the null checks, so an argument of another type throws
      // InvalidCastException. A null argument passes the cast and is handled below.
      var structuralComparable = (ParserHelper.MenuNodeHeader) obj;
      // A null receiver equals a null argument and sorts before any non-null header. Further down,
      // a non-null receiver sorts after a null argument.
      if (this == null)
        return !ReferenceEquals((object) (ParserHelper.MenuNodeHeader) obj, (object) null) ? -1 : 0;
      if ((ParserHelper.MenuNodeHeader) obj == null)
        return 1;
      int num1 = string.CompareOrdinal(this.Title, structuralComparable.Title);
      if (num1 < 0)
        return num1;
      if (num1 > 0)
        return num1;
      int num2 = string.CompareOrdinal(this.Identifier, structuralComparable.Identifier);
      if (num2 < 0)
        return num2;
      if (num2 > 0)
        return num2;
      // This point is reached only when both title and identifier tie.
      FSharpList<Position> locations = this.Locations;
      FSharpList<Position> fsharpList = structuralComparable.Locations;
      // The list comparison receives comp, so the order of positions follows the caller's comparer
      // rather than a fixed default.
      return locations.CompareTo((object) fsharpList, comp);
    }

    /// <summary>
    /// Folds the fields in reverse order: Locations, then Identifier, then Title. Each step adds
    /// the field hash to shifted copies of the running value plus a fixed constant. Starting from
    /// 0, both shifts are 0, so after the first step num1 is the constant plus the Locations hash.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int num1 = 0;
      num1 = -1640531527 + (this.Locations.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
      // A null string contributes 0. This matches string.Equals, which treats two nulls as equal,
      // so equal headers still hash alike.
      num1 = -1640531527 + ((this.Identifier == null ? 0 : this.Identifier.GetHashCode()) + ((num1 << 6) + (num1 >> 2)));
      num1 = -1640531527 + ((this.Title == null ? 0 : this.Title.GetHashCode()) + ((num1 << 6) + (num1 >> 2)));
      return num1;
    }

    /// <summary>
    /// With no comparer given, hashing uses F#'s generic equality comparer. The plain and
    /// structural hashes therefore agree when that comparer is the one passed.
    /// </summary>
    [DebuggerNonUserCode]
    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The cheap ordinal string checks run before the list comparison, which uses comp. A null
    /// argument gives false unless the receiver is also null.
    /// </summary>
    public bool Equals(ParserHelper.MenuNodeHeader obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
        return obj != null && string.Equals(this.Title, obj.Title) && (string.Equals(this.Identifier, obj.Identifier) && this.Locations.Equals((object) obj.Locations, comp));
      return obj == null;
    }

    /// <summary>
    /// Returns false for null or for any object that is not a MenuNodeHeader. The structural
    /// CompareTo throws on such input instead.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      var menuNodeHeader = this;
      ParserHelper.MenuNodeHeader menuNodeHeader1 = obj as ParserHelper.MenuNodeHeader;
      return menuNodeHeader1 != null && menuNodeHeader.Equals(menuNodeHeader1, comp);
    }

    /// <summary>
    /// Same checks as the comparer overload, except that Locations is compared with F# generic
    /// equality instead of a passed comparer.
    /// </summary>
    public bool Equals(ParserHelper.MenuNodeHeader obj)
    {
      if (this != null)
        return obj != null && string.Equals(this.Title, obj.Title) && (string.Equals(this.Identifier, obj.Identifier) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Position>>(this.Locations, obj.Locations));
      return obj == null;
    }

    /// <summary>
    /// Overrides object equality so that collections using default equality treat headers with
    /// equal fields as equal.
    /// </summary>
    [DebuggerNonUserCode]
    public override bool Equals(object obj)
    {
      ParserHelper.MenuNodeHeader menuNodeHeader = obj as ParserHelper.MenuNodeHeader;
      return menuNodeHeader != null && this.Equals(menuNodeHeader);
    }
  }

  /// <summary>
  /// Record with an int id, optional level, kind string, optional name and positions. The fields
  /// are internal and hidden from the debugger, and the read-only properties expose them in field
  /// order 0 to 4.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class DataSetItemHeader : IEquatable<ParserHelper.DataSetItemHeader>, IComparable, IComparable<ParserHelper.DataSetItemHeader>, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Outside the assembly these fields can be set only through the constructor. Code inside the
    /// assembly can still reach them directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int ItemNumber;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> ItemLevel;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string ItemType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<Identifier> ItemName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<Position> ItemPositions;

    /// <summary>
    /// The field indices in CompilationMapping give the record's field order, which F# reflection
    /// and %A printing rely on.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Id
    {
      [DebuggerNonUserCode] get => this.ItemNumber;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<int> Level
    {
      [DebuggerNonUserCode] get => this.ItemLevel;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Kind
    {
      [DebuggerNonUserCode] get => this.ItemType;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<Identifier> Name
    {
      [DebuggerNonUserCode] get => this.ItemName;
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpList<Position> Positions
    {
      [DebuggerNonUserCode] get => this.ItemPositions;
    }

    /// <summary>
    /// DynamicDependency keeps every field and property of this type whenever trimming keeps the
    /// constructor. The reflection-based formatting in ToString reads them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ParserHelper.DataSetItemHeader))]
    public DataSetItemHeader(
      int id,
      FSharpOption<int> level,
      string typ,
      FSharpOption<Identifier> name,
      FSharpList<Position> positions)
    {
      // The arguments are stored as given. No argument is checked here.
      this.ItemNumber = id;
      this.ItemLevel = level;
      this.ItemType = typ;
      this.ItemName = name;
      this.ItemPositions = positions;
    }

    /// <summary>
    /// Prints the record with F# structured %+A formatting, which reads the fields through
    /// reflection and builds the format on each call.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParserHelper.DataSetItemHeader, string>>(new PrintfFormat<FSharpFunc<ParserHelper.DataSetItemHeader, string>, Unit, string, string, ParserHelper.DataSetItemHeader>("%+A")).Invoke(this);

    /// <summary>
    /// Handles the null cases here. Two non-null headers go to
    /// ParserHelper.CompareDataSetItemHeaders, with null as the third argument.
    /// </summary>
    public int CompareTo(ParserHelper.DataSetItemHeader obj)
    {
      if (this == null)
        return !ReferenceEquals((object) obj, (object) null) ? -1 : 0;
      if (obj == null)
        return 1;
      return ParserHelper.CompareDataSetItemHeaders(this, obj, null);
    }

    /// <summary>
    /// The cast throws InvalidCastException for an argument of another type. A null argument passes
    /// through, and this header sorts after it.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((ParserHelper.DataSetItemHeader) obj);

    /// <summary>
    /// Same null rules, but the caller's comparer is passed to CompareDataSetItemHeadersWith so
    /// that nested values are ordered by it.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      var structuralComparable = (ParserHelper.DataSetItemHeader) obj;
      if (this == null)
        return !ReferenceEquals((object) (ParserHelper.DataSetItemHeader) obj, (object) null) ? -1 : 0;
      if ((ParserHelper.DataSetItemHeader) obj == null)
        return 1;
      return ParserHelper.CompareDataSetItemHeadersWith(comp, this, structuralComparable, null);
    }

    /// <summary>
    /// Uses the same fold as MenuNodeHeader, in reverse field order: positions, name, kind, level,
    /// id. Option fields go through F#'s comparer-aware generic hash, so both None and Some values
    /// hash according to comp. The int id is added as it is.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int num1 = 0;
      num1 = -1640531527 + (this.ItemPositions.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
      num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Identifier>>(comp, this.ItemName) + ((num1 << 6) + (num1 >> 2)));
      num1 = -1640531527 + ((this.ItemType == null ? 0 : this.ItemType.GetHashCode()) + ((num1 << 6) + (num1 >> 2)));
      num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, this.ItemLevel) + ((num1 << 6) + (num1 >> 2)));
      num1 = -1640531527 + (this.ItemNumber + ((num1 << 6) + (num1 >> 2)));
      return num1;
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Id is compared first because it is a plain int check. Options are compared with comp, the
    /// kind string with ordinal equality, and positions with the list's structural Equals using
    /// comp.
    /// </summary>
    public bool Equals(ParserHelper.DataSetItemHeader obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
        return obj != null && this.ItemNumber == obj.ItemNumber && (LanguagePrimitives.GenericEqualityWithComparer<FSharpOption<int>>(comp, this.ItemLevel, obj.ItemLevel) && string.Equals(this.ItemType, obj.ItemType)) && (LanguagePrimitives.GenericEqualityWithComparer<FSharpOption<Identifier>>(comp, this.ItemName, obj.ItemName) && this.ItemPositions.Equals((object) obj.ItemPositions, comp));
      return obj == null;
    }

    /// <summary>
    /// Any object that is not a DataSetItemHeader, including null, is unequal.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      var sourceConstructAndPosition = this;
      ParserHelper.DataSetItemHeader sourceConstructAndPosition1 = obj as ParserHelper.DataSetItemHeader;
      return sourceConstructAndPosition1 != null && sourceConstructAndPosition.Equals(sourceConstructAndPosition1, comp);
    }

    /// <summary>
    /// Option and list fields use F# generic equality. Two headers built from equal values are
    /// therefore equal even when their lists are separate instances.
    /// </summary>
    public bool Equals(ParserHelper.DataSetItemHeader obj)
    {
      if (this != null)
        return obj != null && this.ItemNumber == obj.ItemNumber && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(this.ItemLevel, obj.ItemLevel) && string.Equals(this.ItemType, obj.ItemType)) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Identifier>>(this.ItemName, obj.ItemName) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Position>>(this.ItemPositions, obj.ItemPositions));
      return obj == null;
    }

    /// <summary>
    /// Default equality goes through the typed overload. Hash-based collections therefore match
    /// headers with equal fields.
    /// </summary>
    [DebuggerNonUserCode]
    public override bool Equals(object obj)
    {
      ParserHelper.DataSetItemHeader sourceConstructAndPosition = obj as ParserHelper.DataSetItemHeader;
      return sourceConstructAndPosition != null && this.Equals(sourceConstructAndPosition);
    }
  }

  /// <summary>
  /// Same fields, layout and behaviour as DataSetItemHeader, under different field names. Its
  /// ordering goes to the CompareElementHeaders helpers, and a change to one record type does not
  /// carry over to the other.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ElementHeader : IEquatable<ParserHelper.ElementHeader>, IComparable, IComparable<ParserHelper.ElementHeader>, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Internal backing fields, hidden in the debugger. The read-only properties below expose them
    /// in field order.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int ElementNumber;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> ElementLevel;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string ElementType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<Identifier> ElementName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<Position> ElementPositions;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Id
    {
      [DebuggerNonUserCode] get => this.ElementNumber;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<int> Level
    {
      [DebuggerNonUserCode] get => this.ElementLevel;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Kind
    {
      [DebuggerNonUserCode] get => this.ElementType;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<Identifier> Name
    {
      [DebuggerNonUserCode] get => this.ElementName;
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpList<Position> Positions
    {
      [DebuggerNonUserCode] get => this.ElementPositions;
    }

    /// <summary>
    /// Keeps all fields and properties of this type when trimming keeps the constructor, because
    /// the %+A formatting reaches them through reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ParserHelper.ElementHeader))]
    public ElementHeader(
      int id,
      FSharpOption<int> level,
      string typ,
      FSharpOption<Identifier> name,
      FSharpList<Position> positions)
    {
      // The arguments are stored unchecked, in the same order as the properties.
      this.ElementNumber = id;
      this.ElementLevel = level;
      this.ElementType = typ;
      this.ElementName = name;
      this.ElementPositions = positions;
    }

    /// <summary>
    /// Reflection-based %+A printing, built again on every call.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParserHelper.ElementHeader, string>>(new PrintfFormat<FSharpFunc<ParserHelper.ElementHeader, string>, Unit, string, string, ParserHelper.ElementHeader>("%+A")).Invoke(this);

    /// <summary>
    /// Null sorts first and two nulls are equal. Two non-null headers go to CompareElementHeaders
    /// with null as the third argument.
    /// </summary>
    public int CompareTo(ParserHelper.ElementHeader obj)
    {
      if (this == null)
        return !ReferenceEquals((object) obj, (object) null) ? -1 : 0;
      if (obj == null)
        return 1;
      return ParserHelper.CompareElementHeaders(this, obj, null);
    }

    /// <summary>
    /// The cast throws InvalidCastException for an argument of another type. A null argument
    /// reaches the typed overload, which returns 1.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((ParserHelper.ElementHeader) obj);

    /// <summary>
    /// Structural ordering passes the caller's comparer to CompareElementHeadersWith. The cast
    /// above runs before the null checks.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      var elementHeader = (ParserHelper.ElementHeader) obj;
      if (this == null)
        return !ReferenceEquals((object) (ParserHelper.ElementHeader) obj, (object) null) ? -1 : 0;
      if ((ParserHelper.ElementHeader) obj == null)
        return 1;
      return ParserHelper.CompareElementHeadersWith(comp, this, elementHeader, null);
    }

    /// <summary>
    /// Folds positions, name, kind, level and id, in that order, using the same mixing step as the
    /// other headers. This keeps the hash consistent with the comparer-based Equals below.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int num1 = 0;
      num1 = -1640531527 + (this.ElementPositions.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
      num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Identifier>>(comp, this.ElementName) + ((num1 << 6) + (num1 >> 2)));
      num1 = -1640531527 + ((this.ElementType == null ? 0 : this.ElementType.GetHashCode()) + ((num1 << 6) + (num1 >> 2)));
      num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, this.ElementLevel) + ((num1 << 6) + (num1 >> 2)));
      num1 = -1640531527 + (this.ElementNumber + ((num1 << 6) + (num1 >> 2)));
      return num1;
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Compares the id first, then level, kind, name and positions. Options and positions use comp,
    /// and the kind string uses ordinal equality.
    /// </summary>
    public bool Equals(ParserHelper.ElementHeader obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
        return obj != null && this.ElementNumber == obj.ElementNumber && (LanguagePrimitives.GenericEqualityWithComparer<FSharpOption<int>>(comp, this.ElementLevel, obj.ElementLevel) && string.Equals(this.ElementType, obj.ElementType)) && (LanguagePrimitives.GenericEqualityWithComparer<FSharpOption<Identifier>>(comp, this.ElementName, obj.ElementName) && this.ElementPositions.Equals((object) obj.ElementPositions, comp));
      return obj == null;
    }

    /// <summary>
    /// Returns false for null or for any object that is not an ElementHeader.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      var sourceConstructAndPosition = this;
      ParserHelper.ElementHeader sourceConstructAndPosition1 = obj as ParserHelper.ElementHeader;
      return sourceConstructAndPosition1 != null && sourceConstructAndPosition.Equals(sourceConstructAndPosition1, comp);
    }

    /// <summary>
    /// Uses F# generic equality for the option and list fields, so lists that are separate
    /// instances but hold equal elements compare equal.
    /// </summary>
    public bool Equals(ParserHelper.ElementHeader obj)
    {
      if (this != null)
        return obj != null && this.ElementNumber == obj.ElementNumber && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(this.ElementLevel, obj.ElementLevel) && string.Equals(this.ElementType, obj.ElementType)) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Identifier>>(this.ElementName, obj.ElementName) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Position>>(this.ElementPositions, obj.ElementPositions));
      return obj == null;
    }

    /// <summary>
    /// Object equality routes to the typed overload, so default equality compares field by field.
    /// </summary>
    [DebuggerNonUserCode]
    public override bool Equals(object obj)
    {
      ParserHelper.ElementHeader sourceConstructAndPosition = obj as ParserHelper.ElementHeader;
      return sourceConstructAndPosition != null && this.Equals(sourceConstructAndPosition);
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed partial class XmlPortElementHeader : IEquatable<ParserHelper.XmlPortElementHeader>, IComparable, IComparable<ParserHelper.XmlPortElementHeader>, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Unlike the other headers, the key here is a string and the node name is a required
    /// Identifier rather than an option. The record also carries an extra string exposed as
    /// DataSource.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string ElementKey;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> ElementDepth;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Identifier NodeIdentifier;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string NodeKind;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string SourceUri;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<Position> XmlElementPositions;

    /// <summary>
    /// Field indices 0 to 5 give the record's field order for F# reflection and printing.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Id
    {
      [DebuggerNonUserCode] get => this.ElementKey;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<int> Level
    {
      [DebuggerNonUserCode] get => this.ElementDepth;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Identifier NodeName
    {
      [DebuggerNonUserCode] get => this.NodeIdentifier;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string NodeType
    {
      [DebuggerNonUserCode] get => this.NodeKind;
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string DataSource
    {
      [DebuggerNonUserCode] get => this.SourceUri;
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpList<Position> Positions
    {
      [DebuggerNonUserCode] get => this.XmlElementPositions;
    }

    /// <summary>
    /// Trimming keeps every field and property along with this constructor, so that
    /// reflection-based printing can still read them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ParserHelper.XmlPortElementHeader))]
    public XmlPortElementHeader(string id, FSharpOption<int> level, Identifier nodeName, string nodeType, string dataSource, FSharpList<Position> positions)
    {
      // The arguments are stored as given, with no validation.
      this.ElementKey = id;
      this.ElementDepth = level;
      this.NodeIdentifier = nodeName;
      this.NodeKind = nodeType;
      this.SourceUri = dataSource;
      this.XmlElementPositions = positions;
    }

    /// <summary>
    /// Prints all six fields through F# %+A structured formatting.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParserHelper.XmlPortElementHeader, string>>(new PrintfFormat<FSharpFunc<ParserHelper.XmlPortElementHeader, string>, Unit, string, string, ParserHelper.XmlPortElementHeader>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by ElementKey first, compared ordinally, and returns that result directly. Only
    /// headers with equal keys reach CompareXmlPortElementHeaders. For example, keys "A1" and "A2"
    /// first differ at '1' versus '2', so a negative value comes back without any other field being
    /// examined.
    /// </summary>
    public int CompareTo(ParserHelper.XmlPortElementHeader obj)
    {
      if (this == null)
        return !ReferenceEquals((object) obj, (object) null) ? -1 : 0;
      if (obj == null)
        return 1;
      int num = string.CompareOrdinal(this.ElementKey, obj.ElementKey);
      if (num < 0)
        return num;
      if (num > 0)
        return num;
      return ParserHelper.CompareXmlPortElementHeaders(this, obj, null);
    }

    /// <summary>
    /// The cast throws InvalidCastException for an argument of another type. A null argument
    /// reaches the typed overload, which returns 1.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((ParserHelper.XmlPortElementHeader) obj);
  }
}
