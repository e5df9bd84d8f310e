using System;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax {
/// <summary>
/// A C/AL-style object filter over id and name: "50000..50099|Cust*", "&lt;&gt;18", "1..99&amp;&lt;&gt;5".
/// Numbers and number ranges filter the id; anything else is a name pattern with * and ? wildcards.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ObjectFilter {
  internal readonly int _tag;
  internal ObjectFilter(int tag) { _tag = tag; }
  public int Tag => _tag;
  public bool IsAny => _tag == 0;
  public bool IsIdRange => _tag == 1;
  public bool IsValue => _tag == 2;
  public bool IsNot => _tag == 3;
  public bool IsAnd => _tag == 4;
  public bool IsObjectFilterPipe => _tag == 5;

  /// Case 0: the empty filter, accepts everything.
  public sealed class Any : ObjectFilter { internal Any() : base(0) { } }
  /// Case 1: an id range, both ends inclusive.
  public sealed class IdRange : ObjectFilter {
    public readonly (int, int) Item;
    internal IdRange((int, int) item) : base(1) { Item = item; }
  }
  /// Case 2: a name pattern.
  public sealed class Value : ObjectFilter {
    public readonly string Item;
    internal Value(string item) : base(2) { Item = item; }
  }
  /// Case 3: negation ("&lt;&gt;").
  public sealed class Not : ObjectFilter {
    public readonly ObjectFilter Item;
    internal Not(ObjectFilter item) : base(3) { Item = item; }
  }
  /// Case 4: all arms must accept ("&amp;").
  public sealed class And : ObjectFilter {
    public readonly FSharpList<ObjectFilter> Item;
    internal And(FSharpList<ObjectFilter> item) : base(4) { Item = item; }
  }
  /// Case 5: any arm accepts ("|").
  public sealed class ObjectFilterPipe : ObjectFilter {
    public readonly FSharpList<ObjectFilter> Item;
    internal ObjectFilterPipe(FSharpList<ObjectFilter> item) : base(5) { Item = item; }
  }

  public static ObjectFilter NewAny => new Any();
  public static ObjectFilter NewIdRange((int, int) item) => new IdRange(item);
  public static ObjectFilter NewValue(string item) => new Value(item);
  public static ObjectFilter NewNot(ObjectFilter item) => new Not(item);
  public static ObjectFilter NewAnd(FSharpList<ObjectFilter> item) => new And(item);
  public static ObjectFilter NewObjectFilterPipe(FSharpList<ObjectFilter> item) => new ObjectFilterPipe(item);

  /// The regex of one name pattern: anchored, * and ? as wildcards, case-insensitive (a leading @ is allowed).
  public Regex CreateRegex(string pattern) {
    string p = pattern.StartsWith('@') ? pattern.Substring(1) : pattern;
    string body = Regex.Escape(p).Replace(@"\*", ".*").Replace(@"\?", ".");
    return new Regex("^" + body + "$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
  }

  /// Whether an object (id, name) passes; regexOf, when given, supplies (cached) pattern regexes.
  public bool Accept(int id, string name, FSharpOption<FSharpFunc<string, Regex>> regexOf) {
    switch (_tag) {
      case 0: return true;
      case 1: { var (lo, hi) = ((IdRange)this).Item; return id >= lo && id <= hi; }
      case 2: {
        string pattern = ((Value)this).Item;
        Regex rx = FSharpOption<FSharpFunc<string, Regex>>.get_IsSome(regexOf) ? regexOf.Value.Invoke(pattern) : CreateRegex(pattern);
        return name != null && rx.IsMatch(name);
      }
      case 3: return !((Not)this).Item.Accept(id, name, regexOf);
      case 4: {
        foreach (ObjectFilter f in ((And)this).Item) { if (!f.Accept(id, name, regexOf)) return false; }
        return true;
      }
      default: {
        foreach (ObjectFilter f in ((ObjectFilterPipe)this).Item) { if (f.Accept(id, name, regexOf)) return true; }
        return false;
      }
    }
  }

  /// Parses a filter text: arms split on "|", each arm on "&amp;", then "&lt;&gt;" negation, ranges "a..b", "a..", "..b".
  public static ObjectFilter Parse(string text) {
    string t = (text ?? "").Trim();
    if (t.Length == 0) return NewAny;
    string[] arms = t.Split('|');
    if (arms.Length > 1) return NewObjectFilterPipe(ListModule.OfArray(Array.ConvertAll(arms, Parse)));
    string[] parts = t.Split('&');
    if (parts.Length > 1) return NewAnd(ListModule.OfArray(Array.ConvertAll(parts, Parse)));
    if (t.StartsWith("<>", StringComparison.Ordinal)) return NewNot(Parse(t.Substring(2)));
    int dots = t.IndexOf("..", StringComparison.Ordinal);
    if (dots >= 0) {
      string lo = t.Substring(0, dots).Trim(), hi = t.Substring(dots + 2).Trim();
      if ((lo.Length == 0 || int.TryParse(lo, out _)) && (hi.Length == 0 || int.TryParse(hi, out _)))
        return NewIdRange((lo.Length == 0 ? int.MinValue : int.Parse(lo), hi.Length == 0 ? int.MaxValue : int.Parse(hi)));
    }
    if (int.TryParse(t, out int n)) return NewIdRange((n, n));
    return NewValue(t.Trim('\'', '"'));
  }

  /// A canonical text of the filter, for structural equality and hashing.
  internal string Key => _tag switch {
    0 => "*",
    1 => ((IdRange)this).Item.Item1 + ".." + ((IdRange)this).Item.Item2,
    2 => "'" + ((Value)this).Item + "'",
    3 => "<>(" + ((Not)this).Item.Key + ")",
    4 => "&(" + string.Join(",", System.Linq.Enumerable.Select(((And)this).Item, f => f.Key)) + ")",
    _ => "|(" + string.Join(",", System.Linq.Enumerable.Select(((ObjectFilterPipe)this).Item, f => f.Key)) + ")",
  };

  public bool Equals(ObjectFilter other, System.Collections.IEqualityComparer comp) => other is not null && Key == other.Key;
  public int GetHashCode(System.Collections.IEqualityComparer comp) => Key.GetHashCode();
  public override bool Equals(object obj) => obj is ObjectFilter other && Key == other.Key;
  public override int GetHashCode() => Key.GetHashCode();
  public override string ToString() => "ObjectFilter " + Key;
}
}
