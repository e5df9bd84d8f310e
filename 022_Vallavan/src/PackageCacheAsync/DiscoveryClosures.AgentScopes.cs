/*
 * Builds and tears down the runtime of a workspace discovery mailbox agent as a chain of function
 * objects. Most links capture the same agent, cancellation source, path comparer, inbox, discovery
 * dictionary and two dataflow blocks, then hand them on. Startup runs CreateProcessingBlocks,
 * ActivityScope, TagSourceActivity, SubscribeExceptionsScope, CancelableScope and UsingAgentScope,
 * which starts MessageLoopRunner. The activity, the error subscription and the cancel registration
 * are each held in a use scope, so they are released in reverse order when the loop ends. Shutdown
 * goes through DisposeOnce, which stops and then disposes the agent inside a telemetry activity;
 * the small types only bind one async step to the next or return a completed unit.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Reactive;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Workspace;



namespace PackageCacheAsync
{
  static partial class DiscoveryClosures
  {
    /// <summary>
    /// Last link of the startup chain. It receives the registration made by Async.OnCancel and runs
    /// MessageLoopRunner inside a use scope over it, so CancellationLogger stays attached for as
    /// long as the loop runs and is detached once the loop returns, throws or is cancelled.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UsingAgentScope : global::Microsoft.FSharp.Core.FSharpFunc<global::System.IDisposable, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// The agent that owns this run. Its options, descriptor and loop are read further down the
      /// chain, and it is passed unchanged to every later link.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      /// <summary>
      /// The cancellation source whose token was put into both block option sets in
      /// CreateProcessingBlocks. Cancelling it therefore also stops both processing blocks.
      /// </summary>
      public global::System.Threading.CancellationTokenSource cts;
      /// <summary>
      /// A Lazy&lt;Unit&gt; shared by every link. A Lazy caches its first result, so later reads of
      /// Value by any handler reuse that result instead of computing it again.
      /// </summary>
      public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts;
      /// <summary>
      /// The equality used for FilePath keys. The same comparer was given to the discoveryMap
      /// constructor, so two paths that it calls equal share one entry.
      /// </summary>
      public global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer;
      /// <summary>
      /// The agent's mailbox, which carries its messages and its error event. The error event is
      /// subscribed in SubscribeExceptionsScope.
      /// </summary>
      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox;
      /// <summary>
      /// Discovery results keyed by path. The dictionary is built once per run in
      /// CreateProcessingBlocks and shared by reference with both block handlers and the loop.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap;
      /// <summary>
      /// Block fed with a path and its whole list of package path resolutions. Each item is handled
      /// by DiscoveryResultHandler.
      /// </summary>
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock;
      /// <summary>
      /// Block fed with a path and a single resolution. Each item is handled by
      /// PackageDiscoveryHandler.
      /// </summary>
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock;
      /// <summary>
      /// Only stores the captured values; no work starts until Invoke is called and the resulting
      /// async is run.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal UsingAgentScope(global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this, global::System.Threading.CancellationTokenSource cts, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts, global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox, global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock)
      {
          this.@this = @this;
          this.cts = cts;
          this.cancelCts = cancelCts;
          this.keyComparer = keyComparer;
          this.inbox = inbox;
          this.discoveryMap = discoveryMap;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
      }
      
      /// <summary>
      /// cancelRegistration is the IDisposable produced by Async.OnCancel in CancelableScope.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.IDisposable cancelRegistration)
      {
        // Using disposes the registration after the loop finishes in any way. A cancellation that
        // arrives after that no longer reaches CancellationLogger, and one that arrives during the
        // loop still does.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.IDisposable, global::Microsoft.FSharp.Core.Unit>(
          cancelRegistration,
          new global::PackageCacheAsync.DiscoveryClosures.MessageLoopRunner(
            @this, cts, cancelCts, keyComparer, inbox, discoveryMap, processModuleBlock,
            processPackageBlock
          )
        );
      }
    }
    
    /// <summary>
    /// Binds an async that yields an IDisposable to a continuation that takes that value.
    /// CancelableScope uses it to feed the OnCancel registration into UsingAgentScope.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindDisposable : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// The step that produces the disposable.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<System.IDisposable> computation;
      /// <summary>
      /// The continuation that receives the disposable and returns the rest of the work. Here that
      /// continuation is UsingAgentScope.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<System.IDisposable, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindDisposable(
        global::Microsoft.FSharp.Control.FSharpAsync<System.IDisposable> computation,
        Microsoft.FSharp.Core.FSharpFunc<System.IDisposable, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder
      )
      {
        this.computation = computation;
        this.binder = binder;
      }
      
      /// <summary>
      /// Runs computation under the caller's activation context, then passes its result to binder.
      /// If computation fails or is cancelled, that outcome goes to ctxt and binder is not called.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) => global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, System.IDisposable>(ctxt, this.computation, this.binder);
    }
    
    /// <summary>
    /// Keeps a cancellation logger attached for the whole message loop. It builds an OnCancel
    /// registration and binds it to UsingAgentScope, which owns and disposes it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CancelableScope : global::Microsoft.FSharp.Core.FSharpFunc<System.IDisposable, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Same captured set as UsingAgentScope, forwarded unchanged.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      public global::System.Threading.CancellationTokenSource cts;
      public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts;
      public global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer;
      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox;
      public global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap;
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock;
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CancelableScope(global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this, global::System.Threading.CancellationTokenSource cts, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts, global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox, global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock)
      {
          this.@this = @this;
          this.cts = cts;
          this.cancelCts = cancelCts;
          this.keyComparer = keyComparer;
          this.inbox = inbox;
          this.discoveryMap = discoveryMap;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
      }
      
      /// <summary>
      /// exceptionSubscription is the mailbox error subscription that SubscribeExceptionsScope
      /// holds open. It is not read here; its scope simply encloses all of this work.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.IDisposable exceptionSubscription)
      {
        // OnCancel returns an async whose result is a registration. CancellationLogger runs if the
        // enclosing async is cancelled while that registration is still live.
        global::Microsoft.FSharp.Control.FSharpAsync<System.IDisposable> computation1 =
          global::Microsoft.FSharp.Control.FSharpAsync.OnCancel(
            new global::PackageCacheAsync.DiscoveryClosures.CancellationLogger(@this)
          );
        
        // Every captured value is forwarded, so the loop sees the same blocks, dictionary and
        // cancellation source that the handlers use.
        Microsoft.FSharp.Core.FSharpFunc<System.IDisposable, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
          binder = new DiscoveryClosures.UsingAgentScope(@this, cts, cancelCts, keyComparer, inbox, discoveryMap,
            processModuleBlock, processPackageBlock);
        
        // MakeAsync wraps the bind, so neither OnCancel nor the loop runs until the returned async
        // is started.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new DiscoveryClosures.BindDisposable(computation1, binder));
      }
    }
    
    /// <summary>
    /// Subscribes to an error event bound to the inbox before the cancel registration and the loop
    /// start. Exceptions raised during the whole run therefore reach MailboxErrorReporter together
    /// with the run's activity.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SubscribeExceptionsScope : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Same captured set as UsingAgentScope, plus the activity for this run.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      public global::System.Threading.CancellationTokenSource cts;
      public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts;
      public global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer;
      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox;
      public global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap;
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock;
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock;
      /// <summary>
      /// The activity bound in ActivityScope. The error reporter receives it so that reported
      /// errors are tied to this run.
      /// </summary>
      public global::System.Diagnostics.Activity mailboxProcessorActivity;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SubscribeExceptionsScope(global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this, global::System.Threading.CancellationTokenSource cts, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts, global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox, global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock, global::System.Diagnostics.Activity mailboxProcessorActivity)
      {
          this.@this = @this;
          this.cts = cts;
          this.cancelCts = cancelCts;
          this.keyComparer = keyComparer;
          this.inbox = inbox;
          this.discoveryMap = discoveryMap;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
          this.mailboxProcessorActivity = mailboxProcessorActivity;
      }
      
      /// <summary>
      /// The unit argument is ignored. Because this function sits behind Delay, the subscription is
      /// created only when the delayed async actually runs.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        // CreateEvent builds an event from add and remove functions bound to inbox. Subscribing
        // the reporter yields an IDisposable that Using disposes after CancelableScope's work
        // ends, which removes the handler again.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.IDisposable, global::Microsoft.FSharp.Core.Unit>(global::Microsoft.FSharp.Control.CommonExtensions.SubscribeToObservable<global::System.Exception>(global::Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<global::Microsoft.FSharp.Control.FSharpHandler<global::System.Exception>, global::System.Exception>(new global::PackageCacheAsync.DiscoveryClosures.AddErrorHandler(inbox), new global::PackageCacheAsync.DiscoveryClosures.RemoveErrorHandler(inbox), global::PackageCacheAsync.DiscoveryClosures.HandlerFactory.Instance), new global::PackageCacheAsync.DiscoveryClosures.MailboxErrorReporter(@this, mailboxProcessorActivity)), new global::PackageCacheAsync.DiscoveryClosures.CancelableScope(@this, cts, cancelCts, keyComparer, inbox, discoveryMap, processModuleBlock, processPackageBlock));
      }
    }
    
    /// <summary>
    /// Ignores its unit input and returns the async it was built with. It serves as the second half
    /// of a sequence.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReturnComputation2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReturnComputation2(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2)
      {
        this.computation2 = computation2;
      }
      
      /// <summary>
      /// The same stored instance is returned on every call; nothing new is built.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitValue) => this.computation2;
    }
    
    /// <summary>
    /// Runs computation1 and, once it completes with unit, runs the async that part2 returns.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SequenceUnit : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SequenceUnit(
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1,
        Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2
      )
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      
      /// <summary>
      /// If computation1 fails or is cancelled, part2 is never invoked and the outcome goes
      /// straight to ctxt.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) => global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
    }
    
    /// <summary>
    /// Tags the run's activity with the workspace source and then continues into
    /// SubscribeExceptionsScope.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TagSourceActivity : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Same captured set as UsingAgentScope, forwarded unchanged.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      public global::System.Threading.CancellationTokenSource cts;
      public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts;
      public global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer;
      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox;
      public global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap;
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock;
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TagSourceActivity(global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this, global::System.Threading.CancellationTokenSource cts, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts, global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox, global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock)
      {
          this.@this = @this;
          this.cts = cts;
          this.cancelCts = cancelCts;
          this.keyComparer = keyComparer;
          this.inbox = inbox;
          this.discoveryMap = discoveryMap;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
      }
      
      /// <summary>
      /// mailboxProcessorActivity is the value bound by Using in ActivityScope. It is passed on so
      /// that the error reporter can use the same activity.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Diagnostics.Activity mailboxProcessorActivity)
      {
        global::Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
        
        // SourceRef is an F# option, and None is represented as null, which the following test
        // relies on.
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.WorkspaceSourceRef> sourceRefOption =
          @this.options.SourceRef;
        
        // The source.type and source.name tags are added only when SourceRef is present. Both
        // branches then continue in the same way.
        if (sourceRefOption != null)
        {
          global::Vallavan.Workspace.WorkspaceSourceRef sourceRef = sourceRefOption.Value;
          global::Vallavan.Basis.OpenTelemetryExtensions.SetTagSafe(mailboxProcessorActivity,
            "source.type", sourceRef.Type);
          global::Vallavan.Basis.OpenTelemetryExtensions.SetTagSafe(mailboxProcessorActivity,
            "source.name", sourceRef.Name);
          // Both branches yield the same empty step; they differ only in the tagging side effect
          // above.
          computation1 = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else { computation1 = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero(); }
        
        // Delay means SubscribeExceptionsScope is built only after the tagging step has run. The
        // error subscription therefore opens only once this async executes.
        global::Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2 =
          global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(
            new DiscoveryClosures.SubscribeExceptionsScope(@this, cts, cancelCts, keyComparer, inbox, discoveryMap,
            processModuleBlock, processPackageBlock, mailboxProcessorActivity)
          );
        
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
          part2 = new DiscoveryClosures.ReturnComputation2(computation2);
        
        // Sequences the empty step before computation2. The returned async completes only when the
        // whole nested chain below it completes.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new DiscoveryClosures.SequenceUnit(computation1, part2));
      }
    }
    
    /// <summary>
    /// Opens the activity scope that encloses the rest of the run and passes the activity to
    /// TagSourceActivity.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActivityScope : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Same captured set as UsingAgentScope, forwarded unchanged.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      public global::System.Threading.CancellationTokenSource cts;
      public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts;
      public global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer;
      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox;
      public global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap;
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock;
      public global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ActivityScope(global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this, global::System.Threading.CancellationTokenSource cts, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts, global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox, global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock, global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock)
      {
          this.@this = @this;
          this.cts = cts;
          this.cancelCts = cancelCts;
          this.keyComparer = keyComparer;
          this.inbox = inbox;
          this.discoveryMap = discoveryMap;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
      }
      
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        // The value declared here is the one that Using binds and that is forwarded as
        // mailboxProcessorActivity to every later link.
        System.Diagnostics.Activity mailboxProcessorActivity = null;
        
        // Using disposes the bound value after TagSourceActivity's async finishes, whether it
        // returns, throws or is cancelled. That makes it the last of the three scopes to close.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, global::Microsoft.FSharp.Core.Unit>(mailboxProcessorActivity, new global::PackageCacheAsync.DiscoveryClosures.TagSourceActivity(@this, cts, cancelCts, keyComparer, inbox, discoveryMap, processModuleBlock, processPackageBlock));
      }
    }
    
    /// <summary>
    /// Entry to the startup chain. Given the mailbox, it creates the shared dictionary and both
    /// processing blocks, then returns a delayed async that covers the rest of the run.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CreateProcessingBlocks : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage>, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// These fields are public and there is no constructor here, so they must be set before
      /// Invoke. A null cts would throw when cts.Token is read.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      public global::System.Threading.CancellationTokenSource cts;
      public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> cancelCts;
      /// <summary>
      /// Passed to the Dictionary constructor, so it decides which FilePath values share an entry.
      /// </summary>
      public global::System.Collections.Generic.IEqualityComparer<Vallavan.FileSystem.FilePath> keyComparer;
      
      /// <summary>
      /// Called with the mailbox. A fresh dictionary and fresh blocks are built on each call, so
      /// separate runs share none of them.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> inbox)
      {
        // Built per call and shared by reference with both handlers and with the loop, so all of
        // them see the same entries.
        global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery> discoveryMap =
          new global::System.Collections.Generic.Dictionary<Vallavan.FileSystem.FilePath, Vallavan.Workspace.WorkspaceDiscovery>(keyComparer);
        
        // Options for the module block. The name is the agent descriptor with a suffix; for
        // example, a descriptor of A gives A.ProcessModule.
        global::System.Threading.Tasks.Dataflow.ExecutionDataflowBlockOptions moduleBlockOptions =
          new global::System.Threading.Tasks.Dataflow.ExecutionDataflowBlockOptions
          {
            // At most two module items run at once, and further posts wait in the block's queue.
            // Cancelling cts stops the block, and items still queued are not processed.
            MaxDegreeOfParallelism = 2,
            TaskScheduler = global::Vallavan.Basis.PrismTaskScheduler.Instance,
            NameFormat = @this.agentDescriptor + ".ProcessModule",
            CancellationToken = cts.Token
          };
        
        // Each posted tuple goes to DiscoveryResultHandler.Invoke on the task scheduler set above.
        // The handler captures the inbox and the dictionary but neither block.
        global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>> processModuleBlock =
          new global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>>(
            new global::System.Action<global::System.Tuple<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackagePathSettingResolution>>>(
              new DiscoveryClosures.DiscoveryResultHandler(@this, cts, cancelCts, inbox, discoveryMap).Invoke),
            moduleBlockOptions);
        
        // Same settings as the module block except the name; a descriptor of A gives
        // A.ProcessPackage.
        global::System.Threading.Tasks.Dataflow.ExecutionDataflowBlockOptions packageBlockOptions =
          new global::System.Threading.Tasks.Dataflow.ExecutionDataflowBlockOptions
          {
            // Also limited to two items at a time and bound to the same cancellation token, so one
            // cancel stops both blocks.
            MaxDegreeOfParallelism = 2,
            TaskScheduler = global::Vallavan.Basis.PrismTaskScheduler.Instance,
            NameFormat = @this.agentDescriptor + ".ProcessPackage",
            CancellationToken = cts.Token
          };
        
        // Each path with its single resolution goes to PackageDiscoveryHandler.Invoke, which
        // receives the same inbox and dictionary as the module handler.
        global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>> processPackageBlock =
          new global::System.Threading.Tasks.Dataflow.ActionBlock<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>>(
            new global::System.Action<global::System.Tuple<Vallavan.FileSystem.FilePath, Vallavan.Workspace.PackagePathSettingResolution>>(
              new DiscoveryClosures.PackageDiscoveryHandler(@this, cts, cancelCts, inbox, discoveryMap).Invoke),
            packageBlockOptions);
        
        // Delay defers ActivityScope until the returned async runs. No activity, subscription or
        // cancel registration exists before the agent body starts; only the blocks and the
        // dictionary are created up front.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new DiscoveryClosures.ActivityScope(@this, cts, cancelCts, keyComparer, inbox, discoveryMap, processModuleBlock, processPackageBlock));
      }
    }
    
    /// <summary>
    /// Async body that completes its continuation at once with unit and does no other work.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CompletedUnit2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CompletedUnit2()
      {
      }
      
      /// <summary>
      /// F# represents unit as null, so Success(ctxt, null) reports a unit result.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) => global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
      
      /// <summary>
      /// Holds no state, so one shared instance serves every caller.
      /// </summary>
      internal static readonly DiscoveryClosures.CompletedUnit2 Instance = new DiscoveryClosures.CompletedUnit2();
    }
    
    /// <summary>
    /// Continuation that ignores its unit input and returns an async that is already finished.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CompletedAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CompletedAsync()
      {
      }
      
      /// <summary>
      /// Wraps CompletedUnit2 in MakeAsync. Each call builds a new async around the same shared
      /// body.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitValue) => global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(DiscoveryClosures.CompletedUnit2.Instance);
      
      /// <summary>
      /// Shared instance; DisposeAgent uses it as the step that follows StopAsync.
      /// </summary>
      internal static readonly DiscoveryClosures.CompletedAsync Default = new DiscoveryClosures.CompletedAsync();
    }
    
    /// <summary>
    /// Runs computation and then the async that binder returns for its unit result. DisposeAgent
    /// uses it to follow StopAsync with a completed step.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StopAgentAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal StopAgentAsync(
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation,
        Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder
      )
      {
        this.computation = computation;
        this.binder = binder;
      }
      
      /// <summary>
      /// If StopAsync fails or is cancelled, binder is skipped and the outcome passes to ctxt,
      /// where the enclosing Using scopes still dispose.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) => global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
    }
    
    /// <summary>
    /// Stops the agent through its IProcessAgent interface while the mailbox is held in an
    /// enclosing Using scope.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DisposeAgent : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage>, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DisposeAgent(global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this)
      {
          this.@this = @this;
      }
      
      /// <summary>
      /// agent is the mailbox bound by DisposeAgentActivity. It is not read here, and it stays
      /// undisposed until this async finishes.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> agent)
      {
        // StopAsync is reached by casting to IProcessAgent<Unit> and calling it through that
        // interface.
        global::Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1 =
          ((global::Vallavan.Workspace.IProcessAgent<Microsoft.FSharp.Core.Unit>)@this).StopAsync();
        
        Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder = DiscoveryClosures.CompletedAsync.Default;
        // Nothing runs until the returned async is started. StopAsync completes first,
        // CompletedAsync then yields unit, and after that the Using in DisposeAgentActivity
        // disposes the mailbox.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new DiscoveryClosures.StopAgentAsync(computation1, binder));
      }
    }
    
    /// <summary>
    /// Holds the agent's mailbox in a Using scope and runs DisposeAgent inside it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DisposeAgentActivity : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DisposeAgentActivity(global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this)
      {
          this.@this = @this;
      }
      
      /// <summary>
      /// activity is the dispose activity from DisposeOnce and is not read here. The resulting
      /// order is: stop the agent, dispose the mailbox, then end the activity.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Diagnostics.Activity activity) => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage>, global::Microsoft.FSharp.Core.Unit>(@this.agent, new DiscoveryClosures.DisposeAgent(@this));
    }
    
    /// <summary>
    /// Dispose entry point that runs the stop-and-dispose sequence for an agent at most once.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DisposeOnce : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Must be set before Invoke, since there is no constructor that takes it.
      /// </summary>
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        // Teardown runs only when disposed.TrySet() returns true; otherwise the call completes at
        // once and does nothing.
        if (@this.disposed.TrySet())
        {
          // StartActivity can return null when no listener samples the source. The same value is
          // still what Using binds here.
          System.Diagnostics.Activity activity =
            global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.Dispose", System.Diagnostics.ActivityKind.Internal);
          
          // The activity covers both stopping and disposing the agent. It is disposed, which ends
          // it, only after both steps have finished.
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit>(activity, new global::PackageCacheAsync.DiscoveryClosures.DisposeAgentActivity(@this));
        }
        
        // Repeated calls return an empty async, so disposing more than once is harmless.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }
    
    [global::System.Serializable]
    internal sealed partial class ReplyMessageFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>>, Vallavan.Workspace.WorkspaceDiscoveryAgentMessage>
    {
      /// <summary>
      /// Function object that turns a reply channel for a Result of unit or exception into an agent
      /// message. Its constructor takes nothing, so it keeps no captured state.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReplyMessageFactory()
      {
      }
    }
  }
}
