/*
 * Runs the Apache Jena TDB2 bulk loader as a Java child process over the Turtle files of a triples
 * directory, and turns its console output into progress reports. LoadAsync wraps the Task-based
 * LoadCoreAsync in an F# async that picks up the ambient cancellation token. LoadCoreAsync first
 * rejects a missing or empty directory, then builds the java command line from Options and streams
 * the process's events. Three stdout marker prefixes advance a ProgressIndex that is reported
 * through Options.Progress, while all stdout and stderr text is buffered. Success rests only on
 * seeing the finishing marker; without it, the buffered output becomes the exception message.
 */
using CliWrap;
using CliWrap.EventStream;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Vallavan.Graph.TDB2;

/// <summary>
/// Provides methods to load triple files into Apache Jena TDB2 graph databases.
/// </summary>
/// <remarks>
/// It runs the Apache Jena TDB2 bulk loader over the triples directory
/// and reports the loader's progress.
/// </remarks>
[RequireQualifiedAccess]
public static class TDB2Loader
{
    /// <summary>
    /// Passed as a Serilog property; the ":l" format renders the string literally, without quotes.
    /// </summary>
    internal const string Descriptor = "TDB2Loader";

    /// <summary>
    /// Immutable settings for one load: each value is set once by the constructor and exposed
    /// through a get-only property.
    /// </summary>
    [Serializable]
    public sealed record Options
    {
        public Options(
            string triplesDataPath,
            string javaExe,
            FSharpOption<JavaRuntimeSettings> javaRuntimeSettings,
            string graphServerPath,
            string appDataPath,
            ILogger logger,
            IProgress<Tuple<TDB2LoaderStatus, ProgressIndex>> progress)
        {
            TriplesDataPath = triplesDataPath;
            JavaExe = javaExe;
            JavaRuntimeSettings = javaRuntimeSettings;
            GraphServerPath = graphServerPath;
            AppDataPath = appDataPath;
            Logger = logger;
            Progress = progress;
        }

        public string TriplesDataPath { get; }

        public string JavaExe { get; }

        /// <summary>
        /// When this is None, no JVM flags are added at all, including the thread-priority flag.
        /// </summary>
        public FSharpOption<JavaRuntimeSettings> JavaRuntimeSettings { get; }

        public string GraphServerPath { get; }

        public string AppDataPath { get; }

        public ILogger Logger { get; }

        /// <summary>
        /// Receives each status paired with the progress index current at that moment.
        /// </summary>
        public IProgress<Tuple<TDB2LoaderStatus, ProgressIndex>> Progress { get; }
    }

