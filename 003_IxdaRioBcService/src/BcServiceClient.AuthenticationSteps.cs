/*
 * Builds the asynchronous authentication pipeline for an on-premises Business Central service as a
 * chain of F# async function objects. AuthenticateStep picks credentials from the service's
 * identifier and calls CheckApiAccess on the context. AccessCheckBind then hands the outcome to
 * ConnectionResultHandler, which logs success or the specific failure. The handler returns that
 * same result unchanged through CredentialsLogThenResult, ComputationReturn and DelayedResultStep.
 * A parallel path binds the same kind of check through EntraIdBindComputation to
 * EntraIdCredentialsMapper, which turns Ok into the stored EntraIdCredentials and passes errors
 * through.
 */
using System;
using System.Diagnostics;
using System.Net;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using static IxdaRio.BcService.BcServiceInfo;
using static IxdaRio.BcService.BcCredentialManager;

namespace IxdaRio.BcService {
  /// <summary>Business Central Service Client</summary>
  public static partial class BcServiceClient
  {
    internal sealed partial class DelayedResultStep : FSharpFunc<Unit, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>>
    {
      public override FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> Invoke(Unit unitVar)
      {
      // Ignores the unit argument and builds an async that completes with the stored result
      // through a ResultReturn activation, so the value is delivered only when the delayed
      // computation is started, not when this step is created.
      return AsyncPrimitives.MakeAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>((FSharpFunc<AsyncActivation<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>,AsyncReturn>)new BcServiceClient.ResultReturn(result));
      }
    }

    /// <summary>
    /// Unit-to-async function that hands back the async it was built with. ConnectionResultHandler
    /// uses it as the continuation after the log step, so the delayed result runs only after
    /// logging has completed.
    /// </summary>
    [Serializable]
    internal sealed class ComputationReturn : FSharpFunc<Unit, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>>
    {
      /// <summary>
      /// Returned by every Invoke call as the same instance; no new async is built per call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> computation2;
      [DebuggerNonUserCode]
      internal ComputationReturn(FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> computation2)
      {
      this.computation2 = computation2;
      }

      public override FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> Invoke(Unit unitVar0)
      {
      // The unit argument carries no data and is ignored.
      return computation2;
      }
    }

    /// <summary>
    /// Async body that runs computation1 first and, once it finishes, calls part2 to get the async
    /// whose result becomes this body's result. In ConnectionResultHandler, computation1 is the
    /// empty log step and part2 is a ComputationReturn, so the overall value is the original check
    /// result.
    /// </summary>
    [Serializable]
    internal sealed class CredentialsLogThenResult : FSharpFunc<AsyncActivation<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>, AsyncReturn>
    {
      /// <summary>
      /// Unit-returning step that runs first; its value is discarded by the bind.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      /// <summary>
      /// Continuation invoked with unit after computation1 completes; its async supplies the final
      /// result.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>> part2;
      [DebuggerNonUserCode]
      internal CredentialsLogThenResult(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>> part2)
      {
      this.computation1 = computation1;
      this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> ctxt)
      {
      // Runs computation1 within the caller's activation ctxt, then feeds its unit value to part2
      // and continues ctxt with that async's result.
      return AsyncPrimitives.Bind<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>, Unit>(ctxt, computation1, part2);
      }
    }

