/*
 * Downloads graph triple data for every suite prefix in the workspace from a graph web service on
 * localhost and saves it under a per-prefix folder. It then goes back to the UI context to rebind
 * the graph view. ExportTriplesBeforeStartingService is the entry point: it creates a new id,
 * builds the "triples" path from the service data path for that id, runs the export, and turns any
 * failure into a short error dialog.
 */
using IxdaRio;
using IxdaRio.ViewModel;
using IxdaRio.ViewModel.Workspace;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Serilog;

namespace IxdaRio.ViewModel.Workspace
{
    using Vallavan.Graph.Server;
    using Vallavan.Graph;
    using System.Reactive.Concurrency;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Net.Http;
    using System.Runtime.CompilerServices;

    internal static partial class CodeGraph
    {
        /// <summary>
        /// Export triple content to the triples subdirectory specified by the triplePath parameter.
        /// </summary>
        private static async Task ExportTriplesAsync(this WorkspaceCodeGraphViewModel @this, Ulid serviceId, string triplePath)
        {
            #pragma warning disable SYSLIB0014

            // The status is set on the calling thread before the work is moved to a background
            // task with Task.Run.
            @this.SetExportTriplesStatus();

            await Task.Run(async () =>
            {
                using var wc = new System.Net.WebClient();
                using var disposable = Vallavan.Basis.Disposable.Of(FuncConvert.FromAction(() => wc.CancelAsync()), null);

                // A port of 0 skips every download, but the UI rebind below still runs.
                if (@this.webServicePort != 0)
                {
                    var
                        GraphPortNumber
                            = @this.webServicePort;

                    // Each (prefix, ref) pair comes from every SuiteRefs entry of every suite, so
                    // one prefix can show up more than once and its files are then overwritten.
                    foreach (var (suitePrefix, suiteRef) in
                              @this.workspace.Bind(w =>
                               from suite in w.Suites
                               from sp in suite.SuiteRefs
                               select (suitePrefix: sp.Key, suiteRef: sp.Value)).ToEnumerable())
                        try
                        {
                            // The folder must exist before DownloadFileTaskAsync writes into it.
                            Directory.CreateDirectory(Path.Combine(triplePath, suitePrefix));

                            // Both downloads are awaited one after the other because they share a
                            // single WebClient.
                            await wc.DownloadFileTaskAsync(
                                $"http://localhost:{GraphPortNumber}/graph/prefix/dump?suitePrefix={suitePrefix}",
                                Path.Combine(triplePath, suitePrefix, "dump.ttl"));

                            await wc.DownloadFileTaskAsync(
                                $"http://localhost:{GraphPortNumber}/graph/prefix/read?verbose=true&suitePrefix={suitePrefix}",
                                Path.Combine(triplePath, suitePrefix, "read.txt"));
                        }
                        catch (Exception e)
                        {
                            // A failure is logged and the loop goes on, so one bad suite does not
                            // stop the export of the others.
                            @this.logger.Warning($"Could not export triples for suite: {suiteRef}, reason: {e.Message}");
                        }
                }

                // Posting to uiContext runs SetGraphUIDataContext on the UI thread rather than on
                // the Task.Run thread.
                @this.uiContext.Post(_ =>
                {
                    @this.SetGraphUIDataContext(@this.GraphService, "Workspace");
                }, null);
            });
        }

        private static async Task
          ExportTriplesBeforeStartingService(this WorkspaceCodeGraphViewModel @this)
        {
            try
            {
                @this.logger.Debug("Exporting triples before starting service");

                var
                  id = Ulid.NewUlid();

                // Somewhat abstracted path
                var
                  triplePath = Path.Combine(Vallavan.Graph.Server.GraphServerEnv.ResolveServiceDataPath(id), "triples");

                // Exceptions from the export, including the awaited background task, end up in the
                // catch below.
                await @this.ExportTriplesAsync(id, triplePath);
            }
            catch (Exception ex)
            {
                // A failure that Ex.isCancel marks as cancellation is dropped without showing a
                // dialog.
                if (!Vallavan.Basis.Ex.isCancel(ex))
                {
                    @this.uiContext.Post(_ =>
                    {
                        /* on ui thread */
                        var
                          msg = ex.Message;

                        //
                        // Exception msg text is often multi-line where the text after the
                        // first newline is a closing frame stack trace not so useful.
                        // We are closing open multi-line dialog texts to be a single line.
                        //
                        {
                            int
                              endIndex = msg.IndexOf("Inner stack trace:");

                            // The check is endIndex > 0, so a marker at index 0 leaves the message
                            // uncut.
                            if (endIndex > 0)
                                msg = msg.Substring(0, endIndex);
                        }

                        // For example, a 500-character message with no marker is cut to 300
                        // characters, and the check below then adds "...".
                        if (msg.Length > 300)
                            msg = msg.Substring(0, 300);

                        // Comparing with the original length adds "..." after either cut, whether
                        // from the marker or from the length limit.
                        if (msg.Length < ex.Message.Length)
                            msg += "...";

                        msg += "\n\nSee log for details.";

                        @this.workspace.DialogService.ShowMessage("Error",
                            $"Graph initialization failure: \n\n{msg}");
                    }, null);
                }
            }
        }
    }
}
