/*
 * Supplies the procedure, event, type, annotation, permission and property cases of a tree fold
 * whose result at each node is a sequence of R. Each handler gets the already-folded results of
 * the node's children as Folder.Folded values and joins their Result sequences with
 * SeqModule.Append, keeping child order. A parent's sequence is therefore its children's items in
 * source order. Leaf and empty cases hand back the seed sequence unchanged. None of these handlers
 * read ctx or the position arrays.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        internal static IEnumerable<R> OnProcedureHeader<R>(
            NodePath ctx,
            Folder.Folded<FSharpList<Annotation>, IEnumerable<R>> annoacc,
            ProcedureScope ps,
            Identifier id,
            Folder.Folded<ParameterDeclaration, IEnumerable<R>> pdacc,
            Folder.Folded<FSharpOption<ReturnType>, IEnumerable<R>> rtoacc,
            ImmutableArray<Position> p)
        {
            // Order is annotations, then parameters, then return type. SeqModule.Append is F#'s
            // Seq.append, which builds a lazy concatenation, so no child sequence is enumerated
            // here.
            return SeqModule.Append(SeqModule.Append(annoacc.Result, pdacc.Result), rtoacc.Result);
        }

        /// <summary>
        /// An absent procedure list adds no items of its own and simply passes the seed through.
        /// </summary>
        internal static IEnumerable<R> OnNoProcedureDeclaration<R>(IEnumerable<R> initial, NodePath ctx)
        {
            return initial;
        }

        internal static IEnumerable<R> OnProcedureDeclarations<R>(
            NodePath ctx,
            Folder.Folded<ProcedureDeclaration, IEnumerable<R>> pd1acc,
            Folder.Folded<ProcedureDeclaration, IEnumerable<R>> pd2acc)
        {
            // Procedure lists fold as pairs: the first declaration's results come before the rest,
            // so the joined sequence follows declaration order.
            return SeqModule.Append(pd1acc.Result, pd2acc.Result);
        }

        internal static IEnumerable<R> OnProcedureDeclaration<R>(
            NodePath ctx,
            ProcedureDeclaration node,
            Folder.Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<R>> phacc,
            FSharpOption<Folder.Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<R>>> pbacc,
            ImmutableArray<Position> p)
        {
            var headers = phacc.Result;
            // At runtime an F# option's None is a null reference, so this test finds a procedure
            // with no body; reading pbacc.Value on it would throw NullReferenceException.
            if (pbacc == null)
            {
                return headers;
            }
            // With a body, the header's items come before the body's items.
            return SeqModule.Append(headers, pbacc.Value.Result);
        }

        internal static IEnumerable<R> OnEventHeader<R>(
            NodePath ctx,
            Folder.Folded<FSharpList<Annotation>, IEnumerable<R>> annosacc,
            Identifier id,
            Folder.Folded<ParameterDeclaration, IEnumerable<R>> pdacc,
            ImmutableArray<Position> p)
        {
            // Events have no return type, so only annotation results followed by parameter results
            // are joined.
            return SeqModule.Append(annosacc.Result, pdacc.Result);
        }

        internal static IEnumerable<R> OnNoEventDeclaration<R>(IEnumerable<R> initial, NodePath ctx)
        {
            return initial;
        }

        internal static IEnumerable<R> OnEventDeclarations<R>(
            NodePath ctx,
            Folder.Folded<EventDeclaration, IEnumerable<R>> ed1acc,
            Folder.Folded<EventDeclaration, IEnumerable<R>> ed2acc)
        {
            return SeqModule.Append(ed1acc.Result, ed2acc.Result);
        }

        internal static IEnumerable<R> OnEventDeclaration<R>(
            NodePath ctx,
            Folder.Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, IEnumerable<R>> ehacc)
        {
            // An event declaration consists only of its header, so the header's folded result is
            // passed up as it is.
            return ehacc.Result;
        }

        internal static IEnumerable<R> OnTopLevelDeclaration<R>(
            IEnumerable<R> initial,
            NodePath ctx,
            Folder.Folded<FSharpList<VariableDeclarations>, IEnumerable<R>> vdsacc,
            Folder.Folded<ProcedureDeclaration, IEnumerable<R>> pdacc,
            Folder.Folded<EventDeclaration, IEnumerable<R>> edacc,
            ImmutableArray<Position> p)
        {
            // Unlike the other joining handlers, this one puts the seed in front. For a seed [a],
            // variable results [b], procedure results [c] and no event results, the sequence is a,
            // b, c.
            return SeqModule.Append(SeqModule.Append(SeqModule.Append(initial, vdsacc.Result), pdacc.Result), edacc.Result);
        }

        internal static IEnumerable<R> OnTypeDefinition<R>(
            NodePath ctx,
            TypeDefinition td,
            Folder.Folded<QualifiedName, IEnumerable<R>> qnacc,
            ImmutableArray<Position> p)
        {
            return qnacc.Result;
        }

        internal static IEnumerable<R> OnArrayTypeDefinition<R>(
            NodePath ctx,
            TypeDefinition td,
            FSharpList<int> dimensions,
            Folder.Folded<TypeDefinition, IEnumerable<R>> tdacc,
            ImmutableArray<Position> p)
        {
            // The dimension list adds nothing, so an array type yields just its element type's
            // results.
            return tdacc.Result;
        }

        internal static IEnumerable<R> OnDictionaryTypeDefinition<R>(
            NodePath ctx,
            TypeDefinition td,
            Folder.Folded<TypeDefinition, IEnumerable<R>> keyacc,
            Folder.Folded<TypeDefinition, IEnumerable<R>> valueacc,
            ImmutableArray<Position> p)
        {
            // Key type results come before value type results.
            return SeqModule.Append(keyacc.Result, valueacc.Result);
        }

        internal static IEnumerable<R> OnElementTypeDefinition<R>(
            NodePath ctx,
            TypeDefinition td,
            Folder.Folded<TypeDefinition, IEnumerable<R>> eacc,
            ImmutableArray<Position> p)
        {
            return eacc.Result;
        }

        /// <summary>
        /// A primitive type has no child nodes to fold, so it returns the seed.
        /// </summary>
        internal static IEnumerable<R> OnPrimitiveTypeDefinition<R>(IEnumerable<R> initial, NodePath ctx, TypeDefinition td)
        {
            return initial;
        }

        internal static IEnumerable<R> OnAnnotation<R>(
            NodePath ctx,
            Identifier id,
            Folder.Folded<Expression, IEnumerable<R>> eacc,
            ImmutableArray<Position> p)
        {
            // An annotation's identifier adds nothing; only its expression's results are passed
            // up.
            return eacc.Result;
        }

        internal static IEnumerable<R> OnAnnotations<R>(
            NodePath ctx,
            Folder.Folded<Annotation, IEnumerable<R>> aacc,
            Folder.Folded<FSharpList<Annotation>, IEnumerable<R>> asacc)
        {
            // Annotation lists fold as a head and a tail, so the head annotation's items come
            // first.
            return SeqModule.Append(aacc.Result, asacc.Result);
        }

        internal static IEnumerable<R> OnNoAnnotation<R>(IEnumerable<R> initial, NodePath ctx)
        {
            return initial;
        }

        internal static IEnumerable<R> OnPermissionList<R>(
            NodePath ctx,
            Folder.Folded<Permission, IEnumerable<R>> p1acc,
            Folder.Folded<Permission, IEnumerable<R>> p2acc,
            ImmutableArray<Position> p)
        {
            // Results of the first permission come before those of the second.
            return SeqModule.Append(p1acc.Result, p2acc.Result);
        }

        internal static IEnumerable<R> OnProperty<R>(
            IEnumerable<R> initial,
            NodePath ctx,
            Property node,
            PermissionInfo pi,
            ImmutableArray<Position> p)
        {
            // A property returns the seed, so neither node nor pi adds anything to the sequence.
            return initial;
        }

        internal static IEnumerable<R> OnNoProperty<R>(IEnumerable<R> initial, NodePath ctx)
        {
            return initial;
        }

        internal static IEnumerable<R> OnPropertyList<R>(
            NodePath ctx,
            Folder.Folded<Property, IEnumerable<R>> p1acc,
            Folder.Folded<Property, IEnumerable<R>> p2acc,
            ImmutableArray<Position> p)
        {
            // Results of the first property come before those of the second.
            return SeqModule.Append(p1acc.Result, p2acc.Result);
        }
    }
}
