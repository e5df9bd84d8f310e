using Vallavan.Services.WorkspaceQuery;

namespace IxdaRio.Mvvm;

/// <summary>
/// The style-resource keys a host's theme binds to each <see cref="CodeKind"/> -- the bridge between the
/// lexer and controls like <see cref="CalSnippetHighlight"/> that have to look the style up by name at render.
/// </summary>
public static class CodeStyles
{
    /// <summary>
    /// The <c>Application.Resources</c> style key for a snippet <see cref="CodeKind"/>, looked up in the
    /// table built once from every kind.
    /// </summary>
    public static string Key(CodeKind kind) =>
        Keys[(byte)kind] ?? throw new ArgumentOutOfRangeException(nameof(kind), kind, null);

    // One slot per possible byte value of a CodeKind.
    private static string[] BuildKeys()
    {
        // 256 slots cover every byte value, so (byte)kind never indexes out of range. Slots with
        // no enum member stay null, and Key throws for them.
        var keys = new string[256];
        foreach (var kind in Enum.GetValues<CodeKind>())
        {
            // Two kinds with the same byte value share a slot, and the one enumerated later wins.
            keys[(byte)kind] = kind switch
            {
                CodeKind.Plain => "CodeDefaultTextElementStyle",      // pre-existing outlier: the unstyled color
                CodeKind.TypeName => "TypeTypeNameTextElementStyle",  // pre-existing outlier
                _ => $"Code{kind}TextElementStyle"                    // every other kind follows the naming pattern
            };
        }

        return keys;
    }

    /// <summary>
    /// Built once, when the class is first used. Later calls to Key only index the array.
    /// </summary>
    private static readonly string[] Keys = BuildKeys();
}
