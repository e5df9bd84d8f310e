/*
 * Times and counts MCP tool calls and resource reads, using a four-case Outcome value, helpers
 * that turn an outcome into metric and activity tags, and small classes that wrap the server's
 * next handler. apply registers a call-tool filter and a read-resource filter on the builder.
 * Given the next handler, each filter returns an invoker that holds the session and that handler.
 * On each request the invoker passes session, handler, request context and token to
 * runCallToolFilter or runReadResourceFilter. The meter and instrument properties read
 * ReloadWorkspaceTasks.Instruments, so both filters record into the same counters and histograms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Metrics;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;

namespace Vallavan.Services.ModelContextProtocol;

/// Composable filter middleware that instruments MCP `tools/call` and
/// `resources/read` with `System.Diagnostics.Metrics` counters and histograms
/// and tags the per-call `System.Diagnostics.Activity` with the outcome.
/// Each call is recorded against a tag matching the tool name or the
/// resource template. Errors fall into three buckets:
/// *  tool error — the handler result has `IsError = true`, or its
///    `structuredContent` carries a failure envelope such as
///    `{ kind = "failure"; message }`.
/// *  cancelled — an `OperationCanceledException` while the request's
///    cancellation token has been cancelled.
/// *  exception — anything else thrown out of the handler. The exception type
///    name is captured as a tag so "exception" isn't a single opaque bucket.
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class McpTelemetryFilters
{
    /// <summary>
    /// Each instrument property is expression-bodied, so it re-reads
    /// ReloadWorkspaceTasks.Instruments on every access instead of keeping its own copy.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Meter mcpMeter => ReloadWorkspaceTasks.Instruments.McpMeter;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Counter<long> toolCalls => ReloadWorkspaceTasks.Instruments.ToolCallCounter;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Histogram<double> toolDuration => ReloadWorkspaceTasks.Instruments.ToolDurationHistogram;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Counter<long> resourceReads => ReloadWorkspaceTasks.Instruments.ResourceReadCounter;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Histogram<double> resourceDuration => ReloadWorkspaceTasks.Instruments.ResourceDurationHistogram;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Counter<long> serverEvents => ReloadWorkspaceTasks.Instruments.ServerEventCounter;

    /// <summary>
    /// ToolError gives ("error","tool_error") and Cancelled gives ("error","cancelled"). An
    /// Exception outcome gives "error" plus its stored type name, e.g.
    /// ("error","TimeoutException"). Success falls through to ("success",""), and that empty kind
    /// is what tagActivity checks before adding an error tag.
    /// </summary>
    internal static (string, string) outcomeAndKind(Outcome o) =>
        o.IsToolError ? ("error", "tool_error") :
        o.IsCancelled ? ("error", "cancelled") :
        o is Outcome.Exception ex ? ("error", ex.kind) :
        ("success", "");

    /// <summary>
    /// A cancellation exception counts as Cancelled only when the request token is itself
    /// cancelled. An OperationCanceledException thrown while ct is not cancelled becomes Exception
    /// with kind "OperationCanceledException". TaskCanceledException derives from
    /// OperationCanceledException, so it follows the same rule. Only the short type name is kept,
    /// so types with the same name in different namespaces share one kind.
    /// </summary>
    internal static Outcome classifyException(Exception ex, CancellationToken ct) =>
        ex is OperationCanceledException _ && ct.IsCancellationRequested
            ? Outcome.Cancelled
            : Outcome.NewException(ex.GetType().Name);

    /// <summary>
    /// Adds one with three tags: the caller's name-tag key with the tool name or template, outcome,
    /// and error_kind. error_kind is present even for success, as an empty string, so every point
    /// carries the same three keys.
    /// </summary>
    internal static void recordCounter(Counter<long> counter, string nameTag, string name, Outcome outcome)
    {
        var (outcome_, kind) = outcomeAndKind(outcome);

        var tagsSpan = new ReadOnlySpan<KeyValuePair<string, object?>>(new[]
        {
            new KeyValuePair<string, object?>(nameTag, name),
            new KeyValuePair<string, object?>("outcome", outcome_),
            new KeyValuePair<string, object?>("error_kind", kind),
        });

        counter.Add(1, tagsSpan);
    }

    /// <summary>
    /// Records elapsed milliseconds with only the name and outcome tags. error_kind is left out, so
    /// duration series split by success or error and not by each exception type name.
    /// </summary>
    internal static void recordHistogram(Histogram<double> hist, string nameTag, string name, Outcome outcome, double elapsedMs)
    {
        var (outcome_, _) = outcomeAndKind(outcome);

        var tagsSpan = new ReadOnlySpan<KeyValuePair<string, object?>>(new[]
        {
            new KeyValuePair<string, object?>(nameTag, name),
            new KeyValuePair<string, object?>("outcome", outcome_),
        });

        hist.Record(elapsedMs, tagsSpan);
    }

    /// Tag the activity itself with `mcp.outcome` and, for errors,
    /// `mcp.error_kind`.
    internal static void tagActivity(Activity? a, Outcome outcome)
    {
        // With no activity there is nothing to tag, so both tags are skipped.
        if (a is null) return;

        var (outcomeStr, kind) = outcomeAndKind(outcome);

        // Activity.SetTag returns the same activity, so reassigning a still refers to the one
        // being tagged.
        a = a.SetTag("mcp.outcome", outcomeStr);

        // Every error case has a non-empty kind, so error responses get mcp.error_kind while a
        // success carries only mcp.outcome.
        if (!string.Equals(kind, "", StringComparison.Ordinal))
            a = a.SetTag("mcp.error_kind", kind);
    }

    /// The SDK has already matched the URI template, so `MatchedPrimitive` is the
    /// authoritative `McpServerResource` and exposes the template string. Falls
    /// back to the resource URI for a resource that is not templated.
    internal static string resourceTemplateOf(RequestContext<ReadResourceRequestParams> ctx) =>
        ctx.MatchedPrimitive switch
        {
            McpServerResource r when r.IsTemplated =>
                r.ProtocolResourceTemplate is { } t ? t.UriTemplate : "(unknown)",

            McpServerResource r =>
                r.ProtocolResource is { } res ? res.Uri : "(unknown)",
            _ => "(unknown)"
        };

    /// Body-level failure check for the handler-returned result.
    /// Handlers in this service return successful `CallToolResult`s whose
    /// `structuredContent` carries the domain failure, e.g.
    /// `{ kind = "failure"; message }`.
    internal static bool isInBodyFailure(JsonElement sc)
    {
        // Whatever McpExceptionFilter.isFailureEnvelope accepts counts as a failure before the
        // local kind check runs.
        if (McpExceptionFilter.isFailureEnvelope(sc)) return true;

        // The ValueKind test must come first because JsonElement.TryGetProperty throws on a
        // non-object element. {"kind":"failure"} with no message still counts. {"kind":"Failure"}
        // does not, because the comparison is ordinal. {"kind":1} does not either, because a
        // non-string kind is skipped.
        if (sc.ValueKind == JsonValueKind.Object
            && sc.TryGetProperty("kind", out var kind)
            && kind.ValueKind == JsonValueKind.String)
        {
            return string.Equals(kind.GetString(), "failure");
        }

        // Arrays, primitives, undefined elements and objects without a string kind are all treated
        // as success.
        return false;
    }

    /// <summary>
    /// Returns a filter that maps the next call-tool handler to a wrapping handler, with the
    /// session held by CallToolFilterFactory.
    /// </summary>
    internal static McpRequestFilter<CallToolRequestParams, CallToolResult> callToolFilter(
        McpTelemetrySession session)
    {
        return new McpRequestFilter<CallToolRequestParams, CallToolResult>(new CallToolFilterFactory(session).Invoke);
    }

    /// <summary>
    /// Same shape as callToolFilter, but for resources/read, using ReadResourceFilterFactory.
    /// </summary>
    internal static McpRequestFilter<ReadResourceRequestParams, ReadResourceResult> readResourceFilter(
        McpTelemetrySession session)
    {
        return new McpRequestFilter<ReadResourceRequestParams, ReadResourceResult>(new ReadResourceFilterFactory(session).Invoke);
    }

    /// Wire both filters into the builder.
    public static IMcpServerBuilder apply(
        McpTelemetrySession session,
        IMcpServerBuilder b)
    {
        // Adds both filters in one WithRequestFilters call and returns the builder for chaining.
        // Each filter wraps only the handler for its own request type.
        return b.WithRequestFilters(f => f.AddCallToolFilter(callToolFilter(session)).AddReadResourceFilter(readResourceFilter(session)));
    }

    /// <summary>
    /// Tags 0 Success, 1 ToolError and 2 Cancelled use one shared instance each. Tag 3 is the
    /// Exception subclass, which holds a type-name kind. Equality, ordering and hashing compare the
    /// tag first, and compare kind only for tag 3. So two separately created Exception outcomes
    /// with the same kind are equal.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal class Outcome : IEquatable<Outcome>, System.Collections.IStructuralEquatable, IComparable<Outcome>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Orders by tag, giving Success &lt; ToolError &lt; Cancelled &lt; Exception, and orders
        /// Exception outcomes by ordinal kind. A null argument sorts below any outcome. For
        /// different tags the raw difference is returned, e.g. Cancelled (2) against Success (0)
        /// gives 2, not 1.
        /// </summary>
        public int CompareTo(Outcome? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var num = _tag;
                    var num2 = obj._tag;
                    if (num == num2)
                    {
                        if (Tag == 3)
                        {
                            var exception = (Exception)this;
                            var obj2 = (Exception)obj;

                            return string.CompareOrdinal(exception._kind, obj2._kind);
                        }

                        return 0;
                    }

                    return num - num2;
                }

                return 1;
            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// The argument is cast to Outcome, so passing any other non-null type throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object? obj) => CompareTo((Outcome?)obj);

        /// <summary>
        /// Gives the same ordering as the generic CompareTo. The comp argument is never consulted.
        /// </summary>
        public int CompareTo(object? obj, System.Collections.IComparer comp)
        {
            var obj2 = (Outcome?)obj;
            if (this != null)
            {
                if ((Outcome?)obj != null)
                {
                    var num = _tag;
                    var num2 = obj2!._tag;
                    if (num == num2)
                    {
                        if (Tag == 3)
                        {
                            var exception = (Exception)this;
                            var obj3 = (Exception)obj2;

                            return string.CompareOrdinal(exception._kind, obj3._kind);
                        }

                        return 0;
                    }

                    return num - num2;
                }

                return 1;
            }
            else
            {
                if ((Outcome?)obj != null)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// The three shared cases hash to their tag number. For Exception, tag 3 contributes
        /// (3&lt;&lt;6)+(3&gt;&gt;2) = 192+0 = 192, which is added to the kind's hash and a fixed
        /// seed. A null kind hashes as 0, and the sums wrap on overflow in the default unchecked
        /// context. comp is not used.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                var num = 0;
                if (Tag == 3)
                {
                    var exception = (Exception)this;
                    num = 3;
                    var num2 = -1640531527;
                    var kind = exception._kind;
                    int hash;
                    if (kind != null)
                    {
                        hash = kind.GetHashCode();
                    }
                    else
                    {
                        hash = 0;
                    }

                    var num3 = num2 + (hash + ((num << 6) + (num >> 2)));
                    return num3;
                }

                return _tag;
            }

            return 0;
        }

        /// <summary>
        /// Delegates to the comparer overload, so both hash paths return the same value.
        /// </summary>
        public sealed override int GetHashCode() =>
            GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(Outcome))]
        [DebuggerNonUserCode]
        internal Outcome(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Equal only when the tags match and, for Exception, the kinds are ordinally equal. comp
        /// is ignored.
        /// </summary>
        internal bool Equals(Outcome? obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var num = _tag;
                    var num2 = obj._tag;
                    if (num == num2)
                    {
                        if (Tag == 3)
                        {
                            var exception = (Exception)this;
                            var obj2 = (Exception)obj;
                            return string.Equals(exception._kind, obj2._kind);
                        }

                        return true;
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Any object that is not an Outcome, including null, is reported unequal.
        /// </summary>
        public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
        {
            if (obj is Outcome obj2)
            {
                return Equals(obj2, comp);
            }

            return false;
        }

        /// <summary>
        /// Follows the same rule as the comparer overload: same tag, and the same kind for
        /// Exception.
        /// </summary>
        public bool Equals(Outcome? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var num = _tag;
                    var num2 = obj._tag;
                    if (num == num2)
                    {
                        if (Tag == 3)
                        {
                            var exception = (Exception)this;
                            var obj2 = (Exception)obj;

                            return string.Equals(exception._kind, obj2._kind);
                        }

                        return true;
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Routes through the typed Equals, so Exception outcomes compare by kind and not by
        /// reference.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            if (obj is Outcome obj2)
            {
                return Equals(obj2);
            }

            return false;
        }

        /// <summary>
        /// Allocates a new Exception outcome on every call. Unlike the other cases it is not
        /// shared, so compare outcomes with Equals, not reference identity.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        internal static Outcome NewException(string _kind)
        {
            return new Outcome.Exception(_kind);
        }

        /// <summary>
        /// Success, ToolError and Cancelled each return the single static instance created below.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal static Outcome Success => _unique_Success;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal bool IsSuccess => Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal static Outcome ToolError => _unique_ToolError;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal bool IsToolError => Tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal static Outcome Cancelled => _unique_Cancelled;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal bool IsCancelled => Tag == 2;

        /// <summary>
        /// IsException has no matching static instance, since each Exception outcome holds its own
        /// kind.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal bool IsException => Tag == 3;

        /// <summary>
        /// Tag is the value every case test and every cast to Exception in this class relies on.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal int Tag => _tag;

        /// <summary>
        /// The debugger display and ToString both format the outcome with the FSharp.Core printf %A
        /// formatter.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Outcome, string>>(
                new PrintfFormat<FSharpFunc<Outcome, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Outcome, string>>(
                new PrintfFormat<FSharpFunc<Outcome, string>, Unit, string, string, Outcome>("%+A")).Invoke(this);

        /// <summary>
        /// Always built with tag 3. The equality, ordering and hashing branches depend on this when
        /// they cast a tag-3 outcome to Exception.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(OutcomeExceptionProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Exception : Outcome
        {
            /// <summary>
            /// Holds the exception type name supplied by classifyException, and is exposed through
            /// kind.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _kind;

            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(Outcome))]
            [DebuggerNonUserCode]
            internal Exception(string _kind) : base(3)
            {
                this._kind = _kind;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            internal string kind => _kind;
        }

        /// <summary>
        /// Debugger type proxy that shows an Exception outcome's kind in place of its raw fields.
        /// </summary>
        [SpecialName]
        internal class OutcomeExceptionProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal McpTelemetryFilters.Outcome.Exception _obj;

            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(Outcome))]
            [DebuggerNonUserCode]
            public OutcomeExceptionProxy(McpTelemetryFilters.Outcome.Exception obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public string kind => _obj._kind;
        }

        /// <summary>
        /// Selects the case: 0 Success, 1 ToolError, 2 Cancelled, 3 Exception.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The three shared instances below are created once, when the Outcome class is
        /// initialised.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Outcome _unique_Success = new Outcome(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Outcome _unique_ToolError = new Outcome(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Outcome _unique_Cancelled = new Outcome(2);
    }

    /// <summary>
    /// Holds the session and the downstream handler. Its Invoke is the handler the server runs for
    /// each tools/call request passing through this filter.
    /// </summary>
    [Serializable]
    [SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallToolInvoker
    {
        public McpTelemetrySession session;
        public McpRequestHandler<CallToolRequestParams, CallToolResult> next;

        public CallToolInvoker(McpTelemetrySession session, McpRequestHandler<CallToolRequestParams, CallToolResult> next)
        {
            this.session = session;
            this.next = next;
        }

        /// <summary>
        /// Forwards to runCallToolFilter with null as the last argument and wraps its result in a
        /// ValueTask.
        /// </summary>
        internal ValueTask<CallToolResult> Invoke(RequestContext<CallToolRequestParams> ctx, CancellationToken ct)
        {
            return new ValueTask<CallToolResult>(McpTelemetryFilters.runCallToolFilter(session, next, ctx, ct, null));
        }
    }

    /// <summary>
    /// Keeps the session so that every handler built by Invoke records against it.
    /// </summary>
    [Serializable]
    [SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallToolFilterFactory
    {
        public McpTelemetrySession session;

        public CallToolFilterFactory(McpTelemetrySession session)
        {
            this.session = session;
        }

        /// <summary>
        /// Receives the next handler in the pipeline. Each call builds a new invoker bound to that
        /// handler.
        /// </summary>
        internal McpRequestHandler<CallToolRequestParams, CallToolResult> Invoke(McpRequestHandler<CallToolRequestParams, CallToolResult> next)
        {
            return new McpRequestHandler<CallToolRequestParams, CallToolResult>(new CallToolInvoker(session, next).Invoke);
        }
    }

    /// <summary>
    /// Counterpart of CallToolInvoker for resources/read requests.
    /// </summary>
    [Serializable]
    [SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ReadResourceInvoker
    {
        public McpTelemetrySession session;
        public McpRequestHandler<ReadResourceRequestParams, ReadResourceResult> next;

        public ReadResourceInvoker(McpTelemetrySession session, McpRequestHandler<ReadResourceRequestParams, ReadResourceResult> next)
        {
            this.session = session;
            this.next = next;
        }

        /// <summary>
        /// Forwards to runReadResourceFilter with null as the last argument and wraps its result in
        /// a ValueTask.
        /// </summary>
        internal ValueTask<ReadResourceResult> Invoke(RequestContext<ReadResourceRequestParams> ctx, CancellationToken ct)
        {
            return new ValueTask<ReadResourceResult>(McpTelemetryFilters.runReadResourceFilter(session, next, ctx, ct, null));
        }
    }

    /// <summary>
    /// Keeps the session for every read-resource handler it builds.
    /// </summary>
    [Serializable]
    [SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ReadResourceFilterFactory
    {
        public McpTelemetrySession session;

        public ReadResourceFilterFactory(McpTelemetrySession session)
        {
            this.session = session;
        }

        /// <summary>
        /// Binds the given next handler to a new ReadResourceInvoker that shares this factory's
        /// session.
        /// </summary>
        internal McpRequestHandler<ReadResourceRequestParams, ReadResourceResult> Invoke(McpRequestHandler<ReadResourceRequestParams, ReadResourceResult> next)
        {
            return new McpRequestHandler<ReadResourceRequestParams, ReadResourceResult>(new ReadResourceInvoker(session, next).Invoke);
        }
    }
}
