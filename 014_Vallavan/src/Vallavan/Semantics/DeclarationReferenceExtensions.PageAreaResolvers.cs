/*
 * Supplies the combining steps for a fold that searches page and page-extension syntax for a
 * NodePath. Each step receives the already folded results of a node's children, as
 * FSharpValueOption<NodePath>, and returns the first one that is Some in a fixed order. Properties
 * come first, then layout, then actions, then code. Each combiner is a stateless singleton held in
 * a static readonly field, so callers can reuse it across folds. The two keyword factories take a
 * node's folded parts and return a curried function of identifier and positions, which does the
 * same first-found selection when it is invoked.
 */
using System.Collections.Immutable;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics;

public static partial class DeclarationReferenceExtensions
{
    internal sealed partial class FirstFoundPathSelector : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageAction, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// The action result takes precedence. For example, with action Some(a) and property
        /// Some(b) the answer is a. With action None the property result is returned as is, even if
        /// it is also None.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aaid, Folded<PageAction, FSharpValueOption<NodePath>> paacc, Folded<Property, FSharpValueOption<NodePath>> pacc) {
            var actionResult = paacc.Result;
            var propertyResult = pacc.Result;
            return actionResult.IsSome ? actionResult : propertyResult;
        }

        /// <summary>
        /// Holds no state, so one shared instance serves every call.
        /// </summary>
        internal static readonly FirstFoundPathSelector FirstFoundPathSelectorInstance = new FirstFoundPathSelector();
    }

    [Serializable]
    internal sealed class PropertyOrLayoutPathSelector : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        internal PropertyOrLayoutPathSelector() {
        }

        /// <summary>
        /// Combines a property result with an optional extension layout result. The property result
        /// wins when both are Some.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier vid, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> laccOpt, ImmutableArray<Position> p) {
            var propertyResult = pacc.Result;
            // A null FSharpOption is how F# represents None, so with no layout part the property
            // result is the only candidate and is returned directly.
            if (laccOpt == null) {
                return propertyResult;
            }
            // Reading Value is only valid here because the null (None) case has already returned.
            var layoutResult = laccOpt.Value.Result;
            // With property None and layout Some(x), the result is Some(x). With both None, the
            // result stays None.
            return propertyResult.IsSome ? propertyResult : layoutResult;
        }

        internal static readonly PropertyOrLayoutPathSelector PropertyOrLayoutPathSelectorInstance = new PropertyOrLayoutPathSelector();
    }

    [Serializable]
    internal sealed class ControlListPathMerger : OptimizedClosures.FSharpFunc<NodePath, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        internal ControlListPathMerger() {
        }

        /// <summary>
        /// Folds a control list pairwise. The head element's result is checked before the result of
        /// the remaining list. For a list of three where only the third matches, the first check
        /// falls through to the rest, and within the rest the second falls through to the third,
        /// yielding that third path.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, FSharpValueOption<NodePath>> pv1acc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> pv2acc) {
            var firstResult = pv1acc.Result;
            var restResult = pv2acc.Result;
            return firstResult.IsSome ? firstResult : restResult;
        }

        internal static readonly ControlListPathMerger ControlListPathMergerInstance = new ControlListPathMerger();
    }

    [Serializable]
    internal sealed class PageActionAreaResolver : OptimizedClosures.FSharpFunc<NodePath, Folded<PageActionArea, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        internal PageActionAreaResolver() {
        }

        /// <summary>
        /// An action area adds nothing of its own, so its folded child result passes straight
        /// through.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<PageActionArea, FSharpValueOption<NodePath>> paaacc, ImmutableArray<Position> p) {
            return paaacc.Result;
        }

        internal static readonly PageActionAreaResolver PageActionAreaResolverInstance = new PageActionAreaResolver();
    }

    [Serializable]
    internal sealed class PageControlAreaResolver : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControlArea, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        internal PageControlAreaResolver() {
        }

        /// <summary>
        /// A control area likewise passes through the result already computed for its contents.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<PageControlArea, FSharpValueOption<NodePath>> pcaacc, ImmutableArray<Position> p) {
            return pcaacc.Result;
        }

        internal static readonly PageControlAreaResolver PageControlAreaResolverInstance = new PageControlAreaResolver();
    }

    [Serializable]
    internal sealed class ControlListResolver : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        internal ControlListResolver() {
        }

        /// <summary>
        /// A control list node forwards the result its list fold produced.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> pvlacc) {
            return pvlacc.Result;
        }

        internal static readonly ControlListResolver ControlListResolverInstance = new ControlListResolver();
    }

    [Serializable]
    internal sealed class KeywordResolverFactory : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>>
    {
        internal KeywordResolverFactory() {
        }

        /// <summary>
        /// Takes the folded parts of a page node and captures them in a PageKeywordResolver. No
        /// search happens until that resolver is invoked with a keyword identifier and positions.
        /// </summary>
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>> Invoke(NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc) {
            return new PageKeywordResolver(this, ctx, pacc, placc, paacc, cacc);
        }

        internal static readonly KeywordResolverFactory KeywordResolverFactoryInstance = new KeywordResolverFactory();
    }

    [Serializable]
    internal sealed class PageKeywordResolver : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Kept alongside the captured parts. The resolver's Invoke does not read it.
        /// </summary>
        public KeywordResolverFactory ParentFactory;
        public NodePath ctx;
        /// <summary>
        /// Folded property result, which is always present and checked first.
        /// </summary>
        public Folded<Property, FSharpValueOption<NodePath>> pacc;
        /// <summary>
        /// Optional layout result; a null value means the page has no layout part.
        /// </summary>
        public FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc;
        /// <summary>
        /// Optional actions result; null means the page has no actions part.
        /// </summary>
        public FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc;
        /// <summary>
        /// Folded result for the page's code part (variables, procedure, event). It is the final
        /// fallback.
        /// </summary>
        public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc;

        internal PageKeywordResolver(KeywordResolverFactory parentFactory, NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc) {
            ParentFactory = parentFactory;
            this.ctx = ctx;
            this.pacc = pacc;
            this.placc = placc;
            this.paacc = paacc;
            this.cacc = cacc;
        }

        /// <summary>
        /// Resolves by priority: property, then layout if present, then actions if present, then
        /// code. Missing optional parts are skipped rather than treated as None results. For
        /// example, with property None, layout absent, actions Some(a) and code Some(c), the loop
        /// never reads layout and returns a.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(Identifier keywordId, ImmutableArray<Position> p) {
            var result = pacc.Result;
            // A null FSharpOption stands for None, so this check skips a page without a layout
            // part.
            if (placc != null) {
                var layoutResult = placc.Value.Result;
                // Only replaces the current result when nothing earlier was found, which keeps an
                // earlier match from being overwritten.
                result = result.IsSome ? result : layoutResult;
            }
            if (paacc != null) {
                var actionsResult = paacc.Value.Result;
                result = result.IsSome ? result : actionsResult;
            }
            // The code result is reached only when every earlier candidate is None. If it is None
            // too, the whole lookup yields None.
            var codeResult = cacc.Result;
            return result.IsSome ? result : codeResult;
        }
    }

    [Serializable]
    internal sealed class ExtensionKeywordResolverFactory : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>>
    {
        internal ExtensionKeywordResolverFactory() {
        }

        /// <summary>
        /// Same role as KeywordResolverFactory, but for page extensions. It captures extension
        /// layout and extension actions parts in place of page layout and page actions.
        /// </summary>
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>> Invoke(NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelacc, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc) {
            return new ExtensionKeywordResolver(this, ctx, pacc, pelacc, peaacc, cacc);
        }

        internal static readonly ExtensionKeywordResolverFactory ExtensionKeywordResolverFactoryInstance = new ExtensionKeywordResolverFactory();
    }

    [Serializable]
    internal sealed class ExtensionKeywordResolver : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Kept alongside the captured parts. Invoke does not read it.
        /// </summary>
        public ExtensionKeywordResolverFactory ParentFactory;
        public NodePath ctx;
        public Folded<Property, FSharpValueOption<NodePath>> pacc;
        /// <summary>
        /// Optional extension layout result; null means the extension has no layout part.
        /// </summary>
        public FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelacc;
        /// <summary>
        /// Optional extension actions result; null means the extension has no actions part.
        /// </summary>
        public FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaacc;
        public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc;

        internal ExtensionKeywordResolver(ExtensionKeywordResolverFactory parentFactory, NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelacc, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc) {
            ParentFactory = parentFactory;
            this.ctx = ctx;
            this.pacc = pacc;
            this.pelacc = pelacc;
            this.peaacc = peaacc;
            this.cacc = cacc;
        }

        /// <summary>
        /// Uses the same priority as PageKeywordResolver.Invoke: property, extension layout,
        /// extension actions, then code. Each optional part is consulted only when it is present
        /// and nothing before it matched.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(Identifier keywordId, ImmutableArray<Position> p) {
            var result = pacc.Result;
            // Null here is None, meaning the extension declares no layout section.
            if (pelacc != null) {
                var layoutResult = pelacc.Value.Result;
                result = result.IsSome ? result : layoutResult;
            }
            if (peaacc != null) {
                var actionsResult = peaacc.Value.Result;
                result = result.IsSome ? result : actionsResult;
            }
            // The code result is the last fallback, so a match inside a property, layout or action
            // always shadows one found in code.
            var codeResult = cacc.Result;
            return result.IsSome ? result : codeResult;
        }
    }

    [Serializable]
    internal sealed partial class ControlChangeResolver : OptimizedClosures.FSharpFunc<NodePath, Folded<ConcreteControlChange, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// An instance is created without any captured state, so nothing needs to be passed in to
        /// build it.
        /// </summary>
        internal ControlChangeResolver() {
        }
    }
}
