/*
 * Defines the service error cases, the Context that builds HTTP and authentication workflows, and
 * small function objects used inside those workflows. ServiceError is a closed set of five cases,
 * each told apart by an integer tag passed to the base constructor: 0 ConnectionError, 1 Timeout,
 * 2 HttpError, 3 NotFound, 4 AuthenticationError. Message and Equals switch on that tag. Context
 * wraps each public or internal operation in a delayed async, so no HTTP or authentication work
 * starts until the caller runs it. The header loggers write request or response headers to the
 * Context's logger; one masks authorization values and one does not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.Identity.Client;
using Vallavan.FileSystem;

namespace IxdaRio.BcService
{
  public static partial class BcServiceClient
  {
    public abstract partial class ServiceError : IEquatable<ServiceError>, IStructuralEquatable, IComparable<ServiceError>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Gives one text for any case. For HttpError it returns only the phrase, so the status code
      /// does not appear here. Tag 0 (ConnectionError) falls to the default branch, so a new case
      /// added without its own branch would be cast to ConnectionError and fail.
      /// </summary>
      public string Message
      {
        get
        {
          switch (Tag)
          {
            case 1:
              return ((Timeout)this).item;
            case 2:
              return ((HttpError)this)._prase;
            case 3:
              return ((NotFound)this).item;
            case 4:
              return ((AuthenticationError)this).item;
            default:
              return ((ConnectionError)this).item;
          }
        }
      }

      /// <summary>
      /// Equality is structural: the same case with equal payloads. A null argument compared with a
      /// non-null instance gives false.
      /// </summary>
      public bool Equals(ServiceError obj)
      {
        if (this == null)
        {
          return obj == null;
        }
        if (obj == null)
        {
          return false;
        }
        // Tags are compared before any cast, which is what makes the paired casts in each branch
        // below valid. For example, a Timeout and a NotFound with the same text differ here and
        // never reach the switch.
        int tag = _tag;
        int tag2 = obj._tag;
        if (tag != tag2)
        {
          return false;
        }

        switch (Tag)
        {
          case 1:
          {
            Timeout timeout = (Timeout)this;
            Timeout timeout2 = (Timeout)obj;
            // string.Equals compares ordinally and case-sensitively, so "Timed out" and "timed
            // out" are different errors. Two null payloads are equal.
            return string.Equals(timeout.item, timeout2.item);
          }
          case 2:
          {
            HttpError httpError = (HttpError)this;
            HttpError httpError2 = (HttpError)obj;
            // HttpError needs both parts to match. A 404 and a 500 with the same phrase are
            // unequal, and the phrase is only compared once the statuses agree.
            if (httpError._status == httpError2._status)
            {
              return string.Equals(httpError._prase, httpError2._prase);
            }
            return false;
          }
          case 3:
          {
            NotFound notFound = (NotFound)this;
            NotFound notFound2 = (NotFound)obj;
            return string.Equals(notFound.item, notFound2.item);
          }
          case 4:
          {
            AuthenticationError authenticationError = (AuthenticationError)this;
            AuthenticationError authenticationError2 = (AuthenticationError)obj;
            return string.Equals(authenticationError.item, authenticationError2.item);
          }
          default:
          {
            ConnectionError connectionError = (ConnectionError)this;
            ConnectionError connectionError2 = (ConnectionError)obj;
            return string.Equals(connectionError.item, connectionError2.item);
          }
        }
      }

      /// <summary>
      /// Anything that is not a ServiceError becomes null through the as-cast and so compares
      /// unequal.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        return Equals(obj as ServiceError);
      }

      /// <summary>
      /// The tag-0 case. It carries a single text payload that Message returns through the default
      /// branch.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ConnectionErrorDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ConnectionError : ServiceError
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Passes tag 0 to the base. The internal constructor keeps creation inside this assembly,
        /// so the tag always matches the subclass.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        internal ConnectionError(string item)
          : base(0)
        {
          this.item = item;
        }

        /// <summary>
        /// Read-only public view of the payload. The field itself is hidden from the debugger, so
        /// the debug view shows it instead.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// The tag-1 case, with a text payload returned by Message.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TimeoutDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Timeout : ServiceError
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Passes tag 1 to the base, which is the value the Message and Equals switches test for
        /// Timeout.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        internal Timeout(string item)
          : base(1)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// The tag-2 case. It is the only case with two fields: the HTTP status and a text phrase.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(HttpErrorDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class HttpError : ServiceError
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly HttpStatusCode _status;

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly string _prase;

        /// <summary>
        /// Passes tag 2. Both fields are stored as given, and no check ties the phrase to the
        /// status.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        internal HttpError(HttpStatusCode _status, string _prase)
          : base(2)
        {
          this._status = _status;
          this._prase = _prase;
        }

        /// <summary>
        /// Exposes the status code. Message ignores it, so callers who need the code must read it
        /// here after checking the case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public HttpStatusCode status
        {
          [DebuggerNonUserCode]
          get
          {
            return _status;
          }
        }

        /// <summary>
        /// Exposes the phrase, which is the text Message returns for this case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public string prase
        {
          [DebuggerNonUserCode]
          get
          {
            return _prase;
          }
        }
      }

      /// <summary>
      /// The tag-3 case, with a text payload.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(NotFoundDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class NotFound : ServiceError
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Passes tag 3 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        internal NotFound(string item)
          : base(3)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// The tag-4 case, with a text payload.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(AuthenticationErrorDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AuthenticationError : ServiceError
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Passes tag 4 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        internal AuthenticationError(string item)
          : base(4)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// Named by DebuggerTypeProxy on ConnectionError, so the debugger shows these members in
      /// place of the hidden field.
      /// </summary>
      [SpecialName]
      internal class ConnectionErrorDebugView
      {
        /// <summary>
        /// The instance being shown. It is set once by the debugger through the constructor.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal ConnectionError _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        public ConnectionErrorDebugView(ConnectionError obj)
        {
          _obj = obj;
        }

        /// <summary>
        /// Reads the case's internal field directly, so the debugger shows the payload without
        /// going through Message.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy for Timeout. It shows the same payload as Timeout.Item.
      /// </summary>
      [SpecialName]
      internal class TimeoutDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal Timeout _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        public TimeoutDebugView(Timeout obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy for HttpError. It shows status and phrase as separate entries.
      /// </summary>
      [SpecialName]
      internal class HttpErrorDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal HttpError _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        public HttpErrorDebugView(HttpError obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public HttpStatusCode status
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj._status;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public string prase
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj._prase;
          }
        }
      }

      /// <summary>
      /// Debugger proxy for NotFound.
      /// </summary>
      [SpecialName]
      internal class NotFoundDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal NotFound _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        public NotFoundDebugView(NotFound obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy for AuthenticationError.
      /// </summary>
      [SpecialName]
      internal class AuthenticationErrorDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal AuthenticationError _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceError))]
        [DebuggerNonUserCode]
        public AuthenticationErrorDebugView(AuthenticationError obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class Context
    {
      /// <summary>
      /// The sink for diagnostic output. The header loggers below write to it at Debug level
      /// through their captured Context.
      /// </summary>
      internal Serilog.ILogger logger;

      internal BcCredentialManager.CredentialManager credentialManager;

      /// <summary>
      /// Delay creates the work from the function object each time the returned async is run.
      /// Running the same async twice therefore sends two requests, and creating it sends none.
      /// </summary>
      internal FSharpAsync<MessageResponse> GetAsync(HttpClient client, Uri url)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<MessageResponse>(new FetchStart(this, client, url));
      }

      internal FSharpAsync<StreamResponse> GetStreamAsync(HttpClient client, Uri url)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<StreamResponse>(new GetStreamAsyncStart(this, client, url));
      }

      internal FSharpAsync<StringResponse> GetStringAsync(HttpClient client, Uri url)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<StringResponse>(new GetStringAsyncStart(this, client, url));
      }

      /// <summary>
      /// The result is either the credentials that worked, or the endpoint that failed paired with
      /// the ServiceError explaining why.
      /// </summary>
      internal FSharpAsync<FSharpResult<BcServiceInfo.Credentials, Tuple<BcServiceInfo.ServiceEndPoint, ServiceError>>> CheckApiAccess(BcServiceInfo.ServiceInfo serviceInfo, BcServiceInfo.Credentials credentials)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<BcServiceInfo.Credentials, Tuple<BcServiceInfo.ServiceEndPoint, ServiceError>>>(new AuthorizedFetch(this, serviceInfo, credentials));
      }

      /// <summary>
      /// Like the other methods here, this only builds the workflow; the password is held by the
      /// step object until the async runs.
      /// </summary>
      public FSharpAsync<FSharpResult<BcServiceInfo.Credentials, Tuple<BcServiceInfo.ServiceEndPoint, ServiceError>>> TryAuthenticateOnPremAsync(BcServiceInfo.OnPremServiceInfo serviceInfo, string password)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<BcServiceInfo.Credentials, Tuple<BcServiceInfo.ServiceEndPoint, ServiceError>>>(new AuthenticateStep(this, serviceInfo, password));
      }

      /// <summary>
      /// The callback receives the device-code details during sign-in. storeCredentials is passed
      /// on to the authentication step unchanged.
      /// </summary>
      public FSharpAsync<FSharpResult<BcCredentialManager.EntraIdCredentials, Tuple<BcServiceInfo.ServiceEndPoint, ServiceError>>> TryAuthenticateCloudAsync(BcServiceInfo.CloudServiceInfo serviceInfo, FSharpFunc<DeviceCodeResult, Unit> deviceCodeCallback, bool storeCredentials)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<BcCredentialManager.EntraIdCredentials, Tuple<BcServiceInfo.ServiceEndPoint, ServiceError>>>(new AuthenticateAsyncFunc(this, serviceInfo, deviceCodeCallback, storeCredentials));
      }

      /// <summary>
      /// progress is optional; an absent value is passed on as None to the download flow.
      /// </summary>
      public FSharpAsync<Unit> DownloadSymbolFiles(BcServiceInfo.ServiceInfo serviceInfo, BcServiceInfo.Credentials credentials, IFileProvider fileProvider, [OptionalArgument] FSharpOption<IProgress<DownloadProgress>> progress)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SymbolFilesFlow(this, serviceInfo, credentials, fileProvider, progress));
      }

      /// <summary>
      /// Builds a new handler and client on every call, so the caller owns the returned client and
      /// must dispose of it. Only the default request headers carry the credentials.
      /// </summary>
      internal HttpClient authorizedClient(BcServiceInfo.Credentials credentials)
      {
        BcServiceInfo.Credentials credentials2 = credentials;
        HttpClientHandler httpClientHandler;
        // Basic credentials are tested first, then Entra ID. Any other credential kind falls
        // through to the handler's default credentials, which sends the current process identity
        // rather than a header.
        if (!(credentials2 is BcServiceInfo.Credentials.BasicCredentials))
        {
          if (!(credentials2 is BcServiceInfo.Credentials.EntraIdCredentials))
          {
            httpClientHandler = new HttpClientHandler();
            httpClientHandler.UseDefaultCredentials = true;
            return new HttpClient((HttpMessageHandler)httpClientHandler);
          }
          BcServiceInfo.Credentials.EntraIdCredentials entraIdCredentials = (BcServiceInfo.Credentials.EntraIdCredentials)credentials;
          BcCredentialManager.EntraIdCredentials item = entraIdCredentials.item;
          httpClientHandler = new HttpClientHandler();
          // Default credentials are turned off so that only the bearer header authenticates the
          // request.
          httpClientHandler.UseDefaultCredentials = false;
          HttpClient httpClient = new HttpClient((HttpMessageHandler)httpClientHandler);
          // The stored access token is placed as-is. Its expiry is not checked here, so a client
          // built from an old token keeps sending it.
          httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", item.accessTokenValue);
          return httpClient;
        }
        BcServiceInfo.Credentials.BasicCredentials basicCredentials = (BcServiceInfo.Credentials.BasicCredentials)credentials;
        BcCredentialManager.BasicCredentials item2 = basicCredentials.item;
        httpClientHandler = new HttpClientHandler();
        httpClientHandler.UseDefaultCredentials = false;
        HttpClient httpClient2 = new HttpClient((HttpMessageHandler)httpClientHandler);
        // Encodes "user:password" as ASCII and then Base64, as HTTP Basic auth expects. For
        // example, user "a" and password "b" give "a:b", which becomes "YTpi". Characters outside
        // ASCII are replaced during encoding, so such names or passwords are not sent as typed.
        string parameter = Convert.ToBase64String(Encoding.ASCII.GetBytes(item2.userNameValue + ":" + item2.passwordValue));
        httpClient2.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", parameter);
        return httpClient2;
      }
    }

    /// <summary>
    /// Logs one header as a key and its comma-joined values. Authorization-like values are cut
    /// short before logging.
    /// </summary>
    [Serializable]
    internal sealed class MaskedHeaderLogger : FSharpFunc<KeyValuePair<string, IEnumerable<string>>, FSharpAsync<Unit>>
    {
      public Context @this;
      [DebuggerNonUserCode]
      internal MaskedHeaderLogger(Context @this)
      {
          this.@this = @this;
      }
      public override FSharpAsync<Unit> Invoke(KeyValuePair<string, IEnumerable<string>> header)
      {
        string str = string.Join(", ", header.Value);
        // The key check lowercases the name and looks for the substring, so "Authorization" and
        // "Proxy-Authorization" both match. A longer value keeps its first six characters; "Bearer
        // abc" is logged as "Bearer...*****". Values of six characters or fewer are logged whole.
        string text = (header.Key.ToLower().Contains("authorization") && str.Length > 6) ? (str.Remove(6) + "...*****") : str;
        @this.logger.Debug<string, string>("  {key}: {value}", header.Key, text);
        // Logging is synchronous, so the async returned here finishes at once with no result.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Same output as MaskedHeaderLogger but with no masking, so any authorization value passed in
    /// is written to the log in full.
    /// </summary>
    [Serializable]
    internal sealed class HeaderLogger : FSharpFunc<KeyValuePair<string, IEnumerable<string>>, FSharpAsync<Unit>>
    {
      public Context @this;
      [DebuggerNonUserCode]
      internal HeaderLogger(Context @this)
      {
          this.@this = @this;
      }
      public override FSharpAsync<Unit> Invoke(KeyValuePair<string, IEnumerable<string>> header)
      {
        // A header with several values is logged on one line; values "a" and "b" become "a, b".
        string str = string.Join(", ", header.Value);
        @this.logger.Debug<string, string>("  {key}: {value}", header.Key, str);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// A continuation that completes an async activation with a response captured earlier. This
    /// lets an already known result be returned without doing any more work.
    /// </summary>
    [Serializable]
    internal sealed class SuccessContinuation : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn>
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public MessageResponse value;

      [DebuggerNonUserCode]
      internal SuccessContinuation(MessageResponse value)
      {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<MessageResponse> ctxt)
      {
        // Hands the stored value to the activation's success path, which resumes whatever is
        // waiting on this async.
        return AsyncActivation<MessageResponse>.Success(ctxt, value);
      }
    }

    [Serializable]
    internal sealed partial class MessageResponseConstant : FSharpFunc<AsyncActivation<MessageResponse>, AsyncReturn>
    {
      /// <summary>
      /// The response value this function object holds for its invocation.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public MessageResponse value;

      [DebuggerNonUserCode]
      internal MessageResponseConstant(MessageResponse value)
      {
        this.value = value;
      }
    }
  }
}
