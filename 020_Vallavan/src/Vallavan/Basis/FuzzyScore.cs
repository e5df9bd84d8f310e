/*
 * Scores how well a candidate string matches a fuzzy query, and finds which candidate characters
 * that match uses; term characters are compared against lowercased candidate characters. score
 * first runs scoreApart, which checks each term with the cheap isSubsequence test and then scores
 * it with the dynamic programming in scoreTerm. Next, reading may swap in the scoreInOrder total
 * when there are two or more terms, and wordCoverage is added last. termScore and scoreFrom split
 * that same path in two, and headroom bounds what the second half can add. positions repeats the
 * chosen reading with parent links to recover matched indices.
 */
namespace Vallavan.Basis;

using System;
using System.Runtime.CompilerServices;
using System.Buffers;
using Microsoft.FSharp.Core;

/// <summary>Ranks a candidate string against a fuzzy query.</summary>
/// <remarks><para>
/// Classical subsequence match: the query's letters must appear in the candidate in the same order, with anything in between.
/// Contiguity, word boundaries and an early start are rewarded.
/// Unlike the early-exit subsequence check this forces a full-candidate dynamic programming pass. The scratch rows are borrowed
/// from <see cref="FuzzyRows"/> rather than allocated per call.
/// </para><para>
/// A query of several terms is scored with its terms apart and, where that scores higher, with its terms read in order. Word
/// coverage is added on top, weighed by the share of the candidate's words that the query's terms start.
/// </para></remarks>
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
public static class FuzzyScore
{
    internal const int MatchScore = 16;
    internal const int StartBonus = 10;
    internal const int BoundaryBonus = 8;
    internal const int CamelBonus = 7;
    internal const int ConsecutiveBonus = 5;
    internal const int ExactBonus = 24;
    internal const int MaxLeadingPenalty = 9;
    internal const int OrderedBonus = 10;
    internal const int WordCoverageWeight = 160;
    internal const int MaxAcronym = 3;
    internal const int RunBonus = 48;
    /// <summary>
    /// Sentinel for an unreachable cell; each cell read is compared against it before any sum, so
    /// it never enters arithmetic.
    /// </summary>
    internal const int NoMatch = int.MinValue;

    /// <summary>
    /// Precedence: candidate start, then a letter or digit after a non-alphanumeric, then a
    /// lower-to-upper change or a letter/digit switch. E.g. in "getURL2", j=3 ('U' after 't') gives
    /// 7 and j=6 ('2' after 'L') gives 7.
    /// </summary>
    internal static int bonusAt(string candidate, int j)
    {
        if (j == 0)
        {
            return StartBonus;
        }
        char a = candidate[j - 1];
        char b = candidate[j];
        if (!char.IsLetterOrDigit(a) && char.IsLetterOrDigit(b))
        {
            return BoundaryBonus;
        }
        if (char.IsLower(a) && char.IsUpper(b))
        {
            return CamelBonus;
        }
        if (char.IsLetter(a) != char.IsLetter(b) && char.IsLetterOrDigit(a) && char.IsLetterOrDigit(b))
        {
            return CamelBonus;
        }
        return 0;
    }

    /// <summary>
    /// Greedy, linear check that the term's characters occur in order from index from; a lowercase
    /// term letter matches either case, any other character must match exactly.
    /// </summary>
    internal static bool isSubsequence(string term, string candidate, int from)
    {
        bool matched = true;
        ReadOnlySpan<char> rest = candidate.AsSpan(from);
        int i = 0;
        while (matched && i < term.Length)
        {
            char c = term[i];
            char u = char.ToUpperInvariant(c);
            int p;
            if (u == c)
            {
                p = rest.IndexOf(c);
            }
            else
            {
                p = rest.IndexOfAny(c, u);
            }
            int at = p;
            if (at < 0)
            {
                matched = false;
            }
            else
            {
                rest = rest.Slice(at + 1);
                i = i + 1;
            }
        }
        return matched;
    }

