/*
 * Builds the MCP server host in one of two forms: a stdio or stream host whose transport the
 * caller supplies, or a streamable-HTTP host behind a loopback origin guard. Both forms register
 * the same singletons and the same tools and resources. Both add one request-filter chain and then
 * apply the caller's extra service setup before the host is built. The call filters run in a fixed
 * order: exception handling, telemetry, the licence gate, the wait for the workspace, then schema
 * validation. Tool input and output schemas are rewritten after the SDK builds its tool
 * collection. A JSON converter factory writes F# options and value options as the value itself or
 * as null.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using Vallavan.Basis;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using ILogger = Serilog.ILogger;

namespace Vallavan.Services.ModelContextProtocol;

public static partial class McpHost
{
    /// <summary>The MCP SDK's defaults, plus F# options read from and written as a value or null.</summary>
    internal static JsonSerializerOptions buildToolSerializerOptions()
    {
        // The SDK defaults are copied, so adding the converter leaves the shared default options
        // unchanged.
        var options = new JsonSerializerOptions(global::ModelContextProtocol.McpJsonUtilities.DefaultOptions);
        options.Converters.Add(new FSharpOptionConverterFactory());
        return options;
    }

    /// <summary>A stdio or stream host: the transport is added by the caller's function.</summary>
    internal static IHost buildStdioServerCore(
        FSharpFunc<IMcpServerBuilder, IMcpServerBuilder> transport,
        IMcpWorkspaceProvider workspaceProvider,
        McpLicenseProvider lp,
        McpSchemaValidationConfig validationConfig,
        FSharpOption<Action<IServiceCollection>> configureServices,
        ILogger logger)
    {
        HostApplicationBuilder builder = Host.CreateApplicationBuilder();
        // stdout carries JSON-RPC, so no console logging provider may write to it.
        builder.Logging.ClearProviders();
        // One telemetry session per host. The same instance is registered as a singleton and
        // handed to the telemetry filters, so both see the same state.
        var session = new McpTelemetrySession();
        addServices(builder.Services, workspaceProvider, lp, logger, session);
        // The caller's transport function gets the builder right after AddMcpServer and before the
        // tools, resources and filters are added.
        configureServer(transport.Invoke(builder.Services.AddMcpServer(configureOptions)), lp, validationConfig, session);
        // The caller's setup runs after every default registration. Since the container resolves a
        // single service from its last registration, this setup can replace a default.
        if (configureServices != null)
            configureServices.Value(builder.Services);
        return builder.Build();
    }

    /// <summary>
    /// The streamable-HTTP host on the given loopback URL; requests whose Host or Origin is not a
    /// loopback name are refused before they reach the MCP endpoint.
    /// </summary>
    internal static WebApplication buildHttpServerCore(
        IMcpWorkspaceProvider workspaceProvider,
        string url,
        McpLicenseProvider lp,
        McpSchemaValidationConfig validationConfig,
        FSharpOption<Action<IServiceCollection>> configureServices,
        ILogger logger)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls(url);
        var session = new McpTelemetrySession();
        addServices(builder.Services, workspaceProvider, lp, logger, session);
        configureServer(builder.Services.AddMcpServer(configureOptions).WithHttpTransport(), lp, validationConfig, session);
        if (configureServices != null)
            configureServices.Value(builder.Services);
        WebApplication app = builder.Build();
        // This middleware is added before MapMcp, so the Host/Origin check runs before any request
        // reaches the MCP endpoint.
        app.Use((ctx, next) => McpLoopbackGuard.OriginGuardMiddleware.Invoke(ctx, next));
        app.MapMcp();
        return app;
    }

    static void configureOptions(McpServerOptions options)
    {
        // When the assembly has no version, the interpolation yields an empty version string.
        options.ServerInfo = new Implementation
        {
            Name = "Prism for C/AL",
            Version = $"{typeof(PrismEnv).Assembly.GetName().Version}",
        };
    }

    static void addServices(IServiceCollection services, IMcpWorkspaceProvider workspaceProvider, McpLicenseProvider lp, ILogger logger, McpTelemetrySession session)
    {
        services.AddSingleton(workspaceProvider);
        services.AddSingleton(lp);
        services.AddSingleton(logger);
        services.AddSingleton(McpLicenseInfoSource.Of(lp));
        services.AddSingleton(TimeProvider.System);
        services.AddSingleton<IFeedbackThrottle, FeedbackThrottle>();
        services.AddSingleton<IFeedbackSender, FeedbackSender>();
        services.AddSingleton(session);
        // Tool schemas get the project's transform once the SDK has built its tool collection.
        services.PostConfigure<McpServerOptions>(transformSchemas);
    }

    static IMcpServerBuilder configureServer(IMcpServerBuilder b, McpLicenseProvider lp, McpSchemaValidationConfig validationConfig, McpTelemetrySession session)
    {
        // Tools and resources are registered before any filter is added.
        b = addResources(addTools(b));
        // The exception filter is added first so that it wraps every other filter and the tool.
        b = b.WithRequestFilters(f => McpExceptionFilter.CallToolFilterRegistration.Invoke(f));
        b = McpTelemetryFilters.apply(session, b);
        // The licence gate comes before the workspace hold, so a refused call returns at once
        // instead of waiting for the load.
        b = b.WithRequestFilters(f => f.AddCallToolFilter(licenseGate(lp)));
        b = b.WithRequestFilters(f => f.AddCallToolFilter(holdForWorkspace));
        // Whatever McpSchemaValidation adds for this config is the last step added to the chain.
        return McpSchemaValidation.apply(validationConfig, b);
    }

    /// <summary>
    /// While the first load of the workspace runs, a tool call waits for its snapshot up to the
    /// hold budget (McpHold), as the server's banner tells; then the tool answers as it finds it.
    /// </summary>
    internal static McpRequestHandler<CallToolRequestParams, CallToolResult> holdForWorkspace(McpRequestHandler<CallToolRequestParams, CallToolResult> next) =>
        async (ctx, ct) =>
        {
            // With no services or no provider registered, provider is null and the loop is
            // skipped, so the call goes straight on.
            var provider = ctx.Services?.GetService<IMcpWorkspaceProvider>();
            var hold = McpHold.Of(ctx.Services);
            var waited = System.Diagnostics.Stopwatch.StartNew();
            // The wait ends when a snapshot exists, loading stops, or the budget runs out. Elapsed
            // time is checked before each delay, so with an 8 s budget and a 3 s poll, the third
            // delay starts at 6 s and the wait ends at about 9 s. Cancelling ct ends the wait with
            // an exception from Task.Delay.
            while (provider != null && provider.TrySnapshot == null && provider.Availability.IsLoading && waited.Elapsed < hold.Budget)
                await Task.Delay(hold.PollInterval, ct);
            return await next(ctx, ct);
        };

    /// <summary>
    /// Refuses a call to a gated tool whose licence feature the provider reports disabled; the
    /// provider is asked on every call.
    /// </summary>
    internal static McpRequestFilter<CallToolRequestParams, CallToolResult> licenseGate(McpLicenseProvider lp)
    {
        // The tool-to-feature map is built once, when the filter is created, and is reused by
        // every call.
        FSharpMap<string, McpCalFeature> features = McpRegistry.buildToolFeatureMap();
        return next => (ctx, ct) =>
        {
            string name = ctx.Params?.Name;
            // A call with no name, or to a tool missing from the map, has no feature and is never
            // gated.
            FSharpOption<McpCalFeature> feature = name == null ? null : MapModule.TryFind(name, features);
            // A refused call returns a failure envelope as its result and never reaches the later
            // filters or the tool.
            if (feature != null && !lp.IsEnabled(feature.Value))
                return new ValueTask<CallToolResult>(McpFailureEnvelope.build(McpError.FeatureNotLicensed,
                    $"The tool '{name}' is not enabled by the active licence. Read mcp://license/status for the licensed features."));
            return next(ctx, ct);
        };
    }

    static void transformSchemas(McpServerOptions options)
    {
        // When the transform is disabled or there are no tools, the schemas stay as the SDK built
        // them.
        if (!McpSchemaTransform.Enabled || options.ToolCollection == null)
            return;
        foreach (McpServerTool tool in options.ToolCollection)
        {
            Tool protocolTool = tool.ProtocolTool;
            // The type is null when the tool has no signature or the signature carries no request
            // type.
            FSharpOption<Type> requestType = McpMetadata.tryGetSignature(protocolTool.Name)?.Value.Item1;
            // Without a request type, the generic pipeline is used with no signature; otherwise
            // the CLR type drives the rewrite.
            protocolTool.InputSchema = requestType == null
                ? McpSchemaPipeline.TransformSchemaFor(null, protocolTool.InputSchema)
                : McpSchemaTransform.transformInputWithType(requestType.Value, protocolTool.InputSchema);
            // An output schema is rewritten only when the tool has one, and it gets the full
            // signature lookup.
            if (protocolTool.OutputSchema is JsonElement output)
                protocolTool.OutputSchema = McpSchemaPipeline.TransformSchemaFor(McpMetadata.tryGetSignature(protocolTool.Name), output);
        }
    }

    /// <summary>Reads null as None and any other value as Some of the inner type; writes None as null.</summary>
    internal sealed class FSharpOptionConverterFactory : JsonConverterFactory
    {
        public override bool CanConvert(Type t) =>
            t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(FSharpOption<>) || t.GetGenericTypeDefinition() == typeof(FSharpValueOption<>));

        /// <summary>
        /// The converter is closed over the option's inner type; for example,
        /// FSharpOption&lt;int&gt; gets OptionConverter&lt;int&gt;.
        /// </summary>
        public override JsonConverter CreateConverter(Type t, JsonSerializerOptions options) =>
            (JsonConverter)Activator.CreateInstance(
                (t.GetGenericTypeDefinition() == typeof(FSharpOption<>) ? typeof(OptionConverter<>) : typeof(ValueOptionConverter<>))
                    .MakeGenericType(t.GetGenericArguments()[0]))!;

        sealed class OptionConverter<T> : JsonConverter<FSharpOption<T>>
        {
            /// <summary>
            /// HandleNull is set so that Read receives JSON null tokens and the converter itself
            /// decides what null becomes.
            /// </summary>
            public override bool HandleNull => true;

            /// <summary>
            /// In F#, None is the null reference, so a JSON null reads as None and any other token
            /// is read as the inner type and wrapped in Some.
            /// </summary>
            public override FSharpOption<T> Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions options) =>
                reader.TokenType == JsonTokenType.Null ? null : FSharpOption<T>.Some(JsonSerializer.Deserialize<T>(ref reader, options)!);

            public override void Write(Utf8JsonWriter writer, FSharpOption<T> value, JsonSerializerOptions options)
            {
                // A null value here is None, which is written as a JSON null.
                if (value == null) writer.WriteNullValue();
                else JsonSerializer.Serialize(writer, value.Value, options);
            }
        }

        sealed class ValueOptionConverter<T> : JsonConverter<FSharpValueOption<T>>
        {
            public override bool HandleNull => true;

            /// <summary>
            /// FSharpValueOption is a struct, so a JSON null is mapped to ValueNone explicitly
            /// rather than to a null reference.
            /// </summary>
            public override FSharpValueOption<T> Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions options) =>
                reader.TokenType == JsonTokenType.Null ? FSharpValueOption<T>.ValueNone : FSharpValueOption<T>.NewValueSome(JsonSerializer.Deserialize<T>(ref reader, options)!);

            public override void Write(Utf8JsonWriter writer, FSharpValueOption<T> value, JsonSerializerOptions options)
            {
                if (value.IsNone) writer.WriteNullValue();
                else JsonSerializer.Serialize(writer, value.Value, options);
            }
        }
    }
}
