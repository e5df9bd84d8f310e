/*
 * Checks one request's object source text as a cancellable task and produces a result object
 * instead of letting parse errors escape. CheckObjectSourceEntry wraps the whole check in an outer
 * try/with whose handler turns any non-cancellation exception into an UnknownError failure.
 * CheckObjectSourceBody rejects missing source, reads the header descriptor from the first line,
 * normalises line ends, then runs the parser inside an inner try/with. That inner handler turns a
 * ParseException into a single diagnostic. Every path ends in a setter that writes sm.Data.Result
 * and returns true, and ResumptionInfo hands that result to the task's method builder.
 */
using Vallavan.Services.ModelContextProtocol.Tools;
using Microsoft.FSharp.Core;

namespace ReloadWorkspaceTasks
{
    /// <summary>
    /// Groups the closure objects that together form one resumable computation. They never call
    /// each other directly. Each object holds the values it needs and is linked to the others as an
    /// FSharpFunc or a ResumableCode delegate. The shared state machine, passed by reference,
    /// carries the result from the innermost setter out to the method builder.
    /// </summary>
    internal static class CheckObjectSourceContinuations
    {
        /// <summary>
        /// Ends the missing-source path. CheckObjectSourceBody builds it around the "source is
        /// required" failure, so despite its name it carries a failure Result, and it completes the
        /// task with that value without parsing anything.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SuccessResultSetter
        {
            /// <summary>
            /// The fully built Result to publish. It is fixed at construction, so Invoke only
            /// copies it and has no work left that could throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> value;

            /// <summary>
            /// Keeps the Result given by CheckObjectSourceBody. No check is made, so a null value
            /// would be stored and later passed to SetResult unchanged.
            /// </summary>
            public SuccessResultSetter(global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Runs as a ResumableCode step. It writes the stored value into the state machine's
            /// data and reports synchronous completion, so no awaiter is ever recorded on this
            /// path.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // This shared slot is the only way the outcome reaches ResumptionInfo.MoveNext,
                // which reads sm.Data.Result when the resumption function returns true.
                sm.Data.Result = value;
                // True tells the enclosing TryWithDynamic and MoveNext that the code has finished
                // rather than suspended. MoveNext then calls SetResult instead of looking for an
                // awaiter.
                return true;
            }
        }

        /// <summary>
        /// Ends the path where parsing succeeded. SuccessCodeFactory creates it around a Success
        /// Result whose flag is true and whose diagnostic list is empty.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnResultSetter
        {
            /// <summary>
            /// The successful Result produced after parsing returned normally. It is copied into
            /// the state machine data when Invoke runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> value;

            /// <summary>
            /// Keeps the prebuilt success Result. Building it before Invoke means the setter step
            /// itself does nothing but assign.
            /// </summary>
            public ReturnResultSetter(global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Publishes the parse-success Result and reports completion, so the inner try/with
            /// sees its body finish and its handler is not called.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // Overwrites whatever sm.Data.Result held before. On this path nothing earlier in
                // the chain has set it.
                sm.Data.Result = value;
                // Completion is reported at once because the success path has no awaited
                // operation.
                return true;
            }
        }

