/*
 * Checks a service's endpoints asynchronously and turns the first endpoint error into a failed
 * credentials result, using function objects that each hold one step of an F# async workflow.
 * DevServicesStep probes the dev-services metadata URL and hands the outcome to DevFallbackStep,
 * which for non-cloud services then checks the dev packages URL. AuthorizedFetch builds an
 * authorized HttpClient, runs the lookup and fetch endpoint probes in order through an async
 * sequence, and passes the first error, if any, to CredentialsCheck. Each step shares the Context,
 * service info and client it captured at construction with the steps it builds. A null option is
 * None and means the probe reported no error.
 */
using System;
using System.Net.Http;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

namespace IxdaRio.BcService
{
    using EndPointError = System.Tuple<BcServiceInfo.ServiceEndPoint, BcServiceClient.ServiceError>;
    using AuthResult = Microsoft.FSharp.Core.FSharpResult<BcServiceInfo.Credentials, System.Tuple<BcServiceInfo.ServiceEndPoint, BcServiceClient.ServiceError>>;

    public static partial class BcServiceClient
    {
        internal sealed partial class DevFallbackStep : FSharpFunc<FSharpOption<EndPointError>, FSharpAsync<FSharpOption<EndPointError>>>
        {
            /// <summary>
            /// Context that the probe and fetch helpers are called on; each step passes it on to
            /// the steps it builds.
            /// </summary>
            public Context @this;
            public BcServiceInfo.ServiceInfo serviceInfo;
            public HttpClient client;
            /// <summary>
            /// Endpoint that the packages-response classifier tags its errors with; DevServicesStep
            /// passes DevServices here.
            /// </summary>
            public BcServiceInfo.ServiceEndPoint EndPoint;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DevFallbackStep(Context @this, BcServiceInfo.ServiceInfo serviceInfo, HttpClient client, BcServiceInfo.ServiceEndPoint EndPoint)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.client = client;
                this.EndPoint = EndPoint;
            }

            /// <summary>
            /// Continuation that receives the metadata probe outcome: Some means that probe already
            /// failed with the given endpoint and error.
            /// </summary>
            public override FSharpAsync<FSharpOption<EndPointError>> Invoke(FSharpOption<EndPointError> metadataCheck)
            {
                // An option that is not null is Some, so the metadata error is carried forward
                // through MetadataCheckPassed and no packages request is made.
                if (metadataCheck != null)
                {
                    return AsyncPrimitives.MakeAsync<FSharpOption<EndPointError>>(new MetadataCheckPassed(metadataCheck));
                }

                // Only non-cloud services get a second check: the dev packages URL is fetched with
                // the same client, and ResponseClassifier turns the response into an optional
                // error for EndPoint. A Cloud service whose metadata probe returned None skips
                // this and makes no further request.
                if (!(serviceInfo is BcServiceInfo.ServiceInfo.Cloud))
                {
                    FSharpAsync<StringResponse> packagesResponse = this.@this.GetStringAsync(client, serviceInfo.DevPackagesUrl);
                    FSharpFunc<StringResponse, FSharpAsync<FSharpOption<EndPointError>>> classifier = new ResponseClassifier(EndPoint);
                    return AsyncPrimitives.MakeAsync<FSharpOption<EndPointError>>(new BindWorkflow(packagesResponse, classifier));
                }

                // Reached only for a Cloud service whose metadata probe returned None, so
                // MetadataCheckFallback receives an absent error.
                return AsyncPrimitives.MakeAsync<FSharpOption<EndPointError>>(new MetadataCheckFallback(metadataCheck));
            }
        }

        /// <summary>
        /// Runs one optional-error computation, then feeds its result to a binder that yields the
        /// next computation, all within the caller's async activation.
        /// </summary>
        internal sealed class BindContinuation : FSharpFunc<AsyncActivation<FSharpOption<EndPointError>>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<EndPointError>> computation;
            public FSharpFunc<FSharpOption<EndPointError>, FSharpAsync<FSharpOption<EndPointError>>> binder;

