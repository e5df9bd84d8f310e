/*
 * Extracts the entries of a package zip archive into a target directory through an IFileProvider,
 * with each step written as an F# async closure. PackageExtractionWorkflow loops over the archive
 * entries with ZipEntryExtractor, then reports MountedPackage and marks progress as Completed. For
 * each entry, ZipEntryExtractor skips unsafe paths and decides whether the entry is cached. If so,
 * it sends a progress notification, DestinationFileOpener opens the output stream, and
 * PackageEntryWriter opens the entry and hands both streams to StreamCopier. A shared
 * FSharpRef<ProgressIndex> is advanced once per entry, whether written or skipped, and the
 * symbolFileWritten ref is passed down unchanged to StreamCopier.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;
using K4os.Compression.LZ4;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.FileSystem;
using Vallavan.Basis;

namespace Vallavan.Workspace
{
	public static partial class Packages
	{
		internal sealed partial class PackageEntryWriter : FSharpFunc<Stream, FSharpAsync<Unit>>
		{
			/// <summary>
			/// Runs inside the Using that owns the destination stream, so the entry is opened after
			/// the destination and disposed before it, once StreamCopier's async finishes or fails.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(Stream outstream)
			{
				FSharpAsyncBuilder defaultAsyncBuilder = ExtraTopLevelOperators.DefaultAsyncBuilder;
				// Only the root-level SymbolReference.json entry is wrapped in
				// NulTerminatedStream; every other entry is copied from the raw entry stream.
				Stream stream = isSymbolReference ? new Vallavan.Basis.NulTerminatedStream(entry.Open()) : entry.Open();
				return defaultAsyncBuilder.Using(stream, new StreamCopier(targetFileProvider, targetDirectory, showMyCode, progress, logger, symbolFileWritten, cancellationToken, isSymbolReference, outstream));
			}
		}

		/// <summary>
		/// Per-entry closure that runs after the ExtractingPackageFile notification; it opens the
		/// destination and chains into PackageEntryWriter with the same captured state.
		/// </summary>
		[Serializable]
		internal sealed class DestinationFileOpener : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			public IFileProvider targetFileProvider;

			public FilePath targetDirectory;

			public bool showMyCode;

			public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

			public Serilog.ILogger logger;

			/// <summary>
			/// Shared mutable cell handed to StreamCopier through PackageEntryWriter; this file
			/// only forwards it.
			/// </summary>
			public FSharpRef<bool> symbolFileWritten;

			public CancellationToken cancellationToken;

			public ZipArchiveEntry entry;

			public bool isSymbolReference;

			public bool isTranslationFile;

			/// <summary>
			/// Already carries the .xlf.lz4 extension for translation files, so the opener never
			/// recomputes the name.
			/// </summary>
			public FileName destinationFile;

			[DebuggerNonUserCode]
			internal DestinationFileOpener(IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, Serilog.ILogger logger, FSharpRef<bool> symbolFileWritten, CancellationToken cancellationToken, ZipArchiveEntry entry, bool isSymbolReference, bool isTranslationFile, FileName destinationFile)
			{
				this.targetFileProvider = targetFileProvider;
				this.targetDirectory = targetDirectory;
				this.showMyCode = showMyCode;
				this.progress = progress;
				this.logger = logger;
				this.symbolFileWritten = symbolFileWritten;
				this.cancellationToken = cancellationToken;
				this.entry = entry;
				this.isSymbolReference = isSymbolReference;
				this.isTranslationFile = isTranslationFile;
				this.destinationFile = destinationFile;
			}

			public override FSharpAsync<Unit> Invoke(Unit _arg68)
			{
				FSharpAsyncBuilder defaultAsyncBuilder = ExtraTopLevelOperators.DefaultAsyncBuilder;
				// Translation files are written through an LZ4 stream at level L00_FAST, so
				// "de.xlf" lands as "de.xlf.lz4". All other cached files are written plainly with
				// OpenWrite. Using disposes the stream after the writer's async completes.
				Stream stream = isTranslationFile ? IFileProviderExtensions2.OpenLz4Stream(targetFileProvider, destinationFile, FSharpOption<LZ4Level>.Some(LZ4Level.L00_FAST)) : targetFileProvider.OpenWrite(destinationFile);
				return defaultAsyncBuilder.Using(stream, new PackageEntryWriter(targetFileProvider, targetDirectory, showMyCode, progress, logger, symbolFileWritten, cancellationToken, entry, isSymbolReference));
			}
		}

		/// <summary>
		/// Sequences two async steps: computation (the progress notification) runs first, and
		/// binder (DestinationFileOpener) starts only after it completes normally.
		/// </summary>
		[Serializable]
		internal sealed class AsyncBindFirst : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

			[DebuggerNonUserCode]
			internal AsyncBindFirst(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
			}
		}

		/// <summary>
		/// Advances the shared progress index by one. It is wrapped in Delay by its callers so the
		/// increment happens when the workflow runs, not when it is built.
		/// </summary>
		[Serializable]
		internal sealed class ProgressIncrementStep : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			public FSharpRef<ProgressIndex> packageExtractionProgress;

			[DebuggerNonUserCode]
			internal ProgressIncrementStep(FSharpRef<ProgressIndex> packageExtractionProgress)
			{
				this.packageExtractionProgress = packageExtractionProgress;
			}

			public override FSharpAsync<Unit> Invoke(Unit unitVar)
			{
				// Replaces the cell's contents with the next index; every holder of the same
				// FSharpRef sees the new value.
				packageExtractionProgress.contents = packageExtractionProgress.contents.Increment;
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}

		/// <summary>
		/// Binder that ignores the unit result and returns a computation built earlier, which lets
		/// Bind run two prepared computations back to back.
		/// </summary>
		[Serializable]
		internal sealed class ReturnStoredComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation2;

			[DebuggerNonUserCode]
			internal ReturnStoredComputation(FSharpAsync<Unit> computation2)
			{
				this.computation2 = computation2;
			}

			public override FSharpAsync<Unit> Invoke(Unit unitVar0)
			{
				return computation2;
			}
		}

		/// <summary>
		/// Runs computation1, the optional file write, and then part2, which yields the delayed
		/// progress increment, so the count moves only after the entry's write has finished.
		/// </summary>
		[Serializable]
		internal sealed class AsyncSequenceFirst : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation1;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

			[DebuggerNonUserCode]
			internal AsyncSequenceFirst(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
			{
				this.computation1 = computation1;
				this.part2 = part2;
			}

			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
			}
		}

		/// <summary>
		/// Body of the For loop over archive entries: it builds the async work for one entry and
		/// always ends with exactly one progress increment.
		/// </summary>
		[Serializable]
		internal sealed class ZipEntryExtractor : FSharpFunc<ZipArchiveEntry, FSharpAsync<Unit>>
		{
			public IFileProvider targetFileProvider;

			public FilePath targetDirectory;

			public bool showMyCode;

			public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

			public Serilog.ILogger logger;

			public FSharpRef<ProgressIndex> packageExtractionProgress;

			public FSharpRef<bool> symbolFileWritten;

			/// <summary>
			/// Token received by PackageExtractionWorkflow.Invoke; forwarded down to StreamCopier.
			/// </summary>
			public CancellationToken cancellationToken;

			[DebuggerNonUserCode]
			internal ZipEntryExtractor(IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, Serilog.ILogger logger, FSharpRef<ProgressIndex> packageExtractionProgress, FSharpRef<bool> symbolFileWritten, CancellationToken cancellationToken)
			{
				this.targetFileProvider = targetFileProvider;
				this.targetDirectory = targetDirectory;
				this.showMyCode = showMyCode;
				this.progress = progress;
				this.logger = logger;
				this.packageExtractionProgress = packageExtractionProgress;
				this.symbolFileWritten = symbolFileWritten;
				this.cancellationToken = cancellationToken;
			}

			public override FSharpAsync<Unit> Invoke(ZipArchiveEntry entry)
			{
				// The decoded name is used both for the path check below and for the destination
				// path, so both see the same string.
				string text = Packages.DecodeUrlString(entry.FullName);
				if (!StaysInsideTarget(text))
				{
					// A rejected entry writes nothing but still advances the progress index,
					// keeping the count equal to the number of entries.
					return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProgressIncrementStep(packageExtractionProgress));
				}

				// Forward and back slashes in the name are left as is; the rest of the path is
				// built by FilePath.Combine under targetDirectory.
				FileName fileName = FileName.NewFile(targetDirectory.Combine(new string[] { text }));
				// Exact, case-insensitive comparison on the whole decoded name, so only a
				// root-level SymbolReference.json matches, not "src/SymbolReference.json". The
				// manifest check uses HasLastName and so matches in any folder.
				bool isSymbolReference = string.Equals(text, "SymbolReference.json", StringComparison.OrdinalIgnoreCase);
				bool functionCall = fileName.Path.HasExtension(".al", PathComparison.CaseInsensitive);
				bool isManifest = fileName.Path.HasLastName("NavxManifest.xml", PathComparison.CaseInsensitive);
				bool isTranslationFile = fileName.Path.HasExtension(".xlf", PathComparison.CaseInsensitive);
				bool shouldCache;
				// Symbol reference, manifest and .xlf files are always written. A .al file is
				// written only when showMyCode is true, so with showMyCode false "src/Codeunit.al"
				// is skipped but still counted.
				if (isSymbolReference || isManifest || isTranslationFile)
				{
					shouldCache = true;
				}
				else
				{
					shouldCache = showMyCode && functionCall;
				}

				// Swaps the extension so the file name states that its contents are
				// LZ4-compressed.
				FileName destinationFile = ((!isTranslationFile) ? fileName : FileName.NewFile(fileName.Path.ChangeExtension(".xlf.lz4")));
				// The progress notification is created here, reading the index value current when
				// this entry's body is built. That value reflects the entries already finished.
				// Skipped entries use Zero instead and produce no notification.
				FSharpAsync<Unit> computation1 = (shouldCache
					? AsyncPrimitives.MakeAsync<Unit>(new AsyncBindFirst(progress.Invoke(PackageCachingStatus.NewExtractingPackageFile(destinationFile.Path, packageExtractionProgress.contents)), new DestinationFileOpener(targetFileProvider, targetDirectory, showMyCode, progress, logger, symbolFileWritten, cancellationToken, entry, isSymbolReference, isTranslationFile, destinationFile)))
					: ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
				// Delay keeps the increment from running now; it runs only when the sequence
				// reaches it.
				FSharpAsync<Unit> delay = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProgressIncrementStep(packageExtractionProgress));
				return AsyncPrimitives.MakeAsync<Unit>(new AsyncSequenceFirst(computation1, new ReturnStoredComputation(delay)));
			}

			/// <summary>
			/// Rejects null and rooted names, and any name with a ".." segment after splitting on
			/// both '/' and '\\'. For example, "a/../b" and "a\\..\\b" return false, while "a/..b"
			/// returns true because the segment is "..b", not "..".
			/// </summary>
			private static bool StaysInsideTarget(string entryPath)
			{
				if (entryPath == null || Path.IsPathRooted(entryPath))
				{
					return false;
				}

				foreach (string segment in entryPath.Split('/', '\\'))
				{
					if (segment == "..")
					{
						return false;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// Final step of the workflow: it marks the shared index Completed and logs the result
		/// against total.
		/// </summary>
		[Serializable]
		internal sealed class ExtractionCompletedStep : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			public Serilog.ILogger logger;

			public FSharpRef<ProgressIndex> packageExtractionProgress;

			public int total;

			[DebuggerNonUserCode]
			internal ExtractionCompletedStep(Serilog.ILogger logger, FSharpRef<ProgressIndex> packageExtractionProgress, int total)
			{
				this.logger = logger;
				this.packageExtractionProgress = packageExtractionProgress;
				this.total = total;
			}

			public override FSharpAsync<Unit> Invoke(Unit _arg74)
			{
				packageExtractionProgress.contents = packageExtractionProgress.contents.Completed;
				// The last argument is passed as null here; LogExtractionProgress reads the same
				// ref the per-entry steps advanced.
				Packages.LogExtractionProgress(logger, total, packageExtractionProgress, null);
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}

		/// <summary>
		/// Runs the MountedPackage notification, then ExtractionCompletedStep, stopping if the
		/// notification fails or is cancelled.
		/// </summary>
		[Serializable]
		internal sealed class AsyncBindSecond : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

			[DebuggerNonUserCode]
			internal AsyncBindSecond(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
			}
		}

		/// <summary>
		/// Built through Delay after the entry loop, so the mount report and the Completed marking
		/// happen only after all entries are processed.
		/// </summary>
		[Serializable]
		internal sealed class PackageMountReporter : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

			public Serilog.ILogger logger;

			public FSharpRef<ProgressIndex> packageExtractionProgress;

			public int total;

			[DebuggerNonUserCode]
			internal PackageMountReporter(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, Serilog.ILogger logger, FSharpRef<ProgressIndex> packageExtractionProgress, int total)
			{
				this.progress = progress;
				this.logger = logger;
				this.packageExtractionProgress = packageExtractionProgress;
				this.total = total;
			}

			public override FSharpAsync<Unit> Invoke(Unit unitVar)
			{
				// MountedPackage is reported before the index is set to Completed and logged.
				FSharpAsync<Unit> computation1 = progress.Invoke(PackageCachingStatus.MountedPackage);
				FSharpFunc<Unit, FSharpAsync<Unit>> binder = new ExtractionCompletedStep(logger, packageExtractionProgress, total);
				return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindSecond(computation1, binder));
			}
		}

		/// <summary>
		/// Returns the delayed PackageMountReporter computation as the second half of the sequence.
		/// </summary>
		[Serializable]
		internal sealed class ReturnStoredComputationAlt : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation2;

			[DebuggerNonUserCode]
			internal ReturnStoredComputationAlt(FSharpAsync<Unit> computation2)
			{
				this.computation2 = computation2;
			}

			public override FSharpAsync<Unit> Invoke(Unit unitVar0)
			{
				return computation2;
			}
		}

		/// <summary>
		/// Runs the full entry loop first, then the mount report; an error in any entry skips the
		/// mount report.
		/// </summary>
		[Serializable]
		internal sealed class AsyncSequenceSecond : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation1;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

			[DebuggerNonUserCode]
			internal AsyncSequenceSecond(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
			{
				this.computation1 = computation1;
				this.part2 = part2;
			}

			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
			}
		}

		/// <summary>
		/// Receives the CancellationToken from CancellationTokenBind and builds the whole
		/// extraction for one archive.
		/// </summary>
		[Serializable]
		internal sealed class PackageExtractionWorkflow : FSharpFunc<CancellationToken, FSharpAsync<Unit>>
		{
			public ZipArchive packageArchive;

			public IFileProvider targetFileProvider;

			public FilePath targetDirectory;

			public bool showMyCode;

			public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

			public Serilog.ILogger logger;

			public FSharpRef<ProgressIndex> packageExtractionProgress;

			public FSharpRef<bool> symbolFileWritten;

			/// <summary>
			/// Used only for logging in ExtractionCompletedStep; the loop is driven by
			/// packageArchive.Entries, not by this count.
			/// </summary>
			public int total;

			[DebuggerNonUserCode]
			internal PackageExtractionWorkflow(ZipArchive packageArchive, IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, Serilog.ILogger logger, FSharpRef<ProgressIndex> packageExtractionProgress, FSharpRef<bool> symbolFileWritten, int total)
			{
				this.packageArchive = packageArchive;
				this.targetFileProvider = targetFileProvider;
				this.targetDirectory = targetDirectory;
				this.showMyCode = showMyCode;
				this.progress = progress;
				this.logger = logger;
				this.packageExtractionProgress = packageExtractionProgress;
				this.symbolFileWritten = symbolFileWritten;
				this.total = total;
			}

			public override FSharpAsync<Unit> Invoke(CancellationToken cancellationToken)
			{
				// DefaultAsyncBuilder.For walks the entries in order, so each entry's write and
				// increment finish before the next entry starts, and the shared refs need no
				// locking.
				FSharpAsync<Unit> computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.For<ZipArchiveEntry>(packageArchive.Entries, new ZipEntryExtractor(targetFileProvider, targetDirectory, showMyCode, progress, logger, packageExtractionProgress, symbolFileWritten, cancellationToken));
				// Delay defers creating PackageMountReporter's work until the loop has finished.
				FSharpAsync<Unit> delay = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PackageMountReporter(progress, logger, packageExtractionProgress, total));
				FSharpFunc<Unit, FSharpAsync<Unit>> part2 = new ReturnStoredComputationAlt(delay);
				return AsyncPrimitives.MakeAsync<Unit>(new AsyncSequenceSecond(computation1, part2));
			}
		}

		/// <summary>
		/// Feeds the CancellationToken produced by computation into the binder, which in this file
		/// is PackageExtractionWorkflow's shape.
		/// </summary>
		[Serializable]
		internal sealed class CancellationTokenBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<CancellationToken> computation;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder;

			[DebuggerNonUserCode]
			internal CancellationTokenBind(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, CancellationToken>(ctxt, computation, binder);
			}
		}

		[Serializable]
		internal sealed partial class ExtractionTimerCallback : FSharpFunc<Timer, FSharpAsync<Unit>>
		{
			/// <summary>
			/// These fields hold the same extraction state as PackageExtractionWorkflow's
			/// constructor parameters, for a closure that receives a Timer.
			/// </summary>
			public ZipArchive packageArchive;

			public IFileProvider targetFileProvider;

			public FilePath targetDirectory;

			public bool showMyCode;

			public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

			public Serilog.ILogger logger;

			public FSharpRef<ProgressIndex> packageExtractionProgress;

			public FSharpRef<bool> symbolFileWritten;

			public int total;
		}
	}
}
