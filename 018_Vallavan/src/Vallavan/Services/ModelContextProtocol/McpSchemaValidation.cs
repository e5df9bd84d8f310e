/*
 * Validates MCP tool calls against JSON Schemas, both on the arguments coming in and on the
 * structured content going out. apply registers a call-tool request filter only when input or
 * output checking is enabled. That filter puts a CallToolValidationHandler in front of the next
 * handler, so each call is routed to ValidateAndInvoke together with the shared config. Failing
 * input yields an invalid-request result whose message prefers a doubled- or missing-wrapper
 * explanation, and otherwise lists up to six constraint failures, adding allowed enum values found
 * by walking the tool's raw schema along the failing instance path. Failing output either becomes
 * a failure envelope or is logged and passed through, as config decides; compiled schemas and
 * evaluation options are kept in SchemaValidationState.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Json.Schema;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ModelContextProtocol;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using ReloadWorkspaceTasks;
using Serilog;
using Vallavan.Services.ModelContextProtocol.Data;

namespace Vallavan.Services.ModelContextProtocol
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class McpSchemaValidation
    {
        /// <summary>
        /// Compiled schemas per tool, held in SchemaValidationState. Because the table is a
        /// ConditionalWeakTable, an entry does not keep its tool alive and goes away once the tool
        /// is collected; CachedSchemasFactory.Invoke has the shape needed to build an entry for a
        /// tool.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static ConditionalWeakTable<McpServerTool, CachedSchemas> cache
        {
            get
            {
                return SchemaValidationState.CachedSchemasByTool;
            }
        }

        /// <summary>
        /// Compiles a schema from its raw JSON text. Anything that is not a JSON object gives None,
        /// so a boolean schema such as true is treated as absent. Any exception while parsing or
        /// building is caught and also turned into None, so a malformed schema yields no compiled
        /// schema instead of an exception.
        /// </summary>
        internal static FSharpOption<JsonSchema> tryCompile(JsonElement json)
        {
            if (json.ValueKind != JsonValueKind.Object)
                return null;
            FSharpOption<JsonSchema> result;
            // No custom document options are passed, so FromText parses with its defaults.
            JsonDocumentOptions? opts = null;
            try
            {
                result = FSharpOption<JsonSchema>.Some(JsonSchema.FromText(json.GetRawText(), null, null, opts));
            }
            catch (Exception)
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Read-only view of the shared flag options; the value lives in SchemaValidationState, not
        /// here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static EvaluationOptions flagOptions
        {
            get
            {
                return SchemaValidationState.FlagOptions;
            }
        }

        /// <summary>
        /// Settable view of the shared fallback options. A write goes straight to
        /// SchemaValidationState, so every reader of FallbackOptions sees it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static EvaluationOptions BasicEvaluationOptions
        {
            get
            {
                return SchemaValidationState.FallbackOptions;
            }
            set
            {
                SchemaValidationState.FallbackOptions = value;
            }
        }

        /// <summary>
        /// Options passed to schema.Evaluate in validateInput and validateOutput once a value has
        /// already failed, so that its individual failures can be gathered for the message.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static EvaluationOptions evalOptions
        {
            get
            {
                return SchemaValidationState.HierarchicalOptions;
            }
        }

        /// <summary>
        /// Settable view of SchemaValidationState.SpareOptions; like BasicEvaluationOptions it
        /// holds no state of its own.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static EvaluationOptions DetailedEvaluationOptions
        {
            get
            {
                return SchemaValidationState.SpareOptions;
            }
            set
            {
                SchemaValidationState.SpareOptions = value;
            }
        }

        /// <summary>
        /// Returns the tool the request was routed to. It gives None when the matched primitive is
        /// null or is not an McpServerTool.
        /// </summary>
        internal static FSharpOption<McpServerTool> matchedTool(RequestContext<CallToolRequestParams> ctx)
        {
            IMcpServerPrimitive matched = ctx.MatchedPrimitive;
            if (matched is McpServerTool t)
                return FSharpOption<McpServerTool>.Some(t);
            return null;
        }

        /// <summary>
        /// Keywords from SchemaValidationState that isReportable rejects; a failure tagged with one
        /// of them is not counted as reportable.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static HashSet<string> wrapperKeywords
        {
            get
            {
                return SchemaValidationState.SubschemaKeywords;
            }
        }

        /// <summary>
        /// Decides from the keyword alone whether a failure may be shown; the path and message
        /// arguments are ignored. Blank or whitespace keywords are rejected, and so is any keyword
        /// in wrapperKeywords. For example, a failure under 'required' is reportable unless that
        /// name is in the wrapper set.
        /// </summary>
        internal static bool isReportable(string _arg1, string keyword, string _arg2)
        {
            if (string.IsNullOrWhiteSpace(keyword))
                return false;
            else
                return !wrapperKeywords.Contains(keyword);
        }

        /// <summary>
        /// Combinator keywords that underSatisfiedBranch uses to spot where an evaluation path
        /// enters a branch.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static HashSet<string> branchKeywords
        {
            get
            {
                return SchemaValidationState.CombinatorKeywords;
            }
        }

        /// <summary>
        /// True when some segment of the evaluation path is a branch keyword and the path before
        /// that segment is in validPaths. Trace '/properties/mode/anyOf/1/enum' with 'anyOf' in
        /// branchKeywords: the split gives an empty first piece, 'anyOf' sits at index 3, and the
        /// prefix joins back to '/properties/mode'. If validPaths holds that string, the result is
        /// true. A path with no branch keyword returns false.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static bool underSatisfiedBranch(HashSet<string> validPaths, string evaluationPath)
        {
            string[] segs = evaluationPath.Split('/', StringSplitOptions.None);
            Tuple<int, string>[] indexed = ArrayModule.Indexed<string>(segs);
            if (indexed == null)
            {
                throw new ArgumentNullException("array");
            }
            // flag carries the answer. The loop condition ends the scan as soon as flag turns
            // true, so a later segment that does not match cannot reset it.
            bool flag = false;
            int i = 0;
            while (true)
            {
                bool flag2;
                if (!flag)
                {
                    flag2 = i < indexed.Length;
                }
                else
                {
                    flag2 = false;
                }
                if (!flag2)
                {
                    return flag;
                }
                Tuple<int, string> tupledArg = indexed[i];
                int i2 = tupledArg.Item1;
                string seg = tupledArg.Item2;
                // Only a branch keyword can set the flag, and only when the location holding that
                // branch is in validPaths.
                flag = (branchKeywords.Contains(seg) ? validPaths.Contains(string.Join("/", ArrayModule.GetSubArray<string>(segs, 0, i2))) : false);
                i++;
            }
        }

        /// <summary>
        /// Finds the allowed enum strings for an instance location by walking the raw schema. The
        /// location is split on '/' with empty pieces dropped, so '/options/mode' becomes
        /// ['options','mode']. A null or empty location gives None, so a failure at the document
        /// root never gets an allowed-values hint. Any path the schema cannot resolve also gives
        /// None.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static FSharpOption<FSharpList<string>> tryAllowedValues(JsonElement schema, string instanceLoc)
        {
            if (string.IsNullOrEmpty(instanceLoc))
                return null;
            FSharpList<string> segments = ArrayModule.ToList<string>(ArrayModule.Filter<string>(McpSchemaValidation.NonEmptyStringPredicate.Instance, instanceLoc.Split('/', StringSplitOptions.None)));
            FSharpOption<JsonElement> matchValue = McpSchemaValidation.TryResolvePath(schema, segments);
            if (matchValue == null)
            {
                return null;
            }
            FSharpOption<JsonElement> subschema = matchValue;
            return McpSchemaValidation.FindEnumValues(subschema.Value);
        }

        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static string formatFailures(JsonElement schema, FSharpList<Tuple<string, string, string>> failures)
        {
            int x;
            // At most six failures are written, so x is the smaller of the count and 6.
            int xs = failures.Length;
            if (xs < 6)
                x = xs;
            else
                x = 6;
            int shown = x;
            FSharpList<Tuple<string, string, string>> arg00 = ListModule.Truncate<Tuple<string, string, string>>(shown, failures);
            StringBuilder lineBuffer = new StringBuilder();
            FSharpList<Tuple<int, Tuple<string, string, string>>> matchValue = ListModule.Indexed<Tuple<string, string, string>>(arg00);
            // The loop pairs the current node with its tail. An empty F# list has a null tail, so
            // the loop runs once for each element of the truncated list.
            FSharpList<Tuple<int, Tuple<string, string, string>>> pattern_input = matchValue.TailOrNull;
            while (true)
            {
                if (pattern_input != null)
                {
                    // Failure triples are ordered as (instance path, keyword, message).
                    Tuple<string, string, string> x2 = matchValue.HeadOrDefault.Item2;
                    string path = x2.Item1;
                    string message = x2.Item3;
                    string keyword = x2.Item2;
                    int i = matchValue.HeadOrDefault.Item1;
                    // From the second entry on, each entry is preceded by '; '.
                    if (i > 0)
                        lineBuffer.Append("; ");
                    string str;
                    if (string.IsNullOrEmpty(path))
                        str = "";
                    else
                        str = " (path: " + path + ")";
                    string here = str;
                    string after;
                    // Only enum failures get an allowed-values suffix, and only when the schema
                    // walk finds at least one string member.
                    if (string.Equals(keyword, "enum"))
                    {
                        FSharpOption<FSharpList<string>> matchValue2 = McpSchemaValidation.tryAllowedValues(schema, path);
                        if (matchValue2 == null)
                        {
                            after = "";
                        }
                        else
                        {
                            FSharpList<string> items = matchValue2.Value;
                            FSharpList<string> arg001 = ListModule.Map<string, string>(McpSchemaValidation.QuoteValue.Instance, items);
                            after = " Allowed values: " + StringModule.Concat(", ", arg001) + ".";
                        }
                    }
                    else
                    {
                        after = "";
                    }
                    string trimmed;
                    if (message == null)
                    {
                        trimmed = "";
                    }
                    else
                    {
                        // Trailing periods are trimmed so the format's own period is not doubled;
                        // a null message becomes empty.
                        trimmed = message.TrimEnd('.');
                    }
                    // For keyword 'type', path '/count' and message 'Expected integer.', this
                    // appends: Constraint 'type' failed (path: /count): Expected integer.
                    lineBuffer.Append(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, string, string, string>>("Constraint '%P()' failed%P(): %P().%P()", new object[]{keyword, here, trimmed, after}, null)));
                    matchValue = pattern_input;
                    pattern_input = matchValue.TailOrNull;
                    continue;
                }
                break;
            }
            // The leftover count is reported: 9 failures print six entries and end with '; (+3
            // more violations)'.
            if (failures.Length > shown)
                lineBuffer.Append(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("; (+%P() more violations)", new object[]{failures.Length - shown}, null)));
            return lineBuffer.ToString();
        }

        /// <summary>
        /// Returns the property name when the schema's properties object declares exactly one
        /// property. At most two names are taken, which is enough to tell one from several. Zero,
        /// two or more properties, a missing or non-object properties value, or a non-object schema
        /// all give None.
        /// </summary>
        internal static FSharpOption<string> wrapperNameOf(JsonElement inputSchema)
        {
            if (inputSchema.ValueKind != JsonValueKind.Object)
                return null;
            if (inputSchema.TryGetProperty("properties", out JsonElement properties) && properties.ValueKind == JsonValueKind.Object)
            {
                FSharpList<string> names = SeqModule.ToList<string>(SeqModule.Truncate<string>(2, SeqModule.Map<JsonProperty, string>(McpSchemaValidation.PropertyNameSelector.Instance, properties.EnumerateObject())));
                // The list is not empty here. The next check requires the second node to be the
                // end of the list, which means exactly one name.
                if (names.TailOrNull != null)
                {
                    FSharpList<string> pattern_input = names;
                    if (pattern_input.TailOrNull.TailOrNull == null)
                    {
                        string name = pattern_input.HeadOrDefault;
                        return FSharpOption<string>.Some(name);
                    }
                }
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns None when the call may proceed, and Some invalid-request result when the
        /// arguments fail the compiled input schema. A request without params also gives None. On
        /// failure, the message comes from the first of these that applies: the doubled-wrapper
        /// detail, the missing-wrapper detail, the formatted failure list, or a generic sentence
        /// when that list is empty.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        internal static FSharpOption<CallToolResult> validateInput(McpServerTool tool, JsonSchema schema, RequestContext<CallToolRequestParams> ctx)
        {
            CallToolRequestParams pattern_input = ctx.Params;
            if (pattern_input == null)
            {
                return null;
            }
            JsonElement args = McpSchemaValidation.buildArgsElement(pattern_input);
            // The validity check runs first, so a valid call goes through no detailed evaluation
            // and no message building.
            if (McpSchemaValidation.isValid(schema, args))
            {
                return null;
            }
            // Messages are built against the tool's declared input schema JSON, which is also what
            // tryAllowedValues walks, not against the compiled JsonSchema.
            JsonElement inputSchema = tool.ProtocolTool.InputSchema;
            string str;
            // The doubled-wrapper check is tried before the missing-wrapper check. Either one,
            // when present, replaces the whole per-constraint list.
            FSharpOption<string> matchValue = McpSchemaValidation.doubledWrapperDetail(inputSchema, args);
            FSharpOption<string> arg00;
            if (matchValue != null)
            {
                arg00 = matchValue;
            }
            else
            {
                arg00 = McpSchemaValidation.missingWrapperDetail(inputSchema, args);
            }
            FSharpOption<string> matchValue2 = arg00;
            string msg;
            if (matchValue2 != null)
            {
                msg = matchValue2.Value;
            }
            else
            {
                // Re-evaluates with evalOptions to gather failures per keyword; this second pass
                // runs only on the failing path.
                FSharpList<Tuple<string, string, string>> failures = McpSchemaValidation.collectFailures(schema.Evaluate(args, McpSchemaValidation.evalOptions));
                if (failures.TailOrNull == null)
                    msg = "The request body did not match the tool's input schema.";
                else
                    msg = McpSchemaValidation.formatFailures(inputSchema, failures);
            }
            str = msg;
            return FSharpOption<CallToolResult>.Some(McpSchemaValidation.buildInvalidRequest(McpSchemaValidation.toolNameOf(ctx), str));
        }

        /// <summary>
        /// Checks a successful tool result's structured content against the compiled output schema.
        /// Null results, results flagged IsError, results without structured content, non-object
        /// content and valid content are all returned unchanged. A violating result becomes an
        /// UnknownError failure envelope naming the tool when config.outputThrows is set. Otherwise
        /// a warning is logged through the request's logger and the original result is still
        /// returned.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
        internal static CallToolResult validateOutput(McpSchemaValidationConfig config, McpServerTool tool, JsonSchema schema, RequestContext<CallToolRequestParams> ctx, CallToolResult result)
        {
            if (result == null)
                return result;
            bool? matchValue = result.IsError;
            // A null IsError counts as not an error.
            if (matchValue.GetValueOrDefault(false))
                return result;
            JsonElement? matchValue2 = result.StructuredContent;
            if (matchValue2 == null)
                return result;
            JsonElement json;
            {
                JsonElement? structuredContent = result.StructuredContent;
                json = structuredContent.Value;
            }
            // Only object-shaped structured content is checked; arrays and scalars pass through.
            if (json.ValueKind != JsonValueKind.Object)
                return result;
            if (McpSchemaValidation.isValid(schema, json))
                return result;
            FSharpList<Tuple<string, string, string>> failures = McpSchemaValidation.collectFailures(schema.Evaluate(json, McpSchemaValidation.evalOptions));
            string details;
            if (failures.TailOrNull == null)
                details = "Server response did not match the tool's outputSchema.";
            else
            {
                // Failures are formatted against the tool's declared output schema JSON, so any
                // enum hints come from that schema.
                JsonElement? outputSchema = tool.ProtocolTool.OutputSchema;
                details = McpSchemaValidation.formatFailures(outputSchema.Value, failures);
            }
            string msg = details;
            // outputThrows turns a schema violation into an error response instead of a log entry.
            if (config.outputThrows)
                return McpFailureEnvelope.build(Data.McpError.UnknownError, "Server bug: tool '" + McpSchemaValidation.toolNameOf(ctx) + "' produced a response that violated its outputSchema. " + msg);
            // The tool name and the formatted details are logged as structured properties of the
            // warning.
            Serilog.ILogger arg = McpExceptionFilter.loggerOf(ctx);
            arg.Warning("MCP tool {Tool} produced a response that violated its outputSchema. {Details}", McpSchemaValidation.toolNameOf(ctx), msg);
            return result;
        }

        /// <summary>
        /// Wraps CallToolFilterFactory.Invoke as a request filter. Given the next handler, it
        /// returns a handler that routes each call to ValidateAndInvoke with config and that next
        /// handler.
        /// </summary>
        internal static McpRequestFilter<CallToolRequestParams, CallToolResult> buildCallToolFilter(McpSchemaValidationConfig config)
        {
            return new McpRequestFilter<CallToolRequestParams, CallToolResult>(new McpSchemaValidation.CallToolFilterFactory(config).Invoke);
        }

        /// <summary>
        /// Server setup entry point. When neither input nor output validation is enabled, the
        /// builder is returned untouched and no filter is added. Otherwise CallToolFilterRegistrar
        /// adds the call-tool filter through WithRequestFilters.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static IMcpServerBuilder apply(McpSchemaValidationConfig config, IMcpServerBuilder b)
        {
            if (config.inputEnabled || config.outputEnabled)
                return McpServerBuilderExtensions.WithRequestFilters(b, new McpSchemaValidation.CallToolFilterRegistrar(config).Invoke);
            return b;
        }

        /// <summary>
        /// True only for a non-empty string made entirely of digit characters. An empty segment
        /// gives false, so it is looked up as a property name instead. char.IsDigit also accepts
        /// non-ASCII decimal digits.
        /// </summary>
        internal static bool IsAllDigits(string s)
        {
            if (s.Length > 0)
                return StringModule.ForAll(McpSchemaValidation.DigitCharPredicate.Instance, s);
            return false;
        }

        /// <summary>
        /// Tries seg against each subschema in the array under key (oneOf or anyOf) and returns the
        /// first branch that resolves it. A missing or non-array key gives None. Resolution goes
        /// back through TryResolveSegment, so nested combinators are searched too.
        /// </summary>
        internal static FSharpOption<JsonElement> TryFindInArrayBranch(JsonElement el, string seg, string key)
        {
            JsonElement arr = default;
            if (el.TryGetProperty(key, out arr) && arr.ValueKind == JsonValueKind.Array)
            {
                JsonElement arg00 = arr;
                JsonElement.ArrayEnumerator item = arg00.EnumerateArray();
                return SeqModule.TryPick<JsonElement, JsonElement>(new McpSchemaValidation.PropertySegmentResolver(seg), item);
            }
            else
                return null;
        }

        /// <summary>
        /// Resolves one instance-path segment to the subschema that describes it; a non-object
        /// element gives None. Numeric segments such as '0' are array indices and map to items
        /// whatever the index is. Other segments are looked up under properties. If neither lookup
        /// hits, oneOf branches are tried before anyOf. For example, with
        /// {anyOf:[{properties:{x:{}}}]} the segment 'x' misses on the outer object and is found in
        /// the first anyOf branch.
        /// </summary>
        internal static FSharpOption<JsonElement> TryResolveSegment(JsonElement el, string seg)
        {
            if (el.ValueKind != JsonValueKind.Object)
                return null;
            FSharpOption<JsonElement> matchValue;
            // Whatever sits under items is returned as is; if it is not an object, resolving the
            // next segment from it gives None.
            if (McpSchemaValidation.IsAllDigits(seg))
            {
                JsonElement items = default;
                if (el.TryGetProperty("items", out items))
                {
                    matchValue = FSharpOption<JsonElement>.Some(items);
                }
                else
                {
                    matchValue = null;
                }
            }
            else
            {
                JsonElement props = default;
                if (el.TryGetProperty("properties", out props) && props.ValueKind == JsonValueKind.Object)
                {
                    JsonElement p = props;
                    JsonElement v = default;
                    if (p.TryGetProperty(seg, out v))
                    {
                        matchValue = FSharpOption<JsonElement>.Some(v);
                    }
                    else
                    {
                        matchValue = null;
                    }
                }
                else
                {
                    matchValue = null;
                }
            }
            FSharpOption<JsonElement> result = matchValue;
            if (result != null)
            {
                return result;
            }
            // The branch search runs only when the direct lookup found nothing.
            FSharpOption<JsonElement> result2 = McpSchemaValidation.TryFindInArrayBranch(el, seg, "oneOf");
            if (result2 == null)
                return McpSchemaValidation.TryFindInArrayBranch(el, seg, "anyOf");
            return result2;
        }

        /// <summary>
        /// Walks the segment list from el, calling TryResolveSegment once per segment. An empty
        /// list returns el itself. The first segment that cannot be resolved ends the walk with
        /// None, so a partial match never yields a subschema.
        /// </summary>
        internal static FSharpOption<JsonElement> TryResolvePath(JsonElement el, FSharpList<string> segs)
        {
            while (true)
            {
                if (segs.TailOrNull != null)
                {
                    FSharpList<string> z = segs;
                    string seg = z.HeadOrDefault;
                    FSharpList<string> rest = z.TailOrNull;
                    FSharpOption<JsonElement> matchValue = McpSchemaValidation.TryResolveSegment(el, seg);
                    if (matchValue != null)
                    {
                        FSharpOption<JsonElement> b = matchValue;
                        JsonElement next = b.Value;
                        segs = rest;
                        el = next;
                        continue;
                    }
                    else
                        break;
                }
                else
                    return FSharpOption<JsonElement>.Some(el);
            }
            return null;
        }

        /// <summary>
        /// Applies extractEnum to each subschema in the array under key and returns the first list
        /// that is not None. A missing or non-array key gives None.
        /// </summary>
        internal static FSharpOption<FSharpList<string>> TryExtractEnumFromArray(FSharpFunc<JsonElement, FSharpOption<FSharpList<string>>> extractEnum, JsonElement el, string key)
        {
            JsonElement arr = default;
            if (el.TryGetProperty(key, out arr) && arr.ValueKind == JsonValueKind.Array)
            {
                JsonElement arg00 = arr;
                JsonElement.ArrayEnumerator item = arg00.EnumerateArray();
                return SeqModule.TryPick<JsonElement, FSharpList<string>>(extractEnum, item);
            }
            else
                return null;
        }

        /// <summary>
        /// Collects the string members of the first enum reachable from el. A direct enum array
        /// decides the answer: its string values are returned, or None if it holds no strings, and
        /// nothing further is searched. Otherwise oneOf and then anyOf branches are searched
        /// recursively. If neither yields values, the search moves on into items, so an array of
        /// enum strings reports the enum of its elements.
        /// </summary>
        internal static FSharpOption<FSharpList<string>> FindEnumValues(JsonElement el)
        {
            FSharpFunc<JsonElement, FSharpOption<FSharpList<string>>> extractEnum = McpSchemaValidation.EnumValuesExtractor.Instance;
            while (true)
            {
                if (el.ValueKind != JsonValueKind.Object)
                    break;
                JsonElement arr = default;
                if (el.TryGetProperty("enum", out arr) && arr.ValueKind == JsonValueKind.Array)
                {
                    JsonElement arg00 = arr;
                    JsonElement.ArrayEnumerator item = arg00.EnumerateArray();
                    // Members that are not strings, such as numbers or null, are dropped by
                    // StringValueExtractor.
                    FSharpList<string> values = SeqModule.ToList<string>(SeqModule.Choose<JsonElement, string>(McpSchemaValidation.StringValueExtractor.Instance, item));
                    if (values.TailOrNull == null)
                        return null;
                    else
                        return FSharpOption<FSharpList<string>>.Some(values);
                }
                FSharpOption<FSharpList<string>> choice1Of2 = McpSchemaValidation.TryExtractEnumFromArray(extractEnum, el, "oneOf");
                FSharpOption<FSharpList<string>> r;
                if (choice1Of2 == null)
                {
                    r = McpSchemaValidation.TryExtractEnumFromArray(extractEnum, el, "anyOf");
                }
                else
                {
                    r = choice1Of2;
                }
                FSharpOption<FSharpList<string>> c = r;
                if (c != null)
                    return c;
                JsonElement next = default;
                // Without items the walk ends with None; with items the loop repeats on the
                // element schema.
                if (!el.TryGetProperty("items", out next))
                    break;
                el = next;
            }
            return null;
        }

        /// <summary>
        /// Linear membership test of wrapper in xs1, using ordinal string equality; the e argument
        /// is unused. BuildWrappedTwiceMessage uses it to see whether the wrapper name is itself
        /// one of the declared inner properties.
        /// </summary>
        internal static bool ListContainsItem<T>(string wrapper, T e, FSharpList<string> xs1)
        {
            while (true)
            {
                if (xs1.TailOrNull != null)
                {
                    FSharpList<string> z = xs1;
                    FSharpList<string> xs1b = z.TailOrNull;
                    string y = z.HeadOrDefault;
                    if (string.Equals(wrapper, y))
                        return true;
                    xs1 = xs1b;
                    continue;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Builds the doubled-wrapper explanation. matchValue must be Some wrapper name, since its
        /// Value is read directly. A message is produced only when args holds the wrapper as an
        /// object that itself contains the wrapper key, and the wrapper name is not among the
        /// declared inner names, where such nesting would be legitimate. For wrapper 'input' and
        /// args {"input":{"input":{...}}}, the message names 'input' twice, asks for exactly one
        /// wrapper, and lists the declared names quoted when there are any.
        /// </summary>
        internal static FSharpOption<string> BuildWrappedTwiceMessage(JsonElement inputSchema, JsonElement args, FSharpOption<string> matchValue, Unit unitVar)
        {
            FSharpOption<string> wrapperOpt = matchValue;
            string wrapper = wrapperOpt.Value;
            FSharpList<string> declared = McpSchemaValidation.wrappedPropertyNames(inputSchema, wrapper);
            JsonElement outer = default;
            JsonElement inner = default;
            bool doubled;
            // inner is only probed for presence; its value is never used.
            if (args.TryGetProperty(wrapper, out outer) && outer.ValueKind == JsonValueKind.Object)
            {
                JsonElement o = outer;
                doubled = o.TryGetProperty(wrapper, out inner);
            }
            else
            {
                doubled = false;
            }
            if (!doubled || McpSchemaValidation.ListContainsItem<string>(wrapper, wrapper, declared))
                return null;
            string hint;
            if (declared.TailOrNull == null)
                hint = "";
            else
            {
                FSharpList<string> items = ListModule.Map<string, string>(McpSchemaValidation.QuoteParameterName.Instance, declared);
                hint = " This tool's parameters are: " + StringModule.Concat(", ", items) + ".";
            }
            return FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, string>>("The parameters are wrapped twice: '%P()' contains another '%P()' object, ", new object[]{wrapper, wrapper}, null)) + "so nothing inside it matches a declared property and every value would fall back to its default. " + "Send exactly one wrapper, as {\"" + wrapper + "\":{...}}." + hint);
        }

        /// <summary>
        /// The same linear equality search as ListContainsItem: reports whether wrapper occurs in
        /// xs1, and e is ignored.
        /// </summary>
        internal static bool ListHasWrapper<T>(string wrapper, T e, FSharpList<string> xs1)
        {
            while (true)
            {
                if (xs1.TailOrNull != null)
                {
                    FSharpList<string> z = xs1;
                    FSharpList<string> xs1b = z.TailOrNull;
                    string y = z.HeadOrDefault;
                    if (string.Equals(wrapper, y))
                        return true;
                    xs1 = xs1b;
                    continue;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Linear search for k in xs1; DeclaredPropertyPredicate is built on it.
        /// </summary>
        internal static bool ListContainsName<T>(string k, T e, FSharpList<string> xs1)
        {
            while (true)
            {
                if (xs1.TailOrNull != null)
                {
                    FSharpList<string> z = xs1;
                    FSharpList<string> xs1b = z.TailOrNull;
                    string y = z.HeadOrDefault;
                    if (string.Equals(k, y))
                        return true;
                    xs1 = xs1b;
                    continue;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Immutable pair of compiled input and output schemas for one tool. Each is None when its
        /// schema was absent, was not an object or failed to compile. Equality and hashing are
        /// structural over both fields, using the supplied comparer or the default one.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class CachedSchemas :
            IEquatable<CachedSchemas>,
            System.Collections.IStructuralEquatable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<JsonSchema> inputSchema;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<JsonSchema> outputSchema;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal FSharpOption<JsonSchema> Input
            {
                [DebuggerNonUserCode]
                get
                {
                    return inputSchema;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal FSharpOption<JsonSchema> Output
            {
                [DebuggerNonUserCode]
                get
                {
                    return outputSchema;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CachedSchemas))]
            internal CachedSchemas(FSharpOption<JsonSchema> input, FSharpOption<JsonSchema> output)
            {
                inputSchema = input;
                outputSchema = output;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CachedSchemas, string>>(new PrintfFormat<FSharpFunc<CachedSchemas, string>, Unit, string, string, CachedSchemas>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Mixes the output hash first and then the input hash with shift-and-add steps, so the
            /// result depends on which field holds which schema.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<JsonSchema>>(comp, outputSchema) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<JsonSchema>>(comp, inputSchema) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            public override sealed int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal only when both fields match; a null receiver equals only null.
            /// </summary>
            internal bool Equals(CachedSchemas obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<JsonSchema>>(comp, inputSchema, obj.inputSchema))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<JsonSchema>>(comp, outputSchema, obj.outputSchema);
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (obj is CachedSchemas a)
                {
                    return Equals(a, comp);
                }
                else
                    return false;
            }

            public bool Equals(CachedSchemas obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<JsonSchema>>(inputSchema, obj.inputSchema))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<JsonSchema>>(outputSchema, obj.outputSchema);
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            public override sealed bool Equals(object obj)
            {
                if (obj is CachedSchemas a)
                {
                    return Equals(a);
                }
                else
                    return false;
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class CachedSchemasFactory
        {
            /// <summary>
            /// Builds a cache entry from the tool's protocol definition. The input schema is always
            /// passed to tryCompile. The output schema is compiled only when the tool declares one;
            /// otherwise it is None.
            /// </summary>
            internal static CachedSchemas Invoke(McpServerTool t)
            {
                Tool p = t.ProtocolTool;
                FSharpOption<JsonSchema> input = McpSchemaValidation.tryCompile(p.InputSchema);
                FSharpOption<JsonSchema> output;
                if (p.OutputSchema != null)
                {
                    JsonElement? matchValue = p.OutputSchema;
                    output = McpSchemaValidation.tryCompile(matchValue.Value);
                }
                else
                {
                    output = null;
                }
                return new CachedSchemas(input, output);
            }
        }

        /// <summary>
        /// Captures validPaths so that underSatisfiedBranch can be applied to evaluation paths one
        /// at a time.
        /// </summary>
        [Serializable]
        internal class UnderSatisfiedBranchPredicate : FSharpFunc<string, bool>
        {
            public HashSet<string> validPaths;

            [DebuggerNonUserCode]
            internal UnderSatisfiedBranchPredicate(HashSet<string> validPaths)
            {
                this.validPaths = validPaths;
            }

            public override bool Invoke(string evaluationPath)
            {
                return McpSchemaValidation.underSatisfiedBranch(validPaths, evaluationPath);
            }
        }

        /// <summary>
        /// Applies a path predicate to the second element of a (failure, evaluation path) pair and
        /// ignores the failure itself.
        /// </summary>
        [Serializable]
        internal class PathPredicateAdapter : FSharpFunc<Tuple<Tuple<string, string, string>, string>, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, bool> func2;

            [DebuggerNonUserCode]
            internal PathPredicateAdapter(FSharpFunc<string, bool> func2)
            {
                this.func2 = func2;
            }

            public override bool Invoke(Tuple<Tuple<string, string, string>, string> x)
            {
                return func2.Invoke(x.Item2);
            }
        }

        /// <summary>
        /// Inverts the wrapped predicate over (failure, path) pairs, so pairs it accepts are
        /// rejected and the reverse.
        /// </summary>
        [Serializable]
        internal class NegatedFailurePredicate : FSharpFunc<Tuple<Tuple<string, string, string>, string>, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Tuple<Tuple<string, string, string>, string>, bool> func1;

            [DebuggerNonUserCode]
            internal NegatedFailurePredicate(FSharpFunc<Tuple<Tuple<string, string, string>, string>, bool> func1)
            {
                this.func1 = func1;
            }

            public override bool Invoke(Tuple<Tuple<string, string, string>, string> x)
            {
                bool keep = func1.Invoke(x);
                return !keep;
            }
        }

        /// <summary>
        /// Projects a (failure, path) pair back to its failure triple and drops the path.
        /// </summary>
        [Serializable]
        internal class FailureSelector : FSharpFunc<Tuple<Tuple<string, string, string>, string>, Tuple<string, string, string>>
        {
            internal static readonly FailureSelector Instance;

            [DebuggerNonUserCode]
            internal FailureSelector() { }

            public override Tuple<string, string, string> Invoke(Tuple<Tuple<string, string, string>, string> tupledArg)
            {
                return tupledArg.Item1;
            }

            static FailureSelector()
            {
                Instance = new FailureSelector();
            }
        }

        /// <summary>
        /// Adapts isReportable to failure triples ordered as (path, keyword, message), so only the
        /// middle item affects the result.
        /// </summary>
        [Serializable]
        internal class ReportableFailurePredicate : FSharpFunc<Tuple<string, string, string>, bool>
        {
            internal static readonly ReportableFailurePredicate Instance;

            [DebuggerNonUserCode]
            internal ReportableFailurePredicate() { }

            public override bool Invoke(Tuple<string, string, string> tupledArg)
            {
                string item = tupledArg.Item1;
                string item2 = tupledArg.Item2;
                string item3 = tupledArg.Item3;
                return McpSchemaValidation.isReportable(item, item2, item3);
            }

            static ReportableFailurePredicate()
            {
                Instance = new ReportableFailurePredicate();
            }
        }

        /// <summary>
        /// Drops the empty pieces that leading or doubled slashes leave when an instance location
        /// is split.
        /// </summary>
        [Serializable]
        internal class NonEmptyStringPredicate : FSharpFunc<string, bool>
        {
            internal static readonly NonEmptyStringPredicate Instance;

            [DebuggerNonUserCode]
            internal NonEmptyStringPredicate() { }

            public override bool Invoke(string s)
            {
                return s.Length > 0;
            }

            static NonEmptyStringPredicate()
            {
                Instance = new NonEmptyStringPredicate();
            }
        }

        /// <summary>
        /// Per-character test behind IsAllDigits.
        /// </summary>
        [Serializable]
        internal class DigitCharPredicate : FSharpFunc<char, bool>
        {
            internal static readonly DigitCharPredicate Instance;

            [DebuggerNonUserCode]
            internal DigitCharPredicate() { }

            public override bool Invoke(char c)
            {
                return char.IsDigit(c);
            }

            static DigitCharPredicate()
            {
                Instance = new DigitCharPredicate();
            }
        }

        /// <summary>
        /// Captures a segment so TryFindInArrayBranch can try it against each branch subschema.
        /// </summary>
        [Serializable]
        internal class PropertySegmentResolver : FSharpFunc<JsonElement, FSharpOption<JsonElement>>
        {
            public string segment;

            [DebuggerNonUserCode]
            internal PropertySegmentResolver(string segment)
            {
                this.segment = segment;
            }

            public override FSharpOption<JsonElement> Invoke(JsonElement b)
            {
                return McpSchemaValidation.TryResolveSegment(b, segment);
            }
        }

        /// <summary>
        /// Lets FindEnumValues recurse into oneOf and anyOf branches through
        /// TryExtractEnumFromArray.
        /// </summary>
        [Serializable]
        internal class EnumValuesExtractor : FSharpFunc<JsonElement, FSharpOption<FSharpList<string>>>
        {
            internal static readonly EnumValuesExtractor Instance;

            [DebuggerNonUserCode]
            internal EnumValuesExtractor() { }

            public override FSharpOption<FSharpList<string>> Invoke(JsonElement el)
            {
                return McpSchemaValidation.FindEnumValues(el);
            }

            static EnumValuesExtractor()
            {
                Instance = new EnumValuesExtractor();
            }
        }

        /// <summary>
        /// Keeps only enum members of JSON string kind and yields their unescaped text; every other
        /// kind gives None.
        /// </summary>
        [Serializable]
        internal class StringValueExtractor : FSharpFunc<JsonElement, FSharpOption<string>>
        {
            internal static readonly StringValueExtractor Instance;

            [DebuggerNonUserCode]
            internal StringValueExtractor() { }

            public override FSharpOption<string> Invoke(JsonElement v)
            {
                if (v.ValueKind == JsonValueKind.String)
                {
                    return FSharpOption<string>.Some(v.GetString());
                }
                else
                    return null;
            }

            static StringValueExtractor()
            {
                Instance = new StringValueExtractor();
            }
        }

        /// <summary>
        /// Wraps an allowed enum value in single quotes for the allowed-values suffix.
        /// </summary>
        [Serializable]
        internal class QuoteValue : FSharpFunc<string, string>
        {
            internal static readonly QuoteValue Instance;

            [DebuggerNonUserCode]
            internal QuoteValue() { }

            public override string Invoke(string v)
            {
                return "'" + v + "'";
            }

            static QuoteValue()
            {
                Instance = new QuoteValue();
            }
        }

        /// <summary>
        /// Selects each property's name so that wrapperNameOf can count the schema's properties.
        /// </summary>
        [Serializable]
        internal class PropertyNameSelector : FSharpFunc<JsonProperty, string>
        {
            internal static readonly PropertyNameSelector Instance;

            [DebuggerNonUserCode]
            internal PropertyNameSelector() { }

            public override string Invoke(JsonProperty _arg1)
            {
                return _arg1.Name;
            }

            static PropertyNameSelector()
            {
                Instance = new PropertyNameSelector();
            }
        }

        /// <summary>
        /// Quotes declared parameter names for the hint in the doubled-wrapper message.
        /// </summary>
        [Serializable]
        internal class QuoteParameterName : FSharpFunc<string, string>
        {
            internal static readonly QuoteParameterName Instance;

            [DebuggerNonUserCode]
            internal QuoteParameterName() { }

            public override string Invoke(string n)
            {
                return "'" + n + "'";
            }

            static QuoteParameterName()
            {
                Instance = new QuoteParameterName();
            }
        }

        /// <summary>
        /// True when key k is one of the declared property names captured at construction.
        /// </summary>
        [Serializable]
        internal class DeclaredPropertyPredicate : FSharpFunc<string, bool>
        {
            public FSharpList<string> declared;

            [DebuggerNonUserCode]
            internal DeclaredPropertyPredicate(FSharpList<string> declared)
            {
                this.declared = declared;
            }

            public override bool Invoke(string k)
            {
                return McpSchemaValidation.ListContainsName<string>(k, k, declared);
            }
        }

        /// <summary>
        /// Wraps a key name in single quotes for use in a message.
        /// </summary>
        [Serializable]
        internal class QuoteKeyName : FSharpFunc<string, string>
        {
            internal static readonly QuoteKeyName Instance;

            [DebuggerNonUserCode]
            internal QuoteKeyName() { }

            public override string Invoke(string k)
            {
                return "'" + k + "'";
            }

            static QuoteKeyName()
            {
                Instance = new QuoteKeyName();
            }
        }

        /// <summary>
        /// Wraps a name in single quotes for use in a message.
        /// </summary>
        [Serializable]
        internal class QuoteNameValue : FSharpFunc<string, string>
        {
            internal static readonly QuoteNameValue Instance;

            [DebuggerNonUserCode]
            internal QuoteNameValue() { }

            public override string Invoke(string n)
            {
                return "'" + n + "'";
            }

            static QuoteNameValue()
            {
                Instance = new QuoteNameValue();
            }
        }

        /// <summary>
        /// Holds config and the next handler for one filter chain. Each call passes both, plus the
        /// request context and the cancellation token, to ValidateAndInvoke and wraps the returned
        /// task in a ValueTask.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class CallToolValidationHandler
        {
            public McpSchemaValidationConfig config;

            public McpRequestHandler<CallToolRequestParams, CallToolResult> next;

            public CallToolValidationHandler(McpSchemaValidationConfig config, McpRequestHandler<CallToolRequestParams, CallToolResult> next)
            {
                this.config = config;
                this.next = next;
            }

            internal ValueTask<CallToolResult> Invoke(RequestContext<CallToolRequestParams> ctx, CancellationToken ct)
            {
                return new ValueTask<CallToolResult>(McpSchemaValidation.ValidateAndInvoke(config, next, ctx, ct, null));
            }
        }

        /// <summary>
        /// Filter function: given the next handler, it returns a validating handler that sits in
        /// front of it.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class CallToolFilterFactory
        {
            public McpSchemaValidationConfig config;

            public CallToolFilterFactory(McpSchemaValidationConfig config)
            {
                this.config = config;
            }

            internal McpRequestHandler<CallToolRequestParams, CallToolResult> Invoke(McpRequestHandler<CallToolRequestParams, CallToolResult> next)
            {
                return new McpRequestHandler<CallToolRequestParams, CallToolResult>(new McpSchemaValidation.CallToolValidationHandler(config, next).Invoke);
            }
        }

        /// <summary>
        /// Registration callback passed to WithRequestFilters; it adds the call-tool filter built
        /// from config.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class CallToolFilterRegistrar
        {
            public McpSchemaValidationConfig config;

            public CallToolFilterRegistrar(McpSchemaValidationConfig config)
            {
                this.config = config;
            }

            internal void Invoke(IMcpRequestFilterBuilder f)
            {
                McpRequestFilterBuilderExtensions.AddCallToolFilter(f, McpSchemaValidation.buildCallToolFilter(config));
            }
        }
    }
}
