using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

/// <summary>The C/AL mirror list of the application: one JSON file under the local data folder, loaded once per app.</summary>
public static class MirrorAppExtensions
{
    private static readonly ConditionalWeakTable<IApp, MirrorManager> managers = new();
    private static readonly ConditionalWeakTable<IApp, MirrorSynchronizer> synchronizers = new();

    /// <summary>The file the mirror list is kept in; mirror config files are looked for beside it.</summary>
    public static string MirrorsFile => Path.Combine(PrismEnv.LocalDataPath, "Mirrors", "mirrors.json");

    extension(IApp app)
    {
        public MirrorManager MirrorManager =>
            managers.GetValue(app, _ => new MirrorManager(MirrorsFile));

        /// <summary>Which mirrors are being synchronized now.</summary>
        public MirrorSynchronizer MirrorSynchronizerStatus => synchronizers.GetValue(app, _ => new MirrorSynchronizer());

        /// <summary>The same synchronizer, as the one that runs (and can be stopped).</summary>
        public MirrorSynchronizer MirrorSynchronizerScheduler => synchronizers.GetValue(app, _ => new MirrorSynchronizer());

        /// <summary>Where mirror configurations are exported to: a folder beside the mirror list.</summary>
        public NavdevConfiguration NavdevConfig => new NavdevConfiguration(Path.Combine(Path.GetDirectoryName(MirrorsFile)!, "Config"));

        /// <summary>A new, not yet stored mirror (empty Guid, so saving adds it).</summary>
        public Mirror NewMirror() =>
            new Mirror(Guid.Empty, false, "", "", "", "", "", "", "", "", 0, "", false, FSharpList<MirrorObjectRange>.Empty, FSharpList<string>.Empty);
    }
}

/// <summary>The development environment settings the mirror export uses.</summary>
public sealed class NavdevConfiguration
{
    public NavdevConfiguration(string configurationDirectory)
    {
        Directory.CreateDirectory(configurationDirectory);
        CONFIGURATION_DIRECTORY = configurationDirectory;
    }

    /// <summary>The folder whose subfolders receive the exported mirror configurations.</summary>
    public string CONFIGURATION_DIRECTORY { get; }
}

/// <summary>
/// Tracks the mirrors whose synchronization runs, and lets a run be stopped: a stopped
/// synchronizer makes the running synchronization skip the mirrors it has not started yet.
/// </summary>
public sealed class MirrorSynchronizer
{
    private readonly ConcurrentDictionary<Guid, bool> running = new();
    private CancellationTokenSource stop = new();

    public bool IsSynchronizingMirror(Mirror mirror) => running.ContainsKey(mirror.Guid);

    /// <summary>The token of the current run; Stop cancels it.</summary>
    public CancellationToken Token => stop.Token;

    public void Begin(Mirror mirror) => running[mirror.Guid] = true;

    public void End(Mirror mirror) => running.TryRemove(mirror.Guid, out _);

    /// <summary>Cancels the current run; the next run gets a new token.</summary>
    public void Stop()
    {
        var old = Interlocked.Exchange(ref stop, new CancellationTokenSource());
        old.Cancel();
        old.Dispose();
    }
}