    /// <summary>
    /// Continuation for CheckApiAccess's outcome: it logs the outcome, then returns an async
    /// yielding that same outcome. The credentials field holds the credentials that were attempted
    /// and appears only in the authentication-failure message. serviceInfo supplies the host and
    /// ports used in the error text.
    /// </summary>
    [Serializable]
    internal sealed class ConnectionResultHandler : FSharpFunc<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>>
    {
      /// <summary>
      /// Context whose logger receives every message written by this handler.
      /// </summary>
      public Context @this;
      public Credentials credentials;
      public ServiceInfo serviceInfo;
      [DebuggerNonUserCode]
      internal ConnectionResultHandler(Context @this, Credentials credentials, ServiceInfo serviceInfo)
      {
          this.@this = @this;
          this.credentials = credentials;
          this.serviceInfo = serviceInfo;
      }
    /// <summary>
    /// Logging happens synchronously when the bind invokes this handler, before the returned async
    /// is started. Every branch sets logComputation to the empty async, so the logging branch never
    /// alters the value passed on.
    /// </summary>
    public override FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> Invoke(FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>> result)
    {
        FSharpAsync<Unit> logStep;
        Credentials acceptedCredentials;
        FSharpAsync<Unit> logComputation;
        if (result.Tag == FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>.Tags.Ok)
        {
        // On Ok, the value is the credentials the check accepted, and success is logged at
        // Information level.
        acceptedCredentials = result.ResultValue;
        @this.logger.Information<string, Credentials>("{descriptor} Authentication successful {credentials}", BcServiceClient.descriptor, acceptedCredentials);
        logComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
        // An error carries the endpoint that failed together with the reason; the endpoint decides
        // which port is reported.
        ServiceError error = result.ErrorValue.Item2;
        ServiceEndPoint endPoint = result.ErrorValue.Item1;
        ushort selectedPort;
        // Port choice example: an ODataServices endpoint reports serviceInfo.ODataPort, a
        // DevServices endpoint reports DevPort, and any other endpoint falls back to Port.
        if (endPoint.IsODataServices)
        {
        selectedPort = serviceInfo.ODataPort;
        }
        else
        {
        if (endPoint.IsDevServices)
        {
        selectedPort = serviceInfo.DevPort;
        }
        else
        {
        selectedPort = serviceInfo.Port;
        }
        }
        ushort port = selectedPort;
        // Formats the endpoint, host and chosen port as "<endpoint> on <host>:<port>" for the
        // Debug messages below. Failures are logged at Debug level, while success uses
        // Information.
        string serviceString = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string,Unit,string,string,Tuple<ServiceEndPoint,string,ushort>>("%P() on %P():%P()", new object[]{endPoint, serviceInfo.Host, port}, null));
        if (error.IsTimeout)
        {
        // A timeout carries only a message text, which is logged as err.
        ServiceError.Timeout timeout = (ServiceError.Timeout)error;
        string message = timeout.item;
        @this.logger.Debug<string, string, string>("{descriptor} Timeout connecting to {serviceString}: {err}", BcServiceClient.descriptor, serviceString, message);
        logComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
        if (error.IsHttpError)
        {
        // An HttpError carries the HTTP status code and a text; both appear in the log entry.
        ServiceError.HttpError httpError = (ServiceError.HttpError)error;
        HttpStatusCode status = httpError._status;
        string message = httpError._prase;
        @this.logger.Debug("{descriptor} Http error connecting to {serviceString}: {status} - {err}", new object[]{BcServiceClient.descriptor, serviceString, status, message});
        logComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
        if (error.IsAuthenticationError)
        {
        ServiceError.AuthenticationError authError = (ServiceError.AuthenticationError)error;
        string message = authError.item;
        // Logs the credentials captured at construction, meaning those that were tried, rather
        // than anything taken from the error.
        @this.logger.Debug("{descriptor} Authentication failed for {serviceString} {credentials}: {err}", new object[]{BcServiceClient.descriptor, serviceString, credentials, message});
        logComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
        // Any error not matched above is read as NotFound or, failing that, as ConnectionError.
        // Both carry only a message and share one log template.
        string message;
        if (error.IsNotFound)
        {
        message = ((ServiceError.NotFound)error).item;
        }
        else
        {
        message = ((ServiceError.ConnectionError)error).item;
        }
        @this.logger.Debug<string, string, string>("{descriptor} Could not connect to {serviceString}: {err}", BcServiceClient.descriptor, serviceString, message);
        logComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        }
        }
        }
        logStep = logComputation;
        // The original result is wrapped in a delayed async so that it is produced only after the
        // log step runs. As a result, the caller receives exactly the Result that CheckApiAccess
        // produced, whether Ok or Error.
        FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> delayedResult = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>((FSharpFunc<Unit, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>>)new BcServiceClient.DelayedResultStep(result));
        FSharpFunc<Unit, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>> continuation = new BcServiceClient.ComputationReturn(delayedResult);
        return AsyncPrimitives.MakeAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>((FSharpFunc<AsyncActivation<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>,AsyncReturn>)new BcServiceClient.CredentialsLogThenResult(logStep, continuation));
      }
    }

