/*
 * Records one by-name object reference that could not be resolved in the workspace, as an object
 * type and a name. The two strings are stored as given and exposed read-only under the JSON names
 * objectType and name. Equality, hashing and ordering all use both fields, objectType before name,
 * with ordinal, case-sensitive string rules. This lets lists of these entries inside
 * DiagnosticsDetailInfo sort and compare consistently.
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
  [Description("An object reference (by name) that could not be resolved in the workspace.")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class UnresolvedReferenceEntry : IEquatable<UnresolvedReferenceEntry>, 
  IStructuralEquatable, IComparable<UnresolvedReferenceEntry>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Both fields are read by the properties, equality, hashing and ordering, and each of these
    /// accepts a null value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string objectType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string name;

    [Description("Object type of the unresolved reference.")]
    [JsonPropertyOrder(0)]
    [JsonPropertyName("objectType")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    [DebuggerNonUserCode]
    public string ObjectType => this.objectType;

    [Description("Name of the unresolved reference.")]
    [JsonPropertyOrder(1)]
    [JsonPropertyName("name")]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode]
    public string Name => this.name;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
      | DynamicallyAccessedMemberTypes.NonPublicFields
      | DynamicallyAccessedMemberTypes.PublicProperties
      | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UnresolvedReferenceEntry))]
    public UnresolvedReferenceEntry(string objectType, string name)
    {
      // No trimming or case folding is done, so 'Table' and 'table' stay distinct entries.
      this.objectType = objectType;
      this.name = name;
    }

    /// <summary>
    /// %+A gives a debug view of both fields; it is not the JSON form.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators
      .PrintFormatToString<FSharpFunc<UnresolvedReferenceEntry, string>>(
      new PrintfFormat<FSharpFunc<UnresolvedReferenceEntry, string>, Unit, string, string>(
        "%+A")).Invoke(this);

    /// <summary>
    /// Orders by objectType, then by name, both with CompareOrdinal; a null argument sorts first.
    /// For example, ('table', 'Customer') against ('table', 'Vendor') ties on type, then 'C' (67)
    /// is below 'V' (86), giving a negative result. Because the comparison is ordinal, 'Table'
    /// sorts before 'table'.
    /// </summary>
    public int CompareTo(UnresolvedReferenceEntry obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num;
          num = string.CompareOrdinal(this.objectType, obj.objectType);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          return string.CompareOrdinal(this.name, obj.name);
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
    /// The cast throws InvalidCastException for a foreign type; null yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((UnresolvedReferenceEntry)obj);
    }

    /// <summary>
    /// The comparer is not used: both fields are strings compared ordinally, so the result matches
    /// the typed overload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      var loc = (UnresolvedReferenceEntry)obj;
      if (this != null)
      {
        if ((UnresolvedReferenceEntry)obj != null)
        {
          int num;
          num = string.CompareOrdinal(this.objectType, loc.objectType);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          return string.CompareOrdinal(this.name, loc.name);
        }
        return 1;
      }
      if ((UnresolvedReferenceEntry)obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Hashes name first, then objectType, with the shared shift-and-add step. comp is unused
    /// because both fields are strings, and a null field counts as 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        var num = 0;
        num = -1640531527 + ((this.name != null ? 
          ((object)this.name).GetHashCode() : 0) + (num << 6) + (num >> 2));
        return -1640531527 + ((this.objectType != null ? 
          ((object)this.objectType).GetHashCode() : 0) + (num << 6) + (num >> 2));
      }
      return 0;
    }

    [DebuggerNonUserCode]
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks objectType before name. comp plays no part, so the result matches the plain Equals.
    /// </summary>
    public bool Equals(UnresolvedReferenceEntry obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.objectType, obj.objectType))
          {
            return string.Equals(this.name, obj.name);
          }
          return false;
        }
        return false;
      }
      return !(obj != null);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      var loc = this;
      UnresolvedReferenceEntry obj2 = obj as UnresolvedReferenceEntry;
      if (obj2 != null)
      {
        return loc.Equals(obj2, comp);
      }
      return false;
    }

    /// <summary>
    /// Equal entries hash alike, because GetHashCode reads the same two fields.
    /// </summary>
    public bool Equals(UnresolvedReferenceEntry obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.objectType, obj.objectType))
          {
            return string.Equals(this.name, obj.name);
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
      UnresolvedReferenceEntry obj2 = obj as UnresolvedReferenceEntry;
      if (obj2 != null)
      {
        return this.Equals(obj2);
      }
      return false;
    }
  }
}
