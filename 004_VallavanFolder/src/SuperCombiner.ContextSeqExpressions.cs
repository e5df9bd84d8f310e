/*
 * Combines the results of a syntax-tree fold into IEnumerable<r> sequences, with one F# function
 * object per node shape. Leaf shapes return a sequence captured at construction and ignore their
 * other arguments. Composite shapes concatenate the ResultValue of each Folded child, in the order
 * the children are passed, using lazy SeqModule.Append. For-loops are folded in two steps:
 * ForHeaderFolder takes the header parts and returns a ForLoopFolder3 that holds them until the
 * body and positions arrive. No result depends on the ctx argument or the position array.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    /// <summary>
    /// First stage of the curried for-loop fold; it is stateless, so one shared instance per
    /// generic instantiation is enough, and all header state lives in the ForLoopFolder3 it
    /// returns.
    /// </summary>
    [Serializable]
    internal sealed class ForHeaderFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ForDirection, Folded<Expression, IEnumerable<r>>, FSharpFunc<Folded<Statement, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>>
    {
      [DebuggerNonUserCode]
      internal ForHeaderFolder()
      {
      }

      /// <summary>
      /// Receives the start, limit, direction and step of a loop header and returns a function
      /// still waiting for the body's Folded result and the position array, so callers can apply
      /// the header and the body separately.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<Folded<Statement, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>> Invoke(
        c ctx,
        Folded<Expression, IEnumerable<r>> e1acc,
        Folded<Expression, IEnumerable<r>> e2acc,
        ForDirection d,
        Folded<Expression, IEnumerable<r>> e3acc
      )
      {
        // A new object is needed on every call because it captures this call's arguments; the
        // direction d is stored but plays no part in the final sequence.
        return new ForLoopFolder3<c, r>(this, ctx, e1acc, e2acc, d, e3acc);
      }

      /// <summary>
      /// A static readonly field in a generic class exists once per closed type, so each pairing of
      /// c and r gets its own single shared instance.
      /// </summary>
      internal static readonly ForHeaderFolder<c, r> SharedForHeaderFolder = new ForHeaderFolder<c, r>();
    }

    /// <summary>
    /// Second stage of the for-loop fold, holding the header arguments captured by
    /// ForHeaderFolder.Invoke; because it is Serializable, serializing an instance also serializes
    /// these fields.
    /// </summary>
    [Serializable]
    internal sealed class ForLoopFolder3<c, r> : OptimizedClosures.FSharpFunc<Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ForHeaderFolder<c, r> OwnerForHeaderFolder;
      /// <summary>
      /// Kept alongside the header results, though Invoke does not read it.
      /// </summary>
      public c ctx;
      public Folded<Expression, IEnumerable<r>> e1acc;
      public Folded<Expression, IEnumerable<r>> e2acc;
      public ForDirection d;
      public Folded<Expression, IEnumerable<r>> e3acc;

      [DebuggerNonUserCode]
      internal ForLoopFolder3(ForHeaderFolder<c, r> owner, c ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ForDirection d, Folded<Expression, IEnumerable<r>> e3acc)
      {
        OwnerForHeaderFolder = owner;
        this.ctx = ctx;
        this.e1acc = e1acc;
        this.e2acc = e2acc;
        this.d = d;
        this.e3acc = e3acc;
      }

      /// <summary>
      /// Completes the for-loop fold once the body's Folded result is supplied; the position array
      /// is accepted but not used.
      /// </summary>
      public override IEnumerable<r> Invoke(Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        Folded<Expression, IEnumerable<r>> startAcc = e1acc;
        Folded<Expression, IEnumerable<r>> limitAcc = e2acc;
        Folded<Expression, IEnumerable<r>> stepAcc = e3acc;
        // The concatenation order is start, limit, step, then body; for example, start [a], limit
        // [b], step [] and body [c, d] give [a, b, c, d], because an empty part adds nothing.
        // Seq.append is lazy, so each child sequence is enumerated only when the combined result
        // is, and again on every re-enumeration.
        return SeqModule.Append(SeqModule.Append(SeqModule.Append(startAcc.ResultValue, limitAcc.ResultValue), stepAcc.ResultValue), sacc.ResultValue);
      }
    }

    /// <summary>
    /// Folds a statement shape that carries two expressions and one statement, such as a condition
    /// with a bound, into one sequence.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionsStatementFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ExpressionsStatementFolder()
      {
      }

      public override IEnumerable<r> Invoke(
        c ctx,
        Folded<Expression, IEnumerable<r>> e1acc,
        Folded<Expression, IEnumerable<r>> e2acc,
        Folded<Statement, IEnumerable<r>> sacc,
        ImmutableArray<Position> p
      )
      {
        // The results of both expressions come before the statement's: e1 [x], e2 [] and statement
        // [y, z] give [x, y, z].
        return SeqModule.Append(SeqModule.Append(e1acc.ResultValue, e2acc.ResultValue), sacc.ResultValue);
      }

      internal static readonly ExpressionsStatementFolder<c, r> SharedExpressionsStatementFolder = new ExpressionsStatementFolder<c, r>();
    }

    /// <summary>
    /// Folds a statement shape made of one expression followed by one nested statement.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionStatementFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ExpressionStatementFolder2()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        // The expression's results come first, then the statement's; if both are empty, the result
        // is empty.
        return SeqModule.Append(eacc.ResultValue, sacc.ResultValue);
      }

      internal static readonly ExpressionStatementFolder2<c, r> SharedExpressionStatementFolder = new ExpressionStatementFolder2<c, r>();
    }

    /// <summary>
    /// Leaf case for a node that carries only positions: it contributes the sequence captured at
    /// construction.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSeqSource2<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal ConstantSeqSource2(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      /// <summary>
      /// Returns the stored sequence object itself, not a copy, so every node folded through this
      /// instance yields that same object.
      /// </summary>
      public override IEnumerable<r> Invoke(c ctx, ImmutableArray<Position> p)
      {
        return initial;
      }
    }

    /// <summary>
    /// Expression wrapper case whose result is exactly the inner expression's result, with nothing
    /// added before or after.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPassthrough2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ExpressionPassthrough2()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p)
      {
        return eacc.ResultValue;
      }

      internal static readonly ExpressionPassthrough2<c, r> SharedExpressionPassthrough = new ExpressionPassthrough2<c, r>();
    }

    /// <summary>
    /// Another positions-only leaf with the same behaviour as ConstantSeqSource2: the captured
    /// sequence is returned unchanged and ctx and p are ignored.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSeqProvider2<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal ConstantSeqProvider2(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(c ctx, ImmutableArray<Position> p)
      {
        return initial;
      }
    }

    /// <summary>
    /// Statement wrapper case that passes through the wrapped statement's ResultValue unchanged.
    /// </summary>
    [Serializable]
    internal sealed class StatementPassthrough<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal StatementPassthrough()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        return sacc.ResultValue;
      }

      internal static readonly StatementPassthrough<c, r> SharedStatementPassthrough = new StatementPassthrough<c, r>();
    }

    /// <summary>
    /// Leaf taking only ctx, built on plain FSharpFunc rather than an OptimizedClosures base
    /// because it has just one argument.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSeqThunk3<c, r> : FSharpFunc<c, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal ConstantSeqThunk3(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      /// <summary>
      /// The ctx argument is ignored; each call returns the sequence given to the constructor.
      /// </summary>
      public override IEnumerable<r> Invoke(c ctx)
      {
        return initial;
      }
    }

    /// <summary>
    /// Folds a list of identifiers as head and tail: the head's results come first, then the
    /// results already folded for the rest of the list.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListFolder5<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, IEnumerable<r>>, Folded<FSharpList<Identifier>, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal IdentifierListFolder5()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Folded<Identifier, IEnumerable<r>> id1acc, Folded<FSharpList<Identifier>, IEnumerable<r>> id2acc)
      {
        // For a list folded as id1 [a] and the remainder [b, c], the result is [a, b, c]; ordering
        // across the whole list follows from the fold applying this at each cons cell.
        return SeqModule.Append(id1acc.ResultValue, id2acc.ResultValue);
      }

      internal static readonly IdentifierListFolder5<c, r> SharedIdentifierListFolder = new IdentifierListFolder5<c, r>();
    }

    /// <summary>
    /// Combines two expression children, left then right, with no extra elements in between.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPairFolder3<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ExpressionPairFolder3()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ImmutableArray<Position> p)
      {
        return SeqModule.Append(e1acc.ResultValue, e2acc.ResultValue);
      }

      internal static readonly ExpressionPairFolder3<c, r> SharedExpressionPairFolder = new ExpressionPairFolder3<c, r>();
    }

    /// <summary>
    /// Leaf for a bare identifier: the identifier value plays no part in the result, which is the
    /// captured sequence.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierConstant2<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal IdentifierConstant2(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(c ctx, Identifier id)
      {
        return initial;
      }
    }

    /// <summary>
    /// Folds a qualified name as a first identifier followed by the rest of the name, keeping
    /// left-to-right order in the combined sequence.
    /// </summary>
    [Serializable]
    internal sealed class QualifiedNameFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, IEnumerable<r>>, Folded<QualifiedName, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal QualifiedNameFolder2()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Folded<Identifier, IEnumerable<r>> id1acc, Folded<QualifiedName, IEnumerable<r>> id2acc)
      {
        return SeqModule.Append(id1acc.ResultValue, id2acc.ResultValue);
      }

      internal static readonly QualifiedNameFolder2<c, r> SharedQualifiedNameFolder = new QualifiedNameFolder2<c, r>();
    }

    /// <summary>
    /// Leaf for a string-and-positions node; the string is ignored and the captured sequence is
    /// returned.
    /// </summary>
    [Serializable]
    internal sealed class StringPositionsConstant<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal StringPositionsConstant(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(c ctx, string n, ImmutableArray<Position> p)
      {
        return initial;
      }
    }

    /// <summary>
    /// Expression wrapper that returns the inner expression's result as is; it behaves like
    /// ExpressionPassthrough2 but is a separate type with its own shared instance.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionOnlyFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ExpressionOnlyFolder()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p)
      {
        return eacc.ResultValue;
      }

      internal static readonly ExpressionOnlyFolder<c, r> SharedExpressionOnlyFolder = new ExpressionOnlyFolder<c, r>();
    }

    /// <summary>
    /// Node pairing an identifier with an expression, where only the expression side contributes.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierExpressionFolder3<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal IdentifierExpressionFolder3()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Identifier id, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p)
      {
        // The identifier adds nothing: the result is the same object as the expression's
        // ResultValue.
        return eacc.ResultValue;
      }

      internal static readonly IdentifierExpressionFolder3<c, r> SharedIdentifierExpressionFolder = new IdentifierExpressionFolder3<c, r>();
    }

    /// <summary>
    /// String leaf that ignores its text and yields the captured sequence.
    /// </summary>
    [Serializable]
    internal sealed class StringDiscardConstant<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal StringDiscardConstant(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(c ctx, string d, ImmutableArray<Position> p)
      {
        return initial;
      }
    }

    /// <summary>
    /// Another string leaf that yields its captured sequence, whatever text it receives.
    /// </summary>
    [Serializable]
    internal sealed class StringDirectConstant<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal StringDirectConstant(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(c ctx, string d, ImmutableArray<Position> p)
      {
        return initial;
      }
    }

    /// <summary>
    /// Positions-only leaf; each instance returns whatever sequence it was built with, so two
    /// instances can differ while sharing this type.
    /// </summary>
    [Serializable]
    internal sealed class PositionsConstant2<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal PositionsConstant2(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(c ctx, ImmutableArray<Position> p)
      {
        return initial;
      }
    }

    /// <summary>
    /// Integer leaf: the numeric value n does not affect the result, so 0 and 42 give the same
    /// captured sequence.
    /// </summary>
    [Serializable]
    internal sealed class IntConstant<c, r> : OptimizedClosures.FSharpFunc<c, int, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal IntConstant(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(c ctx, int n, ImmutableArray<Position> p)
      {
        return initial;
      }
    }

    /// <summary>
    /// Unary case in which the operator is discarded and the operand's results are returned
    /// unchanged.
    /// </summary>
    [Serializable]
    internal sealed class UnaryOperatorFolder<c, r> : OptimizedClosures.FSharpFunc<c, UnaryOperator, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal UnaryOperatorFolder()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, UnaryOperator op, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p)
      {
        return eacc.ResultValue;
      }

      internal static readonly UnaryOperatorFolder<c, r> SharedUnaryOperatorFolder = new UnaryOperatorFolder<c, r>();
    }

    /// <summary>
    /// Binary case: the operator does not affect the result, which is the left operand's results
    /// followed by the right operand's.
    /// </summary>
    [Serializable]
    internal sealed class BinaryOperatorFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, BinaryOperator, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal BinaryOperatorFolder()
      {
      }

      public override IEnumerable<r> Invoke(
        c ctx,
        Folded<Expression, IEnumerable<r>> e1acc,
        BinaryOperator op,
        Folded<Expression, IEnumerable<r>> e2acc,
        ImmutableArray<Position> p
      )
      {
        // For example, left [p] and right [q, s] give [p, q, s], whatever op is.
        return SeqModule.Append(e1acc.ResultValue, e2acc.ResultValue);
      }

      internal static readonly BinaryOperatorFolder<c, r> SharedBinaryOperatorFolder = new BinaryOperatorFolder<c, r>();
    }

    /// <summary>
    /// Three-way case that combines the condition, the true branch and the false branch, in that
    /// order.
    /// </summary>
    [Serializable]
    internal sealed class ConditionalFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ConditionalFolder()
      {
      }

      public override IEnumerable<r> Invoke(
        c ctx,
        Folded<Expression, IEnumerable<r>> condition,
        Folded<Expression, IEnumerable<r>> ifTrue,
        Folded<Expression, IEnumerable<r>> ifFalse,
        ImmutableArray<Position> p
      )
      {
        // Both branches are included regardless of the condition's value: condition [a], true [b]
        // and false [] give [a, b].
        return SeqModule.Append(SeqModule.Append(condition.ResultValue, ifTrue.ResultValue), ifFalse.ResultValue);
      }

      internal static readonly ConditionalFolder<c, r> SharedConditionalFolder = new ConditionalFolder<c, r>();
    }

    /// <summary>
    /// Pairs two expression results left then right, the same computation as ExpressionPairFolder3
    /// but with its own shared instance.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPairPassthrough<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ExpressionPairPassthrough()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ImmutableArray<Position> p)
      {
        return SeqModule.Append(e1acc.ResultValue, e2acc.ResultValue);
      }

      internal static readonly ExpressionPairPassthrough<c, r> SharedExpressionPairPassthrough = new ExpressionPairPassthrough<c, r>();
    }

    /// <summary>
    /// Same left-then-right concatenation as the other expression-pair folders, again with its own
    /// shared instance.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPairMerger<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ExpressionPairMerger()
      {
      }

      public override IEnumerable<r> Invoke(c ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ImmutableArray<Position> p)
      {
        // Seq.append does not remove duplicates, so an element present in both children appears
        // twice in the combined sequence.
        return SeqModule.Append(e1acc.ResultValue, e2acc.ResultValue);
      }

      internal static readonly ExpressionPairMerger<c, r> SharedExpressionPairMerger = new ExpressionPairMerger<c, r>();
    }

    /// <summary>
    /// String leaf that ignores s and p and yields the captured sequence.
    /// </summary>
    [Serializable]
    internal sealed class StringNameConstant<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal StringNameConstant(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(c ctx, string s, ImmutableArray<Position> p)
      {
        return initial;
      }
    }

    /// <summary>
    /// Final string leaf of the same form: each call returns the stored sequence object.
    /// </summary>
    [Serializable]
    internal sealed class StringSourceConstant<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;

      [DebuggerNonUserCode]
      internal StringSourceConstant(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(c ctx, string s, ImmutableArray<Position> p)
      {
        return initial;
      }
    }
  }
}
