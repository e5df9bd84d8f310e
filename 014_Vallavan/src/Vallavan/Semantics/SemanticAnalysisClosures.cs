/*
 * Callbacks for a fold over the syntax tree that gathers PositionalNode sequences. Each closure
 * takes the already-folded results of a node's children and concatenates them with
 * SeqModule.Append in argument order, passes one child's result through, or, for leaf shapes,
 * returns a sequence captured at construction. For example, a node with children yielding [a], [b,
 * c] and [d] produces a, b, c, d. No closure reads the NodePath context, the Position array,
 * operators, identifiers or literal values it receives; those parameters only match the callback
 * shapes the fold expects. Field-less folders share one static Instance, while each Initial*
 * folder keeps its own captured sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Vallavan.Syntax;
using Vallavan.Folder;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Semantics;

internal static partial class SemanticAnalysisClosures
{
  internal sealed partial class ForLoopFolder : OptimizedClosures.FSharpFunc<Folded<Statement, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    /// <summary>
    /// Concatenates four parts in a fixed order: e1acc, e2acc, e3acc, then the loop body sacc. Only
    /// sacc and p are parameters; the three expression results are read from the surrounding class
    /// scope, so they must hold their folded values before Invoke runs. p is ignored.
    /// </summary>
    public override IEnumerable<PositionalNode> Invoke(Folded<Statement, IEnumerable<PositionalNode>> sacc, ImmutableArray<Position> p)
    {
      // The appends nest to the left, so enumeration drains each source completely before starting
      // the next. Results [a], [], [b] and [c, d] give a, b, c, d, because an empty part adds
      // nothing.
      return SeqModule.Append<PositionalNode>(SeqModule.Append<PositionalNode>(SeqModule.Append<PositionalNode>(e1acc.Result, e2acc.Result), e3acc.Result), sacc.Result);
    }
  }

  /// <summary>
  /// Merges a statement with two expression children and one statement child: first expression,
  /// second expression, then the statement, e.g. [x] + [y] + [s1, s2] gives x, y, s1, s2.
  /// </summary>
  [Serializable]
  internal sealed class TwoExpressionStatementFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<PositionalNode>>, Folded<Expression, IEnumerable<PositionalNode>>, Folded<Statement, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal TwoExpressionStatementFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, IEnumerable<PositionalNode>> e1acc, Folded<Expression, IEnumerable<PositionalNode>> e2acc, Folded<Statement, IEnumerable<PositionalNode>> sacc, ImmutableArray<Position> p)
    {
      return SeqModule.Append<PositionalNode>(SeqModule.Append<PositionalNode>(e1acc.Result, e2acc.Result), sacc.Result);
    }

    /// <summary>
    /// A single shared instance is enough because the class has no fields, so repeated or
    /// concurrent folds cannot affect each other through it.
    /// </summary>
    internal static readonly TwoExpressionStatementFolder Instance = new TwoExpressionStatementFolder();
  }

  /// <summary>
  /// Merges one expression child with one statement child, expression nodes first, then statement
  /// nodes.
  /// </summary>
  [Serializable]
  internal sealed class ExpressionStatementFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<PositionalNode>>, Folded<Statement, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal ExpressionStatementFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, IEnumerable<PositionalNode>> eacc, Folded<Statement, IEnumerable<PositionalNode>> sacc, ImmutableArray<Position> p)
    {
      // SeqModule.Append is lazy, so nothing is enumerated here. Both sources are walked again
      // each time the returned sequence is enumerated.
      return SeqModule.Append<PositionalNode>(eacc.Result, sacc.Result);
    }

    internal static readonly ExpressionStatementFolder Instance = new ExpressionStatementFolder();
  }

  /// <summary>
  /// Leaf callback that ignores ctx and p and returns the sequence given to the constructor, so
  /// every leaf of this shape adds the same nodes.
  /// </summary>
  [Serializable]
  internal sealed class InitialAtPositionFolder1 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    /// <summary>
    /// Returned by reference on every call, not copied. A lazy sequence here is enumerated anew
    /// wherever a combined result containing it is enumerated.
    /// </summary>
    public IEnumerable<PositionalNode> initial;

    internal InitialAtPositionFolder1(IEnumerable<PositionalNode> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  /// <summary>
  /// Passes a single expression child's result through unchanged. This node adds no nodes of its
  /// own.
  /// </summary>
  [Serializable]
  internal sealed class ExpressionAtPositionFolder1 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal ExpressionAtPositionFolder1()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, IEnumerable<PositionalNode>> eacc, ImmutableArray<Position> p)
    {
      return eacc.Result;
    }

    internal static readonly ExpressionAtPositionFolder1 Instance = new ExpressionAtPositionFolder1();
  }

  /// <summary>
  /// Behaves like InitialAtPositionFolder1 but is a separate type with its own captured sequence.
  /// </summary>
  [Serializable]
  internal sealed class InitialAtPositionFolder2 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    public IEnumerable<PositionalNode> initial;

    internal InitialAtPositionFolder2(IEnumerable<PositionalNode> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  /// <summary>
  /// Passes a single statement child's result through unchanged and ignores ctx and p.
  /// </summary>
  [Serializable]
  internal sealed class StatementResultFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Statement, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal StatementResultFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Statement, IEnumerable<PositionalNode>> sacc, ImmutableArray<Position> p)
    {
      return sacc.Result;
    }

    internal static readonly StatementResultFolder Instance = new StatementResultFolder();
  }

  /// <summary>
  /// Derives from plain FSharpFunc rather than an OptimizedClosures base because it takes only the
  /// context argument. It still ignores that argument and returns the captured sequence.
  /// </summary>
  [Serializable]
  internal sealed class InitialFolder : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>
  {
    public IEnumerable<PositionalNode> initial;

    internal InitialFolder(IEnumerable<PositionalNode> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }

  /// <summary>
  /// Merges the head identifier's result with the folded remainder of the identifier list. When the
  /// remainder is folded the same way, the list x, y, z yields nodes in list order. This shape
  /// receives no Position array.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierListFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Identifier, IEnumerable<PositionalNode>>, Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
  {
    internal IdentifierListFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Identifier, IEnumerable<PositionalNode>> id1acc, Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>> id2acc)
    {
      // Head first, then tail, e.g. head [i] and tail [j, k] give i, j, k. An empty head or tail
      // contributes nothing.
      return SeqModule.Append<PositionalNode>(id1acc.Result, id2acc.Result);
    }

    internal static readonly IdentifierListFolder Instance = new IdentifierListFolder();
  }

  /// <summary>
  /// Concatenates two expression children, first then second, and discards ctx and p.
  /// </summary>
  [Serializable]
  internal sealed class ExpressionPairFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<PositionalNode>>, Folded<Expression, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal ExpressionPairFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, IEnumerable<PositionalNode>> e1acc, Folded<Expression, IEnumerable<PositionalNode>> e2acc, ImmutableArray<Position> p)
    {
      return SeqModule.Append<PositionalNode>(e1acc.Result, e2acc.Result);
    }

    internal static readonly ExpressionPairFolder Instance = new ExpressionPairFolder();
  }

  /// <summary>
  /// Leaf callback for a bare identifier. The identifier is ignored and the captured sequence is
  /// returned, so different identifiers give identical results.
  /// </summary>
  [Serializable]
  internal sealed class InitialForIdentifierFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, IEnumerable<PositionalNode>>
  {
    public IEnumerable<PositionalNode> initial;

    internal InitialForIdentifierFolder(IEnumerable<PositionalNode> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Identifier id)
    {
      return initial;
    }
  }

  /// <summary>
  /// Merges the first identifier's result with the folded rest of a qualified name. Nodes keep the
  /// name's left-to-right order, and no Position array is passed.
  /// </summary>
  [Serializable]
  internal sealed class QualifiedNameFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Identifier, IEnumerable<PositionalNode>>, Folded<QualifiedName, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
  {
    internal QualifiedNameFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Identifier, IEnumerable<PositionalNode>> id1acc, Folded<QualifiedName, IEnumerable<PositionalNode>> id2acc)
    {
      return SeqModule.Append<PositionalNode>(id1acc.Result, id2acc.Result);
    }

    internal static readonly QualifiedNameFolder Instance = new QualifiedNameFolder();
  }

  /// <summary>
  /// Leaf callback receiving a name string. The string, including null or empty, is never read, so
  /// the captured sequence is returned unchanged.
  /// </summary>
  [Serializable]
  internal sealed class InitialForNameFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    public IEnumerable<PositionalNode> initial;

    internal InitialForNameFolder(IEnumerable<PositionalNode> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, string n, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  /// <summary>
  /// Same pass-through as ExpressionAtPositionFolder1, as a separate type with its own shared
  /// instance.
  /// </summary>
  [Serializable]
  internal sealed class ExpressionAtPositionFolder2 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal ExpressionAtPositionFolder2()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, IEnumerable<PositionalNode>> eacc, ImmutableArray<Position> p)
    {
      return eacc.Result;
    }

    internal static readonly ExpressionAtPositionFolder2 Instance = new ExpressionAtPositionFolder2();
  }

  /// <summary>
  /// Keeps only the expression child's result. The identifier beside it adds no nodes here.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierExpressionFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Expression, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal IdentifierExpressionFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Identifier id, Folded<Expression, IEnumerable<PositionalNode>> eacc, ImmutableArray<Position> p)
    {
      return eacc.Result;
    }

    internal static readonly IdentifierExpressionFolder Instance = new IdentifierExpressionFolder();
  }

  /// <summary>
  /// Leaf callback for a string value. The text d is never read and the captured sequence comes
  /// back as is.
  /// </summary>
  [Serializable]
  internal sealed class InitialForTextFolder1 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    public IEnumerable<PositionalNode> initial;

    internal InitialForTextFolder1(IEnumerable<PositionalNode> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, string d, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  /// <summary>
  /// Same as InitialForTextFolder1 but a distinct type with its own captured sequence.
  /// </summary>
  [Serializable]
  internal sealed class InitialForTextFolder2 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    public IEnumerable<PositionalNode> initial;

    internal InitialForTextFolder2(IEnumerable<PositionalNode> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, string d, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  /// <summary>
  /// A third copy of the position-only leaf callback, holding its own captured sequence.
  /// </summary>
  [Serializable]
  internal sealed class InitialAtPositionFolder3 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    public IEnumerable<PositionalNode> initial;

    internal InitialAtPositionFolder3(IEnumerable<PositionalNode> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  /// <summary>
  /// Leaf callback for an integer value. n is never read, so 0, negative or extreme values all give
  /// the same captured sequence.
  /// </summary>
  [Serializable]
  internal sealed class InitialForIntegerFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    public IEnumerable<PositionalNode> initial;

    internal InitialForIntegerFolder(IEnumerable<PositionalNode> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, int n, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  /// <summary>
  /// Passes the operand's result through. The unary operator does not affect the output.
  /// </summary>
  [Serializable]
  internal sealed class UnaryOperatorFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, UnaryOperator, Folded<Expression, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal UnaryOperatorFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, UnaryOperator op, Folded<Expression, IEnumerable<PositionalNode>> eacc, ImmutableArray<Position> p)
    {
      return eacc.Result;
    }

    internal static readonly UnaryOperatorFolder Instance = new UnaryOperatorFolder();
  }

  /// <summary>
  /// Concatenates left and right operand results and drops the operator, e.g. left [m] and right
  /// [n, o] give m, n, o whatever the operator is.
  /// </summary>
  [Serializable]
  internal sealed class BinaryOperatorFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<PositionalNode>>, BinaryOperator, Folded<Expression, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal BinaryOperatorFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, IEnumerable<PositionalNode>> e1acc, BinaryOperator op, Folded<Expression, IEnumerable<PositionalNode>> e2acc, ImmutableArray<Position> p)
    {
      return SeqModule.Append<PositionalNode>(e1acc.Result, e2acc.Result);
    }

    internal static readonly BinaryOperatorFolder Instance = new BinaryOperatorFolder();
  }

  /// <summary>
  /// Concatenates condition, true branch and false branch in that order. Both branches are always
  /// included because nothing is evaluated; only collected results are joined.
  /// </summary>
  [Serializable]
  internal sealed class ConditionalFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<PositionalNode>>, Folded<Expression, IEnumerable<PositionalNode>>, Folded<Expression, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal ConditionalFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, IEnumerable<PositionalNode>> condition, Folded<Expression, IEnumerable<PositionalNode>> ifTrue, Folded<Expression, IEnumerable<PositionalNode>> ifFalse, ImmutableArray<Position> p)
    {
      // Results [c], [t] and [] give c, t, so an empty false branch just adds nothing.
      return SeqModule.Append<PositionalNode>(SeqModule.Append<PositionalNode>(condition.Result, ifTrue.Result), ifFalse.Result);
    }

    internal static readonly ConditionalFolder Instance = new ConditionalFolder();
  }

  /// <summary>
  /// Same concatenation as ExpressionPairFolder, first then second, exposed as a separate type with
  /// its own shared instance.
  /// </summary>
  [Serializable]
  internal sealed class ExpressionPairAtPositionFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<PositionalNode>>, Folded<Expression, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal ExpressionPairAtPositionFolder()
    {
    }

    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, IEnumerable<PositionalNode>> e1acc, Folded<Expression, IEnumerable<PositionalNode>> e2acc, ImmutableArray<Position> p)
    {
      return SeqModule.Append<PositionalNode>(e1acc.Result, e2acc.Result);
    }

    internal static readonly ExpressionPairAtPositionFolder Instance = new ExpressionPairAtPositionFolder();
  }
}
