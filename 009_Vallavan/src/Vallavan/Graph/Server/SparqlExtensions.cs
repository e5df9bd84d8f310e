/*
 * Sends a SPARQL query string as a POST to the client's query URI, listing the accepted result
 * formats. It returns the response body stream together with the format read from the response
 * content type. QueryAsync wraps the task-based worker through AsyncInterop, so the F#
 * cancellation token reaches the HTTP send.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;


namespace Vallavan.Graph.Server;


public static class SparqlExtensions
{
  public static FSharpAsync<SparqlResultsStream> QueryAsync (this Server.SparqlHttpClient client, string query, FSharpSet<SparqlResultsFormat> accepts) =>
    AsyncInterop.fromTask (cancellationToken => queryAsync (client, query, accepts, cancellationToken));

  static async Task<SparqlResultsStream> queryAsync (Server.SparqlHttpClient client, string query, FSharpSet<SparqlResultsFormat> accepts, System.Threading.CancellationToken cancellationToken)
  {
    using var activity = PrismTelemetry.activitySource.StartActivity ("SparqlHttpClient.ExecuteQuery");

    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "query.sparql", query);
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "response.accepts", accepts);

    // The query travels as the raw request body with the application/sparql-query media type, so
    // no form encoding is involved.
    var content = new StringContent(query, System.Text.Encoding.UTF8, "application/sparql-query");

    var requestMessage = new HttpRequestMessage ();
    requestMessage.RequestUri = client.serverQueryUri;
    requestMessage.Method = HttpMethod.Post;
    requestMessage.Content = content;
    // Adds one Accept entry per requested format; an empty set adds none.
    foreach (var acceptable in accepts)
      requestMessage.Headers.Accept.Add (new MediaTypeWithQualityHeaderValue (acceptable.MimeType));

    var responseMessage = await client.http.SendAsync(requestMessage, cancellationToken);
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "response.status.code", responseMessage.StatusCode);

    // Handles failure the same way as GraphHttpClient: the body text is read first and carried in
    // SparqlHttpClientException, and the exception is also recorded on the activity.
    if (!responseMessage.IsSuccessStatusCode)
    {
      var responseMessageString = await responseMessage.Content.ReadAsStringAsync(cancellationToken);

      try
      {
        responseMessage.EnsureSuccessStatusCode (); // throws
      }
      catch (Exception x)
      {
        OpenTelemetryExtensions.addExceptionToCurrentActivity (activity, x);
        throw new SparqlHttpClientException (responseMessageString, x);
      }
    }

    var stream = await responseMessage.Content.ReadAsStreamAsync(cancellationToken);

    // The format stays None when there is no content type header or it cannot be parsed. Any
    // exception while reading it is swallowed, so a missing or odd content type never fails the
    // query. The caller owns the returned stream.
    var resultsFormat = FSharpOption<SparqlResultsFormat>.None;
    try
    {
      MediaTypeHeaderValue contentType = responseMessage.Content.Headers.ContentType;
      resultsFormat = SparqlResultsFormat.TryParse (contentType.MediaType);
    }
    catch (Exception)
    {
    }

    return new SparqlResultsStream (stream, resultsFormat);
  }
}
