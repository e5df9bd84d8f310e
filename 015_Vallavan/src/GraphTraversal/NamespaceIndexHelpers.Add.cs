/*
 * Registers a namespace name and its ancestors in the builder's sets and child maps, walking
 * upward one parent at a time.
 */
using Vallavan.Index;
using Vallavan.Syntax;

namespace GraphTraversal
{
    static partial class NamespaceIndexHelpers
    {
        /// <summary>Adds the namespace and every namespace above it, linking each to its parent (a root has none).</summary>
        internal static void AddNamespace(NamespaceSymbolIndexBuilder builder, NamespaceName namespaceName)
        {
            var current = namespaceName;
            // The walk stops at the global namespace or at the first name already in all, because
            // that name's ancestors were registered when it was added; adding a child of a known
            // namespace records only the child.
            while (!current.IsGlobal && builder.all.Add(current))
            {
                var parent = current.TryParent;
                // A root, or a name without a parent, ends the walk and is recorded in roots
                // instead of being linked.
                if (current.IsRoot || parent.IsNone)
                {
                    builder.roots.Add(current);
                    break;
                }
                if (!builder.children.TryGetValue(parent.Item, out var children))
                    builder.children[parent.Item] = children = new System.Collections.Generic.HashSet<NamespaceName>();
                children.Add(current);
                // The parent also keeps the unqualified last segment of each child, beside the
                // full child name.
                if (!builder.unqualifiedChildren.TryGetValue(parent.Item, out var segments))
                    builder.unqualifiedChildren[parent.Item] = segments = new System.Collections.Generic.HashSet<NamespaceNameSegment>();
                segments.Add(current.Unqualified);
                current = parent.Item;
            }
        }
    }
}
