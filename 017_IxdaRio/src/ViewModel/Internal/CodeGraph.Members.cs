/*
 * Member bodies for several code-graph view models, each taking the instance as @this. Navigation
 * to a graph node runs as a monitored workspace operation: Navigate starts it, and GoToAsync(op)
 * sets the titles and wraps ContextualizeAsync in TryWith so that a failure lands in the node
 * output. ContextualizeAsync asks the specialized service for the node's context forest and passes
 * the node and four refs, each starting as ValueNone, to contextualNodeInfo. It then hands the
 * same refs to ShowContextualNode on the window dispatcher's context. The rest are small command
 * bodies and guards for pinning, flow search, cancellation, module selection and progress
 * forwarding.
 */
using IxdaRio.Mvvm.ViewModels.Operation;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using IxdaRio;
using IxdaRio.ViewModel;
using Vallavan.Semantics;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;
using System.Threading;

namespace IxdaRio.ViewModel.Internal {
  internal static partial class CodeGraph {
    /// <summary>
    /// Binding to the shared no-op continuation gives a unit async that completes when navigation
    /// does and passes on any navigation failure.
    /// </summary>
    internal static FSharpAsync<Unit> GoToAsync(CodeGraphServiceViewModel @this, SemanticAnalysis.Link link) {
      FSharpAsync<Unit> computation = @this.workspace.Navigator.GoToAsync(ofLink(link));
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(computation, NavigationContinuation.Instance);
    }

    private static FSharpAsync<Unit> ContextualizeAsync(CodeGraphServiceViewModel @this, long nodeId) {
      // The cast throws InvalidCastException when the service lacks ISpecializedCodeGraphService.
      // Under GoToAsync(op) this happens inside the Delay, so TryWith catches it and shows it as
      // node output.
      var service = (ISpecializedCodeGraphService)(object)@this.service;
      FSharpAsync<Forest<long, GraphNode>> computation = service.ContextualizeNodesAsync(ImmutableArray.Create(nodeId));

      return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(computation, FSharpFunc<Forest<long, GraphNode>, FSharpAsync<Unit>>.FromConverter(forest => {
        // The refs are shared by reference, so whatever contextualNodeInfo stores in them is what
        // ShowContextualNode receives.
        var moduleId = new FSharpRef<FSharpValueOption<Guid>>(FSharpValueOption<Guid>.ValueNone);
        var objectType = new FSharpRef<FSharpValueOption<ObjectType>>(FSharpValueOption<ObjectType>.ValueNone);
        var objectName = new FSharpRef<FSharpValueOption<string>>(FSharpValueOption<string>.ValueNone);
        var position = new FSharpRef<FSharpValueOption<int>>(FSharpValueOption<int>.ValueNone);
        GraphNode node = forest.Nodes[nodeId];
        contextualNodeInfo(forest, moduleId, objectType, objectName, position, node);

        // The dispatcher's synchronization context is obtained first and is the argument
        // ShowContextualNode is bound to.
        FSharpAsync<SynchronizationContext> syncCtx = @this.workspace.Window.Dispatcher.inFSharp();
        FSharpFunc<SynchronizationContext, FSharpAsync<Unit>> binder = new ShowContextualNode(@this, moduleId, objectType, objectName, position);

        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(syncCtx, binder);
      }));
    }

    private static FSharpAsync<Unit> GoToAsync(CodeGraphServiceViewModel @this, OperationViewModel op) {
      // The ! only silences the nullable warning. .Value still throws InvalidOperationException
      // when NodeId is null, and that throw happens before the TryWith below is built, so
      // errorListAppendBinding does not catch it.
      long nodeId = @this.NodeId!.Value;

      op.GeneralTitle = $"Navigate to graph node {nodeId}";
      op.Title = $"Contextualize {nodeId}";

      // Delay puts the service cast and the start of the query inside the TryWith's protection
      // instead of running them while the async is being built.
      FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => ContextualizeAsync(@this, nodeId)));

      FSharpFunc<Exception, FSharpAsync<Unit>> exnBinder = FSharpFunc<Exception, FSharpAsync<Unit>>.FromConverter(exn => {
        return errorListAppendBinding(@this, exn);
      });

