/*
 * Closures that build the asynchronous package discovery steps of a workspace discovery agent,
 * each holding its captured values as public fields and doing its work in Invoke. A pair of path
 * and setting resolution enters through PackageDiscoveryHandler and is passed to
 * DiscoverPackageFile. PackageDiscoveryStep reads the file's length and last write time, checks
 * the shared discoveryMap, and then either does nothing or runs ProcessPackageFileAsync.
 * DiscoveryLoopStep wraps the delayed PackageDiscoveryBody in a try-with so that any exception is
 * handed to HandlePackageFileFailure. The other closures attach handlers to the mailbox Error
 * event, log failures and cancellation, test whether the agent has stopped, and cancel the agent's
 * completion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
    internal static partial class DiscoveryClosures
    {
        /// <summary>
        /// Builds the async that runs PackageDiscoveryBody for a single file. It carries the file's
        /// path, length and timestamp as they were captured when the step was created.
        /// </summary>
        [Serializable]
        internal sealed class DelayedDiscoveryStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            /// <summary>
            /// Passed through unchanged to PackageDiscoveryBody and, on failure, to
            /// HandlePackageFileFailure.
            /// </summary>
            public Lazy<Unit> cancelCts;
            public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
            public PackagePathSettingResolution settingResolution;
            public FilePath path;
            /// <summary>
            /// File length as read by PackageDiscoveryStep. It is -1 when the provider has no
            /// length and -2 when reading the length threw.
            /// </summary>
            public long len;
            public DateTimeOffset timestamp;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DelayedDiscoveryStep(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, PackagePathSettingResolution settingResolution, FilePath path, long len, DateTimeOffset timestamp, WorkspaceDiscoveryAgent agent)
            {
                this.@this = @this;
                this.cancelCts = cancelCts;
                this.inbox = inbox;
                this.settingResolution = settingResolution;
                this.path = path;
                this.len = len;
                this.timestamp = timestamp;
                this.agent = agent;
            }
            /// <summary>
            /// Creates no work when called. Delay only calls the PackageDiscoveryBody closure when
            /// the resulting async is started, so every start builds a new body from the captured
            /// fields.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                var output = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                var computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DiscoveryClosures.PackageDiscoveryBody(this.@this, cancelCts, inbox, settingResolution, path, len, timestamp, agent));
                // The continuation ignores the unit result of Zero and goes on to the delayed body
                // computation.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new DiscoveryClosures.ConstantAsyncContinuation(computation);
                return AsyncPrimitives.MakeAsync<Unit>(new DiscoveryClosures.SequentialUnitBind(output, binder));
            }
        }

        /// <summary>
        /// Catch-all handler for the try-with built by DiscoveryTryWithActivation. It never
        /// declines an exception: whatever its type, the exception is turned into an async that
        /// HandlePackageFileFailure builds for the same file.
        /// </summary>
        [Serializable]
        internal sealed class DiscoveryErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public Lazy<Unit> cancelCts;
            public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
            public PackagePathSettingResolution settingResolution;
            public FilePath path;
            public long len;
            public DateTimeOffset timestamp;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DiscoveryErrorHandler(Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, PackagePathSettingResolution settingResolution, FilePath path, long len, DateTimeOffset timestamp, WorkspaceDiscoveryAgent @this)
            {
                this.cancelCts = cancelCts;
                this.inbox = inbox;
                this.settingResolution = settingResolution;
                this.path = path;
                this.len = len;
                this.timestamp = timestamp;
                this.@this = @this;
            }
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                // Returning Some makes TryWith run the recovery async in place of rethrowing. The
                // whole file context is passed along so the failure can be reported against the
                // right path, length and timestamp.
                return FSharpOption<FSharpAsync<Unit>>.Some(DiscoveryClosures.HandlePackageFileFailure(this.@this, cancelCts, inbox, settingResolution, path, len, timestamp, x));
            }
        }

        /// <summary>
        /// Activation that runs the captured computation under TryWith. An exception raised while
        /// the computation runs is caught and handed to DiscoveryErrorHandler.
        /// </summary>
        [Serializable]
        internal sealed class DiscoveryTryWithActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public Lazy<Unit> cancelCts;
            public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
            public PackagePathSettingResolution settingResolution;
            public FilePath path;
            public long len;
            public DateTimeOffset timestamp;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DiscoveryTryWithActivation(Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, PackagePathSettingResolution settingResolution, FilePath path, long len, DateTimeOffset timestamp, WorkspaceDiscoveryAgent @this, FSharpAsync<Unit> computation)
            {
                this.cancelCts = cancelCts;
                this.inbox = inbox;
                this.settingResolution = settingResolution;
                this.path = path;
                this.len = len;
                this.timestamp = timestamp;
                this.@this = @this;
                this.computation = computation;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // The handler is built anew on each activation from the captured file fields.
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new DiscoveryClosures.DiscoveryErrorHandler(cancelCts, inbox, settingResolution, path, len, timestamp, this.@this));
            }
        }

        /// <summary>
        /// Entry point of the guarded step for one file. It ties DelayedDiscoveryStep and
        /// DiscoveryTryWithActivation together so that an exception thrown anywhere in
        /// PackageDiscoveryBody is caught.
        /// </summary>
        [Serializable]
        internal sealed class DiscoveryLoopStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            public Lazy<Unit> cancelCts;
            public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
            public PackagePathSettingResolution settingResolution;
            public FilePath path;
            public long len;
            public DateTimeOffset timestamp;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DiscoveryLoopStep(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, PackagePathSettingResolution settingResolution, FilePath path, long len, DateTimeOffset timestamp, WorkspaceDiscoveryAgent agent)
            {
                this.@this = @this;
                this.cancelCts = cancelCts;
                this.inbox = inbox;
                this.settingResolution = settingResolution;
                this.path = path;
                this.len = len;
                this.timestamp = timestamp;
                this.agent = agent;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Delay keeps exceptions from building the body inside the async. Without it they
                // would escape from Invoke before TryWith could catch them.
                var computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DiscoveryClosures.DelayedDiscoveryStep(this.@this, cancelCts, inbox, settingResolution, path, len, timestamp, agent));
                // The error path receives the agent field as its agent reference, while the
                // delayed step receives both @this and agent.
                return AsyncPrimitives.MakeAsync<Unit>(new DiscoveryClosures.DiscoveryTryWithActivation(cancelCts, inbox, settingResolution, path, len, timestamp, agent, computation));
            }
        }

        /// <summary>
        /// Shared stateless activation that completes at once with unit. It is used through
        /// UnitAsyncFactory.
        /// </summary>
        [Serializable]
        internal sealed class CompletedUnitActivation2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode()]
            internal CompletedUnitActivation2()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // F# unit is represented as null, so this reports success without a value.
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            internal static readonly DiscoveryClosures.CompletedUnitActivation2 Instance = new DiscoveryClosures.CompletedUnitActivation2();
        }

        /// <summary>
        /// Continuation for the reprocessing path in PackageDiscoveryStep. It throws away the unit
        /// result of ProcessPackageFileAsync and finishes with an async that completes at once.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode()]
            internal UnitAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg12)
            {
                return AsyncPrimitives.MakeAsync<Unit>(DiscoveryClosures.CompletedUnitActivation2.Instance);
            }

            internal static readonly DiscoveryClosures.UnitAsyncFactory Instance = new DiscoveryClosures.UnitAsyncFactory();
        }

        /// <summary>
        /// Activation that runs the computation and then passes its unit result to the binder.
        /// PackageDiscoveryStep uses it when a file already in the map is processed again.
        /// </summary>
        [Serializable]
        internal sealed class BindActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode()]
            internal BindActivation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Same behaviour as CompletedUnitActivation2. It is kept as a separate singleton for the
        /// new-file path.
        /// </summary>
        [Serializable]
        internal sealed class CompletedUnitActivationOnce : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode()]
            internal CompletedUnitActivationOnce()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            internal static readonly DiscoveryClosures.CompletedUnitActivationOnce Instance = new DiscoveryClosures.CompletedUnitActivationOnce();
        }

        /// <summary>
        /// Continuation for the new-file path in PackageDiscoveryStep. It ends the bind with an
        /// async that completes at once.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactoryOnce : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode()]
            internal UnitAsyncFactoryOnce()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg13)
            {
                return AsyncPrimitives.MakeAsync<Unit>(DiscoveryClosures.CompletedUnitActivationOnce.Instance);
            }

            internal static readonly DiscoveryClosures.UnitAsyncFactoryOnce Instance = new DiscoveryClosures.UnitAsyncFactoryOnce();
        }

        /// <summary>
        /// Same as BindActivation. It pairs a new-file ProcessPackageFileAsync with
        /// UnitAsyncFactoryOnce.
        /// </summary>
        [Serializable]
        internal sealed class BindActivationNext : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode()]
            internal BindActivationNext(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Decides whether one package file needs processing. It compares freshly read file
        /// metadata with the shared discoveryMap.
        /// </summary>
        [Serializable]
        internal sealed class PackageDiscoveryStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Lazy<Unit> cancelCts;
            public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
            /// <summary>
            /// Shared map from path to the discovery already recorded. It is only read here, so
            /// adding entries is left to other code.
            /// </summary>
            public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
            public FilePath path;
            public PackagePathSettingResolution settingResolution;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            /// <summary>
            /// Both metadata reads are done before the map lookup, because a cached entry is judged
            /// by the new length.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                long len;
                try {
                    // The provider is taken from the agent's options. A missing value leaves no
                    // exception, only the -1 marker.
                    var fileLength = Vallavan.FileSystem.IFileProviderExtensions.TryGetFileLength(this.@this.options.FileProvider, path);
                    if (fileLength != null) {
                        var value = fileLength.Value;
                        len = value;
                    }
                    else {
                        len =  -1;
                    }
                }
                catch (Exception exc) {
                    // A failed read is logged with the agent descriptor and the file name only,
                    // and discovery goes on with a marker length.
                    ILoggerExtensions.LogError(this.@this.options.Logger, exc, "{agent:l} could not get file length during workspace package discovery for file: {path}.", new object[] { this.@this.agentDescriptor, path.Name });
                    // A distinct marker for a read that threw. It cannot match any real stored
                    // length, so a cached entry is processed again; for example, a stored length
                    // of 1234 against -2 leads to reprocessing.
                    len =  -2;
                }
                DateTimeOffset timestamp;
                try {
                    var lastWrite = Vallavan.FileSystem.IFileProviderExtensions.TryGetLastWriteTime(this.@this.options.FileProvider, path);
                    // Today's date at local midnight is the fallback timestamp. It is used when
                    // the provider has no last write time.
                    var arg = new DateTimeOffset(DateTime.Today);
                    if (lastWrite != null) {
                        var value = lastWrite.Value;
                        timestamp = value;
                    }
                    else {
                        timestamp = arg;
                    }
                }
                catch (Exception exc) {
                    ILoggerExtensions.LogError(this.@this.options.Logger, exc, "{agent:l} could not get file last write during workspace package discovery for file: {path}.", new object[] { this.@this.agentDescriptor, path.Name });
                    // A read that threw falls back to the same midnight value, so the timestamp is
                    // never left unset.
                    timestamp = new DateTimeOffset(DateTime.Today);
                }
                // A path already in the map is never processed a second time unless its earlier
                // entry was a package module whose parse result is an error or whose length differs.
                if (this.discoveryMap.ContainsKey(path)) {
                    var discovery = this.discoveryMap[path];
                    // Only a PackageModule entry can be compared. Its Item2 holds the stored
                    // length and Item7 the parse result.
                    if (discovery is WorkspaceDiscovery.PackageModule packageModule) {
                        var x = packageModule.Item7;
                        // A cached parse error or a changed length leads to the file being
                        // processed again with the freshly read length and timestamp. A successful
                        // entry of the same length is left as it is.
                        if (x.IsError || packageModule.Item2 != len) {
                            // This message is logged for both a parse error and a length mismatch.
                            this.@this.options.Logger.Debug<string>("{agent:l} found existing workspace package discovery with a maching path last name and file length but it had a parse error, so processing new file.", this.@this.agentDescriptor);
                            // The final argument is passed as default. The async is only returned
                            // here, not run, so the work starts when the caller runs it.
                            var computation = DiscoveryClosures.ProcessPackageFileAsync(this.@this, cancelCts, inbox, settingResolution, path, len, timestamp, default);
                            FSharpFunc<Unit, FSharpAsync<Unit>> binder = DiscoveryClosures.UnitAsyncFactory.Instance;
                            return AsyncPrimitives.MakeAsync<Unit>(new DiscoveryClosures.BindActivation(computation, binder));
                        }
                        else {
                            this.@this.options.Logger.Debug<string>("{agent:l} found existing workspace package discovery with a maching path last name and file length, so ignoring.", this.@this.agentDescriptor);
                            // A matching successful entry gives a completed async, so the caller
                            // can bind the result the same way on every path.
                            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                        }
                    }
                    // A path mapped to any other discovery kind is logged as an error and skipped,
                    // without processing or changing the map.
                    this.@this.options.Logger.Error<string, string>("{agent:l} had unexpected workspace discovery. Expected workspace package file: {path}.", this.@this.agentDescriptor, path.Name);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                this.@this.options.Logger.Verbose<string, string>("{agent:l} had new workspace package discovery: {path}.", this.@this.agentDescriptor, path.Name);
                // A path not yet in the map is processed with the same arguments as a reprocessed
                // file, only with a different continuation.
                var newComputation = DiscoveryClosures.ProcessPackageFileAsync(this.@this, cancelCts, inbox, settingResolution, path, len, timestamp, default);
                FSharpFunc<Unit, FSharpAsync<Unit>> newBinder = DiscoveryClosures.UnitAsyncFactoryOnce.Instance;
                return AsyncPrimitives.MakeAsync<Unit>(new DiscoveryClosures.BindActivationNext(newComputation, newBinder));
            }
        }

        /// <summary>
        /// Holds the agent, cancellation state, inbox and discovery map. This lets each (path,
        /// setting resolution) pair be sent to DiscoverPackageFile with the same context.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class PackageDiscoveryHandler
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            public CancellationTokenSource cancellationSource;
            public Lazy<Unit> cancelCts;
            public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
            public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageDiscoveryHandler(WorkspaceDiscoveryAgent @this, CancellationTokenSource cancellationSource, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap)
            {
                this.@this = @this;
                this.cancellationSource = cancellationSource;
                this.cancelCts = cancelCts;
                this.inbox = inbox;
                this.discoveryMap = discoveryMap;
            }
            /// <summary>
            /// The tuple is split into path (Item1) and setting resolution (Item2). All other
            /// arguments are shared across every call made through this instance.
            /// </summary>
            internal void Invoke(Tuple<FilePath, PackagePathSettingResolution> pathSetting) => DiscoveryClosures.DiscoverPackageFile(this.@this, cancellationSource, cancelCts, inbox, discoveryMap, pathSetting.Item1, pathSetting.Item2);
        }

        /// <summary>
        /// Subscribes a handler to the mailbox processor's Error event.
        /// </summary>
        [Serializable]
        internal sealed class AddErrorHandler : FSharpFunc<FSharpHandler<Exception>, Unit>
        {
            public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;

            [DebuggerNonUserCode()]
            internal AddErrorHandler(FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox)
            {
                this.inbox = inbox;
            }

            public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
            {
                // Each call adds one more subscription. Adding the same delegate twice makes it
                // fire twice until it is removed twice.
                inbox.Error += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a handler from the Error event, mirroring AddErrorHandler.
        /// </summary>
        [Serializable]
        internal sealed class RemoveErrorHandler : FSharpFunc<FSharpHandler<Exception>, Unit>
        {
            public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;

            [DebuggerNonUserCode()]
            internal RemoveErrorHandler(FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox)
            {
                this.inbox = inbox;
            }

            public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
            {
                // Removing a delegate that was never added leaves the event unchanged.
                inbox.Error -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapts a curried F# callback (sender, then exception) to the two-argument delegate shape
        /// that the Error event needs.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class HandlerCallbackInvoker
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;
            public HandlerCallbackInvoker(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
            {
                this.callback = callback;
            }

            /// <summary>
            /// InvokeFast applies both arguments in one call where the callback allows it, which
            /// avoids building a partial application.
            /// </summary>
            internal void Invoke(object sender, Exception error) => FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, sender, error);
        }

        /// <summary>
        /// Builds event handlers from curried callbacks. It is used with the add and remove
        /// closures to attach the error callback to the inbox.
        /// </summary>
        [Serializable]
        internal sealed class HandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>
        {
            [DebuggerNonUserCode()]
            internal HandlerFactory()
            {
            }

            public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
            {
                // A new invoker and delegate are made on every call. Removing a handler therefore
                // needs the same delegate instance that was added, not the same callback.
                return new FSharpHandler<Exception>(new DiscoveryClosures.HandlerCallbackInvoker(callback).Invoke);
            }

            internal static readonly DiscoveryClosures.HandlerFactory Instance = new DiscoveryClosures.HandlerFactory();
        }

        /// <summary>
        /// Reports exceptions raised by the mailbox processor. It attaches them to the given
        /// activity and logs them as errors.
        /// </summary>
        [Serializable]
        internal sealed class MailboxErrorReporter : FSharpFunc<Exception, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            public Activity mailboxProcessorActivity;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MailboxErrorReporter(WorkspaceDiscoveryAgent @this, Activity mailboxProcessorActivity)
            {
                this.@this = @this;
                this.mailboxProcessorActivity = mailboxProcessorActivity;
            }
            public override Unit Invoke(Exception ex)
            {
                // Records the exception on the activity first, so tracing keeps it even if the
                // logging that follows throws.
                OpenTelemetryExtensions.RecordException(mailboxProcessorActivity, ex);
                ILoggerExtensions.LogError(this.@this.options.Logger, ex, "{agent:l} experienced possibly critical internal error.", new object[] { this.@this.agentDescriptor });
                return null;
            }
        }

        /// <summary>
        /// Logs at debug level that the agent was canceled. It leaves the agent's state unchanged.
        /// </summary>
        [Serializable]
        internal sealed class CancellationLogger : FSharpFunc<Unit, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CancellationLogger(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                this.@this.options.Logger.Debug<string>("{agent:l} canceled", this.@this.agentDescriptor);
                return null;
            }
        }

        /// <summary>
        /// Returns true while the agent is in any state other than Stopped.
        /// </summary>
        [Serializable]
        internal sealed class IsNotStoppedCheck : FSharpFunc<Unit, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsNotStoppedCheck(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }
            public override bool Invoke(Unit unitVar)
            {
                // The state is read on each call and not captured, so the check follows changes
                // made after the closure was created.
                var current = this.@this.state;
                var y = WorkspaceDiscoveryAgentState.Stopped;
                // F# generic equality compares the state values structurally and does not check
                // reference identity.
                return !current.Equals(y, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        /// <summary>
        /// Handles completion of the event agent by marking the discovery agent's completion as
        /// canceled. The event agent passed in is ignored.
        /// </summary>
        [Serializable]
        internal sealed class CompletionCancelHandler : FSharpFunc<EventAgent<WorkspaceDiscovery>, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompletionCancelHandler(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }
            public override FSharpAsync<Unit> Invoke(EventAgent<WorkspaceDiscovery> _arg21)
            {
                this.@this.options.Logger.Warning<string>("{agent:l} completion with cancellation.", this.@this.agentDescriptor);
                // The completion is canceled, not faulted or completed, so code awaiting it sees
                // the run as canceled.
                this.@this.completion.SetCanceled();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed partial class AgentReferenceHolder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The only field holds the agent reference.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AgentReferenceHolder(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }
        }
    }
}
