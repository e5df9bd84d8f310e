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
}
