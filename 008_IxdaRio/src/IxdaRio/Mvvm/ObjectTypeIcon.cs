using System.ComponentModel;
using System.Windows;

namespace IxdaRio.Mvvm;

/// <summary>
/// Attached property for hiding the per-type type glyph of an object chooser. The type icon (field/table/
/// module/...) costs a couple of columns per item; hosts whose chooser is single-type or purely textual
/// have no use for it and can hide each chooser row’s type glyph.
/// </summary>
public static class ObjectTypeIcon
{
    // Inheritance is deliberate: hiding is set once on the chooser root and reaches every row's icon.

    public static readonly DependencyProperty IsHiddenProperty =
        DependencyProperty.RegisterAttached("IsHidden", typeof(bool), typeof(ObjectTypeIcon),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// Returns the inherited value. It is false, so the glyph shows, unless the element or an
    /// ancestor sets it.
    /// </summary>
    public static bool GetIsHidden(DependencyObject element) => (bool)element.GetValue(IsHiddenProperty);
    public static void SetIsHidden(DependencyObject element, bool value) => element.SetValue(IsHiddenProperty, value);
}