    /// <summary>
    /// Cell (i, j) holds the best score of a match of term[0..i] placing term[i] at j, or NoMatch.
    /// Returns the best last-row score and the first index reaching it. When parents is given, cell
    /// (i, j) records the index chosen for term[i-1], or -1 for the first letter.
    /// </summary>
    internal static (int, int) scoreTerm(string term, string candidate, int from, int[] parents)
    {
        int t = term.Length;
        int n = candidate.Length;
        (int[], int[]) match = FuzzyRows.Get(n);
        int[] curr = match.Item2;
        int[] prev = match.Item1;
        int[] prev1 = prev;
        int[] curr1 = curr;
        for (int i = 0; i < t; ++i)
        {
            char q = term[i];
            int nonConsec = NoMatch;
            int nonConsecAt = -1;
            for (int j = from; j < n; ++j)
            {
                // nonConsec keeps the maximum of prev[k] + k for k from `from` to j-2, so a
                // separated step costs one point per skipped character: prev[k] + k - j - 1 equals
                // prev[k] minus the gap j-k-1.
                if (i > 0 && j >= from + 2 && prev1[j - 2] != NoMatch && ((prev1[j - 2]) + (j - 2)) > nonConsec)
                {
                    nonConsec = prev1[j - 2] + (j - 2);
                    nonConsecAt = j - 2;
                }
                // The two rows alternate, so each still holds values from two term letters back
                // until rewritten here.
                curr1[j] = NoMatch;
                if (char.ToLowerInvariant(candidate[j]) == q)
                {
                    int bonus = bonusAt(candidate, j);
                    if (i == 0)
                    {
                        // Twice the position bonus, less one point per skipped leading character
                        // up to MaxLeadingPenalty. E.g. term "ab" in "ab": 16 + 20 - 0 = 36 at
                        // j=0.
                        curr1[j] = MatchScore + (2 * bonus) - Math.Min(j - from, MaxLeadingPenalty);
                        if (parents != null)
                        {
                            parents[j] = -1;
                        }
                    }
                    else
                    {
                        int consec;
                        if (j > from && prev1[j - 1] != NoMatch)
                        {
                            // An adjacent step earns at least ConsecutiveBonus; continuing the
                            // example, 'b' at j=1 has bonus 0, so 36 + 16 + 5 = 57.
                            consec = (prev1[j - 1] + MatchScore) + Math.Max(bonus, ConsecutiveBonus);
                        }
                        else
                        {
                            consec = NoMatch;
                        }
                        int x = consec;
                        int sep;
                        if (nonConsec != NoMatch)
                        {
                            // E.g. "ab" in "a_b": nonConsec is 36 from k=0, and 'b' at j=2 gets
                            // BoundaryBonus, so 36 - 2 - 1 + 16 + 8 = 57.
                            sep = ((nonConsec - j) - 1 + MatchScore) + bonus;
                        }
                        else
                        {
                            sep = NoMatch;
                        }
                        int y = sep;
                        int best = 0;
                        int from1 = 0;
                        // Ties go to the consecutive step.
                        if (x >= y)
                        {
                            best = x;
                            from1 = j - 1;
                        }
                        else
                        {
                            best = y;
                            from1 = nonConsecAt;
                        }
                        if (best != NoMatch)
                        {
                            curr1[j] = best;
                            if (parents != null)
                            {
                                parents[(i * n) + j] = from1;
                            }
                        }
                    }
                }
            }
            // After the swap prev1 holds the row just finished, so after the loop it holds the
            // last term letter's row.
            int[] tmp = prev1;
            prev1 = curr1;
            curr1 = tmp;
        }
        int score = NoMatch;
        int tail = -1;
        // Strict > keeps the leftmost end among equal scores; tail stays -1 if no cell matched.
        for (int j1 = from; j1 < n; ++j1)
        {
            if (prev1[j1] > score)
            {
                score = prev1[j1];
                tail = j1;
            }
        }
        return (score, tail);
    }

    /// <summary>
    /// Only length is compared: both callers run it after the subsequence check, where equal length
    /// means the term covers every candidate character.
    /// </summary>
    internal static int exactBonus(string term, string candidate)
    {
        if (term.Length == candidate.Length)
        {
            return ExactBonus;
        }
        return 0;
    }

