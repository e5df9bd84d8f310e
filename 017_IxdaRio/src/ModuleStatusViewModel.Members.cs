using System.Windows;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace IxdaRio
{
  public partial class ModuleStatusViewModel
  {
    public ModuleStatusViewModel(ModuleDataModel data, ILogger logger)
    {
      this.logger = logger;
      this.data = data;
      this.progress = data is ModuleDataModel.Agent agent ? agent._agent.Progress : new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone);
      this.extractionProgress = FSharpValueOption<ProgressIndex>.ValueNone;
      this.symbolPartitioningProgress = FSharpValueOption<ProgressIndex>.ValueNone;
      this.initCount = 1;
    }

    /// <summary>The resolved module's definition and version of an agent row; null for an unresolved row or an unresolved agent.</summary>
    private ResolvedModule? Resolved() =>
      data is ModuleDataModel.Agent agent && agent._agent.Module.Resolution.IsSome ? agent._agent.Module.Resolution.Value : null;

    private Brush RowForeground() =>
      data is ModuleDataModel.Unresolved ? Brushes.OrangeRed : SystemColors.ControlTextBrush;

    /// <summary>Publisher of the module; empty where it is not known (unresolved).</summary>
    [System.Serializable]
    internal sealed class PublisherValue(ModuleStatusViewModel @this) : FSharpFunc<Unit, string>
    {
      public override string Invoke(Unit unitVar) => @this.Resolved()?.Module.Publisher ?? "";
    }

    [System.Serializable]
    internal sealed class PublisherForegroundValue(ModuleStatusViewModel @this) : FSharpFunc<Unit, SolidColorBrush>
    {
      public override SolidColorBrush Invoke(Unit unitVar) => (SolidColorBrush)@this.RowForeground();
    }

    /// <summary>Name of the module; the module reference where the module is not resolved.</summary>
    [System.Serializable]
    internal sealed class NameValue(ModuleStatusViewModel @this) : FSharpFunc<Unit, string>
    {
      public override string Invoke(Unit unitVar) =>
        @this.Resolved()?.Module.Name
        ?? (@this.data is ModuleDataModel.Unresolved unresolved ? unresolved._moduleRef.Name : ((ModuleDataModel.Agent)@this.data)._agent.Descriptor);
    }

    [System.Serializable]
    internal sealed class NameForegroundValue(ModuleStatusViewModel @this) : FSharpFunc<Unit, SolidColorBrush>
    {
      public override SolidColorBrush Invoke(Unit unitVar) => (SolidColorBrush)@this.RowForeground();
    }

    /// <summary>Resolved version; for an unresolved module the version constraints it was required with.</summary>
    [System.Serializable]
    internal sealed class VersionValue(ModuleStatusViewModel @this) : FSharpFunc<Unit, string>
    {
      public override string Invoke(Unit unitVar) =>
        @this.Resolved() is { } resolved ? resolved.Version.ToString()
        : @this.data is ModuleDataModel.Unresolved unresolved ? unresolved._status.VersionConstraints.ToString()
        : "";
    }

    [System.Serializable]
    internal sealed class VersionForegroundValue(ModuleStatusViewModel @this) : FSharpFunc<Unit, SolidColorBrush>
    {
      public override SolidColorBrush Invoke(Unit unitVar) => (SolidColorBrush)@this.RowForeground();
    }

    /// <summary>Reads the agent's and its package cache's progress and tells the bindings.</summary>
    [System.Serializable]
    internal sealed class CheckProgressUpdateAction(ModuleStatusViewModel @this) : FSharpFunc<Unit, Unit>
    {
      public override Unit Invoke(Unit unitVar)
      {
        if (@this.data is ModuleDataModel.Agent agent)
        {
          @this.progress = agent._agent.Progress;
          var cache = agent._agent.Cache;
          if (cache != null)
          {
            @this.extractionProgress = FSharpValueOption<ProgressIndex>.NewValueSome(cache.Value.PackageExtractionProgress);
            @this.symbolPartitioningProgress = cache.Value.SymbolPartitionProgress;
          }
          // An empty name refreshes every binding of the row.
          @this.OnPropertyChanged(string.Empty);
        }
        return null;
      }
    }

    /// <summary>The package cache line of an agent row: the cached package and its work state.</summary>
    internal static string FormatCacheText(FSharpOption<IPackageCacheModuleAgent> cache, object? format) =>
      cache == null ? null : $"{cache.Value.FileName} ({cache.Value.WorkState})";
  }
}
