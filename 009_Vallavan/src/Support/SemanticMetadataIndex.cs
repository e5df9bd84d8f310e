/*
 * Builds lookup data once, at type initialization, for the graph's node and edge label and
 * property-name enums, plus a filtered, immutable list of edge labels; the static fields
 * initialize in textual order.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Graph;

namespace Support
{
    internal static class SemanticMetadataIndex
    {
        /// <summary>
        /// Each index comes from SemanticLiteralEnumeration.Index for its enum type and is shared
        /// by every reader.
        /// </summary>
        internal static readonly IndexedSemanticMetadata<NodeLabel> NodeLabelIndex = SemanticLiteralEnumeration.Index<NodeLabel>();
        internal static readonly IndexedSemanticMetadata<NodePropertyName> NodePropertyNameIndex = SemanticLiteralEnumeration.Index<NodePropertyName>();
        internal static readonly IndexedSemanticMetadata<EdgeLabel> EdgeLabelIndex = SemanticLiteralEnumeration.Index<EdgeLabel>();
        internal static readonly IndexedSemanticMetadata<EdgePropertyName> EdgePropertyNameIndex = SemanticLiteralEnumeration.Index<EdgePropertyName>();
        /// <summary>
        /// Callers share this plain array, so writing to an element changes it for everyone. It stands
        /// before SemanticEdgeLabels, whose initializer reads it.
        /// </summary>
        internal static readonly EdgeLabel[] AllEdgeLabels = Enum.GetValues<EdgeLabel>();
        /// <summary>
        /// SeqModule.Filter is lazy, so CreateRange enumerates it here; the predicate runs over
        /// SemanticMeta.AllEdgeLabels once and the result cannot be altered.
        /// </summary>
        internal static readonly System.Collections.Immutable.ImmutableArray<EdgeLabel> SemanticEdgeLabels =
            System.Collections.Immutable.ImmutableArray.CreateRange(
                SeqModule.Filter(
                    SemanticMeta.ContainsSuperEdgeFilter.Instance,
                    SemanticMeta.AllEdgeLabels
                )
            );
        /// <summary>
        /// Not readonly and starts at zero, so any code in the assembly can change it.
        /// </summary>
        internal static int Counter = 0;
    }
}
