/*
 * Adapts a FilterObjectStore's filter, which tests references, into a predicate over descriptors
 * by passing each descriptor's reference to that filter.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace MirrorSupport {
    static class FilterStores {
        [Serializable]
        internal sealed class FilterPredicate : FSharpFunc<Vallavan.Syntax.ObjectDescriptor, bool> {
            public Vallavan.Workspace.FilterObjectStore @this;
            public override bool Invoke(Vallavan.Syntax.ObjectDescriptor odesc) {
                return this.@this.filter.Invoke(odesc.Reference);
            }
        }
    }
}
