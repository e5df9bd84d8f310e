/*
 * Defines two immutable value types used to describe workspace files. WorkspaceFileType is a
 * two-case tagged union: a shared Module case, or a CompilationUnit case that carries a
 * CompilationUnitType. ModuleDefinitionFile is a three-field record pairing a FileStamp with
 * either a parsed ModuleDefinition or the Exception that replaced it, plus an overshadowed flag.
 * Both types compare by value rather than by reference, and hashing follows the same rules, so
 * equal values always produce equal hashes.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace {
  /// <summary>
  /// Code outside this assembly cannot add cases because the constructor is internal, so callers
  /// branch on Tag, IsModule or IsCompilationUnit.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class WorkspaceFileType : IEquatable<WorkspaceFileType>, IStructuralEquatable, IComparable<WorkspaceFileType>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The Module property always returns this one shared instance, but equality and comparison
    /// never rely on reference identity.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceFileType _unique_Module = new _Module();

    /// <summary>
    /// DynamicDependency keeps the listed members and nested case types when the assembly is
    /// trimmed, so reflection-based printing such as %A still finds them.
    /// </summary>
    [DynamicDependency(
      DynamicallyAccessedMemberTypes.PublicFields |
      DynamicallyAccessedMemberTypes.NonPublicFields |
      DynamicallyAccessedMemberTypes.PublicNestedTypes |
      DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
      DynamicallyAccessedMemberTypes.PublicProperties |
      DynamicallyAccessedMemberTypes.NonPublicProperties,
      typeof(WorkspaceFileType))]
    [DebuggerNonUserCode]
    internal WorkspaceFileType() { }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceFileType Module {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode]
      get => _unique_Module;
    }

    /// <summary>
    /// This is a pure type test; a CompilationUnit holding any item, including null, still reports
    /// false here.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsModule =>
      this is _Module;

    /// <summary>
    /// Each call allocates a new case object, so two results with equal items are Equals but are
    /// not the same reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static WorkspaceFileType NewCompilationUnit(CompilationUnitType item) =>
      new CompilationUnit(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCompilationUnit =>
      this is CompilationUnit;

    /// <summary>
    /// Case order is Module = 0 and CompilationUnit = 1. CompareTo subtracts these tags, and Equals
    /// and GetHashCode also depend on them.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag =>
      this is CompilationUnit ? 1 : 0;

    /// <summary>
    /// The %+A format prints the case name and its fields structurally, so changing ToString
    /// changes any text that relies on that layout.
    /// </summary>
    public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<WorkspaceFileType, string>, Unit, string, string, WorkspaceFileType>(
          "%+A")).Invoke(
            this);

    /// <summary>
    /// Null sorts before every non-null value. Different cases compare by tag difference, so Module
    /// against CompilationUnit gives 0 - 1 = -1 and Module sorts first. Two CompilationUnit values
    /// defer to their items under the generic comparer, and two Module values compare as 0.
    /// </summary>
    public int CompareTo(WorkspaceFileType obj) =>
      this is null ? !(obj is null) ? -1 : 0 :
      obj is null ? 1 :
      Tag != obj.Tag ? Tag - obj.Tag :
      this is CompilationUnit _this1 ?
        _this1.item.CompareTo(
          ((CompilationUnit)obj).item,
          LanguagePrimitives.GenericComparer) :
        0;

    /// <summary>
    /// The cast throws InvalidCastException when obj is not a WorkspaceFileType; a null obj sorts
    /// after this value.
    /// </summary>
    public int CompareTo(object obj) =>
      CompareTo((WorkspaceFileType)obj);

    /// <summary>
    /// This follows the same order as CompareTo(WorkspaceFileType), but passes the caller's
    /// comparer on to the item comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
      this is null ? !((WorkspaceFileType)obj is null) ? -1 : 0 :
      (WorkspaceFileType)obj is null ? 1 :
      Tag != ((WorkspaceFileType)obj).Tag ? Tag - ((WorkspaceFileType)obj).Tag :
      this is CompilationUnit _this1 ?
        _this1.item.CompareTo(
          ((CompilationUnit)obj).item,
          comp) :
        0;

    /// <summary>
    /// Module hashes to 0. A CompilationUnit hashes to -1640531527 + (itemHash + 64), because 1
    /// &lt;&lt; 6 is 64 and 1 &gt;&gt; 2 is 0. So an item hash of 10 gives -1640531453.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
      this is null ? 0 :
      this is CompilationUnit _unique_CompilationUnit ?
        -1640531527 + (_unique_CompilationUnit.item.GetHashCode(comp) + ((1 <<
          6) + (1 >>
          2))) :
        this is CompilationUnit ? 1 :
        0;

    public sealed override int GetHashCode() =>
      GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Values are equal when both are null, or when their tags match and, for CompilationUnit,
    /// their items are equal under comp. Two Module values therefore always compare equal.
    /// </summary>
    public bool Equals(WorkspaceFileType obj, IEqualityComparer comp) =>
      this is null ? obj is null :
      !(obj is null) &&
      Tag == obj.Tag &&
      (!(
        this is CompilationUnit _this1
      ) || (
          _this1.item.Equals(
            ((CompilationUnit)obj).item,
            comp)));

    public bool Equals(object obj, IEqualityComparer comp) =>
      obj is WorkspaceFileType that && Equals(that, comp);

    /// <summary>
    /// The debugger shows either "Module" or "CompilationUnit : " followed by the item formatted
    /// with %P().
    /// </summary>
    public string DebuggerDisplay =>
      this is CompilationUnit _unique_CompilationUnit ?
        PrintfModule.PrintFormatToStringThen<string>(
          new PrintfFormat<string, Unit, string, string, CompilationUnitType>(
            "CompilationUnit : %P()",
            new object[] { _unique_CompilationUnit.item },
            null)) :
        "Module";

    /// <summary>
    /// Unlike the comparer overload, this calls the item's own Equals, so a null item on this side
    /// throws NullReferenceException.
    /// </summary>
    public bool Equals(WorkspaceFileType obj) =>
      this is null ? obj is null :
      !(obj is null) &&
      Tag == obj.Tag &&
      (!(
        this is CompilationUnit
      ) || (((CompilationUnit)this).item.Equals(((CompilationUnit)obj).item)));

    public sealed override bool Equals(object obj) =>
      obj is WorkspaceFileType that && Equals(that);

    [SpecialName]
    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    [DebuggerTypeProxy(typeof(ModuleDebugView))]
    internal class _Module : WorkspaceFileType
    {
      [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(WorkspaceFileType))]
      [DebuggerNonUserCode]
      internal _Module() : base() { }
    }

    [SpecialName]
    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    [DebuggerTypeProxy(typeof(CompilationUnitDebugView))]
    public class CompilationUnit : WorkspaceFileType
    {
      /// <summary>
      /// The field is readonly, so a case's identity and hash stay fixed after construction.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitType item;

      [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(WorkspaceFileType))]
      [DebuggerNonUserCode]
      internal CompilationUnit(CompilationUnitType item) : base() {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public CompilationUnitType Item {
        [DebuggerNonUserCode]
        get {
          return item;
        }
      }
    }

    /// <summary>
    /// The debugger shows this proxy in place of a Module value; its only field is hidden, so the
    /// expanded view is empty.
    /// </summary>
    [SpecialName]
    internal class ModuleDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal WorkspaceFileType._Module _obj;

      [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(WorkspaceFileType))]
      [DebuggerNonUserCode]
      public ModuleDebugView(WorkspaceFileType._Module obj) {
        _obj = obj;
      }
    }

    /// <summary>
    /// The debugger shows this proxy so that a CompilationUnit exposes only its Item.
    /// </summary>
    [SpecialName]
    internal class CompilationUnitDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal WorkspaceFileType.CompilationUnit _obj;

      [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(WorkspaceFileType))]
      [DebuggerNonUserCode]
      public CompilationUnitDebugView(WorkspaceFileType.CompilationUnit obj) {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public CompilationUnitType Item {
        [DebuggerNonUserCode]
        get {
          return _obj.item;
        }
      }
    }
  }

  /// <summary>
  /// These fields are internal and not readonly, so hashing and equality always use whatever values
  /// the fields hold at the moment of the call.
  /// </summary>
  [Serializable]
  [DebuggerDisplay("{Filestamp}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ModuleDefinitionFile : IEquatable<ModuleDefinitionFile>, IStructuralEquatable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FileStamp fileStamp;

    /// <summary>
    /// An Error result keeps the Exception inside the record, so two files with different exception
    /// objects are generally not equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpResult<ModuleDefinition, Exception> moduleResult;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool isOvershadowed;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FileStamp Filestamp {
      [DebuggerNonUserCode]
      get {
        return fileStamp;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpResult<ModuleDefinition, Exception> Module {
      [DebuggerNonUserCode]
      get {
        return moduleResult;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool IsOvershadowed {
      [DebuggerNonUserCode]
      get {
        return isOvershadowed;
      }
    }

    /// <summary>
    /// The constructor stores its arguments without checks; a null filestamp would make the hashing
    /// and equality calls throw.
    /// </summary>
    [DynamicDependency(
      DynamicallyAccessedMemberTypes.PublicFields |
      DynamicallyAccessedMemberTypes.NonPublicFields |
      DynamicallyAccessedMemberTypes.PublicProperties |
      DynamicallyAccessedMemberTypes.NonPublicProperties,
      typeof(ModuleDefinitionFile))]
    public ModuleDefinitionFile(
      FileStamp filestamp,
      FSharpResult<ModuleDefinition, Exception> module,
      bool isOvershadowed) {
      fileStamp = filestamp;
      moduleResult = module;
      this.isOvershadowed = isOvershadowed;
    }

    public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<ModuleDefinitionFile, string>, Unit, string, string, ModuleDefinitionFile>(
          "%+A")).Invoke(
            this);

    /// <summary>
    /// The three fields are folded in the order isOvershadowed, moduleResult, fileStamp, each step
    /// being hash = -1640531527 + (field + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). Starting from 0,
    /// isOvershadowed = true gives -1640531526 after the first step. Reordering these steps changes
    /// every hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this is null) {
        return 0;
      }
      int hash = 0;
      hash = -1640531527 + ((isOvershadowed ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (moduleResult.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (fileStamp.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    public sealed override int GetHashCode() =>
      GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality stops at the first mismatch and passes comp to both fileStamp and moduleResult, so
    /// a custom comparer reaches nested values.
    /// </summary>
    public bool Equals(ModuleDefinitionFile obj, IEqualityComparer comp) =>
      this is null ? obj is null :
      !(obj is null) &&
      (fileStamp.Equals(obj.fileStamp, comp) &&
      moduleResult.Equals((object)obj.moduleResult, comp) &&
      isOvershadowed == obj.isOvershadowed);

    public bool Equals(object obj, IEqualityComparer comp) =>
      obj is ModuleDefinitionFile that && Equals(that, comp);

    /// <summary>
    /// Without a comparer, moduleResult uses the equivalence-relation form of F# generic equality,
    /// while fileStamp uses its own Equals.
    /// </summary>
    public bool Equals(ModuleDefinitionFile obj) =>
      this is null ? obj is null :
      !(obj is null) &&
      (fileStamp.Equals(obj.fileStamp) &&
      LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moduleResult, obj.moduleResult) &&
      isOvershadowed == obj.isOvershadowed);

    public sealed override bool Equals(object obj) =>
      obj is ModuleDefinitionFile that && Equals(that);
  }
}
