/*
 * Supplies the function objects and task state machines behind an operation view model and the
 * collection that tracks running operations. Tracking starts on the collection's uiContext, where
 * the operation is added to the processing list. Its Completion task is then awaited on the thread
 * pool, with every exception the handler sees swallowed, and control switches back to uiContext.
 * When the tracking scope is disposed, a separate async moves the operation to the front of the
 * processed list. Cancel, suspend and resume requests go through small functions that read or
 * drive the view model or its SuspendResumeTokenSource, and change notices are raised after each
 * state change.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Control;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using IxdaRio.ViewModel;
using Vallavan.Basis;

namespace IxdaRio.ViewModel.Internal
{
    /// <summary>
    /// Static holder for the helpers; it keeps no state of its own, so all shared state lives in
    /// the view model, the collection or the token source passed in.
    /// </summary>
    internal static class Operation
    {
        /// <summary>
        /// Raises change notices for the six completion-related properties in one
        /// OnPropertiesChanged call; the Unit parameter is ignored and only lets this fit where a
        /// unit-taking function is expected.
        /// </summary>
        internal static void NotifyCompletionChanged(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this, Unit _)
        {
            // The list must name every property whose value depends on the task's final state; a
            // property left out here is not announced after completion.
            @this.OnPropertiesChanged(new string[]{ @"IsTaskCompleted", @"IsTaskCompletedSuccessfully", @"IsTaskCanceled", @"IsTaskFaulted", @"TaskException", @"CompletedTitle" });
        }
        /// <summary>
        /// Copies one ProgressInfo report into the view model, setting the title first and then the
        /// progress value through their property setters.
        /// </summary>
        internal static void ReportProgress(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this, Vallavan.Basis.ProgressInfo x)
        {
            {
                // Title is set before Progress, so any code run by the Progress setter already
                // sees the title from the same report.
                @this.Title = x.Title;
                @this.Progress = x.Progress;
            }
        }
        /// <summary>
        /// Builds a predicate that ignores its argument and returns the token source's IsActive
        /// flag; T is left free so the same predicate fits whatever argument type the caller
        /// passes.
        /// </summary>
        internal static FSharpFunc<T, bool> CanSuspend<T>(Vallavan.Basis.SuspendResumeTokenSource token) => new Operation.CanSuspendFunc<T>(token);
        /// <summary>
        /// Builds an action that ignores its argument and calls Suspend on the given token source;
        /// functions built from the same source read and change the same state.
        /// </summary>
        internal static FSharpFunc<T, Unit> Suspend<T>(Vallavan.Basis.SuspendResumeTokenSource token) => new Operation.SuspendFunc<T>(token);
        /// <summary>
        /// Counterpart of CanSuspend over the same kind of token source, reading IsSuspended
        /// instead of IsActive.
        /// </summary>
        internal static FSharpFunc<T, bool> CanResume<T>(Vallavan.Basis.SuspendResumeTokenSource token) => new Operation.CanResumeFunc<T>(token);
        /// <summary>
        /// Builds an action that ignores its argument, calls Resume on the token source and returns
        /// unit.
        /// </summary>
        internal static FSharpFunc<T, Unit> Resume<T>(Vallavan.Basis.SuspendResumeTokenSource token) => new Operation.ResumeFunc<T>(token);
        /// <summary>
        /// Predicate that reads the view model's IsCancelable each time it is invoked, so the
        /// answer follows the current state and not the state at construction.
        /// </summary>
        internal static FSharpFunc<T, bool> CanCancel<T>(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this) => new Operation.CanCancelFunc<T>(@this);
        /// <summary>
        /// Action that calls TryCancel on the view model and drops the boolean result; unlike
        /// StartCancel it neither switches context nor raises completion notices.
        /// </summary>
        internal static FSharpFunc<T, Unit> Cancel<T>(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this) => new Operation.CancelFunc<T>(@this);
        /// <summary>
        /// Raises change notices for the SuspendCommand, ResumeCommand and IsSuspended names; the
        /// view model is read from a reference cell at call time, so the cell must be filled before
        /// the first call.
        /// </summary>
        [System.Serializable]
        internal sealed class NotifySuspended : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Reference cell holding the view model; its contents, not a value fixed at
            /// construction, are used when Invoke runs.
            /// </summary>
            public FSharpRef<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel> @this;
            public override Unit Invoke(Unit _)
            {
                // CheckThis raises an InvalidOperationException when the cell is still null, so an
                // unset cell makes the call fail instead of notifying.
                LanguagePrimitives.IntrinsicFunctions.CheckThis<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel>(this.@this.contents)
                .OnPropertiesChanged(new string[]{ @"SuspendCommand", @"ResumeCommand", @"IsSuspended" });
                // The null reference is the unit value returned by a unit-returning F# function.
                return (Unit) null;
            }
        }
        /// <summary>
        /// Same three notices as NotifySuspended, for use after a resume; suspending and resuming
        /// change the same properties, so the names match.
        /// </summary>
        [System.Serializable]
        internal sealed class NotifyResumed : FSharpFunc<Unit, Unit>
        {
            public FSharpRef<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel> @this;
            public override Unit Invoke(Unit _)
            {
                LanguagePrimitives.IntrinsicFunctions.CheckThis<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel>(this.@this.contents)
                .OnPropertiesChanged(new string[]{ @"SuspendCommand", @"ResumeCommand", @"IsSuspended" });
                return (Unit) null;
            }
        }
        /// <summary>
        /// Step run after the switch to the UI context during a cancel: asks the view model to
        /// cancel, then raises the completion notices whatever TryCancel returned.
        /// </summary>
        [System.Serializable]
        internal sealed class CancelAndNotify : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this;
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // The boolean is not inspected, so the notices below go out both when the cancel
                // took effect and when it did not.
                bool cancelled = this.@this.TryCancel();
                // Notifying after TryCancel makes the completion properties be read again once the
                // cancel request has been made.
                Operation.NotifyCompletionChanged(this.@this, (Unit) null);
                // Zero is an async that finishes at once with unit, ending the cancel sequence.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            internal CancelAndNotify(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this)
            {
                this.@this = @this;
            }
        }
        /// <summary>
        /// Runs computation and then hands its unit result to binder inside the activation context
        /// given by the async runtime; here it chains the context switch to CancelAndNotify.
        /// </summary>
        [System.Serializable]
        internal sealed class CancelBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal CancelBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                {
                    (this).computation = computation;
                    (this).binder = binder;
                }
            }

            /// <summary>
            /// Bind moves on to binder only when computation succeeds; an exception or cancellation
            /// in computation skips binder and goes to the enclosing handlers.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
        /// <summary>
        /// Body of the cancel async: switches to the captured synchronization context and then runs
        /// CancelAndNotify there, so TryCancel and the notices run on that context.
        /// </summary>
        [System.Serializable]
        internal sealed class CancelOnContext : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this;
            /// <summary>
            /// Context to switch to; with SwitchToContext, a null context makes the async continue
            /// on the thread pool.
            /// </summary>
            public SynchronizationContext uiContext;
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // Only a description of the switch is built here; it takes effect when the
                // returned async runs.
                FSharpAsync<Unit> computation = FSharpAsync.SwitchToContext(uiContext);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Operation.CancelAndNotify(this.@this);
                // MakeAsync wraps the binder so the runtime calls it with its activation context;
                // nothing runs until the async is started.
                return AsyncPrimitives.MakeAsync<Unit>(new Operation.CancelBinder(computation, binder));
            }
            internal CancelOnContext(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this, SynchronizationContext uiContext)
            {
                this.@this = @this;
                this.uiContext = uiContext;
            }
        }
        /// <summary>
        /// Entry point for a fire-and-forget cancel: starts the context-switching cancel async and
        /// returns unit at once, so the caller never waits for TryCancel.
        /// </summary>
        [System.Serializable]
        internal sealed class StartCancel : FSharpFunc<Unit, Unit>
        {
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this;
            public SynchronizationContext uiContext;
            public override Unit Invoke(Unit _)
            {
                // Delay postpones CancelOnContext.Invoke until the async is started, so the
                // context switch is built at that moment.
                FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Operation.CancelOnContext(this.@this, uiContext));
                // Passing null (the F# None) for the token makes Start use the default
                // cancellation token; Start returns without waiting for the async to end.
                FSharpAsync.Start(computation, (FSharpOption<CancellationToken>) null);
                return (Unit) null;
            }
        }
                
        /// <summary>
        /// State of a task that awaits the run task once; Data.MethodBuilder receives its outcome
        /// and schedules resumption, and ResumptionPoint tells a first call from a resumed one.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal struct RunStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine, IResumableStateMachine<TaskStateMachineData<Unit>>
        {
            /// <summary>
            /// Holds the method builder that receives the result or the exception and registers
            /// continuations.
            /// </summary>
            public TaskStateMachineData<Unit> Data;
            /// <summary>
            /// 0 before the first MoveNext, 1 while waiting on awaiter0, and -1 once that await has
            /// been passed.
            /// </summary>
            public int ResumptionPoint;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this;
            public Task task;
            /// <summary>
            /// Called with unit when the run task ends cancelled; if it throws, the outer catch
            /// takes the exception and the task faults.
            /// </summary>
            public FSharpFunc<Unit, Unit> handleCancel;
            public System.Runtime.CompilerServices.TaskAwaiter<Unit> awaiter;
            public System.Runtime.CompilerServices.TaskAwaiter awaiter0;
            public System.Runtime.CompilerServices.TaskAwaiter<Unit> awaiter1;
            public System.Runtime.CompilerServices.TaskAwaiter<IDisposable> awaiter2;
            /// <summary>
            /// Exception that faulted this task, stored just before SetException.
            /// </summary>
            public Exception ex;
            public System.Runtime.CompilerServices.TaskAwaiter<Unit> awaiter3;

            /// <summary>
            /// Awaits the run task once. A cancelled task calls the cancel handler and ends the run
            /// normally; any other failure is kept in ex and faults the run.
            /// </summary>
            public void MoveNext()
            {
                // The outer try sends every failure, including one thrown by handleCancel, to
                // SetException, so the returned task faults instead of the exception leaving
                // MoveNext.
                try
                {
                    // Only the first call fetches the awaiter; on resumption ResumptionPoint is 1
                    // and the stored awaiter0 is used again.
                    if (ResumptionPoint == 0)
                    {
                        awaiter0 = task.GetAwaiter();
                        // When the run task has already finished, execution falls straight through
                        // to GetResult in this same call with no suspension.
                        if (!awaiter0.IsCompleted)
                        {
                            // Set before registering, because the continuation may call MoveNext
                            // on another thread before AwaitUnsafeOnCompleted returns.
                            ResumptionPoint = 1;
                            // Passes this by reference so the builder can box the struct; later
                            // calls run on that boxed copy, which is why state is kept in fields
                            // and not in locals.
                            Data.MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter0, ref this);
                            return;
                        }
                    }
                    // Marks the machine as past its only await.
                    ResumptionPoint = -1;
                    try
                    {
                        // Rethrows the run task's exception; for a faulted Task this is its first
                        // inner exception, not an AggregateException.
                        awaiter0.GetResult();
                    }
                    catch (Exception e) when (e is OperationCanceledException)
                    {
                        // Cancellation counts as a normal end: the handler runs and the task then
                        // completes with a result. Example: a run task ending in an
                        // OperationCanceledException calls handleCancel and then reaches
                        // SetResult(null).
                        handleCancel.Invoke(null);
                    }
                    // null is the unit value, so the task completes successfully.
                    Data.MethodBuilder.SetResult(null);
                }
                catch (Exception e)
                {
                    ex = e;
                    Data.MethodBuilder.SetException(e);
                }
            }

            /// <summary>
            /// Forwards to the builder, which uses the given machine as the boxed instance it
            /// resumes.
            /// </summary>
            public void SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine) => Data.MethodBuilder.SetStateMachine(stateMachine);

            /// <summary>
            /// Explicit interface members that expose ResumptionPoint and Data to the
            /// resumable-code runtime driving this struct.
            /// </summary>
            int IResumableStateMachine<TaskStateMachineData<Unit>>.ResumptionPoint => (this).ResumptionPoint;
            TaskStateMachineData<Unit> IResumableStateMachine<TaskStateMachineData<Unit>>.Data
            {
                get => (this).Data;
                set => (this).Data = value;
            }
        }
        /// <summary>
        /// Class holding a RunStateMachine value so the machine can be stored on the heap and
        /// referenced.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class RunStateMachineBox
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Operation.RunStateMachine sm;
            /// <summary>
            /// Assigning the struct to the field stores a copy; later changes to the caller's value
            /// do not show in sm.
            /// </summary>
            public RunStateMachineBox(Operation.RunStateMachine sm)
            {
                (this).sm = sm;
            }
        }
                
        /// <summary>
        /// Progress callback bound to one view model; each report goes through ReportProgress,
        /// which sets Title and then Progress.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ProgressHandler
        {
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this;
            internal void Invoke(Vallavan.Basis.ProgressInfo progress) => Operation.ReportProgress(this.@this, progress);
        }
        /// <summary>
        /// Callback bound to one view model that sets only its Title and leaves Progress as it is.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class TitleHandler
        {
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this;
            internal void Invoke(string title) => (this.@this).Title = title;
        }
        /// <summary>
        /// Predicate type behind CanSuspend; the token field is set once in the constructor.
        /// </summary>
        [System.Serializable]
        internal sealed class CanSuspendFunc<T> : FSharpFunc<T, bool>
        {
            public Vallavan.Basis.SuspendResumeTokenSource token;
            [DebuggerNonUserCode]
            internal CanSuspendFunc(Vallavan.Basis.SuspendResumeTokenSource token)
            {
                {
                    (this).token = token;
                }
            }

            /// <summary>
            /// Reads IsActive on every call, so the result follows the token source's current
            /// state.
            /// </summary>
            public override bool Invoke(T _) => (this).token.IsActive;
        }
        /// <summary>
        /// Action type behind Suspend; the argument is ignored.
        /// </summary>
        [System.Serializable]
        internal sealed class SuspendFunc<T> : FSharpFunc<T, Unit>
        {
            public Vallavan.Basis.SuspendResumeTokenSource token;
            [DebuggerNonUserCode]
            internal SuspendFunc(Vallavan.Basis.SuspendResumeTokenSource token)
            {
                {
                    (this).token = token;
                }
            }

            public override Unit Invoke(T _)
            {
                // The change is made on the source shared with any CanSuspendFunc or CanResumeFunc
                // built from it.
                this.token.Suspend();
                return (Unit) null;
            }
        }
        /// <summary>
        /// Predicate type behind CanResume; it reads IsSuspended on every call.
        /// </summary>
        [System.Serializable]
        internal sealed class CanResumeFunc<T> : FSharpFunc<T, bool>
        {
            public Vallavan.Basis.SuspendResumeTokenSource token;
            [DebuggerNonUserCode]
            internal CanResumeFunc(Vallavan.Basis.SuspendResumeTokenSource token)
            {
                {
                    (this).token = token;
                }
            }

            public override bool Invoke(T _) => (this).token.IsSuspended;
        }
        /// <summary>
        /// Action type behind Resume; it calls Resume on the token source and returns unit.
        /// </summary>
        [System.Serializable]
        internal sealed class ResumeFunc<T> : FSharpFunc<T, Unit>
        {
            public Vallavan.Basis.SuspendResumeTokenSource token;
            [DebuggerNonUserCode]
            internal ResumeFunc(Vallavan.Basis.SuspendResumeTokenSource token)
            {
                {
                    (this).token = token;
                }
            }

            public override Unit Invoke(T _)
            {
                this.token.Resume();
                return (Unit) null;
            }
        }
        /// <summary>
        /// Predicate type behind CanCancel, holding the view model whose IsCancelable it reads.
        /// </summary>
        [System.Serializable]
        internal sealed class CanCancelFunc<T> : FSharpFunc<T, bool>
        {
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this;
            public override bool Invoke(T _) => (this.@this).IsCancelable;
            internal CanCancelFunc(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this)
            {
                this.@this = @this;
            }
        }
        /// <summary>
        /// Action type behind Cancel; it runs on the caller's thread and raises no notices.
        /// </summary>
        [System.Serializable]
        internal sealed class CancelFunc<T> : FSharpFunc<T, Unit>
        {
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this;
            public override Unit Invoke(T _)
            {
                // The boolean from TryCancel is not used.
                bool cancelled = this.@this.TryCancel();
                return (Unit) null;
            }
            internal CancelFunc(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel @this)
            {
                this.@this = @this;
            }
        }
        /// <summary>
        /// Stateless predicate that keeps view models whose IsVisible is true; the single Instance
        /// is reused for every call.
        /// </summary>
        [System.Serializable]
        internal sealed class IsVisibleFilter : FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, bool>
        {
            [DebuggerNonUserCode]
            internal IsVisibleFilter()
            {
            }

            public override bool Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel x) => x.IsVisible;
            internal static readonly Operation.IsVisibleFilter Instance = new Operation.IsVisibleFilter();
        }
        /// <summary>
        /// Same test as IsVisibleFilter, in a separate type with its own shared Instance.
        /// </summary>
        [System.Serializable]
        internal sealed class IsVisibleFilter2 : FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, bool>
        {
            [DebuggerNonUserCode]
            internal IsVisibleFilter2()
            {
            }

            public override bool Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel x) => x.IsVisible;
            internal static readonly Operation.IsVisibleFilter2 Instance = new Operation.IsVisibleFilter2();
        }
        /// <summary>
        /// Predicate that keeps view models whose Tag equals the captured tag under F# generic
        /// equality.
        /// </summary>
        [System.Serializable]
        internal sealed class TagEqualsFilter : FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, bool>
        {
            public object tag;
            [DebuggerNonUserCode]
            internal TagEqualsFilter(object tag)
            {
                {
                    (this).tag = tag;
                }
            }

            /// <summary>
            /// GenericEqualityIntrinsic treats two null references as equal, a null against a
            /// non-null as unequal, and compares other values with Equals. Example: a captured tag
            /// of boxed 3 matches a view model whose Tag is a boxed 3.
            /// </summary>
            public override bool Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel x) => LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<object>(x.Tag, tag);
        }
        /// <summary>
        /// Predicate that passes each view model's Tag to a caller-supplied test and returns its
        /// answer unchanged.
        /// </summary>
        [System.Serializable]
        internal sealed class TagTestFilter : FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, bool>
        {
            public FSharpFunc<object, bool> test;
            [DebuggerNonUserCode]
            internal TagTestFilter(FSharpFunc<object, bool> test)
            {
                {
                    (this).test = test;
                }
            }

            public override bool Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel x) => test.Invoke(x.Tag);
        }
        /// <summary>
        /// Last step of tracking, run on the UI context: takes the operation out of processing,
        /// puts it at the front of processed and raises the four count notices.
        /// </summary>
        [System.Serializable]
        internal sealed class MoveToProcessed : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Collection whose processing and processed lists and uiContext these steps use.
            /// </summary>
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // The result of Remove is not checked, so the operation is inserted into processed
                // whether or not it was found in processing.
                bool removed = (this.@this).processing.Remove(this.op);
                (this.@this).processed.Insert(0, this.op);
                // All four counts are announced together because one operation leaving processing
                // changes both processing counts and both processed counts.
                this.@this.OnPropertiesChanged(new string[]{ @"ProcessingCount", @"ProcessingVisibleCount", @"ProcessedCount", @"ProcessedVisibleCount" });
                // Zero finishes the async at once with unit.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            internal MoveToProcessed(IxdaRio.ViewModel.OperationsViewModel @this, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                this.@this = @this;
                this.op = op;
            }
        }
        [System.Serializable]
        internal sealed class MoveToProcessedBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal MoveToProcessedBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                {
                    (this).computation = computation;
                    (this).binder = binder;
                }
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
        /// <summary>
        /// Switches to the collection's uiContext and then runs MoveToProcessed, so both list
        /// changes and the notices happen on that context.
        /// </summary>
        [System.Serializable]
        internal sealed class MoveToProcessedOnContext : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // The context is read from the collection when the async runs, not when this
                // object is built.
                FSharpAsync<Unit> computation = FSharpAsync.SwitchToContext((this.@this).uiContext);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Operation.MoveToProcessed(this.@this, this.op);
                return AsyncPrimitives.MakeAsync<Unit>(new Operation.MoveToProcessedBinder(computation, binder));
            }
            internal MoveToProcessedOnContext(IxdaRio.ViewModel.OperationsViewModel @this, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                this.@this = @this;
                this.op = op;
            }
        }
        /// <summary>
        /// Function that the tracking scope receives: when invoked it starts the move-to-processed
        /// async and returns unit at once.
        /// </summary>
        [System.Serializable]
        internal sealed class StartMoveToProcessed : FSharpFunc<Unit, Unit>
        {
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            public override Unit Invoke(Unit _)
            {
                // Delay postpones MoveToProcessedOnContext.Invoke until Start runs the async.
                FSharpAsync<Unit> loader = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Operation.MoveToProcessedOnContext(this.@this, this.op));
                // Start does not wait, so the caller returns before the operation reaches the
                // processed list.
                FSharpAsync.Start(loader, (FSharpOption<CancellationToken>) null);
                return (Unit) null;
            }
            internal StartMoveToProcessed(IxdaRio.ViewModel.OperationsViewModel @this, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                this.@this = @this;
                this.op = op;
            }
        }
        /// <summary>
        /// Async body that succeeds at once with unit; it is the tail of the completion await.
        /// </summary>
        [System.Serializable]
        internal sealed class CompletionDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CompletionDone()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, (Unit) null);
            internal static readonly Operation.CompletionDone Instance = new Operation.CompletionDone();
        }
        /// <summary>
        /// Continuation that ignores its unit input and returns the immediate-success async.
        /// </summary>
        [System.Serializable]
        internal sealed class CompletionContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal CompletionContinuation()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _) => AsyncPrimitives.MakeAsync<Unit>(Operation.CompletionDone.Instance);
            internal static readonly Operation.CompletionContinuation Instance = new Operation.CompletionContinuation();
        }
        /// <summary>
        /// Runs the AwaitTask computation and then CompletionContinuation, so the await ends with
        /// unit.
        /// </summary>
        [System.Serializable]
        internal sealed class CompletionBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal CompletionBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                {
                    (this).computation = computation;
                    (this).binder = binder;
                }
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
        /// <summary>
        /// Body that waits for op.Completion as an async and finishes with unit once the task ends.
        /// </summary>
        [System.Serializable]
        internal sealed class AwaitCompletion : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            [DebuggerNonUserCode]
            internal AwaitCompletion(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                {
                    (this).op = op;
                }
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // AwaitTask ties the async's end to the task's end; a faulted task comes out as an
                // exception in the async, which TryAwaitCompletion then catches.
                FSharpAsync<Unit> computation = FSharpAsync.AwaitTask((this).op.Completion);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = Operation.CompletionContinuation.Instance;
                return AsyncPrimitives.MakeAsync<Unit>(new Operation.CompletionBinder(computation, binder));
            }
        }
        /// <summary>
        /// Handler that accepts every exception, always returning Some, and replaces it with an
        /// async that finishes with unit.
        /// </summary>
        [System.Serializable]
        internal sealed class IgnoreException : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            [DebuggerNonUserCode]
            internal IgnoreException()
            {
            }

            /// <summary>
            /// Because Some is returned for any exception, no failure caught here leaves the
            /// handler; the exception itself is never read.
            /// </summary>
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception exn) => FSharpOption<FSharpAsync<Unit>>.Some(ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
            internal static readonly Operation.IgnoreException Instance = new Operation.IgnoreException();
        }
        /// <summary>
        /// Wraps the completion await in a try-with using IgnoreException, so tracking goes on to
        /// the switch back after an exception caught by the handler.
        /// </summary>
        [System.Serializable]
        internal sealed class TryAwaitCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerNonUserCode]
            internal TryAwaitCompletion(FSharpAsync<Unit> computation)
            {
                {
                    (this).computation = computation;
                }
            }

            /// <summary>
            /// TryWith runs computation and, on an exception, asks the handler for a replacement
            /// async.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.TryWith<Unit>(ctxt, computation, Operation.IgnoreException.Instance);
        }
        /// <summary>
        /// Async body that succeeds at once with unit; it ends the switch back to the UI context.
        /// </summary>
        [System.Serializable]
        internal sealed class SwitchBackDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal SwitchBackDone()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, (Unit) null);
            internal static readonly Operation.SwitchBackDone Instance = new Operation.SwitchBackDone();
        }
        /// <summary>
        /// Continuation that ignores its input and returns the immediate-success async for the
        /// switch back.
        /// </summary>
        [System.Serializable]
        internal sealed class SwitchBackContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal SwitchBackContinuation()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _) => AsyncPrimitives.MakeAsync<Unit>(Operation.SwitchBackDone.Instance);
            internal static readonly Operation.SwitchBackContinuation Instance = new Operation.SwitchBackContinuation();
        }
        /// <summary>
        /// Runs the context switch and then SwitchBackContinuation.
        /// </summary>
        [System.Serializable]
        internal sealed class SwitchBackBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal SwitchBackBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                {
                    (this).computation = computation;
                    (this).binder = binder;
                }
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
        /// <summary>
        /// Switches to the collection's uiContext and finishes there, so steps that follow,
        /// including disposal of the tracking scope, continue from that context.
        /// </summary>
        [System.Serializable]
        internal sealed class SwitchBackToContext : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // The context is read from the collection when this body runs.
                FSharpAsync<Unit> computation = FSharpAsync.SwitchToContext((this.@this).uiContext);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = Operation.SwitchBackContinuation.Instance;
                return AsyncPrimitives.MakeAsync<Unit>(new Operation.SwitchBackBinder(computation, binder));
            }
            internal SwitchBackToContext(IxdaRio.ViewModel.OperationsViewModel @this)
            {
                this.@this = @this;
            }
        }
        /// <summary>
        /// Continuation that ignores its unit input and returns the async stored in computation2.
        /// </summary>
        [System.Serializable]
        internal sealed class NextComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal NextComputation(FSharpAsync<Unit> computation2)
            {
                {
                    (this).computation2 = computation2;
                }
            }

            public override FSharpAsync<Unit> Invoke(Unit _) => (this).computation2;
        }
        /// <summary>
        /// Runs computation1 and then the async given by part2, forming a plain sequence of two
        /// unit steps.
        /// </summary>
        [System.Serializable]
        internal sealed class SequenceBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal SequenceBinder(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                {
                    (this).computation1 = computation1;
                    (this).part2 = part2;
                }
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
        }
        /// <summary>
        /// Thread-pool part of tracking: waits for the operation to end, swallowing exceptions the
        /// handler catches, and then switches back to the UI context.
        /// </summary>
        [System.Serializable]
        internal sealed class AwaitThenSwitchBack : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // First step: the delayed wait on op.Completion.
                FSharpAsync<Unit> step = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Operation.AwaitCompletion(this.op));
                // The wait is wrapped in the exception-ignoring try-with before it is sequenced.
                FSharpAsync<Unit> awaitCompletion = AsyncPrimitives.MakeAsync<Unit>(new Operation.TryAwaitCompletion(step));
                // The step variable is reused for the switch back; awaitCompletion already holds
                // the first step.
                step = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Operation.SwitchBackToContext(this.@this));
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Operation.NextComputation(step);
                // The switch back runs only after the wait has finished or its exception has been
                // swallowed.
                return AsyncPrimitives.MakeAsync<Unit>(new Operation.SequenceBinder(awaitCompletion, binder));
            }
            internal AwaitThenSwitchBack(IxdaRio.ViewModel.OperationsViewModel @this, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                this.@this = @this;
                this.op = op;
            }
        }
        /// <summary>
        /// Runs the switch to the thread pool and then AwaitThenSwitchBack.
        /// </summary>
        [System.Serializable]
        internal sealed class ThreadPoolBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal ThreadPoolBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                {
                    (this).computation = computation;
                    (this).binder = binder;
                }
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
        /// <summary>
        /// Body of the tracking scope, run on the UI context: records the operation in processing,
        /// notifies, and then waits away from that context.
        /// </summary>
        [System.Serializable]
        internal sealed class TrackProcessing : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            public override FSharpAsync<Unit> Invoke(IDisposable _)
            {
                (this.@this).processing.Add(this.op);
                // Only the two processing counts are announced here; the processed counts change
                // later in MoveToProcessed.
                this.@this.OnPropertiesChanged(new string[]{ @"ProcessingCount", @"ProcessingVisibleCount" });
                // The wait runs on the thread pool, so the UI context is not held while the
                // operation runs.
                FSharpAsync<Unit> computation = FSharpAsync.SwitchToThreadPool();
                // AwaitThenSwitchBack returns to uiContext, so the scope ends on that context.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Operation.AwaitThenSwitchBack(this.@this, this.op);
                return AsyncPrimitives.MakeAsync<Unit>(new Operation.ThreadPoolBinder(computation, binder));
            }
            internal TrackProcessing(IxdaRio.ViewModel.OperationsViewModel @this, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                this.@this = @this;
                this.op = op;
            }
        }
        /// <summary>
        /// Start of tracking on the UI context: builds the scope whose disposal starts the move to
        /// processed, then runs TrackProcessing inside it.
        /// </summary>
        [System.Serializable]
        internal sealed class BeginTracking : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // The function handed to the scope starts the move-to-processed async.
                FSharpFunc<Unit, Unit> handleCancel = new Operation.StartMoveToProcessed(this.@this, this.op);
                // Disposable.Of builds the IDisposable from that function; null (the F# None) is
                // passed for its optional flag.
                IDisposable cancelScope = Disposable.Of(handleCancel, (FSharpOption<bool>) null);
                // Using disposes the scope once TrackProcessing's async ends, whether it ends
                // normally or by an exception.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(cancelScope, new Operation.TrackProcessing(this.@this, this.op));
            }
            internal BeginTracking(IxdaRio.ViewModel.OperationsViewModel @this, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                this.@this = @this;
                this.op = op;
            }
        }
        /// <summary>
        /// Runs the switch to uiContext and then BeginTracking.
        /// </summary>
        [System.Serializable]
        internal sealed class BeginTrackingBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BeginTrackingBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                {
                    (this).computation = computation;
                    (this).binder = binder;
                }
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
        /// <summary>
        /// Entry body for tracking: switches to the collection's uiContext so processing.Add and
        /// its notice run there.
        /// </summary>
        [System.Serializable]
        internal sealed class BeginTrackingOnContext : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // The context is read from the collection when this body runs.
                FSharpAsync<Unit> computation = FSharpAsync.SwitchToContext((this.@this).uiContext);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Operation.BeginTracking(this.@this, this.op);
                return AsyncPrimitives.MakeAsync<Unit>(new Operation.BeginTrackingBinder(computation, binder));
            }
        }
        /// <summary>
        /// Async body that succeeds at once with unit; it ends the creation sequence.
        /// </summary>
        [System.Serializable]
        internal sealed class CreateDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CreateDone()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, (Unit) null);
            internal static readonly Operation.CreateDone Instance = new Operation.CreateDone();
        }
        /// <summary>
        /// Continuation that ignores the created operation's unit result and returns the
        /// immediate-success async.
        /// </summary>
        [System.Serializable]
        internal sealed class CreateContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal CreateContinuation()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _) => AsyncPrimitives.MakeAsync<Unit>(Operation.CreateDone.Instance);
            internal static readonly Operation.CreateContinuation Instance = new Operation.CreateContinuation();
        }
        /// <summary>
        /// Runs the async from createOperation and then CreateContinuation.
        /// </summary>
        [System.Serializable]
        internal sealed class CreateBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal CreateBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                {
                    (this).computation = computation;
                    (this).binder = binder;
                }
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
        /// <summary>
        /// Body of the using scope around operation creation: calls createOperation with the view
        /// model and finishes with unit when that async ends.
        /// </summary>
        [System.Serializable]
        internal sealed class RunCreateOperation : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            public FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>> createOperation;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel viewModel;
            [DebuggerNonUserCode]
            internal RunCreateOperation(FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>> createOperation, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel viewModel)
            {
                {
                    (this).createOperation = createOperation;
                    (this).viewModel = viewModel;
                }
            }

            public override FSharpAsync<Unit> Invoke(IDisposable _)
            {
                // createOperation is called when this body runs, not when RunCreateOperation is
                // built.
                FSharpAsync<Unit> computation = (this).createOperation.Invoke((this).viewModel);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = Operation.CreateContinuation.Instance;
                return AsyncPrimitives.MakeAsync<Unit>(new Operation.CreateBinder(computation, binder));
            }
        }
        /// <summary>
        /// Runs operation creation inside a using scope whose disposable depends on whether a
        /// cancellation token source was supplied.
        /// </summary>
        [System.Serializable]
        internal sealed class CreateWithCancellation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>> createOperation;
            /// <summary>
            /// Optional caller-supplied source; null here is the F# None case.
            /// </summary>
            public FSharpOption<CancellationTokenSource> cancellationTokenSource;
            /// <summary>
            /// Source that the scope disposes when no source was supplied.
            /// </summary>
            public CancellationTokenSource cts;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel viewModel;
            [DebuggerNonUserCode]
            internal CreateWithCancellation(FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>> createOperation, FSharpOption<CancellationTokenSource> cancellationTokenSource, CancellationTokenSource cts, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel viewModel)
            {
                {
                    (this).createOperation = createOperation;
                    (this).cancellationTokenSource = cancellationTokenSource;
                    (this).cts = cts;
                    (this).viewModel = viewModel;
                }
            }

            /// <summary>
            /// With no supplied source (None), cts is disposed when creation ends; with one
            /// supplied, Disposable.Empty is used and neither source is disposed here. Example:
            /// None disposes cts after createOperation's async ends, while Some s leaves s and cts
            /// as they are.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _) => ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>((this).cancellationTokenSource is null ? ((IDisposable) (this).cts) : Disposable.Empty, new Operation.RunCreateOperation(this.createOperation, this.viewModel));
        }
        /// <summary>
        /// Adapts a creator that takes a pair of view model and suspend token into one that takes
        /// only the view model, binding the token source captured at construction.
        /// </summary>
        [System.Serializable]
        internal sealed class CreateWithSuspendToken : FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>>
        {
            public FSharpFunc<Tuple<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>>, FSharpAsync<Unit>> createOperation;
            public Vallavan.Basis.SuspendResumeTokenSource suspendResumeTokenSource;
            [DebuggerNonUserCode]
            internal CreateWithSuspendToken(FSharpFunc<Tuple<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>>, FSharpAsync<Unit>> createOperation, Vallavan.Basis.SuspendResumeTokenSource suspendResumeTokenSource)
            {
                {
                    (this).createOperation = createOperation;
                    (this).suspendResumeTokenSource = suspendResumeTokenSource;
                }
            }

            /// <summary>
            /// The source's Token is read each time Invoke runs and paired with the given view
            /// model.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op) => this.createOperation.Invoke(new Tuple<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>>(op, this.suspendResumeTokenSource.Token));
        }
        /// <summary>
        /// State of a task that waits for one operation's Completion and then disposes the
        /// suspend/resume token source that goes with it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal struct WaitStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine, IResumableStateMachine<TaskStateMachineData<Unit>>
        {
            public TaskStateMachineData<Unit> Data;
            /// <summary>
            /// 0 before the first MoveNext, 1 while waiting on Completion, and -1 after.
            /// </summary>
            public int ResumptionPoint;
            public Vallavan.Basis.SuspendResumeTokenSource suspendResumeTokenSource;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            public System.Runtime.CompilerServices.TaskAwaiter awaiter;

            /// <summary>
            /// Waits until the operation has ended, then releases its suspend/resume token source.
            /// </summary>
            public void MoveNext()
            {
                try
                {
                    if (ResumptionPoint == 0)
                    {
                        // Completion is awaited directly, so its exception, if any, is the one
                        // GetResult rethrows.
                        awaiter = op.Completion.GetAwaiter();
                        // When Completion has already finished, execution falls through to
                        // GetResult in this call.
                        if (!awaiter.IsCompleted)
                        {
                            ResumptionPoint = 1;
                            // Registers the continuation; ResumptionPoint 1 makes the next
                            // MoveNext skip straight to GetResult.
                            Data.MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                    }
                    ResumptionPoint = -1;
                    // The try/finally disposes the token source whether Completion succeeded,
                    // faulted or was cancelled; any exception from GetResult then faults this task
                    // after the disposal.
                    try
                    {
                        awaiter.GetResult();
                    }
                    finally
                    {
                        ((IDisposable)suspendResumeTokenSource).Dispose();
                    }
                    // null is the unit value, completing the task successfully.
                    Data.MethodBuilder.SetResult(null);
                }
                catch (Exception e)
                {
                    // Any failure, including one thrown by Dispose, faults this task.
                    Data.MethodBuilder.SetException(e);
                }
            }

            /// <summary>
            /// Forwards to the builder, which uses the given machine as the boxed instance it
            /// resumes.
            /// </summary>
            public void SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine) => Data.MethodBuilder.SetStateMachine(stateMachine);

            int IResumableStateMachine<TaskStateMachineData<Unit>>.ResumptionPoint => (this).ResumptionPoint;
            TaskStateMachineData<Unit> IResumableStateMachine<TaskStateMachineData<Unit>>.Data
            {
                get => (this).Data;
                set => (this).Data = value;
            }
        }
        /// <summary>
        /// Class holding a WaitStateMachine value so the machine can be stored on the heap and
        /// referenced.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class WaitStateMachineBox
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Operation.WaitStateMachine sm;
            public WaitStateMachineBox(Operation.WaitStateMachine sm)
            {
                (this).sm = sm;
            }
        }
        /// <summary>
        /// Stateless projection from a view model to its Completion task, shared through Instance.
        /// </summary>
        [System.Serializable]
        internal sealed class CompletionSelector : FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, Task>
        {
            [DebuggerNonUserCode]
            internal CompletionSelector()
            {
            }

            public override Task Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel p) => (p).Completion;
            internal static readonly Operation.CompletionSelector Instance = new Operation.CompletionSelector();
        }
        /// <summary>
        /// State of a task that awaits the collection's DisposeAsync once and completes when it
        /// does.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal struct DisposeStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine, IResumableStateMachine<TaskStateMachineData<Unit>>
        {
            public TaskStateMachineData<Unit> Data;
            public int ResumptionPoint;
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public System.Runtime.CompilerServices.TaskAwaiter awaiter;

            /// <summary>
            /// Awaits the collection's disposal, which cancels the running operations one by one.
            /// </summary>
            public void MoveNext()
            {
                try
                {
                    if (ResumptionPoint == 0)
                    {
                        // AsTask turns the ValueTask into a Task so a TaskAwaiter can be used;
                        // DisposeAsync is called only on the first MoveNext.
                        awaiter = @this.DisposeAsync().AsTask().GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            ResumptionPoint = 1;
                            // Registers the continuation; ResumptionPoint 1 makes the next
                            // MoveNext go straight to GetResult.
                            Data.MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                    }
                    ResumptionPoint = -1;
                    // Rethrows a failure from DisposeAsync so that it faults this task.
                    awaiter.GetResult();
                    Data.MethodBuilder.SetResult(null);
                }
                catch (Exception e)
                {
                    Data.MethodBuilder.SetException(e);
                }
            }

            public void SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine) => Data.MethodBuilder.SetStateMachine(stateMachine);

            int IResumableStateMachine<TaskStateMachineData<Unit>>.ResumptionPoint => (this).ResumptionPoint;
            TaskStateMachineData<Unit> IResumableStateMachine<TaskStateMachineData<Unit>>.Data
            {
                get => (this).Data;
                set => (this).Data = value;
            }
        }
        /// <summary>
        /// Class holding a DisposeStateMachine value so the machine can be stored on the heap and
        /// referenced.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class DisposeStateMachineBox
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Operation.DisposeStateMachine sm;
            public DisposeStateMachineBox(Operation.DisposeStateMachine sm)
            {
                (this).sm = sm;
            }
        }
        /// <summary>
        /// Async body that succeeds at once with unit; it ends the disposal sequence.
        /// </summary>
        [System.Serializable]
        internal sealed class DisposeDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal DisposeDone()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, (Unit) null);
            internal static readonly Operation.DisposeDone Instance = new Operation.DisposeDone();
        }
        /// <summary>
        /// Continuation that ignores its input and returns the immediate-success async.
        /// </summary>
        [System.Serializable]
        internal sealed class DisposeContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal DisposeContinuation()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _) => AsyncPrimitives.MakeAsync<Unit>(Operation.DisposeDone.Instance);
            internal static readonly Operation.DisposeContinuation Instance = new Operation.DisposeContinuation();
        }
        /// <summary>
        /// Runs the DisposeAsync await and then DisposeContinuation.
        /// </summary>
        [System.Serializable]
        internal sealed class DisposeBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal DisposeBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                {
                    (this).computation = computation;
                    (this).binder = binder;
                }
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
        /// <summary>
        /// Async counterpart of DisposeStateMachine: awaits DisposeAsync as a task and then
        /// finishes with unit.
        /// </summary>
        [System.Serializable]
        internal sealed class DisposeOperations : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.OperationsViewModel @this;
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // DisposeAsync is called when this body runs, that is when the async starts, not
                // when DisposeOperations is built; a failure from it comes out as an exception in
                // the async.
                FSharpAsync<Unit> computation = FSharpAsync.AwaitTask((this.@this).DisposeAsync().AsTask());
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = Operation.DisposeContinuation.Instance;
                return AsyncPrimitives.MakeAsync<Unit>(new Operation.DisposeBinder(computation, binder));
            }
        }
    }
}
