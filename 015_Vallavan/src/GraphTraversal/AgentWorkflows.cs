using System;

namespace GraphTraversal;

static partial class AgentWorkflows
{

    /// <summary>
    /// Error branch of the object agent's per-message try/with; HandleErrorStep wraps its result in
    /// Some. The agent's logger, the exception and a fixed message go to
    /// ILoggerExtensions.__n53029882100f748671efe218. An empty async is returned, so the failed
    /// message counts as handled and the While loop goes on to the next Receive instead of ending.
    /// </summary>
    internal static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> HandleObjectAgentError (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this,System.Exception ex)
    {
        Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent agent = @this;
        Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218 (agent.logger,ex,"Unexpected internal error",[]);
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }

    /// <summary>
    /// Used by the workspace Destroy, DestroyAll and Dispose handlers. For every key with a
    /// registered agent it starts a DestroyObjectAgentStep with FSharpAsync.Start and then returns,
    /// so the workspace loop never waits for an agent to finish. Those destroys run concurrently
    /// and each lowers the shared counter when done, which is why every decrement goes through
    /// DecrementPending's lock. The dictionary is only read here. With an empty key array the loop
    /// body never runs, so nothing lowers the counter and the destroyed event is not raised from
    /// this method.
    /// </summary>
    internal static void StartObjectAgents (Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this,System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents,System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys)
    {
        Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent agent = @this;
        // Pending counts every requested key; keys with no registered agent are skipped below
        // but still decrement it, so the destroyed event fires once every key is accounted for.
        Microsoft.FSharp.Core.FSharpRef<System.Int32> pending = new Microsoft.FSharp.Core.FSharpRef<System.Int32>(keys.Length);
        // The struct enumerator of ImmutableArray walks the keys in array order, so start order
        // follows the caller's key order.
        System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey>.Enumerator @enum = keys.GetEnumerator();
        try {
            while (@enum.MoveNext()) {
                Vallavan.Index.Xliff.ObjectLanguageTranslationKey key = @enum.Current;
                // TryGetValue is turned into an F# option: Some holds the registered agent, and
                // null stands for None when the key has no entry.
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> foundAgent= objectAgents.TryGetValue(key, out Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent objectAgent) ? Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent>.Some(objectAgent): null;
                if (foundAgent != null) {
                } else {
                    // Example with keys [a, b, c] where only a has an agent: b and c lower the
                    // counter here, and a's started step lowers it once its destroy completes.
                    // Whichever of the three decrements reaches 0 raises the event, so depending
                    // on timing that can be c's iteration or a's async step.
                    if (AgentWorkflows.DecrementPending(pending) == 0) {
                        // The event carries the whole requested key array, not only the keys that
                        // had agents.
                        agent.objectTranslationIndexDestroyed.Trigger(keys);
                    }
                    continue;
                }
                // Each key gets its own delayed workflow that captures the key array, the
                // workspace agent, the shared counter, the key and the agent that was found. Delay
                // keeps DestroyAsync from being called until the workflow is actually started.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation4= Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.DestroyObjectAgentStep (keys,agent,pending,key,foundAgent.Value));
                // A null cancellation token option means the default token is used. The started
                // workflow runs independently of this loop and of the workspace mailbox.
                Microsoft.FSharp.Control.FSharpAsync.Start(computation4, null ) ;
            }
        }
        finally {
        }
    }

    /// <summary>
    /// Completion counter for a workspace Create message; each call accounts for one key.
    /// CreateObjectAgentForKey calls it directly when TryCreate yields no agent, so a key that
    /// cannot get an agent still counts toward the total. Only the call that brings the counter to
    /// 0 logs, replies to the waiting caller and raises objectTranslationIndexCreated with all
    /// requested keys. Earlier calls return without effect. The trailing unit parameter is not
    /// read.
    /// </summary>
    internal static void ReplyWhenAllCreated (Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this,Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh,System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys,Microsoft.FSharp.Core.FSharpRef<System.Int32> pending,Microsoft.FSharp.Core.Unit unitVar0)
    {
        Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent agent = @this;
        if (AgentWorkflows.DecrementPending(pending) == 0) {
            // keys.Length is logged, which is the number of keys requested, not the number that
            // ended up with agents.
            agent.logger.Debug<System.Int32>("Notifying {Count} language translation index result(s)",keys.Length);
            // The reply is sent before the event is triggered, so the caller awaiting the Create
            // is released before any event handler runs, whatever those handlers then do.
            replyCh.Reply(null );
            agent.objectTranslationIndexCreated.Trigger(keys);
            return;
        } else {
            return;
        }
    }

    /// <summary>
    /// Workspace counterpart of HandleObjectAgentError. The exception goes with the workspace
    /// logger and a fixed message to ILoggerExtensions.__n53029882100f748671efe218. The returned
    /// empty async lets WorkspaceTryWithStep treat the message as handled, so the workspace While
    /// loop keeps receiving.
    /// </summary>
    internal static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> HandleWorkspaceAgentError (Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this,System.Exception ex)
    {
        Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent agent = @this;
        Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218 (agent.logger,ex,"Unexpected internal error",[]);
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }

    /// <summary>
    /// The decrement and the read of the new value happen under one lock on the ref cell itself, so
    /// concurrent callers each see a distinct result and only one sees 0. Example: a counter of 2
    /// lowered from two threads yields 1 for one caller and 0 for the other. Without the lock, both
    /// could read 0 or both 1, and the reply or event would fire twice or not at all. Every holder
    /// of the same FSharpRef must go through this method for that to hold.
    /// </summary>
    private static System.Int32 DecrementPending (Microsoft.FSharp.Core.FSharpRef<System.Int32> counter)
    {
        lock (counter) {
            counter.contents = counter.contents - 1;
            return counter.contents;
        }
    }

    /// <summary>
    /// Filter predicate over (file, TranslationFileMatch) pairs that keeps pairs whose match is any
    /// union case other than tag 0. ExactMatchSelector is the counterpart that keeps only tag 0. It
    /// captures nothing, so the single shared Instance serves every caller.
    /// </summary>
    [System.Serializable]
    internal sealed class NonExactMatchPredicate : Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>, bool>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal NonExactMatchPredicate ()
        {
        }

        public override bool Invoke (System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch> tupledArg)
        {
            return tupledArg.Item2.Tag != 0;
        }

