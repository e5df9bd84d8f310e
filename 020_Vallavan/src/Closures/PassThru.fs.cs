/*
 * Renders buffered Serilog events from the in-memory sink as trimmed text lines through a lazily
 * evaluated sequence, alongside small F# function objects that read a file's last write time,
 * attach or detach DomainUnload handlers, wrap curried F# callbacks as EventHandler delegates and
 * close the global Serilog logger. The dump sequence keeps all working state in fields and moves
 * through numbered states, so each MoveNext resumes where the last one stopped. One enumeration
 * requests a sink snapshot, can skip lines until a given event id appears, and adds a marker line
 * when the entry limit cut events off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

using Serilog;
using Serilog.Events;
using Serilog.Formatting.Display;
using Serilog.Sinks.InMemory;

using Vallavan.Basis;

namespace Closures;

internal static class LogSupport
{
    [Serializable]
    internal sealed class LastWriteTimeReader : FSharpFunc<string, DateTime>
    {
        [DebuggerNonUserCode]
        internal LastWriteTimeReader()
        {
        }

        /// <summary>
        /// The argument is used as a file path; File.GetLastWriteTime reports local time.
        /// </summary>
        public override DateTime Invoke(string fileHandle)
        {
            return File.GetLastWriteTime(fileHandle);
        }

        internal static readonly LastWriteTimeReader Instance = new LastWriteTimeReader();
    }

    /// <summary>
    /// GenerateNext returns 1 when LastGenerated holds a new line and 0 when the sequence has
    /// ended.
    /// </summary>
    [Serializable]
    internal sealed class LogDumpSequence : GeneratedSequenceBase<string>
    {
        public LogService Service;

        /// <summary>
        /// None dumps every event; Some starts output at the first rendered line containing this
        /// id's string form.
        /// </summary>
        public FSharpOption<Ulid> sinceEvent;

        public FSharpOption<int> maxNumberOfEntries;

        public StringBuilder buffer;

        public StringWriter bufferWriter;

        public MessageTemplateTextFormatter formatter;

        /// <summary>
        /// Effective limit: the given count, or int.MaxValue when none was given, so with no limit
        /// the snip marker can never appear.
        /// </summary>
        public int maxNumberOfEntries0;

        public InMemorySink snapshot;

        public string eventId;

        /// <summary>
        /// Once set it stays true, so every event after the first match is emitted too.
        /// </summary>
        public FSharpRef<bool> foundEvent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<LogEvent> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<LogEvent> enum0;

        /// <summary>
        /// 0 not started, 2 and 3 dumping every event, 4 and 5 dumping after an event id, 1
        /// enumerator released, 6 snip marker yielded, 7 finished.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int stateIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public LogDumpSequence(LogService service, FSharpOption<Ulid> sinceEvent, FSharpOption<int> maxNumberOfEntries, StringBuilder buffer, StringWriter bufferWriter, MessageTemplateTextFormatter formatter, int maxNumberOfEntries0, InMemorySink snapshot, string eventId, FSharpRef<bool> foundEvent, IEnumerator<LogEvent> @enum, IEnumerator<LogEvent> enum0, int stateIndex, string current)
        {
            this.Service = service;
            this.sinceEvent = sinceEvent;
            this.maxNumberOfEntries = maxNumberOfEntries;
            this.buffer = buffer;
            this.bufferWriter = bufferWriter;
            this.formatter = formatter;
            this.maxNumberOfEntries0 = maxNumberOfEntries0;
            this.snapshot = snapshot;
            this.eventId = eventId;
            this.foundEvent = foundEvent;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.stateIndex = stateIndex;
            this.current = current;
        }

        /// <summary>
        /// Each case resumes the step after the last yield; the default case is state 0, the first
        /// call.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            switch (this.stateIndex)
            {
                case 1:
                    return Finish();
                case 2:
                    EndAll();
                    return AfterEnumeration();
                case 3:
                    // NextOfAll leaves the previous line's text in the buffer, so it must be
                    // emptied before the next event is formatted into it.
                    this.buffer.Clear();
                    return NextOfAll();
                case 4:
                    EndSinceEvent();
                    return AfterEnumeration();
                case 5:
                    return NextSinceEvent();
                case 6:
                    return ReleaseSnapshot();
                case 7:
                    this.current = null;
                    return 0;
                default:
                    Start();
                    return this.sinceEvent == null ? NextOfAll() : NextSinceEvent();
            }
        }

        /// <summary>
        /// Runs once per enumeration; the sink snapshot is requested here, at the first MoveNext,
        /// not when the sequence object is built.
        /// </summary>
        private void Start()
        {
            this.buffer = new StringBuilder();
            this.bufferWriter = new StringWriter(this.buffer);
            this.stateIndex = 1;
            this.formatter = new MessageTemplateTextFormatter(this.Service.inMemoryOutputTemplate, CultureInfo.InvariantCulture);
            this.maxNumberOfEntries0 = this.maxNumberOfEntries == null ? int.MaxValue : this.maxNumberOfEntries.Value;
            this.snapshot = InMemorySink.Instance.Snapshot();
            // Take applies before any id search, so events ahead of the match count toward the
            // limit: with a limit of 3 and the id in the second of five events, only the second
            // and third lines are emitted, then the snip marker.
            IEnumerable<LogEvent> logEvents = this.snapshot.LogEvents.Take(this.maxNumberOfEntries0);
            if (this.sinceEvent == null)
            {
                this.@enum = logEvents.GetEnumerator();
                this.stateIndex = 2;
            }
            else
            {
                // The id is matched as a substring of each formatted line, so it is found only if
                // the output template renders it.
                this.eventId = this.sinceEvent.Value.ToString();
                this.foundEvent = new FSharpRef<bool>(false);
                this.enum0 = logEvents.GetEnumerator();
                this.stateIndex = 4;
            }
        }

        private int NextOfAll()
        {
            if (this.@enum.MoveNext())
            {
                // Formatting appends to the buffer through bufferWriter; the trimmed buffer text
                // becomes the current line.
                this.formatter.Format(this.@enum.Current, this.bufferWriter);
                this.stateIndex = 3;
                this.current = this.buffer.ToString().Trim();
                return 1;
            }
            EndAll();
            return AfterEnumeration();
        }

        private int NextSinceEvent()
        {
            // Lines before the match are formatted and discarded, with the buffer cleared on each
            // pass; if the id never appears nothing is yielded and only the snip check remains.
            while (this.enum0.MoveNext())
            {
                this.formatter.Format(this.enum0.Current, this.bufferWriter);
                string str = this.buffer.ToString().Trim();
                this.buffer.Clear();
                if (!this.foundEvent.contents && str.Contains(this.eventId))
                {
                    this.foundEvent.contents = true;
                }
                if (this.foundEvent.contents)
                {
                    this.stateIndex = 5;
                    this.current = str;
                    return 1;
                }
            }
            EndSinceEvent();
            return AfterEnumeration();
        }

        /// <summary>
        /// State 1 marks the enumerator as released while the snapshot and buffers still await
        /// Finish.
        /// </summary>
        private void EndAll()
        {
            this.stateIndex = 1;
            this.@enum?.Dispose();
            this.@enum = null;
        }

        private void EndSinceEvent()
        {
            this.stateIndex = 1;
            this.enum0?.Dispose();
            this.enum0 = null;
            this.foundEvent = null;
            this.eventId = null;
        }

        /// <summary>
        /// Compares the limit with the full snapshot count: a limit of 10 over 25 buffered events
        /// gives ten lines then the marker, while 10 over 8 ends without it.
        /// </summary>
        private int AfterEnumeration()
        {
            if (this.maxNumberOfEntries0 < this.snapshot.LogEvents.Count())
            {
                this.stateIndex = 6;
                this.current = "<snip - log dump limited>";
                return 1;
            }
            return ReleaseSnapshot();
        }

        /// <summary>
        /// Reached directly or after the marker was yielded in state 6; drops the snapshot and
        /// formatter before Finish drops the buffers.
        /// </summary>
        private int ReleaseSnapshot()
        {
            this.snapshot = null;
            this.maxNumberOfEntries0 = 0;
            this.formatter = null;
            return Finish();
        }

        /// <summary>
        /// State 7 is terminal: GenerateNext returns 0 from then on and Close has nothing left to
        /// do.
        /// </summary>
        private int Finish()
        {
            this.stateIndex = 7;
            this.bufferWriter?.Dispose();
            this.bufferWriter = null;
            this.buffer = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Disposes whatever the current state holds and always ends in state 7. Each case moves
        /// the state on before calling Dispose, so a throwing Dispose still lets the loop progress:
        /// an enumerator failure leaves state 1 and the next pass disposes the writer. The last
        /// exception caught is rethrown after cleanup, unwrapped from RuntimeWrappedException when
        /// it carries an Exception.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.stateIndex != 7)
            {
                try
                {
                    switch (this.stateIndex)
                    {
                        case 2:
                        case 3:
                            this.stateIndex = 1;
                            this.@enum?.Dispose();
                            break;
                        case 4:
                        case 5:
                            this.stateIndex = 1;
                            this.enum0?.Dispose();
                            break;
                    }
                    // State 0 means Start never ran, so there is no writer to dispose.
                    if (this.stateIndex != 0)
                    {
                        this.stateIndex = 7;
                        this.bufferWriter?.Dispose();
                    }
                    this.stateIndex = 7;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    error = ex is RuntimeWrappedException wrapped && wrapped.WrappedException is Exception inner ? inner : ex;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True in any state between start and finish, telling the sequence machinery that Close
        /// has resources to release.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.stateIndex)
                {
                    case 0:
                    case 7:
                        return false;
                }
                return true;
            }
        }

        public override string LastGenerated => this.current;

        /// <summary>
        /// Each enumeration gets its own instance carrying only the service and the two inputs;
        /// every working field starts null or zero, which is state 0.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            return new LogDumpSequence(this.Service, this.sinceEvent, this.maxNumberOfEntries, null, null, null, 0, null, null, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Subscribes the given handler to this AppDomain's DomainUnload event.
    /// </summary>
    [Serializable]
    internal sealed class DomainUnloadSubscriber : FSharpFunc<EventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AppDomain eventTarget;

        [DebuggerNonUserCode]
        internal DomainUnloadSubscriber(AppDomain eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            this.eventTarget.DomainUnload += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removal works only with the same EventHandler value that was added; delegates made from
    /// separate EventHandlerBridge objects compare unequal, so the subscribed delegate must be kept
    /// for unsubscribing.
    /// </summary>
    [Serializable]
    internal sealed class DomainUnloadUnsubscriber : FSharpFunc<EventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AppDomain eventTarget;

        [DebuggerNonUserCode]
        internal DomainUnloadUnsubscriber(AppDomain eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            this.eventTarget.DomainUnload -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# function taking sender, then event args, into a method that can back an
    /// EventHandler.
    /// </summary>
    [Serializable]
    internal sealed class EventHandlerBridge
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

        public EventHandlerBridge(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object delegateArg0, EventArgs delegateArg1)
        {
            // InvokeFast applies both arguments in one call rather than building the intermediate
            // partially applied function.
            FSharpFunc<object, EventArgs>.InvokeFast(this.callback, delegateArg0, delegateArg1);
        }
    }

    [Serializable]
    internal sealed class EventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
    {
        [DebuggerNonUserCode]
        internal EventHandlerFactory()
        {
        }

        /// <summary>
        /// Each call wraps the callback in a new bridge, so repeated calls with the same callback
        /// yield unequal delegates.
        /// </summary>
        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            return new EventHandler(new EventHandlerBridge(callback).Invoke);
        }

        internal static readonly EventHandlerFactory Instance = new EventHandlerFactory();
    }

    [Serializable]
    internal sealed class CloseAndFlushHandler : FSharpFunc<EventArgs, Unit>
    {
        [DebuggerNonUserCode]
        internal CloseAndFlushHandler()
        {
        }

        /// <summary>
        /// Ignores the event arguments and calls Serilog's Log.CloseAndFlush, which flushes and
        /// disposes the static logger.
        /// </summary>
        public override Unit Invoke(EventArgs _arg1)
        {
            Log.CloseAndFlush();
            return null;
        }

        internal static readonly CloseAndFlushHandler Instance = new CloseAndFlushHandler();
    }
}
