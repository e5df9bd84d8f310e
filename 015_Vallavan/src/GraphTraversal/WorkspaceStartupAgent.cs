/*
 * Builds the asynchronous pieces of a workspace startup agent as function objects that are chained
 * by binding and scoped disposal. The first chain starts from a mailbox. DelayedInboxClosure
 * defers all work until the async is started. Nested Using scopes then tag an activity with the
 * source type and name, subscribe an exception logger to an event built over the inbox, register a
 * cancellation handler, and wrap a disposable around AgentLoopBody, and these are released
 * innermost first when the loop ends. The second chain prepares an agent for an artificial
 * workspace: ResolverSetupClosure fills defaults and starts an app.json provider computation, and
 * CreateStartupAgentClosure layers providers, assembles WorkspaceStartupAgentOptions and completes
 * with a new WorkspaceStartupAgent.
 */
namespace GraphTraversal {
    internal static partial class AgentClosures {
        internal sealed partial class AgentDisposer : global::Microsoft.FSharp.Core.FSharpFunc<global::System.IDisposable, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            /// <summary>
            /// Stores the agent, the Lazy&lt;Unit&gt; named dispose and the mailbox so that Invoke
            /// can build the innermost scope. UsingBodyClosure creates this object with the same
            /// three values it was given.
            /// </summary>
            internal AgentDisposer(global::Vallavan.Index.WorkspaceStartupAgent @this, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox) {
                this.@this = @this;
                this.dispose = dispose;
                this.inbox = inbox;
            }

            /// <summary>
            /// Ignores its IDisposable argument, because the Using in UsingBodyClosure already owns
            /// it. Wraps dispose in DisposeOnceClosure, turns that into an IDisposable through
            /// Disposable.Of with null as the second argument, and runs AgentLoopBody for the agent
            /// and inbox inside a Using over it. As a result, the disposable is released after the
            /// loop body finishes, whether the body completes, throws or is cancelled.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.IDisposable _arg4) {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.IDisposable, global::Microsoft.FSharp.Core.Unit>(global::Vallavan.Basis.Disposable.Of(new global::GraphTraversal.AgentClosures.DisposeOnceClosure(dispose), null), new global::GraphTraversal.AgentClosures.AgentLoopBody(@this, inbox));
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// The fourth scope of the first chain. It receives the cancellation registration that
        /// OnCancel produced in OnCancelMakeAsync and keeps that registration live around
        /// everything nested inside it.
        /// </summary>
        internal sealed class UsingBodyClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::System.IDisposable, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            internal UsingBodyClosure(global::Vallavan.Index.WorkspaceStartupAgent @this, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox) {
                this.@this = @this;
                this.dispose = dispose;
                this.inbox = inbox;
            }

            /// <summary>
            /// None of the three captured values is read here; each one is passed on unchanged to
            /// AgentDisposer.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Index.WorkspaceStartupAgent @this;
            public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose;
            public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox;

            /// <summary>
            /// Puts the registration __ under Using. The cancellation handler therefore stays
            /// registered while AgentDisposer's scope and the loop run, and the registration is
            /// disposed only after those inner scopes have finished.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.IDisposable __) {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.IDisposable, global::Microsoft.FSharp.Core.Unit>(__, new global::GraphTraversal.AgentClosures.AgentDisposer(@this, dispose, inbox));
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// A single bind step. It runs an async that yields an IDisposable and feeds the result to
        /// binder. OnCancelMakeAsync uses it to chain the OnCancel registration into
        /// UsingBodyClosure.
        /// </summary>
        internal sealed class BindStepComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindStepComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::System.IDisposable> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::System.IDisposable, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// This computation is not started when the object is built; Bind starts it only when
            /// Invoke runs with a continuation context.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::System.IDisposable> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.IDisposable, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            /// <summary>
            /// AsyncPrimitives.Bind starts computation under ctxt. On success it calls binder with
            /// the IDisposable and continues with the async that binder returns. If computation
            /// fails or is cancelled, binder is skipped and control goes to ctxt's error or
            /// cancellation path.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::System.IDisposable>(ctxt, computation, binder);
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// The third scope of the first chain. It sits inside the error subscription made by
        /// ActivityScope, registers a cancellation handler for the agent and then continues into
        /// UsingBodyClosure.
        /// </summary>
        internal sealed class OnCancelMakeAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::System.IDisposable, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            internal OnCancelMakeAsync(global::Vallavan.Index.WorkspaceStartupAgent @this, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox) {
                this.@this = @this;
                this.dispose = dispose;
                this.inbox = inbox;
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Index.WorkspaceStartupAgent @this;
            public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose;
            public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox;

