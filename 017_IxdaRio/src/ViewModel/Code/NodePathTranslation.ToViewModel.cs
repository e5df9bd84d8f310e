using Microsoft.FSharp.Core;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel
{
  public static partial class NodePathTranslation {
    /// <summary>
    /// The path view model of a node path: its shown steps chained from the top (developer-centric
    /// steps only in developer mode), without a compilation unit.
    /// </summary>
    public static NodePathViewModel ToViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath) {
      FSharpOption<NodePathStepViewModel> root = null;
      FSharpOption<NodePathStepViewModel> current = null;
      TryToStepViewModelChain(workspace, nodePath, workspace.Application.HasDeveloperFeature, ref root, ref current, nodePath);
      return new NodePathViewModel(workspace, root?.Value, null);
    }
  }
}
