using System.Windows.Input;

namespace IxdaRio.ViewModel;

/// <summary>
/// A module that another module of the workspace depends on (outbound) or that depends on it
/// (inbound); selecting it selects that module in the workspace.
/// </summary>
[Serializable]
public abstract class CommonModuleDependencyViewModel : ViewModel
{
    internal IAppWorkspace appWorkspace;
    internal Guid id;

    public Guid Id => id;

    public ICommand SelectCommand => FuncCommand.New(new IxdaRio.ViewModel.Internal.Container.SelectCommonModule { @this = this });
}
