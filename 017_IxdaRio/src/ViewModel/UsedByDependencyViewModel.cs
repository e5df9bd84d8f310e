using System;
using Microsoft.FSharp.Collections;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

/// <summary>
/// A module of the workspace that depends on the target module; the dependency it states on the
/// target carries the version it asks for.
/// </summary>
[Serializable]
public sealed class UsedByDependencyViewModel : CommonModuleDependencyViewModel
{
    internal Guid targetId;
    internal ModuleDefinition user;

    public UsedByDependencyViewModel(IAppWorkspace appWorkspace, ModuleDefinition user, Guid targetId)
    {
        this.appWorkspace = appWorkspace;
        this.user = user;
        this.targetId = targetId;
        id = user.Id;
    }

    public string Name => user.Name;

    /// The user module's dependency on the target, null when it states none.
    public ModuleDependency Dependency =>
        SeqModule.TryFind(new IxdaRio.ViewModel.Internal.Container.IsTargetDependency { @this = this }, user.Dependencies)?.Value;

    public string Version => Dependency?.Version;
}
