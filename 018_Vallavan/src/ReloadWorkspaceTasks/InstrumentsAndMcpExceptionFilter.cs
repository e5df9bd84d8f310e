/*
 * Turns exceptions thrown while handling MCP tool calls into failure results that tell the caller
 * what went wrong, and holds the metric instruments used for MCP telemetry. buildErrorResult sorts
 * an exception into one of three cases: a JSON mismatch with the tool's input schema, a missing
 * required parameter, or anything else. For JSON errors it passes the exception's JSON path to
 * tryFindEnumValues, which resolves the path against the matched tool's input schema to list the
 * allowed enum values. The filter delegate and its registration forward to McpToolCallState, and
 * each wrapped handler runs through RunCallToolFilter.
 */
#nullable disable
#pragma warning disable 1591

using System;
using System.Text.Json;
using global::Microsoft.FSharp.Core;
using global::Microsoft.FSharp.Collections;

namespace ReloadWorkspaceTasks
{
    /// <summary>
    /// Static holder for the MCP meter and its instruments; the static constructor sets every
    /// readonly field once, before first use.
    /// </summary>
    internal static class Instruments
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Diagnostics.Metrics.Meter McpMeter;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Diagnostics.Metrics.Counter<long> ToolCallCounter;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Diagnostics.Metrics.Histogram<double> ToolDurationHistogram;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Diagnostics.Metrics.Counter<long> ResourceReadCounter;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Diagnostics.Metrics.Histogram<double> ResourceDurationHistogram;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Diagnostics.Metrics.Counter<long> ServerEventCounter;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int RequestCount;

        /// <summary>
        /// The Meter is created first, but the five instruments are created from
        /// McpTelemetryFilters.mcpMeter rather than from McpMeter, so their counts appear under
        /// that meter.
        /// </summary>
        static Instruments()
        {
            // Creates the meter named "Vallavan.Mcp". The instruments below are created from
            // McpTelemetryFilters.mcpMeter instead, so they belong to whichever meter that member
            // holds.
            McpMeter = new global::System.Diagnostics.Metrics.Meter("Vallavan.Mcp", "1.0.0");
            ToolCallCounter = global::Vallavan.Services.ModelContextProtocol.McpTelemetryFilters.mcpMeter.CreateCounter<long>("mcp.tool.calls");
            // Both duration histograms declare the unit "ms", so recorded values are expected in
            // milliseconds.
            ToolDurationHistogram = global::Vallavan.Services.ModelContextProtocol.McpTelemetryFilters.mcpMeter.CreateHistogram<double>("mcp.tool.duration", "ms");
            ResourceReadCounter = global::Vallavan.Services.ModelContextProtocol.McpTelemetryFilters.mcpMeter.CreateCounter<long>("mcp.resource.reads");
            ResourceDurationHistogram = global::Vallavan.Services.ModelContextProtocol.McpTelemetryFilters.mcpMeter.CreateHistogram<double>("mcp.resource.duration", "ms");
            ServerEventCounter = global::Vallavan.Services.ModelContextProtocol.McpTelemetryFilters.mcpMeter.CreateCounter<long>("mcp.server.events");
        }

        /// <summary>
        /// Factory that ignores the name it is given and returns a fresh, empty NameStats for each
        /// call.
        /// </summary>
        [Serializable]
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class NameStatsFactory
        {
            internal static global::Vallavan.Services.ModelContextProtocol.NameStats Invoke(string name)
            {
                return new global::Vallavan.Services.ModelContextProtocol.NameStats();
            }
        }
    }
}

