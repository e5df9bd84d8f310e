/*
 * Gives fixed integer numbers to the parser's grammar symbols and hashes its tokens. Keyword,
 * property-type, identifier and literal token cases get their tags through token.Tags. Punctuation
 * tokens get a separate 0-based numbering through tokenId.Tags. Each grammar non-terminal is
 * reached as a nonTerminalId value through a static property. ComputeTokenHash mixes a token's tag
 * with the hash of the value that _fsyacc_dataOfToken pulls out of it. Because the tags are also
 * the numbers the parse tables use, changing any constant here changes how tokens are looked up in
 * those tables.
 */
using System.Collections;

namespace Vallavan.Syntax;

public static partial class Parser
{
    public partial class token
    {
        /// <summary>Tag values of the token cases (the token's Tag, also its terminal number in the parse tables).</summary>
        public static class Tags
        {
            /// <summary>
            /// The property-type tokens run from 30 to 64 with no gaps, in descending alphabetical
            /// order of their names (TEXTEXPRESSION first, BOOLEAN last). Slotting a new type in by
            /// name would therefore shift every later tag, and anything holding the old numbers,
            /// the parse tables included, would then disagree.
            /// </summary>
            public const int T_PROPERTYTYPE_TEXTEXPRESSION = 30, T_PROPERTYTYPE_TABLEVIEW = 31, T_PROPERTYTYPE_TABLERELATION = 32, T_PROPERTYTYPE_TABLEFILTER = 33, T_PROPERTYTYPE_STYLEEXPRESSION = 34, T_PROPERTYTYPE_STRINGLITERAL = 35;
            public const int T_PROPERTYTYPE_REFERENCE = 36, T_PROPERTYTYPE_PERMISSION = 37, T_PROPERTYTYPE_PAGEFIELDREFERENCE = 38, T_PROPERTYTYPE_ORDERBY = 39, T_PROPERTYTYPE_OPTIONVALUES = 40, T_PROPERTYTYPE_OBJECTREFERENCE = 41;
            public const int T_PROPERTYTYPE_MULTILANGUAGE = 42, T_PROPERTYTYPE_MEMBERREFERENCE = 43, T_PROPERTYTYPE_LITERALORENUMLITERAL = 44, T_PROPERTYTYPE_LITERAL = 45, T_PROPERTYTYPE_LABELORENUMLITERAL = 46, T_PROPERTYTYPE_LABEL = 47;
            public const int T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS = 48, T_PROPERTYTYPE_INTEGEREXPRESSION = 49, T_PROPERTYTYPE_INT32LITERAL = 50, T_PROPERTYTYPE_IMAGE = 51, T_PROPERTYTYPE_FILTERS = 52, T_PROPERTYTYPE_ENUMLITERAL = 53;
            public const int T_PROPERTYTYPE_DECIMALPLACES = 54, T_PROPERTYTYPE_DATAITEMLINK = 55, T_PROPERTYTYPE_COMMASEPARATEDSTRINGS = 56, T_PROPERTYTYPE_COMMASEPARATEDREFERENCES = 57, T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL = 58, T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST = 59;
            /// <summary>
            /// T_XOR = 65 starts the keyword tokens. They also descend alphabetically, from XOR
            /// down to ACTION = 203, one consecutive number per keyword.
            /// </summary>
            public const int T_PROPERTYTYPE_COMMASEPARATEDFIELDS = 60, T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS = 61, T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION = 62, T_PROPERTYTYPE_CALCFORMULA = 63, T_PROPERTYTYPE_BOOLEAN = 64, T_XOR = 65;
            public const int T_XMLPORT = 66, T_WITH = 67, T_WHILE = 68, T_WHERE = 69, T_VIEWS = 70, T_VIEW = 71;
            public const int T_VAR = 72, T_VALUE = 73, T_USING = 74, T_USERCONTROL = 75, T_UPPERLIMIT = 76, T_UNTIL = 77;
            public const int T_TYPE = 78, T_TRUE = 79, T_TRIGGER = 80, T_TO = 81, T_THEN = 82, T_TEXTELEMENT = 83;
            public const int T_TEXTCONST = 84, T_TEXTATTRIBUTE = 85, T_TESTREQUESTPAGE = 86, T_TESTPAGE = 87, T_TEMPORARY = 88, T_TABLEEXTENSION = 89;
            public const int T_TABLEELEMENT = 90, T_TABLEDATA = 91, T_TABLE = 92, T_SYSTEMPART = 93, T_SYSTEMACTION = 94, T_SYSTEM = 95;
            public const int T_SUM = 96, T_SORTING = 97, T_SEPARATOR = 98, T_SCHEMA = 99, T_REQUESTPAGE = 100, T_REPORTEXTENSION = 101;
            public const int T_REPORT = 102, T_REPEATER = 103, T_REPEAT = 104, T_RENDERING = 105, T_RECORD = 106, T_QUERY = 107;
            public const int T_PROTECTED = 108, T_PROFILEEXTENSION = 109, T_PROFILE = 110, T_PROCEDURE = 111, T_PERMISSIONSETEXTENSION = 112, T_PERMISSIONSET = 113;
            public const int T_PART = 114, T_PAGEEXTENSION = 115, T_PAGECUSTOMIZATION = 116, T_PAGE = 117, T_ORDER = 118, T_OR = 119;
            public const int T_OPTION = 120, T_OF = 121, T_NOT = 122, T_NAMESPACE = 123, T_MOVELAST = 124, T_MOVEFIRST = 125;
            public const int T_MOVEBEFORE = 126, T_MOVEAFTER = 127, T_MODIFY = 128, T_MOD = 129, T_MIN = 130, T_MAX = 131;
            public const int T_LOOKUP = 132, T_LOCAL = 133, T_LAYOUT = 134, T_LABELS = 135, T_LABEL = 136, T_KEYS = 137;
            public const int T_KEY = 138, T_IS = 139, T_INTERNAL = 140, T_INTERFACE = 141, T_IN = 142, T_IMPLEMENTS = 143;
            public const int T_IF = 144, T_GROUP = 145, T_GRID = 146, T_FOREACH = 147, T_FOR = 148, T_FIXED = 149;
            public const int T_FILTER = 150, T_FILEUPLOADACTION = 151, T_FIELDS = 152, T_FIELDGROUPS = 153, T_FIELDGROUP = 154, T_FIELDELEMENT = 155;
            public const int T_FIELDATTRIBUTE = 156, T_FIELD = 157, T_FALSE = 158, T_EXTENDS = 159, T_EXIT = 160, T_EXIST = 161;
            public const int T_EVENT = 162, T_ENUMEXTENSION = 163, T_ENUM = 164, T_ENTITLEMENT = 165, T_END = 166, T_ELSE = 167;
            public const int T_ELEMENTS = 168, T_DOWNTO = 169, T_DOTNET = 170, T_DO = 171, T_DIV = 172, T_DESCENDING = 173;
            public const int T_DATASET = 174, T_DATAITEM = 175, T_CUSTOMIZES = 176, T_CUSTOMACTION = 177, T_CUEGROUP = 178, T_COUNT = 179;
            public const int T_CONTROLADDIN = 180, T_CONST = 181, T_COLUMN = 182, T_CODEUNIT = 183, T_CHARTPART = 184, T_CASE = 185;
            public const int T_BREAK = 186, T_BEGIN = 187, T_AVERAGE = 188, T_ASSERTERROR = 189, T_ASSEMBLY = 190, T_ASCENDING = 191;
            public const int T_AS = 192, T_ARRAY = 193, T_AREA = 194, T_AND = 195, T_ADDLAST = 196, T_ADDFIRST = 197;
            public const int T_ADDBEFORE = 198, T_ADDAFTER = 199, T_ADD = 200, T_ACTIONS = 201, T_ACTIONREF = 202, T_ACTION = 203;
            /// <summary>
            /// After the keywords come the identifier token T_ID = 204 and the literal kinds from
            /// T_DATETIME = 206 to T_REAL = 212. No constant in this class has the value 205, so
            /// code that walks these numbers must not assume that every value in the range names a
            /// case here.
            /// </summary>
            public const int T_ID = 204, T_DATETIME = 206, T_TIME = 207, T_DATE = 208, T_STRING = 209, T_BIGINT = 210;
            public const int T_INT = 211, T_REAL = 212;
        }
    }

