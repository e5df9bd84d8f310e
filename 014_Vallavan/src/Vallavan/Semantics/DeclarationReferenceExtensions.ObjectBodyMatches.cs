/*
 * Merges the results that a fold over interface, page and page-extension declarations has already
 * computed for their child nodes into one optional NodePath. The merged value is the first child
 * result that holds a value, taken in a fixed order. Each class is an F# function value whose
 * Invoke receives Folded accumulators and reads their Result. The page and page-extension body
 * matchers work in two stages. The first stage captures the property and section results and
 * returns a closure, which then receives the code-section result. The classes exposed through a
 * static instance carry no fields, so one shared object serves every call.
 */
namespace Vallavan.Semantics;

using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Folder; using static Vallavan.Folder.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

public static partial class DeclarationReferenceExtensions
{
    internal sealed partial class CodeBodyResult
      : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Ignores the positions p and returns the Result of cbacc as it stands, so the answer is
        /// fixed before the positions are supplied.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
        {
            return this.cbacc.Result;
        }
    }

    /// <summary>
    /// Picks between the property result and the procedure result of an interface body, favouring
    /// properties.
    /// </summary>
    [Serializable]
    internal sealed class InterfaceBodyFirstMatch
      : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, Folded<ProcedureDeclaration, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal InterfaceBodyFirstMatch()
        {
        }

        /// <summary>
        /// ctx is unused. Only the two accumulated results decide the answer.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, Folded<ProcedureDeclaration, FSharpValueOption<NodePath>> pdacc)
        {
            FSharpValueOption<NodePath> propertyResult = pacc.Result;
            FSharpValueOption<NodePath> procedureResult = pdacc.Result;
            // If the properties yielded a path, it wins even when a procedure matched too.
            // Otherwise the procedure result is returned, which may itself be empty, giving None
            // overall.
            return propertyResult.IsSome ? propertyResult : procedureResult;
        }

        /// <summary>
        /// Created once and reused, which is sound because the class has no fields.
        /// </summary>
        internal static readonly DeclarationReferenceExtensions.InterfaceBodyFirstMatch edw = new InterfaceBodyFirstMatch();
    }

    /// <summary>
    /// Finishes an interface declaration by passing through the body's combined result. The
    /// context, the extends text, the name list and the positions do not affect it.
    /// </summary>
    [Serializable]
    internal sealed class InterfaceResult
      : OptimizedClosures.FSharpFunc<NodePath, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal InterfaceResult()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string extends, FSharpList<ObjectReference> name, Folded<Tuple<Property, ProcedureDeclaration>, FSharpValueOption<NodePath>> ibacc, ImmutableArray<Position> p)
        {
            return ibacc.Result;
        }

        /// <summary>
        /// Single shared instance, since the class holds no state.
        /// </summary>
        internal static readonly DeclarationReferenceExtensions.InterfaceResult edx = new InterfaceResult();
    }

    /// <summary>
    /// First stage for a page body. It takes the property result and the optional layout, actions
    /// and views results, then defers the decision until the code-section result arrives.
    /// </summary>
    [Serializable]
    internal sealed class PageBodyFirstMatch
      : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageViews, FSharpValueOption<NodePath>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageBodyFirstMatch()
        {
        }

        /// <summary>
        /// Returns a fresh closure that holds this stage's arguments, so each page body gets its
        /// own state while the stage itself stays shared.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc, FSharpOption<Folded<PageViews, FSharpValueOption<NodePath>>> pvacc)
        {
            return new DeclarationReferenceExtensions.PageBodyFirstMatchWithCode(this, ctx, pacc, placc, paacc, pvacc);
        }

        /// <summary>
        /// Shared instance of the first stage. All per-call state lives in the PageBodyFirstMatchWithCode closure it
        /// creates.
        /// </summary>
        internal static readonly DeclarationReferenceExtensions.PageBodyFirstMatch edy = new PageBodyFirstMatch();
    }

    /// <summary>
    /// Second stage for a page body. It holds the first stage's inputs in fields and combines them
    /// with the code-section result when invoked.
    /// </summary>
    [Serializable]
    internal sealed class PageBodyFirstMatchWithCode
      : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Back-reference to the stage that created this closure. Invoke does not read it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public DeclarationReferenceExtensions.PageBodyFirstMatch owner;
        /// <summary>
        /// ctx is stored but not used by Invoke. The optional fields below are null when the page
        /// has no such section, because a null FSharpOption is F#'s None.
        /// </summary>
        public NodePath ctx;
        public Folded<Property, FSharpValueOption<NodePath>> pacc;
        public FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc;
        public FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc;
        public FSharpOption<Folded<PageViews, FSharpValueOption<NodePath>>> pvacc;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageBodyFirstMatchWithCode(DeclarationReferenceExtensions.PageBodyFirstMatch owner, NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc, FSharpOption<Folded<PageViews, FSharpValueOption<NodePath>>> pvacc)
        {
            this.owner = owner;
            this.ctx = ctx;
            this.pacc = pacc;
            this.placc = placc;
            this.paacc = paacc;
            this.pvacc = pvacc;
        }

        /// <summary>
        /// Precedence is properties, then layout, then actions, then views, then code. For example,
        /// if properties give None, layout is absent and actions give Some(a), the result is
        /// Some(a) even if views or code also matched.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc)
        {
            FSharpValueOption<NodePath> found = this.pacc.Result;

            // A null option means the page has no layout section, so it is skipped rather than
            // dereferenced.
            if (this.placc != null)
            {
                FSharpValueOption<NodePath> layoutResult = this.placc.Value.Result;
                // The section's Result is read either way but only adopted while nothing earlier
                // has produced a path. This keeps the earliest match and never overwrites it.
                if (!found.IsSome)
                {
                    found = layoutResult;
                }
            }

            if (this.paacc != null)
            {
                FSharpValueOption<NodePath> actionsResult = this.paacc.Value.Result;
                if (!found.IsSome)
                {
                    found = actionsResult;
                }
            }

            if (this.pvacc != null)
            {
                FSharpValueOption<NodePath> viewsResult = this.pvacc.Value.Result;
                if (!found.IsSome)
                {
                    found = viewsResult;
                }
            }

            FSharpValueOption<NodePath> codeResult = cacc.Result;
            // The code section is the last resort. If every earlier result is None, its result is
            // returned unchanged, and that may be None too.
            return found.IsSome ? found : codeResult;
        }
    }

    /// <summary>
    /// Finishes a page declaration by returning the combined page-body result. The id, name,
    /// context and positions are accepted but not consulted.
    /// </summary>
    [Serializable]
    internal sealed class PageResult
      : OptimizedClosures.FSharpFunc<NodePath, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageResult()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, int id, string name, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> pbacc, ImmutableArray<Position> p)
        {
            return pbacc.Result;
        }

        /// <summary>
        /// Shared stateless instance.
        /// </summary>
        internal static readonly DeclarationReferenceExtensions.PageResult eea = new PageResult();
    }

    /// <summary>
    /// First stage for a page-extension body. It mirrors the page version but takes the extension's
    /// own layout, actions and views result types.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionBodyFirstMatch
      : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageExtensionViews, FSharpValueOption<NodePath>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageExtensionBodyFirstMatch()
        {
        }

        /// <summary>
        /// Captures the arguments in a new closure so that the shared first stage keeps no per-body
        /// state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, FSharpValueOption<NodePath>>> pvaccOpt)
        {
            return new DeclarationReferenceExtensions.PageExtensionBodyFirstMatchWithCode(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
        }

        /// <summary>
        /// Shared instance of the first stage. Per-call state lives in the PageExtensionBodyFirstMatchWithCode closure it creates.
        /// </summary>
        internal static readonly DeclarationReferenceExtensions.PageExtensionBodyFirstMatch eeb = new PageExtensionBodyFirstMatch();
    }

    /// <summary>
    /// Second stage for a page-extension body. Its fields hold the first stage's inputs until the
    /// code-section result is supplied.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionBodyFirstMatchWithCode
      : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public DeclarationReferenceExtensions.PageExtensionBodyFirstMatch owner;
        public NodePath ctx;
        public Folded<Property, FSharpValueOption<NodePath>> pacc;
        public FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelaccOpt;
        public FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaaccOpt;
        public FSharpOption<Folded<PageExtensionViews, FSharpValueOption<NodePath>>> pvaccOpt;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageExtensionBodyFirstMatchWithCode(DeclarationReferenceExtensions.PageExtensionBodyFirstMatch owner, NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, FSharpValueOption<NodePath>>> pvaccOpt)
        {
            this.owner = owner;
            this.ctx = ctx;
            this.pacc = pacc;
            this.pelaccOpt = pelaccOpt;
            this.peaaccOpt = peaaccOpt;
            this.pvaccOpt = pvaccOpt;
        }

        /// <summary>
        /// Precedence here is properties, layout, views, actions, then code, so views come before
        /// actions, unlike the page body. For example, with properties None, layout absent, views
        /// Some(v) and actions Some(a), the result is Some(v).
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc)
        {
            FSharpValueOption<NodePath> found = this.pacc.Result;

            if (this.pelaccOpt != null)
            {
                FSharpValueOption<NodePath> layoutResult = this.pelaccOpt.Value.Result;
                if (!found.IsSome)
                {
                    found = layoutResult;
                }
            }

            // As in the other checks, a null option means the section is absent. A present section
            // replaces found only while found is still None.
            if (this.pvaccOpt != null)
            {
                FSharpValueOption<NodePath> viewsResult = this.pvaccOpt.Value.Result;
                if (!found.IsSome)
                {
                    found = viewsResult;
                }
            }

            if (this.peaaccOpt != null)
            {
                FSharpValueOption<NodePath> actionsResult = this.peaaccOpt.Value.Result;
                if (!found.IsSome)
                {
                    found = actionsResult;
                }
            }

            FSharpValueOption<NodePath> codeResult = cacc.Result;
            // The code-section result is returned only when every earlier source gave None or was
            // absent.
            return found.IsSome ? found : codeResult;
        }
    }

    /// <summary>
    /// Finishes a page extension in two steps. It captures the declaration's parts and returns a
    /// function that still needs the positions.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionResult
      : OptimizedClosures.FSharpFunc<NodePath, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PageExtensionResult()
        {
        }

        /// <summary>
        /// The context, id, name, object reference and body result are captured together in a new
        /// closure, which is later applied to the positions array to produce the answer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> pebacc)
        {
            return new DeclarationReferenceExtensions.PageExtensionResultAtPositions(this, ctx, id, name, oref, pebacc);
        }

        /// <summary>
        /// Shared instance, since the class has no fields and each call's state lives in the
        /// closure it returns.
        /// </summary>
        internal static readonly DeclarationReferenceExtensions.PageExtensionResult eed = new PageExtensionResult();
    }
}