    /// <summary>
    /// Async body that runs the access check and passes its Result to binder, continuing with the
    /// async the binder returns. AuthenticateStep pairs it with ConnectionResultHandler.
    /// </summary>
    [Serializable]
    internal sealed class AccessCheckBind : FSharpFunc<AsyncActivation<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>> binder;
      [DebuggerNonUserCode]
      internal AccessCheckBind(FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> computation, FSharpFunc<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>> binder)
      {
      this.computation = computation;
      this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> ctxt)
      {
      // Both type arguments are the same Result type, because the handler passes the check's
      // result through unchanged.
      return AsyncPrimitives.Bind<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>, FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Delayed entry point of on-premises authentication. Invoking it with unit logs the attempt,
    /// selects credentials, starts the API access check and chains the result handler onto it.
    /// </summary>
    [Serializable]
    internal sealed class AuthenticateStep : FSharpFunc<Unit, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>>
    {
      public Context @this;
      public OnPremServiceInfo serviceInfo;
      /// <summary>
      /// Used only when the identifier is Basic; the other identifier cases ignore it.
      /// </summary>
      public string password;
      [DebuggerNonUserCode]
      internal AuthenticateStep(Context @this, OnPremServiceInfo serviceInfo, string password)
      {
          this.@this = @this;
          this.serviceInfo = serviceInfo;
          this.password = password;
      }
    public override FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> Invoke(Unit unitVar)
    {
        // Logged when the step is invoked, before any connection is attempted.
        this.@this.logger.Information<string, OnPremServiceInfo>("{descriptor} Authenticating {service}", BcServiceClient.descriptor, serviceInfo);
        Credentials credentials;
        CredentialIdentifier identifier = serviceInfo.identifier;
        CredentialIdentifier identifierCase = identifier;
        CredentialIdentifier.Basic basic;
        string userName;
        Credentials selected;
        // The _Windows and EntraId identifiers both select Credentials.WindowsCredentials. Any
        // other identifier is cast to Basic, and its user name is paired with the captured
        // password.
        if (identifierCase is CredentialIdentifier._Windows)
        {
        selected = Credentials.WindowsCredentials;
        }
        else
        {
        if (identifierCase is CredentialIdentifier.EntraId)
        {
        selected = Credentials.WindowsCredentials;
        }
        else
        {
        basic = (CredentialIdentifier.Basic)identifier;
        userName = basic.item;
        selected = Credentials.NewBasicCredentials(new BasicCredentials(userName, password));
        }
        }
        credentials = selected;
        // The on-premises info is wrapped as ServiceInfo.OnPrem because CheckApiAccess and
        // ConnectionResultHandler take the general ServiceInfo.
        ServiceInfo info = ServiceInfo.NewOnPrem(serviceInfo);
        FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> accessCheck = this.@this.CheckApiAccess(info, credentials);
        // The handler receives the same credentials and info that were checked, so its failure
        // messages name exactly what was attempted.
        FSharpFunc<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>, FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>> handler = new BcServiceClient.ConnectionResultHandler(this.@this, credentials, info);
        return AsyncPrimitives.MakeAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>((FSharpFunc<AsyncActivation<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>,AsyncReturn>)new BcServiceClient.AccessCheckBind(accessCheck, handler));
      }
    }

    /// <summary>
    /// Async body that completes its activation immediately with the stored result.
    /// EntraIdCredentialsMapper uses it for the Ok case.
    /// </summary>
    [Serializable]
    internal sealed class EntraIdSuccessReturn : FSharpFunc<AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>> value;
      [DebuggerNonUserCode]
      internal EntraIdSuccessReturn(FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>> value)
      {
      this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>> ctxt)
      {
      // Success delivers the value straight to the activation's continuation, without any further
      // asynchronous step.
      return AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>.Success(ctxt, value);
      }
    }

