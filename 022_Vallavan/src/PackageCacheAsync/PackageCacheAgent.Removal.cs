using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

public sealed partial class PackageCacheAgent
{
    /// <summary>Deletes the package's commit marker, so the folder no longer counts as a complete package.</summary>
    internal void removeAgentCommitFile(FilePath key)
    {
        Options.FileProvider.Delete(FileName.NewFile(key.Combine(new string[] { ".prism-commit" })), PathRecursionDepth.Bottom);
    }

    /// <summary>Deletes the package's folder with everything under it.</summary>
    internal FSharpAsync<Unit> removeAgentDirectory(FilePath key)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FuncConvert.FromFunc(() => {
            Options.FileProvider.Delete(FileName.NewDirectory(key), PathRecursionDepth.Bottom);
            return builder.Zero();
        }));
    }
}
