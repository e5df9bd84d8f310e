/*
 * Enumerates the source positions of an annotated parameter. It yields every position of each
 * annotation in the folded annotation list, in list order, and then the parameter's own positions.
 * Example: annotations with positions [a1, a2] and [b1], and own positions [x, y], yield a1, a2,
 * b1, x, y.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Vallavan.Semantics.PositionalTree;

internal static partial class PositionalNodeFolders
{
    /// <summary>
    /// The positions of an annotated parameter: those of each annotation in order, then the
    /// declaration's own positions.
    /// </summary>
    internal sealed class AnnotatedParameterPositions : IEnumerable<Position>
    {
        /// <summary>
        /// Folded annotations; only Source, the annotation list itself, is read to find positions,
        /// and Result is not.
        /// </summary>
        public Vallavan.Folder.Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos;
        /// <summary>
        /// The parameter declaration's own positions, yielded after all annotation positions.
        /// </summary>
        public ImmutableArray<Position> p;
        public IEnumerator<Annotation> @enum;
        public IEnumerator<Position> enum0;
        public int pc;
        public Position current;

        public AnnotatedParameterPositions(Vallavan.Folder.Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos, ImmutableArray<Position> p, IEnumerator<Annotation> @enum, IEnumerator<Position> enum0, int pc, Position current)
        {
            this.annos = annos;
            this.p = p;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Each call runs a new iterator block over the same inputs, so the sequence can be
        /// enumerated again with the same output.
        /// </summary>
        public IEnumerator<Position> GetEnumerator()
        {
            // A null Source contributes no annotation positions, and the parameter's own positions
            // are still yielded.
            if (annos.Source != null)
            {
                foreach (Annotation annotation in annos.Source)
                {
                    foreach (Position position in annotation.Positions)
                    {
                        yield return position;
                    }
                }
            }
            // Own positions come last, whatever the annotations contained.
            foreach (Position position in p)
            {
                yield return position;
            }
        }

        /// <summary>
        /// The non-generic interface forwards to the generic enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
