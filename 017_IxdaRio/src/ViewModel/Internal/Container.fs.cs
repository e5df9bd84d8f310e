/*
 * Builds the F# async work that refreshes a workspace's repositories and object metrics, along
 * with small command and helper functions. Each class subclasses FSharpFunc and keeps its captured
 * values in public fields, so one step is chained to the next by building the next closure from
 * the current one's fields. DiscoverRepositoryStep adds new repository view models to a path-keyed
 * Dictionary and guards each creation with TryWith and RepositoryErrorHandler.
 * UpdateRepositoriesOnUIThread switches to syncCtx and then runs three stages in order, each
 * joined to the next by AsyncPrimitives.Bind: per-module repository assignment, the common
 * repository choice, and per-module object metrics. The steps share whatever Dictionary instance
 * they are given by reference.
 */
namespace IxdaRio.ViewModel.Internal {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;
    using Vallavan.Basis;
    using Vallavan.FileSystem;
    using IxdaRio.ViewModel;
    static partial class Container {
    
    
        /// <summary>
        /// Predicate that returns true for every item. The shared Instance below means callers
        /// never need to allocate one.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAll<c> : FSharpFunc<c,bool> {
            [DebuggerNonUserCode()]
            internal AcceptAll() {
            }
            
            public override bool Invoke(c item) {
                return true;
            }
            
            /// <summary>
            /// One instance exists per closed type argument c, created when that closed type is
            /// first initialised.
            /// </summary>
            internal static readonly AcceptAll<c> Instance = new AcceptAll<c>();
        }
        
        /// <summary>
        /// Behaves exactly like AcceptAll, but as a separate type its Instance is a different
        /// object from AcceptAll's.
        /// </summary>
        [Serializable()]
        internal sealed class AcceptAllItems<c> : FSharpFunc<c,bool> {
            [DebuggerNonUserCode()]
            internal AcceptAllItems() {
            }
            
            public override bool Invoke(c item) {
                return true;
            }
            
            internal static readonly AcceptAllItems<c> Instance = new AcceptAllItems<c>();
        }
        
        /// <summary>
        /// Ignores its argument and tells the workspace's Context to dump its symbol index.
        /// </summary>
        [Serializable()]
        internal sealed class DumpSymbolIndexAction<c> : FSharpFunc<c,Microsoft.FSharp.Core.Unit> {
            /// <summary>
            /// Must be assigned before Invoke; while it is null, Invoke throws
            /// NullReferenceException.
            /// </summary>
            public AppWorkspaceViewModel @this;
            
            public override Microsoft.FSharp.Core.Unit Invoke(c argument) {
                this.@this.Context.DumpSymbolIndex();
                // F# represents unit as null in compiled code, so returning null is the normal
                // unit result.
                return null;
            }
        }
        
