/*
 * Builds the flat, source-ordered sequence of view-model containers for the loop statements and
 * the exit statement. Keyword and operator containers are created at token positions and
 * interleaved with the containers already folded for sub-expressions and bodies. Each internal
 * builder takes its token positions from a positions array by fixed index and hands them to a
 * private iterator. The for builder returns a function that waits for the body accumulator and the
 * positions, while the others take them directly. The iterators are lazy, so nothing is built
 * until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using Position = Vallavan.Syntax.Position;
using ForDirection = Vallavan.Syntax.ForDirection;
using ExpressionAcc = Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<IxdaRio.ViewModel.CodeViewModels.Container>>;
using StatementAcc = Vallavan.Folder.Folded<Vallavan.Syntax.Statement, System.Collections.Generic.IEnumerable<IxdaRio.ViewModel.CodeViewModels.Container>>;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        /// <summary>
        /// Only the three expression accumulators are captured here. The body accumulator and
        /// positions arrive when the returned function is called, so the body can be supplied after
        /// the header parts.
        /// </summary>
        internal static Func<StatementAcc, ImmutableArray<Position>, IEnumerable<Container>> forStatement(
            NodePath ctx,
            ExpressionAcc e1acc,
            ExpressionAcc e2acc,
            ForDirection d,
            ExpressionAcc e3acc)
        {
            return (sacc, p) =>
            {
                // The positions are read by index in token order: 0 for the for keyword, 1 for the
                // assignment, 2 for the direction keyword, 3 for do. An array with fewer than four
                // entries throws here.
                Position p_T_FOR = p[0];
                Position p_T_ASSIGN = p[1];
                Position p_T_ForDirection = p[2];
                Position p_T_DO = p[3];
                return ForContainers(e1acc, e2acc, e3acc, sacc, p_T_FOR, p_T_ASSIGN, p_T_ForDirection, p_T_DO);
            };
        }

        /// <summary>
        /// Yields in source order: for keyword, first expression, assignment operator, second
        /// expression, direction keyword, third expression, do keyword, then the body.
        /// </summary>
        private static IEnumerable<Container> ForContainers(
            ExpressionAcc e1acc,
            ExpressionAcc e2acc,
            ExpressionAcc e3acc,
            StatementAcc sacc,
            Position p_T_FOR,
            Position p_T_ASSIGN,
            Position p_T_ForDirection,
            Position p_T_DO)
        {
            yield return Container.NewKeywordContainer(p_T_FOR);
            // Each accumulator's Result is read only when enumeration reaches this point, and read
            // again on every new enumeration.
            foreach (Container e in e1acc.Result)
                yield return e;
            yield return Container.NewAssignOperatorContainer(p_T_ASSIGN);
            foreach (Container e in e2acc.Result)
                yield return e;
            yield return Container.NewKeywordContainer(p_T_ForDirection);
            foreach (Container e in e3acc.Result)
                yield return e;
            yield return Container.NewKeywordContainer(p_T_DO);
            foreach (Container e in sacc.Result)
                yield return e;
        }

        internal static IEnumerable<Container> forEachStatement(
            NodePath ctx,
            ExpressionAcc e1acc,
            ExpressionAcc e2acc,
            StatementAcc sacc,
            ImmutableArray<Position> p)
        {
            // Three positions are expected, for foreach, in and do in that order. The array is
            // read eagerly here, so a short array throws before anything is enumerated.
            Position p_T_FOREACH = p[0];
            Position p_T_IN = p[1];
            Position p_T_DO = p[2];
            return ForEachContainers(e1acc, e2acc, sacc, p_T_FOREACH, p_T_IN, p_T_DO);
        }

        /// <summary>
        /// Yields in source order: foreach keyword, first expression, in keyword, second
        /// expression, do keyword, then the body.
        /// </summary>
        private static IEnumerable<Container> ForEachContainers(
            ExpressionAcc e1acc,
            ExpressionAcc e2acc,
            StatementAcc sacc,
            Position p_T_FOREACH,
            Position p_T_IN,
            Position p_T_DO)
        {
            yield return Container.NewKeywordContainer(p_T_FOREACH);
            foreach (Container e in e1acc.Result)
                yield return e;
            yield return Container.NewKeywordContainer(p_T_IN);
            foreach (Container e in e2acc.Result)
                yield return e;
            yield return Container.NewKeywordContainer(p_T_DO);
            foreach (Container e in sacc.Result)
                yield return e;
        }

        internal static IEnumerable<Container> whileStatement(
            NodePath ctx,
            ExpressionAcc eacc,
            StatementAcc sacc,
            ImmutableArray<Position> p)
        {
            // Index 0 marks the keyword before the condition and index 1 marks do, so two entries
            // are required.
            Position p_T_WITH = p[0];
            Position p_T_DO = p[1];
            return WhileContainers(eacc, sacc, p_T_WITH, p_T_DO);
        }

        private static IEnumerable<Container> WhileContainers(
            ExpressionAcc eacc,
            StatementAcc sacc,
            Position p_T_WITH,
            Position p_T_DO)
        {
            yield return Container.NewKeywordContainer(p_T_WITH);
            foreach (Container e in eacc.Result)
                yield return e;
            yield return Container.NewKeywordContainer(p_T_DO);
            foreach (Container e in sacc.Result)
                yield return e;
        }

        /// <summary>
        /// Yields exactly one keyword container, because the statement has no sub-expressions or
        /// body.
        /// </summary>
        internal static IEnumerable<Container> exitStatement(Position p_T_EXIT)
        {
            yield return Container.NewKeywordContainer(p_T_EXIT);
        }
    }
}
