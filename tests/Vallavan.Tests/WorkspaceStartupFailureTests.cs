using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

/// <summary>
/// The start of a workspace as the desktop app runs it (017 PrismApplication.OpenWorkspaceAsync: WorkspaceStartupAgent.Create
/// over a started package cache, then the startup window awaits the agent's completion and lists the diagnostics of a failure).
/// </summary>
[Collection("Console")]
public class WorkspaceStartupFailureTests
{
    [Fact]
    public void The_start_of_a_workspace_with_a_malformed_app_json_ends_with_its_failure()
    {
        var (completion, errors, rows) = StartFailure(root =>
        {
            var ws = AlWorkspaceTests.MakeWorkspace(root);
            File.WriteAllText(Path.Combine(ws, "app.json"), """{ "id": """);
            return ws;
        });

        // The failure names the unusable workspace and holds the parse error of app.json; the window lists both.
        Assert.Contains("Workspace is unusable", completion.Exception.ToString());
        var parseError = Assert.IsAssignableFrom<System.Text.Json.JsonException>(Assert.Single(completion.Exception.Flatten().InnerExceptions));
        var error = Assert.Single(errors);
        Assert.True(error.IsUnusableWorkspace);
        Assert.Equal("UnusableWorkspace", error.ToString());
        Assert.Equal(new object[] { "Workspace is unusable", parseError.Message }, rows);
    }

    [Fact]
    public void The_start_of_a_missing_folder_lists_its_empty_workspace()
    {
        var (_, errors, rows) = StartFailure(root => Path.Combine(root, "missing"));

        Assert.True(Assert.Single(errors).IsEmptyWorkspace);
        Assert.Equal(new object[] { "Workspace is empty - nothing to do" }, rows);
    }

    /// <summary>
    /// Starts the workspace folder that <paramref name="workspace"/> gives under a new temporary folder, waits for the start
    /// to fail, and returns its completion, the discovery's critical errors and the startup window's diagnostics rows
    /// (built from the exception the window's await throws).
    /// </summary>
    private static (Task completion, FSharpList<CriticalModuleError> errors, List<object> rows) StartFailure(Func<string, string> workspace)
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        try
        {
            var ws = workspace(root);
            using var cache = TempPackageCacheHelper.FromTempDirectory(Serilog.Core.Logger.None, FSharpOption<string>.Some(Path.Combine(root, "cache")), null);
            FSharpAsync.RunSynchronously(cache.Agent.StartAsync(), FSharpOption<int>.Some(60_000), null);
            var agent = WorkspaceStartupAgent.Create(WorkspaceSourceRef.NewDirectory(FilePath.New(ws)), cache.Agent, Serilog.Core.Logger.None, null,
                FSharpOption<bool>.Some(false), FSharpOption<Synchronicity>.Some(Synchronicity.Asynchronous), null, null, null, null, null, null);
            using ((IDisposable)agent)
            {
                FSharpAsync.RunSynchronously(agent.StartAsync(), FSharpOption<int>.Some(60_000), null);
                var completion = agent.Completion;
                Assert.True(Task.WhenAny(completion, Task.Delay(TimeSpan.FromSeconds(60))).Result == completion, "the start did not end");
                Assert.True(completion.IsFaulted);

                var rows = new List<object>();
                var thrown = Record.Exception(() => completion.GetAwaiter().GetResult());
                WorkspaceStartupDiagnostics.WalkExceptionTreeVisit(agent.Discovery.CriticalModuleErrors,
                    new FSharpRef<FSharpList<CriticalModuleError>>(FSharpList<CriticalModuleError>.Empty), thrown, rows);
                return (completion, agent.Discovery.CriticalModuleErrors, rows);
            }
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}
