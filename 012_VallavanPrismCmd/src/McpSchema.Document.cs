using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Schema;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Vallavan.Services.ModelContextProtocol;

namespace Vallavan.PrismCmd;

public static partial class McpSchema
{
    /// <summary>One tool as the schema files list it: its metadata and the JSON schemas of its input and result.</summary>
    public sealed record ToolSchema(string Name, string Description, bool ReadOnly, McpToolCategory Category, JsonElement? InputSchema, JsonElement? ResultSchema);

    /// <summary>One resource as the schema files list it.</summary>
    public sealed record ResourceSchema(string Name, string Title, string Uri, string MimeType, string Description);

    /// <summary>The whole schema: every tool and every resource the MCP server offers.</summary>
    public sealed record SchemaDocument(ToolSchema[] Tools, ResourceSchema[] Resources);

    internal static string serialize<T>(T value)
    {
        return JsonSerializer.Serialize(value, serializerOptions);
    }

    /// <summary>The JSON schema of a CLR type in the shape the MCP server advertises it; None when it cannot be built.</summary>
    internal static JsonElement? schemaOf(FSharpOption<Type> type, bool input)
    {
        if (type == null)
            return null;
        try
        {
            var options = new JsonSerializerOptions(serializerOptions) { TypeInfoResolver = new DefaultJsonTypeInfoResolver() };
            var raw = options.GetJsonSchemaAsNode(type.Value);
            // The server transforms the tool's arguments, whose one property "request" is the request.
            return input
                ? McpSchemaTransform.transformInputWithType(type.Value, JsonSerializer.SerializeToElement(new JsonObject { ["properties"] = new JsonObject { ["request"] = raw } }))
                    .GetProperty("properties").GetProperty("request")
                : McpSchemaTransform.transformOutputWithType(type.Value, JsonSerializer.SerializeToElement(raw));
        }
        catch (Exception ex) when (ex is NotSupportedException || ex is InvalidOperationException || ex is ArgumentException)
        {
            return null;
        }
    }

    internal static SchemaDocument buildDocument(CancellationToken ct)
    {
        var tools = McpMetadata.Tools
            .Select(t =>
            {
                ct.ThrowIfCancellationRequested();
                return new ToolSchema(t.Name, t.Description, t.ReadOnly, t.Category, schemaOf(t.RequestType, true), schemaOf(t.ResultType, false));
            })
            .OrderBy(t => t.Name, StringComparer.Ordinal)
            .ToArray();
        var resources = McpMetadata.Resources
            .Select(r => new ResourceSchema(r.Name, r.Title, r.Uri, r.MimeType, r.Description))
            .OrderBy(r => r.Uri, StringComparer.Ordinal)
            .ToArray();
        return new SchemaDocument(tools, resources);
    }

    /// <summary>
    /// Writes the schema to the output file, or as one file per section and item under the output directory,
    /// or to stdout when neither is given.
    /// </summary>
    internal static Task<int> runAsync(FSharpOption<string> outputPath, FSharpOption<string> outputDir, CancellationToken ct)
    {
        if (ct.IsCancellationRequested)
            return Task.FromCanceled<int>(ct);
        try
        {
            var doc = buildDocument(ct);
            if (outputPath == null && outputDir == null)
            {
                Console.Out.WriteLine(serialize(doc));
            }
            if (outputPath != null)
            {
                writeFile(outputPath.Value, serialize(doc));
                Console.Error.WriteLine($"Schema written to: {System.IO.Path.GetFullPath(outputPath.Value)}");
            }
            if (outputDir != null)
            {
                writeSection(outputDir.Value, "tools", doc.Tools, FuncConvert.FromFunc<ToolSchema, string>(t => t.Name));
                writeSection(outputDir.Value, "resources", doc.Resources, FuncConvert.FromFunc<ResourceSchema, string>(r => r.Name));
                Console.Error.WriteLine($"Schema written under: {System.IO.Path.GetFullPath(outputDir.Value)}");
            }
            return Task.FromResult(0);
        }
        catch (OperationCanceledException)
        {
            Console.Error.WriteLine("Schema export cancelled.");
            return Task.FromResult(130);
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine($"Schema export failed: {ex.Message}");
            return Task.FromResult(1);
        }
    }
}
