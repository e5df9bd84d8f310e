/*
 * Builds the asynchronous workflow that stops the workspace startup agent inside a telemetry
 * activity. StopAgentWorkflow opens the activity and hands it to StopActivityBody.
 * StopActivityBody asks the agent's mailbox to stop only when the agent's state is not already
 * Stopped. On both branches it then runs the computation delayed through StoppedEventBinder, and
 * the async Using disposes the activity once that whole sequence ends.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;

namespace GraphTraversal
{
    internal static partial class AgentClosures
    {
        internal sealed partial class StopActivityBody : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                FSharpAsync<Unit> stopIfRunning;
                // A Stopped agent gets the empty Zero computation, so a repeated stop posts
                // nothing. The state is read when Invoke runs, not when the returned async
                // executes.
                if (Agent.state.Equals(WorkspaceStartupAgentState.Stopped, LanguagePrimitives.GenericEqualityComparer))
                {
                    stopIfRunning = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    // PostAndAsyncReply completes only when the agent replies to the stop message,
                    // so the next step waits for it. The null argument leaves the timeout option
                    // unset.
                    FSharpAsync<Unit> reply = MailboxProcessorExtensions.PostAndAsyncReply<WorkspaceStartupAgentMessage, Unit>(Agent.agent, StopMessageFactory.Instance, null);
                    stopIfRunning = AsyncPrimitives.MakeAsync<Unit>(new BindStopSequence(reply, StopReturnUnitAsync.Instance));
                }

                // Delay defers StoppedEventBinder until stopIfRunning has finished, whichever
                // branch produced it.
                FSharpAsync<Unit> stopped = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StoppedEventBinder(Agent));
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceBind(stopIfRunning, new ComputationPassthrough(stopped)));
            }
        }

        [Serializable]
        internal sealed class StopAgentWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public WorkspaceStartupAgent Agent;

            internal StopAgentWorkflow(WorkspaceStartupAgent agent)
            {
                Agent = agent;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Using ties the activity's lifetime to the body's async, so the activity spans
                // the stop request and the step after it.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(
                    PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.Stop", ActivityKind.Internal),
                    new StopActivityBody(Agent));
            }
        }
    }
}
