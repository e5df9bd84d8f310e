/*
 * Runs an async handler over posted messages one at a time, on a background loop fed by an
 * unbounded channel. Post enqueues without blocking. Dispose completes the channel so the loop
 * stops. Handler exceptions are swallowed so one failing message does not end the loop.
 */
namespace IxdaRio.Mvvm.Helpers.Bindings;

using System;
using System.Threading.Channels;
using System.Threading.Tasks;

internal sealed class Actor<TMessage> : IDisposable
{
    private readonly Channel<TMessage> mailbox;
    private readonly Func<TMessage, Task> handler;
    private bool disposed;

    public Actor(Func<TMessage, Task> messageHandler)
    {
        mailbox = Channel.CreateUnbounded<TMessage>();
        handler = messageHandler;

        // The loop is started but not awaited; it runs until the channel completes or the actor is
        // disposed.
        _ = RunAsync();
    }

    public void Post(TMessage message)
    {
        ArgumentNullException.ThrowIfNull(message);

        mailbox.Writer.TryWrite(message);
    }

    private async Task RunAsync()
    {
        await foreach (var message in mailbox.Reader.ReadAllAsync())
        {
            if (disposed)
                break;

            try
            {
                await handler(message).ConfigureAwait(false);
            }
            catch
            {
                // Ignore any errors of the handler.
            }
        }
    }

    public void Dispose()
    {
        if (mailbox.Writer.TryComplete(new TaskCanceledException()))
        {
            disposed = true;
        }
    }
}
