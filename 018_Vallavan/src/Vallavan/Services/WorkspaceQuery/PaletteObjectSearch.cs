/*
 * Ranks palette objects against a parsed query. search walks either every object or a list of
 * candidate indices, skips objects that fail the caller's accept predicate, and scores the rest
 * with rankScore. A fuzzy query instead gets a preliminary term score, and its hits are then
 * pruned against a score floor and rescored. The hits are sorted by HitOrderComparer and cut to
 * the limit, and the count of every passing object is returned with them. run and runCounted are
 * thin wrappers that search the whole array.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Services.WorkspaceQuery;


namespace Vallavan.Services.WorkspaceQuery {
/// <summary>The query compiled against the palette's objects: fuzzy for a free query, select for a
/// typed one, sorted and truncated to the requested limit.</summary>
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class PaletteObjectSearch {
  [global::Microsoft.FSharp.Core.LiteralAttribute()]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal const int TypeMatchBonus = 1000;
  [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
  public static FSharpValueOption<int> rankScore(ParsedQuery query, PaletteObject item) {
    switch (query.Tag) {
      case 0: {
          // search stops tag 0 before any scoring, so this case is reached through a nested part.
          // As the rest of an OfType query, for example, a type match then scores exactly 1000.
          return FSharpValueOption<int>.NewValueSome(0);
      }
      case 1: {
          ParsedQuery.Fuzzy fx = (ParsedQuery.Fuzzy)query;
          return Vallavan.Basis.FuzzyScore.score(fx._query, item.objectName);
      }
      case 5: {
          ParsedQuery.Contains cx = (ParsedQuery.Contains)query;
          return ParsedQueryModule.containsScore(cx._text, item.objectName);
      }
      case 2: {
          ParsedQuery.IdName ix = (ParsedQuery.IdName)query;
          ObjectFilter f = ix._filter;
          // A filter query only passes or fails. The object's id and name go through
          // ObjectFilterMatch, and an object with no id is judged on its name alone.
          if (ObjectFilterMatch.acceptsObject(f, item.objectId, item.objectName)) {
            return FSharpValueOption<int>.NewValueSome(0);
          } else {
            return FSharpValueOption<int>.ValueNone;
          }
      }
      case 3: {
          ParsedQuery.OfType ox = (ParsedQuery.OfType)query;
          ParsedQuery whole = ox._whole;
          ParsedQuery rest = ox._rest;
          ObjectType t = ox._objectType;
          FSharpValueOption<int> typeScore;
          // Two scores are formed. The type-and-rest score exists only when the kind equals the
          // query type and the rest part matches; the whole score comes from the full query.
          if (item.objectKind == t) {
            FSharpValueOption<int> restScore = rankScore(rest, item);
            if (restScore.Tag == 1) {
              typeScore = FSharpValueOption<int>.NewValueSome(restScore.Item + TypeMatchBonus);
            } else {
              typeScore = FSharpValueOption<int>.ValueNone;
            }
          } else {
            typeScore = FSharpValueOption<int>.ValueNone;
          }
          FSharpValueOption<int> wholeScore = rankScore(whole, item);
          // Takes the larger of the scores that exist, and ValueNone only when neither exists.
          // Example: the kind matches, rest scores 40 and whole scores 70, giving max(1040, 70) =
          // 1040; if the kind differs and whole scores 70, the result is 70.
          if (typeScore.Tag == 0) {
            if (wholeScore.Tag == 0) {
              return FSharpValueOption<int>.ValueNone;
            } else {
              return FSharpValueOption<int>.NewValueSome(wholeScore.Item);
            }
          } else {
            if (wholeScore.Tag == 0) {
              return FSharpValueOption<int>.NewValueSome(typeScore.Item);
            } else {
              int z = wholeScore.Item;
              int q = typeScore.Item;
              return FSharpValueOption<int>.NewValueSome(global::Microsoft.FSharp.Core.Operators.Max<int>(q, z));
            }
          }
      }
      default: {
          ParsedQuery.Exact ex = (ParsedQuery.Exact)query;
          ObjectType t = ex._objectType;
          FSharpOption<string> n = ex._name;
          FSharpOption<int> i = ex._id;
          // For an exact match the kind must equal the query type, the id must be equal when one
          // is given, and the name must be equal ignoring case when one is given. A part left as
          // None is not tested.
          if (item.objectKind == t) {
            bool idMatches;
            if (i == null) {
              idMatches = true;
            } else {
              int q = i.Value;
              // When an id is required, an object whose objectId is None never matches, because
              // None differs from Some.
              idMatches = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<int>>(item.objectId, FSharpOption<int>.Some(q));
            }
            if (idMatches) {
              bool nameMatches;
              if (n == null) {
                nameMatches = true;
              } else {
                string expected = n.Value;
                nameMatches = item.objectName.Equals(expected, global::System.StringComparison.OrdinalIgnoreCase);
              }
              if (nameMatches) {
                return FSharpValueOption<int>.NewValueSome(0);
              }
            }
          }
          return FSharpValueOption<int>.ValueNone;
      }
    }
  }
  /// <summary>Scores the candidates (or the whole store when candidates is ValueNone) that pass
  /// accept; collect records the index of every qualifying object. A fuzzy query is cut below the
  /// limit's score floor and rescored before the final sort.</summary>
  [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1, 1, 1, 1, 1 })]
  internal static global::System.ValueTuple<FSharpList<PaletteObjectHit>, int, int[]> search(PaletteObject[] objects, FSharpValueOption<int[]> candidates, bool collect, FSharpFunc<PaletteObject, bool> accept, ParsedQuery query, int limit, global::System.Threading.CancellationToken ct) {
    // A tag 0 query returns no hits, a count of 0 and an empty index array without looking at any
    // object.
    if (query.Tag == 0) {
      return new global::System.ValueTuple<FSharpList<PaletteObjectHit>, int, int[]>(FSharpList<PaletteObjectHit>.Empty, 0, global::System.Array.Empty<int>());
    }
    List<PaletteObjectHit> passed = new List<PaletteObjectHit>();
    List<int> matched = new List<int>();
    FSharpValueOption<FuzzyQuery> fuzzy = (query.Tag == 1 ? FSharpValueOption<FuzzyQuery>.NewValueSome(((ParsedQuery.Fuzzy)query)._query) : FSharpValueOption<FuzzyQuery>.ValueNone);
    int length;
    // With ValueNone every object is scanned. Otherwise only the listed indices are scanned, and
    // each one must be a valid position in objects.
    if (candidates.Tag == 0) {
      length = objects.Length;
    } else {
      length = candidates.Item.Length;
    }
    for (int k = 0; k < length; k = k + 1) {
      // Cancellation is polled on iterations 0, 1024, 2048 and so on, so a token that is already
      // cancelled stops the scan before the first object.
      if (k % 1024 == 0) {
        ct.ThrowIfCancellationRequested();
      }
      int i;
      if (candidates.Tag == 0) {
        i = k;
      } else {
        i = candidates.Item[k];
      }
      PaletteObject item = objects[i];
      FSharpValueOption<int> score;
      if (accept.Invoke(item)) {
        if (fuzzy.Tag == 0) {
          score = rankScore(query, item);
        } else {
          // A fuzzy query gets a preliminary termScore here. The full score is computed later, and
          // only for the hits that survive the floor.
          score = Vallavan.Basis.FuzzyScore.termScore(fuzzy.Item, item.objectName);
        }
      } else {
        score = FSharpValueOption<int>.ValueNone;
      }
      if (score.Tag == 1) {
        int z = score.Item;
        if (collect) {
          // This records the position in objects, not the loop counter, so with candidates the
          // array holds the candidate values.
          matched.Add(i);
        }
        passed.Add(new PaletteObjectHit(item, z));
      }
    }
    IEnumerable<PaletteObjectHit> post;
    if (fuzzy.Tag == 1) {
      FuzzyQuery fu = fuzzy.Item;
      int headroom = Vallavan.Basis.FuzzyScore.headroom(fu);
      int floor;
      // No floor applies when the limit is 0 or below, or when no more hits passed than the limit.
      // Otherwise the floor is the limit-th highest preliminary score: with limit 2 and scores 50,
      // 30 and 20, the descending order is 50, 30, 20 and the floor is 30.
      if ((!(limit > 0)) || passed.Count <= limit) {
        floor = int.MinValue;
      } else {
        int z = limit - 1;
        IEnumerable<int> source = Microsoft.FSharp.Collections.SeqModule.Map<PaletteObjectHit, int>(PaletteObjectSearch.ScoreProjection.Instance, passed);
        floor = Microsoft.FSharp.Collections.SeqModule.Item<int>(z, Microsoft.FSharp.Collections.SeqModule.SortWith<int>(PaletteObjectSearch.DescendingIntComparer.Instance, source));
      }
      // A hit survives when its preliminary score plus headroom reaches the floor. With headroom 5
      // and floor 30, a hit at 20 reaches only 25 and is dropped, while one at 26 stays. The
      // survivors are then rescored.
      post = Microsoft.FSharp.Collections.SeqModule.Map<PaletteObjectHit, PaletteObjectHit>(new PaletteObjectSearch.FuzzyHitRescorer(fu), Microsoft.FSharp.Collections.SeqModule.Filter<PaletteObjectHit>(new PaletteObjectSearch.HeadroomFloorFilter(headroom, floor), passed));
    } else {
      post = passed;
    }
    IEnumerable<PaletteObjectHit> ordered = post;
    // The count is passed.Count, taken before the floor pruning and the truncation, so it can
    // exceed the number of hits. A limit of 0 or below leaves the list empty but keeps the count.
    return new global::System.ValueTuple<FSharpList<PaletteObjectHit>, int, int[]>(Microsoft.FSharp.Collections.SeqModule.ToList<PaletteObjectHit>(Microsoft.FSharp.Collections.SeqModule.Truncate<PaletteObjectHit>(limit, Microsoft.FSharp.Collections.SeqModule.SortWith<PaletteObjectHit>(PaletteObjectSearch.HitOrderComparer.Instance, ordered))), passed.Count, matched.ToArray());
  }
  /// <summary>The ranked hits together with the count of all objects that passed.</summary>
  [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1, 1, 1 })]
  public static global::System.ValueTuple<FSharpList<PaletteObjectHit>, int> runCounted(PaletteObject[] objects, FSharpFunc<PaletteObject, bool> accept, ParsedQuery query, int limit, global::System.Threading.CancellationToken ct) {
    // Searches the whole array with collection off, so the index array comes back empty and is
    // dropped.
    global::System.ValueTuple<FSharpList<PaletteObjectHit>, int, int[]> result = search(objects, FSharpValueOption<int[]>.ValueNone, false, accept, query, limit, ct);
    return new global::System.ValueTuple<FSharpList<PaletteObjectHit>, int>(result.Item1, result.Item2);
  }
  [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1, 1, 1 })]
  public static FSharpList<PaletteObjectHit> run(PaletteObject[] objects, FSharpFunc<PaletteObject, bool> accept, ParsedQuery query, int limit, global::System.Threading.CancellationToken ct) {
    global::System.ValueTuple<FSharpList<PaletteObjectHit>, int> result = runCounted(objects, accept, query, limit, ct);
    return result.Item1;
  }
  [global::System.Serializable()]
  internal sealed class ScoreProjection : FSharpFunc<PaletteObjectHit, int> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal ScoreProjection() : base() {
    }
    public override int Invoke(PaletteObjectHit hit) {
      return hit.hitScore;
    }
    internal static readonly PaletteObjectSearch.ScoreProjection Instance = new PaletteObjectSearch.ScoreProjection();
  }
  [global::System.Serializable()]
  internal sealed class DescendingIntComparer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, int, int> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal DescendingIntComparer() : base() {
    }
    public override int Invoke(int a, int b) {
      return global::Microsoft.FSharp.Core.Operators.Compare<int>(b, a);
    }
    internal static readonly PaletteObjectSearch.DescendingIntComparer Instance = new PaletteObjectSearch.DescendingIntComparer();
  }
  [global::System.Serializable()]
  internal sealed class FuzzyHitRescorer : FSharpFunc<PaletteObjectHit, PaletteObjectHit> {
    public FuzzyQuery fuzzy;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal FuzzyHitRescorer(FuzzyQuery fuzzy) : base() {
      this.fuzzy = fuzzy;
    }
    public override PaletteObjectHit Invoke(PaletteObjectHit hit) {
      // Keeps the object and replaces its score with FuzzyScore.scoreFrom, which takes the
      // preliminary score as an input.
      return new PaletteObjectHit(hit.hitObject, Vallavan.Basis.FuzzyScore.scoreFrom(fuzzy, hit.hitObject.objectName, hit.hitScore));
    }
  }
  [global::System.Serializable()]
  internal sealed class HeadroomFloorFilter : FSharpFunc<PaletteObjectHit, bool> {
    public int headroom;
    public int floor;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal HeadroomFloorFilter(int headroom, int floor) : base() {
      this.headroom = headroom;
      this.floor = floor;
    }
    public override bool Invoke(PaletteObjectHit hit) {
      return hit.hitScore + headroom >= floor;
    }
  }
  [global::System.Serializable()]
  internal sealed class HitOrderComparer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<PaletteObjectHit, PaletteObjectHit, int> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal HitOrderComparer() : base() {
    }
    public override int Invoke(PaletteObjectHit a, PaletteObjectHit b) {
      // Hits sort by score, highest first, then by shorter name, then by object kind, then by id
      // ascending with a missing id counted as 0. Example: two hits that both score 80, named
      // "Item" and "Items", put "Item" first. With equal names and kinds, ids None and 5 put None
      // first, since it counts as 0.
      int c = global::Microsoft.FSharp.Core.Operators.Compare<int>(b.hitScore, a.hitScore);
      if (c < 0 || c > 0) {
        return c;
      }
      int c1 = global::Microsoft.FSharp.Core.Operators.Compare<int>(a.hitObject.objectName.Length, b.hitObject.objectName.Length);
      if (c1 < 0 || c1 > 0) {
        return c1;
      }
      int c2 = global::Microsoft.FSharp.Core.Operators.Compare<ObjectType>(a.hitObject.objectKind, b.hitObject.objectKind);
      if (c2 < 0 || c2 > 0) {
        return c2;
      }
      FSharpOption<int> idOptionA = a.hitObject.objectId;
      int idA;
      if (idOptionA != null) {
        idA = idOptionA.Value;
      } else {
        idA = 0;
      }
      FSharpOption<int> idOptionB = b.hitObject.objectId;
      int idB;
      if (idOptionB != null) {
        idB = idOptionB.Value;
      } else {
        idB = 0;
      }
      return global::Microsoft.FSharp.Core.Operators.Compare<int>(idA, idB);
    }
    internal static readonly PaletteObjectSearch.HitOrderComparer Instance = new PaletteObjectSearch.HitOrderComparer();
  }
}
}
