using System;
using System.Collections.Generic;

namespace Vallavan.Services.WorkspaceQuery;

public static partial class PaletteMemberSearch
{
    /// Keeps the best `limit` hits: the queue's head is the worst kept hit, ranked by score, then by the shorter name.
    internal static void KeepHit(int limit, PriorityQueue<PaletteMemberHit, (int, int)> best, PaletteMember member, int score)
    {
        if (limit <= 0) return;
        var rank = (score, -member.memberName.Length);
        var hit = new PaletteMemberHit(member, score);
        if (best.Count < limit) best.Enqueue(hit, rank);
        else if (CanEnterTop(limit, best, rank)) best.EnqueueDequeue(hit, rank);
    }
}

public static partial class PaletteNarrowing
{
    /// The new text keeps the old text as its start, so it can only match fewer rows.
    internal static bool extends(string oldText, string newText) =>
        oldText is not null && newText is not null && newText.StartsWith(oldText, StringComparison.Ordinal);
}

public static partial class PaletteFilterModule
{
    /// The word in lower case with a plural ending dropped: "Procedures" → "procedure", "properties" → "property".
    internal static string singular(string word)
    {
        string lower = (word ?? "").Trim().ToLowerInvariant();
        if (lower.Length > 3 && lower.EndsWith("ies", StringComparison.Ordinal)) return lower.Substring(0, lower.Length - 3) + "y";
        if (lower.Length > 1 && lower.EndsWith('s') && !lower.EndsWith("ss", StringComparison.Ordinal)) return lower.Substring(0, lower.Length - 1);
        return lower;
    }

    /// One bound of an id range match ("from" or "until"); a missing or unreadable bound is open.
    internal static Microsoft.FSharp.Core.FSharpOption<int> RangeBound(System.Text.RegularExpressions.Match range, string group)
    {
        var g = range.Groups[group];
        return g.Success && int.TryParse(g.Value, out int bound) ? Microsoft.FSharp.Core.FSharpOption<int>.Some(bound) : null;
    }
}
