/*
 * Gives several tagged index-node types structural hashing, equality and ordering, and supplies
 * small singleton function objects plus one lazy name search over report data items. Each hash,
 * equality or compare method switches on the Tag of its first argument, casts to that case and
 * hands the payload to FSharp.Core generic helpers. Only ConcretePositioningEquals and
 * ConcretePositioningEqualsEr check that both tags match; the other equality and compare methods
 * on tagged values cast the second value to the first one's case, so callers must pass two values
 * of one case. Every hash mixes the case number into the payload hashes with one shift-and-add
 * step.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace GraphTraversal
{
    /// <summary>
    /// Holds only static methods and nested types. Each nested function class keeps a shared
    /// instance in a static readonly field, so none of them carries per-call state.
    /// </summary>
    internal static class IndexNodeOperations
    {
        /// <summary>
        /// Hashes a page-control node from its case number and the hash of its single item, with
        /// comp deciding how the item is hashed. Each branch seeds num with the tag and applies num
        /// = -1640531527 + itemHash + ((num &lt;&lt; 6) + (num &gt;&gt; 2)) once. The seed term
        /// works out to 0, 64, 128, 192, 257, 321, 385 and 449 for tags 0 to 7, so an identical
        /// item stored under two different cases gives two different hashes.
        /// </summary>
        internal static int HashPageControlNode<c>(System.Collections.IEqualityComparer comp, Vallavan.Index.PageControlIndexNode<c> @this, Unit unitVar)
        {
            int num = 0;
            switch (@this.Tag)
            {
                // Tag 0, Label: the seed term is (0 << 6) + (0 >> 2) = 0, so the result is
                // -1640531527 plus the item hash alone.
                case 0:
                    {
                        var label = (Vallavan.Index.PageControlIndexNode<c>.Label)(@this);
                        num = 0;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, label.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                // Tag 1, Field: seed 1 gives (1 << 6) + (1 >> 2) = 64 + 0 = 64, added to the item
                // hash.
                case 1:
                    {
                        var fld = (Vallavan.Index.PageControlIndexNode<c>.Field)(@this);
                        num = 1;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, fld.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                // Tag 2, ChartPart: seed 2 gives 128 + 0 = 128.
                case 2:
                    {
                        var chartPart = (Vallavan.Index.PageControlIndexNode<c>.ChartPart)(@this);
                        num = 2;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, chartPart.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 3:
                    {
                        var systemPart = (Vallavan.Index.PageControlIndexNode<c>.SystemPart)(@this);
                        num = 3;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, systemPart.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                // Tag 4, PagePart: seed 4 gives 256 + 1 = 257. From this case on, the right shift
                // also adds to the seed term.
                case 4:
                    {
                        var pagePart = (Vallavan.Index.PageControlIndexNode<c>.PagePart)(@this);
                        num = 4;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, pagePart.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 5:
                    {
                        var usercontrol = (Vallavan.Index.PageControlIndexNode<c>.UserControl)(@this);
                        num = 5;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, usercontrol.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 6:
                    {
                        var group = (Vallavan.Index.PageControlIndexNode<c>.Group)(@this);
                        num = 6;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, group.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                // Reached for tag 7 and for any other tag value. The cast to Area throws
                // InvalidCastException if the node is not that case.
                default:
                    {
                        var areaControlIndexNode = (Vallavan.Index.PageControlIndexNode<c>.Area)(@this);
                        num = 7;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, areaControlIndexNode.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
            }
        }
        internal static bool PageControlNodesEqual<c>(Vallavan.Index.PageControlIndexNode<c> @this, Vallavan.Index.PageControlIndexNode<c> obj, System.Collections.IEqualityComparer comp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0:
                    {
                        var label = (Vallavan.Index.PageControlIndexNode<c>.Label)(@this);
                        var label2 = (Vallavan.Index.PageControlIndexNode<c>.Label)(obj);
                        // The item comparison uses comp, the comparer the caller supplies, rather
                        // than a fixed default.
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, label.item, label2.item);
                    }
                case 1:
                    {
                        var fld = (Vallavan.Index.PageControlIndexNode<c>.Field)(@this);
                        var fld2 = (Vallavan.Index.PageControlIndexNode<c>.Field)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, fld.item, fld2.item);
                    }
                case 2:
                    {
                        var chartPart = (Vallavan.Index.PageControlIndexNode<c>.ChartPart)(@this);
                        var chartPart2 = (Vallavan.Index.PageControlIndexNode<c>.ChartPart)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, chartPart.item, chartPart2.item);
                    }
                case 3:
                    {
                        var systemPart = (Vallavan.Index.PageControlIndexNode<c>.SystemPart)(@this);
                        var systemPart2 = (Vallavan.Index.PageControlIndexNode<c>.SystemPart)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, systemPart.item, systemPart2.item);
                    }
                case 4:
                    {
                        var pagePart = (Vallavan.Index.PageControlIndexNode<c>.PagePart)(@this);
                        var pagePart2 = (Vallavan.Index.PageControlIndexNode<c>.PagePart)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, pagePart.item, pagePart2.item);
                    }
                case 5:
                    {
                        var usercontrol = (Vallavan.Index.PageControlIndexNode<c>.UserControl)(@this);
                        var usercontrol2 = (Vallavan.Index.PageControlIndexNode<c>.UserControl)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, usercontrol.item, usercontrol2.item);
                    }
                case 6:
                    {
                        var group = (Vallavan.Index.PageControlIndexNode<c>.Group)(@this);
                        var group2 = (Vallavan.Index.PageControlIndexNode<c>.Group)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, group.item, group2.item);
                    }
                // Tag 7, Area, and any other tag value end up here, with the same unchecked cast
                // of obj.
                default:
                    {
                        var areaControlIndexNode = (Vallavan.Index.PageControlIndexNode<c>.Area)(@this);
                        var areaControlIndexNode2 = (Vallavan.Index.PageControlIndexNode<c>.Area)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, areaControlIndexNode.item, areaControlIndexNode2.item);
                    }
            }
        }
        internal static int CompareConcretePositioning<T>(Vallavan.Index.ConcretePositioning<T> @this, Vallavan.Index.ConcretePositioning<T> obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                // First and Last carry only a _node, so the node alone orders them.
                case 0:
                    {
                        var concretePositioning = (Vallavan.Index.ConcretePositioning<T>.First)(@this);
                        var concretePositioning2 = (Vallavan.Index.ConcretePositioning<T>.First)(obj);
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, concretePositioning._node, concretePositioning2._node);
                    }
                case 1:
                    {
                        var concretePositioning3 = (Vallavan.Index.ConcretePositioning<T>.Last)(@this);
                        var concretePositioning4 = (Vallavan.Index.ConcretePositioning<T>.Last)(obj);
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, concretePositioning3._node, concretePositioning4._node);
                    }
                case 2:
                    {
                        var concretePositioning5 = (Vallavan.Index.ConcretePositioning<T>.Before)(@this);
                        var concretePositioning6 = (Vallavan.Index.ConcretePositioning<T>.Before)(obj);
                        // Before compares anchors first. A nonzero result of either sign is
                        // returned as it is, and the nodes are never looked at.
                        var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, concretePositioning5._anchor, concretePositioning6._anchor);
                        bool flag = num < 0;
                        if (flag)
                        {
                            return num;
                        }
                        bool flag2 = num > 0;
                        if (flag2)
                        {
                            return num;
                        }
                        // Only when the anchors compare equal does the node break the tie.
                        // Example: Before(anchor a, node x) against Before(anchor a, node y)
                        // returns the comparison of x with y.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, concretePositioning5._node, concretePositioning6._node);
                    }
                // Tag 3, After, and any other tag land here, using the same anchor-then-node order
                // as Before.
                default:
                    {
                        var concretePositioning7 = (Vallavan.Index.ConcretePositioning<T>.After)(@this);
                        var concretePositioning8 = (Vallavan.Index.ConcretePositioning<T>.After)(obj);
                        var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, concretePositioning7._anchor, concretePositioning8._anchor);
                        bool flag = num < 0;
                        if (flag)
                        {
                            return num;
                        }
                        bool flag2 = num > 0;
                        if (flag2)
                        {
                            return num;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, concretePositioning7._node, concretePositioning8._node);
                    }
            }
        }
        internal static int CompareConcretePositioningWithComparer<T>(System.Collections.IComparer comp, Vallavan.Index.ConcretePositioning<T> @this, Vallavan.Index.ConcretePositioning<T> objTemp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0:
                    {
                        var concretePositioning = (Vallavan.Index.ConcretePositioning<T>.First)(@this);
                        var concretePositioning2 = (Vallavan.Index.ConcretePositioning<T>.First)(objTemp);
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, concretePositioning._node, concretePositioning2._node);
                    }
                case 1:
                    {
                        var concretePositioning3 = (Vallavan.Index.ConcretePositioning<T>.Last)(@this);
                        var concretePositioning4 = (Vallavan.Index.ConcretePositioning<T>.Last)(objTemp);
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, concretePositioning3._node, concretePositioning4._node);
                    }
                case 2:
                    {
                        var concretePositioning5 = (Vallavan.Index.ConcretePositioning<T>.Before)(@this);
                        var concretePositioning6 = (Vallavan.Index.ConcretePositioning<T>.Before)(objTemp);
                        // A nonzero anchor result ends the comparison; the node is compared only
                        // on a tie.
                        var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, concretePositioning5._anchor, concretePositioning6._anchor);
                        bool flag = num < 0;
                        if (flag)
                        {
                            return num;
                        }
                        bool flag2 = num > 0;
                        if (flag2)
                        {
                            return num;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, concretePositioning5._node, concretePositioning6._node);
                    }
                default:
                    {
                        // After follows the same anchor-first order, again through comp.
                        var concretePositioning7 = (Vallavan.Index.ConcretePositioning<T>.After)(@this);
                        var concretePositioning8 = (Vallavan.Index.ConcretePositioning<T>.After)(objTemp);
                        var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, concretePositioning7._anchor, concretePositioning8._anchor);
                        bool flag = num < 0;
                        if (flag)
                        {
                            return num;
                        }
                        bool flag2 = num > 0;
                        if (flag2)
                        {
                            return num;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, concretePositioning7._node, concretePositioning8._node);
                    }
            }
        }
        /// <summary>
        /// Hashes a positioning from its case number and its fields through comp. First and Last
        /// mix in one hash, that of _node. Before and After mix in two, _node first and then
        /// _anchor, and each step reuses the previous result as its seed. The comparison methods
        /// look at the anchor first. Hashing only needs equal values to hash alike, and that holds
        /// whichever field is mixed in first.
        /// </summary>
        internal static int HashConcretePositioning<T>(System.Collections.IEqualityComparer comp, Vallavan.Index.ConcretePositioning<T> @this, Unit unitVar)
        {
            var num = 0;
            switch (@this.Tag)
            {
                case 0:
                    {
                        var concretePositioning = (Vallavan.Index.ConcretePositioning<T>.First)(@this);
                        num = 0;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, concretePositioning._node) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 1:
                    {
                        var concretePositioning2 = (Vallavan.Index.ConcretePositioning<T>.Last)(@this);
                        num = 1;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, concretePositioning2._node) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 2:
                    {
                        var concretePositioning3 = (Vallavan.Index.ConcretePositioning<T>.Before)(@this);
                        // Tag 2, Before: step one gives h1 = -1640531527 + nodeHash + 128. Step
                        // two uses h1 as its seed, giving -1640531527 + anchorHash + ((h1 << 6) +
                        // (h1 >> 2)). Because the second step shifts h1, swapping node and anchor
                        // generally changes the result.
                        num = 2;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, concretePositioning3._node) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, concretePositioning3._anchor) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                default:
                    {
                        var concretePositioning4 = (Vallavan.Index.ConcretePositioning<T>.After)(@this);
                        // Tag 3, After, and any other tag: the same two steps with seed 3, whose
                        // seed term is 192.
                        num = 3;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, concretePositioning4._node) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, concretePositioning4._anchor) + ((num << 6) + (num >> 2)));
                        return num;
                    }
            }
        }
        /// <summary>
        /// Unlike most equality methods here, this compares the raw _tag fields first, so
        /// positionings of different cases return false instead of reaching a cast. Within a case,
        /// fields are compared with comp. For Before and After the anchor check short-circuits, so
        /// the node is compared only when the anchors match.
        /// </summary>
        internal static bool ConcretePositioningEquals<T>(Vallavan.Index.ConcretePositioning<T> @this, Vallavan.Index.ConcretePositioning<T> obj, System.Collections.IEqualityComparer comp, Unit unitVar)
        {
            // Reads _tag directly from both values; obj needs no cast for this, so a case mismatch
            // is found before any cast happens.
            var tag = @this._tag;
            var tag2 = obj._tag;
            if (tag == tag2)
            {
                switch (@this.Tag)
                {
                    case 0:
                        {
                            var concretePositioning = (Vallavan.Index.ConcretePositioning<T>.First)(@this);
                            var concretePositioning2 = (Vallavan.Index.ConcretePositioning<T>.First)(obj);
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, concretePositioning._node, concretePositioning2._node);
                        }
                    case 1:
                        {
                            var concretePositioning3 = (Vallavan.Index.ConcretePositioning<T>.Last)(@this);
                            var concretePositioning4 = (Vallavan.Index.ConcretePositioning<T>.Last)(obj);
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, concretePositioning3._node, concretePositioning4._node);
                        }
                    case 2:
                        {
                            var concretePositioning5 = (Vallavan.Index.ConcretePositioning<T>.Before)(@this);
                            var concretePositioning6 = (Vallavan.Index.ConcretePositioning<T>.Before)(obj);
                            // Anchor first; a mismatch returns false without comparing the nodes.
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, concretePositioning5._anchor, concretePositioning6._anchor))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, concretePositioning5._node, concretePositioning6._node);
                            }
                            return false;
                        }
                    default:
                        {
                            var concretePositioning7 = (Vallavan.Index.ConcretePositioning<T>.After)(@this);
                            var concretePositioning8 = (Vallavan.Index.ConcretePositioning<T>.After)(obj);
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, concretePositioning7._anchor, concretePositioning8._anchor))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, concretePositioning7._node, concretePositioning8._node);
                            }
                            return false;
                        }
                }
            }
            // Different cases are never equal, even if their fields are.
            return false;
        }
        internal static int CompareConcretePositionList<T>(Vallavan.Index.ConcretePositionings<T> @this, Vallavan.Index.ConcretePositionings<T> obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0:
                    {
                        var concretePositionings = (Vallavan.Index.ConcretePositionings<T>.First)(@this);
                        var concretePositionings2 = (Vallavan.Index.ConcretePositionings<T>.First)(obj);
                        // First and Last have no anchor, so the node lists alone decide the order.
                        return concretePositionings._nodes.CompareTo(concretePositionings2._nodes, LanguagePrimitives.GenericComparer);
                    }
                case 1:
                    {
                        var concretePositionings3 = (Vallavan.Index.ConcretePositionings<T>.Last)(@this);
                        var concretePositionings4 = (Vallavan.Index.ConcretePositionings<T>.Last)(obj);
                        return concretePositionings3._nodes.CompareTo(concretePositionings4._nodes, LanguagePrimitives.GenericComparer);
                    }
                case 2:
                    {
                        var concretePositionings5 = (Vallavan.Index.ConcretePositionings<T>.Before)(@this);
                        var concretePositionings6 = (Vallavan.Index.ConcretePositionings<T>.Before)(obj);
                        // A nonzero anchor result of either sign is returned directly.
                        var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, concretePositionings5._anchor, concretePositionings6._anchor);
                        var num2 = num;
                        var flag = num2 < 0;
                        if (flag)
                        {
                            return num;
                        }
                        var flag2 = num2 > 0;
                        if (flag2)
                        {
                            return num;
                        }
                        // The anchors are equal, so the node lists settle the order.
                        return concretePositionings5._nodes.CompareTo(concretePositionings6._nodes, LanguagePrimitives.GenericComparer);
                    }
                default:
                    {
                        var concretePositionings7 = (Vallavan.Index.ConcretePositionings<T>.After)(@this);
                        var concretePositionings8 = (Vallavan.Index.ConcretePositionings<T>.After)(obj);
                        var num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, concretePositionings7._anchor, concretePositionings8._anchor);
                        var num4 = num3;
                        var flag3 = num4 < 0;
                        if (flag3)
                        {
                            return num3;
                        }
                        var flag4 = num4 > 0;
                        if (flag4)
                        {
                            return num3;
                        }
                        return concretePositionings7._nodes.CompareTo(concretePositionings8._nodes, LanguagePrimitives.GenericComparer);
                    }
            }
        }
        /// <summary>
        /// Same ordering as CompareConcretePositionList, but comp is used both for the anchors and
        /// inside the list comparisons, so the caller's comparer reaches every element.
        /// </summary>
        internal static int CompareConcretePositionListWithComparer<T>(System.Collections.IComparer comp, Vallavan.Index.ConcretePositionings<T> @this, Vallavan.Index.ConcretePositionings<T> objTemp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0:
                    {
                        var concretePositionings = (Vallavan.Index.ConcretePositionings<T>.First)(@this);
                        var concretePositionings2 = (Vallavan.Index.ConcretePositionings<T>.First)(objTemp);
                        return concretePositionings._nodes.CompareTo(concretePositionings2._nodes, comp);
                    }
                case 1:
                    {
                        var concretePositionings3 = (Vallavan.Index.ConcretePositionings<T>.Last)(@this);
                        var concretePositionings4 = (Vallavan.Index.ConcretePositionings<T>.Last)(objTemp);
                        return concretePositionings3._nodes.CompareTo(concretePositionings4._nodes, comp);
                    }
                case 2:
                    {
                        var concretePositionings5 = (Vallavan.Index.ConcretePositionings<T>.Before)(@this);
                        var concretePositionings6 = (Vallavan.Index.ConcretePositionings<T>.Before)(objTemp);
                        var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, concretePositionings5._anchor, concretePositionings6._anchor);
                        var num2 = num;
                        var flag = num2 < 0;
                        if (flag)
                        {
                            return num;
                        }
                        var flag2 = num2 > 0;
                        if (flag2)
                        {
                            return num;
                        }
                        return concretePositionings5._nodes.CompareTo(concretePositionings6._nodes, comp);
                    }
                default:
                    {
                        var concretePositionings7 = (Vallavan.Index.ConcretePositionings<T>.After)(@this);
                        var concretePositionings8 = (Vallavan.Index.ConcretePositionings<T>.After)(objTemp);
                        var num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, concretePositionings7._anchor, concretePositionings8._anchor);
                        var num4 = num3;
                        var flag3 = num4 < 0;
                        if (flag3)
                        {
                            return num3;
                        }
                        var flag4 = num4 > 0;
                        if (flag4)
                        {
                            return num3;
                        }
                        return concretePositionings7._nodes.CompareTo(concretePositionings8._nodes, comp);
                    }
            }
        }
        /// <summary>
        /// Hashes a positioning list the way HashConcretePositioning does, except that the node
        /// list is hashed as a whole through its GetHashCode(comp), so element hashes also come
        /// from comp. Before and After mix in the list hash first and the anchor hash second.
        /// Example for tag 1, Last: the seed term is 64, so the result is -1640531527 + listHash +
        /// 64.
        /// </summary>
        internal static int HashConcretePositionList<T>(System.Collections.IEqualityComparer comp, Vallavan.Index.ConcretePositionings<T> @this, Unit unitVar)
        {
            var num = 0;
            switch (@this.Tag)
            {
                case 0:
                    {
                        var concretePositionings = (Vallavan.Index.ConcretePositionings<T>.First)(@this);
                        num = 0;
                        // First: the seed term is 0, so the result is -1640531527 plus the list
                        // hash.
                        num = -1640531527 + (concretePositionings._nodes.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 1:
                    {
                        var concretePositionings2 = (Vallavan.Index.ConcretePositionings<T>.Last)(@this);
                        num = 1;
                        num = -1640531527 + (concretePositionings2._nodes.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 2:
                    {
                        var concretePositionings3 = (Vallavan.Index.ConcretePositionings<T>.Before)(@this);
                        num = 2;
                        num = -1640531527 + (concretePositionings3._nodes.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, concretePositionings3._anchor) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                default:
                    {
                        var concretePositionings4 = (Vallavan.Index.ConcretePositionings<T>.After)(@this);
                        num = 3;
                        // After: seed 3 adds 192 in the first step, and then the anchor is mixed
                        // in with that result as the seed.
                        num = -1640531527 + (concretePositionings4._nodes.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, concretePositionings4._anchor) + ((num << 6) + (num >> 2)));
                        return num;
                    }
            }
        }
        internal static bool ConcretePositionListEquals<T>(Vallavan.Index.ConcretePositionings<T> @this, Vallavan.Index.ConcretePositionings<T> obj, System.Collections.IEqualityComparer comp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0:
                    {
                        var concretePositionings = (Vallavan.Index.ConcretePositionings<T>.First)(@this);
                        var concretePositionings2 = (Vallavan.Index.ConcretePositionings<T>.First)(obj);
                        return concretePositionings._nodes.Equals(concretePositionings2._nodes, comp);
                    }
                case 1:
                    {
                        var concretePositionings3 = (Vallavan.Index.ConcretePositionings<T>.Last)(@this);
                        var concretePositionings4 = (Vallavan.Index.ConcretePositionings<T>.Last)(obj);
                        return concretePositionings3._nodes.Equals(concretePositionings4._nodes, comp);
                    }
                case 2:
                    {
                        var concretePositionings5 = (Vallavan.Index.ConcretePositionings<T>.Before)(@this);
                        var concretePositionings6 = (Vallavan.Index.ConcretePositionings<T>.Before)(obj);
                        // Anchors are compared first; the list comparison runs only when they
                        // match.
                        var flag = LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, concretePositionings5._anchor, concretePositionings6._anchor);
                        if (flag)
                        {
                            return concretePositionings5._nodes.Equals(concretePositionings6._nodes, comp);
                        }
                        return false;
                    }
                default:
                    {
                        var concretePositionings7 = (Vallavan.Index.ConcretePositionings<T>.After)(@this);
                        var concretePositionings8 = (Vallavan.Index.ConcretePositionings<T>.After)(obj);
                        var flag2 = LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, concretePositionings7._anchor, concretePositionings8._anchor);
                        if (flag2)
                        {
                            return concretePositionings7._nodes.Equals(concretePositionings8._nodes, comp);
                        }
                        return false;
                    }
            }
        }
        /// <summary>
        /// Hashes a page-action node with the same one-step formula as HashPageControlNode. It
        /// seeds with tags 0 to 7 for Area, Group, Action, ActionRef, CustomAction, SystemAction,
        /// FileUploadAction and Separator. The seed terms are therefore 0, 64, 128, 192, 257, 321,
        /// 385 and 449, which keeps equal items under different cases apart.
        /// </summary>
        internal static int HashPageActionNode<c>(System.Collections.IEqualityComparer comp, Vallavan.Index.PageActionIndexNode<c> @this, Unit unitVar)
        {
            int num = 0;
            switch (@this.Tag)
            {
                case 0:
                    var areaActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Area)(@this);
                    num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, areaActionIndexNode.item) + ((num << 6) + (num >> 2)));
                    return num;
                case 1:
                    var groupActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Group)(@this);
                    num = 1;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, groupActionIndexNode.item) + ((num << 6) + (num >> 2)));
                    return num;
                case 2:
                    var actionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Action)(@this);
                    num = 2;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, actionIndexNode.item) + ((num << 6) + (num >> 2)));
                    return num;
                case 3:
                    var referencedActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.ActionRef)(@this);
                    num = 3;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, referencedActionIndexNode.item) + ((num << 6) + (num >> 2)));
                    return num;
                // Tag 4, CustomAction: the seed term is 256 + 1 = 257.
                case 4:
                    var standardActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.CustomAction)(@this);
                    num = 4;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, standardActionIndexNode.item) + ((num << 6) + (num >> 2)));
                    return num;
                case 5:
                    var systemActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.SystemAction)(@this);
                    num = 5;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, systemActionIndexNode.item) + ((num << 6) + (num >> 2)));
                    return num;
                case 6:
                    var fileUploadActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.FileUploadAction)(@this);
                    num = 6;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, fileUploadActionIndexNode.item) + ((num << 6) + (num >> 2)));
                    return num;
                // Tag 7, Separator, and any other tag value: seed term 448 + 1 = 449. The cast
                // throws if the node is not a Separator.
                default:
                    var separatorActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Separator)(@this);
                    num = 7;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, separatorActionIndexNode.item) + ((num << 6) + (num >> 2)));
                    return num;
            }
        }
        internal static bool PageActionNodesEqual<c>(Vallavan.Index.PageActionIndexNode<c> @this, Vallavan.Index.PageActionIndexNode<c> obj, System.Collections.IEqualityComparer comp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0:
                    {
                        var areaActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Area)(@this);
                        var areaActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.Area)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, areaActionIndexNode.item, areaActionIndexNode2.item);
                    }
                case 1:
                    {
                        var groupActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Group)(@this);
                        var groupActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.Group)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, groupActionIndexNode.item, groupActionIndexNode2.item);
                    }
                case 2:
                    {
                        var actionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Action)(@this);
                        var actionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.Action)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, actionIndexNode.item, actionIndexNode2.item);
                    }
                case 3:
                    {
                        var referencedActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.ActionRef)(@this);
                        var referencedActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.ActionRef)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, referencedActionIndexNode.item, referencedActionIndexNode2.item);
                    }
                case 4:
                    {
                        var standardActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.CustomAction)(@this);
                        var standardActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.CustomAction)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, standardActionIndexNode.item, standardActionIndexNode2.item);
                    }
                case 5:
                    {
                        var systemActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.SystemAction)(@this);
                        var systemActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.SystemAction)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, systemActionIndexNode.item, systemActionIndexNode2.item);
                    }
                case 6:
                    {
                        var fileUploadActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.FileUploadAction)(@this);
                        var fileUploadActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.FileUploadAction)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, fileUploadActionIndexNode.item, fileUploadActionIndexNode2.item);
                    }
                default:
                    {
                        var separatorActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Separator)(@this);
                        var separatorActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.Separator)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, separatorActionIndexNode.item, separatorActionIndexNode2.item);
                    }
            }
        }
        /// <summary>
        /// Walks both lists in step and compares heads with F# generic equality. It returns true
        /// only when both lists run out together. It returns false when either runs out first or a
        /// pair of heads differs.
        /// </summary>
        internal static bool FSharpListsEqual<a>(FSharpList<a> xs, FSharpList<a> ys)
        {
            // Loops instead of recursing, reassigning xs and ys to their tails each round, so long
            // lists use no extra stack.
            while (true)
            {
                // An empty F# list has a null TailOrNull, so this tests whether xs still has a
                // head.
                var flag = xs.TailOrNull != null;
                bool flag2;
                if (flag)
                {
                    var source = xs;
                    // xs has a head but ys is empty, so the lengths differ and the lists are not
                    // equal.
                    var flag3 = ys.TailOrNull == null;
                    if (flag3)
                    {
                        flag2 = false;
                    }
                    else
                    {
                        var source2 = ys;
                        var headOrDefault = source2.HeadOrDefault;
                        var headOrDefault2 = source.HeadOrDefault;
                        // Heads are compared with F# generic equality under its
                        // partial-equivalence rules, so a NaN head never equals another NaN and
                        // such lists compare unequal.
                        var flag4 = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(headOrDefault2, headOrDefault);
                        if (!flag4)
                        {
                            // The heads matched, so both lists step forward together.
                            xs = source.TailOrNull;
                            ys = source2.TailOrNull;
                            continue;
                        }
                        flag2 = false;
                    }
                }
                else
                {
                    // Reached only when xs is empty, and it gives true only if ys is empty too.
                    flag2 = ys.TailOrNull == null;
                }
                return flag2;
            }
        }
        internal static bool PageControlNodesEqualEr<c>(Vallavan.Index.PageControlIndexNode<c> @this, Vallavan.Index.PageControlIndexNode<c> obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0:
                    {
                        var label = (Vallavan.Index.PageControlIndexNode<c>.Label)(@this);
                        var label2 = (Vallavan.Index.PageControlIndexNode<c>.Label)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(label.item, label2.item);
                    }
                case 1:
                    {
                        var fld = (Vallavan.Index.PageControlIndexNode<c>.Field)(@this);
                        var fld2 = (Vallavan.Index.PageControlIndexNode<c>.Field)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(fld.item, fld2.item);
                    }
                case 2:
                    {
                        var chartPart = (Vallavan.Index.PageControlIndexNode<c>.ChartPart)(@this);
                        var chartPart2 = (Vallavan.Index.PageControlIndexNode<c>.ChartPart)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(chartPart.item, chartPart2.item);
                    }
                case 3:
                    {
                        var systemPart = (Vallavan.Index.PageControlIndexNode<c>.SystemPart)(@this);
                        var systemPart2 = (Vallavan.Index.PageControlIndexNode<c>.SystemPart)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(systemPart.item, systemPart2.item);
                    }
                case 4:
                    {
                        var pagePart = (Vallavan.Index.PageControlIndexNode<c>.PagePart)(@this);
                        var pagePart2 = (Vallavan.Index.PageControlIndexNode<c>.PagePart)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(pagePart.item, pagePart2.item);
                    }
                case 5:
                    {
                        var usercontrol = (Vallavan.Index.PageControlIndexNode<c>.UserControl)(@this);
                        var usercontrol2 = (Vallavan.Index.PageControlIndexNode<c>.UserControl)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(usercontrol.item, usercontrol2.item);
                    }
                case 6:
                    {
                        var group = (Vallavan.Index.PageControlIndexNode<c>.Group)(@this);
                        var group2 = (Vallavan.Index.PageControlIndexNode<c>.Group)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(group.item, group2.item);
                    }
                default:
                    {
                        var areaControlIndexNode = (Vallavan.Index.PageControlIndexNode<c>.Area)(@this);
                        var areaControlIndexNode2 = (Vallavan.Index.PageControlIndexNode<c>.Area)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(areaControlIndexNode.item, areaControlIndexNode2.item);
                    }
            }
        }
        /// <summary>
        /// Equivalence-relation version of ConcretePositioningEquals. Tags are compared first, then
        /// the anchor before the node for Before and After, all with GenericEqualityERIntrinsic and
        /// no comparer argument.
        /// </summary>
        internal static bool ConcretePositioningEqualsEr<T>(Vallavan.Index.ConcretePositioning<T> @this, Vallavan.Index.ConcretePositioning<T> obj, Unit unitVar)
        {
            var tag = @this._tag;
            var tag2 = obj._tag;
            // Different cases fall through to false without any cast.
            if (tag == tag2)
            {
                switch (@this.Tag)
                {
                    case 0:
                        {
                            var concretePositioning = (Vallavan.Index.ConcretePositioning<T>.First)(@this);
                            var concretePositioning2 = (Vallavan.Index.ConcretePositioning<T>.First)(obj);
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(concretePositioning._node, concretePositioning2._node);
                        }
                    case 1:
                        {
                            var concretePositioning3 = (Vallavan.Index.ConcretePositioning<T>.Last)(@this);
                            var concretePositioning4 = (Vallavan.Index.ConcretePositioning<T>.Last)(obj);
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(concretePositioning3._node, concretePositioning4._node);
                        }
                    case 2:
                        {
                            var concretePositioning5 = (Vallavan.Index.ConcretePositioning<T>.Before)(@this);
                            var concretePositioning6 = (Vallavan.Index.ConcretePositioning<T>.Before)(obj);
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(concretePositioning5._anchor, concretePositioning6._anchor))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(concretePositioning5._node, concretePositioning6._node);
                            }
                            return false;
                        }
                    default:
                        {
                            var concretePositioning7 = (Vallavan.Index.ConcretePositioning<T>.After)(@this);
                            var concretePositioning8 = (Vallavan.Index.ConcretePositioning<T>.After)(obj);
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(concretePositioning7._anchor, concretePositioning8._anchor))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(concretePositioning7._node, concretePositioning8._node);
                            }
                            return false;
                        }
                }
            }
            return false;
        }
        internal static bool PageActionNodesEqualEr<c>(Vallavan.Index.PageActionIndexNode<c> @this, Vallavan.Index.PageActionIndexNode<c> obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0:
                    {
                        var areaActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Area)(@this);
                        var areaActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.Area)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(areaActionIndexNode.item, areaActionIndexNode2.item);
                    }
                case 1:
                    {
                        var groupActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Group)(@this);
                        var groupActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.Group)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(groupActionIndexNode.item, groupActionIndexNode2.item);
                    }
                case 2:
                    {
                        var actionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Action)(@this);
                        var actionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.Action)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(actionIndexNode.item, actionIndexNode2.item);
                    }
                case 3:
                    {
                        var referencedActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.ActionRef)(@this);
                        var referencedActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.ActionRef)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(referencedActionIndexNode.item, referencedActionIndexNode2.item);
                    }
                case 4:
                    {
                        var standardActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.CustomAction)(@this);
                        var standardActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.CustomAction)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(standardActionIndexNode.item, standardActionIndexNode2.item);
                    }
                case 5:
                    {
                        var systemActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.SystemAction)(@this);
                        var systemActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.SystemAction)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(systemActionIndexNode.item, systemActionIndexNode2.item);
                    }
                case 6:
                    {
                        var fileUploadActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.FileUploadAction)(@this);
                        var fileUploadActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.FileUploadAction)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(fileUploadActionIndexNode.item, fileUploadActionIndexNode2.item);
                    }
                default:
                    {
                        var separatorActionIndexNode = (Vallavan.Index.PageActionIndexNode<c>.Separator)(@this);
                        var separatorActionIndexNode2 = (Vallavan.Index.PageActionIndexNode<c>.Separator)(obj);
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(separatorActionIndexNode.item, separatorActionIndexNode2.item);
                    }
            }
        }
        /// <summary>
        /// Predicate over annotation nodes that is true when the annotation's identifier name is
        /// EventSubscriber in any letter case.
        /// </summary>
        internal sealed class EventSubscriberFilter<c> : FSharpFunc<Vallavan.Index.AnnotationIndexNode<c>, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal EventSubscriberFilter() { }

            public override bool Invoke(Vallavan.Index.AnnotationIndexNode<c> annotationNode)
            {
                var anno = annotationNode.Annotation;
                var identifier = anno.Identifier;
                var name = identifier.Name;
                // OrdinalIgnoreCase compares characters without culture rules, so eventsubscriber
                // or EVENTSUBSCRIBER also match; a null name gives false.
                return System.String.Equals(name, "EventSubscriber", System.StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// There is one shared instance per type argument c, since static fields of a generic
            /// class exist once per closed type.
            /// </summary>
            internal static readonly EventSubscriberFilter<c> EventSubscriberFilterInstance = new EventSubscriberFilter<c>();
        }
        /// <summary>
        /// Predicate over annotation nodes that delegates entirely to a SyntaxExtensions helper on
        /// the node's Annotation.
        /// </summary>
        internal sealed class AnnotationFlagFilter<c> : FSharpFunc<Vallavan.Index.AnnotationIndexNode<c>, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AnnotationFlagFilter() { }

            public override bool Invoke(Vallavan.Index.AnnotationIndexNode<c> annotationNode)
            {
                var anno = annotationNode.Annotation;
                // The helper's result is returned unchanged.
                return Vallavan.Syntax.Extensions.SyntaxExtensions.__nc800552ce54e35e86cc0d780(anno);
            }

            internal static readonly AnnotationFlagFilter<c> AnnotationFlagFilterInstance = new AnnotationFlagFilter<c>();
        }
        /// <summary>
        /// Lazy sequence of report data items found by name. Each top-level item of
        /// Source.dataItemNodes is yielded if its identifier name equals name, ignoring case. Then
        /// whatever its TryFindDataItem(name) returns, if Some, is yielded after it. So one
        /// top-level item contributes zero, one or two results, and the item itself always comes
        /// before its nested find.
        /// </summary>
        internal sealed class DataItemNameEnumerator<c> : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Vallavan.Index.ReportDataItemIndexNode<c>>
        {
            /// <summary>
            /// Owner of the data items; its dataItemNodes are enumerated anew from state 0.
            /// </summary>
            public Vallavan.Index.ReportDataItemIndexNode<c> Source;
            /// <summary>
            /// The name to look for. It is compared case-insensitively here and passed unchanged to
            /// TryFindDataItem.
            /// </summary>
            public string name;
            /// <summary>
            /// The top-level item currently being examined. It is kept between calls so that
            /// resuming after a name match can still search inside the same item.
            /// </summary>
            public Vallavan.Index.ReportDataItemIndexNode<c> dataItem;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public System.Collections.Generic.IEnumerator<Vallavan.Index.ReportDataItemIndexNode<c>> @enum;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int State;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Vallavan.Index.ReportDataItemIndexNode<c> current;

            /// <summary>
            /// Every field is set from the arguments. GetFreshEnumerator passes nulls and state 0,
            /// so a new pass starts from the beginning.
            /// </summary>
            public DataItemNameEnumerator(Vallavan.Index.ReportDataItemIndexNode<c> source, string name, Vallavan.Index.ReportDataItemIndexNode<c> dataItem, System.Collections.Generic.IEnumerator<Vallavan.Index.ReportDataItemIndexNode<c>> @enum, int state, Vallavan.Index.ReportDataItemIndexNode<c> current)
            {
                this.Source = source;
                this.name = name;
                this.dataItem = dataItem;
                this.@enum = @enum;
                this.State = state;
                this.current = current;
            }
            /// <summary>
            /// Advances to the next result and returns 1 with current holding it, or 0 when the
            /// search is done; next is never assigned. Example with name customer and items A named
            /// Customer and B named Item: the first call yields A with State 2. The next call runs
            /// A.TryFindDataItem and, if Some, yields that with State 3. The next call clears
            /// dataItem and moves to B, which gives no name match and None, then ends with State 4
            /// and returns 0.
            /// </summary>
            public override int GenerateNext(ref System.Collections.Generic.IEnumerable<Vallavan.Index.ReportDataItemIndexNode<c>> next)
            {
                bool resumeAfterMatch = false;
                bool finished = false;
                switch (State)
                {
                    // Entering in state 1 skips the loop and goes straight to cleanup.
                    case 1:
                        finished = true;
                        break;
                    // Resuming after a name match: skip MoveNext and the name check, and go on to
                    // search inside the same dataItem.
                    case 2:
                        resumeAfterMatch = true;
                        break;
                    // Resuming after a nested find: the current item is done, so drop it and move
                    // on.
                    case 3:
                        dataItem = null;
                        break;
                    // Already finished: keep returning 0 without touching the disposed enumerator.
                    case 4:
                        current = null;
                        return 0;
                    // State 0, the first call: open the enumerator over the top-level items.
                    default:
                        @enum = ((System.Collections.Generic.IEnumerable<Vallavan.Index.ReportDataItemIndexNode<c>>)(Source.dataItemNodes)).GetEnumerator();
                        State = 1;
                        break;
                }
                // resumeAfterMatch short-circuits the condition, so MoveNext is not called when
                // continuing with the same item. Otherwise the loop advances until the items run
                // out.
                while (!finished && (resumeAfterMatch || @enum.MoveNext()))
                {
                    if (!resumeAfterMatch)
                    {
                        dataItem = @enum.Current;
                        var identifier = dataItem.identifier;
                        // Name match on the top-level item: yield it first, and record state 2 so
                        // that the next call still searches inside it.
                        if (string.Equals(identifier.Name, name, System.StringComparison.OrdinalIgnoreCase))
                        {
                            State = 2;
                            current = dataItem;
                            return 1;
                        }
                    }
                    // Clear the flag so that the next loop pass advances the enumerator.
                    resumeAfterMatch = false;
                    // Runs once for every top-level item, matched or not; a null option is None.
                    FSharpOption<Vallavan.Index.ReportDataItemIndexNode<c>> found = dataItem.TryFindDataItem(name);
                    if (found != null)
                    {
                        // State 3 makes the next call drop this item and advance.
                        State = 3;
                        current = found.Value;
                        return 1;
                    }
                    // No nested find, so drop the item before advancing.
                    dataItem = null;
                }
                // Items exhausted: mark the sequence finished, dispose and forget the enumerator,
                // and clear current so LastGenerated no longer holds a stale item.
                State = 4;
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<Vallavan.Index.ReportDataItemIndexNode<c>>>(@enum);
                @enum = null;
                State = 4;
                current = null;
                return 0;
            }

            /// <summary>
            /// Ends the sequence early. States 1 to 3 have an open enumerator to dispose, while
            /// state 0 never created one. An exception from Dispose is held and rethrown after the
            /// loop.
            /// </summary>
            public override void Close()
            {
                System.Exception innerEx = null;
                while (State != 4)
                {
                    try
                    {
                        if (State != 0)
                        {
                            // State is set to 4 before Dispose, so a throwing Dispose still ends
                            // the while loop after one pass.
                            State = 4;
                            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<Vallavan.Index.ReportDataItemIndexNode<c>>>(@enum);
                        }
                        State = 4;
                        current = null;
                    }
                    catch (System.Exception exn)
                    {
                        // The exception is kept and rethrown after the loop, so the state is
                        // already final when the caller sees the error.
                        innerEx = exn;
                    }
                }
                if (innerEx != null)
                {
                    throw innerEx;
                }
            }

            /// <summary>
            /// True in states 1 to 3, when an enumerator may be open and Close has work to do;
            /// false before the start and after the finish.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (State)
                    {
                        case 0:
                        case 4:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            /// <summary>
            /// The value from the most recent GenerateNext call that returned 1.
            /// </summary>
            public override Vallavan.Index.ReportDataItemIndexNode<c> LastGenerated => current;

            /// <summary>
            /// Each fresh enumeration gets its own object in state 0, with no enumerator or current
            /// item, sharing only Source and name, so separate passes do not disturb each other.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override System.Collections.Generic.IEnumerator<Vallavan.Index.ReportDataItemIndexNode<c>> GetFreshEnumerator() => new DataItemNameEnumerator<c>(Source, name, null, null, 0, null);
        }
        /// <summary>
        /// Projects a query element node to its optional Column; None is passed through as it is
        /// rather than filtered here.
        /// </summary>
        internal sealed class ColumnSelector<c> : FSharpFunc<Vallavan.Index.IAbstractQueryElementIndexNode<c>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.QueryColumnIndexNode<c>>>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ColumnSelector() { }

            public override FSharpOption<Vallavan.Index.QueryColumnIndexNode<c>> Invoke(Vallavan.Index.IAbstractQueryElementIndexNode<c> node)
            {
                return node.Column;
            }

            internal static readonly ColumnSelector<c> ColumnSelectorInstance = new ColumnSelector<c>();
        }
        /// <summary>
        /// Projects a query element node to its optional Filter, unchanged.
        /// </summary>
        internal sealed class FilterSelector<c> : FSharpFunc<Vallavan.Index.IAbstractQueryElementIndexNode<c>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.QueryFilterIndexNode<c>>>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FilterSelector() { }

            public override FSharpOption<Vallavan.Index.QueryFilterIndexNode<c>> Invoke(Vallavan.Index.IAbstractQueryElementIndexNode<c> node)
            {
                return node.Filter;
            }

            internal static readonly FilterSelector<c> FilterSelectorInstance = new FilterSelector<c>();
        }
        /// <summary>
        /// Projects a query element node to its optional DataItem, unchanged.
        /// </summary>
        internal sealed class DataItemSelector<c> : FSharpFunc<Vallavan.Index.IAbstractQueryElementIndexNode<c>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.QueryDataItemIndexNode<c>>>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DataItemSelector() { }

            public override FSharpOption<Vallavan.Index.QueryDataItemIndexNode<c>> Invoke(Vallavan.Index.IAbstractQueryElementIndexNode<c> node)
            {
                return node.DataItem;
            }

            internal static readonly DataItemSelector<c> DataItemSelectorInstance = new DataItemSelector<c>();
        }
        /// <summary>
        /// Predicate over property nodes that is true when the property identifier is named Method,
        /// compared ordinally and ignoring case.
        /// </summary>
        internal sealed class MethodPropertyFilter<c> : FSharpFunc<Vallavan.Index.PropertyIndexNode<c>, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MethodPropertyFilter() { }

            public override bool Invoke(Vallavan.Index.PropertyIndexNode<c> pin)
            {
                var identifier = pin.identifier;
                var name = identifier.Name;
                // A null name gives false, because String.Equals with one null argument does not
                // match a non-null string.
                return System.String.Equals(name, "Method", System.StringComparison.OrdinalIgnoreCase);
            }

            internal static readonly MethodPropertyFilter<c> MethodPropertyFilterInstance = new MethodPropertyFilter<c>();
        }
        /// <summary>
        /// Maps a syntax identifier to its Name string, as a function object that can be passed
        /// wherever an F# function is expected.
        /// </summary>
        internal sealed class IdentifierNameSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IdentifierNameSelector() { }
            internal static readonly IdentifierNameSelector Instance = new IdentifierNameSelector();
            public override string Invoke(Vallavan.Syntax.Identifier id)
            {
                return id.Name;
            }

            internal static readonly IdentifierNameSelector IdentifierNameSelectorInstance = new IdentifierNameSelector();
        }
    }
}
