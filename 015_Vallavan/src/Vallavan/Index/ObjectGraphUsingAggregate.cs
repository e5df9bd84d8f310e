/*
 * Sums up every dependency type used on one outgoing target: the target node together with a
 * Flags64 set of types. It is an immutable record struct. Generalized lets it be handled as an
 * AggregateObjectDependency next to the usage-side aggregate.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Index
{
    [Serializable]
    [DebuggerDisplay("{Target}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ObjectGraphUsingAggregate
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ObjectGraphNode TargetNode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Flags64<ObjectDependencyType> TypeFlags;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ObjectGraphNode Target { [DebuggerNonUserCode] get => TargetNode; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Flags64<ObjectDependencyType> Types { [DebuggerNonUserCode] get => TypeFlags; }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectGraphUsingAggregate))]
        public ObjectGraphUsingAggregate(ObjectGraphNode target, Flags64<ObjectDependencyType> types)
        {
            TargetNode = target;
            TypeFlags = types;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectGraphUsingAggregate, string>, Unit, string, string, ObjectGraphUsingAggregate>("%+A")).Invoke(this);
        /// <summary>
        /// Passes TargetNode and the flags through as they are. No symbolic wrapping is needed,
        /// because the target is already an ObjectGraphNode.
        /// </summary>
        public AggregateObjectDependency Generalized => new AggregateObjectDependency(TargetNode, TypeFlags);
    }
}
