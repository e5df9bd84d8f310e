/*
 * Builds the result of a resource listing as resumable code and drives it with a dynamic state
 * machine. ListResourcesComputation reads McpMetadata.Resources, maps each ResourceInfo to a
 * ResourceEntry and wraps the list and its length in a Success result. ListResourcesWorkflow
 * places that computation, through GeneratorRunner, inside a try-with whose handler
 * (ExceptionToResultHandler) turns non-cancellation exceptions into an UnknownError failure result
 * and rethrows cancellation. ListResourcesResumption steps the machine: it completes the builder
 * with sm.Data.Result, registers an awaiter, or faults the builder. The ResumableStateMachine
 * passed by ref to each Invoke carries the shared state, mainly Data.Result and
 * ResumptionDynamicInfo.ResumptionData.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using IcedTasks;
using Vallavan.Basis;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace ReloadWorkspaceTasks
{
    internal static class ListResourcesStateMachines
    {
        /// <summary>
        /// Stateless mapping function from a ResourceInfo to a ResourceEntry, so the single shared
        /// Instance can be reused for every call to ListModule.Map.
        /// </summary>
        [Serializable]
        internal sealed class ResourceEntryConverter : FSharpFunc<McpMetadata.ResourceInfo, ListResourcesMcpData.ResourceEntry>
        {
            internal static readonly ResourceEntryConverter Instance = new ResourceEntryConverter();

            [DebuggerNonUserCode]
            internal ResourceEntryConverter()
            {
            }

            public override ListResourcesMcpData.ResourceEntry Invoke(McpMetadata.ResourceInfo r)
            {
                // Fields are passed by position (uri, name, title, description, MIME type), so
                // this order must match the ResourceEntry constructor or values land in the wrong
                // fields.
                return new ListResourcesMcpData.ResourceEntry(r.ResourceUri, r.ResourceName, r.ResourceTitle, r.ResourceDescription, r.ResourceMimeType);
            }
        }

        /// <summary>
        /// Holds a finished Success result and, when run against a state machine, writes it into
        /// sm.Data.Result and reports completion.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ListResultSetter
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public McpData.Result<ListResourcesMcpData.ListResourcesResult> value;

            public ListResultSetter(McpData.Result<ListResourcesMcpData.ListResourcesResult> value)
            {
                this.value = value;
            }

            internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> sm)
            {
                sm.Data.Result = this.value;
                // Returning true tells TryWithDynamic, and then ListResourcesResumption.MoveNext,
                // that the step finished without suspending, so MoveNext calls SetResult with the
                // value just stored.
                return true;
            }
        }

        /// <summary>
        /// Does all of the listing work the moment it is invoked with unit; the code it returns
        /// only stores the already-built value, so no step of this computation ever suspends.
        /// </summary>
        [Serializable]
        internal sealed class ListResourcesComputation : FSharpFunc<Microsoft.FSharp.Core.Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>>
        {
            internal static readonly ListResourcesComputation Instance = new ListResourcesComputation();

            [DebuggerNonUserCode]
            internal ListResourcesComputation()
            {
            }

            public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The metadata array becomes an F# list and is then mapped, keeping the source
                // order; for example, three resources give three entries in the same order, and an
                // empty array gives an empty list.
                FSharpList<ListResourcesMcpData.ResourceEntry> entries = ListModule.Map<McpMetadata.ResourceInfo, ListResourcesMcpData.ResourceEntry>(ResourceEntryConverter.Instance, Microsoft.FSharp.Collections.ArrayModule.ToList<McpMetadata.ResourceInfo>(McpMetadata.Resources));
                // The count comes from the list itself, so it always matches the entries: three
                // resources give a count of 3, none give 0 with an empty list.
                var result = new ListResourcesMcpData.ListResourcesResult(entries.Length, entries);
                // This path only ever produces Success; a failure result can come only from the
                // exception handler in the surrounding try-with.
                McpData.Result<ListResourcesMcpData.ListResourcesResult> r2 = McpData.Result<ListResourcesMcpData.ListResourcesResult>.NewSuccess(result);
                // Wrapping the setter in a ResumableCode delegate postpones the write to the state
                // machine until the code is invoked with a concrete sm.
                return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>(new ListResultSetter(r2).Invoke);
            }
        }

        /// <summary>
        /// Puts off calling a code generator until the state machine runs, then immediately runs
        /// the generated code on the same state machine.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class GeneratorRunner
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Microsoft.FSharp.Core.Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>> generator;

            public GeneratorRunner(FSharpFunc<Microsoft.FSharp.Core.Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>> generator)
            {
                this.generator = generator;
            }

            internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> sm)
            {
                // Calling the generator here, rather than when the workflow is assembled, means an
                // exception thrown while building the list happens inside TryWithDynamic and
                // reaches the catch handler. Unit is passed as null.
                return this.generator.Invoke((Microsoft.FSharp.Core.Unit)null).Invoke(ref sm);
            }
        }

        /// <summary>
        /// Same shape as ListResultSetter, used by the exception handler to store the failure
        /// result it built and report completion.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FailureResultSetter
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public McpData.Result<ListResourcesMcpData.ListResourcesResult> value;

            public FailureResultSetter(McpData.Result<ListResourcesMcpData.ListResourcesResult> value)
            {
                this.value = value;
            }

            internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> sm)
            {
                sm.Data.Result = value;
                return true;
            }
        }

        /// <summary>
        /// Catch handler for the workflow: turns an exception into code that either stores a
        /// failure result or rethrows, depending on whether Ex.isCancel accepts the exception.
        /// </summary>
        [Serializable]
        internal sealed class ExceptionToResultHandler : FSharpFunc<System.Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>>
        {
            internal static readonly ExceptionToResultHandler Instance = new ExceptionToResultHandler();

            [DebuggerNonUserCode]
            internal ExceptionToResultHandler()
            {
            }

            public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>> Invoke(System.Exception ex)
            {
                // Exceptions that Ex.isCancel accepts skip this branch and are rethrown below
                // instead of being turned into a result.
                if (!Ex.isCancel(ex))
                {
                    // The failure carries McpErrorModule.detailOf(ex) with McpError.UnknownError,
                    // and the task then completes normally with this failure value rather than
                    // faulting.
                    McpData.Result<ListResourcesMcpData.ListResourcesResult> err = McpErrorModule.failureWith<ListResourcesMcpData.ListResourcesResult>(McpErrorModule.detailOf(ex), McpError.UnknownError);
                    return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>(new FailureResultSetter(err).Invoke);
                }

                // ExceptionDispatchInfo rethrows the same exception with its original stack trace;
                // it leaves TryWithDynamic and reaches MoveNext's catch, which passes it to
                // SetException. AsyncTaskMethodBuilder marks the task canceled when that exception
                // is an OperationCanceledException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
                // Cannot be reached because Throw always throws; it exists only to satisfy the
                // return type.
                return null;
            }
        }

        /// <summary>
        /// Pairs a computation with its catch handler so that the try-with can be stored as a
        /// single ResumableCode delegate.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class TryWithHandler
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<System.Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>> catchHandler;

            public TryWithHandler(
            ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>> computation,
            FSharpFunc<System.Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>> catchHandler)
            {
                this.computation = computation;
                this.catchHandler = catchHandler;
            }

            internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> sm)
            {
                // TryWithDynamic runs the computation and, if it throws, runs the handler's code
                // on the same sm; its bool passes straight through, true for completed and false
                // for suspended.
                return ResumableCode.TryWithDynamic<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>(ref sm, this.computation, this.catchHandler);
            }
        }

        /// <summary>
        /// Entry point of the resource listing: invoking it with unit gives the whole try-with code
        /// that the dynamic state machine runs.
        /// </summary>
        [Serializable]
        internal sealed class ListResourcesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>>
        {
            internal static readonly ListResourcesWorkflow Instance = new ListResourcesWorkflow();

            [DebuggerNonUserCode]
            internal ListResourcesWorkflow()
            {
            }

            public override ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Only a GeneratorRunner is created here; ListResourcesComputation.Instance is not
                // called yet, which keeps the listing work inside the try block.
                ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>> computation = new GeneratorRunner(ListResourcesComputation.Instance).Invoke;
                FSharpFunc<System.Exception, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>> catchHandler = ExceptionToResultHandler.Instance;
                // The computation is the protected body and the handler applies only to exceptions
                // raised while it runs, including those from building the entries.
                return new ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>(new TryWithHandler(computation, catchHandler).Invoke);
            }
        }

        /// <summary>
        /// Runs a generator with unit and then the code it returns against the given state machine,
        /// returning that code's completion flag.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class GeneratorInvoker
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Microsoft.FSharp.Core.Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>> generator;

            public GeneratorInvoker(FSharpFunc<Microsoft.FSharp.Core.Unit, ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>>> generator)
            {
                this.generator = generator;
            }

            internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> sm)
            {
                return this.generator.Invoke((Microsoft.FSharp.Core.Unit)null).Invoke(ref sm);
            }
        }

        /// <summary>
        /// Forwards the state machine by ref to a stored ResumableCode and returns its completion
        /// flag unchanged.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class CodeRunner
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>> code;

            public CodeRunner(ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>, McpData.Result<ListResourcesMcpData.ListResourcesResult>> code)
            {
                this.code = code;
            }

            internal bool Invoke(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> sm)
            {
                return this.code.Invoke(ref sm);
            }
        }

        /// <summary>
        /// Dynamic driver for the state machine: each MoveNext runs one step of the resumption
        /// function and then completes, schedules or faults the task's AsyncTaskMethodBuilder.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ListResourcesResumption : ResumptionDynamicInfo<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>>
        {
            /// <summary>
            /// A copy of the starting function kept next to the base class's ResumptionFunc;
            /// MoveNext reads the base property, not this field.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> initialResumptionFunc;

            public ListResourcesResumption(ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> resumptionFunc)
                : base(resumptionFunc)
            {
                initialResumptionFunc = resumptionFunc;
            }

            public override void MoveNext(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> sm)
            {
                // The caught exception is kept here so that SetException is called after the
                // try/catch has ended, not from inside the catch block.
                System.Exception previousException = null;
                try
                {
                    // Cleared before each step so that an awaiter left by an earlier step can't be
                    // mistaken for a new suspension.
                    sm.ResumptionDynamicInfo.ResumptionData = null;
                    // True means the step finished. With the setters in this class both returning
                    // true, this is the path for both success and converted failure, and SetResult
                    // publishes whatever is in sm.Data.Result.
                    if (this.ResumptionFunc.Invoke(ref sm))
                    {
                        sm.Data.MethodBuilder.SetResult(sm.Data.Result);
                    }
                    else
                    {
                        // False means the code suspended and should have left its awaiter in
                        // ResumptionData. If that value is not an ICriticalNotifyCompletion,
                        // including null, no continuation is registered here.
                        object _cont = sm.ResumptionDynamicInfo.ResumptionData;
                        ICriticalNotifyCompletion awaiter = _cont as ICriticalNotifyCompletion;
                        if (awaiter != null)
                        {
                            // The builder schedules this state machine so that MoveNext runs again
                            // when the awaiter completes; sm is passed by ref so that the builder
                            // works on the same instance.
                            sm.Data.MethodBuilder.AwaitOnCompleted<ICriticalNotifyCompletion, ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>>>(ref awaiter, ref sm);
                        }
                    }
                }
                catch (System.Exception exception)
                {
                    // A RuntimeWrappedException is unwrapped so that the task faults with the
                    // object that was actually thrown, not the wrapper.
                    previousException = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? (System.Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                }
                // The builder is faulted only when a step threw; normal and suspended steps leave
                // previousException null.
                if (!(previousException is null))
                {
                    sm.Data.MethodBuilder.SetException(previousException);
                }
            }

            /// <summary>
            /// Passes the boxed state machine to the builder, as IAsyncStateMachine requires, so
            /// that the builder can resume it later.
            /// </summary>
            public override void SetStateMachine(ref ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ListResourcesMcpData.ListResourcesResult>, AsyncTaskMethodBuilder<McpData.Result<ListResourcesMcpData.ListResourcesResult>>>> sm, IAsyncStateMachine state)
            {
                sm.Data.MethodBuilder.SetStateMachine(state);
            }
        }
    }
}
