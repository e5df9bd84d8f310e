/*
 * Sums up how one source id uses some node: the source id together with a Flags64 set of every
 * dependency type involved. It is an immutable record struct. Generalized turns it into an
 * AggregateObjectDependency by lifting the int source into a symbolic node.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Index
{
    [Serializable]
    [DebuggerDisplay("{Source}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ObjectGraphUsageAggregate
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly int SourceId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Flags64<ObjectDependencyType> TypeFlags;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Source { [DebuggerNonUserCode] get => SourceId; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Flags64<ObjectDependencyType> Types { [DebuggerNonUserCode] get => TypeFlags; }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectGraphUsageAggregate))]
        public ObjectGraphUsageAggregate(int source, Flags64<ObjectDependencyType> types)
        {
            SourceId = source;
            TypeFlags = types;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectGraphUsageAggregate, string>, Unit, string, string, ObjectGraphUsageAggregate>("%+A")).Invoke(this);
        /// <summary>
        /// Puts ObjectGraphNode.NewSymbolic(SourceId) into the Reference slot and copies the flags
        /// unchanged. A usage aggregate and a using aggregate therefore give the same result type.
        /// </summary>
        public AggregateObjectDependency Generalized => new AggregateObjectDependency(ObjectGraphNode.NewSymbolic(SourceId), TypeFlags);
    }
}