            /// <summary>
            /// The argument _arg2 is the error subscription, which the Using in ActivityScope owns,
            /// so it is not touched here. Invoke builds, but does not run, an async that first
            /// registers CancelAgentHandler and then hands the registration to UsingBodyClosure.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.IDisposable _arg2) {
                // FSharpAsync.OnCancel yields an IDisposable. The handler built from the agent
                // runs only if cancellation reaches this computation while that disposable has not
                // yet been disposed.
                global::Microsoft.FSharp.Control.FSharpAsync<global::System.IDisposable> a__1 = global::Microsoft.FSharp.Control.FSharpAsync.OnCancel(new global::GraphTraversal.AgentClosures.CancelAgentHandler(@this));

                // The binder carries the same @this, dispose and inbox down to the inner scopes,
                // so every level works with one agent and one mailbox.
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.IDisposable, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder = new global::GraphTraversal.AgentClosures.UsingBodyClosure(@this, dispose, inbox);

                // MakeAsync turns BindStepComputation into an async value. Because of this, the
                // cancellation registration happens when the returned async is run, not when
                // Invoke is called.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::GraphTraversal.AgentClosures.BindStepComputation(a__1, binder));
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// The second scope of the first chain. It annotates the activity and attaches the
        /// exception logger before the cancellation and loop scopes begin.
        /// </summary>
        internal sealed class ActivityScope : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            internal ActivityScope(global::Vallavan.Index.WorkspaceStartupAgent @this, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox) {
                this.@this = @this;
                this.dispose = dispose;
                this.inbox = inbox;
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Index.WorkspaceStartupAgent @this;
            public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose;
            public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox;

            /// <summary>
            /// mailboxProcessorActivity is the value that ActivityUsingClosure bound. It is given
            /// both to the tag calls and to ExceptionLogHandler, so logged errors and tags refer to
            /// the same activity value.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Diagnostics.Activity mailboxProcessorActivity) {
                // Passes the activity, the key source.type and the source ref's Type from the
                // agent's options to __n5a18ca65d12c178aa19b61fa.
                global::Vallavan.Basis.OpenTelemetryExtensions.__n5a18ca65d12c178aa19b61fa(mailboxProcessorActivity, "source.type", @this.options.sourceRef.Type);

                // Makes the same call for the key source.name. Both tags are set before the
                // subscription and before any inner scope, because they come ahead of the Using
                // below.
                global::Vallavan.Basis.OpenTelemetryExtensions.__n5a18ca65d12c178aa19b61fa(mailboxProcessorActivity, "source.name", @this.options.sourceRef.Name);

                // Builds an event from AddErrorHandlerClosure and ExceptionHandlerRemove, both
                // closed over inbox, together with HandlerEventFactory.Instance, and subscribes
                // ExceptionLogHandler for this agent and activity. The resulting subscription is
                // the resource of a Using whose body is OnCancelMakeAsync. The handler therefore
                // stays attached while the inner scopes and the loop run, and it is removed when
                // the subscription is disposed after they end.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.IDisposable, global::Microsoft.FSharp.Core.Unit>(global::System.ObservableExtensions.Subscribe<global::System.Exception>(global::Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<global::Microsoft.FSharp.Control.FSharpHandler<global::System.Exception>, global::System.Exception>(new global::GraphTraversal.AgentClosures.AddErrorHandlerClosure(inbox), new global::GraphTraversal.AgentClosures.ExceptionHandlerRemove(inbox), global::GraphTraversal.AgentClosures.HandlerEventFactory.Instance), new global::System.Action<global::System.Exception>(new global::GraphTraversal.AgentClosures.ExceptionLogHandler(@this, mailboxProcessorActivity).Invoke)), new global::GraphTraversal.AgentClosures.OnCancelMakeAsync(@this, dispose, inbox));
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// The body of the Delay in DelayedInboxClosure. It opens the outermost Using of the first
        /// chain.
        /// </summary>
        internal sealed class ActivityUsingClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            internal ActivityUsingClosure(global::Vallavan.Index.WorkspaceStartupAgent @this, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox) {
                this.@this = @this;
                this.dispose = dispose;
                this.inbox = inbox;
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Index.WorkspaceStartupAgent @this;
            public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose;
            public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox;

