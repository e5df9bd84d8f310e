/*
 * Combines the partial results of a fold over procedure, event, declaration, type and
 * named-expression syntax into a single optional node path, where the first available path wins.
 * Each method receives its children's already-folded accumulators through `Folded` values and
 * reads only their `Result`. `FirstReference` merges these results, so the order in which a method
 * passes its children sets which match is kept. The methods for leaf or empty cases return the
 * incoming `initial` value unchanged, so a path that is already set flows through them untouched.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics;

public static partial class DeclarationReferenceExtensions {
    /// <summary>
    /// Keeps `first` whenever it holds a value, otherwise falls back to `second`. For example,
    /// (None, Some b) gives Some b, and (Some a, Some b) gives Some a. Nested calls therefore pick
    /// the leftmost child that found something.
    /// </summary>
    private static FSharpValueOption<SemanticAnalysis.NodePath> FirstReference(
        FSharpValueOption<SemanticAnalysis.NodePath> first,
        FSharpValueOption<SemanticAnalysis.NodePath> second
    ) => first.IsSome ? first : second;

    /// <summary>
    /// Looks in the annotations first, then the parameters, then the optional return type. The
    /// scope, identifier and positions do not affect the result.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> ProcedureHeaderReference(
        SemanticAnalysis.NodePath ctx,
        Folded<FSharpList<Annotation>, FSharpValueOption<SemanticAnalysis.NodePath>> annoacc,
        ProcedureScope ps,
        Identifier id,
        Folded<ParameterDeclaration, FSharpValueOption<SemanticAnalysis.NodePath>> pdacc,
        Folded<FSharpOption<ReturnType>, FSharpValueOption<SemanticAnalysis.NodePath>> rtoacc,
        ImmutableArray<Position> p
    ) => FirstReference(FirstReference(annoacc.Result, pdacc.Result), rtoacc.Result);

    /// <summary>
    /// Passes an already-found path straight through, so an absent procedure never replaces an
    /// earlier result.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> NoProcedureDeclarationReference(
        FSharpValueOption<SemanticAnalysis.NodePath> initial,
        SemanticAnalysis.NodePath ctx
    ) => initial;

    /// <summary>
    /// The first procedure of the pair takes precedence over the second.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> ProcedureDeclarationsReference(
        SemanticAnalysis.NodePath ctx,
        Folded<ProcedureDeclaration, FSharpValueOption<SemanticAnalysis.NodePath>> pd1acc,
        Folded<ProcedureDeclaration, FSharpValueOption<SemanticAnalysis.NodePath>> pd2acc
    ) => FirstReference(pd1acc.Result, pd2acc.Result);

    /// <summary>
    /// A result from the header wins over one from the body.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> ProcedureDeclarationReference(
        SemanticAnalysis.NodePath ctx,
        ProcedureDeclaration node,
        Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, FSharpValueOption<SemanticAnalysis.NodePath>> phacc,
        FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpValueOption<SemanticAnalysis.NodePath>>> pbacc,
        ImmutableArray<Position> p
    ) {
        var headerReference = phacc.Result;
        // `pbacc` is an F# option, which is null when the procedure has no body; in that case only
        // the header result is available.
        return pbacc is null ? headerReference : FirstReference(headerReference, pbacc.Value.Result);
    }

    /// <summary>
    /// Annotations are searched before the parameters; the event name plays no part.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> EventHeaderReference(
        SemanticAnalysis.NodePath ctx,
        Folded<FSharpList<Annotation>, FSharpValueOption<SemanticAnalysis.NodePath>> annosacc,
        Identifier id,
        Folded<ParameterDeclaration, FSharpValueOption<SemanticAnalysis.NodePath>> pdacc,
        ImmutableArray<Position> p
    ) => FirstReference(annosacc.Result, pdacc.Result);

    internal static FSharpValueOption<SemanticAnalysis.NodePath> NoEventDeclarationReference(
        FSharpValueOption<SemanticAnalysis.NodePath> initial,
        SemanticAnalysis.NodePath ctx
    ) => initial;

    /// <summary>
    /// As with procedures, the earlier event of a pair takes precedence.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> EventDeclarationsReference(
        SemanticAnalysis.NodePath ctx,
        Folded<EventDeclaration, FSharpValueOption<SemanticAnalysis.NodePath>> ed1acc,
        Folded<EventDeclaration, FSharpValueOption<SemanticAnalysis.NodePath>> ed2acc
    ) => FirstReference(ed1acc.Result, ed2acc.Result);

    internal static FSharpValueOption<SemanticAnalysis.NodePath> EventDeclarationReference(
        SemanticAnalysis.NodePath ctx,
        Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, FSharpValueOption<SemanticAnalysis.NodePath>> ehacc
    ) => ehacc.Result;

    /// <summary>
    /// The incoming `initial` outranks everything, followed by variable declarations, then
    /// procedures, then events. A path found before this node is therefore never replaced.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> DeclarationsReference(
        FSharpValueOption<SemanticAnalysis.NodePath> initial,
        SemanticAnalysis.NodePath ctx,
        Folded<FSharpList<VariableDeclarations>, FSharpValueOption<SemanticAnalysis.NodePath>> vdsacc,
        Folded<ProcedureDeclaration, FSharpValueOption<SemanticAnalysis.NodePath>> pdacc,
        Folded<EventDeclaration, FSharpValueOption<SemanticAnalysis.NodePath>> edacc,
        ImmutableArray<Position> p
    ) => FirstReference(FirstReference(FirstReference(initial, vdsacc.Result), pdacc.Result), edacc.Result);

    internal static FSharpValueOption<SemanticAnalysis.NodePath> NamedTypeReference(
        SemanticAnalysis.NodePath ctx,
        TypeDefinition td,
        Folded<QualifiedName, FSharpValueOption<SemanticAnalysis.NodePath>> qnacc,
        ImmutableArray<Position> p
    ) => qnacc.Result;

    /// <summary>
    /// The dimension list does not influence the result; only the element type is searched.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> ArrayTypeReference(
        SemanticAnalysis.NodePath ctx,
        TypeDefinition td,
        FSharpList<int> dimensions,
        Folded<TypeDefinition, FSharpValueOption<SemanticAnalysis.NodePath>> tdacc,
        ImmutableArray<Position> p
    ) => tdacc.Result;

    /// <summary>
    /// The key type is searched before the value type, so a match in the key hides one in the
    /// value.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> MapTypeReference(
        SemanticAnalysis.NodePath ctx,
        TypeDefinition td,
        Folded<TypeDefinition, FSharpValueOption<SemanticAnalysis.NodePath>> keyacc,
        Folded<TypeDefinition, FSharpValueOption<SemanticAnalysis.NodePath>> valueacc,
        ImmutableArray<Position> p
    ) => FirstReference(keyacc.Result, valueacc.Result);

    internal static FSharpValueOption<SemanticAnalysis.NodePath> ElementTypeReference(
        SemanticAnalysis.NodePath ctx,
        TypeDefinition td,
        Folded<TypeDefinition, FSharpValueOption<SemanticAnalysis.NodePath>> eacc,
        ImmutableArray<Position> p
    ) => eacc.Result;

    /// <summary>
    /// Simple types have no children to fold, so the existing accumulator is returned unchanged.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> SimpleTypeReference(
        FSharpValueOption<SemanticAnalysis.NodePath> initial,
        SemanticAnalysis.NodePath ctx,
        TypeDefinition td
    ) => initial;

    /// <summary>
    /// Only the bound expression is searched; the identifier itself contributes nothing.
    /// </summary>
    internal static FSharpValueOption<SemanticAnalysis.NodePath> NamedExpressionReference(
        SemanticAnalysis.NodePath ctx,
        Identifier id,
        Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>> eacc,
        ImmutableArray<Position> p
    ) => eacc.Result;
}
