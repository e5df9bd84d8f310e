/*
 * Holds the text of SPARQL queries over a code graph and builds runnable query strings from them.
 * Each query is a string constant paired with a file name, and the KnownQuery properties hand out
 * values held in SparqlLookupTables. The builder methods read a KnownQuery's SparqlText and pass
 * it to SparqlMetadata.ReplaceVariables with a list of TypedVariableBinding values, which fills in
 * inputs such as origin, table or baseObjectId. GetFlowsSparql picks one of four flow queries by
 * detail tag and direction and can append a LIMIT clause. The class keeps no state of its own, so
 * its members can be called in any order.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.License;
using Support;

namespace Vallavan.Graph.Sparql
{
    /// <summary>
    /// These attributes mark the class as an F# module that callers must name in full, so its
    /// members are written as SparqlQueries.Member rather than brought into scope unqualified.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class SparqlQueries
    {
        /// <summary>
        /// Finds a declaration node of the given type and localKey that sits inside a top-level
        /// object of the given type and name. The contains* path allows zero steps, so the object
        /// node itself can match as ?decl if it carries that type and key. The leading # lines
        /// declare the four inputs, their kinds and their data types or prefixes.
        /// </summary>
        internal const string DeclarationNode = "# { \"input\": \"?declType\", \"type\": \"Uri\", \"prefix\": \"al\" }\r\n# { \"input\": \"?localKey\", \"type\": \"Literal\", \"dataType\": \"xs:integer\" }\r\n# { \"input\": \"?objectType\", \"type\": \"Uri\", \"prefix\": \"al\" }\r\n# { \"input\": \"?objectName\", \"type\": \"Literal\", \"dataType\": \"xs:string\" }\r\n\r\nPREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nSELECT ?decl\r\nWHERE\r\n{\r\n\t?decl a ?declType ;\r\n\t\t  :localKey ?localKey .\r\n\t?syntaxTop :contains* ?decl ;\r\n\t\t\t\ta ?objectType ;\r\n\t\t\t\t:name ?objectName .\r\n}\r\n";

        /// <summary>
        /// Each FileName constant names the query file for the text just above it.
        /// </summary>
        internal const string DeclarationNodeFileName = "DeclarationNode.sparql";

        /// <summary>
        /// Has no declared inputs and returns every usage of an OnPrem-scoped declaration. The
        /// first branch matches a procedure whose Scope annotation has a string first argument
        /// (seqNo 1) matching OnPrem. The second branch matches any declaration contained directly
        /// in an object whose Scope property matches OnPrem. ?isObjectScope tells the branches
        /// apart. Both regex filters ignore case and match anywhere in the value, so a longer value
        /// that contains OnPrem also passes.
        /// </summary>
        internal const string OnPremUsages = "PREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nSELECT ?usage ?declaration ?isObjectScope\r\nWHERE\r\n{\r\n    {\r\n        BIND(false AS ?isObjectScope)\r\n        ?declaration a :Procedure ;\r\n                     :annotation ?annotation .\r\n        ?annotation a :Annotation ;\r\n                    :name ?annotationName ;\r\n                    :actualParameter ?annotationArg {| :seqNo ?seqNo |} .\r\n        ?annotationArg a :StringLiteral ;\r\n                       :svalue ?annotationArgValue.\r\n        ?usage :declaration ?declaration\r\n        FILTER regex(?annotationName, 'Scope', 'i')\r\n        FILTER regex(?annotationArgValue, 'OnPrem', 'i')\r\n        FILTER (?seqNo = 1)\r\n    }\r\n    UNION\r\n    {\r\n        BIND(true AS ?isObjectScope)\r\n        ?usage :declaration ?declaration .\r\n        ?onPremObject :property ?scopeProp ;\r\n                      :contains ?declaration .\r\n        ?scopeProp a :Property ;\r\n                   :name ?scopePropName ;\r\n                   :svalue ?scopePropValue .\r\n        FILTER regex(?scopePropName, 'Scope', 'i')\r\n        FILTER regex(?scopePropValue, 'OnPrem', 'i')\r\n    }\r\n}";

        internal const string OnPremUsagesFileName = "OnPremUsages.sparql";

        /// <summary>
        /// Returns every node that reaches origin over one or more :flow edges, so origin is listed
        /// only when a cycle leads back to it. name and localKey are OPTIONAL and may come back
        /// unbound. The JSON block sets the keys of each result row.
        /// </summary>
        internal const string FlowsIn = "# { \"input\": \"origin\", \"type\": \"Uri\", \"prefix\": \"aln\" }\r\n\r\nPREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nJSON\r\n{\r\n\t\"flowResult\": ?flowResult,\r\n\t\"type\": ?type,\r\n\t\"name\": ?name,\r\n\t\"localKey\": ?localKey\r\n}\r\nWHERE\r\n{\r\n\t?flowResult :flow+ ?origin ;\r\n\t\t\t\ta ?type .\r\n\r\n\tOPTIONAL { ?flowResult :name ?name }\r\n\tOPTIONAL { ?flowResult :localKey ?localKey }\r\n}\r\n";

        internal const string FlowsInFileName = "FlowsIn.sparql";

        /// <summary>
        /// Mirror of the inbound flow query: the same keys, but it follows :flow edges out of
        /// origin toward ?flowResult.
        /// </summary>
        internal const string FlowsOut = "# { \"input\": \"origin\", \"type\": \"Uri\", \"prefix\": \"aln\" }\r\n\r\nPREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nJSON\r\n{\r\n\t\"flowResult\": ?flowResult,\r\n\t\"type\": ?type,\r\n\t\"name\": ?name,\r\n\t\"localKey\": ?localKey\r\n}\r\nWHERE\r\n{\r\n\t?origin :flow+ ?flowResult .\r\n\t?flowResult a ?type .\r\n\r\n\tOPTIONAL { ?flowResult :name ?name }\r\n\tOPTIONAL { ?flowResult :localKey ?localKey }\r\n}\r\n";

        internal const string FlowsOutFileName = "FlowsOut.sparql";

        /// <summary>
        /// Like the inbound flow query, but each step may use either procedural flow edge,
        /// committing or not, and plain :flow edges are not followed.
        /// </summary>
        internal const string InboundProceduralFlow = "# { \"input\": \"origin\", \"type\": \"Uri\", \"prefix\": \"aln\" }\r\n\r\nPREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nJSON\r\n{\r\n\t\"flowResult\": ?flowResult,\r\n\t\"type\": ?type,\r\n\t\"name\": ?name,\r\n\t\"localKey\": ?localKey\r\n}\r\nWHERE\r\n{\r\n\t?flowResult (:nonCommittingProceduralFlow|:possiblyCommittingProceduralFlow)+ ?origin ;\r\n\t\t\t\ta ?type .\r\n\r\n\tOPTIONAL { ?flowResult :name ?name }\r\n\tOPTIONAL { ?flowResult :localKey ?localKey }\r\n}\r\n";

        internal const string InboundProceduralFlowFileName = "ProceduralFlowsIn.sparql";

        /// <summary>
        /// Follows the same two procedural edge kinds forward from origin, one or more steps, and
        /// returns each node reached with its type.
        /// </summary>
        internal const string OutboundProceduralFlow = "# { \"input\": \"origin\", \"type\": \"Uri\", \"prefix\": \"aln\" }\r\n\r\nPREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nJSON\r\n{\r\n\t\"flowResult\": ?flowResult,\r\n\t\"type\": ?type,\r\n\t\"name\": ?name,\r\n\t\"localKey\": ?localKey\r\n}\r\nWHERE\r\n{\r\n\t?origin (:nonCommittingProceduralFlow|:possiblyCommittingProceduralFlow)+ ?flowResult .\r\n\t?flowResult a ?type .\r\n\r\n\tOPTIONAL { ?flowResult :name ?name }\r\n\tOPTIONAL { ?flowResult :localKey ?localKey }\r\n}\r\n";

        internal const string OutboundProceduralFlowFileName = "ProceduralFlowsOut.sparql";

        /// <summary>
        /// Has no inputs. Lists each procedure or trigger that reaches a StaticMethod named Commit
        /// through possiblyCommitting edges only, together with the object that contains it at any
        /// depth and its localKey. Only the owner types in the list count, so a declaration under
        /// any other type is left out.
        /// </summary>
        internal const string ProceduralCommits = "PREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nJSON\r\n{\r\n    \"owner\": ?owner,\r\n    \"localKey\": ?localkey\r\n}\r\nWHERE\r\n{\r\n    ?cmit a :StaticMethod ;\r\n          :name \"Commit\" .\r\n    ?decl (:possiblyCommittingProceduralFlow)+ ?cmit ;\r\n          a ?procedureOrTrigger .\r\n    FILTER(?procedureOrTrigger in (:Procedure, :Trigger))\r\n    ?owner  :contains+  ?decl ;\r\n            a ?ownerType .\r\n    FILTER(?ownerType in (:Table, :TableExtension, :Page, :PageExtension,\r\n                           :Report, :ReportExtension, :Codeunit, :XmlPort,\r\n                           :Query, :ControlAddIn, :Enum, :EnumExtension,\r\n                           :PageCustomization, :Profile, :DotNetPackage, :Interface,\r\n                           :PermissionSet, :PermissionSetExtension, :Entitlement, :DotNet))\r\n    ?decl :localKey ?localkey .\r\n}\r\n";

        internal const string ProceduralCommitsFileName = "ProceduralCommits.sparql";

        /// <summary>
        /// Returns each node reachable from origin over zero or more possiblyCommitting edges that
        /// itself has such an edge straight to Commit. Because zero steps are allowed, origin is
        /// returned when it calls Commit directly.
        /// </summary>
        internal const string ProceduralCommitting = "# { \"input\": \"origin\", \"type\": \"Uri\", \"prefix\": \"aln\" }\r\n\r\nPREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nJSON\r\n{\r\n    \"node\": ?commitProc\r\n}\r\nWHERE\r\n{\r\n    ?origin (:possiblyCommittingProceduralFlow)* ?commitProc .\r\n    ?commitProc :possiblyCommittingProceduralFlow ?commit .\r\n    ?commit a :StaticMethod ;\r\n            :name \"Commit\" .\r\n}\r\n";

        internal const string ProceduralCommittingFileName = "ProceduralCommitting.sparql";

        /// <summary>
        /// The inner SELECT DISTINCT merges rows that differ only in the path taken to a dispatch.
        /// extends{0,1} matches the base object itself and any object that extends it in one step.
        /// Each row pairs the localKey of a procedure or trigger in that object with a table it
        /// reaches through procedural edges and the kind of dispatch used, out of the eleven
        /// listed.
        /// </summary>
        internal const string ProceduralRimd = "# ProceduralRimd.sparql\r\n# { \"input\": \"baseObjectId\", \"type\": \"Uri\", \"prefix\": \"aln\" }\r\n\r\nPREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nJSON\r\n{\r\n    \"declLocalKey\": ?declLocalKey,\r\n    \"declOwner\": ?extentionOrBase,\r\n    \"table\": ?table,\r\n    \"dispatchType\": ?dispatchType\r\n}\r\nWHERE\r\n{\r\n  {\r\n    SELECT DISTINCT ?declLocalKey ?extentionOrBase ?table ?dispatchType\r\n    WHERE\r\n    {\r\n        ?extentionOrBase :extends{0,1} ?baseObjectId ;\r\n                         :contains+ ?decl .\r\n        ?decl a ?procedureOrTrigger ;\r\n              :localKey ?declLocalKey .\r\n        FILTER(?procedureOrTrigger in (:Procedure, :Trigger))\r\n        ?decl (:nonCommittingProceduralFlow|:possiblyCommittingProceduralFlow)+ ?dispatch .\r\n        ?dispatch a ?dispatchType .\r\n        FILTER(?dispatchType in (\r\n            :InsertTrueDispatch, :InsertFalseDispatch, :InsertMaybeDispatch,\r\n            :ModifyTrueDispatch, :ModifyFalseDispatch, :ModifyMaybeDispatch,\r\n            :DeleteTrueDispatch, :DeleteFalseDispatch, :DeleteMaybeDispatch,\r\n            :RenameDispatch, :ReadDispatch\r\n        ))\r\n        ?table :tableAccess ?dispatch;\r\n                a :Table .\r\n    }\r\n  }\r\n}\r\n";

        internal const string ProceduralRimdFileName = "ProceduralRimd.sparql";

        /// <summary>
        /// Takes two inputs, origin and table. ?rimdingNode is any node reachable from origin in
        /// zero or more procedural steps that has one direct edge to a dispatch the given table
        /// accesses. Zero steps let origin itself be the result. Every dispatch type is returned,
        /// with no filter on the kind.
        /// </summary>
        internal const string ProceduralRimding = "# { \"input\": \"origin\", \"type\": \"Uri\", \"prefix\": \"aln\" }\r\n# { \"input\": \"table\", \"type\": \"Uri\", \"prefix\": \"aln\" }\r\n\r\nPREFIX xsd:  <http://www.w3.org/2001/XMLSchema#>\r\nPREFIX rdf:  <http://www.w3.org/1999/02/22-rdf-syntax-ns#>\r\nPREFIX rdfs: <http://www.w3.org/2000/01/rdf-schema#>\r\nPREFIX :     <https://analyzer.example/ontology/al/>\r\nPREFIX aln:  <https://analyzer.example/ontology/al/bnode/>\r\n\r\nJSON\r\n{\r\n    \"rimdingNode\": ?rimdingNode,\r\n    \"dispatchType\": ?dispatchType\r\n}\r\nWHERE\r\n{\r\n    ?origin (:nonCommittingProceduralFlow|:possiblyCommittingProceduralFlow)* ?rimdingNode .\r\n    ?rimdingNode (:nonCommittingProceduralFlow|:possiblyCommittingProceduralFlow) ?dispatch .\r\n    ?table :tableAccess ?dispatch;\r\n            a :Table .\r\n    ?dispatch a ?dispatchType . \r\n}\r\n";

        internal const string ProceduralRimdingFileName = "ProceduralRimding.sparql";

        /// <summary>
        /// Each of these properties returns the KnownQuery that SparqlLookupTables holds under the
        /// member named on the right. The builder methods read SparqlText through these properties,
        /// so what they produce depends on that mapping.
        /// </summary>
        public static KnownQuery DeclarationNodeQuery => SparqlLookupTables.TypeListQuery;

        public static KnownQuery OnPremUsagesQuery => SparqlLookupTables.PropertyListQuery;

        public static KnownQuery FlowsInQuery => SparqlLookupTables.NodeCountQuery;

        public static KnownQuery FlowsOutQuery => SparqlLookupTables.EdgeQuery;

        public static KnownQuery InboundProceduralFlowQuery => SparqlLookupTables.ScopeQuery;

        public static KnownQuery OutboundProceduralFlowQuery => SparqlLookupTables.ModuleQuery;

        public static KnownQuery ProceduralCommitsQuery => SparqlLookupTables.TableQuery;

        public static KnownQuery ProceduralCommittingQuery => SparqlLookupTables.FieldQuery;

        public static KnownQuery ProceduralRimdQuery => SparqlLookupTables.ProcedureQuery;

        public static KnownQuery ProceduralRimdingQuery => SparqlLookupTables.ControlQuery;

        /// <summary>
        /// The same lookup table, exposed as an immutable array for C# callers.
        /// </summary>
        public static ImmutableArray<KnownQuery> Known => SparqlLookupTables.AllKnownQueries;

        /// <summary>
        /// The same lookup table as an F# list, for F# code within the assembly.
        /// </summary>
        internal static FSharpList<KnownQuery> KnownQueryList => SparqlLookupTables.KnownQueryList;

        /// <summary>The committing query from the origin node.</summary>
        public static string GetProceduralCommittingSparql(long originNodeId) =>
            SparqlMetadata.ReplaceVariables(
                FSharpList<TypedVariableBinding>.Cons(new TypedVariableBinding("origin", new LiteralizableNodeId(originNodeId)), FSharpList<TypedVariableBinding>.Empty),
                ProceduralCommittingQuery.SparqlText);

        /// <summary>The procedures declared by the base object, given by its symbol.</summary>
        public static string GetProceduralRimdSparql(int baseObjectSymbol) =>
            SparqlMetadata.ReplaceVariables(
                FSharpList<TypedVariableBinding>.Cons(new TypedVariableBinding("baseObjectId", baseObjectSymbol), FSharpList<TypedVariableBinding>.Empty),
                ProceduralRimdQuery.SparqlText);

        /// <summary>The rimding query from the origin node into the table node.</summary>
        public static string GetProceduralRimdingSparql(long originNodeId, long tableId) =>
            SparqlMetadata.ReplaceVariables(
                FSharpList<TypedVariableBinding>.Cons(new TypedVariableBinding("origin", new LiteralizableNodeId(originNodeId)),
                    FSharpList<TypedVariableBinding>.Cons(new TypedVariableBinding("table", new LiteralizableNodeId(tableId)), FSharpList<TypedVariableBinding>.Empty)),
                ProceduralRimdingQuery.SparqlText);

        /// <summary>
        /// Builds the flow query for one node, choosing the procedural or the general edge set and
        /// the direction, with an optional row limit. The other builders above work the same way
        /// with fixed queries: GetProceduralCommittingSparql binds origin,
        /// GetProceduralRimdingSparql binds origin and table, and GetProceduralRimdSparql passes
        /// the symbol as is instead of wrapping it in a LiteralizableNodeId.
        /// </summary>
        public static string GetFlowsSparql(long nodeId, FlowDirection direction, FSharpOption<int> limit,
            FlowDetail detail)
        {
            // Every one of the four flow queries declares a single origin input, so one binding
            // list is built once and shared by all branches.
            var args = FSharpList<TypedVariableBinding>.Cons(new TypedVariableBinding("origin", new LiteralizableNodeId(nodeId)),
                FSharpList<TypedVariableBinding>.Empty);
            // A detail tag of 0 picks the procedural-only queries. Any other tag uses the general
            // flow edges. A direction other than In or Out throws, whatever the detail
            // is.
            var query = (detail.Tag, direction) switch
            {
                (0, FlowDirection.In) =>
                    SparqlMetadata.ReplaceVariables(args, InboundProceduralFlowQuery.SparqlText),
                (0, FlowDirection.Out) =>
                    SparqlMetadata.ReplaceVariables(args, OutboundProceduralFlowQuery.SparqlText),
                (_, FlowDirection.In) =>
                    SparqlMetadata.ReplaceVariables(args, FlowsInQuery.SparqlText),
                (_, FlowDirection.Out) =>
                    SparqlMetadata.ReplaceVariables(args, FlowsOutQuery.SparqlText),
                _ => throw new Exception($"Invalid flow direction {direction} or detail {detail}")
            };
            // An F# None option is null at run time, so the query is returned unchanged. With Some
            // 50, the text gains a new line and LIMIT 50. The query texts already end in a line
            // break, so a blank line comes before the clause.
            return limit is null ? query : $"{query}{Environment.NewLine}LIMIT {limit.Value}";
        }
    }
}
