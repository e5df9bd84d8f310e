namespace Vallavan.PrismCmd
{
    using System;

    /// <summary>
    /// Process exit codes of the command-line tool.
    /// </summary>
    [Serializable]
    public enum PrismCmdExit : int
    {
        Ok = 0,
        /// <summary>
        /// Negative codes mark failures; each category sits in its own decade, workspace problems
        /// at -10s, parsing and translation at -20s.
        /// </summary>
        GenericError = -1,
        UnrecognizedWorkspaceType = -10,
        UnsupportedWorkspaceType = -11,
        CompilationUnitParseError = -20,
        GraphTranslationError = -21,
    }
}
