/*
 * Parses object source text with the object parser tables and turns any failure into a
 * ParseException. That exception carries a ParseError with the stop position, the last lexeme, up
 * to 200 characters of preceding source and the exception message. The file also reads an
 * ObjectDescriptor from the first line of a source: ObjectDescriptorFromSource cuts out that line,
 * and ParseObjectHeaderLine matches it against the header pattern, requiring three captured
 * values. ParseError is an immutable record whose equality, hashing and ordering cover all six
 * fields. Its ordering compares the line first and hands ties to CompareParseErrors, which
 * continues through column, offset and the three strings.
 */
namespace Vallavan.ObjectParser;

using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.RegularExpressions;
using FSharp.Text.Lexing;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Parser
{
    /// <summary>
    /// Starts the parser tables in state 0 and casts the result to NavObject. Every exception,
    /// whatever its type, is rewrapped as a ParseException.
    /// </summary>
    public static NavObject ParseObjectSource(string source)
    {
        var lexbuf = LexBuffer<char>.FromString(source);

        try
        {
            return (NavObject)global::ObjectParser.tables.Interpret<char>(ObjectTokenizeFunc.Instance, lexbuf, 0);
        }
        catch (Exception ex)
        {
            Exception ex2 = ex;
            string msg = ex2.Message;
            // EndPos is the end of the last lexeme read, which is where the parser gave up.
            FSharp.Text.Lexing.Position posSpan = lexbuf.EndPos;
            string near = new string(lexbuf.Lexeme);
            // Takes up to 200 characters ending at the error position: pos_cnum 150 gives
            // source[0..150), and pos_cnum 500 gives source[300..500). The end is clamped to the
            // source length.
            int ctxStart = Math.Max(0, (posSpan.pos_cnum - 200));
            int ctxEnd = Math.Min(posSpan.pos_cnum, source.Length);
            string context = source.Substring(ctxStart, (ctxEnd - ctxStart));
            // Column is pos_cnum minus pos_bol, the distance from the start of the line. The last
            // three arguments fill the token, near and context slots in that order. So Token holds
            // the lexeme, Near holds the preceding source window, and Context holds the exception
            // message, which ofException later searches for ShiftTokens.
            var pi = new Parser.ParseError(Convert.ToInt32(posSpan.pos_lnum), Convert.ToInt32((posSpan.pos_cnum - posSpan.pos_bol)), posSpan.pos_cnum, near, context, msg);
            
            // The original exception travels with the ParseError; ofException checks the inner
            // exception for a StatementParseException to decide how to build its diagnostic.
            throw new Parser.ParseException(pi, ex2);
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static Regex ObjectHeaderRegex => global::Diagnostics.ObjectHeaderPatterns.HeaderRegex;

    /// <summary>
    /// Expects a header line of at least 15 characters whose pattern match yields exactly three
    /// values. The second value is read with int.Parse, so it must be integer text.
    /// ObjectReference.TryCreate must accept the first two values, or the result is None.
    /// </summary>
    public static FSharpOption<ObjectDescriptor> ParseObjectHeaderLine(string h)
    {
        if (h.Length < 15)
        {
            return null;
        }

        FSharpList<string> list = Text.FailSafeGroupValues(ObjectHeaderRegex, h);
        if (list.Length != 3)
        {
            return null;
        }

        string item = ListModule.Item<string>(0, list);
        string item2 = ListModule.Item<string>(1, list);
        string item3 = ListModule.Item<string>(2, list);

        FSharpOption<ObjectReference> objectReference = ObjectReference.TryCreate(item, int.Parse(item2));
        if (objectReference is null)
        {
            return null;
        }

        return FSharpOption<ObjectDescriptor>.Some(new ObjectDescriptor(objectReference.Value, item3));
    }

    /// <summary>
    /// Runs only after CompareTo has found equal line numbers, so it starts at the column. The
    /// numeric fields decide first, then the strings compare ordinally, and each step returns at
    /// the first difference.
    /// </summary>
    internal static int CompareParseErrors(Parser.ParseError @this, Parser.ParseError obj, Unit unitVar)
    {
        int num = @this.columnNumber.CompareTo(obj.columnNumber);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = @this.offset.CompareTo(obj.offset);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = string.CompareOrdinal(@this.tokenText, obj.tokenText);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = string.CompareOrdinal(@this.nearText, obj.nearText);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        return string.CompareOrdinal(@this.contextText, obj.contextText);
    }

    /// <summary>
    /// Applies the same field order as CompareParseErrors and serves the IComparer overload of
    /// CompareTo.
    /// </summary>
    internal static int CompareParseErrorsWithComparer(Parser.ParseError @this, Parser.ParseError objTemp, Unit unitVar)
    {
        int num = @this.columnNumber.CompareTo(objTemp.columnNumber);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = @this.offset.CompareTo(objTemp.offset);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = string.CompareOrdinal(@this.tokenText, objTemp.tokenText);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = string.CompareOrdinal(@this.nearText, objTemp.nearText);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        return string.CompareOrdinal(@this.contextText, objTemp.contextText);
    }

    [Serializable]
    [Microsoft.FSharp.Core.SealedAttribute]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed partial class ObjectParser
    {
        internal Encoding encoding;

        /// <summary>
        /// Requires the first line break to sit at index 15 or later. A source with no line break,
        /// or whose first line is shorter, gives None even if later lines would match. The header
        /// passed on includes the trailing line break; for example, a break at index 20 gives a
        /// 21-character header.
        /// </summary>
        public FSharpOption<ObjectDescriptor> ObjectDescriptorFromSource(string source)
        {
            if (string.Equals(source, null) || source.Length < 15)
            {
                return null;
            }

            int num = source.IndexOf('\n');
            if (num < 15)
            {
                return null;
            }

            string h = source.Substring(0, num + 1);
            if (h.Length < 15)
            {
                return null;
            }

            return ParseObjectHeaderLine(h);
        }
    }

    [Serializable]
    internal sealed class ObjectTokenizeFunc : FSharpFunc<LexBuffer<char>, global::ObjectParser.token>
    {
        internal static readonly ObjectTokenizeFunc Instance = new ObjectTokenizeFunc();

        internal ObjectTokenizeFunc()
        {
        }

        /// <summary>
        /// Each token from ObjectLexer.tokenize goes through ObjectLexer.AdvanceLines, together
        /// with the buffer, before the parser receives it.
        /// </summary>
        public override global::ObjectParser.token Invoke(LexBuffer<char> lexbuf)
        {
            return ObjectLexer.AdvanceLines(ObjectLexer.tokenize(lexbuf), lexbuf);
        }
    }

    /// <summary>
    /// Position details of an object parse failure. The fields are set only in the constructor and
    /// read through the properties, so instances do not change after creation.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class ParseError : IEquatable<Parser.ParseError>, IStructuralEquatable, IComparable<Parser.ParseError>, IComparable, IStructuralComparable
    {
        internal int lineNumber;

        internal int columnNumber;

        internal int offset;

        internal string tokenText;

        internal string nearText;

        internal string contextText;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Line
        {
            [DebuggerNonUserCode]
            get
            {
                return lineNumber;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Column
        {
            [DebuggerNonUserCode]
            get
            {
                return columnNumber;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int AbsoluteOffset
        {
            [DebuggerNonUserCode]
            get
            {
                return offset;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Token
        {
            [DebuggerNonUserCode]
            get
            {
                return tokenText;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Near
        {
            [DebuggerNonUserCode]
            get
            {
                return nearText;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Context
        {
            [DebuggerNonUserCode]
            get
            {
                return contextText;
            }
        }

        /// <summary>
        /// DynamicDependency keeps all fields and properties of ParseError when the assembly is
        /// trimmed, so reflection-based formatting, such as that used by ToString, still finds
        /// them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.ParseError))]
        public ParseError(int line, int column, int absoluteOffset, string token, string near, string context)
        {
            lineNumber = line;
            columnNumber = column;
            offset = absoluteOffset;
            tokenText = token;
            nearText = near;
            contextText = context;
        }

        public override string ToString()
        {
            // %+A prints the record in F# structured form.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Parser.ParseError, string>>(new PrintfFormat<FSharpFunc<Parser.ParseError, string>, Unit, string, string, Parser.ParseError>("%+A")).Invoke(this);
        }

        public int CompareTo(Parser.ParseError obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = lineNumber;
                    int num2 = obj.lineNumber;
                    int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                    return num3 switch
                    {
                        < 0 => num3,
                        0 => Parser.CompareParseErrors(this, obj, null),
                        _ => num3,
                    };
                }

                return 1;
            }
            else if (obj != null)
            {
                return -1;
            }

            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object that is not a ParseError; a null
            // argument stays null and is handled as in the typed overload.
            return CompareTo((Parser.ParseError)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(ParseError), with ties on the line number resolved by
        /// CompareParseErrorsWithComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Parser.ParseError pe = (Parser.ParseError)obj;
            if (this != null)
            {
                if ((Parser.ParseError)obj != null)
                {
                    int num = lineNumber;
                    int num2 = pe.lineNumber;
                    int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                    return num3 switch
                    {
                        < 0 => num3,
                        0 => Parser.CompareParseErrorsWithComparer(this, pe, null),
                        _ => num3,
                    };
                }

                return 1;
            }
            else if ((Parser.ParseError)obj != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Folds the fields, from contextText back to lineNumber, into one value. Starting from h =
        /// 0, each step computes -1640531527 + (field + (h &lt;&lt; 6) + (h &gt;&gt; 2)) from the
        /// previous result h, and null strings count as 0. String hashes come from
        /// string.GetHashCode, which in .NET can differ between process runs.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }

            int num = 0;
            int num2 = -1640531527;
            string text = contextText;
            int num3;
            if (text == null)
            {
                num3 = 0;
            }
            else
            {
                num3 = text.GetHashCode();
            }

            // num is still 0 here, so this step reduces to the constant plus the hash of
            // contextText.
            int num4 = num2 + (num3 + ((num << 6) + (num >> 2)));
            int num5 = -1640531527;
            text = nearText;
            int num6;
            if (text == null)
            {
                num6 = 0;
            }
            else
            {
                num6 = text.GetHashCode();
            }

            int num7 = num5 + (num6 + ((num4 << 6) + (num4 >> 2)));
            int num8 = -1640531527;
            text = tokenText;
            int num9;
            if (text == null)
            {
                num9 = 0;
            }
            else
            {
                num9 = text.GetHashCode();
            }

            int num10 = num8 + (num9 + ((num7 << 6) + (num7 >> 2)));
            int num11 = -1640531527 + (offset + ((num10 << 6) + (num10 >> 2)));
            int num12 = -1640531527 + (columnNumber + ((num11 << 6) + (num11 >> 2)));
            return -1640531527 + (lineNumber + ((num12 << 6) + (num12 >> 2)));
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two records are equal only when all six fields match, with strings compared ordinally by
        /// string.Equals; two null strings count as equal.
        /// </summary>
        public bool Equals(Parser.ParseError obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (lineNumber == obj.lineNumber)
                    {
                        if (columnNumber == obj.columnNumber)
                        {
                            if (offset == obj.offset)
                            {
                                if (string.Equals(tokenText, obj.tokenText))
                                {
                                    if (string.Equals(nearText, obj.nearText))
                                    {
                                        return string.Equals(contextText, obj.contextText);
                                    }

                                    return false;
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Returns false for null or for any object that is not a ParseError.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            Parser.ParseError other = this;
            Parser.ParseError pi = obj as Parser.ParseError;
            if (pi != null)
            {
                return other.Equals(pi, comp);
            }

            return false;
        }

        /// <summary>
        /// Uses the same field-by-field test as the comparer overload. Equals and GetHashCode both
        /// cover all six fields, so equal records always hash alike.
        /// </summary>
        public bool Equals(Parser.ParseError obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (lineNumber == obj.lineNumber)
                    {
                        if (columnNumber == obj.columnNumber)
                        {
                            if (offset == obj.offset)
                            {
                                if (string.Equals(tokenText, obj.tokenText))
                                {
                                    if (string.Equals(nearText, obj.nearText))
                                    {
                                        return string.Equals(contextText, obj.contextText);
                                    }

                                    return false;
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// A null argument or one of another type gives false; otherwise the typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Parser.ParseError pi = obj as Parser.ParseError;
            if (pi != null)
            {
                return Equals(pi);
            }

            return false;
        }
    }
}
