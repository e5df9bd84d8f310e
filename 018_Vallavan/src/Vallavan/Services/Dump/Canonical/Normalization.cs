/*
 * Turns raw file paths into one platform-neutral form with forward slashes, no drive letter and no
 * trailing slash, so that paths from different machines compare equal as text. It then makes them
 * relative to a workspace root by plain ordinal prefix matching.
 */
using System;

namespace Vallavan.Services.Dump.Canonical
{
    public static partial class Normalization
    {
        internal static string stripDriveLetter(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            // Windows drive: "C:" or "C:/..." → strip the letter but keep
            // a leading "/" so cross-platform absolute paths stay absolute.
            if (s.Length >= 2 && s[1] == ':' && char.IsLetter(s[0]))
            {
                string rest = s.Substring(2);

                if (rest.StartsWith('/'))
                {
                    return rest;
                }

                // "C:" alone leaves an empty rest and becomes "/", and "C:x" becomes "/x".
                return "/" + rest;
            }

            return s;
        }

        public static string canonicalFilePath(string raw)
        {
            if (string.IsNullOrEmpty(raw))
            {
                return "";
            }

            string s = toForwardSlashes(raw);
            s = stripDriveLetter(s);

            // All trailing slashes are dropped, so "/a//" gives "/a", but a lone "/" is kept as
            // the root.
            if (s.Length > 1 && s.EndsWith('/'))
            {
                return s.TrimEnd('/');
            }

            return s;
        }

        public static string workspaceRelative(string workspaceRoot, string raw)
        {
            string rootCanon = canonicalFilePath(workspaceRoot);
            string rawCanon = canonicalFilePath(raw);

            if (string.IsNullOrEmpty(rootCanon))
            {
                return rawCanon;
            }

            // After canonicalFilePath only the root "/" still ends in a slash. The added separator
            // stops root /ws from matching /wsx/a.
            string prefix = rootCanon.EndsWith('/') ? rootCanon : rootCanon + "/";

            // Root "C:/ws" and raw "C:/ws/src/a.cs" become "/ws/" and "/ws/src/a.cs", so the
            // result is "src/a.cs".
            if (rawCanon.StartsWith(prefix, StringComparison.Ordinal))
            {
                return rawCanon.Substring(prefix.Length);
            }

            if (string.Equals(rawCanon, rootCanon, StringComparison.Ordinal))
            {
                return "";
            }

            // Paths outside the root come back absolute in canonical form, not relative.
            return rawCanon;
        }

        public static int ordinalCompare(string a, string b)
        {
            return string.CompareOrdinal(a, b);
        }
    }
}
