using System;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax {
/// <summary>
/// A parsed object filter ready to test many objects: the regex of each name pattern is built once
/// and kept for the evaluator's lifetime.
/// </summary>
[Serializable]
public sealed class ObjectFilterEvaluator {
  readonly ObjectFilter filter;
  readonly ConcurrentDictionary<string, Regex> regexes = new ConcurrentDictionary<string, Regex>(StringComparer.Ordinal);
  readonly FSharpOption<FSharpFunc<string, Regex>> regexOf;

  public ObjectFilterEvaluator(ObjectFilter filter) {
    this.filter = filter ?? ObjectFilter.NewAny;
    regexOf = FSharpOption<FSharpFunc<string, Regex>>.Some(FuncConvert.FromFunc<string, Regex>(p => regexes.GetOrAdd(p, this.filter.CreateRegex)));
  }

  public ObjectFilter Filter => filter;

  /// Whether the object with this id and name passes the filter.
  public bool Accept(int id, string name) => filter.Accept(id, name, regexOf);
}
}
