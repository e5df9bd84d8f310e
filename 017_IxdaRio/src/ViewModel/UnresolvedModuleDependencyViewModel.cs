using System;
using System.Windows.Input;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

/// <summary>
/// A dependency of a workspace module that no module of the workspace or package cache resolves.
/// </summary>
[Serializable]
public sealed class UnresolvedModuleDependencyViewModel : ViewModel
{
    internal IAppWorkspace context;
    internal Guid id;
    internal ModuleDependency dependency;
    internal ModuleDefinition baseModule;

    public UnresolvedModuleDependencyViewModel(IAppWorkspace context, ModuleDependency dependency, ModuleDefinition baseModule)
    {
        this.context = context;
        this.dependency = dependency;
        this.baseModule = baseModule;
        id = dependency.Id;
    }

    public Guid Id => id;

    public string Name => dependency.Name;

    public string Publisher => dependency.Publisher;

    public string Version => dependency.Version;

    /// The module that states the unresolved dependency.
    public ModuleDefinition BaseModule => baseModule;

    public ICommand ShowDependencyGraphCommand =>
        FuncCommand.New(new IxdaRio.ViewModel.Internal.Container.ShowUnresolvedDependencyGraph<object> { @this = this });
}
