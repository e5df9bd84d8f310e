/*
 * Helpers over F# Result values that branch on Tag, where 0 is Ok and 1 is Error, and that return
 * F# options with null standing for None. The query and map helpers turn a result into a bool or
 * an option. catch and catchFrom turn thrown exceptions into Error values, and get and
 * throwOnError turn an Error back into a thrown exception. catchFrom passes an earlier Error
 * through untouched, so a chain of calls stops evaluating after the first failure.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags)7)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    public static class Result
    {
        /// <summary>
        /// Any tag other than 0 counts as Error, so this is the exact negation of isOk.
        /// </summary>
        public static bool isError<a, b>(FSharpResult<a, b> result)
        {
            return (result.Tag == 0) ? false : true;
        }

        public static bool isOk<a, b>(FSharpResult<a, b> result)
        {
            return (result.Tag == 0) ? true : false;
        }

        /// <summary>
        /// Returns null, which F# reads as None, when the result is an Error; the error value is
        /// dropped.
        /// </summary>
        public static FSharpOption<T> tryOk<T, a>(FSharpResult<T, a> result)
        {
            if (result.Tag == 0) {
                var item = result.ResultValue;
                return FSharpOption<T>.Some(item);
            }

            return null;
        }

        public static FSharpOption<TError> tryError<a, TError>(FSharpResult<a, TError> result)
        {
            if (result.Tag == 0) {
                return null;
            }

            var item = result.ErrorValue;
            return FSharpOption<TError>.Some(item);
        }

        /// <summary>
        /// The action runs only for Ok; an Error is ignored with no side effect.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static void iterOk<T, TError>([global::Microsoft.FSharp.Core.InlineIfLambda] FSharpFunc<T, Unit> action, FSharpResult<T, TError> result)
        {
            if (result.Tag == 0) {
                var item = result.ResultValue;
                action.Invoke(item);
                return;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static void iterError<TError, T>([global::Microsoft.FSharp.Core.InlineIfLambda] FSharpFunc<TError, Unit> action, FSharpResult<T, TError> result)
        {
            if (result.Tag != 0) {
                var item = result.ErrorValue;
                action.Invoke(item);
                return;
            }
        }

        /// <summary>
        /// The mapping must return the Ok value's own type, and the outcome is an option rather
        /// than a result: Some of the mapped value for Ok, None for Error, so the error itself is
        /// lost.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static FSharpOption<T> mapOk<T, TError>([global::Microsoft.FSharp.Core.InlineIfLambda] FSharpFunc<T, T> mapping, FSharpResult<T, TError> result)
        {
            if (result.Tag == 0) {
                var item = result.ResultValue;
                return FSharpOption<T>.Some(mapping.Invoke(item));
            }

            return null;
        }

        /// <summary>
        /// Mirror of mapOk: the error value is mapped into the Ok type T and wrapped in Some, while
        /// an Ok result yields None.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static FSharpOption<T> mapError<TError, T>([global::Microsoft.FSharp.Core.InlineIfLambda] FSharpFunc<TError, T> mapping, FSharpResult<T, TError> result)
        {
            if (result.Tag == 0) {
                return null;
            }

            var item = result.ErrorValue;
            return FSharpOption<T>.Some(mapping.Invoke(item));
        }

        /// <summary>
        /// The thunk gets null, the runtime value of unit, and its return value becomes Ok; any
        /// exception becomes Error instead of propagating to the caller.
        /// </summary>
        public static FSharpResult<T, global::System.Exception> @catch<T>([global::Microsoft.FSharp.Core.InlineIfLambda] FSharpFunc<Unit, T> action)
        {
            FSharpResult<T, global::System.Exception> result;
            try {
                var item = action.Invoke(null);
                result = FSharpResult<T, global::System.Exception>.NewOk(item);
            }
            catch (global::System.Exception ex) {
                object ex2 = ex;
                // A RuntimeWrappedException carries a thrown object that does not derive from
                // Exception; the inner object is taken in place of the wrapper.
                if (ex2 is global::System.Runtime.CompilerServices.RuntimeWrappedException) {
                    ex2 = ((global::System.Runtime.CompilerServices.RuntimeWrappedException) ex2).WrappedException;
                }

                var item = (global::System.Exception) ex2;
                result = FSharpResult<T, global::System.Exception>.NewError(item);
            }

            return result;
        }

        /// <summary>
        /// Example: given Error e it returns Error e without calling eval; given Ok 5 with an eval
        /// that throws, it returns Error holding that exception.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static FSharpResult<T, global::System.Exception> catchFrom<U, T>([global::Microsoft.FSharp.Core.InlineIfLambda] FSharpFunc<U, T> eval, FSharpResult<U, global::System.Exception> arg)
        {
            if (arg.Tag == 1) {
                var item = arg.ErrorValue;
                return FSharpResult<T, global::System.Exception>.NewError(item);
            }

            var item2 = arg.ResultValue;
            FSharpResult<T, global::System.Exception> result;
            try {
                var item3 = eval.Invoke(item2);
                result = FSharpResult<T, global::System.Exception>.NewOk(item3);

            }
            catch (global::System.Exception ex) {
                object ex2 = ex;
                if (ex2 is global::System.Runtime.CompilerServices.RuntimeWrappedException) {
                    ex2 = ((global::System.Runtime.CompilerServices.RuntimeWrappedException) ex2).WrappedException;
                }

                var item4 = (global::System.Exception) ex2;
                result = FSharpResult<T, global::System.Exception>.NewError(item4);
            }

            return result;
        }

        public static T @get<T>(FSharpResult<T, global::System.Exception> arg)
        {
            if (arg.Tag == 1) {
                var item = arg.ErrorValue;
                // ExceptionDispatchInfo rethrows the stored exception with its original stack
                // trace kept, rather than starting a new trace here.
                global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(item).Throw();
                // Throw never returns, so this line never runs; it gives the branch an exit the
                // compiler accepts.
                throw global::Microsoft.FSharp.Core.Operators.Failure("Unreachable code detected.");
            }

            var item2 = arg.ResultValue;
            return item2;
        }

        /// <summary>
        /// Like get, but for callers that only need a failure to surface; an Ok value is discarded.
        /// </summary>
        public static void throwOnError<T>(FSharpResult<T, global::System.Exception> arg)
        {
            if (arg.Tag == 1) {
                var item = arg.ErrorValue;
                global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(item).Throw();
                throw global::Microsoft.FSharp.Core.Operators.Failure("Unreachable code detected.");
            }
        }
    }
}
