/*
 * Represents the app theme as one of two shared instances, Light and Dark, each carrying an
 * integer tag. Equality and hashing go by the tag alone, so two instances with the same tag
 * compare equal.
 */
namespace IxdaRio;

/// <summary>
/// The light or dark theme of the app, following the Windows app theme.
/// </summary>
public sealed class ApplicationTheme : IEquatable<ApplicationTheme>
{
    public static class Tags
    {
        public const int Light = 0;
        public const int Dark = 1;
    }

    private ApplicationTheme(int tag) => Tag = tag;

    public int Tag { get; }

    public static ApplicationTheme Light { get; } = new ApplicationTheme(Tags.Light);

    public static ApplicationTheme Dark { get; } = new ApplicationTheme(Tags.Dark);

    public bool IsDark => Tag == Tags.Dark;

    public bool IsDarkTheme => IsDark;

    public bool Equals(ApplicationTheme? other) => other is not null && other.Tag == Tag;

    public override bool Equals(object? obj) => Equals(obj as ApplicationTheme);

    public override int GetHashCode() => Tag;
}
