/*
 * Turns an McpError into what a failure response carries: a data string, an error code, a
 * transient flag, an optional hint, and details composed with that hint. The Retry record holds
 * how a caller may retry, as a permanent flag, an optional wait in seconds and an optional poll
 * URI, with structural equality, ordering and hashing over those three values. The functions share
 * no state: composeDetails calls hint, and the mappings each switch on error.Tag. castFailure
 * carries an existing failure's error, details, code, permanent flag, retry seconds and poll URI
 * over to a Result of another success type.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Data
{
    public static partial class McpErrorModule
    {
        // Determines the retry strategy for an error.
        // Transient errors: Retry-After header, retryAfterSeconds, polling URI.
        // Permanent errors: no retry headers.
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Retry : IEquatable<Retry>, IStructuralEquatable, IComparable<Retry>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// When true, the failure is final; the Terminal factory pairs it with a poll URI but
            /// no wait time.
            /// </summary>
            internal bool isPermanent;
            /// <summary>
            /// None (null) means no wait in seconds is given.
            /// </summary>
            internal FSharpOption<int> retryAfter;
            internal FSharpOption<string> pollLocation;

            /// <summary>
            /// Stores the three arguments as given, without checks, so any combination (for example
            /// permanent with a retry time) can be built directly.
            /// </summary>
            public Retry(bool permanent, FSharpOption<int> retryAfterSeconds, FSharpOption<string> pollUri)
            {
                isPermanent = permanent;
                retryAfter = retryAfterSeconds;
                pollLocation = pollUri;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public bool Permanent
            {
                get { return isPermanent; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpOption<int> RetryAfterSeconds
            {
                get { return retryAfter; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpOption<string> PollUri
            {
                get { return pollLocation; }
            }

            /// <summary>
            /// Non-permanent failure that carries both a wait time and a poll URI, e.g.
            /// Transient(5, u) gives Permanent false, RetryAfterSeconds Some 5, PollUri Some u.
            /// </summary>
            public static Retry Transient(int seconds, string uri)
            {
                return new Retry(false, FSharpOption<int>.Some(seconds), FSharpOption<string>.Some(uri));
            }

            /// <summary>
            /// Permanent failure with no wait time that still keeps a poll URI.
            /// </summary>
            public static Retry Terminal(string uri)
            {
                return new Retry(true, FSharpOption<int>.None, FSharpOption<string>.Some(uri));
            }

            /// <summary>
            /// Builds a new instance on each read: not permanent, with neither a wait time nor a
            /// poll URI.
            /// </summary>
            public static Retry Retryable
            {
                get { return new Retry(false, FSharpOption<int>.None, FSharpOption<string>.None); }
            }

            public override string ToString()
            {
                // Uses F# "%+A" structured formatting, which prints the record's fields by name.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Retry, string>>(
                    new PrintfFormat<FSharpFunc<Retry, string>, Unit, string, string, Retry>("%+A")).Invoke(this);
            }

            public int CompareTo(Retry obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                // A non-Retry argument makes the cast throw InvalidCastException, while null
                // passes the cast and compares as smaller.
                return CompareTo((Retry)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                return CompareTo((Retry)obj, comp);
            }

            /// <summary>
            /// Orders by Permanent first, then RetryAfterSeconds, then PollUri, stopping at the
            /// first field that differs.
            /// </summary>
            private int CompareTo(Retry other, IComparer comp)
            {
                if (other == null)
                {
                    return 1;
                }

                // False sorts before true, so Transient(5, u) against Terminal(u) gives 0 - 1 = -1
                // and the transient one comes first.
                int result = (isPermanent ? 1 : 0) - (other.isPermanent ? 1 : 0);
                if (result != 0)
                {
                    return result;
                }

                // F# option comparison puts None before any Some, so a record without a wait time
                // sorts before one with a wait time when Permanent is equal.
                result = LanguagePrimitives.GenericComparisonWithComparer<FSharpOption<int>>(comp, retryAfter, other.retryAfter);
                if (result != 0)
                {
                    return result;
                }

                return LanguagePrimitives.GenericComparisonWithComparer<FSharpOption<string>>(comp, pollLocation, other.pollLocation);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                unchecked
                {
                    // Folds the fields in reverse order (PollUri, RetryAfterSeconds, Permanent),
                    // each step mixing in shifted copies of the running hash. The unchecked block
                    // lets the sums wrap on overflow instead of throwing. Because it starts at 0,
                    // the first step adds only the constant and the PollUri hash.
                    int hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer<FSharpOption<string>>(comp, pollLocation) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer<FSharpOption<int>>(comp, retryAfter) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + ((isPermanent ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(Retry obj, IEqualityComparer comp)
            {
                if (obj == null)
                {
                    return false;
                }

                // Equal only when all three fields match, compared through the supplied comparer.
                return isPermanent == obj.isPermanent
                    && LanguagePrimitives.GenericEqualityWithComparer<FSharpOption<int>>(comp, retryAfter, obj.retryAfter)
                    && LanguagePrimitives.GenericEqualityWithComparer<FSharpOption<string>>(comp, pollLocation, obj.pollLocation);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // The "as" cast gives null for any other type, so such objects are never equal.
                Retry other = obj as Retry;
                return other != null && Equals(other, comp);
            }

            public bool Equals(Retry obj)
            {
                if (obj == null)
                {
                    return false;
                }

                // Same field-by-field test as the comparer overload, using F# default equality for
                // the two options.
                return isPermanent == obj.isPermanent
                    && LanguagePrimitives.GenericEqualityER<FSharpOption<int>>(retryAfter, obj.retryAfter)
                    && LanguagePrimitives.GenericEqualityER<FSharpOption<string>>(pollLocation, obj.pollLocation);
            }

            public override bool Equals(object obj)
            {
                Retry other = obj as Retry;
                return other != null && Equals(other);
            }
        }

        /// <summary>
        /// Any tag not listed here falls to UnknownError. DeclarationNotFound maps to the
        /// MemberDeclarationNotFound string.
        /// </summary>
        public static string toData(McpError error)
        {
            switch (error.Tag)
            {
                case McpError.Tags.SourceFileNotFound:
                    return McpData.ErrorModule.SourceFileNotFound;
                case McpError.Tags.InvalidPath:
                    return McpData.ErrorModule.InvalidPath;
                case McpError.Tags.CalObjectNotFound:
                    return McpData.ErrorModule.CalObjectNotFound;
                case McpError.Tags.DeclarationNotFound:
                    return McpData.ErrorModule.MemberDeclarationNotFound;
                case McpError.Tags.MissingRequiredProperty:
                    return McpData.ErrorModule.MissingRequiredProperty;
                case McpError.Tags.WorkspaceReloading:
                    return McpData.ErrorModule.WorkspaceReloading;
                case McpError.Tags.WorkspaceLoadFailed:
                    return McpData.ErrorModule.WorkspaceLoadFailed;
                case McpError.Tags.InvalidRequest:
                    return McpData.ErrorModule.InvalidRequest;
                case McpError.Tags.FeatureNotLicensed:
                    return McpData.ErrorModule.FeatureNotLicensed;
                case McpError.Tags.InvalidPattern:
                    return McpData.ErrorModule.InvalidPattern;
                default:
                    return McpData.ErrorModule.UnknownError;
            }
        }

        /// <summary>
        /// Unlike toData, this mapping gives WorkspaceLoadFailed the same code as
        /// WorkspaceReloading, so the two can be told apart only through toData or the hint.
        /// </summary>
        public static McpData.ErrorCode toCode(McpError error)
        {
            switch (error.Tag)
            {
                case McpError.Tags.SourceFileNotFound:
                    return McpData.ErrorCode.SourceFileNotFound;
                case McpError.Tags.InvalidPath:
                    return McpData.ErrorCode.InvalidPath;
                case McpError.Tags.CalObjectNotFound:
                    return McpData.ErrorCode.CalObjectNotFound;
                case McpError.Tags.DeclarationNotFound:
                    return McpData.ErrorCode.DeclarationNotFound;
                case McpError.Tags.MissingRequiredProperty:
                    return McpData.ErrorCode.MissingRequiredProperty;
                case McpError.Tags.WorkspaceReloading:
                case McpError.Tags.WorkspaceLoadFailed:
                    return McpData.ErrorCode.WorkspaceReloading;
                case McpError.Tags.InvalidRequest:
                    return McpData.ErrorCode.InvalidRequest;
                case McpError.Tags.FeatureNotLicensed:
                    return McpData.ErrorCode.FeatureNotLicensed;
                case McpError.Tags.InvalidPattern:
                    return McpData.ErrorCode.InvalidPattern;
                default:
                    return McpData.ErrorCode.UnknownError;
            }
        }

        /// <summary>
        /// Only WorkspaceReloading counts as transient; WorkspaceLoadFailed, despite sharing its
        /// code, does not.
        /// </summary>
        public static bool isTransient(McpError error)
        {
            switch (error.Tag)
            {
                case McpError.Tags.WorkspaceReloading:
                    return true;
                default:
                    return false;
            }
        }

        // Per-code hint text; only the catch-all hint depends on whether the failure is permanent.
        public static FSharpOption<string> hint(bool permanent, McpError error)
        {
            // Every tag yields Some text except WorkspaceLoadFailed, which yields None. That is
            // the only case where composeDetails can pass details through without a hint or return
            // None.
            switch (error.Tag)
            {
                case McpError.Tags.SourceFileNotFound:
                    return FSharpOption<string>.Some("Verify the file path. Use find_symbols to discover the workspace's objects and their prismPathUri.");
                case McpError.Tags.InvalidPath:
                    return FSharpOption<string>.Some("Use find_symbols to obtain a valid prismPathUri — do not construct or guess one. URI scheme: 'prism:' (single colon, no '//'), '%20' for spaces.");
                case McpError.Tags.CalObjectNotFound:
                    return FSharpOption<string>.Some("Use find_symbols (with the object name as queryRegex) to discover the correct objectName and objectKind.");
                case McpError.Tags.DeclarationNotFound:
                    return FSharpOption<string>.Some("Use find_symbols to discover declaration-level prismPathUris (procedure, trigger, field, etc.) within the object.");
                case McpError.Tags.MissingRequiredProperty:
                    return FSharpOption<string>.Some("Inspect the tool's inputSchema for the list of required properties and re-issue the request.");
                case McpError.Tags.WorkspaceReloading:
                    return FSharpOption<string>.Some("A workspace reload is in progress. Retry shortly.");
                case McpError.Tags.WorkspaceLoadFailed:
                    return FSharpOption<string>.None;
                case McpError.Tags.InvalidRequest:
                    return FSharpOption<string>.Some("The request did not satisfy the tool's contract. Re-read the tool's description and inputSchema.");
                case McpError.Tags.FeatureNotLicensed:
                    return FSharpOption<string>.Some("The tool exists but the current license does not enable the feature it belongs to. Read the 'mcp://license/status' resource to see which features are enabled and what each gates; do not retry the call without a license change.");
                case McpError.Tags.InvalidPattern:
                    return FSharpOption<string>.Some("Check the regex syntax. The engine uses RE2-compatible patterns (NonBacktracking): backreferences and lookaheads are not supported. Anchoring is explicit — use ^ and $ to pin boundaries, or omit them for substring matching.");
                default:
                    // Any tag not listed above, e.g. an unknown error, gets one of two texts:
                    // permanent callers are told to simplify or report, others to fix the cause
                    // and retry the same call.
                    if (permanent)
                    {
                        return FSharpOption<string>.Some("Re-read the tool's description and inputSchema; if the request looks correct, try simplifying it or report the error.");
                    }
                    return FSharpOption<string>.Some("The operation did not complete. Address the cause named in these details, then re-issue the identical call.");
            }
        }

        // Composes structured per-failure details with the universal Hint.
        // - Both present: separator " | " between details and Hint, Hint text preceded by literal "Hint: " prefix.
        // - Details only: passthrough (no Hint trailer).
        // - Hint only: Hint text folded in as the sole content for this field.
        // - Neither: None.
        // Idempotent on the Hint prefix: if `details` already contains the literal "Hint:" string,
        // the details are returned unchanged on the assumption that the caller has already composed them.
        public static FSharpOption<string> composeDetails(bool permanent, McpError error, FSharpOption<string> details)
        {
            // FSharpOption None is null at runtime, so the null checks below test for None.
            FSharpOption<string> hintText = hint(permanent, error);

            // Trailing whitespace is trimmed before the separator is added. For example, details
            // "Bad input  " with InvalidRequest gives "Bad input | Hint: The request did not
            // satisfy the tool's contract. ..."
            if (details != null && hintText != null)
            {
                string trimmed = details.Value.TrimEnd();

                // The check is case-sensitive and matches anywhere in the text. When it matches,
                // the original untrimmed details come back, trailing whitespace included.
                if (trimmed.Contains("Hint:"))
                {
                    return FSharpOption<string>.Some(details.Value);
                }
                return FSharpOption<string>.Some(trimmed + " | Hint: " + hintText.Value);
            }

            // Reached only when hint gave None, i.e. for WorkspaceLoadFailed, so the details are
            // returned as they stand.
            if (details != null)
            {
                return FSharpOption<string>.Some(details.Value);
            }

            // Reached when details are None but a hint exists, giving e.g. "Hint: A workspace
            // reload is in progress. Retry shortly."
            if (hintText != null)
            {
                return FSharpOption<string>.Some("Hint: " + hintText.Value);
            }

            return FSharpOption<string>.None;
        }

        // Re-types a Failure Result from one success type to another.
        // Exception: raises if the result carries a Success — caller invariant.
        public static McpData.Result<TTo> castFailure<TFrom, TTo>(McpData.Result<TFrom> result)
        {
            // The "as" cast gives null both for a Success and for a null result, so either one
            // reaches the throw below.
            McpData.Result<TFrom>.Failure failure = result as McpData.Result<TFrom>.Failure;
            if (failure != null)
            {
                // Copies all six failure fields unchanged into a new Failure of the target type;
                // only the type parameter changes.
                return McpData.Result<TTo>.NewFailure(failure._error, failure._errorDetails, failure._code, failure._permanent, failure._retryAfterSeconds, failure._pollUri);
            }

            throw new InvalidOperationException("castFailure: the result is a success — there is no failure to re-type.");
        }
    }
}