        /// <summary>
        /// Defers parsing until SuccessGeneratorRunner calls it from inside ParseErrorTryCatch.
        /// Because of that, a ParseException raised by the parser occurs within the try region and
        /// reaches ParseExceptionHandler. If parsing ran when CheckObjectSourceBody built this
        /// object, the exception would go to the outer handler instead.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SuccessCodeFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>
        {
            /// <summary>
            /// Header descriptor read from the first source line, or null (F# None) when that line
            /// did not parse as a header. It is copied as is into the result.
            /// </summary>
            public FSharpOption<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.ObjectDescriptorInfo> descriptorInfo;
            /// <summary>
            /// Line-end-normalised form of the request text. Its sourceText is what the parser
            /// reads, so parser offsets refer to this text and not to the caller's.
            /// </summary>
            public global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceHelpers.NormalisedSource source;

            /// <summary>
            /// Captures the header info and the normalised source. Both were already computed by
            /// CheckObjectSourceBody, so the constructor does no work.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SuccessCodeFactory(FSharpOption<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.ObjectDescriptorInfo> descriptorInfo, global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceHelpers.NormalisedSource source)
            {
                this.descriptorInfo = descriptorInfo;
                this.source = source;
            }

            /// <summary>
            /// Called with unit. It parses the normalised text and, if no exception is thrown,
            /// returns code that publishes a success Result with a true flag, the captured
            /// descriptor and no diagnostics.
            /// </summary>
            public override global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Parses the whole normalised text. A ParseException thrown here leaves this
                // method before any result is built, and control passes to ParseExceptionHandler.
                global::Vallavan.Syntax.AlObject navigation = Vallavan.ObjectParser.Parser.ParseObjectSource(source.sourceText);
                // Flag true with an empty F# list of DiagnosticInfo. For example, text that parses
                // cleanly gives (true, header info or None, []).
                Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult result = new Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult(true, descriptorInfo, Microsoft.FSharp.Collections.ListModule.Empty<Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.DiagnosticInfo>());
                // Wraps the check result in Result.Success, the same case the parse-error path
                // uses. Callers therefore tell valid source from invalid source by the flag and
                // diagnostics, not by the Result case.
                global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> result2 = global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>.NewSuccess(result);
                // Returns a ResumableCode bound to ReturnResultSetter.Invoke.
                // SuccessGeneratorRunner runs it straight away against the same state machine.
                return new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.ReturnResultSetter(result2).Invoke);
            }
        }

        /// <summary>
        /// Turns a unit-to-ResumableCode function into a ResumableCode step. The computation is
        /// built only when the step runs, inside whatever try region holds this step.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SuccessGeneratorRunner
        {
            /// <summary>
            /// The factory called on each Invoke. Here it is the SuccessCodeFactory built by
            /// CheckObjectSourceBody.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> generator;

            /// <summary>
            /// Stores the factory without calling it, so no parsing happens at construction time.
            /// </summary>
            public SuccessGeneratorRunner(global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> generator)
            {
                this.generator = generator;
            }

            /// <summary>
            /// Runs the factory and then the code it returns, passing on that code's completion
            /// flag unchanged.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // The null cast is how F# represents the unit value at run time. Passing sm by
                // reference lets the inner code write the caller's state machine data rather than
                // a copy.
                return generator.Invoke((global::Microsoft.FSharp.Core.Unit)null).Invoke(ref sm);
            }
        }

        /// <summary>
        /// Ends the parse-failure path. ParseExceptionHandler builds it around a Success Result
        /// whose flag is false and whose list holds one diagnostic.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ErrorResultSetter
        {
            /// <summary>
            /// The Result describing the rejected source. It is built in the handler, so Invoke
            /// only has to store it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> value;

            /// <summary>
            /// Keeps the Result made from the parse exception. Like the other setters, it stores
            /// whatever it is given without checking.
            /// </summary>
            public ErrorResultSetter(global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Publishes the parse-failure Result and reports completion. The inner try/with
            /// therefore ends normally and the outer handler never sees the ParseException.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // Writes the diagnostic-bearing result into the shared slot that MoveNext later
                // passes to SetResult.
                sm.Data.Result = value;
                // Returning true after a caught exception means the caught failure is treated as a
                // finished computation, not a suspension.
                return true;
            }
        }

        /// <summary>
        /// Catch handler for the inner try/with. It converts a ParseException into a located
        /// diagnostic and rethrows any other exception so the outer handler can deal with it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ParseExceptionHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>
        {
            /// <summary>
            /// The caller's original request. Its unnormalised text is used for line, column and
            /// the nearby snippet, so positions match what the caller sent.
            /// </summary>
            public global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.Request request;
            /// <summary>
            /// Header descriptor read before parsing. It is copied into the failure result so
            /// header info is still reported when the body fails to parse.
            /// </summary>
            public FSharpOption<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.ObjectDescriptorInfo> descriptorInfo;
            /// <summary>
            /// The normalised source the parser read. It is needed to interpret the exception,
            /// whose offset refers to this text.
            /// </summary>
            public global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceHelpers.NormalisedSource source;

            /// <summary>
            /// Captures the three values used to rebuild the diagnostic. Nothing is computed until
            /// an exception arrives.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ParseExceptionHandler(global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.Request request, FSharpOption<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.ObjectDescriptorInfo> descriptorInfo, global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceHelpers.NormalisedSource source)
            {
                this.request = request;
                this.descriptorInfo = descriptorInfo;
                this.source = source;
            }

            /// <summary>
            /// Given the exception thrown by the guarded code, it returns code that publishes a
            /// failure report for ParseException, or it rethrows for anything else.
            /// </summary>
            public override global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> Invoke(global::System.Exception exception)
            {
                // A pattern-less type test: any exception other than ParseException yields null
                // and skips the diagnostic branch.
                global::Vallavan.ObjectParser.Parser.ParseException parseException = exception as global::Vallavan.ObjectParser.Parser.ParseException;
                if (parseException != null)
                {
                    // Builds the diagnostic from the normalised text, the text whose offsets the
                    // exception refers to.
                    global::Vallavan.ObjectParser.ParseDiagnostic diagnostic = global::Vallavan.ObjectParser.ParseDiagnosticModule.ofException(source.sourceText, parseException);
                    // Maps the diagnostic's offset in the normalised text back to an offset in the
                    // caller's text. The helper receives the whole NormalisedSource for this
                    // mapping.
                    int callerOffset = global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceHelpers.callerOffset(source, diagnostic.Offset);
                    // Line and column are computed on request.sourceText with the mapped offset,
                    // so both the offset and the text it indexes are the caller's.
                    global::System.Tuple<int, int> lineAndColumn = global::Vallavan.ObjectParser.ParseDiagnosticModule.lineAndColumn(request.sourceText, callerOffset);
                    // Unpacks the tuple from lineAndColumn: Item1 is the line and Item2 the
                    // column, in whatever numbering that helper uses.
                    int line = lineAndColumn.Item1;
                    int column = lineAndColumn.Item2;
                    // Combines the parser's message and token with the caller-relative offset,
                    // line and column, plus a snippet of the original text near that offset from
                    // the near helper.
                    global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.DiagnosticInfo diag = new global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.DiagnosticInfo(diagnostic.Message, callerOffset, line, column, diagnostic.Token, Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceHelpers.near(request.sourceText, callerOffset));
                    // Flag false with exactly one diagnostic. The parser stops at the first
                    // exception, so a failed check here never reports more than one entry.
                    Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult result = new Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult(false, descriptorInfo, Microsoft.FSharp.Collections.ListModule.Singleton(diag));
                    // A parse error still counts as a successful check, wrapped in Success. Only
                    // missing input and unexpected exceptions produce McpError failures.
                    global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> result2 = global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>.NewSuccess(result);
                    // Hands the failure report to ErrorResultSetter, which stores it and completes
                    // without suspending.
                    return new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.ErrorResultSetter(result2).Invoke);
                }
                // Rethrows with ExceptionDispatchInfo so the original stack trace survives. The
                // exception leaves the inner try/with and reaches UnknownErrorHandler through
                // GuardedCodeWithHandler.
                global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                // Never reached because Throw always throws. It exists only to satisfy the
                // method's return type.
                return null;
            }
        }

        /// <summary>
        /// Puts a try/with around the parse step. Its computation runs the SuccessCodeFactory code,
        /// and its handler is the ParseExceptionHandler made for the same request.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ParseErrorTryCatch
        {
            /// <summary>
            /// The guarded code, a SuccessGeneratorRunner delegate whose parse call may throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> computation;

            /// <summary>
            /// The handler given any exception escaping the computation. Its returned code runs on
            /// the same state machine.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> catchHandler;

            /// <summary>
            /// Pairs the guarded code with its handler. Neither one runs until Invoke.
            /// </summary>
            public ParseErrorTryCatch(global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> catchHandler)
            {
                this.computation = computation;
                this.catchHandler = catchHandler;
            }

            /// <summary>
            /// Runs the try/with step and returns its completion flag.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // FSharp.Core's dynamic try/with. It runs the computation and, if that throws,
                // calls the handler and runs the code the handler returns. A handler that rethrows
                // sends the exception out to the enclosing try/with.
                return global::Microsoft.FSharp.Core.CompilerServices.ResumableCode.TryWithDynamic<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(ref sm, computation, catchHandler);
            }
        }

        /// <summary>
        /// Main body of the check, run inside the outer try/with. It validates the request, gathers
        /// header info, normalises the text, and then builds the inner parse try/with instead of
        /// parsing directly.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CheckObjectSourceBody : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>
        {
            /// <summary>
            /// The incoming request. It may be null, which Invoke tests before reading sourceText.
            /// </summary>
            public global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.Request request;

            /// <summary>
            /// Captures the request. All checks wait until Invoke, so they run under the outer
            /// handler.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CheckObjectSourceBody(global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.Request request)
            {
                this.request = request;
            }

            /// <summary>
            /// Returns one of two codes: a SuccessResultSetter for missing source, or a
            /// ParseErrorTryCatch that parses and reports. The header read and the normalisation
            /// happen here, outside the inner try but inside the outer one.
            /// </summary>
            public override global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Copies the request to a local and turns its null test into a flag. For example,
                // a null request sets num to 1 and a present one sets it to 0.
                global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.Request value = request;
                int num;
                if ((object)value == null)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                // The || short-circuits on num being 1, so sourceText is never read from a null
                // request. Null, empty and whitespace-only text such as "  \n" all fail here too.
                if (num != 0 || string.IsNullOrWhiteSpace(request.sourceText))
                {
                    // Builds a failure carrying the message "source is required" and the
                    // MissingRequiredProperty error kind, the same outcome for a null request and
                    // for blank text.
                    global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> failure = global::Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWith<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>("source is required", global::Vallavan.Services.ModelContextProtocol.Data.McpError.MissingRequiredProperty);
                    // Returns at once with the failure stored by SuccessResultSetter, skipping
                    // header parsing, normalisation and the inner try/with.
                    return new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.SuccessResultSetter(failure).Invoke);
                }
                // Parses only the first line as an object header. On a match it builds
                // ObjectDescriptorInfo from the reference's object kind, its optional id and the
                // name. A non-matching first line leaves descriptorInfo null (None) and the check
                // still goes on.
                FSharpOption<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.ObjectDescriptorInfo> descriptorInfo = Vallavan.ObjectParser.Parser.ParseObjectHeaderLine(Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceHelpers.firstLine(request.sourceText)) is FSharpOption<Vallavan.Syntax.ObjectDescriptor> { Value: var info }
                    ? FSharpOption<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.ObjectDescriptorInfo>.Some(new global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.ObjectDescriptorInfo(global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKindModule.toData(Vallavan.Services.ModelContextProtocol.Tools.PrismToolServiceHelper.objectTypeOfRef(info.Reference)), Vallavan.Services.ModelContextProtocol.Tools.PrismToolServiceHelper.tryObjectId(info.Reference), info.Name))
                    : null;
                // Normalises line ends after validation and header reading. The resulting
                // NormalisedSource is shared by the success factory and the parse handler so their
                // offsets agree.
                Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceHelpers.NormalisedSource source = Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceHelpers.normaliseLineEnds(request.sourceText);
                // Builds the deferred parse step. Parsing does not start here, so its exceptions
                // are raised later inside ParseErrorTryCatch.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> generator = new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.SuccessCodeFactory(descriptorInfo, source);
                // Adapts the factory into ResumableCode for TryWithDynamic, which needs code
                // rather than a function.
                global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> code = new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.SuccessGeneratorRunner(generator).Invoke);
                // A new handler per request, holding that request's text and normalised source for
                // locating the error.
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> catchHandler = new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.ParseExceptionHandler(request, descriptorInfo, source);
                // Returns the inner try/with as the body's code. BodyGeneratorRunner runs it at
                // once on the same state machine.
                return new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.ParseErrorTryCatch(code, catchHandler).Invoke);
            }
        }

        /// <summary>
        /// Adapts the body factory into a ResumableCode step, so CheckObjectSourceBody's validation
        /// and setup run inside GuardedCodeWithHandler's try region.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BodyGeneratorRunner
        {
            /// <summary>
            /// The function called when this step runs. In the shown chain it is a
            /// CheckObjectSourceBody.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> generator;

            /// <summary>
            /// Stores the body factory. Nothing about the request is examined at construction time.
            /// </summary>
            public BodyGeneratorRunner(global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> generator)
            {
                this.generator = generator;
            }

            /// <summary>
            /// Invokes the body and then the code it returns, passing on that code's completion
            /// flag.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // Unit is passed as null, its run-time value. Any exception from the body, such as
                // one from header parsing or normalisation, passes through here to the outer
                // handler.
                return generator.Invoke((global::Microsoft.FSharp.Core.Unit)null).Invoke(ref sm);
            }
        }

        /// <summary>
        /// Ends the unexpected-exception path. UnknownErrorHandler builds it around an UnknownError
        /// failure.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FailureResultSetter
        {
            /// <summary>
            /// The failure Result derived from an unexpected exception, stored until Invoke copies
            /// it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> value;

            /// <summary>
            /// Keeps the failure built by UnknownErrorHandler.
            /// </summary>
            public FailureResultSetter(global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Publishes the failure and reports completion. The task then completes normally with
            /// that value instead of faulting.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // Writes the UnknownError failure into the shared result slot read by MoveNext.
                sm.Data.Result = value;
                // Signals completion, so the outer try/with treats the exception as handled.
                return true;
            }
        }

        /// <summary>
        /// Outer catch handler. It lets cancellation propagate and converts every other exception
        /// into an UnknownError result. Rethrows from ParseExceptionHandler also arrive here.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnknownErrorHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>
        {
            /// <summary>
            /// Has no state, so the single shared Instance is enough.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnknownErrorHandler()
            {
            }

            /// <summary>
            /// Decides between propagating the exception and returning code that reports it as an
            /// UnknownError failure.
            /// </summary>
            public override global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> Invoke(global::System.Exception ex)
            {
                // Tests with the Ex.isCancel helper, so only the exceptions it classes as
                // cancellation bypass conversion.
                if (global::Vallavan.Basis.Ex.isCancel(ex))
                {
                    // Rethrows with its stack trace intact. MoveNext catches it and calls
                    // SetException. If it is an OperationCanceledException, AsyncTaskMethodBuilder
                    // then marks the task canceled rather than faulted.
                    global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
                    // Never reached because Throw always throws. It satisfies the return type.
                    return null;
                }
                // Uses detailOf to turn the exception into the failure detail text, tagged
                // UnknownError, so callers get a Result instead of a faulted task.
                global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult> result = global::Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.failureWith<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>(global::Vallavan.Services.ModelContextProtocol.Data.McpErrorModule.detailOf(ex), global::Vallavan.Services.ModelContextProtocol.Data.McpError.UnknownError);
                // Returns code that stores the failure through FailureResultSetter and completes.
                return new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.FailureResultSetter(result).Invoke);
            }

            /// <summary>
            /// A single shared handler instance. It holds no per-request data, so
            /// CheckObjectSourceEntry reuses it instead of allocating one per call.
            /// </summary>
            internal static readonly global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.UnknownErrorHandler Instance = new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.UnknownErrorHandler();
        }

        /// <summary>
        /// The outer try/with. It guards the whole body with UnknownErrorHandler, so validation,
        /// header parsing, normalisation and exceptions rethrown by the parse handler all end up as
        /// results or propagated cancellations.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GuardedCodeWithHandler
        {
            /// <summary>
            /// The guarded code, a BodyGeneratorRunner delegate around CheckObjectSourceBody.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> computation;

            /// <summary>
            /// The outer handler, UnknownErrorHandler.Instance in the shown chain.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> catchHandler;

            /// <summary>
            /// Pairs the body code with its handler. Nothing runs until Invoke.
            /// </summary>
            public GuardedCodeWithHandler(global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> catchHandler)
            {
                this.computation = computation;
                this.catchHandler = catchHandler;
            }

            /// <summary>
            /// Runs the outer try/with and reports whether the computation finished.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // Same dynamic try/with as the inner one, one level out. An exception that
                // ParseExceptionHandler rethrows is caught here by UnknownErrorHandler.
                return global::Microsoft.FSharp.Core.CompilerServices.ResumableCode.TryWithDynamic<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(ref sm, computation, catchHandler);
            }
        }

        /// <summary>
        /// Top-level factory for the check. Each call builds a new body for the request and wraps
        /// it in the outer try/with.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CheckObjectSourceEntry : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>
        {
            /// <summary>
            /// The request passed on to CheckObjectSourceBody. It is not examined here, so a null
            /// request is handled by the body's own check.
            /// </summary>
            public global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.Request request;

            /// <summary>
            /// Stores the request only. The body and its guards are built on each Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CheckObjectSourceEntry(global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.Request request)
            {
                this.request = request;
            }

            /// <summary>
            /// Assembles the nesting from the outside in: outer try/with, body, inner try/with,
            /// setter. It returns the outermost ResumableCode.
            /// </summary>
            public override global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Creates the body as a deferred function so it runs inside the try region set up
                // below.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> body = new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.CheckObjectSourceBody(request);
                // Adapts the body for TryWithDynamic, which takes ResumableCode.
                global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> code = new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.BodyGeneratorRunner(body).Invoke);
                // Takes the shared stateless handler instead of creating one.
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> catchHandler = CheckObjectSourceContinuations.UnknownErrorHandler.Instance;
                // The returned code runs the whole check when invoked against a state machine.
                return new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>(new global::ReloadWorkspaceTasks.CheckObjectSourceContinuations.GuardedCodeWithHandler(code, catchHandler).Invoke);
            }
        }

        /// <summary>
        /// Same adapter shape as the other generator runners, here for an entry-level factory. It
        /// calls the factory and then the code produced, on the same state machine.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EntryGeneratorRunner
        {
            /// <summary>
            /// The factory called on each Invoke. Its resulting code runs immediately.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> generator;

            /// <summary>
            /// Stores the factory without calling it.
            /// </summary>
            public EntryGeneratorRunner(global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>> generator)
            {
                this.generator = generator;
            }

            /// <summary>
            /// Builds and runs the code in one step and returns its completion flag.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // Unit is passed as null, its F# run-time form. The state machine is passed by
                // reference so results land in the caller's data.
                return generator.Invoke((global::Microsoft.FSharp.Core.Unit)null).Invoke(ref sm);
            }
        }

        /// <summary>
        /// Wraps an already built ResumableCode as a plain delegate target. It adds no behaviour
        /// beyond forwarding the state machine.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CodeRunner
        {
            /// <summary>
            /// The code to forward to, fixed at construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> code;

            /// <summary>
            /// Stores the code without running it.
            /// </summary>
            public CodeRunner(global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>> code)
            {
                this.code = code;
            }

            /// <summary>
            /// Forwards to the stored code and returns its flag unchanged.
            /// </summary>
            internal bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // The state machine is passed by reference, so writes to Data.Result reach the
                // caller's instance.
                return code.Invoke(ref sm);
            }
        }

        /// <summary>
        /// Drives the state machine through FSharp.Core's dynamic resumption. It runs the current
        /// resumption function, then completes, awaits or faults the task through the
        /// AsyncTaskMethodBuilder stored in the state machine data.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ResumptionInfo : global::Microsoft.FSharp.Core.CompilerServices.ResumptionDynamicInfo<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>>
        {
            /// <summary>
            /// The resumption function this object was created with, also handed to the base class.
            /// MoveNext calls the base class's ResumptionFunc property.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.CompilerServices.ResumptionFunc<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> initialResumptionFunc;
            /// <summary>
            /// Passes the starting function to the base, which uses it as the current
            /// ResumptionFunc that MoveNext invokes.
            /// </summary>
            internal ResumptionInfo(global::Microsoft.FSharp.Core.CompilerServices.ResumptionFunc<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> initialResumptionFunc) : base(initialResumptionFunc)
            {
                // Keeps its own copy of the starting function as well.
                this.initialResumptionFunc = initialResumptionFunc;
            }

            /// <summary>
            /// One step of the task. If the code finishes it publishes the result, if it suspended
            /// on an awaiter it schedules the next step, and if it threw it faults the builder.
            /// </summary>
            public override void MoveNext(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm)
            {
                // Stays null unless the try block throws, so SetException runs only for a caught
                // exception.
                global::System.Exception error = null;
                try
                {
                    // Clears leftover resumption data first. Otherwise a stale awaiter from an
                    // earlier step could be scheduled again after code that set nothing.
                    sm.ResumptionDynamicInfo.ResumptionData = null;
                    // True means the code finished. Every setter in this chain returns true, so a
                    // check that throws nothing escaping completes on its first MoveNext.
                    if (ResumptionFunc.Invoke(ref sm))
                    {
                        // Completes the task with whatever the last setter wrote. A value that was
                        // never set would be passed on as the default.
                        sm.Data.MethodBuilder.SetResult(sm.Data.Result);
                    }
                    else
                    {
                        // When the code returns false, a suspending await has left its awaiter in
                        // ResumptionData.
                        object resumptionData = sm.ResumptionDynamicInfo.ResumptionData;
                        // Only an ICriticalNotifyCompletion is scheduled. If the code returns
                        // false and leaves anything else, neither SetResult nor AwaitOnCompleted
                        // runs in this step.
                        if (resumptionData is global::System.Runtime.CompilerServices.ICriticalNotifyCompletion awaiter)
                        {
                            // Registers this state machine to have MoveNext called again when the
                            // awaiter completes, continuing from the ResumptionFunc set when the
                            // code suspended.
                            sm.Data.MethodBuilder.AwaitOnCompleted<global::System.Runtime.CompilerServices.ICriticalNotifyCompletion, global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>>>(ref awaiter, ref sm);
                        }
                    }
                }
                catch (global::System.Exception ex)
                {
                    // Unwraps RuntimeWrappedException so a thrown object that does not derive from
                    // Exception is reported as the wrapped object's own Exception rather than the
                    // wrapper.
                    error = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped
                        ? (global::System.Exception)wrapped.WrappedException
                        : ex;
                }
                // The builder is faulted outside the try, so an exception raised by SetResult or
                // AwaitOnCompleted inside it is also routed here.
                if (error != null)
                {
                    // Faults the task with the error. For a rethrown cancellation, the builder
                    // decides whether the task ends canceled or faulted.
                    sm.Data.MethodBuilder.SetException(error);
                }
            }

            /// <summary>
            /// Part of the async state machine protocol: the builder may pass a boxed copy of the
            /// state machine, and this method forwards it.
            /// </summary>
            public override void SetStateMachine(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceMcpData.CheckObjectSourceResult>>>> sm, global::System.Runtime.CompilerServices.IAsyncStateMachine state)
            {
                // Forwards the boxed state machine to the method builder, which needs it to resume
                // the right instance after an await.
                sm.Data.MethodBuilder.SetStateMachine(state);
            }
        }
    }
}
