/*
 * Renders code-graph data as plain text into a caller's StringBuilder. Each section gets a heading
 * with its item count, a rule line and a blank line, added through
 * StringBuilderOperators.op_PlusDivideEquals. Context-free nodes follow as one "id: label" line
 * each, and flow trees as an indented pre-order walk of a Forest. PrintToTempTextFileAsync wraps
 * its five inputs in a delayed F# async whose body is PrintTempFileBody, and the small closure
 * classes are async plumbing of the kind that builder composes. Options is an F# record carrying
 * those same five inputs.
 */
using System;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using global::Vallavan.Basis;
using global::Vallavan.Index;

namespace Vallavan.Graph
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class CodeGraphPrinter
    {
        public static void PrintContextFreeGraphNodes(StringBuilder sb, FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode> graphNodes)
        {
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Context-Free Graph Nodes ({graphNodes.Length})");
            StringBuilderOperators.op_PlusDivideEquals(sb, "========================");
            StringBuilderOperators.op_PlusDivideEquals(sb, "");
            foreach (var node in graphNodes)
            {
                // Nodes are written in list order: node 7 labelled "Call" gives "7: Call", and
                // node 7 without a label gives "7: ?".
                if (node.nodeLabel.IsNone)
                {
                    StringBuilderOperators.op_PlusDivideEquals(sb, $"{node.nodeId}: ?");
                }
                else
                {
                    var label = node.nodeLabel.Value;
                    StringBuilderOperators.op_PlusDivideEquals(sb, $"{node.nodeId}: {label}");
                }
            }
        }

        public static void PrintFlowTrees(StringBuilder sb, Forest<long, GraphNode> forest, WorkspaceSymbolIndex workspaceSymbolIndex, bool includePos)
        {
            // The count is the number of root trees, not of nodes; each root starts at depth 0 and
            // its whole subtree is written before the next root.
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Node Trees ({forest.Topology.Trees.Length})");
            StringBuilderOperators.op_PlusDivideEquals(sb, "==========");
            StringBuilderOperators.op_PlusDivideEquals(sb, "");
            foreach (var root in forest.Topology.Trees)
            {
                PrintNodeTree(workspaceSymbolIndex, sb, includePos, forest, 0, root);
            }
        }

        /// <summary>
        /// One line per node, indented two spaces per level: id, label, then the object or syntax
        /// name and, when asked, the position; the node's children follow it.
        /// </summary>
        internal static void PrintNodeTree(WorkspaceSymbolIndex workspaceSymbolIndex, StringBuilder sb, bool includePos, Forest<long, GraphNode> forest, int depth, long nodeId)
        {
            // Each node's text is gathered in its own builder so it reaches sb as a single line.
            var line = new StringBuilder();
            // Two spaces per level, so depth 3 gives six spaces.
            line.Append(' ', depth * 2);
            line.Append(nodeId);
            // An id absent from forest.Nodes prints as the bare indented id, and its children are
            // still walked.
            if (forest.Nodes.TryGetValue(nodeId, out var node))
            {
                line.Append(": ").Append(node.Label);
                // Parts are appended in a fixed order: at depth 1, node 12 labelled "Call" with
                // object name "Foo", syntax name "bar" and position p prints as "  12: Call Foo
                // bar @p" when includePos is true.
                if (node.ObjectName.IsValueSome)
                    line.Append(' ').Append(node.ObjectName.Item);
                if (node is GraphNode.Syntax syntax)
                {
                    if (syntax._name.IsValueSome)
                        line.Append(' ').Append(syntax._name.Item);
                    // Positions appear only for Syntax nodes, and only when includePos is set.
                    if (includePos && syntax._position.IsValueSome)
                        line.Append(" @").Append(syntax._position.Item);
                }
            }
            StringBuilderOperators.op_PlusDivideEquals(sb, line.ToString());
            // Children recurse one level deeper in stored order; a node without a Children entry
            // ends that branch.
            if (forest.Topology.Children.TryGetValue(nodeId, out var children))
            {
                foreach (var child in children)
                    PrintNodeTree(workspaceSymbolIndex, sb, includePos, forest, depth + 1, child);
            }
        }

        public static FSharpAsync<Unit> PrintToTempTextFileAsync(
            StringBuilder stringBuilder,
            WorkspaceSymbolIndex workspaceSymbolIndex,
            FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode> contextFreeNodes,
            Forest<long, GraphNode> nodeForest,
            bool includePos)
        {
            // Nothing runs until the returned async is started; each start invokes this same
            // PrintTempFileBody with the captured arguments.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                new PrintTempFileBody(stringBuilder, workspaceSymbolIndex, contextFreeNodes, nodeForest, includePos));
        }

        /// <summary>
        /// Record form of the five printing inputs; the read-only properties keep the parameter
        /// names of PrintToTempTextFileAsync, while the backing fields are set once in the
        /// constructor.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Options
        {
            internal StringBuilder builder;
            internal WorkspaceSymbolIndex symbolIndex;
            internal FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode> contextFreeNodes2;
            internal Forest<long, GraphNode> contextualizedNodes;
            internal bool includePosition;

            public Options(
                StringBuilder stringBuilder,
                WorkspaceSymbolIndex workspaceSymbolIndex,
                FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode> contextFreeNodes,
                Forest<long, GraphNode> contextualizedNodes,
                bool includePos)
            {
                builder = stringBuilder;
                symbolIndex = workspaceSymbolIndex;
                contextFreeNodes2 = contextFreeNodes;
                this.contextualizedNodes = contextualizedNodes;
                includePosition = includePos;
            }

            /// <summary>
            /// The index in each Field mapping fixes the record's field order for F# tooling and
            /// %+A output.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public StringBuilder StringBuilder => builder;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public WorkspaceSymbolIndex WorkspaceSymbolIndex => symbolIndex;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode> ContextFreeNodes => contextFreeNodes2;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public Forest<long, GraphNode> ContextualizedNodes => contextualizedNodes;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public bool IncludePos => includePosition;

            public override string ToString()
            {
                // %+A prints the record structurally, so ToString includes each field name with
                // its value.
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A")).Invoke(this);
            }
        }

        [Serializable]
        internal sealed class AsyncCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Captures nothing, so one shared instance is reused.
            /// </summary>
            internal static readonly AsyncCompletion Instance = new AsyncCompletion();

            internal AsyncCompletion()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Completes the activation at once with unit, represented as null, as the result.
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        [Serializable]
        internal sealed class AsyncUnitStarter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly AsyncUnitStarter Instance = new AsyncUnitStarter();

            internal AsyncUnitStarter()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg1)
            {
                // Each call yields an async that finishes immediately without doing any work.
                return AsyncPrimitives.MakeAsync<Unit>(AsyncCompletion.Instance);
            }
        }

        [Serializable]
        internal sealed class AsyncBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncBindContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs computation on the given activation, then hands its unit result to binder
                // to get the async that continues.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class PrintTempFileBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Hold the arguments of PrintToTempTextFileAsync until the delayed async starts;
            /// stringBuilder refers to the caller's own builder, not a copy.
            /// </summary>
            public StringBuilder stringBuilder;
            public WorkspaceSymbolIndex workspaceSymbolIndex;
            public FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode> contextFreeNodes;
            public Forest<long, GraphNode> nodeForest;
            public bool includePos;

            internal PrintTempFileBody(
                StringBuilder stringBuilder,
                WorkspaceSymbolIndex workspaceSymbolIndex,
                FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode> contextFreeNodes,
                Forest<long, GraphNode> nodeForest,
                bool includePos)
            {
                this.stringBuilder = stringBuilder;
                this.workspaceSymbolIndex = workspaceSymbolIndex;
                this.contextFreeNodes = contextFreeNodes;
                this.nodeForest = nodeForest;
                this.includePos = includePos;
            }
        }
    }
}
