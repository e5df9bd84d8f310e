/*
 * Tests the file providers over a temp folder holding src/a.al and src/b.txt, which the
 * constructor makes for each test and Dispose deletes, together with a sibling folder whose name
 * ends in x. Physical providers are built from PhysicalFileProviderOptions with read access and an
 * optional name filter. The tests check that filtering works, that a path with .. can't leave the
 * root and that a composite listing can be enumerated twice. They also check that a
 * GitFileProvider exposes a branch's tip and a stash as paths.
 */
using System;
using System.IO;
using System.Linq;
using LibGit2Sharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Xunit;

namespace Vallavan.Tests;

public sealed class FileSystemTests : IDisposable
{
    /// <summary>
    /// Unique per instance; xUnit makes a new instance for each test, so no two tests share the
    /// folder.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "vallavan_fs_" + Guid.NewGuid().ToString("N"));

    public FileSystemTests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "src"));
        File.WriteAllText(Path.Combine(dir, "src", "a.al"), "codeunit 50100 A {}");
        File.WriteAllText(Path.Combine(dir, "src", "b.txt"), "not al");
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
        // The sibling folder exists only after the escape test creates it.
        if (Directory.Exists(dir + "x")) Directory.Delete(dir + "x", true);
    }

    [Fact]
    public void A_folder_is_read_through_its_filter_and_cannot_be_left_by_dots()
    {
        // Only files whose last name matches *.al pass, so b.txt is hidden.
        var filter = FileNameFilter.FilesMust(FilePathPattern.HasLastNamePattern("*.al", null));
        var options = PhysicalFileProviderOptions.Create(FilePath.New(dir), Serilog.Core.Logger.None,
            ListModule.OfArray(new[] { AccessControl.Read }), null, null, FSharpOption<FileNameFilter>.Some(filter), null, null);
        using IFileProvider folder = PhysicalFileProvider.New(options);

        Assert.Equal("codeunit 50100 A {}", folder.ReadAllText(FilePath.New("src", "a.al")));
        Assert.False(folder.Exists(FileName.NewFile(FilePath.New("src", "b.txt"))));
        Assert.Contains(folder.List(FilePath.Empty, PathRecursionDepth.Bottom), n => n.Mnemonic.Contains("a.al"));
        // A sibling folder outside the root holds a file of the same name, so a read that got out
        // through .. would succeed; ReadAllText must throw instead.
        Directory.CreateDirectory(dir + "x");
        File.WriteAllText(Path.Combine(dir + "x", "a.al"), "outside");
        Assert.ThrowsAny<Exception>(() => folder.ReadAllText(FilePath.New("..", Path.GetFileName(dir) + "x", "a.al")));
    }

    [Fact]
    public void A_folder_filter_joined_with_And_takes_only_the_names_both_filters_take()
    {
        File.WriteAllText(Path.Combine(dir, "src", "c.al"), "codeunit 50101 C {}");
        // HasExtension takes the extension without a dot; the And with FilesMustNot drops a.al, so
        // of a.al, b.txt and c.al only c.al is left.
        var filter = FileNameFilter.FilesMust(FilePathPattern.HasExtension("al")).And(FileNameFilter.FilesMustNot(FilePathPattern.HasLastName("a.al", null)));
        var options = PhysicalFileProviderOptions.Create(FilePath.New(dir), Serilog.Core.Logger.None,
            ListModule.OfArray(new[] { AccessControl.Read }), null, null, FSharpOption<FileNameFilter>.Some(filter), null, null);
        using IFileProvider folder = PhysicalFileProvider.New(options);

        // Paths are relative to the root, and the sequence must hold exactly this one path.
        Assert.Equal(new[] { FilePath.New("src", "c.al") }, folder.ListFilePaths(FilePath.Empty, PathRecursionDepth.Bottom));
    }

    [Fact]
    public void A_composite_listing_read_twice_gives_the_same_names_twice()
    {
        var options = PhysicalFileProviderOptions.Create(FilePath.New(dir), Serilog.Core.Logger.None,
            ListModule.OfArray(new[] { AccessControl.Read }), null, null, null, null, null);
        var composite = new CompositeFileProvider(FileNameFilter.Accept, new Uri("urn:composite"));
        composite.AddProvider(PhysicalFileProvider.New(options));
        // With no name filter, src holds a.al and b.txt; the listing is counted twice to check
        // that a second enumeration gives the same two names.
        var names = ((IFileProvider)composite).List(FilePath.New("src"), PathRecursionDepth.Bottom);

        Assert.Equal(2, names.Count());
        Assert.Equal(2, names.Count());
    }

    [Fact]
    public void A_git_repository_is_read_at_the_tip_of_its_branch()
    {
        Repository.Init(dir);
        using (var repo = new Repository(dir))
        {
            Commands.Stage(repo, "*");
            var sig = new Signature("t", "t@example.org", DateTimeOffset.Now);
            repo.Commit("first", sig, sig);
        }
        // The working copy changes after the commit, so reading the committed text shows that the
        // provider reads the tree, not the disk.
        File.WriteAllText(Path.Combine(dir, "src", "a.al"), "changed after the commit");

        using var git = GitFileProvider.New(FilePath.New(dir));
        IFileProvider provider = git;
        // DownTo(0) lists only the entries directly under branches; right after Init and one
        // commit there is one branch.
        var branch = provider.List(FilePath.New("branches"), PathRecursionDepth.NewDownTo(0)).First();
        // The tip's files are reached as branch name, tip, tree, then the path inside the
        // repository.
        var tipFile = FilePath.New(branch.Path.Name, "tip", "tree", "src", "a.al");
        Assert.Equal("codeunit 50100 A {}", provider.ReadAllText(tipFile));
    }

    [Fact]
    public void A_git_stash_without_untracked_files_is_listed_down_to_its_files()
    {
        Repository.Init(dir);
        using (var repo = new Repository(dir))
        {
            Commands.Stage(repo, "*");
            var sig = new Signature("t", "t@example.org", DateTimeOffset.Now);
            repo.Commit("first", sig, sig);
            // Only a tracked file changes before Stashes.Add, so the stash holds no untracked
            // files.
            File.WriteAllText(Path.Combine(dir, "src", "a.al"), "codeunit 50100 A { }");
            repo.Stashes.Add(sig, "wip");
        }

        using var git = GitFileProvider.New(FilePath.New(dir));
        IFileProvider provider = git;
        // Single fails unless exactly one stash is listed.
        var stash = provider.List(FilePath.New("stashes"), PathRecursionDepth.NewDownTo(0)).Single();
        var names = provider.List(stash.Path, PathRecursionDepth.Bottom).Select(n => n.Path.Name).ToList();
        Assert.Contains(names, n => n.Contains("worktree") && n.EndsWith("a.al"));
    }
}
