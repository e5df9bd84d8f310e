/*
 * Gives C# callers the F# console redirections with a plain Action<string> target, with no stream
 * label.
 */
using System;
using Microsoft.FSharp.Core;
using static Vallavan.Basis.ConsoleExtensions;

namespace Vallavan.Basis;

public static class ConsoleCSharp {
  // C# version of ConsoleExtensions.RedirectOutCore.
  public static IDisposable RedirectOutTo(Action<string> writeLine) {
    // Passing Some(false) turns the label off: the writer sends "[Console.Out]: " only when
    // qualified is Some(true), so each line reaches the action unchanged.
    return RedirectOutCore(
      writeLine: FuncConvert.FromAction<string>(line => writeLine(line)),
      qualified: FSharpOption<bool>.Some(false)
    );
  }

  // C# version of ConsoleExtensions.RedirectErrorCore.
  public static IDisposable RedirectErrorTo(Action<string> writeLine) {
    return RedirectErrorCore(
      writeLine: FuncConvert.FromAction<string>(line => writeLine(line)),
      qualified: FSharpOption<bool>.Some(false)
    );
  }

  // C# version of ConsoleExtensions.RedirectBothCore.
  public static IDisposable RedirectTo(Action<string> writeLine) {
    return RedirectBothCore(
      writeLine: FuncConvert.FromAction<string>(line => writeLine(line)),
      qualified: FSharpOption<bool>.Some(false)
    );
  }
}
