/*
 * Describes a code-graph service. ExecuteSparqlAsync takes a query and the set of result formats
 * the caller accepts, and returns an asynchronous result stream. StopAsync reports progress, and
 * the properties expose configuration, data path, optional URIs and state pairs.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using Vallavan.Basis;
using Type = System.Type;
using Vallavan.Graph.Sparql;
using System.Collections.Generic;

namespace Vallavan.Graph;

[Interface]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface ICodeGraphService
{

    public event FSharpHandler<Unit>? Stopped;

    FSharpOption<Uri> PingUri { get; }

    CodeGraphServiceConfiguration Configuration { get; }

    FSharpOption<Uri> WebPage { get; }

    string AppDataPath { get; }

    IEnumerable<KeyValuePair<string, object>> ImplementationState { get; }

    FSharpAsync<SparqlResultsStream> ExecuteSparqlAsync(string query, FSharpSet<SparqlResultsFormat> accept);

    FSharpAsync<Unit> StopAsync(IProgress<ProgressInfo> progress);
}
