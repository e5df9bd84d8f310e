/*
 * Supplies function objects that a fold over the syntax tree calls to merge the already-folded
 * results of a node's children into the node's own result. The integer group returns a property's
 * folded int unchanged, or the larger of a property result and an assembly result. The generic
 * group, over element type r, joins the children's sequences with SeqModule.Append in the order
 * the children are passed. Arguments such as ctx, names, ids, operators, directions and position
 * arrays are taken but ignored. Two builder classes take their leading arguments and return a
 * closure that waits for the rest.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Unit = Microsoft.FSharp.Core.Unit;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
    {
    /// <summary>
    /// Passes a property's folded int straight through: whatever id, name or positions come with
    /// it, the result is pracc.ResultValue, so a pracc holding 7 yields 7.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFoldSelector3 : OptimizedClosures.FSharpFunc<Unit, int, string, Folded<Property, int>, ImmutableArray<Position>, int>
    {
      public override int Invoke(Unit ctx, int id, string name, Folded<Property, int> pracc, ImmutableArray<Position> p)
      {
        return pracc.ResultValue;
      }


      /// <summary>
      /// The class has no fields, so one shared instance can serve every call and be reused across
      /// serialization.
      /// </summary>
      internal static readonly PropertyFoldSelector3 Instance = new PropertyFoldSelector3();
    }
    /// <summary>
    /// Takes five arguments at once through the OptimizedClosures base and returns a function still
    /// waiting for the position array. The returned function yields pracc's result for any
    /// positions, so the final value is the same one PropertyFoldSelector3 would give; oref is only
    /// captured.
    /// </summary>
    [Serializable]
    internal sealed class FoldedPropertyBinder : OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference, Folded<Property, int>, FSharpFunc<ImmutableArray<Position>, int>>
    {
      public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, int id, string name, ObjectReference oref, Folded<Property, int> pracc)
      {
        return new SuperCombiner.PartialPropertyFold(this, ctx, id, name, oref, pracc);
      }


      internal static readonly FoldedPropertyBinder Instance = new FoldedPropertyBinder();
    }
    /// <summary>
    /// Closure made by FoldedPropertyBinder; it stores every argument given so far, but its Invoke
    /// reads only pracc.
    /// </summary>
    [Serializable]
    internal sealed class PartialPropertyFold : FSharpFunc<ImmutableArray<Position>, int>
    {
      /// <summary>
      /// Back-reference to the binder that built this closure; Invoke does not read it.
      /// </summary>
      public SuperCombiner.FoldedPropertyBinder Owner;

      public Unit ctx;

      public int id;

      public string name;

      public ObjectReference oref;

      public Folded<Property, int> pracc;


      internal PartialPropertyFold(SuperCombiner.FoldedPropertyBinder owner, Unit ctx, int id, string name, ObjectReference oref, Folded<Property, int> pracc)
      {
        this.Owner = owner;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.pracc = pracc;
      }


      /// <summary>
      /// The position array is ignored, so repeated calls with different arrays all return the same
      /// captured int.
      /// </summary>
      public override int Invoke(ImmutableArray<Position> p)
      {
        return this.pracc.ResultValue;
      }
    }
    [Serializable]
    internal sealed class NamedPropertyFoldSelector : OptimizedClosures.FSharpFunc<Unit, string, Folded<Property, int>, ImmutableArray<Position>, int>
    {
      public override int Invoke(Unit ctx, string name, Folded<Property, int> pracc, ImmutableArray<Position> p)
      {
        return pracc.ResultValue;
      }


      internal static readonly NamedPropertyFoldSelector Instance = new NamedPropertyFoldSelector();
    }
    /// <summary>
    /// Picks the larger of the property result and the assembly result. For 3 and 5 it returns 5;
    /// when both are equal the assembly value is returned, which is the same number.
    /// </summary>
    [Serializable]
    internal sealed class MaxFoldSelector : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, Folded<DotNetAssembly, int>, int>
    {
      public override int Invoke(Unit ctx, Folded<Property, int> pacc, Folded<DotNetAssembly, int> dnaacc)
      {
        return (pacc.ResultValue>dnaacc.ResultValue?pacc.ResultValue:dnaacc.ResultValue);
      }


      internal static readonly MaxFoldSelector Instance = new MaxFoldSelector();
    }
    /// <summary>
    /// Passes through the folded result of a property and assembly pair, ignoring the name and
    /// positions.
    /// </summary>
    [Serializable]
    internal sealed class TupleFoldSelector2 : OptimizedClosures.FSharpFunc<Unit, string, Folded<Tuple<Property, DotNetAssembly>, int>, ImmutableArray<Position>, int>
    {
      public override int Invoke(Unit ctx, string name, Folded<Tuple<Property, DotNetAssembly>, int> bacc, ImmutableArray<Position> p)
      {
        return bacc.ResultValue;
      }


      internal static readonly TupleFoldSelector2 Instance = new TupleFoldSelector2();
    }
    /// <summary>
    /// Joins two statement results, first statement's elements before the second's.
    /// SeqModule.Append is lazy, so neither input is enumerated here; any cost or exception from
    /// them surfaces only when the joined sequence is read.
    /// </summary>
    [Serializable]
    internal sealed class AppendStatementSeqPair<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Statement, IEnumerable<r>> s1acc, Folded<Statement, IEnumerable<r>> s2acc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(s1acc.ResultValue, s2acc.ResultValue);
      }


      internal static readonly AppendStatementSeqPair<r> Instance = new AppendStatementSeqPair<r>();
    }
    /// <summary>
    /// Returns the very sequence object given to the constructor on every call, with no copy, so
    /// two calls yield one shared instance.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSeqThunk<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      public IEnumerable<r> initial;


      internal ConstantSeqThunk(IEnumerable<r> initial)
      {
        this.initial = initial;
      }


      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return this.initial;
      }
    }
    /// <summary>
    /// A node with one statement child contributes exactly that child's sequence; the positions add
    /// nothing.
    /// </summary>
    [Serializable]
    internal sealed class StatementSeqPassthrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        return sacc.ResultValue;
      }


      internal static readonly StatementSeqPassthrough<r> Instance = new StatementSeqPassthrough<r>();
    }
    /// <summary>
    /// Joins the two operand sequences, left operand first; the assignment operator has no effect
    /// on the result.
    /// </summary>
    [Serializable]
    internal sealed class AppendExpressionSeqPair<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, AssignOperator, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> e1acc, AssignOperator op, Folded<Expression, IEnumerable<r>> e2acc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(e1acc.ResultValue, e2acc.ResultValue);
      }


      internal static readonly AppendExpressionSeqPair<r> Instance = new AppendExpressionSeqPair<r>();
    }
    /// <summary>
    /// Hands back a single expression child's sequence unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionSeqPassthrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> eacc)
      {
        return eacc.ResultValue;
      }


      internal static readonly ExpressionSeqPassthrough<r> Instance = new ExpressionSeqPassthrough<r>();
    }
    /// <summary>
    /// The nested Append calls keep source order: an expression giving [a], a first statement
    /// giving [b] and a second statement giving [c] produce [a, b, c].
    /// </summary>
    [Serializable]
    internal sealed class AppendExprStmtStmt<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Statement, IEnumerable<r>> s1acc, Folded<Statement, IEnumerable<r>> s2acc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(SeqModule.Append<r>(eacc.ResultValue, s1acc.ResultValue), s2acc.ResultValue);
      }


      internal static readonly AppendExprStmtStmt<r> Instance = new AppendExprStmtStmt<r>();
    }
    [Serializable]
    internal sealed class AppendExprStatement<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(eacc.ResultValue, sacc.ResultValue);
      }


      internal static readonly AppendExprStatement<r> Instance = new AppendExprStatement<r>();
    }
    /// <summary>
    /// Orders the result as expression, then cases, then the case-else part, so the tested
    /// expression's elements come ahead of any case's elements.
    /// </summary>
    [Serializable]
    internal sealed class AppendExprCaseCaseElse<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Case, IEnumerable<r>>, Folded<CaseElse, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Case, IEnumerable<r>> cacc, Folded<CaseElse, IEnumerable<r>> ceacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(SeqModule.Append<r>(eacc.ResultValue, cacc.ResultValue), ceacc.ResultValue);
      }


      internal static readonly AppendExprCaseCaseElse<r> Instance = new AppendExprCaseCaseElse<r>();
    }
    /// <summary>
    /// Joins two case results, the first case's elements first, which keeps a chain of cases in its
    /// written order.
    /// </summary>
    [Serializable]
    internal sealed class AppendCasePair<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Case, IEnumerable<r>>, Folded<Case, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Case, IEnumerable<r>> c1acc, Folded<Case, IEnumerable<r>> c2acc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(c1acc.ResultValue, c2acc.ResultValue);
      }


      internal static readonly AppendCasePair<r> Instance = new AppendCasePair<r>();
    }
    /// <summary>
    /// Behaves exactly like ConstantSeqThunk: the captured sequence is returned as is on every
    /// call.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSeqProvider<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      public IEnumerable<r> initial;


      internal ConstantSeqProvider(IEnumerable<r> initial)
      {
        this.initial = initial;
      }


      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return this.initial;
      }
    }
    /// <summary>
    /// Expression elements come before statement elements; the positions are ignored.
    /// </summary>
    [Serializable]
    internal sealed class AppendExprStatementPair<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(eacc.ResultValue, sacc.ResultValue);
      }


      internal static readonly AppendExprStatementPair<r> Instance = new AppendExprStatementPair<r>();
    }
    /// <summary>
    /// Another constant wrapper: it holds one sequence and returns that same object whenever it is
    /// called with unit.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSeqSource<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      public IEnumerable<r> initial;


      internal ConstantSeqSource(IEnumerable<r> initial)
      {
        this.initial = initial;
      }


      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return this.initial;
      }
    }
    /// <summary>
    /// Returns the single statement child's sequence without adding or removing elements.
    /// </summary>
    [Serializable]
    internal sealed class StatementSeqSelector<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        return sacc.ResultValue;
      }


      internal static readonly StatementSeqSelector<r> Instance = new StatementSeqSelector<r>();
    }
    /// <summary>
    /// Same joining rule as the other expression and statement pairs: the expression's sequence
    /// first, then the statement's.
    /// </summary>
    [Serializable]
    internal sealed class AppendExprStatementSeq<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(eacc.ResultValue, sacc.ResultValue);
      }


      internal static readonly AppendExprStatementSeq<r> Instance = new AppendExprStatementSeq<r>();
    }
    /// <summary>
    /// The order is reversed from the neighbouring pairs: the statement's elements come first and
    /// the expression's follow, for nodes whose statement precedes their expression.
    /// </summary>
    [Serializable]
    internal sealed class AppendStatementExprSeq<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Statement, IEnumerable<r>> sacc, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(sacc.ResultValue, eacc.ResultValue);
      }


      internal static readonly AppendStatementExprSeq<r> Instance = new AppendStatementExprSeq<r>();
    }
    /// <summary>
    /// Takes the three expression results and the direction, then returns a closure that still
    /// needs the body statement result and the positions. The split exists because the base type
    /// allows only five arguments in one call.
    /// </summary>
    [Serializable]
    internal sealed class ForLoopSeqBuilder<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ForDirection, Folded<Expression, IEnumerable<r>>, FSharpFunc<Folded<Statement, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>>
    {
      public override FSharpFunc<Folded<Statement, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ForDirection d, Folded<Expression, IEnumerable<r>> e3acc)
      {
        return new SuperCombiner.ForLoopSeqClosure<r>(this, ctx, e1acc, e2acc, d, e3acc);
      }


      internal static readonly ForLoopSeqBuilder<r> Instance = new ForLoopSeqBuilder<r>();
    }
    /// <summary>
    /// Holds the first half of the arguments until the body and positions arrive; the direction is
    /// stored but never used in the result.
    /// </summary>
    [Serializable]
    internal sealed class ForLoopSeqClosure<r> : OptimizedClosures.FSharpFunc<Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public SuperCombiner.ForLoopSeqBuilder<r> Owner;

      public Unit ctx;

      public Folded<Expression, IEnumerable<r>> e1acc;

      public Folded<Expression, IEnumerable<r>> e2acc;

      public ForDirection d;

      public Folded<Expression, IEnumerable<r>> e3acc;


      internal ForLoopSeqClosure(SuperCombiner.ForLoopSeqBuilder<r> owner, Unit ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ForDirection d, Folded<Expression, IEnumerable<r>> e3acc)
      {
        this.Owner = owner;
        this.ctx = ctx;
        this.e1acc = e1acc;
        this.e2acc = e2acc;
        this.d = d;
        this.e3acc = e3acc;
      }


      /// <summary>
      /// The result is the three expressions in argument order followed by the body: with e1 giving
      /// [a], e2 [b], e3 [c] and the body [d], the output is [a, b, c, d].
      /// </summary>
      public override IEnumerable<r> Invoke(Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(SeqModule.Append<r>(SeqModule.Append<r>(this.e1acc.ResultValue, this.e2acc.ResultValue), this.e3acc.ResultValue), sacc.ResultValue);
      }
    }
    /// <summary>
    /// Both expressions' elements, first then second, come ahead of the statement's; for [x], [y]
    /// and [z] this gives [x, y, z].
    /// </summary>
    [Serializable]
    internal sealed class AppendExprExprStatement<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(SeqModule.Append<r>(e1acc.ResultValue, e2acc.ResultValue), sacc.ResultValue);
      }


      internal static readonly AppendExprExprStatement<r> Instance = new AppendExprExprStatement<r>();
    }
    /// <summary>
    /// Joins an expression result with a statement result, the expression's elements first, and
    /// ignores the positions like every other combiner here.
    /// </summary>
    [Serializable]
    internal sealed class AppendExprStatementSeqPair<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(eacc.ResultValue, sacc.ResultValue);
      }


      internal static readonly AppendExprStatementSeqPair<r> Instance = new AppendExprStatementSeqPair<r>();
    }
    }
}
