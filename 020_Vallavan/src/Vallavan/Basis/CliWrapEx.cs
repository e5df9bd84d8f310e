/*
 * Runs a CliWrap command as a stream of ProcessDataLine values and turns the process start into an
 * awaitable F# async. StartCommandAsyncSeq gives a deferred async sequence: CommandStreamDelay,
 * CommandEventStreamBinder and CommandEventListener chain through F# function objects until
 * Command.ListenAsync runs with the ambient async cancellation token, and CommandEventMapper
 * converts each event. StartCommandProgress instead starts a background job that listens to the
 * command, logs each line, reports it to a progress sink and feeds a ProcessStartupDetector. The
 * awaiting side ends when the job resolves a shared TaskCompletionSource with a PID, a failure or
 * a cancellation. The job, a cancellation hook and the startup failure path all share one Lazy
 * cleanup step, which cancels the options' token source and disposes the auto-disposables.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

using CliWrap;
using CliWrap.EventStream;

using FSharp.Control;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Serilog;
using Serilog.Events;

namespace Vallavan.Basis;

public static partial class CliWrapEx {

    public sealed partial class ProcessStartupDetector {
        /// <summary>
        /// Optional text to look for in stdout or stderr; None means the process counts as started
        /// as soon as its PID is seen.
        /// </summary>
        internal FSharpOption<string> pattern;
        /// <summary>
        /// PID from the first Enter line; later Enter lines do not overwrite it.
        /// </summary>
        internal FSharpValueOption<int> processId;
        /// <summary>
        /// Latches to true once a line contains the pattern; nothing in this class resets it, but
        /// StartCommandProgress clears it before each run.
        /// </summary>
        internal bool isPatternDetected;
        internal StringComparison stringComparison;

        /// <summary>
        /// A None stringComparison falls back to Ordinal, so matching is case-sensitive unless a
        /// comparison is supplied.
        /// </summary>
        public ProcessStartupDetector(FSharpOption<string> pattern, FSharpOption<StringComparison> stringComparison) {
            this.pattern = pattern;
            this.processId = FSharpValueOption<int>.ValueNone;
            this.stringComparison = stringComparison is null ? StringComparison.Ordinal : stringComparison.Value;
        }

        public FSharpValueOption<int> ProcessId => processId;

        public bool IsPatternDetected => isPatternDetected;

        /// <summary>
        /// Feeds one line into the detector: Enter records the PID, stdout and stderr lines are
        /// both searched for the pattern, and Exit or any other case is ignored. Example: with
        /// pattern "ready" and OrdinalIgnoreCase, the stderr line "Server READY" sets
        /// isPatternDetected.
        /// </summary>
        public void Process(ProcessDataLine line) {
            string text;
            switch (line) {
                case ProcessDataLine.Enter { processId: var pid }:
                    if (processId.IsNone) {
                        processId = FSharpValueOption<int>.NewValueSome(pid);
                    }

                    return;
                case ProcessDataLine.StandardOutput { Item: var output }:
                    text = output;
                    break;
                case ProcessDataLine.StandardError { Item: var diag }:
                    text = diag;
                    break;
                default:
                    return;
            }

            // After a match, later lines are no longer searched, so the flag stays true.
            if (pattern is not null && !isPatternDetected) {
                isPatternDetected = text.Contains(pattern.Value, stringComparison);
            }
        }

        /// <summary>
        /// Returns true only when a PID is known and either no pattern was given or it has been
        /// seen. Without a pattern the Enter line alone returns true; with one, Enter returns false
        /// and a later matching line returns true. Every line after that also returns true, so
        /// callers must tolerate repeated hits.
        /// </summary>
        public bool Check(ProcessDataLine line) {
            Process(line);
            return processId.IsSome switch {
                false => false,
                true => pattern is null || isPatternDetected
            };
        }
    }

    /// <summary>
    /// Maps the four CliWrap event kinds one to one; any other CommandEvent subtype throws.
    /// </summary>
    public static ProcessDataLine ToProcessDataLine(CommandEvent cmdEvent) {
        return cmdEvent switch {
            StartedCommandEvent { ProcessId: var processId } => ProcessDataLine.NewEnter(processId),
            StandardOutputCommandEvent { Text: var output } => ProcessDataLine.NewStandardOutput(output),
            StandardErrorCommandEvent { Text: var error } => ProcessDataLine.NewStandardError(error),
            ExitedCommandEvent { ExitCode: var exitCode } => ProcessDataLine.NewExit(exitCode),
            _ => throw new Exception("Unexpected discriminator")
        };
    }

    /// <summary>
    /// Nothing runs until the sequence is enumerated; Delay invokes CommandStreamDelay for each
    /// enumeration, so each enumeration builds a fresh listener on the command.
    /// </summary>
    public static FSharp.Control.IAsyncEnumerable<ProcessDataLine> StartCommandAsyncSeq(Command command) {
        var seq = AsyncSeqExtensions.asyncSeq.Delay<ProcessDataLine>(new CommandStreamDelay(command));
        return seq;
    }

    /// <summary>
    /// Shared stateless instance: wraps each converted event in a one-element sequence so that
    /// AsyncSeq.collect can flatten them back into one stream.
    /// </summary>
    internal sealed class CommandEventMapper : FSharpFunc<CommandEvent, FSharp.Control.IAsyncEnumerable<ProcessDataLine>> {
        internal static readonly CommandEventMapper Instance = new CommandEventMapper();

        public override FSharp.Control.IAsyncEnumerable<ProcessDataLine> Invoke(CommandEvent ev) {
            return AsyncSeq.singleton(ToProcessDataLine(ev));
        }
    }

    /// <summary>
    /// Receives the token of the enumerating async and passes it to ListenAsync, so cancelling that
    /// async also stops the listening.
    /// </summary>
    internal sealed class CommandEventListener : FSharpFunc<CancellationToken, FSharp.Control.IAsyncEnumerable<ProcessDataLine>> {
        public Command command;

        internal CommandEventListener(Command command) {
            this.command = command;
        }

        public override FSharp.Control.IAsyncEnumerable<ProcessDataLine> Invoke(CancellationToken cancellationToken) {
            return AsyncSeq.collect<CommandEvent, ProcessDataLine>(CommandEventMapper.Instance
                , AsyncSeq.ofAsyncEnum(command.ListenAsync(cancellationToken)));
        }
    }

    /// <summary>
    /// Binds FSharpAsync.CancellationToken, which yields the token of whichever async is
    /// enumerating the sequence, to a new CommandEventListener for the same command.
    /// </summary>
    internal sealed class CommandEventStreamBinder : FSharpFunc<Activity, FSharp.Control.IAsyncEnumerable<ProcessDataLine>> {
        public Command command;

        internal CommandEventStreamBinder(Command command) {
            this.command = command;
        }

        public override FSharp.Control.IAsyncEnumerable<ProcessDataLine> Invoke(Activity activity) {
            return AsyncSeqExtensions
                .asyncSeq
                .Bind<CancellationToken, ProcessDataLine>(FSharpAsync.CancellationToken, new CommandEventListener(command));
        }
    }

    internal sealed partial class CommandStreamDelay : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<ProcessDataLine>> {
        public Command command;

        internal CommandStreamDelay(Command command) {
            this.command = command;
        }

        public override FSharp.Control.IAsyncEnumerable<ProcessDataLine> Invoke(Unit unit) {
            // Activity.Current is read at enumeration time, not when the sequence was created.
            return new CommandEventStreamBinder(command).Invoke(Activity.Current);
        }
    }

    internal sealed partial class LazyDisposeFactory : FSharpFunc<Unit, Unit> {
        public StartCommandProgressOptions options;

        /// <summary>
        /// Produces the body of the shared Lazy cleanup; StartCommandProgress forces that Lazy from
        /// several paths, and it runs this body once.
        /// </summary>
        internal LazyDisposeFactory(StartCommandProgressOptions options) {
            this.options = options;
        }

        /// <summary>
        /// Stops the listening (and so the process) and disposes the auto-disposables; failures
        /// are logged, not thrown.
        /// </summary>
        public override Unit Invoke(Unit unit) {
            try {
                // Cancelling the source ends ListenAsync in the job; a null source is skipped, and
                // an exception here is only logged at Debug so the disposals below still run.
                options.CancellationTokenSource?.Cancel();
            } catch (Exception ex) {
                options.Logger?.Debug(ex, "{Descriptor:l} could not cancel process", options.Descriptor);
            }

            // Each resource is disposed inside its own try, so one failing disposal does not stop
            // the rest; null entries are skipped.
            foreach (var disposable in options.AutoDisposables) {
                try {
                    disposable?.Dispose();
                } catch (Exception ex) {
                    options.Logger?.Warning(ex, "{Descriptor:l} could not dispose a resource", options.Descriptor);
                }
            }

            // null stands for the F# unit value.
            return null!;
        }
    }

    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class StartCommandProgressOptions : IEquatable<StartCommandProgressOptions>, IStructuralEquatable {
        internal Command command2;
        internal IProgress<ProcessDataLine> progress;
        internal FSharpOption<ProcessStartupDetector> startupDetector;
        /// <summary>
        /// Its token drives both the listening and the background job; cleanup cancels it, and the
        /// returned ProcessToken receives the same source.
        /// </summary>
        internal CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Level for routine lifecycle and output log lines; errors, warnings and debug lines use
        /// fixed levels.
        /// </summary>
        internal LogEventLevel defaultLogLevel;
        internal ILogger logger;
        /// <summary>
        /// Prefix for every log message, rendered with the Serilog :l format so the string appears
        /// without quotes.
        /// </summary>
        internal string descriptor;
        /// <summary>
        /// Disposed in list order by the cleanup when the run ends, fails or is cancelled; must not
        /// be null, since hashing and structural equality dereference it.
        /// </summary>
        internal FSharpList<IDisposable> autoDisposables;

        public StartCommandProgressOptions(Command command
            , IProgress<ProcessDataLine> progress
            , FSharpOption<ProcessStartupDetector> startupDetector
            , CancellationTokenSource cancellationTokenSource
            , LogEventLevel defaultLogLevel
            , ILogger logger
            , string descriptor
            , FSharpList<IDisposable> autoDisposables) {
            command2 = command;
            this.progress = progress;
            this.startupDetector = startupDetector;
            this.cancellationTokenSource = cancellationTokenSource;
            this.defaultLogLevel = defaultLogLevel;
            this.logger = logger;
            this.descriptor = descriptor;
            this.autoDisposables = autoDisposables;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Command Command => command2;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public IProgress<ProcessDataLine> Progress => progress;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<ProcessStartupDetector> StartupDetector => startupDetector;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public CancellationTokenSource CancellationTokenSource => cancellationTokenSource;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public LogEventLevel DefaultLogLevel => defaultLogLevel;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public ILogger Logger => logger;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public string Descriptor => descriptor;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpList<IDisposable> AutoDisposables => autoDisposables;

        /// <summary>
        /// Without a supplied detector, a new one with no pattern is made, so startup completes on
        /// the Enter event alone. Each read creates another instance, so callers must keep the one
        /// they read.
        /// </summary>
        public ProcessStartupDetector StartupDetectorOrDefault =>
            startupDetector is not null ? startupDetector.Value : new ProcessStartupDetector(null, null);

        /// <summary>
        /// %+A prints the record together with its field names.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<StartCommandProgressOptions, string>, Unit, string, string, StartCommandProgressOptions>("%+A"))
                .Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp) {
            return GetStructuralHash(comp, this);
        }

        /// <summary>
        /// Without a comparer, hashing uses the F# generic equality comparer.
        /// </summary>
        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(StartCommandProgressOptions obj, IEqualityComparer comp) {
            if (obj is null) return false;
            return StructurallyEquals(this, obj, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            return obj is StartCommandProgressOptions other && Equals(other, comp);
        }

        /// <summary>
        /// Compares field by field in the same order as StructurallyEquals, using F# ER equality
        /// for objects, == for the log level and ordinal equality for descriptor.
        /// </summary>
        public bool Equals(StartCommandProgressOptions obj) {
            if (obj is null) return false;
            return LanguagePrimitives.GenericEqualityER(command2, obj.command2)
                   && LanguagePrimitives.GenericEqualityER(progress, obj.progress)
                   && LanguagePrimitives.GenericEqualityER(startupDetector, obj.startupDetector)
                   && LanguagePrimitives.GenericEqualityER(cancellationTokenSource, obj.cancellationTokenSource)
                   && defaultLogLevel == obj.defaultLogLevel
                   && LanguagePrimitives.GenericEqualityER(logger, obj.logger)
                   && string.Equals(descriptor, obj.descriptor)
                   && LanguagePrimitives.GenericEqualityER(autoDisposables, obj.autoDisposables);
        }

        public override bool Equals(object obj) {
            return obj is StartCommandProgressOptions other && Equals(other);
        }
    }

    /// <summary>
    /// Folds the fields last to first, mixing each value with shifted copies of the running hash,
    /// so swapping two field values changes the result. Example: the first step gives Mix(0, h) as
    /// the constant plus h, since both shifts of 0 are 0. descriptor uses string.GetHashCode
    /// instead of comp, which still agrees with the ordinal string.Equals used for it.
    /// </summary>
    internal static int GetStructuralHash(IEqualityComparer comp, StartCommandProgressOptions options) {
        static int Mix(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

        var hash = 0;
        hash = Mix(hash, options.autoDisposables.GetHashCode(comp));
        hash = Mix(hash, options.descriptor is null ? 0 : options.descriptor.GetHashCode());
        hash = Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, options.logger));
        hash = Mix(hash, (int)options.defaultLogLevel);
        hash = Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, options.cancellationTokenSource));
        hash = Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, options.startupDetector));
        hash = Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, options.progress));
        hash = Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, options.command2));
        return hash;
    }

    /// <summary>
    /// Same field order as Equals, but every object comparison goes through comp, except descriptor
    /// (ordinal string equality) and the log level (enum ==).
    /// </summary>
    internal static bool StructurallyEquals(StartCommandProgressOptions options, StartCommandProgressOptions other, IEqualityComparer comp) {
        return LanguagePrimitives.GenericEqualityWithComparer(comp, options.command2, other.command2)
               && LanguagePrimitives.GenericEqualityWithComparer(comp, options.progress, other.progress)
               && LanguagePrimitives.GenericEqualityWithComparer(comp, options.startupDetector, other.startupDetector)
               && LanguagePrimitives.GenericEqualityWithComparer(comp, options.cancellationTokenSource, other.cancellationTokenSource)
               && options.defaultLogLevel == other.defaultLogLevel
               && LanguagePrimitives.GenericEqualityWithComparer(comp, options.logger, other.logger)
               && string.Equals(options.descriptor, other.descriptor)
               && options.autoDisposables.Equals(other.autoDisposables, comp);
    }

    /// <summary>
    /// The event stream of a started job failed: the failure is recorded and, when startup is
    /// still awaited, handed to the waiter.
    /// </summary>
    internal static FSharpAsync<Unit> HandleJobFailure(StartCommandProgressOptions options, TaskCompletionSource<int> startupCompletion, Activity jobActivity, Exception failure) {
        OpenTelemetryExtensions.RecordException(jobActivity, failure);
        // A cancellation ends the startup wait as cancelled rather than failed, and it is logged
        // at the default level instead of as an error.
        if (Ex.isCancel(failure)) {
            options.Logger.Write(options.DefaultLogLevel, "{Descriptor:l} process listening cancelled", options.Descriptor);
            // TrySet calls do nothing once startup has completed, so a failure after the process
            // started is only logged and recorded.
            startupCompletion.TrySetCanceled();
        } else {
            options.Logger.Error(failure, "{Descriptor:l} process failed", options.Descriptor);
            startupCompletion.TrySetException(failure);
        }

        // Returns unit, so the job's try/with completes normally after handling and the failure is
        // not rethrown from the job task.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }

    /// <summary>
    /// Startup failed: the failure is recorded, the resources are released, and the failure is
    /// passed on to the caller.
    /// </summary>
    internal static FSharpAsync<ProcessToken> HandleStartupFailure(StartCommandProgressOptions options, Activity activity, Lazy<Unit> dispose, Exception failure) {
        OpenTelemetryExtensions.RecordException(activity, failure);
        options.Logger.Error(failure, "{Descriptor:l} process did not start", options.Descriptor);
        // Forces the shared cleanup; if another path already forced it, this does nothing more.
        var _ = dispose.Value;
        // Rethrows through ExceptionDispatchInfo inside a delayed async, so the original stack
        // trace is kept and the failure surfaces when the returned async runs.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<ProcessToken>>(unit => {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(failure);
            return null!;
        }));
    }

    /// <summary>
    /// Builds, but does not run, an async that starts the command and completes with a ProcessToken
    /// once startup is detected. It opens an activity, creates the cleanup Lazy and the startup
    /// TaskCompletionSource, resets the detector, hooks cancellation, starts the listening job,
    /// then awaits the startup task.
    /// </summary>
    public static FSharpAsync<ProcessToken> StartCommandProgress(StartCommandProgressOptions options) {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

        // The outer activity is disposed when startup resolves or fails, not when the process
        // ends; the job opens its own activity that lasts as long as the listening.
        FSharpFunc<Unit, FSharpAsync<ProcessToken>> func = FuncConvert.FromFunc<Unit, FSharpAsync<ProcessToken>>(unitVar =>
            builder.Using<Activity, ProcessToken>(
                PrismTelemetry.activitySource.StartActivity("CliWrap.StartCommandProgress", ActivityKind.Internal)!,
                FuncConvert.FromFunc<Activity, FSharpAsync<ProcessToken>>(activity =>
                    builder.Bind(FSharpAsync.CancellationToken, FuncConvert.FromFunc<CancellationToken, FSharpAsync<ProcessToken>>(cancellationToken => {
                        // Shared cleanup for every exit path; because it is Lazy, forcing it from
                        // several paths still cancels and disposes once.
                        var dispose = LazyExtensions.Create<Unit>(new LazyDisposeFactory(options));
                        // RunContinuationsAsynchronously keeps the awaiting code from running
                        // inline on the listening thread that calls TrySetResult, so the event
                        // loop is not held up by whatever follows startup.
                        var startupCompletion =
                            new TaskCompletionSource<int>(TaskCreationOptions.RunContinuationsAsynchronously);
                        var startupDetector = options.StartupDetectorOrDefault;
                        // A supplied detector may carry state from an earlier run, so it starts clean.
                        startupDetector.processId = FSharpValueOption<int>.ValueNone;
                        startupDetector.isPatternDetected = false;

                        // The handler fires only if this outer async is cancelled while the
                        // registration is alive; it forces the cleanup, which cancels the token
                        // source and so stops the job.
                        var onCancel = FSharpAsync.OnCancel(FuncConvert.FromFunc<Unit, Unit>(cancelUnit => {
                            OpenTelemetryExtensions.AddTaggedEvent(activity, "Cancel");
                            return dispose.Value;
                        }));

                        // The registration is disposed when this using scope ends, once the
                        // ProcessToken is returned or startup fails; after that, cancelling the
                        // caller no longer triggers cleanup.
                        return builder.Bind(onCancel, FuncConvert.FromFunc<IDisposable, FSharpAsync<ProcessToken>>(registration =>
                            builder.Using<IDisposable, ProcessToken>(registration, FuncConvert.FromFunc<IDisposable, FSharpAsync<ProcessToken>>(usedRegistration =>
                                builder.TryWith(
                                    builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<ProcessToken>>(startUnit => {
                                        // The job runs as its own task inside its own activity;
                                        // exceptions raised while listening are handed to
                                        // HandleJobFailure, which passes them to the startup wait
                                        // if it is still pending.
                                        var job = builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(jobUnit =>
                                            builder.Using<Activity, Unit>(
                                                PrismTelemetry.activitySource.StartActivity("CliWrap.StartCommandProgress.Job", ActivityKind.Internal)!,
                                                FuncConvert.FromFunc<Activity, FSharpAsync<Unit>>(jobActivity =>
                                                    builder.TryWith(
                                                        builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(listenUnit =>
                                                            builder.Using<IDisposable, Unit>(
                                                                Disposable.Of(FuncConvert.FromFunc<Unit, Unit>(disposeUnit => dispose.Value), null),
                                                                FuncConvert.FromFunc<IDisposable, FSharpAsync<Unit>>(disposable => {
                                                                    // Handles each CommandEvent in order: convert it,
                                                                    // check startup, log it by kind, then report it.
                                                                    // Startup resolves with the detector's PID on the
                                                                    // first line for which Check is true; TrySetResult
                                                                    // ignores the later true results.
                                                                    FSharpAsync<Unit> computation = AsyncSeq.iter(FuncConvert.FromFunc<CommandEvent, Unit>(cmdEvent => {
                                                                        var line = ToProcessDataLine(cmdEvent);
                                                                        if (startupDetector.Check(line)) {
                                                                            // Check is true only once a PID is set, so Value
                                                                            // cannot meet ValueNone here.
                                                                            var pid = startupDetector.ProcessId.Value;
                                                                            startupCompletion.TrySetResult(pid);
                                                                        }

                                                                        switch (line) {
                                                                            case ProcessDataLine.Enter { processId: var processId }:
                                                                                options.Logger.Write(options.DefaultLogLevel, "{Descriptor:l} process started (PID={PID})",
                                                                                    options.Descriptor, processId);
                                                                                break;

                                                                            // An exit before startup was detected fails the
                                                                            // startup wait with the exit code; after startup,
                                                                            // TrySetException does nothing. Even exit code 0
                                                                            // fails a process that never printed its pattern.
                                                                            // Throwing and catching gives the stored exception a
                                                                            // stack trace.
                                                                            case ProcessDataLine.Exit { Item: var exitCode }:
                                                                                try {
                                                                                    var message = $"Process failed with exit code {exitCode}";
                                                                                    throw new Exception(message);
                                                                                } catch (Exception failure) {
                                                                                    startupCompletion.TrySetException(failure);
                                                                                }

                                                                                options.Logger.Write(options.DefaultLogLevel,
                                                                                    "{Descriptor:l} process exit (exitCode={exitCode})"
                                                                                    , options.Descriptor, exitCode);
                                                                                // Forces the cleanup as soon as the process exits,
                                                                                // before the event stream itself ends.
                                                                                var _discardDispose = dispose.Value;
                                                                                break;

                                                                            case ProcessDataLine.StandardOutput { Item: var output }:
                                                                                options.Logger.Write(options.DefaultLogLevel, "{Descriptor:l} process output: {Output}",
                                                                                    options.Descriptor, output);
                                                                                break;

                                                                            case ProcessDataLine.StandardError { Item: var diag }:
                                                                                options.Logger.Write(options.DefaultLogLevel, "{Descriptor:l} process diagnostic: {Output}",
                                                                                    options.Descriptor, diag);
                                                                                break;
                                                                        }

                                                                        // Every line, Enter and Exit included, reaches
                                                                        // Progress after the startup check and the logging;
                                                                        // Progress must not be null.
                                                                        options.Progress.Report(line);
                                                                        return null!;
                                                                    }), AsyncSeq.ofAsyncEnum(options.Command.ListenAsync(options.CancellationTokenSource.Token)));

                                                                    // Maps completion of the iteration to unit, giving
                                                                    // the job the type FSharpAsync<Unit>.
                                                                    return builder.Bind(computation
                                                                        , FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(doneUnit => builder.Return<Unit>(null!)));
                                                                })))),
                                                        FuncConvert.FromFunc<Exception, FSharpAsync<Unit>>(x =>
                                                            HandleJobFailure(options, startupCompletion, jobActivity, x)))))));

                                        options.Logger.Debug("{Descriptor:l} starting process", options.Descriptor);

                                        // Starts the job as a task without awaiting it. Its token
                                        // comes from the options' source, not the caller's async,
                                        // so the job keeps running after startup returns and stops
                                        // through that source or the cleanup.
                                        var task = FSharpAsync.StartAsTask(job, null
                                            , FSharpOption<CancellationToken>.Some(options.CancellationTokenSource.Token));

                                        options.Logger.Write(options.DefaultLogLevel, "{Descriptor:l} awaiting process start", options.Descriptor);

                                        // Waits for whichever outcome the job sets first: the PID,
                                        // a failure from an exit or from listening, or a
                                        // cancellation. Failures and cancellations go on to
                                        // HandleStartupFailure.
                                        return builder.Bind(FSharpAsync.AwaitTask(startupCompletion.Task)
                                            , FuncConvert.FromFunc<int, FSharpAsync<ProcessToken>>(pid => {
                                                OpenTelemetryExtensions.AddTaggedEvent(activity, "Startup.Completed");

                                                options.Logger.Write(options.DefaultLogLevel,
                                                    "{Descriptor:l} process started with PID={PID}", options.Descriptor, pid);

                                                // Hands the PID, the still-running job task and the
                                                // token source to the caller.
                                                var handle = new ProcessToken(pid, task
                                                    , options.CancellationTokenSource);

                                                return builder.Return(handle);
                                            }));
                                    })),
                                    FuncConvert.FromFunc<Exception, FSharpAsync<ProcessToken>>(x =>
                                        HandleStartupFailure(options, activity, dispose, x)))))));
                    })))));

        // Delay keeps construction free of side effects; each run of the returned async starts the
        // command anew.
        return builder.Delay(func);
    }
}
