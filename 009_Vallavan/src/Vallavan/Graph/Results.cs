/*
 * Defines six SPARQL result serialisations as a closed set of shared instances, each told apart
 * only by an integer tag from 0 to 5. Each tag maps to a file extension, a MIME string and header
 * objects built from that string. Parsing goes the other way: a MIME string becomes a MimeKit
 * content type and is tested against every case in turn. SparqlResultsStream pairs a stream with
 * an optional format, compares and hashes by both, and disposes the stream when it is disposed.
 */
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Graph;

/// <summary>
/// The tag is the single piece of state: equality, hashing, ordering and every switch below read
/// it, so changing a case's tag value changes its extension, MIME type and sort position together.
/// </summary>
[System.Serializable] [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public sealed class SparqlResultsFormat:
System.IEquatable<SparqlResultsFormat>, System.Collections.IStructuralEquatable, System.IComparable<SparqlResultsFormat>, System.IComparable, System.Collections.IStructuralComparable {

/* Cases */
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly  int _tag;
/* cases > _unique_Json */
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal static readonly SparqlResultsFormat _unique_Json = new SparqlResultsFormat(0);
/// <summary>
/// Each case property returns one shared static instance, so a given case is always the same
/// object.
/// </summary>
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode] [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
public static SparqlResultsFormat Json => _unique_Json;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode]
public bool IsJson {
	[System.Diagnostics.DebuggerNonUserCode] get => this.Tag == 0; }
/* cases > _unique_Xml */
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal static readonly SparqlResultsFormat _unique_Xml  = new SparqlResultsFormat(1);
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode] [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
public static SparqlResultsFormat Xml => _unique_Xml;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode]
public bool IsXml {
	[System.Diagnostics.DebuggerNonUserCode] get => this.Tag == 1; }
/* cases > _unique_Csv */
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal static readonly SparqlResultsFormat _unique_Csv  = new SparqlResultsFormat(2);
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode] [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
public static SparqlResultsFormat Csv => _unique_Csv;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode]
public bool IsCsv {
	[System.Diagnostics.DebuggerNonUserCode] get => this.Tag == 2; }
/* cases > _unique_Tsv */
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal static readonly SparqlResultsFormat _unique_Tsv  = new SparqlResultsFormat(3);
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode] [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
public static SparqlResultsFormat Tsv => _unique_Tsv;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode]
public bool IsTsv {
	[System.Diagnostics.DebuggerNonUserCode] get => this.Tag == 3; }
/* cases > _unique_RdfXml */
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal static readonly SparqlResultsFormat _unique_RdfXml = new SparqlResultsFormat(4);
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode] [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
public static SparqlResultsFormat RdfXml => _unique_RdfXml;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode]
public bool IsRdfXml {
	[System.Diagnostics.DebuggerNonUserCode] get => this.Tag == 4; }
/* cases > _unique_RdfN3 */
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal static readonly SparqlResultsFormat _unique_RdfN3  = new SparqlResultsFormat(5);
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode] [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
public static SparqlResultsFormat RdfN3 => _unique_RdfN3;
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode]
public bool IsRdfN3 {
	[System.Diagnostics.DebuggerNonUserCode] get => this.Tag == 5; }

/* Tag */
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
[System.Diagnostics.DebuggerNonUserCode]
public int Tag {
	[System.Diagnostics.DebuggerNonUserCode] get => this._tag; }

/* Constructors */
[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlResultsFormat))]
[System.Diagnostics.DebuggerNonUserCode]
internal SparqlResultsFormat(int _tag) {
	// Stores the tag unchecked; every instance in this file is built here with a literal tag from
	// 0 to 5.
	this._tag = _tag; }

