/*
 * Provides helpers that read a file's body lines, pull string fields out of JSON elements and
 * build (key, label) pairs from them, plus a Resolver that uses such a label map to turn
 * 64-character lowercase hex values into readable text. Resolver.Format shows a known key as its
 * label with an 8-character prefix and shortens unknown hex to that prefix. Any other value passes
 * through unchanged. FormatSortKey applies Format to each element of an array and joins the
 * results.
 */
#nullable disable

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical.Diff
{
    public static partial class LabelResolver
    {
        /// <summary>
        /// Only digits and lowercase a-f pass, so "ABCD" fails. An empty string returns true
        /// because the loop never runs.
        /// </summary>
        internal static bool isHex(string s)
        {
            int i = 0;
            bool ok = true;
            while (ok && i < s.Length)
            {
                char c = s[i];
                bool isHexChar = (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f');
                if (!isHexChar) ok = false;
                i = i + 1;
            }
            return ok;
        }

        /// <summary>
        /// The first line is skipped as a header and empty lines are dropped. A missing file, or a
        /// file with at most one line, yields an empty array.
        /// </summary>
        internal static string[] readBody(string path)
        {
            if (!File.Exists(path)) return Array.Empty<string>();
            string[] all = File.ReadAllLines(path);
            if (all.Length <= 1) return Array.Empty<string>();
            return all
                .Skip(1)
                .Where(l => !string.IsNullOrEmpty(l))
                .ToArray();
        }

        /// <summary>
        /// Absent properties and JSON null both give "". Non-string values come back as raw JSON
        /// text, so the number 42 yields "42".
        /// </summary>
        internal static string getStr(JsonElement root, string name)
        {
            JsonElement e;
            if (root.TryGetProperty(name, out e))
            {
                if (e.ValueKind == JsonValueKind.String) return e.GetString();
                if (e.ValueKind == JsonValueKind.Null) return "";
                return e.GetRawText();
            }
            return "";
        }

        /// <summary>
        /// For example, ("table", "users") gives "table users", while an empty type gives just
        /// "users".
        /// </summary>
        internal static string joinTypeAndName(string typeText, string name)
        {
            if (string.IsNullOrEmpty(typeText)) return name;
            return string.Format("{0} {1}", typeText, name);
        }

        /// <summary>
        /// Each selector returns the lookup key as Item1 and the display label as Item2.
        /// </summary>
        internal static readonly Func<JsonElement, Tuple<string, string>> ObjectLabelKeySelector =
            e => new Tuple<string, string>(
                getStr(e, "objectKey"),
                joinTypeAndName(getStr(e, "objectType"), getStr(e, "objectName")));

        internal static readonly Func<JsonElement, Tuple<string, string>> FilePathKeySelector =
            e => new Tuple<string, string>(
                getStr(e, "filePathKey"),
                getStr(e, "normalizedPath"));

        internal static readonly Func<JsonElement, Tuple<string, string>> QualifiableRefKeySelector =
            e => new Tuple<string, string>(
                getStr(e, "qualifiableRefKey"),
                joinTypeAndName(getStr(e, "objectType"), getStr(e, "nameOrId")));

        [Serializable]
        public sealed class Resolver : IEquatable<Resolver>, IStructuralEquatable
        {
            /// <summary>
            /// The constructor stores the caller's dictionary reference directly, and Labels
            /// exposes that same instance.
            /// </summary>
            internal IReadOnlyDictionary<string, string> LabelMap;

            public IReadOnlyDictionary<string, string> Labels
            {
                get { return LabelMap; }
            }

            public Resolver(IReadOnlyDictionary<string, string> labels)
            {
                LabelMap = labels;
            }

            public static Resolver Empty
            {
                // Each access builds a fresh, empty, ordinal-compared map.
                get { return new Resolver(new Dictionary<string, string>(StringComparer.Ordinal)); }
            }

            public FSharpOption<string> TryLabel(string key)
            {
                string v;
                if (LabelMap.TryGetValue(key, out v)) return FSharpOption<string>.Some(v);
                // A null result is the F# None case, meaning the key has no label.
                return null;
            }

            public string Format(string value)
            {
                // Only a 64-character lowercase hex string gets past these checks. Null, empty,
                // wrong-length or non-hex values are returned as given.
                if (string.IsNullOrEmpty(value)) return value;
                if (value.Length != 64) return value;
                if (!isHex(value)) return value;
                FSharpOption<string> human = TryLabel(value);
                if (human != null)
                    return string.Format("{0} ({1})", human.Value, value.Substring(0, 8));
                return value.Substring(0, 8) + "…";
            }

            /// Resolve a whole sortKey array at once (array length is load-bearing → preserved).
            public string FormatSortKey(string[] sortKey)
            {
                // The output always has sortKey.Length segments joined by "|", so ["a", "b"] gives
                // "a|b" and an empty array gives "".
                if (sortKey == null) throw new ArgumentNullException("array");
                string[] resolved = new string[sortKey.Length];
                for (int k = 0; k < resolved.Length; k++)
                {
                    resolved[k] = Format(sortKey[k]);
                }
                return string.Join("|", resolved);
            }

            public override string ToString()
            {
                return "{ Labels = " + LabelMap + " }";
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash depends only on the map's own GetHashCode, and the comparer argument is
                // ignored.
                int hash = LabelMap == null ? 0 : LabelMap.GetHashCode();
                return unchecked(-1640531527 + hash);
            }

            public override int GetHashCode()
            {
                return GetHashCode(EqualityComparer<object>.Default);
            }

            public bool Equals(Resolver obj, IEqualityComparer comp)
            {
                if (obj == null) return false;
                // Equality defers to the map's own Equals. Two resolvers count as equal when both
                // maps are null.
                return object.Equals(LabelMap, obj.LabelMap);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                Resolver other = obj as Resolver;
                if (other != null) return Equals(other, comp);
                return false;
            }

            public bool Equals(Resolver obj)
            {
                if (obj == null) return false;
                return object.Equals(LabelMap, obj.LabelMap);
            }

            public override bool Equals(object obj)
            {
                Resolver other = obj as Resolver;
                if (other != null) return Equals(other);
                return false;
            }
        }
    }
}
