// Stand-in for two members of the outside library FSharp.Control.AsyncSeq that its served build (2.0.22, netstandard2.0)
// lacks: AsyncSeq.ofAsyncEnum and AsyncSeq.toAsyncEnum, added to the AsyncSeq module as C# static extension members.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

public static class AsyncSeqInterop
{
    extension(FSharp.Control.AsyncSeq)
    {
        /// <summary>An async sequence reading a .NET async enumerable; each enumeration starts a new enumerator
        /// that observes the cancellation token of the async computation reading it.</summary>
        public static FSharp.Control.IAsyncEnumerable<T> ofAsyncEnum<T>(IAsyncEnumerable<T> source)
            => new OfAsyncEnumerable<T>(source ?? throw new ArgumentNullException(nameof(source)));

        /// <summary>A .NET async enumerable reading an async sequence; the enumerator's cancellation token
        /// cancels the pending step.</summary>
        public static IAsyncEnumerable<T> toAsyncEnum<T>(FSharp.Control.IAsyncEnumerable<T> source)
            => ToAsyncEnum(source ?? throw new ArgumentNullException(nameof(source)));
    }

    static async IAsyncEnumerable<T> ToAsyncEnum<T>(FSharp.Control.IAsyncEnumerable<T> source,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        using var e = source.GetEnumerator();
        while (true)
        {
            var next = await FSharpAsync.StartAsTask(e.MoveNext(), null, cancellationToken);
            if (next == null) yield break;
            yield return next.Value;
        }
    }

    sealed class OfAsyncEnumerable<T>(IAsyncEnumerable<T> source) : FSharp.Control.IAsyncEnumerable<T>
    {
        public FSharp.Control.IAsyncEnumerator<T> GetEnumerator() => new Enumerator(source);

        sealed class Enumerator(IAsyncEnumerable<T> source) : FSharp.Control.IAsyncEnumerator<T>
        {
            IAsyncEnumerator<T> inner;

            public FSharpAsync<FSharpOption<T>> MoveNext()
                => ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(FSharpAsync.CancellationToken,
                    FSharpFunc<CancellationToken, FSharpAsync<FSharpOption<T>>>.FromConverter(ct => FSharpAsync.AwaitTask(Next(ct))));

            async Task<FSharpOption<T>> Next(CancellationToken cancellationToken)
            {
                // The first step opens the source with the token of the computation that reads it.
                inner ??= source.GetAsyncEnumerator(cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();
                return await inner.MoveNextAsync() ? FSharpOption<T>.Some(inner.Current) : null;
            }

            public void Dispose()
            {
                var e = inner;
                inner = null;
                if (e != null) e.DisposeAsync().AsTask().GetAwaiter().GetResult();
            }
        }
    }
}