/* Display */
[System.Diagnostics.DebuggerNonUserCode]
internal object __DebugDisplay() =>
	PrintFormatToString<FSharpFunc<SparqlResultsFormat, string>>(new PrintfFormat<FSharpFunc<SparqlResultsFormat, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
/// <summary>
/// The output is the case name.
/// </summary>
public override string ToString() =>
	Tag switch { 0 => "Json", 1 => "Xml", 2 => "Csv", 3 => "Tsv", 4 => "RdfXml", _ => "RdfN3" };

/* Structural Equality */
public bool Equals(SparqlResultsFormat? obj, System.Collections.IEqualityComparer? comp) =>
	this == null ? obj == null : obj != null && this._tag == obj._tag;
/// <summary>
/// Null or any object that is not a SparqlResultsFormat gives false before the comparer overload
/// runs.
/// </summary>
public bool Equals(object obj, System.Collections.IEqualityComparer comp) =>
	obj is SparqlResultsFormat other && this.Equals(other, comp);

/* Structural Comparison */
public int CompareTo(SparqlResultsFormat obj) {
	// Orders by tag difference, so only the sign is meaningful: Json (0) against Csv (2) gives -2.
	// A null argument puts this instance after it, giving 1.
	return this == null ? obj == null ? 0 : -1 :
	obj == null ? 1 : this._tag == obj._tag ? 0 : this._tag - obj._tag; }
/// <summary>
/// A non-null argument of another type throws InvalidCastException at the cast; a null argument is
/// cast and gives 1.
/// </summary>
public int CompareTo(object obj) => this.CompareTo(obj: (SparqlResultsFormat)obj);
public int CompareTo(object obj, System.Collections.IComparer comp) {
	// Same ordering as the typed overload, recast on each use; the comparer is ignored.
	return this == null ? (SparqlResultsFormat)obj == null ? 0 : -1 :
	(SparqlResultsFormat)obj == null ? 1 : this._tag == ((SparqlResultsFormat)obj)._tag ? 0 : this._tag - ((SparqlResultsFormat)obj)._tag; }

/* Structural Hashing */
public int GetHashCode(System.Collections.IEqualityComparer comp) => this == null ? 0 : this._tag;
/// <summary>
/// The hash is the tag itself, so Tsv hashes to 3, which agrees with tag-only equality.
/// </summary>
public sealed override int GetHashCode() => GetHashCode(comp: LanguagePrimitives.GenericEqualityComparer);
/* FileExtension */
public string FileExtension {
	get {
		// Tag 0 and any tag outside 1 to 5 fall to the default and give the JSON results
		// extension.
		switch (this.Tag) {
		case 1: return ".srx";
		case 2: return ".csv";
		case 3: return ".tsv";
		case 4: return ".rdf";
		case 5: return ".n3";
		default: return ".srj"; } } }

/* MimeType */
public string MimeType {
	get {
		// The ContentType and MediaTypeWithQualityHeaderValue properties below are both built from
		// these strings, so editing one here changes both of them.
		switch (this.Tag) {
		case 1: return "application/sparql-results+xml";
		case 2: return "text/csv";
		case 3: return "text/tab-separated-values";
		case 4: return "application/rdf+xml";
		case 5: return "text/rdf+n3";
		default: return "application/sparql-results+json"; } } }

/* ContentType */
public MimeKit.ContentType ContentType =>
	MimeKit.ContentType.Parse(this.MimeType);

/* MediaTypeWithQualityHeaderValue */
public System.Net.Http.Headers.MediaTypeWithQualityHeaderValue MediaTypeWithQualityHeaderValue =>
	new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(this.MimeType);

/* TryParse */
public static FSharpOption<SparqlResultsFormat> TryParse(string mimeType) {
	// MimeKit throws on text it cannot parse as a content type, so TryParse can throw rather than
	// return None.
	MimeKit.ContentType contentType = MimeKit.ContentType.Parse(mimeType);
	// Walks every case of the union in order and returns the first one the ContentTypeFilter built
	// from the parsed type accepts, or None if none does.
	return Microsoft.FSharp.Collections.SeqModule.TryFind<SparqlResultsFormat>(
		new Helpers.SparqlFilters.ContentTypeFilter(contentType),
		Vallavan.Basis.Reflection.GetAllUnionCases<SparqlResultsFormat>()); }

/* Parse */
public static SparqlResultsFormat Parse(string mimeType) {
	FSharpOption<SparqlResultsFormat> format = TryParse(mimeType);
	// An F# None option is a null reference, so this null test is how a failed lookup shows up
	// here.
	if (format == null) {
		throw new UnknownSparqlResultsFormatException($"{mimeType} is not a known SPARQL results format", null); }
	return format.Value; }

/* Structural Equality */
public bool Equals(SparqlResultsFormat obj) =>
	this == null ? obj == null : obj != null && this._tag == obj._tag;
/// <summary>
/// Casts, then defers to the typed Equals, so null and other types give false.
/// </summary>
public sealed override bool Equals(object obj) => obj is SparqlResultsFormat other && this.Equals(obj: other);

}

