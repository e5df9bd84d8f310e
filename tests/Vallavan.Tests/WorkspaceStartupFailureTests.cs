using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

/// <summary>
/// The start of a workspace as the desktop app runs it (017 PrismApplication.OpenWorkspaceAsync: WorkspaceStartupAgent.Create
/// over a started package cache, then the startup window awaits the agent's completion).
/// </summary>
[Collection("Console")]
public class WorkspaceStartupFailureTests
{
    [Fact]
    public void The_start_of_a_workspace_with_a_malformed_app_json_ends_with_its_failure()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        try
        {
            var ws = AlWorkspaceTests.MakeWorkspace(root);
            File.WriteAllText(Path.Combine(ws, "app.json"), """{ "id": """);
            using var cache = TempPackageCacheHelper.FromTempDirectory(Serilog.Core.Logger.None, FSharpOption<string>.Some(Path.Combine(root, "cache")), null);
            FSharpAsync.RunSynchronously(cache.Agent.StartAsync(), FSharpOption<int>.Some(60_000), null);
            var agent = WorkspaceStartupAgent.Create(WorkspaceSourceRef.NewDirectory(FilePath.New(ws)), cache.Agent, Serilog.Core.Logger.None, null,
                FSharpOption<bool>.Some(false), FSharpOption<Synchronicity>.Some(Synchronicity.Asynchronous), null, null, null, null, null, null);
            using ((IDisposable)agent)
            {
                FSharpAsync.RunSynchronously(agent.StartAsync(), FSharpOption<int>.Some(60_000), null);
                var completion = agent.Completion;
                Assert.True(Task.WhenAny(completion, Task.Delay(TimeSpan.FromSeconds(60))).Result == completion, "the start did not end");

                // The failure names the unusable workspace and holds the parse error of app.json; the window lists both.
                Assert.True(completion.IsFaulted);
                Assert.Contains("Workspace is unusable", completion.Exception.ToString());
                Assert.IsAssignableFrom<System.Text.Json.JsonException>(Assert.Single(completion.Exception.Flatten().InnerExceptions));
                Assert.True(Assert.Single(agent.Discovery.CriticalModuleErrors).IsUnusableWorkspace);
            }
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}
