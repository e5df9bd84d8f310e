using System;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

public abstract partial class TraceableVersionConstraintViewModel
{
    /// <summary>Fills the fields every constraint row has; the physical path is looked up through the agent's file provider.</summary>
    protected void Init(IWorkspaceDiscoveryAgent agent, FilePath path, ModuleDefinition md, VersionConstraint vc)
    {
        this.path = path;
        this.md = md;
        this.vc = vc;
        try
        {
            var physical = Vallavan.Workspace.IFileProviderExtensions.GetFileStamp(agent.FileProvider, path).PhysicalPath;
            this.physicalPath = physical == null ? null : physical.Value.Name;
        }
        catch (System.IO.IOException)
        {
            this.physicalPath = null;
        }
    }

    internal bool CanExecuteOpenPathCommand(object parameter) => Diagnostic.CanRevealPhysicalPath<object>(this).Invoke(parameter);

    internal void ExecuteOpenPathCommand(object parameter) => Diagnostic.RevealPhysicalPath<object>(this).Invoke(parameter);
}

/// <summary>A version constraint a module's dependency puts on another module.</summary>
[Serializable]
public sealed class DependencyVersionConstraintViewModel : TraceableVersionConstraintViewModel
{
    internal ModuleDependency dependency;
    internal ModuleSource dependencySource;

    public DependencyVersionConstraintViewModel(IWorkspaceDiscoveryAgent agent, FilePath path, ModuleDefinition md, ModuleDependency dependency, VersionConstraint vc, ModuleSource dependencySource)
    {
        Init(agent, path, md, vc);
        this.dependency = dependency;
        this.dependencySource = dependencySource;
    }

    public ModuleDependency Dependency => dependency;

    public ModuleSource DependencySource => dependencySource;
}

/// <summary>A version constraint a module's application property puts on the application.</summary>
[Serializable]
public sealed class ApplicationVersionConstraintViewModel : TraceableVersionConstraintViewModel
{
    internal ModuleSource dependencySource;

    public ApplicationVersionConstraintViewModel(IWorkspaceDiscoveryAgent agent, FilePath path, ModuleDefinition md, VersionConstraint vc, ModuleSource dependencySource)
    {
        Init(agent, path, md, vc);
        this.dependencySource = dependencySource;
    }

    public ModuleSource DependencySource => dependencySource;
}

/// <summary>A version constraint the platform itself sets.</summary>
[Serializable]
public sealed class IntrinsicVersionConstraintViewModel : TraceableVersionConstraintViewModel
{
    public IntrinsicVersionConstraintViewModel(IWorkspaceDiscoveryAgent agent, FilePath path, ModuleDefinition md, VersionConstraint vc)
    {
        Init(agent, path, md, vc);
    }
}

public partial class ResolvedModuleViewModel
{
    /// <summary>Opens the file explorer at the module's file (its physical copy where there is one).</summary>
    internal void ExecuteOpenPathCommand(object parameter)
    {
        var physical = this.resolution.PhysicalPath;
        Vallavan.Basis.Shell.RevealInFileExplorer(physical != null ? physical.Value.Name : this.resolution.Path.Name);
    }
}

public partial class PackageResolutionDepthViewModel
{
    internal static int initCount;

    /// <summary>The shared instances are made by Diagnostic's static constructor; make sure it ran.</summary>
    static PackageResolutionDepthViewModel()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diagnostic).TypeHandle);
    }

    public PackageResolutionDepthViewModel(PackageResolutionDepth depth)
    {
        this.depth = depth;
    }

    internal static bool IsMatch(PackageResolutionDepth depth, PackageResolutionDepthViewModel item) =>
        item.depth.Equals(depth, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>The position of this depth on the picker's scale, 0 (workspace only) to 3 (transitive).</summary>
    public int Stop => this.depth.Tag;

    /// <summary>The short label under the picker's stop.</summary>
    public string StopLabel => this.depth.Tag switch
    {
        0 => "Workspace",
        1 => "Direct",
        2 => "Propagated",
        _ => "Transitive",
    };

    /// <summary>Transitive resolution may load many more packages than the project names.</summary>
    public bool HasCaution => this.IsTransitive;

    public string Caution => this.HasCaution
        ? "Resolving every dependency transitively can load many packages and take considerably longer."
        : null;
}
