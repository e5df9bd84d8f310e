/*
 * Opens a translation file as a readable stream inside an F# async workflow, built from closure
 * classes that each hold one step's captured values. UsingActivityStream starts the chain,
 * OpenActivityStreamAsync tags the activity and reads the workflow's cancellation token, and
 * OpenTranslationFileAsync picks a reader by extension: plain .xlf, or .xlf.lz4 buffered, copied
 * into memory, or read directly. In the memory-copy path a single memory stream is shared by the
 * copy, failure-handler, rewind and result steps, which run in that order while the LZ4 source
 * stays open under a use-binding. The small unit and bind classes supply the sequencing and
 * completion steps these chains need.
 */
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using System.IO;
using System.IO.Compression;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
namespace Vallavan.Workspace
{
	public static partial class WorkspaceTranslationScanner
	{
		internal sealed partial class DelayedUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			/// <summary>
			/// Continuation bound after the stream copy: it ignores the unit result and yields the
			/// computation built from UnitAsyncFactory.UnitCompletionInstance, so the copy step
			/// finishes with unit.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(Unit _arg4)
			{
				return AsyncPrimitives.MakeAsync<Unit>(UnitAsyncFactory.UnitCompletionInstance);
			}

			/// <summary>
			/// One shared instance is enough because the closure captures nothing.
			/// </summary>
			internal static readonly DelayedUnitAsync Singleton = new DelayedUnitAsync();
		}

		/// <summary>
		/// Runs computation and then the async returned by binder, both of unit type;
		/// CopyStreamAsync uses it to follow the awaited copy task with DelayedUnitAsync.
		/// </summary>
		internal sealed class BindUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

			[DebuggerNonUserCode]
			internal BindUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
		/// Delayed body of the copy step: nothing is read until the async built around it runs.
		/// </summary>
		internal sealed class CopyStreamAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			public CancellationToken cancellationToken;

			public Stream stream;

			public Stream memoryStream;

			[DebuggerNonUserCode]
			internal CopyStreamAsync(CancellationToken cancellationToken, Stream stream, Stream memoryStream)
			{
				this.cancellationToken = cancellationToken;
				this.stream = stream;
				this.memoryStream = memoryStream;
			}

