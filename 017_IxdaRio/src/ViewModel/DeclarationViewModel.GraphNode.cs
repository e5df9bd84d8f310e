using Vallavan.Semantics;

namespace IxdaRio.ViewModel;

public partial class DeclarationViewModel
{
    /// <summary>Developer aid: looks the declaration up in the code graph and shows its node id (or that it is missing).</summary>
    internal void FindGraphNodeCommand(SemanticAnalysis.DeclarationReference globalDeclRef) =>
        new IxdaRio.ViewModel.Internal.Container.ShowGraphNodeAction<object> { @this = this, globalDeclRef = globalDeclRef }.Invoke(null);
}
