/*
 * Runs a find-object-dependencies request as IcedTasks resumable code that produces an
 * McpData.Result, so expected failures come back as values rather than exceptions.
 * FindDependenciesEntry builds the chain. FindDependenciesValidator checks the request, reads one
 * workspace snapshot, parses the Prism path and bounds maxDepth. It then passes the symbols, path
 * and depth to FindDependenciesBody, which runs ObjectDependencyQuery.find, pages the hits and
 * maps them to Dependency nodes. A try/with around the chain turns exceptions that are not
 * cancellations into an UnknownError result and rethrows cancellations. Each outcome is held by a
 * small step object that writes its Result into the state machine's Data.Result, and
 * DynamicResumptionInfo then hands that value, a pending await or a caught exception to the
 * AsyncTaskMethodBuilder.
 */
using IcedTasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.WorkspaceQuery;

namespace ReloadWorkspaceTasks
{
  /// <summary>
  /// Holds the function objects and step objects that make up the find-dependencies chain. Each
  /// instance carries only the values given to its constructor, and the two static Instance fields
  /// hold objects with no fields at all.
  /// </summary>
  internal static class ComputationHelpers
  {
    /// <summary>
    /// Function object handed to ListModule.Map to turn each requested wire kind into the index's
    /// ObjectDependencyType through ObjectDependencyHelpers.ofWireKind. It holds no state, so one
    /// shared Instance serves every request.
    /// </summary>
    [Serializable]
    internal sealed class KindToDependencyType : FSharpFunc<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind, Vallavan.Index.ObjectDependencyType>
    {
      [DebuggerNonUserCode]
      internal KindToDependencyType()
      {
      }

      /// <summary>
      /// All the work is delegated to ofWireKind. Any exception it throws leaves ListModule.Map and
      /// FindDependenciesBody and is caught by the try/with that FindDependenciesEntry builds.
      /// </summary>
      public override sealed Vallavan.Index.ObjectDependencyType Invoke(Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind k)
      {
        return Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyHelpers.ofWireKind(k);
      }

      /// <summary>
      /// FindDependenciesBody passes this shared instance to ListModule.Map, so mapping the
      /// requested kinds allocates no new converter.
      /// </summary>
      internal static readonly ComputationHelpers.KindToDependencyType Instance = new ComputationHelpers.KindToDependencyType();
    }

