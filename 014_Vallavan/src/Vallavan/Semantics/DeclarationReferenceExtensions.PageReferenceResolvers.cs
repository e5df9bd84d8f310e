/*
 * Works out, during a fold over page and page-extension syntax, which node path a reference points
 * at. It does this by trying a direct identifier match first and otherwise falling back to results
 * already folded from child nodes. Every resolver calls TryMatchIdentifierStart with its localKey
 * and the current NodePath; when that gives None, it checks child results in a fixed order, and
 * the first non-None value wins. The page and page-extension variants work in two stages: a Start
 * closure takes the context and the child accumulators, and captures them in a resolver that is
 * later applied to an identifier and a position array. The other resolvers take all their inputs
 * in one call and check a single child accumulator.
 */
namespace Vallavan.Semantics;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;

public static partial class DeclarationReferenceExtensions
{
    internal sealed partial class PageReferenceStart : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>>
    {
        /// <summary>
        /// First stage of a curried function. It takes the context and the four kinds of folded
        /// child results for a page, and returns a function still waiting for the identifier and
        /// the positions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>> Invoke(NodePath ctx,
            Folded<Property, FSharpValueOption<NodePath>> pacc,
            FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc,
            FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc)
        {
            // Passes this stage's own localKey and the stage itself to the resolver, so the
            // resolver can later read the key through Stage.
            return new PageReferenceResolver(localKey, this, ctx, pacc, placc, paacc, cacc);
        }
    }

    /// <summary>
    /// Second stage of the page resolver. It holds everything the first stage captured until the
    /// identifier and positions arrive.
    /// </summary>
    [Serializable]
    internal sealed class PageReferenceResolver : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Copy of the key that was passed in at construction. Invoke reads Stage.localKey instead,
        /// and the two hold the same value because PageReferenceStart passes its own key in.
        /// </summary>
        public int localKey;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PageReferenceStart Stage;
        /// <summary>
        /// Node path of the page being resolved. It is the context given to
        /// TryMatchIdentifierStart.
        /// </summary>
        public NodePath ctx;
        /// <summary>
        /// Folded result from the page's properties. It is always present and is the first
        /// fallback.
        /// </summary>
        public Folded<Property, FSharpValueOption<NodePath>> pacc;
        /// <summary>
        /// Folded layout result. It is an F# option, so None is stored as null and this field is
        /// null when the page has no layout.
        /// </summary>
        public FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc;
        /// <summary>
        /// Folded actions result. Like placc, it is null when the page has no actions section.
        /// </summary>
        public FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc;
        /// <summary>
        /// Folded result from the code part (variables, procedures, events and positions). It is
        /// always present and is the last fallback.
        /// </summary>
        public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc;

        [System.Diagnostics.DebuggerNonUserCode]
        internal PageReferenceResolver(int localKey, PageReferenceStart stage, NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc)
        {
            this.localKey = localKey;
            Stage = stage;
            this.ctx = ctx;
            this.pacc = pacc;
            this.placc = placc;
            this.paacc = paacc;
            this.cacc = cacc;
        }

        /// <summary>
        /// Returns the first non-None result in this order: identifier match, properties, layout,
        /// actions, code. Example: the identifier doesn't match, properties give None, layout gives
        /// path A and code gives path B; the result is A. If all five are None, the result is None.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(Identifier keywordId, ImmutableArray<Position> p)
        {
            // Uses the key held by the stage rather than the local copy. Both are equal as long as
            // the resolver is built only through PageReferenceStart.Invoke.
            FSharpValueOption<NodePath> fSharpValueOption = DeclarationReferenceExtensions.TryMatchIdentifierStart(Stage.localKey, keywordId, ctx);
            FSharpValueOption<NodePath> fSharpValueOption2 = pacc.Result;
            // Each fallback replaces the current value only while it is still None, so an earlier
            // match is never overwritten by a later source.
            if (fSharpValueOption.IsNone)
            {
                fSharpValueOption = fSharpValueOption2;
            }
            // A null check is how an F# option None is tested. Skipping it would dereference Value
            // on an absent layout.
            if (placc != null)
            {
                fSharpValueOption2 = placc.Value.Result;
                if (fSharpValueOption.IsNone)
                {
                    fSharpValueOption = fSharpValueOption2;
                }
            }
            // Same guard for the optional actions section. When it is absent, nothing is read and
            // the current value carries on unchanged.
            if (paacc != null)
            {
                fSharpValueOption2 = paacc.Value.Result;
                if (fSharpValueOption.IsNone)
                {
                    fSharpValueOption = fSharpValueOption2;
                }
            }
            // The code accumulator is always present, so it is the final answer whenever nothing
            // earlier matched.
            fSharpValueOption2 = cacc.Result;
            if (fSharpValueOption.IsNone)
            {
                return fSharpValueOption2;
            }
            return fSharpValueOption;
        }
    }

    /// <summary>
    /// Page-extension version of PageReferenceStart. It has the same two-stage shape, but the
    /// optional sections are extension layout and extension actions.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionReferenceStart : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>>
    {
        /// <summary>
        /// Key given to TryMatchIdentifierStart. The resolver gets it through Stage, and it is
        /// fixed for the life of this closure.
        /// </summary>
        public int localKey;

        [System.Diagnostics.DebuggerNonUserCode]
        internal PageExtensionReferenceStart(int localKey)
        {
            this.localKey = localKey;
        }

        /// <summary>
        /// Captures the context and the folded child results of a page extension. It returns the
        /// second stage, which resolves an identifier and positions against them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>> Invoke(NodePath ctx,
            Folded<Property, FSharpValueOption<NodePath>> pacc,
            FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelacc,
            FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaacc,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc)
        {
            // Hands over the key and this stage together. PageExtensionReferenceResolver.Invoke
            // reads the key through Stage.localKey.
            return new PageExtensionReferenceResolver(localKey, this, ctx, pacc, pelacc, peaacc, cacc);
        }
    }

    /// <summary>
    /// Holds the captured page-extension inputs. Its fallback order matches PageReferenceResolver:
    /// identifier match, properties, extension layout, extension actions, code.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionReferenceResolver : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PageExtensionReferenceStart Stage;
        public NodePath ctx;
        public Folded<Property, FSharpValueOption<NodePath>> pacc;
        /// <summary>
        /// Null stands for an F# None, meaning the extension has no layout section.
        /// </summary>
        public FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelacc;
        /// <summary>
        /// Null when the extension has no actions section. Invoke skips it in that case.
        /// </summary>
        public FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaacc;
        public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc;

        [System.Diagnostics.DebuggerNonUserCode]
        internal PageExtensionReferenceResolver(int localKey, PageExtensionReferenceStart stage, NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelacc, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc)
        {
            this.localKey = localKey;
            Stage = stage;
            this.ctx = ctx;
            this.pacc = pacc;
            this.pelacc = pelacc;
            this.peaacc = peaacc;
            this.cacc = cacc;
        }

        /// <summary>
        /// Returns the first non-None value from the identifier match, properties, extension
        /// layout, extension actions and code, in that order. It returns None only when every
        /// source is None.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(Identifier keywordId, ImmutableArray<Position> p)
        {
            FSharpValueOption<NodePath> fSharpValueOption = DeclarationReferenceExtensions.TryMatchIdentifierStart(Stage.localKey, keywordId, ctx);
            FSharpValueOption<NodePath> fSharpValueOption2 = pacc.Result;
            if (fSharpValueOption.IsNone)
            {
                fSharpValueOption = fSharpValueOption2;
            }
            // Null means None for an F# option. Checking it first avoids reading Value on a
            // missing layout.
            if (pelacc != null)
            {
                fSharpValueOption2 = pelacc.Value.Result;
                if (fSharpValueOption.IsNone)
                {
                    fSharpValueOption = fSharpValueOption2;
                }
            }
            // The optional actions result is used only when present and only if nothing earlier
            // has matched.
            if (peaacc != null)
            {
                fSharpValueOption2 = peaacc.Value.Result;
                if (fSharpValueOption.IsNone)
                {
                    fSharpValueOption = fSharpValueOption2;
                }
            }
            // The code result is the last resort, used only when every earlier source gave None.
            fSharpValueOption2 = cacc.Result;
            if (fSharpValueOption.IsNone)
            {
                return fSharpValueOption2;
            }
            return fSharpValueOption;
        }
    }

    /// <summary>
    /// Resolves a reference on a page control. It tries the control's identifier first and falls
    /// back to the control's folded result.
    /// </summary>
    [Serializable]
    internal sealed class ControlReferenceResolver : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<PageControl, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        [System.Diagnostics.DebuggerNonUserCode]
        internal ControlReferenceResolver(int localKey)
        {
            this.localKey = localKey;
        }

        /// <summary>
        /// The Positioning argument is not consulted. The result depends only on ctx, the
        /// identifier accumulator's Source and the control accumulator's Result.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Positioning p, Folded<Identifier, FSharpValueOption<NodePath>> aidacc, Folded<PageControl, FSharpValueOption<NodePath>> pcacc)
        {
            // Matches against the identifier node the accumulator was folded from (its Source),
            // not against its folded Result.
            FSharpValueOption<NodePath> fSharpValueOption = DeclarationReferenceExtensions.TryMatchIdentifierStart(localKey, aidacc.Source, ctx);
            FSharpValueOption<NodePath> fSharpValueOption2 = pcacc.Result;
            // A direct identifier match takes priority. Only when it is None is the control's
            // folded result returned, which may itself be None.
            if (fSharpValueOption.IsNone)
            {
                return fSharpValueOption2;
            }
            return fSharpValueOption;
        }
    }

    /// <summary>
    /// Two-input resolver for a property: an identifier match first, then the property's folded
    /// result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyReferenceResolver2 : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        [System.Diagnostics.DebuggerNonUserCode]
        internal PropertyReferenceResolver2(int localKey)
        {
            this.localKey = localKey;
        }

        /// <summary>
        /// Returns the identifier match when there is one, and otherwise pacc.Result.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<Identifier, FSharpValueOption<NodePath>> aidacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
        {
            // The identifier's Source is matched within ctx, using the key fixed at construction.
            FSharpValueOption<NodePath> fSharpValueOption = DeclarationReferenceExtensions.TryMatchIdentifierStart(localKey, aidacc.Source, ctx);
            FSharpValueOption<NodePath> fSharpValueOption2 = pacc.Result;
            if (fSharpValueOption.IsNone)
            {
                return fSharpValueOption2;
            }
            return fSharpValueOption;
        }
    }

    /// <summary>
    /// Resolver for a node that has its own identifier and a list of further identifiers. The
    /// list's folded result is the fallback.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListReference : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        [System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierListReference(int localKey)
        {
            this.localKey = localKey;
        }

        /// <summary>
        /// Returns the match for aidacc.Source when found, and otherwise whatever the
        /// identifier-list fold produced.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Positioning psng, Folded<Identifier, FSharpValueOption<NodePath>> aidacc, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> cidsacc)
        {
            // Tried before the list result, so a match on the leading identifier wins over any
            // match inside the list.
            FSharpValueOption<NodePath> fSharpValueOption = DeclarationReferenceExtensions.TryMatchIdentifierStart(localKey, aidacc.Source, ctx);
            FSharpValueOption<NodePath> fSharpValueOption2 = cidsacc.Result;
            if (fSharpValueOption.IsNone)
            {
                return fSharpValueOption2;
            }
            return fSharpValueOption;
        }
    }

    /// <summary>
    /// Resolver for a page action. It tries the action's identifier and otherwise uses the action's
    /// folded result.
    /// </summary>
    [Serializable]
    internal sealed class PageActionReferenceResolver : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        [System.Diagnostics.DebuggerNonUserCode]
        internal PageActionReferenceResolver(int localKey)
        {
            this.localKey = localKey;
        }

        /// <summary>
        /// Returns the identifier match when there is one, and otherwise paacc.Result. The
        /// positioning argument is not consulted.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Positioning p, Folded<Identifier, FSharpValueOption<NodePath>> aidacc, Folded<PageAction, FSharpValueOption<NodePath>> paacc)
        {
            FSharpValueOption<NodePath> fSharpValueOption = DeclarationReferenceExtensions.TryMatchIdentifierStart(localKey, aidacc.Source, ctx);
            FSharpValueOption<NodePath> fSharpValueOption2 = paacc.Result;
            if (fSharpValueOption.IsNone)
            {
                return fSharpValueOption2;
            }
            return fSharpValueOption;
        }
    }

    /// <summary>
    /// Same logic as PropertyReferenceResolver2: an identifier match first, then the property's
    /// folded result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierResolver : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        [System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierResolver(int localKey)
        {
            this.localKey = localKey;
        }

        /// <summary>
        /// Takes ctx, the identifier accumulator and the property accumulator in one call, and
        /// returns the first non-None of match and pacc.Result.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<Identifier, FSharpValueOption<NodePath>> aidacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
        {
            FSharpValueOption<NodePath> fSharpValueOption = DeclarationReferenceExtensions.TryMatchIdentifierStart(localKey, aidacc.Source, ctx);
            FSharpValueOption<NodePath> fSharpValueOption2 = pacc.Result;
            if (fSharpValueOption.IsNone)
            {
                return fSharpValueOption2;
            }
            return fSharpValueOption;
        }
    }

    /// <summary>
    /// Same logic as IdentifierListReference: the leading identifier is tried first, then the
    /// folded list result.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListResolver : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        [System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierListResolver(int localKey)
        {
            this.localKey = localKey;
        }

        /// <summary>
        /// When there is no match for the leading identifier, the result is idsacc.Result, which
        /// can be None.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Positioning psng, Folded<Identifier, FSharpValueOption<NodePath>> aidacc, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> idsacc)
        {
            FSharpValueOption<NodePath> fSharpValueOption = DeclarationReferenceExtensions.TryMatchIdentifierStart(localKey, aidacc.Source, ctx);
            FSharpValueOption<NodePath> fSharpValueOption2 = idsacc.Result;
            if (fSharpValueOption.IsNone)
            {
                return fSharpValueOption2;
            }
            return fSharpValueOption;
        }
    }
}
