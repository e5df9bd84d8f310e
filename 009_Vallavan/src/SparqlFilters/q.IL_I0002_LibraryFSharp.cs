/*
 * Two serializable F# function objects act as predicates: one matches variable bindings by their
 * aww value, the other matches results formats by MIME type.
 */
using Microsoft.FSharp.Core;
namespace SparqlFilters
{
internal static class BindingFilters
{
[global::System.Serializable]
internal sealed class VariableNameFilter :
  FSharpFunc<Vallavan.Graph.SparqlVariableBinding, bool>
{
  public string name;
  internal VariableNameFilter(string name) { this.name = name; }
  /// <summary>
  /// The comparison is ordinal, so it is case-sensitive.
  /// </summary>
  public override bool Invoke(Vallavan.Graph.SparqlVariableBinding @var) { return string.Equals(@var.aww, this.name, global::System.StringComparison.Ordinal); }
}
[global::System.Serializable]
internal sealed class ContentTypeFilter :
  FSharpFunc<Vallavan.Graph.SparqlResultsFormat, bool>
{
  public MimeKit.ContentType contentType;
  internal ContentTypeFilter(MimeKit.ContentType contentType) { this.contentType = contentType; }
  /// <summary>
  /// MimeType is parsed again on every call. Only the media type and subtype are compared, so
  /// parameters such as charset do not affect the match.
  /// </summary>
  public override bool Invoke(Vallavan.Graph.SparqlResultsFormat fmt) { return MimeKit.ContentType.Parse(fmt.MimeType).IsMimeType(this.contentType.MediaType, this.contentType.MediaSubtype); }
}
}
}
