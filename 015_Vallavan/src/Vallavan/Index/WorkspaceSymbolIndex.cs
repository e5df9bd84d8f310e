/*
 * Holds the frozen lookup tables built for one workspace (compilation units, modules, namespaces,
 * objects, dependency graphs, field trigger and usage tables) and answers queries over them.
 * Reference-based methods first turn a reference into an int object symbol through multi-maps that
 * must yield exactly one value, and symbol-based methods then read objectNodes, the object graph
 * or a module scope. Member searches walk the nodes that SearchNodes yields for a base object and
 * a module, and return either the first hit or every hit. When objectNodes or
 * objectSymbolsByQualifiedRef is null, a few members fall back to calSymbols or calSymbolOf. The
 * class also implements IObjectSymbolizerContext so that ObjectSymbolizer can call back into it.
 */
namespace Vallavan.Index
{
    using System;
    using System.Collections.Frozen;
    using System.Collections.Immutable;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Vallavan;
    using Vallavan.Basis;
    using Vallavan.Basis.Graph;
    using Vallavan.FileSystem;
    using Vallavan.Syntax;
    using Vallavan.Workspace;
    using Serilog;
    using GraphTraversal;

    [Sealed]
    [Serializable]
    public sealed partial class WorkspaceSymbolIndex : ContextWorkspaceSymbolIndex<Unit>, IObjectSymbolizerContext
    {
        /// <summary>An empty C/AL index, filled by the loader through Add, AddUnparsedObject and AddFailedObject.</summary>
        public WorkspaceSymbolIndex(bool topological) : base(topological)
        {
        }

        /// <summary>
        /// Supplies the workspace agent that Workspace and AllCompilationUnitFiles read, so it must
        /// be set before either is used.
        /// </summary>
        internal WorkspaceSymbolIndexOptions options;

        /// <summary>
        /// LogStatistics writes its whole report to this logger as one Information entry.
        /// </summary>
        internal ILogger logger;

        /// <summary>
        /// The format ExactlyOneBaseObject uses to render the extension symbol in the message it
        /// throws when no single base object is found.
        /// </summary>
        internal ObjectReferenceFormat errObjectFmt;

        /// <summary>
        /// Compilation units keyed by file path. TryGetCompilationUnit reads it, and a path with no
        /// entry gives None rather than an error.
        /// </summary>
        internal FrozenDictionary<FilePath, CompilationUnitInfo> compilationUnitsByFilePath;

        /// <summary>
        /// Compilation units keyed by an int. Its Values array is exactly what AllCompilationUnits
        /// returns, so that list follows this table and not the files the workspace currently
        /// holds.
        /// </summary>
        internal FrozenDictionary<int, CompilationUnitInfo> compilationUnitsByObject;

        /// <summary>
        /// Maps each compilation unit file to the GUID of its module. TryGetCompilationUnitModule
        /// reads it.
        /// </summary>
        internal FrozenDictionary<FilePath, Guid> compilationUnitModuleRelationship;

        /// <summary>
        /// Exposed unchanged by Namespaces. Statistics counts its all collection.
        /// </summary>
        internal NamespaceSymbolIndex namespaces;

        /// <summary>
        /// One scope per module GUID, read by FindModuleScope. IsObjectInKnownScope treats a module
        /// with no entry as having nothing in scope.
        /// </summary>
        internal FrozenDictionary<Guid, ModuleSymbolIndex<SymbolContext>> moduleScopes;

        /// <summary>
        /// Module definitions by GUID. AllModules, ModuleCount, ContainsModule and TryGetModule
        /// read it, and through TryGetModule so do TryShowMyCodeOrDefault and Formattable(Guid).
        /// </summary>
        internal FrozenDictionary<Guid, ModuleDefinition> modulesByGuid;

        internal FrozenDictionary<Guid, int> moduleTopologyMap;

        /// <summary>
        /// Each triple runs from a Subject module to an Object module it depends on, labelled
        /// DependsOn. ModuleDependencies searches forward from a module and ModuleDependents
        /// searches back to it.
        /// </summary>
        internal MutableDirectedLabeledGraph<Guid, DependsOn> moduleDependencyGraph;

        /// <summary>
        /// Tested only for membership. A module GUID missing from the set makes
        /// IsThisKeywordResolutionEnabled return false.
        /// </summary>
        internal FrozenSet<Guid> thisKeywordResolutionModules;

        /// <summary>
        /// Tested only for membership. A module GUID missing from the set makes
        /// IsImplicitWithResolutionEnabled return false.
        /// </summary>
        internal FrozenSet<Guid> implicitWithResolutionModules;

        /// <summary>
        /// Object nodes keyed by their int symbol. Every search indexes it with
        /// objectNodes[symbol], which throws KeyNotFoundException for a symbol it lacks. When it is
        /// null, QualifiedObjectReference and TryObjectSymbol(int, ObjectReference) take the
        /// calSymbols path instead.
        /// </summary>
        internal FrozenDictionary<int, ObjectSymbolIndexNode> objectNodes;

        /// <summary>
        /// Multi-map from a qualifiable reference to symbols. Lookups that need a single answer use
        /// TryExactlyOneValue, so a reference that matches two objects resolves to nothing.
        /// FindQualified and CandidateSymbols query it with no module so that they get every match.
        /// </summary>
        internal IReadOnlyMultiMap<QualifiableObjectReference, int> objectSymbolsByQualifiableRef;

        /// <summary>
        /// Multi-map from a fully qualified reference to symbols. When it is null,
        /// TryContextFreeObjectSymbol(QualifiedObjectReference) gives ValueNone and
        /// TryExactlyOneObjectSymbol falls back to calSymbolOf.
        /// </summary>
        internal IReadOnlyMultiMap<QualifiedObjectReference, int> objectSymbolsByQualifiedRef;

        /// <summary>
        /// The object dependency graph. The extension, customization and implementation queries
        /// filter its edges by ObjectDependencyType.
        /// </summary>
        internal ObjectDependencyGraph objectGraph;

        /// <summary>
        /// Object symbol to its place in the topological order. SearchAllWith sorts by it, and
        /// TryTopologicalSortOrder returns it and treats a null map as an order not yet computed.
        /// </summary>
        internal FrozenDictionary<int, int> objectTopologyMap;

        /// <summary>
        /// .NET type nodes by name, where one name can map to several nodes. AllDotNetTypes and
        /// DotNetTypes read it.
        /// </summary>
        internal IReadOnlyMultiMap<string, DotNetTypeIndexNode<SymbolContext>> dotNetTypesByName;

        /// <summary>
        /// Per-table lists of FieldDependency. DatabaseFieldTriggerEvents filters a list by field
        /// name.
        /// </summary>
        internal FrozenDictionary<int, FSharpList<FieldDependency>> databaseFieldTriggerEvents;

        /// <summary>
        /// Per-page lists of FieldDependency. PageFieldTriggerEvents filters a list by field name.
        /// </summary>
        internal FrozenDictionary<int, FSharpList<FieldDependency>> pageFieldTriggerEvents;

        /// <summary>
        /// Object int to a set of ints. IncomingPotentialTwoStepUsages returns the set whole.
        /// </summary>
        internal FrozenDictionary<int, FrozenSet<int>> incomingPotentialTwoStepUsages;

        internal FrozenDictionary<int, FrozenSet<int>> lookupPageIdUsage;

        internal FrozenSet<int> objectsUsingPageRun0;

