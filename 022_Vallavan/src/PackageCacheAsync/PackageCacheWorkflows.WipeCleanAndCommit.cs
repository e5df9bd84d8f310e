/*
 * Builds the mailbox messages for the package cache agent and an async workflow that deletes
 * commit artifacts with a bounded number of retries, written as explicit F# closure classes over
 * FSharpAsync primitives. Three message closures each turn an FSharpAsyncReplyChannel into a
 * GetOrAdd, WipeCleanPackage or WipeClean message, so the sender can await an FSharpResult reply.
 * DelayedCommitClosure is the outer step: it delays CommitWithRetryClosure, which calls
 * WipeCleanWithRetries at attempt 0 of 3, and wraps it in a try/with whose handler passes any
 * escaping exception to LogAndRethrowModuleDestroyFailure. DelayedWipeCleanBody decides each
 * attempt: before the last attempt it runs DeleteCommitArtifacts inside a try/with that hands any
 * exception to RetryWipeCleanDirectory, on the last attempt it runs it with no handler, and past
 * the limit it does nothing. RetryCommitClosure calls WipeCleanWithRetries again with the attempt
 * count raised by one.
 */
using System;
using System.Diagnostics;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.Workspace;
using Vallavan.FileSystem;

using FilePath     = Vallavan.FileSystem.FilePath;
using FileName     = Vallavan.FileSystem.FileName;
namespace PackageCacheAsync
{
    internal static partial class PackageCacheWorkflows
    {
        internal sealed partial class GetOrAddClosure : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>>, PackageCacheAgentMessage>
        {
            /// <summary>
            /// Builds the GetOrAdd message from the captured package, module definition option and
            /// signature option plus the channel. Because the channel's type is FSharpResult, the
            /// reply is either the module agent or an exception.
            /// </summary>
            public override PackageCacheAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel)
            {
                return PackageCacheAgentMessage.NewGetOrAdd(package, moduleDefinitionOpt, packageSignatureOpt, replyChannel);
            }
        }

        /// <summary>
        /// Builds a WipeCleanPackage message for one package path. The reply carries Unit on
        /// success or the exception that occurred.
        /// </summary>
        [Serializable]
        internal sealed class WipeCleanPackageClosure : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, PackageCacheAgentMessage>
        {
            /// <summary>
            /// Package path copied into every message this builder produces. It is set once, by the
            /// constructor.
            /// </summary>
            public FilePath path;

            internal WipeCleanPackageClosure(FilePath path)
            {
                this.path = path;
            }

