/*
 * Represents the events of a workspace discovery run as a closed union of five cases, told apart
 * by an integer tag. Two cases describe a discovered module and carry a FilePath, a long, a
 * DateTimeOffset, package-path resolution data and a parse result. The other three are shared,
 * data-free markers for discovery completed, resolution completed and stopped. Callers build
 * values through the New… factories or the marker properties, then branch on Tag or the Is… flags.
 * Descriptor, Path and the TryGet… helpers downcast to the nested case class that matches the tag,
 * and equality and hashing are handed to WorkspaceDiscoveryOperations.
 */
using PackageCacheAsync;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#nullable enable
namespace Vallavan.Workspace
{
  /// <summary>
  /// Abstract-in-practice base of the union: the tag fixed at construction decides which nested
  /// class an instance really is, and every accessor below relies on that pairing when it casts.
  /// </summary>
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [RequireQualifiedAccess]
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public class WorkspaceDiscovery :
    IEquatable<WorkspaceDiscovery>,
    IStructuralEquatable
  {
    /// <summary>
    /// Case number: 0 is WorkspaceModule, 1 is PackageModule, 2 to 4 are the markers in declaration
    /// order; it is readonly and set once by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// One shared instance serves every ModuleDiscoveryCompleted value because the case carries no
    /// data, so repeated reads of the property return the same object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceDiscovery _unique_ModuleDiscoveryCompleted = new WorkspaceDiscovery(2);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceDiscovery _unique_ModuleResolutionCompleted = new WorkspaceDiscovery(3);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceDiscovery _unique_Stopped = new WorkspaceDiscovery(4);

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof (WorkspaceDiscovery))]
    [DebuggerNonUserCode]
    internal WorkspaceDiscovery(int _tag)
    {
      this._tag = _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static WorkspaceDiscovery NewWorkspaceModule(
      FilePath item1,
      long item2,
      DateTimeOffset item3,
      FSharpList<PackagePathSettingResolution> item4,
      FSharpResult<ModuleDefinition, Exception> item5)
    {
      return new WorkspaceDiscovery.WorkspaceModule(item1, item2, item3, item4, item5);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWorkspaceModule => this.Tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static WorkspaceDiscovery NewPackageModule(
      FilePath item1,
      long item2,
      DateTimeOffset item3,
      FSharpOption<NavxManifestSource> item4,
      FSharpOption<PackageSignature> item5,
      PackagePathSettingResolution item6,
      FSharpResult<ModuleDefinition, Exception> item7)
    {
      return new WorkspaceDiscovery.PackageModule(item1, item2, item3, item4, item5, item6, item7);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPackageModule => this.Tag == 1;

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceDiscovery ModuleDiscoveryCompleted
    {
      // Returns the shared instance rather than allocating, so markers cost nothing to raise
      // repeatedly.
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => WorkspaceDiscovery._unique_ModuleDiscoveryCompleted;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsModuleDiscoveryCompleted => this.Tag == 2;

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceDiscovery ModuleResolutionCompleted
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => WorkspaceDiscovery._unique_ModuleResolutionCompleted;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsModuleResolutionCompleted => this.Tag == 3;

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceDiscovery Stopped
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get => WorkspaceDiscovery._unique_Stopped;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStopped => this.Tag == 4;

    /// <summary>The underlying tag present in the union.</summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this._tag;

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      // Feeds the DebuggerDisplay attribute, using F# structured %A formatting with the + flag and
      // 0.8 width and precision settings.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceDiscovery, string>>(new PrintfFormat<FSharpFunc<WorkspaceDiscovery, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      // Same %+A structured formatting as the debugger view but without the width and precision
      // settings.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceDiscovery, string>>(new PrintfFormat<FSharpFunc<WorkspaceDiscovery, string>, Unit, string, string, WorkspaceDiscovery>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Short label for logs: for a WorkspaceModule whose path Name is Main.fs this yields
    /// "WorkspaceModule[Main.fs]", and markers give their bare case name.
    /// </summary>
    public string Descriptor
    {
      get
      {
        switch (this.Tag)
        {
          case 0:
            return $"WorkspaceModule[{((WorkspaceDiscovery.WorkspaceModule) this).item1.Name}]";
          case 1:
            return $"PackageModule[{((WorkspaceDiscovery.PackageModule) this).item1.Name}]";
          case 2:
            return "ModuleDiscoveryCompleted";
          case 3:
            return "ModuleResolutionCompleted";
          case 4:
            return "Stopped";
          default:
            // Any tag outside 0 to 4 is read as a WorkspaceModule, the same as case 0.
            WorkspaceDiscovery.WorkspaceModule workspaceModule = (WorkspaceDiscovery.WorkspaceModule) this;
            return $"WorkspaceModule[{workspaceModule.item1.Name}]";
        }
      }
    }

    /// <summary>
    /// Some(path) for both module cases and null, the FSharpOption form of None, for the three
    /// markers.
    /// </summary>
    public FSharpOption<FilePath>? Path
    {
      get
      {
        switch (this.Tag)
        {
          case 0:
          case 1:
            // Both cases hold the path in item1, but the field lives on different classes, so the
            // tag picks which cast to make.
            return FSharpOption<FilePath>.Some(this.Tag == 0 ? ((WorkspaceDiscovery.WorkspaceModule) this).item1 : ((WorkspaceDiscovery.PackageModule) this).item1);
          case 2:
          case 3:
          case 4:
            return null;
          default:
            return FSharpOption<FilePath>.Some(((WorkspaceDiscovery.WorkspaceModule) this).item1);
        }
      }
    }

    /// <summary>
    /// Gives the selector the path, long, timestamp and parsed module of a WorkspaceModule only;
    /// the item4 resolution list is not passed on.
    /// </summary>
    public FSharpOption<T>? TryGetWorkspaceModuleDetail<T>(
      FSharpFunc<Tuple<FilePath, long, DateTimeOffset, ModuleDefinition>, FSharpOption<T>> selector)
    {
      // PackageModule and the markers return None here; use TryGetModuleDetail to include package
      // modules.
      if (this.Tag != 0)
        return null;
      WorkspaceDiscovery.WorkspaceModule workspaceModule = (WorkspaceDiscovery.WorkspaceModule) this;
      DateTimeOffset dateTimeOffset = workspaceModule.item3;
      FilePath filePath = workspaceModule.item1;
      FSharpResult<ModuleDefinition, Exception> fsharpResult = workspaceModule.item5;
      long size = workspaceModule.item2;
      // FSharpResult tag 0 is Ok, so a module that failed to parse yields None and the selector is
      // never called.
      if (fsharpResult.Tag != 0)
        return null;
      ModuleDefinition resultValue = fsharpResult.ResultValue;
      // The selector's own result is returned as is, so it can also map a parsed module to None.
      return selector.Invoke(new Tuple<FilePath, long, DateTimeOffset, ModuleDefinition>(filePath, size, dateTimeOffset, resultValue));
    }

    /// <summary>
    /// Like TryGetWorkspaceModuleDetail but also accepts PackageModule, giving both cases the same
    /// four-value tuple so callers need not know which kind they hold.
    /// </summary>
    public FSharpOption<T>? TryGetModuleDetail<T>(
      FSharpFunc<Tuple<FilePath, long, DateTimeOffset, ModuleDefinition>, FSharpOption<T>> selector)
    {
      WorkspaceDiscovery.WorkspaceModule workspaceModule;
      switch (this.Tag)
      {
        // Breaks out to the shared tail below instead of returning, so the WorkspaceModule path
        // runs the same Ok check as the default branch.
        case 0:
          workspaceModule = (WorkspaceDiscovery.WorkspaceModule) this;
          break;
        case 1:
          WorkspaceDiscovery.PackageModule packageModule = (WorkspaceDiscovery.PackageModule) this;
          DateTimeOffset dateTimeOffset = packageModule.item3;
          FilePath filePath1 = packageModule.item1;
          // A package module keeps its parse result in item7, not item5; its manifest, signature
          // and resolution fields are left out of the tuple.
          FSharpResult<ModuleDefinition, Exception> fsharpResult1 = packageModule.item7;
          long size1 = packageModule.item2;
          // Error results yield None, the same as for workspace modules.
          if (fsharpResult1.Tag != 0)
            return null;
          ModuleDefinition resultValue1 = fsharpResult1.ResultValue;
          return selector.Invoke(new Tuple<FilePath, long, DateTimeOffset, ModuleDefinition>(filePath1, size1, dateTimeOffset, resultValue1));
        case 2:
        case 3:
        case 4:
          return null;
        default:
          workspaceModule = (WorkspaceDiscovery.WorkspaceModule) this;
          break;
      }
      DateTimeOffset dateTimeOffset1 = workspaceModule.item3;
      FilePath filePath2 = workspaceModule.item1;
      FSharpResult<ModuleDefinition, Exception> fsharpResult2 = workspaceModule.item5;
      long size2 = workspaceModule.item2;
      if (fsharpResult2.Tag != 0)
        return null;
      ModuleDefinition resultValue2 = fsharpResult2.ResultValue;
      return selector.Invoke(new Tuple<FilePath, long, DateTimeOffset, ModuleDefinition>(filePath2, size2, dateTimeOffset1, resultValue2));
    }

    /// <summary>
    /// Passes ModuleOptionSelector.Instance as the selector, so markers and modules that failed to
    /// parse give None through TryGetModuleDetail's rules.
    /// </summary>
    public FSharpOption<ModuleDefinition>? TryGetModule => this.TryGetModuleDetail<ModuleDefinition>(WorkspaceDiscoveryOperations.ModuleOptionSelector.Instance);

    /// <summary>
    /// Typed equality: a null argument is unequal, and different tags return false before the
    /// detailed comparison runs.
    /// </summary>
    public bool Equals(WorkspaceDiscovery? obj)
    {
      if (this != null)
      {
        if (obj == null)
          return false;
        int tag = this._tag;
        int num = obj._tag;
        if (tag != num)
          return false;
        // With matching tags, case fields are compared by
        // WorkspaceDiscoveryOperations.AreEquivalentDefault, with null passed as its third
        // argument.
        return WorkspaceDiscoveryOperations.AreEquivalentDefault(this, obj, null);
      }
      return obj == null;
    }

    public sealed override bool Equals(object? obj)
    {
      // Any object that is not a WorkspaceDiscovery, including null, is unequal.
      return obj is WorkspaceDiscovery otherValue && this.Equals(otherValue);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      // Structural hash with a caller-supplied comparer; the work is done by
      // WorkspaceDiscoveryOperations.ComputeStructuralHash.
      return this == null ? 0 : WorkspaceDiscoveryOperations.ComputeStructuralHash(comp, this, null);
    }

    /// <summary>
    /// Uses F#'s generic equality comparer as the default comparer for the parameterless overload.
    /// </summary>
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(WorkspaceDiscovery? obj, IEqualityComparer comp)
    {
      // Unlike the typed Equals above, this overload makes no tag or null check of its own and
      // passes everything, comparer included, to StructurallyEquals.
      return this == null ? obj == null : WorkspaceDiscoveryOperations.StructurallyEquals(this, obj, comp, null);
    }

    public bool Equals(object? obj, IEqualityComparer comp)
    {
      return obj is WorkspaceDiscovery otherValue && this.Equals(otherValue, comp);
    }

    /// <summary>
    /// Tag-0 case: a module found in the workspace, holding five readonly fields exposed through
    /// Item1 to Item5.
    /// </summary>
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [DebuggerTypeProxy(typeof (WorkspaceDiscovery.WorkspaceModuleDebugProxy))]
    [SpecialName]
    public class WorkspaceModule : WorkspaceDiscovery
    {
      /// <summary>
      /// Module path; its Name is what Descriptor shows and Path returns.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FilePath item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly long item2;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DateTimeOffset item3;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<PackagePathSettingResolution> item4;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpResult<ModuleDefinition, Exception> item5;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (WorkspaceDiscovery))]
      [DebuggerNonUserCode]
      internal WorkspaceModule(
        FilePath item1,
        long item2,
        DateTimeOffset item3,
        FSharpList<PackagePathSettingResolution> item4,
        FSharpResult<ModuleDefinition, Exception> item5)
        : base(0)
      {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
        this.item4 = item4;
        this.item5 = item5;
      }

      /// <summary>
      /// CompilationMapping marks this as field 0 of case 0; the second number in each mapping
      /// below is the field's position within the case.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public FilePath Item1 => this.item1;

      [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
      [DebuggerNonUserCode]
      public long Item2 => this.item2;

      [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
      [DebuggerNonUserCode]
      public DateTimeOffset Item3 => this.item3;

      [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
      [DebuggerNonUserCode]
      public FSharpList<PackagePathSettingResolution> Item4 => this.item4;

      [CompilationMapping(SourceConstructFlags.Field, 0, 4)]
      [DebuggerNonUserCode]
      public FSharpResult<ModuleDefinition, Exception> Item5 => this.item5;
    }

    /// <summary>
    /// Tag-1 case: a module that belongs to a package, holding seven readonly fields exposed
    /// through Item1 to Item7.
    /// </summary>
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [DebuggerTypeProxy(typeof (WorkspaceDiscovery.PackageModuleDebugProxy))]
    [SpecialName]
    public class PackageModule : WorkspaceDiscovery
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FilePath item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly long item2;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DateTimeOffset item3;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<NavxManifestSource> item4;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<PackageSignature> item5;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly PackagePathSettingResolution item6;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpResult<ModuleDefinition, Exception> item7;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (WorkspaceDiscovery))]
      [DebuggerNonUserCode]
      internal PackageModule(
        FilePath item1,
        long item2,
        DateTimeOffset item3,
        FSharpOption<NavxManifestSource> item4,
        FSharpOption<PackageSignature> item5,
        PackagePathSettingResolution item6,
        FSharpResult<ModuleDefinition, Exception> item7)
        : base(1)
      {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
        this.item4 = item4;
        this.item5 = item5;
        this.item6 = item6;
        this.item7 = item7;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public FilePath Item1 => this.item1;

      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      [DebuggerNonUserCode]
      public long Item2 => this.item2;

      [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
      [DebuggerNonUserCode]
      public DateTimeOffset Item3 => this.item3;

      [CompilationMapping(SourceConstructFlags.Field, 1, 3)]
      [DebuggerNonUserCode]
      public FSharpOption<NavxManifestSource> Item4 => this.item4;

      [CompilationMapping(SourceConstructFlags.Field, 1, 4)]
      [DebuggerNonUserCode]
      public FSharpOption<PackageSignature> Item5 => this.item5;

      [CompilationMapping(SourceConstructFlags.Field, 1, 5)]
      [DebuggerNonUserCode]
      public PackagePathSettingResolution Item6 => this.item6;

      [CompilationMapping(SourceConstructFlags.Field, 1, 6)]
      [DebuggerNonUserCode]
      public FSharpResult<ModuleDefinition, Exception> Item7 => this.item7;
    }

    /// <summary>
    /// Named by the DebuggerTypeProxy on WorkspaceModule, so a debugger shows these Item properties
    /// in place of the hidden item fields.
    /// </summary>
    [SpecialName]
    internal class WorkspaceModuleDebugProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal WorkspaceDiscovery.WorkspaceModule _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (WorkspaceDiscovery))]
      [DebuggerNonUserCode]
      public WorkspaceModuleDebugProxy(WorkspaceDiscovery.WorkspaceModule obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public FilePath Item1 => this._obj.item1;

      [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
      [DebuggerNonUserCode]
      public long Item2 => this._obj.item2;

      [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
      [DebuggerNonUserCode]
      public DateTimeOffset Item3 => this._obj.item3;

      [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
      [DebuggerNonUserCode]
      public FSharpList<PackagePathSettingResolution> Item4 => this._obj.item4;

      [CompilationMapping(SourceConstructFlags.Field, 0, 4)]
      [DebuggerNonUserCode]
      public FSharpResult<ModuleDefinition, Exception> Item5 => this._obj.item5;
    }

    [SpecialName]
    internal class PackageModuleDebugProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal WorkspaceDiscovery.PackageModule _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (WorkspaceDiscovery))]
      [DebuggerNonUserCode]
      public PackageModuleDebugProxy(WorkspaceDiscovery.PackageModule obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public FilePath Item1 => this._obj.item1;

      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      [DebuggerNonUserCode]
      public long Item2 => this._obj.item2;

      [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
      [DebuggerNonUserCode]
      public DateTimeOffset Item3 => this._obj.item3;

      [CompilationMapping(SourceConstructFlags.Field, 1, 3)]
      [DebuggerNonUserCode]
      public FSharpOption<NavxManifestSource> Item4 => this._obj.item4;

      [CompilationMapping(SourceConstructFlags.Field, 1, 4)]
      [DebuggerNonUserCode]
      public FSharpOption<PackageSignature> Item5 => this._obj.item5;

      [CompilationMapping(SourceConstructFlags.Field, 1, 5)]
      [DebuggerNonUserCode]
      public PackagePathSettingResolution Item6 => this._obj.item6;

      [CompilationMapping(SourceConstructFlags.Field, 1, 6)]
      [DebuggerNonUserCode]
      public FSharpResult<ModuleDefinition, Exception> Item7 => this._obj.item7;
    }
  }
}
