/*
 * F# predicate and mapping functions over text filters: one tests whether a filter accepts a fixed
 * candidate string, one is true for every character except '|', and one trims a string into a Like
 * filter.
 */
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Helpers;

internal static class FilterFunctions {
  internal sealed class CandidateMatcher : FSharpFunc<TextFilter, bool> {
    public string candidate;

    internal CandidateMatcher(string candidate) {
      this.candidate = candidate;
    }

    public override bool Invoke(TextFilter s) {
      return s.Accepts(candidate);
    }
  }

  internal sealed class NotPipeChar : FSharpFunc<char, bool> {
    internal static readonly NotPipeChar Instance = new NotPipeChar();

    public override bool Invoke(char ch) {
      return ch != '|';
    }
  }

  internal sealed class TrimToFilter : FSharpFunc<string, TextFilter> {
    internal static readonly TrimToFilter Instance = new TrimToFilter();

    public override TextFilter Invoke(string s) {
      // Only surrounding whitespace is removed, so " a|b " becomes a filter built from "a|b".
      return TextFilter.NewLike(s.Trim());
    }
  }
}