    /// <summary>
    /// Looks for the term as a run that may skip non-alphanumeric characters after its first
    /// letter, so "foobar" holds in "foo_bar" or "foo-bar" but not in "fooxbar".
    /// </summary>
    internal static bool holdsRun(string term, string candidate)
    {
        bool ok = false;
        for (int i = 0; !ok && i <= candidate.Length - term.Length; ++i)
        {
            int j = 0;
            int ci = i;
            while (j < term.Length && ci < candidate.Length && (char.ToLowerInvariant(candidate[ci]) == term[j] || j > 0 && !char.IsLetterOrDigit(candidate[ci])))
            {
                if (char.ToLowerInvariant(candidate[ci]) == term[j])
                {
                    j++;
                }
                ci++;
            }
            ok = j == term.Length;
        }
        return ok;
    }

    internal static int runBonus(string[] terms, string candidate)
    {
        // Only a single term longer than MaxAcronym characters can earn RunBonus.
        if (terms.Length == 1 && terms[0].Length > MaxAcronym && holdsRun(terms[0], candidate))
        {
            return RunBonus;
        }
        return 0;
    }

    /// <summary>
    /// Each term is scored from the candidate start, so terms may reuse the same characters. Any
    /// term longer than the candidate or not a subsequence fails the whole query with ValueNone.
    /// </summary>
    internal static FSharpValueOption<int> scoreApart(string[] terms, string candidate)
    {
        int s = 0;
        bool ok = true;
        int idx = 0;
        while (ok && idx < terms.Length)
        {
            string t = terms[idx];
            if (t.Length > candidate.Length || !isSubsequence(t, candidate, 0))
            {
                ok = false;
            }
            else
            {
                (int, int) match = scoreTerm(t, candidate, 0, null);
                s += match.Item1 + exactBonus(t, candidate);
                idx++;
            }
        }
        if (ok)
        {
            return FSharpValueOption<int>.NewValueSome(s + runBonus(terms, candidate));
        }
        return FSharpValueOption<int>.ValueNone;
    }

    /// <summary>
    /// Each term is searched only after the best-scoring end of the previous one. That choice is
    /// never revisited, so a term can fail here even when another placement of an earlier term
    /// would have left room.
    /// </summary>
    internal static FSharpValueOption<int> scoreInOrder(string[] terms, string candidate)
    {
        int s = OrderedBonus;
        int from = 0;
        bool ok = true;
        int idx = 0;
        while (ok && idx < terms.Length)
        {
            string t = terms[idx];
            if (t.Length > (candidate.Length - from) || !isSubsequence(t, candidate, from))
            {
                ok = false;
            }
            else
            {
                (int, int) match = scoreTerm(t, candidate, from, null);
                s += match.Item1 + exactBonus(t, candidate);
                from = match.Item2 + 1;
                idx++;
            }
        }
        if (ok)
        {
            return FSharpValueOption<int>.NewValueSome(s);
        }
        return FSharpValueOption<int>.ValueNone;
    }

    /// <summary>
    /// Counts word starts (alphanumeric positions with a positive bonusAt), then for each term
    /// greedily matches its letters against word-start letters in order. A term as long as the
    /// candidate counts every word, a fully matched term of at most MaxAcronym letters counts its
    /// matches, and any other partial start counts one. E.g. in "FooBar" (2 words), "fb" gives 160
    /// * 2 / 2 = 160 and "foo" gives 160 * 1 / 2 = 80.
    /// </summary>
    internal static int wordCoverage(string[] terms, string candidate)
    {
        int words = 0;
        for (int j = 0; j < candidate.Length; ++j)
        {
            if (char.IsLetterOrDigit(candidate[j]) && bonusAt(candidate, j) > 0)
            {
                words = words + 1;
            }
        }
        int start = 0;
        for (int k = 0; k < terms.Length; ++k)
        {
            string term = terms[k];
            int run = 0;
            for (int j = 0; j < candidate.Length; ++j)
            {
                if (run < term.Length && char.IsLetterOrDigit(candidate[j]) && bonusAt(candidate, j) > 0 && (char.ToLowerInvariant(candidate[j]) == term[run]))
                {
                    run = run + 1;
                }
            }
            start = start + (term.Length == candidate.Length ? words : (run == term.Length && term.Length <= MaxAcronym) ? run : run > 0 ? 1 : 0);
        }
        if (words == 0)
        {
            return 0;
        }
        // Capping at words keeps the result within 0..WordCoverageWeight; integer division rounds
        // down.
        return (WordCoverageWeight * Math.Min(start, words)) / words;
    }

