/*
 * Function objects that a fold over page syntax uses to gather Container values into one flat
 * sequence. Every callback gets a NodePath plus the Folded results of a node's children, reads
 * each child's Result, and either passes it through or concatenates results in a fixed order with
 * SeqModule.Append. Stateless callbacks are shared through a static Instance field, so callers
 * need not allocate them per use. Page and page-extension callbacks are curried: the first call
 * captures the child results in a body object, and a later call with an Identifier and positions
 * produces the sequence. Absent optional children arrive as null, which is how F# represents None,
 * so they add nothing to the output.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using IxdaRio.ViewModel;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
    /// <summary>
    /// Callback for a concrete page action node: it yields the folded result of its single child
    /// and ignores the path and positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConcretePageActionClosure : OptimizedClosures.FSharpFunc<NodePath, Folded<ConcretePageAction, global::System.Collections.Generic.IEnumerable<Container>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConcretePageActionClosure()
        {
        }

        /// <summary>
        /// Returns the child's accumulated sequence unchanged, so a concrete action contributes
        /// exactly what its inner fold produced.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(NodePath ctx, Folded<ConcretePageAction, global::System.Collections.Generic.IEnumerable<Container>> cpaacc, ImmutableArray<Position> p)
        {
            return cpaacc.Result;
        }

        /// <summary>
        /// Holds no fields, so one shared instance serves every call.
        /// </summary>
        internal static readonly ConcretePageActionClosure Instance = new ConcretePageActionClosure();
    }

    /// <summary>
    /// Constant function over NodePath: whatever path it is given, it returns the sequence supplied
    /// at construction, which suits a seed value for the fold.
    /// </summary>
    [global::System.Serializable]
    internal sealed class InitialClosure : FSharpFunc<NodePath, global::System.Collections.Generic.IEnumerable<Container>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerable<Container> initial;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal InitialClosure(global::System.Collections.Generic.IEnumerable<Container> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The path argument is ignored, so two calls with different paths return the same sequence
        /// object.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(NodePath ctx)
        {
            return this.initial;
        }
    }

    /// <summary>
    /// Joins the folded results of two page action areas into one sequence.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageActionAreaCombinerClosure : OptimizedClosures.FSharpFunc<NodePath, Folded<PageActionArea, global::System.Collections.Generic.IEnumerable<Container>>, Folded<PageActionArea, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageActionAreaCombinerClosure()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(NodePath ctx, Folded<PageActionArea, global::System.Collections.Generic.IEnumerable<Container>> paa1cc, Folded<PageActionArea, global::System.Collections.Generic.IEnumerable<Container>> paa2cc)
        {
            // The first area's containers come first, then the second's; for [A] and [B, C] the
            // result enumerates A, B, C.
            return SeqModule.Append<Container>(paa1cc.Result, paa2cc.Result);
        }

        internal static readonly PageActionAreaCombinerClosure Instance = new PageActionAreaCombinerClosure();
    }

    /// <summary>
    /// Callback for a page action: merges the action's nested result with the result of its
    /// property list.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageActionClosure : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageAction, global::System.Collections.Generic.IEnumerable<Container>>, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageActionClosure()
        {
        }

        /// <summary>
        /// The identifier argument takes no part in the result; only the two folded children
        /// matter.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(NodePath ctx, Identifier aaid, Folded<PageAction, global::System.Collections.Generic.IEnumerable<Container>> paacc, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>> pacc)
        {
            // Nested action containers precede property containers, e.g. [X] and [P1, P2] give X,
            // P1, P2.
            return SeqModule.Append<Container>(paacc.Result, pacc.Result);
        }

        internal static readonly PageActionClosure Instance = new PageActionClosure();
    }

    /// <summary>
    /// Callback for a page control: its property results, optionally followed by the results of a
    /// nested extension layout.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ControlClosure : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>>, FSharpOption<Folded<PageExtensionLayout, global::System.Collections.Generic.IEnumerable<Container>>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ControlClosure()
        {
        }

        /// <summary>
        /// The identifier and positions are not used; the output depends only on the property fold
        /// and the optional layout fold.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(NodePath ctx, Identifier vid, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>> pacc, FSharpOption<Folded<PageExtensionLayout, global::System.Collections.Generic.IEnumerable<Container>>> laccOpt, ImmutableArray<Position> p)
        {
            // Property containers always lead the output, whether or not a layout is present.
            global::System.Collections.Generic.IEnumerable<Container> attributes = pacc.Result;
            // A null option means None, i.e. the control has no layout; in that case only the
            // properties are returned.
            if (laccOpt != null)
            {
                FSharpOption<Folded<PageExtensionLayout, global::System.Collections.Generic.IEnumerable<Container>>> lacc = laccOpt;
                // Unwraps Some to reach the folded layout result.
                Folded<PageExtensionLayout, global::System.Collections.Generic.IEnumerable<Container>> forSchemaNode = lacc.Value;
                // With properties [P] and layout [L1, L2] the result is P, L1, L2.
                return SeqModule.Append<Container>(attributes, forSchemaNode.Result);
            }
            // No layout: the property sequence itself is returned, not a copy.
            return attributes;
        }

        internal static readonly ControlClosure Instance = new ControlClosure();
    }

    /// <summary>
    /// Combines one control entry's result with the result of a list of such entries, matching a
    /// head-then-rest walk over the control list.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageControlListCombinerClosure : OptimizedClosures.FSharpFunc<NodePath, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageControlListCombinerClosure()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(NodePath ctx, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>> pv1acc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, global::System.Collections.Generic.IEnumerable<Container>> pv2acc)
        {
            // The single entry's containers come before the rest of the list, so list order is
            // kept: entries e1, e2, e3 yield e1's containers, then e2's, then e3's.
            return SeqModule.Append<Container>(pv1acc.Result, pv2acc.Result);
        }

        internal static readonly PageControlListCombinerClosure Instance = new PageControlListCombinerClosure();
    }

    /// <summary>
    /// Pass-through callback for a page action area wrapper; path and positions are ignored.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageActionAreaClosure : OptimizedClosures.FSharpFunc<NodePath, Folded<PageActionArea, global::System.Collections.Generic.IEnumerable<Container>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageActionAreaClosure()
        {
        }

        /// <summary>
        /// The wrapper adds nothing of its own, so the inner area's result is the answer.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(NodePath ctx, Folded<PageActionArea, global::System.Collections.Generic.IEnumerable<Container>> paaacc, ImmutableArray<Position> p)
        {
            return paaacc.Result;
        }

        internal static readonly PageActionAreaClosure Instance = new PageActionAreaClosure();
    }

    /// <summary>
    /// Pass-through callback for a page control area wrapper, ignoring path and positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageControlAreaClosure : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControlArea, global::System.Collections.Generic.IEnumerable<Container>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageControlAreaClosure()
        {
        }

        /// <summary>
        /// Returns the inner area's folded sequence unchanged.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(NodePath ctx, Folded<PageControlArea, global::System.Collections.Generic.IEnumerable<Container>> pcaacc, ImmutableArray<Position> p)
        {
            return pcaacc.Result;
        }

        internal static readonly PageControlAreaClosure Instance = new PageControlAreaClosure();
    }

    /// <summary>
    /// Pass-through callback for a node that wraps a list of control entries.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageControlListClosure : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageControlListClosure()
        {
        }

        /// <summary>
        /// Yields the list's accumulated result, which the list combiner has already put in order.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(NodePath ctx, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, global::System.Collections.Generic.IEnumerable<Container>> pvlacc)
        {
            return pvlacc.Result;
        }

        internal static readonly PageControlListClosure Instance = new PageControlListClosure();
    }

    /// <summary>
    /// First stage of the page callback: takes the path and the folded property, optional layout,
    /// optional actions and code results, and returns a function still awaiting an identifier and
    /// positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageClosure : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>>, FSharpOption<Folded<PageLayout, global::System.Collections.Generic.IEnumerable<Container>>>, FSharpOption<Folded<PageActions, global::System.Collections.Generic.IEnumerable<Container>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageClosure()
        {
        }

        /// <summary>
        /// Does no combining itself; the work is deferred until the returned function is applied to
        /// its last two arguments.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>> Invoke(NodePath ctx, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>> pacc, FSharpOption<Folded<PageLayout, global::System.Collections.Generic.IEnumerable<Container>>> placc, FSharpOption<Folded<PageActions, global::System.Collections.Generic.IEnumerable<Container>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>> cacc)
        {
            // Captures all five inputs and this closure in a new body object, whose Invoke does
            // the concatenation.
            return new PageBodyClosure(this, ctx, pacc, placc, paacc, cacc);
        }

        /// <summary>
        /// Shared because the first stage keeps no state of its own; per-call state lives in
        /// PageBodyClosure.
        /// </summary>
        internal static readonly PageClosure Instance = new PageClosure();
    }

    /// <summary>
    /// Second stage of the page callback, holding the child results captured by PageClosure until
    /// the identifier and positions arrive.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageBodyClosure : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        /// <summary>
        /// Back-reference to the closure that created this one; Invoke does not read it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public PageClosure parent;

        /// <summary>
        /// Path of the page node as given to the first stage; kept but not used by Invoke.
        /// </summary>
        public NodePath ctx;

        /// <summary>
        /// Folded page properties; their containers always open the result.
        /// </summary>
        public Folded<Property, global::System.Collections.Generic.IEnumerable<Container>> pacc;

        /// <summary>
        /// Folded page layout, or null when the page has none.
        /// </summary>
        public FSharpOption<Folded<PageLayout, global::System.Collections.Generic.IEnumerable<Container>>> placc;

        /// <summary>
        /// Folded page actions, or null when the page has none.
        /// </summary>
        public FSharpOption<Folded<PageActions, global::System.Collections.Generic.IEnumerable<Container>>> paacc;

        /// <summary>
        /// Folded result of the code part (variables, procedures, events); always appended last.
        /// </summary>
        public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>> cacc;

        /// <summary>
        /// Stores the captured arguments as given, with no checks or copying.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageBodyClosure(PageClosure parent, NodePath ctx, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>> pacc, FSharpOption<Folded<PageLayout, global::System.Collections.Generic.IEnumerable<Container>>> placc, FSharpOption<Folded<PageActions, global::System.Collections.Generic.IEnumerable<Container>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>> cacc)
        {
            this.parent = parent;
            this.ctx = ctx;
            this.pacc = pacc;
            this.placc = placc;
            this.paacc = paacc;
            this.cacc = cacc;
        }

        /// <summary>
        /// Builds the page's sequence in the order properties, layout, actions, code; the
        /// identifier and positions do not change it.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<Container> Invoke(Identifier keywordId, ImmutableArray<Position> p)
        {
            // Start from the property containers.
            global::System.Collections.Generic.IEnumerable<Container> prop = this.pacc.Result;
            global::System.Collections.Generic.IEnumerable<Container> attr;
            // A null layout option means None, so the layout step adds nothing.
            if (this.placc != null)
            {
                Folded<PageLayout, global::System.Collections.Generic.IEnumerable<Container>> layout = this.placc.Value;
                // Layout containers follow the properties, e.g. [P] and [L] give P, L.
                attr = SeqModule.Append<Container>(prop, layout.Result);
            }
            else
            {
                // No layout: carry the property sequence forward unchanged.
                attr = prop;
            }
            global::System.Collections.Generic.IEnumerable<Container> part3;
            // The actions option is handled the same way, appended after whatever has been built
            // so far.
            if (this.paacc != null)
            {
                Folded<PageActions, global::System.Collections.Generic.IEnumerable<Container>> actions = this.paacc.Value;
                // With P, L so far and actions [A1, A2] this gives P, L, A1, A2.
                part3 = SeqModule.Append<Container>(attr, actions.Result);
            }
            else
            {
                part3 = attr;
            }
            // The code containers close the sequence. Worked example: properties [P], no layout,
            // actions [A], code [C1, C2] give P, A, C1, C2.
            return SeqModule.Append<Container>(part3, this.cacc.Result);
        }
    }

    /// <summary>
    /// First stage of the page-extension callback, shaped like the page callback but taking
    /// extension layout and extension actions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageExtensionClosure : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>>, FSharpOption<Folded<PageExtensionLayout, global::System.Collections.Generic.IEnumerable<Container>>>, FSharpOption<Folded<PageExtensionActions, global::System.Collections.Generic.IEnumerable<Container>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageExtensionClosure()
        {
        }

        /// <summary>
        /// Defers all combining and returns a function that waits for an identifier and positions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>> Invoke(NodePath ctx, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>> pacc, FSharpOption<Folded<PageExtensionLayout, global::System.Collections.Generic.IEnumerable<Container>>> pelacc, FSharpOption<Folded<PageExtensionActions, global::System.Collections.Generic.IEnumerable<Container>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>> cacc)
        {
            // Captures the five inputs together with this closure in a body object.
            return new PageExtensionBodyClosure(this, ctx, pacc, pelacc, peaacc, cacc);
        }

        /// <summary>
        /// Stateless, so a single instance is reused.
        /// </summary>
        internal static readonly PageExtensionClosure Instance = new PageExtensionClosure();
    }

    [global::System.Serializable]
    internal sealed partial class PageExtensionBodyClosure : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<Container>>
    {
        /// <summary>
        /// Back-reference to the creating closure.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public PageExtensionClosure parent;

        /// <summary>
        /// Path of the page-extension node passed to the first stage.
        /// </summary>
        public NodePath ctx;

        /// <summary>
        /// Folded property result of the extension.
        /// </summary>
        public Folded<Property, global::System.Collections.Generic.IEnumerable<Container>> pacc;

        /// <summary>
        /// Folded extension layout; null stands for None.
        /// </summary>
        public FSharpOption<Folded<PageExtensionLayout, global::System.Collections.Generic.IEnumerable<Container>>> pelacc;

        /// <summary>
        /// Folded extension actions; null stands for None.
        /// </summary>
        public FSharpOption<Folded<PageExtensionActions, global::System.Collections.Generic.IEnumerable<Container>>> peaacc;

        /// <summary>
        /// Folded result of the extension's code part.
        /// </summary>
        public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>> cacc;

        /// <summary>
        /// Keeps the captured arguments exactly as given, with no validation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageExtensionBodyClosure(PageExtensionClosure parent, NodePath ctx, Folded<Property, global::System.Collections.Generic.IEnumerable<Container>> pacc, FSharpOption<Folded<PageExtensionLayout, global::System.Collections.Generic.IEnumerable<Container>>> pelacc, FSharpOption<Folded<PageExtensionActions, global::System.Collections.Generic.IEnumerable<Container>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<Container>> cacc)
        {
            this.parent = parent;
            this.ctx = ctx;
            this.pacc = pacc;
            this.pelacc = pelacc;
            this.peaacc = peaacc;
            this.cacc = cacc;
        }
    }
}
