/*
 * Performs an HTTP GET as an F# async computation and turns the outcome into a MessageResponse.
 * Each class is one step, and each step hands the next one to AsyncPrimitives.Bind or TryWith.
 * FetchStart logs the URL, reads the ambient cancellation token and hands it to CancellableFetch.
 * CancellableFetch wraps the whole send in an exception handler. SendRequest sends the request,
 * then request headers, response content headers and finally the body or failure handling are
 * processed in that order. Every step shares the same Context for logging, and each step is built
 * only when the previous one completes.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
namespace IxdaRio.BcService;
#nullable enable
public static partial class BcServiceClient {
    internal sealed partial class MessageResponseConstant : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        /// <summary>
        /// Completes the async at once with the stored response, so the continuation receives it
        /// without any further awaiting.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            return AsyncActivation<MessageResponse>.Success(ctxt, value);
        }
    }

    [Serializable]
    internal sealed partial class HttpFailureHandler : FSharpFunc<string, FSharpAsync<MessageResponse>> {
        /// <summary>
        /// Supplies the logger used to report the failure.
        /// </summary>
        public Context @this;
        public HttpResponseMessage response;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal HttpFailureHandler(Context @this, HttpResponseMessage response)
        {
            this.@this = @this;
            this.response = response;
        }

        /// <summary>
        /// Runs after the error body has been read as a string, so body is the full response text
        /// for a non-success status.
        /// </summary>
        public override FSharpAsync<MessageResponse> Invoke(string body) {
            // The body is only appended when the media type is exactly application/json, and
            // MediaType excludes parameters such as charset. For example, a 404 with ReasonPhrase
            // "Not Found" and JSON body {"e":1} gives "Not Found: {"e":1}". A text/html body or a
            // missing Content-Type gives just "Not Found".
            string reason = (object.Equals(response.Content.Headers.ContentType, null)) ? response.ReasonPhrase 
            : ((string.Equals(response.Content.Headers.ContentType.MediaType, "application/json")) ? response.ReasonPhrase + ": " + body 
            : response.ReasonPhrase);
            // Logs at Information level with the numeric status code. The body appears only inside
            // reason, and only for JSON content.
            this.@this.logger.Information("{descriptor} {statusCode}: {reason}", BcServiceClient.descriptor, (int)response.StatusCode, reason);
            // The result wraps the response itself, not the composed reason text, so callers must
            // inspect the response for details.
            MessageResponse mr = MessageResponse.NewHttpFailure(response);
            return AsyncPrimitives.MakeAsync<MessageResponse>(new MessageResponseConstant(mr));
        }
    }

    [Serializable]
    internal sealed class ReadBodyThenBind : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        /// <summary>
        /// Async that reads the response body as a string; its result feeds binder.
        /// </summary>
        public FSharpAsync<string> computation;
        public FSharpFunc<string, FSharpAsync<MessageResponse>> binder;

        internal ReadBodyThenBind(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<MessageResponse>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        /// <summary>
        /// Awaits the body read, then passes the string to the failure handler and continues with
        /// whatever async it returns.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            return AsyncPrimitives.Bind<MessageResponse, string>(ctxt, computation, binder);
        }
    }

    [Serializable]
    internal sealed partial class ResponseBodyHandler : FSharpFunc<Unit, FSharpAsync<MessageResponse>> {
        public Context @this;
        public CancellationToken cancellationToken;
        public HttpResponseMessage response;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ResponseBodyHandler(Context @this, CancellationToken cancellationToken, HttpResponseMessage response)
        {
            this.@this = @this;
            this.cancellationToken = cancellationToken;
            this.response = response;
        }

        /// <summary>
        /// Final step of the pipeline, reached only after request and response headers have been
        /// logged.
        /// </summary>
        public override FSharpAsync<MessageResponse> Invoke(Unit unitVar) {
            // A success status skips reading the body entirely, so the content stays unread for
            // the caller to consume from the Success case.
            if (response.IsSuccessStatusCode) {
                MessageResponse mr2 = MessageResponse.NewSuccess(response);
                return AsyncPrimitives.MakeAsync<MessageResponse>(new SuccessContinuation(mr2));
            }
            // The read uses the token captured at the start of the fetch, so cancelling the
            // workflow can also stop a slow error-body read.
            FSharpAsync<string> readBody = FSharpAsync.AwaitTask(response.Content.ReadAsStringAsync(cancellationToken));
            FSharpFunc<string, FSharpAsync<MessageResponse>> failureHandler = new HttpFailureHandler(this.@this, response);
            // Sequences the body read before HttpFailureHandler, so the handler always gets the
            // complete text.
            return AsyncPrimitives.MakeAsync<MessageResponse>(new ReadBodyThenBind(readBody, failureHandler));
        }
    }

    [Serializable]
    internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<MessageResponse>> {
        /// <summary>
        /// Already-built continuation; Delay ensures its side effects have not run yet.
        /// </summary>
        public FSharpAsync<MessageResponse> computation2;

        internal ReturnComputation(FSharpAsync<MessageResponse> computation2) {
            this.computation2 = computation2;
        }

        /// <summary>
        /// Ignores the unit from the header loop and continues with the stored step. This is how
        /// "loop, then continue" is sequenced.
        /// </summary>
        public override FSharpAsync<MessageResponse> Invoke(Unit unitVar0) {
            return computation2;
        }
    }

    [Serializable]
    internal sealed class LogHeadersThenBind : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        /// <summary>
        /// The loop that logs each response content header, producing unit.
        /// </summary>
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<MessageResponse>> part2;

        internal LogHeadersThenBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<MessageResponse>> part2) {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        /// <summary>
        /// Runs the header loop to completion before part2, which keeps the log lines ordered ahead
        /// of the body handling.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            return AsyncPrimitives.Bind<MessageResponse, Unit>(ctxt, computation1, part2);
        }
    }

    [Serializable]
    internal sealed partial class ResponseHeaderLogger : FSharpFunc<Unit, FSharpAsync<MessageResponse>> {
        public Context @this;
        public CancellationToken cancellationToken;
        public HttpResponseMessage response;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ResponseHeaderLogger(Context @this, CancellationToken cancellationToken, HttpResponseMessage response)
        {
            this.@this = @this;
            this.cancellationToken = cancellationToken;
            this.response = response;
        }

        /// <summary>
        /// Logs the response headers section heading, then chains the header loop and the body
        /// step.
        /// </summary>
        public override FSharpAsync<MessageResponse> Invoke(Unit unitVar) {
            this.@this.logger.Debug(" Response headers:");
            // Iterates response.Content.Headers, so only content headers such as Content-Type and
            // Content-Length are logged here, not response.Headers. HeaderLogger logs them without
            // masking.
            FSharpAsync<Unit> computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.For<KeyValuePair<string, IEnumerable<string>>>(response.Content.Headers, new HeaderLogger(this.@this));
            // Delay defers building ResponseBodyHandler until the loop finishes, so no body read
            // starts before the headers are logged.
            FSharpAsync<MessageResponse> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<MessageResponse>(new ResponseBodyHandler(this.@this, cancellationToken, response));
            FSharpFunc<Unit, FSharpAsync<MessageResponse>> part2 = new ReturnComputation(computation2);
            // The order is the header loop first, then the deferred body step.
            return AsyncPrimitives.MakeAsync<MessageResponse>(new LogHeadersThenBind(computation1, part2));
        }
    }

    [Serializable]
    internal sealed class ReturnComputationUnit : FSharpFunc<Unit, FSharpAsync<MessageResponse>> {
        public FSharpAsync<MessageResponse> computation2;

        internal ReturnComputationUnit(FSharpAsync<MessageResponse> computation2) {
            this.computation2 = computation2;
        }

        /// <summary>
        /// Returns the stored response-header step, discarding the unit produced by the
        /// request-header loop.
        /// </summary>
        public override FSharpAsync<MessageResponse> Invoke(Unit unitVar0) {
            return computation2;
        }
    }

    [Serializable]
    internal sealed class LogRequestThenBind : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<MessageResponse>> part2;

        internal LogRequestThenBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<MessageResponse>> part2) {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        /// <summary>
        /// Completes the request-header loop before moving on to response headers.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            return AsyncPrimitives.Bind<MessageResponse, Unit>(ctxt, computation1, part2);
        }
    }

    [Serializable]
    internal sealed partial class RequestHeaderLogger : FSharpFunc<HttpResponseMessage, FSharpAsync<MessageResponse>> {
        public Context @this;
        public CancellationToken cancellationToken;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal RequestHeaderLogger(Context @this, CancellationToken cancellationToken)
        {
            this.@this = @this;
            this.cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Receives the response from GetAsync. Request headers are read through
        /// response.RequestMessage, meaning those actually sent, including ones HttpClient added.
        /// </summary>
        public override FSharpAsync<MessageResponse> Invoke(HttpResponseMessage response) {
            this.@this.logger.Debug(" Request headers:");
            // Uses MaskedHeaderLogger for request headers, while the response content headers use
            // HeaderLogger.
            FSharpAsync<Unit> computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.For<KeyValuePair<string, IEnumerable<string>>>(response.RequestMessage.Headers, new MaskedHeaderLogger(this.@this));
            // Deferred so the response header heading is logged only after every request header is
            // written.
            FSharpAsync<MessageResponse> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<MessageResponse>(new ResponseHeaderLogger(this.@this, cancellationToken, response));
            FSharpFunc<Unit, FSharpAsync<MessageResponse>> part2 = new ReturnComputationUnit(computation2);
            return AsyncPrimitives.MakeAsync<MessageResponse>(new LogRequestThenBind(computation1, part2));
        }
    }

    [Serializable]
    internal sealed class ResponseBinder : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        /// <summary>
        /// Async wrapping client.GetAsync; its response feeds binder.
        /// </summary>
        public FSharpAsync<HttpResponseMessage> computation;
        public FSharpFunc<HttpResponseMessage, FSharpAsync<MessageResponse>> binder;

        internal ResponseBinder(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<MessageResponse>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        /// <summary>
        /// Awaits the HTTP response, then hands it to RequestHeaderLogger to start the logging
        /// chain.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            return AsyncPrimitives.Bind<MessageResponse, HttpResponseMessage>(ctxt, computation, binder);
        }
    }

    [Serializable]
    internal sealed partial class SendRequest : FSharpFunc<Unit, FSharpAsync<MessageResponse>> {
        public Context @this;
        public HttpClient client;
        public Uri url;
        public CancellationToken cancellationToken;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SendRequest(Context @this, HttpClient client, Uri url, CancellationToken cancellationToken)
        {
            this.@this = @this;
            this.client = client;
            this.url = url;
            this.cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Sends the request and starts the chain: response, then request headers, response headers
        /// and finally the body or failure.
        /// </summary>
        public override FSharpAsync<MessageResponse> Invoke(Unit unitVar) {
            // GetAsync buffers the whole response content by default before completing, and it
            // observes the captured cancellation token.
            FSharpAsync<HttpResponseMessage> computation = FSharpAsync.AwaitTask(client.GetAsync(url, cancellationToken));
            FSharpFunc<HttpResponseMessage, FSharpAsync<MessageResponse>> binder = new RequestHeaderLogger(this.@this, cancellationToken);
            return AsyncPrimitives.MakeAsync<MessageResponse>(new ResponseBinder(computation, binder));
        }
    }

    [Serializable]
    internal sealed class CompletedMessage : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        /// <summary>
        /// Response delivered unchanged to the continuation when this step runs.
        /// </summary>
        public MessageResponse value;

        internal CompletedMessage(MessageResponse value) {
            this.value = value;
        }

        /// <summary>
        /// Completes synchronously with the stored value, doing no I/O.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            return AsyncActivation<MessageResponse>.Success(ctxt, value);
        }
    }

    [Serializable]
    internal sealed class CompletedMessageResponse : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        /// <summary>
        /// Fixed MessageResponse returned on invocation.
        /// </summary>
        public MessageResponse value;

        internal CompletedMessageResponse(MessageResponse value) {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            return AsyncActivation<MessageResponse>.Success(ctxt, value);
        }
    }

    [Serializable]
    internal sealed class CompletedMessageResult : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        /// <summary>
        /// Fixed MessageResponse returned on invocation.
        /// </summary>
        public MessageResponse value;

        internal CompletedMessageResult(MessageResponse value) {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            return AsyncActivation<MessageResponse>.Success(ctxt, value);
        }
    }

    [Serializable]
    internal sealed partial class ExceptionToOption : FSharpFunc<Exception, FSharpOption<FSharpAsync<MessageResponse>>> {
        public Context @this;
        public Uri url;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExceptionToOption(Context @this, Uri url)
        {
            this.@this = @this;
            this.url = url;
        }

        /// <summary>
        /// Always returns Some, so every exception raised by the fetch is handled by
        /// HandleFetchException and none is rethrown by this handler.
        /// </summary>
        public override FSharpOption<FSharpAsync<MessageResponse>> Invoke(Exception x) {
            return FSharpOption<FSharpAsync<MessageResponse>>.Some(BcServiceClient.HandleFetchException(this.@this, url, x));
        }
    }

    [Serializable]
    internal sealed partial class FetchWithErrorHandling : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        public Context @this;
        public Uri url;
        public FSharpAsync<MessageResponse> computation;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal FetchWithErrorHandling(Context @this, Uri url, FSharpAsync<MessageResponse> computation)
        {
            this.@this = @this;
            this.url = url;
            this.computation = computation;
        }

        /// <summary>
        /// Wraps the delayed send so that exceptions from sending, header logging or body reading
        /// all reach ExceptionToOption.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            // The url is passed along so HandleFetchException can report which request failed.
            return AsyncPrimitives.TryWith<MessageResponse>(ctxt, computation, new ExceptionToOption(this.@this, url));
        }
    }

    [Serializable]
    internal sealed partial class CancellableFetch : FSharpFunc<CancellationToken, FSharpAsync<MessageResponse>> {
        public Context @this;
        public HttpClient client;
        public Uri url;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CancellableFetch(Context @this, HttpClient client, Uri url)
        {
            this.@this = @this;
            this.client = client;
            this.url = url;
        }

        /// <summary>
        /// Receives the token read from the async context and threads it into both the send and any
        /// later body read.
        /// </summary>
        public override FSharpAsync<MessageResponse> Invoke(CancellationToken cancellationToken) {
            // Delay keeps SendRequest from starting until this step runs, which places the
            // GetAsync call inside the TryWith scope.
            FSharpAsync<MessageResponse> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<MessageResponse>(new SendRequest(this.@this, client, url, cancellationToken));
            return AsyncPrimitives.MakeAsync<MessageResponse>(new FetchWithErrorHandling(this.@this, url, computation));
        }
    }

    [Serializable]
    internal sealed class BindCancellationToken : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn> {
        /// <summary>
        /// Yields the cancellation token of the running async workflow.
        /// </summary>
        public FSharpAsync<CancellationToken> computation;
        public FSharpFunc<CancellationToken, FSharpAsync<MessageResponse>> binder;

        internal BindCancellationToken(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<MessageResponse>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        /// <summary>
        /// Reads the ambient token, then builds the guarded fetch around it.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt) {
            return AsyncPrimitives.Bind<MessageResponse, CancellationToken>(ctxt, computation, binder);
        }
    }

    [Serializable]
    internal sealed partial class FetchStart : FSharpFunc<Unit, FSharpAsync<MessageResponse>> {
        public Context @this;
        public HttpClient client;
        public Uri url;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal FetchStart(Context @this, HttpClient client, Uri url)
        {
            this.@this = @this;
            this.client = client;
            this.url = url;
        }

        /// <summary>
        /// Entry step of the fetch pipeline: it logs at Debug, then obtains the token and hands off
        /// to CancellableFetch.
        /// </summary>
        public override FSharpAsync<MessageResponse> Invoke(Unit unitVar) {
            this.@this.logger.Debug<string, Uri>("{descriptor} Fetching {url}", BcServiceClient.descriptor, url);
            // Uses the token of whichever workflow runs this step, so the caller's Async.Start or
            // RunSynchronously token controls cancellation.
            FSharpAsync<CancellationToken> computation = FSharpAsync.CancellationToken;
            FSharpFunc<CancellationToken, FSharpAsync<MessageResponse>> binder = new CancellableFetch(this.@this, client, url);
            return AsyncPrimitives.MakeAsync<MessageResponse>(new BindCancellationToken(computation, binder));
        }
    }

    [Serializable]
    internal sealed class CompletedStreamResponse : FSharpFunc<AsyncActivation<StreamResponse>, AsyncReturn> {
        /// <summary>
        /// StreamResponse passed unchanged to the continuation.
        /// </summary>
        public StreamResponse value;

        internal CompletedStreamResponse(StreamResponse value) {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<StreamResponse> ctxt) {
            return AsyncActivation<StreamResponse>.Success(ctxt, value);
        }
    }

    [Serializable]
    internal sealed class StreamResponseBuilder : FSharpFunc<Stream, FSharpAsync<StreamResponse>> {
        public HttpResponseMessage response;

        internal StreamResponseBuilder(HttpResponseMessage response) {
            this.response = response;
        }

        /// <summary>
        /// Builds a success result from a stream that is already open.
        /// </summary>
        public override FSharpAsync<StreamResponse> Invoke(Stream stream) {
            // Pairs the stream with response.Content.Headers only, so consumers see content
            // headers such as Content-Type alongside the data.
            StreamResponse sr2 = StreamResponse.NewSuccess(response.Content.Headers, stream);
            return AsyncPrimitives.MakeAsync<StreamResponse>(new CompletedStreamResponse(sr2));
        }
    }
}
