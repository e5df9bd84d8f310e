// Stand-in for the fslex tool: reads lexer rules in .fsl form and computes the Unicode DFA tables that
// FSharp.Text.Lexing.UnicodeTables interprets (row layout described in Lexing.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FSharp.Text.Lexing;

namespace FsLexYacc.Generator;

/// <summary>Generated lexer tables: Trans/Actions as UnicodeTables reads them; RuleStartStates[i] is the state
/// to pass to Interpret for the i-th rule (in text order); Interpret returns the clause number in that rule.</summary>
public sealed class LexTables
{
    public ushort[][] Trans;
    public ushort[] Actions;
    public string[] RuleNames;
    public int[] RuleStartStates;

    public UnicodeTables ToUnicodeTables() => UnicodeTables.Create(Trans, Actions);
}

public static class LexGenerator
{
    private const ushort None = UnicodeTables.None;

    /// <summary>A char class: (ranges or categories), optionally complemented.</summary>
    private sealed class CharSet
    {
        internal readonly List<(int Lo, int Hi)> Ranges = new List<(int, int)>();
        internal uint Categories;
        internal bool Negated;

        internal bool Contains(int lo, int category) =>
            Negated ^ (Ranges.Any(r => r.Lo <= lo && lo <= r.Hi) || (Categories & (1u << category)) != 0);
    }

    /// <summary>Regex node: Chars (Set), Eof, Eps, Seq/Alt (A, B), Star/Plus/Opt (A).</summary>
    private sealed class Re
    {
        internal string Kind;
        internal CharSet Set;
        internal Re A, B;
    }

    private static readonly string[] CategoryNames =
        Enum.GetValues<UnicodeCategory>().OrderBy(c => (int)c).Select(c => Abbrev(c)).ToArray();

    private static string Abbrev(UnicodeCategory c) => c switch
    {
        UnicodeCategory.UppercaseLetter => "Lu", UnicodeCategory.LowercaseLetter => "Ll", UnicodeCategory.TitlecaseLetter => "Lt",
        UnicodeCategory.ModifierLetter => "Lm", UnicodeCategory.OtherLetter => "Lo", UnicodeCategory.NonSpacingMark => "Mn",
        UnicodeCategory.SpacingCombiningMark => "Mc", UnicodeCategory.EnclosingMark => "Me", UnicodeCategory.DecimalDigitNumber => "Nd",
        UnicodeCategory.LetterNumber => "Nl", UnicodeCategory.OtherNumber => "No", UnicodeCategory.SpaceSeparator => "Zs",
        UnicodeCategory.LineSeparator => "Zl", UnicodeCategory.ParagraphSeparator => "Zp", UnicodeCategory.Control => "Cc",
        UnicodeCategory.Format => "Cf", UnicodeCategory.Surrogate => "Cs", UnicodeCategory.PrivateUse => "Co",
        UnicodeCategory.ConnectorPunctuation => "Pc", UnicodeCategory.DashPunctuation => "Pd", UnicodeCategory.OpenPunctuation => "Ps",
        UnicodeCategory.ClosePunctuation => "Pe", UnicodeCategory.InitialQuotePunctuation => "Pi", UnicodeCategory.FinalQuotePunctuation => "Pf",
        UnicodeCategory.OtherPunctuation => "Po", UnicodeCategory.MathSymbol => "Sm", UnicodeCategory.CurrencySymbol => "Sc",
        UnicodeCategory.ModifierSymbol => "Sk", UnicodeCategory.OtherSymbol => "So", _ => "Cn",
    };

