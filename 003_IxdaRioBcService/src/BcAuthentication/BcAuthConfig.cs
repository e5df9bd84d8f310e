/*
 * Holds the Business Central sign-in settings used with MSAL: one scope, a directly built public
 * client, and three clients obtained through BcCredentialManager, one of them resolved eagerly
 * when the type first initializes.
 */
namespace BcAuthentication;

internal static class BcAuthConfig
{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly Microsoft.FSharp.Collections.FSharpList<string> Scopes;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly Microsoft.Identity.Client.IPublicClientApplication PublicClient;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly Microsoft.Identity.Client.IPublicClientApplication ResolvedClient;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly Microsoft.FSharp.Control.FSharpAsync<Microsoft.Identity.Client.IPublicClientApplication> DeferredClientAsync;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly Microsoft.FSharp.Control.FSharpAsync<Microsoft.Identity.Client.IPublicClientApplication> ClientAsync;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int AttemptCount;
    static BcAuthConfig()
    {
        Scopes = Microsoft.FSharp.Collections.FSharpList<string>.Cons("https://api.businesscentral.dynamics.com/.default", Microsoft.FSharp.Collections.FSharpList<string>.Empty);
        PublicClient = Microsoft.Identity.Client.PublicClientApplicationBuilder.Create("00000000-0000-0000-0000-000000000000").Build();
        DeferredClientAsync = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.Identity.Client.IPublicClientApplication>(IxdaRio.BcService.BcCredentialManager.CreateClientAppFunc.Instance);
        ClientAsync = IxdaRio.BcService.BcCredentialManager.PersistentClientAppAsync;
        // Blocks the type initializer until the async finishes, and with default arguments there
        // is no timeout and no cancellation. If it throws, .NET reports a
        // TypeInitializationException on every later use of this class.
        ResolvedClient = Microsoft.FSharp.Control.FSharpAsync.RunSynchronously<Microsoft.Identity.Client.IPublicClientApplication>(IxdaRio.BcService.BcCredentialManager.TempClientAppAsync, default, default);
    }
}
