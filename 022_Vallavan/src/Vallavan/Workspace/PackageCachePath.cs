/*
 * Defines two immutable records used in package cache path resolution. PackageCachePathResolution
 * pairs a resolved FilePath (Result) with a PackagePathSettingResolution (Setting). Its comparison
 * and equality both check Result before Setting, so two values are equal only when both fields
 * match, and ordering is decided by path first. Overloads that take a comparer pass the caller's
 * IComparer or IEqualityComparer down to both fields, while the parameterless ones use the F#
 * generic comparer or the fields' default Equals. PackageCachePathWorkspaceAugmentation only
 * stores a resolver function and an optional file provider and prints itself; nothing here invokes
 * either.
 */
#pragma warning disable 1591

namespace Vallavan.Workspace {
  
  using System;
  using System.Runtime.CompilerServices;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Collections;
  using System.Collections.Generic;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  
  
  [Serializable]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{Result} => {Setting}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed partial class PackageCachePathResolution : IEquatable<PackageCachePathResolution>, IStructuralEquatable, IComparable<PackageCachePathResolution>, IComparable, IStructuralComparable {
    /// <summary>
    /// Primary key: ordering and equality look at this path first and reach settingResolution only
    /// when the paths tie.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::Vallavan.FileSystem.FilePath resultPath;

    /// <summary>
    /// Secondary key, consulted only after the two resultPath values compare or test equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly PackagePathSettingResolution settingResolution;

    /// <summary>
    /// Asks the trimmer to keep this type's fields and properties, so code that reflects over them
    /// still finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCachePathResolution))]
    public PackageCachePathResolution(global::Vallavan.FileSystem.FilePath result, PackagePathSettingResolution setting) {
      this.resultPath = result;
      this.settingResolution = setting;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::Vallavan.FileSystem.FilePath Result {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      get {
        return this.resultPath;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public PackagePathSettingResolution Setting {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      get {
        return this.settingResolution;
      }
    }

    public override string ToString() {
      // The %+A format prints the record structurally with field names instead of the type name.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PackageCachePathResolution, string>>(new PrintfFormat<FSharpFunc<PackageCachePathResolution, string>, Unit, string, string, PackageCachePathResolution>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Decides on Result and uses Setting only to break a tie. For example, if the two paths
    /// already compare as different, Setting is never read. A null argument returns 1, so any
    /// instance sorts after null.
    /// </summary>
    public int CompareTo(PackageCachePathResolution obj) {
      if (this != null) {
        if (obj != null) {
          int result;
          // This overload always uses the F# generic comparer; callers that need a different
          // ordering use the IComparer overload below.
          IComparer comparer = LanguagePrimitives.GenericComparer;
          global::Vallavan.FileSystem.FilePath thisPath = this.resultPath;
          global::Vallavan.FileSystem.FilePath otherPath = obj.resultPath;
          result = thisPath.CompareTo(otherPath, comparer);
          if (result < 0) {
            return result;
          }
          else {
            if (result > 0) {
              return result;
            }
            else {
              comparer = LanguagePrimitives.GenericComparer;
              PackagePathSettingResolution thisSetting = this.settingResolution;
              PackagePathSettingResolution otherSetting = obj.settingResolution;
              return thisSetting.CompareTo(otherSetting, comparer);
            }
          }
        }
        else {
          return 1;
        }
      }
      else {
        if (obj != null) {
          return -1;
        }
        else {
          return 0;
        }
      }
    }

    public int CompareTo(object obj) {
      // The cast throws InvalidCastException for an argument of another type, while a null
      // argument passes the cast and yields 1.
      return this.CompareTo((PackageCachePathResolution)obj);
    }

    /// <summary>
    /// Same order of checks as the typed overload, but the caller's comp is handed to both field
    /// comparisons.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      PackageCachePathResolution other = (PackageCachePathResolution)obj;
      if (this != null) {
        if ((PackageCachePathResolution)obj != null) {
          int result;
          global::Vallavan.FileSystem.FilePath thisPath = this.resultPath;
          global::Vallavan.FileSystem.FilePath otherPath = other.resultPath;
          result = thisPath.CompareTo(otherPath, comp);
          if (result < 0) {
            return result;
          }
          else {
            if (result > 0) {
              return result;
            }
            else {
              PackagePathSettingResolution thisSetting = this.settingResolution;
              PackagePathSettingResolution otherSetting = other.settingResolution;
              return thisSetting.CompareTo(otherSetting, comp);
            }
          }
        }
        else {
          return 1;
        }
      }
      else {
        if ((PackageCachePathResolution)obj != null) {
          return -1;
        }
        else {
          return 0;
        }
      }
    }

    /// <summary>
    /// Mixes Setting first and Result second, with C = -1640531527. Starting from hash = 0, the
    /// shifts add nothing, so step one gives C + hs, where hs is the setting hash. Step two gives C
    /// + hp + ((C + hs) &lt;&lt; 6) + ((C + hs) &gt;&gt; 2), where hp is the path hash. Swapping
    /// the two steps would change every hash value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int hash = 0;
        hash = -1640531527 + (this.settingResolution.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        int seed = -1640531527;
        global::Vallavan.FileSystem.FilePath path = this.resultPath;
        hash = seed + (path.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      else {
        return 0;
      }
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so this hash matches Equals(object, comp) when that
    /// same comparer is passed.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Short-circuits: Setting is compared only when the paths are equal under comp.
    /// </summary>
    public bool Equals(PackageCachePathResolution obj, IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          global::Vallavan.FileSystem.FilePath thisPath = this.resultPath;
          global::Vallavan.FileSystem.FilePath otherPath = obj.resultPath;
          if (thisPath.Equals(otherPath, comp)) {
            PackagePathSettingResolution thisSetting = this.settingResolution;
            PackagePathSettingResolution otherSetting = obj.settingResolution;
            return thisSetting.Equals(otherSetting, comp);
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      else {
        return obj == null;
      }
    }

    public bool Equals(object obj, IEqualityComparer comp) {
      PackageCachePathResolution self = this;
      // The as cast yields null for any other type, and that case returns false instead of
      // throwing.
      PackageCachePathResolution other = obj as PackageCachePathResolution;
      if (other != null) {
        return self.Equals(other, comp);
      }
      else {
        return false;
      }
    }

    /// <summary>
    /// Same logic as the comparer overload, but each field uses its own default Equals.
    /// </summary>
    public bool Equals(PackageCachePathResolution obj) {
      if (this != null) {
        if (obj != null) {
          global::Vallavan.FileSystem.FilePath thisPath = this.resultPath;
          if (thisPath.Equals(obj.resultPath)) {
            return this.settingResolution.Equals(obj.settingResolution);
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      else {
        return obj == null;
      }
    }

    public sealed override bool Equals(object obj) {
      PackageCachePathResolution other = obj as PackageCachePathResolution;
      if (other != null) {
        return this.Equals(other);
      }
      else {
        return false;
      }
    }
  }
  
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed partial class PackageCachePathWorkspaceAugmentation {
    /// <summary>
    /// Maps a file path to a list of resolutions; it is stored here but never called.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<global::Vallavan.FileSystem.FilePath, FSharpList<PackageCachePathResolution>> resolverFunction;

    /// <summary>
    /// An empty FSharpOption (None) is represented as null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<global::Vallavan.FileSystem.IFileProvider> fileProviderOption;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCachePathWorkspaceAugmentation))]
    public PackageCachePathWorkspaceAugmentation(FSharpFunc<global::Vallavan.FileSystem.FilePath, FSharpList<PackageCachePathResolution>> packageCachePathResolver, FSharpOption<global::Vallavan.FileSystem.IFileProvider> fileProvider) {
      this.resolverFunction = packageCachePathResolver;
      this.fileProviderOption = fileProvider;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<global::Vallavan.FileSystem.FilePath, FSharpList<PackageCachePathResolution>> PackageCachePathResolver {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      get {
        return this.resolverFunction;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<global::Vallavan.FileSystem.IFileProvider> FileProvider {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      get {
        return this.fileProviderOption;
      }
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PackageCachePathWorkspaceAugmentation, string>>(new PrintfFormat<FSharpFunc<PackageCachePathWorkspaceAugmentation, string>, Unit, string, string, PackageCachePathWorkspaceAugmentation>("%+A")).Invoke(this);
    }
  }
}

#pragma warning restore 1591