    /// <summary>
    /// Behaves the same as EntraIdSuccessReturn, completing immediately with the stored result.
    /// EntraIdCredentialsMapper uses it for the Error case.
    /// </summary>
    [Serializable]
    internal sealed class EntraIdSuccessContinuation : FSharpFunc<AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>> value;
      [DebuggerNonUserCode]
      internal EntraIdSuccessContinuation(FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>> value)
      {
      this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>> ctxt)
      {
      return AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>.Success(ctxt, value);
      }
    }

    /// <summary>
    /// Converts a Credentials check result into an EntraIdCredentials result. The value reported on
    /// success is the one captured at construction, not the one the check returned.
    /// </summary>
    [Serializable]
    internal sealed class EntraIdCredentialsMapper : FSharpFunc<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>, FSharpAsync<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>>
    {
      public EntraIdCredentials entraIdCredentials;
      [DebuggerNonUserCode]
      internal EntraIdCredentialsMapper(EntraIdCredentials entraIdCredentials)
      {
      this.entraIdCredentials = entraIdCredentials;
      }

      public override FSharpAsync<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>> Invoke(FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>> checkResult)
      {
      FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>> mapped;
      // Example: Ok(WindowsCredentials) from the check becomes Ok(entraIdCredentials), and the
      // checked Credentials value is dropped.
      if (checkResult.Tag == FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>.Tags.Ok)
      {
        mapped = FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>.NewOk(entraIdCredentials);
        return AsyncPrimitives.MakeAsync<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>((FSharpFunc<AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>,AsyncReturn>)new BcServiceClient.EntraIdSuccessReturn(mapped));
      }
      // On Error, the same (endpoint, error) tuple is kept and only re-wrapped in the
      // EntraIdCredentials result type.
      Tuple<ServiceEndPoint,ServiceError> error = checkResult.ErrorValue;
      mapped = FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>.NewError(error);
      return AsyncPrimitives.MakeAsync<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>((FSharpFunc<AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>,AsyncReturn>)new BcServiceClient.EntraIdSuccessContinuation(mapped));
      }
    }

    /// <summary>
    /// Same binding as AccessCheckBind, but the result type changes from Credentials to
    /// EntraIdCredentials.
    /// </summary>
    [Serializable]
    internal sealed class EntraIdBindComputation : FSharpFunc<AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>, FSharpAsync<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>> binder;
      [DebuggerNonUserCode]
      internal EntraIdBindComputation(FSharpAsync<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>> computation, FSharpFunc<FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>, FSharpAsync<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>> binder)
      {
      this.computation = computation;
      this.binder = binder;
      }

      /// <summary>
      /// Runs the Credentials-typed check, passes its result to binder, and continues ctxt with the
      /// EntraIdCredentials-typed async that binder returns.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>> ctxt)
      {
      return AsyncPrimitives.Bind<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>, FSharpResult<Credentials,Tuple<ServiceEndPoint,ServiceError>>>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class EntraIdResultHolder : FSharpFunc<AsyncActivation<FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>>>, AsyncReturn>
    {
      /// <summary>
      /// Result stored at construction and hidden from the debugger's variable view.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>> value;
      [DebuggerNonUserCode]
      internal EntraIdResultHolder(FSharpResult<EntraIdCredentials,Tuple<ServiceEndPoint,ServiceError>> value)
      {
      this.value = value;
      }
    }
  }
}
