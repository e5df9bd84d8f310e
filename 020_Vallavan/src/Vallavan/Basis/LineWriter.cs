namespace Vallavan.Basis;

using System;
using System.IO;
using Microsoft.FSharp.Core;

/// <summary>
/// An <see cref="T:System.IO.TextWriter" /> implementation which exposes a continuation, enabling additional processing
/// of the writer content. Contrast this with <see cref="T:System.IO.StringWriter" />, which exposes its stateful
/// <see cref="T:System.Text.StringBuilder" /> content in a manner that does not lend itself to piecemeal processing in an efficient
/// manner.
/// </summary>
/// <param name="writeLine">A function which handles the content when a newline is reached.</param>
[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
[global::Microsoft.FSharp.Core.SealedAttribute()]
public sealed partial class LineWriter : System.IO.TextWriter {
  /// <summary>
  /// Called with each completed line of text; the partial builder holds only the text not yet ended
  /// by a newline.
  /// </summary>
  internal global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit> writeLine;
  internal global::System.Text.StringBuilder builder;

  /// <summary>
  /// Wraps the delegate in ActionLineWriter, so callers outside F# can pass a plain Action instead
  /// of an F# function.
  /// </summary>
  public static LineWriter New(global::System.Action<string> writeLine) {
    return new LineWriter(new Helpers.ActionWriters.ActionLineWriter(writeLine));
  }
}
