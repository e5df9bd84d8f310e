/*
 * Models a value that either accepts every module name or accepts exactly one named module, and
 * answers Accepts for a candidate name. All is one shared instance and Single carries a name
 * string; the Tag, IsAll and IsSingle properties and every comparison tell the two cases apart by
 * testing whether the instance is a Single. Equality, hashing and ordering compare the case first,
 * with All before Single, and then the stored names ordinally and case-sensitively, while Accepts
 * matches names ignoring case. ToString and the debugger display both go through the FSharp.Core
 * printf formatter.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace Vallavan.Syntax.Xliff
{
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [Serializable]
    [RequireQualifiedAccess]
    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract class AcceptedModuleNames : IEquatable<AcceptedModuleNames>, IComparable<AcceptedModuleNames>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        public bool IsAll
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is AcceptedModuleNames._All;
            }
        }
        public bool IsSingle
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is AcceptedModuleNames.Single;
            }
        }
        public int Tag
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Only two cases exist, so anything that is not a Single is All and gets tag 0,
                // and a Single gets 1, matching the case index in the UnionCase mappings.
                return !(this is AcceptedModuleNames.Single) ? 0 : 1;
            }
        }

        /// <summary>
        /// Internal, so code outside this assembly cannot derive further cases and must build
        /// values through All or NewSingle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal AcceptedModuleNames()
        {
        }



        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public static AcceptedModuleNames All
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            get
            {
                // Returns the same shared object on every read, so reference checks against All
                // hold for every value obtained this way.
                return AcceptedModuleNames._unique_All;
            }
        }

        [Serializable]
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(AcceptedModuleNames.AllDebugTypeProxy))]
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        internal class _All : AcceptedModuleNames
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal _All()
            {
            }
        }

        /// <summary>
        /// Created once when the type is initialised and handed out by All.
        /// </summary>
        internal static readonly AcceptedModuleNames _unique_All = new AcceptedModuleNames._All();

        [System.Diagnostics.DebuggerNonUserCode]
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static AcceptedModuleNames NewSingle(string item)
        {
            // Each call allocates a new Single, and the item is stored as given, null included.
            return new AcceptedModuleNames.Single(item);
        }
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(AcceptedModuleNames.SingleDebugTypeProxy))]
        [Serializable]
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public class Single : AcceptedModuleNames
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [System.Diagnostics.DebuggerNonUserCode]
            internal Single(string item)
            {
                this.item = item;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public string Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal class AllDebugTypeProxy
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal AcceptedModuleNames._All _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public AllDebugTypeProxy(AcceptedModuleNames._All obj)
            {
                _obj = obj;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal class SingleDebugTypeProxy
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal AcceptedModuleNames.Single _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public SingleDebugTypeProxy(AcceptedModuleNames.Single obj)
            {
                _obj = obj;
            }
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public string Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Backs the DebuggerDisplay attributes on the type and its cases by formatting this
            // value with the %A structured-value specifier.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AcceptedModuleNames, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // The %+A specifier prints the case name and, for Single, its item.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AcceptedModuleNames, string>, Unit, string, string, AcceptedModuleNames>("%+A")).Invoke(this);
        }

        public int CompareTo(AcceptedModuleNames obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Orders by case first and then by item: All sorts before every Single, two
                    // Alls compare 0, and two Singles compare their items with CompareOrdinal, so
                    // Single("a") against Single("B") is positive because 'a' has a higher code
                    // than 'B'. A null argument sorts below any instance, giving 1.
                    int num = this is AcceptedModuleNames.Single ? 1 : 0;
                    int num2 = obj is AcceptedModuleNames.Single ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is AcceptedModuleNames.Single)
                        {
                            AcceptedModuleNames.Single single = (AcceptedModuleNames.Single)this;
                            AcceptedModuleNames.Single single2 = (AcceptedModuleNames.Single)obj;

                            return string.CompareOrdinal(single.item, single2.item);
                        }
                        return 0;
                    }
                    // The tags differ here, so the result is -1 when this is All and obj is
                    // Single, and 1 the other way round.
                    return num - num2;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast means an object of another type throws InvalidCastException, while null
            // passes through to the typed overload and yields 1.
            return CompareTo((AcceptedModuleNames)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            AcceptedModuleNames other = (AcceptedModuleNames)obj;
            if (this != null)
            {
                if ((AcceptedModuleNames)obj != null)
                {
                    // Same ordering as the typed CompareTo: case tag first, then ordinal
                    // comparison of the items.
                    int thisType = this is AcceptedModuleNames.Single ? 1 : 0;
                    int otherType = other is AcceptedModuleNames.Single ? 1 : 0;
                    if (thisType == otherType)
                    {
                        if (this is AcceptedModuleNames.Single)
                        {
                            AcceptedModuleNames.Single single = (AcceptedModuleNames.Single)this;
                            AcceptedModuleNames.Single single2 = (AcceptedModuleNames.Single)other;
                            return string.CompareOrdinal(single.item, single2.item);
                        }

                        return 0;
                    }
                    return thisType - otherType;
                }
                return 1;
            }
            if ((AcceptedModuleNames)obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int result;
            if (this != null)
            {
                int num = 0;
                var single = this as AcceptedModuleNames.Single;
                if (single == null)
                {
                        // Reached only when this is not a Single, that is All, so num is 0 and All
                        // always hashes to 0.
                        num = (!(this is AcceptedModuleNames.Single)) ? 0 : 1;
                }
                else
                {
                    num = 1;
                    string item = single.item;
                    // For a Single num is 1, so the result is -1640531527 + itemHash + (1 << 6) +
                    // (1 >> 2), that is -1640531527 + itemHash + 64; a null item adds 0, giving
                    // -1640531463.
                    num = -1640531527 + ((item != null ? item.GetHashCode() : 0) + (num << 6) + (num >> 2));
                }
                result = num;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        public sealed override int GetHashCode()
        {
            // Routes through the structural overload so that equal values hash alike: same case
            // and ordinally equal items give the same item hash and so the same result.
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // Null, or an object of another type, gives false; otherwise the same rules as the
                // typed Equals apply.
                AcceptedModuleNames acceptedModuleNames = obj as AcceptedModuleNames;
                if (acceptedModuleNames != null)
                {
                    int num = (this is AcceptedModuleNames.Single) ? 1 : 0;
                    int num2 = (acceptedModuleNames is AcceptedModuleNames.Single) ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is AcceptedModuleNames.Single)
                        {
                            AcceptedModuleNames.Single single = (AcceptedModuleNames.Single)this;
                            AcceptedModuleNames.Single single2 = (AcceptedModuleNames.Single)acceptedModuleNames;
                            return string.Equals(single.item, single2.item);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Accepts(string candidate)
        {
            // All accepts every candidate, null included. A Single accepts only a candidate equal
            // to its item under OrdinalIgnoreCase, so Single("Base") accepts "BASE" and "base" but
            // not "Base ", and a null item matches a null candidate. This is looser than Equals,
            // which compares items case-sensitively.
            var single = this as Single;

            if (single == null)
                return true;

            var me = single.item;

            return StringComparer.OrdinalIgnoreCase.Equals(me, candidate);
        }

        public bool Equals(AcceptedModuleNames obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Equal only when both are the same case and, for Single, the items match
                    // under ordinal, case-sensitive string.Equals, so Single("a") and Single("A")
                    // are not equal.
                    int num = (this is AcceptedModuleNames.Single) ? 1 : 0;
                    int num2 = (obj is AcceptedModuleNames.Single) ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is AcceptedModuleNames.Single)
                        {
                            AcceptedModuleNames.Single single = (AcceptedModuleNames.Single)this;
                            AcceptedModuleNames.Single single2 = (AcceptedModuleNames.Single)obj;
                            return string.Equals(single.item, single2.item);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            // Any object that is not an AcceptedModuleNames, null included, gives false before the
            // typed Equals runs.
            AcceptedModuleNames acceptedModuleNames = obj as AcceptedModuleNames;
            return acceptedModuleNames != null && Equals(acceptedModuleNames);
        }
    }
}