            public override PackageCacheAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                return PackageCacheAgentMessage.NewWipeCleanPackage(path, replyChannel);
            }
        }

        /// <summary>
        /// Builds a WipeClean message, which carries only the reply channel, so one shared instance
        /// can serve every request.
        /// </summary>
        [Serializable]
        internal sealed class WipeCleanClosure : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, PackageCacheAgentMessage>
        {
            /// <summary>
            /// The builder holds no state, so this single cached instance is reused rather than
            /// allocating one per post.
            /// </summary>
            internal static readonly WipeCleanClosure Instance = new WipeCleanClosure();

            internal WipeCleanClosure()
            {
            }

            public override PackageCacheAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item)
            {
                return PackageCacheAgentMessage.NewWipeClean(Item);
            }
        }

        [Serializable]
        internal sealed partial class CommitOnceClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Agent handed to DeleteCommitArtifacts together with path and commitFileName.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            public FilePath path;

            public FileName commitFileName;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CommitOnceClosure(PackageCacheAgent @this, FilePath path, FileName commitFileName)
            {
                this.@this = @this;
                this.path = path;
                this.commitFileName = commitFileName;
            }

            /// <summary>
            /// One guarded deletion attempt, used as the body of a Delay. DeleteCommitArtifacts
            /// runs only when the delayed async starts, not when DelayedWipeCleanBody builds it. As
            /// a result, an exception it throws is raised inside the surrounding TryWith and
            /// reaches RetryExceptionHandler.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                DeleteCommitArtifacts(@this, path, commitFileName, null);
                // Zero is the already-completed unit async, so the attempt ends as soon as the
                // synchronous deletion returns.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Completes the activation at once with a unit result; Unit is represented as null in
        /// compiled F#.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitClosure : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly ReturnUnitClosure Instance = new ReturnUnitClosure();

            internal ReturnUnitClosure()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Binder that ignores its unit input and returns an async that succeeds immediately.
        /// RetryCommitClosure binds it after the retried wipe, so the combined async ends with
        /// unit.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly UnitAsyncClosure Instance = new UnitAsyncClosure();

            internal UnitAsyncClosure()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(ReturnUnitClosure.Instance);
            }
        }

        /// <summary>
        /// Sequences two steps on the current activation through AsyncPrimitives.Bind: it runs
        /// computation, then feeds its unit result to binder.
        /// </summary>
        [Serializable]
        internal sealed class BindComputation2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindComputation2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class RetryCommitClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            public FilePath path;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FileName commitFileName;

            /// <summary>
            /// Upper bound on attempts, carried unchanged into the next retry.
            /// </summary>
            public int maxAttempts;

            /// <summary>
            /// Index of the attempt that failed; Invoke resumes at the next index.
            /// </summary>
            public int attempt;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal RetryCommitClosure(PackageCacheAgent @this, FilePath path, FileName commitFileName, int maxAttempts, int attempt)
            {
                this.@this = @this;
                this.path = path;
                this.commitFileName = commitFileName;
                this.maxAttempts = maxAttempts;
                this.attempt = attempt;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The counter passed on is one higher than the failed attempt, for example 0
                // becomes 1, so repeated failures move toward maxAttempts rather than looping at
                // the same index.
                FSharpAsync<Unit> a = WipeCleanWithRetries(@this, path, commitFileName, attempt + 1, maxAttempts);
                FSharpFunc<Unit, FSharpAsync<Unit>> b = UnitAsyncClosure.Instance;
                // Packs the retried workflow and the unit binder into a new async, so nothing runs
                // until that async is started.
                return AsyncPrimitives.MakeAsync<Unit>(new BindComputation2(a, b));
            }
        }

        /// <summary>
        /// Uses the same Bind-based sequencing as BindComputation2: computation runs first, then
        /// binder receives its unit result.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWithClosure : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ContinueWithClosure(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class RetryExceptionHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public FilePath path;

            public FileName commitFileName;

            public int attempt;

            public int maxAttempts;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal RetryExceptionHandler(FilePath path, FileName commitFileName, int attempt, int maxAttempts, PackageCacheAgent @this)
            {
                this.path = path;
                this.commitFileName = commitFileName;
                this.attempt = attempt;
                this.maxAttempts = maxAttempts;
                this.@this = @this;
            }

            /// <summary>
            /// Accepts every exception. Returning Some means the failure is not rethrown here; it
            /// is replaced by the async from RetryWipeCleanDirectory, which receives the attempt,
            /// the limit and the exception itself.
            /// </summary>
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(RetryWipeCleanDirectory(@this, path, commitFileName, maxAttempts, attempt, x));
            }
        }

        [Serializable]
        internal sealed partial class TryWithRetryClosure : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FilePath path;

            public FileName commitFileName;

            public int attempt;

            public int maxAttempts;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryWithRetryClosure(FilePath path, FileName commitFileName, int attempt, int maxAttempts, PackageCacheAgent @this, FSharpAsync<Unit> computation)
            {
                this.path = path;
                this.commitFileName = commitFileName;
                this.attempt = attempt;
                this.maxAttempts = maxAttempts;
                this.@this = @this;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs the delayed deletion under TryWith, so a failure in this attempt goes to a
                // fresh RetryExceptionHandler carrying the same path, file name, attempt and
                // limit.
                return AsyncPrimitives.TryWith(ctxt, computation, new RetryExceptionHandler(path, commitFileName, attempt, maxAttempts, @this));
            }
        }

        [Serializable]
        internal sealed partial class DelayedWipeCleanBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            public FilePath path;

            public FileName commitFileName;

            public int attempt;

            public int maxAttempts;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent this0;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DelayedWipeCleanBody(PackageCacheAgent @this, FilePath path, FileName commitFileName, int attempt, int maxAttempts, PackageCacheAgent this0)
            {
                this.@this = @this;
                this.path = path;
                this.commitFileName = commitFileName;
                this.attempt = attempt;
                this.maxAttempts = maxAttempts;
                this.this0 = this0;
            }

            /// <summary>
            /// Chooses what the current attempt does. Traced with maxAttempts 3: attempt 0 or 1
            /// runs a guarded deletion whose failure is retried, attempt 2 runs the deletion with
            /// no handler of its own, and attempt 3 or higher returns a completed async without
            /// deleting anything.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                if (attempt < maxAttempts)
                {
                    // The last permitted attempt gets no TryWith at this level. An exception from
                    // DeleteCommitArtifacts is therefore not turned into another retry here.
                    if (attempt == maxAttempts - 1)
                    {
                        DeleteCommitArtifacts(@this, path, commitFileName, null);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }

                    // Delay keeps the deletion from running now. It runs only when
                    // TryWithRetryClosure starts the async, which places it inside the try/with.
                    FSharpAsync<Unit> a = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CommitOnceClosure(@this, path, commitFileName));
                    return AsyncPrimitives.MakeAsync<Unit>(new TryWithRetryClosure(path, commitFileName, attempt, maxAttempts, this0, a));
                }

                // The attempt is already at or past the limit, which also covers a maxAttempts of
                // zero or less. The result is unit, with no deletion.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Completes the activation at once with unit, the same as ReturnUnitClosure.
        /// </summary>
        [Serializable]
        internal sealed class ReturnSuccessClosure : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly ReturnSuccessClosure Instance = new ReturnSuccessClosure();

            internal ReturnSuccessClosure()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Binder applied after the wipe in CommitWithRetryClosure. It discards the unit and
        /// returns an async that succeeds immediately.
        /// </summary>
        [Serializable]
        internal sealed class DelayedUnitClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly DelayedUnitClosure Instance = new DelayedUnitClosure();

            internal DelayedUnitClosure()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(ReturnSuccessClosure.Instance);
            }
        }

        /// <summary>
        /// Bind-based sequencing: computation runs first, then binder receives its unit result.
        /// </summary>
        [Serializable]
        internal sealed class ContinueSequenceClosure : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ContinueSequenceClosure(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class CommitWithRetryClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            public FilePath path;

            public FileName commitFileName;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CommitWithRetryClosure(PackageCacheAgent @this, FilePath path, FileName commitFileName)
            {
                this.@this = @this;
                this.path = path;
                this.commitFileName = commitFileName;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Starts the retry chain at attempt 0 with a limit of 3. Under
                // DelayedWipeCleanBody's rules, these values make attempts 0 and 1 guarded and
                // retried, and attempt 2 unguarded.
                FSharpAsync<Unit> a = WipeCleanWithRetries(@this, path, commitFileName, 0, 3);
                FSharpFunc<Unit, FSharpAsync<Unit>> b = DelayedUnitClosure.Instance;
                return AsyncPrimitives.MakeAsync<Unit>(new ContinueSequenceClosure(a, b));
            }
        }

        [Serializable]
        internal sealed partial class CommitErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CommitErrorHandler(PackageCacheAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Catches whatever escapes the retry chain, including a failure on the final unguarded
            /// attempt. It hands the exception to LogAndRethrowModuleDestroyFailure, whose async
            /// becomes the result in its place.
            /// </summary>
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(LogAndRethrowModuleDestroyFailure(@this, x));
            }
        }

        [Serializable]
        internal sealed partial class TryWithCommitClosure : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryWithCommitClosure(PackageCacheAgent @this, FSharpAsync<Unit> computation)
            {
                this.@this = @this;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Outer try/with: the whole retried wipe runs as computation, so any exception it
                // raises reaches CommitErrorHandler.
                return AsyncPrimitives.TryWith(ctxt, computation, new CommitErrorHandler(@this));
            }
        }

        [Serializable]
        internal sealed partial class DelayedCommitClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            public FilePath path;

            public FileName commitFileName;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Delay postpones building the retry chain until the TryWith below starts it. An
                // exception thrown while building the chain is therefore still caught by
                // CommitErrorHandler.
                FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CommitWithRetryClosure(@this, path, commitFileName));
                return AsyncPrimitives.MakeAsync<Unit>(new TryWithCommitClosure(@this, computation));
            }
        }
    }
}
