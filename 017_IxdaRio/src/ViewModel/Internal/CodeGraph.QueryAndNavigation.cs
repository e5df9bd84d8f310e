/*
 * Closure classes for the graph-node commands on CodeGraphServiceViewModel, written as FSharpFunc
 * subclasses whose public fields hold captured values. For Describe, DescribeNodeCommand builds a
 * SPARQL DESCRIBE query and passes it, with an OnDescribeResult, to ExecuteSparqlOperation; each
 * result is then shown on the UI context through ShowNodeOutputOnUiContext. For Contextualize, the
 * path runs ContextualizeNodeCommand, ContextualizeNodeOperation, ContextualizeNodeAsync (which
 * asks the specialized service for the forest around the node), then FormatContextualizedForest,
 * which writes a text report and switches to the UI context before ShowContextualizedOutput. The
 * Bind classes are identical bind steps, and the Completed and NavigationDone pairs are cached
 * no-op finishes used as final binders.
 */
namespace IxdaRio.ViewModel.Internal
{
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections.Immutable;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;

    internal static partial class CodeGraph
    {
        /// <summary>
        /// Bind step for Async&lt;unit&gt;: runs computation, then continues with binder. BindShowContextualizedOutput, BindSelectModule,
        /// BindGoToLink and BindAfterNavigation have the same shape.
        /// </summary>
        [Serializable]
        internal sealed class BindShowNodeOutput : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// computation runs first; binder receives its unit result and supplies the async that
            /// finishes the step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindShowNodeOutput(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Bind runs computation in ctxt and continues with binder on success. A failure or
            /// cancellation skips binder and reaches ctxt's own handlers.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Delayed body that carries one query result to ShowNodeOutput. OnDescribeResult creates a
        /// new instance per result, so each instance holds exactly one Result.
        /// </summary>
        [Serializable]
        internal sealed class ShowNodeOutputOnUiContext : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public FSharpResult<string, string> result;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The query result arrives on whatever thread completed the SPARQL call. Switching
                // to uiContext first lets ShowNodeOutput write view-model state without cross-thread access
                // errors.
                FSharpAsync<Unit> unitAsync = FSharpAsync.SwitchToContext(@this.uiContext);
                // ShowNodeOutput receives the Result unchanged, whether Ok or Error, and is
                // entered only after the context switch has completed.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new ShowNodeOutput(@this, result);
                return AsyncPrimitives.MakeAsync<Unit>(new BindShowNodeOutput(unitAsync, binder));
            }
            internal ShowNodeOutputOnUiContext(IxdaRio.ViewModel.CodeGraphServiceViewModel @this, FSharpResult<string, string> result)
            {
                this.@this = @this;
                this.result = result;
            }
        }

        /// <summary>
        /// Continuation handed to ExecuteSparqlOperation. It captures only the view model, so the
        /// same instance's output is updated for whatever result arrives.
        /// </summary>
        [Serializable]
        internal sealed class OnDescribeResult : FSharpFunc<FSharpResult<string, string>, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

            /// <summary>
            /// Returning a Delay rather than running the body means the UI switch and the display
            /// happen only when the caller runs the returned async.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpResult<string, string> result)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ShowNodeOutputOnUiContext(@this, result));
            }
            internal OnDescribeResult(IxdaRio.ViewModel.CodeGraphServiceViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Command body whose FSharpOption argument is ignored; it returns null because F#
        /// represents unit as null.
        /// </summary>
        [Serializable]
        internal sealed class DescribeNodeCommand : FSharpFunc<FSharpOption<object>, Unit>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

            public override Unit Invoke(FSharpOption<object> _arg11)
            {
                // The query is the shared prefix block, a newline, then a single DESCRIBE line, so
                // the prefixes must define "aln:". With NodeId 42 the last line reads "DESCRIBE
                // aln:42". A null NodeId is not blocked here; CanDescribeNode is what keeps the command
                // disabled in that case.
                string sparql = string.Join(Environment.NewLine, FSharpList<string>.Cons(Vallavan.Graph.RdfNamespaces.SparqlPrefixes, FSharpList<string>.Cons(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int?>("DESCRIBE aln:%P()", new object[] { @this.NodeId }, null)), FSharpList<string>.Empty)));
                // A new handler is created for each invocation, capturing this view model so the
                // result is shown on the same instance that issued the query.
                FSharpFunc<FSharpResult<string, string>, FSharpAsync<Unit>> onResult = new OnDescribeResult(@this);
                // All result handling lives in onResult; this body returns unit right after
                // handing the query off.
                @this.ExecuteSparqlOperation(sparql, onResult);
                return null;
            }
        }

        [Serializable]
        internal sealed class CanDescribeNode : FSharpFunc<FSharpOption<object>, IxdaRio.CommandArgumentStatus>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

            public override IxdaRio.CommandArgumentStatus Invoke(FSharpOption<object> _arg12)
            {
                // The command is enabled only while a node is selected; DescribeNodeCommand and ContextualizeNodeAsync read NodeId,
                // and ContextualizeNodeAsync takes .Value without checking, so it relies on this guard having passed.
                if (!@this.NodeId.HasValue)
                {
                    // Because the checks run in order, a missing node id reports "No node id" even
                    // when the service is also unsupported.
                    return IxdaRio.CommandArgumentStatus.NewConditionFailure("No node id");
                }

                Vallavan.Graph.ICodeGraphService codeGraphService = @this.service;

                // The specialized interface is required because contextualizing calls
                // ContextualizeNodesAsync, which the plain ICodeGraphService does not offer. The
                // cast in ContextualizeNodeAsync depends on this check.
                if (!(codeGraphService is Vallavan.Graph.ISpecializedCodeGraphService graph))
                {
                    return IxdaRio.CommandArgumentStatus.NewConditionFailure("Unsupported by service");
                }

                return IxdaRio.CommandArgumentStatus.Enabled;
            }
        }

        [Serializable]
        internal sealed class BindShowContextualizedOutput : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindShowContextualizedOutput(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Writes a text report for one contextualized node and then shows it on the UI context.
        /// nodeId was captured when the operation ran rather than re-read from NodeId, so the
        /// report describes the node that was actually queried.
        /// </summary>
        [Serializable]
        internal sealed class FormatContextualizedForest : FSharpFunc<Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode>, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public long nodeId;

            public override FSharpAsync<Unit> Invoke(Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode> forest)
            {
                System.Text.StringBuilder head = new System.Text.StringBuilder();
                // The header is the node id line, an empty entry, the "Node Path" title with its
                // underline, and another empty entry; for node 42 it starts with "Contextualized
                // Node = 42".
                Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals(head, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, long>("Contextualized Node = %P()", new object[] { nodeId }, null)));
                Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals(head, "");
                Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals(head, "Node Path");
                Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals(head, "=========");
                Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals(head, "");
                // A forest without the node itself gets a note in place of the path.
                if (forest.Nodes.TryGetValue(nodeId, out Vallavan.Graph.GraphNode node))
                {
                    // hej receives the same builder, so what it adds follows the header in head.
                    CodeGraph.hej(forest, head, node);
                }
                else
                {
                    Vallavan.Basis.StringBuilderOperators.op_PlusDivideEquals(head, "The node is not in the contextualized graph.");
                }
                // Results must be applied on the UI synchronization context because ShowContextualizedOutput updates
                // view-model state bound to WPF. The switch has to run before the binder, not
                // after.
                FSharpAsync<Unit> unitAsync = FSharpAsync.SwitchToContext(@this.uiContext);
                // The StringBuilder itself is passed on, and nothing appends to it after this
                // point.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new ShowContextualizedOutput(@this, head);
                return AsyncPrimitives.MakeAsync<Unit>(new BindShowContextualizedOutput(unitAsync, binder));
            }
            internal FormatContextualizedForest(IxdaRio.ViewModel.CodeGraphServiceViewModel @this, long nodeId)
            {
                this.@this = @this;
                this.nodeId = nodeId;
            }
        }

        /// <summary>
        /// Bind step that waits for the contextualized forest, then passes it to FormatContextualizedForest.
        /// </summary>
        [Serializable]
        internal sealed class BindContextualizedForest : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// computation yields the forest from ContextualizeNodesAsync, and binder is the
            /// FormatContextualizedForest built for the same node id.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode>, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindContextualizedForest(FSharpAsync<Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode>> computation, FSharpFunc<Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // The forest is the only value carried forward; FormatContextualizedForest captures nodeId separately to
                // find the root node.
                return AsyncPrimitives.Bind<Unit, Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Delayed body of the contextualize operation: it titles the operation, asks the service
        /// about the selected node and binds the forest to the formatter. Running inside a Delay
        /// means NodeId is read when the operation runs, not when the command fired.
        /// </summary>
        [Serializable]
        internal sealed class ContextualizeNodeAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // nodeId is read once and then used for the titles, the query and the formatter,
                // so all three agree on the node even if NodeId changes later.
                long nodeId;
                long? @value = @this.NodeId;
                // Reading .Value throws when NodeId is null. That is only avoided because CanContextualizeNode
                // disables the command without a node id, and NodeId could still change between
                // that check and this point.
                nodeId = @value.Value;
                // GeneralTitle and Title get the same text; node 42 gives "Contextualize 42" for
                // both.
                op.GeneralTitle = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, long>("Contextualize %P()", new object[] { nodeId }, null));
                op.Title = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, long>("Contextualize %P()", new object[] { nodeId }, null));
                // This is a hard cast, not a type test. It throws if the service was swapped for
                // one without the specialized interface after CanContextualizeNode enabled the command.
                Vallavan.Graph.ISpecializedCodeGraphService graph = (Vallavan.Graph.ISpecializedCodeGraphService)@this.service;
                // The service takes an array of ids, but only the selected one is sent, and
                // FormatContextualizedForest looks that same id up in the returned forest.
                ImmutableArray<long> immutableArr = ImmutableArray.CreateRange<long>(FSharpList<long>.Cons(nodeId, FSharpList<long>.Empty));
                FSharpAsync<Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode>> forestAsync = graph.ContextualizeNodesAsync(immutableArr);
                // The formatter captures the same nodeId so that it can find the root node in the
                // forest.
                FSharpFunc<Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode>, FSharpAsync<Unit>> binder = new FormatContextualizedForest(@this, nodeId);
                // MakeAsync wraps the bind step, so waiting for the forest and formatting it both
                // happen when the returned async is run.
                return AsyncPrimitives.MakeAsync<Unit>(new BindContextualizedForest(forestAsync, binder));
            }
            internal ContextualizeNodeAsync(IxdaRio.ViewModel.CodeGraphServiceViewModel @this, IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                this.@this = @this;
                this.op = op;
            }
        }

        /// <summary>
        /// Start function for StartAndMonitor. It receives the OperationViewModel and returns a
        /// delayed async, so the titles and the query wait until that async is run.
        /// </summary>
        [Serializable]
        internal sealed class ContextualizeNodeOperation : FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

            public override FSharpAsync<Unit> Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ContextualizeNodeAsync(@this, op));
            }
            internal ContextualizeNodeOperation(IxdaRio.ViewModel.CodeGraphServiceViewModel @this)
            {
                this.@this = @this;
            }
        }

        [Serializable]
        internal sealed class ContextualizeNodeCommand : FSharpFunc<FSharpOption<object>, Unit>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

            public override Unit Invoke(FSharpOption<object> _arg13)
            {
                FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, FSharpAsync<Unit>> operation = new ContextualizeNodeOperation(@this);
                // Each invocation starts its own monitored operation. The command returns unit at
                // once while the operation carries on.
                IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op = @this.workspace.Operations.StartAndMonitor(operation, null, null, null);
                return null;
            }
        }

        [Serializable]
        internal sealed class CanContextualizeNode : FSharpFunc<FSharpOption<object>, IxdaRio.CommandArgumentStatus>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;

            public override IxdaRio.CommandArgumentStatus Invoke(FSharpOption<object> _arg14)
            {
                // This is the same guard as in CanDescribeNode. It keeps ContextualizeNodeAsync from reaching NodeId.Value on an
                // empty id or casting fdv to an interface it does not implement.
                if (!@this.NodeId.HasValue)
                {
                    return IxdaRio.CommandArgumentStatus.NewConditionFailure("No node id");
                }

                Vallavan.Graph.ICodeGraphService codeGraphService = @this.service;

                if (!(codeGraphService is Vallavan.Graph.ISpecializedCodeGraphService graph))
                {
                    // Same order and messages as CanDescribeNode, so both commands report the same
                    // reason for the same state.
                    return IxdaRio.CommandArgumentStatus.NewConditionFailure("Unsupported by service");
                }

                return IxdaRio.CommandArgumentStatus.Enabled;
            }
        }

        /// <summary>
        /// Delayed body that selects module mid in the workspace synchronously and then completes
        /// with unit. The selection happens only when the async runs, on whichever context runs it.
        /// </summary>
        [Serializable]
        internal sealed class SelectModuleAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public Guid mid;

            public override FSharpAsync<Unit> Invoke(Unit _arg39)
            {
                @this.workspace.SelectModule(mid);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class BindSelectModule : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindSelectModule(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Completes its activation with unit at once. One shared instance suffices because it
        /// holds no state.
        /// </summary>
        [Serializable]
        internal sealed class NavigationDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal NavigationDone()
            {
            }

            /// <summary>
            /// Success passes null, which is F#'s unit, to the activation's success continuation.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            internal static readonly NavigationDone Instance = new NavigationDone();
        }

        /// <summary>
        /// Final binder after navigation: it ignores the unit and returns the already finished
        /// async, so the bound step ends as soon as navigation does.
        /// </summary>
        [Serializable]
        internal sealed class NavigationDoneBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal NavigationDoneBinder()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg41)
            {
                return AsyncPrimitives.MakeAsync<Unit>(NavigationDone.Instance);
            }

            internal static readonly NavigationDoneBinder Instance = new NavigationDoneBinder();
        }

        [Serializable]
        internal sealed class BindGoToLink : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindGoToLink(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Delayed body that navigates to link using hel's options and then finishes through
        /// NavigationDoneBinder. No exception handler is attached here, so a navigation failure
        /// goes to the caller's activation.
        /// </summary>
        [Serializable]
        internal sealed class GoToLinkAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.CodeGraphServiceViewModel @this;
            public Vallavan.Semantics.SemanticAnalysis.Link link;

            public override FSharpAsync<Unit> Invoke(Unit _arg40)
            {
                FSharpAsync<Unit> unitAsync = @this.workspace.Navigator.GoToAsync(CodeGraph.hel(link));
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = NavigationDoneBinder.Instance;
                return AsyncPrimitives.MakeAsync<Unit>(new BindGoToLink(unitAsync, binder));
            }
        }

        [Serializable]
        internal sealed class BindAfterNavigation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindAfterNavigation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Same as NavigationDone: it succeeds at once with unit and is shared through Instance.
        /// </summary>
        [Serializable]
        internal sealed class CompletedUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CompletedUnit()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            internal static readonly CompletedUnit Instance = new CompletedUnit();
        }

        /// <summary>
        /// This is the same no-op completion as NavigationDoneBinder, kept as its own cached instance.
        /// </summary>
        [Serializable]
        internal sealed class CompletedUnitBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal CompletedUnitBinder()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg43)
            {
                return AsyncPrimitives.MakeAsync<Unit>(CompletedUnit.Instance);
            }

            internal static readonly CompletedUnitBinder Instance = new CompletedUnitBinder();
        }

        [Serializable]
        internal sealed partial class BindUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            /// <summary>
            /// Same bind as the other steps: it runs computation in ctxt and then continues with
            /// binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
    }
}
