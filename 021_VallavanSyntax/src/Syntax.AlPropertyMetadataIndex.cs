/*
 * Gives lookups over AL property metadata. The static properties forward to shared tables in
 * AlPropertyTables. CanonicalizeName returns the table's entry for a name, or the name itself when
 * there is none. BuildIndex turns parsed contexts into a two-level frozen index keyed
 * case-insensitively, first by descriptor and then by property name. AlPropertyMetadataJsonParser
 * reads the context array from a JSON stream, and that array can then be passed to BuildIndex.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Vallavan.Syntax.StartupCode;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  [RequireQualifiedAccess]
  public static class AlPropertyMetadataIndex
  {
    public static FrozenDictionary<string, string> CanonicalPropertyNames => AlPropertyTables.FrozenPropertiesByName;

    internal static Dictionary<string, string> CanonicalNameLookup => AlPropertyTables.PropertiesByName;
    internal static ImmutableArray<AlProperty> ProfileProperties => AlPropertyTables.ImmutableProperties;
    internal static ImmutableArray<AlProperty> ExtendedProperties => AlPropertyTables.SortedProperties;

    /// <summary>
    /// The enumerator is a struct, so the getter hands out a copy. Advancing that copy does not
    /// move the shared cursor until the copy is assigned back through the setter.
    /// </summary>
    internal static ImmutableArray<AlProperty>.Enumerator PropertyCursor
    {
      get => AlPropertyTables.PropertyEnumerator;
      set => AlPropertyTables.PropertyEnumerator = value;
    }

    public static string CanonicalizeName(string name)
    {
      if (CanonicalPropertyNames.TryGetValue(name, out string canonical))
      {
        return canonical;
      }
      return name;
    }

    public static AlPropertyMetadataNdx BuildIndex(ImmutableArray<AlPropertyMetadataContext> metadata)
    {
      var cnames =
        new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

      var outerBuilder = new Dictionary<string, AlPropertyMetadataContextIndex>(StringComparer.OrdinalIgnoreCase);

      foreach (AlPropertyMetadataContext ctx in metadata)
      {
        var innerBuilder =
          new Dictionary<string, AlPropertyMetadata>(StringComparer.OrdinalIgnoreCase);

        foreach (AlPropertyMetadata prop in ctx.propertyItems)
        {
          cnames[prop.NameValue] = prop.NameValue;

          // Keys compare case-insensitively, so two properties in one context whose names differ
          // only in case make Add throw ArgumentException. Descriptors repeated across contexts
          // throw the same way when the outer dictionary is filled.
          innerBuilder.Add(prop.NameValue, prop);
        }

        outerBuilder.Add(ctx.descriptorValue, new AlPropertyMetadataContextIndex(ctx.descriptorValue, innerBuilder.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase)));
      }

      return new AlPropertyMetadataNdx(outerBuilder.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase));
    }
  }

  [RequireQualifiedAccess]
  public static class AlPropertyMetadataJsonParser
  {
    // Async parser using streams
    public static Task<ImmutableArray<AlPropertyMetadataContext>> ParseAsync(Stream stream)
    {
      return JsonSerializer.DeserializeAsync<ImmutableArray<AlPropertyMetadataContext>>(stream).AsTask();
    }
  }
}
