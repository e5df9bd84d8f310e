/*
 * Presents several file providers as one. Lookups (Exists, TryGet, OpenRead) go through the
 * providers in list order and stop at the first one that answers. Move and Delete are sent to
 * every provider, and List merges the listings of every provider that holds the directory. Because
 * AddProvider prepends, the most recently added provider is asked first and wins on conflicts.
 * Most operations pass the name through accepts first: a rejected name reads as absent, and Move
 * and Delete then do nothing.
 */
namespace Vallavan.FileSystem;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// Represents a file provider that exposes the set of multiple other file providers.
[Serializable]
public sealed partial class CompositeFileProvider : IFileProvider, IDisposable
{
    internal FileNameFilter filter;
    internal Uri address;
    /// <summary>
    /// Held newest-first, since both AddProvider overloads prepend with Cons. This order decides
    /// which provider answers lookups and which copy of a duplicate name List keeps.
    /// </summary>
    internal FSharpList<IFileProvider> providers;
    internal PathComparison comparison;
    internal bool isDisposed;

    /// Adds a new directory provider with access rights equal to paths supported by the provider.
    public void AddProvider(IFileProvider fileProvider)
    {
        providers = FSharpList<IFileProvider>.Cons(fileProvider, providers);
    }

    /// Adds a new directory provider and mounts it in the given path.
    public void AddProvider(IFileProvider fileProvider, FilePath path)
    {
        // The provider is wrapped so its contents appear under path, and the wrapper, not
        // fileProvider itself, is what gets stored.
        var upProvider = UpFileProvider.New(fileProvider, path);
        providers = FSharpList<IFileProvider>.Cons(upProvider, providers);
    }

    public void ClearProviders()
    {
        providers = FSharpList<IFileProvider>.Empty;
    }

    public IFileProvider Provider => this;

    void IDisposable.Dispose()
    {
        Vallavan.Basis.Dispose.OfAggregate(providers.Cast<IDisposable>().ToArray());
        isDisposed = true;
    }

    // IFileProvider
    Uri IFileProvider.Address => address;

    PathComparison IFileProvider.Comparison => comparison;

    FileProviderInfo IFileProvider.Info
    {
        get
        {
            IFileProvider provider = this;
            // The label reports the provider count, e.g. Composite[N=3] for three providers, and
            // the child infos follow the newest-first list order.
            return new FileProviderInfo(
                GetType(), $"Composite[N={providers.Length}]",
                provider.Address, provider.Comparison,
                null, null,
                ListModule.Map(FuncConvert.FromFunc<IFileProvider, FileProviderInfo>(p => p.Info), providers));
        }
    }

    IObservable<FileProviderEvent> IFileProvider.Observe(FilePath path, PathRecursionDepth recursion)
    {
        // Subscribing subscribes to every provider's stream and merges their events in arrival
        // order.
        return Observable.Merge(providers.Select(p => p.Observe(path, recursion)));
    }

    IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth depth)
    {
        // Runs at call time: listUnique is a separate iterator, so only its body is deferred until
        // the result is enumerated.
        checkDisposed();
        return listUnique();

        IEnumerable<FileName> listUnique()
        {
            // The set uses the provider's path comparison, so names differing only by case collapse
            // into one when comparison ignores case; each enumeration starts a set of its own.
            var items = new HashSet<FileName>(FileNameEqualityComparer.New(FilePathEqualityComparer.New(comparison)));
            // Providers lacking the directory are skipped rather than asked to list it.
            foreach (var provider in providers.Where(p => p.Exists(FileName.NewDirectory(path))))
            {
                // items.Add doubles as the duplicate filter, because it returns false for a name
                // already yielded. So the first (newest) provider's entry wins, e.g. a.txt held by
                // two providers comes out once.
                foreach (var item in provider.List(path, depth)
                                             .Where(accepts)
                                             .Where(items.Add))
                {
                    yield return item;
                }
            }
        }
    }

    bool IFileProvider.Exists(FileName fileName)
    {
        checkDisposed();
        if (accepts(fileName))
        {
            // tryFind returns an F# option whose None is null, so the comparison asks whether any
            // provider reported the name; the search stops at the first true.
            return tryFind(p => p.Exists(fileName)
                ? FSharpValueOption<bool>.NewValueSome(true)
                : FSharpValueOption<bool>.ValueNone) != null;
        }
        return false;
    }

    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fileName)
    {
        checkDisposed();
        if (accepts(fileName))
        {
            // The first provider that returns Some supplies the info, so newer providers shadow
            // older ones holding the same name.
            return tryFind(p => p.TryGet(fileName) is { } info
                ? FSharpValueOption<FileSystemInfo>.NewValueSome(info.Value)
                : FSharpValueOption<FileSystemInfo>.ValueNone);
        }
        return FSharpOption<FileSystemInfo>.None;
    }

    System.IO.Stream IFileProvider.OpenRead(FileName fileName)
    {
        checkDisposed();
        if (accepts(fileName))
        {
            // Exists is checked before OpenRead so only a provider holding the file is asked to
            // open it; later providers are not tried once one is found.
            var stream = tryFind(p => p.Exists(fileName)
                ? FSharpValueOption<System.IO.Stream>.NewValueSome(p.OpenRead(fileName))
                : FSharpValueOption<System.IO.Stream>.ValueNone);
            if (stream != null) return stream.Value;
        }
        // Reached both when the filter rejects the name and when no provider has it.
        throw new Exception($"File not found {fileName}");
    }

    void IFileProvider.Move(FileName sourceFileName, FilePath targetFilePath)
    {
        checkDisposed();
        var targetFileName = sourceFileName.With(targetFilePath);
        if (accepts(sourceFileName) && accepts(targetFileName))
        {
            // Every provider gets the move, in newest-first order; an exception from one stops the
            // loop there.
            foreach (var p in providers)
            {
                p.Move(sourceFileName, targetFilePath);
            }
        }
    }

    void IFileProvider.Delete(FileName fileName, PathRecursionDepth recursion)
    {
        checkDisposed();
        if (accepts(fileName))
        {
            var exceptions = new List<Exception>();
            // Each provider is tried even after one fails; errors are collected and reported after
            // the loop.
            foreach (var p in providers)
            {
                try { p.Delete(fileName, recursion); }
                catch (Exception ex) { exceptions.Add(ex); }
            }
            if (exceptions.Count == 1)
            {
                // A single failure is rethrown as is, keeping its original stack trace, and two or
                // more become one AggregateException. With no failures Delete returns normally.
                ExceptionDispatchInfo.Capture(exceptions[0]).Throw();
            }
            else if (exceptions.Count > 1)
            {
                throw new AggregateException("Could not delete file.", exceptions.ToArray());
            }
        }
    }

    FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fileName)
    {
        checkDisposed();
        if (accepts(fileName) && fileName.IsDirectory)
        {
            // The alias is a view into this composite at the directory path, so it keeps seeing
            // every provider rather than one of them.
            return FSharpOption<IFileProvider>.Some(new DownFileProvider(this, fileName._directoryPath));
        }
        return FSharpOption<IFileProvider>.None;
    }

    // Internal logic.

    internal bool accepts(FileName fileName) => filter.item.Invoke(fileName);

    internal FSharpOption<T> tryFind<T>(Func<IFileProvider, FSharpValueOption<T>> mapping)
    {
        // TryHead stops after the first element and found is lazy, so mapping runs only up to and
        // including the first provider that returns a value. With no providers or no hits the
        // result is None.
        return SeqModule.TryHead(found());

        IEnumerable<T> found()
        {
            foreach (var provider in providers)
            {
                var result = mapping(provider);
                if (result.IsValueSome) yield return result.Value;
            }
        }
    }

    internal FSharpOption<T> firstOf<T>(Func<IFileProvider, T> mapping)
    {
        // Select is lazy, so only the first (newest) provider is mapped; an empty list gives None.
        return SeqModule.TryHead(providers.Select(mapping));
    }

    internal IEnumerable<IFileProvider> providersSortedByProximity(FileName fileName)
    {
        // Providers where TryGet finds fileName come first and the rest after, each group in list
        // order; e.g. [A, B, C] with only B holding the file gives B, A, C. Distinct drops a
        // provider instance that was added more than once.
        return sorted().Distinct();

        IEnumerable<IFileProvider> sorted()
        {
            foreach (var provider in providers)
            {
                if (provider.TryGet(fileName) != null) yield return provider;
            }
            foreach (var provider in providers)
            {
                if (provider.TryGet(fileName) == null) yield return provider;
            }
        }
    }
}
