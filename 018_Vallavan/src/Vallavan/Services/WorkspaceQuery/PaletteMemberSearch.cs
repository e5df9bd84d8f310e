using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Services.WorkspaceQuery;

/// Ranks and limits `PaletteMember`s, reached from `WorkspaceQueryHandler` via qualified access. Objects never
/// came this way: the endpoint tests them on the loading thread (`ParsedQueryModule.matchesObject`) and only sends
/// the survivors, since a typical object set is small enough that forking the pool costs more than the scan it
/// would parallelise — see `WorkspaceQueryEndpoints.Palette`.
public static partial class PaletteMemberSearch
{
    /// <summary>
    /// The queue is a min-heap on rank, so its head is the weakest hit kept. A new rank enters
    /// while the queue holds fewer than `limit` hits, or when it beats that head strictly; a tie
    /// with the head is turned away.
    /// </summary>
    internal static bool CanEnterTop(int limit, PriorityQueue<PaletteMemberHit, (int, int)> best, (int, int) rank)
    {
        PaletteMemberHit worstHit = null;
        var worstRank = (0, 0);
        if (best.Count < limit) return true;
        else if (best.TryPeek(out worstHit, out worstRank)) return rank.CompareTo(worstRank) > 0;
        else return false;
    }

    internal static void ScanPartition(PaletteMember[] members, FSharpValueOption<int[]> candidates, bool collect, FSharpFunc<PaletteMember, bool> accept, ParsedQuery query, int limit, CancellationToken ct, ConcurrentBag<PaletteMemberHit> survivors, ConcurrentBag<(int, int[])> matchedIndices, Microsoft.FSharp.Core.FSharpRef<int> matched, FSharpValueOption<(FuzzyQuery fuzzy, int headroom)> fuzzy, int from, int until)
    {
        var best = new PriorityQueue<PaletteMemberHit, (int, int)>();
        var indices = collect ? new List<int>() : null;
        var count = 0;
        // `until` is exclusive. When candidates are given, positions index into the candidate
        // array, not into `members`.
        for (var position = from; position <= until - 1; position += 1)
        {
            // Checking cancellation only once every 4096 positions keeps the token read out of the
            // hot loop.
            if ((position % 4096) == 0) ct.ThrowIfCancellationRequested();
            var index = candidates is { IsSome: true, Item: var set } ? set[position] : position;
            var member = members[index];
            if (!accept.Invoke(member)) continue;
            else if (fuzzy is { IsSome: true, Item: var pair })
            {
                // The cheap term score acts as an upper bound once headroom is added. The full
                // score is computed only when that bound could still reach the top set, yet every
                // term match still counts toward the total and the collected indices.
                if (FuzzyScore.termScore(pair.fuzzy, member.memberName) is { IsSome: true, Item: var termScore })
                {
                    // The tie-break prefers shorter names, which is why the name length is
                    // negated.
                    if (CanEnterTop(limit, best, (termScore + pair.headroom, -member.memberName.Length))) KeepHit(limit, best, member, FuzzyScore.scoreFrom(pair.fuzzy, member.memberName, termScore));
                    count += 1;
                    if (collect) indices.Add(index);
                }
            }
            else if (rankScore(query, member) is { IsSome: true, Item: var rank })
            {
                // Non-fuzzy hits are handed to `KeepHit` unconditionally, with no `CanEnterTop` gate
                // in front.
                KeepHit(limit, best, member, rank);
                count += 1;
                if (collect) indices.Add(index);
            }
        }
        // Each partition contributes at most its own top `limit` hits, so the global top is chosen
        // from partitions × limit candidates.
        foreach (var hit in best.UnorderedItems) survivors.Add(hit.Element);
        // Tagging each segment with its start position lets the segments be put back in index
        // order after the parallel run.
        if (collect) matchedIndices.Add((from, indices.ToArray()));
        // The partition adds its count once, under a lock, instead of taking the lock on every
        // match.
        lock (matched) { matched.contents += count; }
    }

    public static FSharpValueOption<int> rankScore(ParsedQuery query, PaletteMember item)
    {
        while (true)
        {
            switch (query)
            {
                case ParsedQuery.Fuzzy parsedQueryFuzzy:
                    return FuzzyScore.score(parsedQueryFuzzy.query, item.memberName);
                case ParsedQuery.Contains parsedQueryContains:
                    return ParsedQueryModule.containsScore(parsedQueryContains.text, item.memberName);
                case ParsedQuery.IdName parsedQueryObjectFilter:
                    var filter = parsedQueryObjectFilter.filter;
                    return ObjectFilterMatch.acceptsMember(filter, item.memberName) ? FSharpValueOption<int>.NewValueSome(0) : FSharpValueOption<int>.ValueNone;
                case ParsedQuery.OfType parsedQueryOfType:
                    var rest = parsedQueryOfType.rest;
                    var objectType = parsedQueryOfType.objectType;
                    if (item.memberObject.objectKind == objectType)
                    {
                        // An object-type filter that passes unwraps to the inner query and loops
                        // round; a type mismatch rejects the member straight away.
                        query = rest;
                        continue;
                    }
                    else return FSharpValueOption<int>.ValueNone;
                default:
                    return FSharpValueOption<int>.ValueNone;
            }
        }
    }

