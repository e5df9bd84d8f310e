/*
 * Builds, as chains of F# async function objects, the steps that run a SPARQL query against the
 * code graph service and deliver its text result to the view model. One chain reads the running
 * workflow's cancellation token, asks the service for a JSON result stream and reads that stream
 * into a Result of two strings. That chain runs inside a try-with whose handler turns any
 * exception into a result through hei. Another chain labels an operation view model with the
 * query, awaits the view model's ExecuteSparqlAsync and passes the Result to a handler. One
 * handler opens the text in a temporary file and another stores it in NodeOutput.
 */
using Serilog;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Sparql;

namespace IxdaRio.ViewModel.Internal
{
    internal static partial class CodeGraph
    {
        internal sealed partial class QueryWithToken : Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>>
        {
            /// <summary>
            /// Runs once the cancellation token is known. It copies the view model's service and
            /// the query, starts the service call, and returns an async that binds the result
            /// stream to ReadResultStream, which is built with both the query and this token. The
            /// token is passed on rather than read again, so reading the stream sees the same
            /// cancellation as the workflow that started the query.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> Invoke(System.Threading.CancellationToken cancellationToken)
            {
                // The service is read from the view model each time this runs, so the service
                // current when the workflow starts is used, not the one present when the function
                // object was built.
                Vallavan.Graph.ICodeGraphService service = @this.service;
                string sparqlQuery = query;
                Microsoft.FSharp.Control.FSharpAsync<Vallavan.Graph.SparqlResultsStream> execution;
                // A one-element list holding only Json, turned into the set of accepted formats on
                // the next line, so the service receives a set of size one.
                Microsoft.FSharp.Collections.FSharpList<Vallavan.Graph.SparqlResultsFormat> formats = Microsoft.FSharp.Collections.FSharpList<Vallavan.Graph.SparqlResultsFormat>.Cons(Vallavan.Graph.SparqlResultsFormat.Json, Microsoft.FSharp.Collections.FSharpList<Vallavan.Graph.SparqlResultsFormat>.Empty);
                // The service call happens inside Invoke, so a synchronous throw surfaces while
                // this function runs. In the chain built by DelayedQueryWithToken, that point
                // still lies inside the try-with, so the throw reaches the exception handler.
                execution = service.ExecuteSparqlAsync(sparqlQuery, new Microsoft.FSharp.Collections.FSharpSet<Vallavan.Graph.SparqlResultsFormat>((System.Collections.Generic.IEnumerable<Vallavan.Graph.SparqlResultsFormat>)formats));
                Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.SparqlResultsStream, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>> continuation = new ReadResultStream(query, cancellationToken);
                // MakeAsync wraps BindQueryResults, holding the pending execution and its
                // continuation, into an async that does nothing until it is awaited.
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>(new CodeGraph.BindQueryResults(execution, continuation));
            }
        }
        /// <summary>
        /// An activation step that runs a computation yielding a CancellationToken and feeds that
        /// token into binder. The whole step produces a Result of two strings. QueryWithTokenBody
        /// uses it to put the token lookup ahead of the query.
        /// </summary>
        [System.Serializable]
        internal sealed class BindCancellationToken : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<System.Threading.CancellationToken> computation;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal BindCancellationToken(Microsoft.FSharp.Control.FSharpAsync<System.Threading.CancellationToken> computation, Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>> ctxt)
            {
                // Bind runs computation with ctxt's continuations and, on success, runs the async
                // that binder returns for the token. A failure in either part therefore reaches
                // the same ctxt.
                return AsyncPrimitives.Bind<Microsoft.FSharp.Core.FSharpResult<string, string>, System.Threading.CancellationToken>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Delayed body for the guarded query: when invoked, it composes reading the current
        /// cancellation token with QueryWithToken for this view model and query.
        /// </summary>
        [System.Serializable]
        internal sealed class QueryWithTokenBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public string query;
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // FSharpAsync.CancellationToken yields the token of whatever workflow is running
                // this async, not a new one. Cancelling the outer run therefore reaches the
                // service call and the stream reader.
                Microsoft.FSharp.Control.FSharpAsync<System.Threading.CancellationToken> tokenComputation = global::Microsoft.FSharp.Control.FSharpAsync.CancellationToken;
                // A new QueryWithToken per run, holding the view model and query, receives the
                // token once it is known.
                Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>> binder = new QueryWithToken(@this, query);
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>(new CodeGraph.BindCancellationToken(tokenComputation, binder));
            }
            internal QueryWithTokenBody(IxdaRio.ViewModel.CodeGraphServiceViewModel @this, string query)
            {
                this.@this = @this;
                this.query = query;
            }
        }
        /// <summary>
        /// Completes an async at once with the Result given at construction, with no service call,
        /// like a plain return of that value.
        /// </summary>
        [System.Serializable]
        internal sealed class SucceedWithResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpResult<string, string> value;

