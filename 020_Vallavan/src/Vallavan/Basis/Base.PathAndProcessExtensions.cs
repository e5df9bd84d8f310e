/*
 * Runs an external process with its output and error redirected, and turns its run into a stream
 * of ProcessDataLine values. StartToChannel does the work: it starts the process, writes Enter,
 * then each output and error line as it arrives, then Exit once the process has exited and both
 * streams have ended, and then completes the channel. The other entry points wrap that channel as
 * an F# async sequence, as an F# async that reports each line to an IProgress, or as a single
 * array of all lines. OnExit separately turns the Exited event into a task carrying the exit code.
 */
using Serilog;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Threading.Tasks.Sources;
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System.Collections.Immutable;

namespace Vallavan.Basis {
	using LineSeq = global::FSharp.Control.IAsyncEnumerable<ProcessDataLine>;

	[Obsolete("Use CliWrap instead.")]
	[RequireQualifiedAccess]
	public static partial class ProcessCapture {

		/// <summary>
		/// Completes with ExitCode when Exited fires, which needs EnableRaisingEvents on the
		/// process; cancelling the token only disposes the subscription, so the task is then left
		/// incomplete.
		/// </summary>
		public static Task<int> OnExit(System.Diagnostics.Process processRef, CancellationToken cancellationToken) {
			// Asynchronous continuations keep awaiting code off the thread that raises Exited.
			var tcs = new TaskCompletionSource<int>(TaskCreationOptions.RunContinuationsAsynchronously);

			Observable.FromEvent<EventHandler, EventArgs>(
				callback => (sender, eventArgs) => callback(eventArgs),
				eventDelegate => processRef.Exited += eventDelegate,
				eventDelegate => processRef.Exited -= eventDelegate)
				.Subscribe(_ => tcs.TrySetResult(processRef.ExitCode), cancellationToken);

			return tcs.Task;
		}


		/// <summary>
		/// Starts the process at once and returns a channel that gets Enter, every output and error
		/// line, and Exit, in that order; the channel completes after Exit. Cancelling the token
		/// kills the process.
		/// </summary>
		public static ChannelReader<ProcessDataLine> StartToChannel(ProcessStartInfo processStartInfo, CancellationToken cancellationToken, ILogger logger) {
			// Unbounded, so the TryWrite calls in the event handlers never fail for lack of room.
			var channel = Channel.CreateUnbounded<ProcessDataLine>(new UnboundedChannelOptions { SingleReader = true });
			// Changes the caller's start info in place; redirection requires UseShellExecute to be
			// false.
			processStartInfo.RedirectStandardOutput = true;
			processStartInfo.RedirectStandardError = true;
			processStartInfo.UseShellExecute = false;
			var process = new System.Diagnostics.Process { StartInfo = processStartInfo, EnableRaisingEvents = true };
			// Each of these is set when its stream reports end, so Exit can be held back until the
			// last line of both streams is written.
			var outputDone = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
			var errorDone = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
			process.OutputDataReceived += (sender, e) => {
				// A null Data value marks the end of the stream, not an empty line.
				if (e.Data is null) outputDone.TrySetResult();
				else channel.Writer.TryWrite(ProcessDataLine.NewStandardOutput(e.Data));
			};
			process.ErrorDataReceived += (sender, e) => {
				if (e.Data is null) errorDone.TrySetResult();
				else channel.Writer.TryWrite(ProcessDataLine.NewStandardError(e.Data));
			};
			try {
				process.Start();
			} catch (Exception ex) {
				logger?.Error(ex, "Could not start process {FileName}", processStartInfo.FileName);
				channel.Writer.TryComplete(ex);
				process.Dispose();
				return channel.Reader;
			}
			// Written before reading begins, so Enter comes ahead of every output and error line.
			channel.Writer.TryWrite(ProcessDataLine.NewEnter(process.Id));
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			var registration = cancellationToken.Register(() => {
				try {
					// Kills the whole process tree; it can still throw if the process exits in
					// between, hence the catch.
					if (!process.HasExited) process.Kill(true);
				} catch (Exception ex) {
					logger?.Warning(ex, "Could not stop process {FileName}", processStartInfo.FileName);
				}
			});
			_ = Task.Run(async () => {
				try {
					// Not tied to the caller's token, so after a cancel-triggered kill this still
					// waits for the exit and writes Exit.
					await process.WaitForExitAsync(CancellationToken.None);
					await Task.WhenAll(outputDone.Task, errorDone.Task);
					channel.Writer.TryWrite(ProcessDataLine.NewExit(process.ExitCode));
					channel.Writer.TryComplete();
				} catch (Exception ex) {
					channel.Writer.TryComplete(ex);
				} finally {
					// Removes the kill callback before the process is disposed.
					registration.Dispose();
					process.Dispose();
				}
			});
			return channel.Reader;
		}

