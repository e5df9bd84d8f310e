/*
 * Records one directed edge of the object graph: an integer source id, the dependency type, and
 * the target node. It also offers generalized views in which the source becomes a symbolic
 * ObjectGraphNode, so both ends have the same node type inside a Triple. It is an immutable record
 * class whose constructor stores the values unchanged.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Basis.Graph;

namespace Vallavan.Index
{
    [Serializable]
    [DebuggerDisplay("{Source}=={Dependency}==>{Target}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectGraphTriple
    {
        /// <summary>
        /// The source is kept as a plain int and not as a node. It only becomes a node when
        /// Generalized or GeneralizedInverse builds one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly int SourceId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ObjectDependencyType DependencyType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ObjectGraphNode TargetNode;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Source { [DebuggerNonUserCode] get => SourceId; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ObjectDependencyType Dependency { [DebuggerNonUserCode] get => DependencyType; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ObjectGraphNode Target { [DebuggerNonUserCode] get => TargetNode; }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectGraphTriple))]
        public ObjectGraphTriple(int source, ObjectDependencyType dependency, ObjectGraphNode target)
        {
            SourceId = source;
            DependencyType = dependency;
            TargetNode = target;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectGraphTriple, string>, Unit, string, string, ObjectGraphTriple>("%+A")).Invoke(this);
        /// <summary>
        /// Wraps SourceId with ObjectGraphNode.NewSymbolic, so the result is (symbolic source,
        /// type, target). A new Triple is built on each read.
        /// </summary>
        public Triple<ObjectGraphNode, ObjectDependencyType> Generalized => new Triple<ObjectGraphNode, ObjectDependencyType>(ObjectGraphNode.NewSymbolic(SourceId), DependencyType, TargetNode);
        /// <summary>
        /// Swaps the two ends but keeps the same dependency type. For example, source 7 with target
        /// T gives (T, type, symbolic 7) here, and (symbolic 7, type, T) from Generalized.
        /// </summary>
        public Triple<ObjectGraphNode, ObjectDependencyType> GeneralizedInverse => new Triple<ObjectGraphNode, ObjectDependencyType>(TargetNode, DependencyType, ObjectGraphNode.NewSymbolic(SourceId));
    }
}
