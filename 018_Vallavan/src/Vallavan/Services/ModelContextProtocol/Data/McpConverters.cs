using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Data;

[AbstractClass]
public abstract class McpDuConverter<T> : JsonConverter<T>
{
  internal string discriminator;
  internal UnionCaseInfo[] cases;

  public string Discriminator => this.discriminator;

  public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
  {
    // Public and NonPublic are both passed so that unions whose case constructors are not public
    // can still be read; without them such values would make this call throw.
    var matched = FSharpValue.GetUnionFields(value, typeof(T), FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic));

    var members = matched.Item2;

    var unionCase = matched.Item1;

    writer.WriteStartObject();
    // The case name is written as the first property, so a reader sees which case it is before any
    // of the case's fields.
    writer.WriteString(this.Discriminator, McpDuConverter.camelCase(unionCase.Name));

    // write each field
    // the case's fields and the values returned for it share the same order,
    // so the field index is used to pick the matching value.
    foreach (var (i, fieldMember) in unionCase.GetFields().Index())
    {
      var item = members[i];

      // Option fields are unwrapped here rather than handed to the serializer, so the JSON holds
      // the inner value itself and not a wrapper object.
      if (McpDuConverter.isOption(fieldMember.PropertyType))
      {
        // An option type has exactly one generic argument, and the inner value is serialized as
        // that type.
        var innerType = fieldMember.PropertyType.GetGenericArguments()[0];
        var optionCases = FSharpType.GetUnionCases(fieldMember.PropertyType, null);

        var optionMatched = FSharpValue.GetUnionFields(item, fieldMember.PropertyType, null);
        var optionMembers = optionMatched.Item2;
        var optionUnionCase = optionMatched.Item1;

        // Both the reference option and the value option are handled; any other case name, None or
        // ValueNone, writes nothing at all, not even the property name.
        if (string.Equals(optionUnionCase.Name, "Some") || string.Equals(optionUnionCase.Name, "ValueSome"))
        {
          // The property name is written only after the value is known to be present, so an absent
          // field leaves no dangling name in the object.
          writer.WritePropertyName(McpDuConverter.fieldWireName(fieldMember));
          JsonSerializer.Serialize(writer, optionMembers[0], innerType, options);
        }

        // a None or ValueNone field is left out
        continue;
      }

      writer.WritePropertyName(McpDuConverter.fieldWireName(fieldMember));

      // The declared field type is passed rather than the runtime type, so the options' converter
      // for that declared type is the one used.
      JsonSerializer.Serialize(writer, item, fieldMember.PropertyType, options);
    }

    writer.WriteEndObject();
  }
}

