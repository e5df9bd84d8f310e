/*
 * Supplies stateless, shared function objects shaped as handlers for folding expression trees.
 * Some handlers turn already-folded child token sequences and node positions into CodeToken
 * sequences: bracket, keyword, numeric, text, date-time and boolean tokens. Others compute one int
 * per node, either by calling EndOffset on the node's positions or by passing a child's folded int
 * through unchanged. The two-child token handlers return PairedBracketTokens or
 * KeywordBracketedTokens, which read nothing until they are enumerated. FragmentLineFactory
 * threads a running index across lines, and ZeroOffset yields 0. Every FSharpFunc subclass here
 * has no fields and exposes a static Instance, so callers can share one object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;

namespace Vallavan.Services.WorkspaceQuery;

public static partial class CodeColoring
{
  [Serializable]
  internal sealed class FragmentLineFactory : OptimizedClosures.FSharpFunc<int, string, Tuple<CodeColoring.FragmentLine, int>>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal FragmentLineFactory()
    {
    }

    /// <summary>
    /// Returns the fragment together with the index where the next line starts, which is startIndex
    /// + line.Length + 2. For example, startIndex 10 and line "abc" give a FragmentLine at 10 and a
    /// next index of 15. The (int, string) -&gt; (result, int) shape lets a caller feed the
    /// returned int into the next call, so each line's start depends on every line before it.
    /// </summary>
    public override Tuple<CodeColoring.FragmentLine, int> Invoke(int startIndex, string line)
    {
      return new Tuple<CodeColoring.FragmentLine, int>(
        new CodeColoring.FragmentLine(startIndex, line),
        startIndex + line.Length + 2);
    }

    internal static readonly FragmentLineFactory Instance
        = new FragmentLineFactory();
  }

  [Serializable]
  internal sealed class ZeroOffset
      : FSharpFunc<Unit, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal ZeroOffset()
    {
      
    }

    /// <summary>
    /// Ignores its Unit argument and returns 0 on every call, so it can serve as a fixed starting
    /// value wherever an int-producing function is expected.
    /// </summary>
    public override int Invoke(Unit unit)
    {
      return 0;
    }

    internal static readonly ZeroOffset Instance
        = new ZeroOffset();
  }

  /// <summary>
  /// A lazy token sequence for a node with two folded children. Building it does no work; each
  /// enumeration reads LeftSource.Result and RightSource.Result afresh. It yields the left child's
  /// tokens, a bracket at Positions[0], the right child's tokens, then a bracket at Positions[1].
  /// Positions needs at least two entries, or indexing throws during enumeration rather than at
  /// construction.
  /// </summary>
  [Serializable]
  internal sealed class PairedBracketTokens
      : IEnumerable<CodeColoring.CodeToken>
  {
    /// <summary>
    /// Folded left child; only its Result is read, and only when the sequence is enumerated.
    /// </summary>
    internal Folded<Expression, IEnumerable<CodeColoring.CodeToken>> LeftSource;
    internal Folded<Expression, IEnumerable<CodeColoring.CodeToken>> RightSource;
    /// <summary>
    /// Source positions of this node's own brackets; the first two entries are used, in order.
    /// </summary>
    internal FSharpList<Position> Positions;

    public PairedBracketTokens(
        Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e1,
        Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e2,
        FSharpList<Position> p)
    {
      this.LeftSource = e1;
      this.RightSource = e2;
      this.Positions = p;
    }

    public IEnumerator<CodeColoring.CodeToken> GetEnumerator()
    {
      foreach (CodeColoring.CodeToken codeToken in this.LeftSource.Result)
        yield return codeToken;
      // This bracket falls between the two operands' tokens, so token order follows source order
      // if Positions[0] lies between the children.
      yield return CodeColoring.CodeToken.NewBracket(this.Positions[0]);
      foreach (CodeColoring.CodeToken codeToken in this.RightSource.Result)
        yield return codeToken;
      yield return CodeColoring.CodeToken.NewBracket(this.Positions[1]);
    }

    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
  }

  [Serializable]
  internal sealed class BinaryOperandFolder
      : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<CodeColoring.CodeToken>>, Folded<Expression, IEnumerable<CodeColoring.CodeToken>>, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal BinaryOperandFolder()
    {
      
    }

    /// <summary>
    /// Ignores the node path and wraps both folded children and the positions without enumerating
    /// anything. Errors such as a too-short position list therefore surface only when a consumer
    /// iterates the result.
    /// </summary>
    public override IEnumerable<CodeColoring.CodeToken> Invoke(
      SemanticAnalysis.NodePath                           path,
      Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e1,
      Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e2,
      FSharpList<Position>                                p)
    {
      return new CodeColoring.PairedBracketTokens(e1, e2, p);
    }

    internal static readonly BinaryOperandFolder Instance
        = new BinaryOperandFolder();
  }

  /// <summary>
  /// Like PairedBracketTokens, but it emits a keyword and a bracket between the children and needs
  /// three positions. With positions [k, o, c], it yields the left tokens, a keyword at k, a
  /// bracket at o, the right tokens, then a bracket at c.
  /// </summary>
  [Serializable]
  internal sealed class KeywordBracketedTokens
      : IEnumerable<CodeColoring.CodeToken>
  {
    internal Folded<Expression, IEnumerable<CodeColoring.CodeToken>> LeftSource;
    internal Folded<Expression, IEnumerable<CodeColoring.CodeToken>> RightSource;

    /// <summary>
    /// Needs at least three entries: keyword, opening bracket and closing bracket, in that order.
    /// </summary>
    internal FSharpList<Position> Positions;

    public KeywordBracketedTokens(
        Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e1,
        Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e2,
        FSharpList<Position> p)
    {
      this.LeftSource = e1;
      this.RightSource = e2;
      this.Positions = p;
    }

    public IEnumerator<CodeColoring.CodeToken> GetEnumerator()
    {
      foreach (CodeColoring.CodeToken codeToken in this.LeftSource.Result)
        yield return codeToken;
      // The keyword and opening bracket come as a pair before the right child's tokens, and the
      // closing bracket follows them at Positions[2].
      yield return CodeColoring.CodeToken.NewKeyword(this.Positions[0]);
      yield return CodeColoring.CodeToken.NewBracket(this.Positions[1]);
      foreach (CodeColoring.CodeToken codeToken in this.RightSource.Result)
        yield return codeToken;
      yield return CodeColoring.CodeToken.NewBracket(this.Positions[2]);
    }

    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
  }

  [Serializable]
  internal sealed class KeywordBracketedTokensFactory
      : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, IEnumerable<CodeColoring.CodeToken>>, Folded<Expression, IEnumerable<CodeColoring.CodeToken>>, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal KeywordBracketedTokensFactory()
    {
      
    }

    /// <summary>
    /// Ignores the node path; the returned sequence is evaluated lazily, as with
    /// BinaryOperandFolder.
    /// </summary>
    public override IEnumerable<CodeColoring.CodeToken> Invoke(
      SemanticAnalysis.NodePath                           path,
      Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e1,
      Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e2,
      FSharpList<Position>                                p)
    {
      return new CodeColoring.KeywordBracketedTokens(e1, e2, p);
    }

    internal static readonly KeywordBracketedTokensFactory Instance
        = new KeywordBracketedTokensFactory();
  }

  [Serializable]
  internal sealed class NumericLiteralTokenFactory
      : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal NumericLiteralTokenFactory()
    {
      
    }

    /// <summary>
    /// Ignores the path and the literal's text, so a literal of any value gets one numeric-literal
    /// token at the first position. An empty position list throws here, because Singleton builds
    /// its element eagerly from p[0].
    /// </summary>
    public override IEnumerable<CodeColoring.CodeToken> Invoke(
      SemanticAnalysis.NodePath path,
      string                    text,
      FSharpList<Position>      p)
    {
      return SeqModule.Singleton<CodeColoring.CodeToken>(CodeColoring.CodeToken.NewNumericLiteral(p[0]));
    }

    internal static readonly NumericLiteralTokenFactory Instance
        = new NumericLiteralTokenFactory();
  }

  [Serializable]
  internal sealed class KeywordTokenFolder
      : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal KeywordTokenFolder()
    {
      
    }

    /// <summary>
    /// Ignores the path and text and yields exactly one text-literal token at the node's first
    /// position; it needs a non-empty position list.
    /// </summary>
    public override IEnumerable<CodeColoring.CodeToken> Invoke(
      SemanticAnalysis.NodePath path,
      string                    text,
      FSharpList<Position>      p)
    {
      return SeqModule.Singleton<CodeColoring.CodeToken>(CodeColoring.CodeToken.NewTextLiteral(p[0]));
    }

    internal static readonly KeywordTokenFolder Instance
        = new KeywordTokenFolder();
  }

  [Serializable]
  internal sealed class DateTimeLiteralTokenFactory2
      : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal DateTimeLiteralTokenFactory2()
    {
      
    }

    /// <summary>
    /// Yields exactly one date-time-literal token at p[0]; the text is not parsed or checked.
    /// </summary>
    public override IEnumerable<CodeColoring.CodeToken> Invoke(
      SemanticAnalysis.NodePath path,
      string                    text,
      FSharpList<Position>      p)
    {
      return SeqModule.Singleton<CodeColoring.CodeToken>(CodeColoring.CodeToken.NewDateTimeLiteral(p[0]));
    }

    internal static readonly DateTimeLiteralTokenFactory2 Instance
        = new DateTimeLiteralTokenFactory2();
  }

  [Serializable]
  internal sealed class BooleanLiteralTokenFactory
      : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal BooleanLiteralTokenFactory()
    {
      
    }

    /// <summary>
    /// Takes no text argument, since the boolean handler receives only a path and positions; it
    /// yields one boolean-literal token at p[0].
    /// </summary>
    public override IEnumerable<CodeColoring.CodeToken> Invoke(
      SemanticAnalysis.NodePath path,
      FSharpList<Position>      p)
    {
      return SeqModule.Singleton<CodeColoring.CodeToken>(CodeColoring.CodeToken.NewBooleanLiteral(p[0]));
    }

    internal static readonly BooleanLiteralTokenFactory Instance
        = new BooleanLiteralTokenFactory();
  }

  /// <summary>
  /// An int-valued handler for two-child nodes that returns only the right child's folded result.
  /// For example, e1.Result 7 and e2.Result 12 give 12. The left child's value and the node's
  /// positions do not affect the result.
  /// </summary>
  [Serializable]
  internal sealed class SecondResultSelector
      : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Expression, int>, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal SecondResultSelector()
    {
      
    }

    public override int Invoke(
      Unit                    unit,
      Folded<Expression, int> e1,
      Folded<Expression, int> e2,
      FSharpList<Position>    positions)
    {
      return e2.Result;
    }

    internal static readonly SecondResultSelector Instance
        = new SecondResultSelector();
  }

  [Serializable]
  internal sealed class IdentifierHashSelector
      : OptimizedClosures.FSharpFunc<Unit, Identifier, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal IdentifierHashSelector()
    {
      
    }

    /// <summary>
    /// Computes EndOffset from the identifier's own positions, obtained through
    /// SyntaxExtensions.Positions, and ignores the Unit argument.
    /// </summary>
    public override int Invoke(Unit unit, Identifier id)
    {
      return CodeColoring.EndOffset(SyntaxExtensions.Positions(id));
    }

    internal static readonly IdentifierHashSelector Instance
        = new IdentifierHashSelector();
  }

  [Serializable]
  internal sealed class StringAndPositionsHash
      : OptimizedClosures.FSharpFunc<Unit, string, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal StringAndPositionsHash()
    {
      
    }

    /// <summary>
    /// Ignores the text and returns EndOffset of the node's positions, so two nodes with equal
    /// position lists give equal results whatever their text.
    /// </summary>
    public override int Invoke(Unit unit, string text, FSharpList<Position> p)
    {
      return CodeColoring.EndOffset(p);
    }

    internal static readonly StringAndPositionsHash Instance
        = new StringAndPositionsHash();
  }

  [Serializable]
  internal sealed class ExpressionAndPositionsHash
      : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal ExpressionAndPositionsHash()
    {
      
    }

    /// <summary>
    /// Discards the folded child's int, so this node's value comes from its own positions alone and
    /// not from anything computed below it.
    /// </summary>
    public override int Invoke(Unit unit, Folded<Expression, int> inner, FSharpList<Position> p)
    {
      return CodeColoring.EndOffset(p);
    }

    internal static readonly ExpressionAndPositionsHash Instance
        = new ExpressionAndPositionsHash();
  }

  [Serializable]
  internal sealed class IdentifierExpressionPositionsHash
      : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, int>, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal IdentifierExpressionPositionsHash()
    {
      
    }

    /// <summary>
    /// Both the identifier and the folded child's result are ignored; only EndOffset of this node's
    /// positions is returned.
    /// </summary>
    public override int Invoke(
      Unit                    unit,
      Identifier              id,
      Folded<Expression, int> inner,
      FSharpList<Position>    p)
    {
      return CodeColoring.EndOffset(p);
    }

    internal static readonly IdentifierExpressionPositionsHash Instance
        = new IdentifierExpressionPositionsHash();
  }

  [Serializable]
  internal sealed class StringLiteralPositionsHash
      : OptimizedClosures.FSharpFunc<Unit, string, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal StringLiteralPositionsHash()
    {
      
    }

    /// <summary>
    /// Same computation as StringAndPositionsHash: the text plays no part, only EndOffset(p).
    /// </summary>
    public override int Invoke(Unit unit, string text, FSharpList<Position> p)
    {
      return CodeColoring.EndOffset(p);
    }

    internal static readonly StringLiteralPositionsHash Instance
        = new StringLiteralPositionsHash();
  }

  [Serializable]
  internal sealed class StringNodePositionsHash
      : OptimizedClosures.FSharpFunc<Unit, string, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal StringNodePositionsHash()
    {
      
    }

    /// <summary>
    /// Returns EndOffset of the positions; the string argument is unused.
    /// </summary>
    public override int Invoke(Unit unit, string text, FSharpList<Position> p)
    {
      return CodeColoring.EndOffset(p);
    }

    internal static readonly StringNodePositionsHash Instance
        = new StringNodePositionsHash();
  }

  [Serializable]
  internal sealed class PositionsOnlyHash
      : OptimizedClosures.FSharpFunc<Unit, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal PositionsOnlyHash()
    {
      
    }

    /// <summary>
    /// For nodes that carry only positions, it returns EndOffset of them directly.
    /// </summary>
    public override int Invoke(Unit unit, FSharpList<Position> p)
    {
      return CodeColoring.EndOffset(p);
    }

    internal static readonly PositionsOnlyHash Instance
        = new PositionsOnlyHash();
  }

  [Serializable]
  internal sealed class IntPositionsHash
      : OptimizedClosures.FSharpFunc<Unit, int, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal IntPositionsHash()
    {
      
    }

    /// <summary>
    /// The int payload is ignored, so the result depends on the positions only, not on the value
    /// carried by the node.
    /// </summary>
    public override int Invoke(Unit unit, int value, FSharpList<Position> p)
    {
      return CodeColoring.EndOffset(p);
    }

    internal static readonly IntPositionsHash Instance
        = new IntPositionsHash();
  }

  [Serializable]
  internal sealed class UnaryOperandSelector
      : OptimizedClosures.FSharpFunc<Unit, UnaryOperator, Folded<Expression, int>, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal UnaryOperandSelector()
    {
      
    }

    public override int Invoke(
      Unit                    unit,
      UnaryOperator           unaryOperator,
      Folded<Expression, int> e,
      FSharpList<Position>    positions)
    {
      // Passes the operand's folded int through unchanged, ignoring the operator and positions. A
      // unary node therefore reports its operand's value; with e.Result 9 it returns 9.
      return e.Result;
    }

    internal static readonly UnaryOperandSelector Instance
        = new UnaryOperandSelector();
  }

  [Serializable]
  internal sealed class BinaryRightOperandSelector
      : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, BinaryOperator, Folded<Expression, int>, FSharpList<Position>, int>
  {
    [System.Diagnostics.DebuggerNonUserCode]
    internal BinaryRightOperandSelector()
    {
      
    }

    public override int Invoke(
      Unit                    unit,
      Folded<Expression, int> e1,
      BinaryOperator          binaryOperator,
      Folded<Expression, int> e2,
      FSharpList<Position>    positions)
    {
      // Returns the right operand's folded int, ignoring the left operand, the operator and
      // positions. A chain such as a op b op c, folded right-nested, reports the value reached
      // through its rightmost operand.
      return e2.Result;
    }

    internal static readonly BinaryRightOperandSelector Instance
        = new BinaryRightOperandSelector();
  }
}
