/*
 * Defines the parser-side pieces used with the table-driven parser from FSharp.Text.Parsing: a
 * function object that turns a parse error context into an exception, the token union with one
 * shared instance per case, and static accessors for the parse tables held by
 * ParserBootstrap.Parser. Parsing starts in start or engine, which hand the caller's lexer
 * function and lex buffer to tables.Interpret; the interpreter pulls tokens by applying that
 * function to the buffer. Apart from the token singletons and the shared thrower instance, this
 * code keeps no state of its own: every table read goes through to ParserBootstrap.Parser.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

public static partial class Parser
{
    /// <summary>
    /// A function object that never returns normally. Invoke wraps the error context it receives in
    /// a ParserHelper.ParseException&lt;tok&gt; and throws it, so the result type a exists only to
    /// let one class fill any slot typed as a function from ParseErrorContext&lt;tok&gt; to some
    /// result.
    /// </summary>
    [Serializable]
    internal sealed class ParseErrorThrower<tok, a> : Microsoft.FSharp.Core
        .FSharpFunc<FSharp
            .Text
            .Parsing
            .ParseErrorContext<tok>,
        a>
    {
        /// <summary>
        /// Has no fields, so every instance behaves the same; Instance below is the one held for
        /// reuse.
        /// </summary>
        [DebuggerNonUserCode]
        internal ParseErrorThrower() { }

        public override a Invoke(FSharp.Text.Parsing.ParseErrorContext<tok> ctxt)
        {
            // The context is passed on unchanged, so whoever catches ParseException<tok> sees
            // exactly what the parser recorded about the failure.
            throw new ParserHelper.ParseException<tok>(ctxt);
        }

        /// <summary>
        /// A static readonly field in a generic class exists once per closed type, so each tok and
        /// a pair gets its own instance, created when that closed type is first initialized.
        /// </summary>
        internal static readonly ParseErrorThrower<tok, a> Instance = new ParseErrorThrower<tok, a>();
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public partial class token
      : IEquatable<token>,
        System.Collections.IStructuralEquatable,
        IComparable<token>,
        IComparable,
        System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Holds the case number and is fixed once the constructor has run. The IsT_* checks
        /// compare Tag against these numbers, and each number matches the UnionCase index on the
        /// corresponding case property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// DynamicDependency tells the trimmer that whenever this constructor is kept, the fields,
        /// nested types and properties of token named in the flags must be kept too, so reflection
        /// over the cases still finds them. The constructor stores only the tag, because these
        /// cases carry no other data.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicNestedTypes
                | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(token))]
        [DebuggerNonUserCode]
        internal token(int _tag) { this._tag = _tag; }

        /// <summary>
        /// Returns the instance created once in _unique_T_PLUSEQ, so repeated reads give the same
        /// object rather than a new allocation. The UnionCase index 0 on the getter matches the tag
        /// 0 that this instance was built with.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_PLUSEQ
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get { return _unique_T_PLUSEQ; }
        }

        /// <summary>
        /// True only when Tag is 0, the T_PLUSEQ case. The IsT_* properties below follow the same
        /// pattern, each testing its own case number.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_PLUSEQ
        {
            [DebuggerNonUserCode]
            get { return Tag == 0; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_MINUSEQ
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get { return _unique_T_MINUSEQ; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_MINUSEQ
        {
            [DebuggerNonUserCode]
            get { return Tag == 1; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_MULTEQ
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            get { return _unique_T_MULTEQ; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_MULTEQ
        {
            [DebuggerNonUserCode]
            get { return Tag == 2; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_DIVEQ
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            get { return _unique_T_DIVEQ; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_DIVEQ
        {
            [DebuggerNonUserCode]
            get { return Tag == 3; }
        }
        
        /// <summary>
        /// T_COLON (tag 4) and T_COLONCOLON (tag 5) are separate cases, so a double colon never
        /// satisfies IsT_COLON.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_COLON
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            get { return _unique_T_COLON; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_COLON
        {
            [DebuggerNonUserCode]
            get { return Tag == 4; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_COLONCOLON
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            [DebuggerNonUserCode]
            get { return _unique_T_COLONCOLON; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_COLONCOLON
        {
            [DebuggerNonUserCode]
            get { return Tag == 5; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_BAR
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            [DebuggerNonUserCode]
            get { return _unique_T_BAR; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_BAR
        {
            [DebuggerNonUserCode]
            get { return Tag == 6; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_AMPERSAND
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            [DebuggerNonUserCode]
            get { return _unique_T_AMPERSAND; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_AMPERSAND
        {
            [DebuggerNonUserCode]
            get { return Tag == 7; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_QUESTIONMARK
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            [DebuggerNonUserCode]
            get { return _unique_T_QUESTIONMARK; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_QUESTIONMARK
        {
            [DebuggerNonUserCode]
            get { return Tag == 8; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_LCURLY
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            [DebuggerNonUserCode]
            get { return _unique_T_LCURLY; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_LCURLY
        {
            [DebuggerNonUserCode]
            get { return Tag == 9; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_RCURLY
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            [DebuggerNonUserCode]
            get { return _unique_T_RCURLY; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_RCURLY
        {
            [DebuggerNonUserCode]
            get { return Tag == 10; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_EQUAL
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            [DebuggerNonUserCode]
            get { return _unique_T_EQUAL; }
        }

        /// <summary>
        /// True only for tag 11. T_ASSIGN is a separate case with tag 24, so IsT_EQUAL returns
        /// false for an assignment token even though both spellings may look alike in source text.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_EQUAL
        {
            [DebuggerNonUserCode]
            get { return Tag == 11; }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_LT
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
            [DebuggerNonUserCode]
            get { return _unique_T_LT; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_LT
        {
            [DebuggerNonUserCode]
            get { return Tag == 12; }
        }
        
        /// <summary>
        /// T_GT, with index 13, is the highest case number that has a static property and an IsT_
        /// check here.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static token T_GT
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
            [DebuggerNonUserCode]
            get { return _unique_T_GT; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_GT
        {
            [DebuggerNonUserCode]
            get { return Tag == 13; }
        }
        

        /// <summary>
        /// One singleton per case, built during static initialization with its case number. The
        /// case properties above return these fields instead of constructing tokens.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_PLUSEQ = new token(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_MINUSEQ = new token(1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_MULTEQ = new token(2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_DIVEQ = new token(3);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_COLON = new token(4);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_COLONCOLON = new token(5);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_BAR = new token(6);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_AMPERSAND = new token(7);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_QUESTIONMARK = new token(8);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_LCURLY = new token(9);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_RCURLY = new token(10);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_EQUAL = new token(11);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_LT = new token(12);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_GT = new token(13);
        /// <summary>
        /// Tags continue consecutively from 14 through 29 for the remaining symbol cases, each
        /// again a single shared instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_SEMICOLON = new token(14);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_LPAR = new token(15);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_RPAR = new token(16);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_LBRACK = new token(17);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_RBRACK = new token(18);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_PLUS = new token(19);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_MINUS = new token(20);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_MULT = new token(21);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_FSLASH = new token(22);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_COMMA = new token(23);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_ASSIGN = new token(24);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_NOTEQUAL = new token(25);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_LE = new token(26);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_GE = new token(27);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_DOT = new token(28);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_DOTDOT = new token(29);
        /// <summary>
        /// T_EOF is built with tag 205 rather than 30, so the tag values are not contiguous: they
        /// run 0 to 29 and then jump to 205. Any lookup indexed by tag must reach 205 to include
        /// this case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly token _unique_T_EOF = new token(205);
    }

    /// <summary>
    /// The table properties below do not store data; each read forwards to the array held by
    /// ParserBootstrap.Parser. They return that array directly, so anything a caller writes into it is
    /// seen by every later parse.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] _fsyacc_gotos => ParserBootstrap.Parser.Gotos;
                    
    /// <summary>
    /// Like _fsyacc_gotos, this forwards on every read and returns the holder's array itself.
    /// Writing into it therefore changes what every later parse sees.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] _fsyacc_sparseGotoTableRowOffsets => ParserBootstrap.Parser.SparseGotoTableRowOffsets;
                    
    /// <summary>
    /// Forwarded in the same way. It pairs with the row-offset array on the next property, and both
    /// come from the same holder on each access.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] _fsyacc_stateToProdIdxsTableElements => ParserBootstrap.Parser.StateToProdIdxsTableElements;
                    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] _fsyacc_stateToProdIdxsTableRowOffsets => ParserBootstrap.Parser.StateToProdIdxsTableRowOffsets;
                    
    /// <summary>
    /// Returns a literal on every read instead of forwarding to ParserBootstrap.Parser as the array
    /// properties do. Changes to the arrays held there leave this value unchanged.
    /// </summary>
    public static int _fsyacc_action_rows
    {
        [DebuggerNonUserCode]
        get { return 2532; }
    }
                    
    /// <summary>
    /// Action table elements and their row offsets on the next property are both read through
    /// ParserBootstrap.Parser, so a caller that reads both sees whatever arrays the holder returns
    /// at that moment.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] _fsyacc_actionTableElements => ParserBootstrap.Parser.ActionTableElements;
                    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] _fsyacc_actionTableRowOffsets => ParserBootstrap.Parser.ActionTableRowOffsets;
                    
    /// <summary>
    /// Forwarded on each read like the other tables. The returned array is shared, not copied here.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] _fsyacc_reductionSymbolCounts => ParserBootstrap.Parser.ReductionSymbolCounts;
                    
    /// <summary>
    /// Also forwarded unchanged. This holds production-to-nonterminal data read by the interpreter
    /// during reductions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] _fsyacc_productionToNonTerminalTable => ParserBootstrap.Parser.ProductionToNonTerminalTable;
                    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] _fsyacc_immediateActions => ParserBootstrap.Parser.ImmediateActions;
                    
    /// <summary>
    /// Forwarded as a Lazy, so reading this property does not build the semantic action functions.
    /// The array is created on the first read of Value and returned again on later reads of that
    /// same Lazy.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Lazy<Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>[]> _fsyacc_reductions => ParserBootstrap.Parser.SemanticActions;
                    
    /// <summary>
    /// The Tables&lt;Parser.token&gt; value that engine and start interpret. Because this getter
    /// also forwards, each call to engine or start fetches it again from ParserBootstrap.Parser.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharp.Text.Parsing.Tables<Parser.token> tables => ParserBootstrap.Parser.ParseTables;

    /// <summary>
    /// Runs the table interpreter from a caller-chosen start state and returns its result untyped.
    /// CompilationArgumentCounts marks lexer, lexbuf and startState as three separate curried
    /// arguments for F# callers.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    public static object engine<a>(Microsoft.FSharp.Core.FSharpFunc<FSharp
  .Text
  .Lexing
  .LexBuffer<a>,
    Parser
  .token>
  lexer,
                                   FSharp.Text.Lexing.LexBuffer<a> lexbuf,
                                   int startState) => tables.Interpret<a>(lexer, lexbuf, startState);

    /// <summary>
    /// Same as engine with start state fixed at 0, then casts the untyped result to
    /// ParserHelper.ParseResultContainer. A result of any other type makes the cast throw
    /// InvalidCastException, and a null result comes back as null.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static ParserHelper.ParseResultContainer start<a>(Microsoft
  .FSharp
  .Core
  .FSharpFunc<FSharp.Text.Lexing.LexBuffer<a>,
    token>
  lexer,
                                                             FSharp.Text.Lexing
                                                               .LexBuffer<a>
                                                               lexbuf) =>
    ((ParserHelper.ParseResultContainer)tables.Interpret<a>(lexer, lexbuf, 0));
}
