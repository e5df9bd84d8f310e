/*
 * Adapts plain .NET operations into F# function objects so F# code can call them: curried
 * string-to-string functions rewrapped per argument, adding and removing AppDomain.DomainUnload
 * handlers, turning a two-argument curried F# callback into an EventHandler, flushing Serilog, and
 * reading a file's last write time. InMemoryLogLines separately renders the events held by
 * Serilog's in-memory sink as text, one trimmed line per event, using the output template stored
 * on the given LogService.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;
using Serilog.Formatting.Display;
using Serilog.Sinks.InMemory;
using Vallavan.Basis;

namespace Logging;

internal static class LogFunctions {

  internal sealed class StringFuncWrapper : FSharpFunc<string, string> {
    public FSharpFunc<string, string> InnerFunc;

    internal StringFuncWrapper(FSharpFunc<string, string> innerFunc) {
      InnerFunc = innerFunc;
    }

    public override string Invoke(string arg) =>
      InnerFunc.Invoke(arg);
  }

  internal sealed class StringFuncCurry : FSharpFunc<string, FSharpFunc<string, string>> {
    public FSharpFunc<string, FSharpFunc<string, string>> OuterFunc;

    internal StringFuncCurry(FSharpFunc<string, FSharpFunc<string, string>> outerFunc) {
      OuterFunc = outerFunc;
    }

    /// <summary>
    /// Applies the outer function to the first argument and wraps the function it returns, so the
    /// result behaves like calling the outer function directly but is always a StringFuncWrapper.
    /// </summary>
    public override FSharpFunc<string, string> Invoke(string arg) {
      var inner = OuterFunc.Invoke(arg);
      return new StringFuncWrapper(inner);
    }
  }

  internal sealed class StringFuncForward : FSharpFunc<string, string> {
    public FSharpFunc<string, string> InnerFunc;

    internal StringFuncForward(FSharpFunc<string, string> innerFunc) {
      InnerFunc = innerFunc;
    }

    public override string Invoke(string arg) =>
      InnerFunc.Invoke(arg);
  }

  internal sealed class StringFuncCurryTwo : FSharpFunc<string, FSharpFunc<string, string>> {
    public FSharpFunc<string, FSharpFunc<string, string>> OuterFunc;

    internal StringFuncCurryTwo(FSharpFunc<string, FSharpFunc<string, string>> outerFunc) {
      OuterFunc = outerFunc;
    }

    /// <summary>
    /// Same shape as StringFuncCurry, except the partially applied result is wrapped in
    /// StringFuncForward.
    /// </summary>
    public override FSharpFunc<string, string> Invoke(string arg) {
      var inner = OuterFunc.Invoke(arg);
      return new StringFuncForward(inner);
    }
  }

  /// <summary>
  /// Formats every event currently held by the in-memory sink as a trimmed line of text.
  /// </summary>
  internal static IEnumerable<string> InMemoryLogLines(LogService service) {
    // One buffer and writer are reused for every event: the formatter appends to the buffer, the
    // text is read out, and the buffer is cleared before the next event.
    var textBuffer = new StringBuilder();
    using (var lineWriter = new StringWriter(textBuffer)) {
      var formatter = new MessageTemplateTextFormatter(service.inMemoryOutputTemplate, CultureInfo.InvariantCulture);
      // The body runs lazily, so ToArray takes its snapshot when enumeration starts; events logged
      // while the caller is iterating are not included.
      foreach (LogEvent logEvent in InMemorySink.Instance.LogEvents.ToArray()) {
        formatter.Format(logEvent, lineWriter);
        // Trim drops surrounding whitespace, such as a newline at the end of the output template.
        yield return textBuffer.ToString().Trim();
        // Without clearing, each yielded line would also contain the text of every earlier event.
        textBuffer.Clear();
      }
    }
  }

  internal sealed class DomainUnloadAdder : FSharpFunc<EventHandler, Unit> {
    public AppDomain eventTarget;

    internal DomainUnloadAdder(AppDomain eventTarget) {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(EventHandler eventDelegate) {
      eventTarget.DomainUnload += eventDelegate;
      // F# represents unit as null, so null is the unit result.
      return null;
    }
  }

  internal sealed class DomainUnloadRemover : FSharpFunc<EventHandler, Unit> {
    public AppDomain eventTarget;

    internal DomainUnloadRemover(AppDomain eventTarget) {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(EventHandler eventDelegate) {
      eventTarget.DomainUnload -= eventDelegate;
      return null;
    }
  }

  internal sealed class EventHandlerAdapter {
    public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

    public EventHandlerAdapter(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
      this.callback = callback;
    }

    internal void Invoke(object sender, EventArgs args) {
      // Applies the curried callback to sender and args in a single call.
      FSharpFunc<object, EventArgs>.InvokeFast(callback, sender, args);
    }
  }

  internal sealed class EventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler> {
    internal static readonly EventHandlerFactory Instance = new EventHandlerFactory();

    internal EventHandlerFactory() {
    }

    /// <summary>
    /// Each call builds a new adapter, so the delegates it returns are distinct; removing a handler
    /// needs the same delegate instance that was added.
    /// </summary>
    public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) =>
      new EventHandler(new EventHandlerAdapter(callback).Invoke);
  }

  internal sealed class LogFlusher : FSharpFunc<EventArgs, Unit> {
    internal static readonly LogFlusher Instance = new LogFlusher();

    internal LogFlusher() {
    }

    /// <summary>
    /// The event arguments are ignored; the static Serilog logger is closed and flushed.
    /// </summary>
    public override Unit Invoke(EventArgs _) {
      Log.CloseAndFlush();
      return null;
    }
  }

  internal sealed class FileWriteTimeGetter : FSharpFunc<string, DateTime> {
    internal static readonly FileWriteTimeGetter Instance = new FileWriteTimeGetter();

    internal FileWriteTimeGetter() {
    }

    /// <summary>
    /// The time is local time; for a missing file File.GetLastWriteTime returns a fixed default
    /// value instead of throwing.
    /// </summary>
    public override DateTime Invoke(string fn) =>
      File.GetLastWriteTime(fn);
  }
}
