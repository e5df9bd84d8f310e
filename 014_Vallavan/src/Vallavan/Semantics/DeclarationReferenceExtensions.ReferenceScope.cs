/*
 * A serializable F# function of five arguments for the page-extension fold. It holds no instance
 * state. Invoke takes the path, object id, name, reference and folded body and returns a
 * DeferredNodeLookup that keeps them and answers the positions later. As an OptimizedClosures
 * function, it can take all five arguments in one call instead of one at a time.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics
{
    public static partial class DeclarationReferenceExtensions
    {
        /// <summary>
        /// The page-extension step with the positions last: binds the object header and the folded
        /// body and returns the lookup (DeferredNodeLookup) that answers the positions.
        /// </summary>
        [Serializable]
        internal sealed class ReferenceScope : OptimizedClosures.FSharpFunc<NodePath, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
        {
            internal ReferenceScope()
            {
            }

            /// <summary>
            /// Builds a new DeferredNodeLookup for each object, passing itself along with the five
            /// values.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> pebacc) =>
                new DeferredNodeLookup(this, ctx, id, name, oref, pebacc);

            /// <summary>
            /// One shared copy suffices, since the class carries no instance state.
            /// </summary>
            internal static readonly ReferenceScope Instance = new ReferenceScope();
        }
    }
}
