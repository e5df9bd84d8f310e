/*
 * Entry point of the WPF desktop application. main reads a --log-level:<level> option and an
 * --xhelp flag from the arguments, then passes the arguments, the chosen level and a true flag to
 * PrismStartup.Run. PrismStartup holds the startup steps: culture and code page setup, logging
 * configuration, installation of the execution-point handler, global unhandled-exception hooks,
 * exit when the main window closes, environment logging and startup timing. Several of these steps
 * catch and log their own failures, so one bad step does not stop startup. The event wiring,
 * shutdown and cleanup logic they subscribe comes from the nested function classes of MainApp.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Serilog;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.License;
using IxdaRio;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class MainApp
{

    /// <summary>
    /// Returns Some unit when str is "--log-level" in any letter case, and null (None) otherwise,
    /// so the caller tests the result against null.
    /// </summary>
    internal static FSharpOption<Microsoft.FSharp.Core.Unit> TryLogLevelOption(string str) {
      if (string.Equals(str, "--log-level", StringComparison.OrdinalIgnoreCase)) {
        return FSharpOption<Microsoft.FSharp.Core.Unit>.Some((Microsoft.FSharp.Core.Unit)null);}
      else {
        return null;}
      }
  [STAThread]
  [EntryPoint]
  public static int main(string[] args) {
    FSharpOption<LogEventLevel> logLevel;
    try {
      // Holds the level from the latest valid --log-level argument. A later valid argument
      // replaces it and a later malformed one clears it, so "--log-level:Debug --log-level:Bogus"
      // ends with no level.
      FSharpOption<LogEventLevel> lastFound = null;
      for (int index = 0; index < args.Length; index++) {
        string arg = args[index];
        // Splits on every ':', so "--log-level:Warning" becomes the list ["--log-level";
        // "Warning"]. An argument without a colon gives a one-item list.
        FSharpList<string> splitArg = ArrayModule.ToList<string>(arg.Split(new char[]{ ':' }, StringSplitOptions.None));
        // Only arguments whose first segment is --log-level are examined; all other arguments are
        // passed over here.
        if (splitArg.TailOrNull != null && MainApp.TryLogLevelOption(splitArg.HeadOrDefault) != null) {
          FSharpList<string> rest = splitArg.TailOrNull;
          // Three things are required: a second segment must exist, it must parse as a level (a
          // null option means it did not), and it must be the last segment. "--log-level",
          // "--log-level:Bogus" and "--log-level:Debug:x" all fall through to the error message.
          if (rest.TailOrNull != null) {
            FSharpOption<LogEventLevel> parsedLevel = InvariantCultureStringActivePatterns.__n6177e0a87ed434ee131f3747(rest.HeadOrDefault);
            if ((parsedLevel != null) && (rest.TailOrNull.TailOrNull == null)) {
              LogEventLevel name = parsedLevel.Value;
              lastFound = FSharpOption<LogEventLevel>.Some(name);
              continue;}
            }
          // Reached for any malformed --log-level argument. Besides printing the message, it
          // resets the level to none, even if an earlier argument was valid.
          Console.WriteLine("Invalid log level specified");
          lastFound = null;}
        }
      logLevel = lastFound;}
    catch (Exception) {
      logLevel = null;}
    try {
      // If any argument equals --xhelp in any case, opening the help text in a temporary file is
      // started as a task. The task is not awaited, exceptions from starting it are ignored, and
      // startup continues either way.
      if (SeqModule.Exists<string>(MainApp.IsHelpArgument.Instance, args)) {
        FSharpAsync.StartAsTask<Microsoft.FSharp.Core.Unit>(Shell.OpenTemporaryTextFileAsync(ExecutionCommandLineParser.HelpText), (FSharpOption<TaskCreationOptions>)null, (FSharpOption<CancellationToken>)null);}}
    catch (Exception) {}
    // The process exit code is whatever Run returns. logLevel is None when no valid option was
    // found.
    return new PrismStartup().Run(args, logLevel, FSharpOption<bool>.Some(true));
    }

  // The Startup class
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  public partial class PrismStartup {
    /// Try to log an exception from within the error handling code: do not fail.
    [CompilationArgumentCounts(new int[]{ 1, 1 })]
    internal void tryLogError(Exception ex, string msg) {
      try {
        Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218(Serilog.Log.Logger, ex, msg, new object[]{});}
      catch (Exception) {}}
    /// Try to log an exception from within the error handling code: do not fail.
    [CompilationArgumentCounts(new int[]{ 1, 1 })]
    internal void tryLogFatal(Exception ex, string msg) {
      try {
        Serilog.Log.Logger.Fatal(ex, msg);}
      catch (Exception) {}}
    /// <summary>
    /// Registers the code pages encoding provider so Encoding.GetEncoding can return legacy code
    /// pages. It then sets the invariant UI culture for this thread and, through
    /// DefaultThreadCurrentUICulture, for threads created later. Only the culture change is inside
    /// the try. CurrentCulture, which governs number and date formatting, is left unchanged.
    /// </summary>
    internal void ConfigureCultureAndCodepage() {
      Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
      try {
        System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;}
      catch (Exception ex) {
        this.tryLogError(ex, "Could not set default invariant culture"); }}
    /// <summary>
    /// Builds and initializes the LogService, writes a start banner through the static Log.Logger,
    /// then sets the minimum level to the requested one, or to Information when logLevel is None.
    /// The banner is written before the level change, so it passes under whatever level
    /// initialization set. The service is returned to the caller.
    /// </summary>
    internal Vallavan.Basis.LogService ConfigureLogging(FSharpOption<LogEventLevel> logLevel) {
      LogServiceOptions options = new LogServiceOptions((FSharpOption<string>)null, true);
      LogService logService = new LogService(options);
      logService.InitializeLogging();
      Serilog.ILogger logger = Log.Logger;
      logger.Information("******************** PROGRAM START ********************");
      if (logLevel != null) {
        LogEventLevel eventLevel = logLevel.Value;
        logService.UpdateEventLevel(eventLevel);}
      else {
        logService.UpdateEventLevel(Serilog.Events.LogEventLevel.Information);}
      return logService;}
    /// Check command lines for execution point configuration, and install execution OK.
    internal void InstallExecutionHandler(string[] args, Serilog.ILogger logger) {
      try {
        // The result is either a map from execution point to its behaviours or a list of parse
        // errors.
        FSharpResult<FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>>, FSharpList<ExecutionArgumentParseError>> parseResult = Vallavan.Basis.ExecutionCommandLineParser.TryParseArgsStructured(args);
        if (parseResult.IsError) {
          FSharpList<ExecutionArgumentParseError> errors = parseResult.ErrorValue;
          // Each bad command is logged on its own line, and no handler is installed when there is
          // any error.
          foreach (ExecutionArgumentParseError error in errors) {
            logger.Error<ExecutionCommand, string>("Execution point command {Cmd} has syntax error (\"{Arg}\"", error.Cmd, error.Arg);}
          }
        else {
          FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>> parsedPoints = parseResult.ResultValue;
          // A successful parse that yields an empty map also installs nothing.
          if (parsedPoints.Count > 0) {
            // The handler is built once and its beep replaced by the no-op IgnoreBeep. The
            // function given to SetDeveloperSafeHandlerImpl ignores its argument and returns this
            // same instance on every call.
            ActiveExecutionPointHandler handler = new ActiveExecutionPointHandler(parsedPoints, logger);
            handler.BeepHandler = (FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>)MainApp.IgnoreBeep.Instance;
            Vallavan.Basis.Execution.Instance.SetDeveloperSafeHandlerImpl(FuncConvert.FromFunc<Microsoft.FSharp.Core.Unit, Vallavan.Basis.IExecutionPointHandler>(_ => handler));}
          }}
      catch (Exception ex) {
        // Any exception from parsing or installing is logged and swallowed, so startup goes on
        // without the handler.
        Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218(logger, ex, "Error checking execution point configuration or installing execution handler", new object[]{}); }}
    /// <summary>
    /// Exposes window.Closed as an F# event and subscribes WindowClosedHandler. On close, that
    /// handler sleeps one second, disposes prism, and then calls Environment.Exit(0). The
    /// subscription is never removed.
    /// </summary>
    internal void EnsureExitOnWindowClose(IxdaRio.PrismApplication prism, Window window) {
      FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit> addHandler = new MainApp.AddClosedHandler(window);
      FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit> removeHandler = new MainApp.RemoveClosedHandler(window);
      CommonExtensions.AddToObservable<EventArgs>(RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(addHandler, removeHandler, MainApp.CreateClosedHandler.Instance), new MainApp.WindowClosedHandler(prism));}
    /// <summary>
    /// Hooks DispatcherExceptionHandler to the application's DispatcherUnhandledException, where it
    /// decides whether each UI-thread exception is marked handled. It also hooks
    /// DomainExceptionHandler to AppDomain.UnhandledException, which only logs. Both keep the
    /// logger read from prism here, so a later change to prism.Logger does not reach them.
    /// </summary>
    internal void UnhandledExceptionHandling(IApp prism, System.Windows.Application app) {
      Serilog.ILogger logger = prism.Logger;
      FSharpFunc<DispatcherUnhandledExceptionEventHandler, Microsoft.FSharp.Core.Unit> addHandler = new MainApp.AddDispatcherExceptionHandler(app);
      FSharpFunc<DispatcherUnhandledExceptionEventHandler, Microsoft.FSharp.Core.Unit> removeHandler = new MainApp.RemoveDispatcherExceptionHandler(app);
      (RuntimeHelpers.CreateEvent<DispatcherUnhandledExceptionEventHandler, DispatcherUnhandledExceptionEventArgs>(addHandler, removeHandler, MainApp.CreateDispatcherExceptionHandler.Instance)).AddHandler(new DispatcherUnhandledExceptionEventHandler(new MainApp.DispatcherExceptionHandler(prism, logger).Invoke));
      AppDomain currentDomain = AppDomain.CurrentDomain;
      RuntimeHelpers.CreateEvent<UnhandledExceptionEventHandler, UnhandledExceptionEventArgs>(new MainApp.AddDomainExceptionHandler(currentDomain), new MainApp.RemoveDomainExceptionHandler(currentDomain), MainApp.CreateDomainExceptionHandler.Instance).AddHandler(new UnhandledExceptionEventHandler(new MainApp.DomainExceptionHandler(logger).Invoke));}
    /// <summary>
    /// Gathers runtime, GC and target-environment figures into an anonymous object and logs it with
    /// the profile name as {DebugInfo}. Only profiles with developer features add installation
    /// paths, Windows device and product ids and the license machine code under Developer; for
    /// other profiles Developer is None. Any failure is logged, not thrown.
    /// </summary>
    internal void LogEnvironmentInfo(Serilog.ILogger logger, PrismLicenseStatus licenseStatus) {
      try {
        var profile = licenseStatus.ActiveApplicationProfile;
        System.OperatingSystem om = Environment.OSVersion;
        System.Version clrver = Environment.Version;
        bool is64BitProcess = Environment.Is64BitProcess;
        string runtimeName = AppContext.TargetFrameworkName;
        int cores = Environment.ProcessorCount;
        long workingSet = Environment.WorkingSet;
        int pageSize = Environment.SystemPageSize;
        bool isGcServer = System.Runtime.GCSettings.IsServerGC;
        System.Runtime.GCLatencyMode gcLatecnyMode = System.Runtime.GCSettings.LatencyMode;
        Vallavan.Basis.PrismTargetEnvironment environment = Vallavan.Basis.PrismEnv.TargetEnvironment;
        System.Runtime.GCLargeObjectHeapCompactionMode coplc = System.Runtime.GCSettings.LargeObjectHeapCompactionMode;
        System.Runtime.GCLatencyMode gcmode = gcLatecnyMode;
        System.OperatingSystem os = om;
        FSharpOption<object> more;
        if (profile.HasDeveloperFeatures) {
          // Goes four folders up from the base directory; for example, a base of R\A\B\C\D\
          // resolves to R.
          string internalRunPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppContext.BaseDirectory, "..", "..", "..", ".."));
          string localAppData = Vallavan.Basis.PrismEnv.CommonApplicationDataPath;
          FSharpOption<string> programFileDir = Vallavan.Basis.PrismEnv.InstallationPath;
          FSharpOption<string> programName = Vallavan.Basis.PrismEnv.InstallationProgramName;
          FSharpOption<string> publisherId = Vallavan.Basis.PrismEnv.PublisherHash;
          string userApplicationData = Vallavan.Basis.PrismEnv.LocalDataPath;
          string javaExe = Vallavan.Basis.PrismEnv.JavaExe;
          FSharpOption<string> windowsAppsName = Vallavan.Basis.PrismEnv.PrismWindowsAppsName;
          FSharpOption<string> windowsAppsPath = Vallavan.Basis.PrismEnv.PrismWindowsAppsPath;
          string juheFolder = Vallavan.Basis.PrismEnv.LegalPath;
          string winDeviceId = Vallavan.Basis.PrismEnv.WindowsDeviceId;
          string winProductId = Vallavan.Basis.PrismEnv.WindowsProductId;
          string winProductDeviceId = Vallavan.Basis.PrismEnv.WindowsProductDeviceId;
          string machineId = LicenseManager.Instance.GetLocalMachineCode();
          more = FSharpOption<object>.Some(new { localAppData, internalRunPath, programFileDir, programName, javaExe, juheFolder, machineId, userApplicationData, windowsAppsName, windowsAppsPath, publisherId, winDeviceId, winProductDeviceId, winProductId });}
        else {
          more = null;}
        var dataForDebuggingPurposes = new {
          ClrVersion = clrver,
          Is64BitProcess = is64BitProcess,
          GcLargeObjectHeapCompaction = coplc,
          GcLatencyMode = gcmode,
          OS = os,
          Developer = more,
          Cores = cores,
          IsGcServer = isGcServer,
          PageSize = pageSize,
          Target = environment,
          Runtime = runtimeName,
          WorkingSet = workingSet };
        // The message template has two holes, filled in order by the profile name and the
        // collected object.
        logger.Information("{Profile} started:\n{DebugInfo}", profile.Name, dataForDebuggingPurposes); }
      catch (Exception ex) {
        Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218(logger, ex, "Error logging environment information", new object[]{}); }}
    /// <summary>
    /// Starts appShowStopwatch now. When the window raises Loaded, both elapsed times are recorded
    /// at ApplicationIdle priority as the app's StartupPerformanceMetric. appLoadStopwatch is read
    /// but never stopped here, so its time runs on until that idle point.
    /// </summary>
    internal void PerformanceMetrics(IApp app, Window window, Serilog.ILogger logger, Stopwatch appLoadStopwatch) {
      Stopwatch appShowStopwatch = Stopwatch.StartNew();
      FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> addHandler = new MainApp.AddLoadedHandler(window);
      FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> removeHandler = new MainApp.RemoveLoadedHandler(window);
      CommonExtensions.AddToObservable<RoutedEventArgs>(RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(addHandler, removeHandler, MainApp.CreateLoadedHandler.Instance), new MainApp.WindowLoadedHandler(app, window, logger, appLoadStopwatch, appShowStopwatch));}}
}