    public sealed partial class tokenId
    {
        /// <summary>
        /// The case number of this tokenId, one of the values in the nested Tags class below; being
        /// readonly, it cannot change after construction.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Punctuation and operator tokens, numbered 0 to 24 independently of token.Tags.
        /// TOKEN_T_PLUSEQ is 0 here, while token.Tags has no value below 30, so a tokenId tag must
        /// only be compared with these constants and never with a token tag.
        /// </summary>
        public static class Tags
        {
            public const int TOKEN_T_PLUSEQ = 0, TOKEN_T_MINUSEQ = 1, TOKEN_T_MULTEQ = 2, TOKEN_T_DIVEQ = 3, TOKEN_T_COLON = 4, TOKEN_T_COLONCOLON = 5;
            /// <summary>
            /// Opening and closing pairs happen to sit next to each other (LCURLY 9/RCURLY 10, LPAR
            /// 15/RPAR 16, LBRACK 17/RBRACK 18). Nothing here defines that pairing, so don't derive
            /// one tag from the other by adding or subtracting 1.
            /// </summary>
            public const int TOKEN_T_BAR = 6, TOKEN_T_AMPERSAND = 7, TOKEN_T_QUESTIONMARK = 8, TOKEN_T_LCURLY = 9, TOKEN_T_RCURLY = 10, TOKEN_T_EQUAL = 11;
            public const int TOKEN_T_LT = 12, TOKEN_T_GT = 13, TOKEN_T_SEMICOLON = 14, TOKEN_T_LPAR = 15, TOKEN_T_RPAR = 16, TOKEN_T_LBRACK = 17;
            public const int TOKEN_T_RBRACK = 18, TOKEN_T_PLUS = 19, TOKEN_T_MINUS = 20, TOKEN_T_MULT = 21, TOKEN_T_FSLASH = 22, TOKEN_T_COMMA = 23;
            public const int TOKEN_T_ASSIGN = 24;
        }
    }

