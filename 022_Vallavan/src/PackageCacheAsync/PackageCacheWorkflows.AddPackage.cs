/*
 * Adds packages to a package cache agent's index and wipes them out again, as chains of async
 * steps built from small function objects. Adding first looks up packageAgentsByFilePath by the
 * directory's last name and answers with any agent already there. Otherwise it prepares a temp
 * folder and a path-restricted file provider, reads the manifest when no module definition was
 * supplied, and then creates the module. AddPackageActivityHandler wraps the add in a try-with
 * whose handler passes every exception to ReportGetOrAddFailure. Wiping stops the indexed agent,
 * drops it from the index, removes its directory, logs, raises WipedCleanPackage and then replies
 * Ok.
 */
namespace PackageCacheAsync;

using System;
using System.Diagnostics;
using System.IO;
using Vallavan.Workspace;
using Vallavan.FileSystem;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

internal static partial class PackageCacheWorkflows
{
	internal sealed partial class AddPackageWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			// The index key is only the last path segment, so two package directories with the
			// same final name resolve to the same agent; a repeat add replies with that agent and
			// touches no files.
			if (@this.packageAgentsByFilePath.ContainsKey(pathToPackageDirectory.LastNameAsPath))
			{
				replyChannel.Reply(FSharpResult<IPackageCacheModuleAgent, Exception>.NewOk(@this.packageAgentsByFilePath[pathToPackageDirectory.LastNameAsPath]));
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}

			// Everything from here runs only for a package not yet in the index.
			@this.Options.Logger.Debug<string>("Path to package directory to add: {path}.", pathToPackageDirectory.Name);
			// The temp folder lives inside the package directory, so it is created before the
			// restricted provider that covers that directory.
			FilePath tempDirectory = pathToPackageDirectory.Combine(new string[] { "temp" });
			Vallavan.FileSystem.IFileProviderExtensions.EnsureDirectory(@this.Options.FileProvider, tempDirectory, ".");
			IFileProvider packageFileProvider = new PathRestrictedFileProvider(@this.Options.FileProvider, pathToPackageDirectory);
			// A shared ref cell lets the manifest step store a definition that CreatePackageModule
			// later reads, since both objects hold this same cell.
			FSharpRef<FSharpOption<ModuleDefinition>> moduleDefinition = new FSharpRef<FSharpOption<ModuleDefinition>>(moduleDefinitionOpt);

			FSharpAsync<Unit> readManifest;
			if (moduleDefinition.contents == null)
			{
				// OpenRead runs now, while Invoke builds the workflow, not when the async starts;
				// Using disposes the stream after the handler's async ends, whether it succeeds or
				// fails.
				readManifest = ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Unit>(packageAccessor.OpenRead(), new ManifestStreamHandler(moduleDefinition));
			}
			else
			{
				// A supplied definition skips the manifest read, and no stream is opened.
				readManifest = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}

