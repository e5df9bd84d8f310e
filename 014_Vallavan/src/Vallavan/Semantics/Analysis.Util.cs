/*
 * Folds a parsed page or page extension into one flat sequence of positional nodes by chaining the
 * node sequences already folded from its child sections. The body helpers take the property,
 * layout, actions and views results first and return a curried function that waits for the
 * member-body result, which is appended last. Optional sections arrive as F# options and are
 * skipped when absent. Enumerable.Concat is deferred, so no nodes are copied or enumerated here,
 * only chained.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace Vallavan.Semantics
{
    using Nodes = System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>;
    using MemberBody = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
    using PageContent = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageViews>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>;
    using PageExtensionContent = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionViews>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>;

    static partial class SemanticAnalysis
    {
        static class Util
        {
            internal static class Folds
            {
                /// <summary>
                /// Returns a function, not nodes, so the caller can supply the member-body fold
                /// afterwards; the four section results are captured by the closure until then.
                /// </summary>
                internal static FSharpFunc<Folded<MemberBody, Nodes>, Nodes> pageBody_(
                    NodePath ctx,
                    Folded<Property, Nodes> pacc,
                    FSharpOption<Folded<PageLayout, Nodes>> placc,
                    FSharpOption<Folded<PageActions, Nodes>> paacc,
                    FSharpOption<Folded<PageViews, Nodes>> pvacc) =>
                    FSharpFunc<Folded<MemberBody, Nodes>, Nodes>.FromConverter(
                        cacc =>
                        {
                            // Properties always come first; the chain below only grows from this
                            // sequence.
                            var acc0 = pacc.Result;
                            // An F# None option is null when seen from C#, so a missing layout
                            // leaves the accumulator unchanged instead of throwing on Value.
                            var acc1 = placc == null ? acc0 : Enumerable.Concat(acc0, placc.Value.Result);
                            var acc2 = paacc == null ? acc1 : Enumerable.Concat(acc1, paacc.Value.Result);
                            var acc3 = pvacc == null ? acc2 : Enumerable.Concat(acc2, pvacc.Value.Result);
                            // With only properties and views present, the result enumerates
                            // properties, then views, then members.
                            return Enumerable.Concat(acc3, cacc.Result);
                        }
                    );

                /// <summary>
                /// The page's nodes are exactly the nodes already folded from its content; nothing
                /// is added at this level.
                /// </summary>
                internal static Nodes page_(
                    NodePath ctx,
                    int id,
                    string name,
                    Folded<PageContent, Nodes> pbacc,
                    ImmutableArray<Position> positions) =>
                    pbacc.Result;

                /// <summary>
                /// Same shape as pageBody_, but the extension sections are chained as layout, then
                /// views, then actions, before the members.
                /// </summary>
                internal static FSharpFunc<Folded<MemberBody, Nodes>, Nodes> pageExtensionBody_(
                    NodePath ctx,
                    Folded<Property, Nodes> pacc,
                    FSharpOption<Folded<PageExtensionLayout, Nodes>> pelaccOpt,
                    FSharpOption<Folded<PageExtensionActions, Nodes>> peaaccOpt,
                    FSharpOption<Folded<PageExtensionViews, Nodes>> pvaccOpt) =>
                    FSharpFunc<Folded<MemberBody, Nodes>, Nodes>.FromConverter(
                        cacc =>
                        {
                            var acc0 = pacc.Result;
                            var acc1 = pelaccOpt == null ? acc0 : Enumerable.Concat(acc0, pelaccOpt.Value.Result);
                            // Views are appended before actions here, so any consumer relying on
                            // node order sees extension views ahead of extension actions.
                            var acc2 = pvaccOpt == null ? acc1 : Enumerable.Concat(acc1, pvaccOpt.Value.Result);
                            var acc3 = peaaccOpt == null ? acc2 : Enumerable.Concat(acc2, peaaccOpt.Value.Result);
                            return Enumerable.Concat(acc3, cacc.Result);
                        }
                    );

                /// <summary>
                /// Curried on positions: the returned function yields the extension content's
                /// folded nodes for whatever positions it is given.
                /// </summary>
                internal static FSharpFunc<ImmutableArray<Position>, Nodes> pageExtensionDeclaration_(
                    NodePath ctx,
                    int id,
                    string name,
                    ObjectReference oref,
                    Folded<PageExtensionContent, Nodes> pebacc) =>
                    FSharpFunc<ImmutableArray<Position>, Nodes>.FromConverter(
                        positions => pebacc.Result
                    );

                /// <summary>
                /// Chains the same sections in the same order as pageExtensionBody_, but returns
                /// nodes directly with no member-body step.
                /// </summary>
                internal static Nodes pageExtension_(
                    NodePath ctx,
                    Folded<Property, Nodes> pacc,
                    FSharpOption<Folded<PageExtensionLayout, Nodes>> pelaccOpt,
                    FSharpOption<Folded<PageExtensionActions, Nodes>> peaaccOpt,
                    FSharpOption<Folded<PageExtensionViews, Nodes>> pvaccOpt)
                {
                    var acc0 = pacc.Result;
                    var acc1 = pelaccOpt == null ? acc0 : Enumerable.Concat(acc0, pelaccOpt.Value.Result);
                    var acc2 = pvaccOpt == null ? acc1 : Enumerable.Concat(acc1, pvaccOpt.Value.Result);
                    var acc3 = peaaccOpt == null ? acc2 : Enumerable.Concat(acc2, peaaccOpt.Value.Result);
                    // No member-body nodes are appended, so the result holds only properties,
                    // layout, views and actions.
                    return acc3;
                }
            }
        }
    }
}
