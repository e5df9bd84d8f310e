/*
 * Defines two record-style types that describe a resource listing: ListResourcesResult carries a
 * count and an F# list of entries, and each ResourceEntry carries five strings written to JSON
 * under fixed names and order. Both types give value semantics (equality, hashing, ordering) over
 * their fields rather than over object identity. ResourceEntry passes its ordering to
 * CompareEntries and its hashing to GetEntryHashCode. ListResourcesResult compares and hashes its
 * count and then its list, so entry semantics flow into the list-level results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace Vallavan.Services.ModelContextProtocol.Tools;
/// <summary>
/// F# callers must reach the nested types and helpers through the ListResourcesMcpData name.
/// </summary>
[RequireQualifiedAccess ()]
public static class ListResourcesMcpData
{
  /// <summary>
  /// Compares the five fields ordinally in the order uri, name, title, description, mimeType, and
  /// returns the first nonzero result. For example, two entries with uri "a" and names "x" and "y"
  /// compare negative on name and never look at the later fields. Ordinal order puts "B" before
  /// "a", and a null string sorts before any non-null one.
  /// </summary>
  internal static int CompareEntries ( ListResourcesMcpData.ResourceEntry entry, ListResourcesMcpData.ResourceEntry other ) =>
    (string.CompareOrdinal ( entry.uri, other.uri ) is var a and ( < 0 or > 0 )) ? a
    : (string.CompareOrdinal ( entry.name, other.name ) is var b and ( < 0 or > 0 )) ? b
    : (string.CompareOrdinal ( entry.title, other.title ) is var c and ( < 0 or > 0 )) ? c
    : (string.CompareOrdinal ( entry.description, other.description ) is var d and ( < 0 or > 0 )) ? d
    : string.CompareOrdinal ( entry.mimeType, other.mimeType );

  /// <summary>
  /// Folds the five field hashes into one int, with a null field adding 0. Arithmetic wraps on
  /// overflow. string.GetHashCode is randomized per process, so these values must not be stored or
  /// compared across runs.
  /// </summary>
  internal static int GetEntryHashCode ( ListResourcesMcpData.ResourceEntry entry )
  {
    int hash = 0;
    // The fold starts from mimeType and ends with uri, the reverse of the comparison order, and
    // changing the order changes every hash. With all fields null, this step gives -1640531527 +
    // (0 + (0 + 0)) = -1640531527.
    hash = -1640531527 + ((entry.mimeType?.GetHashCode () ?? 0) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + ((entry.description?.GetHashCode () ?? 0) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + ((entry.title?.GetHashCode () ?? 0) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + ((entry.name?.GetHashCode () ?? 0) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + ((entry.uri?.GetHashCode () ?? 0) + ((hash << 6) + (hash >> 2)));
    return hash;
  }

  /// <summary>
  /// Result of listing all resources.
  /// </summary>
  [Serializable()]
  [Description ( "Result of listing all resources." )]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ListResourcesResult : IEquatable<ListResourcesMcpData.ListResourcesResult>, System.Collections.IStructuralEquatable, IComparable<ListResourcesMcpData.ListResourcesResult>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Total number of resources.
    /// </summary>
    [JsonPropertyOrder ( 0 )]
    [JsonPropertyName ( "count" )]
    [Description ( "Total number of resources." )]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Count
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get => totalCount;
    }
    /// <summary>
    /// Stored exactly as the constructor receives it; nothing in this type ties it to the length of
    /// resourceList.
    /// </summary>
    [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
    internal int totalCount;
    /// <summary>
    /// All available resources with their metadata.
    /// </summary>
    [JsonPropertyOrder ( 1 )]
    [JsonPropertyName ( "resources" )]
    [Description ( "All available resources with their metadata." )]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Microsoft.FSharp.Collections.FSharpList<ListResourcesMcpData.ResourceEntry> Resources
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get => resourceList;
    }
    /// <summary>
    /// F# immutable list whose elements use ResourceEntry's own equality, hashing and ordering.
    /// </summary>
    [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
    internal Microsoft.FSharp.Collections.FSharpList<ListResourcesMcpData.ResourceEntry> resourceList;
    /// <summary>
    /// Keeps the public and non-public fields and properties from being trimmed, so
    /// reflection-based JSON serialization still finds them.
    /// </summary>
    [DynamicDependency (System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof ( ListResourcesMcpData.ListResourcesResult ) )]
    public ListResourcesResult ( int count, Microsoft.FSharp.Collections.FSharpList<ListResourcesMcpData.ResourceEntry> resources )
    {
      // No validation: a count that disagrees with the list, or a null list, is accepted.
      totalCount = count;
      resourceList = resources;
    }

   /// <summary>
   /// Formats the record with F#'s "%+A" structured printing.
   /// </summary>
   public override string ToString () => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ListResourcesMcpData.ListResourcesResult, string>> ( new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ListResourcesMcpData.ListResourcesResult, string>, Microsoft.FSharp.Core.Unit, string, string, ListResourcesMcpData.ListResourcesResult> ( "%+A" ) ).Invoke ( this );

   /// <summary>
   /// Null sorts first. Otherwise count decides, so a count of 2 sorts before a count of 3 whatever
   /// the lists hold. Only when the counts are equal are the lists compared element by element.
   /// </summary>
   public int CompareTo ( ListResourcesMcpData.ListResourcesResult obj ) => this == null ? (obj == null ? 0 : -1) : (obj == null) ? 1 : (totalCount.CompareTo ( obj.totalCount ) is var a and ( < 0 or > 0 )) ? a : resourceList.CompareTo ( (object)obj.resourceList, LanguagePrimitives.GenericComparer );

   /// <summary>
   /// An argument of another type throws InvalidCastException here. A null argument reaches the
   /// typed overload and yields 1.
   /// </summary>
   public int CompareTo ( object obj ) => CompareTo ( (ListResourcesMcpData.ListResourcesResult)obj );

   /// <summary>
   /// Same ordering as the typed overload, except that the supplied comparer is handed to the list
   /// comparison.
   /// </summary>
   public int CompareTo ( object obj, System.Collections.IComparer comp ) => this == null ? ((ListResourcesMcpData.ListResourcesResult)obj == null ? 0 : -1) : ((ListResourcesMcpData.ListResourcesResult)obj == null ? 1 : (totalCount.CompareTo ( ((ListResourcesMcpData.ListResourcesResult)obj).totalCount ) is var a and ( < 0 or > 0 )) ? a : resourceList.CompareTo ( (object)((ListResourcesMcpData.ListResourcesResult)obj).resourceList, comp ));

   /// <summary>
   /// Combines the list hash and then the count using the same mixing step as GetEntryHashCode.
   /// </summary>
   public int GetHashCode ( System.Collections.IEqualityComparer comp )
   {
     if (this == null)
       return 0;
     int hash = 0;
     hash = -1640531527 + (resourceList.GetHashCode ( comp ) + ((hash << 6) + (hash >> 2)));
     // The count is added as its own value, not through GetHashCode.
     hash = -1640531527 + (totalCount + ((hash << 6) + (hash >> 2)));
     return hash;
   }

   /// <summary>
   /// Routes through the structural overload so that both hash paths agree.
   /// </summary>
   public sealed override int GetHashCode () => GetHashCode ( LanguagePrimitives.GenericEqualityComparer );

   /// <summary>
   /// Equal only when counts match and the lists are equal under the given comparer.
   /// </summary>
   public bool Equals ( Vallavan.Services.ModelContextProtocol.Tools.ListResourcesMcpData.ListResourcesResult obj, System.Collections.IEqualityComparer comp ) => this == null ? obj == null : (obj != null && (totalCount == obj.totalCount && resourceList.Equals ( (object)obj.resourceList, comp )));

   public bool Equals ( object obj, System.Collections.IEqualityComparer comp ) => this.Equals ( obj as Vallavan.Services.ModelContextProtocol.Tools.ListResourcesMcpData.ListResourcesResult, comp );

   /// <summary>
   /// Compares the lists with F# equality-relation semantics, which reach each ResourceEntry's
   /// Equals.
   /// </summary>
   public bool Equals ( ListResourcesMcpData.ListResourcesResult obj ) => this == null ? obj == null : (obj != null && (totalCount == obj.totalCount && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic ( resourceList, obj.resourceList )));

   /// <summary>
   /// A non-matching type becomes null through the as cast, so the result is false rather than an
   /// exception.
   /// </summary>
   public sealed override bool Equals ( object obj ) => this.Equals ( obj as Vallavan.Services.ModelContextProtocol.Tools.ListResourcesMcpData.ListResourcesResult );
  }
  /// <summary>
  /// A resource available from the MCP server.
  /// </summary>
  [Serializable()]
  [Description ( "A resource available from the MCP server." )]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ResourceEntry : IEquatable<ListResourcesMcpData.ResourceEntry>, System.Collections.IStructuralEquatable, IComparable<ListResourcesMcpData.ResourceEntry>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// MCP resource URI. Pass this to read_resource to fetch the content.
    /// </summary>
    [JsonPropertyOrder ( 0 )]
    [JsonPropertyName ( "uri" )]
    [Description ( "MCP resource URI. Pass this to read_resource to fetch the content." )]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Uri
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get => uri;
    }
    /// <summary>
    /// Ranked first by CompareEntries and folded last by GetEntryHashCode.
    /// </summary>
    [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
    internal string uri;
    /// <summary>
    /// Resource name (machine-readable identifier).
    /// </summary>
    [JsonPropertyOrder ( 1 )]
    [JsonPropertyName ( "name" )]
    [Description ( "Resource name (machine-readable identifier)." )]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Name
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get => name;
    }
    [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
    internal string name;
    /// <summary>
    /// Human-readable resource title.
    /// </summary>
    [JsonPropertyOrder ( 2 )]
    [JsonPropertyName ( "title" )]
    [Description ( "Human-readable resource title." )]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Title
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get => title;
    }
    [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
    internal string title;
    /// <summary>
    /// What the resource contains and when to use it.
    /// </summary>
    [JsonPropertyOrder ( 3 )]
    [JsonPropertyName ( "description" )]
    [Description ( "What the resource contains and when to use it." )]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Description
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get => description;
    }
    [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
    internal string description;
    /// <summary>
    /// MIME type of the resource content (e.g., 'text/markdown', 'application/json').
    /// </summary>
    [JsonPropertyOrder ( 4 )]
    [JsonPropertyName ( "mimeType" )]
    [Description ( "MIME type of the resource content (e.g., 'text/markdown', 'application/json')." )]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string MimeType
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get => mimeType;
    }
    [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
    internal string mimeType;
    /// <summary>
    /// Keeps the members that JSON serialization reflects over, as on ListResourcesResult.
    /// </summary>
    [DynamicDependency (System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof ( ListResourcesMcpData.ResourceEntry ) )]
    public ResourceEntry ( string uri, string name, string title, string description, string mimeType )
    {
      // Any of the five values may be null; comparison, hashing and equality all accept null
      // fields.
      this.uri = uri;
      this.name = name;
      this.title = title;
      this.description = description;
      this.mimeType = mimeType;
    }

   /// <summary>
   /// Formats the entry with F#'s "%+A" structured printing.
   /// </summary>
   public override string ToString () => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ListResourcesMcpData.ResourceEntry, string>> ( new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ListResourcesMcpData.ResourceEntry, string>, Microsoft.FSharp.Core.Unit, string, string, ListResourcesMcpData.ResourceEntry> ( "%+A" ) ).Invoke ( this );

   /// <summary>
   /// Handles null here, then defers to CompareEntries for the field-by-field order.
   /// </summary>
   public int CompareTo ( ListResourcesMcpData.ResourceEntry obj ) => this == null ? (obj == null ? 0 : -1) : (obj == null) ? 1 : ListResourcesMcpData.CompareEntries ( this, obj );

   /// <summary>
   /// An argument of another type throws InvalidCastException; null yields 1.
   /// </summary>
   public int CompareTo ( object obj ) => CompareTo ( (ListResourcesMcpData.ResourceEntry)obj );

   /// <summary>
   /// The comparer argument is ignored; the order is always the ordinal one from CompareEntries.
   /// </summary>
   public int CompareTo ( object obj, System.Collections.IComparer comp ) => this == null ? ((ListResourcesMcpData.ResourceEntry)obj == null ? 0 : -1) : ((ListResourcesMcpData.ResourceEntry)obj == null ? 1 : ListResourcesMcpData.CompareEntries ( this, (ListResourcesMcpData.ResourceEntry)obj ));

   /// <summary>
   /// The comparer argument is ignored, so every hash path gives the same value for equal entries.
   /// </summary>
   public int GetHashCode ( System.Collections.IEqualityComparer comp ) => this == null ? 0 : ListResourcesMcpData.GetEntryHashCode ( this );

   public sealed override int GetHashCode () => GetHashCode ( LanguagePrimitives.GenericEqualityComparer );

   /// <summary>
   /// Ordinal string equality on all five fields, with the comparer unused. It is true exactly when
   /// CompareEntries returns 0, which keeps equality, ordering and hashing in agreement.
   /// </summary>
   public bool Equals ( Vallavan.Services.ModelContextProtocol.Tools.ListResourcesMcpData.ResourceEntry obj, System.Collections.IEqualityComparer comp ) => this == null ? obj == null : (obj != null && (string.Equals ( uri, obj.uri ) && (string.Equals ( name, obj.name ) && (string.Equals ( title, obj.title ) && (string.Equals ( description, obj.description ) && string.Equals ( mimeType, obj.mimeType ))))));

   public bool Equals ( object obj, System.Collections.IEqualityComparer comp ) => this.Equals ( obj as Vallavan.Services.ModelContextProtocol.Tools.ListResourcesMcpData.ResourceEntry, comp );

   /// <summary>
   /// Same check as the comparer overload, so both equality paths agree.
   /// </summary>
   public bool Equals ( ListResourcesMcpData.ResourceEntry obj ) => this == null ? obj == null : (obj != null && (string.Equals ( uri, obj.uri ) && (string.Equals ( name, obj.name ) && (string.Equals ( title, obj.title ) && (string.Equals ( description, obj.description ) && string.Equals ( mimeType, obj.mimeType ))))));

   /// <summary>
   /// A non-matching type becomes null through the as cast and compares unequal.
   /// </summary>
   public sealed override bool Equals ( object obj ) => this.Equals ( obj as Vallavan.Services.ModelContextProtocol.Tools.ListResourcesMcpData.ResourceEntry );
  }
}
