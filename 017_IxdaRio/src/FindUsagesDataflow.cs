/*
 * Holds the state of one find-usages run: the symbol index, the collected usage links and their
 * view models, the candidate objects, progress, stage and a lazily created start task. Callers
 * call Start, then await Completion and read the read-only views.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Vallavan.Basis;
using Vallavan.Index;
using IxdaRio.ViewModel;
using Vallavan.Semantics;
using Vallavan.Workspace;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
    [Serializable]
    public class FindUsagesDataflow
    {
        internal FindUsagesDataflowOptions options;
        internal Serilog.ILogger logger;
        internal WorkspaceSymbolIndex symbols;
        internal static int instanceCounter;
        internal string descriptor;
        internal List<SemanticAnalysis.Link> usages;
        internal List<UsageViewModel> usageResults;
        internal IImmutableSet<QualifiedObjectReference> candidateObjects;
        internal ImmutableHashSet<QualifiedObjectReference> objectsInUsagesNotInCandidateSet;
        internal ProgressCounter dataflowBlockCompletionCounter;
        internal ProgressIndex progress;
        internal FindUsagesStage stage;
        internal int usageCount;
        internal Task<Unit> totalCompletion;
        internal Lazy<Task<Unit>> start;

        public void Start()
        {
            // Reading Value runs the lazy factory on first use, and later reads return the same
            // task.
            _ = start.Value;
        }

        public ProgressIndex Progress => progress;

        public FindUsagesStage Stage => stage;

        public int UsageCount => usageCount;

        public Task Completion => totalCompletion;

        /// <summary>
        /// AsReadOnly wraps the live list instead of copying it, so callers see items added later.
        /// </summary>
        public IReadOnlyList<SemanticAnalysis.Link> Usages => usages.AsReadOnly();

        public IReadOnlyList<UsageViewModel> UsageResults => usageResults.AsReadOnly();

        public IImmutableSet<QualifiedObjectReference> NonCandidateUsageObjects => objectsInUsagesNotInCandidateSet;

        internal string printObjectOld(QualifiedObjectReference qoref) => this.symbols.FormatObjectReference(qoref, ObjectReferenceFormat.WithInherentAttrs);

        internal string? printModule(
            Guid moduleId)
        {
            var m = symbols.TryGetModule(moduleId);
            // A module id that the index cannot resolve gives null instead of a label.
            if (m == null) return null;
            var module = m.Value;
            // Publisher and name are quoted through QMI with double quotes, and the three parts
            // are joined by " › ".
            return $"{module.Publisher.QMI(Quoting.Double)} › {module.Name.QMI(Quoting.Double)} › {module.Version}";
        }

        /// <summary>
        /// PropagateCompletion passes a source block's completion or fault on to the target it is
        /// linked to.
        /// </summary>
        internal DataflowLinkOptions defaultLinkOptions() => new DataflowLinkOptions { PropagateCompletion = true };
    }
}
