/*
 * Closure objects that a fold over the syntax tree calls at each node to merge the Container
 * sequences already computed for that node's children. Leaf cases (literals, names, identifiers,
 * constants, empty and jump statements) ignore their arguments and return the `initial` sequence
 * captured when they were built. Composite cases join their children's Result sequences with
 * SeqModule.Append, from left to right in parameter order, so containers come out in child order.
 * No Invoke reads its NodePath or position arguments. Stateless classes share one static Instance,
 * and classes holding `initial` or captured results are built per use.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
  internal sealed partial class ForStatementFold
    : OptimizedClosures.FSharpFunc<Folded<Statement, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
  {
    /// <summary>
    /// Results already folded for the for statement's three header expressions. Invoke receives
    /// only the body and positions, so these must be set through the constructor before Invoke is
    /// called.
    /// </summary>
    public Folded<Expression, IEnumerable<Container>> e1acc;
    public Folded<Expression, IEnumerable<Container>> e2acc;
    public Folded<Expression, IEnumerable<Container>> e3acc;

    internal ForStatementFold(Folded<Expression, IEnumerable<Container>> e1acc, Folded<Expression, IEnumerable<Container>> e2acc, Folded<Expression, IEnumerable<Container>> e3acc)
    {
      this.e1acc = e1acc;
      this.e2acc = e2acc;
      this.e3acc = e3acc;
    }

    /// <summary>
    /// Joins the three header results and then the body result. For example, if e1 gives [A], e2
    /// gives [], e3 gives [B] and the body gives [C], the result yields A, B, C, and the empty e2
    /// adds nothing.
    /// </summary>
    public override IEnumerable<Container> Invoke(Folded<Statement, IEnumerable<Container>> sacc, ImmutableArray<Position> p)
    {
      // SeqModule.Append is lazy, so no child sequence is walked until the combined sequence is
      // enumerated. Each enumeration walks the children again.
      return SeqModule.Append(SeqModule.Append(SeqModule.Append(e1acc.Result, e2acc.Result), e3acc.Result), sacc.Result);
    }
  }

  [Serializable]
  internal sealed class TwoExpressionsAndStatementFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<Container>>, Folded<Expression, IEnumerable<Container>>,
      Folded<Statement, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal TwoExpressionsAndStatementFold()
    {
    }

    /// <summary>
    /// Yields the first expression's containers, then the second's, then the statement's. The
    /// context and positions are not used, so nodes that differ only there give the same output.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Expression, IEnumerable<Container>> e1acc,
      Folded<Expression, IEnumerable<Container>> e2acc, Folded<Statement, IEnumerable<Container>> sacc, ImmutableArray<Position> p)
    {
      return SeqModule.Append(SeqModule.Append(e1acc.Result, e2acc.Result), sacc.Result);
    }

    /// <summary>
    /// The class holds no state, so a single shared instance can serve every call.
    /// </summary>
    internal static readonly TwoExpressionsAndStatementFold Instance = new TwoExpressionsAndStatementFold();
  }

  [Serializable]
  internal sealed class ExpressionAndStatementFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<Container>>, Folded<Statement, IEnumerable<Container>>,
      ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal ExpressionAndStatementFold()
    {
    }

    /// <summary>
    /// Yields the expression's containers, then the nested statement's. An empty expression result
    /// leaves only the statement's containers.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Expression, IEnumerable<Container>> eacc,
      Folded<Statement, IEnumerable<Container>> sacc, ImmutableArray<Position> p)
    {
      return SeqModule.Append(eacc.Result, sacc.Result);
    }

    internal static readonly ExpressionAndStatementFold Instance = new ExpressionAndStatementFold();
  }

  [Serializable]
  internal sealed class EmptyStatementFold : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<Container>>
  {
    /// <summary>
    /// Sequence handed in by the caller. Invoke returns this same object, not a copy, so every
    /// empty statement folded through this instance shares it.
    /// </summary>
    public IEnumerable<Container> initial;

    internal EmptyStatementFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// Ignores the context and positions, so every empty statement adds exactly `initial`.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class SingleExpressionStatementFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal SingleExpressionStatementFold()
    {
    }

    /// <summary>
    /// Passes the expression's result through unchanged and adds nothing for the statement wrapper
    /// itself.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Expression, IEnumerable<Container>> eacc, ImmutableArray<Position> p)
    {
      return eacc.Result;
    }

    internal static readonly SingleExpressionStatementFold Instance = new SingleExpressionStatementFold();
  }

  [Serializable]
  internal sealed class JumpStatementFold : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<Container>>
  {
    /// <summary>
    /// Returned as-is for every jump statement, and neither the context nor the positions change
    /// it.
    /// </summary>
    public IEnumerable<Container> initial;

    internal JumpStatementFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<Container> Invoke(NodePath ctx, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class NestedStatementFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal NestedStatementFold()
    {
    }

    /// <summary>
    /// Forwards only the inner statement's containers, so this wrapper adds nothing of its own.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Statement, IEnumerable<Container>> sacc, ImmutableArray<Position> p)
    {
      return sacc.Result;
    }

    internal static readonly NestedStatementFold Instance = new NestedStatementFold();
  }

  [Serializable]
  internal sealed class QualifiedIdInitFold : FSharpFunc<NodePath, IEnumerable<Container>>
  {
    /// <summary>
    /// Value a qualified identifier fold starts from. Invoke takes only the context, so the result
    /// is fixed when the object is built.
    /// </summary>
    public IEnumerable<Container> initial;

    internal QualifiedIdInitFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<Container> Invoke(NodePath ctx)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class QualifiedIdConsFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<Container>>, Folded<FSharpList<Identifier>, IEnumerable<Container>>,
      IEnumerable<Container>>
  {
    internal QualifiedIdConsFold()
    {
    }

    /// <summary>
    /// Yields the head identifier's containers followed by the containers already folded for the
    /// remaining identifier list. Folding a list of length n this way joins n results in their list
    /// order.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<Container>> id1acc,
      Folded<FSharpList<Identifier>, IEnumerable<Container>> id2acc)
    {
      return SeqModule.Append(id1acc.Result, id2acc.Result);
    }

    internal static readonly QualifiedIdConsFold Instance = new QualifiedIdConsFold();
  }

  [Serializable]
  internal sealed class AssignmentFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<Container>>, Folded<Expression, IEnumerable<Container>>,
      ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal AssignmentFold()
    {
    }

    /// <summary>
    /// Target containers come before value containers. For example, [X] and [Y, Z] become X, Y, Z.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Expression, IEnumerable<Container>> e1acc,
      Folded<Expression, IEnumerable<Container>> e2acc, ImmutableArray<Position> p)
    {
      return SeqModule.Append(e1acc.Result, e2acc.Result);
    }

    internal static readonly AssignmentFold Instance = new AssignmentFold();
  }

  [Serializable]
  internal sealed class IdentifierFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, IEnumerable<Container>>
  {
    /// <summary>
    /// Returned for every identifier node. The Identifier argument passed to Invoke is not
    /// examined.
    /// </summary>
    public IEnumerable<Container> initial;

    internal IdentifierFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<Container> Invoke(NodePath ctx, Identifier id)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class NameFold : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Container>>
  {
    public IEnumerable<Container> initial;

    internal NameFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// The name string `n` and its positions are ignored, so the result never depends on the name's
    /// text.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, string n, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class SingleExpressionFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal SingleExpressionFold()
    {
    }

    /// <summary>
    /// Passes the inner expression's result through, so a wrapped expression folds to the same
    /// containers as its content.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Expression, IEnumerable<Container>> eacc, ImmutableArray<Position> p)
    {
      return eacc.Result;
    }

    internal static readonly SingleExpressionFold Instance = new SingleExpressionFold();
  }

  [Serializable]
  internal sealed class IdentifierExpressionFold
    : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal IdentifierExpressionFold()
    {
    }

    /// <summary>
    /// The identifier adds nothing here. Only the expression's already folded containers are
    /// returned.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Identifier id, Folded<Expression, IEnumerable<Container>> eacc,
      ImmutableArray<Position> p)
    {
      return eacc.Result;
    }

    internal static readonly IdentifierExpressionFold Instance = new IdentifierExpressionFold();
  }

  [Serializable]
  internal sealed class DecimalLiteralFold : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Container>>
  {
    public IEnumerable<Container> initial;

    internal DecimalLiteralFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// The literal text `d` is not parsed or checked. Every decimal literal maps to `initial`.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, string d, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class DateLiteralFold : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Container>>
  {
    public IEnumerable<Container> initial;

    internal DateLiteralFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// As with the other literals, the text is ignored and `initial` is returned unchanged.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, string d, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class ConstantFold : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<Container>>
  {
    public IEnumerable<Container> initial;

    internal ConstantFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// Constants carry no value argument here, so only the shared `initial` is possible.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class IntegerLiteralFold : OptimizedClosures.FSharpFunc<NodePath, int, ImmutableArray<Position>, IEnumerable<Container>>
  {
    public IEnumerable<Container> initial;

    internal IntegerLiteralFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// The integer value has no effect. Zero, negative or large values all give `initial`.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, int n, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class UnaryFold
    : OptimizedClosures.FSharpFunc<NodePath, UnaryOperator, Folded<Expression, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal UnaryFold()
    {
    }

    /// <summary>
    /// The operator is ignored, so every unary form gives the operand's containers unchanged.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, UnaryOperator op, Folded<Expression, IEnumerable<Container>> eacc,
      ImmutableArray<Position> p)
    {
      return eacc.Result;
    }

    internal static readonly UnaryFold Instance = new UnaryFold();
  }

  [Serializable]
  internal sealed class BinaryFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<Container>>, BinaryOperator, Folded<Expression, IEnumerable<Container>>,
      ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal BinaryFold()
    {
    }

    /// <summary>
    /// Joins the left operand's result and then the right's, with the operator ignored. For
    /// example, a left side of [P] and a right side of [] give P.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Expression, IEnumerable<Container>> e1acc, BinaryOperator op,
      Folded<Expression, IEnumerable<Container>> e2acc, ImmutableArray<Position> p)
    {
      return SeqModule.Append(e1acc.Result, e2acc.Result);
    }

    internal static readonly BinaryFold Instance = new BinaryFold();
  }

  [Serializable]
  internal sealed class ExpressionPairFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<Container>>, Folded<Expression, IEnumerable<Container>>,
      ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal ExpressionPairFold()
    {
    }

    /// <summary>
    /// Yields the first expression's containers, then the second's, in that order.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Expression, IEnumerable<Container>> e1acc,
      Folded<Expression, IEnumerable<Container>> e2acc, ImmutableArray<Position> p)
    {
      return SeqModule.Append(e1acc.Result, e2acc.Result);
    }

    internal static readonly ExpressionPairFold Instance = new ExpressionPairFold();
  }

  [Serializable]
  internal sealed class SecondExpressionPairFold
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<Container>>, Folded<Expression, IEnumerable<Container>>,
      ImmutableArray<Position>, IEnumerable<Container>>
  {
    internal SecondExpressionPairFold()
    {
    }

    /// <summary>
    /// Same body as ExpressionPairFold, so for equal inputs both classes give the same sequence.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Expression, IEnumerable<Container>> e1acc,
      Folded<Expression, IEnumerable<Container>> e2acc, ImmutableArray<Position> p)
    {
      return SeqModule.Append(e1acc.Result, e2acc.Result);
    }

    internal static readonly SecondExpressionPairFold Instance = new SecondExpressionPairFold();
  }

  [Serializable]
  internal sealed class StringLiteralFold : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Container>>
  {
    /// <summary>
    /// Returned for every string literal, whatever text is passed in `s`.
    /// </summary>
    public IEnumerable<Container> initial;

    internal StringLiteralFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    public override IEnumerable<Container> Invoke(NodePath ctx, string s, ImmutableArray<Position> p)
    {
      return initial;
    }
  }

  [Serializable]
  internal sealed class CharLiteralFold : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Container>>
  {
    public IEnumerable<Container> initial;

    internal CharLiteralFold(IEnumerable<Container> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// The character text is ignored. The shared `initial` object is returned on every call.
    /// </summary>
    public override IEnumerable<Container> Invoke(NodePath ctx, string s, ImmutableArray<Position> p)
    {
      return initial;
    }
  }
}
