/*
 * Represents a dotted name as an immutable array of identifiers, with views that split off the
 * last part, the leading qualifiers or the first part, and builders that extend it. Equality and
 * hashing look only at spellings, case-insensitively, through the name comparer, so positions
 * never affect whether two names match. ToAlString rebuilds the dotted text, optionally passing
 * each part through a quoting helper.
 */
using System;
using Vallavan.Basis;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Unit = Microsoft.FSharp.Core.Unit;
using ZString = Cysharp.Text.ZString;
using System.Text.Json.Serialization;

#nullable enable

namespace Vallavan.Syntax;

[DebuggerDisplay("{DebuggerDisplay}")]
public readonly struct QualifiedName : IEquatable<QualifiedName>
{
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   internal readonly ImmutableArray<Identifier> parts;

   public ImmutableArray<Identifier> Identifiers => parts;

   public QualifiedName(ImmutableArray<Identifier> identifiers)
   {
      parts = identifiers;
   }

   public override string ToString() => $"{{ Identifiers = [{string.Join("; ", Identifiers)}] }}";

   public int Length => Identifiers.Length;
   public bool HasQualifiers => Identifiers.Length > 1;
   /// <summary>
   /// For A.B.C both qualifier properties give A.B; with a single part TryQualifiers yields
   /// ValueNone while Qualifiers falls back to a factory result.
   /// </summary>
   public FSharpValueOption<QualifiedName> TryQualifiers =>
      Identifiers.Length > 1
         ? FSharpValueOption<QualifiedName>.NewValueSome(new QualifiedName(Identifiers[..^1]))
         : FSharpValueOption<QualifiedName>.ValueNone;
   public QualifiedName Qualifiers =>
      Identifiers.Length > 1
         ? new QualifiedName(Identifiers[..^1])
         : global::Vallavan.Syntax.StartupCode.QualifiedName.NoQualifierFactory.Instance.Invoke(null!);
   /// <summary>
   /// Index ^1 needs at least one identifier, so on an empty or default array these members throw.
   /// </summary>
   public QualifiedName Unqualified => new(Identifiers[^1..]);
   public Identifier UnqualifiedId => Identifiers[^1];

   public bool HasUnqualifiedName(ReadOnlySpan<char> name) =>
      MemoryExtensions.Equals(Identifiers[^1].Name, name, StringComparison.OrdinalIgnoreCase);
   public bool HasUnqualifiedName(Identifier name) =>
      MemoryExtensions.Equals(name.Name, Identifiers[^1].Name, StringComparison.OrdinalIgnoreCase);

   public QualifiedName Append(Identifier id) => new(Identifiers.Add(id));
   /// <summary>
   /// Drops the first identifier, so A.B.C becomes B.C; an empty name puts the range out of bounds
   /// and throws.
   /// </summary>
   public QualifiedName Tail => new(Identifiers[1..^0]);
   /// <summary>
   /// Keeps the first count identifiers; a count above Length throws.
   /// </summary>
   public QualifiedName Take(int count) => new(Identifiers[0..count]);

   public override bool Equals(object? other) =>
      other is QualifiedName qn && ((IEquatable<QualifiedName>) this).Equals(qn);
   public override int GetHashCode()
   {
      // Seeds with a fixed constant and folds in each part's case-insensitive hash in order, so
      // A.B and B.A hash differently while a.b and A.B hash alike, agreeing with the equality
      // below.
      var hash = 382619;
      foreach (var id in Identifiers)
         hash = HashCode.Combine(hash, StringComparer.OrdinalIgnoreCase.GetHashCode(id.Name));
      return hash;
   }

   public string DebuggerDisplay => ToAlString(FSharpOption<char>.Some('\''));
   public string ToAlString([OptionalArgument] FSharpOption<char>? escapeChar = null)
   {
      using var sb = ZString.CreateStringBuilder();
      var first = true;
      foreach (var id in Identifiers)
      {
         if (first) first = false;
         else sb.Append('.');
         // With an escape character each part goes through AlQuoting.QuotedWhenRequiredWith;
         // without one, the parts are joined raw.
         if (escapeChar is { } esc)
            sb.Append(AlQuoting.QuotedWhenRequiredWith(id.Name, esc.Value));
         else
            sb.Append(id.Name);
      }
      return sb.ToString();
   }

   public static QualifiedName Of(ImmutableArray<Identifier> b) => new(b);
   public static QualifiedName Of(Identifier id) => new([id]);
   public static QualifiedName Of(FSharpList<Identifier> ids) => new([.. ids]);
   public static QualifiedName Of(IEnumerable<Identifier> ids) => new([.. ids]);
   public static QualifiedName Of(params Identifier[] ids) => new([.. ids]);
   bool IEquatable<QualifiedName>.Equals(QualifiedName other) =>
      this.Identifiers.Length == other.Identifiers.Length && MemoryExtensions.SequenceEqual(this.Identifiers.AsSpan(), other.Identifiers.AsSpan(), IdentifierNameEqualityComparer.Instance);
}
