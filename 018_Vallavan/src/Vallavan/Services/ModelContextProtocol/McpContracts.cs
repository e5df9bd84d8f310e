/*
 * Declares the contracts of the in-process MCP server and the data shapes its tools share. The
 * host interface starts and stops the server on a port, and exposes the workspace provider that
 * the tools read from. The feedback throttle and sender gate and deliver feedback submissions.
 * McpLicenseInfoSource wraps a function that is run on every read instead of holding one stored
 * value. The feedback enums carry lower-case JSON names. The McpData attributes mark request
 * fields whose generated schemas need extra rules. The remaining records and the colouring enum
 * are plain shared types.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol
{
    /// <summary>The MCP server hosted in-process on http://localhost:{port}.</summary>
    public interface IMcpHostService
    {
        bool IsRunning { get; }
        FSharpValueOption<int> Port { get; }
        IMcpWorkspaceProvider WorkspaceProvider { get; }
        /// <summary>
        /// Returns an F# Async, which is cold: nothing starts until the returned computation is run
        /// or awaited.
        /// </summary>
        FSharpAsync<Unit> StartAsync(int port);
        FSharpAsync<Unit> StopAsync();
    }

    /// <summary>Groups the tools in the server information and capability listings.</summary>
    public enum McpToolCategory
    {
        SymbolSearch = 0,
        /// <summary>
        /// Workspace is also the category discoverTools gives to any tool name that has no entry in
        /// McpToolConstants.Categories.
        /// </summary>
        Workspace = 1,
        SourceCode = 2,
        Diagnostics = 3,
        Feedback = 4
    }
}

namespace Vallavan.Services.ModelContextProtocol.Tools
{
    /// <summary>The loaded workspace the MCP tools answer from.</summary>
    public interface IMcpWorkspaceProvider
    {
        WorkspaceSnapshot Snapshot { get; }
        /// <summary>
        /// Option form of the snapshot, None when no snapshot is available, for callers that must
        /// not depend on Snapshot having one.
        /// </summary>
        FSharpOption<WorkspaceSnapshot> TrySnapshot { get; }
        DateTime SnapshotTimestamp { get; }
        bool IsReloading { get; }
        FSharpOption<WorkspaceLoadSettings> LoadSettings { get; }
        WorkspaceAvailability Availability { get; }
        FSharpOption<ReloadProgress> RunningReload { get; }
        FSharpOption<string> LastReloadError { get; }
        WorkspaceReload Reload();
    }

    /// <summary>
    /// CheckAndRecord both decides and records in one call, so a check that passes also counts
    /// toward later ones; a rejection is an Error carrying a message string.
    /// </summary>
    public interface IFeedbackThrottle
    {
        FSharpResult<Unit, string> CheckAndRecord(SubmitMcpFeedbackRequest request);
        void ResetForTesting();
    }

    public interface IFeedbackSender
    {
        FSharpAsync<Unit> SendAsync(Vallavan.Services.Feedback.Feedback feedback);
    }

    /// <summary>Builds the licence summary on each read, so a licence change shows without a restart.</summary>
    public sealed class McpLicenseInfoSource
    {
        /// <summary>
        /// Invoked with unit to produce a fresh McpLicenseInfo each time; the class keeps no
        /// earlier result.
        /// </summary>
        internal FSharpFunc<Unit, McpLicenseInfo> build;

        public McpLicenseInfoSource(FSharpFunc<Unit, McpLicenseInfo> build) => this.build = build;

        /// <summary>
        /// The lambda captures lp and calls McpRegistry.buildLicenseInfo on every invocation, so
        /// each read reflects the provider's state at that moment.
        /// </summary>
        public static McpLicenseInfoSource Of(McpLicenseProvider lp) =>
            new McpLicenseInfoSource(FuncConvert.FromFunc<Unit, McpLicenseInfo>(_ => McpRegistry.buildLicenseInfo(lp)));
    }

    /// <summary>
    /// JsonStringEnumMemberName sets the JSON name a member takes under System.Text.Json's string
    /// enum converter, e.g. Tool is written and read as "tool"; the numeric values are the
    /// underlying enum values.
    /// </summary>
    public enum McpFeedbackSubjectKind
    {
        [System.Text.Json.Serialization.JsonStringEnumMemberName("tool")] Tool = 0,
        [System.Text.Json.Serialization.JsonStringEnumMemberName("resource")] Resource = 1,
        [System.Text.Json.Serialization.JsonStringEnumMemberName("server")] Server = 2
    }

    public enum McpFeedbackOutcome
    {
        [System.Text.Json.Serialization.JsonStringEnumMemberName("success")] Success = 0,
        [System.Text.Json.Serialization.JsonStringEnumMemberName("partial")] Partial = 1,
        [System.Text.Json.Serialization.JsonStringEnumMemberName("failure")] Failure = 2
    }

    public enum McpFeedbackDescriptionClarity
    {
        [System.Text.Json.Serialization.JsonStringEnumMemberName("clear")] Clear = 0,
        [System.Text.Json.Serialization.JsonStringEnumMemberName("unclear")] Unclear = 1,
        [System.Text.Json.Serialization.JsonStringEnumMemberName("misleading")] Misleading = 2
    }

    /// <summary>
    /// Same naming rule as the other feedback enums: Cal maps to "cal", Al to "al", Other to
    /// "other".
    /// </summary>
    public enum McpFeedbackExtensionTarget
    {
        [System.Text.Json.Serialization.JsonStringEnumMemberName("cal")] Cal = 0,
        [System.Text.Json.Serialization.JsonStringEnumMemberName("al")] Al = 1,
        [System.Text.Json.Serialization.JsonStringEnumMemberName("other")] Other = 2
    }
}

namespace Vallavan.Services.ModelContextProtocol.Data
{
    public static partial class McpData
    {
        /// <summary>Symbol kinds a request field does not accept; they are dropped from its schema enumeration.</summary>
        [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
        public sealed class ExcludedEnumValuesAttribute : Attribute
        {
            /// <summary>
            /// The array is kept as passed, so Values returns the very instance the constructor
            /// received.
            /// </summary>
            internal McpSymbolKind[] values;
            public ExcludedEnumValuesAttribute(McpSymbolKind[] values) => this.values = values;
            public McpSymbolKind[] Values => values;
        }

        /// <summary>A list field that must hold at least count items; its schema gets minItems.</summary>
        [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
        public sealed class MinItemsAttribute : Attribute
        {
            /// <summary>
            /// The constructor accepts any int and stores it; Count is exposed as given.
            /// </summary>
            internal int count;
            public MinItemsAttribute(int count) => this.count = count;
            public int Count => count;
        }

        /// <summary>A string field that holds a Prism Path URI; its schema gets the URI pattern.</summary>
        [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
        public sealed class PrismPathUriAttribute : Attribute
        {
        }
    }

    /// <summary>
    /// Positional record: equality, hashing and deconstruction go by Limit, then Offset, with both
    /// types chosen per use.
    /// </summary>
    public sealed record PageWindow<TLimit, TOffset>(TLimit Limit, TOffset Offset);
}

namespace Vallavan.Services.WorkspaceQuery
{
    /// <summary>
    /// Positional record: ReturnedLines, StartFromLine and Text, compared by value in that order.
    /// </summary>
    public sealed record SliceResult<TCount, TStart, TText>(TCount ReturnedLines, TStart StartFromLine, TText Text);

    /// <summary>The colouring class of a span of C/AL code; each kind has its own style in the desktop theme.</summary>
    public enum CodeKind : byte
    {
        /// <summary>
        /// Backed by byte, and every member takes an implicit value counting up from 0 in
        /// declaration order. Inserting or reordering a member therefore shifts all later values,
        /// which matters wherever these values are stored or compared as numbers.
        /// </summary>
        Default, Plain, Whitespace, Comment, Keyword, Identifier, TypeName, Unresolved,
        AssignOperator, DotOperator, SymbolOperator, TextOperator, Semicolon, Colon, Comma, Bracket,
        NumericLiteral, DateTimeLiteral, BooleanLiteral, TextLiteral, OptionValue, ObjectReference,
        Field, Procedure, Parameter, ParameterTemporary, LocalVariable, LocalVariableTemporary,
        GlobalVariable, GlobalVariableTemporary, ReturnVariable, ReturnVariableTemporary, TemporaryRecord,
        SystemFunctionNamespace, SystemFunctionStaticMethod, SystemFunctionMemberMethod, RecordSystemFunction,
        RecordRead, RecordCreate, RecordUpdate, RecordDelete, RecordClear, Commit
    }
}
