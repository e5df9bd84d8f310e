/*
 * Write operations of the composite provider go through onFirstAccepting: after the disposal check
 * and the filter check, the providers are tried in proximity order, and the first call that does
 * not throw supplies the result.
 */
namespace Vallavan.FileSystem;

using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;

public sealed partial class CompositeFileProvider
{
    public CompositeFileProvider(FileNameFilter filter, Uri address)
    {
        this.filter = filter;
        this.address = address;
        providers = FSharpList<IFileProvider>.Empty;
        comparison = PathComparison.Platform;
    }

    internal void checkDisposed()
    {
        if (isDisposed) throw new ObjectDisposedException(nameof(CompositeFileProvider));
    }

    /// Runs the action on the providers, nearest first, until one succeeds.
    internal T onFirstAccepting<T>(FileName fileName, Func<IFileProvider, T> action)
    {
        checkDisposed();
        // A name the filter rejects fails before any provider is tried.
        if (!accepts(fileName)) throw new System.IO.IOException($"Name not accepted {fileName}");
        var exceptions = new List<Exception>();
        foreach (var provider in providersSortedByProximity(fileName))
        {
            // Any exception moves on to the next provider; all are collected and thrown together,
            // and with no providers the AggregateException holds none.
            try { return action(provider); }
            catch (Exception ex) { exceptions.Add(ex); }
        }
        throw new AggregateException($"No provider could handle {fileName}", exceptions);
    }

    System.IO.Stream IFileProvider.OpenWrite(FileName fileName) => onFirstAccepting(fileName, p => p.OpenWrite(fileName));

    void IFileProvider.Create(FileName fileName) => onFirstAccepting(fileName, p => { p.Create(fileName); return true; });
}
