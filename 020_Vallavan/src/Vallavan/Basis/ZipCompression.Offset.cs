using System.IO;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis {

public static partial class ZipCompression {
  /// <summary>
  /// True while the stream position has not passed maxOffset; always true without a limit.
  /// </summary>
  internal static bool IsWithinMaxOffset(Stream stream, FSharpOption<long> maxOffset, Unit _) =>
    maxOffset == null || stream.Position <= maxOffset.Value;
}
}