        /// <summary>
        /// Never produces an async. Invoke always throws, and the exception chain is three levels
        /// deep so exception display and handling can be exercised with nested inner exceptions.
        /// </summary>
        [Serializable()]
        internal sealed class ThrowTestException : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerNonUserCode()]
            internal ThrowTestException() {
            }
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                throw new InvalidOperationException(@"Ooops, something went wrong. This is a test of exception handling.", new Exception(@"Inner exception test", new Exception(@"Inner inner exception test")));
            }
            
            internal static readonly ThrowTestException Instance = new ThrowTestException();
        }
        
        [Serializable()]
        internal sealed class TestExceptionHandlingCommand : FSharpFunc<object,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerNonUserCode()]
            internal TestExceptionHandlingCommand() {
            }
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(object parameter) {
                // Delay only stores ThrowTestException, so calling the command builds an async
                // without throwing. The exception is raised once that async is started, where the
                // async machinery reports it as a failure of the computation.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(Container.ThrowTestException.Instance);
            }
            
            internal static readonly TestExceptionHandlingCommand Instance = new TestExceptionHandlingCommand();
        }
        
        [Serializable()]
        internal sealed class UIAutomationCommand : FSharpFunc<object,Microsoft.FSharp.Core.Unit> {
            public AppWorkspaceViewModel @this;
            
            public override Microsoft.FSharp.Core.Unit Invoke(object x) {
                // DefaultValue gives false whenever tryCastAs yields ValueNone. For example, a
                // parameter that does not cast to bool turns UI automation off instead of failing.
                bool enabled=Microsoft.FSharp.Core.ValueOption.DefaultValue<bool>(false, Vallavan.Basis.TypeCasting.tryCastAs<bool>(x));
                this.@this.context.UIAutomation(enabled);
                return null;
            }
        }
        
        [Serializable()]
        internal sealed class CharToString : FSharpFunc<char,string> {
            [DebuggerNonUserCode()]
            internal CharToString() {
            }

            /// <summary>
            /// One-character string for the char; for example, 'x' becomes "x".
            /// </summary>
            public override string Invoke(char c) => c.ToString();
            
            internal static readonly CharToString Instance = new CharToString();
        }
        
        [Serializable()]
        internal sealed class JoinWithComma : OptimizedClosures.FSharpFunc<string,string,string> {
            [DebuggerNonUserCode()]
            internal JoinWithComma() {
            }
            
            /// <summary>
            /// Used as a folder that starts from "" and joins values with ", ". Tracing "" then "a"
            /// gives "a", and "a" then "b" gives "a, b", so no leading separator appears. An empty
            /// s2 still appends ", ", for example "a, ". A null s1 does not equal "" and
            /// concatenates as empty text, giving ", b".
            /// </summary>
            public override string Invoke(string s1, string s2) {
                if (string.Equals(s1, @"")) {
                    return s2;
                }
                else {
                    return s1 + @", " + s2;
                }
            }
            
            internal static readonly JoinWithComma Instance = new JoinWithComma();
        }
        
        [Serializable()]
        internal sealed class CreateRepositoryStep : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppWorkspaceViewModel @this;
            
            /// <summary>
            /// Path-to-repository map that this step writes into; other steps given the same
            /// instance see the new entry.
            /// </summary>
            public Dictionary<FilePath,RepositoryViewModel> repositoryMap;
            
            public FilePath repositoryPath;
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                // Runs only when the delayed async executes. Any exception from Create therefore
                // propagates inside the async, where TryWith can catch it.
                RepositoryViewModel repository=RepositoryViewModel.Create(this.@this.context, this.repositoryPath);
                // The indexer overwrites an existing entry for the path, where Dictionary.Add
                // would throw on a duplicate key.
                this.repositoryMap[this.repositoryPath] = repository;
                // All the work has already happened synchronously; Zero is a completed async that
                // returns unit.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            internal CreateRepositoryStep(AppWorkspaceViewModel @this, Dictionary<FilePath,RepositoryViewModel> repositoryMap, FilePath repositoryPath)
            {
                this.@this = @this;
                this.repositoryMap = repositoryMap;
                this.repositoryPath = repositoryPath;
            }
        }
        
        [Serializable()]
        internal sealed class RepositoryErrorHandler : FSharpFunc<Exception,FSharpOption<FSharpAsync<Microsoft.FSharp.Core.Unit>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppWorkspaceViewModel @this;
            
            public override FSharpOption<FSharpAsync<Microsoft.FSharp.Core.Unit>> Invoke(Exception exn) {
                // Always returns Some, so TryWith treats every exception as handled. Control then
                // continues with the async that Container.gul builds from this workspace and the
                // exception, and nothing is rethrown here.
                return FSharpOption<FSharpAsync<Microsoft.FSharp.Core.Unit>>.Some(Container.gul(this.@this, exn));
            }
            internal RepositoryErrorHandler(AppWorkspaceViewModel @this)
            {
                this.@this = @this;
            }
        }
        
        [Serializable()]
        internal sealed class TryCreateRepository : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>,Microsoft.FSharp.Control.AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppWorkspaceViewModel @this;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
                // Runs computation in the current activation and sends any exception to a fresh
                // RepositoryErrorHandler for the same workspace. The failure path therefore
                // continues with the handler's async instead of faulting this computation
                // directly.
                return AsyncPrimitives.TryWith<Microsoft.FSharp.Core.Unit>(ctxt, this.computation, new Container.RepositoryErrorHandler(this.@this));
            }
            internal TryCreateRepository(AppWorkspaceViewModel @this, FSharpAsync<Microsoft.FSharp.Core.Unit> computation)
            {
                this.@this = @this;
                this.computation = computation;
            }
        }
        
        [Serializable()]
        internal sealed class DiscoverRepositoryStep : FSharpFunc<WorkspaceModuleAgentViewModel,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppWorkspaceViewModel @this;
            
            public Dictionary<FilePath,RepositoryViewModel> repositoryMap;
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(WorkspaceModuleAgentViewModel moduleAgentViewModel) {
                // DiscoverRepositoryPath is an F# option, and null is None, so a module with no
                // path leads straight to Zero.
                if ((moduleAgentViewModel.DiscoverRepositoryPath != null)) {
                    FilePath repositoryPath = moduleAgentViewModel.DiscoverRepositoryPath.Value;
                    // A path already in repositoryMap is skipped, so an existing view model is
                    // neither recreated nor replaced.
                    if (!this.repositoryMap.ContainsKey(repositoryPath)) {
                        // Delay postpones RepositoryViewModel.Create until the async runs, which
                        // places the call inside TryWith's protection. Calling Create here would
                        // throw outside it.
                        FSharpAsync<Microsoft.FSharp.Core.Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new Container.CreateRepositoryStep(this.@this, this.repositoryMap, repositoryPath));
                        return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Container.TryCreateRepository(this.@this, computation));
                    }
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        
        [Serializable()]
        internal sealed class AssignRepositoryStep : FSharpFunc<WorkspaceModuleAgentViewModel,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            public Dictionary<FilePath,RepositoryViewModel> repositoryMap;
            
            [DebuggerNonUserCode()]
            internal AssignRepositoryStep(Dictionary<FilePath,RepositoryViewModel> repositoryMap) {
                this.repositoryMap = repositoryMap;
            }
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(WorkspaceModuleAgentViewModel moduleAgentViewModel) {
                // A module with a path gets the map's entry for that path. If the map has no
                // entry, for example because creation failed, Repository is set to null.
                if ((moduleAgentViewModel.DiscoverRepositoryPath != null)) {
                    FilePath repositoryPath = moduleAgentViewModel.DiscoverRepositoryPath.Value;
                    {
                        FSharpOption<RepositoryViewModel> foundRepository;
                        RepositoryViewModel value;
                        // TryGetValue is turned into an option and then unwrapped, so the net
                        // effect is the stored value or null.
                        if (this.repositoryMap.TryGetValue(repositoryPath, out value)) {
                            foundRepository = FSharpOption<RepositoryViewModel>.Some(value);
                        }
                        else {
                            foundRepository = null;
                        }
                        
                        RepositoryViewModel repository;
                        if ((foundRepository != null)) {
                            repository = foundRepository.Value;
                        }
                        else {
                            repository = null;
                        }
                        moduleAgentViewModel.Repository = repository;
                    }
                }
                else {
                    // A module without a path has its Repository cleared. Only this branch calls
                    // UpdateAgent; modules with a path are not updated here.
                    moduleAgentViewModel.Repository = null;
                    moduleAgentViewModel.UpdateAgent();
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        
        [Serializable()]
        internal sealed class CalculateObjectMetricsStep : FSharpFunc<WorkspaceModuleAgentViewModel,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerNonUserCode()]
            internal CalculateObjectMetricsStep() {
            }
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(WorkspaceModuleAgentViewModel moduleAgentViewModel) {
                // The metrics are computed and stored synchronously during Invoke, and the
                // returned Zero carries no further work.
                moduleAgentViewModel.ObjectMetrics = moduleAgentViewModel.CalculateObjectMetrics();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            
            internal static readonly CalculateObjectMetricsStep Instance = new CalculateObjectMetricsStep();
        }
        
        [Serializable()]
        internal sealed class CalculateAllObjectMetrics : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppWorkspaceViewModel @this;
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                // Runs the shared metrics step once for each element of moduleSummaryArray, in
                // array order.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.For<WorkspaceModuleAgentViewModel>(this.@this.moduleSummaryArray, Container.CalculateObjectMetricsStep.Instance);
            }
            internal CalculateAllObjectMetrics(AppWorkspaceViewModel @this)
            {
                this.@this = @this;
            }
        }
        
        [Serializable()]
        internal sealed class ContinueWithMetrics : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.Unit> computation2;
            
            [DebuggerNonUserCode()]
            internal ContinueWithMetrics(FSharpAsync<Microsoft.FSharp.Core.Unit> computation2) {
                this.computation2 = computation2;
            }
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                // Bind continuation: it ignores the unit result of the first computation and
                // returns the stored second one unchanged.
                return this.computation2;
            }
        }
        
        [Serializable()]
        internal sealed class BindCommonRepository : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>,Microsoft.FSharp.Control.AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> part2;
            
            [DebuggerNonUserCode()]
            internal BindCommonRepository(FSharpAsync<Microsoft.FSharp.Core.Unit> computation1,
                         FSharpFunc<Microsoft.FSharp.Core.Unit,
                         FSharpAsync<Microsoft.FSharp.Core.Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
                // Bind runs computation1 in ctxt, then passes its unit result to part2 and runs
                // the async that part2 returns. If computation1 fails, part2 is never invoked.
                return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
            }
        }
        
        [Serializable()]
        internal sealed class SetCommonRepositoryStep : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppWorkspaceViewModel @this;
            
            public Dictionary<FilePath,RepositoryViewModel> repositoryMap;
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                FSharpAsync<Microsoft.FSharp.Core.Unit> result;
                // Sets a common repository only when exactly one distinct path was collected. For
                // example, a map of {p1 → r1} makes r1 the CommonRepository. With zero or two
                // keys, CommonRepository is left as it was.
                if ((this.repositoryMap.Keys.Count == 1)) {
                    // CheckThis fails if the self-reference stored in contents is still null,
                    // which guards against using the workspace before its construction completed.
                    AppWorkspaceViewModel workspace=Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.CheckThis<AppWorkspaceViewModel>(this.@this.@this.contents);
                    KeyValuePair<FilePath,RepositoryViewModel> pair=System.Linq.Enumerable.First<KeyValuePair<FilePath,RepositoryViewModel>>(this.repositoryMap);
                    // First is safe here because the count check above guarantees exactly one
                    // entry.
                    workspace.CommonRepository = pair.Value;
                    result = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else {
                    result = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                
                // Both branches produce Zero, so this async does no work; the assignment above
                // already ran while Invoke executed.
                FSharpAsync<Microsoft.FSharp.Core.Unit> setCommonRepository = result;
                // Metrics are delayed and bound after the common repository step, so they are
                // computed only once every module has its Repository set.
                FSharpAsync<Microsoft.FSharp.Core.Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new Container.CalculateAllObjectMetrics(this.@this));
                FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> part2=new Container.ContinueWithMetrics(computation2);
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Container.BindCommonRepository(setCommonRepository, part2));
            }
            internal SetCommonRepositoryStep(AppWorkspaceViewModel @this, Dictionary<FilePath,RepositoryViewModel> repositoryMap)
            {
                this.@this = @this;
                this.repositoryMap = repositoryMap;
            }
        }
        
        [Serializable()]
        internal sealed class ContinueWithCommonRepository : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.Unit> computation2;
            
            [DebuggerNonUserCode()]
            internal ContinueWithCommonRepository(FSharpAsync<Microsoft.FSharp.Core.Unit> computation2) {
                this.computation2 = computation2;
            }
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                return this.computation2;
            }
        }
        
        [Serializable()]
        internal sealed class BindAssignRepositories : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>,Microsoft.FSharp.Control.AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> part2;
            
            [DebuggerNonUserCode()]
            internal BindAssignRepositories(FSharpAsync<Microsoft.FSharp.Core.Unit> computation1,
                         FSharpFunc<Microsoft.FSharp.Core.Unit,
                         FSharpAsync<Microsoft.FSharp.Core.Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
                // Joins the per-module assignment loop to the common repository step, so the map
                // is read for common selection only after every module has been assigned.
                return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
            }
        }
        
        [Serializable()]
        internal sealed class AssignRepositoriesStep : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppWorkspaceViewModel @this;
            
            public Dictionary<FilePath,RepositoryViewModel> repositoryMap;
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                // Runs AssignRepositoryStep over every module in array order, reading the same
                // repositoryMap that later decides the common repository.
                FSharpAsync<Microsoft.FSharp.Core.Unit> assignRepositories = ExtraTopLevelOperators.DefaultAsyncBuilder.For<WorkspaceModuleAgentViewModel>(this.@this.moduleSummaryArray, new Container.AssignRepositoryStep(this.repositoryMap));
                // Delay keeps SetCommonRepositoryStep from running until the assignment loop has
                // finished.
                FSharpAsync<Microsoft.FSharp.Core.Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new Container.SetCommonRepositoryStep(this.@this, this.repositoryMap));
                FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> part2 = new Container.ContinueWithCommonRepository(computation2);
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Container.BindAssignRepositories(assignRepositories, part2));
            }
            internal AssignRepositoriesStep(AppWorkspaceViewModel @this, Dictionary<FilePath,RepositoryViewModel> repositoryMap)
            {
                this.@this = @this;
                this.repositoryMap = repositoryMap;
            }
        }
        
        [Serializable()]
        internal sealed class BindSwitchToContext : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>,Microsoft.FSharp.Control.AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
            
            [DebuggerNonUserCode()]
            internal BindSwitchToContext(FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
                // Runs the context switch first, so binder and everything it chains start only
                // after the switch completes.
                return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }
        
        [Serializable()]
        internal sealed class UpdateRepositoriesOnUIThread : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AppWorkspaceViewModel @this;
            
            public Dictionary<FilePath,RepositoryViewModel> repositoryMap;
            
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                // SwitchToContext posts the continuation to syncCtx. Because nothing later
                // switches away, repository assignment, the common repository choice and metrics
                // all run on that context.
                FSharpAsync<Microsoft.FSharp.Core.Unit> switchToContext = FSharpAsync.SwitchToContext(this.@this.syncCtx);
                // The binder is the assignment step itself; it accepts the switch's unit result as
                // its argument.
                FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> binder=new Container.AssignRepositoriesStep(this.@this, this.repositoryMap);
                return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Container.BindSwitchToContext(switchToContext, binder));
            }
        }
        
        [Serializable()]
        internal sealed partial class ContinueWithComputation : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.Unit> computation2;

            /// <summary>
            /// Bind continuation that ignores its unit argument and hands back the stored
            /// computation.
            /// </summary>
            public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) => this.computation2;
        }
    }
}
