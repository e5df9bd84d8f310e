/*
 * Turns the outcome of an HTTP GET against one service endpoint into an F# async that yields an
 * optional pair of endpoint and ServiceError, where None means there is nothing to report for that
 * endpoint. EndPointProbe asks its Context for a StringResponse computation and, through
 * BindComputation, hands the finished response to FailureMapper. ResponseClassifier is a second
 * mapping of the same type with different HTTP rules, and BindWorkflow sequences a request and a
 * binder exactly as BindComputation does. Each mapper sorts the response by its Tag into HTTP,
 * timeout or connection errors and wraps the chosen option in a small activation class that
 * completes the async at once with the value it holds. Instances share no state: each object
 * carries only the values given to its constructor.
 */
namespace IxdaRio.BcService
{
    public static partial class BcServiceClient
    {
        /// <summary>
        /// Async body that finishes immediately with a fixed option. When the F# async machinery
        /// invokes it with an activation context, it reports success with the stored value and
        /// awaits nothing. FailureMapper builds one per response, so every branch of its match
        /// returns the same kind of already-decided async.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ProbeResultReturn : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Result handed to the success continuation. Null stands for F# None, meaning no error
            /// for the endpoint; a Some holds the endpoint paired with its ServiceError.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value;

            /// <summary>
            /// Stores the option as given, with no check; a null argument is legal and becomes a
            /// None result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ProbeResultReturn(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Passes the stored option to AsyncActivation.Success, which continues through the
            /// success path of ctxt, so the async ends as soon as it is run rather than after any
            /// I/O.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Binder that maps a finished StringResponse for one endpoint to the probe's result. HTTP
        /// failures are split by status code into authentication, not-found or general HTTP errors;
        /// timeouts and connection failures keep the exception message; every other response tag
        /// maps to None. The result is always wrapped in ProbeResultReturn, because
        /// AsyncPrimitives.Bind needs its binder to return an async rather than a bare value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FailureMapper : global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StringResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>>
        {
            /// <summary>
            /// Endpoint placed first in every error pair this mapper builds, so a caller can tell
            /// which probe failed; Invoke reads it but never assigns it.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint endpoint;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FailureMapper(global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint endpoint)
            {
                this.endpoint = endpoint;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> Invoke(global::IxdaRio.BcService.BcServiceClient.StringResponse resp)
            {
                // Tag selects the StringResponse case: 1 is HttpFailure, 2 is TimeoutFailure and 3
                // is ConnectionFailure, as the casts in each branch show. Any other tag falls out
                // of the switch to the None result at the end.
                switch (resp.Tag)
                {
                    case 1:
                        {
                            global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> ep;
                            global::System.Net.HttpStatusCode status;
                            // The cast relies on Tag 1 having been matched. The
                            // HttpResponseMessage it carries supplies both the status code and the
                            // reason phrase used in the error.
                            global::IxdaRio.BcService.BcServiceClient.StringResponse.HttpFailure failure = (global::IxdaRio.BcService.BcServiceClient.StringResponse.HttpFailure)resp;
                            global::System.Net.Http.HttpResponseMessage response = failure.item;
                            status = response.StatusCode;
                            // Nested conditional, checked in order. 401 Unauthorized gives
                            // AuthenticationError with the reason phrase, 404 NotFound gives
                            // NotFound with the reason phrase, and any other status gives
                            // HttpError with both code and phrase. For example, a 503 response
                            // with phrase Service Unavailable becomes Some(endpoint,
                            // HttpError(503, Service Unavailable)). Every HTTP failure therefore
                            // yields Some here; only tags outside 1, 2 and 3 reach None.
                            ep = (status != global::System.Net.HttpStatusCode.Unauthorized) ? ((status != global::System.Net.HttpStatusCode.NotFound) ? global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>.Some(new global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>(endpoint, global::IxdaRio.BcService.BcServiceClient.ServiceError.NewHttpError(response.StatusCode, response.ReasonPhrase))) : global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>.Some(new global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>(endpoint, global::IxdaRio.BcService.BcServiceClient.ServiceError.NewNotFound(response.ReasonPhrase)))) : global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>.Some(new global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>(endpoint, global::IxdaRio.BcService.BcServiceClient.ServiceError.NewAuthenticationError(response.ReasonPhrase)));
                            global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> option;
                            global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> outcome;
                            // The chosen option passes through two locals unchanged before it is
                            // wrapped; ep, option and outcome all refer to the same FSharpOption.
                            option = ep;
                            outcome = option;
                            // MakeAsync wraps ProbeResultReturn so that the chosen option is
                            // delivered when the returned async is run. This is the return shape
                            // BindComputation's binder must have.
                            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> result_ = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.ProbeResultReturn(outcome));
                            return result_;
                        }
                    case 3:
                        {
                            // Connection failures carry an HttpRequestException. Only its Message
                            // is kept in the ConnectionError, so the exception object itself is
                            // not part of the result.
                            global::IxdaRio.BcService.BcServiceClient.StringResponse.ConnectionFailure failure = (global::IxdaRio.BcService.BcServiceClient.StringResponse.ConnectionFailure)resp;
                            global::System.Net.Http.HttpRequestException ex = failure.item;
                            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> result_ = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.ProbeResultReturn(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>.Some(new global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>(endpoint, global::IxdaRio.BcService.BcServiceClient.ServiceError.NewConnectionError(ex.Message)))));
                            return result_;
                        }
                    case 2:
                        {
                            // Timeout failures carry a TaskCanceledException. Its Message becomes
                            // the Timeout error text paired with the endpoint; no status code is
                            // involved on this path.
                            global::IxdaRio.BcService.BcServiceClient.StringResponse.TimeoutFailure failure = (global::IxdaRio.BcService.BcServiceClient.StringResponse.TimeoutFailure)resp;
                            global::System.Threading.Tasks.TaskCanceledException ex = failure.item;
                            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> result_ = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.ProbeResultReturn(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>.Some(new global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>(endpoint, global::IxdaRio.BcService.BcServiceClient.ServiceError.NewTimeout(ex.Message)))));
                            return result_;
                        }
                }

