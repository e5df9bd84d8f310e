using System;
using System.Linq;
using Microsoft.FSharp.Collections;

namespace Vallavan.ALParser.Common;

/// <summary>
/// The parse errors of one AL compilation unit, carried as an exception.
/// </summary>
[Serializable]
public class AlParseException : Exception
{
    public AlParseException(FSharpList<IParseError> parseErrors)
        : base(string.Join(Environment.NewLine, parseErrors.Select(e => e.ShortMessage())))
    {
        ParseErrors = parseErrors;
    }

    public FSharpList<IParseError> ParseErrors { get; }
}
