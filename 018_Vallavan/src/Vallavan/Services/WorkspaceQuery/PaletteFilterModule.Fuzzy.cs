using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Services.WorkspaceQuery
{
    public static partial class PaletteFilterModule
    {
        internal sealed partial class FuzzyCompletionSearch
        {
            /// <summary>
            /// Scores each (group, value, description) candidate's value against the query, keeps the
            /// matches best first (ties keep their given order) and turns at most limit of them into
            /// completions.
            /// </summary>
            public override FSharpList<PaletteCompletion> Invoke(IEnumerable<Tuple<string, string, string>> candidates)
            {
                var ranked = candidates
                    .Select(c => (c, score: FuzzyScore.score(fuzzy, c.Item2)))
                    .Where(x => x.score.IsSome)
                    .OrderByDescending(x => x.score.Value)
                    .Take(limit)
                    .Select(x => CreateCompletion(key, x.c.Item1, x.c.Item2, x.c.Item3));
                return ListModule.OfSeq(ranked);
            }
        }
    }
}