    /// <summary>
    /// Completion step for the missing-request or missing-URI failure. It holds a ready Result and,
    /// when run, stores it in the state machine and reports that the code has finished.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepA
    {
      /// <summary>
      /// The Result that is copied into sm.Data.Result. The constructor sets it once.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepA(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      /// <summary>
      /// Returning true tells DynamicResumptionInfo.MoveNext that the code finished without
      /// suspending, so MoveNext calls SetResult with Data.Result. A false return would make
      /// MoveNext look for an awaiter in ResumptionData instead.
      /// </summary>
      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        // MoveNext reads Data.Result right after this returns true. The assignment must therefore
        // come first, or the task would complete with whatever Data.Result held before.
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Completion step for the case where the workspace provider has no snapshot. It carries the
    /// WorkspaceReloading failure into Data.Result and reports completion.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepB
    {
      /// <summary>
      /// The WorkspaceReloading Result built by the validator.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepB(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Completion step for a Prism path URI that failed to parse. It carries the parser's own
    /// failure, re-typed to the response type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepC
    {
      /// <summary>
      /// The failure from tryParsePrismPath after castFailure, so its error code and detail are
      /// those the parser produced.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepC(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Completion step for a parsed path whose length is not 1. It carries the InvalidPath failure
    /// with its explanatory text.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepD
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepD(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Completion step for a maxDepth below 1. It carries an InvalidRequest failure whose text
    /// states the lower bound.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepE
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepE(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Completion step for a maxDepth above 20. It carries an InvalidRequest failure whose message
    /// is formatted with the limit.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepF
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepF(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Completion step for query errors other than InvalidRequest. It carries the CalObjectNotFound
    /// failure naming the requested path.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepH
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepH(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Completion step for an InvalidRequest error from the query. The query's own message is
    /// passed through as the detail.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepI
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepI(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Function object given to ListModule.Map over the paged query hits. It unpacks each pair of
    /// an ObjectReference and its set of dependency types, then builds the wire Dependency through
    /// ObjectDependencyHelpers.toDependencyNode.
    /// </summary>
    [Serializable]
    internal sealed class DependencyNodeMapper : FSharpFunc<Tuple<Vallavan.Syntax.ObjectReference, FSharpSet<Vallavan.Index.ObjectDependencyType>>, Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Dependency>
    {
      /// <summary>
      /// Symbol index taken from the snapshot the validator read. Nodes are therefore built from
      /// the same index the query searched.
      /// </summary>
      public Vallavan.Index.WorkspaceSymbolIndex symbols;

      [DebuggerNonUserCode]
      internal DependencyNodeMapper(Vallavan.Index.WorkspaceSymbolIndex symbols)
      {
        this.symbols = symbols;
      }

      /// <summary>
      /// Only the page of hits reaches this mapper, so node construction runs once per returned
      /// item, not once per total hit.
      /// </summary>
      public override sealed Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Dependency Invoke(Tuple<Vallavan.Syntax.ObjectReference, FSharpSet<Vallavan.Index.ObjectDependencyType>> tupledArg)
      {
        Vallavan.Syntax.ObjectReference item = tupledArg.Item1;
        FSharpSet<Vallavan.Index.ObjectDependencyType> item1 = tupledArg.Item2;
        return Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyHelpers.toDependencyNode(this.symbols, item, item1);
      }
    }

    /// <summary>
    /// Completion step for the successful query. It carries the FindObjectDependenciesResult
    /// wrapped in Result.Success.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepJ
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepJ(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Runs the query once the validator has accepted the request. It turns the request options
    /// into ObjectDependencyQueryOptions, calls ObjectDependencyQuery.find, and translates query
    /// errors into MCP errors. On success it builds a paged FindObjectDependenciesResult. All work
    /// happens synchronously inside Invoke, and the return value is a single completion step
    /// carrying the outcome.
    /// </summary>
    [Serializable]
    internal sealed class FindDependenciesBody : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>
    {
      /// <summary>
      /// The original request, read here for direction, dependencyTypes and paging. The validator
      /// checked only its URI and maxDepth.
      /// </summary>
      public Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Request request;

      /// <summary>
      /// Forwarded into ObjectDependencyQueryOptions. The body itself never tests it.
      /// </summary>
      public CancellationToken ct;

      public Vallavan.Index.WorkspaceSymbolIndex symbols;

      /// <summary>
      /// Parsed start path. The validator has already required its Length to be exactly 1.
      /// </summary>
      public Vallavan.Syntax.PrismPath path;

      /// <summary>
      /// Depth the validator already limited to the range 1 through 20. A request that omitted
      /// maxDepth arrives here as 1.
      /// </summary>
      public int maxDepth;

      [DebuggerNonUserCode]
      internal FindDependenciesBody(Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Request request, CancellationToken ct, Vallavan.Index.WorkspaceSymbolIndex symbols, Vallavan.Syntax.PrismPath path, int maxDepth)
      {
        this.request = request;
        this.ct = ct;
        this.symbols = symbols;
        this.path = path;
        this.maxDepth = maxDepth;
      }

      public override sealed ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>> Invoke(Unit unitVar)
      {
        // Direction defaults to Out when the request omits it. Only In selects Inbound, and any
        // other value maps to Outbound.
        FSharpOption<Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection> value = this.request.direction;
        Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection mcpDirection = value == null ? Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection.Out : value.Value;
        Vallavan.Services.WorkspaceQuery.ObjectDependencyDirection objectDependencyDirection = mcpDirection == Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection.In ? Vallavan.Services.WorkspaceQuery.ObjectDependencyDirection.Inbound : Vallavan.Services.WorkspaceQuery.ObjectDependencyDirection.Outbound;
        // The type filter stays None unless the request lists at least one kind, so a missing list
        // and an empty list both mean no filtering. A non-null TailOrNull is how a non-empty F#
        // list is recognised.
        FSharpOption<FSharpSet<Vallavan.Index.ObjectDependencyType>> some = null;
        FSharpOption<FSharpList<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind>> obj = this.request.dependencyTypes;
        if (obj != null)
        {
          FSharpOption<FSharpList<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind>> fsharpOption = obj;
          if (fsharpOption.Value.TailOrNull != null)
          {
            FSharpList<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> value1 = fsharpOption.Value;
            // Building an FSharpSet drops duplicates, so listing a kind twice filters the same as
            // listing it once. Distinct wire kinds that ofWireKind maps to the same type also
            // collapse to one entry.
            FSharpSet<Vallavan.Index.ObjectDependencyType> objectDependencyType = new FSharpSet<Vallavan.Index.ObjectDependencyType>(ListModule.Map<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind, Vallavan.Index.ObjectDependencyType>(ComputationHelpers.KindToDependencyType.Instance, value1));
            some = FSharpOption<FSharpSet<Vallavan.Index.ObjectDependencyType>>.Some(objectDependencyType);
          }
        }
        // The query receives, in positional order, the symbol index the validator captured, the
        // one-step path, the direction, the optional type filter, the validated depth and the
        // request's token.
        ObjectDependencyQueryOptions queryOptions = new ObjectDependencyQueryOptions(this.symbols, this.path, objectDependencyDirection, some, this.maxDepth, this.ct);
        FSharpResult<ObjectDependencyQueryResult, ObjectDependencyQueryError> fsharpResult = ObjectDependencyQuery.find(queryOptions);
        // Query failures are split two ways. InvalidRequest passes its message through with
        // McpError.InvalidRequest. Every other error case is reported as CalObjectNotFound, with
        // the requested path in the text.
        if (!fsharpResult.IsOk)
        {
          ObjectDependencyQueryError error = fsharpResult.ErrorValue;
          if (!(error is ObjectDependencyQueryError.InvalidRequest))
          {
            // The path's ToString is appended so the caller sees which object was looked up.
            Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> mcpError = McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>(FSharpOption<string>.Some("Object not found in the workspace: " + this.path.ToString()), Vallavan.Services.ModelContextProtocol.Data.McpError.CalObjectNotFound);
            return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepH(mcpError).Invoke);
          }
          // The type test above ensures this cast succeeds. The case's item string becomes the
          // error detail unchanged.
          string item = ((ObjectDependencyQueryError.InvalidRequest) error).item;
          McpError item1 = McpError.InvalidRequest;
          Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> mcpError1 = McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>(FSharpOption<string>.Some(item), item1);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepI(mcpError1).Invoke);
        }
        ObjectDependencyQueryResult objectDependencyQueryResult = fsharpResult.ResultValue;
        // The total is taken from the full dependency list before paging, so page metadata and the
        // reachability summary count every hit, not just the returned slice. For example, if the
        // query returns 450 hits, the total stays 450 whatever page is requested.
        int length = objectDependencyQueryResult.dependencies.Length;
        // The window comes from the request's paging together with the constant 200 passed to
        // resolveWith. The same resolved Limit and Offset both slice the list and describe the
        // page, so the returned items and the page metadata come from one window.
        PageWindow<int, int> pageWindow = McpPagination.resolveWith(200, this.request.paging);
        FSharpList<Tuple<Vallavan.Syntax.ObjectReference, FSharpSet<Vallavan.Index.ObjectDependencyType>>> tuples = McpPagination.apply<Tuple<Vallavan.Syntax.ObjectReference, FSharpSet<Vallavan.Index.ObjectDependencyType>>>(pageWindow.Limit, pageWindow.Offset, objectDependencyQueryResult.dependencies);
        FSharpList<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Dependency> list = ListModule.Map<Tuple<Vallavan.Syntax.ObjectReference, FSharpSet<Vallavan.Index.ObjectDependencyType>>, Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Dependency>(new ComputationHelpers.DependencyNodeMapper(this.symbols), tuples);
        // The reachability summary is attached only for transitive queries. With maxDepth 1, the
        // default, it is None. With 2 or more it reports the total hit count, the deepest level
        // reached and the cycle count from the query result.
        FSharpOption<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.ObjectReachabilitySummary> fsharpOption1 = this.maxDepth <= 1 ? null : FSharpOption<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.ObjectReachabilitySummary>.Some(new Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.ObjectReachabilitySummary(length, objectDependencyQueryResult.maxDepthReached, objectDependencyQueryResult.cycleCount));
        Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult pageResult = McpPagination.result(length, pageWindow.Limit, pageWindow.Offset);
        FSharpOption<Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection> requestedDirection = this.request.direction;
        // Direction is recomputed with the same Out default, so the response echoes the direction
        // that was actually used even when the request left it empty.
        Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection direction = requestedDirection == null ? Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection.Out : requestedDirection.Value;
        Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult findObjectDependenciesResult = new Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult(pageResult, direction, list, fsharpOption1);
        // Success is wrapped in a completion step just like the failures, so the caller gets one
        // shape whatever the outcome.
        Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> result = Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>.NewSuccess(findObjectDependenciesResult);
        return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepJ(result).Invoke);
      }
    }

    /// <summary>
    /// Checks the request in a fixed order and stops at the first failure, returning a completion
    /// step with that error. The checks are: missing request or URI, no workspace snapshot,
    /// unparseable Prism path, a path length other than 1, then a maxDepth outside 1 to 20. Only
    /// when all pass does it build FindDependenciesBody and run it inline, passing the snapshot's
    /// symbol index so the later steps work against that one snapshot.
    /// </summary>
    [Serializable]
    internal sealed class FindDependenciesValidator : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>
    {
      /// <summary>
      /// Tool whose workspaceProvider supplies the snapshot. Nothing else on it is read here.
      /// </summary>
      public Vallavan.Services.ModelContextProtocol.Tools.FindObjectDependenciesTool Tool;

      public Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Request request;

      public CancellationToken ct;

      [DebuggerNonUserCode]
      internal FindDependenciesValidator(Vallavan.Services.ModelContextProtocol.Tools.FindObjectDependenciesTool tool, Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Request request, CancellationToken ct)
      {
        this.Tool = tool;
        this.request = request;
        this.ct = ct;
      }

      public override sealed ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>> Invoke(Unit unitVar)
      {
        // The null test comes first, so the URI read that follows never dereferences a null
        // request. A null request, a null URI and an empty URI all produce
        // MissingRequiredProperty.
        int num = this.request == null ? 1 : 0;
        if (num != 0 || string.IsNullOrEmpty(this.request.prismPathUri))
        {
          McpError missingProperty = McpError.MissingRequiredProperty;
          Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> failure = McpErrorModule.failure<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>(missingProperty);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepA(failure).Invoke);
        }
        // TrySnapshot is read once, before the URI is parsed. While it is None, even a badly
        // formed URI reports WorkspaceReloading rather than a path error.
        FSharpOption<Vallavan.Services.ModelContextProtocol.Tools.WorkspaceSnapshot> trySnapshot = this.Tool.workspaceProvider.TrySnapshot;
        if (trySnapshot == null)
        {
          Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> workspaceReloading = McpErrorModule.failure<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>(McpError.WorkspaceReloading);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepB(workspaceReloading).Invoke);
        }
        FSharpOption<Vallavan.Services.ModelContextProtocol.Tools.WorkspaceSnapshot> fsharpOption = trySnapshot;
        Vallavan.Services.ModelContextProtocol.Tools.WorkspaceSnapshot value = fsharpOption.Value;
        // Only the symbol index is kept from the snapshot, and the same reference goes to both the
        // query and the node mapper.
        Vallavan.Index.WorkspaceSymbolIndex symbols = value.symbols;
        // A parse failure keeps its own error: castFailure re-types the failed Result to the
        // response type instead of replacing it with a new error.
        Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath> result = Vallavan.Services.ModelContextProtocol.Tools.PrismToolServiceHelper.tryParsePrismPath(this.request.prismPathUri);
        if (!(result is Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath>.Success))
        {
          Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> result1 = McpErrorModule.castFailure<Vallavan.Syntax.PrismPath, Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>(result);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepC(result1).Invoke);
        }
        Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath>.Success success = result as Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Syntax.PrismPath>.Success;
        Vallavan.Syntax.PrismPath value1 = success._data;
        Vallavan.Syntax.PrismPath startPath = value1;
        // Any path whose Length is not exactly 1 is rejected with InvalidPath. A path that adds a
        // member step after the object is the case the message describes.
        if (startPath.Length != 1)
        {
          FSharpOption<string> some = FSharpOption<string>.Some("find_object_dependencies requires an object-level Prism Path URI (e.g. prism:codeunit/Sales-Post) — no member step.");
          McpError invalidPath = McpError.InvalidPath;
          Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> result2 = McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>(some, invalidPath);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepD(result2).Invoke);
        }
        bool flag;
        int num1;
        // A missing maxDepth means 1, which the error text below describes as direct dependencies
        // only.
        if (this.request.maxDepth != null)
        {
          FSharpOption<int> requestedMaxDepth = this.request.maxDepth;
          num1 = requestedMaxDepth.Value;
        }
        else
          num1 = 1;
        int num2 = num1;
        // Lower bound: 0 or any negative value fails with InvalidRequest before the upper bound is
        // checked.
        flag = num2 < 1;
        if (flag)
        {
          FSharpOption<string> some1 = FSharpOption<string>.Some("maxDepth must be at least 1 (1 = direct dependencies only).");
          McpError invalidRequest = McpError.InvalidRequest;
          Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> result1 = McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>(some1, invalidRequest);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepE(result1).Invoke);
        }
        bool flag1;
        // The upper bound of 20 is inclusive, so 20 passes and 21 fails. The message is formatted
        // with the same 20 filled into its placeholder, giving "maxDepth must be at most 20."
        if (num2 <= 20)
          flag1 = false;
        else
          flag1 = true;
        if (flag1)
        {
          PrintfFormat<string, Unit, string, string, int> printfFormat = new PrintfFormat<string, Unit, string, string, int>("maxDepth must be at most %P().", new object[1]
          {
            20
          }, null);
          FSharpOption<string> some1 = FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(printfFormat));
          McpError invalidRequest = McpError.InvalidRequest;
          Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> result1 = McpErrorModule.failureWithOpt<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>(some1, invalidRequest);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepF(result1).Invoke);
        }
        // The body runs directly inside this call rather than as a separate step. Its completion
        // step becomes this method's result, and any exception it throws reaches the surrounding
        // try/with.
        return new ComputationHelpers.FindDependenciesBody(this.request, this.ct, symbols, startPath, num2).Invoke(null);
      }
    }

