/*
 * List helpers that insert a value next to the first occurrence of an anchor and return the index
 * where the value landed. When the anchor is absent they return ValueNone and leave the list
 * unchanged.
 */
using System;
using Microsoft.FSharp.Core;
using System.Collections.Generic;

namespace Vallavan.Index {
    [global::Microsoft.FSharp.Core.AutoOpenAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class ListPositioningExtensions {
        /// <summary>
        /// Example: for [a, c], inserting b before c finds index 1, gives [a, b, c] and returns 1;
        /// the anchor moves to index 2.
        /// </summary>
        public static FSharpValueOption<int> InsertBefore<T>(IList<T> @this, T value, T anchor) {
            int i = @this.IndexOf(anchor);
            if (i == -1) {
                return FSharpValueOption<int>.ValueNone;
            }
            @this.Insert(i, value);
            return FSharpValueOption<int>.NewValueSome(i);
        }
        public static FSharpValueOption<int> InsertAfter<T>(IList<T> @this, T value, T anchor) {
            int i = @this.IndexOf(anchor);
            if (i == -1) {
                return FSharpValueOption<int>.ValueNone;
            } else {
                // When the anchor is last, i + 1 equals Count, and inserting there appends.
                int i2 = i + 1;
                @this.Insert(i2, value);
                return FSharpValueOption<int>.NewValueSome(i2);
            }
        }
    }
}
