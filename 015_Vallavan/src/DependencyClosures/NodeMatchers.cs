/*
 * Holds one-argument predicates over ObjectSymbolIndexNode, each capturing one value at
 * construction, for use with F# filtering or search functions.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Index;

namespace DependencyClosures {
    internal static class NodeMatchers {
        internal sealed class NodeReferenceMatcher : FSharpFunc<ObjectSymbolIndexNode, bool> {
            public ObjectSymbolIndexNode node;

            internal NodeReferenceMatcher (ObjectSymbolIndexNode node) {
                this.node = node;
            }

            /// <summary>
            /// Matches by reference identity, so a distinct node with identical contents returns
            /// false.
            /// </summary>
            public override bool Invoke (ObjectSymbolIndexNode existingNode) =>
                ReferenceEquals(node, existingNode);
        }

        internal sealed class ModuleIdMatcher : FSharpFunc<ObjectSymbolIndexNode, bool> {
            public Guid moduleId;

            internal ModuleIdMatcher (Guid moduleId) {
                this.moduleId = moduleId;
            }

            /// <summary>
            /// Tests the node's options.moduleId with Guid equality.
            /// </summary>
            public override bool Invoke (ObjectSymbolIndexNode node) =>
                node.options.moduleId.Equals(moduleId);
        }
    }
}
