/*
 * Supplies the ordering, hashing and name lookups used with CsvObjectDependency and
 * CsvObjectDependencyWriter, each taking the receiving instance as an explicit first parameter.
 * The two comparers walk five string fields in a fixed order with ordinal comparison and stop at
 * the first nonzero result, so earlier fields dominate. GetDependencyHash folds seven fields,
 * including source type and dependency type, into one int. The writer helpers turn an
 * ObjectGraphNode into an object reference, an identifier name or a namespace name through the
 * writer's symbols index, and return string.Empty when a lookup yields nothing.
 */
using Microsoft.FSharp.Core;

using Vallavan.Index;
using IxdaRio.Reporting;
using Vallavan.Syntax;

using System;

namespace SingleInstance
{
    internal static class CsvDependencyHelpers {
        /// <summary>
        /// Orders by source namespace, source name, target type, target namespace, then target
        /// name, all ordinal, so the result does not depend on culture. CsvObjectDependency.CompareTo
        /// compares dependency type and source type before it calls this.
        /// </summary>
        internal static int CompareDependencies(CsvObjectDependency @this, CsvObjectDependency obj, Unit unitVar)
        {
            int num;
            // string.CompareOrdinal orders null before any string and treats two nulls as equal,
            // so null fields are ordered rather than causing an exception.
            num = string.CompareOrdinal(@this.SourceObjectNamespaceValue, obj.SourceObjectNamespaceValue);
            // The separate negative and positive checks both just return the value; only a zero
            // result moves on to the next key.
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2 = string.CompareOrdinal(@this.SourceObjectNameValue, obj.SourceObjectNameValue);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = string.CompareOrdinal(@this.TargetObjectTypeValue, obj.TargetObjectTypeValue);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4 = string.CompareOrdinal(@this.TargetObjectNamespaceValue, obj.TargetObjectNamespaceValue);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            return string.CompareOrdinal(@this.TargetObjectNameValue, obj.TargetObjectNameValue);
        }

        /// <summary>
        /// Applies the same five-key ordinal ordering as CompareDependencies; for example, equal
        /// source namespaces but source names "A" and "B" return a negative number at the second
        /// key, and the target fields are never read.
        /// </summary>
        internal static int CompareDependenciesDirect(CsvObjectDependency @this, CsvObjectDependency objTemp, Unit unitVar)
        {
            int num = string.CompareOrdinal(@this.SourceObjectNamespaceValue, objTemp.SourceObjectNamespaceValue);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2 = string.CompareOrdinal(@this.SourceObjectNameValue, objTemp.SourceObjectNameValue);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = string.CompareOrdinal(@this.TargetObjectTypeValue, objTemp.TargetObjectTypeValue);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4 = string.CompareOrdinal(@this.TargetObjectNamespaceValue, objTemp.TargetObjectNamespaceValue);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            return string.CompareOrdinal(@this.TargetObjectNameValue, objTemp.TargetObjectNameValue);
        }

