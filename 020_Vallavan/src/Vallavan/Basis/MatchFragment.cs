using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A piece of a text split by a search: Match is the found text, Mismatch text between matches.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class MatchFragment : IEquatable<MatchFragment>
{
    public static class Tags
    {
        public const int Match = 0;
        public const int Mismatch = 1;
    }

    internal MatchFragment()
    {
    }

    public abstract int Tag { get; }

    public bool IsMatch => Tag == 0;

    public bool IsMismatch => Tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static MatchFragment NewMatch(string item) => new Match(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static MatchFragment NewMismatch(string item) => new Mismatch(item);

    /// <summary>
    /// The text of either case.
    /// </summary>
    public string Text => this is Match m ? m.Item : ((Mismatch)this).Item;

    public bool Equals(MatchFragment other) => other is not null && other.Tag == Tag && string.Equals(other.Text, Text, StringComparison.Ordinal);

    public override bool Equals(object obj) => Equals(obj as MatchFragment);

    public override int GetHashCode() => HashCode.Combine(Tag, Text);

    public override string ToString() => IsMatch ? $"Match \"{Text}\"" : $"Mismatch \"{Text}\"";

    [Serializable]
    public sealed class Match : MatchFragment
    {
        internal readonly string item;

        internal Match(string item)
        {
            this.item = item;
        }

        public override int Tag => 0;

        public string Item => item;
    }

    [Serializable]
    public sealed class Mismatch : MatchFragment
    {
        internal readonly string item;

        internal Mismatch(string item)
        {
            this.item = item;
        }

        public override int Tag => 1;

        public string Item => item;
    }
}