        /// <summary>
        /// A name string to the set of object ints recorded for it. PotentialEnumObjectUsages
        /// returns the set, and key matching follows this dictionary's comparer.
        /// </summary>
        internal FrozenDictionary<string, FrozenSet<int>> objectsWithPotentialEnumReferences;

        /// <summary>
        /// One exception per file that failed during indexing. Its count is
        /// CompilationUnitErrorCount, and TryGetIndexFileError reads single entries.
        /// </summary>
        internal FrozenDictionary<FilePath, Exception> indexFileErrorByFilePath;

        /// <summary>
        /// Hashed translation name to object name. TryUnhashTranslationName reads it.
        /// </summary>
        internal FrozenDictionary<string, string> objectNameByTranslationHash;

        /// <summary>
        /// Read through options on each access, so it throws until options is set.
        /// </summary>
        public IWorkspaceAgent Workspace => options.workspaceAgent;

        /// <summary>
        /// F# represents an option's None as null, so this method and the other
        /// FSharpOption-returning members return null for "absent". Callers should test the result
        /// with a null check or the static FSharpOption&lt;T&gt;.get_IsSome, because calling IsSome
        /// on a null instance throws.
        /// </summary>
        public FSharpOption<Guid> TryGetCompilationUnitModule(FilePath compilationUnitPath)
        {
            if (compilationUnitModuleRelationship.TryGetValue(compilationUnitPath, out Guid r))
            {
                return FSharpOption<Guid>.Some(r);
            }

            return null;
        }

        #region Compilation units

        /// <summary>
        /// Returns the frozen dictionary's ImmutableArray of values, one per entry, in the
        /// dictionary's order.
        /// </summary>
        public ImmutableArray<CompilationUnitInfo> AllCompilationUnits => compilationUnitsByObject.Values;

        /// <summary>
        /// Enumerated from the workspace agent on every read, not from compilationUnitsByFilePath,
        /// so this list and AllCompilationUnits come from different sources.
        /// </summary>
        public IEnumerable<CompilationUnitFile> AllCompilationUnitFiles => IWorkspaceAgentExtensions.EnumerateCompilationUnitFiles(options.workspaceAgent);

        public FSharpOption<CompilationUnitInfo> TryGetCompilationUnit(FilePath filePath)
        {
            if (compilationUnitsByFilePath.TryGetValue(filePath, out CompilationUnitInfo r))
            {
                return FSharpOption<CompilationUnitInfo>.Some(r);
            }

            return null;
        }

        /// <summary>
        /// Resolves through the exactly-one lookup on the qualified map, so a reference that
        /// matches no symbol or several symbols gives None. A single match is handed to
        /// CompilationUnit.
        /// </summary>
        public FSharpOption<CompilationUnitInfo> TryExactlyOneCompilationUnit(QualifiedObjectReference qualifiedObjectRef)
        {
            var v = TryContextFreeObjectSymbol(qualifiedObjectRef);
            if (v.IsSome)
            {
                return FSharpOption<CompilationUnitInfo>.Some(CompilationUnit(v.Value));
            }

            return null;
        }

