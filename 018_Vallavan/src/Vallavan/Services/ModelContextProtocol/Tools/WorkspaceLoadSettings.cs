/*
 * Holds the six values a workspace was loaded with and gives them value semantics, so two load
 * results can be tested for sameness, sorted and used as dictionary keys. The constructor stores
 * each value as given, and the read-only properties expose them to JSON serialization in a fixed
 * order under camelCase names. Equals compares all six fields with ordinal string equality.
 * Ordering and hashing start from the host and then defer to
 * ReloadWorkspaceTasks.WorkspaceLoadSettingsComparer, so that helper and the Equals methods must
 * stay in step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using System.Text.Json.Serialization;

namespace Vallavan.Services.ModelContextProtocol.Tools
{
  /// <summary>
  /// Sealed, so equality never has to account for a subclass; the comparison interfaces let it
  /// serve as a key in sorted and hashed collections.
  /// </summary>
  [Serializable]
  [Description("The settings the workspace was loaded with. Two servers over the same objects answer alike only when these match.")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class WorkspaceLoadSettings
    : IEquatable<WorkspaceLoadSettings>,
    IStructuralEquatable,
    IComparable<WorkspaceLoadSettings>,
    IComparable,
    IStructuralComparable
  {
    /// <summary>
    /// Backing fields that the equality and comparison code reads directly rather than through the
    /// properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string host;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string encoding;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int codePage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string fileIncludeFilter;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string fileExcludeFilter;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string directoryExcludeFilter;

    /// <summary>
    /// JsonPropertyOrder 0 to 5 fixes the order in which the six values appear in serialized
    /// output, and it matches the constructor's parameter order.
    /// </summary>
    [Description("The host that loaded the workspace: 'cli' for the SelviTo MCP server, whose values come from its startup flags, or 'desktop' for the Prism app, whose values come from its settings.")]
    [JsonPropertyOrder(0)]
    [JsonPropertyName("host")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Host
    {
      [DebuggerNonUserCode]
      get
      {
        return this.host;
      }
    }

    [Description("Text encoding the object files were read with.")]
    [JsonPropertyOrder(1)]
    [JsonPropertyName("encoding")]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Encoding
    {
      [DebuggerNonUserCode]
      get
      {
        return this.encoding;
      }
    }

    [Description("Code page of that encoding.")]
    [JsonPropertyOrder(2)]
    [JsonPropertyName("codePage")]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int CodePage
    {
      [DebuggerNonUserCode]
      get
      {
        return this.codePage;
      }
    }

    [Description("Directory stores: only files whose name matches were loaded. Empty: every file.")]
    [JsonPropertyOrder(3)]
    [JsonPropertyName("fileIncludeFilter")]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string FileIncludeFilter
    {
      [DebuggerNonUserCode]
      get
      {
        return this.fileIncludeFilter;
      }
    }

    [Description("Directory stores: files whose name matches were skipped. Empty: none.")]
    [JsonPropertyOrder(4)]
    [JsonPropertyName("fileExcludeFilter")]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string FileExcludeFilter
    {
      [DebuggerNonUserCode]
      get
      {
        return this.fileExcludeFilter;
      }
    }

    [Description("Directory stores: directories whose name matches were skipped. Empty: none.")]
    [JsonPropertyOrder(5)]
    [JsonPropertyName("directoryExcludeFilter")]
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public string DirectoryExcludeFilter
    {
      [DebuggerNonUserCode]
      get
      {
        return this.directoryExcludeFilter;
      }
    }

    /// <summary>
    /// The DynamicDependency keeps every field and property from being trimmed, so code that
    /// reflects over them, such as serialization, still finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceLoadSettings))]
    public WorkspaceLoadSettings(
      string host,
      string encoding,
      int codePage,
      string fileIncludeFilter,
      string fileExcludeFilter,
      string directoryExcludeFilter)
    {
      // No value is checked here; null strings are kept and later count as equal to other nulls.
      this.host = host;
      this.encoding = encoding;
      this.codePage = codePage;
      this.fileIncludeFilter = fileIncludeFilter;
      this.fileExcludeFilter = fileExcludeFilter;
      this.directoryExcludeFilter = directoryExcludeFilter;
    }

    /// <summary>
    /// "%+A" prints the record with each field named, for logs and debugging.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceLoadSettings, string>>(new PrintfFormat<FSharpFunc<WorkspaceLoadSettings, string>, Unit, string, string, WorkspaceLoadSettings>("%+A")).Invoke(this);
    }

    public int CompareTo(WorkspaceLoadSettings obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // Host is compared ordinally first, so "cli" sorts before "desktop" whatever the other
          // values are, and only on a tie does the shared comparer decide. A null argument returns
          // 1, so null sorts before any value.
          int num = string.CompareOrdinal(this.host, obj.host);
          return num != 0 ? num : ReloadWorkspaceTasks.WorkspaceLoadSettingsComparer.CompareSettings(this, obj, null);
        }
        else
          return 1;
      }
      else
        return obj != null ? -1 : 0;
    }

    /// <summary>
    /// A non-null argument of another type makes the cast throw InvalidCastException, while null
    /// passes through as a null settings value.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((WorkspaceLoadSettings) obj);
    }

    /// <summary>
    /// Uses the same host-first order as the typed overload, but ties go to CompareSettingsDirect
    /// rather than CompareSettings.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      WorkspaceLoadSettings other = (WorkspaceLoadSettings) obj;
      if (this != null)
      {
        if ((WorkspaceLoadSettings) obj != null)
        {
          int num = string.CompareOrdinal(this.host, other.host);
          return num != 0 ? num : ReloadWorkspaceTasks.WorkspaceLoadSettingsComparer.CompareSettingsDirect(this, other, null);
        }
        else
          return 1;
      }
      else
        return (WorkspaceLoadSettings) obj != null ? -1 : 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      // The hash comes wholly from the shared comparer, not from the comp argument. Two values
      // that are equal under Equals must get equal hashes from it, or dictionary lookups miss.
      return this == null ? 0 : ReloadWorkspaceTasks.WorkspaceLoadSettingsComparer.ComputeSettingsHash(this, null);
    }

    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Fields are checked in declaration order, and the first mismatch returns false. The static
    /// string.Equals is ordinal and case-sensitive: "utf-8" and "UTF-8" differ, and two null
    /// filters match. An empty filter and a null filter do not match.
    /// </summary>
    public bool Equals(WorkspaceLoadSettings obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.host, obj.host))
          {
            if (string.Equals(this.encoding, obj.encoding))
            {
              // The code page is compared separately from the encoding name, so the same name with
              // a different code page counts as different settings.
              if (this.codePage == obj.codePage)
              {
                if (string.Equals(this.fileIncludeFilter, obj.fileIncludeFilter))
                {
                  if (string.Equals(this.fileExcludeFilter, obj.fileExcludeFilter))
                    return string.Equals(this.directoryExcludeFilter, obj.directoryExcludeFilter);
                  else
                    return false;
                }
                else
                  return false;
              }
              else
                return false;
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Anything that is not a WorkspaceLoadSettings, null included, is unequal; otherwise the typed
    /// overload decides.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      WorkspaceLoadSettings obj1 = this;
      WorkspaceLoadSettings workspaceLoadSettings;
      if ((workspaceLoadSettings = obj as WorkspaceLoadSettings) != null)
        return obj1.Equals(workspaceLoadSettings, comp);
      else
        return false;
    }

    /// <summary>
    /// Applies the same field-by-field rule as the comparer overload and is used by IEquatable
    /// callers such as dictionaries, so the two must change together.
    /// </summary>
    public bool Equals(WorkspaceLoadSettings obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.host, obj.host))
          {
            if (string.Equals(this.encoding, obj.encoding))
            {
              if (this.codePage == obj.codePage)
              {
                if (string.Equals(this.fileIncludeFilter, obj.fileIncludeFilter))
                {
                  if (string.Equals(this.fileExcludeFilter, obj.fileExcludeFilter))
                    return string.Equals(this.directoryExcludeFilter, obj.directoryExcludeFilter);
                  else
                    return false;
                }
                else
                  return false;
              }
              else
                return false;
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Falls to the typed Equals for a settings instance and returns false for any other object or
    /// for null.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      WorkspaceLoadSettings workspaceLoadSettings;
      if ((workspaceLoadSettings = obj as WorkspaceLoadSettings) != null)
        return this.Equals(workspaceLoadSettings);
      else
        return false;
    }
  }
}
