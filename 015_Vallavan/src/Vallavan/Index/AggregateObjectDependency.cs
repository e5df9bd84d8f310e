/*
 * Pairs one dependency target node with a 64-bit flag set of dependency types, so a single value
 * can describe every kind of use of that node. It is an immutable record struct. The constructor
 * stores both values exactly as given, and the public properties only read them back.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Index
{
    [Serializable]
    [DebuggerDisplay("{Reference}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct AggregateObjectDependency
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ObjectGraphNode ReferenceNode;
        /// <summary>
        /// Holds dependency kinds as Flags64 bits rather than a single ObjectDependencyType, so one
        /// instance can stand for several edges that point at the same node.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Flags64<ObjectDependencyType> UsageFlags;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ObjectGraphNode Reference { [DebuggerNonUserCode] get => ReferenceNode; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Flags64<ObjectDependencyType> UsageTypes { [DebuggerNonUserCode] get => UsageFlags; }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AggregateObjectDependency))]
        public AggregateObjectDependency(ObjectGraphNode reference, Flags64<ObjectDependencyType> usageTypes)
        {
            ReferenceNode = reference;
            UsageFlags = usageTypes;
        }

        /// <summary>
        /// Formats the whole record, both fields included, with the F# structured "%+A" printer, so
        /// the text follows FSharp.Core's record layout and not a hand-written format.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AggregateObjectDependency, string>, Unit, string, string, AggregateObjectDependency>("%+A")).Invoke(this);
    }
}