        /// <summary>
        /// Returns a path only when the reference resolves to one symbol and is also a key in
        /// objectSymbolsByQualifiedRef. The path comes from the compilation unit's Filestamp.
        /// </summary>
        public FSharpOption<FilePath> TryGetCompilationUnitPath(QualifiedObjectReference qoref)
        {
            var v = TryContextFreeObjectSymbol(qoref);
            if (v.IsSome)
            {
                var objInfo = CompilationUnit(v.Value);
                if (HasObject(qoref))
                {
                    return FSharpOption<FilePath>.Some(objInfo.Filestamp.Path);
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Looks the compilation unit up by symbol and takes its Filestamp path. Any failure inside
        /// CompilationUnit propagates to the caller.
        /// </summary>
        public FilePath CompilationUnitPath(int symbol) => CompilationUnit(symbol).Filestamp.Path;

        /// <summary>
        /// Counts files that have a recorded exception, not errors within files, because each file
        /// maps to a single Exception.
        /// </summary>
        public int CompilationUnitErrorCount => indexFileErrorByFilePath.Count;

        #endregion

        #region Module relationships

        /// <summary>
        /// Enumerates the module definitions in the dictionary's value order.
        /// </summary>
        public IEnumerable<ModuleDefinition> AllModules => modulesByGuid.Values.Cast<ModuleDefinition>();

        public int ModuleCount => modulesByGuid.Count;

        public bool ContainsModule(Guid moduleId) => modulesByGuid.ContainsKey(moduleId);

        public FSharpOption<ModuleDefinition> TryGetModule(Guid moduleId)
        {
            if (modulesByGuid.TryGetValue(moduleId, out ModuleDefinition r))
            {
                return FSharpOption<ModuleDefinition>.Some(r);
            }

            return null;
        }

        /// <summary>
        /// Three outcomes: None for an unknown module, Some(false) when the module's ShowMyCode is
        /// None, and otherwise Some of that value.
        /// </summary>
        public FSharpOption<bool> TryShowMyCodeOrDefault(Guid moduleId)
        {
            if (TryGetModule(moduleId) is FSharpOption<ModuleDefinition> o)
            {
                return FSharpOption<bool>.Some(OptionModule.DefaultValue(false, o.Value.ShowMyCode));
            }

            return null;
        }

        /// <summary>
        /// Takes the Object end of each triple the search from moduleId yields and puts them in a
        /// set, which drops repeats. For example, if the search yields A→B, A→C and B→C, the result
        /// is {B, C}.
        /// </summary>
        public ImmutableHashSet<Guid> ModuleDependencies(Guid moduleId)
        {
            var deps = moduleDependencyGraph.SequentialSearchFrom(moduleId);
            var rs = deps.Select(r => r.Object);
            return ImmutableHashSet.CreateRange(rs);
        }

        /// <summary>
        /// Mirror of ModuleDependencies. It keeps the Subject end of each triple the search toward
        /// moduleId yields, so the set holds the modules that depend on it.
        /// </summary>
        public ImmutableHashSet<Guid> ModuleDependents(Guid moduleId)
        {
            var deps = moduleDependencyGraph.SequentialSearchTo(moduleId);
            var rs = deps.Select(r => r.Subject);
            return ImmutableHashSet.CreateRange(rs);
        }

        /// <summary>
        /// Returns the graph's triples as they are, produced on demand by SequentialTriples.
        /// </summary>
        public IEnumerable<Triple<Guid, DependsOn>> ModuleTriples => moduleDependencyGraph.SequentialTriples();

        /// <summary>
        /// Returns a struct FSharpValueOption, so absence here is ValueNone and not null as with
        /// the FSharpOption members.
        /// </summary>
        public FSharpValueOption<ModuleSymbolIndex<SymbolContext>> FindModuleScope(Guid moduleId)
        {
            if (moduleScopes.TryGetValue(moduleId, out ModuleSymbolIndex<SymbolContext> rscope))
            {
                return FSharpValueOption<ModuleSymbolIndex<SymbolContext>>.NewValueSome(rscope);
            }

            return FSharpValueOption<ModuleSymbolIndex<SymbolContext>>.ValueNone;
        }

        public bool IsThisKeywordResolutionEnabled(Guid moduleId)
            => thisKeywordResolutionModules.Contains(moduleId);

        public bool IsImplicitWithResolutionEnabled(Guid moduleId)
            => implicitWithResolutionModules.Contains(moduleId);

        #endregion

        #region Objects

        public int ObjectCount => objectNodes.Count;

        /// <summary>
        /// Attempts to find a unique symbol for the supplied object reference.
        /// </summary>
        public int ContextFreeObjectSymbol(QualifiedObjectReference objectRef)
        {
            // A reference that names no object or several objects is passed on to
            // WorkspaceIndexHelpers.ThrowObjectSymbolNotFound, with null as the second argument.
            var existent = TryContextFreeObjectSymbol(objectRef);
            if (existent.IsSome)
            {
                return existent.Value;
            }

            return WorkspaceIndexHelpers.ThrowObjectSymbolNotFound(objectRef, null);
        }

        /// <summary>
        /// Attempts to find a unique symbol for the supplied object reference.
        /// </summary>
        public FSharpValueOption<int> TryContextFreeObjectSymbol(QualifiedObjectReference objectRef)
        {
            // The null-conditional makes a missing qualified map behave like no match. A null
            // (None) result from TryExactlyOneValue also fails the type pattern, so it ends up as
            // ValueNone.
            if (objectSymbolsByQualifiedRef?.TryExactlyOneValue(objectRef) is FSharpOption<int> one)
            {
                return FSharpValueOption<int>.NewValueSome(one.Value);
            }

            return FSharpValueOption<int>.ValueNone;
        }

        /// <summary>
        /// Delegates to ObjectSymbolizer, passing this index as its IObjectSymbolizerContext. The
        /// symbolizer then calls back into the explicit interface members at the end of the class.
        /// </summary>
        public Ambiguity<int> TryContextFreeObjectSymbol(ObjectReference objectRef)
        {
            return ObjectSymbolizer.TryContextFreeObjectSymbol(this, objectRef);
        }

        /// <summary>
        /// The object's place in the topological order of the workspace (a base object before the
        /// extensions built on it); None when the reference names no single object or the order
        /// has not been computed.
        /// </summary>
        public FSharpOption<int> TryTopologicalSortOrder(QualifiableObjectReference objectRef)
        {
            // For example, a reference that resolves to symbol 12 in a map where 12 has order 3
            // gives Some(3). An ambiguous reference, a null map or a symbol absent from the map
            // gives None.
            var symbol = TryContextFreeObjectSymbol(objectRef);
            if (symbol.IsValueSome && objectTopologyMap != null && objectTopologyMap.TryGetValue(symbol.Value, out var order))
                return FSharpOption<int>.Some(order);
            return null;
        }

        /// <summary>
        /// Attempts to find a unique symbol for the supplied object reference.
        /// </summary>
        /// <param name="objectRef">For an unqualified reference, the workspace must contain exactly one object of the supplied type with the supplied name.</param>
        public FSharpValueOption<int> TryContextFreeObjectSymbol(QualifiableObjectReference objectRef)
        {
            // Unlike the qualified overload, this one has no null check, so
            // objectSymbolsByQualifiableRef must be set before it is called.
            if (objectSymbolsByQualifiableRef.TryExactlyOneValue(objectRef) is FSharpOption<int> one)
            {
                return FSharpValueOption<int>.NewValueSome(one.Value);
            }

            return FSharpValueOption<int>.ValueNone;
        }

        /// <summary>
        /// Attempts to find the symbol for <paramref name="referredObject"/>, assuming it appears syntactically in an object of type <paramref name="referrerObjectType"/> within namespace <paramref name="referrerNamespace"/> with the specified using namespaces in module <paramref name="referrerModuleId"/>.
        /// </summary>
        /// <param name="referrerModuleId">The module of the context in which the reference appears, which recorded in the module's file system path.</param>
        /// <param name="referredObject">The object being referenced.</param>
        public FSharpValueOption<int> TryObjectSymbol
            (Guid referrerModuleId,
            FSharpOption<QualifiedName> referrerNamespace,
            FSharpList<QualifiedName> referrerUsings,
            ObsoleteState referrerObsoleteState,
            FSharpOption<CodeunitSubtype> referrerCodeunitSubtype,
            ObjectType referrerObjectType,
            ObjectReference referredObject) =>
            ObjectSymbolizer.TryObjectSymbol(this, referrerModuleId, referrerNamespace, referrerUsings, referrerObsoleteState, referrerCodeunitSubtype, referrerObjectType, referredObject);

        /// <summary>
        /// Attempts to find the symbol for <paramref name="referredObject"/>, assuming it appears syntactically in the specified context.
        /// </summary>
        /// <param name="referrerObject">The symbol of the object that is the context in which the reference appears.</param>
        /// <param name="referredObject">The object being referenced.</param>
        /// <remarks>A C/AL index has no modules nor symbol nodes to resolve a reference by (its graph symbols are only places in its order): none there.</remarks>
        public FSharpValueOption<int> TryObjectSymbol(int referrerObject, ObjectReference referredObject)
            => objectNodes == null ? FSharpValueOption<int>.ValueNone : ObjectSymbolizer.TryObjectSymbol(this, referrerObject, referredObject);

        /// <summary>
        /// Resolves a fully qualified name as appearing in an AL reference (namespaced and maybe some .NET accesses) appearing in <paramref name="referrer"/>.
        /// </summary>
        public FSharpValueOption<DotNetTypeIndexNode<SymbolContext>> TryDotNetType(int referrer, QualifiedName reference)
        {
            // Reads the referrer's module, namespace and usings from its symbol, so that the name
            // resolves as if it were written inside that object. The work is then done by the
            // overload that takes these values.
            Guid referrerModuleId = ModuleId(referrer);
            var referrerNamespace = TryNamespace(referrer);
            var referrerUsings = Usings(referrer);
            return TryDotNetType(referrerModuleId, referrerNamespace, referrerUsings, reference);
        }

        public FSharpValueOption<int> TryBasisObjectSymbol(QualifiedObjectReference extOrBaseOref)
        {
            // A reference that is unknown or ambiguous stops here with ValueNone. Only a single
            // symbol reaches the symbol-based overload.
            var v = TryContextFreeObjectSymbol(extOrBaseOref);
            if (v.IsNone)
            {
                return FSharpValueOption<int>.ValueNone;
            }

            return TryBasisObjectSymbol(v.Item);
        }

        public bool HasObject(QualifiedObjectReference qualifiedObjectRef)
        {
            // Tests key presence only. A reference that maps to two symbols still counts as
            // present here, even though the exactly-one lookups reject it.
            return objectSymbolsByQualifiedRef.ContainsKey(qualifiedObjectRef);
        }

        public FSharpValueOption<int> TryBaseObjectSymbol(QualifiedObjectReference extQoref)
        {
            // As in TryBasisObjectSymbol, only a single resolved symbol is passed to the
            // symbol-based TryBaseObjectSymbol.
            var v = TryContextFreeObjectSymbol(extQoref);
            if (v.IsNone)
            {
                return FSharpValueOption<int>.ValueNone;
            }

            return TryBaseObjectSymbol(v.Item);
        }

        #endregion

        #region Namespaces

        public NamespaceSymbolIndex Namespaces => namespaces;

        public FSharpOption<NamespaceName> TryNamespaceName(int symbol)
        {
            // Wraps the object's namespace, if it has one, as a NamespaceName. An object with no
            // namespace gives None.
            if (TryNamespace(symbol) is FSharpOption<QualifiedName> ns)
            {
                return FSharpOption<NamespaceName>.Some(NamespaceName.Of(ns.Value));
            }

            return null;
        }

        #endregion

        #region Data for object symbols
        /// <summary>
        /// Without object nodes, the reference is built from the calSymbols entry for this symbol,
        /// with Guid.Empty as its module.
        /// </summary>
        public QualifiedObjectReference QualifiedObjectReference(int symbol) =>
            objectNodes == null ? new QualifiedObjectReference(Guid.Empty, calSymbols[symbol]) : Object(symbol).QualifiedNameReference;

        public QualifiableObjectReference QualifiableObjectReference(int symbol) => Object(symbol).QualifiableNameReference;

        public ObjectReference ObjectReference(int symbol) => Object(symbol).QualifiedNameReference.Object;

        public ObjectType Type(int symbol)
            => Object(symbol).ObjectType;

        /// <summary>
        /// False for any type that ObjectTypeExtensions.IsExtension accepts and for
        /// ReportExtension, and true for everything else. For the same symbol, IsBase and
        /// IsExtensional therefore always return opposite answers.
        /// </summary>
        public bool IsBase(int symbol)
            => Object(symbol).ObjectType switch
            {
                var x when ObjectTypeExtensions.IsExtension(x) => false,
                ObjectType.ReportExtension => false,
                _ => true,
            };

        /// <summary>
        /// Exact complement of IsBase: true for extension types and for ReportExtension.
        /// </summary>
        public bool IsExtensional(int symbol)
            => Object(symbol).ObjectType switch
            {
                var x when ObjectTypeExtensions.IsExtension(x) => true,
                ObjectType.ReportExtension => true,

                _ => false,
            };

        /// <summary>
        /// Can differ from IsExtensional only on ReportExtension. IsExtensional accepts that type
        /// by name, whatever ObjectTypeExtensions.IsExtension says of it.
        /// </summary>
        public bool IsExtension(int symbol)
            => ObjectTypeExtensions.IsExtension(Object(symbol).ObjectType);

        public bool IsExtensible(int symbol)
            => ObjectTypeExtensions.IsExtendable(Object(symbol).ObjectType);

        /// <summary>
        /// Only ReportExtension counts as a customization.
        /// </summary>
        public bool IsCustomization(int symbol)
            => Object(symbol).ObjectType == ObjectType.ReportExtension;

        public bool IsTable(int symbol)
            => ObjectTypeExtensions.IsTable(Object(symbol).ObjectType);

        /// <summary>
        /// Appends the object's own identifier to its namespace's identifiers. For example,
        /// namespace A.B and name Foo give A.B.Foo, and an object with no namespace gives just Foo.
        /// </summary>
        public QualifiedName NamespaceQualifiedName(int symbol)
        {
            var id = UnqualifiedName(symbol);
            if (TryNamespace(symbol) is FSharpOption<QualifiedName> ns)
            {
                return new QualifiedName(ns.Value.Identifiers.Add(id));
            }
            else
            {
                return new QualifiedName([id]);
            }
        }

        /// <summary>
        /// Returns the bare name with no namespace.
        /// </summary>
        public string UnqualifiedNameString(int symbol)
        {
            var id = UnqualifiedName(symbol);
            return id.Name;
        }

        #endregion

        #region Dependency graph

        public ObjectDependencyGraph ObjectGraph => objectGraph;

        /// <summary>
        /// Reads each node's own symbol field rather than the dictionary keys, in the order of the
        /// dictionary's values.
        /// </summary>
        public IEnumerable<int> ObjectSymbols => objectNodes.Values.Select(n => n.symbol);

        public ImmutableArray<ObjectSymbolIndexNode> ObjectNodes => objectNodes.Values;

        public IEnumerable<QualifiedObjectReference> ObjectReferences => objectNodes.Values.Select(n => n.QualifiedNameReference);

        /// <summary>
        /// One descriptor per object node, produced lazily as the query is enumerated.
        /// </summary>
        public IEnumerable<ObjectDescriptor> ObjectDescriptors => from node in objectNodes.Values
                                                                  select node.Descriptor;
        #endregion

        #region Qualified

        /// <summary>
        /// With a name bias, the method returns the single name-form reference if there is exactly
        /// one. Otherwise it returns the input unchanged, so it never fails. The null test works
        /// because None is null.
        /// </summary>
        public QualifiedObjectReference ConvertExactlyOneOrInput(QualifiedObjectReference qualifiedObjectRef, ReferenceBias bias)
        {
            var oref = bias.IsName
                ? TryExactlyOneNameReference(qualifiedObjectRef)
                : TryExactlyOneIdReference(qualifiedObjectRef);

            if (oref is not null)
            {
                return oref.Value;
            }

            return qualifiedObjectRef;
        }

        /// <summary>
        /// Throws a plain Exception when no single id-form reference exists, unlike
        /// ConvertExactlyOneOrInput, which returns its input in that case.
        /// </summary>
        public QualifiedObjectReference ExactlyOneIdReference(QualifiedObjectReference qualifiedObjectRef)
        {
            if (TryExactlyOneIdReference(qualifiedObjectRef) is FSharpOption<QualifiedObjectReference> o)
            {
                return o.Value;
            }

            throw new Exception($"Exactly one IdReference could not be found for {qualifiedObjectRef}");
        }

        /// <summary>
        /// Throws a plain Exception when no single name-form reference exists.
        /// </summary>
        public QualifiedObjectReference ExactlyOneNameReference(QualifiedObjectReference qualifiedObjectRef)
        {
            if (TryExactlyOneNameReference(qualifiedObjectRef) is FSharpOption<QualifiedObjectReference> o)
            {
                return o.Value;
            }

            throw new Exception($"Exactly one NameReference could not be found for {qualifiedObjectRef}");
        }

        /// <summary>
        /// Queries with no module, so it returns the qualified reference of every object of that
        /// type and name in the multi-map's order. Each node is looked up in objectNodes only when
        /// the result is enumerated.
        /// </summary>
        public IEnumerable<QualifiedObjectReference> FindQualified(ObjectReference objectRef)
        {
            var values = objectSymbolsByQualifiableRef.GetValues
                (new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, objectRef));
            return values.Select(i => objectNodes[i]).Select(o => o.QualifiedNameReference);
        }

        /// <summary>
        /// Passes the reference to the multi-map as given, with or without a module. Each symbol
        /// found becomes the qualified reference of its node.
        /// </summary>
        public IEnumerable<QualifiedObjectReference> FindQualified(QualifiableObjectReference qualifiableObjectRef)
        {
            var values = objectSymbolsByQualifiableRef.GetValues(qualifiableObjectRef);
            return values.Select(i => objectNodes[i]).Select(o => o.QualifiedNameReference);
        }
        #endregion

        #region Search for specific nodes

        /// <summary>
        /// Returns the symbol for the supplied object, asserting its existence.
        /// </summary>
        public int ExactlyOneObjectSymbol(QualifiedObjectReference qualifiedObjectRef)
            => objectSymbolsByQualifiedRef.ExactlyOneValue(qualifiedObjectRef);

        /// <summary>
        /// Attempts to return the symbol for the supplied object, and indicates the existence.
        /// </summary>
        public FSharpValueOption<int> TryExactlyOneObjectSymbol(QualifiedObjectReference qualifiedObjectRef)
            => objectSymbolsByQualifiedRef == null
            ? (IdReference(qualifiedObjectRef.Object) is { } id && calSymbolOf.TryGetValue(id.Value, out var calSymbol)
                ? FSharpValueOption<int>.NewValueSome(calSymbol) : FSharpValueOption<int>.ValueNone)
            : objectSymbolsByQualifiedRef.TryExactlyOneValue(qualifiedObjectRef) is FSharpOption<int> o
            ? FSharpValueOption<int>.NewValueSome(o.Value)
            : FSharpValueOption<int>.ValueNone;

        #endregion

        #region Queries about extension relationships
        /// <summary>
        /// Returns the symbol for the sole base object, asserting its existence.
        /// </summary>
        public int ExactlyOneBaseObject(int extensionObject)
        {
            // The result must be a single base object. Any other outcome reaches the throw below.
            var a = TryExactlyOneBaseObject(extensionObject);
            if (a.IsSome)
            {
                return a.Item;
            }

            // The message renders the symbol through Format with errObjectFmt, so formatting runs
            // only on this failure path.
            throw new Exception($"Base object not found for extension object symbol {Format(extensionObject, errObjectFmt)}");
        }

        public IEnumerable<int> FindObjectExtensions(int @object)
        {
            // Asks the graph for the symbols that use this object through an Extension edge.
            return objectGraph.UsagesAsSymbols(ObjectGraphNode.NewSymbolic(@object), FSharpOption<ObjectDependencyType>.Some(ObjectDependencyType.Extension));
        }

        public IEnumerable<int> FindObjectCustomizations(int @object)
        {
            // Same query as FindObjectExtensions, but restricted to Customization edges.
            return objectGraph.UsagesAsSymbols(ObjectGraphNode.NewSymbolic(@object), FSharpOption<ObjectDependencyType>.Some(ObjectDependencyType.Customization));
        }

        public FSharpSet<Guid> FindObjectExtensionModules(int @object)
        {
            // Maps each extension to its module. The FSharpSet drops repeats, so two extensions in
            // one module add a single GUID.
            var xs = FindObjectExtensions(@object).Select(r => ModuleId(r));
            return new FSharpSet<Guid>(xs);
        }

        /// <summary>
        /// Returns whether the object might or might not be in scope for a module.
        /// </summary>
        /// <returns>True only if the referrer module is known and the referred object is known in the scope of the referring module. Otherwise false.</returns>
        public bool IsObjectInKnownScope(Guid referrerModuleId, int referredObjectSymbol)
        {
            // An unknown referrer module returns false before the object is looked at.
            var o = FindModuleScope(referrerModuleId);
            if (o.IsNone)
            {
                return false;
            }

            // The object counts as in scope only if it is in the objects set of the module scope's
            // inScopeNamespaces.
            var ns = o.Item.inScopeNamespaces;
            return ns.objects.Contains(referredObjectSymbol);
        }
        #endregion

        public FSharpValueOption<IdAndName> TryIdAndName(QualifiedObjectReference qoref)
        {
            // A reference that is unknown or ambiguous gives ValueNone. Otherwise the result is
            // the id and name of the single symbol.
            var v = TryContextFreeObjectSymbol(qoref);
            if (v.IsNone)
            {
                return FSharpValueOption<IdAndName>.ValueNone;
            }

            var sym = v.Item;
            return FSharpValueOption<IdAndName>.NewValueSome(IdAndName(sym));
        }

        public bool AreEquivalent(QualifiedObjectReference objectRef1, QualifiedObjectReference objectRef2)
        {
            var s1 = TryContextFreeObjectSymbol(objectRef1);
            var s2 = TryContextFreeObjectSymbol(objectRef2);
            // Both references must resolve. Two identical references that each match two objects
            // give ValueNone on both sides, so the result is false even though the references are
            // equal.
            if (s1.IsSome && s2.IsSome)
            {
                return s1.Item == s2.Item;
            }

            return false;
        }

        /// <summary>Both references must resolve to one and the same symbol, whatever their module.</summary>
        public bool AreEquivalent(QualifiableObjectReference objectRef1, QualifiableObjectReference objectRef2)
        {
            // Same rule as the qualified overload, written as one expression: an unresolved
            // reference on either side makes the result false.
            var s1 = TryContextFreeObjectSymbol(objectRef1);
            var s2 = TryContextFreeObjectSymbol(objectRef2);
            return s1.IsSome && s2.IsSome && s1.Item == s2.Item;
        }

        /// <summary>Module-free references: equivalent when both resolve to the same single symbol.</summary>
        public bool AreEquivalent(ObjectReference objectRef1, ObjectReference objectRef2) =>
            AreEquivalent(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, objectRef1),
                          new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, objectRef2));

