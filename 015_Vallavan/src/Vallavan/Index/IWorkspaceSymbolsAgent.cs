using Vallavan.Basis;
using Vallavan.Workspace;

namespace Vallavan.Index;

/// Symbolizes object and table declarations in a workspace, including their fields, aliases and procedures for quickly accessing when symbolizing other source codes.
public interface IWorkspaceSymbolsAgent : IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>
{
    int ObjectCount { get; }
    WorkspaceSymbolsAgentStage Stage { get; }
    /// <summary>
    /// Announces how many files to expect before updates arrive, so progress can be measured
    /// against it.
    /// </summary>
    void HandleFileTotal(uint fileTotal);
    void HandleFileUpdated(WorkspaceFile file);
    /// <summary>
    /// Marks the end of the update batch begun by HandleFileTotal.
    /// </summary>
    void HandleFileUpdatesCompleted();
}