    /// <summary>
    /// Turns a generator that takes unit into resumable code. Each run calls the generator to get
    /// fresh resumable code and runs it at once on the same state machine. FindDependenciesEntry
    /// uses it so that validation happens when the code executes, not when the chain is assembled.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResumableGeneratorRunner
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>> generator;

      public ResumableGeneratorRunner(FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>> generator)
      {
        this.generator = generator;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        // The generator is called on every invocation, so running this code again repeats
        // validation and the query instead of replaying a stored result.
        return this.generator.Invoke(null).Invoke(ref sm);
      }
    }

    /// <summary>
    /// Completion step for an unexpected exception. It carries the UnknownError Result built by
    /// UnexpectedErrorHandler.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResultStepG
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value;

      public ResultStepG(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> value)
      {
        this.value = value;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        sm.Data.Result = this.value;
        return true;
      }
    }

    /// <summary>
    /// Catch handler for the whole chain. An exception that Ex.isCancel does not treat as
    /// cancellation becomes an UnknownError result carrying McpErrorModule.detailOf(ex). A
    /// cancellation is rethrown, so it reaches the method builder instead of becoming a Result.
    /// </summary>
    [Serializable]
    internal sealed class UnexpectedErrorHandler : FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>
    {
      [DebuggerNonUserCode]
      internal UnexpectedErrorHandler()
      {
      }

      public override sealed ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>> Invoke(Exception ex)
      {
        if (!Vallavan.Basis.Ex.isCancel(ex))
        {
          Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult> unknownError = McpErrorModule.failureWith<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>(McpErrorModule.detailOf(ex), McpError.UnknownError);
          return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResultStepG(unknownError).Invoke);
        }
        // ExceptionDispatchInfo keeps the original stack trace on the rethrow. Throw never
        // returns, so the null return only satisfies the signature.
        ExceptionDispatchInfo.Capture(ex).Throw();
        return null;
      }

      /// <summary>
      /// Holds no state, so one shared instance serves every request.
      /// </summary>
      internal static readonly ComputationHelpers.UnexpectedErrorHandler Instance = new ComputationHelpers.UnexpectedErrorHandler();
    }

    /// <summary>
    /// Pairs a computation with its catch handler and runs them through
    /// ResumableCode.TryWithDynamic. An exception thrown while the computation runs, during
    /// validation, the query or node mapping, goes to the handler, whose resumable code then
    /// supplies the result.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class TryWithCatch
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>> computation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>> catchHandler;

      public TryWithCatch(ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>> computation, FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>> catchHandler)
      {
        this.computation = computation;
        this.catchHandler = catchHandler;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        return ResumableCode.TryWithDynamic<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(ref sm, this.computation, this.catchHandler);
      }
    }

    /// <summary>
    /// Builds the outermost code for one request: the deferred validator inside a try/with that
    /// uses UnexpectedErrorHandler. Invoking it only constructs objects; no request field is read
    /// until the returned code executes.
    /// </summary>
    [Serializable]
    internal sealed class FindDependenciesEntry : FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>
    {
      public Vallavan.Services.ModelContextProtocol.Tools.FindObjectDependenciesTool Tool;

      public Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Request request;

      public CancellationToken ct;

      [DebuggerNonUserCode]
      internal FindDependenciesEntry(Vallavan.Services.ModelContextProtocol.Tools.FindObjectDependenciesTool tool, Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.Request request, CancellationToken ct)
      {
        this.Tool = tool;
        this.request = request;
        this.ct = ct;
      }

      public override sealed ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>> Invoke(Unit unitVar)
      {
        FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>> validator = new ComputationHelpers.FindDependenciesValidator(this.Tool, this.request, this.ct);
        // Wrapping the validator in ResumableGeneratorRunner defers it. Exceptions from validation
        // and the query are thrown while this code runs inside the try/with, not while the chain
        // is built.
        ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>> computation = new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.ResumableGeneratorRunner(validator).Invoke);
        FSharpFunc<Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>> catchHandler = ComputationHelpers.UnexpectedErrorHandler.Instance;
        // The try/with is the outermost layer, so an exception from validation, the query or node
        // mapping passes through UnexpectedErrorHandler before reaching the state machine driver.
        return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>(new ComputationHelpers.TryWithCatch(computation, catchHandler).Invoke);
      }
    }

    /// <summary>
    /// Same shape as ResumableGeneratorRunner. It calls a generator and runs the resulting code on
    /// the state machine passed by reference, so that code reads and writes the caller's Data
    /// directly.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResumableGeneratorInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>> generator;

      public ResumableGeneratorInvoker(FSharpFunc<Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>> generator)
      {
        this.generator = generator;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        return this.generator.Invoke(null).Invoke(ref sm);
      }
    }

    /// <summary>
    /// Wraps already-built resumable code behind an Invoke method that takes the state machine by
    /// reference. It forwards the call unchanged and adds no behaviour of its own.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ResumableCodeRunner
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>> code;

      public ResumableCodeRunner(ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>> code)
      {
        this.code = code;
      }

      internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        return this.code.Invoke(ref sm);
      }
    }

    /// <summary>
    /// Drives the state machine through a stored resumption function. MoveNext runs the current
    /// ResumptionFunc, then reports completion, a pending await or a failure to the
    /// AsyncTaskMethodBuilder held in Data.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class DynamicResumptionInfo : ResumptionDynamicInfo<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>>
    {
      /// <summary>
      /// Kept alongside the base class's copy. MoveNext reads the base ResumptionFunc, which the
      /// constructor also seeds with this same function.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> initialResumptionFunc;

      public DynamicResumptionInfo(ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> initialResumptionFunc)
        : base(initialResumptionFunc)
      {
        this.initialResumptionFunc = initialResumptionFunc;
      }

      public override sealed void MoveNext(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm)
      {
        Exception exception = null;
        try
        {
          // ResumptionData is cleared before each run, so an awaiter left over from an earlier
          // suspension cannot be taken for a new one.
          sm.ResumptionDynamicInfo.ResumptionData = null;
          // True means the code reached its end and Data.Result holds the value, which becomes the
          // task result.
          if (this.ResumptionFunc.Invoke(ref sm))
          {
            sm.Data.MethodBuilder.SetResult(sm.Data.Result);
            return;
          }
          object resumptionData = sm.ResumptionDynamicInfo.ResumptionData;
          ICriticalNotifyCompletion criticalNotifyCompletion;
          // When the code returns false, only an ICriticalNotifyCompletion left in ResumptionData
          // schedules a continuation. Any other value, null included, ends MoveNext with nothing
          // scheduled and the task still pending.
          switch (resumptionData)
          {
            case ICriticalNotifyCompletion c:
              criticalNotifyCompletion = c;
              break;
            default:
              return;
          }
          // The builder registers this state machine to be resumed when the awaiter completes,
          // which calls MoveNext again with the code's updated ResumptionFunc.
          sm.Data.MethodBuilder.AwaitOnCompleted<ICriticalNotifyCompletion, ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>>>(ref criticalNotifyCompletion, ref sm);
        }
        catch (Exception ex)
        {
          // RuntimeWrappedException is unwrapped so the task faults with the object that was
          // actually thrown rather than with the wrapper.
          object obj = ex is RuntimeWrappedException ? ((RuntimeWrappedException) ex).WrappedException : ex;
          exception = (Exception) obj;
        }
        Exception ex1 = exception;
        if (ex1 == null)
          return;
        // An exception caught above, including a cancellation rethrown by UnexpectedErrorHandler,
        // ends the task through SetException instead of escaping MoveNext.
        sm.Data.MethodBuilder.SetException(ex1);
      }

      public override sealed void SetStateMachine(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>, AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.FindObjectDependenciesResult>>>> sm, IAsyncStateMachine state)
      {
        // Forwards the boxed state machine to the builder, which holds on to it so it can resume
        // the machine after an await.
        sm.Data.MethodBuilder.SetStateMachine(state);
      }
    }
  }
}
