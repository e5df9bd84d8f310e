using System;
using System.Collections.Frozen;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Core;

namespace f.l.Syntax;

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
}
