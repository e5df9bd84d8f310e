/*
 * Evaluates one parsed outline search filter against text values and index numbers. The parse
 * result is stored once, and each later call checks it first. Matches hands the parsed expression
 * the cache method as its regex factory. Each distinct pattern string is therefore built through
 * AlObjectPattern once and then reused from an immutable map.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio
{
    public class OutlineSearchExpressionEvaluator
    {
        internal bool ignoreCase;
        internal FSharpMap<string, Regex> cacheData;
        internal FSharpResult<OutlineSearchExpression, string> parseResult;

        /// <summary>
        /// Parses the filter once; an unparsable filter matches nothing.
        /// </summary>
        public OutlineSearchExpressionEvaluator(string filter, bool caseSensitive)
        {
            this.ignoreCase = !caseSensitive;
            this.cacheData = MapModule.Empty<string, Regex>();
            this.parseResult = OutlineSearchExpression.Parse(filter);
        }

        public bool Matches(string value)
        {
            if (parseResult.IsError)
                return false;

            return parseResult.ResultValue.Matches(
                value,
                ignoreCase,
                FSharpOption<FSharpFunc<string, Regex>>.Some(FuncConvert.FromFunc<string, Regex>(cache)));
        }

        public bool MatchesIndex(int value)
        {
            if (parseResult.IsError)
                return false;

            return parseResult.ResultValue.MatchesIndex(value);
        }

        /// <summary>
        /// This is the regex factory passed by Matches. It reads the map first, so a repeated
        /// pattern costs one lookup. A failed parse throws here instead of building a regex.
        /// </summary>
        internal Regex cache(string pattern)
        {
            if (cacheData.TryGetValue(pattern, out var cached))
                return cached;

            if (parseResult.IsError)
                throw new Exception($"Should not call cache when there is an error: {parseResult.ErrorValue}");

            var regex = AlObjectPattern.Regex(pattern, FSharpOption<bool>.Some(ignoreCase), FSharpOption<bool>.Some(false));
            // FSharpMap.Add returns a new map, so the field must be reassigned or the entry is
            // lost.
            cacheData = cacheData.Add(pattern, regex);
            return regex;
        }
    }
}
