/*
 * Two closed sets of values, each modeled as a sealed class holding one integer tag and exposing
 * fixed static instances as its only members. Equality, hashing, ordering and names all come from
 * the tag alone, so two references to the same case always compare equal and hash alike. The
 * structural comparer arguments are accepted but never consulted.
 */
namespace Vallavan.Workspace
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;

    // F# discriminated union `AgentMessageAccess = Internal | External`

    [RequireQualifiedAccess]
    public sealed class AgentMessageAccess
        : IEquatable<AgentMessageAccess>
        , IStructuralEquatable
        , IComparable<AgentMessageAccess>
        , IComparable
        , IStructuralComparable
    {
        /// <summary>
        /// The tag is 0 for Internal and 1 for External; the private constructor means the two
        /// static properties are the only instances this code creates.
        /// </summary>
        private readonly int _tag;

        private AgentMessageAccess(int tag) => _tag = tag;

        public static AgentMessageAccess Internal { get; } = new AgentMessageAccess(0);
        public static AgentMessageAccess External { get; } = new AgentMessageAccess(1);

        public int Tag => _tag;
        public bool IsInternal => _tag == 0;
        public bool IsExternal => _tag == 1;
        /// <summary>
        /// Any tag other than 1 reports Internal, which covers tag 0.
        /// </summary>
        public string Name => _tag == 1 ? nameof(External) : nameof(Internal);

        public override string ToString() => Name;

        public bool Equals(AgentMessageAccess? other) => other is not null && _tag == other._tag;
        public bool Equals(AgentMessageAccess? other, IEqualityComparer comp) => Equals(other);
        public override bool Equals(object? obj) => obj is AgentMessageAccess other && Equals(other);
        /// <summary>
        /// The comparer is ignored; the tag alone decides the result.
        /// </summary>
        public bool Equals(object? obj, IEqualityComparer comp) => obj is AgentMessageAccess other && Equals(other, comp);
        public override int GetHashCode() => _tag;
        public int GetHashCode(IEqualityComparer comp) => _tag;

        /// <summary>
        /// Ordering is by tag difference, so Internal compared with External gives 0 - 1 = -1, and
        /// any instance sorts after null.
        /// </summary>
        public int CompareTo(AgentMessageAccess? other) => other is null ? 1 : _tag - other._tag;
        /// <summary>
        /// A null argument reaches the typed overload and returns 1, while a non-null object of
        /// another type throws InvalidCastException at the cast.
        /// </summary>
        public int CompareTo(object? obj) => CompareTo((AgentMessageAccess?)obj);
        public int CompareTo(object? obj, IComparer comp) => CompareTo((AgentMessageAccess?)obj);
    }

    // F# discriminated union `AgentMessageType = Command | Query | Event`

    [RequireQualifiedAccess]
    public sealed class AgentMessageType
        : IEquatable<AgentMessageType>
        , IStructuralEquatable
        , IComparable<AgentMessageType>
        , IComparable
        , IStructuralComparable
    {
        /// <summary>
        /// The tag is 0 for Command, 1 for Query and 2 for Event.
        /// </summary>
        private readonly int _tag;

        private AgentMessageType(int tag) => _tag = tag;

        public static AgentMessageType Command { get; } = new AgentMessageType(0);
        public static AgentMessageType Query { get; } = new AgentMessageType(1);
        public static AgentMessageType Event { get; } = new AgentMessageType(2);

        public int Tag => _tag;
        public bool IsCommand => _tag == 0;
        public bool IsQuery => _tag == 1;
        public bool IsEvent => _tag == 2;

        /// <summary>
        /// The default arm maps tag 0 to Command.
        /// </summary>
        public string Name => _tag switch
        {
            1 => nameof(Query),
            2 => nameof(Event),
            _ => nameof(Command),
        };

        public override string ToString() => Name;

        public bool Equals(AgentMessageType? other) => other is not null && _tag == other._tag;
        public bool Equals(AgentMessageType? other, IEqualityComparer comp) => Equals(other);
        public override bool Equals(object? obj) => obj is AgentMessageType other && Equals(other);
        public bool Equals(object? obj, IEqualityComparer comp) => obj is AgentMessageType other && Equals(other, comp);
        public override int GetHashCode() => _tag;
        public int GetHashCode(IEqualityComparer comp) => _tag;

        /// <summary>
        /// Event compared with Command gives 2 - 0 = 2, so callers should test only the sign.
        /// </summary>
        public int CompareTo(AgentMessageType? other) => other is null ? 1 : _tag - other._tag;
        public int CompareTo(object? obj) => CompareTo((AgentMessageType?)obj);
        public int CompareTo(object? obj, IComparer comp) => CompareTo((AgentMessageType?)obj);
    }
}
