/*
 * Collects symbol data gathered while indexing workspace files into one mutable builder: object
 * nodes with reference lookups, module definitions and a module dependency graph, .NET types by
 * name, and field trigger events per table and per page. Public members report counts and
 * resolution progress and start indexing a file through AddAsync, while internal helpers register
 * types and trigger events and answer lookups by module id or object reference. Every member
 * except assertMutable first checks initializationState and fails through the F# runtime when it
 * is below 1, so nothing may run before construction sets it. The reference multimaps store
 * integer positions into objectNodes rather than the nodes themselves.
 */
using Serilog;
using Serilog.Events;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Vallavan.Basis;
using Vallavan.Basis.Graph;
using Vallavan.FileSystem;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using GraphTraversal;
using IntrinsicFunctions = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using Operators = Microsoft.FSharp.Core.Operators;
// ReSharper disable All

namespace Vallavan.Index
{
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed partial class WorkspaceSymbolIndexBuilder
    {
        internal WorkspaceSymbolIndexBuilderOptions options;

        internal string descriptor;

        internal ILogger logger;

        internal global::Vallavan.Basis.NonInterleavingScope mutationScope;

        /// <summary>
        /// Read only by assertMutable, which throws once this is false.
        /// </summary>
        internal bool isMutable;

        internal global::System.Collections.Generic.IEqualityComparer<global::Vallavan.FileSystem.FilePath> filePathEqComparer;

        internal global::System.Collections.Generic.HashSet<global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase> resolutionCompletions;

        /// <summary>
        /// Read by TryAddWorkspaceFileCount and AssertNonZeroTryAddWorkspaceFileCount;
        /// FailAddWorkspaceFileCount below reads its pair.
        /// </summary>
        internal int tryAddWorkspaceFileCount;

        internal int failAddWorkspaceFileCount;

        /// <summary>
        /// Positions in this list act as object ids: the multimaps below and
        /// TryExactlyOneObjectNode index into it, so entries must not be removed or reordered once
        /// their positions have been stored.
        /// </summary>
        internal global::System.Collections.Generic.List<global::Vallavan.Index.ObjectSymbolIndexNode> objectNodes;

        internal global::System.Collections.Generic.Dictionary<FilePath, Guid> compilationUnitModuleRelationship;

        internal global::System.Collections.Generic.Dictionary<FilePath, CompilationUnitInfo> compilationUnitsByFilePath;

        internal global::System.Collections.Generic.Dictionary<FilePath, Exception> indexFileErrorByFilePath;

        internal global::System.Collections.Generic.Dictionary<Guid, ModuleDefinition> modulesByGuid;

        internal global::System.Collections.Generic.Dictionary<int, int> objectTopologyMap;

        internal global::Vallavan.Basis.Graph.MutableDirectedLabeledGraph<Guid, DependsOn> moduleDependencyGraph;

        internal global::Vallavan.Basis.IMultiMap<global::Vallavan.Workspace.QualifiableObjectReference, int> objectNodesByQualifiableRef;

        internal global::Vallavan.Basis.IMultiMap<global::Vallavan.Workspace.QualifiedObjectReference, int> objectNodesByQualifiedRef;

        internal global::Vallavan.Basis.IMultiMap<string, DotNetTypeIndexNode<SymbolContext>> dotNetTypesByName;

        internal global::System.Collections.Generic.Dictionary<string, string> objectNameByTranslationHash;

        internal global::System.Collections.Generic.Dictionary<Guid, ModuleSymbolIndexBuilder> moduleScopes;

        internal NamespaceSymbolIndexBuilder namespaces;

        internal global::System.Collections.Generic.Dictionary<int, ImmutableArray<ObjectDependencyResult>> ambiguousObjectDependencyResultsTemp;

        internal ObjectDependencyGraphBuilder objectGraphBuilder;

        internal global::System.Collections.Generic.Dictionary<int, CompilationUnitInfo> compilationUnitsByObject;

        internal global::System.Collections.Generic.Dictionary<Guid, int> moduleTopologyMap;

        internal global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.HashSet<int>> incomingPotentialTwoStepUsages;

        internal global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.HashSet<int>> lookupPageIdUsage;

        internal global::System.Collections.Generic.HashSet<int> objectsUsingPageRun0;

        /// <summary>
        /// Keyed by table number; each list is kept free of entries matched by the helper predicate
        /// in AddDatabaseFieldTriggerEvent.
        /// </summary>
        internal global::System.Collections.Generic.Dictionary<int, FSharpList<FieldDependency>> databaseFieldTriggerEvents;

        /// <summary>
        /// Keyed by page number, kept the same way by AddPageFieldTriggerEvent.
        /// </summary>
        internal global::System.Collections.Generic.Dictionary<int, FSharpList<FieldDependency>> pageFieldTriggerEvents;

        internal global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.HashSet<int>> objectsWithPotentialEnumReferences;

        /// <summary>
        /// Compared against 1 at the start of each member; a value below 1 makes
        /// IntrinsicFunctions.FailInit raise.
        /// </summary>
        internal int initializationState;

        // ------------------
        // Indexing
        // ------------------

        public int ObjectCount { get { if (this.initializationState < 1) IntrinsicFunctions.FailInit(); return this.objectNodes.Count; } }

        /// <summary>
        /// Returns the task from IndexWorkspaceFileAsync without awaiting it, so callers must await
        /// it to see indexing finish or fail.
        /// </summary>
        public Task AddAsync(WorkspaceFile file) { if (this.initializationState < 1) IntrinsicFunctions.FailInit(); return this.IndexWorkspaceFileAsync(file); }

        public int TryAddWorkspaceFileCount { get { if (this.initializationState < 1) IntrinsicFunctions.FailInit(); return this.tryAddWorkspaceFileCount; } }
        public int FailAddWorkspaceFileCount { get { if (this.initializationState < 1) IntrinsicFunctions.FailInit(); return this.failAddWorkspaceFileCount; } }
        /// <summary>
        /// Throws a plain Exception when no add was ever attempted, which lets a caller detect an
        /// indexing run that was given no files.
        /// </summary>
        public void AssertNonZeroTryAddWorkspaceFileCount()
        {
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            if (this.TryAddWorkspaceFileCount == 0) throw new Exception("Zero attempts to add workspace files to the workspace symbol index");
        }

        /// <summary>
        /// True only when every union case of WorkspaceSymbolIndexResolutionPhase, found by
        /// reflection, is present in resolutionCompletions; with one phase still unrecorded the
        /// result is false.
        /// </summary>
        public bool IsResolutionCompleted { get { if (this.initializationState < 1) IntrinsicFunctions.FailInit(); var completions = this.resolutionCompletions; return SeqModule.ForAll<WorkspaceSymbolIndexResolutionPhase>(new ObjectSymbolHelpers.PhaseSetContainsPredicate(completions), Reflection.GetAllUnionCases<WorkspaceSymbolIndexResolutionPhase>()); } }

        internal void AddDotNetType(DotNetTypeIndexNode<SymbolContext> node)
        {
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            // An F# None option is null, so types without a user-defined identifier are skipped
            // and never indexed.
            FSharpOption<Identifier> userDefinedIdentifier = DotNetTypeIndexNode<SymbolContext>.TryReferenceIdentfier(node.identifier, node.@alias, node.typeExpression);
            if (userDefinedIdentifier == null) return;

            FSharpOption<Identifier> _ = userDefinedIdentifier;
            Identifier x = _.Value;

            // The multimap is keyed by name alone, so several nodes can share one name.
            this.dotNetTypesByName.Add(x.Name, node);
        }

        internal void AddDatabaseFieldTriggerEvent(int table, string field, ObjectDependencyType dependencyType)
        {
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            FSharpList<FieldDependency> usages = null;
            // The first event for a table creates a one-element list.
            if (this.databaseFieldTriggerEvents.TryGetValue(table, out usages) == false)
            {
                this.databaseFieldTriggerEvents[table] = FSharpList<FieldDependency>.Cons(new FieldDependency(dependencyType, field), FSharpList<FieldDependency>.Empty);
            }
            else
            {
                // When the predicate built from field and dependencyType matches an existing
                // entry, nothing is added; otherwise the new entry is prepended, so lists hold the
                // newest event first.
                if (ListModule.Exists<FieldDependency>(new ObjectSymbolHelpers.FieldDependencyMatcher(field, dependencyType), usages)) return;
                this.databaseFieldTriggerEvents[table] = FSharpList<FieldDependency>.Cons(new FieldDependency(dependencyType, field), usages);
            }
        }

        internal void AddPageFieldTriggerEvent(int page, string field, ObjectDependencyType dependencyType)
        {
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            FSharpList<FieldDependency> usages = null;
            // Same steps as the table version, but keyed by page and deduplicated through
            // ObjectSymbolHelpers.FieldDependencyFilter.
            if (this.pageFieldTriggerEvents.TryGetValue(page, out usages) == false)
            {
                this.pageFieldTriggerEvents[page] = FSharpList<FieldDependency>.Cons(new FieldDependency(dependencyType, field), FSharpList<FieldDependency>.Empty);
            }
            else
            {
                if (ListModule.Exists<FieldDependency>(new ObjectSymbolHelpers.FieldDependencyFilter(field, dependencyType), usages)) return;
                this.pageFieldTriggerEvents[page] = FSharpList<FieldDependency>.Cons(new FieldDependency(dependencyType, field), usages);
            }
        }

        /// <summary>
        /// Returns None (null) for a module id that is not in modulesByGuid; otherwise wraps the
        /// definition so it can be formatted.
        /// </summary>
        internal FSharpOption<IFormattableModuleReference> Formattable(Guid moduleId)
        {
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            FSharpOption<ModuleDefinition> definition = this.TryGetModule(moduleId);
            if (definition == null) return null;

            FSharpOption<ModuleDefinition> _ = definition;
            ModuleDefinition def = _.Value;

            return FSharpOption<IFormattableModuleReference>.Some(new ObjectSymbolHelpers.ModuleDefinitionReference(def));
        }

        /// <summary>
        /// Symbolic nodes go through CreateFormattableReference, which receives this builder; every
        /// other node is cast to Syntactic, so a node of any third subtype would throw
        /// InvalidCastException.
        /// </summary>
        internal IFormattableObjectReference Formattable(ObjectGraphNode node, [OptionalArgument] FSharpOption<bool> precise)
        {
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            if (node is ObjectGraphNode.Symbolic) { var _s = (ObjectGraphNode.Symbolic)node; return ObjectSymbolHelpers.CreateFormattableReference(this, precise, _s.item); }
            else { var _s = (ObjectGraphNode.Syntactic)node; return ObjectSymbolHelpers.WrapObjectReference(precise, _s.item); }
        }

        /// <summary>
        /// Collects the triples reached by SequentialSearchFrom into a set, maps each one to a
        /// module id through DependencyModuleIdSelector, and builds an immutable set, so a module
        /// reached along several paths appears once.
        /// </summary>
        internal ImmutableHashSet<Guid> ModuleDependencies(Guid moduleId)
        {
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            IReadOnlySet<Triple<Guid, DependsOn>> deps = System.Linq.Enumerable.ToHashSet(this.moduleDependencyGraph.SequentialSearchFrom(moduleId));
            var mapped = SeqModule.Map<Triple<Guid, DependsOn>, Guid>(ObjectSymbolHelpers.DependencyModuleIdSelector.Instance, deps);
            return ImmutableHashSet.CreateRange(EqualityComparer<Guid>.Default, mapped);
        }

        /// <summary>
        /// Checks only isMutable; unlike the other members it does not look at initializationState.
        /// </summary>
        internal void assertMutable() { if (this.isMutable) return; else throw new Exception("Builder has completed work and is now immutable."); }

        /// <summary>
        /// Some(definition) when the id is registered, otherwise null, which F# treats as None.
        /// </summary>
        internal FSharpOption<ModuleDefinition> TryGetModule(Guid moduleId)
        {
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            ModuleDefinition x = null;
            if (this.modulesByGuid.TryGetValue(moduleId, out x)) return FSharpOption<ModuleDefinition>.Some(x);
            else return null;
        }

        /// <summary>
        /// TryExactlyOneValue on the qualifiable-reference multimap decides whether one index comes
        /// back; if it does, that index is used as a position in objectNodes, so stored indices
        /// must stay within the list's bounds.
        /// </summary>
        internal FSharpOption<ObjectSymbolIndexNode> TryExactlyOneObjectNode(QualifiableObjectReference qualifiableObjectRef)
        {
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            FSharpOption<int> id = ((IReadOnlyMultiMap<QualifiableObjectReference, int>)this.objectNodesByQualifiableRef).TryExactlyOneValue(qualifiableObjectRef);
            if (id == null) return null;

            FSharpOption<int> _ = id;
            int v = _.Value;

            return FSharpOption<ObjectSymbolIndexNode>.Some(this.objectNodes[v]);
        }
    }
}
