/*
 * Defines the closed set of seven file kinds a workspace recorder distinguishes, and the record
 * that describes one recorded file. Each kind is a shared static instance carrying an integer tag,
 * and equality, ordering and hashing all reduce to that tag. Pattern maps each kind to the file
 * name or glob used for it. WorkspaceRecorderFileEntry pairs a kind with a path, a SHA-256 string,
 * the content bytes and an optional note. It compares and hashes over all five of those fields.
 */
namespace Vallavan.Workspace.Recorder;

using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using FS = Vallavan.FileSystem;

/// Represents a type of file for a workspance recorder
[SerializableAttribute]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccessAttribute]
[DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[CompilationMappingAttribute(SourceConstructFlags.SumType)]
public sealed class WorkspaceRecorderFileKind : IEquatable<WorkspaceRecorderFileKind>, IStructuralEquatable,
    IComparable<WorkspaceRecorderFileKind>, IComparable, IStructuralComparable {

  /// <summary>
  /// The only state of a kind, 0 to 6. Every comparison, hash and Pattern lookup reads this value,
  /// so the tags must stay distinct and match the constants in Tags.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// Internal, so code outside the assembly reaches kinds only through the static properties below.
  /// </summary>
  internal WorkspaceRecorderFileKind(int _tag) => this._tag = _tag;

  /// <summary>
  /// Each public kind property returns one shared instance, so repeated reads of App give the same
  /// object.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly WorkspaceRecorderFileKind _unique_App = new WorkspaceRecorderFileKind(0);

  /// The app package.
  public static WorkspaceRecorderFileKind App => _unique_App;

  /// Checks if this value represents 'App'
  public bool IsApp => _tag == 0;

  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly WorkspaceRecorderFileKind _unique_AppJson = new WorkspaceRecorderFileKind(1);

  /// The app's manifest.
  public static WorkspaceRecorderFileKind AppJson => _unique_AppJson;

  /// Checks if this value represents 'AppJson'
  public bool IsAppJson => _tag == 1;

  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly WorkspaceRecorderFileKind _unique_NavxManifest = new WorkspaceRecorderFileKind(2);

  /// The BC server's navx manifest
  public static WorkspaceRecorderFileKind NavxManifest => _unique_NavxManifest;

  /// Checks if this value represents 'NavxManifest'
  public bool IsNavxManifest => _tag == 2;

  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly WorkspaceRecorderFileKind _unique_PrismPackageCacheCommit = new WorkspaceRecorderFileKind(3);

  /// A prism package cache commit marker
  public static WorkspaceRecorderFileKind PrismPackageCacheCommit => _unique_PrismPackageCacheCommit;

  /// Checks if this value represents 'PrismPackageCacheCommit'
  public bool IsPrismPackageCacheCommit => _tag == 3;

  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly WorkspaceRecorderFileKind _unique_Al = new WorkspaceRecorderFileKind(4);

  /// An AL source code file
  public static WorkspaceRecorderFileKind Al => _unique_Al;

  /// Checks if this value represents 'Al'
  public bool IsAl => _tag == 4;

  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly WorkspaceRecorderFileKind _unique_VsCodeWorkspace = new WorkspaceRecorderFileKind(5);

  /// A code workspace file
  public static WorkspaceRecorderFileKind VsCodeWorkspace => _unique_VsCodeWorkspace;

  /// Checks if this value represents 'VsCodeWorkspace'
  public bool IsVsCodeWorkspace => _tag == 5;

  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly WorkspaceRecorderFileKind _unique_VsCodeSettings = new WorkspaceRecorderFileKind(6);

  /// A code workspace settings file
  public static WorkspaceRecorderFileKind VsCodeSettings => _unique_VsCodeSettings;

  /// Checks if this value represents 'VsCodeSettings'
  public bool IsVsCodeSettings => _tag == 6;

  /// <summary>
  /// Integer constants equal to the tags passed to the constructor, for callers that switch on Tag
  /// instead of testing the Is properties.
  /// </summary>
  public static class Tags {
    public const int App = 0;
    public const int AppJson = 1;
    public const int NavxManifest = 2;
    public const int PrismPackageCacheCommit = 3;
    public const int Al = 4;
    public const int VsCodeWorkspace = 5;
    public const int VsCodeSettings = 6;
  }

  /// <summary>
  /// Exposes the raw tag; the Is properties and Pattern are all defined in terms of this number.
  /// </summary>
  public int Tag {
    get { return this._tag; }
  }

  /// <summary>
  /// Debugger text, formatted with F# structured printing with a precision of 8 on the %A
  /// specifier.
  /// </summary>
  private object __DebugDisplay() {
    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<
        FSharpFunc<WorkspaceRecorderFileKind,string>,
        Unit,string,string,
        WorkspaceRecorderFileKind>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// Formats the kind with F# %+A structured printing.
  /// </summary>
  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<
        FSharpFunc<WorkspaceRecorderFileKind,string>,
        Unit,string,string,
        WorkspaceRecorderFileKind>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders kinds by tag, so the declaration order App through VsCodeSettings is the sort order.
  /// Subtraction cannot overflow because tags lie in 0 to 6. For example, Al (4) against AppJson
  /// (1) gives 3, and any kind against null gives 1.
  /// </summary>
  public int CompareTo(WorkspaceRecorderFileKind obj) {
    if (this is object) {
      if (obj is object) {
        var a = _tag;
        var b = obj._tag;
        if (a == b) { return 0; } else { return a - b; }
      } else { return 1; }
    } else { return obj is null ? 0 : -1; }
  }

  int IComparable<WorkspaceRecorderFileKind>.CompareTo(WorkspaceRecorderFileKind obj) => CompareTo(obj);

  /// <summary>
  /// Casts before comparing, so an argument of another type throws InvalidCastException instead of
  /// returning a result.
  /// </summary>
  public int CompareTo(object obj) => CompareTo((WorkspaceRecorderFileKind)obj);

  int IComparable.CompareTo(object obj) => CompareTo(obj);

  /// <summary>
  /// The comparer argument is not consulted; the result matches CompareTo on the tags.
  /// </summary>
  public int CompareTo(object obj, IComparer comp) {
    var objTyped = (WorkspaceRecorderFileKind)obj;
    if (this is object) {
      if (obj is object) {
        var a = _tag;
        var b = objTyped._tag;
        if (a == b) { return 0; } else { return a - b; }
      } else { return 1; }
    } else { return obj is null ? 0 : -1; }
  }

  int IStructuralComparable.CompareTo(object obj, System.Collections.IComparer comp) => CompareTo(obj, comp);

  /// <summary>
  /// The hash is the tag itself, so equal kinds hash equally and the comparer plays no part.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    if (this is null) { return 0; } else {
      return _tag;
    }
  }

  public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// Equal exactly when the tags match; a null argument is never equal to an instance.
  /// </summary>
  public bool Equals(WorkspaceRecorderFileKind obj, IEqualityComparer comp) {
    if (this is object) {
      if (obj is object) {
        return _tag == obj._tag;
      } else { return false; }
    } else { return obj is null; }
  }

  /// <summary>
  /// Returns false for any object that is not a WorkspaceRecorderFileKind, without throwing.
  /// </summary>
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) =>
      (obj is WorkspaceRecorderFileKind _ident) && Equals(_ident, comp);

  /// <summary>
  /// True only for the AppJson kind, tested through tag equality.
  /// </summary>
  public bool HasAppJson =>
      Equals(AppJson, LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// Tags 0 to 6 map to file globs or fixed names. Tag 6 includes the .vscode directory in the
  /// name. Any other tag falls back to the app package glob, as App does.
  /// </summary>
  public string Pattern => this.Tag switch {
    0 => "*.app",
    1 => "app.json",
    2 => "NavxManifest.xml",
    3 => ".prism-commit",
    4 => "*.al",
    5 => "*.code-workspace",
    6 => ".vscode/settings.json",
    _ => "*.app"
  };

  /// <summary>
  /// Same tag test as the comparer overload, used by IEquatable and the object Equals override.
  /// </summary>
  public bool Equals(WorkspaceRecorderFileKind obj) {
    if (this is object) {
      if (obj is object) {
        return _tag == obj._tag;
      } else { return false; }
    } else { return obj is null; }
  }

  public sealed override bool Equals(object obj) =>
      (obj is WorkspaceRecorderFileKind _ident) && Equals(_ident);
}

