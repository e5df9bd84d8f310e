using System.Collections.Frozen;
using Microsoft.FSharp.Core;
using static Vallavan.Syntax.Parser;

namespace ParserBootstrap;

internal static class TokenTables
{
    /// <summary>
    /// Token makers are keyed by exact keyword text.
    /// </summary>
    internal static readonly object TokenCache;

    internal static readonly FrozenDictionary<string, FSharpFunc<string, token>> TokenMakers;

    /// <summary>
    /// Flags and counters for how often initialization ran.
    /// </summary>
    internal static bool IsInitialized;

    internal static int InitCount;
}
