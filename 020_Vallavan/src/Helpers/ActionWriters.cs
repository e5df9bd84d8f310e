/*
 * Wraps a C# Action<string> as an F# string-to-unit function: Invoke passes each line to the
 * action and returns null, which is how F# represents unit.
 */
using System;
using Microsoft.FSharp.Core;

namespace Helpers;

internal static class ActionWriters {
  internal sealed class ActionLineWriter : FSharpFunc<string, Unit> {
    public Action<string> writeLine;

    internal ActionLineWriter(Action<string> writeLine) {
      this.writeLine = writeLine;
    }

    public override Unit Invoke(string line) {
      writeLine(line);
      return null;
    }
  }
}
