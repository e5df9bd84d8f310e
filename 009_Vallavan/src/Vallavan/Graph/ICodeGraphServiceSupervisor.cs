/*
 * Starts, stops and restarts code-graph services, addressing existing ones by Ulid and reporting
 * progress through IProgress. It also lists the current services, exposes a ServicesChanged event
 * carrying a change kind, and offers ValidateEnvironment.
 */
using Microsoft.FSharp.Control;
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Ulid = System.Ulid;

namespace Vallavan.Graph;

[Interface]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface ICodeGraphServiceSupervisor
{

    void ValidateEnvironment();

    FSharpList<ICodeGraphService> Services { get; }

    event FSharpHandler<CodeGraphServiceChangeKind>? ServicesChanged;


    FSharpAsync<ICodeGraphService> StartServiceAsync(CodeGraphServiceConfiguration config, IProgress<ProgressInfo> progress);

    FSharpAsync<Unit> StopServiceAsync(Ulid serviceId, IProgress<ProgressInfo> progress);

    FSharpAsync<ICodeGraphService> RestartServiceAsync(Ulid serviceId, IProgress<ProgressInfo> progress);
}
