/*
 * Builds the asynchronous workflow that finds the immediate insights of a graph server, optionally
 * for one object symbol, as a chain of function objects handed to the F# async primitives.
 * FindImmediateInsightsStart opens a telemetry activity that lives for the whole workflow.
 * FindInsightsBody passes the service id and symbol to a helper together with that activity, then
 * defers to CancelableInsightsBody. CancelableInsightsBody registers FindImmediateInsightsCancel
 * as a cancellation handler and keeps it registered while FindContextFreeInsightsBody runs.
 * ContextFreeInsightsTransform turns context-free insights into contextualized ones by asking the
 * service for a node forest and passing it to ImmediateInsightsContinuation.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Server;
using System;
using System.Collections.Immutable;
using System.Diagnostics;

namespace Support;

internal static partial class CodeGraphServiceClosures
{
    /// <summary>
    /// Runs the node-contextualization async and feeds its forest to the continuation, so the
    /// continuation starts only after the forest has been produced.
    /// </summary>
    internal sealed class ContextualizeBinder : FSharpFunc<AsyncActivation<ImmediateInsights>, AsyncReturn>
    {
        public FSharpAsync<Forest<long, GraphNode>> computation;
        public FSharpFunc<Forest<long, GraphNode>, FSharpAsync<ImmediateInsights>> binder;

        internal ContextualizeBinder(FSharpAsync<Forest<long, GraphNode>> computation, FSharpFunc<Forest<long, GraphNode>, FSharpAsync<ImmediateInsights>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<ImmediateInsights> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Maps context-free insights to an async of immediate insights, keeping the activity so later
    /// steps can keep reporting against the same span.
    /// </summary>
    internal sealed class ContextFreeInsightsTransform : FSharpFunc<ContextFreeImmediateInsights, FSharpAsync<ImmediateInsights>>
    {
        public Activity activity;
        public ISpecializedCodeGraphService service;

        internal ContextFreeInsightsTransform(Activity activity, ISpecializedCodeGraphService service)
        {
            this.activity = activity;
            this.service = service;
        }

        public override FSharpAsync<ImmediateInsights> Invoke(ContextFreeImmediateInsights contextFreeInsights)
        {
            // Passes both sizes to the helper under fixed keys before contextualizing, so the
            // activity carries them even if the service call fails; nodeIds counts every node,
            // insightsByNode only those that carry insights.
            OpenTelemetryExtensions.__n5a18ca65d12c178aa19b61fa(activity, "total_node_count", contextFreeInsights.nodeIds.Count);
            OpenTelemetryExtensions.__n5a18ca65d12c178aa19b61fa(activity, "propagated_node_count", contextFreeInsights.insightsByNode.Count);
            // ImmutableArray.CreateRange copies the ids into a new array, so the service gets a
            // snapshot that later changes to nodeIds cannot alter.
            FSharpAsync<Forest<long, GraphNode>> contextfulNodes = service.ContextualizeNodesAsync(ImmutableArray.CreateRange(contextFreeInsights.nodeIds));
            FSharpFunc<Forest<long, GraphNode>, FSharpAsync<ImmediateInsights>> continuation = new ImmediateInsightsContinuation(activity, contextFreeInsights);
            // ImmediateInsightsContinuation receives the forest and the original context-free
            // insights, so it can combine the two.
            return AsyncPrimitives.MakeAsync<ImmediateInsights>(new ContextualizeBinder(contextfulNodes, continuation));
        }
    }

    /// <summary>
    /// Runs the context-free insights async, then passes its result to the binder, which returns
    /// the final insights async.
    /// </summary>
    internal sealed class BindContextFreeInsights : FSharpFunc<AsyncActivation<ImmediateInsights>, AsyncReturn>
    {
        public FSharpAsync<ContextFreeImmediateInsights> computation;
        public FSharpFunc<ContextFreeImmediateInsights, FSharpAsync<ImmediateInsights>> binder;

        internal BindContextFreeInsights(FSharpAsync<ContextFreeImmediateInsights> computation, FSharpFunc<ContextFreeImmediateInsights, FSharpAsync<ImmediateInsights>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<ImmediateInsights> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    internal sealed partial class UsingDisposableContinuation : FSharpFunc<IDisposable, FSharpAsync<ImmediateInsights>>
    {
        internal UsingDisposableContinuation(GraphServerCodeGraphService @this, FSharpOption<int> objectSymbol, Activity activity, ISpecializedCodeGraphService service)
        {
            this.@this = @this; this.objectSymbol = objectSymbol; this.activity = activity; this.service = service;
        }

        public GraphServerCodeGraphService @this;
        public FSharpOption<int> objectSymbol;
        public Activity activity;
        public ISpecializedCodeGraphService service;

        /// <summary>
        /// Using disposes cancelRegistration once the body completes, whether it succeeds, throws
        /// or is cancelled, so FindImmediateInsightsCancel can fire only while the insights are
        /// still being computed.
        /// </summary>
        public override FSharpAsync<ImmediateInsights> Invoke(IDisposable cancelRegistration)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, ImmediateInsights>(
                cancelRegistration,
                new FindContextFreeInsightsBody(@this, objectSymbol, activity, service));
        }
    }

    /// <summary>
    /// Waits for the cancellation registration to be created, then passes it to the continuation
    /// that scopes the body under it.
    /// </summary>
    internal sealed class BindDisposable : FSharpFunc<AsyncActivation<ImmediateInsights>, AsyncReturn>
    {
        public FSharpAsync<IDisposable> computation;
        public FSharpFunc<IDisposable, FSharpAsync<ImmediateInsights>> binder;

        internal BindDisposable(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<ImmediateInsights>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<ImmediateInsights> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    internal sealed partial class CancelableInsightsBody : FSharpFunc<Unit, FSharpAsync<ImmediateInsights>>
    {
        internal CancelableInsightsBody(GraphServerCodeGraphService @this, FSharpOption<int> objectSymbol, Activity activity)
        {
            this.@this = @this; this.objectSymbol = objectSymbol; this.activity = activity;
        }

        public GraphServerCodeGraphService @this;
        public FSharpOption<int> objectSymbol;
        public Activity activity;

        public override FSharpAsync<ImmediateInsights> Invoke(Unit unitVar)
        {
            // The same object is passed twice, as the concrete service and as the specialized
            // interface used for contextualization.
            ISpecializedCodeGraphService service = @this;
            // FSharpAsync.OnCancel yields a disposable registration; the handler runs only if the
            // workflow is cancelled before the registration is disposed.
            FSharpAsync<IDisposable> onCancel = FSharpAsync.OnCancel(new FindImmediateInsightsCancel(@this));
            FSharpFunc<IDisposable, FSharpAsync<ImmediateInsights>> continuation = new UsingDisposableContinuation(@this, objectSymbol, activity, service);
            return AsyncPrimitives.MakeAsync<ImmediateInsights>(new BindDisposable(onCancel, continuation));
        }
    }

    /// <summary>
    /// Ignores its unit argument and returns the stored async each time, so every run of the
    /// sequence gets the same body instance.
    /// </summary>
    internal sealed class ReturnComputation3 : FSharpFunc<Unit, FSharpAsync<ImmediateInsights>>
    {
        public FSharpAsync<ImmediateInsights> computation2;

        internal ReturnComputation3(FSharpAsync<ImmediateInsights> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<ImmediateInsights> Invoke(Unit unitVar0)
        {
            return computation2;
        }
    }

    /// <summary>
    /// Runs the unit computation first and only then asks part2 for the insights async, which fixes
    /// the order of the two steps.
    /// </summary>
    internal sealed class SequenceUnitThenInsights : FSharpFunc<AsyncActivation<ImmediateInsights>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<ImmediateInsights>> part2;

        internal SequenceUnitThenInsights(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ImmediateInsights>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<ImmediateInsights> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation1, part2);
        }
    }

    internal sealed partial class FindInsightsBody : FSharpFunc<Activity, FSharpAsync<ImmediateInsights>>
    {
        internal FindInsightsBody(GraphServerCodeGraphService @this, FSharpOption<int> objectSymbol)
        {
            this.@this = @this; this.objectSymbol = objectSymbol;
        }

        public GraphServerCodeGraphService @this;
        public FSharpOption<int> objectSymbol;

        public override FSharpAsync<ImmediateInsights> Invoke(Activity activity)
        {
            OpenTelemetryExtensions.__n5a18ca65d12c178aa19b61fa(activity, "service.id", ((ICodeGraphService)@this).Configuration.serviceIdValue);
            // A None option is null here, so the symbol is passed to the helper only when one was
            // given.
            if (objectSymbol != null)
            {
                OpenTelemetryExtensions.__n5a18ca65d12c178aa19b61fa(activity, "object.symbol", objectSymbol.Value);
            }
            // Zero completes at once with unit; Delay keeps CancelableInsightsBody from building
            // its workflow until the sequence actually reaches it.
            FSharpAsync<Unit> tagged = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            FSharpAsync<ImmediateInsights> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ImmediateInsights>(new CancelableInsightsBody(@this, objectSymbol, activity));
            FSharpFunc<Unit, FSharpAsync<ImmediateInsights>> continuation = new ReturnComputation3(body);
            return AsyncPrimitives.MakeAsync<ImmediateInsights>(new SequenceUnitThenInsights(tagged, continuation));
        }
    }

    internal sealed partial class FindImmediateInsightsStart : FSharpFunc<Unit, FSharpAsync<ImmediateInsights>>
    {
        internal FindImmediateInsightsStart(GraphServerCodeGraphService @this, FSharpOption<int> objectSymbol)
        {
            this.@this = @this; this.objectSymbol = objectSymbol;
        }

        public GraphServerCodeGraphService @this;
        public FSharpOption<int> objectSymbol;

        public override FSharpAsync<ImmediateInsights> Invoke(Unit unitVar)
        {
            // StartActivity can return null when nothing listens to the activity source, so later
            // steps may receive a null activity.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, ImmediateInsights>(
                PrismTelemetry.activitySource.StartActivity("GraphServer.FindImmediateInsightsAsync", ActivityKind.Internal),
                new FindInsightsBody(@this, objectSymbol));
        }
    }
}
