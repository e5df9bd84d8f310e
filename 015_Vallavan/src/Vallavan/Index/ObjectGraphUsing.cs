/*
 * Describes an outgoing use from an implied source: the target node and the single dependency type
 * of that edge. It is an immutable record struct. Its constructor stores both values, and its
 * ToString prints the record with the F# structured formatter.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    [Serializable]
    [DebuggerDisplay("{Type}==>{Target}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ObjectGraphUsing
    {
        /// <summary>
        /// The target is a full node, unlike ObjectGraphUsage, which keeps an int source. This
        /// matches the forward map, whose inner sets hold nodes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ObjectGraphNode TargetNode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ObjectDependencyType DependencyType;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ObjectGraphNode Target { [DebuggerNonUserCode] get => TargetNode; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ObjectDependencyType Type { [DebuggerNonUserCode] get => DependencyType; }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectGraphUsing))]
        public ObjectGraphUsing(ObjectGraphNode target, ObjectDependencyType type)
        {
            TargetNode = target;
            DependencyType = type;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectGraphUsing, string>, Unit, string, string, ObjectGraphUsing>("%+A")).Invoke(this);
    }
}
