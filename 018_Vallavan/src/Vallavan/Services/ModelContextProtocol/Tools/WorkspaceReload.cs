/*
 * Pairs the snapshot in place when a reload started with a task that completes with the new
 * snapshot or an error message. This lets a caller keep serving the old snapshot while it waits.
 */
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Tools;

public sealed record WorkspaceReload(
    FSharpOption<WorkspaceSnapshot> Previous,
    Task<FSharpResult<WorkspaceSnapshot, string>> Completion)
{
    internal readonly FSharpOption<WorkspaceSnapshot> previousSnapshot = Previous;
    internal readonly Task<FSharpResult<WorkspaceSnapshot, string>> completionTask = Completion;

    public FSharpOption<WorkspaceSnapshot> Previous => previousSnapshot;

    public Task<FSharpResult<WorkspaceSnapshot, string>> Completion => completionTask;
}
