using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;

namespace Vallavan.PrismCmd;

/// <summary>
/// Set-up shared by the subcommands.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Common
{
    /// <summary>
    /// Points <see cref="Serilog.Log.Logger"/> at the given log file (the application's default log file when
    /// the path is empty) at the given minimum level.
    /// </summary>
    internal static void configureLogger(string logFile, LogEventLevel level)
    {
        var path = string.IsNullOrWhiteSpace(logFile) ? null : FSharpOption<string>.Some(System.IO.Path.GetFullPath(logFile));
        var service = new LogService(new LogServiceOptions(path, false));
        service.UpdateEventLevel(level);
        service.InitializeLogging();
    }
}
