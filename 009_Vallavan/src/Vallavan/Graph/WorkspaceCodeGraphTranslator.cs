/*
 * Holds the state of a translator that turns workspace objects into a code graph in two dataflow
 * stages: syntax first, then name resolution. Each stage has a TransformBlock that loads a
 * ModuleItem<AlObject> from a QualifiedObjectReference and an ActionBlock that translates it.
 * Frozen and concurrent lookup maps give long ids for modules, objects, types and .NET members,
 * and int-keyed maps collect the errors of each translate stage. Progress counters for both stages
 * feed the public progress properties, and the whole run sits behind one lazy task that Translate
 * starts and Completion only observes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Graph;

[Serializable]
public sealed partial class WorkspaceCodeGraphTranslator
{
    internal WorkspaceCodeGraphTranslatorOptions options;
    internal WorkspaceCodeGraphTranslatorPhase phase;

    /// <summary>
    /// Frozen dictionaries cannot change after they are built, so the parallel translate blocks can
    /// read them without locking.
    /// </summary>
    internal FrozenDictionary<Guid, long> moduleIndex;
    internal FrozenDictionary<int, long> objectIndex;
    internal FrozenDictionary<TypeId, long> typeIndex;
    internal FrozenDictionary<int, FrozenDictionary<string, long>> dotNetIndex;

    internal BuildContext buildContext;
    internal FSharpOption<DispatchIndex> dispatchIndex;

    internal IReadOnlyDictionary<TypeId, IReadOnlyDictionary<string, long>> builtInFunctionIndex;

    /// <summary>
    /// These maps are concurrent, unlike the frozen ones above, so entries can be added while
    /// blocks run in parallel.
    /// </summary>
    internal ConcurrentDictionary<int, IReadOnlyDictionary<int, long>> identifierIndices;
    internal ConcurrentDictionary<int, IReadOnlyDictionary<int, long>> declarationIndices;

    /// <summary>
    /// Each translate stage has its own error map, keyed by int like the index maps above.
    /// </summary>
    internal ConcurrentDictionary<int, Exception> translateObjectSyntaxNodesErrors;
    internal ConcurrentDictionary<int, Exception> translateObjectNameResolutionErrors;

    internal ProgressCounter dataflowSyntaxProgressCounter;
    internal ProgressCounter dataflowSyntaxBlockCompletionCounter;

    internal string loadObjectForSyntaxGraphBlockName;
    internal TransformBlock<QualifiedObjectReference, ModuleItem<AlObject>> loadObjectForSyntaxGraphBlock;
    internal string translateObjectSyntaxGraphBlockName;
    internal ActionBlock<ModuleItem<AlObject>> translateObjectSyntaxGraphBlock;

    internal ProgressCounter dataflowNameResolutionProgressCounter;
    internal ProgressCounter dataflowNameResolutionBlockCompletionCounter;

    internal string loadObjectForNameResolutionGraphBlockName;
    internal TransformBlock<QualifiedObjectReference, ModuleItem<AlObject>> loadObjectForNameResolutionGraphBlock;
    internal string translateObjectNameResolutionGraphBlockName;
    internal ActionBlock<ModuleItem<AlObject>> translateObjectNameResolutionGraphBlock;

    /// <summary>
    /// Lazy creates the run's task at most once, so Translate and Completion always refer to the
    /// same task.
    /// </summary>
    internal Lazy<Task<WorkspaceCodeGraphIndex>> startDataflowLazy;

    public WorkspaceCodeGraphTranslatorPhase Phase => phase;

    public ProgressIndex SyntaxProgress => dataflowSyntaxProgressCounter.Progress;

    public ProgressIndex NameResolutionProgress => dataflowNameResolutionProgressCounter.Progress;

    public ProgressIndex Progress
    {
        get
        {
            // Adds the syntax and name-resolution counters, so the index covers work done in both
            // stages.
            var overallProgress = dataflowSyntaxProgressCounter.Progress.Add(dataflowNameResolutionProgressCounter.Progress);

            // When the sum has no total but the syntax stage has one, the syntax total is doubled;
            // a syntax total of 50 gives an overall total of 100 with the summed index.
            if (overallProgress.Total.IsValueNone && dataflowSyntaxProgressCounter.Progress.Total.IsValueSome)
            {
                var syntaxTotal = dataflowSyntaxProgressCounter.Progress.Total;

                // NOTE: Syntax and name resolution share the same total!
                return new ProgressIndex(
                    overallProgress.Index,
                    syntaxTotal.IsValueSome
                        ? FSharpValueOption<uint>.NewValueSome(syntaxTotal.Value * 2u)
                        : FSharpValueOption<uint>.ValueNone);
            }

            return overallProgress;
        }
    }

    public ProgressIndex DataflowBlockCompletionProgress => dataflowSyntaxBlockCompletionCounter.Progress;

    /// <summary>
    /// Returns null until Translate has been called, so callers can check whether a run exists
    /// without starting one.
    /// </summary>
    public Task<WorkspaceCodeGraphIndex> Completion =>
        startDataflowLazy.IsValueCreated ? startDataflowLazy.Value : null;

    /// <summary>
    /// The first call starts the run, and later calls return the same task.
    /// </summary>
    public Task<WorkspaceCodeGraphIndex> Translate() =>
        startDataflowLazy.Value;
}
