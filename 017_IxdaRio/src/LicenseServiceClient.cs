using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Net.Http.Headers;
using Serilog;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace IxdaRio {
  /// <summary>
  /// Client for Prism License service.
  /// </summary>
  public static partial class LicenseServiceClient {
    /// <summary>
    /// Json serializer options for requests and response
    /// </summary>
    internal static JsonSerializerOptions serializerOptions => JsonSerializerOptions.Default;

    // Definitions of types returned from LicenseService
    #region LicenseServiceTypes
    // https://learn.microsoft.com/en-us/dotnet/fsharp/language-reference/types-and-type-constraints#record-types

    /// <summary>
    /// A request type for license service. Record type in F#
    /// Sent with POST to license service
    /// </summary>
    /// <typeparam name="t">A type of contained value</typeparam>
    public sealed record LicenseServiceRequest<t>(
      string AuthKey,
      string Login,
      string Password,
      t Value // CheckPrismLicenseRequest
    );

    /// <summary>
    /// A response record type for license service.
    /// Returned back as is with POST.
    /// </summary>
    /// <typeparam name="t">A type of contained value</typeparam>
    public sealed record LicenseServiceResponse<t>(
      bool IsSuccess,
      string StatusText,
      string StatusDetailText,
      t Value // CheckPrismLicenseResponse
    );

    /// <summary>
    /// A record for request to license service for license check.
    /// </summary>
    public sealed record CheckPrismLicenseRequest(
      string LicenseHash,
      string PrismVersion,
      string UserNameHash,
      string DomainNameHash
    );

    /// <summary>
    /// A record for response to license check requests.
    /// </summary>
    public sealed record CheckPrismLicenseResponse(
      int LicenseStatus,
      string UserMessage
    );

    // Here we have F# union type three variants: Ok of LicenseCheckMessage option | Suspicious of LicenseCheckMessage option | Blacklisted of LicenseCheckMessage option
    // and in C# we define union cases with their respective classes inside abstract class LicenseCheckStatus
    // This needs special knowledge about how F# union types are compiled in C#.
    // https://learn.microsoft.com/en-us/dotnet/fsharp/language-reference/discriminated-unions

    /// <summary>
    /// Response message record type
    /// </summary>
    /// <param name="Item"></param>
    public sealed record LicenseCheckMessage(string Item) {
      /// <summary>
      /// New message case
      /// </summary>
      /// <param name="item"></param>
      public static LicenseCheckMessage NewLicenseMessage(string item) => new LicenseCheckMessage(item);
      /// <summary>
      /// a property to get text message as string.
      /// </summary>
      public string Text => Item;
    }

    /// <summary>
    /// Response status. Abstract, but exposes the union type compiled by FSharp.
    /// </summary>
    public abstract record LicenseCheckStatus {
      /// <summary>
      /// OK case 
      /// </summary>
      /// <param name="item"></param>
      public static LicenseCheckStatus NewOk(FSharpOption<LicenseCheckMessage> item) => new Ok(item);
      /// <summary>
      /// Determines OK response
      /// </summary>
      public bool IsOk => this is Ok;
      /// <summary>
      /// Suspicious response status case
      /// </summary>
      /// <param name="item"></param>
      public static LicenseCheckStatus NewSuspicious(FSharpOption<LicenseCheckMessage> item) => new Suspicious(item);
      /// <summary>
      /// Determine suspicious response
      /// </summary>
      public bool IsSuspicious => this is Suspicious;
      /// <summary>
      /// Blacklisted response status case
      /// </summary>
      /// <param name="item"></param>
      public static LicenseCheckStatus NewBlacklisted(FSharpOption<LicenseCheckMessage> item) => new Blacklisted(item);
      /// <summary>
      /// Determines if Prism is blacklisted
      /// </summary>
      public bool IsBlacklisted => this is Blacklisted;
      /// <summary>
      /// A singular property to get text from status response
      /// </summary>
      public string Text =>
        this is Suspicious ssp ? ssp.Item?.Value.Text :
        this is Blacklisted bl ? bl.Item?.Value.Text :
        ((Ok)this).Item?.Value.Text;

      /// <summary>
      /// Contains user message. Compiled version of F# Ok of LicenseCheckMessage option
      /// </summary>
      public record Ok(FSharpOption<LicenseCheckMessage> Item) : LicenseCheckStatus();

      /// <summary>
      /// Contains user message. Compiled version of F# Suspicious of LicenseCheckMessage option
      /// </summary>
      public record Suspicious(FSharpOption<LicenseCheckMessage> Item) : LicenseCheckStatus();

      /// <summary>
      /// Contained user message. Compiled version of F# Blacklisted of LicenseCheckMessage option
      /// </summary>
      public record Blacklisted(FSharpOption<LicenseCheckMessage> Item) : LicenseCheckStatus();
    }

    #endregion LicenseServiceTypes

    #region Functions to create or translate types
    // translate license response object to its C# equivalent
    internal static FSharpResult<LicenseCheckStatus, string> ParseResponse(string responseStr) {
      try {
        // Deserializes with the shared default options, so property names must match the record
        // members as written, with case-sensitive matching.
        var response = System.Text.Json.JsonSerializer.Deserialize<LicenseServiceResponse<CheckPrismLicenseResponse>>(responseStr, serializerOptions);

        // A service-side failure is reported as an error carrying StatusText only;
        // StatusDetailText and Value are ignored on this path, so Value may be absent when
        // IsSuccess is false.
        if (!response.IsSuccess) {
          return FSharpResult<LicenseCheckStatus, string>.NewError(
              PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(
                new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>(
                  "License service returned an error: %s"))
                .Invoke(response.StatusText));
        }
        // From here on, Value is assumed present whenever IsSuccess is true; if it is missing, the
        // exception is caught below.
        var checkLicenseResponse = response.Value;
        // Null, empty or whitespace-only messages become None (a null FSharpOption), so every
        // status case carries either a real text or no message at all. LicenseCheckStatus.Text
        // then yields null for None through the null-conditional access.
        FSharpOption<LicenseCheckMessage> userMessage = string.IsNullOrWhiteSpace(checkLicenseResponse.UserMessage) ?
          null : FSharpOption<LicenseCheckMessage>.Some(LicenseCheckMessage.NewLicenseMessage(checkLicenseResponse.UserMessage));

        // Maps the numeric wire code onto the union cases: 0 is Ok, 1 is Suspicious, 2 is
        // Blacklisted. Any other value, including a negative one, becomes an error result instead
        // of a status, so a new code from the service must be added here before callers can see
        // it.
        switch (checkLicenseResponse.LicenseStatus) {
          case 0:
            return FSharpResult<LicenseCheckStatus, string>.NewOk(LicenseCheckStatus.NewOk(userMessage));
          case 1:
            return FSharpResult<LicenseCheckStatus, string>.NewOk(LicenseCheckStatus.NewSuspicious(userMessage));
          case 2:
            return FSharpResult<LicenseCheckStatus, string>.NewOk(LicenseCheckStatus.NewBlacklisted(userMessage));
          default:
            // The format consumes one int, so the message reads, for example, "Unexpected license
            // status code: 7" for a code of 7.
            return FSharpResult<LicenseCheckStatus, string>.NewError(
              PrintfModule.PrintFormatToStringThen<FSharpFunc<int, string>>(
                new PrintfFormat<FSharpFunc<int, string>, Unit, string, string, int>(
                  "Unexpected license status code: %i"))
                .Invoke(checkLicenseResponse.LicenseStatus));
        }
      }
      catch (Exception exn) {
        // Every exception inside the try becomes an error result, so this method never throws.
        // That covers malformed JSON and a null response or Value: a JSON body of literally "null"
        // makes response null, and the member access then throws NullReferenceException, which
        // lands here.
        return FSharpResult<LicenseCheckStatus, string>.NewError(
          PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(
            new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>(
              "Failure trying to deserialize response %s"
            ))
          .Invoke(exn.Message));
      }
    }
    #endregion

    /// <summary>SHA-256 of a text (UTF-8), lower-case hex; the service gets hashes, never the plain user or domain name.</summary>
    internal static string HashOf(string text) =>
      Convert.ToHexStringLower(System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(text ?? "")));

    /// <summary>The check request: the site's service credentials around the licence hash, version and hashed user and domain.</summary>
    internal static LicenseServiceRequest<CheckPrismLicenseRequest> CreateRequest(string licenseHash, string prismVersion) {
      var site = VallavanSite.Current;
      return new LicenseServiceRequest<CheckPrismLicenseRequest>(
        site.LicenseServiceAuthKey,
        site.LicenseServiceUserName,
        site.LicenseServicePassword,
        new CheckPrismLicenseRequest(licenseHash, prismVersion, HashOf(Environment.UserName), HashOf(Environment.UserDomainName)));
    }

    /// <summary>A failed check (no answer, network failure, cancellation) is an error result: it never reads as a valid licence.</summary>
    internal static FSharpAsync<FSharpResult<LicenseCheckStatus, string>> HandleCheckException(Exception exn) =>
      ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
        FSharpResult<LicenseCheckStatus, string>.NewError("License check failed: " + exn.Message));

    // Core functionality for making request, run lazily as F# async with failures turned into a result.
    public static FSharpAsync<FSharpResult<LicenseCheckStatus, string>> CheckLicenseAsync(string licenseHash, string prismVersion, Serilog.ILogger logger) {
      // The cancellation token of the running F# async is bound and passed down, so cancelling the
      // async workflow reaches reading the response body.
      var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
      // The outer Delay keeps the whole check lazy: no request is sent until the async is started,
      // and each run starts a fresh request. TryWith turns any exception thrown by the task, such
      // as a network failure or cancellation, into the result given by HandleCheckException, so
      // callers get a result rather than an exception.
      return builder.Delay(FuncConvert.FromFunc((Unit _) =>
        builder.TryWith(
          builder.Delay(FuncConvert.FromFunc((Unit __) =>
            builder.Bind(FSharpAsync.CancellationToken, FuncConvert.FromFunc((CancellationToken cancellationToken) =>
              FSharpAsync.AwaitTask(_CheckLicenseAsync(licenseHash, prismVersion, logger, cancellationToken)))))),
          FuncConvert.FromFunc((Exception exn) => HandleCheckException(exn)))));
    }

    // Core method for forming license check request
    internal static async Task<FSharpResult<LicenseCheckStatus, string>> _CheckLicenseAsync(string licenseHash, string prismVersion, Serilog.ILogger logger, CancellationToken cancellationToken) {
      // Logs the licence hash and version at Debug level only; no credentials from the request are
      // logged here.
      logger.Debug("Started checking license for {hash} and Prism version {version}", licenseHash, prismVersion);
      // A new HttpClient is created per check and disposed when the method returns, after the
      // response body has been read.
      using var client = new HttpClient();
      var request = CreateRequest(licenseHash, prismVersion);
      var requestStr = System.Text.Json.JsonSerializer.Serialize(request, serializerOptions);

      // Form request for check license
      client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
      var content = new StringContent(requestStr, Encoding.UTF8, new MediaTypeHeaderValue("application/json"));
      // request license service with serialized request "LicenseServiceCheck" from sites
      var response = await client.PostAsync(VallavanSite.Current.LicenseServiceCheck, content, cancellationToken);

      // Get response string back from license service
      var responseStr = await response.Content.ReadAsStringAsync(cancellationToken);
      // parse the response return ok or error
      var parsed = ParseResponse(responseStr);
      // Both branches return the same parsed result; logging is the only side effect, and the
      // error text is the one built in ParseResponse.
      if (parsed.IsError) {
        logger.Debug("License check failure: {status}", parsed.ErrorValue);
      }
      else {
        logger.Debug("License checked");
      }
      return parsed;
    }
  }
}