        #region Symbol search methods

        public FSharpOption<TResult> SearchWith<TResult>
            (Guid searchFromModuleId,
            int baseObjectSymbol,
            [InlineIfLambda] FSharpFunc<ObjectSymbolIndexNode, FSharpOption<TResult>> find)
        {
            // SearchNodes decides which nodes are searched and in what order. Choose and TryHead
            // are lazy, so find runs only until the first Some, and later nodes are not touched.
            return SeqModule.TryHead(SeqModule.Choose(find, SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        /// <summary>
        /// A null searchFromModuleId is F#'s None and is passed to SearchNodes unchanged. Being an
        /// iterator, the method does no work until the result is enumerated.
        /// </summary>
        internal IEnumerable<TResult> SearchAllWith<TResult>
            (int baseObjectSymbol,
            [InlineIfLambda] FSharpFunc<ObjectSymbolIndexNode, IEnumerable<TResult>> find,
            FSharpOption<Guid> searchFromModuleId = null)
        {
            // Nodes are visited in ascending topological order (a base object before the
            // extensions built on it). Changing this order changes which item a caller that takes
            // the first result will see.
            int objectPriorCount(ObjectSymbolIndexNode x) => objectTopologyMap.TryGetValue(x.symbol, out var order) ? order : 0;
            // The local variable shadows the field, which is why the lambda has to name
            // this.objectNodes to reach the dictionary.
            var objectNodes = SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => this.objectNodes[symbol]);
            // OrderBy is stable, and an unmapped node is given order 0. For example, with a base
            // at order 0, an extension at order 4 and one unmapped node, the unmapped node sorts
            // with the base and keeps its place relative to it from SearchNodes.
            foreach (var objectNode in objectNodes.OrderBy(objectPriorCount))
            {
                // Calls find once per node, in the sorted order, and yields that node's items
                // before moving to the next node.
                var itemNodes = find.Invoke(objectNode);
                foreach (var itemNode in itemNodes)
                {
                    yield return itemNode;
                }
            }
        }

        /// <summary>
        /// Returns the first node for which search.TryRead gives a result. What counts as a match
        /// is decided inside ObjectIndexSearch.
        /// </summary>
        public FSharpOption<ObjectIndexSearchResult<SymbolContext>> Search
            (Guid searchFromModuleId,
            int baseObjectSymbol,
            ObjectIndexSearch search) =>
            SearchWith(searchFromModuleId, baseObjectSymbol, FSharpFunc<ObjectSymbolIndexNode, FSharpOption<ObjectIndexSearchResult<SymbolContext>>>.FromConverter(objectNode => search.TryRead(objectNode)));

        public IEnumerable<ProcedureIndexNode<SymbolContext>> SearchProcedures
            (Guid searchFromModuleId,
            int baseObjectSymbol,
            string name)
        {
            // Unlike the single-result searches, this one gathers every procedure with that name
            // from every searched node, in SearchNodes order without a topological sort.
            static ImmutableArray<ProcedureIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.GetProcedures(name);
            return SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol]).SelectMany(objectSymbol => find(name, objectSymbol));
        }

