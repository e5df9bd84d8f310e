// Stand-in for the FsLexYacc parser runtime (namespace FSharp.Text.Parsing), written from the project's callers:
// the LALR(1) table interpreter with yacc-style error recovery, its parse state and error context.
// Table layout (see ParserGenerator): action rows [count, default, (terminal, action)*], goto rows per
// nonterminal [count, default, (state, target)*], state->production rows [count, prod*]; actions are
// shift s = s, reduce p = 0x4000|p, error = 0x8000, accept = 0xC000; immediateActions[state] = action or 0xFFFF.
using System;
using System.Collections.Generic;
using System.Linq;
using FSharp.Text.Lexing;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace FSharp.Text.Parsing;

/// <summary>
/// Unlike the FsLexYacc interface, which also gives a production's result positions, input ranges
/// and a RaiseError method that starts error recovery, this stub offers only the input values, the
/// input positions and the parser-local store.
/// </summary>
public interface IParseState
{
    /// <summary>Value of the index-th symbol (from 1) of the production being reduced.</summary>
    object GetInput(int index);

    Position InputStartPosition(int index);

    Position InputEndPosition(int index);

    IDictionary<string, object> ParserLocalStore { get; }
}

/// <summary>Thrown by a start production's action to end the parse; Interpret returns the payload.</summary>
public sealed class Accept : Exception
{
    public Accept(object value) : base("accept") => Value = value;

    public object Value { get; }
}

public class ParseErrorContext<tok>
{
    public ParseErrorContext(FSharpList<int> stateStack, IParseState parseState, FSharpList<int> reduceTokens,
        FSharpList<int> shiftTokens, FSharpOption<tok> currentToken, FSharpList<FSharpList<int>> reducibleProductions, string message)
    {
        StateStack = stateStack;
        ParseState = parseState;
        ReduceTokens = reduceTokens;
        ShiftTokens = shiftTokens;
        CurrentToken = currentToken;
        ReducibleProductions = reducibleProductions;
        Message = message;
    }

    /// <summary>LR states, top of stack first.</summary>
    public FSharpList<int> StateStack { get; }

    public IParseState ParseState { get; }

    /// <summary>Terminal tags with an explicit reduce in the failing state.</summary>
    public FSharpList<int> ReduceTokens { get; }

    /// <summary>Terminal tags that the failing state can shift (the expected tokens).</summary>
    public FSharpList<int> ShiftTokens { get; }

    /// <summary>The offending token; None at end of input.</summary>
    public FSharpOption<tok> CurrentToken { get; }

    /// <summary>For each stacked state, the productions of its kernel items.</summary>
    public FSharpList<FSharpList<int>> ReducibleProductions { get; }

    public string Message { get; }

    private static string Show(FSharpList<int> l) => "[" + string.Join("; ", l) + "]";

    public override string ToString() =>
        $"{Message}\nCurrentToken: {(CurrentToken == null ? "end of input" : CurrentToken.Value?.ToString())}\nShiftTokens: {Show(ShiftTokens)}\nReduceTokens: {Show(ReduceTokens)}\nStateStack: {Show(StateStack)}";
}

internal sealed class ParseState : IParseState
{
    internal struct Entry
    {
        internal int State;
        internal object Value;
        internal Position Start, End;
    }

    internal readonly List<Entry> Stack = new List<Entry>();
    internal int Count;

    public IDictionary<string, object> ParserLocalStore { get; } = new Dictionary<string, object>();

    private Entry At(int index)
    {
        if (index < 1 || index > Count)
            throw new ArgumentOutOfRangeException(nameof(index), "the production has " + Count + " symbols");
        return Stack[Stack.Count - Count + index - 1];
    }

    public object GetInput(int index) => At(index).Value;

    public Position InputStartPosition(int index) => At(index).Start;

    public Position InputEndPosition(int index) => At(index).End;
}

internal static class ActionCodes
{
    internal const int KindMask = 0xC000, Shift = 0, Reduce = 0x4000, Error = 0x8000, Accept = 0xC000, None = 0xFFFF;
}

