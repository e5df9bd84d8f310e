/*
 * Shared helpers for the code-graph view models. They build navigator options from a link, turn
 * exceptions into an Error result or into error text in the node output, and copy progress reports
 * onto operation view models. They also provide F# async closures that run a SPARQL query and read
 * its result stream as text. Each closure is an FSharpFunc subclass whose public fields hold the
 * values it captured. BindQueryResults runs the query computation and hands the resulting
 * SparqlResultsStream to a binder such as ReadResultStream, whose Invoke awaits a task-based read.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Semantics;
using IxdaRio;
using IxdaRio.ViewModel;

namespace IxdaRio.ViewModel.Internal {
  internal static partial class CodeGraph {
    /// <summary>
    /// Builds options with no second argument, the Load reload policy and the Dialog error policy;
    /// ofLink and GoToLinkAsync both reach navigation through this.
    /// </summary>
    internal static NavigatorOptions hel(SemanticAnalysis.Link link) =>
      new NavigatorOptions(link, null, IxdaRio.ReloadPolicy.Load, IxdaRio.NavigationErrorPolicy.Dialog);

    internal static NavigatorOptions ofLink(SemanticAnalysis.Link link) => hel(link);

    /// <summary>A failed query yields its message as the Error result.</summary>
    internal static FSharpAsync<FSharpResult<string, string>> hei(CodeGraphServiceViewModel @this, Exception exn) =>
      ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpResult<string, string>.NewError(exn.Message));

    /// <summary>A failed navigation is shown in the node output as an error.</summary>
    private static FSharpAsync<Unit> errorListAppendBinding(CodeGraphServiceViewModel @this, Exception exn) {
      // The message and the error flag are set together so the view shows the text as an error.
      // Returning Zero absorbs the failure, so the TryWith that uses this completes normally.
      @this.NodeOutput = exn.Message;
      @this.IsNodeOutputError = true;
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }

    /// <summary>
    /// Report is called through the IProgress interface. If Handler's object does not implement
    /// IProgress&lt;WorkspaceCodeGraphTranslatorProgress&gt;, the cast throws InvalidCastException.
    /// </summary>
    private static void updateExportProgress(ExportCodeGraphOperationViewModel @this, WorkspaceCodeGraphTranslatorProgress progress) =>
      ((IProgress<WorkspaceCodeGraphTranslatorProgress>)@this.Handler).Report(progress);

    /// <summary>
    /// The start and stop handlers copy the same two fields, Progress and Title, from ProgressInfo
    /// onto their own operation view model.
    /// </summary>
    private static void updateStartProgress(StartCodeGraphServiceOperationViewModel @this, ProgressInfo info) {
      @this.Progress = info.Progress;
      @this.Title = info.Title;
    }

    private static void updateStopProgress(StopCodeGraphServiceOperationViewModel @this, ProgressInfo info) {
      @this.Progress = info.Progress;
      @this.Title = info.Title;
    }

    /// <summary>Reads the JSON result stream of a SPARQL query to its end as the Ok text.</summary>
    internal sealed class ReadResultStream : FSharpFunc<SparqlResultsStream, FSharpAsync<FSharpResult<string, string>>> {
      public string query;
      public System.Threading.CancellationToken cancellationToken;

      internal ReadResultStream(string query, System.Threading.CancellationToken cancellationToken) {
        this.query = query;
        this.cancellationToken = cancellationToken;
      }

      /// <summary>
      /// AwaitTask bridges to the task-based read. Cancelling the token ends the async as
      /// cancelled, and a failed read is raised from the async instead of becoming an Error result.
      /// </summary>
      public override FSharpAsync<FSharpResult<string, string>> Invoke(SparqlResultsStream results) =>
        FSharpAsync.AwaitTask(ReadAsync(results, cancellationToken));

      static async System.Threading.Tasks.Task<FSharpResult<string, string>> ReadAsync(SparqlResultsStream results, System.Threading.CancellationToken token) {
        // The StreamReader is created without leaveOpen, so disposing it also disposes
        // results.Stream, and the stream cannot be read again afterwards.
        using var reader = new System.IO.StreamReader(results.Stream);
        return FSharpResult<string, string>.NewOk(await reader.ReadToEndAsync(token));
      }
    }

    /// <summary>Runs the query, then hands its result stream on to the continuation.</summary>
    internal sealed class BindQueryResults : FSharpFunc<AsyncActivation<FSharpResult<string, string>>, AsyncReturn> {
      public FSharpAsync<SparqlResultsStream> computation;
      public FSharpFunc<SparqlResultsStream, FSharpAsync<FSharpResult<string, string>>> binder;

      internal BindQueryResults(FSharpAsync<SparqlResultsStream> computation, FSharpFunc<SparqlResultsStream, FSharpAsync<FSharpResult<string, string>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Bind starts computation in ctxt and calls binder with the stream on success. An exception
      /// or cancellation goes to ctxt's handlers without calling binder.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<string, string>> ctxt) =>
        AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    internal sealed class NavigationContinuation : FSharpFunc<Unit, FSharpAsync<Unit>> {
      /// <summary>
      /// One shared instance is enough because the continuation captures nothing and just completes
      /// with unit.
      /// </summary>
      internal static readonly NavigationContinuation Instance = new NavigationContinuation();
      public override FSharpAsync<Unit> Invoke(Unit _) => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }
  }
}
