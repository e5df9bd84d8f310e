/*
 * Models a workspace definition and the file record that holds the attempt to load it.
 * WorkspaceDefinitionFile pairs a FileStamp with either a WorkspaceDefinition or the Exception in
 * an F# Result; it supports equality and hashing but no ordering. WorkspaceDefinition holds a
 * path, a list of WorkspaceFolder values and an optional AlPackageCachePathSetting. It orders and
 * tests equality over those fields in that priority, and its PackageCachePathsFlat property turns
 * the optional setting into a plain string list. Overloads that take a comparer thread it through
 * every field, while the others fall back to the F# generic comparer or default equality. In the
 * debugger, each type shows only a name through its DebuggerDisplay property.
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
  [DebuggerDisplay("{DebuggerDisplay}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed partial class WorkspaceDefinitionFile : IEquatable<WorkspaceDefinitionFile>, IStructuralEquatable {
    /// <summary>
    /// Checked first in equality; the Name of its filePath is the debugger label.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FileStamp fileStamp;

    /// <summary>
    /// Ok holds the definition, and Error holds the exception. Two Error values are equal only as
    /// far as the Exception objects' own Equals says so.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpResult<WorkspaceDefinition, Exception> workspaceResult;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceDefinitionFile))]
    public WorkspaceDefinitionFile(FileStamp filestamp, FSharpResult<WorkspaceDefinition, Exception> workspace) {
      this.fileStamp = filestamp;
      this.workspaceResult = workspace;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FileStamp Filestamp {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      get {
        return this.fileStamp;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpResult<WorkspaceDefinition, Exception> Workspace {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      get {
        return this.workspaceResult;
      }
    }

    public override string ToString() {
      // Prints the stamp and the Result structurally with the %+A format.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceDefinitionFile, string>>(new PrintfFormat<FSharpFunc<WorkspaceDefinitionFile, string>, Unit, string, string, WorkspaceDefinitionFile>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Mixes workspaceResult first and fileStamp second, with C = -1640531527. From hash = 0, step
    /// one gives C + hr, where hr is the result hash. Step two adds the stamp hash to C plus ((C +
    /// hr) &lt;&lt; 6) + ((C + hr) &gt;&gt; 2). Both fields are covered, so values that Equals
    /// treats as equal get the same hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int hash = 0;
        int seed = -1640531527;
        FSharpResult<WorkspaceDefinition, Exception> result = this.workspaceResult;
        hash = seed + (result.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.fileStamp.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      else {
        return 0;
      }
    }

    /// <summary>
    /// Hashes with the F# generic equality comparer, which matches the comparer-based Equals.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Short-circuits: the Result is compared only when both stamps are equal under comp.
    /// </summary>
    public bool Equals(WorkspaceDefinitionFile obj, IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          FileStamp thisStamp = this.fileStamp;
          FileStamp otherStamp = obj.fileStamp;
          if (thisStamp.Equals(otherStamp, comp)) {
            FSharpResult<WorkspaceDefinition, Exception> thisResult = this.workspaceResult;
            FSharpResult<WorkspaceDefinition, Exception> otherResult = obj.workspaceResult;
            // Casting to object selects the Equals overload of the Result that accepts comp, so
            // the comparer reaches the nested definition.
            return thisResult.Equals((object)otherResult, comp);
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
      // Another type or null gives false instead of an exception.
      WorkspaceDefinitionFile other = obj as WorkspaceDefinitionFile;
      if (other != null) {
        return this.Equals(other, comp);
      }
      else {
        return false;
      }
    }

    /// <summary>
    /// Read by the class-level DebuggerDisplay attribute, so only the file name appears in the
    /// debugger.
    /// </summary>
    public string DebuggerDisplay {
      get {
        return this.fileStamp.filePath.Name;
      }
    }

    /// <summary>
    /// The Result is compared with the equivalence-relation form of F# generic equality, not with a
    /// caller-supplied comparer.
    /// </summary>
    public bool Equals(WorkspaceDefinitionFile obj) {
      if (this != null) {
        if (obj != null) {
          if (this.fileStamp.Equals(obj.fileStamp)) {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<WorkspaceDefinition, Exception>>(this.workspaceResult, obj.workspaceResult);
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
      WorkspaceDefinitionFile other = obj as WorkspaceDefinitionFile;
      if (other != null) {
        return this.Equals(other);
      }
      else {
        return false;
      }
    }
  }
  
  [Serializable]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed partial class WorkspaceDefinition : IEquatable<WorkspaceDefinition>, IStructuralEquatable, IComparable<WorkspaceDefinition>, IComparable, IStructuralComparable {
    /// <summary>
    /// First sort key, and its Name is the debugger label.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::Vallavan.FileSystem.FilePath workspacePath;

    /// <summary>
    /// Second sort key; lists compare element by element.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<WorkspaceFolder> folderList;

    /// <summary>
    /// Third sort key; None is stored as null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<AlPackageCachePathSetting> packageCachePathSetting;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceDefinition))]
    public WorkspaceDefinition(global::Vallavan.FileSystem.FilePath path, FSharpList<WorkspaceFolder> folders, FSharpOption<AlPackageCachePathSetting> packageCachePaths) {
      this.workspacePath = path;
      this.folderList = folders;
      this.packageCachePathSetting = packageCachePaths;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::Vallavan.FileSystem.FilePath Path {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      get {
        return this.workspacePath;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpList<WorkspaceFolder> Folders {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      get {
        return this.folderList;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<AlPackageCachePathSetting> PackageCachePaths {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      get {
        return this.packageCachePathSetting;
      }
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceDefinition, string>>(new PrintfFormat<FSharpFunc<WorkspaceDefinition, string>, Unit, string, string, WorkspaceDefinition>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by path, then folders, then the optional setting. For example, with equal paths,
    /// folders [A] sort before [A; B], because a list that is a prefix of another sorts first. The
    /// setting is read only when both earlier keys tie.
    /// </summary>
    public int CompareTo(WorkspaceDefinition obj) {
      if (this != null) {
        if (obj != null) {
          int pathResult;
          IComparer comparer = LanguagePrimitives.GenericComparer;
          global::Vallavan.FileSystem.FilePath thisPath = this.workspacePath;
          global::Vallavan.FileSystem.FilePath otherPath = obj.workspacePath;
          pathResult = thisPath.CompareTo(otherPath, comparer);
          if (pathResult < 0) {
            return pathResult;
          }
          else {
            if (pathResult > 0) {
              return pathResult;
            }
            else {
              comparer = LanguagePrimitives.GenericComparer;
              int folderResult;
              FSharpList<WorkspaceFolder> thisFolders = this.folderList;
              FSharpList<WorkspaceFolder> otherFolders = obj.folderList;
              folderResult = thisFolders.CompareTo(otherFolders, comparer);
              if (folderResult < 0) {
                return folderResult;
              }
              else {
                if (folderResult > 0) {
                  return folderResult;
                }
                else {
                  // Under F# generic comparison, None sorts before any Some.
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<AlPackageCachePathSetting>>(LanguagePrimitives.GenericComparer, this.packageCachePathSetting, obj.packageCachePathSetting);
                }
              }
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
      // The cast throws InvalidCastException for an argument of another type; null passes the cast
      // and returns 1.
      return this.CompareTo((WorkspaceDefinition)obj);
    }

    /// <summary>
    /// Same three-key order as the typed overload, but comp is used for the path, the folders and
    /// the setting.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      WorkspaceDefinition other = (WorkspaceDefinition)obj;
      if (this != null) {
        if ((WorkspaceDefinition)obj != null) {
          int pathResult;
          global::Vallavan.FileSystem.FilePath thisPath = this.workspacePath;
          global::Vallavan.FileSystem.FilePath otherPath = other.workspacePath;
          pathResult = thisPath.CompareTo(otherPath, comp);
          if (pathResult < 0) {
            return pathResult;
          }
          else {
            if (pathResult > 0) {
              return pathResult;
            }
            else {
              int folderResult;
              FSharpList<WorkspaceFolder> thisFolders = this.folderList;
              FSharpList<WorkspaceFolder> otherFolders = other.folderList;
              folderResult = thisFolders.CompareTo(otherFolders, comp);
              if (folderResult < 0) {
                return folderResult;
              }
              else {
                if (folderResult > 0) {
                  return folderResult;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<AlPackageCachePathSetting>>(comp, this.packageCachePathSetting, other.packageCachePathSetting);
                }
              }
            }
          }
        }
        else {
          return 1;
        }
      }
      else {
        if ((WorkspaceDefinition)obj != null) {
          return -1;
        }
        else {
          return 0;
        }
      }
    }

    /// <summary>
    /// Mixes the setting, then the folders, then the path. Equality checks the same three fields,
    /// so equal values hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int hash = 0;
        // For None, the generic hash of null is 0, so after this first step hash is just
        // -1640531527.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<AlPackageCachePathSetting>>(comp, this.packageCachePathSetting) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.folderList.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        int seed = -1640531527;
        global::Vallavan.FileSystem.FilePath path = this.workspacePath;
        hash = seed + (path.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      else {
        return 0;
      }
    }

    /// <summary>
    /// Uses the F# generic equality comparer, which matches Equals(object, comp) under that
    /// comparer.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Each later field is checked only when all earlier ones are equal under comp.
    /// </summary>
    public bool Equals(WorkspaceDefinition obj, IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          global::Vallavan.FileSystem.FilePath thisPath = this.workspacePath;
          global::Vallavan.FileSystem.FilePath otherPath = obj.workspacePath;
          if (thisPath.Equals(otherPath, comp)) {
            FSharpList<WorkspaceFolder> thisFolders = this.folderList;
            FSharpList<WorkspaceFolder> otherFolders = obj.folderList;
            if (thisFolders.Equals(otherFolders, comp)) {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<AlPackageCachePathSetting>>(comp, this.packageCachePathSetting, obj.packageCachePathSetting);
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
          return false;
        }
      }
      else {
        return obj == null;
      }
    }

    /// <summary>
    /// Another type or null yields false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      WorkspaceDefinition other = obj as WorkspaceDefinition;
      if (other != null) {
        return this.Equals(other, comp);
      }
      else {
        return false;
      }
    }

    /// <summary>
    /// Returns an empty list when no setting is present. Otherwise it returns the setting's own
    /// pathsValue list, with nothing merged or filtered here.
    /// </summary>
    public FSharpList<string> PackageCachePathsFlat {
      get {
        FSharpOption<AlPackageCachePathSetting> setting = this.packageCachePathSetting;
        // A None option is null, so the else branch handles it; the empty if body lets Some fall
        // through to the read below.
        if (setting != null) {
        }
        else {
          return ListModule.Empty<string>();
        }
        FSharpOption<AlPackageCachePathSetting> someSetting = setting;
        return someSetting.Value.pathsValue;
      }
    }

    /// <summary>
    /// Feeds the class-level DebuggerDisplay attribute with just the workspace file's name.
    /// </summary>
    public string DebuggerDisplay {
      get {
        return this.workspacePath.Name;
      }
    }

    /// <summary>
    /// Path first, then folders, then the setting, stopping at the first difference. The list and
    /// the option use the equivalence-relation form of F# generic equality.
    /// </summary>
    public bool Equals(WorkspaceDefinition obj) {
      if (this != null) {
        if (obj != null) {
          global::Vallavan.FileSystem.FilePath thisPath = this.workspacePath;
          if (thisPath.Equals(obj.workspacePath)) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<WorkspaceFolder>>(this.folderList, obj.folderList)) {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<AlPackageCachePathSetting>>(this.packageCachePathSetting, obj.packageCachePathSetting);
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
          return false;
        }
      }
      else {
        return obj == null;
      }
    }

    /// <summary>
    /// Delegates to the typed Equals, and any other type or null gives false.
    /// </summary>
    public sealed override bool Equals(object obj) {
      WorkspaceDefinition other = obj as WorkspaceDefinition;
      if (other != null) {
        return this.Equals(other);
      }
      else {
        return false;
      }
    }
  }
}

#pragma warning restore 1591
