/*
 * F# list helpers that filter option lists down to their present values, test membership, and
 * compare two lists item by item using IEquatable equality. Both option filters keep input order.
 * One passes a shared identity function to List.choose; the other runs a state-machine sequence
 * over value options and copies it into a list. The equality helpers call Equals on the items
 * rather than comparing references.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Basis;

[global::Microsoft.FSharp.Core.RequireQualifiedAccess(), global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class List
{
    /// <summary>
    /// Keeps the contents of each Some and drops each None, in order. For example, [Some 1; None;
    /// Some 3] gives [1; 3].
    /// </summary>
    public static FSharpList<T> require<T>(FSharpList<FSharpOption<T>> list)
    {
        return Microsoft.FSharp.Collections.ListModule.Choose<FSharpOption<T>, T>(List.OptionIdentity<T>.Instance, list);
    }

    public static FSharpList<T> requireValue<T>(FSharpList<FSharpValueOption<T>> list)
    {
        // The enumerator starts in state 0 with no inner enumerator. OfSeq runs it to the end, so
        // the whole list is filtered at once, with ValueNone items skipped the way require skips
        // None.
        return Microsoft.FSharp.Collections.ListModule.OfSeq<T>(new List.SomeValuesEnumerator<T>(list, null, 0, default(T)));
    }

    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static bool hasEquatable<T>(T item, FSharpList<T> xs) where T : global::System.IEquatable<T>
    {
        // Returns true if any element's Equals returns true for item; an empty list gives false.
        return Microsoft.FSharp.Collections.ListModule.Exists<T>(new List.ItemEquality<T>(item), xs);
    }

    /// <summary>
    /// Walks both lists in step, comparing heads with the xs element's Equals. Order matters, so
    /// [1; 2] and [2; 1] do not equate, and [1; 2] against [1; 2; 3] gives false once xs runs out
    /// first.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static bool equates<T>(FSharpList<T> ys, FSharpList<T> xs) where T : global::System.IEquatable<T>
    {
        FSharpList<T> ys_ = ys;
        FSharpList<T> xs_ = xs;
        bool continue_ = true;
        bool result = true;
        while (continue_ && result)
        {
            // An empty F# list is the node whose TailOrNull is null.
            if (xs_.TailOrNull == null)
            {
                continue_ = false;
                result = ys_.TailOrNull == null;
            }
            else if (ys_.TailOrNull == null)
            {
                continue_ = false;
                result = false;
            }
            else
            {
                bool nan = xs_.TailOrNull == null;
                bool dan = ys_.TailOrNull == null;
                // A mismatch sets result to false, which stops the loop at its next check.
                result = nan.Equals(dan) && xs_.Head.Equals(ys_.Head);

                // Move to the next pair of items
                var x = xs_.Tail;
                var y = ys_.Tail;

                xs_ = x;
                ys_ = y;
            }
        }

        // Running out of either list ends the walk; the lists equate only when both run out
        // together.
        return result;
    }

    /// <summary>
    /// The identity function passed to Choose returns the option as it is, so Choose keeps the
    /// contents of each Some and skips each None. One shared Instance serves every call for a given
    /// T.
    /// </summary>
    [Serializable]
    internal sealed class OptionIdentity<T> : FSharpFunc<FSharpOption<T>, FSharpOption<T>>
    {
        internal static readonly List.OptionIdentity<T> Instance = new List.OptionIdentity<T>();

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal OptionIdentity()
        {
        }

        public override FSharpOption<T> Invoke(FSharpOption<T> x)
        {
            return Microsoft.FSharp.Core.Operators.Identity<FSharpOption<T>>(x);
        }
    }

    /// <summary>
    /// A pull-based sequence over value options that yields the contents of each ValueSome. The
    /// position field encodes the state: 0 is not started, 1 is inner enumerator open, 2 is just
    /// yielded an item, and 3 is finished with the inner enumerator disposed.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName]
    internal sealed class SomeValuesEnumerator<T> : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<T>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerable<FSharpValueOption<T>> seq;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<FSharpValueOption<T>> @enum;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int position;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public T current;

        public SomeValuesEnumerator(IEnumerable<FSharpValueOption<T>> seq, IEnumerator<FSharpValueOption<T>> @enum, int position, T current)
        {
            this.seq = seq;
            this.@enum = @enum;
            this.position = position;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with current set when it finds an item, and 0 when the source is exhausted. On
        /// exhaustion the inner enumerator is disposed once; later calls return 0 straight away.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<T> next)
        {
            bool moving = this.position == 0 || this.position == 2;

            if (this.position == 0)
            {
                this.@enum = this.seq.GetEnumerator();
                this.position = 1;
            }

            if (moving)
            {
                while (this.@enum.MoveNext())
                {
                    FSharpValueOption<T> item = this.@enum.Current;
                    FSharpValueOption<T> valueOption = Microsoft.FSharp.Core.Operators.Identity<FSharpValueOption<T>>(item);

                    if (valueOption.IsValueSome)
                    {
                        this.position = 2;
                        this.current = valueOption.Value;
                        return 1;
                    }
                }
            }

            // Only the first arrival here disposes the inner enumerator; after that, position is 3
            // and this block is skipped.
            if (this.position != 3)
            {
                this.position = 3;

                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<FSharpValueOption<T>>>(this.@enum);
                this.@enum = (IEnumerator<FSharpValueOption<T>>)null;

                this.position = 3;
            }

            this.current = default(T);

            return 0;
        }

        /// <summary>
        /// Disposes the inner enumerator if one is open. The position field is set to 3 before
        /// Dispose, so a throwing Dispose still ends the loop; the exception is kept and rethrown
        /// afterwards.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;

            while (this.position != 3)
            {
                try
                {
                    if (this.position == 1 || this.position == 2)
                    {
                        this.position = 3;

                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<FSharpValueOption<T>>>(this.@enum);
                    }

                    this.position = 3;

                    this.current = default(T);
                }
                catch (Exception ex2)
                {
                    ex = ex2;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True only in states 1 and 2, while an inner enumerator may be open.
        /// </summary>
        public override bool CheckClose => this.position != 0 && this.position != 3;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override T LastGenerated => this.current;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<T> GetFreshEnumerator() => new List.SomeValuesEnumerator<T>(this.seq, null, 0, default(T));
    }

    [Serializable]
    internal sealed class ItemEquality<T> : FSharpFunc<T, bool>
    where T : global::System.IEquatable<T>
    {
        public T item;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ItemEquality(T item)
        {
            this.item = item;
        }

        /// <summary>
        /// Calls the list element's Equals, passing the stored item as the argument.
        /// </summary>
        public override bool Invoke(T x)
        {
            T y = x;
            return y.Equals(this.item);
        }
    }
}
