/*
 * Builds lazy sequences of index search results for the controls, control areas, actions and
 * action separators of a page object. Each indexer closure captures ObjectSymbolIndexOptions and,
 * when called with an identifier or a fold result, returns a small state-machine sequence. That
 * sequence first yields one node for the element itself, tagged with options.context and carrying
 * empty property and trigger lists. It then passes on, as its remainder, the results already
 * folded for the element's inner controls and properties. Progress is kept in a pc or State field,
 * and GetFreshEnumerator starts a new machine at state 0, so every enumeration rebuilds the node.
 */
using System;
using System.Collections.Immutable;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectSymbolIndexer
{
    internal sealed partial class FoldedAnnotationPartial : OptimizedClosures.FSharpFunc<Folder.Folded<FSharpOption<ReturnType>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folder.Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
        /// <summary>
        /// Returns a PropertySearchSequence, passing 0 and null as its last two constructor
        /// arguments, the same pair the factories below pass when they create a sequence at its
        /// first step.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(Folder.Folded<FSharpOption<ReturnType>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> retOpt, Folder.Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pbacc, ImmutableArray<Position> p)
        {
            return new PropertySearchSequence(AnnotationClosure.options, ctx, prop, 0, null);
        }
    }

    /// <summary>
    /// Sequence for one concrete page control: yields a PageControlIndex node for the control, then
    /// continues with PageControlSource.Result. For a field control whose inner results are r1 and
    /// r2, enumeration gives the field node, r1, r2.
    /// </summary>
    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PageControlSearchSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
        /// <summary>
        /// Only options.context is read, wrapped in Some as the context of the emitted node.
        /// </summary>
        public ObjectSymbolIndexOptions options;
        /// <summary>
        /// Source is the control to turn into a node; Result holds the results already computed for
        /// the control's contents and is replayed after the node.
        /// </summary>
        public Folder.Folded<ConcretePageControl, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> PageControlSource;
        /// <summary>
        /// Step counter: 0 before the node is emitted, 1 after it, 2 after Result has been passed
        /// on, 3 finished.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;
        /// <summary>
        /// Last yielded result, read back through LastGenerated; set to null when the sequence
        /// reaches its end.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ObjectIndexSearchResult<SymbolContext> current;

        /// <summary>
        /// Factories pass pc 0 and current null, so a new instance starts by building the node.
        /// </summary>
        public PageControlSearchSequence(ObjectSymbolIndexOptions options, Folder.Folded<ConcretePageControl, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> cpc, int pc, ObjectIndexSearchResult<SymbolContext> current)
        {
            this.options = options;
            this.PageControlSource = cpc;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Returning 1 yields current, returning 2 passes the sequence stored in next on as the
        /// rest of this sequence, and returning 0 ends it; pc is advanced before each return so the
        /// next call resumes at the following step.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
        {
            switch (pc)
            {
                // Second step: the node has been yielded, so the folded results for the control's
                // contents follow it.
                case 1:
                    pc = 2;
                    next = PageControlSource.Result;
                    return 2;
                // Any call after the hand-over finishes the sequence and moves to the terminal
                // state 3.
                case 2:
                    pc = 3;
                    current = null;
                    return 0;
                // Terminal state: repeated calls keep returning 0 and keep current null.
                case 3:
                    current = null;
                    return 0;
                // First step (pc 0): picks the node constructor from the control's variant; every
                // branch gives the node empty property and trigger lists.
                default:
                    ConcretePageControl control = PageControlSource.Source;
                    PageControlIndexNode<SymbolContext> r;
                    switch (control)
                    {
                        // Only the field variant also takes a Position, which is fixed at (0, 0,
                        // 0, 0) here; the field's Expression is copied into the node.
                        case ConcretePageControl.FieldControl field:
                            r = PageControlIndexNode<SymbolContext>.NewField(new FieldControlIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), field.Name, field.Expression, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, new Position(0, 0, 0, 0)));
                            break;
                        case ConcretePageControl.ChartPartControl chartPart:
                            r = PageControlIndexNode<SymbolContext>.NewChartPart(new ChartPartControlIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), chartPart.Name, chartPart.ChartPartType, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty));
                            break;
                        case ConcretePageControl.SystemPartControl systemPart:
                            r = PageControlIndexNode<SymbolContext>.NewSystemPart(new SystemPartControlIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), systemPart.Name, systemPart.SystemPartType, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty));
                            break;
                        case ConcretePageControl.PagePart pagePart:
                            r = PageControlIndexNode<SymbolContext>.NewPagePart(new PagePartControlIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), pagePart.Name, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, pagePart.Part));
                            break;
                        case ConcretePageControl.UserControl userControl:
                            r = PageControlIndexNode<SymbolContext>.NewUserControl(new PageUserControlIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), userControl.Name, userControl.Control, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty));
                            break;
                        // A group node also starts with empty lists of inner controls and actions;
                        // its contents reach the caller as separate results from
                        // PageControlSource.Result, not as children of this node.
                        case ConcretePageControl.PageGroupControl group:
                            r = PageControlIndexNode<SymbolContext>.NewGroup(new PageGroupControlIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), group.Kind, group.Name, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, FSharpList<PageControlIndexNode<SymbolContext>>.Empty, FSharpList<PageActionIndexNode<SymbolContext>>.Empty));
                            break;
                        // Every variant not matched above is cast to LabelControl; a control of
                        // any other variant would make this cast throw InvalidCastException.
                        default:
                            ConcretePageControl.LabelControl label = (ConcretePageControl.LabelControl)control;
                            r = PageControlIndexNode<SymbolContext>.NewLabel(new LabelControlIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), label.Name, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty));
                            break;
                    }

                    // Setting pc to 1 before returning makes the next call hand over
                    // PageControlSource.Result instead of building the node again.
                    pc = 1;
                    current = ObjectIndexSearchResult<SymbolContext>.NewPageControlIndex(r);
                    return 1;
            }
        }

        /// <summary>
        /// Closing jumps straight to the terminal state; there is no enumerator or other resource
        /// to release.
        /// </summary>
        public override void Close()
        {
            pc = 3;
        }

        /// <summary>
        /// False because this machine never holds an open inner enumerator that would need
        /// disposing on Close.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return false;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override ObjectIndexSearchResult<SymbolContext> LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// A new machine at pc 0 sharing the same options and fold result, so each enumeration
        /// builds and yields the control node again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
        {
            return new PageControlSearchSequence(
                options,
                PageControlSource,
                0,
                null);
        }
    }

    /// <summary>
    /// Closure over options that turns a folded concrete control into a PageControlSearchSequence.
    /// </summary>
    [Serializable]
    internal sealed class PageControlIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Folder.Folded<ConcretePageControl, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
        public ObjectSymbolIndexOptions options;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageControlIndexer(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        /// <summary>
        /// Returns a sequence that is not yet started; nothing is computed until it is enumerated.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Folder.Folded<ConcretePageControl, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> cpc, ImmutableArray<Position> p)
        {
            return new PageControlSearchSequence(options, cpc, 0, null);
        }
    }

    /// <summary>
    /// Sequence for a control area: yields an Area node, then every result of pcacc.Result one by
    /// one, then passes on pacc.Result. With control results c1 and c2 and property results q1,
    /// enumeration gives area, c1, c2, q1.
    /// </summary>
    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PageAreaSearchSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
        public ObjectSymbolIndexOptions options;
        /// <summary>
        /// Identifier stored as the area node's name.
        /// </summary>
        public Identifier AreaName;
        public Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pcacc;
        /// <summary>
        /// Fold over the area's properties; its Result is passed on last as the remainder of the
        /// sequence.
        /// </summary>
        public Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
        /// <summary>
        /// Enumerator over pcacc.Result while the control results are being yielded; null before
        /// and after that phase.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum;
        /// <summary>
        /// States: 0 start, 1 area yielded, 2 enumerator opened, 3 a control result yielded, 4
        /// property results passed on, 5 finished.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ObjectIndexSearchResult<SymbolContext> current;

        public PageAreaSearchSequence(ObjectSymbolIndexOptions options, Identifier aid, Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pcacc, Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum, int pc, ObjectIndexSearchResult<SymbolContext> current)
        {
            this.options = options;
            this.AreaName = aid;
            this.pcacc = pcacc;
            this.pacc = pacc;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Same return protocol as the control sequence: 1 yields current, 2 passes next on, 0
        /// ends.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
        {
            switch (pc)
            {
                // States 1 and 3 share the loop body; only state 1 opens the enumerator, and state
                // 3 resumes with the next MoveNext.
                case 1:
                case 3:
                    if (pc == 1)
                    {
                        // pc becomes 2 as soon as the enumerator exists, so if MoveNext throws,
                        // CheckClose and Close still see an enumerator that must be disposed.
                        @enum = pcacc.Result.GetEnumerator();
                        pc = 2;
                    }

                    if (@enum.MoveNext())
                    {
                        ObjectIndexSearchResult<SymbolContext> r = @enum.Current;
                        // State 3 tells the next call to continue the same enumerator rather than
                        // open a new one.
                        pc = 3;
                        current = r;
                        return 1;
                    }

                    // Falls out of the switch once the control results are exhausted, into the
                    // hand-over of the property results below.
                    break;
                // State 2 goes straight to the hand-over, disposing whatever enumerator is held.
                case 2:
                    break;
                // A call after the property results were passed on finishes the sequence.
                case 4:
                    pc = 5;
                    current = null;
                    return 0;
                case 5:
                    current = null;
                    return 0;
                // First step: the area node gets empty property and inner-control lists; the
                // controls follow as separate results.
                default:
                    pc = 1;
                    current = ObjectIndexSearchResult<SymbolContext>.NewPageControlIndex(PageControlIndexNode<SymbolContext>.NewArea(new PageControlAreaIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), AreaName, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<PageControlIndexNode<SymbolContext>>.Empty)));
                    return 1;
            }

            // pc is set to 5 before Dispose so that a throwing Dispose leaves the machine finished
            // rather than in an enumerator state.
            pc = 5;
            @enum?.Dispose();
            @enum = null;
            // State 4 marks that pacc.Result has been passed on, so any later call ends the
            // sequence.
            pc = 4;
            next = pacc.Result;
            return 2;
        }

        /// <summary>
        /// Loops until the finished state, disposing the open control enumerator when in state 2 or
        /// 3; an exception is kept in _o and rethrown after the state is settled.
        /// </summary>
        public override void Close()
        {
            Exception _o = null;
            while (pc != 5)
            {
                try
                {
                    if (pc == 2 || pc == 3)
                    {
                        // pc moves to 5 before Dispose, so the loop ends even when Dispose throws.
                        pc = 5;
                        @enum?.Dispose();
                    }

                    pc = 5;
                    current = null;
                }
                catch (Exception e)
                {
                    // Non-Exception objects thrown by other languages arrive wrapped in
                    // RuntimeWrappedException; the wrapped object is taken as the exception to
                    // rethrow.
                    object result = e is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
                    Exception ex = (Exception)result;
                    _o = ex;
                }
            }

            if (_o != null)
                throw _o;
        }

        /// <summary>
        /// True only while an enumerator over pcacc.Result is open (states 2 and 3), the only
        /// states in which Close has something to dispose.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 2:
                    case 3:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override ObjectIndexSearchResult<SymbolContext> LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Fresh machine at state 0 with no enumerator, so each enumeration reopens pcacc.Result
        /// from its start.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
        {
            return new PageAreaSearchSequence(
                options,
                AreaName,
                pcacc,
                pacc,
                null,
                0,
                null);
        }
    }

    /// <summary>
    /// Closure over options that creates an area sequence from an identifier and the folded
    /// controls and properties.
    /// </summary>
    [Serializable]
    internal sealed class PageAreaSearchFactory : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
        public ObjectSymbolIndexOptions options;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageAreaSearchFactory(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier aid, Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pcacc, Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, ImmutableArray<Position> p)
        {
            // The enumerator argument is null because the enumerator over pcacc.Result is opened
            // only on the step after the area node is yielded.
            return new PageAreaSearchSequence(options, aid, pcacc, pacc, null, 0, null);
        }
    }

    /// <summary>
    /// Sequence for a page action: yields one Action node named ActionName, then passes on the
    /// folded property results in pacc.Result.
    /// </summary>
    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PageActionSearchSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
        public ObjectSymbolIndexOptions options;
        public Identifier ActionName;
        /// <summary>
        /// Fold over the action's properties; its Result follows the action node.
        /// </summary>
        public Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
        /// <summary>
        /// States: 0 start, 1 action yielded, 2 properties passed on, 3 finished.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ObjectIndexSearchResult<SymbolContext> current;

        public PageActionSearchSequence(ObjectSymbolIndexOptions options, Identifier aid, Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, int pc, ObjectIndexSearchResult<SymbolContext> current)
        {
            this.options = options;
            this.ActionName = aid;
            this.pacc = pacc;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Steps in the same order as the control sequence: node first, then the property results,
        /// then the end.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
        {
            switch (pc)
            {
                // After the action node, the property results become the rest of the sequence.
                case 1:
                    pc = 2;
                    next = pacc.Result;
                    return 2;
                // A call after the hand-over finishes the sequence.
                case 2:
                    pc = 3;
                    current = null;
                    return 0;
                case 3:
                    current = null;
                    return 0;
                // The action node starts with empty property, trigger and sub-action lists, and
                // its last constructor argument is null.
                default:
                    PageActionIndexNode<SymbolContext> _r_ = PageActionIndexNode<SymbolContext>.NewAction(new PageRealActionIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), ActionName, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, FSharpList<PageActionIndexNode<SymbolContext>>.Empty, null));
                    pc = 1;
                    current = ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex(_r_);
                    return 1;
            }
        }

        /// <summary>
        /// Jumps to the terminal state; there is nothing open to release.
        /// </summary>
        public override void Close()
        {
            pc = 3;
        }

        /// <summary>
        /// False because this machine never holds an inner enumerator.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return false;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override ObjectIndexSearchResult<SymbolContext> LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// New machine at state 0, so each enumeration yields a new action node.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
        {
            return new PageActionSearchSequence(
                options,
                ActionName,
                pacc,
                0,
                null);
        }
    }

    /// <summary>
    /// Closure over options that builds a PageActionSearchSequence from an action identifier and
    /// its folded properties.
    /// </summary>
    [Serializable]
    internal sealed class PageActionIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
        public ObjectSymbolIndexOptions options;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageActionIndexer(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier aid, Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
        {
            return new PageActionSearchSequence(options, aid, pacc, 0, null);
        }
    }

    /// <summary>
    /// One-element sequence: yields a Separator action node for aid and then ends, without any
    /// folded results passed on.
    /// </summary>
    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PageSeparatorSearchSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
        public ObjectSymbolIndexOptions options;
        public Identifier aid;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ObjectIndexSearchResult<SymbolContext> current;

        public PageSeparatorSearchSequence(ObjectSymbolIndexOptions options, Identifier aid, int pc, ObjectIndexSearchResult<SymbolContext> current)
        {
            this.options = options;
            this.aid = aid;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Only returns 1 once and then 0; this sequence never returns 2, so next is never set.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
        {
            switch (pc)
            {
                // Second call ends the sequence and clears current.
                case 1:
                    pc = 2;
                    current = null;
                    return 0;
                case 2:
                    current = null;
                    return 0;
                // First call: wraps the separator node as a PageActionIndex result.
                default:
                    PageActionIndexNode<SymbolContext> _r_ = PageActionIndexNode<SymbolContext>.NewSeparator(new PageActionSeparatorIndexNode<SymbolContext>(new FSharpOption<SymbolContext>(options.context), aid));
                    pc = 1;
                    current = ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex(_r_);
                    return 1;
            }
        }

        /// <summary>
        /// Closing moves straight to state 2, the terminal state of this machine.
        /// </summary>
        public override void Close()
        {
            pc = 2;
        }

        /// <summary>
        /// False because no enumerator is ever opened here.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return false;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override ObjectIndexSearchResult<SymbolContext> LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Fresh machine at state 0, so each enumeration yields the separator again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
        {
            return new PageSeparatorSearchSequence(
                options,
                aid,
                0,
                null);
        }
    }

    /// <summary>
    /// Despite its name, this closure returns the separator sequence for the given identifier.
    /// </summary>
    [Serializable]
    internal sealed class PageControlNameIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
        public ObjectSymbolIndexOptions options;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageControlNameIndexer(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier aid)
        {
            // Created not started; the separator node is built only when enumerated.
            return new PageSeparatorSearchSequence(options, aid, 0, null);
        }
    }

    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class PageActionGroupSearchSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
        /// <summary>
        /// Context source for the nodes this sequence emits, like the other sequences in this
        /// class.
        /// </summary>
        public ObjectSymbolIndexOptions options;
        /// <summary>
        /// Identifier of the action group.
        /// </summary>
        public Identifier GroupName;
        /// <summary>
        /// Fold over the group's properties.
        /// </summary>
        public Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
        /// <summary>
        /// Fold over the actions inside the group.
        /// </summary>
        public Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> paacc;
        /// <summary>
        /// Holds an enumerator across calls, as the area sequence does for its inner control
        /// results.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum;
        /// <summary>
        /// Step counter, initialised from the constructor's pc argument.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;
        /// <summary>
        /// Last yielded result.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ObjectIndexSearchResult<SymbolContext> current;

        /// <summary>
        /// The pc argument is stored in State; callers pass the starting state here in the same way
        /// as for the other sequences.
        /// </summary>
        public PageActionGroupSearchSequence(ObjectSymbolIndexOptions options, Identifier aid, Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> paacc, IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum, int pc, ObjectIndexSearchResult<SymbolContext> current)
        {
            this.options = options;
            this.GroupName = aid;
            this.pacc = pacc;
            this.paacc = paacc;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }
    }
}
