/*
 * Answers a get-source-code request with a windowed slice of one declaration's source text, or
 * with a typed failure result. GetSourceCodeWorkflow is the entry point. It wraps
 * GetSourceCodeRunner in a GeneratorStepper and a TryWithHandler, so an exception other than
 * cancellation becomes an UnknownError result through UnknownErrorHandler. The runner checks its
 * preconditions in a fixed order: request, snapshot, path, store, then query. Each early exit
 * returns a small result-code object whose Invoke stores a prepared result and reports completion.
 * On success, SourceResultBuilder turns the query result into the response. StateMachineResumer
 * drives the steps: it calls SetResult on completion, schedules an awaiter when one is left in
 * ResumptionData, and passes thrown exceptions to SetException.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using IcedTasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Syntax;
using static ReloadWorkspaceTasks.GetSourceCodeStateMachines;

namespace ReloadWorkspaceTasks {
  #nullable disable
  /// <summary>
  /// Groups the resumable-code pieces for the get-source-code task. They share the state-machine
  /// data type, whose Data.Result holds the final result and whose Data.MethodBuilder completes the
  /// returned task.
  /// </summary>
  internal static class GetSourceCodeStateMachines {
    /// <summary>
    /// Holds the MissingRequiredProperty failure that the runner returns when the request is null
    /// or has no path.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MissingPropertyResultCode {
      /// <summary>
      /// Assigned once by the constructor and never changed, so each Invoke writes the same result.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value;

      public MissingPropertyResultCode(McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value) {
        this.value = value;
      }

      /// <summary>
      /// Returning true tells the driving MoveNext that the step finished without suspending, so
      /// MoveNext at once calls SetResult with the value written here.
      /// </summary>
      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        // The result must be in sm.Data.Result before returning true, because
        // StateMachineResumer.MoveNext reads it from there.
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Holds the WorkspaceReloading failure, returned when the workspace provider has no snapshot
    /// yet.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class WorkspaceReloadingResultCode {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value;

      public WorkspaceReloadingResultCode(McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value) {
        this.value = value;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Holds a failed path-parse result converted to the response type, so the parser's own error
    /// passes through unchanged.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CastFailureResultCode {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value;

      public CastFailureResultCode(McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value) {
        this.value = value;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Holds the SourceFileNotFound failure returned when the snapshot has no object store. The
    /// message says the store, not a file, is missing.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class StoreUnavailableResultCode {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value;

      public StoreUnavailableResultCode(McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value) {
        this.value = value;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Holds the CalObjectNotFound failure, returned for every query error whose tag is not 1.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ObjectNotFoundResultCode {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value;

      public ObjectNotFoundResultCode(McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value) {
        this.value = value;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Holds the DeclarationNotFound failure, returned when the query error has tag 1. Its message
    /// points the caller to find_symbols.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DeclarationNotFoundResultCode {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value;

      public DeclarationNotFoundResultCode(McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value) {
        this.value = value;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Holds the finished success response built by SourceResultBuilder, so the state machine
    /// completes in the same step.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SuccessResultCode {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value;

      public SuccessResultCode(McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value) {
        this.value = value;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Builds the success response from a query result that is known to be Ok. It applies the
    /// request's window and parent options and writes paging hints for the caller.
    /// </summary>
    [Serializable]
    internal sealed class SourceResultBuilder : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>> {
      /// <summary>
      /// Supplies includeParent, startLineIndex, lineLimit and pathUri, which decide the slice and
      /// the hint text.
      /// </summary>
      public GetSourceCodeMcpData.Request request;
      /// <summary>
      /// Always the Ok case of the query result, because the runner creates this builder only after
      /// checking that Tag is 0.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpResult<SourceQueryResult, SourceQueryError> matchValue;

      [DebuggerNonUserCode]
      internal SourceResultBuilder(
        GetSourceCodeMcpData.Request request,
        FSharpResult<SourceQueryResult, SourceQueryError> matchValue) {
        this.request = request;
        this.matchValue = matchValue;
      }

      public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>> Invoke(
        Unit unitVar) {
        // ResultValue is read without a tag check. This is valid only because of the runner's Tag
        // test before construction.
        SourceQueryResult queryResult = this.matchValue.ResultValue;
        FSharpOption<PrismPathStepKind> memberKind = queryResult.memberKind;
        // Maps the member kind to a symbol kind by name: the kind's ToString text is parsed as an
        // enum name. A kind with no matching name gives None rather than an error, and
        // object-level results with no member kind also give None.
        FSharpOption<McpData.McpSymbolKind> symbolKind =
          memberKind != null && System.Enum.TryParse<McpData.McpSymbolKind>(memberKind.Value.ToString(), out var memberSymbolKind)
          ? FSharpOption<McpData.McpSymbolKind>.Some(memberSymbolKind)
          : (FSharpOption<McpData.McpSymbolKind>) null;

        // A missing includeParent option counts as false, so parent context is opt-in.
        FSharpOption<bool> includeParentOption = this.request.includeParent;
        bool includeParent = includeParentOption != null && includeParentOption.Value;
        FSharpOption<GetSourceCodeMcpData.ParentContext> parentContext;
        // Parent context is attached only for member-level reads with includeParent set. An
        // object-level read is already the parent, so it gets None even when asked.
        if (!includeParent || queryResult.memberKind == null)
          parentContext = (FSharpOption<GetSourceCodeMcpData.ParentContext>) null;
        else
          parentContext = FSharpOption<GetSourceCodeMcpData.ParentContext>.Some(
            new GetSourceCodeMcpData.ParentContext(
              "prism:" + queryResult.objectPrismPath.ToString(),
              McpData.McpObjectKindModule.toData(queryResult.objectType),
              queryResult.objectName,
              queryResult.objectId));

        // The total line count is computed once. It is then used for the slice, hasMore, the
        // truncated flag and every hint, so these values agree.
        int sourceTotalLength = LineWindow.count(queryResult.source);
        FSharpOption<int> startOption = this.request.startLineIndex;
        int requestedStart = startOption != null ? startOption.Value : 0;
        int startFromLine = 0 < requestedStart ? requestedStart : 0;
        FSharpOption<int> limitOption = this.request.lineLimit;
        // A missing lineLimit means 400 lines, and anything below 1 is raised to 1. A limit of 0
        // therefore still returns one line, and a zero-line window can come only from the start
        // position.
        int requestedLimit = limitOption != null ? limitOption.Value : 400;
        int maxLines = 1 < requestedLimit ? requestedLimit : 1;
        // The slice reports the start it used, the count it returned and the text. The code below
        // uses these reported values rather than the requested ones.
        SliceResult<int, int, string> slice =
          LineWindow.slice(queryResult.source, sourceTotalLength, startFromLine, maxLines);

        // Built from the object's path, not the member's. For a member read, it points the
        // find_symbols hint at the containing object.
        string objectUri = "prism:" + queryResult.objectPrismPath.ToString();
        // The caller's raw path string is kept as given, so the continuation hint repeats exactly
        // what the caller sent.
        string requestUri = this.request.pathUri;
        bool isObjectLevel = queryResult.memberKind == null;
        // Example: 1000 total lines, start 0, and 400 lines returned give 0+400 < 1000, so hasMore
        // is true. A window that reaches the last line makes it false.
        bool hasMore = slice.StartFromLine + slice.ReturnedLines < sourceTotalLength;

        // The notes are collected in order and joined into one hint string. The zero-line and
        // paging notes exclude each other, but the object-size note can be added after either.
        ListCollector<string> notes = default(ListCollector<string>);
        // An empty window gets a note telling the caller to restart below the total. This covers a
        // start at or past the end, and also a declaration with 0 lines.
        if (slice.ReturnedLines == 0) {
          notes.Add(
            $"startFromLine {slice.StartFromLine} is at or past the end of this declaration, which has {sourceTotalLength} line(s), so nothing was returned. Re-read with a startFromLine below {sourceTotalLength}.");
        } else if (hasMore) {
          int lastLine = slice.StartFromLine + slice.ReturnedLines - 1;
          int nextLine = slice.StartFromLine + slice.ReturnedLines;
          // The doubled braces in this interpolated string are literal braces. The note therefore
          // contains a ready-made JSON request with prismPathUri and startFromLine for the next
          // window.
          notes.Add(
            $"Returned lines {slice.StartFromLine}-{lastLine} of {sourceTotalLength}. Read the next window with {{\"request\":{{\"prismPathUri\":\"{requestUri}\",\"startFromLine\":{nextLine}}}}}, or pass a larger maxLines to get more per call.");
        }

        // This adds advice when the whole object is large. It applies only to object-level reads
        // of more than 400 lines, and it is independent of paging, so a 1000-line object read gets
        // both the paging note and this one.
        if (isObjectLevel && sourceTotalLength > 400) {
          notes.Add(
            $"This is an object-level read of {sourceTotalLength} lines. To locate a specific member instead of reading the whole object, call find_symbols scoped to {objectUri}, then get_source_code on the member's prismPathUri.");
        }

        // No notes give a None hint, not an empty string. Otherwise the notes are joined with
        // single spaces.
        FSharpList<string> noteList = notes.Close();
        FSharpOption<string> hint =
          noteList.IsEmpty
          ? (FSharpOption<string>) null
          : FSharpOption<string>.Some(StringModule.Concat(" ", noteList));

        // The response path is the resolved prismPath with the "prism:" prefix, which can differ
        // in form from the raw request string used in the hints.
        GetSourceCodeMcpData.GetSourceCodeResult response =
          new GetSourceCodeMcpData.GetSourceCodeResult(
            "prism:" + queryResult.prismPath.ToString(),
            McpData.McpObjectKindModule.toData(queryResult.objectType),
            queryResult.objectName,
            queryResult.objectId,
            symbolKind,
            queryResult.memberName,
            new GetSourceCodeMcpData.SourceRange(
              queryResult.range.startOffset, queryResult.range.endOffset, queryResult.range.startLine,
              queryResult.range.startColumn, queryResult.range.endLine, queryResult.range.endColumn),
            slice.Text,
            parentContext,
            sourceTotalLength,
            slice.ReturnedLines,
            slice.StartFromLine,
            slice.ReturnedLines < sourceTotalLength,
            hasMore,
            hint);
        // The success is wrapped directly. No await happens anywhere in building it, so the task
        // finishes in its first step.
        McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> success =
          McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>.NewSuccess(response);
        // Returning SuccessResultCode's Invoke as the resumable code lets the state machine store
        // the response and complete.
        return
          (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
          new GetSourceCodeStateMachines.SuccessResultCode(success).Invoke;
      }
    }

    /// <summary>
    /// Runs the checks and the query in order and returns the resumable code for the first failure
    /// or for the success. Each check relies on the ones before it, such as the request being
    /// non-null.
    /// </summary>
    [Serializable]
    internal sealed class GetSourceCodeRunner : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>> {
      public GetSourceCodeTool tool;
      public GetSourceCodeMcpData.Request request;

      [DebuggerNonUserCode]
      internal GetSourceCodeRunner(GetSourceCodeTool tool, GetSourceCodeMcpData.Request request) {
        this.tool = tool;
        this.request = request;
      }

      public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>> Invoke(
        Unit unitVar) {
        McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> result;
        // Checked first so that every later step can read request fields safely. A null request
        // and an empty pathUri both give MissingRequiredProperty.
        if (this.request == null || string.IsNullOrEmpty(this.request.pathUri)) {
          result =
            McpErrorModule.failure<GetSourceCodeMcpData.GetSourceCodeResult>(
              McpError.MissingRequiredProperty);
          return
            (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
            new GetSourceCodeStateMachines.MissingPropertyResultCode(result).Invoke;
        }

        // No snapshot makes the call fail fast with WorkspaceReloading instead of waiting. The
        // snapshot is read once, so the index and store below come from the same snapshot.
        FSharpOption<WorkspaceSnapshot>
          fsharpOption =
          this.tool.workspaceProvider.TrySnapshot;
        if (fsharpOption == null) {
          result =
            McpErrorModule.failure<GetSourceCodeMcpData.GetSourceCodeResult>(
              McpError.WorkspaceReloading);
          return
            (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
            new GetSourceCodeStateMachines.WorkspaceReloadingResultCode(result).Invoke;
        }

        WorkspaceSnapshot snapshot = fsharpOption.Value;
        WorkspaceSymbolIndex workspaceIndex = snapshot.symbols;
        // The path is parsed only after a snapshot exists. A workspace that is reloading therefore
        // reports WorkspaceReloading even when the path is malformed.
        McpData.Result<PrismPath>
          result1 =
          PrismToolServiceHelper.tryParsePrismPath(this.request.pathUri);
        // Any result that is not Success keeps its original error through castFailure, which
        // changes only the success type.
        if (!(result1 is McpData.Result<PrismPath>.Success parsed)) {
          result =
            McpErrorModule.castFailure<PrismPath, GetSourceCodeMcpData.GetSourceCodeResult>(result1);
          return
            (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
            new GetSourceCodeStateMachines.CastFailureResultCode(result).Invoke;
        }

        PrismPath prismPath = parsed._data;
        // An index without a store still cannot supply source text, so this case fails with an
        // explanatory message.
        FSharpOption<ObjectIndexStore> store = snapshot.store;
        if (store == null) {
          result =
            McpErrorModule.failureWithOpt<GetSourceCodeMcpData.GetSourceCodeResult>(
              FSharpOption<string>.Some("The workspace object store is not available; source text cannot be read."),
              McpError.SourceFileNotFound);
          return
            (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
            new GetSourceCodeStateMachines.StoreUnavailableResultCode(result).Invoke;
        }

        ObjectIndexStore workspaceStore = store.Value;
        FSharpResult<SourceQueryResult, SourceQueryError>
          sourceBodyResult = SourceQuery.run(prismPath, workspaceIndex, workspaceStore);
        // Tag 0 is the Ok case of an F# result. Any other tag is an error and is mapped to one of
        // two failure codes below.
        if (sourceBodyResult.Tag != 0) {
          // Only error tag 1 becomes DeclarationNotFound. Every other error tag falls into this
          // CalObjectNotFound branch, which names the path in its message.
          if (sourceBodyResult.ErrorValue.Tag != 1) {
            result =
              McpErrorModule.failureWithOpt<GetSourceCodeMcpData.GetSourceCodeResult>(
                FSharpOption<string>.Some("Object not found in the workspace: " + prismPath.ToString()),
                McpError.CalObjectNotFound);
            return
              (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
              new GetSourceCodeStateMachines.ObjectNotFoundResultCode(result).Invoke;
          }

          result =
            McpErrorModule.failureWithOpt<GetSourceCodeMcpData.GetSourceCodeResult>(
              FSharpOption<string>.Some(
                "Declaration not found: " + prismPath.ToString() + ". Use find_symbols to discover a valid declaration-level prismPathUri."),
              McpError.DeclarationNotFound);
          return
            (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
            new GetSourceCodeStateMachines.DeclarationNotFoundResultCode(result).Invoke;
        }

        // The builder is called at once, so the whole request runs synchronously inside the step
        // that GeneratorStepper starts.
        FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>
          builder = new GetSourceCodeStateMachines.SourceResultBuilder(this.request, sourceBodyResult);
        return builder.Invoke((Unit) null);
      }
    }

    /// <summary>
    /// Delays calling the runner until the state machine invokes this step. The runner's work,
    /// including any exception it throws, therefore happens inside the TryWithDynamic region set up
    /// by the workflow.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class GeneratorStepper {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>> generator;

      public GeneratorStepper(
        FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>> generator) {
        this.generator = generator;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        // Calls the generator and then runs the resumable code it returns against the same state
        // machine in one step.
        return this.generator.Invoke((Unit) null).Invoke(ref sm);
      }
    }

    /// <summary>
    /// Holds the UnknownError result built from an exception that is not a cancellation.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class UnknownErrorResultCode {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value;

      public UnknownErrorResultCode(McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> value) {
        this.value = value;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Catch handler for the workflow: it turns ordinary exceptions into a result and lets
    /// cancellation propagate. It holds no state, so the single shared Instance serves every call.
    /// </summary>
    [Serializable]
    internal sealed class UnknownErrorHandler : FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>> {
      [DebuggerNonUserCode]
      internal UnknownErrorHandler() {}

      public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>> Invoke(
        Exception ex) {
        McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult> result;
        // Ex.isCancel decides the split. Other exceptions become UnknownError with the detail
        // taken from the exception, so the caller gets a result instead of a faulted task.
        if (!Ex.isCancel(ex)) {
          result =
            McpErrorModule.failureWith<GetSourceCodeMcpData.GetSourceCodeResult>(
              McpErrorModule.detailOf(ex), McpError.UnknownError);
          return
            (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
            new GetSourceCodeStateMachines.UnknownErrorResultCode(result).Invoke;
        }

        // Cancellation is rethrown through ExceptionDispatchInfo, which keeps the original stack
        // trace. StateMachineResumer then catches it and passes it to SetException.
        ExceptionDispatchInfo.Capture(ex).Throw();
        // Throw always throws, so this null return is never reached. It exists only to satisfy the
        // method's return type.
        return (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>) null;
      }

      /// <summary>
      /// Set once in the static constructor and shared by every workflow instance.
      /// </summary>
      internal static readonly UnknownErrorHandler Instance;

      static UnknownErrorHandler() {
        GetSourceCodeStateMachines.UnknownErrorHandler.Instance = new UnknownErrorHandler();
      }
    }

    /// <summary>
    /// Pairs a computation with a catch handler so they run as one try/with step.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class TryWithHandler {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>> catchHandler;

      public TryWithHandler(
        ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>
          computation, FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>
          catchHandler) {
        this.computation = computation;
        this.catchHandler = catchHandler;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        // TryWithDynamic runs the computation inside a try. If the computation throws, it runs the
        // resumable code returned by the catch handler on the same state machine.
        return ResumableCode
          .TryWithDynamic<
            CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>,
            McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>(ref sm, this.computation,
            this.catchHandler);
      }
    }

    /// <summary>
    /// Entry workflow: it composes runner, stepper and try/with into the resumable code that the
    /// state machine runs first.
    /// </summary>
    [Serializable]
    internal sealed class GetSourceCodeWorkflow : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>> {
      public GetSourceCodeTool tool;
      public GetSourceCodeMcpData.Request request;

      [DebuggerNonUserCode]
      internal GetSourceCodeWorkflow(GetSourceCodeTool tool, GetSourceCodeMcpData.Request request) {
        this.tool = tool;
        this.request = request;
      }

      public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>> Invoke(
        Unit unitVar) {
        // A new runner per invocation captures this call's tool and request.
        FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>
          runner = new GetSourceCodeStateMachines.GetSourceCodeRunner(this.tool, this.request);
        ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>
          code =
          (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
          new GetSourceCodeStateMachines.GeneratorStepper(runner).Invoke;
        // The shared handler instance is used because it holds no per-call state.
        FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>
          @catch =
          GetSourceCodeStateMachines.UnknownErrorHandler.Instance;
        return
          (ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>)
          new GetSourceCodeStateMachines.TryWithHandler(code, @catch).Invoke;
      }
    }

    /// <summary>
    /// Like GeneratorStepper, it calls its generator again on each Invoke, so every step gets fresh
    /// resumable code from the generator.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResumableGeneratorStepper {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>> generator;

      public ResumableGeneratorStepper(
        FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>> generator) {
        this.generator = generator;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        // The generator's result is run at once against the same state machine, and its completion
        // flag is returned unchanged.
        return this.generator.Invoke((Unit) null).Invoke(ref sm);
      }
    }

    /// <summary>
    /// Adapts a stored resumable code to the Invoke shape used by the other step objects.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CodeRunner {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>> code;

      public CodeRunner(
        ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>, McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>
          code) {
        this.code = code;
      }

      internal bool Invoke(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        // Forwards the state machine by reference, so results written by the code land in the
        // caller's machine.
        return this.code.Invoke(ref sm);
      }
    }

    /// <summary>
    /// Drives the state machine when steps are run through dynamic resumption. Each MoveNext runs
    /// the current resumption function and then completes, schedules or faults the builder.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class StateMachineResumer : ResumptionDynamicInfo<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> initialResumptionFunc;
      /// <summary>
      /// The initial function goes to the base class, which exposes it as ResumptionFunc. A copy is
      /// also kept in this field.
      /// </summary>
      internal StateMachineResumer(ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> initialResumptionFunc) : base(initialResumptionFunc) { this.initialResumptionFunc = initialResumptionFunc; }

      public override void MoveNext(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm) {
        Exception exception = (Exception) null;
        try {
          // ResumptionData is cleared before each step, so an awaiter left by an earlier step is
          // not scheduled again.
          sm.ResumptionDynamicInfo.ResumptionData = (object) null;
          // True means the step finished. The result written into sm.Data.Result by a result-code
          // object is then handed to the builder.
          if (this.ResumptionFunc.Invoke(ref sm)) {
            sm.Data.MethodBuilder.SetResult(sm.Data.Result);
            return;
          }

          // On false, a step that suspends leaves its awaiter in ResumptionData. AwaitOnCompleted
          // then arranges for MoveNext to run again when that awaiter completes.
          object resumptionData = sm.ResumptionDynamicInfo.ResumptionData;
          if (resumptionData is ICriticalNotifyCompletion notifyCompletion) {
            ICriticalNotifyCompletion awaiter = notifyCompletion;
            sm.Data.MethodBuilder.AwaitOnCompleted<
              ICriticalNotifyCompletion,
              ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>>>(
              ref awaiter,
              ref sm);
          }
        } catch (Exception ex) {
          // A throw of a non-Exception object arrives wrapped in RuntimeWrappedException. It is
          // unwrapped here so that SetException receives the thrown object itself.
          object obj = ex is RuntimeWrappedException wrappedException ? wrappedException.WrappedException : (object) ex;
          Exception unwrapped = (Exception) obj;
          exception = unwrapped;
        }

        // SetException is called after the catch block and only when an exception was caught. A
        // normal return or a scheduled await leaves the task untouched.
        if (exception == null)
          return;
        sm.Data.MethodBuilder.SetException(exception);
      }

      /// <summary>
      /// Forwards to the method builder so it can associate the boxed state machine used for later
      /// resumptions.
      /// </summary>
      public override void SetStateMachine(
        ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>, AsyncTaskMethodBuilder<McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>>>> sm,
        IAsyncStateMachine state) {
        sm.Data.MethodBuilder.SetStateMachine(state);
      }
    }
  }
}
