/*
 * Small helpers for the F# option and value option types, plus emptiness checks on List<T>. Value
 * options are tested by Tag, where 1 is ValueSome, and reference options by null, which is None.
 * Conversions between the two keep the payload and map the empty case to the other type's empty
 * case.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags)7)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    public static class ValueOption
    {
        /// <summary>
        /// ValueNone gives false; otherwise the stored value's IEquatable Equals is called with
        /// item, which avoids boxing for value types.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static bool hasEquatable<T>(T item, FSharpValueOption<T> opt) where T : global::System.IEquatable<T>
        {
            if (opt.Tag != 1) {
                return false;
            }

            T item3 = opt.Item;
            T item2 = item3;
            return item2.Equals(item);
        }

        /// <summary>
        /// Only one level is removed: ValueSome(ValueSome x) gives ValueSome x, while
        /// ValueSome(ValueNone) and ValueNone both give ValueNone.
        /// </summary>
        public static FSharpValueOption<T> flatten<T>(FSharpValueOption<FSharpValueOption<T>> voption)
        {
            if (voption.Tag == 1) {
                FSharpValueOption<T> item = voption.Item;
                return item;
            }

            return FSharpValueOption<T>.ValueNone;
        }

        /// <summary>
        /// The thunk runs only when voption is ValueNone, so a costly fallback is not evaluated
        /// otherwise; a ValueSome is returned unchanged.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static FSharpValueOption<T> orElseWith<T>([global::Microsoft.FSharp.Core.InlineIfLambda] FSharpFunc<Unit, FSharpValueOption<T>> ifNoneThunk, FSharpValueOption<T> voption)
        {
            if (voption.Tag != 1) {
                return ifNoneThunk.Invoke(null);
            }

            return voption;
        }

        /// <summary>
        /// Maps and converts in one step: ValueSome 2 with a doubling mapping gives Some 4, and
        /// ValueNone gives null, which is None.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static FSharpOption<U> mapToOption<T, U>([global::Microsoft.FSharp.Core.InlineIfLambda] FSharpFunc<T, U> mapping, FSharpValueOption<T> option)
        {
            if (option.Tag == 0) {
                return null;
            }

            T item = option.Item;
            return FSharpOption<U>.Some(mapping.Invoke(item));
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags)7)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    public static class Option
    {
        public static FSharpOption<T> ofValueOption<T>(FSharpValueOption<T> option)
        {
            if (option.Tag == 1) {
                var item = option.Item;
                return FSharpOption<T>.Some(item);
            }

            return null;
        }

        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static bool hasEquatable<T>(T item, FSharpOption<T> opt) where T : global::System.IEquatable<T>
        {
            // A null FSharpOption is None, so it never equals item.
            if (opt == null) {
                return false;
            }

            FSharpOption<T> item3 = opt;
            T value = item3.Value;
            T item2 = value;
            return item2.Equals(item);
        }
    }

    /// <summary>
    /// List&lt;T&gt; is the type F# calls ResizeArray; these members are auto-opened for F#
    /// callers.
    /// </summary>
    [AutoOpen]
    [CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags)7)]
    public static class ResizeArrayExtensions
    {
        /// <summary>
        /// Test that the list is empty.
        /// </summary>
        /// <returns>
        /// true if the list is empty.
        /// </returns>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static bool IsEmpty<TValue>(List<TValue> a) => a.Count == 0;

        /// <summary>
        /// Determine whether the input list has any values inside.
        /// </summary>
        /// <returns>
        /// 0 if the list is empty, 1 if is has one or more values.
        /// </returns>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static int EmptyStateCode<TValue>(List<TValue> a) => a.Count == 0 ? 0 : 1;
    }


}
