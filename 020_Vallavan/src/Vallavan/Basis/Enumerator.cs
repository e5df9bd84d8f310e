/*
 * Helpers that advance an enumerator the caller already holds, stopping when a callback returns
 * false or at a given position. They start from the enumerator's current state and leave it at the
 * point where they stopped.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    public static class Enumerator
    {
        public static void iterWhile<T>([InlineIfLambda] FSharpFunc<T, bool> action, IEnumerator<T> enumerator)
        {
            while (enumerator.MoveNext()
                   && action.Invoke(enumerator.Current))
            {
            }
        }

        /// <summary>
        /// The loop ends on the first false result, so idx always equals the element's position and
        /// the callback sees 0, 1, 2 in order.
        /// </summary>
        public static void iteriWhile<T>([InlineIfLambda] FSharpFunc<int, FSharpFunc<T, bool>> action, IEnumerator<T> enumerator)
        {
            int idx = 0;

            while (enumerator.MoveNext()
                   && FSharpFunc<int, T>.InvokeFast(action, idx, enumerator.Current))
            {
                idx++;
            }
        }

        /// <summary>
        /// Counts index down once per element, so index 2 yields the third element. A negative
        /// index or a too-short source runs the enumerator to its end and gives ValueNone.
        /// </summary>
        public static FSharpValueOption<T> tryItemV<T>(int index, IEnumerator<T> enumerator)
        {
            while (enumerator.MoveNext())
            {
                if (index == 0) return FSharpValueOption<T>.NewValueSome(enumerator.Current);
                index--;
            }

            return FSharpValueOption<T>.ValueNone;
        }
    }
}
