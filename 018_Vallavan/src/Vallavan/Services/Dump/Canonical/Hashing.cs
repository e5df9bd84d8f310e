/*
 * Produces content hashes for a dump: one over an NDJSON file with its first line dropped, and one
 * over a set of strings that gives the same result whatever order the strings arrive in. Both pass
 * their bytes to sha256HexBytes.
 */
using System;
using System.IO;
using System.Linq;

namespace Vallavan.Services.Dump.Canonical
{
    public static partial class Hashing
    {
        public static string sha256HexNdjsonBody(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            int firstNewline = -1;

            // The loop stops at the first newline byte. For the bytes H, newline, A, newline it
            // stops at index 1, so the hashed body is A plus its newline.
            for (int i = 0; i < bytes.Length && firstNewline < 0; i++)
            {
                if (bytes[i] == (byte)'\n')
                {
                    firstNewline = i;
                }
            }

            if (firstNewline < 0)
            {
                // No newline: zero content.
                return sha256HexBytes(ReadOnlySpan<byte>.Empty);
            }

            // When the file ends right at that newline, start equals the length and an empty span
            // is hashed.
            int start = firstNewline + 1;

            return sha256HexBytes(new ReadOnlySpan<byte>(bytes, start, bytes.Length - start));
        }

        public static string combineSorted(System.Collections.Generic.IEnumerable<string> parts)
        {
            // The ordinal sort comes first, so ["b","a"] and ["a","b"] both hash "a|b". Duplicates
            // are kept.
            string joined = string.Join("|",
                Microsoft.FSharp.Collections.SeqModule.SortWith(
                    Microsoft.FSharp.Core.FuncConvert.FromFunc<string, string, int>(string.CompareOrdinal),
                    parts));

            byte[] data = System.Text.Encoding.UTF8.GetBytes(joined);

            return sha256HexBytes(new ReadOnlySpan<byte>(data));
        }
    }
}
