/*
 * Holds the small F# function objects and delegate targets that AppWorkspaceViewModel uses for
 * commands, can-execute checks, collection-view filters, sort keys and async workflows. Most
 * capture the view model in a public @this field set by an object initializer, and the rest, which
 * capture nothing, expose one shared static Instance. Three async chains are assembled from these
 * parts: translation indexing is bound to a navigator reload, a short sleep is bound to scrolling
 * a DataGrid's selection into view, and selecting a view choice is bound to a reload and an
 * immediate completion. In each chain, Delay wraps the body so no work happens until the async is
 * started, and each Bind* type runs its computation before handing the unit result to its binder.
 */
using System;
using System.Diagnostics;

namespace IxdaRio.Internal
{
internal static partial class Container
{
    /// <summary>The delegate target of CallbackToHandler: hands the sender and the unit argument to the callback.</summary>
    [Serializable]
    internal sealed class CallbackHandlerTarget
    {
        /// <summary>
        /// Curried callback: it takes the sender first and then the unit event argument.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>> callback;

        internal CallbackHandlerTarget(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// The parameters match FSharpHandler&lt;Unit&gt;, so this method can be the delegate's
        /// target. InvokeFast applies both curried arguments in one call.
        /// </summary>
        internal void Invoke(object sender, Microsoft.FSharp.Core.Unit args)
        {
            Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
        }
    }

    /// <summary>
    /// Turns a curried F# callback into an FSharpHandler&lt;Unit&gt; delegate. Every call wraps the
    /// callback in a new CallbackHandlerTarget.
    /// </summary>
    [Serializable]
    internal sealed class CallbackToHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>,
                Microsoft.FSharp.Control.FSharpHandler<Microsoft.FSharp.Core.Unit>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal CallbackToHandler()
        {
        }
        public override Microsoft.FSharp.Control.FSharpHandler<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>> callback)
        {
            // The handler delegates to the CallbackHandlerTarget wrapper around the given callback.
            return new Microsoft.FSharp.Control.FSharpHandler<Microsoft.FSharp.Core.Unit>(new Container.CallbackHandlerTarget(callback).Invoke);
        }
        /// <summary>
        /// The type has no fields, so one shared instance serves every caller.
        /// </summary>
        internal static readonly CallbackToHandler Instance = new CallbackToHandler();
    }
    