            /// <summary>
            /// Runs each time the delayed async starts, so each run of the agent's async gets its
            /// own set of scopes.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
                // Binds null as the Activity resource and passes it to ActivityScope, so the inner
                // scopes receive that null value as mailboxProcessorActivity.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Core.Unit>(null, new global::GraphTraversal.AgentClosures.ActivityScope(@this, dispose, inbox));
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// The entry point of the first chain: a function from a mailbox to the async that runs the
        /// agent on it. It captures the agent and dispose, and receives inbox on each call.
        /// </summary>
        internal sealed class DelayedInboxClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            internal DelayedInboxClosure(global::Vallavan.Index.WorkspaceStartupAgent @this, global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose) {
                this.@this = @this;
                this.dispose = dispose;
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Index.WorkspaceStartupAgent @this;
            public global::System.Lazy<global::Microsoft.FSharp.Core.Unit> dispose;

            /// <summary>
            /// Delay defers ActivityUsingClosure until the returned async is started. Calling
            /// Invoke alone therefore sets no tag, makes no subscription and registers no
            /// cancellation handler.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox) {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new global::GraphTraversal.AgentClosures.ActivityUsingClosure(@this, dispose, inbox));
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// Adapts CompilationUnitParsers.Default to a function that takes one tuple. The captured
        /// path comparison and logger are supplied as Default's first two arguments.
        /// </summary>
        internal sealed class CompilationUnitParseClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Vallavan.Workspace.SourceFileInfo, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.CompilerDirective>>, global::Vallavan.Workspace.CompilationUnitFile> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CompilationUnitParseClosure(global::Serilog.ILogger logger, global::Vallavan.FileSystem.PathComparison comparison) {
                this.logger = logger;
                this.comparison = comparison;
            }

            /// <summary>
            /// Captured once at construction, so every call parses with the same logger and
            /// comparison.
            /// </summary>
            public global::Serilog.ILogger logger;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.FileSystem.PathComparison comparison;

