using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The first exception of type <typeparamref name="T"/> in the exception or its inner
        /// exceptions (all the inner exceptions of an aggregate), searched breadth first.
        /// </summary>
        public static FSharpOption<T> __n309d7f8372cd0b852b0fb209<T>(Exception exception) where T : Exception
        {
            var pending = new Queue<Exception>();
            if (exception != null) pending.Enqueue(exception);
            while (pending.Count > 0)
            {
                Exception current = pending.Dequeue();
                if (current is T found) return FSharpOption<T>.Some(found);
                if (current is AggregateException aggregate)
                {
                    foreach (Exception inner in aggregate.InnerExceptions) pending.Enqueue(inner);
                }
                else if (current.InnerException != null)
                {
                    pending.Enqueue(current.InnerException);
                }
            }
            return null;
        }
    }
}
