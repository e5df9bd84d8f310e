/*
 * Hashes text with 32-bit FNV-1a over its UTF-16 little-endian bytes, taking the encoding from a
 * static helper.
 */
using System.Text;
using Helpers;

namespace Vallavan.Basis
{
    public static class FnvHash
    {
        internal static Encoding encoding => TextEncodings.Utf16Encoding;

        /// <summary>
        /// 32-bit FNV-1a over the text's UTF-16 little-endian bytes.
        /// </summary>
        public static int OfCharSpan(System.ReadOnlySpan<char> text)
        {
            // Two bytes per char, low byte first, e.g. "A" gives 0x41 then 0x00.
            var bytes = new byte[encoding.GetByteCount(text)];
            encoding.GetBytes(text, bytes);
            uint hash = 2166136261;
            foreach (var b in bytes)
                hash = (hash ^ b) * 16777619;
            // Keeps the bits, so large hashes turn negative; an empty span gives -2128831035.
            return unchecked((int)hash);
        }
    }
}

namespace Helpers
{
    internal static class TextEncodings
    {
        internal static readonly Encoding Utf16Encoding;

        static TextEncodings()
        {
            Utf16Encoding = Encoding.Unicode;
        }
    }
}
