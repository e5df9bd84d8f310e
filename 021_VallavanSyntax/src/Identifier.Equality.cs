using System;
using System.Collections;

namespace Vallavan.Syntax;

public readonly partial struct Identifier
{
   /// <summary>An identifier that stands at no source position.</summary>
   public Identifier(string name) : this(name, new Position(0, 0, 0, 0)) { }

   /// <summary>The empty identifier (no name, no position), shared by unnamed nodes.</summary>
   public static readonly Identifier empty = new Identifier(string.Empty);

   /// <summary>The name as written, without quotes.</summary>
   public string Format => spelling ?? string.Empty;

   /// <summary>Orders by name, ignoring case, then by position.</summary>
   public int CompareTo(Identifier other, IComparer comp)
   {
      var c = string.Compare(spelling, other.spelling, StringComparison.OrdinalIgnoreCase);
      return c != 0 ? c : location.StartOffset.CompareTo(other.location.StartOffset);
   }

   public bool Equals(object obj, IEqualityComparer comp) => obj is Identifier other && ((IEquatable<Identifier>)this).Equals(other);
   public int GetHashCode(IEqualityComparer comp) => HashCode.Combine(StringComparer.OrdinalIgnoreCase.GetHashCode(spelling ?? ""), location);
}
