using System.Diagnostics;
using Microsoft.FSharp.Core;

#nullable disable

namespace Vallavan.Graph;

/// A namespace prefix used in RDF.
[Sealed]
[DebuggerDisplay($"{{{nameof(TurtlePrefix)}}}")]
public sealed partial class RdfNamespace {
    /// <summary>
    /// A null, empty or whitespace-only prefix marks this as the default namespace.
    /// </summary>
    public bool IsDefault => string.IsNullOrWhiteSpace(this.prefix);

    internal string uri;

    internal string prefix;

    internal string field;

    public RdfNamespace(string field, string uri, string prefix) {
        this.field = field;
        this.uri = uri;
        this.prefix = prefix;
    }

    public string Uri => this.uri;

    public string Prefix => this.prefix;

    /// <summary>The SPARQL prologue line, e.g. <c>PREFIX rdf: &lt;...#&gt;</c>.</summary>
    public string SparqlPrefix => $"PREFIX {this.prefix}: <{this.uri}>";

    /// <summary>The Turtle directive line, e.g. <c>@prefix rdf: &lt;...#&gt; .</c>.</summary>
    public string TurtlePrefix => $"@prefix {this.prefix}: <{this.uri}> .";

    public override string ToString() => this.TurtlePrefix;
}
