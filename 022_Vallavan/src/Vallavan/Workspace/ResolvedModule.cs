/*
 * Holds one resolved module as an immutable F#-style record: a version, a resolution order, a path
 * with an optional physical path, the module definition, optional package signature, commit and
 * discovery data, a source and a reference. The primary constructor copies each argument into a
 * readonly field, and a matching getter exposes it. Equality and hashing are handed to helpers in
 * PackageCacheAsync.VersionConstraintHelpers. ToString uses F# structured printing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
  /// <summary>
  /// The DynamicDependency on the constructor tells the trimmer to keep every public and non-public
  /// field and property of this type, so they survive trimming even when reached only by
  /// reflection.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  [method: DynamicDependency(
    DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields |
    DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties,
    typeof(ResolvedModule)
  )]
  public sealed class ResolvedModule(
    Version version,
    uint resolutionOrder,
    FilePath path,
    FSharpOption<FilePath> physicalPath,
    ModuleDefinition module,
    FSharpOption<PackageSignature> packageSignature,
    FSharpOption<PackageCommit> packageCommit,
    ModuleSource source,
    FSharpOption<WorkspaceDiscovery> discovery,
    ModuleRef @ref
  ):
    IEquatable<ResolvedModule>,
    IStructuralEquatable {

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Version version = version;

    /// <summary>
    /// The number in each CompilationMapping gives the field's position in the record, from 0 to 9,
    /// which F# reflection uses to order the fields.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Version Version {
      [DebuggerNonUserCode]
      get => version;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly uint resolutionOrder = resolutionOrder;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public uint ResolutionOrder {
      [DebuggerNonUserCode]
      get => resolutionOrder;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FilePath path = path;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FilePath Path {
      [DebuggerNonUserCode]
      get => path;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<FilePath> physicalPath = physicalPath;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<FilePath> PhysicalPath {
      [DebuggerNonUserCode]
      get => physicalPath;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ModuleDefinition module = module;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public ModuleDefinition Module {
      [DebuggerNonUserCode]
      get => module;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<PackageSignature> packageSignature = packageSignature;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpOption<PackageSignature> PackageSignature {
      [DebuggerNonUserCode]
      get => packageSignature;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<PackageCommit> packageCommit = packageCommit;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpOption<PackageCommit> PackageCommit {
      [DebuggerNonUserCode]
      get => packageCommit;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ModuleSource source = source;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public ModuleSource Source {
      [DebuggerNonUserCode]
      get => source;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<WorkspaceDiscovery> discovery = discovery;

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpOption<WorkspaceDiscovery> Discovery {
      [DebuggerNonUserCode]
      get => discovery;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ModuleRef moduleRef = @ref;

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public ModuleRef Ref {
      [DebuggerNonUserCode]
      get => moduleRef;
    }

    /// <summary>
    /// The "%+A" format prints the whole record structurally, with field names, through F#'s printf
    /// machinery.
    /// </summary>
    public override string ToString()
      => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<ResolvedModule, string>, Unit, string, string, ResolvedModule>("%+A")
      ).Invoke(this);

    /// <summary>
    /// The comparer passed in decides how nested values are hashed, and the helper computes the
    /// combined hash from it.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this is null ? 0 :
      PackageCacheAsync.VersionConstraintHelpers.GetResolvedModuleHashCode(comp, this, null);

    /// <summary>
    /// Hashes with the F# generic equality comparer, which serves as the default comparer.
    /// </summary>
    public sealed override int GetHashCode() =>
      GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The cheap checks run first and short-circuit: the version is compared through comp, and
    /// resolutionOrder with plain ==. For example, two modules with the same version but resolution
    /// orders 1 and 2 return false before the helper is called on the remaining fields.
    /// </summary>
    public bool Equals(ResolvedModule obj, IEqualityComparer comp)
      => this is null ? obj is null
        : obj is not null && 
          LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.version, obj.version) && this.resolutionOrder == obj.resolutionOrder &&
          PackageCacheAsync.VersionConstraintHelpers.ResolvedModulesEqualWithComparer(this, obj, comp, null);

    /// <summary>
    /// Any argument that is not a ResolvedModule, null included, yields false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
      => obj is ResolvedModule _lf && Equals(_lf, comp);

    /// <summary>
    /// This overload does no version or order check of its own and passes the whole comparison to
    /// the helper.
    /// </summary>
    public bool Equals(ResolvedModule obj)
      => this is null ? obj is null :
        obj is not null && PackageCacheAsync.VersionConstraintHelpers.ResolvedModulesEqual(this, obj, null);

    public sealed override bool Equals(object obj)
      => obj is ResolvedModule _lf && Equals(_lf);
  }
}
