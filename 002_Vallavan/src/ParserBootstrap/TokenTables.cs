using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Syntax.Parser;

namespace ParserBootstrap;

internal static class TokenTables
{
    /// <summary>
    /// Lock object of the token tables. The makers are keyed by keyword or property-name text, in any case.
    /// </summary>
    internal static readonly object TokenCache;

    internal static readonly FrozenDictionary<string, FSharpFunc<string, token>> TokenMakers;

    /// <summary>
    /// Flags and counters for how often initialization ran.
    /// </summary>
    internal static bool IsInitialized;

    internal static int InitCount;

    /// <summary>
    /// Fills the map from the token factories of LexerHelper: each keyword factory under its keyword
    /// (the token name without "T_"), each property name of AlProperty under the factory of the
    /// T_PROPERTYTYPE_ token of its kind. A keyword that is also a property name (Lookup, Type,
    /// FileUploadAction) stays a keyword; the grammar takes those keywords as property names. AL words
    /// are case-insensitive.
    /// </summary>
    static TokenTables()
    {
        TokenCache = new object();
        var keywords = new Dictionary<string, FSharpFunc<string, token>>(StringComparer.OrdinalIgnoreCase);
        var kinds = new Dictionary<string, FSharpFunc<string, token>>(StringComparer.Ordinal);
        foreach (Type type in typeof(LexerHelper).GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (type.IsAbstract || !typeof(FSharpFunc<string, token>).IsAssignableFrom(type))
                continue;
            FieldInfo instance = Array.Find(type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic), f => f.FieldType == type);
            if (instance == null)
                continue;
            var factory = (FSharpFunc<string, token>)instance.GetValue(null);
            string name = token_to_string(factory.Invoke(string.Empty));
            if (name.StartsWith("T_PROPERTYTYPE_", StringComparison.Ordinal))
                kinds.TryAdd(name.Substring("T_PROPERTYTYPE_".Length), factory);
            else
                keywords.TryAdd(name.Substring("T_".Length), factory);
        }
        var makers = new Dictionary<string, FSharpFunc<string, token>>(keywords, StringComparer.OrdinalIgnoreCase);
        foreach (AlProperty property in AlPropertyExtensions.All)
        {
            string kind = PropertyKindExtensions.ToName(AlPropertyExtensions.GetKind(property)).ToUpperInvariant();
            makers.TryAdd(property.ToString(), kinds[kind]);
        }
        TokenMakers = makers.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase);
        IsInitialized = true;
        InitCount++;
    }
}
