/*
 * Holds the helper functions and small function objects that drive a workspace discovery agent,
 * which processes package files, posts what it finds to its own mailbox and resolves required
 * modules. Most helpers take the agent as their first argument and read or write its state,
 * logger, descriptor and completion. The async entry points only wrap closure objects in Delay, so
 * no work starts until the returned async is run. Failure handlers record the exception on an
 * Activity, log it and either post an error discovery, fail the completion or hand off to a
 * logging continuation. The status-update function objects map one RequiredModuleStatus to a new
 * one through its Add methods.
 */
namespace PackageCacheAsync {
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Serilog;
    using Vallavan.Basis;
    using Vallavan.FileSystem;
    using Vallavan.Syntax;
    using Vallavan.Workspace;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Diagnostics;
    using System.IO.Compression;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Security.Cryptography;
    using System.Text.Json;
    using System.Threading;
    using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
    using static Vallavan.Basis.PrismTelemetry;

    internal static partial class DiscoveryClosures {

        /// <summary>
        /// Decides whether a candidate module can be used by running three checks: its System
        /// version constraint, its target version constraint against the application, and each
        /// declared dependency's constraint. A check whose constraint cannot be parsed counts as
        /// passed.
        /// </summary>
        internal static bool CanResolveCandidate(WorkspaceDiscoveryAgent @this, ModuleDefinition candidate) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;
            bool b;
            // A None result means there is no System constraint, so the first check passes without
            // consulting the agent.
            FSharpOption<VersionConstraint> c = ModuleExtensions.ParseVersionConstraint(candidate);
            if ((object)c != null) {
                FSharpOption<VersionConstraint> d = c;
                global::Vallavan.Workspace.WorkspaceDiscoveryAgent m = a;
                global::Vallavan.Syntax.KnownModule e = KnownModules.Microsoft.System;
                // The constraint is checked against the System module's id, so the candidate is
                // tested against whatever version the agent currently holds for that module.
                b = IsVersionConstraintSatisfied(m, ModuleRef.NewModuleId(e.Id), d.Value);
            }
            else {
                b = true;
            }

            // The variable is reused for the target constraint. This one is checked against
            // ModuleRef.Application rather than a module id.
            c = ModuleExtensions.ParseTargetVersionConstraint(candidate);
            bool f;
            if ((object)c != null) {
                f = IsVersionConstraintSatisfied(a, ModuleRef.Application, c.Value);
            }
            else {
                f = true;
            }

            FSharpSet<ModuleDependency> i = candidate.moduleDependencies;
            // All three checks are evaluated even when an earlier one failed. ForAll over an empty
            // dependency set yields true, so a candidate with no dependencies passes this part.
            bool g = SeqModule.ForAll<ModuleDependency>(new DiscoveryClosures.ApplicationVersionCheck(a), (FSharpSet<ModuleDependency>)i);

            bool h;
            // The candidate is accepted only when all three checks passed; for example, a
            // satisfied System check, a satisfied target check and one failing dependency give
            // false.
            if (b && f) {
                h = g;
            }
            else {
                h = false;
            }

            return h;
        }

