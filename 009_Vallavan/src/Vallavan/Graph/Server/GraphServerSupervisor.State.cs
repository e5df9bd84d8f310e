using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Serilog;

namespace Vallavan.Graph.Server;

public sealed partial class GraphServerSupervisor
{
    /// <summary>The first port tried for a new primary server; the next ones follow it.</summary>
    internal const int PrimaryPortRangeStart = 44100;

    internal const int PrimaryPortRangeCount = 100;

    public GraphServerSupervisor(ILogger logger)
    {
        this.logger = logger;
        this.Descriptor = nameof(GraphServerSupervisor);
        this.primaryPortRange = Enumerable.Range(PrimaryPortRangeStart, PrimaryPortRangeCount);
        this.servicesChanged = new FSharpEvent<CodeGraphServiceChangeKind>();
        this.services = FSharpList<ICodeGraphService>.Empty;
        this.restartingServices = FSharpList<System.Ulid>.Empty;
    }

    /// <summary>Checks that the graph server's folder and JAR file are in place; throws if not.</summary>
    public void ValidateEnvironment() => GraphServerEnv.Validate();

    public FSharpList<ICodeGraphService> Services => services;

    public event FSharpHandler<CodeGraphServiceChangeKind> ServicesChanged
    {
        add => servicesChanged.Publish.AddHandler(value);
        remove => servicesChanged.Publish.RemoveHandler(value);
    }
}
