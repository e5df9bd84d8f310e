/*
 * Supplies the per-node combining functions for a fold over statements, expressions and Select
 * cases, where each node's folded result is an optional NodePath. Most maps read the Result of
 * their child accumulators and keep the first one that holds a value, taken in argument order.
 * Their path and position arguments are passed in but not read. InitialMap gives the fold its
 * starting value, and ForMap returns a curried closure that keeps a For loop's header parts until
 * the body accumulator and positions are supplied.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics
{
    using Vallavan.Syntax;
    using V6 = Microsoft.FSharp.Core.FSharpValueOption<SemanticAnalysis.NodePath>;
    using StatementAcc = Vallavan.Folder.Folded<Vallavan.Syntax.Statement, Microsoft.FSharp.Core.FSharpValueOption<SemanticAnalysis.NodePath>>;
    using ExpressionAcc = Vallavan.Folder.Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.FSharpValueOption<SemanticAnalysis.NodePath>>;
    using CaseAcc = Vallavan.Folder.Folded<Vallavan.Syntax.Case, Microsoft.FSharp.Core.FSharpValueOption<SemanticAnalysis.NodePath>>;
    using CaseElseAcc = Vallavan.Folder.Folded<Vallavan.Syntax.CaseElse, Microsoft.FSharp.Core.FSharpValueOption<SemanticAnalysis.NodePath>>;

    /// <summary>
    /// Contains code for exploring nodes and finding where identifiers
    /// within them are referenced.  
    /// </summary>
    public static partial class DeclarationReferenceExtensions
    {
        /// <summary>
        /// Left-biased choice: s1 wins whenever it has a value, otherwise s2 is returned as is,
        /// which may itself be ValueNone.
        /// </summary>
        private static V6 FirstSome(V6 s1, V6 s2) => s1.IsSome ? s1 : s2;

        /// <summary>
        /// True when the annotation's identifier name passes IsEventTypeName.
        /// </summary>
        private static bool IsReferencedAnnotation(Annotation anno)
        {
            Identifier id = anno.Identifier;
            return IsEventTypeName(id.Name);
        }

        /// <summary>
        /// Keeps the first statement's result if it has one, else the second's, which is the same
        /// choice FirstSome makes; ctx and p are ignored.
        /// </summary>
        private static V6 DefaultMap(
             SemanticAnalysis.NodePath ctx,
             StatementAcc s1acc, StatementAcc s2acc, 
             ImmutableArray<Position> p
        )
        {
            V6 s1 = s1acc.Result;
            V6 s2 = s2acc.Result;
            // V6 is a struct, so this property pattern only tests IsNone and never fails on null.
            var s = s1 is { IsNone: false } ? s1 : s2;
            return s;
        }

        /// <summary>
        /// Builds an F# function that ignores the path it is given and returns the same initial
        /// value for every node.
        /// </summary>
        private static FSharpFunc<SemanticAnalysis.NodePath, V6> InitialMap(V6 initial) =>
            FuncConvert.FromFunc<SemanticAnalysis.NodePath, V6>(ctx => initial);

        /// <summary>
        /// A single child statement passes its result upward unchanged.
        /// </summary>
        private static V6 StatementMap(
            SemanticAnalysis.NodePath ctx,
            StatementAcc sacc,
            ImmutableArray<Position> p
        ) => sacc.Result;

        /// <summary>
        /// The assignment target is checked before the assigned value, so a hit on the left side
        /// wins over one on the right; the operator is not consulted.
        /// </summary>
        private static V6 AssignMap(
            SemanticAnalysis.NodePath ctx,
            ExpressionAcc e1acc,
            AssignOperator op,
            ExpressionAcc e2acc,
            ImmutableArray<Position> p
        ) => FirstSome(e1acc.Result, e2acc.Result);

        private static V6 ExpressionMap(
            SemanticAnalysis.NodePath ctx,
            ExpressionAcc eacc
        ) => eacc.Result;

        /// <summary>
        /// Checks the condition, then the first branch, then the second; for example, with
        /// condition ValueNone, then-branch Some a and else-branch Some b, the result is Some a.
        /// </summary>
        private static V6 IfMap(
            SemanticAnalysis.NodePath ctx,
            ExpressionAcc eacc,
            StatementAcc s1acc,
            StatementAcc s2acc,
            ImmutableArray<Position> p
        ) => FirstSome(FirstSome(eacc.Result, s1acc.Result), s2acc.Result);

        private static V6 ExpressionStatementMap(
            SemanticAnalysis.NodePath ctx,
            ExpressionAcc eacc,
            StatementAcc sacc,
            ImmutableArray<Position> p
        ) => FirstSome(eacc.Result, sacc.Result);

        /// <summary>
        /// The selector expression takes precedence over the cases, and the cases over the Case
        /// Else part.
        /// </summary>
        private static V6 SelectMap(
            SemanticAnalysis.NodePath ctx,
            ExpressionAcc eacc,
            CaseAcc cacc,
            CaseElseAcc ceacc,
            ImmutableArray<Position> p
        ) => FirstSome(FirstSome(eacc.Result, cacc.Result), ceacc.Result);

        private static V6 CaseMap(
            SemanticAnalysis.NodePath ctx,
            CaseAcc c1acc,
            CaseAcc c2acc,
            ImmutableArray<Position> p
        ) => FirstSome(c1acc.Result, c2acc.Result);

        private static V6 StatementExpressionMap(
            SemanticAnalysis.NodePath ctx,
            StatementAcc sacc,
            ExpressionAcc eacc,
            ImmutableArray<Position> p
        ) => FirstSome(sacc.Result, eacc.Result);

        /// <summary>
        /// Takes the header parts now and returns a two-argument curried function still waiting for
        /// the body accumulator and the positions.
        /// </summary>
        private static FSharpFunc<StatementAcc, FSharpFunc<ImmutableArray<Position>, V6>> ForMap(
            SemanticAnalysis.NodePath ctx,
            ExpressionAcc e1acc,
            ExpressionAcc e2acc,
            ForDirection d,
            ExpressionAcc e3acc
        ) => new ForMapClosure(ctx, e1acc, e2acc, d, e3acc);

        [Serializable]
        internal sealed partial class ForMapClosure : OptimizedClosures.FSharpFunc<StatementAcc, ImmutableArray<Position>, V6>
        {
            /// <summary>
            /// The fields hold the values captured when ForMap is called.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            public ExpressionAcc e1acc;
            public ExpressionAcc e2acc;
            public ForDirection d;
            public ExpressionAcc e3acc;

            internal ForMapClosure(
                SemanticAnalysis.NodePath ctx,
                ExpressionAcc e1acc,
                ExpressionAcc e2acc,
                ForDirection d,
                ExpressionAcc e3acc
            )
            {
                this.ctx = ctx;
                this.e1acc = e1acc;
                this.e2acc = e2acc;
                this.d = d;
                this.e3acc = e3acc;
            }
        }
    }
}
