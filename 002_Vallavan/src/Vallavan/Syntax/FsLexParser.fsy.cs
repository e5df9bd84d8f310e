/*
 * Defines a family of token cases for the parser. Each nested class derives from Parser.token,
 * carries one string payload and hands a fixed integer tag to the base constructor; the tags run
 * from 46 through 65, one per class. At the base level the tag is what tells the cases apart. Each
 * class repeats its tag in the CompilationMapping attribute on its Item property, so F# metadata
 * sees the payload as field 0 of that same case. Constructors are internal, so only code in this
 * assembly creates these tokens, and Item only reads the stored string.
 */
namespace Vallavan.Syntax;

using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

public static partial class Parser {
public partial class token : IEquatable<Parser.token>, IStructuralEquatable,
                     IComparable<Parser.token>, IComparable,
                     IStructuralComparable {

    public partial class T_PROPERTYTYPE_LABELORENUMLITERAL : token {
        /// <summary>
        /// Passes tag 46 to the base token constructor. The string is stored without any check, so
        /// a null or empty lexeme is kept as given and comes back unchanged through Item.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_LABELORENUMLITERAL(string item) : base(46) {
            this.item = item;
        }

        /// <summary>
        /// The 46 here must stay equal to the tag passed to base above, so the case number in F#
        /// metadata agrees with the constructed token. The final 0 marks the string as the first
        /// and only field of the case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 46, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    /// <summary>
    /// Serializable lets the token go through runtime serialization. DebuggerTypeProxy makes the
    /// debugger show LabelCase when the value is expanded. DebuggerDisplay calls __DebugDisplay()
    /// with nq, so the summary line appears without surrounding quotes.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(LabelCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_LABEL : token {
        /// <summary>
        /// The field is hidden from debugger variable windows, so the payload appears through Item
        /// or the proxy rather than twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 47 identifies this case. Because the field is readonly and set only here, the
        /// payload cannot change after construction.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_LABEL(string item) : base(47) {
            this.item = item;
        }

        /// <summary>
        /// Field index 0 with case 47 ties Item to this constructor's argument in F# metadata.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 47, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    /// <summary>
    /// Same debugger arrangement as the other cases, with InterfaceImplementationsCase as the proxy
    /// type.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(InterfaceImplementationsCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 48. The constructor is internal, so other assemblies cannot build this case
        /// directly.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS(string item) : base(48) {
            this.item = item;
        }

        /// <summary>
        /// The 48 in the attribute must follow any change to the base tag, or metadata and runtime
        /// tag disagree.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 48, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(IntegerExpressionCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_INTEGEREXPRESSION : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 49 sits directly after 48. The tags form one unbroken run across the classes in this
        /// group, so a new case needs a tag that no existing class uses.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_INTEGEREXPRESSION(string item) : base(49) {
            this.item = item;
        }

        /// <summary>
        /// Item returns the exact string given to the constructor, with no trimming or conversion
        /// to a number.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 49, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(Int32LiteralCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_INT32LITERAL : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 50. The payload stays a string even for a literal case, so any parsing into an
        /// integer happens wherever Item is read.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_INT32LITERAL(string item) : base(50) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 50, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    /// <summary>
    /// ImageCase is the debugger proxy here. DebuggerNonUserCode on the members below makes the
    /// debugger step over them.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(ImageCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_IMAGE : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 51, stored once and never reassigned.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_IMAGE(string item) : base(51) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 51, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(FiltersCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_FILTERS : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 52. As with every case here, the base constructor receives only the tag, and the
        /// string stays in this subclass's own field.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_FILTERS(string item) : base(52) {
            this.item = item;
        }

        /// <summary>
        /// The case number and field index match those of the constructor above, 52 and 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 52, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(EnumLiteralCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_ENUMLITERAL : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 53. A distinct class from the tag-46 case, even though both hold a single string.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_ENUMLITERAL(string item) : base(53) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 53, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(DecimalPlacesCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_DECIMALPLACES : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 54. The count of decimal places arrives as text, and nothing here validates it.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_DECIMALPLACES(string item) : base(54) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 54, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(DataItemLinkCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_DATAITEMLINK : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 55, constructed only from inside the assembly.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_DATAITEMLINK(string item) : base(55) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 55, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(CommaSeparatedStringsCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_COMMASEPARATEDSTRINGS : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 56. The whole comma-separated text is kept as one string, and nothing here splits
        /// it.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_COMMASEPARATEDSTRINGS(string item) : base(56) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 56, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(CommaSeparatedReferencesCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_COMMASEPARATEDREFERENCES : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 57. The payload holds the raw list text, separators included.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_COMMASEPARATEDREFERENCES(string item) : base(57) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 57, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(CommaSeparatedIdentifierOrLiteralCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 58. As in the other list cases, the items are not separated out.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL(string item) : base(58) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 58, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    /// <summary>
    /// The class name is split across two lines. Only the declaration's layout differs; the
    /// structure matches the other cases.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(CommaSeparatedIdentifierEqualsStringListCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class
        T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 59. This constructor also takes exactly one string.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST(string item) : base(59) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 59, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(CommaSeparatedFieldsCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_COMMASEPARATEDFIELDS : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 60. Changing this number means changing the attribute at the Item property too.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_COMMASEPARATEDFIELDS(string item) : base(60) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 60, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(CommaSeparatedEnumLiteralsCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 61. Any string, including an empty one, is accepted.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS(string item) : base(61) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 61, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(ClientSideBooleanExpressionCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 62. The expression is kept as unevaluated text.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION(string item) : base(62) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 62, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(CalcFormulaCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_CALCFORMULA : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 63. The formula text is stored verbatim.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_CALCFORMULA(string item) : base(63) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 63, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(BooleanCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_PROPERTYTYPE_BOOLEAN : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 64. The Boolean value is held as a string and not converted to bool here.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_PROPERTYTYPE_BOOLEAN(string item) : base(64) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 64, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    /// <summary>
    /// Unlike the other cases in this group, this one has no PROPERTYTYPE prefix, but it has the
    /// same single-string shape and its own proxy, XorCase.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(XorCase))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class T_XOR : token {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Tag 65 is the highest tag used in this group, one past the 64 of the previous case.
        /// </summary>
        [DebuggerNonUserCode]
        internal T_XOR(string item) : base(65) {
            this.item = item;
        }

        /// <summary>
        /// Case 65, field 0, matching the base tag passed in the constructor above.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 65, 0), DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }
}
}
