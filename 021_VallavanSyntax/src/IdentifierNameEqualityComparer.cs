/*
 * Compares identifiers by spelling alone, ignoring both case and position, so the same name
 * written at two places counts as equal; Instance hands out one shared comparer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#nullable enable

namespace Vallavan.Syntax;

using Basis;
using Vallavan.Basis;

public sealed class IdentifierNameEqualityComparer : EqualityComparer<Identifier>
{
   public static IEqualityComparer<Identifier> Instance => instance;

   internal static IEqualityComparer<Identifier> instance = new IdentifierNameEqualityComparer();

   internal static int initialized;

   public override
   bool Equals(Identifier id1, Identifier id2) =>
      string.Equals(id1.spelling, id2.spelling, StringComparison.OrdinalIgnoreCase);
   /// <summary>
   /// Hashes with the same case-insensitive comparer used by Equals so that equal names always hash
   /// alike.
   /// </summary>
   public override int GetHashCode(Identifier id) =>
      StringComparer.OrdinalIgnoreCase.GetHashCode(id.spelling);
}
