using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Where the log file goes (None: the Logs folder under <see cref="PrismEnv.LocalDataPath"/>) and
/// whether events are also kept in memory for <see cref="LogService.Around"/>.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LogServiceOptions
{
    internal readonly FSharpOption<string> logFilePath;
    internal readonly bool keepInMemory;

    public LogServiceOptions(FSharpOption<string> logFilePath, bool keepInMemory)
    {
        this.logFilePath = logFilePath;
        this.keepInMemory = keepInMemory;
    }

    public FSharpOption<string> LogFilePath => logFilePath;

    public bool KeepInMemory => keepInMemory;
}
