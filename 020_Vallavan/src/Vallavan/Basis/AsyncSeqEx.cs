using System;
using FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace Vallavan.Basis;

[RequireQualifiedAccess]
public static class AsyncSeqEx
{
    /// <summary>
    ///   Checks whether an async sequence is empty.
    /// </summary>
    public static FSharpAsync<bool> isEmpty<T>(FSharp.Control.IAsyncEnumerable<T> source)
      => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<bool>>.FromConverter(_ =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                AsyncSeq.tryFirst(source),
                FSharpFunc<FSharpOption<T>, FSharpAsync<bool>>.FromConverter(fst =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Return(fst is null)))));

    /// <summary>
    /// Returns None for both zero and more than one element, so callers cannot tell these cases
    /// apart.
    /// </summary>
    public static FSharpAsync<FSharpOption<T>> tryExactlyOne<T>(FSharp.Control.IAsyncEnumerable<T> source)
      => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>.FromConverter(_ =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                AsyncSeq.toArrayAsync(AsyncSeq.take(2, source)),
                FSharpFunc<T[], FSharpAsync<FSharpOption<T>>>.FromConverter(arr =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
                        (arr.Length - 1) switch
                        {
                            0 => FSharpOption<T>.Some(arr[0]),
                            _ => null
                        })))));

    /// <summary>
    ///   Takes the only element of a sequence of one element.
    ///   If the sequence is not of length one, it throws an exception.
    /// </summary>
    public static FSharpAsync<T> exactlyOne<T>(FSharp.Control.IAsyncEnumerable<T> source)
      => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<T>>.FromConverter(_ =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                tryExactlyOne(source),
                FSharpFunc<FSharpOption<T>, FSharpAsync<T>>.FromConverter(result =>
                    result is null ? throw new Exception("Unexpected empty sequence")
                                   : ExtraTopLevelOperators.DefaultAsyncBuilder.Return(result.Value)))));

    /// <summary>
    ///   For an async sequence of optional values, keep the elements that are
    ///   <c>Some</c>, project out the underlying value and skip the others.
    /// </summary>
    public static FSharp.Control.IAsyncEnumerable<T> require<T>(FSharp.Control.IAsyncEnumerable<FSharpOption<T>> source)
      => AsyncSeq.choose(FSharpFunc<FSharpOption<T>, FSharpOption<T>>.FromConverter(x => x), source);
}
