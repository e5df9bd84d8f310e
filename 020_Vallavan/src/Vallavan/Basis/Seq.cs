/*
 * Sequence helpers written over F# option and function types: filtering out empty options, random
 * reordering, lexicographic comparison, ambiguity checks and one-pass partitioning. Most results
 * are lazy and pull from the source only as they are enumerated. The exceptions are
 * sequenceCompareTo, ambiguity and partition, which do their work when called: the first two
 * dispose their enumerators, and partition builds two lists. CompareSequences and
 * sequenceCompareTo follow the same ordering rules, but CompareSequences works on enumerators the
 * caller owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    public static class Seq
    {
        /// <summary>
        /// Exists stops at the first element equal to item, so the rest of the sequence is not
        /// read.
        /// </summary>
        public static bool hasEquatable<T>(T item, IEnumerable<T> xs) where T : IEquatable<T> =>
            SeqModule.Exists(FSharpFunc<T, bool>.FromConverter(x => x.Equals(item)), xs);

        /// <summary>
        /// The random int keys are drawn when the result is sorted. Because the result is lazy,
        /// enumerating it again sorts again and can give a different order.
        /// </summary>
        public static IEnumerable<T> orderByRandom<T>(Random rnd, IEnumerable<T> xs) =>
            SeqModule.SortBy(FSharpFunc<T, int>.FromConverter(_ => rnd.Next()), xs);

        /// <summary>
        /// Lazy: chooser runs for each item only as the consumer pulls, and items mapped to
        /// ValueNone are skipped.
        /// </summary>
        public static IEnumerable<U> chooseV<T, U>([InlineIfLambda] FSharpFunc<T, FSharpValueOption<U>> chooser, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                var chosen = chooser.Invoke(item);
                if (chosen.IsSome)
                    yield return chosen.Item;
            }
        }

        /// <summary>
        /// The identity chooser passes each Some value through and drops None, keeping the order of
        /// the sequence.
        /// </summary>
        public static IEnumerable<T> require<T>(IEnumerable<FSharpOption<T>> seq) =>
            SeqModule.Choose<FSharpOption<T>, T>(
                FSharpFunc<FSharpOption<T>, FSharpOption<T>>.FromConverter(x => x),
                seq);

        /// <summary>
        /// The same as require, but for value options; it is lazy and keeps the order of the
        /// sequence.
        /// </summary>
        public static IEnumerable<T> requireValue<T>(IEnumerable<FSharpValueOption<T>> seq)
        {
            foreach (var item in seq)
            {
                if (item.IsSome)
                    yield return item.Item;
            }
        }

        /// <summary>
        /// Advances both caller-owned enumerators in step and does not dispose them. For example,
        /// [1;2] against [1;2;3] matches twice, then only ye advances, giving -1.
        /// </summary>
        internal static int CompareSequences<T>(IComparer<T> comparer, IEnumerator<T> xe, IEnumerator<T> ye, Unit unit)
        {
            while (true)
            {
                if (xe.MoveNext())
                {
                    if (!ye.MoveNext())
                        return 1;

                    int c = comparer.Compare(xe.Current, ye.Current);

                    if (c != 0) return c;
                }
                else if (ye.MoveNext())
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// DistinctBy is lazy and keeps the first element seen for each key, with key equality
        /// decided by comparer.
        /// </summary>
        public static IEnumerable<T> distinctByWithComparer<Key, T>(IEqualityComparer<Key> comparer, FSharpFunc<T, Key> projection, IEnumerable<T> source) =>
            Enumerable.DistinctBy(source, v => projection.Invoke(v), comparer);

        /// <summary>
        /// Lexicographic order of two sequences under the comparer: the first unequal pair decides,
        /// and a sequence that is a prefix of the other comes first.
        /// </summary>
        public static int sequenceCompareTo<T>(IEnumerable<T> xs, IEnumerable<T> ys, IComparer<T> comparer)
        {
            using var ex = xs.GetEnumerator();
            using var ey = ys.GetEnumerator();
            while (true)
            {
                // Both enumerators advance before either is tested, so the comparison always pairs
                // elements at the same position.
                bool hasX = ex.MoveNext(), hasY = ey.MoveNext();
                if (!hasX || !hasY)
                    return hasX ? 1 : hasY ? -1 : 0;
                int c = comparer.Compare(ex.Current, ey.Current);
                if (c != 0)
                    return c;
            }
        }

        /// <summary>
        /// Zero for no element, One for exactly one, Ambiguous for more; reads at most two elements.
        /// </summary>
        public static Ambiguity<T> ambiguity<T>(IEnumerable<T> source)
        {
            using var e = source.GetEnumerator();
            if (!e.MoveNext())
                return Ambiguity<T>.Zero;
            var first = e.Current;
            // [5] gives One 5, while [5;6;7] stops after reading 6 and gives Ambiguous.
            return e.MoveNext() ? Ambiguity<T>.Ambiguous : Ambiguity<T>.NewOne(first);
        }

        /// <summary>
        /// Splits the source in one pass by the choice made for each element; both sides keep the
        /// source order.
        /// </summary>
        public static Partitioned<TMatch, TMismatch> partition<T, TMatch, TMismatch>(FSharpFunc<T, PartitionChoice<TMatch, TMismatch>> choose, IEnumerable<T> source)
        {
            var matches = new List<TMatch>();
            var mismatches = new List<TMismatch>();
            foreach (var item in source)
            {
                switch (choose.Invoke(item))
                {
                    case PartitionChoice<TMatch, TMismatch>.Match m:
                        matches.Add(m.Item);
                        break;
                    case PartitionChoice<TMatch, TMismatch>.Mismatch m:
                        mismatches.Add(m.Item);
                        break;
                }
            }
            // The lists are built only after the single pass, so the source is enumerated exactly
            // once.
            return new Partitioned<TMatch, TMismatch>(ListModule.OfSeq(matches), ListModule.OfSeq(mismatches));
        }
    }
}
