/*
 * Manages the pooled memory-stream manager used by PositionedJson and its usage-report events. The
 * manager is created lazily and shared with JsonFormatHelpers.MemoryManager. Each manager made by
 * MemoryManagerFactory sends its usage reports to the Serilog log. The subscriber, unsubscriber,
 * forwarder and handler factory are F# function objects that adapt a curried F# callback to the
 * .NET UsageReport event.
 */
using System;
using Helpers;
using Microsoft.FSharp.Core;
using Microsoft.IO;
using Serilog;
using UsageReportEventArgs = Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs;

namespace Vallavan.Basis;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
internal static partial class PositionedJson {
  /// <summary>
  /// Returns the same Lazy object as JsonFormatHelpers.MemoryManager, so both names give one
  /// manager.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  internal static Lazy<RecyclableMemoryStreamManager> RecyclableMemoryManager => JsonFormatHelpers.MemoryManager;

  internal sealed class UsageReportSubscriber : FSharpFunc<EventHandler<UsageReportEventArgs>, Unit> {
    public RecyclableMemoryStreamManager manager;

    internal UsageReportSubscriber(RecyclableMemoryStreamManager manager) {
      this.manager = manager;
    }

    /// <summary>
    /// Adds the delegate to the manager's UsageReport event.
    /// </summary>
    public override Unit Invoke(EventHandler<UsageReportEventArgs> eventDelegate) {
      manager.UsageReport += eventDelegate;
      return null!;
    }
  }

  internal sealed class UsageReportUnsubscriber : FSharpFunc<EventHandler<UsageReportEventArgs>, Unit> {
    public RecyclableMemoryStreamManager manager;

    internal UsageReportUnsubscriber(RecyclableMemoryStreamManager manager) {
      this.manager = manager;
    }

    /// <summary>
    /// Only removes a handler when given the very delegate instance that was added.
    /// </summary>
    public override Unit Invoke(EventHandler<UsageReportEventArgs> eventDelegate) {
      manager.UsageReport -= eventDelegate;
      return null!;
    }
  }

  internal sealed class UsageReportForwarder {
    public FSharpFunc<object, FSharpFunc<UsageReportEventArgs, Unit>> callback;

    public UsageReportForwarder(FSharpFunc<object, FSharpFunc<UsageReportEventArgs, Unit>> callback) {
      this.callback = callback;
    }

    /// <summary>
    /// InvokeFast applies the sender and the arguments in one call, instead of building a partial
    /// function for the first argument.
    /// </summary>
    internal void Invoke(object sender, UsageReportEventArgs args) {
      FSharpFunc<object, UsageReportEventArgs>.InvokeFast(callback, sender, args);
    }
  }

  internal sealed class UsageReportHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<UsageReportEventArgs, Unit>>, EventHandler<UsageReportEventArgs>> {
    internal UsageReportHandlerFactory() {
    }

    /// <summary>
    /// Each call builds a new delegate. To remove a handler later, keep the delegate this call
    /// returned and pass that one to the unsubscriber.
    /// </summary>
    public override EventHandler<UsageReportEventArgs> Invoke(FSharpFunc<object, FSharpFunc<UsageReportEventArgs, Unit>> callback) =>
      new EventHandler<UsageReportEventArgs>(new UsageReportForwarder(callback).Invoke);

    internal static readonly UsageReportHandlerFactory Instance = new();
  }

  internal static class UsageReportLogger {
    internal static void Invoke(UsageReportEventArgs r) {
      // Logs the four pool byte counts at Information level through the global Serilog logger.
      Serilog.Log.Logger.Information("PositionedJson.RecyclableMemoryStreamManager statistics:\n{Statistics}",
        new { r.LargePoolFreeBytes, r.LargePoolInUseBytes, r.SmallPoolFreeBytes, r.SmallPoolInUseBytes });
    }
  }

  internal sealed partial class MemoryManagerFactory : FSharpFunc<Unit, RecyclableMemoryStreamManager> {
    internal MemoryManagerFactory() {
    }

    /// <summary>
    /// A new manager whose usage reports go to the log.
    /// </summary>
    public override RecyclableMemoryStreamManager Invoke(Unit unitVar) {
      var manager = new RecyclableMemoryStreamManager();
      // The handler is attached before the manager is returned, so no report from this manager
      // goes unlogged.
      manager.UsageReport += (_, r) => UsageReportLogger.Invoke(r);
      return manager;
    }

    internal static readonly MemoryManagerFactory Instance = new();
  }
}
