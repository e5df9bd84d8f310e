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
    /// True when the checked-out branch has an upstream branch set in the repository's git config
    /// (a `merge` entry in its `[branch "name"]` section); false on a detached head or without one.
    /// </summary>
    public bool IsTracked
    {
        get
        {
            var gitDir = System.IO.Path.Combine(root.Name, ".git");
            if (File.Exists(gitDir))
            {
                // A worktree or submodule: ".git" is a file "gitdir: <path>".
                var line = File.ReadAllText(gitDir).Trim();
                if (!line.StartsWith("gitdir:")) return false;
                gitDir = System.IO.Path.GetFullPath(line.Substring(7).Trim(), root.Name);
                var common = System.IO.Path.Combine(gitDir, "commondir");
                var configDir = File.Exists(common) ? System.IO.Path.GetFullPath(File.ReadAllText(common).Trim(), gitDir) : gitDir;
                return HasUpstream(gitDir, configDir);
            }
            return Directory.Exists(gitDir) && HasUpstream(gitDir, gitDir);
        }
    }

    private static bool HasUpstream(string gitDir, string configDir)
    {
        var head = System.IO.Path.Combine(gitDir, "HEAD");
        var config = System.IO.Path.Combine(configDir, "config");
        if (!File.Exists(head) || !File.Exists(config)) return false;
        var headText = File.ReadAllText(head).Trim();
        const string refPrefix = "ref: refs/heads/";
        if (!headText.StartsWith(refPrefix)) return false;
        var section = "[branch \"" + headText.Substring(refPrefix.Length) + "\"]";
        var inSection = false;
        foreach (var raw in File.ReadLines(config))
        {
            var line = raw.Trim();
            if (line.StartsWith("["))
                inSection = line == section;
            else if (inSection && line.StartsWith("merge") && line.Substring(5).TrimStart().StartsWith("="))
                return true;
        }
        return false;
    }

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
