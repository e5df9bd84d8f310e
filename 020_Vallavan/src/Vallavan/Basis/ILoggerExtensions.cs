using System;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;

namespace Vallavan.Basis;

/// <summary>
/// Shorthands for writing an exception with a message template to a Serilog logger. A null
/// logger is ignored.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class ILoggerExtensions
{
    public static void LogError(this ILogger logger, Exception ex, string messageTemplate, params object[] args) =>
        logger?.Write(LogEventLevel.Error, ex, messageTemplate, args);

    public static void Error(ILogger logger, Exception ex, string messageTemplate, params object[] args) =>
        logger?.Write(LogEventLevel.Error, ex, messageTemplate, args);

    public static void LogCritical(this ILogger logger, Exception ex, string messageTemplate, params object[] args) =>
        logger?.Write(LogEventLevel.Fatal, ex, messageTemplate, args);

    /// <summary>
    /// Cancellation is not a failure: it is written at Debug level, everything else at Error.
    /// </summary>
    public static void LogException(this ILogger logger, Exception ex, string messageTemplate, params object[] args) =>
        logger?.Write(Ex.isCancel(ex) ? LogEventLevel.Debug : LogEventLevel.Error, ex, messageTemplate, args);

    public static void __n53029882100f748671efe218(ILogger logger, Exception ex, string messageTemplate, params object[] args) =>
        logger?.Write(LogEventLevel.Error, ex, messageTemplate, args);
}
