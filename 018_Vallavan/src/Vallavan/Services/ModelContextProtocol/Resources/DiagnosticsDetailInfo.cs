/*
 * Holds one section of a workspace diagnostics report: a section name plus two optional lists, one
 * of DiagnosticEntry parse failures and one of UnresolvedReferenceEntry items. The constructor
 * stores all three values as given and does not check that the list present matches the section
 * name, so callers decide which option to fill. Properties expose the fields with fixed JSON names
 * and order. Equality, hashing and ordering are structural and descend into the lists, where each
 * entry's own Equals, GetHashCode and comparison are used.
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
  [Description("Detail section of workspace diagnostics.")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class DiagnosticsDetailInfo : IEquatable<DiagnosticsDetailInfo>, IStructuralEquatable, 
  IComparable<DiagnosticsDetailInfo>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string section;

    /// <summary>
    /// Filled with Some for the errors section. A Some list may still be empty, and that is not
    /// equal to None.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<FSharpList<DiagnosticEntry>> errors;

    /// <summary>
    /// The counterpart of errors, filled for the unresolved-references section.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<FSharpList<UnresolvedReferenceEntry>> unresolvedReferences;

    /// <summary>
    /// The section name is free text here; the description lists the two values callers are
    /// expected to use.
    /// </summary>
    [Description("Section name ('errors' or 'unresolved-references').")]
    [JsonPropertyOrder(0)]
    [JsonPropertyName("section")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    [DebuggerNonUserCode]
    public string Section => this.section;

    [Description("Per-object parse failures. Present only for the 'errors' section.")]
    [JsonPropertyOrder(1)]
    [JsonPropertyName("errors")]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode]
    public FSharpOption<FSharpList<DiagnosticEntry>> Errors => this.errors;

    [Description("Unresolved by-name references. Present only for the 'unresolved-references' section.")]
    [JsonPropertyOrder(2)]
    [JsonPropertyName("unresolvedReferences")]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    [DebuggerNonUserCode]
    public FSharpOption<FSharpList<UnresolvedReferenceEntry>> UnresolvedReferences => this.unresolvedReferences;

    /// <summary>
    /// Keeps fields and properties from being trimmed, so reflection-based serialization and
    /// printing still reach them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
      | DynamicallyAccessedMemberTypes.NonPublicFields
      | DynamicallyAccessedMemberTypes.PublicProperties
      | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DiagnosticsDetailInfo))]
    public DiagnosticsDetailInfo(string section, FSharpOption<FSharpList<DiagnosticEntry>> errors, 
    FSharpOption<FSharpList<UnresolvedReferenceEntry>> unresolvedReferences)
    {
      // Stored as given: Some for both lists, or None for both, is accepted.
      this.section = section;
      this.errors = errors;
      this.unresolvedReferences = unresolvedReferences;
    }

    /// <summary>
    /// %+A prints the section and the nested lists together with their entries.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators
      .PrintFormatToString<FSharpFunc<DiagnosticsDetailInfo, string>>(new PrintfFormat<
        FSharpFunc<DiagnosticsDetailInfo, string>, Unit, string, string>("%+A")).Invoke(
      this);

    /// <summary>
    /// Orders by section first using ordinal comparison, then by errors, then by
    /// unresolvedReferences, each through F#'s generic comparer. A null argument sorts first and
    /// yields 1. For example, the sections 'errors' and 'unresolved-references' differ at the first
    /// character, and 'e' comes before 'u', so the errors section compares less whatever its lists
    /// hold.
    /// </summary>
    public int CompareTo(DiagnosticsDetailInfo obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num;
          // CompareOrdinal returns a character difference rather than just -1, 0 or 1, so callers
          // should test only the sign.
          num = string.CompareOrdinal(this.section, obj.section);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          // Option lists compare structurally, element by element, through each entry's own
          // comparison.
          int comparisonWithComparerIntrinsic;
          comparisonWithComparerIntrinsic = 
            LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FSharpList<DiagnosticEntry>>>(
              LanguagePrimitives.GenericComparer, this.errors, obj.errors);
          if (comparisonWithComparerIntrinsic < 0)
          {
            return comparisonWithComparerIntrinsic;
          }
          if (comparisonWithComparerIntrinsic > 0)
          {
            return comparisonWithComparerIntrinsic;
          }
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FSharpList<UnresolvedReferenceEntry>>>(
            LanguagePrimitives.GenericComparer, this.unresolvedReferences, obj.unresolvedReferences);
        }
        return 1;
      }
      if (obj != null)
      {
        return -1;
      }
      return 0;
    }

    public int CompareTo(object obj)
    {
      return this.CompareTo((DiagnosticsDetailInfo)obj);
    }

    /// <summary>
    /// Follows the same order as the typed overload but uses the caller's comparer for both lists.
    /// An argument that is not a DiagnosticsDetailInfo makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      var loc = (DiagnosticsDetailInfo)obj;
      if (this != null)
      {
        if ((DiagnosticsDetailInfo)obj != null)
        {
          int num;
          num = string.CompareOrdinal(this.section, loc.section);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          int comparisonWithComparerIntrinsic;
          comparisonWithComparerIntrinsic = 
            LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FSharpList<DiagnosticEntry>>>(
              comp, this.errors, loc.errors);
          if (comparisonWithComparerIntrinsic < 0)
          {
            return comparisonWithComparerIntrinsic;
          }
          if (comparisonWithComparerIntrinsic > 0)
          {
            return comparisonWithComparerIntrinsic;
          }
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FSharpList<UnresolvedReferenceEntry>>>(
            comp, this.unresolvedReferences, loc.unresolvedReferences);
        }
        return 1;
      }
      if ((DiagnosticsDetailInfo)obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Combines unresolvedReferences, then errors, then section, using the same shift-and-add step
    /// and constant as the entry types. The lists are hashed through comp, and the section string
    /// through its own GetHashCode, with null counting as 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        var num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FSharpList<UnresolvedReferenceEntry>>>(
          comp, this.unresolvedReferences) + (num << 6) + (num >> 2));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FSharpList<DiagnosticEntry>>>(
          comp, this.errors) + (num << 6) + (num >> 2));
        return -1640531527 + ((this.section != null ? 
          ((object)this.section).GetHashCode() : 0) + (num << 6) + (num >> 2));
      }
      return 0;
    }

    [DebuggerNonUserCode]
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The section must match exactly, ordinal and case-sensitive, before the lists are compared
    /// through comp. The first mismatch returns false.
    /// </summary>
    public bool Equals(DiagnosticsDetailInfo obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.section, obj.section))
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<FSharpList<DiagnosticEntry>>>(
                  comp, this.errors, obj.errors))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<FSharpList<UnresolvedReferenceEntry>>>(
                comp, this.unresolvedReferences, obj.unresolvedReferences);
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
    /// Null and objects of any other type are unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      var loc = this;
      DiagnosticsDetailInfo obj2 = obj as DiagnosticsDetailInfo;
      if (obj2 != null)
      {
        return loc.Equals(obj2, comp);
      }
      return false;
    }

    /// <summary>
    /// Uses ER equality on the lists, so two sections holding equal entries in the same order are
    /// equal, while the same entries in a different order are not.
    /// </summary>
    public bool Equals(DiagnosticsDetailInfo obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.section, obj.section))
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FSharpList<DiagnosticEntry>>>(
                  this.errors, obj.errors))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FSharpList<UnresolvedReferenceEntry>>>(
                this.unresolvedReferences, obj.unresolvedReferences);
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
      DiagnosticsDetailInfo obj2 = obj as DiagnosticsDetailInfo;
      if (obj2 != null)
      {
        return this.Equals(obj2);
      }
      return false;
    }
  }
}
