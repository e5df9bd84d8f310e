/*
 * Classifies workspace files by name and resolves configured paths. ScanFiles walks a directory,
 * asks DetectFileKind for each file's kind, and yields only the recognized kinds that the caller's
 * filter accepts, wrapping the scan and each result in telemetry activities.
 * ResolvePathRelativeToAppJsonDirectory turns a possibly relative cache path into an absolute one,
 * and CreateDelayAsyncFunc supplies an async callback that does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Path = System.IO.Path;

namespace Vallavan.Workspace.Recorder;

public static partial class WorkspaceRecorderUtils
{

    /// <summary>The full path of <paramref name="relative"/> taken from <paramref name="directory"/>.</summary>
    internal static string pathCombine (string directory, string relative) =>
        Path.GetFullPath (Path.Combine (directory, relative));

    public static FSharpValueOption<string> ResolvePathRelativeToAppJsonDirectory (string appJsonDirectory, string packageCachePath)
    {
        // Null, empty or whitespace-only input means no path is set, so ValueNone is returned
        // instead of resolving to the directory itself.
        if (string.IsNullOrWhiteSpace (packageCachePath)) { return FSharpValueOption<string>.ValueNone; }

        if (Path.IsPathRooted (packageCachePath))
        { return FSharpValueOption<string>.NewValueSome (new DirectoryInfo (packageCachePath).FullName); }

        // Relative paths are anchored at appJsonDirectory and normalized, so "C:\repo\app" with
        // "..\cache" gives "C:\repo\cache".
        return FSharpValueOption<string>.NewValueSome (pathCombine (appJsonDirectory, packageCachePath));
    }

    /// <summary>
    /// Detects the <see cref="WorkspaceRecorderFileKind"/> of the file by its <paramref name="fileName"/>.
    /// Other factors are not considered, just name.
    /// </summary>
    public static FSharpValueOption<WorkspaceRecorderFileKind> DetectFileKind (string fileName)
    {
        // The checks run in order and the first match wins, so a file ending in .app is classed as
        // App before any name check is tried; names compare without regard to case.
        var stringComparison = FileSystem.PathComparison.CaseInsensitive;
        var path = FileSystem.FilePath.New(fileName);
        // The parent is consulted only for settings.json, which counts as VS Code settings just
        // when it sits directly in a .vscode folder.
        var dir = path.Parent;

        // AL
        if (path.HasExtension (".app", stringComparison))
        { return FSharpValueOption<WorkspaceRecorderFileKind>.NewValueSome (WorkspaceRecorderFileKind.App); }
        else if (path.HasLastName ("app.json", stringComparison))
        { return FSharpValueOption<WorkspaceRecorderFileKind>.NewValueSome (WorkspaceRecorderFileKind.AppJson); }
        else if (path.HasLastName ("NavxManifest.xml", stringComparison))
        { return FSharpValueOption<WorkspaceRecorderFileKind>.NewValueSome (WorkspaceRecorderFileKind.NavxManifest); }

        // Infra
        else if (path.HasLastName (".prism-commit", stringComparison))
        { return FSharpValueOption<WorkspaceRecorderFileKind>.NewValueSome (WorkspaceRecorderFileKind.PrismPackageCacheCommit); }

        // VSCode
        else if (path.HasExtension (".al", stringComparison))
        { return FSharpValueOption<WorkspaceRecorderFileKind>.NewValueSome (WorkspaceRecorderFileKind.Al); }
        else if (path.HasExtension (".code-workspace", stringComparison))
        { return FSharpValueOption<WorkspaceRecorderFileKind>.NewValueSome (WorkspaceRecorderFileKind.VsCodeWorkspace); }
        else if (dir.HasLastName (".vscode", stringComparison) && path.HasLastName ("settings.json", stringComparison))
        { return FSharpValueOption<WorkspaceRecorderFileKind>.NewValueSome (WorkspaceRecorderFileKind.VsCodeSettings); }

        else { return FSharpValueOption<WorkspaceRecorderFileKind>.ValueNone; }
    }

    /// <summary>
    /// Ignores its argument and returns an async that, when run, completes at once with unit; Delay
    /// defers building that result until the async starts.
    /// </summary>
    internal static FSharpFunc<T, FSharpAsync<Unit>> CreateDelayAsyncFunc<T> () =>
        FuncConvert.FromFunc<T, FSharpAsync<Unit>> (_ =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay (
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>> (_ =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit> (null))));

    /// <summary>
    /// A variant of <see cref="Directory.EnumerateFiles(string, string, EnumerationOptions)"/>
    /// with <see cref="WorkspaceRecorderFileKind"/> detection.
    /// </summary>
    public static IEnumerable<Tuple<WorkspaceRecorderFileKind, FileSystem.FilePath>> ScanFiles (
        FileSystem.FilePath directoryPath,
        EnumerationOptions options,
        FSharpFunc<WorkspaceRecorderFileKind, bool> filter
    )
    {
        // As an iterator, none of this runs until enumeration begins; the scan activity then spans
        // the whole walk until the enumerator is disposed.
        using var scanActivity = PrismTelemetry.activitySource
            .StartActivity ("WorkpaceRecorder.ScanFiles");

        // A missing directory yields an empty sequence rather than throwing.
        if (Directory.Exists(directoryPath.Name) is false)
        { yield break; }

        // The enumerator is held explicitly and disposed by using, so a caller that stops early
        // also ends the file-system enumeration.
        using var files = Directory
            .EnumerateFiles(directoryPath.Name, "*.*", options)
            .GetEnumerator();
        while (files.MoveNext())
        {
            var fileName = files.Current;
            var detectedKind = DetectFileKind(fileName);
            // Tag 1 is ValueSome, so the filter is only asked about files whose kind was
            // recognized.
            if (detectedKind.Tag is 1 && filter.Invoke(detectedKind.Item))
            {
                var fileKind = detectedKind.Item;
                // This activity stays open while the caller handles the yielded item and closes
                // when enumeration resumes or stops; StartActivity may return null, hence the
                // null-conditional calls.
                using var resultActivity = PrismTelemetry.activitySource
                    .StartActivity ("WorkpaceRecorder.ScanFiles.Result");
                resultActivity?.SetTag("file.name", fileName);
                resultActivity?.SetTag("file.kind", fileKind);
                yield return new Tuple<WorkspaceRecorderFileKind, FileSystem.FilePath> (fileKind, FileSystem.FilePath.New(fileName));
            }
        }
    }

}
