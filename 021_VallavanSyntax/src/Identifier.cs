/*
 * Holds a name spelling together with its source position. Two identifiers are equal only when
 * their positions match and their spellings match ignoring case, and the hash is built the same
 * way so it agrees with that equality.
 */
using System;
using Vallavan.Basis;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;
using System.Text.Json.Serialization;

#nullable enable

namespace Vallavan.Syntax;

[DebuggerDisplay("{DebuggerDisplay}")]
public readonly partial struct Identifier : IEquatable<Identifier>
{
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   internal readonly string spelling;
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   internal readonly Position location;

   public string Name => spelling;
   public Position Position => location;

   public Identifier(string name, Position position)
   {
      spelling = name;
      location = position;
   }

   public override string ToString() => $"{{ Name = \"{spelling}\"; Position = {location} }}";

   public string DebuggerDisplay =>
      StringTypeExtensions.__ne28c53626ae3d2ab7c35f2d7(spelling, Quoting.WhenRequired, FSharpOption<char>.Some('\''));

   bool IEquatable<Identifier>.Equals(Identifier other) =>
      location.Equals(other.location) && string.Equals(spelling, other.spelling, StringComparison.OrdinalIgnoreCase);

   /// <summary>
   /// Uses the case-insensitive string hash so 'Name' and 'NAME' at the same position hash alike; a
   /// null spelling, as in a default struct, contributes 0.
   /// </summary>
   public override int GetHashCode() =>
      HashCode.Combine(location, spelling is null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(spelling));
}