    /// <summary>
    /// The in-order score replaces apart only when strictly higher; the flag reports that choice,
    /// and positions uses it to decide where each term's search starts.
    /// </summary>
    internal static (int, bool) reading(string[] terms, string candidate, int apart)
    {
        if (terms.Length < 2)
        {
            return (apart, false);
        }
        FSharpValueOption<int> match = scoreInOrder(terms, candidate);
        if (match.IsSome && match.Item > apart)
        {
            return (match.Item, true);
        }
        return (apart, false);
    }

    internal static FSharpValueOption<(int, bool)> best(string[] terms, string candidate)
    {
        FSharpValueOption<int> apart = scoreApart(terms, candidate);
        if (!apart.IsSome)
        {
            return FSharpValueOption<(int, bool)>.ValueNone;
        }
        int a = apart.Item;
        return FSharpValueOption<(int, bool)>.NewValueSome(reading(terms, candidate, a));
    }

    public static FSharpValueOption<int> termScore(FuzzyQuery query, string candidate)
    {
        return scoreApart(query.terms, candidate);
    }

    /// <summary>
    /// Upper bound on what scoreFrom adds to termScore: the coverage weight, plus for several terms
    /// the ordered bonus and up to MaxLeadingPenalty for each later term, whose leading penalty the
    /// in-order reading counts from the previous term's end rather than the candidate start.
    /// </summary>
    public static int headroom(FuzzyQuery query)
    {
        if (query.terms.Length < 2)
        {
            return WordCoverageWeight;
        }
        return OrderedBonus + (MaxLeadingPenalty * (query.terms.Length - 1)) + WordCoverageWeight;
    }

    /// <summary>
    /// termScore must be this query's scoreApart result for the same candidate, as score supplies
    /// it.
    /// </summary>
    public static int scoreFrom(FuzzyQuery query, string candidate, int termScore)
    {
        (int, bool) read = reading(query.terms, candidate, termScore);
        return read.Item1 + wordCoverage(query.terms, candidate);
    }

    public static FSharpValueOption<int> score(FuzzyQuery query, string candidate)
    {
        FSharpValueOption<int> apart = termScore(query, candidate);
        if (!apart.IsSome)
        {
            return FSharpValueOption<int>.ValueNone;
        }
        int t = apart.Item;
        return FSharpValueOption<int>.NewValueSome(scoreFrom(query, candidate, t));
    }

    /// <summary>
    /// Walks each term's path from its tail back through the parent links to the first letter,
    /// following the reading best picked so the indices agree with the score. The sorted set merges
    /// indices shared by separately scored terms and returns them ascending; no match gives an
    /// empty array.
    /// </summary>
    public static int[] positions(FuzzyQuery query, string candidate)
    {
        FSharpValueOption<(int, bool)> match0 = best(query.terms, candidate);
        if (!match0.IsSome)
        {
            return System.Array.Empty<int>();
        }
        (int, bool) match1 = match0.Item;
        bool scored = match1.Item2;
        int n = candidate.Length;
        global::System.Collections.Generic.SortedSet<int> marked = new global::System.Collections.Generic.SortedSet<int>();
        int from = 0;
        foreach (string term in query.terms)
        {
            // A fresh table of term length by candidate length per term, indexed i * n + j.
            int[] parents = global::Microsoft.FSharp.Collections.ArrayModule.Create<int>(term.Length * n, -1);
            (int, int) match = scoreTerm(term, candidate, from, parents);
            int tail = match.Item2;
            int j = tail;
            for (int k1 = term.Length - 1; k1 >= 0; --k1)
            {
                marked.Add(j);
                j = parents[(k1 * n) + j];
            }
            // Only the in-order reading advances the start; otherwise every term is traced from
            // index 0, as scoreApart scored it.
            if (scored)
            {
                from = tail + 1;
            }
        }
        return global::Microsoft.FSharp.Collections.SeqModule.ToArray<int>(marked);
    }
}
