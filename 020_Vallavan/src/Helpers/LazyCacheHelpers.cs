/*
 * Wraps an F# LazyCache<T> in F# function objects. The forwarder and the value thunk both call the
 * cache's generator, reading that field each time they run rather than when they are built. The
 * reset raises the cache's version and installs a fresh lazy value built on a value thunk over the
 * same cache. The empty factory throws whenever it is invoked.
 */
using System;

namespace Helpers {
    internal static class LazyCacheHelpers {
        [System.Serializable]
        internal sealed class LazyCacheForwarder<T> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, T>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Vallavan.Basis.LazyCache<T> @this;

            public override T Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Unit is passed as null, the runtime form of F#'s unit; nothing is stored here,
                // so each call runs the generator again.
                return @this.generator.Invoke(null);
            }
        }
        [System.Serializable]
        internal sealed class EmptyLazyFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal EmptyLazyFactory(
            )
            {
            }
            public override object Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // A lazy value built from this factory raises this exception, with the message
                // "Empty", each time it is forced.
                throw new Exception("Empty");
            }

            /// <summary>
            /// One shared object is enough, since the class has no fields.
            /// </summary>
            internal static readonly LazyCacheHelpers.EmptyLazyFactory Instance = new LazyCacheHelpers.EmptyLazyFactory();
        }
        [System.Serializable]
        internal sealed class LazyValueThunk<T> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,T>
        {
            public global::Vallavan.Basis.LazyCache<T> owner;

            [System.Diagnostics.DebuggerNonUserCode]
            internal LazyValueThunk(
                global::Vallavan.Basis.LazyCache<T> owner
            )
            {
                this.owner = owner;
            }
            public override T Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return owner.generator.Invoke(null);
            }
        }
        [System.Serializable]
        internal sealed class LazyCacheReset<T> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit>
        {
            public global::Vallavan.Basis.LazyCache<T> owner;

            [System.Diagnostics.DebuggerNonUserCode]
            internal LazyCacheReset(
                global::Vallavan.Basis.LazyCache<T> owner
            )
            {
                this.owner = owner;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // Counts resets, e.g. 3 becomes 4.
                owner.version = owner.version + 1;
                // Replacing eval drops any value already computed, so the next force runs the
                // generator again.
                owner.eval = Microsoft.FSharp.Control.LazyExtensions.Create<T>(new LazyCacheHelpers.LazyValueThunk<T>(owner));
                // null is F#'s unit value.
                return null;
            }
        }
    }
}
