/*
 * Generates the LR parse tables for the AL grammar during type initialization and keeps each
 * generated array in a static field. It then packs these arrays into one Tables value for the
 * FsLexYacc runtime, together with the syntax module's semantic actions, token tag and data
 * functions, and error handler.
 */
using System;
using System.Collections.Frozen;
using System.IO;
using FsLexYacc.Generator;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Core;

namespace ParserBootstrap;

internal static class Parser
{
    internal static readonly ushort[] Gotos;

    internal static readonly ushort[] SparseGotoTableRowOffsets;

    internal static readonly ushort[] StateToProdIdxsTableElements;

    internal static readonly ushort[] StateToProdIdxsTableRowOffsets;

    internal static readonly ushort[] ActionTableElements;

    internal static readonly ushort[] ActionTableRowOffsets;

    internal static readonly ushort[] ReductionSymbolCounts;

    internal static readonly ushort[] ProductionToNonTerminalTable;

    internal static readonly ushort[] ImmediateActions;

    internal static readonly Lazy<FSharpFunc<IParseState, object>[]> SemanticActions;

    internal static readonly Tables<Vallavan.Syntax.Parser.token> ParseTables;

    /// <summary>
    /// Tag number of the grammar's error terminal, which the LR runtime uses for error recovery.
    /// </summary>
    internal static int ErrorTerminal;

    /// <summary>
    /// The tables are computed at first use from the AL grammar (Parser.fsy, embedded in the assembly); each
    /// field holds the generator's table of the same name.
    /// </summary>
    static Parser()
    {
        // Runs the generator once per process. If it throws, the type initializer fails and every
        // later use of Parser rethrows TypeInitializationException.
        ParserTables g = ParserGenerator.Generate(GrammarResource.ReadText("Vallavan.Syntax.Parser.fsy"));
        Gotos = g.Gotos;
        SparseGotoTableRowOffsets = g.SparseGotoTableRowOffsets;
        StateToProdIdxsTableElements = g.StateToProdIdxsTableElements;
        StateToProdIdxsTableRowOffsets = g.StateToProdIdxsTableRowOffsets;
        ActionTableElements = g.ActionTableElements;
        ActionTableRowOffsets = g.ActionTableRowOffsets;
        ReductionSymbolCounts = g.ReductionSymbolCounts;
        ProductionToNonTerminalTable = g.ProductionToNonTerminalTable;
        ImmediateActions = g.ImmediateActions;
        ErrorTerminal = g.TagOfErrorTerminal;
        // Lazy defers building the semantic action array until the tables first need it. It must
        // be assigned before ToTables below receives it.
        SemanticActions = new Lazy<FSharpFunc<IParseState, object>[]>(
            () => Vallavan.Syntax.Parser.ParseActionTableProvider.ActionsInstance.Invoke(null));
        ParseTables = g.ToTables<Vallavan.Syntax.Parser.token>(SemanticActions, Vallavan.Syntax.Parser.TokenTagFunction.TagInstance,
            Vallavan.Syntax.Parser.TokenDataFunction.DataInstance, Vallavan.Syntax.Parser.ParseErrorHandler.ErrorInstance);
    }
}
