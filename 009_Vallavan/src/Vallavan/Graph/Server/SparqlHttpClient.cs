using System;
using System.Net.Http;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Support;

namespace Vallavan.Graph.Server;

/// <summary>
/// A simple client useful for submitting SPARQL queries to a given endpoint and retrieving the results.
/// </summary>
public sealed partial class SparqlHttpClient : IDisposable
{
    /// <summary>
    /// The query endpoint that every query from this client is sent to.
    /// </summary>
    internal Uri serverQueryUri;

    /// <summary>
    /// Shared by all queries made through this client.
    /// </summary>
    internal HttpClient http;

    public SparqlHttpClient(Uri serverQueryUri)
    {
        this.serverQueryUri = serverQueryUri;
        this.http = new HttpClient();
    }

    /// <summary>
    /// Executes a SPARQL query, returning the results.
    /// </summary>
    /// <param name="query">The SPARQL query to execute.</param>
    /// <param name="accepts">The result formats to accept.</param>
    public FSharpAsync<SparqlResultsStream> ExecuteQueryAsync(string query, FSharpSet<SparqlResultsFormat> accepts)
    {
        // Deferred: the query is sent only when the async runs, and starting it again sends it
        // again. The accepts set lists the result formats the caller can take.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<SparqlResultsStream>(
            FuncConvert.FromFunc((Unit _) => this.QueryAsync(query, accepts))
        );
    }

    public void Dispose()
    {
        http.Dispose();
    }
}
