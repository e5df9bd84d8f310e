/*
 * Defines part of the nested tokenId type: twenty-five cases, each given as a static property that
 * returns a shared instance from its _unique_ field, plus a matching Is property that compares the
 * instance's Tag with a constant in tokenId.Tags. The CompilationMapping attribute on each static
 * getter records an FSharp.Core union-case index, counting from 0 to 24 in the order shown, so F#
 * reflection can map a getter back to its case. The two kinds of property share no mutable state
 * here: case getters read only their _unique_ field, and Is getters read only Tag. Every member is
 * marked as non-user code, and every property is hidden from debugger variable windows.
 */
namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        public sealed partial class tokenId : global::System.IEquatable<tokenId>, global::System.Collections.IStructuralEquatable, global::System.IComparable<tokenId>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// If trimming keeps this constructor, DynamicDependency makes it also keep tokenId's
            /// public and non-public fields, nested types and properties, so members that are
            /// reached only by reflection survive. The constructor stores the tag exactly as given
            /// and checks nothing. An Is property later answers true only when that stored tag
            /// equals its own Tags constant; a tag matching no constant makes every Is property
            /// here false.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.tokenId))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal tokenId(int _tag) { this._tag = _tag; }


            /// <summary>
            /// Reading TOKEN_T_PLUSEQ never builds a tokenId. It returns whatever
            /// _unique_TOKEN_T_PLUSEQ holds, so repeated reads give the same reference unless that
            /// field is reassigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PLUSEQ
            {
                // Index 0 marks this getter as the first union case. Each later case in this file
                // adds one, ending at 24 for TOKEN_T_ASSIGN.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PLUSEQ;
                }
            }

            /// <summary>
            /// The test compares tags, not references. Any tokenId whose Tag equals
            /// tokenId.Tags.TOKEN_T_PLUSEQ passes, including one made through the internal
            /// constructor rather than the shared instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PLUSEQ
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_PLUSEQ;
                }
            }


            /// <summary>
            /// TOKEN_T_MINUSEQ hands out its cached field the same way. Callers can hold and
            /// compare the returned object without a new allocation per read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_MINUSEQ
            {
                // Index 1. This index and the Tags constant used by IsTOKEN_T_MINUSEQ are separate
                // values, and nothing in this file ties them together, so editing one leaves the
                // other unchanged.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_MINUSEQ;
                }
            }

            /// <summary>
            /// This check never reads _unique_TOKEN_T_MINUSEQ. It stays correct even when the
            /// instance being tested is not the shared one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_MINUSEQ
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_MINUSEQ;
                }
            }


            /// <summary>
            /// The TOKEN_T_MULTEQ getter carries no logic beyond the field read. Its result is
            /// whatever _unique_TOKEN_T_MULTEQ holds at the moment of the call.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_MULTEQ
            {
                // Index 2, the third case in this sequence.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_MULTEQ;
                }
            }

            /// <summary>
            /// When the Tags constants are distinct, at most one Is property in this file returns
            /// true for a given instance. For a TOKEN_T_MULTEQ tag, only this one does.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_MULTEQ
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_MULTEQ;
                }
            }


            /// <summary>
            /// TOKEN_T_DIVEQ follows the same shared-instance pattern. DebuggerBrowsable Never
            /// keeps it out of the list of a tokenId's members in debugger windows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_DIVEQ
            {
                // Index 3.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_DIVEQ;
                }
            }

            /// <summary>
            /// Reads only Tag, so its cost does not depend on which case the instance holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_DIVEQ
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_DIVEQ;
                }
            }


            /// <summary>
            /// TOKEN_T_COLON returns its cached instance. Because the getter is marked
            /// DebuggerNonUserCode, a debugger using Just My Code steps over it instead of into it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_COLON
            {
                // Index 4.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_COLON;
                }
            }

            /// <summary>
            /// True for an instance tagged tokenId.Tags.TOKEN_T_COLON. Note that
            /// IsTOKEN_T_COLONCOLON tests a different constant, so one name being a prefix of the
            /// other has no effect on the result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_COLON
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_COLON;
                }
            }


            /// <summary>
            /// TOKEN_T_COLONCOLON is a separate case with its own cached field, not a pair of
            /// TOKEN_T_COLON values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_COLONCOLON
            {
                // Index 5.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_COLONCOLON;
                }
            }

            /// <summary>
            /// Compares against tokenId.Tags.TOKEN_T_COLONCOLON only. A TOKEN_T_COLON instance
            /// returns false here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_COLONCOLON
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_COLONCOLON;
                }
            }


            /// <summary>
            /// TOKEN_T_BAR returns _unique_TOKEN_T_BAR unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_BAR
            {
                // Index 6. Moving this property within the file does not change its index, because
                // the attribute argument alone sets it.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_BAR;
                }
            }

            /// <summary>
            /// A single integer comparison, as with every Is property in this file.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_BAR
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_BAR;
                }
            }


            /// <summary>
            /// TOKEN_T_AMPERSAND follows the shared-instance pattern of the other cases.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_AMPERSAND
            {
                // Index 7.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_AMPERSAND;
                }
            }

            /// <summary>
            /// Returns false for every instance whose Tag is any other Tags constant.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_AMPERSAND
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_AMPERSAND;
                }
            }


            /// <summary>
            /// TOKEN_T_QUESTIONMARK returns its cached instance from _unique_TOKEN_T_QUESTIONMARK.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_QUESTIONMARK
            {
                // Index 8.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_QUESTIONMARK;
                }
            }

            /// <summary>
            /// Tag-based, so a separately constructed tokenId with the same tag also satisfies it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_QUESTIONMARK
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_QUESTIONMARK;
                }
            }


            /// <summary>
            /// TOKEN_T_LCURLY and TOKEN_T_RCURLY are distinct cases with distinct fields. Nothing
            /// here links one to the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_LCURLY
            {
                // Index 9.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_LCURLY;
                }
            }

            /// <summary>
            /// Tests only tokenId.Tags.TOKEN_T_LCURLY. Deciding whether an instance is either curly
            /// case takes two calls.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_LCURLY
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_LCURLY;
                }
            }


            /// <summary>
            /// TOKEN_T_RCURLY returns _unique_TOKEN_T_RCURLY.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_RCURLY
            {
                // Index 10. The indices are written as literals, so adding a case between existing
                // ones means renumbering by hand every case after it.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_RCURLY;
                }
            }

            /// <summary>
            /// True only for the TOKEN_T_RCURLY tag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_RCURLY
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_RCURLY;
                }
            }


            /// <summary>
            /// TOKEN_T_EQUAL is a separate case from TOKEN_T_ASSIGN, each with its own field and
            /// tag, whatever their names suggest.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_EQUAL
            {
                // Index 11.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_EQUAL;
                }
            }

            /// <summary>
            /// Compares against tokenId.Tags.TOKEN_T_EQUAL. A TOKEN_T_ASSIGN instance returns
            /// false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_EQUAL
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_EQUAL;
                }
            }


            /// <summary>
            /// TOKEN_T_LT returns its cached instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_LT
            {
                // Index 12.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_LT;
                }
            }

            /// <summary>
            /// A direct tag comparison, with no ordering involved despite the comparison interfaces
            /// on tokenId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_LT
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_LT;
                }
            }


            /// <summary>
            /// TOKEN_T_GT returns _unique_TOKEN_T_GT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_GT
            {
                // Index 13, one more than TOKEN_T_LT.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_GT;
                }
            }

            /// <summary>
            /// True only for the TOKEN_T_GT tag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_GT
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_GT;
                }
            }


            /// <summary>
            /// TOKEN_T_SEMICOLON returns its cached instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_SEMICOLON
            {
                // Index 14.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_SEMICOLON;
                }
            }

            /// <summary>
            /// Reads Tag once and compares it with tokenId.Tags.TOKEN_T_SEMICOLON.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_SEMICOLON
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_SEMICOLON;
                }
            }


            /// <summary>
            /// TOKEN_T_LPAR and TOKEN_T_RPAR are distinct cases. Any pairing between them is left
            /// to callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_LPAR
            {
                // Index 15.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_LPAR;
                }
            }

            /// <summary>
            /// True only for the TOKEN_T_LPAR tag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_LPAR
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_LPAR;
                }
            }


            /// <summary>
            /// TOKEN_T_RPAR returns _unique_TOKEN_T_RPAR.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_RPAR
            {
                // Index 16.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_RPAR;
                }
            }

            /// <summary>
            /// Tag-based test for TOKEN_T_RPAR.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_RPAR
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_RPAR;
                }
            }


            /// <summary>
            /// TOKEN_T_LBRACK returns its cached instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_LBRACK
            {
                // Index 17.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_LBRACK;
                }
            }

            /// <summary>
            /// True only for tokenId.Tags.TOKEN_T_LBRACK.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_LBRACK
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_LBRACK;
                }
            }


            /// <summary>
            /// TOKEN_T_RBRACK returns _unique_TOKEN_T_RBRACK.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_RBRACK
            {
                // Index 18.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_RBRACK;
                }
            }

            /// <summary>
            /// True only for the TOKEN_T_RBRACK tag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_RBRACK
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_RBRACK;
                }
            }


            /// <summary>
            /// TOKEN_T_PLUS is its own case, separate from TOKEN_T_PLUSEQ at index 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_PLUS
            {
                // Index 19.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 19)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_PLUS;
                }
            }

            /// <summary>
            /// Returns false for a TOKEN_T_PLUSEQ instance, because the tags differ.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_PLUS
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_PLUS;
                }
            }


            /// <summary>
            /// TOKEN_T_MINUS returns _unique_TOKEN_T_MINUS and is distinct from TOKEN_T_MINUSEQ.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_MINUS
            {
                // Index 20.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 20)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_MINUS;
                }
            }

            /// <summary>
            /// True only for the TOKEN_T_MINUS tag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_MINUS
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_MINUS;
                }
            }


            /// <summary>
            /// TOKEN_T_MULT returns its cached instance and is distinct from TOKEN_T_MULTEQ.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_MULT
            {
                // Index 21.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 21)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_MULT;
                }
            }

            /// <summary>
            /// True only for tokenId.Tags.TOKEN_T_MULT.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_MULT
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_MULT;
                }
            }


            /// <summary>
            /// TOKEN_T_FSLASH returns _unique_TOKEN_T_FSLASH. It is a separate case from
            /// TOKEN_T_DIVEQ at index 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_FSLASH
            {
                // Index 22.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 22)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_FSLASH;
                }
            }

            /// <summary>
            /// True only for the TOKEN_T_FSLASH tag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_FSLASH
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_FSLASH;
                }
            }


            /// <summary>
            /// TOKEN_T_COMMA returns its cached instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_COMMA
            {
                // Index 23.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 23)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_COMMA;
                }
            }

            /// <summary>
            /// True only for tokenId.Tags.TOKEN_T_COMMA.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_COMMA
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_COMMA;
                }
            }


            /// <summary>
            /// TOKEN_T_ASSIGN is the last case in this file and returns _unique_TOKEN_T_ASSIGN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static tokenId TOKEN_T_ASSIGN
            {
                // Index 24, the highest index in this file.
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 24)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unique_TOKEN_T_ASSIGN;
                }
            }

            /// <summary>
            /// True only for the TOKEN_T_ASSIGN tag. It is false for TOKEN_T_EQUAL and for every
            /// compound case such as TOKEN_T_PLUSEQ.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTOKEN_T_ASSIGN
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == tokenId.Tags.TOKEN_T_ASSIGN;
                }
            }
        }
    }

}
