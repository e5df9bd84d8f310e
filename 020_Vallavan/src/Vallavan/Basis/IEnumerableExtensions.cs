using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    /// <summary>
    /// Extension methods for IEnumerable&lt;'t&gt;
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Seq module for sequence functions
        /// </summary>
        public static class Seq
        {
            /// <summary>
            /// Returns the first element of the sequence, or None if it is empty.
            /// </summary>
            public static FSharpOption<T> firstOrNone<T>(IEnumerable<T> source)
            {
                // Enumerates at most one element, so it is safe on infinite sequences; an empty
                // sequence gives None, represented as null.
                return SeqModule.TryHead(source);
            }
        }
    }
}