			public override FSharpAsync<Unit> Invoke(Unit unitVar)
			{
				// CopyToAsync reads the source from its current position to its end into
				// memoryStream and is given the workflow's token, so cancelling the workflow
				// reaches the copy task; AwaitTask turns a faulted task into a failure of this
				// async.
				FSharpAsync<Unit> copy = FSharpAsync.AwaitTask(stream.CopyToAsync(memoryStream, cancellationToken));
				FSharpFunc<Unit, FSharpAsync<Unit>> done = DelayedUnitAsync.Singleton;
				return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync(copy, done));
			}
		}

		/// <summary>
		/// Rethrows a captured exception through ExceptionDispatchInfo so its original stack trace
		/// is kept; the stream argument is ignored.
		/// </summary>
		internal sealed class RethrowStreamFunc : FSharpFunc<Stream, FSharpAsync<Unit>>
		{
			public Exception ex;

			[DebuggerNonUserCode]
			internal RethrowStreamFunc(Exception ex)
			{
				this.ex = ex;
			}

			public override FSharpAsync<Unit> Invoke(Stream _arg6)
			{
				ExceptionDispatchInfo.Capture(ex).Throw();
				// Never reached because Throw always raises; it is there because every path of the
				// method must return or throw.
				throw new Exception("Unreachable code detected.");
			}
		}

		/// <summary>
		/// Handler for the try/with around the copy: it returns Some for every exception, so each
		/// failure of the copy is routed to HandleStreamFailureAsync with the activity, the partly
		/// filled memory stream and the exception.
		/// </summary>
		internal sealed class TryWithFallback : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
		{
			public Activity activity;

			public Stream memoryStream;

			[DebuggerNonUserCode]
			internal TryWithFallback(Activity activity, Stream memoryStream)
			{
				this.activity = activity;
				this.memoryStream = memoryStream;
			}

			public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
			{
				return FSharpOption<FSharpAsync<Unit>>.Some(HandleStreamFailureAsync(activity, memoryStream, x));
			}
		}

		/// <summary>
		/// Wraps the delayed copy in a try/with whose handler is TryWithFallback; the same activity
		/// and memory stream are passed on so a failure can be handled against them.
		/// </summary>
		internal sealed class TryWithCopy : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			public Activity activity;

			public Stream memoryStream;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation;

			[DebuggerNonUserCode]
			internal TryWithCopy(Activity activity, Stream memoryStream, FSharpAsync<Unit> computation)
			{
				this.activity = activity;
				this.memoryStream = memoryStream;
				this.computation = computation;
			}

			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new TryWithFallback(activity, memoryStream));
			}
		}

		/// <summary>
		/// Final step of the memory-copy path: completes with the shared memory stream as the
		/// result.
		/// </summary>
		internal sealed class ReturnStreamResult : FSharpFunc<AsyncActivation<Stream>, AsyncReturn>
		{
			public Stream memoryStream;

			[DebuggerNonUserCode]
			internal ReturnStreamResult(Stream memoryStream)
			{
				this.memoryStream = memoryStream;
			}

			public override AsyncReturn Invoke(AsyncActivation<Stream> ctxt)
			{
				return AsyncActivation<Stream>.Success(ctxt, memoryStream);
			}
		}

		internal sealed class ResetPositionAsync : FSharpFunc<Unit, FSharpAsync<Stream>>
		{
			public Stream memoryStream;

			[DebuggerNonUserCode]
			internal ResetPositionAsync(Stream memoryStream)
			{
				this.memoryStream = memoryStream;
			}

			/// <summary>
			/// Runs only after the guarded copy completes. The copy leaves Position at the end of
			/// the written data, so after copying 4096 bytes Position is 4096 and a read would
			/// return 0 bytes; resetting to 0 lets the caller read from the start. If
			/// HandleStreamFailureAsync completes normally, this step still runs on whatever was
			/// written.
			/// </summary>
			public override FSharpAsync<Stream> Invoke(Unit unitVar)
			{
				memoryStream.Position = 0L;
				return AsyncPrimitives.MakeAsync<Stream>(new ReturnStreamResult(memoryStream));
			}
		}

		/// <summary>
		/// Binder that ignores the unit from the guarded copy and returns the prebuilt rewind
		/// computation, which makes the two run in sequence.
		/// </summary>
		internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Stream>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Stream> computation2;

			[DebuggerNonUserCode]
			internal ReturnComputation(FSharpAsync<Stream> computation2)
			{
				this.computation2 = computation2;
			}

			public override FSharpAsync<Stream> Invoke(Unit unitVar0)
			{
				return computation2;
			}
		}

		/// <summary>
		/// Runs computation1 and, when it succeeds, the stream-producing async that part2 returns;
		/// a failure of computation1 skips part2.
		/// </summary>
		internal sealed class BindStreamAsync : FSharpFunc<AsyncActivation<Stream>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation1;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<Unit, FSharpAsync<Stream>> part2;

			[DebuggerNonUserCode]
			internal BindStreamAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Stream>> part2)
			{
				this.computation1 = computation1;
				this.part2 = part2;
			}

			public override AsyncReturn Invoke(AsyncActivation<Stream> ctxt)
			{
				return AsyncPrimitives.Bind<Stream, Unit>(ctxt, computation1, part2);
			}
		}

		internal sealed class OpenMemoryStreamAsync : FSharpFunc<Stream, FSharpAsync<Stream>>
		{
			public Activity activity;

			public CancellationToken cancellationToken;

			public bool recycle;

			[DebuggerNonUserCode]
			internal OpenMemoryStreamAsync(Activity activity, CancellationToken cancellationToken, bool recycle)
			{
				this.activity = activity;
				this.cancellationToken = cancellationToken;
				this.recycle = recycle;
			}

			/// <summary>
			/// Called by the use-binding with the open LZ4 stream; the returned async is built
			/// here, but the copy and rewind run only when it is started.
			/// </summary>
			public override FSharpAsync<Stream> Invoke(Stream stream)
			{
				Stream memoryStream;
				// recycle takes a pooled stream from the shared RecyclableMemoryStreamManager
				// instead of a new MemoryStream; either way the same instance goes to every later
				// step and is the returned result.
				if (recycle)
				{
					memoryStream = DefaultOptions.RecyclableMemoryStreamManager.Value.GetStream();
				}
				else
				{
					memoryStream = new MemoryStream();
				}
				// Order matters: guarded copy first, then the rewind, joined by BindStreamAsync.
				FSharpAsync<Unit> copy = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CopyStreamAsync(cancellationToken, stream, memoryStream));
				FSharpAsync<Unit> guardedCopy = AsyncPrimitives.MakeAsync<Unit>(new TryWithCopy(activity, memoryStream, copy));
				FSharpAsync<Stream> rewind = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Stream>(new ResetPositionAsync(memoryStream));
				FSharpFunc<Unit, FSharpAsync<Stream>> next = new ReturnComputation(rewind);
				return AsyncPrimitives.MakeAsync<Stream>(new BindStreamAsync(guardedCopy, next));
			}
		}

		/// <summary>
		/// Completes with a value supplied in advance; used as the result of the unknown-extension
		/// branch.
		/// </summary>
		internal sealed class ReturnStreamValue : FSharpFunc<AsyncActivation<Stream>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public Stream value;

			[DebuggerNonUserCode]
			internal ReturnStreamValue(Stream value)
			{
				this.value = value;
			}

			public override AsyncReturn Invoke(AsyncActivation<Stream> ctxt)
			{
				return AsyncActivation<Stream>.Success(ctxt, value);
			}
		}

		internal sealed class OpenTranslationFileAsync : FSharpFunc<CancellationToken, FSharpAsync<Stream>>
		{
			public IFileProvider fileProvider;

			public FilePath xlfPath;

			public Activity activity;

			[DebuggerNonUserCode]
			internal OpenTranslationFileAsync(IFileProvider fileProvider, FilePath xlfPath, Activity activity)
			{
				this.fileProvider = fileProvider;
				this.xlfPath = xlfPath;
				this.activity = activity;
			}

			/// <summary>
			/// Chooses how to open the file from its extension, compared using the provider's
			/// Comparison setting.
			/// </summary>
			public override FSharpAsync<Stream> Invoke(CancellationToken cancellationToken)
			{
				if (xlfPath.HasExtension(".xlf".AsSpan(), fileProvider.Comparison))
				{
					Stream plain = fileProvider.OpenRead(FileName.NewFile(xlfPath));
					return AsyncPrimitives.MakeAsync<Stream>(new StreamContinuation(plain));
				}
				if (xlfPath.HasExtension(".xlf.lz4".AsSpan(), fileProvider.Comparison))
				{
					// DefaultOptions.LZ4StreamMode selects the strategy; a mode that is neither
					// Buffer nor MemoryCopy reads the LZ4 stream directly.
					LZ4StreamMode mode = DefaultOptions.LZ4StreamMode;
					if (mode.IsBuffer)
					{
						Stream compressed = IFileProviderExtensions2.OpenReadLZ4(fileProvider, FileName.NewFile(xlfPath));
						// A 1 MiB BufferedStream sits over the decompressing stream so small reads
						// by the caller are served from large buffered chunks.
						Stream buffered = new BufferedStream(compressed, 1048576);
						return AsyncPrimitives.MakeAsync<Stream>(new OtherStreamContinuation(buffered));
					}
					if (mode.IsMemoryCopy)
					{
						bool recycle = ((LZ4StreamMode.MemoryCopy)mode).recycle;
						// The LZ4 stream is opened under a use-binding, so it is disposed once the
						// copy and rewind finish or fail, while the memory stream it was copied
						// into stays open and is returned.
						return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Stream>(IFileProviderExtensions2.OpenReadLZ4(fileProvider, FileName.NewFile(xlfPath)), new OpenMemoryStreamAsync(activity, cancellationToken, recycle));
					}
					Stream direct = IFileProviderExtensions2.OpenReadLZ4(fileProvider, FileName.NewFile(xlfPath));
					return AsyncPrimitives.MakeAsync<Stream>(new AltStreamContinuation(direct));
				}
				// Path.GetExtension returns only the last suffix, so for data.xlf.gz the message
				// names .gz.
				string extension = Path.GetExtension(xlfPath.Name);
				// The formatter raises an exception with the built message as soon as it runs, so
				// the workflow fails here and the ReturnStreamValue wrap below only satisfies the
				// return type.
				Stream unknown = PrintfModule.PrintFormatToStringThenFail<Stream, Stream>(new PrintfFormat<Stream, Unit, string, Stream, string>("Unknown translation file extension %s%P()", new object[] { extension }, null));
				return AsyncPrimitives.MakeAsync<Stream>(new ReturnStreamValue(unknown));
			}
		}

		/// <summary>
		/// Reads the cancellation token from computation, then runs the stream async that binder
		/// builds from it.
		/// </summary>
		internal sealed class BindCancellationTokenStream : FSharpFunc<AsyncActivation<Stream>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<CancellationToken> computation;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<CancellationToken, FSharpAsync<Stream>> binder;

			[DebuggerNonUserCode]
			internal BindCancellationTokenStream(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<Stream>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override AsyncReturn Invoke(AsyncActivation<Stream> ctxt)
			{
				return AsyncPrimitives.Bind<Stream, CancellationToken>(ctxt, computation, binder);
			}
		}

		internal sealed class OpenActivityStreamAsync : FSharpFunc<Activity, FSharpAsync<Stream>>
		{
			public IFileProvider fileProvider;

			public FilePath xlfPath;

			[DebuggerNonUserCode]
			internal OpenActivityStreamAsync(IFileProvider fileProvider, FilePath xlfPath)
			{
				this.fileProvider = fileProvider;
				this.xlfPath = xlfPath;
			}

			public override FSharpAsync<Stream> Invoke(Activity activity)
			{
				// Records the file name on the activity as the xlf_file.name tag before anything
				// is opened.
				OpenTelemetryExtensions.SetTagSafe(activity, "xlf_file.name", xlfPath.Name);
				// Yields the token of whichever workflow runs this chain, so the copy in the
				// memory-copy path follows that workflow's cancellation.
				FSharpAsync<CancellationToken> token = FSharpAsync.CancellationToken;
				FSharpFunc<CancellationToken, FSharpAsync<Stream>> open = new OpenTranslationFileAsync(fileProvider, xlfPath, activity);
				return AsyncPrimitives.MakeAsync<Stream>(new BindCancellationTokenStream(token, open));
			}
		}

		internal sealed class UsingActivityStream : FSharpFunc<Unit, FSharpAsync<Stream>>
		{
			public IFileProvider fileProvider;

			public FilePath xlfPath;

			[DebuggerNonUserCode]
			internal UsingActivityStream(IFileProvider fileProvider, FilePath xlfPath)
			{
				this.fileProvider = fileProvider;
				this.xlfPath = xlfPath;
			}

			/// <summary>
			/// Entry of the chain: binds the Activity value given here, null, under a use-binding
			/// and hands it to OpenActivityStreamAsync, which opens the file.
			/// </summary>
			public override FSharpAsync<Stream> Invoke(Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Stream>(null, new OpenActivityStreamAsync(fileProvider, xlfPath));
			}
		}

		internal sealed class ReturnUnitSuccess : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerNonUserCode]
			internal ReturnUnitSuccess()
			{
			}

			/// <summary>
			/// Completes a unit async at once; null is the runtime value of F# unit.
			/// </summary>
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncActivation<Unit>.Success(ctxt, null);
			}

			internal static readonly ReturnUnitSuccess Singleton = new ReturnUnitSuccess();
		}

		internal sealed class DelayedUnitSuccess : FSharpFunc<Unit, FSharpAsync<Unit>>
		{
			[DebuggerNonUserCode]
			internal DelayedUnitSuccess()
			{
			}

			/// <summary>
			/// Delayed form of ReturnUnitSuccess, giving a unit async that completes immediately.
			/// </summary>
			public override FSharpAsync<Unit> Invoke(Unit _arg3)
			{
				return AsyncPrimitives.MakeAsync<Unit>(ReturnUnitSuccess.Singleton);
			}

			internal static readonly DelayedUnitSuccess Singleton = new DelayedUnitSuccess();
		}

		internal sealed class BindUnitSequence : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpAsync<Unit> computation;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

			[DebuggerNonUserCode]
			internal BindUnitSequence(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			/// <summary>
			/// Same sequencing as BindUnitAsync: runs computation, then the unit async that binder
			/// returns.
			/// </summary>
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
			}
		}

		internal sealed class ReturnUnitEmpty : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			[DebuggerNonUserCode]
			internal ReturnUnitEmpty()
			{
			}

			/// <summary>
			/// Another immediate unit completion, kept as a single shared instance.
			/// </summary>
			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncActivation<Unit>.Success(ctxt, null);
			}

			internal static readonly ReturnUnitEmpty Singleton = new ReturnUnitEmpty();
		}
	}
}
