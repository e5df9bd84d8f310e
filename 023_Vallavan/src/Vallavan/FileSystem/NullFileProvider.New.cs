/*
 * Creates a provider that holds only the given disposed flag.
 */
namespace Vallavan.FileSystem;

public sealed partial class NullFileProvider
{
    public NullFileProvider(bool isDisposed)
    {
        this.isDisposed = isDisposed;
    }
}
