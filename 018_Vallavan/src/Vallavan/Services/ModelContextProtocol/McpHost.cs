using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Builder;
using Serilog;
using Vallavan.Services.ModelContextProtocol.Tools;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using ReloadWorkspaceTasks;

namespace Vallavan.Services.ModelContextProtocol;

/// <summary>
/// Creates and configures the MCP host.
/// </summary>
public static partial class McpHost
{
    /// <summary>
    /// Gets shared serializer options for MCP tool execution.
    /// </summary>
    internal static System.Text.Json.JsonSerializerOptions toolSerializerOptions => ToolSerializerCache.SerializerOptions;

    /// <summary>
    /// Registers the free tools and then every gated tool group that is not empty.
    /// </summary>
    internal static IMcpServerBuilder addTools(IMcpServerBuilder b) =>
        McpRegistry.GatedGroups.Aggregate(
            b.WithTools((System.Collections.Generic.IEnumerable<Type>)McpRegistry.FreeToolTypes, toolSerializerOptions),
            (cur, g) => g.toolTypes.IsEmpty ? cur
                        : cur.WithTools((System.Collections.Generic.IEnumerable<Type>)g.toolTypes, toolSerializerOptions));

    /// <summary>
    /// Registers the free resources and then every gated resource group that is not empty.
    /// </summary>
    internal static IMcpServerBuilder addResources(IMcpServerBuilder b) =>
        McpRegistry.GatedGroups.Aggregate(
            b.WithResources((System.Collections.Generic.IEnumerable<Type>)McpRegistry.FreeResourceTypes),
            (cur, g) => g.resourceTypes.IsEmpty ? cur
                        : cur.WithResources((System.Collections.Generic.IEnumerable<Type>)g.resourceTypes));

    /// <summary>
    /// Builds a host that serves the MCP protocol over stdio.
    /// </summary>
    /// <param name="workspaceProvider">Provides access to the shared warm Vallavan workspace.</param>
    /// <param name="lp">Provides access to the license provider.</param>
    public static IHost buildStdioServer(IMcpWorkspaceProvider workspaceProvider, McpLicenseProvider lp) =>
        buildStdioServerCore(FuncConvert.FromFunc<IMcpServerBuilder, IMcpServerBuilder>(b => b.WithStdioServerTransport()), workspaceProvider, lp, McpSchemaValidationConfigModule.Default, null, Serilog.Log.Logger);

    /// <summary>
    /// Builds a host that serves the MCP protocol over stdio with a custom schema validation config.
    /// </summary>
    /// <param name="workspaceProvider">Provides access to the shared warm Vallavan workspace.</param>
    /// <param name="lp">Provides access to the license provider.</param>
    /// <param name="validationConfig">Schema validation behavior for incoming arguments.</param>
    /// <param name="logger">Logger for MCP host output.</param>
    public static IHost buildStdioServerWithValidation(IMcpWorkspaceProvider workspaceProvider, McpLicenseProvider lp, McpSchemaValidationConfig validationConfig, ILogger logger) =>
        buildStdioServerCore(FuncConvert.FromFunc<IMcpServerBuilder, IMcpServerBuilder>(b => b.WithStdioServerTransport()), workspaceProvider, lp, validationConfig, null, logger);

    /// <summary>
    /// Builds a host that serves the MCP protocol with a pluggable stream transport.
    /// </summary>
    /// <param name="input">Input stream to use for the transport.</param>
    /// <param name="output">Output stream to use for the transport.</param>
    /// <param name="workspaceProvider">Provides access to the shared warm Vallavan workspace.</param>
    /// <param name="lp">Provides access to the license provider.</param>
    /// <param name="configureServices">Optional hook for additional DI services in the host.</param>
    public static IHost buildStreamServerWithServices(
        Stream input,
        Stream output,
        IMcpWorkspaceProvider workspaceProvider,
        McpLicenseProvider lp,
        Action<IServiceCollection> configureServices) =>
        buildStdioServerCore(
            FuncConvert.FromFunc<IMcpServerBuilder, IMcpServerBuilder>(b => b.WithStreamServerTransport(input, output)),
            workspaceProvider,
            lp,
            McpSchemaValidationConfigModule.Default,
            FSharpOption<Action<IServiceCollection>>.Some(configureServices),
            Serilog.Log.Logger);

    /// <summary>
    /// Builds and starts the HTTP server asynchronously.
    /// </summary>
    /// <param name="workspaceProvider">Provides access to the shared warm Vallavan workspace.</param>
    /// <param name="url">URL to listen on, e.g. http://localhost:5523</param>
    /// <param name="lp">Provides access to the license provider.</param>
    /// <param name="logger">Logger for host diagnostics and telemetry output.</param>
    public static FSharpAsync<WebApplication> startHttpServerAsync(
        IMcpWorkspaceProvider workspaceProvider,
        string url,
        McpLicenseProvider lp,
        ILogger logger) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
            FuncConvert.FromFunc<Unit, FSharpAsync<WebApplication>>(_ =>
                FSharpAsync.AwaitTask(startHttpServerCoreAsync(workspaceProvider, url, lp, logger))));

    /// <summary>
    /// The Task-based core is wrapped by startHttpServerAsync in a delayed F# async, so nothing is
    /// built or bound until that async is run, and each run builds a separate app.
    /// </summary>
    private static async Task<WebApplication> startHttpServerCoreAsync(
        IMcpWorkspaceProvider workspaceProvider,
        string url,
        McpLicenseProvider lp,
        ILogger logger)
    {
        // Null here means no extra DI hook, and the default schema validation config is used, as
        // with the plain stdio server.
        var app = buildHttpServerCore(workspaceProvider, url, lp, McpSchemaValidationConfigModule.Default, null, logger);
        try
        {
            // Starting can fail after the app is built, for example when the URL is malformed or
            // the port is already bound; the built app then holds resources that nothing else
            // would release.
            await app.StartAsync();
        }
        catch
        {
            // Dispose before rethrowing so a failed start leaves no half-started server behind,
            // and the caller sees only the original exception, never an app it must clean up.
            await app.DisposeAsync();
            // A bare throw keeps the original stack trace, which "throw ex" would reset.
            throw;
        }
        // Ownership passes to the caller only on success, and from then on the caller must stop
        // and dispose the running app.
        return app;
    }
}
