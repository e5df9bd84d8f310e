/*
 * Adds equality to the search result union and declares five of its cases, each wrapping one index
 * node of the matching kind behind a fixed tag, from 0 for ProcedureIndex to 4 for
 * ReturnTypeIndex.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

public abstract partial class ObjectIndexSearchResult<c>
{
    /// <summary>
    /// Passes F#'s generic equality comparer to the Equals overload that takes a comparer.
    /// </summary>
    public bool Equals(ObjectIndexSearchResult<c> obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null, or any object that is not a result with the same type argument, gives false before the
    /// typed comparison runs.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is ObjectIndexSearchResult<c> other && Equals(other);

    [Serializable]
    public class ProcedureIndex : ObjectIndexSearchResult<c>
    {
        /// <summary>
        /// Hidden from the debugger so only the Item property shows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ProcedureIndexNode<c> item;

        /// <summary>
        /// Internal, so results are built only within this assembly; this case takes tag 0.
        /// </summary>
        internal ProcedureIndex(ProcedureIndexNode<c> item) : base(0)
        {
            this.item = item;
        }

        public ProcedureIndexNode<c> Item => item;
    }

    [Serializable]
    public class EventIndex : ObjectIndexSearchResult<c>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EventIndexNode<c> item;

        internal EventIndex(EventIndexNode<c> item) : base(1)
        {
            this.item = item;
        }

        public EventIndexNode<c> Item => item;
    }

    [Serializable]
    public class AnnotationIndex : ObjectIndexSearchResult<c>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AnnotationIndexNode<c> item;

        internal AnnotationIndex(AnnotationIndexNode<c> item) : base(2)
        {
            this.item = item;
        }

        public AnnotationIndexNode<c> Item => item;
    }

    [Serializable]
    public class TypeDefinitionIndex : ObjectIndexSearchResult<c>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TypeDefinitionIndexNode<c> item;

        internal TypeDefinitionIndex(TypeDefinitionIndexNode<c> item) : base(3)
        {
            this.item = item;
        }

        public TypeDefinitionIndexNode<c> Item => item;
    }

    [Serializable]
    public class ReturnTypeIndex : ObjectIndexSearchResult<c>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReturnTypeIndexNode<c> item;

        /// <summary>
        /// Tag 4, the highest among these five cases.
        /// </summary>
        internal ReturnTypeIndex(ReturnTypeIndexNode<c> item) : base(4)
        {
            this.item = item;
        }

        public ReturnTypeIndexNode<c> Item => item;
    }
}