            internal BindContinuation(FSharpAsync<FSharpOption<EndPointError>> computation, FSharpFunc<FSharpOption<EndPointError>, FSharpAsync<FSharpOption<EndPointError>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<EndPointError>> ctxt)
            {
                // AsyncPrimitives.Bind starts computation on ctxt and, once it completes, invokes
                // binder with its result and continues with the async that binder returns.
                return AsyncPrimitives.Bind<FSharpOption<EndPointError>, FSharpOption<EndPointError>>(ctxt, computation, binder);
            }
        }

        internal sealed class DevServicesStep : FSharpFunc<Unit, FSharpAsync<FSharpOption<EndPointError>>>
        {
            public Context @this;
            public BcServiceInfo.ServiceInfo serviceInfo;
            public HttpClient client;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DevServicesStep(Context @this, BcServiceInfo.ServiceInfo serviceInfo, HttpClient client)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.client = client;
            }

            /// <summary>
            /// Only builds the dev-services chain; nothing runs until the returned async is
            /// started. The metadata probe then runs, and its outcome decides through
            /// DevFallbackStep whether the packages URL is requested.
            /// </summary>
            public override FSharpAsync<FSharpOption<EndPointError>> Invoke(Unit unitVar)
            {
                // The metadata probe and the fallback's classifier both receive DevServices, so an
                // error from either step names that endpoint.
                BcServiceInfo.ServiceEndPoint endPoint = BcServiceInfo.ServiceEndPoint.DevServices;
                FSharpAsync<FSharpOption<EndPointError>> metadataCheck = ProbeEndPointAsync(this.@this, endPoint, client, serviceInfo.DevMetadataUrl);
                FSharpFunc<FSharpOption<EndPointError>, FSharpAsync<FSharpOption<EndPointError>>> fallback = new DevFallbackStep(this.@this, serviceInfo, client, endPoint);
                return AsyncPrimitives.MakeAsync<FSharpOption<EndPointError>>(new BindContinuation(metadataCheck, fallback));
            }
        }

        /// <summary>
        /// Turns an optional error into an async sequence, so that errors from several probes can
        /// be merged into one stream.
        /// </summary>
        internal sealed class OptionToAsyncSeq : FSharpFunc<FSharpOption<EndPointError>, FSharp.Control.IAsyncEnumerable<EndPointError>>
        {
            internal static readonly OptionToAsyncSeq Instance = new OptionToAsyncSeq();

            internal OptionToAsyncSeq()
            {
            }

            public override FSharp.Control.IAsyncEnumerable<EndPointError> Invoke(FSharpOption<EndPointError> _arg17)
            {
                // None means the probe found no error, so nothing is emitted.
                if (_arg17 == null)
                {
                    return FSharp.Control.AsyncSeq.empty<EndPointError>();
                }

                // A Some error becomes a one-element sequence.
                return FSharp.Control.AsyncSeq.singleton<EndPointError>(_arg17.Value);
            }
        }

        /// <summary>
        /// Lifts one probe computation into the sequence: the probe is awaited, and
        /// OptionToAsyncSeq expands its result into zero or one errors.
        /// </summary>
        internal sealed class EndpointResultsSeq : FSharpFunc<FSharpAsync<FSharpOption<EndPointError>>, FSharp.Control.IAsyncEnumerable<EndPointError>>
        {
            internal static readonly EndpointResultsSeq Instance = new EndpointResultsSeq();

            internal EndpointResultsSeq()
            {
            }

            public override FSharp.Control.IAsyncEnumerable<EndPointError> Invoke(FSharpAsync<FSharpOption<EndPointError>> endpoint)
            {
                return FSharp.Control.AsyncSeqExtensions.asyncSeq.Bind<FSharpOption<EndPointError>, EndPointError>(endpoint, OptionToAsyncSeq.Instance);
            }
        }

        /// <summary>
        /// Holds the probe computations and, when invoked, concatenates their error sequences in
        /// list order.
        /// </summary>
        internal sealed class EndpointsSeq : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<EndPointError>>
        {
            public FSharpList<FSharpAsync<FSharpOption<EndPointError>>> endpoints;

            internal EndpointsSeq(FSharpList<FSharpAsync<FSharpOption<EndPointError>>> endpoints)
            {
                this.endpoints = endpoints;
            }

            /// <summary>
            /// Invoking with unit builds the sequence; AuthorizedFetch wraps this in Delay, so
            /// building waits until the sequence is first read.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<EndPointError> Invoke(Unit unitVar)
            {
                return FSharp.Control.AsyncSeqExtensions.asyncSeq.For<FSharpAsync<FSharpOption<EndPointError>>, EndPointError>(endpoints, EndpointResultsSeq.Instance);
            }
        }

        /// <summary>
        /// ErrorReturn, SuccessReturn and ResultReturn are alike: each completes the activation at
        /// once with the value it stores, turning a ready result into an async.
        /// </summary>
        internal sealed class ErrorReturn : FSharpFunc<AsyncActivation<AuthResult>, AsyncReturn>
        {
            public AuthResult value;

            internal ErrorReturn(AuthResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<AuthResult> ctxt)
            {
                return AsyncActivation<AuthResult>.Success(ctxt, value);
            }
        }

        internal sealed class SuccessReturn : FSharpFunc<AsyncActivation<AuthResult>, AsyncReturn>
        {
            public AuthResult value;

            internal SuccessReturn(AuthResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<AuthResult> ctxt)
            {
                return AsyncActivation<AuthResult>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Maps the first endpoint error to the final result: Some error gives Error with that
        /// endpoint and error pair, and None gives Ok with the credentials held here.
        /// </summary>
        internal sealed class CredentialsCheck : FSharpFunc<FSharpOption<EndPointError>, FSharpAsync<AuthResult>>
        {
            public BcServiceInfo.Credentials credentials;

            internal CredentialsCheck(BcServiceInfo.Credentials credentials)
            {
                this.credentials = credentials;
            }

            public override FSharpAsync<AuthResult> Invoke(FSharpOption<EndPointError> serviceError)
            {
                AuthResult result;
                if (serviceError != null)
                {
                    result = AuthResult.NewError(serviceError.Value);
                    return AsyncPrimitives.MakeAsync<AuthResult>(new ErrorReturn(result));
                }

                // No probe reported an error, so the credentials are returned unchanged as the
                // success value.
                result = AuthResult.NewOk(credentials);
                return AsyncPrimitives.MakeAsync<AuthResult>(new SuccessReturn(result));
            }
        }

        /// <summary>
        /// Same shape as BindContinuation, but its binder yields the credentials result, so the
        /// chain ends in AuthResult instead of another optional error.
        /// </summary>
        internal sealed class BindCredentialsCheck : FSharpFunc<AsyncActivation<AuthResult>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<EndPointError>> computation;
            public FSharpFunc<FSharpOption<EndPointError>, FSharpAsync<AuthResult>> binder;

            internal BindCredentialsCheck(FSharpAsync<FSharpOption<EndPointError>> computation, FSharpFunc<FSharpOption<EndPointError>, FSharpAsync<AuthResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<AuthResult> ctxt)
            {
                return AsyncPrimitives.Bind<AuthResult, FSharpOption<EndPointError>>(ctxt, computation, binder);
            }
        }

        internal sealed class AuthorizedFetch : FSharpFunc<Unit, FSharpAsync<AuthResult>>
        {
            public Context @this;
            public BcServiceInfo.ServiceInfo serviceInfo;
            public BcServiceInfo.Credentials credentials;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AuthorizedFetch(Context @this, BcServiceInfo.ServiceInfo serviceInfo, BcServiceInfo.Credentials credentials)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.credentials = credentials;
            }

            /// <summary>
            /// Example: if lookup yields None and fetch yields Some(e), firstError is Some(e) and
            /// CredentialsCheck returns Error(e); if both yield None, the result is
            /// Ok(credentials).
            /// </summary>
            public override FSharpAsync<AuthResult> Invoke(Unit unitVar)
            {
                // Every probe in this call shares one client built from these credentials, so each
                // check exercises the same credentials.
                HttpClient client = this.@this.authorizedClient(credentials);
                // List order is probe order: lookup first, then fetch. Calling the two helpers
                // here only creates their async values, and neither runs until the sequence is
                // read.
                FSharpList<FSharpAsync<FSharpOption<EndPointError>>> endpoints = FSharpList<FSharpAsync<FSharpOption<EndPointError>>>.Cons(
                    LookupServiceEndPointAsync(this.@this, serviceInfo, client),
                    FSharpList<FSharpAsync<FSharpOption<EndPointError>>>.Cons(
                        FetchServiceEndPointAsync(this.@this, serviceInfo, client),
                        FSharpList<FSharpAsync<FSharpOption<EndPointError>>>.Empty));
                // tryFirst reads the sequence only up to its first element. If the lookup probe
                // yields an error, that error becomes the result and the fetch probe is never run.
                // If neither probe yields an error, the result is None.
                FSharpAsync<FSharpOption<EndPointError>> firstError = FSharp.Control.AsyncSeq.tryFirst<EndPointError>(FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<EndPointError>(new EndpointsSeq(endpoints)));
                // CredentialsCheck holds the same credentials that built the client, so a success
                // returns exactly the credentials that were probed.
                FSharpFunc<FSharpOption<EndPointError>, FSharpAsync<AuthResult>> check = new CredentialsCheck(credentials);
                return AsyncPrimitives.MakeAsync<AuthResult>(new BindCredentialsCheck(firstError, check));
            }
        }

        /// <summary>
        /// Same completion as ErrorReturn and SuccessReturn, storing its value under the name
        /// result.
        /// </summary>
        internal sealed class ResultReturn : FSharpFunc<AsyncActivation<AuthResult>, AsyncReturn>
        {
            public AuthResult result;

            internal ResultReturn(AuthResult result)
            {
                this.result = result;
            }

            public override AsyncReturn Invoke(AsyncActivation<AuthResult> ctxt)
            {
                return AsyncActivation<AuthResult>.Success(ctxt, result);
            }
        }

        internal sealed partial class DelayedResultStep : FSharpFunc<Unit, FSharpAsync<AuthResult>>
        {
            /// <summary>
            /// Result this step holds from construction, for the async it creates.
            /// </summary>
            public AuthResult result;

            internal DelayedResultStep(AuthResult result)
            {
                this.result = result;
            }
        }
    }
}
