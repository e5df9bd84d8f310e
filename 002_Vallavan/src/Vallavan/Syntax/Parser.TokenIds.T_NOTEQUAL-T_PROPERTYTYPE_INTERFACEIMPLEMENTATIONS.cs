/*
 * Exposes twenty-four tokenId cases that carry no data, numbered 25 through 48, each as a static
 * getter paired with an instance test. A static getter hands back the value already held in its
 * _unique_ field, so callers reuse that value instead of constructing one. The matching Is
 * property decides whether a given tokenId is that case by comparing its Tag with the case number.
 * In each pair, the number in the getter's CompilationMapping attribute equals the number the Is
 * test checks, and no two cases here share a number, so at most one Is property in this file is
 * true for any value. System.Collections supplies IStructuralEquatable and FSharp.Core supplies
 * CompilationMapping.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        public sealed partial class tokenId : IEquatable<tokenId>, IStructuralEquatable, IComparable<tokenId>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// DebuggerBrowsable Never keeps this property out of debugger variable windows, and
            /// DebuggerNonUserCode lets the debugger step over it under Just My Code; every
            /// property in this file carries the same pair.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_NOTEQUAL
            {
                // CompilationMapping records this getter as the accessor for union case 25. Keep
                // 25 equal to the number IsTOKEN_T_NOTEQUAL tests, or the getter and its test will
                // name different cases.
                [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
                [DebuggerNonUserCode]
                get
                {
                    // Returns whatever _unique_TOKEN_T_NOTEQUAL holds without allocating, so
                    // repeated reads give back the same stored value.
                    return _unique_TOKEN_T_NOTEQUAL;
                }
            }

            /// <summary>
            /// Instance test paired with TOKEN_T_NOTEQUAL. It reads only Tag, so it needs no
            /// argument and works on a tokenId of any case.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_NOTEQUAL
            {
                [DebuggerNonUserCode]
                get
                {
                    // Example: a tokenId whose Tag is 25 yields true here, while one with Tag 26
                    // yields false here and true in IsTOKEN_T_LE.
                    return Tag == 25;
                }
            }

            /// <summary>
            /// Same getter shape as TOKEN_T_NOTEQUAL with the case number one higher; each later
            /// getter continues the run by one, up to 48.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_LE
            {
                // If cases are renumbered, index 26 here and the constant in IsTOKEN_T_LE must
                // change together.
                [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
                [DebuggerNonUserCode]
                get
                {
                    // Hands back the value in _unique_TOKEN_T_LE, so no tokenId is created per
                    // read.
                    return _unique_TOKEN_T_LE;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_LE
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only when Tag is exactly 26; a Tag of 25 or 27 is claimed by the
                    // neighbouring Is properties instead.
                    return Tag == 26;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_GE
            {
                // Case 27 sits directly after TOKEN_T_LE's 26 and before TOKEN_T_DOT's 28.
                [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_GE;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_GE
            {
                [DebuggerNonUserCode]
                get
                {
                    // Compares Tag to 27, the number the getter above declares in its mapping
                    // attribute.
                    return Tag == 27;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_DOT
            {
                // TOKEN_T_DOT and TOKEN_T_DOTDOT have the distinct numbers 28 and 29, so their
                // tests tell them apart.
                [CompilationMapping(SourceConstructFlags.UnionCase, 28)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_DOT;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_DOT
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 28 gives true here, and a case-29 token gives false, so the two can't be
                    // confused by these checks.
                    return Tag == 28;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_DOTDOT
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 29)]
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored _unique_TOKEN_T_DOTDOT value unchanged.
                    return _unique_TOKEN_T_DOTDOT;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_DOTDOT
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tests equality on the integer Tag alone, so the check is one comparison
                    // whichever token is passed.
                    return Tag == 29;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_TEXTEXPRESSION
            {
                // Case 30 is the first of the TOKEN_T_PROPERTYTYPE_ getters, which run without
                // gaps through case 48.
                [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_TEXTEXPRESSION;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_TEXTEXPRESSION
            {
                [DebuggerNonUserCode]
                get
                {
                    // For a tokenId of case 30 this returns true, and every other Is property in
                    // this file returns false for it.
                    return Tag == 30;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_TABLEVIEW
            {
                // The attribute records 31 as this case's index, which stays in step with the Tag
                // 31 test below.
                [CompilationMapping(SourceConstructFlags.UnionCase, 31)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_TABLEVIEW;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_TABLEVIEW
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 31 only; the value from TOKEN_T_PROPERTYTYPE_TEXTEXPRESSION, which is
                    // case 30, fails this test.
                    return Tag == 31;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_TABLERELATION
            {
                // Case 32, between TABLEVIEW's 31 and TABLEFILTER's 33.
                [CompilationMapping(SourceConstructFlags.UnionCase, 32)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_TABLERELATION;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_TABLERELATION
            {
                [DebuggerNonUserCode]
                get
                {
                    // If this constant alone were changed to 33, the test would also be true for
                    // the TOKEN_T_PROPERTYTYPE_TABLEFILTER value and would stop matching its own
                    // getter's case.
                    return Tag == 32;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_TABLEFILTER
            {
                // Case 33. The mapping number and the Tag test below must move as a pair.
                [CompilationMapping(SourceConstructFlags.UnionCase, 33)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_TABLEFILTER;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_TABLEFILTER
            {
                [DebuggerNonUserCode]
                get
                {
                    // Checks for Tag 33.
                    return Tag == 33;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_STYLEEXPRESSION
            {
                // Case 34 follows the same stored-value pattern as the getters above.
                [CompilationMapping(SourceConstructFlags.UnionCase, 34)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_STYLEEXPRESSION;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_STYLEEXPRESSION
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only for Tag 34.
                    return Tag == 34;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_STRINGLITERAL
            {
                // Case 35. Reading this property returns the
                // _unique_TOKEN_T_PROPERTYTYPE_STRINGLITERAL value, not a fresh tokenId.
                [CompilationMapping(SourceConstructFlags.UnionCase, 35)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_STRINGLITERAL;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_STRINGLITERAL
            {
                [DebuggerNonUserCode]
                get
                {
                    // Example: a Tag of 35 yields true; the case-36 value from
                    // TOKEN_T_PROPERTYTYPE_REFERENCE yields false.
                    return Tag == 35;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_REFERENCE
            {
                // Case 36, the shortest name among the PROPERTYTYPE tokens, but numbered like the
                // rest.
                [CompilationMapping(SourceConstructFlags.UnionCase, 36)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_REFERENCE;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_REFERENCE
            {
                [DebuggerNonUserCode]
                get
                {
                    // Compares Tag with 36.
                    return Tag == 36;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_PERMISSION
            {
                // Case 37, whose mapping index matches the constant in
                // IsTOKEN_T_PROPERTYTYPE_PERMISSION.
                [CompilationMapping(SourceConstructFlags.UnionCase, 37)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_PERMISSION;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_PERMISSION
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 37 only.
                    return Tag == 37;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_PAGEFIELDREFERENCE
            {
                // Case 38 is a separate case from TOKEN_T_PROPERTYTYPE_REFERENCE at 36, despite
                // the shared word in the names.
                [CompilationMapping(SourceConstructFlags.UnionCase, 38)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_PAGEFIELDREFERENCE;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_PAGEFIELDREFERENCE
            {
                [DebuggerNonUserCode]
                get
                {
                    // True for Tag 38 and false for 36, so the two reference kinds stay distinct.
                    return Tag == 38;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_ORDERBY
            {
                // Case 39.
                [CompilationMapping(SourceConstructFlags.UnionCase, 39)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_ORDERBY;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_ORDERBY
            {
                [DebuggerNonUserCode]
                get
                {
                    // Checks for Tag 39; any other value in 25 through 48 falls to a different Is
                    // property in this file.
                    return Tag == 39;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_OPTIONVALUES
            {
                // Case 40, returned from its stored field like every other getter here.
                [CompilationMapping(SourceConstructFlags.UnionCase, 40)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_OPTIONVALUES;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_OPTIONVALUES
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 40 only.
                    return Tag == 40;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_OBJECTREFERENCE
            {
                // Case 41, kept apart from cases 36, 38 and 43, whose names also end in REFERENCE.
                [CompilationMapping(SourceConstructFlags.UnionCase, 41)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_OBJECTREFERENCE;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_OBJECTREFERENCE
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only for Tag 41.
                    return Tag == 41;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_MULTILANGUAGE
            {
                // Case 42.
                [CompilationMapping(SourceConstructFlags.UnionCase, 42)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_MULTILANGUAGE;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_MULTILANGUAGE
            {
                [DebuggerNonUserCode]
                get
                {
                    // Compares Tag to 42.
                    return Tag == 42;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_MEMBERREFERENCE
            {
                // Case 43. Its mapping index and the test below are both 43.
                [CompilationMapping(SourceConstructFlags.UnionCase, 43)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_MEMBERREFERENCE;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_MEMBERREFERENCE
            {
                [DebuggerNonUserCode]
                get
                {
                    // A case-41 or case-38 value gives false here; only Tag 43 matches.
                    return Tag == 43;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_LITERALORENUMLITERAL
            {
                // Case 44 is distinct from the plain LITERAL case at 45, even though one name
                // contains the other.
                [CompilationMapping(SourceConstructFlags.UnionCase, 44)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_LITERALORENUMLITERAL;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_LITERALORENUMLITERAL
            {
                [DebuggerNonUserCode]
                get
                {
                    // True for Tag 44 and false for Tag 45, so the two literal tokens are told
                    // apart by number, not by name.
                    return Tag == 44;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_LITERAL
            {
                // Case 45.
                [CompilationMapping(SourceConstructFlags.UnionCase, 45)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_LITERAL;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_LITERAL
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 45 only.
                    return Tag == 45;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_LABELORENUMLITERAL
            {
                // Case 46 pairs with the plain LABEL case at 47 the same way 44 pairs with 45.
                [CompilationMapping(SourceConstructFlags.UnionCase, 46)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_LABELORENUMLITERAL;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_LABELORENUMLITERAL
            {
                [DebuggerNonUserCode]
                get
                {
                    // Example: a value whose Tag is 46 yields true; a Tag of 47 yields false here
                    // and true in IsTOKEN_T_PROPERTYTYPE_LABEL.
                    return Tag == 46;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_LABEL
            {
                // Case 47.
                [CompilationMapping(SourceConstructFlags.UnionCase, 47)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_LABEL;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_LABEL
            {
                [DebuggerNonUserCode]
                get
                {
                    // Compares Tag with 47.
                    return Tag == 47;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS
            {
                // Case 48 is the highest index in this file. Any case added after it would take a
                // number outside 25 through 48, which no test here checks.
                [CompilationMapping(SourceConstructFlags.UnionCase, 48)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only for Tag 48; with the tests above, each number from 25 to 48 is
                    // matched by exactly one Is property in this file.
                    return Tag == 48;
                }
            }
        }
    }
}
