/*
 * Defines four generic, immutable record classes that hold the columns of the translation tables.
 * Each one stores its constructor arguments in readonly fields and exposes them through properties
 * of the same names. The type parameters let one row shape carry any column types;
 * FileMatchRowSelector, for example, fills FileTranslationRow with strings and language tags.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GraphTraversal;

/// <summary>A row of the matching-files table of an object translation index.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectTranslationRow<TFile, TOriginal, TSource, TTarget> {
  /// <summary>
  /// The fields are set only in the constructor, so a row cannot change once it is built.
  /// </summary>
  internal readonly TFile file;
  internal readonly TOriginal original;
  internal readonly TSource source;
  internal readonly TTarget target;

  /// <summary>
  /// DebuggerNonUserCode lets the debugger step over this constructor.
  /// </summary>
  [DebuggerNonUserCode]
  public ObjectTranslationRow(TFile file, TOriginal original, TSource source, TTarget target) {
    this.file = file;
    this.original = original;
    this.source = source;
    this.target = target;
  }

  /// <summary>
  /// The properties return the fields as they were stored, with no conversion.
  /// </summary>
  public TFile File => file;
  public TOriginal Original => original;
  public TSource Source => source;
  public TTarget Target => target;
}

/// <summary>A row of the mismatching-files table: the file, why it did not match, and its languages.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FileTranslationRow<TFile, TMatch, TOriginal, TSource, TTarget> {
  /// <summary>
  /// The match column sits between the file and original columns, and the constructor takes its
  /// arguments in that same order.
  /// </summary>
  internal readonly TFile file;
  internal readonly TMatch match;
  internal readonly TOriginal original;
  internal readonly TSource source;
  internal readonly TTarget target;

  [DebuggerNonUserCode]
  public FileTranslationRow(TFile file, TMatch match, TOriginal original, TSource source, TTarget target) {
    this.file = file;
    this.match = match;
    this.original = original;
    this.source = source;
    this.target = target;
  }

  public TFile File => file;
  public TMatch Match => match;
  public TOriginal Original => original;
  public TSource Source => source;
  public TTarget Target => target;
}

/// <summary>A translation-unit row with its source text.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TranslationUnitRow<TMaxWordCount, TSource, TTarget, TUnitId> {
  /// <summary>
  /// This row and TranslationTargetRow share the maxWordCount, target and unitId columns; only the
  /// source column differs.
  /// </summary>
  internal readonly TMaxWordCount maxWordCount;
  internal readonly TSource source;
  internal readonly TTarget target;
  internal readonly TUnitId unitId;

  [DebuggerNonUserCode]
  public TranslationUnitRow(TMaxWordCount maxWordCount, TSource source, TTarget target, TUnitId unitId) {
    this.maxWordCount = maxWordCount;
    this.source = source;
    this.target = target;
    this.unitId = unitId;
  }

  public TMaxWordCount MaxWordCount => maxWordCount;
  public TSource Source => source;
  public TTarget Target => target;
  public TUnitId UnitId => unitId;
}

/// <summary>A translation-unit row without its source text.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TranslationTargetRow<TMaxWordCount, TTarget, TUnitId> {
  /// <summary>
  /// The same columns as TranslationUnitRow without source, for tables written without the source
  /// text.
  /// </summary>
  internal readonly TMaxWordCount maxWordCount;
  internal readonly TTarget target;
  internal readonly TUnitId unitId;

  [DebuggerNonUserCode]
  public TranslationTargetRow(TMaxWordCount maxWordCount, TTarget target, TUnitId unitId) {
    this.maxWordCount = maxWordCount;
    this.target = target;
    this.unitId = unitId;
  }

  public TMaxWordCount MaxWordCount => maxWordCount;
  public TTarget Target => target;
  public TUnitId UnitId => unitId;
}
