// Stand-in for the fsyacc tool: reads a grammar in .fsy form and computes the LALR(1) tables that
// FSharp.Text.Parsing.Tables interprets (layout described in Parsing.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Core;

namespace FsLexYacc.Generator;

/// <summary>Generated parser tables. Terminals are numbered in %token order, then error, a reserved slot and
/// end of input; production k &lt; number of %start symbols is "_start_k : start_k", the others follow in text order.</summary>
public sealed class ParserTables
{
    public ushort[] ActionTableElements, ActionTableRowOffsets, Gotos, SparseGotoTableRowOffsets,
        StateToProdIdxsTableElements, StateToProdIdxsTableRowOffsets, ReductionSymbolCounts, ProductionToNonTerminalTable, ImmediateActions;
    public int NumTerminals, TagOfErrorTerminal, EndOfInputTag, NumStates;
    public string[] TerminalNames, NonTerminalNames;
    /// <summary>Conflicts met (the first 500 described), each with how it was settled: shift for shift/reduce
    /// without precedence, the earlier production for reduce/reduce.</summary>
    public List<string> Conflicts = new List<string>();
    public int ShiftReduceConflicts, ReduceReduceConflicts;

    internal void Conflict(bool shiftReduce, Func<string> describe)
    {
        if (shiftReduce) ShiftReduceConflicts++; else ReduceReduceConflicts++;
        if (Conflicts.Count < 500) Conflicts.Add(describe());
    }

    public Tables<tok> ToTables<tok>(Lazy<FSharpFunc<IParseState, object>[]> reductions, FSharpFunc<tok, int> tagOfToken,
        FSharpFunc<tok, object> dataOfToken, FSharpFunc<ParseErrorContext<tok>, Unit> parseError) =>
        new Tables<tok>(reductions, EndOfInputTag, tagOfToken, dataOfToken, ActionTableElements, ActionTableRowOffsets,
            ReductionSymbolCounts, ImmediateActions, Gotos, SparseGotoTableRowOffsets, StateToProdIdxsTableElements,
            StateToProdIdxsTableRowOffsets, ProductionToNonTerminalTable, parseError, NumTerminals, TagOfErrorTerminal);
}

public static class ParserGenerator
{
    private enum Assoc { Left, Right, NonAssoc }