        /// <summary>
        /// Combines seven fields in a fixed order, each step computing -1640531527 + fieldHash +
        /// (acc &lt;&lt; 6) + (acc &gt;&gt; 2), where a null field contributes 0, so changing the
        /// field order changes every hash. Example: with a null target name the first step gives
        /// -1640531527 + 0 + 0 + 0 = -1640531527, which seeds the next step.
        /// </summary>
        internal static int GetDependencyHash(CsvObjectDependency @this, Unit unitVar)
        {
            int num = 0;
            int num2 = -1640531527;
            string text = @this.TargetObjectNameValue;
            int num3;
            if (text == null)
            {
                num3 = 0;
            }
            else
            {
                object s = text;
                // Calling through object still dispatches to string.GetHashCode, so equal strings
                // give equal contributions.
                num3 = s.GetHashCode();
            }
            // The >> on an int is an arithmetic shift, so a negative accumulator keeps its sign in
            // that term.
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            text = @this.TargetObjectNamespaceValue;
            int num5;
            if (text == null)
            {
                num5 = 0;
            }
            else
            {
                object s2 = text;
                num5 = s2.GetHashCode();
            }
            num = num4 + (num5 + ((num << 6) + (num >> 2)));
            int num6 = -1640531527;
            text = @this.TargetObjectTypeValue;
            int num7;
            if (text == null)
            {
                num7 = 0;
            }
            else
            {
                object s3 = text;
                num7 = s3.GetHashCode();
            }
            num = num6 + (num7 + ((num << 6) + (num >> 2)));
            int num8 = -1640531527;
            text = @this.SourceObjectNameValue;
            int num9;
            if (text == null)
            {
                num9 = 0;
            }
            else
            {
                object s4 = text;
                num9 = s4.GetHashCode();
            }
            num = num8 + (num9 + ((num << 6) + (num >> 2)));
            int num10 = -1640531527;
            text = @this.SourceObjectNamespaceValue;
            int num11;
            if (text == null)
            {
                num11 = 0;
            }
            else
            {
                object s5 = text;
                num11 = s5.GetHashCode();
            }
            num = num10 + (num11 + ((num << 6) + (num >> 2)));
            int num12 = -1640531527;
            text = @this.SourceObjectTypeValue;
            int num13;
            if (text == null)
            {
                num13 = 0;
            }
            else
            {
                object s6 = text;
                num13 = s6.GetHashCode();
            }
            // Source type and dependency type enter the hash last; the two comparers in this class
            // do not read them.
            num = num12 + (num13 + ((num << 6) + (num >> 2)));
            int num14 = -1640531527;
            text = @this.DependencyTypeValue;
            int num15;
            if (text == null)
            {
                num15 = 0;
            }
            else
            {
                object s7 = text;
                num15 = s7.GetHashCode();
            }
            num = num14 + (num15 + ((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// A Syntactic node already carries its ObjectReference; any node that is not Syntactic is
        /// cast to Symbolic and must be one, or the cast throws InvalidCastException.
        /// </summary>
        internal static ObjectReference ResolveNodeReference(CsvObjectDependencyWriter @this, ObjectGraphNode node)
        {
            if (node is ObjectGraphNode.Syntactic)
            {
                return ((ObjectGraphNode.Syntactic)node).Item;
            }

            ObjectGraphNode.Symbolic symbolic = (ObjectGraphNode.Symbolic)node;
            // The Symbolic item is an int key into the writer's symbols index, and the indexed
            // object's qualified name supplies the returned reference.
            int item = symbolic.Item;
            WorkspaceSymbolIndex workspaceSymbolIndex = @this.symbols;
            return workspaceSymbolIndex.Object(item).QualifiedNameReference.Object;
        }

        internal static string GetNodeIdentifierName(CsvObjectDependencyWriter @this, ObjectGraphNode node) {
            // Tag 1 is ValueSome; a ValueNone result yields string.Empty rather than null.
            FSharpValueOption<Identifier> fSharpValueOption = WorkspaceSymbolIndexExtensions.__n12033da7f9883dda19c215de(@this.symbols, node);
            if (fSharpValueOption.Tag != 1)
            {
                return string.Empty;
            }
            Identifier item = fSharpValueOption.Item;
            return item.Name;
        }

        internal static string GetNodeNamespaceName(CsvObjectDependencyWriter @this, ObjectGraphNode node)
        {
            NamespaceLookupResult<NamespaceName> namespaceLookupResult = WorkspaceSymbolIndexExtensions.__n8534579d249a727855257f01(@this.symbols, node);
            // Only tag 2 carries a NamespaceName; tags 0 and 1 and any unlisted tag all produce
            // string.Empty, so callers cannot tell those outcomes apart from an empty namespace.
            switch (namespaceLookupResult.Tag)
            {
                case 0:
                    return string.Empty;
                case 1:
                    return string.Empty;
                case 2:
                    {
                        NamespaceName item = namespaceLookupResult.Item;
                        return item.AlString;
                    }
            }
            return string.Empty;
        }
    }
}
