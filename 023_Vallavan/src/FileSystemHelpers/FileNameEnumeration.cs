/*
 * Lists and resolves file names across the several providers held by a CompositeFileProvider.
 * EnumerateUniqueFileNames walks the providers one directory level at a time and shares one set of
 * seen names across all levels. MappedSequence runs a per-provider function and keeps only the
 * values it returns. ProximityOrderedProviders ranks the providers for a name and then for each
 * parent directory of that name. The nested classes are function objects that capture a name, a
 * path or a depth and are passed as the mapping, filter or sort key into these helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Vallavan.FileSystem;

namespace FileSystemHelpers;

internal static class FileNameEnumeration
{
	/// <summary>
	/// Lazy iterator, so checkDisposed runs on the first MoveNext, not when this is called. The
	/// unique set is shared with the caller and every recursive call, so the first provider, at the
	/// shallowest level, to list a name is the only one that yields it.
	/// </summary>
	internal static IEnumerable<FileName> EnumerateUniqueFileNames(
		CompositeFileProvider @this, HashSet<FileName> unique, FilePath path, PathRecursionDepth depth)
	{
		@this.checkDisposed();
		// Holds the directories to descend into, compared with the composite's own comparison so
		// two spellings equal under it are visited once.
		var uniqueDirectoriesAtDepth =
			new HashSet<FilePath>(
				FilePathEqualityComparer.New(@this.comparison));
		foreach (var provider in (IEnumerable<IFileProvider>)@this.providers)
		{
			// Each provider is asked only for direct children; deeper levels come from recursing
			// below.
			foreach (var filePath in provider.ListFilePaths(path, PathRecursionDepth.NewDownTo(0u)))
			{
				var fileName = FileName.NewFile(filePath);
				if (@this.filter.item.Invoke(fileName) && unique.Add(fileName))
				{
					yield return fileName;
				}
			}
			foreach (var directoryPath in provider.ListDirectoryPaths(path, PathRecursionDepth.NewDownTo(0u)))
			{
				var fileName = FileName.NewDirectory(directoryPath);
				if (@this.filter.item.Invoke(fileName) && unique.Add(fileName))
				{
					// Directories are queued only when the tag is 1 or the remaining count is
					// non-zero; with NewDownTo(0u) they are still yielded but never entered.
					if (depth.Tag == 1 || depth.item != 0u)
					{
						uniqueDirectoriesAtDepth.Add(directoryPath);
					}
					yield return fileName;
				}
			}
		}
		// Recursion starts only after every provider's entries at this level have been yielded, so
		// shallower names always come before deeper ones.
		if (depth.Tag == 1 || depth.item != 0u)
		{
			foreach (var uniqueDirectoryAtDepth in uniqueDirectoriesAtDepth)
			{
				foreach (var filenameFromLowerDepth in EnumerateUniqueFileNames(@this, unique, uniqueDirectoryAtDepth, depth.Up))
				{
					yield return filenameFromLowerDepth;
				}
			}
		}
	}

	/// <summary>
	/// Calls mapping once per provider as the sequence is enumerated, keeps provider order, and
	/// drops every ValueNone.
	/// </summary>
	internal static IEnumerable<T> MappedSequence<T>(FSharpFunc<IFileProvider, FSharpValueOption<T>> mapping, IEnumerable<IFileProvider> items)
	{
		foreach (var item in items)
		{
			var option = mapping.Invoke(item);
			if (option.IsValueSome)
			{
				yield return option.Item;
			}
		}
	}

	internal static IEnumerable<IFileProvider> ProximityOrderedProviders(CompositeFileProvider @this, FileName fileName)
	{
		var query = ExtraTopLevelOperators.query;
		var source = new QuerySource<IFileProvider, IEnumerable>((IEnumerable<IFileProvider>)@this.providers);
		var providers = query.For<IFileProvider, IEnumerable, IFileProvider, object>(source, SingleProviderQuery.Instance);
		// Sorting on Exists puts true before false, so the providers that hold the name come
		// first.
		var sorted = query.SortByDescending<IFileProvider, IEnumerable, bool>(providers, new ExistsPredicate(fileName));
		foreach (var provider in query.Select<IFileProvider, IEnumerable, IFileProvider>(sorted, IdentitySelector.Instance).Source)
		{
			yield return provider;
		}
		// An empty path ends the climb toward the root.
		if (!string.Equals(fileName.Path.item, ""))
		{
			var directoryName = System.IO.Path.GetDirectoryName(fileName.Path.item);
			// Appends the ranking for the parent directory, so a provider can appear once per
			// level of the path.
			foreach (var provider in @this.providersSortedByProximity(FileName.NewDirectory(OptionModule.GetValue(FilePath.Make(directoryName)))))
			{
				yield return provider;
			}
		}
	}

	internal sealed class CaseSensitiveProviderFilter : FSharpFunc<IFileProvider, bool>
	{
		internal static readonly CaseSensitiveProviderFilter Instance = new CaseSensitiveProviderFilter();

		/// <summary>
		/// True only when the provider's comparison equals CaseSensitive under F# generic equality.
		/// </summary>
		public override bool Invoke(IFileProvider x) =>
			x.Comparison.Equals(PathComparison.CaseSensitive, LanguagePrimitives.GenericEqualityComparer);
	}

	internal sealed class ProviderInfoSelector : FSharpFunc<IFileProvider, FileProviderInfo>
	{
		internal static readonly ProviderInfoSelector Instance = new ProviderInfoSelector();

		public override FileProviderInfo Invoke(IFileProvider p) => p.Info;
	}

	internal sealed class ProviderObserver : FSharpFunc<IFileProvider, IObservable<FileProviderEvent>>
	{
		public FilePath path;
		public PathRecursionDepth recursion;

		internal ProviderObserver(FilePath path, PathRecursionDepth recursion)
		{
			this.path = path;
			this.recursion = recursion;
		}

		/// <summary>
		/// Each call subscribes to the given provider with the path and recursion captured at
		/// construction.
		/// </summary>
		public override IObservable<FileProviderEvent> Invoke(IFileProvider provider) =>
			provider.Observe(path, recursion);
	}

	internal sealed class ExistsChecker : FSharpFunc<IFileProvider, FSharpValueOption<bool>>
	{
		public FileName fileName;

		internal ExistsChecker(FileName fileName)
		{
			this.fileName = fileName;
		}

		/// <summary>
		/// Never returns ValueSome(false), so through MappedSequence it yields one true for each
		/// provider that holds the name.
		/// </summary>
		public override FSharpValueOption<bool> Invoke(IFileProvider provider)
		{
			if (provider.Exists(fileName))
			{
				return FSharpValueOption<bool>.NewValueSome(true);
			}
			return FSharpValueOption<bool>.ValueNone;
		}
	}

	internal sealed class FileInfoLookup : FSharpFunc<IFileProvider, FSharpValueOption<Vallavan.FileSystem.FileSystemInfo>>
	{
		public FileName fileName;

		internal FileInfoLookup(FileName fileName)
		{
			this.fileName = fileName;
		}

		public override FSharpValueOption<Vallavan.FileSystem.FileSystemInfo> Invoke(IFileProvider provider)
		{
			// A null F# option is None, which becomes ValueNone here.
			var option = provider.TryGet(fileName);
			if (option is null)
			{
				return FSharpValueOption<Vallavan.FileSystem.FileSystemInfo>.ValueNone;
			}
			return FSharpValueOption<Vallavan.FileSystem.FileSystemInfo>.NewValueSome(option.Value);
		}
	}

	internal sealed class StreamOpener : FSharpFunc<IFileProvider, FSharpValueOption<System.IO.Stream>>
	{
		public FileName fileName;

		internal StreamOpener(FileName fileName)
		{
			this.fileName = fileName;
		}

		public override FSharpValueOption<System.IO.Stream> Invoke(IFileProvider provider)
		{
			// Exists is checked first so that providers without the file are skipped rather than
			// opened; each stream opens only when enumeration reaches that provider, and nothing
			// here disposes it.
			if (provider.Exists(fileName))
			{
				return FSharpValueOption<System.IO.Stream>.NewValueSome(provider.OpenRead(fileName));
			}
			return FSharpValueOption<System.IO.Stream>.ValueNone;
		}
	}

	internal sealed class SingleProviderQuery : FSharpFunc<IFileProvider, QuerySource<IFileProvider, object>>
	{
		internal static readonly SingleProviderQuery Instance = new SingleProviderQuery();

		/// <summary>
		/// Wraps the provider in a one-element source, so the query's For visits every provider
		/// exactly once.
		/// </summary>
		public override QuerySource<IFileProvider, object> Invoke(IFileProvider provider) =>
			new QuerySource<IFileProvider, object>(SeqModule.Singleton(provider));
	}

	internal sealed class ExistsPredicate : FSharpFunc<IFileProvider, bool>
	{
		public FileName fileName;

		internal ExistsPredicate(FileName fileName)
		{
			this.fileName = fileName;
		}

		public override bool Invoke(IFileProvider provider) => provider.Exists(fileName);
	}

	internal sealed class IdentitySelector : FSharpFunc<IFileProvider, IFileProvider>
	{
		internal static readonly IdentitySelector Instance = new IdentitySelector();

		public override IFileProvider Invoke(IFileProvider provider) => provider;
	}
}
