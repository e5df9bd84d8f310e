using System;

public static partial class ParserHelper
{
    /// <summary>Where a statement of a code block failed to parse: the absolute offset of the failure in the object
    /// text and its distance from the start of the statement.</summary>
    [Serializable]
    public sealed record StatementError(int ObjectAbsoluteOffset, int StatementRelativeOffset);

    /// <summary>A syntax error in a statement of a code block.</summary>
    [Serializable]
    public sealed class StatementParseException : Exception
    {
        public readonly StatementError error;

        public StatementParseException(StatementError error, Exception inner)
            : base($"Syntax error in a code block at offset {error.ObjectAbsoluteOffset}", inner)
        {
            this.error = error;
        }
    }
}
