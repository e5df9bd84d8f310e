/*
 * Authenticates a cloud account through Entra ID, finds the first company id from the companies
 * endpoint, and turns an OData extensions response into a list of enabled AL extensions. Each step
 * is an FSharpFunc object that the FSharp.Core async primitives (MakeAsync, Bind, TryWith, Delay,
 * Zero) chain into lazy computations. AuthenticateAsyncFunc obtains credentials and hands the
 * result to CredentialsResultHandler, which either yields an authentication error or checks API
 * access first. CompaniesRetrieval issues a GET, and StringResponseHandler turns failed responses
 * into exceptions and runs the parsing under a try-with. Handlers share the Context for logging,
 * credentials and HTTP.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.Json;
using Microsoft.Identity.Client;
using static IxdaRio.BcService.BcCredentialManager;
using static IxdaRio.BcService.BcServiceInfo;

namespace IxdaRio.BcService
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core.CompilerServices;

    public static partial class BcServiceClient {

        internal partial class EntraIdResultHolder : FSharpFunc<AsyncActivation<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>, AsyncReturn> {
            /// <summary>
            /// Completes the activation at once with the held result, so MakeAsync over this object
            /// gives an async that finishes without waiting or doing any work.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>> ctxt) {
                return AsyncActivation<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>.Success(ctxt, value);
            }
        }

        [Serializable]
        internal partial class CredentialsResultHandler : FSharpFunc<EntraIdCredentialsResult, FSharpAsync<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>> {
            /// <summary>
            /// Context that supplies the logger and CheckApiAccess; serviceInfo supplies the
            /// account id for logging and the service for the access check.
            /// </summary>
            public Context @this;
            public CloudServiceInfo serviceInfo;
            [DebuggerNonUserCode]
            internal CredentialsResultHandler(Context @this, CloudServiceInfo serviceInfo)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
            }
            /// <summary>
            /// Called with the credential manager's outcome; both branches return an async that
            /// yields a Result, so authentication failures come back as Error values rather than
            /// exceptions.
            /// </summary>
            public override FSharpAsync<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>> Invoke(EntraIdCredentialsResult _arg20) {
                if (_arg20 is EntraIdCredentialsResult.Failure) {
                EntraIdCredentialsResult.Failure x = (EntraIdCredentialsResult.Failure) _arg20;
                Exception ex = x.item;
                string errorCode;
                // An MsalException adds its ErrorCode to the log, so ErrorCode "abc" logs "abc: "
                // before the message; any other exception logs the message alone.
                MsalException msalException = ex as MsalException;
                if (msalException != null) {
                    MsalException msal = msalException;
                    errorCode = ((string) msal.ErrorCode + ": ");
                } else {
                    errorCode = "";
                }

                string errorPrefix = errorCode;
                this.@this.logger.Debug("{descriptor} Authentication failed {accountId}: {errorCode}{errorMessage}", new object[] { BcServiceClient.descriptor, serviceInfo.accountId2, errorPrefix, ex.Message});
                // The error is tagged ServiceEndPoint.Application and carries only ex.Message, so
                // the MSAL error code appears in the debug log but not in the returned error.
                FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>> value = FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>.NewError(new Tuple<ServiceEndPoint, ServiceError>(ServiceEndPoint.Application, ServiceError.NewAuthenticationError(ex.Message)));
                // Wraps the Error in an already-completed async, since no further work is needed
                // on this path.
                return AsyncPrimitives.MakeAsync<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>(new BcServiceClient.EntraIdResultHolder(value));
                } else {
                    EntraIdCredentialsResult.Success a = (EntraIdCredentialsResult.Success) _arg20;
                    EntraIdCredentials credentials = a.item;
                    this.@this.logger.Debug("{descriptor} Authentication successful: {credentials}", new object[] { BcServiceClient.descriptor, credentials});
                    // The API access check runs only after a successful sign-in; the cloud service
                    // info and the credentials are wrapped in the general ServiceInfo and
                    // Credentials cases that CheckApiAccess takes.
                    FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> apiAccess = this.@this.CheckApiAccess(ServiceInfo.NewCloud(serviceInfo), Credentials.NewEntraIdCredentials(credentials));
                    // CheckApiAccess yields a Result over the general Credentials type, while this
                    // handler must yield a Result over EntraIdCredentials; the mapper bridges that
                    // and is given the original credentials.
                    FSharpFunc<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>,FSharpAsync<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>> binder = new EntraIdCredentialsMapper(credentials);
                    return AsyncPrimitives.MakeAsync<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>(new EntraIdBindComputation(apiAccess, binder));
                }
            }
        }

        /// <summary>
        /// Runs the credential manager's async and passes its outcome to the binder, which here is
        /// a CredentialsResultHandler.
        /// </summary>
        [Serializable]
        internal class CredentialsBindContinuation : FSharpFunc<AsyncActivation<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<EntraIdCredentialsResult> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<EntraIdCredentialsResult, FSharpAsync<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>> binder;
            [DebuggerNonUserCode]
            internal CredentialsBindContinuation(FSharpAsync<EntraIdCredentialsResult> computation, FSharpFunc<EntraIdCredentialsResult, FSharpAsync<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>> binder) {
                this.computation = computation;
                this.binder = binder;
            }
            /// <summary>
            /// Bind starts computation, and when it completes feeds the result to binder, whose
            /// async then finishes through the caller's continuation in ctxt.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>> ctxt) {
                return AsyncPrimitives.Bind<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>, EntraIdCredentialsResult>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Holds everything one authentication attempt needs, so the whole attempt can be built
        /// later and started only when its async runs.
        /// </summary>
        [Serializable]
        internal class AuthenticateAsyncFunc : FSharpFunc<Unit, FSharpAsync<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>> {
            public Context @this;
            public CloudServiceInfo serviceInfo;
            /// <summary>
            /// The device-code callback and the store flag go to GetEntraIdCredentialsAsync
            /// unchanged and are not read anywhere else here.
            /// </summary>
            public FSharpFunc<DeviceCodeResult, Unit> deviceCodeCallback;
            public bool storeCredentials;
            [DebuggerNonUserCode]
            internal AuthenticateAsyncFunc(Context @this, CloudServiceInfo serviceInfo, FSharpFunc<DeviceCodeResult, Unit> deviceCodeCallback, bool storeCredentials)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.deviceCodeCallback = deviceCodeCallback;
                this.storeCredentials = storeCredentials;
            }
            /// <summary>
            /// Logs first, then builds the credential request from accountId2 and tenant, and
            /// returns an async that runs that request and continues in CredentialsResultHandler.
            /// </summary>
            public override FSharpAsync<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>> Invoke(Unit unitVar) {
                this.@this.logger.Debug("{descriptor} Authenticating {service}", new object[] { BcServiceClient.descriptor, serviceInfo});
                FSharpAsync<EntraIdCredentialsResult> value = this.@this.credentialManager.GetEntraIdCredentialsAsync(serviceInfo.accountId2, serviceInfo.tenant, deviceCodeCallback, storeCredentials);
                FSharpFunc<EntraIdCredentialsResult,FSharpAsync<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>> binder = new BcServiceClient.CredentialsResultHandler(this.@this, serviceInfo);
                return AsyncPrimitives.MakeAsync<FSharpResult<EntraIdCredentials, Tuple<ServiceEndPoint, ServiceError>>>(new BcServiceClient.CredentialsBindContinuation(value, binder));
            }
        }

        /// <summary>
        /// Completes the activation at once with the stored string.
        /// </summary>
        [Serializable]
        internal class PendingStringResult : FSharpFunc<AsyncActivation<string>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string value;
            [DebuggerNonUserCode]
            internal PendingStringResult(string value) {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) {
                return AsyncActivation<string>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Reads the id of the first company from the already-parsed OData payload.
        /// </summary>
        [Serializable]
        internal class CompanyIdComputation : FSharpFunc<Unit, FSharpAsync<string>> {
            public JsonElement companyList;
            [DebuggerNonUserCode]
            internal CompanyIdComputation(JsonElement companyList) {
                this.companyList = companyList;
            }
            public override FSharpAsync<string> Invoke(Unit unitVar) {
                // Only the first element is read, so with payload [{"id":"a"},{"id":"b"}] the
                // result is "a". The empty-array check in ODataCompanyIdComputation must run
                // before this; GetProperty throws KeyNotFoundException if "id" is missing, and
                // GetString returns null for a JSON null.
                string str = companyList[0].GetProperty("id").GetString();
                return AsyncPrimitives.MakeAsync<string>(new BcServiceClient.PendingStringResult(str));
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns a computation built earlier, so that computation
        /// can serve as the second half of a Bind.
        /// </summary>
        [Serializable]
        internal class ComputationWrapper : FSharpFunc<Unit, FSharpAsync<string>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation2;
            [DebuggerNonUserCode]
            internal ComputationWrapper(FSharpAsync<string> computation2) {
                this.computation2 = computation2;
            }
            public override FSharpAsync<string> Invoke(Unit unitVar0) {
                return this.computation2;
            }
        }

        /// <summary>
        /// Runs computation1 for its effect and then the async from part2, giving a two-step
        /// sequence whose result is the second step's string.
        /// </summary>
        [Serializable]
        internal class SequenceContinuation : FSharpFunc<AsyncActivation<string>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<string>> part2;
            [DebuggerNonUserCode]
            internal SequenceContinuation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<string>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) {
                return AsyncPrimitives.Bind<string, Unit>(ctxt, this.computation1, this.part2);
            }
        }

        /// <summary>
        /// Parses the companies response and yields the first company id; it runs inside a delayed
        /// body, so its exceptions are raised when the async runs and reach the surrounding
        /// try-with handler.
        /// </summary>
        [Serializable]
        internal class ODataCompanyIdComputation : FSharpFunc<Unit, FSharpAsync<string>> {
            public string str;
            [DebuggerNonUserCode]
            internal ODataCompanyIdComputation(string str) {
                this.str = str;
            }
            public override FSharpAsync<string> Invoke(Unit unitVar) {
                // Deserializes with default serializer options and reads the Payload element,
                // which is expected to be an array; GetArrayLength throws
                // InvalidOperationException if it is not.
                JsonElement el = JsonSerializer.Deserialize<BcServiceClient.Serialization.ODataResult>(this.str, (JsonSerializerOptions) null).Payload;
                FSharpAsync<Unit> computation1;
                // An empty company list throws here instead of failing later on the index in
                // CompanyIdComputation.
                if (el.GetArrayLength() < 1) {
                    throw new Exception("No companies found");
                } else {
                    // Zero is a no-op async; it stands as the first step so the check comes before
                    // the delayed read of the first element.
                    computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Delay postpones reading the element until the sequence reaches the second step.
                FSharpAsync<string> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<string>(new BcServiceClient.CompanyIdComputation(el));
                FSharpFunc<Unit, FSharpAsync<string>> part2 = new BcServiceClient.ComputationWrapper(computation2);
                return AsyncPrimitives.MakeAsync<string>(new BcServiceClient.SequenceContinuation(computation1, part2));
            }
        }

        /// <summary>
        /// Completes the activation at once with the stored string; behaves the same as
        /// PendingStringResult.
        /// </summary>
        [Serializable]
        internal class StringResultReturner : FSharpFunc<AsyncActivation<string>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string value;
            [DebuggerNonUserCode]
            internal StringResultReturner(string value) {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) {
                return AsyncActivation<string>.Success(ctxt, value);
            }
        }

        [Serializable]
        internal partial class TryWithHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<string>>> {
            /// <summary>
            /// Handler for the try-with around company parsing, which passes each exception on
            /// together with the Context.
            /// </summary>
            public Context @this;
            [DebuggerNonUserCode]
            internal TryWithHandler(Context @this)
            {
                this.@this = @this;
            }
            /// <summary>
            /// Returns Some for every exception, so every failure in the guarded computation is
            /// replaced by the async from RethrowCompanyIdError.
            /// </summary>
            public override FSharpOption<FSharpAsync<string>> Invoke(Exception x) {
                return FSharpOption<FSharpAsync<string>>.Some(BcServiceClient.RethrowCompanyIdError(this.@this, x));
            }
        }

        [Serializable]
        internal partial class TryWithContinuation : FSharpFunc<AsyncActivation<string>, AsyncReturn> {
            /// <summary>
            /// Runs the company parsing computation under TryWithHandler so that errors raised in
            /// the parsing go through RethrowCompanyIdError.
            /// </summary>
            public Context @this;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation;
            [DebuggerNonUserCode]
            internal TryWithContinuation(Context @this, FSharpAsync<string> computation)
            {
                this.@this = @this;
                this.computation = computation;
            }
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) {
                return AsyncPrimitives.TryWith<string>(ctxt, this.computation, new TryWithHandler(this.@this));
            }
        }

        /// <summary>
        /// Completes the activation at once with the stored string, like PendingStringResult.
        /// </summary>
        [Serializable]
        internal class StringValueReturner : FSharpFunc<AsyncActivation<string>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string value;
            [DebuggerNonUserCode]
            internal StringValueReturner(string value) {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) {
                return AsyncActivation<string>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Completes the activation at once with the stored string, like PendingStringResult.
        /// </summary>
        [Serializable]
        internal class StringSuccessReturner : FSharpFunc<AsyncActivation<string>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string value;
            [DebuggerNonUserCode]
            internal StringSuccessReturner(string value) {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) {
                return AsyncActivation<string>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Completes the activation at once with the stored string, like PendingStringResult.
        /// </summary>
        [Serializable]
        internal class StringCompletionReturner : FSharpFunc<AsyncActivation<string>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string value;
            [DebuggerNonUserCode]
            internal StringCompletionReturner(string value) {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) {
                return AsyncActivation<string>.Success(ctxt, value);
            }
        }

        [Serializable]
        internal partial class StringResponseHandler : FSharpFunc<StringResponse, FSharpAsync<string>> {
            public Context @this;
            [DebuggerNonUserCode]
            internal StringResponseHandler(Context @this)
            {
                this.@this = @this;
            }
            /// <summary>
            /// Only the Success branch is wrapped in the try-with. The HTTP, timeout and connection
            /// failures below are thrown directly from this binder, so they fail the enclosing Bind
            /// without passing through RethrowCompanyIdError.
            /// </summary>
            public override FSharpAsync<string> Invoke(StringResponse _arg22) {
                if (_arg22 is StringResponse.Success) {
                StringResponse.Success a = (StringResponse.Success) _arg22;
                string str = a.item;
                // Parsing is delayed so that its exceptions, including "No companies found",
                // happen inside the try-with rather than while it is being set up.
                FSharpAsync<string> value = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<string>(new BcServiceClient.ODataCompanyIdComputation(str));
                return AsyncPrimitives.MakeAsync<string>(new BcServiceClient.TryWithContinuation(this.@this, value));
                } else if (_arg22 is StringResponse.HttpFailure) {
                StringResponse.HttpFailure x = (StringResponse.HttpFailure) _arg22;
                HttpResponseMessage response = x.item;
                // A non-success response becomes a plain Exception whose message is the reason
                // phrase; the status code and body are not included.
                throw new Exception(response.ReasonPhrase);
                } else if (_arg22 is StringResponse.TimeoutFailure) {
                StringResponse.TimeoutFailure y = (StringResponse.TimeoutFailure) _arg22;
                TaskCanceledException tce = y.item;
                // A timeout is rethrown as the original TaskCanceledException, so callers can
                // still tell it apart from other failures by type.
                throw tce;
                } else {
                // Any case that is not Success, HttpFailure or TimeoutFailure is cast to
                // ConnectionFailure; a different case would throw InvalidCastException here.
                StringResponse.ConnectionFailure z = (StringResponse.ConnectionFailure) _arg22;
                HttpRequestException hre = z.item;
                throw hre;
                }
            }
        }

        /// <summary>
        /// Runs the GET computation and passes the StringResponse to StringResponseHandler,
        /// finishing with the company id string.
        /// </summary>
        [Serializable]
        internal class StringResponseBinder : FSharpFunc<AsyncActivation<string>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<StringResponse> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<StringResponse, FSharpAsync<string>> binder;
            [DebuggerNonUserCode]
            internal StringResponseBinder(FSharpAsync<StringResponse> computation, FSharpFunc<StringResponse, FSharpAsync<string>> binder) {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) {
                return AsyncPrimitives.Bind<string, StringResponse>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry step of the company lookup: it logs, requests serviceInfo.CompaniesUrl with the
        /// given client, and continues in StringResponseHandler.
        /// </summary>
        [Serializable]
        internal class CompaniesRetrieval : FSharpFunc<Unit, FSharpAsync<string>> {
            public Context @this;
            public ServiceInfo serviceInfo;
            public HttpClient client;
            [DebuggerNonUserCode]
            internal CompaniesRetrieval(Context @this, ServiceInfo serviceInfo, HttpClient client)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.client = client;
            }
            public override FSharpAsync<string> Invoke(Unit unitVar) {
                this.@this.logger.Debug("{descriptor} Retrieving company information", BcServiceClient.descriptor);
                // GetStringAsync on the Context reports HTTP, timeout and connection problems as
                // StringResponse cases; StringResponseHandler then turns those cases into
                // exceptions.
                FSharpAsync<StringResponse> computation = this.@this.GetStringAsync(client, serviceInfo.CompaniesUrl);
                FSharpFunc<StringResponse,FSharpAsync<string>> binder = new BcServiceClient.StringResponseHandler(this.@this);
                return AsyncPrimitives.MakeAsync<string>(new BcServiceClient.StringResponseBinder(computation, binder));
            }
        }

        /// <summary>
        /// Stateless key function for DistinctBy, so extensions with the same PublisherId count as
        /// duplicates; a single shared Instance is enough.
        /// </summary>
        [Serializable]
        internal class KeySelector : FSharpFunc<BcServiceClient.Serialization.SerALExtension, Guid> {
            [DebuggerNonUserCode]
            internal KeySelector() {
            }
            public override Guid Invoke(BcServiceClient.Serialization.SerALExtension _arg26) {
                return _arg26.PublisherId;
            }
            internal static readonly BcServiceClient.KeySelector Instance = new BcServiceClient.KeySelector();
        }

        /// <summary>
        /// Stateless filter that keeps extensions whose IsEnabled is true; a single shared Instance
        /// is reused.
        /// </summary>
        [Serializable]
        internal class ActiveFilter : FSharpFunc<BcServiceClient.Serialization.SerALExtension, bool> {
            [DebuggerNonUserCode]
            internal ActiveFilter() {
            }
            public override bool Invoke(BcServiceClient.Serialization.SerALExtension e) {
                // The comparison is against the constant true, so only IsEnabled == true passes.
                bool mailCurVersion = true;
                return e.IsEnabled == mailCurVersion;
            }
            internal static readonly BcServiceClient.ActiveFilter Instance = new BcServiceClient.ActiveFilter();
        }

        /// <summary>
        /// Completes the activation at once with the finished extension list.
        /// </summary>
        [Serializable]
        internal class AlExtensionsReturner : FSharpFunc<AsyncActivation<FSharpList<ALExtension>>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<ALExtension> value;
            [DebuggerNonUserCode]
            internal AlExtensionsReturner(FSharpList<ALExtension> value) {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpList<BcServiceClient.ALExtension>> ctxt) {
                return AsyncActivation<FSharpList<BcServiceClient.ALExtension>>.Success(ctxt, this.value);
            }
        }

        [Serializable]
        internal partial class AlExtensionsComputation : FSharpFunc<Unit, FSharpAsync<FSharpList<ALExtension>>> {
            /// <summary>
            /// Raw JSON text of the extensions response, parsed only when Invoke runs.
            /// </summary>
            public string response;
            [DebuggerNonUserCode]
            internal AlExtensionsComputation(string response) {
                this.response = response;
            }
            public override FSharpAsync<FSharpList<ALExtension>> Invoke(Unit unitVar) {
                // The OData envelope's "value" array holds the extensions; only installed ones are
                // kept, one per extension id.
                Serialization.ODataResult result = JsonSerializer.Deserialize<Serialization.ODataResult>(response);
                // The envelope's Value element is deserialized a second time into the
                // serialization records before filtering.
                Serialization.SerALExtension[] items = result.Value.Deserialize<Serialization.SerALExtension[]>();
                // Filtering runs before de-duplication. For a disabled entry followed by an
                // enabled one with the same PublisherId, the enabled one survives; de-duplicating
                // first would keep the disabled one and then drop it.
                FSharpList<Serialization.SerALExtension> installed = ListModule.Filter(ActiveFilter.Instance, ListModule.OfArray(items));
                FSharpList<ALExtension> extensions = ListModule.Map(FuncConvert.FromFunc((Serialization.SerALExtension e) =>
                    new ALExtension(e.PublisherId, e.Name, e.Version2, new Version(e.Major, e.Minor, e.Build, e.Revision))),
                    ListModule.DistinctBy(KeySelector.Instance, installed));
                // The list is fully built before the async is created, so running it only returns
                // the finished value.
                return AsyncPrimitives.MakeAsync<FSharpList<ALExtension>>(new AlExtensionsReturner(extensions));
            }
        }
    }
}