            [System.Diagnostics.DebuggerNonUserCode]
            internal SucceedWithResult(Microsoft.FSharp.Core.FSharpResult<string, string> value)
            {
                this.value = value;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>> ctxt)
            {
                // Success passes value to ctxt's success continuation, so whatever awaits this
                // async resumes with it directly.
                return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>>.Success(ctxt, value);
            }
        }
        [System.Serializable]
        internal sealed class SucceedWithStoredResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpResult<string, string> value;

            [System.Diagnostics.DebuggerNonUserCode]
            internal SucceedWithStoredResult(Microsoft.FSharp.Core.FSharpResult<string, string> value)
            {
                this.value = value;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>> ctxt)
            {
                // This succeeds immediately with the stored result, in the same way as SucceedWithResult.
                return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>>.Success(ctxt, value);
            }
        }
        /// <summary>
        /// Exception filter for TryExecuteSparql. It answers Some for every exception, so no
        /// exception passes through. Each one becomes whatever async hei returns for this view
        /// model and that exception.
        /// </summary>
        [System.Serializable]
        internal sealed class ExecuteSparqlExceptionHandler : Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public override Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>> Invoke(System.Exception exn)
            {
                // Under F# try-with, a None here would let the exception propagate. Because this
                // always returns Some, failures reach callers as the Result that hei's async
                // produces.
                return Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>>.Some(CodeGraph.hei(@this, exn));
            }
            internal ExecuteSparqlExceptionHandler(IxdaRio.ViewModel.CodeGraphServiceViewModel @this)
            {
                this.@this = @this;
            }
        }
        /// <summary>
        /// Wraps a Result-producing computation in a try-with whose catch clause is an
        /// ExecuteSparqlExceptionHandler for the same view model.
        /// </summary>
        [System.Serializable]
        internal sealed class TryExecuteSparql : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> computation;

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<string, string>> ctxt)
            {
                // A new handler is created for each run, each capturing the same view model, so no
                // handler state is shared between runs.
                return AsyncPrimitives.TryWith<Microsoft.FSharp.Core.FSharpResult<string, string>>(ctxt, computation, new ExecuteSparqlExceptionHandler(@this));
            }
            internal TryExecuteSparql(IxdaRio.ViewModel.CodeGraphServiceViewModel @this, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> computation)
            {
                this.@this = @this;
                this.computation = computation;
            }
        }
        /// <summary>
        /// Builds the guarded query for one view model and query string: a delayed body that
        /// fetches the token and queries the service, placed inside TryExecuteSparql.
        /// </summary>
        [System.Serializable]
        internal sealed class DelayedQueryWithToken : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public string query;
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Delay keeps the body from being built until the try-with starts it. Without it,
                // QueryWithTokenBody and the service call could run, and throw, before the try
                // block exists, and the handler would never see the exception.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> delayed = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpResult<string, string>>(new CodeGraph.QueryWithTokenBody(@this, query));
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>(new CodeGraph.TryExecuteSparql(@this, delayed));
            }
        }
        /// <summary>
        /// Completes a unit async with no value; it ends the step that follows a result handler. It
        /// holds no state, so one shared instance serves every run.
        /// </summary>
        [System.Serializable]
        internal sealed class HandlerReturn : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            internal static readonly HandlerReturn Instance;

            [System.Diagnostics.DebuggerNonUserCode]
            internal HandlerReturn()
            {
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Null is the runtime value F# uses for unit, so this reports success with ().
                return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }
            static HandlerReturn()
            {
                Instance = new HandlerReturn();
            }
        }
        /// <summary>
        /// Ignores the unit it receives and returns the completed async made from HandlerReturn.
        /// Being stateless, it is also shared through Instance.
        /// </summary>
        [System.Serializable]
        internal sealed class HandlerReturnBinder : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            internal static readonly HandlerReturnBinder Instance;

            [System.Diagnostics.DebuggerNonUserCode]
            internal HandlerReturnBinder()
            {
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(HandlerReturn.Instance);
            }
            static HandlerReturnBinder()
            {
                Instance = new HandlerReturnBinder();
            }
        }
        /// <summary>
        /// Runs the handler's async and then HandlerReturnBinder, so this step ends with unit only
        /// after the handler has finished.
        /// </summary>
        [System.Serializable]
        internal sealed class BindHandlerResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal BindHandlerResult(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Bind on a unit computation with a unit binder: the handler's failure or
                // cancellation goes to ctxt, and its success leads to the final return.
                return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Continuation after the query: receives the Result and hands it to the result handler,
        /// then finishes with unit.
        /// </summary>
        [System.Serializable]
        internal sealed class InvokeResultHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> resultHandler;

            [System.Diagnostics.DebuggerNonUserCode]
            internal InvokeResultHandler(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> resultHandler)
            {
                this.resultHandler = resultHandler;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.FSharpResult<string, string> result)
            {
                // The handler is called as soon as the Result arrives. Its async runs inside the
                // same chain, so the enclosing operation does not complete until the handler's
                // work does.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> handling = resultHandler.Invoke(result);
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = HandlerReturnBinder.Instance;
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindHandlerResult(handling, binder));
            }
        }
        /// <summary>
        /// Awaits the query's Result and feeds it to binder, which in ExecuteSparqlOperationBody is
        /// an InvokeResultHandler.
        /// </summary>
        [System.Serializable]
        internal sealed class BindSparqlResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> computation;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal BindSparqlResult(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpResult<string, string>>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Delayed body of one SPARQL operation: it labels the operation view model, then chains
        /// the view model's query async to the result handler.
        /// </summary>
        [System.Serializable]
        internal sealed class ExecuteSparqlOperationBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public string query;
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> resultHandler;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The labels are set when the delayed body starts, before the query is requested.
                // While it runs, the operation shows "Execute SPARQL" as both titles and the full
                // query text as its detail.
                op.GeneralTitle = "Execute SPARQL";
                op.Title = "Execute SPARQL";
                op.DetailTitle = query;
                // ExecuteSparqlAsync returns an async that is only described here; it starts when
                // BindSparqlResult runs inside the returned workflow.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> execution = @this.ExecuteSparqlAsync(query);
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = new InvokeResultHandler(resultHandler);
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindSparqlResult(execution, binder));
            }
            internal ExecuteSparqlOperationBody(IxdaRio.ViewModel.CodeGraphServiceViewModel @this, string query, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> resultHandler, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                this.@this = @this;
                this.query = query;
                this.resultHandler = resultHandler;
                this.op = op;
            }
        }
        /// <summary>
        /// Function from an operation view model to the async that runs the query under it. Each
        /// call builds a new body bound to the given op, so one instance can serve several
        /// operations.
        /// </summary>
        [System.Serializable]
        internal sealed class ExecuteSparqlOperationAsync : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public string query;
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> resultHandler;
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                // Delay means that handing an op to this function changes no titles and queries
                // nothing until the returned async is started.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new CodeGraph.ExecuteSparqlOperationBody(@this, query, resultHandler, op));
            }
        }
        /// <summary>
        /// Completes a unit async after the result file has been opened. Like HandlerReturn, it is
        /// stateless and shared through Instance.
        /// </summary>
        [System.Serializable]
        internal sealed class OpenResultReturn : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            internal static readonly OpenResultReturn Instance;

            [System.Diagnostics.DebuggerNonUserCode]
            internal OpenResultReturn()
            {
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Reports success with the unit value, which is null at runtime.
                return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }
            static OpenResultReturn()
            {
                Instance = new OpenResultReturn();
            }
        }
        /// <summary>
        /// Ignores its unit argument and returns the completed async from OpenResultReturn, ending
        /// the open-file step.
        /// </summary>
        [System.Serializable]
        internal sealed class OpenResultReturnBinder : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            internal static readonly OpenResultReturnBinder Instance;

            [System.Diagnostics.DebuggerNonUserCode]
            internal OpenResultReturnBinder()
            {
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(OpenResultReturn.Instance);
            }
            static OpenResultReturnBinder()
            {
                Instance = new OpenResultReturnBinder();
            }
        }
        /// <summary>
        /// Runs the file-opening async and then OpenResultReturnBinder, so the open step ends only
        /// after the shell call has finished.
        /// </summary>
        [System.Serializable]
        internal sealed class BindOpenResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal BindOpenResult(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Delayed body that shows one query Result to the user by writing it to a temporary text
        /// file.
        /// </summary>
        [System.Serializable]
        internal sealed class OpenResultInEditor : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public Microsoft.FSharp.Core.FSharpResult<string, string> result;

            [System.Diagnostics.DebuggerNonUserCode]
            internal OpenResultInEditor(Microsoft.FSharp.Core.FSharpResult<string, string> result)
            {
                this.result = result;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Both cases yield a string: an Error shows its message and an Ok shows the result
                // text, with nothing in the file marking which case it was.
                string text = result.IsError ? result.ErrorValue : result.ResultValue;
                // Shell.OpenTemporaryTextFileAsync returns an async that runs only when
                // BindOpenResult binds it below.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> opening = Vallavan.Basis.Shell.OpenTemporaryTextFileAsync(text);
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = CodeGraph.OpenResultReturnBinder.Instance;
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new CodeGraph.BindOpenResult(opening, binder));
            }
        }
        /// <summary>
        /// Result handler used by ExecuteQueryCommand. Being stateless, it is shared through
        /// Instance, and Delay defers opening each result until the handler's async runs inside the
        /// operation.
        /// </summary>
        [System.Serializable]
        internal sealed class OpenResultHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            internal static readonly OpenResultHandler Instance;

            [System.Diagnostics.DebuggerNonUserCode]
            internal OpenResultHandler()
            {
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.FSharpResult<string, string> result)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new OpenResultInEditor(result));
            }
            static OpenResultHandler()
            {
                Instance = new OpenResultHandler();
            }
        }
        /// <summary>
        /// Command action that starts a SPARQL operation; its parameter is ignored.
        /// </summary>
        [System.Serializable]
        internal sealed class ExecuteQueryCommand : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<object>, Microsoft.FSharp.Core.Unit>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpOption<object> parameter)
            {
                string replacedQuery = Vallavan.Graph.Sparql.SparqlMetadata.ReplaceVariables(Microsoft.FSharp.Collections.ListModule.OfSeq(@this.QueryArguments), @this.SparqlQuery);
                // The query sent to the operation is the view model's FormattedSparqlQuery as it
                // stands when the command runs.
                string query = @this.FormattedSparqlQuery;
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, string>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> handler = OpenResultHandler.Instance;
                // Hands the query and the open-file handler to ExecuteSparqlOperation, so a
                // finished query, successful or failed, ends with its text opened in a temporary
                // file.
                @this.ExecuteSparqlOperation(query, handler);
                // Null is the unit value this F# function type returns.
                return null;
            }
        }
        /// <summary>
        /// Can-execute check for commands that need a node; the parameter is ignored and only the
        /// view model's NodeId is examined.
        /// </summary>
        [System.Serializable]
        internal sealed class HasNodeId : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<object>, IxdaRio.CommandArgumentStatus>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public override IxdaRio.CommandArgumentStatus Invoke(Microsoft.FSharp.Core.FSharpOption<object> parameter)
            {
                int? nodeId = @this.NodeId;
                // Only whether NodeId is present is tested. A NodeId of null gives a failure with
                // the message "No node id", while a NodeId of 0 gives Enabled.
                if (!nodeId.HasValue)
                {
                    return IxdaRio.CommandArgumentStatus.NewConditionFailure("No node id");
                }
                return IxdaRio.CommandArgumentStatus.Enabled;
            }
        }
        /// <summary>
        /// Delayed body that writes one query Result into the view model's NodeOutput and
        /// IsNodeOutputError properties.
        /// </summary>
        [System.Serializable]
        internal sealed class ShowNodeOutput : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public Microsoft.FSharp.Core.FSharpResult<string, string> result;
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                string output;
                // Ok stores its text and clears the error flag, and Error stores its message and
                // sets the flag. For example, Ok "x" leaves NodeOutput "x" and IsNodeOutputError
                // false.
                if (!result.IsError)
                {
                    output = result.ResultValue;
                    @this.NodeOutput = output;
                    @this.IsNodeOutputError = false;
                    // Zero is an already-completed unit async, so this step finishes as soon as
                    // the two properties are set.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                output = result.ErrorValue;
                @this.NodeOutput = output;
                @this.IsNodeOutputError = true;
                // Same completion as the Ok branch; the only difference is the error text and the
                // flag value true.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            internal ShowNodeOutput(IxdaRio.ViewModel.CodeGraphServiceViewModel @this, Microsoft.FSharp.Core.FSharpResult<string, string> result)
            {
                this.@this = @this;
                this.result = result;
            }
        }
    }
}
