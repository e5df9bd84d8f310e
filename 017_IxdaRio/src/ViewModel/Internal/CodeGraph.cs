/*
 * Implements the steps of several asynchronous workflows and one lazy sequence used by the code
 * graph view models, each step a small function object holding the values it needs. A restart runs
 * from RestartServiceCommand or RestartServiceMachine through RestartServiceStep, which asks the
 * workspace's supervisor to restart the service; OnServiceRestarted then switches to the captured
 * context and SetRestartedService installs a new service view model. Stopping binds the service's
 * StopAsync to AfterStop, which completes with unit. A query's results stream flows through
 * ReadResults, ReadToEnd and FormatResult into an Ok report string. SelectedBindings lazily yields
 * the bound values of the selected query's parameters, and SelectKnownQuery copies a known query's
 * text into the view model. The Bind classes each pair one computation with the continuation that
 * receives its result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using __expr32 = IxdaRio.ViewModel.WorkspaceCodeGraphViewModel;
using __expr33 = System.Threading.SynchronizationContext;
using __expr34 = Microsoft.FSharp.Control.FSharpAsync;
using __expr35 = Microsoft.FSharp.Core.Unit;
using __expr36 = System.Threading.SynchronizationContext;
using __expr37 = System.Progress<Vallavan.Basis.ProgressInfo>;
using __expr38 = Vallavan.Graph.ICodeGraphServiceSupervisor;
using __expr39 = Vallavan.Graph.ICodeGraphService;
using __expr40 = Microsoft.FSharp.Control.AsyncPrimitives;
using __expr41 = Microsoft.FSharp.Core.ExtraTopLevelOperators;
using __expr42 = IxdaRio.ViewModel.WorkspaceCodeGraphViewModel;
using __expr43 = IxdaRio.ViewModel.CodeGraphServiceViewModel;
using __expr44 = IxdaRio.ViewModel.CodeGraphServiceViewModel;
using __expr45 = Vallavan.Graph.Sparql.KnownQuery;
using __expr46 = Microsoft.FSharp.Collections.ListModule;
using __expr48 = Vallavan.Graph.Sparql.TypedVariableBinding;
using __expr49 = System.Collections.IEnumerator;
using __expr50 = Microsoft.FSharp.Core.LanguagePrimitives;
using __expr51 = Microsoft.FSharp.Core.Unit;
using __expr52 = Microsoft.FSharp.Core.PrintfModule;
using __expr53 = Microsoft.FSharp.Core.LanguagePrimitives;
using __expr54 = Microsoft.FSharp.Core.Unit;
using __expr55 = Microsoft.FSharp.Core.Unit;
using __expr56 = Microsoft.FSharp.Core.Unit;
using __expr57 = Microsoft.FSharp.Core.Unit;
using __expr58 = Microsoft.FSharp.Control.AsyncPrimitives;
using __expr59 = Microsoft.FSharp.Core.Unit;
using __expr60 = Microsoft.FSharp.Control.AsyncPrimitives;
using __expr61 = Microsoft.FSharp.Core.Unit;
using __expr62 = Microsoft.FSharp.Core.Unit;
using __expr63 = Microsoft.FSharp.Core.Unit;
using __expr64 = Microsoft.FSharp.Core.Unit;
using __expr65 = Microsoft.FSharp.Core.Unit;
using __expr66 = IxdaRio.ViewModel.CodeGraphServiceViewModel;
using __expr67 = Microsoft.FSharp.Core.ExtraTopLevelOperators;
using __expr68 = Vallavan.Graph.ICodeGraphService;
using __expr69 = Vallavan.Graph.ICodeGraphService;
using __expr70 = Microsoft.FSharp.Control.FSharpAsync;
using __expr71 = Microsoft.FSharp.Collections.ListModule;
using __expr74 = Microsoft.FSharp.Core.ExtraTopLevelOperators;
using __expr75 = Microsoft.FSharp.Control.FSharpAsync;
using __expr76 = Microsoft.FSharp.Core.ResultModule;
using __expr77 = Microsoft.FSharp.Core.ExtraTopLevelOperators;
using __expr78 = Microsoft.FSharp.Control.FSharpAsync;

namespace IxdaRio.ViewModel.Internal
{
  internal static partial class CodeGraph
  {
    internal sealed partial class BindSetRestartedService : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<__expr35>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// The async that switches to the captured context; it yields unit once the switch has
      /// happened.
      /// </summary>
      public global::Microsoft.FSharp.Control.FSharpAsync<__expr35> computation;

      /// <summary>
      /// OnServiceRestarted supplies a SetRestartedService here, so the installation runs only
      /// after the switch.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpFunc<__expr35, global::Microsoft.FSharp.Control.FSharpAsync<__expr35>> binder;

      internal BindSetRestartedService(global::Microsoft.FSharp.Control.FSharpAsync<__expr35> computation, global::Microsoft.FSharp.Core.FSharpFunc<__expr35, global::Microsoft.FSharp.Control.FSharpAsync<__expr35>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Runs computation under the caller's activation and passes its result to binder in the same
      /// activation, so cancellation, exceptions and the final continuation carry through both
      /// steps.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<__expr35> ctxt)
      {
        return __expr40.Bind<Microsoft.FSharp.Core.Unit, __expr35>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Back on the UI context: the restarted service replaces the old one in the view model.
    /// </summary>
    [Serializable]
    internal sealed class SetRestartedService : global::Microsoft.FSharp.Core.FSharpFunc<__expr35, global::Microsoft.FSharp.Control.FSharpAsync<__expr35>>
    {
      /// <summary>
      /// The workspace view model whose Service property is replaced; its workspace is reused for
      /// the new wrapper.
      /// </summary>
      public global::IxdaRio.ViewModel.WorkspaceCodeGraphViewModel @this;

      /// <summary>
      /// The service returned by the supervisor's restart.
      /// </summary>
      public global::Vallavan.Graph.ICodeGraphService newService;

      internal SetRestartedService(global::IxdaRio.ViewModel.WorkspaceCodeGraphViewModel @this, global::Vallavan.Graph.ICodeGraphService newService)
      {
        this.@this = @this;
        this.newService = newService;
      }

      public override global::Microsoft.FSharp.Control.FSharpAsync<__expr35> Invoke(__expr35 unitVar)
      {
        // A fresh CodeGraphServiceViewModel is built around the new service and the same
        // workspace, rather than the existing wrapper being updated in place.
        this.@this.Service = new global::IxdaRio.ViewModel.CodeGraphServiceViewModel(this.@this.workspace, this.newService);
        // Zero is an async that completes with unit immediately, so nothing further runs after the
        // swap.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    [Serializable]
    internal sealed partial class OnServiceRestarted : global::Microsoft.FSharp.Core.FSharpFunc<__expr39, global::Microsoft.FSharp.Control.FSharpAsync<__expr35>>
    {
      /// <summary>
      /// View model to update when the restart finishes.
      /// </summary>
      public global::IxdaRio.ViewModel.WorkspaceCodeGraphViewModel @this;

      /// <summary>
      /// Context captured in RestartServiceStep before the restart began; null if none was current
      /// then.
      /// </summary>
      public global::System.Threading.SynchronizationContext uiCtx;

      internal OnServiceRestarted(global::IxdaRio.ViewModel.WorkspaceCodeGraphViewModel @this, global::System.Threading.SynchronizationContext uiCtx)
      {
        this.@this = @this;
        this.uiCtx = uiCtx;
      }

      public override global::Microsoft.FSharp.Control.FSharpAsync<__expr35> Invoke(global::Vallavan.Graph.ICodeGraphService newService)
      {
        // The view model is updated with the new service only after switching back to the captured
        // context, since bound WPF properties must change on the UI thread. If the captured
        // context was null this switch cannot return to the UI.
        global::Microsoft.FSharp.Control.FSharpAsync<__expr35> _arg19 = __expr34.SwitchToContext(this.uiCtx);

        // The binder carries both the view model and the restarted service, so the swap has
        // everything it needs once control is back on uiCtx.
        global::Microsoft.FSharp.Core.FSharpFunc<__expr35, global::Microsoft.FSharp.Control.FSharpAsync<__expr35>> binder = new IxdaRio.ViewModel.Internal.CodeGraph.SetRestartedService(@this, newService);
        // MakeAsync wraps the bind in an async that does nothing until started; it then switches
        // context first and swaps the service second.
        return __expr40.MakeAsync<Microsoft.FSharp.Core.Unit>(new IxdaRio.ViewModel.Internal.CodeGraph.BindSetRestartedService(_arg19, binder));
      }
    }

    /// <summary>
    /// Sequences the supervisor's restart async with OnServiceRestarted, handing it the restarted
    /// service.
    /// </summary>
    [Serializable]
    internal sealed class BindRestartService : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<__expr35>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// Async from RestartServiceAsync that yields the new ICodeGraphService.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<__expr39> computation;

      /// <summary>
      /// Continuation that receives the restarted service; RestartServiceStep supplies an
      /// OnServiceRestarted here.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<__expr39, global::Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal BindRestartService(global::Microsoft.FSharp.Control.FSharpAsync<__expr39> computation, global::Microsoft.FSharp.Core.FSharpFunc<__expr39, global::Microsoft.FSharp.Control.FSharpAsync<__expr35>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<__expr35> ctxt)
      {
        // Same binding pattern as the other Bind classes: the restarted service becomes the
        // argument of binder.
        return __expr40.Bind<Microsoft.FSharp.Core.Unit, __expr39>(ctxt, this.computation, this.binder);
      }
    }

    [Serializable]
    internal sealed partial class RestartServiceStep : global::Microsoft.FSharp.Core.FSharpFunc<__expr35, global::Microsoft.FSharp.Control.FSharpAsync<__expr35>>
    {
      /// <summary>
      /// View model whose workspace, application supervisor and current service are read when the
      /// step runs.
      /// </summary>
      public global::IxdaRio.ViewModel.WorkspaceCodeGraphViewModel @this;

      /// <summary>
      /// Invoke runs when the delayed async starts, so each run reads the service id and the
      /// current context afresh.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<__expr35> Invoke(__expr35 unitVar)
      {
        // The current context is captured before any await because the restart continues on a pool
        // thread; it is the UI context only when this runs from a UI-thread command.
        global::System.Threading.SynchronizationContext uiCtx = global::System.Threading.SynchronizationContext.Current;
        // Progress created here posts its reports to the context current at creation, which is the
        // same context captured above.
        global::System.Progress<global::Vallavan.Basis.ProgressInfo> progress = new global::System.Progress<global::Vallavan.Basis.ProgressInfo>();

        // The restart targets the service by its configured id, so the supervisor replaces that
        // instance and hands back a new service object rather than reusing the old one.
        global::Microsoft.FSharp.Control.FSharpAsync<__expr39> _arg1 = this.@this.workspace.Application.GraphServiceSupervisor.RestartServiceAsync(this.@this.service.Service.Configuration.ServiceId, (global::System.IProgress<global::Vallavan.Basis.ProgressInfo>)progress);

        // uiCtx is handed on in the continuation, since after the await the code may no longer run
        // on the context captured here.
        global::Microsoft.FSharp.Core.FSharpFunc<__expr39, global::Microsoft.FSharp.Control.FSharpAsync<__expr35>> binder = new IxdaRio.ViewModel.Internal.CodeGraph.OnServiceRestarted(this.@this, uiCtx);
        // Nothing runs until the returned async is started; then the restart runs first and
        // OnServiceRestarted receives its result.
        return __expr40.MakeAsync<Microsoft.FSharp.Core.Unit>(new IxdaRio.ViewModel.Internal.CodeGraph.BindRestartService(_arg1, binder));
      }
        internal RestartServiceStep(global::IxdaRio.ViewModel.WorkspaceCodeGraphViewModel @this)
        {
            this.@this = @this;
        }
    }

    /// <summary>
    /// Command body for restarting; it maps the optional command parameter to a restart workflow.
    /// </summary>
    [Serializable]
    internal sealed class RestartServiceCommand : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<object>, global::Microsoft.FSharp.Control.FSharpAsync<__expr35>>
    {
      public global::IxdaRio.ViewModel.WorkspaceCodeGraphViewModel @this;

      /// <summary>
      /// The parameter _arg7 is ignored, so any command argument, or none, yields the same restart.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<__expr35> Invoke(global::Microsoft.FSharp.Core.FSharpOption<object> _arg7)
      {
        // Delay defers the restart until the async is started, so building the command's async has
        // no side effect and each run restarts again.
        return __expr41.DefaultAsyncBuilder.Delay(new IxdaRio.ViewModel.Internal.CodeGraph.RestartServiceStep(@this));
      }
    }

    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal partial struct RestartServiceMachine : global::System.Runtime.CompilerServices.IAsyncStateMachine, global::Microsoft.FSharp.Core.CompilerServices.IResumableStateMachine<global::Microsoft.FSharp.Control.TaskStateMachineData<Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Holds the task method builder that owns the returned task and receives its result or
      /// exception.
      /// </summary>
      public global::Microsoft.FSharp.Control.TaskStateMachineData<__expr35> Data;

      /// <summary>
      /// 0 before the first MoveNext, 1 while waiting on the restart task, -1 once finished.
      /// </summary>
      public int ResumptionPoint;

      /// <summary>
      /// Workspace view model handed to RestartServiceStep.
      /// </summary>
      public global::IxdaRio.ViewModel.WorkspaceCodeGraphViewModel @this;

      /// <summary>
      /// Kept in the struct so the same awaiter is read when MoveNext resumes after suspending.
      /// </summary>
      public global::System.Runtime.CompilerServices.TaskAwaiter<__expr35> awaiter;

      /// <summary>
      /// Runs the restart step as a task and completes when the service has been restarted.
      /// </summary>
      public void MoveNext()
      {
        try
        {
          // The restart is created and started only on the first call; a resumed call skips
          // straight to reading the result.
          if (this.ResumptionPoint == 0)
          {
            var restart = __expr41.DefaultAsyncBuilder.Delay(new IxdaRio.ViewModel.Internal.CodeGraph.RestartServiceStep(this.@this));
            // The null arguments are F# None for task creation options and cancellation token, so
            // the defaults apply.
            this.awaiter = global::Microsoft.FSharp.Control.FSharpAsync.StartAsTask(restart, null, null).GetAwaiter();
            // A task that has already finished needs no suspension, and control falls through to
            // set the result in the same call.
            if (!this.awaiter.IsCompleted)
            {
              this.ResumptionPoint = 1;
              // The builder calls MoveNext again when the task completes; ResumptionPoint 1 then
              // routes that call past the start.
              this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter, ref this);
              // Returning here leaves the builder's task incomplete until this machine is resumed.
              return;
            }
          }
          // Marking -1 before GetResult means a finished machine is never taken for a fresh start.
          this.ResumptionPoint = -1;
          // GetResult rethrows a failure of the restart task, and the catch below passes it to the
          // builder.
          this.Data.MethodBuilder.SetResult(this.awaiter.GetResult());
        }
        catch (global::System.Exception e)
        {
          // Any exception, from starting the restart or from the awaited task, is set on the
          // builder's task instead of escaping MoveNext.
          this.Data.MethodBuilder.SetException(e);
        }
      }

      /// <summary>
      /// Forwards to the builder so it can keep a reference to the boxed machine.
      /// </summary>
      public void SetStateMachine(global::System.Runtime.CompilerServices.IAsyncStateMachine stateMachine) => this.Data.MethodBuilder.SetStateMachine(stateMachine);

      /// <summary>
      /// The interface members expose the same ResumptionPoint and Data fields to the
      /// resumable-code machinery.
      /// </summary>
      int global::Microsoft.FSharp.Core.CompilerServices.IResumableStateMachine<global::Microsoft.FSharp.Control.TaskStateMachineData<Microsoft.FSharp.Core.Unit>>.ResumptionPoint
      {
        get
        {
          return this.ResumptionPoint;
        }
      }

      global::Microsoft.FSharp.Control.TaskStateMachineData<Microsoft.FSharp.Core.Unit> global::Microsoft.FSharp.Core.CompilerServices.IResumableStateMachine<global::Microsoft.FSharp.Control.TaskStateMachineData<Microsoft.FSharp.Core.Unit>>.Data
      {
        get
        {
          return this.Data;
        }
        set
        {
          // Replaces the whole data value, builder included.
          this.Data = value;
        }
      }
    }

    /// <summary>
    /// Converts each known query into the entry shown in the query list.
    /// </summary>
    [Serializable]
    internal sealed class ToKnownQueryViewModel : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.KnownQuery, global::IxdaRio.ViewModel.KnownQueryViewModel>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ToKnownQueryViewModel()
      {
      }

      /// <summary>
      /// The function holds no state, so one shared instance serves every mapping.
      /// </summary>
      internal static readonly IxdaRio.ViewModel.Internal.CodeGraph.ToKnownQueryViewModel Instance = new IxdaRio.ViewModel.Internal.CodeGraph.ToKnownQueryViewModel();

      public override global::IxdaRio.ViewModel.KnownQueryViewModel Invoke(__expr45 x)
      {
        // Only file name and query text are carried over to the list entry.
        return new global::IxdaRio.ViewModel.KnownQueryViewModel(x.FileName, x.Sparql);
      }
    }

    [global::System.Serializable()]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed partial class SelectedBindings : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<__expr48>
    {
      /// <summary>
      /// Owner of selectedQueryParameters, the list whose bindings are yielded.
      /// </summary>
      public global::IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

      /// <summary>
      /// Enumerator over the parameters; null before the first GenerateNext and after the sequence
      /// ends.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<global::IxdaRio.ViewModel.SparqlTemplateArgumentViewModel> @enum;

      /// <summary>
      /// State: 0 not started, 1 enumerating, 2 just yielded, 3 finished.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int pc;

      /// <summary>
      /// Last value yielded, read through LastGenerated; reset to default once the sequence ends.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public __expr48 current;

      /// <summary>
      /// Returns 1 when a binding has been placed in current and 0 when the sequence has ended;
      /// next is never assigned, as no nested sequence is yielded.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<__expr48> next)
      {
        // States 1 and 2 continue the loop where it stopped; only state 0 opens the enumerator
        // first.
        if (this.pc != 3)
        {
          if (this.pc != 1)
          {
            if (this.pc != 2)
            {
              // The parameter list is read lazily on first MoveNext, not when the sequence is
              // created; changes made to the list before enumeration are seen.
              this.@enum = ((System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.SparqlTemplateArgumentViewModel>)this.@this.selectedQueryParameters).GetEnumerator();
              this.pc = 1;
            }

            // With parameters a bound to x, b unbound and c bound to y, the first call yields x,
            // the second skips b and yields y, and the third reaches the end and disposes.
            while (((__expr49)this.@enum).MoveNext())
            {
              global::IxdaRio.ViewModel.SparqlTemplateArgumentViewModel arg = this.@enum.Current;
              // Binding is an F# option, so null means None.
              global::Microsoft.FSharp.Core.FSharpOption<__expr48> binding = arg.Binding;

              // Parameters without a binding are skipped, so the sequence holds only the bound
              // values, in parameter order; an empty or fully unbound list yields nothing.
              if (binding != null)
              {
                // State 2 records that a value was yielded and the enumerator is still open, so a
                // later MoveNext resumes the loop and Close still disposes it.
                this.pc = 2;
                // Value unwraps Some; current then holds the binding for LastGenerated.
                this.current = binding.Value;

                return 1;
              }
            }
          }

          // State 3 is final: the enumerator is disposed once and cleared, and any further call
          // returns 0 without touching the list.
          this.pc = 3;
          // Disposal happens on the normal end, so a fully read sequence releases the enumerator
          // without needing Close.
          global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<IxdaRio.ViewModel.SparqlTemplateArgumentViewModel>>(@enum);
          @enum = null;
          this.pc = 3;
        }

        // Both the end path and calls made after the end arrive here, so current is cleared and 0
        // returned.
        this.current = default;

        return 0;
      }

      /// <summary>
      /// Close releases an enumerator left open by a consumer that stopped early.
      /// </summary>
      public override void Close()
      {
        System.Exception e = null;

        // Close loops until the final state; an exception from disposing is kept and rethrown
        // after the state is set, so the enumerator is never left half-closed.
        while (this.pc != 3)
        {
          try
          {
            // In state 0 no enumerator exists yet, so only states 1 and 2 reach the dispose.
            if (this.pc != 0)
            {
              // pc becomes 3 before the dispose, so a throwing dispose still ends the loop after
              // one pass.
              this.pc = 3;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<IxdaRio.ViewModel.SparqlTemplateArgumentViewModel>>(@enum);
            }

            this.pc = 3;
            // Clearing current drops the reference to the last binding.
            this.current = default;
          }
          catch (System.Exception ex)
          {
            // Non-Exception throws arrive wrapped; the inner object is unwrapped so the rethrow
            // carries the original exception.
            object thrown = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? wrapped.WrappedException : ex;

            e = (global::System.Exception)thrown;
          }
        }

        // The stored exception, if any, is thrown only after the state is final.
        if (e != null)
        {
          throw e;
        }
      }

      public override bool CheckClose
      {
        get
        {
          // Only states 1 and 2 hold an open enumerator that needs disposing; 0 has not started
          // and 3 is already closed.
          switch (this.pc)
          {
            case 3:
            case 0:
              return false;

            case 1:
              break;

            case 2:
              return true;
          }

          // State 1 falls through to here, and any value not listed also counts as needing Close.
          return true;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override __expr48 LastGenerated
      {
        get
        {
          // Returns the value set by the last successful GenerateNext.
          return (__expr48)this.current;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override global::System.Collections.Generic.IEnumerator<__expr48> GetFreshEnumerator()
      {
        // Each fresh enumerator starts in state 0 with no enumerator, so enumerating twice reads
        // the parameters twice.
        return new IxdaRio.ViewModel.Internal.CodeGraph.SelectedBindings(this.@this, null, 0, default);
      }
        /// <summary>
        /// GetFreshEnumerator passes a null enumerator, state 0 and a default current.
        /// </summary>
        internal SelectedBindings(global::IxdaRio.ViewModel.CodeGraphServiceViewModel @this, global::System.Collections.Generic.IEnumerator<global::IxdaRio.ViewModel.SparqlTemplateArgumentViewModel> @enum, int pc, __expr48 current)
        {
            this.@this = @this;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }
    }

    /// <summary>
    /// Handler for choosing a known query: it copies the selected entry's text into the view
    /// model's query and rebuilds the parameters.
    /// </summary>
    [Serializable]
    internal sealed class SelectKnownQuery : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
    {
      /// <summary>
      /// The CodeGraphServiceViewModel holding queries, SelectedQueryIndex and SparqlQuery.
      /// </summary>
      public global::IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

      /// <summary>
      /// The command argument _arg8 is ignored; the selection comes only from SelectedQueryIndex.
      /// </summary>
      public override global::Microsoft.FSharp.Core.Unit Invoke(object _arg8)
      {
        // The index is used directly; a selection of -1 or past the end throws here, so the
        // command must only run with a valid selection.
        global::IxdaRio.ViewModel.KnownQueryViewModel query = this.@this.queries[this.@this.SelectedQueryIndex];

        // The query text is prefixed with a comment line naming its file, e.g. "# q.rq", a
        // newline, then the query, so the file name stays visible but does not affect the query.
        string _arg14 = __expr52.PrintFormatToStringThen<System.String>(new global::Microsoft.FSharp.Core.PrintfFormat<string, __expr54, string, string, global::System.Tuple<string, string, string>>("# %P()%P()%P()", new object[] { query.FileName, global::System.Environment.NewLine, query.Query }, null));

        this.@this.SparqlQuery = _arg14;
        // Parameters are rebuilt after the text is set because they are derived from the new
        // query.
        this.@this.SetQueryParameters();
        // F# unit is represented as null, so null is the handler's unit result.
        return null;
      }
    }

    /// <summary>
    /// Async body that completes immediately with unit; one instance is shared because it has no
    /// state.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<__expr54>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReturnUnit()
      {
      }

      internal static readonly IxdaRio.ViewModel.Internal.CodeGraph.ReturnUnit Instance = new IxdaRio.ViewModel.Internal.CodeGraph.ReturnUnit();

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        // Success hands unit straight to the activation's success continuation.
        return global::Microsoft.FSharp.Control.AsyncActivation<__expr54>.Success(ctxt, (__expr54)null);
      }
    }

    /// <summary>
    /// Continuation after StopAsync: it drops the unit result and ends the workflow with unit.
    /// </summary>
    [Serializable]
    internal sealed class AfterStop : global::Microsoft.FSharp.Core.FSharpFunc<__expr55, global::Microsoft.FSharp.Control.FSharpAsync<__expr54>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AfterStop()
      {
      }

      internal static readonly IxdaRio.ViewModel.Internal.CodeGraph.AfterStop Instance = new IxdaRio.ViewModel.Internal.CodeGraph.AfterStop();

      public override global::Microsoft.FSharp.Control.FSharpAsync<__expr54> Invoke(__expr57 _arg23)
      {
        // The shared ReturnUnit makes this an async that does nothing but complete, so the stop
        // workflow's result is just unit.
        return __expr58.MakeAsync<Microsoft.FSharp.Core.Unit>(IxdaRio.ViewModel.Internal.CodeGraph.ReturnUnit.Instance);
      }
    }

    /// <summary>
    /// Runs StopAsync and then AfterStop in the caller's activation.
    /// </summary>
    [Serializable]
    internal sealed class BindStopService : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<__expr54>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// StopAsync's async, yielding unit when the stop completes.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<__expr54> computation;

      /// <summary>
      /// AfterStop.Instance, which ends the workflow with unit.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<__expr54, global::Microsoft.FSharp.Control.FSharpAsync<__expr54>> binder;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal BindStopService(global::Microsoft.FSharp.Control.FSharpAsync<__expr54> computation, global::Microsoft.FSharp.Core.FSharpFunc<__expr54, global::Microsoft.FSharp.Control.FSharpAsync<__expr54>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return __expr60.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Body of the stop workflow, invoked with unit when the async starts.
    /// </summary>
    [Serializable]
    internal sealed class StopServiceStep : global::Microsoft.FSharp.Core.FSharpFunc<__expr59, global::Microsoft.FSharp.Control.FSharpAsync<__expr61>>
    {
      /// <summary>
      /// View model whose service field is stopped.
      /// </summary>
      public global::IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

      /// <summary>
      /// Progress sink supplied by the creator and passed to StopAsync unchanged.
      /// </summary>
      public global::System.IProgress<global::Vallavan.Basis.ProgressInfo> progress;

      public override global::Microsoft.FSharp.Control.FSharpAsync<__expr61> Invoke(__expr62 unitVar)
      {
        // Stopping reports through the progress passed in; the result is discarded and the step
        // completes with unit.
        global::Microsoft.FSharp.Control.FSharpAsync<__expr63> _arg23 = ((__expr66)this.@this).service.StopAsync(this.progress);

        global::Microsoft.FSharp.Core.FSharpFunc<__expr64, global::Microsoft.FSharp.Control.FSharpAsync<__expr65>> binder = IxdaRio.ViewModel.Internal.CodeGraph.AfterStop.Instance;
        // The async does nothing until started; it then awaits the stop and completes through
        // AfterStop.
        return __expr60.MakeAsync<Microsoft.FSharp.Core.Unit>(new IxdaRio.ViewModel.Internal.CodeGraph.BindStopService(_arg23, binder));
      }
    }

    /// <summary>
    /// Predicate over any argument type T; only the service's WebPage decides the result.
    /// </summary>
    [Serializable]
    internal sealed class HasWebPage<T> : global::Microsoft.FSharp.Core.FSharpFunc<T, bool>
    {
      public global::IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

      public override bool Invoke(T _arg24)
      {
        // The argument is ignored; the check reads the current WebPage on every call, so it tracks
        // the service's state rather than a value fixed at creation.
        return ((__expr43)this.@this).service.WebPage != null;
      }
    }

    /// <summary>
    /// Async body that completes with a Result fixed at construction.
    /// </summary>
    [Serializable]
    internal sealed class ReturnResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<string, string>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// Value delivered to the success continuation; FormatResult only ever stores an Ok here.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpResult<string, string> value;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReturnResult(global::Microsoft.FSharp.Core.FSharpResult<string, string> value)
      {
        this.value = value;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<string, string>> ctxt)
      {
        return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<string, string>>.Success(ctxt, this.value);
      }
    }

    /// <summary>
    /// Final step of a query run: turns the raw result text and the query into a report wrapped in
    /// Ok.
    /// </summary>
    [Serializable]
    internal sealed class FormatResult : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FormatResult(string query)
      {
        this.query = query;
      }

      /// <summary>
      /// Query text echoed, trimmed, in the report's first section.
      /// </summary>
      public string query;

      public override global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>> Invoke(string result)
      {
        string _arg28;

        {
          // The report is nine lines joined by the platform newline: "Query", "=====", blank, the
          // trimmed query, blank, "Results", "=======", blank, the trimmed result. The underlines
          // match the header lengths, five and seven characters.
          global::Microsoft.FSharp.Collections.FSharpList<System.String> _arg27 = global::Microsoft.FSharp.Collections.FSharpList<System.String>.Cons("Query", global::Microsoft.FSharp.Collections.FSharpList<System.String>.Cons("=====", global::Microsoft.FSharp.Collections.FSharpList<System.String>.Cons("", global::Microsoft.FSharp.Collections.FSharpList<System.String>.Cons(this.query.Trim(), global::Microsoft.FSharp.Collections.FSharpList<System.String>.Cons("", global::Microsoft.FSharp.Collections.FSharpList<System.String>.Cons("Results", global::Microsoft.FSharp.Collections.FSharpList<System.String>.Cons("=======", global::Microsoft.FSharp.Collections.FSharpList<System.String>.Cons("", global::Microsoft.FSharp.Collections.FSharpList<System.String>.Cons(result.Trim(), global::Microsoft.FSharp.Collections.FSharpList<System.String>.Empty)))))))));

          // For query " SELECT * " and result "r\n", the joined text is Query, =====, an empty
          // line, SELECT *, an empty line, Results, =======, an empty line and r, one per line.
          System.Collections.Generic.IEnumerable<System.String> @out = _arg27;

          _arg28 = System.String.Join(global::System.Environment.NewLine, @out);
        }

        // The result is always Ok here; a failed read or query surfaces as an exception from the
        // async workflow, not as an Error value.
        global::Microsoft.FSharp.Core.FSharpResult<string, string> _arg29 = global::Microsoft.FSharp.Core.FSharpResult<string, string>.NewOk(_arg28);

        // ReturnResult yields the report without any further awaiting.
        return __expr60.MakeAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>(new IxdaRio.ViewModel.Internal.CodeGraph.ReturnResult(_arg29));
      }
    }

    /// <summary>
    /// Runs the stream read and passes the full text to FormatResult.
    /// </summary>
    [Serializable]
    internal sealed class BindReadToEnd : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<string, string>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// ReadToEndAsync awaited as an F# async; it yields the whole body as one string.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<string> computation;

      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>>> binder;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal BindReadToEnd(global::Microsoft.FSharp.Control.FSharpAsync<string> computation, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(AsyncActivation<FSharpResult<string, string>> ctxt)
      {
        return __expr60.Bind<Microsoft.FSharp.Core.FSharpResult<string, string>, string>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Reads the whole response body, then formats it; it runs inside the Using of ReadResults, so
    /// the reader stays open only for this step.
    /// </summary>
    [Serializable]
    internal sealed class ReadToEnd : global::Microsoft.FSharp.Core.FSharpFunc<System.IO.StreamReader, global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReadToEnd(string query, global::System.Threading.CancellationToken cancellationToken)
      {
        this.query = query;
        this.cancellationToken = cancellationToken;
      }

      /// <summary>
      /// Query text, carried through only to be echoed in the report.
      /// </summary>
      public string query;

      /// <summary>
      /// Token for the read of the result body.
      /// </summary>
      public System.Threading.CancellationToken cancellationToken;

      public override global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>> Invoke(global::System.IO.StreamReader reader)
      {
        // The cancellation token is passed to ReadToEndAsync, so cancelling stops a long read of
        // the result body instead of waiting for it to finish.
        global::Microsoft.FSharp.Control.FSharpAsync<string> _arg31 = __expr34.AwaitTask<string>(((global::System.IO.TextReader)reader).ReadToEndAsync((this.cancellationToken)));
        // The query is handed on so the formatter can place it above the results.
        global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>>> binder = new IxdaRio.ViewModel.Internal.CodeGraph.FormatResult(query);
        // The read starts only when this async runs, and its text becomes FormatResult's argument.
        return __expr60.MakeAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>(new IxdaRio.ViewModel.Internal.CodeGraph.BindReadToEnd(_arg31, binder));
      }
    }

    /// <summary>
    /// Receives the results stream of an executed query and turns it into a formatted Ok report.
    /// </summary>
    [Serializable]
    internal sealed class ReadResults : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.SparqlResultsStream, global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReadResults(string query, global::System.Threading.CancellationToken cancellationToken)
      {
        this.query = query;
        this.cancellationToken = cancellationToken;
      }

      /// <summary>
      /// Query text passed down through ReadToEnd to FormatResult.
      /// </summary>
      public string query;

      /// <summary>
      /// Token forwarded to the body read.
      /// </summary>
      public System.Threading.CancellationToken cancellationToken;

      public override global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>> Invoke(global::Vallavan.Graph.SparqlResultsStream sparqlResultStream)
      {
        // Using disposes the StreamReader once the read and formatting finish or fail; the reader
        // owns the results stream and closes it with itself.
        return __expr41.DefaultAsyncBuilder.Using<System.IO.StreamReader, global::Microsoft.FSharp.Core.FSharpResult<string, string>>(new global::System.IO.StreamReader(sparqlResultStream.Stream), new IxdaRio.ViewModel.Internal.CodeGraph.ReadToEnd(query, cancellationToken));
      }
    }

    /// <summary>
    /// Awaits an async yielding a SparqlResultsStream and feeds the stream to binder, whose type
    /// matches ReadResults.
    /// </summary>
    [Serializable]
    internal sealed class BindExecuteQuery : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<string, string>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// Async that produces the results stream of an executed query.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Graph.SparqlResultsStream> computation;

      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.SparqlResultsStream, global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>>> binder;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal BindExecuteQuery(global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Graph.SparqlResultsStream> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.SparqlResultsStream, global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(AsyncActivation<FSharpResult<string, string>> ctxt)
      {
        return __expr60.Bind<Microsoft.FSharp.Core.FSharpResult<string, string>, global::Vallavan.Graph.SparqlResultsStream>(ctxt, this.computation, this.binder);
      }
    }

    [Serializable]
    internal sealed partial class QueryWithToken : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Threading.CancellationToken, global::Microsoft.FSharp.Control.FSharpAsync<FSharpResult<string, string>>>
    {
      /// <summary>
      /// View model captured alongside the query text.
      /// </summary>
      public global::IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

      /// <summary>
      /// Query text captured with the view model; this function takes a cancellation token and
      /// yields an async Result of two strings.
      /// </summary>
      public string query;
        internal QueryWithToken(global::IxdaRio.ViewModel.CodeGraphServiceViewModel @this, string query)
        {
            this.@this = @this;
            this.query = query;
        }
    }
  }
}