namespace Vallavan.Services.ModelContextProtocol
{
    [RequireQualifiedAccess()]
    [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class McpExceptionFilter
    {
        /// <summary>
        /// Not cached here: each read returns McpToolCallState.JsonOptions.
        /// </summary>
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static global::System.Text.Json.JsonSerializerOptions serializerOptions { get { return global::ReloadWorkspaceTasks.McpToolCallState.JsonOptions; } }

        /// <summary>
        /// Picks the logger for a tool call: a Serilog ILogger registered in the request's service
        /// provider if one exists, otherwise the global Serilog.Log.Logger.
        /// </summary>
        internal static global::Serilog.ILogger loggerOf(global::ModelContextProtocol.Server.RequestContext<global::ModelContextProtocol.Protocol.CallToolRequestParams> ctx)
        {
            // A request without a service provider still gets a logger rather than a null.
            if (ctx.Services == null) { return global::Serilog.Log.Logger; }
            if (ctx.Services.GetService(typeof(global::Serilog.ILogger)) is global::Serilog.ILogger logger) { return logger; }
            return global::Serilog.Log.Logger;
        }

        /// <summary>
        /// Finds the allowed enum values for the property named by a System.Text.Json error path,
        /// trying three strategies in order: the path resolved from the schema root, the same path
        /// under the schema's single top-level property, and finally a search of the whole schema
        /// for the path's last segment. Returns None when no strategy yields at least one string
        /// value.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> tryFindEnumValues(global::System.Text.Json.JsonElement inputSchema, string path)
        {
            // Strips the JSON path root marker, so "$.request.mode" becomes "request.mode" and "$"
            // alone becomes an empty string.
            string trimmed = path.StartsWith("$.") ? path.Substring(2) : (path.StartsWith("$") ? path.Substring(1) : path);
            // Splits on dots and cuts each segment at its first '[', dropping array indexes; empty
            // segments are then removed. Example: "request.modes[1]" gives ["request","modes"],
            // and "[0]" gives an empty list, which resolves to the root schema itself.
            global::Microsoft.FSharp.Collections.FSharpList<string> segs = global::Microsoft.FSharp.Collections.ArrayModule.ToList<string>(global::Microsoft.FSharp.Collections.ArrayModule.Filter<string>(NonEmptySegmentPredicate.Instance, global::Microsoft.FSharp.Collections.ArrayModule.Map<string, string>(global::Microsoft.FSharp.Core.FSharpFunc<string, string>.FromConverter(seg =>
            {
                int idx = seg.IndexOf('[');
                if (idx >= 0) {
                    return seg.Substring(0, idx);
                } else {
                    return seg;
                }
            }), trimmed.Split('.'))));
            // First strategy: walk properties/… from the schema root and read enum values there.
            global::Microsoft.FSharp.Core.FSharpOption<global::System.Text.Json.JsonElement> rootEl = NavigateSchemaPath(inputSchema, segs);
            global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> atRoot = (rootEl != null) ? ExtractEnumValues(rootEl.Value) : null;
            if ((object)atRoot != null) { return atRoot; }
            global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> viaArgsObj;
            // Second strategy handles a path written relative to the tool's arguments: when the
            // schema has exactly one top-level property, the path is resolved again inside that
            // property's schema. With two or more properties, or none, this step is skipped.
            if (inputSchema.TryGetProperty("properties", out global::System.Text.Json.JsonElement propsEl) && propsEl.ValueKind == JsonValueKind.Object) {
                global::System.Text.Json.JsonProperty firstValue = default(global::System.Text.Json.JsonProperty);
                bool haveFirst = false;
                int argCount = 0;
                foreach (global::System.Text.Json.JsonProperty p in propsEl.EnumerateObject()) {
                    if (!haveFirst) {
                        firstValue = p;
                        haveFirst = true;
                    }
                    argCount += 1;
                }
                // haveFirst together with argCount == 1 ensures firstValue was actually assigned
                // and that it is the only property.
                if (haveFirst && argCount == 1) {
                    global::Microsoft.FSharp.Core.FSharpOption<global::System.Text.Json.JsonElement> argsEl = NavigateSchemaPath(firstValue.Value, segs);
                    viaArgsObj = (argsEl != null) ? ExtractEnumValues(argsEl.Value) : null;
                } else {
                    viaArgsObj = null;
                }
            } else {
                viaArgsObj = null;
            }
            if ((object)viaArgsObj != null) { return viaArgsObj; }
            // Last strategy: take the final segment, e.g. "mode" from ["request","mode"], and
            // search the whole schema for a property with that name. An empty segment list has no
            // last element, so the method returns None.
            global::Microsoft.FSharp.Core.FSharpOption<string> dotted = global::Microsoft.FSharp.Collections.ListModule.TryLast<string>(segs);
            if (dotted == null) { return null; }
            string leaf = dotted.Value;
            return FindEnumInSchema(leaf, inputSchema);
        }

        /// <summary>
        /// True only for an object shaped like {"result":{"kind":"failure"}}; any other shape,
        /// including a non-string kind, gives false.
        /// </summary>
        internal static bool isFailureEnvelope(global::System.Text.Json.JsonElement sc)
        {
            if (sc.ValueKind == JsonValueKind.Object) {
                if (sc.TryGetProperty("result", out global::System.Text.Json.JsonElement resultEl) && resultEl.ValueKind == JsonValueKind.Object) {
                    global::System.Text.Json.JsonElement o = resultEl;
                    if (o.TryGetProperty("kind", out global::System.Text.Json.JsonElement kindEl) && kindEl.ValueKind == JsonValueKind.String) {
                        global::System.Text.Json.JsonElement k = kindEl;
                        return string.Equals(k.GetString(), "failure");
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns the matched tool's input schema only when the request resolved to an
        /// McpServerTool and that schema is a JSON object; otherwise None, which turns off the enum
        /// hint in buildErrorResult.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::System.Text.Json.JsonElement> inputSchemaForTool(global::ModelContextProtocol.Server.RequestContext<global::ModelContextProtocol.Protocol.CallToolRequestParams> ctx)
        {
            if (ctx.MatchedPrimitive is global::ModelContextProtocol.Server.McpServerTool matched) {
                global::System.Text.Json.JsonElement schema = matched.ProtocolTool.InputSchema;
                if (schema.ValueKind == JsonValueKind.Object) {
                    return global::Microsoft.FSharp.Core.FSharpOption<global::System.Text.Json.JsonElement>.Some(schema);
                } else {
                    return null;
                }
            } else {
                return null;
            }
        }

        /// <summary>
        /// Classifies the exception as an unknown-tool error when it is an McpProtocolException and
        /// the request matched no McpServerTool; every other exception type gives false.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static bool isUnknownTool(global::ModelContextProtocol.Server.RequestContext<global::ModelContextProtocol.Protocol.CallToolRequestParams> ctx, System.Exception ex)
        {
            if (ex is global::ModelContextProtocol.McpProtocolException) {
                return !(ctx.MatchedPrimitive is global::ModelContextProtocol.Server.McpServerTool);
            } else {
                return false;
            }
        }

        /// <summary>
        /// Builds an InvalidRequest failure that names the missing tool and points the caller to
        /// tools/list.
        /// </summary>
        internal static global::ModelContextProtocol.Protocol.CallToolResult unknownToolResult(string toolName)
        {
            return global::Vallavan.Services.ModelContextProtocol.McpFailureEnvelope.build(global::Vallavan.Services.ModelContextProtocol.Data.McpError.InvalidRequest, "There is no tool named '" + toolName + "' on this server. Call tools/list for the registered tool names.");
        }

        /// <summary>
        /// Maps a tool exception to a failure envelope. JsonException becomes InvalidRequest with
        /// the path and an optional enum hint. An ArgumentException about a missing required
        /// parameter becomes InvalidRequest with wrapping guidance. Any other exception, including
        /// other ArgumentExceptions, becomes UnknownError.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        internal static global::ModelContextProtocol.Protocol.CallToolResult buildErrorResult(global::ModelContextProtocol.Server.RequestContext<global::ModelContextProtocol.Protocol.CallToolRequestParams> ctx, string toolName, System.Exception ex)
        {
            // Outside a potential end-user environment the exception type is appended, e.g. "
            // [System.InvalidOperationException]"; inside one it is left out.
            string typeTag = global::Vallavan.Basis.PrismEnv.IsPotentialEndUserEnvironment ? "" : " [" + ex.GetType().FullName + "]";
            global::Vallavan.Services.ModelContextProtocol.Data.McpError errCode;
            string msgToDoc;
            // Only a non-empty JSON path adds the " (path: …)" suffix and allows the enum lookup.
            if (ex is System.Text.Json.JsonException je) {
                string jpath = je.Path;
                string amsg = (jpath != null && jpath.Length != 0) ? " (path: " + jpath + ")" : "";
                jpath = je.Path;
                global::Microsoft.FSharp.Core.FSharpOption<global::System.Text.Json.JsonElement> inputSchemaOpt = inputSchemaForTool(ctx);
                global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> valuesSome;
                // The enum lookup needs both a path and an object input schema; if either is
                // missing, no hint is added.
                if ((jpath != null && jpath.Length != 0) && inputSchemaOpt != null) {
                    valuesSome = tryFindEnumValues(inputSchemaOpt.Value, jpath);
                } else {
                    valuesSome = null;
                }
                string hint;
                // A non-null TailOrNull means the list has at least one element. Example: values
                // ["fast","slow"] give " Allowed values for this property: 'fast', 'slow'."
                if ((object)valuesSome != null && valuesSome.Value.TailOrNull != null) {
                    global::Microsoft.FSharp.Collections.FSharpList<string> values = valuesSome.Value;
                    hint = " Allowed values for this property: " + global::Microsoft.FSharp.Core.StringModule.Concat(", ", global::Microsoft.FSharp.Collections.ListModule.Map<string, string>(ValueQuoter.Instance, values)) + ".";
                } else {
                    hint = "";
                }
                errCode = global::Vallavan.Services.ModelContextProtocol.Data.McpError.InvalidRequest;
                msgToDoc = "Invalid request to tool '" + toolName + "'" + amsg + ". The request body did not match the tool's input schema." + hint + " Consult the tool's JSON Schema (e.g. via tools/list) for required properties, allowed enum values and types.";
            } else if (ex is System.ArgumentException ae) {
                bool missingReq;
                if (ae.Message == null) {
                    missingReq = false;
                } else {
                    // Contains is ordinal and case-sensitive, so a change in the wording of the
                    // message turns this case into UnknownError.
                    missingReq = ae.Message.Contains("missing a value for the required parameter");
                }
                if (!missingReq) {
                    string trace;
                    if (global::Vallavan.Basis.PrismEnv.IsPotentialEndUserEnvironment) {
                        trace = "";
                    } else {
                        string t = ex.ToString();
                        // The trace is capped at 4000 characters: a 5000-character ToString keeps
                        // its first 4000 characters followed by "...".
                        trace = " Trace:\n" + ((t.Length > 4000) ? (t.Substring(0, 4000) + "...") : t);
                    }
                    errCode = global::Vallavan.Services.ModelContextProtocol.Data.McpError.UnknownError;
                    msgToDoc = "Unhandled exception in tool '" + toolName + "'." + typeTag + " See server logs for details." + trace;
                } else {
                    // Takes the parameter name from between the quotes, e.g. "required parameter
                    // 'request'" gives request.
                    System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(ae.Message, "required parameter '([^']+)'");
                    // Falls back to "request" when the message has the fragment but no quoted
                    // name.
                    string param = m.Success ? m.Groups[1].Value : "request";
                    errCode = global::Vallavan.Services.ModelContextProtocol.Data.McpError.InvalidRequest;
                    // The guidance tells the caller to wrap its arguments, e.g. {"request":{...}}
                    // when param is request.
                    msgToDoc = "Invalid request to tool '" + toolName + "'. Missing required property '" + param + "'. " + "Every tool on this server takes a single top-level '" + param + "' object — wrap the " + "tool's parameters in it, as {\"" + param + "\":{...}}.";
                }
            } else {
                // Same handling as the non-missing ArgumentException case: the trace is included
                // only outside an end-user environment, with the same 4000-character cap.
                string trace;
                if (global::Vallavan.Basis.PrismEnv.IsPotentialEndUserEnvironment) {
                    trace = "";
                } else {
                    string t = ex.ToString();
                    trace = " Trace:\n" + ((t.Length > 4000) ? (t.Substring(0, 4000) + "...") : t);
                }
                errCode = global::Vallavan.Services.ModelContextProtocol.Data.McpError.UnknownError;
                msgToDoc = "Unhandled exception in tool '" + toolName + "'." + typeTag + " See server logs for details." + trace;
            }
            // Each branch above assigns both errCode and msgToDoc before the failure envelope is
            // built.
            return global::Vallavan.Services.ModelContextProtocol.McpFailureEnvelope.build(errCode, msgToDoc);
        }

        /// <summary>
        /// Public filter delegate; each read returns McpToolCallState.CallToolFilter.
        /// </summary>
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::ModelContextProtocol.Server.McpRequestFilter<global::ModelContextProtocol.Protocol.CallToolRequestParams, global::ModelContextProtocol.Protocol.CallToolResult> callToolFilter { get { return global::ReloadWorkspaceTasks.McpToolCallState.CallToolFilter; } }

        /// <summary>
        /// Applies extractEnum to each element of the array stored under key and returns the first
        /// non-None result. A missing key or a value that is not an array gives None.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> TryPickEnumFromArray(global::Microsoft.FSharp.Core.FSharpFunc<System.Text.Json.JsonElement, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>>> extractEnum, global::System.Text.Json.JsonElement el, string key)
        {
            if (el.TryGetProperty(key, out global::System.Text.Json.JsonElement arrayEl) && arrayEl.ValueKind == JsonValueKind.Array) {
                return global::Microsoft.FSharp.Collections.SeqModule.TryPick<System.Text.Json.JsonElement, global::Microsoft.FSharp.Collections.FSharpList<string>>(extractEnum, arrayEl.EnumerateArray());
            }
            return null;
        }

        /// <summary>
        /// Reads enum strings from a schema node. A direct "enum" array comes first, then the
        /// alternatives under oneOf, then anyOf, each checked recursively through
        /// EnumValuesExtractor. If none of these yields values, the loop steps into "items" so that
        /// arrays of enums are found too.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> ExtractEnumValues(global::System.Text.Json.JsonElement el)
        {
            while (true) {
                global::Microsoft.FSharp.Core.FSharpFunc<System.Text.Json.JsonElement, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>>> extractEnum = EnumValuesExtractor.Instance;
                // Non-object nodes, including a non-object "items" reached on an earlier pass,
                // give None.
                if (el.ValueKind != JsonValueKind.Object) { return null; }
                // Only string entries are kept: enum [1,"a",null] gives ["a"].
                if (el.TryGetProperty("enum", out global::System.Text.Json.JsonElement enumEl) && enumEl.ValueKind == JsonValueKind.Array) {
                    global::Microsoft.FSharp.Collections.FSharpList<string> names = global::Microsoft.FSharp.Collections.SeqModule.ToList<string>(global::Microsoft.FSharp.Collections.SeqModule.Choose<System.Text.Json.JsonElement, string>(StringValueExtractor.Instance, enumEl.EnumerateArray()));
                    // A node whose enum array has no strings returns None here; its oneOf, anyOf
                    // and items are not examined.
                    if (names.TailOrNull == null) { return null; }
                    return global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>>.Some(names);
                }
                // oneOf is tried before anyOf, and anyOf is read only when oneOf gives nothing.
                global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> viaOneOf = TryPickEnumFromArray(extractEnum, el, "oneOf");
                global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> viaAnyOf;
                if (viaOneOf != null) { viaAnyOf = viaOneOf; } else { viaAnyOf = TryPickEnumFromArray(extractEnum, el, "anyOf"); }
                global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> direct = viaAnyOf;
                if ((object)direct != null) { return direct; }
                // Repeats the loop on the items schema instead of recursing, so nested array
                // schemas unwrap one level per pass.
                if (el.TryGetProperty("items", out global::System.Text.Json.JsonElement itemsEl)) {
                    el = itemsEl;
                } else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Walks segs one step at a time through properties/&lt;segment&gt;. Returns None as soon
        /// as a node is not an object, has no "properties" object, or lacks the segment; an empty
        /// list returns the current node.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::System.Text.Json.JsonElement> NavigateSchemaPath(global::System.Text.Json.JsonElement el, global::Microsoft.FSharp.Collections.FSharpList<string> segs)
        {
            while (true) {
                if (segs.TailOrNull != null) {
                    string head = segs.HeadOrDefault;
                    global::Microsoft.FSharp.Collections.FSharpList<string> tail = segs.TailOrNull;
                    // Example: segs ["request","mode"] follow
                    // schema.properties.request.properties.mode.
                    if (!((el.ValueKind == JsonValueKind.Object && el.TryGetProperty("properties", out global::System.Text.Json.JsonElement propsEl) && propsEl.ValueKind == JsonValueKind.Object) && propsEl.TryGetProperty(head, out System.Text.Json.JsonElement childEl))) {
                        return null;
                    } else {
                        segs = tail;
                        el = childEl;
                        continue;
                    }
                } else {
                    return FSharpOption<System.Text.Json.JsonElement>.Some(el);
                }
            }
        }

        /// <summary>
        /// Depth-first search for a property called name. It first checks el.properties[name]; if
        /// that has no enum values, it searches every member of el in document order and returns
        /// the first match.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> FindEnumInSchema(string name, global::System.Text.Json.JsonElement el)
        {
            if (el.ValueKind != JsonValueKind.Object) {
                return null;
            } else {
                global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> inProps;
                if (el.TryGetProperty("properties", out global::System.Text.Json.JsonElement propsEl) && propsEl.ValueKind == JsonValueKind.Object) {
                    global::System.Text.Json.JsonElement props = propsEl;
                    // A property with that name but no enum values does not end the search; the
                    // nested search still runs.
                    if (props.TryGetProperty(name, out global::System.Text.Json.JsonElement propEl)) {
                        inProps = ExtractEnumValues(propEl);
                    } else {
                        inProps = null;
                    }
                } else {
                    inProps = null;
                }
                if ((object)inProps != null) {
                    return inProps;
                } else {
                    // Only object values are searched further, so schemas inside arrays such as
                    // oneOf or allOf lists are not reached by this search.
                    return global::Microsoft.FSharp.Collections.SeqModule.TryPick<System.Text.Json.JsonProperty, global::Microsoft.FSharp.Collections.FSharpList<string>>(new PropertyNameMatcher(name), el.EnumerateObject());
                }
            }
        }

        /// <summary>
        /// Drops empty path segments, such as those from a leading "[0]" or from "a..b".
        /// </summary>
        [Serializable]
        internal sealed class NonEmptySegmentPredicate : global::Microsoft.FSharp.Core.FSharpFunc<string, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal NonEmptySegmentPredicate()
            {
            }

            public override bool Invoke(string s)
            {
                return s.Length > 0;
            }

            internal static readonly NonEmptySegmentPredicate Instance;

            static NonEmptySegmentPredicate() { Instance = new NonEmptySegmentPredicate(); }
        }

        /// <summary>
        /// Lets TryPickEnumFromArray apply ExtractEnumValues to each oneOf or anyOf alternative,
        /// which makes the extraction recursive.
        /// </summary>
        [Serializable]
        internal sealed class EnumValuesExtractor : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Text.Json.JsonElement, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EnumValuesExtractor()
            {
            }

            public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> Invoke(global::System.Text.Json.JsonElement el)
            {
                return McpExceptionFilter.ExtractEnumValues(el);
            }

            internal static readonly EnumValuesExtractor Instance;

            static EnumValuesExtractor() { Instance = new EnumValuesExtractor(); }
        }

        /// <summary>
        /// Maps a JSON string to Some of its text and any other kind to None, so non-string enum
        /// entries are skipped.
        /// </summary>
        [Serializable]
        internal sealed class StringValueExtractor : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Text.Json.JsonElement, global::Microsoft.FSharp.Core.FSharpOption<string>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringValueExtractor()
            {
            }

            public override global::Microsoft.FSharp.Core.FSharpOption<string> Invoke(global::System.Text.Json.JsonElement v)
            {
                if (v.ValueKind == JsonValueKind.String) {
                    return FSharpOption<string>.Some(v.GetString());
                } else {
                    return null;
                }
            }

            internal static readonly StringValueExtractor Instance;

            static StringValueExtractor() { Instance = new StringValueExtractor(); }
        }

        /// <summary>
        /// Holds the searched-for name so FindEnumInSchema can be applied to each member value
        /// during the nested search.
        /// </summary>
        [Serializable]
        internal sealed class PropertyNameMatcher : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Text.Json.JsonProperty, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>>>
        {
            public string name;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyNameMatcher(string name)
            {
                this.name = name;
            }

            public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<string>> Invoke(global::System.Text.Json.JsonProperty p)
            {
                return McpExceptionFilter.FindEnumInSchema(name, p.Value);
            }
        }

        /// <summary>
        /// Wraps each allowed value in single quotes for the hint text; quotes inside a value are
        /// left as they are.
        /// </summary>
        [Serializable]
        internal sealed class ValueQuoter : global::Microsoft.FSharp.Core.FSharpFunc<string, string>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ValueQuoter()
            {
            }

            public override string Invoke(string v)
            {
                return "'" + v + "'";
            }

            internal static readonly ValueQuoter Instance;

            static ValueQuoter() { Instance = new ValueQuoter(); }
        }

        /// <summary>
        /// Holds the next handler in the pipeline so the delegate built by CallToolFilterFactory
        /// can call RunCallToolFilter with it.
        /// </summary>
        [Serializable]
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class CallToolFilterClosure
        {
            public global::ModelContextProtocol.Server.McpRequestHandler<global::ModelContextProtocol.Protocol.CallToolRequestParams, global::ModelContextProtocol.Protocol.CallToolResult> next;
            public CallToolFilterClosure(global::ModelContextProtocol.Server.McpRequestHandler<global::ModelContextProtocol.Protocol.CallToolRequestParams, global::ModelContextProtocol.Protocol.CallToolResult> next)
            {
                this.next = next;
            }

            internal global::System.Threading.Tasks.ValueTask<global::ModelContextProtocol.Protocol.CallToolResult> Invoke(global::ModelContextProtocol.Server.RequestContext<global::ModelContextProtocol.Protocol.CallToolRequestParams> ctx, System.Threading.CancellationToken ct)
            {
                // Passes next, the request context and the cancellation token to RunCallToolFilter
                // and wraps the result in a ValueTask.
                return new global::System.Threading.Tasks.ValueTask<global::ModelContextProtocol.Protocol.CallToolResult>(McpExceptionFilter.RunCallToolFilter(next, ctx, ct, default(global::Microsoft.FSharp.Core.Unit)));
            }
        }

        /// <summary>
        /// Builds a new closure for each next handler and returns its Invoke as the wrapped handler
        /// delegate.
        /// </summary>
        [Serializable]
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class CallToolFilterFactory
        {
            internal static global::ModelContextProtocol.Server.McpRequestHandler<global::ModelContextProtocol.Protocol.CallToolRequestParams, global::ModelContextProtocol.Protocol.CallToolResult> Invoke(global::ModelContextProtocol.Server.McpRequestHandler<global::ModelContextProtocol.Protocol.CallToolRequestParams, global::ModelContextProtocol.Protocol.CallToolResult> next)
            {
                CallToolFilterClosure clo = new CallToolFilterClosure(next);
                return new global::ModelContextProtocol.Server.McpRequestHandler<global::ModelContextProtocol.Protocol.CallToolRequestParams, global::ModelContextProtocol.Protocol.CallToolResult>(clo.Invoke);
            }
        }

        /// <summary>
        /// Registration callback for the MCP request filter builder.
        /// </summary>
        [Serializable]
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class CallToolFilterRegistration
        {
            internal static void Invoke(global::Microsoft.Extensions.DependencyInjection.IMcpRequestFilterBuilder f)
            {
                // Adds the call-tool filter exposed by callToolFilter to the builder.
                global::Microsoft.Extensions.DependencyInjection.McpRequestFilterBuilderExtensions.AddCallToolFilter(f, global::Vallavan.Services.ModelContextProtocol.McpExceptionFilter.callToolFilter);
            }
        }
    }
}
#pragma warning restore 1591
