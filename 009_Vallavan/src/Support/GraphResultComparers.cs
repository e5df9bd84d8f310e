/*
 * Orders analysis results field by field so they can be sorted or compared. Each method compares
 * one field of the two results and returns at the first difference, reaching the next field only
 * on a tie. RIMD results are ordered by procedural object symbol, procedural local key, discovery
 * object symbol, then discovery type. Node results are ordered by procedural local key, discovery
 * object symbol, discovery local key, then discovery type. The scalar fields give -1, 0 or 1; the
 * discovery local key step returns whatever its own CompareTo returns.
 */
using System.Text.Json;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Graph;
using LanguagePrimitives = Microsoft.FSharp.Core.LanguagePrimitives;
using IntrinsicFunctions = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using IntrinsicOperators = Microsoft.FSharp.Core.Operators.OperatorIntrinsics;

namespace Support 
{
    internal static class GraphResultComparers
    {
        /// <summary>
        /// Uses the web defaults of System.Text.Json, which match property names without regard to
        /// case, write them in camelCase and accept numbers quoted as strings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Version;

        /// <summary>
        /// Ties in every field give 0, so two results holding the same four values are equal under
        /// this order. Example: both have procedural object symbol 7 and local key 2, but discovery
        /// object symbols 3 and 5, so the third step returns -1 and the discovery type is never
        /// read.
        /// </summary>
        internal static int CompareRimdResults(RimdAnalysisResult @this, RimdAnalysisResult obj, Unit unitVar)
        {
            var num = 0;
            System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
            var num1 = @this.proceduralObjectSymbolValue;
            var num2 = obj.proceduralObjectSymbolValue;
            // num starts at 0, so equal values fall through to the next field without needing an
            // else branch.
            if (num1 > num2)
                num = 1;
            else if (num1 < num2)
                num = -1;
            if (num < 0)
                return num;

            if (num > 0)
                return num;
            comp = LanguagePrimitives.GenericComparer;
            num1 = @this.proceduralLocalKeyValue;
            num2 = obj.proceduralLocalKeyValue;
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
            num1 = @this.discoveryObjectSymbolValue;
            num2 = obj.discoveryObjectSymbolValue;
            if (num1 > num2)
                num = 1;
            else if (num1 < num2)
                num = -1;
            else num = 0;

            if (num < 0)
                return num;

            if (num > 0)
                return num;
            comp = LanguagePrimitives.GenericComparer;
            var discoveryType = @this.discoveryTypeValue;
            var tag = obj.discoveryTypeValue;

            // The discovery type is compared by its integer value, so the order follows the
            // numeric values of its cases, not their names.
            if ((int)discoveryType > (int)tag)
                num3 = 1;
            else if ((int)discoveryType < (int)tag)
                num3 = -1;
            else num3 = 0;
            return num3;
        }

        /// <summary>
        /// Gives the same order as CompareRimdResults, comparing the same four fields in the same
        /// sequence, but without fetching the generic comparer.
        /// </summary>
        internal static int CompareRimdResultsOrdinal(RimdAnalysisResult @this, RimdAnalysisResult objTemp, Unit unitVar)
        {
            int num;

            var num1 = @this.proceduralObjectSymbolValue;
            var num2 = objTemp.proceduralObjectSymbolValue;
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
            num1 = @this.proceduralLocalKeyValue;
            num2 = objTemp.proceduralLocalKeyValue;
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
            num1 = @this.discoveryObjectSymbolValue;
            num2 = objTemp.discoveryObjectSymbolValue;
            if (num1 > num2)
                num = 1;
            else if (num1 < num2)
                num = -1;
            else num = 0;
            if (num < 0)
                return num;

            if (num > 0)
                return num;
            var discoveryType = @this.discoveryTypeValue;
            var tag = objTemp.discoveryTypeValue;

            if ((int)discoveryType > (int)tag)
                num3 = 1;
            else if ((int)discoveryType < (int)tag)
                num3 = -1;
            else num3 = 0;
            return num3;
        }

        /// <summary>
        /// Uses the same first-difference scheme as the RIMD comparers, but over node fields. The
        /// third field is not compared with operators but through its own CompareTo with the F#
        /// generic comparer, so its order is whatever that comparer gives for the key type.
        /// </summary>
        internal static int CompareNodeResults(NodeAnalysisResult @this, NodeAnalysisResult obj, Unit unitVar)
        {
            var num = 0;
            System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
            var nodeId = @this.proceduralLocalKey;
            var nodeId2 = obj.proceduralLocalKey;
            if (nodeId > nodeId2)
                num = 1;
            else if (nodeId < nodeId2)
                num = -1;
            if (num < 0)
                return num;

            if (num > 0)
                return num;
            comp = LanguagePrimitives.GenericComparer;
            nodeId = @this.discoveryObjectSymbol;
            nodeId2 = obj.discoveryObjectSymbol;
            var num1 = 0;
            if (nodeId > nodeId2)
                num1 = 1;
            else if (nodeId < nodeId2)
                num1 = -1;
            if (num1 < 0)
                return num1;

            if (num1 > 0)
                return num1;
            comp = LanguagePrimitives.GenericComparer;
            var localKey = @this.discoveryLocalKey;
            var localKey2 = obj.discoveryLocalKey;
            // Passing comp lets the key's structural comparison apply the same comparer to any
            // values nested inside it.
            num1 = localKey.CompareTo((object)localKey2, comp);
            if (num1 < 0)
                return num1;

            if (num1 > 0)
                return num1;
            comp = LanguagePrimitives.GenericComparer;
            var tag = @this.discoveryType;
            var tag2 = obj.discoveryType;

            if ((int)tag > (int)tag2)
                num = 1;
            else if ((int)tag < (int)tag2)
                num = -1;
            else num = 0;
            return num;
        }

        /// <summary>
        /// Differs from CompareNodeResults only in taking the comparer from the caller. That
        /// comparer reaches only the discovery local key; the other three fields are compared with
        /// operators and are unaffected by it.
        /// </summary>
        internal static int CompareNodeResultsWithComparer(System.Collections.IComparer comp, NodeAnalysisResult @this, NodeAnalysisResult objTemp, Unit unitVar)
        {
            int num;
            var nodeId = @this.proceduralLocalKey;
            var nodeId2 = objTemp.proceduralLocalKey;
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
            nodeId = @this.discoveryObjectSymbol;
            nodeId2 = objTemp.discoveryObjectSymbol;
            int num1;
            if (nodeId > nodeId2)
                num1 = 1;
            else if (nodeId < nodeId2)
                num1 = -1;
            else
                num1 = 0;
            if (num1 < 0)
                return num1;

            if (num1 > 0)
                return num1;
            var localKey = @this.discoveryLocalKey;
            var localKey2 = objTemp.discoveryLocalKey;
            num1 = localKey.CompareTo((object)localKey2, comp);
            if (num1 < 0)
                return num1;

            if (num1 > 0)
                return num1;
            var tag = @this.discoveryType;
            var tag2 = objTemp.discoveryType;

            // A 0 here means all four fields tie.
            if ((int)tag > (int)tag2)
                num = 1;
            else if ((int)tag < (int)tag2)
                num = -1;
            else num = 0;
            return num;
        }
    }
}
