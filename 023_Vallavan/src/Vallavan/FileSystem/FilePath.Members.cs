/*
 * Builds path comparers from a PathComparison and wraps a physical directory that is deleted,
 * contents included, when disposed.
 */
using System;
using System.IO;

namespace Vallavan.FileSystem
{
    public sealed partial class FilePathEqualityComparer
    {
        public FilePathEqualityComparer(PathComparison comparison)
        {
            strComp = comparison.StringComparer;
        }
    }

    public sealed partial class DisposablePhysicalDirectory
    {
        public DisposablePhysicalDirectory(FilePath path, Serilog.ILogger logger)
        {
            this.path = path;
            this.logger = logger;
        }

        public FilePath Path => path;

        /// <summary>
        /// Deletes the directory with everything in it; a failure is logged, not thrown.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // The Exists check makes a second Dispose, or one for a directory never created,
                // do nothing.
                if (Directory.Exists(path.Item)) Directory.Delete(path.Item, true);
            }
            catch (Exception ex)
            {
                // With a null logger the failure is dropped silently.
                logger?.Warning(ex, "Could not delete directory {path}.", path.Item);
            }
        }
    }
}
