/*
 * Redirects Console.Out, Console.Error or both to a line function and returns a handle that undoes
 * it. Each redirect keeps the function in a mutable ref cell shared by the installed writer and
 * the returned restorer, so disposal can swap in a do-nothing function and reinstall the writer
 * captured beforehand. The qualified writers can send a stream label before each line, and they
 * discard any exception thrown by the target. Redirections stacked on top of each other must be
 * disposed innermost first.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ConsoleExtensions {
  public static IDisposable RedirectOutCore(FSharpFunc<string, Unit> writeLine, [OptionalArgument] FSharpOption<bool> qualified) {
    // The ref cell is the single point of indirection: the writer reads writeLine.Value on every
    // call, so replacing Value later changes where all further lines go without touching Console.
    var write = new FSharpRef<FSharpFunc<string, Unit>>(writeLine);
    var writer = new LineWriter(new QualifiedOutWriter(qualified, write));
    // The current writer is captured before it is replaced, so it may be an earlier redirection
    // rather than the process's own stream.
    var original = Console.Out;
    Console.SetOut(writer);
    // The restorer holds the same ref cell as the writer, which is what lets disposal reach it;
    // disposal silences this writer and points Console.Out back at the original.
    return new OutRestorer(write, original);
  }

  public static IDisposable RedirectErrorCore(FSharpFunc<string, Unit> writeLine, [OptionalArgument] FSharpOption<bool> qualified) {
    var write = new FSharpRef<FSharpFunc<string, Unit>>(writeLine);
    var writer = new LineWriter(new QualifiedErrorWriter(qualified, write));
    var original = Console.Error;
    Console.SetError(writer);
    return new ErrorRestorer(write, original);
  }

  public static IDisposable RedirectBothCore(FSharpFunc<string, Unit> writeLine, [OptionalArgument] FSharpOption<bool> qualified) {
    // Each side gets its own ref cell and restorer even though both start with the same function,
    // so the target receives lines from both streams, and disposing one side leaves the other
    // active.
    IDisposable d1 = RedirectOutCore(writeLine, qualified);
    IDisposable d2 = RedirectErrorCore(writeLine, qualified);
    return new CompositeDisposable(d1, d2);
  }

  internal sealed class QualifiedOutWriter : FSharpFunc<string, Unit> {
    public FSharpOption<bool> qualified;
    public FSharpRef<FSharpFunc<string, Unit>> writeLine;

    internal QualifiedOutWriter(FSharpOption<bool> qualified, FSharpRef<FSharpFunc<string, Unit>> writeLine) {
      this.qualified = qualified;
      this.writeLine = writeLine;
    }

    public override Unit Invoke(string line) {
      // Any exception from the target, including one thrown while sending the label, is caught and
      // dropped, so it never reaches the code that wrote to Console.Out.
      try {
        // A null option is F#'s None, so an omitted argument means no label. With Some(true), a
        // line "hi" reaches the target as two calls: first "[Console.Out]: ", then "hi".
        if (qualified != null && qualified.Value)
          writeLine.Value.Invoke("[Console.Out]: ");
        writeLine.Value.Invoke(line);
      } catch (Exception) {
      }
      return null;
    }
  }

  internal sealed class NoOpWriter : FSharpFunc<string, Unit> {
    /// <summary>
    /// One shared instance is enough because it keeps no state; every call just returns unit.
    /// </summary>
    internal static readonly NoOpWriter Instance = new NoOpWriter();

    public override Unit Invoke(string line) {
      return null;
    }
  }

  internal sealed partial class OutRestorer : IDisposable {
    public FSharpRef<FSharpFunc<string, Unit>> writeLine;
    public System.IO.TextWriter original;

    internal OutRestorer(FSharpRef<FSharpFunc<string, Unit>> writeLine, System.IO.TextWriter original) {
      this.writeLine = writeLine;
      this.original = original;
    }

    void IDisposable.Dispose() {
      // After disposal every later line on the redirecting writer is dropped; the console writes
      // to its original output again.
      writeLine.Value = NoOpWriter.Instance;
      // This restores the writer captured at redirect time, so the order matters. With original O,
      // redirect A and then B: disposing A first sets Out to O, and disposing B afterwards sets
      // Out to A, which by then drops every line.
      Console.SetOut(original);
    }
  }

  internal sealed class QualifiedErrorWriter : FSharpFunc<string, Unit> {
    public FSharpOption<bool> qualified;
    public FSharpRef<FSharpFunc<string, Unit>> writeLine;

    internal QualifiedErrorWriter(FSharpOption<bool> qualified, FSharpRef<FSharpFunc<string, Unit>> writeLine) {
      this.qualified = qualified;
      this.writeLine = writeLine;
    }

    public override Unit Invoke(string line) {
      try {
        // Works the same way as the Out writer, except that the label is "[Console.Error]: ".
        if (qualified != null && qualified.Value)
          writeLine.Value.Invoke("[Console.Error]: ");
        writeLine.Value.Invoke(line);
      } catch (Exception) {
      }
      return null;
    }
  }

  internal sealed class NoOpErrorWriter : FSharpFunc<string, Unit> {
    internal static readonly NoOpErrorWriter Instance = new NoOpErrorWriter();

    public override Unit Invoke(string line) {
      return null;
    }
  }

  internal sealed partial class ErrorRestorer : IDisposable {
    public FSharpRef<FSharpFunc<string, Unit>> writeLine;
    public System.IO.TextWriter original;

    internal ErrorRestorer(FSharpRef<FSharpFunc<string, Unit>> writeLine, System.IO.TextWriter original) {
      this.writeLine = writeLine;
      this.original = original;
    }

    void IDisposable.Dispose() {
      // After disposal every later line on the redirecting writer is dropped; the console writes
      // to its original error stream again.
      writeLine.Value = NoOpErrorWriter.Instance;
      // The same ordering rule applies here as for Console.Out: each restorer reinstalls whichever
      // error writer was current when its own redirect was made.
      Console.SetError(original);
    }
  }

  internal sealed partial class CompositeDisposable : IDisposable {
    public IDisposable First;
    public IDisposable Second;

    internal CompositeDisposable(IDisposable first, IDisposable second) {
      First = first;
      Second = second;
    }

    // The error stream is restored first, the reverse of the order the redirections were made.
    void IDisposable.Dispose() {
      // Each restorer swaps its own ref cell and its own stream, so the two calls don't affect
      // each other.
      Second.Dispose();
      First.Dispose();
    }
  }
}
