/*
 * Defines two record-style holders for a workspace symbol index, with structural equality, hashing
 * and printing built on FSharp.Core helpers. WorkspaceSymbolIndexData gathers twenty collections
 * and graphs: object nodes and lookups over them, module scopes and definitions, .NET types per
 * module, dependency graphs, integer maps per module and per object, compilation units by path and
 * by object, and exceptions per file. In this file each field is assigned only by the constructor,
 * and each property hands back that same reference. WorkspaceSymbolIndexOptions pairs one such
 * data record with a workspace agent and a logger. Its equality and hashing call into the data
 * record's own Equals and GetHashCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Serilog;
using Vallavan.Basis;
using Vallavan.Workspace;
using Vallavan.Syntax;
using Vallavan.FileSystem;
using Vallavan.Basis.Graph;
namespace Vallavan.Index
{
    /// <summary>
    /// Record type whose fields are numbered 0 to 19 by their CompilationMapping attributes, in the
    /// same order as the constructor parameters.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WorkspaceSymbolIndexData<ctx> : IEquatable<WorkspaceSymbolIndexData<ctx>>, IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<ObjectSymbolIndexNode> objectNodes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IMultiMap<QualifiableObjectReference, ObjectSymbolIndexNode> objectNodesByQualifiableRef;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IMultiMap<QualifiedObjectReference, ObjectSymbolIndexNode> objectNodesByQualifiedRef;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<Guid, ModuleSymbolIndex<SymbolContext>> moduleScopes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<Guid, Dictionary<string, DotNetTypeIndexNode<ctx>>> dotNetTypesByModuleAndName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<ObjectReference, FSharpList<Tuple<string, ObjectDependencyType>>> databaseFieldTriggerEvents;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ObjectDependencyGraph objectGraph;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<ObjectReference, HashSet<QualifiedObjectReference>> incomingPotentialTwoStepUsages;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<ObjectReference, HashSet<ObjectReference>> lookupPageIdUsage;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal HashSet<ObjectReference> objectsUsingPageRun;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<string, HashSet<QualifiedObjectReference>> objectsWithPotentialEnumReferences;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<Guid, ModuleDefinition> modulesByGuid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IMultiMap<QualifiableObjectReference, CompilationUnitInfo> compilationUnitsByObjectReference;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<FilePath, CompilationUnitInfo> compilationUnitsByFilePath;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<Guid, ModuleDependency> moduleDependencyTargetsByModuleId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MutableDependencyGraph<Guid, string> moduleDependencyGraph;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<Guid, int> moduleTopologyMap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<QualifiableObjectReference, int> objectTopologyMap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<FilePath, Guid> compilationUnitModuleRelationship;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<FilePath, Exception> indexFileErrorByFilePath;
        /// <summary>
        /// Each property returns the stored collection itself, not a copy, so a caller that adds to
        /// or removes from the returned Dictionary, List, HashSet or graph changes this record's
        /// state for every other holder of the record.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public List<ObjectSymbolIndexNode> ObjectNodes
        {
            [DebuggerNonUserCode]
            get
            {
                return this.objectNodes;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public IMultiMap<QualifiableObjectReference, ObjectSymbolIndexNode> ObjectNodesByQualifiableRef
        {
            [DebuggerNonUserCode]
            get
            {
                return this.objectNodesByQualifiableRef;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public IMultiMap<QualifiedObjectReference, ObjectSymbolIndexNode> ObjectNodesByQualifiedRef
        {
            [DebuggerNonUserCode]
            get
            {
                return this.objectNodesByQualifiedRef;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Dictionary<Guid, ModuleSymbolIndex<SymbolContext>> ModuleScopes
        {
            [DebuggerNonUserCode]
            get
            {
                return this.moduleScopes;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public Dictionary<Guid, Dictionary<string, DotNetTypeIndexNode<ctx>>> DotNetTypesByModuleAndName
        {
            [DebuggerNonUserCode]
            get
            {
                return this.dotNetTypesByModuleAndName;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public Dictionary<ObjectReference, FSharpList<Tuple<string, ObjectDependencyType>>> DatabaseFieldTriggerEvents
        {
            [DebuggerNonUserCode]
            get
            {
                return this.databaseFieldTriggerEvents;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public ObjectDependencyGraph ObjectGraph
        {
            [DebuggerNonUserCode]
            get
            {
                return this.objectGraph;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public Dictionary<ObjectReference, HashSet<QualifiedObjectReference>> IncomingPotentialTwoStepUsages
        {
            [DebuggerNonUserCode]
            get
            {
                return this.incomingPotentialTwoStepUsages;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public Dictionary<ObjectReference, HashSet<ObjectReference>> LookupPageIdUsage
        {
            [DebuggerNonUserCode]
            get
            {
                return this.lookupPageIdUsage;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public HashSet<ObjectReference> ObjectsUsingPageRun0
        {
            [DebuggerNonUserCode]
            get
            {
                return this.objectsUsingPageRun;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public Dictionary<string, HashSet<QualifiedObjectReference>> ObjectsWithPotentialEnumReferences
        {
            [DebuggerNonUserCode]
            get
            {
                return this.objectsWithPotentialEnumReferences;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public Dictionary<Guid, ModuleDefinition> ModulesByGuid
        {
            [DebuggerNonUserCode]
            get
            {
                return this.modulesByGuid;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public IMultiMap<QualifiableObjectReference, CompilationUnitInfo> CompilationUnitsByObjectReference
        {
            [DebuggerNonUserCode]
            get
            {
                return this.compilationUnitsByObjectReference;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public Dictionary<FilePath, CompilationUnitInfo> CompilationUnitsByFilePath
        {
            [DebuggerNonUserCode]
            get
            {
                return this.compilationUnitsByFilePath;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public Dictionary<Guid, ModuleDependency> ModuleDependencyTargetsByModuleId
        {
            [DebuggerNonUserCode]
            get
            {
                return this.moduleDependencyTargetsByModuleId;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public MutableDependencyGraph<Guid, string> ModuleDependencyGraph
        {
            [DebuggerNonUserCode]
            get
            {
                return this.moduleDependencyGraph;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 16)]
        public Dictionary<Guid, int> ModuleTopologyMap
        {
            [DebuggerNonUserCode]
            get
            {
                return this.moduleTopologyMap;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 17)]
        public Dictionary<QualifiableObjectReference, int> ObjectTopologyMap
        {
            [DebuggerNonUserCode]
            get
            {
                return this.objectTopologyMap;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 18)]
        public Dictionary<FilePath, Guid> CompilationUnitModuleRelationship
        {
            [DebuggerNonUserCode]
            get
            {
                return this.compilationUnitModuleRelationship;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 19)]
        public Dictionary<FilePath, Exception> IndexFileErrorByFilePath
        {
            [DebuggerNonUserCode]
            get
            {
                return this.indexFileErrorByFilePath;
            }
        }
        /// <summary>
        /// Stores each argument as given, with no null checks and no copying. Callers must pass the
        /// twenty values in the order of the Field indexes 0 to 19. Because several parameters
        /// share a type (for example Dictionary&lt;ObjectReference, ...&gt; or IMultiMap keyed by
        /// QualifiableObjectReference), a swapped argument of the same type still compiles.
        /// </summary>
        public WorkspaceSymbolIndexData(List<ObjectSymbolIndexNode> objectNodes, IMultiMap<QualifiableObjectReference, ObjectSymbolIndexNode> objectNodesByQualifiableRef, IMultiMap<QualifiedObjectReference, ObjectSymbolIndexNode> objectNodesByQualifiedRef, Dictionary<Guid, ModuleSymbolIndex<SymbolContext>> moduleScopes, Dictionary<Guid, Dictionary<string, DotNetTypeIndexNode<ctx>>> dotNetTypesByModuleAndName, Dictionary<ObjectReference, FSharpList<Tuple<string, ObjectDependencyType>>> databaseFieldTriggerEvents, ObjectDependencyGraph objectGraph, Dictionary<ObjectReference, HashSet<QualifiedObjectReference>> incomingPotentialTwoStepUsages, Dictionary<ObjectReference, HashSet<ObjectReference>> lookupPageIdUsage, HashSet<ObjectReference> objectsUsingPageRun0, Dictionary<string, HashSet<QualifiedObjectReference>> objectsWithPotentialEnumReferences, Dictionary<Guid, ModuleDefinition> modulesByGuid, IMultiMap<QualifiableObjectReference, CompilationUnitInfo> compilationUnitsByObjectReference, Dictionary<FilePath, CompilationUnitInfo> compilationUnitsByFilePath, Dictionary<Guid, ModuleDependency> moduleDependencyTargetsByModuleId, MutableDependencyGraph<Guid, string> moduleDependencyGraph, Dictionary<Guid, int> moduleTopologyMap, Dictionary<QualifiableObjectReference, int> objectTopologyMap, Dictionary<FilePath, Guid> compilationUnitModuleRelationship, Dictionary<FilePath, Exception> indexFileErrorByFilePath)
        {
            this.objectNodes = objectNodes;
            this.objectNodesByQualifiableRef = objectNodesByQualifiableRef;
            this.objectNodesByQualifiedRef = objectNodesByQualifiedRef;
            this.moduleScopes = moduleScopes;
            this.dotNetTypesByModuleAndName = dotNetTypesByModuleAndName;
            this.databaseFieldTriggerEvents = databaseFieldTriggerEvents;
            this.objectGraph = objectGraph;
            this.incomingPotentialTwoStepUsages = incomingPotentialTwoStepUsages;
            this.lookupPageIdUsage = lookupPageIdUsage;
            this.objectsUsingPageRun = objectsUsingPageRun0;
            this.objectsWithPotentialEnumReferences = objectsWithPotentialEnumReferences;
            this.modulesByGuid = modulesByGuid;
            this.compilationUnitsByObjectReference = compilationUnitsByObjectReference;
            this.compilationUnitsByFilePath = compilationUnitsByFilePath;
            this.moduleDependencyTargetsByModuleId = moduleDependencyTargetsByModuleId;
            this.moduleDependencyGraph = moduleDependencyGraph;
            this.moduleTopologyMap = moduleTopologyMap;
            this.objectTopologyMap = objectTopologyMap;
            this.compilationUnitModuleRelationship = compilationUnitModuleRelationship;
            this.indexFileErrorByFilePath = indexFileErrorByFilePath;
        }
        public override string ToString()
        {
            // Formats the record with FSharp.Core's "%+A" structured printer, which writes field
            // names and descends into the field values, so the output grows with the size of the
            // index.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceSymbolIndexData<ctx>, string>, Unit, string, string, WorkspaceSymbolIndexData<ctx>>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Structural hash that uses the given comparer; the work is handed to
        /// DumpOrdering.StructuralEqualityHelper with this record and a null third argument.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            // The null branch returns 0, so a null record hashes the same as any record whose
            // computed hash is 0.
            return (this == null) ? 0 : DumpOrdering.StructuralEqualityHelper.HashWithComparer<ctx>(comp, this, null);
        }
        /// <summary>
        /// Hashes with GenericEqualityComparer, so hash-based containers keyed by this record get
        /// this structural hash rather than an identity hash.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Compares the first four fields with the supplied comparer in a fixed order: objectNodes,
        /// then the qualifiable-reference lookup, then the qualified-reference lookup, then
        /// moduleScopes. It returns false at the first mismatch and only then hands the remaining
        /// fields to EqualsRestWithComparer. An obj that is null or of another type gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                WorkspaceSymbolIndexData<ctx> workspaceSymbolIndexData = obj as WorkspaceSymbolIndexData<ctx>;
                if (workspaceSymbolIndexData != null)
                {
                    // For List and Dictionary fields, F# generic equality falls back to the
                    // collection's own Equals, which compares references, so two records holding
                    // separate lists with equal contents differ here.
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.objectNodes, workspaceSymbolIndexData.objectNodes))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IMultiMap<QualifiableObjectReference, ObjectSymbolIndexNode>>(comp, this.objectNodesByQualifiableRef, workspaceSymbolIndexData.objectNodesByQualifiableRef))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IMultiMap<QualifiedObjectReference, ObjectSymbolIndexNode>>(comp, this.objectNodesByQualifiedRef, workspaceSymbolIndexData.objectNodesByQualifiedRef))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Dictionary<Guid, ModuleSymbolIndex<SymbolContext>>>(comp, this.moduleScopes, workspaceSymbolIndexData.moduleScopes))
                                {
                                    return DumpOrdering.StructuralEqualityHelper.EqualsRestWithComparer<ctx>(this, workspaceSymbolIndexData, comp, null);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // Only reached when this is null, in which case the result is true exactly when obj is
            // null too.
            return obj == null;
        }
        /// <summary>
        /// Typed equality that checks only objectNodes in place and leaves every other field to
        /// EqualsRest. It uses GenericEqualityERIntrinsic (ER semantics) instead of a supplied
        /// comparer, so it can answer differently from Equals(object, IEqualityComparer) for values
        /// where those semantics differ.
        /// </summary>
        public bool Equals(WorkspaceSymbolIndexData<ctx> obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.objectNodes, obj.objectNodes))
                    {
                        return DumpOrdering.StructuralEqualityHelper.EqualsRest<ctx>(this, obj, null);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Equality used by Object-based containers: obj is cast, and anything that is not a
        /// WorkspaceSymbolIndexData&lt;ctx&gt; (null included) gives false before the typed Equals
        /// runs.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            WorkspaceSymbolIndexData<ctx> workspaceSymbolIndexData = obj as WorkspaceSymbolIndexData<ctx>;
            return workspaceSymbolIndexData != null && this.Equals(workspaceSymbolIndexData);
        }
    }
    /// <summary>
    /// Bundles a workspace agent, one index data record and a logger. Its equality and hash include
    /// all three fields, so two option records are equal only when their agents and loggers also
    /// compare equal.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WorkspaceSymbolIndexOptions<ctx> : IEquatable<WorkspaceSymbolIndexOptions<ctx>>, IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWorkspaceAgent workspaceAgent;
        /// <summary>
        /// The index record these options refer to. The hashing and equality methods below call
        /// methods on it directly, so it must not be null when they run.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceSymbolIndexData<ctx> data;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ILogger logger;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public IWorkspaceAgent Workspace
        {
            [DebuggerNonUserCode]
            get
            {
                return this.workspaceAgent;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WorkspaceSymbolIndexData<ctx> Data
        {
            [DebuggerNonUserCode]
            get
            {
                return this.data;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ILogger Logger
        {
            [DebuggerNonUserCode]
            get
            {
                return this.logger;
            }
        }
        public WorkspaceSymbolIndexOptions(IWorkspaceAgent workspace, WorkspaceSymbolIndexData<ctx> data, ILogger logger)
        {
            this.workspaceAgent = workspace;
            this.data = data;
            this.logger = logger;
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceSymbolIndexOptions<ctx>, string>, Unit, string, string, WorkspaceSymbolIndexOptions<ctx>>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Folds three field hashes into num in reverse field order: logger first, then data, then
        /// workspaceAgent. Each step computes -1640531527 + fieldHash + (num &lt;&lt; 6) + (num
        /// &gt;&gt; 2). On the first step num is 0, so both shifts give 0 and num becomes
        /// -1640531527 + hash(logger). The next two steps mix in the earlier num through the
        /// shifts, so the result depends on the field order.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.logger) + ((num << 6) + (num >> 2)));
                // The data hash comes from WorkspaceSymbolIndexData.GetHashCode(comp), the
                // structural hash above, rather than from a generic hash of the reference.
                num = -1640531527 + (this.data.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IWorkspaceAgent>(comp, this.workspaceAgent) + ((num << 6) + (num >> 2)));
            }
            // A null record hashes to 0.
            return 0;
        }
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Compares workspaceAgent first, then data through its own comparer-taking Equals, then
        /// logger. The &amp;&amp; stops at the first false, so later fields are not touched once
        /// one differs.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                WorkspaceSymbolIndexOptions<ctx> workspaceSymbolIndexOptions = obj as WorkspaceSymbolIndexOptions<ctx>;
                if (workspaceSymbolIndexOptions != null)
                {
                    // Data is compared through WorkspaceSymbolIndexData.Equals(object,
                    // IEqualityComparer), so the same comparer reaches its first four fields.
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IWorkspaceAgent>(comp, this.workspaceAgent, workspaceSymbolIndexOptions.workspaceAgent) && this.data.Equals(workspaceSymbolIndexOptions.data, comp))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.logger, workspaceSymbolIndexOptions.logger);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Typed equality that checks fields in declaration order (workspaceAgent, data, logger)
        /// with ER generic equality and data's typed Equals. A null obj gives false, and the first
        /// mismatch ends the check.
        /// </summary>
        public bool Equals(WorkspaceSymbolIndexOptions<ctx> obj)
        {
            return this != null && obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.workspaceAgent, obj.workspaceAgent) && this.data.Equals(obj.data) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.logger, obj.logger);
        }
        /// <summary>
        /// Object-based equality: a null obj or one of another type gives false; otherwise the
        /// typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            WorkspaceSymbolIndexOptions<ctx> workspaceSymbolIndexOptions = obj as WorkspaceSymbolIndexOptions<ctx>;
            return workspaceSymbolIndexOptions != null && this.Equals(workspaceSymbolIndexOptions);
        }
    }
}