            /// <summary>
            /// Unpacks the source file info, the preprocessor symbol set and the compiler directive
            /// list, in that order, and forwards them together with the captured values. It adds no
            /// checks of its own.
            /// </summary>
            public override global::Vallavan.Workspace.CompilationUnitFile Invoke(global::System.Tuple<global::Vallavan.Workspace.SourceFileInfo, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.CompilerDirective>> tupledArg) {
                global::Vallavan.Workspace.SourceFileInfo a = tupledArg.Item1;

                global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol> b = tupledArg.Item2;

                global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.CompilerDirective> c = tupledArg.Item3;

                return global::Vallavan.Workspace.CompilationUnitParsers.Default(comparison, logger, a, b, c);
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// Performs the same mapping as CompilationUnitParseClosure. CreateStartupAgentClosure
        /// builds this one with f__2.Comparison, so the comparison passed to Default comes from the
        /// final layered provider, not from the original fileProvider.
        /// </summary>
        internal sealed class CompilationUnitParseFallback : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Vallavan.Workspace.SourceFileInfo, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.CompilerDirective>>, global::Vallavan.Workspace.CompilationUnitFile> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CompilationUnitParseFallback(global::Serilog.ILogger logger, global::Vallavan.FileSystem.PathComparison comparison) {
                this.logger = logger;
                this.comparison = comparison;
            }

            public global::Serilog.ILogger logger;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.FileSystem.PathComparison comparison;

            /// <summary>
            /// Splits the three-item tuple exactly as CompilationUnitParseClosure does and returns
            /// whatever Default produces.
            /// </summary>
            public override global::Vallavan.Workspace.CompilationUnitFile Invoke(global::System.Tuple<global::Vallavan.Workspace.SourceFileInfo, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.CompilerDirective>> tupledArg) {
                global::Vallavan.Workspace.SourceFileInfo a = tupledArg.Item1;

                global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol> b = tupledArg.Item2;

                global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.CompilerDirective> c = tupledArg.Item3;

                return global::Vallavan.Workspace.CompilationUnitParsers.Default(comparison, logger, a, b, c);
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// Completes an async at once with the captured agent by calling ctxt's success
        /// continuation; no further work is done. It is the last step of CreateStartupAgentClosure.
        /// </summary>
        internal sealed class AgentSuccessReturn : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Vallavan.Index.IWorkspaceStartupAgent>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AgentSuccessReturn(global::Vallavan.Index.IWorkspaceStartupAgent value) {
                this.value = value;
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Index.IWorkspaceStartupAgent value;

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Vallavan.Index.IWorkspaceStartupAgent> ctxt) {
                // The value was already built when this object was created, so running the async
                // never constructs a second agent.
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Vallavan.Index.IWorkspaceStartupAgent>.Success(ctxt, value);
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// The binder of the second chain. It runs with the app.json provider that
        /// ResolverSetupClosure's computation yields. Formats, loading and the setting resolver
        /// arrive already resolved, while the package-cache flag and reactor are still options.
        /// </summary>
        internal sealed class CreateStartupAgentClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.IFileProvider, global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Index.IWorkspaceStartupAgent>> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CreateStartupAgentClosure(global::Vallavan.Workspace.WorkspaceSourceRef sourceRef, global::Vallavan.Workspace.IPackageCacheAgent packageCache, global::Vallavan.FileSystem.IFileProvider fileProvider, global::Serilog.ILogger logger, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.Operation<global::Vallavan.Basis.PrismEvent>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>> reactor, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpEvent<global::System.Tuple<global::Vallavan.Workspace.AlObjectInfo, global::System.Guid>>> onObject, global::Microsoft.FSharp.Core.FSharpOption<bool> isResolvingModulesUsingPackageCache, global::Vallavan.Workspace.ModuleFormats acceptedModuleFormats, global::Vallavan.Workspace.Synchronicity loading, global::Vallavan.Workspace.IPackageCachePathSettingResolver settingResolver) {
                this.sourceRef = sourceRef;
                this.packageCache = packageCache;
                this.fileProvider = fileProvider;
                this.logger = logger;
                this.reactor = reactor;
                this.onObject = onObject;
                this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
                this.acceptedModuleFormats = acceptedModuleFormats;
                this.loading = loading;
                this.settingResolver = settingResolver;
            }

            public global::Vallavan.Workspace.WorkspaceSourceRef sourceRef;
            public global::Vallavan.Workspace.IPackageCacheAgent packageCache;
            public global::Vallavan.FileSystem.IFileProvider fileProvider;
            public global::Serilog.ILogger logger;
            /// <summary>
            /// None here means the options receive PrismReactors.Noop instead.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.Operation<global::Vallavan.Basis.PrismEvent>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>> reactor;
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpEvent<global::System.Tuple<global::Vallavan.Workspace.AlObjectInfo, global::System.Guid>>> onObject;
            /// <summary>
            /// None here means false in the options.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<bool> isResolvingModulesUsingPackageCache;
            public global::Vallavan.Workspace.ModuleFormats acceptedModuleFormats;
            public global::Vallavan.Workspace.Synchronicity loading;
            public global::Vallavan.Workspace.IPackageCachePathSettingResolver settingResolver;

            /// <summary>
            /// appJsonAugmentation is the provider produced by
            /// CreateAppJsonFileWithDepencenciesAsync. All of the work below runs synchronously
            /// when Bind calls this binder; only the final return value is an async.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Index.IWorkspaceStartupAgent> Invoke(global::Vallavan.FileSystem.IFileProvider appJsonAugmentation) {
                // f__1 is the result of __ncb039b0fb65402918118cdc5 applied to the workspace
                // provider and the app.json provider. The same call is used again below to add one
                // more provider on top.
                global::Vallavan.FileSystem.IFileProvider f__1 = global::Vallavan.FileSystem.IFileProviderExtensions3.__ncb039b0fb65402918118cdc5(fileProvider, appJsonAugmentation);

                logger.Debug("Creating workspace augmentation for packages");

                // The augmentation is built from the constant setting resolver and from f__1, so
                // it already sees the app.json provider. It supplies an optional file provider and
                // the package cache path resolver that is placed in the options.
                global::Vallavan.Workspace.PackageCachePathWorkspaceAugmentation workspaceAugmentation = global::Vallavan.Workspace.PackageCachePathResolvers.CreateWorkspaceAugmentation(settingResolver, f__1, acceptedModuleFormats, loading, logger);

                // FileProvider is an F# option, and None is represented as null, so the type
                // pattern fails for None and f__2 stays f__1. For Some p, f__2 =
                // __ncb039b0fb65402918118cdc5(f__1, p). In both cases f__2 is the provider that
                // every later step uses.
                global::Vallavan.FileSystem.IFileProvider f__2 = workspaceAugmentation.FileProvider is global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.FileSystem.IFileProvider> matchValue ? global::Vallavan.FileSystem.IFileProviderExtensions3.__ncb039b0fb65402918118cdc5(f__1, matchValue.Value) : f__1;

                logger.Debug("Creating workflow agent for artificial workspace");

                // Arguments in order: f__2, sourceRef, Transitive resolution depth, the
                // package-cache flag, the augmentation's resolver, packageCache, the resolved
                // formats, a literal false, onObject, loading, the parse fallback bound to
                // f__2.Comparison, logger, and the reactor. For the reactor, Some r gives r and
                // None gives PrismReactors.Noop.
                global::Vallavan.Index.WorkspaceStartupAgentOptions options = new global::Vallavan.Index.WorkspaceStartupAgentOptions(f__2, sourceRef, global::Vallavan.Workspace.PackageResolutionDepth.Transitive, ((global::System.Func<bool>)(() => {
                    // None maps to false and Some b maps to b. The lambda is called immediately,
                    // so only the resulting bool is stored.
                    return (isResolvingModulesUsingPackageCache == null) ? false : isResolvingModulesUsingPackageCache.Value;
                }))(), workspaceAugmentation.PackageCachePathResolver, packageCache, acceptedModuleFormats, false, onObject, loading, new global::GraphTraversal.AgentClosures.CompilationUnitParseFallback(logger, f__2.Comparison), logger, (reactor != null) ? reactor.Value : global::Vallavan.Basis.PrismReactors.Noop);

                // The agent is constructed here, before the returned async runs. If the
                // constructor throws, the exception leaves Invoke and reaches the bind step's
                // error path.
                global::Vallavan.Index.IWorkspaceStartupAgent agent = new global::Vallavan.Index.WorkspaceStartupAgent(options);

                // Wraps the finished agent in an async that completes with it, which gives the
                // binder the FSharpAsync type that Bind expects.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Vallavan.Index.IWorkspaceStartupAgent>(new global::GraphTraversal.AgentClosures.AgentSuccessReturn(agent));
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// Runs the app.json provider computation and passes the provider to
        /// CreateStartupAgentClosure. If that computation fails or is cancelled, the binder never
        /// runs and no agent is built.
        /// </summary>
        internal sealed class BindFileProviderStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Vallavan.Index.IWorkspaceStartupAgent>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindFileProviderStep(global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.FileSystem.IFileProvider> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.IFileProvider, global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Index.IWorkspaceStartupAgent>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.FileSystem.IFileProvider> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.IFileProvider, global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Index.IWorkspaceStartupAgent>> binder;

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Vallavan.Index.IWorkspaceStartupAgent> ctxt) {
                // Binds within the caller's continuation context, so the agent produced by the
                // binder becomes the result of the whole async.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Vallavan.Index.IWorkspaceStartupAgent, global::Vallavan.FileSystem.IFileProvider>(ctxt, computation, binder);
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        /// <summary>
        /// The start of the second chain. It takes an Activity, which is not used, resolves the
        /// optional settings that have defaults and sets up the async that builds the provider and
        /// then the agent.
        /// </summary>
        internal sealed class ResolverSetupClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Index.IWorkspaceStartupAgent>> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ResolverSetupClosure(global::Vallavan.Workspace.WorkspaceSourceRef sourceRef, global::Vallavan.Workspace.IPackageCacheAgent packageCache, global::Vallavan.FileSystem.IFileProvider fileProvider, global::Serilog.ILogger logger, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.Operation<global::Vallavan.Basis.PrismEvent>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>> reactor, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.Synchronicity> loading, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpEvent<global::System.Tuple<global::Vallavan.Workspace.AlObjectInfo, global::System.Guid>>> onObject, global::Microsoft.FSharp.Core.FSharpOption<bool> isResolvingModulesUsingPackageCache, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.ModuleFormats> acceptedModuleFormats) {
                this.sourceRef = sourceRef;
                this.packageCache = packageCache;
                this.fileProvider = fileProvider;
                this.logger = logger;
                this.reactor = reactor;
                this.loading = loading;
                this.onObject = onObject;
                this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
                this.acceptedModuleFormats = acceptedModuleFormats;
            }

            public global::Vallavan.Workspace.WorkspaceSourceRef sourceRef;
            public global::Vallavan.Workspace.IPackageCacheAgent packageCache;
            public global::Vallavan.FileSystem.IFileProvider fileProvider;
            public global::Serilog.ILogger logger;
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.Operation<global::Vallavan.Basis.PrismEvent>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>> reactor;
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.Synchronicity> loading;
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpEvent<global::System.Tuple<global::Vallavan.Workspace.AlObjectInfo, global::System.Guid>>> onObject;
            public global::Microsoft.FSharp.Core.FSharpOption<bool> isResolvingModulesUsingPackageCache;
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.ModuleFormats> acceptedModuleFormats;

            /// <summary>
            /// Everything up to the return happens when Invoke is called; the provider computation
            /// and the agent construction wait until the returned async runs.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Index.IWorkspaceStartupAgent> Invoke(global::System.Diagnostics.Activity _arg29) {
                logger.Debug("Creating package cache settings resolver");

                // If acceptedModuleFormats is None, the value becomes default(ModuleFormats).
                global::Vallavan.Workspace.ModuleFormats acceptedModuleFormats_ = (acceptedModuleFormats == null) ? default(global::Vallavan.Workspace.ModuleFormats) : acceptedModuleFormats.Value;

                // If loading is None, the agent is set up with Synchronous loading.
                global::Vallavan.Workspace.Synchronicity loading_ = (loading == null) ? global::Vallavan.Workspace.Synchronicity.Synchronous : loading.Value;

                // A ConstantPackageCachePathSettingResolver is built from a single PrismSpecial
                // resolution with PathRecursionDepth.Bottom. It is made once per Invoke and
                // captured for the binder, which passes it to CreateWorkspaceAugmentation.
                global::Vallavan.Workspace.IPackageCachePathSettingResolver settingResolver = global::Vallavan.Workspace.ConstantPackageCachePathSettingResolver.New(global::Vallavan.Workspace.PackagePathSettingResolution.NewPrismSpecial("", global::Vallavan.FileSystem.PathRecursionDepth.Bottom));

                logger.Debug("Creating artificial in-memory app.json package file with dependencies on latest versions of found packages");

                // This only builds the async that creates the app.json provider from fileProvider
                // and the source type; nothing is read or created until it is started.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.FileSystem.IFileProvider> computation = global::Vallavan.Workspace.ArtificialModuleAugmentation.CreateAppJsonFileWithDepencenciesAsync(fileProvider, sourceRef.Type, logger);

                // The binder receives the resolved formats and loading but the raw options for the
                // package-cache flag and the reactor, which it defaults itself.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.IFileProvider, global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Index.IWorkspaceStartupAgent>> binder = new global::GraphTraversal.AgentClosures.CreateStartupAgentClosure(sourceRef, packageCache, fileProvider, logger, reactor, onObject, isResolvingModulesUsingPackageCache, acceptedModuleFormats_, loading_, settingResolver);

                // The returned async runs computation first and then the binder, so the app.json
                // provider exists before CreateStartupAgentClosure layers it over fileProvider.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Vallavan.Index.IWorkspaceStartupAgent>(new global::GraphTraversal.AgentClosures.BindFileProviderStep(computation, binder));
            }
        }
    }
}
namespace GraphTraversal {
    internal static partial class AgentClosures {
        internal sealed partial class ArtificialAgentScope : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Index.IWorkspaceStartupAgent>> {
            /// <summary>
            /// These fields hold the same inputs as ResolverSetupClosure, with loading and
            /// acceptedModuleFormats still optional; the defaults are applied later, in
            /// ResolverSetupClosure.Invoke.
            /// </summary>
            public global::Vallavan.Workspace.WorkspaceSourceRef sourceRef;
            public global::Vallavan.Workspace.IPackageCacheAgent packageCache;
            public global::Vallavan.FileSystem.IFileProvider fileProvider;
            public global::Serilog.ILogger logger;
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.Operation<global::Vallavan.Basis.PrismEvent>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>> reactor;
            /// <summary>
            /// None here later becomes Synchronous.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.Synchronicity> loading;
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpEvent<global::System.Tuple<global::Vallavan.Workspace.AlObjectInfo, global::System.Guid>>> onObject;
            public global::Microsoft.FSharp.Core.FSharpOption<bool> isResolvingModulesUsingPackageCache;
            /// <summary>
            /// None here later becomes default(ModuleFormats).
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.ModuleFormats> acceptedModuleFormats;
        }
    }
}