/// Implements the standardized JSON-RPC Error response. Provides the protocol with exhaustive states
/// to continue, request again, or initiate a silent/user-visible retry.
///
/// Based of MCP Json Error Reply Spec
/// https://modelcontextprotocol.io/specification/2025-11-25/schema#errorobject
[System.Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class McpError : IEquatable<McpError>, System.Collections.IStructuralEquatable, IComparable<McpError>, IComparable, System.Collections.IStructuralComparable
{
  public static class Tags
  {
    public const int UnknownError = 0;
    public const int SourceFileNotFound = 1;
    public const int InvalidPath = 2;
    public const int CalObjectNotFound = 3;
    public const int DeclarationNotFound = 4;
    public const int MissingRequiredProperty = 5;
    public const int WorkspaceReloading = 6;
    public const int WorkspaceLoadFailed = 7;
    public const int InvalidRequest = 8;
    public const int FeatureNotLicensed = 9;
    public const int InvalidPattern = 10;
  }

  /// <summary>
  /// Only the tag is stored, so two values with the same tag cannot be told apart; every case
  /// carries no fields.
  /// </summary>
  [DebuggerNonUserCode]
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(McpError))]
  internal McpError(int _tag)
  {
    // The tag is the case's position in declaration order, 0 for UnknownError up to 10 for
    // InvalidPattern. Moving a case changes its tag, its Is test and its sort order.
    this._tag = _tag;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// An unknown error type was returned by the API, we don't know what the state of this
  /// request is, so by default retry unless you have logic that can double check
  /// data consistency based on the command you previously ran.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError UnknownError { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_UnknownError; } } 
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsUnknownError { [DebuggerNonUserCode] get { return this.Tag == 0; } }

  /// <summary>
  /// Each case is a single shared instance built once, so the static properties always return the
  /// same object for a given case.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_UnknownError = new McpError(0);

  /// <summary>
  /// The submitted source file did not exist on the file-system.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError SourceFileNotFound { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_SourceFileNotFound; } } 
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsSourceFileNotFound { [DebuggerNonUserCode] get { return this.Tag == 1; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_SourceFileNotFound = new McpError(1);

  /// <summary>
  /// A filepath was submitted, but must not have been valid to access the filesystem.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError InvalidPath { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_InvalidPath; } } 
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsInvalidPath { [DebuggerNonUserCode] get { return this.Tag == 2; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_InvalidPath = new McpError(2);

  /// <summary>
  /// The CAL object id did not occur in the current workspace.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError CalObjectNotFound { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique_CalObjectNotFound; } } 
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsCalObjectNotFound { [DebuggerNonUserCode] get { return this.Tag == 3; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_CalObjectNotFound = new McpError(3);

  /// <summary>
  /// The given symbol or declaration did not get found in the workspace
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError DeclarationNotFound { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 4)] get { return _unique_DeclarationNotFound; } } 
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsDeclarationNotFound { [DebuggerNonUserCode] get { return this.Tag == 4; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_DeclarationNotFound = new McpError(4);

  /// <summary>
  /// Indicates that you've queried about a declaration and have not yet provided enough
  /// information to continue deciding.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError MissingRequiredProperty { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 5)] get { return _unique_MissingRequiredProperty; } } 
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsMissingRequiredProperty { [DebuggerNonUserCode] get { return this.Tag == 5; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_MissingRequiredProperty = new McpError(5);

  /// <summary>
  /// You've submitted a query while the server is asynchronously reloading the workspace,
  /// either because files changed in the workspace, or because of a manual reload submission.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError WorkspaceReloading { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 6)] get { return _unique_WorkspaceReloading; } } 
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsWorkspaceReloading { [DebuggerNonUserCode] get { return this.Tag == 6; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_WorkspaceReloading = new McpError(6);

  /// <summary>
  /// Could not load the workspace for some reason.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError WorkspaceLoadFailed { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 7)] get { return _unique_WorkspaceLoadFailed; } }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsWorkspaceLoadFailed { [DebuggerNonUserCode] get { return this.Tag == 7; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_WorkspaceLoadFailed = new McpError(7);

  /// <summary>
  /// When you submit a workspace request, the workspace may still not be 'ready', in which,
  /// the search space would appear empty (whatever the request is querying for).
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError InvalidRequest { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 8)] get { return _unique_InvalidRequest; } }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsInvalidRequest { [DebuggerNonUserCode] get { return this.Tag == 8; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_InvalidRequest = new McpError(8);

  /// <summary>
  /// The underlying program/workspace attempted to call a feature in the core engine
  /// that exists, but the license failed the minimal required level, or model-count.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError FeatureNotLicensed { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 9)] get { return _unique_FeatureNotLicensed; } }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsFeatureNotLicensed { [DebuggerNonUserCode] get { return this.Tag == 9; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_FeatureNotLicensed = new McpError(9);

  /// <summary>
  /// The caller has submitted a regex pattern that causes the regex engine to throw.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static McpError InvalidPattern { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 10)] get { return _unique_InvalidPattern; } } 
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsInvalidPattern { [DebuggerNonUserCode] get { return this.Tag == 10; } }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly McpError _unique_InvalidPattern = new McpError(10);

  /// <summary>
  /// Tag ranges from 0 to 10 and matches the index given in each case's CompilationMapping
  /// attribute.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public int Tag { [DebuggerNonUserCode] get { return this._tag; } }

  [System.Runtime.CompilerServices.SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() { return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<McpError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }

  public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<McpError, string>, Unit, string, string, McpError>("%+A")).Invoke(this); }

  public int CompareTo(McpError obj)
  {
      if (this is null)
      { 
          if (obj is null) { return 0; } else { return -1; }
      }
      else
      {
          if (obj is null) 
          { 
              return 1; 
          }
          else
          {
              // Values order by tag, which is declaration order, so UnknownError sorts before
              // every other case and InvalidPattern after all of them.
              int tag1 = this._tag;
              int tag2 = obj._tag;
              if (tag1 == tag2) 
              {
                  return 0;
              } 
              else 
              {
                  /* If tags are different then compare their tags */
                  return tag1 - tag2;
              }
          }
      }
  }

  /// <summary>
  /// The cast throws InvalidCastException when obj is neither null nor an McpError.
  /// </summary>
  public int CompareTo(object obj) { return this.CompareTo(((McpError)obj)); }

  public int CompareTo(object obj, System.Collections.IComparer comp)
  {
      // The cast runs before any null check, so an argument of another type throws here even when
      // the comparer would not be used; the comparer itself is never consulted because tags alone
      // decide the order.
      var objTyped = ((McpError)obj);
      if (this is null)
      {
          if ((obj as McpError) is null)
          { 
              return 0; 
          } 
          else 
          {
              return -1; 
          }
      }
      // A non-null value always sorts after null.
      if ((obj as McpError) is null) 
      {
          return 1;
      }
      else
      {
          int tag1 = this._tag;
          int tag2 = objTyped._tag;
          if (tag1 == tag2) 
          {
              return 0;
          } 
          else 
          {
              /* If tags are different then compare their tags */
              return tag1 - tag2;
          }
      }
  }

  /// <summary>
  /// The hash is the tag itself, so equal cases hash alike, which keeps it consistent with Equals
  /// comparing tags only.
  /// </summary>
  public int GetHashCode(System.Collections.IEqualityComparer comp) { return this is null ? 0 : this._tag; }

  /// <summary>
  /// The generic equality comparer is passed only to satisfy the signature; the hash never depends
  /// on it.
  /// </summary>
  public sealed override int GetHashCode() { return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

  /// <summary>
  /// The comparer is ignored because there are no fields to compare, only the tag.
  /// </summary>
  public bool Equals(McpError obj, System.Collections.IEqualityComparer comp)
  {
      if (this is null)
      {
          return obj is null;
      }
      if (obj is null)
      {
          return false;
      }
      int tag1 = this._tag;
      int tag2 = obj._tag;
      return tag1 == tag2;
  }

  /// <summary>
  /// Anything that is not an McpError becomes null here and so compares unequal to this value.
  /// </summary>
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) { return this.Equals(obj as McpError, comp); }

  public bool Equals(McpError obj)
  {
      if (this is null)
      {
          return obj is null;
      }
      if (obj is null)
      {
          return false;
      }
      int tag1 = this._tag;
      int tag2 = obj._tag;
      return tag1 == tag2;
  }

  /// <summary>
  /// Any object of another type compares unequal rather than throwing, unlike CompareTo(object).
  /// </summary>
  public sealed override bool Equals(object obj) { return this.Equals(obj as McpError); }
}
