/*
 * Defines the fixed set of RDF namespaces the graph uses and builds prefix texts from them when
 * the type loads. All lists them in order, and the F# list, the prefix map and the SPARQL prefix
 * block are each built from All, so a namespace added there shows up in every one.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Collections;


namespace Vallavan.Graph;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;


/// <summary>
/// Holds RDF namespaces for basic terms (RDF, RDFS, XSD) and our app-specific namespace.
/// </summary>
[RequireQualifiedAccess]
public static class RdfNamespaces
{
    /// <summary>
    /// Al's prefix is empty, so the empty string is Al's key in PrefixNamespaceMap.
    /// </summary>
    public const string AlPrefix = "";
    public const string AlNodePrefix = "aln";

    public static RdfNamespace Rdf { get; }         = new (field: nameof(Rdf),      uri: "http://www.w3.org/1999/02/22-rdf-syntax-ns#", prefix: "rdf");  
    public static RdfNamespace Rdfs { get; }        = new (nameof(Rdfs),            "http://www.w3.org/2000/01/rdf-schema#",            "rdfs"); 
    public static RdfNamespace Xsd { get; }         = new (nameof(Xsd),             "http://www.w3.org/2001/XMLSchema#",                "xsd");

    public static RdfNamespace Al { get; }          = new (nameof(Al), "https://analyzer.example/ontology/al/",    AlPrefix);
    /// <summary>
    /// AlNode's URI begins with Al's URI, so any AlNode URI also starts with Al's; matchers must
    /// test AlNode first.
    /// </summary>
    public static RdfNamespace AlNode { get; }      = new (nameof(AlNode), "https://analyzer.example/ontology/al/bnode/", "aln");

    public static ImmutableArray<RdfNamespace> All { get; } = 
    [
        Rdf ,
        Rdfs,
        Xsd ,
        Al  ,
        AlNode
    ];

    /// <summary>
    /// Namespaces: internal F# list of all namespaces.
    /// </summary>
    internal static FSharpList<RdfNamespace> RdfNamespaceList { get; } = 
        ListModule.OfSeq(All);

    /// <summary>
    /// Namespaces: public dictionary for prefix-> full namespace lookups.
    /// </summary>
    public static FSharpMap<string, RdfNamespace> PrefixNamespaceMap { get; } =
        new FSharpMap<string, RdfNamespace>(All.Select(ns => new Tuple<string, RdfNamespace>(ns.prefix, ns)));

    /// <summary>
    /// Set once by the static constructor: one SPARQL prefix line per namespace, in the order of
    /// All.
    /// </summary>
    public static string SparqlPrefixes { get; }

    internal static StringBuilder SparqlPrefixBuilder { get; } = new StringBuilder();

    /// <summary>
    /// Static property initializers run in textual order before this body, so All is already filled
    /// when it is read here; SparqlPrefixes copies the builder's text at this point.
    /// </summary>
    static RdfNamespaces()
    {
        foreach (RdfNamespace ns in All)
            SparqlPrefixBuilder.AppendLine(ns.SparqlPrefix);
        SparqlPrefixes = SparqlPrefixBuilder.ToString();
    }

    /// <summary>
    /// Writes one Turtle prefix line per namespace in the order of All; the writer is neither
    /// flushed nor closed here.
    /// </summary>
    public static void WriteAllTurtlePrefixes(TextWriter writer)
    {
        foreach (RdfNamespace ns in All)
            writer.WriteLine(ns.TurtlePrefix);
    }
}