    /// <summary>Builds the tables of every rule. By default rules are laid out last rule first, each rule's start
    /// state heading its block (as the project's lexers number them); ruleStartStates (one per rule, in text
    /// order) puts each start state at a given number instead.</summary>
    public static LexTables Generate(string fsl, params int[] ruleStartStates)
    {
        var g = new GrammarText(fsl);
        var lets = new Dictionary<string, Re>();
        var rules = new List<(string Name, List<Re> Clauses)>();
        while (true)
        {
            g.SkipSpace();
            if (g.AtEnd) break;
            // Header and trailer code blocks in braces are skipped and emit nothing here, whereas
            // fslex copies them into the generated lexer source.
            if (g.Cur == '{') { g.SkipBlock('{', '}'); continue; }
            if (!g.IsIdentStart) throw g.Error("let, rule or and expected");
            string kw = g.Ident();
            g.SkipSpace();
            string name = g.Ident();
            if (kw == "let")
            {
                Expect(g, '=');
                lets[name] = ParseAlt(g, lets);
            }
            else if (kw == "rule" || kw == "and")
            {
                // Rule arguments are skipped and have no effect on the tables, whereas fslex turns
                // them into parameters of the generated rule function.
                while (true) { g.SkipSpace(); if (g.Cur == '=') break; if (!g.IsIdentStart && g.Cur != '(') throw g.Error("'=' expected"); if (g.Cur == '(') g.SkipBlock('(', ')'); else g.Ident(); }
                g.P++;
                g.SkipSpace();
                string parse = g.Ident();
                if (parse != "parse") throw g.Error("only 'parse' rules are supported");
                var clauses = new List<Re>();
                while (true)
                {
                    g.SkipSpace();
                    if (g.Cur == '|') g.P++;
                    else if (clauses.Count > 0) break;
                    var re = ParseAlt(g, lets);
                    g.SkipSpace();
                    if (g.Cur != '{') throw g.Error("action expected");
                    // The action code is skipped, and only the clause number reaches the tables,
                    // whereas fslex emits each action into the generated lexer and runs it on a
                    // match.
                    g.SkipBlock('{', '}');
                    clauses.Add(re);
                }
                rules.Add((name, clauses));
            }
            else throw g.Error("let, rule or and expected, not " + kw);
        }
        if (ruleStartStates.Length != 0 && ruleStartStates.Length != rules.Count)
            throw new ArgumentException($"{rules.Count} rules but {ruleStartStates.Length} start states");

        // The alphabet: 128 ASCII chars, end of input, then (interval, category) for the non-ASCII chars, the
        // intervals being cut at every bound of every char class.
        var sets = new List<CharSet>();
        void Collect(Re r) { if (r == null) return; if (r.Set != null) sets.Add(r.Set); Collect(r.A); Collect(r.B); }
        foreach (var rule in rules) rule.Clauses.ForEach(Collect);
        var cuts = new SortedSet<int> { 128, 0x10000 };
        foreach (var r in sets.SelectMany(s => s.Ranges))
        {
            if (r.Lo > 128) cuts.Add(r.Lo);
            if (r.Hi + 1 > 128 && r.Hi < 0xFFFF) cuts.Add(r.Hi + 1);
        }
        var bounds = cuts.ToArray();
        int intervals = bounds.Length - 1, symbols = 129 + intervals * UnicodeTables.Categories;
        var member = new Dictionary<CharSet, bool[]>();
        foreach (var set in sets.Distinct())
        {
            var m = new bool[symbols];
            for (int c = 0; c < 128; c++) m[c] = set.Contains(c, (int)CharUnicodeInfo.GetUnicodeCategory((char)c));
            for (int i = 0; i < intervals; i++)
                for (int k = 0; k < UnicodeTables.Categories; k++)
                    m[129 + i * UnicodeTables.Categories + k] = set.Contains(bounds[i], k);
            member[set] = m;
        }

        // Thompson NFA: edges (symbol-set or eof, target) and epsilon moves; accept[state] = clause number.
        var eps = new List<List<int>>();
        var edges = new List<List<(bool[] On, int To)>>();
        var accept = new List<int>();
        int NewState() { eps.Add(new List<int>()); edges.Add(new List<(bool[], int)>()); accept.Add(-1); return eps.Count - 1; }
        var eofOnly = new bool[symbols];
        eofOnly[128] = true;
        (int, int) Build(Re r)
        {
            int s = NewState(), e;
            switch (r.Kind)
            {
            case "Chars": e = NewState(); edges[s].Add((member[r.Set], e)); break;
            case "Eof": e = NewState(); edges[s].Add((eofOnly, e)); break;
            case "Eps": e = NewState(); eps[s].Add(e); break;
            case "Seq": { var (a1, a2) = Build(r.A); var (b1, b2) = Build(r.B); eps[s].Add(a1); eps[a2].Add(b1); e = b2; break; }
            case "Alt": { var (a1, a2) = Build(r.A); var (b1, b2) = Build(r.B); e = NewState(); eps[s].Add(a1); eps[s].Add(b1); eps[a2].Add(e); eps[b2].Add(e); break; }
            default:
            {
                var (a1, a2) = Build(r.A);
                e = NewState();
                eps[s].Add(a1);
                eps[a2].Add(e);
                if (r.Kind != "Plus") eps[s].Add(e);
                if (r.Kind != "Opt") eps[a2].Add(a1);
                break;
            }
            }
            return (s, e);
        }
        SortedSet<int> Closure(IEnumerable<int> from)
        {
            var set = new SortedSet<int>(from);
            var stack = new Stack<int>(set);
            while (stack.Count > 0)
                foreach (int t in eps[stack.Pop()])
                    if (set.Add(t)) stack.Push(t);
            return set;
        }

        // Subset construction, one DFA per rule, states numbered locally in discovery order (start = 0).
        var dfas = new List<(List<ushort[]> Rows, List<ushort> Acts)>();
        foreach (var rule in rules)
        {
            int start = NewState();
            for (int ci = 0; ci < rule.Clauses.Count; ci++)
            {
                var (cs, ce) = Build(rule.Clauses[ci]);
                eps[start].Add(cs);
                accept[ce] = ci;
            }
            var index = new Dictionary<string, int>();
            var members = new List<int[]>();
            int Intern(SortedSet<int> set)
            {
                string key = string.Join(",", set);
                if (!index.TryGetValue(key, out int id)) { index[key] = id = members.Count; members.Add(set.ToArray()); }
                return id;
            }
            Intern(Closure(new[] { start }));
            var moves = new List<int[]>();
            var acts = new List<ushort>();
            for (int d = 0; d < members.Count; d++)
            {
                var targets = new SortedSet<int>[symbols];
                foreach (int n in members[d])
                    foreach (var (on, to) in edges[n])
                        for (int x = 0; x < symbols; x++)
                            if (on[x]) (targets[x] ??= new SortedSet<int>()).Add(to);
                var move = new int[symbols];
                for (int x = 0; x < symbols; x++)
                    move[x] = targets[x] == null ? -1 : Intern(Closure(targets[x]));
                moves.Add(move);
                var acc = members[d].Select(n => accept[n]).Where(a => a >= 0).DefaultIfEmpty(-1).Min();
                acts.Add(acc < 0 ? None : (ushort)acc);
            }
            dfas.Add((moves.Select(m => m.Select(t => (ushort)t).ToArray()).ToList(), acts));
        }

        // Global numbering of the states.
        var offsets = new int[rules.Count][];
        var taken = new HashSet<int>(ruleStartStates);
        int next = 0, total = 0;
        for (int r = rules.Count - 1; r >= 0; r--)
        {
            int count = dfas[r].Rows.Count;
            offsets[r] = new int[count];
            for (int d = 0; d < count; d++)
            {
                if (ruleStartStates.Length > 0 && d == 0) offsets[r][d] = ruleStartStates[r];
                else
                {
                    while (ruleStartStates.Length > 0 && taken.Contains(next)) next++;
                    offsets[r][d] = next++;
                }
                total = Math.Max(total, offsets[r][d] + 1);
            }
        }
        if (total >= None) throw new InvalidOperationException("too many lexer states");
        var trans = new ushort[total][];
        var actions = new ushort[total];
        int rowLength = 129 + intervals * UnicodeTables.IntervalWidth;
        for (int s = 0; s < total; s++)
        {
            trans[s] = Enumerable.Repeat(None, rowLength).ToArray();
            actions[s] = None;
        }
        for (int r = 0; r < rules.Count; r++)
            for (int d = 0; d < dfas[r].Rows.Count; d++)
            {
                var move = dfas[r].Rows[d];
                ushort Map(ushort t) => t == 0xFFFF ? None : (ushort)offsets[r][t];
                var row = trans[offsets[r][d]];
                for (int x = 0; x <= 128; x++) row[x] = Map(move[x]);
                for (int i = 0; i < intervals; i++)
                {
                    int at = 129 + i * UnicodeTables.IntervalWidth;
                    row[at] = (ushort)bounds[i];
                    row[at + 1] = (ushort)(bounds[i + 1] - 1);
                    for (int k = 0; k < UnicodeTables.Categories; k++)
                        row[at + 2 + k] = Map(move[129 + i * UnicodeTables.Categories + k]);
                }
                actions[offsets[r][d]] = dfas[r].Acts[d];
            }
        return new LexTables
        {
            Trans = trans,
            Actions = actions,
            RuleNames = rules.Select(r => r.Name).ToArray(),
            RuleStartStates = offsets.Select(o => o[0]).ToArray(),
        };
    }