    /// <summary>
    /// Asynchronously loads RDF triple files into an Apache Jena graph database.
    /// </summary>
    /// <param name="options">
    /// The configuration options for the TDB2 loader, including paths to data files,
    /// logging configuration, and optional JVM settings.
    /// </param>
    /// <returns>
    /// An asynchronous computation that completes when the loading operation is finished.
    /// </returns>
    /// <exception cref="Tbd2LoaderException">
    /// Thrown when the triples directory is missing or empty,
    /// or when the Apache Jena loader process does not finish.
    /// </exception>
    public static FSharpAsync<Unit> LoadAsync(Options options) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
            FSharpAsync.CancellationToken,
            FuncConvert.FromFunc<CancellationToken, FSharpAsync<Unit>>(
                cancellationToken => FSharpAsync.AwaitTask(LoadCoreAsync(options, cancellationToken))));

    /// <summary>
    /// The token is passed to ListenAsync, so cancelling it ends the event stream for the running
    /// loader.
    /// </summary>
    private static async Task LoadCoreAsync(Options options, CancellationToken cancellationToken)
    {
        using var activity = PrismTelemetry.activitySource.StartActivity("TDB2Loader.Load");

        activity?.AddTag("java.exe", options.JavaExe);
        activity?.AddTag("app_data.path", options.AppDataPath);
        activity?.AddTag("graph_server.path", options.GraphServerPath);
        activity?.AddTag("triples_data.path", options.TriplesDataPath);

        // If the token fires, the activity is marked as an error with status "Canceled"; disposing
        // at method exit removes the registration.
        using var cancelRegistration = cancellationToken.Register(() => activity?.SetStatus(ActivityStatusCode.Error, "Canceled"));

        if (!Directory.Exists(options.TriplesDataPath))
        {
            var ex = new Tbd2LoaderException("Database import directory not found");

            activity.RecordException(ex);

            throw ex;
        }

        // Any file or subfolder counts as content, so the check passes for a directory that is not
        // empty even if it holds no .ttl files.
        if (!Directory.EnumerateFileSystemEntries(options.TriplesDataPath).Any())
        {
            var ex = new Tbd2LoaderException("Database import triples directory is empty");

            activity.RecordException(ex);

            throw ex;
        }

        options.Logger.Debug(
            "{Descriptor:l} loading triple files",
            Descriptor
        );

        // Turns backslashes into forward slashes, then collapses doubled slashes in one pass:
        // @"C:\app\data" becomes "C:/app/data", but "a///b" only becomes "a//b", since Replace
        // does not rescan its own output.
        static string normalizePath(string path) =>
            path.Replace("\\", "/").Replace("//", "/");

        var javaExePath = normalizePath(options.JavaExe);

        var appDataPath = normalizePath(options.AppDataPath);

        var graphServerPath =
            normalizePath(options.GraphServerPath);

        var triplesDataPath =
            normalizePath(options.TriplesDataPath);

        // The folder is the process's working directory, so it must exist before launch; parents
        // are created too, and an existing folder is left as is.
        Directory.CreateDirectory(options.AppDataPath);

        var cmd =
            Cli
                .Wrap(javaExePath)
                .WithArguments(builder =>
                {
                    // An F# None is represented as null, so this pattern matches only Some.
                    if (options.JavaRuntimeSettings is { } javaRuntimeSettings)
                    {
                        var runtimeSettings = javaRuntimeSettings.Value;

                        builder
                            .Add(
                                "-XX:+UseThreadPriorities"
                            );

                        // Heap sizes are given in megabytes; an absent value leaves the JVM
                        // default.
                        if (runtimeSettings.MinHeapSize is { } minHeap)
                        {
                            // For example, a MinHeapSize of 512 yields "-Xms512m".
                            builder.Add($"-Xms{minHeap.Value}m");
                        }

                        if (runtimeSettings.MaxHeapSize is { } maxHeap)
                        {
                            builder.Add($"-Xmx{maxHeap.Value}m");
                        }
                    }

                    // The classpath joins the jars of the graph server folder and of a lib folder
                    // under the triples directory with the platform's path separator; the database
                    // goes to the data folder the server opens, and the Turtle files are loaded.
                    builder
                        .Add("-cp")
                        .Add(
                            $"{graphServerPath}/*{Path.PathSeparator}{triplesDataPath}/lib/*"
                        )
                        .Add(
                            "tdb2.tdbloader"
                        )
                        .Add(
                            $"--loc={appDataPath}/data"
                        )
                        .Add(
                            "--graph=urn:x-arq:UnionGraph"
                        )
                        .Add(
                            Directory.EnumerateFiles(options.TriplesDataPath, "*.ttl").Order().Select(normalizePath)
                        );
                })
                .WithWorkingDirectory(normalizePath(Path.Combine(options.AppDataPath)));

        // Text from both streams is appended in arrival order with no separators between lines.
        var processOutputBuffer = new StringBuilder();

        var progressIndex =
            new ProgressIndex(0u, FSharpValueOption<uint>.NewValueSome(3u));

        // Set only by the finishing marker; the process exit code is never consulted.
        var hasCompletedSuccessfully = false;

        // Stays 0 until the StartedCommandEvent arrives, and ProcessStarted reports whatever value
        // it holds at that moment.
        var processId = 0;

        await foreach (var commandEvent in cmd.ListenAsync(cancellationToken))
        {
            switch (commandEvent)
            {
                case StandardOutputCommandEvent stdout:
                    if (stdout.Text.StartsWith("Configuration loading ..."))
                    {
                        // The index is reassigned from Increment rather than mutated, so each
                        // marker line advances the value later reports carry.
                        progressIndex = progressIndex.Increment;

                        var status =
                            Tuple.Create(TDB2LoaderStatus.NewProcessStarted(processId),
                                         progressIndex);

                        options.Progress.Report(status);
                    }
                    else if (stdout.Text.StartsWith("Load: "))
                    {
                        // Raised once per "Load: " line, so the index grows with the number of
                        // such lines.
                        progressIndex = progressIndex.Increment;

                        var status =
                            Tuple.Create(TDB2LoaderStatus.EndFile,
                                         progressIndex);

                        options.Progress.Report(status);
                    }
                    else if (
                        stdout
                            .Text
                            .StartsWith("TDB2 loader finishing"))
                    {
                        progressIndex = progressIndex.Increment;

                        var status =
                            Tuple.Create(TDB2LoaderStatus.ProcessExit,
                                         progressIndex);

                        options.Progress.Report(status);

                        // Any later output is still buffered, but this flag alone decides whether
                        // the method returns normally.
                        hasCompletedSuccessfully = true;
                    }

                    // Every stdout line is buffered, whether or not it matched a marker, so a
                    // failure message shows the full output.
                    processOutputBuffer.Append(stdout.Text);
                    break;
                case StandardErrorCommandEvent stderr:
                    processOutputBuffer.Append(stderr.Text);
                    break;
                case StartedCommandEvent started:
                    processId = started.ProcessId;
                    break;
                // Exit carries nothing used here; whether the load succeeded is judged by the
                // finishing marker instead.
                case ExitedCommandEvent:
                    break;
                default:
                    // Unexpected event types are logged and the loop keeps listening rather than
                    // failing.
                    options.Logger.Error($"unknown event: {commandEvent}");
                    break;
            }
        }

        // Reached after the stream ends; if the finishing marker never appeared, the combined
        // process output becomes the exception text.
        if (!hasCompletedSuccessfully)
        {
            throw new Tbd2LoaderException(processOutputBuffer.ToString());
        }
    }
}
