/*
 * Forwards each request to the inner handler and runs the request, and then the response, through
 * caller-supplied functions. The latest results and any exception are kept in properties of the
 * instance. Every send overwrites them, so an instance shared across requests shows only the most
 * recent call.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Vallavan.Basis.Net;

public class TransformingHttpHandler<TRequest, TResponse>:DelegatingHandler where TRequest: class where TResponse: class
{
    public TransformingHttpHandler(HttpMessageHandler innerHandler, Func<HttpRequestMessage, TRequest> requestTransformer, Func<HttpResponseMessage, TResponse> responseTransformer):
        base(innerHandler)
    {
        RequestTransformer = requestTransformer;
        ResponseTransformer = responseTransformer;
    }

    public Func<HttpRequestMessage, TRequest> RequestTransformer { get; }

    public Func<HttpResponseMessage, TResponse> ResponseTransformer { get; }

    public TRequest TransformedRequest { get; private set; }

    public TResponse TransformedResponse { get; private set; }

    public Exception Error { get; private set; }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        try
        {
            // Only Error is cleared here. After a failed send, TransformedRequest or
            // TransformedResponse can still hold values from an earlier call.
            Error = null;
            TransformedRequest = RequestTransformer(request);
            var response = await base.SendAsync(request, cancellationToken);
            TransformedResponse = ResponseTransformer(response);
            return response;
        }
        catch (Exception ex)
        {
            // Failures from either transformer or from the inner handler arrive here, and each is
            // stored before being rethrown.
            Error = ex;
            throw;
        }
    }
}
