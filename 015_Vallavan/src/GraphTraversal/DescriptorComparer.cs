/*
 * Orders two ObjectDescriptor values lexicographically: module GUID first, then object kind, then
 * name, then id. It returns the first nonzero comparison result, or the id result when every
 * earlier key ties. Both methods run the same chain and differ only in the comparer given to the
 * GUID, name and id steps: CompareDescriptors uses LanguagePrimitives.GenericComparer and
 * CompareDescriptorsWithComparer uses the caller's IComparer. Each also takes an incoming result
 * n, which is returned before any field is read when it is positive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Syntax;

namespace GraphTraversal
{
    /// <summary>
    /// Holds no state; both methods work only from their arguments.
    /// </summary>
    internal static class DescriptorComparer
    {
        /// <summary>
        /// Returns a negative, zero or positive int in the usual IComparable sense; the unit
        /// argument is not read.
        /// </summary>
        internal static int CompareDescriptors(Vallavan.Index.ObjectDescriptor @this, Vallavan.Index.ObjectDescriptor obj, int n, Unit unitVar)
        {

            {
                // Only a positive n short-circuits. An n of zero or below is ignored and the full
                // field comparison runs, so a caller passing -1 still gets the descriptor
                // ordering.
                bool matchValue = n > 0;
                if (matchValue)
                {
                    return n;
                }
                else
                {
                    // The module GUID is the most significant key, so descriptors from different
                    // modules never reach the kind, name or id steps.
                    int matchValue_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Guid>(LanguagePrimitives.GenericComparer, @this.ModuleGuid, obj.ModuleGuid);
                    if (matchValue_1 < 0)
                    {
                        return matchValue_1;
                    }
                    else
                    {
                        if (matchValue_1 > 0)
                        {
                            return matchValue_1;
                        }
                        else
                        {
                            // Compares the kinds as unsigned integers and yields exactly -1, 0 or
                            // 1 without going through any comparer. For example, kinds 3 and 5
                            // give 0 - 1 = -1, and kinds 5 and 5 give 0 - 0 = 0.
                            int matchValue_2 = ((uint)@this.ObjectKind > (uint)obj.ObjectKind ? 1 : 0) - ((uint)@this.ObjectKind < (uint)obj.ObjectKind ? 1 : 0);
                            if (matchValue_2 < 0)
                            {
                                return matchValue_2;
                            }
                            else
                            {
                                if (matchValue_2 > 0)
                                {
                                    return matchValue_2;
                                }
                                else
                                {
                                    // The name is consulted only when module and kind tie, so two
                                    // descriptors with the same name but different kinds are
                                    // ordered by kind.
                                    int matchValue_3 = @this.NameValue.CompareTo(obj.NameValue, LanguagePrimitives.GenericComparer);
                                    if (matchValue_3 < 0)
                                    {
                                        return matchValue_3;
                                    }
                                    else
                                    {
                                        if (matchValue_3 > 0)
                                        {
                                            return matchValue_3;
                                        }
                                        else
                                        {
                                            // The id result is returned as is, so zero here means
                                            // all four keys are equal.
                                            int matchValue_4 = @this.IdValue.CompareTo(obj.IdValue, LanguagePrimitives.GenericComparer);
                                            return matchValue_4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Mirrors CompareDescriptors step for step, with the supplied comp replacing the generic
        /// comparer for the GUID, name and id keys. A change to the key order must be made in both
        /// methods to keep them agreeing.
        /// </summary>
        internal static int CompareDescriptorsWithComparer(System.Collections.IComparer comp, Vallavan.Index.ObjectDescriptor @this, Vallavan.Index.ObjectDescriptor objTemp, int n, Unit unitVar)
        {

            {
                bool matchValue = n > 0;
                if (matchValue)
                {
                    return n;
                }
                else
                {
                    // Here comp decides the module ordering, so a custom comparer can reorder
                    // modules while the kind step, which ignores comp, stays numeric.
                    int matchValue_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Guid>(comp, @this.ModuleGuid, objTemp.ModuleGuid);
                    if (matchValue_1 < 0)
                    {
                        return matchValue_1;
                    }
                    else
                    {
                        if (matchValue_1 > 0)
                        {
                            return matchValue_1;
                        }
                        else
                        {
                            int matchValue_2 = ((uint)@this.ObjectKind > (uint)objTemp.ObjectKind ? 1 : 0) - ((uint)@this.ObjectKind < (uint)objTemp.ObjectKind ? 1 : 0);
                            if (matchValue_2 < 0)
                            {
                                return matchValue_2;
                            }
                            else
                            {
                                if (matchValue_2 > 0)
                                {
                                    return matchValue_2;
                                }
                                else
                                {
                                    int matchValue_3 = @this.NameValue.CompareTo(objTemp.NameValue, comp);
                                    if (matchValue_3 < 0)
                                    {
                                        return matchValue_3;
                                    }
                                    else
                                    {
                                        if (matchValue_3 > 0)
                                        {
                                            return matchValue_3;
                                        }
                                        else
                                        {
                                            // As in the other method, a zero from the id step is
                                            // the final answer, meaning the descriptors tie on
                                            // every key.
                                            int matchValue_4 = @this.IdValue.CompareTo(objTemp.IdValue, comp);
                                            return matchValue_4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
    }
}