/// <summary>
/// Equality and hashing both read the stream and the format option, so they agree with each other.
/// </summary>
[System.Serializable]
/// <summary>
/// Represents a SPARQL results stream.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SparqlResultsStream:
System.IEquatable<SparqlResultsStream>, System.Collections.IStructuralEquatable, System.IDisposable {
/// <summary>
/// The stream passed to the constructor; disposing this record disposes it, so the record owns it.
/// </summary>
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal System.IO.Stream innerStream;
/// <summary>
/// Optional format; two None values count as equal in Equals.
/// </summary>
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal FSharpOption<SparqlResultsFormat> formatOption;
[CompilationMapping(SourceConstructFlags.Field, 0)]
public System.IO.Stream Stream => innerStream;
[CompilationMapping(SourceConstructFlags.Field, 1)]
public FSharpOption<SparqlResultsFormat> Format => formatOption;
/* Constructors */
[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlResultsStream))]
public SparqlResultsStream(System.IO.Stream stream, FSharpOption<SparqlResultsFormat> format) {
	// Both fields are stored as given, with no checks.
	innerStream = stream;
	formatOption = format; }

/* Structural Hashing */
public int GetHashCode(System.Collections.IEqualityComparer comp) {
	if (this == null) { return 0; } else {
	var n = 0;
	// n starts at 0, so this step is just the constant plus the format's hash. The stream's hash
	// is then mixed in with the shifted running value, so swapping the two fields would give
	// another hash.
	n = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.formatOption) + ((n
	<< 6) + (n >> 2)));
	return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, innerStream) + ((n
	<< 6) + (n >> 2))); } }
public sealed override int GetHashCode() => GetHashCode(comp: LanguagePrimitives.GenericEqualityComparer);
/// <summary>
/// Both fields go through F# generic equality with the given comparer, stream first, then format.
/// </summary>
public bool Equals(SparqlResultsStream obj, System.Collections.IEqualityComparer comp) =>
	this == null ? obj == null :
	obj != null && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, innerStream, obj.innerStream) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, formatOption, obj.formatOption);
public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is SparqlResultsStream other && this.Equals(other, comp);
/// <summary>
/// Implemented explicitly, so callers reach it through an IDisposable reference or a using
/// statement.
/// </summary>
void System.IDisposable.Dispose() {
	innerStream.Dispose(); }
/* Structural Equality */
public bool Equals(SparqlResultsStream obj) =>
	this == null ? obj == null :
	obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(innerStream, obj.innerStream) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(formatOption, obj.formatOption);
/// <summary>
/// Null or any other type gives false before the typed comparison runs.
/// </summary>
public sealed override bool Equals(object obj) => obj is SparqlResultsStream other && this.Equals(obj: other);
/// <returns>A <see cref="string"/>.</returns>
public override string ToString() => PrintFormatToString<FSharpFunc<SparqlResultsStream, string>>(new PrintfFormat<FSharpFunc<SparqlResultsStream, string>, Unit, string, string, SparqlResultsStream>("%+A")).Invoke(this);
}
