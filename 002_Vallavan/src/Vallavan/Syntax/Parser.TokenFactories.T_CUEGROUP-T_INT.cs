/*
 * Provides factories and kind tests for the token kinds numbered 177 through 211. Each factory
 * wraps its argument in the matching nested case object. Each instance property reports whether a
 * token's Tag equals that kind's number. Factories and tests pair by number: the UnionCase index
 * in a factory's CompilationMapping attribute equals the constant its Is property checks, so a
 * parser can build a token with NewT_X and later branch on IsT_X. The shared T_EOF instance is the
 * only state, and calls may come in any order. Most kinds carry a String; T_EOF carries nothing
 * and NewT_INT carries an Int32.
 */
using System;
using System.Diagnostics;

namespace Vallavan.Syntax
{
    /// <summary>Module</summary>
    public static partial class Parser
    {
        public partial class token
        {
            /// <summary>
            /// True only when Tag is 177. DebuggerBrowsable Never hides this and every other Is
            /// property here from the debugger's variable windows, so inspecting a token shows its
            /// contents rather than dozens of false flags.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_CUSTOMACTION
            {
                // DebuggerNonUserCode sits on the getter as well as the property, so a debugger
                // with Just My Code enabled steps over each one-line check instead of stopping
                // inside it.
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // This is plain integer equality, so a token whose Tag is 178 gives false here
                    // and true only from IsT_CUEGROUP; exactly one Is property in this block
                    // matches any Tag from 177 to 211.
                    return this.Tag == 177;
                }
            }