    /// <summary>
    /// Unit-to-unit function that refreshes repository information on the captured view model each
    /// time it is invoked.
    /// </summary>
    [Serializable]
    internal sealed class UpdateRepositoryInformationClosure : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// No constructor sets this field, so it must be assigned in the object initializer before
        /// Invoke runs, or the call fails with a null reference.
        /// </summary>
        [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            this.@this.updateRepositoryInformation();
            // Null is how F# represents the unit value at runtime.
            return null;
        }
    }
    
    /// <summary>
    /// Plain class rather than an FSharpFunc: its Invoke is bound to a Predicate&lt;object&gt;
    /// delegate. The item passes only when gty returns true for the captured view model and that
    /// item.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.StructLayout((System.Runtime.InteropServices.LayoutKind.Auto), CharSet = (System.Runtime.InteropServices.CharSet.Auto))]
    [System.Runtime.CompilerServices.SpecialName()]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class ObjectFilterPredicate
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        internal bool Invoke(object delegateArg0)
        {
            return global::IxdaRio.ViewModel.Internal.Container.gty(this.@this, delegateArg0);
        }
    }
    
    /// <summary>
    /// Continuation that runs after the translation index has been built. It reloads the
    /// navigator's current location and then finishes with an empty async.
    /// </summary>
    [Serializable]
    internal sealed class ReloadCurrentAfterIndexing : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit _arg11)
        {
            // GoToCurrent is called synchronously inside the continuation, so it runs only after
            // the CreateAsync computation has finished.
            this.@this.context.Navigator.GoToCurrent(ReloadPolicy.Reload);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
    
    /// <summary>
    /// Async body that runs the translation-indexing computation and then passes its unit result to
    /// the binder, here ReloadCurrentAfterIndexing. The activation context carries the
    /// continuations through both steps.
    /// </summary>
    [Serializable]
    internal sealed class BindTranslationIndexing :
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal BindTranslationIndexing(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
        }
    }
    
    /// <summary>
    /// Delayed body of the indexing operation. It labels the operation, builds the index-creation
    /// async for the referenced object's symbol, and binds the reload after it.
    /// </summary>
    [Serializable]
    internal sealed class TranslationIndexingBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public Vallavan.Workspace.QualifiedObjectReference objectRef;
        public Vallavan.Basis.LanguageToLanguage langMapping;
        public IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            // The title is set when the delayed body starts running, not when
            // TranslationIndexingOperation is invoked.
            this.op.Title = "Indexing translations";
            // CreateAsync only builds the async here. It does not run until the bound computation
            // is started.
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> action = this.@this.context.LanguageTranslationIndex.CreateAsync(this.@this.context.SymbolIndex.ContextFreeObjectSymbol(this.objectRef), this.langMapping, this.@this.IsExtendedObjectViewShown);
            // The continuation captures the same view model, so the reload uses the context that
            // was just indexed.
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = new Container.ReloadCurrentAfterIndexing { @this = this.@this };
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new Container.BindTranslationIndexing(action, binder));
        }
    }
    
    /// <summary>
    /// Maps an OperationViewModel to the indexing async. Delay defers the body, so each time the
    /// returned async is started it sets the title and indexes again.
    /// </summary>
    [Serializable]
    internal sealed class TranslationIndexingOperation : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public Vallavan.Workspace.QualifiedObjectReference objectRef;
        public Vallavan.Basis.LanguageToLanguage langMapping;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
        {
            // Copies the captured view model, object reference and language mapping into a fresh
            // body, together with the op given to this call.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new Container.TranslationIndexingBody { @this = this.@this, objectRef = this.objectRef, langMapping = this.langMapping, op = op });
        }
    }
    
    /// <summary>
    /// Returns true only for entries that are TranslationLanguageViewModel and have IsApplicable
    /// set. Any other subtype gives false.
    /// </summary>
    [Serializable]
    internal sealed class IsApplicableLanguage : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.SelectableTranslationLanguageViewModel, bool>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal IsApplicableLanguage()
        {
        }
        public override bool Invoke(IxdaRio.ViewModel.SelectableTranslationLanguageViewModel x)
        {
            // 'as' returns null for other types and for a null argument, and the 'is' test that
            // follows is false for null, so both cases end in false.
            IxdaRio.ViewModel.TranslationLanguageViewModel matchValue = x as IxdaRio.ViewModel.TranslationLanguageViewModel;
            if (matchValue is IxdaRio.ViewModel.TranslationLanguageViewModel)
            {
                IxdaRio.ViewModel.TranslationLanguageViewModel x2 = matchValue;
                return x2.IsApplicable;
            }
            else
            {
                return false;
            }
        }
        internal static readonly IsApplicableLanguage Instance = new IsApplicableLanguage();
    }
    
    /// <summary>
    /// Passes an entry that is the context's current translation source language or that is blank.
    /// The source language is read again on every call, so a later change to it takes effect
    /// without rebuilding this filter.
    /// </summary>
    [Serializable]
    internal sealed class IsSourceOrBlankLanguage : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.SelectableTranslationLanguageViewModel, bool>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override bool Invoke(IxdaRio.ViewModel.SelectableTranslationLanguageViewModel x)
        {
            bool result;
            if (x.IsLanguage(this.@this.context.TranslationSourceLanguage))
            {
                result = true;
            }
            else
            {
                result = x.IsBlank;
            }

            return result;
        }
    }
    
    /// <summary>
    /// Filter that keeps discovery entries with a runtime package signature.
    /// </summary>
    [Serializable]
    internal sealed class HasRuntimePackageSignatureFilter : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2, bool>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal HasRuntimePackageSignatureFilter()
        {
        }
        public override bool Invoke(IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2 x)
        {
            return x.HasRuntimePackageSignature;
        }
        internal static readonly HasRuntimePackageSignatureFilter Instance = new HasRuntimePackageSignatureFilter();
    }
    
    /// <summary>
    /// Predicate&lt;object&gt; adapter that sends each collection item to the view model's
    /// module-summary filter.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.StructLayout((System.Runtime.InteropServices.LayoutKind.Auto), CharSet = (System.Runtime.InteropServices.CharSet.Auto))]
    [System.Runtime.CompilerServices.SpecialName()]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class ModuleSummaryFilterPredicate
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        internal bool Invoke(object delegateArg0)
        {
            return this.@this.moduleSummaryFilterLambda(delegateArg0);
        }
    }
    
    /// <summary>
    /// Predicate&lt;object&gt; adapter that sends each item to the view model's filter for
    /// unresolved module summaries.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.StructLayout((System.Runtime.InteropServices.LayoutKind.Auto), CharSet = (System.Runtime.InteropServices.CharSet.Auto))]
    [System.Runtime.CompilerServices.SpecialName()]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class UnresolvedModuleSummaryFilterPredicate
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        internal bool Invoke(object delegateArg0)
        {
            return this.@this.unresolvedModuleSummaryFilterLambda(delegateArg0);
        }
    }
    
    /// <summary>
    /// Installs the two filters on the view model's module-summary views. The predicates capture
    /// the view model itself rather than a snapshot of it, so each evaluation sees the filter
    /// lambdas' current state.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.StructLayout((System.Runtime.InteropServices.LayoutKind.Auto), CharSet = (System.Runtime.InteropServices.CharSet.Auto))]
    [System.Runtime.CompilerServices.SpecialName()]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class ModuleSummaryFiltersSetter
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        internal void Invoke()
        {
            this.@this.moduleSummaryView.Filter = new System.Predicate<object>(new Container.ModuleSummaryFilterPredicate { @this = this.@this }.Invoke);
            this.@this.unresolvedModuleSummaryView.Filter = new System.Predicate<object>(new Container.UnresolvedModuleSummaryFilterPredicate { @this = this.@this }.Invoke);
        }
    }
    
    /// <summary>
    /// Matches a module-agent view model whose module Id equals the captured Guid.
    /// GenericEqualityIntrinsic compares the Guids by value.
    /// </summary>
    [Serializable]
    internal sealed class ModuleAgentIdMatch : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.WorkspaceModuleAgentViewModel, bool>
    {
        public Guid id;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ModuleAgentIdMatch(Guid id)
        {
            this.id = id;
        }
        public override bool Invoke(IxdaRio.ViewModel.WorkspaceModuleAgentViewModel viewModel)
        {
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Guid>(viewModel.Module.Id, this.id);
        }
    }
    
    /// <summary>
    /// Matches an unresolved-dependency view model whose own Id equals the captured Guid, again
    /// comparing by value.
    /// </summary>
    [Serializable]
    internal sealed class UnresolvedDependencyIdMatch : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.UnresolvedModuleDependencyViewModel, bool>
    {
        public Guid id;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal UnresolvedDependencyIdMatch(Guid id)
        {
            this.id = id;
        }
        public override bool Invoke(IxdaRio.ViewModel.UnresolvedModuleDependencyViewModel viewModel)
        {
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Guid>(viewModel.Id, this.id);
        }
    }
    
    /// <summary>
    /// Keeps discovery entries that have a visible status message.
    /// </summary>
    [Serializable]
    internal sealed class HasStatusMessageFilter : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2, bool>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal HasStatusMessageFilter()
        {
        }
        public override bool Invoke(IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2 disc)
        {
            bool result;
            // A message that is null, empty or only whitespace, such as "  ", gives false. Any
            // other text gives true.
            if (!string.IsNullOrWhiteSpace(disc.StatusMessage))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }
        internal static readonly HasStatusMessageFilter Instance = new HasStatusMessageFilter();
    }
    
    /// <summary>
    /// Second step of the scroll workflow. SelectedItem is read again at this point, after the
    /// sleep, so the row scrolled to is whatever is selected then.
    /// </summary>
    [Serializable]
    internal sealed class ScrollSelectedItemIntoView : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public System.Windows.Controls.DataGrid control;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ScrollSelectedItemIntoView(System.Windows.Controls.DataGrid control)
        {
            this.control = control;
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit _arg12)
        {
            // Passing a null column scrolls only to the row.
            this.control.ScrollIntoView(this.control.SelectedItem, null);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
    
    /// <summary>
    /// Runs the 5 ms sleep and then hands off to ScrollSelectedItemIntoView.
    /// </summary>
    [Serializable]
    internal sealed class BindScrollSelectedItem :
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal BindScrollSelectedItem(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
        }
    }
    
    /// <summary>
    /// Delayed body of the scroll workflow. It acts only when the argument is a non-null DataGrid
    /// with a selected item. In that case it forces a layout pass, waits 5 ms, then scrolls. In
    /// every other case it returns an empty async.
    /// </summary>
    [Serializable]
    internal sealed class ScrollSelectedItemBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public object arg;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ScrollSelectedItemBody(object arg)
        {
            this.arg = arg;
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            Microsoft.FSharp.Core.FSharpValueOption<System.Windows.Controls.DataGrid> matchValue = Vallavan.Basis.TypeCasting.tryCastAs<System.Windows.Controls.DataGrid>(this.arg);
            // Tag 1 is ValueSome, meaning the argument was a DataGrid.
            if (matchValue.Tag == 1)
            {
                System.Windows.Controls.DataGrid control = matchValue.Item;
                // A null grid, or a grid with nothing selected, skips the scroll and reaches the
                // Zero return at the end.
                if ((control != null) && ((control.SelectedItem != null) is true))
                {
                    // Forces a synchronous layout pass on the grid before the scroll step is
                    // scheduled.
                    control.UpdateLayout();
                    // FSharpAsync.Sleep takes milliseconds, so this waits 5 ms without blocking a
                    // thread.
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> action = Microsoft.FSharp.Control.FSharpAsync.Sleep(5);
                    Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = new ScrollSelectedItemIntoView(control);
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new Container.BindScrollSelectedItem(action, binder));
                }
            }
            else
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }


            // Reached when the argument was a DataGrid but was null or had no selection.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

        }
    }
    
    /// <summary>
    /// Entry point of the scroll workflow: takes an untyped argument, such as a command parameter,
    /// and returns a deferred async.
    /// </summary>
    [Serializable]
    internal sealed class ScrollSelectedItemAsync : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ScrollSelectedItemAsync()
        {
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(object arg)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new Container.ScrollSelectedItemBody(arg));
        }
        internal static readonly ScrollSelectedItemAsync Instance = new ScrollSelectedItemAsync();
    }

    /// <summary>
    /// Sort key that orders features by their SortOrder.
    /// </summary>
    [Serializable]
    internal sealed class FeatureSortOrder : Microsoft.FSharp.Core.FSharpFunc<Vallavan.License.PrismFeature, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FeatureSortOrder()
        {
        }
        public override int Invoke(Vallavan.License.PrismFeature f)
        {
            return f.SortOrder;
        }

        internal static readonly FeatureSortOrder Instance = new FeatureSortOrder();
    }
    
    /// <summary>
    /// Returns f.SortOrder, exactly as FeatureSortOrder does.
    /// </summary>
    [Serializable]
    internal sealed class FeatureSortOrderKey : Microsoft.FSharp.Core.FSharpFunc<Vallavan.License.PrismFeature, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FeatureSortOrderKey()
        {
        }
        public override int Invoke(Vallavan.License.PrismFeature f)
        {
            return f.SortOrder;
        }
        internal static readonly FeatureSortOrderKey Instance = new FeatureSortOrderKey();
    }
    
    /// <summary>
    /// Command body that ignores its parameter and applies the index view settings on the captured
    /// view model.
    /// </summary>
    [Serializable]
    internal sealed class ApplyIndexViewSettingsCommand : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg44)
        {
            this.@this.ApplyIndexViewSettings();
            return null;
        }
    }
    
    /// <summary>
    /// Command body that ignores its parameter and cycles the busy cursor on the dispatcher of the
    /// application's BusyCursor handler.
    /// </summary>
    [Serializable]
    internal sealed class CycleBusyCursorCommand : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg45)
        {
            BusyCursorHandler busyCursor = this.@this.Context.Application.BusyCursor;
            // A null priority is passed on as is, and Cycle decides what it means.
            System.Windows.Threading.DispatcherPriority? p = null;
            BusyCursor.Instance.Cycle(busyCursor.dispatcher, p);
            return null;
        }
    }
    
    /// <summary>
    /// Command body that ignores its parameter and reopens the context.
    /// </summary>
    [Serializable]
    internal sealed class ReopenCommand : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg46)
        {
            this.@this.Context.Reopen();
            return null;
        }
    }
    
    /// <summary>
    /// Can-execute test for switching views. A parameter that is not a PrismViewChoice gives false.
    /// A choice different from the current one gives true. The current choice gives true only when
    /// it is Dependency. Example: current Object and parameter Object gives false, while current
    /// Dependency and parameter Dependency gives true.
    /// </summary>
    [Serializable]
    internal sealed class CanSelectViewChoice<T> : Microsoft.FSharp.Core.FSharpFunc<T, bool>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override bool Invoke(T x)
        {
            Microsoft.FSharp.Core.FSharpValueOption<IxdaRio.ViewModel.PrismViewChoice> matchValue = Vallavan.Basis.TypeCasting.tryCastAs<IxdaRio.ViewModel.PrismViewChoice>(x);
            bool result;
            if (matchValue.Tag == 1)
            {
                IxdaRio.ViewModel.PrismViewChoice viewChoice = matchValue.Item;
                // Equals with the F# generic equality comparer compares the choices structurally,
                // not by reference.
                if (viewChoice.Equals(this.@this.prismViewChoice, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer) is false)
                {
                    result = true;
                }
                else
                {
                    result = viewChoice.Equals(IxdaRio.ViewModel.PrismViewChoice.Dependency, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
    }
    
    /// <summary>
    /// Async that completes at once with the unit result, reporting success straight to the
    /// activation's continuation.
    /// </summary>
    [Serializable]
    internal sealed class CompletedAsync :
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal CompletedAsync()
        {
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
        }
        internal static readonly CompletedAsync Instance = new CompletedAsync();
    }
    
    /// <summary>
    /// Binder that ignores the unit it receives and returns the already-completed async, ending the
    /// reload chain.
    /// </summary>
    [Serializable]
    internal sealed class ReturnCompleted : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ReturnCompleted()
        {
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit _arg13)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(Container.CompletedAsync.Instance);
        }
        internal static readonly ReturnCompleted Instance = new ReturnCompleted();
    }
    
    /// <summary>
    /// Runs the navigator's async reload and then the completing binder.
    /// </summary>
    [Serializable]
    internal sealed class BindReloadCurrent :
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal BindReloadCurrent(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
        }
    }
    
    /// <summary>
    /// Delayed body of view-choice selection. A non-PrismViewChoice argument does nothing. Any
    /// choice is stored, and Object or extended-object choices also reload the current location.
    /// </summary>
    [Serializable]
    internal sealed class SelectViewChoiceBody<T> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public T x;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            Microsoft.FSharp.Core.FSharpValueOption<IxdaRio.ViewModel.PrismViewChoice> matchValue = Vallavan.Basis.TypeCasting.tryCastAs<IxdaRio.ViewModel.PrismViewChoice>(this.x);
            if (matchValue.Tag == 1)
            {
                IxdaRio.ViewModel.PrismViewChoice viewChoice = matchValue.Item;
                // The choice is stored before the reload starts, so the reload happens with the
                // new choice already in place.
                this.@this.SetViewChoice(viewChoice);

                if (viewChoice.IsObjectOrExtendedObject is true)
                {
                    // Unlike ReloadCurrentAfterIndexing, this uses the async GoToCurrentAsync, so
                    // the reload is part of the returned workflow.
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> action = this.@this.context.Navigator.GoToCurrentAsync(ReloadPolicy.Reload);
                    Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = Container.ReturnCompleted.Instance;
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new Container.BindReloadCurrent(action, binder));
                }
            }


            // Reached for a non-PrismViewChoice argument, or for a choice that is neither Object
            // nor extended object.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

        }
    }
    
    /// <summary>
    /// Command body for selecting a view choice. Delay defers the body until the returned async is
    /// started, capturing the view model and the parameter.
    /// </summary>
    [Serializable]
    internal sealed class SelectViewChoiceCommand<T> : Microsoft.FSharp.Core.FSharpFunc<T, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(T x)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new Container.SelectViewChoiceBody<T> { @this = this.@this, x = x });
        }
    }
    
    /// <summary>
    /// Command body that ignores its parameter and runs DoSelect on the captured view model.
    /// </summary>
    [Serializable]
    internal sealed class DoSelectCommand : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg47)
        {
            this.@this.DoSelect();
            return null;
        }
    }
    
    /// <summary>
    /// Can-execute test that ignores its parameter and is true only while the context has a current
    /// object reference.
    /// </summary>
    [Serializable]
    internal sealed class HasCurrentObjectReference : Microsoft.FSharp.Core.FSharpFunc<object, bool>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override bool Invoke(object _arg48)
        {
            return this.@this.context.CurrentObjectReference != null;
        }
    }
    
    /// <summary>
    /// Command body that ignores its parameter and opens the go-to-position dialog.
    /// </summary>
    [Serializable]
    internal sealed class GoToPositionCommand : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        public IxdaRio.ViewModel.AppWorkspaceViewModel @this;
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg49)
        {
            this.@this.Context.GoToPositionDialog();
            return null;
        }
    }
    
    /// <summary>
    /// Flips the ShowCodeLineNumbers setting and saves it.
    /// </summary>
    [Serializable]
    internal sealed class ToggleCodeLineNumbersCommand : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ToggleCodeLineNumbersCommand()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(object _arg50)
        {
            PrismSettings instance = PrismSettings.Instance;
            // A missing setting reads as true, so the first toggle stores false.
            bool value = !PrismSettings.Instance.GetOrDefault<bool>(true, "ShowCodeLineNumbers");

            // Saving after assignment persists the new value through ApplicationSettingsBase.
            instance["ShowCodeLineNumbers"] = value;
            ((System.Configuration.ApplicationSettingsBase)PrismSettings.Instance).Save();
            return null;
        }
        internal static readonly ToggleCodeLineNumbersCommand Instance = new ToggleCodeLineNumbersCommand();
    }
}
}
