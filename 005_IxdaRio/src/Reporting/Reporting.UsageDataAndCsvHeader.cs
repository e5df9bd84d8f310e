/*
 * Holds two record types used by reporting. UsageData is a mutable row of nineteen nullable
 * columns describing a usage target and its source. CreateEmptyRecord returns a row with every
 * column null, and SetTargetDeclarationReference and SetSource pass that row and their argument on
 * to UsageDataLinkExtensions. CsvReportingHeader is an immutable four-field header. Its equality,
 * hashing and ordering all cover the same fields: Type, Timestamp, WorkspacePath and
 * ApplicationProfile.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using SingleInstance;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting;

[Serializable]
[Microsoft.FSharp.Core.NoComparison]
[Microsoft.FSharp.Core.NoEquality]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed partial class UsageData
{
  /// <summary>
  /// The backing fields are public and writable, so a column can be set directly as well as through
  /// its property. DebuggerBrowsable Never keeps the debugger from showing each value twice.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string targetObjectTypeValue;
  /// <summary>
  /// Integer columns are int?, so an absent value stays null instead of reading as 0.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int? targetObjectIdValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string targetObjectNameValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string targetDeclRefTypeValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string targetDataTypeValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string targetEventValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string targetDeclRefTypeReasonValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string targetIdValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int? targetIdKeyValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string sourceObjectTypeValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string sourceObjectNameValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string sourceTypeValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string sourceIdValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int? sourceIdKeyValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string source2IdValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int? source2IdKeyValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int? sourceLineNoValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int? sourceDocLineNoValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public string sourceNamespaceValue;

  /// <summary>
  /// Each CompilationMapping index gives the field's position in the record, from 0 through 18. It
  /// must stay in step with the constructor's parameter order, which F# reflection relies on when
  /// it reads or builds the record by position.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public string TargetObjectType { [DebuggerNonUserCode]get { return this.targetObjectTypeValue; } [DebuggerNonUserCode]set { this.targetObjectTypeValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public int? TargetObjectId { [DebuggerNonUserCode]get { return this.targetObjectIdValue; } [DebuggerNonUserCode]set { this.targetObjectIdValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public string TargetObjectName { [DebuggerNonUserCode]get { return this.targetObjectNameValue; } [DebuggerNonUserCode]set { this.targetObjectNameValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public string TargetDeclRefType { [DebuggerNonUserCode]get { return this.targetDeclRefTypeValue; } [DebuggerNonUserCode]set { this.targetDeclRefTypeValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 4)]
  public string TargetDataType { [DebuggerNonUserCode]get { return this.targetDataTypeValue; } [DebuggerNonUserCode]set { this.targetDataTypeValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 5)]
  public string TargetEvent { [DebuggerNonUserCode]get { return this.targetEventValue; } [DebuggerNonUserCode]set { this.targetEventValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 6)]
  public string TargetDeclRefTypeReason { [DebuggerNonUserCode]get { return this.targetDeclRefTypeReasonValue; } [DebuggerNonUserCode]set { this.targetDeclRefTypeReasonValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 7)]
  public string TargetId { [DebuggerNonUserCode]get { return this.targetIdValue; } [DebuggerNonUserCode]set { this.targetIdValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 8)]
  public int? TargetIdKey { [DebuggerNonUserCode]get { return this.targetIdKeyValue; } [DebuggerNonUserCode]set { this.targetIdKeyValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 9)]
  public string SourceObjectType { [DebuggerNonUserCode]get { return this.sourceObjectTypeValue; } [DebuggerNonUserCode]set { this.sourceObjectTypeValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 10)]
  public string SourceObjectName { [DebuggerNonUserCode]get { return this.sourceObjectNameValue; } [DebuggerNonUserCode]set { this.sourceObjectNameValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 11)]
  public string SourceType { [DebuggerNonUserCode]get { return this.sourceTypeValue; } [DebuggerNonUserCode]set { this.sourceTypeValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 12)]
  public string SourceId { [DebuggerNonUserCode]get { return this.sourceIdValue; } [DebuggerNonUserCode]set { this.sourceIdValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 13)]
  public int? SourceIdKey { [DebuggerNonUserCode]get { return this.sourceIdKeyValue; } [DebuggerNonUserCode]set { this.sourceIdKeyValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 14)]
  public string Source2Id { [DebuggerNonUserCode]get { return this.source2IdValue; } [DebuggerNonUserCode]set { this.source2IdValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 15)]
  public int? Source2IdKey { [DebuggerNonUserCode]get { return this.source2IdKeyValue; } [DebuggerNonUserCode]set { this.source2IdKeyValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 16)]
  public int? SourceLineNo { [DebuggerNonUserCode]get { return this.sourceLineNoValue; } [DebuggerNonUserCode]set { this.sourceLineNoValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 17)]
  public int? SourceDocLineNo { [DebuggerNonUserCode]get { return this.sourceDocLineNoValue; } [DebuggerNonUserCode]set { this.sourceDocLineNoValue = value; } }
  [CompilationMapping(SourceConstructFlags.Field, 18)]
  public string SourceNamespace { [DebuggerNonUserCode]get { return this.sourceNamespaceValue; } [DebuggerNonUserCode]set { this.sourceNamespaceValue = value; } }

  /// <summary>
  /// DynamicDependency keeps every field and property of UsageData when trimming. Reflection-based
  /// readers, such as the %+A formatting in ToString, still see them.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UsageData))]
  public UsageData(string targetObjectType, int? targetObjectId, string targetObjectName, string targetDeclRefType, string targetDataType, string targetEvent, string targetDeclRefTypeReason, string targetId, int? targetIdKey, string sourceObjectType, string sourceObjectName, string sourceType, string sourceId, int? sourceIdKey, string source2Id, int? source2IdKey, int? sourceLineNo, int? sourceDocLineNo, string sourceNamespace)
  {
    // Each argument is stored exactly as given. There is no validation, and null is accepted for
    // every column.
    this.targetObjectTypeValue = targetObjectType;
    this.targetObjectIdValue = targetObjectId;
    this.targetObjectNameValue = targetObjectName;
    this.targetDeclRefTypeValue = targetDeclRefType;
    this.targetDataTypeValue = targetDataType;
    this.targetEventValue = targetEvent;
    this.targetDeclRefTypeReasonValue = targetDeclRefTypeReason;
    this.targetIdValue = targetId;
    this.targetIdKeyValue = targetIdKey;
    this.sourceObjectTypeValue = sourceObjectType;
    this.sourceObjectNameValue = sourceObjectName;
    this.sourceTypeValue = sourceType;
    this.sourceIdValue = sourceId;
    this.sourceIdKeyValue = sourceIdKey;
    this.source2IdValue = source2Id;
    this.source2IdKeyValue = source2IdKey;
    this.sourceLineNoValue = sourceLineNo;
    this.sourceDocLineNoValue = sourceDocLineNo;
    this.sourceNamespaceValue = sourceNamespace;
  }

  /// <summary>
  /// The %+A format prints the record in F# structured layout, one labelled field after another.
  /// Output grows with the number of non-null columns.
  /// </summary>
  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UsageData, string>>(new PrintfFormat<FSharpFunc<UsageData, string>, Unit, string, string, UsageData>("%+A")).Invoke(this);
  }

  public static UsageData CreateEmptyRecord()
  {
    // One null int? is reused for all six nullable integer slots.
    int? csharpEmptyNullableValue; csharpEmptyNullableValue = null;
    
    // Arguments follow constructor order, so every string column and every int? column of the new
    // row starts as null.
    return 
      new UsageData(
        null,
        csharpEmptyNullableValue,
        null,
        null,
        null,
        null,
        null,
        null,
        csharpEmptyNullableValue,
        null,
        null,
        null,
        null,
        csharpEmptyNullableValue,
        null,
        csharpEmptyNullableValue,
        csharpEmptyNullableValue,
        csharpEmptyNullableValue,
        null
      );
  }
  /// <summary>
  /// Forwards this row and declRef to UsageDataLinkExtensions.SetTargetFromDeclarationReference.
  /// The method has no logic of its own.
  /// </summary>
  public void SetTargetDeclarationReference(DeclarationReference declRef)
  {
    UsageDataLinkExtensions.SetTargetFromDeclarationReference(this, declRef);
  }
  /// <summary>
  /// Forwards this row and usageLink to UsageDataLinkExtensions.SetSourceFromLink.
  /// </summary>
  public void SetSource(Link usageLink)
  {
    UsageDataLinkExtensions.SetSourceFromLink(this, usageLink);
  }
}

/// <summary>
/// The header is immutable because its fields are readonly and its properties are get-only.
/// Equality, hashing and ordering therefore stay stable once an instance is placed in a set,
/// dictionary or sorted list.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CsvReportingHeader:
  IEquatable<CsvReportingHeader>, IStructuralEquatable,
  IComparable<CsvReportingHeader>, IComparable, IStructuralComparable
{
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly string typeValue;
  /// <summary>
  /// Timestamp is a DateTimeOffset, so it keeps its offset from UTC along with the instant.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly DateTimeOffset timestampValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly string workspacePathValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly string applicationProfileValue;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public string Type { [System.Diagnostics.DebuggerNonUserCode]get { return this.typeValue; } }
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public System.DateTimeOffset Timestamp { [System.Diagnostics.DebuggerNonUserCode]get { return this.timestampValue; } }
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public string WorkspacePath { [System.Diagnostics.DebuggerNonUserCode]get { return this.workspacePathValue; } }
  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public string ApplicationProfile { [System.Diagnostics.DebuggerNonUserCode]get { return this.applicationProfileValue; } }
  /// <summary>
  /// Same trimming rule as UsageData, applied to this type's members.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CsvReportingHeader))]
  public CsvReportingHeader(string type, DateTimeOffset timestamp, string workspacePath, string applicationProfile) : base()
  {
    this.typeValue = type;
    this.timestampValue = timestamp;
    this.workspacePathValue = workspacePath;
    this.applicationProfileValue = applicationProfile;
  }
  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CsvReportingHeader, string>>(new PrintfFormat<FSharpFunc<CsvReportingHeader, string>, Unit, string, string, CsvReportingHeader>("%+A")).Invoke(this);
  }
  /// <summary>
  /// Orders by Type, then Timestamp, then WorkspacePath, then ApplicationProfile. A later field is
  /// consulted only when all earlier fields tie. For example, Type "A" against "B" is negative
  /// whatever the timestamps are.
  /// </summary>
  public int CompareTo(CsvReportingHeader obj)
  {
    if (this is CsvReportingHeader)
    {
      if (obj is CsvReportingHeader)
      {
        // Ordinal comparison uses raw character codes, not culture rules. So "a" (97) sorts after
        // "B" (66), and a null string sorts before any non-null string.
        var structuralCompare = string.CompareOrdinal(this.typeValue, obj.typeValue);
        if (structuralCompare < 0) { return structuralCompare; } if (structuralCompare > 0) { return structuralCompare; } 
        // Timestamps go through F# generic comparison, which for DateTimeOffset orders by the
        // instant in time.
        var structuralCompare2 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.DateTimeOffset>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.timestampValue, obj.timestampValue);
        if (structuralCompare2 < 0) { return structuralCompare2; } if (structuralCompare2 > 0) { return structuralCompare2; } 
        var structuralCompare3 = string.CompareOrdinal(this.workspacePathValue, obj.workspacePathValue);
        if (structuralCompare3 < 0) { return structuralCompare3; } if (structuralCompare3 > 0) { return structuralCompare3; } 
        return string.CompareOrdinal(this.applicationProfileValue, obj.applicationProfileValue);
      }
      // Reached when obj is null, so a header always sorts after null.
      return 1;
    }
    else
    {
      return obj is CsvReportingHeader
        ? -1
        : 0;
    }
  }
  /// <summary>
  /// The cast throws InvalidCastException for a non-null object of another type. A null argument
  /// passes the cast and returns 1.
  /// </summary>
  public int CompareTo(object obj)
  {
    return CompareTo((CsvReportingHeader)obj);
  }
  /// <summary>
  /// The comparer comp is used only for the timestamp. The three string fields are still compared
  /// ordinally, so a case-insensitive comparer would not change how Type or the paths sort.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    CsvReportingHeader yi = (CsvReportingHeader)obj;
    if (this is CsvReportingHeader)
    {
      if (yi is CsvReportingHeader)
      {
        var structuralCompare = string.CompareOrdinal(this.typeValue, yi.typeValue);
        if (structuralCompare < 0) { return structuralCompare; } if (structuralCompare > 0) { return structuralCompare; } 
        var structuralCompare2 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.DateTimeOffset>(comp, this.timestampValue, yi.timestampValue);
        if (structuralCompare2 < 0) { return structuralCompare2; } if (structuralCompare2 > 0) { return structuralCompare2; } 
        var structuralCompare3 = string.CompareOrdinal(this.workspacePathValue, yi.workspacePathValue);
        if (structuralCompare3 < 0) { return structuralCompare3; } if (structuralCompare3 > 0) { return structuralCompare3; } 
        return string.CompareOrdinal(this.applicationProfileValue, yi.applicationProfileValue);
      }
      return 1;
    }
    else
    {
      return yi is CsvReportingHeader
        ? -1
        : 0;
    }
  }
  /// <summary>
  /// The hash mixes all four fields that Equals checks, so equal headers hash alike. Each step adds
  /// a constant, the field's hash and a shifted copy of the running value. Arithmetic is unchecked,
  /// so overflow wraps.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this is CsvReportingHeader)
    {
      var num = 0;
      int z, num2;
      // Fields are folded in reverse order, starting with ApplicationProfile. Because num is 0,
      // this first step reduces to -1640531527 plus the ApplicationProfile hash. A null string
      // contributes 0 at its step.
      z = -1640531527 + ((this.applicationProfileValue == null) ? 0 : (this.applicationProfileValue).GetHashCode()) + ((num << 6) + (num >> 2));
      z = -1640531527 + ((this.workspacePathValue == null) ? 0 : (this.workspacePathValue).GetHashCode()) + ((z << 6) + (z >> 2));
      // The timestamp hash comes from comp, so a comparer passed in can change how the timestamp
      // contributes.
      z = -1640531527 + Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.timestampValue) + ((z << 6) + (z >> 2));
      // Type is hashed on its own and added last to the mixed value of the other three fields.
      num2 = -1640531527 + ((this.typeValue == null) ? 0 : (this.typeValue).GetHashCode());
      return num2 + ((z << 6) + (z >> 2));
    }

    return 0;
  }
  /// <summary>
  /// Uses F#'s default generic equality comparer. As a result, GetHashCode() and GetHashCode(comp)
  /// agree whenever that comparer is passed.
  /// </summary>
  public sealed override int GetHashCode()
  {
    return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }
  /// <summary>
  /// Checks fields in the same order as CompareTo and returns false at the first mismatch. Only the
  /// timestamp check uses comp.
  /// </summary>
  public bool Equals(CsvReportingHeader obj, IEqualityComparer comp)
  {
    CsvReportingHeader val = this as CsvReportingHeader;
    if (val is CsvReportingHeader)
    {
      CsvReportingHeader csvReportingHeader = obj as CsvReportingHeader;
      if (csvReportingHeader is CsvReportingHeader)
      {
        // string.Equals here is ordinal and case-sensitive. Two null values count as equal, while
        // null against "" does not.
        if (string.Equals(this.typeValue, csvReportingHeader.typeValue))
        {
          if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.DateTimeOffset>(comp, this.timestampValue, csvReportingHeader.timestampValue))
          {
            if (string.Equals(this.workspacePathValue, csvReportingHeader.workspacePathValue))
            {
              return string.Equals(this.applicationProfileValue, csvReportingHeader.applicationProfileValue);
            }
            return false;
          }

          return false;
        }

        return false;
      }

      // Reached when obj is null, so a header never equals null.
      return false;
    }

    return !(obj is CsvReportingHeader);
  }
  /// <summary>
  /// A null argument or a non-header object gives false rather than throwing. This differs from
  /// CompareTo(object), which throws on a foreign type.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp)
  {
    CsvReportingHeader csvReportingHeader = this;
    CsvReportingHeader x_ = obj as CsvReportingHeader;
    return (x_ != null)
      ? csvReportingHeader.Equals(x_, comp)
      : false;
  }
  /// <summary>
  /// Same field-by-field check as the comparer overload, but the timestamp uses F#'s ER equality in
  /// place of a supplied comparer.
  /// </summary>
  public bool Equals(CsvReportingHeader obj)
  {
    CsvReportingHeader val = this;
    if (val is CsvReportingHeader)
    {
      if (obj is CsvReportingHeader)
      {
        if (string.Equals(this.typeValue, obj.typeValue))
        {
          // For DateTimeOffset this compares the instant. Two timestamps naming the same moment
          // under different offsets count as equal, even though the stored offsets differ.
          if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.DateTimeOffset>(this.timestampValue, obj.timestampValue))
          {
            if (string.Equals(this.workspacePathValue, obj.workspacePathValue))
            {
              return string.Equals(this.applicationProfileValue, obj.applicationProfileValue);
            }

            return false;
          }

          return false;
        }

        return false;
      }
      
      return false;
    }
    else
    {
      return !(obj is CsvReportingHeader);
    }
  }
  /// <summary>
  /// Any object that is not a CsvReportingHeader, including null, is unequal. Otherwise the call
  /// goes to the typed Equals.
  /// </summary>
  public sealed override bool Equals(object obj)
  {
    CsvReportingHeader x_ = obj as CsvReportingHeader;
    return (x_ != null)
      ? Equals(x_)
      : false;
  }
}
