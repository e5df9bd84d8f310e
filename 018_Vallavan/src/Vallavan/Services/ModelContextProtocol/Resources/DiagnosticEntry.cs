/*
 * Defines an immutable record for one C/AL object whose parse failed: its object type, an optional
 * numeric ID, its name, and the type and message of the parser's exception. The constructor stores
 * the five values as given, and read-only properties expose them under fixed JSON names and order.
 * Equality and hashing are structural over all five fields. Ordering is handed off to
 * ReloadWorkspaceTasks.DiagnosticsComparers. DiagnosticsDetailInfo carries lists of these entries
 * in its errors section.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Diagnostics;
using System.Text.Json.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

#nullable enable

namespace Vallavan.Services.ModelContextProtocol.Resources
{
  [Serializable]
  [Description("A C/AL object that failed to parse.")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class DiagnosticEntry : IEquatable<DiagnosticEntry>, IStructuralEquatable, 
  IComparable<DiagnosticEntry>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The backing fields are internal and hidden from the debugger. The public properties read
    /// them directly, and equality, hashing and ToString all work on these fields rather than on
    /// the properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string objectType;

    /// <summary>
    /// Optional, so an entry can still be reported for an object that has no numeric ID.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> objectId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string objectName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string exceptionType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string exceptionMessage;

    [Description("Object type (table, codeunit, page, ...).")]
    [JsonPropertyOrder(0)]
    [JsonPropertyName("objectType")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    [DebuggerNonUserCode]
    public string ObjectType => this.objectType;

    [Description("Numeric object ID, when available.")]
    [JsonPropertyOrder(1)]
    [JsonPropertyName("objectId")]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode]
    public FSharpOption<int> ObjectId => this.objectId;

    [Description("Object name.")]
    [JsonPropertyOrder(2)]
    [JsonPropertyName("objectName")]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    [DebuggerNonUserCode]
    public string ObjectName => this.objectName;

    [Description("Exception type raised by the parser.")]
    [JsonPropertyOrder(3)]
    [JsonPropertyName("exceptionType")]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    [DebuggerNonUserCode]
    public string ExceptionType => this.exceptionType;

    [Description("Parse exception message.")]
    [JsonPropertyOrder(4)]
    [JsonPropertyName("exceptionMessage")]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    [DebuggerNonUserCode]
    public string ExceptionMessage => this.exceptionMessage;

    /// <summary>
    /// DynamicDependency keeps this type's fields and properties from being trimmed away, so
    /// reflection-based JSON serialization and %+A printing can still see them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
      | DynamicallyAccessedMemberTypes.NonPublicFields
      | DynamicallyAccessedMemberTypes.PublicProperties
      | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DiagnosticEntry))]
    public DiagnosticEntry(string objectType, FSharpOption<int> objectId, string objectName, 
    string exceptionType, string exceptionMessage)
    {
      // Arguments are stored without null checks or validation. Null strings are still tolerated
      // by hashing, which counts them as 0, and by string.Equals in the equality checks.
      this.objectType = objectType;
      this.objectId = objectId;
      this.objectName = objectName;
      this.exceptionType = exceptionType;
      this.exceptionMessage = exceptionMessage;
    }

    /// <summary>
    /// Formats with F#'s %+A structured printer to give a field-by-field view for debugging and
    /// logs; this text is separate from the JSON shape.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators
      .PrintFormatToString<FSharpFunc<DiagnosticEntry, string>>(new PrintfFormat<
        FSharpFunc<DiagnosticEntry, string>, Unit, string, string>("%+A")).Invoke(this);

    /// <summary>
    /// A null argument sorts before any entry, so the result is 1. Two non-null entries are ordered
    /// by DiagnosticsComparers.CompareDiagnosticEntry, with null passed as its last argument.
    /// </summary>
    public int CompareTo(DiagnosticEntry obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          return ReloadWorkspaceTasks.DiagnosticsComparers.CompareDiagnosticEntry(this, obj, null);
        }
        return 1;
      }
      if (obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException for an argument that is not a DiagnosticEntry. A null
    /// argument casts to null and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((DiagnosticEntry)obj);
    }

    /// <summary>
    /// Uses the same null rules as the typed overload, but forwards the supplied comparer to
    /// CompareDiagnosticEntryWithComparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      var loc = (DiagnosticEntry)obj;
      if (this != null)
      {
        if ((DiagnosticEntry)obj != null)
        {
          return ReloadWorkspaceTasks.DiagnosticsComparers.CompareDiagnosticEntryWithComparer(
            comp, this, loc, null);
        }
        return 1;
      }
      if ((DiagnosticEntry)obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Mixes the fields in reverse declaration order, exceptionMessage first and objectType last.
    /// Each step adds the field's hash and the running value shifted left 6 and right 2 to a fixed
    /// constant. Strings use their own GetHashCode, with null counting as 0, and ignore comp, which
    /// only affects objectId. For example, if exceptionMessage is null, the first step leaves num
    /// equal to the constant alone.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        var num = 0;
        num = -1640531527 + ((this.exceptionMessage != null ? 
          ((object)this.exceptionMessage).GetHashCode() : 0) + (num << 6) + (num >> 2));
        num = -1640531527 + ((this.exceptionType != null ? 
          ((object)this.exceptionType).GetHashCode() : 0) + (num << 6) + (num >> 2));
        num = -1640531527 + ((this.objectName != null ? 
          ((object)this.objectName).GetHashCode() : 0) + (num << 6) + (num >> 2));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(
          comp, this.objectId) + (num << 6) + (num >> 2));
        return -1640531527 + ((this.objectType != null ? 
          ((object)this.objectType).GetHashCode() : 0) + (num << 6) + (num >> 2));
      }
      return 0;
    }

    /// <summary>
    /// Uses F#'s generic equality comparer, so the parameterless hash matches
    /// Equals(DiagnosticEntry).
    /// </summary>
    [DebuggerNonUserCode]
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks the fields in declaration order and returns false at the first difference. Strings
    /// compare ordinally and case-sensitively, and only objectId goes through comp.
    /// </summary>
    public bool Equals(DiagnosticEntry obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.objectType, obj.objectType))
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<
                int>>(comp, this.objectId, obj.objectId))
            {
              if (string.Equals(this.objectName, obj.objectName))
              {
                if (string.Equals(this.exceptionType, obj.exceptionType))
                {
                  return string.Equals(this.exceptionMessage, obj.exceptionMessage);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return !(obj != null);
    }

    /// <summary>
    /// Anything that is not a DiagnosticEntry, including null, is unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      var loc = this;
      DiagnosticEntry obj2 = obj as DiagnosticEntry;
      if (obj2 != null)
      {
        return loc.Equals(obj2, comp);
      }
      return false;
    }

    /// <summary>
    /// Does the same field-by-field check as the comparer overload, but objectId uses F#'s
    /// equivalence-relation equality instead of a caller's comparer.
    /// </summary>
    public bool Equals(DiagnosticEntry obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.objectType, obj.objectType))
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(this.objectId, 
                obj.objectId))
            {
              if (string.Equals(this.objectName, obj.objectName))
              {
                if (string.Equals(this.exceptionType, obj.exceptionType))
                {
                  return string.Equals(this.exceptionMessage, obj.exceptionMessage);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return !(obj != null);
    }

    [DebuggerNonUserCode]
    public sealed override bool Equals(object obj)
    {
      DiagnosticEntry obj2 = obj as DiagnosticEntry;
      if (obj2 != null)
      {
        return this.Equals(obj2);
      }
      return false;
    }
  }
}
