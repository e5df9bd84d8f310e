/*
 * Parses dotted version strings and classifies an installed version against the published stable
 * release and an optional preview. Versions are compared numerically, field by field, through
 * fields and compareVersions. A preview counts only when its major and minor numbers match the
 * stable release. evaluate first reports any stable update, then on the preview channel compares
 * against that preview, and otherwise decides between up to date and pre-release.
 */
using System;
using System.Globalization;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.License;

public static partial class ReleaseStateLogic
{
    /// "1.2.3.4" -> [1;2;3;4]. Truncates at (ignores) the first negative component (sentinel
    /// for an unknown version part).
    internal static FSharpList<int> fields(System.Version version)
    {
        // System.Version leaves unset Build and Revision at -1, so new System.Version(1,2) gives [1;2].
        return ListModule.OfSeq(
            new[] { version.Major, version.Minor, version.Build, version.Revision }.TakeWhile(f => f >= 0));
    }

    internal static int? tryParsePart(string part)
    {
        // NumberStyles.None rejects signs, spaces and separators, so "-1", " 2" and "" all give
        // null, as does any value beyond int range.
        if (int.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out int value))
            return value;
        return null;
    }

    /// Parse version from a string with three or four fields.
    public static FSharpOption<System.Version> tryParseVersion(string text)
    {
        // Split keeps empty pieces, so "1..3" or a trailing dot produces an empty part that fails
        // to parse.
        int?[] parts = text.Split('.').Select(tryParsePart).ToArray();

        // only a version with 3 or 4 fields are accepted
        if (parts.Length == 3 && parts.All(p => p.HasValue))
            return FSharpOption<System.Version>.Some(new System.Version(parts[0].Value, parts[1].Value, parts[2].Value));
        if (parts.Length == 4 && parts.All(p => p.HasValue))
            return FSharpOption<System.Version>.Some(
                new System.Version(parts[0].Value, parts[1].Value, parts[2].Value, parts[3].Value));
        // null is the F# None, returned for two fields, for five or more, or for any bad part,
        // e.g. "1.2" or "1.2.x".
        return null;
    }

    /// Evaluates a release state; the latest preview release is returned if available.
    public static ReleaseState evaluate(
        System.Version installed,
        PrismReleaseChannel channel,
        PublishedRelease stable,
        FSharpOption<PublishedRelease> preview)
    {
        // A preview from another major.minor line is ignored, e.g. stable 2.3.1 with preview 2.4.0
        // behaves as if there were no preview.
        Func<PublishedRelease, bool> matchesStable = matchMajorMinor(stable.version);
        FSharpOption<PublishedRelease> matchingPreview =
            preview != null && matchesStable(preview.Value) ? preview : null;

        int compareResult = compareVersions(installed, stable.version);

        // Being behind stable wins on every channel, even when a newer preview exists.
        if (compareResult < 0)
            return ReleaseState.StableUpdateAvailable;

        if (channel.IsPreview)
        {
            // For example, against preview 2.3.6 an installed 2.3.5 gives PreviewUpdateAvailable,
            // 2.3.6 gives LatestPreview and 2.3.7 gives PreRelease.
            if (matchingPreview != null)
            {
                PublishedRelease latestPreview = matchingPreview.Value;
                int c = compareVersions(installed, latestPreview.version);
                if (c < 0)
                    return ReleaseState.NewPreviewUpdateAvailable(latestPreview);
                if (c == 0)
                    return ReleaseState.NewLatestPreview(latestPreview);
                return ReleaseState.PreRelease;
            }

            // Without a usable preview, a preview-channel install is up to date only on the exact
            // stable version; anything newer is PreRelease.
            return compareResult == 0 ? ReleaseState.NewUpToDate(null) : ReleaseState.PreRelease;
        }

        if (compareResult == 0)
        {
            // A stable-channel install on the stable version gets the matching preview attached to
            // UpToDate when one exists.
            Func<PublishedRelease, bool> matchesInstalled = matchMajorMinor(installed);
            return ReleaseState.NewUpToDate(
                matchingPreview != null && matchesInstalled(matchingPreview.Value) ? matchingPreview : null);
        }

        // Reached when the installed version is newer than stable on the stable channel.
        return ReleaseState.PreRelease;
    }

    /// Compares versions field by field; a missing field counts as 0, so 1.2.3 equals 1.2.3.0.
    internal static int compareVersions(System.Version a, System.Version b)
    {
        int[] x = fields(a).ToArray();
        int[] y = fields(b).ToArray();
        for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
        {
            int c = (i < x.Length ? x[i] : 0).CompareTo(i < y.Length ? y[i] : 0);
            if (c != 0)
                return c;
        }
        return 0;
    }

    internal static bool sameMajorMinor(System.Version version, PublishedRelease release) =>
        version.Major == release.version.Major && version.Minor == release.version.Minor;

    internal static Func<PublishedRelease, bool> matchMajorMinor(System.Version version)
    {
        // The returned predicate captures version, so evaluate builds it once and applies it to
        // the preview.
        return release => sameMajorMinor(version, release);
    }
}
