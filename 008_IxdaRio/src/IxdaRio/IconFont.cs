namespace IxdaRio;

/// <summary>The icon fonts whose glyph tables the app knows.</summary>
public enum IconFont
{
    /// <summary>"FluentSystemIcons-Regular", the app's own icon font.</summary>
    FluentUiSystemIcons,

    /// <summary>"Segoe Fluent Icons", the Windows 11 system icon font.</summary>
    SegoeFluentIcons,
}
