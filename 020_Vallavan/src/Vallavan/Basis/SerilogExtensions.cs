using System;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;

namespace Vallavan.Basis;

/// <summary>
/// Structured log programs on a Serilog logger: the writer function is run only when the level
/// is enabled, and what it writes becomes one log event.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class SerilogExtensions
{
    public static void log(ILogger logger, LogEventLevel level, FSharpFunc<ILogCommitter, Unit> write)
    {
        if (logger is null || !logger.IsEnabled(level))
            return;
        var writer = new LogProgramWriter(logger, level);
        write.Invoke(writer);
        writer.WriteToLog();
    }

    public static void CreateLogFunc(this ILogger logger, LogEventLevel level, FSharpFunc<ILogCommitter, Unit> write) => log(logger, level, write);

    public static void LogCommitted(this ILogger logger, LogEventLevel level, FSharpFunc<ILogCommitter, Unit> write) => log(logger, level, write);

    /// <summary>
    /// One event carrying the exception: the writer's text, then what the exception tells of
    /// itself when it is an <see cref="IPrismException"/>.
    /// </summary>
    public static void WriteStructured(ILogger logger, LogEventLevel level, Exception exception, FSharpFunc<ILogWriter, Unit> write)
    {
        if (logger is null || !logger.IsEnabled(level))
            return;
        var writer = new LogProgramWriter(logger, level, exception);
        write.Invoke(writer);
        if (exception is IPrismException prismException)
        {
            writer.Newline();
            writer.Indent();
            prismException.Write(writer);
            writer.Unindent();
        }

        writer.WriteToLog();
    }
}
