using System;
using System.Collections.Generic;

using FSharp.Control;
using Microsoft.FSharp.Core;

using Vallavan.Syntax;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Represents an object store that presents a filtered view of another object store
    /// </summary>
    [Serializable]
    public sealed partial class FilterObjectStore : BasisObjectStore
    {
        internal ObjectStore representation;
        internal FSharpFunc<ObjectReference, bool> filter;

        internal FilterObjectStore(ObjectStore representation, FSharpFunc<ObjectReference, bool> filter)
        {
            this.representation = representation;
            this.filter = filter;
        }

        /// <summary>
        /// Scans the thing
        /// </summary>
        public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Scan()
        {
            // Only enumeration is filtered here; a descriptor is kept only when the filter returns
            // true for its reference, and the order of the underlying scan is kept.
            return AsyncSeq.filter(
                FSharpFunc<Vallavan.Syntax.ObjectDescriptor, bool>.FromConverter(descriptor => filter.Invoke(descriptor.Reference)),
                representation.Scan());
        }
    }
}