    public sealed partial class nonTerminalId
    {
        /// <summary>
        /// Each property just returns its matching _unique_ field instead of building a new
        /// nonTerminalId on every read. A new non-terminal therefore needs both a field and a
        /// property written in this same pattern.
        /// </summary>
        public static nonTerminalId NONTERM_EntitlementHeader => _unique_NONTERM_EntitlementHeader;
        public static nonTerminalId NONTERM_ControlAddInHeader => _unique_NONTERM_ControlAddInHeader;
        public static nonTerminalId NONTERM_DotNetHeader => _unique_NONTERM_DotNetHeader;
        public static nonTerminalId NONTERM_AlObject => _unique_NONTERM_AlObject;
        public static nonTerminalId NONTERM_ObjectReference => _unique_NONTERM_ObjectReference;
        public static nonTerminalId NONTERM_Fields => _unique_NONTERM_Fields;
        public static nonTerminalId NONTERM_FieldsSeq => _unique_NONTERM_FieldsSeq;
        public static nonTerminalId NONTERM_Field => _unique_NONTERM_Field;
        public static nonTerminalId NONTERM_KeysOpt => _unique_NONTERM_KeysOpt;
        public static nonTerminalId NONTERM_KeySeq => _unique_NONTERM_KeySeq;
        public static nonTerminalId NONTERM_Key => _unique_NONTERM_Key;
        public static nonTerminalId NONTERM_AnyIdentifierCommaList => _unique_NONTERM_AnyIdentifierCommaList;
        public static nonTerminalId NONTERM_FieldGroupsOpt => _unique_NONTERM_FieldGroupsOpt;
        public static nonTerminalId NONTERM_FieldGroups => _unique_NONTERM_FieldGroups;
        public static nonTerminalId NONTERM_FieldGroupSeq => _unique_NONTERM_FieldGroupSeq;
        public static nonTerminalId NONTERM_FieldGroup => _unique_NONTERM_FieldGroup;
        public static nonTerminalId NONTERM_OptFieldGroupId => _unique_NONTERM_OptFieldGroupId;
        /// <summary>
        /// From NONTERM_CodeunitBody on there is one body symbol per object kind. In places these
        /// are followed by the sequence and element symbols named after that kind: query elements,
        /// XmlPort nodes, enum values, and .NET assemblies and type declarations.
        /// </summary>
        public static nonTerminalId NONTERM_CodeunitBody => _unique_NONTERM_CodeunitBody;
        public static nonTerminalId NONTERM_InterfaceBody => _unique_NONTERM_InterfaceBody;
        public static nonTerminalId NONTERM_TableBody => _unique_NONTERM_TableBody;
        public static nonTerminalId NONTERM_PageBody => _unique_NONTERM_PageBody;
        public static nonTerminalId NONTERM_PageExtensionBody => _unique_NONTERM_PageExtensionBody;
        public static nonTerminalId NONTERM_PageCustomizationBody => _unique_NONTERM_PageCustomizationBody;
        public static nonTerminalId NONTERM_ReportBody => _unique_NONTERM_ReportBody;
        public static nonTerminalId NONTERM_ReportExtensionBody => _unique_NONTERM_ReportExtensionBody;
        public static nonTerminalId NONTERM_QueryBody => _unique_NONTERM_QueryBody;
        public static nonTerminalId NONTERM_QueryElements => _unique_NONTERM_QueryElements;
        public static nonTerminalId NONTERM_QueryElement => _unique_NONTERM_QueryElement;
        public static nonTerminalId NONTERM_AbstractQueryElement => _unique_NONTERM_AbstractQueryElement;
        public static nonTerminalId NONTERM_XmlPortBody => _unique_NONTERM_XmlPortBody;
        public static nonTerminalId NONTERM_XmlPortSchemaOpt => _unique_NONTERM_XmlPortSchemaOpt;
        public static nonTerminalId NONTERM_XmlPortNode => _unique_NONTERM_XmlPortNode;
        public static nonTerminalId NONTERM_AbstractXmlPortNode => _unique_NONTERM_AbstractXmlPortNode;
        public static nonTerminalId NONTERM_EnumBody => _unique_NONTERM_EnumBody;
        public static nonTerminalId NONTERM_EnumValueSeq => _unique_NONTERM_EnumValueSeq;
        public static nonTerminalId NONTERM_EnumValue => _unique_NONTERM_EnumValue;
        public static nonTerminalId NONTERM_ProfileBody => _unique_NONTERM_ProfileBody;
        public static nonTerminalId NONTERM_ProfileExtensionBody => _unique_NONTERM_ProfileExtensionBody;
        public static nonTerminalId NONTERM_PermissionSetBody => _unique_NONTERM_PermissionSetBody;
        public static nonTerminalId NONTERM_PermissionSetExtensionBody => _unique_NONTERM_PermissionSetExtensionBody;
        public static nonTerminalId NONTERM_EntitlementBody => _unique_NONTERM_EntitlementBody;
        public static nonTerminalId NONTERM_ControlAddInBody => _unique_NONTERM_ControlAddInBody;
        public static nonTerminalId NONTERM_DotNetBody => _unique_NONTERM_DotNetBody;
        public static nonTerminalId NONTERM_DotNetAssemblySeq => _unique_NONTERM_DotNetAssemblySeq;
        public static nonTerminalId NONTERM_DotNetAssembly => _unique_NONTERM_DotNetAssembly;
        public static nonTerminalId NONTERM_DotNetTypeDeclarationSeq => _unique_NONTERM_DotNetTypeDeclarationSeq;
        public static nonTerminalId NONTERM_DotNetTypeDeclaration => _unique_NONTERM_DotNetTypeDeclaration;
        public static nonTerminalId NONTERM_DotNetIdentifier => _unique_NONTERM_DotNetIdentifier;
        public static nonTerminalId NONTERM_DotNetTypeAliasOpt => _unique_NONTERM_DotNetTypeAliasOpt;
        public static nonTerminalId NONTERM_DataSetOpt => _unique_NONTERM_DataSetOpt;
        public static nonTerminalId NONTERM_ReportDataItemsSeq => _unique_NONTERM_ReportDataItemsSeq;
    }

    /// <summary>Hash of a token that agrees with TokensEqual: the tag, mixed with the hash of the value the case carries.</summary>
    internal static int ComputeTokenHash(token t, IEqualityComparer comp)
    {
        // The token's carried value is read once, so the null test and the hash both work on the
        // same object; a null result is treated as a case that carries no value.
        object item = _fsyacc_dataOfToken(t);
        // With no value, the hash is just the tag, so T_XOR hashes to 65. Otherwise the tag is
        // spread as (tag << 6) + (tag >> 2), added to the value's hash, and offset by the
        // constant. For T_ID = 204 with a value hashing to 10 that is 13056 + 51 + 10 = 13117, and
        // 13117 - 1640531527 = -1640518410. The sum wraps silently on overflow because C# integer
        // arithmetic is unchecked by default.
        return item == null ? t.Tag : -1640531527 + (item.GetHashCode() + ((t.Tag << 6) + (t.Tag >> 2)));
    }
}
