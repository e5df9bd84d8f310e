/*
 * Gathers static, read-only RDF namespace data: five single RdfNamespace fields, three collections
 * of namespaces (an immutable array, an F# list and an F# map keyed by a prefix string), a base
 * URI string, a shared StringBuilder and a mutable counter. Every field is hidden from the
 * debugger's variable windows.
 */
using Vallavan.Graph;
using Microsoft.FSharp.Collections;
using System.Collections.Immutable;
using System.Text;

namespace Support;

internal static class RdfNamespaces2
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly RdfNamespace RdfSyntax;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly RdfNamespace RdfSchema;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly RdfNamespace Owl;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly RdfNamespace XmlSchema;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly RdfNamespace CodeGraph;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ImmutableArray<RdfNamespace> AllNamespaces;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FSharpList<RdfNamespace> NamespaceList;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FSharpMap<string, RdfNamespace> NamespacesByPrefix;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly string BaseUri;

    /// <summary>
    /// One StringBuilder instance is shared by everyone who reads this field, and StringBuilder is
    /// not thread-safe, so concurrent use needs outside locking.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly StringBuilder ScratchBuilder;

    /// <summary>
    /// This is the only field here without readonly, so it may change after type initialization; a
    /// plain ++ on it is not atomic.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int LoadCount;
}
