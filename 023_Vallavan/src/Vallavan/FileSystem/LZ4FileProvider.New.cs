namespace Vallavan.FileSystem;

using K4os.Compression.LZ4;
using K4os.Compression.LZ4.Streams;
using Microsoft.FSharp.Core;

public sealed partial class LZ4FileProvider
{
    public LZ4FileProvider(IFileProvider innerProvider) : this(innerProvider, LZ4Level.L00_FAST)
    {
    }

    public LZ4FileProvider(IFileProvider innerProvider, LZ4Level level)
    {
        this.innerProvider = innerProvider;
        this.level = level;
    }
}

public static partial class IFileProviderExtensions2
{
    /// <summary>
    /// Opens an LZ4-compressed file and decodes it while reading; disposing the result closes the file.
    /// </summary>
    public static System.IO.Stream OpenReadLZ4(IFileProvider @this, FileName fileName)
    {
        var stream = @this.OpenRead(fileName);
        try
        {
            return LZ4Stream.Decode(stream, 0, false);
        }
        catch
        {
            stream.Dispose();
            throw;
        }
    }

    /// <summary>A view of the provider whose root is the given directory.</summary>
    public static IFileProvider WithRoot(IFileProvider @this, FilePath root) => Descend(@this, root);

    /// <summary>A view of the provider that shows its whole content below the directory path.</summary>
    public static IFileProvider AugmentRootWith(IFileProvider @this, FilePath path) => UpFileProvider.New(@this, path);

    public static IFileProvider __nf5f32ac38bb0e2afa472c92b(IFileProvider @this, FilePath path) => AugmentRootWith(@this, path);

    public static FSharpOption<FilePath> __n1e26dd6c8e24dcc7386f287c(IFileProvider @this) => TryGetRootPath(@this);
}
