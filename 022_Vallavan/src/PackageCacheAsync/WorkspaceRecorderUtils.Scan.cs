using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace.Recorder;

public static partial class WorkspaceRecorderUtils
{
    /// <summary>The files of the given kinds directly in the directory, not in its subdirectories.</summary>
    public static IEnumerable<Tuple<WorkspaceRecorderFileKind, FileSystem.FilePath>> ScanFilesTop (
        FileSystem.FilePath directoryPath, FSharpFunc<WorkspaceRecorderFileKind, bool> filter) =>
        ScanFiles (directoryPath, new EnumerationOptions { RecurseSubdirectories = false }, filter);

    /// <summary>Whether the directory itself holds a file of the given kinds.</summary>
    public static bool ContainsFileKindsTop (FileSystem.FilePath directoryPath, FSharpFunc<WorkspaceRecorderFileKind, bool> filter) =>
        ScanFilesTop (directoryPath, filter).Any ();

    /// <summary>Whether the directory or any directory below it holds a file of the given kinds.</summary>
    public static bool ContainsFileKindsRecurse (FileSystem.FilePath directoryPath, FSharpFunc<WorkspaceRecorderFileKind, bool> filter) =>
        ScanFiles (directoryPath, new EnumerationOptions { RecurseSubdirectories = true }, filter).Any ();

    /// <summary>Reads the whole file into an entry with its SHA-256 hash (upper-case hex).</summary>
    public static async Task<WorkspaceRecorderFileEntry> ReadFileEntryAsync (FileSystem.FilePath path, WorkspaceRecorderFileKind kind)
    {
        byte[] content = await File.ReadAllBytesAsync (path.Name);
        string sha256 = Convert.ToHexString (System.Security.Cryptography.SHA256.HashData (content));
        return new WorkspaceRecorderFileEntry (kind, path, sha256, content, FSharpValueOption<string>.ValueNone);
    }
}
