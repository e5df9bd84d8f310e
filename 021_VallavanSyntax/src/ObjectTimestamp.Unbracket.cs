namespace Vallavan.Syntax
{
    public static partial class ObjectTimestamp
    {
        /// <summary>
        /// Object text writes values as "[12:00:00]"; the brackets and surrounding blanks go.
        /// </summary>
        internal static string unbracket(string text)
        {
            var t = text.Trim();
            return t.Length >= 2 && t[0] == '[' && t[^1] == ']' ? t[1..^1].Trim() : t;
        }
    }
}