    private static void Expect(GrammarText g, char c)
    {
        g.SkipSpace();
        if (g.Cur != c) throw g.Error($"'{c}' expected");
        g.P++;
    }

    // regexp := seq ('|' seq)* ; seq := postfix+ ; postfix := atom ('*' | '+' | '?')*
    private static Re ParseAlt(GrammarText g, Dictionary<string, Re> lets)
    {
        var r = ParseSeq(g, lets);
        while (true)
        {
            g.SkipSpace();
            int save = g.P;
            if (g.Cur != '|') return r;
            g.P++;
            var b = ParseSeq(g, lets);
            if (b == null) { g.P = save; return r; }
            r = new Re { Kind = "Alt", A = r, B = b };
        }
    }

    private static Re ParseSeq(GrammarText g, Dictionary<string, Re> lets)
    {
        Re r = null;
        while (true)
        {
            var a = ParseAtom(g, lets);
            if (a == null) return r;
            while (true)
            {
                g.SkipSpace();
                string kind = g.Cur == '*' ? "Star" : g.Cur == '+' ? "Plus" : g.Cur == '?' ? "Opt" : null;
                if (kind == null) break;
                g.P++;
                a = new Re { Kind = kind, A = a };
            }
            r = r == null ? a : new Re { Kind = "Seq", A = r, B = a };
        }
    }

