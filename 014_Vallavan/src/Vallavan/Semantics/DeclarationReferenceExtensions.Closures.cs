/*
 * Position-fold steps that find the node path of the declaration at the local key. Each Invoke
 * gathers candidate results, from a test of the node's own identifier and from already-folded
 * children, and hands them to firstOf, which keeps the first one that has a value. The argument
 * order therefore sets precedence, and wherever the node's identifier is tested it comes first.
 * Optional child folds pass through resultOf, so an absent section counts as no match. The
 * positions arguments take no part in the results computed here.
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
    /// <summary>
    /// The position folds that find the node path of the declaration at a position: a node whose
    /// identifier starts at the key answers with its own path, otherwise the first child that found
    /// one answers, in source order.
    /// </summary>
    public static partial class DeclarationReferenceExtensions
    {
        /// <summary>
        /// Scans in argument order and returns the first candidate that has a value. With no
        /// candidates, or all of them empty, it returns ValueNone. For example, (ValueNone, Some a,
        /// Some b) gives Some a.
        /// </summary>
        static FSharpValueOption<NodePath> firstOf(params FSharpValueOption<NodePath>[] candidates)
        {
            foreach (var candidate in candidates)
            {
                if (candidate.IsSome) return candidate;
            }
            return FSharpValueOption<NodePath>.ValueNone;
        }

        /// <summary>
        /// F# represents None as a null FSharpOption, so a missing optional section yields
        /// ValueNone; otherwise this returns the section's folded result.
        /// </summary>
        static FSharpValueOption<NodePath> resultOf<T>(FSharpOption<Folded<T, FSharpValueOption<NodePath>>> acc) =>
            acc != null ? acc.Value.Result : FSharpValueOption<NodePath>.ValueNone;

        internal sealed partial class InterfaceReferenceLookup
        {
            public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p) => cbacc.Result;
        }

        internal sealed partial class OptionalIdentifierResolver
        {
            /// <summary>
            /// When the identifier is present, it is tested against the local key before the folded
            /// type definition is consulted; when it is absent, only tdacc can answer.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, FSharpValueOption<NodePath>> tdacc) =>
                firstOf(idOpt != null ? TryMatchIdentifierStart(localKey, idOpt.Value, ctx) : FSharpValueOption<NodePath>.ValueNone, tdacc.Result);
        }

        internal sealed partial class LayoutActionsFold
        {
            public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>> Invoke(NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>> placc, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc)
            {
                // Copying the field into a local lets the lambdas capture its value at this call
                // instead of reading this.localKey when they run later.
                int key = localKey;
                // The result is curried: it takes the identifier first, then the positions.
                // Precedence runs identifier match, properties, optional layout, optional actions,
                // then code.
                return FuncConvert.FromFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>(id =>
                    FuncConvert.FromFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>(p =>
                        firstOf(TryMatchIdentifierStart(key, id, ctx), pacc.Result, resultOf(placc), resultOf(paacc), cacc.Result)));
            }
        }

        internal sealed partial class ForMapClosure
        {
            /// <summary>
            /// The three expressions are tried in order before the statement.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(Folded<Statement, FSharpValueOption<NodePath>> sacc, ImmutableArray<Position> p) =>
                firstOf(e1acc.Result, e2acc.Result, e3acc.Result, sacc.Result);
        }

        internal sealed partial class FirstOfThreeExpressions
        {
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<Expression, FSharpValueOption<NodePath>> e1acc, Folded<Expression, FSharpValueOption<NodePath>> e2acc, Folded<Expression, FSharpValueOption<NodePath>> e3acc, ImmutableArray<Position> p) =>
                firstOf(e1acc.Result, e2acc.Result, e3acc.Result);
        }

        internal sealed partial class PropertyPairResult
        {
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier id1, Identifier id2, Folded<Property, FSharpValueOption<NodePath>> pacc) => pacc.Result;
        }

        internal sealed partial class ControlChangeResolver
        {
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<ConcreteControlChange, FSharpValueOption<NodePath>> cacc, ImmutableArray<Position> p) => cacc.Result;
        }

        internal sealed partial class ExpressionPositionResolver
        {
            /// <summary>
            /// Returns a function of a single Position, built by getDeclarationReferenceFolderImpl
            /// from the path, the identifier and the three folds.
            /// </summary>
            public override FSharpFunc<Position, FSharpValueOption<NodePath>> Invoke(NodePath ctx, Identifier id, Folded<Expression, FSharpValueOption<NodePath>> eacc, Folded<XmlPortNode, FSharpValueOption<NodePath>> nacc, Folded<Property, FSharpValueOption<NodePath>> pacc) =>
                getDeclarationReferenceFolderImpl(ctx, id, eacc, nacc, pacc);
        }

        internal sealed partial class TableFieldMatch
        {
            /// <summary>
            /// Item3 of the field tuple is the field's identifier. A match on it wins over the type
            /// definition, which in turn wins over the properties.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Tuple<int, bool, Identifier, TypeDefinition> field, Folded<TypeDefinition, FSharpValueOption<NodePath>> tdacc, Folded<Property, FSharpValueOption<NodePath>> pacc, ImmutableArray<Position> p) =>
                firstOf(TryMatchIdentifierStart(localKey, field.Item3, ctx), tdacc.Result, pacc.Result);
        }
    }
}
