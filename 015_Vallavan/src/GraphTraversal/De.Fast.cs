/*
 * Provides field-by-field equality and hashing for NamespaceSymbolIndexOptions, a lazy sequence of
 * one namespace's direct children, and small selector functions that turn HashSet-valued
 * dictionary entries into keys and FrozenSet values. ComputeHashCode and ValuesEqual take the same
 * IEqualityComparer and cover the same eight fields, so equal values get equal hashes as long as
 * the comparer's own Equals and GetHashCode agree. ChildNamespaceSequence is a resumable state
 * machine run by the F# GeneratedSequenceBase: each enumerator looks up its parent once in the
 * index's children map and either hands over that set or ends. The selectors pair entry keys with
 * frozen copies of the values, using dedicated comparers for names and segments and default
 * equality for Guids and ints.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using Vallavan.Syntax;

namespace GraphTraversal
{
    static partial class NamespaceIndexHelpers
    {
        /// <summary>
        /// Folds the hash of each field, taken through comp, into num: every step adds a fixed
        /// constant, the field hash and (num &lt;&lt; 6) + (num &gt;&gt; 2) of the running value,
        /// in int arithmetic that wraps on overflow in the default unchecked context.
        /// </summary>
        internal static int ComputeHashCode(System.Collections.IEqualityComparer comp, global::Vallavan.Index.NamespaceSymbolIndexOptions @this, global::Microsoft.FSharp.Core.Unit unitVar1)
        {
          // Because num starts at zero, the shift term is zero on the first step, so after it num
          // is just the constant plus the hash of globalObjectIds.
          int num = 0;
          // Each step shifts the previous value, so the order of the fields changes the result;
          // ValuesEqual checks the same eight fields in the opposite order, which does not affect
          // equality.
          num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenSet<int>>(comp, @this.globalObjectIds) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<int>>>(comp, @this.localObjectIdsByParent) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenSet<int>>(comp, @this.objectIds) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::System.Guid>>>(comp, @this.modulesByParent) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceNameSegment>>>(comp, @this.unqualifiedChildrenByParent) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>>(comp, @this.childrenByParent) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>(comp, @this.rootNames) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>(comp, @this.allNames) + ((num << 6) + (num >> 2)));
          return num;
        }
        /// <summary>
        /// Compares the eight fields of two options values pairwise through comp, starting with
        /// allNames and ending with globalObjectIds. The first mismatch sets result to false and
        /// skips the remaining comparisons, so the globalObjectIds comparison decides the result
        /// only when the other seven fields all match.
        /// </summary>
        internal static bool ValuesEqual(global::Vallavan.Index.NamespaceSymbolIndexOptions @this, global::Vallavan.Index.NamespaceSymbolIndexOptions obj, global::System.Collections.IEqualityComparer comp, global::Microsoft.FSharp.Core.Unit unitVar1)
        {
          bool result;
          if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>(comp, @this.allNames, obj.allNames))
          {
            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>(comp, @this.rootNames, obj.rootNames))
            {
              if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>>(comp, @this.childrenByParent, obj.childrenByParent))
              {
                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceNameSegment>>>(comp, @this.unqualifiedChildrenByParent, obj.unqualifiedChildrenByParent))
                {
                  if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::System.Guid>>>(comp, @this.modulesByParent, obj.modulesByParent))
                  {
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenSet<int>>(comp, @this.objectIds, obj.objectIds))
                    {
                      if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<int>>>(comp, @this.localObjectIdsByParent, obj.localObjectIdsByParent))
                        result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Frozen.FrozenSet<int>>(comp, @this.globalObjectIds, obj.globalObjectIds);
                      else
                        result = false;
                    }
                    else
                      result = false;
                  }
                  else
                    result = false;
                }
                else
                  result = false;
              }
              else
                result = false;
            }
            else
              result = false;
          }
          else
            result = false;
          return result;
        }
        /// <summary>
        /// Lazily yields the direct children of parentNamespaceName as found in index.children when
        /// enumeration starts, or nothing if the parent has no entry.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ChildNamespaceSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Syntax.NamespaceName>
        {
            /// <summary>
            /// Index whose children map is read on the first GenerateNext call of each enumerator.
            /// </summary>
            public global::Vallavan.Index.NamespaceSymbolIndex index;

            public global::Vallavan.Syntax.NamespaceName parentNamespaceName;

            /// <summary>
            /// State of the machine: 0 before the lookup, 1 after the child set has been handed
            /// out, 2 when finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int resumePoint;

            /// <summary>
            /// Only ever reset to default in this class; the children reach the consumer through
            /// the next argument of GenerateNext instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Syntax.NamespaceName current;

            public ChildNamespaceSequence(global::Vallavan.Index.NamespaceSymbolIndex index, global::Vallavan.Syntax.NamespaceName parentNamespaceName, int resumePoint, global::Vallavan.Syntax.NamespaceName current) : base()
            {
              this.index = index;
              this.parentNamespaceName = parentNamespaceName;
              this.resumePoint = resumePoint;
              this.current = current;
            }

            /// <summary>
            /// In state 0 it looks up the parent; on a hit it moves to state 1, stores the child
            /// set in next and returns 2, which tells GeneratedSequenceBase to continue by
            /// enumerating that set. On a miss, or when called again in state 1 or 2, it falls
            /// through to state 2, clears current and returns 0 to end. Example: a parent mapped to
            /// {A, B} yields A and B in the set's order, then ends.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.NamespaceName> next)
            {
              switch (resumePoint)
              {
              case 1:
              case 2:
                break;
              default:
                // State 0, the first call on this enumerator.
                global::System.Collections.Generic.IDictionary<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>> children = index.children;
                global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName> frozenSet = null;
                global::Microsoft.FSharp.Core.FSharpOption<global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>> fSharpOption;
                // A missing parent is not an error: the option stays empty and the sequence ends
                // without yielding anything.
                if (children.TryGetValue(parentNamespaceName, out frozenSet))
                {
                  global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName> value = frozenSet;
                  fSharpOption = global::Microsoft.FSharp.Core.FSharpOption<global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>>.Some(value);
                }
                else
                  fSharpOption = null;
                if (fSharpOption != null)
                {
                  global::Microsoft.FSharp.Core.FSharpOption<global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName>> fSharpOption2 = fSharpOption;
                  // Set before returning so that the call made after the handed-over set is
                  // exhausted goes straight to the end.
                  resumePoint = 1;
                  next = fSharpOption2.Value;
                  return 2;
                }
                break;
              }
              // Shared end for a miss and for any call in state 1 or 2.
              resumePoint = 2;
              this.current = default;
              return 0;
            }

            /// <summary>
            /// Marks the enumerator finished, so any later GenerateNext call returns 0 at once.
            /// </summary>
            public override void Close()
            {
              resumePoint = 2;
            }

            /// <summary>
            /// Returns false for every resumePoint value.
            /// </summary>
            public override bool CheckClose
            {
              get
              {
                switch (resumePoint)
                {
                case 0:
                  break;
                case 1:
                  return false;
                case 2:
                  break;
                }
                return false;
              }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Vallavan.Syntax.NamespaceName LastGenerated
            {
              get
              {
                return current;
              }
            }

            /// <summary>
            /// Each new enumeration gets its own instance starting in state 0 with the same index
            /// and parent, so enumerating twice repeats the lookup against the children map as it
            /// is at that time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Syntax.NamespaceName> GetFreshEnumerator()
            {
              return new ChildNamespaceSequence(index, parentNamespaceName, 0, default(global::Vallavan.Syntax.NamespaceName));
            }
        }
        /// <summary>
        /// Key half of the selector pair for entries mapping a NamespaceName to a HashSet of
        /// NamespaceName; ChildToFrozenSetSelector supplies the matching value.
        /// </summary>
        [global::System.Serializable]
        internal static class ChildKeySelector
        {
            internal static global::Vallavan.Syntax.NamespaceName Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Generic.HashSet<global::Vallavan.Syntax.NamespaceName>> _arg1)
            {
              return _arg1.Key;
            }
        }
        /// <summary>
        /// Freezes a parent's child names with NamespaceNameEqualityComparer.Instance, so lookups
        /// in the resulting set compare names through that comparer rather than default equality.
        /// </summary>
        [global::System.Serializable]
        internal static class ChildToFrozenSetSelector
        {
            internal static global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceName> Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Generic.HashSet<global::Vallavan.Syntax.NamespaceName>> _arg2)
            {
              return _arg2.Value.ToFrozenSet(NamespaceNameEqualityComparer.Instance);
            }
        }
        /// <summary>
        /// Key half of the selector pair for entries whose values are sets of NamespaceNameSegment.
        /// </summary>
        [global::System.Serializable]
        internal static class SegmentKeySelector
        {
            internal static global::Vallavan.Syntax.NamespaceName Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Generic.HashSet<global::Vallavan.Syntax.NamespaceNameSegment>> _arg3)
            {
              return _arg3.Key;
            }
        }
        /// <summary>
        /// Freezes a parent's segments with NamespaceNameSegmentEqualityComparer.Instance, so
        /// membership follows that comparer.
        /// </summary>
        [global::System.Serializable]
        internal static class SegmentToFrozenSetSelector
        {
            internal static global::System.Collections.Frozen.FrozenSet<global::Vallavan.Syntax.NamespaceNameSegment> Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Generic.HashSet<global::Vallavan.Syntax.NamespaceNameSegment>> _arg4)
            {
              return _arg4.Value.ToFrozenSet<global::Vallavan.Syntax.NamespaceNameSegment>(global::Vallavan.Syntax.NamespaceNameSegmentEqualityComparer.Instance);
            }
        }
        /// <summary>
        /// Key half of the selector pair for entries whose values are sets of Guid.
        /// </summary>
        [global::System.Serializable]
        internal static class GuidKeySelector
        {
            internal static global::Vallavan.Syntax.NamespaceName Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Generic.HashSet<global::System.Guid>> _arg5)
            {
              return _arg5.Key;
            }
        }
        /// <summary>
        /// Guids need no custom comparer, so the frozen set uses default equality.
        /// </summary>
        [global::System.Serializable]
        internal static class GuidToFrozenSetSelector
        {
            internal static global::System.Collections.Frozen.FrozenSet<global::System.Guid> Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Generic.HashSet<global::System.Guid>> _arg6)
            {
              return _arg6.Value.ToFrozenSet();
            }
        }
        /// <summary>
        /// Key half of the selector pair for entries whose values are sets of int.
        /// </summary>
        [global::System.Serializable]
        internal static class IntKeySelector
        {
            internal static global::Vallavan.Syntax.NamespaceName Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Generic.HashSet<int>> _arg7)
            {
              return _arg7.Key;
            }
        }
        /// <summary>
        /// Freezes the int set with default equality, giving the shape of values used for maps such
        /// as localObjectIdsByParent.
        /// </summary>
        [global::System.Serializable]
        internal static class IntToFrozenSetSelector
        {
            internal static global::System.Collections.Frozen.FrozenSet<int> Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Syntax.NamespaceName, global::System.Collections.Generic.HashSet<int>> _arg8)
            {
              return _arg8.Value.ToFrozenSet();
            }
        }
    }
}