      // Any exception from contextualizing becomes error-flagged node output, and the operation
      // itself then completes normally.
      return ExtraTopLevelOperators.DefaultAsyncBuilder.TryWith(computation, exnBinder);
    }

    /// <summary>
    /// Each call starts a new monitored operation. The inner Delay means GoToAsync, including its
    /// NodeId read and title updates, runs only when the async returned by start is run.
    /// </summary>
    public static void Navigate(CodeGraphServiceViewModel @this) {
      FSharpFunc<OperationViewModel, FSharpAsync<Unit>> start = FSharpFunc<OperationViewModel, FSharpAsync<Unit>>.FromConverter(op => {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => GoToAsync(@this, op)));
      });

      @this.workspace.Operations.StartAndMonitor(start, null, null, null);
    }

    public static bool HasTranslationErrors(CodeGraphServiceViewModel @this) {
      var ti = @this.service.Configuration.WorkspaceGraphIndex;
      // True when either translation error list is non-empty; for example, zero syntax errors and
      // two name-resolution errors gives true.
      return ti.SyntaxTranslationErrors.Count > 0 || ti.NameResolutionTranslationErrors.Count > 0;
    }

    public static void ShowDiagnostics(CodeGraphServiceViewModel @this) {
      @this.workspace.WorkspaceGraphDiagnosticsDialog();
    }

    internal static void OnExportProgress(ExportCodeGraphOperationViewModel @this, WorkspaceCodeGraphTranslatorProgress delegateArg0) {
      updateExportProgress(@this, delegateArg0);
    }

    internal static void OnStartProgress(StartCodeGraphServiceOperationViewModel @this, ProgressInfo delegateArg0) {
      updateStartProgress(@this, delegateArg0);
    }

    internal static void OnStopProgress(StopCodeGraphServiceOperationViewModel @this, ProgressInfo delegateArg0) {
      updateStopProgress(@this, delegateArg0);
    }

    /// <summary>
    /// Forces a lazily supplied total by invoking it with unit, which F# represents as null.
    /// </summary>
    internal static int evaluateTotal(FSharpFunc<Unit, int> total) {
      return total.Invoke(null);
    }

    /// <summary>
    /// Both Cancel overloads only signal the stored cts; whatever observes its token decides when
    /// the work actually stops.
    /// </summary>
    public static void Cancel(GenerateRdfGraphViewModel @this) {
      @this.cts.Cancel();
    }

    public static void Cancel(UploadToAzureViewModel @this) {
      @this.cts.Cancel();
    }

    public static void TogglePin(GraphNodeViewModel @this) {
      @this.IsPinned = !(@this.IsPinned);
    }

    /// <summary>
    /// The guards are checked in order, so a non-flow node with no origin reports "Missing flow
    /// target node" rather than "Not a flow node".
    /// </summary>
    public static CommandArgumentStatus CanFlowSearchTo(GraphNodeViewModel @this) {
      if (@this.context.FlowSearchOrigin == null) {
        return CommandArgumentStatus.NewConditionFailure("Missing flow target node");
      }

      // Here null stands for no failure reason, and any non-null string becomes the
      // ConditionFailure message.
      string _ = @this.IsFlowNode ? null : "Not a flow node";
      switch (_) {
        case null:
          return CommandArgumentStatus.Enabled;
        default:
          return CommandArgumentStatus.NewConditionFailure(_);
      }
    }

    public static void FlowSearchTo(GraphNodeViewModel @this) {
      FSharpOption<long> origin = @this.context.FlowSearchOrigin;
      // Returning on a missing origin matches CanFlowSearchTo, so an invocation without an origin
      // does nothing.
      if (origin == null) return;
      long value = origin.Value;
      // Forward (Out) searches run from this node to the origin; any other direction swaps the
      // endpoints, so the origin is always the start when not Out.
      if (@this.context.SearchOptions.Direction == Vallavan.License.FlowDirection.Out) {
        // With this node 7 and origin 3, Out opens a window from 7 to 3; any other direction opens
        // it from 3 to 7.
        @this.context.Workspace.ShortestPathWindow(@this.Id, value, @this.context.SearchOptions);
      } else {
        @this.context.Workspace.ShortestPathWindow(value, @this.Id, @this.context.SearchOptions);
      }
    }

    public static void SelectModule(ModuleGraphNodeViewModel @this) {
      @this.context.Workspace.SelectModule(@this.details.Id);
    }

    /// <summary>
    /// Unlike the CodeGraphServiceViewModel navigation, this also hides the solution view.
    /// Link.Value is read inside the Delay, so it is evaluated only when the async runs.
    /// </summary>
    public static FSharpAsync<Unit> GoTo(ObjectGraphNodeViewModel @this) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => {
        NavigatorOptions options = new NavigatorOptions(
          @this.Link.Value,
          null,
          IxdaRio.ReloadPolicy.Load,
          IxdaRio.NavigationErrorPolicy.Dialog
        );

        FSharpAsync<Unit> computation = @this.context.Workspace.Navigator.GoToAsync(options);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(computation, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_0040 => {
          // This is reached only after GoToAsync succeeds; if navigation throws, the solution
          // view's visibility is left unchanged.
          @this.context.Workspace.IsSolutionViewVisible = false;
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }));
      }));
    }
  }
}
