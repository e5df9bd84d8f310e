/*
 * Serves the app's remote calls. Each request is unpacked, the work that touches the application
 * or WPF objects is run on the main window's dispatcher through OnUi, and a status is returned.
 * GotoDefinition reads the target file to turn an editor line and character into a text offset
 * before navigating. The report calls receive a task back from the UI thread and await it
 * afterwards. TracingFailFast installs a listener that ends the process at the first trace
 * message. ImmediateInsights is forwarded to FindObjectUsages.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.FSharp.Core;
using Vallavan.Remoting.Interface.Models;
using Vallavan.Remoting.Interface.Models.Rpc;

namespace IxdaRio
{
    public partial class RemotingServer
    {
        public RemotingServer(IApp app)
        {
            this.app = app;
        }

        /// <summary>
        /// Only absolute paths or URIs are accepted; a relative string makes the Uri constructor
        /// throw.
        /// </summary>
        private static Uri ToUri(string path) => new Uri(path, UriKind.Absolute);

        /// Runs an action on the UI thread of the application window.
        private Task<T> OnUi<T>(Func<T> action) => app.Window.Dispatcher.InvokeAsync(action).Task;

        public Task<int> GetVersionAsync()
        {
            // Only the major part of the assembly version is reported, or 0 when the assembly
            // carries no version.
            var version = typeof(RemotingServer).Assembly.GetName().Version;
            return Task.FromResult(version == null ? 0 : version.Major);
        }

        public async Task<PrismForALStatus> CloseAsync()
        {
            // The dummy 0 is there because OnUi needs a Func with a result. ShutDown itself runs
            // on the UI thread.
            await OnUi(() => { app.ShutDown(); return 0; });
            return PrismForALStatus.Ok;
        }

        public Task<PrismForALStatus> GotoDefinitionAsync(RpcObjectDefinition rpcObjectDefinition, CancellationToken cancellationToken)
            => GotoDefinitionAsync(rpcObjectDefinition.Workspace, rpcObjectDefinition.File, rpcObjectDefinition.Line,
                rpcObjectDefinition.Character, rpcObjectDefinition.Word, rpcObjectDefinition.WordOffset, cancellationToken);

        /// Line and character are zero-based (editor positions); they are turned into a text offset
        /// within the file before the app navigates.
        public async Task<PrismForALStatus> GotoDefinitionAsync(string workspaceUri, string fileUri, int line, int character,
            string word, int wordOffset, CancellationToken cancellationToken)
        {
            var file = ToUri(fileUri);
            var text = await File.ReadAllTextAsync(file.LocalPath, cancellationToken);
            var offset = OffsetOf(text, line, character);
            // A navigation the app does not accept is reported as Busy.
            var navigated = await OnUi(() => app.TryNavigateTo(ToUri(workspaceUri), file, offset, null));
            return navigated ? PrismForALStatus.Ok : PrismForALStatus.Busy;
        }

        internal static int OffsetOf(string text, int line, int character)
        {
            var offset = 0;
            for (var l = 0; l < line; l++)
            {
                var next = text.IndexOf('\n', offset);
                if (next < 0)
                {
                    return text.Length;
                }
                offset = next + 1;
            }
            return Math.Min(text.Length, offset + Math.Max(0, character));
        }

        public async Task<PrismForALStatus> UIAutomationAsync(RpcUIAutomationRequest uiAutomationRequest, CancellationToken cancellationToken)
        {
            // OnUi only returns the export task that was started on the UI thread; the second
            // await is what waits for the report to finish.
            var export = await OnUi(() => app.ExportUIAutomationReportAsync(ToUri(uiAutomationRequest.Workspace), ToUri(uiAutomationRequest.File), uiAutomationRequest.InDepth, cancellationToken));
            await export;
            return PrismForALStatus.Ok;
        }

        /// Sets the level of one WPF trace source (PresentationTraceSources.<Source>) and, when enabled,
        /// ends the process at the first message that source writes.
        public async Task<PrismForALStatus> TracingFailFastAsync(RpcTracingFailFastRequest tracingFailFastRequest, CancellationToken cancellationToken)
        {
            var found = await OnUi(() =>
            {
                // Makes the WPF trace sources read their configuration again before one of them is
                // changed.
                PresentationTraceSources.Refresh();
                // The source is looked up by name as a public static property of
                // PresentationTraceSources, for example "DataBindingSource".
                var property = typeof(PresentationTraceSources).GetProperty(tracingFailFastRequest.Source, BindingFlags.Public | BindingFlags.Static);
                // An unknown name, or a property that is not a TraceSource, ends up as Busy.
                if (property?.GetValue(null) is not TraceSource source)
                {
                    return false;
                }
                // Removing by name first keeps at most one fail-fast listener per source, so a
                // request with Enabled false only removes it.
                source.Listeners.Remove(FailFastTraceListener.ListenerName);
                if (tracingFailFastRequest.Enabled)
                {
                    // The level name is matched case-insensitively; text that does not parse falls
                    // back to Error.
                    source.Switch.Level = Enum.TryParse<SourceLevels>(tracingFailFastRequest.SourceLevels, true, out var levels) ? levels : SourceLevels.Error;
                    source.Listeners.Add(new FailFastTraceListener());
                }
                return true;
            });
            return found ? PrismForALStatus.Ok : PrismForALStatus.Busy;
        }

        public async Task<PrismForALStatus> FindObjectUsagesAsync(RpcFindObjectUsagesRequest findObjectUsagesRequest, CancellationToken cancellationToken)
        {
            var r = findObjectUsagesRequest;
            // Enum.Parse is case-insensitive and throws on an unknown type name, which fails the
            // call.
            var objectType = Enum.Parse<Vallavan.Syntax.ObjectType>(r.ObjectTypeName, true);
            // Guid.Parse throws on a malformed module id. As in UIAutomationAsync, the first await
            // yields the task and the second waits for it.
            var export = await OnUi(() => app.ExportFindUsagesReportAsync(ToUri(r.Workspace), ToUri(r.File), Guid.Parse(r.ModuleId), objectType, r.ObjectName, cancellationToken));
            await export;
            return PrismForALStatus.Ok;
        }

        /// The insights of one object are the usages of that object, written to the given file.
        public Task<PrismForALStatus> ImmediateInsightsAsync(RpcImmediateInsightsRequest immediateInsightsRequest, CancellationToken cancellationToken)
        {
            var r = immediateInsightsRequest;
            // Only these five fields are copied into the usages request.
            return FindObjectUsagesAsync(new RpcFindObjectUsagesRequest
            {
                Workspace = r.Workspace, File = r.File, ModuleId = r.ModuleId, ObjectTypeName = r.ObjectTypeName, ObjectName = r.ObjectName
            }, cancellationToken);
        }

        /// <summary>
        /// Environment.FailFast ends the process at once, with the trace message as its reason.
        /// </summary>
        private sealed class FailFastTraceListener : TraceListener
        {
            /// <summary>
            /// The listener's name, which TracingFailFastAsync uses to find and remove it.
            /// </summary>
            internal const string ListenerName = "PrismFailFast";

            public FailFastTraceListener() : base(ListenerName) { }

            public override void Write(string message) => Environment.FailFast(message);

            public override void WriteLine(string message) => Environment.FailFast(message);
        }
    }
}
