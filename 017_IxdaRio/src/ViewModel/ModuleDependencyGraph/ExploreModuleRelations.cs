/*
 * Supplies the helpers and function objects behind the module dependency graph view model: entries
 * for the routing, layer direction and emphasis choice lists, edge dimming, node labels with
 * dependency counts, and the navigate and update command pairs. Most function objects capture the
 * view model in a public field and read its state (selected resolution step, count maps, layout
 * flag) only when invoked, so they see the values current at call time rather than at
 * construction. The resolution-step closures turn the selected step's State map into resolved
 * modules keyed by id and a map of unresolved entries, and describe the step's event as text. Two
 * state-machine sequences walk resolved modules and module and dependency ids lazily, disposing
 * their enumerators when they finish or are closed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.Msagl.Drawing;
using Vallavan.Basis;
using IxdaRio.ViewModel.GraphControl;
using Vallavan.Workspace;
using Node = Microsoft.Msagl.Drawing.Node;

namespace IxdaRio.ViewModel.ModuleDependencyGraph;

internal static partial class ExploreModuleRelations
{
    /// <summary>
    /// Appends one routing choice to the view model's edgeRoutings list; the label is what the list
    /// shows and the tag is stored with it. Entries keep the order of the calls.
    /// </summary>
    internal static void AddEdgeRouting<T>(ModuleDependencyGraphViewModel @this, string label, T tag)
    {
        ModuleDependencyGraphViewModel viewModel = @this;
        viewModel.edgeRoutings.Add(new ListableViewModel(viewModel.context, label, tag));
    }

    /// <summary>
    /// Same pattern as AddEdgeRouting, but the entry goes to layerDirections.
    /// </summary>
    internal static void AddLayerDirection<T>(ModuleDependencyGraphViewModel @this, string label, T tag)
    {
        ModuleDependencyGraphViewModel viewModel = @this;
        viewModel.layerDirections.Add(new ListableViewModel(viewModel.context, label, tag));
    }

    /// <summary>
    /// Same pattern as AddEdgeRouting, but the entry goes to relationalEmphases.
    /// </summary>
    internal static void AddRelationalEmphasis<T>(ModuleDependencyGraphViewModel @this, string label, T tag)
    {
        ModuleDependencyGraphViewModel viewModel = @this;
        viewModel.relationalEmphases.Add(new ListableViewModel(viewModel.context, label, tag));
    }

    /// <summary>
    /// De-emphasizes an edge: its line is dashed and gray and its label text is gray too, so dimmed
    /// edges fade as a whole.
    /// </summary>
    internal static void DimEdge(Edge edge)
    {
        ((AttributeBase)edge.Attr).AddStyle(Style.Dashed);
        ((AttributeBase)edge.Attr).Color = Color.Gray;
        edge.Label.FontColor = Color.Gray;
    }

    /// <summary>
    /// Builds "in → name → out", showing only the sides with a nonzero count. A module absent from
    /// a count map counts as 0. For example, 3 inbound and 0 outbound gives the count glyphs for 3,
    /// then " → name". With no counts at all, the bare name is returned unchanged.
    /// </summary>
    /// <summary>
    /// Appends the count as circled digits (①..⑳ up to 20, plain digits above), so counts stand
    /// apart from the module name.
    /// </summary>
    internal static void GlyphCountDisplayString(System.Text.StringBuilder bldr, int count)
    {
        // Only 1 to 20 map to a circled glyph, found by offsetting U+2460 by count - 1; count 3
        // gives U+2462. Zero, negatives and 21 or more fall through to plain digits, so 25 appends
        // "25".
        if (count >= 1 && count <= 20)
        {
            bldr.Append((char)('\u2460' + count - 1));
        }
        else
        {
            bldr.Append(count);
        }
    }

    /// <summary>
    /// The unit argument is not read. The name is taken from the reference cell's current contents
    /// on each call, so a changed name shows the next time the label is built.
    /// </summary>
    internal static string ModuleNodeLabel(ModuleDependencyGraphViewModel @this, Guid moduleId, FSharpRef<string> name, Unit unit)
    {
        // A module missing from a count map yields None, which is null here and is read as 0.
        FSharpOption<int> moduleInboundDependencyCount = @this.inboundModuleDependencyCount.TryFind(moduleId);
        int inboundCount = moduleInboundDependencyCount == null ? 0 : moduleInboundDependencyCount.Value;
        FSharpOption<int> moduleOutboundDependencyCount = @this.outboundModuleDependencyCount.TryFind(moduleId);
        int outboundCount = moduleOutboundDependencyCount == null ? 0 : moduleOutboundDependencyCount.Value;
        // A decorated label is built only when at least one side is nonzero. Example: 2 inbound
        // and 25 outbound give "② → name → 25", while 0 and 0 return the name unchanged.
        if (inboundCount > 0 | outboundCount > 0)
        {
            System.Text.StringBuilder bldr = new System.Text.StringBuilder();
            string moduleName = name.contents;
            System.Text.StringBuilder appended;
            if (inboundCount > 0)
            {
                GlyphCountDisplayString(bldr, inboundCount);
                appended = bldr.Append(" ");
                appended = bldr.Append('→');
                appended = bldr.Append(" ");
            }

            appended = bldr.Append(moduleName);
            if (outboundCount > 0)
            {
                appended = bldr.Append(" ");
                appended = bldr.Append('→');
                appended = bldr.Append(" ");
                GlyphCountDisplayString(bldr, outboundCount);
            }

            return bldr.ToString();
        }

        return name.contents;
    }

    /// <summary>
    /// Returns one shared predicate instance per type argument; it holds no view model, so the
    /// answer depends only on the parameter.
    /// </summary>
    internal static FSharpFunc<T, bool> CanNavigateToUri<T>()
    where T : class
    {
        return ParameterPredicateClosure<T>.Instance;
    }

    /// <summary>
    /// Pairs with CanNavigateToUri: the action accepts the same kinds of parameter and does nothing
    /// for any other.
    /// </summary>
    internal static FSharpFunc<T, Unit> NavigateToUri<T>(ModuleDependencyGraphViewModel @this)
    {
        return new ActionHandlerClosure<T>(@this);
    }

    /// <summary>
    /// Pairs with Update; both capture the view model, so the enablement check reads the layout
    /// flag afresh each time it is asked.
    /// </summary>
    internal static FSharpFunc<T, bool> CanUpdate<T>(ModuleDependencyGraphViewModel @this)
    {
        return new CanUpdateGraphClosure<T>(@this);
    }

    /// <summary>
    /// Builds a chooser that returns Some for the viewer node whose module tag has the given id and
    /// None for every other object.
    /// </summary>
    internal static FSharpFunc<IViewerObject, FSharpOption<IViewerObject>> PickModuleEntity(Guid moduleId)
    {
        return new FindModuleNodeClosure(moduleId);
    }

    internal static FSharpFunc<T, Unit> Update<T>(ModuleDependencyGraphViewModel @this)
    {
        return new UpdateGraphClosure<T>(@this);
    }

    [Serializable]
    internal sealed class ResolutionStepKeyClosure : FSharpFunc<KeyValuePair<int, WorkspaceResolutionStep>, int>
    {
        internal static readonly ResolutionStepKeyClosure Instance = new ResolutionStepKeyClosure();

        [DebuggerNonUserCode]
        internal ResolutionStepKeyClosure()
        {
        }

        /// <summary>
        /// Projects a step entry to its int key, the same kind of key that
        /// SelectedResolutionStepClosure uses to index causalChain.
        /// </summary>
        public override int Invoke(KeyValuePair<int, WorkspaceResolutionStep> kv)
        {
            return kv.Key;
        }
    }

    [Serializable]
    internal sealed class SelectedResolutionStepClosure : FSharpFunc<Unit, WorkspaceResolutionStep>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ModuleDependencyGraphViewModel @this;

        public FSharpMap<int, WorkspaceResolutionStep> causalChain;

        public override WorkspaceResolutionStep Invoke(Unit unit)
        {
            // The index is read on each call; an index with no entry in causalChain makes the map
            // indexer throw KeyNotFoundException.
            return this.causalChain[this.@this.selectedResolutionStepIndex];
        }
    }

    [Serializable]
    internal sealed class ResolutionStepDescriptionClosure : FSharpFunc<Unit, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ModuleDependencyGraphViewModel @this;

        public override string Invoke(Unit unit)
        {
            WorkspaceResolutionEvent wre = this.@this.selectedResolutionStep.Value.Event;
            // Tag 0 and any tag not listed take the workspace-module branch; tag 1 is a package
            // module, tag 2 a special dependency set and tag 3 has no text.
            switch (wre.Tag)
            {
                case 0:
                default:
                {
                    ResolvedModule m = ((WorkspaceResolutionEvent.Intrinsic)wre).Item;
                    // %P() marks where the array's value is placed, so a module named Core gives:
                    // workspace module "Core".
                    string description = PrintfModule.PrintFormatToStringThen(
                        new PrintfFormat<string, Unit, string, string, string>("workspace module \"%P()\"",
                            new object[] { m.Path.Name }, null));
                    return description;
                }
                case 1:
                {
                    ResolvedModule m = ((WorkspaceResolutionEvent.Dependency)wre).Item;
                    string description = PrintfModule.PrintFormatToStringThen(
                        new PrintfFormat<string, Unit, string, string, string>("package module \"%P()\"",
                            new object[] { m.Path.Name }, null));
                    return description;
                }
                case 2:
                {
                    // The inner tag picks a fixed label; 1 and any unlisted inner tag both give
                    // "application".
                    switch (((WorkspaceResolutionEvent.DependencyMagic)wre).Item.Tag)
                    {
                        case 0:
                        {
                            return "system dependencies";
                        }
                        case 1:
                        default:
                        {
                            return "application";
                        }
                        case 2:
                        {
                            return "propagated dependencies";
                        }
                    }
                }
                case 3:
                {
                    // The fourth event kind carries no description and shows as an empty string.
                    return "";
                }
            }
        }
    }

    [Serializable]
    internal sealed class ModuleIdEntryClosure : FSharpFunc<ResolvedModule, Tuple<Guid, ResolvedModule>>
    {
        internal static readonly ModuleIdEntryClosure Instance = new ModuleIdEntryClosure();

        [DebuggerNonUserCode]
        internal ModuleIdEntryClosure()
        {
        }

        public override Tuple<Guid, ResolvedModule> Invoke(ResolvedModule r)
        {
            // Keys each resolved module by its definition's id so the result can be loaded
            // straight into a map.
            return new Tuple<Guid, ResolvedModule>(r.Module.Id, r);
        }
    }

    /// <summary>
    /// Lazy sequence of the resolved modules in a source of requirement statuses, in the order the
    /// source enumerates. pc records where the last call stopped: 0 not started, 2 just yielded, 3
    /// finished; state 1 exists only inside a call.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResolvedModulesSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ResolvedModule>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<KeyValuePair<ModuleRef, RequiredModuleStatus>> items;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<KeyValuePair<ModuleRef, RequiredModuleStatus>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ResolvedModule current;

        public ResolvedModulesSequence(IEnumerable<KeyValuePair<ModuleRef, RequiredModuleStatus>> items, IEnumerator<KeyValuePair<ModuleRef, RequiredModuleStatus>> @enum, int pc, ResolvedModule current)
        {
            this.items = items;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with current set to the next resolved module, or 0 once the source is
        /// exhausted. Entries whose Resolution is ValueNone (tag 0) are skipped; tag 1 is
        /// ValueSome.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ResolvedModule> next)
        {
            if (pc == 3)
            {
                current = null;
                return 0;
            }

            // Resuming from state 2 reuses the open enumerator instead of creating a new one, so
            // iteration continues after the last yielded entry.
            if (pc != 1)
            {
                if (pc != 2)
                {
                    @enum = items.GetEnumerator();
                    pc = 1;
                }

                while (@enum.MoveNext())
                {
                    KeyValuePair<ModuleRef, RequiredModuleStatus> modSpec = @enum.Current;
                    FSharpValueOption<ResolvedModule> r = modSpec.Value.Resolution;
                    if (r.Tag == 1)
                    {
                        pc = 2;
                        current = r.Item;
                        return 1;
                    }
                }
            }

            // Exhausted: the enumerator is disposed and cleared, and any later call returns 0
            // straight from the state-3 check.
            pc = 3;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<ModuleRef, RequiredModuleStatus>>>(@enum);
            @enum = null;
            pc = 3;
            current = null;
            return 0;
        }

        public override void Close()
        {
            Exception ex = null;
            // pc is set to 3 before disposing, so the loop ends even if disposal throws; the
            // failure is kept and rethrown only after the state change is complete.
            while (pc != 3)
            {
                try
                {
                    if (pc != 0)
                    {
                        pc = 3;
                        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<ModuleRef, RequiredModuleStatus>>>(@enum);
                    }

                    pc = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    // Unwraps a RuntimeWrappedException to the object it carries before it is
                    // stored for rethrow.
                    object wrapped = (e is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e);
                    Exception ex2 = (Exception)wrapped;
                    ex = ex2;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        public override bool CheckClose
        {
            get
            {
                // Only a sequence that has started and not finished holds an enumerator that needs
                // closing.
                switch (pc)
                {
                    case 0:
                    case 3:
                    {
                        return false;
                    }
                    default:
                    {
                        return true;
                    }
                }
            }
        }

        [DebuggerNonUserCode]
        public override ResolvedModule LastGenerated
        {
            get
            {
                return current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<ResolvedModule> GetFreshEnumerator()
        {
            // Each new enumeration starts at state 0 over the same source, so the sequence can be
            // enumerated more than once.
            return new ResolvedModulesSequence(items, null, 0, null);
        }
    }

    [Serializable]
    internal sealed class ResolvedModulesByIdClosure : FSharpFunc<Unit, FSharpMap<Guid, ResolvedModule>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ModuleDependencyGraphViewModel @this;

        public override FSharpMap<Guid, ResolvedModule> Invoke(Unit unit)
        {
            // Reads the selected step's State at call time, keeps only resolved modules and keys
            // them by module id. If two entries resolve to the same id, the later one in
            // enumeration order wins, since Map.ofSeq overwrites earlier keys.
            ModuleIdEntryClosure toEntry = ModuleIdEntryClosure.Instance;
            FSharpMap<ModuleRef, RequiredModuleStatus> state = this.@this.selectedResolutionStep.Value.State;
            IEnumerable<KeyValuePair<ModuleRef, RequiredModuleStatus>> items = state;
            IEnumerable<Tuple<Guid, ResolvedModule>> entries = SeqModule.Map(
                toEntry,
                new ResolvedModulesSequence(items, null, 0, null));
            return MapModule.OfSeq(entries);
        }
    }

    [Serializable]
    internal sealed class StatusEntryClosure : FSharpFunc<KeyValuePair<ModuleRef, RequiredModuleStatus>, Tuple<ModuleRef, RequiredModuleStatus>>
    {
        internal static readonly StatusEntryClosure Instance = new StatusEntryClosure();

        [DebuggerNonUserCode]
        internal StatusEntryClosure()
        {
        }

        public override Tuple<ModuleRef, RequiredModuleStatus> Invoke(KeyValuePair<ModuleRef, RequiredModuleStatus> kv)
        {
            // MapModule.OfSeq takes tuples, so each key-value pair is rewritten as a tuple without
            // changing it.
            return new Tuple<ModuleRef, RequiredModuleStatus>(kv.Key, kv.Value);
        }
    }

    [Serializable]
    internal sealed class IsUnresolvedClosure : FSharpFunc<KeyValuePair<ModuleRef, RequiredModuleStatus>, bool>
    {
        internal static readonly IsUnresolvedClosure Instance = new IsUnresolvedClosure();

        [DebuggerNonUserCode]
        internal IsUnresolvedClosure()
        {
        }

        public override bool Invoke(KeyValuePair<ModuleRef, RequiredModuleStatus> kv)
        {
            FSharpValueOption<ResolvedModule> r = kv.Value.Resolution;
            // True for ValueNone (tag 0): the requirement has no resolution in this step.
            return r.Tag == 0;
        }
    }

    [Serializable]
    internal sealed class UnresolvedModulesClosure : FSharpFunc<Unit, FSharpMap<ModuleRef, RequiredModuleStatus>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ModuleDependencyGraphViewModel @this;

        /// <summary>
        /// Filters the selected step's State down to entries without a resolution. Keys come from a
        /// map, so none collide and the result is exactly that subset of State.
        /// </summary>
        public override FSharpMap<ModuleRef, RequiredModuleStatus> Invoke(Unit unit)
        {
            StatusEntryClosure toEntry = StatusEntryClosure.Instance;
            FSharpMap<ModuleRef, RequiredModuleStatus> state = this.@this.selectedResolutionStep.Value.State;
            IEnumerable<Tuple<ModuleRef, RequiredModuleStatus>> entries = SeqModule.Map(
                toEntry,
                SeqModule.Filter(
                    IsUnresolvedClosure.Instance,
                    state));
            return MapModule.OfSeq(entries);
        }
    }

    [Serializable]
    internal sealed class TryResolvedModuleClosure : FSharpFunc<KeyValuePair<ModuleRef, RequiredModuleStatus>, FSharpOption<ResolvedModule>>
    {
        internal static readonly TryResolvedModuleClosure Instance = new TryResolvedModuleClosure();

        [DebuggerNonUserCode]
        internal TryResolvedModuleClosure()
        {
        }

        public override FSharpOption<ResolvedModule> Invoke(KeyValuePair<ModuleRef, RequiredModuleStatus> x)
        {
            FSharpValueOption<ResolvedModule> r = x.Value.Resolution;
            // Chooser form of the same test used by ResolvedModulesSequence: Some for a resolved
            // entry, None (null) otherwise.
            if (r.Tag == 1)
            {
                return FSharpOption<ResolvedModule>.Some(r.Item);
            }

            return null;
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class ModuleIdsSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Guid>
    {
        /// <summary>
        /// Supplies context.SymbolIndex.AllModules, the outer source that is read when the
        /// enumeration starts.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ModuleDependencyGraphViewModel @this;

        /// <summary>
        /// The module whose dependencies are being walked; cleared when its dependencies run out.
        /// </summary>
        public ModuleDefinition m;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ModuleDefinition> @enum;

        /// <summary>
        /// Open only between yielding a module's first dependency and finishing that module's
        /// dependencies.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ModuleDependency> dependencyEnumerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Guid current;

        /// <summary>
        /// Yields each module's id, then the ids of that module's dependencies, before moving on:
        /// modules A (deps x, y) and B (none) give A, x, y, B. Ids are not de-duplicated, so a
        /// module that is also another's dependency appears more than once. After each return pc is
        /// 2 (module id yielded), 4 (dependency id yielded) or 5 (finished).
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Guid> next)
        {
            if (pc == 5)
            {
                current = default(Guid);
                return 0;
            }

            bool disposeOnly = pc == 1;
            bool skipDependencyMove = pc == 3;
            // The dependency enumerator is opened on the call after a module id is yielded, so a
            // module's id is produced before its Dependencies are touched.
            if (pc == 2)
            {
                dependencyEnumerator = ((IEnumerable<ModuleDependency>)m.Dependencies).GetEnumerator();
                pc = 3;
            }
            else if (pc != 1 && pc != 3 && pc != 4)
            {
                // First call: the module enumerator is opened here and the code falls through to
                // fetch the first module.
                @enum = @this.context.SymbolIndex.AllModules.GetEnumerator();
                pc = 1;
            }

            if (!disposeOnly)
            {
                if (pc != 1)
                {
                    if (!skipDependencyMove && dependencyEnumerator.MoveNext())
                    {
                        ModuleDependency dep = dependencyEnumerator.Current;
                        pc = 4;
                        current = dep.Id;
                        return 1;
                    }

                    // Dependencies exhausted: the inner enumerator is disposed before the outer
                    // one advances, so at most one dependency enumerator is open at a time.
                    pc = 1;
                    global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ModuleDependency>>(dependencyEnumerator);
                    dependencyEnumerator = null;
                    m = null;
                }

                if (@enum.MoveNext())
                {
                    m = @enum.Current;
                    pc = 2;
                    current = m.Id;
                    return 1;
                }
            }

            // Modules exhausted: the outer enumerator is disposed, and later calls return 0 from
            // the state-5 check.
            pc = 5;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ModuleDefinition>>(@enum);
            @enum = null;
            pc = 5;
            current = default(Guid);
            return 0;
        }

        public override void Close()
        {
            Exception ex = null;
            while (pc != 5)
            {
                try
                {
                    if (pc != 0)
                    {
                        // In state 2 the dependency enumerator has not been opened yet, so only
                        // the module enumerator is disposed; in state 4 both are.
                        if (pc != 1 && pc != 2)
                        {
                            pc = 1;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ModuleDependency>>(dependencyEnumerator);
                        }

                        pc = 5;
                        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ModuleDefinition>>(@enum);
                    }

                    pc = 5;
                    current = default(Guid);
                }
                catch (Exception e)
                {
                    object wrapped = (e is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e);
                    Exception ex2 = (Exception)wrapped;
                    ex = ex2;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 0:
                    case 5:
                    {
                        return false;
                    }
                    default:
                    {
                        return true;
                    }
                }
            }
        }

        [DebuggerNonUserCode]
        public override Guid LastGenerated
        {
            get
            {
                return current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<Guid> GetFreshEnumerator()
        {
            // A fresh enumerator starts at state 0 with the same view model, so the module list is
            // read again on each enumeration.
            return new ModuleIdsSequence(@this, null, null, null, 0, default(Guid));
        }
        internal ModuleIdsSequence(ModuleDependencyGraphViewModel @this, ModuleDefinition m, IEnumerator<ModuleDefinition> @enum, IEnumerator<ModuleDependency> dependencyEnumerator, int pc, Guid current)
        {
            this.@this = @this;
            this.m = m;
            this.@enum = @enum;
            this.dependencyEnumerator = dependencyEnumerator;
            this.pc = pc;
            this.current = current;
        }
    }

    [Serializable]
    internal sealed class StopGraphUpdateTimerClosure : FSharpFunc<Unit, Unit>
    {
        public ModuleDependencyGraphViewModel @this;

        public Stopwatch stopWatch;

        /// <summary>
        /// The stopwatch must already be running; Elapsed is read after Stop, so the stored span is
        /// fixed at the time from start to this call.
        /// </summary>
        public override Unit Invoke(Unit unit)
        {
            stopWatch.Stop();
            @this.graphUpdateTimeSpan = stopWatch.Elapsed;
            return null;
        }
    }

    [Serializable]
    internal sealed class FindModuleNodeClosure : FSharpFunc<IViewerObject, FSharpOption<IViewerObject>>
    {
        public Guid moduleId;

        [DebuggerNonUserCode]
        internal FindModuleNodeClosure(Guid moduleId)
        {
            this.moduleId = moduleId;
        }

        /// <summary>
        /// Only viewer nodes are checked; edges and other objects, and nodes with a different
        /// module id, give None (null).
        /// </summary>
        public override FSharpOption<IViewerObject> Invoke(IViewerObject entity)
        {
            if (entity is IViewerNode)
            {
                Node node = TypeCasting.castAs<Node>(entity.DrawingObject);
                if (node != null && node.GetModuleTag().Id == moduleId)
                {
                    return FSharpOption<IViewerObject>.Some(entity);
                }

                return null;
            }

            return null;
        }
    }

    [Serializable]
    internal sealed class PartialFormatClosure : FSharpFunc<int, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, string> partiallyApplied;

        [DebuggerNonUserCode]
        internal PartialFormatClosure(FSharpFunc<int, string> partiallyApplied)
        {
            this.partiallyApplied = partiallyApplied;
        }

        /// <summary>
        /// Passes the second argument to the function left over after the first was applied.
        /// </summary>
        public override string Invoke(int second)
        {
            return partiallyApplied.Invoke(second);
        }
    }

    [Serializable]
    internal sealed class FormatClosure : FSharpFunc<int, FSharpFunc<int, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<int, string>> formatter;

        [DebuggerNonUserCode]
        internal FormatClosure(FSharpFunc<int, FSharpFunc<int, string>> formatter)
        {
            this.formatter = formatter;
        }

        public override FSharpFunc<int, string> Invoke(int first)
        {
            // FormatClosure(f).Invoke(a).Invoke(b) returns f(a)(b); the wrapper adds no formatting
            // of its own.
            FSharpFunc<int, string> partiallyApplied = formatter.Invoke(first);
            return new PartialFormatClosure(partiallyApplied);
        }
    }

    [Serializable]
    internal sealed class PartialFormatClosure2 : FSharpFunc<int, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, string> partiallyApplied;

        [DebuggerNonUserCode]
        internal PartialFormatClosure2(FSharpFunc<int, string> partiallyApplied)
        {
            this.partiallyApplied = partiallyApplied;
        }

        public override string Invoke(int second)
        {
            return partiallyApplied.Invoke(second);
        }
    }

    [Serializable]
    internal sealed class FormatClosure2 : FSharpFunc<int, FSharpFunc<int, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<int, string>> formatter;

        [DebuggerNonUserCode]
        internal FormatClosure2(FSharpFunc<int, FSharpFunc<int, string>> formatter)
        {
            this.formatter = formatter;
        }

        /// <summary>
        /// Same currying wrapper as FormatClosure, kept as a separate type.
        /// </summary>
        public override FSharpFunc<int, string> Invoke(int first)
        {
            FSharpFunc<int, string> partiallyApplied = formatter.Invoke(first);
            return new PartialFormatClosure2(partiallyApplied);
        }
    }

    [Serializable]
    internal sealed class ModuleIdMatchClosure : FSharpFunc<IWorkspaceModuleAgent, bool>
    {
        public ModuleDefinition md;

        [DebuggerNonUserCode]
        internal ModuleIdMatchClosure(ModuleDefinition md)
        {
            this.md = md;
        }

        public override bool Invoke(IWorkspaceModuleAgent m)
        {
            // Matches a workspace module agent to the captured definition by id alone.
            return m.Id == md.Id;
        }
    }

    [Serializable]
    internal sealed partial class ParameterPredicateClosure<T> : FSharpFunc<T, bool>
    where T : class
    {
        /// <summary>
        /// One shared instance per type argument, since the closure captures nothing.
        /// </summary>
        internal static readonly ParameterPredicateClosure<T> Instance = new ParameterPredicateClosure<T>();

        [DebuggerNonUserCode]
        internal ParameterPredicateClosure()
        {
        }

        /// <summary>
        /// Only an absolute address (a Uri, or text that parses as one) can be navigated to.
        /// </summary>
        public override bool Invoke(T parameter)
        {
            // A relative path such as docs/readme gives false, and a null parameter fails both
            // type tests.
            return parameter is Uri || (parameter is string text && Uri.TryCreate(text, UriKind.Absolute, out _));
        }
    }

    [Serializable]
    internal sealed partial class CanUpdateGraphClosure<T> : FSharpFunc<T, bool>
    {
        public ModuleDependencyGraphViewModel @this;

        public override bool Invoke(T parameter)
        {
            // The flag is read on each query, so the command is disabled only while a layout is
            // running.
            return !@this.LayoutInProgress;
        }
        internal CanUpdateGraphClosure(ModuleDependencyGraphViewModel @this)
        {
            this.@this = @this;
        }
    }

    [Serializable]
    internal sealed partial class UpdateGraphClosure<T> : FSharpFunc<T, Unit>
    {
        public ModuleDependencyGraphViewModel @this;

        public override Unit Invoke(T parameter)
        {
            // The command parameter is ignored; UpdateGraph always receives null.
            @this.UpdateGraph(null);
            return null;
        }
        internal UpdateGraphClosure(ModuleDependencyGraphViewModel @this)
        {
            this.@this = @this;
        }
    }

    [Serializable]
    internal sealed partial class ActionHandlerClosure<T> : FSharpFunc<T, Unit>
    {
        public ModuleDependencyGraphViewModel @this;
        internal ActionHandlerClosure(ModuleDependencyGraphViewModel @this)
        {
            this.@this = @this;
        }

        /// <summary>
        /// Opens the command parameter's address in the browser.
        /// </summary>
        public override Unit Invoke(T parameter)
        {
            // A Uri parameter is used as is; a string is parsed as absolute, and uri stays null if
            // parsing fails.
            Uri uri = parameter as Uri;
            if (uri == null && parameter is string text)
            {
                Uri.TryCreate(text, UriKind.Absolute, out uri);
            }
            if (uri != null)
            {
                // Nothing is opened when no absolute address could be obtained, matching what
                // CanNavigateToUri reports.
                @this.context.Application.DialogService.BrowseTo(uri);
            }
            return null;
        }
    }
}
