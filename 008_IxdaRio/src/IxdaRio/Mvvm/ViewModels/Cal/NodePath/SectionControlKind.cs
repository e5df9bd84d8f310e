namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// UI-level discriminator for report section controls.
/// </summary>
public enum SectionControlKind
{
    /// <summary>Couldn't determine the kind.</summary>
    Unknown,

    /// <summary><c>TextBox</c> section control.</summary>
    TextBox,

    /// <summary><c>Label</c> section control.</summary>
    Label,

    /// <summary><c>Shape</c> section control.</summary>
    Shape,

    /// <summary><c>PictureBox</c> section control.</summary>
    PictureBox,

    /// <summary><c>CommandButton</c> section control.</summary>
    CommandButton,

    /// <summary><c>CheckBox</c> section control.</summary>
    CheckBox,

    /// <summary><c>OptionButton</c> section control.</summary>
    OptionButton,
}
