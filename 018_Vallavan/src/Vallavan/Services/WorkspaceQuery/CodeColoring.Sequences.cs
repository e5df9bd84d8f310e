using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Syntax;

namespace Vallavan.Services.WorkspaceQuery;

public static partial class CodeColoring
{
    /// <summary>
    /// Lazy token stream for a bracketed expression: an opening bracket at Positions[0], the
    /// expression's tokens, then a closing bracket at Positions[1].
    /// </summary>
    internal sealed partial class BracketPairedExprSeq
    {
        public Vallavan.Folder.Folded<Expression, IEnumerable<CodeToken>> ExpressionTokens;
        public FSharpList<Position> Positions;
        public IEnumerator<CodeToken> @enum;
        public int State;
        public CodeToken current;

        public BracketPairedExprSeq(Vallavan.Folder.Folded<Expression, IEnumerable<CodeToken>> expressionTokens, FSharpList<Position> positions, IEnumerator<CodeToken> @enum, int state, CodeToken current)
        {
            ExpressionTokens = expressionTokens;
            Positions = positions;
            this.@enum = @enum;
            State = state;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<CodeToken> next) => TokenSteps.Next(ref State, ref @enum, ref current, Positions[0], ExpressionTokens.Result, Positions[1], null, CodeToken.NewBracket);
        public override void Close() => TokenSteps.Close(ref State, ref @enum, ref current);
        public override bool CheckClose => State == 2 || State == 5;
        public override CodeToken LastGenerated => current;
    }

    /// <summary>
    /// Lazy token stream for a statement of the form keyword, expression, keyword, body (as WITH x DO
    /// body): keywords at Positions[0] and Positions[1].
    /// </summary>
    internal sealed partial class ExpressionTokenSequence
    {
        public override int GenerateNext(ref IEnumerable<CodeToken> next) => TokenSteps.Next(ref State, ref @enum, ref current, Positions[0], Expression.Result, Positions[1], Body5.Result, CodeToken.NewKeyword);
        public override void Close() => TokenSteps.Close(ref State, ref @enum, ref current);
        public override bool CheckClose => State == 2 || State == 5;
        public override CodeToken LastGenerated => current;
        public override IEnumerator<CodeToken> GetFreshEnumerator() => new ExpressionTokenSequence(Expression, Body5, Positions, null, 0, null);
    }

    /// <summary>The number of keyword and punctuation positions a node carries.</summary>
    internal static int CountPositions(FSharpList<Position> positions) => positions.Length;

    /// <summary>
    /// The shared steps: a token at the first position, the first inner tokens, a token at the
    /// second position, then the second inner tokens when given.
    /// </summary>
    internal static class TokenSteps
    {
        internal static int Next(ref int state, ref IEnumerator<CodeToken> e, ref CodeToken current, Position first, IEnumerable<CodeToken> inner, Position second, IEnumerable<CodeToken> tail, System.Func<Position, CodeToken> token)
        {
            while (true)
            {
                switch (state)
                {
                    case 0:
                        state = 1;
                        current = token(first);
                        return 1;
                    case 1:
                        e = inner.GetEnumerator();
                        state = 2;
                        break;
                    case 2:
                        if (e.MoveNext()) { current = e.Current; return 1; }
                        e.Dispose();
                        e = null;
                        state = 3;
                        current = token(second);
                        return 1;
                    case 3:
                        if (tail == null) { state = 6; break; }
                        e = tail.GetEnumerator();
                        state = 5;
                        break;
                    case 5:
                        if (e.MoveNext()) { current = e.Current; return 1; }
                        e.Dispose();
                        e = null;
                        state = 6;
                        break;
                    default:
                        current = null;
                        return 0;
                }
            }
        }

        internal static void Close(ref int state, ref IEnumerator<CodeToken> e, ref CodeToken current)
        {
            if (e != null)
                e.Dispose();
            e = null;
            state = 6;
            current = null;
        }
    }
}
