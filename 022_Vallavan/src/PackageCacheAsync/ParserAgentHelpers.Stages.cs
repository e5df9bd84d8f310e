/*
 * Stage functions of the parser agent's dataflow pipeline: a request is loaded into a source
 * record, parsed into a compilation unit, then handed to the request's handler. Load and parse
 * failures travel down the pipeline as values instead of exceptions, so one bad file does not stop
 * the blocks that carry the others. Every stage shares the agent's logger, parser, counters and
 * cancellation source. AwaitCompletion attaches logging to a block's end.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using Vallavan.Syntax;

namespace PackageCacheAsync
{
  internal static partial class ParserAgentHelpers
  {
    /// <summary>Load stage: reads the requested file into a source record; a failure is carried as Error.</summary>
    internal static CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>> LoadSource(
      CompilationUnitParserAgent @this, string agentDescriptor, CompilationUnitParseMessage<Unit> message)
    {
      CompilationUnitParseRequest request = message.requestValue;
      FSharpResult<SourceFileInfo, Exception> result;
      try
      {
        result = FSharpResult<SourceFileInfo, Exception>.NewOk(
          Vallavan.Workspace.IFileProviderExtensions.CreateSourceFileInfo(request.sourceProvider, request.sourcePath, request.moduleGuid));
      }
      catch (Exception ex)
      {
        // Only the path is logged here. The exception itself travels on in the Error result.
        @this.logger.Debug<string, string>("{agent:l} could not load {path}.", agentDescriptor, request.sourcePath.ToString());
        result = FSharpResult<SourceFileInfo, Exception>.NewError(ex);
      }
      return new CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>>(result, request);
    }

    /// <summary>
    /// Runs the load on the thread pool under the agent's token. If the token is already cancelled,
    /// the task is cancelled without running the load.
    /// </summary>
    internal static Task<CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>>> LoadSourceAsync(
      CompilationUnitParserAgent @this, string agentDescriptor, CompilationUnitParseMessage<Unit> message) =>
      Task.Run(() => LoadSource(@this, agentDescriptor, message), @this.cancellation.Token);

    /// <summary>Parse stage: a loaded source goes through the agent's parser; a load or parse failure becomes an error unit.</summary>
    internal static CompilationUnitParseMessage<CompilationUnitFile> ParseSource(
      CompilationUnitParserAgent @this, string agentDescriptor, CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>> message)
    {
      FSharpResult<SourceFileInfo, Exception> loaded = message.stateValue;
      // A load failure skips the parser and is converted straight to the outgoing message type.
      if (loaded.IsError)
        return ToCompilationUnitMessage(message);
      try
      {
        CompilationUnitFile file = @this.parser.Invoke(Tuple.Create(loaded.ResultValue, message.requestValue.symbolSet, FSharpList<CompilerDirective>.Empty));
        return new CompilationUnitParseMessage<CompilationUnitFile>(file, message.requestValue);
      }
      catch (Exception ex)
      {
        // A parse exception is wrapped the same way as a load failure, so both reach the sender
        // through one conversion.
        return ToCompilationUnitMessage(new CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>>(
          FSharpResult<SourceFileInfo, Exception>.NewError(ex), message.requestValue));
      }
    }

    /// <summary>Final stage: hands the unit to the requester's handler and counts it.</summary>
    internal static void SendParsed(
      CompilationUnitParserAgent @this, string agentDescriptor, CompilationUnitParseMessage<CompilationUnitFile> message)
    {
      // The counters go up before the handler runs, so a result whose handler throws is still
      // counted.
      Interlocked.Increment(ref @this.outCount);
      Interlocked.Increment(ref @this.updateCount);
      try
      {
        message.requestValue.handlerFunc.Invoke(message.stateValue);
      }
      catch (Exception ex)
      {
        // Catching here keeps the action block from faulting. An exception escaping the delegate
        // would end the block, and every later result would be dropped.
        @this.logger.Error<string>(ex, "{agent:l} parse result handler failed.", agentDescriptor);
      }
    }

    /// <summary>Logs how a pipeline block ends, without waiting for it.</summary>
    internal static void AwaitCompletion(CompilationUnitParserAgent @this, string blockName, IDataflowBlock block)
    {
      // The continuation runs on the default scheduler and is not returned, so callers are not
      // blocked. A cancelled block is logged at Debug with its Canceled status, not as an error.
      block.Completion.ContinueWith(t =>
      {
        if (t.IsFaulted)
          @this.logger.Error<string>(t.Exception, "{block:l} faulted.", blockName);
        else
          @this.logger.Debug<string, TaskStatus>("{block:l} ended ({status}).", blockName, t.Status);
      }, TaskScheduler.Default);
    }
  }
}
