/*
 * Builds the asynchronous steps of workspace file discovery as F# function objects that a
 * mailbox-based discovery agent runs. For each path, a fresh file length is compared against the
 * discovery map. New, resized or previously failed entries go back through processing, while
 * unchanged entries that parsed fine are skipped. Module files are read from the agent's file
 * provider and parsed, and package streams have their manifest extracted. Parse and extraction
 * outcomes are reported by posting an OnDiscovery message to the agent's inbox, and each Bind
 * wrapper pairs a computation with the function that receives its result, so nothing runs until
 * the surrounding async is started.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync;

internal static partial class DiscoveryClosures {
    internal sealed partial class ModuleParseContinuation : FSharpFunc<SourceFileInfo, FSharpAsync<Unit>> {
        /// <summary>
        /// Captures the inbox, setting resolutions, path and the length measured before the read,
        /// so the parsed result can be reported together with them later.
        /// </summary>
        [DebuggerNonUserCode]
        internal ModuleParseContinuation(FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, FSharpList<PackagePathSettingResolution> settingResolution, FilePath path, long len) {
            this.inbox = inbox;
            this.settingResolution = settingResolution;
            this.path = path;
            this.len = len;
        }
        /// <summary>
        /// Receives the loaded source file and parses it synchronously. It reports a
        /// WorkspaceModule discovery whose timestamp comes from the parsed file's stamp, while the
        /// length stays the one captured earlier. Whatever moduleResult holds, success or parse
        /// error, travels with the discovery.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(SourceFileInfo src) {
            ModuleDefinitionFile val = ModuleDefinitionParser.Parse(src);
            WorkspaceDiscovery discovery = WorkspaceDiscovery.NewWorkspaceModule(path, len, val.fileStamp.timestamp, settingResolution, val.moduleResult);
            // Posting hands the discovery to the agent's message loop instead of updating any map
            // here. The returned Zero completes this step with unit once the message is queued.
            inbox.Post(WorkspaceDiscoveryAgentMessage.NewOnDiscovery(path, discovery));
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Runs the source-file load and feeds the resulting SourceFileInfo to binder, chaining the
    /// read with the parse step.
    /// </summary>
    [Serializable]
    internal sealed class BindSourceFileContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<SourceFileInfo> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<SourceFileInfo, FSharpAsync<Unit>> binder;
        [DebuggerNonUserCode]
        internal BindSourceFileContinuation(FSharpAsync<SourceFileInfo> computation, FSharpFunc<SourceFileInfo, FSharpAsync<Unit>> binder) {
            this.computation = computation;
            this.binder = binder;
        }
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Entry step for a module file: invoking it with unit builds, but does not run, the
    /// load-then-parse pipeline for path.
    /// </summary>
    [Serializable]
    internal sealed class FileInfoDiscoveryStart : FSharpFunc<Unit, FSharpAsync<Unit>> {
        public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
        public FSharpList<PackagePathSettingResolution> settingResolution;
        public FilePath path;
        public long len;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WorkspaceDiscoveryAgent @this;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal FileInfoDiscoveryStart(FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, FSharpList<PackagePathSettingResolution> settingResolution, FilePath path, long len, WorkspaceDiscoveryAgent @this)
        {
            this.inbox = inbox;
            this.settingResolution = settingResolution;
            this.path = path;
            this.len = len;
            this.@this = @this;
        }
        public override FSharpAsync<Unit> Invoke(Unit unitVar) {
            // The file is read through the file provider held in the agent's options, so those
            // options must be in place before this async starts.
            FSharpAsync<SourceFileInfo> computation = Vallavan.Workspace.IFileProviderExtensions.CreateSourceFileInfoAsync(@this.options.fileProvider, path, Guid.Empty, FSharpOption<bool>.Some(value: true));
            FSharpFunc<SourceFileInfo, FSharpAsync<Unit>> binder = new ModuleParseContinuation(inbox, settingResolution, path, len);
            // MakeAsync defers both the read and the parse until the returned async is started.
            // The len posted later is the value captured at construction, not one taken at read
            // time.
            return AsyncPrimitives.MakeAsync(new BindSourceFileContinuation(computation, binder));
        }
    }

    /// <summary>
    /// Activation that completes at once with unit; null is how F# unit is represented at runtime.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        /// <summary>
        /// A single shared instance suffices because the activation holds no state.
        /// </summary>
        internal static readonly ReturnUnitActivation Instance = new ReturnUnitActivation();

        [DebuggerNonUserCode]
        internal ReturnUnitActivation() { }
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }
    }

    /// <summary>
    /// Binder that ignores the previous unit result and finishes. It serves as the tail step after
    /// a changed or failed file is resent for processing.
    /// </summary>
    [Serializable]
    internal sealed class UnitReturnAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
        internal static readonly UnitReturnAsync Instance = new UnitReturnAsync();

        [DebuggerNonUserCode]
        internal UnitReturnAsync() { }
        public override FSharpAsync<Unit> Invoke(Unit _arg6) {
            return AsyncPrimitives.MakeAsync(ReturnUnitActivation.Instance);
        }
    }

    /// <summary>
    /// Runs one unit computation and then hands control to binder, which here is the
    /// UnitReturnAsync tail.
    /// </summary>
    [Serializable]
    internal sealed class BindUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
        [DebuggerNonUserCode]
        internal BindUnitContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
            this.computation = computation;
            this.binder = binder;
        }
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Behaves exactly like ReturnUnitActivation. It belongs to the pair used as the tail when a
    /// path is new to the map.
    /// </summary>
    [Serializable]
    internal sealed class CompletedUnitActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        internal static readonly CompletedUnitActivation Instance = new CompletedUnitActivation();

        [DebuggerNonUserCode]
        internal CompletedUnitActivation() { }
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }
    }

    /// <summary>
    /// Binder that discards its unit input and returns an async that completes immediately, ending
    /// the new-path branch.
    /// </summary>
    [Serializable]
    internal sealed class CompletedUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
        internal static readonly CompletedUnitAsync Instance = new CompletedUnitAsync();

        [DebuggerNonUserCode]
        internal CompletedUnitAsync() { }
        public override FSharpAsync<Unit> Invoke(Unit _arg7) {
            return AsyncPrimitives.MakeAsync(CompletedUnitActivation.Instance);
        }
    }

    /// <summary>
    /// Chains the first processing of a newly seen path with CompletedUnitAsync, so the branch
    /// finishes only after processing completes.
    /// </summary>
    [Serializable]
    internal sealed class BindUnitSecondStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
        [DebuggerNonUserCode]
        internal BindUnitSecondStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
            this.computation = computation;
            this.binder = binder;
        }
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    [Serializable]
    internal sealed class DiscoveryMapCheck : FSharpFunc<Unit, FSharpAsync<Unit>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WorkspaceDiscoveryAgent @this;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Lazy<Unit> cancelCts;
        public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
        public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
        public FilePath path;
        public FSharpList<PackagePathSettingResolution> settingResolution;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WorkspaceDiscoveryAgent agent;
        public Activity activity;
        public override FSharpAsync<Unit> Invoke(Unit unitVar) {
            // The length falls back to -1 when the provider reports none, and to -2 when asking
            // throws. Both values still flow into the map comparison below.
            long v;
            try {
                FSharpOption<long> fSharpOption = Vallavan.FileSystem.IFileProviderExtensions.TryGetFileLength(agent.options.fileProvider, path);
                v = (fSharpOption == null) ? (-1) : fSharpOption.Value;
            }
            catch (Exception ex) {
                agent.options.logger.LogException(ex, "{agent:l} could not get file length during workspace discovery for file: {path}.", new object[2] { agent.agentDescriptor, path.Name });
                // The exception is logged and absorbed, so an unreadable file still gets a length
                // value and the check continues.
                v = -2L;
            }
            long len = v;
            // The tag records the measured length on the activity, including the -1 or -2
            // fallbacks.
            activity.SetTagValue("file.length", len);
            // A path absent from the map is processed from scratch with the measured length,
            // finishing through CompletedUnitAsync.
            if (!discoveryMap.ContainsKey(path)) {
                agent.options.logger.Debug("{agent:l} had new workspace discovery: {path}.", agent.agentDescriptor, path.Name);
                FSharpAsync<Unit> computation = StartPackageFileProcessing(agent, inbox, settingResolution, path, len, null);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = CompletedUnitAsync.Instance;
                return AsyncPrimitives.MakeAsync(new BindUnitSecondStep(computation, binder));
            }
            WorkspaceDiscovery workspaceDiscovery = discoveryMap[path];
            // Only the WorkspaceModule case, tag 0, is expected here, and the cast below relies on
            // that check. Any other kind is logged as an error and left untouched.
            if (workspaceDiscovery.Tag != 0) {
                agent.options.logger.Error("{agent:l} had unexpected workspace discovery. Expected workspace module file: {path}.", agent.agentDescriptor, path.Name);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            WorkspaceDiscovery.WorkspaceModule workspaceModule = (WorkspaceDiscovery.WorkspaceModule)workspaceDiscovery;
            FSharpResult<ModuleDefinition, Exception> item = workspaceModule.item5;
            // A stored length that differs from the one measured now means the file changed, so it
            // is processed again.
            if (workspaceModule.item2 != len) {
                // For example, stored 4096 against measured 4100 triggers reprocessing. The
                // comparison also fires when the measurement fell back to -1 or -2 while the
                // stored length is a real size.
                FSharpAsync<Unit> changedComputation = StartPackageFileProcessing(agent, inbox, settingResolution, path, len, null);
                return AsyncPrimitives.MakeAsync(new BindUnitContinuation(changedComputation, UnitReturnAsync.Instance));
            }
            // Tag 1 is the Error case. With equal lengths and an Ok result the existing entry
            // stands and nothing runs.
            if (item.Tag != 1) {
                agent.options.logger.Debug("{agent:l} found existing workspace discovery with a matching path last name and file length, so ignoring.", agent.agentDescriptor);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            Exception errorValue = item.ErrorValue;
            // A stored parse error is first passed to HandleAgentException, and then the file is
            // parsed again; an equal length alone does not prevent this retry.
            HandleAgentException(@this, cancelCts, inbox, errorValue);
            agent.options.logger.Debug("{agent:l} found existing workspace discovery with a matching path last name and file length but it had a parse error, so parsing new file.", agent.agentDescriptor);
            FSharpAsync<Unit> retryComputation = StartPackageFileProcessing(agent, inbox, settingResolution, path, len, null);
            FSharpFunc<Unit, FSharpAsync<Unit>> retryBinder = UnitReturnAsync.Instance;
            return AsyncPrimitives.MakeAsync(new BindUnitContinuation(retryComputation, retryBinder));
        }
    }

    /// <summary>
    /// Adapts a (path, setting resolutions) pair into a call to HandleDiscoveredFile. The agent,
    /// cancellation source, cancelCts, inbox and discovery map it passes along are those captured
    /// at construction.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DiscoveryResultHandler {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WorkspaceDiscoveryAgent @this;
        public CancellationTokenSource Cts;
        public Lazy<Unit> cancelCts;
        public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
        public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal DiscoveryResultHandler(WorkspaceDiscoveryAgent @this, CancellationTokenSource Cts, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap)
        {
            this.@this = @this;
            this.Cts = Cts;
            this.cancelCts = cancelCts;
            this.inbox = inbox;
            this.discoveryMap = discoveryMap;
        }
        internal void Invoke(Tuple<FilePath, FSharpList<PackagePathSettingResolution>> delegateArg0) {
            // Item1 is the discovered file path and Item2 its setting resolutions, passed through
            // unchanged.
            HandleDiscoveredFile(@this, Cts, cancelCts, inbox, discoveryMap, delegateArg0.Item1, delegateArg0.Item2);
        }
    }

    [Serializable]
    internal sealed partial class PackageManifestResultHandler : FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<Unit>> {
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
        public FSharpOption<PackageSignature> signature;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PackageManifestResultHandler(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, PackagePathSettingResolution settingResolution, FilePath path, long len, DateTimeOffset timestamp, WorkspaceDiscoveryAgent agent, FSharpOption<PackageSignature> signature)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.inbox = inbox;
            this.settingResolution = settingResolution;
            this.path = path;
            this.len = len;
            this.timestamp = timestamp;
            this.agent = agent;
            this.signature = signature;
        }
        /// <summary>
        /// Turns the outcome of manifest extraction into a PackageModule discovery for the package
        /// file. Either branch posts exactly one OnDiscovery message and completes with unit.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(FSharpResult<Tuple<ModuleDefinition, string>, Exception> manifestResult) {
            // Tag 1 is Error: the exception goes to HandleAgentException and is logged. The
            // discovery records it with no manifest source and no signature, null being F# None,
            // even when a signature was captured.
            if (manifestResult.Tag == 1) {
                Exception errorValue = manifestResult.ErrorValue;
                HandleAgentException(this.@this, cancelCts, inbox, errorValue);
                agent.options.logger.LogException(errorValue, "{agent:l} package manifest extraction failed from package file: {path}.", new object[2] { agent.agentDescriptor, path.Name });
                WorkspaceDiscovery workspaceDiscovery = WorkspaceDiscovery.NewPackageModule(path, len, timestamp, null, null, settingResolution, FSharpResult<ModuleDefinition, Exception>.NewError(errorValue));
                inbox.Post(WorkspaceDiscoveryAgentMessage.NewOnDiscovery(path, workspaceDiscovery));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            // Item2 is the manifest's XML text, kept as an XmlString source beside the parsed
            // ModuleDefinition from Item1.
            string item = manifestResult.ResultValue.Item2;
            ModuleDefinition item2 = manifestResult.ResultValue.Item1;
            agent.options.logger.Verbose("{agent:l} package manifest extracted ok from package file: {path}.", agent.agentDescriptor, path.Name);
            NavxManifestSource manifestSource = NavxManifestSource.NewXmlString(item);
            // The captured signature reaches the discovery only on this success branch.
            WorkspaceDiscovery workspaceDiscovery2 = WorkspaceDiscovery.NewPackageModule(path, len, timestamp, FSharpOption<NavxManifestSource>.Some(manifestSource), signature, settingResolution, FSharpResult<ModuleDefinition, Exception>.NewOk(item2));
            inbox.Post(WorkspaceDiscoveryAgentMessage.NewOnDiscovery(path, workspaceDiscovery2));
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Runs manifest extraction and feeds its Ok or Error result to the binder, normally a
    /// PackageManifestResultHandler.
    /// </summary>
    [Serializable]
    internal sealed class BindPackageManifestResult : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<Unit>> binder;
        [DebuggerNonUserCode]
        internal BindPackageManifestResult(FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> computation, FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<Unit>> binder) {
            this.computation = computation;
            this.binder = binder;
        }
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Given an open package stream, starts manifest extraction and routes its result to
    /// PackageManifestResultHandler. The stream is not disposed here, so whoever opened it keeps
    /// ownership. Its fields are assigned by the creator, as it has no constructor.
    /// </summary>
    [Serializable]
    internal sealed class PackageStreamManifestExtractor : FSharpFunc<Stream, FSharpAsync<Unit>> {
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
        public FSharpOption<PackageSignature> signature;
        public override FSharpAsync<Unit> Invoke(Stream packageStream) {
            agent.options.logger.Verbose("{agent:l} extracting package manifest from package file stream: {path}.", agent.agentDescriptor, path.Name);
            // The second argument comes from GetAsyncUnitFunction for PackageCachingStatus values.
            // An Error result from the extractor is bound like any other value and so reaches the
            // handler's error branch.
            FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> computation = Packages.ExtractPackageManifestFromStreamAsync(packageStream, GetAsyncUnitFunction<PackageCachingStatus>());
            FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<Unit>> binder = new PackageManifestResultHandler(@this, cancelCts, inbox, settingResolution, path, len, timestamp, agent, signature);
            return AsyncPrimitives.MakeAsync(new BindPackageManifestResult(computation, binder));
        }
    }

    /// <summary>
    /// Binder that discards its unit input and returns a fixed async. This lets SequentialUnitBind
    /// run two unit computations one after the other.
    /// </summary>
    [Serializable]
    internal sealed class ConstantAsyncContinuation : FSharpFunc<Unit, FSharpAsync<Unit>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation2;
        [DebuggerNonUserCode]
        internal ConstantAsyncContinuation(FSharpAsync<Unit> computation2) {
            this.computation2 = computation2;
        }
        /// <summary>
        /// computation2 is not started here; it runs only when the bind that received this binder
        /// continues after the first computation.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
            return computation2;
        }
    }

    /// <summary>
    /// Runs computation1 and, once it succeeds with unit, continues with part2. If computation1
    /// fails or is cancelled, part2 never runs under F# async bind rules.
    /// </summary>
    [Serializable]
    internal sealed class SequentialUnitBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
        [DebuggerNonUserCode]
        internal SequentialUnitBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
            this.computation1 = computation1;
            this.part2 = part2;
        }
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncPrimitives.Bind(ctxt, computation1, part2);
        }
    }
}
