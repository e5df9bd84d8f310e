/*
 * Turns C/AL object text into a syntax-tree object using LR tables that are built at first use
 * from a grammar held as an embedded resource. Each reduction of a production runs the action at
 * the same index in the array that Reductions builds. The actions build sections, items with their
 * header parts, property lists and CODE members bottom up. The start production hands them to
 * NewObject, which shapes them by object type and turns flat item lists into trees by their
 * indents. Action lists go into a static table keyed by the Property that opened them, and pages
 * read them back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FSharp.Text.Parsing;
using FsLexYacc.Generator;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Position = Vallavan.Syntax.Position;
using Section = ObjectLexerHelper.ObjectSection;
using Code = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

#nullable disable

/// <summary>
/// The C/AL object parser (fsyacc form): its tokens, the tables computed at first use from the grammar
/// ObjectParser.fsy (an embedded resource) and the semantic actions, one per production in the grammar's order,
/// that build the object (NavObject).
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ObjectParser
{
    /// <summary>The tokens of the lexer; tags in the order of the grammar's %token declarations.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class token
    {
        /// <summary>
        /// Tag numbers of the token kinds, from 0 to 80 with no gaps and in the same order as
        /// tokenId, because tokenTagToTokenId turns a tag into a tokenId by a plain cast.
        /// </summary>
        public static class Tags
        {
            /// <summary>
            /// A new token kind needs a tag here and a member at the same place in tokenId, and
            /// T_EOF must stay last, since tags just past T_EOF are read as the error and
            /// end-of-input kinds.
            /// </summary>
            public const int T_CODEUNITHEADER = 0, T_TABLEHEADER = 1, T_FORMHEADER = 2, T_PAGEHEADER = 3, T_REPORTHEADER = 4,
                T_MENUSUITEHEADER = 5, T_QUERYHEADER = 6, T_XMLPORTHEADER = 7, T_DATAPORTHEADER = 8, T_OBJECTPROPERTIES = 9,
                T_PROPERTIES = 10, T_CODE = 11, T_CONTROLS = 12, T_FIELDS = 13, T_KEYS = 14, T_FIELDGROUPS = 15,
                T_DATAITEMS = 16, T_DATASET = 17, T_LABELS = 18, T_REQUESTFORM = 19, T_REQUESTPAGE = 20, T_SECTIONS = 21,
                T_MENUNODES = 22, T_ELEMENTS = 23, T_EVENTS = 24, T_RDLDATA = 25, T_WORDLAYOUT = 26, T_STRINGPROPERTY = 27,
                T_TABLERELATIONPROPERTY = 28, T_VIEWPROPERTY = 29, T_LINKPROPERTY = 30, T_CALCFORMULAPROPERTY = 31,
                T_FIELDLISTPROPERTY = 32, T_INTPROPERTY = 33, T_EXPRESSIONPROPERTY = 34, T_OPTIONSTRINGPROPERTY = 35,
                T_IDENTIFIERPROPERTY = 36, T_OBJECTREFERENCEPROPERTY = 37, T_SOURCEFIELDPROPERTY = 38, T_BIGINT = 39,
                T_REAL = 40, T_STRING = 41, T_MULTILINESTRING = 42, T_ID = 43, T_DATE = 44, T_TIME = 45, T_DATETIME = 46,
                T_INT = 47, T_CODEBLOCK = 48, T_ITEMHEADER = 49, T_ITEM = 50, T_VAR = 51, T_PROCEDURE = 52, T_LOCAL = 53,
                T_EVENT = 54, T_ARRAY = 55, T_OF = 56, T_PLUS = 57, T_MINUS = 58, T_MULT = 59, T_FSLASH = 60, T_EQUAL = 61,
                T_LT = 62, T_GT = 63, T_LE = 64, T_GE = 65, T_NOTEQUAL = 66, T_DOT = 67, T_DOTDOT = 68, T_COMMA = 69,
                T_SEMICOLON = 70, T_LPAR = 71, T_RPAR = 72, T_LBRACK = 73, T_RBRACK = 74, T_LCURLY = 75, T_RCURLY = 76,
                T_COLON = 77, T_SCOPE = 78, T_AT = 79, T_EOF = 80;
        }

        /// <summary>
        /// The number the parser tables read for a token, through the tag function that tablesValue
        /// hands to ToTables.
        /// </summary>
        public abstract int Tag { get; }

        /// <summary>The value a token carries (null for a token without one).</summary>
        internal virtual object Data => null;

        /// <summary>
        /// Each token that carries a string gets a new case object per call, holding the lexeme the
        /// lexer passes in.
        /// </summary>
        public static token NewT_CODEUNITHEADER(string item) => new T_CODEUNITHEADER(item);
        public static token NewT_TABLEHEADER(string item) => new T_TABLEHEADER(item);
        public static token NewT_FORMHEADER(string item) => new T_FORMHEADER(item);
        public static token NewT_PAGEHEADER(string item) => new T_PAGEHEADER(item);
        public static token NewT_REPORTHEADER(string item) => new T_REPORTHEADER(item);
        public static token NewT_MENUSUITEHEADER(string item) => new T_MENUSUITEHEADER(item);
        public static token NewT_QUERYHEADER(string item) => new T_QUERYHEADER(item);
        public static token NewT_XMLPORTHEADER(string item) => new T_XMLPORTHEADER(item);
        public static token NewT_DATAPORTHEADER(string item) => new T_DATAPORTHEADER(item);
        /// <summary>
        /// Each token without a value is one shared Simple instance, built once and returned on
        /// every read; its Data is null.
        /// </summary>
        public static token T_OBJECTPROPERTIES { get; } = new Simple(Tags.T_OBJECTPROPERTIES);
        public static token T_PROPERTIES { get; } = new Simple(Tags.T_PROPERTIES);
        public static token T_CODE { get; } = new Simple(Tags.T_CODE);
        public static token T_CONTROLS { get; } = new Simple(Tags.T_CONTROLS);
        public static token T_FIELDS { get; } = new Simple(Tags.T_FIELDS);
        public static token T_KEYS { get; } = new Simple(Tags.T_KEYS);
        public static token T_FIELDGROUPS { get; } = new Simple(Tags.T_FIELDGROUPS);
        public static token T_DATAITEMS { get; } = new Simple(Tags.T_DATAITEMS);
        public static token T_DATASET { get; } = new Simple(Tags.T_DATASET);
        public static token T_LABELS { get; } = new Simple(Tags.T_LABELS);
        public static token T_REQUESTFORM { get; } = new Simple(Tags.T_REQUESTFORM);
        public static token T_REQUESTPAGE { get; } = new Simple(Tags.T_REQUESTPAGE);
        public static token T_SECTIONS { get; } = new Simple(Tags.T_SECTIONS);
        public static token T_MENUNODES { get; } = new Simple(Tags.T_MENUNODES);
        public static token T_ELEMENTS { get; } = new Simple(Tags.T_ELEMENTS);
        public static token T_EVENTS { get; } = new Simple(Tags.T_EVENTS);
        public static token NewT_RDLDATA(string item) => new T_RDLDATA(item);
        public static token NewT_WORDLAYOUT(string item) => new T_WORDLAYOUT(item);
        public static token NewT_STRINGPROPERTY(string item) => new T_STRINGPROPERTY(item);
        public static token NewT_TABLERELATIONPROPERTY(string item) => new T_TABLERELATIONPROPERTY(item);
        public static token NewT_VIEWPROPERTY(string item) => new T_VIEWPROPERTY(item);
        public static token NewT_LINKPROPERTY(string item) => new T_LINKPROPERTY(item);
        public static token NewT_CALCFORMULAPROPERTY(string item) => new T_CALCFORMULAPROPERTY(item);
        public static token NewT_FIELDLISTPROPERTY(string item) => new T_FIELDLISTPROPERTY(item);
        public static token NewT_INTPROPERTY(string item) => new T_INTPROPERTY(item);
        public static token NewT_EXPRESSIONPROPERTY(string item) => new T_EXPRESSIONPROPERTY(item);
        public static token NewT_OPTIONSTRINGPROPERTY(string item) => new T_OPTIONSTRINGPROPERTY(item);
        public static token NewT_IDENTIFIERPROPERTY(string item) => new T_IDENTIFIERPROPERTY(item);
        public static token NewT_OBJECTREFERENCEPROPERTY(string item) => new T_OBJECTREFERENCEPROPERTY(item);
        public static token NewT_SOURCEFIELDPROPERTY(string item) => new T_SOURCEFIELDPROPERTY(item);
        public static token NewT_BIGINT(string item) => new T_BIGINT(item);
        public static token NewT_REAL(string item) => new T_REAL(item);
        public static token NewT_STRING(string item) => new T_STRING(item);
        public static token NewT_MULTILINESTRING(string item) => new T_MULTILINESTRING(item);
        public static token NewT_ID(string item) => new T_ID(item);
        public static token NewT_DATE(string item) => new T_DATE(item);
        public static token NewT_TIME(string item) => new T_TIME(item);
        public static token NewT_DATETIME(string item) => new T_DATETIME(item);
        /// <summary>
        /// T_INT is the only token that carries an int; the Type, Dimensions and attribute actions
        /// read it with In&lt;int&gt;.
        /// </summary>
        public static token NewT_INT(int item) => new T_INT(item);
        /// <summary>
        /// Statements treats Item1 as the position whose StopIndex is where the block text starts
        /// and Item3 as that text; Item2 closes the spans of triggers and procedures, and the
        /// Documentation action returns it alone.
        /// </summary>
        public static token NewT_CODEBLOCK(Tuple<Position, Position, string> item) => new T_CODEBLOCK(item);
        /// <summary>
        /// T_ITEMHEADER and T_ITEM carry the same ItemHeader shape; only their tags, and so the
        /// grammar, tell them apart.
        /// </summary>
        public static token NewT_ITEMHEADER(ItemHeader item) => new T_ITEMHEADER(item);
        public static token NewT_ITEM(ItemHeader item) => new T_ITEM(item);
        public static token T_VAR { get; } = new Simple(Tags.T_VAR);
        public static token T_PROCEDURE { get; } = new Simple(Tags.T_PROCEDURE);
        public static token T_LOCAL { get; } = new Simple(Tags.T_LOCAL);
        public static token T_EVENT { get; } = new Simple(Tags.T_EVENT);
        public static token T_ARRAY { get; } = new Simple(Tags.T_ARRAY);
        public static token T_OF { get; } = new Simple(Tags.T_OF);
        public static token T_PLUS { get; } = new Simple(Tags.T_PLUS);
        public static token T_MINUS { get; } = new Simple(Tags.T_MINUS);
        public static token T_MULT { get; } = new Simple(Tags.T_MULT);
        public static token T_FSLASH { get; } = new Simple(Tags.T_FSLASH);
        public static token T_EQUAL { get; } = new Simple(Tags.T_EQUAL);
        public static token T_LT { get; } = new Simple(Tags.T_LT);
        public static token T_GT { get; } = new Simple(Tags.T_GT);
        public static token T_LE { get; } = new Simple(Tags.T_LE);
        public static token T_GE { get; } = new Simple(Tags.T_GE);
        public static token T_NOTEQUAL { get; } = new Simple(Tags.T_NOTEQUAL);
        public static token T_DOT { get; } = new Simple(Tags.T_DOT);
        public static token T_DOTDOT { get; } = new Simple(Tags.T_DOTDOT);
        public static token T_COMMA { get; } = new Simple(Tags.T_COMMA);
        public static token T_SEMICOLON { get; } = new Simple(Tags.T_SEMICOLON);
        public static token T_LPAR { get; } = new Simple(Tags.T_LPAR);
        public static token T_RPAR { get; } = new Simple(Tags.T_RPAR);
        public static token T_LBRACK { get; } = new Simple(Tags.T_LBRACK);
        public static token T_RBRACK { get; } = new Simple(Tags.T_RBRACK);
        public static token T_LCURLY { get; } = new Simple(Tags.T_LCURLY);
        public static token T_RCURLY { get; } = new Simple(Tags.T_RCURLY);
        public static token T_COLON { get; } = new Simple(Tags.T_COLON);
        public static token T_SCOPE { get; } = new Simple(Tags.T_SCOPE);
        public static token T_AT { get; } = new Simple(Tags.T_AT);
        public static token T_EOF { get; } = new Simple(Tags.T_EOF);

        /// <summary>
        /// Drops the first six characters, "TOKEN_", of the tokenId name and appends the carried
        /// value: a T_ID with "Customer" prints as "T_ID Customer", and T_SEMICOLON prints as
        /// "T_SEMICOLON".
        /// </summary>
        public override string ToString() => tokenTagToTokenId(Tag).ToString().Substring(6) + (Data == null ? "" : " " + Data);

        /// <summary>
        /// One class serves every token without a value; it only keeps the tag it was built with.
        /// </summary>
        [Serializable]
        internal sealed class Simple : token
        {
            /// <summary>
            /// The tag passed by the static properties of token, for example Tags.T_VAR for T_VAR.
            /// </summary>
            private readonly int tag;
            internal Simple(int tag) => this.tag = tag;
            public override int Tag => tag;
        }

        /// <summary>The cases that carry a value, each with its Item.</summary>
        [Serializable] public sealed class T_CODEUNITHEADER : token { internal T_CODEUNITHEADER(string item) => Item = item; public override int Tag => Tags.T_CODEUNITHEADER; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_TABLEHEADER : token { internal T_TABLEHEADER(string item) => Item = item; public override int Tag => Tags.T_TABLEHEADER; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_FORMHEADER : token { internal T_FORMHEADER(string item) => Item = item; public override int Tag => Tags.T_FORMHEADER; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_PAGEHEADER : token { internal T_PAGEHEADER(string item) => Item = item; public override int Tag => Tags.T_PAGEHEADER; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_REPORTHEADER : token { internal T_REPORTHEADER(string item) => Item = item; public override int Tag => Tags.T_REPORTHEADER; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_MENUSUITEHEADER : token { internal T_MENUSUITEHEADER(string item) => Item = item; public override int Tag => Tags.T_MENUSUITEHEADER; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_QUERYHEADER : token { internal T_QUERYHEADER(string item) => Item = item; public override int Tag => Tags.T_QUERYHEADER; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_XMLPORTHEADER : token { internal T_XMLPORTHEADER(string item) => Item = item; public override int Tag => Tags.T_XMLPORTHEADER; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_DATAPORTHEADER : token { internal T_DATAPORTHEADER(string item) => Item = item; public override int Tag => Tags.T_DATAPORTHEADER; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_RDLDATA : token { internal T_RDLDATA(string item) => Item = item; public override int Tag => Tags.T_RDLDATA; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_WORDLAYOUT : token { internal T_WORDLAYOUT(string item) => Item = item; public override int Tag => Tags.T_WORDLAYOUT; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_STRINGPROPERTY : token { internal T_STRINGPROPERTY(string item) => Item = item; public override int Tag => Tags.T_STRINGPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_TABLERELATIONPROPERTY : token { internal T_TABLERELATIONPROPERTY(string item) => Item = item; public override int Tag => Tags.T_TABLERELATIONPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_VIEWPROPERTY : token { internal T_VIEWPROPERTY(string item) => Item = item; public override int Tag => Tags.T_VIEWPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_LINKPROPERTY : token { internal T_LINKPROPERTY(string item) => Item = item; public override int Tag => Tags.T_LINKPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_CALCFORMULAPROPERTY : token { internal T_CALCFORMULAPROPERTY(string item) => Item = item; public override int Tag => Tags.T_CALCFORMULAPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_FIELDLISTPROPERTY : token { internal T_FIELDLISTPROPERTY(string item) => Item = item; public override int Tag => Tags.T_FIELDLISTPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_INTPROPERTY : token { internal T_INTPROPERTY(string item) => Item = item; public override int Tag => Tags.T_INTPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_EXPRESSIONPROPERTY : token { internal T_EXPRESSIONPROPERTY(string item) => Item = item; public override int Tag => Tags.T_EXPRESSIONPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_OPTIONSTRINGPROPERTY : token { internal T_OPTIONSTRINGPROPERTY(string item) => Item = item; public override int Tag => Tags.T_OPTIONSTRINGPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_IDENTIFIERPROPERTY : token { internal T_IDENTIFIERPROPERTY(string item) => Item = item; public override int Tag => Tags.T_IDENTIFIERPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_OBJECTREFERENCEPROPERTY : token { internal T_OBJECTREFERENCEPROPERTY(string item) => Item = item; public override int Tag => Tags.T_OBJECTREFERENCEPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_SOURCEFIELDPROPERTY : token { internal T_SOURCEFIELDPROPERTY(string item) => Item = item; public override int Tag => Tags.T_SOURCEFIELDPROPERTY; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_BIGINT : token { internal T_BIGINT(string item) => Item = item; public override int Tag => Tags.T_BIGINT; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_REAL : token { internal T_REAL(string item) => Item = item; public override int Tag => Tags.T_REAL; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_STRING : token { internal T_STRING(string item) => Item = item; public override int Tag => Tags.T_STRING; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_MULTILINESTRING : token { internal T_MULTILINESTRING(string item) => Item = item; public override int Tag => Tags.T_MULTILINESTRING; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_ID : token { internal T_ID(string item) => Item = item; public override int Tag => Tags.T_ID; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_DATE : token { internal T_DATE(string item) => Item = item; public override int Tag => Tags.T_DATE; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_TIME : token { internal T_TIME(string item) => Item = item; public override int Tag => Tags.T_TIME; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_DATETIME : token { internal T_DATETIME(string item) => Item = item; public override int Tag => Tags.T_DATETIME; public string Item { get; } internal override object Data => Item; }
        /// <summary>
        /// Data boxes the int, so the parser's value stack holds an object that In&lt;int&gt;
        /// unboxes again.
        /// </summary>
        [Serializable] public sealed class T_INT : token { internal T_INT(int item) => Item = item; public override int Tag => Tags.T_INT; public int Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_CODEBLOCK : token { internal T_CODEBLOCK(Tuple<Position, Position, string> item) => Item = item; public override int Tag => Tags.T_CODEBLOCK; public Tuple<Position, Position, string> Item { get; } internal override object Data => Item; }
        /// <summary>
        /// The header parts here are those the lexer split out; ItemHeader.Closed tells whether
        /// this header also ended the item.
        /// </summary>
        [Serializable] public sealed class T_ITEMHEADER : token { internal T_ITEMHEADER(ItemHeader item) => Item = item; public override int Tag => Tags.T_ITEMHEADER; public ItemHeader Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_ITEM : token { internal T_ITEM(ItemHeader item) => Item = item; public override int Tag => Tags.T_ITEM; public ItemHeader Item { get; } internal override object Data => Item; }
    }

    /// <summary>Token kinds as the parser tables number them; TOKEN_error and TOKEN_end_of_input follow the tokens.</summary>
    public enum tokenId
    {
        /// <summary>
        /// Same order as token.Tags, so the member at position n has the value of tag n;
        /// TOKEN_T_EOF is 80.
        /// </summary>
        TOKEN_T_CODEUNITHEADER, TOKEN_T_TABLEHEADER, TOKEN_T_FORMHEADER, TOKEN_T_PAGEHEADER, TOKEN_T_REPORTHEADER,
        TOKEN_T_MENUSUITEHEADER, TOKEN_T_QUERYHEADER, TOKEN_T_XMLPORTHEADER, TOKEN_T_DATAPORTHEADER,
        TOKEN_T_OBJECTPROPERTIES, TOKEN_T_PROPERTIES, TOKEN_T_CODE, TOKEN_T_CONTROLS, TOKEN_T_FIELDS, TOKEN_T_KEYS,
        TOKEN_T_FIELDGROUPS, TOKEN_T_DATAITEMS, TOKEN_T_DATASET, TOKEN_T_LABELS, TOKEN_T_REQUESTFORM,
        TOKEN_T_REQUESTPAGE, TOKEN_T_SECTIONS, TOKEN_T_MENUNODES, TOKEN_T_ELEMENTS, TOKEN_T_EVENTS, TOKEN_T_RDLDATA,
        TOKEN_T_WORDLAYOUT, TOKEN_T_STRINGPROPERTY, TOKEN_T_TABLERELATIONPROPERTY, TOKEN_T_VIEWPROPERTY,
        TOKEN_T_LINKPROPERTY, TOKEN_T_CALCFORMULAPROPERTY, TOKEN_T_FIELDLISTPROPERTY, TOKEN_T_INTPROPERTY,
        TOKEN_T_EXPRESSIONPROPERTY, TOKEN_T_OPTIONSTRINGPROPERTY, TOKEN_T_IDENTIFIERPROPERTY,
        TOKEN_T_OBJECTREFERENCEPROPERTY, TOKEN_T_SOURCEFIELDPROPERTY, TOKEN_T_BIGINT, TOKEN_T_REAL, TOKEN_T_STRING,
        TOKEN_T_MULTILINESTRING, TOKEN_T_ID, TOKEN_T_DATE, TOKEN_T_TIME, TOKEN_T_DATETIME, TOKEN_T_INT,
        TOKEN_T_CODEBLOCK, TOKEN_T_ITEMHEADER, TOKEN_T_ITEM, TOKEN_T_VAR, TOKEN_T_PROCEDURE, TOKEN_T_LOCAL,
        TOKEN_T_EVENT, TOKEN_T_ARRAY, TOKEN_T_OF, TOKEN_T_PLUS, TOKEN_T_MINUS, TOKEN_T_MULT, TOKEN_T_FSLASH,
        TOKEN_T_EQUAL, TOKEN_T_LT, TOKEN_T_GT, TOKEN_T_LE, TOKEN_T_GE, TOKEN_T_NOTEQUAL, TOKEN_T_DOT,
        TOKEN_T_DOTDOT, TOKEN_T_COMMA, TOKEN_T_SEMICOLON, TOKEN_T_LPAR, TOKEN_T_RPAR, TOKEN_T_LBRACK,
        TOKEN_T_RBRACK, TOKEN_T_LCURLY, TOKEN_T_RCURLY, TOKEN_T_COLON, TOKEN_T_SCOPE, TOKEN_T_AT, TOKEN_T_EOF,
        /// <summary>
        /// These two follow the tokens, as values 81 and 82.
        /// </summary>
        TOKEN_error, TOKEN_end_of_input
    }


    /// <summary>
    /// Tags 0 to 80 map by cast; an index of T_EOF + 1 (81) gives TOKEN_error and T_EOF + 3 (83)
    /// gives TOKEN_end_of_input; every other index throws ArgumentOutOfRangeException.
    /// </summary>
    public static tokenId tokenTagToTokenId(int tokenIdx) =>
        tokenIdx < token.Tags.T_EOF + 1 ? (tokenId)tokenIdx
        : tokenIdx == token.Tags.T_EOF + 1 ? tokenId.TOKEN_error
        : tokenIdx == token.Tags.T_EOF + 3 ? tokenId.TOKEN_end_of_input
        : throw new ArgumentOutOfRangeException(nameof(tokenIdx), "tokenTagToTokenId: bad token");

    /// <summary>The header parts of an item ("{ 1 ; ;No. ;Code20 ;"), the section it stands in, and whether the header ended the item.</summary>
    [Serializable]
    public sealed class ItemHeader
    {
        /// <summary>
        /// Parts are kept as the lexer gave them, untrimmed and possibly shorter than a section's
        /// layout; readers go through Part, which gives "" for a missing index.
        /// </summary>
        public ItemHeader(Section section, string[] parts, Position position, bool closed)
        {
            Section = section;
            Parts = parts;
            Position = position;
            Closed = closed;
        }

        public Section Section { get; }
        public string[] Parts { get; }
        public Position Position { get; }
        public bool Closed { get; }

        /// <summary>
        /// A field header with parts "1", "", "No." and "Code20" prints as "Fields
        /// {1;;No.;Code20}".
        /// </summary>
        public override string ToString() => Section + " {" + string.Join(";", Parts) + "}";
    }

    /// <summary>A section of the object text: its kind and what it holds (a Property, items, nested sections or code).</summary>
    internal sealed record SectionValue(Section Kind, object Value);

    /// <summary>An item of a section: its header (none for an item that opens with PROPERTIES), properties, nested sections and
    /// the offset just past its closing brace.</summary>
    internal sealed record ItemValue(ItemHeader Header, Property Properties, List<SectionValue> Sections, int End);

    /// <summary>The members of a CODE section as they are read.</summary>
    internal sealed class Members
    {
        /// <summary>
        /// Variable blocks in the order the Members action meets them; NewCode turns them into an
        /// F# list in that order.
        /// </summary>
        internal readonly List<VariableDeclarations> Variables = new List<VariableDeclarations>();
        /// <summary>
        /// Starts as the empty declaration; the first procedure replaces it and each later one is
        /// chained as Sequence(previous, next), so the order of the text is kept.
        /// </summary>
        internal ProcedureDeclaration Procedures = ProcedureDeclaration.ProcedureDeclarationEmpty;
    }

    /// <summary>
    /// Generates the parser tables from the grammar text once, on first use; Reductions compares
    /// its action count with the production counts in this result.
    /// </summary>
    private static readonly Lazy<ParserTables> generated = new Lazy<ParserTables>(() =>
        ParserGenerator.Generate(ParserBootstrap.GrammarResource.ReadText("ObjectParser.fsy")));

    /// <summary>
    /// Binds the generated tables to the reduction actions, to tag and value functions that read a
    /// token's Tag and Data, and to ParseError; the actions are passed lazily, so Reductions runs
    /// only when the tables are first built.
    /// </summary>
    private static readonly Lazy<Tables<token>> tablesValue = new Lazy<Tables<token>>(() =>
        generated.Value.ToTables<token>(new Lazy<FSharpFunc<IParseState, object>[]>(Reductions), FuncConvert.FromFunc((token t) => t.Tag),
            FuncConvert.FromFunc((token t) => t.Data), FuncConvert.FromAction<ParseErrorContext<token>>(ParseError)));

    /// <summary>
    /// The first read of this property triggers both grammar generation and action building, so a
    /// grammar or action-count error surfaces here.
    /// </summary>
    public static Tables<token> tables => tablesValue.Value;

    /// <summary>A syntax error ends the parse; the message carries the context (with "ShiftTokens: [..]", the expected tags).</summary>
    private static void ParseError(ParseErrorContext<token> ctx) => throw new Exception(ctx.ToString());

    /// <summary>
    /// Wraps a C# lambda as the F# function type the tables expect for each reduction.
    /// </summary>
    private static FSharpFunc<IParseState, object> R(Func<IParseState, object> f) => FuncConvert.FromFunc(f);

    /// <summary>
    /// Reads the value of the i-th symbol (1-based) of the production being reduced and casts it to
    /// the type its grammar symbol carries; a wrong type throws InvalidCastException during the
    /// parse.
    /// </summary>
    private static T In<T>(IParseState s, int i) => (T)s.GetInput(i);

    /// <summary>
    /// Position of the i-th right-hand-side symbol: line and column from its start, with StartIndex
    /// and StopIndex taken as absolute character offsets from the start and end positions the lexer
    /// recorded.
    /// </summary>
    private static Position Pos(IParseState s, int i)
    {
        var a = s.InputStartPosition(i);
        var b = s.InputEndPosition(i);
        return new Position(a.pos_lnum, a.Column, a.pos_cnum, b.pos_cnum);
    }

    private static ImmutableArray<Position> Positions(IParseState s, int i) => ImmutableArray.Create(Pos(s, i));

    private static ImmutableArray<Position> Positions(params Position[] ps) => ImmutableArray.Create(ps);

    /// <summary>
    /// Joins two property lists while dropping empty sides, so Seq(Empty, p) is p itself and only
    /// two non-empty lists make a new sequence node; returning p unwrapped keeps the instance that
    /// the action-list table uses as a key.
    /// </summary>
    private static Property Seq(Property a, Property b) =>
        a.IsPropertyEmpty ? b : b.IsPropertyEmpty ? a : Property.NewPropertySequence((a, b, ImmutableArray<Position>.Empty));

    private static object Value(IParseState s, int i) => s.GetInput(i);

    /// <summary>
    /// Builds one action per grammar production, in exactly the grammar's order: the parser calls
    /// actions by production index, so a missing, extra or reordered entry would build the wrong
    /// values and usually fail with a cast error inside the parse.
    /// </summary>
    private static FSharpFunc<IParseState, object>[] Reductions()
    {
        // The first entry serves the start symbol and ends the parse by throwing Accept with the
        // finished object; the second builds that object from header, sections and the EOF
        // position.
        var r = new List<FSharpFunc<IParseState, object>>
        {
            // _startstart : start
            R(s => throw new Accept(s.GetInput(1))),
            // start : ObjectHeader { Sections } EOF
            R(s => NewObject(In<Tuple<ObjectType, int, string, Position>>(s, 1), In<List<SectionValue>>(s, 3), Pos(s, 4))),
        };
        // ObjectHeader : one production per header token
        foreach (var type in new[] { ObjectType.Table, ObjectType.Codeunit, ObjectType.Page, ObjectType.Report, ObjectType.Query, ObjectType.XmlPort, ObjectType.Form, ObjectType.MenuSuite, ObjectType.Dataport })
            r.Add(R(s => Header(type, In<string>(s, 1), Pos(s, 1))));
        // An empty Sections list; the next action appends each section to the same list instance
        // and returns it.
        r.Add(R(s => new List<SectionValue>()));                                                   // Sections : <empty>
        // Only SectionValue results are kept: the RDLDATA and WORDLAYOUT actions give null, so
        // those sections are read and then dropped here.
        r.Add(R(s => { var l = In<List<SectionValue>>(s, 1); if (s.GetInput(2) is SectionValue v) l.Add(v); return l; }));
        // In each Section production the section's content is symbol 3, between the section
        // keyword and its closing brace; for OBJECT-PROPERTIES and PROPERTIES that content is a
        // property list.
        r.Add(R(s => new SectionValue(Section.ObjectProperties, Value(s, 3))));                     // Section : OBJECT-PROPERTIES
        r.Add(R(s => new SectionValue(Section.Properties, Value(s, 3))));                           // PROPERTIES
        // One production per item section kind, in the order of this array; C# gives each foreach
        // pass its own kind, so every lambda keeps the kind of its own pass.
        foreach (var kind in new[] { Section.Fields, Section.Keys, Section.FieldGroups, Section.Controls, Section.DataItems, Section.DataSet,
                     Section.Labels, Section.Sections, Section.MenuNodes, Section.Elements, Section.Events })
            r.Add(R(s => new SectionValue(kind, Value(s, 3))));
        r.Add(R(s => new SectionValue(Section.RequestForm, Value(s, 3))));
        r.Add(R(s => new SectionValue(Section.RequestPage, Value(s, 3))));
        // The CODE section: members at symbol 3, the Documentation end position at symbol 4, and
        // the section keyword's position as the start of its span.
        r.Add(R(s => new SectionValue(Section.Code, NewCode(In<Members>(s, 3), In<Position>(s, 4), Pos(s, 1)))));
        r.Add(R(s => null));                                                                        // RDLDATA
        r.Add(R(s => null));                                                                        // WORDLAYOUT
        // Items build up in one List instance as in Sections; item order is later read as tree
        // order by ControlTree.
        r.Add(R(s => new List<ItemValue>()));                                                      // Items : <empty>
        r.Add(R(s => { var l = In<List<ItemValue>>(s, 1); l.Add(In<ItemValue>(s, 2)); return l; }));
        // An item with a header, properties and a closing symbol; End is the StopIndex of that
        // closing symbol, so Span can end one offset earlier on the brace.
        r.Add(R(s => new ItemValue(In<ItemHeader>(s, 1), In<Property>(s, 2), new List<SectionValue>(), Pos(s, 3).StopIndex)));   // Item
        // An item whose header token carries all of it, with no properties; its End is the
        // header's own StopIndex.
        r.Add(R(s => new ItemValue(In<ItemHeader>(s, 1), Property.PropertyEmpty, new List<SectionValue>(), Pos(s, 1).StopIndex)));
        // An item that opens with PROPERTIES instead of a header, holding properties (symbol 3)
        // and nested sections (symbol 5); its Header is null, and ItemsOf and the action-list
        // readers skip such items.
        r.Add(R(s => new ItemValue(null, In<Property>(s, 3), In<List<SectionValue>>(s, 5), Pos(s, 6).StopIndex)));
        r.Add(R(s => Property.PropertyEmpty));                                                     // Properties : <empty>
        // Each new property is joined after the ones before it, so the first property written
        // stays leftmost and FindProperty and PropertyValue return it first.
        r.Add(R(s => Seq(In<Property>(s, 1), In<Property>(s, 2))));
        r.Add(R(s => Value(s, 1)));                                                                 // Property : PropertyToken
        r.Add(R(s => Value(s, 1)));                                                                 // PropertyToken ;
        // A property followed by a braced item list, such as ActionList=ACTIONS { ... }: the items
        // are stored under this Property instance in actionLists, and that same instance is
        // returned as the value so it can be found again by reference.
        r.Add(R(s => { actionLists.AddOrUpdate(In<Property>(s, 1), In<List<ItemValue>>(s, 3)); return Value(s, 1); }));   // PropertyToken { Items }
        // A trigger property: name at symbol 1, optional variables at symbol 3 (null means none)
        // and the code block at symbol 4; the span starts at the name.
        r.Add(R(s => NewTrigger(In<Identifier>(s, 1), (FSharpOption<VariableDeclarations>)s.GetInput(3), In<Tuple<Position, Position, string>>(s, 4), Pos(s, 1))));
        r.Add(R(s => NewTrigger(In<Identifier>(s, 1), (FSharpOption<VariableDeclarations>)s.GetInput(3), In<Tuple<Position, Position, string>>(s, 4), Pos(s, 1))));
        // PropertyToken : one production per property token, in the order of the grammar
        foreach (var kind in new[] { token.Tags.T_STRINGPROPERTY, token.Tags.T_TABLERELATIONPROPERTY, token.Tags.T_VIEWPROPERTY, token.Tags.T_LINKPROPERTY,
                     token.Tags.T_CALCFORMULAPROPERTY, token.Tags.T_FIELDLISTPROPERTY, token.Tags.T_INTPROPERTY, token.Tags.T_EXPRESSIONPROPERTY,
                     token.Tags.T_OPTIONSTRINGPROPERTY, token.Tags.T_IDENTIFIERPROPERTY, token.Tags.T_OBJECTREFERENCEPROPERTY, token.Tags.T_SOURCEFIELDPROPERTY })
            r.Add(R(s => NewProperty(kind, In<string>(s, 1), Pos(s, 1))));
        // A trigger name is unquoted and made an identifier at its own position.
        r.Add(R(s => Ident(In<string>(s, 1), Pos(s, 1))));                                         // TriggerName : ID
        // A scoped name "A::B" is rebuilt as one identifier spanning from the first part's
        // position.
        r.Add(R(s => Ident(In<string>(s, 1) + "::" + In<string>(s, 3), Pos(s, 1))));              // ID :: ID
        // Members collects the CODE section's variable blocks and procedures in one mutable
        // object, passed up through each Members reduction.
        r.Add(R(s => new Members()));                                                              // Members : <empty>
        r.Add(R(s =>
        {
            var m = In<Members>(s, 1);
            // Symbol 2 is either a variable block or a procedure; any other value is passed over
            // without being added.
            switch (s.GetInput(2))
            {
            case VariableDeclarations v: m.Variables.Add(v); break;
            case ProcedureDeclaration p:
                m.Procedures = m.Procedures.IsProcedureDeclarationEmpty ? p : ProcedureDeclaration.NewProcedureDeclarationSequence((m.Procedures, p));
                break;
            }
            return m;
        }));
        r.Add(R(s => Value(s, 1)));                                                                 // Member : Variables
        // A procedure with attributes (1), scope (2), name (4), parameters (6), optional return
        // (8), optional variables (10) and code block (11); its position is that of symbol 3.
        r.Add(R(s => NewProcedure(In<FSharpList<Annotation>>(s, 1), In<ProcedureScope>(s, 2), In<Identifier>(s, 4), In<ParameterDeclaration>(s, 6),
            (FSharpOption<ReturnType>)s.GetInput(8), (FSharpOption<VariableDeclarations>)s.GetInput(10), In<Tuple<Position, Position, string>>(s, 11), Pos(s, 3))));
        // A procedure whose name is two identifiers joined by "::": it is always global, has no
        // attributes and no return type, and its name's position is that of symbol 2.
        r.Add(R(s => NewProcedure(FSharpList<Annotation>.Empty, ProcedureScope.Global, Ident(In<Identifier>(s, 2).Name + "::" + In<Identifier>(s, 4).Name, Pos(s, 2)),
            In<ParameterDeclaration>(s, 6), null, (FSharpOption<VariableDeclarations>)s.GetInput(9), In<Tuple<Position, Position, string>>(s, 10), Pos(s, 1))));
        // Documentation gives the end position of its code block, which NewCode uses to close the
        // CODE section's span.
        r.Add(R(s => In<Tuple<Position, Position, string>>(s, 1).Item2));                          // Documentation : CODEBLOCK .
        r.Add(R(s => ProcedureScope.Global));                                                      // ProcedureScope
        // A local scope keeps the position of its keyword.
        r.Add(R(s => ProcedureScope.NewLocal(Positions(s, 1))));
        r.Add(R(s => FSharpList<Annotation>.Empty));                                               // Attributes
        // Each attribute is appended after the earlier ones; its name comes from symbol 3, its
        // arguments from symbol 4 (null when none) and its position from symbol 2.
        r.Add(R(s => ListModule.Append(In<FSharpList<Annotation>>(s, 1), FSharpList<Annotation>.Cons(
            new Annotation(Ident(In<string>(s, 3), Pos(s, 3)), AttributeArguments((List<Expression>)s.GetInput(4)), Positions(s, 2)), FSharpList<Annotation>.Empty))));
        // null means no argument list; AttributeArguments turns it into the empty expression.
        r.Add(R(s => null));                                                                        // AttributeArgumentsOpt
        r.Add(R(s => Value(s, 2)));
        // Arguments are kept in a List in written order, and AttributeArguments later folds them
        // into one expression sequence.
        r.Add(R(s => new List<Expression> { In<Expression>(s, 1) }));                              // AttributeArguments
        r.Add(R(s => { var l = In<List<Expression>>(s, 1); l.Add(In<Expression>(s, 3)); return l; }));
        r.Add(R(s => Expression.NewIdentifier(Ident(In<string>(s, 1), Pos(s, 1)))));               // AttributeArgument : ID
        r.Add(R(s => Expression.NewInteger((In<int>(s, 1), Positions(s, 1)))));                                           // INT
        // A string argument loses its single quotes, and doubled quotes inside become one: 'It''s'
        // gives It's.
        r.Add(R(s => Expression.NewString((Unquote(In<string>(s, 1), '\''), Positions(s, 1)))));                      // STRING
        // The number after "@" is read by the grammar but not kept; only the identifier is built.
        r.Add(R(s => Ident(In<string>(s, 1), Pos(s, 1))));                                         // Name : ID @ INT
        // null stands for the F# option None, which is how FSharpOption<T>.None is represented at
        // run time.
        r.Add(R(s => null));                                                                        // VariablesOpt
        r.Add(R(s => FSharpOption<VariableDeclarations>.Some(In<VariableDeclarations>(s, 1))));
        // A VAR block: the declarations of symbol 2, spanned from the VAR keyword; the first
        // component of the tuple is left null.
        r.Add(R(s => VariableDeclarations.NewVariableDeclarations((null, In<VariableDeclaration>(s, 2), Positions(s, 1)))));   // Variables
        r.Add(R(s => Value(s, 1)));                                                                 // VariableSeq
        // Declarations chain as Sequence(earlier, next), keeping their written order.
        r.Add(R(s => VariableDeclaration.NewVariableDeclarationSequence((In<VariableDeclaration>(s, 1), In<VariableDeclaration>(s, 2)))));
        r.Add(R(s => VariableDeclaration.NewVariableDeclaration((FSharpList<Annotation>.Empty, In<Identifier>(s, 1), In<TypeDefinition>(s, 3), Positions(s, 1)))));
        r.Add(R(s => ParameterDeclaration.ParameterDeclarationEmpty));                             // ParametersOpt
        r.Add(R(s => Value(s, 1)));
        r.Add(R(s => Value(s, 1)));                                                                 // Parameters
        // Parameters separated by the symbol at 2 chain as Sequence(left, right) with no positions
        // of their own.
        r.Add(R(s => ParameterDeclaration.NewParameterDeclarationSequence((In<ParameterDeclaration>(s, 1), In<ParameterDeclaration>(s, 3), ImmutableArray<Position>.Empty))));
        r.Add(R(s => ParameterDeclaration.NewParameterDeclaration((ParameterEvaluation.ByValue, In<Identifier>(s, 1), In<TypeDefinition>(s, 3), Positions(s, 1)))));
        // A parameter with a leading by-reference marker at symbol 1: name at 2, type at 4, and
        // the marker's position goes into ByReference.
        r.Add(R(s => ParameterDeclaration.NewParameterDeclaration((ParameterEvaluation.NewByReference(Positions(s, 1)), In<Identifier>(s, 2), In<TypeDefinition>(s, 4), Positions(s, 2)))));
        r.Add(R(s => null));                                                                        // ReturnOpt
        r.Add(R(s => FSharpOption<ReturnType>.Some(ReturnType.NewUnNamedReturn((In<TypeDefinition>(s, 2), Positions(s, 2))))));
        // A named return whose name is a plain ID string is unquoted into an identifier here; the
        // next action receives a name already built.
        r.Add(R(s => FSharpOption<ReturnType>.Some(ReturnType.NewNamedReturn((Ident(In<string>(s, 1), Pos(s, 1)), In<TypeDefinition>(s, 3), Positions(s, 1))))));
        r.Add(R(s => FSharpOption<ReturnType>.Some(ReturnType.NewNamedReturn((In<Identifier>(s, 1), In<TypeDefinition>(s, 3), Positions(s, 1))))));
        // A type is collected as a list of raw atoms (strings and ints) and read by TypeOf, which
        // knows the C/AL type names.
        r.Add(R(s => TypeOf(In<List<object>>(s, 1), Positions(s, 1))));                          // Type : TypeAtoms
        // An array type: the dimension list at symbol 3 and the element type at symbol 6, for
        // example ARRAY [2,3] OF Integer gives dimensions [2; 3].
        r.Add(R(s => TypeDefinition.NewTypeArray(ListModule.OfSeq(In<List<int>>(s, 3)), In<TypeDefinition>(s, 6), Positions(s, 1))));
        r.Add(R(s => new List<int> { In<int>(s, 1) }));                                            // Dimensions
        r.Add(R(s => { var l = In<List<int>>(s, 1); l.Add(In<int>(s, 3)); return l; }));
        // Type atoms keep their token values as they are, ints included, because TypeOf matches
        // words and numbers by their runtime type.
        r.Add(R(s => new List<object> { s.GetInput(1) }));                                         // TypeAtoms
        r.Add(R(s => { var l = In<List<object>>(s, 1); l.Add(s.GetInput(2)); return l; }));
        r.Add(R(s => Value(s, 1)));                                                                 // TypeAtom : ID
        r.Add(R(s => Value(s, 1)));                                                                 // INT
        r.Add(R(s => Value(s, 1)));                                                                 // STRING
        r.Add(R(s => Value(s, 1)));                                                                 // MULTILINESTRING
        // A type written as A(B) is kept as the one text "A(B)".
        r.Add(R(s => In<string>(s, 1) + "(" + In<string>(s, 3) + ")"));                            // ID ( ID )
        // Text[30] becomes the single word "Text30", which TypeOf's sizedType pattern then reads
        // back as a text of length 30.
        r.Add(R(s => In<string>(s, 1) + In<int>(s, 3).ToString(CultureInfo.InvariantCulture)));   // ID [ INT ]: Text[30] is Text30
        // Checks the action count against the productions the generator counted, so a grammar
        // change without matching actions fails when the tables are first built rather than giving
        // wrong values later.
        if (r.Count != generated.Value.ReductionSymbolCounts.Length)
            throw new InvalidOperationException($"ObjectParser: {r.Count} actions for {generated.Value.ReductionSymbolCounts.Length} productions");
        return r.ToArray();
    }

    /// <summary>
    /// Reads a header line such as OBJECT Table 18 Customer: group 2 is the number and group 3 the
    /// name, with optional square brackets around the type, number and name; group 1, the type
    /// word, is not used because the token kind gives the type.
    /// </summary>
    private static readonly Regex headerRegex = new Regex(@"^OBJECT \[?(\w+) (\d+) (.*?)\]?\s*$", RegexOptions.Compiled);

    /// <summary>
    /// Identifiers written in double quotes lose them, with doubled quotes inside collapsed: "No."
    /// gives No.
    /// </summary>
    private static Identifier Ident(string name, Position position) => new Identifier(Unquote(name, '"'), position);

    /// <summary>
    /// Only a text of at least two characters that starts and ends with the quote is changed, so a
    /// lone quote character stays as it is.
    /// </summary>
    private static string Unquote(string s, char quote) =>
        s.Length >= 2 && s[0] == quote && s[^1] == quote ? s.Substring(1, s.Length - 2).Replace(new string(quote, 2), new string(quote, 1)) : s;

    /// <summary>
    /// Returns type, number, name and position of the header; a line that does not match throws
    /// FormatException, and a number beyond the int range makes int.Parse throw OverflowException.
    /// </summary>
    private static Tuple<ObjectType, int, string, Position> Header(ObjectType type, string line, Position position)
    {
        Match m = headerRegex.Match(line.TrimEnd());
        if (!m.Success)
            throw new FormatException("Malformed object header: " + line);
        return Tuple.Create(type, int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), m.Groups[3].Value.TrimEnd(), position);
    }

    /// <summary>
    /// No arguments give the empty expression; [a, b, c] gives Sequence(Sequence(a, b), c), and a
    /// single argument is returned unwrapped.
    /// </summary>
    private static Expression AttributeArguments(List<Expression> args) =>
        args == null || args.Count == 0 ? Expression.ExpressionEmpty
        : args.Skip(1).Aggregate(args[0], (acc, e) => Expression.NewExpressionSequence((acc, e, ImmutableArray<Position>.Empty)));

    /// <summary>The body of a trigger or procedure: its variables and the statements of its code block.</summary>
    private static Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>> Body(FSharpOption<VariableDeclarations> variables, Tuple<Position, Position, string> block) =>
        Tuple.Create(variables, Statements(block), Positions(block.Item1, block.Item2));

    /// <summary>
    /// The statement lexer wrapped as an F# function, shared by Statements and ExpressionOf.
    /// </summary>
    private static readonly FSharpFunc<FSharp.Text.Lexing.LexBuffer<char>, LanguageParser.token> languageTokenizer =
        FuncConvert.FromFunc<FSharp.Text.Lexing.LexBuffer<char>, LanguageParser.token>(LanguageLexer.tokenize);

    /// <summary>
    /// Parses the text between BEGIN and END with the statement parser, its positions placed in the object text
    /// (the text starts where the BEGIN token ends). A syntax error becomes a StatementParseException that tells
    /// where the error ends in the object text and how far that is from the start of the block's text.
    /// </summary>
    private static Statement Statements(Tuple<Position, Position, string> block)
    {
        // The block text starts where the BEGIN token ends, so its first character sits at
        // begin.StopIndex in the object text.
        Position begin = block.Item1;
        int start = begin.StopIndex;
        // Column just after BEGIN: with BEGIN at column 2 spanning offsets 100 to 105, the text
        // starts at column 7.
        int column = begin.Column + (begin.StopIndex - begin.StartIndex);
        var lexbuf = FSharp.Text.Lexing.LexBuffer<char>.FromString(block.Item3);
        // Seeds the lexer's position at the block start: the second argument is start minus that
        // column, which is where BEGIN's line begins (98 in the example above), so lexer columns
        // measured from it continue at 7 and offsets stay absolute.
        lexbuf.EndPos = new FSharp.Text.Lexing.Position(begin.Line, start - column, start);
        // The absolute start offset is also stored in the buffer's local store under this key,
        // where the lexer can read it.
        lexbuf.BufferLocalStore["StatementAbsoluteOffset"] = start;
        try
        {
            return (Statement)LanguageParser.tables.Interpret<char>(languageTokenizer, lexbuf, 0);
        }
        catch (Exception ex)
        {
            // The lexer's end offset at the failure: with the block starting at 105 and the error
            // ending at 130, the StatementError holds 130 and 25; the first exception is kept as
            // the inner exception.
            int end = lexbuf.EndPos.pos_cnum;
            throw new ParserHelper.StatementParseException(new ParserHelper.StatementError(end, end - start), ex);
        }
    }

    /// <summary>
    /// Triggers have no attributes, parameters or return; their span runs from the trigger name to
    /// the code block's end position.
    /// </summary>
    private static Property NewTrigger(Identifier name, FSharpOption<VariableDeclarations> variables, Tuple<Position, Position, string> block, Position position) =>
        Property.NewTriggerProperty(new Trigger(FSharpList<Annotation>.Empty, null, name, ParameterDeclaration.ParameterDeclarationEmpty, null,
            Body(variables, block), Positions(position, block.Item2)));

    /// <summary>
    /// Splits a procedure into its head (attributes, scope, name, parameters, return and name
    /// position) and its body of variables and statements; the whole span runs from the name
    /// position to the block's end.
    /// </summary>
    private static ProcedureDeclaration NewProcedure(FSharpList<Annotation> annotations, ProcedureScope scope, Identifier name, ParameterDeclaration parameters,
        FSharpOption<ReturnType> returnType, FSharpOption<VariableDeclarations> variables, Tuple<Position, Position, string> block, Position position)
    {
        var head = Tuple.Create(annotations, scope, name, parameters, returnType, Positions(position));
        var body = Body(variables, block);
        return ProcedureDeclaration.NewProcedureDeclaration((head, FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>>.Some(body),
            Positions(position, block.Item2)));
    }

    /// <summary>
    /// The variables go into an F# list in collected order; events are always empty here, and the
    /// span runs from the CODE keyword to the Documentation end.
    /// </summary>
    private static Code NewCode(Members members, Position documentationEnd, Position start) =>
        Tuple.Create(ListModule.OfSeq(members.Variables), members.Procedures, EventDeclaration.EventDeclarationEmpty, Positions(start, documentationEnd));

    /// <summary>
    /// The code of an object without a CODE section: no variables, procedures or events and no
    /// positions; a new tuple is made on each read.
    /// </summary>
    private static Code EmptyCode =>
        Tuple.Create(FSharpList<VariableDeclarations>.Empty, ProcedureDeclaration.ProcedureDeclarationEmpty, EventDeclaration.EventDeclarationEmpty, ImmutableArray<Position>.Empty);

    /// <summary>
    /// Reads an object reference written as a type word and a number, with or without a space:
    /// Page50023 gives Page and 50023, and Table 18 gives Table and 18.
    /// </summary>
    private static readonly Regex objectReferenceValue = new Regex(@"^(\w+?)\s*(\d+)$", RegexOptions.Compiled);

    /// <summary>A property from its text "Name=Value" (a value ending an item keeps no trailing blanks or ';').</summary>
    private static Property NewProperty(int kind, string text, Position position)
    {
        // Splits at the first '=', so a value may itself hold '=': "CalcFormula=Exist(X WHERE
        // (A=B))" has the name CalcFormula.
        int eq = text.IndexOf('=');
        var name = new Identifier(text.Substring(0, eq).Trim(), position);
        // Trailing blanks and one trailing ';' are cut: "MaxLength=20 ;" gives the value 20.
        string value = text.Substring(eq + 1).TrimEnd();
        if (value.EndsWith(';'))
            value = value.Substring(0, value.Length - 1).TrimEnd();
        var positions = ImmutableArray.Create(position);
        // Names in kindsByName override the kind only when the lexer gave a plain string property;
        // a typed kind from the lexer is kept.
        kind = kind == token.Tags.T_STRINGPROPERTY && kindsByName.TryGetValue(name.Name, out int named) ? named : kind;
        // An integer property whose value parses, sign allowed, becomes an IntProperty; one that
        // does not parse goes on and ends up as a string property.
        if (kind == token.Tags.T_INTPROPERTY && int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int n))
            return Property.NewIntProperty((name, n, positions));
        // Offset of the value's first character in the object text: with the property starting at
        // 500 and '=' at index 11, the value starts at 512; the sub-parsers place their positions
        // from there.
        int at = position.StartIndex + eq + 1;
        // Each typed case applies only when its parse succeeds; a failed or null parse falls
        // through the switch and the value is kept as a string property, so a text the sub-parser
        // cannot read does not end the object parse.
        switch (kind)
        {
        case token.Tags.T_CALCFORMULAPROPERTY when CalcFormulaParser.ParseCalcFormula(value, at) is FParsec.CharParsers.ParserResult<CalcFormula, Unit>.Success formula:
            return Property.NewCalcFormulaProperty((name, formula.Item1, positions));
        // TableRelations gives null when any branch fails, so one unreadable branch keeps the
        // whole relation as a string.
        case token.Tags.T_TABLERELATIONPROPERTY when TableRelations(value, at) is FSharpList<TableRelation> relations:
            return Property.NewTableRelationProperty((name, relations, positions));
        case token.Tags.T_VIEWPROPERTY when View(value, at) is ViewExpression view:
            return Property.NewViewProperty((name, view, positions));
        case token.Tags.T_LINKPROPERTY when CalcFormulaParser.ParseConditions(value, at) is FSharpList<Condition> links:
            return Property.NewLinkProperty((name, links, positions));
        case token.Tags.T_FIELDLISTPROPERTY:
            // A field list is split at commas outside brackets, parentheses and quotes, and each
            // field is unquoted; every field gets the property's position.
            return Property.NewFieldListProperty((name, ListModule.OfSeq(SplitList(value, ',').Select(f => Ident(f.Trim(), position))), positions));
        // SourceExpr is kept as a string property, because PropertyValue reads only string and
        // object-reference properties and the page, report and XMLport builders read SourceExpr
        // through it, together with its position.
        case token.Tags.T_EXPRESSIONPROPERTY when name.Name != "SourceExpr":
            return Property.NewExpressionProperty((name, ExpressionOf(value, position, at), position, positions));
        case token.Tags.T_OPTIONSTRINGPROPERTY:
            // OptionString=[,Open,Closed] gives three options, the first of them none.
            return Property.NewOptionStringProperty((name, OptionValues(Unbracket(value), position), positions));
        // Kinds below zero come only from kindsByName; an empty multi-language value stays a
        // string property.
        case MultiLanguage when value.Length > 0:
            // [ENU=Customer;DEU=Debitor] gives two texts, one per language.
            return Property.NewMultiLanguageProperty((name, LanguageTexts(SplitList(Unbracket(value), ';'), positions), positions));
        case QueryLink when QueryLinks(value, position) is FSharpList<Condition> links:
            return Property.NewLinkProperty((name, links, positions));
        case Permissions when PermissionsOf(value, position) is Permission permission:
            return Property.NewPermissionProperty((name, permission, positions));
        }
        // A reference becomes typed only when the value matches objectReferenceValue and
        // ObjectReference.TryCreate gives Some; otherwise the value stays a string, as is.
        if (kind == token.Tags.T_OBJECTREFERENCEPROPERTY)
        {
            Match m = objectReferenceValue.Match(value);
            FSharpOption<ObjectReference> reference = m.Success ? ObjectReference.TryCreate(m.Groups[1].Value, int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture)) : null;
            if (reference != null)
                return Property.NewObjectReferenceProperty((name, reference.Value, positions));
        }
        return Property.NewStringProperty((name, value, positions));
    }

    /// <summary>
    /// Negative values cannot clash with token tags, which run from 0 to 80; they mark kinds that
    /// kindsByName alone assigns.
    /// </summary>
    private const int MultiLanguage = -1, Permissions = -2, QueryLink = -3;

    /// <summary>The kinds of the properties the lexer gives as strings: the multi-language and permission values, and a typed
    /// property that ends its item without ';' (PagePartID=Page50023 }).</summary>
    private static readonly Dictionary<string, int> kindsByName = new Dictionary<string, int>
    {
        ["CaptionML"] = MultiLanguage, ["OptionCaptionML"] = MultiLanguage, ["ToolTipML"] = MultiLanguage, ["InstructionalTextML"] = MultiLanguage,
        ["PromotedActionCategoriesML"] = MultiLanguage, ["Permissions"] = Permissions, ["DataItemLink"] = QueryLink, ["OptionString"] = token.Tags.T_OPTIONSTRINGPROPERTY,
        ["MaxLength"] = token.Tags.T_INTPROPERTY, ["Width"] = token.Tags.T_INTPROPERTY, ["Height"] = token.Tags.T_INTPROPERTY,
        ["XPos"] = token.Tags.T_INTPROPERTY, ["YPos"] = token.Tags.T_INTPROPERTY, ["DecimalPlaces"] = token.Tags.T_INTPROPERTY,
        ["LookupPageID"] = token.Tags.T_OBJECTREFERENCEPROPERTY, ["DrillDownPageID"] = token.Tags.T_OBJECTREFERENCEPROPERTY,
        ["CardPageID"] = token.Tags.T_OBJECTREFERENCEPROPERTY, ["SourceTable"] = token.Tags.T_OBJECTREFERENCEPROPERTY,
        ["TableNo"] = token.Tags.T_OBJECTREFERENCEPROPERTY, ["RunObject"] = token.Tags.T_OBJECTREFERENCEPROPERTY,
        ["DataItemTable"] = token.Tags.T_OBJECTREFERENCEPROPERTY, ["PagePartID"] = token.Tags.T_OBJECTREFERENCEPROPERTY,
        ["SubPageID"] = token.Tags.T_OBJECTREFERENCEPROPERTY,
    };

    /// <summary>The parts of a list value split at the separators outside brackets, parentheses and quotes.</summary>
    private static List<string> SplitList(string value, char separator)
    {
        // Splits at the separator only at bracket depth zero and outside double quotes; single
        // quotes do not group.
        var parts = new List<string>();
        int depth = 0, start = 0;
        bool quoted = false;
        for (int i = 0; i < value.Length; i++)
        {
            char c = value[i];
            // A double quote toggles quoting, so brackets and separators between quotes are left
            // alone.
            if (c == '"') quoted = !quoted;
            else if (!quoted && (c == '(' || c == '[')) depth++;
            else if (!quoted && (c == ')' || c == ']')) depth--;
            else if (!quoted && depth == 0 && c == separator)
            {
                parts.Add(value.Substring(start, i - start));
                start = i + 1;
            }
        }
        // The text after the last separator is always added, even when it is empty.
        parts.Add(value.Substring(start));
        // Blank parts are dropped but the others keep their spaces: "A, (B,C) ,,\"D,E\"" gives
        // "A", " (B,C) " and "\"D,E\"".
        return parts.Where(p => p.Trim().Length > 0).ToList();
    }

    /// <summary>
    /// Strips one pair of outer square brackets when both are present; "[A,B]" gives "A,B" and "[A"
    /// stays as it is.
    /// </summary>
    private static string Unbracket(string value) =>
        value.StartsWith('[') && value.EndsWith(']') ? value.Substring(1, value.Length - 2) : value;

    /// <summary>The options of a comma-separated list; a blank option is none.</summary>
    private static FSharpList<FSharpOption<Identifier>> OptionValues(string list, Position position) =>
        ListModule.OfSeq(list.Split(',').Select(o => o.Trim().Length == 0 ? null : FSharpOption<Identifier>.Some(new Identifier(o.Trim(), position))));

    /// <summary>Texts "Lang=Text" (a text without '=' has no language).</summary>
    private static FSharpList<IdentifierEqualsString> LanguageTexts(IEnumerable<string> texts, ImmutableArray<Position> positions) =>
        ListModule.OfSeq(texts.Select(t =>
        {
            // Without '=' the index is -1, so Substring(0) keeps the whole text and there is no
            // language; the language identifier takes positions[0], so positions must not be
            // empty.
            int eq = t.IndexOf('=');
            return new IdentifierEqualsString(eq < 0 ? null : FSharpOption<Identifier>.Some(new Identifier(t.Substring(0, eq), positions[0])), t.Substring(eq + 1), positions);
        }));

    /// <summary>
    /// One permission entry: an object type of one or two words, a number and the rights letters;
    /// "TableData 18=rimd" gives TableData, 18 and rimd.
    /// </summary>
    private static readonly Regex permissionEntry = new Regex(@"^\s*(\w+(?: \w+)?)\s+(\d+)\s*=\s*(\w*)\s*$", RegexOptions.Compiled);

    /// <summary>Permissions=TableData 18=rimd,TableData 21=r</summary>
    private static Permission PermissionsOf(string value, Position position)
    {
        // Every entry must match; one that does not makes the whole value stay a string property
        // in NewProperty.
        var entries = SplitList(Unbracket(value), ',').Select(e => permissionEntry.Match(e)).ToList();
        if (entries.Count == 0 || entries.Any(m => !m.Success))
            return null;
        // Entries chain in written order as Sequence(Sequence(a, b), c), each with the property's
        // position.
        return Fold(entries.Select(m => Permission.NewPermission((new PermissionInfo(new Identifier(m.Groups[1].Value, position),
                FSharpOption<Reference>.Some(Reference.NewIdReference(int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))), m.Groups[3].Value),
            ImmutableArray.Create(position)))), Permission.PermissionEmpty, (a, b) => Permission.NewPermissionSequence((a, b, ImmutableArray<Position>.Empty)));
    }

    /// <summary>
    /// Field=DataItem.Field: "Customer No.=Cust.No." gives the field Customer No., the data item
    /// Cust and the source No.; the data item stops at the first dot and holds no double quote.
    /// </summary>
    private static readonly Regex queryLink = new Regex(@"^\s*(?<field>[^=]+?)\s*=\s*(?<item>[^.""]+)\.(?<source>.+?)\s*$", RegexOptions.Compiled);

    /// <summary>A query's DataItemLink: Field=DataItem.Field,... (the lexer gives it as a string).</summary>
    private static FSharpList<Condition> QueryLinks(string value, Position position)
    {
        // All links must match, or null makes the value stay a string property; each link's parts
        // are unquoted into identifiers at the property's position.
        var links = SplitList(value, ',').Select(l => queryLink.Match(l)).ToList();
        return links.Count == 0 || links.Any(m => !m.Success) ? null : ListModule.OfSeq(links.Select(m => new Condition(Ident(m.Groups["field"].Value, position),
            ConditionExpression.NewDataItemField(Ident(m.Groups["item"].Value, position), Ident(m.Groups["source"].Value, position)))));
    }

    /// <summary>
    /// Three optional parts in fixed order: SORTING(fields), ORDER(word) and WHERE(filters);
    /// WHERE's content runs to the last ')' of the value, so nested parentheses stay inside it.
    /// </summary>
    private static readonly Regex viewParts = new Regex(@"^\s*(?:SORTING\((?<sorting>[^)]*)\))?\s*(?:ORDER\((?<order>\w+)\))?\s*(?:WHERE\s*\((?<where>.*)\))?\s*$",
        RegexOptions.Compiled | RegexOptions.Singleline);

    /// <summary>A table view: SORTING(Field,...) ORDER(Descending) WHERE(Field=CONST(v),...).</summary>
    private static ViewExpression View(string value, int at)
    {
        // An empty value also matches, giving a view with no sorting, no order and no filters.
        Match m = viewParts.Match(value);
        if (!m.Success)
            return null;
        // The view's fields get a position spanning the whole value, with line and column set to
        // 0.
        var position = new Position(0, 0, at, at + value.Length);
        // The filters are parsed at their own offset in the object text: at plus the index of the
        // WHERE group within the value.
        FSharpList<Condition> filters = m.Groups["where"].Success ? CalcFormulaParser.ParseConditions(m.Groups["where"].Value, at + m.Groups["where"].Index) : FSharpList<Condition>.Empty;
        if (filters == null)
            return null;
        // Only "Descending", in any case, gives descending; any other word in ORDER gives
        // ascending, and no ORDER gives none.
        FSharpOption<SortDirection> order = !m.Groups["order"].Success ? null
            : FSharpOption<SortDirection>.Some(m.Groups["order"].Value.Equals("Descending", StringComparison.OrdinalIgnoreCase) ? SortDirection.Descending : SortDirection.Ascending);
        // SORTING(No.,Name) gives two sort fields; without SORTING the group's value is empty and
        // the list is empty.
        return new ViewExpression(ListModule.OfSeq(SplitList(m.Groups["sorting"].Value, ',').Select(f => Ident(f.Trim(), position))), order, filters);
    }

    /// <summary>
    /// One branch read at the given index (\G): an optional IF with balanced parentheses, a table
    /// (quoted or without dots and blanks), an optional field after a dot, an optional WHERE with
    /// balanced parentheses, then ELSE or the end of the value.
    /// </summary>
    private static readonly Regex relationPart = new Regex(
        @"\G\s*(?:IF\s*\((?<if>(?:[^()]|\((?<d>)|\)(?<-d>))*)\)\s*)?(?<table>""[^""]*""|[^"".\s]+)(?:\.(?<field>""[^""]*""|.+?))?(?:\s+WHERE\s*\((?<where>(?:[^()]|\((?<e>)|\)(?<-e>))*)\))?\s*(?:ELSE\b|$)",
        RegexOptions.Compiled | RegexOptions.Singleline);

    /// <summary>A TableRelation: [IF (conditions)] Table[.Field] [WHERE (filters)] [ELSE ...], one relation per branch.</summary>
    private static FSharpList<TableRelation> TableRelations(string value, int at)
    {
        // "IF (Type=CONST(Item)) Item ELSE Resource": the first match reads the IF branch up to
        // and including ELSE, and the second reads " Resource" to the end, giving two relations.
        var relations = new List<TableRelation>();
        int index = 0;
        while (index < value.Length)
        {
            Match m = relationPart.Match(value, index);
            // A failed or empty match ends with null, so the whole value stays a string; the
            // empty-match check also stops the loop when nothing is consumed.
            if (!m.Success || m.Length == 0)
                return null;
            // Table and field identifiers are unquoted and get positions at their own offsets in
            // the object text, with line and column set to 0.
            var table = new Identifier(Unquote(m.Groups["table"].Value, '"'), new Position(0, 0, at + m.Groups["table"].Index, at + m.Groups["table"].Index + m.Groups["table"].Length));
            var names = m.Groups["field"].Success
                ? ImmutableArray.Create(table, new Identifier(Unquote(m.Groups["field"].Value.Trim(), '"'), new Position(0, 0, at + m.Groups["field"].Index, at + m.Groups["field"].Index + m.Groups["field"].Length)))
                : ImmutableArray.Create(table);
            FSharpList<Condition> conditions = m.Groups["if"].Success ? CalcFormulaParser.ParseConditions(m.Groups["if"].Value, at + m.Groups["if"].Index) : FSharpList<Condition>.Empty;
            FSharpList<Condition> filters = m.Groups["where"].Success ? CalcFormulaParser.ParseConditions(m.Groups["where"].Value, at + m.Groups["where"].Index) : FSharpList<Condition>.Empty;
            // A condition or filter list that does not parse gives null for the whole relation.
            if (conditions == null || filters == null)
                return null;
            relations.Add(new TableRelation(conditions, QualifiedName.Of(names), filters));
            // The next branch is read just after this match, which ends after ELSE or at the end
            // of the value.
            index = m.Index + m.Length;
        }
        // An empty value gives no relations and so null.
        return relations.Count == 0 ? null : ListModule.OfSeq(relations);
    }

    /// <summary>
    /// Sized types written as one word, Code20 or text30, in any case.
    /// </summary>
    private static readonly Regex sizedType = new Regex(@"^(Code|Text)(\d+)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);

    /// <summary>A C/AL type name as a field or variable declares it (Code20, Integer, Record 18, TextConst '..', 'A,B').</summary>
    private static TypeDefinition TypeOf(List<object> atoms, ImmutableArray<Position> positions)
    {
        // Modifier words are dropped before the type is read: "Record", 18, "TEMPORARY" gives a
        // record type for table 18.
        var words = atoms.Where(a => !(a is string w && (w == "TEMPORARY" || w == "INDATASET" || w == "WITHEVENTS" || w == "RUNONCLIENT"))).ToList();
        // When only modifiers were written, the atoms are kept as a generic type in their written
        // order.
        if (words.Count == 0)
            return TypeDefinition.NewTypeGeneric(string.Join(" ", atoms));
        // A first atom in single quotes is an option list: 'Open,Closed' gives two options.
        if (words[0] is string first && first.StartsWith('\''))
            return TypeDefinition.NewTypeOption(OptionValues(Unquote(first, '\''), positions[0]), positions);
        // A first atom that is a number gives an empty name, which no case below matches, so the
        // type becomes generic.
        string name = words[0] as string ?? "";
        // A type word followed by a number refers to an object by its number: Codeunit 80 gives a
        // codeunit type for id 80; other words with a number go on to the checks below.
        if (words.Count > 1 && words[1] is int id)
        {
            var reference = Reference.NewIdReference(id);
            switch (name.ToLowerInvariant())
            {
            case "record": return TypeDefinition.NewTypeRecord(reference, positions);
            case "codeunit": return TypeDefinition.NewTypeCodeunit(reference, positions);
            case "page": return TypeDefinition.NewTypePage(reference, positions);
            case "report": return TypeDefinition.NewTypeReport(reference, positions);
            case "query": return TypeDefinition.NewTypeQuery(reference, positions);
            }
        }
        // TextConst 'ENU=Yes;DEU=Ja' splits at ';' into one text per language.
        if (name.Equals("TextConst", StringComparison.OrdinalIgnoreCase) && words.Count > 1 && words[1] is string texts && texts.StartsWith('\''))
            return TypeDefinition.NewTypeTextConst(LanguageTexts(Unquote(texts, '\'').Split(';'), positions), positions);
        Match sized = sizedType.Match(name);
        if (sized.Success)
        {
            // Code20 gives a code type of length 20, and Text30 a text type of length 30; plain
            // "Text" below has no length.
            int length = int.Parse(sized.Groups[2].Value, CultureInfo.InvariantCulture);
            return sized.Groups[1].Value.Equals("Code", StringComparison.OrdinalIgnoreCase)
                ? TypeDefinition.NewTypeCode(length, positions)
                : TypeDefinition.NewTypeText(FSharpOption<int>.Some(length), positions);
        }
        switch (name.ToLowerInvariant())
        {
        case "integer": return TypeDefinition.NewTypeInteger(positions);
        case "decimal": return TypeDefinition.NewTypeDecimal(positions);
        case "boolean": return TypeDefinition.NewTypeBoolean(positions);
        case "date": return TypeDefinition.NewTypeDate(positions);
        case "time": return TypeDefinition.NewTypeTime(positions);
        case "datetime": return TypeDefinition.NewTypeDateTime(positions);
        case "biginteger": return TypeDefinition.NewTypeBigInteger(positions);
        case "byte": return TypeDefinition.NewTypeByte(positions);
        case "char": return TypeDefinition.NewTypeChar(positions);
        case "dateformula": return TypeDefinition.NewTypeDateFormula(positions);
        case "duration": return TypeDefinition.NewTypeDuration(positions);
        case "variant": return TypeDefinition.NewTypeVariant(positions);
        case "dialog": return TypeDefinition.NewTypeDialog(positions);
        case "file": return TypeDefinition.NewTypeFile(positions);
        case "recordref": return TypeDefinition.NewTypeRecordRef(positions);
        case "recordid": return TypeDefinition.NewTypeRecordID(positions);
        case "text": return TypeDefinition.NewTypeText(null, positions);
        case "option": return TypeDefinition.NewTypeOption(FSharpList<FSharpOption<Identifier>>.Empty, positions);
        case "blob": return TypeDefinition.NewTypeBlob(positions);
        case "guid": return TypeDefinition.NewTypeGUID(positions);
        case "tablefilter": return TypeDefinition.NewTypeTableFilter(positions);
        case "instream": return TypeDefinition.NewTypeInStream(positions);
        case "outstream": return TypeDefinition.NewTypeOutStream(positions);
        case "fieldref": return TypeDefinition.NewTypeFieldRef(positions);
        case "keyref": return TypeDefinition.NewTypeKeyRef(positions);
        case "bigtext": return TypeDefinition.NewTypeBigText(positions);
        case "action": return TypeDefinition.NewTypeAction(positions);
        case "filterpagebuilder": return TypeDefinition.NewTypeFilterPageBuilder(positions);
        case "textencoding": return TypeDefinition.NewTypeTextEncoding(positions);
        case "executionmode": return TypeDefinition.NewTypeExecutionMode(positions);
        case "transactiontype": return TypeDefinition.NewTypeTransactionType(positions);
        case "clienttype": return TypeDefinition.NewTypeClientType(positions);
        case "tableconnectiontype": return TypeDefinition.NewTypeTableConnectionType(positions);
        }
        // An unknown name keeps all the remaining words joined by spaces, without the dropped
        // modifiers.
        return TypeDefinition.NewTypeGeneric(string.Join(" ", words));
    }

    /// <summary>
    /// Items of every section of that kind, in order; items without a header (those opened by
    /// PROPERTIES) are left out.
    /// </summary>
    private static List<ItemValue> ItemsOf(List<SectionValue> sections, Section kind) =>
        sections.Where(v => v.Kind == kind).SelectMany(v => (List<ItemValue>)v.Value).Where(i => i.Header != null).ToList();

    /// <summary>
    /// Chains items left to right and leaves the empty value only for an empty sequence: [a] gives
    /// a, [a, b, c] gives Sequence(Sequence(a, b), c).
    /// </summary>
    private static T Fold<T>(IEnumerable<T> items, T empty, Func<T, T, T> sequence) =>
        items.Aggregate(empty, (acc, x) => ReferenceEquals(acc, empty) ? x : sequence(acc, x));

    /// <summary>
    /// A missing part reads as "", so a short header gives blank fields instead of an
    /// IndexOutOfRangeException.
    /// </summary>
    private static string Part(ItemHeader h, int i) => i < h.Parts.Length ? h.Parts[i] : "";

    /// <summary>
    /// "No.,Name" gives two identifiers; blank names are dropped and no unquoting is done.
    /// </summary>
    private static FSharpList<Identifier> Names(string list, Position position) =>
        ListModule.OfSeq(list.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).Select(n => new Identifier(n, position)));

    /// <summary>An item's position: its header's line and start, up to its closing brace (the last character it holds).</summary>
    private static Position Span(ItemValue i) => new Position(i.Header.Position.Line, i.Header.Position.Column, i.Header.Position.StartIndex, i.End - 1);

    /// <summary>
    /// Field headers are read as number (0), enabled (1), name (2) and type (3); the number must
    /// parse, or int.Parse throws.
    /// </summary>
    private static Fields NewFields(List<SectionValue> sections) =>
        Fields.NewFields((Fold(ItemsOf(sections, Section.Fields).Select(i =>
        {
            ItemHeader h = i.Header;
            // The type is read from the single type word of the header, so Code20 gives a code
            // type of length 20.
            var type = TypeOf(new List<object> { Part(h, 3) }, ImmutableArray.Create(h.Position));
            // An Option field takes its values from the OptionString property when it has one;
            // otherwise the option list stays empty.
            if (type.IsTypeOption && FindProperty(i.Properties, "OptionString") is Property.OptionStringProperty options)
                type = TypeDefinition.NewTypeOption(options.Item.Item2, ImmutableArray.Create(h.Position));
            // Only "No" in the enabled part disables a field; a blank part, as in "{ 1 ; ;No.
            // ;Code20 ;", means enabled.
            return Field.NewField((Tuple.Create(int.Parse(Part(h, 0), CultureInfo.InvariantCulture), !Part(h, 1).Equals("No", StringComparison.OrdinalIgnoreCase),
                new Identifier(Part(h, 2), h.Position), type), i.Properties, ImmutableArray.Create(Span(i))));
        }), Field.FieldEmpty, (a, b) => Field.NewFieldSequence((a, b))), ImmutableArray<Position>.Empty));

    /// <summary>
    /// Keys are named by their order in the section: Key1, Key2 and so on; part 0 is the enabled
    /// flag, read as in fields, and part 1 is the field list.
    /// </summary>
    private static Keys NewKeys(List<SectionValue> sections) =>
        Keys.NewKeys((Fold(ItemsOf(sections, Section.Keys).Select((i, n) =>
            Key.NewKey((!Part(i.Header, 0).Equals("No", StringComparison.OrdinalIgnoreCase), new Identifier("Key" + (n + 1), i.Header.Position),
                Names(Part(i.Header, 1), i.Header.Position), i.Properties, ImmutableArray.Create(Span(i))))),
            Key.KeyEmpty, (a, b) => Key.NewKeySequence((a, b))), ImmutableArray<Position>.Empty));

    private static FSharpOption<FieldGroups> NewFieldGroups(List<SectionValue> sections)
    {
        // A table without field groups gives none rather than an empty list.
        var groups = ItemsOf(sections, Section.FieldGroups);
        if (groups.Count == 0)
            return null;
        // Part 0 becomes the group's number when it parses as an int, and is none otherwise; part
        // 1 is the name and part 2 the field list; the position is the header's alone, not the
        // item span.
        return FSharpOption<FieldGroups>.Some(FieldGroups.NewFieldGroups((Fold(groups.Select(i =>
            FieldGroup.NewFieldGroup(int.TryParse(Part(i.Header, 0), out int level) ? FSharpOption<int>.Some(level) : null,
                new Identifier(Part(i.Header, 1), i.Header.Position), Names(Part(i.Header, 2), i.Header.Position), i.Properties,
                ImmutableArray.Create(i.Header.Position))), FieldGroup.FieldGroupEmpty, (a, b) => FieldGroup.NewFieldGroupSequence((a, b))),
            ImmutableArray<Position>.Empty)));
    }

    /// <summary>The value of a property of the list (the first one of that name), as written.</summary>
    private static (string Value, Position Position)? PropertyValue(Property p, string name)
    {
        // Searches depth first, left side first, so the property written first wins; only string
        // and object-reference properties are found, and a parsed integer or calc formula property
        // is not.
        switch (p)
        {
        case Property.PropertySequence s:
            return PropertyValue(s.Item.Item1, name) ?? PropertyValue(s.Item.Item2, name);
        case Property.StringProperty s when s.Item.Item1.Name == name:
            return (s.Item.Item2, s.Item.Item3[0]);
        case Property.ObjectReferenceProperty o when o.Item.Item1.Name == name:
            // An object reference gives its Format text, and the position is the property's first
            // position.
            return (o.Item.Item2.Format, o.Item.Item3[0]);
        default:
            return null;
        }
    }

    /// <summary>An expression written as a property value (SourceExpr), read by the statement parser; a value that
    /// is no expression stays a name.</summary>
    private static Expression ExpressionOf(string text, Position position, int start)
    {
        // Reads the text with the statement parser; only an expression statement counts, and
        // anything else, including a parse exception, leaves the text as a trimmed identifier.
        var lexbuf = FSharp.Text.Lexing.LexBuffer<char>.FromString(text);
        // The second argument works out to position.StartIndex - position.Column, the start of the
        // property's line, so with Column 6, StartIndex 200 and start 211 the value begins at
        // column 17.
        lexbuf.EndPos = new FSharp.Text.Lexing.Position(position.Line, start - position.Column - (start - position.StartIndex), start);
        try
        {
            if (LanguageParser.tables.Interpret<char>(languageTokenizer, lexbuf, 0) is Statement.StmtExp e)
                return e.Item;
        }
        catch (Exception)
        {
        }
        return Expression.NewIdentifier(new Identifier(text.Trim(), position));
    }

    /// <summary>
    /// A node of an indent tree, used for page controls, action lists, report data items, query
    /// elements and XMLport nodes.
    /// </summary>
    private sealed class ControlNode
    {
        internal ItemValue Item;
        internal int Indent;
        internal readonly List<ControlNode> Children = new List<ControlNode>();
    }

    /// <summary>The page's controls ("{ id ;indent ;type ;properties }") as a tree by their indents.</summary>
    private static List<ControlNode> ControlTree(IEnumerable<ItemValue> items)
    {
        // A stack holds the open path of nodes; each new node first pops every node whose indent
        // is not smaller than its own, then becomes a child of the node left on top, or a root.
        var roots = new List<ControlNode>();
        var stack = new Stack<ControlNode>();
        foreach (ItemValue item in items)
        {
            // Indent is part 1 of the header; a part that does not parse counts as 0, a root.
            var node = new ControlNode { Item = item, Indent = int.TryParse(Part(item.Header, 1), out int n) ? n : 0 };
            while (stack.Count > 0 && stack.Peek().Indent >= node.Indent)
                stack.Pop();
            (stack.Count == 0 ? roots : stack.Peek().Children).Add(node);
            stack.Push(node);
        }
        return roots;
    }

    private static PageControl Controls(List<ControlNode> nodes) =>
        Fold(nodes.Select(PageControlOf), PageControl.PageControlEmpty, (a, b) => PageControl.NewPageControlSequence((a, b)));

    /// <summary>
    /// Part 2 of the header selects the kind of control, and the name comes from the Name property
    /// or, without one, "Control" plus part 0.
    /// </summary>
    private static PageControl PageControlOf(ControlNode node)
    {
        ItemHeader h = node.Item.Header;
        Property props = node.Item.Properties;
        var name = new Identifier(PropertyValue(props, "Name")?.Value ?? "Control" + Part(h, 0), h.Position);
        ConcretePageControl control;
        switch (Part(h, 2))
        {
        case "Group":
            // GroupType chooses the kind of group; a missing or unknown value gives a plain group.
            PageGroupKind kind = (PropertyValue(props, "GroupType")?.Value) switch
            {
                "Repeater" => PageGroupKind.Repeater,
                "CueGroup" => PageGroupKind.CueGroup,
                "FixedLayout" => PageGroupKind.Fixed,
                "GridLayout" => PageGroupKind.Grid,
                _ => PageGroupKind.Group,
            };
            // A group with an ActionList property also gets the actions stored under that property
            // instance in actionLists; without a stored list its actions are empty.
            control = ConcretePageControl.NewPageGroupControl(kind, name, props, Controls(node.Children),
                FindProperty(props, "ActionList") is Property list && actionLists.TryGetValue(list, out List<ItemValue> items)
                    ? Actions(ControlTree(items.Where(i => i.Header != null))) : PageAction.PageActionEmpty);
            break;
        case "Field":
            var source = PropertyValue(props, "SourceExpr");
            Position at = source?.Position ?? h.Position;
            // The SourceExpr value starts right after "SourceExpr=", so the expression's offsets
            // begin there.
            int start = at.StartIndex + "SourceExpr=".Length;
            // A field without SourceExpr is built as a label control.
            control = source == null
                ? ConcretePageControl.NewLabelControl(name, props)
                : ConcretePageControl.NewFieldControl(name, ExpressionOf(source.Value.Value, at, start), props, at);
            break;
        case "Part":
            var part = PropertyValue(props, "PagePartID");
            // PagePartID=Page50023 gives a part for page 50023; without a matching PagePartID it
            // becomes a system part named by SystemPartID, or by "" when that is missing too.
            Match m = part == null ? Match.Empty : objectReferenceValue.Match(part.Value.Value);
            control = m.Success
                ? ConcretePageControl.NewPagePart(name, new ObjectReference(ObjectType.Page, Reference.NewIdReference(int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))), props)
                : ConcretePageControl.NewSystemPartControl(name, new Identifier(PropertyValue(props, "SystemPartID")?.Value ?? "", h.Position), props);
            break;
        default:
            control = ConcretePageControl.NewLabelControl(name, props);
            break;
        }
        // Every control keeps its header position, not its whole item span.
        return PageControl.NewPageControl((control, ImmutableArray.Create(h.Position)));
    }

    /// <summary>The layout of a page: each container of its CONTROLS section is an area with the controls under it.</summary>
    private static FSharpOption<PageLayout> NewPageLayout(List<SectionValue> sections)
    {
        // Each root of the CONTROLS tree is read as an area container, and the controls under it
        // become that area's controls.
        var roots = ControlTree(ItemsOf(sections, Section.Controls));
        if (roots.Count == 0)
            return null;
        var areas = roots.Select(r =>
        {
            // ContainerType maps FactBoxArea to FactBoxes and RoleCenterArea to RoleCenter; every
            // other or missing value gives Content.
            string area = (PropertyValue(r.Item.Properties, "ContainerType")?.Value) switch
            {
                "FactBoxArea" => "FactBoxes",
                "RoleCenterArea" => "RoleCenter",
                _ => "Content",
            };
            return PageControlArea.NewPageControlArea((new Identifier(area, r.Item.Header.Position), Controls(r.Children), r.Item.Properties));
        });
        // A page without controls gives no layout; otherwise the areas chain in order.
        return FSharpOption<PageLayout>.Some(PageLayout.NewPageLayout((Fold(areas, PageControlArea.PageControlAreaEmpty,
            (a, b) => PageControlArea.NewPageControlAreaSequence((a, b))), ImmutableArray<Position>.Empty)));
    }

    /// <summary>A report's data item ("{ id ;level ;DataItem ;name ;DataItemTable=TableN ... }") with its columns and data items.</summary>
    private static ReportDataItem DataItemOf(ControlNode node)
    {
        ItemHeader h = node.Item.Header;
        Property props = node.Item.Properties;
        var table = PropertyValue(props, "DataItemTable");
        // DataItemTable=Table18 gives a reference to table 18; a value that does not match keeps
        // its text as a name reference, and a missing one gives "".
        Match m = table == null ? Match.Empty : objectReferenceValue.Match(table.Value.Value);
        var reference = new ObjectReference(ObjectType.Table, m.Success
            ? Reference.NewIdReference(int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))
            : Reference.NewNameReference(QualifiedName.Of(new Identifier(table?.Value ?? "", h.Position))));
        // Children whose part 2 is "Column" become columns, and any other child is read as a
        // nested data item, recursively.
        var elements = node.Children.Select(c => ReportDataItemElement.NewReportDataItemElement(Part(c.Item.Header, 2) == "Column"
            ? ReportElement.NewColumn(ColumnOf(c.Item))
            : ReportElement.NewDataItem(DataItemOf(c))));
        // Part 3 is the name; when it is blank the name is "DataItem" plus part 0.
        string name = Part(h, 3).Length > 0 ? Part(h, 3) : "DataItem" + Part(h, 0);
        return new ReportDataItem(new Identifier(name, h.Position), reference,
            Fold(elements, ReportDataItemElement.ReportDataItemElementEmpty, (a, b) => ReportDataItemElement.NewReportDataItemElementSequence((a, b))),
            props, ImmutableArray.Create(h.Position));
    }

    private static ReportColumn ColumnOf(ItemValue item)
    {
        ItemHeader h = item.Header;
        var source = PropertyValue(item.Properties, "SourceExpr");
        Position at = source?.Position ?? h.Position;
        // A column without SourceExpr holds the empty expression; with one, the expression is read
        // at the offset just after "SourceExpr=".
        Expression expression = source == null ? Expression.ExpressionEmpty : ExpressionOf(source.Value.Value, at, at.StartIndex + "SourceExpr=".Length);
        return new ReportColumn(new Identifier(Part(h, 3), h.Position), expression, at, item.Properties, ImmutableArray.Create(h.Position));
    }

    /// <summary>The DATASET section of a report: its data items by their levels.</summary>
    private static FSharpOption<DataSet> NewDataSet(List<SectionValue> sections)
    {
        // Root data items of the DATASET tree become the report's top data items, and deeper
        // indents nest under them.
        var roots = ControlTree(ItemsOf(sections, Section.DataSet));
        if (roots.Count == 0)
            return null;
        var items = roots.Select(r => ReportDataItems.NewReportDataItem(DataItemOf(r)));
        return FSharpOption<DataSet>.Some(DataSet.NewDataSet((Fold(items, ReportDataItems.ReportDataItemsEmpty,
            (a, b) => ReportDataItems.NewReportDataItemsSequence((a, b))), ImmutableArray<Position>.Empty)));
    }

    /// <summary>The items of the action lists (ActionList=ACTIONS { ... }), by the property that opens them.</summary>
    private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Property, List<ItemValue>> actionLists =
        new System.Runtime.CompilerServices.ConditionalWeakTable<Property, List<ItemValue>>();

    /// <summary>The first property of the list with that name.</summary>
    private static Property FindProperty(Property p, string name) =>
        p switch
        {
            Property.PropertySequence s => FindProperty(s.Item.Item1, name) ?? FindProperty(s.Item.Item2, name),
            Property.StringProperty s when s.Item.Item1.Name == name => p,
            Property.OptionStringProperty s when s.Item.Item1.Name == name => p,
            Property.MultiLanguageProperty s when s.Item.Item1.Name == name => p,
            Property.ObjectReferenceProperty s when s.Item.Item1.Name == name => p,
            _ => null,
        };

    /// <summary>The page's actions: each ActionContainer of its ActionList is an area with the actions under it by their indents.</summary>
    private static FSharpOption<PageActions> NewPageActions(Property properties)
    {
        // A page has actions only when its properties hold an ActionList whose instance has a
        // stored item list.
        if (!(FindProperty(properties, "ActionList") is Property list && actionLists.TryGetValue(list, out List<ItemValue> items)))
            return null;
        // Roots of the action tree are read as containers, each an action area with the actions
        // nested under it by indent.
        var areas = ControlTree(items.Where(i => i.Header != null)).Select(r =>
        {
            // ActionContainerType selects the area name; a missing or unknown value gives
            // Processing.
            string area = (PropertyValue(r.Item.Properties, "ActionContainerType")?.Value) switch
            {
                "RelatedInformation" => "Navigation",
                "Reports" => "Reporting",
                "NewDocumentItems" => "Creation",
                "HomeItems" => "Embedding",
                "ActivityButtons" => "Sections",
                _ => "Processing",
            };
            return PageActionArea.NewPageActionArea((new Identifier(area, r.Item.Header.Position), Actions(r.Children), r.Item.Properties));
        });
        return FSharpOption<PageActions>.Some(PageActions.NewPageActions((Fold(areas, PageActionArea.PageActionAreaEmpty,
            (a, b) => PageActionArea.NewPageActionAreaSequence((a, b))), ImmutableArray<Position>.Empty)));
    }

    /// <summary>
    /// Part 2 of the header chooses the kind: an ActionGroup holds its children recursively, a
    /// Separator keeps only its name, and any other kind is a real action with its properties.
    /// </summary>
    private static PageAction Actions(List<ControlNode> nodes) =>
        Fold(nodes.Select(n =>
        {
            ItemHeader h = n.Item.Header;
            // A name comes from the Name property or, without one, "Action" plus part 0.
            var name = new Identifier(PropertyValue(n.Item.Properties, "Name")?.Value ?? "Action" + Part(h, 0), h.Position);
            ConcretePageAction action = Part(h, 2) switch
            {
                "ActionGroup" => ConcretePageAction.NewPageActionGroup(name, n.Item.Properties, Actions(n.Children)),
                "Separator" => ConcretePageAction.NewActionSeparator(name),
                _ => ConcretePageAction.NewRealPageAction(name, n.Item.Properties),
            };
            return PageAction.NewPageAction((action, ImmutableArray.Create(h.Position)));
        }), PageAction.PageActionEmpty, (a, b) => PageAction.NewPageActionSequence((a, b)));

    /// <summary>The REQUESTPAGE section of a report or XMLport: its properties, controls and actions.</summary>
    private static FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>> NewRequestPage(List<SectionValue> sections)
    {
        // Only the first REQUESTPAGE section is read; its value is the list of sections nested
        // inside it.
        var page = sections.Where(v => v.Kind == Section.RequestPage).Select(v => (List<SectionValue>)v.Value).FirstOrDefault();
        if (page == null)
            return null;
        // All PROPERTIES sections of the request page are joined in order into one property list,
        // which NewPageActions then searches for an ActionList.
        Property properties = page.Where(v => v.Kind == Section.Properties).Select(v => (Property)v.Value).Aggregate(Property.PropertyEmpty, Seq);
        // The request page has no code of its own here and is named RequestPage with an empty
        // position.
        return FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>>.Some(
            Tuple.Create(properties, NewPageLayout(page), NewPageActions(properties), EmptyCode, new Identifier("RequestPage", Position.Empty), ImmutableArray<Position>.Empty));
    }

    /// <summary>The LABELS section of a report: "{ id ;Name ;CaptionML=[...] }".</summary>
    private static FSharpOption<Labels> NewLabels(List<SectionValue> sections)
    {
        // A report without labels gives none rather than an empty list.
        var labels = ItemsOf(sections, Section.Labels);
        if (labels.Count == 0)
            return null;
        return FSharpOption<Labels>.Some(Labels.NewLabels((Fold(labels.Select(i =>
        {
            // Part 1 of the header is the label's name, trimmed.
            var name = new Identifier(Part(i.Header, 1).Trim(), i.Header.Position);
            var positions = ImmutableArray.Create(i.Header.Position);
            // A CaptionML that was read as a multi-language property gives a multi-language label;
            // otherwise Caption, or "", is the plain label text.
            return FindProperty(i.Properties, "CaptionML") is Property.MultiLanguageProperty ml
                ? ReportLabel.NewMultilanguageReportLabel((name, ml.Item.Item2, positions))
                : ReportLabel.NewReportLabel((name, PropertyValue(i.Properties, "Caption")?.Value ?? "", null, positions));
        }), ReportLabel.ReportLabelEmpty, (a, b) => ReportLabel.NewReportLabelSequence((a, b))), ImmutableArray<Position>.Empty)));
    }

    /// <summary>A query's element ("{ id ;indent ;DataItem|Column|Filter ;Name ;properties }") with the elements under it.</summary>
    private static QueryElement QueryElementOf(ControlNode node)
    {
        ItemHeader h = node.Item.Header;
        Property props = node.Item.Properties;
        // Part 3 is the name; when it is blank the name is "DataItem" plus part 0, both trimmed.
        var name = new Identifier(Part(h, 3).Trim().Length > 0 ? Part(h, 3).Trim() : "DataItem" + Part(h, 0).Trim(), h.Position);
        var source = PropertyValue(props, "DataSource");
        AbstractQueryElement element;
        // Part 2 chooses the kind: DataItem holds its child elements recursively, Filter names its
        // source, and every other kind is a column.
        switch (Part(h, 2).Trim())
        {
        case "DataItem":
            element = AbstractQueryElement.NewQueryDataItem((name, TableReference(props, "DataItemTable", h.Position),
                Fold(node.Children.Select(QueryElementOf), QueryElement.QueryElementEmpty, (a, b) => QueryElement.NewQueryElementSequence((a, b))), props));
            break;
        case "Filter":
            // A filter's source is DataSource when present and the element's own name otherwise.
            element = AbstractQueryElement.NewQueryFilter((name, new Identifier(source?.Value ?? name.Name, source?.Position ?? h.Position), props));
            break;
        default:
            element = AbstractQueryElement.NewQueryColumn((name, source == null ? null : FSharpOption<Identifier>.Some(new Identifier(source.Value.Value, source.Value.Position)), props));
            break;
        }
        return QueryElement.NewQueryElement((element, ImmutableArray.Create(h.Position)));
    }

    /// <summary>
    /// A parsed object reference is used as it is; otherwise the property's raw text becomes a
    /// table name reference, or "" when the property is missing.
    /// </summary>
    private static ObjectReference TableReference(Property props, string property, Position position) =>
        FindProperty(props, property) is Property.ObjectReferenceProperty o ? o.Item.Item2
        : new ObjectReference(ObjectType.Table, Reference.NewNameReference(QualifiedName.Of(new Identifier(PropertyValue(props, property)?.Value ?? "", position))));

    /// <summary>The nodes of an XMLport ("{ [{GUID}];indent ;Name ;Element|Attribute ;Text|Table|Field ;properties }") by their indents.</summary>
    private static XmlPortNode XmlPortNodes(List<ControlNode> nodes) =>
        Fold(nodes.Select(n =>
        {
            ItemHeader h = n.Item.Header;
            Property props = n.Item.Properties;
            // XMLport headers are read as name (2), Element or Attribute (3) and Text, Table or
            // Field (4), all trimmed.
            var name = new Identifier(Part(h, 2).Trim(), h.Position);
            bool attribute = Part(h, 3).Trim() == "Attribute";
            AbstractXmlPortNode node;
            switch (Part(h, 4).Trim())
            {
            case "Table":
                // A table element reads its table from SourceTable and holds its child nodes.
                node = AbstractXmlPortNode.NewTableElement((name, TableReference(props, "SourceTable", h.Position), XmlPortNodes(n.Children), props));
                break;
            case "Field":
                var source = PropertyValue(props, "SourceField");
                Position at = source?.Position ?? h.Position;
                // A field node's expression comes from SourceField, turned into an expression by
                // SourceFieldExpression; without one it is the empty expression.
                Expression expression = source == null ? Expression.ExpressionEmpty : SourceFieldExpression(source.Value.Value, at);
                // A field attribute holds no children, while a field element keeps its nested
                // nodes.
                node = attribute ? AbstractXmlPortNode.NewFieldAttribute(name, expression, at, props)
                    : AbstractXmlPortNode.NewFieldElement(name, expression, at, XmlPortNodes(n.Children), props);
                break;
            default:
                node = attribute ? AbstractXmlPortNode.NewTextAttribute((name, props)) : AbstractXmlPortNode.NewTextElement((name, XmlPortNodes(n.Children), props));
                break;
            }
            return XmlPortNode.NewXmlPortNode((node, ImmutableArray.Create(h.Position)));
        }), XmlPortNode.XmlPortNodeEmpty, (a, b) => XmlPortNode.NewXmlPortNodeSequence((a, b)));

    /// <summary>SourceField=Customer::No. as the expression Customer."No.".</summary>
    private static Expression SourceFieldExpression(string value, Position at)
    {
        int scope = value.IndexOf("::", StringComparison.Ordinal);
        // Customer::No. gives Customer."No."; double quotes inside the field name are doubled, and
        // a value without "::" is read as it stands.
        string text = scope < 0 ? value : value.Substring(0, scope) + ".\"" + value.Substring(scope + 2).Replace("\"", "\"\"") + "\"";
        // The expression's offsets start just after "SourceField=", so positions point into the
        // object text.
        return ExpressionOf(text, at, at.StartIndex + "SourceField=".Length);
    }

    /// <summary>The object from its header and sections: the object properties come first in its properties.</summary>
    private static NavObject NewObject(Tuple<ObjectType, int, string, Position> header, List<SectionValue> sections, Position end)
    {
        // Joins every section of one kind into one property list, in the order the sections
        // appear.
        Property SectionProperty(Section kind) =>
            sections.Where(v => v.Kind == kind).Select(v => (Property)v.Value).Aggregate(Property.PropertyEmpty, Seq);
        // Object properties come first, so FindProperty finds them before any of the same name in
        // PROPERTIES.
        Property properties = Seq(SectionProperty(Section.ObjectProperties), SectionProperty(Section.Properties));
        // Only the first CODE section is used, and an object without one gets EmptyCode.
        Code code = sections.Where(v => v.Kind == Section.Code).Select(v => (Code)v.Value).FirstOrDefault() ?? EmptyCode;
        var (type, id, name, start) = header;
        // The object spans from the header's position to the EOF token.
        var positions = Positions(start, end);
        switch (type)
        {
        case ObjectType.Table:
            // A table gets its fields, keys and field groups from the section list.
            return AlObject.NewTable(id, name, Tuple.Create(properties, NewFields(sections), NewKeys(sections), NewFieldGroups(sections), code), positions);
        case ObjectType.Codeunit:
            return AlObject.NewCodeunit(id, name, FSharpList<ObjectReference>.Empty, Tuple.Create(properties, code), positions);
        case ObjectType.Page:
            // A page's actions come from its joined properties through their ActionList; page
            // views are left none.
            return AlObject.NewPage(id, name, Tuple.Create(properties, NewPageLayout(sections), NewPageActions(properties), (FSharpOption<PageViews>)null, code), positions);
        case ObjectType.Report:
            // A report gets its data set, request page and labels, and its rendering is left none.
            return AlObject.NewReport(id, name, Tuple.Create(properties, NewDataSet(sections), NewRequestPage(sections),
                (FSharpOption<Rendering>)null, NewLabels(sections), code), positions);
        case ObjectType.Query:
            // A query reads its ELEMENTS section as an indent tree of data items, columns and
            // filters.
            return AlObject.NewQuery(id, name, Tuple.Create(properties, QueryElements.NewQueryElements((
                Fold(ControlTree(ItemsOf(sections, Section.Elements)).Select(QueryElementOf), QueryElement.QueryElementEmpty, (a, b) => QueryElement.NewQueryElementSequence((a, b))),
                ImmutableArray<Position>.Empty)), code), positions);
        case ObjectType.XmlPort:
            var nodes = ControlTree(ItemsOf(sections, Section.Elements));
            // An XMLport also reads ELEMENTS, and an XMLport with no element items gets no schema.
            return AlObject.NewXmlPort(id, name, Tuple.Create(properties, nodes.Count == 0 ? null
                : FSharpOption<XmlPortSchema>.Some(XmlPortSchema.NewXmlPortSchema((XmlPortNodes(nodes), ImmutableArray<Position>.Empty))), NewRequestPage(sections), code), positions);
        default:
            // Headers of forms, menu suites and dataports parse, but this switch has no case for
            // them, so such objects end with NotSupportedException.
            throw new NotSupportedException(type + " objects have no case in the object union (NavObject)");
        }
    }
}