    private static Re Chars(CharSet s) => new Re { Kind = "Chars", Set = s };

    private static Re ParseAtom(GrammarText g, Dictionary<string, Re> lets)
    {
        g.SkipSpace();
        char c = g.Cur;
        if (c == '\'') return Chars(Single(ReadChar(g)));
        if (c == '"')
        {
            string text = ReadString(g);
            return text.Length == 0 ? new Re { Kind = "Eps" }
                : text.Select(ch => Chars(Single(ch))).Aggregate((a, b) => new Re { Kind = "Seq", A = a, B = b });
        }
        if (c == '\\' && g.P + 2 < g.S.Length) { g.P++; return Chars(Category(g)); }
        if (c == '(')
        {
            g.P++;
            var r = ParseAlt(g, lets) ?? new Re { Kind = "Eps" };
            Expect(g, ')');
            return r;
        }
        if (c == '[') return Chars(ParseSet(g));
        if (c == '_' && !(g.P + 1 < g.S.Length && (char.IsLetterOrDigit(g.S[g.P + 1]) || g.S[g.P + 1] == '_'))) { g.P++; return Chars(new CharSet { Negated = true }); }
        if (g.IsIdentStart)
        {
            int save = g.P;
            string id = g.Ident();
            if (id == "eof") return new Re { Kind = "Eof" };
            if (lets.TryGetValue(id, out var r)) return r;
            if (id is "let" or "rule" or "and" or "parse") { g.P = save; return null; }
            throw g.Error("undefined pattern " + id);
        }
        return null;
    }

    private static CharSet Single(char c)
    {
        var s = new CharSet();
        s.Ranges.Add((c, c));
        return s;
    }

    private static CharSet Category(GrammarText g)
    {
        string name = g.S.Substring(g.P, 2);
        int k = Array.IndexOf(CategoryNames, name);
        if (k < 0) throw g.Error("unknown Unicode category \\" + name);
        g.P += 2;
        return new CharSet { Categories = 1u << k };
    }

    private static CharSet ParseSet(GrammarText g)
    {
        g.P++;
        var set = new CharSet();
        g.SkipSpace();
        if (g.Cur == '^') { set.Negated = true; g.P++; }
        while (true)
        {
            g.SkipSpace();
            if (g.Cur == ']') { g.P++; return set; }
            if (g.Cur == '"') { foreach (char ch in ReadString(g)) set.Ranges.Add((ch, ch)); continue; }
            if (g.Cur == '\\') { g.P++; set.Categories |= Category(g).Categories; continue; }
            if (g.Cur != '\'') throw g.Error("char, string or ']' expected in a char set");
            char lo = ReadChar(g), hi = lo;
            g.SkipSpace();
            if (g.Cur == '-') { g.P++; g.SkipSpace(); hi = ReadChar(g); }
            set.Ranges.Add((lo, hi));
        }
    }

    private static char ReadChar(GrammarText g)
    {
        int len = g.CharLiteralLength();
        if (g.Cur != '\'' || len == 0) throw g.Error("char literal expected");
        string text = g.Unescape(g.S.Substring(g.P + 1, len - 2));
        g.P += len;
        return text[0];
    }

    private static string ReadString(GrammarText g)
    {
        int b = ++g.P;
        while (g.P < g.S.Length && g.S[g.P] != '"') g.P += g.S[g.P] == '\\' ? 2 : 1;
        if (g.P >= g.S.Length) throw g.Error("unterminated string");
        return g.Unescape(g.S.Substring(b, g.P++ - b));
    }
}
