/*
 * Identifies XLIFF translation nodes and provides the helpers that build, pool, walk and compare
 * those identifiers. TranslationNodeSourceId pairs a node kind with a name and compares by kind
 * plus canonical name, so it can be hashed into the compact TranslationNodeId.
 * TranslationIdBuilder collects these ids in order, dropping earlier ones when a child kind
 * arrives, and the pool policy resets a builder's list so it can be reused.
 * TranslationIdEnumerator walks a text id segment by segment and parses each one. XliffSource and
 * XliffTarget are value records with ordinal comparison and field-by-field equality.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Extensions.ObjectPool;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

#nullable disable

namespace Vallavan.Syntax.Xliff;

/// <summary>
/// An identifier of a translation node in the form `{TranslationNodeKind} {canonical name}`
/// </summary>
[DebuggerDisplay("{Kind} {CanonicalName}")]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TranslationNodeSourceId(TranslationNodeKind kind, string name) : IEquatable<TranslationNodeSourceId> {
    internal readonly TranslationNodeKind kindValue = kind;
    internal readonly string nameValue = name;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TranslationNodeKind Kind => kindValue;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Name => nameValue;

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<TranslationNodeSourceId, string>, Unit, string, string, TranslationNodeSourceId>("%+A")
    ).Invoke(this);

    /// <summary>
    /// Only Global nodes are canonicalized through AlPropertyMetadataIndex, so two Global names
    /// that canonicalize alike are treated as the same node; every other kind keeps its name as
    /// written.
    /// </summary>
    public string CanonicalName {
        get {
            switch (Kind) {
                case TranslationNodeKind.Global:
                return AlPropertyMetadataIndex.CanonicalizeName(Name);
                default:
                return Name;
            }
        }
    }

    /// <summary>
    /// Both hashing and equality use CanonicalName under the invariant culture, which keeps equal
    /// ids in the same hash bucket.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(
        Kind.GetHashCode(),
        StringComparer.InvariantCulture.GetHashCode(CanonicalName)
    );

    public override bool Equals([NotNullWhen(true)] object other) =>
        other is TranslationNodeSourceId s && ((IEquatable<TranslationNodeSourceId>)this).Equals(s);

    /// <summary>
    /// The hash is taken over the canonical name, so names that differ only in ways
    /// canonicalization removes hash the same.
    /// </summary>
    public TranslationNodeId Hashed => new(Kind, TranslationNodeHash.Of(CanonicalName));

    /// <summary>
    /// TranslationKey carries the hash of the canonical name, while DebugTranslationKey shows the
    /// readable canonical name in the same "Kind name" layout.
    /// </summary>
    public string TranslationKey => $"{Kind} {TranslationNodeHash.Of(CanonicalName)}";
    public string DebugTranslationKey => $"{Kind} {CanonicalName}";

    public FSharpOption<ObjectReference> TryObjectReference {
        get {
            var option = TranslationNodeKindTypeExtensions.TryGetObjectType(Kind);
            // Returning null yields the F# None value for kinds that have no object type.
            if (option.IsNone) {
                return null;
            }

            var type = option.Value;
            ObjectType kind = type;
            var text = CanonicalName;
            // Surrounding double quotes are trimmed from the name, and the identifier gets a zero
            // position because it is built from key text rather than parsed source.
            var identifier = new Identifier(text.Trim('"'), new Position(0, 0, 0, 0));
            return FSharpOption<ObjectReference>.Some(
                ObjectReferenceExtensions.NominalReference(kind, Reference.NewNameReference(new QualifiedName([identifier])))
            );
        }
    }

    bool IEquatable<TranslationNodeSourceId>.Equals(TranslationNodeSourceId other) =>
        Kind == other.Kind
        && CanonicalName.AsSpan().Equals(other.CanonicalName.AsSpan(), StringComparison.InvariantCulture);
}

/// <summary>
/// A builder for translation IDs, which is an ordered collection of <see cref="T:Vallavan.Syntax.Xliff.TranslationNodeSourceId" />.
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class TranslationIdBuilder {
    internal List<TranslationNodeSourceId> nodes;
    /// <summary>
    /// Appends a <see cref="T:Vallavan.Syntax.Xliff.TranslationNodeSourceId" /> to the builder.
    /// If the node kind is a child kind, the previous nodes are removed,
    /// keeping only the first one when it is of an object kind.
    /// </summary>
    /// <param name="name">The name of the node.</param>
    public void Append(TranslationNodeSourceId name) {
        // A node whose kind is a child kind replaces the earlier path, e.g. [Table A, Field B]
        // plus a child node becomes [Table A, child] when Table is an object kind. A non-object
        // first node is dropped as well, and None, false or an empty list simply appends.
        switch (TranslationNodeKindTypeExtensions.TryGetIsChildKind(name.Kind)) {
            case { IsSome: true, Value: true } when nodes.Count > 0:
            var first = nodes[0];
            if (TranslationNodeKindTypeExtensions.IsObjectKind(first.Kind)) {
                nodes.RemoveRange(1, nodes.Count - 1);
            } else {
                nodes.Clear();
            }
            break;
        }

        nodes.Add(name);
    }

    /// <returns>An immutable <see cref="T:Vallavan.Syntax.Xliff.TranslationId" /> from the builder's <see cref="T:System.Collections.Generic.List`1" />.</returns>
    public TranslationId ToTranslationId() =>
        new([.. nodes.Select(static x => x.Hashed)]);

    public FSharpValueOption<string> TryToString(bool hashed) {
        // CollectionsMarshal.AsSpan reads the list in place without copying, so the list must not
        // change while the formatter runs. An empty or whitespace-only result becomes ValueNone.
        var result = TranslationIdFormatter.SourcesToString(CollectionsMarshal.AsSpan(nodes), hashed);
        return string.IsNullOrWhiteSpace(result)
            ? FSharpValueOption<string>.ValueNone
            : FSharpValueOption<string>.NewValueSome(result);
    }

    /// <summary>
    /// An unformattable id comes back as an empty string rather than ValueNone.
    /// </summary>
    public string ToString(bool hashed) => TryToString(hashed) is { IsSome: true } text ? text.Value : "";

    public override string ToString() => TryToString(true) is { IsSome: true } text ? text.Value : "";
}

[Struct]
public readonly struct TranslationIdBuilderPoolPolicy : IPooledObjectPolicy<TranslationIdBuilder> {
    /// <summary>
    /// The builder has no constructor that sets nodes, so Create must supply the empty list before
    /// Append can be used.
    /// </summary>
    TranslationIdBuilder IPooledObjectPolicy<TranslationIdBuilder>.Create() => new() { nodes = [] };

    /// <summary>
    /// Clearing the list and always returning true lets the pool keep every returned builder and
    /// hand it out empty.
    /// </summary>
    bool IPooledObjectPolicy<TranslationIdBuilder>.Return(TranslationIdBuilder builder) {
        builder.nodes.Clear();
        return true;
    }
}

/// <summary>
/// An enumerator of translation IDs.
/// </summary>
public ref struct TranslationIdEnumerator : IDisposable {
    /// <summary>
    /// cursor starts at -1 before the first MoveNext (Dispose resets to that), and segmentLength
    /// spans the segment plus its trailing " -" separator.
    /// </summary>
    internal ReadOnlySpan<char> source;
    internal int cursor;
    internal int segmentLength;

    internal readonly ReadOnlySpan<char> Initial => source;

    internal int Position {
        readonly get => cursor;
        set => cursor = value;
    }

    internal int Length {
        readonly get => segmentLength;
        set => segmentLength = value;
    }

    internal TranslationIdEnumerator(ReadOnlySpan<char> initial, int position, int length) {
        source = initial;
        cursor = position;
        segmentLength = length;
    }

    /// <summary>
    /// Returning a copy of itself lets foreach consume the ref struct directly.
    /// </summary>
    public TranslationIdEnumerator GetEnumerator() => this;

    /// <summary>
    /// Moves to the next node in the span.
    /// </summary>
    public bool MoveNext() {
        // Trace "Table 1 - Field 2" (length 17): the first call takes Position 0 and Length 9 (up
        // to and including '-'). The next jumps to 9+0+1... Position 10, where no '-' remains but
        // a space does, so Length is 7 and the end is reached. The third call sees 10+7 == 17 and
        // stops.
        if (Initial.IsEmpty || Position + Length == Initial.Length) {
            return false;
        }

        if (Position == -1) {
            Position = 0;
        } else {
            Position = Position + Length + 1;
        }

        var leftover = Initial[Position..];
        var spaceIndex = leftover.IndexOf('-');
        // A last segment with no space cannot be a "Kind name" pair, so it ends enumeration
        // instead of being yielded.
        if (spaceIndex == -1) {
            if (leftover.IndexOf(' ') != -1) {
                Length = Initial.Length - Position;
                return true;
            } else {
                Position = Initial.Length;
                return false;
            }
        } else {
            Length = spaceIndex + 1;
        }

        return true;
    }

    /// <summary>
    /// Mid-string segments drop their last two characters, the space and '-', e.g. "Table 1 -"
    /// becomes "Table 1". The final segment is taken whole.
    /// </summary>
    public ReadOnlySpan<char> CurrentSpan =>
        Position + Length == Initial.Length
        ? Initial.Slice(Position, Length)
        : Initial.Slice(Position, Length - 2);

    public TranslationNodeIdRef Current => TranslationNodeIdParser.ParseRef(CurrentSpan);

    void IDisposable.Dispose() {
        Position = -1;
        Length = 0;
    }
}

[CompilationMapping(SourceConstructFlags.RecordType)]
[DebuggerDisplay("{Text}")]
[Struct]
public struct XliffSource(string text) : IEquatable<XliffSource>, IComparable<XliffSource>, IComparable {
    internal string content = text;

    public readonly string Text => content;
    /// <summary>
    /// The comparer argument is ignored and the ordinary hash is used.
    /// </summary>
    public readonly int GetHashCode(System.Collections.IEqualityComparer comp) => GetHashCode();

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<XliffSource, string>, Unit, string, string, XliffSource>("%+A")
    ).Invoke(this);

    /// <summary>
    /// Ordering is ordinal on the text, matching the ordinal string.Equals used for equality.
    /// </summary>
    public int CompareTo(XliffSource other) => string.CompareOrdinal(content, other.content);

    /// <summary>
    /// The cast throws when obj is not an XliffSource.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((XliffSource)obj);

    public override int GetHashCode() => -1640531527 + (content?.GetHashCode() ?? 0);

    public bool Equals(XliffSource other) => string.Equals(content, other.content);

    public override bool Equals(object obj) => obj is XliffSource other && Equals(other);
}

[CompilationMapping(SourceConstructFlags.RecordType)]
[DebuggerDisplay("{Text}")]
[Struct]
public struct XliffTarget(
    string text,
    FSharpValueOption<string> state,
    FSharpValueOption<string> stateQualifier,
    FSharpValueOption<string> resName
) : IEquatable<XliffTarget>, IComparable<XliffTarget>, IComparable {
    internal string content = text;
    internal FSharpValueOption<string> stateValue = state;
    internal FSharpValueOption<string> stateQualifierValue = stateQualifier;
    internal FSharpValueOption<string> resNameValue = resName;

    public readonly string Text => content;
    public readonly FSharpValueOption<string> State => stateValue;
    public readonly FSharpValueOption<string> StateQualifier => stateQualifierValue;
    public readonly FSharpValueOption<string> ResName => resNameValue;

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<XliffTarget, string>, Unit, string, string, XliffTarget>("%+A")
    ).Invoke(this);

    /// <summary>
    /// Ordering is ordinal on the text first; only ties fall through to state, then state
    /// qualifier, then resName, each compared with the F# generic comparer.
    /// </summary>
    public int CompareTo(XliffTarget other) {
        var result = string.CompareOrdinal(content, other.content);
        if (result != 0) {
            return result;
        }

        result = stateValue.CompareTo((object)other.stateValue, LanguagePrimitives.GenericComparer);
        if (result != 0) {
            return result;
        }

        result = stateQualifierValue.CompareTo((object)other.stateQualifierValue, LanguagePrimitives.GenericComparer);
        if (result != 0) {
            return result;
        }

        return resNameValue.CompareTo((object)other.resNameValue, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj) => CompareTo((XliffTarget)obj);

    public override int GetHashCode() {
        // Each step adds the field hash and a shifted mix of the running hash to a fixed constant,
        // so the result depends on field order; fields are folded from resName back to the text.
        static int Mix(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

        var hash = 0;
        hash = Mix(hash, resNameValue.GetHashCode());
        hash = Mix(hash, stateQualifierValue.GetHashCode());
        hash = Mix(hash, stateValue.GetHashCode());
        hash = Mix(hash, content?.GetHashCode() ?? 0);
        return hash;
    }

    /// <summary>
    /// All four fields must match, with the text compared ordinally.
    /// </summary>
    public bool Equals(XliffTarget other) =>
        string.Equals(content, other.content)
        && stateValue.Equals(other.stateValue)
        && stateQualifierValue.Equals(other.stateQualifierValue)
        && resNameValue.Equals(other.resNameValue);

    public override bool Equals(object obj) => obj is XliffTarget other && Equals(other);
}