			// Delay defers CreatePackageModule's body until the sequence reaches it, so it sees
			// the ref after any manifest read has filled it.
			FSharpAsync<Unit> createModule = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CreatePackageModule(@this, self, replyChannel, packageAccessor, signature, pathToPackageDirectory, packageFileProvider, moduleDefinition));
			FSharpFunc<Unit, FSharpAsync<Unit>> continuation = new ConstantComputation(createModule);
			// Runs readManifest first, then the computation returned by the continuation, which is
			// createModule.
			return AsyncPrimitives.MakeAsync<Unit>(new SequenceComputation(readManifest, continuation));
		}
	}

	/// <summary>
	/// Ignores its unit argument and returns the same stored computation on every call, which fits
	/// the second half of a bind.
	/// </summary>
	internal sealed class ComputationThunk : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public FSharpAsync<Unit> computation2;

		internal ComputationThunk(FSharpAsync<Unit> computation2)
		{
			this.computation2 = computation2;
		}

		public override FSharpAsync<Unit> Invoke(Unit unitVar0)
		{
			return computation2;
		}
	}

	/// <summary>
	/// Runs computation1 in the given activation and, on success, runs the async that part2
	/// returns; failure and cancellation follow AsyncPrimitives.Bind.
	/// </summary>
	internal sealed class BindComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		public FSharpAsync<Unit> computation1;
		public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

		internal BindComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
		{
			this.computation1 = computation1;
			this.part2 = part2;
		}

		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
		}
	}

	internal sealed partial class HandleAddPackageFailure : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
	{
		public PackageCacheAgent @this;
		public FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel;
		public IFileAccessor packageAccessor;
		public Activity handleActivity;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal HandleAddPackageFailure(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel, IFileAccessor packageAccessor, Activity handleActivity)
		{
		    this.@this = @this;
		    this.replyChannel = replyChannel;
		    this.packageAccessor = packageAccessor;
		    this.handleActivity = handleActivity;
		}

		/// <summary>
		/// Always returns Some, so the enclosing try-with handles every exception rather than
		/// rethrowing it.
		/// </summary>
		public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
		{
			// The failure, the activity and the reply channel all go to ReportGetOrAddFailure,
			// which decides how the caller is answered.
			return FSharpOption<FSharpAsync<Unit>>.Some(ReportGetOrAddFailure(@this, replyChannel, packageAccessor, handleActivity, x));
		}
	}

	internal sealed partial class AddPackageWithErrorHandling : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		public PackageCacheAgent @this;
		public FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel;
		public IFileAccessor packageAccessor;
		public Activity handleActivity;
		public FSharpAsync<Unit> computation;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal AddPackageWithErrorHandling(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel, IFileAccessor packageAccessor, Activity handleActivity, FSharpAsync<Unit> computation)
		{
		    this.@this = @this;
		    this.replyChannel = replyChannel;
		    this.packageAccessor = packageAccessor;
		    this.handleActivity = handleActivity;
		    this.computation = computation;
		}

		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			// Only exceptions raised while computation runs reach the handler; it is built fresh
			// for each activation.
			return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new HandleAddPackageFailure(@this, replyChannel, packageAccessor, handleActivity));
		}
	}

	internal sealed partial class AddPackageActivityHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
	{
		public PackageCacheAgent @this;
		public FSharpRef<PackageCacheAgent> self;
		public FSharpOption<PackageSignature> signatureOpt;
		public FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel;
		public IFileAccessor packageAccessor;
		public FSharpOption<ModuleDefinition> moduleDefinitionOpt;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal AddPackageActivityHandler(PackageCacheAgent @this, FSharpRef<PackageCacheAgent> self, FSharpOption<PackageSignature> signatureOpt, FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel, IFileAccessor packageAccessor, FSharpOption<ModuleDefinition> moduleDefinitionOpt)
		{
		    this.@this = @this;
		    this.self = self;
		    this.signatureOpt = signatureOpt;
		    this.replyChannel = replyChannel;
		    this.packageAccessor = packageAccessor;
		    this.moduleDefinitionOpt = moduleDefinitionOpt;
		}

		/// <summary>
		/// Wrapping ResolvePackagePathStep in Delay means exceptions thrown while its body builds
		/// the workflow also happen inside the try-with and are reported.
		/// </summary>
		public override FSharpAsync<Unit> Invoke(Activity handleActivity)
		{
			FSharpAsync<Unit> addPackage = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ResolvePackagePathStep(@this, self, signatureOpt, replyChannel, packageAccessor, moduleDefinitionOpt));
			return AsyncPrimitives.MakeAsync<Unit>(new AddPackageWithErrorHandling(@this, replyChannel, packageAccessor, handleActivity, addPackage));
		}
	}

	/// <summary>
	/// Completes the activation with unit, whose runtime value is null; the single instance is
	/// shared because it holds no state.
	/// </summary>
	internal sealed class SuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		internal static readonly SuccessContinuation Instance = new SuccessContinuation();

		internal SuccessContinuation()
		{
		}

		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncActivation<Unit>.Success(ctxt, null);
		}
	}

	/// <summary>
	/// Returns a fresh async that completes at once with unit, used to end a bind chain.
	/// </summary>
	internal sealed class CompletedUnitFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		internal static readonly CompletedUnitFactory Instance = new CompletedUnitFactory();

		internal CompletedUnitFactory()
		{
		}

		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			return AsyncPrimitives.MakeAsync<Unit>(SuccessContinuation.Instance);
		}
	}

	/// <summary>
	/// Runs computation and then the async that binder produces.
	/// </summary>
	internal sealed class BindUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		public FSharpAsync<Unit> computation;
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

		internal BindUnit(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}

		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}

	internal sealed partial class WipeCleanPackageStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public PackageCacheAgent @this;
		public FilePath packagePath;
		public FilePath key;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal WipeCleanPackageStep(PackageCacheAgent @this, FilePath packagePath, FilePath key)
		{
		    this.@this = @this;
		    this.packagePath = packagePath;
		    this.key = key;
		}

		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			// The log shows the index key's name, while the event below carries the full
			// packagePath.
			@this.Options.Logger.Information<string, string>("{agent:l} wiped clean package {path}.", @this.agentDescriptor, key.Name);
			// TriggerAsync is bound before completing, so the step finishes only after event
			// subscribers have run.
			FSharpAsync<Unit> notifyWiped = @this.onEvent.TriggerAsync(PackageCacheAgentEvent.NewWipedCleanPackage(packagePath), null);
			return AsyncPrimitives.MakeAsync<Unit>(new BindUnit(notifyWiped, CompletedUnitFactory.Instance));
		}
	}

	/// <summary>
	/// Runs the directory removal and then the wipe-clean notification.
	/// </summary>
	internal sealed class BindWipeStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		public FSharpAsync<Unit> computation;
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

		internal BindWipeStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}

		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}

	internal sealed partial class RemoveAgentStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public PackageCacheAgent @this;
		public FilePath packagePath;
		public FilePath key;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal RemoveAgentStep(PackageCacheAgent @this, FilePath packagePath, FilePath key)
		{
		    this.@this = @this;
		    this.packagePath = packagePath;
		    this.key = key;
		}

		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			// Remove returns a new map that replaces the field, and this happens before the
			// directory is deleted, so lookups on key miss even if the directory removal later
			// fails.
			@this.packageAgentsByFilePath = @this.packageAgentsByFilePath.Remove(key);
			FSharpAsync<Unit> removeDirectory = @this.removeAgentDirectory(key);
			// Order is index removal, directory removal, then log and event.
			return AsyncPrimitives.MakeAsync<Unit>(new BindWipeStep(removeDirectory, new WipeCleanPackageStep(@this, packagePath, key)));
		}
	}

	/// <summary>
	/// Runs the agent's stop and only then the removal step.
	/// </summary>
	internal sealed class BindStopAgentStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		public FSharpAsync<Unit> computation;
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

		internal BindStopAgentStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
	/// Replies Ok with unit; the caller gets no detail on whether an agent was actually wiped.
	/// </summary>
	internal sealed class ReplyOkStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

		internal ReplyOkStep(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
		{
			this.replyChannel = replyChannel;
		}

		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			// Replying before returning Zero means the reply goes out as soon as this step is
			// reached.
			replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
			return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
		}
	}

	/// <summary>
	/// Ignores its argument and hands back the stored reply computation, so it runs after the wipe.
	/// </summary>
	internal sealed class AfterReplyThunk : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public FSharpAsync<Unit> computation2;

		internal AfterReplyThunk(FSharpAsync<Unit> computation2)
		{
			this.computation2 = computation2;
		}

		public override FSharpAsync<Unit> Invoke(Unit unitVar0)
		{
			return computation2;
		}
	}

	/// <summary>
	/// Sequences the wipe ahead of the reply.
	/// </summary>
	internal sealed class BindRemoveStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		public FSharpAsync<Unit> computation1;
		public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

		internal BindRemoveStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
		{
			this.computation1 = computation1;
			this.part2 = part2;
		}

		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
		}
	}

	internal sealed partial class WipePackagePathWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public PackageCacheAgent @this;
		public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
		public FilePath packagePath;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal WipePackagePathWorkflow(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, FilePath packagePath)
		{
		    this.@this = @this;
		    this.replyChannel = replyChannel;
		    this.packagePath = packagePath;
		}

		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			// Uses the same last-segment key as the add workflow, so only packagePath's final name
			// decides which agent is wiped.
			FilePath key = packagePath.LastNameAsPath;
			FSharpAsync<Unit> wipe;
			if (@this.packageAgentsByFilePath.TryGetValue(key, out IPackageCacheModuleAgent agent))
			{
				// Runs synchronously when Invoke builds the workflow, before the agent's StopAsync
				// has even started.
				@this.removeAgentCommitFile(key);
				// Only an agent that is also an IProcessAgent of PackageCommit can be stopped
				// here.
				FSharpAsync<Unit> stopAgent = ((IProcessAgent<PackageCommit>)agent).StopAsync();
				// The agent is stopped first, so it is no longer running when its entry and
				// directory are removed.
				wipe = AsyncPrimitives.MakeAsync<Unit>(new BindStopAgentStep(stopAgent, new RemoveAgentStep(@this, packagePath, key)));
			}
			else
			{
				// An unknown path only logs a warning; the caller still gets an Ok reply below.
				@this.Options.Logger.Warning<string, string>("{agent:l} could not wipe path for agent not part of cache agent index: {path}.", @this.agentDescriptor, packagePath.Name);
				wipe = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}

			FSharpAsync<Unit> reply = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ReplyOkStep(replyChannel));
			// The reply waits until the whole wipe chain completes; with the Zero branch it goes
			// out at once.
			return AsyncPrimitives.MakeAsync<Unit>(new BindRemoveStep(wipe, new AfterReplyThunk(reply)));
		}
	}
}
