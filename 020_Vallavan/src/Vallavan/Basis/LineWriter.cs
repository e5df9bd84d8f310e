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
  public LineWriter(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit> writeLine) {
    this.writeLine = writeLine;
    this.builder = new global::System.Text.StringBuilder();
  }

  public override global::System.Text.Encoding Encoding => global::System.Text.Encoding.UTF8;

  /// <summary>
  /// A '\n' ends the line (a '\r' before it is dropped) and hands it to writeLine.
  /// </summary>
  public override void Write(char value) {
    if (value == '\n') {
      var length = builder.Length;
      if (length > 0 && builder[length - 1] == '\r')
        length--;
      var line = builder.ToString(0, length);
      builder.Clear();
      writeLine.Invoke(line);
    } else {
      builder.Append(value);
    }
  }

  /// <summary>
  /// Hands over any unfinished line, so nothing written is lost.
  /// </summary>
  public override void Flush() {
    if (builder.Length > 0) {
      var line = builder.ToString();
      builder.Clear();
      writeLine.Invoke(line);
    }
  }

  public static LineWriter New(global::System.Action<string> writeLine) {
    return new LineWriter(new Helpers.ActionWriters.ActionLineWriter(writeLine));
  }
}