    /// The limited set of the `members` matching both `accept` and `query` — ranked by their one-term fuzzy
    /// score when the query parses to `ParsedQuery.Fuzzy`, by `rankScore` on the parsed form alone otherwise —
    /// each with that score, along with how many matched in all.
    public static (FSharpList<PaletteMemberHit>, int) runCounted(PaletteMember[] members, FSharpFunc<PaletteMember, bool> accept, ParsedQuery query, int limit, CancellationToken ct)
    {
        var result = search(members, FSharpValueOption<int[]>.ValueNone, false, accept, query, limit, ct);
        return (result.Item1, result.Item2);
    }

    public static FSharpList<PaletteMemberHit> run(PaletteMember[] members, FSharpFunc<PaletteMember, bool> accept, ParsedQuery query, int limit, CancellationToken ct)
    {
        var result = runCounted(members, accept, query, limit, ct);
        return result.Item1;
    }

    /// `candidates`' members undergo `accept` then `query`, exactly as in `runCounted`. `collect`, when set,
    /// additionally collects each match into the returned array instead of discarding it: a segment's matches
    /// go out in candidate order (= index order), so those arrays concatenate in segment order into the full
    /// matched set `runCounted` ignores — sorted ascending here exactly as `PaletteNarrowing.kept` sorts its
    /// sweep's, its consumer's (`PartialPaletteMatches`) `bisect` relying on that, and only ever set when a
    /// match ran a keystroke's answer: reused narrowings only ever need an already-built value's survivors
    /// against a tighter query.
    internal static (FSharpList<PaletteMemberHit>, int, int[]) search(PaletteMember[] members, FSharpValueOption<int[]> candidates, bool collect, FSharpFunc<PaletteMember, bool> accept, ParsedQuery query, int limit, CancellationToken ct)
    {
        var survivors = new ConcurrentBag<PaletteMemberHit>();
        var matchedIndices = new ConcurrentBag<(int, int[])>();
        var matched = new Microsoft.FSharp.Core.FSharpRef<int>(0);
        // With no candidates, every member is scanned and positions are treated as member indices.
        var size = (candidates is { IsSome: true, Item: var set }) ? set.Length : members.Length;
        var fuzzy = query is ParsedQuery.Fuzzy parsedQueryFuzzy ? FSharpValueOption<(FuzzyQuery fuzzy, int headroom)>.NewValueSome((parsedQueryFuzzy.query, FuzzyScore.headroom(parsedQueryFuzzy.query))) : FSharpValueOption<(FuzzyQuery fuzzy, int headroom)>.ValueNone;
        if (size > 0)
        {
            // Chunks are aimed at about two per core but held between 1024 and 16384. For example,
            // 1,000,000 members on 8 cores gives 62,500, which is clamped down to 16384.
            var chunk = int.Clamp(size / (2 * Environment.ProcessorCount), 1024, 16384);
            var partitioner = Partitioner.Create(0, size, chunk);
            var options = new ParallelOptions { CancellationToken = ct };
            var _parallelResult = Parallel.ForEach(partitioner, options, (Tuple<int, int> range) => ScanPartition(members, candidates, collect, accept, query, limit, ct, survivors, matchedIndices, matched, fuzzy, range.Item1, range.Item2));
        }
        // When size is zero the scan is skipped, and the result is an empty list with a count of
        // 0.
        var sorted = survivors.ToList();
        // Sort order: score descending, then shorter name first, then object name compared
        // ordinally. This makes the final order independent of how the partitions interleaved.
        sorted.Sort((a, b) => a.hitScore != b.hitScore ? b.hitScore.CompareTo(a.hitScore) : a.hitMember.memberName.Length != b.hitMember.memberName.Length ? a.hitMember.memberName.Length.CompareTo(b.hitMember.memberName.Length) : string.CompareOrdinal(a.hitMember.memberObject.objectName, b.hitMember.memberObject.objectName));
        // Ordering by segment start and then concatenating yields ascending indices, because each
        // segment records its matches in position order.
        var idx = collect ? matchedIndices.ToArray().OrderBy(segment => segment.Item1).SelectMany(segment => segment.Item2).ToArray() : System.Array.Empty<int>();
        return (ListModule.OfSeq(sorted.Take(limit)), matched.contents, idx);
    }
}
