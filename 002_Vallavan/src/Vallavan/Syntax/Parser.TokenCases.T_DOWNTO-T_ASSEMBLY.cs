/*
 * Defines a run of token cases for the parser's token type, each a small immutable class holding
 * the matched text as a string. Every case with a constructor passes a fixed integer tag to the
 * token base constructor and marks its Item property with a CompilationMapping attribute carrying
 * the same number, so F# reflection sees it as the union case with that tag and one field at index
 * 0. Values are built only through internal constructors, the text is set once and read back
 * through Item, and the tags climb by one per class from 169 for T_DOWNTO to 189 for
 * T_ASSERTERROR, while the names run backward through the alphabet.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        public partial class token : IEquatable<Parser.token>, IComparable<Parser.token>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            public partial class T_DOWNTO : Parser.token
            {
                /// <summary>
                /// Field flag, case 169, index 0 tie this property to the single field of case 169,
                /// so F# reflection reading a T_DOWNTO value finds its text here.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 169, 0)]
                public string Item
                {
                    // DebuggerNonUserCode lets the debugger step over this getter instead of
                    // stopping inside it while a parse is traced.
                    [DebuggerNonUserCode]
                    get
                    {
                        // Returns the stored reference unchanged, with no null check, so a null
                        // given at construction comes back as null.
                        return item;
                    }
                }
            }

            /// <summary>
            /// Serializable lets this case take part in runtime serialization along with its token
            /// base; the text field is the only state this class adds.
            /// </summary>
            [Serializable]
            public class T_DOTNET : Parser.token
            {
                /// <summary>
                /// Hidden from debugger variable windows so the value is shown once, through Item,
                /// rather than twice.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;

                /// <summary>
                /// Internal, so only code in this assembly can create the token. The 170 given to
                /// the base is this case's tag and must equal the 170 on Item's attribute, or
                /// tag-based dispatch and F# reflection would disagree about which case a value is.
                /// </summary>
                [DebuggerNonUserCode]
                internal T_DOTNET(string item) : base(170)
                {
                    // Assigned once here; the field is readonly, so a token's text cannot change
                    // after construction.
                    this.item = item;
                }

                /// <summary>
                /// The attribute numbers read as case 170, field index 0, which is the one and only
                /// field this case carries.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 170, 0)]
                public string Item
                {
                    // Plain read of the readonly field, so repeated calls always return the same
                    // reference.
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 171 follows T_DOTNET's 170; each tag has to stay unique among the cases, so a
            /// new case needs a number not used by any class here.
            /// </summary>
            [Serializable]
            public class DoToken : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                /// <summary>
                /// base(171) and the attribute's 171 agree, as the tag rule above requires.
                /// </summary>
                [DebuggerNonUserCode]
                internal DoToken(string item) : base(171)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 171, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 172, the same shape as the cases above: one string field, an internal
            /// constructor and a read-only Item.
            /// </summary>
            [Serializable]
            public class T_DIV : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                /// <summary>
                /// A null or empty string is stored as given; the constructor does no checking of
                /// the text.
                /// </summary>
                [DebuggerNonUserCode]
                internal T_DIV(string item) : base(172)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 172, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 173; its constructor and attribute both use 173.
            /// </summary>
            [Serializable]
            public class T_DESCENDING : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_DESCENDING(string item) : base(173)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 173, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 174, continuing the one-step sequence, so each class's tag is the previous
            /// class's plus one.
            /// </summary>
            [Serializable]
            public class T_DATASET : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_DATASET(string item) : base(174)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 174, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 175, set both in the base call and on the Item attribute.
            /// </summary>
            [Serializable]
            public class T_DATAITEM : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_DATAITEM(string item) : base(175)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 175, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 176; the two numbers must be kept equal.
            /// </summary>
            [Serializable]
            public class T_CUSTOMIZES : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_CUSTOMIZES(string item) : base(176)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 176, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 177, carrying only the matched text like its neighbours.
            /// </summary>
            [Serializable]
            public class T_CUSTOMACTION : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_CUSTOMACTION(string item) : base(177)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 177, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 178; the case adds no state beyond its readonly text.
            /// </summary>
            [Serializable]
            public class T_CUEGROUP : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_CUEGROUP(string item) : base(178)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 178, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 179, for example a T_COUNT built with some text reports tag 179 through the base
            /// and exposes that text through Item.
            /// </summary>
            [Serializable]
            public class T_COUNT : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_COUNT(string item) : base(179)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 179, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 180.
            /// </summary>
            [Serializable]
            public class T_CONTROLADDIN : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_CONTROLADDIN(string item) : base(180)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 180, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 181; instances are immutable because the only field is readonly and there is no
            /// setter.
            /// </summary>
            [Serializable]
            public class T_CONST : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_CONST(string item) : base(181)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 181, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 182, matched by the CompilationMapping case number 182 on Item.
            /// </summary>
            [Serializable]
            public class T_COLUMN : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_COLUMN(string item) : base(182)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 182, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 183.
            /// </summary>
            [Serializable]
            public class T_CODEUNIT : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_CODEUNIT(string item) : base(183)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 183, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 184, following the same single-field layout.
            /// </summary>
            [Serializable]
            public class T_CHARTPART : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_CHARTPART(string item) : base(184)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 184, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 185.
            /// </summary>
            [Serializable]
            public class T_CASE : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_CASE(string item) : base(185)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 185, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 186; like every constructed case here, creation is limited to the assembly by
            /// the internal constructor.
            /// </summary>
            [Serializable]
            public class T_BREAK : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_BREAK(string item) : base(186)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 186, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 187.
            /// </summary>
            [Serializable]
            public class T_BEGIN : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_BEGIN(string item) : base(187)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 187, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 188.
            /// </summary>
            [Serializable]
            public class T_AVERAGE : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCode]
                internal T_AVERAGE(string item) : base(188)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 188, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            /// <summary>
            /// Tag 189, the highest tag given by any constructor in this set, for the last class
            /// that has a constructor.
            /// </summary>
            [Serializable]
            public class T_ASSERTERROR : Parser.token
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;

                /// <summary>
                /// base(189) matches the attribute below; changing one without the other breaks the
                /// tag rule.
                /// </summary>
                [DebuggerNonUserCode]
                internal T_ASSERTERROR(string item) : base(189)
                {
                    this.item = item;
                }

                /// <summary>
                /// Case 189, field index 0: the sole string field of this case.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 189, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get => item;
                }
            }

            [Serializable]
            public partial class T_ASSEMBLY : Parser.token
            {
                /// <summary>
                /// Holds T_ASSEMBLY's text; being readonly, it can only be assigned by an
                /// initializer or a constructor of this class, and it is hidden from debugger
                /// windows like the text field of every other case here.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item;
            }
        }
    }
}
