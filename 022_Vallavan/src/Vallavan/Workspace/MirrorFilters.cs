using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

/// <summary>
/// Mirror settings read from the filter texts a user types.
/// </summary>
public static class MirrorFilters
{
    extension(ObjectFilter filter)
    {
        /// <summary>
        /// The id ranges of the filter's arms ("1..99|5000"); the empty filter gives no ranges. Name
        /// patterns and negations are no id ranges and throw.
        /// </summary>
        public FSharpList<MirrorObjectRange> AsMirrorObjectRanges => ListModule.OfSeq(Ranges(filter));
    }

    extension(TextFilter filter)
    {
        /// <summary>
        /// The patterns of the filter's arms ("*TEST*|*DEMO*"); the empty filter gives none.
        /// </summary>
        public FSharpList<string> AsStrings => ListModule.OfSeq(Strings(filter));
    }

    static IEnumerable<MirrorObjectRange> Ranges(ObjectFilter filter) => filter switch
    {
        ObjectFilter.Any => Enumerable.Empty<MirrorObjectRange>(),
        ObjectFilter.IdRange r => new[] { new MirrorObjectRange(r.Item.Item1, r.Item.Item2) },
        ObjectFilter.ObjectFilterPipe p => p.Item.SelectMany(Ranges),
        _ => throw new ArgumentException("Only id ranges can limit the objects of a mirror", nameof(filter)),
    };

    static IEnumerable<string> Strings(TextFilter filter) => filter switch
    {
        TextFilter.Like l => new[] { l.Item },
        TextFilter.Or o => o.Item.SelectMany(Strings),
        TextFilter.Error e => throw new ArgumentException(e.Item, nameof(filter)),
        _ => Enumerable.Empty<string>(),
    };
}
