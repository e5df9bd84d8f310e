/*
 * Answers a find-dependency-paths request as a cancellable task whose result is an McpData.Result
 * of FindDependencyPathsResult. FindPathsEntry puts FindPathsPreparation in a GeneratorStep inside
 * a CatchingComputation, so all three stages run under ExceptionToFailureHandler. Control passes
 * in a fixed order. FindPathsPreparation checks the request, takes one workspace snapshot and
 * parses both URIs. FindPathsValidation checks the path shape and the maxDepth and maxPaths
 * limits. FindPathsExecution runs DependencyPathQuery.find and pages the paths. Each exit point
 * stores its Result through its own ResultResumer class, and StateMachineResumer passes
 * sm.Data.Result, or an exception, to the method builder.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using IcedTasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

namespace ReloadWorkspaceTasks
{
  internal static partial class DependencyPathTasks
  {
    /// <summary>
    /// Result step for the first exit of FindPathsPreparation, taken when the request is null or
    /// fromUri or toUri is null or empty. Like every ResultResumer class in this file, it holds one
    /// finished Result and completes the state machine without waiting on anything.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerOne
    {
      /// <summary>
      /// The finished Result that Invoke writes into the state machine. The constructor sets it
      /// once, and nothing here changes it afterwards.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Receives the MissingRequiredProperty failure that FindPathsPreparation builds with no
      /// detail text.
      /// </summary>
      public ResultResumerOne(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Runs as the body of a ResumableCode. It copies value into sm.Data.Result and returns true,
      /// meaning the step finished without suspending. StateMachineResumer.MoveNext then passes
      /// sm.Data.Result to SetResult.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        // MoveNext reads the task result from sm.Data.Result. Without this write, SetResult would
        // receive whatever that slot already held.
        sm.Data.Result = value;
        // Returning true tells the caller that no awaiter was registered and the code has
        // completed.
        return true;
      }
    }

    /// <summary>
    /// Result step for the WorkspaceReloading failure. FindPathsPreparation uses it when the
    /// workspace provider has no snapshot at the moment of the call.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerTwo
    {
      /// <summary>
      /// Holds the WorkspaceReloading failure. No part of the request is kept in this object.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Created only on the no-snapshot path of FindPathsPreparation.
      /// </summary>
      public ResultResumerTwo(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Stores the failure as the task result and reports completion. The caller gets an answer at
      /// once and is not made to wait for a reload.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        // Sets the result slot that MoveNext passes to SetResult.
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Result step for a fromUri that tryParsePrismPath rejects. The stored value carries that
    /// parse error, recast by castFailure to the FindDependencyPathsResult type.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerThree
    {
      /// <summary>
      /// The recast parse failure for fromUri, keeping the error that tryParsePrismPath produced.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Reached before toUri is parsed, so a request with two bad URIs reports only the fromUri
      /// error.
      /// </summary>
      public ResultResumerThree(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Completes at once with the parse failure as the task result.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Result step for a toUri that fails to parse. Control reaches it only after fromUri has
    /// parsed successfully.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerFour
    {
      /// <summary>
      /// The recast parse failure for toUri.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Built from castFailure applied to toResult in FindPathsPreparation.
      /// </summary>
      public ResultResumerFour(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Writes the toUri failure into the state machine and ends the step with true.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Result step for the InvalidPath failure. FindPathsValidation returns it when either parsed
    /// path has a step count other than one.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerFive
    {
      /// <summary>
      /// InvalidPath failure whose detail text explains that object-level URIs without member steps
      /// are required.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Used before any maxDepth or maxPaths check runs. A request with both a member-step URI and
      /// a bad limit therefore reports only InvalidPath.
      /// </summary>
      public ResultResumerFive(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Completes the task with the InvalidPath failure.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Result step for a maxDepth below 1, for example an explicit 0 or -3.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerSix
    {
      /// <summary>
      /// InvalidRequest failure stating that maxDepth must be at least 1.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Only an explicit request value can lead here, because the default of 5 passes this check.
      /// </summary>
      public ResultResumerSix(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Ends the request with the low-maxDepth failure.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Result step for a maxDepth above 20. A value of exactly 20 passes and never reaches this
    /// step; 21 does.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerSeven
    {
      /// <summary>
      /// InvalidRequest failure whose message is formatted with the upper bound of 20.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Created only after the lower maxDepth check has passed.
      /// </summary>
      public ResultResumerSeven(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Writes the high-maxDepth failure into the state machine and completes.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Result step for a maxPaths below 1. Control reaches it only when both maxDepth checks have
    /// passed.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerEight
    {
      /// <summary>
      /// InvalidRequest failure stating that maxPaths must be at least 1.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Only an explicit request value can lead here, because the default of 10 passes.
      /// </summary>
      public ResultResumerEight(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Completes the task with the low-maxPaths failure.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Result step for a maxPaths above 50, for example 51. A value of exactly 50 is accepted.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerNine
    {
      /// <summary>
      /// InvalidRequest failure whose message is formatted with the upper bound of 50.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Last of the validation failures. Once it is passed, FindPathsValidation hands over to
      /// FindPathsExecution.
      /// </summary>
      public ResultResumerNine(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Ends the request with the high-maxPaths failure.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Function object that converts one McpObjectDependencyKind from the request into the index's
    /// ObjectDependencyType by calling DependencyPathHelpers.ofWireKind. It has no fields, so the
    /// single Instance serves every request.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ObjectDependencyKindMapper : FSharpFunc<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind, Vallavan.Index.ObjectDependencyType>
    {
      [DebuggerNonUserCode]
      internal ObjectDependencyKindMapper()
      {
      }

      /// <summary>
      /// ListModule.Map calls this once for each requested kind in FindPathsExecution. The mapping
      /// rule itself lives entirely in ofWireKind.
      /// </summary>
      public override Vallavan.Index.ObjectDependencyType Invoke(Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind k)
      {
        return Vallavan.Services.ModelContextProtocol.Tools.DependencyPathHelpers.ofWireKind(k);
      }

      /// <summary>
      /// One shared instance, created once. Because the class carries no state, no per-request copy
      /// is needed.
      /// </summary>
      internal static readonly DependencyPathTasks.ObjectDependencyKindMapper Instance = new DependencyPathTasks.ObjectDependencyKindMapper();
    }

    /// <summary>
    /// Result step for the ObjectNotFound query error. Its detail text prefixes the missing item
    /// with a fixed "Object not found in the workspace: " message.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerTen
    {
      /// <summary>
      /// CalObjectNotFound failure built from the query's ObjectNotFound case.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Created in FindPathsExecution only after find has returned an Error.
      /// </summary>
      public ResultResumerTen(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Completes the request with the not-found failure instead of an empty success.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Result step for the InvalidRequest query error. The query's own message is passed through
    /// unchanged as the failure detail.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerEleven
    {
      /// <summary>
      /// InvalidRequest failure whose detail is the string the query supplied.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Tested first among the query errors, before the ObjectNotFound cast.
      /// </summary>
      public ResultResumerEleven(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Writes the query's InvalidRequest failure into the state machine and completes.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Turns one DependencyPathHop from the query into the PathEdge returned to the client. It uses
    /// the snapshot's symbol index to describe the hop.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PathEdgeMapper : FSharpFunc<Vallavan.Services.WorkspaceQuery.DependencyPathHop, Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge>
    {
      /// <summary>
      /// Symbol index from the snapshot taken in FindPathsPreparation. Edges are therefore
      /// described from the same index the query searched.
      /// </summary>
      public Vallavan.Index.WorkspaceSymbolIndex symbols;

      [DebuggerNonUserCode]
      internal PathEdgeMapper(Vallavan.Index.WorkspaceSymbolIndex symbols)
      {
        this.symbols = symbols;
      }

      /// <summary>
      /// Calls DependencyPathHelpers.toPathEdge once for each hop, with the captured index as its
      /// first argument.
      /// </summary>
      public override Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge Invoke(Vallavan.Services.WorkspaceQuery.DependencyPathHop hop)
      {
        return Vallavan.Services.ModelContextProtocol.Tools.DependencyPathHelpers.toPathEdge(symbols, hop);
      }
    }

    /// <summary>
    /// Turns one found path, a list of hops, into a DependencyPath by mapping every hop through
    /// PathEdgeMapper.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DependencyPathBuilder : FSharpFunc<FSharpList<Vallavan.Services.WorkspaceQuery.DependencyPathHop>, Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath>
    {
      /// <summary>
      /// Index handed on to the PathEdgeMapper made for each path.
      /// </summary>
      public Vallavan.Index.WorkspaceSymbolIndex symbols;

      [DebuggerNonUserCode]
      internal DependencyPathBuilder(Vallavan.Index.WorkspaceSymbolIndex symbols)
      {
        this.symbols = symbols;
      }

      /// <summary>
      /// ListModule.Map keeps list order, so edge i of the result describes hop i. Example: a path
      /// of three hops yields three PathEdge values in the same order. An empty hop list gives a
      /// DependencyPath with no edges.
      /// </summary>
      public override Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath Invoke(FSharpList<Vallavan.Services.WorkspaceQuery.DependencyPathHop> path)
      {
        // A fresh PathEdgeMapper is made for each path. It carries only the index, so every path
        // is described the same way.
        return new Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath(Microsoft.FSharp.Collections.ListModule.Map<Vallavan.Services.WorkspaceQuery.DependencyPathHop, Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge>(new DependencyPathTasks.PathEdgeMapper(symbols), path));
      }
    }

    /// <summary>
    /// Result step for the single success exit, holding the paged FindDependencyPathsResult.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerTwelve
    {
      /// <summary>
      /// Success Result wrapping the pagination info, the truncation flag, the page of paths and
      /// the truncation hint.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Created at the end of FindPathsExecution, after paging and conversion are done.
      /// </summary>
      public ResultResumerTwelve(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Completes the task with the success Result. As with every step in this file, nothing is
      /// awaited.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Final stage. It receives request fields already checked by FindPathsValidation, runs the
    /// path query and turns its outcome into the final Result. Every return in its Invoke is one of
    /// the ResultResumer steps, so the stage never suspends.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FindPathsExecution : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>
    {
      /// <summary>
      /// The original request. It is still needed here for direction, dependencyTypes and paging,
      /// which the earlier stages do not check.
      /// </summary>
      public Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request request;

      /// <summary>
      /// Cancellation token passed to DependencyPathQuery.find through the query options.
      /// </summary>
      public CancellationToken ct;

      /// <summary>
      /// Snapshot symbol index, used both by the query and when converting hops into edges.
      /// </summary>
      public Vallavan.Index.WorkspaceSymbolIndex symbols;

      /// <summary>
      /// Start path. Validation has already confirmed it has exactly one step.
      /// </summary>
      public Vallavan.Syntax.PrismPath fromPath;

      /// <summary>
      /// Target path, also confirmed to have exactly one step.
      /// </summary>
      public Vallavan.Syntax.PrismPath toPath;

      /// <summary>
      /// Checked to lie in 1..20, and set to 5 when the request omitted it.
      /// </summary>
      public int maxDepth;

      /// <summary>
      /// Checked to lie in 1..50, and set to 10 when omitted. It is passed to both the query and
      /// truncationHint.
      /// </summary>
      public int maxPaths;

      /// <summary>
      /// Stores already-resolved values only. It performs no checks of its own.
      /// </summary>
      [DebuggerNonUserCode]
      internal FindPathsExecution(Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request request, CancellationToken ct, Vallavan.Index.WorkspaceSymbolIndex symbols, Vallavan.Syntax.PrismPath fromPath, Vallavan.Syntax.PrismPath toPath, int maxDepth, int maxPaths)
      {
        this.request = request;
        this.ct = ct;
        this.symbols = symbols;
        this.fromPath = fromPath;
        this.toPath = toPath;
        this.maxDepth = maxDepth;
        this.maxPaths = maxPaths;
      }

      /// <summary>
      /// Maps the request options onto DependencyPathQueryOptions and calls find synchronously. It
      /// then either maps a query error to an MCP failure or builds the paged success result.
      /// </summary>
      public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> Invoke(Unit unitVar)
      {
        // An absent direction is None, which is null at run time, and is treated as Out.
        Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection requestedDirection = request.direction != null ? request.direction.Value : Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection.Out;
        Vallavan.Services.WorkspaceQuery.ObjectDependencyDirection direction;
        // Only In maps to Inbound. Out and any other McpDirection value fall through to Outbound.
        switch (requestedDirection)
        {
          case Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection.In:
            direction = Vallavan.Services.WorkspaceQuery.ObjectDependencyDirection.Inbound;
            break;
          default:
            direction = Vallavan.Services.WorkspaceQuery.ObjectDependencyDirection.Outbound;
            break;
        }

        // Stays None unless the request names at least one kind. None and an empty list therefore
        // both reach the query as no kind filter.
        FSharpOption<FSharpSet<Vallavan.Index.ObjectDependencyType>> dependencyTypes = null;
        FSharpOption<FSharpList<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind>> requestedTypes = request.dependencyTypes;
        // Tests for None before reading Value, then skips the empty-list case.
        if (requestedTypes != null && !requestedTypes.Value.IsEmpty)
        {
          // Converts each wire kind with the shared ObjectDependencyKindMapper.
          FSharpList<Vallavan.Index.ObjectDependencyType> mappedTypes = Microsoft.FSharp.Collections.ListModule.Map<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind, Vallavan.Index.ObjectDependencyType>(DependencyPathTasks.ObjectDependencyKindMapper.Instance, requestedTypes.Value);
          // Building a set drops duplicates and ignores order. A request that names the same kind
          // twice filters the same as one that names it once.
          dependencyTypes = FSharpOption<FSharpSet<Vallavan.Index.ObjectDependencyType>>.Some(new FSharpSet<Vallavan.Index.ObjectDependencyType>(mappedTypes));
        }

        // 50000 is passed as a fixed argument next to maxDepth and maxPaths. It does not come from
        // the request.
        Vallavan.Services.WorkspaceQuery.DependencyPathQueryOptions options = new Vallavan.Services.WorkspaceQuery.DependencyPathQueryOptions(symbols, fromPath, toPath, direction, dependencyTypes, maxDepth, maxPaths, 50000, ct);
        // find returns an F# Result. Ok carries the path lists and an optional cut value; Error
        // carries a DependencyPathQueryError.
        FSharpResult<Vallavan.Services.WorkspaceQuery.DependencyPathQueryResult, Vallavan.Services.WorkspaceQuery.DependencyPathQueryError> queryResult = Vallavan.Services.WorkspaceQuery.DependencyPathQuery.find(options);
        Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> result;
        if (queryResult.IsError)
        {
          // The InvalidRequest case is handled first, and its message becomes the failure detail.
          if (queryResult.ErrorValue is Vallavan.Services.WorkspaceQuery.DependencyPathQueryError.InvalidRequest invalidRequest)
          {
            result = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(FSharpOption<string>.Some(invalidRequest.item), Vallavan.Services.ModelContextProtocol.Data.McpError.InvalidRequest);
            return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerEleven(result).Invoke);
          }
          // Any error that is not InvalidRequest is cast to ObjectNotFound. Another case would
          // throw InvalidCastException here, which then reaches ExceptionToFailureHandler.
          Vallavan.Services.WorkspaceQuery.DependencyPathQueryError.ObjectNotFound notFound = (Vallavan.Services.WorkspaceQuery.DependencyPathQueryError.ObjectNotFound)queryResult.ErrorValue;
          // The missing item is appended to a fixed prefix and reported with the CalObjectNotFound
          // code.
          result = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(FSharpOption<string>.Some(String.Concat("Object not found in the workspace: ", notFound.item)), Vallavan.Services.ModelContextProtocol.Data.McpError.CalObjectNotFound);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerTen(result).Invoke);
        }

        // On success, every found path list is available here, before paging.
        Vallavan.Services.WorkspaceQuery.DependencyPathQueryResult pathResult = queryResult.ResultValue;
        // The total is counted before paging, so the pagination info reports every found path and
        // not just this page. Example: if find returns 12 lists and the page holds 5, the total is
        // still 12.
        int totalPaths = pathResult.PathLists.Length;
        // resolveWith receives 200 and the request's paging, and returns the Limit and Offset used
        // below.
        Vallavan.Services.ModelContextProtocol.Data.PageWindow<int, int> page = Vallavan.Services.ModelContextProtocol.Data.McpPagination.resolveWith(200, request.paging);
        // apply selects the window given by page.Limit and page.Offset. Only those path lists go
        // on to conversion.
        FSharpList<FSharpList<Vallavan.Services.WorkspaceQuery.DependencyPathHop>> pagedPaths = Vallavan.Services.ModelContextProtocol.Data.McpPagination.apply<FSharpList<Vallavan.Services.WorkspaceQuery.DependencyPathHop>>(page.Limit, page.Offset, pathResult.PathLists);
        // Converts each selected path with DependencyPathBuilder, all sharing the snapshot index.
        FSharpList<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> paths = Microsoft.FSharp.Collections.ListModule.Map<FSharpList<Vallavan.Services.WorkspaceQuery.DependencyPathHop>, Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath>(new DependencyPathTasks.DependencyPathBuilder(symbols), pagedPaths);
        // The truncated flag is true exactly when find reported a cut value. truncationHint
        // receives that same value together with maxPaths.
        Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult found = new Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult(Vallavan.Services.ModelContextProtocol.Data.McpPagination.result(totalPaths, page.Limit, page.Offset), pathResult.CutValue != null, paths, Vallavan.Services.ModelContextProtocol.Tools.DependencyPathHelpers.truncationHint(maxPaths, pathResult.CutValue));
        // Wraps the finished payload as a Success for ResultResumerTwelve.
        result = Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>.NewSuccess(found);
        return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerTwelve(result).Invoke);
      }
    }

    /// <summary>
    /// Middle stage. It checks the parsed paths and numeric limits in a fixed order, and either
    /// returns a failure step or runs FindPathsExecution at once with the defaults filled in. The
    /// first failing check wins: path shape, then maxDepth too low, maxDepth too high, maxPaths too
    /// low, maxPaths too high.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FindPathsValidation : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>
    {
      /// <summary>
      /// Request whose maxDepth and maxPaths are read here. It is then passed on to execution for
      /// direction, kinds and paging.
      /// </summary>
      public Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request request;

      /// <summary>
      /// Token passed through unchanged to the execution stage.
      /// </summary>
      public CancellationToken ct;

      /// <summary>
      /// Snapshot index passed through unchanged.
      /// </summary>
      public Vallavan.Index.WorkspaceSymbolIndex symbols;

      /// <summary>
      /// Parsed start path, already unwrapped by FindPathsPreparation.
      /// </summary>
      public Vallavan.Syntax.PrismPath fromPath;

      /// <summary>
      /// Holds the parse Result for toUri. FindPathsPreparation passes it only after checking that
      /// it is a Success.
      /// </summary>
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath> failure;

      [DebuggerNonUserCode]
      internal FindPathsValidation(Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request request, CancellationToken ct, Vallavan.Index.WorkspaceSymbolIndex symbols, Vallavan.Syntax.PrismPath fromPath, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath> failure)
      {
        this.request = request;
        this.ct = ct;
        this.symbols = symbols;
        this.fromPath = fromPath;
        this.failure = failure;
      }

      public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> Invoke(Unit unitVar)
      {
        // This cast relies on the Success check made in FindPathsPreparation, and unwraps the
        // target path.
        Vallavan.Syntax.PrismPath toPath = ((Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath>.Success)failure)._data;
        Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> error;
        // Both ends must be single-step paths. Any other step count, such as an object followed by
        // a member step, is rejected with InvalidPath.
        if (fromPath.Length != 1 || toPath.Length != 1)
        {
          error = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(FSharpOption<string>.Some("find_dependency_paths requires object-level Prism Path URIs (e.g. prism:codeunit/Sales-Post) — no member steps."), Vallavan.Services.ModelContextProtocol.Data.McpError.InvalidPath);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerFive(error).Invoke);
        }

        // An absent maxDepth defaults to 5, which passes both checks below.
        int maxDepth = request.maxDepth != null ? request.maxDepth.Value : 5;
        // The bounds are inclusive. Values 1 and 20 are accepted; 0 and 21 are rejected.
        if (maxDepth < 1)
        {
          error = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(FSharpOption<string>.Some("maxDepth must be at least 1 (1 = direct dependency only)."), Vallavan.Services.ModelContextProtocol.Data.McpError.InvalidRequest);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerSix(error).Invoke);
        }
        // Checked only after the lower bound, so each out-of-range value gets exactly one failure.
        if (maxDepth > 20)
        {
          error = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(FSharpOption<string>.Some(String.Format("maxDepth must be at most {0}.", 20)), Vallavan.Services.ModelContextProtocol.Data.McpError.InvalidRequest);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerSeven(error).Invoke);
        }

        // An absent maxPaths defaults to 10.
        int maxPaths = request.maxPaths != null ? request.maxPaths.Value : 10;
        // The bounds are inclusive, 1 to 50.
        if (maxPaths < 1)
        {
          error = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(FSharpOption<string>.Some("maxPaths must be at least 1."), Vallavan.Services.ModelContextProtocol.Data.McpError.InvalidRequest);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerEight(error).Invoke);
        }
        // Last check. A value of 50 passes; 51 fails.
        if (maxPaths > 50)
        {
          error = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(FSharpOption<string>.Some(String.Format("maxPaths must be at most {0}.", 50)), Vallavan.Services.ModelContextProtocol.Data.McpError.InvalidRequest);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerNine(error).Invoke);
        }

        // All checks have passed. The execution stage receives the resolved limits rather than the
        // raw optional fields.
        FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> execution = new DependencyPathTasks.FindPathsExecution(request, ct, symbols, fromPath, toPath, maxDepth, maxPaths);
        // Invoked immediately with unit, passed as null. Nothing is awaited between validation and
        // execution.
        return execution.Invoke(null);
      }
    }

    /// <summary>
    /// First stage. It rejects incomplete requests, takes a single workspace snapshot and parses
    /// both Prism Path URIs, then hands over to FindPathsValidation.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FindPathsPreparation : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>
    {
      /// <summary>
      /// Owning tool. Only its workspaceProvider is read here.
      /// </summary>
      public Vallavan.Services.ModelContextProtocol.Tools.FindDependencyPathsTool Tool;

      /// <summary>
      /// Incoming request, which may be null and is checked before any field is read.
      /// </summary>
      public Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request request;

      /// <summary>
      /// Token passed on to later stages. This stage does not check it.
      /// </summary>
      public CancellationToken ct;

      [DebuggerNonUserCode]
      internal FindPathsPreparation(Vallavan.Services.ModelContextProtocol.Tools.FindDependencyPathsTool tool, Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request request, CancellationToken ct)
      {
        this.Tool = tool;
        this.request = request;
        this.ct = ct;
      }

      public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> Invoke(Unit unitVar)
      {
        Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> failed;
        // Request null is tested first, so the URI reads after it never dereference null. A null
        // URI and an empty URI both count as missing.
        if (request == null || string.IsNullOrEmpty(request.fromUri) || string.IsNullOrEmpty(request.toUri))
        {
          // Uses failure with no detail text, unlike the later checks that attach a message.
          failed = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failure<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(Vallavan.Services.ModelContextProtocol.Data.McpError.MissingRequiredProperty);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerOne(failed).Invoke);
        }
        // The snapshot is read from the provider once. All later stages get this snapshot's index
        // instead of reading the provider again.
        FSharpOption<Vallavan.Services.ModelContextProtocol.Tools.WorkspaceSnapshot> snapshot = Tool.workspaceProvider.TrySnapshot;
        // None means no snapshot is available. The call fails at once with WorkspaceReloading
        // instead of waiting.
        if (snapshot == null)
        {
          failed = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failure<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(Vallavan.Services.ModelContextProtocol.Data.McpError.WorkspaceReloading);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerTwo(failed).Invoke);
        }
        // The only part of the snapshot used by the later stages.
        Vallavan.Index.WorkspaceSymbolIndex symbols = snapshot.Value.symbols;
        // fromUri is parsed first. If it fails, toUri is never parsed and only the fromUri error
        // is reported.
        Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath> fromResult = Vallavan.Services.ModelContextProtocol.Tools.PrismToolServiceHelper.tryParsePrismPath(request.fromUri);
        if (!(fromResult is Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath>.Success fromSuccess))
        {
          // castFailure carries the parse failure over to the result type of this task.
          failed = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.castFailure<Vallavan.Syntax.PrismPath, Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(fromResult);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerThree(failed).Invoke);
        }
        // Unwraps the start path for validation.
        Vallavan.Syntax.PrismPath fromPath = fromSuccess._data;
        // Parsed only after fromUri has succeeded.
        Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath> toResult = Vallavan.Services.ModelContextProtocol.Tools.PrismToolServiceHelper.tryParsePrismPath(request.toUri);
        if (!(toResult is Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath>.Success))
        {
          // Same recasting as for fromUri, this time for the toUri error.
          failed = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.castFailure<Vallavan.Syntax.PrismPath, Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(toResult);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerFour(failed).Invoke);
        }
        // toResult is passed on whole; FindPathsValidation unwraps it.
        FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> validation = new DependencyPathTasks.FindPathsValidation(request, ct, symbols, fromPath, toResult);
        // Runs validation at once on the same call.
        return validation.Invoke(null);
      }
    }

    /// <summary>
    /// Delays building the stage code until the state machine runs it. Invoke calls the generator
    /// with unit and runs the returned ResumableCode on the same state machine. Because
    /// FindPathsEntry places this inside CatchingComputation, exceptions thrown by preparation,
    /// validation or execution are raised inside the try.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class GeneratorStep
    {
      /// <summary>
      /// Function that produces the stage code. In this file it is FindPathsPreparation.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> generator;

      /// <summary>
      /// Stores the generator without calling it.
      /// </summary>
      public GeneratorStep(FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> generator)
      {
        this.generator = generator;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        // Passes sm by reference, so the inner step writes sm.Data.Result on the real state
        // machine and not on a copy.
        return generator.Invoke(null).Invoke(ref sm);
      }
    }

    /// <summary>
    /// Result step used by ExceptionToFailureHandler for UnknownError failures built from a caught
    /// exception.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ResultResumerThirteen
    {
      /// <summary>
      /// UnknownError failure whose detail comes from McpErrorModule.detailOf.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value;

      /// <summary>
      /// Created only for exceptions that Ex.isCancel does not treat as cancellation.
      /// </summary>
      public ResultResumerThirteen(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Completes the task normally with the failure Result, so the caller sees a Result and not a
      /// faulted task.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Catch handler for the whole request. It converts an exception that is not a cancellation
    /// into an UnknownError failure Result and lets cancellations propagate.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExceptionToFailureHandler : FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>
    {
      /// <summary>
      /// Has no fields; the shared Default instance is the one used.
      /// </summary>
      [DebuggerNonUserCode]
      internal ExceptionToFailureHandler()
      {
      }

      public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> Invoke(Exception ex)
      {
        // Ex.isCancel decides which exceptions count as cancellation.
        if (!Vallavan.Basis.Ex.isCancel(ex))
        {
          // detailOf(ex) supplies the failure detail. The task then completes with a failure
          // Result instead of faulting.
          Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult> failed = Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWith<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>(Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.detailOf(ex), Vallavan.Services.ModelContextProtocol.Data.McpError.UnknownError);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.ResultResumerThirteen(failed).Invoke);
        }
        // Rethrows through ExceptionDispatchInfo so the original stack trace is kept. The
        // exception leaves TryWithDynamic and reaches the catch in MoveNext, which passes it to
        // SetException.
        ExceptionDispatchInfo.Capture(ex).Throw();
        // Never reached, since Throw always throws. It is present only to satisfy the return type.
        return null;
      }

      /// <summary>
      /// Single shared handler, used by FindPathsEntry for every request.
      /// </summary>
      internal static readonly DependencyPathTasks.ExceptionToFailureHandler Default = new DependencyPathTasks.ExceptionToFailureHandler();
    }

    /// <summary>
    /// Wraps a computation and a handler in ResumableCode.TryWithDynamic. That call runs the
    /// computation and, if it throws, runs the code the handler returns for that exception.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CatchingComputation
    {
      /// <summary>
      /// The protected body. In this file it is the GeneratorStep around FindPathsPreparation.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> computation;

      /// <summary>
      /// Maps a caught exception to the code that produces the result instead. In this file it is
      /// ExceptionToFailureHandler.Default.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> catchHandler;

      /// <summary>
      /// Keeps both parts so the try can be entered when the state machine runs the step.
      /// </summary>
      public CatchingComputation(ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> computation, FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> catchHandler)
      {
        this.computation = computation;
        this.catchHandler = catchHandler;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        // Returns the completion flag from TryWithDynamic, which is that of the body or, after an
        // exception, that of the handler's step.
        return ResumableCode.TryWithDynamic<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(ref sm, computation, catchHandler);
      }
    }

    /// <summary>
    /// Builds the code for one request: preparation deferred by GeneratorStep and wrapped by
    /// CatchingComputation with the shared ExceptionToFailureHandler. Creating it runs nothing. The
    /// work starts when the returned ResumableCode is invoked on the state machine.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FindPathsEntry : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>
    {
      /// <summary>
      /// Tool whose workspace provider the preparation stage reads.
      /// </summary>
      public Vallavan.Services.ModelContextProtocol.Tools.FindDependencyPathsTool Tool;

      /// <summary>
      /// Request as received, not yet checked.
      /// </summary>
      public Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request request;

      /// <summary>
      /// Cancellation token for the whole request.
      /// </summary>
      public CancellationToken ct;

      [DebuggerNonUserCode]
      internal FindPathsEntry(Vallavan.Services.ModelContextProtocol.Tools.FindDependencyPathsTool tool, Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request request, CancellationToken ct)
      {
        this.Tool = tool;
        this.request = request;
        this.ct = ct;
      }

      public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> Invoke(Unit unitVar)
      {
        // Preparation gets the same tool, request and token. It is not invoked here.
        FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> preparation = new DependencyPathTasks.FindPathsPreparation(Tool, request, ct);
        // GeneratorStep makes preparation run only when the body runs, which is inside the try
        // below.
        ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> body = new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.GeneratorStep(preparation).Invoke);
        // The shared handler. It has no per-request state.
        FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> handler = DependencyPathTasks.ExceptionToFailureHandler.Default;
        // The returned code is the whole task body: the try around preparation, then validation
        // and execution.
        return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>(new DependencyPathTasks.CatchingComputation(body, handler).Invoke);
      }
    }

    /// <summary>
    /// Same shape as GeneratorStep. It calls a stored generator with unit and runs the returned
    /// code on the given state machine.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class GeneratorRunner
    {
      /// <summary>
      /// Generator whose code is built each time Invoke runs.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> generator;

      public GeneratorRunner(FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>> generator)
      {
        // Stores the generator without calling it.
        this.generator = generator;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        // Runs the generated code on the caller's state machine and returns its completion flag.
        return generator.Invoke(null).Invoke(ref sm);
      }
    }

    /// <summary>
    /// Runs a stored ResumableCode on the given state machine and returns its completion flag. It
    /// adds no behaviour of its own.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CodeRunner
    {
      /// <summary>
      /// Code to run, stored as given.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> code;

      public CodeRunner(ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>> code)
      {
        this.code = code;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        // Forwards the state machine by reference, so results are written to the real instance.
        return code.Invoke(ref sm);
      }
    }

    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class StateMachineResumer : ResumptionDynamicInfo<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>>
    {
      /// <summary>
      /// Starting resumption function. It is also handed to the base class, which exposes the
      /// current one as ResumptionFunc.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> initialResumptionFunc;
      /// <summary>
      /// Passes the starting function to the base class before storing its own copy.
      /// </summary>
      internal StateMachineResumer(ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> initialResumptionFunc) : base(initialResumptionFunc)
      {
          this.initialResumptionFunc = initialResumptionFunc;
      }

      /// <summary>
      /// Drives one step of the state machine. It runs the current ResumptionFunc, then either
      /// completes the builder with sm.Data.Result, registers an awaiter for later resumption, or
      /// fails the builder with the caught exception.
      /// </summary>
      public override void MoveNext(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm)
      {
        Exception error = null;
        try
        {
          // Cleared before each step, so an awaiter stored by an earlier suspension is not
          // mistaken for a new one below.
          sm.ResumptionDynamicInfo.ResumptionData = null;
          // True means the code has finished. Every result step in this file returns true.
          if (ResumptionFunc.Invoke(ref sm))
          {
            // Completes the task with the Result that the last step wrote.
            sm.Data.MethodBuilder.SetResult(sm.Data.Result);
          }
          else
          {
            // A false return with an ICriticalNotifyCompletion in ResumptionData means the code
            // suspended on that awaiter.
            ICriticalNotifyCompletion awaiter = sm.ResumptionDynamicInfo.ResumptionData as ICriticalNotifyCompletion;
            // If the code returned false without storing an awaiter, MoveNext does nothing more on
            // this call.
            if (awaiter != null)
            {
              // The builder calls MoveNext again when the awaiter completes.
              sm.Data.MethodBuilder.AwaitOnCompleted<ICriticalNotifyCompletion, ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>>>(ref awaiter, ref sm);
            }
          }
        }
        catch (Exception caught)
        {
          object unwrapped = caught is RuntimeWrappedException ? ((RuntimeWrappedException)caught).WrappedException : caught;
          error = (Exception)unwrapped;
        }
        // The exception is kept, and SetException is called only after the catch block has ended.
        if (error == null)
        {
          return;
        }
        // Faults the task. Cancellations rethrown by ExceptionToFailureHandler also end here.
        sm.Data.MethodBuilder.SetException(error);
      }

      /// <summary>
      /// Forwards the boxed state machine to the method builder, which needs it to resume the right
      /// instance.
      /// </summary>
      public override void SetStateMachine(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>>>> sm, IAsyncStateMachine state)
      {
        sm.Data.MethodBuilder.SetStateMachine(state);
      }
    }
  }
}