    public static ParserTables Generate(string fsy)
    {
        // ---- read the grammar ----
        var g = new GrammarText(fsy);
        var tokens = new List<string>();
        var starts = new List<string>();
        var prec = new Dictionary<string, (int Level, Assoc Assoc)>();
        int level = 0;
        while (true)
        {
            g.SkipSpace();
            if (g.AtEnd) throw g.Error("no %% before the rules");
            // The %{ ... %} header code is dropped here, whereas fsyacc copies it into the
            // generated parser source.
            if (g.At("%{")) { int e = fsy.IndexOf("%}", g.P, StringComparison.Ordinal); g.P = e < 0 ? fsy.Length : e + 2; continue; }
            if (g.At("%%")) { g.P += 2; break; }
            if (g.Cur != '%') throw g.Error("declaration expected");
            g.P++;
            string kw = g.Ident();
            var names = new List<string>();
            while (true)
            {
                g.SkipSpace();
                // Type annotations in angle brackets are skipped, so token and nonterminal types
                // play no part in these tables, whereas fsyacc uses them to type the generated
                // token union and the parse results.
                if (g.Cur == '<') SkipType(g);
                else if (g.IsIdentStart) names.Add(g.Ident());
                else break;
            }
            switch (kw)
            {
            case "token": tokens.AddRange(names.Where(n => !tokens.Contains(n))); break;
            case "start": starts.AddRange(names); break;
            // %type is accepted and ignored here, whereas fsyacc uses it for the result types of
            // the nonterminals it names.
            case "type": break;
            case "left": case "right": case "nonassoc":
                level++;
                foreach (var n in names)
                    prec[n] = (level, kw == "left" ? Assoc.Left : kw == "right" ? Assoc.Right : Assoc.NonAssoc);
                break;
            default: throw g.Error("unknown declaration %" + kw);
            }
        }
        if (starts.Count == 0) throw g.Error("no %start symbol");

        int nTok = tokens.Count, errorT = nTok, eoiT = nTok + 2, T = nTok + 3;
        var termIndex = new Dictionary<string, int>();
        for (int i = 0; i < nTok; i++) termIndex[tokens[i]] = i;
        termIndex["error"] = errorT;
        var ntNames = starts.Select(s => "_start" + s).ToList();
        var ntIndex = new Dictionary<string, int>();
        var rawProds = new List<(string Lhs, List<string> Rhs, string Prec)>();
        for (int k = 0; k < starts.Count; k++)
            rawProds.Add((ntNames[k], new List<string> { starts[k] }, null));
        while (true)
        {
            g.SkipSpace();
            if (g.AtEnd || g.At("%%")) break;
            if (!g.IsIdentStart) throw g.Error("rule name expected");
            string lhs = g.Ident();
            g.SkipSpace();
            if (g.Cur != ':') throw g.Error("':' expected after " + lhs);
            g.P++;
            if (!ntIndex.ContainsKey(lhs)) { ntIndex[lhs] = -1; ntNames.Add(lhs); }
            while (true)
            {
                g.SkipSpace();
                if (g.Cur == '|') { g.P++; g.SkipSpace(); }
                var rhs = new List<string>();
                string pr = null;
                while (true)
                {
                    g.SkipSpace();
                    int save = g.P;
                    if (g.At("%prec")) { g.P += 5; g.SkipSpace(); pr = g.Ident(); continue; }
                    if (!g.IsIdentStart) break;
                    string sym = g.Ident();
                    g.SkipSpace();
                    if (g.Cur == ':') { g.P = save; break; }
                    rhs.Add(sym);
                }
                // Reduction code is skipped and never emitted; the caller passes the reductions to
                // ToTables instead, whereas fsyacc generates them from these blocks.
                if (g.Cur == '{') g.SkipBlock('{', '}');
                rawProds.Add((lhs, rhs, pr));
                g.SkipSpace();
                if (g.Cur == ';') { g.P++; g.SkipSpace(); }
                if (g.Cur != '|') break;
            }
        }
        for (int i = 0; i < ntNames.Count; i++) ntIndex[ntNames[i]] = i;
        int N = ntNames.Count;

        // ---- symbols: terminals 0..T-1, nonterminals T..T+N-1 ----
        int P = rawProds.Count;
        var lhsOf = new int[P];
        var rhsOf = new int[P][];
        var prodPrec = new (int Level, Assoc Assoc)?[P];
        for (int p = 0; p < P; p++)
        {
            var rp = rawProds[p];
            lhsOf[p] = ntIndex[rp.Lhs];
            rhsOf[p] = rp.Rhs.Select(s => termIndex.TryGetValue(s, out int t) ? t
                : ntIndex.TryGetValue(s, out int n) ? T + n : throw new FormatException($"undefined symbol '{s}' in a rule of {rp.Lhs}")).ToArray();
            if (rp.Prec != null)
                prodPrec[p] = prec.TryGetValue(rp.Prec, out var pv) ? pv : throw new FormatException("%prec of unknown precedence " + rp.Prec);
            else
                for (int i = rp.Rhs.Count - 1; i >= 0 && prodPrec[p] == null; i--)
                    if (rhsOf[p][i] < T && prec.TryGetValue(rp.Rhs[i], out var tv)) prodPrec[p] = tv;
        }
        var prodsOf = Enumerable.Range(0, N).Select(n => Enumerable.Range(0, P).Where(p => lhsOf[p] == n).ToArray()).ToArray();
        var emptyProdsOf = prodsOf.Select(ps => ps.Where(p => rhsOf[p].Length == 0).ToArray()).ToArray();
        foreach (var n in ntNames.Skip(starts.Count).Where(n => prodsOf[ntIndex[n]].Length == 0))
            throw new FormatException("no rule for " + n);

        // ---- items: id = itemBase[p] + dot ----
        var itemBase = new int[P + 1];
        for (int p = 0; p < P; p++) itemBase[p + 1] = itemBase[p] + rhsOf[p].Length + 1;
        int I = itemBase[P];
        var itemProd = new int[I];
        for (int p = 0; p < P; p++)
            for (int d = 0; d <= rhsOf[p].Length; d++) itemProd[itemBase[p] + d] = p;
        int NextSym(int item) { int p = itemProd[item], d = item - itemBase[p]; return d < rhsOf[p].Length ? rhsOf[p][d] : -1; }

        // ---- nullable, FIRST, FIRST of item suffixes ----
        int W = (T + 63) / 64;
        var nullable = new bool[N];
        var first = new ulong[N][];
        for (int n = 0; n < N; n++) first[n] = new ulong[W];
        for (bool changed = true; changed;)
        {
            changed = false;
            for (int p = 0; p < P; p++)
            {
                int A = lhsOf[p];
                bool allNull = true;
                foreach (int s in rhsOf[p])
                {
                    if (s < T) { changed |= Set(first[A], s); allNull = false; break; }
                    changed |= Or(first[A], first[s - T]);
                    if (!nullable[s - T]) { allNull = false; break; }
                }
                if (allNull && !nullable[A]) { nullable[A] = true; changed = true; }
            }
        }
        // suffixFirst[item] = FIRST of the symbols after the next symbol of item; suffixNull likewise
        var suffixFirst = new ulong[I][];
        var suffixNull = new bool[I];
        for (int p = 0; p < P; p++)
        {
            var acc = new ulong[W];
            bool accNull = true;
            int len = rhsOf[p].Length;
            suffixFirst[itemBase[p] + len] = new ulong[W];
            suffixNull[itemBase[p] + len] = true;
            for (int d = len - 1; d >= 0; d--)
            {
                suffixFirst[itemBase[p] + d] = (ulong[])acc.Clone();
                suffixNull[itemBase[p] + d] = accNull;
                int s = rhsOf[p][d];
                if (s < T) { acc = new ulong[W]; Set(acc, s); accNull = false; }
                else if (nullable[s - T]) Or(acc, first[s - T]);
                else { acc = (ulong[])first[s - T].Clone(); accNull = false; }
            }
        }

        // ---- closure of a nonterminal X: which nonterminals C appear, the lookaheads they get inside the
        // closure (spont) and whether X's own outer lookahead reaches them (passes) ----
        var closureNts = new int[N][];
        var spont = new ulong[N][][];
        var passes = new bool[N][];
        for (int X = 0; X < N; X++)
        {
            var sp = new ulong[N][];
            var pa = new bool[N];
            var inSet = new bool[N];
            var order = new List<int> { X };
            inSet[X] = true;
            pa[X] = true;
            sp[X] = new ulong[W];
            for (bool changed = true; changed;)
            {
                changed = false;
                for (int oi = 0; oi < order.Count; oi++)
                {
                    int C = order[oi];
                    foreach (int p in prodsOf[C])
                    {
                        if (rhsOf[p].Length == 0 || rhsOf[p][0] < T) continue;
                        int D = rhsOf[p][0] - T, item = itemBase[p];
                        if (!inSet[D]) { inSet[D] = true; order.Add(D); sp[D] = new ulong[W]; changed = true; }
                        changed |= Or(sp[D], suffixFirst[item]);
                        if (suffixNull[item])
                        {
                            changed |= Or(sp[D], sp[C]);
                            if (pa[C] && !pa[D]) { pa[D] = true; changed = true; }
                        }
                    }
                }
            }
            closureNts[X] = order.ToArray();
            spont[X] = sp;
            passes[X] = pa;
        }

        // ---- LR(0) automaton ----
        var kernels = new List<int[]>();
        var stateOf = new Dictionary<int[], int>(new KernelComparer());
        var trans = new List<Dictionary<int, int>>();
        int Intern(int[] kernel)
        {
            if (stateOf.TryGetValue(kernel, out int s)) return s;
            stateOf[kernel] = kernels.Count;
            kernels.Add(kernel);
            return kernels.Count - 1;
        }
        for (int k = 0; k < starts.Count; k++) Intern(new[] { itemBase[k] });
        for (int s = 0; s < kernels.Count; s++)
        {
            var bySym = new SortedDictionary<int, List<int>>();
            void Add(int item)
            {
                int x = NextSym(item);
                if (x < 0) return;
                if (!bySym.TryGetValue(x, out var set)) bySym[x] = set = new List<int>();
                set.Add(item + 1);
            }
            var seen = new bool[N];
            foreach (int item in kernels[s])
            {
                Add(item);
                int x = NextSym(item);
                if (x >= T)
                    foreach (int C in closureNts[x - T])
                        if (!seen[C])
                        {
                            seen[C] = true;
                            foreach (int p in prodsOf[C]) Add(itemBase[p]);
                        }
            }
            var t = new Dictionary<int, int>();
            foreach (var kv in bySym) t[kv.Key] = Intern(kv.Value.Distinct().Order().ToArray());
            trans.Add(t);
        }
        int S = kernels.Count;
        if (S >= 0x4000) throw new InvalidOperationException("too many states for the table encoding: " + S);

        // ---- LALR(1) lookaheads of kernel items, by spontaneous generation and propagation ----
        var slotBase = new int[S + 1];
        for (int s = 0; s < S; s++) slotBase[s + 1] = slotBase[s] + kernels[s].Length;
        int Slot(int s, int item) => slotBase[s] + Array.BinarySearch(kernels[s], item);
        var la = new ulong[slotBase[S]][];
        var prop = new List<int>[slotBase[S]];
        for (int i = 0; i < la.Length; i++) { la[i] = new ulong[W]; prop[i] = new List<int>(); }
        for (int k = 0; k < starts.Count; k++) Set(la[Slot(k, itemBase[k])], eoiT);
        for (int s = 0; s < S; s++)
            for (int ki = 0; ki < kernels[s].Length; ki++)
            {
                int item = kernels[s][ki], x = NextSym(item), slot = slotBase[s] + ki;
                if (x < 0) continue;
                prop[slot].Add(Slot(trans[s][x], item + 1));
                if (x < T) continue;
                foreach (int C in closureNts[x - T])
                {
                    var gen = (ulong[])spont[x - T][C].Clone();
                    bool pass = passes[x - T][C];
                    if (pass) Or(gen, suffixFirst[item]);
                    foreach (int p in prodsOf[C])
                    {
                        if (rhsOf[p].Length == 0) continue;
                        int target = Slot(trans[s][rhsOf[p][0]], itemBase[p] + 1);
                        Or(la[target], gen);
                        if (pass && suffixNull[item]) prop[slot].Add(target);
                    }
                }
            }
        var work = new Queue<int>(Enumerable.Range(0, la.Length));
        var queued = Enumerable.Repeat(true, la.Length).ToArray();
        while (work.Count > 0)
        {
            int from = work.Dequeue();
            queued[from] = false;
            foreach (int to in prop[from])
                if (Or(la[to], la[from]) && !queued[to]) { queued[to] = true; work.Enqueue(to); }
        }

        // ---- actions ----
        var result = new ParserTables { NumTerminals = T, TagOfErrorTerminal = errorT, EndOfInputTag = eoiT, NumStates = S };
        result.TerminalNames = tokens.Concat(new[] { "error", "#", "end_of_input" }).ToArray();
        result.NonTerminalNames = ntNames.ToArray();
        string Name(int sym) => sym < T ? result.TerminalNames[sym] : ntNames[sym - T];
        var actionElems = new List<ushort>();
        var actionOffsets = new ushort[S];
        var rowCache = new Dictionary<string, int>();
        var immediate = new ushort[S];
        var stateProdElems = new List<ushort>();
        var stateProdOffsets = new ushort[S];
        for (int s = 0; s < S; s++)
        {
            var act = new int[T];
            Array.Fill(act, ActionCodes.Error);
            var explicitError = new bool[T];
            foreach (var kv in trans[s]) if (kv.Key < T) act[kv.Key] = kv.Value;
            var reduces = new SortedDictionary<int, ulong[]>();
            ulong[] ReduceLa(int p) => reduces.TryGetValue(p, out var l) ? l : reduces[p] = new ulong[W];
            for (int ki = 0; ki < kernels[s].Length; ki++)
            {
                int item = kernels[s][ki], x = NextSym(item);
                if (x < 0) Or(ReduceLa(itemProd[item]), la[slotBase[s] + ki]);
                else if (x >= T)
                    foreach (int C in closureNts[x - T])
                        foreach (int p in emptyProdsOf[C])
                        {
                            var l = ReduceLa(p);
                            Or(l, spont[x - T][C]);
                            if (passes[x - T][C]) { Or(l, suffixFirst[item]); if (suffixNull[item]) Or(l, la[slotBase[s] + ki]); }
                        }
            }
            foreach (var (prod, l) in reduces)
                foreach (int t in Bits(l))
                {
                    int cur = act[t], red = ActionCodes.Reduce | prod;
                    if (cur == ActionCodes.Error && !explicitError[t]) act[t] = red;
                    else if ((cur & ActionCodes.KindMask) == ActionCodes.Reduce)
                    {
                        if (cur != red) result.Conflict(false, () => $"state {s}: reduce/reduce on {Name(t)} between productions {cur & 0x3FFF} and {prod}; {cur & 0x3FFF} chosen");
                    }
                    else if (cur != ActionCodes.Error)
                    {
                        var rp = prodPrec[prod];
                        var tp = prec.TryGetValue(Name(t), out var v) ? v : ((int Level, Assoc Assoc)?)null;
                        if (rp == null || tp == null)
                            result.Conflict(true, () => $"state {s}: shift/reduce on {Name(t)} with production {prod}; shift chosen");
                        else if (rp.Value.Level > tp.Value.Level || (rp.Value.Level == tp.Value.Level && tp.Value.Assoc == Assoc.Left))
                            act[t] = red;
                        else if (rp.Value.Level == tp.Value.Level && tp.Value.Assoc == Assoc.NonAssoc)
                        { act[t] = ActionCodes.Error; explicitError[t] = true; }
                    }
                }
            // default action: the most frequent reduce (it also takes the error entries, as in yacc); the others are listed
            int def = act.Where(a => (a & ActionCodes.KindMask) == ActionCodes.Reduce).GroupBy(a => a)
                .OrderByDescending(gr => gr.Count()).ThenBy(gr => gr.Key).Select(gr => gr.Key).DefaultIfEmpty(ActionCodes.Error).First();
            var row = new List<ushort> { 0, (ushort)def };
            for (int t = 0; t < T; t++)
                if (act[t] != def && (act[t] != ActionCodes.Error || explicitError[t]))
                { row.Add((ushort)t); row.Add((ushort)act[t]); }
            row[0] = (ushort)((row.Count - 2) / 2);
            actionOffsets[s] = Offset(actionElems, row, rowCache);
            bool single = kernels[s].Length == 1 && NextSym(kernels[s][0]) < 0;
            immediate[s] = single ? (ushort)(ActionCodes.Reduce | itemProd[kernels[s][0]]) : (ushort)ActionCodes.None;
            stateProdOffsets[s] = Offset(stateProdElems, new[] { (ushort)kernels[s].Length }.Concat(kernels[s].Select(i => (ushort)itemProd[i])).ToList(), null);
        }

        // ---- gotos by nonterminal: [count, default, (state, target)*] ----
        var gotoElems = new List<ushort>();
        var gotoOffsets = new ushort[N];
        for (int n = 0; n < N; n++)
        {
            var pairs = Enumerable.Range(0, S).Where(s => trans[s].ContainsKey(T + n)).Select(s => (s, trans[s][T + n])).ToList();
            int def = pairs.GroupBy(pr => pr.Item2).OrderByDescending(gr => gr.Count()).Select(gr => gr.Key).DefaultIfEmpty(ActionCodes.None).First();
            var row = new List<ushort> { 0, (ushort)def };
            foreach (var (s, t) in pairs.Where(pr => pr.Item2 != def)) { row.Add((ushort)s); row.Add((ushort)t); }
            row[0] = (ushort)((row.Count - 2) / 2);
            gotoOffsets[n] = Offset(gotoElems, row, null);
        }

        result.ActionTableElements = actionElems.ToArray();
        result.ActionTableRowOffsets = actionOffsets;
        result.Gotos = gotoElems.ToArray();
        result.SparseGotoTableRowOffsets = gotoOffsets;
        result.StateToProdIdxsTableElements = stateProdElems.ToArray();
        result.StateToProdIdxsTableRowOffsets = stateProdOffsets;
        result.ReductionSymbolCounts = rhsOf.Select(r => (ushort)r.Length).ToArray();
        result.ProductionToNonTerminalTable = lhsOf.Select(n => (ushort)n).ToArray();
        result.ImmediateActions = immediate;
        return result;
    }

