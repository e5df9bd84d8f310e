/*
 * Walks a stack of code-graph writers, where an outer writer wraps an inner one, to describe the
 * stack or find a writer of a given type. WriterChain yields the given writer first and then
 * recurses into Inner, so lookups see the outermost writer first and return the outermost match.
 * FindWriter builds on TryFindWriter and puts the whole chain into its error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;


namespace Vallavan.Graph;
public static partial class ICodeGraphWriterStackExtensions
{
    /// <summary>
    /// Acquire each writer in the writer stack
    /// </summary>
    internal static IEnumerable<ICodeGraphWriter> WriterChain(ICodeGraphWriter writer)
    {
        yield return writer;

        // The chain ends at the first writer that does not wrap another one.
        if (writer is IOuterCodeGraphWriter ow)
        {
            foreach (ICodeGraphWriter w2 in WriterChain(ow.Inner))
                yield return w2;
        }
    }

    public static string DescribeWriterChain(this ICodeGraphWriter a) => 
        string.Join(" |> ", WriterChain(a).Select(w => w.GetType().Name));

    public static FSharpOption<TWriter> TryFindWriter<TWriter>(this ICodeGraphWriter a)
        where TWriter : ICodeGraphWriter =>
        SeqModule.TryPick(FuncConvert.FromFunc<ICodeGraphWriter, FSharpOption<TWriter>>(writer =>
            writer is TWriter ? FSharpOption<TWriter>.Some((TWriter)writer) : 
            null), WriterChain(a));

    public static TWriter FindWriter<TWriter>(this ICodeGraphWriter a)
        where TWriter : ICodeGraphWriter =>
        a.TryFindWriter<TWriter>() is { } x ? x.Value :
        throw new Exception(
            $"Could not find CodeGraphWriter of specific type {typeof(TWriter).Name}; " +
            $"instead found {DescribeWriterChain(a)}");
}