/// <summary>
/// Record describing one recorded file. It exposes kind, path, SHA-256 text, content bytes and an
/// optional note through read-only properties. Equality and hashing cover all five fields.
/// </summary>
[SerializableAttribute]
[CompilationMappingAttribute(SourceConstructFlags.RecordType)]
public sealed class WorkspaceRecorderFileEntry : IEquatable<WorkspaceRecorderFileEntry>, IStructuralEquatable {
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal WorkspaceRecorderFileKind fileKind;

  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal FS.FilePath filePath;

  /// <summary>
  /// Hash text stored as given; the string can be null, which GetHashCode maps to 0.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal string sha256Hash;

  /// <summary>
  /// Raw file content; ReadOnlyMemory lets the entry refer to a region of a buffer without its own
  /// array.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal ReadOnlyMemory<byte> contentBytes;

  /// <summary>
  /// Optional free text; ValueNone when the entry has no note.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal FSharpValueOption<string> noteText;

  [CompilationMappingAttribute(SourceConstructFlags.Field, 0)]
  public WorkspaceRecorderFileKind Kind => this.fileKind;

  [CompilationMappingAttribute(SourceConstructFlags.Field, 1)]
  public FS.FilePath Path => this.filePath;

  [CompilationMappingAttribute(SourceConstructFlags.Field, 2)]
  public string Sha256 => this.sha256Hash;

