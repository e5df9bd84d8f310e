/*
 * Gives the three GraphNode cases (Object, Syntax, Module) a structural ordering, equality and
 * hash, and walks a Forest upward to gather a node's enclosing context. Each compare, equality and
 * hash method branches on the case of the first node and casts the second node to that same case,
 * so callers must pass two nodes of one case. Comparison and equality look at the node id first
 * and then at the other fields in a fixed order. The Syntax part of the ordering is shared through
 * CompareSyntax and CompareSyntaxWithComparer. The WithComparer variants pass a supplied comparer
 * into the F# generic calls; the plain ones use LanguagePrimitives.GenericComparer or generic
 * equality.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Syntax;

namespace Support
{
    internal static class GraphNodeHelpers
    {
        /// <summary>
        /// Breaks ties between two Syntax nodes whose ids match. n carries the label ordering
        /// already computed by the caller, and a positive n is returned at once. Otherwise the
        /// nodes are ordered by name, then position, then flow flag, then publisher value.
        /// </summary>
        internal static int CompareSyntax(GraphNode.Syntax left, GraphNode.Syntax right, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }

            IComparer comparer = LanguagePrimitives.GenericComparer;
            int nameOrder = left._name.CompareTo((object)right._name, comparer);
            if (nameOrder != 0)
            {
                return nameOrder;
            }

            comparer = LanguagePrimitives.GenericComparer;
            int positionOrder = left._position.CompareTo((object)right._position, comparer);
            if (positionOrder != 0)
            {
                return positionOrder;
            }

            // Converts the two flags to 0 or 1 and subtracts them, so false sorts before true. For
            // example, a non-flow node against a flow node gives 0 - 1 = -1.
            int flowOrder = (left._isFlowNode ? 1 : 0) - (right._isFlowNode ? 1 : 0);
            if (flowOrder != 0)
            {
                return flowOrder;
            }

            comparer = LanguagePrimitives.GenericComparer;
            return left._isPublisher.CompareTo((object)right._isPublisher, comparer);
        }

        /// <summary>
        /// Orders two nodes of the same case. Node id always decides first. After that, Object
        /// nodes compare object type and then name, Syntax nodes compare label and then the
        /// CompareSyntax fields, and Module nodes compare module id.
        /// </summary>
        internal static int CompareNodes(GraphNode node, GraphNode other, Unit unitVar)
        {
            if (node is GraphNode.Object)
            {
                GraphNode.Object obj = (GraphNode.Object)node;
                GraphNode.Object objOther = (GraphNode.Object)other;
                int idOrder = obj._nodeId.CompareTo(objOther._nodeId);
                if (idOrder != 0)
                {
                    return idOrder;
                }

                // Compares the enum values as unsigned integers, so a value with the high bit set
                // sorts after all smaller values instead of before them.
                int typeOrder = ((uint)obj._objectType).CompareTo((uint)objOther._objectType);
                if (typeOrder != 0)
                {
                    return typeOrder;
                }

                // Compares names ordinally, by character code, with no culture or case rules.
                return string.CompareOrdinal(obj._name, objOther._name);
            }

            if (node is GraphNode.Syntax)
            {
                GraphNode.Syntax syntax = (GraphNode.Syntax)node;
                GraphNode.Syntax syntaxOther = (GraphNode.Syntax)other;
                int idOrder = syntax._nodeId.CompareTo(syntaxOther._nodeId);
                if (idOrder != 0)
                {
                    return idOrder;
                }

                int labelOrder = ((int)syntax._label).CompareTo((int)syntaxOther._label);
                // Only a negative label result returns here. A positive result is passed on as n,
                // and CompareSyntax returns it unchanged. For example, labels 3 against 1 give 1,
                // and the result is 1.
                if (labelOrder < 0)
                {
                    return labelOrder;
                }

                return CompareSyntax(syntax, syntaxOther, labelOrder, null);
            }

            // Any node that is neither Object nor Syntax is treated as a Module, and the cast
            // throws if it is some other type.
            GraphNode.Module mod = (GraphNode.Module)node;
            GraphNode.Module modOther = (GraphNode.Module)other;
            int moduleIdOrder = mod._nodeId.CompareTo(modOther._nodeId);
            if (moduleIdOrder != 0)
            {
                return moduleIdOrder;
            }

            return LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, mod._moduleId, modOther._moduleId);
        }

        /// <summary>
        /// Works the same way as CompareSyntax, but name, position and publisher are compared with
        /// the supplied comparer instead of GenericComparer.
        /// </summary>
        internal static int CompareSyntaxWithComparer(IComparer comp, GraphNode.Syntax left, GraphNode.Syntax right, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }

            int nameOrder = left._name.CompareTo((object)right._name, comp);
            if (nameOrder != 0)
            {
                return nameOrder;
            }

            int positionOrder = left._position.CompareTo((object)right._position, comp);
            if (positionOrder != 0)
            {
                return positionOrder;
            }

            int flowOrder = (left._isFlowNode ? 1 : 0) - (right._isFlowNode ? 1 : 0);
            if (flowOrder != 0)
            {
                return flowOrder;
            }

            return left._isPublisher.CompareTo((object)right._isPublisher, comp);
        }

        /// <summary>
        /// Uses the same field order as CompareNodes. Only the Syntax tail fields and the module id
        /// use comp; node ids, labels, object types and Object names are compared directly whatever
        /// comp is.
        /// </summary>
        internal static int CompareNodesWithComparer(IComparer comp, GraphNode node, GraphNode other, Unit unitVar)
        {
            if (node is GraphNode.Object)
            {
                GraphNode.Object obj = (GraphNode.Object)node;
                GraphNode.Object objOther = (GraphNode.Object)other;
                int idOrder = obj._nodeId.CompareTo(objOther._nodeId);
                if (idOrder != 0)
                {
                    return idOrder;
                }

                int typeOrder = ((uint)obj._objectType).CompareTo((uint)objOther._objectType);
                if (typeOrder != 0)
                {
                    return typeOrder;
                }

                return string.CompareOrdinal(obj._name, objOther._name);
            }

            if (node is GraphNode.Syntax)
            {
                GraphNode.Syntax syntax = (GraphNode.Syntax)node;
                GraphNode.Syntax syntaxOther = (GraphNode.Syntax)other;
                int idOrder = syntax._nodeId.CompareTo(syntaxOther._nodeId);
                if (idOrder != 0)
                {
                    return idOrder;
                }

                int labelOrder = ((int)syntax._label).CompareTo((int)syntaxOther._label);
                if (labelOrder < 0)
                {
                    return labelOrder;
                }

                return CompareSyntaxWithComparer(comp, syntax, syntaxOther, labelOrder, null);
            }

            GraphNode.Module mod = (GraphNode.Module)node;
            GraphNode.Module modOther = (GraphNode.Module)other;
            int moduleIdOrder = mod._nodeId.CompareTo(modOther._nodeId);
            if (moduleIdOrder != 0)
            {
                return moduleIdOrder;
            }

            return LanguagePrimitives.GenericComparisonWithComparer(comp, mod._moduleId, modOther._moduleId);
        }

        /// <summary>
        /// Builds a hash by starting from a different seed for each case (1 Object, 2 Syntax, 0
        /// Module) and folding in every field that NodeEqualsWithComparer checks. Nodes of
        /// different cases with similar fields therefore tend to land in different buckets.
        /// </summary>
        internal static int HashNodeWithComparer(IEqualityComparer comp, GraphNode node, Unit unitVar)
        {
            // Combines the running hash with a value by adding the value, the hash shifted left by
            // 6, the hash shifted right by 2, and a fixed constant. For example, Mix(1, 5) is the
            // constant plus 5 + 64 + 0, because 1 >> 2 is 0.
            int Mix(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            // Folds a 64-bit id into 32 bits by XORing its low half with its high half. For
            // example, an id with high half 1 and low half 2 hashes to 1 ^ 2 = 3.
            int HashId(long id) => (int)id ^ (int)(id >> 32);

            int n;
            if (node is GraphNode.Object)
            {
                GraphNode.Object obj = (GraphNode.Object)node;
                n = 1;
                // A null name contributes 0, which keeps this line from throwing and matches
                // string.Equals treating two nulls as equal.
                n = Mix(n, obj._name == null ? 0 : obj._name.GetHashCode());
                n = Mix(n, (int)obj._objectType);
                n = Mix(n, HashId(obj._nodeId));
                return n;
            }

            if (node is GraphNode.Syntax)
            {
                GraphNode.Syntax syntax = (GraphNode.Syntax)node;
                n = 2;
                n = Mix(n, syntax._isPublisher.GetHashCode(comp));
                n = Mix(n, syntax._isFlowNode ? 1 : 0);
                n = Mix(n, syntax._position.GetHashCode(comp));
                n = Mix(n, syntax._name.GetHashCode(comp));
                n = Mix(n, (int)syntax._label);
                n = Mix(n, HashId(syntax._nodeId));
                return n;
            }

            GraphNode.Module mod = (GraphNode.Module)node;
            n = 0;
            n = Mix(n, LanguagePrimitives.GenericHashWithComparer(comp, mod._moduleId));
            n = Mix(n, HashId(mod._nodeId));
            return n;
        }

        /// <summary>
        /// Tests field-by-field equality for two nodes of the same case. The &amp;&amp; chain stops
        /// at the first mismatch, and the cheap id and label checks run before the comparer-based
        /// ones.
        /// </summary>
        internal static bool NodeEqualsWithComparer(GraphNode node, GraphNode other, IEqualityComparer comp, Unit unitVar)
        {
            if (node is GraphNode.Object)
            {
                GraphNode.Object obj = (GraphNode.Object)node;
                GraphNode.Object objOther = (GraphNode.Object)other;
                return obj._nodeId == objOther._nodeId
                       && obj._objectType == objOther._objectType
                       && string.Equals(obj._name, objOther._name);
            }

            if (node is GraphNode.Syntax)
            {
                GraphNode.Syntax syntax = (GraphNode.Syntax)node;
                GraphNode.Syntax syntaxOther = (GraphNode.Syntax)other;
                return syntax._nodeId == syntaxOther._nodeId
                       && syntax._label == syntaxOther._label
                       && syntax._name.Equals((object)syntaxOther._name, comp)
                       && syntax._position.Equals((object)syntaxOther._position, comp)
                       && syntax._isFlowNode == syntaxOther._isFlowNode
                       && syntax._isPublisher.Equals((object)syntaxOther._isPublisher, comp);
            }

            GraphNode.Module mod = (GraphNode.Module)node;
            GraphNode.Module modOther = (GraphNode.Module)other;
            return mod._nodeId == modOther._nodeId
                   && LanguagePrimitives.GenericEqualityWithComparer(comp, mod._moduleId, modOther._moduleId);
        }

        /// <summary>
        /// Decides whether a Syntax node's fields match another set of Syntax fields. Ids and
        /// labels must be equal. Names match when both are absent, or when both are present and
        /// equal ignoring case (ordinal). Positions match when both are absent or both hold the
        /// same integer. Flow flags must be equal. The publisher value plays no part in the match.
        /// </summary>
        internal static bool MatchesSyntaxNode(FSharpValueOption<int> otherPosition
                                               , FSharpValueOption<int> pos
                                               , NodeLabel otherLabel
                                               , NodeLabel nodeLabel
                                               , long otherNodeId
                                               , long nodeId
                                               , FSharpValueOption<string> otherName
                                               , FSharpValueOption<string> name
                                               , bool otherIsFlowNode
                                               , bool isFlowNode
                                               , Unit unitVar)
        {
            if (nodeId != otherNodeId || nodeLabel != otherLabel)
            {
                return false;
            }

            // Tag 0 is ValueNone and Tag 1 is ValueSome, so a name on one side and no name on the
            // other never match.
            bool nameMatches = name.Tag == 0
                                   ? otherName.Tag == 0
                                   : otherName.Tag == 1 && string.Equals(name.Item, otherName.Item, StringComparison.OrdinalIgnoreCase);
            if (!nameMatches)
            {
                return false;
            }

            // Unlike names, positions are compared exactly. A present position never matches an
            // absent one.
            bool positionMatches = pos.Tag == 0
                                       ? otherPosition.Tag == 0
                                       : otherPosition.Tag == 1 && pos.Item == otherPosition.Item;
            if (!positionMatches)
            {
                return false;
            }

            return isFlowNode == otherIsFlowNode;
        }

        /// <summary>
        /// Climbs from node through each parent in source and writes context into the refs as it
        /// goes. Object nodes set the type and name, Syntax nodes set the local key, and Module
        /// nodes set the module id. Since later ancestors overwrite earlier ones, each ref ends up
        /// holding the outermost value of its kind. A ref whose kind never appears on the path
        /// keeps whatever the caller put in it.
        /// </summary>
        internal static void CollectEnclosingContext(Forest<long, GraphNode> source
                                                     , FSharpRef<FSharpValueOption<Guid>> moduleId
                                                     , FSharpRef<FSharpValueOption<ObjectType>> objectType
                                                     , FSharpRef<FSharpValueOption<string>> objectName
                                                     , FSharpRef<FSharpValueOption<int>> localKey
                                                     , GraphNode node)
        {
            while (true)
            {
                if (node is GraphNode.Object)
                {
                    GraphNode.Object obj = (GraphNode.Object)node;
                    objectType.contents = FSharpValueOption<ObjectType>.NewValueSome(obj._objectType);
                    objectName.contents = FSharpValueOption<string>.NewValueSome(obj._name);
                }
                else if (node is GraphNode.Syntax)
                {
                    GraphNode.Syntax syntax = (GraphNode.Syntax)node;
                    // Copies the position as an option, so an ancestor Syntax node with no
                    // position resets localKey to ValueNone.
                    localKey.contents = syntax._position;
                }
                else
                {
                    GraphNode.Module mod = (GraphNode.Module)node;
                    moduleId.contents = FSharpValueOption<Guid>.NewValueSome(mod._moduleId);
                }

                // The loop stops once a node has no parent (Tag is not 1). If source contains a
                // cycle of parents, the walk never ends.
                FSharpValueOption<GraphNode> parent = Forest.tryFindParent<GraphNode, long>(node, source);
                if (parent.Tag != 1)
                {
                    return;
                }

                node = parent.Item;
            }
        }

        /// <summary>
        /// Checks the same fields in the same order as NodeEqualsWithComparer, but uses F# generic
        /// equality with no comparer supplied.
        /// </summary>
        internal static bool NodeEquals(GraphNode node, GraphNode other, Unit unitVar)
        {
            if (node is GraphNode.Object)
            {
                GraphNode.Object obj = (GraphNode.Object)node;
                GraphNode.Object objOther = (GraphNode.Object)other;
                return obj._nodeId == objOther._nodeId
                       && obj._objectType == objOther._objectType
                       && string.Equals(obj._name, objOther._name);
            }

            if (node is GraphNode.Syntax)
            {
                GraphNode.Syntax syntax = (GraphNode.Syntax)node;
                GraphNode.Syntax syntaxOther = (GraphNode.Syntax)other;
                return syntax._nodeId == syntaxOther._nodeId
                       && syntax._label == syntaxOther._label
                       && LanguagePrimitives.GenericEqualityER(syntax._name, syntaxOther._name)
                       && LanguagePrimitives.GenericEqualityER(syntax._position, syntaxOther._position)
                       && syntax._isFlowNode == syntaxOther._isFlowNode
                       && LanguagePrimitives.GenericEqualityER(syntax._isPublisher, syntaxOther._isPublisher);
            }

            GraphNode.Module mod = (GraphNode.Module)node;
            GraphNode.Module modOther = (GraphNode.Module)other;
            return mod._nodeId == modOther._nodeId
                   && LanguagePrimitives.GenericEqualityER(mod._moduleId, modOther._moduleId);
        }
    }
}
