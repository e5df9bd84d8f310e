/*
 * Defines part of the parser's token type as a set of union cases, each identified by an integer
 * Tag, and this portion covers cases 14 through 42. Cases 14 to 29 carry no data and are exposed
 * as static properties that return a stored instance. Cases 30 to 42 carry a string and are built
 * through NewT_ factory methods that create a nested case object. Each IsT_ property tests the
 * case by comparing Tag with the same number that the case's CompilationMapping attribute
 * declares, so the two numbers must stay in step if cases are added or renumbered. The attributes
 * let FSharp.Core reflection find these members as union cases, and keep the debugger from
 * stepping into them or listing them.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

#nullable enable

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        public partial class token : IEquatable<token>, global::System.IComparable, IStructuralEquatable, global::System.IComparable<token>, IStructuralComparable
        {
            /// <summary>
            /// DebuggerNonUserCode makes the debugger step over this member as non-user code.
            /// DebuggerBrowsable Never keeps the property out of variable and watch windows, so the
            /// long list of case properties does not crowd a token's debugger view.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_SEMICOLON
            {
                // The mapping sits on the getter rather than on the property, marking this
                // accessor as the member that produces union case 14, so FSharp.Core reflection
                // can link that case number to it.
                [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
                [DebuggerNonUserCode]
                get
                {
                    // A data-free case needs no per-use object, so the getter returns the static
                    // _unique_T_SEMICOLON field instead of allocating; repeated reads give back
                    // whatever instance that field holds.
                    return _unique_T_SEMICOLON;
                }
            }

            /// <summary>
            /// Hidden and non-user like the case property above it, so a case check does not show
            /// up in watch windows while stepping through token matching.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_SEMICOLON
            {
                [DebuggerNonUserCode]
                get
                {
                    // The case test is a plain integer comparison on Tag. For example, a token
                    // whose Tag is 14 gives true, and one whose Tag is 15 gives false. Calling it
                    // through a null token reference throws NullReferenceException before the
                    // comparison runs.
                    return this.Tag == 14;
                }
            }

            /// <summary>
            /// Cases 15 and 16 follow the same pattern as case 14: a hidden static property whose
            /// getter is mapped to its case number and returns a stored instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_LPAR
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
                [DebuggerNonUserCode]
                get
                {
                    // Returns the static _unique_T_LPAR field. Code that wants a left-parenthesis
                    // token reads this property and does not construct one.
                    return _unique_T_LPAR;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_LPAR
            {
                [DebuggerNonUserCode]
                get
                {
                    // Only Tag 15 matches here. A token whose Tag is 16, which T_RPAR declares in
                    // its mapping, gives false, so this property tells the two parentheses apart.
                    return this.Tag == 15;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_RPAR
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
                [DebuggerNonUserCode]
                get
                {
                    // The closing-parenthesis getter mirrors T_LPAR, differing only in its field
                    // and its case number 16.
                    return _unique_T_RPAR;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_RPAR
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 16;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_LBRACK
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
                [DebuggerNonUserCode]
                get
                {
                    // Case 17 uses the static _unique_T_LBRACK field, so no allocation happens
                    // when the parser needs this token.
                    return _unique_T_LBRACK;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_LBRACK
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 17;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_RBRACK
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_T_RBRACK;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_RBRACK
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 18 marks the closing bracket. Compare with IsT_LBRACK's 17, since
                    // swapping these numbers would make each bracket report as the other.
                    return this.Tag == 18;
                }
            }

            /// <summary>
            /// T_PLUS, T_MINUS, T_MULT and T_FSLASH take the consecutive case numbers 19 to 22, and
            /// their getters are identical apart from the field they return.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_PLUS
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_T_PLUS;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PLUS
            {
                [DebuggerNonUserCode]
                get
                {
                    // For example, a token whose Tag is 19 gives true here, and the same token
                    // gives false from IsT_MINUS, which tests for 20.
                    return this.Tag == 19;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_MINUS
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_T_MINUS;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_MINUS
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 20;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_MULT
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
                [DebuggerNonUserCode]
                get
                {
                    // Returns the static _unique_T_MULT field for case 21.
                    return _unique_T_MULT;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_MULT
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 21;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_FSLASH
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_T_FSLASH;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_FSLASH
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 22 is the only match; the division token does not share a number with
                    // any other case in this range.
                    return this.Tag == 22;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_COMMA
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
                [DebuggerNonUserCode]
                get
                {
                    // Case 23 returns the static _unique_T_COMMA field.
                    return _unique_T_COMMA;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_COMMA
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 23;
                }
            }

            /// <summary>
            /// T_ASSIGN is case 24. The comparison cases T_NOTEQUAL, T_LE and T_GE follow it at 25,
            /// 26 and 27.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_ASSIGN
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_T_ASSIGN;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_ASSIGN
            {
                [DebuggerNonUserCode]
                get
                {
                    // Checks for Tag 24, a number separate from the 25 that IsT_NOTEQUAL tests.
                    return this.Tag == 24;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_NOTEQUAL
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_T_NOTEQUAL;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_NOTEQUAL
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only for Tag 25. A token whose Tag is 24 gives false, even though both
                    // cases deal with equality.
                    return this.Tag == 25;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_LE
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_T_LE;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_LE
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 26. The less-or-equal and greater-or-equal tests differ only in this
                    // number, 26 against 27.
                    return this.Tag == 26;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_GE
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_T_GE;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_GE
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 27 is the greater-or-equal case.
                    return this.Tag == 27;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_DOT
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 28)]
                [DebuggerNonUserCode]
                get
                {
                    // Case 28 returns the static _unique_T_DOT field.
                    return _unique_T_DOT;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_DOT
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 28 only. T_DOTDOT is its own case 29, so a token whose Tag is 29 gives
                    // false here; the Tag test sees no link between the two dot cases.
                    return this.Tag == 28;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static token T_DOTDOT
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 29)]
                [DebuggerNonUserCode]
                get
                {
                    // Case 29 is the last data-free case in this range and returns the static
                    // _unique_T_DOTDOT field.
                    return _unique_T_DOTDOT;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_DOTDOT
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 29;
                }
            }

            /// <summary>
            /// From case 30 onward each case carries a string. Here CompilationMapping marks the
            /// factory method, not a getter, as the way case 30 is constructed.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_TEXTEXPRESSION(string item)
            {
                // Each call creates a new nested case object, so two calls with the same text
                // return two distinct references. The string is passed straight to the case
                // object. No null check happens here, because the non-nullable annotation only
                // produces compile-time warnings.
                return new token.T_PROPERTYTYPE_TEXTEXPRESSION(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_TEXTEXPRESSION
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 30. The case is told apart by its number, not by the string it carries.
                    return this.Tag == 30;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 31)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_TABLEVIEW(string item)
            {
                // Creates a new case-31 object holding item, with no shared instance as the
                // data-free cases have.
                return new token.T_PROPERTYTYPE_TABLEVIEW(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_TABLEVIEW
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 31;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 32)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_TABLERELATION(string item)
            {
                // Case 32 follows the same factory pattern, passing item unchanged to the nested
                // case type.
                return new token.T_PROPERTYTYPE_TABLERELATION(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_TABLERELATION
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 32;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 33)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_TABLEFILTER(string item)
            {
                // Case 33 factory.
                return new token.T_PROPERTYTYPE_TABLEFILTER(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_TABLEFILTER
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 33;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 34)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_STYLEEXPRESSION(string item)
            {
                // Case 34 factory, which also creates a fresh object on each call.
                return new token.T_PROPERTYTYPE_STYLEEXPRESSION(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_STYLEEXPRESSION
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 34;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 35)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_STRINGLITERAL(string item)
            {
                // Case 35 holds its text in the nested case object; this factory does not check,
                // trim or escape it.
                return new token.T_PROPERTYTYPE_STRINGLITERAL(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_STRINGLITERAL
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 35;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 36)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_REFERENCE(string item)
            {
                // Case 36 factory.
                return new token.T_PROPERTYTYPE_REFERENCE(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_REFERENCE
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 36;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 37)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_PERMISSION(string item)
            {
                // Case 37 factory.
                return new token.T_PROPERTYTYPE_PERMISSION(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_PERMISSION
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 37;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 38)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_PAGEFIELDREFERENCE(string item)
            {
                // Case 38 factory.
                return new token.T_PROPERTYTYPE_PAGEFIELDREFERENCE(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_PAGEFIELDREFERENCE
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 38;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 39)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_ORDERBY(string item)
            {
                // Case 39 factory, creating a nested T_PROPERTYTYPE_ORDERBY around item.
                return new token.T_PROPERTYTYPE_ORDERBY(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_ORDERBY
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 39;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 40)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_OPTIONVALUES(string item)
            {
                // Case 40 factory.
                return new token.T_PROPERTYTYPE_OPTIONVALUES(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_OPTIONVALUES
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 40;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 41)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_OBJECTREFERENCE(string item)
            {
                // Case 41 factory.
                return new token.T_PROPERTYTYPE_OBJECTREFERENCE(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsT_PROPERTYTYPE_OBJECTREFERENCE
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 41;
                }
            }

            /// <summary>
            /// Case 42 is the highest case number in this range; its factory has the same mapping
            /// attribute as the other data-carrying cases.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 42)]
            [DebuggerNonUserCode]
            public static token NewT_PROPERTYTYPE_MULTILANGUAGE(string item)
            {
                // Creates a new case-42 object holding item, the same as the factories for cases
                // 30 to 41.
                return new token.T_PROPERTYTYPE_MULTILANGUAGE(item);
            }
        }
    }
}
