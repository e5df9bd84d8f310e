/*
 * Holds the state behind a SPARQL query panel for a code graph service. The parameter models turn
 * typed text into variable bindings, and the service model puts those bindings into the query
 * text, runs queries as monitored workspace operations and shows the result or error text. Each
 * parameter model re-parses its text on every change, storing any parse error in TypeError, and
 * again on every Binding read. Several commands go through ExecuteSparqlOperation, which clears
 * NodeOutput, runs the query and passes the result to a handler for that command. Command
 * properties build a new command on each read, so raising their change notification makes a bound
 * view fetch one that re-evaluates its condition.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Sparql;
using Vallavan.License;
using IxdaRio.Mvvm.ViewModels.Operation;
using System.Windows.Input;
using Unit = Microsoft.FSharp.Core.Unit;

namespace IxdaRio.ViewModel;

public partial class SparqlLiteralTemplateParameterViewModel : SparqlTemplateArgumentViewModel
{
  /// <summary>
  /// None means the parameter is untyped; XsName and XsQName then return null.
  /// </summary>
  internal FSharpOption<XsType> xsType;
  internal string value = "";

  public SparqlLiteralTemplateParameterViewModel (FSharpOption<XsType> xsType, string name)
  {
    this.xsType = xsType;
    this.name = name;
  }

  public override string Value
  {
    get => this.value;
    set
    {
      // Parsing runs only when SetAndThen returns true, so assigning the same text keeps the
      // existing TypeError.
      if (this.SetAndThen(ref this.value, value))
      {
        // Any result that is not an error, success included, clears TypeError.
        switch (this.TryParse())
        {
          case { IsError: true, ErrorValue: var message }:
            this.TypeError = message;
            break;
          default:
            this.TypeError = null;
            break;
        }
      }
    }
  }

  /// <summary>
  /// Parses again on each read instead of caching; a parse error yields null, which is None for an
  /// F# option, so QueryArguments drops this parameter.
  /// </summary>
  public override FSharpOption<TypedVariableBinding> Binding =>
    this.TryParse() switch
    {
      { IsOk: true, ResultValue: var value } =>
        FSharpOption<TypedVariableBinding>.Some(new TypedVariableBinding(this.name, value)),
      _ => null
    };

  public string XsName => xsType != null ? XsType.StandardName(xsType.Value) : null;

  public string XsQName => xsType != null ? XsType.StandardQName(xsType.Value) : null;
}

public class SparqlUriTemplateParameterViewModel : SparqlTemplateArgumentViewModel
{
  internal string prefix;
  /// <summary>
  /// Starts empty; for a prefix other than al or aln even empty text parses as Ok, so such a
  /// parameter always supplies a binding.
  /// </summary>
  internal string value = "";

  public SparqlUriTemplateParameterViewModel (string prefix, string name)
  {
    this.prefix = prefix;
    this.name = name;
  }

  public override string Value
  {
    get => this.value;
    set
    {
      // TypeError is recomputed only when the text actually changes, as in the literal parameter.
      if (this.SetAndThen(ref this.value, value))
      {
        switch (this.TryParse())
        {
          case { IsError: true, ErrorValue: var message }:
            this.TypeError = message;
            break;
          default:
            this.TypeError = null;
            break;
        }
      }
    }
  }

  /// <summary>
  /// Built from a fresh TryParse on each read; null (None) when the text fails the check for its
  /// prefix.
  /// </summary>
  public override FSharpOption<TypedVariableBinding> Binding =>
    this.TryParse() switch
    {
      { IsOk: true, ResultValue: var value } =>
        FSharpOption<TypedVariableBinding>.Some(new TypedVariableBinding(this.name, value)),
      _ => null
    };

  /// <summary>
  /// Null when the prefix has no entry in the namespace map.
  /// </summary>
  public string Namespace =>
    RdfNamespaces.PrefixNamespaceMap.TryGetValue(this.prefix, out var nsMetadata)
      ? nsMetadata.Uri
      : null;

  /// <summary>
  /// Prefix "al" looks the text up in the node-label, edge-label, node-property and edge-property
  /// maps in that order, so a name present in several maps resolves to the first match. Prefix
  /// "aln" needs an integer id, e.g. "42" gives the node id 42 (written aln:42 in the query), "x" an error. Any other prefix accepts the raw
  /// text unchecked.
  /// </summary>
  public FSharpResult<object, string> TryParse()
  {
    return prefix switch
    {
      "al" =>
        SemanticMeta.NodeLabels.LiteralMap.TryGetValue(this.value, out var nodeLabel)
          ? FSharpResult<object, string>.NewOk(nodeLabel)
          : SemanticMeta.EdgeLabels.LiteralMap.TryGetValue(this.value, out var edgeLabel)
            ? FSharpResult<object, string>.NewOk(edgeLabel)
            : SemanticMeta.NodePropertyNames.LiteralMap.TryGetValue(this.value, out var nodePropertyName)
              ? FSharpResult<object, string>.NewOk(nodePropertyName)
              : SemanticMeta.EdgePropertyNames.LiteralMap.TryGetValue(this.value, out var edgePropertyName)
                ? FSharpResult<object, string>.NewOk(edgePropertyName)
                : FSharpResult<object, string>.NewError("Unknown node type"),
      "aln" =>
        long.TryParse(this.value, out var nodeId)
          ? FSharpResult<object, string>.NewOk(LiteralizableNodeId.Of(nodeId))
          : FSharpResult<object, string>.NewError("Invalid node Id"),
      _ => FSharpResult<object, string>.NewOk(this.value),
    };
  }
}

public partial class CodeGraphServiceViewModel : ViewModel
{
  /// <summary>
  /// Supplies the developer-mode flag, the operation runner, the cancellation token source, the
  /// view and node navigation.
  /// </summary>
  internal IAppWorkspace workspace;

  /// <summary>
  /// Replaced by SetRestartedService; Diagnostics and ShowDiagnostics read it on each access.
  /// </summary>
  internal ICodeGraphService service;
  internal ImmutableArray<KnownQueryViewModel> queries;
  internal ObservableCollection<SparqlTemplateArgumentViewModel> selectedQueryParameters;
  internal int selectedQueryIndex;
  internal string sparqlQuery;

  /// <summary>
  /// Null disables the three node commands; the setter re-raises their notifications whenever it
  /// changes.
  /// </summary>
  internal int? nodeId;
  /// <summary>
  /// Cleared to an empty string when a query operation starts; ExecuteSparqlOperation hands on a
  /// result only while it is still empty.
  /// </summary>
  internal string? nodeOutput;
  internal bool isNodeOutputError;

  /// <summary>
  /// Delay defers calling start until the async workflow runs, and each run calls start again, so
  /// building the workflow starts no task.
  /// </summary>
  private static FSharpAsync<Unit> ToAsync (Func<Task> start) =>
    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
      FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => FSharpAsync.AwaitTask(start())));

  /// <summary>
  /// Same deferral for a task that returns a value.
  /// </summary>
  private static FSharpAsync<T> ToAsync<T> (Func<Task<T>> start) =>
    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
      FuncConvert.FromFunc<Unit, FSharpAsync<T>>(_ => FSharpAsync.AwaitTask(start())));

  public bool IsDeveloperMode => this.workspace.Application.HasDeveloperFeature;

  public ICodeGraphService Service => this.service;

  /// <summary>
  /// Diagnostics are derived from the service, so both dependent properties are announced again
  /// after the swap.
  /// </summary>
  public void SetRestartedService (ICodeGraphService restartedService)
  {
    this.service = restartedService;
    this.OnPropertiesChanged(nameof(Diagnostics), nameof(ShowDiagnostics));
  }

  /// <summary>
  /// Builds the diagnostics array on each read and needs both a non-empty list and developer mode.
  /// </summary>
  public bool ShowDiagnostics => this.Diagnostics.Length > 0 && this.IsDeveloperMode;

  public DiagnosticPropertyViewModel[] Diagnostics => this.getDiagnostics();

  /// <summary>
  /// Read from the current service on each call; without a service the list is empty.
  /// </summary>
  internal DiagnosticPropertyViewModel[] getDiagnostics() =>
    this.service == null ? System.Array.Empty<DiagnosticPropertyViewModel>() : DiagnosticPropertyViewModel.OfState(this.service.ImplementationState);

  public ImmutableArray<KnownQueryViewModel> Queries => this.queries;

  public string SparqlQuery { get => this.sparqlQuery; set => this.Set(ref this.sparqlQuery, value); }

  public int SelectedQueryIndex
  {
    get => this.selectedQueryIndex;
    set => this.Set(ref this.selectedQueryIndex, value);
  }

  public ObservableCollection<SparqlTemplateArgumentViewModel> SelectedQueryParameters => this.selectedQueryParameters;

  /// <summary>
  /// Parameters whose text fails to parse have a null Binding and are skipped, so only valid
  /// bindings reach FormattedSparqlQuery.
  /// </summary>
  public IEnumerable<TypedVariableBinding> QueryArguments =>
    from parameterViewModel in this.SelectedQueryParameters
    let binding = parameterViewModel.Binding
    where binding != null
    select binding.Value;

  /// <summary>
  /// Converts the bindings to an F# list and substitutes them into the raw SparqlQuery;
  /// ExecuteSparqlCommand and DiagnosticsCommand send the raw text instead.
  /// </summary>
  public string FormattedSparqlQuery =>
    Vallavan.Graph.Sparql.SparqlMetadata.ReplaceVariables(Microsoft.FSharp.Collections.ListModule.OfSeq(this.QueryArguments), this.SparqlQuery);

  /// <summary>
  /// Returns a new command on each read, whose handler keeps a reference to this model.
  /// </summary>
  public ICommand SetQueryCommand => FuncCommand.New(new IxdaRio.ViewModel.Internal.CodeGraph.SelectKnownQuery { @this = this });

  public int? NodeId
  {
    get => this.nodeId;
    set
    {
      // The three node commands test NodeId in their conditions; re-raising them lets the view
      // fetch fresh commands that evaluate it again.
      if (this.SetAndThen(ref this.nodeId, value))
        this.OnPropertiesChanged(new[] { nameof(DescribeSparqlCommand), nameof(ContextualizeCommand), nameof(NavigateToNodeCommand) });
    }
  }

  public string? NodeOutput { get => this.nodeOutput; set => this.Set(ref this.nodeOutput, value); }

  public bool IsNodeOutputError { get => this.isNodeOutputError; set => this.Set(ref this.isNodeOutputError, value); }

  public FSharpAsync<Unit> ShutdownAsync (
    IProgress<ProgressInfo> progress
  ) =>
    ToAsync(async () =>
    {
      // Announced before stopping so the view reflects the service state while the stop runs.
      this.OnPropertiesChanged(nameof(this.Diagnostics), nameof(this.ShowDiagnostics));

      var stopWatch = new System.Diagnostics.Stopwatch();
      stopWatch.Start();

      await FSharpAsync.StartAsTask(this.Service.StopAsync(progress), null, null);

      this.OnPropertiesChanged(nameof(this.Diagnostics), nameof(this.ShowDiagnostics));

      // Keeps refreshing diagnostics every 250 ms until one second has passed since the stop
      // began: if StopAsync took 0.3 s, the checks at about 0.3, 0.55 and 0.8 s run the body three
      // times and the check at 1.05 s ends the loop, while a stop longer than a second skips the
      // loop entirely.
      while (stopWatch.Elapsed.Ticks < TimeSpan.TicksPerSecond)
      {
        this.OnPropertiesChanged(nameof(this.Diagnostics), nameof(this.ShowDiagnostics));
        await Task.Delay(250);
      }

      // Shut down: the stopped service releases what it holds.
      (this.Service as IDisposable)?.Dispose();
    });

  /// <summary>
  /// Enabled only with exactly two listening ports, no SPARQL operation running and a query other
  /// than the empty string; it runs FormattedSparqlQuery, so template arguments are substituted.
  /// </summary>
  public ICommand QueryCommand => new FuncCommand(
    FuncConvert.FromFunc<object, bool>(param =>
      this.ListeningPorts.Length == 2 && !this.IsSparqlOperationRunning && this.SparqlQuery != ""),
    FuncConvert.FromAction<object>(param =>
    {
      this.ExecuteSparqlOperation(this.FormattedSparqlQuery, FuncConvert.FromFunc<FSharpResult<string, string>, FSharpAsync<Unit>>(output =>
        ToAsync(() =>
        {
          // Ok puts the result text into NodeOutput, Error puts the error text there and sets the
          // error flag.
          this.NodeOutput = output.IsOk ? output.ResultValue : output.ErrorValue;
          this.IsNodeOutputError = output.IsError;
          return Task.CompletedTask;
        })));
    }));

  internal FSharpAsync<FSharpResult<string, string>> ExecuteSparqlAsync(string query) =>
    ToAsync(async () =>
    {
      // Copies the ok or error value of the ReadOutputAsync result into a new string result.
      var output = await this.ReadOutputAsync(query);
      return output.IsError
        ? FSharpResult<string, string>.NewError(output.ErrorValue)
        : FSharpResult<string, string>.NewOk(output.ResultValue);
    });

  internal void ExecuteSparqlOperation(
    string query,
    FSharpFunc<FSharpResult<string, string>, FSharpAsync<Unit>> resultHandler)
  {
    this.workspace.Operations.StartAndMonitor(FuncConvert.FromFunc<OperationViewModel, FSharpAsync<Unit>>(_ =>
      ToAsync(async () =>
      {
        // The token comes from the source that is current when the operation starts, and the check
        // after the query tests that token.
        var tokenRef = this.workspace.CancellationTokenRef;
        var token = tokenRef.Value.Token;

        // Clearing first marks the output as unclaimed, which the check after the query relies on.
        this.NodeOutput = "";
        this.IsNodeOutputError = false;

        var output = await FSharpAsync.StartAsTask(this.ExecuteSparqlAsync(query), null, null);

        // The result is passed on only if cancellation has not been requested and nothing wrote
        // NodeOutput in the meantime; with two overlapping runs, the first to finish fills
        // NodeOutput and the result of the second is dropped.
        if (!token.IsCancellationRequested && this.NodeOutput == "")
          await FSharpAsync.StartAsTask(resultHandler.Invoke(output), null, null);
      })), null, null, null);
  }

  public FeatureCommand ExecuteSparqlCommand =>
    FeatureCommand
      .New(PrismFeature.Developer, null, null, null, null)
      .SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ =>
        {
          // Runs the raw SparqlQuery without substituting template arguments.
          this.ExecuteSparqlOperation(this.SparqlQuery, FuncConvert.FromFunc<FSharpResult<string, string>, FSharpAsync<Unit>>(output =>
            ToAsync(() =>
            {
              this.NodeOutput = output.IsOk ? output.ResultValue : output.ErrorValue;
              this.IsNodeOutputError = output.IsError;
              return Task.CompletedTask;
            })));
        }));

  public FeatureCommand DescribeSparqlCommand =>
    FeatureCommand
      .New(PrismFeature.Developer, null, null, null, null)
      .SetCondition(FuncConvert.FromFunc<FSharpOption<object>, CommandArgumentStatus>(_ => this.NodeId != null ? CommandArgumentStatus.Enabled : CommandArgumentStatus.NewConditionFailure("No node id is given.")))
      .SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ =>
      {
        // NodeId is checked again because it can change after the condition was evaluated.
        if (this.NodeId is int n)
        {
          // The int id is widened to long for the query builder.
          var describeQuery = SparqlTerm.describeQuery((long)n);
          this.ExecuteSparqlOperation(describeQuery, FuncConvert.FromFunc<FSharpResult<string, string>, FSharpAsync<Unit>>(output =>
            ToAsync(() =>
            {
              this.NodeOutput = output.IsOk ? output.ResultValue : output.ErrorValue;
              this.IsNodeOutputError = output.IsError;
              return Task.CompletedTask;
            })));
        }
      }));

  public FeatureCommand ContextualizeCommand =>
    FeatureCommand
      .New(PrismFeature.Developer, null, null, null, null)
      .SetCondition(FuncConvert.FromFunc<FSharpOption<object>, CommandArgumentStatus>(_ => this.NodeId != null ? CommandArgumentStatus.Enabled : CommandArgumentStatus.NewConditionFailure("No node id is given.")))
      .SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ =>
        {
          if (this.NodeId is int n)
          {
            // Same flow as DescribeSparqlCommand, but with the context query for the node.
            var describeQuery = SparqlTerm.contextQuery((long)n);
            this.ExecuteSparqlOperation(describeQuery, FuncConvert.FromFunc<FSharpResult<string, string>, FSharpAsync<Unit>>(output =>
              ToAsync(() =>
              {
                this.NodeOutput = output.IsOk ? output.ResultValue : output.ErrorValue;
                this.IsNodeOutputError = output.IsError;
                return Task.CompletedTask;
              })));
          }
        }));

  public FeatureCommand NavigateToNodeCommand =>
    FeatureCommand
      .New(PrismFeature.Developer, null, null, null, null)
      .SetCondition(FuncConvert.FromFunc<FSharpOption<object>, CommandArgumentStatus>(_ => this.NodeId != null ? CommandArgumentStatus.Enabled : CommandArgumentStatus.NewConditionFailure("No node id is given.")))
      .SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ =>
      {
        // Opens the node in the workspace without running any query.
        if (this.NodeId is int nodeId)
          this.workspace.RequestOpenNode(nodeId);
      }));

  /// <summary>
  /// The log opened holds the query result or error text, under a random file name so each call
  /// opens a new document.
  /// </summary>
  public ICommand DiagnosticsCommand => new FuncCommand(
    FuncConvert.FromFunc<object, bool>(_ => this.IsDeveloperMode),
    FuncConvert.FromAction<object>(param =>
    {
      // Uses the raw SparqlQuery; this handler never writes NodeOutput, so the panel output stays
      // as the empty string set when the operation started.
      this.ExecuteSparqlOperation(this.SparqlQuery, FuncConvert.FromFunc<FSharpResult<string, string>, FSharpAsync<Unit>>(output =>
        ToAsync(() =>
        {
          var view = this.workspace.View;

          // The load task is not awaited, so the handler completes as soon as loading has begun.
          view.LoadDocumentAsync(new TextDocumentContent($"codegraph{System.IO.Path.GetRandomFileName()}.log", output.IsOk ? output.ResultValue : output.ErrorValue), false, null);

          return Task.CompletedTask;
        })));
    }));
}
