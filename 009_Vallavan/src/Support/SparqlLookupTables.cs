/*
 * Builds SPARQL lookup tables once, in the static constructor, when the class is first used. It
 * creates two frozen dictionaries from strings to XsType values, plus ten KnownQuery entries, each
 * pairing a query file name with a template from SparqlQueries and an optional flow detail. The
 * queries are exposed one by one and also together, as an immutable array and as an F# list built
 * from that array. Frozen sets of XsType values and type names, and F# functions from XsType to
 * strings, are declared here as well, and every field is hidden from the debugger's variable
 * windows.
 */
using Vallavan.Graph;
using Vallavan.Graph.Sparql;
using Microsoft.FSharp.Core;
using System.Collections.Frozen;
using Microsoft.FSharp.Collections;
using System.Collections.Immutable;
using Vallavan.Basis;
using System.Diagnostics;

namespace Support;

internal static class SparqlLookupTables
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FrozenSet<XsType> NumericTypes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FrozenSet<string> NumericTypeNames;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FSharpFunc<XsType, string> TypeNameOf;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FrozenSet<XsType> TextTypes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FrozenSet<string> TextTypeNames;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FSharpFunc<XsType, string> TypeLiteralOf;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FrozenSet<XsType> TemporalTypes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FrozenDictionary<string, XsType> XsTypesByName;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FrozenDictionary<string, XsType> XsTypesByAlias;

    /// <summary>
    /// The static constructor fills this with the DeclarationNode template and its file name, and
    /// no flow detail.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery TypeListQuery;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery PropertyListQuery;

    /// <summary>
    /// Holds FlowsIn with FlowDetail.Full; EdgeQuery holds FlowsOut, also with Full.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery NodeCountQuery;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery EdgeQuery;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery ScopeQuery;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery ModuleQuery;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery TableQuery;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery FieldQuery;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery ProcedureQuery;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly KnownQuery ControlQuery;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ImmutableArray<KnownQuery> AllKnownQueries;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FSharpList<KnownQuery> KnownQueryList;

    /// <summary>
    /// Unlike the fields around it this is not readonly, so it can change after type
    /// initialization, and a plain ++ on it is not atomic.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int RegistrationCount;

    /// <summary>
    /// The query templates of SparqlQueries, each under its file name; the two general flow
    /// queries need the full flow detail. The name maps key every XsType by its "xs:" name and by
    /// its URI.
    /// </summary>
    static SparqlLookupTables()
    {
        // Both dictionaries key the same XsType values returned by Reflection.GetAllUnionCases,
        // once by prefixed name and once by URI. ToFrozenDictionary throws on a duplicate key, so
        // two values that format to the same string make type initialization fail. After that,
        // every later use of this class throws TypeInitializationException.
        var xsTypes = Reflection.GetAllUnionCases<XsType>();
        // Passing the F# function's Invoke as a method group turns it into the key selector that
        // ToFrozenDictionary expects.
        XsTypesByName = xsTypes.ToFrozenDictionary(XmlSchemaMetadata.PrefixedNameFormatter.Invoke);
        XsTypesByAlias = xsTypes.ToFrozenDictionary(XmlSchemaMetadata.UriFormatter.Invoke);

        // One ValueNone and one ValueSome(Full) are built here and passed to every entry below.
        var none = FSharpValueOption<FlowDetail>.ValueNone;
        var full = FSharpValueOption<FlowDetail>.NewValueSome(FlowDetail.Full);
        // Each entry pairs a file name with the SparqlQueries template of the same stem. The field
        // names on the left do not describe those templates; for example, ScopeQuery carries
        // InboundProceduralFlow and ControlQuery carries ProceduralRimding.
        TypeListQuery = new KnownQuery(SparqlQueries.DeclarationNodeFileName, SparqlQueries.DeclarationNode, none);
        PropertyListQuery = new KnownQuery(SparqlQueries.OnPremUsagesFileName, SparqlQueries.OnPremUsages, none);
        NodeCountQuery = new KnownQuery(SparqlQueries.FlowsInFileName, SparqlQueries.FlowsIn, full);
        EdgeQuery = new KnownQuery(SparqlQueries.FlowsOutFileName, SparqlQueries.FlowsOut, full);
        ScopeQuery = new KnownQuery(SparqlQueries.InboundProceduralFlowFileName, SparqlQueries.InboundProceduralFlow, none);
        ModuleQuery = new KnownQuery(SparqlQueries.OutboundProceduralFlowFileName, SparqlQueries.OutboundProceduralFlow, none);
        TableQuery = new KnownQuery(SparqlQueries.ProceduralCommitsFileName, SparqlQueries.ProceduralCommits, none);
        FieldQuery = new KnownQuery(SparqlQueries.ProceduralCommittingFileName, SparqlQueries.ProceduralCommitting, none);
        ProcedureQuery = new KnownQuery(SparqlQueries.ProceduralRimdFileName, SparqlQueries.ProceduralRimd, none);
        ControlQuery = new KnownQuery(SparqlQueries.ProceduralRimdingFileName, SparqlQueries.ProceduralRimding, none);

        // The array lists the ten queries in the order they were built, and KnownQueryList is made
        // from it, so both hold the same entries in the same order. A new query must be added to
        // this array to appear in either collection.
        AllKnownQueries = [TypeListQuery, PropertyListQuery, NodeCountQuery, EdgeQuery, ScopeQuery, ModuleQuery, TableQuery, FieldQuery, ProcedureQuery, ControlQuery];
        KnownQueryList = ListModule.OfSeq(AllKnownQueries);
    }
}
