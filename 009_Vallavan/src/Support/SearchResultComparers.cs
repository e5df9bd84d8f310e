/*
 * Orders procedural graph search results, whose value is either an Explored or an Unexplored case.
 * Each method looks only at the case of the first argument and casts the second to that same case,
 * so both must be the same case or the cast throws. Explored results compare by source node, then
 * target node, then depth. Unexplored results compare by node, then count. Each returns -1, 0 or 1
 * at the first field that differs, and the ordinal variant gives the same order without fetching
 * the generic comparer.
 */
using System.Text.Json;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Graph;
using LanguagePrimitives = Microsoft.FSharp.Core.LanguagePrimitives;
using IntrinsicFunctions = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using IntrinsicOperators = Microsoft.FSharp.Core.Operators.OperatorIntrinsics;

namespace Support 
{
    internal static class SearchResultComparers
    {
        internal static int CompareSearchResults(ProceduralGraphSearchResult @this, ProceduralGraphSearchResult obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer comp;
            // Any value that is not Explored is treated as Unexplored by the cast further down.
            if (@this is ProceduralGraphSearchResult.Explored)
            {
                var Explored = (ProceduralGraphSearchResult.Explored)@this;
                var explored2 = (ProceduralGraphSearchResult.Explored)obj;
                comp = LanguagePrimitives.GenericComparer;
                var num1 = Explored._sourceNode;
                var num2 = explored2._sourceNode;
                int num3;
                if (num1 > num2)
                    num3 = 1;
                else if (num1 < num2)
                    num3 = -1;
                else
                    num3 = 0;
                if (num3 < 0)
                    return num3;

                if (num3 > 0)
                    return num3;
                comp = LanguagePrimitives.GenericComparer;
                num1 = Explored._targetNode;
                num2 = explored2._targetNode;
                int num4;
                if (num1 > num2)
                    num4 = 1;
                else if (num1 < num2)
                    num4 = -1;
                else
                    num4 = 0;
                if (num4 < 0)
                    return num4;

                if (num4 > 0)
                    return num4;
                comp = LanguagePrimitives.GenericComparer;
                var depth = Explored._depth;
                var depth2 = explored2._depth;
                // Depth is reached only after both nodes match. Example: source 4 and target 9 on
                // both, with depths 2 and 6, give -1; equal depths give 0.
                return depth <= depth2 ? (depth < depth2 ? -1 : 0) : 1;
            }

            // Reached for every @this that is not Explored; if obj is Explored instead, this cast
            // throws InvalidCastException.
            var Unexplored = (ProceduralGraphSearchResult.Unexplored)@this;
            var unexplored2 = (ProceduralGraphSearchResult.Unexplored)obj;
            comp = LanguagePrimitives.GenericComparer;
            var nodeId = Unexplored._node;
            var nodeId2 = unexplored2._node;
            if (nodeId > nodeId2)
                num = 1;
            else if (nodeId < nodeId2)
                num = -1;
            else
                num = 0;
            if (num < 0)
                return num;

            if (num > 0)
                return num;
            comp = LanguagePrimitives.GenericComparer;
            var count = Unexplored._count;
            var count2 = unexplored2._count;

            // Count is the last key, so two Unexplored results with the same node and count
            // compare as 0.
            return count <= count2 ? (count < count2 ? -1 : 0) : 1;
        }

        internal static int CompareSearchResultsOrdinal(ProceduralGraphSearchResult @this, ProceduralGraphSearchResult objTemp, Unit unitVar)
        {
            int num;
            if (@this is ProceduralGraphSearchResult.Explored)
            {
                var Explored = (ProceduralGraphSearchResult.Explored)@this;
                var explored2 = (ProceduralGraphSearchResult.Explored)objTemp;
                var num1 = Explored._sourceNode;
                var num2 = explored2._sourceNode;
                if (num1 > num2)
                    num = 1;
                else if (num1 < num2)
                    num = -1;
                else
                    num = 0;
                if (num < 0)
                    return num;

                if (num > 0)
                    return num;
                num1 = Explored._targetNode;
                num2 = explored2._targetNode;
                int num3;
                if (num1 > num2)
                    num3 = 1;
                else if (num1 < num2)
                    num3 = -1;
                else
                    num3 = 0;
                if (num3 < 0)
                    return num3;

                if (num3 > 0)
                    return num3;
                var depth = Explored._depth;
                var depth2 = explored2._depth;
                return depth <= depth2 ? (depth < depth2 ? -1 : 0) : 1;
            }

            var Unexplored = (ProceduralGraphSearchResult.Unexplored)@this;
            var unexplored2 = (ProceduralGraphSearchResult.Unexplored)objTemp;
            var nodeId = Unexplored._node;
            var nodeId2 = unexplored2._node;
            if (nodeId > nodeId2)
                num = 1;
            else if (nodeId < nodeId2)
                num = -1;
            else
                num = 0;
            if (num < 0)
                return num;

            if (num > 0)
                return num;
            var count = Unexplored._count;
            var count2 = unexplored2._count;

            return count <= count2 ? (count < count2 ? -1 : 0) : 1;
        }
    }
}
