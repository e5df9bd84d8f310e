/*
 * A fixed set of style keys, one shared instance per tag, compared only by tag.
 */
namespace IxdaRio.ViewModel;

/// <summary>
/// The style of a piece of code text. The tag selects the colour and weight of the
/// <see cref="CodeStyle"/> that <see cref="InlineCollectionExtensions.ife"/> applies to a run.
/// </summary>
[Serializable]
public sealed class StyleKey : IEquatable<StyleKey>
{
    /// <summary>
    /// Tag numbers are not consecutive; equality and hashing use only these numbers.
    /// </summary>
    public static class Tags
    {
        public const int Comment = 0;
        public const int Keyword = 5;
        public const int SymbolOperator = 8;
        public const int Bracket = 10;
        public const int TextLiteral = 15;
        public const int Type_Comma = 35;
        public const int Type_TypeName = 36;
        public const int Type_LabelQuote = 38;
        public const int Type_UntranslatedTextLiteral = 42;
        public const int Type_TranslatedTextLiteral = 43;
        public const int Header_Separator = 44;
    }

    /// <summary>
    /// The constructor is private, so outside this class keys come only from the eleven static
    /// properties below.
    /// </summary>
    private StyleKey(int tag) => Tag = tag;

    public int Tag { get; }

    public static StyleKey Comment { get; } = new StyleKey(Tags.Comment);
    public static StyleKey Keyword { get; } = new StyleKey(Tags.Keyword);
    public static StyleKey SymbolOperator { get; } = new StyleKey(Tags.SymbolOperator);
    public static StyleKey Bracket { get; } = new StyleKey(Tags.Bracket);
    public static StyleKey TextLiteral { get; } = new StyleKey(Tags.TextLiteral);
    public static StyleKey Type_Comma { get; } = new StyleKey(Tags.Type_Comma);
    public static StyleKey Type_TypeName { get; } = new StyleKey(Tags.Type_TypeName);
    public static StyleKey Type_LabelQuote { get; } = new StyleKey(Tags.Type_LabelQuote);
    public static StyleKey Type_UntranslatedTextLiteral { get; } = new StyleKey(Tags.Type_UntranslatedTextLiteral);
    public static StyleKey Type_TranslatedTextLiteral { get; } = new StyleKey(Tags.Type_TranslatedTextLiteral);
    public static StyleKey Header_Separator { get; } = new StyleKey(Tags.Header_Separator);

    /// <summary>
    /// Null is never equal; two keys with the same tag are equal.
    /// </summary>
    public bool Equals(StyleKey? other) => other is not null && other.Tag == Tag;

    public override bool Equals(object? obj) => Equals(obj as StyleKey);

    /// <summary>
    /// The tag itself is the hash code, so Keyword hashes to 5.
    /// </summary>
    public override int GetHashCode() => Tag;
}
