/*
 * Holds the function objects behind the workspace view model's commands, each deriving from
 * FSharpFunc so F# code can call it as an ordinary function. Most of them keep the
 * AppWorkspaceViewModel they act on in a public field and, when invoked, forward to a dialog,
 * navigation, window or report call on that view model or its context. The predicate types tell
 * whether a command can run or which items match. The async pieces chain: GoToBaseObjectAction
 * delays GoToBaseObjectAsync, which binds a navigation to a step that completes with unit. The SQL
 * report actions hand their work to the view model's operations object to start and monitor.
 */
using IxdaRio.Mvvm.ViewModels.Operation;
namespace IxdaRio.ViewModel.Internal
{
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Serilog;
    using Vallavan;
    using Vallavan.Basis;
    using Vallavan.Index;
    using IxdaRio;
    using IxdaRio.Developer;
    using IxdaRio.ViewModel;
    using Vallavan.Semantics;
    using static Vallavan.Semantics.SemanticAnalysis;
    using Vallavan.Syntax;
    using Vallavan.Workspace;
    using System;
    using System.Windows;
    using System.Windows.Media.Effects;
    using System.Xml.Serialization;
    using static IxdaRio.Developer.Reports;

    internal static partial class Container
    {
        /// <summary>
        /// Opens the free-text search dialog, taking the search scope from the command parameter.
        /// </summary>
        [Serializable]
        internal sealed class FreeTextSearchAction : FSharpFunc<object, Unit>
        {
            /// <summary>
            /// The view model whose context receives the call; it must be set before Invoke, or
            /// Invoke throws.
            /// </summary>
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                // A boxed SearchScopeEnum is used as given; any other parameter, null included,
                // falls back to searching all objects.
                SearchScopeEnum scope = parameter is SearchScopeEnum value ? value : SearchScopeEnum.AllObjects;
                this.@this.Context.FreeTextSearchDialog(scope);
                // Unit is represented by null, so every action that returns Unit ends by returning
                // null.
                return null;
            }
        }

