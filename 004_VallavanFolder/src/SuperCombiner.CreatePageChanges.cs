/*
 * Builds fold results for page declarations, page extensions and control, action and view changes.
 * Each piece is an F# function object that receives child results already wrapped in Folded
 * values, reads their ResultValue and merges them with a caller-supplied curried binary combine
 * function. The page and page-extension functions chain property, optional layout, optional
 * actions and code results from left to right. The smaller classes either merge two child results,
 * return one child result unchanged, or return a fixed initial value. Context, positioning and
 * keyword arguments are accepted to fit the fold signatures, but no Invoke here reads them.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Two-argument function (keyword identifier, positions) that captures a page's already-folded
    /// parts and, when applied, merges them into one result. Its instances are built by
    /// PageDeclarationCombiner, which is passed in as the parent.
    /// </summary>
    [Serializable]
    internal sealed class PageFoldFunction<c, r> : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, r>
    {
        /// <summary>
        /// Curried merge function taken as combine(left)(right). Invoke reads the parent's combine
        /// rather than this copy, so changing this field alone does not change the result.
        /// </summary>
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        /// <summary>
        /// Hidden from debugger variable views. Its combine field is the merge function that Invoke
        /// actually applies.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public SuperCombiner.PageDeclarationCombiner<c, r> ParentFold;

        /// <summary>
        /// Captured context. Invoke never reads it.
        /// </summary>
        public c ctx;

        /// <summary>
        /// Folded result for the page's properties. Its ResultValue is the starting value of the
        /// merge chain.
        /// </summary>
        public Folded<Property, r> pacc;

        /// <summary>
        /// Optional folded layout. A null value is F# None, and the layout step is then skipped.
        /// </summary>
        public FSharpOption<Folded<Vallavan.Syntax.PageLayout, r>> placc;

        /// <summary>
        /// Optional folded page actions. A null value is F# None, and the actions step is then
        /// skipped.
        /// </summary>
        public FSharpOption<Folded<Vallavan.Syntax.PageActions, r>> paacc;

        /// <summary>
        /// Folded result for the code section (variable declarations, procedures, events). It is
        /// always merged last.
        /// </summary>
        public Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Position>>, r> cacc;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageFoldFunction(FSharpFunc<r, FSharpFunc<r, r>> combine, SuperCombiner.PageDeclarationCombiner<c, r> parent, c ctx, Folded<Vallavan.Syntax.Property, r> pacc, FSharpOption<Folded<Vallavan.Syntax.PageLayout, r>> placc, FSharpOption<Folded<Vallavan.Syntax.PageActions, r>> paacc, Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Position>>, r> cacc)
            : base()
        {
            this.combine = combine;
            ParentFold = parent;
            this.ctx = ctx;
            this.pacc = pacc;
            this.placc = placc;
            this.paacc = paacc;
            this.cacc = cacc;
        }

        /// <summary>
        /// Produces combine(combine(combine(properties, layout), actions), code), dropping each
        /// optional step that is None. Example with integer addition as combine: properties 2,
        /// layout 3, no actions and code 4 give combine(combine(2,3),4) = 9. The keyword identifier
        /// and positions are ignored.
        /// </summary>
        public override r Invoke(Vallavan.Syntax.Identifier keywordId, ImmutableArray<Position> p)
        {
            SuperCombiner.PageDeclarationCombiner<c, r> parent = ParentFold;

            Folded<Vallavan.Syntax.Property, r> propertyFold = pacc;

            FSharpOption<Folded<Vallavan.Syntax.PageLayout, r>> layoutFold = placc;

            FSharpOption<Folded<Vallavan.Syntax.PageActions, r>> actionsFold = paacc;

            Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Position>>, r> codeFold = cacc;

            // Read before the optional steps. The final merge with the code result uses this
            // reference.
            FSharpFunc<r, FSharpFunc<r, r>> outerCombine = parent.combine;

            r propertyResult = propertyFold.ResultValue;

            r withLayout;
            // FSharpOption represents None as null, so this test is the Some/None check.
            if (layoutFold != null)
            {
                FSharpOption<Folded<Vallavan.Syntax.PageLayout, r>> optionalValue = layoutFold;

                FSharpFunc<r, FSharpFunc<r, r>> layoutCombine = parent.combine;

                r previous = propertyResult;

                Folded<Vallavan.Syntax.PageLayout, r> value = optionalValue.Value;

                // InvokeFast applies the curried combine to both arguments in one call. The
                // earlier result stays on the left, so for a non-commutative combine, such as list
                // concatenation, properties come before layout.
                withLayout = FSharpFunc<r, r>.InvokeFast(layoutCombine, previous, value.ResultValue);
            }
            else
            {
                // No layout, so the property result is passed on unchanged rather than merged with
                // an empty value.
                withLayout = propertyResult;
            }

            r withActions;
            // Tested independently of the layout branch. Actions can be merged even when layout is
            // None, in which case they are merged straight onto the property result.
            if (actionsFold != null)
            {
                FSharpOption<Folded<Vallavan.Syntax.PageActions, r>> optionalValue2 = actionsFold;

                FSharpFunc<r, FSharpFunc<r, r>> actionsCombine = parent.combine;

                r previous2 = withLayout;

                Folded<Vallavan.Syntax.PageActions, r> value2 = optionalValue2.Value;

                // Actions are appended to whatever the layout step produced, keeping the order
                // properties, layout, actions.
                withActions = FSharpFunc<r, r>.InvokeFast(actionsCombine, previous2, value2.ResultValue);
            }
            else
            {
                withActions = withLayout;
            }

            // The code result is merged last and unconditionally, so a page always contributes at
            // least combine(properties, code).
            return FSharpFunc<r, r>.InvokeFast(outerCombine, withActions, codeFold.ResultValue);
        }
    }

    /// <summary>
    /// Four-argument curried function (context, properties, optional extension layout, optional
    /// extension actions, code) that captures its inputs and returns a PageExtensionFoldFunction
    /// still waiting for the keyword identifier and positions.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Property, r>, FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>>, FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>>, Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Position>>, r>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<Position>, r>>>
    {
        /// <summary>
        /// Merge function shared with every PageExtensionFoldFunction created here. Those functions
        /// read it back through their parent reference.
        /// </summary>
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageExtensionFoldFactory(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        /// <summary>
        /// Each call allocates a new function object that holds this factory as its parent. No
        /// merging happens until that returned function is applied.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<Position>, r>> Invoke(c ctx, Folded<Vallavan.Syntax.Property, r> pacc, FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>> pelacc, FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>> peaacc, Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Position>>, r> cacc)
        {
            return new SuperCombiner.PageExtensionFoldFunction<c, r>(combine, this, ctx, pacc, pelacc, peaacc, cacc);
        }
    }

    /// <summary>
    /// Counterpart of PageFoldFunction for page extensions. The structure and merge order are the
    /// same, but the layout and actions parts have the extension types.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionFoldFunction<c, r> : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Identifier, ImmutableArray<Position>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        /// <summary>
        /// Back-reference to the creating factory. Invoke takes combine from here, not from its own
        /// combine field.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public SuperCombiner.PageExtensionFoldFactory<c, r> ParentExtensionFold;

        public c ctx;

        public Folded<Vallavan.Syntax.Property, r> pacc;

        public FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>> pelacc;

        public FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>> peaacc;

        public Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Position>>, r> cacc;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageExtensionFoldFunction(FSharpFunc<r, FSharpFunc<r, r>> combine, SuperCombiner.PageExtensionFoldFactory<c, r> parent, c ctx, Folded<Vallavan.Syntax.Property, r> pacc, FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>> pelacc, FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>> peaacc, Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Position>>, r> cacc)
            : base()
        {
            this.combine = combine;
            ParentExtensionFold = parent;
            this.ctx = ctx;
            this.pacc = pacc;
            this.pelacc = pelacc;
            this.peaacc = peaacc;
            this.cacc = cacc;
        }

        /// <summary>
        /// Returns combine(combine(combine(properties, extLayout), extActions), code), skipping
        /// each optional part that is None. Example with string concatenation as combine:
        /// properties "P", no layout, actions "A" and code "C" give "PAC". Context, keyword and
        /// positions are not used.
        /// </summary>
        public override r Invoke(Vallavan.Syntax.Identifier keywordId, ImmutableArray<Position> p)
        {
            SuperCombiner.PageExtensionFoldFactory<c, r> parent = ParentExtensionFold;

            Folded<Vallavan.Syntax.Property, r> propertyFold = pacc;

            FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>> layoutFold = pelacc;

            FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>> actionsFold = peaacc;

            Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Position>>, r> codeFold = cacc;

            // All three merges below use the factory's combine taken from this parent reference.
            FSharpFunc<r, FSharpFunc<r, r>> outerCombine = parent.combine;

            r propertyResult = propertyFold.ResultValue;

            r withLayout;
            // Null means F# None. In that case the property result passes through untouched.
            if (layoutFold != null)
            {
                FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>> optionalValue = layoutFold;

                FSharpFunc<r, FSharpFunc<r, r>> layoutCombine = parent.combine;

                r previous = propertyResult;

                Folded<Vallavan.Syntax.PageExtensionLayout, r> value = optionalValue.Value;

                withLayout = FSharpFunc<r, r>.InvokeFast(layoutCombine, previous, value.ResultValue);
            }
            else
            {
                withLayout = propertyResult;
            }

            r withActions;
            // Evaluated whether or not a layout was present. Either way, the actions result is
            // merged onto the current running result.
            if (actionsFold != null)
            {
                FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>> optionalValue2 = actionsFold;

                FSharpFunc<r, FSharpFunc<r, r>> actionsCombine = parent.combine;

                r previous2 = withLayout;

                Folded<Vallavan.Syntax.PageExtensionActions, r> value2 = optionalValue2.Value;

                withActions = FSharpFunc<r, r>.InvokeFast(actionsCombine, previous2, value2.ResultValue);
            }
            else
            {
                withActions = withLayout;
            }

            // The code result is always merged, after the optional parts, so changing the order of
            // these steps changes the output for any non-commutative combine.
            return FSharpFunc<r, r>.InvokeFast(outerCombine, withActions, codeFold.ResultValue);
        }
    }

    /// <summary>
    /// Fold step for a concrete control change that passes the child's folded result through
    /// unchanged. Context and positions are ignored.
    /// </summary>
    [Serializable]
    internal sealed class ConcreteControlChangeFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ConcreteControlChange, r>, ImmutableArray<Position>, r>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ConcreteControlChangeFold()
            : base()
        {
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.ConcreteControlChange, r> cccacc, ImmutableArray<Position> p)
        {
            return cccacc.ResultValue;
        }

        /// <summary>
        /// One shared stateless instance for each type-argument pair, since the function captures
        /// nothing.
        /// </summary>
        internal static readonly SuperCombiner.ConcreteControlChangeFold<c, r> ConcreteControlChangePassThrough = new SuperCombiner.ConcreteControlChangeFold<c, r>();
    }

    /// <summary>
    /// Merges the folded identifier result (left) with the folded page-control result (right). The
    /// positioning argument and the context are ignored.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPageControlFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<Vallavan.Syntax.Identifier, r>, Folded<Vallavan.Syntax.PageControl, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal IdentifierPageControlFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Vallavan.Syntax.Positioning p, Folded<Vallavan.Syntax.Identifier, r> aidacc, Folded<Vallavan.Syntax.PageControl, r> pcacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, aidacc.ResultValue, pcacc.ResultValue);
        }
    }

    /// <summary>
    /// Merges an identifier result and a property result as combine(identifier, property).
    /// NamedPropertyFold and IdentifiedPropertyFold below have the same signature and body.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPropertyFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Identifier, r>, Folded<Vallavan.Syntax.Property, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal IdentifierPropertyFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.Identifier, r> aidacc, Folded<Vallavan.Syntax.Property, r> pacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, aidacc.ResultValue, pacc.ResultValue);
        }
    }

    /// <summary>
    /// Merges the folded leading identifier with the folded identifier-list result, identifier on
    /// the left. Positioning is ignored.
    /// </summary>
    [Serializable]
    internal sealed class PositionedIdentifierListFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<Vallavan.Syntax.Identifier, r>, Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PositionedIdentifierListFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Vallavan.Syntax.Positioning psng, Folded<Vallavan.Syntax.Identifier, r> aidacc, Folded<FSharpList<Vallavan.Syntax.Identifier>, r> cidsacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, aidacc.ResultValue, cidsacc.ResultValue);
        }
    }

    /// <summary>
    /// One-argument fold that ignores the context and returns the value fixed at construction.
    /// </summary>
    [Serializable]
    internal sealed class ConstantFold<c, r> : FSharpFunc<c, r>
    {
        public r initial;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ConstantFold(r initial)
            : base()
        {
            this.initial = initial;
        }

        /// <summary>
        /// Returns the same captured value on every call, so for a reference type every caller
        /// receives the same object.
        /// </summary>
        public override r Invoke(c ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Merges the results of two control changes as combine(first, second), keeping their order for
    /// a non-commutative combine.
    /// </summary>
    [Serializable]
    internal sealed class ControlChangePairFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ControlChange, r>, Folded<Vallavan.Syntax.ControlChange, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ControlChangePairFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.ControlChange, r> cc1acc, Folded<Vallavan.Syntax.ControlChange, r> cc2acc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, cc1acc.ResultValue, cc2acc.ResultValue);
        }
    }

    /// <summary>
    /// Single-child step for a control change. It forwards the child's ResultValue without applying
    /// combine.
    /// </summary>
    [Serializable]
    internal sealed class ControlChangeFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ControlChange, r>, r>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ControlChangeFold()
            : base()
        {
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.ControlChange, r> ccacc)
        {
            return ccacc.ResultValue;
        }

        /// <summary>
        /// Shared instance for each type-argument pair. Safe to reuse because the class has no
        /// fields.
        /// </summary>
        internal static readonly SuperCombiner.ControlChangeFold<c, r> ControlChangePassThrough = new SuperCombiner.ControlChangeFold<c, r>();
    }

    /// <summary>
    /// Pass-through step for a concrete action change. It returns the child result and drops the
    /// context and positions.
    /// </summary>
    [Serializable]
    internal sealed class ConcreteActionChangeFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ConcreteActionChange, r>, ImmutableArray<Position>, r>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ConcreteActionChangeFold()
            : base()
        {
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.ConcreteActionChange, r> cacacc, ImmutableArray<Position> p)
        {
            return cacacc.ResultValue;
        }

        /// <summary>
        /// Shared stateless instance, created once for each closed generic type.
        /// </summary>
        internal static readonly SuperCombiner.ConcreteActionChangeFold<c, r> ConcreteActionChangePassThrough = new SuperCombiner.ConcreteActionChangeFold<c, r>();
    }

    /// <summary>
    /// Merges the folded identifier result with the folded page-action result, identifier first.
    /// Positioning and context are unused.
    /// </summary>
    [Serializable]
    internal sealed class PageActionFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<Vallavan.Syntax.Identifier, r>, Folded<Vallavan.Syntax.PageAction, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageActionFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Vallavan.Syntax.Positioning p, Folded<Vallavan.Syntax.Identifier, r> aidacc, Folded<Vallavan.Syntax.PageAction, r> paacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, aidacc.ResultValue, paacc.ResultValue);
        }
    }

    /// <summary>
    /// Merges combine(identifier, property), with the same body as IdentifierPropertyFold.
    /// </summary>
    [Serializable]
    internal sealed class NamedPropertyFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Identifier, r>, Folded<Vallavan.Syntax.Property, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal NamedPropertyFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.Identifier, r> aidacc, Folded<Vallavan.Syntax.Property, r> pacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, aidacc.ResultValue, pacc.ResultValue);
        }
    }

    /// <summary>
    /// Merges the folded identifier with the folded identifier list, the same computation as
    /// PositionedIdentifierListFold.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<Vallavan.Syntax.Identifier, r>, Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal IdentifierListFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Vallavan.Syntax.Positioning psng, Folded<Vallavan.Syntax.Identifier, r> aidacc, Folded<FSharpList<Vallavan.Syntax.Identifier>, r> idsacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, aidacc.ResultValue, idsacc.ResultValue);
        }
    }

    /// <summary>
    /// Constant fold. It ignores the context and always yields the initial value given to the
    /// constructor.
    /// </summary>
    [Serializable]
    internal sealed class ConstantValueFold<c, r> : FSharpFunc<c, r>
    {
        public r initial;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ConstantValueFold(r initial)
            : base()
        {
            this.initial = initial;
        }

        public override r Invoke(c ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Merges the results of two action changes in the order given, first on the left.
    /// </summary>
    [Serializable]
    internal sealed class ActionChangePairFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ActionChange, r>, Folded<Vallavan.Syntax.ActionChange, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ActionChangePairFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.ActionChange, r> ac1acc, Folded<Vallavan.Syntax.ActionChange, r> ac2acc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, ac1acc.ResultValue, ac2acc.ResultValue);
        }
    }

    /// <summary>
    /// Single-child step for an action change. It returns the child's result as is.
    /// </summary>
    [Serializable]
    internal sealed class ActionChangeFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ActionChange, r>, r>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ActionChangeFold()
            : base()
        {
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.ActionChange, r> acacc)
        {
            return acacc.ResultValue;
        }

        /// <summary>
        /// Shared parameterless instance for each type-argument pair.
        /// </summary>
        internal static readonly SuperCombiner.ActionChangeFold<c, r> ActionChangePassThrough = new SuperCombiner.ActionChangeFold<c, r>();
    }

    /// <summary>
    /// Pass-through step for a concrete view change. Only the folded child's result is returned.
    /// </summary>
    [Serializable]
    internal sealed class ConcreteViewChangeFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ConcreteViewChange, r>, ImmutableArray<Position>, r>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ConcreteViewChangeFold()
            : base()
        {
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.ConcreteViewChange, r> cvcacc, ImmutableArray<Position> p)
        {
            return cvcacc.ResultValue;
        }

        /// <summary>
        /// Shared stateless instance for each closed generic type.
        /// </summary>
        internal static readonly SuperCombiner.ConcreteViewChangeFold<c, r> ConcreteViewChangePassThrough = new SuperCombiner.ConcreteViewChangeFold<c, r>();
    }

    /// <summary>
    /// Five-argument fold for a view change with an optional identifier and a list of (identifier,
    /// property, optional extension layout, positions) entries.
    /// </summary>
    [Serializable]
    internal sealed class OptionalViewFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<FSharpOption<Vallavan.Syntax.Identifier>, r>, Folded<FSharpList<Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<Position>>>, r>, Vallavan.Syntax.Identifier, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal OptionalViewFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        /// <summary>
        /// Merges the optional-identifier result with the list result as combine(idOpt, list).
        /// Positioning, context and the keyword identifier do not affect the output.
        /// </summary>
        public override r Invoke(c ctx, Vallavan.Syntax.Positioning p, Folded<FSharpOption<Vallavan.Syntax.Identifier>, r> idOptacc, Folded<FSharpList<Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<Position>>>, r> viewacc, Vallavan.Syntax.Identifier keywordId)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, idOptacc.ResultValue, viewacc.ResultValue);
        }
    }

    /// <summary>
    /// Merges combine(identifier, property), the same computation as IdentifierPropertyFold and
    /// NamedPropertyFold.
    /// </summary>
    [Serializable]
    internal sealed class IdentifiedPropertyFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Identifier, r>, Folded<Vallavan.Syntax.Property, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal IdentifiedPropertyFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.Identifier, r> idacc, Folded<Vallavan.Syntax.Property, r> pacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, idacc.ResultValue, pacc.ResultValue);
        }
    }

    /// <summary>
    /// Like OptionalViewFold, but the second part is a plain identifier list.
    /// </summary>
    [Serializable]
    internal sealed class OptionalViewListFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<FSharpOption<Vallavan.Syntax.Identifier>, r>, Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, Vallavan.Syntax.Identifier, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal OptionalViewListFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        /// <summary>
        /// Merges the optional-identifier result with the identifier-list result, optional
        /// identifier on the left. The remaining arguments are ignored.
        /// </summary>
        public override r Invoke(c ctx, Vallavan.Syntax.Positioning p, Folded<FSharpOption<Vallavan.Syntax.Identifier>, r> idOptacc, Folded<FSharpList<Vallavan.Syntax.Identifier>, r> viewacc, Vallavan.Syntax.Identifier keywordId)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, idOptacc.ResultValue, viewacc.ResultValue);
        }
    }

    /// <summary>
    /// Constant fold that returns its stored initial value whatever the context.
    /// </summary>
    [Serializable]
    internal sealed class ConstantOutputFold<c, r> : FSharpFunc<c, r>
    {
        public r initial;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ConstantOutputFold(r initial)
            : base()
        {
            this.initial = initial;
        }

        public override r Invoke(c ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Merges the results of two view changes as combine(first, second).
    /// </summary>
    [Serializable]
    internal sealed class ViewChangePairFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ViewChange, r>, Folded<Vallavan.Syntax.ViewChange, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ViewChangePairFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            : base()
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Vallavan.Syntax.ViewChange, r> view1acc, Folded<Vallavan.Syntax.ViewChange, r> view2acc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, view1acc.ResultValue, view2acc.ResultValue);
        }
    }

    [Serializable]
    internal sealed partial class ViewChangeFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ViewChange, r>, r>
    {
        /// <summary>
        /// Parameterless, because the step only forwards its child result.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ViewChangeFold()
            : base()
        {
        }

        /// <summary>
        /// Returns the folded view change's result without combining it with anything.
        /// </summary>
        public override r Invoke(c ctx, Folded<Vallavan.Syntax.ViewChange, r> viewacc)
        {
            return viewacc.ResultValue;
        }
    }
}
