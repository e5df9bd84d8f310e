    /*
     * Holds the F# function objects behind the application view model's commands and the workspace
     * view model's event wiring and module list. Most command handlers ignore their argument and
     * forward to the AppViewModel's dialog service or context; the GC latency pair reads a
     * GCLatencyMode argument, and the wipe-clean command builds an F# async that asks for
     * confirmation only when it is run. On the workspace side, a lazy sequence turns each
     * workspace module agent into a view model and pairs it with a discovery view model by path.
     * Add, remove and create objects hook F# handlers onto the settings-changed and
     * check-repository-update events. Handlers whose public @this field is not set through a
     * constructor rely on the creator assigning it before Invoke.
     */
    namespace IxdaRio.ViewModel.Internal
    {
        using Vallavan.FileSystem;
        using IxdaRio;
        using IxdaRio.ViewModel;
        using Microsoft.FSharp.Collections;
        using Microsoft.FSharp.Control;
        using Microsoft.FSharp.Core;
        using Serilog;
        using System;
        using System.Collections.Generic;
        using System.Collections.ObjectModel;
        using System.Diagnostics;
        using System.Runtime;
        using System.Runtime.CompilerServices;
        using System.Windows;

        internal static partial class Container
        {
            /// <summary>
            /// Command body that opens the upgrade page in the browser; the command parameter is
            /// ignored.
            /// </summary>
            [Serializable]
            internal sealed class BrowseToUpgradeHandler : FSharpFunc<object, Unit>
            {
                /// <summary>
                /// The owning view model; must be assigned before Invoke or the call dereferences
                /// null.
                /// </summary>
                public AppViewModel @this;

                public override Unit Invoke(object _arg33)
                {
                    this.@this.dialogService.BrowseTo(VallavanSite.Current.UpgradeToStandardEdition);
                    // F# represents the unit value as null, so every unit-returning Invoke here
                    // ends with return null.
                    return null;
                }
            }

            /// <summary>
            /// Command body that asks the context to show its GC dialog; the argument is ignored.
            /// </summary>
            [Serializable]
            internal sealed class ShowGCDialogHandler : FSharpFunc<object, Unit>
            {
                public AppViewModel @this;

                public override Unit Invoke(object _arg34)
                {
                    this.@this.context.GCDialog();
                    return null;
                }
            }

            /// <summary>
            /// Async continuation that finishes the activation successfully with the unit value,
            /// without doing any work.
            /// </summary>
            [Serializable]
            internal sealed class UnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
            {
                /// <summary>
                /// Stateless, so one shared instance serves every call.
                /// </summary>
                internal static readonly UnitSuccessContinuation Instance = new UnitSuccessContinuation();

                [System.Diagnostics.DebuggerNonUserCode]
                internal UnitSuccessContinuation()
                {
                }

                public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
                {
                    // Passing null completes the async with unit, since unit is represented by
                    // null.
                    return AsyncActivation<Unit>.Success(ctxt, null);
                }
            }

            /// <summary>
            /// Bind continuation that discards the unit result of the previous step and yields an
            /// async that just succeeds with unit.
            /// </summary>
            [Serializable]
            internal sealed class ReturnUnitBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                internal static readonly ReturnUnitBinder Instance = new ReturnUnitBinder();

                [System.Diagnostics.DebuggerNonUserCode]
                internal ReturnUnitBinder()
                {
                }

                public override FSharpAsync<Unit> Invoke(Unit _arg5)
                {
                    // Wraps the shared success continuation, so the async completes at once when
                    // started.
                    return AsyncPrimitives.MakeAsync<Unit>(UnitSuccessContinuation.Instance);
                }
            }

            /// <summary>
            /// Async body that runs one async computation and passes its result to a binder, used
            /// to chain the cache wipe with the final unit return.
            /// </summary>
            [Serializable]
            internal sealed class BindWipeCleanActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
            {
                /// <summary>
                /// The first step to run; here the package cache wipe.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpAsync<Unit> computation;

                /// <summary>
                /// Receives the first step's result and supplies the async that follows it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

                [System.Diagnostics.DebuggerNonUserCode]
                internal BindWipeCleanActivation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
                {
                    this.computation = computation;
                    this.binder = binder;
                }

                public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
                {
                    // The bind primitive starts computation in ctxt and, on success, runs the
                    // async returned by binder; failures and cancellation of the first step flow
                    // to ctxt instead.
                    return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
                }
            }

            [Serializable]
            internal sealed partial class ConfirmWipeCleanPackageCache : FSharpFunc<Unit, FSharpAsync<Unit>>
            {
                /// <summary>
                /// View model whose dialog service and context are used; set by the constructor
                /// below.
                /// </summary>
                public AppViewModel @this;

                /// <summary>
                /// Runs each time the delayed async is started, so the confirmation dialog appears
                /// at run time rather than when the command is invoked.
                /// </summary>
                public override FSharpAsync<Unit> Invoke(Unit unitVar)
                {
                    // A false answer skips the wipe completely and the async completes with unit.
                    if (this.@this.dialogService.ConfirmDialog("Wipe clean package cache?", "Are you sure you want to wipe clean the package cache index?"))
                    {
                        // This only builds the wipe async; it does not start until the returned
                        // async is run.
                        FSharpAsync<Unit> wipeClean = this.@this.context.PackageCache.WipeCleanAsync();
                        FSharpFunc<Unit, FSharpAsync<Unit>> binder = ReturnUnitBinder.Instance;

                        // The resulting async runs the wipe and then completes with unit via
                        // ReturnUnitBinder; an exception from the wipe propagates to whoever runs
                        // it.
                        return AsyncPrimitives.MakeAsync<Unit>(new BindWipeCleanActivation(wipeClean, binder));
                    }
                    else
                    {
                        // Zero is an async that completes immediately with unit, keeping both
                        // branches the same type.
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                }
                /// <summary>
                /// Captures the view model so that Invoke can reach its dialog service and package
                /// cache.
                /// </summary>
                internal ConfirmWipeCleanPackageCache(AppViewModel @this)
                {
                    this.@this = @this;
                }
            }

            /// <summary>
            /// Command body that returns a wipe-clean async rather than doing the work; nothing
            /// happens until the caller starts it.
            /// </summary>
            [Serializable]
            internal sealed class WipeCleanPackageCacheHandler : FSharpFunc<object, FSharpAsync<Unit>>
            {
                public AppViewModel @this;

                public override FSharpAsync<Unit> Invoke(object _arg35)
                {
                    // Delay defers the confirmation and wipe until the async runs, and a fresh
                    // confirmation object is built on each invocation.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ConfirmWipeCleanPackageCache(this.@this));
                }
            }

            /// <summary>
            /// Command body that asks the context to partition the symbol reference file; the
            /// argument is ignored.
            /// </summary>
            [Serializable]
            internal sealed class PartitionSymbolReferenceFileHandler : FSharpFunc<object, Unit>
            {
                public AppViewModel @this;

                public override Unit Invoke(object _arg36)
                {
                    this.@this.context.PartitionSymbolReferenceFile();
                    return null;
                }
            }

            /// <summary>
            /// Command body that opens the icon design dialog through the context; the argument is
            /// ignored.
            /// </summary>
            [Serializable]
            internal sealed class OpenIconDesignDialogHandler : FSharpFunc<object, Unit>
            {
                public AppViewModel @this;

                public override Unit Invoke(object _arg37)
                {
                    this.@this.context.OpenIconDesignDialog();
                    return null;
                }
            }

            /// <summary>
            /// Can-execute test for the GC latency command: true only for a GCLatencyMode that
            /// differs from the current mode, is allowed under the current GC flavour and is not
            /// NoGCRegion.
            /// </summary>
            [Serializable]
            internal sealed class CanSetGCLatencyMode : FSharpFunc<object, bool>
            {
                internal static readonly CanSetGCLatencyMode Instance = new CanSetGCLatencyMode();

                [System.Diagnostics.DebuggerNonUserCode]
                internal CanSetGCLatencyMode()
                {
                }

                /// <summary>
                /// Example: current mode Batch, x = LowLatency with workstation GC gives true; the
                /// same request under server GC gives false; x equal to the current mode gives
                /// false.
                /// </summary>
                public override bool Invoke(object x)
                {
                    // A null or non-enum command parameter disables the command instead of
                    // throwing.
                    if (x is GCLatencyMode)
                    {
                        GCLatencyMode mode = (GCLatencyMode)x;

                        // Selecting the mode already in effect is disabled, so only real changes
                        // are offered.
                        if (mode != GCSettings.LatencyMode)
                        {
                            bool isLowLatency = mode == GCLatencyMode.LowLatency;
                            bool isWorkstationGC = !GCSettings.IsServerGC;

                            bool allowed;

                            // LowLatency is offered only when the process runs the workstation GC;
                            // every other mode passes this check.
                            if (isLowLatency)
                            {
                                allowed = isWorkstationGC;
                            }
                            else
                            {
                                allowed = true;
                            }

                            if (allowed)
                            {
                                // NoGCRegion is never offered, even when the mode check above
                                // allows it.
                                return !(mode == GCLatencyMode.NoGCRegion);
                            }
                        }

                        // Reached when the mode equals the current one or LowLatency is requested
                        // under server GC.
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Command body that applies a GCLatencyMode parameter to the process-wide GC settings
            /// and reports a change.
            /// </summary>
            [Serializable]
            internal sealed class SetGCLatencyModeHandler : FSharpFunc<object, Unit>
            {
                public AppViewModel @this;

                /// <summary>
                /// Non-GCLatencyMode arguments, including null, are ignored and return unit.
                /// </summary>
                public override Unit Invoke(object x)
                {
                    if (x is GCLatencyMode)
                    {
                        GCLatencyMode newMode = (GCLatencyMode)x;
                        // Keeps the previous value so the real effect of the assignment can be
                        // checked.
                        GCLatencyMode oldMode = GCSettings.LatencyMode;

                        // The runtime may leave the setting unchanged, so the value is read back
                        // below instead of assuming it took effect.
                        GCSettings.LatencyMode = newMode;

                        // Logging and notification happen only when the mode actually changed; an
                        // ignored request stays silent.
                        if (GCSettings.LatencyMode != oldMode)
                        {
                            this.@this.logger.Information<GCLatencyMode, GCLatencyMode>("Changed GC latency mode from {oldMode} to {newMode}", oldMode, newMode);
                            // Raises a property-change notification under the command's name after
                            // a successful change, since the can-execute test depends on the
                            // current mode.
                            this.@this.OnPropertyChanged("SetGCLatencyModeCommand");

                            return null;
                        }

                        return null;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            /// <summary>
            /// Command body that shows the view model's LirumLarum text in an information dialog;
            /// the argument is ignored.
            /// </summary>
            [Serializable]
            internal sealed class ShowInformationHandler : FSharpFunc<object, Unit>
            {
                public AppViewModel @this;

                public override Unit Invoke(object _arg38)
                {
                    this.@this.dialogService.ShowInformation("Information", this.@this.LirumLarum);
                    return null;
                }
            }

            /// <summary>
            /// Same as the information handler, but shows LirumLarum as a warning dialog.
            /// </summary>
            [Serializable]
            internal sealed class ShowWarningHandler : FSharpFunc<object, Unit>
            {
                public AppViewModel @this;

                public override Unit Invoke(object _arg39)
                {
                    this.@this.dialogService.ShowWarning("Warning", this.@this.LirumLarum);
                    return null;
                }
            }

            /// <summary>
            /// Same as the information handler, but shows LirumLarum as an error dialog.
            /// </summary>
            [Serializable]
            internal sealed class ShowErrorHandler : FSharpFunc<object, Unit>
            {
                public AppViewModel @this;

                public override Unit Invoke(object _arg40)
                {
                    this.@this.dialogService.ShowError("Error", this.@this.LirumLarum);
                    return null;
                }
            }

            /// <summary>
            /// Command body that reuses an existing windows adjustment window if there is one,
            /// otherwise creates and shows a new one.
            /// </summary>
            [Serializable]
            internal sealed class ShowWindowsAdjustmentHandler : FSharpFunc<object, Unit>
            {
                public AppViewModel @this;

                public override Unit Invoke(object _arg41)
                {
                    // When TryShowWindow returns true nothing else is done, so no second window is
                    // built.
                    if (WindowsAdjustmentViewModel.TryShowWindow())
                    {
                    }
                    else
                    {
                        // Each new window gets its own fresh view model.
                        WindowsAdjustmentViewModel viewModel = new WindowsAdjustmentViewModel();
                        // The window object comes from the context's XAML resources rather than
                        // being constructed here.
                        Window window = this.@this.context.XamlResources.WindowsAdjustmentWindow();

                        // Topmost and DataContext are set before Show so the window appears on top
                        // and already bound.
                        window.Topmost = true;
                        window.DataContext = viewModel;

                        // Show is non-modal, so the command returns without waiting for the window
                        // to close.
                        window.Show();

                        return null;
                    }

                    return null;
                }
            }

            /// <summary>
            /// Comparison used to order translation language view models by their tag name.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal static class CompareTranslationLanguagesByTagName
            {
                internal static int Invoke(SelectableTranslationLanguageViewModel left, SelectableTranslationLanguageViewModel right)
                {
                    // Culture-invariant, case-insensitive comparison, so "en-US" and "EN-us"
                    // compare as 0 and a negative result puts left first.
                    return StringComparer.InvariantCultureIgnoreCase.Compare(left.TagName, right.TagName);
                }
            }

            /// <summary>
            /// Subscribes an F# handler to the settings' settingsChanged event; paired with the
            /// remove and create objects below.
            /// </summary>
            [Serializable]
            internal sealed class AddSettingsChangedHandler : FSharpFunc<FSharpHandler<Unit>, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public PrismSettings eventTarget;

                [System.Diagnostics.DebuggerNonUserCode]
                internal AddSettingsChangedHandler(PrismSettings eventTarget)
                {
                    this.eventTarget = eventTarget;
                }

                public override Unit Invoke(FSharpHandler<Unit> eventDelegate)
                {
                    // Adds the handler to the event's published side, the part of an F# event that
                    // outsiders subscribe to.
                    this.eventTarget.settingsChanged.Publish.AddHandler(eventDelegate);
                    return null;
                }
            }

            /// <summary>
            /// Unsubscribes an F# handler from the settings' settingsChanged event, undoing the add
            /// object above.
            /// </summary>
            [Serializable]
            internal sealed class RemoveSettingsChangedHandler : FSharpFunc<FSharpHandler<Unit>, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public PrismSettings eventTarget;

                [System.Diagnostics.DebuggerNonUserCode]
                internal RemoveSettingsChangedHandler(PrismSettings eventTarget)
                {
                    this.eventTarget = eventTarget;
                }

                public override Unit Invoke(FSharpHandler<Unit> eventDelegate)
                {
                    // Removal needs the same delegate instance that was added; a different
                    // instance leaves the subscription in place.
                    this.eventTarget.settingsChanged.Publish.RemoveHandler(eventDelegate);
                    return null;
                }
            }

            /// <summary>
            /// Adapts a curried sender-then-unit callback into the two-argument shape an F# event
            /// handler delegate calls.
            /// </summary>
            [Serializable]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            [System.Runtime.CompilerServices.SpecialName]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class SettingsChangedCallbackInvoker
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, FSharpFunc<Unit, Unit>> callback;

                /// <summary>
                /// The callback takes the sender first and returns a function that takes the unit
                /// event argument.
                /// </summary>
                public SettingsChangedCallbackInvoker(FSharpFunc<object, FSharpFunc<Unit, Unit>> callback)
                {
                    this.callback = callback;
                }
                internal void Invoke(object delegateArg0, Unit delegateArg1)
                {
                    // InvokeFast applies both arguments in one call instead of calling the
                    // callback and then its returned function.
                    FSharpFunc<object, Unit>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
                }
            }

            /// <summary>
            /// Turns a curried callback into an FSharpHandler for the settings-changed event,
            /// completing the add, remove and create trio.
            /// </summary>
            [Serializable]
            internal sealed class CreateSettingsChangedHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<Unit, Unit>>, FSharpHandler<Unit>>
            {
                internal static readonly CreateSettingsChangedHandler Instance = new CreateSettingsChangedHandler();

                [System.Diagnostics.DebuggerNonUserCode]
                internal CreateSettingsChangedHandler()
                {
                }

                public override FSharpHandler<Unit> Invoke(FSharpFunc<object, FSharpFunc<Unit, Unit>> callback)
                {
                    // A new invoker is made per callback, so each call returns a distinct
                    // delegate; the caller must keep it to remove it later.
                    return new FSharpHandler<Unit>(new SettingsChangedCallbackInvoker(callback).Invoke);
                }
            }

            /// <summary>
            /// Event callback that refreshes the workspace view model's default translation
            /// language whenever it fires.
            /// </summary>
            [Serializable]
            internal sealed class UpdateDefaultTranslationLanguageHandler : FSharpFunc<Unit, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public AppWorkspaceViewModel @this;

                public override Unit Invoke(Unit _arg42)
                {
                    // The unit event argument carries nothing, so the callback just runs the
                    // update.
                    this.@this.updateDefaultTranslationLanguage();
                    return null;
                }
            }

            /// <summary>
            /// Key projection that returns each module agent view model's reverse topological sort
            /// order, for ordering by that number.
            /// </summary>
            [Serializable]
            internal sealed class ReverseTopologicalSortOrderProjection : FSharpFunc<WorkspaceModuleAgentViewModel, int>
            {
                internal static readonly ReverseTopologicalSortOrderProjection Instance = new ReverseTopologicalSortOrderProjection();

                [System.Diagnostics.DebuggerNonUserCode]
                internal ReverseTopologicalSortOrderProjection()
                {
                }

                public override int Invoke(WorkspaceModuleAgentViewModel x)
                {
                    // Stateless, so one shared instance serves every call.
                    return x.ReverseTopologicalSortOrder;
                }
            }

            /// <summary>
            /// Predicate matching a discovery view model to one workspace discovery by path name.
            /// </summary>
            [Serializable]
            internal sealed class DiscoveryPathMatches : FSharpFunc<WorkspaceDiscoveryViewModel2, bool>
            {
                public Vallavan.Workspace.WorkspaceDiscovery discovery;

                [System.Diagnostics.DebuggerNonUserCode]
                internal DiscoveryPathMatches(Vallavan.Workspace.WorkspaceDiscovery discovery)
                {
                    this.discovery = discovery;
                }

                /// <summary>
                /// Returns true when the discovery's path name equals the view model's Path.
                /// </summary>
                public override bool Invoke(WorkspaceDiscoveryViewModel2 viewModel)
                {
                    // An F# option of None is represented as null, which the check below relies
                    // on.
                    FSharpOption<FilePath> pathOption = this.discovery.Path;

                    // A discovery without a path matches no view model.
                    if (pathOption is null)
                    {
                        return false;
                    }
                    else
                    {
                        FilePath path = pathOption.Value;

                        // Ordinal, case-sensitive comparison: "Repo" and "repo" do not match.
                        return string.Equals(path.Name, viewModel.Path);
                    }
                }
            }

            [Serializable]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            [System.Runtime.CompilerServices.SpecialName]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed partial class ModuleAgentViewModelSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<WorkspaceModuleAgentViewModel>
            {
                /// <summary>
                /// Lazy sequence that wraps each module of the workspace in a
                /// WorkspaceModuleAgentViewModel; the workspace view model supplies the context,
                /// discoveries and contents used for each item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public AppWorkspaceViewModel @this;

                /// <summary>
                /// Shared module state passed unchanged to every view model this sequence creates.
                /// </summary>
                public SharedModuleStateViewModel moduleSharedStateViewModel;

                /// <summary>
                /// Enumerator over the workspace modules; null before the first step and after the
                /// sequence finishes or is closed.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public IEnumerator<Vallavan.Workspace.IWorkspaceModuleAgent> @enum;

                /// <summary>
                /// State of the walk: 0 not started, 1 enumerator open, 2 an item was just yielded,
                /// 3 finished.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public int pc;

                /// <summary>
                /// The item most recently yielded, exposed through LastGenerated; cleared when the
                /// sequence ends.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public WorkspaceModuleAgentViewModel current;

                /// <summary>
                /// Returns 1 after putting the next view model in current, or 0 when the sequence
                /// is over; it never returns 2, so no nested sequence is handed back through next.
                /// </summary>
                public override int GenerateNext(ref IEnumerable<WorkspaceModuleAgentViewModel> next)
                {
                    // A finished sequence stays finished on further calls.
                    if (this.pc == 3)
                    {
                        this.current = null;
                        return 0;
                    }

                    // On entry with state 1 the loop body is skipped and the code below disposes
                    // the enumerator and finishes.
                    if (this.pc != 1)
                    {
                        // Only a fresh sequence (state 0) reads the workspace's module list; state
                        // 2 resumes the existing enumerator.
                        if (this.pc != 2)
                        {
                            // The module list is read when enumeration starts, not when the
                            // sequence object is built, so each fresh enumeration sees the list as
                            // it is then.
                            this.@enum = ((IEnumerable<Vallavan.Workspace.IWorkspaceModuleAgent>)this.@this.context.Workspace.Modules).GetEnumerator();
                            this.pc = 1;
                        }

                        // When MoveNext returns false, control falls through to the cleanup that
                        // ends the sequence.
                        if (this.@enum.MoveNext())
                        {
                            Vallavan.Workspace.IWorkspaceModuleAgent agent = this.@enum.Current;
                            FSharpValueOption<Vallavan.Workspace.ResolvedModule> resolution = agent.Module.Resolution;
                            Vallavan.Workspace.ResolvedModule resolvedModule = resolution.Value;

                            WorkspaceDiscoveryViewModel2 discoveryViewModel;
                            // A module without a discovery gets a null discovery view model.
                            FSharpOption<Vallavan.Workspace.WorkspaceDiscovery> discoveryOption = resolvedModule.Discovery;

                            // None is represented as null for F# options.
                            if (discoveryOption is null)
                            {
                                discoveryViewModel = null;
                            }
                            else
                            {
                                Vallavan.Workspace.WorkspaceDiscovery discovery = discoveryOption.Value;
                                ObservableCollection<WorkspaceDiscoveryViewModel2> discoveries = this.@this.discoveries;
                                // Takes the first view model in discoveries whose path matches;
                                // when none match, a null discovery view model is passed on.
                                FSharpOption<WorkspaceDiscoveryViewModel2> found = SeqModule.TryFind<WorkspaceDiscoveryViewModel2>(new DiscoveryPathMatches(discovery), discoveries);

                                if (found is null)
                                {
                                    discoveryViewModel = null;
                                }
                                else
                                {
                                    discoveryViewModel = found.Value;
                                }
                            }

                            // State 2 makes the next call continue with MoveNext on the same
                            // enumerator.
                            this.pc = 2;
                            // CheckThis throws if the workspace view model's self reference is
                            // still null, which stops items being built from an object that has
                            // not finished construction.
                            this.current = new WorkspaceModuleAgentViewModel(this.@this.context, this.moduleSharedStateViewModel, agent, LanguagePrimitives.IntrinsicFunctions.CheckThis<AppWorkspaceViewModel>(this.@this.@this.contents), discoveryViewModel);
                            return 1;
                        }
                    }

                    // Marks the sequence finished before disposing, so a failing Dispose cannot
                    // cause a second cleanup attempt.
                    this.pc = 3;
                    // Dispose here is given the enumerator and releases whatever it holds over the
                    // module list.
                    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.Workspace.IWorkspaceModuleAgent>>(this.@enum);
                    this.@enum = null;
                    this.pc = 3;
                    this.current = null;
                    return 0;
                }

                /// <summary>
                /// Ends the walk early: disposes the module enumerator if one was opened, then
                /// rethrows the last exception raised during cleanup.
                /// </summary>
                public override void Close()
                {
                    Exception error = null;

                    // Repeats until the state reaches 3; each pass sets state 3, so the loop stops
                    // after the first pass that gets that far.
                    while (this.pc != 3)
                    {
                        try
                        {
                            // With state 0 no enumerator was ever created, so there is nothing to
                            // dispose.
                            if (this.pc != 0)
                            {
                                this.pc = 3;

                                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.Workspace.IWorkspaceModuleAgent>>(this.@enum);
                            }

                            this.pc = 3;
                            this.current = null;
                        }
                        catch (Exception exception)
                        {
                            // Non-Exception objects thrown by other languages arrive wrapped; the
                            // inner object is taken so the original error is what gets rethrown.
                            object wrapped = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;

                            error = (Exception)wrapped;
                        }
                    }

                    // The failure is rethrown only after the state has been set to finished.
                    if (error is object)
                    {
                        throw error;
                    }
                }

                /// <summary>
                /// True when Close still has work to do: an enumerator is open (1) or an item was
                /// just yielded (2).
                /// </summary>
                public override bool CheckClose
                {
                    get
                    {
                        // Not started (0) or finished (3) needs no cleanup.
                        switch (this.pc)
                        {
                            default:
                                return true;

                            case 0:
                            case 3:
                                return false;

                            case 1:
                                return true;
                        }
                    }
                }

                /// <summary>
                /// Returns the last yielded view model, or null before the first item and after the
                /// end.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode()]
                public override WorkspaceModuleAgentViewModel LastGenerated
                {
                    get
                    {
                        return this.current;
                    }
                }

                /// <summary>
                /// Each new enumeration starts a separate copy in state 0 with the same view model
                /// and shared state, so enumerating twice walks the module list twice.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode()]
                public override IEnumerator<WorkspaceModuleAgentViewModel> GetFreshEnumerator()
                {
                    // Null enumerator, state 0 and null current give a copy that has not begun.
                    return new ModuleAgentViewModelSequence(this.@this, this.moduleSharedStateViewModel, null, 0, null);
                }
                /// <summary>
                /// Takes the whole walk state, so a copy can begin in any state; GetFreshEnumerator
                /// always passes the starting one.
                /// </summary>
                internal ModuleAgentViewModelSequence(AppWorkspaceViewModel @this, SharedModuleStateViewModel moduleSharedStateViewModel, IEnumerator<Vallavan.Workspace.IWorkspaceModuleAgent> @enum, int pc, WorkspaceModuleAgentViewModel current)
                {
                    this.@this = @this;
                    this.moduleSharedStateViewModel = moduleSharedStateViewModel;
                    this.@enum = @enum;
                    this.pc = pc;
                    this.current = current;
                }
            }

            /// <summary>
            /// Wraps the workspace view model's module summary filter lambda as an object-to-bool
            /// method in the shape of Predicate&lt;object&gt;.
            /// </summary>
            [Serializable]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            [System.Runtime.CompilerServices.SpecialName]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class ModuleSummaryFilter
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public AppWorkspaceViewModel @this;

                /// <summary>
                /// The object is passed through unchanged and the lambda's answer is returned as
                /// is.
                /// </summary>
                internal bool Invoke(object delegateArg0)
                {
                    return this.@this.moduleSummaryFilterLambda(delegateArg0);
                }
            }

            /// <summary>
            /// Same as ModuleSummaryFilter, but forwards to the filter lambda for unresolved module
            /// summaries.
            /// </summary>
            [Serializable]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            [System.Runtime.CompilerServices.SpecialName]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class UnresolvedModuleSummaryFilter
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public AppWorkspaceViewModel @this;

                internal bool Invoke(object delegateArg0)
                {
                    return this.@this.unresolvedModuleSummaryFilterLambda(delegateArg0);
                }
            }

            /// <summary>
            /// Subscribes an F# handler to the workspace's CheckRepositoryUpdate event.
            /// </summary>
            [Serializable]
            internal sealed class AddCheckRepositoryUpdateHandler : FSharpFunc<FSharpHandler<Unit>, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public IAppWorkspace eventTarget;

                [System.Diagnostics.DebuggerNonUserCode]
                internal AddCheckRepositoryUpdateHandler(IAppWorkspace eventTarget)
                {
                    this.eventTarget = eventTarget;
                }

                public override Unit Invoke(FSharpHandler<Unit> eventDelegate)
                {
                    // Uses the event's add accessor on the interface, so subscription is whatever
                    // that workspace implements.
                    this.eventTarget.CheckRepositoryUpdate += eventDelegate;
                    return null;
                }
            }

            /// <summary>
            /// Unsubscribes an F# handler from the workspace's CheckRepositoryUpdate event, undoing
            /// the add object above.
            /// </summary>
            [Serializable]
            internal sealed class RemoveCheckRepositoryUpdateHandler : FSharpFunc<FSharpHandler<Unit>, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public IAppWorkspace eventTarget;

                [System.Diagnostics.DebuggerNonUserCode]
                internal RemoveCheckRepositoryUpdateHandler(IAppWorkspace eventTarget)
                {
                    this.eventTarget = eventTarget;
                }

                public override Unit Invoke(FSharpHandler<Unit> eventDelegate)
                {
                    // Removal only takes effect for the same delegate instance that was added.
                    this.eventTarget.CheckRepositoryUpdate -= eventDelegate;
                    return null;
                }
            }

            /// <summary>
            /// Adapts a curried sender-then-unit callback into the two-argument shape the
            /// CheckRepositoryUpdate handler delegate calls.
            /// </summary>
            [Serializable]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            [System.Runtime.CompilerServices.SpecialName]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class CheckRepositoryUpdateCallbackInvoker
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, FSharpFunc<Unit, Unit>> callback;

                public CheckRepositoryUpdateCallbackInvoker(FSharpFunc<object, FSharpFunc<Unit, Unit>> callback)
                {
                    this.callback = callback;
                }
                /// <summary>
                /// Calls the curried callback with the sender and the unit argument in one
                /// InvokeFast call.
                /// </summary>
                internal void Invoke(object delegateArg0, Unit delegateArg1)
                {
                    FSharpFunc<object, Unit>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
                }
            }
        }
    }
