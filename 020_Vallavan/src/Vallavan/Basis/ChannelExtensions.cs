/*
 * Collects every item a channel reader yields into one immutable array, exposed both as a Task and
 * as an F# async. The task version waits until the reader reports data, drains what is buffered
 * without waiting, and repeats until the writer completes. The async version only fetches the
 * running workflow's cancellation token and hands it to the task version.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Channels;

namespace Vallavan.Basis;

[global::Microsoft.FSharp.Core.AutoOpen(), global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class ChannelExtensions
{
    /// <summary>
    /// Takes only items already buffered, appending them to results in read order. It stops as soon
    /// as TryRead finds nothing or the token is cancelled.
    /// </summary>
    internal static void ReadAllLoop<T>(ChannelReader<T> @this, ImmutableArray<T>.Builder results, CancellationToken cancellationToken, Unit unitVar0)
    {
        while (!cancellationToken.IsCancellationRequested)
        {
            T item = default(T);

            if (!@this.TryRead(out item))
            {
                break;
            }

            results.Add(item);
        }
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static FSharpAsync<ImmutableArray<T>> ReadAllAsync<T>(ChannelReader<T> @this)
    {
        FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

        // Delay makes each run of the async read the token of the workflow running it, not the
        // token current when the value was built.
        return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<ImmutableArray<T>>>(unitVar =>
            builder.Bind(
                FSharpAsync.CancellationToken,
                FuncConvert.FromFunc<CancellationToken, FSharpAsync<ImmutableArray<T>>>(cancellationToken =>
                    FSharpAsync.AwaitTask(ReadAllTaskAsync<T>(@this, FSharpOption<CancellationToken>.Some(cancellationToken)))))));
    }

    /// <summary>
    /// Reads every item until the writer completes (or the token is cancelled), in order.
    /// </summary>
    public static async System.Threading.Tasks.Task<ImmutableArray<T>> ReadAllTaskAsync<T>(ChannelReader<T> @this, [OptionalArgument] FSharpOption<CancellationToken> cancellationToken)
    {
        // A None option, which is null, means no cancellation.
        var token = cancellationToken == null ? CancellationToken.None : cancellationToken.Value;
        var results = ImmutableArray.CreateBuilder<T>();
        // This turns false once the writer has completed and the buffer is empty, which ends the
        // loop.
        while (await @this.WaitToReadAsync(token).ConfigureAwait(false))
        {
            ReadAllLoop(@this, results, token, null);
        }

        return results.ToImmutable();
    }

    public static System.Threading.Tasks.Task<ImmutableArray<T>> ToBlockingTask<T>(ChannelReader<T> @this, [OptionalArgument] FSharpOption<CancellationToken> cancellationToken) =>
        ReadAllTaskAsync(@this, cancellationToken);
}
