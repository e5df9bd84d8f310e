/*
 * Holds the helper bodies behind a workspace discovery agent. It provides structural hashing and
 * equality for the ChangeModuleStatus and WorkspaceDiscoveryAgentMessage unions, and keeps the
 * agent's requiredModules map current. Status changes arrive through
 * AddApplicationVersionConstraint, AddResolvedModule or AddOrUpdateModuleStatusTraced;
 * AddOrUpdateModuleStatus runs an update function on the stored status, keeps the result only if
 * it differs, and logs and records telemetry events on the passed Activity. When the application
 * entry gains a resolution, that resolution is also carried to its module-id entry; a resolved
 * module named Application is likewise carried to the application entry, in one extra pass.
 * AreDependenciesSatisfied and IsVersionConstraintSatisfied read the same map, and memory-capacity
 * failures become a critical message posted to the agent's inbox.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
    internal static partial class DiscoveryClosures
    {
        /// <summary>
        /// DebuggerBrowsableState.Never keeps this field out of the debugger's variable and watch
        /// displays.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int DebugBrowsableIndex;

        /// <summary>
        /// Hashes a ChangeModuleStatus structurally through comp. An accumulator seeded with the
        /// case number absorbs each field's hash as constant + (fieldHash + ((acc &lt;&lt; 6) +
        /// (acc &gt;&gt; 2))). Including the case number means two cases with equal field hashes
        /// still tend to hash apart. The arithmetic runs in C#'s default unchecked context, so
        /// overflow wraps instead of throwing. unitVar is not read.
        /// </summary>
        internal static int ChangeStatusHashCode(IEqualityComparer comp, ChangeModuleStatus @this, Unit unitVar)
        {
            int num = 0;
            ChangeModuleStatus changeModuleStatus = @this;
            // Tags 1, 2 and 3 are matched explicitly, and every other tag goes to the default
            // branch, which casts to AddVersionConstraint.
            switch (changeModuleStatus.Tag)
            {
                case 1:
                    {
                        ChangeModuleStatus.AddApplicationMagicVersionContraint addApplicationMagicVersionContraint2 = (ChangeModuleStatus.AddApplicationMagicVersionContraint)changeModuleStatus;
                        num = 1;
                        // Fields are folded from the last one inward, so _versionConstraint is
                        // mixed before _targetModuleRef. For tag 1, (1 << 6) + (1 >> 2) = 64 + 0,
                        // so the first step is constant + (constraintHash + 64).
                        int num5 = -1640531527 + (addApplicationMagicVersionContraint2._versionConstraint.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return -1640531527 + (addApplicationMagicVersionContraint2._targetModuleRef.GetHashCode(comp) + ((num5 << 6) + (num5 >> 2)));
                    }
                case 2:
                    {
                        ChangeModuleStatus.AddApplicationMagicVersionContraint2 addApplicationMagicVersionContraint = (ChangeModuleStatus.AddApplicationMagicVersionContraint2)changeModuleStatus;
                        num = 2;
                        // Three fields are chained here, with each intermediate result (num3, then
                        // num4) becoming the accumulator for the next field.
                        int num3 = -1640531527 + (addApplicationMagicVersionContraint._versionConstraint.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        int num4 = -1640531527 + (addApplicationMagicVersionContraint._application.GetHashCode(comp) + ((num3 << 6) + (num3 >> 2)));
                        return -1640531527 + (addApplicationMagicVersionContraint._targetModuleRef.GetHashCode(comp) + ((num4 << 6) + (num4 >> 2)));
                    }
                case 3:
                    {
                        ChangeModuleStatus.AddResolution addResolution = (ChangeModuleStatus.AddResolution)changeModuleStatus;
                        num = 3;
                        // AddResolution has one field, so one step suffices. With num = 3, (3 <<
                        // 6) + (3 >> 2) = 192 + 0, giving constant + (itemHash + 192).
                        return -1640531527 + (addResolution.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    }
                default:
                    {
                        // The default branch only holds AddVersionConstraint values, which use tag
                        // 0.
                        ChangeModuleStatus.AddVersionConstraint addVersionConstraint2 = (ChangeModuleStatus.AddVersionConstraint)changeModuleStatus;
                        num = 0;
                        // With num = 0 the shift term is 0, so this step reduces to constant +
                        // constraintHash.
                        int num6 = -1640531527 + (addVersionConstraint2._versionConstraint.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return -1640531527 + (addVersionConstraint2._targetModuleRef.GetHashCode(comp) + ((num6 << 6) + (num6 >> 2)));
                    }
            }
        }

        internal static bool ChangeStatusEquals(ChangeModuleStatus @this, ChangeModuleStatus obj, IEqualityComparer comp, Unit unitVar)
        {
            ChangeModuleStatus changeModuleStatus = @this;
            switch (changeModuleStatus.Tag)
            {
                case 1:
                    {
                        ChangeModuleStatus.AddApplicationMagicVersionContraint addApplicationMagicVersionContraint3 = (ChangeModuleStatus.AddApplicationMagicVersionContraint)changeModuleStatus;
                        ChangeModuleStatus.AddApplicationMagicVersionContraint addApplicationMagicVersionContraint4 = (ChangeModuleStatus.AddApplicationMagicVersionContraint)obj;
                        ModuleRef targetModuleRef5 = addApplicationMagicVersionContraint3._targetModuleRef;
                        ModuleRef targetModuleRef6 = addApplicationMagicVersionContraint4._targetModuleRef;
                        // Comparison short-circuits: the version constraint is only compared once
                        // the target module refs are equal.
                        if (targetModuleRef5.Equals(targetModuleRef6, comp))
                        {
                            VersionConstraint versionConstraint5 = addApplicationMagicVersionContraint3._versionConstraint;
                            VersionConstraint versionConstraint6 = addApplicationMagicVersionContraint4._versionConstraint;
                            return versionConstraint5.Equals(versionConstraint6, comp);
                        }

                        return false;
                    }
                case 2:
                    {
                        ChangeModuleStatus.AddApplicationMagicVersionContraint2 addApplicationMagicVersionContraint = (ChangeModuleStatus.AddApplicationMagicVersionContraint2)changeModuleStatus;
                        ChangeModuleStatus.AddApplicationMagicVersionContraint2 addApplicationMagicVersionContraint2 = (ChangeModuleStatus.AddApplicationMagicVersionContraint2)obj;
                        ModuleRef targetModuleRef3 = addApplicationMagicVersionContraint._targetModuleRef;
                        ModuleRef targetModuleRef4 = addApplicationMagicVersionContraint2._targetModuleRef;
                        // AddApplicationMagicVersionContraint2 adds the application
                        // ModuleDefinition as a middle check. All three fields must match, and the
                        // first mismatch returns false.
                        if (targetModuleRef3.Equals(targetModuleRef4, comp))
                        {
                            ModuleDefinition application = addApplicationMagicVersionContraint._application;
                            ModuleDefinition application2 = addApplicationMagicVersionContraint2._application;
                            if (application.Equals(application2, comp))
                            {
                                VersionConstraint versionConstraint3 = addApplicationMagicVersionContraint._versionConstraint;
                                VersionConstraint versionConstraint4 = addApplicationMagicVersionContraint2._versionConstraint;
                                return versionConstraint3.Equals(versionConstraint4, comp);
                            }

                            return false;
                        }

                        return false;
                    }
                case 3:
                    {
                        ChangeModuleStatus.AddResolution addResolution = (ChangeModuleStatus.AddResolution)changeModuleStatus;
                        ChangeModuleStatus.AddResolution addResolution2 = (ChangeModuleStatus.AddResolution)obj;
                        // Two AddResolution values are equal exactly when their ResolvedModule
                        // items are equal under comp.
                        ResolvedModule item = addResolution.item;
                        ResolvedModule item2 = addResolution2.item;
                        return item.Equals(item2, comp);
                    }
                default:
                    {
                        ChangeModuleStatus.AddVersionConstraint addVersionConstraint3 = (ChangeModuleStatus.AddVersionConstraint)changeModuleStatus;
                        ChangeModuleStatus.AddVersionConstraint addVersionConstraint4 = (ChangeModuleStatus.AddVersionConstraint)obj;
                        ModuleRef targetModuleRef7 = addVersionConstraint3._targetModuleRef;
                        ModuleRef targetModuleRef8 = addVersionConstraint4._targetModuleRef;
                        // Unlike tag 1, this case compares TraceableVersionConstraint values, so
                        // where a constraint came from also takes part in equality.
                        if (targetModuleRef7.Equals(targetModuleRef8, comp))
                        {
                            TraceableVersionConstraint versionConstraint7 = addVersionConstraint3._versionConstraint;
                            TraceableVersionConstraint versionConstraint8 = addVersionConstraint4._versionConstraint;
                            return versionConstraint7.Equals(versionConstraint8, comp);
                        }

                        return false;
                    }
            }
        }

        /// <summary>
        /// Hashes an agent message using the same constant-and-shift fold as ChangeStatusHashCode,
        /// seeded with the case number. unitVar is not read.
        /// </summary>
        internal static int DiscoveryMessageHashCode(IEqualityComparer comp, WorkspaceDiscoveryAgentMessage @this, Unit unitVar)
        {
            int num = 0;
            WorkspaceDiscoveryAgentMessage workspaceDiscoveryAgentMessage = @this;
            switch (workspaceDiscoveryAgentMessage.Tag)
            {
                case 0:
                    {
                        WorkspaceDiscoveryAgentMessage.Start start = (WorkspaceDiscoveryAgentMessage.Start)workspaceDiscoveryAgentMessage;
                        num = 0;
                        // Reply channels have no structural hash of their own here, so they go
                        // through F#'s generic hash with comp. Start and Stop differ only in their
                        // seeds, 0 and 1.
                        int hashWithComparerIntrinsic = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, start.item);
                        return -1640531527 + (hashWithComparerIntrinsic + ((num << 6) + (num >> 2)));
                    }
                case 1:
                    {
                        WorkspaceDiscoveryAgentMessage.Stop stop = (WorkspaceDiscoveryAgentMessage.Stop)workspaceDiscoveryAgentMessage;
                        num = 1;
                        int hashWithComparerIntrinsic2 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, stop.item);
                        return -1640531527 + (hashWithComparerIntrinsic2 + ((num << 6) + (num >> 2)));
                    }
                case 2:
                    {
                        WorkspaceDiscoveryAgentMessage.CriticalDataflowError dataflowError = (WorkspaceDiscoveryAgentMessage.CriticalDataflowError)workspaceDiscoveryAgentMessage;
                        num = 2;
                        // The carried exception is hashed through the generic intrinsic as well,
                        // seeded with 2.
                        int hashWithComparerIntrinsic3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, dataflowError.item);
                        return -1640531527 + (hashWithComparerIntrinsic3 + ((num << 6) + (num >> 2)));
                    }
                case 3:
                    {
                        WorkspaceDiscoveryAgentMessage.OnDiscovery onDiscovery = (WorkspaceDiscoveryAgentMessage.OnDiscovery)workspaceDiscoveryAgentMessage;
                        num = 3;
                        // item2, the WorkspaceDiscovery, is folded first with seed 3, and item1,
                        // the FilePath, second.
                        int num2 = -1640531527 + (onDiscovery.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        FilePath item1 = onDiscovery.item1;
                        return -1640531527 + (item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                    }
                default:
                    // Any other case carries no fields, so its tag alone serves as the hash.
                    return workspaceDiscoveryAgentMessage._tag;
            }
        }

        /// <summary>
        /// Structural equality for agent messages. It returns false for a null obj or a different
        /// tag, and otherwise compares the fields of the shared case through comp. unitVar is not
        /// read.
        /// </summary>
        internal static bool DiscoveryMessageEquals(WorkspaceDiscoveryAgentMessage @this, WorkspaceDiscoveryAgentMessage obj, IEqualityComparer comp, Unit unitVar)
        {
            if (obj != null)
            {
                int tag = @this._tag;
                int tag2 = obj._tag;
                // Because tags are checked first, the casts below cannot meet a value of another
                // case.
                if (tag == tag2)
                {
                    WorkspaceDiscoveryAgentMessage workspaceDiscoveryAgentMessage = @this;
                    switch (workspaceDiscoveryAgentMessage.Tag)
                    {
                        case 0:
                            {
                                WorkspaceDiscoveryAgentMessage.Start start = (WorkspaceDiscoveryAgentMessage.Start)workspaceDiscoveryAgentMessage;
                                WorkspaceDiscoveryAgentMessage.Start start2 = (WorkspaceDiscoveryAgentMessage.Start)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, start.item, start2.item);
                            }
                        case 1:
                            {
                                WorkspaceDiscoveryAgentMessage.Stop stop = (WorkspaceDiscoveryAgentMessage.Stop)workspaceDiscoveryAgentMessage;
                                WorkspaceDiscoveryAgentMessage.Stop stop2 = (WorkspaceDiscoveryAgentMessage.Stop)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, stop.item, stop2.item);
                            }
                        case 2:
                            {
                                WorkspaceDiscoveryAgentMessage.CriticalDataflowError criticalDataflowError = (WorkspaceDiscoveryAgentMessage.CriticalDataflowError)workspaceDiscoveryAgentMessage;
                                WorkspaceDiscoveryAgentMessage.CriticalDataflowError criticalDataflowError2 = (WorkspaceDiscoveryAgentMessage.CriticalDataflowError)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, criticalDataflowError.item, criticalDataflowError2.item);
                            }
                        case 3:
                            {
                                WorkspaceDiscoveryAgentMessage.OnDiscovery onDiscovery = (WorkspaceDiscoveryAgentMessage.OnDiscovery)workspaceDiscoveryAgentMessage;
                                WorkspaceDiscoveryAgentMessage.OnDiscovery onDiscovery2 = (WorkspaceDiscoveryAgentMessage.OnDiscovery)obj;
                                FilePath item = onDiscovery.item1;
                                FilePath item2 = onDiscovery2.item1;
                                // The file path is compared first, and the discovery payload only
                                // when the paths match.
                                if (item.Equals((object)item2, comp))
                                {
                                    WorkspaceDiscovery item3 = onDiscovery.item2;
                                    WorkspaceDiscovery item4 = onDiscovery2.item2;
                                    return item3.Equals(item4, comp);
                                }

                                return false;
                            }
                        default:
                            // Field-less cases are equal once their tags match.
                            return true;
                    }
                }

                return false;
            }

            return false;
        }

        internal static FSharpFunc<T, FSharpAsync<Unit>> GetAsyncUnitFunction<T>()
        {
            // AsyncUnitFunctionCache<T>.Instance is a static of a generic class, so each type
            // argument T gets one shared function instance that every call reuses.
            return AsyncUnitFunctionCache<T>.Instance;
        }

        /// <summary>
        /// Only exceptions that Ex.isMemoryCapacityIssue recognises are acted on; any other
        /// exception passes through with no effect here.
        /// </summary>
        internal static void HandleAgentException(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, Exception ex)
        {
            WorkspaceDiscoveryAgent workspaceDiscoveryAgent = @this;
            if (Ex.isMemoryCapacityIssue(ex))
            {
                // The outOfMemoryIssue flag lets other agent code see that the failure was
                // memory-related.
                workspaceDiscoveryAgent.outOfMemoryIssue = true;
                // Posting to inbox hands the failure to the agent's mailbox loop as a
                // CriticalDataflowError message instead of handling it on this thread.
                inbox.Post(WorkspaceDiscoveryAgentMessage.NewCriticalDataflowError(ex));
                // Reading Lazy.Value runs the factory behind cancelCts only on first access, so
                // repeated memory failures reuse that first run.
                _ = cancelCts.Value;
            }
        }

        /// <summary>
        /// Applies update to the status stored for moduleRef, or to an unconstrained, unresolved
        /// default when none is stored. A changed result is stored, logged and traced. With init
        /// set, a first-time resolution is then propagated once, either from the application entry
        /// to the module-id entry or from a module named Application to the application entry. The
        /// follow-up pass runs with init false. statusChange is only used to tag the activity on
        /// failure.
        /// </summary>
        internal static void AddOrUpdateModuleStatus(WorkspaceDiscoveryAgent @this, ChangeModuleStatus statusChange, Activity activity, ModuleRef moduleRef, FSharpFunc<RequiredModuleStatus, RequiredModuleStatus> update, bool init)
        {
            // The loop runs at most twice: the second pass always has init false and therefore
            // returns at the init check or earlier.
            while (true)
            {
                WorkspaceDiscoveryAgent workspaceDiscoveryAgent = @this;
                // A missing entry is treated as Unconstrained with no resolution, so the first
                // constraint or resolution for a module starts from a clean status.
                FSharpOption<RequiredModuleStatus> fSharpOption = workspaceDiscoveryAgent.requiredModules.TryFind(moduleRef);
                ResolvableVersionConstraints unconstrained = ResolvableVersionConstraints.Unconstrained;
                FSharpValueOption<ResolvedModule> none = FSharpValueOption<ResolvedModule>.ValueNone;
                RequiredModuleStatus requiredModuleStatus = new RequiredModuleStatus(unconstrained, none);
                RequiredModuleStatus requiredModuleStatus2;
                if (fSharpOption != null)
                {
                    requiredModuleStatus2 = fSharpOption.Value;
                }
                else
                {
                    requiredModuleStatus2 = requiredModuleStatus;
                }

                RequiredModuleStatus requiredModuleStatus3 = requiredModuleStatus2;
                RequiredModuleStatus requiredModuleStatus4;
                try
                {
                    // update may throw, for example on conflicting constraints. The catch below
                    // records the failure and then lets it propagate, and nothing is stored.
                    requiredModuleStatus4 = update.Invoke(requiredModuleStatus3);
                }
                catch (Exception ex2)
                {
                    // RuntimeWrappedException wraps thrown objects that are not Exceptions. It is
                    // unwrapped so the logged and traced error is the real one.
                    object obj = ((ex2 is RuntimeWrappedException) ? ((RuntimeWrappedException)ex2).WrappedException : ((object)ex2));
                    Exception ex = (Exception)obj;
                    // The failing change is attached to the activity under the status_change key,
                    // so the trace shows which change was being applied.
                    OpenTelemetryExtensions.SetException<ChangeModuleStatus>(activity, ex, ListModule.OfArray<Tuple<string, ChangeModuleStatus>>(new Tuple<string, ChangeModuleStatus>[]
                    {
                        new Tuple<string, ChangeModuleStatus>("status_change", statusChange),
                    }));
                    ILogger miscellaneous = workspaceDiscoveryAgent.options.Logger;
                    Exception ex3 = ex;
                    // In Serilog the :l specifier renders the agent descriptor string without
                    // quotes. resolution1 is the path name of the previous resolution, or
                    // ValueNone.
                    string text = "{agent:l} addOrUpdateModuleStatus({moduleRef}, {resolution1}) => exception.";
                    object[] array = new object[3];
                    int num = 0;
                    string agentDescriptor = workspaceDiscoveryAgent.agentDescriptor;
                    array[num] = agentDescriptor;
                    int num2 = 1;
                    ModuleRef moduleRef2 = moduleRef;
                    array[num2] = moduleRef2;
                    int num3 = 2;
                    FSharpValueOption<ResolvedModule> resolution = requiredModuleStatus3.resolution;
                    FSharpValueOption<string> fSharpValueOption;
                    if (resolution.IsSome)
                    {
                        ResolvedModule value = resolution.Item;
                        fSharpValueOption = FSharpValueOption<string>.NewValueSome(value.path.Name);
                    }
                    else
                    {
                        fSharpValueOption = FSharpValueOption<string>.ValueNone;
                    }

                    object[] array2 = array;
                    int num4 = num3;
                    FSharpValueOption<string> fSharpValueOption2 = fSharpValueOption;
                    array2[num4] = fSharpValueOption2;
                    ILoggerExtensions.LogError(miscellaneous, ex3, text, array);
                    // ExceptionDispatchInfo rethrows the unwrapped exception with its original
                    // stack trace preserved.
                    ExceptionDispatchInfo exceptionDispatchInfo = ExceptionDispatchInfo.Capture(ex);
                    exceptionDispatchInfo.Throw();
                    throw;
                }

                requiredModuleStatus = requiredModuleStatus4;
                RequiredModuleStatus requiredModuleStatus5 = requiredModuleStatus;
                // An update that yields an equal status ends the call: nothing is stored, logged
                // or traced, and no propagation pass runs.
                if (requiredModuleStatus5.Equals(requiredModuleStatus3, LanguagePrimitives.GenericEqualityComparer))
                {
                    return;
                }

                ILogger miscellaneous2 = workspaceDiscoveryAgent.options.Logger;
                // The debug line shows the old and new resolutions as path names. For example, an
                // unresolved module becoming resolved logs ValueNone followed by the new file
                // name.
                string text2 = "{agent:l} addOrUpdateModuleStatus({moduleRef}, {resolution1}) => {resolution2}.";
                object[] array3 = new object[4];
                int num5 = 0;
                string agentDescriptor2 = workspaceDiscoveryAgent.agentDescriptor;
                array3[num5] = agentDescriptor2;
                int num6 = 1;
                ModuleRef moduleRef3 = moduleRef;
                array3[num6] = moduleRef3;
                int num7 = 2;
                FSharpValueOption<ResolvedModule> resolution2 = requiredModuleStatus3.resolution;
                FSharpValueOption<string> fSharpValueOption3;
                if (resolution2.IsSome)
                {
                    ResolvedModule value2 = resolution2.Item;
                    fSharpValueOption3 = FSharpValueOption<string>.NewValueSome(value2.path.Name);
                }
                else
                {
                    fSharpValueOption3 = FSharpValueOption<string>.ValueNone;
                }

                object[] array4 = array3;
                int num8 = num7;
                FSharpValueOption<string> fSharpValueOption4 = fSharpValueOption3;
                array4[num8] = fSharpValueOption4;
                object[] array5 = array3;
                int num9 = 3;
                FSharpValueOption<ResolvedModule> resolution3 = requiredModuleStatus.resolution;
                FSharpValueOption<string> fSharpValueOption5;
                if (resolution3.IsSome)
                {
                    ResolvedModule value3 = resolution3.Item;
                    fSharpValueOption5 = FSharpValueOption<string>.NewValueSome(value3.path.Name);
                }
                else
                {
                    fSharpValueOption5 = FSharpValueOption<string>.ValueNone;
                }

                array5[num9] = fSharpValueOption5;
                miscellaneous2.Debug(text2, array3);
                // Add returns a new map holding the new status for moduleRef, replacing any
                // previous entry, and that map is stored back into the field.
                workspaceDiscoveryAgent.requiredModules = workspaceDiscoveryAgent.requiredModules.Add(moduleRef, requiredModuleStatus);
                bool flag;
                // flag2 is true only when the status goes from unresolved to resolved. A module
                // that was already resolved never counts as newly resolved.
                if (requiredModuleStatus3.resolution.IsNone)
                {
                    flag = requiredModuleStatus.resolution.IsSome;
                }
                else
                {
                    flag = false;
                }

                bool flag2 = flag;
                // The top minimum version of each constraint set is compared by its
                // VersionConstraint alone, so a change only in where the constraint came from is
                // not reported.
                FSharpOption<TraceableVersionConstraint> topMinimumVersion = requiredModuleStatus3.versionConstraints.TopMinimumVersion;
                FSharpOption<TraceableVersionConstraint> topMinimumVersion2 = requiredModuleStatus.versionConstraints.TopMinimumVersion;
                bool flag3;
                // Three outcomes are possible. Old and new both present counts as a change only if
                // the constraints differ. Old present and new absent counts as no change. Old
                // absent counts as a change exactly when new is present.
                if (topMinimumVersion != null)
                {
                    FSharpOption<TraceableVersionConstraint> fSharpOption2 = topMinimumVersion;
                    if (topMinimumVersion2 != null)
                    {
                        FSharpOption<TraceableVersionConstraint> fSharpOption3 = topMinimumVersion2;
                        TraceableVersionConstraint value4 = fSharpOption3.Value;
                        TraceableVersionConstraint value5 = fSharpOption2.Value;
                        VersionConstraint constraint = value5.Constraint;
                        VersionConstraint constraint2 = value4.Constraint;
                        flag3 = !constraint.Equals(constraint2, LanguagePrimitives.GenericEqualityComparer);
                    }
                    else
                    {
                        flag3 = false;
                    }
                }
                else
                {
                    flag3 = topMinimumVersion2 != null;
                }

                bool flag4 = flag3;
                if (flag4)
                {
                    Activity activity2 = activity;
                    string text3 = "TopMinVersionChanged";
                    // ListCollector builds the event attributes in order, old constraint first,
                    // then the new constraint and its source details.
                    var listCollector = default(ListCollector<Tuple<string, object>>);
                    if (topMinimumVersion != null)
                    {
                        FSharpOption<TraceableVersionConstraint> fSharpOption2 = topMinimumVersion;
                        TraceableVersionConstraint value6 = fSharpOption2.Value;
                        listCollector.Add(new Tuple<string, object>("version_constraint.old", value6.Constraint.ToString()));
                    }

                    if (topMinimumVersion2 != null)
                    {
                        FSharpOption<TraceableVersionConstraint> fSharpOption3 = topMinimumVersion2;
                        TraceableVersionConstraint value7 = fSharpOption3.Value;
                        listCollector.Add(new Tuple<string, object>("version_constraint.new", value7.Constraint.ToString()));
                        TraceableVersionConstraint value8 = value7;
                        // The new constraint is one of three kinds. Dependency and Application
                        // also report the module origin, and the remaining Intrinsic kind reports
                        // only the source path and module identity.
                        if (!(value8 is TraceableVersionConstraint.Dependency))
                        {
                            if (!(value8 is TraceableVersionConstraint.Application))
                            {
                                // Intrinsic constraints carry the declaring file and module but no
                                // ModuleSource, so no origin attribute is added.
                                TraceableVersionConstraint.Intrinsic intrinsic = (TraceableVersionConstraint.Intrinsic)value7;
                                FilePath item = intrinsic.item1;
                                ModuleDefinition item2 = intrinsic.item2;
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_path", item.Name));
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.id", item2.moduleId));
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.publisher", item2.modulePublisher));
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.name", item2.moduleName));
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.version", item2.moduleVersion));
                            }
                            else
                            {
                                TraceableVersionConstraint.Application application = (TraceableVersionConstraint.Application)value7;
                                ModuleSource item3 = application.item4;
                                FilePath item4 = application.item1;
                                ModuleDefinition item5 = application.item2;
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_path", item4.Name));
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.id", item5.moduleId));
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.publisher", item5.modulePublisher));
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.name", item5.moduleName));
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.version", item5.moduleVersion));
                                listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.origin", item3));
                            }
                        }
                        else
                        {
                            TraceableVersionConstraint.Dependency dependency = (TraceableVersionConstraint.Dependency)value7;
                            // The ModuleSource sits in item5 for Dependency but in item4 for
                            // Application, hence the different fields read in the two branches.
                            ModuleSource item6 = dependency.item5;
                            FilePath item7 = dependency.item1;
                            ModuleDefinition item8 = dependency.item2;
                            listCollector.Add(new Tuple<string, object>("version_constraint.new.source_path", item7.Name));
                            listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.id", item8.moduleId));
                            listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.publisher", item8.modulePublisher));
                            listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.name", item8.moduleName));
                            listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.version", item8.moduleVersion));
                            listCollector.Add(new Tuple<string, object>("version_constraint.new.source_module.origin", item6));
                        }
                    }
                    else
                    {
                        listCollector.Add(new Tuple<string, object>("version_constraint.new", "None"));
                    }

                    // Close turns the collected attributes into an F# list, which is attached to
                    // the activity as one TopMinVersionChanged event.
                    OpenTelemetryExtensions.AddEvent<object>(activity2, text3, listCollector.Close());
                }

                if (flag2)
                {
                    FSharpValueOption<ResolvedModule> resolution4 = requiredModuleStatus.resolution;
                    // resolution4.Value is safe to read here because flag2 guarantees the new
                    // resolution is present.
                    OpenTelemetryExtensions.AddEvent<object>(activity, "ModuleResolved", ListModule.OfArray<Tuple<string, object>>(new Tuple<string, object>[]
                    {
                        new Tuple<string, object>("module.id", resolution4.Value.module.moduleId),
                        new Tuple<string, object>("module.publisher", resolution4.Value.module.modulePublisher),
                        new Tuple<string, object>("module.name", resolution4.Value.module.moduleName),
                        new Tuple<string, object>("module.version", resolution4.Value.module.moduleVersion),
                    }));
                }

                // A follow-up pass (init false) stops after storing and tracing, which bounds the
                // propagation to a single extra step.
                if (!init)
                {
                    return;
                }

                // Application entry newly resolved: the resolution is copied to the entry keyed by
                // the resolved module's id, through a ModuleIdStatusUpdate built from the new
                // status.
                if (moduleRef is ModuleRef._Application)
                {
                    if (!flag2)
                    {
                        return;
                    }

                    workspaceDiscoveryAgent.options.Logger.Debug("{agent:l} resolved application module.", workspaceDiscoveryAgent.agentDescriptor);
                    FSharpValueOption<ResolvedModule> resolution6 = requiredModuleStatus.resolution;
                    // For example, if the application resolves to a module with id M, the next
                    // pass updates the entry for ModuleRef.NewModuleId(M) with init false.
                    ModuleRef item9 = ModuleRef.NewModuleId(resolution6.Value.module.moduleId);
                    update = new ModuleIdStatusUpdate(requiredModuleStatus, resolution6.Value, item9);
                    init = false;
                    moduleRef = item9;
                }
                else
                {
                    if (!flag2)
                    {
                        return;
                    }

                    FSharpValueOption<ResolvedModule> resolution5 = requiredModuleStatus.resolution;
                    ModuleDefinition module = resolution5.Value.module;
                    // The reverse direction: a module-id entry whose resolved module is named
                    // Application, in any letter case, is carried over to ModuleRef.Application.
                    // Any other module name ends the call.
                    if (!string.Equals("Application", module.moduleName, StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }

                    workspaceDiscoveryAgent.options.Logger.Debug("{agent:l} resolved application module.", workspaceDiscoveryAgent.agentDescriptor);
                    // ApplicationResolutionUpdate receives both the old and the new status, along
                    // with the resolution, for the pass on the application entry.
                    update = new ApplicationResolutionUpdate(requiredModuleStatus3, requiredModuleStatus, resolution5.Value);
                    init = false;
                    moduleRef = ModuleRef.Application;
                }
            }
        }

        /// <summary>
        /// Entry point for a traced status change: it tags the activity with the module ref's name,
        /// then runs the update with init true so that propagation can happen.
        /// </summary>
        internal static void AddOrUpdateModuleStatusTraced(WorkspaceDiscoveryAgent @this, ChangeModuleStatus statusChange, Activity activity, ModuleRef moduleRef, FSharpFunc<RequiredModuleStatus, RequiredModuleStatus> update)
        {
            WorkspaceDiscoveryAgent workspaceDiscoveryAgent = @this;
            OpenTelemetryExtensions.SetTagValue(activity, "module.ref", moduleRef.Name);
            AddOrUpdateModuleStatus(workspaceDiscoveryAgent, statusChange, activity, moduleRef, update, true);
        }

        internal static void AddApplicationVersionConstraint(WorkspaceDiscoveryAgent @this, ModuleDefinition md, FilePath path, ModuleSource source)
        {
            // FromApplication returns an F# option, and None appears here as null. In that case no
            // constraint is added and the map is left untouched.
            FSharpOption<TraceableVersionConstraint> traceableVersionConstraint = TraceableVersionConstraint.FromApplication(path, md, source);
            if (traceableVersionConstraint == null)
            {
                return;
            }

            FSharpOption<TraceableVersionConstraint> traceableVersionConstraint2 = traceableVersionConstraint;
            TraceableVersionConstraint value = traceableVersionConstraint2.Value;
            // The constraint always targets ModuleRef.Application, wrapped as an
            // AddVersionConstraint change for ApplyStatusChange.
            ApplyStatusChange(@this, ChangeModuleStatus.NewAddVersionConstraint(ModuleRef.Application, value));
        }

        internal static void AddResolvedModule(WorkspaceDiscoveryAgent @this, ResolvedModule resolution)
        {
            WorkspaceDiscoveryAgent workspaceDiscoveryAgent = @this;
            // Resolved modules are keyed by module id, not by path, so two resolutions sharing an
            // id share one entry.
            ModuleRef moduleRef = ModuleRef.NewModuleId(resolution.module.moduleId);
            // The intrinsic constraint is built from the resolution's own path and module, so the
            // entry is constrained to what was actually found.
            TraceableVersionConstraint value = TraceableVersionConstraint.FromIntrinsic(resolution.path, resolution.module);
            // This write overwrites any existing entry for the id with a fresh Unconstrained
            // status plus the intrinsic constraint. It happens before the resolution is applied,
            // so that change starts from the new entry.
            workspaceDiscoveryAgent.requiredModules = workspaceDiscoveryAgent.requiredModules.Add(moduleRef, new RequiredModuleStatus(ResolvableVersionConstraints.Unconstrained, FSharpValueOption<ResolvedModule>.ValueNone).AddVersionConstraint(moduleRef, value));
            // The resolution itself is applied as an AddResolution change through
            // ApplyStatusChange, after the map entry has been reset.
            ApplyStatusChange(@this, ChangeModuleStatus.NewAddResolution(resolution));
        }

        /// <summary>
        /// Checks a candidate module against the map. A module with no entry passes. A module with
        /// an entry must match that status and have every dependency pass
        /// DependencySatisfiabilityCheck.
        /// </summary>
        internal static bool AreDependenciesSatisfied(WorkspaceDiscoveryAgent @this, ModuleDefinition moduleDefinition, ModuleSource source)
        {
            WorkspaceDiscoveryAgent workspaceDiscoveryAgent = @this;
            ModuleRef moduleRef = ModuleRef.NewModuleId(moduleDefinition.moduleId);
            FSharpOption<RequiredModuleStatus> fSharpOption = workspaceDiscoveryAgent.requiredModules.TryFind(moduleRef);
            if (fSharpOption == null)
            {
                return true;
            }

            FSharpOption<RequiredModuleStatus> fSharpOption2 = fSharpOption;
            RequiredModuleStatus value = fSharpOption2.Value;
            // Matches is called with false as its third argument. A module that fails to match its
            // stored status is rejected without looking at its dependencies.
            if (value.Matches(moduleRef, moduleDefinition, false))
            {
                // SetModule.ForAll over an empty dependency set returns true, so a matching module
                // with no dependencies is satisfied.
                return SetModule.ForAll<ModuleDependency>(new DependencySatisfiabilityCheck(moduleDefinition, source, workspaceDiscoveryAgent), moduleDefinition.moduleDependencies);
            }

            return false;
        }

        /// <summary>
        /// Reports whether the resolved version of moduleRef satisfies versionConstraint. A missing
        /// entry or an entry without a resolution counts as satisfied, because there is nothing yet
        /// to conflict with.
        /// </summary>
        internal static bool IsVersionConstraintSatisfied(WorkspaceDiscoveryAgent @this, ModuleRef moduleRef, VersionConstraint versionConstraint)
        {
            WorkspaceDiscoveryAgent workspaceDiscoveryAgent = @this;
            FSharpOption<RequiredModuleStatus> fSharpOption = workspaceDiscoveryAgent.requiredModules.TryFind(moduleRef);
            if (fSharpOption == null)
            {
                return true;
            }

            FSharpOption<RequiredModuleStatus> fSharpOption2 = fSharpOption;
            RequiredModuleStatus value = fSharpOption2.Value;
            FSharpValueOption<ResolvedModule> resolution = value.resolution;
            if (!resolution.IsSome)
            {
                return true;
            }

            ResolvedModule value2 = resolution.Item;
            // Only the resolved module's version is tested, with false as the second argument to
            // IsSatisfiedBy.
            return versionConstraint.IsSatisfiedBy(value2.version, false);
        }
    }
}
