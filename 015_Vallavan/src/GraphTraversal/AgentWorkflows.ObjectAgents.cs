using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Index.Xliff;

namespace GraphTraversal;

static partial class AgentWorkflows
{
    /// <summary>
    /// Starts building the index of one object agent without blocking the workspace mailbox; when it
    /// is done the pending counter of the Create message drops, and the last one replies.
    /// </summary>
    internal static void CreateObjectAgentIndex(WorkspaceLanguageTranslationIndexAgent @this, FSharpAsyncReplyChannel<Unit> replyCh,
        ImmutableArray<ObjectLanguageTranslationKey> keys, FSharpRef<int> pending, ObjectLanguageTranslationIndexAgent objectAgent)
    {
        var stateMachine = new KeyObjectAgentStateMachine
        {
            @this = @this,
            replyCh = replyCh,
            keys = keys,
            pending = pending,
            objectAgent = objectAgent,
        };
        stateMachine.Data.MethodBuilder = AsyncTaskMethodBuilder<Unit>.Create();
        stateMachine.Data.MethodBuilder.Start(ref stateMachine);
    }

    internal partial struct KeyObjectAgentStateMachine
    {
        /// <summary>
        /// Point 0 starts the agent's Create and waits for it; point 1 resumes after the wait. A
        /// failed Create is logged and still counts as done, so the reply is not held up.
        /// </summary>
        public void MoveNext()
        {
            try
            {
                if (ResumptionPoint == 0)
                {
                    awaiter = FSharpAsync.StartAsTask(objectAgent.CreateAsync(), null, null).GetAwaiter();
                    if (!awaiter.IsCompleted)
                    {
                        ResumptionPoint = 1;
                        Data.MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                        return;
                    }
                }
                try
                {
                    awaiter.GetResult();
                }
                catch (Exception ex)
                {
                    Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218(@this.logger, ex, "Unexpected internal error", Array.Empty<object>());
                }
                ReplyWhenAllCreated(@this, replyCh, keys, pending, null);
                Data.MethodBuilder.SetResult(null);
            }
            catch (Exception ex)
            {
                Data.MethodBuilder.SetException(ex);
            }
        }

        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
            Data.MethodBuilder.SetStateMachine(stateMachine);
        }
    }
}
