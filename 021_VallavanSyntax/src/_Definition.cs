/*
 * Provides name rules: two names are equivalent when equal under ordinal case-insensitive
 * comparison, and a property counts as translatable when it is named caption or tooltip in any
 * letter case.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#nullable enable

namespace Vallavan.Syntax;

using Basis;
using Vallavan.Basis;

public static class NameRules
{
   public static bool EquivalentNames(string name1, string name2) =>
      string.Equals(name1, name2, StringComparison.OrdinalIgnoreCase);

   public static bool IsTranslatableProperty(ReadOnlySpan<char> propertyName) =>
      MemoryExtensions.Equals(propertyName, "caption", StringComparison.OrdinalIgnoreCase) ||
      MemoryExtensions.Equals(propertyName, "tooltip", StringComparison.OrdinalIgnoreCase);
}
