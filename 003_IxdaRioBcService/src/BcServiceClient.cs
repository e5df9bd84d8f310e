/*
 * Defines a client module for a service reached over HTTP. It holds a two-case result for getting
 * an authorized HttpClient, plus equality, hashing and ordering helpers for the AuthorizeResponse
 * and ServiceError unions. Its entry points find a service endpoint, read a company ID, list
 * extensions and download one; each wraps a step object holding the Context, client and arguments
 * in a delayed F# async, so nothing runs until the caller starts it. Failure handlers log through
 * the Serilog logger in Context, then turn the exception into a failure response, rethrow it, or
 * skip a missing system app.
 */
namespace IxdaRio.BcService {
    using Vallavan.FileSystem;
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Net.Http.Json;
    using System.Runtime.CompilerServices;
    using System.Text.Json;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.Identity.Client;
    using Microsoft.Identity.Client.Extensions.Msal;
    using Serilog;
    using Unit = Microsoft.FSharp.Core.Unit;

    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class BcServiceClient {
        /// <summary>
        /// Every log call in this module passes this literal as its first argument, filling the
        /// {descriptor} property, so all messages carry the same source tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Literal]
        public const string descriptor = "BcServiceClient";

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class AuthorizedClientResponse :
            IEquatable<AuthorizedClientResponse>,
            IStructuralEquatable {

            /// <summary>
            /// The internal constructor keeps code in other assemblies from deriving new cases, so
            /// AuthorizedClient and NoClient stay the only two. DynamicDependency keeps this type's
            /// fields, properties and nested case types from being trimmed, because the %A printing
            /// below reaches them by reflection.
            /// </summary>
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicNestedTypes
                | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(AuthorizedClientResponse))]
            [DebuggerNonUserCode]
            internal AuthorizedClientResponse() { }

