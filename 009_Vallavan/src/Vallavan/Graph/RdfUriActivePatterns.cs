/*
 * Maps URI strings back to the namespaces in RdfNamespaces, to node labels and to node ids.
 * matchesNamespace does an ordinal prefix test and returns the rest of the string as the local
 * name. MatchRdfUri tries the namespaces in a fixed order and reports which one matched by choice
 * case. MatchNodeLabel and MatchNodeId each try one namespace and then parse the local name.
 */
using System;
using Microsoft.FSharp.Core;


namespace Vallavan.Graph;
using static RdfNamespaces;

public static partial class RdfUriActivePatterns
{
    /// Checks if `uri` matches `ns.Uri` and extracts the local name.
    internal static FSharpValueOption<string> matchesNamespace(string uri, RdfNamespace ns)
    {
        // The ordinal test is case-sensitive and culture-independent; a URI equal to the namespace
        // URI gives an empty local name.
        if (uri.StartsWith(ns.uri, StringComparison.Ordinal))
            return FSharpValueOption<string>.NewValueSome(uri.Substring(ns.uri.Length));

        return FSharpValueOption<string>.ValueNone;
    }

    /// Description: Matches a URI with the known namespace prefix and extracts the local name.
    public static FSharpChoice<string, string, string, string, string, Unit> MatchRdfUri(string uri)
    {
        // AlNode is tested before Al because its URI begins with Al's; otherwise ".../al/bnode/7"
        // would match Al with local name "bnode/7".
        if (matchesNamespace(uri, AlNode) is { IsValueSome: true } alNodeLocal)
            return FSharpChoice<string, string, string, string, string, Unit>.NewChoice5Of6(alNodeLocal.Item);

        // Choice cases follow the order Rdf, Rdfs, Xsd, Al, AlNode, not the order tested here.
        if (matchesNamespace(uri, Al) is { IsValueSome: true } alLocal)
            return FSharpChoice<string, string, string, string, string, Unit>.NewChoice4Of6(alLocal.Item);

        if (matchesNamespace(uri, Rdf) is { IsValueSome: true } rdfLocal)
            return FSharpChoice<string, string, string, string, string, Unit>.NewChoice1Of6(rdfLocal.Item);

        if (matchesNamespace(uri, Xsd) is { IsValueSome: true } xsdLocal)
            return FSharpChoice<string, string, string, string, string, Unit>.NewChoice3Of6(xsdLocal.Item);

        if (matchesNamespace(uri, Rdfs) is { IsValueSome: true } rdfsLocal)
            return FSharpChoice<string, string, string, string, string, Unit>.NewChoice2Of6(rdfsLocal.Item);

        // No known namespace matched, so the sixth case carries a null Unit.
        return FSharpChoice<string, string, string, string, string, Unit>.NewChoice6Of6(null);
    }
    /// <summary>
    /// Matches a node-label URI type, returning the corresponding NodeLabel if found.
    /// </summary>
    public static FSharpValueOption<NodeLabel> MatchNodeLabel(string uri)
    {
        // AlNode URIs pass this test too, but a local name such as "bnode/7" then fails the enum
        // parse.
        if (matchesNamespace(uri, Al) is not { IsValueSome: true } label)
            return FSharpValueOption<NodeLabel>.ValueNone;

        // The local name must be the text of a NodeLabel member, compared case-sensitively.
        if (Enum.TryParse<NodeLabel>(label.Item, out var nodeLabel) is false)
            return FSharpValueOption<NodeLabel>.ValueNone;

        return FSharpValueOption<NodeLabel>.NewValueSome(nodeLabel);
    }
    /// Matches a node identifier URI and extracts the ID number if possible.
    public static FSharpValueOption<long> MatchNodeId(string uri)
    {
        if (matchesNamespace(uri, AlNode) is not { IsValueSome: true } nodeId)
            return FSharpValueOption<long>.ValueNone;

        // A local name of "42" gives 42; non-numeric text or a value outside the range of long
        // gives ValueNone.
        if (long.TryParse(nodeId.Item.AsSpan(), out var x))
            return FSharpValueOption<long>.NewValueSome(x);  

        return FSharpValueOption<long>.ValueNone;
    }
}
