/*
 * Builds the ordered list of display containers for unary, binary, subscript and range
 * expressions. Each *Segments class is a single shared function object whose Invoke takes a node
 * path, an operator or the folded child expressions, and an array of token positions. It picks the
 * positions it needs by index and hands off to a lazy sequence. The binary, subscript and range
 * sequences splice the children's folded containers around containers for the operator, bracket
 * and keyword tokens. Nothing is built until the sequence is enumerated, and the ctx argument is
 * never read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using ExpressionFold = Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<IxdaRio.ViewModel.CodeViewModels.Container>>;

namespace IxdaRio.ViewModel {

  public static partial class CodeViewModels {

    /// <summary>
    /// Handles unary expressions and reads only p[0], so the position array must hold at least one
    /// entry.
    /// </summary>
    internal sealed class UnaryOperationSegments : OptimizedClosures.FSharpFunc<NodePath, UnaryOperator, ExpressionFold, ImmutableArray<Position>, IEnumerable<Container>> {
      internal UnaryOperationSegments() {
      }

      public override IEnumerable<Container> Invoke(NodePath ctx, UnaryOperator op, ExpressionFold eacc, ImmutableArray<Position> p) {
        Position p_UnaryOp = p[0];
        // The trailing null, 0, null are the sequence's starting state values, the same ones
        // GetFreshEnumerator passes.
        return new CodeViewModels.UnaryOperationContainers(op, eacc, p_UnaryOp, null, 0, null);
      }
      internal static readonly UnaryOperationSegments Instance = new UnaryOperationSegments();
    }

    internal sealed partial class UnaryOperationContainers : GeneratedSequenceBase<Container> {

      /// <summary>
      /// Loops until pc reaches 6, the state Close treats as finished. In states 3 and 4 an inner
      /// enumerator is live and is disposed first.
      /// </summary>
      public override void Close() {
        Exception error = null;
        while (pc != 6) {
          try {
            if (pc == 3 || pc == 4) {
              // pc is set to 6 before Dispose, so a throwing Dispose is not retried on the next
              // pass. That pass only clears current and exits, after which the last caught
              // exception is rethrown.
              pc = 6;
              LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            }
            pc = 6;
            current = null;
          }
          catch (Exception ex) {
            // Unwraps RuntimeWrappedException so the rethrown error is the wrapped exception, not
            // the wrapper.
            error = ex is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex;
          }
        }
        if (error != null) {
          throw error;
        }
      }

      /// <summary>
      /// True in exactly the states where Close has an inner enumerator to dispose.
      /// </summary>
      public override bool CheckClose => pc == 3 || pc == 4;

      public override Container LastGenerated => current;

      /// <summary>
      /// Builds a new instance from the captured operator, fold and position, so each enumeration
      /// starts from the beginning instead of sharing progress.
      /// </summary>
      public override IEnumerator<Container> GetFreshEnumerator() {
        return new CodeViewModels.UnaryOperationContainers(op, eacc, p_UnaryOp, null, 0, null);
      }
    }

    /// <summary>
    /// Handles binary expressions and, like the unary case, uses only p[0] as the operator
    /// position.
    /// </summary>
    internal sealed class BinaryOperationSegments : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, BinaryOperator, ExpressionFold, ImmutableArray<Position>, IEnumerable<Container>> {
      internal BinaryOperationSegments() {
      }

      public override IEnumerable<Container> Invoke(NodePath ctx, ExpressionFold e1acc, BinaryOperator op, ExpressionFold e2acc, ImmutableArray<Position> p) {
        Position p_BinaryOp = p[0];
        return BinaryOperationContainers(e1acc, op, e2acc, p_BinaryOp);
      }
      internal static readonly BinaryOperationSegments Instance = new BinaryOperationSegments();
    }

    /// <summary>
    /// For a + b, this yields a's containers, then one symbol-operator container at p_BinaryOp,
    /// then b's containers, keeping source order.
    /// </summary>
    private static IEnumerable<Container> BinaryOperationContainers(ExpressionFold e1acc, BinaryOperator op, ExpressionFold e2acc, Position p_BinaryOp) {
      foreach (Container container in e1acc.Result) {
        yield return container;
      }

      // Each operator gets exactly one container, whose kind depends on which of the three case
      // groups the operator falls in.
      switch (op) {
      case BinaryOperator.Plus:
      case BinaryOperator.Minus:
      case BinaryOperator.Mult:
      case BinaryOperator.DDiv:
      case BinaryOperator.Eq:
      case BinaryOperator.NotEq:
      case BinaryOperator.Lt:
      case BinaryOperator.Le:
      case BinaryOperator.Gt:
      case BinaryOperator.Ge:
      case BinaryOperator.DotDot:
        yield return Container.NewSymbolOperatorContainer(p_BinaryOp);
        break;
      case BinaryOperator.IDiv:
      case BinaryOperator.Mod:
      case BinaryOperator.And:
      case BinaryOperator.Or:
      case BinaryOperator.Xor:
        yield return Container.NewTextOperatorContainer(p_BinaryOp);
        break;
      case BinaryOperator.Dot:
      case BinaryOperator.Scope:
        yield return Container.NewDotOperatorContainer(p_BinaryOp);
        break;
      // An unlisted operator throws only when enumeration reaches this point, after the left
      // operand's containers have already been yielded.
      default:
        throw new MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\Prism\\Vm.Code.fs", 1110, 42);
      }

      foreach (Container container in e2acc.Result) {
        yield return container;
      }
    }

    /// <summary>
    /// Handles subscripts and needs at least two positions: the left bracket at p[0] and the right
    /// bracket at p[1].
    /// </summary>
    internal sealed class SubscriptSegments : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, ExpressionFold, ImmutableArray<Position>, IEnumerable<Container>> {
      internal SubscriptSegments() {
      }

      public override IEnumerable<Container> Invoke(NodePath ctx, ExpressionFold e1acc, ExpressionFold e2acc, ImmutableArray<Position> p) {
        Position p_T_LBRACK = p[0];
        Position p_T_RBRACK = p[1];
        return SubscriptContainers(e1acc, e2acc, p_T_LBRACK, p_T_RBRACK);
      }
      internal static readonly SubscriptSegments Instance = new SubscriptSegments();
    }

    /// <summary>
    /// For a[i], this yields a's containers, a bracket at p_T_LBRACK, i's containers, then a
    /// bracket at p_T_RBRACK.
    /// </summary>
    private static IEnumerable<Container> SubscriptContainers(ExpressionFold e1acc, ExpressionFold e2acc, Position p_T_LBRACK, Position p_T_RBRACK) {
      foreach (Container container in e1acc.Result) {
        yield return container;
      }
      yield return Container.NewBracketContainer(p_T_LBRACK);
      foreach (Container container in e2acc.Result) {
        yield return container;
      }
      yield return Container.NewBracketContainer(p_T_RBRACK);
    }

    /// <summary>
    /// Handles ranges and expects three positions in order: the in keyword, the left bracket and
    /// the right bracket.
    /// </summary>
    internal sealed class RangeSegments : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, ExpressionFold, ImmutableArray<Position>, IEnumerable<Container>> {
      internal RangeSegments() {
      }

      public override IEnumerable<Container> Invoke(NodePath ctx, ExpressionFold e1acc, ExpressionFold e2acc, ImmutableArray<Position> p) {
        Position p_T_IN = p[0];
        Position p_T_LBRACK = p[1];
        Position p_T_RBRACK = p[2];
        return RangeContainers(e1acc, e2acc, p_T_IN, p_T_LBRACK, p_T_RBRACK);
      }
      internal static readonly RangeSegments Instance = new RangeSegments();
    }

    /// <summary>
    /// For x in [r], this yields x's containers, a keyword container, a left bracket, r's
    /// containers, then a right bracket.
    /// </summary>
    private static IEnumerable<Container> RangeContainers(ExpressionFold e1acc, ExpressionFold e2acc, Position p_T_IN, Position p_T_LBRACK, Position p_T_RBRACK) {
      foreach (Container container in e1acc.Result) {
        yield return container;
      }
      yield return Container.NewKeywordContainer(p_T_IN);
      yield return Container.NewBracketContainer(p_T_LBRACK);
      foreach (Container container in e2acc.Result) {
        yield return container;
      }
      yield return Container.NewBracketContainer(p_T_RBRACK);
    }
  }
}