            /// <summary>
            /// The UnionCase index 178 ties this factory to its case for FSharp.Core reflection.
            /// Keep it equal to the 178 that IsT_CUEGROUP tests; changing one without the other
            /// would make tokens from this factory report as another kind.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 178)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_CUEGROUP(System.String item) => new token.T_CUEGROUP(item);
            /// <summary>
            /// Reads Tag and nothing else, so the string a T_CUEGROUP token holds plays no part in
            /// the answer.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_CUEGROUP
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 178;
                }
            }

            /// <summary>
            /// The item passes through with no null or empty check. NewT_COUNT(null) hands null
            /// straight to the T_COUNT constructor, and that constructor alone decides what happens
            /// next.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 179)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_COUNT(System.String item) => new token.T_COUNT(item);
            /// <summary>
            /// Tags rise by one per kind in this block, so IsT_COUNT tests 179, one above
            /// IsT_CUEGROUP's 178 and one below IsT_CONTROLADDIN's 180.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_COUNT
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 179;
                }
            }

            /// <summary>
            /// Every call runs new, so two calls with the same text return two distinct objects. To
            /// ask whether two tokens are the same kind, compare them through these Is properties,
            /// not by reference.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 180)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_CONTROLADDIN(System.String item) => new token.T_CONTROLADDIN(item);
            /// <summary>
            /// True for tag 180; if the token is a T_CONTROLADDIN, its stored string is not
            /// examined.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_CONTROLADDIN
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 180;
                }
            }

            /// <summary>
            /// Index 181 must match the constant in IsT_CONST just below; the pairing holds only
            /// because both numbers are written by hand.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 181)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_CONST(System.String item) => new token.T_CONST(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_CONST
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 181;
                }
            }

            /// <summary>
            /// NewT_COLUMN returns the base type token, so callers must use IsT_COLUMN or a type
            /// test to learn the kind, not the static type of the result.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 182)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_COLUMN(System.String item) => new token.T_COLUMN(item);
            /// <summary>
            /// Tag 182; for example, NewT_COLUMN("x").IsT_COLUMN is true while IsT_CONST on the
            /// same token is false, since 182 is not 181.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_COLUMN
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 182;
                }
            }

            /// <summary>
            /// NewT_CODEUNIT builds a T_CODEUNIT wrapping item; the pairing number for this kind is
            /// 183.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 183)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_CODEUNIT(System.String item) => new token.T_CODEUNIT(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_CODEUNIT
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 183;
                }
            }

            /// <summary>
            /// Index 184 pairs this factory with IsT_CHARTPART; the name order in this block runs
            /// backwards through the alphabet from T_CUEGROUP to T_ACTION, so each tag is one more
            /// than the kind named just before it.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 184)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_CHARTPART(System.String item) => new token.T_CHARTPART(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_CHARTPART
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 184;
                }
            }

            /// <summary>
            /// NewT_CASE creates a T_CASE around the given text; its kind number is 185.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 185)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_CASE(System.String item) => new token.T_CASE(item);
            /// <summary>
            /// Checks tag 185. An unrelated kind never passes, because each number in this block is
            /// used by exactly one Is property.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_CASE
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 185;
                }
            }

            /// <summary>
            /// Index 186 for T_BREAK; as with each string factory, an empty item is accepted here
            /// without complaint.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 186)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_BREAK(System.String item) => new token.T_BREAK(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_BREAK
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 186;
                }
            }

            /// <summary>
            /// Index 187 pairs with the 187 checked in IsT_BEGIN; keep the two in step when
            /// renumbering.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 187)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_BEGIN(System.String item) => new token.T_BEGIN(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_BEGIN
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 187;
                }
            }

            /// <summary>
            /// T_AVERAGE is kind 188; the factory only allocates and returns, with no caching of
            /// earlier tokens.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 188)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_AVERAGE(System.String item) => new token.T_AVERAGE(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_AVERAGE
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 188;
                }
            }

            /// <summary>
            /// Index 189 for T_ASSERTERROR, matched by IsT_ASSERTERROR below.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 189)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ASSERTERROR(System.String item) => new token.T_ASSERTERROR(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ASSERTERROR
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 189;
                }
            }

            /// <summary>
            /// T_ASSEMBLY is kind 190; the number is the only link between this factory and its
            /// test.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 190)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ASSEMBLY(System.String item) => new token.T_ASSEMBLY(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ASSEMBLY
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 190;
                }
            }

            /// <summary>
            /// T_ASCENDING is kind 191, the last T_AS… name before the case built by NewT_AS.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 191)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ASCENDING(System.String item) => new token.T_ASCENDING(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ASCENDING
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 191;
                }
            }

            /// <summary>
            /// Unlike its neighbours, this factory builds an AsToken rather than a T_-named class,
            /// and its test is IsAs rather than IsT_AS. When tracing this kind, search for the
            /// number 192, which both use.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 192)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_AS(System.String item) => new token.AsToken(item);
            /// <summary>
            /// True only for tag 192, the number on the NewT_AS factory above.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsAs
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 192;
                }
            }

            /// <summary>
            /// T_ARRAY is kind 193; its item is kept as text exactly as given.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 193)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ARRAY(System.String item) => new token.T_ARRAY(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ARRAY
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 193;
                }
            }

            /// <summary>
            /// Index 194 pairs NewT_AREA with IsT_AREA.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 194)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_AREA(System.String item) => new token.T_AREA(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_AREA
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 194;
                }
            }

            /// <summary>
            /// T_AND is kind 195; the factory wraps whatever string it receives.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 195)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_AND(System.String item) => new token.T_AND(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_AND
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 195;
                }
            }

            /// <summary>
            /// Index 196 for T_ADDLAST, tested by IsT_ADDLAST.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 196)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ADDLAST(System.String item) => new token.T_ADDLAST(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ADDLAST
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 196;
                }
            }

            /// <summary>
            /// T_ADDFIRST is kind 197; the factory takes one string and no other argument.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 197)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ADDFIRST(System.String item) => new token.T_ADDFIRST(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ADDFIRST
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 197;
                }
            }

            /// <summary>
            /// Index 198 links NewT_ADDBEFORE to the 198 in IsT_ADDBEFORE.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 198)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ADDBEFORE(System.String item) => new token.T_ADDBEFORE(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ADDBEFORE
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 198;
                }
            }

            /// <summary>
            /// T_ADDAFTER is kind 199; NewT_ADDAFTER creates a new T_ADDAFTER on each call.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 199)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ADDAFTER(System.String item) => new token.T_ADDAFTER(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ADDAFTER
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 199;
                }
            }

            /// <summary>
            /// T_ADD is kind 200. Kinds whose names share a prefix are not grouped: a T_ADD token
            /// answers false to IsT_ADDAFTER (199) and IsT_ADDFIRST (197), because each test
            /// matches one number exactly.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 200)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ADD(System.String item) => new token.T_ADD(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ADD
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 200;
                }
            }

            /// <summary>
            /// Index 201 for T_ACTIONS, paired with the check in IsT_ACTIONS.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 201)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ACTIONS(System.String item) => new token.T_ACTIONS(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ACTIONS
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 201;
                }
            }

            /// <summary>
            /// T_ACTIONREF is kind 202, between T_ACTIONS (201) and T_ACTION (203).
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 202)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ACTIONREF(System.String item) => new token.T_ACTIONREF(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ACTIONREF
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 202;
                }
            }

            /// <summary>
            /// T_ACTION is kind 203; it closes the backward alphabetical run that began at
            /// T_CUEGROUP.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 203)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ACTION(System.String item) => new token.T_ACTION(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_ACTION
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 203;
                }
            }

            /// <summary>
            /// NewT_ID builds an IdToken, and its test is named IsIdentifier rather than IsT_ID.
            /// Both use 204, which is the only link between them.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 204)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_ID(System.String item) => new token.IdToken(item);
            /// <summary>
            /// True only when Tag is 204, the kind that NewT_ID produces.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsIdentifier
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 204;
                }
            }

            /// <summary>
            /// T_EOF has no item, so it is a static property, not a factory. Each read returns the
            /// _unique_T_EOF field, so every caller gets the same reference and no new object is
            /// made.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static token T_EOF
            {
                // For this kind the UnionCase attribute sits on the getter, because the getter is
                // the member that supplies the case; index 205 matches IsT_EOF.
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 205)]
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // Hands out the one stored instance; whatever that field holds is what every
                    // caller sees.
                    return _unique_T_EOF;
                }
            }
            /// <summary>
            /// Tests tag 205 rather than comparing with the T_EOF reference, so any token whose Tag
            /// is 205 counts as end of input, whether or not it came from this property.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_EOF
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 205;
                }
            }

            /// <summary>
            /// Index 206 for T_DATETIME. The value stays a String; this factory does no date
            /// parsing or format check.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 206)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_DATETIME(System.String item) => new token.T_DATETIME(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_DATETIME
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 206;
                }
            }

            /// <summary>
            /// T_TIME is kind 207; like T_DATETIME, its text is stored unparsed.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 207)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_TIME(System.String item) => new token.T_TIME(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_TIME
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 207;
                }
            }

            /// <summary>
            /// Index 208 pairs NewT_DATE with IsT_DATE; the item is taken as given, with no
            /// validation here.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 208)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_DATE(System.String item) => new token.T_DATE(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_DATE
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 208;
                }
            }

            /// <summary>
            /// T_STRING is kind 209; whatever text is passed in, empty or not, is wrapped without
            /// change.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 209)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_STRING(System.String item) => new token.T_STRING(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_STRING
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 209;
                }
            }

            /// <summary>
            /// T_BIGINT is kind 210. Its item is a String, unlike NewT_INT below, so no numeric
            /// conversion or range check happens in this factory.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 210)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_BIGINT(System.String item) => new token.T_BIGINT(item);
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsT_BIGINT
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 210;
                }
            }

            /// <summary>
            /// The only factory here that takes an Int32. The caller must already have a number in
            /// range, so any text parsing or overflow handling happens before this call.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 211)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static token NewT_INT(System.Int32 item) => new token.IntToken(item);
            /// <summary>
            /// IsInteger tests 211, the highest number in this block, and is the test that pairs
            /// with NewT_INT despite the different name.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsInteger
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 211;
                }
            }
        }
    }
}
