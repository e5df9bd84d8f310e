/*
 * Kinds of form control, with Unknown as the default zero value.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public enum FormControlKind
{
    Unknown,
    TextBox,
    Label,
    CheckBox,
    OptionButton,
    CommandButton,
    TabControl,
    Frame,
    PictureBox,
    Shape,
    TableBox,
    Subform,
    Separator,
}
