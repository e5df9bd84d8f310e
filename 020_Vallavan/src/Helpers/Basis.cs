/*
 * Provides hand-written state machines for lazily yielding sequences, plus small closures for flag
 * updates and single-entry scopes. GraphPairEnumerator walks a graph's keyToValues dictionary and
 * yields one (source, target) tuple per stored target, and BitIndexEnumerator yields the indexes
 * of set bits in a BitArray. Both keep their progress in NextStep, so each GenerateNext call
 * resumes where the last one returned, and Close disposes whatever enumerators are still open.
 * FlagsUpdater sets or clears enum bits on a Flags<T> holder. ScopeEnter marks a
 * NonInterleavingScope as started by the calling thread and returns a disposable that calls Stop,
 * while ScopeReset clears that mark.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Basis.Graph;

namespace Helpers;

internal static class GraphPairs
{
    /// <summary>
    /// NextStep encodes the position: 0 not started, 1 outer enumerator open between keys, 2 inner
    /// enumerator just opened, 3 a pair was just yielded, 4 finished; Close and CheckClose rely on
    /// these meanings.
    /// </summary>
    internal sealed class GraphPairEnumerator<TSource, TTarget> : GeneratedSequenceBase<Tuple<TSource, TTarget>>
    {
        public MutableGraph<TSource, TTarget> Graph;
        public TSource source;
        public IEnumerator<KeyValuePair<TSource, HashSet<TTarget>>> @enum;
        public IEnumerator<TTarget> enum0;
        public int NextStep;
        public Tuple<TSource, TTarget> current;

        public GraphPairEnumerator(MutableGraph<TSource, TTarget> graph, TSource source, IEnumerator<KeyValuePair<TSource, HashSet<TTarget>>> @enum, IEnumerator<TTarget> enum0, int nextStep, Tuple<TSource, TTarget> current)
        {
            this.Graph = graph;
            this.source = source;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.NextStep = nextStep;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with current holding the new pair, or 0 when the sequence is exhausted; next
        /// is never assigned.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Tuple<TSource, TTarget>> next)
        {
            switch (NextStep)
            {
                case 1:
                    return Finish();
                // State 2 means the inner enumerator was opened but yielded nothing, so it is
                // disposed and the outer loop moves to the next key.
                case 2:
                    EndInner();
                    break;
                // Resuming after a yield first tries the next target of the same source, and only
                // when that runs out moves on to the next key.
                case 3:
                    if (YieldInner())
                    {
                        return 1;
                    }
                    EndInner();
                    break;
                // Once finished, every further call returns 0 again without touching the graph.
                case 4:
                    current = null;
                    return 0;
                default:
                    // On the first call (state 0), enumeration of Graph.keyToValues starts here.
                    @enum = ((IEnumerable<KeyValuePair<TSource, HashSet<TTarget>>>)Graph.keyToValues).GetEnumerator();
                    NextStep = 1;
                    break;
            }

            // Example: with keyToValues {a:{x,y}, b:{}} the calls yield (a,x) and (a,y), key b
            // yields nothing, and the next call ends in Finish; the order follows the dictionary's
            // and HashSet's own enumeration order.
            while (@enum.MoveNext())
            {
                KeyValuePair<TSource, HashSet<TTarget>> entry = @enum.Current;
                source = entry.Key;
                enum0 = ((IEnumerable<TTarget>)entry.Value).GetEnumerator();
                // The state is set to 2 before MoveNext runs, so Close also disposes enum0 if
                // YieldInner throws.
                NextStep = 2;
                if (YieldInner())
                {
                    return 1;
                }
                EndInner();
            }

            return Finish();
        }

        private bool YieldInner()
        {
            if (!enum0.MoveNext())
            {
                return false;
            }
            TTarget target = enum0.Current;
            NextStep = 3;
            current = new Tuple<TSource, TTarget>(source, target);
            return true;
        }

        /// <summary>
        /// Drops the finished key's enumerator and resets source to default, leaving state 1 so the
        /// outer loop continues.
        /// </summary>
        private void EndInner()
        {
            NextStep = 1;
            LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
            enum0 = null;
            source = default(TSource);
        }

        private int Finish()
        {
            NextStep = 4;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Each step sets NextStep before calling Dispose, so if a Dispose throws, the loop retries
        /// past the step that failed instead of repeating it; the last exception caught is rethrown
        /// after cleanup ends.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (NextStep != 4)
            {
                try
                {
                    if (NextStep != 0)
                    {
                        if (NextStep != 1)
                        {
                            NextStep = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                        }
                        NextStep = 4;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }
                    NextStep = 4;
                    current = null;
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only in states 1 to 3, when an enumerator may still be open.
        /// </summary>
        public override bool CheckClose => NextStep != 0 && NextStep != 4;

        public override Tuple<TSource, TTarget> LastGenerated => current;

        /// <summary>
        /// Each fresh enumerator shares Graph but starts in state 0, so every enumeration begins
        /// again from the first key.
        /// </summary>
        public override IEnumerator<Tuple<TSource, TTarget>> GetFreshEnumerator() =>
            new GraphPairEnumerator<TSource, TTarget>(Graph, default(TSource), null, null, 0, null);
    }
}

internal static class BitIndexes
{
    /// <summary>
    /// States: 0 not started, 1 range enumerator opened, 2 an index was just yielded, 3 finished.
    /// </summary>
    internal sealed class BitIndexEnumerator : GeneratedSequenceBase<int>
    {
        public BitArray arr;
        public IEnumerator<int> @enum;
        public int NextStep;
        public int current;

        public BitIndexEnumerator(BitArray arr, IEnumerator<int> @enum, int nextStep, int current)
        {
            this.arr = arr;
            this.@enum = @enum;
            this.NextStep = nextStep;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<int> next)
        {
            if (NextStep == 3)
            {
                current = 0;
                return 0;
            }

            // A call that finds state 1 skips the scan and goes straight to finishing.
            if (NextStep != 1)
            {
                if (NextStep != 2)
                {
                    // RangeInt32(0, 1, Length - 1) yields 0 through Length - 1; for an empty
                    // BitArray the range is 0 to -1 and yields nothing.
                    @enum = Operators.OperatorIntrinsics.RangeInt32(0, 1, arr.Length - 1).GetEnumerator();
                    NextStep = 1;
                }
                // In state 2 the same range enumerator continues, so scanning resumes just after
                // the last yielded index; for bits 1,0,1 the calls yield 0, then 2, then return 0.
                while (@enum.MoveNext())
                {
                    int index = @enum.Current;
                    if (arr[index])
                    {
                        NextStep = 2;
                        current = index;
                        return 1;
                    }
                }
            }

            NextStep = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            current = 0;
            return 0;
        }

        /// <summary>
        /// As in the graph enumerator, NextStep becomes 3 before Dispose, so a throwing Dispose
        /// still ends the loop and its exception is rethrown.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (NextStep != 3)
            {
                try
                {
                    if (NextStep != 0)
                    {
                        NextStep = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }
                    NextStep = 3;
                    current = 0;
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        public override bool CheckClose => NextStep != 0 && NextStep != 3;

        public override int LastGenerated => current;

        public override IEnumerator<int> GetFreshEnumerator() =>
            new BitIndexEnumerator(arr, null, 0, 0);
    }
}

internal static class FlagsUpdates
{
    /// <summary>
    /// Invoking it once applies the stored flags to Target.state, either adding or removing them
    /// depending on Enable.
    /// </summary>
    [Serializable]
    internal sealed class FlagsUpdater<T> : FSharpFunc<Unit, Unit> where T : Enum
    {
        public Flags<T> Target;
        public T flags;
        public bool Enable;

        internal FlagsUpdater(Flags<T> target, T flags, bool enable)
        {
            this.Target = target;
            this.flags = flags;
            this.Enable = enable;
        }

        /// <summary>
        /// Works on the ulong form of both enum values and converts the result back with
        /// Enum.ToObject; for state 0101 and flags 0011, enabling gives 0111 and disabling gives
        /// 0100.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            T state = this.Target.state;
            Flags<T> target = this.Target;
            T updated;
            if (this.Enable)
            {
                updated = (T)Enum.ToObject(typeof(T), Convert.ToUInt64((object)state) | Convert.ToUInt64((object)this.flags));
            }
            else
            {
                updated = (T)Enum.ToObject(typeof(T), Convert.ToUInt64((object)state) & ~Convert.ToUInt64((object)this.flags));
            }
            target.state = updated;
            return null;
        }
    }
}

internal static class BitVectorHelpers
{
    internal static int Cursor;

    /// <summary>
    /// Counts from the high end, so i = 0 with lastIndex 127 reads bit 127; calling it for i from 0
    /// up prints the most significant bit first.
    /// </summary>
    internal static char BitChar(BitVector128 x, int lastIndex, int i) => x.Item(lastIndex - i) ? '1' : '0';

    /// <summary>
    /// BitVector128 sets these start-up values in its own field initializers, in this order:
    /// TOTAL_BITS is derived from BITS_PER_REGION (64 * 2 = 128). Checked here in debug builds.
    /// </summary>
    static BitVectorHelpers()
    {
        System.Diagnostics.Debug.Assert(BitVector128.BITS_PER_REGION == 64);
        System.Diagnostics.Debug.Assert(BitVector128.TOTAL_BITS == BitVector128.BITS_PER_REGION * 2);
        System.Diagnostics.Debug.Assert(BitVector128.NONE.Equals(new BitVector128(0UL, 0UL)));
        System.Diagnostics.Debug.Assert(BitVector128.ALL.Equals(new BitVector128(ulong.MaxValue, ulong.MaxValue)));
    }
}

internal static partial class NonInterleavingScopes
{
    [Serializable]
    internal sealed partial class ScopeStopAction : FSharpFunc<Unit, Unit>
    {
        public NonInterleavingScope @this;

        internal ScopeStopAction(NonInterleavingScope @this)
        {
            this.@this = @this;
        }

        /// <summary>
        /// Calls the scope's Stop method and returns F# unit as null.
        /// </summary>
        public override Unit Invoke(Unit unitVar)
        {
            this.@this.Stop();
            return null;
        }
    }

    [Serializable]
    internal sealed partial class ScopeExit : IDisposable
    {
        /// <summary>
        /// Wrapping Stop in a Lazy means it runs at most once, however many times Dispose is
        /// called.
        /// </summary>
        public Lazy<Unit> stop;

        internal ScopeExit(Lazy<Unit> stop)
        {
            this.stop = stop;
        }

        void IDisposable.Dispose()
        {
            _ = this.stop.Value;
        }
    }

    [Serializable]
    internal sealed class ScopeEnter : FSharpFunc<Unit, IDisposable>
    {
        public NonInterleavingScope @this;

        internal ScopeEnter(NonInterleavingScope @this)
        {
            this.@this = @this;
        }

        /// <summary>
        /// Any entry while started is set throws, even from the thread that first entered; the
        /// message names the scope, the recorded thread and the current thread.
        /// </summary>
        public override IDisposable Invoke(Unit unitVar0)
        {
            if (this.@this.started)
            {
                string str = PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, Tuple<string, int, int>>("Attempt to interleave access to scope '%P()' (initial thread=%P(); new thread=%P()).", new object[3]
                {
                    (object)this.@this.scopeName,
                    (object)this.@this.threadId,
                    (object)Environment.CurrentManagedThreadId
                }, (Type[])null));
                throw new Exception(str);
            }
            else
            {
                // The thread id is recorded before started is set; the returned disposable later
                // calls Stop through the Lazy.
                this.@this.threadId = Environment.CurrentManagedThreadId;
                this.@this.started = true;
                Lazy<Unit> lazy = Microsoft.FSharp.Control.LazyExtensions.Create<Unit>((FSharpFunc<Unit, Unit>)new ScopeStopAction(this.@this));
                IDisposable disposable = new ScopeExit(lazy);
                return disposable;
            }
        }
    }

    [Serializable]
    internal sealed class ScopeReset : FSharpFunc<Unit, Unit>
    {
        public NonInterleavingScope Scope;

        internal ScopeReset(NonInterleavingScope scope)
        {
            this.Scope = scope;
        }

        /// <summary>
        /// Does nothing unless the scope is started; otherwise it clears started and sets threadId
        /// to -1.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            if (this.Scope.started)
            {
                this.Scope.started = false;
                this.Scope.threadId = -1;
            }
            return null;
        }
    }
}
