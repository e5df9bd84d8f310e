/*
 * Resolves qualified names to object symbols through ObjectSymbolizer, records which objects reach
 * a target through direct usages, and builds lazily formatted references to objects and modules
 * for a WorkspaceSymbolIndexBuilder. Resolution queries go through
 * WorkspaceObjectSymbolizerContext, which answers from the builder's node table,
 * qualifiable-reference multimap, module scopes and compilation units. Formatting has two paths:
 * CreateFormattableReference for an indexed symbol, which draws on its node and module, and
 * WrapObjectReference for a bare ObjectReference. Both paths defer name text to GetObjectName
 * through thunks held in Lazy values. The remaining small classes wrap single-field projections,
 * comparisons and predicates as FSharpFunc objects or static Invoke methods.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace GraphTraversal {
    internal static partial class ObjectSymbolHelpers {
        /// <summary>
        /// Resolves qname as a name reference of type Codeunit, as seen from sourceObjectSymbol,
        /// and returns the symbol index when the symbolizer finds one.
        /// </summary>
        internal static FSharpValueOption<int> TryResolveSymbolByName(IObjectSymbolizerContext symbolizerInput, int sourceObjectSymbol, QualifiedName qname) => ObjectSymbolizer.TryObjectSymbol(symbolizerInput, sourceObjectSymbol, new ObjectReference(ObjectType.Codeunit, Reference.NewNameReference(qname)));

        /// <summary>
        /// Same as TryResolveSymbolByName but builds the reference with ObjectType.Report, so only
        /// the object type differs between the two lookups.
        /// </summary>
        internal static FSharpValueOption<int> TryResolveSymbolByAlternateName(IObjectSymbolizerContext symbolizerInput, int sourceObjectSymbol, QualifiedName qname) => ObjectSymbolizer.TryObjectSymbol(symbolizerInput, sourceObjectSymbol, new ObjectReference(ObjectType.Report, Reference.NewNameReference(qname)));

        /// <summary>
        /// Finds the shortest leading part of fullName, starting at length identifiers, that
        /// resolves as a Report reference. For A.B.C with length 1 it tries "A", then "A.B", then
        /// "A.B.C", and on the fourth pass length 4 exceeds the 3 identifiers and it returns
        /// ValueNone.
        /// </summary>
        internal static FSharpValueOption<int> TryResolvePrefixSymbol(IObjectSymbolizerContext symbolizerInput, int sourceObjectSymbol, QualifiedName fullName, int length) {
            while (true) {
                // The guard is checked on every pass, but length only grows inside the loop, so
                // only the caller's first value can trip it.
                if (length < 1) {
                    throw new global::System.Exception("Call with length >= 1, please");
                }

                int x = length;
                // This bound is the loop's only exit besides a hit, so a name that never resolves
                // ends here instead of slicing past the identifiers.
                if (x > fullName.Identifiers.Length) {
                    return FSharpValueOption<int>.ValueNone;
                }

                // Slice(0, length) keeps the first length identifiers, giving the candidate prefix
                // for this pass.
                var thisQualifier = new QualifiedName(fullName.Identifiers.Slice(0, length));
                var result = TryResolveSymbolByAlternateName(symbolizerInput, sourceObjectSymbol, thisQualifier);

                if (result.IsNone) {
                    length += 1;
                }
                else {
                    return result;
                }
            }
        }

        /// <summary>
        /// Records sourceObjectSymbol as an incoming user of the dependency's target, so
        /// incomingPotentialTwoStepUsages maps each target symbol to the set of symbols that use it
        /// directly.
        /// </summary>
        internal static void RegisterIncomingUsage(WorkspaceSymbolIndexBuilder @this, int sourceObjectSymbol, FSharpRef<ObjectDependency> directUsage, Unit unitVar0) {
            switch (directUsage.contents.target) {
                // Syntactic targets have no symbol index to key on, so they are not recorded.
                case ObjectGraphNode.Syntactic syntactic: {
                    break;
                }

                case ObjectGraphNode.Symbolic symbolic: {
                    int directUsageObject = symbolic.item;
                    bool ok;
                    // A repeated source for the same target is absorbed by the HashSet, so each
                    // pair is stored once however often it is registered.
                    if (@this.incomingPotentialTwoStepUsages.ContainsKey(directUsageObject)) {
                         ok = @this.incomingPotentialTwoStepUsages[directUsageObject].Add(sourceObjectSymbol);
                    }
                    else {
                        // A target seen for the first time gets a new set with capacity for every
                        // object node, the most sources it could ever hold.
                        HashSet<int> refValue = new HashSet<int>(@this.objectNodes.Count);
                        ok = refValue.Add(sourceObjectSymbol);
                        @this.incomingPotentialTwoStepUsages.Add(directUsageObject, refValue);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Turns a qualified name into display text, giving ValueNone for an empty name or a null
        /// result.
        /// </summary>
        internal static FSharpValueOption<string> GetObjectName(FSharpOption<bool> precise, QualifiedName qname) {
            // Without this check the non-precise branch would index Identifiers at -1.
            if (qname.Identifiers.Length == 0) {
                return FSharpValueOption<string>.ValueNone;
            }

            // Non-precise means forget all qualifiers in the qualified name.
            // Precise means we want the fully qualified name all the way through.
            string result = precise switch {
                { Value: true } => qname.ToAlString(null),
                _ => qname.Identifiers[qname.Identifiers.Length - 1].Name,
            };

            return result switch {
                null => FSharpValueOption<string>.ValueNone,
                _ => FSharpValueOption<string>.NewValueSome(result),
            };
        }

        /// <summary>
        /// Builds a formattable reference for an indexed symbol. Neither the module lookup nor the
        /// name is computed here; each runs once, on the first read of Module or Name.
        /// </summary>
        internal static IFormattableObjectReference CreateFormattableReference(WorkspaceSymbolIndexBuilder @this, FSharpOption<bool> precise, int symbol) {
            // The symbol must be a valid index into objectNodes; this indexer is evaluated
            // eagerly, before any lazy work.
            ObjectSymbolIndexNode node = @this.objectNodes[symbol];
            Lazy<FSharpValueOption<IFormattableModuleReference>> moduleOpt = LazyExtensions.Create(new FormattableModuleThunk(@this, node));
            Lazy<FSharpValueOption<string>> nameOpt = LazyExtensions.Create(new QualifiedNameThunk(precise, node));

            return new SymbolObjectReference(node, moduleOpt, nameOpt);
        }

        /// <summary>
        /// Builds a formattable reference for an ObjectReference that has no index node, so no
        /// module is attached and only the name is deferred.
        /// </summary>
        internal static IFormattableObjectReference WrapObjectReference(FSharpOption<bool> precise, ObjectReference oref) {
            Lazy<FSharpValueOption<string>> nameOpt = LazyExtensions.Create(new ObjectReferenceNameThunk(precise, oref));

            return new ObjectReferenceAdapter(oref, nameOpt);
        }

        /// <summary>
        /// Projects a resolution phase to its ExecutionOrder, for use as a sort or grouping key;
        /// the shared Instance avoids allocating a new closure each time.
        /// </summary>
        internal sealed class ExecutionOrderSelector : FSharpFunc<WorkspaceSymbolIndexResolutionPhase, int> {
            internal ExecutionOrderSelector() {
            }

            public override int Invoke(WorkspaceSymbolIndexResolutionPhase x) {
                return x.ExecutionOrder;
            }

            internal static readonly ExecutionOrderSelector Instance = new ExecutionOrderSelector();
        }

        /// <summary>
        /// Adapts the builder's Formattable(node, precise) to a function taking one tuple. The
        /// builder is read through the ref cell when Invoke runs, so it sees the cell's contents at
        /// call time, not at construction.
        /// </summary>
        internal sealed class FormattableReferenceInvoker : FSharpFunc<Tuple<ObjectGraphNode, FSharpOption<bool>>, IFormattableObjectReference> {
            public FSharpRef<WorkspaceSymbolIndexBuilder> self;

            internal FormattableReferenceInvoker(FSharpRef<WorkspaceSymbolIndexBuilder> self) {
                this.self = self;
            }

            public override IFormattableObjectReference Invoke(Tuple<ObjectGraphNode, FSharpOption<bool>> tupledArg) {
                ObjectGraphNode node = tupledArg.Item1;
                FSharpOption<bool> precise = tupledArg.Item2;
                return self.contents.Formattable(node, precise);
            }
        }

        /// <summary>
        /// True for any container level that is not top level.
        /// </summary>
        internal sealed class IsNotTopLevelPredicate : FSharpFunc<ContainerLevel, bool> {
            internal IsNotTopLevelPredicate() {
            }

            public override bool Invoke(ContainerLevel containerLevel) {
                return !containerLevel.IsTopLevel;
            }

            internal static readonly IsNotTopLevelPredicate Instance = new IsNotTopLevelPredicate();
        }

        /// <summary>
        /// Tests membership in the captured phase set; the set is held by reference, so later
        /// changes to it affect later calls.
        /// </summary>
        internal sealed class PhaseSetContainsPredicate : FSharpFunc<WorkspaceSymbolIndexResolutionPhase, bool> {
            public HashSet<WorkspaceSymbolIndexResolutionPhase> phases;

            internal PhaseSetContainsPredicate(HashSet<WorkspaceSymbolIndexResolutionPhase> phases) {
                this.phases = phases;
            }

            public override bool Invoke(WorkspaceSymbolIndexResolutionPhase item) {
                return phases.Contains(item);
            }
        }

        internal static class SymbolSelector {
            internal static int Invoke(ObjectSymbolIndexNode node) {
                return node.symbol;
            }
        }

        internal static class IdentityNodeSelector {
            internal static ObjectSymbolIndexNode Invoke(ObjectSymbolIndexNode node) {
                return node;
            }
        }

        internal static class ModuleIdSelector {
            /// <summary>
            /// Keys of the module scope dictionary are module ids.
            /// </summary>
            internal static Guid Invoke(KeyValuePair<Guid, ModuleSymbolIndexBuilder> pair) {
                return pair.Key;
            }
        }

        internal static class ModuleSymbolIndexSelector {
            /// <summary>
            /// Each module builder is converted with ToImmutable at the moment of the call.
            /// </summary>
            internal static ModuleSymbolIndex<SymbolContext> Invoke(KeyValuePair<Guid, ModuleSymbolIndexBuilder> pair) {
                return pair.Value.ToImmutable();
            }
        }

        internal static class SymbolKeySelector {
            internal static int Invoke(KeyValuePair<int, HashSet<int>> pair) {
                return pair.Key;
            }
        }

        internal static class DependentSymbolsFrozenSelector {
            /// <summary>
            /// Freezes one symbol's dependent set into a FrozenSet, which is read-only and tuned
            /// for lookups.
            /// </summary>
            internal static FrozenSet<int> Invoke(KeyValuePair<int, HashSet<int>> pair) {
                return FrozenSet.ToFrozenSet(pair.Value);
            }
        }

        internal static class DependencySymbolKeySelector {
            internal static int Invoke(KeyValuePair<int, HashSet<int>> pair) {
                return pair.Key;
            }
        }

        internal static class DependencySymbolsFrozenSelector {
            /// <summary>
            /// Same freezing as DependentSymbolsFrozenSelector, applied to a symbol's dependency
            /// set.
            /// </summary>
            internal static FrozenSet<int> Invoke(KeyValuePair<int, HashSet<int>> pair) {
                return FrozenSet.ToFrozenSet(pair.Value);
            }
        }

        internal static class NameKeySelector {
            internal static string Invoke(KeyValuePair<string, HashSet<int>> pair) {
                return pair.Key;
            }
        }

        internal static class NameDependentsFrozenSelector {
            /// <summary>
            /// Freezes the set of symbols recorded under one name key.
            /// </summary>
            internal static FrozenSet<int> Invoke(KeyValuePair<string, HashSet<int>> pair) {
                return FrozenSet.ToFrozenSet(pair.Value);
            }
        }

        internal sealed class ModuleDefinitionIdSelector : FSharpFunc<ModuleDefinition, Guid> {
            internal ModuleDefinitionIdSelector() {
            }

            public override Guid Invoke(ModuleDefinition moduleDefinition) {
                return moduleDefinition.Id;
            }

            internal static readonly ModuleDefinitionIdSelector Instance = new ModuleDefinitionIdSelector();
        }

        /// <summary>
        /// Two-argument comparison that orders Guids by Guid.CompareTo, giving negative, zero or
        /// positive.
        /// </summary>
        internal sealed class GuidComparer : OptimizedClosures.FSharpFunc<Guid, Guid, int> {
            internal GuidComparer() {
            }

            public override int Invoke(Guid a, Guid b) {
                return a.CompareTo(b);
            }

            internal static readonly GuidComparer Instance = new GuidComparer();
        }

        internal sealed class WorkspaceObjectSymbolizerContext : IObjectSymbolizerContext {
            public WorkspaceSymbolIndexBuilder @this;

            IEnumerable<int> IObjectSymbolizerContext.CandidateSymbols(ObjectReference referredObject) {
                IReadOnlyMultiMap<QualifiableObjectReference, int> nodes = this.@this.objectNodesByQualifiableRef;
                // The lookup key carries no module id and keeps only the name part of the
                // reference, so candidates from every module with the same type and name are
                // returned.
                return nodes.GetValues(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, new ObjectReference(referredObject.Type, ReferenceExtensions.NameOnly(referredObject.Reference))));
            }

            /// <summary>
            /// An unknown referrer module gives false; otherwise the candidate counts as in scope
            /// only if its symbol is among the objects of that module's in-scope namespaces.
            /// </summary>
            bool IObjectSymbolizerContext.IsObjectInKnownScope(Guid referrerModuleId, int candidateObject) {
                ModuleSymbolIndexBuilder moduleScope = null;
                if (!this.@this.moduleScopes.TryGetValue(referrerModuleId, out moduleScope)) {
                    return false;
                }
                NamespaceSymbolIndexBuilder namespaces = moduleScope.inScopeNamespaces;
                return namespaces.objects.Contains(candidateObject);
            }

            Guid IObjectSymbolizerContext.ModuleId(int symbol) {
                ObjectSymbolIndexNode node = this.@this.objectNodes[symbol];
                return node.options.ModuleId;
            }

            FSharpOption<QualifiedName> IObjectSymbolizerContext.Namespace(int symbol) {
                // Namespace and Usings both come from the compilation unit that declared the
                // object.
                return this.@this.compilationUnitsByObject[symbol].Namespace;
            }

            FSharpList<QualifiedName> IObjectSymbolizerContext.Usings(int symbol) {
                return this.@this.compilationUnitsByObject[symbol].Usings;
            }

            FSharpOption<ObsoleteState> IObjectSymbolizerContext.TryObsoleteState(int symbol) {
                ObjectSymbolIndexNode node = this.@this.objectNodes[symbol];
                return node.data.obsoleteState;
            }

            FSharpOption<CodeunitSubtype> IObjectSymbolizerContext.TryCodeunitSubtype(int symbol) {
                ObjectSymbolIndexNode node = this.@this.objectNodes[symbol];
                return node.data.codeunitSubtype;
            }

            /// <summary>
            /// Pairs the object's module id with its name reference.
            /// </summary>
            QualifiedObjectReference IObjectSymbolizerContext.ObjectReference(int symbol) {
                ObjectSymbolIndexNode node = this.@this.objectNodes[symbol];
                return new QualifiedObjectReference(node.options.ModuleId, node.options.NameRef);
            }
        }

        /// <summary>
        /// Matches a field dependency of the captured dependency type whose field name equals the
        /// captured name, ignoring case by ordinal comparison; a different type gives false without
        /// comparing names.
        /// </summary>
        internal sealed class FieldDependencyMatcher : FSharpFunc<FieldDependency, bool> {
            public string @field;
            public ObjectDependencyType dependencyType;

            internal FieldDependencyMatcher(string @field, ObjectDependencyType dependencyType) {
                this.@field = @field;
                this.dependencyType = dependencyType;
            }

            public override bool Invoke(FieldDependency fdep) {
                if (fdep.dependencyType == dependencyType) {
                    return string.Equals(fdep.fieldName, @field, StringComparison.OrdinalIgnoreCase);
                }
                return false;
            }
        }

        /// <summary>
        /// Applies the same test as FieldDependencyMatcher: captured dependency type, and field
        /// name compared ignoring case by ordinal comparison.
        /// </summary>
        internal sealed class FieldDependencyFilter : FSharpFunc<FieldDependency, bool> {
            public string @field;
            public ObjectDependencyType dependencyType;

            internal FieldDependencyFilter(string @field, ObjectDependencyType dependencyType) {
                this.@field = @field;
                this.dependencyType = dependencyType;
            }

            public override bool Invoke(FieldDependency fdep) {
                if (fdep.dependencyType == dependencyType) {
                    return string.Equals(fdep.fieldName, @field, StringComparison.OrdinalIgnoreCase);
                }
                return false;
            }
        }

        /// <summary>
        /// Exposes a ModuleDefinition's id, name, publisher and version through
        /// IFormattableModuleReference.
        /// </summary>
        internal sealed class ModuleDefinitionReference : IFormattableModuleReference {
            internal ModuleDefinitionReference(ModuleDefinition moduleDefinition)
            {
                this.moduleDefinition = moduleDefinition;
            }

            public ModuleDefinition moduleDefinition;

            Guid IFormattableModuleReference.Id => moduleDefinition.Id;

            string IFormattableModuleReference.Name => moduleDefinition.Name;

            string IFormattableModuleReference.Publisher => moduleDefinition.Publisher;

            string IFormattableModuleReference.Version => moduleDefinition.Version;
        }

        internal sealed partial class FormattableModuleThunk : FSharpFunc<Unit, FSharpValueOption<IFormattableModuleReference>> {
            internal FormattableModuleThunk(WorkspaceSymbolIndexBuilder @this, ObjectSymbolIndexNode node)
            {
                this.@this = @this; this.node = node;
            }

            public WorkspaceSymbolIndexBuilder @this;
            public ObjectSymbolIndexNode node;

            /// <summary>
            /// Looks up the formattable module for the node's module id when the Lazy in
            /// CreateFormattableReference is first read.
            /// </summary>
            public override FSharpValueOption<IFormattableModuleReference> Invoke(Unit unitVar) {
                FSharpOption<IFormattableModuleReference> moduleReference = this.@this.Formattable(node.options.ModuleId);
                // An F# None option is represented as null, so null here means the builder had no
                // module for that id.
                if (moduleReference == null) {
                    return FSharpValueOption<IFormattableModuleReference>.ValueNone;
                }
                return FSharpValueOption<IFormattableModuleReference>.NewValueSome(moduleReference.Value);
            }
        }

        internal sealed class QualifiedNameThunk : FSharpFunc<Unit, FSharpValueOption<string>> {
            public FSharpOption<bool> precise;
            public ObjectSymbolIndexNode node;

            internal QualifiedNameThunk(FSharpOption<bool> precise, ObjectSymbolIndexNode node) {
                this.precise = precise;
                this.node = node;
            }

            /// <summary>
            /// Applies GetObjectName to the node's qualified name using the precise flag captured
            /// at creation.
            /// </summary>
            public override FSharpValueOption<string> Invoke(Unit unitVar) {
                return GetObjectName(precise, node.QualifiedName);
            }
        }

        internal sealed partial class SymbolObjectReference : IFormattableObjectReference {
            internal SymbolObjectReference(ObjectSymbolIndexNode node, Lazy<FSharpValueOption<IFormattableModuleReference>> moduleOpt, Lazy<FSharpValueOption<string>> nameOpt)
            {
                this.node = node; this.moduleOpt = moduleOpt; this.nameOpt = nameOpt;
            }

            public ObjectSymbolIndexNode node;
            public Lazy<FSharpValueOption<IFormattableModuleReference>> moduleOpt;
            public Lazy<FSharpValueOption<string>> nameOpt;

            FSharpValueOption<IFormattableModuleReference> IFormattableObjectReference.Module => moduleOpt.Value;

            FSharpValueOption<string> IFormattableObjectReference.Name => nameOpt.Value;

            /// <summary>
            /// Always ValueNone; consumers get text only through Name for indexed symbols.
            /// </summary>
            FSharpValueOption<QualifiedName> IFormattableObjectReference.QualifiedName => FSharpValueOption<QualifiedName>.ValueNone;

            /// <summary>
            /// Id and Type come straight from the node's options, with no lazy step.
            /// </summary>
            FSharpValueOption<int> IFormattableObjectReference.Id => node.options.id;

            ObjectType IFormattableObjectReference.Type => node.options.NameRef.Type;
        }

        internal sealed class ObjectReferenceNameThunk : FSharpFunc<Unit, FSharpValueOption<string>> {
            public FSharpOption<bool> precise;
            public ObjectReference oref;

            internal ObjectReferenceNameThunk(FSharpOption<bool> precise, ObjectReference oref) {
                this.precise = precise;
                this.oref = oref;
            }

            /// <summary>
            /// References that yield no qualified name give ValueNone without calling
            /// GetObjectName.
            /// </summary>
            public override FSharpValueOption<string> Invoke(Unit unitVar) {
                FSharpValueOption<QualifiedName> qualifiedName = ReferenceExtensions.ReferenceQualifiedName(oref.Reference);
                if (qualifiedName.IsNone) {
                    return FSharpValueOption<string>.ValueNone;
                }
                return GetObjectName(precise, qualifiedName.Item);
            }
        }

        internal sealed partial class ObjectReferenceAdapter : IFormattableObjectReference {
            internal ObjectReferenceAdapter(ObjectReference oref, Lazy<FSharpValueOption<string>> nameOpt)
            {
                this.oref = oref; this.nameOpt = nameOpt;
            }

            public ObjectReference oref;
            public Lazy<FSharpValueOption<string>> nameOpt;

            /// <summary>
            /// Module is always ValueNone, as a bare reference carries no module.
            /// </summary>
            FSharpValueOption<IFormattableModuleReference> IFormattableObjectReference.Module => FSharpValueOption<IFormattableModuleReference>.ValueNone;

            FSharpValueOption<string> IFormattableObjectReference.Name => nameOpt.Value;

            /// <summary>
            /// QualifiedName and Id are recomputed from the reference on every read, unlike Name,
            /// which is cached by its Lazy.
            /// </summary>
            FSharpValueOption<QualifiedName> IFormattableObjectReference.QualifiedName => ReferenceExtensions.ReferenceQualifiedName(oref.Reference);

            FSharpValueOption<int> IFormattableObjectReference.Id => ReferenceExtensions.ReferenceSymbol(oref.Reference);

            ObjectType IFormattableObjectReference.Type => oref.Type;
        }

        /// <summary>
        /// Selects the Object component of a DependsOn triple, the Guid at the far end of the
        /// dependency edge.
        /// </summary>
        internal sealed class DependencyModuleIdSelector : FSharpFunc<Vallavan.Basis.Graph.Triple<Guid, DependsOn>, Guid> {
            internal DependencyModuleIdSelector() {
            }

            public override Guid Invoke(Vallavan.Basis.Graph.Triple<Guid, DependsOn> triple) {
                return triple.Object;
            }

            internal static readonly DependencyModuleIdSelector Instance = new DependencyModuleIdSelector();
        }
    }
}