        internal static FSharpAsync<Unit> StartPackageFileProcessing(WorkspaceDiscoveryAgent @this, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, FSharpList<PackagePathSettingResolution> settingResolution, FilePath path, long len, Unit unitVar0) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;
            // Delay defers building the discovery work until the async is started. The closure
            // captures the inbox, the full list of setting resolutions, the path, the length and
            // the agent.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DiscoveryClosures.FileInfoDiscoveryStart(inbox, settingResolution, path, len, a));
        }

        /// <summary>
        /// Everything here runs as soon as the method is called, not when the returned async is
        /// started; the returned async itself does nothing.
        /// </summary>
        internal static FSharpAsync<Unit> HandlePackageFileFailure(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, PackagePathSettingResolution settingResolution, FilePath path, long len, DateTimeOffset timestamp, Exception ex) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;
            // The shared agent exception handling runs before anything is posted, so its effect on
            // cancellation and state comes before the error discovery reaches the mailbox.
            HandleAgentException(@this, cancelCts, inbox, ex);
            ILoggerExtensions.Error(a.options.logger, ex, "{agent:l} failed processing package file: {path}.", new object[]{ a.agentDescriptor, path.Name });
            // A failed file is still reported as a package-module discovery, carrying its path,
            // length, timestamp and setting resolution. The two module-related slots are null, and
            // the result is an Error holding the exception, so later processing sees a failure for
            // that path rather than nothing.
            WorkspaceDiscovery b = WorkspaceDiscovery.NewPackageModule(path, len, timestamp, null, null, settingResolution, FSharpResult<ModuleDefinition, Exception>.NewError(ex));
            // The failure goes back through the agent's own mailbox, so it is handled in order
            // with the other discovery messages.
            inbox.Post(WorkspaceDiscoveryAgentMessage.NewOnDiscovery(path, b));
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        internal static FSharpAsync<Unit> ProcessPackageFileAsync(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, PackagePathSettingResolution settingResolution, FilePath path, long len, DateTimeOffset timestamp, Unit unitVar0) {
            WorkspaceDiscoveryAgent a = @this;

            // The agent is passed twice because the local alias is the same reference; the
            // processing step runs only when the delayed async is started.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DiscoveryClosures.DiscoveryLoopStep(@this, cancelCts, inbox, settingResolution, path, len, timestamp, a));
        }

        /// <summary>
        /// Replaces the agent state and reports the change. Setting the state it already holds does
        /// nothing, so a repeated transition is neither tagged nor logged.
        /// </summary>
        internal static void ChangeState(WorkspaceDiscoveryAgent @this, WorkspaceDiscoveryAgentState newState) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;
            global::Vallavan.Workspace.WorkspaceDiscoveryAgentState b = a.state;
            // Uses structural equality, so two state values that are the same union case count as
            // unchanged.
            if (!newState.Equals(b, LanguagePrimitives.GenericEqualityComparer)) {

                // The old state is read before the overwrite so it can be reported next to the new
                // one.
                b = a.state;
                a.state = newState;
                // Adds the old and new states as separate "UpdateState" tags on whatever Activity
                // is current on this thread.
                OpenTelemetryExtensions.SetTag<WorkspaceDiscoveryAgentState>(Activity.Current, "UpdateState", (IEnumerable<Tuple<string, WorkspaceDiscoveryAgentState>>)FSharpList<Tuple<string, WorkspaceDiscoveryAgentState>>.Cons(new Tuple<string, WorkspaceDiscoveryAgentState>("state.old", b), FSharpList<Tuple<string, WorkspaceDiscoveryAgentState>>.Empty));
                OpenTelemetryExtensions.SetTag<WorkspaceDiscoveryAgentState>(Activity.Current, "UpdateState", (IEnumerable<Tuple<string, WorkspaceDiscoveryAgentState>>)FSharpList<Tuple<string, WorkspaceDiscoveryAgentState>>.Cons(new Tuple<string, WorkspaceDiscoveryAgentState>("state.new", newState), FSharpList<Tuple<string, WorkspaceDiscoveryAgentState>>.Empty));
                ILogger c = a.options.logger;
                string d = "{agent:l} changed state from {oldState:l} to {newState:l}";
                string e = a.agentDescriptor;

                string f;
                // Maps the union tag to a name for the log: tag 1 is StartedDiscovery, tag 2 is
                // Stopped, and any other tag is logged as Initial. A move from tag 0 to tag 1 is
                // logged as "from Initial to StartedDiscovery".
                switch (b.Tag) {
                    case 1:
                    f = "StartedDiscovery";
                    break;
                    case 2:
                    f = "Stopped";
                    break;
                    default:
                    f = "Initial";
                    break;
                }

                string g;
                switch (newState.Tag) {
                    case 1:
                    g = "StartedDiscovery";
                    break;
                    case 2:
                    g = "Stopped";
                    break;
                    default:
                    g = "Initial";
                    break;
                }

                // The message is logged at Verbose level, so it appears only when that level is
                // enabled.
                c.Verbose<string, string, string>(d, e, f, g);
            }
        }

        /// <summary>
        /// Handles an exception thrown while completing discovery. It marks the activity, logs the
        /// error, moves the agent to Stopped, fails the completion and then cancels.
        /// </summary>
        internal static FSharpAsync<Unit> HandleCompletionFailure(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Activity handleStartActivity, Exception ex) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;
            OpenTelemetryExtensions.SetException(handleStartActivity, ex);
            ILoggerExtensions.Error(a.options.logger, ex, "{agent:l} completion with exception.", new object[]{ a.agentDescriptor });
            // The state becomes Stopped before the completion is failed, so code that continues
            // from the completion already sees Stopped.
            ChangeState(@this, WorkspaceDiscoveryAgentState.Stopped);
            a.completion.SetException(ex);
            // Reading Value forces the lazy cancellation; the lazy's body runs only on its first
            // forcing, so later reads do not run it again.
            Unit b = cancelCts.Value;
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Returns the first resolution the picker produces while walking the agent's discoveries
        /// in sorted order. The sort order therefore decides which discovery wins, and an empty
        /// array gives None.
        /// </summary>
        internal static FSharpOption<ResolvedModule> FindResolvedModule(WorkspaceDiscoveryAgent @this, RequiredModuleStatus requiredModuleStatus, ModuleRef requiredModuleRef, Unit unitVar0) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;
            ImmutableArray<WorkspaceDiscovery> b = a.getSortedDiscoveries();
            return SeqModule.TryPick<WorkspaceDiscovery, ResolvedModule>(new DiscoveryClosures.DiscoveryResolutionPicker(@this, requiredModuleStatus, requiredModuleRef, a), b);
        }

        internal static global::FSharp.Control.IAsyncEnumerable<ResolvedModule> EnumerateResolvedModules(WorkspaceDiscoveryAgent @this, Unit unitVar0) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;

            // The async sequence is delayed, so resolved modules are produced only as the caller
            // enumerates it.
            return global::FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<ResolvedModule>(new DiscoveryClosures.ResolveModulesScope(@this, a));
        }

        internal static FSharpAsync<Unit> StartDiscoveryAsync(WorkspaceDiscoveryAgent @this, Unit unitVar0) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;

            // Only builds the discovery run. The transitive-closure work in the closure starts
            // when the returned async is executed.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DiscoveryClosures.ResolveTransitiveClosureScope(@this, a));
        }

        internal static IEnumerable<Tuple<ModuleRef, ModuleDependency>> PropagateDependencies(WorkspaceDiscoveryAgent @this, ModuleDefinition propagatingModule) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;
            // Hands back a sequence object built in its initial state, with a zero counter and
            // empty slots; the pairs come from that type's enumeration of the propagating module.
            return new DiscoveryClosures.PropagatedDependencySequence(propagatingModule, a, null, null, null, null, null, null, 0, null);
        }

        internal static IEnumerable<Tuple<ModuleRef, ModuleDependency>> EnumerateRequiredModules(WorkspaceDiscoveryAgent @this, Unit unitVar0) {
            WorkspaceDiscoveryAgent a = @this;
            // Like PropagateDependencies, this returns a fresh sequence object each call, so every
            // enumeration starts over from the agent's current data.
            return new DiscoveryClosures.GeneratePropagatedDependenciesSequence(@this, a, null, null, null, 0, null);
        }

        /// <summary>
        /// Handles an error raised by the error handling itself. It records the exception on the
        /// handler's activity and logs it, then returns an empty async, so the exception goes no
        /// further.
        /// </summary>
        internal static FSharpAsync<Unit> HandleExceptionHandlerError(WorkspaceDiscoveryAgent @this, Activity exceptionHandlerActivity, Exception ex) {
            WorkspaceDiscoveryAgent a = @this;
            OpenTelemetryExtensions.SetException(exceptionHandlerActivity, ex);
            ILoggerExtensions.Error(a.options.logger, ex, "Internal error during discovery error handling.", new object[0]);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Records the dependency-processing exception on its activity, then runs the logging
        /// continuation inside a new internal activity. The new activity is disposed by Using once
        /// that continuation ends, whether it succeeds or throws.
        /// </summary>
        internal static FSharpAsync<Unit> HandleDependencyProcessingFailure(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Activity handleProcessDependenciesActivity, Lazy<Unit> createCausalChain, Lazy<Unit> determineUsedDiscoveries, Exception ex) {
            global::Vallavan.Workspace.WorkspaceDiscoveryAgent a = @this;
            OpenTelemetryExtensions.SetException(handleProcessDependenciesActivity, ex);

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.ExceptionHandler", global::System.Diagnostics.ActivityKind.Internal), new DiscoveryClosures.ResolutionErrorLogContinuation(@this, cancelCts, createCausalChain, determineUsedDiscoveries, ex, a));
        }

        /// <summary>
        /// Builds a tuple of the module's target flag, whether the module is Microsoft's
        /// Application module, and a value from the entropy function.
        /// </summary>
        internal static Tuple<bool, bool, int> GetDiscoveryFlags(FSharpFunc<Unit, int> entropy, WorkspaceDiscovery x) {
            // Entropy is invoked once on every call, even when the discovery has no module.
            int a = entropy.Invoke((Unit)null);
            FSharpOption<ModuleDefinition> b = x.TryGetModule;
            if ((object)b != null) {

                FSharpOption<ModuleDefinition> c = b;
                global::Vallavan.Workspace.ModuleDefinition d = c.Value;
                bool e = ModuleExtensions.ResolveTargetFlag(d);
                bool f;
                // Publisher and name are compared ordinally and case-insensitively, so publisher
                // "microsoft" with name "APPLICATION" gives true, and any other publisher gives
                // false without the name being checked.
                if (string.Equals("Microsoft", d.modulePublisher, StringComparison.OrdinalIgnoreCase)) {
                    f = string.Equals("Application", d.moduleName, StringComparison.OrdinalIgnoreCase);
                }
                else {
                    f = false;
                }
                return new Tuple<bool, bool, int>(e, f, a);
            }
            else {
                // A discovery without a parsed module yields (false, false, entropy).
                return new Tuple<bool, bool, int>(false, false, a);
            }
        }

        /// <summary>
        /// Checks one required-module entry. A resolved entry answers with its module's target
        /// flag, and an unresolved one asks the agent whether its key has a discovery with
        /// propagated dependencies.
        /// </summary>
        internal static bool HasResolvedOrPropagatedDiscovery(WorkspaceDiscoveryAgent @this, KeyValuePair<ModuleRef, RequiredModuleStatus> x) {
            WorkspaceDiscoveryAgent a = @this;

            FSharpValueOption<ResolvedModule> b = x.Value.resolution;
            // Tag 1 is ValueSome. A resolved module whose flag is false returns false without
            // trying the propagated-dependency check.
            if (b.Tag == 1) {
                ResolvedModule c = b.Item;
                return ModuleExtensions.ResolveTargetFlag(c.module);
            }
            else {
                return a.hasDiscoveryWithPropagatedDependencies(x.Key);
            }
        }

        /// <summary>
        /// Structural equality for ChangeModuleStatus. Values of different cases are never equal,
        /// and values of the same case are compared field by field.
        /// </summary>
        internal static bool AreChangeStatusesEqual(ChangeModuleStatus @this, ChangeModuleStatus obj, Unit unitVar) {
            int a = @this._tag;
            int b = obj._tag;
            if (a == b) {
                switch (@this.Tag) {
                    case 1:
                    ChangeModuleStatus.AddApplicationMagicVersionContraint e = (ChangeModuleStatus.AddApplicationMagicVersionContraint)@this;
                    ChangeModuleStatus.AddApplicationMagicVersionContraint f = (ChangeModuleStatus.AddApplicationMagicVersionContraint)obj;
                    // For this case both the target reference and the version constraint must
                    // match; the target is compared first and the constraint only when it matches.
                    return (e._targetModuleRef.Equals(f._targetModuleRef)) ? (e._versionConstraint.Equals(f._versionConstraint)) : false;
                    case 2:
                    ChangeModuleStatus.AddApplicationMagicVersionContraint2 g = (ChangeModuleStatus.AddApplicationMagicVersionContraint2)@this;
                    ChangeModuleStatus.AddApplicationMagicVersionContraint2 i = (ChangeModuleStatus.AddApplicationMagicVersionContraint2)obj;
                    // This case also requires the application values to be equal, checked between
                    // the target and the constraint.
                    return (g._targetModuleRef.Equals(i._targetModuleRef)) ? ((g._application.Equals(i._application)) ? (g._versionConstraint.Equals(i._versionConstraint)) : false) : (false);
                    case 3:
                    ChangeModuleStatus.AddResolution m = (ChangeModuleStatus.AddResolution)@this;
                    ChangeModuleStatus.AddResolution o = (ChangeModuleStatus.AddResolution)obj;
                    return (m.item.Equals(o.item));
                    // Tag 0 is AddVersionConstraint, compared by target reference and version
                    // constraint.
                    default:
                    ChangeModuleStatus.AddVersionConstraint c = (ChangeModuleStatus.AddVersionConstraint)@this;
                    ChangeModuleStatus.AddVersionConstraint d = (ChangeModuleStatus.AddVersionConstraint)obj;
                    return (c._targetModuleRef.Equals(d._targetModuleRef)) ? (c._versionConstraint.Equals(d._versionConstraint)) : false;
                }
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Runs once, before the first use of any DiscoveryClosures member, and sets the agent's
        /// static lastId and instanceCounter.
        /// </summary>
        static DiscoveryClosures() {
            WorkspaceDiscoveryAgent.lastId = 0;
            WorkspaceDiscoveryAgent.instanceCounter = 2;
        }

        [Serializable]
        internal sealed class CancelDiscoveryFunc : FSharpFunc<Unit, Unit> {
            public WorkspaceDiscoveryAgent @this;
            public CancellationTokenSource cts;

            /// <summary>
            /// Cancel runs before Dispose because a disposed source cannot be cancelled; the log
            /// line sits between them.
            /// </summary>
            public override Unit Invoke(Unit unitVar) {
                cts.Cancel();
                this.@this.options.logger.Debug<string>("{agent:l} cancelled discovery dataflow.", this.@this.agentDescriptor);
                cts.Dispose();
                return null;
            }
        }

        [Serializable]
        internal sealed class EmptyAsyncFunc : FSharpFunc<Unit, FSharpAsync<Unit>> {
            internal EmptyAsyncFunc() {
            }

            /// <summary>
            /// Returns an async that finishes at once with no result, shared through the single
            /// static instance below.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar) {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            internal static readonly DiscoveryClosures.EmptyAsyncFunc Instance = new DiscoveryClosures.EmptyAsyncFunc();
        }

        [Serializable]
        internal sealed class AsyncUnitFunctionCache<T> : FSharpFunc<T, FSharpAsync<Unit>> {
            internal AsyncUnitFunctionCache() {
            }

            /// <summary>
            /// Ignores its argument and returns a delayed empty async. Each type argument T gets
            /// its own cached instance.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(T _arg1) {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(DiscoveryClosures.EmptyAsyncFunc.Instance);
            }

            internal static readonly DiscoveryClosures.AsyncUnitFunctionCache<T> Instance = new DiscoveryClosures.AsyncUnitFunctionCache<T>();
        }

        [Serializable]
        internal sealed class ApplicationResolutionUpdate : FSharpFunc<RequiredModuleStatus, RequiredModuleStatus> {
            public RequiredModuleStatus requiredModuleStatus;
            public RequiredModuleStatus newRequiredModuleStatus;
            public ResolvedModule resolution;

            internal ApplicationResolutionUpdate(RequiredModuleStatus requiredModuleStatus, RequiredModuleStatus newRequiredModuleStatus, ResolvedModule resolution) {
                this.requiredModuleStatus = requiredModuleStatus;
                this.newRequiredModuleStatus = newRequiredModuleStatus;
                this.resolution = resolution;
            }

            /// <summary>
            /// Builds the Application entry from a resolution. Constraints are added first and only
            /// when the new status's constraints differ from the old status's, so an unchanged set
            /// is not added twice.
            /// </summary>
            public override RequiredModuleStatus Invoke(RequiredModuleStatus status) {
                RequiredModuleStatus updated = status;
                ResolvableVersionConstraints oldConstraints = requiredModuleStatus.versionConstraints;
                ResolvableVersionConstraints newConstraints = newRequiredModuleStatus.versionConstraints;
                if (!oldConstraints.Equals(newConstraints, LanguagePrimitives.GenericEqualityComparer)) {
                    updated = updated.AddVersionConstraints(ModuleRef.Application, newRequiredModuleStatus.versionConstraints);
                }
                // Copies every field of the resolution but replaces its module reference with
                // ModuleRef.Application, so the result is filed and reported as the application.
                updated = updated.AddResolution(ModuleRef.Application, new ResolvedModule(resolution.version, resolution.resolutionOrder, resolution.path, resolution.physicalPath, resolution.module, resolution.packageSignature, resolution.packageCommit, resolution.source, resolution.discovery, ModuleRef.Application));
                return updated;
            }
        }

        [Serializable]
        internal sealed class ModuleIdStatusUpdate : FSharpFunc<RequiredModuleStatus, RequiredModuleStatus> {
            public RequiredModuleStatus newRequiredModuleStatus;
            public ResolvedModule resolution;
            public ModuleRef targetRef;

            internal ModuleIdStatusUpdate(RequiredModuleStatus newRequiredModuleStatus, ResolvedModule resolution, ModuleRef targetRef) {
                this.newRequiredModuleStatus = newRequiredModuleStatus;
                this.resolution = resolution;
                this.targetRef = targetRef;
            }

            public override RequiredModuleStatus Invoke(RequiredModuleStatus status) {
                // Adds the new status's constraints and then the resolution, both under targetRef.
                // The resolution keeps its own moduleRef unchanged.
                return status.AddVersionConstraints(targetRef, newRequiredModuleStatus.versionConstraints).AddResolution(targetRef, resolution);
            }
        }

        [Serializable]
        internal sealed class AddVersionConstraintUpdate : FSharpFunc<RequiredModuleStatus, RequiredModuleStatus> {
            public TraceableVersionConstraint versionConstraint;
            public ModuleRef targetModuleRef;

            internal AddVersionConstraintUpdate(TraceableVersionConstraint versionConstraint, ModuleRef targetModuleRef) {
                this.versionConstraint = versionConstraint;
                this.targetModuleRef = targetModuleRef;
            }

            public override RequiredModuleStatus Invoke(RequiredModuleStatus status) {
                // Adds a single traceable constraint for the target module, leaving the status's
                // other entries to AddVersionConstraint.
                return status.AddVersionConstraint(targetModuleRef, versionConstraint);
            }
        }

        [Serializable]
        internal sealed class AddApplicationMagicUpdate : FSharpFunc<RequiredModuleStatus, RequiredModuleStatus> {
            public VersionConstraint versionConstraint;

            internal AddApplicationMagicUpdate(VersionConstraint versionConstraint) {
                this.versionConstraint = versionConstraint;
            }

            public override RequiredModuleStatus Invoke(RequiredModuleStatus implicitStatus) {
                // Only the stored constraint is passed on; the incoming status supplies everything
                // else.
                return implicitStatus.AddApplicationMagic(versionConstraint);
            }
        }

        [Serializable]
        internal sealed partial class ApplicationConstraintUpdate : FSharpFunc<RequiredModuleStatus, RequiredModuleStatus> {
            public VersionConstraint versionConstraint;
            public ModuleDefinition application;

            internal ApplicationConstraintUpdate(VersionConstraint versionConstraint, ModuleDefinition application) {
                this.versionConstraint = versionConstraint;
                this.application = application;
            }

            /// <summary>The application's version constraint, traced to the application module.</summary>
            public override RequiredModuleStatus Invoke(RequiredModuleStatus implicitStatus) {
                return implicitStatus.AddApplicationMagic(versionConstraint);
            }
        }

        [Serializable]
        internal sealed class AddResolutionUpdate : FSharpFunc<RequiredModuleStatus, RequiredModuleStatus> {
            public ResolvedModule resolution;

            internal AddResolutionUpdate(ResolvedModule resolution) {
                this.resolution = resolution;
            }

            public override RequiredModuleStatus Invoke(RequiredModuleStatus status) {
                // The resolution is filed under its own moduleRef, so the target comes from the
                // resolution rather than from a separate argument.
                return status.AddResolution(resolution.moduleRef, resolution);
            }
        }

        [Serializable]
        internal sealed class DependencySatisfiabilityCheck : FSharpFunc<ModuleDependency, bool> {
            public ModuleDefinition moduleDefinition;
            public ModuleSource source;
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DependencySatisfiabilityCheck(ModuleDefinition moduleDefinition, ModuleSource source, WorkspaceDiscoveryAgent @this)
            {
                this.moduleDefinition = moduleDefinition;
                this.source = source;
                this.@this = @this;
            }

            /// <summary>
            /// Reports whether adding this dependency's constraint would leave the target module's
            /// constraints resolvable. A module the agent does not yet require imposes nothing, so
            /// the result is true.
            /// </summary>
            public override bool Invoke(ModuleDependency dep) {
                ModuleRef moduleRef = ModuleRef.NewModuleId(dep.moduleId);
                FSharpOption<RequiredModuleStatus> found = this.@this.requiredModules.TryFind(moduleRef);
                if ((object)found == null) {
                    return true;
                }
                RequiredModuleStatus status = found.Value;
                // The constraint is traced to the dependent module and its source, with
                // FilePath.Empty as its path.
                TraceableVersionConstraint constraint = TraceableVersionConstraint.FromDependency(FilePath.Empty, moduleDefinition, dep, source);
                ResolvableVersionConstraints constraints = status.versionConstraints.Add(FSharpOption<TraceableVersionConstraint>.Some(constraint));
                FSharpResult<VersionConstraint, VersionConstraintsConflict> resolved = constraints.Resolve;
                // Tag 0 is Ok, so a conflict between the existing constraints and the dependency's
                // constraint gives false.
                return resolved.Tag == 0;
            }
        }

        [Serializable]
        internal sealed partial class ApplicationVersionCheck : FSharpFunc<ModuleDependency, bool> {
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ApplicationVersionCheck(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// A dependency without a parseable constraint passes. Otherwise the agent checks the
            /// constraint against the dependency's module id.
            /// </summary>
            public override bool Invoke(ModuleDependency dep) {
                FSharpOption<VersionConstraint> constraint = ModuleExtensions.ParseDependencyVersionConstraint(dep);
                if ((object)constraint == null) {
                    return true;
                }
                return DiscoveryClosures.IsVersionConstraintSatisfied(this.@this, ModuleRef.NewModuleId(dep.moduleId), constraint.Value);
            }
        }

        [Serializable]
        internal sealed partial class ModuleParseContinuation : FSharpFunc<SourceFileInfo, FSharpAsync<Unit>> {
            /// <summary>
            /// Holds the inbox, setting-resolution list, path and length that the parse
            /// continuation needs, the same values StartPackageFileProcessing captures.
            /// </summary>
            public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
            public FSharpList<PackagePathSettingResolution> settingResolution;
            public FilePath path;
            public long len;
        }
    }
}
