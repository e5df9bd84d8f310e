/*
 * Holds the immutable result of one find-usages run (workspace, commit and pending-change details,
 * usages, timings, progress and log) and turns it into text. JSON output goes through a provider
 * built from the symbol index and the workspace's caching logging provider, which a report
 * generator uses to build one node from this report and then write it to a stream. The string
 * variant writes into a memory buffer and decodes it. The F# async wrappers defer all work until
 * the async is run.
 */
using String = System.String;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Workspace;
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace IxdaRio
{
    [Serializable]
    [NoComparison]
    [NoEquality]
    public sealed class FindUsagesReport
    {
        /// <summary>
        /// Keeps this type's public and non-public fields and properties from being trimmed, so
        /// reflection over them, such as the structured formatting in ToString, still finds them.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FindUsagesReport))]
        public FindUsagesReport(
            WorkspaceSourceRef workspace,
            string reportFileName,
            FSharpOption<CommitInfo> commit,
            bool is64Bit,
            FSharpOption<PendingChangesInfo> pendingChanges,
            ImmutableArray<SemanticAnalysis.Link> usages,
            int usageCount,
            DateTimeOffset startTimestamp,
            DateTimeOffset stopTimestamp,
            TimeSpan elapsed,
            ProgressIndex progress,
            ImmutableArray<string> log)
        {
            Workspace = workspace;
            ReportFileName = reportFileName;
            Commit = commit;
            Is64Bit = is64Bit;
            PendingChanges = pendingChanges;
            Usages = usages;
            UsageCount = usageCount;
            StartTimestamp = startTimestamp;
            StopTimestamp = stopTimestamp;
            Elapsed = elapsed;
            Progress = progress;
            Log = log;
        }

        public override string ToString()
        {
            // Uses F# "%+A" structured formatting, which prints the report's members recursively
            // rather than just the type name.
            return PrintFormatToString<FSharpFunc<FindUsagesReport, string>>(
                new PrintfFormat<FSharpFunc<FindUsagesReport, string>, Unit, string, string, FindUsagesReport>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Produces a compact sortable stamp; "zzz" gives an offset like "+05:30", and removing
        /// colons turns it into "+0530" after the seconds.
        /// </summary>
        public static string FormatDateTimeOffset(DateTimeOffset dateTimeOffset)
        {
            return dateTimeOffset.ToString("yyyyMMddHHmmsszzz").Replace(":", String.Empty);
        }

        public WorkspaceSourceRef Workspace { get; }
        public string ReportFileName { get; }
        public FSharpOption<CommitInfo> Commit { get; }
        public bool Is64Bit { get; }
        public FSharpOption<PendingChangesInfo> PendingChanges { get; }
        public ImmutableArray<SemanticAnalysis.Link> Usages { get; }
        public int UsageCount { get; }
        public DateTimeOffset StartTimestamp { get; }
        public DateTimeOffset StopTimestamp { get; }
        public TimeSpan Elapsed { get; }
        public ProgressIndex Progress { get; }
        public ImmutableArray<string> Log { get; }

        public string WorkspaceDescriptor => Workspace.Descriptor;

        public FSharpAsync<Unit> WriteJsonAsync(WorkspaceSymbolIndex symbolIndex, Stream stream, bool verboseErrors, Serilog.ILogger logger)
        {
            // Delay means a new WriteJsonCoreAsync task starts each time the returned async is
            // run, not when this method is called.
            return DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc(() => FSharpAsync.AwaitTask(WriteJsonCoreAsync(symbolIndex, stream, verboseErrors))));
        }

        private async Task WriteJsonCoreAsync(WorkspaceSymbolIndex symbolIndex, Stream stream, bool verboseErrors)
        {
            // The provider needs both the symbol index and the workspace's caching logging
            // provider, so the generator can resolve the usages into JSON.
            var provider = new Json.S_Ast.Provider(symbolIndex, Workspace.WorkspaceCachingLoggingProvider);
            var generator = new Json.FindUsagesReportGenerator(provider, verboseErrors);
            // The whole node is built from this report before anything is written to the stream.
            var node = generator.Get(this);
            await generator.WriteNodeAsync(stream, node);
        }

        public FSharpAsync<string> ToJsonStringAsync(WorkspaceSymbolIndex symbolIndex, bool verboseErrors, Serilog.ILogger logger)
        {
            return DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc(() => FSharpAsync.AwaitTask(ToJsonStringCoreAsync(symbolIndex, verboseErrors, logger))));
        }

        private async Task<string> ToJsonStringCoreAsync(WorkspaceSymbolIndex symbolIndex, bool verboseErrors, Serilog.ILogger logger)
        {
            var messageStream = new MemoryStream();
            // Starts the delayed JSON write and awaits it, so the buffer is complete before it is
            // read.
            await FSharpAsync.StartAsTask(WriteJsonAsync(symbolIndex, messageStream, verboseErrors, logger), null, null);
            // ToArray copies the stream's entire contents no matter where its position is, and the
            // bytes are then decoded as UTF-8.
            return messageStream.ToArray().DecodeUtf8Lossy();
        }
    }
}
