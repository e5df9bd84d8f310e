// Stand-in for the outside library Serilog.Sinks.InMemory, which NuGet does not serve here: only the members this program calls.
// A Serilog sink that keeps every event it receives in memory, in arrival order.
using System;
using System.Collections.Generic;
using Serilog.Core;
using Serilog.Events;

namespace Serilog.Sinks.InMemory {

  public class InMemorySink : ILogEventSink, IDisposable {
    readonly object gate = new object();
    readonly List<LogEvent> events;

    /// <summary>The process-wide sink; add it to a logger with <c>WriteTo.Sink(InMemorySink.Instance)</c>.</summary>
    public static InMemorySink Instance { get; } = new InMemorySink();

    public InMemorySink() : this(new List<LogEvent>()) { }

    InMemorySink(List<LogEvent> events) {
      this.events = events;
    }

    /// <summary>A copy of the events received so far.</summary>
    public IEnumerable<LogEvent> LogEvents {
      get { lock (gate) return events.ToArray(); }
    }

    public void Emit(LogEvent logEvent) {
      if (logEvent == null) throw new ArgumentNullException(nameof(logEvent));
      lock (gate) events.Add(logEvent);
    }

    /// <summary>A separate sink holding the events received so far; later events do not reach it.</summary>
    public InMemorySink Snapshot() {
      lock (gate) return new InMemorySink(new List<LogEvent>(events));
    }

    public void Dispose() {
      lock (gate) events.Clear();
    }
  }
}
