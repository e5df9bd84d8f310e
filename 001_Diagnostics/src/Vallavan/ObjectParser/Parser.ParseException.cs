namespace Vallavan.ObjectParser;

using System;
using System.Text;

public static partial class Parser
{
    /// <summary>A failed parse of an object's text: where it failed and the original error as the inner exception.</summary>
    [Serializable]
    public sealed class ParseException : Exception
    {
        public readonly Parser.ParseError parseError;

        public ParseException(Parser.ParseError parseError, Exception inner)
            : base($"Parse error at line {parseError.Line}, column {parseError.Column} near '{parseError.Token}': {parseError.Context}", inner)
        {
            this.parseError = parseError;
        }

        public Parser.ParseError ParseError => parseError;
    }

    public sealed partial class ObjectParser
    {
        /// <summary>A parser of object files written in the given encoding (C/AL exports use the OEM code page).</summary>
        public ObjectParser(Encoding encoding)
        {
            this.encoding = encoding;
        }

        /// <summary>The encoding object files are read and written in.</summary>
        public Encoding Encoding => encoding;
    }
}
