/*
 * Wraps a provider so that its whole content appears below contextPath.
 */
namespace Vallavan.FileSystem;

sealed partial class UpFileProvider
{
    internal UpFileProvider(IFileProvider fileProvider, FilePath contextPath)
    {
        this.fileProvider = fileProvider;
        this.contextPath = contextPath;
        // The segment count is taken once here; for example, segments [a, b] give 2.
        segmentCount = (uint)contextPath.Segments.Length;
    }

    /// Shows the provider's root as the directory contextPath.
    public static IFileProvider New(IFileProvider fileProvider, FilePath contextPath) => new UpFileProvider(fileProvider, contextPath);
}
