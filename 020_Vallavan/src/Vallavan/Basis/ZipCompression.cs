using Microsoft.FSharp.Core;
using System.IO;

namespace Vallavan.Basis {

[RequireQualifiedAccess]
public static partial class ZipCompression {
  public static FSharpOption<long> FindZipPosition(
    Stream stream,
    FSharpOption<long> maxOffset) {
    FSharpOption<long> position = null;

    // Streams of four bytes or fewer are not scanned, so the result is None.
    if (stream.Length > 4)
    {
      var initialPosition = stream.Position;//store original position
      stream.Position = 0; //seek at 0
      try {
        var buf = new byte[4];

        // The window starts zeroed and shifts one byte per read, so a match needs four real bytes
        // and the offset is the signature's first byte.
        while (stream.Position < stream.Length && position is null && IsWithinMaxOffset(stream, maxOffset, null)) {
          buf[0] = buf[1];
          buf[1] = buf[2];
          buf[2] = buf[3];

          //read one byte as int and cast to byte
          buf[3] = (byte)stream.ReadByte();

          //compare bytes to zip header bytes
          if (buf[0] is 0x50 && buf[1] is 0x4b &&
              buf[2] is 0x03 && buf[3] is 0x04) {
            // Position is already past the fourth byte, so subtracting 4 gives where the signature
            // begins.
            position = FSharpOption<long>.Some(stream.Position - 4);
            break;
          }
        }
      } finally { // restore stream's original position
        stream.Position = initialPosition;
      }
    }
    return position;
  }
}
}
