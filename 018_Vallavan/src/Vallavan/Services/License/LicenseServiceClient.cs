/*
 * Checks a licence against a remote service and reports it as a Result of LicenseCheckStatus or an
 * error message. checkLicenseAsync wraps CheckLicenseTask in an F# async. The task builds a
 * request with createRequest from the current site, posts it as JSON and hands the reply body to
 * parseResponse. The request carries the site's service credentials, the licence hash, the
 * version, and SHA-256 hashes of the current user and domain names. Both directions share
 * serializerOptions. An error flag, an unknown status code, unreadable JSON and a thrown exception
 * all end as Error values instead of escaping.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using IxdaRio;

namespace Vallavan.Services.License;

[RequireQualifiedAccess]
public static partial class LicenseServiceClient
{
    /// <summary>
    /// Read on each access from ReloadWorkspaceTasks.JsonSettings, so request writing and response
    /// reading always use the same property naming.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static JsonSerializerOptions serializerOptions => global::ReloadWorkspaceTasks.JsonSettings.Options;

    /// <summary>SHA-256 of a text (UTF-8), lower-case hex; the service gets hashes, never the plain user or domain name.</summary>
    internal static string hashOf(string text) =>
        Convert.ToHexStringLower(System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(text ?? "")));

    /// <summary>The check request: the site's service credentials around the licence hash, version and hashed user and domain.</summary>
    internal static LicenseServiceRequest<CheckPrismLicenseRequest> createRequest(string licenseHash, string prismVersion, VallavanSite site) =>
        new LicenseServiceRequest<CheckPrismLicenseRequest>(
            site.LicenseServiceAuthKey,
            site.LicenseServiceUserName,
            site.LicenseServicePassword,
            new CheckPrismLicenseRequest(licenseHash, prismVersion, hashOf(Environment.UserName), hashOf(Environment.UserDomainName)));

    /// <summary>
    /// Maps a reply to a status. For example, code 1 with message "  " gives Ok(Suspicious
    /// ValueNone), and code 3 gives Error "Unexpected license status code: 3".
    /// </summary>
    internal static FSharpResult<LicenseCheckStatus, string> parseResponse(string responseStr)
    {
        try
        {
            LicenseServiceResponse<CheckPrismLicenseResponse> response = JsonSerializer.Deserialize<LicenseServiceResponse<CheckPrismLicenseResponse>>(responseStr, serializerOptions);
            // When the service flags failure, its statusText becomes the error and the payload is
            // not read.
            if (!response.isSuccess)
                return FSharpResult<LicenseCheckStatus, string>.NewError("License service returned an error: " + response.statusText);

            CheckPrismLicenseResponse data = response.payload;
            // Null or whitespace-only text becomes ValueNone, so callers only need to test whether
            // a message is present.
            FSharpValueOption<string> message = string.IsNullOrWhiteSpace(data.UserMessageText)
                ? FSharpValueOption<string>.ValueNone
                : FSharpValueOption<string>.NewValueSome(data.UserMessageText);

            int status = data.LicenseStatusCode;
            switch (status)
            {
                case 0:
                    return FSharpResult<LicenseCheckStatus, string>.NewOk(LicenseCheckStatus.NewOk(message));
                case 1:
                    return FSharpResult<LicenseCheckStatus, string>.NewOk(LicenseCheckStatus.NewSuspicious(message));
                case 2:
                    return FSharpResult<LicenseCheckStatus, string>.NewOk(LicenseCheckStatus.NewBlacklisted(message));
                // Only codes 0 to 2 map to a status. Any other code is an Error rather than a
                // guessed status.
                default:
                    return FSharpResult<LicenseCheckStatus, string>.NewError(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Unexpected license status code: %i%P()", new object[] { status }, null)));
            }
        }
        catch (Exception ex)
        {
            // Malformed JSON, or any exception while reading the fields, is caught here and
            // reported with the exception message.
            return FSharpResult<LicenseCheckStatus, string>.NewError("Failure trying to deserialize response " + ex.Message);
        }
    }

    /// <summary>
    /// Delay defers all work until the async is run. Each run takes the ambient cancellation token
    /// and passes it to the task.
    /// </summary>
    public static FSharpAsync<FSharpResult<LicenseCheckStatus, string>> checkLicenseAsync(string licenseHash, string prismVersion, ILogger logger)
    {
        FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FuncConvert.FromFunc(() =>
            builder.Bind(
                FSharpAsync.CancellationToken,
                FuncConvert.FromFunc((CancellationToken cancellationToken) =>
                    FSharpAsync.AwaitTask(CheckLicenseTask(licenseHash, prismVersion, logger, cancellationToken))))));
    }

    /// <summary>
    /// Reads VallavanSite.Current for the HTTP client, the credentials and the base address.
    /// </summary>
    private static async Task<FSharpResult<LicenseCheckStatus, string>> CheckLicenseTask(string licenseHash, string prismVersion, ILogger logger, CancellationToken cancellationToken)
    {
        try
        {
            logger.Debug(
                "Started checking license for {hash} and Prism version {version}",
                licenseHash,
                prismVersion);

            using HttpClient http = VallavanSite.Current.CreateHttpClient("LicenseServiceClient");

            LicenseServiceRequest<CheckPrismLicenseRequest> request = createRequest(licenseHash, prismVersion, VallavanSite.Current);
            string json = JsonSerializer.Serialize(request, serializerOptions);

            http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            StringContent content = new StringContent(json, Encoding.UTF8, "application/json");

            HttpResponseMessage response = await http.PostAsync(new Uri(VallavanSite.Current.environment.Root(), "api/license/check"), content);
            // The body is parsed whatever the HTTP status, so a non-JSON error page surfaces as a
            // parseResponse Error.
            string responseStr = await response.Content.ReadAsStringAsync(cancellationToken);
            FSharpResult<LicenseCheckStatus, string> parsed = parseResponse(responseStr);
            if (parsed.IsOk)
                logger.Debug("License checked");
            else
                logger.Debug("License check failure: {status}", parsed.ErrorValue);

            return parsed;
        }
        catch (Exception ex)
        {
            // Any exception, cancellation included, becomes an Error holding the %A-formatted
            // exception, so the async completes with a Result instead of throwing.
            FSharpResult<LicenseCheckStatus, string> value = FSharpResult<LicenseCheckStatus, string>.NewError(
                PrintfModule.PrintFormatToStringThen<string>(
                    new PrintfFormat<string, Unit, string, string, Exception>(
                        "Error checking license: %A%P()",
                        new object[] { ex },
                        new[] { typeof(Exception) })));
            return value;
        }
    }
}
