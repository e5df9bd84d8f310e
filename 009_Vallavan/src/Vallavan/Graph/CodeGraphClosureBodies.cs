using System;
using System.IO;
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Graph
{
    public static partial class CodeGraphServiceExtensions
    {
        internal sealed partial class CommitShapeMapper
        {
            /// <summary>
            /// A commit row whose owner is a node of an object known to the index gives one result
            /// (object symbol, owner node id, local key); any other row gives none and an event.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<CommitAnalysisResult> Invoke(JsonShapes.Commit commit)
            {
                var owner = RdfUriActivePatterns.MatchNodeId(commit.Owner);
                if (owner.IsSome)
                {
                    long ownerId = owner.Item;
                    if (revObjectIndex.TryGetValue(ownerId, out int objectSymbol))
                    {
                        return AsyncSeq.singleton(new CommitAnalysisResult(objectSymbol, ownerId, commit.LocalKey));
                    }

                    OpenTelemetryExtensions.AddEvent<object>(activity,
                                                             "CommitOwnerNotInGraphIndex",
                                                             new[] { new Tuple<string, object>("commitOwner", ownerId) });
                    return AsyncSeq.empty<CommitAnalysisResult>();
                }

                OpenTelemetryExtensions.AddEvent(activity, "UnknownSparqlResultShape");
                return AsyncSeq.empty<CommitAnalysisResult>();
            }
        }
    }

    public static partial class CodeGraphPrinter
    {
        internal sealed partial class PrintTempFileBody
        {
            /// <summary>
            /// Prints the context-free nodes and the flow trees into the builder and writes it to a
            /// new text file in the temp folder.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                PrintContextFreeGraphNodes(stringBuilder, contextFreeNodes);
                StringBuilderOperators.op_PlusDivideEquals(stringBuilder, "");
                PrintFlowTrees(stringBuilder, nodeForest, workspaceSymbolIndex, includePos);
                string path = Path.Combine(Path.GetTempPath(), $"CodeGraph-{Guid.NewGuid():N}.txt");
                return FSharpAsync.AwaitTask(File.WriteAllTextAsync(path, stringBuilder.ToString()));
            }
        }
    }
}

namespace Support
{
    internal static partial class CodeGraphServiceClosures
    {
        internal sealed partial class ForestAsyncThunk
        {
            public override FSharpAsync<Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode>> Invoke(Unit unitVar) => computation2;
        }
    }
}
