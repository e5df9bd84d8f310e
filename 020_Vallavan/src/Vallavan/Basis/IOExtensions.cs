using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace Vallavan.Basis;

[AutoOpen]
public static partial class IOExtensions
{
    /// The built-in functions do not trunacte the existing file when opening for write, leading to data corruption when re-writing with smaller content
    public static Stream OpenTruncatedForWrite(string path)
    {
        var fileStream = File.OpenWrite(path);
        try
        {
            // File.OpenWrite keeps old bytes past the new end, so the length is cut to zero before
            // anything is written.
            fileStream.SetLength(0);
            return fileStream;
        }
        catch (Exception)
        {
            // The stream is only handed to the caller on success; if truncation throws, it is
            // closed here so the file is not left open.
            fileStream.Dispose();
            throw;
        }
    }


    /// Opens the file for writing from its start, creating it if absent and cutting off old content; other readers may still read it.
    /// <summary>Whether a folder stands at the path.</summary>
    public static bool isDirectory(string path) => Directory.Exists(path);

    public static Stream OpenFileReadOnlyOrCreateNew(string path) =>
        new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read);

    public static FSharpAsync<bool> AreFilesIdenticalAsync(string path1, string path2)
    {
        // Delay makes the comparison start only when the async is run, and again on each run.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
            FuncConvert.FromFunc<Unit, FSharpAsync<bool>>(_ => FSharpAsync.AwaitTask(CompareFilesAsync(path1, path2))));
    }

    private static async Task<bool> CompareFilesAsync(string path1, string path2)
    {
        int BYTES_TO_READ = sizeof(Int64);
        var first = new FileInfo(path1);
        var second = new FileInfo(path2);
        // Differing lengths settle the answer without opening either file; this also runs before
        // the same-path check, so both files must exist.
        if (first.Length != second.Length)
        {
            return false;
        }
        else if (string.Equals(first.FullName, second.FullName, StringComparison.Ordinal))
        {
            // One and two are literally the same file
            return true;
        }
        else
        {
            // One iteration per 8-byte chunk, rounded up: a 20-byte file takes Ceiling(20 / 8) = 3
            // iterations. Zero-length files take none and count as identical.
            int iterations = (int)Math.Ceiling((double)first.Length / (double)BYTES_TO_READ);
            using (var fs1 = first.OpenRead())
            {
                using (var fs2 = second.OpenRead())
                {
                    var one = new byte[BYTES_TO_READ];
                    var two = new byte[BYTES_TO_READ];

                    var identical = true;
                    for (int i = 0; identical && i < iterations;)
                    {
                        _ = await fs1.ReadAsync(one, 0, BYTES_TO_READ);

                        _ = await fs2.ReadAsync(two, 0, BYTES_TO_READ);

                        // Both buffers are compared as whole 8-byte words; the read counts are
                        // discarded, so a short final chunk is compared with whatever the buffers
                        // already held.
                        if (BitConverter.ToInt64(one, 0) != BitConverter.ToInt64(two, 0))
                        {
                            // Abort the loop
                            identical = false;
                        }
                        else
                        {
                            i++;
                        }
                    }

                    return identical;
                }
            }
        }
    }

    /// <summary>
    /// Deletes the file, or the folder (with everything in it when deep); a missing path is no error.
    /// </summary>
    internal static void Delete(string path, bool deep) {
        if (System.IO.Directory.Exists(path))
            System.IO.Directory.Delete(path, deep);
        else if (System.IO.File.Exists(path))
            System.IO.File.Delete(path);
    }

    /// <summary>
    /// Any exception from the delete is reported and turned into false, so the retry loop never
    /// sees it.
    /// </summary>
    internal static bool TryDelete(string path, bool deep, IProgress<string> progress, Unit unitVar) {
        try
        {
            progress.Report($"Trying to delete {path}");
            Delete(path, deep);
            progress.Report($"Deleted {path}");
            return true;
        }
        catch (Exception e)
        {
            progress.Report($"Could not delete {path}: {e.Message}");
            return false;
        }
    }

    internal static FSharpAsync<Unit> DeleteUntilGoneAsync(string path, bool deep, IProgress<string> progress, ProgressIndex attempts) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar =>
        {
            // Once the attempt budget is used up, the loop ends silently with no exception, even
            // if the path still exists.
            if (!attempts.HasCompleted) {
                var success = TryDelete(path, deep, progress, null);

                // Each failure waits half a second and recurses with the incremented index, so at
                // most one attempt per budgeted step runs.
                if (!success) {
                    // Most likely, the files are busy; chill for a moment and try again
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                        FSharpAsync.Sleep(TimeSpan.FromSeconds(0.5)),
                        FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => DeleteUntilGoneAsync(path, deep, progress, attempts.Increment)));
                }
            }
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }));
    }

    /// Sometimes, directories may be busy with other actions running on the background. In those occasions, we retry the deletion
    public static FSharpAsync<Unit> DeleteWithRetriesAsync(string path, bool deep, uint attempts, [OptionalArgument] FSharpOption<TimeSpan> sleep, [OptionalArgument] FSharpOption<IProgress<string>> progress)
    {
        // Without a caller-supplied progress, messages go to a fresh Progress instance that nobody
        // listens to.
        var iProgress = progress != null ? progress.Value : new Progress<string>();

        return DeleteUntilGoneAsync(path, deep, iProgress, new ProgressIndex(0u, FSharpValueOption<uint>.NewValueSome(attempts)));
    }

    /// Copies a directory into another
    public static void CopyDirectory(string sourceDirName, string destDirName, bool recursive)
    {
        // Get information about the source directory
        DirectoryInfo dir = new DirectoryInfo(sourceDirName);

        // Check if the source directory exists
        if (!dir.Exists)
            throw new DirectoryNotFoundException(
                "Source directory does not exist or could not be found: "
                + sourceDirName);

        // Cache directories before we start copying
        DirectoryInfo[] dirs = dir.GetDirectories();

        // Create the destination directory
        if(!Directory.Exists(destDirName)) {
            var _ = Directory.CreateDirectory(destDirName);
        }

        // Get the files in the source directory and copy to the destination directory
        foreach (FileInfo file in dir.GetFiles())
        {
            string targetFilePath = Path.Combine(destDirName, file.Name);
            // CopyTo without overwrite throws if the destination already holds a file of that
            // name.
            _ = file.CopyTo(targetFilePath);
        }

        // If recursive and copying subdirectories, recursively call this method
        if (recursive)
        {
            // Subdirectories come from the list taken before the destination was created, so a
            // destination inside the source is not copied into itself.
            foreach (DirectoryInfo subDir in dirs)
            {
                string newDestinationDir = Path.Combine(destDirName, subDir.Name);
                CopyDirectory(subDir.FullName, newDestinationDir, recursive);
            }
        }
    }


    #region Disposing

    public static IDisposable Usable(Lazy<Unit> work)
    {
        return new LazyDisposable(work);
    }

    internal sealed class LazyDisposable(Lazy<Unit> work) : IDisposable
    {
        void IDisposable.Dispose()
        {
            // Disposing forces the lazy work; Lazy runs it once, so repeated Dispose calls do
            // nothing more.
            _ = work.Value;
        }
    }
    #endregion
}
