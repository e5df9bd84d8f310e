/*
 * Holds a workspace symbol index as one record of twenty-two values that are passed to the
 * constructor and exposed through getter-only properties in the same order. The values link three
 * key spaces: FilePath keys, Guid keys and int keys. They include compilation units by path or by
 * int, the path-to-Guid relation, and per-Guid module scopes, definitions and topology numbers.
 * They also include int-keyed object nodes, topology numbers and trigger lists, and multimaps from
 * references and names to ints. Two structural equality paths and a hash compare whole snapshots.
 * Each compares a few fields in place, then hands the rest to
 * GraphTraversal.WorkspaceIndexHelpers, which also computes the hash.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Frozen;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Basis.Graph;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace Vallavan.Index;

/// <summary>
/// The FSharp.Core CompilationMapping RecordType attribute lets F# reflection and %A printing treat
/// this class as a record. Its fields are the properties marked with Field indexes 0 to 21.
/// IStructuralEquatable lets comparer-driven structural equality reach Equals(object,
/// IEqualityComparer) and GetHashCode(IEqualityComparer).
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceSymbolIndexData : IEquatable<WorkspaceSymbolIndexData>, IStructuralEquatable
{
    /// <summary>
    /// DebuggerBrowsable Never hides every backing field from debugger views, so each value shows
    /// once, through its property. The fields are internal and not readonly, so code in this
    /// assembly can reassign them. Equality and hashing read whatever they hold at call time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<FilePath, CompilationUnitInfo> compilationUnitsByFilePath;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, CompilationUnitInfo> compilationUnitsByObject;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<FilePath, Guid> compilationUnitModuleRelationship;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<Guid, ModuleSymbolIndex<SymbolContext>> moduleScopes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<Guid, ModuleDefinition> modulesByGuid;
    /// <summary>
    /// Maps a module Guid to an int. This is the last of the six fields that the comparer-based
    /// Equals checks itself before calling the helper.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<Guid, int> moduleTopologyMap;
    /// <summary>
    /// A graph with Guid nodes and DependsOn edge labels, in the same Guid key space as
    /// moduleScopes, modulesByGuid and moduleTopologyMap. It is the one field whose type is not a
    /// frozen or read-only collection.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal MutableDirectedLabeledGraph<Guid, DependsOn> moduleDependencyGraph;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal NamespaceSymbolIndex namespaces;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, ObjectSymbolIndexNode> objectNodes;
    /// <summary>
    /// Each IReadOnlyMultiMap can hold several int values under one key, so a single qualifiable or
    /// qualified reference can resolve to more than one int entry.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IReadOnlyMultiMap<QualifiableObjectReference, int> objectSymbolsByQualifiableRef;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IReadOnlyMultiMap<QualifiedObjectReference, int> objectSymbolsByQualifiedRef;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ObjectDependencyGraph objectGraph;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, int> objectTopologyMap;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IReadOnlyMultiMap<string, DotNetTypeIndexNode<SymbolContext>> dotNetTypesByName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, FSharpList<FieldDependency>> databaseFieldTriggerEvents;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, FSharpList<FieldDependency>> pageFieldTriggerEvents;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, FrozenSet<int>> incomingPotentialTwoStepUsages;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, FrozenSet<int>> lookupPageIdUsage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenSet<int> objectsUsingPageRun0;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<string, FrozenSet<int>> objectsWithPotentialEnumReferences;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<FilePath, Exception> indexFileErrorByFilePath;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<string, string> objectNameByTranslationHash;
    /// <summary>
    /// Field index 0 fixes this property's position in the record. Indexes follow the constructor
    /// parameter order through 21. Adding, removing or reordering a field means changing the field,
    /// its index, the constructor and the WorkspaceIndexHelpers equality and hash code together.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FrozenDictionary<FilePath, CompilationUnitInfo> CompilationUnitsByFilePath
    {
        // DebuggerNonUserCode lets the debugger step over these getters. Each getter returns the
        // stored reference itself, not a copy.
        [DebuggerNonUserCode]
        get
        {
            return compilationUnitsByFilePath;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FrozenDictionary<int, CompilationUnitInfo> CompilationUnitsByObject
    {
        [DebuggerNonUserCode]
        get
        {
            return compilationUnitsByObject;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FrozenDictionary<FilePath, Guid> CompilationUnitModuleRelationship
    {
        [DebuggerNonUserCode]
        get
        {
            return compilationUnitModuleRelationship;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FrozenDictionary<Guid, ModuleSymbolIndex<SymbolContext>> ModuleScopes
    {
        [DebuggerNonUserCode]
        get
        {
            return moduleScopes;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FrozenDictionary<Guid, ModuleDefinition> ModulesByGuid
    {
        [DebuggerNonUserCode]
        get
        {
            return modulesByGuid;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FrozenDictionary<Guid, int> ModuleTopologyMap
    {
        [DebuggerNonUserCode]
        get
        {
            return moduleTopologyMap;
        }
    }
    /// <summary>
    /// Returns the same graph instance the record holds. Callers therefore share it with this
    /// record and with every equality and hash call made on it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public MutableDirectedLabeledGraph<Guid, DependsOn> ModuleDependencyGraph
    {
        [DebuggerNonUserCode]
        get
        {
            return moduleDependencyGraph;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public NamespaceSymbolIndex Namespaces
    {
        [DebuggerNonUserCode]
        get
        {
            return namespaces;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FrozenDictionary<int, ObjectSymbolIndexNode> ObjectNodes
    {
        [DebuggerNonUserCode]
        get
        {
            return objectNodes;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public IReadOnlyMultiMap<QualifiableObjectReference, int> ObjectSymbolsByQualifiableRef
    {
        [DebuggerNonUserCode]
        get
        {
            return objectSymbolsByQualifiableRef;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public IReadOnlyMultiMap<QualifiedObjectReference, int> ObjectSymbolsByQualifiedRef
    {
        [DebuggerNonUserCode]
        get
        {
            return objectSymbolsByQualifiedRef;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public ObjectDependencyGraph ObjectGraph
    {
        [DebuggerNonUserCode]
        get
        {
            return objectGraph;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 12)]
    public FrozenDictionary<int, int> ObjectTopologyMap
    {
        [DebuggerNonUserCode]
        get
        {
            return objectTopologyMap;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 13)]
    public IReadOnlyMultiMap<string, DotNetTypeIndexNode<SymbolContext>> DotNetTypesByName
    {
        [DebuggerNonUserCode]
        get
        {
            return dotNetTypesByName;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 14)]
    public FrozenDictionary<int, FSharpList<FieldDependency>> DatabaseFieldTriggerEvents
    {
        [DebuggerNonUserCode]
        get
        {
            return databaseFieldTriggerEvents;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 15)]
    public FrozenDictionary<int, FSharpList<FieldDependency>> PageFieldTriggerEvents
    {
        [DebuggerNonUserCode]
        get
        {
            return pageFieldTriggerEvents;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 16)]
    public FrozenDictionary<int, FrozenSet<int>> IncomingPotentialTwoStepUsages
    {
        [DebuggerNonUserCode]
        get
        {
            return incomingPotentialTwoStepUsages;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 17)]
    public FrozenDictionary<int, FrozenSet<int>> LookupPageIdUsage
    {
        [DebuggerNonUserCode]
        get
        {
            return lookupPageIdUsage;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 18)]
    public FrozenSet<int> ObjectsUsingPageRun0
    {
        [DebuggerNonUserCode]
        get
        {
            return objectsUsingPageRun0;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 19)]
    public FrozenDictionary<string, FrozenSet<int>> ObjectsWithPotentialEnumReferences
    {
        [DebuggerNonUserCode]
        get
        {
            return objectsWithPotentialEnumReferences;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 20)]
    public FrozenDictionary<FilePath, Exception> IndexFileErrorByFilePath
    {
        [DebuggerNonUserCode]
        get
        {
            return indexFileErrorByFilePath;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 21)]
    public FrozenDictionary<string, string> ObjectNameByTranslationHash
    {
        [DebuggerNonUserCode]
        get
        {
            return objectNameByTranslationHash;
        }
    }
    /// <summary>
    /// DynamicDependency keeps this type's public and non-public fields and properties when the app
    /// is trimmed. The reflection-based %+A printing in ToString walks those members.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSymbolIndexData))]
    public WorkspaceSymbolIndexData(FrozenDictionary<FilePath, CompilationUnitInfo> compilationUnitsByFilePath, FrozenDictionary<int, CompilationUnitInfo> compilationUnitsByObject, FrozenDictionary<FilePath, Guid> compilationUnitModuleRelationship, FrozenDictionary<Guid, ModuleSymbolIndex<SymbolContext>> moduleScopes, FrozenDictionary<Guid, ModuleDefinition> modulesByGuid, FrozenDictionary<Guid, int> moduleTopologyMap, MutableDirectedLabeledGraph<Guid, DependsOn> moduleDependencyGraph, NamespaceSymbolIndex namespaces, FrozenDictionary<int, ObjectSymbolIndexNode> objectNodes, IReadOnlyMultiMap<QualifiableObjectReference, int> objectSymbolsByQualifiableRef, IReadOnlyMultiMap<QualifiedObjectReference, int> objectSymbolsByQualifiedRef, ObjectDependencyGraph objectGraph, FrozenDictionary<int, int> objectTopologyMap, IReadOnlyMultiMap<string, DotNetTypeIndexNode<SymbolContext>> dotNetTypesByName, FrozenDictionary<int, FSharpList<FieldDependency>> databaseFieldTriggerEvents, FrozenDictionary<int, FSharpList<FieldDependency>> pageFieldTriggerEvents, FrozenDictionary<int, FrozenSet<int>> incomingPotentialTwoStepUsages, FrozenDictionary<int, FrozenSet<int>> lookupPageIdUsage, FrozenSet<int> objectsUsingPageRun0, FrozenDictionary<string, FrozenSet<int>> objectsWithPotentialEnumReferences, FrozenDictionary<FilePath, Exception> indexFileErrorByFilePath, FrozenDictionary<string, string> objectNameByTranslationHash)
    {
        // Every argument is stored as given, with no null checks and no copying. A null argument
        // is kept and later returned by its property.
        this.compilationUnitsByFilePath = compilationUnitsByFilePath;
        this.compilationUnitsByObject = compilationUnitsByObject;
        this.compilationUnitModuleRelationship = compilationUnitModuleRelationship;
        this.moduleScopes = moduleScopes;
        this.modulesByGuid = modulesByGuid;
        this.moduleTopologyMap = moduleTopologyMap;
        this.moduleDependencyGraph = moduleDependencyGraph;
        this.namespaces = namespaces;
        this.objectNodes = objectNodes;
        this.objectSymbolsByQualifiableRef = objectSymbolsByQualifiableRef;
        this.objectSymbolsByQualifiedRef = objectSymbolsByQualifiedRef;
        this.objectGraph = objectGraph;
        this.objectTopologyMap = objectTopologyMap;
        this.dotNetTypesByName = dotNetTypesByName;
        this.databaseFieldTriggerEvents = databaseFieldTriggerEvents;
        this.pageFieldTriggerEvents = pageFieldTriggerEvents;
        this.incomingPotentialTwoStepUsages = incomingPotentialTwoStepUsages;
        this.lookupPageIdUsage = lookupPageIdUsage;
        this.objectsUsingPageRun0 = objectsUsingPageRun0;
        this.objectsWithPotentialEnumReferences = objectsWithPotentialEnumReferences;
        this.indexFileErrorByFilePath = indexFileErrorByFilePath;
        this.objectNameByTranslationHash = objectNameByTranslationHash;
    }
    /// <summary>
    /// Builds an F# format that yields a function from WorkspaceSymbolIndexData to string, then
    /// invokes it on this instance. The result is F#'s structured %+A layout of the record.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceSymbolIndexData, string>>(new PrintfFormat<FSharpFunc<WorkspaceSymbolIndexData, string>, Unit, string, string, WorkspaceSymbolIndexData>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Hashing is delegated entirely to GetIndexDataHash, which gets the comparer, this record and
    /// a default third argument. The null branch returns 0. Two records that Equals(object, comp)
    /// judges equal under the same comparer must get the same hash, so this helper and the equality
    /// helpers have to stay in step.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            return GraphTraversal.WorkspaceIndexHelpers.GetIndexDataHash(comp, this, default);
        }
        return 0;
    }
    /// <summary>
    /// Uses F#'s GenericEqualityComparer, so this equals
    /// GetHashCode(LanguagePrimitives.GenericEqualityComparer). Hash-based collections pair it with
    /// the Equals(object) override.
    /// </summary>
    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Compares six fields with the caller's comparer in declaration order and stops at the first
    /// mismatch. AreIndexDataEqual runs only if all six match. For example, two records that differ
    /// only in moduleTopologyMap return false at the sixth check, and the helper is never called.
    /// </summary>
    public bool Equals(WorkspaceSymbolIndexData obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            // A null argument is never equal to a non-null record.
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.compilationUnitsByFilePath, obj.compilationUnitsByFilePath))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.compilationUnitsByObject, obj.compilationUnitsByObject))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.compilationUnitModuleRelationship, obj.compilationUnitModuleRelationship))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.moduleScopes, obj.moduleScopes))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.modulesByGuid, obj.modulesByGuid))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.moduleTopologyMap, obj.moduleTopologyMap))
                                    {
                                        // This helper takes (this, obj, comp, default), while the
                                        // hash helper takes (comp, this, default). Keep the
                                        // argument order when editing either call.
                                        return GraphTraversal.WorkspaceIndexHelpers.AreIndexDataEqual(this, obj, comp, default);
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
                return false;
            }
            return false;
        }
        // Reached only when the instance reference is null. The result is true just when the
        // argument is also null.
        return obj == null;
    }
    /// <summary>
    /// The IStructuralEquatable entry point. A null or any object that is not a
    /// WorkspaceSymbolIndexData gives false. Otherwise the typed comparer overload decides.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is WorkspaceSymbolIndexData obj_8)
        {
            return Equals(obj_8, comp);
        }
        return false;
    }
    /// <summary>
    /// The IEquatable path checks only three fields itself, not six. It uses F#'s ER generic
    /// equality, in which NaN equals itself, instead of a caller-given comparer.
    /// AreModuleDataEqualStrict decides everything after those three fields.
    /// </summary>
    public bool Equals(WorkspaceSymbolIndexData obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.compilationUnitsByFilePath, obj.compilationUnitsByFilePath))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.compilationUnitsByObject, obj.compilationUnitsByObject))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.compilationUnitModuleRelationship, obj.compilationUnitModuleRelationship))
                        {
                            // No comparer is passed here, so this path's result does not depend on
                            // one. The comparer overload can therefore disagree with it when given
                            // a comparer other than the default.
                            return GraphTraversal.WorkspaceIndexHelpers.AreModuleDataEqualStrict(this, obj, default);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }
    /// <summary>
    /// The override used by object-level and hash-based callers. Null and other types give false,
    /// and matching types go to the IEquatable overload.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is WorkspaceSymbolIndexData obj_8)
        {
            return Equals(obj_8);
        }
        return false;
    }

}
