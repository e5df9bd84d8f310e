namespace IxdaRio.Views.Pages;

using System;
using System.Collections.Generic;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Tools;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.Messaging;
using IxdaRio.Mvvm.Messaging.Messages;
using CommunityToolkit.Mvvm.ComponentModel;
using ModelContextProtocol.Client;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public sealed partial class McpHostServiceViewModel : PageViewModel,
    IDisposable
{
    /// <summary>
    /// How often the port and the workspace symbol state are rechecked. Loading
    /// completes on its own, so this is what turns the status dot green without
    /// a restart.
    /// </summary>
    static readonly TimeSpan PortPollInterval = TimeSpan.FromSeconds(10);

    /// <summary>
    /// How old a port probe result may be. Covers bursts — a refresh after
    /// Start or Stop followed by the poll tick or a debounced edit — while
    /// still re-probing at least every 8 s, so the status stays truthful.
    /// </summary>
    static readonly TimeSpan PortProbeMaxAge = TimeSpan.FromSeconds(8);

    /// <summary>How long to wait after the last Port edit before probing.</summary>
    static readonly TimeSpan PortEditDebounce = TimeSpan.FromSeconds(2);

    /// <summary>How long a passing check stays on screen before draining away.</summary>
    static readonly TimeSpan HeartbeatSuccessLinger = TimeSpan.FromSeconds(8);

    /// <summary>How long a failure stays on screen — it's the one worth reading.</summary>
    static readonly TimeSpan HeartbeatFailureLinger = TimeSpan.FromSeconds(20);

    /// <summary>
    /// How long the result takes to dissolve once it has lingered out. Short
    /// enough to read as deliberate rather than sluggish.
    /// </summary>
    static readonly TimeSpan HeartbeatFadeDuration = TimeSpan.FromMilliseconds(500);

    public McpHostServiceViewModel(
        IMcpHostService service,
        string workspacePath,
        bool isMirror,
        IMcpServerPreferences preferences)
    {
        _service = service;
        _preferences = preferences;

        WorkspacePath = ToLocalPath(workspacePath);
        IsMirror = isMirror;

        IsRunning = service.IsRunning;
        Port = ResolveInitialPort(service, preferences);

        // Seed the readiness dot from live state rather than waiting for the
        // poll on first paint.
        RefreshReadinessFromProviders();

        // The timer callback runs on a thread-pool thread. The port probe marshals its own
        // results, but the readiness refresh writes observable properties, so it has to be
        // dispatched to the UI thread.
        _pollTimer = new Timer(
            _ =>
            {
                // Fire-and-forget: a tick never waits for the previous probe. Overlap is kept
                // cheap by the cached probe and its max age.
                _ = RefreshPortAvailabilityAsync();
                _ = SetOnUiAsync(RefreshReadinessFromProviders);
            },
            null,
            PortPollInterval,
            PortPollInterval);
    }

    public void Dispose()
    {
        // Disposal is idempotent. Only the first caller gets past the exchange, so a second
        // Dispose cannot cancel or dispose the same token sources twice.
        if (Interlocked.Exchange(ref _disposed, 1) != 0) {
            return;
        }

        _pollTimer?.Dispose();

        // Swap the field to null before cancelling, so a concurrent edit or heartbeat cannot pick
        // up a source that is about to be disposed.
        CancellationTokenSource? debounce = Interlocked.Exchange(ref _portEditDebounceCts, null);
        debounce?.Cancel();
        debounce?.Dispose();

        CancellationTokenSource? heartbeat = Interlocked.Exchange(ref _heartbeatExpireCts, null);
        heartbeat?.Cancel();
        heartbeat?.Dispose();
    }

    public string WorkspacePath { get; }

    /// <summary>
    /// A file URI to its local path; anything else is returned as given.
    /// Results are displayed to the user, so mirrors show "/home/.../name.Mirror.json"
    /// rather than "file:///home/.../name.Mirror.json".
    /// </summary>
    static string ToLocalPath(string address) =>
        Uri.TryCreate(address, UriKind.Absolute, out var uri) && uri.IsFile
            ? uri.LocalPath
            : address;

    /// <summary>
    /// True when a real workspace is open. Drives the placeholder shown in the
    /// summary and on the command lines when there isn't one.
    /// </summary>
    public bool HasWorkspacePath => !IsMirror && !string.IsNullOrEmpty(WorkspacePath);

    /// <summary>
    /// True when the open workspace is a codebase mirror. A mirror has no
    /// source files to serve, so the satellite consoles have nothing to show —
    /// the header renders a light blue outline instead.
    /// </summary>
    public bool IsMirror { get; }

    /// <summary>
    /// True on a mirror while the stdio entry is selected, which is when the
    /// two would otherwise disagree: this banner says the console is off, the
    /// snippet still carries the command to put it on.
    /// </summary>
    public bool IsStdioUnavailable => IsMirror && IsStdioConfigSelected;

    // ------------------------------------------------------------------
    // Lifecycle state
    // ------------------------------------------------------------------

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanStart))]
    [NotifyPropertyChangedFor(nameof(CanStop))]
    [NotifyPropertyChangedFor(nameof(CanFindFreePort))]
    [NotifyPropertyChangedFor(nameof(CanHeartbeat))]
    [NotifyPropertyChangedFor(nameof(Status))]
    [NotifyPropertyChangedFor(nameof(IsStatusRunning))]
    [NotifyPropertyChangedFor(nameof(EndpointUrl))]
    [NotifyCanExecuteChangedFor(nameof(StartCommand))]
    [NotifyCanExecuteChangedFor(nameof(StopCommand))]
    [NotifyCanExecuteChangedFor(nameof(FindFreePortCommand))]
    [NotifyCanExecuteChangedFor(nameof(HeartbeatCommand))]
    public partial bool IsRunning { get; private set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanStart))]
    [NotifyPropertyChangedFor(nameof(CanStop))]
    [NotifyPropertyChangedFor(nameof(CanFindFreePort))]
    [NotifyPropertyChangedFor(nameof(CanHeartbeat))]
    [NotifyPropertyChangedFor(nameof(Status))]
    [NotifyPropertyChangedFor(nameof(IsStatusRunning))]
    [NotifyCanExecuteChangedFor(nameof(StartCommand))]
    [NotifyCanExecuteChangedFor(nameof(StopCommand))]
    [NotifyCanExecuteChangedFor(nameof(FindFreePortCommand))]
    [NotifyCanExecuteChangedFor(nameof(HeartbeatCommand))]
    public partial bool IsChangingState { get; private set; }

    // Which transition is in flight, for labelling the status text. Kept apart
    // from IsChangingState on purpose: that flag gates toggles and probes off,
    // while this one is purely cosmetic.
    ChangeOperation CurrentOperation
    {
        get => _currentOperation;
        set
        {
            if (_currentOperation == value) {
                return;
            }

            _currentOperation = value;
            OnPropertyChanged(nameof(Status));
            OnPropertyChanged(nameof(IsStatusStarting));
            OnPropertyChanged(nameof(IsStatusStopping));
        }
    }

    // ------------------------------------------------------------------
    // Configuration
    // ------------------------------------------------------------------

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CommandLineExample))]
    [NotifyPropertyChangedFor(nameof(CommandLineExampleStdio))]
    [NotifyPropertyChangedFor(nameof(InspectorCommandLine))]
    [NotifyPropertyChangedFor(nameof(InspectorCommandLineStdio))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigSegments))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigJson))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigEntryJson))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigUsageNote))]
    [NotifyPropertyChangedFor(nameof(EndpointUrl))]
    [NotifyPropertyChangedFor(nameof(BrowserUrl))]
    [NotifyPropertyChangedFor(nameof(IsPortValid))]
    [NotifyPropertyChangedFor(nameof(CanStart))]
    [NotifyCanExecuteChangedFor(nameof(StartCommand))]
    [NotifyCanExecuteChangedFor(nameof(FindFreePortCommand))]
    public partial ushort Port { get; set; }

    static ushort ResolveInitialPort(IMcpHostService svc, IMcpServerPreferences prefs)
    {
        // A running service's actual port wins over the saved preference. Otherwise the page would
        // show a port different from the one the server is listening on.
        if (svc.Port.IsSome) {
            return (ushort)svc.Port.Value;
        }

        FSharpValueOption<int> last = prefs.LastUsedPort;

        if (last.IsSome) {
            return (ushort)last.Value;
        }

        // With neither a live nor a saved port, fall back to the first port of the default range
        // that FindFreePort searches.
        return 47821;
    }

    /// <summary>
    /// Result of the most recent one-shot port check; null means unknown
    /// (disconnected or not yet probed).
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PortStatusDescription))]
    [NotifyPropertyChangedFor(nameof(CanFindFreePort))]
    [NotifyCanExecuteChangedFor(nameof(FindFreePortCommand))]
    public partial bool? IsPortAvailable { get; private set; }

    /// <summary>
    /// A port probe is in flight — manual Refresh, Find Free, a debounced Port
    /// edit, the periodic poll, or the refresh after Start or Stop. Drives the
    /// spinner on the port status banner.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PortStatusDescription))]
    public partial bool IsCheckingPortAvailability { get; private set; }

    /// <summary>
    /// When the port is occupied by another local process, a short description
    /// ("Name (PID N)") from the last one-shot probe; null when free, unknown, or
    /// unresolvable. Surfaced in the status banner.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PortStatusDescription))]
    public partial string? PortOwnerDescription { get; private set; }

    public string PortStatusDescription
    {
        get
        {
            if (IsCheckingPortAvailability) {
                return "Checking port…";
            }

            if (!IsPortAvailable.HasValue) {
                return "Port status unknown";
            }

            if (IsPortAvailable.Value) {
                return "Port is available";
            }

            if (!string.IsNullOrEmpty(PortOwnerDescription)) {
                return $"Port is in use by {PortOwnerDescription}";
            }

            return "Port is in use";
        }
    }

    static string? TryDescribePortOwner(int port)
    {
        try {
            // Looking up the owning process can fail for reasons unrelated to the port, such as
            // access rights. Any exception yields no description, and the banner falls back to a
            // plain "in use".
            FSharpValueOption<(int, string)> owner = McpPortProbe.tryGetOwningProcess(port);

            if (owner.IsNone) {
                return null;
            }

            var (pid, name) = owner.Value;

            // A process whose name cannot be read is still reported by its PID, e.g. "PID 1234"
            // rather than "Name (PID 1234)".
            return string.IsNullOrEmpty(name) ? $"PID {pid}" : $"{name} (PID {pid})";
        } catch {
            return null;
        }
    }

    /// <summary>
    /// Runs a debounced availability probe after the user stops changing the
    /// Port value, so each edit does not trigger a probe of its own.
    /// </summary>
    async Task DelayedProbeAsync(CancellationToken ct)
    {
        try {
            // Each Port edit cancels the previous token, so only the last edit within the 2 s
            // window survives this delay and probes.
            await Task.Delay(PortEditDebounce, ct);
        } catch (TaskCanceledException) {
            return; // superseded by a newer edit, or disposed
        }

        // Disposal can land during the delay without cancelling this token in time, so re-check
        // before probing.
        if (Volatile.Read(ref _disposed) != 0) {
            return;
        }

        // This is the uncached probe: a value the user just typed deserves a fresh answer, not one
        // up to 8 s old.
        await RefreshPortAvailabilityNowAsync();
    }

    /// <summary>
    /// Periodic background check driven by the VM-owned poll timer. Coalesces
    /// with burst probes via a short max age, so lifecycle bursts do not stack
    /// multiple probes back-to-back. The probe itself runs off the main thread.
    /// </summary>
    public async Task RefreshPortAvailabilityAsync()
    {
        if (Volatile.Read(ref _disposed) != 0) {
            return;
        }

        // Port 0 is not a probe-able port. Report it as unavailable without touching the network,
        // and drop any owner line.
        if (Port < 1) {
            await SetOnUiAsync(() =>
            {
                IsPortAvailable = false;
                PortOwnerDescription = null;
            });
            return;
        }

        await SetOnUiAsync(() => IsCheckingPortAvailability = true);

        try {
            // Capture the port before leaving the UI thread, so the probe and the later staleness
            // check compare the same value.
            int port = Port;
            bool available = await Task.Run(() =>
                McpPortProbe.isAvailableCached(port, PortProbeMaxAge));

            string? owner = null;

            // While our own server is running, the port is expected to be taken by ourselves.
            // Naming an owner would misreport our listener as a foreign process.
            if (!available && !IsRunning) {
                owner = await Task.Run(() => TryDescribePortOwner(port));
            }

            await SetOnUiAsync(() =>
            {
                // Discard a result for a port the user has since changed, so an old answer never
                // overwrites the status of the current value.
                if (port != Port) {
                    return; // user edited the field while the check ran; a newer probe is chasing the latest value
                }

                IsPortAvailable = available;
                PortOwnerDescription = owner;
            });
        } finally {
            // Clear the spinner even if the probe threw. Otherwise the banner would stay stuck on
            // "Checking port…".
            await SetOnUiAsync(() => IsCheckingPortAvailability = false);
        }
    }

    /// <summary>
    /// Runs <paramref name="action"/> on the main thread and returns a task that
    /// completes once it has executed. Lets a background probe publish its result
    /// as a single dispatched unit.
    /// </summary>
    static Task SetOnUiAsync(Action action)
    {
        var dispatcher = System.Windows.Application.Current?.Dispatcher;

        // With no application or dispatcher, as in tests, or when already on the UI thread, run
        // inline. Dispatching to the current thread would only delay the action.
        if (dispatcher is null || dispatcher.CheckAccess()) {
            action();

            return Task.CompletedTask;
        }

        return dispatcher.InvokeAsync(action).Task;
    }

    [RelayCommand]
    async Task RefreshPortAvailabilityNowAsync()
    {
        if (Volatile.Read(ref _disposed) != 0) {
            return;
        }

        if (Port < 1) {
            await SetOnUiAsync(() =>
            {
                IsPortAvailable = false;
                PortOwnerDescription = null;
            });

            return;
        }

        await SetOnUiAsync(() => IsCheckingPortAvailability = true);

        try {
            int port = Port;
            // The uncached probe, unlike the poll: a manual Refresh or a post-Start/Stop check
            // must reflect the state right now.
            bool available = await Task.Run(() => McpPortProbe.isAvailable(port));

            string? owner = null;

            // Never describe our own listener as the occupant, and skip the probe
            // entirely when the port is free.
            if (!available && !IsRunning) {
                owner = await Task.Run(() => TryDescribePortOwner(port));
            }

            await SetOnUiAsync(() =>
            {
                if (port != Port) {
                    return; // user edited the field while the check ran; a newer probe is chasing the latest value
                }

                IsPortAvailable = available;
                PortOwnerDescription = owner;
            });
        } finally {
            await SetOnUiAsync(() => IsCheckingPortAvailability = false);
        }
    }

    [RelayCommand(CanExecute = nameof(CanFindFreePort))]
    async Task FindFreePortAsync()
    {
        // This runs on the UI thread from a command, so the flag is set directly without
        // SetOnUiAsync.
        IsCheckingPortAvailability = true;

        try {
            FSharpValueOption<int> found = await Task.Run(() => McpPortProbe.tryFindAvailable(47821, 47920));

            if (found.IsSome) {
                // Assigning Port goes through OnPortChanged, which saves the port and schedules
                // the debounced probe. No separate availability refresh is needed here.
                Port = (ushort)found.Value;
            } else {
                // The range in this message is the one searched just above.
                ErrorMessage = "No free port found in the default range 47821..47920.";
            }
        } finally {
            IsCheckingPortAvailability = false;
        }
    }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasErrorMessage))]
    public partial string? ErrorMessage { get; private set; }

    /// <summary>
    /// Both null and an empty string count as no error. Start and Stop clear it by assigning null.
    /// </summary>
    public bool HasErrorMessage => !string.IsNullOrEmpty(ErrorMessage);

    /// <summary>
    /// Offered only while the server is stopped and idle, and the last probe did
    /// not report the port as free.
    /// </summary>
    public bool CanFindFreePort => !IsRunning && !IsChangingState && !IsPortAvailable.GetValueOrDefault();

    /// <summary>
    /// Port is a ushort, so the only invalid value is 0. The upper bound is enforced by the type.
    /// </summary>
    public bool IsPortValid => Port >= 1;

    // Start/Stop record failures into ErrorMessage instead of propagating them.
    [RelayCommand(CanExecute = nameof(CanStart))]
    async Task StartAsync(CancellationToken cancellationToken)
    {
        try {
            ErrorMessage = null;
            // Set the operation before the flag. Status reads _currentOperation, so the label says
            // "Starting…" from the first notification IsChangingState raises.
            CurrentOperation = ChangeOperation.Starting;
            IsChangingState = true;

            // The F# async does not start until it is converted to a task. The command's token is
            // threaded through so the command can cancel it.
            await FSharpAsync.StartAsTask(_service.StartAsync((int)Port), FSharpOption<TaskCreationOptions>.None, cancellationToken);
        } catch (Exception ex) {
            ErrorMessage = $"Failed to start: {ex.Message}";
        } finally {
            // Read IsRunning back from the service rather than assuming success. After a failed or
            // cancelled start, the page must reflect what the service actually did.
            IsRunning = _service.IsRunning;
            IsChangingState = false;
            CurrentOperation = ChangeOperation.None;

            // Re-probe right after the transition, since starting or stopping our listener changes
            // whether the port is free.
            await RefreshPortAvailabilityNowAsync();

            // Broadcast regardless of outcome, so other views re-read the service state even after
            // a failure.
            PrismMessenger.Application.Send(new McpHostStatusChangedMessage());
        }
    }

    public bool CanStart => !IsRunning && !IsChangingState && IsPortValid;

    [RelayCommand(CanExecute = nameof(CanStop))]
    async Task StopAsync(CancellationToken cancellationToken)
    {
        try {
            ErrorMessage = null;
            CurrentOperation = ChangeOperation.Stopping;
            IsChangingState = true;
            await FSharpAsync.StartAsTask(_service.StopAsync(), FSharpOption<TaskCreationOptions>.None, cancellationToken);
            // A stopped server makes any shown heartbeat result meaningless. Cancel its pending
            // expiry and clear it outright, without the fade.
            CancellationTokenSource? expire = Interlocked.Exchange(ref _heartbeatExpireCts, null);
            expire?.Cancel();
            expire?.Dispose();
            IsHeartbeatFading = false;
            LastHeartbeatOk = null;
            HeartbeatMessage = null;
        } catch (Exception ex) {
            ErrorMessage = $"Failed to stop: {ex.Message}";
        } finally {
            IsRunning = _service.IsRunning;
            IsChangingState = false;
            CurrentOperation = ChangeOperation.None;

            await RefreshPortAvailabilityNowAsync();

            PrismMessenger.Application.Send(new McpHostStatusChangedMessage());
        }
    }

    public bool CanStop => IsRunning && !IsChangingState;

    // ------------------------------------------------------------------
    // Heartbeat
    // ------------------------------------------------------------------

    /// <summary>
    /// Result of the last connectivity check; null until one has been run.
    /// Not reset by Start — the message records what was observed, which can
    /// be older than the current session. A successful Stop clears it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasHeartbeatResult))]
    [NotifyPropertyChangedFor(nameof(IsHeartbeatOk))]
    [NotifyPropertyChangedFor(nameof(IsHeartbeatFailed))]
    public partial bool? LastHeartbeatOk { get; private set; }

    [ObservableProperty]
    public partial string? HeartbeatMessage { get; private set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanHeartbeat))]
    [NotifyCanExecuteChangedFor(nameof(HeartbeatCommand))]
    public partial bool IsHeartbeatInFlight { get; private set; }

    public bool HasHeartbeatResult => LastHeartbeatOk.HasValue || IsHeartbeatInFlight;

    public bool IsHeartbeatOk => LastHeartbeatOk == true;

    public bool IsHeartbeatFailed => LastHeartbeatOk == false;

    /// <summary>
    /// True while the result is dissolving out, after its linger. The fade
    /// carries the eventual clear, so the row stays present and animating.
    /// </summary>
    [ObservableProperty]
    public partial bool IsHeartbeatFading { get; private set; }

    /// <summary>
    /// A heartbeat needs a running server and must not overlap another check. The in-flight flag
    /// doubles as the re-entrancy guard.
    /// </summary>
    public bool CanHeartbeat => IsRunning && !IsChangingState && !IsHeartbeatInFlight;

    /// <summary>
    /// Connects to the hosted endpoint as an ordinary client and lists its
    /// tools. Listing is the cheapest request MCP defines that still proves
    /// the application layer answered — TCP accepting a connection says
    /// nothing about it.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanHeartbeat))]
    async Task HeartbeatAsync(CancellationToken ct)
    {
        // Supersede any linger still running from the previous result.
        CancellationTokenSource? expire = Interlocked.Exchange(ref _heartbeatExpireCts, null);
        expire?.Cancel();
        expire?.Dispose();
        IsHeartbeatFading = false;
        IsHeartbeatInFlight = true;
        // HasHeartbeatResult also depends on IsHeartbeatInFlight, which carries no change
        // notification for it, so it is raised by hand.
        OnPropertyChanged(nameof(HasHeartbeatResult));

        // Snapshot the endpoint, so a Port edit during the connect cannot change which URL this
        // check reports on.
        string url = EndpointUrl;
        var sw = Stopwatch.StartNew();

        try {
            // ConfigureAwait(true) keeps the continuations on the UI thread, where the observable
            // result properties are written.
            await using McpClient client = await McpClient.CreateAsync(
                new HttpClientTransport(new HttpClientTransportOptions {
                    Endpoint = new Uri(url)
                }), cancellationToken: ct).ConfigureAwait(true);

            // A tool listing is the host responding, not just a TCP socket accepting.
            var tools = await client.ListToolsAsync(cancellationToken: ct).ConfigureAwait(true);

            sw.Stop();

            // ServerInfo fields may be missing. An empty version is omitted entirely rather than
            // printed as a bare "v".
            string server = client.ServerInfo?.Name ?? "server";
            string version = client.ServerInfo?.Version is { Length: > 0 } v ? $" v{v}" : "";

            HeartbeatMessage = $"OK — {server}{version}, {tools.Count} tools, " +
                               $"round-trip {sw.ElapsedMilliseconds} ms";

            LastHeartbeatOk = true;
        } catch (OperationCanceledException) {
            sw.Stop();
            HeartbeatMessage = "Cancelled";
            LastHeartbeatOk = false;
        } catch (Exception ex) {
            sw.Stop();
            HeartbeatMessage = $"Failed after {sw.ElapsedMilliseconds} ms: {ex.Message}";
            LastHeartbeatOk = false;
        } finally {
            IsHeartbeatInFlight = false;
        }

        // Let the result speak for itself, then wind it down off-screen.
        ScheduleHeartbeatExpiry(LastHeartbeatOk == true ? HeartbeatSuccessLinger : HeartbeatFailureLinger);
    }

    /// <summary>
    /// Runs out the rest of the linger, dissolves the result over
    /// <see cref="HeartbeatFadeDuration"/>, and only then clears it. Clearing
    /// first would cut the fade off at its start.
    ///
    /// Debounced by cancellation, like the port probe: a new check simply
    /// supersedes this one.
    /// </summary>
    void ScheduleHeartbeatExpiry(TimeSpan linger)
    {
        // Install the new source before cancelling the old one. An expiry already waking up then
        // sees a cancelled token instead of clearing the new result.
        var cts = new CancellationTokenSource();
        CancellationTokenSource? previous = Interlocked.Exchange(ref _heartbeatExpireCts, cts);

        previous?.Cancel();
        previous?.Dispose();

        // Fire-and-forget. Cancellation through the swapped source is the only way to stop it.
        _ = ExpireHeartbeatAsync(linger, cts.Token);
    }

    async Task ExpireHeartbeatAsync(TimeSpan linger, CancellationToken ct)
    {
        // ConfigureAwait(true): the fade's IsHeartbeatFading is observable on
        // the UI thread, so this continuation must resume there.
        try {
            await Task.Delay(linger, ct).ConfigureAwait(true);
        } catch (TaskCanceledException) {
            // Superseded by a newer check, or disposed — that check owns the
            // result from here.
            return;
        }

        if (Volatile.Read(ref _disposed) != 0) {
            return;
        }

        // Start the fade but leave the result in place. Clearing it now would remove the row
        // before the animation could play.
        IsHeartbeatFading = true;

        try {
            await Task.Delay(HeartbeatFadeDuration, ct).ConfigureAwait(true);
        } catch (TaskCanceledException) {
            // A new check arrived mid-fade; this stale timer is discarded.
            return;
        }

        if (Volatile.Read(ref _disposed) != 0) {
            return;
        }

        // Order matters: clear the result first and drop the fading flag last, so the row is gone
        // before it could flash back to full opacity.
        LastHeartbeatOk = null;
        HeartbeatMessage = null;
        IsHeartbeatFading = false;
        OnPropertyChanged(nameof(HasHeartbeatResult));
    }

    // ------------------------------------------------------------------
    // Display
    // ------------------------------------------------------------------

    public string Status =>
        _currentOperation switch {
            ChangeOperation.Starting => "Starting…",
            ChangeOperation.Stopping => "Stopping…",
            _ => IsRunning ? "Running" : "Stopped"
        };

    /// <summary>
    /// True only when running and not mid-transition, i.e. when Start and Stop
    /// are both disabled. Disabled Start goes grey by itself; Running must too,
    /// or the indicator contradicts its own label.
    /// </summary>
    public bool IsStatusRunning => !IsChangingState && IsRunning;

    public bool IsStatusStarting => _currentOperation == ChangeOperation.Starting;

    public bool IsStatusStopping => _currentOperation == ChangeOperation.Stopping;

    /// <summary>
    /// Always localhost, matching the host's local endpoint. Port 0 still yields a URL, but Start
    /// is disabled for it.
    /// </summary>
    public string EndpointUrl => $"http://localhost:{Port}";

    /// <summary>The server's info page.</summary>
    public string BrowserUrl => EndpointUrl + "/info";

    public string InspectorCommandLine => "npx @modelcontextprotocol/inspector --transport http " + EndpointUrl;

    public string CommandLineExample
    {
        get
        {
            // Only spaces trigger quoting. Other shell-special characters in the path pass through
            // unquoted.
            string quoted = string.IsNullOrEmpty(WorkspacePath)
                ? "<workspace>"
                : WorkspacePath.Contains(' ') ? $"\"{WorkspacePath}\"" : WorkspacePath;

            return $"{PrismCmdCommand.CommandLine} mcp-server-http {quoted} --port {Port}";
        }
    }

    public IReadOnlyList<McpClientTarget> ClientTargets => McpClientTarget.All;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelectedConfigSegments))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigJson))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigEntryJson))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigCaption))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigFileName))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigUsageNote))]
    public partial McpClientTarget SelectedClientTarget { get; set; } = McpClientTarget.VsCode;

    /// <summary>
    /// True while the HTTP entry is selected; false when the pair is switched to
    /// Stdio. Drives both the toggle bindings and the config snippet.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsStdioConfigSelected))]
    [NotifyPropertyChangedFor(nameof(IsStdioUnavailable))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigSegments))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigJson))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigEntryJson))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigCaption))]
    [NotifyPropertyChangedFor(nameof(SelectedConfigUsageNote))]
    public partial bool IsHttpConfigSelected { get; set; } = true;

    public bool IsStdioConfigSelected => !IsHttpConfigSelected;

    public string SelectedConfigFileName => SelectedClientTarget.ConfigFileName;

    public IReadOnlyList<McpConfigSegment> SelectedConfigSegments =>
        McpConfigSnippet.Document(SnippetRequest);

    /// <summary>Copy payload for the whole file — not only the inlined server entry.</summary>
    public string SelectedConfigJson =>
        McpConfigSnippet.ToText(SelectedConfigSegments);

    /// <summary>
    /// Only the server entry, without the file that encloses it.
    /// </summary>
    public string SelectedConfigEntryJson =>
        McpConfigSnippet.ToText(McpConfigSnippet.Entry(SnippetRequest));

    /// <summary>
    /// What kind of entry you are looking at, stated the way it behaves rather than
    /// how it connects — "HTTP entry" tells a reader nothing about which one to pick.
    /// </summary>
    public string SelectedConfigCaption => IsHttpConfigSelected
        ? "Connects to the server this page hosts, so it is ready as soon as Prism is. Tool calls run against this window's workspace, and Prism stays open while the client is connected."
        : "Runs a headless server per client, independent of this Prism session. Each one builds its own symbol index at startup, and works with Prism closed.";

    /// <summary>
    /// What this particular entry depends on — the caption covers the cost of a
    /// selection, this covers the value inside it.
    /// </summary>
    public string SelectedConfigUsageNote
    {
        get
        {
            // The HTTP note is checked first, so a mirror with HTTP selected gets the port note,
            // not the mirror hint.
            if (IsHttpConfigSelected) {
                return $"Points at port {Port}. The server on this page must be started, and this entry needs updating if you change the port.";
            }

            if (IsMirror) {
                return "Select HTTP instead. It connects to the server on this page, which serves the open mirror.";
            }

            return string.IsNullOrEmpty(WorkspacePath)
                ? "No workspace is open, so the path is a placeholder — replace it before use."
                : "Uses an absolute path to the opened object store. It will not travel to another machine unchanged.";
        }
    }

    /// <summary>
    /// The key that names this server in the client configuration.
    /// </summary>
    public string ServerKey => McpServerKey.For(WorkspacePath);

    /// <summary>
    /// Inputs for the config snippet builders. Computed fresh each time so
    /// property-changed notifications stay on the dependent properties above
    /// rather than a second observable mirror.
    /// </summary>
    McpConfigSnippetRequest SnippetRequest =>
        new(
            SelectedClientTarget,
            IsHttpConfigSelected,
            ServerKey,
            EndpointUrl,
            string.IsNullOrEmpty(WorkspacePath) ? "<workspace path>" : WorkspacePath,
            PrismCmdCommand.Value);

    /// <summary>
    /// Stdio transport: no host and nothing listening — the client starts the
    /// console itself.
    /// </summary>
    public string CommandLineExampleStdio =>
        $"{PrismCmdCommand.CommandLine} mcp-server-stdio {StdioWorkspaceArg}";

    public string InspectorCommandLineStdio =>
        "npx @modelcontextprotocol/inspector " + CommandLineExampleStdio;

    /// <summary>
    /// The one workspace this console opens, quoted when it contains a space.
    /// </summary>
    string StdioWorkspaceArg
    {
        get
        {
            var path = WorkspacePath;

            // Covers both null and an empty string. A mirror path is still used here, though the
            // stdio banner warns that it does not apply.
            if (path is null or "") {
                return "<workspace>";
            }

            return path.Contains(' ') ? $"\"{path}\"" : path;
        }
    }

    // ------------------------------------------------------------------
    // Catalog
    // ------------------------------------------------------------------

    /// <summary>
    /// Tools grouped for the Quick Start catalog, generated from the same manifest the
    /// server registers (<see cref="McpMetadata.ToolsByCategory"/>), so grouping
    /// cannot drift out of the server. Order follows the manifest.
    /// </summary>
    public IReadOnlyList<ToolCategoryViewModel> ToolCategories { get; } =
        McpMetadata.ToolsByCategory
            .Select(pair => new ToolCategoryViewModel(
                McpToolCategoryModule.toDisplayName(pair.Item1),
                pair.Item2.Select(t => new ToolItemViewModel(t.Name, t.Description)).ToArray()))
            .ToArray();

    /// <summary>Resources in <see cref="McpMetadata.Resources"/> order.</summary>
    public IReadOnlyList<ResourceInfoViewModel> ResourceInfos { get; } =
        McpMetadata.Resources.Select(r => new ResourceInfoViewModel(r.Name, r.Title, r.Uri, r.MimeType)).ToArray();

    // ------------------------------------------------------------------
    // Workspace readiness
    // ------------------------------------------------------------------

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsWorkspaceSymbolsAvailable))]
    [NotifyPropertyChangedFor(nameof(IsWorkspaceSymbolsLoading))]
    [NotifyPropertyChangedFor(nameof(IsWorkspaceSymbolsFailed))]
    public partial string WorkspaceSymbolsStatus { get; private set; } = "Available";

    [ObservableProperty]
    public partial string WorkspaceSymbolsDescription { get; private set; } =
        "Workspace symbol index is loaded.";

    /// <summary>
    /// Matching is case-insensitive on the status text, so these strings and the ones assigned in
    /// RefreshReadinessFromProviders must stay in sync.
    /// </summary>
    public bool IsWorkspaceSymbolsAvailable =>
        string.Equals(WorkspaceSymbolsStatus, "Available", StringComparison.OrdinalIgnoreCase);

    public bool IsWorkspaceSymbolsLoading =>
        string.Equals(WorkspaceSymbolsStatus, "Loading", StringComparison.OrdinalIgnoreCase);

    public bool IsWorkspaceSymbolsFailed =>
        string.Equals(WorkspaceSymbolsStatus, "Failed", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Any availability that is not Available, Loading or Failed leaves the previous status
    /// untouched.
    /// </summary>
    void RefreshReadinessFromProviders()
    {
        WorkspaceAvailability availability = _service.WorkspaceProvider.Availability;

        if (availability.IsAvailable) {
            WorkspaceSymbolsStatus = "Available";
            WorkspaceSymbolsDescription = "Workspace symbol index is loaded.";

            return;
        }

        if (availability is WorkspaceAvailability.Loading loading) {
            WorkspaceSymbolsStatus = "Loading";
            WorkspaceSymbolsDescription = $"Workspace symbol index is loading ({loading.message}).";

            return;
        }

        if (availability is WorkspaceAvailability.Failed failed) {
            WorkspaceSymbolsStatus = "Failed";
            WorkspaceSymbolsDescription = $"Workspace symbol index failed to load: {failed.error}";
        }
    }

    // ------------------------------------------------------------------
    // Config popup (Quick Start)
    // ------------------------------------------------------------------

    [ObservableProperty]
    public partial bool IsConfigPopupOpen { get; set; }

    // ------------------------------------------------------------------
    // Capability counts
    // ------------------------------------------------------------------

    /// <summary>From <see cref="McpMetadata.Tools"/>.</summary>
    public int ToolCount => McpMetadata.Tools.Length;

    /// <summary>From <see cref="McpMetadata.Resources"/>.</summary>
    public int ResourceCount => McpMetadata.Resources.Length;

    // ------------------------------------------------------------------
    // Actions
    // ------------------------------------------------------------------

    [RelayCommand]
    static void CopyToClipboard(string? text)
    {
        // Null or empty text is ignored, so a binding to an unset value does not clear the
        // clipboard.
        if (!string.IsNullOrEmpty(text)) {
            System.Windows.Clipboard.SetText(text);
        }
    }

    [RelayCommand]
    static void OpenInBrowser(string? url)
    {
        if (!string.IsNullOrEmpty(url)) {
            // UseShellExecute is required for a URL to open in the default browser rather than
            // being treated as an executable path.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }

    partial void OnPortChanged(ushort value)
    {
        // Only valid ports are saved, so a cleared field never overwrites the last good preference
        // with 0.
        if (value >= 1) {
            try {
                // A persistence problem should not block the probe the user asked for.
                _preferences.SaveLastUsedPort(value);
            } catch {
                // Deliberately ignored.
            }
        } else {
            // A cleared or zero port cannot have an owner; an old owner line under
            // a valid prompt row reads as a stale claim while IsPortAvailable waits.
            PortOwnerDescription = null;
        }

        // Supersede any in-flight debounced probe for a previous Port value, then
        // schedule a fresh one-shot probe once the user stops changing it.
        CancellationTokenSource? previous = Interlocked.Exchange(ref _portEditDebounceCts, new CancellationTokenSource())!;

        // The debounce source is swapped first and then cancelled, mirroring the heartbeat expiry.
        // An older DelayedProbeAsync wakes cancelled and returns.
        previous?.Cancel();
        previous?.Dispose();

        // Reading the field back, rather than keeping the new instance, picks up a source that
        // Dispose has since nulled out, which the null-forgiving operator hides.
        CancellationTokenSource cts = _portEditDebounceCts!;

        _ = DelayedProbeAsync(cts.Token);
    }

    ChangeOperation _currentOperation = ChangeOperation.None;

    CancellationTokenSource? _portEditDebounceCts;
    CancellationTokenSource? _heartbeatExpireCts;

    readonly IMcpHostService _service;
    readonly IMcpServerPreferences _preferences;
    readonly Timer _pollTimer;
    /// <summary>
    /// Set to 1 by Interlocked.Exchange and read with Volatile.Read. Background continuations check
    /// it before touching state.
    /// </summary>
    int _disposed;

    enum ChangeOperation
    {
        None,
        Starting,
        Stopping
    }
}
