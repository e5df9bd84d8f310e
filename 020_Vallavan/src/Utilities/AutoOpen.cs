/*
 * Provides lazy sequences and a flag-mutation closure. EdgeSequence walks a graph's table from
 * each source to its set of targets and yields every (source, target) pair. TrueBitIndexSequence
 * yields the indexes of the set bits in a BitArray. Both keep their position in a ProgramCounter
 * field, so each GenerateNext call resumes where the last one stopped, and Close disposes any
 * enumerators still open. GetFreshEnumerator starts every new enumeration at state 0. FlagUpdate
 * sets or clears enum flag bits on a shared Flags<T> object when it is invoked.
 */
#nullable enable
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Utilities
{
    internal static class GraphSequences
    {

        /// <summary>
        /// Yields one (source, target) tuple for each target in each set of Graph.keyToValues,
        /// source by source. For {a:{x,y}, b:{}} it gives (a,x) and (a,y) in the set's enumeration
        /// order, and b adds nothing. ProgramCounter states: 0 not started, 1 between sources, 2
        /// inner enumerator just opened, 3 a pair was just yielded, 4 finished.
        /// </summary>
        [SpecialName]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class EdgeSequence<TSource, TTarget> : GeneratedSequenceBase<Tuple<TSource, TTarget>>
        {
            /// <summary>
            /// Fresh enumerators share this graph, and the sequence reads it only through
            /// keyToValues.
            /// </summary>
            public Vallavan.Basis.Graph.MutableGraph<TSource, TTarget> Graph;

            /// <summary>
            /// Key of the entry whose targets are being walked; it is reset to default when those
            /// targets run out.
            /// </summary>
            public TSource source;

            /// <summary>
            /// Outer enumerator over the graph's table. It is opened on the first GenerateNext and
            /// disposed on finish or in Close.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<KeyValuePair<TSource, HashSet<TTarget>>> entries;

            /// <summary>
            /// Inner enumerator over the current source's target set; it is null between sources.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<TTarget> targets;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int ProgramCounter;

            /// <summary>
            /// Last yielded pair, exposed through LastGenerated and cleared to null once the
            /// sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Tuple<TSource, TTarget> current;

            public EdgeSequence(Vallavan.Basis.Graph.MutableGraph<TSource, TTarget> graph, TSource source, IEnumerator<KeyValuePair<TSource, HashSet<TTarget>>> entries, IEnumerator<TTarget> targets, int programCounter, Tuple<TSource, TTarget> current)
            {
                this.Graph = graph;
                this.source = source;
                this.entries = entries;
                this.targets = targets;
                this.ProgramCounter = programCounter;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<Tuple<TSource, TTarget>> next)
            {
                // The sequence has already finished, so it keeps reporting the end without
                // touching the disposed enumerators.
                if (ProgramCounter == 4)
                {
                    current = null;
                    return 0;
                }

                // Entering in state 1 skips the walk and goes straight to the finishing step.
                if (ProgramCounter != 1)
                {
                    // State 3 resumes the current source's targets. State 2 closes that source's
                    // enumerator and moves on to the next source.
                    bool moveInner = ProgramCounter == 3;
                    bool closeInner = ProgramCounter == 2;
                    if (!moveInner && !closeInner)
                    {
                        // State 0 starts the outer walk over the table.
                        entries = ((IEnumerable<KeyValuePair<TSource, HashSet<TTarget>>>)Graph.keyToValues).GetEnumerator();
                        ProgramCounter = 1;
                    }

                    while (true)
                    {
                        if (moveInner)
                        {
                            // Each further target of the same source yields another pair and stops
                            // in state 3, so the next call resumes here.
                            if (targets.MoveNext())
                            {
                                TTarget target = targets.Current;
                                ProgramCounter = 3;
                                current = new Tuple<TSource, TTarget>(source, target);
                                return 1;
                            }
                            // The targets are exhausted, so control falls through to release this
                            // source before advancing.
                            closeInner = true;
                        }

                        if (closeInner)
                        {
                            // The inner enumerator is disposed before the next one is opened, so
                            // at most one is alive at a time.
                            ProgramCounter = 1;
                            targets?.Dispose();
                            targets = null;
                            source = default(TSource);
                        }

                        // Running out of sources ends the whole sequence.
                        if (!entries.MoveNext())
                        {
                            break;
                        }

                        KeyValuePair<TSource, HashSet<TTarget>> keyValuePair = entries.Current;
                        source = keyValuePair.Key;
                        targets = ((IEnumerable<TTarget>)keyValuePair.Value).GetEnumerator();
                        // The loop tries the new set's first target at once, so an empty set
                        // yields nothing and the walk moves on to the next source.
                        ProgramCounter = 2;
                        moveInner = true;
                    }
                }

                // State 4 is recorded before disposing, so a repeat call or Close won't dispose
                // again.
                ProgramCounter = 4;
                entries?.Dispose();
                entries = null;
                current = null;

                return 0;
            }

            /// <summary>
            /// Releases whatever is still open when enumeration stops early. Each pass records the
            /// next state before the dispose it attempts, so a Dispose that throws isn't retried
            /// and the loop goes on to the remaining resource. The last exception caught is
            /// rethrown after the loop, unwrapped from RuntimeWrappedException.
            /// </summary>
            public override void Close()
            {
                Exception ex = null;
                while (ProgramCounter != 4)
                {
                    try
                    {
                        if (ProgramCounter != 0)
                        {
                            // States 2 and 3 still hold an inner enumerator; every state from 1 up
                            // holds the outer one.
                            if (ProgramCounter != 1)
                            {
                                ProgramCounter = 1;
                                targets?.Dispose();
                            }

                            ProgramCounter = 4;
                            entries?.Dispose();
                        }

                        ProgramCounter = 4;
                        current = null;
                    }
                    catch (Exception value)
                    {
                        ex = value is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : value;
                    }
                }

                if (ex != null)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// True only while enumeration is under way (neither 0 nor 4), which is when Close has
            /// something to release.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (ProgramCounter)
                    {
                    case 0:
                    case 4:
                        return false;
                    default:
                        return true;
                    }
                }
            }

            [DebuggerNonUserCode]
            public override Tuple<TSource, TTarget> LastGenerated => current;

            /// <summary>
            /// Starts a new walk in state 0 over the same graph, so separate enumerations don't
            /// share a cursor.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<Tuple<TSource, TTarget>> GetFreshEnumerator()
            {
                return new EdgeSequence<TSource, TTarget>(Graph, default(TSource), null, null, 0, null);
            }
        }

    }


    internal static class BitArraySequences
    {

        /// <summary>
        /// Yields, in ascending order, each index whose bit in arr is true. For bits [false, true,
        /// true] it yields 1 and then 2. ProgramCounter states: 0 not started, 1 scanning, 2 an
        /// index was just yielded, 3 finished.
        /// </summary>
        [SpecialName]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class TrueBitIndexSequence : GeneratedSequenceBase<int>
        {
            /// <summary>
            /// The array being scanned; fresh enumerators share it.
            /// </summary>
            public BitArray arr;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<int> indices;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int ProgramCounter;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int current;

            public TrueBitIndexSequence(BitArray arr, IEnumerator<int> indices, int programCounter, int current)
            {
                this.arr = arr;
                this.indices = indices;
                this.ProgramCounter = programCounter;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<int> next)
            {
                if (ProgramCounter != 1 && ProgramCounter != 3)
                {
                    if (ProgramCounter != 2)
                    {
                        // Builds an inclusive range from 0 to Length - 1 with step 1. For an empty
                        // array that range is 0..-1, which yields nothing.
                        indices = Operators.OperatorIntrinsics.RangeInt32(0, 1, arr.Length - 1).GetEnumerator();
                        ProgramCounter = 1;
                    }

                    while (indices.MoveNext())
                    {
                        int current = indices.Current;
                        // Clear bits are skipped inside this loop, so one call may pass many
                        // indexes before it returns.
                        if (arr[current])
                        {
                            ProgramCounter = 2;
                            this.current = current;
                            return 1;
                        }
                    }
                }

                // The range enumerator is disposed only on the first arrival here. After that, a
                // finished sequence just returns 0 again.
                if (ProgramCounter != 3)
                {
                    ProgramCounter = 3;
                    indices?.Dispose();
                    indices = null;
                }

                current = default(int);

                return 0;
            }

            /// <summary>
            /// Follows the same pattern as EdgeSequence.Close with a single enumerator. The state
            /// becomes 3 before the dispose, and any exception caught is rethrown after the loop.
            /// </summary>
            public override void Close()
            {
                Exception ex = null;
                while (ProgramCounter != 3)
                {
                    try
                    {
                        if (ProgramCounter != 0)
                        {
                            ProgramCounter = 3;
                            indices?.Dispose();
                        }

                        ProgramCounter = 3;
                        current = default(int);
                    }
                    catch (Exception value)
                    {
                        ex = value is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : value;
                    }
                }

                if (ex != null)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// True only in states 1 and 2, while the range enumerator is open.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (ProgramCounter)
                    {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                    }
                }
            }

            [DebuggerNonUserCode]
            public override int LastGenerated => current;

            /// <summary>
            /// Each call gets its own range enumerator, starting in state 0.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<int> GetFreshEnumerator()
            {
                return new TrueBitIndexSequence(arr, null, 0, default(int));
            }
        }

    }


    internal static class FlagOperations
    {

        /// <summary>
        /// When invoked, sets (on) or clears (off) the bits of flags in Target.state. It works on
        /// both values as UInt64 and converts the result back to T. With state 0b0101 and flags
        /// 0b0011, on gives 0b0111 and off gives 0b0100.
        /// </summary>
        [Serializable]
        internal sealed class FlagUpdate<T> : FSharpFunc<Unit, Unit>
            where T : Enum
        {
            public Flags<T> Target;

            public T flags;

            public bool on;

            [DebuggerNonUserCode]
            internal FlagUpdate(Flags<T> target, T flags, bool on)
            {
                this.Target = target;
                this.flags = flags;
                this.on = on;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Reads and writes go through the same Target object, so the change is visible to
                // every holder of it.
                T value = Target.state;
                Flags<T> obj = Target;
                T state = ((!on) ? LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<T>(Enum.ToObject(typeof(T), Convert.ToUInt64(value) & ~Convert.ToUInt64(flags))) : LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<T>(Enum.ToObject(typeof(T), Convert.ToUInt64(value) | Convert.ToUInt64(flags))));
                obj.state = state;

                return null;
            }
        }

    }


}