            /// <summary>
            /// The debugger display uses F# structured printing with the "%+0.8A" format, which
            /// sets a width and precision that ToString does not use.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                // PrintFormatToString builds a function from the format, and Invoke applies it to
                // this instance to get the display string.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AuthorizedClientResponse, string>>(
                    new Microsoft.FSharp.Core.PrintfFormat<
                        Microsoft.FSharp.Core.FSharpFunc<
                            BcServiceClient.AuthorizedClientResponse,
                            string>,
                        Microsoft.FSharp.Core.Unit,
                        string,
                        string,
                        string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses "%+A" with no width or precision, so the whole value is printed structurally,
            /// including the wrapped HttpClient or status code.
            /// </summary>
            public override string ToString() {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AuthorizedClientResponse, string>>(
                    new Microsoft.FSharp.Core.PrintfFormat<
                        Microsoft.FSharp.Core.FSharpFunc<
                            BcServiceClient.AuthorizedClientResponse,
                            string>,
                        Microsoft.FSharp.Core.Unit,
                        string,
                        string,
                        AuthorizedClientResponse>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Each case starts from its own seed (0 for AuthorizedClient, 1 for NoClient), so the
            /// two cases hash apart. For NoClient with status 404 the result is 1&lt;&lt;6 plus
            /// 1&gt;&gt;2, which is 64, then plus 404 gives 468, and -1640531527 plus 468 gives
            /// -1640531059.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    int hashCode;
                    switch (this.Tag) {
                        case 1: {
                            // The NoClient status code is mixed in as its plain integer value.
                            var noClient = (BcServiceClient.AuthorizedClientResponse.NoClient)this;
                            hashCode = 1;
                            hashCode = -1640531527 + ((int)noClient.item + ((hashCode << 6) + (hashCode >> 2)));
                            break;
                        }
                        default: {
                            // The HttpClient is hashed through the supplied comparer. Two
                            // AuthorizedClient values hash alike only if the comparer treats their
                            // HttpClient instances as equal.
                            var authorizedClient = (BcServiceClient.AuthorizedClientResponse.AuthorizedClient)this;
                            hashCode = 0;
                            hashCode = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                                System.Net.Http.HttpClient>(comp, authorizedClient.item) + ((hashCode << 6) + (hashCode >> 2)));
                            break;
                        }
                    }
                    return hashCode;
                }
                return 0;
            }

            /// <summary>
            /// Type test only. Tag below gives the same answer as a number.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAuthorizedClient {
                [DebuggerNonUserCode]
                get {
                    return (object)this is BcServiceClient.AuthorizedClientResponse.AuthorizedClient;
                }
            }

            /// <summary>
            /// Case index 0 matches the Tag value that Tag and both hashing and equality use for
            /// AuthorizedClient.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            public static AuthorizedClientResponse NewAuthorizedClient(HttpClient item) {
                return new BcServiceClient.AuthorizedClientResponse.AuthorizedClient(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNoClient {
                [DebuggerNonUserCode]
                get {
                    return (object)this is BcServiceClient.AuthorizedClientResponse.NoClient;
                }
            }

            /// <summary>
            /// Case index 1 matches the Tag value used for NoClient.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            public static AuthorizedClientResponse NewNoClient(HttpStatusCode item) {
                return new BcServiceClient.AuthorizedClientResponse.NoClient(item);
            }

            /// <summary>
            /// Only NoClient gives 1. Every other instance counts as AuthorizedClient and gives 0,
            /// which is why the hash and equality switches use default for that case.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag {
                [DebuggerNonUserCode]
                get {
                    int tag;
                    if ((object)this is BcServiceClient.AuthorizedClientResponse.NoClient) {
                        tag = 1;
                    } else {
                        tag = 0;
                    }
                    return tag;
                }
            }

            /// <summary>
            /// Routes the plain hash through F#'s generic equality comparer, so it agrees with
            /// Equals when that same comparer is passed.
            /// </summary>
            public override sealed int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Two values are equal only when they are the same case and their payloads match.
            /// NoClient compares status codes directly; AuthorizedClient compares its HttpClient
            /// instances through comp.
            /// </summary>
            public bool Equals(
                BcServiceClient.AuthorizedClientResponse obj,
                System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    if (obj != null) {
                        int thisTag;
                        var thisResponse =
                            (BcServiceClient.AuthorizedClientResponse)
                                this;
                        if ((object)thisResponse is BcServiceClient.AuthorizedClientResponse.NoClient) {
                            thisTag = 1;
                        } else {
                            thisTag = 0;
                        }
                        int objTag;
                        var objResponse =
                             (BcServiceClient.AuthorizedClientResponse)
                                 obj;
                        if ((object)objResponse is BcServiceClient.AuthorizedClientResponse.NoClient) {
                            objTag = 1;
                        } else {
                            objTag = 0;
                        }
                        // Checking the tags first keeps the casts in the switch from failing: both
                        // sides are known to be the same case before either is cast.
                        if (thisTag == objTag) {
                            switch (this.Tag) {
                                case 1: {
                                        var thisCase = (BcServiceClient.AuthorizedClientResponse.NoClient)this;
                                        var objCase =
                                            (BcServiceClient.AuthorizedClientResponse.NoClient)obj;
                                        // Status codes are compared as enum values, so
                                        // NoClient(NotFound) equals NoClient(404).
                                        return thisCase.item == objCase.item;
                                    }
                                default: {
                                        var thisClient =
                                            (BcServiceClient.AuthorizedClientResponse.AuthorizedClient)
                                            this;
                                        var objClient =
                                            (BcServiceClient.AuthorizedClientResponse.AuthorizedClient)
                                            obj;
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Net.Http.HttpClient>(
                                                comp,
                                                thisClient.item,
                                                objClient.item);
                                    }
                            }
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                }
                return !(obj != null);
            }

            /// <summary>
            /// Null or any object that is not an AuthorizedClientResponse is unequal. Otherwise
            /// this defers to the typed overload with the same comparer.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                var objTemp =
                    obj as BcServiceClient.AuthorizedClientResponse;
                if (objTemp != null) {
                    return this.Equals(objTemp, comp);
                }
                return false;
            }
        }

        /// <summary>
        /// Hashes an AuthorizeResponse by seeding with its case number (0 for Success through 4 for
        /// MsalFailure) and mixing in the payload. Exception and response-message payloads go
        /// through the generic comparer. Success delegates to its payload's own comparer-aware
        /// GetHashCode.
        /// </summary>
        internal static int HashAuthorizeResponse(System.Collections.IEqualityComparer comp, BcServiceClient.AuthorizeResponse @this, Unit unit) {
            int hash;
            switch (@this.Tag) {
                case 1: {
                    var httpFailure = (BcServiceClient.AuthorizeResponse.HttpFailure)@this;
                    hash = 1;
                    // Each non-default case uses the same mix: seed shifted left 6 plus seed
                    // shifted right 2, plus the payload hash, plus the constant. With seed 1 the
                    // shift term is 64.
                    hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Net.Http.HttpResponseMessage>(comp, httpFailure.item) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                case 2: {
                    var timeoutFailure = (BcServiceClient.AuthorizeResponse.TimeoutFailure)@this;
                    hash = 2;
                    hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Threading.Tasks.TaskCanceledException>(comp, timeoutFailure.item) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                case 3: {
                    var requestFailure = (BcServiceClient.AuthorizeResponse.RequestFailure)@this;
                    hash = 3;
                    hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Net.Http.HttpRequestException>(comp, requestFailure.item) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                case 4: {
                    var msalFailure = (BcServiceClient.AuthorizeResponse.MsalFailure)@this;
                    hash = 4;
                    hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.Identity.Client.MsalServiceException>(comp, msalFailure.item) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                default: {
                    var success = (BcServiceClient.AuthorizeResponse.Success)@this;
                    hash = 0;
                    // With seed 0 the shift term is 0, so a Success hash is the constant plus the
                    // payload hash.
                    hash = -1640531527 + (success.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
            }
        }

        internal static int CompareServiceErrorsWithComparer(BcServiceClient.ServiceError @this, BcServiceClient.ServiceError obj, Unit unit) {
            switch (@this.Tag) {
                case 1: {
                    var thisTimeout = (BcServiceClient.ServiceError.Timeout)@this;
                    var objTimeout = (BcServiceClient.ServiceError.Timeout)obj;
                    return string.CompareOrdinal(thisTimeout.item, objTimeout.item);
                }
                case 2: {
                    var thisHttpError = (BcServiceClient.ServiceError.HttpError)@this;
                    var objHttpError = (BcServiceClient.ServiceError.HttpError)obj;
                    // HttpError orders by numeric status first: 404 against 500 gives a negative
                    // result whatever the phrases are.
                    int statusComparison = ((int)thisHttpError._status).CompareTo((int)objHttpError._status);
                    if (statusComparison != 0) {
                        return statusComparison;
                    }
                    // Only when the statuses are equal does the reason phrase decide, ordinally.
                    return string.CompareOrdinal(thisHttpError._prase, objHttpError._prase);
                }
                case 3: {
                    var thisNotFound = (BcServiceClient.ServiceError.NotFound)@this;
                    var objNotFound = (BcServiceClient.ServiceError.NotFound)obj;
                    return string.CompareOrdinal(thisNotFound.item, objNotFound.item);
                }
                case 4: {
                    var thisAuthError = (BcServiceClient.ServiceError.AuthenticationError)@this;
                    var objAuthError = (BcServiceClient.ServiceError.AuthenticationError)obj;
                    return string.CompareOrdinal(thisAuthError.item, objAuthError.item);
                }
                default: {
                    var thisConnectionError = (BcServiceClient.ServiceError.ConnectionError)@this;
                    var objConnectionError = (BcServiceClient.ServiceError.ConnectionError)obj;
                    return string.CompareOrdinal(thisConnectionError.item, objConnectionError.item);
                }
            }
        }

        /// <summary>
        /// Same ordering as CompareServiceErrorsWithComparer, case by case: statuses numerically,
        /// then phrases and other text ordinally. The same rule holds: both arguments must be of
        /// the same case or a cast throws.
        /// </summary>
        internal static int CompareServiceErrors(BcServiceClient.ServiceError @this, BcServiceClient.ServiceError objTemp, Unit unit) {
            switch (@this.Tag) {
                case 1: {
                    var thisTimeout = (BcServiceClient.ServiceError.Timeout)@this;
                    var objTimeout = (BcServiceClient.ServiceError.Timeout)objTemp;
                    return string.CompareOrdinal(thisTimeout.item, objTimeout.item);
                }
                case 2: {
                    var thisHttpError = (BcServiceClient.ServiceError.HttpError)@this;
                    var objHttpError = (BcServiceClient.ServiceError.HttpError)objTemp;
                    int statusComparison = ((int)thisHttpError._status).CompareTo((int)objHttpError._status);
                    if (statusComparison != 0) {
                        return statusComparison;
                    }
                    return string.CompareOrdinal(thisHttpError._prase, objHttpError._prase);
                }
                case 3: {
                    var thisNotFound = (BcServiceClient.ServiceError.NotFound)@this;
                    var objNotFound = (BcServiceClient.ServiceError.NotFound)objTemp;
                    return string.CompareOrdinal(thisNotFound.item, objNotFound.item);
                }
                case 4: {
                    var thisAuthError = (BcServiceClient.ServiceError.AuthenticationError)@this;
                    var objAuthError = (BcServiceClient.ServiceError.AuthenticationError)objTemp;
                    return string.CompareOrdinal(thisAuthError.item, objAuthError.item);
                }
                default: {
                    var thisConnectionError = (BcServiceClient.ServiceError.ConnectionError)@this;
                    var objConnectionError = (BcServiceClient.ServiceError.ConnectionError)objTemp;
                    return string.CompareOrdinal(thisConnectionError.item, objConnectionError.item);
                }
            }
        }

        /// <summary>
        /// Hashes a ServiceError with its case number as the seed. A null text payload counts as 0
        /// rather than throwing. For NotFound with a null item, seed 3 gives 3&lt;&lt;6 plus
        /// 3&gt;&gt;2, which is 192, and -1640531527 plus 192 gives -1640531335.
        /// </summary>
        internal static int HashServiceError(BcServiceClient.ServiceError @this, Unit unit) {
            int hash;
            switch (@this.Tag) {
                case 1: {
                    var timeout = (BcServiceClient.ServiceError.Timeout)@this;
                    hash = 1;
                    hash = -1640531527 + ((timeout.item?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                case 2: {
                    var httpError = (BcServiceClient.ServiceError.HttpError)@this;
                    hash = 2;
                    // HttpError mixes the phrase in first, then feeds that result back in as the
                    // seed when it adds the status. Changing this order would change every
                    // HttpError hash.
                    hash = -1640531527 + ((httpError._prase?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                    // The status is mixed in as its integer value, so two errors that differ only
                    // in status code hash apart.
                    hash = -1640531527 + ((int)httpError._status + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                case 3: {
                    var notFound = (BcServiceClient.ServiceError.NotFound)@this;
                    hash = 3;
                    hash = -1640531527 + ((notFound.item?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                case 4: {
                    var authError = (BcServiceClient.ServiceError.AuthenticationError)@this;
                    hash = 4;
                    hash = -1640531527 + ((authError.item?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                default: {
                    var connectionError = (BcServiceClient.ServiceError.ConnectionError)@this;
                    hash = 0;
                    hash = -1640531527 + ((connectionError.item?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
            }
        }

        /// <summary>
        /// Equal only when obj is not null, both share a tag and their payloads match. Strings use
        /// string.Equals, which is ordinal and treats two nulls as equal. The tag check runs before
        /// any cast, so mixed cases return false instead of throwing.
        /// </summary>
        internal static bool ServiceErrorsEqual(BcServiceClient.ServiceError @this, BcServiceClient.ServiceError obj, Unit unit) {
            if (obj != null) {
                if (@this._tag != obj._tag) {
                    return false;
                }
                switch (@this.Tag) {
                    case 1: {
                        var thisTimeout = (BcServiceClient.ServiceError.Timeout)@this;
                        var objTimeout = (BcServiceClient.ServiceError.Timeout)obj;
                        return string.Equals(thisTimeout.item, objTimeout.item);
                    }
                    case 2: {
                        var thisHttpError = (BcServiceClient.ServiceError.HttpError)@this;
                        var objHttpError = (BcServiceClient.ServiceError.HttpError)obj;
                        // For HttpError the status is tested first, and the phrase is compared
                        // only when the statuses agree.
                        if (thisHttpError._status == objHttpError._status) {
                            return string.Equals(thisHttpError._prase, objHttpError._prase);
                        }
                        return false;
                    }
                    case 3: {
                        var thisNotFound = (BcServiceClient.ServiceError.NotFound)@this;
                        var objNotFound = (BcServiceClient.ServiceError.NotFound)obj;
                        return string.Equals(thisNotFound.item, objNotFound.item);
                    }
                    case 4: {
                        var thisAuthError = (BcServiceClient.ServiceError.AuthenticationError)@this;
                        var objAuthError = (BcServiceClient.ServiceError.AuthenticationError)obj;
                        return string.Equals(thisAuthError.item, objAuthError.item);
                    }
                    default: {
                        var thisConnectionError = (BcServiceClient.ServiceError.ConnectionError)@this;
                        var objConnectionError = (BcServiceClient.ServiceError.ConnectionError)obj;
                        return string.Equals(thisConnectionError.item, objConnectionError.item);
                    }
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// Maps a fetch exception onto a MessageResponse, or rethrows it. A TaskCanceledException
        /// on exn itself becomes a TimeoutFailure. An HttpRequestException found as exn's
        /// InnerException becomes a ConnectionFailure. Anything else is logged at Error level and
        /// rethrown.
        /// </summary>
        internal static FSharpAsync<BcServiceClient.MessageResponse> HandleFetchException(BcServiceClient.Context @this, Uri url, Exception exn) {
            var tcEx = exn as System.Threading.Tasks.TaskCanceledException;
            if (tcEx != null) {
                // The timeout is logged at Warning level with the exception attached, then wrapped
                // in an async that completes at once with the failure.
                @this.logger.Warning(tcEx, "{descriptor} Unable to Fetch '{url}', The request timed out", BcServiceClient.descriptor, url);
                var timeoutResponse = BcServiceClient.MessageResponse.NewTimeoutFailure(tcEx);
                return AsyncPrimitives.MakeAsync(new BcServiceClient.CompletedMessage(timeoutResponse));
            }
            // If exn has no inner exception, the as-cast gives null and the code goes on to the
            // final branch.
            var httpEx = exn.InnerException as System.Net.Http.HttpRequestException;
            if (httpEx != null) {
                // The log passes the HttpRequestError category and the message as properties
                // instead of the whole exception.
                @this.logger.Warning("{descriptor} Unable to Fetch '{url}', {error}: {message} ", new object[] { BcServiceClient.descriptor, url, httpEx.HttpRequestError, httpEx.Message });
                var connectionResponse = BcServiceClient.MessageResponse.NewConnectionFailure(httpEx);
                return AsyncPrimitives.MakeAsync(new BcServiceClient.CompletedMessageResponse(connectionResponse));
            }
            // Only exceptions that are neither a timeout nor a wrapped HTTP request error reach
            // this point; they propagate to the caller after logging.
            @this.logger.Error(exn, "{descriptor} Unable to Fetch '{url}'", BcServiceClient.descriptor, url);
            throw exn;
        }

        /// <summary>
        /// Delay holds the EndPointProbe object, which carries the context, endpoint, client and
        /// URL. No request is sent until the returned async runs, and starting it again runs the
        /// probe again.
        /// </summary>
        internal static FSharpAsync<FSharpOption<Tuple<BcServiceInfo.ServiceEndPoint, BcServiceClient.ServiceError>>> ProbeEndPointAsync(BcServiceClient.Context @this, BcServiceInfo.ServiceEndPoint endpoint, System.Net.Http.HttpClient client, Uri url) {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpOption<System.Tuple<BcServiceInfo.ServiceEndPoint, BcServiceClient.ServiceError>>>(
                new BcServiceClient.EndPointProbe(
                    @this,
                    endpoint,
                    client,
                    url));
        }

        /// <summary>
        /// Delays a CompaniesProbe built from the context, service info and client. The result is
        /// an option of an endpoint paired with a ServiceError, and the step object decides when it
        /// is Some.
        /// </summary>
        internal static FSharpAsync<FSharpOption<Tuple<BcServiceInfo.ServiceEndPoint, BcServiceClient.ServiceError>>> LookupServiceEndPointAsync(BcServiceClient.Context @this, BcServiceInfo.ServiceInfo serviceInfo, System.Net.Http.HttpClient client) {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpOption<System.Tuple<BcServiceInfo.ServiceEndPoint, BcServiceClient.ServiceError>>>(
                new BcServiceClient.CompaniesProbe(
                    @this,
                    serviceInfo,
                    client));
        }

        /// <summary>
        /// Same deferred pattern as the lookup above, but with a DevServicesStep. Both return the
        /// same option-of-pair shape, so callers can treat their results alike.
        /// </summary>
        internal static FSharpAsync<FSharpOption<Tuple<BcServiceInfo.ServiceEndPoint, BcServiceClient.ServiceError>>> FetchServiceEndPointAsync(BcServiceClient.Context @this, BcServiceInfo.ServiceInfo serviceInfo, System.Net.Http.HttpClient client) {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpOption<System.Tuple<BcServiceInfo.ServiceEndPoint, BcServiceClient.ServiceError>>>(
                new BcServiceClient.DevServicesStep(
                    @this,
                    serviceInfo,
                    client));
        }

        /// <summary>
        /// Logs the failure to get a company ID, then rethrows the same exception object. It never
        /// returns a value; its async string type only lets it stand where a company ID result is
        /// expected.
        /// </summary>
        internal static FSharpAsync<string> RethrowCompanyIdError(BcServiceClient.Context @this, Exception ex) {
            @this.logger.Error(ex, "{descriptor} Unable to get company ID", BcServiceClient.descriptor);
            throw ex;
        }

        /// <summary>
        /// Wraps a CompaniesRetrieval step in a delayed async that yields the company ID string
        /// once started. The unit parameter carries no data.
        /// </summary>
        internal static FSharpAsync<string> FetchCompanyIdAsync(BcServiceClient.Context @this, BcServiceInfo.ServiceInfo serviceInfo, System.Net.Http.HttpClient client, Unit unit) {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<string>(
                new BcServiceClient.CompaniesRetrieval(
                    @this,
                    serviceInfo,
                    client));
        }

        /// <summary>
        /// Unlike the company ID handler, this one does not rethrow the original. It throws a new
        /// Exception with a fixed message and keeps the original as InnerException, so callers see
        /// the wrapper first.
        /// </summary>
        internal static FSharpAsync<FSharpList<BcServiceClient.ALExtension>> RethrowExtensionListError(BcServiceClient.Context @this, Exception ex) {
            @this.logger.Error(ex, "{descriptor} Unable to parse extension list", BcServiceClient.descriptor);
            throw new System.Exception("Could no retrieve extension list", ex);
        }

        /// <summary>
        /// Delays an ExtensionListFetch that reads extensionsUrl with the given client and yields
        /// an F# list of ALExtension. Nothing is fetched until the async is started.
        /// </summary>
        internal static FSharpAsync<FSharpList<BcServiceClient.ALExtension>> FetchExtensionListAsync(BcServiceClient.Context @this, System.Net.Http.HttpClient client, Uri extensionsUrl) {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Collections.FSharpList<BcServiceClient.ALExtension>>(
                new BcServiceClient.ExtensionListFetch(
                    @this,
                    client,
                    extensionsUrl));
        }

        /// <summary>
        /// The log names the destination file. The thrown exception carries the caller's failMsg,
        /// with the original failure kept as its inner exception.
        /// </summary>
        internal static FSharpAsync<Unit> RethrowSaveFileError(BcServiceClient.Context @this, string failMsg, FilePath destinationFile, Exception ex) {
            @this.logger.Error(ex, "{descriptor} Unable to save file: {destinationFile}", BcServiceClient.descriptor, destinationFile);
            throw new System.Exception(failMsg, ex);
        }

        /// <summary>
        /// Delays an AppendQueryAsync step holding the service info, file provider, client and
        /// extension. Saving through fileProvider happens only when the returned async runs.
        /// </summary>
        internal static FSharpAsync<Unit> DownloadExtensionAsync(BcServiceClient.Context @this, BcServiceInfo.ServiceInfo serviceInfo, Vallavan.FileSystem.IFileProvider fileProvider, System.Net.Http.HttpClient client, BcServiceClient.ALExtension @extension) {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(
                new BcServiceClient.AppendQueryAsync(
                    @this,
                    serviceInfo,
                    fileProvider,
                    client,
                    @extension));
        }

        /// <summary>
        /// Treats a missing system app as non-fatal. It writes only a Debug message with the app's
        /// display name, ignores exn, and returns Zero, an async that completes at once with unit,
        /// so the surrounding download sequence goes on.
        /// </summary>
        internal static FSharpAsync<Unit> SkipMissingSystemApp(BcServiceClient.Context @this, BcServiceClient.ALExtension app, Exception exn) {
            @this.logger.Debug("{descriptor} System app '{appName}' not found, continuing without it", BcServiceClient.descriptor, app.displayName);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
}
