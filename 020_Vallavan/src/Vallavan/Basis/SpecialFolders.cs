using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Additional filesystem helpers that are not in the BCL.
/// </summary>
[RequireQualifiedAccess]
public static class SpecialFolders {
  /// <summary>
  /// Returns None both when the folder does not exist on this platform and when the lookup yields
  /// only whitespace, so callers test one case.
  /// </summary>
  public static FSharpOption<string> tryGetFolderPath(Environment.SpecialFolder folder) {
    var path = Environment.GetFolderPath(folder);
    if (string.IsNullOrWhiteSpace(path))
      return null;
    return FSharpOption<string>.Some(path);
  }

}
