using System;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.ALParser.Common;

/// <summary>
/// Interface for a single parse error.
/// </summary>
[Interface]
public interface IParseError
{
    /// <summary>
    /// Gets a short parse error message.
    /// </summary>
    string ShortMessage();

    /// <summary>
    /// Gets a long error message that explains the error in detail.
    /// </summary>
    string LongMessage(string path);

    /// <summary>
    /// Gets the fragment where the error occurred.
    /// </summary>
    string Fragment();

    /// <summary>
    /// Gets the position in the source code where the error occurred.
    /// </summary>
    int Position();

    /// <summary>
    /// If this error is caused by an exception, gets the exception that
    /// caused the error.
    /// </summary>
    FSharpOption<Exception> Exception();

    /// <summary>
    /// Write detailed information about this error log entry, including
    /// any exception, to the specified log writer.
    /// </summary>
    void Write(ILogWriter writer);
}
