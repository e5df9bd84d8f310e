using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

/// <summary>A temporary package cache folder "_Temp-&lt;processId&gt;-&lt;ulid&gt;" and the parts of its name.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed record class TempPackageCacheDirectoryInfo(string path, int processId, Ulid id)
{
    public string Path => path;
    public int ProcessId => processId;
    public Ulid Id => id;
}

public static partial class TempPackageCache
{
    /// <summary>
    /// Whether the process that made a temporary cache still runs. Any live process with that id
    /// counts, so a folder is never taken for abandoned while its owner may still use it.
    /// </summary>
    public static bool IsAlivePrismProcess(int processId)
    {
        if (processId == Environment.ProcessId)
            return true;
        try
        {
            using System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById(processId);
            return !process.HasExited;
        }
        catch (ArgumentException)
        {
            return false;
        }
        catch (InvalidOperationException)
        {
            return false;
        }
    }
}