		public static LineSeq StartToAsyncSeq(ProcessStartInfo processStartInfo, ILogger logger) {
			var asyncSeq = AsyncSeqExtensions.asyncSeq;
			// Nothing starts until the sequence is enumerated; each enumeration starts a new
			// process, using the cancellation token of the running async workflow.
			return asyncSeq.Delay(FSharpFunc<Unit, LineSeq>.FromConverter(unitVar =>
				asyncSeq.Bind(FSharpAsync.CancellationToken, FSharpFunc<CancellationToken, LineSeq>.FromConverter(cancellationToken => {
					var reader = StartToChannel(processStartInfo, cancellationToken, logger);

					// The loop ends once the channel reports completion; each pass yields at most
					// one line read from the channel.
					return asyncSeq.While(
						FSharpFunc<Unit, bool>.FromConverter(guardUnit => !reader.Completion.IsCompleted),
						asyncSeq.Delay(FSharpFunc<Unit, LineSeq>.FromConverter(loopUnit =>
							asyncSeq.Bind(
								FSharpAsync.AwaitTask(reader.WaitToReadAsync(cancellationToken).AsTask()),
								FSharpFunc<bool, LineSeq>.FromConverter(canRead =>
									canRead && reader.TryRead(out var dataLine) ? AsyncSeq.singleton(dataLine) : asyncSeq.Zero<ProcessDataLine>())))));
				}))));
		}

		/// <summary>
		/// Ends once every line has been reported; a start failure faults the channel, and
		/// WaitToReadAsync then throws that exception.
		/// </summary>
		public static FSharpAsync<Unit> StartToProgressAsync(ProcessStartInfo processStartInfo, IProgress<ProcessDataLine> progress, ILogger logger) {
			var async = ExtraTopLevelOperators.DefaultAsyncBuilder;
			return async.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
				async.Bind(FSharpAsync.CancellationToken, FSharpFunc<CancellationToken, FSharpAsync<Unit>>.FromConverter(cancellationToken => {
					var reader = StartToChannel(processStartInfo, cancellationToken, logger);

					return async.While(
						FSharpFunc<Unit, bool>.FromConverter(guardUnit => !reader.Completion.IsCompleted),
						async.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(loopUnit =>
							async.Bind(
								FSharpAsync.AwaitTask(reader.WaitToReadAsync(cancellationToken).AsTask()),
								FSharpFunc<bool, FSharpAsync<Unit>>.FromConverter(canRead => {
									// canRead is false only when the channel is completed and
									// empty, and the loop guard then sees Completion finished.
									if (canRead && reader.TryRead(out var dataLine))
										progress.Report(dataLine);
									return async.Zero();
								})))));
				}))));
		}

		/// <summary>
		/// The process starts at this call, not when the returned async is run.
		/// </summary>
		public static FSharpAsync<ImmutableArray<ProcessDataLine>> StartToBlockAsync(ProcessStartInfo processStartInfo, CancellationToken cancellationToken, ILogger logger) {
			var reader = StartToChannel(processStartInfo, cancellationToken, logger);
			return ChannelExtensions.ReadAllAsync(reader);
		}

		/// <summary>
		/// Starts at once; the same token both kills the process and is passed to the collecting
		/// task.
		/// </summary>
		public static Task<ImmutableArray<ProcessDataLine>> StartToBlockTaskAsync(ProcessStartInfo processStartInfo, CancellationToken cancellationToken, ILogger logger) {
			var reader = StartToChannel(processStartInfo, cancellationToken, logger);
			return ChannelExtensions.ToBlockingTask(reader, FSharpOption<CancellationToken>.Some(cancellationToken));
		}
	}
}
