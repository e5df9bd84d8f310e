using System.IO;

namespace ParserBootstrap;

/// <summary>
/// The text of a grammar or lexer-rules file (.fsy, .fsl) embedded in this assembly, from which the
/// parsers and lexers build their tables at first use.
/// </summary>
internal static class GrammarResource
{
    internal static string ReadText(string name)
    {
        using var stream = typeof(GrammarResource).Assembly.GetManifestResourceStream(name)
            ?? throw new InvalidDataException("The resource " + name + " is missing");
        using var reader = new StreamReader(stream);
        return reader.ReadToEnd();
    }
}
