/*
 * Holds credential records for a service connection and signs users in to Entra ID through MSAL.
 * BasicCredentials and EntraIdCredentials are records with ordinal ordering and masked ToString
 * output. EntraIdCredentialsResult carries either the credentials or the exception from a sign-in.
 * CredentialManager returns a deferred async that, when run, picks a client app, tries a silent
 * token for a known account and otherwise falls back to the device-code flow. The builders below
 * make either a plain public client app or one whose token cache is bound to a file through
 * MsalCacheHelper.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BcAuthentication;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensions.Msal;

namespace IxdaRio.BcService;

/// <summary>
/// Credential records of a service connection and the Entra ID sign-in (MSAL device-code flow,
/// optionally with a persistent token cache).
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class BcCredentialManager
{
    /// <summary>
    /// Client id passed to PublicClientApplicationBuilder.Create in BuildClientApp, so every client
    /// app built in this file, with or without a token cache, uses this one value.
    /// </summary>
    internal const string ClientId = "00000000-0000-0000-0000-000000000000";

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class BasicCredentials : IEquatable<BasicCredentials>, IStructuralEquatable, IComparable<BasicCredentials>, IComparable, IStructuralComparable
    {
        internal string userNameValue;
        internal string passwordValue;

        public BasicCredentials(string userName, string password)
        {
            userNameValue = userName;
            passwordValue = password;
        }

        public string UserName => userNameValue;
        public string Password => passwordValue;

        /// <summary>The password never shows in the text.</summary>
        public override string ToString() => $"{{ UserName = \"{userNameValue}\"; Password = *** }}";

        /// <summary>
        /// Orders by user name first, and by password only when the names are equal, both with
        /// ordinal comparison. So "Bob" sorts before "alice", because 'B' (66) is below 'a' (97). A
        /// null argument returns 1, which places any instance after null.
        /// </summary>
        public int CompareTo(BasicCredentials obj) =>
            obj is null ? 1 : string.CompareOrdinal(userNameValue, obj.userNameValue) is var c && c != 0 ? c : string.CompareOrdinal(passwordValue, obj.passwordValue);
        public int CompareTo(object obj) => CompareTo((BasicCredentials)obj);
        public int CompareTo(object obj, IComparer comp) => CompareTo((BasicCredentials)obj);
        public bool Equals(BasicCredentials obj) => obj is not null && string.Equals(userNameValue, obj.userNameValue) && string.Equals(passwordValue, obj.passwordValue);
        public override bool Equals(object obj) => Equals(obj as BasicCredentials);
        public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as BasicCredentials);
        /// <summary>
        /// HashCode.Combine seeds with a per-process random value, so these hashes differ between
        /// runs and must not be stored. Equal records still hash equally within one process.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => HashCode.Combine(userNameValue, passwordValue);
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class EntraIdCredentials : IEquatable<EntraIdCredentials>, IStructuralEquatable, IComparable<EntraIdCredentials>, IComparable, IStructuralComparable
    {
        internal string accountIdValue;
        internal string userNameValue;
        internal string tenantIdValue;
        internal string accessTokenValue;

        public EntraIdCredentials(string accountId, string userName, string tenantId, string accessToken)
        {
            accountIdValue = accountId;
            userNameValue = userName;
            tenantIdValue = tenantId;
            accessTokenValue = accessToken;
        }

        public string AccountId => accountIdValue;
        public string UserName => userNameValue;
        public string TenantId => tenantIdValue;
        public string AccessToken => accessTokenValue;

        /// <summary>The access token never shows in the text.</summary>
        public override string ToString() => $"{{ AccountId = \"{accountIdValue}\"; UserName = \"{userNameValue}\"; TenantId = \"{tenantIdValue}\"; AccessToken = *** }}";

        /// <summary>
        /// Builds a fresh array on every call. Its order (account id, user name, tenant id, access
        /// token) is the order in which CompareTo breaks ties.
        /// </summary>
        private string[] Fields => new[] { accountIdValue, userNameValue, tenantIdValue, accessTokenValue };

        public int CompareTo(EntraIdCredentials obj)
        {
            if (obj is null) return 1;
            // Zip pairs the fields one to one, and FirstOrDefault returns the first non-zero
            // ordinal result, or 0 when all four pairs match. For example, equal account ids with
            // user names "a" and "b" give a negative result, and the tenant and token are never
            // compared.
            return Fields.Zip(obj.Fields, string.CompareOrdinal).FirstOrDefault(c => c != 0);
        }
        public int CompareTo(object obj) => CompareTo((EntraIdCredentials)obj);
        public int CompareTo(object obj, IComparer comp) => CompareTo((EntraIdCredentials)obj);
        public bool Equals(EntraIdCredentials obj) => obj is not null && Fields.SequenceEqual(obj.Fields);
        public override bool Equals(object obj) => Equals(obj as EntraIdCredentials);
        public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as EntraIdCredentials);
        public int GetHashCode(IEqualityComparer comp) => HashCode.Combine(accountIdValue, userNameValue, tenantIdValue, accessTokenValue);
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>Outcome of an Entra ID sign-in: Success of EntraIdCredentials | Failure of exn.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class EntraIdCredentialsResult
    {
        public static class Tags
        {
            public const int Success = 0;
            public const int Failure = 1;
        }

        public sealed class Success : EntraIdCredentialsResult
        {
            internal readonly EntraIdCredentials item;
            internal Success(EntraIdCredentials item) { this.item = item; }
            public EntraIdCredentials Item => item;
        }

        public sealed class Failure : EntraIdCredentialsResult
        {
            internal readonly Exception item;
            internal Failure(Exception item) { this.item = item; }
            public Exception Item => item;
        }

        public int Tag => this is Failure ? Tags.Failure : Tags.Success;
        public bool IsSuccess => this is Success;
        public bool IsFailure => this is Failure;
        public static EntraIdCredentialsResult NewSuccess(EntraIdCredentials item) => new Success(item);
        public static EntraIdCredentialsResult NewFailure(Exception item) => new Failure(item);
    }

    /// <summary>Builds a new public client app, without a token cache, each time it is run.</summary>
    [Serializable]
    internal sealed class CreateClientAppFunc : FSharpFunc<Unit, FSharpAsync<IPublicClientApplication>>
    {
        internal static readonly CreateClientAppFunc Instance = new CreateClientAppFunc();

        /// <summary>
        /// The app is built when Invoke runs. Since Delay calls Invoke on each run of
        /// TempClientAppAsync, every run yields a separate app, and tokens from one run are not
        /// seen by the next.
        /// </summary>
        public override FSharpAsync<IPublicClientApplication> Invoke(Unit unitVar) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Return(BuildClientApp());
    }

    internal static IPublicClientApplication BuildClientApp() =>
        PublicClientApplicationBuilder.Create(ClientId).WithDefaultRedirectUri().Build();

    /// <summary>A client app whose tokens are kept in a protected cache file under the user's local data folder.</summary>
    internal static readonly FSharpAsync<IPublicClientApplication> PersistentClientAppAsync =
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<IPublicClientApplication>>.FromConverter(_ =>
            FSharpAsync.AwaitTask(CreatePersistentClientAppAsync())));

    /// <summary>A client app without a token cache.</summary>
    internal static readonly FSharpAsync<IPublicClientApplication> TempClientAppAsync =
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(CreateClientAppFunc.Instance);

    /// <summary>
    /// The cache is registered before the app is returned, so the app's first account lookup or
    /// silent request already sees the tokens saved in msal.cache under the BcService folder. A
    /// failure in MsalCacheHelper.CreateAsync surfaces through the awaited task.
    /// </summary>
    private static async Task<IPublicClientApplication> CreatePersistentClientAppAsync()
    {
        IPublicClientApplication app = BuildClientApp();
        string folder = Path.Combine(Vallavan.Basis.PrismEnv.LocalApplicationDataPath, "BcService");
        StorageCreationProperties properties = new StorageCreationPropertiesBuilder("msal.cache", folder).Build();
        MsalCacheHelper helper = await MsalCacheHelper.CreateAsync(properties).ConfigureAwait(false);
        helper.RegisterCache(app.UserTokenCache);
        return app;
    }

    /// <summary>Signs a user in to Entra ID: silently from the cache when it can, else by device code.</summary>
    [Serializable]
    public class CredentialManager
    {
        internal Serilog.ILogger logger;

        public CredentialManager(Serilog.ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Calling this starts nothing. Delay wraps SignInAsync so that each run of the returned
        /// async makes a fresh sign-in attempt with the same arguments.
        /// </summary>
        public FSharpAsync<EntraIdCredentialsResult> GetEntraIdCredentialsAsync(string accountId, string tenant, FSharpFunc<DeviceCodeResult, Unit> deviceCodeCallback, bool storeCredentials) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<EntraIdCredentialsResult>>.FromConverter(_ =>
                FSharpAsync.AwaitTask(SignInAsync(accountId, tenant, deviceCodeCallback, storeCredentials))));

        private async Task<EntraIdCredentialsResult> SignInAsync(string accountId, string tenant, FSharpFunc<DeviceCodeResult, Unit> deviceCodeCallback, bool storeCredentials)
        {
            try
            {
                BcAuthConfig.AttemptCount++;
                // When storeCredentials is true, BcAuthConfig.ClientAsync is started here as a
                // task with default options and no cancellation token. Otherwise
                // BcAuthConfig.ResolvedClient is used as it is.
                IPublicClientApplication app = storeCredentials
                    ? await FSharpAsync.StartAsTask(BcAuthConfig.ClientAsync, null, null).ConfigureAwait(false)
                    : BcAuthConfig.ResolvedClient;
                AuthenticationResult result = null;
                // Silent sign-in is tried only when an account id is given and the app finds that
                // account. Otherwise result stays null and the device-code flow runs.
                if (!string.IsNullOrEmpty(accountId))
                {
                    IAccount account = await app.GetAccountAsync(accountId).ConfigureAwait(false);
                    if (account != null)
                    {
                        try
                        {
                            result = await app.AcquireTokenSilent(BcAuthConfig.Scopes, account).ExecuteAsync().ConfigureAwait(false);
                        }
                        catch (MsalUiRequiredException ex)
                        {
                            // Only MsalUiRequiredException is absorbed here, which leaves result
                            // null so that the device-code flow takes over. Any other error from
                            // the silent call reaches the outer catch and becomes a Failure.
                            logger.Debug("Silent sign-in of {accountId} needs the user: {message}", accountId, ex.Message);
                        }
                    }
                }
                if (result == null)
                {
                    // The callback hands the device code to the caller so it can be shown to the
                    // user. A completed task is returned because the callback itself does no
                    // asynchronous work, and ExecuteAsync then waits for the user to finish.
                    var builder = app.AcquireTokenWithDeviceCode(BcAuthConfig.Scopes, code =>
                    {
                        deviceCodeCallback.Invoke(code);
                        return Task.CompletedTask;
                    });
                    // WithTenantId is applied only for a non-empty tenant, so a null or empty
                    // tenant keeps the app's own authority.
                    if (!string.IsNullOrEmpty(tenant))
                        builder = builder.WithTenantId(tenant);
                    result = await builder.ExecuteAsync().ConfigureAwait(false);
                }
                // A missing account, account id or tenant id becomes an empty string, so none of
                // those three fields holds null, while the access token is stored as returned.
                return EntraIdCredentialsResult.NewSuccess(new EntraIdCredentials(result.Account?.HomeAccountId?.Identifier ?? "", result.Account?.Username ?? "", result.TenantId ?? "", result.AccessToken));
            }
            catch (Exception ex)
            {
                // Every exception, including one from the device-code flow, is returned as a
                // Failure instead of being thrown, so callers must check the result.
                return EntraIdCredentialsResult.NewFailure(ex);
            }
        }
    }
}
