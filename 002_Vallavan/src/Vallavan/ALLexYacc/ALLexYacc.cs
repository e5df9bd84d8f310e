/*
 * Connects the generated lexer to the rest of the parser through an error record that implements
 * IParseError, a Parser singleton whose accessor checks static initialization, function objects
 * that adapt Lexer.tokenize to FSharpFunc, and two helpers. LexYaccParseError stores the token,
 * message, optional exception, offset and diagnostic text at construction and serves them through
 * explicit IParseError members. AppendFieldLine is the formatter that LongMessage uses, and
 * CreateSpanPosition builds a span from an offset and a source length.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using FSharp.Text.Lexing;
using Microsoft.FSharp.Core;
using Vallavan.ALParser.Common;
using Vallavan.Basis;
using Vallavan.Syntax;
using Parser = Vallavan.ALLexYacc.ALLexYacc.Parser;

namespace Vallavan.ALLexYacc;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static class ALLexYacc {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class LexYaccParseError : IParseError {
        /// <summary>
        /// Factory that passes every argument unchanged to the constructor.
        /// </summary>
        [DebuggerNonUserCode]
        public static LexYaccParseError NewLexYaccParseError(FSharpOption<string> Token,
            string Message,
            FSharpOption<Exception> Exception,
            int ErrorRelativeOffset,
            string DiagnosticMessage
        ) {
            return new LexYaccParseError(Token, Message, Exception, ErrorRelativeOffset, DiagnosticMessage);
        }

        public LexYaccParseError(FSharpOption<string> Token,
            string Message,
            FSharpOption<Exception> Exception,
            int ErrorRelativeOffset,
            string DiagnosticMessage
        ) {
            this.Token = Token;
            this.Message = Message;
            // The Exception argument is stored as InnerException, and IParseError exposes it
            // through Exception().
            InnerException = Exception;
            this.ErrorRelativeOffset = ErrorRelativeOffset;
            this.DiagnosticMessage = DiagnosticMessage;
        }

        internal FSharpOption<string> Token;
        internal string Message;
        internal FSharpOption<Exception> InnerException;
        internal int ErrorRelativeOffset;
        internal string DiagnosticMessage;

        /// <summary>
        /// Ignores the message argument and instead lists the diagnostic text, offset, token and
        /// exception one per line, after a leading blank line.
        /// </summary>
        string IParseError.LongMessage(string message) {
            var sb = new StringBuilder();

            sb.AppendLine();

            // The diagnostic text is prefixed with CRLF so that it starts on the line below its
            // label.
            AppendFieldLine(sb, "DiagnosticMessage", $"\r\n{DiagnosticMessage}");
            AppendFieldLine(sb, "ErrorRelativeOffset", ErrorRelativeOffset);
            AppendFieldLine(sb, "Token", Token);
            AppendFieldLine(sb, nameof(Exception), InnerException);

            return sb.ToString();
        }

        string IParseError.ShortMessage() => $"{Message} (offset {ErrorRelativeOffset})";

        /// <summary>
        /// At runtime a None option is null, so a missing token yields an empty string instead of
        /// dereferencing null.
        /// </summary>
        string IParseError.Fragment() => Token != null ? Token.Value : string.Empty;

        int IParseError.Position() => ErrorRelativeOffset;

        FSharpOption<Exception> IParseError.Exception() => InnerException;

        void IParseError.Write(ILogWriter writer) {
            writer.Eq(nameof(Message), Message);
            writer.Eq(nameof(ErrorRelativeOffset), ErrorRelativeOffset);
            writer.Eq(nameof(Token), Token);
            writer.Eq(nameof(DiagnosticMessage), DiagnosticMessage);
            // The exception is written only when present, whereas Token is written as the option
            // value itself.
            if (InnerException != null)
                writer.Eq(nameof(Exception), InnerException.Value);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class Parser {
        /// <summary>
        /// InitState is 1 once static initialization has run; Instance checks it before handing out
        /// this shared object and calls FailStaticInit if it is below 1.
        /// </summary>
        internal static Parser instance = new();
        internal static int InitState = 1;

        public static Parser Instance {
            get {
                if (InitState < 1) LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                return instance;
            }
        }
    }

    /// <summary>
    /// Wraps Lexer.tokenize as an F# function value so it can be passed wherever an FSharpFunc is
    /// expected; LexBufferTokenizerAlt and LexBufferTokenizerLast below do exactly the same.
    /// </summary>
    [Serializable]
    internal sealed class LexBufferTokenizer : FSharpFunc<LexBuffer<char>, Vallavan.Syntax.Parser.token> {
        /// <summary>
        /// One shared instance is enough because the class holds no state.
        /// </summary>
        internal static readonly LexBufferTokenizer Singleton = new LexBufferTokenizer();

        public override Vallavan.Syntax.Parser.token Invoke(LexBuffer<char> lexbuf) {
            return Lexer.tokenize(lexbuf);
        }
    }

    [Serializable]
    internal sealed class LexBufferTokenizerAlt : FSharpFunc<LexBuffer<char>, Vallavan.Syntax.Parser.token> {
        internal static readonly LexBufferTokenizerAlt Singleton = new LexBufferTokenizerAlt();

        public override Vallavan.Syntax.Parser.token Invoke(LexBuffer<char> lexbuf) {
            return Lexer.tokenize(lexbuf);
        }
    }

    [Serializable]
    internal sealed class LexBufferTokenizerLast : FSharpFunc<LexBuffer<char>, Vallavan.Syntax.Parser.token> {
        internal static readonly LexBufferTokenizerLast Singleton = new LexBufferTokenizerLast();

        public override Vallavan.Syntax.Parser.token Invoke(LexBuffer<char> lexbuf) {
            return Lexer.tokenize(lexbuf);
        }
    }

    /// <summary>
    /// Writes one indented "field = value" line; a null field name writes nothing at all.
    /// </summary>
    internal static void AppendFieldLine<T>(StringBuilder sb, string field, T value) {
        if (field != null) {
            sb.Append($"  {field} = ").AppendLine(StringTypeExtensions.__n7212102d2c51be219729f2b3(value));
        }
    }

    /// <summary>
    /// Builds a span that starts at offset and ends at the last character of source, taking line
    /// and column from a Position built with all zeros. For example, source "abc" at offset 10
    /// gives 10 and 12 as the last two values; an empty source gives an end one below the start.
    /// </summary>
    internal static Vallavan.Syntax.Position CreateSpanPosition(string source, int offset, Unit unitVar0) {
        var mkPos1 = new Vallavan.Syntax.Position(0, 0, 0, 0);
        return new Vallavan.Syntax.Position(mkPos1.Line, mkPos1.Column, offset, offset + source.Length - 1);
    }
}