        internal static readonly AgentWorkflows.NonExactMatchPredicate Instance = new AgentWorkflows.NonExactMatchPredicate ();
    }

    /// <summary>
    /// Choose-style selector over the same pairs. It returns Some(file) when the match has tag 0
    /// and None for every other case. A choose over a pair array therefore yields just the files of
    /// tag 0 matches, in their original order, and drops the match values.
    /// </summary>
    [System.Serializable]
    internal sealed class ExactMatchSelector : Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ContextualizedXliffFile>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ExactMatchSelector ()
        {
        }

        public override Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ContextualizedXliffFile> Invoke (System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch> tupledArg)
        {
            Vallavan.Index.Xliff.ContextualizedXliffFile x = tupledArg.Item1;
            if (tupledArg.Item2.Tag == 0) {
                return Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ContextualizedXliffFile>.Some(x);
            } else {
                return null;
            }
        }

        internal static readonly AgentWorkflows.ExactMatchSelector Instance = new AgentWorkflows.ExactMatchSelector ();
    }

    /// <summary>
    /// Add half of an event built with RuntimeHelpers.CreateEvent over the object mailbox's Error
    /// event: it attaches the given handler delegate to inbox.Error. It is paired with
    /// ErrorRemoveHandler on the same inbox, so disposing the subscription detaches exactly the
    /// delegate that was attached here.
    /// </summary>
    [System.Serializable]
    internal sealed class ErrorAddHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpHandler<System.Exception>, Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// The object agent mailbox whose Error event is wired; it is fixed at construction and
        /// never replaced.
        /// </summary>
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ErrorAddHandler (Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            this.inbox = inbox;
        }

        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Control.FSharpHandler<System.Exception> eventDelegate)
        {
            inbox.Error += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove half of the same event: it detaches the handler delegate from inbox.Error. As with
    /// any C# event, removing a delegate that is not attached leaves the invocation list unchanged.
    /// </summary>
    [System.Serializable]
    internal sealed class ErrorRemoveHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpHandler<System.Exception>, Microsoft.FSharp.Core.Unit>
    {
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ErrorRemoveHandler (Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            this.inbox = inbox;
        }

        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Control.FSharpHandler<System.Exception> eventDelegate)
        {
            inbox.Error -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Bridges an F# curried callback, taking the sender and then the exception, to the
    /// two-argument FSharpHandler delegate shape the Error event needs. Invoke passes both
    /// arguments in one InvokeFast call instead of applying them one at a time.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute (Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class ErrorHandlerAdapter
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<System.Object, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> callback;
        public ErrorHandlerAdapter (Microsoft.FSharp.Core.FSharpFunc<System.Object, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke (System.Object delegateArg0,System.Exception delegateArg1)
        {
            Microsoft.FSharp.Core.FSharpFunc<System.Object, System.Exception>.InvokeFast<Microsoft.FSharp.Core.Unit> (callback,delegateArg0,delegateArg1);
        }

    }

    /// <summary>
    /// Third argument to CreateEvent: it turns an F# callback into an
    /// FSharpHandler&lt;Exception&gt; delegate by wrapping it in a new ErrorHandlerAdapter, giving
    /// each subscription its own adapter instance.
    /// </summary>
    [System.Serializable]
    internal sealed class ErrorHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Control.FSharpHandler<System.Exception>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ErrorHandlerFactory ()
        {
        }

        public override Microsoft.FSharp.Control.FSharpHandler<System.Exception> Invoke (Microsoft.FSharp.Core.FSharpFunc<System.Object, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> callback)
        {
            return new Microsoft.FSharp.Control.FSharpHandler<System.Exception> (new AgentWorkflows.ErrorHandlerAdapter (callback).Invoke);
        }

        internal static readonly AgentWorkflows.ErrorHandlerFactory Instance = new AgentWorkflows.ErrorHandlerFactory ();
    }

    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute (Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed partial class ObjectAgentErrorLogger
    {
        /// <summary>
        /// Observer for the object mailbox's Error event, holding the agent whose logger is used.
        /// Invoke first passes the mailbox processor activity and the exception to
        /// OpenTelemetryExtensions.__n0528a9c32b84fefe4e64c61f. It then gives the logger, the
        /// exception, a message template and the descriptor "ObjectLanguageTranslationIndexAgent"
        /// to ILoggerExtensions.__n53029882100f748671efe218.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public System.Diagnostics.Activity mailboxProcessorActivity;
        internal void Invoke (System.Exception ex)
        {
            Vallavan.Basis.OpenTelemetryExtensions.__n0528a9c32b84fefe4e64c61f (mailboxProcessorActivity,ex);
            Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218 (this .@this .logger,ex,"{Descriptor:l} experienced possibly critical internal error",["ObjectLanguageTranslationIndexAgent"]);
            return;
        }

    }

    [System.Serializable]
    internal sealed partial class NotDisposedCondition : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>
    {
        /// <summary>
        /// Guard of the object agent's While loop: true until status equals the Disposed case.
        /// GenericEqualityComparer compares the union value structurally, so any Disposed value
        /// ends the loop, not only one particular instance. The guard is evaluated before each
        /// receive, so a status change takes effect only after the message in progress has been
        /// fully handled.
        /// </summary>
        internal NotDisposedCondition(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public override bool Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            return !this .@this .status .Equals (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus.Disposed,Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer) ;
        }

    }

    /// <summary>
    /// Body of the async For in IndexTranslationsStep, run once per loaded translation unit. It
    /// parses the unit's Id string as a span with TranslationIdParser.Parse and adds the unit to
    /// indexBuilder under the resulting TranslationId. Units whose Ids parse to the same
    /// TranslationId are added under the same key. An exception from Parse propagates out of the
    /// For, and the rest of that indexing workflow, including the CreateCompleted post, does not
    /// run.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationIndexAdder : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Same builder instance that PostCreateCompleted converts after the For finishes. Within
        /// the indexing workflow, only this adder writes to it.
        /// </summary>
        public Vallavan.Basis.IMultiMap<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> indexBuilder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationIndexAdder (Vallavan.Basis.IMultiMap<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> indexBuilder)
        {
            this.indexBuilder = indexBuilder;
        }

        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit translation)
        {
            Vallavan.Syntax.Xliff.TranslationId translationId = Vallavan.Syntax.Xliff.TranslationIdParser.Parse (translation.translationUnit.Id .AsSpan());
            indexBuilder.Add (translationId,translation);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

    }

    [System.Serializable]
    internal sealed partial class PostCreateCompleted : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Final step of the background indexing workflow. It logs the unit count with the language
        /// pair and formatted target reference, then converts indexBuilder through
        /// FCollectionConversionExtensions.__n4f677ddc6c422750d292222f into an
        /// FMultiValueDictionary. Finally it posts CreateCompleted with the original reply channel
        /// to the agent's own inbox. The index and status are not touched here, because this runs
        /// on the indexing task rather than in the message loop; CompleteCreateWorkflow applies the
        /// result when the loop dequeues the message.
        /// </summary>
        internal PostCreateCompleted(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh, Vallavan.Basis.IMultiMap<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> indexBuilder, System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> translations)
        {
            this.@this = @this; this.inbox = inbox; this.replyCh = replyCh; this.indexBuilder = indexBuilder; this.translations = translations;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public Vallavan.Basis.IMultiMap<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> indexBuilder;
        public System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> translations;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            // The count is translations.Length, meaning every unit loaded, including units that
            // share a TranslationId.
            this.@this.logger.Debug ("Completed indexing {Count} translation units from {SourceLang} to {TargetLang} for  {TargetObject}",[translations.Length,this .@this .options .languageMapping .Source,this .@this .options .languageMapping .Target,this .@this .fmtQref (this.@this.options.targetReference)]);
            Vallavan.Basis.FMultiValueDictionary<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> result = Vallavan.Basis.FCollectionConversionExtensions.__n4f677ddc6c422750d292222f<Vallavan.Syntax.Xliff.TranslationId,Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> (indexBuilder);
            // Post does not wait for handling. If a Destroy has moved the status out of the
            // Indexing case by the time this message is dequeued, CompleteCreateWorkflow drops the
            // result.
            inbox.Post (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.NewCreateCompleted (replyCh,result));
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

    }

    /// <summary>
    /// Second half of a bind. It ignores the unit produced by the first computation and returns the
    /// stored computation2, so that computation starts only after the first one has finished
    /// successfully.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnComputation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnComputation (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar0)
        {
            return computation2;
        }

    }

    /// <summary>
    /// Async step that runs computation1 and, once it succeeds, passes its unit result to part2
    /// through AsyncPrimitives.Bind. If computation1 raises or is cancelled, part2 is never called.
    /// </summary>
    [System.Serializable]
    internal sealed class BindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal BindStep (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind (ctxt,computation1,part2);
        }

    }

    [System.Serializable]
    internal sealed partial class IndexTranslationsStep : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Continuation that receives the loaded translation units. It builds an async For that
        /// adds each unit to indexBuilder through TranslationIndexAdder, then binds it to the
        /// delayed PostCreateCompleted, so the completion message is posted only after every unit
        /// has been added. The same indexBuilder instance is handed to both steps, which is how the
        /// filled map reaches the post.
        /// </summary>
        internal IndexTranslationsStep(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh, Vallavan.Basis.IMultiMap<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> indexBuilder)
        {
            this.@this = @this; this.inbox = inbox; this.replyCh = replyCh; this.indexBuilder = indexBuilder;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public Vallavan.Basis.IMultiMap<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> indexBuilder;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> translations)
        {
            // For runs the adder for each unit in array order, one after another. An empty array
            // finishes at once, and PostCreateCompleted then posts the converted builder with no
            // units added.
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation3= Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> (translations,new AgentWorkflows.TranslationIndexAdder (indexBuilder));
            // Delay defers the log line and the conversion until the For has finished. Without it
            // they would run while this step is being assembled, before any unit had been added.
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2= Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.PostCreateCompleted (this .@this,inbox,replyCh,indexBuilder,translations));
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2= new AgentWorkflows.ReturnComputation (computation2);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.BindStep (computation3,part2));
        }

    }

    /// <summary>
    /// Bind step that waits for the translation units to load and then passes the resulting
    /// ImmutableArray to binder, which LoadTranslationsWorkflow sets to an IndexTranslationsStep.
    /// </summary>
    [System.Serializable]
    internal sealed class LoadTranslationsStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>> computation;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LoadTranslationsStep (Microsoft.FSharp.Control.FSharpAsync<System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>> computation,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind (ctxt,computation,binder);
        }

    }

    [System.Serializable]
    internal sealed partial class LoadTranslationsWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Body of the indexing task started by CreateIndexWorkflow. Each run asks the agent for a
        /// new map through createMap, so a repeated Create never adds to an earlier builder. It
        /// then loads units for the agent's symbol index, target reference and language pair from
        /// matchTranslationFiles through LanguageTranslation.LoadObjectTranslationsFromFilesAsync.
        /// The result is bound to IndexTranslationsStep, which fills the map and posts
        /// CreateCompleted.
        /// </summary>
        internal LoadTranslationsWorkflow(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh)
        {
            this.@this = @this; this.matchTranslationFiles = matchTranslationFiles; this.inbox = inbox; this.replyCh = replyCh;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            // Because this body is delayed, the map is created when the task actually starts
            // running, not when the Create handler builds the workflow.
            Vallavan.Basis.IMultiMap<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> indexBuilder = this.@this.createMap() ;
            Microsoft.FSharp.Control.FSharpAsync<System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>> computation3= Vallavan.Index.Xliff.LanguageTranslation.LoadObjectTranslationsFromFilesAsync (this .@this .options .symbolIndex,this .@this .options .targetReference,this .@this .options .languageMapping,matchTranslationFiles,this .@this .logger);
            Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder= new AgentWorkflows.IndexTranslationsStep (this .@this,inbox,replyCh,indexBuilder);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.LoadTranslationsStep (computation3,binder));
        }

    }

    [System.Serializable]
    internal sealed partial class CreateIndexWorkflow : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Create handler of the object agent, run inside the HandleMessage.Create activity. Only
        /// status tag 0 starts work: the load-and-index workflow is started as a Task with a new
        /// CancellationTokenSource, and the status becomes Indexing holding both before the handler
        /// returns. The handler does not wait for the task, so the mailbox keeps receiving,
        /// including the CreateCompleted the task posts later and any Destroy that must cancel it.
        /// Every other status tag returns an empty async and leaves state unchanged, so a Create
        /// during indexing starts no second task.
        /// </summary>
        internal CreateIndexWorkflow(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh)
        {
            this.@this = @this; this.matchTranslationFiles = matchTranslationFiles; this.inbox = inbox; this.replyCh = replyCh;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity activity)
        {
            switch (this .@this .status .Tag) {
                case 0: 
                    this.@this.logger.Verbose ("Started creating language translation index from {SourceLang} to {TargetLang} for {TargetObject}",this .@this .options .languageMapping .Source,this .@this .options .languageMapping .Target,this .@this .fmtQref (this.@this.options.targetReference));
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation18= Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.LoadTranslationsWorkflow (this .@this,matchTranslationFiles,inbox,replyCh));
                    // A separate source per indexing run. It is stored in the Indexing status, so
                    // CancelIndexingWorkflow and CancelOnDisposeStep cancel this run and no other.
                    System.Threading.CancellationTokenSource cts= new System.Threading.CancellationTokenSource() ;
                    // StartAsTask with Some(cts.Token) begins the workflow on the thread pool and
                    // ties it to the token. The null argument leaves the task creation options at
                    // their default.
                    System.Threading.Tasks.Task<Microsoft.FSharp.Core.Unit> task= Microsoft.FSharp.Control.FSharpAsync.StartAsTask (computation18,null,Microsoft.FSharp.Core.FSharpOption<System.Threading.CancellationToken>.Some(cts.Token));
                    // The status is set in the same handler that started the task, so no later
                    // message can see tag 0 while this task exists.
                    this.@this.status = Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus.NewIndexing (cts,task);
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                // Tag 1 is the Indexing case, as the cast in CancelIndexingWorkflow shows; a task
                // is already running, so nothing new is started.
                case 1: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                case 2: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                default: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

    }

    [System.Serializable]
    internal sealed partial class CompleteCreateWorkflow : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Handles the CreateCompleted message posted by the indexing task. Only while status is
        /// tag 1, the Indexing case, is the result stored as the agent's index, the status set to
        /// Ready and the caller of the original Create replied to. In any other status the result
        /// is dropped. Example: a Destroy cancels the task and resets the status to Empty, so a
        /// CreateCompleted that the task posted just before being cancelled is ignored when it is
        /// dequeued.
        /// </summary>
        internal CompleteCreateWorkflow(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, Vallavan.Basis.FMultiValueDictionary<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> result, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh)
        {
            this.@this = @this; this.result = result; this.replyCh = replyCh;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public Vallavan.Basis.FMultiValueDictionary<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> result;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity activity)
        {
            switch (this .@this .status .Tag) {
                case 0: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                case 1: 
                    // Order is index first, then status, then reply, so when the Create caller
                    // resumes after the reply, both fields already hold the new values.
                    this.@this.index = result;
                    this.@this.status = Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus.Ready;
                    replyCh.Reply(null);
                    this.@this.logger.Debug ("Created translation index from {SourceLang} to {TargetLang} for {TargetObject}",this .@this .options .languageMapping .Source,this .@this .options .languageMapping .Target,this .@this .fmtQref (this.@this.options.targetReference));
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                case 2: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                default: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

    }

    /// <summary>
    /// Completes the async activation immediately with unit. ReturnUnitAsync wraps it to produce an
    /// Async&lt;unit&gt; that has already finished.
    /// </summary>
    [System.Serializable]
    internal sealed class SuccessContinuation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SuccessContinuation ()
        {
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success (ctxt,null);
        }

        internal static readonly AgentWorkflows.SuccessContinuation Instance = new AgentWorkflows.SuccessContinuation ();
    }

    /// <summary>
    /// Binder that ignores the awaited unit and returns an async that succeeds at once.
    /// AwaitTaskStep uses it after AwaitTask so the task's result is discarded.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnitAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnUnitAsync ()
        {
        }

        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (AgentWorkflows.SuccessContinuation.Instance);
        }

        internal static readonly AgentWorkflows.ReturnUnitAsync Instance = new AgentWorkflows.ReturnUnitAsync ();
    }

    /// <summary>
    /// Binds the awaited task to ReturnUnitAsync. A faulted task raises through this bind instead
    /// of reaching the binder.
    /// </summary>
    [System.Serializable]
    internal sealed class AwaitThenStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal AwaitThenStep (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind (ctxt,computation,binder);
        }

    }

    /// <summary>
    /// Delayed body that converts the stored indexing task to an Async with AwaitTask.
    /// CancelIndexingWorkflow uses it to wait for the task to end after cancelling it, before the
    /// index is reset.
    /// </summary>
    [System.Serializable]
    internal sealed class AwaitTaskStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public System.Threading.Tasks.Task<Microsoft.FSharp.Core.Unit> task;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal AwaitTaskStep (System.Threading.Tasks.Task<Microsoft.FSharp.Core.Unit> task)
        {
            this.task = task;
        }

        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> awaitTask= Microsoft.FSharp.Control.FSharpAsync.AwaitTask (task);
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder= AgentWorkflows.ReturnUnitAsync.Instance;
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.AwaitThenStep (awaitTask,binder));
        }

    }

    /// <summary>
    /// Handler for TryWith that returns Some(empty async) for every exception. Whatever way the
    /// awaited indexing task fails, the wait ends normally and the removal bound after it still
    /// runs.
    /// </summary>
    [System.Serializable]
    internal sealed class SwallowExceptionHandler : Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SwallowExceptionHandler ()
        {
        }

        public override Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> Invoke (System.Exception x)
        {
            return Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>.Some(Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
        }

        internal static readonly AgentWorkflows.SwallowExceptionHandler Instance = new AgentWorkflows.SwallowExceptionHandler ();
    }

    /// <summary>
    /// Wraps the task await in TryWith with SwallowExceptionHandler, so CancelIndexingWorkflow
    /// waits for the cancelled task to stop but does not itself fail when the task ends in an
    /// error.
    /// </summary>
    [System.Serializable]
    internal sealed class TryAwaitTaskStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TryAwaitTaskStep (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation)
        {
            this.computation = computation;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.TryWith (ctxt,computation,AgentWorkflows.SwallowExceptionHandler.Instance);
        }

    }

    [System.Serializable]
    internal sealed partial class RemoveIndexWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Runs once the cancelled indexing task has ended. It replaces the index with
        /// createEmptyMap, sets status to the Empty case and replies to the Destroy caller. Because
        /// it runs only after the await, the task has finished before the status changes. A
        /// CreateCompleted the task posted earlier still waits in the queue and is then ignored,
        /// since the status is no longer Indexing.
        /// </summary>
        internal RemoveIndexWorkflow(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh)
        {
            this.@this = @this; this.replyCh = replyCh;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            this.@this.logger.Debug ("Removing language translation index from {SourceLang} to {TargetLang} for {TargetObject}",this .@this .options .languageMapping .Source,this .@this .options .languageMapping .Target,this .@this .fmtQref (this.@this.options.targetReference));
            this.@this.index = this.@this.createEmptyMap();
            this.@this.status = Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus.Empty;
            replyCh.Reply(null);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

    }

    /// <summary>
    /// Same role as ReturnComputation on the destroy path: after the guarded await, it returns the
    /// delayed RemoveIndexWorkflow, so the removal starts only after the wait ends.
    /// </summary>
    [System.Serializable]
    internal sealed class RemoveContinuation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal RemoveContinuation (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar0)
        {
            return computation2;
        }

    }

    /// <summary>
    /// Binds the guarded await to RemoveContinuation. The result always runs in the order cancel,
    /// wait, then remove.
    /// </summary>
    [System.Serializable]
    internal sealed class RemoveBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal RemoveBindStep (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind (ctxt,computation1,part2);
        }

    }

    [System.Serializable]
    internal sealed partial class CancelIndexingWorkflow : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Destroy handler of the object agent, inside the HandleMessage.Destroy activity. With
        /// status tag 1 it cancels the stored token source and returns an async that waits for the
        /// task, ignoring any error; only then does it clear the index, set Empty and reply. With
        /// tag 2 it clears, sets Empty and replies at once. Tag 0 and other tags change nothing.
        /// The message loop waits for the returned async, so no other message is handled until the
        /// indexing task has stopped.
        /// </summary>
        internal CancelIndexingWorkflow(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh)
        {
            this.@this = @this; this.replyCh = replyCh;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity activity)
        {
            Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus status = this .@this .status ;
            switch (status.Tag) {
                case 0: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                case 1: 
                    Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus.Indexing indexing = (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus.Indexing)status;
                    System.Threading.Tasks.Task<Microsoft.FSharp.Core.Unit> task = indexing.item2;
                    System.Threading.CancellationTokenSource cts = indexing.item1;
                    this.@this.logger.Debug ("Canceling language translation indexing from {SourceLang} to {TargetLang} for {TargetObject}",this .@this .options .languageMapping .Source,this .@this .options .languageMapping .Target,this .@this .fmtQref (this.@this.options.targetReference));
                    // Cancel only signals the token, and the task may still be running. That is
                    // why its end is awaited below before the index is touched.
                    cts.Cancel();
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> awaitCanceled;
                    // computation21 is used twice: first as the delayed await of the task, then,
                    // reassigned below, as the delayed removal.
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation21= Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.AwaitTaskStep (task));
                    awaitCanceled = Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.TryAwaitTaskStep (computation21));
                    computation21 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.RemoveIndexWorkflow (this .@this,replyCh));
                    Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part23= new AgentWorkflows.RemoveContinuation (computation21);
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.RemoveBindStep (awaitCanceled,part23));
                case 2: 
                    // Same steps as RemoveIndexWorkflow, done inline because there is no task to
                    // wait for.
                    this.@this.logger.Debug ("Removing language translation index from {SourceLang} to {TargetLang} for {TargetObject}",this .@this .options .languageMapping .Source,this .@this .options .languageMapping .Target,this .@this .fmtQref (this.@this.options.targetReference));
                    this.@this.index = this.@this.createEmptyMap();
                    this.@this.status = Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus.Empty;
                    replyCh.Reply(null);
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                default: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

    }

    [System.Serializable]
    internal sealed partial class HandleMessageStep : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Dispatcher bound to each message the object agent receives. It first calls
        /// OpenTelemetryExtensions.__n698f070a215d092f4fa47553 with the current activity and
        /// "MessageLoop". It then picks the handler by message case and runs it inside a Using over
        /// an activity named after that case, so the activity is disposed when the handler's async
        /// ends, also on error. A message that is neither CreateCompleted nor Destroy is cast to
        /// Create.
        /// </summary>
        internal HandleMessageStep(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.matchTranslationFiles = matchTranslationFiles; this.inbox = inbox;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage msg)
        {
            Vallavan.Basis.OpenTelemetryExtensions.__n698f070a215d092f4fa47553 (System.Diagnostics.Activity.Current,"MessageLoop");
            if (msg.IsCreateCompleted) {
                Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.CreateCompleted createCompleted = (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.CreateCompleted)msg;
                Vallavan.Basis.FMultiValueDictionary<Vallavan.Syntax.Xliff.TranslationId, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> result = createCompleted.item2;
                Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh = createCompleted.item1;
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (Vallavan.Basis.PrismTelemetry.activitySource.StartActivity ("LanguageTranslationIndexAgent.HandleMessage.CreateCompleted",System.Diagnostics.ActivityKind.Internal),new AgentWorkflows.CompleteCreateWorkflow (this .@this,result,replyCh));
            } else if (msg.IsDestroy) {
                Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.Destroy destroy = (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.Destroy)msg;
                Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh = destroy.item;
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (Vallavan.Basis.PrismTelemetry.activitySource.StartActivity ("LanguageTranslationIndexAgent.HandleMessage.Destroy",System.Diagnostics.ActivityKind.Internal),new AgentWorkflows.CancelIndexingWorkflow (this .@this,replyCh));
            } else {
                Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.Create create = (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.Create)msg;
                Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh = create.item;
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (Vallavan.Basis.PrismTelemetry.activitySource.StartActivity ("LanguageTranslationIndexAgent.HandleMessage.Create",System.Diagnostics.ActivityKind.Internal),new AgentWorkflows.CreateIndexWorkflow (this .@this,matchTranslationFiles,inbox,replyCh));
            }
        }

    }

    /// <summary>
    /// Binds the mailbox Receive to HandleMessageStep, so each loop iteration waits for one message
    /// and then runs that message's handler to completion before the next receive.
    /// </summary>
    [System.Serializable]
    internal sealed class ReceiveMessageStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> computation;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReceiveMessageStep (Microsoft.FSharp.Control.FSharpAsync<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> computation,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind (ctxt,computation,binder);
        }

    }

    [System.Serializable]
    internal sealed partial class ReceiveLoopStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Body of one loop iteration. Receive with a null timeout waits without limit for the next
        /// message. A new HandleMessageStep is built on each iteration, using the same agent, file
        /// matches and inbox.
        /// </summary>
        internal ReceiveLoopStep(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.matchTranslationFiles = matchTranslationFiles; this.inbox = inbox;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            Microsoft.FSharp.Control.FSharpAsync<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> computation= inbox.Receive (null);
            Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder= new AgentWorkflows.HandleMessageStep (this .@this,matchTranslationFiles,inbox);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.ReceiveMessageStep (computation,binder));
        }

    }

    [System.Serializable]
    internal sealed partial class HandleErrorStep : Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>>
    {
        /// <summary>
        /// Handler for the per-iteration TryWith. It wraps HandleObjectAgentError in Some for every
        /// exception, so no exception propagates out of the iteration and the next iteration
        /// receives the next message.
        /// </summary>
        internal HandleErrorStep(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public override Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> Invoke (System.Exception x)
        {
            return Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>.Some(AgentWorkflows.HandleObjectAgentError (this .@this,x));
        }

    }

    [System.Serializable]
    internal sealed partial class TryHandleErrorStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        /// <summary>
        /// Puts one receive-and-handle iteration inside TryWith with HandleErrorStep, so an
        /// exception from any message handler is logged instead of ending the While loop.
        /// </summary>
        internal TryHandleErrorStep(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation)
        {
            this.@this = @this; this.computation = computation;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.TryWith (ctxt,computation,new AgentWorkflows.HandleErrorStep (this .@this));
        }

    }

    [System.Serializable]
    internal sealed partial class MessageLoopBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Builds the guarded iteration: the delayed ReceiveLoopStep wrapped in TryHandleErrorStep.
        /// Delay makes each pass build its own Receive when it runs, rather than reusing one built
        /// earlier.
        /// </summary>
        internal MessageLoopBody(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.matchTranslationFiles = matchTranslationFiles; this.inbox = inbox;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2= Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.ReceiveLoopStep (this .@this,matchTranslationFiles,inbox));
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.TryHandleErrorStep (this .@this,computation2));
        }

    }

    [System.Serializable]
    internal sealed partial class MessageLoop : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Main loop of the object agent. While checks NotDisposedCondition before each pass and
        /// runs one guarded receive-and-handle body per pass. Handler errors never end it; it ends
        /// when status equals Disposed or when the loop's async is cancelled.
        /// </summary>
        internal MessageLoop(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.matchTranslationFiles = matchTranslationFiles; this.inbox = inbox;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.While (new AgentWorkflows.NotDisposedCondition (this .@this),Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.MessageLoopBody (this .@this,matchTranslationFiles,inbox)));
        }

    }

    [System.Serializable]
    internal sealed partial class CancelOnDisposeStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// Finally step of the object agent loop. If the loop exits while status is the Indexing
        /// case, it cancels that run's token source and replaces the index with an empty map; it
        /// does not wait for the task and leaves the status as it is. Any other status is left
        /// alone. A CreateCompleted that a still-running task posts afterwards is never handled,
        /// because the loop has already stopped.
        /// </summary>
        internal CancelOnDisposeStep(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus status = this .@this .status ;
            if (status.Tag == 1) {
                Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus.Indexing indexing = (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentStatus.Indexing)status;
                System.Threading.CancellationTokenSource cts = indexing.item1;
                cts.Cancel();
                this.@this.index = this.@this.createEmptyMap();
                return null;
            } else {
                return null;
            }

        }

    }

    /// <summary>
    /// Runs computation and then compensation, whether computation succeeds, fails or is cancelled,
    /// through AsyncPrimitives.TryFinally.
    /// </summary>
    [System.Serializable]
    internal sealed class TryFinallyStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TryFinallyStep (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation)
        {
            this.computation = computation;
            this.compensation = compensation;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.TryFinally (ctxt,computation,compensation);
        }

    }

    [System.Serializable]
    internal sealed partial class UsingAgentLoop : Microsoft.FSharp.Core.FSharpFunc<System.IDisposable, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Body that receives the error-event subscription as its Using resource. It runs the
        /// delayed MessageLoop inside TryFinallyStep with CancelOnDisposeStep, so cleanup runs
        /// first and the subscription is disposed only after the whole try/finally ends. The
        /// subscription parameter is not used inside; holding it as the Using resource keeps the
        /// error observer attached for the loop's whole life.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.IDisposable subscription)
        {
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation18= Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.MessageLoop (this .@this,matchTranslationFiles,inbox));
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation= new AgentWorkflows.CancelOnDisposeStep (this .@this);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.TryFinallyStep (computation18,compensation));
        }

    }

    [System.Serializable]
    internal sealed partial class ProcessTranslationStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Run step of the object agent mailbox. It opens a Using with null as the Activity
        /// resource and an ErrorSubscriptionStep as the body, built from the agent,
        /// targetTranslationNodeId, the file matches and the inbox. That step therefore receives a
        /// null activity.
        /// </summary>
        internal ProcessTranslationStep(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this, Vallavan.Syntax.Xliff.TranslationNodeId targetTranslationNodeId, System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.targetTranslationNodeId = targetTranslationNodeId; this.matchTranslationFiles = matchTranslationFiles; this.inbox = inbox;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public Vallavan.Syntax.Xliff.TranslationNodeId targetTranslationNodeId;
        public System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (null,new AgentWorkflows.ErrorSubscriptionStep (this .@this,targetTranslationNodeId,matchTranslationFiles,inbox));
        }

    }

    [System.Serializable]
    internal sealed partial class ProcessTranslationStepFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Mailbox body of the object agent: given the inbox, it returns a delayed
        /// ProcessTranslationStep, so nothing runs until the mailbox processor starts its body. The
        /// agent, target node id and file matches held here are used for the agent's whole
        /// lifetime.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public Vallavan.Syntax.Xliff.TranslationNodeId targetTranslationNodeId;
        public System.Collections.Immutable.ImmutableArray<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>> matchTranslationFiles;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> inbox)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.ProcessTranslationStep (this .@this,targetTranslationNodeId,matchTranslationFiles,inbox));
        }

    }

    /// <summary>
    /// Deferred writer. When invoked, it appends to Builder the text that
    /// LanguageTranslation.PrintTranslations returns for the held translationId, sourceText and
    /// match results, using the agent's symbol index, with null and false as the fourth and last
    /// arguments. Nothing is computed until Invoke, so the text lands in the builder at the point
    /// where the caller runs this.
    /// </summary>
    [System.Serializable]
    internal sealed class AppendTranslationsPrinter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent Agent;
        public Vallavan.Syntax.Xliff.TranslationId translationId;
        public System.String sourceText;
        public System.ReadOnlyMemory<System.Tuple<Vallavan.Index.Xliff.TranslationUnitMatch, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>> results;
        public Vallavan.Basis.PrettyTextBuilder Builder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal AppendTranslationsPrinter (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent agent,Vallavan.Syntax.Xliff.TranslationId translationId,System.String sourceText,System.ReadOnlyMemory<System.Tuple<Vallavan.Index.Xliff.TranslationUnitMatch, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>> results,Vallavan.Basis.PrettyTextBuilder builder)
        {
            this.Agent = agent;
            this.translationId = translationId;
            this.sourceText = sourceText;
            this.results = results;
            this.Builder = builder;
        }

        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Core.Unit unitVar0)
        {
            Builder.Append (Vallavan.Index.Xliff.LanguageTranslation.PrintTranslations (Agent.options.symbolIndex,translationId,sourceText,null,results,false)) ;
            return null;
        }

    }

    /// <summary>
    /// Builds the Create message around a reply channel, the message-builder shape taken by
    /// MailboxProcessor's PostAndReply family, so the caller waits until the agent replies on that
    /// channel. It carries no state, so one shared Instance is used.
    /// </summary>
    [System.Serializable]
    internal sealed class CreateMessageFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal CreateMessageFactory ()
        {
        }

        public override Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage Invoke (Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item)
        {
            return Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.NewCreate (Item);
        }

        internal static readonly AgentWorkflows.CreateMessageFactory Instance = new AgentWorkflows.CreateMessageFactory ();
    }

    /// <summary>
    /// Does exactly the same as CreateMessageFactory: wraps the reply channel in a Create message.
    /// </summary>
    [System.Serializable]
    internal sealed class CreateMessageFactoryAlternate : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal CreateMessageFactoryAlternate ()
        {
        }

        public override Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage Invoke (Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item)
        {
            return Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.NewCreate (Item);
        }

        internal static readonly AgentWorkflows.CreateMessageFactoryAlternate Instance = new AgentWorkflows.CreateMessageFactoryAlternate ();
    }

    /// <summary>
    /// Same message-builder shape for Destroy; the caller is released only when a Destroy handler
    /// path calls Reply on this channel.
    /// </summary>
    [System.Serializable]
    internal sealed class DestroyMessageFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal DestroyMessageFactory ()
        {
        }

        public override Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage Invoke (Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item)
        {
            return Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage.NewDestroy (Item);
        }

        internal static readonly AgentWorkflows.DestroyMessageFactory Instance = new AgentWorkflows.DestroyMessageFactory ();
    }

    /// <summary>
    /// Maps each file to a one-element sequence. Passed to Seq.collect, it yields the files
    /// unchanged and in order, one per element of the source.
    /// </summary>
    [System.Serializable]
    internal sealed class SingletonFileSelector : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffFile, System.Collections.Generic.IEnumerable<Vallavan.Index.Xliff.ContextualizedXliffFile>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SingletonFileSelector ()
        {
        }

        public override System.Collections.Generic.IEnumerable<Vallavan.Index.Xliff.ContextualizedXliffFile> Invoke (Vallavan.Index.Xliff.ContextualizedXliffFile ctxTranslationFile)
        {
            return Microsoft.FSharp.Collections.SeqModule.Singleton<Vallavan.Index.Xliff.ContextualizedXliffFile> (ctxTranslationFile);
        }

        internal static readonly AgentWorkflows.SingletonFileSelector Instance = new AgentWorkflows.SingletonFileSelector ();
    }

    /// <summary>
    /// Resumable sequence over the agent's matchingTranslationFiles that yields one
    /// ObjectTranslationRow per file. Position tracks progress: 0 not started, 1 inner enumerator
    /// created, 2 a row was just produced, 3 finished. GenerateNext returns 1 with the row in
    /// current, or 0 at the end. The inner enumerator is opened on the first call only, so the
    /// files are read when the table is written, not when the sequence is built.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute (Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class TranslationRowSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ObjectTranslationRow<System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>>>
    {
        /// <summary>
        /// Source of matchingTranslationFiles; the field is read each time a fresh enumeration
        /// takes its first step.
        /// </summary>
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent Agent;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public System.Collections.Generic.IEnumerator<Vallavan.Index.Xliff.ContextualizedXliffFile> @enum;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public System.Int32 Position;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public ObjectTranslationRow<System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>> current;
        public TranslationRowSequence (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent agent,System.Collections.Generic.IEnumerator<Vallavan.Index.Xliff.ContextualizedXliffFile> @enum,System.Int32 position,ObjectTranslationRow<System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>> current)
        {
            this.Agent = agent;
            this.@enum = @enum;
            this.Position = position;
            this.current = current;
        }

        /// <summary>
        /// Trace for two files. The first call at Position 0 creates the inner enumerator (Position
        /// 1), moves to the first file and returns 1 with Position 2. The second call skips
        /// creation, moves to the second file and returns 1. The third call finds no more files,
        /// sets Position 3, disposes the enumerator, clears current and returns 0. Any later call
        /// hits the early Position 3 check and returns 0 again.
        /// </summary>
        public override System.Int32 GenerateNext (ref System.Collections.Generic.IEnumerable<ObjectTranslationRow<System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>>> next)
        {
            if (Position == 3) {
                current = null;
                return 0;
            }
            if (Position != 1) {
                if (Position != 2) {
                    // Collect with the singleton selector reads matchingTranslationFiles at this
                    // moment, so each fresh enumeration sees the field's current value.
                    this.@enum = Microsoft.FSharp.Collections.SeqModule.Collect<Vallavan.Index.Xliff.ContextualizedXliffFile, System.Collections.Generic.IEnumerable<Vallavan.Index.Xliff.ContextualizedXliffFile>, Vallavan.Index.Xliff.ContextualizedXliffFile> (AgentWorkflows.SingletonFileSelector.Instance,this .Agent .matchingTranslationFiles) .GetEnumerator ();
                    Position = 1 ;
                }
                if ((@enum) .MoveNext ()) {
                    Vallavan.Index.Xliff.ContextualizedXliffFile file = (@enum) .Current  ;
                    Position = 2;
                    // One row per file: the file path's Name, the XLIFF file's Original, its
                    // SourceLanguage, and its TargetLanguage as a value option, so a file without
                    // a target language still yields a row.
                    current = new ObjectTranslationRow<System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>> (file.filePath.Name,file.xliffFile.Original,file.xliffFile.SourceLanguage,file.xliffFile.TargetLanguage);
                    return 1;
                }
            }
            // Reached when the inner enumerator is exhausted. Position 3 is set before Dispose, so
            // a throwing Dispose still leaves the sequence finished.
            Position = 3;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<Vallavan.Index.Xliff.ContextualizedXliffFile>> (@enum);
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Called when enumeration stops early or ends. At Position 0 no inner enumerator exists,
        /// so only the state is reset; at positions 1 and 2 the enumerator is disposed. Position
        /// becomes 3 before Dispose, so even if Dispose throws, the while loop ends on its next
        /// check. The caught exception, unwrapped from RuntimeWrappedException when needed, is
        /// rethrown after the loop.
        /// </summary>
        public override void Close ()
        {
            System.Exception closeError= null ;
            while (Position != 3) {
                try {
                    if (Position != 0) {
                        Position = 3;
                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<Vallavan.Index.Xliff.ContextualizedXliffFile>> (@enum);
                    }
                    Position = 3;
                    current = null;
                }
                catch (System.Exception exn)
                {
                    closeError = (System.Exception)(exn is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? wrapped.WrappedException : exn);
                }
            }
            if (closeError != null) {
                throw closeError;
            }

        }

        /// <summary>
        /// True only at positions 1 and 2, the states in which the inner enumerator may be open and
        /// Close has something to dispose.
        /// </summary>
        public override System.Boolean CheckClose
        {
            get {
                switch (Position) {
                    case 0: 
                        return false;
                    case 3: 
                        return false;
                    default: 
                        return true;
                }
            }
        }

        /// <summary>
        /// Row produced by the latest GenerateNext that returned 1; null before the first row and
        /// after the end.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override ObjectTranslationRow<System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>> LastGenerated
        {
            get {
                return current;
            }
        }

        /// <summary>
        /// Each enumeration gets its own instance starting at Position 0 with no enumerator and no
        /// row, so two enumerations of the same sequence never share progress.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override System.Collections.Generic.IEnumerator<ObjectTranslationRow<System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>>> GetFreshEnumerator ()
        {
            return new AgentWorkflows.TranslationRowSequence (Agent,null,0,null);
        }

    }

    /// <summary>
    /// Deferred writer that appends to Builder a table with one row per matching translation file.
    /// The row sequence is created here but is not enumerated until AppendTable reads it. None is
    /// passed for AppendTable's optional int argument.
    /// </summary>
    [System.Serializable]
    internal sealed class AppendTranslationRowTable : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent Agent;
        public Vallavan.Basis.PrettyTextBuilder Builder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal AppendTranslationRowTable (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent agent,Vallavan.Basis.PrettyTextBuilder builder)
        {
            this.Agent = agent;
            this.Builder = builder;
        }

        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Core.Unit unitVar0)
        {
            System.Collections.Generic.IEnumerable<ObjectTranslationRow<System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>>> _stringAndLanguagesSeq= new AgentWorkflows.TranslationRowSequence (Agent,null,0,null);
            Builder.AppendTable<ObjectTranslationRow<System.String,System.String,Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>>> (_stringAndLanguagesSeq, (Microsoft.FSharp.Core.FSharpOption<System.Int32>)null );
            return null;
        }

    }

    /// <summary>
    /// Query source step for AppendMismatchTable. It swaps each (file, match) pair into (match,
    /// file) and returns it as a one-element query source, so the query's for-loop yields exactly
    /// one swapped pair per input pair, in order.
    /// </summary>
    [System.Serializable]
    internal sealed class FileMatchQuerySource : Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>, Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.TranslationFileMatch, Vallavan.Index.Xliff.ContextualizedXliffFile>, System.Object>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FileMatchQuerySource ()
        {
        }

        public override Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.TranslationFileMatch, Vallavan.Index.Xliff.ContextualizedXliffFile>, System.Object> Invoke (System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch> tupledArg)
        {
            Vallavan.Index.Xliff.TranslationFileMatch m = tupledArg.Item2;
            Vallavan.Index.Xliff.ContextualizedXliffFile file = tupledArg.Item1;
            System.Tuple<Vallavan.Index.Xliff.TranslationFileMatch, Vallavan.Index.Xliff.ContextualizedXliffFile> tupledArg2 = new System.Tuple<Vallavan.Index.Xliff.TranslationFileMatch, Vallavan.Index.Xliff.ContextualizedXliffFile> (m,file);
            return new Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.TranslationFileMatch, Vallavan.Index.Xliff.ContextualizedXliffFile>, System.Object> (Microsoft.FSharp.Collections.SeqModule.Singleton<System.Tuple<Vallavan.Index.Xliff.TranslationFileMatch, Vallavan.Index.Xliff.ContextualizedXliffFile>> (tupledArg2)) ;
        }

        internal static readonly AgentWorkflows.FileMatchQuerySource Instance = new AgentWorkflows.FileMatchQuerySource ();
    }

    [System.Serializable]
    internal sealed partial class FileMatchRowSelector : Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Vallavan.Index.Xliff.TranslationFileMatch, Vallavan.Index.Xliff.ContextualizedXliffFile>, FileTranslationRow<System.String, System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>>>
    {
        /// <summary>
        /// Select projection applied after FileMatchQuerySource. It turns each (match, file) pair
        /// into a FileTranslationRow typed over three strings, a LanguageTag and an optional
        /// LanguageTag. It carries no state, so the shared Instance is used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FileMatchRowSelector ()
        {
        }

        internal static readonly AgentWorkflows.FileMatchRowSelector Instance = new AgentWorkflows.FileMatchRowSelector ();
    }

    /// <summary>
    /// Deferred writer for the agent's mismatchingTranslationFiles. It runs query.For over the
    /// pairs with FileMatchQuerySource, then query.Select with FileMatchRowSelector, and hands the
    /// resulting Source sequence to AppendTable with None for its optional int. Pairs are written
    /// in their stored order, one row each; an empty array passes an empty sequence.
    /// </summary>
    [System.Serializable]
    internal sealed class AppendMismatchTable : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent Agent;
        public Vallavan.Basis.PrettyTextBuilder Builder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal AppendMismatchTable (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent agent,Vallavan.Basis.PrettyTextBuilder builder)
        {
            this.Agent = agent;
            this.Builder = builder;
        }

        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Core.Unit unitVar0)
        {
            System.Collections.Generic.IEnumerable<FileTranslationRow<System.String, System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>>> _stringAndLanguagesSeq= Microsoft.FSharp.Core.ExtraTopLevelOperators.query.Select<System.Tuple<Vallavan.Index.Xliff.TranslationFileMatch, Vallavan.Index.Xliff.ContextualizedXliffFile>, System.Collections.IEnumerable, FileTranslationRow<System.String, System.String, System.String, Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>>> (Microsoft.FSharp.Core.ExtraTopLevelOperators.query.For<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>, System.Collections.IEnumerable, System.Tuple<Vallavan.Index.Xliff.TranslationFileMatch, Vallavan.Index.Xliff.ContextualizedXliffFile>, System.Object> (new Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffFile, Vallavan.Index.Xliff.TranslationFileMatch>, System.Collections.IEnumerable> (Agent .mismatchingTranslationFiles) ,AgentWorkflows.FileMatchQuerySource.Instance),AgentWorkflows.FileMatchRowSelector.Instance) .Source ;
            Builder.AppendTable<FileTranslationRow<System.String,System.String,System.String,Vallavan.Basis.LanguageTag, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.LanguageTag>>> (_stringAndLanguagesSeq, (Microsoft.FSharp.Core.FSharpOption<System.Int32>)null );
            return null;
        }

    }

    /// <summary>
    /// Wraps one translation unit as a one-element query source, the form query.For needs in order
    /// to iterate units one at a time.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationUnitQuerySource : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Object>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationUnitQuerySource ()
        {
        }

        public override Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Object> Invoke (Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit tu)
        {
            return new Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Object> (Microsoft.FSharp.Collections.SeqModule.Singleton<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> (tu)) ;
        }

        internal static readonly AgentWorkflows.TranslationUnitQuerySource Instance = new AgentWorkflows.TranslationUnitQuerySource ();
    }

    /// <summary>
    /// Returns the unit's containerModuleId, a Guid, which is the key type of the
    /// IGrouping&lt;Guid, ...&gt; module groups handled by ModuleGroupQuerySource and
    /// TranslationModuleTableWriter.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationModuleIdSelector : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Guid>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationModuleIdSelector ()
        {
        }

        public override System.Guid Invoke (Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit tu)
        {
            return tu.containerModuleId;
        }

        internal static readonly AgentWorkflows.TranslationModuleIdSelector Instance = new AgentWorkflows.TranslationModuleIdSelector ();
    }

    /// <summary>
    /// Wraps one module group, keyed by Guid, as a one-element query source so a query can iterate
    /// the groups one by one.
    /// </summary>
    [System.Serializable]
    internal sealed class ModuleGroupQuerySource : Microsoft.FSharp.Core.FSharpFunc<System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, Microsoft.FSharp.Linq.QuerySource<System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Object>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ModuleGroupQuerySource ()
        {
        }

        public override Microsoft.FSharp.Linq.QuerySource<System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Object> Invoke (System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> g)
        {
            return new Microsoft.FSharp.Linq.QuerySource<System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Object> (Microsoft.FSharp.Collections.SeqModule.Singleton<System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>> (g)) ;
        }

        internal static readonly AgentWorkflows.ModuleGroupQuerySource Instance = new AgentWorkflows.ModuleGroupQuerySource ();
    }

    /// <summary>
    /// Identity projection over module groups: returns each group unchanged, for a select that
    /// keeps the groups as they are.
    /// </summary>
    [System.Serializable]
    internal sealed class ModuleGroupIdentity : Microsoft.FSharp.Core.FSharpFunc<System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ModuleGroupIdentity ()
        {
        }

        public override System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> Invoke (System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> g)
        {
            return g;
        }

        internal static readonly AgentWorkflows.ModuleGroupIdentity Instance = new AgentWorkflows.ModuleGroupIdentity ();
    }

    /// <summary>
    /// Same behavior as TranslationUnitQuerySource: one translation unit becomes a one-element
    /// query source.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationUnitSingleQuerySource : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Object>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationUnitSingleQuerySource ()
        {
        }

        public override Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Object> Invoke (Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit translationUnit)
        {
            return new Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Object> (Microsoft.FSharp.Collections.SeqModule.Singleton<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> (translationUnit)) ;
        }

        internal static readonly AgentWorkflows.TranslationUnitSingleQuerySource Instance = new AgentWorkflows.TranslationUnitSingleQuerySource ();
    }

    /// <summary>
    /// Returns filePath.Name of the unit's file, a string that is the key type of the
    /// IGrouping&lt;string, ...&gt; file groups handled by FileGroupQuerySource and
    /// TranslationFileTableWriter.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationFileNameSelector : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.String>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationFileNameSelector ()
        {
        }

        public override System.String Invoke (Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit translationUnit)
        {
            return translationUnit.filePath.Name;
        }

        internal static readonly AgentWorkflows.TranslationFileNameSelector Instance = new AgentWorkflows.TranslationFileNameSelector ();
    }

    /// <summary>
    /// Wraps one file-name group as a one-element query source for query iteration.
    /// </summary>
    [System.Serializable]
    internal sealed class FileGroupQuerySource : Microsoft.FSharp.Core.FSharpFunc<System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, Microsoft.FSharp.Linq.QuerySource<System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Object>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FileGroupQuerySource ()
        {
        }

        public override Microsoft.FSharp.Linq.QuerySource<System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Object> Invoke (System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> g)
        {
            return new Microsoft.FSharp.Linq.QuerySource<System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Object> (Microsoft.FSharp.Collections.SeqModule.Singleton<System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>> (g)) ;
        }

        internal static readonly AgentWorkflows.FileGroupQuerySource Instance = new AgentWorkflows.FileGroupQuerySource ();
    }

    /// <summary>
    /// Identity projection over file-name groups: returns each group unchanged.
    /// </summary>
    [System.Serializable]
    internal sealed class FileGroupIdentity : Microsoft.FSharp.Core.FSharpFunc<System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FileGroupIdentity ()
        {
        }

        public override System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> Invoke (System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> g)
        {
            return g;
        }

        internal static readonly AgentWorkflows.FileGroupIdentity Instance = new AgentWorkflows.FileGroupIdentity ();
    }

    /// <summary>
    /// Same behavior as TranslationUnitQuerySource: one unit becomes a one-element query source.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationUnitSingletonQuerySource : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Object>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationUnitSingletonQuerySource ()
        {
        }

        public override Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Object> Invoke (Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit translationUnit)
        {
            return new Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Object> (Microsoft.FSharp.Collections.SeqModule.Singleton<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> (translationUnit)) ;
        }

        internal static readonly AgentWorkflows.TranslationUnitSingletonQuerySource Instance = new AgentWorkflows.TranslationUnitSingletonQuerySource ();
    }

    /// <summary>
    /// Returns the unit's XliffFile, the key type of the IGrouping&lt;XliffFile, ...&gt; groups
    /// that FileElementTableWriter receives. How units fall into those groups depends on
    /// XliffFile's own equality.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationUnitFileSelector : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffFile>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationUnitFileSelector ()
        {
        }

        public override Vallavan.Syntax.Xliff.XliffFile Invoke (Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit translationUnit)
        {
            return translationUnit.xliffFile;
        }

        internal static readonly AgentWorkflows.TranslationUnitFileSelector Instance = new AgentWorkflows.TranslationUnitFileSelector ();
    }

    /// <summary>
    /// Wraps one XliffFile group as a one-element query source for query iteration.
    /// </summary>
    [System.Serializable]
    internal sealed class FileElementGroupQuerySource : Microsoft.FSharp.Core.FSharpFunc<System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, Microsoft.FSharp.Linq.QuerySource<System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Object>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FileElementGroupQuerySource ()
        {
        }

        public override Microsoft.FSharp.Linq.QuerySource<System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Object> Invoke (System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> g)
        {
            return new Microsoft.FSharp.Linq.QuerySource<System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Object> (Microsoft.FSharp.Collections.SeqModule.Singleton<System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>> (g)) ;
        }

        internal static readonly AgentWorkflows.FileElementGroupQuerySource Instance = new AgentWorkflows.FileElementGroupQuerySource ();
    }

    /// <summary>
    /// Identity projection over XliffFile groups: returns each group unchanged.
    /// </summary>
    [System.Serializable]
    internal sealed class FileElementGroupIdentity : Microsoft.FSharp.Core.FSharpFunc<System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>, System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FileElementGroupIdentity ()
        {
        }

        public override System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> Invoke (System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> g)
        {
            return g;
        }

        internal static readonly AgentWorkflows.FileElementGroupIdentity Instance = new AgentWorkflows.FileElementGroupIdentity ();
    }

    /// <summary>
    /// Pairs each contextualized unit with its inner XliffTranslationUnit and returns the pair as a
    /// one-element query source, so the following select can read the raw unit without reaching
    /// through the wrapper.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationUnitPairQuerySource : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Object>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationUnitPairQuerySource ()
        {
        }

        public override Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Object> Invoke (Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit item)
        {
            Vallavan.Syntax.Xliff.XliffTranslationUnit unit = item.translationUnit;
            System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit> tupledArg2 = new System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit> (item,unit);
            return new Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Object> (Microsoft.FSharp.Collections.SeqModule.Singleton<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>> (tupledArg2)) ;
        }

        internal static readonly AgentWorkflows.TranslationUnitPairQuerySource Instance = new AgentWorkflows.TranslationUnitPairQuerySource ();
    }

    /// <summary>
    /// Projects a (wrapper, unit) pair into a TranslationUnitRow that holds the value kept as
    /// maxWordCount, the source text, the target text and the unit Id.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationUnitRowSelector : Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, TranslationUnitRow<System.String, System.String, System.String, System.String>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationUnitRowSelector ()
        {
        }

        public override TranslationUnitRow<System.String, System.String, System.String, System.String> Invoke (System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit> tupledArg)
        {
            Vallavan.Syntax.Xliff.XliffTranslationUnit unit = tupledArg.Item2;
            System.String unitId = unit.Id;
            // The value option from XliffExtensions.__na0e22e1c8e699b80d3723467 is unwrapped: tag
            // 1 is ValueSome and yields its string, while ValueNone yields null, so that row cell
            // is null rather than an empty string.
            Microsoft.FSharp.Core.FSharpValueOption<System.String> maxWordCountOption= Vallavan.Syntax.Xliff.XliffExtensions.__na0e22e1c8e699b80d3723467 (unit);
            System.String maxWordCount;
            if (maxWordCountOption.Tag == 1) {
                maxWordCount = maxWordCountOption.Item;
            } else {
                maxWordCount = null;
            }

            Vallavan.Syntax.Xliff.XliffSource source= unit.Source;
            System.String sourceText = source.Text;
            // Target is nullable. When it is null the row shows the literal "<None>", so a unit
            // with no target is visible in the table; a target that exists with empty text stays
            // empty.
            Microsoft.FSharp.Core.FSharpOption<System.String> targetOption= unit.Target == null ? null: Microsoft.FSharp.Core.FSharpOption<System.String>.Some(unit.Target.Value.Text);
            System.String targetText;
            if (targetOption != null) {
                targetText = targetOption.Value;
            } else {
                targetText = "<None>";
            }

            // Constructor order is maxWordCount, sourceText, targetText, unitId.
            return new TranslationUnitRow<System.String, System.String, System.String, System.String> (maxWordCount,sourceText,targetText,unitId);
        }

        internal static readonly AgentWorkflows.TranslationUnitRowSelector Instance = new AgentWorkflows.TranslationUnitRowSelector ();
    }

    /// <summary>
    /// Same pairing as TranslationUnitPairQuerySource; it is used on the path that leaves out the
    /// source text.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationUnitPairSource : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Object>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationUnitPairSource ()
        {
        }

        public override Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Object> Invoke (Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit item)
        {
            Vallavan.Syntax.Xliff.XliffTranslationUnit unit = item.translationUnit;
            System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit> tupledArg2 = new System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit> (item,unit);
            return new Microsoft.FSharp.Linq.QuerySource<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Object> (Microsoft.FSharp.Collections.SeqModule.Singleton<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>> (tupledArg2)) ;
        }

        internal static readonly AgentWorkflows.TranslationUnitPairSource Instance = new AgentWorkflows.TranslationUnitPairSource ();
    }

    /// <summary>
    /// Like TranslationUnitRowSelector but without the source column. It produces maxWordCount
    /// (null when absent), the target text ("&lt;None&gt;" when Target is null) and the unit Id.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationTargetRowSelector : Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, TranslationTargetRow<System.String, System.String, System.String>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationTargetRowSelector ()
        {
        }

        public override TranslationTargetRow<System.String, System.String, System.String> Invoke (System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit> tupledArg)
        {
            Vallavan.Syntax.Xliff.XliffTranslationUnit unit = tupledArg.Item2;
            System.String unitId = unit.Id;
            Microsoft.FSharp.Core.FSharpValueOption<System.String> maxWordCountOption= Vallavan.Syntax.Xliff.XliffExtensions.__na0e22e1c8e699b80d3723467 (unit);
            System.String maxWordCount;
            if (maxWordCountOption.Tag == 1) {
                maxWordCount = maxWordCountOption.Item;
            } else {
                maxWordCount = null;
            }

            Microsoft.FSharp.Core.FSharpOption<System.String> targetOption= unit.Target == null ? null: Microsoft.FSharp.Core.FSharpOption<System.String>.Some(unit.Target.Value.Text);
            System.String targetText;
            if (targetOption != null) {
                targetText = targetOption.Value;
            } else {
                targetText = "<None>";
            }

            return new TranslationTargetRow<System.String, System.String, System.String> (maxWordCount,targetText,unitId);
        }

        internal static readonly AgentWorkflows.TranslationTargetRowSelector Instance = new AgentWorkflows.TranslationTargetRowSelector ();
    }

    /// <summary>
    /// Deferred writer for one group of units that share an XliffFile. includeSourceText chooses
    /// the row shape: with it each unit becomes a TranslationUnitRow that includes source text,
    /// without it a TranslationTargetRow. Either way, one row per unit, in group order, is appended
    /// to Builder as a table with None for the optional int.
    /// </summary>
    [System.Serializable]
    internal sealed class FileElementTableWriter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public System.Boolean includeSourceText;
        public Vallavan.Basis.PrettyTextBuilder Builder;
        public System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> fileElementGroup;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FileElementTableWriter (System.Boolean includeSourceText,Vallavan.Basis.PrettyTextBuilder builder,System.Linq.IGrouping<Vallavan.Syntax.Xliff.XliffFile, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> fileElementGroup)
        {
            this.includeSourceText = includeSourceText;
            this.Builder = builder;
            this.fileElementGroup = fileElementGroup;
        }

        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Core.Unit unitVar0)
        {
            if (includeSourceText) {
                // query.For with the pair source, then query.Select with the row selector; .Source
                // takes the plain sequence out of the query wrapper so AppendTable can read it.
                System.Collections.Generic.IEnumerable<TranslationUnitRow<System.String, System.String, System.String, System.String>> _sourceAndTargetTextSeq= Microsoft.FSharp.Core.ExtraTopLevelOperators.query.Select<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Collections.IEnumerable, TranslationUnitRow<System.String, System.String, System.String, System.String>> (Microsoft.FSharp.Core.ExtraTopLevelOperators.query.For<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Collections.IEnumerable, System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Object> (new Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Collections.IEnumerable> (fileElementGroup) ,AgentWorkflows.TranslationUnitPairQuerySource.Instance),AgentWorkflows.TranslationUnitRowSelector.Instance) .Source ;
                Builder.AppendTable<TranslationUnitRow<System.String,System.String,System.String,System.String>> (_sourceAndTargetTextSeq, (Microsoft.FSharp.Core.FSharpOption<System.Int32>)null );
                return null;
            } else {
                System.Collections.Generic.IEnumerable<TranslationTargetRow<System.String, System.String, System.String>> _sourceAndTargetTextSeq= Microsoft.FSharp.Core.ExtraTopLevelOperators.query.Select<System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Collections.IEnumerable, TranslationTargetRow<System.String, System.String, System.String>> (Microsoft.FSharp.Core.ExtraTopLevelOperators.query.For<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Collections.IEnumerable, System.Tuple<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, Vallavan.Syntax.Xliff.XliffTranslationUnit>, System.Object> (new Microsoft.FSharp.Linq.QuerySource<Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit, System.Collections.IEnumerable> (fileElementGroup) ,AgentWorkflows.TranslationUnitPairSource.Instance),AgentWorkflows.TranslationTargetRowSelector.Instance) .Source ;
                Builder.AppendTable<TranslationTargetRow<System.String,System.String,System.String>> (_sourceAndTargetTextSeq, (Microsoft.FSharp.Core.FSharpOption<System.Int32>)null );
                return null;
            }

        }

    }

    [System.Serializable]
    internal sealed partial class TranslationFileTableWriter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// Holds the includeSourceText flag, the target Builder and one group of units sharing a
        /// file name, all set once at construction.
        /// </summary>
        public System.Boolean includeSourceText;
        public Vallavan.Basis.PrettyTextBuilder Builder;
        public System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> translationFileGroup;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationFileTableWriter (System.Boolean includeSourceText,Vallavan.Basis.PrettyTextBuilder builder,System.Linq.IGrouping<System.String, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> translationFileGroup)
        {
            this.includeSourceText = includeSourceText;
            this.Builder = builder;
            this.translationFileGroup = translationFileGroup;
        }
    }

    [System.Serializable]
    internal sealed partial class TranslationModuleTableWriter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// Holds the includeSourceText flag, the target Builder and one group of units sharing a
        /// containerModuleId, all set once at construction.
        /// </summary>
        public System.Boolean includeSourceText;
        public Vallavan.Basis.PrettyTextBuilder Builder;
        public System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> translationModuleGroup;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TranslationModuleTableWriter (System.Boolean includeSourceText,Vallavan.Basis.PrettyTextBuilder builder,System.Linq.IGrouping<System.Guid, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit> translationModuleGroup)
        {
            this.includeSourceText = includeSourceText;
            this.Builder = builder;
            this.translationModuleGroup = translationModuleGroup;
        }
    }

    [System.Serializable]
    internal sealed partial class ObjectAgentTableWriter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// Holds the object agent, the includeSourceText flag and the Builder that a table write
        /// for that agent uses, all set once at construction.
        /// </summary>
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent Agent;
        public System.Boolean includeSourceText;
        public Vallavan.Basis.PrettyTextBuilder Builder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ObjectAgentTableWriter (Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent agent,System.Boolean includeSourceText,Vallavan.Basis.PrettyTextBuilder builder)
        {
            this.Agent = agent;
            this.includeSourceText = includeSourceText;
            this.Builder = builder;
        }
    }

    /// <summary>
    /// Completes the activation at once with unit; same behavior as SuccessContinuation, reached
    /// through ReturnUnitAsyncFactory.
    /// </summary>
    [System.Serializable]
    internal sealed class SuccessUnitResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SuccessUnitResult ()
        {
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success (ctxt,null);
        }

        internal static readonly AgentWorkflows.SuccessUnitResult Instance = new AgentWorkflows.SuccessUnitResult ();
    }

    /// <summary>
    /// Binder that ignores its unit input and returns an async that has already succeeded;
    /// DestroyAgentStep binds it after DestroyAsync.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnitAsyncFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnUnitAsyncFactory ()
        {
        }

        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (AgentWorkflows.SuccessUnitResult.Instance);
        }

        internal static readonly AgentWorkflows.ReturnUnitAsyncFactory Instance = new AgentWorkflows.ReturnUnitAsyncFactory ();
    }

    /// <summary>
    /// Runs computation and, when it succeeds, the binder, through AsyncPrimitives.Bind; if
    /// computation raises, the binder is skipped.
    /// </summary>
    [System.Serializable]
    internal sealed class DestroyBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal DestroyBindStep (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind (ctxt,computation,binder);
        }

    }

    [System.Serializable]
    internal sealed partial class DestroyAgentStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Body of DestroyAgentActivityStep's Using over the agent's mailbox. It runs the agent's
        /// DestroyAsync, waits for it and then completes. The mailbox parameter is the Using
        /// resource and is not read inside; it is there so the mailbox is disposed only after
        /// DestroyAsync has finished or failed.
        /// </summary>
        internal DestroyAgentStep(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage> mailbox)
        {
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2= this .@this .DestroyAsync();
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> compensation= AgentWorkflows.ReturnUnitAsyncFactory.Instance;
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.DestroyBindStep (computation2,compensation));
        }

    }

    [System.Serializable]
    internal sealed partial class DestroyAgentActivityStep : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Uses the agent's mailbox (the agent field) as the Using resource, so
        /// MailboxProcessor.Dispose runs after the destroy finishes or fails. The activity
        /// parameter is the Dispose activity opened by DisposeOnceStep.
        /// </summary>
        internal DestroyAgentActivityStep(Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity activity)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentMessage>, Microsoft.FSharp.Core.Unit> (this .@this .agent,new AgentWorkflows.DestroyAgentStep (this .@this));
        }

    }

    [System.Serializable]
    internal sealed partial class DisposeOnceStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Teardown of the object agent. It runs only when disposed.TrySet() returns true;
        /// otherwise an empty async is returned at once. When it runs, the order is: open the
        /// LanguageTranslationIndexAgent.Dispose activity, run DestroyAsync, dispose the mailbox,
        /// then dispose the activity.
        /// </summary>
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent @this;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            if (this .@this .disposed.TrySet()) {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (Vallavan.Basis.PrismTelemetry.activitySource.StartActivity ("LanguageTranslationIndexAgent.Dispose",System.Diagnostics.ActivityKind.Internal),new AgentWorkflows.DestroyAgentActivityStep (this .@this));
            } else {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

        }

    }

    /// <summary>
    /// Workspace counterpart of ErrorAddHandler: it attaches a handler to the workspace mailbox's
    /// Error event for CreateEvent.
    /// </summary>
    [System.Serializable]
    internal sealed class WorkspaceErrorAddHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpHandler<System.Exception>, Microsoft.FSharp.Core.Unit>
    {
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal WorkspaceErrorAddHandler (Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox)
        {
            this.inbox = inbox;
        }

        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Control.FSharpHandler<System.Exception> eventDelegate)
        {
            inbox.Error += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Workspace counterpart of ErrorRemoveHandler: it detaches the handler from the workspace
    /// mailbox's Error event when the subscription is disposed.
    /// </summary>
    [System.Serializable]
    internal sealed class WorkspaceErrorRemoveHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpHandler<System.Exception>, Microsoft.FSharp.Core.Unit>
    {
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal WorkspaceErrorRemoveHandler (Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox)
        {
            this.inbox = inbox;
        }

        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Control.FSharpHandler<System.Exception> eventDelegate)
        {
            inbox.Error -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Workspace counterpart of ErrorHandlerAdapter: it calls the curried F# callback with the
    /// sender and the exception in one InvokeFast call.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute (Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class WorkspaceErrorHandlerAdapter
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<System.Object, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> callback;
        public WorkspaceErrorHandlerAdapter (Microsoft.FSharp.Core.FSharpFunc<System.Object, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke (System.Object delegateArg0,System.Exception delegateArg1)
        {
            Microsoft.FSharp.Core.FSharpFunc<System.Object, System.Exception>.InvokeFast<Microsoft.FSharp.Core.Unit> (callback,delegateArg0,delegateArg1);
        }
    }

    /// <summary>
    /// Workspace counterpart of ErrorHandlerFactory: it wraps each callback in a new
    /// WorkspaceErrorHandlerAdapter delegate.
    /// </summary>
    [System.Serializable]
    internal sealed class WorkspaceErrorHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Control.FSharpHandler<System.Exception>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal WorkspaceErrorHandlerFactory ()
        {
        }

        public override Microsoft.FSharp.Control.FSharpHandler<System.Exception> Invoke (Microsoft.FSharp.Core.FSharpFunc<System.Object, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> callback)
        {
            return new Microsoft.FSharp.Control.FSharpHandler<System.Exception> (new AgentWorkflows.WorkspaceErrorHandlerAdapter (callback).Invoke);
        }

        internal static readonly AgentWorkflows.WorkspaceErrorHandlerFactory Instance = new AgentWorkflows.WorkspaceErrorHandlerFactory ();
    }

    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute (Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed partial class WorkspaceAgentErrorLogger
    {
        /// <summary>
        /// Observer subscribed to the workspace mailbox's Error event by
        /// WorkspaceErrorSubscriptionStep. Invoke passes mailboxProcessorActivity and the exception
        /// to OpenTelemetryExtensions.__n0528a9c32b84fefe4e64c61f. It then gives the logger, the
        /// exception, a template and the descriptor "WorkspaceLanguageTranslationIndexAgent" to
        /// ILoggerExtensions.__n53029882100f748671efe218. The activity it receives comes from
        /// WorkspaceRunStep's Using, which is given null.
        /// </summary>
        internal WorkspaceAgentErrorLogger(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Diagnostics.Activity mailboxProcessorActivity)
        {
            this.@this = @this; this.mailboxProcessorActivity = mailboxProcessorActivity;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Diagnostics.Activity mailboxProcessorActivity;
        internal void Invoke (System.Exception ex)
        {
            Vallavan.Basis.OpenTelemetryExtensions.__n0528a9c32b84fefe4e64c61f (mailboxProcessorActivity,ex);
            Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218 (this .@this .logger,ex,"{Descriptor:l} experienced possibly critical internal error",["WorkspaceLanguageTranslationIndexAgent"]);
            return;
        }

    }

    [System.Serializable]
    internal sealed partial class NotifyDestroyedStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Continuation run after one object agent's DestroyAsync completes. It logs the key
        /// formatted with the workspace symbols, then lowers the shared counter. Only the step that
        /// reaches 0 raises objectTranslationIndexDestroyed with the full key array. Each step runs
        /// in its own started async, so which step that is depends on timing, not on key order.
        /// </summary>
        internal NotifyDestroyedStep(System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys, Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, Microsoft.FSharp.Core.FSharpRef<System.Int32> pendingCount, Vallavan.Index.Xliff.ObjectLanguageTranslationKey key)
        {
            this.keys = keys; this.@this = @this; this.pendingCount = pendingCount; this.key = key;
        }

        public System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Core.FSharpRef<System.Int32> pendingCount;
        public Vallavan.Index.Xliff.ObjectLanguageTranslationKey key;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            // key.ToString takes the workspace symbols, the same formatting used for the bullet
            // list in the Create log.
            this .@this .logger .Debug<System.String> ("Notifying language translation index destroyed for key {Key}",key.ToString(this .@this .symbols));
            if (AgentWorkflows.DecrementPending(pendingCount) == 0) {
                this.@this.objectTranslationIndexDestroyed.Trigger(keys);
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            } else {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

        }

    }

    /// <summary>
    /// Binds DestroyAsync to NotifyDestroyedStep, so a key is counted only after its agent's
    /// destroy has succeeded. If DestroyAsync raises, NotifyDestroyedStep does not run for that
    /// key.
    /// </summary>
    [System.Serializable]
    internal sealed class NotifyDestroyedBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal NotifyDestroyedBindStep (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind (ctxt,computation,binder);
        }

    }

    [System.Serializable]
    internal sealed partial class DestroyObjectAgentStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Delayed per-key workflow started by StartObjectAgents. When started, it calls the found
        /// agent's DestroyAsync and binds it to NotifyDestroyedStep with the same keys, counter and
        /// key. It holds the agent itself rather than looking it up again, so a later change to the
        /// dictionary does not change which agent is destroyed.
        /// </summary>
        internal DestroyObjectAgentStep(System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys, Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, Microsoft.FSharp.Core.FSharpRef<System.Int32> pendingCount, Vallavan.Index.Xliff.ObjectLanguageTranslationKey key, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent objectAgent)
        {
            this.keys = keys; this.@this = @this; this.pendingCount = pendingCount; this.key = key; this.objectAgent = objectAgent;
        }

        public System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Core.FSharpRef<System.Int32> pendingCount;
        public Vallavan.Index.Xliff.ObjectLanguageTranslationKey key;
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent objectAgent;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            // DestroyAsync is called only when this delayed step runs, that is, after
            // FSharpAsync.Start has picked it up.
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2= objectAgent.DestroyAsync();
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder= new AgentWorkflows.NotifyDestroyedStep (keys,this .@this,pendingCount,key);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.NotifyDestroyedBindStep (computation2,binder));
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceNotDisposedCondition : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>
    {
        /// <summary>
        /// Guard of the workspace While loop: it continues while disposed.State is false. It is
        /// checked before each receive, so once the flag becomes true the message being handled
        /// still finishes and the loop then ends.
        /// </summary>
        internal WorkspaceNotDisposedCondition(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public override bool Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            return !this .@this .disposed .State ;
        }

    }

    [System.Serializable]
    internal sealed partial class KeyBulletFormatter : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, System.String>
    {
        /// <summary>
        /// Formats one key as a bullet line: "* " followed by key.ToString with the workspace
        /// symbols. CreateObjectAgentsActivity joins these with Environment.NewLine, so keys [k1,
        /// k2] log as two lines, each starting with "* " and followed by that key's text.
        /// </summary>
        internal KeyBulletFormatter(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public override System.String Invoke (Vallavan.Index.Xliff.ObjectLanguageTranslationKey key)
        {
            return "* " + key.ToString(this .@this.symbols);
        }

    }

    [System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute (Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal partial struct KeyObjectAgentStateMachine: System.Runtime.CompilerServices.IAsyncStateMachine, Microsoft.FSharp.Core.CompilerServices.IResumableStateMachine<Microsoft.FSharp.Control.TaskStateMachineData<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// State of a resumable F# task. Data holds the task's result and method builder, and
        /// ResumptionPoint records where the state machine continues after an await. The other
        /// fields keep the workspace agent, reply channel, key array, shared counter, object agent
        /// and pending TaskAwaiter alive across awaits.
        /// </summary>
        public Microsoft.FSharp.Control.TaskStateMachineData<Microsoft.FSharp.Core.Unit> Data;
        public System.Int32 ResumptionPoint;
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys;
        public Microsoft.FSharp.Core.FSharpRef<System.Int32> pending;
        public Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent objectAgent;
        public System.Runtime.CompilerServices.TaskAwaiter<Microsoft.FSharp.Core.Unit> awaiter;
        /// <summary>
        /// Explicit implementations of IResumableStateMachine expose ResumptionPoint and Data; the
        /// interface requires Data to be writable as well as readable.
        /// </summary>
        System.Int32 Microsoft.FSharp.Core.CompilerServices.IResumableStateMachine<Microsoft.FSharp.Control.TaskStateMachineData<Microsoft.FSharp.Core.Unit>>.ResumptionPoint
        {
            get {
                return ResumptionPoint;
            }
        }

        Microsoft.FSharp.Control.TaskStateMachineData<Microsoft.FSharp.Core.Unit> Microsoft.FSharp.Core.CompilerServices.IResumableStateMachine<Microsoft.FSharp.Control.TaskStateMachineData<Microsoft.FSharp.Core.Unit>>.Data
        {
            get {
                return Data;
            }
            set {
                Data = value;
            }
        }
    }

    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute (Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed partial class StateMachineBox
    {
        /// <summary>
        /// Holds a copy of the struct state machine inside a class, so it lives on the heap and is
        /// shared by reference instead of being copied on each use.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public AgentWorkflows.KeyObjectAgentStateMachine StateMachine;
        public StateMachineBox (AgentWorkflows.KeyObjectAgentStateMachine stateMachine)
        {
            this.StateMachine = stateMachine;
        }
    }

    [System.Serializable]
    internal sealed partial class CreateObjectAgentForKey : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Per-key body of the workspace Create handler's async For. An agent already in the
        /// dictionary is reused and handed to CreateObjectAgentIndex. Otherwise, options are built
        /// from the key's languages, its TargetObject, the workspace symbols and logger, and
        /// ObjectLanguageTranslationIndexAgent.TryCreate is tried. A None result is counted through
        /// ReplyWhenAllCreated. A new agent is stored, objectsAgentsSnapshot is replaced by an
        /// immutable copy of the dictionary, and the agent goes to CreateObjectAgentIndex.
        /// </summary>
        internal CreateObjectAgentForKey(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh, System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys, Microsoft.FSharp.Core.FSharpRef<System.Int32> pending)
        {
            this.@this = @this; this.objectAgents = objectAgents; this.replyCh = replyCh; this.keys = keys; this.pending = pending;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys;
        public Microsoft.FSharp.Core.FSharpRef<System.Int32> pending;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Vallavan.Index.Xliff.ObjectLanguageTranslationKey key)
        {
            // TryGetValue is turned into an option; null stands for None when no agent is
            // registered for the key.
            Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> existingAgent= objectAgents.TryGetValue(key, out Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent objectAgent) ? Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent>.Some(objectAgent): null;
            Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentOptions originalOptions;
            Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> createdAgent;
            if (existingAgent != null) {
                objectAgent = existingAgent.Value;
                AgentWorkflows.CreateObjectAgentIndex (this .@this,replyCh,keys,pending,objectAgent);
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            // LanguageToLanguage is built source first, then target, from the key, so the new
            // agent's language mapping matches the key's pair.
            originalOptions = new Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgentOptions(new Vallavan.Basis.LanguageToLanguage(key.sourceLanguage,key.targetLanguage), key.TargetObject,this.@this.symbols,this.@this.logger);
            createdAgent = Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent.TryCreate (originalOptions);
            if (createdAgent == null) {
                AgentWorkflows.ReplyWhenAllCreated (this .@this,replyCh,keys,pending,null );
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            objectAgent = createdAgent.Value;
            // The indexer assignment would overwrite an existing entry rather than throw, but this
            // point is reached only for keys that were absent.
            objectAgents[key] = objectAgent;
            // The dictionary belongs to the message loop. Readers outside it get this immutable
            // copy, replaced as a whole after each insertion, so they never see a partly updated
            // map.
            this.@this.objectsAgentsSnapshot = System.Collections.Immutable.ImmutableDictionary.ToImmutableDictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> (objectAgents);
            AgentWorkflows.CreateObjectAgentIndex (this .@this,replyCh,keys,pending,objectAgent);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

    }

    [System.Serializable]
    internal sealed partial class CreateObjectAgentsActivity : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Workspace Create handler, inside the HandleMessage.Create activity. It makes one counter
        /// set to keys.Length for this message, logs the keys as bullet lines, and runs
        /// CreateObjectAgentForKey for each key in order. The counter belongs to this message, so
        /// two Create messages never share a count. Example: keys [a, b, c] start it at 3, and
        /// ReplyWhenAllCreated replies and raises the created event only on the decrement that
        /// reaches 0.
        /// </summary>
        internal CreateObjectAgentsActivity(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh, System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys)
        {
            this.@this = @this; this.objectAgents = objectAgents; this.replyCh = replyCh; this.keys = keys;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh;
        public System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity activity)
        {
            Microsoft.FSharp.Core.FSharpRef<System.Int32> pending = new Microsoft.FSharp.Core.FSharpRef<System.Int32>(keys.Length);
            // Every requested key is listed, one bullet per line, before any agent is looked up or
            // created.
            this.@this.logger.Debug<System.String> ("Notifying language translation index created for keys:\n{Keys}",string.Join(Environment.NewLine,Microsoft.FSharp.Collections.SeqModule.Map<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, System.String> (new AgentWorkflows.KeyBulletFormatter (this .@this),keys)));
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> (keys,new AgentWorkflows.CreateObjectAgentForKey (this .@this,objectAgents,replyCh,keys,pending));
        }

    }

    [System.Serializable]
    internal sealed partial class DestroyObjectAgentsActivity : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Workspace Destroy handler. It starts destruction of the agents registered for the given
        /// keys through StartObjectAgents and returns at once. The destroyed event arrives later,
        /// from whichever key's step lowers the counter to 0.
        /// </summary>
        internal DestroyObjectAgentsActivity(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents, System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys)
        {
            this.@this = @this; this.objectAgents = objectAgents; this.keys = keys;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity activity)
        {
            AgentWorkflows.StartObjectAgents (this .@this,objectAgents,keys);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

    }

    [System.Serializable]
    internal sealed partial class DestroyAllObjectAgentsActivity : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// DestroyAll handler: it destroys every registered agent in the same way as Destroy, using
        /// all keys currently in the dictionary.
        /// </summary>
        internal DestroyAllObjectAgentsActivity(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents)
        {
            this.@this = @this; this.objectAgents = objectAgents;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity activity)
        {
            // CreateRange copies the keys, which fixes both the set of agents to destroy and the
            // count the destroyed event waits for, even if the dictionary changes later.
            AgentWorkflows.StartObjectAgents (this .@this,objectAgents,System.Collections.Immutable.ImmutableArray.CreateRange(objectAgents.Keys));
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

    }

    [System.Serializable]
    internal sealed partial class DisposeObjectAgentsActivity : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Dispose message handler. It starts destruction of every registered agent, then publishes
        /// an empty immutable snapshot right away, so readers stop finding any agent while the
        /// destroys are still running.
        /// </summary>
        internal DisposeObjectAgentsActivity(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents)
        {
            this.@this = @this; this.objectAgents = objectAgents;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity activity)
        {
            AgentWorkflows.StartObjectAgents (this .@this,objectAgents,System.Collections.Immutable.ImmutableArray.CreateRange(objectAgents.Keys));
            this.@this.objectsAgentsSnapshot = System.Collections.Immutable.ImmutableDictionary.Create<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent>();
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceMessageHandler : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Dispatcher for workspace messages by union tag: 1 is Destroy with its keys, 2 is
        /// DestroyAll, 3 is Dispose, and every other tag is treated as Create with keys and a reply
        /// channel. Each handler runs inside a Using over an activity named after the message case.
        /// Only the Create path carries a reply channel; the other paths report through
        /// objectTranslationIndexDestroyed.
        /// </summary>
        internal WorkspaceMessageHandler(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents)
        {
            this.@this = @this; this.objectAgents = objectAgents;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage msg)
        {
            // Called with Activity.Current and "MessageLoop" before the per-case activity below is
            // started.
            Vallavan.Basis.OpenTelemetryExtensions.__n698f070a215d092f4fa47553 (System.Diagnostics.Activity.Current,"MessageLoop");
            switch (msg.Tag) {
                case 1: 
                    Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage.Destroy destroy = (Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage.Destroy)msg;
                    System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys2 = destroy.item;
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (Vallavan.Basis.PrismTelemetry.activitySource.StartActivity ("WorkspaceLanguageTranslationIndexAgent.HandleMessage.Destroy",System.Diagnostics.ActivityKind.Internal),new AgentWorkflows.DestroyObjectAgentsActivity (this .@this,objectAgents,keys2));
                case 2: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (Vallavan.Basis.PrismTelemetry.activitySource.StartActivity ("WorkspaceLanguageTranslationIndexAgent.HandleMessage.DestroyAll",System.Diagnostics.ActivityKind.Internal),new AgentWorkflows.DestroyAllObjectAgentsActivity (this .@this,objectAgents));
                case 3: 
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (Vallavan.Basis.PrismTelemetry.activitySource.StartActivity ("WorkspaceLanguageTranslationIndexAgent.HandleMessage.Dispose",System.Diagnostics.ActivityKind.Internal),new AgentWorkflows.DisposeObjectAgentsActivity (this .@this,objectAgents));
                default: 
                    Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage.Create create = (Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage.Create)msg;
                    Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh = create.item2;
                    System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys = create.item1;
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (Vallavan.Basis.PrismTelemetry.activitySource.StartActivity ("WorkspaceLanguageTranslationIndexAgent.HandleMessage.Create",System.Diagnostics.ActivityKind.Internal),new AgentWorkflows.CreateObjectAgentsActivity (this .@this,objectAgents,replyCh,keys));
            }
        }

    }

    /// <summary>
    /// Binds the workspace mailbox's Receive to WorkspaceMessageHandler, so each pass waits for one
    /// message and then runs its handler to completion.
    /// </summary>
    [System.Serializable]
    internal sealed class ReceiveWorkspaceMessageStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> computation;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReceiveWorkspaceMessageStep (Microsoft.FSharp.Control.FSharpAsync<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> computation,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind (ctxt,computation,binder);
        }

    }

    [System.Serializable]
    internal sealed partial class ReceiveWorkspaceLoopBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Body of one workspace loop pass. Receive with a null timeout waits without limit; the
        /// handler built here shares the loop's agents dictionary.
        /// </summary>
        internal ReceiveWorkspaceLoopBody(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents)
        {
            this.@this = @this; this.inbox = inbox; this.objectAgents = objectAgents;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            Microsoft.FSharp.Control.FSharpAsync<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> computation= inbox.Receive (null);
            Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder= new AgentWorkflows.WorkspaceMessageHandler (this .@this,objectAgents);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.ReceiveWorkspaceMessageStep (computation,binder));
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceTryErrorHandler : Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>>
    {
        /// <summary>
        /// Handler for the workspace TryWith. It wraps HandleWorkspaceAgentError in Some for every
        /// exception, so a failing message is logged and the loop goes on.
        /// </summary>
        internal WorkspaceTryErrorHandler(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public override Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> Invoke (System.Exception x)
        {
            return Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>.Some(AgentWorkflows.HandleWorkspaceAgentError (this .@this,x));
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceTryWithStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        /// <summary>
        /// Puts one receive-and-handle pass inside TryWith with WorkspaceTryErrorHandler, so no
        /// handler exception ends the workspace While loop.
        /// </summary>
        internal WorkspaceTryWithStep(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation)
        {
            this.@this = @this; this.computation = computation;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.TryWith (ctxt,computation,new AgentWorkflows.WorkspaceTryErrorHandler (this .@this));
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceMessageLoopStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Builds the guarded pass: the delayed ReceiveWorkspaceLoopBody wrapped in
        /// WorkspaceTryWithStep, creating a fresh Receive each time the pass runs.
        /// </summary>
        internal WorkspaceMessageLoopStep(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents)
        {
            this.@this = @this; this.inbox = inbox; this.objectAgents = objectAgents;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2= Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.ReceiveWorkspaceLoopBody (this .@this,inbox,objectAgents));
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.WorkspaceTryWithStep (this .@this,computation2));
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceMessageLoop : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Main workspace loop. While checks WorkspaceNotDisposedCondition before each pass and
        /// runs one guarded receive-and-handle body per pass, always against the same agents
        /// dictionary.
        /// </summary>
        internal WorkspaceMessageLoop(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents)
        {
            this.@this = @this; this.inbox = inbox; this.objectAgents = objectAgents;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.While (new AgentWorkflows.WorkspaceNotDisposedCondition (this .@this),Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.WorkspaceMessageLoopStep (this .@this,inbox,objectAgents)));
        }

    }

    [System.Serializable]
    internal sealed partial class DisposeAllObjectAgentsStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// Finally step of the workspace loop. It disposes every remaining object agent, removes
        /// each one from the dictionary, then republishes the snapshot.
        /// </summary>
        internal DisposeAllObjectAgentsStep(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents)
        {
            this.@this = @this; this.objectAgents = objectAgents;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents;
        public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            // The keys are copied first, because removing entries while enumerating
            // Dictionary.Keys directly would throw InvalidOperationException.
            System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys = System.Collections.Immutable.ImmutableArray.ToImmutableArray(objectAgents.Keys);
            System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey>.Enumerator @enum = keys.GetEnumerator();
            try {
                while (@enum.MoveNext()) {
                    Vallavan.Index.Xliff.ObjectLanguageTranslationKey key = @enum.Current;
                    // Each key has its own try, so an agent whose Dispose throws is logged and the
                    // remaining agents are still disposed. For that key, Remove is skipped, so it
                    // stays in the dictionary and in the snapshot published below.
                    try {
                        Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent item = objectAgents[key];
                        ((System.IDisposable)item).Dispose();
                        bool _value = objectAgents.Remove(key);
                    }
                    catch (System.Exception exn)
                    {
                        // A RuntimeWrappedException is unwrapped to the object it carries before
                        // the logger call.
                        System.Exception ex = (((object)exn) is System.Runtime.CompilerServices.RuntimeWrappedException ? (object)((System.Runtime.CompilerServices.RuntimeWrappedException)exn) .WrappedException : (object)exn) as System.Exception;
                        Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218 (this .@this.logger,ex,"Unexpected internal error",[]);
                    }
                    finally {
                    }
                }
            }
            finally {
            }
            // Published after all removals, so the snapshot holds only the agents whose Dispose
            // threw, or nothing if none did.
            this.@this.objectsAgentsSnapshot = System.Collections.Immutable.ImmutableDictionary.ToImmutableDictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> (objectAgents);
            return null;
        }

    }

    /// <summary>
    /// Workspace counterpart of TryFinallyStep: runs the loop, then the compensation, whether the
    /// loop ends normally, fails or is cancelled.
    /// </summary>
    [System.Serializable]
    internal sealed class WorkspaceTryFinallyStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal WorkspaceTryFinallyStep (Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation)
        {
            this.computation = computation;
            this.compensation = compensation;
        }

        public override Microsoft.FSharp.Control.AsyncReturn Invoke (Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.TryFinally (ctxt,computation,compensation);
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceLifetimeStep : Microsoft.FSharp.Core.FSharpFunc<System.IDisposable, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Body of the error subscription's Using. It creates the agents dictionary, which exists
        /// only for this run and is handed to every handler, then runs the loop in a try/finally
        /// with DisposeAllObjectAgentsStep. At shutdown the order is: the loop ends, remaining
        /// agents are disposed, then the Using disposes the error subscription.
        /// </summary>
        internal WorkspaceLifetimeStep(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.inbox = inbox;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.IDisposable subscription)
        {
            System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> objectAgents = new System.Collections.Generic.Dictionary<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> ();
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2= Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.WorkspaceMessageLoop (this .@this,inbox,objectAgents));
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation= new AgentWorkflows.DisposeAllObjectAgentsStep (this .@this,objectAgents);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync (new AgentWorkflows.WorkspaceTryFinallyStep (computation2,compensation));
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceErrorSubscriptionStep : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Subscribes a WorkspaceAgentErrorLogger to the mailbox's Error event through CreateEvent
        /// with the add, remove and factory functions. That subscription is the Using resource
        /// around WorkspaceLifetimeStep, so the logger stays attached for the loop's whole life and
        /// is detached when the Using ends.
        /// </summary>
        internal WorkspaceErrorSubscriptionStep(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.inbox = inbox;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity mailboxProcessorActivity)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.IDisposable, Microsoft.FSharp.Core.Unit> (System.ObservableExtensions.Subscribe<System.Exception>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<Microsoft.FSharp.Control.FSharpHandler<System.Exception>,System.Exception> (new AgentWorkflows.WorkspaceErrorAddHandler (inbox),new AgentWorkflows.WorkspaceErrorRemoveHandler (inbox),AgentWorkflows.WorkspaceErrorHandlerFactory.Instance),new AgentWorkflows.WorkspaceAgentErrorLogger (this .@this,mailboxProcessorActivity) .Invoke),new AgentWorkflows.WorkspaceLifetimeStep (this .@this,inbox));
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceRunStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Opens a Using with null as the Activity resource and WorkspaceErrorSubscriptionStep as
        /// the body, so that step's mailboxProcessorActivity parameter is null.
        /// </summary>
        internal WorkspaceRunStep(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox)
        {
            this.@this = @this; this.inbox = inbox;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (null,new AgentWorkflows.WorkspaceErrorSubscriptionStep (this .@this,inbox));
        }

    }

    [System.Serializable]
    internal sealed partial class WorkspaceMailboxStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Control.FSharpMailboxProcessor<Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage> inbox)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit> (new AgentWorkflows.WorkspaceRunStep (this .@this,inbox));
        }

    }

    [System.Serializable]
    internal sealed class ObjectKeyFactory : Microsoft.FSharp.Core.FSharpFunc<System.Int32, Vallavan.Index.Xliff.ObjectLanguageTranslationKey>
    {
        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent Workspace;
        public Vallavan.Basis.LanguageToLanguage languageMapping;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ObjectKeyFactory (Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent workspace,Vallavan.Basis.LanguageToLanguage languageMapping)
        {
            this.Workspace = workspace;
            this.languageMapping = languageMapping;
        }

        public override Vallavan.Index.Xliff.ObjectLanguageTranslationKey Invoke (System.Int32 @object)
        {
            return Vallavan.Index.Xliff.ObjectLanguageTranslationKey.Create (@object,languageMapping,Workspace.symbols);
        }

    }

    [System.Serializable]
    internal sealed partial class HasReadyTranslationsPredicate : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, System.Boolean>
    {
        /// <summary>
        /// Predicate form of the workspace agent's HasObjectTranslationsReady, for use where a
        /// key-to-bool function is expected.
        /// </summary>
        internal HasReadyTranslationsPredicate(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public override System.Boolean Invoke (Vallavan.Index.Xliff.ObjectLanguageTranslationKey key)
        {
            return this .@this .HasObjectTranslationsReady (key);
        }

    }

    [System.Serializable]
    internal sealed partial class TryFindObjectAgent : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Index.Xliff.ObjectLanguageTranslationKey, Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent>>
    {
        /// <summary>
        /// Function form of the workspace agent's TryFind, for use where a key-to-option function
        /// is expected.
        /// </summary>
        internal TryFindObjectAgent(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this)
        {
            this.@this = @this;
        }

        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public override Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.Xliff.ObjectLanguageTranslationIndexAgent> Invoke (Vallavan.Index.Xliff.ObjectLanguageTranslationKey key)
        {
            return this .@this .TryFind (key);
        }

    }

    /// <summary>
    /// Builds a Create message for one key, as a one-element ImmutableArray plus the reply channel.
    /// A single key therefore goes through the same per-message counter as a batch, starting at 1.
    /// </summary>
    [System.Serializable]
    internal sealed class CreateSingleKeyMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage>
    {
        public Vallavan.Index.Xliff.ObjectLanguageTranslationKey key;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal CreateSingleKeyMessage (Vallavan.Index.Xliff.ObjectLanguageTranslationKey key)
        {
            this.key = key;
        }

        public override Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage Invoke (Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh)
        {
            return Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage.NewCreate (System.Collections.Immutable.ImmutableArray.Create(key),replyCh);
        }
    }

    /// <summary>
    /// Builds a Create message for the held key array plus the reply channel; the reply comes after
    /// every key in the array has been accounted for.
    /// </summary>
    [System.Serializable]
    internal sealed class CreateKeysMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage>
    {
        public System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal CreateKeysMessage (System.Collections.Immutable.ImmutableArray<Vallavan.Index.Xliff.ObjectLanguageTranslationKey> keys)
        {
            this.keys = keys;
        }

        public override Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage Invoke (Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyCh)
        {
            return Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgentMessage.NewCreate (keys,replyCh);
        }
    }

    [System.Serializable]
    internal sealed partial class CreateObjectKeysActivity : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        internal CreateObjectKeysActivity(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Int32 @object, Vallavan.Basis.LanguageToLanguage languageMapping, System.Boolean isExtended)
        {
            this.@this = @this; this.@object = @object; this.languageMapping = languageMapping; this.isExtended = isExtended;
        }

        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Int32 @object;
        public Vallavan.Basis.LanguageToLanguage languageMapping;
        public System.Boolean isExtended;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (System.Diagnostics.Activity activity)
        {
            return this .@this .CreateAsync (this .@this .CreateObjectKeys (@object,languageMapping,isExtended));
        }

    }

    [System.Serializable]
    internal sealed partial class CreateObjectKeysStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Delayed entry for creating the keys of one object. It opens the
        /// WorkspaceLanguageTranslationIndexAgent.Create3 activity and runs
        /// CreateObjectKeysActivity inside it; the activity is disposed when CreateAsync finishes
        /// or fails.
        /// </summary>
        internal CreateObjectKeysStep(Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this, System.Int32 @object, Vallavan.Basis.LanguageToLanguage languageMapping, System.Boolean isExtended)
        {
            this.@this = @this; this.@object = @object; this.languageMapping = languageMapping; this.isExtended = isExtended;
        }

        public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent @this;
        public System.Int32 @object;
        public Vallavan.Basis.LanguageToLanguage languageMapping;
        public System.Boolean isExtended;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke (Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit> (Vallavan.Basis.PrismTelemetry.activitySource.StartActivity ("WorkspaceLanguageTranslationIndexAgent.Create3",System.Diagnostics.ActivityKind.Internal),new AgentWorkflows.CreateObjectKeysActivity (this .@this,@object,languageMapping,isExtended));
        }

    }

}
