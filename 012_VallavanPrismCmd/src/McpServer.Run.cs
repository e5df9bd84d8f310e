/*
 * Starts the MCP server for a C/AL workspace over HTTP or stdio, and holds the small helpers both
 * paths use. Each transport first turns the workspace argument into the full path of an existing
 * folder, then configures Serilog, builds the workspace provider and runs its host until
 * cancellation, returning Ok afterwards. Before any of that, the HTTP path secures its port: a
 * scanned range or a pinned port is held by open listeners, which are released only just before
 * the host binds. A port failure exits with GenericError. loadInitialWorkspaceAsync loads the
 * symbol index and publishes it to the provider as a snapshot.
 */
using System;
using System.CommandLine;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.PrismCmd
{
    public static partial class McpServer
    {
        /// <summary>Option helpers shared by the two transports.</summary>
        internal static class Param
        {
            /// <summary>A switch: present means true, absent false; an explicit true/false value is still accepted.</summary>
            internal static Option<bool> asBoolFlag(Option<bool> option)
            {
                // Zero-or-one arity lets the switch stand alone or take an explicit true or false
                // value, and the factory supplies false when the option is absent.
                option.Arity = ArgumentArity.ZeroOrOne;
                option.DefaultValueFactory = _ => false;
                return option;
            }
        }

        internal static Argument<string> workspaceArgument()
        {
            return new Argument<string>("workspace") { Description = "C/AL workspace folder to load and serve." };
        }

        internal static Option<string> stringOption(string name, string description)
        {
            // An absent option reads back as "" rather than null.
            return new Option<string>(name) { Description = description, DefaultValueFactory = _ => "" };
        }

        /// <summary>How long a tool call that needs the symbol index waits for the background load, in seconds.</summary>
        internal static int holdSeconds => (int)McpHold.Default.Budget.TotalSeconds;

        internal static bool isValidPort(int port)
        {
            // Port 0 is rejected, and so is anything above 65535; for example, 1 and 65535 pass
            // and 65536 fails.
            return port >= 1 && port <= 65535;
        }

        /// <summary>
        /// Binds a listener on the address and port that no other socket may share; Error names the address and
        /// the socket failure.
        /// </summary>
        internal static FSharpResult<TcpListener, string> startExclusiveListener(IPAddress address, int port)
        {
            var listener = new TcpListener(address, port);
            try
            {
                // The exclusive-address option is set only on Windows; on other platforms the
                // listener binds with that platform's default sharing rules.
                if (OperatingSystem.IsWindows())
                    listener.ExclusiveAddressUse = true;
                // Start binds and begins listening, so a port already in use surfaces here as a
                // SocketException.
                listener.Start();
                return FSharpResult<TcpListener, string>.NewOk(listener);
            }
            catch (SocketException ex)
            {
                // Stopping releases the socket created for the failed bind.
                listener.Stop();
                return FSharpResult<TcpListener, string>.NewError($"cannot bind {address}:{port} ({ex.SocketErrorCode}: {ex.Message})");
            }
        }

        /// <summary>
        /// The schema validation of the server boundary: input and output checked when --validate-tool-schema is
        /// given, the server's default otherwise. --no-license-check changes neither this nor the licence check,
        /// which stays in force.
        /// </summary>
        internal static McpSchemaValidationConfig resolveValidationConfig(bool validateToolSchema, bool noLicenseCheck)
        {
            // The flag produces only this warning and no other effect.
            if (noLicenseCheck)
                Console.Error.WriteLine("--no-license-check is not honoured: the license check stays in force.");
            // The explicit config enables the input and output checks. Otherwise the module's
            // Default instance is returned unchanged, and runAsync depends on that same instance
            // when it compares by reference.
            return validateToolSchema
                ? new McpSchemaValidationConfig(true, true, false)
                : McpSchemaValidationConfigModule.Default;
        }

        internal static void writeStdioRefusal(int port)
        {
            // This text is printed when the HTTP start is refused; PRISM_MCP_ALLOW_REDIRECTED_IO=1
            // is the override it names.
            Console.Error.WriteLine("Refusing to start the HTTP MCP server: stdin and stdout are both redirected, so this process looks");
            Console.Error.WriteLine("like the child of an MCP host that talks over stdio; such a host could never reach");
            Console.Error.WriteLine($"http://localhost:{port}. Use the 'stdio' subcommand for that host, or set");
            Console.Error.WriteLine("PRISM_MCP_ALLOW_REDIRECTED_IO=1 to start the HTTP server anyway.");
        }

        /// <summary>Loads the workspace once at startup and puts its snapshot in place.</summary>
        internal static async Task<Unit> loadInitialWorkspaceAsync(
            string resolvedPath, HeadlessLoader.LoadSettings loadSettings, ILogger logger, CancellationToken cancellationToken, McpWorkspaceProvider workspaceProvider)
        {
            try
            {
                Console.Error.WriteLine($"Loading workspace symbol index from {resolvedPath} ...");
                var elapsed = Stopwatch.StartNew();
                // Each phase and percentage the loader reports is passed straight on to the
                // provider's reload progress.
                var progress = FuncConvert.FromAction<string, double>((phase, percent) => workspaceProvider.ReportReloadProgress(phase, percent));
                // The load takes the cancellation token; a cancellation or load failure throws,
                // and the catch below logs the exception and rethrows it.
                ObjectIndexStore istore = await HeadlessLoader.loadWithProgressAsync(loadSettings, resolvedPath, progress).Invoke(cancellationToken);
                // The snapshot carries both the underlying index and the store itself, the store
                // wrapped as Some.
                workspaceProvider.UpdateSnapshot(new WorkspaceSnapshot(istore.UnderlyingIndex, FSharpOption<ObjectIndexStore>.Some(istore)));
                int n = istore.UnderlyingIndex.ParsedObjects.Count();
                Console.Error.WriteLine(
                    $"Workspace symbol index ready in {elapsed.Elapsed.TotalSeconds.ToString("F1", CultureInfo.InvariantCulture)} s. {n} C/AL object(s).");
                // Null is how the F# unit value is returned from C#.
                return null;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Initial workspace load failed");
                Console.Error.WriteLine($"Workspace load failed: {ex.Message}");
                // The bare throw keeps the original stack trace, so the caller sees the same
                // exception after it has been logged.
                throw;
            }
        }

        /// <summary>The full path of an existing workspace folder; Error when it is missing.</summary>
        internal static FSharpResult<string, string> resolveWorkspace(string workspace)
        {
            // Null, empty and whitespace-only input fail here without touching the file system.
            if (string.IsNullOrWhiteSpace(workspace))
                return FSharpResult<string, string>.NewError("No workspace folder given.");
            // A relative path is resolved against the current directory; for example, "ws" run
            // from /home/x becomes /home/x/ws.
            var full = Path.GetFullPath(workspace);
            return Directory.Exists(full)
                ? FSharpResult<string, string>.NewOk(full)
                : FSharpResult<string, string>.NewError($"Workspace folder not found: {full}");
        }

        /// <summary>
        /// The HTTP transport: reserves the port (pinned or scanned), starts the workspace load in the background,
        /// serves MCP on http://localhost:port until cancelled (Ctrl+C).
        /// </summary>
        internal static async Task<int> runAsync(
            string workspace, PortMode portMode, HeadlessLoader.LoadSettings loadSettings, string logFile, LogEventLevel logLevel,
            McpSchemaValidationConfig validationConfig, CancellationToken cancellationToken)
        {
            // A bad workspace exits with UnrecognizedWorkspaceType, as the stdio transport also
            // does.
            var resolved = resolveWorkspace(workspace);
            if (resolved.IsError)
            {
                Console.Error.WriteLine(resolved.ErrorValue);
                return (int)PrismCmdExit.UnrecognizedWorkspaceType;
            }

            FSharpList<TcpListener> reservation;
            int port;
            // A Scan reserves the first usable port in its range; any other PortMode is cast to
            // Pinned and uses its single port.
            if (portMode is PortMode.Scan scan)
            {
                // On success, the tuple holds the open listeners and the chosen port; its third
                // item is not used here.
                var found = tryReserveFromRange(scan.low, scan.high);
                if (found.IsError)
                {
                    Console.Error.WriteLine($"--port-search {scan.spec}: {found.ErrorValue}");
                    return (int)PrismCmdExit.GenericError;
                }
                (reservation, port, _) = found.ResultValue;
            }
            else
            {
                port = ((PortMode.Pinned)portMode).port;
                var reserved = tryReserveLoopbackPort(port);
                if (reserved.IsError)
                {
                    // When a pinned port is taken, the loopback holder's process is looked up only
                    // to make the message more specific; the exit code is GenericError either way.
                    var holder = tryFindLoopbackHolder(port);
                    Console.Error.WriteLine(holder == null
                        ? $"Port {port} is not free: {reserved.ErrorValue}"
                        : $"Port {port} is held by process {holder.Value.Item1} ({holder.Value.Item2}).");
                    return (int)PrismCmdExit.GenericError;
                }
                // The listeners stay open until just before the server binds, so no other process
                // can take the port in between.
                reservation = reserved.ResultValue;
            }

            // Logging is configured only after the port is secured, so a port failure exits before
            // any log file is set up.
            Common.configureLogger(logFile, logLevel);
            ILogger logger = Serilog.Log.Logger;
            // The comparison is by reference, so any config other than the exact Default instance
            // prints this note; the HTTP server is never given that config.
            if (!ReferenceEquals(validationConfig, McpSchemaValidationConfigModule.Default))
                Console.Error.WriteLine("--validate-tool-schema applies to the stdio transport only; the HTTP server uses its default validation.");
            // The provider is built before the host starts and is handed to it below.
            var workspaceProvider = buildWorkspaceLifecycle(resolved.ResultValue, loadSettings, logger, cancellationToken);
            var url = $"http://localhost:{port}";
            // The reservation is released only now, right before the server binds the same port.
            stopAll(reservation);
            // The F# async is started as a task under the run's token; awaiting it yields the
            // started app.
            var app = await FSharpAsync.StartAsTask(
                McpHost.startHttpServerAsync(workspaceProvider, url, defaultLicenseProvider(), logger), null, FSharpOption<CancellationToken>.Some(cancellationToken));
            try
            {
                writeHttpBanner(url);
                // The infinite delay keeps the server running; cancellation (Ctrl+C) ends it with
                // OperationCanceledException, which is the normal way out.
                await Task.Delay(Timeout.Infinite, cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Shutdown uses CancellationToken.None because the run's token is already
                // cancelled at this point and would cut the stop short.
                await app.StopAsync(CancellationToken.None);
                await app.DisposeAsync();
            }
            Console.Error.WriteLine("MCP server stopped.");
            // A cancelled run still counts as a normal stop and exits with Ok.
            return (int)PrismCmdExit.Ok;
        }

        /// <summary>
        /// The stdio transport: JSON-RPC on stdin/stdout, diagnostics on stderr, until stdin closes or the run
        /// is cancelled.
        /// </summary>
        internal static async Task<int> runStdioAsync(
            string workspace, HeadlessLoader.LoadSettings loadSettings, string logFile, LogEventLevel logLevel,
            McpSchemaValidationConfig validationConfig, CancellationToken cancellationToken)
        {
            var resolved = resolveWorkspace(workspace);
            if (resolved.IsError)
            {
                Console.Error.WriteLine(resolved.ErrorValue);
                return (int)PrismCmdExit.UnrecognizedWorkspaceType;
            }

            // Stdio needs no port, so logging is configured right after the workspace check.
            Common.configureLogger(logFile, logLevel);
            ILogger logger = Serilog.Log.Logger;
            var workspaceProvider = buildWorkspaceLifecycle(resolved.ResultValue, loadSettings, logger, cancellationToken);
            using IHost host = McpHost.buildStdioServerWithValidation(workspaceProvider, defaultLicenseProvider(), validationConfig, logger);
            writeStdioBanner();
            try
            {
                // The call returns when the host stops; a cancellation is swallowed below so that
                // the exit code stays Ok.
                await host.RunAsync(cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            return (int)PrismCmdExit.Ok;
        }
    }
}