public sealed class Tables<tok>
{
    private readonly Lazy<FSharpFunc<IParseState, object>[]> reductions;
    private readonly int endOfInputTag, numTerminals, tagOfErrorTerminal;
    private readonly FSharpFunc<tok, int> tagOfToken;
    private readonly FSharpFunc<tok, object> dataOfToken;
    private readonly FSharpFunc<ParseErrorContext<tok>, Unit> parseError;
    private readonly ushort[] actionTableElements, actionTableRowOffsets, reductionSymbolCounts, immediateActions, gotos,
        sparseGotoTableRowOffsets, stateToProdIdxsTableElements, stateToProdIdxsTableRowOffsets, productionToNonTerminalTable;

    public Tables(Lazy<FSharpFunc<IParseState, object>[]> reductions, int endOfInputTag, FSharpFunc<tok, int> tagOfToken,
        FSharpFunc<tok, object> dataOfToken, ushort[] actionTableElements, ushort[] actionTableRowOffsets,
        ushort[] reductionSymbolCounts, ushort[] immediateActions, ushort[] gotos, ushort[] sparseGotoTableRowOffsets,
        ushort[] stateToProdIdxsTableElements, ushort[] stateToProdIdxsTableRowOffsets, ushort[] productionToNonTerminalTable,
        FSharpFunc<ParseErrorContext<tok>, Unit> parseError, int numTerminals, int tagOfErrorTerminal)
    {
        this.reductions = reductions;
        this.endOfInputTag = endOfInputTag;
        this.tagOfToken = tagOfToken;
        this.dataOfToken = dataOfToken;
        this.actionTableElements = actionTableElements;
        this.actionTableRowOffsets = actionTableRowOffsets;
        this.reductionSymbolCounts = reductionSymbolCounts;
        this.immediateActions = immediateActions;
        this.gotos = gotos;
        this.sparseGotoTableRowOffsets = sparseGotoTableRowOffsets;
        this.stateToProdIdxsTableElements = stateToProdIdxsTableElements;
        this.stateToProdIdxsTableRowOffsets = stateToProdIdxsTableRowOffsets;
        this.productionToNonTerminalTable = productionToNonTerminalTable;
        this.parseError = parseError;
        this.numTerminals = numTerminals;
        this.tagOfErrorTerminal = tagOfErrorTerminal;
    }

    /// <summary>Looks up a sparse row [count, default, (key, value)*] sorted by key.</summary>
    private static int Sparse(ushort[] elements, int offset, int key)
    {
        int lo = 0, hi = elements[offset] - 1;
        while (lo <= hi)
        {
            int mid = (lo + hi) >> 1, k = elements[offset + 2 + 2 * mid];
            if (k == key)
                return elements[offset + 3 + 2 * mid];
            if (k < key) lo = mid + 1; else hi = mid - 1;
        }
        return elements[offset + 1];
    }

    private int Action(int state, int terminal) => Sparse(actionTableElements, actionTableRowOffsets[state], terminal);

    private FSharpList<int> Terminals(int state, int kind)
    {
        var tags = new List<int>();
        for (int t = 0; t < numTerminals; t++)
            if (t != tagOfErrorTerminal && (Action(state, t) & ActionCodes.KindMask) == kind && Action(state, t) != ActionCodes.None)
                tags.Add(t);
        return ListModule.OfSeq(tags);
    }

    private ParseErrorContext<tok> Context(ParseState ps, int state, bool atEnd, tok token)
    {
        var states = ps.Stack.Select(e => e.State).Reverse().ToList();
        var prods = states.Select(s =>
        {
            int off = stateToProdIdxsTableRowOffsets[s];
            return ListModule.OfSeq(Enumerable.Range(0, stateToProdIdxsTableElements[off]).Select(i => (int)stateToProdIdxsTableElements[off + 1 + i]));
        });
        return new ParseErrorContext<tok>(ListModule.OfSeq(states), ps, Terminals(state, ActionCodes.Reduce), Terminals(state, ActionCodes.Shift),
            atEnd ? null : FSharpOption<tok>.Some(token), ListModule.OfSeq(prods), "syntax error");
    }

