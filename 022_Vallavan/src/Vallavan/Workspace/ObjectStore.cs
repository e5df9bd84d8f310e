/*
 * Sets out the contract each object store implements: address, parser, per-reference lookup, load,
 * read, put and delete, streaming enumeration, update polling and design access. Read and
 * Descriptor report a missing object as an F# option. Scan streams descriptors and All streams
 * loaded objects asynchronously.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Workspace
{
    [Serializable]
    public abstract class ObjectStore
    {
        public abstract Uri Address { get; }
        public abstract Vallavan.ObjectParser.Parser.ObjectParser Parser { get; }
        public abstract bool Lookup(ObjectReference oref);
        public abstract NavObject Load(ObjectReference oref);
        public abstract FSharpOption<Stream> Read(ObjectReference oref);
        public abstract FSharpOption<Vallavan.Syntax.ObjectDescriptor> Descriptor(ObjectReference oref);
        public abstract string Get(ObjectReference oref);
        public abstract ObjectReference Put(string content);
        public abstract void Delete(ObjectReference oref);
        /// <summary>
        /// Callers such as the test adapter and the union scan pull descriptors from here, then
        /// fetch each object's content by its reference.
        /// </summary>
        public abstract FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Scan();
        public abstract FSharp.Control.IAsyncEnumerable<NavObject> All();
        public abstract bool SupportsUpdating { get; }
        public abstract bool UpdatesAvailable { get; }
        public abstract void ApplyUpdates();
        public abstract string UpdateMonitor { get; }
        public abstract FSharpOption<int> MaxDegreeOfParallelism { get; }
        public abstract bool SupportsDesignObject { get; }
        public abstract void DesignObject(ObjectReference oref);
    }
}
