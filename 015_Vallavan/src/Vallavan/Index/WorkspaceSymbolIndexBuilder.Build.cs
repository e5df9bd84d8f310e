/*
 * Builds a WorkspaceSymbolIndex in two stages. IndexWorkspaceFileAsync is called once per
 * workspace file: module files register a module and its dependency edges, and each parsed object
 * of a compilation unit becomes an ObjectSymbolIndexNode whose symbol is its position in
 * objectNodes, with reference lookups and its still-unresolved syntactic dependencies. ToImmutable
 * then runs four phases in a fixed order (module topology, module scopes, object usages, object
 * topology), each needing the results of the earlier ones, and Freeze copies the collected state
 * into frozen collections on a new index. Both entry points run inside mutationScope and call
 * assertMutable, and ToImmutable clears isMutable at its end, so every file has to be added before
 * the index is built.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using GraphTraversal;
using Vallavan.Basis;
using Vallavan.Basis.Graph;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Workspace;
using IntrinsicFunctions = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;

namespace Vallavan.Index
{
    public sealed partial class WorkspaceSymbolIndexBuilder
    {
        /// <summary>
        /// Every collection starts empty. File paths use the default FilePath comparer, object
        /// references use ObjectReferenceEqualityComparer, and .NET type names and potential enum
        /// reference names are compared ignoring case.
        /// </summary>
        public WorkspaceSymbolIndexBuilder(WorkspaceSymbolIndexBuilderOptions options)
        {
            this.options = options;
            this.descriptor = "WorkspaceSymbolIndexBuilder";
            this.logger = options.Logger;
            // Both entry points hold this scope for their whole body, so indexing a file and
            // building the index never run at the same time.
            this.mutationScope = new NonInterleavingScope { scopeName = this.descriptor, gate = new System.Threading.Lock() };
            this.isMutable = true;
            this.filePathEqComparer = EqualityComparer<FilePath>.Default;
            this.resolutionCompletions = new HashSet<WorkspaceSymbolIndexResolutionPhase>();
            this.objectNodes = new List<ObjectSymbolIndexNode>();
            this.compilationUnitModuleRelationship = new Dictionary<FilePath, Guid>(this.filePathEqComparer);
            this.compilationUnitsByFilePath = new Dictionary<FilePath, CompilationUnitInfo>(this.filePathEqComparer);
            this.indexFileErrorByFilePath = new Dictionary<FilePath, Exception>(this.filePathEqComparer);
            this.modulesByGuid = new Dictionary<Guid, ModuleDefinition>();
            // Filled by ComputeObjectTopology: object symbol to its position in the usage order.
            this.objectTopologyMap = new Dictionary<int, int>();
            var moduleEdges = new Dictionary<Guid, Dictionary<DependsOn, HashSet<Guid>>>();
            // Module edges carry a DependsOn label; every link this builder adds uses
            // DependsOn.Empty.
            this.moduleDependencyGraph = new MutableDirectedLabeledGraph<Guid, DependsOn>(EqualityComparer<DependsOn>.Default, EqualityComparer<Guid>.Default,
                EqualityComparer<Triple<Guid, DependsOn>>.Default, moduleEdges, new Dictionary<Guid, Dictionary<DependsOn, HashSet<Guid>>>());
            IEqualityComparer<ObjectReference> orefEq = ObjectReferenceEqualityComparer.Instance;
            // An object is stored here twice per reference, once with its module and once with no
            // module, so a module-free lookup collects same-named objects of every module.
            this.objectNodesByQualifiableRef = MultiMap<QualifiableObjectReference, int>.New(new QualifiableObjectReferenceEqualityComparer { objectRefEqComparer = orefEq });
            this.objectNodesByQualifiedRef = MultiMap<QualifiedObjectReference, int>.New(new QualifiedObjectReferenceEqualityComparer(orefEq));
            // Multi-map keyed by type name ignoring case, so .NET types of the same name from
            // several objects are all kept.
            this.dotNetTypesByName = MultiMap<string, DotNetTypeIndexNode<SymbolContext>>.New(StringComparer.OrdinalIgnoreCase);
            this.objectNameByTranslationHash = new Dictionary<string, string>();
            this.moduleScopes = new Dictionary<Guid, ModuleSymbolIndexBuilder>();
            this.namespaces = new NamespaceSymbolIndexBuilder();
            // Each object's syntactic dependencies, kept from IndexObject until the ObjectUsages
            // phase, which needs every module scope before it can resolve them.
            this.ambiguousObjectDependencyResultsTemp = new Dictionary<int, ImmutableArray<ObjectDependencyResult>>();
            // The format callback calls back into this builder's Formattable, so nodes are
            // formatted with what the builder knows at the moment they are printed.
            this.objectGraphBuilder = new ObjectDependencyGraphBuilder(
                new ObjectDependencyGraphBuilderOptions(ObjectGraphNodeEqualityComparer.Instance, orefEq,
                    FuncConvert.FromFunc<Tuple<ObjectGraphNode, FSharpOption<bool>>, IFormattableObjectReference>(t => this.Formattable(t.Item1, t.Item2))),
                new Dictionary<int, Dictionary<ObjectDependencyType, HashSet<ObjectGraphNode>>>());
            this.compilationUnitsByObject = new Dictionary<int, CompilationUnitInfo>();
            this.moduleTopologyMap = new Dictionary<Guid, int>();
            this.incomingPotentialTwoStepUsages = new Dictionary<int, HashSet<int>>();
            this.lookupPageIdUsage = new Dictionary<int, HashSet<int>>();
            this.objectsUsingPageRun0 = new HashSet<int>();
            this.databaseFieldTriggerEvents = new Dictionary<int, FSharpList<FieldDependency>>();
            this.pageFieldTriggerEvents = new Dictionary<int, FSharpList<FieldDependency>>();
            this.objectsWithPotentialEnumReferences = new Dictionary<string, HashSet<int>>(StringComparer.OrdinalIgnoreCase);
            // Set last; both entry points refuse to run while it is below 1.
            this.initializationState = 1;
        }

        /// <summary>
        /// Module files register the module and its dependency edges; compilation unit files index
        /// every parsed object they hold. A unit that failed to parse is recorded as an error.
        /// </summary>
        internal Task IndexWorkspaceFileAsync(WorkspaceFile file)
        {
            // Raises the F# initialization failure if the builder is used before its constructor
            // completed.
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            using (this.mutationScope.Start())
            {
                this.assertMutable();
                // Counts every call, failed or not; failAddWorkspaceFileCount counts only the
                // failures.
                this.tryAddWorkspaceFileCount++;
                if (file is WorkspaceFile.ModuleFile mf)
                {
                    FSharpResult<ModuleDefinition, Exception> module = mf.Item.Module;
                    // A module that failed to load is only recorded as an error under its path,
                    // replacing any earlier error there; no module, scope or edge is added.
                    if (module.IsError)
                    {
                        this.failAddWorkspaceFileCount++;
                        this.indexFileErrorByFilePath[mf.Item.Filestamp.Path] = module.ErrorValue;
                        return Task.CompletedTask;
                    }
                    ModuleDefinition def = module.ResultValue;
                    // A second file with the same module id replaces the definition, but an
                    // existing scope keeps the definition it was created with.
                    this.modulesByGuid[def.Id] = def;
                    if (!this.moduleScopes.ContainsKey(def.Id)) this.moduleScopes[def.Id] = new ModuleSymbolIndexBuilder(def);
                    // Edges point from the module to each module it depends on; ToImmutable sorts
                    // over them.
                    foreach (ModuleDependency dep in def.Dependencies)
                        this.moduleDependencyGraph.link(def.Id, DependsOn.Empty, dep.Id);
                }
                else if (file is WorkspaceFile.CompilationUnitFile cf)
                {
                    CompilationUnitFile unitFile = cf.Item;
                    FilePath path = unitFile.Filestamp.Path;
                    // A unit that failed to parse stores its error and indexes nothing.
                    if (unitFile.CompilationUnit.IsError)
                    {
                        this.failAddWorkspaceFileCount++;
                        this.indexFileErrorByFilePath[path] = unitFile.CompilationUnit.ErrorValue;
                        return Task.CompletedTask;
                    }
                    CompilationUnitInfo info = unitFile.CompilationUnit.ResultValue;
                    // Indexing the same path again replaces the unit info and module, while the
                    // object nodes added by the earlier call stay in objectNodes.
                    this.compilationUnitsByFilePath[path] = info;
                    this.compilationUnitModuleRelationship[path] = unitFile.ModuleId;
                    foreach (AlObjectInfo objectInfo in info.ALObjects)
                    {
                        // Entries without a parsed object get no symbol and appear nowhere in the
                        // index.
                        if (objectInfo.ALObject == null) continue;
                        this.IndexObject(unitFile.ModuleId, path, info, objectInfo);
                    }
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The symbol is the count of nodes before this one, so symbols run 0, 1, 2 … in indexing
        /// order and objectNodes[symbol] is this node; ResolveUsages and ComputeObjectTopology
        /// index the list that way.
        /// </summary>
        private void IndexObject(Guid moduleId, FilePath path, CompilationUnitInfo info, AlObjectInfo objectInfo)
        {
            AlObject alObject = objectInfo.ALObject.Value;
            ObjectReference nameRef = alObject.NameReference;
            FSharpOption<ObjectReference> idRef = alObject.IdReference;
            int symbol = this.objectNodes.Count;
            var qualifiedRef = new QualifiedObjectReference(moduleId, nameRef);
            // The predicate accepts every container level, so members at all levels are indexed.
            ObjectSymbolIndexResult result = ObjectSymbolIndexer.Index(new ObjectSymbolIndexOptions(alObject, SymbolContext.NewObject(qualifiedRef),
                FuncConvert.FromFunc<ContainerLevel, bool>(_ => true)));

            var data = ObjectSymbolIndexNodeBuilderData.StartEmpty();
            var procedures = ImmutableArray.CreateBuilder<ProcedureIndexNode<SymbolContext>>();
            var pageControls = ImmutableArray.CreateBuilder<PageControlIndexNode<SymbolContext>>();
            var pageActions = ImmutableArray.CreateBuilder<PageActionIndexNode<SymbolContext>>();
            var views = ImmutableArray.CreateBuilder<PageViewIndexNode<SymbolContext>>();
            // Most members go into maps keyed by identifier name through indexer assignment, so a
            // later member of the same name replaces an earlier one; procedures, page controls,
            // actions and views also keep their result order in arrays.
            foreach (ObjectIndexSearchResult<SymbolContext> r in result.IndexNodes)
            {
                switch (r)
                {
                    case ObjectIndexSearchResult<SymbolContext>.ProcedureIndex p: procedures.Add(p.Item); data.ProcedureMap.Add(NameOf(p.Item), p.Item); break;
                    case ObjectIndexSearchResult<SymbolContext>.PropertyIndex p: data.PropertyMap[NameOf(p.Item)] = p.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.TriggerIndex t: data.TriggerMap[NameOf(t.Item)] = t.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.FieldIndex f:
                        data.FieldMap[NameOf(f.Item)] = f.Item;
                        data.FieldsByIndex[f.Item.index] = f.Item;
                        // Fields are also kept by their numeric index; FirstFieldNode is set only
                        // for the first field in result order.
                        if (data.FirstFieldNode == null) data.FirstFieldNode = FSharpOption<FieldIndexNode<SymbolContext>>.Some(f.Item);
                        break;
                    case ObjectIndexSearchResult<SymbolContext>.FieldModificationIndex f: data.FieldModificationMap[NameOf(f.Item)] = f.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.KeyIndex k:
                        data.KeyMap[NameOf(k.Item)] = k.Item;
                        if (data.FirstKeyNode == null) data.FirstKeyNode = FSharpOption<KeyIndexNode<SymbolContext>>.Some(k.Item);
                        break;
                    case ObjectIndexSearchResult<SymbolContext>.FieldGroupIndex g: data.FieldGroupMap[NameOf(g.Item)] = g.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.EnumValueIndex e: data.EnumValueMap[NameOf(e.Item)] = e.Item; break;
                    // .NET types are also added to the workspace-wide dotNetTypesByName.
                    case ObjectIndexSearchResult<SymbolContext>.DotNetTypeIndex d: data.DotNetTypeMap[NameOf(d.Item)] = d.Item; this.AddDotNetType(d.Item); break;
                    case ObjectIndexSearchResult<SymbolContext>.PageControlIndex c: pageControls.Add(c.Item); data.PageControlsByName.Add(NameOf(c.Item), c.Item); break;
                    case ObjectIndexSearchResult<SymbolContext>.PageActionIndex a: pageActions.Add(a.Item); data.PageActionsByName.Add(NameOf(a.Item), a.Item); break;
                    case ObjectIndexSearchResult<SymbolContext>.PageViewIndex v: views.Add(v.Item); data.PageViewsByName.Add(NameOf(v.Item), v.Item); break;
                    case ObjectIndexSearchResult<SymbolContext>.PageControlChangeIndex c: data.ControlChanges.Add(c.Item); break;
                    case ObjectIndexSearchResult<SymbolContext>.PageActionChangeIndex a: data.ActionChanges.Add(a.Item); break;
                    case ObjectIndexSearchResult<SymbolContext>.PageViewChangeIndex v: data.ViewChanges.Add(v.Item); break;
                    case ObjectIndexSearchResult<SymbolContext>.ReportDataItemIndex d: data.ReportDataItemMap[NameOf(d.Item)] = d.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.ReportColumnIndex c: data.ReportColumnMap[NameOf(c.Item)] = c.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.QueryDataItemIndex q: IndexSearchHelpers.IndexDataItem(data, q.Item); break;
                    // An object has one request page slot; a later one replaces an earlier one.
                    case ObjectIndexSearchResult<SymbolContext>.RequestPageIndex q: data.RequestPageNode = FSharpOption<RequestPageIndexNode<SymbolContext>>.Some(q.Item); break;
                    case ObjectIndexSearchResult<SymbolContext>.XmlPortTableElementIndex x: data.XmlPortTableElementMap[NameOf(x.Item)] = x.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.XmlPortTextElementIndex x: data.XmlPortTextElementMap[NameOf(x.Item)] = x.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.XmlPortTextAttributeIndex x: data.XmlPortTextAttributeMap[NameOf(x.Item)] = x.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.XmlPortFieldElementIndex x: data.XmlPortFieldElementMap[NameOf(x.Item)] = x.Item; break;
                    case ObjectIndexSearchResult<SymbolContext>.XmlPortFieldAttributeIndex x: data.XmlPortFieldAttributeMap[NameOf(x.Item)] = x.Item; break;
                }
            }

            FSharpValueOption<QualifiedName> qname = nameRef.Reference.TryQualifiedName();
            // Display name: the last identifier of a qualified name (identifiers A then B gives
            // "B"); a reference with no qualified name uses its text.
            string name = qname.IsSome && qname.Value.Identifiers.Length > 0 ? qname.Value.Identifiers[qname.Value.Identifiers.Length - 1].Name : nameRef.Reference.ToString();
            // An id exists only when the id reference holds an IdReference; one holding 7 gives
            // ValueSome 7, any other kind gives ValueNone.
            FSharpValueOption<int> id = idRef != null && idRef.Value.Reference is Reference.IdReference ir ? FSharpValueOption<int>.NewValueSome(ir.Item) : FSharpValueOption<int>.ValueNone;
            var nodeOptions = new ObjectSymbolIndexNodeOptions(moduleId, nameRef, name, id, BaseObjectOf(alObject), path, false, null);
            var node = new ObjectSymbolIndexNode(result.UsesDotNetType, symbol, nodeOptions, data.ToFrozen(),
                procedures.ToImmutable(), pageControls.ToImmutable(), pageActions.ToImmutable(), views.ToImmutable());
            // Added at position symbol, matching the count read at the start of this method.
            this.objectNodes.Add(node);
            this.compilationUnitsByObject[symbol] = info;

            // The name reference and, if any, the id reference are each registered under three
            // keys, so an object with both has six entries.
            foreach (ObjectReference oref in idRef == null ? new[] { nameRef } : new[] { nameRef, idRef.Value })
            {
                this.objectNodesByQualifiableRef.Add(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(moduleId), oref), symbol);
                this.objectNodesByQualifiableRef.Add(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, oref), symbol);
                this.objectNodesByQualifiedRef.Add(new QualifiedObjectReference(moduleId, oref), symbol);
            }

            // Dependencies are only collected syntactically here; they cannot be resolved until
            // every module and object is known.
            var dependencies = new List<ObjectDependencyResult>();
            ObjectDependencyIndexer.BuildResults(alObject, dependencies);
            this.ambiguousObjectDependencyResultsTemp[symbol] = dependencies.ToImmutableArray();

            // Raised after the object is fully registered, with its info and module id.
            if (this.options.OnObject != null) this.options.OnObject.Value.Trigger(Tuple.Create(objectInfo, moduleId));
        }

        private static string NameOf<c>(IDeclarationIndexNode<c> node) => node.Identifier.Name;

        /// <summary>The object an extension or customization extends; None for any other object.</summary>
        private static FSharpOption<ObjectReference> BaseObjectOf(AlObject o)
        {
            // The base reference sits in the second tuple item for page customizations and profile
            // extensions, and in the third for the other extension kinds.
            ObjectReference b = o switch
            {
                AlObject.TableExtension x => x.Item3,
                AlObject.PageExtension x => x.Item3,
                AlObject.PageCustomization x => x.Item2,
                AlObject.ReportExtension x => x.Item3,
                AlObject.EnumExtension x => x.Item3,
                AlObject.ProfileExtension x => x.Item2,
                AlObject.PermissionSetExtension x => x.Item3,
                _ => null,
            };
            return b == null ? null : FSharpOption<ObjectReference>.Some(b);
        }

        /// <summary>
        /// Runs the resolution phases in order, reporting each before it starts, then freezes the
        /// builder into a WorkspaceSymbolIndex. The builder cannot be changed afterwards.
        /// </summary>
        public WorkspaceSymbolIndex ToImmutable(IProgress<WorkspaceSymbolIndexResolutionPhase> progress)
        {
            // Same initialization guard as IndexWorkspaceFileAsync.
            if (this.initializationState < 1) IntrinsicFunctions.FailInit();
            using (this.mutationScope.Start())
            {
                this.assertMutable();

                // Module topology: dependencies come before their dependents.
                progress.Report(WorkspaceSymbolIndexResolutionPhase.ModuleTopology);
                // Sorts only the registered modules, with Guid order as the comparer;
                // moduleTopologyMap then gives each module its position, e.g. the order [X, Y]
                // gives X 0 and Y 1.
                ImmutableArray<Guid> moduleOrder = this.moduleDependencyGraph.TopologicalSort(this.modulesByGuid.Keys, Comparer<Guid>.Default);
                for (int i = 0; i < moduleOrder.Length; i++) this.moduleTopologyMap[moduleOrder[i]] = i;
                this.resolutionCompletions.Add(WorkspaceSymbolIndexResolutionPhase.ModuleTopology);

                // Module scopes: a module sees its own objects and those of every module it depends on.
                progress.Report(WorkspaceSymbolIndexResolutionPhase.ModuleScopes);
                // Objects whose module was never registered get no scope here, so ResolveUsages
                // leaves their dependencies syntactic.
                foreach (ObjectSymbolIndexNode node in this.objectNodes)
                {
                    if (!this.moduleScopes.ContainsKey(node.options.moduleId) && this.modulesByGuid.TryGetValue(node.options.moduleId, out var def))
                        this.moduleScopes[node.options.moduleId] = new ModuleSymbolIndexBuilder(def);
                }
                // Groups nodes by module so each scope can pull the objects of every visible
                // module.
                var objectsByModule = this.objectNodes.ToLookup(n => n.options.moduleId);
                foreach (KeyValuePair<Guid, ModuleSymbolIndexBuilder> scope in this.moduleScopes)
                {
                    // dependsOnModules gets the set ModuleDependencies returns for this module.
                    scope.Value.dependsOnModules.UnionWith(this.ModuleDependencies(scope.Key));
                    // The module's own id is appended and Distinct drops a repeat, so a module
                    // listed among its own dependencies is scanned once.
                    foreach (Guid visible in scope.Value.dependsOnModules.Append(scope.Key).Distinct())
                        foreach (ObjectSymbolIndexNode node in objectsByModule[visible])
                        {
                            // Keys are the name reference and, if present, the id reference; when
                            // two visible modules both have an object of one name, both stay under
                            // that key and ResolveUsages will not pick either.
                            scope.Value.inScopeObjects.Add(node.options.nameRef, node);
                            scope.Value.inScopeNamespaces.objects.Add(node.Symbol);
                            if (node.IdReference.IsSome) scope.Value.inScopeObjects.Add(node.IdReference.Value, node);
                        }
                }
                this.resolutionCompletions.Add(WorkspaceSymbolIndexResolutionPhase.ModuleScopes);

                // Object usages: each syntactic dependency is resolved in the scope of the source's module.
                progress.Report(WorkspaceSymbolIndexResolutionPhase.ObjectUsages);
                // Every object with collected dependencies is resolved against its own module's
                // scope; the temporary results are then cleared and are not copied into the index.
                foreach (KeyValuePair<int, ImmutableArray<ObjectDependencyResult>> entry in this.ambiguousObjectDependencyResultsTemp)
                    this.ResolveUsages(entry.Key, entry.Value);
                this.ambiguousObjectDependencyResultsTemp.Clear();
                this.resolutionCompletions.Add(WorkspaceSymbolIndexResolutionPhase.ObjectUsages);

                // Object topology: objects an object uses come before it.
                progress.Report(WorkspaceSymbolIndexResolutionPhase.ObjectTopology);
                // Runs after ObjectUsages because it follows only the symbolic edges that phase
                // created.
                this.ComputeObjectTopology();
                this.resolutionCompletions.Add(WorkspaceSymbolIndexResolutionPhase.ObjectTopology);

                // Cleared before Freeze, so the builder is treated as finished even though its
                // collections are read while freezing.
                this.isMutable = false;
                return this.Freeze();
            }
        }

        /// <summary>
        /// Adds each of the source object's dependencies to the object graph and to the secondary
        /// usage tables. scope is null when the source's module has no scope; then no target is
        /// resolved.
        /// </summary>
        private void ResolveUsages(int source, ImmutableArray<ObjectDependencyResult> results)
        {
            ModuleSymbolIndexBuilder scope;
            this.moduleScopes.TryGetValue(this.objectNodes[source].options.moduleId, out scope);
            foreach (ObjectDependencyResult result in results)
            {
                switch (result)
                {
                    case ObjectDependencyResult.Dependency d:
                    {
                        ObjectDependency dependency = d.Item1;
                        ObjectGraphNode target = dependency.Target;
                        // A syntactic target becomes symbolic only when TryExactlyOneValue finds
                        // one object under that reference; when none or several are in scope, e.g.
                        // a table "Customer" from two dependency modules, it stays syntactic.
                        if (target is ObjectGraphNode.Syntactic syntactic && scope != null)
                        {
                            FSharpOption<ObjectSymbolIndexNode> one = ((IReadOnlyMultiMap<ObjectReference, ObjectSymbolIndexNode>)scope.inScopeObjects).TryExactlyOneValue(syntactic.item);
                            if (one != null) target = ObjectGraphNode.NewSymbolic(one.Value.symbol);
                        }
                        // The edge is added whether or not the target was resolved, so unresolved
                        // usages remain in the graph as syntactic nodes.
                        this.objectGraphBuilder.connect(source, dependency.usageType, target);
                        var resolved = new FSharpRef<ObjectDependency>(new ObjectDependency(target, dependency.member, dependency.usageType));
                        // The usage is registered with the resolved target, not the original
                        // syntactic one.
                        ObjectSymbolHelpers.RegisterIncomingUsage(this, source, resolved, null);
                        break;
                    }
                    // The relation is turned into a Dependency and passed back through this method
                    // so it gets the same scope resolution. E.g. "Customer.No." has qualifiers, so
                    // the target is table Customer and the member "No."; "Customer" alone gives
                    // table Customer with no member. An empty relation matches no case and is
                    // dropped.
                    case ObjectDependencyResult.TableRelation r when r.tableOrField.Length > 0:
                        // Table or Table.Field: a dependency on the related table, with the field as its member (as the C/AL index records it).
                        ResolveUsages(source, ImmutableArray.Create(ObjectDependencyResult.NewDependency(new ObjectDependency(
                            ObjectGraphNode.NewSyntactic(new ObjectReference(ObjectType.Table, Reference.NewNameReference(r.tableOrField.HasQualifiers ? r.tableOrField.Qualifiers : r.tableOrField))),
                            r.tableOrField.HasQualifiers ? FSharpValueOption<string>.NewValueSome(r.tableOrField.UnqualifiedId.Name) : FSharpValueOption<string>.ValueNone,
                            ObjectDependencyType.TableRelationProperty), FSharpValueOption<string>.ValueNone)));
                        break;
                    case ObjectDependencyResult.PotentialEnumReference e:
                    {
                        // Keyed by the referenced name ignoring case; each name collects the set
                        // of source symbols.
                        if (!this.objectsWithPotentialEnumReferences.TryGetValue(e.Item, out var users))
                            this.objectsWithPotentialEnumReferences[e.Item] = users = new HashSet<int>();
                        users.Add(source);
                        break;
                    }
                    case ObjectDependencyResult.ObjectsUsingPageRun0:
                        // A set, so a source with several such results appears once.
                        this.objectsUsingPageRun0.Add(source);
                        break;
                }
            }
        }

        /// <summary>
        /// Depth-first post-order over symbolic edges: an object gets its number only after every
        /// object it uses has one. E.g. A uses B and B uses C, visited from A, gives C 0, B 1, A 2.
        /// The false mark means in progress; reaching it again through a cycle returns at once, so
        /// cycles end, and their members are numbered in visit order.
        /// </summary>
        private void ComputeObjectTopology()
        {
            var state = new Dictionary<int, bool>();
            int order = 0;
            void Visit(int symbol)
            {
                if (state.ContainsKey(symbol)) return;
                state[symbol] = false;
                // Syntactic targets are skipped; only resolved objects take part in the order.
                if (this.objectGraphBuilder.usings.TryGetValue(symbol, out var byType))
                    foreach (HashSet<ObjectGraphNode> targets in byType.Values)
                        foreach (ObjectGraphNode target in targets)
                            if (target is ObjectGraphNode.Symbolic s) Visit(s.item);
                state[symbol] = true;
                this.objectTopologyMap[symbol] = order++;
            }
            // Starting from every symbol in order numbers each object once, so the numbers run 0
            // to n−1, and objects with no usage link between them keep their indexing order.
            for (int i = 0; i < this.objectNodes.Count; i++) Visit(i);
        }

        /// <summary>
        /// Builds the object graph from the collected edges and copies the builder's collections
        /// into a new index.
        /// </summary>
        private WorkspaceSymbolIndex Freeze()
        {
            // Forward edges frozen per source and usage type, with sets using the graph node
            // comparer.
            var usings = this.objectGraphBuilder.usings.ToFrozenDictionary(kv => kv.Key,
                kv => kv.Value.ToFrozenDictionary(t => t.Key, t => t.Value.ToFrozenSet(ObjectGraphNodeEqualityComparer.Instance)));
            // Reverse map and flat triple list in one pass: if source 3 uses target T with type X,
            // triples gets (3, X, T) and reverse[T][X] gets 3.
            var reverse = new Dictionary<ObjectGraphNode, Dictionary<ObjectDependencyType, HashSet<int>>>(ObjectGraphNodeEqualityComparer.Instance);
            var triples = new List<ObjectGraphTriple>();
            foreach (var source in this.objectGraphBuilder.usings)
                foreach (var byType in source.Value)
                    foreach (ObjectGraphNode target in byType.Value)
                    {
                        triples.Add(new ObjectGraphTriple(source.Key, byType.Key, target));
                        if (!reverse.TryGetValue(target, out var types)) reverse[target] = types = new Dictionary<ObjectDependencyType, HashSet<int>>();
                        if (!types.TryGetValue(byType.Key, out var sources)) types[byType.Key] = sources = new HashSet<int>();
                        sources.Add(source.Key);
                    }
            // Reverse keys use the graph node comparer, so a syntactic and a symbolic node are
            // different keys.
            var usages = reverse.ToFrozenDictionary(kv => kv.Key, kv => kv.Value.ToFrozenDictionary(t => t.Key, t => t.Value.ToFrozenSet()), ObjectGraphNodeEqualityComparer.Instance);
            ObjectDependencyGraphBuilderOptions graphOptions = this.objectGraphBuilder.options;
            var objectGraph = new ObjectDependencyGraph(
                new ObjectDependencyGraphOptions(usings, usages, graphOptions.objectReferenceEqualityComparer, graphOptions.nodeEqualityComparer, graphOptions.formatNode),
                ObjectGraphUsingEqualityComparer.New(FSharpOption<IEqualityComparer<ObjectGraphNode>>.Some(graphOptions.nodeEqualityComparer)),
                ObjectGraphUsageEqualityComparer.instance, usings, usages, triples);

            // Index fields are set one by one here and then bundled into options below.
            var index = new WorkspaceSymbolIndex(true);
            index.logger = this.logger;
            // Errors on this index format objects in the Full format.
            index.errObjectFmt = ObjectReferenceFormat.Full;
            index.compilationUnitsByFilePath = this.compilationUnitsByFilePath.ToFrozenDictionary(this.filePathEqComparer);
            index.compilationUnitsByObject = this.compilationUnitsByObject.ToFrozenDictionary();
            index.compilationUnitModuleRelationship = this.compilationUnitModuleRelationship.ToFrozenDictionary(this.filePathEqComparer);
            index.namespaces = this.namespaces.ToImmutable();
            index.moduleScopes = this.moduleScopes.ToFrozenDictionary(kv => kv.Key, kv => kv.Value.ToImmutable());
            index.modulesByGuid = this.modulesByGuid.ToFrozenDictionary();
            index.moduleTopologyMap = this.moduleTopologyMap.ToFrozenDictionary();
            index.moduleDependencyGraph = this.moduleDependencyGraph;
            // Every registered module is listed for this keyword resolution.
            index.thisKeywordResolutionModules = this.modulesByGuid.Keys.ToFrozenSet();
            // Modules whose features do not include "NoImplicitWith", compared ignoring case,
            // resolve implicit with.
            index.implicitWithResolutionModules = this.modulesByGuid.Values
                .Where(m => !m.Features.Any(f => string.Equals(f, "NoImplicitWith", StringComparison.OrdinalIgnoreCase))).Select(m => m.Id).ToFrozenSet();
            // Keyed by each node's symbol, which is also its list position.
            index.objectNodes = this.objectNodes.ToFrozenDictionary(n => n.symbol);
            index.objectSymbolsByQualifiableRef = this.objectNodesByQualifiableRef;
            index.objectSymbolsByQualifiedRef = this.objectNodesByQualifiedRef;
            index.objectGraph = objectGraph;
            index.objectTopologyMap = this.objectTopologyMap.ToFrozenDictionary();
            index.dotNetTypesByName = this.dotNetTypesByName;
            index.databaseFieldTriggerEvents = this.databaseFieldTriggerEvents.ToFrozenDictionary();
            index.pageFieldTriggerEvents = this.pageFieldTriggerEvents.ToFrozenDictionary();
            index.incomingPotentialTwoStepUsages = this.incomingPotentialTwoStepUsages.ToFrozenDictionary(kv => kv.Key, kv => kv.Value.ToFrozenSet());
            index.lookupPageIdUsage = this.lookupPageIdUsage.ToFrozenDictionary(kv => kv.Key, kv => kv.Value.ToFrozenSet());
            index.objectsUsingPageRun0 = this.objectsUsingPageRun0.ToFrozenSet();
            index.objectsWithPotentialEnumReferences = this.objectsWithPotentialEnumReferences.ToFrozenDictionary(kv => kv.Key, kv => kv.Value.ToFrozenSet(), StringComparer.OrdinalIgnoreCase);
            index.indexFileErrorByFilePath = this.indexFileErrorByFilePath.ToFrozenDictionary(this.filePathEqComparer);
            index.objectNameByTranslationHash = this.objectNameByTranslationHash.ToFrozenDictionary();
            // Built from the index fields just assigned, so they must be set first; options and
            // fields then refer to the same collections.
            index.options = new WorkspaceSymbolIndexOptions(this.options.Workspace,
                new WorkspaceSymbolIndexData(index.compilationUnitsByFilePath, index.compilationUnitsByObject, index.compilationUnitModuleRelationship, index.moduleScopes,
                    index.modulesByGuid, index.moduleTopologyMap, index.moduleDependencyGraph, index.namespaces, index.objectNodes, index.objectSymbolsByQualifiableRef,
                    index.objectSymbolsByQualifiedRef, index.objectGraph, index.objectTopologyMap, index.dotNetTypesByName, index.databaseFieldTriggerEvents,
                    index.pageFieldTriggerEvents, index.incomingPotentialTwoStepUsages, index.lookupPageIdUsage, index.objectsUsingPageRun0,
                    index.objectsWithPotentialEnumReferences, index.indexFileErrorByFilePath, index.objectNameByTranslationHash),
                this.logger);
            return index;
        }
    }
}
