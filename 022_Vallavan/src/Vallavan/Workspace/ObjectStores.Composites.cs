/*
 * Object stores that wrap other stores: a filtered view, a union of two stores where the first
 * wins, a wrapper that adds the store address to Put failures, and a store that holds nothing. The
 * filter and context wrappers take Address and Parser from the store they wrap, and the union
 * takes them from store1. The null store reports about:blank and the parser it was built with.
 */
using System;
using System.IO;
using FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Workspace
{
    public sealed partial class FilterObjectStore
    {
        public override Uri Address => representation.Address;

        public override Vallavan.ObjectParser.Parser.ObjectParser Parser => representation.Parser;

        /// <summary>Objects the filter rejects are not there for this view.</summary>
        public override FSharpOption<Stream> Read(ObjectReference reference) =>
            filter.Invoke(reference) ? representation.Read(reference) : FSharpOption<Stream>.None;

        /// <summary>
        /// Put is not filtered, so content goes into the wrapped store even when the filter would
        /// then hide the new reference from Read.
        /// </summary>
        public override ObjectReference Put(string content) => representation.Put(content);

        public override void Delete(ObjectReference reference)
        {
            // Deleting a reference the filter rejects does nothing, so the rejected object stays
            // in the wrapped store.
            if (filter.Invoke(reference))
                representation.Delete(reference);
        }
    }

    /// <summary>store1 comes first; store2 fills in the objects store1 lacks.</summary>
    public sealed partial class PrioritizedUnionObjectStore
    {
        internal PrioritizedUnionObjectStore(ObjectStore store1, ObjectStore store2)
        {
            this.store1 = store1;
            this.store2 = store2;
        }

        /// <summary>
        /// Address and Parser come only from store1; store2 is used only when reading.
        /// </summary>
        public override Uri Address => store1.Address;

        public override Vallavan.ObjectParser.Parser.ObjectParser Parser => store1.Parser;

        public override FSharpOption<Stream> Read(ObjectReference reference)
        {
            FSharpOption<Stream> first = store1.Read(reference);
            // An F# None option is null at runtime, so ?? reads store2 only when store1 has no
            // such object; a hit in store1 wins even if store2 also has the object.
            return first ?? store2.Read(reference);
        }

        /// <summary>
        /// Writes and deletes touch only store1, so an object held only by store2 can still be read
        /// after Delete.
        /// </summary>
        public override ObjectReference Put(string content) => store1.Put(content);

        public override void Delete(ObjectReference reference) => store1.Delete(reference);
    }

    /// <summary>Failures of the wrapped store name the store they came from.</summary>
    public sealed partial class ContextObjectStore
    {
        internal ContextObjectStore(ObjectStore representation)
        {
            this.representation = representation;
        }

        public override Uri Address => representation.Address;

        public override Vallavan.ObjectParser.Parser.ObjectParser Parser => representation.Parser;

        public override ObjectReference Put(string content)
        {
            // Only Put is wrapped: its exception gets the store address as a message prefix and
            // keeps the original as InnerException.
            try
            {
                return representation.Put(content);
            }
            catch (Exception e)
            {
                throw e.AddContext(representation.Address.ToString());
            }
        }

        public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Scan() => representation.Scan();
    }

    /// <summary>A store that holds nothing and takes nothing.</summary>
    public sealed partial class NullObjectStoreSingleton
    {
        internal NullObjectStoreSingleton(Vallavan.ObjectParser.Parser.ObjectParser parser)
        {
            this.parser = parser;
        }

        /// <summary>
        /// A fixed address, because this store has no location of its own.
        /// </summary>
        public override Uri Address => new Uri("about:blank");

        public override Vallavan.ObjectParser.Parser.ObjectParser Parser => parser;

        public override FSharpOption<Stream> Read(ObjectReference reference) => FSharpOption<Stream>.None;

        /// <summary>
        /// Put throws, but Delete below does nothing and raises no error.
        /// </summary>
        public override ObjectReference Put(string content) =>
            throw new NotSupportedException("The null object store takes no objects");

        public override void Delete(ObjectReference reference)
        {
        }
    }
}

namespace Vallavan.Workspace
{
    /// <summary>
    /// The result is always a plain Exception, so the original exception type is reachable only
    /// through InnerException; for example, context "about:blank" and message "boom" give
    /// "about:blank: boom".
    /// </summary>
    internal static class ExceptionContextExtensions
    {
        /// <summary>Wraps an exception with the object or store it happened on.</summary>
        internal static Exception AddContext(this Exception e, string context) =>
            new Exception($"{context}: {e.Message}", e);
    }
}
