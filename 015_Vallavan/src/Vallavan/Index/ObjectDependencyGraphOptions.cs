/*
 * Holds the lookup tables and helpers that describe an object dependency graph, as one immutable
 * record. The forward map goes from an integer source id to its dependency types to the target
 * nodes. The reverse map goes from a target node to its dependency types to the source ids. The
 * two equality comparers and the node formatter travel with the maps, so code that uses these
 * options can compare and print nodes the same way.
 */
using System;
using System.Collections.Generic;
using System.Collections.Frozen;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectDependencyGraphOptions
    {
        /// <summary>
        /// Source id, then dependency kind, then the set of target nodes. A missing id or kind
        /// means no such edges, and a lookup for it fails instead of returning an empty set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> ForwardIndex;
        /// <summary>
        /// The inverse shape of ForwardIndex, keyed by node and ending in source ids. Nothing in
        /// this class checks that the two maps agree, so whoever builds them must keep each edge in
        /// both.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> ReverseIndex;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly IEqualityComparer<ObjectReference> ReferenceComparer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly IEqualityComparer<ObjectGraphNode> NodeComparer;
        /// <summary>
        /// Turns a node plus an optional boolean into an IFormattableObjectReference. The meaning
        /// of the boolean is left to the function that is supplied.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly FSharpFunc<Tuple<ObjectGraphNode, FSharpOption<bool>>, IFormattableObjectReference> NodeFormatter;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> Map { [DebuggerNonUserCode] get => ForwardIndex; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> ReverseMap { [DebuggerNonUserCode] get => ReverseIndex; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public IEqualityComparer<ObjectReference> ObjectReferenceEqualityComparer { [DebuggerNonUserCode] get => ReferenceComparer; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public IEqualityComparer<ObjectGraphNode> NodeEqualityComparer { [DebuggerNonUserCode] get => NodeComparer; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<Tuple<ObjectGraphNode, FSharpOption<bool>>, IFormattableObjectReference> FormatNode { [DebuggerNonUserCode] get => NodeFormatter; }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDependencyGraphOptions))]
        public ObjectDependencyGraphOptions(
            FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> map,
            FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> reverseMap,
            IEqualityComparer<ObjectReference> objectReferenceEqualityComparer,
            IEqualityComparer<ObjectGraphNode> nodeEqualityComparer,
            FSharpFunc<Tuple<ObjectGraphNode, FSharpOption<bool>>, IFormattableObjectReference> formatNode)
        {
            // Stores every argument by reference, with no null checks and no copying. Frozen
            // collections cannot change afterwards, but the comparers and the formatter are
            // whatever objects the caller passed in.
            ForwardIndex = map;
            ReverseIndex = reverseMap;
            ReferenceComparer = objectReferenceEqualityComparer;
            NodeComparer = nodeEqualityComparer;
            NodeFormatter = formatNode;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectDependencyGraphOptions, string>, Unit, string, string, ObjectDependencyGraphOptions>("%+A")).Invoke(this);
    }
}
