/*
 * Builds the `mcp` (HTTP) and `stdio` subcommands and the helpers their handlers run before
 * handing off to the server loops. Each handler reads its values from the parse result and
 * resolves load settings through its own LoadOptions instance. The HTTP handler also turns --port
 * or --port-search into a PortMode. Any such error goes to standard error and ends the command
 * with -1 before a server starts. Port reservation binds loopback listeners one port at a time and
 * returns the live listeners, so the port stays held by this process. Workspace loading starts on
 * the thread pool, and the provider gets a reloader it can call later.
 */
using System;
using System.CommandLine;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.PrismCmd
{
    /// MCP (Model Context Protocol) front end: the `mcp` (HTTP) and `stdio` subcommands that expose
    /// the loaded Prism workspace as a typed tool surface.
    public static partial class McpServer
    {
        /// The process (pid and name) that owns the given port, if any.
        internal static FSharpOption<Tuple<int, string>> tryFindLoopbackHolder(int port)
        {
            // A None owner is returned as null, which is how F# represents None for FSharpOption,
            // so F# callers see None.
            var owner = McpPortProbe.tryGetOwningProcess(port);
            if (owner.IsNone)
                return null;
            var (pid, name) = owner.Value;
            return FSharpOption<Tuple<int, string>>.Some(Tuple.Create(pid, name));
        }

        /// Parses a --port-search spec into an inclusive (low, high) pair.
        /// Accepted shapes: "N" (single port, low == high), "L..M" (explicit range), "L.." (high defaults to 65535).
        /// Both bounds must be in [1, 65535] and low <= high. Returns Error on a malformed spec.
        internal static FSharpResult<Tuple<int, int>, string> parsePortRange(string spec)
        {
            // A null spec is treated like an empty one, so both give the "port spec is empty"
            // error rather than throwing.
            string trimmed = spec == null ? "" : spec.Trim();
            if (string.IsNullOrEmpty(trimmed))
                return FSharpResult<Tuple<int, int>, string>.NewError("port spec is empty");
            return parsePortRangeSpec(trimmed);
        }

        private static FSharpResult<int, string> parseLowBound(string trimmed, string loStr)
        {
            // Both the parse and the range check must pass. For example "0" parses but fails the
            // port check, and "abc" fails to parse; each gives the same error, which quotes the
            // whole spec for context.
            if (int.TryParse(loStr, out var low) && isValidPort(low))
                return FSharpResult<int, string>.NewOk(low);
            return FSharpResult<int, string>.NewError($"invalid low bound \"{loStr}\" in \"{trimmed}\" (expected integer in 1..65535)");
        }

        private static FSharpResult<int, string> parseHighBound(string trimmed, string hiStr)
        {
            // An empty high side means an open range. For example "8000.." gives hiStr "" and so
            // (8000, 65535).
            if (string.Equals(hiStr, ""))
                return FSharpResult<int, string>.NewOk(65535);
            if (int.TryParse(hiStr, out var high) && isValidPort(high))
                return FSharpResult<int, string>.NewOk(high);
            return FSharpResult<int, string>.NewError($"invalid high bound \"{hiStr}\" in \"{trimmed}\" (expected integer in 1..65535)");
        }

        private static FSharpResult<Tuple<int, int>, string> parsePortRangeSpec(string trimmed)
        {
            // Only the first ".." splits the spec. For example "8000..9000..1" leaves hiStr
            // "9000..1", which fails to parse and is reported as a bad high bound.
            int sepIdx = trimmed.IndexOf("..", StringComparison.Ordinal);
            if (sepIdx < 0)
            {
                // Single-port form: "N".
                if (int.TryParse(trimmed, out var n) && isValidPort(n))
                    return FSharpResult<Tuple<int, int>, string>.NewOk(Tuple.Create(n, n));
                return FSharpResult<Tuple<int, int>, string>.NewError($"invalid port \"{trimmed}\" (expected integer in 1..65535)");
            }
            // Each side is trimmed on its own, so "8000 .. 8100" parses like "8000..8100". An
            // empty low side, as in "..9000", fails to parse and is an error.
            string loStr = trimmed.Substring(0, sepIdx).Trim();
            string hiStr = trimmed.Substring(sepIdx + 2).Trim();
            var lo = parseLowBound(trimmed, loStr);
            var hi = parseHighBound(trimmed, hiStr);
            // Both bounds are parsed before either is checked, and a low-bound error is reported
            // before a high-bound one.
            if (lo.IsError)
                return FSharpResult<Tuple<int, int>, string>.NewError(lo.ErrorValue);
            if (hi.IsError)
                return FSharpResult<Tuple<int, int>, string>.NewError(hi.ErrorValue);
            // Equal bounds are allowed. For example "8080..8080" gives (8080, 8080), the same as
            // the single-port form "8080".
            if (lo.ResultValue <= hi.ResultValue)
                return FSharpResult<Tuple<int, int>, string>.NewOk(Tuple.Create(lo.ResultValue, hi.ResultValue));
            return FSharpResult<Tuple<int, int>, string>.NewError($"invalid range \"{trimmed}\" (low {lo.ResultValue} > high {hi.ResultValue})");
        }

        /// PortMode describes how startup picks its dedicated port: Pinned binds exactly the given port
        /// (--port, or the default); Scan walks the [low..high] range (--port-search) and keeps the original spec.
        public abstract record PortMode
        {
            /// <summary>
            /// The private constructor means only the nested records can derive, so Pinned and Scan
            /// are the only cases a pattern match must handle.
            /// </summary>
            private PortMode() { }

            public record Pinned(int port) : PortMode;

            public record Scan(int low, int high, string spec) : PortMode;
        }

        /// Release a sequence of TCP listeners, ignoring individual stop failures.
        internal static void stopAll(FSharpList<TcpListener> listeners)
        {
            foreach (var listener in listeners)
            {
                // Each Stop is wrapped on its own, so one failing listener does not keep the rest
                // from being stopped.
                try
                {
                    listener.Stop();
                }
                catch (Exception)
                {
                }
            }
        }

        /// Reserve a loopback port for the lifetime of the returned listener(s). On dual-stack hosts 127.0.0.1 and
        /// ::1 are bound separately; if the ::1 bind fails the 127.0.0.1 listener is closed again, so a partial
        /// reservation never lingers.
        public static FSharpResult<FSharpList<TcpListener>, string> tryReserveLoopbackPort(int port)
        {
            // The IPv4 loopback is always tried first; if it cannot be bound, no IPv6 bind is
            // tried and nothing is left open.
            var v4Result = startExclusiveListener(IPAddress.Loopback, port);
            if (v4Result.IsError)
                return FSharpResult<FSharpList<TcpListener>, string>.NewError(v4Result.ErrorValue);
            var v4 = v4Result.ResultValue;
            // Without OS IPv6 support, the IPv4 listener alone counts as a full reservation.
            if (!Socket.OSSupportsIPv6)
                return FSharpResult<FSharpList<TcpListener>, string>.NewOk(FSharpList<TcpListener>.Cons(v4, FSharpList<TcpListener>.Empty));
            var v6Result = startExclusiveListener(IPAddress.IPv6Loopback, port);
            // On success the list holds the IPv4 listener first, then the IPv6 one; the caller
            // owns both and must stop them to free the port.
            if (v6Result.IsOk)
                return FSharpResult<FSharpList<TcpListener>, string>.NewOk(
                    FSharpList<TcpListener>.Cons(v4, FSharpList<TcpListener>.Cons(v6Result.ResultValue, FSharpList<TcpListener>.Empty)));
            // Defensive close: don't leave v4 bound if v6 fails.
            stopAll(FSharpList<TcpListener>.Cons(v4, FSharpList<TcpListener>.Empty));
            return FSharpResult<FSharpList<TcpListener>, string>.NewError(v6Result.ErrorValue);
        }

        /// Walk [low..high] inclusive, returning the listeners held at the first port that could be reserved, that
        /// port, and the number of ports tried. When the range is exhausted the error names the last failure.
        public static FSharpResult<Tuple<FSharpList<TcpListener>, int, int>, string> tryReserveFromRange(int low, int high)
        {
            // This initial error is replaced in every branch that ends the loop, because the first
            // pass always either succeeds or hits p >= high.
            var verdict = FSharpResult<Tuple<FSharpList<TcpListener>, int, int>, string>.NewError("no ports tried");
            // `tried` counts the ports attempted, including the one that succeeded. For example,
            // with 8000..8002 where 8000 is busy and 8001 is free, the result is (listeners, 8001,
            // 2).
            int p = low;
            int tried = 0;
            bool stop = false;
            while (!stop)
            {
                tried = tried + 1;
                var reserved = tryReserveLoopbackPort(p);
                if (reserved.IsOk)
                {
                    verdict = FSharpResult<Tuple<FSharpList<TcpListener>, int, int>, string>.NewOk(Tuple.Create(reserved.ResultValue, p, tried));
                    stop = true;
                }
                else if (p >= high)
                {
                    string e = reserved.ErrorValue;
                    // For a single-port range the raw reservation error is returned unchanged; for
                    // a real range it is wrapped with the range, the count and the last port.
                    verdict = FSharpResult<Tuple<FSharpList<TcpListener>, int, int>, string>.NewError(
                        low == high
                            ? e
                            : $"no free port in range {low}..{high} after scanning {tried} ports (last error on {p}: {e})");
                    stop = true;
                }
                else
                {
                    p = p + 1;
                }
            }
            return verdict;
        }

        /// True when stdin and stdout are both redirected, i.e. an MCP host spawned this process over piped stdio.
        /// Setting PRISM_MCP_ALLOW_REDIRECTED_IO to anything other than empty, "0" or "false" turns the check off.
        internal static bool detectStdioMcpChildLaunch()
        {
            var env = Environment.GetEnvironmentVariable("PRISM_MCP_ALLOW_REDIRECTED_IO");
            // An unset or empty variable, exactly "0", or "false" in any letter case leaves the
            // check on; any other value disables it.
            bool allowOverride =
                env != null &&
                env.Length != 0 &&
                !string.Equals(env, "0") &&
                !string.Equals(env, "false", StringComparison.OrdinalIgnoreCase);
            // Both streams must be redirected. Redirecting only stdin, or only stdout, is treated
            // as an ordinary launch.
            if (!allowOverride && Console.IsInputRedirected)
                return Console.IsOutputRedirected;
            return false;
        }

        /// Resolve the license used to gate the MCP tool surface from the live LicenseManager; the profile is
        /// read again each time the provider asks for it.
        public static McpLicenseProvider defaultLicenseProvider()
        {
            // The Unit argument is ignored; each call goes to the license manager's singleton and
            // its currently active application profile.
            return McpLicenseProvider.Live(FuncConvert.FromFunc<Unit, PrismApplicationProfile>(_ => LicenseManager.Instance.Load().ActiveApplicationProfile));
        }

        /// Builds the workspace provider, installs its reloader and schedules its initial load on the thread pool,
        /// outside the MCP server host.
        internal static McpWorkspaceProvider buildWorkspaceLifecycle(string resolvedPath, HeadlessLoader.LoadSettings loadSettings, ILogger logger, CancellationToken cancellationToken)
        {
            var workspaceProvider = new McpWorkspaceProvider();
            // The tag "cli" and the encoding's web name and code page are copied next to the
            // filters, so the provider carries a description of how the workspace was loaded.
            workspaceProvider.LoadSettings = FSharpOption<WorkspaceLoadSettings>.Some(new WorkspaceLoadSettings(
                "cli", loadSettings.Encoding.WebName, loadSettings.Encoding.CodePage,
                loadSettings.FileIncludeFilter, loadSettings.FileExcludeFilter, loadSettings.DirectoryExcludeFilter));
            // Delay makes each run of the returned async call reloadWorkspaceAsync anew, so every
            // reload builds a fresh task instead of replaying one created when the reloader was
            // installed.
            workspaceProvider.Reloader = FSharpOption<FSharpFunc<Unit, FSharpAsync<FSharpResult<WorkspaceSnapshot, string>>>>.Some(
                FuncConvert.FromFunc<Unit, FSharpAsync<FSharpResult<WorkspaceSnapshot, string>>>(_ =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                        FuncConvert.FromFunc<Unit, FSharpAsync<FSharpResult<WorkspaceSnapshot, string>>>(__ =>
                            FSharpAsync.AwaitTask(reloadWorkspaceAsync(resolvedPath, loadSettings, logger, workspaceProvider))))));
            // The initial load is fire-and-forget: the provider is returned at once, before
            // loading finishes. Only this load observes the command's cancellation token.
            Task.Run(() =>
                workspaceProvider.RunInitialLoadAsync(
                    FuncConvert.FromFunc<Unit, Task<Unit>>(_ =>
                        loadInitialWorkspaceAsync(resolvedPath, loadSettings, logger, cancellationToken, workspaceProvider))));
            return workspaceProvider;
        }

        private static async Task<FSharpResult<WorkspaceSnapshot, string>> reloadWorkspaceAsync(
            string resolvedPath, HeadlessLoader.LoadSettings loadSettings, ILogger logger, McpWorkspaceProvider workspaceProvider)
        {
            try
            {
                // Progress and timing go to standard error, keeping stdout free; the stdio
                // transport uses stdout for JSON-RPC.
                Console.Error.WriteLine("Reloading workspace symbol index...");
                var elapsed = Stopwatch.StartNew();
                var progress = FuncConvert.FromAction<string, double>((phase, percent) => workspaceProvider.ReportReloadProgress(phase, percent));
                // Reloads run with CancellationToken.None, so a started reload is not cut short by
                // the command's cancellation.
                var istore = await HeadlessLoader.loadWithProgressAsync(loadSettings, resolvedPath, progress).Invoke(CancellationToken.None);
                // The snapshot holds the raw index and also the store that wraps it.
                var snapshot = new WorkspaceSnapshot(istore.UnderlyingIndex, FSharpOption<ObjectIndexStore>.Some(istore));
                int n = istore.UnderlyingIndex.ParsedObjects.Count();
                Console.Error.WriteLine(
                    $"Workspace reload complete in {elapsed.Elapsed.TotalSeconds.ToString("F1", CultureInfo.InvariantCulture)} s. {n} C/AL object(s).");
                return FSharpResult<WorkspaceSnapshot, string>.NewOk(snapshot);
            }
            catch (Exception ex)
            {
                // Every exception, including load failures, is logged with its stack and returned
                // as an Error carrying only the message, so the provider receives a result rather
                // than a throw.
                logger.Error(ex, "Workspace reload failed");
                return FSharpResult<WorkspaceSnapshot, string>.NewError(ex.Message);
            }
        }

        /// The load options shared by both transports: the text encoding and the file and directory filters of
        /// directory stores.
        public sealed record LoadOptions(
            Option<string> Encoding,
            Option<string> FileIncludeFilter,
            Option<string> FileExcludeFilter,
            Option<string> DirectoryExcludeFilter)
        {
            public static LoadOptions Create()
            {
                // Each call creates new option objects, so each subcommand has its own set; this
                // is why both mcpLoadOptions and stdioLoadOptions exist.
                return new LoadOptions(
                    stringOption("--encoding", "Text encoding of the exported object files: a name such as windows-1252 or a code page number such as 850 (default: the system's OEM code page, as the desktop's Default object encoding setting)."),
                    stringOption("--file-include-filter", "Directory stores: load only files whose name matches, with * and ? wildcards and | between names, e.g. \"*.txt\" (default: every file)."),
                    stringOption("--file-exclude-filter", "Directory stores: skip files whose name matches, in the same syntax (default: none)."),
                    stringOption("--directory-exclude-filter", "Directory stores: skip directories whose name matches, in the same syntax (default: none)."));
            }

            /// Add every load option to a subcommand: both MCP transports take the same four input kinds.
            public void AddTo(Command cmd)
            {
                cmd.Options.Add(Encoding); cmd.Options.Add(FileIncludeFilter);
                cmd.Options.Add(FileExcludeFilter); cmd.Options.Add(DirectoryExcludeFilter);
            }

            /// Build the load settings from the current parse result, warning on departures. Error: an unrecognised code page.
            public FSharpResult<HeadlessLoader.LoadSettings, string> Resolve(ParseResult parseResult)
            {
                // Setting creation may fail, as on an unrecognised code page; in that case no
                // departures are printed and the error is passed on to the handler.
                var result = HeadlessLoader.LoadSettings.TryCreate(
                    parseResult.GetValue(Encoding), parseResult.GetValue(FileIncludeFilter),
                    parseResult.GetValue(FileExcludeFilter), parseResult.GetValue(DirectoryExcludeFilter));
                if (result.IsOk)
                {
                    // Departures are only printed as warnings and do not stop startup.
                    foreach (var departure in result.ResultValue.Departures)
                        Console.Error.WriteLine(departure);
                }
                return result;
            }
        }

        internal static readonly Argument<string> mcpWorkspaceArgument = workspaceArgument();

        /// <summary>
        /// The default of -1 is a sentinel meaning "not given", since valid ports start at 1; the
        /// handler maps it to 47821 only when --port-search is also absent.
        /// </summary>
        internal static readonly Option<int> portOption = new Option<int>("--port")
        {
            Description = "TCP port to bind on. Defaults to 47821 if neither --port nor --port-search is specified.",
            DefaultValueFactory = _ => -1
        };

        internal static readonly Option<string> portSearchOption = new Option<string>("--port-search")
        {
            Description = "Scan for a free port instead of binding a fixed one. Either a single port ('8080') or an inclusive range ('8000..8999', or the open range '8000..'). Each candidate is reserved on the loopback addresses (127.0.0.1 and ::1) through an exclusive listener; a port that cannot be reserved is skipped and the next one tried. Cannot be combined with --port."
        };

        /// <summary>
        /// The empty-string default stands for "no file path given", which is later told apart from
        /// a supplied path.
        /// </summary>
        internal static readonly Option<string> mcpLogFileOption = new Option<string>("--log-file")
        {
            Description = "Optional log file path. Omit to route the server's diagnostic events to OS-native observability (macOS unified logging, the systemd journal, or the Windows event log). Supplying this path keeps the per-process file sink.",
            DefaultValueFactory = _ => ""
        };

        internal static readonly Option<LogEventLevel> mcpLogLevelOption = new Option<LogEventLevel>("--log-level")
        {
            Description = "Minimum severity recorded to the MCP log (file or OS-native)."
        };

        internal static readonly Option<bool> mcpSkipLicenseCheckOption = new Option<bool>("--no-license-check")
        {
            Description = "Accepted for compatibility with test scripts; it does not skip license verification: the live license's profile still decides which tools are offered."
        };

        internal static readonly Option<bool> mcpSchemaValidationOption = Param.asBoolFlag(new Option<bool>("--validate-tool-schema")
        {
            Description = "Validate every received tool-input object against the tool's advertised inputSchema at the server boundary, rejecting calls that do not conform with -32602 Invalid params. Diagnostic switch; the same check your own tests can perform via Vallavan.Services.ModelContextProtocol.McpHttpIntegrationHarness.ValidateAgainstSchema."
        });

        internal static readonly LoadOptions mcpLoadOptions = LoadOptions.Create();

        public static Command command { get; } = buildMcpCommand();

        private static Command buildMcpCommand()
        {
            var cmd = new Command("mcp",
                "Run as an MCP (Model Context Protocol) server over HTTP SSE so an attached LLM client can browse, search, and edit the loaded Prism / NAV workspace via typed tools.");
            cmd.Arguments.Add(mcpWorkspaceArgument);
            cmd.Options.Add(portSearchOption);
            cmd.Options.Add(portOption);
            cmd.Options.Add(mcpLogFileOption);
            cmd.Options.Add(mcpLogLevelOption);
            cmd.Options.Add(Param.asBoolFlag(new Option<bool>("--no-color") { Description = "Disable colour output from the terminal logger." }));
            cmd.Options.Add(mcpSkipLicenseCheckOption);
            cmd.Options.Add(mcpSchemaValidationOption);
            mcpLoadOptions.AddTo(cmd);
            // The handler's Task<int> becomes the process exit code.
            cmd.SetAction((parseResult, cancellationToken) => handleMcpCommand(parseResult, cancellationToken));
            return cmd;
        }

        private static Task<int> handleMcpCommand(ParseResult parseResult, CancellationToken cancellationToken)
        {
            string workspace = parseResult.GetValue(mcpWorkspaceArgument);
            int port = parseResult.GetValue(portOption);
            string portSearch = parseResult.GetValue(portSearchOption);
            string logFileRaw = parseResult.GetValue(mcpLogFileOption);
            LogEventLevel logLevel = parseResult.GetValue(mcpLogLevelOption);
            McpSchemaValidationConfig validationConfig = resolveValidationConfig(
                parseResult.GetValue(mcpSchemaValidationOption), parseResult.GetValue(mcpSkipLicenseCheckOption));
            // Any non-negative value counts as given, so an explicit "--port 0" falls into the
            // range check below and is rejected.
            bool portGiven = port >= 0;
            // A whitespace-only --port-search counts as not given, which also keeps parsePortRange
            // from reporting an empty spec here.
            bool searchGiven = !string.IsNullOrWhiteSpace(portSearch);
            FSharpResult<PortMode, string> portMode;
            if (portGiven && searchGiven)
            {
                portMode = FSharpResult<PortMode, string>.NewError("--port and --port-search are mutually exclusive; pass one or the other.");
            }
            else if (searchGiven)
            {
                var range = parsePortRange(portSearch);
                // The untrimmed spec is kept in Scan for display, while the bounds come from the
                // trimmed parse.
                portMode = range.IsOk
                    ? FSharpResult<PortMode, string>.NewOk(new PortMode.Scan(range.ResultValue.Item1, range.ResultValue.Item2, portSearch))
                    : FSharpResult<PortMode, string>.NewError("Invalid --port-search value: " + range.ErrorValue);
            }
            else if (portGiven)
            {
                portMode = port < 1 || port > 65535
                    ? FSharpResult<PortMode, string>.NewError($"Invalid --port value {port} (expected integer in 1..65535).")
                    : FSharpResult<PortMode, string>.NewOk(new PortMode.Pinned(port));
            }
            else
            {
                portMode = FSharpResult<PortMode, string>.NewOk(new PortMode.Pinned(47821));
            }

            // When the parent spawned us over piped stdio, refuse rather than bind a port the host could never
            // reach.
            if (detectStdioMcpChildLaunch())
            {
                // This check runs before load settings are resolved and even when portMode is an
                // error; in that case the message falls back to the default port. A Scan shows its
                // low bound.
                int displayPort = 47821;
                if (portMode.IsOk)
                {
                    displayPort = portMode.ResultValue is PortMode.Scan scan
                        ? scan.low
                        : ((PortMode.Pinned)portMode.ResultValue).port;
                }
                writeStdioRefusal(displayPort);
                return Task.FromResult(-31);
            }

            // Load settings are resolved even when portMode already failed, so both problems are
            // computed. Only one message is printed, and the port error takes precedence.
            var loadSettings = mcpLoadOptions.Resolve(parseResult);
            if (portMode.IsError || loadSettings.IsError)
            {
                Console.Error.WriteLine(portMode.IsError ? portMode.ErrorValue : loadSettings.ErrorValue);
                return Task.FromResult(-1);
            }
            // runAsync receives only validated values: a well-formed PortMode and load settings
            // that created successfully.
            return runAsync(workspace, portMode.ResultValue, loadSettings.ResultValue, logFileRaw, logLevel, validationConfig, cancellationToken);
        }

        /// <summary>
        /// The stdio subcommand gets its own argument and option objects, separate from the HTTP
        /// ones, even where they match.
        /// </summary>
        internal static readonly Argument<string> stdioWorkspaceArgument = workspaceArgument();

        internal static readonly Option<string> stdioLogFileOption = new Option<string>("--log-file")
        {
            Description = "Optional log file path. Omit to route the server's diagnostic events to OS-native observability (macOS unified logging, the systemd journal, or the Windows event log). Supplying this path keeps the per-process file sink.",
            DefaultValueFactory = _ => ""
        };

        internal static readonly Option<LogEventLevel> stdioLogLevelOption = new Option<LogEventLevel>("--log-level")
        {
            Description = "Minimum severity recorded to the MCP log (file or OS-native)."
        };

        internal static readonly Option<bool> stdioSkipLicenseCheckOption = new Option<bool>("--no-license-check")
        {
            Description = "Accepted for compatibility with test scripts; it does not skip license verification: the live license's profile still decides which tools are offered."
        };

        internal static readonly Option<bool> stdioSchemaValidationOption = Param.asBoolFlag(new Option<bool>("--validate-tool-schema")
        {
            Description = "Validate every received tool-input object against the tool's advertised inputSchema at the server boundary, rejecting calls that do not conform with -32602 Invalid params. Diagnostic switch; the same check your own tests can perform via Vallavan.Services.ModelContextProtocol.McpHttpIntegrationHarness.ValidateAgainstSchema."
        });

        internal static readonly LoadOptions stdioLoadOptions = LoadOptions.Create();

        /// Stdio transport subcommand: the MCP host spawns this binary and exchanges JSON-RPC over its stdin and
        /// stdout, so no port is involved.
        public static Command stdioCommand { get; } = buildStdioCommand();

        private static Command buildStdioCommand()
        {
            var cmd = new Command("stdio",
                "Run as an MCP (Model Context Protocol) server over stdio: read JSON-RPC from stdin, write tool responses to stdout, and release ownership of stdout to whatever spawns this process. The MCP host supplies these streams as anonymous pipes; the recommended host-side wiring is to spawn this binary with WorkingDirectory set to --workspace, so any incidental diagnostic file the binary happens to write (for example a file sink root) lands out of the user's way.");
            cmd.Arguments.Add(stdioWorkspaceArgument);
            cmd.Options.Add(stdioLogFileOption);
            cmd.Options.Add(stdioLogLevelOption);
            cmd.Options.Add(Param.asBoolFlag(new Option<bool>("--no-color") { Description = "Disable colour output from the terminal logger; the MCP host has no terminal to draw on." }));
            cmd.Options.Add(stdioSkipLicenseCheckOption);
            cmd.Options.Add(stdioSchemaValidationOption);
            stdioLoadOptions.AddTo(cmd);
            cmd.SetAction((parseResult, cancellationToken) => handleStdioCommand(parseResult, cancellationToken));
            return cmd;
        }

        /// <summary>
        /// Stdio has no port handling and no redirected-stream refusal; redirected stdin and stdout
        /// are how this transport is expected to run.
        /// </summary>
        private static Task<int> handleStdioCommand(ParseResult parseResult, CancellationToken cancellationToken)
        {
            string workspace = parseResult.GetValue(stdioWorkspaceArgument);
            string logFileRaw = parseResult.GetValue(stdioLogFileOption);
            LogEventLevel logLevel = parseResult.GetValue(stdioLogLevelOption);
            McpSchemaValidationConfig validationConfig = resolveValidationConfig(
                parseResult.GetValue(stdioSchemaValidationOption), parseResult.GetValue(stdioSkipLicenseCheckOption));
            // A failed resolve ends the command with -1 before the server starts, the same exit
            // value the HTTP handler uses.
            var loadSettings = stdioLoadOptions.Resolve(parseResult);
            if (loadSettings.IsError)
            {
                Console.Error.WriteLine(loadSettings.ErrorValue);
                return Task.FromResult(-1);
            }
            return runStdioAsync(workspace, loadSettings.ResultValue, logFileRaw, logLevel, validationConfig, cancellationToken);
        }

        /// <summary>
        /// The telemetry event is emitted before any banner text is written to standard error.
        /// </summary>
        internal static void writeHttpBanner(string url)
        {
            McpTelemetryFilters.emitServerStarted();
            Console.Error.WriteLine($"MCP server is running on {url}");
            Console.Error.WriteLine($"Workspace symbol index is loading in the background; a call to a tool that needs it waits up to {holdSeconds} s for it (status: mcp://workspace/symbols/status).");
            Console.Error.WriteLine("Press Ctrl+C to stop.");
        }

        /// <summary>
        /// Every banner line goes to standard error because stdout carries the JSON-RPC responses
        /// in this mode.
        /// </summary>
        internal static void writeStdioBanner()
        {
            McpTelemetryFilters.emitServerStarted();
            Console.Error.WriteLine("MCP stdio server is running. Reading JSON-RPC from stdin, writing to stdout.");
            Console.Error.WriteLine($"Workspace symbol index is loading in the background; a call to a tool that needs it waits up to {holdSeconds} s for it (status: mcp://workspace/symbols/status).");
            Console.Error.WriteLine("Close stdin (Ctrl+D / Ctrl+Z) or send SIGINT to stop.");
        }
    }
}
