/*
 * Exposes the semantic metadata indices for node labels, edge labels and their property names as
 * static properties, each getter reading a field of SemanticMetadataIndex on every access;
 * LiteralTranslation looks up literals through these. It also provides a shared edge filter that
 * keeps labels whose super-edge flags include Contains, and helpers that classify node labels by
 * integer range into object types, type declarations and object declarations.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Support;

namespace Vallavan.Graph
{
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class SemanticMeta
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static IndexedSemanticMetadata<NodeLabel> NodeLabels
        {
            get
            {
                return SemanticMetadataIndex.NodeLabelIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static IndexedSemanticMetadata<NodePropertyName> NodePropertyNames
        {
            get
            {
                return SemanticMetadataIndex.NodePropertyNameIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static IndexedSemanticMetadata<EdgeLabel> EdgeLabels
        {
            get
            {
                return SemanticMetadataIndex.EdgeLabelIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static IndexedSemanticMetadata<EdgePropertyName> EdgePropertyNames
        {
            get
            {
                return SemanticMetadataIndex.EdgePropertyNameIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static ImmutableArray<EdgeLabel> SyntaxChildEdgeLabels
        {
            get
            {
                // Returns SemanticMetadataIndex.SemanticEdgeLabels under a different name, and
                // callers cannot alter the ImmutableArray.
                return SemanticMetadataIndex.SemanticEdgeLabels;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        internal static EdgeLabel[] AllEdgeLabels
        {
            get
            {
                return SemanticMetadataIndex.AllEdgeLabels;
            }
        }

        [Serializable]
        internal sealed class ContainsSuperEdgeFilter : FSharpFunc<EdgeLabel, bool>
        {
            [DebuggerNonUserCode]
            internal ContainsSuperEdgeFilter()
            {
            }

            public override bool Invoke(EdgeLabel label)
            {
                SuperEdge superEdge = Vallavan.Graph.SemanticMeta.EdgeLabels.SuperEdge(label);
                // HasFlag is true only when every bit of Contains is set, so a label that also
                // carries other super-edge flags still passes.
                return superEdge.HasFlag(SuperEdge.Contains);
            }

            internal static readonly ContainsSuperEdgeFilter Instance = new ContainsSuperEdgeFilter();
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class NodeLabelActivePatterns
    {
        [SpecialName]
        public static FSharpValueOption<Vallavan.Syntax.ObjectType> TryGetObjectType(NodeLabel label)
        {
            // Shifts the label down by 219 and accepts 1-20 as an ObjectType. Label 220 yields
            // ObjectType value 1, while labels 219 and 240 yield ValueNone.
            var objectType = (int)label - 219;
            if (objectType >= 1 && objectType <= 20)
            {
                return FSharpValueOption<Vallavan.Syntax.ObjectType>.NewValueSome((Vallavan.Syntax.ObjectType)objectType);
            }
            return FSharpValueOption<Vallavan.Syntax.ObjectType>.ValueNone;
        }

        [SpecialName]
        public static bool IsTypeDeclarationLabel(NodeLabel label)
        {
            // Type declarations are the inclusive range 90-97 and object declarations are 100-107
            // below. 98 and 99 fall in neither range, and 98 is a container label instead.
            return (int)label is >= 90 and <= 97;
        }

        [SpecialName]
        public static bool IsObjectDeclarationLabel(NodeLabel label)
        {
            return (int)label is >= 100 and <= 107;
        }
    }
}
