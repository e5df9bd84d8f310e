using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Display;
using Serilog.Sinks.InMemory;

namespace Vallavan.Basis;

/// <summary>
/// The application's Serilog set-up: a log file, the in-memory log, and a level that can change
/// while running.
/// </summary>
public partial class LogService
{
    internal readonly LogServiceOptions options;
    internal readonly LoggingLevelSwitch levelSwitch = new LoggingLevelSwitch(LogEventLevel.Information);
    internal readonly string inMemoryOutputTemplate = "{Timestamp:HH:mm:ss.fff} [{Level:u3}] {Message:lj}{NewLine}{Exception}";
    internal readonly string fileOutputTemplate = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}";

    public LogService(LogServiceOptions options)
    {
        this.options = options;
    }

    public string LogFilePath =>
        options.logFilePath != null ? options.logFilePath.Value : Path.Combine(PrismEnv.LocalDataPath, "Logs", "prism.log");

    public LogEventLevel MinimumLevel => levelSwitch.MinimumLevel;

    /// <summary>
    /// Makes <see cref="Log.Logger"/> write to the log file (and to the in-memory log when the
    /// options ask for it), at the level of this service.
    /// </summary>
    public void InitializeLogging()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath)!);
        var configuration = new LoggerConfiguration()
            .MinimumLevel.ControlledBy(levelSwitch)
            .Enrich.FromLogContext()
            .WriteTo.Sink(new FileSink(LogFilePath, new MessageTemplateTextFormatter(fileOutputTemplate, System.Globalization.CultureInfo.InvariantCulture)));
        if (options.keepInMemory)
            configuration = configuration.WriteTo.Sink(InMemorySink.Instance);
        Serilog.Log.Logger = configuration.CreateLogger();
    }

    public void UpdateEventLevel(LogEventLevel level)
    {
        levelSwitch.MinimumLevel = level;
    }

    public bool IsMinimumLevel(LogEventLevel level) => levelSwitch.MinimumLevel == level;

    /// <summary>
    /// Opens the log file in the program the system associates with it.
    /// </summary>
    public void OpenLog()
    {
        if (File.Exists(LogFilePath))
            Shell.OpenResourceProcess(LogFilePath)?.Dispose();
    }

    /// <summary>
    /// Shows the in-memory log (from the event sinceEvent on, if given) as a temporary text file.
    /// </summary>
    public void OpenInMemoryLog(FSharpOption<System.Ulid> sinceEvent)
    {
        var text = string.Join(Environment.NewLine, Around(FSharpOption<int>.None, sinceEvent));
        FSharpAsync.Start(Shell.OpenTemporaryTextFileAsync(text), FSharpOption<System.Threading.CancellationToken>.None);
    }

    /// <summary>
    /// The last maxBytes bytes of the log file (all of it when smaller); empty when there is no
    /// log file.
    /// </summary>
    public byte[] LogTail(int maxBytes)
    {
        lock (FileSink.SyncRoot)
        {
            if (!File.Exists(LogFilePath))
                return System.Array.Empty<byte>();
            using var stream = new FileStream(LogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            var length = (int)Math.Min(stream.Length, Math.Max(0, maxBytes));
            stream.Seek(-length, SeekOrigin.End);
            var buffer = new byte[length];
            stream.ReadExactly(buffer);
            return buffer;
        }
    }

    /// <summary>
    /// Empties the log file; the file itself stays.
    /// </summary>
    public void WipeLogFile()
    {
        lock (FileSink.SyncRoot)
        {
            if (File.Exists(LogFilePath))
                File.WriteAllText(LogFilePath, "");
        }
    }

    /// <summary>
    /// Appends each event, formatted, to a file; the file is opened for each write so it can be
    /// read, wiped or deleted meanwhile.
    /// </summary>
    internal sealed class FileSink : ILogEventSink
    {
        internal static readonly object SyncRoot = new object();
        internal readonly string path;
        internal readonly MessageTemplateTextFormatter formatter;

        internal FileSink(string path, MessageTemplateTextFormatter formatter)
        {
            this.path = path;
            this.formatter = formatter;
        }

        public void Emit(LogEvent logEvent)
        {
            var writer = new StringWriter();
            formatter.Format(logEvent, writer);
            lock (SyncRoot)
            {
                try
                {
                    File.AppendAllText(path, writer.ToString());
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
