/*
 * Validates MCP tool calls against JSON schemas around the tool's own handler. The schemas of the
 * matched tool are built once and cached per tool object. The input check can answer with a
 * refusal before the tool runs, and the output check can replace the tool's result.
 * collectFailures turns a hierarchical evaluation into (location, keyword, message) triples. The
 * wrapper helpers spot arguments sent outside, or twice inside, a tool's single wrapper object.
 * buildInvalidRequest turns such findings into an InvalidRequest failure envelope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Json.Schema;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;

namespace Vallavan.Services.ModelContextProtocol
{
    public static partial class McpSchemaValidation
    {
        /// <summary>Checks the arguments against the tool's input schema, runs the tool, then checks its structured result.</summary>
        internal static async Task<CallToolResult> ValidateAndInvoke(McpSchemaValidationConfig config,
            McpRequestHandler<CallToolRequestParams, CallToolResult> next, RequestContext<CallToolRequestParams> ctx, CancellationToken ct, Unit _)
        {
            // A call that matches no known tool goes straight to the next handler with no
            // validation at all.
            FSharpOption<McpServerTool> tool = matchedTool(ctx);
            if (tool == null)
                return await next(ctx, ct);
            // The factory runs only on the first call for a given tool object; later calls reuse
            // its schemas.
            CachedSchemas schemas = cache.GetValue(tool.Value, t => CachedSchemasFactory.Invoke(t));
            // Skipped when input validation is switched off or the tool has no input schema.
            if (config.inputEnabled && schemas.Input != null)
            {
                // A refusal is returned without calling next, so the tool never runs on arguments
                // that fail the schema.
                FSharpOption<CallToolResult> refused = validateInput(tool.Value, schemas.Input.Value, ctx);
                if (refused != null)
                    return refused.Value;
            }
            CallToolResult result = await next(ctx, ct);
            // Without an output schema, or with output checks off, the tool's result passes
            // through unchanged.
            return config.outputEnabled && schemas.Output != null
                ? validateOutput(config, tool.Value, schemas.Output.Value, ctx, result)
                : result;
        }

        /// <summary>
        /// Null arguments serialize as an empty object, so a schema with required properties then
        /// fails instead of meeting a null.
        /// </summary>
        internal static JsonElement buildArgsElement(CallToolRequestParams p) =>
            JsonSerializer.SerializeToElement(p.Arguments ?? new Dictionary<string, JsonElement>());

        /// <summary>
        /// flagOptions is used here only for the pass or fail answer; collectFailures needs a
        /// hierarchical result, which carries Details and Errors.
        /// </summary>
        internal static bool isValid(JsonSchema schema, JsonElement json) => schema.Evaluate(json, flagOptions).IsValid;

        /// <summary>
        /// (instance location, keyword, message) of every reportable error in a hierarchical
        /// result, leaving out errors inside a combinator branch that another alternative satisfied.
        /// </summary>
        internal static FSharpList<Tuple<string, string, string>> collectFailures(EvaluationResults results)
        {
            // Filled with the evaluation path of every node that passed; it must be complete
            // before any failure is filtered.
            var validPaths = new HashSet<string>(StringComparer.Ordinal);
            var all = new List<EvaluationResults>();
            void walk(EvaluationResults r)
            {
                // Every node is gathered in pre-order first, because a failing branch can only be
                // judged once the validity of all its alternatives is known.
                all.Add(r);
                if (r.IsValid)
                    validPaths.Add(r.EvaluationPath.ToString());
                if (r.Details != null)
                    foreach (EvaluationResults d in r.Details)
                        walk(d);
            }
            walk(results);
            var failures = new List<Tuple<string, string, string>>();
            foreach (EvaluationResults r in all)
            {
                // Only failing nodes that carry error messages can contribute.
                if (r.IsValid || r.Errors == null)
                    continue;
                string path = r.EvaluationPath.ToString();
                // Errors under a combinator branch whose alternative was satisfied are dropped, so
                // a oneOf or anyOf that passed does not report its rejected arms.
                if (underSatisfiedBranch(validPaths, path))
                    continue;
                // isReportable decides per path, keyword and message which of the remaining errors
                // reach the caller.
                foreach (KeyValuePair<string, string> e in r.Errors)
                    if (isReportable(path, e.Key, e.Value))
                        failures.Add(Tuple.Create(r.InstanceLocation.ToString(), e.Key, e.Value));
            }
            // The triples keep the pre-order of the walk: a parent's errors come before its
            // children's.
            return ListModule.OfSeq(failures);
        }

        /// <summary>The names declared under the wrapper property of a one-property input schema.</summary>
        internal static FSharpList<string> wrappedPropertyNames(JsonElement inputSchema, string wrapper)
        {
            // Each level must be an object: the schema, its properties, the wrapper entry and the
            // wrapper's properties. Any other shape gives an empty list.
            if (inputSchema.ValueKind == JsonValueKind.Object
                && inputSchema.TryGetProperty("properties", out JsonElement properties) && properties.ValueKind == JsonValueKind.Object
                && properties.TryGetProperty(wrapper, out JsonElement wrapped) && wrapped.ValueKind == JsonValueKind.Object
                && wrapped.TryGetProperty("properties", out JsonElement inner) && inner.ValueKind == JsonValueKind.Object)
                return ListModule.OfSeq(inner.EnumerateObject().Select(p => p.Name));
            return FSharpList<string>.Empty;
        }

        internal static FSharpOption<string> doubledWrapperDetail(JsonElement inputSchema, JsonElement args)
        {
            FSharpOption<string> wrapper = wrapperNameOf(inputSchema);
            // No hint when the schema has no wrapper or the arguments are not an object; otherwise
            // BuildWrappedTwiceMessage decides.
            return wrapper == null || args.ValueKind != JsonValueKind.Object ? null : BuildWrappedTwiceMessage(inputSchema, args, wrapper, null);
        }

        /// <summary>A hint for parameters sent at the top level instead of inside the tool's single wrapper object.</summary>
        internal static FSharpOption<string> missingWrapperDetail(JsonElement inputSchema, JsonElement args)
        {
            FSharpOption<string> wrapperOpt = wrapperNameOf(inputSchema);
            if (wrapperOpt == null || args.ValueKind != JsonValueKind.Object)
                return null;
            string wrapper = wrapperOpt.Value;
            // Arguments that already contain the wrapper are not a missing-wrapper case, so no
            // hint is given.
            if (args.TryGetProperty(wrapper, out _))
                return null;
            FSharpList<string> declared = wrappedPropertyNames(inputSchema, wrapper);
            // The hint needs at least one top-level argument whose name matches a name declared
            // inside the wrapper. For example, with wrapper "request" declaring "name", the
            // arguments {"name":"x"} get the hint, while {"other":1} do not.
            bool unwrapped = args.EnumerateObject().Any(p => ListContainsName(p.Name, p.Name, declared));
            if (!unwrapped)
                return null;
            return FSharpOption<string>.Some($"The parameters must be wrapped in a single '{wrapper}' object, as {{\"{wrapper}\":{{...}}}}; they were sent at the top level.");
        }

        /// <summary>
        /// Falls back to "(unknown)" when the params or the tool name are null.
        /// </summary>
        internal static string toolNameOf(RequestContext<CallToolRequestParams> ctx) => ctx.Params?.Name ?? "(unknown)";

        /// <summary>
        /// The error code is always InvalidRequest, and the message reads "Invalid request to tool
        /// 'x': " followed by the detail.
        /// </summary>
        internal static CallToolResult buildInvalidRequest(string toolName, string detail) =>
            McpFailureEnvelope.build(Data.McpError.InvalidRequest, "Invalid request to tool '" + toolName + "': " + detail);
    }
}
