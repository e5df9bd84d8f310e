/*
 * Combiner callbacks for a fold over the syntax tree, each merging the children's folded results
 * into one sequence of containers. Most pass on or concatenate their children's `Result` values
 * and ignore the node path, identifiers, names and positions they receive. The two initial-value
 * helpers return a fixed sequence for every path. `pageBuilder` returns an F# function object that
 * holds a page's partial results until a folded declaration tuple is supplied.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        /// <summary>
        /// Only the property fold's result is passed on; the id, name and positions add no
        /// containers.
        /// </summary>
        private static IEnumerable<Container> identifiedObjectCombine(
            NodePath ctx,
            int id,
            Identifier name,
            Folded<Property, IEnumerable<Container>> pacc,
            ImmutableArray<Position> p) => pacc.Result;

        /// <summary>
        /// The returned function ignores its node path and yields the same `initial` sequence at
        /// every node.
        /// </summary>
        private static Func<NodePath, IEnumerable<Container>> dotNetAssembliesInitial(IEnumerable<Container> initial) =>
            ctx => initial;

        /// <summary>
        /// `Concat` is deferred, so neither child's sequence is enumerated until the combined
        /// result is; the first assembly's containers come before the second's.
        /// </summary>
        private static IEnumerable<Container> dotNetCombine(
            NodePath ctx,
            Folded<DotNetAssembly, IEnumerable<Container>> a1acc,
            Folded<DotNetAssembly, IEnumerable<Container>> a2acc) => a1acc.Result.Concat(a2acc.Result);

        /// <summary>
        /// Property containers are ordered before those from the nested type declarations.
        /// </summary>
        private static IEnumerable<Container> dotNetTypeCombine(
            NodePath ctx,
            Identifier id,
            Folded<Property, IEnumerable<Container>> pacc,
            Folded<DotNetTypeDeclaration, IEnumerable<Container>> tacc,
            ImmutableArray<Position> p) => pacc.Result.Concat(tacc.Result);

        /// <summary>
        /// Like the assembly initial value, this gives every node path the one supplied sequence.
        /// </summary>
        private static Func<NodePath, IEnumerable<Container>> dotNetTypesInitial(IEnumerable<Container> initial) =>
            ctx => initial;

        /// <summary>
        /// Keeps sibling order: the first type declaration's containers, then the second's.
        /// </summary>
        private static IEnumerable<Container> dotNetTypesCombine(
            NodePath ctx,
            Folded<DotNetTypeDeclaration, IEnumerable<Container>> t1acc,
            Folded<DotNetTypeDeclaration, IEnumerable<Container>> t2acc) => t1acc.Result.Concat(t2acc.Result);

        /// <summary>
        /// The identifier, expression and alias are dropped; the result is only the property fold's
        /// containers.
        /// </summary>
        private static IEnumerable<Container> dotNetReferenceCombine(NodePath ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, IEnumerable<Container>> pacc,
            ImmutableArray<Position> p) => pacc.Result;

        /// <summary>
        /// Property containers precede those folded from the variable, procedure and event
        /// declaration tuple.
        /// </summary>
        private static IEnumerable<Container> objectReferenceCombine(NodePath ctx, Folded<Property, IEnumerable<Container>> pacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> cacc) =>
            pacc.Result.Concat(cacc.Result);

        /// <summary>
        /// The name and interface list are not used; only the folded property and declaration pairs
        /// contribute.
        /// </summary>
        private static IEnumerable<Container> objectCombine(
            NodePath ctx,
            int id,
            string name,
            FSharpList<ObjectReference> interfaces,
            Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> cbacc,
            ImmutableArray<Position> p) => cbacc.Result;

        /// <summary>
        /// Page properties are ordered before the containers of its procedure declarations.
        /// </summary>
        private static IEnumerable<Container> pageCombine(NodePath ctx, Folded<Property, IEnumerable<Container>> pacc, Folded<ProcedureDeclaration, IEnumerable<Container>> pdacc)
        {
            return pacc.Result.Concat(pdacc.Result);
        }

        /// <summary>
        /// The action name and positions are dropped; the result is the folded property and
        /// procedure pairs.
        /// </summary>
        private static IEnumerable<Container> pageActionCombine(
            NodePath ctx, 
            string name, 
            Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<Container>> ibacc, 
            ImmutableArray<Position> p) =>
            ibacc.Result;

        /// <summary>
        /// Builds no sequence itself but returns an F# function value holding these arguments, so a
        /// caller can apply it later to the folded declaration tuple.
        /// </summary>
        private static FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>> pageBuilder(
            NodePath ctx,
            Folded<Property, IEnumerable<Container>> pacc,
            FSharpOption<Folded<PageLayout, IEnumerable<Container>>> placc,
            FSharpOption<Folded<PageActions, IEnumerable<Container>>> paacc,
            FSharpOption<Folded<PageViews, IEnumerable<Container>>> pvacc) =>
            new PageBuilderContinuation(ctx, pacc, placc, paacc, pvacc);

        internal sealed partial class PageBuilderContinuation : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>>
        {
            /// <summary>
            /// Public fields that hold the page's partial results for later use; the layout,
            /// actions and views folds may each be `None`.
            /// </summary>
            public NodePath ctx;
            public Folded<Property, IEnumerable<Container>> pacc;
            public FSharpOption<Folded<PageLayout, IEnumerable<Container>>> placc;
            public FSharpOption<Folded<PageActions, IEnumerable<Container>>> paacc;
            public FSharpOption<Folded<PageViews, IEnumerable<Container>>> pvacc;

            /// <summary>
            /// Copies each argument into its field without checking it.
            /// </summary>
            internal PageBuilderContinuation(
                NodePath ctx,
                Folded<Property, IEnumerable<Container>> pacc,
                FSharpOption<Folded<PageLayout, IEnumerable<Container>>> placc,
                FSharpOption<Folded<PageActions, IEnumerable<Container>>> paacc,
                FSharpOption<Folded<PageViews, IEnumerable<Container>>> pvacc)
            {
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
            }
        }
    }
}
