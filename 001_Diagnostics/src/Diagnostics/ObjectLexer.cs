/*
 * Turns the text of exported objects into ObjectParser tokens, using state tables that the trans,
 * actions and _fslex_tables properties forward from UnicodeLookup. tokenize is the entry point:
 * each loop runs the table interpreter from a start state, switches on the returned rule index,
 * and then either returns one token or loops again to skip whitespace, line breaks and comments. A
 * header rule stores the object type in the buffer's BufferLocalStore under "cal_object_type", and
 * later property rules read that value back, so a header must be lexed before them. The begin rule
 * hands off to code_block, which gathers raw text up to the matching end into a single token, and
 * the opening-curly rule hands off to block_comment while inside code. Nothing in tokenize calls
 * semicolon_list_collect or semicolon_separated_list; they collect semicolon-delimited text into
 * caller-supplied state or a StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using FSharp.Text.Lexing;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Diagnostics
{
    /// <summary>
    /// Matches a header line such as "OBJECT Table 18 Customer", giving the groups "Table", "18"
    /// and "Customer". The bracketed form "OBJECT [Table 18 Customer]" gives the same groups. The
    /// name group is lazy, so trailing spaces and the line break stay out of it.
    /// </summary>
    static class ObjectHeaderPatterns { internal static readonly Regex HeaderRegex = new Regex ("^OBJECT [\\[]?([\\w]+) (\\d+) ([^]]*?)[]]?[\\s]*$", RegexOptions.Compiled); internal static int HeaderCounter; }
}

#nullable disable

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ObjectLexer 
  {
    /// <summary>
    /// Transition data for the interpreter, forwarded from UnicodeLookup rather than held here;
    /// together with actions it backs _fslex_tables.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[][] trans { get => Diagnostics.UnicodeLookup.CharClassRanges; }
    /// <summary>
    /// Per-state action data, also forwarded from UnicodeLookup.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] actions { get => Diagnostics.UnicodeLookup.CharClassIndex; }
    /// <summary>
    /// The interpreter every rule method below calls; each method passes its own start state to
    /// Interpret and gets back the index of the rule that matched.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static UnicodeTables _fslex_tables { get => Diagnostics.UnicodeLookup.UnicodeTable; }
  
    /// <summary>
    /// Never returns; the body is an empty infinite loop, so calling it hangs the caller.
    /// </summary>
    public static a _fslex_dummy<a>() { while (true) { } }
  
    /// <summary>
    /// Returns the next token for the parser. The loop only repeats for rules that consume input
    /// without producing a token (whitespace, line breaks, block comments), so each call yields
    /// exactly one token or throws.
    /// </summary>
    public static ObjectParser.token tokenize(LexBuffer<char> lexbuf) {
    while (true) {
      // Interpret advances lexbuf over the longest match from start state 47 and returns the rule
      // index handled by the cases below; the lexeme for that match is read from lexbuf inside
      // each case.
      switch (_fslex_tables.Interpret(47, lexbuf))
      { 
        // Header rules come in pairs (0/1, 2/3 and so on) that act the same. Each records its
        // object type in BufferLocalStore before returning, because rules 43 and 50 later branch
        // on that stored type.
        case 0:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Codeunit;
            return ObjectParser.token.NewT_CODEUNITHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 1:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Codeunit;
            return ObjectParser.token.NewT_CODEUNITHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 2:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Table;
            return ObjectParser.token.NewT_TABLEHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 3:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Table;
            return ObjectParser.token.NewT_TABLEHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 4:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Form;
            return ObjectParser.token.NewT_FORMHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 5:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Form;
            return ObjectParser.token.NewT_FORMHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 6:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Page;
            return ObjectParser.token.NewT_PAGEHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 7:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Page;
            return ObjectParser.token.NewT_PAGEHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 8:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Report;
            return ObjectParser.token.NewT_REPORTHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 9:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Report;
            return ObjectParser.token.NewT_REPORTHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 10:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.MenuSuite;
            return ObjectParser.token.NewT_MENUSUITEHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 11:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.MenuSuite;
            return ObjectParser.token.NewT_MENUSUITEHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 12:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Query;
            return ObjectParser.token.NewT_QUERYHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 13:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Query;
            return ObjectParser.token.NewT_QUERYHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 14:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.XmlPort;
            return ObjectParser.token.NewT_XMLPORTHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 15:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.XmlPort;
            return ObjectParser.token.NewT_XMLPORTHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 16:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Dataport;
            return ObjectParser.token.NewT_DATAPORTHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        case 17:
          {
            var store = ((IDictionary<string, object>) lexbuf.BufferLocalStore);
            store["cal_object_type"] = Vallavan.Syntax.ObjectType.Dataport;
            return ObjectParser.token.NewT_DATAPORTHEADER(ObjectLexerHelper.Lexeme(lexbuf));
          }
        // Section markers pass the section to InObjectSection together with the buffer before
        // returning the bare section token; rule 94 later asks InCode about the buffer, so these
        // calls can change how an opening curly is lexed.
        case 18:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.ObjectProperties, lexbuf);
            return ObjectParser.token.T_OBJECTPROPERTIES;
          }
        case 19:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Properties, lexbuf);
            return ObjectParser.token.T_PROPERTIES;
          }
        case 20:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Code, lexbuf);
            return ObjectParser.token.T_CODE;
          }
        case 21:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Controls, lexbuf);
            return ObjectParser.token.T_CONTROLS;
          }
        case 22:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Fields, lexbuf);
            return ObjectParser.token.T_FIELDS;
          }
        case 23:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Keys, lexbuf);
            return ObjectParser.token.T_KEYS;
          }
        case 24:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.FieldGroups, lexbuf);
            return ObjectParser.token.T_FIELDGROUPS;
          }
        case 25:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.DataItems, lexbuf);
            return ObjectParser.token.T_DATAITEMS;
          }
        case 26:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.DataSet, lexbuf);
            return ObjectParser.token.T_DATASET;
          }
        case 27:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Labels, lexbuf);
            return ObjectParser.token.T_LABELS;
          }
        case 28:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.RequestForm, lexbuf);
            return ObjectParser.token.T_REQUESTFORM;
          }
        case 29:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.RequestPage, lexbuf);
            return ObjectParser.token.T_REQUESTPAGE;
          }
        case 30:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Sections, lexbuf);
            return ObjectParser.token.T_SECTIONS;
          }
        case 31:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.MenuNodes, lexbuf);
            return ObjectParser.token.T_MENUNODES;
          }
        case 32:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Elements, lexbuf);
            return ObjectParser.token.T_ELEMENTS;
          }
        case 33:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Events, lexbuf);
            return ObjectParser.token.T_EVENTS;
          }
        // Rules 34 to 37 wrap the whole matched text as a layout token, using the helper's Lexeme
        // rather than LexemeString.
        case 34:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_RDLDATA(lexeme);
          }
        case 35:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_RDLDATA(lexeme);
          }
        case 36:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_WORDLAYOUT(lexeme);
          }
        case 37:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_WORDLAYOUT(lexeme);
          }
        // Rule 38 behaves like rule 19, so two different matches both give T_PROPERTIES.
        case 38:
          {
            ObjectLexerHelper.InObjectSection<char>(ObjectLexerHelper.ObjectSection.Properties, lexbuf);
            return ObjectParser.token.T_PROPERTIES;
          }
        // Property rules 39 to 55 mostly take the lexeme through LexBuffer.LexemeString, while
        // most other rules go through ObjectLexerHelper.Lexeme; the token kind alone tells the
        // parser how to read the property value.
        case 39:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_STRINGPROPERTY(lexeme);
          }
        case 40:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_TABLERELATIONPROPERTY(lexeme);
          }
        case 41:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_VIEWPROPERTY(lexeme);
          }
        case 42:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_LINKPROPERTY(lexeme);
          }
        // The same match is read differently by object type: inside a Query it becomes a plain
        // string property, and in every other type it becomes a link property. The cast throws if
        // no header has stored "cal_object_type" yet.
        case 43:
          {
            if (((Vallavan.Syntax.ObjectType)((IDictionary<string, object>) lexbuf.BufferLocalStore)["cal_object_type"]) == Vallavan.Syntax.ObjectType.Query) {
              var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
              return ObjectParser.token.NewT_STRINGPROPERTY(lexeme);
            } else {
              var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
              return ObjectParser.token.NewT_LINKPROPERTY(lexeme);
            }
          }
        case 44:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_CALCFORMULAPROPERTY(lexeme);
          }
        case 45:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_FIELDLISTPROPERTY(lexeme);
          }
        case 46:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_STRINGPROPERTY(lexeme);
          }
        case 47:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_STRINGPROPERTY(lexeme);
          }
        case 48:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_STRINGPROPERTY(lexeme);
          }
        case 49:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_INTPROPERTY(lexeme);
          }
        // Only Page and Report objects get an expression property here; every other stored type,
        // including Table or Codeunit, falls to a plain string property. This case also needs a
        // header lexed before it.
        case 50:
          {
            switch ((Vallavan.Syntax.ObjectType)((IDictionary<string, object>) lexbuf.BufferLocalStore)["cal_object_type"]) {
              case Vallavan.Syntax.ObjectType.Page:
              case Vallavan.Syntax.ObjectType.Report:
                {
                  var lexeme = LexBuffer<char>.LexemeString(lexbuf);
                  return ObjectParser.token.NewT_EXPRESSIONPROPERTY(lexeme);
                }
              default:
                {
                  var lexeme = LexBuffer<char>.LexemeString(lexbuf);
                  return ObjectParser.token.NewT_STRINGPROPERTY(lexeme);
                }
            }
          }
        case 51:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_OPTIONSTRINGPROPERTY(lexeme);
          }
        case 52:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_EXPRESSIONPROPERTY(lexeme);
          }
        case 53:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_IDENTIFIERPROPERTY(lexeme);
          }
        case 54:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_OBJECTREFERENCEPROPERTY(lexeme);
          }
        case 55:
          {
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);
            return ObjectParser.token.NewT_SOURCEFIELDPROPERTY(lexeme);
          }
        // Matches that carry no meaning for the parser (such as spaces) are dropped by looping
        // back for the next match.
        case 56:
          {
            continue;
          }
        // A line break moves EndPos to the next line so that positions reported later, including
        // the T_BEGIN and T_END positions, keep correct line numbers.
        case 57:
          {
            lexbuf.EndPos = lexbuf.EndPos.NextLine;
            continue;
          }
        case 58:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_BIGINT(lexeme);
          }
        // ParseInt builds the token itself, so this rule returns its result without wrapping it.
        case 59:
          {
            return ObjectLexerHelper.ParseInt(lexbuf);
          }
        case 60:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_REAL(lexeme);
          }
        // Opens a code block. EncounteredBegin runs first and code_block later calls
        // DecrementBeginEndLevel on the closing end, so the two keep a begin/end level balanced on
        // the buffer.
        case 61:
          {
            ObjectLexerHelper.EncounteredBegin<char>(lexbuf);
            // A pooled builder gathers the block text; the finally returns it to sbPool even when
            // code_block throws "Unterminated code block". Returning it after the call is fine,
            // because code_block has already copied its contents with ToString into the token.
            var pooledBuilder = ObjectLexerHelper.sbPool.Get();
            ObjectParser.token codeBlock;
            try {
              // The begin position is captured before code_block moves the buffer on, since
              // code_block compares the column of each candidate end with it.
              codeBlock = code_block(PositionHelper.LexbufPosition<char>("T_BEGIN", lexbuf), pooledBuilder, lexbuf);
            } finally {
              ObjectLexerHelper.sbPool.Return(pooledBuilder);
            }
            return codeBlock;
          }
        case 62:
          {
            return ObjectLexerHelper.KeywordOrIdentifier(lexbuf);
          }
        case 63:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_STRING(lexeme);
          }
        case 64:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_MULTILINESTRING(lexeme);
          }
        case 65:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_ID(lexeme);
          }
        case 66:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_DATE(lexeme);
          }
        case 67:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_DATE(lexeme);
          }
        case 68:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_DATE(lexeme);
          }
        case 69:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_TIME(lexeme);
          }
        case 70:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_TIME(lexeme);
          }
        case 71:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_TIME(lexeme);
          }
        case 72:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_TIME(lexeme);
          }
        case 73:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_TIME(lexeme);
          }
        case 74:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            return ObjectParser.token.NewT_DATETIME(lexeme);
          }
        // line_comment consumes the comment and then calls tokenize itself, so the token returned
        // here is the one after the comment, or T_EOF if input ends first.
        case 75:
          {
            return line_comment(lexbuf);
          }
        case 76:
          {
            return ObjectParser.token.T_PLUS;
          }
        case 77:
          {
            return ObjectParser.token.T_MINUS;
          }
        case 78:
          {
            return ObjectParser.token.T_MULT;
          }
        case 79:
          {
            return ObjectParser.token.T_FSLASH;
          }
        case 80:
          {
            return ObjectParser.token.T_EQUAL;
          }
        case 81:
          {
            return ObjectParser.token.T_LT;
          }
        case 82:
          {
            return ObjectParser.token.T_GT;
          }
        case 83:
          {
            return ObjectParser.token.T_LE;
          }
        case 84:
          {
            return ObjectParser.token.T_GE;
          }
        case 85:
          {
            return ObjectParser.token.T_NOTEQUAL;
          }
        case 86:
          {
            return ObjectParser.token.T_DOT;
          }
        case 87:
          {
            return ObjectParser.token.T_DOTDOT;
          }
        case 88:
          {
            return ObjectParser.token.T_COMMA;
          }
        case 89:
          {
            return ObjectParser.token.T_SEMICOLON;
          }
        case 90:
          {
            return ObjectParser.token.T_LPAR;
          }
        case 91:
          {
            return ObjectParser.token.T_RPAR;
          }
        case 92:
          {
            return ObjectParser.token.T_LBRACK;
          }
        case 93:
          {
            return ObjectParser.token.T_RBRACK;
          }
        // Inside code, an opening curly starts a comment that block_comment consumes in full, so
        // no token is produced and the loop continues. Outside code it becomes a token built by
        // OpenCurly, which receives null as its second argument.
        case 94:
          {
            if (ObjectLexerHelper.InCode <char>(lexbuf)) {
              block_comment(lexbuf);
              continue;
            } else {
              return OpenCurly(lexbuf, null);
            }
          }
        case 95:
          {
            return ObjectParser.token.T_RCURLY;
          }
        case 96:
          {
            return ObjectParser.token.T_COLON;
          }
        case 97:
          {
            return ObjectParser.token.T_SCOPE;
          }
        case 98:
          {
            return ObjectParser.token.T_AT;
          }
        // End of input gives T_EOF as an ordinary token, so the parser, not this method, decides
        // whether stopping here is allowed.
        case 99:
          {
            return ObjectParser.token.T_EOF;
          }
        // Rule 100 is the fallback for input no other rule accepts; the default branch only fires
        // if the interpreter returns an index with no case.
        case 100:
          {
            throw new System.Exception("Lexical analysis failed");
          }
        default:
            throw new System.Exception("tokenize");
      }
    }
    }
    /// <summary>
    /// Gathers the raw text of a code block into sb until the end that closes beginPos, and returns
    /// it as one T_CODEBLOCK token carrying the begin position, the end position and the text. Code
    /// inside the block is not tokenized.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    public static ObjectParser.token code_block (Vallavan.Syntax.Position beginPos, StringBuilder sb, LexBuffer<char> lexbuf) {
    while (true) {
      // Runs from start state 38, the rule set for code text; the caller owns sb and must supply
      // it empty unless leading text is wanted.
      switch (_fslex_tables.Interpret(38, lexbuf))
      { 
        case 0:
          {
            // An end closes the block only when it starts less than two columns to the right of
            // the begin. Example: with begin at column 4, an end at column 4 or 5 closes it (both
            // below 6), while an end at column 6 or deeper counts as nested and is kept as text.
            if (lexbuf.StartPos.Column < (beginPos.Column + 2)) {
              ObjectLexerHelper.DecrementBeginEndLevel(lexbuf);
              var endPos = PositionHelper.LexbufPosition<char>("T_END", lexbuf);
              // Neither the begin nor the closing end lexeme is appended, so the token text holds
              // only what lies between them.
              var codeBlock = Tuple.Create<Vallavan.Syntax.Position, Vallavan.Syntax.Position, string>(beginPos, endPos, sb.ToString());
              return ObjectParser.token.NewT_CODEBLOCK(codeBlock);
            } else {
              sb.Append(ObjectLexerHelper.Lexeme(lexbuf));
              continue;
            }
          }
        // Line breaks are kept in the text and also advance EndPos, so the T_END position taken
        // later shows the correct line.
        case 1:
          {
            sb.Append(ObjectLexerHelper.Lexeme(lexbuf));
            lexbuf.EndPos = lexbuf.EndPos.NextLine;
            continue;
          }
        // Running out of input before a closing end throws; the builder is still returned to the
        // pool by the caller's finally.
        case 2:
          {
            throw new System.Exception("Unterminated code block");
          }
        case 3:
          {
            sb.Append(ObjectLexerHelper.Lexeme(lexbuf));
            continue;
          }
        default:
            throw new System.Exception("code_block");
      }
    }
    }
    /// <summary>
    /// Splits one line of semicolon-separated text into parts held in hsl, and returns once
    /// partsToCollect reaches zero after a part is added. A part may be wrapped in square brackets,
    /// and inside brackets semicolons are kept as text instead of ending the part.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static void semicolon_list_collect (ObjectLexerHelper.HeaderLexerState hsl, LexBuffer<char> lexbuf) {
    while (true) {
      switch (_fslex_tables.Interpret(27, lexbuf))
      { 
        case 0:
          {
            // In bracket mode rule 0 appends a single "]" rather than the matched lexeme; outside
            // brackets the lexeme is appended unchanged.
            if (hsl.isInSquare) {
              hsl.nextPart.Append("]");
              hsl.isFirst = false;
              continue;
            } else {
              var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
              hsl.nextPart.Append(lexeme);
              hsl.isFirst = false;
              continue;
            }
          }
        // In bracket mode this rule leaves bracket mode and appends nothing, so the bracket that
        // closes a part never reaches the part text.
        case 1:
          {
            if (hsl.isInSquare) {
              hsl.isInSquare = false;
              continue;
            } else {
              var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
              hsl.nextPart.Append(lexeme);
              hsl.isFirst = false;
              continue;
            }
          }
        // Bracket mode is entered only when this match is the first thing in a part (isFirst); the
        // same match later in a part is plain text. Every appending branch clears isFirst for that
        // reason.
        case 2:
          {
            if (hsl.isFirst) {
              hsl.isFirst = false;
              hsl.isInSquare = true;
              continue;
            } else {
              var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
              hsl.nextPart.Append(lexeme);
              hsl.isFirst = false;
              continue;
            }
          }
        // A separator outside brackets finishes the current part. If more parts are still
        // expected, Prepare gets the offset one past the start of the separator, which is where
        // the next part begins.
        case 3:
          {
            if (hsl.isInSquare) {
              var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
              hsl.nextPart.Append(lexeme);
              hsl.isFirst = false;
              continue;
            } else {
              hsl.AddPart();
              if (hsl.partsToCollect > 0) {
                hsl.Prepare((lexbuf.StartPos.pos_cnum + 1));
                continue;
              } else {
                return;
              }
            }
          }
        // This match ends the list early: AddPart keeps the last part, but if partsToCollect is
        // still above zero the list is short and lexing fails rather than returning partial data.
        case 4:
          {
            hsl.AddPart();
            if (hsl.partsToCollect > 0) {
              throw new System.Exception("Encountered } while expecting more parts in semicolon separated list");
            } else {
              return;
            }
          }
        // Running out of input or reaching a line break before the list is complete throws, so a
        // list can never span lines.
        case 5:
          {
            throw new System.Exception("Encountered eof while lexing semicolon separated list");
          }
        case 6:
          {
            throw new System.Exception("Unexpected newline encountered while lexing semicolon separated list");
          }
        case 7:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            hsl.nextPart.Append(lexeme);
            hsl.isFirst = false;
            continue;
          }
        default:
            throw new System.Exception("semicolon_list_collect");
      }
    }
    }
    /// <summary>
    /// Appends matched text to sb until n list items have been counted, then returns with the
    /// buffer just past the last counted match. Example: with n = 3, three rule 0 matches take n
    /// from 3 to 2 to 1, and the third returns. The separators themselves are kept in sb.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    public static void semicolon_separated_list (int n, StringBuilder sb, LexBuffer<char> lexbuf) {
    while (true) {
      switch (_fslex_tables.Interpret(12, lexbuf))
      { 
        case 0:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            sb.Append(lexeme);
            // n is a local copy, so counting it down here does not affect the caller.
            if (n > 1) {
              n = n - 1;
              continue;
            } else {
              return;
            }
          }
        case 1:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            sb.Append(lexeme);
            continue;
          }
        // Unlike rule 0, this rule does not decrement n: it returns only when n is already 1 or
        // less and otherwise just appends and keeps going.
        case 2:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            sb.Append(lexeme);
            if (n > 1) {
              continue;
            } else {
              return;
            }
          }
        case 3:
          {
            throw new System.Exception("Encountered eof while lexing semicolon separated list");
          }
        case 4:
          {
            throw new System.Exception("Unexpected newline encountered while lexing semicolon separated list");
          }
        case 5:
          {
            var lexeme = ObjectLexerHelper.Lexeme(lexbuf);
            sb.Append(lexeme);
            continue;
          }
        default:
            throw new System.Exception("semicolon_separated_list");
      }
    }
    }
    /// <summary>
    /// Not a loop: one match from start state 8 either reaches the end of input or finishes the
    /// line. In that case it advances the line count and tail-calls tokenize, so the caller
    /// receives the next real token.
    /// </summary>
    public static ObjectParser.token line_comment (LexBuffer<char> lexbuf) {
      switch (_fslex_tables.Interpret(8, lexbuf))
      { 
        case 0:
          {
            return ObjectParser.token.T_EOF;
          }
        case 1:
          {
            lexbuf.EndPos = lexbuf.EndPos.NextLine;
            return tokenize(lexbuf);
          }
        default:
            throw new System.Exception("line_comment");
      }
    }
  
    /// <summary>
    /// Consumes a comment up to its matching close. Rule 0 recurses for a nested opening, so each
    /// nested opening needs its own close before the outer comment can end.
    /// </summary>
    public static void block_comment (LexBuffer<char> lexbuf) {
    while (true) {
      switch (_fslex_tables.Interpret(0, lexbuf))
      { 
        case 0:
          {
            block_comment(lexbuf);
            continue;
          }
        case 1:
          {
            return;
          }
        case 2:
          {
            // Line breaks inside the comment still advance EndPos, so positions after the comment
            // stay on the right line.
            lexbuf.EndPos = lexbuf.EndPos.NextLine;
            continue;
          }
        case 3:
          {
            // Running out of input with any comment level still open throws, including from inside
            // a nested call.
            throw new System.Exception("Unterminated block comment");
          }
        case 4:
          {
            continue;
          }
        default:
            throw new System.Exception("block_comment");
      }
    }
    }
}
