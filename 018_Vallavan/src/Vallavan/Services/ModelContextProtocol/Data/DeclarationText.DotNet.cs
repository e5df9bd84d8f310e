namespace Vallavan.Services.ModelContextProtocol.Data
{
    public static partial class McpDeclarationText
    {
        /// <summary>
        /// The type name of a DotNet subtype without its assembly: "'mscorlib, Version=…'.System.String"
        /// gives "System.String"; text without an assembly part is returned unquoted as it is.
        /// </summary>
        internal static string dotNetTypeName(string format)
        {
            if (string.IsNullOrEmpty(format))
                return "";
            string text = format.Trim().Trim('"');
            int split = text.LastIndexOf("'.", System.StringComparison.Ordinal);
            return split >= 0 ? text.Substring(split + 2) : text.Trim('\'');
        }
    }
}