    /// <summary>Runs the LALR automaton from initialState (the index of a %start symbol) and returns the accepted value.</summary>
    public object Interpret<c>(FSharpFunc<LexBuffer<c>, tok> lexer, LexBuffer<c> lexbuf, int initialState)
    {
        var ps = new ParseState();
        ps.ParserLocalStore["LexBuffer"] = lexbuf;
        var stack = ps.Stack;
        stack.Add(new ParseState.Entry { State = initialState, Start = lexbuf.EndPos, End = lexbuf.EndPos });
        var actions = reductions.Value;
        bool haveToken = false, atEnd = false;
        tok token = default;
        int tag = 0, errorCountdown = 0;
        Position tokStart = default, tokEnd = default;
        while (true)
        {
            int state = stack[^1].State;
            int action = immediateActions[state];
            if (action == ActionCodes.None)
            {
                if (!haveToken)
                {
                    atEnd = lexbuf.IsPastEndOfStream;
                    if (atEnd)
                    {
                        token = default;
                        tag = endOfInputTag;
                        tokStart = tokEnd = lexbuf.EndPos;
                    }
                    else
                    {
                        token = lexer.Invoke(lexbuf);
                        tag = tagOfToken.Invoke(token);
                        tokStart = lexbuf.StartPos;
                        tokEnd = lexbuf.EndPos;
                    }
                    haveToken = true;
                }
                action = Action(state, tag);
            }
            switch (action & ActionCodes.KindMask)
            {
            case ActionCodes.Shift:
                stack.Add(new ParseState.Entry { State = action, Value = atEnd ? null : dataOfToken.Invoke(token), Start = tokStart, End = tokEnd });
                haveToken = false;
                if (errorCountdown > 0)
                    errorCountdown--;
                break;
            case ActionCodes.Reduce:
            {
                int prod = action & ~ActionCodes.KindMask, n = reductionSymbolCounts[prod];
                Position start = n > 0 ? stack[^n].Start : (haveToken ? tokStart : stack[^1].End);
                Position end = n > 0 ? stack[^1].End : start;
                ps.Count = n;
                object value;
                // Only Accept is caught here. FsLexYacc also catches the RecoverableParseError
                // that a reduction raises through RaiseError and then starts error recovery; in
                // this stub any other exception thrown by a reduction leaves Interpret.
                try
                {
                    value = actions[prod].Invoke(ps);
                }
                catch (Accept accept)
                {
                    return accept.Value;
                }
                stack.RemoveRange(stack.Count - n, n);
                int offset = sparseGotoTableRowOffsets[productionToNonTerminalTable[prod]];
                int target = Sparse(gotos, offset, stack[^1].State);
                if (target == ActionCodes.None)
                    return value;
                stack.Add(new ParseState.Entry { State = target, Value = value, Start = start, End = end });
                break;
            }
            case ActionCodes.Accept:
                return stack[^1].Value;
            default:
                if (errorCountdown == 0)
                    parseError.Invoke(Context(ps, state, atEnd, token));
                if (errorCountdown == 3)
                {
                    // No token shifted since the last recovery: drop the offending token.
                    if (atEnd)
                        throw new Exception("parse error: unexpected end of input");
                    haveToken = false;
                    break;
                }
                while (stack.Count > 0 && (Action(stack[^1].State, tagOfErrorTerminal) & ActionCodes.KindMask) != ActionCodes.Shift)
                    stack.RemoveAt(stack.Count - 1);
                if (stack.Count == 0)
                    throw new Exception("parse error");
                stack.Add(new ParseState.Entry { State = Action(stack[^1].State, tagOfErrorTerminal), Start = tokStart, End = tokStart });
                errorCountdown = 3;
                break;
            }
        }
    }
}
