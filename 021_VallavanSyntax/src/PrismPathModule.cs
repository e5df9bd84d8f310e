/*
 * Turns prism URI strings into PrismPath step lists, checks them, and writes them back out.
 * parseUriString runs the text checks and then hands over to parseUri. parseUri builds kind/value
 * steps from the URI segments. When asked, it then calls assertValid for the step-count,
 * first-kind and adjacent-kind checks. tryParse wraps the same path and turns parse or validation
 * failures into None.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>
/// PrismPath URI parse/validate/compose <c>module</c>. The string is parseable
/// by this module only — treat it as a blob.
/// Grammar: <c>prism:&lt;kind&gt;/&lt;value&gt;[/&lt;kind&gt;/&lt;value&gt;]…</c>
/// Percent-encoded UTF-8 string path-steps; vocabulary is exactly
/// PrismPathStepKind; ≥1 step; first step = object kind; no adjacent duplicate kinds.
/// </summary>
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class PrismPathModule
{
    [Literal]
    public const char QualifierSeparator = '~';

    /// <summary>Grammar guard for prism path URIs.</summary>
    [Literal] public const string UriRegex =
        "^prism:[A-Za-z][A-Za-z0-9]*/[^/\\s]+(?:/[A-Za-z][A-Za-z0-9]*/[^/\\s]+)*$";

    [Literal] public const int MaxStepCount = 32;

    /// <summary>
    /// Built once from UriRegex and reused by every parseUriString call.
    /// </summary>
    internal static Regex uriRegex { get; } = new Regex(UriRegex);

    /// <summary>The first step must be an object kind.</summary>
    public static void validateObjectKind(FSharpList<PrismPathStep> steps)
    {
        // An empty F# list has a null tail, so an empty list passes here; other checks are left to
        // reject it.
        if (steps.TailOrNull is null)
            return;
        {
            var p = steps[0];
            if (!PrismPathStepKindExtension.isObjectKind(p._kind))
                throw new PrismPathValidationException(
                    "First step must be an object type, got '" + PrismPathStepKindExtension.toObjectNavigationString(p._kind)
                    + "'");
        }
    }

    /// <summary>Full validation (structural and semantic).</summary>
    public static void assertValid(PrismPath path)
    {
        // The checks run in this order, so a path that breaks several rules reports the step-count
        // problem first.
        var steps = path._steps;
        validateStepCount(steps);
        validateObjectKind(steps);
        validateNoAdjacentKind(steps);
    }

    /// <summary>
    /// Parse from an absolute prism URI.
    /// Path segments are percent-encoded and alternate between kind and value.
    /// Throws PrismPathParseException for malformed inputs; validates the
    /// parsed steps only when <paramref name="validate"/> is true.
    /// </summary>
    public static PrismPath parseUri(Uri uri, bool validate)
    {
        if (!uri.IsAbsoluteUri) throw new PrismPathParseException("URI must be absolute");
        if (!string.Equals(uri.Scheme, "prism", StringComparison.OrdinalIgnoreCase))
            throw new PrismPathParseException("URI must use the prism scheme");
        var steps = FSharpList<PrismPathStep>.Empty;
        // A kind segment sets this. The next segment is read as that kind's value and clears it,
        // so segments alternate kind, value, kind, value.
        FSharpOption<PrismPathStepKind>? pendingKind = null;
        FSharpOption<PrismPathStepValue>? value = null;
        var segments = uri.Segments;
        for (int s = 0; s < segments.Length; s++)
        {
            var raw = segments[s];
            // URI segments keep their trailing '/'.
            var seg = raw.AsSpan();
            // Trims the trailing '/' before unescaping, so the segment "full%20codeunit/" becomes
            // "full codeunit".
            if (seg.EndsWith("/".AsSpan()))
                seg = seg.Slice(0, seg.Length - 1);
            seg = Uri.UnescapeDataString(seg.ToString()).AsSpan();
            var pk0 = pendingKind;
            if (pk0 is null)
            {
                var _t6 = default(PrismPathStepKind);
                // Kind names must match a PrismPathStepKind member, ignoring case; anything else is a parse
                // error, not a validation error.
                if (!Enum.TryParse<PrismPathStepKind>(seg.ToString(), true, out _t6))
                    throw new PrismPathParseException(
                        "Unknown navigation step kind: \"" + seg.ToString() + "\"");
                pendingKind = FSharpOption<PrismPathStepKind>.Some(_t6);
            }
            else
            {
                var _v7 = pk0.Value;
                // Every value is stored as a Name, whatever its kind.
                value = FSharpOption<PrismPathStepValue>.Some(PrismPathStepValue.NewName(seg.ToString()));
                steps = FSharpList<PrismPathStep>.Cons(new PrismPathStep(_v7, value.Value), steps);
                pendingKind = null;
            }
        }
        if (System.Linq.Enumerable.Count(steps) == 0)
            throw new PrismPathParseException("URI is empty");
        var reversed = ListModule.Reverse(steps);
        var parsed = PrismPath.New(reversed);
        // When validate is false, an empty-list check is the only structural check applied.
        if (validate) assertValid(parsed);
        return parsed;
    }

    /// <summary>Route recoverable exceptions to option.</summary>
    public static FSharpOption<PrismPath> tryParse(string input)
    {
        // Always parses with validation on, so a path that parses but breaks a step rule also
        // gives None.
        try { return FSharpOption<PrismPath>.Some(parseUriString(input, true)); }
        catch (Exception e) when (e is PrismPathParseException || e is PrismPathValidationException)
        {
            // Null is the F# None value; exceptions other than the two prism types still
            // propagate.
            return null;
        }
    }

    /// <summary>to URI</summary>
    public static Uri toUri(PrismPath path) => new("prism:" + path.ToString());

    /// <summary>
    /// Walks the list one step at a time, keeping the previous step. With codeunit, procedure,
    /// procedure it throws at the third step, unless isDefaultOfKind is true for that kind.
    /// </summary>
    internal static void checkNoAdjacentKinds(FSharpOption<PrismPathStep> prev, FSharpList<PrismPathStep> rest)
    {
        while (true)
        {
            // Stops at the end of the list; the empty list has a null tail.
            if (rest.TailOrNull is null) return;
            var tail = rest.TailOrNull;
            var s = rest[0];
            if (prev is not null)
            {
                var _v = prev.Value;
                if (_v._kind == s._kind
                    && !PrismPathStepKindExtension.isDefaultOfKind(s._kind))
                {
                    throw new PrismPathValidationException(
                        "Adjacent duplicate step kind '" + PrismPathStepKindExtension.toObjectNavigationString(s._kind)
                        + "' is not allowed");
                }
            }
            rest = tail;
            prev = FSharpOption<PrismPathStep>.Some(s);
        }
    }

    /// <summary>Parse a prism URI string.</summary>
    public static PrismPath parseUriString(string uriString, bool validate)
    {
        if (uriString is null)
            throw new PrismPathParseException("URI is required");
        if (string.IsNullOrWhiteSpace(uriString))
            throw new PrismPathParseException("URI is empty");
        // The pattern requires each kind to start with a letter and each value to have no '/' or
        // whitespace. Its value class still lets '#' and '?' through, so the next check catches
        // those.
        if (!uriRegex.IsMatch(uriString))
            throw new PrismPathParseException(
                "URI '" + uriString + "' does not match the prism path pattern: " + UriRegex + ". Expected form: "
                + "'prism:<kind>/<value>(/<kind>/<value>)*' (e.g. 'prism:codeunit/full%20codeunit/procedure/foo')."
                + " Obtain a valid prismPathUri from find_symbols rather than constructing one.");

        if (uriString.IndexOfAny(new[] { '#', '?' }) >= 0)
            throw new PrismPathParseException(
                "URI '" + uriString + "' contains a '#' or '?' — a prism path has no fragment or query. "
                + "Percent-encode the character (%23, %3F) if it is part of a name, "
                + "or take the prismPathUri from a tool result rather than constructing one.");
        // Runs after the cheaper checks, so the earlier errors give more specific messages.
        if (!Uri.IsWellFormedUriString(uriString, UriKind.Absolute))
            throw new PrismPathParseException(
                "URI '" + uriString + "' is not well-formed (RFC 3986). Check URL-encoding of spaces (use %20) and special characters.");
        Uri? uri;
        if (!Uri.TryCreate(uriString, UriKind.Absolute, out uri))
            throw new PrismPathParseException(
                "URI '" + uriString + "' could not be parsed as an absolute URI.");
        // The URI has passed the pattern, so its segments come in kind/value pairs as parseUri
        // expects.
        return parseUri(uri, validate);
    }
}
