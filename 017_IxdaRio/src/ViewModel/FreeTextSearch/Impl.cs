/*
 * Defines a progress instruction with four cases: plain increment, increment by an amount, set the
 * total, and set to a ProgressIndex. An integer tag stored in the base class tells the cases
 * apart, and three nested subclasses hold the payloads. The tag drives every comparison, equality
 * and hash member: differing tags settle ordering and inequality at once, and matching tags fall
 * through to a payload check. Text for ToString and the debugger comes from FSharp.Core printf
 * formatting, while the debug proxies expose each case's payload as Item.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio.ViewModel.FreeTextSearch
{
    internal static class Impl
    {
        // Progress info.
        [System.Serializable, System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class ProgressInstr : IEquatable<ProgressInstr>, System.Collections.IStructuralEquatable, IComparable<ProgressInstr>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Tag values also set the sort order across cases, because CompareTo returns the
            /// difference of two tags. Renumbering them reorders sorted instructions and changes
            /// the hash of Incr.
            /// </summary>
            private const int Tag_Incr = 0;
            private const int Tag_IncrBy = 1;
            private const int Tag_SetTotal = 2;
            private const int Tag_Set = 3;

            /// <summary>
            /// A single shared instance stands for every plain increment, while the New factories
            /// below create a fresh subclass object on each call.
            /// </summary>
            internal static ProgressInstr Incr { get; } = new ProgressInstr(Tag_Incr);
            internal static ProgressInstr NewIncrBy(uint item) => new IncrBy(item);
            internal static ProgressInstr NewSetTotal(uint item) => new SetTotal(item);
            internal static ProgressInstr NewSet(ProgressIndex item) => new Set(item);

            internal bool IsIncr => this._tag == Tag_Incr;
            internal bool IsIncrBy => this._tag == Tag_IncrBy;
            internal bool IsSetTotal => this._tag == Tag_SetTotal;
            internal bool IsSet => this._tag == Tag_Set;

            private readonly int _tag;

            /// <summary>
            /// Subclasses pass their own tag here. A tag outside 0 to 3 lands in the default
            /// branches, where it compares as 0, equals any instance with the same tag and hashes
            /// to the tag itself.
            /// </summary>
            internal ProgressInstr(int tag) { this._tag = tag; }
            internal int Tag => this._tag;
            /// <summary>
            /// Both text forms run the instance through FSharp.Core printf formatting: the debugger
            /// display uses the "%+0.8A" format and ToString uses "%+A".
            /// </summary>
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ProgressInstr, string>>(new PrintfFormat<FSharpFunc<ProgressInstr, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ProgressInstr, string>>(new PrintfFormat<FSharpFunc<ProgressInstr, string>, Unit, string, string, ProgressInstr>("%+A")).Invoke(this);

            /// <summary>
            /// Orders first by tag, then by payload within a tag. Nulls are handled before any tag
            /// is read: null equals null and sorts before any instance.
            /// </summary>
            public int CompareTo(ProgressInstr obj)
            {
                if (this is null)
                {
                    return obj is null ? 0 : -1;
                }
                if (obj is null)
                {
                    return 1;
                }

                // A nonzero difference is returned as is. For example, Incr (tag 0) against Set
                // (tag 3) gives 0 - 3 = -3, and IncrBy against Incr gives 1. Only equal tags reach
                // the per-case payload comparison below.
                switch (this.Tag - obj.Tag)
                {
                    case 0:
                        switch (this.Tag)
                        {
                            case Tag_Incr:
                                return 0;
                            case Tag_IncrBy:
                                // Payloads are uint, so IncrBy 3 against IncrBy 7 gives a negative
                                // result.
                                return ((IncrBy)this).item.CompareTo(((IncrBy)obj).item);
                            case Tag_SetTotal:
                                return ((SetTotal)this).item.CompareTo(((SetTotal)obj).item);
                            case Tag_Set:
                                ProgressIndex tmp1 = ((Set)this).item;
                                ProgressIndex tmp2 = ((Set)obj).item;

                                // The ProgressIndex payload is compared through FSharp.Core's
                                // generic comparer here, whereas the IComparer overload passes the
                                // caller's comparer on.
                                return tmp1.CompareTo((object)tmp2, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                            default: return 0;
                        }
                    case var tag_diff: return tag_diff;
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for an argument of another type; a null
            /// argument passes through and sorts after this instance.
            /// </summary>
            public int CompareTo(object? obj) => this.CompareTo((ProgressInstr)obj);
            /// <summary>
            /// Gives the same ordering as the typed overload, except that the supplied comparer is
            /// handed to the Set payload; the uint payloads ignore it.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                ProgressInstr obj_local = (ProgressInstr)obj;
                if (this is null)
                {
                    return obj_local is null ? 0 : -1;
                }
                if (obj_local is null)
                {
                    return 1;
                }

                switch (this.Tag - obj_local.Tag)
                {
                    case 0:
                        switch (this.Tag)
                        {
                            case Tag_Incr:
                                return 0;
                            case Tag_IncrBy:
                                return ((IncrBy)this).item.CompareTo(((IncrBy)obj_local).item);
                            case Tag_SetTotal:
                                return ((SetTotal)this).item.CompareTo(((SetTotal)obj_local).item);
                            case Tag_Set:
                                ProgressIndex tmp1 = ((Set)this).item;
                                ProgressIndex tmp2 = ((Set)obj_local).item;

                                return tmp1.CompareTo((object)tmp2, comp);
                            default: return 0;
                        }
                    case var tag_diff: return tag_diff;
                }
            }

            /// <summary>
            /// Uses the comparer only for the Set payload. Incr hashes to its tag, 0, which agrees
            /// with every Incr being equal. Each payload case adds a fixed constant to the payload
            /// hash plus (tag &lt;&lt; 6) + (tag &gt;&gt; 2), which is 64, 128 and 192 for tags 1,
            /// 2 and 3.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this is null)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    switch (this.Tag)
                    {
                        case Tag_Incr:
                            {
                                return this._tag;
                            }
                        case Tag_IncrBy:
                            {
                                IncrBy tmp1 = (IncrBy)this;
                                num = 1;
                                // Example: IncrBy 5 gives -1640531527 + (5 + 64) = -1640531458.
                                // Arithmetic is unchecked by default, so a payload above
                                // int.MaxValue turns negative on the cast and the sum may wrap
                                // without an exception.
                                return (-1640531527) + ((int)tmp1.item + ((num << 6) + (num >> 2)));
                            }
                        case Tag_SetTotal:
                            {
                                SetTotal tmp2 = (SetTotal)this;
                                num = 2;
                                return (-1640531527) + ((int)tmp2.item + ((num << 6) + (num >> 2)));
                            }
                        case Tag_Set:
                            {
                                Set tmp3 = (Set)this;
                                num = 3;
                                ProgressIndex tmp4 = tmp3.item;
                                // Equal Set instances stay equal in hash only while equal
                                // ProgressIndex values hash alike under the same comparer.
                                return (-1640531527) + (tmp4.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            }
                        default:
                            {
                                return this._tag;
                            }
                    }
                }
            }

            /// <summary>
            /// Routes to the comparer overload with FSharp.Core's generic equality comparer, so
            /// both hash forms agree when callers pass that comparer.
            /// </summary>
            public sealed override int GetHashCode() => this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// Any argument that is not a ProgressInstr gives false, and so do different tags.
            /// Equal tags compare payloads, with the supplied comparer used only for Set.
            /// </summary>
            public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
            {
                if (!(this is null))
                {
                    ProgressInstr tmp1 = obj as ProgressInstr;
                    if (tmp1 != null)
                    {
                        switch (this.Tag - tmp1.Tag)
                        {
                            case 0:
                                switch (this.Tag)
                                {
                                    case Tag_Incr:
                                        {
                                            return true;
                                        }
                                    case Tag_IncrBy:
                                        {
                                            IncrBy tmp2 = (IncrBy)this;
                                            IncrBy tmp3 = (IncrBy)tmp1;
                                            return tmp2.item == tmp3.item;
                                        }
                                    case Tag_SetTotal:
                                        {
                                            SetTotal tmp4 = (SetTotal)this;
                                            SetTotal tmp5 = (SetTotal)tmp1;

                                            return tmp4.item == tmp5.item;
                                        }
                                    case Tag_Set:
                                        {
                                            Set tmp6 = (Set)this;
                                            Set tmp7 = (Set)tmp1;

                                            ProgressIndex tmp8 = tmp6.item;
                                            ProgressIndex tmp9 = tmp7.item;
                                            return tmp8.Equals((object)tmp9, comp);
                                        }
                                    default:
                                        {
                                            return true;
                                        }
                                }
                            default:
                                {
                                    return false;
                                }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Reached only for a null receiver, where equality holds just when the
                    // argument is null too.
                    return obj is null;
                }
            }

            /// <summary>
            /// Follows the same tag-then-payload steps, but compares the Set payload with
            /// ProgressIndex.Equals and no comparer.
            /// </summary>
            public bool Equals(ProgressInstr? obj)
            {
                if (!(this is null))
                {
                    if (!(obj is null))
                    {
                        switch (this._tag - obj._tag)
                        {
                            case 0:
                                switch (_tag)
                                {
                                    case Tag_Incr:
                                        {
                                            return true;
                                        }
                                    case Tag_IncrBy:
                                        {
                                            IncrBy tmp1 = (IncrBy)this;
                                            IncrBy tmp2 = (IncrBy)obj;
                                            return tmp1.item == tmp2.item;
                                        }
                                    case Tag_SetTotal:
                                        {
                                            SetTotal tmp3 = (SetTotal)this;
                                            SetTotal tmp4 = (SetTotal)obj;
                                            return tmp3.item == tmp4.item;
                                        }
                                    case Tag_Set:
                                        {
                                            Set tmp5 = (Set)this;
                                            Set tmp6 = (Set)obj;
                                            ProgressIndex tmp7 = tmp5.item;
                                            return tmp7.Equals(tmp6.item);
                                        }
                                    default:
                                        {
                                            return true;
                                        }
                                }
                            default:
                                {
                                    return false;
                                }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj is null;
                }
            }

            /// <summary>
            /// Any argument that is not a ProgressInstr, including null, gives false before the
            /// typed overload is called.
            /// </summary>
            public sealed override bool Equals(object? obj)
            {
                ProgressInstr tmp1 = obj as ProgressInstr;
                if (tmp1 != null)
                {
                    return this.Equals(tmp1);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Case carrying the amount to add, with its tag fixed to 1 by the constructor; the
            /// debugger shows its payload through IncrByDebugProxy.
            /// </summary>
            [System.Serializable, System.Diagnostics.DebuggerTypeProxy(typeof(ProgressInstr.IncrByDebugProxy)), System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class IncrBy : ProgressInstr
            {
                internal readonly uint item;

                internal IncrBy(uint item) : base(Tag_IncrBy) { this.item = item; }
                internal uint Item => this.item;
            }

            [System.Serializable, System.Diagnostics.DebuggerTypeProxy(typeof(ProgressInstr.SetTotalDebugProxy)), System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class SetTotal : ProgressInstr
            {
                internal readonly uint item;

                internal SetTotal(uint item) : base(Tag_SetTotal) { this.item = item; }
                internal uint Item => this.item;
            }

            /// <summary>
            /// Case carrying the ProgressIndex to set progress to. Unlike the uint cases, its
            /// payload takes part in the comparer-based overloads.
            /// </summary>
            [System.Serializable, System.Diagnostics.DebuggerTypeProxy(typeof(ProgressInstr.SetDebugProxy)), System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class Set : ProgressInstr
            {
                internal readonly ProgressIndex item;

                internal Set(ProgressIndex item) : base(Tag_Set) { this.item = item; }
                internal ProgressIndex Item => this.item;
            }

            /// <summary>
            /// The debugger shows these proxies in place of the matching case, with only its
            /// payload visible as Item.
            /// </summary>
            internal class IncrByDebugProxy
            {
                internal IncrBy _obj;

                public IncrByDebugProxy(IncrBy obj) { this._obj = obj; }
                public uint Item => this._obj.item;
            }

            internal class SetTotalDebugProxy
            {
                internal SetTotal _obj;

                public SetTotalDebugProxy(SetTotal obj) { this._obj = obj; }
                public uint Item => this._obj.item;
            }

            internal class SetDebugProxy
            {
                internal Set _obj;

                public SetDebugProxy(Set obj) { this._obj = obj; }
                public ProgressIndex Item => this._obj.item;
            }
        }
    }
}