        public FSharpOption<TriggerIndexNode<SymbolContext>> SearchTrigger
            (Guid searchFromModuleId,
            int baseObjectSymbol,
            string name)
        {
            static FSharpOption<TriggerIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetTrigger(name);
            // Returns the trigger from the first searched node that has one with that name.
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<TriggerIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<PropertyIndexNode<SymbolContext>> SearchProperty(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the property from the first searched node that has one with that name.
            static FSharpOption<PropertyIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetProperty(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<PropertyIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<VariableIndexNode<SymbolContext>> SearchProtectedVariable(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Only variables that the node exposes through TryGetProtectedVariable are found, and
            // the first node that has one wins.
            static FSharpOption<VariableIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetProtectedVariable(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<VariableIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<FieldIndexNode<SymbolContext>> SearchField(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the field from the first node in SearchNodes order that has a field of that
            // name.
            static FSharpOption<FieldIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetField(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<FieldIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        /// <summary>
        /// Flattens the Fields of every searched node, so a base table and its extensions all
        /// contribute. A null module is passed to SearchNodes as None.
        /// </summary>
        public IEnumerable<FieldIndexNode<SymbolContext>> SearchFields(int baseObjectSymbol, FSharpOption<Guid> searchFromModuleId = null)
        {
            return SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol]).SelectMany(objectNode => objectNode.Fields);
        }

        public bool IsFieldEnabled(Guid searchFromModuleId, int tableSymbol, Identifier id)
        {
            // An unknown field returns false. Otherwise the result is the enabled flag of the
            // first node that has the field.
            if (SearchField(searchFromModuleId, tableSymbol, id.Name) is not FSharpOption<FieldIndexNode<SymbolContext>> o)
            {
                return false;
            }

            return o.Value.enabled;
        }

        public FSharpOption<FieldIndexNode<SymbolContext>> SearchFieldNumber(Guid searchFromModuleId, int baseObjectSymbol, int number)
        {
            // Same first-hit walk as SearchField, but matching by field number through
            // TryGetField(int).
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<FieldIndexNode<SymbolContext>>>.FromConverter(objectNode => objectNode.TryGetField(number)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<KeyIndexNode<SymbolContext>> SearchKey(Guid searchFromModuleId, int baseObjectSymbol, FSharpList<Identifier> fields)
        {
            // Builds a key search from the ordered list of field identifiers and runs it through
            // SearchWith.
            var srch = ObjectIndexSearch.NewKeySearch(fields);
            var r = SearchWith(searchFromModuleId, baseObjectSymbol, FSharpFunc<ObjectSymbolIndexNode, FSharpOption<ObjectIndexSearchResult<SymbolContext>>>.FromConverter(objectNode => srch.TryRead(objectNode)));
            if (r is null)
            {
                return null;
            }

            // A key search is expected to produce only a KeyIndex result. Any other case throws
            // "Unexpected discriminator".
            if (r.Value is ObjectIndexSearchResult<SymbolContext>.KeyIndex k)
            {
                return FSharpOption<KeyIndexNode<SymbolContext>>.Some(k.item);
            }

            throw new Exception("Unexpected discriminator");
        }

        public FSharpOption<FieldGroupIndexNode<SymbolContext>> SearchFieldGroup(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            static FSharpOption<FieldGroupIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetFieldGroup(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<FieldGroupIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<string> TryFirstPrimaryKeyField(Guid searchFromModuleId, int baseObjectSymbol)
        {
            // The first node with a non-empty PrimaryKeyFields supplies its first entry. For
            // example, if the base node has ["No.", "Line No."], the result is "No.". Nodes with
            // an empty key return null, which is None to Choose.
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<string>>.FromConverter(objectSymbol => objectSymbol.PrimaryKeyFields.IsEmpty ? null : FSharpOption<string>.Some(objectSymbol.PrimaryKeyFields[0])), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<EnumValueIndexNode<SymbolContext>> SearchEnumValue(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the enum value from the first searched node that has one with that name.
            static FSharpOption<EnumValueIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetEnumValue(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<EnumValueIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        /// <summary>
        /// Every .NET type node across all names, so a name with several nodes contributes each of
        /// them.
        /// </summary>
        public IEnumerable<DotNetTypeIndexNode<SymbolContext>> AllDotNetTypes => dotNetTypesByName.Values;

        /// <summary>
        /// All nodes recorded for this name. A name with no entry gives whatever GetValues returns
        /// for a missing key.
        /// </summary>
        public IEnumerable<DotNetTypeIndexNode<SymbolContext>> DotNetTypes(string name)
            => dotNetTypesByName.GetValues(name);

        #endregion

        /// <summary>
        /// A table with no entry is treated as an empty list, so the result is empty. Otherwise
        /// only entries whose fieldName equals the field by == contribute their dependencyType. For
        /// example, table 18 with two entries for "Name" gives two dependency types.
        /// </summary>
        public IEnumerable<ObjectDependencyType> DatabaseFieldTriggerEvents(int table, string field)
        {
            if (!databaseFieldTriggerEvents.TryGetValue(table, out FSharpList<FieldDependency> l))
            {
                l = FSharpList<FieldDependency>.Empty;
            }
            return l.Where(fld => fld.fieldName == field).Select(dep => dep.dependencyType);
        }

        /// <summary>
        /// Same lookup as DatabaseFieldTriggerEvents, but over the per-page lists.
        /// </summary>
        public IEnumerable<ObjectDependencyType> PageFieldTriggerEvents(int page, string field)
        {
            if (!pageFieldTriggerEvents.TryGetValue(page, out FSharpList<FieldDependency> l))
            {
                l = FSharpList<FieldDependency>.Empty;
            }
            return l.Where(fld => fld.fieldName == field).Select(dep => dep.dependencyType);
        }

        #region Page extensions

        public FSharpOption<PageControlIndexNode<SymbolContext>> SearchPageControl(Guid searchFromModuleId, int baseSymbol, string name)
        {
            // Returns the control from the first node, base page or extension, that has one with
            // that name.
            static FSharpOption<PageControlIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetPageControl(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<PageControlIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<PageViewIndexNode<SymbolContext>> SearchPageView(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the view from the first searched node that has one with that name.
            static FSharpOption<PageViewIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetPageView(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<PageViewIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<PageActionIndexNode<SymbolContext>> SearchPageAction(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the action from the first searched node that has one with that name.
            static FSharpOption<PageActionIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetPageAction(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<PageActionIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }
        #endregion

        #region Report extensions

        public FSharpOption<ReportDataItemIndexNode<SymbolContext>> SearchReportDataItem(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the data item from the first searched node that has one with that name.
            static FSharpOption<ReportDataItemIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetReportDataItem(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<ReportDataItemIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<ReportColumnIndexNode<SymbolContext>> SearchReportColumn(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the column from the first searched node that has one with that name.
            static FSharpOption<ReportColumnIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetReportColumn(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<ReportColumnIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<QueryDataItemIndexNode<SymbolContext>> SearchQueryDataItem(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the query data item from the first searched node that has one with that
            // name.
            static FSharpOption<QueryDataItemIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetQueryDataItem(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<QueryDataItemIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<QueryColumnIndexNode<SymbolContext>> SearchQueryColumn(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the query column from the first searched node that has one with that name.
            static FSharpOption<QueryColumnIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetQueryColumn(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<QueryColumnIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<QueryFilterIndexNode<SymbolContext>> SearchQueryFilter(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the query filter from the first searched node that has one with that name.
            static FSharpOption<QueryFilterIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetQueryFilter(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<QueryFilterIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }
        #endregion

        #region XmlPort extensions

        public FSharpOption<XmlPortTableElementIndexNode<SymbolContext>> SearchXmlPortTableElement(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the table element from the first searched node that has one with that name.
            static FSharpOption<XmlPortTableElementIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetXmlPortTableElement(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<XmlPortTableElementIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<XmlPortTextElementIndexNode<SymbolContext>> SearchXmlPortTextElement(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the text element from the first searched node that has one with that name.
            static FSharpOption<XmlPortTextElementIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetXmlPortTextElement(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<XmlPortTextElementIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        public FSharpOption<XmlPortTextAttributeIndexNode<SymbolContext>> SearchXmlPortTextAttribute(Guid searchFromModuleId, int baseObjectSymbol, string name)
        {
            // Returns the text attribute from the first searched node that has one with that name.
            static FSharpOption<XmlPortTextAttributeIndexNode<SymbolContext>> find(string name, ObjectSymbolIndexNode objectSymbol) => objectSymbol.TryGetXmlPortTextAttribute(name);
            return SeqModule.TryHead(SeqModule.Choose(FSharpFunc<ObjectSymbolIndexNode, FSharpOption<XmlPortTextAttributeIndexNode<SymbolContext>>>.FromConverter(objectSymbol => find(name, objectSymbol)), SearchNodes(searchFromModuleId, baseObjectSymbol).Select(symbol => objectNodes[symbol])));
        }

        #endregion

        #region Bidirectional graph nodes

        public FrozenSet<int> InterfaceImplementations(int @object)
        {
            // Implementation edges that reach the object, collected into a frozen set. Repeats are
            // dropped, and the set is rebuilt on every call.
            return objectGraph.UsagesAsSymbols(ObjectGraphNode.NewSymbolic(@object), FSharpOption<ObjectDependencyType>.Some(ObjectDependencyType.Implementation)).ToFrozenSet();
        }

        public FrozenSet<int> InterfaceExtensions(int @object)
        {
            // Same edges as FindObjectExtensions, but collected into a frozen set rather than
            // returned lazily.
            return objectGraph.UsagesAsSymbols(ObjectGraphNode.NewSymbolic(@object), FSharpOption<ObjectDependencyType>.Some(ObjectDependencyType.Extension)).ToFrozenSet();
        }

        public IEnumerable<int> TransitiveExtensionsOf(int @object)
        {
            // A fresh set is created on each call and handed to the helper, so nothing gathered in
            // one call carries over to the next.
            var returns = new HashSet<int>();
            return WorkspaceIndexHelpers.YieldObjectSymbols(this, @object, returns, @object);
        }

        public IEnumerable<ObjectGraphNode> ImplementedBy(int @object)
        {
            // Walks the other direction from the Usages queries and returns graph nodes, each of
            // which may be Symbolic or Syntactic.
            return objectGraph.UsingsAsNodes(@object, FSharpOption<ObjectDependencyType>.Some(ObjectDependencyType.Implementation));
        }

        public IEnumerable<ObjectGraphNode> ExtendedBy(int @object)
        {
            // Like ImplementedBy, but following Extension edges.
            return objectGraph.UsingsAsNodes(@object, FSharpOption<ObjectDependencyType>.Some(ObjectDependencyType.Extension));
        }

        public IEnumerable<int> SymbolsExtendedTransitivelyBy(int @object)
        {
            // Like TransitiveExtensionsOf, a fresh set per call. The work is done by the
            // node-based helper.
            var returns = new HashSet<int>();
            return WorkspaceIndexHelpers.YieldObjectSymbolsFromNodes(this, @object, returns, @object);
        }
        #endregion

        #region Incoming usage

        /// <summary>
        /// An object with no entry gives None rather than an empty set.
        /// </summary>
        public FSharpOption<FrozenSet<int>> IncomingPotentialTwoStepUsages(int @object)
            => incomingPotentialTwoStepUsages.TryGetValue(@object, out FrozenSet<int> r) ? FSharpOption<FrozenSet<int>>.Some(r) : null;

        /// <summary>
        /// A name with no entry gives None rather than an empty set.
        /// </summary>
        public FSharpOption<FrozenSet<int>> PotentialEnumObjectUsages(string name)
            => objectsWithPotentialEnumReferences.TryGetValue(name, out FrozenSet<int> r) ? FSharpOption<FrozenSet<int>>.Some(r) : null;

        #endregion

        #region Other queries

        /// <summary>
        /// Returns an exception when a file failed to analyze, or <c>null</c> if no error was recorded. This message contains info about any issues that were raised while processing the file during indexing.
        /// </summary>
        /// <param name="filePath">A valid AL compilation unit.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public FSharpOption<Exception> TryGetIndexFileError(FilePath filePath)
        {
            // Only a file that failed during indexing has an entry here. A file that indexed
            // cleanly gives None.
            if (indexFileErrorByFilePath.TryGetValue(filePath, out var e))
            {
                return FSharpOption<Exception>.Some(e);
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public FSharpValueOption<string> TryUnhashTranslationName(string hashedName)
        {
            // A hash with no entry gives ValueNone.
            if (objectNameByTranslationHash.TryGetValue(hashedName, out string r))
            {
                return FSharpValueOption<string>.NewValueSome(r);
            }

            return FSharpValueOption<string>.ValueNone;
        }
        #endregion

        #region Actuals

        public FSharpOption<IFormattableModuleReference> Formattable(Guid moduleId)
        {
            if (TryGetModule(moduleId) is FSharpOption<ModuleDefinition> o)
            {
                // Wraps the definition of a known module in a formatter. An unknown module gives
                // None.
                return FSharpOption<IFormattableModuleReference>.Some(new WorkspaceIndexHelpers.ModuleReferenceFormatter(o.Value));
            }

            return null;
        }

        public IFormattableObjectReference Formattable(QualifiableObjectReference qualifiableObjectRef, FSharpOption<bool> precise = null)
        {
            // Each of these values is deferred, so the module, node, name and id are not resolved
            // until the formatter reads them.
            var lazyModuleOption = LazyExtensions.Create<FSharpValueOption<IFormattableModuleReference>>(new WorkspaceIndexHelpers.ModuleReferenceResolver(this, qualifiableObjectRef));

            var lazyNode = LazyExtensions.Create<FSharpOption<ObjectSymbolIndexNode>>(new WorkspaceIndexHelpers.ObjectSymbolOptionThunk(this, qualifiableObjectRef));

            // The name and id resolvers are given the same lazyNode, so they share one node lookup
            // instead of each resolving the reference.
            var lazyName = LazyExtensions.Create<FSharpValueOption<string>>(new WorkspaceIndexHelpers.ObjectNameResolver(qualifiableObjectRef, precise, lazyNode));

            var lazyId = LazyExtensions.Create<FSharpValueOption<int>>(new WorkspaceIndexHelpers.ObjectIdResolver(qualifiableObjectRef, precise, lazyNode));
            return new WorkspaceIndexHelpers.FormattableQualifiableObjectReference(qualifiableObjectRef, lazyModuleOption, lazyName, lazyId);
        }

        public IFormattableObjectReference Formattable(ObjectGraphNode node, FSharpOption<bool> precise = null)
        {
            // Only Symbolic nodes go to the symbol path. Any other node is cast to Syntactic, and
            // that cast throws InvalidCastException for any other case.
            return node switch
            {
                ObjectGraphNode.Symbolic sym => WorkspaceIndexHelpers.SymbolicNodeFormattable(this, precise, sym.item),
                _ => WorkspaceIndexHelpers.CreateFormattableObjectReference(precise, ((ObjectGraphNode.Syntactic)node).item),
            };
        }

        /// <summary>
        /// Wraps the symbol as a Symbolic graph node, so it follows the same path as
        /// Formattable(ObjectGraphNode).
        /// </summary>
        public IFormattableObjectReference Formattable(int symbol, FSharpOption<bool> precise = null)
        {
            return Formattable(ObjectGraphNode.NewSymbolic(symbol), precise);
        }

        /// <summary>
        /// Uses the default precision, null, which is None, and lets the format produce the string.
        /// </summary>
        public string Format(int symbol, ObjectReferenceFormat format)
            => format.ToString(this.Formattable(ObjectGraphNode.NewSymbolic(symbol)));
        #endregion

        /// <summary>
        /// Every table counted here must be non-null. The two graph counts enumerate the full
        /// triple sequences, so the cost grows with the size of each graph.
        /// </summary>
        public void LogStatistics()
        {
            var sb = new StringBuilder();
            sb.AppendLine("WorkspaceSymbolIndex - statistics");
            sb.AppendLine($"  objectNodes: {objectNodes.Count}");
            sb.AppendLine($"  objectSymbolsByQualifiableRef: {objectSymbolsByQualifiableRef.KeyCount}");
            sb.AppendLine($"  objectSymbolsByQualifiedRef: {objectSymbolsByQualifiedRef.KeyCount}");
            sb.AppendLine($"  moduleScopes: {moduleScopes.Count}");
            sb.AppendLine($"  dotNetTypesByName: {dotNetTypesByName.KeyCount}");
            sb.AppendLine($"  databaseFieldTriggerEvents: {databaseFieldTriggerEvents.Count}");
            sb.AppendLine($"  pageFieldTriggerEvents: {pageFieldTriggerEvents.Count}");
            sb.AppendLine($"  objectGraph: {SeqModule.Length(objectGraph.GeneralizedTriples)}");
            sb.AppendLine($"  incomingPotentialTwoStepUsages: {incomingPotentialTwoStepUsages.Count}");
            sb.AppendLine($"  lookupPageIdUsage: {lookupPageIdUsage.Count}");
            sb.AppendLine($"  objectsUsingPageRun0: {objectsUsingPageRun0.Count}");
            sb.AppendLine($"  objectsWithPotentialEnumReferences: {objectsWithPotentialEnumReferences.Count}");
            sb.AppendLine($"  modulesByGuid: {modulesByGuid.Count}");
            sb.AppendLine($"  compilationUnitsByObject: {compilationUnitsByObject.Count}");
            sb.AppendLine($"  compilationUnitsByFilePath: {compilationUnitsByFilePath.Count}");
            sb.AppendLine($"  moduleDependencyGraph: {SeqModule.Length(moduleDependencyGraph.SequentialTriples())}");
            sb.AppendLine($"  moduleTopologyMap: {moduleTopologyMap.Count}");
            sb.AppendLine($"  objectTopologyMap: {objectTopologyMap.Count}");
            sb.AppendLine($"  compilationUnitModuleRelationship: {compilationUnitModuleRelationship.Count}");
            sb.AppendLine($"  indexFileErrorByFilePath: {indexFileErrorByFilePath.Count}");
            // The report is logged as one message, with one indented line per table.
            logger.Information(sb.ToString());
        }

        /// <summary>
        /// Builds a positional tuple of counts and boxes it as object, so a consumer must read the
        /// values by position in this order. It is recomputed on each read, and that includes
        /// enumerating the compilation unit files through the workspace agent.
        /// </summary>
        public object Statistics => (
            indexFileErrorByFilePath.Count,
            SeqModule.Length(IWorkspaceAgentExtensions.EnumerateCompilationUnitFiles(Workspace)),
            compilationUnitModuleRelationship.Count,
            compilationUnitsByFilePath.Count,
            compilationUnitsByObject.Count,
            databaseFieldTriggerEvents.Count,
            dotNetTypesByName.KeyCount,
            incomingPotentialTwoStepUsages.Count,
            indexFileErrorByFilePath.Count,
            lookupPageIdUsage.Count,
            modulesByGuid.Count,
            SeqModule.Length(moduleDependencyGraph.SequentialTriples()),
            moduleScopes.Count,
            moduleTopologyMap.Count,
            modulesByGuid.Count,
            namespaces.all.Count,
            objectNodes.Count,
            SeqModule.Length(objectGraph.GeneralizedTriples),
            objectNodes.Count,
            objectSymbolsByQualifiableRef.KeyCount,
            objectSymbolsByQualifiedRef.KeyCount,
            objectTopologyMap.Count,
            objectsUsingPageRun0.Count,
            objectsWithPotentialEnumReferences.Count,
            pageFieldTriggerEvents.Count
        );

        public DumpWriter CreateDumpWriter(string dumpFolder, string fileName)
        {
            // The StreamWriter creates or overwrites the file in dumpFolder. It is handed to
            // DumpWriter and is not disposed here.
            var writer = new StreamWriter(Path.Combine(dumpFolder, fileName));
            // The DumpWriter turns symbols into nodes through objectNodes[symbol], which throws
            // for a symbol the index lacks.
            return new DumpWriter(writer, FSharpFunc<int, ObjectSymbolIndexNode>.FromConverter(symbol => objectNodes[symbol]));
        }

        public FSharpAsync<Unit> DumpAsync(WorkspaceSymbolIndexDumpInfo info, IProgress<ProgressInfo> progress)
        {
            // Delay wraps the dump so that nothing runs until the returned async is started.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WorkspaceIndexHelpers.DumpSymbolIndexAsync(this, info, progress));
        }

        /// <summary>
        /// An explicit interface implementation, reachable only through IObjectSymbolizerContext.
        /// It is the candidate source ObjectSymbolizer receives when this index passes itself as
        /// the context.
        /// </summary>
        IEnumerable<int> IObjectSymbolizerContext.CandidateSymbols(ObjectReference referredObject)
        {
            // Candidates are looked up with no module: every object of that type and name in any
            // module is returned, and the symbolizer narrows the list by scope. A C/AL index holds
            // no module objects and gives none.
            return objectSymbolsByQualifiableRef?.GetValues(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, referredObject)) ?? System.Array.Empty<int>();
        }

        bool IObjectSymbolizerContext.IsObjectInKnownScope(Guid referrerModuleId, int candidateObject)
        {
            // Forwards to the public method, so a module with no scope rules out every candidate.
            return IsObjectInKnownScope(referrerModuleId, candidateObject);
        }

        /// <summary>
        /// Forwards to the class's own ModuleId, so the symbolizer sees the same module data as the
        /// public members do.
        /// </summary>
        Guid IObjectSymbolizerContext.ModuleId(int symbol) => ModuleId(symbol);
        /// <summary>
        /// Forwards to TryNamespace. An object with no namespace reaches the symbolizer as None.
        /// </summary>
        FSharpOption<QualifiedName> IObjectSymbolizerContext.Namespace(int symbol) => TryNamespace(symbol);
        /// <summary>
        /// Forwards to Usings, the same source TryDotNetType uses for a referrer.
        /// </summary>
        FSharpList<QualifiedName> IObjectSymbolizerContext.Usings(int symbol) => Usings(symbol);
        /// <summary>
        /// Forwards to TryObsoleteState for the candidate symbol.
        /// </summary>
        FSharpOption<ObsoleteState> IObjectSymbolizerContext.TryObsoleteState(int symbol) => TryObsoleteState(symbol);
        /// <summary>
        /// Forwards to TryCodeunitSubtype for the candidate symbol.
        /// </summary>
        FSharpOption<CodeunitSubtype> IObjectSymbolizerContext.TryCodeunitSubtype(int symbol) => TryCodeunitSubtype(symbol);
    }
}
