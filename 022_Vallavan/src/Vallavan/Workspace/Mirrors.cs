/*
 * Keeps mirrors keyed by Guid and exposes them as a lazy sequence and as F# %A formatted text.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.NavAdapter;

namespace Vallavan.Workspace;

[Serializable]
public sealed class Mirrors
{
  internal Dictionary<Guid, Mirror> _Mirrors;

  /// <summary>
  /// Each value is looked up by its key only when enumerated, in the dictionary's key order.
  /// </summary>
  public IEnumerable<Mirror> Seq =>
    SeqModule.Map(FSharpFunc<Guid, Mirror>.FromConverter(id => _Mirrors[id]), _Mirrors.Keys);

  public override string ToString()
  {
    List<Mirror> l = [];
    foreach (var id in _Mirrors.Keys)
      l.Add(_Mirrors[id]);
    // %A prints the copied list in F#'s structured layout.
    return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<List<Mirror>, string>, Unit, string, string, List<Mirror>>("%A")).Invoke(l);
  }
}
