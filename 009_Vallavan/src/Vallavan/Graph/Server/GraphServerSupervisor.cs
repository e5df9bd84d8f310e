using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Support;

namespace Vallavan.Graph.Server;

/// <summary>
/// A supervisor of graph server instances.
///
/// Manages the lifetime of instances of a server, as well as the services
/// they represent.
/// </summary>
public sealed partial class GraphServerSupervisor : ICodeGraphServiceSupervisor
{
    /// <summary>
    /// Shared logger for all services this supervisor manages.
    /// </summary>
    internal ILogger logger;

    internal string Descriptor;

    /// <summary>
    /// Candidate ports for new primary server instances; the sequence may be enumerated each time a
    /// port is chosen.
    /// </summary>
    internal IEnumerable<int> primaryPortRange;

    /// <summary>
    /// Fired with the kind of change whenever the set of services is altered, so listeners can
    /// refresh their view.
    /// </summary>
    internal FSharpEvent<CodeGraphServiceChangeKind> servicesChanged;

    /// <summary>
    /// These services are the user-visible services.
    /// </summary>
    internal FSharpList<ICodeGraphService> services;

    /// <summary>
    /// The IDs of the services that are currently being restarted.
    /// </summary>
    internal FSharpList<Ulid> restartingServices;

    /// <summary>
    /// Imports a new semantic model into the server database, from where it is exposed by means of a
    /// server instance.
    /// </summary>
    /// <returns>
    /// The configuration of the <see cref="GraphServerCodeGraphService"/> configured and initialized with the results of
    /// the import.
    /// </returns>
    public FSharpAsync<GraphServerConfiguration> ImportTriplesAsync(string triplesDirectoryPath, PortNumber portNumber, CodeGraphServiceConfiguration config, IProgress<ProgressInfo> progress)
    {
        // Deferred: the import starts only when the async runs. Progress is reported through the
        // given IProgress while it runs.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<GraphServerConfiguration>(
            new CodeGraphServiceClosures.ImportTriplesStartFunc(this, triplesDirectoryPath, portNumber, config, progress)
        );
    }

    /// <summary>
    /// Implemented explicitly, so callers must go through the interface. The start begins only when
    /// the returned async runs.
    /// </summary>
    FSharpAsync<ICodeGraphService> ICodeGraphServiceSupervisor.StartServiceAsync(CodeGraphServiceConfiguration config, IProgress<ProgressInfo> progress)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ICodeGraphService>(
            new CodeGraphServiceClosures.StartServiceUsing(this, config, progress)
        );
    }

    /// <summary>
    /// The serviceId is the Ulid of a service started by this supervisor; the stop is deferred
    /// until the async runs.
    /// </summary>
    FSharpAsync<Unit> ICodeGraphServiceSupervisor.StopServiceAsync(Ulid serviceId, IProgress<ProgressInfo> progress)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
            new CodeGraphServiceClosures.StopServiceUsing(this, serviceId, progress)
        );
    }

    /// <summary>
    /// While a restart is in progress, the service's id is held in restartingServices. The new
    /// service instance is returned when the restart completes.
    /// </summary>
    FSharpAsync<ICodeGraphService> ICodeGraphServiceSupervisor.RestartServiceAsync(Ulid serviceId, IProgress<ProgressInfo> progress)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ICodeGraphService>(
            new CodeGraphServiceClosures.RestartServiceUsing(this, serviceId, progress)
        );
    }
}
