/*
 * Lets the page fold receive its context and its property, layout, action and view results in a
 * single five-argument call, through the optimized multi-argument closure base. That call returns
 * a closure that still waits for the folded code section. The builder holds no fields, so one
 * shared instance per result type serves every page.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        /// <summary>
        /// The page combiner: binds the folded property, layout, action and view sections and
        /// returns the closure that joins them with the folded code section.
        /// </summary>
        [Serializable]
        internal sealed class PageContextBuilder<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageLayout, IEnumerable<r>>>, FSharpOption<Folded<PageActions, IEnumerable<r>>>, FSharpOption<Folded<PageViews, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>>
        {
            /// <summary>
            /// No state to initialise, so a single instance can be shared.
            /// </summary>
            internal PageContextBuilder()
            {
            }

            /// <summary>
            /// Combines nothing here. It captures the five arguments, with this builder as parent,
            /// in a new closure that still needs the folded code section.
            /// </summary>
            public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc) =>
                new PageContextClosure<r>(this, ctx, pacc, placc, paacc, pvacc);

            /// <summary>
            /// The builder is stateless, so one cached instance per r serves every page.
            /// </summary>
            internal static readonly PageContextBuilder<r> Instance = new PageContextBuilder<r>();
        }
    }
}
