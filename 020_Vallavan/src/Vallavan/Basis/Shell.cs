using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;

namespace Vallavan.Basis;

/// <summary>
/// Hands files and folders to the desktop shell (file explorer, associated programs).
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Shell
{
    /// <summary>
    /// Starts the program the system associates with path (a file, folder or URL).
    /// </summary>
    public static System.Diagnostics.Process OpenResourceProcess(string path) =>
        System.Diagnostics.Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });

    /// <summary>
    /// Shows path in the file explorer: a file selected in its folder, a folder opened.
    /// </summary>
    public static void RevealInFileExplorer(string path)
    {
        if (OperatingSystem.IsWindows())
        {
            var arguments = File.Exists(path) ? $"/select,\"{path}\"" : $"\"{path}\"";
            System.Diagnostics.Process.Start(new ProcessStartInfo("explorer.exe", arguments) { UseShellExecute = true })?.Dispose();
        }
        else
        {
            var folder = File.Exists(path) ? Path.GetDirectoryName(path) : path;
            OpenResourceProcess(folder)?.Dispose();
        }
    }

    /// <summary>
    /// fileName itself when no such file exists, else the name with the first free " (n)" added.
    /// </summary>
    public static string GenerateUniqueFileName(string fileName)
    {
        if (!File.Exists(fileName))
            return fileName;
        var directory = Path.GetDirectoryName(fileName) ?? "";
        var stem = Path.GetFileNameWithoutExtension(fileName);
        var extension = Path.GetExtension(fileName);
        for (var n = 1; ; n++)
        {
            var candidate = Path.Combine(directory, $"{stem} ({n}){extension}");
            if (!File.Exists(candidate))
                return candidate;
        }
    }

    /// <summary>
    /// A new file path with the extension, in the temporary folder.
    /// </summary>
    public static string GetTempDesktopPathWithExtension(string extension) =>
        Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}{extension}");

    /// <summary>
    /// Writes text to a new temporary .txt file and opens it in the associated editor.
    /// </summary>
    public static FSharpAsync<Unit> OpenTemporaryTextFileAsync(string text) =>
        FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () =>
        {
            var path = GetTempDesktopPathWithExtension(".txt");
            await File.WriteAllTextAsync(path, text ?? "");
            OpenResourceProcess(path)?.Dispose();
        }));

    /// <summary>
    /// Lines that describe the operating system and runtime; failures are logged and give fewer lines.
    /// </summary>
    public static ImmutableArray<string> GetOSInfo(CancellationToken cancellationToken, ILogger logger)
    {
        var lines = ImmutableArray.CreateBuilder<string>();
        try
        {
            cancellationToken.ThrowIfCancellationRequested();
            lines.Add($"OS: {RuntimeInformation.OSDescription}");
            lines.Add($"OS version: {Environment.OSVersion.VersionString}");
            lines.Add($"Architecture: {RuntimeInformation.OSArchitecture}, process {RuntimeInformation.ProcessArchitecture}");
            lines.Add($"Runtime: {RuntimeInformation.FrameworkDescription}");
            lines.Add($"Processors: {Environment.ProcessorCount}");
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception e)
        {
            logger?.Warning(e, "Could not read all OS info");
        }

        return lines.ToImmutable();
    }
}
