using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace IxdaRio.ViewModel;

/// <summary>
/// The git repository that holds modules of the workspace, by the folder it is rooted in.
/// </summary>
[Serializable]
public sealed class RepositoryViewModel : ViewModel
{
    internal IAppWorkspace context;
    private readonly FilePath root;

    private RepositoryViewModel(IAppWorkspace context, FilePath root)
    {
        this.context = context;
        this.root = root;
    }

    public static RepositoryViewModel Create(IAppWorkspace context, FilePath repositoryPath) => new RepositoryViewModel(context, repositoryPath);

    /// <summary>The repository's root folder.</summary>
    public string Path => root.Name;

    /// <summary>
    /// The nearest folder at or above the file that holds a ".git" folder or file (a worktree or
    /// submodule has a ".git" file); None when the file is in no repository.
    /// </summary>
    public static FSharpOption<FilePath> Discover(FilePath filePath)
    {
        var folder = Directory.Exists(filePath.Name) ? filePath.Name : System.IO.Path.GetDirectoryName(filePath.Name);
        while (!string.IsNullOrEmpty(folder))
        {
            var git = System.IO.Path.Combine(folder, ".git");
            if (Directory.Exists(git) || File.Exists(git))
            {
                return FSharpOption<FilePath>.Some(FilePath.Of(folder));
            }
            folder = System.IO.Path.GetDirectoryName(folder);
        }
        return null;
    }
}
