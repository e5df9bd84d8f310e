/*
 * Defines small value types for graph ports and RDF terms (URI, blank node and literal) and a
 * triple class built from three RdfValue terms, each with structural equality, ordering and
 * hashing. String fields are compared ordinally and are case-sensitive, and equality uses ordinal
 * string equality, so the two agree on which values count as equal. Multi-field types order
 * lexicographically by field: a literal by lexical form then datatype, and a triple by subject,
 * predicate, then object. Hashes fold each field into a running value using a fixed constant plus
 * shifted copies of the value so far.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial struct PortNumber: IEquatable<PortNumber>, IStructuralEquatable, IComparable<PortNumber>, IComparable, IStructuralComparable
{
  /// <summary>
  /// Raw port value and the only state of the struct. default(PortNumber) carries 0, and all
  /// equality, ordering and hashing read only this field.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal uint item;
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [DebuggerNonUserCode]
  public static PortNumber NewPortNumber(uint item)
  {
    // Starts from a zeroed struct and sets the single field, so the result depends only on the
    // argument.
    var copyOfStruct = new PortNumber();
    copyOfStruct.item = item;
    return copyOfStruct;
  }

  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  [DebuggerNonUserCode]
  public uint Item
  {
    [DebuggerNonUserCode]
    get { return this.item; }
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag
  {
    // The type has only one case, so the tag is always 0.
    [DebuggerNonUserCode]
    get { return 0; }
  }

  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay()
  {
    // Backs the DebuggerDisplay attribute. It renders the value with F# structured "%+A"
    // formatting, with flags that limit depth and width, and "nq" shows the result without quotes.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PortNumber, string>>(new PrintfFormat<FSharpFunc<PortNumber, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  public int CompareTo(PortNumber obj)
  {
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    uint num1 = item;
    uint num2 = obj.item;
    // Subtracting two 0/1 flags gives -1, 0 or 1 without subtracting the uint values themselves,
    // which could wrap. Example: 3 vs 7 gives 0 - 1 = -1, and 7 vs 3 gives 1 - 0 = 1.
    return (num1 > num2 ? 1 : 0) - (num1 < num2 ? 1 : 0);
  }

  /// <summary>
  /// Unboxing throws if obj is null or another type; a non-PortNumber argument raises
  /// InvalidCastException.
  /// </summary>
  public int CompareTo(object obj) => CompareTo((PortNumber)obj);

  public int CompareTo(object obj, IComparer comp)
  {
    PortNumber portNumber = (PortNumber)obj;
    uint num1 = item;
    uint num2 = portNumber.item;
    return (num1 > num2 ? 1 : 0) - (num1 < num2 ? 1 : 0);
  }

  public int GetHashCode(IEqualityComparer comp)
  {
    var num = 0;
    int num1 = -1640531527;
    int item = (int)this.item;
    int num2 = num << 6;
    int num3 = num >> 2;
    // The running value starts at 0, so both shifts add nothing and the hash is the constant plus
    // the port value. Example: item 5 gives -1640531527 + 5 = -1640531522. A uint above
    // int.MaxValue casts to a negative int, and the sum wraps in the default unchecked context.
    int num4 = item + num2 + num3;
    num = num1 + num4;
    return num;
  }

  /// <summary>
  /// Delegates to the comparer overload, which ignores its comparer, so both hash paths give the
  /// same value.
  /// </summary>
  public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// The comparer is not used; equality is plain equality of the stored uint.
  /// </summary>
  public bool Equals(PortNumber obj, IEqualityComparer comp) => this.item == obj.item;

  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (obj is PortNumber)
    {
      PortNumber portNumber = (PortNumber)obj;
      return this.item == portNumber.item;
    }
    return false;
  }

  public bool Equals(PortNumber obj) => item == obj.item;

  public override bool Equals(object obj)
  {
    if (obj is PortNumber)
    {
      PortNumber portNumber = (PortNumber)obj;
      PortNumber other = portNumber;
      return this.Equals(other);
    }
    return false;
  }
}

[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public partial struct RdfUri: IEquatable<RdfUri>, IStructuralEquatable, IComparable<RdfUri>, IComparable, IStructuralComparable
{
  /// <summary>
  /// The raw string of the term. It is null in default(RdfUri), and equality, ordering and hashing
  /// all handle that null without throwing.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal string UriString;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public string Value
  {
    [DebuggerNonUserCode]
    get { return this.UriString; }
  }

  /// <summary>
  /// Marks this type's fields and properties as dynamically used, so trimming keeps them for
  /// reflection-based printing and serialization.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RdfUri))]
  public RdfUri(string value) => this.UriString = value;

  public override string ToString()
  {
    // Renders the record with F# "%+A" formatting rather than returning the bare string.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RdfUri, string>>(new PrintfFormat<FSharpFunc<RdfUri, string>, Unit, string, string, RdfUri>("%+A")).Invoke(this);
  }

  public int CompareTo(RdfUri obj)
  {
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    // With ordinal comparison, null sorts before any string and case matters. Example: "a" (97) vs
    // "B" (66) is positive, so "B" sorts first.
    return string.CompareOrdinal(UriString, obj.UriString);
  }

  public int CompareTo(object obj)
  {
    RdfUri rdfUri = (RdfUri)obj;
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    return string.CompareOrdinal(UriString, rdfUri.UriString);
  }

  public int CompareTo(object obj, IComparer comp)
  {
    RdfUri rdfUri = (RdfUri)obj;
    return string.CompareOrdinal(UriString, rdfUri.UriString);
  }

  public int GetHashCode(IEqualityComparer comp)
  {
    var num = 0;
    int num1 = -1640531527;
    string uriString = this.UriString;
    // A null string contributes 0, so default(RdfUri) hashes to the bare constant.
    int num2 = uriString != null ? uriString.GetHashCode() : 0;
    int num3 = num << 6;
    int num4 = num >> 2;
    int num5 = num2 + num3 + num4;
    num = num1 + num5;
    return num;
  }

  public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// string.Equals is ordinal, so two URIs that differ only by case or escaping are unequal even if
  /// they name the same resource.
  /// </summary>
  public bool Equals(RdfUri obj, IEqualityComparer comp) => string.Equals(this.UriString, obj.UriString);

  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (obj is RdfUri)
    {
      RdfUri rdfUri = (RdfUri)obj;
      return string.Equals(this.UriString, rdfUri.UriString);
    }
    return false;
  }

  /// <summary>
  /// Each access parses the string into a new Uri. Parsing throws ArgumentNullException on a null
  /// string and UriFormatException on text that is not an absolute URI.
  /// </summary>
  public Uri Uri => new(UriString);

  public bool Equals(RdfUri obj) => string.Equals(UriString, obj.UriString);

  public override bool Equals(object obj)
  {
    if (obj is RdfUri)
    {
      RdfUri rdfUri = (RdfUri)obj;
      RdfUri other = rdfUri;
      return this.Equals(other);
    }
    return false;
  }
}

[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public partial struct RdfBlankNode: IEquatable<RdfBlankNode>, IStructuralEquatable, IComparable<RdfBlankNode>, IComparable, IStructuralComparable
{
  /// <summary>
  /// The label text, compared and hashed exactly like the RdfUri string: ordinally, with null
  /// allowed.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal string Label;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public string Value
  {
    [DebuggerNonUserCode] get { return this.Label; }
  }

  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RdfBlankNode))]
  public RdfBlankNode(string value) => this.Label = value;

  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RdfBlankNode, string>>(new PrintfFormat<FSharpFunc<RdfBlankNode, string>, Unit, string, string, RdfBlankNode>("%+A")).Invoke(this);
  }

  public int CompareTo(RdfBlankNode obj)
  {
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    // Ordinal and case-sensitive, so labels "b1" and "B1" are distinct and order by character
    // code.
    return string.CompareOrdinal(Label, obj.Label);
  }

  public int CompareTo(object obj)
  {
    RdfBlankNode rdfBlankNode = (RdfBlankNode)obj;
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    return string.CompareOrdinal(Label, rdfBlankNode.Label);
  }

  public int CompareTo(object obj, IComparer comp)
  {
    RdfBlankNode rdfBlankNode = (RdfBlankNode)obj;
    return string.CompareOrdinal(Label, rdfBlankNode.Label);
  }

  public int GetHashCode(IEqualityComparer comp)
  {
    var num = 0;
    int num1 = -1640531527;
    string label = this.Label;
    // A null label contributes 0 rather than throwing.
    int num2 = label != null ? label.GetHashCode() : 0;
    int num3 = num << 6;
    int num4 = num >> 2;
    int num5 = num2 + num3 + num4;
    num = num1 + num5;
    return num;
  }

  public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// The comparer is ignored; labels match only when their strings are ordinally equal.
  /// </summary>
  public bool Equals(RdfBlankNode obj, IEqualityComparer comp) => string.Equals(this.Label, obj.Label);

  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (obj is RdfBlankNode)
    {
      RdfBlankNode rdfBlankNode = (RdfBlankNode)obj;
      return string.Equals(this.Label, rdfBlankNode.Label);
    }
    return false;
  }

  public bool Equals(RdfBlankNode obj) => string.Equals(Label, obj.Label);

  public override bool Equals(object obj)
  {
    if (obj is RdfBlankNode)
    {
      RdfBlankNode rdfBlankNode = (RdfBlankNode)obj;
      RdfBlankNode other = rdfBlankNode;
      return this.Equals(other);
    }
    return false;
  }
}

[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public partial struct RdfLiteral: IEquatable<RdfLiteral>, IStructuralEquatable, IComparable<RdfLiteral>, IComparable, IStructuralComparable
{
  /// <summary>
  /// Lexical text of the literal. This is the primary sort key, and the datatype below only breaks
  /// ties.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal string LexicalForm;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public string Value
  {
    [DebuggerNonUserCode]
    get { return this.LexicalForm; }
  }

  /// <summary>
  /// Optional datatype IRI as an F# value option. ValueNone and ValueSome are distinct, so a
  /// literal without a datatype never equals one that has one.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpValueOption<string> DatatypeIri;
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public FSharpValueOption<string> DataType
  {
    [DebuggerNonUserCode]
    get { return this.DatatypeIri; }
  }

  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RdfLiteral))]
  public RdfLiteral(string value, FSharpValueOption<string> dataType)
  {
    this.LexicalForm = value;
    this.DatatypeIri = dataType;
  }

  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RdfLiteral, string>>(new PrintfFormat<FSharpFunc<RdfLiteral, string>, Unit, string, string, RdfLiteral>("%+A")).Invoke(this);
  }

  public int CompareTo(RdfLiteral obj)
  {
    var num = 0;
    IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
    // The lexical form decides the order unless it ties. Example: "10" vs "9" is negative because
    // '1' < '9' ordinally; the strings are not compared as numbers.
    num = string.CompareOrdinal(LexicalForm, obj.LexicalForm);
    if (num < 0)
      return num;
    if (num > 0)
      return num;
    IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
    FSharpValueOption<string> fsharpValueOption2 = DatatypeIri;
    FSharpValueOption<string> other = obj.DatatypeIri;
    // Reached only when the lexical forms are equal, so the datatype breaks the tie. F# orders
    // union cases by tag, so ValueNone sorts before any ValueSome.
    return fsharpValueOption2.CompareTo(other, genericComparer2);
  }

  public int CompareTo(object obj) => CompareTo((RdfLiteral)obj);

  public int CompareTo(object obj, IComparer comp)
  {
    RdfLiteral rdfLiteral = (RdfLiteral)obj;
    int num = string.CompareOrdinal(LexicalForm, rdfLiteral.LexicalForm);
    if (num < 0)
      return num;
    if (num > 0)
      return num;
    FSharpValueOption<string> fsharpValueOption = DatatypeIri;
    FSharpValueOption<string> other = rdfLiteral.DatatypeIri;
    // Same ordering as the typed overload, but the supplied comparer is passed on to the datatype
    // comparison.
    return fsharpValueOption.CompareTo(other, comp);
  }

  public int GetHashCode(IEqualityComparer comp)
  {
    var num = 0;
    int num1 = -1640531527;
    FSharpValueOption<string> datatypeIri = this.DatatypeIri;
    int num2 = datatypeIri.GetHashCode(comp);
    int num3 = num << 6;
    int num4 = num >> 2;
    int num5 = num2 + num3 + num4;
    // First fold: num is 0, so num becomes the constant plus the datatype hash.
    num = num1 + num5;
    int num6 = -1640531527;
    string lexicalForm = this.LexicalForm;
    int num7 = lexicalForm != null ? lexicalForm.GetHashCode() : 0;
    int num8 = num << 6;
    int num9 = num >> 2;
    int num10 = num7 + num8 + num9;
    // Second fold mixes the lexical-form hash with num shifted left 6 and right 2. The result
    // therefore depends on the order of the fields, not only on their set.
    num = num6 + num10;
    return num;
  }

  public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(RdfLiteral obj, IEqualityComparer comp)
  {
    if (!string.Equals(this.LexicalForm, obj.LexicalForm))
      return false;
    FSharpValueOption<string> datatypeIri = this.DatatypeIri;
    FSharpValueOption<string> other = obj.DatatypeIri;
    // Stops at the first mismatch, so the datatype is compared only when the lexical forms match.
    return datatypeIri.Equals(other, comp);
  }

  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (obj is RdfLiteral)
    {
      RdfLiteral rdfLiteral = (RdfLiteral)obj;
      return Equals(rdfLiteral, comp);
    }
    return false;
  }

  /// <summary>
  /// Same rule as the comparer overload. For strings, F# generic equality matches ordinal string
  /// equality, so both overloads agree.
  /// </summary>
  public bool Equals(RdfLiteral obj) => string.Equals(LexicalForm, obj.LexicalForm) ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<string>>(DatatypeIri, obj.DatatypeIri) : false;

  public override bool Equals(object obj)
  {
    if (obj is RdfLiteral)
    {
      RdfLiteral rdfLiteral = (RdfLiteral)obj;
      RdfLiteral other = rdfLiteral;
      return this.Equals(other);
    }
    return false;
  }
}

[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public sealed partial class RdfTriple: IEquatable<RdfTriple>, IStructuralEquatable, IComparable<RdfTriple>, IComparable, IStructuralComparable
{
  /// <summary>
  /// Subject term. The three fields are set only by the constructor and have no setters, so a
  /// triple does not change after it is built.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal RdfValue SubjectTerm;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public RdfValue Subject
  {
    [DebuggerNonUserCode] get { return this.SubjectTerm; }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal RdfValue PredicateTerm;
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public RdfValue Predicate
  {
    [DebuggerNonUserCode] get { return this.PredicateTerm; }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal RdfValue ObjectTerm;
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public RdfValue Object
  {
    [DebuggerNonUserCode] get { return this.ObjectTerm; }
  }

  /// <summary>
  /// Keeps the fields and properties from being trimmed.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RdfTriple))]
  public RdfTriple(RdfValue subject, RdfValue predicate, RdfValue @object)
  {
    this.SubjectTerm = subject;
    this.PredicateTerm = predicate;
    this.ObjectTerm = @object;
  }

  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RdfTriple, string>>(new PrintfFormat<FSharpFunc<RdfTriple, string>, Unit, string, string, RdfTriple>("%+A")).Invoke(this);
  }

  public int CompareTo(RdfTriple obj)
  {
    if (this == null)
      return !(obj == null) ? -1 : 0;
    // Any instance sorts after a null argument.
    if (obj == null)
      return 1;
    var num1 = 0;
    IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
    RdfValue term = this.SubjectTerm;
    object other1 = obj.SubjectTerm;
    // The subject decides first. The predicate is compared only on a subject tie, and the object
    // only when both earlier terms tie, as in dictionary order over (subject, predicate, object).
    num1 = term.CompareTo(other1, genericComparer1);
    if (num1 < 0)
      return num1;
    if (num1 > 0)
      return num1;
    IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
    term = this.PredicateTerm;
    object other2 = obj.PredicateTerm;
    var num2 = term.CompareTo(other2, genericComparer2);
    if (num2 < 0)
      return num2;
    if (num2 > 0)
      return num2;
    IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
    term = this.ObjectTerm;
    object other3 = obj.ObjectTerm;
    return term.CompareTo(other3, genericComparer3);
  }

  public int CompareTo(object obj) => CompareTo((RdfTriple)obj);

  public int CompareTo(object obj, IComparer comp)
  {
    RdfTriple rdfTriple = (RdfTriple)obj;
    if (this == null)
      return !((RdfTriple)obj == null) ? -1 : 0;
    if ((RdfTriple)obj == null)
      return 1;
    var num1 = 0;
    RdfValue term = this.SubjectTerm;
    object other1 = rdfTriple.SubjectTerm;
    // Follows the same order as the typed overload, but forwards the supplied comparer to each
    // term.
    num1 = term.CompareTo(other1, comp);
    if (num1 < 0)
      return num1;
    if (num1 > 0)
      return num1;
    term = this.PredicateTerm;
    object other2 = rdfTriple.PredicateTerm;
    var num2 = term.CompareTo(other2, comp);
    if (num2 < 0)
      return num2;
    if (num2 > 0)
      return num2;
    term = this.ObjectTerm;
    object other3 = rdfTriple.ObjectTerm;
    return term.CompareTo(other3, comp);
  }

  public int GetHashCode(IEqualityComparer comp)
  {
    if (this == null)
      return 0;
    var num = 0;
    int num1 = -1640531527;
    RdfValue term = this.ObjectTerm;
    int num2 = term.GetHashCode(comp);
    int num3 = num << 6;
    int num4 = num >> 2;
    int num5 = num2 + num3 + num4;
    // The fields are folded from last to first: object, then predicate, then subject. Each step
    // adds the term hash to the constant plus num shifted left 6 and right 2, so swapping two
    // terms usually changes the hash.
    num = num1 + num5;
    int num6 = -1640531527;
    term = this.PredicateTerm;
    int num7 = term.GetHashCode(comp);
    int num8 = num << 6;
    int num9 = num >> 2;
    int num10 = num7 + num8 + num9;
    num = num6 + num10;
    int num11 = -1640531527;
    term = this.SubjectTerm;
    int num12 = term.GetHashCode(comp);
    int num13 = num << 6;
    int num14 = num >> 2;
    int num15 = num12 + num13 + num14;
    // The subject is folded last, so it has the least-mixed influence on the final value.
    num = num11 + num15;
    return num;
  }

  /// <summary>
  /// Uses the F# generic equality comparer, so the hash stays consistent with the Equals overloads
  /// that take a comparer.
  /// </summary>
  public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(RdfTriple obj, IEqualityComparer comp)
  {
    // Takes the term comparer path, comparing each term with the given comparer and stopping at
    // the first mismatch.
    if (this == null)
      return obj == null;
    if (obj == null)
      return false;
    RdfValue term = this.SubjectTerm;
    RdfValue other1 = obj.SubjectTerm;
    if (!term.Equals(other1, comp))
      return false;
    term = this.PredicateTerm;
    RdfValue other2 = obj.PredicateTerm;
    if (!term.Equals(other2, comp))
      return false;
    term = this.ObjectTerm;
    RdfValue other3 = obj.ObjectTerm;
    return term.Equals(other3, comp);
  }

  public bool Equals(object obj, IEqualityComparer comp) => obj is RdfTriple other ? Equals(other, comp) : false;

  public bool Equals(RdfTriple obj)
  {
    if (this == null)
      return obj == null;
    // Short-circuits: a null argument or a subject mismatch returns false before later terms are
    // compared.
    if (obj == null || !SubjectTerm.Equals(obj.SubjectTerm) || !PredicateTerm.Equals(obj.PredicateTerm))
      return false;
    return ObjectTerm.Equals(obj.ObjectTerm);
  }

  /// <summary>
  /// Any non-triple argument, including null, gives false without throwing.
  /// </summary>
  public sealed override bool Equals(object obj) => obj is RdfTriple other ? Equals(other) : false;
}
