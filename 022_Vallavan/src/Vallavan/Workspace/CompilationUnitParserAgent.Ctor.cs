/*
 * Constructs the parser agent from a buffer, a loader transform block, a parser transform block
 * and a sender action block, all cancelled by one token. A mailbox processor receives the blocks'
 * names and the sender and takes parse requests. Each instance gets a numbered descriptor used in
 * its log lines and block names. The mailbox is started last, after every field it may read has
 * been assigned.
 */
using System;
using System.Threading;
using System.Threading.Tasks.Dataflow;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

public sealed partial class CompilationUnitParserAgent
{
    /// <summary>
    /// Builds the load, parse and send pipeline; the mailbox links the blocks and takes parse requests once started.
    /// </summary>
    public CompilationUnitParserAgent(
        FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> parser,
        Serilog.ILogger logger)
    {
        this.parser = parser;
        this.logger = logger;
        // agentId is incremented atomically, so agents built concurrently still get distinct
        // numbers in their descriptors.
        string agentDescriptor = $"CompilationUnitParserAgent[{Interlocked.Increment(ref agentId)}]";
        disposed = new AtomicBool();
        // One cancellation source serves the blocks and the mailbox, so cancelling it in Dispose
        // stops the whole pipeline.
        cancellation = new CancellationTokenSource();
        CancellationToken token = cancellation.Token;
        // The loader and parser stages share these options, so each can work on up to
        // instanceCount messages at once.
        var parallel = new ExecutionDataflowBlockOptions { CancellationToken = token, MaxDegreeOfParallelism = instanceCount };
        bufferBlock = new BufferBlock<CompilationUnitParseMessage<Unit>>(new DataflowBlockOptions { CancellationToken = token });
        loaderBlock = new TransformBlock<CompilationUnitParseMessage<Unit>, CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>>>(
            new ParserAgentHelpers.ParseTaskInvoker { @this = this, agentDescriptor = agentDescriptor }.Invoke, parallel);
        parserBlock = new TransformBlock<CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>>, CompilationUnitParseMessage<CompilationUnitFile>>(
            new ParserAgentHelpers.ParseResultInvoker { @this = this, agentDescriptor = agentDescriptor }.Invoke, parallel);
        // Results reach the requesters one at a time.
        var senderBlock = new ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>>(
            new ParserAgentHelpers.SenderInvoker { @this = this, agentDescriptor = agentDescriptor }.Invoke,
            new ExecutionDataflowBlockOptions { CancellationToken = token });
        agent = new FSharpMailboxProcessor<CompilationUnitParserAgentMessage>(
            new ParserAgentHelpers.MailboxLoop
            {
                @this = this,
                agentDescriptor = agentDescriptor,
                loaderBlockName = agentDescriptor + ".Loader",
                parserBlockName = agentDescriptor + ".Parser",
                senderBlockName = agentDescriptor + ".Sender",
                senderBlock = senderBlock,
            },
            FSharpOption<CancellationToken>.Some(token));
        // Starting after all the assignments means the mailbox loop never sees an unset block,
        // logger or parser.
        agent.Start();
    }
}
