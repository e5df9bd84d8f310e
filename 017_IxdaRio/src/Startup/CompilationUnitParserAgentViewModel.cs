using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

/// <summary>
/// The compilation unit parser of a workspace startup as the startup window shows it: its queue
/// counts, and a command that waits until everything submitted to the parser is parsed.
/// </summary>
public sealed class CompilationUnitParserAgentViewModel : ViewModel
{
    private readonly ICompilationUnitParserAgent agent;

    public CompilationUnitParserAgentViewModel(ICompilationUnitParserAgent agent)
    {
        this.agent = agent;
        ParseAllCommand = new ParseAll(agent);
    }

    /// The filter expression of the files to parse; None parses every submitted file.
    public FSharpOption<string> Expression => null;

    public int BufferCount => agent.BufferCount;
    public int UpdateCount => agent.UpdateCount;
    public QueueInfo LoadQueue => agent.LoadQueue;
    public QueueInfo ParseQueue => agent.ParseQueue;
    public QueueInfo Throughput => agent.Throughput;

    public ParseAll ParseAllCommand { get; }

    /// <summary>
    /// Completes when the parser's load and parse queues have handed out everything they took in
    /// and its buffer is empty.
    /// </summary>
    public sealed class ParseAll
    {
        private readonly ICompilationUnitParserAgent agent;
        private readonly TaskCompletionSource completion = new(TaskCreationOptions.RunContinuationsAsynchronously);

        internal ParseAll(ICompilationUnitParserAgent agent) => this.agent = agent;

        public Task Completion => completion.Task;

        private bool IsDrained =>
            agent.BufferCount == 0
            && agent.LoadQueue.InputCount == agent.LoadQueue.OutputCount
            && agent.ParseQueue.InputCount == agent.ParseQueue.OutputCount;

        public FSharpAsync<Unit> ExecuteAsync(object parameter, CancellationToken cancellationToken) =>
            FSharpAsync.AwaitTask(WaitAsync(cancellationToken));

        private async Task WaitAsync(CancellationToken cancellationToken)
        {
            try
            {
                while (!IsDrained)
                    await Task.Delay(100, cancellationToken);
                completion.TrySetResult();
            }
            catch (OperationCanceledException)
            {
                completion.TrySetCanceled(cancellationToken);
                throw;
            }
        }
    }
}
