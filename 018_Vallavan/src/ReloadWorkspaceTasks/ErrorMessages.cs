/*
 * Holds the fixed, user-facing error texts as read-only static strings, one for each failure kind,
 * so that they can be reused across the assembly.
 */
namespace ReloadWorkspaceTasks
{
    internal static class ErrorMessages
    {
        internal static readonly string UnexpectedErrorMessage = "An unspecified or unexpected error occurred.";
        internal static readonly string SourceFileNotFoundMessage = "The referenced source file could not be found.";
        internal static readonly string InvalidPathMessage = "The requested path is invalid.";
        internal static readonly string ObjectNotFoundMessage = "The requested C/AL object does not exist.";
        internal static readonly string DeclarationNotFoundMessage = "The requested declaration could not be located.";
        internal static readonly string MissingRequestPropertyMessage = "A required request property is missing.";
        /// <summary>
        /// Describes a temporary state, so the text asks the caller to retry rather than to change
        /// the request.
        /// </summary>
        internal static readonly string WorkspaceReloadingMessage = "The workspace is currently reloading. Please retry shortly.";
        /// <summary>
        /// Names reload_workspace as the recovery step, so this wording must be updated if that
        /// call is renamed.
        /// </summary>
        internal static readonly string SymbolIndexLoadFailedMessage = "The workspace symbol index failed to load. Call reload_workspace to retry it.";
        internal static readonly string InvalidRequestMessage = "The request is invalid.";
        internal static readonly string CapabilityNotLicensedMessage = "The requested capability is not enabled by the current license.";
        internal static readonly string InvalidPatternMessage = "The supplied pattern expression is invalid.";
    }
}
