/*
 * Holds a pair of identifiers and their token positions as an immutable F#-style record. The
 * attributes mark Left, Right and Positions as record fields 0, 1 and 2, and ToString prints both
 * names joined by " = ".
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// One <c>Left = Right</c> pair of identifiers, as in an interface-to-implementation mapping.
    /// </summary>
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [System.Diagnostics.DebuggerDisplay("{Left} = {Right}")]
    [Serializable]
    public readonly struct IdentifierEqualsIdentifier
    {
        internal readonly Identifier leftIdentifier;
        internal readonly Identifier rightIdentifier;
        /// <summary>
        /// The array is kept as passed. In the struct's default value it is a default
        /// ImmutableArray, whose IsDefault is true.
        /// </summary>
        internal readonly ImmutableArray<Position> positionList;

        public IdentifierEqualsIdentifier(Identifier left, Identifier right, ImmutableArray<Position> positions)
        {
            leftIdentifier = left;
            rightIdentifier = right;
            positionList = positions;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Identifier Left => leftIdentifier;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Identifier Right => rightIdentifier;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ImmutableArray<Position> Positions => positionList;

        public override string ToString() => leftIdentifier.Name + " = " + rightIdentifier.Name;
    }
}
