/*
 * Wraps an inner HTTP handler and calls optional callbacks around each send. The request callback
 * runs before the request is forwarded, and the response callback runs after the inner handler
 * returns. If any of these steps throws, the exception callback runs and the exception is rethrown
 * unchanged.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Vallavan.Basis.Net;

[System.Diagnostics.CodeAnalysis.SuppressMessage("Sonar Code Smell", "S2436:Reduce the number of type parameters in the interface", Justification = "By design")]
public class GenericHttpHandler:DelegatingHandler
{
    public GenericHttpHandler(HttpMessageHandler innerHandler): base(innerHandler) { }

    internal Action<HttpRequestMessage>   RequestHandler   { get; set; }

    internal Action<HttpResponseMessage>  ResponseHandler  { get; set; }

    internal Action<Exception>            ExceptionHandler { get; set; }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        try
        {
            // A throw from RequestHandler or ResponseHandler also reaches the catch block, so
            // ExceptionHandler sees callback failures as well as transport failures.
            RequestHandler?.Invoke(request);
            var response = await base.SendAsync(request, cancellationToken);
            ResponseHandler?.Invoke(response);
            return response;
        }
        catch (Exception ex)
        {
            ExceptionHandler?.Invoke(ex);
            throw;
        }
    }
}