    private sealed class KernelComparer : IEqualityComparer<int[]>
    {
        public bool Equals(int[] a, int[] b) => a.AsSpan().SequenceEqual(b);

        public int GetHashCode(int[] a)
        {
            var h = new HashCode();
            foreach (int i in a) h.Add(i);
            return h.ToHashCode();
        }
    }

    private static void SkipType(GrammarText g)
    {
        int depth = 0;
        do
        {
            if (g.AtEnd) throw g.Error("unterminated <type>");
            if (g.At("->")) { g.P += 2; continue; }
            if (g.Cur == '<') depth++;
            else if (g.Cur == '>') depth--;
            g.P++;
        } while (depth > 0);
    }

    private static ushort Offset(List<ushort> elems, List<ushort> row, Dictionary<string, int> cache)
    {
        string key = cache == null ? null : string.Join(",", row);
        if (key != null && cache.TryGetValue(key, out int off)) return (ushort)off;
        off = elems.Count;
        if (off > 0xFFFF) throw new InvalidOperationException("parser table too large for ushort offsets");
        elems.AddRange(row);
        if (key != null) cache[key] = off;
        return (ushort)off;
    }

    private static bool Set(ulong[] b, int i)
    {
        ulong m = 1UL << (i & 63), old = b[i >> 6];
        b[i >> 6] = old | m;
        return (old & m) == 0;
    }

    private static IEnumerable<int> Bits(ulong[] b)
    {
        for (int w = 0; w < b.Length; w++)
            for (ulong v = b[w]; v != 0; v &= v - 1)
                yield return w * 64 + System.Numerics.BitOperations.TrailingZeroCount(v);
    }

    private static bool Or(ulong[] into, ulong[] from)
    {
        bool changed = false;
        for (int i = 0; i < into.Length; i++)
        {
            ulong v = into[i] | from[i];
            if (v != into[i]) { into[i] = v; changed = true; }
        }
        return changed;
    }
}
