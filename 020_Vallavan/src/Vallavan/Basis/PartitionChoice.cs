using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Which side of a partition an item goes to: Match (Tag 0) or Mismatch (Tag 1).
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class PartitionChoice<TMatch, TMismatch> : IEquatable<PartitionChoice<TMatch, TMismatch>>
{
    public static class Tags
    {
        public const int Match = 0;
        public const int Mismatch = 1;
    }

    internal PartitionChoice(int tag) => Tag = tag;

    public int Tag { get; }

    public bool IsMatch => Tag == Tags.Match;

    public bool IsMismatch => Tag == Tags.Mismatch;

    public static PartitionChoice<TMatch, TMismatch> NewMatch(TMatch item) => new Match(item);

    public static PartitionChoice<TMatch, TMismatch> NewMismatch(TMismatch item) => new Mismatch(item);

    [Serializable]
    public sealed class Match : PartitionChoice<TMatch, TMismatch>
    {
        internal readonly TMatch item;

        internal Match(TMatch item) : base(Tags.Match) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public TMatch Item => item;
    }

    [Serializable]
    public sealed class Mismatch : PartitionChoice<TMatch, TMismatch>
    {
        internal readonly TMismatch item;

        internal Mismatch(TMismatch item) : base(Tags.Mismatch) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public TMismatch Item => item;
    }

    public bool Equals(PartitionChoice<TMatch, TMismatch> other) => other switch
    {
        null => false,
        Match m when this is Match t => EqualityComparer<TMatch>.Default.Equals(t.item, m.item),
        Mismatch m when this is Mismatch t => EqualityComparer<TMismatch>.Default.Equals(t.item, m.item),
        _ => false,
    };

    public override bool Equals(object obj) => obj is PartitionChoice<TMatch, TMismatch> other && Equals(other);

    public override int GetHashCode() => this switch
    {
        Match m => HashCode.Combine(Tags.Match, m.item),
        Mismatch m => HashCode.Combine(Tags.Mismatch, m.item),
        _ => 0,
    };

    public override string ToString() => this switch
    {
        Match m => $"Match {m.item}",
        Mismatch m => $"Mismatch {m.item}",
        _ => "",
    };
}
