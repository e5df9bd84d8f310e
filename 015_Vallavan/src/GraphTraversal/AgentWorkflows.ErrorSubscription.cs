/*
 * Runs an object-language translation index agent's loop while errors from its mailbox processor
 * reach a logger. ErrorSubscriptionStep, an F# function from Activity to Async<unit>, turns the
 * mailbox error event into an observable and subscribes an ObjectAgentErrorLogger bound to the
 * agent and activity. It then passes that subscription, with a UsingAgentLoop, to the async
 * builder's Using.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Index.Xliff;

namespace GraphTraversal;

static partial class AgentWorkflows
{
    internal sealed partial class ObjectAgentErrorLogger
    {
        /// <summary>
        /// Binds the logger to the agent and to the activity it was invoked with.
        /// </summary>
        internal ObjectAgentErrorLogger(ObjectLanguageTranslationIndexAgent @this, Activity mailboxProcessorActivity)
        {
            this.@this = @this; this.mailboxProcessorActivity = mailboxProcessorActivity;
        }
    }

    internal sealed partial class UsingAgentLoop
    {
        /// <summary>
        /// Captures the agent, the matched translation files and the mailbox processor for the loop
        /// body.
        /// </summary>
        internal UsingAgentLoop(ObjectLanguageTranslationIndexAgent @this, ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> matchTranslationFiles, FSharpMailboxProcessor<ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.matchTranslationFiles = matchTranslationFiles; this.inbox = inbox;
        }
    }

    /// <summary>
    /// Runs the object agent's loop while its mailbox errors are logged and recorded on the activity;
    /// the subscription ends with the loop.
    /// </summary>
    [Serializable]
    internal sealed class ErrorSubscriptionStep : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
        public ObjectLanguageTranslationIndexAgent @this;
        public Vallavan.Syntax.Xliff.TranslationNodeId targetTranslationNodeId;
        public ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> matchTranslationFiles;
        public FSharpMailboxProcessor<ObjectLanguageTranslationIndexAgentMessage> inbox;

        internal ErrorSubscriptionStep(ObjectLanguageTranslationIndexAgent @this, Vallavan.Syntax.Xliff.TranslationNodeId targetTranslationNodeId, ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> matchTranslationFiles, FSharpMailboxProcessor<ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.targetTranslationNodeId = targetTranslationNodeId; this.matchTranslationFiles = matchTranslationFiles; this.inbox = inbox;
        }

        /// <summary>
        /// The subscription is taken here, when Invoke runs, before the returned async is started;
        /// the loop itself runs only when that async is started.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Activity mailboxProcessorActivity)
        {
            // CreateEvent builds the observable from handler objects over inbox: subscribing calls
            // the add handler and disposing calls the remove handler.
            IObservable<Exception> errors = RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>(
                new ErrorAddHandler(inbox), new ErrorRemoveHandler(inbox), ErrorHandlerFactory.Instance);
            IDisposable subscription = ObservableExtensions.Subscribe(errors, new ObjectAgentErrorLogger(@this, mailboxProcessorActivity).Invoke);
            // Using disposes the subscription when the async of UsingAgentLoop completes, fails or
            // is cancelled.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(subscription, new UsingAgentLoop(@this, matchTranslationFiles, inbox));
        }
    }
}