                // Reached for any tag other than 1, 2 or 3. Null is F# None, meaning this endpoint
                // has no error to report. It still goes through ProbeResultReturn, so every path
                // returns an async of the same type.
                global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> none = null;
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> noneResult = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.ProbeResultReturn(none));
                return noneResult;
            }
        }

        /// <summary>
        /// Async body that sequences two steps. It runs computation to obtain a StringResponse,
        /// then passes that response to binder and continues with whatever async the binder
        /// returns. EndPointProbe builds it with FailureMapper as the binder, so the probe's final
        /// value is the option chosen there.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The request step; Invoke hands it to Bind, which runs it under the activation
            /// context it was given.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::IxdaRio.BcService.BcServiceClient.StringResponse> computation;

            /// <summary>
            /// Called with the StringResponse the computation produces. The async it returns
            /// supplies the value that finally reaches ctxt.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StringResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::IxdaRio.BcService.BcServiceClient.StringResponse> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StringResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Delegates to AsyncPrimitives.Bind with the current activation context, so the same
            /// context serves both the request and the mapping step.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>, global::IxdaRio.BcService.BcServiceClient.StringResponse>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Deferred probe for one URL. Invoking it with unit builds the async that fetches url
        /// through the Context's GetStringAsync using client, then maps the StringResponse with a
        /// FailureMapper for endpoint. Because it takes unit, the probe can be stored and run
        /// later, and each invocation produces a new async from the same four captured values.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EndPointProbe : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>>
        {
            /// <summary>
            /// Context whose GetStringAsync performs the request; the probe uses it for nothing
            /// else.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            /// <summary>
            /// Endpoint label passed to FailureMapper, which places it in any error pair produced.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint endpoint;

            /// <summary>
            /// HttpClient passed unchanged to GetStringAsync; this object neither creates nor
            /// disposes it.
            /// </summary>
            public global::System.Net.Http.HttpClient client;

            /// <summary>
            /// Target of the GET. Only the response's tag and, for HTTP failures, its status code
            /// and reason phrase decide the result; FailureMapper never reads the body.
            /// </summary>
            public global::System.Uri url;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EndPointProbe(global::IxdaRio.BcService.BcServiceClient.Context @this, global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint endpoint, global::System.Net.Http.HttpClient client, global::System.Uri url)
            {
                this.@this = @this;
                this.endpoint = endpoint;
                this.client = client;
                this.url = url;
            }

            /// <summary>
            /// Obtains the request computation first, then pairs it with a new FailureMapper built
            /// from this probe's endpoint, so errors are always labelled with that endpoint.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                global::Microsoft.FSharp.Control.FSharpAsync<global::IxdaRio.BcService.BcServiceClient.StringResponse> computation = @this.GetStringAsync(client, url);
                global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StringResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>> binder = new global::IxdaRio.BcService.BcServiceClient.FailureMapper(endpoint);
                // Wrapping BindComputation in MakeAsync yields the async returned to the caller;
                // the request and the mapping both run when that async is run.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> result_ = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.BindComputation(computation, binder));
                return result_;
            }
        }

        /// <summary>
        /// Deferred probe for the companies URL of a ServiceInfo, labelled with the ODataServices
        /// endpoint. Unlike EndPointProbe, it does not build the async itself but delegates to
        /// ProbeEndPointAsync with the Context, client and URL it holds.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CompaniesProbe : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            /// <summary>
            /// Only its CompaniesUrl is read, and only when Invoke runs, not at construction.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo;

            /// <summary>
            /// HttpClient forwarded unchanged to ProbeEndPointAsync.
            /// </summary>
            public global::System.Net.Http.HttpClient client;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompaniesProbe(global::IxdaRio.BcService.BcServiceClient.Context @this, global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo, global::System.Net.Http.HttpClient client)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.client = client;
            }

            /// <summary>
            /// Each call reads serviceInfo.CompaniesUrl afresh and passes
            /// ServiceEndPoint.ODataServices as the endpoint argument, returning whatever async
            /// ProbeEndPointAsync produces.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                return global::IxdaRio.BcService.BcServiceClient.ProbeEndPointAsync(this.@this, global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint.ODataServices, client, serviceInfo.CompaniesUrl);
            }
        }

        /// <summary>
        /// Async body that completes at once with the option held in metadataCheck, so an
        /// already-known value can be returned where an async is expected.
        /// </summary>
        [global::System.Serializable]
        internal sealed class MetadataCheckPassed : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Returned unchanged by Invoke. Null means None; a Some carries an endpoint and its
            /// error.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> metadataCheck;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MetadataCheckPassed(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> metadataCheck)
            {
                this.metadataCheck = metadataCheck;
            }

            /// <summary>
            /// Success hands metadataCheck straight to the success path of ctxt; nothing is
            /// awaited.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>.Success(ctxt, metadataCheck);
            }
        }

        /// <summary>
        /// Completes an async with its stored option. ResponseClassifier builds it with null for
        /// responses whose tag is not an HTTP, timeout or connection failure, so that async yields
        /// None.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NoErrorResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Option delivered on completion; in ResponseClassifier's use it is always null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NoErrorResult(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Ends the async through the success path of ctxt with the stored option.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Completes an async with its stored option. ResponseClassifier uses it for a 400 Bad
        /// Request response and passes null, so that status yields None rather than an error.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EmptyHttpResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Option delivered on completion; for the 400 branch it is null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyHttpResult(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Ends the async through the success path of ctxt with the stored option.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Completes an async with its stored option. ResponseClassifier uses it for every HTTP
        /// status other than 400, holding Some of the endpoint and an HttpError with code and
        /// reason phrase.
        /// </summary>
        [global::System.Serializable]
        internal sealed class HttpErrorResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Option delivered on completion; in ResponseClassifier's use it is always a Some.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HttpErrorResult(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Ends the async through the success path of ctxt with the stored option.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Completes an async with its stored option. ResponseClassifier uses it for timeout
        /// failures, holding Some of the endpoint and a Timeout error built from the exception
        /// message.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TimeoutResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Option delivered on completion; for timeouts it is always a Some.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TimeoutResult(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Ends the async through the success path of ctxt with the stored option.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Completes an async with its stored option. ResponseClassifier uses it for connection
        /// failures, holding Some of the endpoint and a ConnectionError built from the exception
        /// message.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ConnectionErrorResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Option delivered on completion; for connection failures it is always a Some.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ConnectionErrorResult(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Ends the async through the success path of ctxt with the stored option.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Binder that maps a StringResponse for endpoint ep to an optional error, but treats HTTP
        /// failures differently from FailureMapper. A 400 Bad Request counts as no error, and every
        /// other status, including 401 and 404, becomes a general HttpError with code and reason
        /// phrase. Timeouts and connection failures are reported as in FailureMapper. Each branch
        /// wraps its result in its own activation class, all of which behave the same way.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ResponseClassifier : global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StringResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>>
        {
            /// <summary>
            /// Endpoint placed first in every error pair built here; Invoke never assigns it.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint ep;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResponseClassifier(global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint ep)
            {
                this.ep = ep;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> Invoke(global::IxdaRio.BcService.BcServiceClient.StringResponse result)
            {
                // Same tag meanings as in FailureMapper: 1 is HttpFailure, 2 is TimeoutFailure and
                // 3 is ConnectionFailure. Other tags fall through to the None result at the end.
                switch (result.Tag)
                {
                    case 1:
                        {
                            global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> option;
                            global::IxdaRio.BcService.BcServiceClient.StringResponse.HttpFailure failure = (global::IxdaRio.BcService.BcServiceClient.StringResponse.HttpFailure)result;
                            global::System.Net.Http.HttpResponseMessage response = failure.item;
                            // BadRequest is the only status mapped to None; every other status
                            // takes the default branch. For example, a 404 with phrase Not Found
                            // becomes Some(ep, HttpError(404, Not Found)) here, where
                            // FailureMapper would produce NotFound. Both branches return, so
                            // control never leaves this inner switch.
                            switch (response.StatusCode)
                            {
                                default:
                                    {
                                        // The error keeps the numeric status and the server's
                                        // reason phrase as they arrived in the response.
                                        global::IxdaRio.BcService.BcServiceClient.ServiceError error = global::IxdaRio.BcService.BcServiceClient.ServiceError.NewHttpError(response.StatusCode, response.ReasonPhrase);
                                        global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError> pair = new global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>(ep, error);
                                        option = global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>.Some(pair);
                                        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> result_ = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.HttpErrorResult(option));
                                        return result_;
                                    }
                                case global::System.Net.HttpStatusCode.BadRequest:
                                    {
                                        // Null is F# None, so a 400 reply produces no error pair
                                        // at all.
                                        option = null;
                                        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> result_ = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.EmptyHttpResult(option));
                                        return result_;
                                    }
                            }
                        }
                    case 2:
                        {
                            global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> option;
                            global::IxdaRio.BcService.BcServiceClient.StringResponse.TimeoutFailure failure = (global::IxdaRio.BcService.BcServiceClient.StringResponse.TimeoutFailure)result;
                            global::System.Threading.Tasks.TaskCanceledException ex = failure.item;
                            // Only the TaskCanceledException's Message is kept as the Timeout
                            // text.
                            global::IxdaRio.BcService.BcServiceClient.ServiceError error = global::IxdaRio.BcService.BcServiceClient.ServiceError.NewTimeout(ex.Message);
                            global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError> pair = new global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>(ep, error);
                            option = global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>.Some(pair);
                            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> result_ = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.TimeoutResult(option));
                            return result_;
                        }
                    case 3:
                        {
                            global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> option;
                            global::IxdaRio.BcService.BcServiceClient.StringResponse.ConnectionFailure failure = (global::IxdaRio.BcService.BcServiceClient.StringResponse.ConnectionFailure)result;
                            global::System.Net.Http.HttpRequestException ex = failure.item;
                            // Only the HttpRequestException's Message is kept as the
                            // ConnectionError text.
                            global::IxdaRio.BcService.BcServiceClient.ServiceError error = global::IxdaRio.BcService.BcServiceClient.ServiceError.NewConnectionError(ex.Message);
                            global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError> pair = new global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>(ep, error);
                            option = global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>.Some(pair);
                            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> result_ = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.ConnectionErrorResult(option));
                            return result_;
                        }
                }

                // Reached for any tag other than 1, 2 or 3. Null is F# None, wrapped by
                // NoErrorResult so this path still returns an async of the shared result type.
                global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> none = null;
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> noneResult = global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>(new global::IxdaRio.BcService.BcServiceClient.NoErrorResult(none));
                return noneResult;
            }
        }

        /// <summary>
        /// Performs the same sequencing as BindComputation: it runs computation for a
        /// StringResponse, then continues with the async that binder returns for it. Its binder has
        /// the type of both FailureMapper and ResponseClassifier, so either mapping can follow the
        /// request.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindWorkflow : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The request step; Invoke hands it to Bind, which runs it under the given activation
            /// context.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::IxdaRio.BcService.BcServiceClient.StringResponse> computation;

            /// <summary>
            /// Receives the StringResponse and supplies the async whose value reaches ctxt.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StringResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindWorkflow(global::Microsoft.FSharp.Control.FSharpAsync<global::IxdaRio.BcService.BcServiceClient.StringResponse> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StringResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// AsyncPrimitives.Bind uses the same activation context for the request and for the
            /// continuation chosen by binder.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>, global::IxdaRio.BcService.BcServiceClient.StringResponse>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Completes an async at once with its stored metadataCheck option. It behaves exactly like
        /// MetadataCheckPassed, so choosing one over the other does not change the value delivered.
        /// </summary>
        [global::System.Serializable]
        internal sealed class MetadataCheckFallback : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Returned unchanged by Invoke. Null means None; a Some carries an endpoint and its
            /// error.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> metadataCheck;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MetadataCheckFallback(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>> metadataCheck)
            {
                this.metadataCheck = metadataCheck;
            }

            /// <summary>
            /// Success hands metadataCheck straight to the success path of ctxt; nothing is
            /// awaited.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::IxdaRio.BcService.BcServiceInfo.ServiceEndPoint, global::IxdaRio.BcService.BcServiceClient.ServiceError>>>.Success(ctxt, metadataCheck);
            }
        }
    }
}
