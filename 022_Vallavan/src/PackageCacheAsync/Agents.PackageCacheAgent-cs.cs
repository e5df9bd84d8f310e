/*
 * Helper routines for a package cache agent: structural hashing and equality for its message
 * union, and error and cleanup handlers that work on a PackageCacheAgent. The hash and equality
 * methods switch on the message case tag and combine or compare each case's fields using the
 * supplied comparer. Most failure handlers follow one sequence: record the exception on the
 * handling Activity, log it through the agent's Options.Logger tagged with agentDescriptor, then
 * answer the waiting reply channel with an Error so the caller receives a result. The wipe-clean
 * helpers build deferred asyncs that delete a package's commit file and directory, retrying with
 * growing delays between attempts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Channels;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
    internal static partial class PackageCacheWorkflows
    {
        /// <summary>
        /// Computes a hash for a PackageCacheAgentMessage by case. The seed is the case tag (0 to
        /// 6), and each field is then folded in from the last field to the first with result =
        /// -1640531527 + (fieldHash + (result &lt;&lt; 6) + (result &gt;&gt; 2)). For Start with
        /// reply-channel hash h, result starts at 2, so the step gives -1640531527 + h + 128 + 0.
        /// ModuleRef and FilePath fields hash through their own comparer-aware GetHashCode, and all
        /// other fields go through the F# generic hash with comp.
        /// </summary>
        internal static int HashAgentMessage(IEqualityComparer comp, Vallavan.Workspace.PackageCacheAgentMessage @this, Microsoft.FSharp.Core.Unit unitVar)
        {
            int result = 0;
            switch (@this.Tag)
            {
                case 0: {
                        Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages tryFindPackages = (Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages)@this;
                        result = 0;
                        // Fields are folded last-first, so item2 enters before item1. Because the
                        // shift-and-add mixing depends on order, swapping these two lines changes
                        // every TryFindPackages hash.
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Channel<IPackageCacheModuleAgent>>(comp, tryFindPackages.item2) + ((result << 6) + (result >> 2)));
                        result = -1640531527 + (tryFindPackages.item1.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                        return result;
                    }
                case 1: {
                        Vallavan.Workspace.PackageCacheAgentMessage.TryGetPackage tryGetPackage = (Vallavan.Workspace.PackageCacheAgentMessage.TryGetPackage)@this;
                        result = 1;
                        // FilePath hashes itself with the comparer, the same way ModuleRef does in
                        // case 0.
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>>>(comp, tryGetPackage.item2) + ((result << 6) + (result >> 2)));
                        result = -1640531527 + (tryGetPackage.item1.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                        return result;
                    }
                case 2: {
                        Vallavan.Workspace.PackageCacheAgentMessage.Start start = (Vallavan.Workspace.PackageCacheAgentMessage.Start)@this;
                        result = 2;
                        // Start, Stop and WipeClean carry only a reply channel, so two such
                        // messages hash alike only when their channels hash alike under comp.
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, start.item) + ((result << 6) + (result >> 2)));
                        return result;
                    }
                case 3: {
                        Vallavan.Workspace.PackageCacheAgentMessage.Stop stop = (Vallavan.Workspace.PackageCacheAgentMessage.Stop)@this;
                        result = 3;
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, stop.item) + ((result << 6) + (result >> 2)));
                        return result;
                    }
                case 4: {
                        Vallavan.Workspace.PackageCacheAgentMessage.GetOrAdd getOrAdd = (Vallavan.Workspace.PackageCacheAgentMessage.GetOrAdd)@this;
                        result = 4;
                        // GetOrAdd folds all four fields, from item4 (the reply channel) down to
                        // item1 (the file accessor), each through the generic comparer hash.
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>>>(comp, getOrAdd.item4) + ((result << 6) + (result >> 2)));
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<PackageSignature>>(comp, getOrAdd.item3) + ((result << 6) + (result >> 2)));
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ModuleDefinition>>(comp, getOrAdd.item2) + ((result << 6) + (result >> 2)));
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IFileAccessor>(comp, getOrAdd.item1) + ((result << 6) + (result >> 2)));
                        return result;
                    }
                case 5: {
                        Vallavan.Workspace.PackageCacheAgentMessage.WipeCleanPackage wipeCleanPackage = (Vallavan.Workspace.PackageCacheAgentMessage.WipeCleanPackage)@this;
                        result = 5;
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, wipeCleanPackage.item2) + ((result << 6) + (result >> 2)));
                        result = -1640531527 + (wipeCleanPackage.item1.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                        return result;
                    }
                case 6: {
                        Vallavan.Workspace.PackageCacheAgentMessage.WipeClean wipeClean = (Vallavan.Workspace.PackageCacheAgentMessage.WipeClean)@this;
                        result = 6;
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, wipeClean.item) + ((result << 6) + (result >> 2)));
                        return result;
                    }
                // Any tag outside 0–6 is hashed exactly like TryFindPackages. The cast throws
                // InvalidCastException if the value is not actually that case.
                default: {
                        Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages tryFindPackages = (Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages)@this;
                        result = 0;
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Channel<IPackageCacheModuleAgent>>(comp, tryFindPackages.item2) + ((result << 6) + (result >> 2)));
                        result = -1640531527 + (tryFindPackages.item1.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                        return result;
                    }
            }
        }

        internal static bool AgentMessagesEqual(Vallavan.Workspace.PackageCacheAgentMessage @this, Vallavan.Workspace.PackageCacheAgentMessage obj, IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0: {
                        Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages tryFindPackages = (Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages)@this;
                        Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages tryFindPackages1 = (Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages)obj;
                        Vallavan.Workspace.ModuleRef item = tryFindPackages.item1;
                        Vallavan.Workspace.ModuleRef item1 = tryFindPackages1.item1;
                        // ModuleRef compares itself using the given comparer. The channel is
                        // compared only when the module references match.
                        if (item.Equals(item1, comp))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Channel<IPackageCacheModuleAgent>>(comp, tryFindPackages.item2, tryFindPackages1.item2);
                        }
                        return false;
                    }
                case 1: {
                        Vallavan.Workspace.PackageCacheAgentMessage.TryGetPackage tryGetPackage = (Vallavan.Workspace.PackageCacheAgentMessage.TryGetPackage)@this;
                        Vallavan.Workspace.PackageCacheAgentMessage.TryGetPackage tryGetPackage1 = (Vallavan.Workspace.PackageCacheAgentMessage.TryGetPackage)obj;
                        FilePath item2 = tryGetPackage.item1;
                        FilePath filePath = tryGetPackage1.item1;
                        if (item2.Equals(filePath, comp))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>>>(comp, tryGetPackage.item2, tryGetPackage1.item2);
                        }
                        return false;
                    }
                case 2: {
                        Vallavan.Workspace.PackageCacheAgentMessage.Start start = (Vallavan.Workspace.PackageCacheAgentMessage.Start)@this;
                        Vallavan.Workspace.PackageCacheAgentMessage.Start start1 = (Vallavan.Workspace.PackageCacheAgentMessage.Start)obj;
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, start.item, start1.item);
                    }
                case 3: {
                        Vallavan.Workspace.PackageCacheAgentMessage.Stop stop = (Vallavan.Workspace.PackageCacheAgentMessage.Stop)@this;
                        Vallavan.Workspace.PackageCacheAgentMessage.Stop stop1 = (Vallavan.Workspace.PackageCacheAgentMessage.Stop)obj;
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, stop.item, stop1.item);
                    }
                case 4: {
                        Vallavan.Workspace.PackageCacheAgentMessage.GetOrAdd getOrAdd = (Vallavan.Workspace.PackageCacheAgentMessage.GetOrAdd)@this;
                        Vallavan.Workspace.PackageCacheAgentMessage.GetOrAdd getOrAdd1 = (Vallavan.Workspace.PackageCacheAgentMessage.GetOrAdd)obj;
                        // GetOrAdd compares the accessor, the module definition option, the
                        // signature option and the reply channel in turn, stopping at the first
                        // inequality.
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IFileAccessor>(comp, getOrAdd.item1, getOrAdd1.item1))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ModuleDefinition>>(comp, getOrAdd.item2, getOrAdd1.item2))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<PackageSignature>>(comp, getOrAdd.item3, getOrAdd1.item3))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>>>(comp, getOrAdd.item4, getOrAdd1.item4);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                case 5: {
                        Vallavan.Workspace.PackageCacheAgentMessage.WipeCleanPackage wipeCleanPackage = (Vallavan.Workspace.PackageCacheAgentMessage.WipeCleanPackage)@this;
                        Vallavan.Workspace.PackageCacheAgentMessage.WipeCleanPackage wipeCleanPackage1 = (Vallavan.Workspace.PackageCacheAgentMessage.WipeCleanPackage)obj;
                        FilePath item3 = wipeCleanPackage.item1;
                        FilePath filePath1 = wipeCleanPackage1.item1;
                        if (item3.Equals(filePath1, comp))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, wipeCleanPackage.item2, wipeCleanPackage1.item2);
                        }
                        return false;
                    }
                case 6: {
                        Vallavan.Workspace.PackageCacheAgentMessage.WipeClean wipeClean = (Vallavan.Workspace.PackageCacheAgentMessage.WipeClean)@this;
                        Vallavan.Workspace.PackageCacheAgentMessage.WipeClean wipeClean1 = (Vallavan.Workspace.PackageCacheAgentMessage.WipeClean)obj;
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, wipeClean.item, wipeClean1.item);
                    }
                // Mirrors the default branch of HashAgentMessage. An unknown tag is treated as
                // TryFindPackages in both methods, which keeps hash and equality consistent with
                // each other.
                default: {
                        Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages tryFindPackages = (Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages)@this;
                        Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages tryFindPackages1 = (Vallavan.Workspace.PackageCacheAgentMessage.TryFindPackages)obj;
                        Vallavan.Workspace.ModuleRef item = tryFindPackages.item1;
                        Vallavan.Workspace.ModuleRef item1 = tryFindPackages1.item1;
                        if (item.Equals(item1, comp))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Channel<IPackageCacheModuleAgent>>(comp, tryFindPackages.item2, tryFindPackages1.item2);
                        }
                        return false;
                    }
            }
        }

        /// <summary>
        /// Marks the activity with the error, then completes the writer with ex, so readers of
        /// replyChannel see the channel end with that exception instead of receiving more agents.
        /// Returns Zero(), an async that finishes immediately with unit.
        /// </summary>
        internal static FSharpAsync<Unit> CompleteChannelWithError(Channel<IPackageCacheModuleAgent> replyChannel, Activity handleActivity, Exception ex)
        {
            handleActivity.RecordException(ex);
            replyChannel.Writer.Complete(ex);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Handles a failed Stop. It records ex on the activity, logs it at Error level with the
        /// agent descriptor, and replies Error(ex), so the Stop caller gets the exception as a
        /// result value rather than a thrown one.
        /// </summary>
        internal static FSharpAsync<Unit> ReportStopFailure(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, Activity handleActivity, Exception ex)
        {
            PackageCacheAgent @this_ = @this;
            handleActivity.RecordException(ex);
            ILoggerExtensions.Error(@this_.Options.Logger, ex, "{agent:l} could not completely stop.", new object[]{@this_.agentDescriptor});
            replyChannel.Reply(FSharpResult<Unit, Exception>.NewError(ex));
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Logs a warning when a cache directory flagged as invalid could not be deleted. The
        /// exception is not rethrown and no reply is sent, so the failure stops here.
        /// </summary>
        internal static FSharpAsync<Unit> WarnInvalidCacheDirectory(PackageCacheAgent @this, PackageCacheScanResult result, Exception dex)
        {
            PackageCacheAgent @this_ = @this;
            @this_.Options.Logger.Warning(dex, "{agent:l} could not delete invalid package cache directory.", @this_.agentDescriptor, result.PathValue.Name);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Runs the same record, log and reply sequence as ReportStopFailure, with a general
        /// "failed processing" message; the reply carries Error(ex).
        /// </summary>
        internal static FSharpAsync<Unit> ReportProcessingFailure(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, Activity handleActivity, Exception ex)
        {
            PackageCacheAgent @this_ = @this;
            handleActivity.RecordException(ex);
            ILoggerExtensions.Error(@this_.Options.Logger, ex, "{agent:l} failed processing.", new object[]{@this_.agentDescriptor});
            replyChannel.Reply(FSharpResult<Unit, Exception>.NewError(ex));
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Returns the cached function for T held in ConstantAsyncFunctionCache&lt;T&gt;.Instance.
        /// Static fields of a generic class exist once per type argument, so each T shares one
        /// instance and nothing is allocated per call.
        /// </summary>
        internal static FSharpFunc<T, FSharpAsync<Unit>> GetDiscardingAsyncFunction<T>()
        {
            return PackageCacheWorkflows.ConstantAsyncFunctionCache<T>.Instance;
        }

        internal static FSharpAsync<Unit> WipeCleanAfterAgentFailure(FSharpRef<PackageCacheAgent> self, PackageCacheAgent @this, IPackageCacheModuleAgent newInstance, Exception _arg36)
        {
            FSharpRef<PackageCacheAgent> self_ = self;
            PackageCacheAgent @this_ = @this;
            @this_.Options.Logger.Error("Package cache module agent failed or was cancelled so wiping from package cache...");
            bool flag;
            PackageCacheModuleAgentState workState = newInstance.WorkState;
            PackageCacheModuleAgentState packageCacheModuleAgentState = PackageCacheModuleAgentState.Ready;
            flag = !workState.Equals(packageCacheModuleAgentState, LanguagePrimitives.GenericEqualityComparer);
            FSharpAsync<Unit> machS;
            if (flag)
            {
                // CheckThis guards the self reference and raises if it is used before the agent's
                // construction has finished.
                IPackageCacheAgent checkedThis = LanguagePrimitives.IntrinsicFunctions.CheckThis<PackageCacheAgent>(@self_.contents);
                IPackageCacheAgent packageCacheAgent = checkedThis;
                FilePath localPath = newInstance.LocalPath;
                FSharpAsync<Unit> packageCacheAgents;
                // Only the last name segment of the module agent's LocalPath is passed to the
                // wipe, not the full path.
                packageCacheAgents = packageCacheAgent.WipeCleanPackageAsync(localPath.LastNameAsPath);
                FSharpFunc<Unit, FSharpAsync<Unit>> deferr = PackageCacheWorkflows.ReturnUnitAsyncFactory.Instance;
                // Sequences the wipe with a continuation that returns unit, so the resulting async
                // finishes only after the wipe completes.
                machS = AsyncPrimitives.MakeAsync<Unit>(new PackageCacheWorkflows.SequenceUnitAsync(packageCacheAgents, deferr));
            }
            else
            {
                // A Ready agent needs no wipe, so Zero() completes immediately.
                machS = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            return machS;
        }

        /// <summary>
        /// Handles a failed GetOrAdd. It records and logs ex together with the name of the package
        /// accessor's path, then replies Error(ex) on the typed reply channel that the caller is
        /// awaiting.
        /// </summary>
        internal static FSharpAsync<Unit> ReportGetOrAddFailure(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel, IFileAccessor packageAccessor, Activity handleActivity, Exception ex)
        {
            PackageCacheAgent @this_ = @this;
            handleActivity.RecordException(ex);
            ILoggerExtensions.Error(@this_.Options.Logger, ex, "{agent:l} failed to get or add package from {path}.", new object[]{@this_.agentDescriptor, packageAccessor.Path.Name});
            replyChannel.Reply(FSharpResult<IPackageCacheModuleAgent, Exception>.NewError(ex));
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        internal static FSharpAsync<Unit> ReportWipeCleanPackageFailure(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, FilePath packagePath, Activity handleActivity, Exception ex)
        {
            PackageCacheAgent @this_ = @this;
            handleActivity.RecordException(ex);
            ILoggerExtensions.Error(@this_.Options.Logger, ex, "{agent:l} failed to wipe clean package from {path}.", new object[]{@this_.agentDescriptor, packagePath.Name});
            // The caller's reply is sent before the event is raised, so the caller already has its
            // Error result however long the event handlers take.
            replyChannel.Reply(FSharpResult<Unit, Exception>.NewError(ex));
            FSharpAsync<Unit> machS;
            FSharpAsync<Unit> triggerAsync;
            // Raises WipeCleanPackageFailed with the package path and exception through onEvent.
            // The trigger is bound to a continuation that ends in unit, so the returned async
            // completes only after the event trigger does.
            triggerAsync = @this_.onEvent.TriggerAsync(PackageCacheAgentEvent.NewWipeCleanPackageFailed(packagePath, ex), null);
            FSharpFunc<Unit, FSharpAsync<Unit>> defcontr = PackageCacheWorkflows.EventTriggerContinuationHolder.UnitToCompletedAsyncInstance;
            machS = AsyncPrimitives.MakeAsync<Unit>(new PackageCacheWorkflows.BindComputationContinuation(triggerAsync, defcontr));
            return machS;
        }

        /// <summary>
        /// Handles a single package's wipe failure. The exception is appended to the shared errors
        /// list and logged with the package's local path, then swallowed: nothing is rethrown and
        /// no reply is sent.
        /// </summary>
        internal static FSharpAsync<Unit> RecordWipeCleanPackageError(PackageCacheAgent @this, List<Exception> errors, IPackageCacheModuleAgent agent, Exception ex)
        {
            PackageCacheAgent @this_ = @this;
            errors.Add(ex);
            ILoggerExtensions.Error(@this_.Options.Logger, ex, "{agent:l} failed to wipe clean package at {path}.", new object[]{@this_.agentDescriptor, agent.LocalPath.Name});
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Handles the final wipe-clean failure. It records the exception on the activity, adds it
        /// to errors, and logs how many entries remain in packageAgentsByFilePath at that moment as
        /// the count of packages not yet wiped.
        /// </summary>
        internal static FSharpAsync<Unit> RecordFinalWipeCleanFailure(PackageCacheAgent @this, Activity handleActivity, List<Exception> errors, Exception ex)
        {
            PackageCacheAgent @this_ = @this;
            handleActivity.RecordException(ex);
            errors.Add(ex);
            ILoggerExtensions.Error(@this_.Options.Logger, ex, "{agent:l} failed to wipe clean cache; {count} packages still not wiped.", new object[]{@this_.agentDescriptor, @this_.packageAgentsByFilePath.Count});
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Deletes the commit file first and the package directory second, both with
        /// PathRecursionDepth.Bottom. If the first delete throws, the directory is left in place.
        /// </summary>
        internal static void DeleteCommitArtifacts(PackageCacheAgent @this, FilePath path, FileName commitFileName, Unit unitVar0)
        {
            PackageCacheAgent @this_ = @this;
            @this_.Options.FileProvider.Delete(commitFileName, PathRecursionDepth.Bottom);
            @this_.Options.FileProvider.Delete(FileName.NewDirectory(path), PathRecursionDepth.Bottom);
        }

        /// <summary>
        /// Retry step after a failed directory clean. It logs the attempt as one-based (attempt 0
        /// with maxAttempts 3 logs "1/3"), then waits 200 * (attempt + 1) milliseconds, which gives
        /// 200, 400 and 600 ms for attempts 0, 1 and 2, before continuing with RetryCommitClosure.
        /// </summary>
        internal static FSharpAsync<Unit> RetryWipeCleanDirectory(PackageCacheAgent @this, FilePath path, FileName commitFileName, int maxAttempts, int attempt, Exception ex)
        {
            PackageCacheAgent @this_ = @this;
            ILoggerExtensions.Error(@this_.Options.Logger, ex, "{agent:l} could not clean package cache directory (attempt {i}/{n}) at {path}.", new object[]{@this_.agentDescriptor, attempt + 1, maxAttempts, path.Name});
            FSharpAsync<Unit> machS;
            FSharpAsync<Unit> sleepAsync;
            sleepAsync = FSharpAsync.Sleep(200 * (attempt + 1));
            // RetryCommitClosure receives the path, the commit file, maxAttempts and the current
            // attempt. Here maxAttempts comes before attempt, while WipeCleanWithRetries takes
            // attempt first; both are int, so swapping them still compiles.
            FSharpFunc<Unit, FSharpAsync<Unit>> deferr = new PackageCacheWorkflows.RetryCommitClosure(@this, path, commitFileName, maxAttempts, attempt);
            // ContinueWithClosure runs the retry closure only after the sleep has finished.
            machS = AsyncPrimitives.MakeAsync<Unit>(new PackageCacheWorkflows.ContinueWithClosure(sleepAsync, deferr));
            return machS;
        }

        /// <summary>
        /// Builds the wipe as a delayed async. DelayedWipeCleanBody does nothing until the returned
        /// async is started and runs again on each start, so the same value can be run again for
        /// another attempt.
        /// </summary>
        internal static FSharpAsync<Unit> WipeCleanWithRetries(PackageCacheAgent @this, FilePath path, FileName commitFileName, int attempt, int maxAttempts)
        {
            PackageCacheAgent @this_ = @this;
            FilePath path_ = path;
            FileName commitFileName_ = commitFileName;
            int attempt_ = attempt;
            int maxAttempts_ = maxAttempts;
            PackageCacheAgent tryDestroyPackageCache = @this_;
            FSharpAsync<Unit> value;
            // @this is passed twice, once as the agent and once as tryDestroyPackageCache; both
            // arguments hold the same reference.
            value = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PackageCacheWorkflows.DelayedWipeCleanBody(@this, path_, commitFileName_, attempt_, maxAttempts_, tryDestroyPackageCache));
            return value;
        }

        /// <summary>
        /// Logs a failed module agent destroy and rethrows the same exception.
        /// ExceptionDispatchInfo keeps the original stack trace, so the failure still points to
        /// where it was raised.
        /// </summary>
        internal static FSharpAsync<Unit> LogAndRethrowModuleDestroyFailure(PackageCacheAgent @this, Exception ex)
        {
            PackageCacheAgent @this_ = @this;
            ILoggerExtensions.Error(@this_.Options.Logger, ex, "{agent:l} failed destroying module agent.", new object[]{@this_.agentDescriptor});
            ExceptionDispatchInfo.Capture(ex).Throw();
            throw new Exception("Unreachable code detected.");
        }
    }
}
