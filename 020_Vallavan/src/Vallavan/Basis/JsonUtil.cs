using System;
using System.Buffers;
using System.Text.Json;

namespace Vallavan.Basis
{
    [Serializable]
    public class JsonUtil
    {
        public static void AssertTokenType(ref Utf8JsonReader reader, JsonTokenType tokenType)
        {
            // If the token type matches, the reader is left where it is. On a mismatch it is
            // passed by ref to the exception, which reports where the expected type was missing.
            if (reader.TokenType == tokenType) return;
            throw new JsonParseException(ref reader, $"Expected token of type '{tokenType}'");
        }

        /// <summary>
        /// Moves to the next token; running out of input is an error.
        /// </summary>
        public static void ReadRequire(ref Utf8JsonReader reader)
        {
            if (!reader.Read())
                throw new JsonParseException(ref reader, "Unexpected end of JSON input");
        }
    }
}
