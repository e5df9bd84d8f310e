/*
 * Orders virtual declaration kinds by their union tag, then by the value their case carries, and
 * lists the named action areas as a fixed sequence. CompareKinds passes the default comparer to
 * CompareKindsWithComparer, which reads the carried value through Payload.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.Index;

namespace GraphTraversal
{
    /// <summary>Ordering of virtual declaration kinds: by case, then by the case's payload.</summary>
    internal static class VirtualDeclarationComparers
    {
        /// <summary>
        /// Only these four cases carry a value, and any other case maps to null. Comparer.Default
        /// treats two nulls as equal, so two payload-less kinds with the same tag compare as 0.
        /// </summary>
        static object Payload(VirtualDeclarationKind k) => k switch
        {
            VirtualDeclarationKind.ForDatabaseTriggerEvent d => d.Item,
            VirtualDeclarationKind.ForPageTriggerEvent p => p.Item,
            VirtualDeclarationKind.ForControlArea c => c.Item,
            VirtualDeclarationKind.ForActionArea a => a.Item,
            _ => null,
        };

        /// <summary>
        /// Comparer.Default compares strings by the current culture, and it throws when neither
        /// payload implements IComparable.
        /// </summary>
        internal static int CompareKinds(VirtualDeclarationKind a, VirtualDeclarationKind b, Unit unitVar) =>
            CompareKindsWithComparer(Comparer.Default, a, b, b, unitVar);

        internal static int CompareKindsWithComparer(IComparer comp, VirtualDeclarationKind a, object obj, VirtualDeclarationKind b, Unit unitVar)
        {
            // A null right side sorts before any kind, so a non-null a is reported greater.
            if (b is null) return 1;
            // The tag decides first. Kinds of different cases order by case number, so tags 0 and
            // 2 give a negative result whatever their payloads.
            int c = a._tag.CompareTo(b._tag);
            return c != 0 ? c : comp.Compare(Payload(a), Payload(b));
        }
    }

    internal static class AreaSequences
    {
        /// <summary>The named action areas, in declaration order (the indexed ones are not listed).</summary>
        internal sealed class KnownActionAreaSequence(object e1, object e2, int pc, KnownActionArea current) : IEnumerable<KnownActionArea>
        {
            /// <summary>
            /// Each call starts a fresh iterator, so the sequence can be enumerated any number of
            /// times and yields the same ten areas in this order.
            /// </summary>
            public IEnumerator<KnownActionArea> GetEnumerator()
            {
                yield return KnownActionArea.Creation;
                yield return KnownActionArea.Processing;
                yield return KnownActionArea.Navigation;
                yield return KnownActionArea.Reporting;
                yield return KnownActionArea.Promoted;
                yield return KnownActionArea.Prompting;
                yield return KnownActionArea.PromptGuide;
                yield return KnownActionArea.New;
                yield return KnownActionArea.Process;
                yield return KnownActionArea.Report;
            }
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
