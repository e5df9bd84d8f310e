/*
 * Symbol indices for a workspace. ModuleSymbolIndex records, per module, the modules it depends on
 * and a multimap from object references to the index nodes visible there. ObjectScopeIndex runs
 * lookups over the nodes that WorkspaceSymbolIndex.SearchNodes yields for one scope object, as
 * seen from a source module. The two equality comparers hash references after the workspace index
 * converts them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Workspace;
using Vallavan.Syntax;
namespace Vallavan.Index
{
    /// <summary>
    /// Scope data for one module: the module's definition, its dependency ids, and the objects and
    /// namespaces it can see.
    /// </summary>
    [Serializable]
    public sealed class ModuleSymbolIndex<c>
    {
        internal ModuleDefinition moduleDef;
        internal HashSet<Guid> dependsOnModules;
        /// <summary>
        /// One reference can map to several nodes, so the same object name can be visible through
        /// more than one node.
        /// </summary>
        internal IMultiMap<ObjectReference, ObjectSymbolIndexNode> inScopeObjects;
        internal NamespaceSymbolIndex inScopeNamespaces;
        /// <summary>The objects visible in the module, each once.</summary>
        public IEnumerable<ObjectReference> InScopeObjects => inScopeObjects.Keys;
        /// <summary>The modules this module depends on.</summary>
        public IEnumerable<Guid> Dependencies => dependsOnModules;
        /// <summary>
        /// Returns false without adding anything when NodeReferenceMatcher already matches node
        /// among the values under oref. This keeps the values under one key free of duplicates,
        /// while other nodes can still share that reference.
        /// </summary>
        public Boolean AddInScopeObject(ObjectReference oref, ObjectSymbolIndexNode node)
        {
            if (inScopeObjects.ValueExists(oref, new DependencyClosures.NodeMatchers.NodeReferenceMatcher(node)))
            {
                return false;
            }
            inScopeObjects.Add(oref, node);
            return true;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Boolean IsInScope(Guid moduleId, ObjectReference oref)
        {
            // True only when some node stored under oref satisfies ModuleIdMatcher for moduleId. A
            // reference that is visible only through another module gives false.
            return inScopeObjects.ValueExists(oref, new DependencyClosures.NodeMatchers.ModuleIdMatcher(moduleId));
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Boolean IsInScope(QualifiableObjectReference qualifiableObjectRef)
        {
            // A qualified reference must match its module. An unqualified one counts as in scope
            // if any node is stored under the object, whatever its module.
            FSharpValueOption<Guid> module = qualifiableObjectRef.Module;
            return (module.IsSome ? IsInScope(module.Value, qualifiableObjectRef.Object) : inScopeObjects.ContainsKey(qualifiableObjectRef.Object));
        }
    }
    [Serializable]
    public sealed class ObjectScopeIndex
    {
        internal ObjectReference scope;
        internal WorkspaceSymbolIndex index;
        /// <summary>
        /// Each scope node goes through SearchHeadSelector, empty options are dropped, and the rest
        /// are unwrapped. F# Seq pipelines are lazy, so TryHead stops at the first node that yields
        /// a result, and SearchNodes order decides which match wins. The result is None when no
        /// node matches.
        /// </summary>
        public FSharpOption<ObjectIndexSearchResult<SymbolContext>> Search(Guid sourceModuleRef, ObjectIndexSearch search)
        {
            return Microsoft.FSharp.Collections.SeqModule.TryHead<ObjectIndexSearchResult<SymbolContext>>(Microsoft.FSharp.Collections.SeqModule.Map<FSharpOption<ObjectIndexSearchResult<SymbolContext>>, ObjectIndexSearchResult<SymbolContext>>(DependencyClosures.SearchClosures.OptionUnwrapper.Instance, Microsoft.FSharp.Collections.SeqModule.Filter<FSharpOption<ObjectIndexSearchResult<SymbolContext>>>(DependencyClosures.SearchClosures.HasSearchResult.Instance, Microsoft.FSharp.Collections.SeqModule.Map<ObjectSymbolIndexNode, FSharpOption<ObjectIndexSearchResult<SymbolContext>>>(new DependencyClosures.SearchClosures.SearchHeadSelector(search), index.SearchNodes(sourceModuleRef, scope)))));
        }
        /// <summary>
        /// Unlike the single-result searches, this one collects every matching procedure from all
        /// scope nodes. It concatenates each node's list in SearchNodes order, so overloads and
        /// same-named procedures from several nodes all appear.
        /// </summary>
        public IEnumerable<ProcedureIndexNode<SymbolContext>> SearchProcedures(Guid sourceModuleRef, string name)
        {
            return Microsoft.FSharp.Collections.SeqModule.Concat<IReadOnlyList<ProcedureIndexNode<SymbolContext>>, ProcedureIndexNode<SymbolContext>>(Microsoft.FSharp.Collections.SeqModule.Map<ObjectSymbolIndexNode, IReadOnlyList<ProcedureIndexNode<SymbolContext>>>(new DependencyClosures.SearchClosures.ProcedureNodesByName(name), index.SearchNodes(sourceModuleRef, scope)));
        }
        /// <summary>
        /// Same lazy first-match pipeline as Search, using PropertyByName. Only the first node that
        /// has the property contributes.
        /// </summary>
        public FSharpOption<PropertyIndexNode<SymbolContext>> SearchProperty(Guid sourceModuleRef, string name)
        {
            return Microsoft.FSharp.Collections.SeqModule.TryHead<PropertyIndexNode<SymbolContext>>(Microsoft.FSharp.Collections.SeqModule.Map<FSharpOption<PropertyIndexNode<SymbolContext>>, PropertyIndexNode<SymbolContext>>(DependencyClosures.SearchClosures.PropertyUnwrapper.Instance, Microsoft.FSharp.Collections.SeqModule.Filter<FSharpOption<PropertyIndexNode<SymbolContext>>>(DependencyClosures.SearchClosures.HasProperty.Instance, Microsoft.FSharp.Collections.SeqModule.Map<ObjectSymbolIndexNode, FSharpOption<PropertyIndexNode<SymbolContext>>>(new DependencyClosures.SearchClosures.PropertyByName(name), index.SearchNodes(sourceModuleRef, scope)))));
        }
        /// <summary>
        /// First-match lookup by trigger name over the scope nodes, built like SearchProperty.
        /// </summary>
        public FSharpOption<TriggerIndexNode<SymbolContext>> SearchTrigger(Guid sourceModuleRef, string name)
        {
            return Microsoft.FSharp.Collections.SeqModule.TryHead<TriggerIndexNode<SymbolContext>>(Microsoft.FSharp.Collections.SeqModule.Map<FSharpOption<TriggerIndexNode<SymbolContext>>, TriggerIndexNode<SymbolContext>>(DependencyClosures.SearchClosures.TriggerUnwrapper.Instance, Microsoft.FSharp.Collections.SeqModule.Filter<FSharpOption<TriggerIndexNode<SymbolContext>>>(DependencyClosures.SearchClosures.HasTrigger.Instance, Microsoft.FSharp.Collections.SeqModule.Map<ObjectSymbolIndexNode, FSharpOption<TriggerIndexNode<SymbolContext>>>(new DependencyClosures.SearchClosures.TriggerByName(name), index.SearchNodes(sourceModuleRef, scope)))));
        }
        /// <summary>
        /// First-match lookup by page control name over the scope nodes, built like SearchProperty.
        /// </summary>
        public FSharpOption<PageControlIndexNode<SymbolContext>> SearchPageControl(Guid sourceModuleRef, string name)
        {
            return Microsoft.FSharp.Collections.SeqModule.TryHead<PageControlIndexNode<SymbolContext>>(Microsoft.FSharp.Collections.SeqModule.Map<FSharpOption<PageControlIndexNode<SymbolContext>>, PageControlIndexNode<SymbolContext>>(DependencyClosures.SearchClosures.PageControlUnwrapper.Instance, Microsoft.FSharp.Collections.SeqModule.Filter<FSharpOption<PageControlIndexNode<SymbolContext>>>(DependencyClosures.SearchClosures.HasPageControl.Instance, Microsoft.FSharp.Collections.SeqModule.Map<ObjectSymbolIndexNode, FSharpOption<PageControlIndexNode<SymbolContext>>>(new DependencyClosures.SearchClosures.PageControlByName(name), index.SearchNodes(sourceModuleRef, scope)))));
        }
    }
    [Serializable]
    public sealed class WorkspaceSymbolIndexHelperExtensions
    {
        public static Guid ModuleId(IIndexNode<SymbolContext> node)
        {
            return node.Context.Value.ModuleId;
        }
    }
    [Serializable]
    public sealed partial class IndexAwareObjectReferenceEqualityComparer : EqualityComparer<ObjectReference>
    {
        internal WorkspaceSymbolIndex index;
        internal IEqualityComparer<ObjectReference> orefComparer;
        /// <summary>
        /// Hashes the reference the index converts it to, built with no module and
        /// ReferenceBias.Name, rather than the raw reference. Two spellings that convert to the
        /// same object therefore get the same hash code.
        /// </summary>
        public override Int32 GetHashCode(ObjectReference oref)
        {
            return orefComparer.GetHashCode(index.ConvertExactlyOneOrInput(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, oref), ReferenceBias.Name).Object);
        }
    }
    [Serializable]
    public sealed partial class IndexAwareQualifiedObjectReferenceEqualityComparer : EqualityComparer<QualifiedObjectReference>
    {
        internal WorkspaceSymbolIndex index;
        internal IEqualityComparer<QualifiedObjectReference> qorefComparer;
        public override Int32 GetHashCode(QualifiedObjectReference qoref)
        {
            // The reference's module goes into the conversion along with its object, so the
            // conversion can take the module into account.
            QualifiableObjectReference convertedOref = index.ConvertExactlyOneOrInput(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(qoref.Module), qoref.Object), ReferenceBias.Name);
            // The converted module is unwrapped with Value to rebuild a qualified reference, and
            // the hash comes from that rebuilt pair.
            return qorefComparer.GetHashCode(new QualifiedObjectReference(convertedOref.Module.Value, convertedOref.Object));
        }
    }
}