  [CompilationMappingAttribute(SourceConstructFlags.Field, 3)]
  public ReadOnlyMemory<byte> Content => this.contentBytes;

  [CompilationMappingAttribute(SourceConstructFlags.Field, 4)]
  public FSharpValueOption<string> Note => this.noteText;

  /// <summary>
  /// Stores the arguments as given, with no validation, hashing or copying of the content.
  /// </summary>
  public WorkspaceRecorderFileEntry(WorkspaceRecorderFileKind kind,
                                    FS.FilePath path, string sha256,
                                    ReadOnlyMemory<byte> content,
                                    FSharpValueOption<string> note) {
    this.fileKind = kind; this.filePath = path; this.sha256Hash = sha256;
    this.contentBytes = content; this.noteText = note;
  }

  /// <summary>
  /// Formats the entry and its fields with F# %+A structured printing.
  /// </summary>
  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<
        FSharpFunc<WorkspaceRecorderFileEntry,string>,
        Unit,string,string,
        WorkspaceRecorderFileEntry>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Folds the field hashes in reverse order: note, content, hash text, path, then kind. Each step
  /// computes a = -1640531527 + (fieldHash + (a &lt;&lt; 6) + (a &gt;&gt; 2)). Starting from a = 0,
  /// the first step yields -1640531527 plus the note's hash. Later steps mix in the shifted running
  /// value, so the same field hashes in a different order give a different result.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    if (this is null) { return 0; } else {
      int a = 0;
      a = (-1640531527) + (noteText.GetHashCode(comp) + ((a << 6) + (a >> 2)));
      a = (-1640531527) + (LanguagePrimitives.HashCompare
        .GenericHashWithComparerIntrinsic(comp, contentBytes) + ((a << 6) + (a >> 2)));
      // Uses the string's own hash rather than the comparer; a null hash text contributes 0.
      a = (-1640531527) + ((sha256Hash is null ? 0 : sha256Hash.GetHashCode()) + ((a << 6) + (a >> 2)));
      a = (-1640531527) + ((filePath!.GetHashCode(comp)) + ((a << 6) + (a >> 2)));
      a = (-1640531527) + ((fileKind.GetHashCode(comp)) + ((a << 6) + (a >> 2)));
      return a;
    }
  }

  public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// Checks fields in order (kind, path, hash text, content, note) and returns false at the first
  /// mismatch. The hash text is compared ordinally, and the content and note go through the
  /// comparer.
  /// </summary>
  public bool Equals(WorkspaceRecorderFileEntry obj, IEqualityComparer comp) {
    if (this is object) {
      if (obj is object) {
        if (fileKind.Equals(obj.fileKind, comp)) {
          if (filePath!.Equals((object)obj.filePath, comp)) {
            if (string.Equals(sha256Hash, obj.sha256Hash)) {
              if (LanguagePrimitives.HashCompare
                .GenericEqualityWithComparerIntrinsic(comp, contentBytes, obj.contentBytes)) {
                return noteText.Equals((object)obj.noteText, comp);
              } else { return false; }
            } else { return false; }
          } else { return false; }
        } else { return false; }
      } else { return false; }
    } else { return obj is null; }
  }

  public bool Equals(object obj, System.Collections.IEqualityComparer comp) =>
      (obj is WorkspaceRecorderFileEntry _ident) && Equals(_ident, comp);

  /// <summary>
  /// Same field order as the comparer overload, but content and note use the F# generic equality
  /// intrinsic without a comparer argument.
  /// </summary>
  public bool Equals(WorkspaceRecorderFileEntry obj) {
    if (this is object) {
      if (obj is object) {
        if (fileKind.Equals(obj.fileKind)) {
          if (filePath!.Equals(obj.filePath!)) {
            if (string.Equals(sha256Hash, obj.sha256Hash)) {
              if (LanguagePrimitives.HashCompare
                .GenericEqualityERIntrinsic(contentBytes, obj.contentBytes)) {
                return LanguagePrimitives.HashCompare
                  .GenericEqualityERIntrinsic(noteText, obj.noteText);
              } else { return false; }
            } else { return false; }
          } else { return false; }
        } else { return false; }
      } else { return false; }
    } else { return obj is null; }
  }

  /// <summary>
  /// A non-entry argument yields false; otherwise the typed Equals above decides.
  /// </summary>
  public sealed override bool Equals(object obj) =>
      (obj is WorkspaceRecorderFileEntry _ident) && Equals(_ident);
}
