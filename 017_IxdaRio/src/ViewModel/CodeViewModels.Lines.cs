/*
 * Turns a stretch of an object's source text into numbered code lines for display.
 * SourceContainers scans the characters once and yields typed pieces: line breaks, blanks,
 * comments, literals, word operators, keywords, punctuation and identifiers, each tagged with its
 * line. A name not preceded by a dot or :: is resolved against the symbol index at the node path.
 * fragmentCodeLines clamps the fragment's range, strips the indentation all its lines share,
 * groups the pieces into lines, and numbers each line both within the object and within the
 * procedure. ProcedureBody2CodeLines and Expression2CodeLines choose the fragment to show.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using static Vallavan.Basis.Text;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
    /// <summary>
    /// Matched case-insensitively, so Begin and BEGIN are both keywords; true, false and the word
    /// operators are checked before this set.
    /// </summary>
    static readonly HashSet<string> codeKeywords = new(StringComparer.OrdinalIgnoreCase)
    {
        "begin", "end", "if", "then", "else", "case", "of", "for", "foreach", "to", "downto", "do", "while", "repeat", "until",
        "exit", "with", "var", "procedure", "local", "internal", "protected", "trigger", "event", "asserterror", "continue",
    };

    /// <summary>
    /// Word operators are matched without case, and before keywords, so a name such as DIV becomes
    /// an operator piece.
    /// </summary>
    static readonly HashSet<string> textOperators = new(StringComparer.OrdinalIgnoreCase) { "and", "or", "not", "xor", "div", "mod", "in", "is", "as" };

    /// <summary>
    /// The code pieces of source[start, stop): blanks, line breaks, comments (one per line),
    /// literals, operators, punctuation, keywords and identifiers. Names are resolved at the node
    /// path; a name after a dot or :: is a member and is left unresolved here.
    /// </summary>
    internal static IEnumerable<Container> SourceContainers(string source, int start, int stop, int firstLine, NodePath nodePath, Vallavan.Index.WorkspaceSymbolIndex index)
    {
        // The current line stamped on every piece. It advances at each line break, including
        // breaks inside block comments.
        int line = firstLine;
        int i = start;
        // Set by a dot or ::. Literals, identifiers and other operators clear it, but blanks,
        // breaks and comments leave it as is, so in "a . b" the name b still counts as a member.
        bool afterMemberAccess = false;
        Position at(int s, int e) => new Position(line, 0, s, e);
        while (i < stop)
        {
            char c = source[i];
            int s = i;
            if (c == '\r' || c == '\n')
            {
                // CRLF is one newline piece two characters wide; a lone CR or LF is one character
                // wide.
                i += c == '\r' && i + 1 < stop && source[i + 1] == '\n' ? 2 : 1;
                yield return Container.NewNewlineContainer(at(s, i));
                line++;
                continue;
            }
            // A run of blanks stops before a line break, so each break still gets its own piece.
            if (char.IsWhiteSpace(c))
            {
                while (i < stop && char.IsWhiteSpace(source[i]) && source[i] != '\r' && source[i] != '\n') i++;
                yield return Container.NewBlanksContainer(at(s, i));
                continue;
            }
            // A line comment runs up to the break but does not include it.
            if (c == '/' && i + 1 < stop && source[i + 1] == '/')
            {
                while (i < stop && source[i] != '\r' && source[i] != '\n') i++;
                yield return Container.NewCommentContainer(at(s, i));
                continue;
            }
            if (c == '{' || (c == '/' && i + 1 < stop && source[i + 1] == '*'))
            {
                // A block comment is cut at each line break, so every line keeps its own comment piece.
                string close = c == '{' ? "}" : "*/";
                i += c == '{' ? 1 : 2;
                int pieceStart = s;
                // The scan moves to the closing marker; if the comment is unclosed, it runs on to
                // stop.
                while (i < stop && string.CompareOrdinal(source, i, close, 0, close.Length) != 0)
                {
                    if (source[i] == '\r' || source[i] == '\n')
                    {
                        yield return Container.NewCommentContainer(at(pieceStart, i));
                        int nl = i;
                        i += source[i] == '\r' && i + 1 < stop && source[i + 1] == '\n' ? 2 : 1;
                        yield return Container.NewNewlineContainer(at(nl, i));
                        line++;
                        pieceStart = i;
                        continue;
                    }
                    i++;
                }
                // Clamped so that an unclosed comment ends at stop. For example, "{ab" with stop 3
                // gives i = 3, and min(3, 4) is 3.
                i = Math.Min(stop, i + close.Length);
                yield return Container.NewCommentContainer(at(pieceStart, i));
                continue;
            }
            if (c == '\'')
            {
                i++;
                while (i < stop)
                {
                    // A quote ends the literal unless another quote follows it; a doubled quote is
                    // skipped as one escaped character. For example, 'it''s' is one literal, and
                    // an unclosed one runs to stop.
                    if (source[i] == '\'' && (i + 1 >= stop || source[i + 1] != '\'')) { i++; break; }
                    i += source[i] == '\'' ? 2 : 1;
                }
                yield return Container.NewTextLiteralContainer(at(s, i));
                afterMemberAccess = false;
                continue;
            }
            if (char.IsDigit(c))
            {
                while (i < stop && char.IsDigit(source[i])) i++;
                // A fraction is taken only when a digit follows the dot, so in 1..5 the 1 is a
                // number and .. becomes a range operator.
                if (i + 1 < stop && source[i] == '.' && char.IsDigit(source[i + 1]))
                {
                    i++;
                    while (i < stop && char.IsDigit(source[i])) i++;
                }
                bool isDateTime = false;
                // A D, T or DT suffix marks a date or time literal only when no letter or digit
                // follows it. 0D and 0DT are literals, but in 5Days the 5 is numeric and Days is
                // an identifier.
                if (i < stop && (source[i] == 'D' || source[i] == 'd' || source[i] == 'T' || source[i] == 't') && (i + 1 >= stop || !char.IsLetterOrDigit(source[i + 1]) || ((source[i + 1] == 'T' || source[i + 1] == 't') && (i + 2 >= stop || !char.IsLetterOrDigit(source[i + 2])))))
                {
                    i += i + 1 < stop && (source[i + 1] == 'T' || source[i + 1] == 't') ? 2 : 1;
                    isDateTime = true;
                }
                yield return isDateTime ? Container.NewDateTimeLiteralContainer(at(s, i)) : Container.NewNumericLiteralContainer(at(s, i));
                afterMemberAccess = false;
                continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '"')
            {
                string name;
                // A quoted name runs to its closing quote or to the line's end, and the quotes are
                // not part of the name.
                if (c == '"')
                {
                    i++;
                    while (i < stop && source[i] != '"' && source[i] != '\r' && source[i] != '\n') i++;
                    name = source.Substring(s + 1, i - s - 1);
                    if (i < stop && source[i] == '"') i++;
                }
                else
                {
                    while (i < stop && (char.IsLetterOrDigit(source[i]) || source[i] == '_')) i++;
                    name = source.Substring(s, i - s);
                }
                var p = at(s, i);
                // Quoted names are never classed as booleans, operators or keywords, so "begin" in
                // quotes stays an identifier.
                if (c != '"' && (string.Equals(name, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "false", StringComparison.OrdinalIgnoreCase)))
                    yield return Container.NewBooleanLiteralContainer(p);
                else if (c != '"' && textOperators.Contains(name))
                    yield return Container.NewTextOperatorContainer(p);
                else if (c != '"' && codeKeywords.Contains(name))
                    yield return Container.NewKeywordContainer(p);
                else
                {
                    var id = new Identifier(name, p);
                    // A member name after a dot or :: stays unresolvable here; other names are
                    // resolved by IdentifierOrBreakContainer through the index and node path.
                    yield return afterMemberAccess
                        ? Container.NewIdentifierContainer(p, id, DeclarationReference.NewUnresolvableReference(id, null))
                        : IdentifierOrBreakContainer(index, nodePath, id);
                }
                afterMemberAccess = false;
                continue;
            }
            // Operators and punctuation.
            string two = i + 1 < stop ? source.Substring(i, 2) : "";
            // Compound assignments are one piece, and so is :=.
            if (two == ":=" || two == "+=" || two == "-=" || two == "*=" || two == "/=")
            {
                i += 2;
                yield return Container.NewAssignOperatorContainer(at(s, i));
            }
            else if (two == "::")
            {
                i += 2;
                yield return Container.NewSymbolOperatorContainer(at(s, i));
                // :: sets member access and skips the reset below.
                afterMemberAccess = true;
                continue;
            }
            else if (two == ".." || two == "<>" || two == "<=" || two == ">=")
            {
                // The range operator .. is caught here, so it does not set member access the way a
                // lone dot does.
                i += 2;
                yield return Container.NewSymbolOperatorContainer(at(s, i));
            }
            else if (c == '.')
            {
                i++;
                yield return Container.NewDotOperatorContainer(at(s, i));
                afterMemberAccess = true;
                continue;
            }
            else
            {
                i++;
                var p = at(s, i);
                // Any other single character, such as +, = or <, becomes a symbol operator piece.
                yield return c switch
                {
                    ';' => Container.NewSemicolonContainer(p),
                    ':' => Container.NewColonContainer(p),
                    ',' => Container.NewCommaContainer(p),
                    '(' or ')' or '[' or ']' => Container.NewBracketContainer(p),
                    _ => Container.NewSymbolOperatorContainer(p),
                };
            }
            // Reached after assignments, two-character symbols and punctuation, all of which end
            // any member access.
            afterMemberAccess = false;
        }
    }

    /// <summary>The number of leading spaces/tabs every non-blank line of source[start, stop) shares.</summary>
    static int commonIndent(string source, int start, int stop)
    {
        // int.MaxValue means no non-blank line has been seen yet, and in that case the result is
        // 0.
        int best = int.MaxValue;
        int i = start;
        while (i < stop)
        {
            int lineStart = i;
            while (i < stop && (source[i] == ' ' || source[i] == '\t')) i++;
            int indent = i - lineStart;
            // Lines holding only spaces or tabs do not count. For example, "    a", "  " and "  b"
            // give 2.
            bool blank = i >= stop || source[i] == '\r' || source[i] == '\n';
            while (i < stop && source[i] != '\n') i++;
            i++;
            if (!blank) best = Math.Min(best, indent);
        }
        return best == int.MaxValue ? 0 : best;
    }

    /// <summary>The 1-based line of the source that holds the index.</summary>
    static int lineOf(string source, int index)
    {
        int line = 1;
        for (int i = 0; i < index && i < source.Length; i++)
            if (source[i] == '\n') line++;
        return line;
    }

    /// <summary>
    /// The code lines of a fragment of the shown object's source: its pieces, without the
    /// indentation all its lines share, numbered in the object and from procedureOffsetLineNo + 1.
    /// </summary>
    static IEnumerable<CodeLine> fragmentCodeLines(IAppWorkspace session, CodeFragment fragment, NodePath nodePath, bool showComments, int procedureOffsetLineNo)
    {
        var source = fragment.source;
        // The range is clamped into the source with stop never below start. For example, a range
        // of 5 to 3 becomes empty and yields no lines.
        int start = Math.Max(0, Math.Min(fragment.Range.StartIndex, source.Length));
        int stop = Math.Max(start, Math.Min(fragment.Range.StopIndex, source.Length));
        if (stop <= start)
            return Enumerable.Empty<CodeLine>();
        int firstLine = lineOf(source, start);
        var pipeline = new PipeLine(session, nodePath, fragment);
        // The pieces are listed so that the scan runs only once before indentation and grouping.
        var containers = SourceContainers(source, start, stop, firstLine, nodePath, session.SymbolIndex).ToList();
        // The shared indent is passed to addIdention along with the pieces.
        var indented = addIdention(pipeline, commonIndent(source, start, stop), containers);
        var lines = codeLinesAux(pipeline, showComments, indented, start).ToList();
        // Line numbers are counted on from the fragment start, so the source is read once.
        int n = 0, line = firstLine, counted = start;
        foreach (var codeLine in lines)
        {
            n++;
            // counted only moves forward, so lines must come in increasing start order;
            // objectLineNo is then the 1-based source line of each line's start.
            for (; counted < codeLine.absoluteStartIndex && counted < source.Length; counted++)
                if (source[counted] == '\n') line++;
            codeLine.objectLineNo = line;
            codeLine.procedureLineNo = procedureOffsetLineNo + n;
        }
        return lines;
    }

    public abstract partial class Container
    {
        /// <summary>
        /// The code lines of a procedure or trigger body in the shown object's source: the lines
        /// between the begin and end markers (the whole body when it sits on their lines); none
        /// when the object has no source text.
        /// </summary>
        public static IEnumerable<CodeLine> ProcedureBody2CodeLines(IAppWorkspace session, Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>> body,
            NodePath nodePath, bool showComments, int procedureOffsetLineNo)
        {
            var source = session.Source;
            var positions = body.Item3;
            if (string.IsNullOrEmpty(source) || positions.IsDefaultOrEmpty)
                return Enumerable.Empty<CodeLine>();
            // The first and last positions are taken as the body's begin and end markers.
            var begin = positions[0];
            var end = positions[positions.Length - 1];
            CodeFragment fragment;
            if (positions.Length == 2 && StringTokenization.TrimForwardOverNewline(source, begin.StopIndex) != -1 && end.StartIndex <= source.Length)
                fragment = CodeFragment.OfBody(source, positions);
            else
                fragment = new CodeFragment(source, new StringRange(begin.StopIndex, Math.Min(source.Length, Math.Max(begin.StopIndex, end.StartIndex))), begin.Line);
            return fragmentCodeLines(session, fragment, nodePath, showComments, procedureOffsetLineNo);
        }

        /// <summary>The code lines of an expression (a property value) in the shown object's source.</summary>
        public static IEnumerable<CodeLine> Expression2CodeLines(IAppWorkspace session, Position expressionPosition, Expression expression, NodePath nodePath, bool showComments)
        {
            var source = session.Source;
            // Nothing is shown when there is no source or the expression ends past it.
            if (string.IsNullOrEmpty(source) || expressionPosition.StopIndex > source.Length)
                return Enumerable.Empty<CodeLine>();
            // An offset of 0 makes the procedure line numbers start at 1.
            return fragmentCodeLines(session, CodeFragment.OfExpression(source, expressionPosition, expression), nodePath, showComments, 0);
        }
    }
}
