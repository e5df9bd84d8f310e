/*
 * Function objects used by MainApp's startup code. They include adapters that expose .NET events
 * as F# events, handlers for window close, window load, unhandled exceptions, component loading
 * and code graph service changes, and the async steps for shutdown and service data cleanup. Each
 * event is wired through an Add/Remove pair that subscribes or unsubscribes a delegate, plus a
 * Create factory that wraps a curried sender-then-args F# function in that delegate type through a
 * DelegateAdapter. The async steps are chained with Bind, TryWith, TryFinally and Using; each step
 * takes an AsyncActivation and returns AsyncReturn.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Graph;
using Vallavan.Graph.Server;

public static partial class MainApp
{
  /// <summary>
  /// Add half of the ServicesChanged event wrapper. It subscribes the given delegate on the
  /// supervisor captured at construction and returns unit as null.
  /// </summary>
  [Serializable]
  internal sealed class AddServicesChangedHandler : FSharpFunc<FSharpHandler<CodeGraphServiceChangeKind>, Microsoft.FSharp.Core.Unit> {
        public ICodeGraphServiceSupervisor graphServiceSupervisor;
        [DebuggerNonUserCode]
        internal AddServicesChangedHandler(ICodeGraphServiceSupervisor graphServiceSupervisor) {
          this.graphServiceSupervisor = graphServiceSupervisor;}
        public override Microsoft.FSharp.Core.Unit Invoke(FSharpHandler<CodeGraphServiceChangeKind> eventDelegate) {
          graphServiceSupervisor.ServicesChanged += eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Remove half of the ServicesChanged wrapper. C# -= removes a delegate equal to one that was
  /// added; an unknown delegate leaves the subscriptions as they are.
  /// </summary>
  [Serializable]
  internal sealed class RemoveServicesChangedHandler : FSharpFunc<FSharpHandler<CodeGraphServiceChangeKind>, Microsoft.FSharp.Core.Unit> {
        public ICodeGraphServiceSupervisor graphServiceSupervisor;
        [DebuggerNonUserCode]
        internal RemoveServicesChangedHandler(ICodeGraphServiceSupervisor graphServiceSupervisor) {
          this.graphServiceSupervisor = graphServiceSupervisor;}
        public override Microsoft.FSharp.Core.Unit Invoke(FSharpHandler<CodeGraphServiceChangeKind> eventDelegate) {
          graphServiceSupervisor.ServicesChanged -= eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Holds a curried F# callback and offers Invoke with the (sender, change) shape, so it can be
  /// bound into an FSharpHandler for ServicesChanged.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ServicesChangedDelegateAdapter {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<CodeGraphServiceChangeKind, Microsoft.FSharp.Core.Unit>> callback;
    public ServicesChangedDelegateAdapter(FSharpFunc<object, FSharpFunc<CodeGraphServiceChangeKind, Microsoft.FSharp.Core.Unit>> callback) {
      this.callback = callback;}
    /// <summary>
    /// InvokeFast applies sender and change in one call when the callback is a two-argument
    /// optimized closure, and otherwise applies them one after the other.
    /// </summary>
    internal void Invoke(object sender, CodeGraphServiceChangeKind change) {
      FSharpFunc<object, CodeGraphServiceChangeKind>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback, sender, change);}}
  /// <summary>
  /// Factory given to the F# event builder: each call wraps one callback in a new adapter and
  /// delegate. It holds no state, so the single shared Instance serves every subscription.
  /// </summary>
  [Serializable]
  internal sealed class CreateServicesChangedHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<CodeGraphServiceChangeKind, Microsoft.FSharp.Core.Unit>>, FSharpHandler<CodeGraphServiceChangeKind>> {
        [DebuggerNonUserCode]
        internal CreateServicesChangedHandler() {}
        public override FSharpHandler<CodeGraphServiceChangeKind> Invoke(FSharpFunc<object, FSharpFunc<CodeGraphServiceChangeKind, Microsoft.FSharp.Core.Unit>> callback) {
          return new FSharpHandler<CodeGraphServiceChangeKind>(new MainApp.ServicesChangedDelegateAdapter(callback).Invoke);
        }
        internal static readonly MainApp.CreateServicesChangedHandler Instance;
        static CreateServicesChangedHandler() {
          Instance = new MainApp.CreateServicesChangedHandler();
        }
      }
  /// <summary>
  /// Ends an async at once by reporting success with unit on the activation; it is the last step of
  /// the service data cleanup.
  /// </summary>
  [Serializable]
  internal sealed class ReturnUnitActivation : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>, AsyncReturn> {
        [DebuggerNonUserCode]
        internal ReturnUnitActivation() {}
        public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
          return AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, (Microsoft.FSharp.Core.Unit)null);
        }
        internal static readonly MainApp.ReturnUnitActivation Instance;
        static ReturnUnitActivation() {
          Instance = new MainApp.ReturnUnitActivation();
        }
      }
  /// <summary>
  /// Binder placed after the delete: it ignores the unit from the delete and yields an async that
  /// finishes immediately, so the cleanup result is unit.
  /// </summary>
  [Serializable]
  internal sealed class ReturnUnit : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
        [DebuggerNonUserCode]
        internal ReturnUnit() {}
        public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(MainApp.ReturnUnitActivation.Instance);
        }
        internal static readonly MainApp.ReturnUnit Instance;
        static ReturnUnit() {
          Instance = new MainApp.ReturnUnit();
        }
      }
  /// <summary>
  /// Runs computation and then hands its unit result to binder, all on the caller's activation, so
  /// cancellation and continuations flow through both parts.
  /// </summary>
  [Serializable]
  internal sealed class CleanupBind : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [DebuggerNonUserCode]
        internal CleanupBind(FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
          this.computation = computation;
          this.binder = binder;}
        public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
          return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
        }
      }
  /// <summary>
  /// Delayed body of the cleanup. The delete is built and run only when the async is started, not
  /// when this object is created.
  /// </summary>
  [Serializable]
  internal sealed class DeleteServiceDataStep : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
        /// <summary>
        /// Data directory of the stopped service, resolved by CleanupServiceData before this step
        /// is built.
        /// </summary>
        public string path;
        [DebuggerNonUserCode]
        internal DeleteServiceDataStep(string path) {
          this.path = path;}
        public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          // Calls the retrying delete helper with true, 10u and a one-second TimeSpan, and passes
          // no progress reporter.
          FSharpAsync<Microsoft.FSharp.Core.Unit> computation = Vallavan.Basis.IOExtensions.DeleteWithRetriesAsync(this.path, true, 10u, FSharpOption<TimeSpan>.Some(TimeSpan.FromSeconds(1.0)), (FSharpOption<IProgress<string>>)null);
          FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = MainApp.ReturnUnit.Instance;
          return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>)new MainApp.CleanupBind(computation, binder));
        }
      }
  /// <summary>
  /// Catches every exception from the cleanup and hands it to LogCleanupFailure with the logger, so a failed
  /// delete does not escape the fire-and-forget task.
  /// </summary>
  [Serializable]
  internal sealed class CleanupFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Microsoft.FSharp.Core.Unit>>> {
        public Serilog.ILogger logger;
        [DebuggerNonUserCode]
        internal CleanupFailureHandler(Serilog.ILogger logger) {
          this.logger = logger;}
        public override FSharpOption<FSharpAsync<Microsoft.FSharp.Core.Unit>> Invoke(Exception exn) {
          return FSharpOption<FSharpAsync<Microsoft.FSharp.Core.Unit>>.Some(MainApp.LogCleanupFailure(this.logger, exn));
        }
      }
  /// The catch of the service data cleanup: the failure is logged and the cleanup ends.
  internal static FSharpAsync<Microsoft.FSharp.Core.Unit> LogCleanupFailure(Serilog.ILogger logger, Exception exn) {
    logger.Warning(exn, "Deleting the code graph service data failed");
    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
  }
  /// <summary>
  /// Wraps computation in AsyncPrimitives.TryWith. The handler is a CleanupFailureHandler built
  /// from the logger held here, so the delete started by DeleteServiceDataStep is the guarded part.
  /// </summary>
  [Serializable]
  internal sealed class CleanupTryWith : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>, AsyncReturn> {
        public Serilog.ILogger logger;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerNonUserCode]
        internal CleanupTryWith(Serilog.ILogger logger, FSharpAsync<Microsoft.FSharp.Core.Unit> computation) {
          this.logger = logger;
          this.computation = computation;}
        public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
          return AsyncPrimitives.TryWith<Microsoft.FSharp.Core.Unit>(ctxt, computation, new MainApp.CleanupFailureHandler(this.logger));
        }
      }
  /// <summary>
  /// Cleanup entry for one stopped service: resolves the data directory from the service's
  /// ServiceId, logs it, then returns the guarded delete.
  /// </summary>
  [Serializable]
  internal sealed class CleanupServiceData : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
        public Serilog.ILogger logger;
        public ICodeGraphService service;
        [DebuggerNonUserCode]
        internal CleanupServiceData(Serilog.ILogger logger, ICodeGraphService service) {
          this.logger = logger;
          this.service = service;}
        public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          // The lookup and the log line run when the async starts, on the thread that runs it.
          // They come before the try-with, which covers only the delete.
          string serviceDataPath = GraphServerEnv.ResolveServiceDataPath(this.service.Configuration.ServiceId);
          this.logger.Information<string>("Graph service shutdown, trying to clean up temporary directory at:\n{GraphServerServiceTemp}", serviceDataPath);
          return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new CleanupTryWith(this.logger, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new MainApp.DeleteServiceDataStep(serviceDataPath))));
        }
      }
  /// <summary>
  /// Reacts to code graph service changes and holds the logger passed to each cleanup it starts.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ServiceChangeHandler {
    public Serilog.ILogger logger;
    public ServiceChangeHandler(Serilog.ILogger logger) {
      this.logger = logger;}
    internal void Invoke(CodeGraphServiceChangeKind change) {
      // Only a Stopped change whose restarting flag is false starts a cleanup. A restart keeps its
      // data directory, and every other change kind is ignored.
      if (change is CodeGraphServiceChangeKind.Stopped) {
        CodeGraphServiceChangeKind.Stopped stopped = (CodeGraphServiceChangeKind.Stopped)change;
        if (!(stopped.restarting)) {
          ICodeGraphService service = stopped.service;
          // Delay keeps the path lookup and the delete from running inside the event call.
          // Async.Start then runs them on the thread pool without waiting, so the event source is
          // not held up by the delete.
          FSharpAsync<Microsoft.FSharp.Core.Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new MainApp.CleanupServiceData(this.logger, service));
          FSharpAsync.Start(computation, (FSharpOption<CancellationToken>)null);}}}}
  /// <summary>
  /// Subscribes to the loader's componentLoadingEvent through its Publish side; each event carries
  /// a component name as a string.
  /// </summary>
  [Serializable]
  internal sealed class AddComponentLoadingHandler : FSharpFunc<FSharpHandler<string>, Microsoft.FSharp.Core.Unit> {
        public IxdaRio.XamlLoader xamlLoader;
        [DebuggerNonUserCode]
        internal AddComponentLoadingHandler(IxdaRio.XamlLoader xamlLoader) {
          this.xamlLoader = xamlLoader;}
        public override Microsoft.FSharp.Core.Unit Invoke(FSharpHandler<string> eventDelegate) {
          this.xamlLoader.componentLoadingEvent.Publish.AddHandler(eventDelegate);
          return null;
        }
      }
  /// <summary>
  /// Unsubscribes through Publish.RemoveHandler, the counterpart of AddComponentLoadingHandler.
  /// </summary>
  [Serializable]
  internal sealed class RemoveComponentLoadingHandler : FSharpFunc<FSharpHandler<string>, Microsoft.FSharp.Core.Unit> {
        public IxdaRio.XamlLoader xamlLoader;
        [DebuggerNonUserCode]
        internal RemoveComponentLoadingHandler(IxdaRio.XamlLoader xamlLoader) {
          this.xamlLoader = xamlLoader;}
        public override Microsoft.FSharp.Core.Unit Invoke(FSharpHandler<string> eventDelegate) {
          this.xamlLoader.componentLoadingEvent.Publish.RemoveHandler(eventDelegate);
          return null;
        }
      }
  /// <summary>
  /// Bridges a curried (sender, componentName) callback to the FSharpHandler&lt;string&gt; delegate
  /// shape.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ComponentLoadingDelegateAdapter {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<string, Microsoft.FSharp.Core.Unit>> callback;
    public ComponentLoadingDelegateAdapter(FSharpFunc<object, FSharpFunc<string, Microsoft.FSharp.Core.Unit>> callback) {
      this.callback = callback;}
    internal void Invoke(object sender, string componentName) {
      FSharpFunc<object, string>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback, sender, componentName);}}
  /// <summary>
  /// Stateless factory for component loading handlers; the shared Instance builds one adapter per
  /// subscription.
  /// </summary>
  [Serializable]
  internal sealed class CreateComponentLoadingHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<string, Microsoft.FSharp.Core.Unit>>, FSharpHandler<string>> {
        [DebuggerNonUserCode]
        internal CreateComponentLoadingHandler() {}
        public override FSharpHandler<string> Invoke(FSharpFunc<object, FSharpFunc<string, Microsoft.FSharp.Core.Unit>> callback) {
          return new FSharpHandler<string>(new MainApp.ComponentLoadingDelegateAdapter(callback).Invoke);
        }
        internal static readonly MainApp.CreateComponentLoadingHandler Instance;
        static CreateComponentLoadingHandler() {
          Instance = new MainApp.CreateComponentLoadingHandler();
        }
      }
  /// <summary>
  /// Component loading callback that keeps the application's busy cursor moving while components
  /// load.
  /// </summary>
  [Serializable]
  internal sealed class CycleBusyCursorOnComponentLoad : FSharpFunc<string, Microsoft.FSharp.Core.Unit> {
        public IxdaRio.PrismApplication prism;
        [DebuggerNonUserCode]
        internal CycleBusyCursorOnComponentLoad(IxdaRio.PrismApplication prism) {
          this.prism = prism;}
        public override Microsoft.FSharp.Core.Unit Invoke(string componentName) {
          IxdaRio.BusyCursorHandler busyCursor = this.prism.BusyCursor;
          DispatcherPriority? dispatcher = null;
          // Cycles the shared BusyCursor on the dispatcher of the application's BusyCursor
          // handler, with a null priority, once for each loaded component.
          IxdaRio.BusyCursor.Instance.Cycle(busyCursor.dispatcher, dispatcher);
          return null;
        }
      }
  /// <summary>
  /// Last link of the string chain: applies the final string and returns the wrapped function's
  /// result.
  /// </summary>
  [Serializable]
  internal sealed class ApplyStringArg3 : FSharpFunc<string, string> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, string> remaining;
        [DebuggerNonUserCode]
        internal ApplyStringArg3(FSharpFunc<string, string> remaining) {
          this.remaining = remaining;}
        public override string Invoke(string value) {
          return this.remaining.Invoke(value);
        }
      }
  /// <summary>
  /// Middle link: applies the second string and wraps the remaining one-argument function in
  /// ApplyStringArg3.
  /// </summary>
  [Serializable]
  internal sealed class ApplyStringArg2 : FSharpFunc<string, FSharpFunc<string, string>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<string, string>> remaining;
        [DebuggerNonUserCode]
        internal ApplyStringArg2(FSharpFunc<string, FSharpFunc<string, string>> remaining) {
          this.remaining = remaining;}
        public override FSharpFunc<string, string> Invoke(string value) {
          FSharpFunc<string, string> next = this.remaining.Invoke(value);
          return new MainApp.ApplyStringArg3(next);
        }
      }
  /// <summary>
  /// Wraps a curried three-string function so that each Invoke applies one argument and wraps the
  /// rest. For a function f, Invoke("a") gives ApplyStringArg2 over f a; its Invoke("b") gives
  /// ApplyStringArg3 over f a b; and Invoke("c") returns the string f a b c.
  /// </summary>
  [Serializable]
  internal sealed class ApplyStringArg1 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> remaining;
        [DebuggerNonUserCode]
        internal ApplyStringArg1(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> remaining) {
          this.remaining = remaining;}
        public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string value) {
          FSharpFunc<string, FSharpFunc<string, string>> next = this.remaining.Invoke(value);
          return new MainApp.ApplyStringArg2(next);
        }
      }
  [Serializable]
  internal sealed partial class IgnoreBeep : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
        [DebuggerNonUserCode]
        internal IgnoreBeep() {}
        /// <summary>
        /// Ignores its argument and returns unit. InstallExecutionHandler sets it as the execution
        /// point handler's BeepHandler, so calls to that hook do nothing.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit _) => null;
        internal static readonly MainApp.IgnoreBeep Instance;
        static IgnoreBeep() {
          Instance = new MainApp.IgnoreBeep();
        }
      }
  /// <summary>
  /// Add half of the Window.Closed wrapper used by EnsureExitOnWindowClose.
  /// </summary>
  [Serializable]
  internal sealed class AddClosedHandler : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit> {
        public Window window;
        [DebuggerNonUserCode]
        internal AddClosedHandler(Window window) {
          this.window = window;}
        public override Microsoft.FSharp.Core.Unit Invoke(EventHandler eventDelegate) {
          this.window.Closed += eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Remove half of the Window.Closed wrapper; it detaches a delegate equal to the one added.
  /// </summary>
  [Serializable]
  internal sealed class RemoveClosedHandler : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit> {
        public Window window;
        [DebuggerNonUserCode]
        internal RemoveClosedHandler(Window window) {
          this.window = window;}
        public override Microsoft.FSharp.Core.Unit Invoke(EventHandler eventDelegate) {
          this.window.Closed -= eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Adapts the curried callback to the (sender, EventArgs) shape of EventHandler.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ClosedDelegateAdapter {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>> callback;
    public ClosedDelegateAdapter(FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>> callback) {
      this.callback = callback;}
    internal void Invoke(object sender, EventArgs eventArgs) {
      FSharpFunc<object, EventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback, sender, eventArgs);}}
  /// <summary>
  /// Factory passed to CreateEvent that turns the F# event's callback into the EventHandler that
  /// AddClosedHandler attaches.
  /// </summary>
  [Serializable]
  internal sealed class CreateClosedHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>>, EventHandler> {
        [DebuggerNonUserCode]
        internal CreateClosedHandler() {}
        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>> callback) {
          return new EventHandler(new MainApp.ClosedDelegateAdapter(callback).Invoke);
        }
        internal static readonly MainApp.CreateClosedHandler Instance;
        static CreateClosedHandler() {
          Instance = new MainApp.CreateClosedHandler();
        }
      }
  /// <summary>
  /// Reports success with unit at once; it ends the shutdown body after the context switch.
  /// </summary>
  [Serializable]
  internal sealed class CompleteActivation : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>, AsyncReturn> {
        [DebuggerNonUserCode]
        internal CompleteActivation() {}
        public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
          return AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, (Microsoft.FSharp.Core.Unit)null);
        }
        internal static readonly MainApp.CompleteActivation Instance;
        static CompleteActivation() {
          Instance = new MainApp.CompleteActivation();
        }
      }
  /// <summary>
  /// Binder after the context switch: ignores its unit and returns an async that is already
  /// complete.
  /// </summary>
  [Serializable]
  internal sealed class CompleteStep : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
        [DebuggerNonUserCode]
        internal CompleteStep() {}
        public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(MainApp.CompleteActivation.Instance);
        }
        internal static readonly MainApp.CompleteStep Instance;
        static CompleteStep() {
          Instance = new MainApp.CompleteStep();
        }
      }
  /// <summary>
  /// Binds the switch to uiCtx to CompleteStep, so the body ends on the captured context.
  /// </summary>
  [Serializable]
  internal sealed class SwitchContextBind : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [DebuggerNonUserCode]
        internal SwitchContextBind(FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
          this.computation = computation;
          this.binder = binder;}
        public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
          return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
        }
      }
  /// <summary>
  /// Moves the rest of the shutdown body onto uiCtx. The Using that encloses it then disposes the
  /// application after this switch.
  /// </summary>
  [Serializable]
  internal sealed class SwitchToUiContextStep : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
        /// <summary>
        /// Context of the thread that raised Window.Closed, captured by WindowClosedHandler.
        /// </summary>
        public SynchronizationContext uiCtx;
        [DebuggerNonUserCode]
        internal SwitchToUiContextStep(SynchronizationContext uiCtx) {
          this.uiCtx = uiCtx;}
        public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          FSharpAsync<Microsoft.FSharp.Core.Unit> computation = FSharpAsync.SwitchToContext(this.uiCtx);
          FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = MainApp.CompleteStep.Instance;
          return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new MainApp.SwitchContextBind(computation, binder));
        }
      }
  /// <summary>
  /// Chains the one-second sleep to the context switch that follows it.
  /// </summary>
  [Serializable]
  internal sealed class SleepBind : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [DebuggerNonUserCode]
        internal SleepBind(FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
          this.computation = computation;
          this.binder = binder;}
        public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
          return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
        }
      }
  /// <summary>
  /// Body of the Using. It sleeps one second without holding a thread, then switches to uiCtx. The
  /// PrismApplication argument is the resource Using disposes; the body itself does not touch it.
  /// </summary>
  [Serializable]
  internal sealed class DelayThenSwitchToUi : FSharpFunc<IxdaRio.PrismApplication, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
        public SynchronizationContext uiCtx;
        [DebuggerNonUserCode]
        internal DelayThenSwitchToUi(SynchronizationContext uiCtx) {
          this.uiCtx = uiCtx;}
        public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(IxdaRio.PrismApplication usedPrism) {
          FSharpAsync<Microsoft.FSharp.Core.Unit> computation = FSharpAsync.Sleep(TimeSpan.FromSeconds(1.0));
          FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = new MainApp.SwitchToUiContextStep(this.uiCtx);
          return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new MainApp.SleepBind(computation, binder));
        }
      }
  /// <summary>
  /// Places prism under Using, so its Dispose runs once the sleep-and-switch body ends, whether
  /// that body succeeds, fails or is cancelled.
  /// </summary>
  [Serializable]
  internal sealed class UsingPrismStep : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
        public IxdaRio.PrismApplication prism;
        public SynchronizationContext uiCtx;
        [DebuggerNonUserCode]
        internal UsingPrismStep(IxdaRio.PrismApplication prism, SynchronizationContext uiCtx) {
          this.prism = prism;
          this.uiCtx = uiCtx;}
        public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IxdaRio.PrismApplication, Microsoft.FSharp.Core.Unit>(this.prism, new MainApp.DelayThenSwitchToUi(this.uiCtx));
        }
      }
  /// <summary>
  /// Ends the process through Environment.Exit with exit code 0. It is the finally of the shutdown,
  /// so it runs after disposal even when the body or Dispose throws, and the code is 0 in every
  /// case.
  /// </summary>
  [Serializable]
  internal sealed class ExitProcess : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
        [DebuggerNonUserCode]
        internal ExitProcess() {}
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          Environment.Exit(0);
          return null;
        }
        internal static readonly MainApp.ExitProcess Instance;
        static ExitProcess() {
          Instance = new MainApp.ExitProcess();
        }
      }
  /// <summary>
  /// Runs computation under TryFinally with compensation; this is how the process exit comes after
  /// the application's disposal.
  /// </summary>
  [Serializable]
  internal sealed class ExitOnCompletion : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation;
        [DebuggerNonUserCode]
        internal ExitOnCompletion(FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation) {
          this.computation = computation;
          this.compensation = compensation;}
        public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
          return AsyncPrimitives.TryFinally<Microsoft.FSharp.Core.Unit>(ctxt, computation, compensation);
        }
      }
  /// <summary>
  /// Builds the full shutdown sequence: try (use prism; sleep one second; switch to uiCtx) finally
  /// Environment.Exit(0). Delay defers building the body until the async actually runs.
  /// </summary>
  [Serializable]
  internal sealed class ShutdownSequence : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
        public IxdaRio.PrismApplication prism;
        public SynchronizationContext uiCtx;
        [DebuggerNonUserCode]
        internal ShutdownSequence(IxdaRio.PrismApplication prism, SynchronizationContext uiCtx) {
          this.prism = prism;
          this.uiCtx = uiCtx;}
        public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          FSharpAsync<Microsoft.FSharp.Core.Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new MainApp.UsingPrismStep(this.prism, this.uiCtx));
          FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation = MainApp.ExitProcess.Instance;
          return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new MainApp.ExitOnCompletion(computation, compensation));
        }
      }
  /// <summary>
  /// Closed callback that starts the shutdown for the prism captured by EnsureExitOnWindowClose.
  /// </summary>
  [Serializable]
  internal sealed class WindowClosedHandler : FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit> {
        public IxdaRio.PrismApplication prism;
        [DebuggerNonUserCode]
        internal WindowClosedHandler(IxdaRio.PrismApplication prism) {
          this.prism = prism;}
        public override Microsoft.FSharp.Core.Unit Invoke(EventArgs eventArgs) {
          // Captures the context of the thread raising Closed, which is the window's UI thread, so
          // the steps after the sleep can return to it.
          SynchronizationContext uiCtx = SynchronizationContext.Current;
          FSharpAsync<Microsoft.FSharp.Core.Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new MainApp.ShutdownSequence(this.prism, uiCtx));
          // Started without waiting, so the Closed handler returns at once and the one-second
          // sleep runs off the UI thread.
          FSharpAsync.Start(computation, (FSharpOption<CancellationToken>)null);
          return null;
        }
      }
  /// <summary>
  /// Attaches to Application.DispatcherUnhandledException, which WPF raises for exceptions not
  /// caught on the dispatcher thread.
  /// </summary>
  [Serializable]
  internal sealed class AddDispatcherExceptionHandler : FSharpFunc<DispatcherUnhandledExceptionEventHandler, Microsoft.FSharp.Core.Unit> {
        public System.Windows.Application app;
        [DebuggerNonUserCode]
        internal AddDispatcherExceptionHandler(System.Windows.Application app) {
          this.app = app;}
        public override Microsoft.FSharp.Core.Unit Invoke(DispatcherUnhandledExceptionEventHandler eventDelegate) {
          this.app.DispatcherUnhandledException += eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Detaches a delegate equal to one added by AddDispatcherExceptionHandler.
  /// </summary>
  [Serializable]
  internal sealed class RemoveDispatcherExceptionHandler : FSharpFunc<DispatcherUnhandledExceptionEventHandler, Microsoft.FSharp.Core.Unit> {
        public System.Windows.Application app;
        [DebuggerNonUserCode]
        internal RemoveDispatcherExceptionHandler(System.Windows.Application app) {
          this.app = app;}
        public override Microsoft.FSharp.Core.Unit Invoke(DispatcherUnhandledExceptionEventHandler eventDelegate) {
          this.app.DispatcherUnhandledException -= eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Adapts the curried callback to the DispatcherUnhandledExceptionEventHandler shape.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DispatcherExceptionDelegateAdapter {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<DispatcherUnhandledExceptionEventArgs, Microsoft.FSharp.Core.Unit>> callback;
    public DispatcherExceptionDelegateAdapter(FSharpFunc<object, FSharpFunc<DispatcherUnhandledExceptionEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
      this.callback = callback;}
    internal void Invoke(object sender, DispatcherUnhandledExceptionEventArgs eventArgs) {
      FSharpFunc<object, DispatcherUnhandledExceptionEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback, sender, eventArgs);}}
  /// <summary>
  /// Stateless factory used to build the dispatcher exception event; the shared Instance serves
  /// every subscription.
  /// </summary>
  [Serializable]
  internal sealed class CreateDispatcherExceptionHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<DispatcherUnhandledExceptionEventArgs, Microsoft.FSharp.Core.Unit>>, DispatcherUnhandledExceptionEventHandler> {
        [DebuggerNonUserCode]
        internal CreateDispatcherExceptionHandler() {}
        public override DispatcherUnhandledExceptionEventHandler Invoke(FSharpFunc<object, FSharpFunc<DispatcherUnhandledExceptionEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
          return new DispatcherUnhandledExceptionEventHandler(new MainApp.DispatcherExceptionDelegateAdapter(callback).Invoke);
        }
        internal static readonly MainApp.CreateDispatcherExceptionHandler Instance;
        static CreateDispatcherExceptionHandler() {
          Instance = new MainApp.CreateDispatcherExceptionHandler();
        }
      }
  /// <summary>
  /// Lazy body: looks up a DatabindingEventException for exc with the typed exception helper. A
  /// null option means none was found.
  /// </summary>
  [Serializable]
  internal sealed class FindDatabindingException : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<IxdaRio.DatabindingEventException>> {
        public Exception exc;
        [DebuggerNonUserCode]
        internal FindDatabindingException(Exception exc) {
          this.exc = exc;}
        public override FSharpOption<IxdaRio.DatabindingEventException> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          return Vallavan.Basis.ExceptionExtensions.__n309d7f8372cd0b852b0fb209<IxdaRio.DatabindingEventException>(this.exc);
        }
      }
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DispatcherExceptionHandler {
    public IxdaRio.IApp prism;
    public Serilog.ILogger logger;
    public DispatcherExceptionHandler(IxdaRio.IApp prism, Serilog.ILogger logger) {
      this.prism = prism;
      this.logger = logger;}
    /// <summary>
    /// Sets Handled for each exception: true keeps the application running, false lets WPF treat
    /// the exception as unhandled. Memory capacity issues are logged as fatal and left unhandled.
    /// Known WPF issues are logged and handled. In the Debug target environment, databinding
    /// exceptions are either handled silently or logged as fatal and left unhandled. Everything
    /// else is logged, handled and shown as a toast.
    /// </summary>
    internal void Invoke(object sender, DispatcherUnhandledExceptionEventArgs args) {
      Exception exc = args.Exception;
      // Wrapped in Lazy so the search runs only in the Debug branch; in other environments it is
      // never evaluated.
      System.Lazy<FSharpOption<IxdaRio.DatabindingEventException>> relevantDatabindingEventException = LazyExtensions.Create<FSharpOption<IxdaRio.DatabindingEventException>>(new MainApp.FindDatabindingException(exc));
      // The memory test comes before the known-WPF test, so an exception that would pass both
      // still ends as fatal and unhandled.
      if (!(Vallavan.Basis.Ex.isMemoryCapacityIssue(exc))) {
        if (Vallavan.Basis.Ex.isKnownWpfIssue(exc)) {
          Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218(this.logger, exc, "Top level unhandled exception (known WPF issue)", new object[]{});
          args.Handled = true;}
        else {
          Vallavan.Basis.PrismTargetEnvironment environment = Vallavan.Basis.PrismEnv.TargetEnvironment;
          Vallavan.Basis.PrismTargetEnvironment debugEnvironment = Vallavan.Basis.PrismTargetEnvironment.Debug;
          bool isDebugDatabindingIssue;
          // Both conditions must hold: the target environment is Debug and a databinding exception
          // was found. If either fails, the general branch runs.
          if (environment.Equals((object)debugEnvironment, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer)) {
            isDebugDatabindingIssue = relevantDatabindingEventException.Value != null;}
          else {
            isDebugDatabindingIssue = false;}
          if (isDebugDatabindingIssue) {
            // Tests the message of the top exception, not the databinding one. A match is marked
            // handled and writes no log entry.
            if (exc.Message.Contains("PropertyValidationException")) {
              args.Handled = true;}
            else {
              // When a XamlLoaderException can be found for exc, its message goes into the fatal
              // log to name the XAML file; otherwise a generic message is logged.
              FSharpOption<IxdaRio.XamlLoaderException> xamlLoaderException = Vallavan.Basis.ExceptionExtensions.__n309d7f8372cd0b852b0fb209<IxdaRio.XamlLoaderException>(exc);
              if (xamlLoaderException != null) {
                IxdaRio.XamlLoaderException xamlex = xamlLoaderException.Value;
                this.logger.Fatal<string>(exc, "Top level unhandled exception (WPF databinding issue): {XamlMessage}", xamlex.Message);}
              else {
                this.logger.Fatal(exc, "Top level unhandled exception (WPF databinding issue; cannot establish which XAML file)");}
              // Left unhandled, so the databinding exception continues past this handler.
              args.Handled = false;}}
          else {
            // General branch: the exception is logged and marked handled before the toast is
            // tried, so it stays handled even if showing the toast fails.
            Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218(this.logger, exc, "Top level unhandled exception", new object[]{});
            args.Handled = true;
            try {
              this.prism.DialogService.ExceptionToast(exc.Message, exc);}
            catch (Exception ex) {
              // A toast failure overrides Handled only when it is itself a memory capacity issue.
              // Any other toast failure is dropped, and the original exception stays handled.
              if (Vallavan.Basis.Ex.isMemoryCapacityIssue(ex)) {
                args.Handled = false;}}}}}
      else {
        this.logger.Fatal(exc, "Fatal top level unhandled exception (memory capacity)");
        args.Handled = false;}}}
  /// <summary>
  /// Attaches to AppDomain.UnhandledException, which reports exceptions that escaped any thread.
  /// Its handlers can log but cannot stop the runtime from terminating.
  /// </summary>
  [Serializable]
  internal sealed class AddDomainExceptionHandler : FSharpFunc<UnhandledExceptionEventHandler, Microsoft.FSharp.Core.Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AppDomain eventTarget;
        [DebuggerNonUserCode]
        internal AddDomainExceptionHandler(AppDomain eventTarget) {
          this.eventTarget = eventTarget;}
        public override Microsoft.FSharp.Core.Unit Invoke(UnhandledExceptionEventHandler eventDelegate) {
          this.eventTarget.UnhandledException += eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Detaches a delegate equal to one added by AddDomainExceptionHandler.
  /// </summary>
  [Serializable]
  internal sealed class RemoveDomainExceptionHandler : FSharpFunc<UnhandledExceptionEventHandler, Microsoft.FSharp.Core.Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AppDomain eventTarget;
        [DebuggerNonUserCode]
        internal RemoveDomainExceptionHandler(AppDomain eventTarget) {
          this.eventTarget = eventTarget;}
        public override Microsoft.FSharp.Core.Unit Invoke(UnhandledExceptionEventHandler eventDelegate) {
          this.eventTarget.UnhandledException -= eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Adapts the curried callback to the UnhandledExceptionEventHandler shape.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DomainExceptionDelegateAdapter {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<UnhandledExceptionEventArgs, Microsoft.FSharp.Core.Unit>> callback;
    public DomainExceptionDelegateAdapter(FSharpFunc<object, FSharpFunc<UnhandledExceptionEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
      this.callback = callback;}
    internal void Invoke(object sender, UnhandledExceptionEventArgs eventArgs) {
      FSharpFunc<object, UnhandledExceptionEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback, sender, eventArgs);}}
  /// <summary>
  /// Stateless factory for the AppDomain exception event; the shared Instance is used by
  /// UnhandledExceptionHandling.
  /// </summary>
  [Serializable]
  internal sealed class CreateDomainExceptionHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<UnhandledExceptionEventArgs, Microsoft.FSharp.Core.Unit>>, UnhandledExceptionEventHandler> {
        [DebuggerNonUserCode]
        internal CreateDomainExceptionHandler() {}
        public override UnhandledExceptionEventHandler Invoke(FSharpFunc<object, FSharpFunc<UnhandledExceptionEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
          return new UnhandledExceptionEventHandler(new MainApp.DomainExceptionDelegateAdapter(callback).Invoke);
        }
        internal static readonly MainApp.CreateDomainExceptionHandler Instance;
        static CreateDomainExceptionHandler() {
          Instance = new MainApp.CreateDomainExceptionHandler();
        }
      }
  /// <summary>
  /// Logs exceptions raised outside the dispatcher, using the logger captured by
  /// UnhandledExceptionHandling.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DomainExceptionHandler {
    public Serilog.ILogger logger;
    public DomainExceptionHandler(Serilog.ILogger logger) {
      this.logger = logger;}
    internal void Invoke(object sender, UnhandledExceptionEventArgs ex) {
      // ExceptionObject is typed as object, so it is cast to Exception before being passed to the
      // logging helper.
      Exception e = ((Exception)(ex.ExceptionObject));
      Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218(this.logger, e, "Unhandled exception in background process", new object[]{});}}
  /// <summary>
  /// Subscribes to the window's Loaded routed event through FrameworkElement.Loaded.
  /// </summary>
  [Serializable]
  internal sealed class AddLoadedHandler : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public Window window;
        [DebuggerNonUserCode]
        internal AddLoadedHandler(Window window) {
          this.window = window;}
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
          ((FrameworkElement)this.window).Loaded += eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Detaches a delegate equal to one added by AddLoadedHandler.
  /// </summary>
  [Serializable]
  internal sealed class RemoveLoadedHandler : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public Window window;
        [DebuggerNonUserCode]
        internal RemoveLoadedHandler(Window window) {
          this.window = window;}
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
          ((FrameworkElement)this.window).Loaded -= eventDelegate;
          return null;
        }
      }
  /// <summary>
  /// Adapts the curried callback to the (sender, RoutedEventArgs) shape of RoutedEventHandler.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class LoadedDelegateAdapter {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
    public LoadedDelegateAdapter(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
      this.callback = callback;}
    internal void Invoke(object sender, RoutedEventArgs eventArgs) {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback, sender, eventArgs);}}
  /// <summary>
  /// Stateless factory for the Loaded event; the shared Instance is used by PerformanceMetrics.
  /// </summary>
  [Serializable]
  internal sealed class CreateLoadedHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler> {
        [DebuggerNonUserCode]
        internal CreateLoadedHandler() {}
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
          return new RoutedEventHandler(new MainApp.LoadedDelegateAdapter(callback).Invoke);
        }
        internal static readonly MainApp.CreateLoadedHandler Instance;
        static CreateLoadedHandler() {
          Instance = new MainApp.CreateLoadedHandler();
        }
      }
  /// <summary>
  /// Startup timing callback run at idle priority. It holds the two stopwatches started by the
  /// startup code and the app that receives the metric.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class RecordStartupMetrics {
    public IxdaRio.IApp app;
    public Serilog.ILogger logger;
    public Stopwatch appLoadStopwatch;
    public Stopwatch appShowStopwatch;
    public RecordStartupMetrics(IxdaRio.IApp app, Serilog.ILogger logger, Stopwatch appLoadStopwatch, Stopwatch appShowStopwatch) {
      this.app = app;
      this.logger = logger;
      this.appLoadStopwatch = appLoadStopwatch;
      this.appShowStopwatch = appShowStopwatch;}
    /// <summary>
    /// Stops the show timer, then stores both elapsed times; the load timer keeps running, so its
    /// value is read at this moment. For example, if loading started 3.0 s before idle and showing
    /// started 1.2 s before idle, the stored metric holds 3.0 s and 1.2 s.
    /// </summary>
    internal Microsoft.FSharp.Core.Unit Invoke() {
      this.appShowStopwatch.Stop();
      this.logger.Information("Application idle");
      IxdaRio.StartupPerformanceMetric metrics = new IxdaRio.StartupPerformanceMetric(this.appLoadStopwatch.Elapsed, this.appShowStopwatch.Elapsed);
      this.app.PerformanceMetrics = FSharpOption<IxdaRio.StartupPerformanceMetric>.Some(metrics);
      return null;
    }
  }
  /// <summary>
  /// Loaded callback that schedules RecordStartupMetrics on the window's dispatcher.
  /// </summary>
  [Serializable]
  internal sealed class WindowLoadedHandler : FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit> {
        public IxdaRio.IApp app;
        public Window window;
        public Serilog.ILogger logger;
        public Stopwatch appLoadStopwatch;
        public Stopwatch appShowStopwatch;
        [DebuggerNonUserCode]
        internal WindowLoadedHandler(IxdaRio.IApp app, Window window, Serilog.ILogger logger, Stopwatch appLoadStopwatch, Stopwatch appShowStopwatch) {
          this.app = app;
          this.window = window;
          this.logger = logger;
          this.appLoadStopwatch = appLoadStopwatch;
          this.appShowStopwatch = appShowStopwatch;}
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventArgs eventArgs) {
          DispatcherPriority priority = DispatcherPriority.ApplicationIdle;
          // Dispatcher.Invoke is synchronous, so the Loaded handler waits until the dispatcher has
          // run the recording at ApplicationIdle priority. That priority is below input, layout
          // and render work, so the recorded time includes that work.
          return ((DispatcherObject)this.window).Dispatcher.Invoke<Microsoft.FSharp.Core.Unit>(new Func<Microsoft.FSharp.Core.Unit>(new MainApp.RecordStartupMetrics(this.app, this.logger, this.appLoadStopwatch, this.appShowStopwatch).Invoke), priority);
        }
      }
  /// <summary>
  /// Matches an argument equal to --xhelp, ignoring case: "--XHelp" matches, while "--xhelp:x" and
  /// "-xhelp" do not. main applies it with SeqModule.Exists over all arguments.
  /// </summary>
  [Serializable]
  internal sealed class IsHelpArgument : FSharpFunc<string, bool> {
        [DebuggerNonUserCode]
        internal IsHelpArgument() {}
        public override bool Invoke(string arg) {
          return String.Equals(arg, "--xhelp", StringComparison.OrdinalIgnoreCase);
        }
        internal static readonly MainApp.IsHelpArgument Instance;
        static IsHelpArgument() {
          Instance = new MainApp.IsHelpArgument();
        }
      }
}
