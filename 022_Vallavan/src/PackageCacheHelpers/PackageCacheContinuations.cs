/*
 * Builds the async workflow that loads a package into a temporary package cache, and a second
 * workflow that subscribes a logger to the cache agent's events. GrantAndAddPackageContinuation
 * makes a file accessor, grants Write and Create on the helper's acl where they are missing, and
 * gets a module agent from GetOrAddAsync. AgentBindContinuation then hands that agent to
 * AwaitCompletionContinuation, which waits for its Completion task. AgentBindStep then runs
 * RevokeAccessContinuation, which removes the extra rights, and AgentSuccessContinuation returns
 * the agent. SubscribeToEventsStep subscribes LogEventHandler only while the helper's logger field
 * is null, and SetLoggerContinuation stores the subscription there.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using System;
using System.Runtime.ExceptionServices;

namespace PackageCacheHelpers
{
  internal static partial class PackageCacheContinuations
  {
    /// <summary>
    /// F# function value that turns an initial module state into a new PackageCacheModuleAgent.
    /// </summary>
    [Serializable]
    internal sealed class AgentFactory : FSharpFunc<InitialPackageCacheModuleState, IPackageCacheModuleAgent>
    {
      internal AgentFactory()
      {
      }

      public override IPackageCacheModuleAgent Invoke(InitialPackageCacheModuleState state)
      {
        return new PackageCacheModuleAgent(state);
      }

      /// <summary>
      /// Holds no state, so one shared instance can serve every caller.
      /// </summary>
      internal static readonly AgentFactory Instance = new AgentFactory();
    }

    /// <summary>
    /// Last step of the add-package chain: completes the async activation with the captured agent,
    /// so the whole workflow yields that agent.
    /// </summary>
    [Serializable]
    internal sealed class AgentSuccessContinuation : FSharpFunc<AsyncActivation<IPackageCacheModuleAgent>, AsyncReturn>
    {
      public IPackageCacheModuleAgent agent;

      internal AgentSuccessContinuation(IPackageCacheModuleAgent agent)
      {
        this.agent = agent;
      }

      public override AsyncReturn Invoke(AsyncActivation<IPackageCacheModuleAgent> ctxt)
      {
        return AsyncActivation<IPackageCacheModuleAgent>.Success(ctxt, agent);
      }
    }

    [Serializable]
    internal sealed partial class RevokeAccessContinuation : FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>>
    {
      public TempPackageCacheHelper @this;
      public FSharpList<AccessControl> additionalAccess;
      public IPackageCacheModuleAgent agent;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RevokeAccessContinuation(TempPackageCacheHelper @this, FSharpList<AccessControl> additionalAccess, IPackageCacheModuleAgent agent)
      {
          this.@this = @this;
          this.additionalAccess = additionalAccess;
          this.agent = agent;
      }

      /// <summary>
      /// Runs only after the agent's completion has been awaited without error; otherwise the
      /// binder is skipped and the TryWith handler in GrantAndAddPackageContinuation revokes
      /// instead.
      /// </summary>
      public override FSharpAsync<IPackageCacheModuleAgent> Invoke(Unit unit)
      {
        // additionalAccess holds only the rights that were missing before the grant, so revoking
        // it leaves rights that existed earlier untouched.
        @this.acl.Revoke(additionalAccess);
        return AsyncPrimitives.MakeAsync<IPackageCacheModuleAgent>(new AgentSuccessContinuation(agent));
      }
    }

    /// <summary>
    /// Sequences the unit-returning completion wait before the revoke continuation, so rights are
    /// removed only after the agent has finished.
    /// </summary>
    [Serializable]
    internal sealed class AgentBindStep : FSharpFunc<AsyncActivation<IPackageCacheModuleAgent>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>> binder;

      internal AgentBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<IPackageCacheModuleAgent> ctxt)
      {
        // Bind starts computation under ctxt and passes its unit result to binder; an exception in
        // computation goes to ctxt's error path instead.
        return AsyncPrimitives.Bind<IPackageCacheModuleAgent, Unit>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class AwaitCompletionContinuation : FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<IPackageCacheModuleAgent>>
    {
      public TempPackageCacheHelper @this;
      public FSharpList<AccessControl> additionalAccess;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AwaitCompletionContinuation(TempPackageCacheHelper @this, FSharpList<AccessControl> additionalAccess)
      {
          this.@this = @this;
          this.additionalAccess = additionalAccess;
      }

      public override FSharpAsync<IPackageCacheModuleAgent> Invoke(IPackageCacheModuleAgent agent)
      {
        // Completion yields a PackageCommit, which is discarded because the workflow returns the
        // agent itself; a faulted task surfaces here as an exception.
        FSharpAsync<Unit> completion = FSharpAsync.Ignore<PackageCommit>(FSharpAsync.AwaitTask<PackageCommit>(agent.Completion));
        FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>> revoke = new RevokeAccessContinuation(@this, additionalAccess, agent);
        return AsyncPrimitives.MakeAsync<IPackageCacheModuleAgent>(new AgentBindStep(completion, revoke));
      }
    }

    /// <summary>
    /// First bind of the chain: feeds the agent produced by GetOrAddAsync into
    /// AwaitCompletionContinuation.
    /// </summary>
    [Serializable]
    internal sealed class AgentBindContinuation : FSharpFunc<AsyncActivation<IPackageCacheModuleAgent>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<IPackageCacheModuleAgent> computation;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<IPackageCacheModuleAgent>> binder;

      internal AgentBindContinuation(FSharpAsync<IPackageCacheModuleAgent> computation, FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<IPackageCacheModuleAgent>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<IPackageCacheModuleAgent> ctxt)
      {
        return AsyncPrimitives.Bind<IPackageCacheModuleAgent, IPackageCacheModuleAgent>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class GrantAndAddPackageContinuation : FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>>
    {
      public TempPackageCacheHelper @this;
      public FilePath physicalPath;

      public override FSharpAsync<IPackageCacheModuleAgent> Invoke(Unit unit)
      {
        // The accessor's token gets Read only, built from the file's Name; it is separate from the
        // helper's own acl, which is widened below.
        string s = physicalPath.Name;
        IAccessControlToken token = AccessControlToken.GrantAccessTo(s, new AccessControl[] { AccessControl.Read });
        IFileAccessor fileAccessor = new PhysicalFileAccessor(physicalPath, token);
        // Write and Create (package folders) are requested only where the token does not already
        // allow them, so the later revoke leaves rights that existed before in place.
        FSharpList<AccessControl> additionalAccess =
          ListModule.Filter(FSharpFunc<AccessControl, bool>.FromConverter(c => !@this.acl.Token.Allows(c)),
            ListModule.OfArray(new[] { AccessControl.Write, AccessControl.Create }));
        // The grant happens when Invoke runs, before the returned async is started, so the rights
        // stay granted until that async runs and reaches a revoke.
        @this.acl.Grant(additionalAccess);
        FSharpAsync<IPackageCacheModuleAgent> getAgent = @this.agent.GetOrAddAsync(fileAccessor, null, null);
        FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<IPackageCacheModuleAgent>> awaitCompletion = new AwaitCompletionContinuation(@this, additionalAccess);
        // Chain: get or add the agent, await its completion, revoke the extra rights, return the
        // agent.
        FSharpAsync<IPackageCacheModuleAgent> load = AsyncPrimitives.MakeAsync<IPackageCacheModuleAgent>(new AgentBindContinuation(getAgent, awaitCompletion));
        // On failure the extra rights are removed before the error is passed on.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.TryWith<IPackageCacheModuleAgent>(load, FSharpFunc<Exception, FSharpAsync<IPackageCacheModuleAgent>>.FromConverter(e =>
        {
          @this.acl.Revoke(additionalAccess);
          // Rethrowing through ExceptionDispatchInfo keeps the original stack trace; the following
          // return is never reached but the lambda needs it to compile.
          ExceptionDispatchInfo.Capture(e).Throw();
          return null;
        }));
      }
    }

    [Serializable]
    internal sealed partial class AddPackageContinuation : FSharpFunc<FilePath, FSharpAsync<IPackageCacheModuleAgent>>
    {
      public TempPackageCacheHelper @this;

      /// <summary>
      /// Lets the helper's AddPackage be passed wherever an F# function from path to async agent is
      /// expected.
      /// </summary>
      public override FSharpAsync<IPackageCacheModuleAgent> Invoke(FilePath path)
      {
        return @this.AddPackage(path);
      }
    }

    [Serializable]
    internal sealed partial class LogEventHandler : FSharpFunc<PackageCacheAgentEvent, Unit>
    {
      public TempPackageCacheHelper @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LogEventHandler(TempPackageCacheHelper @this)
      {
          this.@this = @this;
      }

      public override Unit Invoke(PackageCacheAgentEvent ev)
      {
        // Every agent event is logged at Verbose level with the event as the structured value;
        // returning null is how F# unit is represented.
        @this.options.Logger.Verbose<PackageCacheAgentEvent>("TempPackageCacheHelper.OnEvent: {event}", ev);
        return null;
      }
    }

    [Serializable]
    internal sealed partial class SetLoggerContinuation : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      public TempPackageCacheHelper @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SetLoggerContinuation(TempPackageCacheHelper @this)
      {
          this.@this = @this;
      }

      /// <summary>
      /// Storing the subscription makes later runs of SubscribeToEventsStep see a non-null logger
      /// and skip subscribing; Zero is a completed unit async.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(IDisposable sub)
      {
        @this.logger = sub;
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Binds the subscribe async to SetLoggerContinuation, so the subscription is stored only after
    /// Subscribe has produced it.
    /// </summary>
    [Serializable]
    internal sealed class SubscribeBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<IDisposable> computation;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;

      internal SubscribeBindStep(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, IDisposable>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class SubscribeToEventsStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public TempPackageCacheHelper @this;

      public override FSharpAsync<Unit> Invoke(Unit unit)
      {
        // A null logger means no subscription is stored yet; once one is stored, this step just
        // returns a completed async.
        if (@this.logger is null)
        {
          FSharpAsync<IDisposable> subscribe = @this.agent.OnEvent.Subscribe(new LogEventHandler(@this));
          FSharpFunc<IDisposable, FSharpAsync<Unit>> setLogger = new SetLoggerContinuation(@this);
          return AsyncPrimitives.MakeAsync<Unit>(new SubscribeBindStep(subscribe, setLogger));
        }
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }
  }
}
