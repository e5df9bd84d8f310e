using System.IO;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis {

public static partial class ZipCompression {
  /// <summary>
  /// True while the stream position has not passed maxOffset; always true without a limit.
  /// </summary>
  /// <summary>
  /// The part of the stream from the first zip header on, or None when no header is found within maxOffset.
  /// The stream is left at the header; disposing the part disposes the stream.
  /// </summary>
  public static FSharpOption<Stream> TryFindZipSubstream(Stream stream, FSharpOption<long> maxOffset)
  {
    var position = FindZipPosition(stream, maxOffset);
    if (position == null)
      return null;
    stream.Position = position.Value;
    return FSharpOption<Stream>.Some(new Substream(stream, position.Value, stream.Length - position.Value));
  }

  internal static bool IsWithinMaxOffset(Stream stream, FSharpOption<long> maxOffset, Unit _) =>
    maxOffset == null || stream.Position <= maxOffset.Value;
}
}