        /// <summary>
        /// Opens the field search dialog; the command parameter is ignored.
        /// </summary>
        [Serializable]
        internal sealed class SearchFieldsAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.Context.SearchFieldsDialog();
                return null;
            }
        }

        /// <summary>
        /// Opens the procedure search dialog; the command parameter is ignored.
        /// </summary>
        [Serializable]
        internal sealed class SearchProceduresAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.Context.SearchProceduresDialog();
                return null;
            }
        }

        /// <summary>
        /// Opens the publisher search dialog; the command parameter is ignored.
        /// </summary>
        [Serializable]
        internal sealed class SearchPublishersAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.Context.SearchPublishersDialog();
                return null;
            }
        }

        /// <summary>
        /// Asks the context to explore the workspace path; the parameter is ignored.
        /// </summary>
        [Serializable]
        internal sealed class ExploreWorkspacePathAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.context.ExploreWorkspacePath();
                return null;
            }
        }

        /// <summary>
        /// Matches every compilation unit file; one shared instance is used through Instance.
        /// </summary>
        [Serializable]
        internal sealed class AnyFilePredicate : FSharpFunc<CompilationUnitFile, bool>
        {
            internal AnyFilePredicate()
            {
            }

            public override bool Invoke(CompilationUnitFile file)
            {
                return true;
            }

            internal static readonly AnyFilePredicate Instance = new AnyFilePredicate();
        }

        /// <summary>
        /// Matches a file whose compilation unit result is an error, that is, one that failed to
        /// produce CompilationUnitInfo.
        /// </summary>
        [Serializable]
        internal sealed class FailedCompilationUnitPredicate : FSharpFunc<CompilationUnitFile, bool>
        {
            internal FailedCompilationUnitPredicate()
            {
            }

            public override bool Invoke(CompilationUnitFile file)
            {
                // The compilation unit is held as an F# Result, so success and failure are told
                // apart by its case and not by a null check.
                FSharpResult<CompilationUnitInfo, Exception> compilationUnit = file.CompilationUnit;
                return compilationUnit.IsError;
            }

            internal static readonly FailedCompilationUnitPredicate Instance = new FailedCompilationUnitPredicate();
        }

        /// <summary>
        /// Can-execute test that is true when at least one compilation unit file in the workspace
        /// failed.
        /// </summary>
        [Serializable]
        internal sealed class HasFailedCompilationUnitsPredicate : FSharpFunc<object, bool>
        {
            public AppWorkspaceViewModel @this;

            public override bool Invoke(object parameter)
            {
                // Filters the workspace's files to the failed ones and then checks whether any
                // remain, since AnyFilePredicate accepts every file. Seq functions are lazy, so
                // Exists stops at the first failed file; with no files or no failures the result
                // is false.
                return SeqModule.Exists<CompilationUnitFile>(
                    AnyFilePredicate.Instance,
                    SeqModule.Filter<CompilationUnitFile>(
                        FailedCompilationUnitPredicate.Instance,
                        IWorkspaceAgentExtensions.EnumerateCompilationUnitFiles((IWorkspaceFileScope)this.@this.context.Workspace)));
            }
        }

        /// <summary>
        /// Opens the workspace diagnostics dialog.
        /// </summary>
        [Serializable]
        internal sealed class WorkspaceDiagnosticsAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.context.WorkspaceDiagnosticsDialog();
                return null;
            }
        }

        /// <summary>
        /// Matches a file whose compilation unit result is an error, by the same test as
        /// FailedCompilationUnitPredicate.
        /// </summary>
        [Serializable]
        internal sealed class FailedCompilationUnitFilter : FSharpFunc<CompilationUnitFile, bool>
        {
            internal FailedCompilationUnitFilter()
            {
            }

            public override bool Invoke(CompilationUnitFile file)
            {
                FSharpResult<CompilationUnitInfo, Exception> compilationUnit = file.CompilationUnit;
                return compilationUnit.IsError;
            }

            internal static readonly FailedCompilationUnitFilter Instance = new FailedCompilationUnitFilter();
        }

        /// <summary>
        /// Opens the workspace explorer dialog.
        /// </summary>
        [Serializable]
        internal sealed class WorkspaceExplorerAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.context.WorkspaceExplorerDialog();
                return null;
            }
        }

        /// <summary>
        /// Can-execute test that is true while the view model has a current object view.
        /// </summary>
        [Serializable]
        internal sealed class HasCurrentObjectViewPredicate : FSharpFunc<object, bool>
        {
            public AppWorkspaceViewModel @this;

            public override bool Invoke(object parameter)
            {
                return this.@this.currentObjectView != null;
            }
        }

        /// <summary>
        /// Asks the context to explore the outline.
        /// </summary>
        [Serializable]
        internal sealed class ExploreOutlineAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.context.ExploreOutline();
                return null;
            }
        }

        /// <summary>
        /// Flips the solution overview's visibility, so each call switches it between shown and
        /// hidden.
        /// </summary>
        [Serializable]
        internal sealed class ToggleSolutionOverviewAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                // Reads and then writes the property, so any change notification tied to its
                // setter fires on each toggle.
                this.@this.IsSolutionOverviewVisible = !this.@this.IsSolutionOverviewVisible;
                return null;
            }
        }

        /// <summary>
        /// Brings the application's main window back from a minimized or maximized state and gives
        /// it focus.
        /// </summary>
        [Serializable]
        internal sealed class RestoreApplicationWindowAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                Window window = this.@this.context.Application.Window;
                // The state goes to Normal before Focus so that a minimized window is visible when
                // it takes focus.
                window.WindowState = WindowState.Normal;
                window.Focus();
                return null;
            }
        }

        /// <summary>
        /// Restores and focuses the context's own window, in the same order as
        /// RestoreApplicationWindowAction.
        /// </summary>
        [Serializable]
        internal sealed class RestoreWindowAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                Window window = this.@this.context.Window;
                window.WindowState = WindowState.Normal;
                window.Focus();
                return null;
            }
        }

        /// <summary>
        /// Asks the context to close.
        /// </summary>
        [Serializable]
        internal sealed class CloseAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.context.Close();
                return null;
            }
        }

        /// <summary>
        /// Asks the context to force close; the difference from Close lies in the context.
        /// </summary>
        [Serializable]
        internal sealed class ForceCloseAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.context.ForceClose();
                return null;
            }
        }

        /// <summary>
        /// Generic over its parameter type so it can serve any command signature; the parameter
        /// itself is ignored.
        /// </summary>
        [Serializable]
        internal sealed class ModuleDependencyGraphAction<T> : FSharpFunc<T, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(T parameter)
            {
                // A null FSharpOption is None, so the graph opens without a module id, unlike
                // CurrentModuleDependencyGraphAction, which passes Some id.
                this.@this.context.ModuleDependencyGraph(null);
                return null;
            }
        }

        /// <summary>
        /// Opens the workspace details; generic like ModuleDependencyGraphAction and ignores its
        /// parameter.
        /// </summary>
        [Serializable]
        internal sealed class WorkspaceDetailsAction<T> : FSharpFunc<T, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(T parameter)
            {
                this.@this.context.WorkspaceDetails();
                return null;
            }
        }

        /// <summary>
        /// Toggles the index grid column, taking the width from the command parameter.
        /// </summary>
        [Serializable]
        internal sealed class ToggleIndexColumnAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object width)
            {
                this.@this.ToggleGridColumn("IndexGridColumn", 0d, Convert.ToDouble(width));
                return null;
            }
        }

        /// <summary>
        /// Toggles the explorer grid column in the same way as ToggleIndexColumnAction.
        /// </summary>
        [Serializable]
        internal sealed class ToggleExplorerColumnAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object width)
            {
                this.@this.ToggleGridColumn("ExplorerGridColumn", 0d, Convert.ToDouble(width));
                return null;
            }
        }

        /// <summary>
        /// Matches the module definition whose Id equals the Guid captured at construction.
        /// </summary>
        [Serializable]
        internal sealed class ModuleIdPredicate : FSharpFunc<ModuleDefinitionViewModel, bool>
        {
            public Guid id;

            internal ModuleIdPredicate(Guid id)
            {
                this.id = id;
            }

            public override bool Invoke(ModuleDefinitionViewModel md)
            {
                // Guid equality compares the value, so two separately created Guids with the same
                // bytes match.
                return md.Id == id;
            }
        }

        /// <summary>
        /// Matches the module agent whose module has the same Id as the module of the view model's
        /// current object reference.
        /// </summary>
        [Serializable]
        internal sealed class CurrentModuleAgentPredicate : FSharpFunc<WorkspaceModuleAgentViewModel, bool>
        {
            public AppWorkspaceViewModel @this;

            public override bool Invoke(WorkspaceModuleAgentViewModel vm)
            {
                // Throws if there is no current object reference or it has no module, so it must
                // only run while one is set.
                return vm.Module.Id == this.@this.currentObjectReference.Module.Id;
            }
        }

        /// <summary>
        /// Wraps a one-argument string function and calls it directly.
        /// </summary>
        [Serializable]
        internal sealed class CurriedString1 : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> function;

            internal CurriedString1(FSharpFunc<string, string> function)
            {
                this.function = function;
            }

            public override string Invoke(string argument)
            {
                return function.Invoke(argument);
            }
        }

        /// <summary>
        /// Wraps a two-argument curried string function, applying one argument at a time.
        /// </summary>
        [Serializable]
        internal sealed class CurriedString2 : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> function;

            internal CurriedString2(FSharpFunc<string, FSharpFunc<string, string>> function)
            {
                this.function = function;
            }

            /// <summary>
            /// Applies the first argument and wraps the function that is left in CurriedString1, so
            /// the caller keeps getting these wrapper types.
            /// </summary>
            public override FSharpFunc<string, string> Invoke(string argument)
            {
                FSharpFunc<string, string> next = function.Invoke(argument);
                return new CurriedString1(next);
            }
        }

        /// <summary>
        /// Wraps a three-argument curried string function. For example, with f, Invoke("a") gives
        /// CurriedString2 over f("a"), its Invoke("b") gives CurriedString1 over f("a")("b"), and
        /// Invoke("c") then returns f("a")("b")("c").
        /// </summary>
        [Serializable]
        internal sealed class CurriedString3 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
        {
            public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> function;

            internal CurriedString3(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> function)
            {
                this.function = function;
            }

            public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string argument)
            {
                FSharpFunc<string, FSharpFunc<string, string>> next = function.Invoke(argument);
                return new CurriedString2(next);
            }
        }

        /// <summary>
        /// Can-execute test for CurrentModuleDependencyGraphAction: true while the view model has a
        /// current module.
        /// </summary>
        [Serializable]
        internal sealed class HasCurrentModulePredicate : FSharpFunc<object, bool>
        {
            public AppWorkspaceViewModel @this;

            public override bool Invoke(object parameter)
            {
                return this.@this.CurrentModule != null;
            }
        }

        /// <summary>
        /// Opens the module dependency graph focused on the current module.
        /// </summary>
        [Serializable]
        internal sealed class CurrentModuleDependencyGraphAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                // CurrentModule.Id throws if there is no current module, which
                // HasCurrentModulePredicate guards against.
                this.@this.context.ModuleDependencyGraph(FSharpOption<Guid>.Some(this.@this.CurrentModule.Id));
                return null;
            }
        }

        /// <summary>
        /// Can-execute test for going to the base object: true when Container.gue returns a value
        /// for the view model.
        /// </summary>
        [Serializable]
        internal sealed class HasBaseObjectPredicate : FSharpFunc<object, bool>
        {
            public AppWorkspaceViewModel @this;

            public override bool Invoke(object parameter)
            {
                // A null FSharpOption is None, so the null check tells Some from None.
                return (object)Container.gue(this.@this, null) != null;
            }
        }

        /// <summary>
        /// Async body that completes at once with unit, passing null as the unit value to the
        /// continuation.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal ReturnUnitAsync()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            internal static readonly ReturnUnitAsync Instance = new ReturnUnitAsync();
        }

        /// <summary>
        /// Binder that ignores its unit input and returns an async that completes at once; used to
        /// finish a chain after a step has run.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitAsyncBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ReturnUnitAsyncBinder()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(ReturnUnitAsync.Instance);
            }

            internal static readonly ReturnUnitAsyncBinder Instance = new ReturnUnitAsyncBinder();
        }

        /// <summary>
        /// Async body that runs computation and then passes its unit result to binder, so the
        /// binder's async runs only after computation succeeds.
        /// </summary>
        [Serializable]
        internal sealed class BindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// First step of the chain.
            /// </summary>
            public FSharpAsync<Unit> computation;

            /// <summary>
            /// Produces the follow-on async from the first step's result.
            /// </summary>
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // An exception or cancellation in computation goes to the activation's error or
                // cancel path, so binder is not invoked.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class GoToBaseObjectAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Body of the delayed go-to-base-object async; it reads the base object only when the
            /// async starts.
            /// </summary>
            public AppWorkspaceViewModel @this;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Value throws if gue returns None, so this needs the same condition that
                // HasBaseObjectPredicate checks.
                QualifiedObjectReference baseObject = Container.gue(this.@this, null).Value;
                // The link is an external object link to the base object tagged with Extends usage
                // metadata.
                Link link = Link.NewExternalObjectLink(baseObject, FSharpValueOption<ObjectUsageMetadata>.NewValueSome(ObjectUsageMetadata.Extends));
                // The navigation reloads the target and reports navigation errors in a dialog.
                FSharpAsync<Unit> navigation = this.@this.context.Navigator.GoToAsync(new NavigatorOptions(link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = ReturnUnitAsyncBinder.Instance;
                // Binding the navigation to the unit binder yields an async that finishes when the
                // navigation does.
                return AsyncPrimitives.MakeAsync<Unit>(new BindAsync(navigation, binder));
            }
            internal GoToBaseObjectAsync(AppWorkspaceViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Command body that returns a delayed async, so the base object lookup and the navigation
        /// start when the async runs, not when the command is invoked.
        /// </summary>
        [Serializable]
        internal sealed class GoToBaseObjectAction : FSharpFunc<object, FSharpAsync<Unit>>
        {
            public AppWorkspaceViewModel @this;

            public override FSharpAsync<Unit> Invoke(object parameter)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new GoToBaseObjectAsync(this.@this));
            }
        }

        /// <summary>
        /// Opens the dialog that saves object dependencies.
        /// </summary>
        [Serializable]
        internal sealed class SaveObjectDependenciesAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                this.@this.Context.SaveObjectDependenciesDialog();
                return null;
            }
        }

        /// <summary>
        /// Opens the dialog that saves unreferenced objects.
        /// </summary>
        [Serializable]
        internal sealed class SaveUnreferencedObjectsAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                this.@this.Context.SaveUnreferencedObjectsDialog();
                return null;
            }
        }

        /// <summary>
        /// Opens the dialog that saves on-premises procedure usages.
        /// </summary>
        [Serializable]
        internal sealed class SaveOnPremProcedureUsagesAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                this.@this.Context.SaveOnPremProcedureUsagesDialog();
                return null;
            }
        }

        /// <summary>
        /// Opens the graph service's web page in a browser when both the service and a page are
        /// present.
        /// </summary>
        [Serializable]
        internal sealed class OpenGraphWebPageAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                var graphService = this.@this.Context.GraphService;
                // Both the service and its page are F# options; null stands for None at either
                // level, and in that case nothing opens.
                FSharpOption<Uri> webPage = graphService != null ? graphService.Value.WebPage : null;
                if (webPage != null)
                {
                    this.@this.Context.DialogService.BrowseTo(webPage.Value);
                }
                return null;
            }
        }

        /// <summary>
        /// Opens the dialog that saves dependencies.
        /// </summary>
        [Serializable]
        internal sealed class SaveDependenciesAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                this.@this.Context.SaveDependenciesDialog();
                return null;
            }
        }

        [Serializable]
        internal sealed partial class SaveObjectDependenciesSqlAsync : FSharpFunc<OperationViewModel, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Work run by SaveObjectDependenciesSqlAction; it receives the operation that tracks
            /// it.
            /// </summary>
            public AppWorkspaceViewModel @this;

            public override FSharpAsync<Unit> Invoke(OperationViewModel op)
            {
                // Writes the object dependencies to the developer SQL output and passes the
                // operation to the report.
                return Reports.SaveObjectDependenciesAsync(this.@this.context, Reports.DeveloperSqlOutput, FSharpOption<OperationViewModel>.Some(op));
            }
            internal SaveObjectDependenciesSqlAsync(AppWorkspaceViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Starts the object dependency SQL report as an operation that the view model monitors.
        /// </summary>
        [Serializable]
        internal sealed class SaveObjectDependenciesSqlAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                FSharpFunc<OperationViewModel, FSharpAsync<Unit>> work = new SaveObjectDependenciesSqlAsync(this.@this);
                // The report itself runs inside the async that StartAndMonitor starts, so this
                // returns as soon as the operation is started.
                this.@this.operations.StartAndMonitor(work, null, null, null);
                return null;
            }
        }

        /// <summary>
        /// Opens the dialog that saves name resolution.
        /// </summary>
        [Serializable]
        internal sealed class SaveNameResolutionAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                this.@this.Context.SaveNameResolutionDialog();
                return null;
            }
        }

        [Serializable]
        internal sealed partial class SaveNameResolutionSqlAsync : FSharpFunc<Tuple<OperationViewModel, FSharpAsync<Unit>>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Work run by SaveNameResolutionSqlAction; it receives the tracking operation and a
            /// suspend async as one tuple.
            /// </summary>
            public AppWorkspaceViewModel @this;

            public override FSharpAsync<Unit> Invoke(Tuple<OperationViewModel, FSharpAsync<Unit>> tupledArg)
            {
                OperationViewModel operation = tupledArg.Item1;
                FSharpAsync<Unit> suspend = tupledArg.Item2;
                // The suspend async goes to the report alongside the operation, so the report can
                // be suspended and resumed through the operation.
                return Reports.SaveNameResolutionAsync(this.@this.context, null, Reports.DeveloperSqlOutput, suspend, FSharpOption<OperationViewModel>.Some(operation));
            }
            internal SaveNameResolutionSqlAsync(AppWorkspaceViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Starts the name resolution SQL report as an operation that can be suspended and resumed.
        /// </summary>
        [Serializable]
        internal sealed class SaveNameResolutionSqlAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                FSharpFunc<Tuple<OperationViewModel, FSharpAsync<Unit>>, FSharpAsync<Unit>> work = new SaveNameResolutionSqlAsync(this.@this);
                this.@this.operations.StartAndMonitorWithSuspendResume(work, null, null);
                return null;
            }
        }

        /// <summary>
        /// Opens the dialog that saves unresolved names.
        /// </summary>
        [Serializable]
        internal sealed class SaveUnresolvedNamesAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                this.@this.Context.SaveUnresolvedNamesDialog();
                return null;
            }
        }

        /// <summary>
        /// Opens the dialog that saves module scopes.
        /// </summary>
        [Serializable]
        internal sealed class SaveModuleScopesAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                this.@this.Context.SaveModuleScopesDialog();
                return null;
            }
        }

        /// <summary>
        /// Opens the dialog that saves the object's AST; it takes a plain object parameter, unlike
        /// the other save actions, which take an option.
        /// </summary>
        [Serializable]
        internal sealed class SaveObjectAstAction : FSharpFunc<object, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.Context.SaveObjectAstDialog();
                return null;
            }
        }

        /// <summary>
        /// Opens the dialog that saves usages.
        /// </summary>
        [Serializable]
        internal sealed class SaveUsagesAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public AppWorkspaceViewModel @this;

            public override Unit Invoke(FSharpOption<object> parameter)
            {
                this.@this.Context.SaveUsagesDialog();
                return null;
            }
        }
    }
}
