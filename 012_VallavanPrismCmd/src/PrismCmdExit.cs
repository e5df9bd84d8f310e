namespace Vallavan.PrismCmd
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Process exit codes of the command-line tool.
    /// </summary>
    [Serializable]
    public enum PrismCmdExit : int
    {
        [Description("Success")]
        Ok = 0,
        /// <summary>
        /// Negative codes mark failures; each category sits in its own decade, workspace problems
        /// at -10s, parsing and translation at -20s, licence at -30s.
        /// </summary>
        [Description("Unspecified error")]
        GenericError = -1,
        [Description("Unrecognized workspace type")]
        UnrecognizedWorkspaceType = -10,
        [Description("Unsupported workspace type")]
        UnsupportedWorkspaceType = -11,
        [Description("Compilation unit parse error")]
        CompilationUnitParseError = -20,
        [Description("Graph translation error")]
        GraphTranslationError = -21,
        [Description("License key rejected")]
        LicenseRejected = -30,
    }
}
