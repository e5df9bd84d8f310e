/*
 * Helpers for reading symbol reference data. A JSON position becomes a Position with only offsets
 * filled, and an element's optional extent becomes a zero- or one-item array. A section name such
 * as "Pages" maps to an ObjectType, and a string search finds the n-th occurrence of a character.
 * GetExtentPositions is the only method that calls another, going through ToPosition.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference
{
  public static class Extensions
  {
    /// <summary>
    /// The string argument is ignored. The first two Position arguments are always 0 and the last
    /// two are the start offset and start plus length, so StartIndex 10 with Length 5 gives 10 and
    /// 15.
    /// </summary>
    public static Position ToPosition(this JsonPosition position, string _)
    {
      var stIx = position.StartIndex;
      return new Position(0, 0, stIx, stIx + position.Length);
    }

    /// <summary>
    /// Returns an empty array instead of failing when the element has no extent, so callers can
    /// iterate the result without checking first.
    /// </summary>
    public static ImmutableArray<Position> GetExtentPositions(this JsonPositionedElement element)
    {
      var extent = element.TryExtent;
      return extent.IsSome
        ? ImmutableArray.Create(extent.Value.ToPosition("extent"))
        : ImmutableArray<Position>.Empty;
    }

    /// <summary>
    /// Compares the whole section text case-insensitively against a fixed list of plural names, so
    /// "pages" and "PAGES" both give Page. A partial or unknown name such as "Page" yields None.
    /// The names do not all map by dropping a trailing s: DotNetPackages gives DotNet and EnumTypes
    /// gives Enum.
    /// </summary>
    public static FSharpOption<ObjectType> ParseObjectType(ReadOnlySpan<char> section)
    {
      if (section.Equals("Tables", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.Table);
      if (section.Equals("Codeunits", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.Codeunit);
      if (section.Equals("Pages", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.Page);
      if (section.Equals("PageExtensions", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.PageExtension);
      if (section.Equals("PageCustomizations", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.PageCustomization);
      if (section.Equals("TableExtensions", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.TableExtension);
      if (section.Equals("Reports", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.Report);
      if (section.Equals("ReportExtensions", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.ReportExtension);
      if (section.Equals("XmlPorts", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.XmlPort);
      if (section.Equals("Queries", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.Query);
      if (section.Equals("Profiles", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.Profile);
      if (section.Equals("ProfileExtensions", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.ProfileExtension);
      if (section.Equals("ControlAddIns", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.ControlAddIn);
      if (section.Equals("EnumTypes", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.Enum);
      if (section.Equals("EnumExtensionTypes", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.EnumExtension);
      if (section.Equals("DotNetPackages", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.DotNet);
      if (section.Equals("Interfaces", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.Interface);
      if (section.Equals("PermissionSets", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.PermissionSet);
      if (section.Equals("PermissionSetExtensions", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.PermissionSetExtension);
      if (section.Equals("Entitlements", StringComparison.OrdinalIgnoreCase))
        return FSharpOption<ObjectType>.Some(ObjectType.Entitlement);
      return FSharpOption<ObjectType>.None;
    }

    /// <summary>
    /// The index of the n-th (1-based) occurrence of c in text, or -1 when text holds fewer; for
    /// "A,B,C" and ',' the 2nd occurrence is at 3.
    /// </summary>
    public static int indexOf(this string text, char c, int n)
    {
      // Starting at -1 makes the first search begin at index 0. Each pass then resumes one past
      // the previous hit.
      var index = -1;
      for (var found = 0; found < n; found++)
      {
        index = text.IndexOf(c, index + 1);
        // Stops as soon as a search fails, so asking for the 4th comma in "A,B,C" returns -1. When
        // n is 0 or negative the loop never runs and -1 is returned.
        if (index < 0)
          return -1;
      }
      return index;
    }
  }
}
