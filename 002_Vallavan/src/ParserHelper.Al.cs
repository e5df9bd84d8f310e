using System;
using System.Collections.Immutable;
using FSharp.Text.Lexing;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Position = Vallavan.Syntax.Position;

/// <summary>
/// The AL half of the parser helpers: positions of the symbols of a rule, the parse state kept in
/// the lex buffer, the result of the start rule and the syntax-error exception.
/// </summary>
public static partial class ParserHelper
{
    /// <summary>The AlParseState stored in the lex buffer of the running parse.</summary>
    internal static AlParseState StateOf(IParseState parseState) =>
        (AlParseState)((LexBuffer<char>)parseState.ParserLocalStore["LexBuffer"]).BufferLocalStore["AlParseState"];

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class TokenPosition
    {
        /// <summary>
        /// The position of the index-th symbol of the rule being reduced: line and column of its
        /// start, and its first and last character as offsets in the parsed text plus the offset
        /// the parse started at. The symbol name only documents the call.
        /// </summary>
        public static Position Of(int index, string symbol, IParseState parseState)
        {
            FSharp.Text.Lexing.Position start = parseState.InputStartPosition(index);
            FSharp.Text.Lexing.Position end = parseState.InputEndPosition(index);
            int offset = StateOf(parseState).offset;
            return new Position(start.pos_lnum, start.Column, offset + start.pos_cnum, offset + end.pos_cnum - 1);
        }

        /// <summary>
        /// The position of a symbol that starts or ends an object, taken after
        /// SetCompilationUnitOffset: offsets count from the start of the whole text.
        /// </summary>
        public static Position OfAbsolute(int index, string symbol, IParseState parseState) => Of(index, symbol, parseState);
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class TokenPositions
    {
        public static ImmutableArray<Position> Of(int i1, string s1, IParseState parseState) =>
            ImmutableArray.Create(TokenPosition.Of(i1, s1, parseState));

        public static ImmutableArray<Position> Of(int i1, string s1, int i2, string s2, IParseState parseState) =>
            ImmutableArray.Create(TokenPosition.Of(i1, s1, parseState), TokenPosition.Of(i2, s2, parseState));

        public static ImmutableArray<Position> Of(int i1, string s1, int i2, string s2, int i3, string s3, IParseState parseState) =>
            ImmutableArray.Create(TokenPosition.Of(i1, s1, parseState), TokenPosition.Of(i2, s2, parseState), TokenPosition.Of(i3, s3, parseState));

        public static ImmutableArray<Position> Of(int i1, string s1, int i2, string s2, int i3, string s3, int i4, string s4, IParseState parseState) =>
            ImmutableArray.Create(TokenPosition.Of(i1, s1, parseState), TokenPosition.Of(i2, s2, parseState), TokenPosition.Of(i3, s3, parseState),
                TokenPosition.Of(i4, s4, parseState));

        public static ImmutableArray<Position> Of(int i1, string s1, int i2, string s2, int i3, string s3, int i4, string s4, int i5, string s5,
            IParseState parseState) =>
            ImmutableArray.Create(TokenPosition.Of(i1, s1, parseState), TokenPosition.Of(i2, s2, parseState), TokenPosition.Of(i3, s3, parseState),
                TokenPosition.Of(i4, s4, parseState), TokenPosition.Of(i5, s5, parseState));

        public static ImmutableArray<Position> Of(int i1, string s1, int i2, string s2, int i3, string s3, int i4, string s4, int i5, string s5,
            int i6, string s6, IParseState parseState) =>
            ImmutableArray.Create(TokenPosition.Of(i1, s1, parseState), TokenPosition.Of(i2, s2, parseState), TokenPosition.Of(i3, s3, parseState),
                TokenPosition.Of(i4, s4, parseState), TokenPosition.Of(i5, s5, parseState), TokenPosition.Of(i6, s6, parseState));
    }

    /// <summary>Records where the object whose header is being reduced starts (its first symbol).</summary>
    public static void SetCompilationUnitOffset(IParseState parseState)
    {
        AlParseState state = StateOf(parseState);
        state.compilationUnitOffset = state.offset + parseState.InputStartPosition(1).pos_cnum;
    }

    public static void SetNamespaceDeclaration(FSharpList<Identifier> nameParts, IParseState parseState) =>
        StateOf(parseState).namespaceDeclaration = FSharpOption<QualifiedName>.Some(new QualifiedName(ImmutableArray.CreateRange(nameParts)));

    public static void AddUsingDirective(FSharpList<Identifier> nameParts, IParseState parseState)
    {
        AlParseState state = StateOf(parseState);
        state.usingDirectives = ListModule.Append(state.usingDirectives,
            FSharpList<QualifiedName>.Cons(new QualifiedName(ImmutableArray.CreateRange(nameParts)), FSharpList<QualifiedName>.Empty));
    }

    /// <summary>A dotnet declaration has no name of its own: it is named after the file it stands in.</summary>
    public static string DotNetName(IParseState parseState)
    {
        AlParseState state = StateOf(parseState);
        return state.fileName != null ? System.IO.Path.GetFileNameWithoutExtension(state.fileName.Value) : "DotNet";
    }

    /// <summary>The value of the start rule: a whole file, one property or one expression.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ParseResultContainer
    {
        public static class Tags
        {
            public const int CompilationUnit = 0;
            public const int Property = 1;
            public const int Expression = 2;
        }

        public abstract int Tag { get; }

        public bool IsCompilationUnit => Tag == Tags.CompilationUnit;

        public bool IsProperty => Tag == Tags.Property;

        public bool IsExpression => Tag == Tags.Expression;

        public static ParseResultContainer NewCompilationUnit(FSharpOption<QualifiedName> item1, FSharpList<QualifiedName> item2, FSharpList<AlObject> item3) =>
            new CompilationUnit(item1, item2, item3);

        public static ParseResultContainer NewProperty(Vallavan.Syntax.Property item) => new Property(item);

        public static ParseResultContainer NewExpression(Vallavan.Syntax.Expression item) => new Expression(item);

        [Serializable]
        public sealed class CompilationUnit : ParseResultContainer
        {
            internal CompilationUnit(FSharpOption<QualifiedName> item1, FSharpList<QualifiedName> item2, FSharpList<AlObject> item3)
            {
                Item1 = item1;
                Item2 = item2;
                Item3 = item3;
            }

            public override int Tag => Tags.CompilationUnit;

            public FSharpOption<QualifiedName> Item1 { get; }

            public FSharpList<QualifiedName> Item2 { get; }

            public FSharpList<AlObject> Item3 { get; }
        }

        [Serializable]
        public sealed class Property : ParseResultContainer
        {
            internal Property(Vallavan.Syntax.Property item) => Item = item;

            public override int Tag => Tags.Property;

            public Vallavan.Syntax.Property Item { get; }
        }

        [Serializable]
        public sealed class Expression : ParseResultContainer
        {
            internal Expression(Vallavan.Syntax.Expression item) => Item = item;

            public override int Tag => Tags.Expression;

            public Vallavan.Syntax.Expression Item { get; }
        }
    }

    /// <summary>A syntax error: the parser's context at the token it could not take.</summary>
    [Serializable]
    public class ParseException<tok> : Exception
    {
        public ParseException(ParseErrorContext<tok> context) : base(context.Message) => Context = context;

        public ParseErrorContext<tok> Context { get; }
    }

    /// <summary>
    /// The state of one AL parse, kept in the lex buffer under "AlParseState": the source text, the
    /// offset its positions start at, the namespace and using directives met, and the conditional
    /// compilation state (defined symbols, open #if blocks, directives met, code skipped).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class AlParseState
    {
        /// <summary>An open #if block: whether the text around it is active and whether a branch was taken.</summary>
        private sealed class Conditional
        {
            internal bool OuterActive;
            internal bool BranchTaken;
        }

        private readonly System.Collections.Generic.Stack<Conditional> conditionals = new System.Collections.Generic.Stack<Conditional>();
        private int skipStart;

        public AlParseState(int offset, FSharpSet<PreprocessorSymbol> symbols, FSharpList<CompilerDirective> compilerDirectives)
        {
            this.offset = offset;
            this.symbols = symbols;
            this.compilerDirectives = ListModule.Reverse(compilerDirectives);
        }

        public string fullSourceText { get; set; } = string.Empty;

        public FSharpOption<string> fileName { get; set; }

        public int offset { get; set; }

        public int compilationUnitOffset { get; set; }

        public FSharpOption<QualifiedName> namespaceDeclaration { get; set; }

        public FSharpList<QualifiedName> usingDirectives { get; set; } = FSharpList<QualifiedName>.Empty;

        public FSharpSet<PreprocessorSymbol> symbols { get; set; }

        /// <summary>The directives met, last first.</summary>
        public FSharpList<CompilerDirective> compilerDirectives { get; set; }

        /// <summary>The regions left out by conditional compilation, last first.</summary>
        public FSharpList<SkippedCode> skippedCode { get; set; } = FSharpList<SkippedCode>.Empty;

        /// <summary>The state a file of a module starts in: the module's symbols and extra directives.</summary>
        public static AlParseState ObjectConditionalState(int offset, FSharpSet<PreprocessorSymbol> symbols, FSharpList<CompilerDirective> compilerDirectives) =>
            new AlParseState(offset, symbols, compilerDirectives);

        /// <summary>A state with no symbols defined.</summary>
        public static AlParseState Create(int offset) =>
            new AlParseState(offset, SetModule.Empty<PreprocessorSymbol>(), FSharpList<CompilerDirective>.Empty);

        private bool Evaluate(ConditionalDirectiveExpression expression) => expression switch
        {
            ConditionalDirectiveExpression.Symbol s => symbols.Contains(s.Item),
            ConditionalDirectiveExpression.Bracketed b => Evaluate(b.Item),
            ConditionalDirectiveExpression.Or o => Evaluate(o.Item1) || Evaluate(o.Item2),
            ConditionalDirectiveExpression.And a => Evaluate(a.Item1) && Evaluate(a.Item2),
            ConditionalDirectiveExpression.Not n => !Evaluate(n.Item),
            _ => false,
        };

        /// <summary>
        /// Applies a directive met in the given lexer state and returns the state the text after it
        /// is in. #if/#elif/#else/#endif open, switch and close conditional blocks; #define and #undef
        /// change the symbols in active text; #region, #endregion and #pragma change nothing. Text
        /// that goes from active to skipped and back is recorded as skipped code.
        /// </summary>
        public PrecompilationState CompilerDirectiveTransition(CompilerDirective directive, PrecompilationState current,
            FSharpValueOption<FSharp.Text.Lexing.Position> startPos, FSharpValueOption<FSharp.Text.Lexing.Position> endPos)
        {
            compilerDirectives = FSharpList<CompilerDirective>.Cons(directive, compilerDirectives);
            bool active = current.IsTokenize;
            bool next = active;
            switch (directive)
            {
            case CompilerDirective.If @if:
                conditionals.Push(new Conditional { OuterActive = active });
                next = active && Evaluate(@if.Item1);
                conditionals.Peek().BranchTaken = next;
                break;
            case CompilerDirective.Elif elif when conditionals.Count > 0:
            {
                Conditional c = conditionals.Peek();
                next = c.OuterActive && !c.BranchTaken && Evaluate(elif.Item1);
                c.BranchTaken |= next;
                break;
            }
            case CompilerDirective.Else when conditionals.Count > 0:
            {
                Conditional c = conditionals.Peek();
                next = c.OuterActive && !c.BranchTaken;
                c.BranchTaken = true;
                break;
            }
            case CompilerDirective.Endif when conditionals.Count > 0:
                next = conditionals.Pop().OuterActive;
                break;
            case CompilerDirective.Define define when active:
                symbols = symbols.Add(define.Item1);
                break;
            case CompilerDirective.Undef undef when active:
                symbols = symbols.Remove(undef.Item1);
                break;
            }
            if (active && !next && endPos.IsValueSome)
                skipStart = endPos.Item.pos_cnum;
            else if (!active && next && startPos.IsValueSome)
                skippedCode = FSharpList<SkippedCode>.Cons(SkippedCode.NewSkippedCode(new CompilationUnitPosition(skipStart, startPos.Item.pos_cnum)), skippedCode);
            return next ? PrecompilationState.Tokenize : PrecompilationState.Skip;
        }
    }
}
