using System.Text;
using Helpers;

namespace Vallavan.Basis
{
    public static class FnvHash
    {
        /// <summary>
        /// Text is hashed as UTF-16 little-endian bytes, two bytes per char.
        /// </summary>
        internal static Encoding encoding => TextEncodings.Utf16Encoding;
    }
}

namespace Helpers
{
    internal static class TextEncodings
    {
        internal static readonly Encoding Utf16Encoding;

        static TextEncodings()
        {
            // Encoding.Unicode is UTF-16 little-endian.
            Utf16Encoding = Encoding.Unicode;
        }
    }
}
