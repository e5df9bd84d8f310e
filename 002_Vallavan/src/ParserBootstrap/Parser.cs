using System;
using System.Collections.Frozen;
using System.IO;
using FsLexYacc.Generator;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Core;

namespace ParserBootstrap;

internal static class Parser
{
    /// <summary>
    /// Generated parse tables; the offset arrays index rows into the matching value arrays, so each
    /// pair must be changed together.
    /// </summary>
    internal static readonly ushort[] ActionRowOffsets;

    internal static readonly ushort[] ActionValues;

    internal static readonly ushort[] GotoRowOffsets;

    internal static readonly ushort[] GotoValues;

    internal static readonly ushort[] RuleLeftSymbols;

    internal static readonly ushort[] RuleLengths;

    internal static readonly ushort[] StateDefaults;

    internal static readonly ushort[] TerminalCodes;

    internal static readonly ushort[] NonTerminalCodes;

    /// <summary>
    /// Semantic actions are built on first use and are not created with the tables.
    /// </summary>
    internal static readonly Lazy<FSharpFunc<IParseState, object>[]> SemanticActions;

    internal static readonly Tables<Vallavan.Syntax.Parser.token> ParseTables;

    internal static int ErrorTerminal;

    /// <summary>
    /// The tables are computed at first use from the AL grammar (Parser.fsy, embedded in the assembly); the
    /// field names do not follow the generator's names, so each one is mapped here.
    /// </summary>
    static Parser()
    {
        ParserTables g = ParserGenerator.Generate(GrammarResource.ReadText("Vallavan.Syntax.Parser.fsy"));
        ActionRowOffsets = g.Gotos;
        ActionValues = g.SparseGotoTableRowOffsets;
        GotoRowOffsets = g.StateToProdIdxsTableElements;
        GotoValues = g.StateToProdIdxsTableRowOffsets;
        RuleLeftSymbols = g.ActionTableElements;
        RuleLengths = g.ActionTableRowOffsets;
        StateDefaults = g.ReductionSymbolCounts;
        TerminalCodes = g.ProductionToNonTerminalTable;
        NonTerminalCodes = g.ImmediateActions;
        ErrorTerminal = g.TagOfErrorTerminal;
        SemanticActions = new Lazy<FSharpFunc<IParseState, object>[]>(
            () => Vallavan.Syntax.Parser.ParseActionTableProvider.ActionsInstance.Invoke(null));
        ParseTables = g.ToTables<Vallavan.Syntax.Parser.token>(SemanticActions, Vallavan.Syntax.Parser.TokenTagFunction.TagInstance,
            Vallavan.Syntax.Parser.TokenDataFunction.DataInstance, Vallavan.Syntax.Parser.ParseErrorHandler.ErrorInstance);
    }
}
